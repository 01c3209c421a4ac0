using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrafen
{
	public partial class settingsFormD3X : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every settings panel starts hidden; layout stays suspended until all controls are added.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Talrafen.settingsFormD3X));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();

			this.settingslistBox = new System.Windows.Forms.ListBox();
			this.systemSetupPanel = new System.Windows.Forms.Panel();
			this.systemSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.passwordGroupBox = new System.Windows.Forms.GroupBox();
			this.passwordEdit = new System.Windows.Forms.NumericUpDown();
			this.passwordCheckBox = new System.Windows.Forms.CheckBox();
			this.factoryResetBtn = new System.Windows.Forms.Button();
			this.samplingRateGroupBox = new System.Windows.Forms.GroupBox();
			this.logSystemVoltsCheckBox = new System.Windows.Forms.CheckBox();
			this.sampleRateComboBox = new System.Windows.Forms.ComboBox();
			this.sampleRateLbl = new System.Windows.Forms.Label();
			this.logRawCountsCheckBox = new System.Windows.Forms.CheckBox();
			this.deviceToggleSystemSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.slave2CheckBox1 = new System.Windows.Forms.CheckBox();
			this.detectModulesBtn = new System.Windows.Forms.Button();
			this.slave1CheckBox1 = new System.Windows.Forms.CheckBox();
			this.externalGaugeCheckBox = new System.Windows.Forms.CheckBox();
			this.impliedDecimalOneZeroPlaceCheckBox = new System.Windows.Forms.CheckBox();
			this.impliedDecimalCheckBox = new System.Windows.Forms.CheckBox();
			this.recordOnCheckBox = new System.Windows.Forms.CheckBox();
			this.clockGroupBox = new System.Windows.Forms.GroupBox();
			this.clockManualRadioButton = new System.Windows.Forms.RadioButton();
			this.clockSyncRadioButton = new System.Windows.Forms.RadioButton();
			this.datePicker = new System.Windows.Forms.DateTimePicker();
			this.timePicker = new System.Windows.Forms.DateTimePicker();
			this.unitsGroupBox = new System.Windows.Forms.GroupBox();
			this.accelerationUnitsLbl = new System.Windows.Forms.Label();
			this.accelerationUnitsComboBox = new System.Windows.Forms.ComboBox();
			this.temperatureUnitsComboBox = new System.Windows.Forms.ComboBox();
			this.temperatureUnitsLbl = new System.Windows.Forms.Label();
			this.pressureUnitsLbl = new System.Windows.Forms.Label();
			this.pressureUnitsComboBox = new System.Windows.Forms.ComboBox();
			this.displayAlwaysOnCheckBox = new System.Windows.Forms.CheckBox();
			this.lockScadaCheckBox = new System.Windows.Forms.CheckBox();
			this.fourToTwentyCheckBox2 = new System.Windows.Forms.CheckBox();
            this.fourToTwentyCheckBox1 = new System.Windows.Forms.CheckBox();
            this.modbusAddressGroupBox = new System.Windows.Forms.GroupBox();
			this.currentModbusAddressPanel = new System.Windows.Forms.Panel();
			this.modbusAddressLbl = new System.Windows.Forms.Label();
			this.currentModbusAddressLbl = new System.Windows.Forms.Label();
			this.newModbusAddressEdit = new System.Windows.Forms.NumericUpDown();
			this.newModbusAddressLbl = new System.Windows.Forms.Label();
			this.displaySettingsPanel = new System.Windows.Forms.Panel();
			this.displaySettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.spriteCommunicationSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.sprintCommunicationSpeedLbl = new System.Windows.Forms.Label();
            this.scadaCommunicationSpeedComboBox = new System.Windows.Forms.ComboBox();
            this.scadaCommunicationSpeedLbl = new System.Windows.Forms.Label();
			this.permanentsEdit = new System.Windows.Forms.NumericUpDown();
			this.updateClockTimer = new System.Windows.Forms.Timer(this.components);
			this.okBtn = new System.Windows.Forms.Button();
			this.fourToTwentyOutputPanel = new System.Windows.Forms.Panel();
			this.fourToTwentyOutputGroupBox = new System.Windows.Forms.GroupBox();
			this.selectedChannelsTabControl = new System.Windows.Forms.TabControl();
			this.module1TabPage = new System.Windows.Forms.TabPage();
			this.selectedChannelsGrid1 = new System.Windows.Forms.DataGridView();
			this.outputColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gaugeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lowSpanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.highSpanColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.module2TabPage = new System.Windows.Forms.TabPage();
			this.selectedChannelsGrid2 = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.swapChannelsBtn = new System.Windows.Forms.Button();
			this.selectedChannelsLbl = new System.Windows.Forms.Label();
			this.availableChannelsLbl = new System.Windows.Forms.Label();
			this.availableChannelsListBox = new System.Windows.Forms.ListBox();
			this.testBtn = new System.Windows.Forms.Button();
			this.toolsSetupPanel = new System.Windows.Forms.Panel();
			this.toolsSetupGroupBox = new System.Windows.Forms.GroupBox();
			this.syncPulseGroupBox = new System.Windows.Forms.GroupBox();
			this.syncPulseStepTimeUnitsLabel = new System.Windows.Forms.Label();
			this.timeSlotDurationUnitsLabel = new System.Windows.Forms.Label();
			this.syncPulseVoltageUnitsLabel = new System.Windows.Forms.Label();
			this.supplyVoltageUnitsLabel = new System.Windows.Forms.Label();
			this.syncWidthEdit = new System.Windows.Forms.NumericUpDown();
			this.syncPulseWidthLbl = new System.Windows.Forms.Label();
			this.syncVoltageEdit = new System.Windows.Forms.NumericUpDown();
			this.syncPulseVoltageLbl = new System.Windows.Forms.Label();
			this.timeSlotDurationEdit = new System.Windows.Forms.NumericUpDown();
			this.timeSlotDurationLbl = new System.Windows.Forms.Label();
			this.toolVoltageEdit = new System.Windows.Forms.NumericUpDown();
			this.NominalVoltageLbl = new System.Windows.Forms.Label();
			this.voltageGainGrid = new System.Windows.Forms.DataGridView();
			this.toolTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.voltageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gainColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.gaugeTypeGroupBox = new System.Windows.Forms.GroupBox();
			this.quartzSingleGaugeRadioButton = new System.Windows.Forms.RadioButton();
			this.standardGaugeRadioButton = new System.Windows.Forms.RadioButton();
			this.totalNumberOfGaugesLbl = new System.Windows.Forms.Label();
			this.masterSettingsPanel = new System.Windows.Forms.Panel();
			this.masterSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.SCADAGroupBox = new System.Windows.Forms.GroupBox();
			this.applyBtn = new System.Windows.Forms.Button();
			this.deviceSetupPanel = new System.Windows.Forms.Panel();
			this.deviceSetupGroupBox = new System.Windows.Forms.GroupBox();
			this.deviceSetupSampleRateComboBox = new System.Windows.Forms.ComboBox();
			this.deviceSetupSampleRateLbl = new System.Windows.Forms.Label();
			this.deviceSetupModbusAddressEdit = new System.Windows.Forms.NumericUpDown();
			this.deviceSetupModbusAddressLbl = new System.Windows.Forms.Label();
			this.deviceSetupSerialNumberEdit = new System.Windows.Forms.NumericUpDown();
			this.deviceSetupSerialNumberLbl = new System.Windows.Forms.Label();
			this.deviceSetupBtn = new System.Windows.Forms.Button();
			this.exportBtn = new System.Windows.Forms.Button();
			this.importBtn = new System.Windows.Forms.Button();
			this.filterSettingsPanel = new System.Windows.Forms.Panel();
			this.filterSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.serialNumberFilteringCheckBox = new System.Windows.Forms.CheckBox();
			this.dataSubstituteGroupBox = new System.Windows.Forms.GroupBox();
			this.numberOfSubstituesEdit = new System.Windows.Forms.NumericUpDown();
			this.numberOfSubstituesLbl = new System.Windows.Forms.Label();
			this.temperatureSubstituteEdit = new System.Windows.Forms.NumericUpDown();
			this.temperatureSubstituteLbl = new System.Windows.Forms.Label();
			this.pressureSubstituteEdit = new System.Windows.Forms.NumericUpDown();
			this.pressureSubstituteLbl = new System.Windows.Forms.Label();
			this.enableDataSubstituteCheckBox = new System.Windows.Forms.CheckBox();
			this.rawCountFilterGroupBox = new System.Windows.Forms.GroupBox();
			this.temperatureHighRawCountFilterEdit = new System.Windows.Forms.NumericUpDown();
			this.temperatureHighRawCountFilterLbl = new System.Windows.Forms.Label();
			this.pressureHighRawCountFilterEdit = new System.Windows.Forms.NumericUpDown();
			this.pressureHighRawCountFilterLbl = new System.Windows.Forms.Label();
			this.temperatureLowRawCountFilterEdit = new System.Windows.Forms.NumericUpDown();
			this.temperatureLowRawCountFilterLbl = new System.Windows.Forms.Label();
			this.pressureLowRawCountFilterEdit = new System.Windows.Forms.NumericUpDown();
			this.pressureLowRawCountFilterLbl = new System.Windows.Forms.Label();
			this.rawCountFilterCheckBox = new System.Windows.Forms.CheckBox();
			this.slaveSettingsPanel = new System.Windows.Forms.Panel();
			this.slaveSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.spriteBaudRateGroupBox = new System.Windows.Forms.GroupBox();
			this.genericSlavePanel = new System.Windows.Forms.Panel();
			this.genericSlaveGroupBox = new System.Windows.Forms.GroupBox();
			this.deviceToggleSlaveGroupBox = new System.Windows.Forms.GroupBox();
			this.slave2CheckBox2 = new System.Windows.Forms.CheckBox();
			this.slave1CheckBox2 = new System.Windows.Forms.CheckBox();
			this.slaveConfigurationsLbl = new System.Windows.Forms.Label();
			this.slavesDataGrid = new System.Windows.Forms.DataGridView();
			this.slaveToolSlotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.slaveDeviceNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.saveSlaveConfigurationBtn = new System.Windows.Forms.Button();
			this.systemSetupPanel.SuspendLayout();
			this.systemSettingsGroupBox.SuspendLayout();
			this.passwordGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.passwordEdit)).BeginInit();
			this.samplingRateGroupBox.SuspendLayout();
			this.deviceToggleSystemSettingsGroupBox.SuspendLayout();
			this.clockGroupBox.SuspendLayout();
			this.unitsGroupBox.SuspendLayout();
			this.modbusAddressGroupBox.SuspendLayout();
			this.currentModbusAddressPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.newModbusAddressEdit)).BeginInit();
			this.displaySettingsPanel.SuspendLayout();
			this.displaySettingsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.permanentsEdit)).BeginInit();
			this.fourToTwentyOutputPanel.SuspendLayout();
			this.fourToTwentyOutputGroupBox.SuspendLayout();
			this.selectedChannelsTabControl.SuspendLayout();
			this.module1TabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectedChannelsGrid1)).BeginInit();
			this.module2TabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectedChannelsGrid2)).BeginInit();
			this.toolsSetupPanel.SuspendLayout();
			this.toolsSetupGroupBox.SuspendLayout();
			this.syncPulseGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.syncWidthEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.syncVoltageEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSlotDurationEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolVoltageEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.voltageGainGrid)).BeginInit();
			this.gaugeTypeGroupBox.SuspendLayout();
			this.masterSettingsPanel.SuspendLayout();
			this.masterSettingsGroupBox.SuspendLayout();
			this.SCADAGroupBox.SuspendLayout();
			this.deviceSetupPanel.SuspendLayout();
			this.deviceSetupGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.deviceSetupModbusAddressEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceSetupSerialNumberEdit)).BeginInit();
			this.filterSettingsPanel.SuspendLayout();
			this.filterSettingsGroupBox.SuspendLayout();
			this.dataSubstituteGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberOfSubstituesEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureSubstituteEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureSubstituteEdit)).BeginInit();
			this.rawCountFilterGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.temperatureHighRawCountFilterEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureHighRawCountFilterEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLowRawCountFilterEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLowRawCountFilterEdit)).BeginInit();
			this.slaveSettingsPanel.SuspendLayout();
			this.slaveSettingsGroupBox.SuspendLayout();
			this.spriteBaudRateGroupBox.SuspendLayout();
			this.genericSlavePanel.SuspendLayout();
			this.genericSlaveGroupBox.SuspendLayout();
			this.deviceToggleSlaveGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.slavesDataGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// settingslistBox
			// 
			this.settingslistBox.BackColor = System.Drawing.Color.White;
			this.settingslistBox.ForeColor = System.Drawing.Color.Black;
			this.settingslistBox.FormattingEnabled = true;
			this.settingslistBox.Items.AddRange(new object[] {
            "System Settings"});
			this.settingslistBox.Location = new System.Drawing.Point(12, 12);
			this.settingslistBox.Name = "settingslistBox";
			this.settingslistBox.Size = new System.Drawing.Size(130, 420);
			this.settingslistBox.TabIndex = 0;
			this.settingslistBox.SelectedIndexChanged += new System.EventHandler(this.settingslistBox_SelectedIndexChanged);
			// 
			// systemSetupPanel
			// 
			this.systemSetupPanel.BackColor = System.Drawing.Color.Transparent;
			this.systemSetupPanel.Controls.Add(this.systemSettingsGroupBox);
			this.systemSetupPanel.Location = new System.Drawing.Point(148, 0);
			this.systemSetupPanel.Name = "systemSetupPanel";
			this.systemSetupPanel.Size = new System.Drawing.Size(455, 440);
			this.systemSetupPanel.TabIndex = 1;
			this.systemSetupPanel.TabStop = true;
			this.systemSetupPanel.Visible = false;
			// 
			// systemSettingsGroupBox
			// 
			this.systemSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.systemSettingsGroupBox.Controls.Add(this.passwordGroupBox);
			this.systemSettingsGroupBox.Controls.Add(this.factoryResetBtn);
			this.systemSettingsGroupBox.Controls.Add(this.samplingRateGroupBox);
			this.systemSettingsGroupBox.Controls.Add(this.deviceToggleSystemSettingsGroupBox);
			this.systemSettingsGroupBox.Controls.Add(this.impliedDecimalOneZeroPlaceCheckBox);
			this.systemSettingsGroupBox.Controls.Add(this.impliedDecimalCheckBox);
			this.systemSettingsGroupBox.Controls.Add(this.recordOnCheckBox);
			this.systemSettingsGroupBox.Controls.Add(this.clockGroupBox);
			this.systemSettingsGroupBox.Controls.Add(this.unitsGroupBox);
			this.systemSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.systemSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.systemSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
			this.systemSettingsGroupBox.Name = "systemSettingsGroupBox";
			this.systemSettingsGroupBox.Size = new System.Drawing.Size(448, 430);
			this.systemSettingsGroupBox.TabIndex = 10;
			this.systemSettingsGroupBox.TabStop = false;
			this.systemSettingsGroupBox.Text = "System Settings";
			// 
			// passwordGroupBox
			// 
			this.passwordGroupBox.Controls.Add(this.passwordEdit);
			this.passwordGroupBox.Controls.Add(this.passwordCheckBox);
			this.passwordGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.passwordGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.passwordGroupBox.Location = new System.Drawing.Point(296, 140);
			this.passwordGroupBox.Name = "passwordGroupBox";
			this.passwordGroupBox.Size = new System.Drawing.Size(146, 75);
			this.passwordGroupBox.TabIndex = 1;
			this.passwordGroupBox.TabStop = false;
			this.passwordGroupBox.Text = "Password";
			// 
			// passwordEdit
			// 
			this.passwordEdit.BackColor = System.Drawing.Color.White;
			this.passwordEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.passwordEdit.ForeColor = System.Drawing.Color.Black;
			this.passwordEdit.Location = new System.Drawing.Point(15, 38);
			this.passwordEdit.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.passwordEdit.Name = "passwordEdit";
			this.passwordEdit.Size = new System.Drawing.Size(44, 20);
			this.passwordEdit.TabIndex = 1;
			this.passwordEdit.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
			// 
			// passwordCheckBox
			// 
			this.passwordCheckBox.AutoSize = true;
			this.passwordCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.passwordCheckBox.ForeColor = System.Drawing.Color.Black;
			this.passwordCheckBox.Location = new System.Drawing.Point(15, 19);
			this.passwordCheckBox.Name = "passwordCheckBox";
			this.passwordCheckBox.Size = new System.Drawing.Size(72, 17);
			this.passwordCheckBox.TabIndex = 0;
			this.passwordCheckBox.Text = "Password";
			this.passwordCheckBox.UseVisualStyleBackColor = true;
			this.passwordCheckBox.CheckedChanged += new System.EventHandler(this.passwordCheckBox_CheckedChanged);
			// 
			// factoryResetBtn
			// 
			this.factoryResetBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.factoryResetBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.factoryResetBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.factoryResetBtn.ForeColor = System.Drawing.Color.Black;
			this.factoryResetBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.factoryResetBtn.Location = new System.Drawing.Point(296, 240);
			this.factoryResetBtn.Name = "factoryResetBtn";
			this.factoryResetBtn.Size = new System.Drawing.Size(100, 27);
			this.factoryResetBtn.TabIndex = 4;
			this.factoryResetBtn.Text = "Factory Reset";
			this.factoryResetBtn.UseVisualStyleBackColor = true;
			this.factoryResetBtn.Click += new System.EventHandler(this.factoryDefaultsBtn_Click);
			this.factoryResetBtn.MouseEnter += new System.EventHandler(this.factoryDefaultsBtn_MouseEnter);
			this.factoryResetBtn.MouseLeave += new System.EventHandler(this.factoryDefaultsBtn_MouseLeave);
			// 
			// samplingRateGroupBox
			// 
			this.samplingRateGroupBox.Controls.Add(this.logSystemVoltsCheckBox);
			this.samplingRateGroupBox.Controls.Add(this.sampleRateComboBox);
			this.samplingRateGroupBox.Controls.Add(this.sampleRateLbl);
			this.samplingRateGroupBox.Controls.Add(this.logRawCountsCheckBox);
			this.samplingRateGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.samplingRateGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.samplingRateGroupBox.Location = new System.Drawing.Point(296, 19);
			this.samplingRateGroupBox.Name = "samplingRateGroupBox";
			this.samplingRateGroupBox.Size = new System.Drawing.Size(146, 115);
			this.samplingRateGroupBox.TabIndex = 3;
			this.samplingRateGroupBox.TabStop = false;
			this.samplingRateGroupBox.Text = "Logging";
			// 
			// logSystemVoltsCheckBox
			// 
			this.logSystemVoltsCheckBox.AutoSize = true;
			this.logSystemVoltsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.logSystemVoltsCheckBox.ForeColor = System.Drawing.Color.Black;
			this.logSystemVoltsCheckBox.Location = new System.Drawing.Point(14, 79);
			this.logSystemVoltsCheckBox.Name = "logSystemVoltsCheckBox";
			this.logSystemVoltsCheckBox.Size = new System.Drawing.Size(107, 17);
			this.logSystemVoltsCheckBox.TabIndex = 3;
			this.logSystemVoltsCheckBox.Text = "Log System Volts";
			this.logSystemVoltsCheckBox.UseVisualStyleBackColor = true;
			// 
			// sampleRateComboBox
			// 
			this.sampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sampleRateComboBox.ForeColor = System.Drawing.Color.Navy;
			this.sampleRateComboBox.FormattingEnabled = true;
			this.sampleRateComboBox.Items.AddRange(new object[] {
            "1 sec",
            "2 sec",
            "5 sec",
            "10 sec",
            "20 sec",
            "30 sec",
            "1 min",
            "5 min",
            "10 min",
            "30 min",
            "60 min"});
			this.sampleRateComboBox.Location = new System.Drawing.Point(15, 34);
			this.sampleRateComboBox.Name = "sampleRateComboBox";
			this.sampleRateComboBox.Size = new System.Drawing.Size(110, 21);
			this.sampleRateComboBox.TabIndex = 0;
			this.sampleRateComboBox.SelectionChangeCommitted += new System.EventHandler(this.sampleRateComboBox_SelectionChangeCommitted);
			// 
			// sampleRateLbl
			// 
			this.sampleRateLbl.AutoSize = true;
			this.sampleRateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sampleRateLbl.ForeColor = System.Drawing.Color.Black;
			this.sampleRateLbl.Location = new System.Drawing.Point(12, 18);
			this.sampleRateLbl.Name = "sampleRateLbl";
			this.sampleRateLbl.Size = new System.Drawing.Size(71, 13);
			this.sampleRateLbl.TabIndex = 0;
			this.sampleRateLbl.Text = "Sample Rate:";
			// 
			// logRawCountsCheckBox
			// 
			this.logRawCountsCheckBox.AutoSize = true;
			this.logRawCountsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.logRawCountsCheckBox.ForeColor = System.Drawing.Color.Black;
			this.logRawCountsCheckBox.Location = new System.Drawing.Point(14, 61);
			this.logRawCountsCheckBox.Name = "logRawCountsCheckBox";
			this.logRawCountsCheckBox.Size = new System.Drawing.Size(105, 17);
			this.logRawCountsCheckBox.TabIndex = 4;
			this.logRawCountsCheckBox.Text = "Log Raw Counts";
			this.logRawCountsCheckBox.UseVisualStyleBackColor = true;
			// 
			// deviceToggleSystemSettingsGroupBox
			// 
			this.deviceToggleSystemSettingsGroupBox.Controls.Add(this.slave2CheckBox1);
			this.deviceToggleSystemSettingsGroupBox.Controls.Add(this.detectModulesBtn);
			this.deviceToggleSystemSettingsGroupBox.Controls.Add(this.slave1CheckBox1);
			this.deviceToggleSystemSettingsGroupBox.Controls.Add(this.externalGaugeCheckBox);
			this.deviceToggleSystemSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deviceToggleSystemSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.deviceToggleSystemSettingsGroupBox.Location = new System.Drawing.Point(10, 221);
			this.deviceToggleSystemSettingsGroupBox.Name = "deviceToggleSystemSettingsGroupBox";
			this.deviceToggleSystemSettingsGroupBox.Size = new System.Drawing.Size(280, 105);
			this.deviceToggleSystemSettingsGroupBox.TabIndex = 0;
			this.deviceToggleSystemSettingsGroupBox.TabStop = false;
			this.deviceToggleSystemSettingsGroupBox.Text = "Device Toggle";
			// 
			// slave2CheckBox1
			// 
			this.slave2CheckBox1.AutoSize = true;
			this.slave2CheckBox1.ForeColor = System.Drawing.Color.Black;
			this.slave2CheckBox1.Location = new System.Drawing.Point(12, 75);
			this.slave2CheckBox1.Name = "slave2CheckBox1";
			this.slave2CheckBox1.Size = new System.Drawing.Size(62, 17);
			this.slave2CheckBox1.TabIndex = 1;
			this.slave2CheckBox1.Text = "Slave 2";
			this.slave2CheckBox1.UseVisualStyleBackColor = true;
			this.slave2CheckBox1.CheckedChanged += new System.EventHandler(this.slave2CheckBox1_CheckedChanged);
			// 
			// detectModulesBtn
			// 
			this.detectModulesBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.detectModulesBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.detectModulesBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.detectModulesBtn.ForeColor = System.Drawing.Color.Black;
			this.detectModulesBtn.Location = new System.Drawing.Point(12, 19);
			this.detectModulesBtn.Name = "detectModulesBtn";
			this.detectModulesBtn.Size = new System.Drawing.Size(100, 27);
			this.detectModulesBtn.TabIndex = 4;
			this.detectModulesBtn.Text = "Detect Modules";
			this.detectModulesBtn.UseVisualStyleBackColor = true;
			this.detectModulesBtn.Click += new System.EventHandler(this.detectModulesBtn_Click);
			this.detectModulesBtn.MouseEnter += new System.EventHandler(this.detectModulesBtn_MouseEnter);
			this.detectModulesBtn.MouseLeave += new System.EventHandler(this.detectModulesBtn_MouseLeave);
			// 
			// slave1CheckBox1
			// 
			this.slave1CheckBox1.AutoSize = true;
			this.slave1CheckBox1.ForeColor = System.Drawing.Color.Black;
			this.slave1CheckBox1.Location = new System.Drawing.Point(12, 52);
			this.slave1CheckBox1.Name = "slave1CheckBox1";
			this.slave1CheckBox1.Size = new System.Drawing.Size(62, 17);
			this.slave1CheckBox1.TabIndex = 0;
			this.slave1CheckBox1.Text = "Slave 1";
			this.slave1CheckBox1.UseVisualStyleBackColor = true;
			this.slave1CheckBox1.CheckedChanged += new System.EventHandler(this.slave1CheckBox1_CheckedChanged);
			// 
			// externalGaugeCheckBox
			// 
			this.externalGaugeCheckBox.AutoSize = true;
			this.externalGaugeCheckBox.ForeColor = System.Drawing.Color.Black;
			this.externalGaugeCheckBox.Location = new System.Drawing.Point(116, 52);
			this.externalGaugeCheckBox.Name = "externalGaugeCheckBox";
			this.externalGaugeCheckBox.Size = new System.Drawing.Size(122, 17);
			this.externalGaugeCheckBox.TabIndex = 2;
			this.externalGaugeCheckBox.Text = "External Telemetry 1";
			this.externalGaugeCheckBox.UseVisualStyleBackColor = true;
			// 
			// impliedDecimalOneZeroPlaceCheckBox
			// 
			this.impliedDecimalOneZeroPlaceCheckBox.AutoSize = true;
			this.impliedDecimalOneZeroPlaceCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.impliedDecimalOneZeroPlaceCheckBox.ForeColor = System.Drawing.Color.Black;
			this.impliedDecimalOneZeroPlaceCheckBox.Location = new System.Drawing.Point(10, 355);
			this.impliedDecimalOneZeroPlaceCheckBox.Name = "impliedDecimalOneZeroPlaceCheckBox";
			this.impliedDecimalOneZeroPlaceCheckBox.Size = new System.Drawing.Size(178, 17);
			this.impliedDecimalOneZeroPlaceCheckBox.TabIndex = 7;
			this.impliedDecimalOneZeroPlaceCheckBox.Text = "Implied Decimal One Zero Place";
			this.impliedDecimalOneZeroPlaceCheckBox.UseVisualStyleBackColor = true;
			this.impliedDecimalOneZeroPlaceCheckBox.Visible = false;
			// 
			// impliedDecimalCheckBox
			// 
			this.impliedDecimalCheckBox.AutoSize = true;
			this.impliedDecimalCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.impliedDecimalCheckBox.ForeColor = System.Drawing.Color.Black;
			this.impliedDecimalCheckBox.Location = new System.Drawing.Point(10, 332);
			this.impliedDecimalCheckBox.Name = "impliedDecimalCheckBox";
			this.impliedDecimalCheckBox.Size = new System.Drawing.Size(100, 17);
			this.impliedDecimalCheckBox.TabIndex = 2;
			this.impliedDecimalCheckBox.Text = "Implied Decimal";
			this.impliedDecimalCheckBox.UseVisualStyleBackColor = true;
			// 
			// recordOnCheckBox
			// 
			this.recordOnCheckBox.AutoSize = true;
			this.recordOnCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.recordOnCheckBox.ForeColor = System.Drawing.Color.Black;
			this.recordOnCheckBox.Location = new System.Drawing.Point(10, 378);
			this.recordOnCheckBox.Name = "recordOnCheckBox";
			this.recordOnCheckBox.Size = new System.Drawing.Size(78, 17);
			this.recordOnCheckBox.TabIndex = 6;
			this.recordOnCheckBox.Text = "Record On";
			this.recordOnCheckBox.UseVisualStyleBackColor = true;
			this.recordOnCheckBox.Visible = false;
			// 
			// clockGroupBox
			// 
			this.clockGroupBox.Controls.Add(this.clockManualRadioButton);
			this.clockGroupBox.Controls.Add(this.clockSyncRadioButton);
			this.clockGroupBox.Controls.Add(this.datePicker);
			this.clockGroupBox.Controls.Add(this.timePicker);
			this.clockGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.clockGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.clockGroupBox.Location = new System.Drawing.Point(10, 140);
			this.clockGroupBox.Name = "clockGroupBox";
			this.clockGroupBox.Size = new System.Drawing.Size(280, 75);
			this.clockGroupBox.TabIndex = 2;
			this.clockGroupBox.TabStop = false;
			this.clockGroupBox.Text = "Clock";
			// 
			// clockManualRadioButton
			// 
			this.clockManualRadioButton.AutoSize = true;
			this.clockManualRadioButton.ForeColor = System.Drawing.Color.Black;
			this.clockManualRadioButton.Location = new System.Drawing.Point(15, 42);
			this.clockManualRadioButton.Name = "clockManualRadioButton";
			this.clockManualRadioButton.Size = new System.Drawing.Size(60, 17);
			this.clockManualRadioButton.TabIndex = 1;
			this.clockManualRadioButton.TabStop = true;
			this.clockManualRadioButton.Text = "Manual";
			this.clockManualRadioButton.UseVisualStyleBackColor = true;
			this.clockManualRadioButton.Click += new System.EventHandler(this.clockManualRadioButton_Click);
			// 
			// clockSyncRadioButton
			// 
			this.clockSyncRadioButton.AutoSize = true;
			this.clockSyncRadioButton.ForeColor = System.Drawing.Color.Black;
			this.clockSyncRadioButton.Location = new System.Drawing.Point(15, 19);
			this.clockSyncRadioButton.Name = "clockSyncRadioButton";
			this.clockSyncRadioButton.Size = new System.Drawing.Size(70, 17);
			this.clockSyncRadioButton.TabIndex = 0;
			this.clockSyncRadioButton.TabStop = true;
			this.clockSyncRadioButton.Text = "Computer";
			this.clockSyncRadioButton.UseVisualStyleBackColor = true;
			this.clockSyncRadioButton.Click += new System.EventHandler(this.clockSyncRadioButton_Click);
			// 
			// datePicker
			// 
			this.datePicker.CalendarForeColor = System.Drawing.Color.Black;
			this.datePicker.CalendarMonthBackground = System.Drawing.Color.White;
			this.datePicker.CalendarTitleForeColor = System.Drawing.Color.Black;
			this.datePicker.Location = new System.Drawing.Point(116, 16);
			this.datePicker.MinDate = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
			this.datePicker.Name = "datePicker";
			this.datePicker.Size = new System.Drawing.Size(130, 20);
			this.datePicker.TabIndex = 2;
			this.datePicker.Value = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
			// 
			// timePicker
			// 
			this.timePicker.CalendarForeColor = System.Drawing.Color.Black;
			this.timePicker.CalendarMonthBackground = System.Drawing.Color.White;
			this.timePicker.CalendarTitleForeColor = System.Drawing.Color.Black;
			this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePicker.Location = new System.Drawing.Point(116, 42);
			this.timePicker.MinDate = new System.DateTime(2009, 1, 1, 0, 0, 0, 0);
			this.timePicker.Name = "timePicker";
			this.timePicker.ShowUpDown = true;
			this.timePicker.Size = new System.Drawing.Size(130, 20);
			this.timePicker.TabIndex = 3;
			this.timePicker.Value = new System.DateTime(2009, 9, 16, 0, 0, 0, 0);
			// 
			// unitsGroupBox
			// 
			this.unitsGroupBox.Controls.Add(this.accelerationUnitsLbl);
			this.unitsGroupBox.Controls.Add(this.accelerationUnitsComboBox);
			this.unitsGroupBox.Controls.Add(this.temperatureUnitsComboBox);
			this.unitsGroupBox.Controls.Add(this.temperatureUnitsLbl);
			this.unitsGroupBox.Controls.Add(this.pressureUnitsLbl);
			this.unitsGroupBox.Controls.Add(this.pressureUnitsComboBox);
			this.unitsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.unitsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.unitsGroupBox.Location = new System.Drawing.Point(10, 19);
			this.unitsGroupBox.Name = "unitsGroupBox";
			this.unitsGroupBox.Size = new System.Drawing.Size(280, 115);
			this.unitsGroupBox.TabIndex = 0;
			this.unitsGroupBox.TabStop = false;
			this.unitsGroupBox.Text = "Units";
			// 
			// accelerationUnitsLbl
			// 
			this.accelerationUnitsLbl.AutoSize = true;
			this.accelerationUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.accelerationUnitsLbl.ForeColor = System.Drawing.Color.Black;
			this.accelerationUnitsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.accelerationUnitsLbl.Location = new System.Drawing.Point(15, 65);
			this.accelerationUnitsLbl.Name = "accelerationUnitsLbl";
			this.accelerationUnitsLbl.Size = new System.Drawing.Size(69, 13);
			this.accelerationUnitsLbl.TabIndex = 20;
			this.accelerationUnitsLbl.Text = "Acceleration:";
			// 
			// accelerationUnitsComboBox
			// 
			this.accelerationUnitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.accelerationUnitsComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.accelerationUnitsComboBox.ForeColor = System.Drawing.Color.Navy;
			this.accelerationUnitsComboBox.FormattingEnabled = true;
			this.accelerationUnitsComboBox.Items.AddRange(new object[] {
            "m/s2",
            "g"});
			this.accelerationUnitsComboBox.Location = new System.Drawing.Point(18, 80);
			this.accelerationUnitsComboBox.Name = "accelerationUnitsComboBox";
			this.accelerationUnitsComboBox.Size = new System.Drawing.Size(110, 21);
			this.accelerationUnitsComboBox.TabIndex = 19;
			this.accelerationUnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.accelerationUnitsComboBox_SelectedIndexChanged);
			// 
			// temperatureUnitsComboBox
			// 
			this.temperatureUnitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.temperatureUnitsComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.temperatureUnitsComboBox.ForeColor = System.Drawing.Color.Navy;
			this.temperatureUnitsComboBox.FormattingEnabled = true;
			this.temperatureUnitsComboBox.Items.AddRange(new object[] {
            "Celsius",
            "Fahrenheit"});
			this.temperatureUnitsComboBox.Location = new System.Drawing.Point(156, 34);
			this.temperatureUnitsComboBox.Name = "temperatureUnitsComboBox";
			this.temperatureUnitsComboBox.Size = new System.Drawing.Size(110, 21);
			this.temperatureUnitsComboBox.TabIndex = 8;
			this.temperatureUnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.temperatureUnitsComboBox_SelectedIndexChanged);
			// 
			// temperatureUnitsLbl
			// 
			this.temperatureUnitsLbl.AutoSize = true;
			this.temperatureUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.temperatureUnitsLbl.ForeColor = System.Drawing.Color.Black;
			this.temperatureUnitsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.temperatureUnitsLbl.Location = new System.Drawing.Point(153, 19);
			this.temperatureUnitsLbl.Name = "temperatureUnitsLbl";
			this.temperatureUnitsLbl.Size = new System.Drawing.Size(70, 13);
			this.temperatureUnitsLbl.TabIndex = 18;
			this.temperatureUnitsLbl.Text = "Temperature:";
			// 
			// pressureUnitsLbl
			// 
			this.pressureUnitsLbl.AutoSize = true;
			this.pressureUnitsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pressureUnitsLbl.ForeColor = System.Drawing.Color.Black;
			this.pressureUnitsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pressureUnitsLbl.Location = new System.Drawing.Point(15, 19);
			this.pressureUnitsLbl.Name = "pressureUnitsLbl";
			this.pressureUnitsLbl.Size = new System.Drawing.Size(51, 13);
			this.pressureUnitsLbl.TabIndex = 17;
			this.pressureUnitsLbl.Text = "Pressure:";
			// 
			// pressureUnitsComboBox
			// 
			this.pressureUnitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pressureUnitsComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pressureUnitsComboBox.ForeColor = System.Drawing.Color.Navy;
			this.pressureUnitsComboBox.FormattingEnabled = true;
			this.pressureUnitsComboBox.Items.AddRange(new object[] {
            "PSI",
            "kPa",
            "bar"});
			this.pressureUnitsComboBox.Location = new System.Drawing.Point(18, 34);
			this.pressureUnitsComboBox.Name = "pressureUnitsComboBox";
			this.pressureUnitsComboBox.Size = new System.Drawing.Size(110, 21);
			this.pressureUnitsComboBox.TabIndex = 7;
			this.pressureUnitsComboBox.SelectedIndexChanged += new System.EventHandler(this.pressureUnitsComboBox_SelectedIndexChanged);
			// 
			// displayAlwaysOnCheckBox
			// 
			this.displayAlwaysOnCheckBox.AutoSize = true;
			this.displayAlwaysOnCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.displayAlwaysOnCheckBox.ForeColor = System.Drawing.Color.Black;
			this.displayAlwaysOnCheckBox.Location = new System.Drawing.Point(15, 19);
			this.displayAlwaysOnCheckBox.Name = "displayAlwaysOnCheckBox";
			this.displayAlwaysOnCheckBox.Size = new System.Drawing.Size(113, 17);
			this.displayAlwaysOnCheckBox.TabIndex = 0;
			this.displayAlwaysOnCheckBox.Text = "Display Always On";
			this.displayAlwaysOnCheckBox.UseVisualStyleBackColor = true;
			// 
			// lockScadaCheckBox
			// 
			this.lockScadaCheckBox.AutoSize = true;
			this.lockScadaCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lockScadaCheckBox.ForeColor = System.Drawing.Color.Black;
			this.lockScadaCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lockScadaCheckBox.Location = new System.Drawing.Point(15, 19);
			this.lockScadaCheckBox.Name = "lockScadaCheckBox";
			this.lockScadaCheckBox.Size = new System.Drawing.Size(119, 17);
			this.lockScadaCheckBox.TabIndex = 7;
			this.lockScadaCheckBox.Text = "Full SCADA Access";
			this.lockScadaCheckBox.UseVisualStyleBackColor = true;
			// 
			// fourToTwentyCheckBox2
			// 
			this.fourToTwentyCheckBox2.AutoSize = true;
			this.fourToTwentyCheckBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fourToTwentyCheckBox2.ForeColor = System.Drawing.Color.Black;
			this.fourToTwentyCheckBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.fourToTwentyCheckBox2.Location = new System.Drawing.Point(15, 42);
			this.fourToTwentyCheckBox2.Name = "fourToTwentyCheckBox2";
			this.fourToTwentyCheckBox2.Size = new System.Drawing.Size(106, 17);
			this.fourToTwentyCheckBox2.TabIndex = 5;
			this.fourToTwentyCheckBox2.Text = "4 to 20 Module 2";
			this.fourToTwentyCheckBox2.UseVisualStyleBackColor = true;
			this.fourToTwentyCheckBox2.Click += new System.EventHandler(this.fourToTwentyCheckBox2_Click);
			// 
			// fourToTwentyCheckBox1
			// 
			this.fourToTwentyCheckBox1.AutoSize = true;
			this.fourToTwentyCheckBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.fourToTwentyCheckBox1.ForeColor = System.Drawing.Color.Black;
			this.fourToTwentyCheckBox1.Location = new System.Drawing.Point(15, 19);
			this.fourToTwentyCheckBox1.Name = "fourToTwentyCheckBox1";
			this.fourToTwentyCheckBox1.Size = new System.Drawing.Size(106, 17);
			this.fourToTwentyCheckBox1.TabIndex = 1;
			this.fourToTwentyCheckBox1.Text = "4 to 20 Module 1";
			this.fourToTwentyCheckBox1.UseVisualStyleBackColor = true;
			this.fourToTwentyCheckBox1.Click += new System.EventHandler(this.fourToTwentyCheckBox1_Click);
			// 
			// modbusAddressGroupBox
			// 
			this.modbusAddressGroupBox.Controls.Add(this.currentModbusAddressPanel);
			this.modbusAddressGroupBox.Controls.Add(this.currentModbusAddressLbl);
			this.modbusAddressGroupBox.Controls.Add(this.newModbusAddressEdit);
			this.modbusAddressGroupBox.Controls.Add(this.newModbusAddressLbl);
			this.modbusAddressGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.modbusAddressGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.modbusAddressGroupBox.Location = new System.Drawing.Point(10, 19);
			this.modbusAddressGroupBox.Name = "modbusAddressGroupBox";
			this.modbusAddressGroupBox.Size = new System.Drawing.Size(210, 105);
			this.modbusAddressGroupBox.TabIndex = 0;
			this.modbusAddressGroupBox.TabStop = false;
			this.modbusAddressGroupBox.Text = "Modbus Address";
			// 
			// currentModbusAddressPanel
			// 
			this.currentModbusAddressPanel.BackColor = System.Drawing.Color.Black;
			this.currentModbusAddressPanel.BackgroundImage = global::Talrafen.myResource.blackGradient;
			this.currentModbusAddressPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.currentModbusAddressPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.currentModbusAddressPanel.Controls.Add(this.modbusAddressLbl);
			this.currentModbusAddressPanel.Location = new System.Drawing.Point(15, 32);
			this.currentModbusAddressPanel.Name = "currentModbusAddressPanel";
			this.currentModbusAddressPanel.Size = new System.Drawing.Size(41, 21);
			this.currentModbusAddressPanel.TabIndex = 22;
			// 
			// modbusAddressLbl
			// 
			this.modbusAddressLbl.AutoSize = true;
			this.modbusAddressLbl.BackColor = System.Drawing.Color.Transparent;
			this.modbusAddressLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.modbusAddressLbl.ForeColor = System.Drawing.Color.Lime;
			this.modbusAddressLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.modbusAddressLbl.Location = new System.Drawing.Point(3, 1);
			this.modbusAddressLbl.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.modbusAddressLbl.Name = "modbusAddressLbl";
			this.modbusAddressLbl.Size = new System.Drawing.Size(28, 13);
			this.modbusAddressLbl.TabIndex = 6;
			this.modbusAddressLbl.Text = "250";
			// 
			// currentModbusAddressLbl
			// 
			this.currentModbusAddressLbl.AutoSize = true;
			this.currentModbusAddressLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.currentModbusAddressLbl.ForeColor = System.Drawing.Color.Black;
			this.currentModbusAddressLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.currentModbusAddressLbl.Location = new System.Drawing.Point(12, 16);
			this.currentModbusAddressLbl.Name = "currentModbusAddressLbl";
			this.currentModbusAddressLbl.Size = new System.Drawing.Size(126, 13);
			this.currentModbusAddressLbl.TabIndex = 21;
			this.currentModbusAddressLbl.Text = "Current Modbus Address:";
			// 
			// newModbusAddressEdit
			// 
			this.newModbusAddressEdit.BackColor = System.Drawing.Color.White;
			this.newModbusAddressEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.newModbusAddressEdit.ForeColor = System.Drawing.Color.Black;
			this.newModbusAddressEdit.Location = new System.Drawing.Point(15, 72);
			this.newModbusAddressEdit.Maximum = new decimal(new int[] {
            249,
            0,
            0,
            0});
			this.newModbusAddressEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.newModbusAddressEdit.Name = "newModbusAddressEdit";
			this.newModbusAddressEdit.Size = new System.Drawing.Size(44, 20);
			this.newModbusAddressEdit.TabIndex = 0;
			this.newModbusAddressEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// newModbusAddressLbl
			// 
			this.newModbusAddressLbl.AutoSize = true;
			this.newModbusAddressLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.newModbusAddressLbl.ForeColor = System.Drawing.Color.Black;
			this.newModbusAddressLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.newModbusAddressLbl.Location = new System.Drawing.Point(12, 56);
			this.newModbusAddressLbl.Name = "newModbusAddressLbl";
			this.newModbusAddressLbl.Size = new System.Drawing.Size(114, 13);
			this.newModbusAddressLbl.TabIndex = 19;
			this.newModbusAddressLbl.Text = "New Modbus Address:";
			// 
			// displaySettingsPanel
			// 
			this.displaySettingsPanel.BackColor = System.Drawing.Color.Transparent;
			this.displaySettingsPanel.Controls.Add(this.displaySettingsGroupBox);
			this.displaySettingsPanel.Location = new System.Drawing.Point(605, 0);
			this.displaySettingsPanel.Name = "displaySettingsPanel";
			this.displaySettingsPanel.Size = new System.Drawing.Size(455, 440);
			this.displaySettingsPanel.TabIndex = 2;
			this.displaySettingsPanel.TabStop = true;
			this.displaySettingsPanel.Visible = false;
			// 
			// displaySettingsGroupBox
			// 
			this.displaySettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.displaySettingsGroupBox.Controls.Add(this.displayAlwaysOnCheckBox);
			this.displaySettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.displaySettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.displaySettingsGroupBox.Location = new System.Drawing.Point(4, 6);
			this.displaySettingsGroupBox.Name = "displaySettingsGroupBox";
			this.displaySettingsGroupBox.Size = new System.Drawing.Size(448, 430);
			this.displaySettingsGroupBox.TabIndex = 0;
			this.displaySettingsGroupBox.TabStop = false;
			this.displaySettingsGroupBox.Text = "Display Settings";
			// 
			// spriteCommunicationSpeedComboBox
			// 
			this.spriteCommunicationSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.spriteCommunicationSpeedComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.spriteCommunicationSpeedComboBox.ForeColor = System.Drawing.Color.Navy;
			this.spriteCommunicationSpeedComboBox.FormattingEnabled = true;
			this.spriteCommunicationSpeedComboBox.Items.AddRange(new object[] {
            "9600 bps",
            "38400 bps"});
			this.spriteCommunicationSpeedComboBox.Location = new System.Drawing.Point(18, 35);
			this.spriteCommunicationSpeedComboBox.Name = "spriteCommunicationSpeedComboBox";
			this.spriteCommunicationSpeedComboBox.Size = new System.Drawing.Size(110, 21);
			this.spriteCommunicationSpeedComboBox.TabIndex = 0;
			// 
			// sprintCommunicationSpeedLbl
			// 
			this.sprintCommunicationSpeedLbl.AutoSize = true;
			this.sprintCommunicationSpeedLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.sprintCommunicationSpeedLbl.ForeColor = System.Drawing.Color.Black;
			this.sprintCommunicationSpeedLbl.Location = new System.Drawing.Point(15, 19);
			this.sprintCommunicationSpeedLbl.Name = "sprintCommunicationSpeedLbl";
			this.sprintCommunicationSpeedLbl.Size = new System.Drawing.Size(110, 13);
			this.sprintCommunicationSpeedLbl.TabIndex = 41;
			this.sprintCommunicationSpeedLbl.Text = "Communicatin Speed:";
			// 
			// scadaCommunicationSpeedComboBox
			// 
			this.scadaCommunicationSpeedComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scadaCommunicationSpeedComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.scadaCommunicationSpeedComboBox.ForeColor = System.Drawing.Color.Navy;
			this.scadaCommunicationSpeedComboBox.FormattingEnabled = true;
			this.scadaCommunicationSpeedComboBox.Items.AddRange(new object[] {
            "9600 bps",
            "19200 bps"});
			this.scadaCommunicationSpeedComboBox.Location = new System.Drawing.Point(12, 58);
			this.scadaCommunicationSpeedComboBox.Name = "scadaCommunicationSpeedComboBox";
			this.scadaCommunicationSpeedComboBox.Size = new System.Drawing.Size(110, 21);
			this.scadaCommunicationSpeedComboBox.TabIndex = 1;
			// 
			// scadaCommunicationSpeedLbl
			// 
			this.scadaCommunicationSpeedLbl.AutoSize = true;
			this.scadaCommunicationSpeedLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.scadaCommunicationSpeedLbl.ForeColor = System.Drawing.Color.Black;
			this.scadaCommunicationSpeedLbl.Location = new System.Drawing.Point(12, 42);
			this.scadaCommunicationSpeedLbl.Name = "scadaCommunicationSpeedLbl";
			this.scadaCommunicationSpeedLbl.Size = new System.Drawing.Size(116, 13);
			this.scadaCommunicationSpeedLbl.TabIndex = 43;
			this.scadaCommunicationSpeedLbl.Text = "Communication Speed:";
			// 
			// permanentsEdit
			// 
			this.permanentsEdit.BackColor = System.Drawing.Color.White;
			this.permanentsEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.permanentsEdit.ForeColor = System.Drawing.Color.Black;
			this.permanentsEdit.Location = new System.Drawing.Point(13, 35);
			this.permanentsEdit.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.permanentsEdit.Name = "permanentsEdit";
			this.permanentsEdit.Size = new System.Drawing.Size(56, 20);
			this.permanentsEdit.TabIndex = 0;
			this.permanentsEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.permanentsEdit.ValueChanged += new System.EventHandler(this.permanentsEdit_ValueChanged);
			// 
			// updateClockTimer
			// 
			this.updateClockTimer.Interval = 1000;
			this.updateClockTimer.Tick += new System.EventHandler(this.updateClockTimer_Tick);
			// 
			// okBtn
			// 
			this.okBtn.BackColor = System.Drawing.Color.Transparent;
			this.okBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.okBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.okBtn.Location = new System.Drawing.Point(510, 446);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(90, 27);
			this.okBtn.TabIndex = 25;
			this.okBtn.Text = "OK";
			this.okBtn.UseVisualStyleBackColor = false;
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			this.okBtn.MouseEnter += new System.EventHandler(this.okBtn_MouseEnter);
			this.okBtn.MouseLeave += new System.EventHandler(this.okBtn_MouseLeave);
			// 
			// fourToTwentyOutputPanel
			// 
			this.fourToTwentyOutputPanel.BackColor = System.Drawing.Color.Transparent;
			this.fourToTwentyOutputPanel.Controls.Add(this.fourToTwentyOutputGroupBox);
			this.fourToTwentyOutputPanel.Location = new System.Drawing.Point(605, 944);
			this.fourToTwentyOutputPanel.Name = "fourToTwentyOutputPanel";
			this.fourToTwentyOutputPanel.Size = new System.Drawing.Size(455, 440);
			this.fourToTwentyOutputPanel.TabIndex = 5;
			this.fourToTwentyOutputPanel.TabStop = true;
			this.fourToTwentyOutputPanel.Visible = false;
			// 
			// fourToTwentyOutputGroupBox
			// 
			this.fourToTwentyOutputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fourToTwentyOutputGroupBox.Controls.Add(this.selectedChannelsTabControl);
			this.fourToTwentyOutputGroupBox.Controls.Add(this.swapChannelsBtn);
			this.fourToTwentyOutputGroupBox.Controls.Add(this.selectedChannelsLbl);
			this.fourToTwentyOutputGroupBox.Controls.Add(this.fourToTwentyCheckBox2);
			this.fourToTwentyOutputGroupBox.Controls.Add(this.availableChannelsLbl);
			this.fourToTwentyOutputGroupBox.Controls.Add(this.availableChannelsListBox);
			this.fourToTwentyOutputGroupBox.Controls.Add(this.fourToTwentyCheckBox1);
			this.fourToTwentyOutputGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.fourToTwentyOutputGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.fourToTwentyOutputGroupBox.Location = new System.Drawing.Point(4, 6);
			this.fourToTwentyOutputGroupBox.Name = "fourToTwentyOutputGroupBox";
			this.fourToTwentyOutputGroupBox.Size = new System.Drawing.Size(448, 430);
			this.fourToTwentyOutputGroupBox.TabIndex = 0;
			this.fourToTwentyOutputGroupBox.TabStop = false;
			this.fourToTwentyOutputGroupBox.Text = "4 to 20 Output";
			// 
			// selectedChannelsTabControl
			// 
			this.selectedChannelsTabControl.Controls.Add(this.module1TabPage);
			this.selectedChannelsTabControl.Controls.Add(this.module2TabPage);
			this.selectedChannelsTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.selectedChannelsTabControl.Location = new System.Drawing.Point(15, 227);
			this.selectedChannelsTabControl.Name = "selectedChannelsTabControl";
			this.selectedChannelsTabControl.SelectedIndex = 0;
			this.selectedChannelsTabControl.Size = new System.Drawing.Size(425, 155);
			this.selectedChannelsTabControl.TabIndex = 1;
			// 
			// module1TabPage
			// 
			this.module1TabPage.BackgroundImage = global::Talrafen.myResource.settingsBackground;
			this.module1TabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.module1TabPage.Controls.Add(this.selectedChannelsGrid1);
			this.module1TabPage.Location = new System.Drawing.Point(4, 22);
			this.module1TabPage.Name = "module1TabPage";
			this.module1TabPage.Padding = new System.Windows.Forms.Padding(3);
			this.module1TabPage.Size = new System.Drawing.Size(417, 129);
			this.module1TabPage.TabIndex = 0;
			this.module1TabPage.Text = "Module 1";
			this.module1TabPage.UseVisualStyleBackColor = true;
			// 
			// selectedChannelsGrid1
			// 
			this.selectedChannelsGrid1.AllowUserToAddRows = false;
			this.selectedChannelsGrid1.AllowUserToDeleteRows = false;
			this.selectedChannelsGrid1.AllowUserToResizeColumns = false;
			this.selectedChannelsGrid1.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Green;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.selectedChannelsGrid1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.selectedChannelsGrid1.BackgroundColor = System.Drawing.Color.Black;
			this.selectedChannelsGrid1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Green;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.selectedChannelsGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.selectedChannelsGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.selectedChannelsGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.outputColumn,
            this.gaugeColumn,
            this.lowSpanColumn,
            this.highSpanColumn});
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Green;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.selectedChannelsGrid1.DefaultCellStyle = dataGridViewCellStyle3;
			this.selectedChannelsGrid1.GridColor = System.Drawing.Color.DarkGray;
			this.selectedChannelsGrid1.Location = new System.Drawing.Point(10, 16);
			this.selectedChannelsGrid1.Margin = new System.Windows.Forms.Padding(0);
			this.selectedChannelsGrid1.MultiSelect = false;
			this.selectedChannelsGrid1.Name = "selectedChannelsGrid1";
			this.selectedChannelsGrid1.RowHeadersVisible = false;
			this.selectedChannelsGrid1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Green;
			this.selectedChannelsGrid1.RowsDefaultCellStyle = dataGridViewCellStyle4;
			this.selectedChannelsGrid1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.selectedChannelsGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.selectedChannelsGrid1.ShowCellErrors = false;
			this.selectedChannelsGrid1.ShowCellToolTips = false;
			this.selectedChannelsGrid1.ShowEditingIcon = false;
			this.selectedChannelsGrid1.ShowRowErrors = false;
			this.selectedChannelsGrid1.Size = new System.Drawing.Size(395, 100);
			this.selectedChannelsGrid1.TabIndex = 25;
			this.selectedChannelsGrid1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.selectedChannelsGrid_CellMouseDoubleClick);
			this.selectedChannelsGrid1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.selectedChannelsGrid2_CellValidating);
			// 
			// outputColumn
			// 
			this.outputColumn.Frozen = true;
			this.outputColumn.HeaderText = "Output";
			this.outputColumn.Name = "outputColumn";
			this.outputColumn.ReadOnly = true;
			this.outputColumn.Width = 50;
			// 
			// gaugeColumn
			// 
			this.gaugeColumn.Frozen = true;
			this.gaugeColumn.HeaderText = "Gauge";
			this.gaugeColumn.MinimumWidth = 2;
			this.gaugeColumn.Name = "gaugeColumn";
			this.gaugeColumn.ReadOnly = true;
			this.gaugeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.gaugeColumn.Width = 220;
			// 
			// lowSpanColumn
			// 
			this.lowSpanColumn.Frozen = true;
			this.lowSpanColumn.HeaderText = "Low Span";
			this.lowSpanColumn.MinimumWidth = 2;
			this.lowSpanColumn.Name = "lowSpanColumn";
			this.lowSpanColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.lowSpanColumn.Width = 60;
			// 
			// highSpanColumn
			// 
			this.highSpanColumn.Frozen = true;
			this.highSpanColumn.HeaderText = "High Span";
			this.highSpanColumn.Name = "highSpanColumn";
			this.highSpanColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.highSpanColumn.Width = 60;
			// 
			// module2TabPage
			// 
			this.module2TabPage.BackgroundImage = global::Talrafen.myResource.settingsBackground;
			this.module2TabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.module2TabPage.Controls.Add(this.selectedChannelsGrid2);
			this.module2TabPage.Location = new System.Drawing.Point(4, 22);
			this.module2TabPage.Name = "module2TabPage";
			this.module2TabPage.Padding = new System.Windows.Forms.Padding(3);
			this.module2TabPage.Size = new System.Drawing.Size(417, 129);
			this.module2TabPage.TabIndex = 1;
			this.module2TabPage.Text = "Module 2";
			this.module2TabPage.UseVisualStyleBackColor = true;
			// 
			// selectedChannelsGrid2
			// 
			this.selectedChannelsGrid2.AllowUserToAddRows = false;
			this.selectedChannelsGrid2.AllowUserToDeleteRows = false;
			this.selectedChannelsGrid2.AllowUserToResizeColumns = false;
			this.selectedChannelsGrid2.AllowUserToResizeRows = false;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Green;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.selectedChannelsGrid2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
			this.selectedChannelsGrid2.BackgroundColor = System.Drawing.Color.Black;
			this.selectedChannelsGrid2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Green;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.selectedChannelsGrid2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.selectedChannelsGrid2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.selectedChannelsGrid2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Green;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.selectedChannelsGrid2.DefaultCellStyle = dataGridViewCellStyle7;
			this.selectedChannelsGrid2.GridColor = System.Drawing.Color.DarkGray;
			this.selectedChannelsGrid2.Location = new System.Drawing.Point(10, 16);
			this.selectedChannelsGrid2.Margin = new System.Windows.Forms.Padding(0);
			this.selectedChannelsGrid2.MultiSelect = false;
			this.selectedChannelsGrid2.Name = "selectedChannelsGrid2";
			this.selectedChannelsGrid2.RowHeadersVisible = false;
			this.selectedChannelsGrid2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle8.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Silver;
			dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Green;
			this.selectedChannelsGrid2.RowsDefaultCellStyle = dataGridViewCellStyle8;
			this.selectedChannelsGrid2.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.selectedChannelsGrid2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.selectedChannelsGrid2.ShowCellErrors = false;
			this.selectedChannelsGrid2.ShowCellToolTips = false;
			this.selectedChannelsGrid2.ShowEditingIcon = false;
			this.selectedChannelsGrid2.ShowRowErrors = false;
			this.selectedChannelsGrid2.Size = new System.Drawing.Size(395, 100);
			this.selectedChannelsGrid2.TabIndex = 26;
			this.selectedChannelsGrid2.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.selectedChannelsGrid2_CellMouseDoubleClick);
			this.selectedChannelsGrid2.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.selectedChannelsGrid2_CellValidating);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.Frozen = true;
			this.dataGridViewTextBoxColumn1.HeaderText = "Output";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 50;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.Frozen = true;
			this.dataGridViewTextBoxColumn2.HeaderText = "Gauge";
			this.dataGridViewTextBoxColumn2.MinimumWidth = 2;
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn2.Width = 220;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.Frozen = true;
			this.dataGridViewTextBoxColumn3.HeaderText = "Low Span";
			this.dataGridViewTextBoxColumn3.MinimumWidth = 2;
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn3.Width = 60;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.Frozen = true;
			this.dataGridViewTextBoxColumn4.HeaderText = "High Span";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn4.Width = 60;
			// 
			// swapChannelsBtn
			// 
			this.swapChannelsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.swapChannelsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.swapChannelsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.swapChannelsBtn.ForeColor = System.Drawing.Color.Black;
			this.swapChannelsBtn.Location = new System.Drawing.Point(15, 388);
			this.swapChannelsBtn.Name = "swapChannelsBtn";
			this.swapChannelsBtn.Size = new System.Drawing.Size(100, 27);
			this.swapChannelsBtn.TabIndex = 2;
			this.swapChannelsBtn.Text = "Swap Channels";
			this.swapChannelsBtn.UseVisualStyleBackColor = true;
			this.swapChannelsBtn.Click += new System.EventHandler(this.swapChannelsBtn_Click);
			this.swapChannelsBtn.MouseEnter += new System.EventHandler(this.swapChannelsBtn_MouseEnter);
			this.swapChannelsBtn.MouseLeave += new System.EventHandler(this.swapChannelsBtn_MouseLeave);
			// 
			// selectedChannelsLbl
			// 
			this.selectedChannelsLbl.AutoSize = true;
			this.selectedChannelsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.selectedChannelsLbl.ForeColor = System.Drawing.Color.Black;
			this.selectedChannelsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.selectedChannelsLbl.Location = new System.Drawing.Point(15, 211);
			this.selectedChannelsLbl.Name = "selectedChannelsLbl";
			this.selectedChannelsLbl.Size = new System.Drawing.Size(96, 13);
			this.selectedChannelsLbl.TabIndex = 18;
			this.selectedChannelsLbl.Text = "Selected Channels";
			// 
			// availableChannelsLbl
			// 
			this.availableChannelsLbl.AutoSize = true;
			this.availableChannelsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.availableChannelsLbl.ForeColor = System.Drawing.Color.Black;
			this.availableChannelsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.availableChannelsLbl.Location = new System.Drawing.Point(15, 71);
			this.availableChannelsLbl.Name = "availableChannelsLbl";
			this.availableChannelsLbl.Size = new System.Drawing.Size(97, 13);
			this.availableChannelsLbl.TabIndex = 16;
			this.availableChannelsLbl.Text = "Available Channels";
			// 
			// availableChannelsListBox
			// 
			this.availableChannelsListBox.BackColor = System.Drawing.Color.Black;
			this.availableChannelsListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.availableChannelsListBox.ForeColor = System.Drawing.Color.Lime;
			this.availableChannelsListBox.FormattingEnabled = true;
			this.availableChannelsListBox.Items.AddRange(new object[] {
            "Permanent E XXXXX: Pressure",
            "Permanent E XXXXX: Temperature",
            "Permanent XXXXX: Pressure",
            "Permanent XXXXX: Temperature",
            "Sprite XXXXX: Pressure",
            "Sprite XXXXX: Temperature",
            "SPT XXXXX: Pressure",
            "SPT XXXXX: Temperature"});
			this.availableChannelsListBox.Location = new System.Drawing.Point(18, 87);
			this.availableChannelsListBox.Name = "availableChannelsListBox";
			this.availableChannelsListBox.Size = new System.Drawing.Size(250, 121);
			this.availableChannelsListBox.Sorted = true;
			this.availableChannelsListBox.TabIndex = 0;
			this.availableChannelsListBox.DoubleClick += new System.EventHandler(this.availableChannelsListBox_DoubleClick);
			// 
			// testBtn
			// 
			this.testBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("testBtn.BackgroundImage")));
			this.testBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.testBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.testBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.testBtn.Location = new System.Drawing.Point(12, 446);
			this.testBtn.Name = "testBtn";
			this.testBtn.Size = new System.Drawing.Size(90, 27);
			this.testBtn.TabIndex = 18;
			this.testBtn.TabStop = false;
			this.testBtn.Text = "Test";
			this.testBtn.UseVisualStyleBackColor = true;
			this.testBtn.Visible = false;
			this.testBtn.Click += new System.EventHandler(this.testBtn_Click);
			// 
			// toolsSetupPanel
			// 
			this.toolsSetupPanel.BackColor = System.Drawing.Color.Transparent;
			this.toolsSetupPanel.Controls.Add(this.toolsSetupGroupBox);
			this.toolsSetupPanel.Location = new System.Drawing.Point(1066, 0);
			this.toolsSetupPanel.Name = "toolsSetupPanel";
			this.toolsSetupPanel.Size = new System.Drawing.Size(455, 440);
			this.toolsSetupPanel.TabIndex = 3;
			this.toolsSetupPanel.TabStop = true;
			this.toolsSetupPanel.Visible = false;
			// 
			// toolsSetupGroupBox
			// 
			this.toolsSetupGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.toolsSetupGroupBox.BackColor = System.Drawing.Color.Transparent;
			this.toolsSetupGroupBox.Controls.Add(this.syncPulseGroupBox);
			this.toolsSetupGroupBox.Controls.Add(this.voltageGainGrid);
			this.toolsSetupGroupBox.Controls.Add(this.gaugeTypeGroupBox);
			this.toolsSetupGroupBox.Controls.Add(this.permanentsEdit);
			this.toolsSetupGroupBox.Controls.Add(this.totalNumberOfGaugesLbl);
			this.toolsSetupGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolsSetupGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.toolsSetupGroupBox.Location = new System.Drawing.Point(4, 6);
			this.toolsSetupGroupBox.Name = "toolsSetupGroupBox";
			this.toolsSetupGroupBox.Size = new System.Drawing.Size(448, 430);
			this.toolsSetupGroupBox.TabIndex = 10;
			this.toolsSetupGroupBox.TabStop = false;
			this.toolsSetupGroupBox.Text = "Tools Setup";
			// 
			// syncPulseGroupBox
			// 
			this.syncPulseGroupBox.Controls.Add(this.syncPulseStepTimeUnitsLabel);
			this.syncPulseGroupBox.Controls.Add(this.timeSlotDurationUnitsLabel);
			this.syncPulseGroupBox.Controls.Add(this.syncPulseVoltageUnitsLabel);
			this.syncPulseGroupBox.Controls.Add(this.supplyVoltageUnitsLabel);
			this.syncPulseGroupBox.Controls.Add(this.syncWidthEdit);
			this.syncPulseGroupBox.Controls.Add(this.syncPulseWidthLbl);
			this.syncPulseGroupBox.Controls.Add(this.syncVoltageEdit);
			this.syncPulseGroupBox.Controls.Add(this.syncPulseVoltageLbl);
			this.syncPulseGroupBox.Controls.Add(this.timeSlotDurationEdit);
			this.syncPulseGroupBox.Controls.Add(this.timeSlotDurationLbl);
			this.syncPulseGroupBox.Controls.Add(this.toolVoltageEdit);
			this.syncPulseGroupBox.Controls.Add(this.NominalVoltageLbl);
			this.syncPulseGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.syncPulseGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.syncPulseGroupBox.Location = new System.Drawing.Point(257, 57);
			this.syncPulseGroupBox.Name = "syncPulseGroupBox";
			this.syncPulseGroupBox.Size = new System.Drawing.Size(172, 219);
			this.syncPulseGroupBox.TabIndex = 4;
			this.syncPulseGroupBox.TabStop = false;
			this.syncPulseGroupBox.Text = "Sync Pulse";
			// 
			// syncPulseStepTimeUnitsLabel
			// 
			this.syncPulseStepTimeUnitsLabel.AutoSize = true;
			this.syncPulseStepTimeUnitsLabel.ForeColor = System.Drawing.Color.Black;
			this.syncPulseStepTimeUnitsLabel.Location = new System.Drawing.Point(79, 159);
			this.syncPulseStepTimeUnitsLabel.Name = "syncPulseStepTimeUnitsLabel";
			this.syncPulseStepTimeUnitsLabel.Size = new System.Drawing.Size(26, 13);
			this.syncPulseStepTimeUnitsLabel.TabIndex = 33;
			this.syncPulseStepTimeUnitsLabel.Text = "(ms)";
			// 
			// timeSlotDurationUnitsLabel
			// 
			this.timeSlotDurationUnitsLabel.AutoSize = true;
			this.timeSlotDurationUnitsLabel.ForeColor = System.Drawing.Color.Black;
			this.timeSlotDurationUnitsLabel.Location = new System.Drawing.Point(79, 81);
			this.timeSlotDurationUnitsLabel.Name = "timeSlotDurationUnitsLabel";
			this.timeSlotDurationUnitsLabel.Size = new System.Drawing.Size(26, 13);
			this.timeSlotDurationUnitsLabel.TabIndex = 32;
			this.timeSlotDurationUnitsLabel.Text = "(ms)";
			// 
			// syncPulseVoltageUnitsLabel
			// 
			this.syncPulseVoltageUnitsLabel.AutoSize = true;
			this.syncPulseVoltageUnitsLabel.ForeColor = System.Drawing.Color.Black;
			this.syncPulseVoltageUnitsLabel.Location = new System.Drawing.Point(79, 120);
			this.syncPulseVoltageUnitsLabel.Name = "syncPulseVoltageUnitsLabel";
			this.syncPulseVoltageUnitsLabel.Size = new System.Drawing.Size(20, 13);
			this.syncPulseVoltageUnitsLabel.TabIndex = 31;
			this.syncPulseVoltageUnitsLabel.Text = "(V)";
			// 
			// supplyVoltageUnitsLabel
			// 
			this.supplyVoltageUnitsLabel.AutoSize = true;
			this.supplyVoltageUnitsLabel.ForeColor = System.Drawing.Color.Black;
			this.supplyVoltageUnitsLabel.Location = new System.Drawing.Point(79, 41);
			this.supplyVoltageUnitsLabel.Name = "supplyVoltageUnitsLabel";
			this.supplyVoltageUnitsLabel.Size = new System.Drawing.Size(20, 13);
			this.supplyVoltageUnitsLabel.TabIndex = 24;
			this.supplyVoltageUnitsLabel.Text = "(V)";
			// 
			// syncWidthEdit
			// 
			this.syncWidthEdit.BackColor = System.Drawing.Color.White;
			this.syncWidthEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.syncWidthEdit.ForeColor = System.Drawing.Color.Black;
			this.syncWidthEdit.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.syncWidthEdit.Location = new System.Drawing.Point(13, 152);
			this.syncWidthEdit.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.syncWidthEdit.Name = "syncWidthEdit";
			this.syncWidthEdit.Size = new System.Drawing.Size(60, 20);
			this.syncWidthEdit.TabIndex = 30;
			this.syncWidthEdit.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			// 
			// syncPulseWidthLbl
			// 
			this.syncPulseWidthLbl.AutoSize = true;
			this.syncPulseWidthLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.syncPulseWidthLbl.ForeColor = System.Drawing.Color.Black;
			this.syncPulseWidthLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.syncPulseWidthLbl.Location = new System.Drawing.Point(10, 136);
			this.syncPulseWidthLbl.Name = "syncPulseWidthLbl";
			this.syncPulseWidthLbl.Size = new System.Drawing.Size(94, 13);
			this.syncPulseWidthLbl.TabIndex = 29;
			this.syncPulseWidthLbl.Text = "Sync Pulse Width:";
			// 
			// syncVoltageEdit
			// 
			this.syncVoltageEdit.BackColor = System.Drawing.Color.White;
			this.syncVoltageEdit.DecimalPlaces = 2;
			this.syncVoltageEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.syncVoltageEdit.ForeColor = System.Drawing.Color.Black;
			this.syncVoltageEdit.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
			this.syncVoltageEdit.Location = new System.Drawing.Point(13, 113);
			this.syncVoltageEdit.Maximum = new decimal(new int[] {
            41,
            0,
            0,
            0});
			this.syncVoltageEdit.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.syncVoltageEdit.Name = "syncVoltageEdit";
			this.syncVoltageEdit.Size = new System.Drawing.Size(60, 20);
			this.syncVoltageEdit.TabIndex = 28;
			this.syncVoltageEdit.Value = new decimal(new int[] {
            41,
            0,
            0,
            0});
			this.syncVoltageEdit.ValueChanged += new System.EventHandler(this.syncPulseStepVoltageEdit_ValueChanged);
			// 
			// syncPulseVoltageLbl
			// 
			this.syncPulseVoltageLbl.AutoSize = true;
			this.syncPulseVoltageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.syncPulseVoltageLbl.ForeColor = System.Drawing.Color.Black;
			this.syncPulseVoltageLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.syncPulseVoltageLbl.Location = new System.Drawing.Point(10, 97);
			this.syncPulseVoltageLbl.Name = "syncPulseVoltageLbl";
			this.syncPulseVoltageLbl.Size = new System.Drawing.Size(73, 13);
			this.syncPulseVoltageLbl.TabIndex = 27;
			this.syncPulseVoltageLbl.Text = "Sync Voltage:";
			// 
			// timeSlotDurationEdit
			// 
			this.timeSlotDurationEdit.BackColor = System.Drawing.Color.White;
			this.timeSlotDurationEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.timeSlotDurationEdit.ForeColor = System.Drawing.Color.Black;
			this.timeSlotDurationEdit.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.timeSlotDurationEdit.Location = new System.Drawing.Point(13, 74);
			this.timeSlotDurationEdit.Maximum = new decimal(new int[] {
            2550,
            0,
            0,
            0});
			this.timeSlotDurationEdit.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.timeSlotDurationEdit.Name = "timeSlotDurationEdit";
			this.timeSlotDurationEdit.Size = new System.Drawing.Size(60, 20);
			this.timeSlotDurationEdit.TabIndex = 26;
			this.timeSlotDurationEdit.Value = new decimal(new int[] {
            2550,
            0,
            0,
            0});
			// 
			// timeSlotDurationLbl
			// 
			this.timeSlotDurationLbl.AutoSize = true;
			this.timeSlotDurationLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.timeSlotDurationLbl.ForeColor = System.Drawing.Color.Black;
			this.timeSlotDurationLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.timeSlotDurationLbl.Location = new System.Drawing.Point(10, 58);
			this.timeSlotDurationLbl.Name = "timeSlotDurationLbl";
			this.timeSlotDurationLbl.Size = new System.Drawing.Size(97, 13);
			this.timeSlotDurationLbl.TabIndex = 25;
			this.timeSlotDurationLbl.Text = "Time Slot Duration:";
			// 
			// toolVoltageEdit
			// 
			this.toolVoltageEdit.BackColor = System.Drawing.Color.White;
			this.toolVoltageEdit.DecimalPlaces = 2;
			this.toolVoltageEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.toolVoltageEdit.ForeColor = System.Drawing.Color.Black;
			this.toolVoltageEdit.Increment = new decimal(new int[] {
            2,
            0,
            0,
            65536});
			this.toolVoltageEdit.Location = new System.Drawing.Point(13, 35);
			this.toolVoltageEdit.Maximum = new decimal(new int[] {
            41,
            0,
            0,
            0});
			this.toolVoltageEdit.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.toolVoltageEdit.Name = "toolVoltageEdit";
			this.toolVoltageEdit.Size = new System.Drawing.Size(60, 20);
			this.toolVoltageEdit.TabIndex = 24;
			this.toolVoltageEdit.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.toolVoltageEdit.ValueChanged += new System.EventHandler(this.supplyVoltageEdit_ValueChanged);
			// 
			// NominalVoltageLbl
			// 
			this.NominalVoltageLbl.AutoSize = true;
			this.NominalVoltageLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.NominalVoltageLbl.ForeColor = System.Drawing.Color.Black;
			this.NominalVoltageLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.NominalVoltageLbl.Location = new System.Drawing.Point(10, 19);
			this.NominalVoltageLbl.Name = "NominalVoltageLbl";
			this.NominalVoltageLbl.Size = new System.Drawing.Size(70, 13);
			this.NominalVoltageLbl.TabIndex = 23;
			this.NominalVoltageLbl.Text = "Tool Voltage:";
			// 
			// voltageGainGrid
			// 
			this.voltageGainGrid.AllowUserToAddRows = false;
			this.voltageGainGrid.AllowUserToDeleteRows = false;
			this.voltageGainGrid.AllowUserToResizeColumns = false;
			this.voltageGainGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.Color.Lavender;
			dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.voltageGainGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle9;
			this.voltageGainGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.voltageGainGrid.BackgroundColor = System.Drawing.Color.White;
			this.voltageGainGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(171)))), ((int)(((byte)(248)))));
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.voltageGainGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
			this.voltageGainGrid.ColumnHeadersHeight = 34;
			this.voltageGainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.voltageGainGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.toolTypeColumn,
            this.voltageColumn,
            this.gainColumn});
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			dataGridViewCellStyle11.ForeColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.White;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.voltageGainGrid.DefaultCellStyle = dataGridViewCellStyle11;
			this.voltageGainGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.voltageGainGrid.GridColor = System.Drawing.Color.DarkGray;
			this.voltageGainGrid.Location = new System.Drawing.Point(13, 61);
			this.voltageGainGrid.Margin = new System.Windows.Forms.Padding(0);
			this.voltageGainGrid.MultiSelect = false;
			this.voltageGainGrid.Name = "voltageGainGrid";
			this.voltageGainGrid.RowHeadersVisible = false;
			this.voltageGainGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.voltageGainGrid.RowsDefaultCellStyle = dataGridViewCellStyle12;
			this.voltageGainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.voltageGainGrid.ShowCellErrors = false;
			this.voltageGainGrid.ShowCellToolTips = false;
			this.voltageGainGrid.ShowEditingIcon = false;
			this.voltageGainGrid.ShowRowErrors = false;
			this.voltageGainGrid.Size = new System.Drawing.Size(235, 215);
			this.voltageGainGrid.TabIndex = 23;
			this.voltageGainGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.voltageGainGrid_CellEndEdit);
			this.voltageGainGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.voltageGainGrid_EditingControlShowing);
			// 
			// toolTypeColumn
			// 
			this.toolTypeColumn.HeaderText = "Gauge";
			this.toolTypeColumn.Name = "toolTypeColumn";
			this.toolTypeColumn.ReadOnly = true;
			this.toolTypeColumn.Width = 80;
			// 
			// voltageColumn
			// 
			this.voltageColumn.FillWeight = 80F;
			this.voltageColumn.HeaderText = "Voltage";
			this.voltageColumn.Name = "voltageColumn";
			this.voltageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.voltageColumn.Width = 65;
			// 
			// gainColumn
			// 
			this.gainColumn.FillWeight = 80F;
			this.gainColumn.HeaderText = "Gain";
			this.gainColumn.MaxInputLength = 30;
			this.gainColumn.Name = "gainColumn";
			this.gainColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.gainColumn.Width = 65;
			// 
			// gaugeTypeGroupBox
			// 
			this.gaugeTypeGroupBox.Controls.Add(this.quartzSingleGaugeRadioButton);
			this.gaugeTypeGroupBox.Controls.Add(this.standardGaugeRadioButton);
			this.gaugeTypeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gaugeTypeGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.gaugeTypeGroupBox.Location = new System.Drawing.Point(13, 279);
			this.gaugeTypeGroupBox.Name = "gaugeTypeGroupBox";
			this.gaugeTypeGroupBox.Size = new System.Drawing.Size(140, 70);
			this.gaugeTypeGroupBox.TabIndex = 3;
			this.gaugeTypeGroupBox.TabStop = false;
			this.gaugeTypeGroupBox.Text = "Gauge Type";
			// 
			// quartzSingleGaugeRadioButton
			// 
			this.quartzSingleGaugeRadioButton.AutoSize = true;
			this.quartzSingleGaugeRadioButton.ForeColor = System.Drawing.Color.Black;
			this.quartzSingleGaugeRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.quartzSingleGaugeRadioButton.Location = new System.Drawing.Point(15, 42);
			this.quartzSingleGaugeRadioButton.Name = "quartzSingleGaugeRadioButton";
			this.quartzSingleGaugeRadioButton.Size = new System.Drawing.Size(88, 17);
			this.quartzSingleGaugeRadioButton.TabIndex = 1;
			this.quartzSingleGaugeRadioButton.TabStop = true;
			this.quartzSingleGaugeRadioButton.Text = "Quartz Single";
			this.quartzSingleGaugeRadioButton.UseVisualStyleBackColor = true;
			// 
			// standardGaugeRadioButton
			// 
			this.standardGaugeRadioButton.AutoSize = true;
			this.standardGaugeRadioButton.ForeColor = System.Drawing.Color.Black;
			this.standardGaugeRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.standardGaugeRadioButton.Location = new System.Drawing.Point(15, 19);
			this.standardGaugeRadioButton.Name = "standardGaugeRadioButton";
			this.standardGaugeRadioButton.Size = new System.Drawing.Size(68, 17);
			this.standardGaugeRadioButton.TabIndex = 0;
			this.standardGaugeRadioButton.TabStop = true;
			this.standardGaugeRadioButton.Text = "Standard";
			this.standardGaugeRadioButton.UseVisualStyleBackColor = true;
			// 
			// totalNumberOfGaugesLbl
			// 
			this.totalNumberOfGaugesLbl.AutoSize = true;
			this.totalNumberOfGaugesLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.totalNumberOfGaugesLbl.ForeColor = System.Drawing.Color.Black;
			this.totalNumberOfGaugesLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.totalNumberOfGaugesLbl.Location = new System.Drawing.Point(10, 19);
			this.totalNumberOfGaugesLbl.Name = "totalNumberOfGaugesLbl";
			this.totalNumberOfGaugesLbl.Size = new System.Drawing.Size(126, 13);
			this.totalNumberOfGaugesLbl.TabIndex = 22;
			this.totalNumberOfGaugesLbl.Text = "Total Number of Gauges:";
			// 
			// masterSettingsPanel
			// 
			this.masterSettingsPanel.BackColor = System.Drawing.Color.Transparent;
			this.masterSettingsPanel.Controls.Add(this.masterSettingsGroupBox);
			this.masterSettingsPanel.Location = new System.Drawing.Point(148, 502);
			this.masterSettingsPanel.Name = "masterSettingsPanel";
			this.masterSettingsPanel.Size = new System.Drawing.Size(455, 440);
			this.masterSettingsPanel.TabIndex = 4;
			this.masterSettingsPanel.TabStop = true;
			this.masterSettingsPanel.Visible = false;
			// 
			// masterSettingsGroupBox
			// 
			this.masterSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.masterSettingsGroupBox.Controls.Add(this.SCADAGroupBox);
			this.masterSettingsGroupBox.Controls.Add(this.modbusAddressGroupBox);
			this.masterSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.masterSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.masterSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
			this.masterSettingsGroupBox.Name = "masterSettingsGroupBox";
			this.masterSettingsGroupBox.Size = new System.Drawing.Size(448, 430);
			this.masterSettingsGroupBox.TabIndex = 0;
			this.masterSettingsGroupBox.TabStop = false;
			this.masterSettingsGroupBox.Text = "Master Settings";
			// 
			// SCADAGroupBox
			// 
			this.SCADAGroupBox.Controls.Add(this.scadaCommunicationSpeedComboBox);
			this.SCADAGroupBox.Controls.Add(this.lockScadaCheckBox);
			this.SCADAGroupBox.Controls.Add(this.scadaCommunicationSpeedLbl);
			this.SCADAGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SCADAGroupBox.Location = new System.Drawing.Point(10, 130);
			this.SCADAGroupBox.Name = "SCADAGroupBox";
			this.SCADAGroupBox.Size = new System.Drawing.Size(210, 100);
			this.SCADAGroupBox.TabIndex = 8;
			this.SCADAGroupBox.TabStop = false;
			this.SCADAGroupBox.Text = "SCADA";
			// 
			// applyBtn
			// 
			this.applyBtn.BackColor = System.Drawing.Color.Transparent;
			this.applyBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.applyBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.applyBtn.Location = new System.Drawing.Point(414, 446);
			this.applyBtn.Name = "applyBtn";
			this.applyBtn.Size = new System.Drawing.Size(90, 27);
			this.applyBtn.TabIndex = 24;
			this.applyBtn.Text = "Apply";
			this.applyBtn.UseVisualStyleBackColor = false;
			this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
			this.applyBtn.MouseEnter += new System.EventHandler(this.applyBtn_MouseEnter);
			this.applyBtn.MouseLeave += new System.EventHandler(this.applyBtn_MouseLeave);
			// 
			// deviceSetupPanel
			// 
			this.deviceSetupPanel.BackColor = System.Drawing.Color.Transparent;
			this.deviceSetupPanel.Controls.Add(this.deviceSetupGroupBox);
			this.deviceSetupPanel.Location = new System.Drawing.Point(1066, 502);
			this.deviceSetupPanel.Name = "deviceSetupPanel";
			this.deviceSetupPanel.Size = new System.Drawing.Size(455, 440);
			this.deviceSetupPanel.TabIndex = 6;
			this.deviceSetupPanel.TabStop = true;
			this.deviceSetupPanel.Visible = false;
			// 
			// deviceSetupGroupBox
			// 
			this.deviceSetupGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSampleRateComboBox);
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSampleRateLbl);
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupModbusAddressEdit);
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupModbusAddressLbl);
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSerialNumberEdit);
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSerialNumberLbl);
			this.deviceSetupGroupBox.Controls.Add(this.deviceSetupBtn);
			this.deviceSetupGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.deviceSetupGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.deviceSetupGroupBox.Location = new System.Drawing.Point(4, 6);
			this.deviceSetupGroupBox.Name = "deviceSetupGroupBox";
			this.deviceSetupGroupBox.Size = new System.Drawing.Size(448, 430);
			this.deviceSetupGroupBox.TabIndex = 10;
			this.deviceSetupGroupBox.TabStop = false;
			this.deviceSetupGroupBox.Text = "Device Setup";
			// 
			// deviceSetupSampleRateComboBox
			// 
			this.deviceSetupSampleRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.deviceSetupSampleRateComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceSetupSampleRateComboBox.ForeColor = System.Drawing.Color.Navy;
			this.deviceSetupSampleRateComboBox.FormattingEnabled = true;
			this.deviceSetupSampleRateComboBox.Items.AddRange(new object[] {
            "2 Sec",
            "5 sec",
            "10 sec",
            "20 sec",
            "30 sec",
            "1 min",
            "5 min",
            "10 min",
            "30 min",
            "60 min"});
			this.deviceSetupSampleRateComboBox.Location = new System.Drawing.Point(15, 114);
			this.deviceSetupSampleRateComboBox.Name = "deviceSetupSampleRateComboBox";
			this.deviceSetupSampleRateComboBox.Size = new System.Drawing.Size(110, 21);
			this.deviceSetupSampleRateComboBox.TabIndex = 2;
			this.deviceSetupSampleRateComboBox.SelectionChangeCommitted += new System.EventHandler(this.deviceSetupSampleRateComboBox_SelectionChangeCommitted);
			// 
			// deviceSetupSampleRateLbl
			// 
			this.deviceSetupSampleRateLbl.AutoSize = true;
			this.deviceSetupSampleRateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceSetupSampleRateLbl.ForeColor = System.Drawing.Color.Black;
			this.deviceSetupSampleRateLbl.Location = new System.Drawing.Point(12, 98);
			this.deviceSetupSampleRateLbl.Name = "deviceSetupSampleRateLbl";
			this.deviceSetupSampleRateLbl.Size = new System.Drawing.Size(71, 13);
			this.deviceSetupSampleRateLbl.TabIndex = 39;
			this.deviceSetupSampleRateLbl.Text = "Sample Rate:";
			// 
			// deviceSetupModbusAddressEdit
			// 
			this.deviceSetupModbusAddressEdit.BackColor = System.Drawing.Color.White;
			this.deviceSetupModbusAddressEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deviceSetupModbusAddressEdit.ForeColor = System.Drawing.Color.Black;
			this.deviceSetupModbusAddressEdit.Location = new System.Drawing.Point(15, 73);
			this.deviceSetupModbusAddressEdit.Maximum = new decimal(new int[] {
            249,
            0,
            0,
            0});
			this.deviceSetupModbusAddressEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.deviceSetupModbusAddressEdit.Name = "deviceSetupModbusAddressEdit";
			this.deviceSetupModbusAddressEdit.Size = new System.Drawing.Size(110, 20);
			this.deviceSetupModbusAddressEdit.TabIndex = 1;
			this.deviceSetupModbusAddressEdit.Value = new decimal(new int[] {
            249,
            0,
            0,
            0});
			// 
			// deviceSetupModbusAddressLbl
			// 
			this.deviceSetupModbusAddressLbl.AutoSize = true;
			this.deviceSetupModbusAddressLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceSetupModbusAddressLbl.ForeColor = System.Drawing.Color.Black;
			this.deviceSetupModbusAddressLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.deviceSetupModbusAddressLbl.Location = new System.Drawing.Point(12, 55);
			this.deviceSetupModbusAddressLbl.Name = "deviceSetupModbusAddressLbl";
			this.deviceSetupModbusAddressLbl.Size = new System.Drawing.Size(89, 13);
			this.deviceSetupModbusAddressLbl.TabIndex = 37;
			this.deviceSetupModbusAddressLbl.Text = "Modbus Address:";
			// 
			// deviceSetupSerialNumberEdit
			// 
			this.deviceSetupSerialNumberEdit.BackColor = System.Drawing.Color.White;
			this.deviceSetupSerialNumberEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deviceSetupSerialNumberEdit.ForeColor = System.Drawing.Color.Black;
			this.deviceSetupSerialNumberEdit.Location = new System.Drawing.Point(15, 32);
			this.deviceSetupSerialNumberEdit.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.deviceSetupSerialNumberEdit.Name = "deviceSetupSerialNumberEdit";
			this.deviceSetupSerialNumberEdit.Size = new System.Drawing.Size(110, 20);
			this.deviceSetupSerialNumberEdit.TabIndex = 0;
			this.deviceSetupSerialNumberEdit.Value = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			// 
			// deviceSetupSerialNumberLbl
			// 
			this.deviceSetupSerialNumberLbl.AutoSize = true;
			this.deviceSetupSerialNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.deviceSetupSerialNumberLbl.ForeColor = System.Drawing.Color.Navy;
			this.deviceSetupSerialNumberLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.deviceSetupSerialNumberLbl.Location = new System.Drawing.Point(12, 16);
			this.deviceSetupSerialNumberLbl.Name = "deviceSetupSerialNumberLbl";
			this.deviceSetupSerialNumberLbl.Size = new System.Drawing.Size(76, 13);
			this.deviceSetupSerialNumberLbl.TabIndex = 35;
			this.deviceSetupSerialNumberLbl.Text = "Serial Number:";
			// 
			// deviceSetupBtn
			// 
			this.deviceSetupBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.deviceSetupBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.deviceSetupBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deviceSetupBtn.ForeColor = System.Drawing.Color.Black;
			this.deviceSetupBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.deviceSetupBtn.Location = new System.Drawing.Point(329, 388);
			this.deviceSetupBtn.Name = "deviceSetupBtn";
			this.deviceSetupBtn.Size = new System.Drawing.Size(100, 27);
			this.deviceSetupBtn.TabIndex = 3;
			this.deviceSetupBtn.Text = "Setup";
			this.deviceSetupBtn.UseVisualStyleBackColor = true;
			this.deviceSetupBtn.Click += new System.EventHandler(this.deviceSetupBtn_Click);
			this.deviceSetupBtn.MouseEnter += new System.EventHandler(this.deviceSetupBtn_MouseEnter);
			this.deviceSetupBtn.MouseLeave += new System.EventHandler(this.deviceSetupBtn_MouseLeave);
			// 
			// exportBtn
			// 
			this.exportBtn.BackColor = System.Drawing.Color.Transparent;
			this.exportBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.exportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.exportBtn.Location = new System.Drawing.Point(318, 446);
			this.exportBtn.Name = "exportBtn";
			this.exportBtn.Size = new System.Drawing.Size(90, 27);
			this.exportBtn.TabIndex = 23;
			this.exportBtn.Text = "Export";
			this.exportBtn.UseVisualStyleBackColor = false;
			this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
			this.exportBtn.MouseEnter += new System.EventHandler(this.exportBtn_MouseEnter);
			this.exportBtn.MouseLeave += new System.EventHandler(this.exportBtn_MouseLeave);
			// 
			// importBtn
			// 
			this.importBtn.BackColor = System.Drawing.Color.Transparent;
			this.importBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.importBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.importBtn.Location = new System.Drawing.Point(222, 446);
			this.importBtn.Name = "importBtn";
			this.importBtn.Size = new System.Drawing.Size(90, 27);
			this.importBtn.TabIndex = 22;
			this.importBtn.Text = "Import";
			this.importBtn.UseVisualStyleBackColor = false;
			this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
			this.importBtn.MouseEnter += new System.EventHandler(this.importBtn_MouseEnter);
			this.importBtn.MouseLeave += new System.EventHandler(this.importBtn_MouseLeave);
			// 
			// filterSettingsPanel
			// 
			this.filterSettingsPanel.BackColor = System.Drawing.Color.Transparent;
			this.filterSettingsPanel.Controls.Add(this.filterSettingsGroupBox);
			this.filterSettingsPanel.Location = new System.Drawing.Point(148, 944);
			this.filterSettingsPanel.Name = "filterSettingsPanel";
			this.filterSettingsPanel.Size = new System.Drawing.Size(455, 440);
			this.filterSettingsPanel.TabIndex = 26;
			this.filterSettingsPanel.TabStop = true;
			this.filterSettingsPanel.Visible = false;
			// 
			// filterSettingsGroupBox
			// 
			this.filterSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.filterSettingsGroupBox.Controls.Add(this.serialNumberFilteringCheckBox);
			this.filterSettingsGroupBox.Controls.Add(this.dataSubstituteGroupBox);
			this.filterSettingsGroupBox.Controls.Add(this.rawCountFilterGroupBox);
			this.filterSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.filterSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.filterSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
			this.filterSettingsGroupBox.Name = "filterSettingsGroupBox";
			this.filterSettingsGroupBox.Size = new System.Drawing.Size(448, 430);
			this.filterSettingsGroupBox.TabIndex = 10;
			this.filterSettingsGroupBox.TabStop = false;
			this.filterSettingsGroupBox.Text = "Filter Settings";
			// 
			// serialNumberFilteringCheckBox
			// 
			this.serialNumberFilteringCheckBox.AutoSize = true;
			this.serialNumberFilteringCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.serialNumberFilteringCheckBox.ForeColor = System.Drawing.Color.Black;
			this.serialNumberFilteringCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.serialNumberFilteringCheckBox.Location = new System.Drawing.Point(10, 238);
			this.serialNumberFilteringCheckBox.Name = "serialNumberFilteringCheckBox";
			this.serialNumberFilteringCheckBox.Size = new System.Drawing.Size(131, 17);
			this.serialNumberFilteringCheckBox.TabIndex = 7;
			this.serialNumberFilteringCheckBox.Text = "Serial Number Filtering";
			this.serialNumberFilteringCheckBox.UseVisualStyleBackColor = true;
			// 
			// dataSubstituteGroupBox
			// 
			this.dataSubstituteGroupBox.Controls.Add(this.numberOfSubstituesEdit);
			this.dataSubstituteGroupBox.Controls.Add(this.numberOfSubstituesLbl);
			this.dataSubstituteGroupBox.Controls.Add(this.temperatureSubstituteEdit);
			this.dataSubstituteGroupBox.Controls.Add(this.temperatureSubstituteLbl);
			this.dataSubstituteGroupBox.Controls.Add(this.pressureSubstituteEdit);
			this.dataSubstituteGroupBox.Controls.Add(this.pressureSubstituteLbl);
			this.dataSubstituteGroupBox.Controls.Add(this.enableDataSubstituteCheckBox);
			this.dataSubstituteGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.dataSubstituteGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.dataSubstituteGroupBox.Location = new System.Drawing.Point(225, 19);
			this.dataSubstituteGroupBox.Name = "dataSubstituteGroupBox";
			this.dataSubstituteGroupBox.Size = new System.Drawing.Size(209, 213);
			this.dataSubstituteGroupBox.TabIndex = 5;
			this.dataSubstituteGroupBox.TabStop = false;
			this.dataSubstituteGroupBox.Text = "Data Substitute";
			// 
			// numberOfSubstituesEdit
			// 
			this.numberOfSubstituesEdit.BackColor = System.Drawing.Color.White;
			this.numberOfSubstituesEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.numberOfSubstituesEdit.ForeColor = System.Drawing.Color.Black;
			this.numberOfSubstituesEdit.Location = new System.Drawing.Point(15, 62);
			this.numberOfSubstituesEdit.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numberOfSubstituesEdit.Name = "numberOfSubstituesEdit";
			this.numberOfSubstituesEdit.Size = new System.Drawing.Size(98, 20);
			this.numberOfSubstituesEdit.TabIndex = 3;
			this.numberOfSubstituesEdit.Value = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			// 
			// numberOfSubstituesLbl
			// 
			this.numberOfSubstituesLbl.AutoSize = true;
			this.numberOfSubstituesLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numberOfSubstituesLbl.ForeColor = System.Drawing.Color.Black;
			this.numberOfSubstituesLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.numberOfSubstituesLbl.Location = new System.Drawing.Point(12, 46);
			this.numberOfSubstituesLbl.Name = "numberOfSubstituesLbl";
			this.numberOfSubstituesLbl.Size = new System.Drawing.Size(122, 13);
			this.numberOfSubstituesLbl.TabIndex = 30;
			this.numberOfSubstituesLbl.Text = "Number of Substitutions:";
			// 
			// temperatureSubstituteEdit
			// 
			this.temperatureSubstituteEdit.BackColor = System.Drawing.Color.White;
			this.temperatureSubstituteEdit.DecimalPlaces = 2;
			this.temperatureSubstituteEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.temperatureSubstituteEdit.ForeColor = System.Drawing.Color.Black;
			this.temperatureSubstituteEdit.Location = new System.Drawing.Point(15, 143);
			this.temperatureSubstituteEdit.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.temperatureSubstituteEdit.Name = "temperatureSubstituteEdit";
			this.temperatureSubstituteEdit.Size = new System.Drawing.Size(98, 20);
			this.temperatureSubstituteEdit.TabIndex = 2;
			this.temperatureSubstituteEdit.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			// 
			// temperatureSubstituteLbl
			// 
			this.temperatureSubstituteLbl.AutoSize = true;
			this.temperatureSubstituteLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.temperatureSubstituteLbl.ForeColor = System.Drawing.Color.Black;
			this.temperatureSubstituteLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.temperatureSubstituteLbl.Location = new System.Drawing.Point(12, 127);
			this.temperatureSubstituteLbl.Name = "temperatureSubstituteLbl";
			this.temperatureSubstituteLbl.Size = new System.Drawing.Size(70, 13);
			this.temperatureSubstituteLbl.TabIndex = 28;
			this.temperatureSubstituteLbl.Text = "Temperature:";
			// 
			// pressureSubstituteEdit
			// 
			this.pressureSubstituteEdit.BackColor = System.Drawing.Color.White;
			this.pressureSubstituteEdit.DecimalPlaces = 2;
			this.pressureSubstituteEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.pressureSubstituteEdit.ForeColor = System.Drawing.Color.Black;
			this.pressureSubstituteEdit.Location = new System.Drawing.Point(15, 101);
			this.pressureSubstituteEdit.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			this.pressureSubstituteEdit.Name = "pressureSubstituteEdit";
			this.pressureSubstituteEdit.Size = new System.Drawing.Size(98, 20);
			this.pressureSubstituteEdit.TabIndex = 1;
			this.pressureSubstituteEdit.Value = new decimal(new int[] {
            30000,
            0,
            0,
            0});
			// 
			// pressureSubstituteLbl
			// 
			this.pressureSubstituteLbl.AutoSize = true;
			this.pressureSubstituteLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pressureSubstituteLbl.ForeColor = System.Drawing.Color.Black;
			this.pressureSubstituteLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pressureSubstituteLbl.Location = new System.Drawing.Point(12, 85);
			this.pressureSubstituteLbl.Name = "pressureSubstituteLbl";
			this.pressureSubstituteLbl.Size = new System.Drawing.Size(51, 13);
			this.pressureSubstituteLbl.TabIndex = 26;
			this.pressureSubstituteLbl.Text = "Pressure:";
			// 
			// enableDataSubstituteCheckBox
			// 
			this.enableDataSubstituteCheckBox.AutoSize = true;
			this.enableDataSubstituteCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.enableDataSubstituteCheckBox.ForeColor = System.Drawing.Color.Black;
			this.enableDataSubstituteCheckBox.Location = new System.Drawing.Point(15, 19);
			this.enableDataSubstituteCheckBox.Name = "enableDataSubstituteCheckBox";
			this.enableDataSubstituteCheckBox.Size = new System.Drawing.Size(135, 17);
			this.enableDataSubstituteCheckBox.TabIndex = 0;
			this.enableDataSubstituteCheckBox.Text = "Enable Data Substitute";
			this.enableDataSubstituteCheckBox.UseVisualStyleBackColor = true;
			this.enableDataSubstituteCheckBox.CheckedChanged += new System.EventHandler(this.dataSubstituteCheckBox_CheckedChanged);
			// 
			// rawCountFilterGroupBox
			// 
			this.rawCountFilterGroupBox.Controls.Add(this.temperatureHighRawCountFilterEdit);
			this.rawCountFilterGroupBox.Controls.Add(this.temperatureHighRawCountFilterLbl);
			this.rawCountFilterGroupBox.Controls.Add(this.pressureHighRawCountFilterEdit);
			this.rawCountFilterGroupBox.Controls.Add(this.pressureHighRawCountFilterLbl);
			this.rawCountFilterGroupBox.Controls.Add(this.temperatureLowRawCountFilterEdit);
			this.rawCountFilterGroupBox.Controls.Add(this.temperatureLowRawCountFilterLbl);
			this.rawCountFilterGroupBox.Controls.Add(this.pressureLowRawCountFilterEdit);
			this.rawCountFilterGroupBox.Controls.Add(this.pressureLowRawCountFilterLbl);
			this.rawCountFilterGroupBox.Controls.Add(this.rawCountFilterCheckBox);
			this.rawCountFilterGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.rawCountFilterGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.rawCountFilterGroupBox.Location = new System.Drawing.Point(10, 19);
			this.rawCountFilterGroupBox.Name = "rawCountFilterGroupBox";
			this.rawCountFilterGroupBox.Size = new System.Drawing.Size(209, 213);
			this.rawCountFilterGroupBox.TabIndex = 4;
			this.rawCountFilterGroupBox.TabStop = false;
			this.rawCountFilterGroupBox.Text = "Raw Count Filter";
			// 
			// temperatureHighRawCountFilterEdit
			// 
			this.temperatureHighRawCountFilterEdit.BackColor = System.Drawing.Color.White;
			this.temperatureHighRawCountFilterEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.temperatureHighRawCountFilterEdit.ForeColor = System.Drawing.Color.Black;
			this.temperatureHighRawCountFilterEdit.Location = new System.Drawing.Point(15, 143);
			this.temperatureHighRawCountFilterEdit.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			this.temperatureHighRawCountFilterEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.temperatureHighRawCountFilterEdit.Name = "temperatureHighRawCountFilterEdit";
			this.temperatureHighRawCountFilterEdit.Size = new System.Drawing.Size(98, 20);
			this.temperatureHighRawCountFilterEdit.TabIndex = 4;
			this.temperatureHighRawCountFilterEdit.Value = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			// 
			// temperatureHighRawCountFilterLbl
			// 
			this.temperatureHighRawCountFilterLbl.AutoSize = true;
			this.temperatureHighRawCountFilterLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.temperatureHighRawCountFilterLbl.ForeColor = System.Drawing.Color.Black;
			this.temperatureHighRawCountFilterLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.temperatureHighRawCountFilterLbl.Location = new System.Drawing.Point(12, 127);
			this.temperatureHighRawCountFilterLbl.Name = "temperatureHighRawCountFilterLbl";
			this.temperatureHighRawCountFilterLbl.Size = new System.Drawing.Size(95, 13);
			this.temperatureHighRawCountFilterLbl.TabIndex = 28;
			this.temperatureHighRawCountFilterLbl.Text = "Temperature High:";
			// 
			// pressureHighRawCountFilterEdit
			// 
			this.pressureHighRawCountFilterEdit.BackColor = System.Drawing.Color.White;
			this.pressureHighRawCountFilterEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.pressureHighRawCountFilterEdit.ForeColor = System.Drawing.Color.Black;
			this.pressureHighRawCountFilterEdit.Location = new System.Drawing.Point(15, 62);
			this.pressureHighRawCountFilterEdit.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			this.pressureHighRawCountFilterEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.pressureHighRawCountFilterEdit.Name = "pressureHighRawCountFilterEdit";
			this.pressureHighRawCountFilterEdit.Size = new System.Drawing.Size(98, 20);
			this.pressureHighRawCountFilterEdit.TabIndex = 2;
			this.pressureHighRawCountFilterEdit.Value = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			// 
			// pressureHighRawCountFilterLbl
			// 
			this.pressureHighRawCountFilterLbl.AutoSize = true;
			this.pressureHighRawCountFilterLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pressureHighRawCountFilterLbl.ForeColor = System.Drawing.Color.Black;
			this.pressureHighRawCountFilterLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pressureHighRawCountFilterLbl.Location = new System.Drawing.Point(12, 46);
			this.pressureHighRawCountFilterLbl.Name = "pressureHighRawCountFilterLbl";
			this.pressureHighRawCountFilterLbl.Size = new System.Drawing.Size(76, 13);
			this.pressureHighRawCountFilterLbl.TabIndex = 26;
			this.pressureHighRawCountFilterLbl.Text = "Pressure High:";
			// 
			// temperatureLowRawCountFilterEdit
			// 
			this.temperatureLowRawCountFilterEdit.BackColor = System.Drawing.Color.White;
			this.temperatureLowRawCountFilterEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.temperatureLowRawCountFilterEdit.ForeColor = System.Drawing.Color.Black;
			this.temperatureLowRawCountFilterEdit.Location = new System.Drawing.Point(15, 182);
			this.temperatureLowRawCountFilterEdit.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			this.temperatureLowRawCountFilterEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.temperatureLowRawCountFilterEdit.Name = "temperatureLowRawCountFilterEdit";
			this.temperatureLowRawCountFilterEdit.Size = new System.Drawing.Size(98, 20);
			this.temperatureLowRawCountFilterEdit.TabIndex = 3;
			this.temperatureLowRawCountFilterEdit.Value = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			// 
			// temperatureLowRawCountFilterLbl
			// 
			this.temperatureLowRawCountFilterLbl.AutoSize = true;
			this.temperatureLowRawCountFilterLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.temperatureLowRawCountFilterLbl.ForeColor = System.Drawing.Color.Black;
			this.temperatureLowRawCountFilterLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.temperatureLowRawCountFilterLbl.Location = new System.Drawing.Point(12, 166);
			this.temperatureLowRawCountFilterLbl.Name = "temperatureLowRawCountFilterLbl";
			this.temperatureLowRawCountFilterLbl.Size = new System.Drawing.Size(93, 13);
			this.temperatureLowRawCountFilterLbl.TabIndex = 24;
			this.temperatureLowRawCountFilterLbl.Text = "Temperature Low:";
			// 
			// pressureLowRawCountFilterEdit
			// 
			this.pressureLowRawCountFilterEdit.BackColor = System.Drawing.Color.White;
			this.pressureLowRawCountFilterEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.pressureLowRawCountFilterEdit.ForeColor = System.Drawing.Color.Black;
			this.pressureLowRawCountFilterEdit.Location = new System.Drawing.Point(15, 101);
			this.pressureLowRawCountFilterEdit.Maximum = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			this.pressureLowRawCountFilterEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.pressureLowRawCountFilterEdit.Name = "pressureLowRawCountFilterEdit";
			this.pressureLowRawCountFilterEdit.Size = new System.Drawing.Size(98, 20);
			this.pressureLowRawCountFilterEdit.TabIndex = 1;
			this.pressureLowRawCountFilterEdit.Value = new decimal(new int[] {
            16777215,
            0,
            0,
            0});
			// 
			// pressureLowRawCountFilterLbl
			// 
			this.pressureLowRawCountFilterLbl.AutoSize = true;
			this.pressureLowRawCountFilterLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pressureLowRawCountFilterLbl.ForeColor = System.Drawing.Color.Black;
			this.pressureLowRawCountFilterLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pressureLowRawCountFilterLbl.Location = new System.Drawing.Point(12, 85);
			this.pressureLowRawCountFilterLbl.Name = "pressureLowRawCountFilterLbl";
			this.pressureLowRawCountFilterLbl.Size = new System.Drawing.Size(74, 13);
			this.pressureLowRawCountFilterLbl.TabIndex = 22;
			this.pressureLowRawCountFilterLbl.Text = "Pressure Low:";
			// 
			// rawCountFilterCheckBox
			// 
			this.rawCountFilterCheckBox.AutoSize = true;
			this.rawCountFilterCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.rawCountFilterCheckBox.ForeColor = System.Drawing.Color.Black;
			this.rawCountFilterCheckBox.Location = new System.Drawing.Point(15, 19);
			this.rawCountFilterCheckBox.Name = "rawCountFilterCheckBox";
			this.rawCountFilterCheckBox.Size = new System.Drawing.Size(140, 17);
			this.rawCountFilterCheckBox.TabIndex = 0;
			this.rawCountFilterCheckBox.Text = "Enable Raw Count Filter";
			this.rawCountFilterCheckBox.UseVisualStyleBackColor = true;
			this.rawCountFilterCheckBox.CheckedChanged += new System.EventHandler(this.rawCountFilterCheckBox_CheckedChanged);
			// 
			// slaveSettingsPanel
			// 
			this.slaveSettingsPanel.BackColor = System.Drawing.Color.Transparent;
			this.slaveSettingsPanel.Controls.Add(this.slaveSettingsGroupBox);
			this.slaveSettingsPanel.Location = new System.Drawing.Point(606, 502);
			this.slaveSettingsPanel.Name = "slaveSettingsPanel";
			this.slaveSettingsPanel.Size = new System.Drawing.Size(455, 440);
			this.slaveSettingsPanel.TabIndex = 27;
			this.slaveSettingsPanel.TabStop = true;
			this.slaveSettingsPanel.Visible = false;
			// 
			// slaveSettingsGroupBox
			// 
			this.slaveSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.slaveSettingsGroupBox.Controls.Add(this.spriteBaudRateGroupBox);
			this.slaveSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.slaveSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.slaveSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
			this.slaveSettingsGroupBox.Name = "slaveSettingsGroupBox";
			this.slaveSettingsGroupBox.Size = new System.Drawing.Size(448, 430);
			this.slaveSettingsGroupBox.TabIndex = 0;
			this.slaveSettingsGroupBox.TabStop = false;
			this.slaveSettingsGroupBox.Text = "Slave Settings";
			// 
			// spriteBaudRateGroupBox
			// 
			this.spriteBaudRateGroupBox.Controls.Add(this.sprintCommunicationSpeedLbl);
			this.spriteBaudRateGroupBox.Controls.Add(this.spriteCommunicationSpeedComboBox);
			this.spriteBaudRateGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.spriteBaudRateGroupBox.Location = new System.Drawing.Point(10, 19);
			this.spriteBaudRateGroupBox.Name = "spriteBaudRateGroupBox";
			this.spriteBaudRateGroupBox.Size = new System.Drawing.Size(210, 100);
			this.spriteBaudRateGroupBox.TabIndex = 42;
			this.spriteBaudRateGroupBox.TabStop = false;
			this.spriteBaudRateGroupBox.Text = "Sprite";
			// 
			// genericSlavePanel
			// 
			this.genericSlavePanel.BackColor = System.Drawing.Color.Transparent;
			this.genericSlavePanel.Controls.Add(this.genericSlaveGroupBox);
			this.genericSlavePanel.Location = new System.Drawing.Point(1066, 944);
			this.genericSlavePanel.Name = "genericSlavePanel";
			this.genericSlavePanel.Size = new System.Drawing.Size(455, 440);
			this.genericSlavePanel.TabIndex = 28;
			this.genericSlavePanel.TabStop = true;
			this.genericSlavePanel.Visible = false;
			// 
			// genericSlaveGroupBox
			// 
			this.genericSlaveGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.genericSlaveGroupBox.Controls.Add(this.deviceToggleSlaveGroupBox);
			this.genericSlaveGroupBox.Controls.Add(this.slaveConfigurationsLbl);
			this.genericSlaveGroupBox.Controls.Add(this.slavesDataGrid);
			this.genericSlaveGroupBox.Controls.Add(this.saveSlaveConfigurationBtn);
			this.genericSlaveGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.genericSlaveGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.genericSlaveGroupBox.Location = new System.Drawing.Point(4, 6);
			this.genericSlaveGroupBox.Name = "genericSlaveGroupBox";
			this.genericSlaveGroupBox.Size = new System.Drawing.Size(448, 430);
			this.genericSlaveGroupBox.TabIndex = 10;
			this.genericSlaveGroupBox.TabStop = false;
			this.genericSlaveGroupBox.Text = "Generic Slave Setup";
			// 
			// deviceToggleSlaveGroupBox
			// 
			this.deviceToggleSlaveGroupBox.Controls.Add(this.slave2CheckBox2);
			this.deviceToggleSlaveGroupBox.Controls.Add(this.slave1CheckBox2);
			this.deviceToggleSlaveGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.deviceToggleSlaveGroupBox.ForeColor = System.Drawing.Color.Navy;
			this.deviceToggleSlaveGroupBox.Location = new System.Drawing.Point(13, 19);
			this.deviceToggleSlaveGroupBox.Name = "deviceToggleSlaveGroupBox";
			this.deviceToggleSlaveGroupBox.Size = new System.Drawing.Size(416, 75);
			this.deviceToggleSlaveGroupBox.TabIndex = 44;
			this.deviceToggleSlaveGroupBox.TabStop = false;
			this.deviceToggleSlaveGroupBox.Text = "Device Toggle";
			// 
			// slave2CheckBox2
			// 
			this.slave2CheckBox2.AutoSize = true;
			this.slave2CheckBox2.ForeColor = System.Drawing.Color.Black;
			this.slave2CheckBox2.Location = new System.Drawing.Point(13, 46);
			this.slave2CheckBox2.Name = "slave2CheckBox2";
			this.slave2CheckBox2.Size = new System.Drawing.Size(62, 17);
			this.slave2CheckBox2.TabIndex = 1;
			this.slave2CheckBox2.Text = "Slave 2";
			this.slave2CheckBox2.UseVisualStyleBackColor = true;
			this.slave2CheckBox2.CheckedChanged += new System.EventHandler(this.slave2CheckBox2_CheckedChanged);
			// 
			// slave1CheckBox2
			// 
			this.slave1CheckBox2.AutoSize = true;
			this.slave1CheckBox2.ForeColor = System.Drawing.Color.Black;
			this.slave1CheckBox2.Location = new System.Drawing.Point(13, 23);
			this.slave1CheckBox2.Name = "slave1CheckBox2";
			this.slave1CheckBox2.Size = new System.Drawing.Size(62, 17);
			this.slave1CheckBox2.TabIndex = 0;
			this.slave1CheckBox2.Text = "Slave 1";
			this.slave1CheckBox2.UseVisualStyleBackColor = true;
			this.slave1CheckBox2.CheckedChanged += new System.EventHandler(this.slave1CheckBox2_CheckedChanged);
			// 
			// slaveConfigurationsLbl
			// 
			this.slaveConfigurationsLbl.AutoSize = true;
			this.slaveConfigurationsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.slaveConfigurationsLbl.ForeColor = System.Drawing.Color.Navy;
			this.slaveConfigurationsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.slaveConfigurationsLbl.Location = new System.Drawing.Point(12, 97);
			this.slaveConfigurationsLbl.Name = "slaveConfigurationsLbl";
			this.slaveConfigurationsLbl.Size = new System.Drawing.Size(124, 13);
			this.slaveConfigurationsLbl.TabIndex = 43;
			this.slaveConfigurationsLbl.Text = "Detected Configurations:";
			// 
			// slavesDataGrid
			// 
			this.slavesDataGrid.AllowUserToAddRows = false;
			this.slavesDataGrid.AllowUserToDeleteRows = false;
			this.slavesDataGrid.AllowUserToResizeColumns = false;
			this.slavesDataGrid.AllowUserToResizeRows = false;
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle13.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle13.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.slavesDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
			this.slavesDataGrid.BackgroundColor = System.Drawing.Color.Black;
			this.slavesDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle14.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle14.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.slavesDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
			this.slavesDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.slavesDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.slaveToolSlotColumn,
            this.slaveDeviceNameColumn});
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle15.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Navy;
			dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.slavesDataGrid.DefaultCellStyle = dataGridViewCellStyle15;
			this.slavesDataGrid.GridColor = System.Drawing.Color.DarkGray;
			this.slavesDataGrid.Location = new System.Drawing.Point(13, 120);
			this.slavesDataGrid.Margin = new System.Windows.Forms.Padding(0);
			this.slavesDataGrid.MultiSelect = false;
			this.slavesDataGrid.Name = "slavesDataGrid";
			this.slavesDataGrid.ReadOnly = true;
			this.slavesDataGrid.RowHeadersVisible = false;
			this.slavesDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle16.BackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle16.ForeColor = System.Drawing.Color.Lime;
			dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.Black;
			dataGridViewCellStyle16.SelectionForeColor = System.Drawing.Color.Lime;
			this.slavesDataGrid.RowsDefaultCellStyle = dataGridViewCellStyle16;
			this.slavesDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.slavesDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.slavesDataGrid.ShowCellErrors = false;
			this.slavesDataGrid.ShowCellToolTips = false;
			this.slavesDataGrid.ShowEditingIcon = false;
			this.slavesDataGrid.ShowRowErrors = false;
			this.slavesDataGrid.Size = new System.Drawing.Size(416, 258);
			this.slavesDataGrid.TabIndex = 42;
			// 
			// slaveToolSlotColumn
			// 
			this.slaveToolSlotColumn.Frozen = true;
			this.slaveToolSlotColumn.HeaderText = "Slave";
			this.slaveToolSlotColumn.Name = "slaveToolSlotColumn";
			this.slaveToolSlotColumn.ReadOnly = true;
			this.slaveToolSlotColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.slaveToolSlotColumn.Width = 75;
			// 
			// slaveDeviceNameColumn
			// 
			this.slaveDeviceNameColumn.Frozen = true;
			this.slaveDeviceNameColumn.HeaderText = "Name";
			this.slaveDeviceNameColumn.MinimumWidth = 2;
			this.slaveDeviceNameColumn.Name = "slaveDeviceNameColumn";
			this.slaveDeviceNameColumn.ReadOnly = true;
			this.slaveDeviceNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.slaveDeviceNameColumn.Width = 310;
			// 
			// saveSlaveConfigurationBtn
			// 
			this.saveSlaveConfigurationBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.saveSlaveConfigurationBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.saveSlaveConfigurationBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.saveSlaveConfigurationBtn.ForeColor = System.Drawing.Color.Black;
			this.saveSlaveConfigurationBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.saveSlaveConfigurationBtn.Location = new System.Drawing.Point(329, 388);
			this.saveSlaveConfigurationBtn.Name = "saveSlaveConfigurationBtn";
			this.saveSlaveConfigurationBtn.Size = new System.Drawing.Size(100, 27);
			this.saveSlaveConfigurationBtn.TabIndex = 39;
			this.saveSlaveConfigurationBtn.Text = "Setup";
			this.saveSlaveConfigurationBtn.UseVisualStyleBackColor = true;
			this.saveSlaveConfigurationBtn.Click += new System.EventHandler(this.saveSlaveConfigurationBtn_Click);
			this.saveSlaveConfigurationBtn.MouseEnter += new System.EventHandler(this.saveSlaveConfigurationBtn_MouseEnter);
			this.saveSlaveConfigurationBtn.MouseLeave += new System.EventHandler(this.saveSlaveConfigurationBtn_MouseLeave);
			// 
			// settingsFormD3X
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1594, 1426);
			this.Controls.Add(this.genericSlavePanel);
			this.Controls.Add(this.slaveSettingsPanel);
			this.Controls.Add(this.filterSettingsPanel);
			this.Controls.Add(this.importBtn);
			this.Controls.Add(this.exportBtn);
			this.Controls.Add(this.deviceSetupPanel);
			this.Controls.Add(this.applyBtn);
			this.Controls.Add(this.masterSettingsPanel);
			this.Controls.Add(this.toolsSetupPanel);
			this.Controls.Add(this.testBtn);
			this.Controls.Add(this.fourToTwentyOutputPanel);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.displaySettingsPanel);
			this.Controls.Add(this.systemSetupPanel);
			this.Controls.Add(this.settingslistBox);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "settingsFormD3X";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "settingsForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.settingsForm_FormClosing);
			this.Load += new System.EventHandler(this.settingsForm_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.settingsForm_KeyPress);
			this.systemSetupPanel.ResumeLayout(false);
			this.systemSettingsGroupBox.ResumeLayout(false);
			this.systemSettingsGroupBox.PerformLayout();
			this.passwordGroupBox.ResumeLayout(false);
			this.passwordGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.passwordEdit)).EndInit();
			this.samplingRateGroupBox.ResumeLayout(false);
			this.samplingRateGroupBox.PerformLayout();
			this.deviceToggleSystemSettingsGroupBox.ResumeLayout(false);
			this.deviceToggleSystemSettingsGroupBox.PerformLayout();
			this.clockGroupBox.ResumeLayout(false);
			this.clockGroupBox.PerformLayout();
			this.unitsGroupBox.ResumeLayout(false);
			this.unitsGroupBox.PerformLayout();
			this.modbusAddressGroupBox.ResumeLayout(false);
			this.modbusAddressGroupBox.PerformLayout();
			this.currentModbusAddressPanel.ResumeLayout(false);
			this.currentModbusAddressPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.newModbusAddressEdit)).EndInit();
			this.displaySettingsPanel.ResumeLayout(false);
			this.displaySettingsGroupBox.ResumeLayout(false);
			this.displaySettingsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.permanentsEdit)).EndInit();
			this.fourToTwentyOutputPanel.ResumeLayout(false);
			this.fourToTwentyOutputGroupBox.ResumeLayout(false);
			this.fourToTwentyOutputGroupBox.PerformLayout();
			this.selectedChannelsTabControl.ResumeLayout(false);
			this.module1TabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectedChannelsGrid1)).EndInit();
			this.module2TabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectedChannelsGrid2)).EndInit();
			this.toolsSetupPanel.ResumeLayout(false);
			this.toolsSetupGroupBox.ResumeLayout(false);
			this.toolsSetupGroupBox.PerformLayout();
			this.syncPulseGroupBox.ResumeLayout(false);
			this.syncPulseGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.syncWidthEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.syncVoltageEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSlotDurationEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolVoltageEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.voltageGainGrid)).EndInit();
			this.gaugeTypeGroupBox.ResumeLayout(false);
			this.gaugeTypeGroupBox.PerformLayout();
			this.masterSettingsPanel.ResumeLayout(false);
			this.masterSettingsGroupBox.ResumeLayout(false);
			this.SCADAGroupBox.ResumeLayout(false);
			this.SCADAGroupBox.PerformLayout();
			this.deviceSetupPanel.ResumeLayout(false);
			this.deviceSetupGroupBox.ResumeLayout(false);
			this.deviceSetupGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.deviceSetupModbusAddressEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deviceSetupSerialNumberEdit)).EndInit();
			this.filterSettingsPanel.ResumeLayout(false);
			this.filterSettingsGroupBox.ResumeLayout(false);
			this.filterSettingsGroupBox.PerformLayout();
			this.dataSubstituteGroupBox.ResumeLayout(false);
			this.dataSubstituteGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numberOfSubstituesEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureSubstituteEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureSubstituteEdit)).EndInit();
			this.rawCountFilterGroupBox.ResumeLayout(false);
			this.rawCountFilterGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.temperatureHighRawCountFilterEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureHighRawCountFilterEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLowRawCountFilterEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pressureLowRawCountFilterEdit)).EndInit();
			this.slaveSettingsPanel.ResumeLayout(false);
			this.slaveSettingsGroupBox.ResumeLayout(false);
			this.spriteBaudRateGroupBox.ResumeLayout(false);
			this.spriteBaudRateGroupBox.PerformLayout();
			this.genericSlavePanel.ResumeLayout(false);
			this.genericSlaveGroupBox.ResumeLayout(false);
			this.genericSlaveGroupBox.PerformLayout();
			this.deviceToggleSlaveGroupBox.ResumeLayout(false);
			this.deviceToggleSlaveGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.slavesDataGrid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
