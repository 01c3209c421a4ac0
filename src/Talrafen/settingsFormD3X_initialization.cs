/*
 * Prepares the settings form for the connected device and remembers its window state between
 * openings. applyTheme copies images and colors from mainFormInstance onto each control.
 * initialize shows or hides controls by the capability flags of mainFormInstance.connectedSAU,
 * then calls initializeSettings. initializeSettings sets the numeric limits first and then loads
 * each device value, and initialize finally stores a prepareDeviceSettings result in
 * settingsState. getSettings and saveSettings restore and persist the window position, the
 * selected settings page and the clock choice through Properties.Settings. The order matters:
 * limits must be set before values, and the snapshot must be taken after all of them.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics; //Debugger.Break()

namespace Talrafen
{
    public partial class settingsFormD3X : Form
    {
        //****************************
        //Purpose: To standardize the user-facing GUI through applying the correct theme to each UI element.
        public void applyTheme()
        {
            // The form and both module tab pages share one background image, so all three pages
            // look the same whichever tab is shown.
            this.BackgroundImage = mainFormInstance.DebugFormBackground;
            module1TabPage.BackgroundImage = mainFormInstance.DebugFormBackground;
            module2TabPage.BackgroundImage = mainFormInstance.DebugFormBackground;

            // Every button listed here gets the same image. A button added to the form must be
            // added both here and in the ForeColor block below, or it keeps its designer look.
            applyBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            okBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            swapChannelsBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            detectModulesBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            exportBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            factoryResetBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            importBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            deviceSetupBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            saveSlaveConfigurationBtn.BackgroundImage = mainFormInstance.DebugButtonImage;

            // The text color is set apart from the image so that button captions stay readable on
            // the themed background.
            applyBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            okBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            swapChannelsBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            detectModulesBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            exportBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            factoryResetBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            importBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            deviceSetupBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            saveSlaveConfigurationBtn.ForeColor = mainFormInstance.DebugButtonTextColor;

            // Input controls (the list box, combo boxes and numeric edits) use the edit color
            // rather than the label color. Because each is set explicitly, it keeps this color
            // even inside a group box whose ForeColor is set below.
            settingslistBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            sampleRateComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            newModbusAddressEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            passwordEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            pressureLowRawCountFilterEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            pressureHighRawCountFilterEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            temperatureLowRawCountFilterEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            temperatureHighRawCountFilterEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            pressureSubstituteEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            temperatureSubstituteEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            numberOfSubstituesEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            spriteCommunicationSpeedComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            scadaCommunicationSpeedComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            permanentsEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            deviceSetupSerialNumberEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            deviceSetupModbusAddressEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            deviceSetupSampleRateComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            pressureUnitsComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            temperatureUnitsComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            accelerationUnitsComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;

            // Group boxes, check boxes, radio buttons and labels share the label color. ForeColor
            // is an ambient property in WinForms, so any child control not listed here takes its
            // color from the group box that contains it.
            systemSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            masterSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            slaveSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            displaySettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            filterSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            toolsSetupGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            fourToTwentyOutputGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            genericSlaveGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            unitsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            displayAlwaysOnCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            logRawCountsCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            fourToTwentyCheckBox1.ForeColor = mainFormInstance.DebugLabelTextColor;
            fourToTwentyCheckBox2.ForeColor = mainFormInstance.DebugLabelTextColor;
            impliedDecimalCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            serialNumberFilteringCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            logSystemVoltsCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            lockScadaCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            recordOnCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            clockGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            clockSyncRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            clockManualRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            samplingRateGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            sampleRateLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            modbusAddressGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            currentModbusAddressLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            newModbusAddressLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            passwordGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            passwordCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            rawCountFilterGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            rawCountFilterCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            pressureLowRawCountFilterLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            pressureHighRawCountFilterLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            temperatureLowRawCountFilterLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            temperatureHighRawCountFilterLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            dataSubstituteGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            enableDataSubstituteCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            pressureSubstituteLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            temperatureSubstituteLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            numberOfSubstituesLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceToggleSystemSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceToggleSlaveGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            slave1CheckBox1.ForeColor = mainFormInstance.DebugLabelTextColor;
            slave2CheckBox1.ForeColor = mainFormInstance.DebugLabelTextColor;
            slave1CheckBox2.ForeColor = mainFormInstance.DebugLabelTextColor;
            slave2CheckBox2.ForeColor = mainFormInstance.DebugLabelTextColor;
            externalGaugeCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            sprintCommunicationSpeedLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            scadaCommunicationSpeedLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            availableChannelsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            selectedChannelsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            totalNumberOfGaugesLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            gaugeTypeGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            standardGaugeRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            quartzSingleGaugeRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupSerialNumberLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupModbusAddressLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupSampleRateLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            pressureUnitsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            temperatureUnitsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            accelerationUnitsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            slaveConfigurationsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;

            // The grid colors are set on three styles. Row styles override DefaultCellStyle, and
            // AlternatingRowsDefaultCellStyle overrides the row style on every second row. Rows
            // therefore stripe between the primary and alternate back colors, while selection
            // looks the same on both.
            voltageGainGrid.DefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            voltageGainGrid.DefaultCellStyle.BackColor = mainFormInstance.TablePrimaryColor;
            voltageGainGrid.DefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            voltageGainGrid.DefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            // This is the only value that differs between the row and alternating styles. It is
            // what makes the striping visible.
            voltageGainGrid.AlternatingRowsDefaultCellStyle.BackColor = mainFormInstance.TableAlternateColor;
            voltageGainGrid.RowsDefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            voltageGainGrid.RowsDefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            voltageGainGrid.RowsDefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            voltageGainGrid.RowsDefaultCellStyle.BackColor = mainFormInstance.TablePrimaryColor;
        }

        /// <summary>
        /// Fills two fixed grids of two rows each with placeholder channel entries, numbered 1 to 4
        /// across both grids. Column 1 holds the localized unused text, and columns 2 and 3 hold
        /// zero shown with three decimals.
        /// </summary>
        public void initializeSelectedChannels()
        {
            // RowCount must be set before indexing Rows[0] and Rows[1], since those rows do not
            // exist until then and the indexing would throw.
            selectedChannelsGrid1.RowCount = 2;

            selectedChannelsGrid1.Rows[0].Cells[0].Value = 1;
            selectedChannelsGrid1.Rows[1].Cells[0].Value = 2;

            selectedChannelsGrid1.Rows[0].Cells[1].Value = languageResource.str_Unused;
            selectedChannelsGrid1.Rows[1].Cells[1].Value = languageResource.str_Unused;

            // "{0:F3}" turns 0.0 into "0.000" (with the current culture's decimal separator). The
            // cell holds text, not a number.
            selectedChannelsGrid1.Rows[0].Cells[2].Value = string.Format("{0:F3}", 0.0);
            selectedChannelsGrid1.Rows[1].Cells[2].Value = string.Format("{0:F3}", 0.0);

            selectedChannelsGrid1.Rows[0].Cells[3].Value = string.Format("{0:F3}", 0.0);
            selectedChannelsGrid1.Rows[1].Cells[3].Value = string.Format("{0:F3}", 0.0);

            selectedChannelsGrid2.RowCount = 2;

            // Numbering continues from the first grid, so the second grid holds channels 3 and 4
            // rather than starting again at 1.
            selectedChannelsGrid2.Rows[0].Cells[0].Value = 3;
            selectedChannelsGrid2.Rows[1].Cells[0].Value = 4;

            selectedChannelsGrid2.Rows[0].Cells[1].Value = languageResource.str_Unused;
            selectedChannelsGrid2.Rows[1].Cells[1].Value = languageResource.str_Unused;

            selectedChannelsGrid2.Rows[0].Cells[2].Value = string.Format("{0:F3}", 0.0);
            selectedChannelsGrid2.Rows[1].Cells[2].Value = string.Format("{0:F3}", 0.0);

            selectedChannelsGrid2.Rows[0].Cells[3].Value = string.Format("{0:F3}", 0.0);
            selectedChannelsGrid2.Rows[1].Cells[3].Value = string.Format("{0:F3}", 0.0);
        }

        /// <summary>
        /// Needs mainFormInstance.connectedSAU to be set, since every capability flag is read from
        /// it. The flags decide what is shown and usable. Then the device values are loaded, and
        /// last the result of prepareDeviceSettings is stored in settingsState.
        /// </summary>
        public void initialize(SAUSettings deviceSettings)
        {
            // These controls are enabled on every call, whatever the device is, so no earlier
            // disabled state carries over into a new initialize.
            deviceToggleSystemSettingsGroupBox.Enabled = true;
            deviceToggleSlaveGroupBox.Enabled = true;
            setFourToTwentyGroupBoxEnabledState(true);
            clockGroupBox.Enabled = true;
            samplingRateGroupBox.Enabled = true;
            detectModulesBtn.Enabled = true;
            voltageGainGrid.Enabled = true;

            // Each capability flag drives both Enabled and Visible on its controls, so a hidden
            // control is also disabled. The ...CheckBox1 pair follows SlaveDeviceToggle_UI, while
            // the ...CheckBox2 pair below follows GenericSlave_UI.
            slave1CheckBox1.Enabled = mainFormInstance.connectedSAU.SlaveDeviceToggle_UI;
            slave2CheckBox1.Enabled = mainFormInstance.connectedSAU.SlaveDeviceToggle_UI;
            slave1CheckBox2.Enabled = mainFormInstance.connectedSAU.GenericSlave_UI;
            slave2CheckBox2.Enabled = mainFormInstance.connectedSAU.GenericSlave_UI;
            externalGaugeCheckBox.Enabled = mainFormInstance.connectedSAU.ExternalTelemetryDeviceToggle_UI;

            slave1CheckBox1.Visible = mainFormInstance.connectedSAU.SlaveDeviceToggle_UI;
            slave2CheckBox1.Visible = mainFormInstance.connectedSAU.SlaveDeviceToggle_UI;
            slave1CheckBox2.Visible = mainFormInstance.connectedSAU.GenericSlave_UI;
            slave2CheckBox2.Visible = mainFormInstance.connectedSAU.GenericSlave_UI;
            externalGaugeCheckBox.Visible = mainFormInstance.connectedSAU.ExternalTelemetryDeviceToggle_UI;

            gaugeTypeGroupBox.Enabled = mainFormInstance.connectedSAU.PiezoQuartzSelection_UI;

            gaugeTypeGroupBox.Visible = mainFormInstance.connectedSAU.PiezoQuartzSelection_UI;

            passwordGroupBox.Enabled = mainFormInstance.connectedSAU.Password_UI;

            passwordGroupBox.Visible = mainFormInstance.connectedSAU.Password_UI;

            rawCountFilterGroupBox.Enabled = mainFormInstance.connectedSAU.RawFilterValues_UI;

            rawCountFilterGroupBox.Visible = mainFormInstance.connectedSAU.RawFilterValues_UI;

            dataSubstituteGroupBox.Enabled = mainFormInstance.connectedSAU.SubstituteValues_UI;

            dataSubstituteGroupBox.Visible = mainFormInstance.connectedSAU.SubstituteValues_UI;

            logSystemVoltsCheckBox.Enabled = mainFormInstance.connectedSAU.LogVoltage_UI;
            logSystemVoltsCheckBox.Visible = mainFormInstance.connectedSAU.LogVoltage_UI;
            serialNumberFilteringCheckBox.Enabled = mainFormInstance.connectedSAU.SerialNumberFiltering_UI;
            serialNumberFilteringCheckBox.Visible = mainFormInstance.connectedSAU.SerialNumberFiltering_UI;
            lockScadaCheckBox.Enabled = mainFormInstance.connectedSAU.LockScada_UI;
            lockScadaCheckBox.Visible = mainFormInstance.connectedSAU.LockScada_UI;

            // The voltage column uses the inverse of the flag. With TimeDivisionMultiplex_UI true,
            // the column is hidden and the sync pulse group is shown. With the flag false, the
            // column is shown and the group is hidden.
            voltageColumn.Visible = !mainFormInstance.connectedSAU.TimeDivisionMultiplex_UI;
            syncPulseGroupBox.Enabled = mainFormInstance.connectedSAU.TimeDivisionMultiplex_UI;
            syncPulseGroupBox.Visible = mainFormInstance.connectedSAU.TimeDivisionMultiplex_UI;

            // One flag, PeripheralDeviceSpeed_UI, governs both the peripheral baud rate group and
            // the SCADA speed label and combo box.
            spriteBaudRateGroupBox.Enabled = mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;
            spriteBaudRateGroupBox.Visible = mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;
            scadaCommunicationSpeedLbl.Enabled = mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;
            scadaCommunicationSpeedLbl.Visible = mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;
            scadaCommunicationSpeedComboBox.Enabled = mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;
            scadaCommunicationSpeedComboBox.Visible = mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;

            // The SCADA group shows if either of its two features exists. For example, with
            // LockScada_UI true and PeripheralDeviceSpeed_UI false, the group appears holding only
            // the lock check box, since the speed controls were hidden above.
            SCADAGroupBox.Visible = mainFormInstance.connectedSAU.LockScada_UI || mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI;

            genericSlaveGroupBox.Enabled = mainFormInstance.connectedSAU.GenericSlave_UI;

            genericSlaveGroupBox.Visible = mainFormInstance.connectedSAU.GenericSlave_UI;

            // Each unit selector appears only for a measurement kind the device reports. A device
            // without temperature, for example, shows no temperature units row.
            pressureUnitsLbl.Enabled = mainFormInstance.connectedSAU.Measurements_Pressure;
            pressureUnitsComboBox.Enabled = mainFormInstance.connectedSAU.Measurements_Pressure;
            pressureUnitsLbl.Visible = mainFormInstance.connectedSAU.Measurements_Pressure;
            pressureUnitsComboBox.Visible = mainFormInstance.connectedSAU.Measurements_Pressure;

            temperatureUnitsLbl.Enabled = mainFormInstance.connectedSAU.Measurements_Temperature;
            temperatureUnitsComboBox.Enabled = mainFormInstance.connectedSAU.Measurements_Temperature;
            temperatureUnitsLbl.Visible = mainFormInstance.connectedSAU.Measurements_Temperature;
            temperatureUnitsComboBox.Visible = mainFormInstance.connectedSAU.Measurements_Temperature;

            accelerationUnitsLbl.Enabled = mainFormInstance.connectedSAU.Measurements_Acceleration;
            accelerationUnitsComboBox.Enabled = mainFormInstance.connectedSAU.Measurements_Acceleration;
            accelerationUnitsLbl.Visible = mainFormInstance.connectedSAU.Measurements_Acceleration;
            accelerationUnitsComboBox.Visible = mainFormInstance.connectedSAU.Measurements_Acceleration;

            // Values are loaded only after visibility and enabled state are settled for this
            // device.
            initializeSettings(deviceSettings);

            // This is taken last, after every control has been loaded from deviceSettings. Moving
            // it earlier would store a state built from the previous or designer values.
            settingsState = prepareDeviceSettings();
        }

        private void initializeSettings(SAUSettings deviceSettings)
        {
            //These must be pulled up before anything else because other values depend on them to be in range
            permanentsEdit.Maximum = mainFormInstance.connectedSAU.MaximumInternalGauges;
            // NumericUpDown throws ArgumentOutOfRangeException when Value is set outside Minimum
            // to Maximum. setModbusAddress catches that exception, and setDeviceSetupSerialNumber
            // avoids it by clamping. Setting a new Minimum above the current Value also raises
            // Value to match.
            deviceSetupSerialNumberEdit.Minimum = mainFormInstance.connectedSAU.MinimumSerialNumber;
            deviceSetupSerialNumberEdit.Maximum = mainFormInstance.connectedSAU.MaximumSerialNumber;
            passwordEdit.Minimum = mainFormInstance.connectedSAU.MinimumPassword;
            passwordEdit.Maximum = mainFormInstance.connectedSAU.MaximumPassword;
            toolVoltageEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_ToolVoltage;
            toolVoltageEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_ToolVoltage;
            timeSlotDurationEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_TimeSlotDuration;
            timeSlotDurationEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_TimeSlotDuration;
            syncVoltageEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_SyncVoltage;
            syncVoltageEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_SyncVoltage;
            syncWidthEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_SyncWidth;
            syncWidthEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_SyncWidth;

            // setNumberOfPermanents depends on permanentsEdit.Maximum, which was set above. The
            // setters that follow each read their own part of deviceSettings.
            setNumberOfPermanents(deviceSettings.totalNumberOfInternalGauges);
            setDeviceSetupSerialNumber(deviceSettings.deviceSerialNumber_int);
            setModbusAddress(deviceSettings.newModbusAddress);
            setConnectedDevices(deviceSettings);
            setUserCoilSettings(deviceSettings);
            setClock(deviceSettings);
            setSampleRate(deviceSettings);
            setPassword(deviceSettings);
            setRawCountFilter(deviceSettings);
            setDataSubstitute(deviceSettings);
            setPeripheralCommunicationSpeed(deviceSettings);
            refreshVoltageGainTable(deviceSettings);
            setTDMASettings(deviceSettings);

            // The channel list is built from deviceSettings, while the slave information comes
            // from connectedSAU.mainDeviceList. Both run after every setter, so they see the fully
            // loaded controls.
            refreshAvailableChannelList(deviceSettings);
            updateSlaveInformation(mainFormInstance.connectedSAU.mainDeviceList);
        }

        /// <summary>
        /// Fixed pixel size for the D3X layout. Calling it overrides any size the designer or the
        /// user gave the form.
        /// </summary>
        private void setSize()
        {
            //D3X
            this.Width = 615;
            this.Height = 510;
        }

        private void setModbusAddress(uint modbusAddress)
        {
            // The label gets the raw address as text even when it is out of range, so it can show
            // a value the edits below cannot hold.
            setModbusAddressLblValue(Convert.ToString(modbusAddress));
            try
            {
                // The uint is widened to decimal. A value outside the edit's range throws and
                // falls back to that edit's Minimum. For example, with a Minimum of 1, an address
                // of 0 shows "0" on the label but 1 in the edit.
                newModbusAddressEdit.Value = modbusAddress;
            }
            catch (ArgumentOutOfRangeException)
            {
                newModbusAddressEdit.Value = newModbusAddressEdit.Minimum;
            }
            try
            {
                // This is tried on its own, so a rejected value in the first edit does not stop
                // the second edit from being set.
                deviceSetupModbusAddressEdit.Value = modbusAddress;
            }
            catch (ArgumentOutOfRangeException)
            {
                deviceSetupModbusAddressEdit.Value = newModbusAddressEdit.Minimum;    //Modbus address is invalid... set it to the minimum
            }
        }

        //****************************
        //Adding logic to check if the serial number if bigger or smaller than the UI can allow.
        private void setDeviceSetupSerialNumber(uint serialNumber)
        {
            // Clamps instead of catching. For example, if Maximum were 9999, a serial of 12345
            // would show 9999, and a serial below Minimum would show Minimum. The true serial is
            // not kept anywhere in the form.
            if (serialNumber > deviceSetupSerialNumberEdit.Maximum)
            {
                deviceSetupSerialNumberEdit.Value = deviceSetupSerialNumberEdit.Maximum;
            }
            else if (serialNumber < deviceSetupSerialNumberEdit.Minimum)
            {
                deviceSetupSerialNumberEdit.Value = deviceSetupSerialNumberEdit.Minimum;
            }
            else
            {
                deviceSetupSerialNumberEdit.Value = serialNumber;
            }

        }

        private void setClock(SAUSettings deviceSettings)
        {
            // The two radio buttons are set to opposite states before clockCheck runs, so that it
            // sees one consistent choice.
            clockSyncRadioButton.Checked = deviceSettings.syncClockWithPC;
            clockManualRadioButton.Checked = !deviceSettings.syncClockWithPC;
            clockCheck();

            // The pickers are loaded only for a manual clock. When the clock syncs with the PC,
            // they keep whatever they held before.
            if (!deviceSettings.syncClockWithPC)
            {
                try
                {
                    // Both pickers take the same internalClock value, one for its time part and
                    // one for its date part. A default DateTime is earlier than a picker's
                    // MinDate, so it throws and that picker shows MinDate instead.
                    timePicker.Value = deviceSettings.internalClock;
                }
                catch
                {
                    timePicker.Value = timePicker.MinDate;
                }
                try
                {
                    datePicker.Value = deviceSettings.internalClock;
                }
                catch
                {
                    datePicker.Value = datePicker.MinDate;
                }
            }
        }

        private void getSettings()
        {
            // A stored position that is negative or at or beyond the virtual screen's width or
            // height is treated as off-screen. For example, a Left of 3000 on a virtual screen
            // 1920 wide puts the form at 0,0.
            if (Properties.Settings.Default.settings_settingsFormLeft < 0 || Properties.Settings.Default.settings_settingsFormTop < 0 ||
                Properties.Settings.Default.settings_settingsFormLeft >= SystemInformation.VirtualScreen.Width || Properties.Settings.Default.settings_settingsFormTop >= SystemInformation.VirtualScreen.Height)
            {
                Left = 0;
                Top = 0;
            }
            else
            {
                Left = Properties.Settings.Default.settings_settingsFormLeft;
                Top = Properties.Settings.Default.settings_settingsFormTop;
            }

            // The form always opens in Normal state, whatever state it had when it was saved.
            WindowState = FormWindowState.Normal;

            //Item 8 (Device Setup) is only available to super users; others fall back to item 4
            if (Properties.Settings.Default.settings_D3XSettingsSelectionIndex == 8)
            {
                // Only a super user gets page 8 back. The catch covers a list with fewer than nine
                // items.
                if (mainFormInstance.SuperUser)
                {
                    try
                    {
                        settingslistBox.SelectedIndex = Properties.Settings.Default.settings_D3XSettingsSelectionIndex;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        settingslistBox.SelectedIndex = 0;
                    }
                }
                else
                {
                    try
                    {
                        // A user who is not a super user gets page 4 in place of page 8. If the
                        // list has fewer items than that, the first page is shown.
                        settingslistBox.SelectedIndex = 4;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        settingslistBox.SelectedIndex = 0;
                    }
                }
            }
            else {
                try
                {
                    // Other stored indexes are restored as they are. ListBox accepts -1, which
                    // clears the selection, and throws for any index at or above the item count.
                    // For example, a stored 12 with 10 items falls back to page 0.
                    settingslistBox.SelectedIndex = Properties.Settings.Default.settings_D3XSettingsSelectionIndex;
                }
                catch (ArgumentOutOfRangeException)
                {
                    settingslistBox.SelectedIndex = 0;
                }
            }

            // The clock is reset to PC sync on every open. The settings_clockSync value written by
            // saveSettings is not read here.
            clockSyncRadioButton.Checked = true;
            clockManualRadioButton.Checked = false;
            clockCheck();
        }

        private void saveSettings()
        {
            try
            {
                // A minimized form reports a far-off negative location. Restoring Normal first
                // lets the check below see the real position, instead of saving 0,0 every time.
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
                // This uses > where getSettings uses >=. So a Left exactly equal to the screen
                // width is saved as it is, but is reset to 0 on the next load.
                if (Left < 0 || Top < 0 || Left > SystemInformation.VirtualScreen.Width || Top > SystemInformation.VirtualScreen.Height)
                {
                    Properties.Settings.Default.settings_settingsFormLeft = 0;
                    Properties.Settings.Default.settings_settingsFormTop = 0;
                }
                else
                {
                    Properties.Settings.Default.settings_settingsFormLeft = Left;
                    Properties.Settings.Default.settings_settingsFormTop = Top;
                }

                // The sync choice is persisted, though getSettings in this file overwrites the
                // radio buttons with sync on each open.
                Properties.Settings.Default.settings_clockSync = clockSyncRadioButton.Checked;

                // Page 8 is stored for any user; getSettings decides on the next open whether it
                // may be restored.
                Properties.Settings.Default.settings_D3XSettingsSelectionIndex = settingslistBox.SelectedIndex;

                // Writes the user settings to disk. Any exception from this try block is swallowed
                // by the empty catch, so a failed save leaves no sign and the previous values stay
                // on disk.
                Properties.Settings.Default.Save();
            }
            catch { }
        }
    }
}
