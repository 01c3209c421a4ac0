/*
 * Runs the main window's firmware and ghost-image loading, opens or reuses its child windows,
 * refreshes the serial port list when Windows reports a port being added or removed, and keeps the
 * two measurement log grids in step with the connected device list. bootloadSequence asks for
 * confirmation, opens a fresh log file, picks a bootloader class by device ID and hands it
 * callbacks into this form for text, message boxes and tool strip updates. Child windows are kept
 * in fields where null means "not open", so each show method creates a form once and later only
 * brings it forward. Device-change messages start getFriendlyNameList on a delegate's worker
 * thread, and the completion callbacks pass the resulting list to the port list form. Edits to a
 * grid's name column are written to the matching device node, found by the display serial held in
 * column 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        //DELEGATEFOR UPDATING FORM WITH A LIST OF SERIAL PORTS FOUND ON THE COMPUTER
        private delegate List<string> getFriendlyNameListDelegate();

		/// <summary>
		/// Returns true only when the user declines the opening warning. Every accepted path
		/// returns false, whether the file dialog is cancelled, the device ID matches no case or
		/// the bootloader runs, so the bootloader's own outcome never reaches the caller.
		/// </summary>
		public Boolean bootloadSequence(int deviceID)
		{
			Boolean abortFlag = false;

		        String hexFile = "";

		        // The two carriage-return characters put a blank line between the warning text and
		        // the question.
		        if (showMessageBox_PromptResponse(languageResource.str_BootloaderWarning1 + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToContinue, 1) == true)
		        {
		            // Stays set for the whole switch and is cleared again once the selected case
		            // has finished.
		            writeDebugTextFile = true;
		            // The log always sits beside the executable and has a fixed name, so each run
		            // writes to the same file.
		            debugFilename = Path.GetDirectoryName(Application.ExecutablePath) + "\\BootloadLog.txt";
		            // File.Create creates or truncates the log and the empty using block closes
		            // the handle at once, so each run starts with an empty file and AppendText
		            // below can reopen it.
		            using (File.Create(debugFilename)) { }

		            setToolStripColor_Default();
		            setToolStripStatusLabel(languageResource.str_PreparingToBootload);

		            // The first four IDs are hex device codes and the last two are the decimal
		            // values 4201 and 4202. Any other ID matches no case: the log file is still
		            // created, nothing is loaded and the method returns false.
		            switch (deviceID)
		            {
		                //SRO GAUGE
		                case 0x42:
		                    // This is the one case that asks for an XML file; every other case
		                    // asks for a HEX file.
		                    openFileDialog.Title = languageResource.str_OpenXMLFile;
		                    // A file dialog filter is a series of "display text|pattern" pairs, so
		                    // this offers the XML files first and every file second.
		                    openFileDialog.Filter = languageResource.str_xmlFile + " (*.xml)|*.xml|" + languageResource.str_AnyFile + " (*.*)|*.*";
		                    openFileDialog.FileName = languageResource.str_xmlFile;
		                    // Cancelling skips the log header and the bootloader, which leaves the
		                    // log file empty.
		                    if (openFileDialog.ShowDialog() == DialogResult.OK)
		                    {
		                        // The header names the device and the start time, so entries the
		                        // bootloader appends later can be traced to this run.
		                        using (StreamWriter w = File.AppendText(debugFilename))
		                        {
		                            w.WriteLine("UPDATING FIRMWARE: SRO GAUGE");
		                            w.WriteLine(DateTime.Now.ToString(myResource.standardLongOutputDateFormat));
		                            w.WriteLine("---------------------------------------------");
		                            w.WriteLine("");
		                        }

		                        hexFile = openFileDialog.FileName;
		                        // Every bootloader gets the same four callbacks into this form,
		                        // which let it write debug text, show plain or prompting message
		                        // boxes and update the tool strip, together with the retry count
		                        // and response wait time.
		                        connectedBootloader = new SROGauge_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String,int,int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime);
		                        // The port number is passed by ref, so the bootloader can change
		                        // the form's port number, for example after it has detected the
		                        // port automatically.
		                        connectedBootloader.bootloadSequence(autoComPortRadioButton.Checked, ref globalComPortNumber, hexFile);
		                    }
		                    break;

		                //D3X
		                case 0xC0:
		                    // Same sequence as the SRO case apart from the HEX filter, the log
		                    // header and the bootloader class.
		                    openFileDialog.Title = languageResource.str_OpenHexFile;
		                    openFileDialog.Filter = languageResource.str_HexFile + " (*.HEX)|*.HEX|" + languageResource.str_AnyFile + " (*.*)|*.*";
		                    openFileDialog.FileName = languageResource.str_HexFile;
		                    if (openFileDialog.ShowDialog() == DialogResult.OK)
		                    {
		                        using (StreamWriter w = File.AppendText(debugFilename))
		                        {
		                            w.WriteLine("UPDATING FIRMWARE: D3X");
		                            w.WriteLine(DateTime.Now.ToString(myResource.standardLongOutputDateFormat));
		                            w.WriteLine("---------------------------------------------");
		                            w.WriteLine("");
		                        }

		                        hexFile = openFileDialog.FileName;
		                        connectedBootloader = new D3X_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String, int, int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime);
		                        connectedBootloader.bootloadSequence(autoComPortRadioButton.Checked, ref globalComPortNumber, hexFile);
		                    }
		                    break;

		                //RECORDER
		                case 0xC1:
		                    openFileDialog.Title = languageResource.str_OpenHexFile;
		                    openFileDialog.Filter = languageResource.str_HexFile + " (*.HEX)|*.HEX|" + languageResource.str_AnyFile + " (*.*)|*.*";
		                    openFileDialog.FileName = languageResource.str_HexFile;
		                    if (openFileDialog.ShowDialog() == DialogResult.OK)
		                    {
		                        using (StreamWriter w = File.AppendText(debugFilename))
		                        {
		                            w.WriteLine("UPDATING FIRMWARE: RECORDER");
		                            w.WriteLine(DateTime.Now.ToString(myResource.standardLongOutputDateFormat));
		                            w.WriteLine("---------------------------------------------");
		                            w.WriteLine("");
		                        }

		                        hexFile = openFileDialog.FileName;
		                        connectedBootloader = new recorder_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String, int, int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime);
		                        connectedBootloader.bootloadSequence(autoComPortRadioButton.Checked, ref globalComPortNumber, hexFile);
		                    }
		                    break;

		                //D3XT
		                case 0xC5:
		                    openFileDialog.Title = languageResource.str_OpenHexFile;
		                    openFileDialog.Filter = languageResource.str_HexFile + " (*.HEX)|*.HEX|" + languageResource.str_AnyFile + " (*.*)|*.*";
		                    openFileDialog.FileName = languageResource.str_HexFile;
		                    if (openFileDialog.ShowDialog() == DialogResult.OK)
		                    {
		                        using (StreamWriter w = File.AppendText(debugFilename))
		                        {
		                            w.WriteLine("UPDATING FIRMWARE: D3XT");
		                            w.WriteLine(DateTime.Now.ToString(myResource.standardLongOutputDateFormat));
		                            w.WriteLine("---------------------------------------------");
		                            w.WriteLine("");
		                        }

		                        hexFile = openFileDialog.FileName;
		                        connectedBootloader = new D3XT_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String, int, int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime);
		                        connectedBootloader.bootloadSequence(autoComPortRadioButton.Checked, ref globalComPortNumber, hexFile);
		                    }
		                    break;

		                //FOUR TO TWENTY MODULE 1
		                case 4201:
		                    openFileDialog.Title = languageResource.str_OpenHexFile;
		                    openFileDialog.Filter = languageResource.str_HexFile + " (*.HEX)|*.HEX|" + languageResource.str_AnyFile + " (*.*)|*.*";
		                    openFileDialog.FileName = languageResource.str_HexFile;
		                    if (openFileDialog.ShowDialog() == DialogResult.OK)
		                    {
		                        using (StreamWriter w = File.AppendText(debugFilename))
		                        {
		                            w.WriteLine("UPDATING FIRMWARE: FOUR TO TWENTY MODULE 1");
		                            w.WriteLine(DateTime.Now.ToString(myResource.standardLongOutputDateFormat));
		                            w.WriteLine("---------------------------------------------");
		                            w.WriteLine("");
		                        }

		                        hexFile = openFileDialog.FileName;
		                        // The trailing 1 is passed to the FourToTwenty_Bootloader
		                        // constructor. The 4202 case makes the same call with 2, and that
		                        // number is the only difference between the two cases.
		                        connectedBootloader = new FourToTwenty_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String, int, int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime,1);
		                        connectedBootloader.bootloadSequence(autoComPortRadioButton.Checked, ref globalComPortNumber, hexFile);
		                    }
		                    break;

		                //FOUR TO TWENTY MODULE 2
		                case 4202:
		                    openFileDialog.Title = languageResource.str_OpenHexFile;
		                    openFileDialog.Filter = languageResource.str_HexFile + " (*.HEX)|*.HEX|" + languageResource.str_AnyFile + " (*.*)|*.*";
		                    openFileDialog.FileName = languageResource.str_HexFile;
		                    if (openFileDialog.ShowDialog() == DialogResult.OK)
		                    {
		                        using (StreamWriter w = File.AppendText(debugFilename))
		                        {
		                            w.WriteLine("UPDATING FIRMWARE: FOUR TO TWENTY MODULE 2");
		                            w.WriteLine(DateTime.Now.ToString(myResource.standardLongOutputDateFormat));
		                            w.WriteLine("---------------------------------------------");
		                            w.WriteLine("");
		                        }

		                        hexFile = openFileDialog.FileName;
		                        connectedBootloader = new FourToTwenty_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String, int, int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime,2);
		                        connectedBootloader.bootloadSequence(autoComPortRadioButton.Checked, ref globalComPortNumber, hexFile);
		                    }
		                    break;
		            }

		            // Cleared on every accepted path, including when the file dialog was cancelled
		            // or no case matched.
		            writeDebugTextFile = false;
		        }
		        else
		        {
		          // The only assignment that makes the method report an abort.
		          abortFlag = true;
		        }
				return abortFlag;
		}
		
		/// <summary>
		/// Shows the same warning and file dialog as bootloadSequence, then writes the chosen file
		/// into the D3XT's ghost image through D3XT_Bootloader. Writes no log. Returns true only
		/// when the image was written.
		/// </summary>
		public Boolean ghostImageLoaderSequence()
		{
		
			// The meaning of the return value is the reverse of bootloadSequence: declining the
			// warning, cancelling the dialog or choosing an empty file name all leave this false.
			Boolean abortFlag = false;

		        String hexFile = "";

		        if (showMessageBox_PromptResponse(languageResource.str_BootloaderWarning1 + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToContinue, 1) == true)
		        {
					setToolStripColor_Default();
		            setToolStripStatusLabel(languageResource.str_PreparingToBootload);

		            openFileDialog.Title = languageResource.str_OpenHexFile;
		            openFileDialog.Filter = languageResource.str_HexFile + " (*.HEX)|*.HEX|" + languageResource.str_AnyFile + " (*.*)|*.*";
		            openFileDialog.FileName = languageResource.str_HexFile;
		            if (openFileDialog.ShowDialog() == DialogResult.OK)
		            {
		                // A dialog that returns OK with an empty file name still skips the loader.
		                if (openFileDialog.FileName != ""){
		                	hexFile = openFileDialog.FileName;
		                	// A new D3XT_Bootloader is built just for this call. The port number
		                	// is passed by value and no auto-detection flag is passed, so the
		                	// loader cannot change globalComPortNumber.
		                	abortFlag = new D3XT_Bootloader(new Action<String>(setTextCallBack), new Action<String, int>(messageBoxShowCallBack), new Func<String, int, bool>(messageBoxShow_PromptResponseCallBack), new Action<String, int, int>(updateToolStripCallBack), this.maxMessageRetries, this.responseWaitTime)._ghostImageLoaderSequence(globalComPortNumber, hexFile);
		                }
		            }      
		        }
				return abortFlag;
		}

        //********** FORM DISPLAY CONTROLS **********
        //******************************************
        public void showMemoryModuleForm()
        {
			// A null field means no memory module window has been created, so a new one is made
			// and shown. Otherwise the existing instance is reused.
			if (myMemoryModuleForm==null)
			{
				myMemoryModuleForm = new memoryModuleForm(this);
				myMemoryModuleForm.Show();				
			}
			else
			{
							
				myMemoryModuleForm.BringToFront();
				// BringToFront does not restore a minimized window, so the window is put back to
				// Normal only when it is minimized.
				if (myMemoryModuleForm.WindowState == FormWindowState.Minimized) myMemoryModuleForm.WindowState = FormWindowState.Normal;
			}
	 }

        /// <summary>
        /// Only 0xC0 (D3X) and 0xC5 (D3XT) are handled. Any other ID does nothing.
        /// </summary>
        public void showDeviceSettings(UInt32 deviceID)
        {
            switch (deviceID)
            {
                //D3X
                case 0xC0:
                    if (mySettingsFormD3X == null)
                    {
                        mySettingsFormD3X = new settingsFormD3X(this);
                        // The refresh has to follow the field assignment, because it only
                        // initializes the form when the field is not null. It also closes an open
                        // D3XT settings form, so these two settings windows are not shown together
                        // through this path.
                        refreshSettingsD3X();
                        mySettingsFormD3X.Show();
                    }
                    else
                    {
                        // An existing window is only raised. Its settings are not reloaded from
                        // the device.
                        mySettingsFormD3X.BringToFront();
                    }
                    break;

                //D3XT
                case 0xC5:
                    if (mySettingsFormD3XT == null)
                    {
                        mySettingsFormD3XT = new settingsFormD3XT(this);
                        refreshSettingsD3XT();
                        mySettingsFormD3XT.Show();
                    }
                    else
                    {
                        mySettingsFormD3XT.BringToFront();
                    }
                    break;
            }


        }

        public void showGlobalSettings()
        {
            if (myGlobalSettingsForm == null)
            {
                myGlobalSettingsForm = new globalSettingsForm(this);
                myGlobalSettingsForm.Show();
            }
            else
            {
                myGlobalSettingsForm.BringToFront();
            }
        }

        /// <summary>
        /// ShowDialog is modal, so the first call blocks until the import form closes. The else
        /// branch runs only while the field still holds a form.
        /// </summary>
        public void showGenericSlaveImport(genericSlaveList genericSlaveDeviceList)
        {
            if (myGenericSlaveImportFrom == null)
            {
                myGenericSlaveImportFrom = new genericSlaveImportForm(this, genericSlaveDeviceList);
                myGenericSlaveImportFrom.ShowDialog();
            }
            else
            {
                myGenericSlaveImportFrom.BringToFront();
            }
        }

        /// <summary>
        /// Clearing the field makes the next showDeviceSettings call for 0xC0 build and initialize
        /// a new form instead of raising the old one.
        /// </summary>
        public void closeDeviceSettingsD3X()
        {
            mySettingsFormD3X = null;
        }

        public void closeDeviceSettingsD3XT()
        {
            mySettingsFormD3XT = null;
        }

        public void closeGlobalSettings()
        {
            myGlobalSettingsForm = null;
        }

        public void closeGenericSlaveImport()
        {
            myGenericSlaveImportFrom = null;
        }

        /// <summary>
        /// Closes the D3XT settings form, if there is one, before loading the current device
        /// settings into the D3X form. refreshSettingsD3XT below does the same the other way round.
        /// </summary>
        private void refreshSettingsD3X()
        {
            if (mySettingsFormD3XT != null)
            {
                mySettingsFormD3XT.Close();
            }

            if (mySettingsFormD3X != null)
            {
                // The form is filled from connectedSAU.DeviceSettings at the moment of the call.
                mySettingsFormD3X.initialize(connectedSAU.DeviceSettings);
            }

        }

        private void refreshSettingsD3XT()
        {
            if (mySettingsFormD3X != null)
            {
                mySettingsFormD3X.Close();
            }

            if (mySettingsFormD3XT != null)
            {
                mySettingsFormD3XT.initialize(connectedSAU.DeviceSettings);
            }

        }

        /// <summary>
        /// The window opens 50 pixels right of and below the main form's top-left corner. Any
        /// exception while creating or showing it is ignored.
        /// </summary>
        public void showAboutForm()
        {
            try
            {
                if (myAboutForm == null)
                {
                    myAboutForm = new aboutForm(this);
                    myAboutForm.setFormLocation(this.Left + 50, this.Top + 50);
                    myAboutForm.Show();
                }
                else
                {
                    // The state is set to Normal every time, so a maximized window is also
                    // restored to its normal size, not only a minimized one.
                    myAboutForm.WindowState = FormWindowState.Normal;
                    myAboutForm.BringToFront();
                }
            }
            catch { }

        }

        /// <summary>
        /// Same create-once or raise pattern and the same 50-pixel offset as the about window.
        /// </summary>
        public void showBootloaderForm()
        {
            try
            {
                if (myBootloaderForm == null)
                {
                    myBootloaderForm = new bootloaderForm(this);
                    myBootloaderForm.setFormLocation(this.Left + 50, this.Top + 50);
                    myBootloaderForm.Show();
                }
                else
                {
                    myBootloaderForm.WindowState = FormWindowState.Normal;
                    myBootloaderForm.BringToFront();
                }
            }
            catch { }
        }

        /// <summary>
        /// Same create-once or raise pattern for the emulator window. Exceptions are ignored here
        /// too.
        /// </summary>
        public void showSAUEmulatorForm()
        {
            try
            {
                if (mySAUEmulatorForm == null)
                {
                    mySAUEmulatorForm = new SAUEmulatorForm(this);
                    mySAUEmulatorForm.setFormLocation(this.Left + 50, this.Top + 50);
                    mySAUEmulatorForm.Show();
                }
                else
                {
                    mySAUEmulatorForm.WindowState = FormWindowState.Normal;
                    mySAUEmulatorForm.BringToFront();
                }
            }
            catch { }

        }
		
        /// <summary>
        /// Watches Windows device-change broadcasts so the port list follows serial ports as they
        /// are plugged in or removed.
        /// </summary>
        protected override void
        WndProc (ref Message m)
        {
            // Any exception here is swallowed, including one raised by base.WndProc, so a failure
            // in device handling never leaves the message loop.
            try
            {
                // The base handler runs first, so normal message processing happens whether or not
                // the message is a device change.
                base.WndProc(ref m);
                int devType;
               
                //WINDOW MESSAGE IDENTIFIERS
                const int DBT_DEVICEARRIVAL = 0x8000;
                const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
                // These are the Windows values for a device arrival, a completed removal and the
                // port device type.
                const int DBT_DEVTYP_PORT = 3;

                //IntPtr wParam is the "event"
                switch (m.Msg == WM_DEVICECHANGE ? m.WParam.ToInt32 () : 0)
                {
                    //Device added
                    case DBT_DEVICEARRIVAL:
                        // LParam points to a DEV_BROADCAST_HDR. Its first 4 bytes hold the
                        // structure size and the next 4 hold the device type, which is why the
                        // read is at offset 4.
                        devType = Marshal.ReadInt32 (m.LParam, 4);
                        // Only port devices start a refresh. Volumes, interfaces and other device
                        // types are ignored.
                        if (devType == DBT_DEVTYP_PORT)
                        {
                            //running communication list update
                            mDelegUSBArival =
                                new getFriendlyNameListDelegate(connectedSAU.getFriendlyNameList);
                            AsyncCallback callBackObj1 =
                                 new AsyncCallback(getFriendlyNameListArivalCallback);
                            // BeginInvoke runs getFriendlyNameList on a thread-pool thread, so the
                            // UI thread is not blocked by the port lookup. The delegate is passed
                            // as the async state, so the callback can end the call even if the
                            // field has since been replaced by a later event.
                            mDelegUSBArival.BeginInvoke(callBackObj1, mDelegUSBArival);  
                        }
                        break;

                    //Device lost
                    case DBT_DEVICEREMOVECOMPLETE:
                        // Same header read as for arrival, this time for the removal message.
                        devType = Marshal.ReadInt32(m.LParam, 4);
                        if (devType == DBT_DEVTYP_PORT)
                        {
                            //running communication list update
                            mDelegUSBRemoval =
                               new getFriendlyNameListDelegate(connectedSAU.getFriendlyNameList);
                            AsyncCallback callBackObj2 =
                                new AsyncCallback(getFriendlyNameListRemovalCallback);
                            // Removal uses its own delegate field and callback but runs the same
                            // lookup.
                            mDelegUSBRemoval.BeginInvoke(callBackObj2, mDelegUSBRemoval);
                        }
                            break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the thread-pool thread that executed the lookup, not on the UI thread. Any
        /// failure, including an exception thrown by the lookup itself (which EndInvoke raises
        /// again here), is ignored and the list is left unchanged.
        /// </summary>
        private void getFriendlyNameListArivalCallback(IAsyncResult ar)
        {
            try
            {
                // EndInvoke must be called on the same delegate instance that began the call,
                // which is why that delegate is passed as the call's async state.
                List<String> comStringTemp = ((getFriendlyNameListDelegate)ar.AsyncState).EndInvoke(ar);
                myPortListForm.refreshPortList(comStringTemp);
            }
            catch { }
        }

        /// <summary>
        /// Does the same work as the arrival callback. Both receive the full current list rather
        /// than a change, so either event gives the same kind of refresh.
        /// </summary>
        private void getFriendlyNameListRemovalCallback(IAsyncResult ar)
        {
            try
            {
                List<String> comStringTemp = ((getFriendlyNameListDelegate)ar.AsyncState).EndInvoke(ar);
                myPortListForm.refreshPortList(comStringTemp);
            }
            catch { }
        }

        /// <summary>
        /// Clears the logging flag and disables the three timers before saving, so no timer Tick
        /// handler runs while settings are saved.
        /// </summary>
        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            dataLoggingInProgress = false;

            chartUpdateTimer.Enabled = false;
            elapsedSystemTimer.Enabled = false;
            progressBarTimer.Enabled = false;

            //SAVING USER SETTINGS
            saveSettings();
        }

        /// <summary>
        /// The selected flags make a second click on the already chosen radio button do nothing.
        /// Only a switch from manual to automatic runs the detection check and saves the setting.
        /// </summary>
        private void autoComPortRadioButton_Click(object sender, EventArgs e)
        {
            if (autoComPortRadioButtonSelected == false)
            {
                comPortDetectCheck();

                //SET USER SETTING OF WHICH PORT SELECT TECHNIQUE TO USE
                try
                {
                    // The auto button's Checked value is stored, so true means automatic port
                    // detection. A failure to save is ignored.
                    Properties.Settings.Default.settings_baseComPortDetection = autoComPortRadioButton.Checked;
                    Properties.Settings.Default.Save();
                }
                catch { }

                autoComPortRadioButtonSelected = true;
                manualComPortRadioButtonSelected = false;
            }
        }

        /// <summary>
        /// Switching to manual mode also opens the port list so a port can be picked straight away.
        /// </summary>
        private void manualComPortRadioButton_Click(object sender, EventArgs e)
        {
            if (manualComPortRadioButtonSelected == false)
            {
                comPortDetectCheck();

                //SET USER SETTING OF WHICH PORT SELECT TECHNIQUE TO USE
                try
                {
                    Properties.Settings.Default.settings_baseComPortDetection = autoComPortRadioButton.Checked;
                    Properties.Settings.Default.Save();
                }
                catch { }


                // The port list opens 95 pixels right of and 155 pixels below the main form's
                // top-left corner.
                myPortListForm.setFormLocation(this.Left + 95, this.Top + 155);
                myPortListForm.setFriendlyName();
                myPortListForm.applyTheme(editLabelTextColor);
                // ShowDialog blocks, so the selected flags change only after the port list has
                // been closed.
                myPortListForm.ShowDialog();

                autoComPortRadioButtonSelected = false;
                manualComPortRadioButtonSelected = true;
            }
        }

        /// <summary>
        /// Opens the same port list as manual mode, but without applying the theme colour first.
        /// </summary>
        private void comPortLbl_DoubleClick(object sender, EventArgs e)
        {
            myPortListForm.setFormLocation(this.Left + 95, this.Top + 155);
            myPortListForm.setFriendlyName();
            myPortListForm.ShowDialog();
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void connectBtn_Click(object sender, EventArgs e)
        {
            // The communication log is cleared first, so it shows only the messages from this
            // connection attempt.
            myCommunicationForm.clearLog();

            connect();
        }

        /// <summary>
        /// Only column 1, the symbolic name, is handled. The device is found through the display
        /// serial held in column 0 of the same row, and a result of -1 means no device matched, so
        /// nothing is written.
        /// </summary>
        private void PressureTemperatureLogGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                int tempIndex = connectedSAU.mainDeviceList.searchDisplaySerial(System.Convert.ToString(PressureTemperatureLogGrid[0, e.RowIndex].Value));
                if (tempIndex > -1)
                {
                    // The device is written to only when the typed name differs from the name the
                    // node already holds.
                    if (connectedSAU.mainDeviceList.getDeviceNode(tempIndex).symbolicName != System.Convert.ToString(PressureTemperatureLogGrid.Rows[e.RowIndex].Cells[1].Value))
                    {
                        disableCommunicationControls();
                        disableControls();

                        // Controls stay disabled for the whole write. A false result only sets the
                        // communication error status.
                        if (!connectedSAU.writeSymbolicGaugeName(globalComPortNumber, connectedSAU.mainDeviceList.getDeviceNode(tempIndex), System.Convert.ToString(PressureTemperatureLogGrid.Rows[e.RowIndex].Cells[1].Value)))
                        {
                            setCommunicationErrorStatus();
                        }
                    }

                    // Controls are re-enabled on every path that found a device, including when no
                    // write was needed.
                    enableControls();
                    enableCommunicationControls();

                    // The cell is overwritten with the name the node holds after the attempt, so
                    // the grid shows the node's value rather than the text that was typed.
                    PressureTemperatureLogGrid.Rows[e.RowIndex].Cells[1].Value = System.Convert.ToString(connectedSAU.mainDeviceList.getDeviceNode(tempIndex).symbolicName);
                }
            }
        }

        /// <summary>
        /// Same edit handling as the pressure and temperature grid, applied to the acceleration
        /// grid.
        /// </summary>
        private void AccelerationLogGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                int tempIndex = connectedSAU.mainDeviceList.searchDisplaySerial(System.Convert.ToString(AccelerationLogGrid[0, e.RowIndex].Value));
                if (tempIndex > -1)
                {
                    if (connectedSAU.mainDeviceList.getDeviceNode(tempIndex).symbolicName != System.Convert.ToString(AccelerationLogGrid.Rows[e.RowIndex].Cells[1].Value))
                    {
                        disableCommunicationControls();
                        disableControls();

                        if (!connectedSAU.writeSymbolicGaugeName(globalComPortNumber, connectedSAU.mainDeviceList.getDeviceNode(tempIndex), System.Convert.ToString(AccelerationLogGrid.Rows[e.RowIndex].Cells[1].Value)))
                        {
                            setCommunicationErrorStatus();
                        }
                    }


                    enableControls();
                    enableCommunicationControls();

                    AccelerationLogGrid.Rows[e.RowIndex].Cells[1].Value = System.Convert.ToString(connectedSAU.mainDeviceList.getDeviceNode(tempIndex).symbolicName);
                }
            }
        }

        /// <summary>
        /// The click's X and Y are grid coordinates, but the menu is placed relative to the form,
        /// shifted by 200 and 35 pixels.
        /// </summary>
        private void PressureTemperatureLogGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip.Show(this, e.X + 200, e.Y + 35);
            }
        }

        private void AccelerationLogGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip.Show(this, e.X + 200, e.Y + 35);
            }
        }

        /// <summary>
        /// Lets a bootloader write debug text through this form.
        /// </summary>
        private void setTextCallBack(String text)
        {
            setDebugText(text);
        }

        /// <summary>
        /// Index 0 shows an error box, 1 a warning and 2 a success box. Any other index shows
        /// nothing.
        /// </summary>
        private void messageBoxShowCallBack(String text, int messageTypeIndex)
        {
            switch (messageTypeIndex)
            {
                case 0:
                    // A new TopMost form is used as the owner, so the message box opens above
                    // other windows even when a bootloader raises it.
                    Form forceFormActiveError = new Form();
                    forceFormActiveError.TopMost = true;
                    MessageBox.Show(forceFormActiveError, text, languageResource.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case 1:
                    Form forceFormActiveWarning = new Form();
                    forceFormActiveWarning.TopMost = true;
                    MessageBox.Show(forceFormActiveWarning, text, languageResource.str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case 2:
                    Form forceFormActiveInformation = new Form();
                    forceFormActiveInformation.TopMost = true;
                    MessageBox.Show(forceFormActiveInformation, text, languageResource.str_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        /// <summary>
        /// Returns true only for OK in case 0, Yes in case 1 or Retry in case 2. Any other index
        /// returns false without showing anything.
        /// </summary>
        private Boolean messageBoxShow_PromptResponseCallBack(String text, int messageTypeIndex)
        {
            switch (messageTypeIndex)
            {
                //FORCE FORM ACTIVE & ERROR
                case 0:
                    // Case 0 shows the same text twice: first an error box with only OK, then a
                    // warning with OK and Cancel. Only the second box decides the result.
                    Form forceFormActiveError = new Form();
                    forceFormActiveError.TopMost = true;
                    MessageBox.Show(forceFormActiveError, text, languageResource.str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    Form forceFormActiveError2 = new Form();
                    forceFormActiveError2.TopMost = true;
                    if (MessageBox.Show(forceFormActiveError2, text, languageResource.str_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                //FORCE FORM ACTIVE & WARNING
                case 1:
                    Form forceFormActiveWarning = new Form();
                    forceFormActiveWarning.TopMost = true;
                    if (MessageBox.Show(forceFormActiveWarning, text, languageResource.str_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                // Case 2 gives a Retry/Cancel choice, so a bootloader can ask whether to try a
                // step again.
                case 2:
                    Form forceFormActiveInformation = new Form();
                    forceFormActiveInformation.TopMost = true;
                    if (MessageBox.Show(forceFormActiveInformation, text, languageResource.str_Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    return false;
            }
        }


        /// <summary>
        /// Sets the label text, the colour index and the progress value in one call, so a
        /// bootloader updates all three together.
        /// </summary>
        private void updateToolStripCallBack(String toolStripLabelText, int toolStripLabelColorIndex, int progressBarValue)
        {
            setToolStripStatusLabel(toolStripLabelText);
            setToolStripColor(toolStripLabelColorIndex);
            setProgressBarValue(progressBarValue);
        }

        /// <summary>
        /// Cuts each grid back to its first four columns, removing from the end, and then adds
        /// columns again for each device. For example, with 7 columns the loop removes indices 6, 5
        /// and 4.
        /// </summary>
        public void setMeasurementColumns()
        {
            while (PressureTemperatureLogGrid.Columns.Count > 4)
            {
                PressureTemperatureLogGrid.Columns.RemoveAt(PressureTemperatureLogGrid.Columns.Count - 1);
            }

            while (AccelerationLogGrid.Columns.Count > 4)
            {
                AccelerationLogGrid.Columns.RemoveAt(AccelerationLogGrid.Columns.Count - 1);
            }

            for (int i = 0; i < connectedSAU.mainDeviceList.ListSize; i++)
            {
                // Devices with NONE, or with an output value not listed here, add no columns.
                switch (connectedSAU.mainDeviceList.getDeviceNode(i).MeasurementOutputEnumeration)
                {
                    case (uint)measurementOutputEnum.NONE:
                        break;
                    case (uint)measurementOutputEnum.PRESSURE_TEMPERATURE:
                        setPressureTemperatureMeasurementColumns(connectedSAU.mainDeviceList.getDeviceNode(i));
                        break;
                    case (uint)measurementOutputEnum.ACCELERATION:
                        setAccelerationMeasurementColumns(connectedSAU.mainDeviceList.getDeviceNode(i));
                        break;
                }
            }
        }

        /// <summary>
        /// A real output's header is "title (units)" and a raw output's header is the title alone.
        /// A header already in the grid, compared without regard to case, is skipped, so devices
        /// that report the same measurement share one column.
        /// </summary>
        private void setAccelerationMeasurementColumns(deviceNode device)
        {
            String _realStr = "RealOutput";
            String _rawStr = "RawOutput";

            String tempStr = "";

            for (int rm = 0; rm < device.NumberOfRealMeasurements; rm++)
            {
                tempStr = device.getRealOutputTitle(rm) + " (" + device.getRealOutputUnits(rm) + ")";
                if (!(searchAccelerationColumnHeaderText(tempStr)))
                {
                    // Columns are named RealOutput plus the measurement index. For example, two
                    // real outputs become RealOutput0 and RealOutput1, and the lines below look
                    // the column up by that name.
                    AccelerationLogGrid.Columns.Add(_realStr + System.Convert.ToString(rm), tempStr);
                    AccelerationLogGrid.Columns[_realStr + System.Convert.ToString(rm)].Width = 85;
                    AccelerationLogGrid.Columns[_realStr + System.Convert.ToString(rm)].SortMode = DataGridViewColumnSortMode.NotSortable;
                    AccelerationLogGrid.Columns[_realStr + System.Convert.ToString(rm)].ReadOnly = false;
                }
            }

            for (int rm = 0; rm < device.NumberOfRawMeasurements; rm++)
            {
                tempStr = device.getRawOutputTitle(rm);
                if (!searchAccelerationColumnHeaderText(tempStr))
                {
                    AccelerationLogGrid.Columns.Add(_rawStr + System.Convert.ToString(rm), tempStr);
                    // Raw columns in the acceleration grid are 100 pixels wide. Every other
                    // measurement column here and in the other grid is 85.
                    AccelerationLogGrid.Columns[_rawStr + System.Convert.ToString(rm)].Width = 100;
                    AccelerationLogGrid.Columns[_rawStr + System.Convert.ToString(rm)].SortMode = DataGridViewColumnSortMode.NotSortable;
                    AccelerationLogGrid.Columns[_rawStr + System.Convert.ToString(rm)].ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Builds the columns the same way as the acceleration method, but for the pressure and
        /// temperature grid.
        /// </summary>
        private void setPressureTemperatureMeasurementColumns(deviceNode device)
        {
            String _realStr = "RealOutput";
            String _rawStr = "RawOutput";

            String tempStr = "";

            for (int rm = 0; rm < device.NumberOfRealMeasurements; rm++)
            {
                tempStr = device.getRealOutputTitle(rm) + " (" + device.getRealOutputUnits(rm) + ")";
                if (!(searchPressureTemperatureColumnHeaderText(tempStr)))
                {
                    PressureTemperatureLogGrid.Columns.Add(_realStr + System.Convert.ToString(rm), tempStr);
                    PressureTemperatureLogGrid.Columns[_realStr + System.Convert.ToString(rm)].Width = 85;
                    PressureTemperatureLogGrid.Columns[_realStr + System.Convert.ToString(rm)].SortMode = DataGridViewColumnSortMode.NotSortable;
                    PressureTemperatureLogGrid.Columns[_realStr + System.Convert.ToString(rm)].ReadOnly = false;
                }
            }

            for (int rm = 0; rm < device.NumberOfRawMeasurements; rm++)
            {
                tempStr = device.getRawOutputTitle(rm);
                if (!searchPressureTemperatureColumnHeaderText(tempStr))
                {
                    PressureTemperatureLogGrid.Columns.Add(_rawStr + System.Convert.ToString(rm), tempStr);
                    PressureTemperatureLogGrid.Columns[_rawStr + System.Convert.ToString(rm)].Width = 85;
                    PressureTemperatureLogGrid.Columns[_rawStr + System.Convert.ToString(rm)].SortMode = DataGridViewColumnSortMode.NotSortable;
                    PressureTemperatureLogGrid.Columns[_rawStr + System.Convert.ToString(rm)].ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Both sides are lowercased, so "Temp (C)" matches "temp (c)". The loop stops at the first
        /// match, and an empty grid returns false.
        /// </summary>
        private Boolean searchPressureTemperatureColumnHeaderText(String columnHeaderText)
        {
            Boolean tempBool = false;
            for (int i = 0; i < this.PressureTemperatureLogGrid.ColumnCount; i++)
            {
                if (this.PressureTemperatureLogGrid.Columns[i].HeaderText.ToLower() == columnHeaderText.ToLower())
                {
                    tempBool = true;
                    break;
                }
            }
            return tempBool;
        }

        /// <summary>
        /// The same case-insensitive header search, run on the acceleration grid.
        /// </summary>
        private Boolean searchAccelerationColumnHeaderText(String columnHeaderText)
        {
            Boolean tempBool = false;
            for (int i = 0; i < this.AccelerationLogGrid.ColumnCount; i++)
            {
                if (this.AccelerationLogGrid.Columns[i].HeaderText.ToLower() == columnHeaderText.ToLower())
                {
                    tempBool = true;
                    break;
                }
            }
            return tempBool;
        }

        /// <summary>
        /// Null and disposed entries are skipped. A closed modeless form is disposed, but its entry
        /// stays in the list, and the double-click handler below replaces it the next time that
        /// gauge is opened.
        /// </summary>
        public void closeAllGaugeInfoForms()
        {
            if (gaugeSetupFormList != null)
            {
                for (int i = 0; i < gaugeSetupFormList.Count; i++)
                {
                    if (gaugeSetupFormList[i] != null)
                    {
                        if (!gaugeSetupFormList[i].IsDisposed)
                        {
                            gaugeSetupFormList[i].Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same null and disposed guard as the close loop, applied to every live gauge form.
        /// </summary>
        public void disableGaugeInfoFormControls()
        {
            if (gaugeSetupFormList != null)
            {
                for (int i = 0; i < gaugeSetupFormList.Count; i++)
                {                    
                    if (gaugeSetupFormList[i] != null)
                    {
                        if (!gaugeSetupFormList[i].IsDisposed)
                        {
                            gaugeSetupFormList[i].disableControls();
                        }
                    }
                }
            }
        }

        public void enableGaugeInfoFormControls()
        {
            if (gaugeSetupFormList != null)
            {
                for (int i = 0; i < gaugeSetupFormList.Count; i++)
                {
                    if (gaugeSetupFormList[i] != null)
                    {
                        if (!gaugeSetupFormList[i].IsDisposed)
                        {
                            gaugeSetupFormList[i].enableControls();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the language text to every live gauge form, with the same guards.
        /// </summary>
        public void gaugeInfoFormApplyLanguageText()
        {
            if (gaugeSetupFormList != null)
            {
                for (int i = 0; i < gaugeSetupFormList.Count; i++)
                {
                    if (gaugeSetupFormList[i] != null)
                    {
                        if (!gaugeSetupFormList[i].IsDisposed)
                        {
                            gaugeSetupFormList[i].applyLanguageText();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while logging is running. The row index is checked against the list size,
        /// but the slot used is the device index found through the row's serial in column 0.
        /// </summary>
        private void PressureTemperatureLogGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataLoggingInProgress == false)
            {
                if (gaugeSetupFormList != null)
                {
                    if (gaugeSetupFormList.Count > e.RowIndex && e.RowIndex > -1)
                    {
                        int tempIndex = connectedSAU.mainDeviceList.searchDisplaySerial(System.Convert.ToString(PressureTemperatureLogGrid[0, e.RowIndex].Value));
                        if (tempIndex > -1)
                        {
                            // A disposed slot gets a new form built for that device node, placed
                            // 50 pixels right of and below the main form's corner.
                            if (gaugeSetupFormList[tempIndex].IsDisposed)
                            {
                                gaugeSetupForm tempForm = new gaugeSetupForm(this, connectedSAU.mainDeviceList.getDeviceNode(tempIndex));
                                tempForm.setFormLocation(this.Left + 50, this.Top + 50);
                                gaugeSetupFormList[tempIndex] = tempForm;
                                gaugeSetupFormList[tempIndex].Show();
                            }
                            else
                            {
                                // A live form is shown in case it is hidden, then raised above
                                // other windows.
                                gaugeSetupFormList[tempIndex].Show();
                                gaugeSetupFormList[tempIndex].BringToFront();
                            }
                        }
                    }
                }
            }
        }
    }
}
