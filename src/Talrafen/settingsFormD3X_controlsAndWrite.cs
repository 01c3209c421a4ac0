using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

namespace Talrafen
{
    /// <summary>
    /// Form contains all controls that are used by the user to configure SAU and change other settings within the application.
    /// </summary>
    public partial class settingsFormD3X : Form
    {
        #region Functions

        /// <summary>
        /// Sets the Port Settings controls to the given values
        /// </summary>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        private void setPeripheralCommunicationSpeed(SAUSettings deviceSettings)
        {
            // spriteSpeed
            switch (deviceSettings.spriteSpeed_Int)
            {
                case 9600:      // switch to index 0
                    spriteCommunicationSpeedComboBox.SelectedIndex = 0;
                    break;
                case 38400:     // switch to index 1
                    spriteCommunicationSpeedComboBox.SelectedIndex = 1;
                    break;
                // Any rate other than 9600 or 38400 shows as index 0. The indices assume the items
                // are ordered 9600, 38400.
                default:        // set index 0 by default
                    spriteCommunicationSpeedComboBox.SelectedIndex = 0;
                    break;
            }

            // scadaSpeed
            switch (deviceSettings.scadaSpeed_Int)
            {
                case 9600:      // switch to index 0
                    scadaCommunicationSpeedComboBox.SelectedIndex = 0;
                    break;
                case 19200:     // switch to index 1
                    scadaCommunicationSpeedComboBox.SelectedIndex = 1;
                    break;
                // Any rate other than 9600 or 19200 shows as index 0. The indices assume the items
                // are ordered 9600, 19200.
                default:
                    scadaCommunicationSpeedComboBox.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Resizes the voltage gain data grid as necessary and populates it with the given values in the list
        /// </summary>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        private void refreshVoltageGainTable(SAUSettings deviceSettings)
        {
            // Dropping to zero rows first discards values left over from an earlier permanents
            // count.
            voltageGainGrid.RowCount = 0;       // clear the grid
            voltageGainGrid.RowCount = Convert.ToInt16(permanentsEdit.Value);   // create as many rows as there are number of permanents

            // populate grid
            for (int ch = 0; ch < permanentsEdit.Value; ch++)
            {
                // Rows beyond the length of gaugeVoltageList are created but left blank.
                if (ch < deviceSettings.gaugeVoltageList.Count)
                {
                    // Row ch shows channel ch + 1, so row 0 reads "1".
                    voltageGainGrid[0, ch].Value = Convert.ToString(ch + 1);    // channel; (need to add one since arrays are zero indexed)
                    try
                    {         // Voltage
                        // If this assignment throws, the voltage cell stays empty and the gain is
                        // still attempted.
                        voltageGainGrid[1, ch].Value = Convert.ToDecimal(deviceSettings.gaugeVoltageList[ch]);
                    }
                    // these would only occur if the voltages from the EXE configuration file are greater or less that the control allows
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    try
                    {         // Gain
                        voltageGainGrid[2, ch].Value = mainFormInstance.connectedSAU.roundValueGain((decimal)deviceSettings.gaugeGainList[ch], 1, 1);
                    }
                    // these would only occur if the gains from the EXE configuration file are greater or less that the control allows
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Set the TDMA nodes settings controls to the given values
        /// </summary>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        private void setTDMASettings(SAUSettings deviceSettings)
        {
                // Without time-division multiplexing in the UI, the four timing controls keep
                // whatever values they held.
                if (!mainFormInstance.connectedSAU.TimeDivisionMultiplex_UI) return;

                // toolVoltage
                if (Convert.ToDecimal(deviceSettings.gaugeSupplyVoltage) > toolVoltageEdit.Maximum)
                {
                    toolVoltageEdit.Value = toolVoltageEdit.Maximum;
                }
                else if (Convert.ToDecimal(deviceSettings.gaugeSupplyVoltage) < toolVoltageEdit.Minimum)
                {
                    toolVoltageEdit.Value = toolVoltageEdit.Minimum;
                }
                else
                {
                    toolVoltageEdit.Value = Convert.ToDecimal(deviceSettings.gaugeSupplyVoltage);
                }

                // timeSlot
                if (deviceSettings.timeSlotDuration > timeSlotDurationEdit.Maximum)
                {
                    timeSlotDurationEdit.Value = timeSlotDurationEdit.Maximum;
                }
                else if (deviceSettings.timeSlotDuration < timeSlotDurationEdit.Minimum)
                {
                    timeSlotDurationEdit.Value = timeSlotDurationEdit.Minimum;
                }
                else
                {
                    timeSlotDurationEdit.Value = Convert.ToDecimal(deviceSettings.timeSlotDuration);
                }

                // syncVoltage
                if (Convert.ToDecimal(deviceSettings.syncPulseStepVoltage) > syncVoltageEdit.Maximum)
                {
                    syncVoltageEdit.Value = syncVoltageEdit.Maximum;
                }
                else if (Convert.ToDecimal(deviceSettings.syncPulseStepVoltage) < syncVoltageEdit.Minimum)
                {
                    syncVoltageEdit.Value = syncVoltageEdit.Minimum;
                }
                else
                {
                    syncVoltageEdit.Value = Convert.ToDecimal(deviceSettings.syncPulseStepVoltage);
                }

                // syncWidth
                if (deviceSettings.syncPulseStepTime > syncWidthEdit.Maximum)
                {
                    syncWidthEdit.Value = syncWidthEdit.Maximum;
                }
                else if (deviceSettings.syncPulseStepTime < syncWidthEdit.Minimum)
                {
                    syncWidthEdit.Value = syncWidthEdit.Minimum;
                }
                else
                {
                    syncWidthEdit.Value = Convert.ToDecimal(deviceSettings.syncPulseStepTime);
                }
        }

        /// <summary>
        /// Set state of controls within the entire settings dialog
        /// </summary>
        public void disableControls()
        {
            // Hiding the control box first keeps the window's close button from starting
            // FormClosing while the other controls are being disabled.
            setControlBoxEnabledState(false);
            setDeviceSettingsGroupBoxEnabledState(false);
            setAddOnSettingsGroupBoxEnabledState(false);
            setFourToTwentyGroupBoxEnabledState(false);
            setGainVoltageGroupBoxEnabledState(false);
            setDdvancedSettingsGroupBoxEnabledState(false);
            setDeviceSetupGroupBoxEnabledState(false);
            setGenericSlaveGroupBoxEnabledState(false);
            setFactoryResetBtnEnabledState(false);
            setApplyBtnEnabledState(false);
            setOkBtnEnabledState(false);
            setSelectedChannelsGrid1EnabledState(false);
            setExportBtnEnabledState(false);
            setImportBtnEnabledState(false);
        }

        /// <summary>
        /// Enables controls within the entire settings dialog (where applicable)
        /// </summary>
        public void enableControls()
        {
            setControlBoxEnabledState(true);
            setDeviceSettingsGroupBoxEnabledState(true);
            setAddOnSettingsGroupBoxEnabledState(true);
            setFourToTwentyGroupBoxEnabledState(true);
            setGainVoltageGroupBoxEnabledState(true);
            setDdvancedSettingsGroupBoxEnabledState(true);
            setDeviceSetupGroupBoxEnabledState(true);
            setGenericSlaveGroupBoxEnabledState(true);
            
            // Each channel grid is editable only while its module's 4–20 mA box is checked.
            if (fourToTwentyCheckBox1.Checked)
            {
                setSelectedChannelsGrid1EnabledState(true);
            }
            else
            {       // fourToTwentyCheckBox is not checked
                setSelectedChannelsGrid1EnabledState(false);
            }

            if (fourToTwentyCheckBox2.Checked)
            {
                setSelectedChannelsGrid2EnabledState(true);
            }
            else
            {       // fourToTwentyCheckBox is not checked
                setSelectedChannelsGrid2EnabledState(false);
            }
            setFactoryResetBtnEnabledState(true);
            setApplyBtnEnabledState(true);
            setOkBtnEnabledState(true);
            setExportBtnEnabledState(true);
            setImportBtnEnabledState(true);
            // The label is refreshed from connectedSAU, so an address written through this dialog
            // shows once controls come back.
            setModbusAddressLblValue(Convert.ToString(mainFormInstance.connectedSAU.ModbusAddress));
        }

        // thread-safe functions for enabling and disabling controls
        private void setControlBoxEnabledState(bool enabled)
        {
            // Invoke blocks until the UI thread runs the delegate and then re-enters this method,
            // where InvokeRequired is false. The UI thread must not be waiting on the caller at
            // that moment.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(setControlBoxEnabledState), enabled);
            }
            else
            {
                // ControlBox also removes the minimize and maximize buttons, not only close.
                this.ControlBox = enabled;
            }
        }

        /// <summary>
        /// This setter drives systemSettingsGroupBox.
        /// </summary>
        private void setDeviceSettingsGroupBoxEnabledState(bool enabled)
        {
            if (systemSettingsGroupBox.InvokeRequired)
            {
                this.systemSettingsGroupBox.Invoke(new Action<bool>(setDeviceSettingsGroupBoxEnabledState), enabled);
            }
            else
            {
                this.systemSettingsGroupBox.Enabled = enabled;
            }
        }

        /// <summary>
        /// This setter drives displaySettingsGroupBox.
        /// </summary>
        private void setAddOnSettingsGroupBoxEnabledState(bool enabled)
        {
            if (displaySettingsGroupBox.InvokeRequired)
            {
                this.displaySettingsGroupBox.Invoke(new Action<bool>(setAddOnSettingsGroupBoxEnabledState), enabled);
            }
            else
            {
                this.displaySettingsGroupBox.Enabled = enabled;
            }
        }

        /// <summary>
        /// This setter drives toolsSetupGroupBox.
        /// </summary>
        private void setGainVoltageGroupBoxEnabledState(bool enabled)
        {
            if (toolsSetupGroupBox.InvokeRequired)
            {
                this.toolsSetupGroupBox.Invoke(new Action<bool>(setGainVoltageGroupBoxEnabledState), enabled);
            }
            else
            {
                this.toolsSetupGroupBox.Enabled = enabled;
            }
        }

        /// <summary>
        /// This setter drives masterSettingsGroupBox.
        /// </summary>
        private void setDdvancedSettingsGroupBoxEnabledState(bool enabled)
        {
            if (masterSettingsGroupBox.InvokeRequired)
            {
                this.masterSettingsGroupBox.Invoke(new Action<bool>(setDdvancedSettingsGroupBoxEnabledState), enabled);
            }
            else
            {
                this.masterSettingsGroupBox.Enabled = enabled;
            }
        }

        private void setDeviceSetupGroupBoxEnabledState(bool enabled)
        {
            if (deviceSetupGroupBox.InvokeRequired)
            {
                this.deviceSetupGroupBox.Invoke(new Action<bool>(setDeviceSetupGroupBoxEnabledState), enabled);
            }
            else
            {
                this.deviceSetupGroupBox.Enabled = enabled;
            }
        }

        private void setGenericSlaveGroupBoxEnabledState(bool enabled)
        {
            if (genericSlaveGroupBox.InvokeRequired)
            {
                this.genericSlaveGroupBox.Invoke(new Action<bool>(setGenericSlaveGroupBoxEnabledState), enabled);
            }
            else
            {
                this.genericSlaveGroupBox.Enabled = enabled;
            }
        }

        private void setFourToTwentyGroupBoxEnabledState(bool enabled)
        {
            if (fourToTwentyOutputGroupBox.InvokeRequired)
            {
                this.fourToTwentyOutputGroupBox.Invoke(new Action<bool>(setFourToTwentyGroupBoxEnabledState), enabled);
            }
            else
            {
                this.fourToTwentyOutputGroupBox.Enabled = enabled;
            }
        }

        private void setFactoryResetBtnEnabledState(bool enabled)
        {
            if (factoryResetBtn.InvokeRequired)
            {
                this.factoryResetBtn.Invoke(new Action<bool>(setFactoryResetBtnEnabledState), enabled);
            }
            else
            {
                this.factoryResetBtn.Enabled = enabled;
            }
        }

        private void setApplyBtnEnabledState(bool enabled)
        {
            if (applyBtn.InvokeRequired)
            {
                this.applyBtn.Invoke(new Action<bool>(setApplyBtnEnabledState), enabled);
            }
            else
            {
                this.applyBtn.Enabled = enabled;
            }
        }

        private void setOkBtnEnabledState(bool enabled)
        {
            if (okBtn.InvokeRequired)
            {
                this.okBtn.Invoke(new Action<bool>(setOkBtnEnabledState), enabled);
            }
            else
            {
                this.okBtn.Enabled = enabled;
            }
        }

        private void setSelectedChannelsGrid1EnabledState(bool enabled)
        {
            if (selectedChannelsGrid1.InvokeRequired)
            {
                this.selectedChannelsGrid1.Invoke(new Action<bool>(setSelectedChannelsGrid1EnabledState), enabled);
            }
            else
            {
                this.selectedChannelsGrid1.Enabled = enabled;
            }
        }

        private void setSelectedChannelsGrid2EnabledState(bool enabled)
        {
            if (selectedChannelsGrid2.InvokeRequired)
            {
                this.selectedChannelsGrid2.Invoke(new Action<bool>(setSelectedChannelsGrid2EnabledState), enabled);
            }
            else
            {
                this.selectedChannelsGrid2.Enabled = enabled;
            }
        }

        private void setExportBtnEnabledState(bool enabled)
        {
            if (exportBtn.InvokeRequired)
            {
                this.exportBtn.Invoke(new Action<bool>(setExportBtnEnabledState), enabled);
            }
            else
            {
                this.exportBtn.Enabled = enabled;
            }
        }

        private void setImportBtnEnabledState(bool enabled)
        {
            if (importBtn.InvokeRequired)
            {
                this.importBtn.Invoke(new Action<bool>(setImportBtnEnabledState), enabled);
            }
            else
            {
                this.importBtn.Enabled = enabled;
            }
        }

        // thread-safe function for setting the modbus address label text
        private void setModbusAddressLblValue(string text)
        {
            if (modbusAddressLbl.InvokeRequired)
            {
                this.modbusAddressLbl.Invoke(new Action<string>(setModbusAddressLblValue), text);
            }
            else
            {
                this.modbusAddressLbl.Text = text;
            }
        }

        /// <summary>
        /// Inserts the selected channel into the next available row in the selected channels grid
        /// </summary>
        /// <param name="itemIndexToInsert">a zero based index of the channel to insert into the grid</param>
        /// <param name="moduleNumber">if the module that is being manipulated is module 1 or 2</param>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        /// <returns>true if insertion was successful, false otherwise</returns>
        private bool addSelectedChannel(int itemIndexToInsert, int moduleNumber, SAUSettings deviceSettings)
        {
            bool rtnVal = false;
           
           int indexOfInterest = -1;
           int channelNumber = 0;
            
            try
            {
                // module 1
                if (moduleNumber == 1)
                {
                    if ((itemIndexToInsert != -1) && (numberOfAvailableChannels(moduleNumber) > 0))
                    {
                        indexOfInterest = itemIndexToInsert;    
                        // The guard above ensures an unused row exists, so the last-row fallback
                        // of searchForUnusedIndex is not reached from here.
                        channelNumber = searchForUnusedIndex(moduleNumber);
                        selectedChannelsGrid1.Rows[channelNumber].Cells[1].Value = availableChannelsListBox.Items[itemIndexToInsert]; // copy name of channel
                        // Only the first two rows carry spans. Rows from index 2 on receive the
                        // name alone.
                        if (channelNumber == 0)
                        {
                            selectedChannelsGrid1.Rows[channelNumber].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output1_LowSpan, 3));
                            selectedChannelsGrid1.Rows[channelNumber].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output1_HighSpan, 3));
                        }
                        else if (channelNumber == 1)
                        {
                            selectedChannelsGrid1.Rows[channelNumber].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output2_LowSpan, 3));
                            selectedChannelsGrid1.Rows[channelNumber].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output2_HighSpan, 3));
                        }

                        availableChannelsListBox.Items.RemoveAt(itemIndexToInsert);  // remove item from available channel list
                        
                        // This keeps a neighbouring item selected after the removal. With 5 items
                        // and index 4 removed, 4 items remain and index 3 is selected.
                        if (indexOfInterest > (availableChannelsListBox.Items.Count - 1))
                            indexOfInterest--;
                        else if (indexOfInterest < 0)
                            indexOfInterest = 0;

                        // Setting SelectedIndex on an empty list box would throw, so the selection
                        // is left alone once the list runs out.
                        if (availableChannelsListBox.Items.Count != 0)
                            availableChannelsListBox.SelectedIndex = indexOfInterest;
                    }
                }
                // module 2
                else if (moduleNumber == 2)
                {
                    if ((itemIndexToInsert != -1) && (numberOfAvailableChannels(moduleNumber) > 0))
                    {
                        indexOfInterest = itemIndexToInsert;    
                        channelNumber = searchForUnusedIndex(moduleNumber);
                        selectedChannelsGrid2.Rows[channelNumber].Cells[1].Value = availableChannelsListBox.Items[itemIndexToInsert]; // copy name of channel
                        if (channelNumber == 0)
                        {
                            selectedChannelsGrid2.Rows[channelNumber].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output1_LowSpan, 3));
                            selectedChannelsGrid2.Rows[channelNumber].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output1_HighSpan, 3));
                        }
                        else if (channelNumber == 1)
                        {
                            selectedChannelsGrid2.Rows[channelNumber].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output2_LowSpan, 3));
                            selectedChannelsGrid2.Rows[channelNumber].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output2_HighSpan, 3));
                        }

                        availableChannelsListBox.Items.RemoveAt(itemIndexToInsert); // remove item from available channel list

                        if (indexOfInterest > (availableChannelsListBox.Items.Count - 1))
                            indexOfInterest--;
                        else if (indexOfInterest < 0)
                            indexOfInterest = 0;

                        if (availableChannelsListBox.Items.Count != 0)
                            availableChannelsListBox.SelectedIndex = indexOfInterest;
                    }
                }
                // This is also true when the guard skipped the insertion: index -1, no unused row,
                // or a module other than 1 or 2.
                rtnVal = true;
            }
            catch (ArgumentException)
            {
                // ArgumentOutOfRangeException derives from ArgumentException, so a bad row or item
                // index lands here. The row removed is chosen by the visible tab, not by
                // moduleNumber.
                if (selectedChannelsTabControl.SelectedIndex == 0)
                {
                    selectedChannelsGrid1.RowCount -= 1;     // the append failed so remove the empty row
                }
                else if (selectedChannelsTabControl.SelectedIndex == 1)
                {
                    selectedChannelsGrid2.RowCount -= 1;     // the append failed so remove the empty row
                }

                rtnVal = false;
            }

            return rtnVal;
        }

        /// <summary>
        /// Inserts the selected channel into the next available row in the selected channels grid
        /// </summary>
        /// <param name="itemIndexToInsert">a zero based index of the channel to insert into the grid</param>
        /// <param name="channelNumber">channel number: 1 or 2</param>
        /// <param name="moduleNumber">module number: 1 or 2</param>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        /// <returns>true if insertion was successful, false otherwise</returns>
        private bool addSelectedChannel(int itemIndexToInsert, int channelNumber, int moduleNumber, SAUSettings deviceSettings)
        {
            bool rtnVal = false;
            int indexOfInterest = -1;

            try
            {
                // module 1
                if (moduleNumber == 1)
                {
                    // numberOfAvailableChannels must use the same unused-row test as
                    // searchForUnusedIndex, or this guard and the row search disagree.
                    if ((itemIndexToInsert != -1) && (numberOfAvailableChannels(moduleNumber) > 0))
                    {
                        indexOfInterest = itemIndexToInsert;    
                        // The 1-based channelNumber picks the row, so channel 2 is row 1. That row
                        // is overwritten whether or not it reads unused; the guard only requires
                        // one unused row somewhere in the module.
                        selectedChannelsGrid1.Rows[channelNumber - 1].Cells[1].Value = availableChannelsListBox.Items[itemIndexToInsert]; // copy name of channel
                        if (channelNumber == 1)
                        {
                            selectedChannelsGrid1.Rows[channelNumber - 1].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output1_LowSpan, 3));
                            selectedChannelsGrid1.Rows[channelNumber - 1].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output1_HighSpan, 3));
                        }
                        else if (channelNumber == 2)
                        {
                            selectedChannelsGrid1.Rows[channelNumber - 1].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output2_LowSpan, 3));
                            selectedChannelsGrid1.Rows[channelNumber - 1].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module1_Output2_HighSpan, 3));
                        }

                        availableChannelsListBox.Items.RemoveAt(itemIndexToInsert); // remove item from available channel list
                        
                        if (indexOfInterest > (availableChannelsListBox.Items.Count - 1))
                            indexOfInterest--;
                        else if (indexOfInterest < 0)
                            indexOfInterest = 0;
                        
                        if (availableChannelsListBox.Items.Count != 0)
                            availableChannelsListBox.SelectedIndex = indexOfInterest;
                    }
                }
                // module 2
                else if (moduleNumber == 2)
                {
                    if ((itemIndexToInsert != -1) && (numberOfAvailableChannels(moduleNumber) > 0))
                    {
                        indexOfInterest = itemIndexToInsert;
                        selectedChannelsGrid2.Rows[channelNumber - 1].Cells[1].Value = availableChannelsListBox.Items[itemIndexToInsert]; // copy name of channel
                        if (channelNumber == 1)
                        {
                            selectedChannelsGrid2.Rows[channelNumber - 1].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output1_LowSpan, 3));
                            selectedChannelsGrid2.Rows[channelNumber - 1].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output1_HighSpan, 3));
                        }
                        else if (channelNumber == 2)
                        {
                            selectedChannelsGrid2.Rows[channelNumber - 1].Cells[2].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output2_LowSpan, 3));
                            selectedChannelsGrid2.Rows[channelNumber - 1].Cells[3].Value = String.Format("{0:F3}", Math.Round(deviceSettings.module2_Output2_HighSpan, 3));
                        }
                        
                        availableChannelsListBox.Items.RemoveAt(itemIndexToInsert);     // remove item from available channel list

                        if (indexOfInterest > (availableChannelsListBox.Items.Count - 1))
                            indexOfInterest--;
                        else if (indexOfInterest < 0)
                            indexOfInterest = 0;
                        
                        if (availableChannelsListBox.Items.Count != 0)
                            availableChannelsListBox.SelectedIndex = indexOfInterest;
                    }
                }

                rtnVal = true;
            }
            catch (ArgumentException)
            {
                if (selectedChannelsTabControl.SelectedIndex == 0)
                {
                    selectedChannelsGrid1.RowCount -= 1;     // the append failed so remove the empty row
                }
                else if (selectedChannelsTabControl.SelectedIndex == 1)
                {
                    selectedChannelsGrid2.RowCount -= 1;     // the append failed so remove the empty row
                }

                rtnVal = false;
            }

            return rtnVal;
        }

        /// <summary>
        /// Search available  channels list for a given channel ToggleValue and then adds it to the selected channel grid
        /// </summary>
        /// <param name="channelToggleValue">The toggle value of the channel interested in</param>
        /// <param name="channelNumber">Number of the specified module</param>
        /// <param name="moduleNumber">Number of module interested in</param>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        private void addChannel(int channelToggleValue, int channelNumber, int moduleNumber, SAUSettings deviceSettings)
        {
            string channelName = "";
            int channelIndex = mainFormInstance.connectedSAU.mainDeviceList.search4to20ChannelToggleValue(channelToggleValue);
            // A toggle value missing from the device list adds nothing, and the grid row keeps the
            // content set by initializeSelectedChannels.
            if (channelIndex > -1)
            {
                channelName = mainFormInstance.connectedSAU.fourToTwentyChannelNameBuilder(channelIndex, channelToggleValue);
                // IndexOf returns -1 when the name is not in the list box, for example because an
                // earlier call already moved it into a grid. The callee then inserts nothing.
                addSelectedChannel(availableChannelsListBox.Items.IndexOf(channelName), channelNumber, moduleNumber, deviceSettings);
            }
        }

        /// <summary>
        /// Searches for an unused selected channel and returns its index
        /// </summary>
        /// <param name="moduleNumber">the module number to search for</param>
        /// <returns>the unused selected channel index if one was found, otherwise the index of the last row</returns>
        private int searchForUnusedIndex(int moduleNumber)
        {
            int rtnVal = 0;

            if (moduleNumber == 1)
            {
                // This is the fallback when no row reads unused. With an empty grid it is -1.
                rtnVal = selectedChannelsGrid1.RowCount - 1;

                for (int idx = 0; idx < selectedChannelsGrid1.RowCount; idx++)
                {
                    // A row matches when its name cell equals str_Unused, ignoring case. Null
                    // cells never match. For rows "A", "Unused", "Unused" the result is 1.
                    if ((selectedChannelsGrid1.Rows[idx].Cells[1].Value != null) &&
                        (selectedChannelsGrid1.Rows[idx].Cells[1].Value.ToString().ToLower() == languageResource.str_Unused.ToLower()))
                    {
                        rtnVal = idx;
                        break;
                    }
                }
            }
            else if (moduleNumber == 2)
            {
                rtnVal = selectedChannelsGrid2.RowCount - 1;

                for (int idx = 0; idx < selectedChannelsGrid2.RowCount; idx++)
                {
                    if ((selectedChannelsGrid2.Rows[idx].Cells[1].Value != null) &&
                        (selectedChannelsGrid2.Rows[idx].Cells[1].Value.ToString().ToLower() == languageResource.str_Unused.ToLower()))
                    {
                        rtnVal = idx;
                        break;
                    }
                }
            }

            return rtnVal;
        }
        
        /// <summary>
        /// Returns the number of unused selected channels in the selected channels grid
        /// </summary>
        /// <param name="moduleNumber">the module to search for available channels</param>
        /// <returns>the number of unused selected channels</returns>
        private int numberOfAvailableChannels(int moduleNumber)
        {
            int rtnVal = 0;

            if (moduleNumber == 1)
            {
                // This counts rows with the same test as searchForUnusedIndex. The two must stay
                // in step.
                for (int idx = 0; idx < selectedChannelsGrid1.RowCount; idx++)
                {
                    if ((selectedChannelsGrid1.Rows[idx].Cells[1].Value != null) &&
                        (selectedChannelsGrid1.Rows[idx].Cells[1].Value.ToString().ToLower() == languageResource.str_Unused.ToLower()))
                    {
                        rtnVal++;
                    }
                }
            }
            else if (moduleNumber == 2)
            {
                for (int idx = 0; idx < selectedChannelsGrid2.RowCount; idx++)
                {
                    if ((selectedChannelsGrid2.Rows[idx].Cells[1].Value != null) &&
                        (selectedChannelsGrid2.Rows[idx].Cells[1].Value.ToString().ToLower() == languageResource.str_Unused.ToLower()))
                    {
                        rtnVal++;
                    }
                }
            }

            return rtnVal;
        }

        /// <summary>
        /// Swaps the first two selected channels in the grid of the currently selected module tab
        /// </summary>
        private void swapSelectedChannels()
        {
            string tmpText = "";
            string tmpLow = "";
            string tmpHigh = "";
            // This needs at least two rows with non-null name and span cells in row 1, or ToString
            // throws. The spans move with their names, so each channel keeps its own span.
            if (selectedChannelsTabControl.SelectedIndex == 0)
            {
                // store the content of rows 2
                tmpText = selectedChannelsGrid1.Rows[1].Cells[1].Value.ToString();
                tmpLow = selectedChannelsGrid1.Rows[1].Cells[2].Value.ToString();
                tmpHigh = selectedChannelsGrid1.Rows[1].Cells[3].Value.ToString();

                // copy channel 1 to 2
                selectedChannelsGrid1.Rows[1].Cells[1].Value = selectedChannelsGrid1.Rows[0].Cells[1].Value;
                // Row 0 values are copied as objects, while row 1 values were saved as strings.
                // After a swap, row 0 always holds strings.
                selectedChannelsGrid1.Rows[1].Cells[2].Value = selectedChannelsGrid1.Rows[0].Cells[2].Value;
                selectedChannelsGrid1.Rows[1].Cells[3].Value = selectedChannelsGrid1.Rows[0].Cells[3].Value;

                // copy saved row to the first row
                selectedChannelsGrid1.Rows[0].Cells[1].Value = tmpText;
                selectedChannelsGrid1.Rows[0].Cells[2].Value = tmpLow;
                selectedChannelsGrid1.Rows[0].Cells[3].Value = tmpHigh;
            }
            else if (selectedChannelsTabControl.SelectedIndex == 1)
            {
                // store the content of rows 2
                tmpText = selectedChannelsGrid2.Rows[1].Cells[1].Value.ToString();
                tmpLow = selectedChannelsGrid2.Rows[1].Cells[2].Value.ToString();
                tmpHigh = selectedChannelsGrid2.Rows[1].Cells[3].Value.ToString();

                // copy channel 1 to 2
                selectedChannelsGrid2.Rows[1].Cells[1].Value = selectedChannelsGrid2.Rows[0].Cells[1].Value;
                selectedChannelsGrid2.Rows[1].Cells[2].Value = selectedChannelsGrid2.Rows[0].Cells[2].Value;
                selectedChannelsGrid2.Rows[1].Cells[3].Value = selectedChannelsGrid2.Rows[0].Cells[3].Value;

                // copy saved row to the first row
                selectedChannelsGrid2.Rows[0].Cells[1].Value = tmpText;
                selectedChannelsGrid2.Rows[0].Cells[2].Value = tmpLow;
                selectedChannelsGrid2.Rows[0].Cells[3].Value = tmpHigh;
            }
        }

        /// <summary>
        /// Clears the available channels list, obtains global list of channels then proceeds to update
        /// the list thusly omitting already selected channels. Does the same for the selected channels
        /// list
        /// </summary>
        /// <param name="deviceSettings">The settings to extract the necessary information from</param>
        private void refreshAvailableChannelList(SAUSettings deviceSettings)
        {
            // start by cleaning
            availableChannelsListBox.Items.Clear();

            // populate all possible channels up top
            List<string> tmpUnselectedChannels = mainFormInstance.connectedSAU.getFourToTwentyChannelList();
            for (int ch = 0; ch < tmpUnselectedChannels.Count; ch++)
            {
                // Inserting at index 0 reverses the order, so a source list A, B, C shows as C, B,
                // A.
                availableChannelsListBox.Items.Insert(0, tmpUnselectedChannels[ch]);
            }

            // initiate selected channels
            initializeSelectedChannels();

            // module 1
            addChannel(deviceSettings.module1Output1ToggleValue, 1, 1, deviceSettings);
            // Order matters when two outputs of a module share a toggle value. The first call
            // moves the name out of the list box, so this call finds IndexOf = -1 and leaves its
            // row as it was.
            addChannel(deviceSettings.module1Output2ToggleValue, 2, 1, deviceSettings);

            // module 2
            addChannel(deviceSettings.module2Output1ToggleValue, 1, 2, deviceSettings);
            addChannel(deviceSettings.module2Output2ToggleValue, 2, 2, deviceSettings);
        }

        /// <summary>
        /// Returns the toggle value for the selected channel in the selected channels grid
        /// by querying the global device list
        /// </summary>
        /// <param name="channelNumber">the selected channels grid channel number</param>
        /// <param name="moduleNumber">the module number</param>
        /// <returns>the toggle value found</returns>
        private byte getSelectedChannelToggleValue(int channelNumber, int moduleNumber)
        {
            if (moduleNumber == 1)
            {
                // channelNumber is 1-based here too. A null name cell makes ToString throw.
                return mainFormInstance.connectedSAU.fourToTwentyGetChannelToggleValue(selectedChannelsGrid1.Rows[channelNumber - 1].Cells[1].Value.ToString());
            }
            else if (moduleNumber == 2)
            {
                return mainFormInstance.connectedSAU.fourToTwentyGetChannelToggleValue(selectedChannelsGrid2.Rows[channelNumber - 1].Cells[1].Value.ToString());
            }
            else
            {
                // Any module number other than 1 or 2 yields 0.
                return 0;
            }
        }

        /// <summary>
        /// Clears the available channels list
        /// </summary>
        public void clearAvailableChannelsList()
        {
            availableChannelsListBox.Items.Clear();
        }

        /// <summary>
        /// Determines if the selection between quartz and piezo tools boxes need to be
        /// disabled/enabled based on the number of permanents that are connected
        /// </summary>
        private void piezoQuartzDeviceCheck()
        {
            // This applies only when the device offers the piezo and quartz choice; otherwise the
            // radio buttons are left untouched.
            if (mainFormInstance.connectedSAU.PiezoQuartzSelection_UI)
            {
                // The gauge type can be chosen only with exactly one permanent. Any other count,
                // including zero, forces the standard gauge.
                if (Convert.ToInt16(permanentsEdit.Value) == 1)
                {
                    // enable selection of device type
                    gaugeTypeGroupBox.Enabled = true;

                    try
                    {
                        // A piezo gauge maps to the standard radio button.
                        if (mainFormInstance.connectedSAU.DeviceSettings.piezoGauge)
                        {
                            standardGaugeRadioButton.Checked = true;
                            quartzSingleGaugeRadioButton.Checked = false;
                        }
                        else
                        {
                            quartzSingleGaugeRadioButton.Checked = true;
                            standardGaugeRadioButton.Checked = false;
                        }
                    }
                    catch { }
                }
                else
                {       // permanents > 1
                    // disable selection of device type
                    gaugeTypeGroupBox.Enabled = false;

                    // default to regular tool serial number format
                    standardGaugeRadioButton.Checked = true;
                    quartzSingleGaugeRadioButton.Checked = false;
                }
            }
        }
        #endregion Functions

        #region Event Functions

        /// <summary>
        /// The main function that writes the checks to determine the user values to the SAUSettings object
        /// </summary>
        private void writeSAUSettings()
        {
            bool updateSettings = false;

            // verify the user wants to change the modbus address only check if they are diferent
            if (Convert.ToInt16(newModbusAddressEdit.Value) != mainFormInstance.connectedSAU.ModbusAddress)
            {
                // Declining this prompt skips the whole write, not only the address change.
                // settingsState then keeps its old values.
                if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_ChangeModbusAddressMessage1 + Convert.ToChar(13) +
                                                           languageResource.str_ChangeModbusAddressMessage2 + Convert.ToChar(13) +
                                                           Convert.ToChar(13) +
                                                           languageResource.str_DoYouWishToProceed, 1))
                {          // proceed
                    updateSettings = true;
                }
            }
            else
            {   // don't care; [they're the same so] carry on with
                updateSettings = true;
            }

            if (updateSettings)
            {
                // The main window's controls are disabled for the whole write and re-enabled on
                // both outcomes.
                mainFormInstance.disableControls();
                mainFormInstance.disableCommunicationControls();
                // settingsState takes the dialog values before the write and whatever its result.
                // The close check later compares against these values, not against what the device
                // holds.
                settingsState = prepareDeviceSettings(); // get the current settings window configuration 

                // write update device settings
                if (mainFormInstance.connectedSAU.writeDeviceSettings(mainFormInstance.GlobalComPortNumber, settingsState))
                {
                    // Update measurement columns based on addons now equipped
                    mainFormInstance.setMeasurementColumns();
                    // While USBWriteLock is set, the status bar is left as it was even though the
                    // write returned true.
                    if (!mainFormInstance.connectedSAU.DeviceSettings.USBWriteLock)
                    {
                        mainFormInstance.setToolStripColor(2);
                        mainFormInstance.setToolStripStatusLabel(languageResource.str_SettingsApplied); // print success
                        mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                        mainFormInstance.update();
                    }
                }
                else
                {
                    mainFormInstance.setToolStripColor(1);
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_SavingDeviceSettingsFail);  // print fail message
                    mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                }
                mainFormInstance.enableCommunicationControls();
                mainFormInstance.enableControls();
            }
        }
        #endregion Event Functions

        #region Event Handlers

        /// <summary>
        /// Callback function to handle when the settings form cancels out. Determines if there were any changes made
        /// to the settings in order to write the settings to the SAU device
        /// </summary>
        /// <param name="sender">the object being acted upon</param>
        /// <param name="e">the arguments being sent from the event</param>
        private void settingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // settingsState holds the last values written or loaded. A difference from the current
            // dialog counts as an unsaved change.
            if (!bypassCompareStates)
            {
                SAUSettings initialSettings = prepareDeviceSettings();
                if (compareSettingStates(settingsState, initialSettings))
                {
                    // do nothing
                }
                else
                {
                    // Convert.ToChar(13) is a carriage return, used as the line break in the
                    // message text.
                    if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_ChangesMadeToDeviceSettings +
                                                               Convert.ToChar(13) + Convert.ToChar(13) +
                                                               languageResource.str_DoYouWishToSaveDeviceChanges, 1))
                    {
                        mainFormInstance.disableCommunicationControls();
                        mainFormInstance.disableControls();
                        settingsState = prepareDeviceSettings(); // get the current settings window configuration 
                        // A failed write is reported in the status bar; success shows no status.
                        if (!mainFormInstance.connectedSAU.writeDeviceSettings(mainFormInstance.GlobalComPortNumber, settingsState))
                        {
                            mainFormInstance.setToolStripColor(1);
                            mainFormInstance.setToolStripStatusLabel(languageResource.str_SavingDeviceSettingsFail);  // print fail message
                            mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                        }
                        mainFormInstance.update();
                        mainFormInstance.enableCommunicationControls();
                        mainFormInstance.enableControls();
                    }
                }
            }

            // This runs on every close, whether the changes were saved, declined or bypassed. The
            // close is never cancelled here.
            saveSettings();
            mainFormInstance.closeDeviceSettingsD3X();
        }

        /// <summary>
        /// Event handler for the OK button. Writes the sauSettings and closes
        /// the settings form
        /// </summary>
        /// <param name="sender">the object being acted upon</param>
        /// <param name="e">the arguments being sent from the event</param>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // writeSAUSettings refreshes settingsState, so the close check that follows compares
            // against the values just sent.
            writeSAUSettings();
            this.Close();
        }

        /// <summary>
        /// Event handler for the Apply button. Writes the sauSettings but keeps the settings form open
        /// </summary>
        /// <param name="sender">the object being acted upon</param>
        /// <param name="e">the arguments being sent from the event</param>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            writeSAUSettings();
        }

        /// <summary>
        /// Handles the Esc key, treats as a cancel operation
        /// </summary>
        /// <param name="sender">the object being acted upon</param>
        /// <param name="e">the arguments being sent from the event</param>
        private void settingsForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape goes through Close, so FormClosing still offers to save unsaved changes.
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Event handler for the Factory reset button. Ensures that the user wants to
        /// reset the device settings to defaults
        /// </summary>
        /// <param name="sender">the object being acted upon</param>
        /// <param name="e">the arguments being sent from the event</param>
        private void factoryDefaultsBtn_Click(object sender, EventArgs e)
        {
            // prompt user to make sure that they are aware that factory defaults will wipe out settings
            // and cause the device to reconnect
            if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_FactoryDefaultsWarning1 + Convert.ToChar(13) +
                                                       Convert.ToChar(13) +
                                                       languageResource.str_FactoryDefaultsWarning2 + Convert.ToChar(13) +
                                                       Convert.ToChar(13) +
                                                       languageResource.str_DoYouWishToProceed, 1))
            {     // seek confirmation to proceed with factory reset
                // The main window's controls are disabled only after Yes, for the reset, and come
                // back if it fails.
                mainFormInstance.disableCommunicationControls();
                mainFormInstance.disableControls();
                // The prompt warns that the reset wipes the settings and that the device
                // reconnects. On success the connection is dropped before the form closes.
                if (!mainFormInstance.connectedSAU.factoryReset(mainFormInstance.GlobalComPortNumber))       // attempt to reset
                {   // factory reset failed
                    mainFormInstance.setToolStripColor(1);
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_FactoryDefaultsError);
                    mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                    mainFormInstance.enableCommunicationControls();
                    mainFormInstance.enableControls();
                }
                else
                {
                    // Set flag so changes to the settings will not be monitored, making it safe
                    // to close the form after the factory reset
                    bypassCompareStates = true;
                    mainFormInstance.disconnect();
                    Close();
                }
            }
        }
        #endregion Event Handlers
    }
}
