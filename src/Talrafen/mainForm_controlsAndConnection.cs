/*
 * Connects the main window to a serial-attached unit and keeps its controls and live-reading grids
 * in step with that connection. connect first identifies the unit through a generic device object.
 * It then swaps in a model-specific object chosen by device ID and model number and opens the
 * port. On success it fills the labels, log grids, gauge setup forms and chart through update and
 * refreshLogGrid; disconnect resets the same state on the UI thread. Two enable/disable pairs gate
 * the UI: communication controls lock during a connection attempt, and device controls come on
 * only after a successful connect. Incoming samples are routed by each node's
 * MeasurementOutputEnumeration (3 or 4) to one of two grids, whose measurement columns start at
 * index 4.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Management;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Security.Principal;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        //*******************************************************************************************************************************
        public void setDebugText(string text)
        {
            // The debug window is created lazily on first use, so any caller can log without first
            // checking whether the window exists.
            if (myCommunicationForm == null) myCommunicationForm = new communicationsForm(this);
            // When the window is not yet marked shown and debug output is enabled, it is marked
            // shown; only a window that has already been disposed is replaced with a new instance
            // and displayed.
            if (!myCommunicationForm.isShown && enableDebugWindow) { myCommunicationForm.isShown = true; if (myCommunicationForm.IsDisposed) { myCommunicationForm = new communicationsForm(this); myCommunicationForm.Show(); } }
            // Text reaches the window only while enableDebugWindow is set, but file logging below
            // is independent of it, so either, both or neither output may receive the text.
            if (enableDebugWindow) myCommunicationForm.setOutputText(text);
            // The file output uses debugFilename as the target and receives every message,
            // including the empty strings connect writes as spacers.
            if (writeDebugTextFile) setDebugTextToFile(debugFilename, text);
        }
        //*******************************************************************************************************************************
        public void setDebugText()
        {
            // This parameterless overload uses the same lazy creation as the text overload, but it
            // clears the window's log and never touches the debug file.
            if (myCommunicationForm == null) myCommunicationForm = new communicationsForm(this);
            if (!myCommunicationForm.isShown && enableDebugWindow) { myCommunicationForm.isShown = true; if (myCommunicationForm.IsDisposed) { myCommunicationForm = new communicationsForm(this); myCommunicationForm.Show(); } }
            if (enableDebugWindow) myCommunicationForm.clearLog();
        }
        //*******************************************************************************************************************************
        public bool executeDeviceDriverSetup()
        {
            // The wait cursor is set before any file checks, and it is restored at the end on
            // every path, because no branch returns early.
            Cursor = Cursors.WaitCursor;
            // Despite its name, this flag ends up true only when the installer starts and writes
            // nothing to stderr; each failure branch sets it to false before showing its message.
            bool deviceDriverSetupFailed = true;
            string driverFileName = null;
            string promptCommand = "\"System Type\"";
            string complete_prompt_command = "/c systeminfo | findstr /C:" + promptCommand;
            string returnError = null;

            // The installer name is fixed, so the null check below always takes the first branch.
            driverFileName = "dp-chooser.exe";
            
            if (driverFileName != null)
            {
                // The driver folder path is the application's base directory joined with the
                // folder name from resources, and both the folder and the executable must exist
                // before anything is run.
                string driverFolderPath = AppDomain.CurrentDomain.BaseDirectory+myResource.USB_Driver_Folder_Name;
                if (Directory.Exists(driverFolderPath))
                {
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + myResource.USB_Driver_Folder_Name + @"\" + driverFileName))
                    {
                        // The executable path is wrapped in double quotes (char 34) so that cmd's
                        // /c receives it as a single argument even when the install directory
                        // contains spaces.
                        complete_prompt_command = "/c " + Convert.ToChar(34) + driverFolderPath + @"\" + driverFileName + Convert.ToChar(34);
                        // A false result from the helper means either the launch threw or the
                        // process wrote to stderr; both cases are reported as an execution
                        // failure.
                        if (!executePromptCommand(complete_prompt_command, out returnError))
                        {
                            deviceDriverSetupFailed = false;
                            // Char 13 is a carriage return, so each pair of them puts a blank line
                            // between the parts of the message.
                            showMessageBox(languageResource.str_Executing+" "+driverFileName+languageResource.str_Failed+Convert.ToChar(13)+Convert.ToChar(13)+languageResource.str_AbortingDeviceDriverInstallationWizard, 0);
                        }
                    }
                    else
                    {
                        deviceDriverSetupFailed = false;
                        showMessageBox(languageResource.str_CannotLocate+" "+driverFileName+"."+Convert.ToChar(13)+Convert.ToChar(13)+AppDomain.CurrentDomain.BaseDirectory+myResource.USB_Driver_Folder_Name+@"\"+driverFileName+Convert.ToChar(13)+Convert.ToChar(13)+languageResource.str_AbortingDeviceDriverInstallationWizard, 0);
                    }
                }
                else
                {
                    deviceDriverSetupFailed = false;
                    showMessageBox(languageResource.str_CannotLocateApplicationDir+Convert.ToChar(13)+Convert.ToChar(13)+driverFolderPath+Convert.ToChar(13)+Convert.ToChar(13)+languageResource.str_AbortingDeviceDriverInstallationWizard, 0);
                }
            }
            else
            {
                showMessageBox(languageResource.str_CannotDetermineOperatingSystemType+Convert.ToChar(13)+Convert.ToChar(13)+languageResource.str_AbortingDeviceDriverInstallationWizard, 0);
            }

            // This point is reached on every path, so the cursor never stays in the wait state
            // after a dialog has closed.
            Cursor = Cursors.Default;
            return deviceDriverSetupFailed;
        }
        //*******************************************************************************************************************************
        private bool executePromptCommand(string command, out string stdout)
        {
            try
            {
                // The command string is passed to CMD.exe as its argument list, so callers must
                // include the /c switch themselves, as executeDeviceDriverSetup does.
                ProcessStartInfo psi = new ProcessStartInfo("CMD.exe", command);
                psi.RedirectStandardError = true;
                psi.RedirectStandardOutput = true;
                // Redirecting the output streams requires UseShellExecute to be false, and
                // CreateNoWindow keeps a console window from appearing over the form.
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                Process proc = Process.Start(psi);
                // The wait is limited to 20000 ms (20 s); if the process is still running after
                // that, execution continues and reads whatever output is available.
                proc.WaitForExit(20000);
                // Stdout is returned to the caller through the out parameter even when the method
                // reports failure because of stderr text.
                stdout  = proc.StandardOutput.ReadToEnd();
                string stderr = proc.StandardError.ReadToEnd();
                // Success is judged only by whether stderr is empty; the process exit code is
                // never examined.
                if (stderr != "")
                {
                    return false;
                }
                return true;
            }
            catch 
            {
                // The out parameter must be assigned on every path, so the exception branch sets
                // it to null before returning false.
                stdout = null;
                return false;
            }
        }
        //*******************************************************************************************************************************
        public void adjustMainLogColumns(string displayValueBinary)
        {
            // The argument is a string of '0'/'1' flags. Position 0 controls name, 1 status, 2
            // tool type, 3 real measurement columns and 4 raw columns. For example, "11010" shows
            // name, status and real values and hides tool type and raw values.
            try
            {
                // Strings longer than 7 characters skip every column change but are still saved
                // below. A string shorter than 5 characters throws when it is indexed; the empty
                // catch swallows that, so nothing after the failing index runs, including the
                // save.
                if (displayValueBinary.Length <= 7)
                {
                    //*****************************************************
                    //name
                    if (displayValueBinary[0] == '1')
                    {
                        // Each flag drives the matching column in both grids together, so the two
                        // grids always agree on which descriptive columns are shown.
                        PressureTemperatureNameColumn.Visible = true;
                        AccelerationNameColumn.Visible = true;
                    }
                    else
                    {
                        PressureTemperatureNameColumn.Visible = false;
                        AccelerationNameColumn.Visible = false;
                    }
                    //*****************************************************
                    //status
                    if (displayValueBinary[1] == '1')
                    {
                        // The status flag at position 1 works like the name flag, switching the
                        // status column of both grids at once.
                        PressureTemperatureStatusColumn.Visible = true;
                        AccelerationStatusColumn.Visible = true;
                    }
                    else
                    {
                        PressureTemperatureStatusColumn.Visible = false;
                        AccelerationStatusColumn.Visible = false;
                    }
                    //*****************************************************
                    //tool type
                    if (displayValueBinary[2] == '1')
                    {
                        PressureTemperatureToolTypeColumn.Visible = true;
                        AccelerationToolTypeColumn.Visible = true;
                    }
                    else
                    {
                        PressureTemperatureToolTypeColumn.Visible = false;
                        AccelerationToolTypeColumn.Visible = false;
                    }
                    //*****************************************************
                    //measurement columns
                    for (int n = 0; n < connectedSAU.mainDeviceList.ListSize; n++)
                    {
                        // Each node's columns live in only one grid, chosen by its enumeration
                        // value: 3 selects the pressure/temperature grid and 4 the acceleration
                        // grid. Any other value leaves that node's columns untouched.
                        switch (connectedSAU.mainDeviceList.getDeviceNode(n).MeasurementOutputEnumeration)
                        {
                            //----------------------------------------------
                            case 3:
                                //measurement
                                for (int q = 0; q < connectedSAU.mainDeviceList.getDeviceNode(n).NumberOfRealMeasurements; q++)
                                {
                                    // The node's column index is offset by 4 because grid columns
                                    // 0 to 3 hold fixed per-row fields. For example, a node real
                                    // column index of 2 maps to grid column 6.
                                    if (displayValueBinary[3] == '1') PressureTemperatureLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRealColumnIndex(q) + 4].Visible = true;
                                    else PressureTemperatureLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRealColumnIndex(q) + 4].Visible = false;
                                }
                                //raw
                                for (int q = 0; q < connectedSAU.mainDeviceList.getDeviceNode(n).NumberOfRawMeasurements; q++)
                                {
                                    // Raw columns use their own index mapping from
                                    // getRawColumnIndex, but the same +4 offset, and follow the
                                    // flag at position 4.
                                    if (displayValueBinary[4] == '1') PressureTemperatureLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRawColumnIndex(q) + 4].Visible = true;
                                    else PressureTemperatureLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRawColumnIndex(q) + 4].Visible = false;
                                }
                                break;
                            //----------------------------------------------
                            case 4:
                                //measurement
                                for (int q = 0; q < connectedSAU.mainDeviceList.getDeviceNode(n).NumberOfRealMeasurements; q++)
                                {
                                    // This is the acceleration counterpart of the mapping above,
                                    // using the same flag positions and the same +4 offset.
                                    if (displayValueBinary[3] == '1') AccelerationLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRealColumnIndex(q) + 4].Visible = true;
                                    else AccelerationLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRealColumnIndex(q) + 4].Visible = false;
                                }
                                //raw
                                for (int q = 0; q < connectedSAU.mainDeviceList.getDeviceNode(n).NumberOfRawMeasurements; q++)
                                {
                                    if (displayValueBinary[4] == '1') AccelerationLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRawColumnIndex(q) + 4].Visible = true;
                                    else AccelerationLogGrid.Columns[connectedSAU.mainDeviceList.getDeviceNode(n).getRawColumnIndex(q) + 4].Visible = false;
                                }
                                break;
                            //----------------------------------------------
                        }
                    }
                }
                //save display value
                Talrafen.Properties.Settings.Default.settings_mainDisplayValue = displayValueBinary;
                // The string is persisted after the columns are applied, so the same layout comes
                // back when refreshLogGrid reapplies the saved setting.
                Talrafen.Properties.Settings.Default.Save();
            }
            catch { }
        }
        //*******************************************************************************************************************************
        public void disableCommunicationControls()
        {
            // Only InvalidOperationException is caught, so a failure partway through leaves any
            // controls before it disabled and any after it still enabled.
            try
            {
                // These controls are locked while a connection attempt or a long operation runs,
                // and enableCommunicationControls reverses the same set.
                setConnectBtnEnabledState(false);
                setComPortEditEnabledState(false);
                setModbusAddressEditEnabledState(false);
                setComPortDetectGroupBoxEnabledState(false);

                // The driver installation and bootloader entries are locked along with the connect
                // controls, so none of them can start while the port is busy.
                setBootloaderToolStripMenuItemEnabledState(false);

                setGlobalSettingsToolStripButtonEnabledState(false);
                setGlobalSettingsToolStripMenuItemEnabledState(false);

                setMemoryModuleToolStripButtonEnabledState(false);

                setMemoryModuleStartMenuItemEnabledState(false);
                setBootloaderStartMenuItemEnabledState(false);
                setGlobalSettingsStartMenuItemEnabledState(false);
                setDeviceDriverInstallationStartMenuItemEnabledState(false);

                setDeviceDriverInstallationToolStripMenuItemEnabledState(false);

                //Update memory module controls
                if (myMemoryModuleForm != null) myMemoryModuleForm.disableCommunicationControls();

                //Update global settings controls
                if (myGlobalSettingsForm != null) myGlobalSettingsForm.disableControls();
            }
            catch (InvalidOperationException) { }
        }
        //*******************************************************************************************************************************
        public void enableCommunicationControls()
        {
            // This re-enables the same set that disableCommunicationControls locks, and unlike
            // that method it has no exception guard.
            setConnectBtnEnabledState(true);
            setComPortEditEnabledState(true);
            setModbusAddressEditEnabledState(true);
            setComPortDetectGroupBoxEnabledState(true);

            setBootloaderToolStripMenuItemEnabledState(true);

            setGlobalSettingsToolStripButtonEnabledState(true);
            setGlobalSettingsToolStripMenuItemEnabledState(true);

            setMemoryModuleToolStripButtonEnabledState(true);

            setMemoryModuleStartMenuItemEnabledState(true);
            setBootloaderStartMenuItemEnabledState(true);
            setGlobalSettingsStartMenuItemEnabledState(true);
            setDeviceDriverInstallationStartMenuItemEnabledState(true);

            setDeviceDriverInstallationToolStripMenuItemEnabledState(true);

            // Port detection is re-checked after the port controls are re-enabled, so its result
            // is applied to the freshly enabled controls.
            comPortDetectCheck();

            //Update memory module controls
            if (myMemoryModuleForm != null) myMemoryModuleForm.enableCommunicationControls();

            //Update global settings controls
            if (myGlobalSettingsForm != null) myGlobalSettingsForm.enableControls();

            //Update bootloader controls, which disableControls turned off
            if (myBootloaderForm != null) myBootloaderForm.enableControls();
        }
        //*******************************************************************************************************************************
        public void enableControls()
        {
            // These controls need a connected device. connect calls this method only after the
            // device-specific connect succeeds, and disconnect calls disableControls instead.
            setSettingsToolStripButtonEnabledState(true);
            setSettingsContextStripMenuItemEnabledState(true);
            setSettingsStartMenuItemEnabledState(true);

            // The start button is enabled with stop disabled, which is the idle state before
            // logging begins.
            setStartBtnEnabledState(true);
            setStopBtnEnabledState(false);
            setSampleRateEditEnabledState(true);
            setSampleBtnEnabledState(true);
            setSamplingRateLblEnabledState(true);
            setSecondsLblEnabledState(true);

            setDeviceTypeLblEnabledState(true);
            setSerialNumberLblEnabledState(true);
            setModbusAddrLblEnabledState(true);
            setDeviceIDLblEnabledState(true);
            setModelLblEnabledState(true);
            setFirmwareDateLblEnabledState(true);

            setDeviceTypePanelEnabledState(true);
            setSerialNumberPanelEnabledState(true);
            setModbusAddrPanelEnabledState(true);
            setDeviceIDPanelEnabledState(true);
            setModelPanelEnabledState(true);
            setFirmwareDatePanelEnabledState(true);

            setPressureTemperatureLogGridEnabledState(true);
            setAccelerationLogGridEnabledState(true);

            setGraphDataLblEnabledState(true);
            setGraphDataComboBoxEnabledState(true);
            setGraphHistoryLblEnabledState(true);
            setGraphHistoryEditEnabledState(true);
            setMinuteLblEnabledState(true);
            setGraphStateGroupBoxEnabledState(true);

            // Child forms are updated only while their references are non-null; the close methods
            // below null those references when the forms close.
            if (mySettingsFormD3X != null) mySettingsFormD3X.enableControls();
            if (mySettingsFormD3XT != null) mySettingsFormD3XT.enableControls();
            if (myBootloaderForm != null) myBootloaderForm.enableControls();

            //Update gauge controls
            enableGaugeInfoFormControls();
        }
        //*******************************************************************************************************************************
        public void disableControls()
        {
            // This mirrors enableControls, except that the stop button is disabled here too, so
            // neither logging action is possible.
            setSettingsToolStripButtonEnabledState(false);
            setSettingsContextStripMenuItemEnabledState(false);
            setSettingsStartMenuItemEnabledState(false);

            // Start and stop are both disabled, so no logging action is possible after a
            // disconnect.
            setStartBtnEnabledState(false);
            setStopBtnEnabledState(false);
            setSampleRateEditEnabledState(false);
            setSampleBtnEnabledState(false);
            setSamplingRateLblEnabledState(false);
            setSecondsLblEnabledState(false);

            setDeviceTypeLblEnabledState(false);
            setSerialNumberLblEnabledState(false);
            setModbusAddrLblEnabledState(false);
            setDeviceIDLblEnabledState(false);
            setModelLblEnabledState(false);
            setFirmwareDateLblEnabledState(false);

            setDeviceTypePanelEnabledState(false);
            setSerialNumberPanelEnabledState(false);
            setModbusAddrPanelEnabledState(false);
            setDeviceIDPanelEnabledState(false);
            setModelPanelEnabledState(false);
            setFirmwareDatePanelEnabledState(false);

            setPressureTemperatureLogGridEnabledState(false);
            setAccelerationLogGridEnabledState(false);

            setGraphDataLblEnabledState(false);
            setGraphDataComboBoxEnabledState(false);
            setGraphHistoryLblEnabledState(false);
            setGraphHistoryEditEnabledState(false);
            setMinuteLblEnabledState(false);
            setGraphStateGroupBoxEnabledState(false);

            // Child settings and bootloader forms are told to disable their own controls, so they
            // cannot talk to a device that has gone away.
            if (mySettingsFormD3X != null) mySettingsFormD3X.disableControls();
            if (mySettingsFormD3XT != null) mySettingsFormD3XT.disableControls();
            if (myBootloaderForm != null) myBootloaderForm.disableControls();

            //Update gauge controls
            disableGaugeInfoFormControls();
        }
        //*******************************************************************************************************************************
        private void enableMeasurementColumns()
        {
            //pressure/temperature
            try
            {
                // Only columns from index 4 upward are made editable; the four fixed columns keep
                // the read-only settings that refreshLogGrid gives them. Each grid has its own try
                // block, so a failure in one does not skip the other.
                for (int n = 4; n < PressureTemperatureLogGrid.Columns.Count; n++) PressureTemperatureLogGrid.Columns[n].ReadOnly = false;
            }
            catch
            { }
            
            //acceleration
            try
            {
                for (int n = 4; n < AccelerationLogGrid.Columns.Count; n++) AccelerationLogGrid.Columns[n].ReadOnly = false;
            }
            catch
            { }
        }
        //*******************************************************************************************************************************
        private void disableMeasurementColumns()
        {
            //pressure/temperature
            try
            {
                // This is the reverse of enableMeasurementColumns, locking every measurement
                // column from index 4 upward in both grids.
                for (int n = 4; n < PressureTemperatureLogGrid.Columns.Count; n++) PressureTemperatureLogGrid.Columns[n].ReadOnly = true;
            }
            catch
            { }

            //acceleration
            try
            {
                for (int n = 4; n < AccelerationLogGrid.Columns.Count; n++) AccelerationLogGrid.Columns[n].ReadOnly = true;
            }
            catch
            { }
        }
        //*******************************************************************************************************************************
        public void closeAboutForm() { myAboutForm = null; }
        //*******************************************************************************************************************************
        public void closeBootloaderForm() { myBootloaderForm = null; }
        //*******************************************************************************************************************************
        public void closeSAUEmulatorForm() { mySAUEmulatorForm = null; }
        //*******************************************************************************************************************************
        public void setCommunicationErrorStatus()
        {
            // The status strip turns red and the progress bar returns to its minimum before the
            // blocking message box appears, so the failed state is visible while the dialog is
            // open.
            setToolStripColor_Red();
            setToolStripStatusLabel(languageResource.str_CommunicationError);
            setProgressBarValue(getProgressBarMinimum());
            // The device object's last failure text is appended on a new line only when it is
            // non-empty; otherwise the generic message is shown alone.
            if (connectedSAU.MostRecentCommunicationFailureMessage.Length > 0) showMessageBox(languageResource.str_CommunicationError+"\n"+connectedSAU.MostRecentCommunicationFailureMessage, 0);
            else showMessageBox(languageResource.str_CommunicationError, 0);
        }
        //*******************************************************************************************************************************
        public bool connect()
        {
            // Every status variable starts in the failed state, so any path that does not reach
            // the success branch returns false and leaves deviceConnected false.
            bool returnValue = false;
            deviceConnected = false;
            bool isValidDevice = false;
            bool isValidModel = false;

            // Gauge forms from a previous session are closed, and the list is replaced with an
            // empty one. Because of that, refreshLogGrid, when update calls it, finds no forms to
            // retitle.
            closeAllGaugeInfoForms();
            gaugeSetupFormList = new List<gaugeSetupForm>(); 

            Cursor = Cursors.WaitCursor;
            setToolStripColor_Default();
            // The port number is read from the spin box, but it is passed by ref below, so
            // identification may overwrite it.
            globalComPortNumber = Convert.ToInt16(comPortEdit.Value);

            // Communication controls are locked for the whole attempt and are re-enabled at the
            // end whatever the outcome.
            disableCommunicationControls();
            if (myMemoryModuleForm != null) myMemoryModuleForm.disableCommunicationControls();

            // State from any earlier connection is reset, and the device list is emptied, before a
            // new device object is created.
            resetDeviceVariables();
            initializeMainForm();    

            // The list is cleared on the old device object, before connectedSAU is replaced just
            // below.
            connectedSAU.mainDeviceList.deleteAll();
            myCommunicationForm.clearLog();

            //create new device object
            connectedSAU = new genericSAU(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime);

            //get baudrate from settings
            communicationBaudRate = getCommunicationBaudrate();
            
            // The generic object only identifies the unit. When autodetection is chosen it may
            // change the port number and baud rate through the ref parameters, and the Modbus
            // address comes from the spin box.
            if (connectedSAU.identifyConnectedDevice(autoComPortRadioButton.Checked, ref globalComPortNumber, ref communicationBaudRate, Convert.ToUInt16(modbusAddressEdit.Value)))
            {
                // The spin box is updated to the port the unit was actually found on, which can
                // differ from the one entered when autodetection is used.
                setComPortNumber(globalComPortNumber);
                //-------------------------------
                switch (connectedSAU.DeviceID)
                {
                    //----------------------------------
                    case 0xC0://device is a D3X Series SAU
                        // The model number selects the device class. For example, 0x47 and 0x48
                        // both create the Gen2 class, while any model not listed takes the default
                        // branch.
                        switch (connectedSAU.ModelNumber_Int)
                        {
                            // The constructor arguments read the generic object's device ID, model
                            // number and Modbus address before the assignment replaces it, so the
                            // identification carries over to the specific object.
                            case 0x01: connectedSAU = new D3X_SAU_Gen1(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime, communicationBaudRate, connectedSAU.DeviceID, connectedSAU.ModelNumber_Int, connectedSAU.ModbusAddress); isValidModel = true; setDebugText(connectedSAU.ProductName+" ("+connectedSAU.GenerationName+")"); setDebugText(""); break;
                            case 0x47: connectedSAU = new D3X_SAU_Gen2(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime, communicationBaudRate, connectedSAU.DeviceID, connectedSAU.ModelNumber_Int, connectedSAU.ModbusAddress); isValidModel = true; setDebugText(connectedSAU.ProductName + " (" + connectedSAU.GenerationName + ")"); setDebugText(""); break;
                            case 0x48: connectedSAU = new D3X_SAU_Gen2(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime, communicationBaudRate, connectedSAU.DeviceID, connectedSAU.ModelNumber_Int, connectedSAU.ModbusAddress); isValidModel = true; setDebugText(connectedSAU.ProductName + " (" + connectedSAU.GenerationName + ")"); setDebugText(""); break;
                            case 0x49: connectedSAU = new D3X_SAU_Gen3(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime, communicationBaudRate, connectedSAU.DeviceID, connectedSAU.ModelNumber_Int, connectedSAU.ModbusAddress); isValidModel = true; setDebugText(connectedSAU.ProductName + " (" + connectedSAU.GenerationName + ")"); setDebugText(""); break;
                            // An unrecognised model leaves isValidModel false, but the device ID
                            // is still treated as valid below. The user therefore sees the
                            // unknown-ID message from the model check rather than the device-ID
                            // branch.
                            default: isValidModel = false; setDebugText("UNKNOWN MODEL"); setDebugText(""); break;
                        }
                        // Setting this after the inner switch marks any 0xC0 device as known,
                        // whether or not its model matched.
                        isValidDevice = true;
                        break;
                    //----------------------------------
                    case 0xC5://device is a D3X-T Series SAU
                        // This device ID has a single class, so no model check is made and both
                        // flags are set at once.
                        connectedSAU = new D3XT_SAU_Gen1(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime, communicationBaudRate, connectedSAU.DeviceID, connectedSAU.ModelNumber_Int, connectedSAU.ModbusAddress);
                        isValidModel = true;
                        isValidDevice = true;
                        break;
                    //----------------------------------
                }
                // A device ID that matches neither case leaves both flags false and reaches the
                // final else, which also writes to the debug log.
                if (isValidDevice)
                {
                    if (isValidModel)
                    {
                        // The port is opened only on the model-specific object, using the port
                        // number identification settled on.
                        if (connectedSAU.connect(globalComPortNumber))
                        {
                            returnValue = true;
                            // update runs before enableControls, so labels, grid rows and gauge
                            // forms are filled before the user can interact with them.
                            update();
                            setToolStripColor_Green();
                            setToolStripStatusLabel(languageResource.str_Connected);
                            initializeChart();
                            enableControls();
                            // The memory module form re-enables its controls only when it reports
                            // its own connection.
                            if (myMemoryModuleForm != null) { if (myMemoryModuleForm.deviceConnected) myMemoryModuleForm.enableControls(); }
                            // The connected flag is set only after every UI step has succeeded, so
                            // a throw in any earlier step leaves it false.
                            deviceConnected = true;
                            setProgressBarValue(getProgressBarMinimum());
                        }
                        else
                        {
                            // The progress bar is reset and the error status (red strip and
                            // message box) is shown when identification succeeded but opening the
                            // port did not.
                            setProgressBarValue(getProgressBarMinimum());
                            setCommunicationErrorStatus();
                        }
                    }
                    else
                    {
                        // This branch covers a 0xC0 device whose model number was not recognised.
                        showMessageBox(languageResource.str_UnknownDeviceID, 0);
                    }
                }
                else
                {
                    // This branch covers a device ID that matches neither case in the switch
                    // above.
                    setDebugText("Unknown Device ID");
                    showMessageBox(languageResource.str_UnknownDeviceID, 0);
                }
            }
            else
            {
                setCommunicationErrorStatus();
            }

            // These two steps run on every outcome, so a failed attempt still leaves the connect
            // controls usable for another try.
            Cursor = Cursors.Default;
            enableCommunicationControls();
            return returnValue;
        }
        //*******************************************************************************************************************************
        public void disconnect()
        {
            // Invoke runs this method again on the UI thread and blocks until it finishes, so
            // background callers can disconnect safely with respect to the form's controls.
            if (this.InvokeRequired) this.Invoke(new Action( disconnect));
            else
            {
                try
                {
                    //stop Timers
                    deviceConnected = false;
                    // The connected flag is cleared and the timers are stopped first, so no timer
                    // tick works on device state while it is being reset.
                    elapsedSystemTimer.Enabled = false;
                    chartUpdateTimer.Enabled = false;
                    progressBarTimer.Enabled = false;

                    //re-initialize important variables
                    resetDeviceVariables();
                    // Device controls are disabled while communication controls are enabled again,
                    // leaving the form ready for a new connect.
                    initializeMainForm();

                    //update main form controls
                    disableControls();
                    enableCommunicationControls();

                    //update Memory Module controls
                    if (myMemoryModuleForm != null) { if (myMemoryModuleForm.deviceConnected) myMemoryModuleForm.enableControls(); }

                    //close all gauge setup forms
                    closeAllGaugeInfoForms();

                    // The device list is emptied last, after the gauge forms that refer to its
                    // nodes have been closed.
                    connectedSAU.mainDeviceList.deleteAll();

                    setProgressBarValue(getProgressBarMinimum());
                }
                catch(Exception) { }
            }
        }
        //*******************************************************************************************************************************
        public void update()
        {
            // The labels are copied from the device object as it is after connect, and the
            // firmware date uses the date format from resources.
            deviceTypeLbl2.Text = connectedSAU.ProductName;
            serialNumberLbl2.Text = connectedSAU.DeviceSerialNumber_string;
            modbusAddrLbl2.Text = Convert.ToString(connectedSAU.ModbusAddress);
            deviceIDLbl2.Text = Convert.ToString(connectedSAU.DeviceID);
            modelLbl2.Text = connectedSAU.ModelNumber;
            firmwareDateLbl2.Text = connectedSAU.FirmwareDate.ToString(deviceResource.standardOutputDateFormat);
            // The smallest sample rate allowed equals the device's communication latency, so the
            // user cannot set a rate lower than that.
            sampleRateEdit.Minimum = Convert.ToDecimal(connectedSAU.CommunicationLatency);

            //ready controls
            refreshLogGrid();

            //ready gauge setup forms
            gaugeSetupFormList.Clear();
            // One setup form is built for each device node, in list order, so form index n always
            // pairs with node n, as refreshLogGrid assumes.
            for (int i = 0; i < connectedSAU.mainDeviceList.ListSize; i++)
            {
                // Each form is offset 50 pixels right of and below the main window's top-left
                // corner.
                gaugeSetupForm myGaugeSetupForm = new gaugeSetupForm(this, connectedSAU.mainDeviceList.getDeviceNode(i));
                myGaugeSetupForm.setFormLocation(Left + 50, Top + 50);
                gaugeSetupFormList.Add(myGaugeSetupForm);
            }

            //ready settings form
            switch(connectedSAU.DeviceID)
            {
                // The settings form that is refreshed depends on the same device IDs that connect
                // recognises, and other IDs skip this step.
                case 0xC0://device is a D3X Series SAU
                    refreshSettingsD3X();
                    break;
                case 0xC5://device is a D3X-T Series SAU
                    refreshSettingsD3XT();
                    break;
            }            

            
        }
        //*******************************************************************************************************************************
        public void displayDataSample(deviceNode gaugeNode)
        {
            try
            {
                // Nodes whose enumeration is neither 3 nor 4 are ignored. The empty catch also
                // drops any sample whose row or column indexes do not match the grid.
                switch (gaugeNode.MeasurementOutputEnumeration)
                {
                    case 3:
                        displayPressureTemperatureDataSample(gaugeNode);
                        break;
                    case 4:
                        displayAccelerationDataSample(gaugeNode);
                        break;
                }
            }
            catch { }
        }
        //*******************************************************************************************************************************
        private void displayAccelerationDataSample(deviceNode gaugeNode)
        {
            // This default applies only if the loop below cannot build a format from
            // decimalPlaces.
            string numberFormatting = "{0:F3}";

            //calculate the raw count threshold, based on sample rate, at which to outline the display cell in red
            long rawThreshold = sampleRateRepeatedSamplesThreshold / Convert.ToInt16(sampleRateEdit.Value);
            // The threshold is the configured count divided by the sample rate, rounded to a whole
            // number by Convert.ToInt16, and never less than 1. For example, a count of 60 at rate
            // 4 gives 15, so a reading repeated 16 times is flagged.
            if (rawThreshold < 1) rawThreshold = 1;

            //display real values
            for (int n = 0; n < gaugeNode.NumberOfRealMeasurements; n++)
            {
                // The format follows the decimalPlaces setting. For example, 2 gives "{0:F2}", so
                // 1.2345 is shown as "1.23".
                try { numberFormatting = "{0:F" + Convert.ToString(decimalPlaces) + "}"; }
                catch { numberFormatting = "{0:F3}"; }

                // A cell turns maroon with red text when the node reports more repeated raw
                // samples at this index than the threshold allows, and is otherwise white with
                // green text.
                if (gaugeNode.getRepeatedRawSampleCount(n) > rawThreshold)
                {
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.BackColor = Color.Maroon;
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.ForeColor = Color.Red;
                }
                else
                {
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.BackColor = Color.White;
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.ForeColor = Color.Green;
                }

                // The cell is located by the node's row index and its column index plus the 4
                // fixed columns, the same mapping adjustMainLogColumns uses for visibility.
                AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Value = string.Format(numberFormatting, gaugeNode.getRealOutputSample(n));
            }

            //display raw values
            for (int n = 0; n < gaugeNode.NumberOfRawMeasurements; n++)
            {
                // Raw values are always shown as whole numbers, whatever the decimalPlaces
                // setting.
                numberFormatting = "{0:F0}";

                // The repeated count is read with the raw loop's own index, and unflagged raw
                // cells use teal text so they stand apart from the green real values.
                if (gaugeNode.getRepeatedRawSampleCount(n) > rawThreshold)
                {
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.BackColor = Color.Maroon;
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.ForeColor = Color.Red;
                }
                else
                {
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.BackColor = Color.White;
                    AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.ForeColor = Color.Teal;
                }

                // Raw cells use getRawColumnIndex, so raw and real values occupy separate columns
                // in the same row.
                AccelerationLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Value = string.Format(numberFormatting, gaugeNode.getRawOutputSample(n));
            }
        }
        //*******************************************************************************************************************************
        private void displayPressureTemperatureDataSample(deviceNode gaugeNode)
        {
            // This is the pressure/temperature counterpart of displayAccelerationDataSample, with
            // the same threshold, colours and formats, but it writes into the other grid.
            string numberFormatting = "{0:F3}";

            //calculate the raw count threshold, based on sample rate, at which to outline the display cell in red
            long rawThreshold = sampleRateRepeatedSamplesThreshold / Convert.ToInt16(sampleRateEdit.Value);
            // The threshold is clamped to at least 1, as in the acceleration method, so a large
            // sample rate never gives a threshold of zero.
            if (rawThreshold < 1) rawThreshold = 1;

            //display real values
            for (int n = 0; n < gaugeNode.NumberOfRealMeasurements; n++)
            {
                // This format is rebuilt on each pass because the raw loop below overwrites the
                // shared variable with "{0:F0}".
                try { numberFormatting = "{0:F" + Convert.ToString(decimalPlaces) + "}"; }
                catch { numberFormatting = "{0:F3}"; }

                // The same threshold rule marks a real-value cell maroon and red once its repeated
                // raw count goes above the limit.
                if (gaugeNode.getRepeatedRawSampleCount(n) > rawThreshold)
                {
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.BackColor = Color.Maroon;
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.ForeColor = Color.Red;
                }
                else
                {
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.BackColor = Color.White;
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Style.ForeColor = Color.Green;
                }

                PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRealColumnIndex(n) + 4].Value = string.Format(numberFormatting, gaugeNode.getRealOutputSample(n));
            }

            //display raw values
            for (int n = 0; n < gaugeNode.NumberOfRawMeasurements; n++)
            {
                // Raw values are always formatted with no decimal places, whatever the
                // decimalPlaces setting.
                numberFormatting = "{0:F0}";

                if (gaugeNode.getRepeatedRawSampleCount(n) > rawThreshold)
                {
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.BackColor = Color.Maroon;
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.ForeColor = Color.Red;
                }
                else
                {
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.BackColor = Color.White;
                    PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Style.ForeColor = Color.Teal;
                }

                PressureTemperatureLogGrid.Rows[gaugeNode.tableRowIndex].Cells[gaugeNode.getRawColumnIndex(n) + 4].Value = string.Format(numberFormatting, gaugeNode.getRawOutputSample(n));
            }
        }
        //*******************************************************************************************************************************
        public void refreshLogGrid()
        {
            // This flag decides at the end whether the acceleration grid is shown and how much
            // height the pressure/temperature grid gets.
            bool containsAccelerationTool = false;

            try
            {
                //clear grid rows
                PressureTemperatureLogGrid.RowCount = 0;
                // Both grids lose all their rows before new columns and rows are built, so a node
                // that has been removed leaves no stale row.
                AccelerationLogGrid.RowCount = 0;

                // With an empty device list no columns or rows are created, but the layout, column
                // visibility and read-only settings below are still applied.
                if (connectedSAU.mainDeviceList.ListSize > 0)
                {
                    //create new measurement columns for all gauges
                    setMeasurementColumns();

                    //check for acceleration tool
                    for (int n = 0; n < connectedSAU.mainDeviceList.ListSize; n++)
                    {
                        // The search stops at the first node with enumeration 4, since one
                        // acceleration node is enough to show that grid.
                        if (connectedSAU.mainDeviceList.getDeviceNode(n).MeasurementOutputEnumeration == 4)
                        {
                            containsAccelerationTool = true;
                            break;
                        }
                    }

                    //insert rows in appropriate grids
                    for (int n = 0; n < connectedSAU.mainDeviceList.ListSize; n++)
                    {
                        // Each node is given a row in only one grid, chosen by its enumeration
                        // value, and nodes with any other value get no row.
                        switch (connectedSAU.mainDeviceList.getDeviceNode(n).MeasurementOutputEnumeration)
                        {
                            case 3:
                                refreshPressureTemperatureLogGrid(connectedSAU.mainDeviceList.getDeviceNode(n));
                                break;
                            case 4:
                                refreshAccelerationLogGrid(connectedSAU.mainDeviceList.getDeviceNode(n));
                                break;
                        }

                        //update gauge setup forms
                        if (gaugeSetupFormList != null)
                        {
                            // The form list may be shorter than the device list, for example when
                            // connect has just emptied it, so each form is retitled only if one
                            // exists at index n.
                            if (gaugeSetupFormList.Count > n)
                            {
                                if (gaugeSetupFormList[n] != null)
                                {
                                    if (!gaugeSetupFormList[n].IsDisposed)
                                    {
                                        // The form title combines the node's tool type and display
                                        // serial number, which keeps titles current after the node
                                        // list changes.
                                        gaugeSetupFormList[n].Text = connectedSAU.mainDeviceList.getDeviceNode(n).ToolType + ": " + connectedSAU.mainDeviceList.getDeviceNode(n).DisplaySerialNumber;
                                    }
                                }
                            }
                        }
                    }
                }

                //show or hide acceleration grid
                if (containsAccelerationTool)
                {
                    // With an acceleration grid on show, the pressure/temperature grid shrinks to
                    // 200 pixels; otherwise it takes 370 pixels to fill the space.
                    AccelerationLogGrid.Visible = true;
                    PressureTemperatureLogGrid.Height = 200;
                }
                else
                {
                    AccelerationLogGrid.Visible = false;
                    // The acceleration grid is hidden when no node has enumeration 4, and the
                    // pressure/temperature grid is given the full height.
                    PressureTemperatureLogGrid.Height = 370;
                }

                //set main table display options
                adjustMainLogColumns(Talrafen.Properties.Settings.Default.settings_mainDisplayValue);

                //make the first four columns read-only, except column 1
                for (int n = 0; n < 4; n++) PressureTemperatureLogGrid.Columns[n].ReadOnly = true;
                // After all four fixed columns are locked, column 1 is reopened so it is the only
                // editable fixed column in each grid.
                PressureTemperatureLogGrid.Columns[1].ReadOnly = false;
                for (int n = 0; n < 4; n++) AccelerationLogGrid.Columns[n].ReadOnly = true;
                AccelerationLogGrid.Columns[1].ReadOnly = false;
            }
            catch (NullReferenceException) { }

            // The chart is initialised even when a NullReferenceException ended the grid rebuild
            // early, because this call is outside the try block.
            initializeChart();
        }
    }
}
