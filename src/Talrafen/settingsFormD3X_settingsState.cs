using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talrafen
{
    public partial class settingsFormD3X : Form
    {
        /// <summary>
        /// Builds a settings object from the controls without talking to the device. Used for
        /// change detection, writing, backup and export.
        /// </summary>
        private SAUSettings prepareDeviceSettings()
        {
            SAUSettings deviceSettings = new SAUSettings(mainFormInstance.connectedSAU.MaximumInternalGauges);
            SAUSettings connectedSettings = mainFormInstance.connectedSAU.DeviceSettings;

            // No control of this window shows these, but the write or the backup needs them: the
            // write lock, the serial number, the USB and telemetry speeds and the speed bytes last
            // read, the raw display, the RS485 mode, Kelvin and the flow and tension units keep the
            // unit's values. The gain and voltage lists are copies, since the device classes
            // change the lists they are handed.
            deviceSettings.USBWriteLock = connectedSettings.USBWriteLock;
            deviceSettings.deviceSerialNumber_int = connectedSettings.deviceSerialNumber_int;
            deviceSettings.USBSpeed_Int = connectedSettings.USBSpeed_Int;
            deviceSettings.externalTelemetrySpeed_Int = connectedSettings.externalTelemetrySpeed_Int;
            deviceSettings.externalTelemetrySpeed_Byte = connectedSettings.externalTelemetrySpeed_Byte;
            deviceSettings.spriteSpeed_Byte = connectedSettings.spriteSpeed_Byte;
            deviceSettings.scadaSpeed_Byte = connectedSettings.scadaSpeed_Byte;
            deviceSettings.USBSpeed_Byte = connectedSettings.USBSpeed_Byte;
            deviceSettings.displayRaw = connectedSettings.displayRaw;
            deviceSettings.RS485CommunicationMode = connectedSettings.RS485CommunicationMode;
            deviceSettings.unitsTemperature_Kelvin = connectedSettings.unitsTemperature_Kelvin;
            deviceSettings.unitsFlow_galonsPerMinute = connectedSettings.unitsFlow_galonsPerMinute;
            deviceSettings.unitsFlow_litresPerMinute = connectedSettings.unitsFlow_litresPerMinute;
            deviceSettings.unitsTension_Pounds = connectedSettings.unitsTension_Pounds;
            deviceSettings.unitsTension_Newtons = connectedSettings.unitsTension_Newtons;
            deviceSettings.gaugeGainList = new List<int>(connectedSettings.gaugeGainList);
            deviceSettings.gaugeVoltageList = new List<double>(connectedSettings.gaugeVoltageList);

            //Retreive Units; an empty list (measurement not offered) leaves the flags false
            if (pressureUnitsComboBox.SelectedIndex != -1)
            {
                deviceSettings.unitsPressure_PSI = (pressureUnitsComboBox.SelectedIndex == 0);
                deviceSettings.unitsPressure_kPa = (pressureUnitsComboBox.SelectedIndex == 1);
                deviceSettings.unitsPressure_Bar = (pressureUnitsComboBox.SelectedIndex == 2);
            }
            if (temperatureUnitsComboBox.SelectedIndex != -1)
            {
                deviceSettings.unitsTemperature_Celsius = (temperatureUnitsComboBox.SelectedIndex == 0);
                deviceSettings.unitsTemperature_Fahrenheit = (temperatureUnitsComboBox.SelectedIndex == 1);
            }
            if (accelerationUnitsComboBox.SelectedIndex != -1)
            {
                deviceSettings.unitsAcceleration_metersPerSecondSquared = (accelerationUnitsComboBox.SelectedIndex == 0);
                deviceSettings.unitsAcceleration_g = (accelerationUnitsComboBox.SelectedIndex == 1);
            }

            //Retreive coil settings
            deviceSettings.recordOn = recordOnCheckBox.Checked;
            deviceSettings.displayToggle = displayAlwaysOnCheckBox.Checked;
            deviceSettings.logRawCounts = logRawCountsCheckBox.Checked;
            deviceSettings.logSystemVolts = logSystemVoltsCheckBox.Checked;
            deviceSettings.impliedDecimal = impliedDecimalCheckBox.Checked;
            deviceSettings.impliedDecimalOneZeroPlace = impliedDecimalOneZeroPlaceCheckBox.Checked;
            deviceSettings.enableGaugeSerialNumberFilter = serialNumberFilteringCheckBox.Checked;
            deviceSettings.enableScadaLock = lockScadaCheckBox.Checked;

            // The standard gauge is the piezo gauge, as in piezoQuartzDeviceCheck
            if (mainFormInstance.connectedSAU.PiezoQuartzSelection_UI)
            {
                deviceSettings.piezoGauge = standardGaugeRadioButton.Checked;
            }

            //Retreive clock; in computer mode the PC time is sent
            deviceSettings.syncClockWithPC = clockSyncRadioButton.Checked;
            if (clockSyncRadioButton.Checked)
            {
                deviceSettings.internalClock = DateTime.Now;
            }
            else
            {
                deviceSettings.internalClock = datePicker.Value.Date + timePicker.Value.TimeOfDay;
            }

            //Retreive sample rate in seconds
            if (sampleRateComboBox.SelectedIndex != -1)
            {
                deviceSettings.sampleRate = getSelectedSampleRate(sampleRateComboBox.SelectedIndex);
            }

            //Now retreive the modbus address
            deviceSettings.newModbusAddress = Convert.ToUInt16(newModbusAddressEdit.Value);

            //Retreive permanents and connected devices
            deviceSettings.totalNumberOfInternalGauges = Convert.ToUInt32(permanentsEdit.Value);
            deviceSettings.slave1 = slave1CheckBox1.Checked;
            deviceSettings.slave2 = slave2CheckBox1.Checked;
            deviceSettings.externalTelemetry1 = externalGaugeCheckBox.Checked;
            deviceSettings.fourToTwentyModule1 = fourToTwentyCheckBox1.Checked;
            deviceSettings.fourToTwentyModule2 = fourToTwentyCheckBox2.Checked;

            //Retreive the 4-20 outputs; an unused row gives toggle value 0 and an empty label
            deviceSettings.module1Output1ToggleValue = getSelectedChannelToggleValue(1, 1);
            deviceSettings.module1Output2ToggleValue = getSelectedChannelToggleValue(2, 1);
            deviceSettings.module2Output1ToggleValue = getSelectedChannelToggleValue(1, 2);
            deviceSettings.module2Output2ToggleValue = getSelectedChannelToggleValue(2, 2);

            deviceSettings.module1_Output1_DisplayLabel = (deviceSettings.module1Output1ToggleValue != 0) ? Convert.ToString(selectedChannelsGrid1.Rows[0].Cells[1].Value) : "";
            deviceSettings.module1_Output2_DisplayLabel = (deviceSettings.module1Output2ToggleValue != 0) ? Convert.ToString(selectedChannelsGrid1.Rows[1].Cells[1].Value) : "";
            deviceSettings.module2_Output1_DisplayLabel = (deviceSettings.module2Output1ToggleValue != 0) ? Convert.ToString(selectedChannelsGrid2.Rows[0].Cells[1].Value) : "";
            deviceSettings.module2_Output2_DisplayLabel = (deviceSettings.module2Output2ToggleValue != 0) ? Convert.ToString(selectedChannelsGrid2.Rows[1].Cells[1].Value) : "";

            // Spans are taken as shown, in the units selected above. A cell that does not convert
            // stores 0.
            getSelectedChannelSpans(selectedChannelsGrid1, 0, out deviceSettings.module1_Output1_LowSpan, out deviceSettings.module1_Output1_HighSpan);
            getSelectedChannelSpans(selectedChannelsGrid1, 1, out deviceSettings.module1_Output2_LowSpan, out deviceSettings.module1_Output2_HighSpan);
            getSelectedChannelSpans(selectedChannelsGrid2, 0, out deviceSettings.module2_Output1_LowSpan, out deviceSettings.module2_Output1_HighSpan);
            getSelectedChannelSpans(selectedChannelsGrid2, 1, out deviceSettings.module2_Output2_LowSpan, out deviceSettings.module2_Output2_HighSpan);

            //Retreive password, raw count filter and data substitute
            deviceSettings.enablePassword = passwordCheckBox.Checked;
            deviceSettings.password = Convert.ToByte(passwordEdit.Value);

            deviceSettings.enableRawFilter = rawCountFilterCheckBox.Checked;
            deviceSettings.rawPressureFilterLow = Convert.ToUInt32(pressureLowRawCountFilterEdit.Value);
            deviceSettings.rawPressureFilterHigh = Convert.ToUInt32(pressureHighRawCountFilterEdit.Value);
            deviceSettings.rawTemperatureFilterLow = Convert.ToUInt32(temperatureLowRawCountFilterEdit.Value);
            deviceSettings.rawTemperatureFilterHigh = Convert.ToUInt32(temperatureHighRawCountFilterEdit.Value);

            deviceSettings.enableDataSubstitute = enableDataSubstituteCheckBox.Checked;
            deviceSettings.pressureSubstitute = Convert.ToDouble(pressureSubstituteEdit.Value);
            deviceSettings.temperatureSubstitute = Convert.ToDouble(temperatureSubstituteEdit.Value);
            deviceSettings.numberOfSubstituedSamples = Convert.ToUInt16(numberOfSubstituesEdit.Value);

            //Retreive peripheral speeds, in the item order setPeripheralCommunicationSpeed uses
            if (mainFormInstance.connectedSAU.PeripheralDeviceSpeed_UI)
            {
                if (spriteCommunicationSpeedComboBox.SelectedIndex == 1)
                {
                    deviceSettings.spriteSpeed_Int = 38400;
                }
                else
                {
                    deviceSettings.spriteSpeed_Int = 9600;
                }

                if (scadaCommunicationSpeedComboBox.SelectedIndex == 1)
                {
                    deviceSettings.scadaSpeed_Int = 19200;
                }
                else
                {
                    deviceSettings.scadaSpeed_Int = 9600;
                }
            }

            //Retreive time division multiplex settings; setTDMASettings fills them only for such units
            if (mainFormInstance.connectedSAU.TimeDivisionMultiplex_UI)
            {
                deviceSettings.gaugeSupplyVoltage = Convert.ToDouble(toolVoltageEdit.Value);
                deviceSettings.timeSlotDuration = Convert.ToInt32(timeSlotDurationEdit.Value);
                deviceSettings.syncPulseStepVoltage = Convert.ToDouble(syncVoltageEdit.Value);
                deviceSettings.syncPulseStepTime = Convert.ToInt32(syncWidthEdit.Value);
            }

            //Now retreive the gauge voltages and gains from the table
            for (int i = 0; (i < voltageGainGrid.RowCount) && (i < deviceSettings.gaugeVoltageList.Count); i++)
            {
                // An empty cell or one that does not convert keeps the unit's value.
                try
                {
                    if (Convert.ToString(voltageGainGrid[1, i].Value) != "")
                    {
                        deviceSettings.gaugeVoltageList[i] = Convert.ToDouble(voltageGainGrid[1, i].Value);
                    }
                }
                catch
                {
                }
            }
            for (int i = 0; (i < voltageGainGrid.RowCount) && (i < deviceSettings.gaugeGainList.Count); i++)
            {
                try
                {
                    // Without multiple gain, row 0 holds the one gain for every gauge, as in
                    // checkVoltageGainTableInput.
                    if (mainFormInstance.connectedSAU.MultipleGain_UI)
                    {
                        if (Convert.ToString(voltageGainGrid[2, i].Value) != "")
                        {
                            deviceSettings.gaugeGainList[i] = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(voltageGainGrid[2, i].Value)));
                        }
                    }
                    else
                    {
                        if (Convert.ToString(voltageGainGrid[2, 0].Value) != "")
                        {
                            deviceSettings.gaugeGainList[i] = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(voltageGainGrid[2, 0].Value)));
                        }
                    }
                }
                catch
                {
                }
            }

            return deviceSettings;
        }

        /// <summary>
        /// The low and high span of one selected 4-20 mA channel row, as shown; both are 0 when either
        /// cell does not convert.
        /// </summary>
        private void getSelectedChannelSpans(DataGridView grid, int row, out double lowSpan, out double highSpan)
        {
            try
            {
                lowSpan = Convert.ToDouble(grid.Rows[row].Cells[2].Value);
                highSpan = Convert.ToDouble(grid.Rows[row].Cells[3].Value);
            }
            catch
            {
                lowSpan = 0;
                highSpan = 0;
            }
        }

        /// <summary>
        /// Returns true only when every field the dialog edits matches. The clock time is compared
        /// only in manual mode, since in computer mode it follows the PC clock.
        /// </summary>
        private bool compareSettingStates(SAUSettings state1, SAUSettings state2)
        {
            bool settingsMatch = false;

            if ((state1.unitsPressure_Bar == state2.unitsPressure_Bar) &&
                (state1.unitsPressure_kPa == state2.unitsPressure_kPa) &&
                (state1.unitsPressure_PSI == state2.unitsPressure_PSI) &&
                (state1.unitsTemperature_Celsius == state2.unitsTemperature_Celsius) &&
                (state1.unitsTemperature_Fahrenheit == state2.unitsTemperature_Fahrenheit) &&
                (state1.unitsAcceleration_metersPerSecondSquared == state2.unitsAcceleration_metersPerSecondSquared) &&
                (state1.unitsAcceleration_g == state2.unitsAcceleration_g))
            {
                if ((state1.recordOn == state2.recordOn) &&
                    (state1.displayToggle == state2.displayToggle) &&
                    (state1.logRawCounts == state2.logRawCounts) &&
                    (state1.logSystemVolts == state2.logSystemVolts) &&
                    (state1.impliedDecimal == state2.impliedDecimal) &&
                    (state1.impliedDecimalOneZeroPlace == state2.impliedDecimalOneZeroPlace) &&
                    (state1.enableGaugeSerialNumberFilter == state2.enableGaugeSerialNumberFilter) &&
                    (state1.enableScadaLock == state2.enableScadaLock) &&
                    (state1.piezoGauge == state2.piezoGauge))
                {
                    if ((state1.syncClockWithPC == state2.syncClockWithPC) &&
                        (state1.syncClockWithPC || (state1.internalClock == state2.internalClock)) &&
                        (state1.sampleRate == state2.sampleRate) &&
                        (state1.newModbusAddress == state2.newModbusAddress) &&
                        (state1.totalNumberOfInternalGauges == state2.totalNumberOfInternalGauges) &&
                        (state1.slave1 == state2.slave1) &&
                        (state1.slave2 == state2.slave2) &&
                        (state1.externalTelemetry1 == state2.externalTelemetry1))
                    {
                        if ((state1.fourToTwentyModule1 == state2.fourToTwentyModule1) &&
                            (state1.fourToTwentyModule2 == state2.fourToTwentyModule2) &&
                            (state1.module1Output1ToggleValue == state2.module1Output1ToggleValue) &&
                            (state1.module1Output2ToggleValue == state2.module1Output2ToggleValue) &&
                            (state1.module2Output1ToggleValue == state2.module2Output1ToggleValue) &&
                            (state1.module2Output2ToggleValue == state2.module2Output2ToggleValue) &&
                            (state1.module1_Output1_LowSpan == state2.module1_Output1_LowSpan) &&
                            (state1.module1_Output1_HighSpan == state2.module1_Output1_HighSpan) &&
                            (state1.module1_Output2_LowSpan == state2.module1_Output2_LowSpan) &&
                            (state1.module1_Output2_HighSpan == state2.module1_Output2_HighSpan) &&
                            (state1.module2_Output1_LowSpan == state2.module2_Output1_LowSpan) &&
                            (state1.module2_Output1_HighSpan == state2.module2_Output1_HighSpan) &&
                            (state1.module2_Output2_LowSpan == state2.module2_Output2_LowSpan) &&
                            (state1.module2_Output2_HighSpan == state2.module2_Output2_HighSpan))
                        {
                            if ((state1.enablePassword == state2.enablePassword) &&
                                (state1.password == state2.password) &&
                                (state1.enableRawFilter == state2.enableRawFilter) &&
                                (state1.rawPressureFilterLow == state2.rawPressureFilterLow) &&
                                (state1.rawPressureFilterHigh == state2.rawPressureFilterHigh) &&
                                (state1.rawTemperatureFilterLow == state2.rawTemperatureFilterLow) &&
                                (state1.rawTemperatureFilterHigh == state2.rawTemperatureFilterHigh) &&
                                (state1.enableDataSubstitute == state2.enableDataSubstitute) &&
                                (state1.pressureSubstitute == state2.pressureSubstitute) &&
                                (state1.temperatureSubstitute == state2.temperatureSubstitute) &&
                                (state1.numberOfSubstituedSamples == state2.numberOfSubstituedSamples))
                            {
                                if ((state1.spriteSpeed_Int == state2.spriteSpeed_Int) &&
                                    (state1.scadaSpeed_Int == state2.scadaSpeed_Int) &&
                                    (state1.gaugeSupplyVoltage == state2.gaugeSupplyVoltage) &&
                                    (state1.timeSlotDuration == state2.timeSlotDuration) &&
                                    (state1.syncPulseStepVoltage == state2.syncPulseStepVoltage) &&
                                    (state1.syncPulseStepTime == state2.syncPulseStepTime) &&
                                    (state1.gaugeGainList.Count == state2.gaugeGainList.Count) &&
                                    (state1.gaugeVoltageList.Count == state2.gaugeVoltageList.Count))
                                {
                                    settingsMatch = true;

                                    for (int i = 0; i < state1.gaugeGainList.Count; i++)
                                    {
                                        if (state1.gaugeGainList[i] != state2.gaugeGainList[i])
                                        {
                                            settingsMatch = false;
                                        }
                                    }
                                    for (int i = 0; i < state1.gaugeVoltageList.Count; i++)
                                    {
                                        if (state1.gaugeVoltageList[i] != state2.gaugeVoltageList[i])
                                        {
                                            settingsMatch = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return settingsMatch;
        }

        /// <summary>
        /// Each panel's place in pages is its position in the list built by applyLanguageText.
        /// Device Setup (8) is listed only for a super user. Any other index, such as -1, leaves the
        /// panels as they are.
        /// </summary>
        private void displaySettings()
        {
            Panel[] pages = { systemSetupPanel, masterSettingsPanel, slaveSettingsPanel, displaySettingsPanel, filterSettingsPanel,
                              toolsSetupPanel, fourToTwentyOutputPanel, genericSlavePanel, deviceSetupPanel };
            int selected = settingslistBox.SelectedIndex;
            if ((selected >= 0) && (selected < pages.Length))
            {
                for (int i = 0; i < pages.Length; i++)
                {
                    pages[i].Visible = (i == selected);
                }
            }
        }

        /// <summary>
        /// In computer mode the pickers are locked and the timer keeps them on the PC time; in
        /// manual mode the timer stops and the pickers can be edited.
        /// </summary>
        private void clockCheck()
        {
            if (clockSyncRadioButton.Checked)
            {
                datePicker.Enabled = false;
                timePicker.Enabled = false;
                updateClockTimer.Enabled = true;
            }
            else
            {
                updateClockTimer.Enabled = false;
                datePicker.Enabled = true;
                timePicker.Enabled = true;
            }
        }

        /// <summary>
        /// A count outside the editor range is held at the nearer bound. The gauge type check runs
        /// here too, since ValueChanged does not fire when the count is unchanged.
        /// </summary>
        private void setNumberOfPermanents(uint numberOfPermanents)
        {
            if (numberOfPermanents > permanentsEdit.Maximum)
            {
                permanentsEdit.Value = permanentsEdit.Maximum;
            }
            else if (numberOfPermanents < permanentsEdit.Minimum)
            {
                permanentsEdit.Value = permanentsEdit.Minimum;
            }
            else
            {
                permanentsEdit.Value = numberOfPermanents;
            }

            piezoQuartzDeviceCheck();
        }

        /// <summary>
        /// Setting Checked from code raises no Click, so the channel grids are enabled here the way
        /// fourToTwentyCheckBox1_Click does it.
        /// </summary>
        private void setConnectedDevices(SAUSettings deviceSettings)
        {
            // The second slave check boxes follow through their CheckedChanged handlers.
            slave1CheckBox1.Checked = deviceSettings.slave1;
            slave2CheckBox1.Checked = deviceSettings.slave2;
            externalGaugeCheckBox.Checked = deviceSettings.externalTelemetry1;
            fourToTwentyCheckBox1.Checked = deviceSettings.fourToTwentyModule1;
            fourToTwentyCheckBox2.Checked = deviceSettings.fourToTwentyModule2;

            setSelectedChannelsGrid1EnabledState(fourToTwentyCheckBox1.Checked);
            setSelectedChannelsGrid2EnabledState(fourToTwentyCheckBox2.Checked);
        }

        /// <summary>
        /// Unit lists are set by position (pressure psi 0, kPa 1, bar 2; temperature Celsius 0,
        /// Fahrenheit 1; acceleration m/s² 0, g 1) and only when the unit offers the measurement,
        /// since otherwise the list is empty.
        /// </summary>
        private void setUserCoilSettings(SAUSettings deviceSettings)
        {
            if (mainFormInstance.connectedSAU.Measurements_Pressure == true)
            {
                if (deviceSettings.unitsPressure_Bar == true)
                {
                    pressureUnitsComboBox.SelectedIndex = 2;
                }
                else if (deviceSettings.unitsPressure_kPa == true)
                {
                    pressureUnitsComboBox.SelectedIndex = 1;
                }
                else
                {
                    pressureUnitsComboBox.SelectedIndex = 0;
                }
            }

            if (mainFormInstance.connectedSAU.Measurements_Temperature == true)
            {
                if (deviceSettings.unitsTemperature_Fahrenheit == true)
                {
                    temperatureUnitsComboBox.SelectedIndex = 1;
                }
                else
                {
                    temperatureUnitsComboBox.SelectedIndex = 0;
                }
            }

            if (mainFormInstance.connectedSAU.Measurements_Acceleration == true)
            {
                if (deviceSettings.unitsAcceleration_g == true)
                {
                    accelerationUnitsComboBox.SelectedIndex = 1;
                }
                else
                {
                    accelerationUnitsComboBox.SelectedIndex = 0;
                }
            }

            recordOnCheckBox.Checked = deviceSettings.recordOn;
            displayAlwaysOnCheckBox.Checked = deviceSettings.displayToggle;
            logRawCountsCheckBox.Checked = deviceSettings.logRawCounts;
            logSystemVoltsCheckBox.Checked = deviceSettings.logSystemVolts;
            impliedDecimalCheckBox.Checked = deviceSettings.impliedDecimal;
            impliedDecimalOneZeroPlaceCheckBox.Checked = deviceSettings.impliedDecimalOneZeroPlace;
            serialNumberFilteringCheckBox.Checked = deviceSettings.enableGaugeSerialNumberFilter;
            lockScadaCheckBox.Checked = deviceSettings.enableScadaLock;

            // The gauge type is shown only where piezoQuartzDeviceCheck allows a choice: one
            // permanent on a unit that offers it. A piezo gauge is the standard radio button.
            if (mainFormInstance.connectedSAU.PiezoQuartzSelection_UI && (Convert.ToInt16(permanentsEdit.Value) == 1))
            {
                standardGaugeRadioButton.Checked = deviceSettings.piezoGauge;
                quartzSingleGaugeRadioButton.Checked = !deviceSettings.piezoGauge;
            }
        }

        /// <summary>
        /// Both rate lists show the same rate.
        /// </summary>
        private void setSampleRate(SAUSettings deviceSettings)
        {
            sampleRateComboBox.SelectedIndex = getSampleRateSelectedIndex(deviceSettings.sampleRate);
            deviceSetupSampleRateComboBox.SelectedIndex = getSampleRateSelectedIndex(deviceSettings.sampleRate);
        }

        /// <summary>
        /// A password outside the editor range is held at the nearer bound.
        /// </summary>
        private void setPassword(SAUSettings deviceSettings)
        {
            passwordCheckBox.Checked = deviceSettings.enablePassword;
            passwordEdit.Value = Math.Max(passwordEdit.Minimum, Math.Min(passwordEdit.Maximum, deviceSettings.password));

            // CheckedChanged does not fire when the box keeps its state, so the editor state is
            // set here as well.
            enabledPasswordCheck();
        }

        private void setRawCountFilter(SAUSettings deviceSettings)
        {
            rawCountFilterCheckBox.Checked = deviceSettings.enableRawFilter;
            pressureLowRawCountFilterEdit.Value = Math.Max(pressureLowRawCountFilterEdit.Minimum, Math.Min(pressureLowRawCountFilterEdit.Maximum, deviceSettings.rawPressureFilterLow));
            pressureHighRawCountFilterEdit.Value = Math.Max(pressureHighRawCountFilterEdit.Minimum, Math.Min(pressureHighRawCountFilterEdit.Maximum, deviceSettings.rawPressureFilterHigh));
            temperatureLowRawCountFilterEdit.Value = Math.Max(temperatureLowRawCountFilterEdit.Minimum, Math.Min(temperatureLowRawCountFilterEdit.Maximum, deviceSettings.rawTemperatureFilterLow));
            temperatureHighRawCountFilterEdit.Value = Math.Max(temperatureHighRawCountFilterEdit.Minimum, Math.Min(temperatureHighRawCountFilterEdit.Maximum, deviceSettings.rawTemperatureFilterHigh));

            rawCountFilterCheck();
        }

        private void setDataSubstitute(SAUSettings deviceSettings)
        {
            enableDataSubstituteCheckBox.Checked = deviceSettings.enableDataSubstitute;
            pressureSubstituteEdit.Value = Math.Max(pressureSubstituteEdit.Minimum, Math.Min(pressureSubstituteEdit.Maximum, Convert.ToDecimal(deviceSettings.pressureSubstitute)));
            temperatureSubstituteEdit.Value = Math.Max(temperatureSubstituteEdit.Minimum, Math.Min(temperatureSubstituteEdit.Maximum, Convert.ToDecimal(deviceSettings.temperatureSubstitute)));
            numberOfSubstituesEdit.Value = Math.Max(numberOfSubstituesEdit.Minimum, Math.Min(numberOfSubstituesEdit.Maximum, deviceSettings.numberOfSubstituedSamples));

            dataSubstituteCheckBox();
        }

        /// <summary>
        /// Returns the rate in seconds for a position in the rate lists built by applyLanguageText,
        /// held within the unit's sampling range. For example a unit with a 5 second minimum gets
        /// 5 for "1 sec". A position outside the list gives the minimum.
        /// </summary>
        private uint getSelectedSampleRate(int index)
        {
            uint sampleRate;

            switch (index)
            {
                case 0:     // 1 sec
                    sampleRate = 1;
                    break;
                case 1:     // 2 sec
                    sampleRate = 2;
                    break;
                case 2:     // 5 sec
                    sampleRate = 5;
                    break;
                case 3:     // 10 sec
                    sampleRate = 10;
                    break;
                case 4:     // 20 sec
                    sampleRate = 20;
                    break;
                case 5:     // 30 sec
                    sampleRate = 30;
                    break;
                case 6:     // 1 min
                    sampleRate = 60;
                    break;
                case 7:     // 5 min
                    sampleRate = 300;
                    break;
                case 8:     // 10 min
                    sampleRate = 600;
                    break;
                case 9:     // 30 min
                    sampleRate = 1800;
                    break;
                case 10:    // 60 min
                    sampleRate = 3600;
                    break;
                default:
                    sampleRate = mainFormInstance.connectedSAU.MinimumSamplingRate;
                    break;
            }

            if (sampleRate < mainFormInstance.connectedSAU.MinimumSamplingRate)
            {
                sampleRate = mainFormInstance.connectedSAU.MinimumSamplingRate;
            }
            else if (sampleRate > mainFormInstance.connectedSAU.MaximumSamplingRate)
            {
                sampleRate = mainFormInstance.connectedSAU.MaximumSamplingRate;
            }

            return sampleRate;
        }

        /// <summary>
        /// Returns the position of the shortest listed rate that is not shorter than the given rate
        /// (in seconds) once it is held within the unit's sampling range; past 60 min gives the
        /// last position. For example 15 seconds shows as "20 sec".
        /// </summary>
        private int getSampleRateSelectedIndex(uint sampleRate)
        {
            if (sampleRate < mainFormInstance.connectedSAU.MinimumSamplingRate)
            {
                sampleRate = mainFormInstance.connectedSAU.MinimumSamplingRate;
            }
            else if (sampleRate > mainFormInstance.connectedSAU.MaximumSamplingRate)
            {
                sampleRate = mainFormInstance.connectedSAU.MaximumSamplingRate;
            }

            if (sampleRate <= 1)
                return 0;
            else if (sampleRate <= 2)
                return 1;
            else if (sampleRate <= 5)
                return 2;
            else if (sampleRate <= 10)
                return 3;
            else if (sampleRate <= 20)
                return 4;
            else if (sampleRate <= 30)
                return 5;
            else if (sampleRate <= 60)
                return 6;
            else if (sampleRate <= 300)
                return 7;
            else if (sampleRate <= 600)
                return 8;
            else if (sampleRate <= 1800)
                return 9;
            else
                return 10;
        }

        private void enabledPasswordCheck()
        {
            passwordEdit.Enabled = passwordCheckBox.Checked;
        }

        private void rawCountFilterCheck()
        {
            pressureLowRawCountFilterEdit.Enabled = rawCountFilterCheckBox.Checked;
            pressureHighRawCountFilterEdit.Enabled = rawCountFilterCheckBox.Checked;
            temperatureLowRawCountFilterEdit.Enabled = rawCountFilterCheckBox.Checked;
            temperatureHighRawCountFilterEdit.Enabled = rawCountFilterCheckBox.Checked;
        }

        private void dataSubstituteCheckBox()
        {
            pressureSubstituteEdit.Enabled = enableDataSubstituteCheckBox.Checked;
            temperatureSubstituteEdit.Enabled = enableDataSubstituteCheckBox.Checked;
            numberOfSubstituesEdit.Enabled = enableDataSubstituteCheckBox.Checked;
        }
    }
}
