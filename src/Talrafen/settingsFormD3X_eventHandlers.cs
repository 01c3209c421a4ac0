/*
 * Event handlers for the D3X settings form, which mostly forward to helpers in the same partial
 * class and to the main form instance and its connected device object. The module detection and
 * device setup handlers disable the main form's controls, call the device over the global COM
 * port, and report the result through the tool strip and progress bar. Double-clicks move 4-20mA
 * channels between the available list and two selected-channel grids, whose rows hold a channel
 * name in column 1 and low and high spans in columns 2 and 3. The unit combo boxes rescale those
 * spans using a remembered previous unit index, and export and import go through the main form's
 * file dialogs and remember the last folder used.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;

namespace Talrafen
{
	public partial class settingsFormD3X : Form
	{
		/// <summary>
		/// Asks for confirmation, then runs module detection on the device. On success it
		/// disconnects and closes the form; on failure it puts the main form's controls back and
		/// shows the communication error. The prompt joins three resource strings with pairs of
		/// carriage returns (char 13), so each part is separated by a blank line.
		/// </summary>
		private void detectModulesBtn_Click(object sender, EventArgs e)
		{
			//Ask the user to confirm the selection
			if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_DetectModulesMessage1 + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DetectModulesMessage2 + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToProceed, 1))
			{
				// Controls are disabled before the device call so no other communication can start
				// while detection runs; only the failure branch below turns them back on.
				mainFormInstance.disableCommunicationControls();
				mainFormInstance.disableControls();

				//Change tool strip color
				mainFormInstance.setToolStripColor(SAUR3_ToolStripStatusLabelEx.ColorState.normal);
				//Change tool strip text
				mainFormInstance.setToolStripStatusLabel(languageResource.str_DetectingModules);

				if (mainFormInstance.connectedSAU.detectModules(mainFormInstance.GlobalComPortNumber))
				{
					//Set boolean to bypass the comparison of states when the form is
					//closed, since we are just closing to allow the software to
					//gather the module information.
					bypassCompareStates = true;
					// The bypass flag is set before Close so that the form's close handling
					// already sees it when Close runs.
					mainFormInstance.disconnect();
					this.Close();
				}
				else
				{
					mainFormInstance.setToolStripColor(SAUR3_ToolStripStatusLabelEx.ColorState.red);
					mainFormInstance.setToolStripStatusLabel(languageResource.str_CommunicationFailure);
					// On failure the progress bar goes back to the main form's minimum rather than
					// to a fixed zero.
					mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
					mainFormInstance.showMessageBox(languageResource.str_CommunicationFailure, mainFormInstance.str_message_error);
					mainFormInstance.enableCommunicationControls();
					mainFormInstance.enableControls();
				}
			}
		}
		/// <summary>
		/// Adds the highlighted available channel to the grid for the visible tab: tab 0 targets
		/// module 1 and tab 1 targets module 2. It only adds when that module's 4-20mA checkbox is
		/// checked; otherwise a not-enabled message is shown. Any other tab index does nothing. The
		/// list's SelectedIndex is passed as it stands, so it is -1 when nothing is highlighted.
		/// </summary>
		private void availableChannelsListBox_DoubleClick(object sender, EventArgs e)
		{
			//If the 4-20mA tabs are selected
			if (selectedChannelsTabControl.SelectedIndex == 0)
			{
				if (fourToTwentyCheckBox1.Checked)
				{
					addSelectedChannel(availableChannelsListBox.SelectedIndex, 1, mainFormInstance.connectedSAU.DeviceSettings);
				}
				else
				{
					mainFormInstance.showMessageBox(languageResource.str_4to20Module1NotEnabled, 1);
				}
			}
			if (selectedChannelsTabControl.SelectedIndex == 1)
			{
				if (fourToTwentyCheckBox2.Checked)
				{
					addSelectedChannel(availableChannelsListBox.SelectedIndex, 2, mainFormInstance.connectedSAU.DeviceSettings);
				}
				else
				{
					mainFormInstance.showMessageBox(languageResource.str_4to20Module2NotEnabled, 1);
				}
			}
		}

		/// <summary>
		/// Both clock radio buttons route to clockCheck, so the clock mode handling lives in one
		/// place.
		/// </summary>
		private void clockSyncRadioButton_Click(object sender, EventArgs e)
		{
			clockCheck();
		}

		private void clockManualRadioButton_Click(object sender, EventArgs e)
		{
			clockCheck();
		}

		/// <summary>
		/// Each tick copies the current time into the date and time pickers. If DateTime.Now is
		/// outside a picker's allowed range, its setter throws ArgumentOutOfRangeException, and the
		/// picker is set to its own MinDate instead, so the tick does not fail. Date and time use
		/// separate try blocks, so a failure on one picker does not stop the other from being
		/// updated.
		/// </summary>
		private void updateClockTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				datePicker.Value = DateTime.Now;
			}
			catch (ArgumentOutOfRangeException) //Occurred when a remote connection was up
			{
				datePicker.Value = datePicker.MinDate;
			}

			try
			{
				timePicker.Value = DateTime.Now;
			}
			catch (ArgumentOutOfRangeException) //Occurred when a remote connection was up
			{
				timePicker.Value = timePicker.MinDate;
			}

		}

		/// <summary>
		/// Clears a row of the first selected-channels grid on a double-click in column 0 or 1. A
		/// real channel name in column 1 is parsed into its instance and module instance, rebuilt
		/// into list text, and inserted at the top of the available list. The row is then reset to
		/// the Unused text and spans of 0.000. A row that is empty or already Unused
		/// (case-insensitive) is reset without putting any entry back in the list.
		/// </summary>
		private void selectedChannelsGrid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			int tempInstance = -1;
			int tempModuleInstance = 0;
			string tempIndex;
			string tempModuleIndex;
			string tempUnits;

			try
			{
				if (e.ColumnIndex == 0 || e.ColumnIndex == 1) //If the cell double click occured within the selectedChannelsGrid1 or selectedChannelsGrid2 grid, and if the cell is under the channel column
				{
					if (selectedChannelsGrid1.Rows[e.RowIndex].Cells[1].Value != null && selectedChannelsGrid1.Rows[e.RowIndex].Cells[1].Value.ToString().ToLower() != languageResource.str_Unused.ToLower()) //If the double click was not to remove an "unused" cell, put the channel back into the available channels listbox
					{
						mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid1.Rows[e.RowIndex].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
						availableChannelsListBox.Items.Insert(0, mainFormInstance.connectedSAU.fourToTwentyChannelNameBuilder(tempInstance, tempModuleInstance));
					}
					selectedChannelsGrid1.Rows[e.RowIndex].Cells[1].Value = languageResource.str_Unused;
					// The F3 format gives three decimals, so 0 becomes 0.000, with the separator
					// of the current culture.
					selectedChannelsGrid1.Rows[e.RowIndex].Cells[2].Value = String.Format("{0:F3}", 0);
					selectedChannelsGrid1.Rows[e.RowIndex].Cells[3].Value = String.Format("{0:F3}", 0);
				}
			}
			catch (ArgumentOutOfRangeException)
			{
				//This occurred when we clicked outside the range of the selected channels grid
				return;
			}
		}

		/// <summary>
		/// Mirror of the first grid's double-click handler, working on selectedChannelsGrid2; a
		/// change to the row-clearing rules has to be made in both.
		/// </summary>
		private void selectedChannelsGrid2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			int tempInstance = -1;
			int tempModuleInstance = 0;
			string tempIndex;
			string tempModuleIndex;
			string tempUnits;

			try
			{
				if (e.ColumnIndex == 0 || e.ColumnIndex == 1) //If the cell double click occured within the selectedChannelsGrid1 or selectedChannelsGrid2 grid, and if the cell is under the channel column
				{
					if (selectedChannelsGrid2.Rows[e.RowIndex].Cells[1].Value != null && selectedChannelsGrid2.Rows[e.RowIndex].Cells[1].Value.ToString().ToLower() != languageResource.str_Unused.ToLower()) //If the double click was not to remove an "unused" cell, put the channel back into the available channels listbox
					{
						mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid2.Rows[e.RowIndex].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
						availableChannelsListBox.Items.Insert(0, mainFormInstance.connectedSAU.fourToTwentyChannelNameBuilder(tempInstance, tempModuleInstance));
					}
					selectedChannelsGrid2.Rows[e.RowIndex].Cells[1].Value = languageResource.str_Unused;
					selectedChannelsGrid2.Rows[e.RowIndex].Cells[2].Value = String.Format("{0:F3}", 0);
					selectedChannelsGrid2.Rows[e.RowIndex].Cells[3].Value = String.Format("{0:F3}", 0);
				}
			}
			catch (ArgumentOutOfRangeException)
			{
				//This occurred when we clicked outside the range of the selected channels grid
				return;
			}
		}

		private void swapChannelsBtn_Click(object sender, EventArgs e)
		{
			swapSelectedChannels();
		}

		/// <summary>
		/// Checks edits to the span columns (2 and 3) of the second grid one character at a time.
		/// Only digits, the culture's decimal separator and its negative sign are allowed. The
		/// first other character shows an error and sets e.Cancel, which keeps the user in the
		/// cell. Only the characters are tested, not their order or count. In en-US, "-1.5" passes
		/// and "1e3" fails on the 'e'.
		/// </summary>
		private void selectedChannelsGrid2_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			DataGridViewTextBoxCell b = this.selectedChannelsGrid2[e.ColumnIndex, e.RowIndex] as DataGridViewTextBoxCell;

			if (b != null)
			{
				if (b.ColumnIndex == 2 || b.ColumnIndex == 3)
				{
					foreach (Char c in e.FormattedValue.ToString().ToCharArray())
					{
						// Convert.ToChar on a string needs exactly one character, so this relies
						// on the culture's separator and negative sign each being a single
						// character.
						if (!Char.IsDigit(c) && c != Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator) && c != Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NegativeSign))
						{
							mainFormInstance.showMessageBox(languageResource.str_InvalidSpanValue, mainFormInstance.str_message_error);
							e.Cancel = true;
							break;
						}
					}
				}
			}
		}

		private void settingslistBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			displaySettings();
		}

		/// <summary>
		/// Rebuilds the slave grid from scratch by first setting the row count to zero. The grid is
		/// filled only when GenericSlave_UI is set; otherwise it stays empty. One row is added for
		/// each device node whose SensorTypeEnumeration is 0. Column 0 holds a 1-based running
		/// count, not the node index, and column 1 holds the tool type. For example, nodes with
		/// enumerations 0, 3, 0 give two rows numbered 1 and 2, taken from nodes 0 and 2.
		/// </summary>
		private void updateSlaveInformation(deviceList deviceList)
		{
			slavesDataGrid.RowCount = 0;
			if (mainFormInstance.connectedSAU.GenericSlave_UI)
			{
				for (int i = 0; i < deviceList.ListSize; i++)
				{
					//Only show modules without sensor types.
					if (deviceList.getDeviceNode(i).SensorTypeEnumeration == 0)
					{
						slavesDataGrid.RowCount = slavesDataGrid.RowCount + 1;

						//Set slave number
						slavesDataGrid[0, slavesDataGrid.RowCount - 1].Value = slavesDataGrid.RowCount;
						//Set tool type
						slavesDataGrid[1, slavesDataGrid.RowCount - 1].Value = deviceList.getDeviceNode(i).ToolType;
					}
				}
			}
		}

		/// <summary>
		/// Builds a settings structure from the current controls and compares it with the
		/// settingsState snapshot. It shows the result as fixed text that is not translated.
		/// </summary>
		private void testBtn_Click(object sender, EventArgs e)
		{
			SAUSettings tempStruct = prepareDeviceSettings();

			if (compareSettingStates(settingsState, tempStruct))
			{
				mainFormInstance.showMessageBox("Equal", mainFormInstance.str_message_information);
			}
			else
			{
				mainFormInstance.showMessageBox("Not Equal", mainFormInstance.str_message_information);
			}
			

		}

		/// <summary>
		/// Runs piezoQuartzDeviceCheck first, then rebuilds the voltage/gain table from the
		/// connected device's DeviceSettings, not from the values in the form.
		/// </summary>
		private void permanentsEdit_ValueChanged(object sender, EventArgs e)
		{
			piezoQuartzDeviceCheck();
			refreshVoltageGainTable(mainFormInstance.connectedSAU.DeviceSettings);
		}

		/// <summary>
		/// Both 4-20mA checkbox handlers set the enabled state of both grids from both checkboxes.
		/// A click on either box therefore leaves both grids matching their checkbox.
		/// </summary>
		private void fourToTwentyCheckBox1_Click(object sender, EventArgs e)
		{
			if (fourToTwentyCheckBox1.Checked)
			{
				setSelectedChannelsGrid1EnabledState(true);
			}
			else
			{
				setSelectedChannelsGrid1EnabledState(false);
			}

			if (fourToTwentyCheckBox2.Checked)
			{
				setSelectedChannelsGrid2EnabledState(true);
			}
			else
			{
				setSelectedChannelsGrid2EnabledState(false);
			}
		}

		/// <summary>
		/// Same logic as the module 1 checkbox handler, so the two grids stay matched no matter
		/// which box was clicked.
		/// </summary>
		private void fourToTwentyCheckBox2_Click(object sender, EventArgs e)
		{
			//Reset the contents of the selected channels grids
			if (fourToTwentyCheckBox1.Checked)
			{
				setSelectedChannelsGrid1EnabledState(true);
			}
			else
			{
				setSelectedChannelsGrid1EnabledState(false);
			}

			if (fourToTwentyCheckBox2.Checked)
			{
				setSelectedChannelsGrid2EnabledState(true);
			}
			else
			{
				setSelectedChannelsGrid2EnabledState(false);
			}
		}

		/// <summary>
		/// Hover handlers swap a button's background between the main form's mouse-over and normal
		/// images. This pair, though named for factoryDefaultsBtn, changes factoryResetBtn.
		/// </summary>
		private void factoryDefaultsBtn_MouseEnter(object sender, EventArgs e)
		{
			factoryResetBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void factoryDefaultsBtn_MouseLeave(object sender, EventArgs e)
		{
			factoryResetBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void importBtn_MouseEnter(object sender, EventArgs e)
		{
			importBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void importBtn_MouseLeave(object sender, EventArgs e)
		{
			importBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void exportBtn_MouseEnter(object sender, EventArgs e)
		{
			exportBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void exportBtn_MouseLeave(object sender, EventArgs e)
		{
			exportBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void detectModulesBtn_MouseEnter(object sender, EventArgs e)
		{
			detectModulesBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void detectModulesBtn_MouseLeave(object sender, EventArgs e)
		{
			detectModulesBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void swapChannelsBtn_MouseEnter(object sender, EventArgs e)
		{
			swapChannelsBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void swapChannelsBtn_MouseLeave(object sender, EventArgs e)
		{
			swapChannelsBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void okBtn_MouseEnter(object sender, EventArgs e)
		{
			okBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void okBtn_MouseLeave(object sender, EventArgs e)
		{
			okBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void applyBtn_MouseEnter(object sender, EventArgs e)
		{
			applyBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void applyBtn_MouseLeave(object sender, EventArgs e)
		{
			applyBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void deviceSetupBtn_MouseEnter(object sender, EventArgs e)
		{
			deviceSetupBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void deviceSetupBtn_MouseLeave(object sender, EventArgs e)
		{
			deviceSetupBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		private void saveSlaveConfigurationBtn_MouseEnter(object sender, EventArgs e)
		{
			saveSlaveConfigurationBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
		}

		private void saveSlaveConfigurationBtn_MouseLeave(object sender, EventArgs e)
		{
			saveSlaveConfigurationBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
		}

		/// <summary>
		/// Writes serial number, Modbus address and sample rate to the device, but only for a
		/// SuperUser; for anyone else the click does nothing. The sample rate combo index is turned
		/// into a rate by getSelectedSampleRate and then into UInt16, and Convert throws
		/// OverflowException above 65535. The serial and address decimals go to UInt32, and Convert
		/// throws the same exception for negative values.
		/// </summary>
		private void deviceSetupBtn_Click(object sender, EventArgs e)
		{
			SAUSetup tempSetup = new SAUSetup();

			if (mainFormInstance.SuperUser)
			{
				mainFormInstance.disableCommunicationControls();
				mainFormInstance.disableControls();

				tempSetup.serialNumber = Convert.ToUInt32(deviceSetupSerialNumberEdit.Value);
				tempSetup.modbusAddress = Convert.ToUInt32(deviceSetupModbusAddressEdit.Value);
				tempSetup.sampleRate = Convert.ToUInt16(getSelectedSampleRate(deviceSetupSampleRateComboBox.SelectedIndex));
				if (mainFormInstance.connectedSAU.setupDevice(mainFormInstance.GlobalComPortNumber, tempSetup))
				{
					// The form is refreshed only when the device reports no USB write lock. When
					// it is locked, only the progress bar is reset and the status text stays as it
					// was.
					if (!mainFormInstance.connectedSAU.DeviceSettings.USBWriteLock)
					{
						setModbusAddressLblValue(Convert.ToString(mainFormInstance.connectedSAU.ModbusAddress));
						newModbusAddressEdit.Value = Convert.ToDecimal(mainFormInstance.connectedSAU.ModbusAddress);
						setSampleRate(mainFormInstance.connectedSAU.DeviceSettings);

						//Set the settings state equal to itself, we are resetting the tool states
						settingsState = prepareDeviceSettings();

						//Update the main form display
						mainFormInstance.update();

						mainFormInstance.setToolStripColor(SAUR3_ToolStripStatusLabelEx.ColorState.normal);
						mainFormInstance.setToolStripStatusLabel(languageResource.str_DeviceSetupComplete);
					}
					// Success sets the bar to a literal 0, while failure uses the main form's
					// minimum.
					mainFormInstance.setProgressBarValue(0);
				}
				else
				{
					mainFormInstance.setToolStripColor(SAUR3_ToolStripStatusLabelEx.ColorState.red);
					mainFormInstance.setToolStripStatusLabel(languageResource.str_DeviceSetupFailure);
					mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
				} 
				// Controls are turned back on after both outcomes of the device call.
				mainFormInstance.enableCommunicationControls();
				mainFormInstance.enableControls();
			}
		}

		/// <summary>
		/// Opens the generic slave import view with the device's slave list, and only when
		/// GenericSlave_UI is set.
		/// </summary>
		private void saveSlaveConfigurationBtn_Click(object sender, EventArgs e)
		{
			if (mainFormInstance.connectedSAU.GenericSlave_UI)
			{
				mainFormInstance.showGenericSlaveImport(mainFormInstance.connectedSAU.GenericSlaveDeviceList);
			}
		}

		/// <summary>
		/// Exports the form's settings to a folder picked with the save dialog, with no filter and
		/// no overwrite prompt. The default name is the serial number, or "D3X" when the serial
		/// text is empty, followed by "_" and the backup text. The picked path is treated as a
		/// folder and created if missing.
		/// </summary>
		private void exportBtn_Click(object sender, EventArgs e)
		{
			string backupName = "";
			string directoryPath = "";
			string directoryName = "";
			string selectedFileName = "";
			bool directoryCreationSuccessful = true;

			//Set save file dialog properties
			mainFormInstance.saveFileDialog.InitialDirectory = Properties.Settings.Default.settings_currentDirectory;
			mainFormInstance.saveFileDialog.Filter = "";
			mainFormInstance.saveFileDialog.DefaultExt = "";
			mainFormInstance.saveFileDialog.Title = languageResource.str_SelectFolderBackup;
			// The overwrite prompt is turned off because the chosen name is used as a folder to
			// write into, not as one file.
			mainFormInstance.saveFileDialog.OverwritePrompt = false;

			//The file name will be the device serial number
			if (mainFormInstance.connectedSAU.DeviceSerialNumber_string == "")
			{
				backupName = "D3X"; //Default if the software has failed to get the serial number
			}
			else
			{
				backupName = mainFormInstance.connectedSAU.DeviceSerialNumber_string;
			}
			mainFormInstance.saveFileDialog.FileName = backupName + "_" + languageResource.str_Backup;

			//Open dialog
			if (mainFormInstance.saveFileDialog.ShowDialog( ) == DialogResult.OK)
			{
				if (mainFormInstance.saveFileDialog.FileName != "")
				{
					//Save the file path
					Properties.Settings.Default.settings_currentDirectory = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName);
					saveSettings();

					selectedFileName = mainFormInstance.saveFileDialog.FileName;
					directoryPath = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName);

					//Get parent directory of selected directory
					directoryName = new DirectoryInfo(directoryPath).Name;

					//If the directory is the same as the selected file
					if (new DirectoryInfo(selectedFileName).Name == directoryName)
					{
						//Set path as parent directory path
						selectedFileName = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName); //set to parent
					}

					//If the directory does not exist, create it
					if (!Directory.Exists(selectedFileName))
					{
						try
						{
							Directory.CreateDirectory(selectedFileName);
						}
						catch
						{
							directoryCreationSuccessful = false;
							mainFormInstance.showMessageBox(languageResource.str_FolderCreationFailed, mainFormInstance.str_message_error);
						}
					}

					if (directoryCreationSuccessful)
					{
						//Save the backup
						mainFormInstance.connectedSAU.backupSAUInformation(selectedFileName, backupName, prepareDeviceSettings(), mainFormInstance.SoftwareVersion);

						mainFormInstance.showMessageBox(languageResource.str_DeviceSettingsExportedToFile, mainFormInstance.str_message_information);
					}
				}
			}
      
		}

		/// <summary>
		/// Imports settings from an XML file chosen in the open dialog. The default file name is
		/// the serial number, a space and the settings text. The form's own controls are disabled
		/// while loading and turned back on after both success and failure. The target structure is
		/// sized by MaximumInternalGauges and filled by importSettingsFromFile_XML through ref. It
		/// is loaded into the form with initializeSettings only when the import reports success;
		/// otherwise an incompatible-file error is shown.
		/// </summary>
		private void importBtn_Click(object sender, EventArgs e)
		{
			mainFormInstance.openFileDialog.InitialDirectory = Properties.Settings.Default.settings_currentDirectory;
			mainFormInstance.openFileDialog.Title = languageResource.str_ImportDeviceSettings;
			mainFormInstance.openFileDialog.FileName = mainFormInstance.connectedSAU.DeviceSerialNumber_string + " " + languageResource.str_DeviceSettings;
			mainFormInstance.openFileDialog.Filter = languageResource.str_DeviceSettingsFile + " (*.xml)|*.xml";
			mainFormInstance.openFileDialog.DefaultExt = "xml";

			if (mainFormInstance.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				disableControls();
				
				// The chosen folder is remembered as soon as the dialog returns OK, before the
				// file is read.
				Properties.Settings.Default.settings_currentDirectory = Path.GetDirectoryName(mainFormInstance.openFileDialog.FileName);
				saveSettings();

				SAUSettings newDeviceSettings = new SAUSettings(mainFormInstance.connectedSAU.MaximumInternalGauges);

				if (mainFormInstance.connectedSAU.importSettingsFromFile_XML(mainFormInstance.openFileDialog.FileName, ref newDeviceSettings))
				{
					initializeSettings(newDeviceSettings);
				}
				else
				{
					mainFormInstance.showMessageBox(languageResource.str_IncompatibleDeviceSettingsFile, mainFormInstance.str_message_error);
				}
				enableControls();
			}
		}

		private void passwordCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			enabledPasswordCheck();
		}

		private void rawCountFilterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			rawCountFilterCheck();
		}

		private void dataSubstituteCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			dataSubstituteCheckBox();
		}

		/// <summary>
		/// Turns the index into a rate and back again, so the selection becomes the index that
		/// getSampleRateSelectedIndex returns for that rate.
		/// </summary>
		private void sampleRateComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			//Used to show the correct sample rate index, based on the 
			//selected sample rate
			sampleRateComboBox.SelectedIndex = getSampleRateSelectedIndex(getSelectedSampleRate(sampleRateComboBox.SelectedIndex));
		}

		private void deviceSetupSampleRateComboBox_SelectionChangeCommitted(object sender, EventArgs e)
		{
			//Used to show the correct sample rate index, based on the 
			//selected sample rate
			deviceSetupSampleRateComboBox.SelectedIndex = getSampleRateSelectedIndex(getSelectedSampleRate(deviceSetupSampleRateComboBox.SelectedIndex));
		}

		/// <summary>
		/// Each finished edit in the voltage/gain grid checks and corrects only the edited row.
		/// </summary>
		private void voltageGainGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			checkVoltageGainTableInput(e.RowIndex);
		}

		/// <summary>
		/// Corrects the edited row of the voltage/gain grid, using the device's DeviceSettings
		/// lists as the previous values. Any exception while reading them, such as a row past the
		/// list end, sets that previous value to 0. Column 1 goes through voltageRangeLookup, and
		/// text that cannot be parsed goes back to the previous voltage. Column 2 is rounded by
		/// roundValueGain and then clamped to 1 through 127, so 0.4 becomes 1 and 200 becomes 127.
		/// </summary>
		private void checkVoltageGainTableInput(int rowIndex)
		{
			double prevVoltage = 0;
			double prevGain = 0;

			try
			{
				prevVoltage = mainFormInstance.connectedSAU.DeviceSettings.gaugeVoltageList[rowIndex];
			}
			catch
			{
				prevVoltage = 0;
			}

			try
			{
				if (mainFormInstance.connectedSAU.MultipleGain_UI)
				{
					prevGain = mainFormInstance.connectedSAU.DeviceSettings.gaugeGainList[rowIndex];
				}
				else
				{
					// Without MultipleGain_UI the gain list holds one shared gain at index 0, so
					// index 0 is the previous gain for every row.
					prevGain = mainFormInstance.connectedSAU.DeviceSettings.gaugeGainList[0];
				}
			}
			catch
			{
				prevGain = 0;
			}

			//Grid rowIndex begins at zero, but gauge numbering begins at 1
			try
			{
				voltageGainGrid[1, rowIndex].Value = mainFormInstance.connectedSAU.voltageRangeLookup(Convert.ToDouble(voltageGainGrid[1, rowIndex].Value));
			}
			catch (FormatException)
			{
				voltageGainGrid[1, rowIndex].Value = prevVoltage;
			}

			try
			{
				if (mainFormInstance.connectedSAU.MultipleGain_UI)
				{
					voltageGainGrid[2, rowIndex].Value = mainFormInstance.connectedSAU.roundValueGain(Convert.ToDecimal(voltageGainGrid[2, rowIndex].Value), 1, 1);
					if (Convert.ToDouble(voltageGainGrid[2, rowIndex].Value) < 1.0f)
					{
						voltageGainGrid[2, rowIndex].Value = 1;
					}
					else if (Convert.ToDouble(voltageGainGrid[2, rowIndex].Value) > 127)
					{
						voltageGainGrid[2, rowIndex].Value = 127;
					}
				}
				else
				{
					// In single-gain mode the shared gain lives in row 0, so an edit to any row
					// checks row 0's gain cell instead of the edited row's.
					voltageGainGrid[2, 0].Value = mainFormInstance.connectedSAU.roundValueGain(Convert.ToDecimal(voltageGainGrid[2, 0].Value), 1, 1);
					if (Convert.ToDouble(voltageGainGrid[2, 0].Value) < 1.0f)
					{
						voltageGainGrid[2, 0].Value = 1;
					}
					else if (Convert.ToDouble(voltageGainGrid[2, 0].Value) > 127)
					{
						voltageGainGrid[2, 0].Value = 127;
					}
				}

			}
			catch (FormatException)
			{
				voltageGainGrid[2, rowIndex].Value = prevGain;
			}
		}

		/// <summary>
		/// Rescales the pressure spans of both grids when the pressure unit changes. Each row's
		/// channel name is parsed, and only rows whose units equal the pressure text are changed.
		/// Spans are converted from the previous unit to psi and then from psi to the new unit,
		/// then written back with three decimals. Index 0 is psi, 1 is kPa and 2 is bar. So kPa to
		/// bar runs kpaToPsi and then psiToBar, and bar to psi runs only barToPsi. Every row's
		/// channel cell must hold a value, because ToString is called on it.
		/// </summary>
		private void pressureUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			unitConversion conversion = new unitConversion();
			int tempInstance = -1;
			int tempModuleInstance = 0;
			string tempIndex;
			string tempModuleIndex;
			string tempUnits;
			double spanLow;
			double spanHigh;

			for (int i = 0; i < selectedChannelsGrid1.RowCount; i++)
			{
				mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid1.Rows[i].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
				if (tempUnits.ToLower() == Device_Classes.deviceLanguageResource.str_Pressure.ToLower())
				{
					spanLow = Convert.ToDouble(selectedChannelsGrid1.Rows[i].Cells[2].Value);
					spanHigh = Convert.ToDouble(selectedChannelsGrid1.Rows[i].Cells[3].Value);

					// This switch uses the index remembered from the last change, not the combo
					// box, because the grid values are still in that older unit.
					switch (pressureUnitsSelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //kpa
							spanLow = conversion.kpaToPsi(spanLow);
							spanHigh = conversion.kpaToPsi(spanHigh);
							break;
						case 2: //bar
							spanLow = conversion.barToPsi(spanLow);
							spanHigh = conversion.barToPsi(spanHigh);
							break;
					}

					switch (pressureUnitsComboBox.SelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //kpa
							spanLow = conversion.psiToKpa(spanLow);
							spanHigh = conversion.psiToKpa(spanHigh);
							break;
						case 2: //bar
							spanLow = conversion.psiToBar(spanLow);
							spanHigh = conversion.psiToBar(spanHigh);
							break;
					}
					
					selectedChannelsGrid1.Rows[i].Cells[2].Value = String.Format("{0:F3}", spanLow);
					selectedChannelsGrid1.Rows[i].Cells[3].Value = String.Format("{0:F3}", spanHigh);
				}
			}
			// The same two-step conversion is applied to the second grid.
			for (int i = 0; i < selectedChannelsGrid1.RowCount; i++)
			{
				mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid2.Rows[i].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
				if (tempUnits.ToLower() == Device_Classes.deviceLanguageResource.str_Pressure.ToLower())
				{
					spanLow = Convert.ToDouble(selectedChannelsGrid2.Rows[i].Cells[2].Value);
					spanHigh = Convert.ToDouble(selectedChannelsGrid2.Rows[i].Cells[3].Value);

					switch (pressureUnitsSelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //kpa
							spanLow = conversion.kpaToPsi(spanLow);
							spanHigh = conversion.kpaToPsi(spanHigh);
							break;
						case 2: //bar
							spanLow = conversion.barToPsi(spanLow);
							spanHigh = conversion.barToPsi(spanHigh);
							break;
					}

					switch (pressureUnitsComboBox.SelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //kpa
							spanLow = conversion.psiToKpa(spanLow);
							spanHigh = conversion.psiToKpa(spanHigh);
							break;
						case 2: //bar
							spanLow = conversion.psiToBar(spanLow);
							spanHigh = conversion.psiToBar(spanHigh);
							break;
					}
					
					selectedChannelsGrid2.Rows[i].Cells[2].Value = String.Format("{0:F3}", spanLow);
					selectedChannelsGrid2.Rows[i].Cells[3].Value = String.Format("{0:F3}", spanHigh);
				}
			}
			// The remembered index is updated only after both grids are converted; updating it
			// first would make the next change convert from the wrong unit.
			pressureUnitsSelectedIndex = pressureUnitsComboBox.SelectedIndex;
		}

		/// <summary>
		/// Temperature version of the unit rescale, using Celsius (index 0) as the common unit and
		/// Fahrenheit as index 1. Rows match when their units equal the temperature text exactly.
		/// Leaving Fahrenheit applies fahrenheitToCelsius, and entering it applies
		/// CelsiusToFahrenheit. Selecting the same index again converts there and back.
		/// </summary>
		private void temperatureUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			unitConversion conversion = new unitConversion();
			int tempInstance = -1;
			int tempModuleInstance = 0;
			string tempIndex;
			string tempModuleIndex;
			string tempUnits;
			double spanLow;
			double spanHigh;

			for (int i = 0; i < selectedChannelsGrid1.RowCount; i++)
			{
				mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid1.Rows[i].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
				if (tempUnits.ToLower() == Device_Classes.deviceLanguageResource.str_Temperature.ToLower())
				{
					spanLow = Convert.ToDouble(selectedChannelsGrid1.Rows[i].Cells[2].Value);
					spanHigh = Convert.ToDouble(selectedChannelsGrid1.Rows[i].Cells[3].Value);

					switch (temperatureUnitsSelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //fahrenheit
							spanLow = conversion.fahrenheitToCelsius(spanLow);
							spanHigh = conversion.fahrenheitToCelsius(spanHigh);
							break;
					}

					switch (temperatureUnitsComboBox.SelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //fahrenheit
							spanLow = conversion.CelsiusToFahrenheit(spanLow);
							spanHigh = conversion.CelsiusToFahrenheit(spanHigh);
							break;
					}
					
					selectedChannelsGrid1.Rows[i].Cells[2].Value = String.Format("{0:F3}", spanLow);
					selectedChannelsGrid1.Rows[i].Cells[3].Value = String.Format("{0:F3}", spanHigh);
				}
			}
			// The second grid's rows go through the same temperature conversion.
			for (int i = 0; i < selectedChannelsGrid1.RowCount; i++)
			{
				mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid2.Rows[i].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
				if (tempUnits.ToLower() == Device_Classes.deviceLanguageResource.str_Temperature.ToLower())
				{
					spanLow = Convert.ToDouble(selectedChannelsGrid2.Rows[i].Cells[2].Value);
					spanHigh = Convert.ToDouble(selectedChannelsGrid2.Rows[i].Cells[3].Value);

					switch (temperatureUnitsSelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //fahrenheit to celsius
							spanLow = conversion.fahrenheitToCelsius(spanLow);
							spanHigh = conversion.fahrenheitToCelsius(spanHigh);
							break;
					}

					switch (temperatureUnitsComboBox.SelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //celcius to fahrenheit
							spanLow = conversion.CelsiusToFahrenheit(spanLow);
							spanHigh = conversion.CelsiusToFahrenheit(spanHigh);
							break;
					}
					
					selectedChannelsGrid2.Rows[i].Cells[2].Value = String.Format("{0:F3}", spanLow);
					selectedChannelsGrid2.Rows[i].Cells[3].Value = String.Format("{0:F3}", spanHigh);
				}
			}
			temperatureUnitsSelectedIndex = temperatureUnitsComboBox.SelectedIndex;
		}

		/// <summary>
		/// Acceleration version of the unit rescale. Rows match when their units start with the
		/// acceleration text, so unit strings with extra text after it also match. Leaving index 1
		/// applies GToMetersPerSecond, and entering index 1 applies metersPerSecondToG. Going from
		/// 0 to 1 and back therefore runs one method each way.
		/// </summary>
		private void accelerationUnitsComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			unitConversion conversion = new unitConversion();
			int tempInstance = -1;
			int tempModuleInstance = 0;
			string tempIndex;
			string tempModuleIndex;
			string tempUnits;
			double spanLow;
			double spanHigh;

			for (int i = 0; i < selectedChannelsGrid1.RowCount; i++)
			{
				mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid1.Rows[i].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
				if (tempUnits.ToLower().StartsWith(Device_Classes.deviceLanguageResource.str_Acceleration.ToLower()))
				{
					spanLow = Convert.ToDouble(selectedChannelsGrid1.Rows[i].Cells[2].Value);
					spanHigh = Convert.ToDouble(selectedChannelsGrid1.Rows[i].Cells[3].Value);

					switch (accelerationUnitsSelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //g to m/s^2
							spanLow = conversion.GToMetersPerSecond(spanLow);
							spanHigh = conversion.GToMetersPerSecond(spanHigh);
							break;
					}

					switch (accelerationUnitsComboBox.SelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //m/s^2 to g
							spanLow = conversion.metersPerSecondToG(spanLow);
							spanHigh = conversion.metersPerSecondToG(spanHigh);
							break;
					}
					
					selectedChannelsGrid1.Rows[i].Cells[2].Value = String.Format("{0:F3}", spanLow);
					selectedChannelsGrid1.Rows[i].Cells[3].Value = String.Format("{0:F3}", spanHigh);
				}
			}
			// The second grid's rows get the same acceleration conversion.
			for (int i = 0; i < selectedChannelsGrid1.RowCount; i++)
			{
				mainFormInstance.connectedSAU.fourToTwentyChannelNameParser(selectedChannelsGrid2.Rows[i].Cells[1].Value.ToString(), out tempInstance, out tempModuleInstance, out tempIndex, out tempModuleIndex, out tempUnits);
				if (tempUnits.ToLower().StartsWith(Device_Classes.deviceLanguageResource.str_Acceleration.ToLower()))
				{
					spanLow = Convert.ToDouble(selectedChannelsGrid2.Rows[i].Cells[2].Value);
					spanHigh = Convert.ToDouble(selectedChannelsGrid2.Rows[i].Cells[3].Value);

					switch (accelerationUnitsSelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //g to m/s^2
							spanLow = conversion.GToMetersPerSecond(spanLow);
							spanHigh = conversion.GToMetersPerSecond(spanHigh);
							break;
					}

					switch (accelerationUnitsComboBox.SelectedIndex)
					{
						case 0: //Nothing needed
							break;
						case 1: //m/s^2 to g
							spanLow = conversion.metersPerSecondToG(spanLow);
							spanHigh = conversion.metersPerSecondToG(spanHigh);
							break;
					}
					
					selectedChannelsGrid2.Rows[i].Cells[2].Value = String.Format("{0:F3}", spanLow);
					selectedChannelsGrid2.Rows[i].Cells[3].Value = String.Format("{0:F3}", spanHigh);
				}
			}
			// The new index is stored last so the next change starts from the unit the grids now
			// hold.
			accelerationUnitsSelectedIndex = accelerationUnitsComboBox.SelectedIndex;
		}

		private void supplyVoltageEdit_ValueChanged(object sender, EventArgs e)
		{
			// A tool voltage above the sync voltage is answered by raising sync, at most to its
			// maximum; the sync handler then lowers the tool voltage if the gap is too small.
			if (toolVoltageEdit.Value > syncVoltageEdit.Value) //if the tool is being set to be higher than the sync detection limit, bump up the sync detection limit
			{
				// Math.Min keeps the new value within the sync control's Maximum, because setting
				// a NumericUpDown outside its range throws. With tool 12, sync 10 and a
				// differential of 2, sync becomes the smaller of 14 and its Maximum.
				syncVoltageEdit.Value = Math.Min(toolVoltageEdit.Value + voltageDifferential, syncVoltageEdit.Maximum);
			}
			else if (Math.Abs(toolVoltageEdit.Value - syncVoltageEdit.Value) < voltageDifferential) //volage difference too small
			{
				// With tool 10, sync 11 and a differential of 2, the gap of 1 is too small.
				// Neither limit is crossed, so the final branch sets sync to 12.
				if (toolVoltageEdit.Value + voltageDifferential < syncVoltageEdit.Minimum) //case for if trying to change tool voltage to be within differential against sync voltage lowest limit
				{
					syncVoltageEdit.Value = toolVoltageEdit.Minimum + voltageDifferential; //set sync voltage to be as low as possible while meeting the differential
					toolVoltageEdit.Value = syncVoltageEdit.Value - voltageDifferential; //set tool voltage to be differential from sync voltage
				}
				else if (toolVoltageEdit.Value + voltageDifferential > syncVoltageEdit.Maximum) //case for if trying to change tool voltage to exceed the differential against sync voltage highest limit
				{
					// Sync is pinned at its Maximum and the tool is pulled down to Maximum minus
					// the differential, which keeps the gap without going past the limit.
					syncVoltageEdit.Value = syncVoltageEdit.Maximum; //we cannot increment the sync voltage anymore
					toolVoltageEdit.Value = syncVoltageEdit.Value - voltageDifferential; //set the tool voltage to be differential less than sync voltage
				}
				else //set sync voltage to be differential above tool voltage
				{
					syncVoltageEdit.Value = toolVoltageEdit.Value + voltageDifferential;
				}
			}
		}
	}
}
