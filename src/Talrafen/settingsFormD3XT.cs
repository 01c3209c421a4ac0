/*
 * Drives a settings window for the connected device, reached through the owning main form's
 * connectedSAU, and keeps a snapshot of the values last loaded or written so it can tell on close
 * whether anything changed. A list box on the left picks which of up to five stacked panels is
 * visible: settings, advanced, gauge programming, gain and voltage, and a super-user device setup.
 * initialize fills the controls from a SAUSettings object and then takes the snapshot with
 * prepareDeviceSettings, which reads every control back into a new SAUSettings. Writes to the
 * device go through connectedSAU, with the main form's controls disabled around each call and its
 * status strip reporting the result. The gauge table holds four rows whose cells are checked,
 * clamped and recoloured as they are edited, and settings can be exported to XML and text files or
 * imported from XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Talrafen
{
    public partial class settingsFormD3XT : Form
    {
        /// <summary>
        /// Used only by the key filter, to count decimal separators already typed in the grid's
        /// text editor.
        /// </summary>
        commonUtils myCommonUtils = new commonUtils();

        /// <summary>
        /// Owning main form; it supplies the connected device, the theme colours and images, the
        /// fonts, the super-user flag and the status strip used throughout.
        /// </summary>
        private mainForm mainFormInstance;
        /// <summary>
        /// Snapshot of the control values last loaded or written. Closing compares it with a fresh
        /// prepareDeviceSettings result to decide whether to offer to save.
        /// </summary>
        private SAUSettings settingsState;
        /// <summary>
        /// Previous accepted values of the two range edits. The ValueChanged handlers compare
        /// against them to tell an increment from a decrement.
        /// </summary>
        private decimal programVoltageLow_Backup;
        private decimal programVoltageHigh_Backup;

        /******************************
         ****    CONSTRUCTORS      ****
         ******************************/

        public settingsFormD3XT(mainForm mainFormInstance)
            : base()
        {
            // The controls must exist before the main form reference is stored and the language
            // text is applied.
            this.InitializeComponent();

            // applyLanguageText reads SuperUser from this instance, so the field must be set
            // before that call.
            this.mainFormInstance = mainFormInstance;
            this.Owner = (Form)mainFormInstance;

            // Fills the settings list box here, in the constructor, before Load restores its saved
            // selection index.
            this.applyLanguageText();
        }

        /// <summary>
        /// On load, sets the size and theme, restores the window position and panel selection, sets
        /// fonts and default programming values, and then takes an initial snapshot.
        /// </summary>
        private void settingsFormD3XT_Load(object sender, EventArgs e)
        {
            // The designer places the panels side by side over a much larger client area.
            // Shrinking the form here and stacking the panels below leaves room for just one panel
            // beside the list.
            this.setSize();
            this.applyTheme();

            // Restoring the list box index raises SelectedIndexChanged, which shows the matching
            // panel.
            this.getSettings();

            this.applyFont();

            /* Set the calibration date to the current date and time */
            try
            {
                // The picker rejects values outside its MinDate and MaxDate. In that case it falls
                // back to MinDate instead of failing the load.
                calibrationDateTimePicker.Value = DateTime.Now;
            }
            catch (ArgumentOutOfRangeException)
            {
                calibrationDateTimePicker.Value = calibrationDateTimePicker.MinDate;
            }

            /* Prepare the form for displaying the settings */
            this.Text = languageResource.str_D3XTSettings;

            // Every panel is moved to the same spot, so displaySettings only has to toggle Visible
            // to switch between them.
            D3XTSettingsPanel.Top = 0;
            gainVoltageSettingsPanel.Top = 0;
            programmingPanel.Top = 0;
            advancedSettingsPanel.Top = 0;
            deviceSetupPanel.Top = 0;

            D3XTSettingsPanel.Left = 145;
            gainVoltageSettingsPanel.Left = 145;
            programmingPanel.Left = 145;
            advancedSettingsPanel.Left = 145;
            deviceSetupPanel.Left = 145;

            // The low edit's Minimum is the designer default of 0 and the high edit's Maximum is
            // 40. Setting them raises the ValueChanged handlers, which also set each edit's limit
            // from the other.
            voltageRangeLowEdit.Value = voltageRangeLowEdit.Minimum; //Set the Low Range programming seed to its minimum
            voltageRangeHighEdit.Value = voltageRangeHighEdit.Maximum; //Set the High Range programming seed to its maximum

            // The backups are taken after the seeding so the first user step is compared with the
            // seeded values.
            programVoltageLow_Backup = voltageRangeLowEdit.Value; //Set the low range backup for increment/decrement computation
            programVoltageHigh_Backup = voltageRangeHighEdit.Value; //Set the high range backup for increment/decrement computation

            //Initialize the settings state
            this.settingsState = this.prepareDeviceSettings();

            // The calibration rack compatibility mode can only be chosen by a super user. Others
            // can still see it checked if the device reports it.
            if (mainFormInstance.SuperUser == true)
            {
                calibrationRackRadioButton.Enabled = true;
            }
            else
            {
                calibrationRackRadioButton.Enabled = false;
            }
        }

        /*********************
         ***   FUNCTIONS   ***
         *********************/
        private void setSize()
        {
            // Sets the compact size that shows the list box, one stacked panel and the bottom
            // buttons.
            this.Width = 615;
            this.Height = 495;
        }

        /// <summary>
        /// Replaces the designer's text with localized strings and rebuilds the list box and
        /// gauge-type items. The list order fixes the indices that displaySettings and getSettings
        /// rely on.
        /// </summary>
        public void applyLanguageText()
        {
            //Four main form buttons
            okBtn.Text = languageResource.str_OK;
            applyBtn.Text = languageResource.str_Apply;
            VDMAProgramBtn.Text = languageResource.str_Program;
            TDMAProgramBtn.Text = languageResource.str_Program;
            factoryResetBtn.Text = languageResource.str_FactorReset;
            setupBtn.Text = languageResource.str_Setup;
            exportBtn.Text = languageResource.str_Export;
            importBtn.Text = languageResource.str_Import;

            ////Labels
            currentModbusAddressLbl.Text = languageResource.str_CurrentModbusAddress;
            newModbusAddressLbl.Text = languageResource.str_NewModbusAddress;

            serialNumberLbl.Text = languageResource.str_SerialNumber + ":";
            calibrationDateLbl.Text = languageResource.str_CalibrationDate + ":";
            lowRangeLbl.Text = languageResource.str_LowRange + ":";
            highRangeLbl.Text = languageResource.str_HighRange + ":";
            gaugeSilentTimeoutLbl.Text = languageResource.str_GaugeSilenceTimeout + ":";
            secondsLabel.Text = "(" + languageResource.str_Seconds + ")";
            deviceSetupSerialNumberLbl.Text = languageResource.str_SerialNumber + ":";
            deviceSetupModbusAddressLbl.Text = languageResource.str_ModbusAddress + ":";

            timeSlotUnits.Text = "(" + languageResource.str_MillisecondsAbbrivated + ")";
            pulseHeightUnits.Text = "(" + languageResource.str_VoltsAbbrivated + ")";
            timeSlotLbl.Text = languageResource.str_TimeSlot + ":";
            timeSlotWidth.Text = languageResource.str_TimeSlotWidth + ":";
            pulseHeightLbl.Text = languageResource.str_PulseHeight + ":";
            lowPowerModeCheckBox.Text = languageResource.str_LowPowerMode;
            ////GroupBoxes
            deviceSettingsGroupBox.Text = languageResource.str_D3XTSettings;
            advancedSettingsGroupBox.Text = languageResource.str_AdvancedSettings;
            programmingGroupBox.Text = languageResource.str_Programming;
            gainVoltageGroupBox.Text = languageResource.str_GainVoltageSettings;
            deviceSetupGroupBox.Text = languageResource.str_DeviceSetup;
            unitsGroupBox.Text = languageResource.str_UnitsOfMeasure;
            pressureGroupBox.Text = languageResource.str_Pressure;
            temperatureGroupBox.Text = languageResource.str_Temperature;
            modbusAddressGroupBox.Text = languageResource.str_ModbusAddress;
            communicationGroupBox.Text = languageResource.str_Communication;
            serialModeGroupBox.Text = languageResource.str_SerialMode;
            speedGroupBox.Text = languageResource.str_Speed;
            compatabilityModeGroupBox.Text = languageResource.str_CompatibilityMode;

            ////Checkboxes
            serialNumberFilteringCheckBox.Text = languageResource.str_SerialNumberFiltering;
            automaticGainControlCheckBox.Text = languageResource.str_AutomaticGainControl;
            RS232WriteLockCheckBox.Text = languageResource.str_RS232_485WriteLock;
            USBWriteLockCheckBox.Text = languageResource.str_USBWriteLock;

            ////Radio Buttons
            bps9600RadioButton.Text = languageResource.str_USBWriteLock;
            psiRadioButton.Text = languageResource.str_psi;
            kPaRadioButton.Text = languageResource.str_kPa;
            barRadioButton.Text = languageResource.str_Bar;
            celsiusRadioButton.Text = languageResource.str_Celsius;
            fahrenheitRadioButton.Text = languageResource.str_Fahrenheit;
            rs232RadioButton.Text = languageResource.str_RS232;
            rs485RadioButton.Text = languageResource.str_RS485;
            bps9600RadioButton.Text = languageResource.str_9600Bps;
            bps19200RadioButton.Text = languageResource.str_19200Bps;
            bps38400RadioButton.Text = languageResource.str_38400Bps;
            d3xRadioButton.Text = Device_Classes.deviceResource.deviceIDName_192;
            d2xtRadioButton.Text = Device_Classes.deviceResource.deviceD2XT;
            calibrationRackRadioButton.Text = Device_Classes.deviceResource.deviceCalibrationRack;
            noneRadioButton.Text = languageResource.str_None;

            //Setting List Box
            settingslistBox.Items.Clear();
            // Index order matters: 0 settings, 1 advanced, 2 programming, 3 gain and voltage, 4
            // device setup.
            settingslistBox.Items.Add(languageResource.str_D3XTSettings);
            settingslistBox.Items.Add(languageResource.str_AdvancedSettings);
            settingslistBox.Items.Add(languageResource.str_Programming);
            settingslistBox.Items.Add(languageResource.str_GainVoltageSettings);
            // Device Setup becomes index 4 only for a super user. For other users the list has
            // four entries, which getSettings accounts for.
            if (mainFormInstance.SuperUser == true)
            {
                settingslistBox.Items.Add(languageResource.str_DeviceSetup);
            }

            //Data Grid View
            toolTypeColumn.Items.Clear();
            // The combo items are the exact strings that refreshVoltageGainTable writes into
            // column 0 and that the colour and validation code compare against, so these lists
            // must stay in step.
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_164);
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_165);
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_166);
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_170);
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_213);
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_162);
            toolTypeColumn.Items.Add(Device_Classes.deviceResource.deviceIDPrefix_163);

            // Any and Empty are the two special row types. Empty clears and locks a row, and Any
            // locks the serial number to 65535.
            toolTypeColumn.Items.Add(Device_Classes.deviceLanguageResource.str_Any);
            toolTypeColumn.Items.Add(Device_Classes.deviceLanguageResource.str_Empty);

            toolTypeColumn.HeaderText = languageResource.str_Gauge;
            serialNumberColumn.HeaderText = languageResource.str_SerialNumber;
            gainColumn.HeaderText = languageResource.str_Gain;
            gainAdjustColumn.HeaderText = languageResource.str_Gain + " (+/-)";
        }

        /// <summary>
        /// Gives the value-bearing labels and edits the main form's label font.
        /// </summary>
        public void applyFont()
        {
            modbusAddressLbl.Font = mainFormInstance.LabelFont;
            serialNumberEdit.Font = mainFormInstance.LabelFont;
            voltageRangeLowEdit.Font = mainFormInstance.LabelFont;
            voltageRangeHighEdit.Font = mainFormInstance.LabelFont;
            timeSlotEdit.Font = mainFormInstance.LabelFont;
            pulseHeightEdit.Font = mainFormInstance.LabelFont;
            timeSlotWidthEdit.Font = mainFormInstance.LabelFont;
            newModbusAddressEdit.Font = mainFormInstance.LabelFont;
            silenceTimeOutEdit.Font = mainFormInstance.LabelFont;
            deviceSetupSerialNumberEdit.Font = mainFormInstance.LabelFont;
            deviceSetupModbusAddressEdit.Font = mainFormInstance.LabelFont;
        }

        /// <summary>
        /// Copies the main form's debug theme onto the form: background images, button images and
        /// text colours, label colours and the grid's cell styles.
        /// </summary>
        public void applyTheme()
        {
            //Set the form theme
            this.BackgroundImage = mainFormInstance.DebugFormBackground;

            //Set the tab pages theme
            VDMATabPage.BackgroundImage = mainFormInstance.DebugFormBackground;
            TDMATabPage.BackgroundImage = mainFormInstance.DebugFormBackground;

            //Set the buttons theme
            VDMAProgramBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            TDMAProgramBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            exportBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            okBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            applyBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            factoryResetBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            importBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            setupBtn.BackgroundImage = mainFormInstance.DebugButtonImage;

            //Set the button text theme
            VDMAProgramBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            TDMAProgramBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            exportBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            okBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            applyBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            factoryResetBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            importBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            setupBtn.ForeColor = mainFormInstance.DebugButtonTextColor;

            //Set the edit theme
            settingslistBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            voltageRangeLowEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            voltageRangeHighEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            serialNumberEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            newModbusAddressEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            silenceTimeOutEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            deviceSetupSerialNumberEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            deviceSetupModbusAddressEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;

            //Set the groupbox theme
            programmingGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            gainVoltageGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            advancedSettingsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;

            //Set the radio button theme
            VDMAGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            lowRangeLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            highRangeLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            serialNumberLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            calibrationDateLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            unitsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            pressureGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            temperatureGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            psiRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            kPaRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            barRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            celsiusRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            fahrenheitRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            kelvinRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            serialNumberFilteringCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            RS232WriteLockCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            USBWriteLockCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            automaticGainControlCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            communicationGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            serialModeGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            speedGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            rs232RadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            rs485RadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            bps9600RadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            bps19200RadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            bps38400RadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            modbusAddressGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            currentModbusAddressLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            newModbusAddressLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            compatabilityModeGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            noneRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            d3xRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            d2xtRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            calibrationRackRadioButton.ForeColor = mainFormInstance.DebugLabelTextColor;
            gaugeSilentTimeoutLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            secondsLabel.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupSerialNumberLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            deviceSetupModbusAddressLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            lowPowerModeCheckBox.ForeColor = mainFormInstance.DebugLabelTextColor;

            //Set the data grid view theme
            voltageGainGrid.DefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            // The primary and alternate colours set here are the same ones the per-cell styles
            // reuse, keyed on row parity.
            voltageGainGrid.DefaultCellStyle.BackColor = mainFormInstance.TablePrimaryColor;
            voltageGainGrid.DefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            voltageGainGrid.DefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            voltageGainGrid.AlternatingRowsDefaultCellStyle.BackColor = mainFormInstance.TableAlternateColor;
            voltageGainGrid.RowsDefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            voltageGainGrid.RowsDefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            voltageGainGrid.RowsDefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            voltageGainGrid.RowsDefaultCellStyle.BackColor = mainFormInstance.TablePrimaryColor;
        }

        /// <summary>
        /// Builds a new SAUSettings purely from the current control states, sized by the device's
        /// internal gauge count. It is used for snapshots, writes and exports, so it never reads
        /// from the device itself.
        /// </summary>
        private SAUSettings prepareDeviceSettings()
        {
            // Every call creates a fresh object, so a snapshot held in settingsState is not
            // changed by later edits.
            SAUSettings deviceSettings = new SAUSettings(mainFormInstance.connectedSAU.MaximumInternalGauges);

            //Retreive Units
            deviceSettings.unitsPressure_Bar = barRadioButton.Checked;
            deviceSettings.unitsPressure_kPa = kPaRadioButton.Checked;
            deviceSettings.unitsPressure_PSI = psiRadioButton.Checked;
            deviceSettings.unitsTemperature_Celsius = celsiusRadioButton.Checked;
            deviceSettings.unitsTemperature_Fahrenheit = fahrenheitRadioButton.Checked;
            deviceSettings.unitsTemperature_Kelvin = kelvinRadioButton.Checked;

            //Retreive lock/filter var
            deviceSettings.enableGaugeSerialNumberFilter = serialNumberFilteringCheckBox.Checked;
            deviceSettings.RS232WriteLock = RS232WriteLockCheckBox.Checked;
            deviceSettings.USBWriteLock = USBWriteLockCheckBox.Checked;

            //Retreive automatic gain
            deviceSettings.disableAutomaticGainControl = !automaticGainControlCheckBox.Checked;

            //Retreive settings for serialModeSelect
            if (rs232RadioButton.Checked == true)
            {
                // When neither serial mode button is checked, serialModeSelect is left as the new
                // object sets it. The baud rate below works the same way.
                deviceSettings.serialModeSelect = 0;
            }
            else if (rs485RadioButton.Checked == true)
            {
                deviceSettings.serialModeSelect = 1;
            }

            //Retreive settings for serialBaudRate
            if (bps9600RadioButton.Checked == true)
            {
                deviceSettings.serialBaudRate = 9600;
            }
            else if (bps19200RadioButton.Checked == true)
            {
                deviceSettings.serialBaudRate = 19200;
            }
            else if (bps38400RadioButton.Checked == true)
            {
                deviceSettings.serialBaudRate = 38400;
            }

            //Now retreive the modbus address
            deviceSettings.newModbusAddress = Convert.ToUInt16(newModbusAddressEdit.Value);
            // Seconds become thousandths with the fraction dropped by conversion, for example 1.50
            // gives 1500.
            deviceSettings.silenceTimeout = Convert.ToUInt32(silenceTimeOutEdit.Value * 1000);
            // The device-setup edit is the source of the device serial number, so a device-setup
            // value still waiting to be applied goes out with Apply too.
            deviceSettings.deviceSerialNumber_int = Convert.ToUInt32(deviceSetupSerialNumberEdit.Value);


            // The codes are 0 None, 1 D2XT, 2 D3X and 3 Calibration Rack. setCompatabilityMode
            // maps them back the same way.
            if (noneRadioButton.Checked == true)
            {
                deviceSettings.compatabilityMode = 0;
            }
            else if (d2xtRadioButton.Checked == true)
            {
                deviceSettings.compatabilityMode = 1;
            }
            else if (d3xRadioButton.Checked == true)
            {
                deviceSettings.compatabilityMode = 2;
            }
            else if (calibrationRackRadioButton.Checked == true)
            {
                deviceSettings.compatabilityMode = 3;
            }
            else
            {
                // With no button checked, the mode falls back to 0, the same as None.
                deviceSettings.compatabilityMode = 0;
            }

            //Now retreive the gauge settings from the table
            for (int i = 0; i < voltageGainGrid.RowCount; i++)
            {
                // Appends one device per grid row with the row's type text, then fills the newest
                // node, found at ListSize - 1. Each field is parsed on its own, so one bad cell
                // only zeroes that field.
                deviceSettings.toolSetupDeviceList.insertDevice(1, Convert.ToString(voltageGainGrid[0, i].Value));
                try
                {
                    // A blank cell stores 0. A value that fails to parse, including a negative
                    // number, is caught and also stores 0.
                    if (Convert.ToString(voltageGainGrid[1, i].Value) == "")
                    {
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).serialNumber = 0;
                    }
                    else
                    {
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).serialNumber = Convert.ToUInt32(voltageGainGrid[1, i].Value);
                    }
                }
                catch
                {
                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).serialNumber = 0;
                }

                try
                {
                    if (Convert.ToString(voltageGainGrid[2, i].Value) == "")
                    {
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).nominalVoltage = 0;
                    }
                    else
                    {
                        // The grid shows the voltage with two decimals and the list stores it
                        // scaled by 1000, so "7.25" becomes 7250. refreshVoltageGainTable divides
                        // by 1000 again.
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).nominalVoltage = Convert.ToDouble(voltageGainGrid[2, i].Value) * 1000;
                    }
                }
                catch
                {
                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).nominalVoltage = 0;
                }

                try
                {
                    if (Convert.ToString(voltageGainGrid[3, i].Value) == "")
                    {
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).gain = 0;
                    }
                    else
                    {
                        // Parsed as a decimal and truncated toward zero before the unsigned
                        // conversion, so "12.9" gives 12, while "-3" overflows and the catch
                        // stores 0.
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).gain = Convert.ToUInt32(Math.Truncate(Convert.ToDecimal(voltageGainGrid[3, i].Value)));
                    }
                }
                catch
                {
                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).gain = 0;
                }

                try
                {
                    if (Convert.ToString(voltageGainGrid[4, i].Value) == "")
                    {
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).maxGainAdjust = 0;
                    }
                    else
                    {
                        // The Gain (+/-) column is read even while it is hidden, so its last value
                        // is kept when automatic gain control is off.
                        deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).maxGainAdjust = Convert.ToUInt32(Math.Truncate(Convert.ToDecimal(voltageGainGrid[4, i].Value)));
                    }
                }
                catch
                {
                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).maxGainAdjust = 0;
                }
            }

            return deviceSettings;
        }

        /// <summary>
        /// Returns true only if the units, Modbus address, gain control, both write locks,
        /// compatibility mode, serial-number filter, serial mode and baud rate all match. Only
        /// these fields are compared. The gauge table, silence timeout and serial number are not,
        /// so a change limited to them counts as a match.
        /// </summary>
        private bool compareSettingStates(SAUSettings state1, SAUSettings state2)
        {
            // Starts false and becomes true only when all three nested conditions hold.
            bool settingsMatch = false;

            if ((state1.unitsPressure_Bar == state2.unitsPressure_Bar) &&
                (state1.unitsPressure_kPa == state2.unitsPressure_kPa) &&
                (state1.unitsPressure_PSI == state2.unitsPressure_PSI) &&
                (state1.unitsTemperature_Celsius == state2.unitsTemperature_Celsius) &&
                (state1.unitsTemperature_Fahrenheit == state2.unitsTemperature_Fahrenheit) &&
                (state1.unitsTemperature_Kelvin == state2.unitsTemperature_Kelvin))
            {
                if ((state1.newModbusAddress == state2.newModbusAddress) &&
                    (state1.disableAutomaticGainControl == state2.disableAutomaticGainControl) &&
                    (state1.USBWriteLock == state2.USBWriteLock) &&
                    (state1.RS232WriteLock == state2.RS232WriteLock) &&
                    (state1.compatabilityMode == state2.compatabilityMode) &&
                    (state1.enableGaugeSerialNumberFilter == state2.enableGaugeSerialNumberFilter) &&
                    (state1.serialModeSelect == state2.serialModeSelect))
                {
                    if (state1.serialBaudRate == state2.serialBaudRate)
                    {
                        settingsMatch = true;
                    }
                }
            }

            return settingsMatch;
        }

        /// <summary>
        /// Shows exactly one panel for each list index from 0 to 4. With no selection, -1, no case
        /// matches and visibility is left as it was.
        /// </summary>
        private void displaySettings()
        {
            switch (settingslistBox.SelectedIndex)
            {
                case 0://D3XT Settings
                    D3XTSettingsPanel.Visible = true;
                    gainVoltageSettingsPanel.Visible = false;
                    programmingPanel.Visible = false;
                    advancedSettingsPanel.Visible = false;
                    deviceSetupPanel.Visible = false;
                    break;
                case 1://Advanced Settings
                    D3XTSettingsPanel.Visible = false;
                    gainVoltageSettingsPanel.Visible = false;
                    programmingPanel.Visible = false;
                    advancedSettingsPanel.Visible = true;
                    deviceSetupPanel.Visible = false;
                    break;
                case 2://Programming
                    D3XTSettingsPanel.Visible = false;
                    gainVoltageSettingsPanel.Visible = false;
                    programmingPanel.Visible = true;
                    advancedSettingsPanel.Visible = false;
                    deviceSetupPanel.Visible = false;
                    break;
                case 3://Gain Voltage Settings
                    D3XTSettingsPanel.Visible = false;
                    gainVoltageSettingsPanel.Visible = true;
                    programmingPanel.Visible = false;
                    advancedSettingsPanel.Visible = false;
                    deviceSetupPanel.Visible = false;
                    break;
                case 4://Device Setup
                    D3XTSettingsPanel.Visible = false;
                    gainVoltageSettingsPanel.Visible = false;
                    programmingPanel.Visible = false;
                    advancedSettingsPanel.Visible = false;
                    deviceSetupPanel.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Restores the saved window position and panel selection from application settings. It
        /// runs during Load, after the list box has been filled in the constructor.
        /// </summary>
        private void getSettings()
        {
            /* First retreive the forms position */
            if ((Properties.Settings.Default.settings_settingsFormLeft < 0) ||
                (Properties.Settings.Default.settings_settingsFormTop < 0) ||
                (Properties.Settings.Default.settings_settingsFormLeft >= SystemInformation.VirtualScreen.Width) ||
                (Properties.Settings.Default.settings_settingsFormTop >= SystemInformation.VirtualScreen.Height))
            {
                // A saved position that is negative or lies past the virtual screen's width or
                // height resets the window to the top-left corner, so it cannot open out of sight.
                this.Left = 0;
                this.Top = 0;
            }
            else
            {
                this.Left = Properties.Settings.Default.settings_settingsFormLeft;
                this.Top = Properties.Settings.Default.settings_settingsFormTop;
            }
            // StartPosition is Manual in the designer, so the Left and Top set above are kept.
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;

            /* Next retreive the device setting selection index */
            if (Properties.Settings.Default.settings_D3XTSettingsSelectionIndex == 4)
            {
                // A saved index of 4 means Device Setup, which exists only for a super user. Other
                // users get index 3, the gain and voltage panel, instead.
                if (mainFormInstance.SuperUser == true)
                {
                    try
                    {
                        settingslistBox.SelectedIndex = Properties.Settings.Default.settings_D3XTSettingsSelectionIndex;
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
                        // Index 3 always exists in the four-entry list. The catch keeps index 0 as
                        // a last fallback.
                        settingslistBox.SelectedIndex = 3;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        settingslistBox.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                try
                {
                    // Any saved index the list cannot hold raises ArgumentOutOfRangeException and
                    // falls back to the first panel.
                    settingslistBox.SelectedIndex = Properties.Settings.Default.settings_D3XTSettingsSelectionIndex;
                }
                catch (ArgumentOutOfRangeException)
                {
                    settingslistBox.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Saves the window position, the selected panel and any directory already stored in the
        /// settings. Any failure while saving is ignored, so closing or exporting is never blocked
        /// by it.
        /// </summary>
        private void saveSettings()
        {
            try
            {
                // A minimized window does not report its normal position, so it is restored first
                // and the real Left and Top get saved.
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;

                // Positions off the virtual screen are saved as 0,0. This check uses greater-than,
                // while getSettings rejects values equal to the width or height too.
                if ((this.Left < 0) ||
                    (this.Top < 0) ||
                    (this.Left > SystemInformation.VirtualScreen.Width) ||
                    (this.Top > SystemInformation.VirtualScreen.Height))
                {
                    Properties.Settings.Default.settings_settingsFormLeft = 0;
                    Properties.Settings.Default.settings_settingsFormTop = 0;
                }
                else
                {
                    Properties.Settings.Default.settings_settingsFormLeft = this.Left;
                    Properties.Settings.Default.settings_settingsFormTop = this.Top;
                }

                // Saving -1, no selection, makes getSettings try index -1 on the next open.
                Properties.Settings.Default.settings_D3XTSettingsSelectionIndex = settingslistBox.SelectedIndex;

                /* Save the settings */
                Properties.Settings.Default.Save();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Enables the form's close box, the five group boxes and all program, OK, Apply, reset,
        /// export and import buttons. Each setter marshals to the UI thread if needed, so this can
        /// be called from another thread.
        /// </summary>
        public void enableControls()
        {
            setControlBoxEnabledState(true);
            setProgrammingGroupBoxEnabledState(true);
            setDeviceSettingsGroupBoxEnabledState(true);
            setGainVoltageGroupBoxEnabledState(true);
            setAdvancedSettingsGroupBoxEnabledState(true);
            setDeviceSetupGroupBoxEnabledState(true);
            setVDMAProgramBtnEnabledState(true);
            setTDMAProgramBtnEnabledState(true);
            setOkBtnEnabledState(true);
            setApplyBtnEnabledState(true);
            setFactoryResetBtnEnabledState(true);
            setExportBtnEnabledState(true);
            setImportBtnEnabledState(true);
        }

        /// <summary>
        /// Mirror of enableControls. Import uses the pair on this form, while device writes
        /// elsewhere disable the main form's controls instead.
        /// </summary>
        public void disableControls()
        {
            setControlBoxEnabledState(false);
            setProgrammingGroupBoxEnabledState(false);
            setDeviceSettingsGroupBoxEnabledState(false);
            setGainVoltageGroupBoxEnabledState(false);
            setAdvancedSettingsGroupBoxEnabledState(false);
            setDeviceSetupGroupBoxEnabledState(false);
            setVDMAProgramBtnEnabledState(false);
            setTDMAProgramBtnEnabledState(false);
            setOkBtnEnabledState(false);
            setApplyBtnEnabledState(false);
            setFactoryResetBtnEnabledState(false);
            setExportBtnEnabledState(false);
            setImportBtnEnabledState(false);
        }

        /// <summary>
        /// Toggling ControlBox hides the title-bar close button, so the window cannot be closed
        /// that way while controls are disabled.
        /// </summary>
        private void setControlBoxEnabledState(bool enabled)
        {
            // Every setter in this group follows the same pattern: when called off the UI thread
            // it re-invokes itself through Invoke, which blocks until the UI thread has applied
            // the value.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(this.setControlBoxEnabledState), new object[] { enabled });
            }
            else
            {
                this.ControlBox = enabled;
            }
        }

        private void setProgrammingGroupBoxEnabledState(bool enabled)
        {
            if (this.programmingGroupBox.InvokeRequired)
            {
                this.programmingGroupBox.Invoke(new Action<bool>(this.setProgrammingGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                this.programmingGroupBox.Enabled = enabled;
            }
        }

        private void setDeviceSettingsGroupBoxEnabledState(bool enabled)
        {
            if (this.deviceSettingsGroupBox.InvokeRequired)
            {
                this.deviceSettingsGroupBox.Invoke(new Action<bool>(this.setDeviceSettingsGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                this.deviceSettingsGroupBox.Enabled = enabled;
            }
        }

        private void setGainVoltageGroupBoxEnabledState(bool enabled)
        {
            if (this.gainVoltageGroupBox.InvokeRequired)
            {
                this.gainVoltageGroupBox.Invoke(new Action<bool>(this.setGainVoltageGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                this.gainVoltageGroupBox.Enabled = enabled;
            }
        }

        private void setAdvancedSettingsGroupBoxEnabledState(bool enabled)
        {
            if (this.advancedSettingsGroupBox.InvokeRequired)
            {
                this.advancedSettingsGroupBox.Invoke(new Action<bool>(this.setAdvancedSettingsGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                this.advancedSettingsGroupBox.Enabled = enabled;
            }
        }

        private void setDeviceSetupGroupBoxEnabledState(bool enabled)
        {
            if (this.deviceSetupGroupBox.InvokeRequired)
            {
                this.deviceSetupGroupBox.Invoke(new Action<bool>(this.setDeviceSetupGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                this.deviceSetupGroupBox.Enabled = enabled;
            }
        }

        private void setVDMAProgramBtnEnabledState(bool enabled)
        {
            if (this.VDMAProgramBtn.InvokeRequired)
            {
                this.VDMAProgramBtn.Invoke(new Action<bool>(this.setVDMAProgramBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.VDMAProgramBtn.Enabled = enabled;
            }
        }

        private void setTDMAProgramBtnEnabledState(bool enabled)
        {
            if (this.TDMAProgramBtn.InvokeRequired)
            {
                this.TDMAProgramBtn.Invoke(new Action<bool>(this.setTDMAProgramBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.TDMAProgramBtn.Enabled = enabled;
            }
        }

        private void setFactoryResetBtnEnabledState(bool enabled)
        {
            if (this.factoryResetBtn.InvokeRequired)
            {
                this.factoryResetBtn.Invoke(new Action<bool>(this.setFactoryResetBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.factoryResetBtn.Enabled = enabled;
            }
        }

        private void setApplyBtnEnabledState(bool enabled)
        {
            if (this.applyBtn.InvokeRequired)
            {
                this.applyBtn.Invoke(new Action<bool>(this.setApplyBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.applyBtn.Enabled = enabled;
            }
        }

        private void setOkBtnEnabledState(bool enabled)
        {
            if (this.okBtn.InvokeRequired)
            {
                this.okBtn.Invoke(new Action<bool>(this.setOkBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.okBtn.Enabled = enabled;
            }
        }

        private void setExportBtnEnabledState(bool enabled)
        {
            if (this.exportBtn.InvokeRequired)
            {
                this.exportBtn.Invoke(new Action<bool>(this.setExportBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.exportBtn.Enabled = enabled;
            }
        }

        private void setImportBtnEnabledState(bool enabled)
        {
            if (this.importBtn.InvokeRequired)
            {
                this.importBtn.Invoke(new Action<bool>(this.setImportBtnEnabledState), new object[] { enabled });
            }
            else
            {
                this.importBtn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Rebuilds the four gauge rows from a device list, mapping each DeviceID to its combo
        /// string and formatting the numbers. It then reapplies the row rules, colours and
        /// gain-adjust column visibility.
        /// </summary>
        private void refreshVoltageGainTable(deviceList myDeviceList)
        {
            // Setting the count to 0 first discards old rows and their per-cell ReadOnly and
            // Style, so each refresh starts from plain rows. The table always has exactly four
            // rows.
            voltageGainGrid.RowCount = 0;
            voltageGainGrid.RowCount = 4;

            try
            {
                for (int i = 0; i < voltageGainGrid.RowCount; i++)
                {
                    // A missing node shows as an Empty row with blank cells.
                    // updateVoltageGainTableColors later locks and greys those cells.
                    if (myDeviceList.getDeviceNode(i) == null)
                    {
                        voltageGainGrid[0, i].Value = Device_Classes.deviceLanguageResource.str_Empty;
                        voltageGainGrid[1, i].Value = "";
                        voltageGainGrid[2, i].Value = "";
                        voltageGainGrid[3, i].Value = "";
                        voltageGainGrid[4, i].Value = "";
                    }
                    else
                    {
                        // Each known ID maps to its prefix string from the device resources. These
                        // must match the combo items added in applyLanguageText.
                        switch (myDeviceList.getDeviceNode(i).DeviceID)
                        {
                            case 162:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_162;
                                break;
                            case 163:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_163;
                                break;
                            case 164:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_164;
                                break;
                            case 165:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_165;
                                break;
                            case 166:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_166;
                                break;
                            case 170:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_170;
                                break;
                            case 213:
                                voltageGainGrid[0, i].Value = Device_Classes.deviceResource.deviceIDPrefix_213;
                                break;
                            // ID 0 is shown as Empty.
                            case 0://0: Empty
                                voltageGainGrid[0, i].Value = Device_Classes.deviceLanguageResource.str_Empty;
                                break;

                            // Any ID not listed above is shown as Any, so unknown gauge types
                            // still appear and get the Any rules.
                            default://Any
                                voltageGainGrid[0, i].Value = Device_Classes.deviceLanguageResource.str_Any;
                                break;                            
                        }
                        voltageGainGrid[1, i].Value = myDeviceList.getDeviceNode(i).serialNumber;
                        // Divides the stored value by 1000 and shows two decimals, so 7250 appears
                        // as "7.25".
                        voltageGainGrid[2, i].Value = String.Format("{0:F2}", myDeviceList.getDeviceNode(i).nominalVoltage / 1000);
                        voltageGainGrid[3, i].Value = String.Format("{0:F0}", myDeviceList.getDeviceNode(i).gain);
                        voltageGainGrid[4, i].Value = String.Format("{0:F0}", myDeviceList.getDeviceNode(i).maxGainAdjust);
                    }
                }

                // Order matters: Empty has to be pushed down the rows before colours and read-only
                // flags are chosen from column 0.
                this.validateVoltageGainEntries();
                this.updateVoltageGainTableColors();
                this.updateAutomaticGainControlColumns();
                voltageGainGrid.RefreshEdit();
            }
            catch (ArgumentOutOfRangeException)
            {

            }
        }

        /// <summary>
        /// Pushes Empty downward: once a row is Empty, every row below it is set to Empty too. Rows
        /// EG, Empty, UG, HG become EG, Empty, Empty, Empty.
        /// </summary>
        private void validateVoltageGainEntries()
        {
            // Stops one row early because each step writes to the next row. Going top to bottom
            // lets a single pass carry Empty all the way down.
            for (int rowIndex = 0; rowIndex < voltageGainGrid.RowCount - 1; rowIndex++)
            {
                if (String.Compare(Convert.ToString(voltageGainGrid[0, rowIndex].Value), Device_Classes.deviceLanguageResource.str_Empty) == 0)
                {
                    // Writing a cell value raises CellValueChanged, which runs this validation and
                    // the colour update again for the changed cell.
                    voltageGainGrid[0, rowIndex + 1].Value = Device_Classes.deviceLanguageResource.str_Empty;
                }
            }
        }

        /// <summary>
        /// Sets ReadOnly and the style of columns 1 to 4 in every row from the row's type in column
        /// 0. Empty rows are cleared and greyed, Any rows have the serial number locked, and other
        /// rows are fully editable.
        /// </summary>
        private void updateVoltageGainTableColors()
        {
            DataGridViewCellStyle cellStyle;

            for (int i = 0; i < voltageGainGrid.RowCount; i++)
            {
                cellStyle = new DataGridViewCellStyle();

                // Empty rows lose their values as well as becoming read-only, so whatever was
                // typed is discarded once a row is switched to Empty.
                if (String.Compare(Convert.ToString(voltageGainGrid[0, i].Value), Device_Classes.deviceLanguageResource.str_Empty) == 0)
                {
                    for (int j = 1; j < voltageGainGrid.ColumnCount; j++)
                    {
                        voltageGainGrid[j, i].ReadOnly = true;
                        voltageGainGrid[j, i].Value = "";

                        cellStyle.BackColor = System.Drawing.Color.Gray;
                        cellStyle.ForeColor = System.Drawing.Color.Black;
                        cellStyle.SelectionBackColor = System.Drawing.Color.Gray;
                        cellStyle.SelectionForeColor = System.Drawing.Color.Black;
                        voltageGainGrid[j, i].Style = cellStyle;
                    }
                }
                else if (String.Compare(Convert.ToString(voltageGainGrid[0, i].Value), Device_Classes.deviceLanguageResource.str_Any) == 0)
                {
                    // An Any row's serial number is fixed at 65535 and cannot be edited. Voltage,
                    // gain and gain adjust stay editable.
                    voltageGainGrid[1, i].ReadOnly = true;

                    cellStyle.BackColor = System.Drawing.Color.Gray;
                    cellStyle.ForeColor = System.Drawing.Color.Black;
                    cellStyle.SelectionBackColor = System.Drawing.Color.Gray;
                    cellStyle.SelectionForeColor = System.Drawing.Color.Black;
                    voltageGainGrid[1, i].Style = cellStyle;

                    // This value is rewritten on every pass, so it stays 65535 even if something
                    // else changes it.
                    voltageGainGrid[1, i].Value = 65535;

                    for (int j = 2; j < voltageGainGrid.ColumnCount; j++)
                    {
                        cellStyle = new DataGridViewCellStyle();
                        
                        voltageGainGrid[j, i].ReadOnly = false;
                        // Even rows take the primary colour and odd rows the alternate, matching
                        // the grid's alternating row style.
                        if (i % 2 == 0)
                        { cellStyle.BackColor = mainFormInstance.TablePrimaryColor; }
                        else
                        { cellStyle.BackColor = mainFormInstance.TableAlternateColor; }

                        cellStyle.ForeColor = mainFormInstance.TableTextColor;
                        cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowColor;
                        cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
                        voltageGainGrid[j, i].Style = cellStyle;
                    }

                }
                else
                {
                    // For normal gauge types every data column is editable and coloured by row
                    // parity. This undoes the grey or locked state left from an earlier Empty or
                    // Any choice.
                    for (int j = 1; j < voltageGainGrid.ColumnCount; j++)
                    {
                        cellStyle = new DataGridViewCellStyle();

                        if (String.Compare(Convert.ToString(voltageGainGrid[0, i].Value), Device_Classes.deviceLanguageResource.str_Empty) != 0)
                        {
                            voltageGainGrid[j, i].ReadOnly = false;
                            if (i % 2 == 0)
                            { cellStyle.BackColor = mainFormInstance.TablePrimaryColor; }
                            else
                            { cellStyle.BackColor = mainFormInstance.TableAlternateColor; }

                            cellStyle.ForeColor = mainFormInstance.TableTextColor;
                            cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowColor;
                            cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
                        }

                        voltageGainGrid[j, i].Style = cellStyle;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the Gain (+/-) column only while automatic gain control is checked. The column's
        /// values stay in the grid either way.
        /// </summary>
        private void updateAutomaticGainControlColumns()
        {
            if (automaticGainControlCheckBox.Checked == true)
            {
                gainAdjustColumn.Visible = true;
            }
            else
            {
                gainAdjustColumn.Visible = false;
            }
        }

        /// <summary>
        /// Re-applies the row-type rules to one row, then clamps and reformats its four numeric
        /// cells to the connected device's limits. A cell that fails to parse is blanked.
        /// </summary>
        private void checkVoltageGainTableInput(int rowIndex)
        {
            // These starting values are overwritten by each parse below before they are used.
            double gaugeVoltage = mainFormInstance.connectedSAU.MinimumVoltage / 1000;
            uint gaugeSerialNumber = mainFormInstance.connectedSAU.MinimumSerialNumber;
            uint gaugeGain = mainFormInstance.connectedSAU.MinimumGain;

            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();

            // A negative row index is ignored, so nothing is done for it.
            if (rowIndex >= 0)
            {
                try
                {
                    // The same Empty, Any and normal styling as updateVoltageGainTableColors,
                    // limited to this row.
                    if (String.Compare(Convert.ToString(voltageGainGrid[0, rowIndex].Value), Device_Classes.deviceLanguageResource.str_Empty) == 0)
                    {
                        for (int j = 1; j < voltageGainGrid.ColumnCount; j++)
                        {
                            voltageGainGrid[j, rowIndex].ReadOnly = true;
                            voltageGainGrid[j, rowIndex].Value = "";

                            cellStyle.BackColor = System.Drawing.Color.Gray;
                            cellStyle.ForeColor = System.Drawing.Color.Black;
                            cellStyle.SelectionBackColor = System.Drawing.Color.Gray;
                            cellStyle.SelectionForeColor = System.Drawing.Color.Black;
                            voltageGainGrid[j, rowIndex].Style = cellStyle;
                        }
                    }
                    else if (String.Compare(Convert.ToString(voltageGainGrid[0, rowIndex].Value), Device_Classes.deviceLanguageResource.str_Any) == 0)
                    {
                        voltageGainGrid[1, rowIndex].ReadOnly = true;

                        cellStyle.BackColor = System.Drawing.Color.Gray;
                        cellStyle.ForeColor = System.Drawing.Color.Black;
                        cellStyle.SelectionBackColor = System.Drawing.Color.Gray;
                        cellStyle.SelectionForeColor = System.Drawing.Color.Black;
                        voltageGainGrid[1, rowIndex].Style = cellStyle;

                        voltageGainGrid[1, rowIndex].Value = 65535;

                        for (int j = 2; j < voltageGainGrid.ColumnCount; j++)
                        {
                            cellStyle = new DataGridViewCellStyle();
                            voltageGainGrid[j, rowIndex].ReadOnly = false;
                            if (rowIndex % 2 == 0)
                            { cellStyle.BackColor = mainFormInstance.TablePrimaryColor; }
                            else
                            { cellStyle.BackColor = mainFormInstance.TableAlternateColor; }

                            cellStyle.ForeColor = mainFormInstance.TableTextColor;
                            cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowColor;
                            cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
                            voltageGainGrid[j, rowIndex].Style = cellStyle;
                        }
                    }
                    else
                    {
                        for (int j = 1; j < voltageGainGrid.ColumnCount; j++)
                        {
                            voltageGainGrid[j, rowIndex].ReadOnly = false;
                            if (rowIndex % 2 == 0)
                            { cellStyle.BackColor = mainFormInstance.TablePrimaryColor; }
                            else
                            { cellStyle.BackColor = mainFormInstance.TableAlternateColor; }

                            cellStyle.ForeColor = mainFormInstance.TableTextColor;
                            cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowColor;
                            cellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
                            voltageGainGrid[j, rowIndex].Style = cellStyle;
                        }
                    }
                }
                catch (ArgumentOutOfRangeException)
                {

                }

                try
                {
                    // Parses as a whole unsigned number, so "12.5", text, blanks or a negative
                    // value throw and the cell is blanked. A parsed value is clamped to the
                    // device's serial-number range.
                    gaugeSerialNumber = Convert.ToUInt32(voltageGainGrid[1, rowIndex].Value);
                    if (gaugeSerialNumber < mainFormInstance.connectedSAU.MinimumSerialNumber)
                    {
                        gaugeSerialNumber = mainFormInstance.connectedSAU.MinimumSerialNumber;
                    }
                    else if (gaugeSerialNumber > mainFormInstance.connectedSAU.MaximumSerialNumber)
                    {
                        gaugeSerialNumber = mainFormInstance.connectedSAU.MaximumSerialNumber;
                    }
                    voltageGainGrid[1, rowIndex].Value = String.Format("{0:F0}", gaugeSerialNumber);
                }
                catch
                {
                    // Empty rows reach here with blank cells, and those stay blank because parsing
                    // "" fails.
                    voltageGainGrid[1, rowIndex].Value = "";
                }

                try
                {
                    // Voltage is parsed in the current culture, then rounded to the nearest
                    // quarter below.
                    gaugeVoltage = Convert.ToDouble(voltageGainGrid[2, rowIndex].Value);
                    // Multiplying by 4, rounding and dividing by 4 snaps to steps of 0.25. For
                    // example 7.3 gives 29.2, then 29, then 7.25. A midpoint such as 7.125 gives
                    // 28.5, which rounds to even 28, then 7.00.
                    gaugeVoltage = Math.Round(gaugeVoltage * 4, MidpointRounding.ToEven) / 4;

                    // The device limits are stored scaled by 1000, so they are divided by 1000 to
                    // compare in the grid's units.
                    if (gaugeVoltage > (mainFormInstance.connectedSAU.MaximumVoltage / 1000))
                    {
                        gaugeVoltage = mainFormInstance.connectedSAU.MaximumVoltage / 1000;
                    }
                    else if (gaugeVoltage < (mainFormInstance.connectedSAU.MinimumVoltage / 1000))
                    {
                        gaugeVoltage = mainFormInstance.connectedSAU.MinimumVoltage / 1000;
                    }
                    voltageGainGrid[2, rowIndex].Value = String.Format("{0:F2}", gaugeVoltage);
                }
                catch
                {
                    voltageGainGrid[2, rowIndex].Value = "";
                }

                try
                {
                    // Gain must parse as a whole number and is clamped to the device's minimum and
                    // maximum gain.
                    gaugeGain = Convert.ToUInt32(voltageGainGrid[3, rowIndex].Value);

                    if (gaugeGain > mainFormInstance.connectedSAU.MaximumGain)
                    {
                        gaugeGain = mainFormInstance.connectedSAU.MaximumGain;
                    }
                    else if (gaugeGain < mainFormInstance.connectedSAU.MinimumGain)
                    {
                        gaugeGain = mainFormInstance.connectedSAU.MinimumGain;
                    }
                    voltageGainGrid[3, rowIndex].Value = String.Format("{0:F0}", gaugeGain);
                }
                catch
                {
                    voltageGainGrid[3, rowIndex].Value = "";
                }

                try
                {
                    // Column 4, the gain adjust, reuses the gaugeGain variable but is clamped
                    // against the device's MaxGainAdjust limits instead.
                    gaugeGain = Convert.ToUInt32(voltageGainGrid[4, rowIndex].Value);

                    if (gaugeGain > mainFormInstance.connectedSAU.MaximumMaxGainAdjust)
                    {
                        gaugeGain = mainFormInstance.connectedSAU.MaximumMaxGainAdjust;
                    }
                    else if (gaugeGain < mainFormInstance.connectedSAU.MinimumMaxGainAdjust)
                    {
                        gaugeGain = mainFormInstance.connectedSAU.MinimumMaxGainAdjust;
                    }
                    voltageGainGrid[4, rowIndex].Value = String.Format("{0:F0}", gaugeGain);
                }
                catch
                {
                    voltageGainGrid[4, rowIndex].Value = "";
                }
            }
        }

        /// <summary>
        /// Sets the two lock check boxes from a settings object. The click handlers use this to
        /// roll back after a failed device write.
        /// </summary>
        private void setWriteLockSettings(SAUSettings deviceSettings)
        {
            RS232WriteLockCheckBox.Checked = deviceSettings.RS232WriteLock;
            USBWriteLockCheckBox.Checked = deviceSettings.USBWriteLock;
        }

        /// <summary>
        /// Setting Checked here raises the automatic gain control CheckedChanged handler, which
        /// updates the Gain (+/-) column.
        /// </summary>
        private void setUserCoilSettings(SAUSettings deviceSettings)
        {
            if (deviceSettings.enableGaugeSerialNumberFilter == true)
            {
                serialNumberFilteringCheckBox.Checked = true;
            }
            else
            {
                serialNumberFilteringCheckBox.Checked = false;
            }

            // The device stores a disable flag, so the check box shows its inverse.
            if (deviceSettings.disableAutomaticGainControl == true)
            {
                automaticGainControlCheckBox.Checked = false;
            }
            else
            {
                automaticGainControlCheckBox.Checked = true;
            }
        }

        /// <summary>
        /// The label shows the raw address as the current one. Both edits are seeded with it but
        /// only accept 1 to 249.
        /// </summary>
        private void setModbusAddress(uint modbusAddress)
        {
            //This is the current modbus address of the connected device
            modbusAddressLbl.Text = Convert.ToString(modbusAddress);
            //Seed the address edit boxes with the current modbus address
            try
            {
                // An address outside the edit's range throws. For example 250 exceeds the Maximum
                // of 249 and the edit falls back to its Minimum of 1.
                newModbusAddressEdit.Value = modbusAddress;
            }
            catch (ArgumentOutOfRangeException)
            {
                // The device-setup edit gets its own range check below.
                newModbusAddressEdit.Value = newModbusAddressEdit.Minimum;
            }

            try
            {
                deviceSetupModbusAddressEdit.Value = modbusAddress;
            }
            catch (ArgumentOutOfRangeException)
            {
                deviceSetupModbusAddressEdit.Value = newModbusAddressEdit.Minimum;
            }
        }

        /// <summary>
        /// Seeds the device-setup serial edit. initializeSettings sets its range to the device
        /// limits before calling this.
        /// </summary>
        private void setDeviceSetupSerialNumber(uint serialNumber)
        {
            //This is the current device serial number
            try
            {
                deviceSetupSerialNumberEdit.Value = serialNumber;
            }
            catch
            {
                // Any failure, including an out-of-range value, falls back to the edit's Maximum.
                deviceSetupSerialNumberEdit.Value = deviceSetupSerialNumberEdit.Maximum;
            }
        }

        /// <summary>
        /// Seeds the programming serial edit, whose range is 0 to 65535. A value such as 70000
        /// throws and falls back to the Minimum, 0.
        /// </summary>
        private void setProgrammingGaugeSerialNumber(uint serialNumber)
        {
            //This is the current gauge serial number
            try
            {
                serialNumberEdit.Value = serialNumber;
            }
            catch
            {
                serialNumberEdit.Value = serialNumberEdit.Minimum;
            }
        }

        /// <summary>
        /// The three buttons share a group, so checking one unchecks the others. When several flags
        /// are true, the last true one in this order wins, and bar comes last.
        /// </summary>
        private void setPressureUnits(SAUSettings deviceSettings)
        {
            //Initialize the pressure units button
            kPaRadioButton.Checked = deviceSettings.unitsPressure_kPa;
            psiRadioButton.Checked = deviceSettings.unitsPressure_PSI;
            barRadioButton.Checked = deviceSettings.unitsPressure_Bar;
        }

        private void setTemperatureUnits(SAUSettings deviceSettings)
        {
            //Initialize the temperature units button
            celsiusRadioButton.Checked = deviceSettings.unitsTemperature_Celsius;
            fahrenheitRadioButton.Checked = deviceSettings.unitsTemperature_Fahrenheit;
            kelvinRadioButton.Checked = deviceSettings.unitsTemperature_Kelvin;
        }

        /// <summary>
        /// Maps stored codes and baud rates back to radio buttons. Unknown values use the default
        /// label placed on the first case, so they show as RS-232 and 9600.
        /// </summary>
        private void setCommunicationSettings(SAUSettings deviceSettings)
        {
            //Initialize the serial mode buttons
            switch (deviceSettings.serialModeSelect)
            {
                // default is stacked with case 0, so any code other than 1 selects RS-232.
                default:
                case 0:
                    rs232RadioButton.Checked = true;
                    break;

                case 1:
                    rs485RadioButton.Checked = true;
                    break;
            }

            //Initialize the serial speed buttons
            switch (deviceSettings.serialBaudRate)
            {
                // A rate that is not 19200 or 38400 selects 9600.
                default:
                case 9600:
                    bps9600RadioButton.Checked = true;
                    break;

                case 19200:
                    bps19200RadioButton.Checked = true;
                    break;

                case 38400:
                    bps38400RadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The stored timeout is divided by 1000.0 for display, so 1500 shows as 1.50. The division
        /// is floating-point, so fractions are kept.
        /// </summary>
        private void setSilenceTimeout(SAUSettings deviceSettings)
        {
            //This is the current gauge silence timeout
            try
            {
                // A value above the edit's Maximum throws, and the edit falls back to its Minimum.
                silenceTimeOutEdit.Value = Convert.ToDecimal(deviceSettings.silenceTimeout / 1000.0);
            }
            catch
            {
                silenceTimeOutEdit.Value = silenceTimeOutEdit.Minimum;
            }
        }

        /// <summary>
        /// Codes 1 to 3 select D2XT, D3X and Calibration Rack. Anything else, including 0, selects
        /// None.
        /// </summary>
        private void setCompatabilityMode(SAUSettings deviceSettings)
        {
            //Initialize the compatibility mode buttons
            switch (deviceSettings.compatabilityMode)
            {
                default:
                case 0:
                    noneRadioButton.Checked = true;
                    break;

                case 1:
                    d2xtRadioButton.Checked = true;
                    break;

                case 2:
                    d3xRadioButton.Checked = true;
                    break;

                case 3:
                    calibrationRackRadioButton.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Loads a settings object into the controls and then takes the snapshot, so the close
        /// check compares against exactly what was loaded.
        /// </summary>
        public void initialize(SAUSettings deviceSettings)
        {
            this.initializeSettings(deviceSettings);

            // The snapshot is read back from the controls, not copied from deviceSettings. Any
            // value a control clamped or rejected on load is therefore already part of the
            // baseline.
            this.settingsState = prepareDeviceSettings();
        }

        /// <summary>
        /// Sets the edit ranges from the connected device's limits first, so each value written
        /// after them is checked against those limits. It then fills every group from
        /// deviceSettings.
        /// </summary>
        private void initializeSettings(SAUSettings deviceSettings)
        {
            //Set the minimum and maximum serial number programming range of input edit box
            deviceSetupSerialNumberEdit.Minimum = mainFormInstance.connectedSAU.MinimumSerialNumber;
            deviceSetupSerialNumberEdit.Maximum = mainFormInstance.connectedSAU.MaximumSerialNumber;

            //Set the number ranges of the TDMA programming screen
            timeSlotEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_TimeSlot;
            // The TDMA ranges replace the designer defaults with the device's limits for time
            // slot, pulse height and time slot width.
            timeSlotEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_TimeSlot;
            pulseHeightEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_PulseHeight;
            pulseHeightEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_PulseHeight;
            timeSlotWidthEdit.Minimum = mainFormInstance.connectedSAU.MinimumTDMA_TimeSlotWidth;
            timeSlotWidthEdit.Maximum = mainFormInstance.connectedSAU.MaximumTDMA_TimeSlotWidth;

            //Initialize all of the settings
            this.setUserCoilSettings(deviceSettings);
            // The gauge table is rebuilt from deviceSettings' device list at the next step, which
            // also applies the row rules and colours.
            this.setWriteLockSettings(deviceSettings);
            this.setModbusAddress(deviceSettings.newModbusAddress);
            this.refreshVoltageGainTable(deviceSettings.toolSetupDeviceList);
            this.setTemperatureUnits(deviceSettings);
            this.setPressureUnits(deviceSettings);
            this.setCommunicationSettings(deviceSettings);
            this.setSilenceTimeout(deviceSettings);
            this.setCompatabilityMode(deviceSettings);

            // The device-setup serial edit is seeded from the settings' integer serial number.
            this.setDeviceSetupSerialNumber(deviceSettings.deviceSerialNumber_int);

            // The programming serial number is seeded from the first gauge in the list, or 0 when
            // the list is empty.
            if (deviceSettings.toolSetupDeviceList.ListSize > 0) {
            this.setProgrammingGaugeSerialNumber(deviceSettings.toolSetupDeviceList.getDeviceNode(0).serialNumber);
            }
            else
            {
                this.setProgrammingGaugeSerialNumber(0);
            }
        }

        /*****************************
         ***     EVENT HANDLERS    ***
         *****************************/

        /* This calls the connected SAU to program the
         * gauge that is attached to it.
         */
        private void VDMAProgramBtn_Click(object sender, EventArgs e)
        {
            //Disable communication and all screen controls
            mainFormInstance.disableCommunicationControls();
            // The main form's controls and communication stay disabled for the whole blocking
            // device call and are re-enabled afterwards on every path.
            mainFormInstance.disableControls();

            // Colour code 0 goes with in-progress and neutral messages in this form, 1 with
            // failures and 2 with applied settings.
            mainFormInstance.setToolStripColor(0);

            //Set the tool strip
            mainFormInstance.setToolStripStatusLabel(languageResource.str_ProgrammingGauge);
            mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());

            // The range edits are scaled by 1000 for the device, so 40.00 is sent as 40000 and
            // 12.25 as 12250. The high value comes before the low value in the argument list.
            if (mainFormInstance.connectedSAU.programVDMAGauge(mainFormInstance.GlobalComPortNumber,
                                                   Convert.ToUInt32(serialNumberEdit.Value),
                                                   calibrationDateTimePicker.Value,
                                                   Convert.ToUInt32(voltageRangeHighEdit.Value * (decimal)1000),
                                                   Convert.ToUInt32(voltageRangeLowEdit.Value * (decimal)1000),
                                                   false))
            {
                // With serial-number filtering on, a success only resets the progress bar and the
                // status text stays as it was. Without filtering the success message is shown.
                if (mainFormInstance.connectedSAU.DeviceSettings.enableGaugeSerialNumberFilter == true)
                {
                    mainFormInstance.setProgressBarValue(0);
                }
                else
                {
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_GaugeProgrammingSuccessMessage);
                    mainFormInstance.setProgressBarValue(0);
                }
            }
            else
            {
                // On failure the status strip gets the failure colour and message, and the
                // progress bar is left where it was.
                mainFormInstance.setToolStripColor(1);
                mainFormInstance.setToolStripStatusLabel(languageResource.str_GaugeProgrammingFailureMessage);
            }

            //Re-enable communication and all screen controls
            mainFormInstance.enableCommunicationControls();
            // Re-enabling happens after both outcomes.
            mainFormInstance.enableControls();
        }

        /// <summary>
        /// Same flow as the VDMA button, but it sends the TDMA slot, pulse height, slot width and
        /// low-power flag instead of the range and date.
        /// </summary>
        private void TDMAProgramBtn_Click(object sender, EventArgs e)
        {
            //Disable communication and all screen controls
            mainFormInstance.disableCommunicationControls();
            mainFormInstance.disableControls();

            mainFormInstance.setToolStripColor(0);

            //Set the tool strip
            mainFormInstance.setToolStripStatusLabel(languageResource.str_ProgrammingGauge);
            mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());

            // The time slot is sent as a byte and the pulse height is scaled by 1000, so 7.00 V
            // goes as 7000. The slot width is sent unscaled.
            if (mainFormInstance.connectedSAU.programTDMAGauge(mainFormInstance.GlobalComPortNumber,
                                                   Convert.ToUInt32(serialNumberEdit.Value),
                                                   Convert.ToByte(timeSlotEdit.Value),
                                                   Convert.ToUInt32(pulseHeightEdit.Value * (decimal)1000),
                                                   Convert.ToUInt32(timeSlotWidthEdit.Value),
                                                   lowPowerModeCheckBox.Checked,
                                                   false))
            {
                // The result handling matches the VDMA handler.
                if (mainFormInstance.connectedSAU.DeviceSettings.enableGaugeSerialNumberFilter == true)
                {
                    mainFormInstance.setProgressBarValue(0);
                }
                else
                {
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_GaugeProgrammingSuccessMessage);
                    mainFormInstance.setProgressBarValue(0);
                }
            }
            else
            {
                mainFormInstance.setToolStripColor(1);
                mainFormInstance.setToolStripStatusLabel(languageResource.str_GaugeProgrammingFailureMessage);
            }

            //Re-enable communication and all screen controls
            mainFormInstance.enableCommunicationControls();
            mainFormInstance.enableControls();
        }

        /// <summary>
        /// On any close, offers to write the settings if the compared fields differ from the
        /// snapshot, then saves the window state and tells the main form the window is closing.
        /// e.Cancel is never set, so the close always goes ahead.
        /// </summary>
        private void settingsFormD3XT_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing through OK ends up here too, after writeSAUSettings has already refreshed
            // the snapshot.
            SAUSettings stateCheck = this.prepareDeviceSettings();

            // Matching states leave nothing to write, so this branch is empty.
            if (this.compareSettingStates(this.settingsState, stateCheck) == true)
            {

            }
            else
            {
                // Character 13 inserts line breaks between the two messages. The last argument
                // selects the prompt style used by the main form.
                if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_ChangesMadeToDeviceSettings + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToSaveDeviceChanges, 1) == true)
                {
                    //Disable communication and all screen controls
                    mainFormInstance.disableCommunicationControls();
                    mainFormInstance.disableControls();

                    // The snapshot is refreshed before the write, so it holds the attempted values
                    // whether or not the write succeeds.
                    this.settingsState = this.prepareDeviceSettings();

                    //If you wish to proceed, transfer the settings to the connected SAU
                    if (mainFormInstance.connectedSAU.writeDeviceSettings(mainFormInstance.GlobalComPortNumber, this.settingsState) == false)
                    {
                        mainFormInstance.setToolStripColor(1);
                        mainFormInstance.setToolStripStatusLabel(languageResource.str_SavingDeviceSettingsFail);
                        mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                    }
                    
                    /* Reload the main form as some settings may have affected it */
                    mainFormInstance.update();
                    //Re-enable communication and all screen controls
                    mainFormInstance.enableCommunicationControls();
                    mainFormInstance.enableControls();
                }
            }

            // The window position and selected panel are saved even if the device write above
            // fails.
            this.saveSettings();

            // Lets the main form release its reference to this window.
            mainFormInstance.closeDeviceSettingsD3XT();
        }

        /// <summary>
        /// Shared by OK and Apply. It asks for confirmation if the Modbus address is changing, then
        /// writes the whole control snapshot to the device and reports the result.
        /// </summary>
        private void writeSAUSettings()
        {
            // Stays false only if the address differs from the device's current one and the user
            // declines the warning. In that case nothing is written.
            bool runWriteSAUSettings = false;

            //If the user is to attempt a modbus address change, warn him first
            if (Convert.ToInt16(newModbusAddressEdit.Value) != mainFormInstance.connectedSAU.ModbusAddress)
            {
                // The new address is compared with the device's current address, not with the
                // snapshot, so an address already pending on the device still triggers the
                // warning.
                if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_ChangeModbusAddressMessage1 +
                                                    Convert.ToChar(13) +
                                                    languageResource.str_ChangeModbusAddressMessage2 +
                                                    Convert.ToChar(13) +
                                                    Convert.ToChar(13) +
                                                    languageResource.str_DoYouWishToProceed, 1) == true)
                {
                    runWriteSAUSettings = true;
                }
            }
            else
            {
                // With the address unchanged, the write goes ahead without asking.
                runWriteSAUSettings = true;
            }

            //If the user still wants to go ahead after being warned for the modbus address change 
            //or he if the modbus address is not being changed, proceed to write and programm the settings
            if (runWriteSAUSettings == true)
            {
                //Disable communication and all screen controls
                mainFormInstance.disableControls();
                mainFormInstance.disableCommunicationControls();

                // The snapshot is replaced before the write, so after a failed write closing does
                // not offer to retry unless something changes again.
                this.settingsState = this.prepareDeviceSettings();

                //If the write operation to the connected SAU PASSES
                if (mainFormInstance.connectedSAU.writeDeviceSettings(mainFormInstance.GlobalComPortNumber, this.settingsState) == true)
                {
                    /* Only update the settings if the useris not in USB Write Lock Mode */
                    if (mainFormInstance.connectedSAU.DeviceSettings.USBWriteLock != true)
                    {
                        //Update Main Form
                        mainFormInstance.setToolStripColor(2);
                        mainFormInstance.setToolStripStatusLabel(languageResource.str_SettingsApplied);
                        mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());

                        // The main form is refreshed only on success and only when the device's
                        // USB write lock is off. With the lock on, the status strip is also left
                        // untouched.
                        mainFormInstance.update();
                    }
                }
                else
                {
                    // The status strip shows failure and the progress bar is reset.
                    mainFormInstance.setToolStripColor(1);
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_SavingDeviceSettingsFail);
                    mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                }

                //Re-enable communication and all screen controls
                mainFormInstance.enableCommunicationControls();
                mainFormInstance.enableControls();
            }
        }

        /// <summary>
        /// Writes, then closes whatever the outcome, including when the Modbus warning was
        /// declined. FormClosing then runs its own comparison.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            this.writeSAUSettings();

            // Close raises FormClosing, which compares against the snapshot that writeSAUSettings
            // just refreshed.
            Close();
        }

        /// <summary>
        /// Same write as OK, but the window stays open.
        /// </summary>
        private void applyBtn_Click(object sender, EventArgs e)
        {
            this.writeSAUSettings();
        }

        /// <summary>
        /// Switches the visible panel whenever the selection changes, including when getSettings
        /// sets it during Load.
        /// </summary>
        private void settingslistBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.displaySettings();
        }

        /// <summary>
        /// This and the following MouseEnter and MouseLeave handlers swap each button's image
        /// between the hover image and the normal theme image.
        /// </summary>
        private void VDMAProgramBtn_MouseEnter(object sender, EventArgs e)
        {
            VDMAProgramBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void VDMAProgramBtn_MouseLeave(object sender, EventArgs e)
        {
            VDMAProgramBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
        }

        private void TDMAProgramBtn_MouseEnter(object sender, EventArgs e)
        {
            TDMAProgramBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void TDMAProgramBtn_MouseLeave(object sender, EventArgs e)
        {
            TDMAProgramBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
        }

        private void exportBtn_MouseEnter(object sender, EventArgs e)
        {
            exportBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void exportBtn_MouseLeave(object sender, EventArgs e)
        {
            exportBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
        }

        private void importBtn_MouseEnter(object sender, EventArgs e)
        {
            importBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void importBtn_MouseLeave(object sender, EventArgs e)
        {
            importBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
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

        private void factoryResetBtn_MouseEnter(object sender, EventArgs e)
        {
            factoryResetBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void factoryResetBtn_MouseLeave(object sender, EventArgs e)
        {
            factoryResetBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
        }

        private void setupBtn_MouseEnter(object sender, EventArgs e)
        {
            setupBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void setupBtn_MouseLeave(object sender, EventArgs e)
        {
            setupBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
        }

        /// <summary>
        /// Filters keys in the grid's text editor. It lets through digits, one decimal separator
        /// for the current culture, backspace (8), and the control characters 3, 24 and 26. Every
        /// other key is swallowed, including the minus sign, so negative numbers cannot be typed.
        /// </summary>
        private void txtEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the current culture's separator, so where a comma is the separator the period
            // key is blocked.
            if (e.KeyChar == Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                // A second separator is rejected once the text already holds one. The count is
                // taken from the whole cell text, not the selection.
                if (myCommonUtils.countChar(txtEdit.Text, Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)) >= 1)
                    e.Handled = true;
            }
            else if (!Char.IsNumber(e.KeyChar) &&
                e.KeyChar != 8 &&
                Convert.ToInt32(e.KeyChar) != 3 &&
                Convert.ToInt32(e.KeyChar) != 24 &&
                Convert.ToInt32(e.KeyChar) != 26)
            {
                // Char.IsNumber also accepts non-ASCII numeric characters. The per-row parse and
                // clamp in checkVoltageGainTableInput still applies after editing.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Holds the grid's current text editing control so the key filter can read its text.
        /// </summary>
        private TextBox txtEdit;
        /// <summary>
        /// Hooks the key filter onto the editing control each time the grid shows one.
        /// </summary>
        private void voltageGainGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // For the Gauge combo column the editing control is not a TextBox, so as gives
                // null and the next line throws. The empty catch ignores that case.
                txtEdit = e.Control as TextBox;
                // The filter applies to every text column: serial number, voltage, gain and gain
                // adjust.
                txtEdit.KeyPress += new KeyPressEventHandler(txtEdit_KeyPress);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the per-row check, clamp and restyle for the row whose edit just ended.
        /// </summary>
        private void voltageGainGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.checkVoltageGainTableInput(e.RowIndex);
        }

        /// <summary>
        /// Keeps the Gain (+/-) column's visibility in step with the check box, both for user
        /// clicks and for programmatic changes from setUserCoilSettings.
        /// </summary>
        private void automaticGainControlCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.updateAutomaticGainControlColumns();
        }

        /// <summary>
        /// Writes the RS-232/485 lock to the device as soon as the box is clicked, outside the
        /// Apply flow.
        /// </summary>
        private void RS232WriteLockCheckBox_Click(object sender, EventArgs e)
        {
            //Disable all GUI controls and communication
            mainFormInstance.disableCommunicationControls();
            mainFormInstance.disableControls();

            // Click fires after Checked has already toggled, so the new state is what gets sent.
            if (mainFormInstance.connectedSAU.writeRS232WriteLock(mainFormInstance.GlobalComPortNumber, 
                                                     RS232WriteLockCheckBox.Checked) == false)
            {
                // On failure both lock boxes are reset from the device's cached settings, so they
                // show what the device still holds.
                setWriteLockSettings(mainFormInstance.connectedSAU.DeviceSettings);
                mainFormInstance.setToolStripColor(1);
                mainFormInstance.setToolStripStatusLabel(languageResource.str_CommunicationFailure);
                mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                mainFormInstance.showMessageBox(languageResource.str_CommunicationFailure, 0);
            }
            else
            {
                // On success the snapshot is retaken from all the controls. Any other unsaved
                // edits are absorbed into it, so they no longer trigger the prompt on close.
                this.settingsState = this.prepareDeviceSettings();
            }

            //Re-enable communication and all screen controls
            mainFormInstance.enableCommunicationControls();
            mainFormInstance.enableControls();
        }

        /// <summary>
        /// Same immediate-write pattern as the RS-232 lock, applied to the USB write lock.
        /// </summary>
        private void USBWriteLockCheckBox_Click(object sender, EventArgs e)
        {
            //Disable all GUI controls and communication
            mainFormInstance.disableCommunicationControls();
            mainFormInstance.disableControls();

            if (mainFormInstance.connectedSAU.writeUSBWriteLock(mainFormInstance.GlobalComPortNumber, 
                                                   USBWriteLockCheckBox.Checked) == false)
            {
                setWriteLockSettings(mainFormInstance.connectedSAU.DeviceSettings);
                mainFormInstance.setToolStripColor(1);
                mainFormInstance.setToolStripStatusLabel(languageResource.str_CommunicationFailure);
                mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                mainFormInstance.showMessageBox(languageResource.str_CommunicationFailure, 0);
            }
            else
            {
                // As with the other lock, the new snapshot also absorbs any other pending edits.
                this.settingsState = this.prepareDeviceSettings();
            }

            //Re-enable communication and all screen controls
            mainFormInstance.enableCommunicationControls();
            mainFormInstance.enableControls();
        }

        /// <summary>
        /// Asks for confirmation, then sends a factory reset if a device is connected. The form's
        /// controls are not reloaded here afterwards.
        /// </summary>
        private void factoryResetBtn_Click(object sender, EventArgs e)
        {
            if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_FactoryDefaultsWarning1 +
                                                Convert.ToChar(13) +
                                                Convert.ToChar(13) +
                                                languageResource.str_FactoryDefaultsWarning2 +
                                                Convert.ToChar(13) +
                                                Convert.ToChar(13) +
                                                languageResource.str_DoYouWishToProceed, 1) == true)
            {
                // The wait cursor stays on this form until the reset call returns or is skipped.
                this.Cursor = Cursors.WaitCursor;

                // With no device connected, nothing is sent and no status is shown.
                if (mainFormInstance.deviceConnected)
                {
                    mainFormInstance.setToolStripColor(0);
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_PerformingFactoryReset);
                    mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());

                    mainFormInstance.disableCommunicationControls();
                    mainFormInstance.disableControls();

                    // Only a failure changes the status strip. On success the in-progress message
                    // set above stays.
                    if (mainFormInstance.connectedSAU.factoryReset(mainFormInstance.GlobalComPortNumber) == false)
                    {
                        mainFormInstance.setToolStripColor(1);
                        mainFormInstance.setToolStripStatusLabel(languageResource.str_FactoryDefaultsError);
                        mainFormInstance.setProgressBarValue(mainFormInstance.getProgressBarMinimum());
                    }

                    mainFormInstance.enableCommunicationControls();
                    mainFormInstance.enableControls();
                }

                // The cursor is restored whether or not a device was connected.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Commits the edit at once when a cell becomes dirty. A new Gauge combo choice then raises
        /// CellValueChanged straight away, instead of when the cell loses focus, and the row rules
        /// apply immediately.
        /// </summary>
        private void voltageGainGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (voltageGainGrid.IsCurrentCellDirty)
            {
                // Commit context only. Parsing and clamping still wait for
                // checkVoltageGainTableInput.
                voltageGainGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Wired to both CellEndEdit and CellValueChanged, so Empty is pushed down and all rows are
        /// restyled after every committed change.
        /// </summary>
        private void voltageGainGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.validateVoltageGainEntries();
            this.updateVoltageGainTableColors();
        }

        /// <summary>
        /// Super-user only: sends the serial number and Modbus address from the device-setup panel
        /// to the device, along with the current time as the manufacture date.
        /// </summary>
        private void setupBtn_Click(object sender, EventArgs e)
        {
            // Created even when the user is not a super user. It is only sent inside the check
            // below.
            SAUSetup deviceSetup = new SAUSetup();

            // Non-super users get no action and no message. Normally this panel is not listed for
            // them.
            if (mainFormInstance.SuperUser == true)
            {
                mainFormInstance.disableCommunicationControls();
                mainFormInstance.disableControls();

                // The serial edit's range was set to the device's limits in initializeSettings.
                deviceSetup.serialNumber = Convert.ToUInt32(deviceSetupSerialNumberEdit.Value);
                deviceSetup.modbusAddress = Convert.ToUInt32(deviceSetupModbusAddressEdit.Value);
                deviceSetup.manufactureDate = DateTime.Now;

                // On success the displayed address is refreshed from the device's ModbusAddress,
                // not from the edit, so it shows the address the device now reports.
                if (mainFormInstance.connectedSAU.setupDevice(mainFormInstance.GlobalComPortNumber, deviceSetup) == true)
                {
                    /* Only update the settings if the useris not in USB Write Lock Mode */
                    if (mainFormInstance.connectedSAU.DeviceSettings.USBWriteLock != true)
                    {
                        // Setting the edit can throw if the reported address falls outside 1 to
                        // 249. There is no catch here, unlike in setModbusAddress.
                        this.modbusAddressLbl.Text = Convert.ToString(mainFormInstance.connectedSAU.ModbusAddress);
                        this.newModbusAddressEdit.Value = Convert.ToDecimal(mainFormInstance.connectedSAU.ModbusAddress);

                        // The new snapshot includes the updated address, so closing does not
                        // prompt about the change just made.
                        this.settingsState = this.prepareDeviceSettings();

                        mainFormInstance.update();
                        mainFormInstance.setToolStripColor(0);
                        mainFormInstance.setToolStripStatusLabel(languageResource.str_DeviceSetupComplete);
                    }

                    // The progress bar is reset on any success, even while the USB lock suppresses
                    // the other updates.
                    mainFormInstance.setProgressBarValue(0);
                }
                else
                {
                    // On failure the status strip gets the failure colour and message.
                    mainFormInstance.setToolStripColor(1);
                    mainFormInstance.setToolStripStatusLabel(languageResource.str_DeviceSetupFailure);
                }

                mainFormInstance.enableCommunicationControls();
                mainFormInstance.enableControls();
            }
        }

        /// <summary>
        /// Passes the whole sequence to the main form and shows a boot-load failure message if it
        /// returns false.
        /// </summary>
        private void ghostImageBtn_Click(object sender, EventArgs e)
        {
            if (mainFormInstance.ghostImageLoaderSequence() == false)
            {
                mainFormInstance.showMessageBox(languageResource.str_BootloadFailed, 0);
            }
        }

        /// <summary>
        /// Asks for a name through the main form's save dialog, treats the chosen path as a backup
        /// folder, and writes the current control values into it as XML and text files, adding a
        /// number to a file name if it already exists.
        /// </summary>
        private void exportBtn_Click(object sender, EventArgs e)
        {
            // Counts the number suffix used to avoid overwriting files. It is reset between the
            // XML and text loops.
            int errCntr = 0;
            String defaultFileName = "";
            String folderPath_XML;
            String folderPath_UTF;
            String savePath_XML;
            String savePath_UTF;
            String directoryLastName;
            String selectedPathLastName;
            // Cleared when the folder cannot be created, which skips the export.
            Boolean folderValid = true;

            /* Set the save file dialog box to be the last location used */
            mainFormInstance.saveFileDialog.InitialDirectory = Properties.Settings.Default.settings_currentDirectory;

            // The dialog belongs to the main form, so its filter, extension, title and overwrite
            // prompt are reset here. Overwrite prompting is off because the chosen name becomes a
            // folder, not a file.
            mainFormInstance.saveFileDialog.Filter = "";
            mainFormInstance.saveFileDialog.DefaultExt = "";
            mainFormInstance.saveFileDialog.Title = languageResource.str_SelectFolderBackup;
            mainFormInstance.saveFileDialog.OverwritePrompt = false;

            /* First generate the file name */
            if (mainFormInstance.connectedSAU.DeviceSerialNumber_string == "")
            {
                // With no device serial string, the files use the fixed base name "D3XT".
                defaultFileName = ("D3XT");
            }
            else
            {
                defaultFileName = mainFormInstance.connectedSAU.DeviceSerialNumber_string;
            }

            // The suggested name is the base name, an underscore and the localized backup word.
            mainFormInstance.saveFileDialog.FileName = defaultFileName + "_" + languageResource.str_Backup;

            /* The selected name is used as the backup folder */
            if (mainFormInstance.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An empty name after OK leaves everything unchanged.
                if (!mainFormInstance.saveFileDialog.FileName.Equals(""))
                {
                    // The parent directory is remembered for the next dialog. saveSettings also
                    // saves the window position and panel index.
                    Properties.Settings.Default.settings_currentDirectory = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName);
                    this.saveSettings();

                    //Set the backup folder path
                    folderPath_XML = mainFormInstance.saveFileDialog.FileName;

                    //Compare the last directories
                    directoryLastName = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName);
                    // The name of the directory that holds the chosen path. For C:\a\b\SN_Backup
                    // it is "b".
                    selectedPathLastName = new DirectoryInfo(directoryLastName).Name;

                    folderPath_UTF = folderPath_XML;
                    // The last part of the chosen path itself, "SN_Backup" in that example.
                    savePath_XML = new DirectoryInfo(folderPath_XML).Name;

                    // If the chosen name equals its parent folder's name, for example C:\a\b\b,
                    // the existing parent is used instead of creating a nested folder of the same
                    // name.
                    if (savePath_XML == selectedPathLastName)
                    {
                        folderPath_UTF = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName);
                    }

                    // A missing folder is created. If creation fails, the user is told and nothing
                    // is exported.
                    if (!Directory.Exists(folderPath_UTF))
                    {
                        try
                        {
                            Directory.CreateDirectory(folderPath_UTF);
                        }
                        catch
                        {
                            folderValid = false;
                            mainFormInstance.showMessageBox(languageResource.str_FolderCreationFailed, 0);
                        }
                    }

                    // Both file names use the base name, not the folder name, so the folder can be
                    // called SN_Backup while the files are SN.xml and SN.txt.
                    if (folderValid)
                    {
                        // The path is built with a backslash, so it matches the Windows path
                        // format.
                        savePath_XML = folderPath_UTF + '\\' + defaultFileName + ".xml";
                        savePath_UTF = folderPath_UTF + '\\' + defaultFileName + ".txt";

                        // If SN.xml exists, SN(1).xml is tried, then SN(2).xml, and so on until a
                        // free name is found.
                        while (File.Exists(savePath_XML))
                        {
                            errCntr++;
                            savePath_XML = folderPath_UTF + '\\' + defaultFileName + "(" + Convert.ToString(errCntr) + ").xml";
                        }
                        // Resetting the counter lets the text file get its own number, which may
                        // differ from the XML file's.
                        errCntr = 0;
                        while (File.Exists(savePath_UTF))
                        {
                            errCntr++;
                            savePath_UTF = folderPath_UTF + '\\' + defaultFileName + "(" + Convert.ToString(errCntr) + ").txt";
                        }

                        // Each export builds a fresh snapshot from the controls, so unapplied
                        // edits are exported along with the software version.
                        mainFormInstance.connectedSAU.exportSettingsToFile_XML(savePath_XML, this.prepareDeviceSettings(), mainFormInstance.SoftwareVersion);
                        mainFormInstance.connectedSAU.exportSettingsToFile_ASCII(savePath_UTF, this.prepareDeviceSettings(), mainFormInstance.SoftwareVersion);

                        // Message style 2 is used for this success notice.
                        mainFormInstance.showMessageBox(languageResource.str_DeviceSettingsExportedToFile, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Loads an XML settings file into the controls without writing it to the device, except
        /// for the two write locks, which are sent at once if they differ from the device.
        /// </summary>
        private void importBtn_Click(object sender, EventArgs e)
        {
            /* Set the open file dialog box to be the last location used */
            mainFormInstance.openFileDialog.InitialDirectory = Properties.Settings.Default.settings_currentDirectory;
            //Set the open file dialog title
            mainFormInstance.openFileDialog.Title = languageResource.str_ImportDeviceSettings;
            //Set the default file name as the XML file for gauge settings
            mainFormInstance.openFileDialog.FileName = mainFormInstance.connectedSAU.DeviceSerialNumber_string + " " + languageResource.str_DeviceSettings;
            // The filter shows only .xml files, and the suggested name combines the device serial
            // string with the localized device settings label.
            mainFormInstance.openFileDialog.Filter = languageResource.str_DeviceSettingsFile + " " + "(*.xml)|*.xml";
            mainFormInstance.openFileDialog.DefaultExt = "xml";


            //Run the open file dialog, and if the user has selected a file,
            //import the original gauge setup
            if (mainFormInstance.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //Disable all controls
                this.disableControls();

                //Set the saved location
                Properties.Settings.Default.settings_currentDirectory = Path.GetDirectoryName(mainFormInstance.openFileDialog.FileName);
                // Saves the chosen directory together with the window position and panel index.
                this.saveSettings();

                //If the import was successfull update all settings that 
                SAUSettings deviceSettings = new SAUSettings(mainFormInstance.connectedSAU.MaximumInternalGauges);
                // Passed by ref, so the import may fill this object or replace it. A false return
                // shows the incompatible-file message and leaves the controls unchanged.
                if (mainFormInstance.connectedSAU.importSettingsFromFile_XML(mainFormInstance.openFileDialog.FileName, ref deviceSettings) == true)
                {
                    // The snapshot is not retaken here. The imported values therefore count as
                    // changes, and closing offers to write them to the device.
                    this.initializeSettings(deviceSettings);

                    // The imported RS-232 lock is compared with the device's cached value and
                    // written only if they differ. A failed write puts the check box back to the
                    // device's value.
                    if (RS232WriteLockCheckBox.Checked != mainFormInstance.connectedSAU.DeviceSettings.RS232WriteLock)
                    {
                        if (mainFormInstance.connectedSAU.writeRS232WriteLock(mainFormInstance.GlobalComPortNumber, 
                                                                 RS232WriteLockCheckBox.Checked) == false)
                        {
                            RS232WriteLockCheckBox.Checked = mainFormInstance.connectedSAU.DeviceSettings.RS232WriteLock;
                        }
                    }

                    // The USB lock is handled the same way as the RS-232 lock above.
                    if (USBWriteLockCheckBox.Checked != mainFormInstance.connectedSAU.DeviceSettings.USBWriteLock)
                    {
                        if (mainFormInstance.connectedSAU.writeUSBWriteLock(mainFormInstance.GlobalComPortNumber, 
                                                               USBWriteLockCheckBox.Checked) == false)
                        {
                            USBWriteLockCheckBox.Checked = mainFormInstance.connectedSAU.DeviceSettings.USBWriteLock;
                        }
                    }
                }
                else //Import unsuccessfull
                {
                    // An incompatible file leaves the controls as they were. The form's controls
                    // are re-enabled after either outcome.
                    mainFormInstance.showMessageBox(languageResource.str_IncompatibleDeviceSettingsFile, 0);
                }

                //Re enable all controls
                this.enableControls();
            }
        }

        /// <summary>
        /// Keeps the low range below the high range in 0.25 steps, and skips the values between 0
        /// and 12. A step down from 12 jumps to 0. A step up from 0 jumps to 12 if the high range
        /// is above 12, or stays at 0 if not.
        /// </summary>
        private void voltageRangeLowEdit_ValueChanged(object sender, EventArgs e)
        {
            // Starts as the new value and is changed only by the jump rules below.
            decimal valueCheck = voltageRangeLowEdit.Value;

            // The high range must be at least one increment above the low range, for example low
            // 12.00 makes the high minimum 12.25.
            voltageRangeHighEdit.Minimum = voltageRangeLowEdit.Value + voltageRangeHighEdit.Increment;
            // Keeps the high edit's Minimum from going below 0 and its Maximum from going above
            // 40.
            if (voltageRangeHighEdit.Minimum < 0)
            {
                voltageRangeHighEdit.Minimum = 0;
            }
            else if (voltageRangeHighEdit.Maximum > 40)
            {
                voltageRangeHighEdit.Maximum = 40;
            }

            //If the value was decremented
            if (voltageRangeLowEdit.Value < programVoltageLow_Backup)
            {
                // A decrement is detected against the backup. A drop below 12, such as from 12 to
                // 11.75, sets 0.
                if (voltageRangeLowEdit.Value < 12)
                {
                    valueCheck = 0;
                }
            }
            else
            {
                /* Incremented */
                if (voltageRangeLowEdit.Value < 12)
                {
                    // An increase that lands below 12, such as from 0 to 0.25, sets 12 when the
                    // high range allows it, or returns to 0 otherwise. Values equal to the backup
                    // take this branch as well.
                    if (voltageRangeHighEdit.Value > 12)
                    {
                        valueCheck = 12;
                    }
                    else
                    {
                        valueCheck = 0;
                    }
                }
            }

            //Keep the value within the maximum
            if (valueCheck > voltageRangeLowEdit.Maximum)
            {
                // Setting Value below raises this handler again. In that nested call the value is
                // at least 12, or 0 with no change, so it settles after one level.
                valueCheck = voltageRangeLowEdit.Maximum;
            }

            //Update the low range value
            voltageRangeLowEdit.Value = valueCheck;

            //Backup the low range value
            programVoltageLow_Backup = valueCheck;
        }

        /// <summary>
        /// Keeps the high range at least 12, and sets the low edit's Maximum to one 0.25 increment
        /// below the high value. The backup records the accepted value for the next comparison.
        /// </summary>
        private void voltageRangeHighEdit_ValueChanged(object sender, EventArgs e)
        {
            decimal valueCheck = voltageRangeHighEdit.Value;

            // For example high 40.00 lets the low range reach 39.75. Lowering high to 20.00 caps
            // low at 19.75.
            voltageRangeLowEdit.Maximum = voltageRangeHighEdit.Value - voltageRangeLowEdit.Increment;
            if (voltageRangeLowEdit.Minimum < 0)
            {
                voltageRangeLowEdit.Minimum = 0;
            }
            else if (voltageRangeLowEdit.Maximum > 40)
            {
                voltageRangeLowEdit.Maximum = 40;
            }

            //If the value was decremented
            if (voltageRangeHighEdit.Value < programVoltageHigh_Backup)
            {
                //The high range may not go below 12
                if (voltageRangeHighEdit.Value < 12)
                {
                    // A step down below 12, such as from 12 to 11.75, returns to 12. The same
                    // floor applies to increments in the branch below.
                    valueCheck = 12;
                }
            }
            else
            {
                /* Incremented */
                //The high range may not go below 12
                if (voltageRangeHighEdit.Value < 12)
                {
                    valueCheck = 12;
                }
            }

            //Keep the value within the minimum
            if (valueCheck < voltageRangeLowEdit.Minimum)
            {
                // Setting Value at the end raises this handler again. With the value already at or
                // above 12 it keeps the same value, so the recursion stops there.
                valueCheck = voltageRangeLowEdit.Minimum;
            }

            //Update the high range value
            voltageRangeHighEdit.Value = valueCheck;

            //Backup the high range value
            programVoltageHigh_Backup = valueCheck;
        }
    }
}
