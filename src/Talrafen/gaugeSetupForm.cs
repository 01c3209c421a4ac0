/*
 * Shows one device node's identity, status and calibration details in a three-tab dialog, and
 * hands calibration export, import and error-counter reset off to the main form. Data flows one
 * way: refreshGaugeSetupForm reads the deviceNode and fills the labels, the status box and,
 * through the two calibration printers, the calibration box. The Load handler clears the value
 * labels, applies the main form's theme, sets which buttons are enabled and then refreshes. Button
 * enabling and calibration text can be driven from other threads, so those setters move their work
 * onto the UI thread before touching a control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Talrafen.Device_Classes;

namespace Talrafen
{
	/// <summary>
	/// Shows the information, status and calibration details of a single sensor device and
	/// allows its calibration files to be exported and imported.
	/// </summary>
	public partial class gaugeSetupForm : Form {

		/// <summary>
		/// Lets setCalibrationInfoOutputText pass itself to Invoke when it is called from a thread
		/// that does not own the text box.
		/// </summary>
		private delegate void SetTextCallback(string text);

		/// <summary>
		/// Supplies the theme images and colors, the connected unit, the COM port number and the
		/// calibration file read and write calls this form relies on.
		/// </summary>
		private mainForm mainFormInstance;

		/// <summary>
		/// The device shown by this form; every refresh reads its fields again, so changes made to
		/// it elsewhere appear on the next refresh.
		/// </summary>
		private deviceNode deviceNode;
		
		private typeConversion myTypeConversion;
		private commonUtils myCommonUtils;

		private const string standardShortDateFormat = "yyyy/MM/dd";
		private const string standardLongDateFormat = "yyyy/MM/dd HH:mm:ss";
		/// <summary>
		/// Pattern for every date this form displays: abbreviated month name, two-digit day,
		/// four-digit year, separated by slashes.
		/// </summary>
		private const string standardOutputDateFormat = "MMM/dd/yyyy";

		public gaugeSetupForm(mainForm mainFormInstance) {

			InitializeComponent();

			this.mainFormInstance = mainFormInstance;
            applyLanguageText();

			myTypeConversion = new typeConversion();
			myCommonUtils = new commonUtils();
        }

		/// <summary>
		/// Order matters here: controls must exist before anything sets them, and deviceNode must
		/// be stored before the reset-button check and applyLanguageText, because both read it.
		/// </summary>
		public gaugeSetupForm(mainForm mainFormInstance, deviceNode deviceNode) {
			
			InitializeComponent();

			this.mainFormInstance = mainFormInstance;

			this.deviceNode = deviceNode;

			myTypeConversion = new typeConversion();
			myCommonUtils = new commonUtils();

			// Sets the reset button from the connected unit's DeviceID before the form is shown;
			// enableControls repeats the same check later.
			enabledResetErrorCounterButton();

            // applyLanguageText ends with a refresh, so the value labels are already filled when
            // the constructor returns.
            applyLanguageText();
		}

		/// <summary>
		/// Called to initialize the gaugeSetupForm.
		/// </summary>
		private void gaugeInfoForm_Load(object sender, EventArgs e) {
			//Initialize the gaugeSetupForm.
			myTypeConversion = new typeConversion();
			// Load runs after the constructor and replaces the helper objects created there.
			myCommonUtils = new commonUtils();

			// clearLabels must come before the refresh, which refills the value labels and the
			// calibration box it empties.
			clearLabels();
            applyFont();
            applyTheme();

            // Sets the calibration buttons before the refresh so the enabled state does not depend
            // on what the refresh prints.
            initialize();
			refreshGaugeSetupForm();

        }

        /// <summary>
        /// Sets the localized captions and window title, then refreshes so the value labels use the
        /// same language resource.
        /// </summary>
        public void applyLanguageText()
        {
            calibrationsTabPage.Text = languageResource.str_Calibrations;
            exportCalibrationBtn.Text = languageResource.str_Export;
            // The Import button takes the str_Write caption from the language resource.
            importCalibrationBtn.Text = languageResource.str_Write;

            // The symbolic name is added in parentheses only when it is not empty; with ToolType
            // "T", DisplaySerialNumber "123" and an empty name the title reads "T: 123".
            if( this.deviceNode.symbolicName == "" )
              this.Text = deviceNode.ToolType + ": " + deviceNode.DisplaySerialNumber;
            else
              this.Text = deviceNode.ToolType + ": " + deviceNode.DisplaySerialNumber + " (" + deviceNode.symbolicName + ")";

            serialNumberLbl.Text = languageResource.str_SerialNumber + ":";
            nameLbl.Text = languageResource.str_Name + ":";
            toolTypeLbl.Text = languageResource.str_ToolType + ":";
            firmwareDateLbl.Text = languageResource.str_FirmwareDate + ":";

            refreshGaugeSetupForm();
        }

        public void applyFont()
        {
        }

        /// <summary>
        /// Takes every image and color from the main form's properties, so the dialog follows
        /// whatever theme the main form currently holds.
        /// </summary>
        public void applyTheme() 
		{
            // Set the background images
            this.BackgroundImage = mainFormInstance.DebugFormBackground;

            informationTabPage.BackgroundImage = mainFormInstance.DebugFormBackground;
            statusTabPage.BackgroundImage = mainFormInstance.DebugFormBackground;
            calibrationsTabPage.BackgroundImage = mainFormInstance.DebugFormBackground;

            // Set the button images
            exportCalibrationBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            importCalibrationBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            resetErrorCounterBtn.BackgroundImage = mainFormInstance.DebugButtonImage;

            exportCalibrationBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            importCalibrationBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            resetErrorCounterBtn.ForeColor = mainFormInstance.DebugButtonTextColor;

            // Set the text colors
            statusDetailsTextBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;

            statusLbl1.ForeColor = mainFormInstance.DebugLabelTextColor;
            detailsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
        }

		private void initialize() {
			// Export and Import are enabled together for every calibration type except
			// NO_CALIBRATION; enableControls applies the same rule.
			switch(deviceNode.CalibrationTypeEnumeration) {
				case calibrationType.NO_CALIBRATION:
					setExportCalibrationBtnEnabledState(false);
					setImportCalibrationBtnEnabledState(false);
				break;
				default:
					setExportCalibrationBtnEnabledState(true);
					setImportCalibrationBtnEnabledState(true);
				break;
			}
		}

		/// <summary>
		/// Enables the reset error counter button only when the connected acquisition unit supports it.
		/// </summary>
		private void enabledResetErrorCounterButton() {

			// Only a unit whose DeviceID equals VG902_IEPE_TMC gets an enabled reset button; every
			// other ID disables it.
			if(mainFormInstance.connectedSAU.DeviceID == (uint)toolTypeEnumeration.VG902_IEPE_TMC) {
				setResetErrorCounterBtnEnabledState(true);
			} else {
				setResetErrorCounterBtnEnabledState(false);
			}
		}

		/// <summary>
		/// Appends one line to the calibration box and scrolls to it, and is callable from any
		/// thread.
		/// </summary>
		public void setCalibrationInfoOutputText(string text) {
            if (calibrationInfoRichTextBox != null)
            {
                if (calibrationInfoRichTextBox.InvokeRequired)
                {
                    try
                    {
                        //Set text using delegate if cross threads.
                        SetTextCallback setText = new SetTextCallback(setCalibrationInfoOutputText);
                        // Invoke blocks until the UI thread runs this same method, where
                        // InvokeRequired is false and the else branch does the append.
                        Invoke(setText, new object[] { text });
                    }
                    catch (ObjectDisposedException)
                    {
                        //Application is closing, no reason to update controls.
                        //Exception catch needed because app can invoke command 
                        //while app is being closed.
                    }
                }
                else
                {
                    //Set text.
                    //limit text box to ~2000 lines
                    if (calibrationInfoRichTextBox.Lines.Length > 2000)
                    {
                        // The box is emptied completely rather than trimmed: once it holds more
                        // than 2000 lines, the next call clears it and writes its text as the only
                        // line.
                        clearCalibrationInfo();
                    }

                    try
                    {
                        // A newline is added after every call, so an empty string produces a blank
                        // separator line.
                        calibrationInfoRichTextBox.AppendText(text + '\n');
                        // Moving the caret to the end first makes ScrollToCaret bring the newest
                        // line into view.
                        calibrationInfoRichTextBox.SelectionStart = calibrationInfoRichTextBox.TextLength;
                        calibrationInfoRichTextBox.ScrollToCaret();
                    }
                    catch (ObjectDisposedException)
                    {
                        //Application is closing, no reason to update controls.
                        //Exception catch needed because app can invoke command 
                        //while app is being closed.
                    }
                }
            }
		}

		/// <summary>
		/// Uses the same hand-off to the UI thread as the append method, through a MethodInvoker
		/// because it takes no argument.
		/// </summary>
		public void clearCalibrationInfo() {
			if(calibrationInfoRichTextBox.InvokeRequired) {
				MethodInvoker callback = new MethodInvoker(clearCalibrationInfo);
				Invoke(callback);
			} else {
				//Clear the output text.
				this.calibrationInfoRichTextBox.Clear();
			}
		}

		/// <summary>
		/// Called through the Refresh Gauge Setup Form method to show the pressure and temperature
		/// calibration information on the gaugeSetupForm.
		/// </summary>
		private void refreshGaugeCalibrationInfo_PolyPT() {
            //Clear the configuration information text field.
            clearCalibrationInfo();

            // Nothing is printed when toolPolyCal is null. A null found deeper inside it is caught
            // below, leaving whatever lines were printed before it in place.
            if (deviceNode.calibrationInfo.toolPolyCal != null)
            {
                try
                {
                    setCalibrationInfoOutputText(languageResource.str_PressureCaps + ":");
                    // The parsed serial is turned back into text and handed to padString with a
                    // '0' fill and width 5, then shown after the coefficient prefix.
                    string formatedPressureSn = myCommonUtils.padString(System.Convert.ToString(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber)), '0', 5);
                    setCalibrationInfoOutputText(languageResource.str_SerialNumber + " : " + deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.prefix + formatedPressureSn);
                    setCalibrationInfoOutputText(languageResource.str_CalibrationDate + " : " + deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.calibrationDate.ToString(standardOutputDateFormat));
                    // The blank line separates the pressure block from the temperature block.
                    setCalibrationInfoOutputText("");

                    setCalibrationInfoOutputText(languageResource.str_TemperatureCaps+":");
                    string formatedTemperatureSn = myCommonUtils.padString(System.Convert.ToString(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber)), '0', 5);
                    setCalibrationInfoOutputText(languageResource.str_SerialNumber + " : " + deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.prefix + formatedTemperatureSn);
                    setCalibrationInfoOutputText(languageResource.str_CalibrationDate + " : " + deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.calibrationDate.ToString(standardOutputDateFormat));
                }
                catch (NullReferenceException)
                {
                }
            }
		}

		/// <summary>
		/// Prints one block per vibration axis. Each axis is checked for null on its own, and any
		/// axis whose calibration object is null is skipped without a message.
		/// </summary>
		private void refreshGaugeCalibrationInfo_PolyV()
		{
			//Clear the configuration information text field.
			clearCalibrationInfo();
			
			if(deviceNode.calibrationInfo.toolPolyCal_VibrationX != null) {
                setCalibrationInfoOutputText(languageResource.str_XAxisCaps + ":");
				string formatedSn = myCommonUtils.padString(System.Convert.ToString(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber)), '0', 5);
                setCalibrationInfoOutputText(languageResource.str_SerialNumber + " : " + deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.prefix + formatedSn);
                setCalibrationInfoOutputText(languageResource.str_CalibrationDate + " : " + deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.calibrationDate.ToString(standardOutputDateFormat));
			}

			// Separators are written even when an axis is missing, so a device with only Z
			// calibrated shows two blank lines before its Z block.
			setCalibrationInfoOutputText("");

			if(deviceNode.calibrationInfo.toolPolyCal_VibrationY != null) {
                setCalibrationInfoOutputText(languageResource.str_YAxisCaps+":");
                string formatedSn = myCommonUtils.padString(System.Convert.ToString(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.serialNumber)), '0', 5);
                setCalibrationInfoOutputText(languageResource.str_SerialNumber + " : " + deviceNode.calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.prefix + formatedSn);
                setCalibrationInfoOutputText(languageResource.str_CalibrationDate + " : " + deviceNode.calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.calibrationDate.ToString(standardOutputDateFormat));
            }

			setCalibrationInfoOutputText("");

			if(deviceNode.calibrationInfo.toolPolyCal_VibrationZ != null) {
                setCalibrationInfoOutputText(languageResource.str_ZAxisCaps+":");
                string formatedSn = myCommonUtils.padString(System.Convert.ToString(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.serialNumber)), '0', 5);
                setCalibrationInfoOutputText(languageResource.str_SerialNumber + " : " + deviceNode.calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.prefix + formatedSn);
                setCalibrationInfoOutputText(languageResource.str_CalibrationDate + " : " + deviceNode.calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.calibrationDate.ToString(standardOutputDateFormat));
			}
		}

		/// <summary>
		/// Called to refresh the information displayed on the gaugeSetupForm.
		/// </summary>
		private void refreshGaugeSetupForm() {

			// Only ObjectDisposedException is caught, so a refresh that runs while the form closes
			// ends quietly.
			try {

				// The status box is cleared first because every status line below is appended.
				statusDetailsTextBox.Clear();

				serialNumberLbl2.Text = deviceNode.DisplaySerialNumber;
				nameLbl2.Text = deviceNode.symbolicName;
				toolTypeLbl2.Text = deviceNode.ToolType;
					
				// If a BoardType exists add it to the ToolType String
				if(deviceNode.BoardType != "") {
					// With ToolType "T", DeviceID 12 and BoardType "B" the label reads "T (12 -
					// B)".
					toolTypeLbl2.Text += " (" + Convert.ToString(deviceNode.DeviceID) + " - " + deviceNode.BoardType + ")";
				}

				// A zero or negative encoding is treated as no firmware date, and the Unknown text
				// is shown instead.
				if(deviceNode.FirmwareDateEncoding > 0) {
					firmwareDateLbl2.Text = deviceNode.FirmwareDate.ToString(standardOutputDateFormat);
				} else {	
					firmwareDateLbl2.Text = languageResource.str_Unknown;
				}
				
				// Calibration text is printed only for pressure/temperature or vibration output
				// with POLY_CALIBRATION_TYPE; any other combination leaves the calibration box as
				// it was.
				switch(deviceNode.MeasurementOutputEnumeration) {
					case measurementOutputType.POLY_EXP_PASCAL_THERMAL_CELSIUS:

						switch(deviceNode.CalibrationTypeEnumeration) {
							case calibrationType.POLY_CALIBRATION_TYPE:
								refreshGaugeCalibrationInfo_PolyPT();
							break;
						}
						break;
					case measurementOutputType.POLY_CALIBRATION_TYPE_ACTIVE_VIB_G:

						switch (deviceNode.CalibrationTypeEnumeration)
						{
							case calibrationType.POLY_CALIBRATION_TYPE:
								refreshGaugeCalibrationInfo_PolyV();
							break;
						}
						break;
				}


				// A healthy device gets the green panel, lime text and one sentence; otherwise the
				// panel turns olive with yellow text and lists each error condition.
				if(deviceNode.statusOK) {
					Bitmap image = myResource.greenGradient;
					statusPanel.BackgroundImage = image;
					statusLbl2.ForeColor = Color.Lime;
					statusLbl2.Text = languageResource.str_OK;
					statusDetailsTextBox.AppendText(languageResource.str_FunctioningWithinRegularParameters + "." + '\n');
				} else {
					Bitmap image = myResource.oliveGradient;
					statusPanel.BackgroundImage = image;
					statusLbl2.ForeColor = Color.Yellow;
					statusLbl2.Text = languageResource.str_Warning;
					statusDetailsTextBox.AppendText(languageResource.str_Warnings + ":" + '\n');

					for(int i=0;i<deviceNode.errorConditionsList.Count;i++) {
						// Numbering starts at 1, so the first condition in errorConditionsList is
						// shown as "1: ...".
						statusDetailsTextBox.AppendText(Convert.ToString(i+1) + ": " + deviceNode.errorConditionsList[i] + '\n');
					}
				}

				// Packet and error counters are listed only for GEN_2, TALRAFEN_2 and TALRAFEN_3_1. GEN_1,
				// GEN_3, TALRAFEN_2_2 and any other type show only the OK or warning text.
				switch(deviceNode.SensorTypeEnumeration) {
					case sensorType.GEN_1:
						break;
					case sensorType.GEN_2:
						// The leading newline puts a blank line between the status text and the
						// counters.
						statusDetailsTextBox.AppendText(('\n') + languageResource.str_TotalPackets + ": " + deviceNode.totalPackets + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_CrossTalkErrors + ": " + deviceNode.crossTalkErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_CommunicationErrors + ": " + deviceNode.communicationErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_SubstituteErrors + ": " + deviceNode.substituteErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_HeaderErrors + ": " + deviceNode.headerErrors + '\n');
						statusDetailsTextBox.AppendText("\n");
						statusDetailsTextBox.AppendText(languageResource.str_PacketErrors + ": " + deviceNode.packetErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_MissedPackets + ": " + deviceNode.missedPacketCount + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_ConsecutiveMissedPackets + ": " + deviceNode.consecutiveMisses + '\n');
						statusDetailsTextBox.AppendText("\n");

						break;
					case sensorType.TALRAFEN_2:
						statusDetailsTextBox.AppendText(('\n') + languageResource.str_TotalPackets + ": " + deviceNode.totalPackets + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_CrossTalkErrors + ": " + deviceNode.crossTalkErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_CommunicationErrors + ": " + deviceNode.communicationErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_SubstituteErrors + ": " + deviceNode.substituteErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_HeaderErrors + ": " + deviceNode.headerErrors + '\n');
						statusDetailsTextBox.AppendText("\n");
						statusDetailsTextBox.AppendText(languageResource.str_PacketErrors + ": " + deviceNode.packetErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_MissedPackets + ": " + deviceNode.missedPacketCount + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_ConsecutiveMissedPackets + ": " + deviceNode.consecutiveMisses + '\n');
						statusDetailsTextBox.AppendText("\n");
						break;
					case sensorType.GEN_3:
					case sensorType.TALRAFEN_2_2:
						break;
					case sensorType.TALRAFEN_3_1:
						statusDetailsTextBox.AppendText(('\n') + languageResource.str_TotalPackets + ": " + deviceNode.totalPackets + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_CrossTalkErrors + ": " + deviceNode.crossTalkErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_CommunicationErrors + ": " + deviceNode.communicationErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_SubstituteErrors + ": " + deviceNode.substituteErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_HeaderErrors + ": " + deviceNode.headerErrors + '\n');
						statusDetailsTextBox.AppendText("\n");
						statusDetailsTextBox.AppendText(languageResource.str_PacketErrors + ": " + deviceNode.packetErrors + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_MissedPackets + ": " + deviceNode.missedPacketCount + '\n');
						statusDetailsTextBox.AppendText(languageResource.str_ConsecutiveMissedPackets + ": " + deviceNode.consecutiveMisses + '\n');
						statusDetailsTextBox.AppendText("\n");
						break;
					default:
						break;
				}
			} catch (ObjectDisposedException)
			{
				//Application is closing, no reason to update controls.
				//Exception catch needed because app can invoke command 
				//while app is being closed.
			}
            
		}

        #region Thread Control Methods
        /// <summary>
        /// Turns off all three buttons, for example while the main form runs a job; enableControls
        /// restores them by the usual rules.
        /// </summary>
        public void disableControls() 
		{
			setResetErrorCounterBtnEnabledState(false);
			setExportCalibrationBtnEnabledState(false);
			setImportCalibrationBtnEnabledState(false);
		}

		/// <summary>
		/// Restores the buttons by the same rules as the constructor and initialize rather than
		/// simply re-enabling all of them.
		/// </summary>
		public void enableControls()
		{
			enabledResetErrorCounterButton();

			switch(deviceNode.CalibrationTypeEnumeration) {
				case calibrationType.NO_CALIBRATION:
					setExportCalibrationBtnEnabledState(false);
					setImportCalibrationBtnEnabledState(false);
					break;
				default:
					setExportCalibrationBtnEnabledState(true);
					setImportCalibrationBtnEnabledState(true);
					break;
			}
		}
		/// <summary>
		/// The three setters share one pattern: off the UI thread they call themselves again
		/// through Control.Invoke with an Action&lt;bool&gt;, on it they set Enabled.
		/// </summary>
		private void setResetErrorCounterBtnEnabledState(bool enabled)
		{
			if(resetErrorCounterBtn.InvokeRequired)
			{
				resetErrorCounterBtn.Invoke(new System.Action<bool>(setResetErrorCounterBtnEnabledState), new object[] { enabled });
			}
			else
			{
				resetErrorCounterBtn.Enabled = enabled;
			}
		}

		private void setExportCalibrationBtnEnabledState(bool enabled)
		{
			if(exportCalibrationBtn.InvokeRequired)
			{
				exportCalibrationBtn.Invoke(new System.Action<bool>(setExportCalibrationBtnEnabledState), new object[] { enabled });
			}
			else
			{
				exportCalibrationBtn.Enabled = enabled;
			}
		}

		private void setImportCalibrationBtnEnabledState(bool enabled)
		{
			if(importCalibrationBtn.InvokeRequired)
			{
				importCalibrationBtn.Invoke(new System.Action<bool>(setImportCalibrationBtnEnabledState), new object[] { enabled });
			}
			else
			{
				importCalibrationBtn.Enabled = enabled;
			}
		}        
        #endregion

		//-- Final Functions ----------------------------------- --------------------- ------------------ ----------------
		public void setFormLocation(int formLeft, int formTop) {
			// These coordinates take effect because the designer sets StartPosition to Manual.
			this.Left = formLeft;
			this.Top = formTop;
		}

		/// <summary>
		/// Empties the value labels and the calibration box; the status box is cleared by
		/// refreshGaugeSetupForm instead.
		/// </summary>
		private void clearLabels() {

			serialNumberLbl2.Text = "";
			nameLbl2.Text = "";
			toolTypeLbl2.Text = "";
			firmwareDateLbl2.Text = "";

			clearCalibrationInfo();
		}

		private void gaugeInfoForm_KeyPress(object sender, KeyPressEventArgs e) {
			// KeyPreview is on, so Escape closes the form even while a child control has focus.
			if(e.KeyChar == (char)Keys.Escape) {
				this.Close();
			}
		}

		/// <summary>
		/// The Import button runs this handler. The form refreshes only when writeCalibrationFiles
		/// reports success, and it is brought back to the front in either case.
		/// </summary>
		private void saveCalBtn_Click(object sender, EventArgs e) {
			if(mainFormInstance.writeCalibrationFiles(deviceNode)) {
				refreshGaugeSetupForm();
			}

			this.BringToFront();
		}

		/// <summary>
		/// The Export button runs this handler; the result of readCalibrationFiles leads to no
		/// action here and the form is not refreshed.
		/// </summary>
		private void getCalBtn_Click(object sender, EventArgs e) {
			if(mainFormInstance.readCalibrationFiles(deviceNode)) {
			}
		}

		private void clearErrorCounterBtn_Click(object sender, EventArgs e) {
			// The main form's controls and communication controls are turned off while the reset
			// command runs on the port.
			mainFormInstance.disableControls();
			mainFormInstance.disableCommunicationControls();

			// On success the refresh shows the new counters; on failure the main form shows its
			// communication error status instead.
			if(mainFormInstance.connectedSAU.resetErrorCounters(mainFormInstance.GlobalComPortNumber)) {
				refreshGaugeSetupForm();
			} else {
				mainFormInstance.setCommunicationErrorStatus();
			}

			// Re-enabling happens on both the success and the failure path.
			mainFormInstance.enableControls();
			mainFormInstance.enableCommunicationControls();
		}

		//-- Final Functions ----------------------------------- --------------------- ------------------ ----------------

		private void getCalBtn_MouseEnter(object sender, EventArgs e) {
			// Hover image on entry; the matching MouseLeave handler restores DebugButtonImage, the
			// same image applyTheme sets.
			exportCalibrationBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void getCalBtn_MouseLeave(object sender, EventArgs e) {
			exportCalibrationBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void saveCalBtn_MouseEnter(object sender, EventArgs e) {
			importCalibrationBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void saveCalBtn_MouseLeave(object sender, EventArgs e) {
			importCalibrationBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void resetErrorCounterBtn_MouseEnter(object sender, EventArgs e) {
			resetErrorCounterBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void resetErrorCounterBtn_MouseLeave(object sender, EventArgs e) {
			resetErrorCounterBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

	}
}
