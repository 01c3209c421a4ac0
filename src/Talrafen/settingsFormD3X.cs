/*
 * Builds and fills a settings dialog for the SAU connected through the main form. The constructor
 * stores the main form and uses it as this form's Owner. It picks the tool sync voltage
 * differential according to the main form's SuperUser flag, then writes the localized text. On
 * load, every settings panel is stacked at the same spot, then getSettings, displaySettings,
 * applyFont and applyTheme run in that order. applyLanguageText can be called again later: it
 * rebuilds the localized combo and list entries and keeps the chosen unit indexes. The main form
 * is read throughout for connectedSAU, SuperUser and LabelFont, so it must be set before any text
 * or font is applied.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Talrafen
{
	public partial class settingsFormD3X : System.Windows.Forms.Form
	{
		/// <summary>
		/// Main form passed to the constructor. applyLanguageText and applyFont read connectedSAU,
		/// SuperUser and LabelFont from it, so it must be assigned before either of them runs.
		/// </summary>
		private mainForm mainFormInstance;
		private SAUSettings settingsState;
		public System.Windows.Forms.DataGridView voltageGainGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn toolTypeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn voltageColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn gainColumn;
		commonUtils myCommonUtils = new commonUtils();
		private int pressureUnitsSelectedIndex;
		private int temperatureUnitsSelectedIndex;
		private int accelerationUnitsSelectedIndex;
		/// <summary>
		/// Set back to false at the start of every load, so each time the form opens it starts from
		/// that state.
		/// </summary>
		bool bypassCompareStates = false;
		/// <summary>
		/// Voltage offset held as a decimal. It is zero when the main form reports a super user;
		/// otherwise it is copied from the connected SAU's ToolSyncVoltageDifferential in the
		/// constructor.
		/// </summary>
		decimal voltageDifferential;
		private System.Windows.Forms.TextBox txtEdit;
		private System.Windows.Forms.ListBox settingslistBox;
		private System.Windows.Forms.Panel systemSetupPanel;
		private System.Windows.Forms.GroupBox systemSettingsGroupBox;
		private System.Windows.Forms.CheckBox displayAlwaysOnCheckBox;
		private System.Windows.Forms.CheckBox recordOnCheckBox;
		private System.Windows.Forms.GroupBox unitsGroupBox;
		private System.Windows.Forms.CheckBox impliedDecimalCheckBox;
		private System.Windows.Forms.CheckBox logRawCountsCheckBox;
		private System.Windows.Forms.Button detectModulesBtn;
		private System.Windows.Forms.Panel displaySettingsPanel;
		private System.Windows.Forms.GroupBox displaySettingsGroupBox;
		private System.Windows.Forms.GroupBox modbusAddressGroupBox;
		private System.Windows.Forms.Panel currentModbusAddressPanel;
		private System.Windows.Forms.GroupBox syncPulseGroupBox;
		private System.Windows.Forms.Label NominalVoltageLbl;
		private System.Windows.Forms.Label syncPulseWidthLbl;
		private System.Windows.Forms.Label syncPulseVoltageLbl;
		private System.Windows.Forms.Label timeSlotDurationLbl;
		private System.Windows.Forms.Label modbusAddressLbl;
		private System.Windows.Forms.Label currentModbusAddressLbl;
		private System.Windows.Forms.NumericUpDown newModbusAddressEdit;
		private System.Windows.Forms.Label newModbusAddressLbl;
		private System.Windows.Forms.GroupBox deviceToggleSystemSettingsGroupBox;
		private System.Windows.Forms.CheckBox slave2CheckBox1;
		private System.Windows.Forms.CheckBox slave1CheckBox1;
		private System.Windows.Forms.CheckBox externalGaugeCheckBox;
		private System.Windows.Forms.DateTimePicker datePicker;
		private System.Windows.Forms.DateTimePicker timePicker;
		private System.Windows.Forms.GroupBox clockGroupBox;
		private System.Windows.Forms.RadioButton clockManualRadioButton;
		private System.Windows.Forms.RadioButton clockSyncRadioButton;
		private System.Windows.Forms.Timer updateClockTimer;
		private System.Windows.Forms.Button okBtn;
		private System.Windows.Forms.GroupBox samplingRateGroupBox;
		private System.Windows.Forms.Label sampleRateLbl;
		private System.Windows.Forms.NumericUpDown permanentsEdit;
		private System.Windows.Forms.Panel fourToTwentyOutputPanel;
		private System.Windows.Forms.GroupBox fourToTwentyOutputGroupBox;
		private System.Windows.Forms.Label availableChannelsLbl;
		private System.Windows.Forms.Label selectedChannelsLbl;
		private System.Windows.Forms.DataGridView selectedChannelsGrid1;
		private System.Windows.Forms.Button swapChannelsBtn;
		private System.Windows.Forms.CheckBox fourToTwentyCheckBox1;
		private System.Windows.Forms.CheckBox logSystemVoltsCheckBox;
		private System.Windows.Forms.ListBox availableChannelsListBox;
		private System.Windows.Forms.Button testBtn;
		private System.Windows.Forms.Panel toolsSetupPanel;
		private System.Windows.Forms.GroupBox toolsSetupGroupBox;
		private System.Windows.Forms.ComboBox sampleRateComboBox;
		private System.Windows.Forms.TabControl selectedChannelsTabControl;
		private System.Windows.Forms.TabPage module1TabPage;
		private System.Windows.Forms.TabPage module2TabPage;
		private System.Windows.Forms.DataGridView selectedChannelsGrid2;
		private System.Windows.Forms.CheckBox fourToTwentyCheckBox2;
		private System.Windows.Forms.Label totalNumberOfGaugesLbl;
		private System.Windows.Forms.Button factoryResetBtn;
		private System.Windows.Forms.GroupBox gaugeTypeGroupBox;
		private System.Windows.Forms.RadioButton quartzSingleGaugeRadioButton;
		private System.Windows.Forms.RadioButton standardGaugeRadioButton;
		private System.Windows.Forms.Panel masterSettingsPanel;
		private System.Windows.Forms.GroupBox masterSettingsGroupBox;
		private System.Windows.Forms.NumericUpDown toolVoltageEdit;
		private System.Windows.Forms.Button applyBtn;
		private System.Windows.Forms.Panel deviceSetupPanel;
		private System.Windows.Forms.GroupBox deviceSetupGroupBox;
		private System.Windows.Forms.NumericUpDown deviceSetupSerialNumberEdit;
		private System.Windows.Forms.Label deviceSetupSerialNumberLbl;
		private System.Windows.Forms.Button deviceSetupBtn;
		private System.Windows.Forms.Label deviceSetupModbusAddressLbl;
		private System.Windows.Forms.NumericUpDown deviceSetupModbusAddressEdit;
		private System.Windows.Forms.Label deviceSetupSampleRateLbl;
		private System.Windows.Forms.ComboBox deviceSetupSampleRateComboBox;
		private System.Windows.Forms.Button exportBtn;
		private System.Windows.Forms.Button importBtn;
		private System.Windows.Forms.DataGridViewTextBoxColumn outputColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn gaugeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn lowSpanColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn highSpanColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.GroupBox passwordGroupBox;
		private System.Windows.Forms.CheckBox passwordCheckBox;
		private System.Windows.Forms.NumericUpDown passwordEdit;
		private System.Windows.Forms.CheckBox lockScadaCheckBox;
		private System.Windows.Forms.ComboBox scadaCommunicationSpeedComboBox;
		private System.Windows.Forms.Label scadaCommunicationSpeedLbl;
		private System.Windows.Forms.ComboBox spriteCommunicationSpeedComboBox;
		private System.Windows.Forms.Label sprintCommunicationSpeedLbl;
		private System.Windows.Forms.NumericUpDown syncWidthEdit;
		private System.Windows.Forms.NumericUpDown syncVoltageEdit;
		private System.Windows.Forms.NumericUpDown timeSlotDurationEdit;
		private System.Windows.Forms.ComboBox pressureUnitsComboBox;
		private System.Windows.Forms.ComboBox temperatureUnitsComboBox;
		private System.Windows.Forms.Label pressureUnitsLbl;
		private System.Windows.Forms.Label temperatureUnitsLbl;
		private System.Windows.Forms.Label accelerationUnitsLbl;
		private System.Windows.Forms.ComboBox accelerationUnitsComboBox;
		private System.Windows.Forms.CheckBox impliedDecimalOneZeroPlaceCheckBox;
		private System.Windows.Forms.Label supplyVoltageUnitsLabel;
		private System.Windows.Forms.Label syncPulseVoltageUnitsLabel;
		private System.Windows.Forms.Label syncPulseStepTimeUnitsLabel;
		private System.Windows.Forms.Label timeSlotDurationUnitsLabel;
		private System.Windows.Forms.Panel filterSettingsPanel;
		private System.Windows.Forms.GroupBox filterSettingsGroupBox;
		private System.Windows.Forms.CheckBox serialNumberFilteringCheckBox;
		private System.Windows.Forms.GroupBox dataSubstituteGroupBox;
		private System.Windows.Forms.NumericUpDown numberOfSubstituesEdit;
		private System.Windows.Forms.Label numberOfSubstituesLbl;
		private System.Windows.Forms.NumericUpDown temperatureSubstituteEdit;
		private System.Windows.Forms.Label temperatureSubstituteLbl;
		private System.Windows.Forms.NumericUpDown pressureSubstituteEdit;
		private System.Windows.Forms.Label pressureSubstituteLbl;
		private System.Windows.Forms.CheckBox enableDataSubstituteCheckBox;
		private System.Windows.Forms.GroupBox rawCountFilterGroupBox;
		private System.Windows.Forms.NumericUpDown temperatureHighRawCountFilterEdit;
		private System.Windows.Forms.Label temperatureHighRawCountFilterLbl;
		private System.Windows.Forms.NumericUpDown pressureHighRawCountFilterEdit;
		private System.Windows.Forms.Label pressureHighRawCountFilterLbl;
		private System.Windows.Forms.NumericUpDown temperatureLowRawCountFilterEdit;
		private System.Windows.Forms.Label temperatureLowRawCountFilterLbl;
		private System.Windows.Forms.NumericUpDown pressureLowRawCountFilterEdit;
		private System.Windows.Forms.Label pressureLowRawCountFilterLbl;
		private System.Windows.Forms.CheckBox rawCountFilterCheckBox;
		private System.Windows.Forms.GroupBox SCADAGroupBox;
		private System.Windows.Forms.Panel slaveSettingsPanel;
		private System.Windows.Forms.GroupBox slaveSettingsGroupBox;
		private System.Windows.Forms.GroupBox spriteBaudRateGroupBox;
		private System.Windows.Forms.Panel genericSlavePanel;
		private System.Windows.Forms.GroupBox genericSlaveGroupBox;
		private Button saveSlaveConfigurationBtn;
		private DataGridView slavesDataGrid;
		private Label slaveConfigurationsLbl;
		private DataGridViewTextBoxColumn slaveToolSlotColumn;
		private DataGridViewTextBoxColumn slaveDeviceNameColumn;
		private GroupBox deviceToggleSlaveGroupBox;
		private CheckBox slave2CheckBox2;
		private CheckBox slave1CheckBox2;
		/// <summary>
		/// Designer container for components. It starts as null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#region constructor
		// Constructor
		public settingsFormD3X(mainForm mainFormInstance)
		{
			// Has to run first, because applyLanguageText below writes to controls that only exist
			// once the designer code has created them.
			InitializeComponent();
			// Stored before applyLanguageText, which dereferences mainFormInstance.connectedSAU
			// when it builds the slave checkbox captions and the unit combos.
			this.mainFormInstance = mainFormInstance;
			// Sets the main form as this form's owner in Windows Forms, which keeps this dialog
			// tied to it.
			this.Owner = mainFormInstance;
            // Super users get no differential at all. Every other user gets the connected SAU's
            // value, so the SAU must already be present whenever the user is not a super user.
            if (mainFormInstance.SuperUser == true)
            {
                voltageDifferential = 0;
            }
            else
            {
                // The SAU's value is cast explicitly to decimal. If that value is a floating-point
                // type and lies outside the decimal range, the cast throws.
                voltageDifferential = (decimal)mainFormInstance.connectedSAU.ToolSyncVoltageDifferential;
            }
            
			// Localized text is set here, in the constructor, before the Load event runs. Because
			// of this the combo boxes and the settings list already hold their items when
			// getSettings and displaySettings run during load.
			applyLanguageText();
		}
		#endregion

		private void settingsForm_Load(object sender, System.EventArgs e)
		{
			// Cleared on each load, so a flag left over from an earlier showing of the same form
			// instance does not carry into this one.
			bypassCompareStates = false;

			setSize();

			// Sets the window title from the language resource every time the form loads.
			this.Text = languageResource.str_SystemSettings;

			// All nine settings panels get the same top and left position, so they overlap in one
			// area. Only the one that is visible shows there.
			systemSetupPanel.Top = 0;
			displaySettingsPanel.Top = 0;
			fourToTwentyOutputPanel.Top = 0;
			toolsSetupPanel.Top = 0;
			masterSettingsPanel.Top = 0;
			slaveSettingsPanel.Top = 0;
			deviceSetupPanel.Top = 0;
            filterSettingsPanel.Top = 0;
			genericSlavePanel.Top = 0;

			// A left edge of 145 puts every panel at the same horizontal offset. The panels
			// therefore sit to the right of whatever fills the first 145 pixels of the form.
			systemSetupPanel.Left = 145;
			displaySettingsPanel.Left = 145;
			fourToTwentyOutputPanel.Left = 145;
			toolsSetupPanel.Left = 145;
			masterSettingsPanel.Left = 145;
			slaveSettingsPanel.Left = 145;
			deviceSetupPanel.Left = 145;
            filterSettingsPanel.Left = 145;
            genericSlavePanel.Left = 145;

			// Order matters here. The settings are fetched before they are displayed, and font and
			// theme are applied last so they cover whatever displaySettings changed.
			getSettings();
			displaySettings();
			applyFont();
			applyTheme();
		}

		/// <summary>
		/// Writes localized captions to buttons, labels, group boxes and checkboxes. It rebuilds
		/// the items of the unit, sample-rate and settings lists. It is public and safe to call
		/// again, because every list it fills is cleared first.
		/// </summary>
		public void applyLanguageText()
		{
			okBtn.Text = languageResource.str_OK;
			applyBtn.Text = languageResource.str_Apply;
			detectModulesBtn.Text = languageResource.str_DetectModules;
			swapChannelsBtn.Text = languageResource.str_SwapChannels;
			factoryResetBtn.Text = languageResource.str_FactorReset;
			deviceSetupGroupBox.Text = "(" + languageResource.str_Seconds + ")";
			exportBtn.Text = languageResource.str_Export;
			importBtn.Text = languageResource.str_Import;
            deviceSetupBtn.Text = languageResource.str_Setup;
			saveSlaveConfigurationBtn.Text = languageResource.str_Setup;

			// The label text comes from the resource, and a trailing colon is added in code
			// instead of being part of the string. The same pattern is used for the other field
			// labels.
			sampleRateLbl.Text = languageResource.str_logSampleRate + ":";
			currentModbusAddressLbl.Text = languageResource.str_CurrentModbusAddress;
			newModbusAddressLbl.Text = languageResource.str_NewModbusAddress;
			availableChannelsLbl.Text = languageResource.str_AvailableChannels;
			selectedChannelsLbl.Text = languageResource.str_SelectedChannels;
			deviceSetupSerialNumberLbl.Text = languageResource.str_SerialNumber + ":";
			deviceSetupModbusAddressLbl.Text = languageResource.str_ModbusAddress + ":";
			deviceSetupSampleRateLbl.Text = languageResource.str_SampleRate + ":";
			pressureUnitsLbl.Text = languageResource.str_Pressure + ":";
			temperatureUnitsLbl.Text = languageResource.str_Temperature + ":";
			accelerationUnitsLbl.Text = languageResource.str_Acceleration + ":";
            // Unit captions wrap the localized abbreviation in parentheses. Both voltage labels
            // share the volts abbreviation, and both timing labels share the milliseconds
            // abbreviation.
            supplyVoltageUnitsLabel.Text = "(" + languageResource.str_VoltsAbbrivated + ")";
            syncPulseVoltageUnitsLabel.Text = "(" + languageResource.str_VoltsAbbrivated + ")";
            timeSlotDurationUnitsLabel.Text = "(" + languageResource.str_MillisecondsAbbrivated + ")";
            syncPulseStepTimeUnitsLabel.Text = "(" + languageResource.str_MillisecondsAbbrivated + ")";
            scadaCommunicationSpeedLbl.Text = languageResource.str_CommunicationSpeed + ":";
            sprintCommunicationSpeedLbl.Text = languageResource.str_SpriteCommunicationSpeed + ":";
            systemSettingsGroupBox.Text = languageResource.str_SystemSettings;
            masterSettingsGroupBox.Text = languageResource.str_MasterSettings;
            slaveSettingsGroupBox.Text = languageResource.str_SlaveSettings;
            displaySettingsGroupBox.Text = languageResource.str_DisplaySettings;
            filterSettingsGroupBox.Text = languageResource.str_FilterSettings;
            toolsSetupGroupBox.Text = languageResource.str_ToolsSettings;
            fourToTwentyOutputGroupBox.Text = languageResource.str_4to20Output;
            deviceSetupGroupBox.Text = languageResource.str_DeviceSetup;
            genericSlaveGroupBox.Text = languageResource.str_GenericSlave;
            modbusAddressGroupBox.Text = languageResource.str_ModbusAddress;
            deviceToggleSystemSettingsGroupBox.Text = languageResource.str_DeviceToggle;
            deviceToggleSlaveGroupBox.Text = languageResource.str_DeviceToggle;
            unitsGroupBox.Text = languageResource.str_UnitsOfMeasure;
            clockGroupBox.Text = languageResource.str_Clock;
            samplingRateGroupBox.Text = languageResource.str_Logging;
            deviceSetupGroupBox.Text = languageResource.str_DeviceSetup;
            recordOnCheckBox.Text = languageResource.str_RecordOn;
            displayAlwaysOnCheckBox.Text = languageResource.str_DisplayAlwaysOn;
            logRawCountsCheckBox.Text = languageResource.str_LogRawCounts;
            impliedDecimalCheckBox.Text = languageResource.str_ImpliedDecimal;
            logSystemVoltsCheckBox.Text = languageResource.str_LogSystemVolts;
            externalGaugeCheckBox.Text = languageResource.str_ExternalTelemetry;
            fourToTwentyCheckBox1.Text = languageResource.str_4to20Module + " 1";
            fourToTwentyCheckBox2.Text = languageResource.str_4to20Module + " 2";
            // Slave captions use the connected SAU's SlaveDeviceName followed by " 1" or " 2". The
            // same pair is written to the checkboxes in both device-toggle group boxes.
            slave1CheckBox1.Text = mainFormInstance.connectedSAU.SlaveDeviceName+ " 1";       
            slave2CheckBox1.Text = mainFormInstance.connectedSAU.SlaveDeviceName + " 2";

            slave1CheckBox2.Text = mainFormInstance.connectedSAU.SlaveDeviceName + " 1";
            slave2CheckBox2.Text = mainFormInstance.connectedSAU.SlaveDeviceName + " 2";
            passwordCheckBox.Text = languageResource.str_Password; 
            clockSyncRadioButton.Text = languageResource.str_Computer;
            clockManualRadioButton.Text = languageResource.str_Manual;
            // The current unit selections are read before Items.Clear, because clearing a
            // ComboBox's items resets its SelectedIndex to -1. On the first call from the
            // constructor these are whatever the designer left, usually -1.
            int previousPressureUnits = pressureUnitsComboBox.SelectedIndex;
            int previousTemperatureUnits = temperatureUnitsComboBox.SelectedIndex;
            int previousAccelerationUnits = accelerationUnitsComboBox.SelectedIndex;
            // If the SAU does not measure pressure, the combo stays empty after this clear. The
            // same holds for the temperature and acceleration combos further down.
            pressureUnitsComboBox.Items.Clear();
            // The pressure list always has three entries in a fixed order: psi at 0, kPa at 1, Bar
            // at 2. A saved index keeps its meaning only as long as this order stays the same.
            if (mainFormInstance.connectedSAU.Measurements_Pressure == true)
            {
                pressureUnitsComboBox.Items.Add(languageResource.str_psi);
                pressureUnitsComboBox.Items.Add(languageResource.str_kPa);
                pressureUnitsComboBox.Items.Add(languageResource.str_Bar);
                // Setting SelectedIndex to -1 is allowed and leaves nothing selected. An index at
                // or above the item count throws, and the catch then falls back to the first
                // entry. For example, a previous value of 2 keeps Bar, while a value of 5 would
                // select psi.
                try
                {
                    pressureUnitsComboBox.SelectedIndex = previousPressureUnits;
                }
                catch
                {
                    pressureUnitsComboBox.SelectedIndex = 0;
                }
            }
            temperatureUnitsComboBox.Items.Clear();
            // Temperature has two entries, Celsius at 0 and Fahrenheit at 1. A previous index of 2
            // or higher throws, and the catch resets it to Celsius.
            if (mainFormInstance.connectedSAU.Measurements_Temperature == true)
            {
                temperatureUnitsComboBox.Items.Add(languageResource.str_Celsius);
                temperatureUnitsComboBox.Items.Add(languageResource.str_Fahrenheit);
                try
                {
                    temperatureUnitsComboBox.SelectedIndex = previousTemperatureUnits;
                }
                catch
                {
                    temperatureUnitsComboBox.SelectedIndex = 0;
                }
            }
            accelerationUnitsComboBox.Items.Clear();
            // Acceleration also has two entries, with the m/s² abbreviation at 0 and the
            // standard-gravity abbreviation at 1. An out-of-range previous index falls back to 0
            // in the same way.
            if (mainFormInstance.connectedSAU.Measurements_Acceleration == true)
            {
                accelerationUnitsComboBox.Items.Add(languageResource.str_metersPerSecondSquaredAbbr);
                accelerationUnitsComboBox.Items.Add(languageResource.str_standardGravityAbbr);
                try
                {
                    accelerationUnitsComboBox.SelectedIndex = previousAccelerationUnits;
                }
                catch
                {
                    accelerationUnitsComboBox.SelectedIndex = 0;
                }
            }
            // The two sample-rate combos get the same eleven entries in ascending order: six in
            // seconds (1, 2, 5, 10, 20, 30) and five in minutes (1, 5, 10, 30, 60). Unlike the
            // unit combos, their earlier selection is not saved and restored here. After a re-run
            // they have no selection until an index is set again.
            sampleRateComboBox.Items.Clear();
            deviceSetupSampleRateComboBox.Items.Clear();
		    sampleRateComboBox.Items.Add("1 " + languageResource.str_SecondsAbbrivated);
		    sampleRateComboBox.Items.Add("2 " + languageResource.str_SecondsAbbrivated);
		    sampleRateComboBox.Items.Add("5 " + languageResource.str_SecondsAbbrivated);
		    sampleRateComboBox.Items.Add("10 " + languageResource.str_SecondsAbbrivated);
		    sampleRateComboBox.Items.Add("20 " + languageResource.str_SecondsAbbrivated);
		    sampleRateComboBox.Items.Add("30 " + languageResource.str_SecondsAbbrivated);
		    sampleRateComboBox.Items.Add("1 " + languageResource.str_minutesAbbrivation);
		    sampleRateComboBox.Items.Add("5 " + languageResource.str_minutesAbbrivation);
		    sampleRateComboBox.Items.Add("10 " + languageResource.str_minutesAbbrivation);
		    sampleRateComboBox.Items.Add("30 " + languageResource.str_minutesAbbrivation);
		    sampleRateComboBox.Items.Add("60 " + languageResource.str_minutesAbbrivation);
		    deviceSetupSampleRateComboBox.Items.Add("1 " + languageResource.str_SecondsAbbrivated);
		    deviceSetupSampleRateComboBox.Items.Add("2 " + languageResource.str_SecondsAbbrivated);
		    deviceSetupSampleRateComboBox.Items.Add("5 " + languageResource.str_SecondsAbbrivated);
		    deviceSetupSampleRateComboBox.Items.Add("10 " + languageResource.str_SecondsAbbrivated);
		    deviceSetupSampleRateComboBox.Items.Add("20 " + languageResource.str_SecondsAbbrivated);
		    deviceSetupSampleRateComboBox.Items.Add("30 " + languageResource.str_SecondsAbbrivated);
		    deviceSetupSampleRateComboBox.Items.Add("1 " + languageResource.str_minutesAbbrivation);
		    deviceSetupSampleRateComboBox.Items.Add("5 " + languageResource.str_minutesAbbrivation);
		    deviceSetupSampleRateComboBox.Items.Add("10 " + languageResource.str_minutesAbbrivation);
		    deviceSetupSampleRateComboBox.Items.Add("30 " + languageResource.str_minutesAbbrivation);
		    deviceSetupSampleRateComboBox.Items.Add("60 " + languageResource.str_minutesAbbrivation);
			// The settings list always holds eight entries in this order, so their positions run
			// from 0 for System Settings to 7 for Generic Slave. Code that works by selected index
			// depends on this order.
			settingslistBox.Items.Clear();
			settingslistBox.Items.Add(languageResource.str_SystemSettings);
			settingslistBox.Items.Add(languageResource.str_MasterSettings);
			settingslistBox.Items.Add(languageResource.str_SlaveSettings);
            settingslistBox.Items.Add(languageResource.str_DisplaySettings);
            settingslistBox.Items.Add(languageResource.str_FilterSettings);
            settingslistBox.Items.Add(languageResource.str_ToolsSettings);
			settingslistBox.Items.Add(languageResource.str_4to20Output);
			settingslistBox.Items.Add(languageResource.str_GenericSlave);
			// Device Setup is only added for super users, as a ninth entry at index 8. For other
			// users the list stops at index 7.
			if (mainFormInstance.SuperUser == true)
			{
				settingslistBox.Items.Add(languageResource.str_DeviceSetup);
			}
			// The column header is refreshed here. It is the only grid column header set by this
			// method.
			outputColumn.HeaderText = languageResource.str_Output;
		}
        /// <summary>
        /// Applies the main form's LabelFont to the numeric edits, the combo boxes, the
        /// available-channels list box and the Modbus address label. It runs on load after
        /// displaySettings, so controls filled there take on the font too.
        /// </summary>
        public void applyFont()
        {
            // Every control here reads the same LabelFont property from the main form, so a change
            // of that font shows up the next time this method runs.
            modbusAddressLbl.Font = mainFormInstance.LabelFont;
            availableChannelsListBox.Font = mainFormInstance.LabelFont;
            passwordEdit.Font = mainFormInstance.LabelFont;
            newModbusAddressEdit.Font = mainFormInstance.LabelFont;
            pressureHighRawCountFilterEdit.Font = mainFormInstance.LabelFont;
            pressureLowRawCountFilterEdit.Font = mainFormInstance.LabelFont;
            temperatureHighRawCountFilterEdit.Font = mainFormInstance.LabelFont;
            temperatureLowRawCountFilterEdit.Font = mainFormInstance.LabelFont;
            numberOfSubstituesEdit.Font = mainFormInstance.LabelFont;
            pressureSubstituteEdit.Font = mainFormInstance.LabelFont;
            temperatureSubstituteEdit.Font = mainFormInstance.LabelFont;
            availableChannelsListBox.Font = mainFormInstance.LabelFont;
            permanentsEdit.Font = mainFormInstance.LabelFont;
            toolVoltageEdit.Font = mainFormInstance.LabelFont;
            timeSlotDurationEdit.Font = mainFormInstance.LabelFont;
            syncVoltageEdit.Font = mainFormInstance.LabelFont;
            syncWidthEdit.Font = mainFormInstance.LabelFont;
            // The device setup fields get the font even when Device Setup is missing from the
            // settings list for users who are not super users.
            deviceSetupSerialNumberEdit.Font = mainFormInstance.LabelFont;
            deviceSetupModbusAddressEdit.Font = mainFormInstance.LabelFont;
            deviceSetupSampleRateComboBox.Font = mainFormInstance.LabelFont;
            scadaCommunicationSpeedComboBox.Font = mainFormInstance.LabelFont;
            spriteCommunicationSpeedComboBox.Font = mainFormInstance.LabelFont;
            pressureUnitsComboBox.Font = mainFormInstance.LabelFont;
            temperatureUnitsComboBox.Font = mainFormInstance.LabelFont;
            accelerationUnitsComboBox.Font = mainFormInstance.LabelFont;
            sampleRateComboBox.Font = mainFormInstance.LabelFont;
        }
    }
}
