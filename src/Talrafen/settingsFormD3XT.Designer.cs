namespace Talrafen
{
    partial class settingsFormD3XT
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.programmingPanel = new System.Windows.Forms.Panel();
            this.programmingGroupBox = new System.Windows.Forms.GroupBox();
            this.gaugeSetupTabControl = new System.Windows.Forms.TabControl();
            this.VDMATabPage = new System.Windows.Forms.TabPage();
            this.VDMAGroupBox = new System.Windows.Forms.GroupBox();
            this.voltageRangeLowEdit = new System.Windows.Forms.NumericUpDown();
            this.highRangeLbl = new System.Windows.Forms.Label();
            this.calibrationDateLbl = new System.Windows.Forms.Label();
            this.calibrationDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.lowRangeLbl = new System.Windows.Forms.Label();
            this.voltageRangeHighEdit = new System.Windows.Forms.NumericUpDown();
            this.VDMAProgramBtn = new System.Windows.Forms.Button();
            this.TDMATabPage = new System.Windows.Forms.TabPage();
            this.TDMAProgramBtn = new System.Windows.Forms.Button();
            this.TDMAGroupBox = new System.Windows.Forms.GroupBox();
            this.lowPowerModeCheckBox = new System.Windows.Forms.CheckBox();
            this.pulseHeightUnits = new System.Windows.Forms.Label();
            this.timeSlotUnits = new System.Windows.Forms.Label();
            this.timeSlotWidth = new System.Windows.Forms.Label();
            this.timeSlotWidthEdit = new System.Windows.Forms.NumericUpDown();
            this.timeSlotEdit = new System.Windows.Forms.NumericUpDown();
            this.pulseHeightLbl = new System.Windows.Forms.Label();
            this.timeSlotLbl = new System.Windows.Forms.Label();
            this.pulseHeightEdit = new System.Windows.Forms.NumericUpDown();
            this.serialNumberEdit = new System.Windows.Forms.NumericUpDown();
            this.serialNumberLbl = new System.Windows.Forms.Label();
            this.communicationGroupBox = new System.Windows.Forms.GroupBox();
            this.serialModeGroupBox = new System.Windows.Forms.GroupBox();
            this.rs485RadioButton = new System.Windows.Forms.RadioButton();
            this.rs232RadioButton = new System.Windows.Forms.RadioButton();
            this.speedGroupBox = new System.Windows.Forms.GroupBox();
            this.bps38400RadioButton = new System.Windows.Forms.RadioButton();
            this.bps19200RadioButton = new System.Windows.Forms.RadioButton();
            this.bps9600RadioButton = new System.Windows.Forms.RadioButton();
            this.silenceTimeOutEdit = new System.Windows.Forms.NumericUpDown();
            this.secondsLabel = new System.Windows.Forms.Label();
            this.gaugeSilentTimeoutLbl = new System.Windows.Forms.Label();
            this.automaticGainControlCheckBox = new System.Windows.Forms.CheckBox();
            this.settingslistBox = new System.Windows.Forms.ListBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.gainVoltageSettingsPanel = new System.Windows.Forms.Panel();
            this.gainVoltageGroupBox = new System.Windows.Forms.GroupBox();
            this.voltageGainGrid = new System.Windows.Forms.DataGridView();
            this.toolTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.serialNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.voltageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gainColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gainAdjustColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.D3XTSettingsPanel = new System.Windows.Forms.Panel();
            this.deviceSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.serialNumberFilteringCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsGroupBox = new System.Windows.Forms.GroupBox();
            this.temperatureGroupBox = new System.Windows.Forms.GroupBox();
            this.kelvinRadioButton = new System.Windows.Forms.RadioButton();
            this.fahrenheitRadioButton = new System.Windows.Forms.RadioButton();
            this.celsiusRadioButton = new System.Windows.Forms.RadioButton();
            this.pressureGroupBox = new System.Windows.Forms.GroupBox();
            this.barRadioButton = new System.Windows.Forms.RadioButton();
            this.kPaRadioButton = new System.Windows.Forms.RadioButton();
            this.psiRadioButton = new System.Windows.Forms.RadioButton();
            this.RS232WriteLockCheckBox = new System.Windows.Forms.CheckBox();
            this.USBWriteLockCheckBox = new System.Windows.Forms.CheckBox();
            this.advancedSettingsPanel = new System.Windows.Forms.Panel();
            this.advancedSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.compatabilityModeGroupBox = new System.Windows.Forms.GroupBox();
            this.calibrationRackRadioButton = new System.Windows.Forms.RadioButton();
            this.noneRadioButton = new System.Windows.Forms.RadioButton();
            this.d2xtRadioButton = new System.Windows.Forms.RadioButton();
            this.d3xRadioButton = new System.Windows.Forms.RadioButton();
            this.modbusAddressGroupBox = new System.Windows.Forms.GroupBox();
            this.currentModbusAddressPanel = new System.Windows.Forms.Panel();
            this.modbusAddressLbl = new System.Windows.Forms.Label();
            this.currentModbusAddressLbl = new System.Windows.Forms.Label();
            this.newModbusAddressEdit = new System.Windows.Forms.NumericUpDown();
            this.newModbusAddressLbl = new System.Windows.Forms.Label();
            this.factoryResetBtn = new System.Windows.Forms.Button();
            this.applyBtn = new System.Windows.Forms.Button();
            this.deviceSetupPanel = new System.Windows.Forms.Panel();
            this.deviceSetupGroupBox = new System.Windows.Forms.GroupBox();
            this.ghostImageBtn = new System.Windows.Forms.Button();
            this.deviceSetupModbusAddressEdit = new System.Windows.Forms.NumericUpDown();
            this.deviceSetupModbusAddressLbl = new System.Windows.Forms.Label();
            this.deviceSetupSerialNumberEdit = new System.Windows.Forms.NumericUpDown();
            this.deviceSetupSerialNumberLbl = new System.Windows.Forms.Label();
            this.setupBtn = new System.Windows.Forms.Button();
            this.exportBtn = new System.Windows.Forms.Button();
            this.importBtn = new System.Windows.Forms.Button();
            this.programmingPanel.SuspendLayout();
            this.programmingGroupBox.SuspendLayout();
            this.gaugeSetupTabControl.SuspendLayout();
            this.VDMATabPage.SuspendLayout();
            this.VDMAGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voltageRangeLowEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.voltageRangeHighEdit)).BeginInit();
            this.TDMATabPage.SuspendLayout();
            this.TDMAGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlotWidthEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlotEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseHeightEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberEdit)).BeginInit();
            this.communicationGroupBox.SuspendLayout();
            this.serialModeGroupBox.SuspendLayout();
            this.speedGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.silenceTimeOutEdit)).BeginInit();
            this.gainVoltageSettingsPanel.SuspendLayout();
            this.gainVoltageGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voltageGainGrid)).BeginInit();
            this.D3XTSettingsPanel.SuspendLayout();
            this.deviceSettingsGroupBox.SuspendLayout();
            this.unitsGroupBox.SuspendLayout();
            this.temperatureGroupBox.SuspendLayout();
            this.pressureGroupBox.SuspendLayout();
            this.advancedSettingsPanel.SuspendLayout();
            this.advancedSettingsGroupBox.SuspendLayout();
            this.compatabilityModeGroupBox.SuspendLayout();
            this.modbusAddressGroupBox.SuspendLayout();
            this.currentModbusAddressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newModbusAddressEdit)).BeginInit();
            this.deviceSetupPanel.SuspendLayout();
            this.deviceSetupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSetupModbusAddressEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSetupSerialNumberEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // programmingPanel
            // 
            this.programmingPanel.BackColor = System.Drawing.Color.Transparent;
            this.programmingPanel.Controls.Add(this.programmingGroupBox);
            this.programmingPanel.Location = new System.Drawing.Point(148, 0);
            this.programmingPanel.Name = "programmingPanel";
            this.programmingPanel.Size = new System.Drawing.Size(455, 425);
            this.programmingPanel.TabIndex = 1;
            this.programmingPanel.TabStop = true;
            this.programmingPanel.Visible = false;
            // 
            // programmingGroupBox
            // 
            this.programmingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.programmingGroupBox.Controls.Add(this.gaugeSetupTabControl);
            this.programmingGroupBox.Controls.Add(this.serialNumberEdit);
            this.programmingGroupBox.Controls.Add(this.serialNumberLbl);
            this.programmingGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.programmingGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.programmingGroupBox.Location = new System.Drawing.Point(4, 6);
            this.programmingGroupBox.Name = "programmingGroupBox";
            this.programmingGroupBox.Size = new System.Drawing.Size(448, 415);
            this.programmingGroupBox.TabIndex = 10;
            this.programmingGroupBox.TabStop = false;
            this.programmingGroupBox.Text = "Programing";
            // 
            // gaugeSetupTabControl
            // 
            this.gaugeSetupTabControl.Controls.Add(this.VDMATabPage);
            this.gaugeSetupTabControl.Controls.Add(this.TDMATabPage);
            this.gaugeSetupTabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gaugeSetupTabControl.Location = new System.Drawing.Point(10, 61);
            this.gaugeSetupTabControl.Name = "gaugeSetupTabControl";
            this.gaugeSetupTabControl.SelectedIndex = 0;
            this.gaugeSetupTabControl.Size = new System.Drawing.Size(425, 165);
            this.gaugeSetupTabControl.TabIndex = 37;
            // 
            // VDMATabPage
            // 
            this.VDMATabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.VDMATabPage.Controls.Add(this.VDMAGroupBox);
            this.VDMATabPage.Controls.Add(this.VDMAProgramBtn);
            this.VDMATabPage.Location = new System.Drawing.Point(4, 22);
            this.VDMATabPage.Name = "VDMATabPage";
            this.VDMATabPage.Padding = new System.Windows.Forms.Padding(3);
            this.VDMATabPage.Size = new System.Drawing.Size(417, 139);
            this.VDMATabPage.TabIndex = 0;
            this.VDMATabPage.Text = "VDMA";
            this.VDMATabPage.UseVisualStyleBackColor = true;
            // 
            // VDMAGroupBox
            // 
            this.VDMAGroupBox.Controls.Add(this.voltageRangeLowEdit);
            this.VDMAGroupBox.Controls.Add(this.highRangeLbl);
            this.VDMAGroupBox.Controls.Add(this.calibrationDateLbl);
            this.VDMAGroupBox.Controls.Add(this.calibrationDateTimePicker);
            this.VDMAGroupBox.Controls.Add(this.lowRangeLbl);
            this.VDMAGroupBox.Controls.Add(this.voltageRangeHighEdit);
            this.VDMAGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.VDMAGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.VDMAGroupBox.Location = new System.Drawing.Point(10, 16);
            this.VDMAGroupBox.Name = "VDMAGroupBox";
            this.VDMAGroupBox.Size = new System.Drawing.Size(286, 110);
            this.VDMAGroupBox.TabIndex = 1;
            this.VDMAGroupBox.TabStop = false;
            // 
            // voltageRangeLowEdit
            // 
            this.voltageRangeLowEdit.BackColor = System.Drawing.Color.White;
            this.voltageRangeLowEdit.DecimalPlaces = 2;
            this.voltageRangeLowEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.voltageRangeLowEdit.ForeColor = System.Drawing.Color.Black;
            this.voltageRangeLowEdit.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.voltageRangeLowEdit.Location = new System.Drawing.Point(13, 32);
            this.voltageRangeLowEdit.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.voltageRangeLowEdit.Name = "voltageRangeLowEdit";
            this.voltageRangeLowEdit.Size = new System.Drawing.Size(60, 20);
            this.voltageRangeLowEdit.TabIndex = 0;
            this.voltageRangeLowEdit.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.voltageRangeLowEdit.ValueChanged += new System.EventHandler(this.voltageRangeLowEdit_ValueChanged);
            // 
            // highRangeLbl
            // 
            this.highRangeLbl.AutoSize = true;
            this.highRangeLbl.ForeColor = System.Drawing.Color.Black;
            this.highRangeLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.highRangeLbl.Location = new System.Drawing.Point(144, 16);
            this.highRangeLbl.Name = "highRangeLbl";
            this.highRangeLbl.Size = new System.Drawing.Size(67, 13);
            this.highRangeLbl.TabIndex = 24;
            this.highRangeLbl.Text = "High Range:";
            // 
            // calibrationDateLbl
            // 
            this.calibrationDateLbl.AutoSize = true;
            this.calibrationDateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calibrationDateLbl.ForeColor = System.Drawing.Color.Black;
            this.calibrationDateLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.calibrationDateLbl.Location = new System.Drawing.Point(10, 65);
            this.calibrationDateLbl.Name = "calibrationDateLbl";
            this.calibrationDateLbl.Size = new System.Drawing.Size(85, 13);
            this.calibrationDateLbl.TabIndex = 36;
            this.calibrationDateLbl.Text = "Calibration Date:";
            // 
            // calibrationDateTimePicker
            // 
            this.calibrationDateTimePicker.CalendarForeColor = System.Drawing.Color.Black;
            this.calibrationDateTimePicker.CalendarMonthBackground = System.Drawing.Color.White;
            this.calibrationDateTimePicker.CalendarTitleForeColor = System.Drawing.Color.Black;
            this.calibrationDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calibrationDateTimePicker.Location = new System.Drawing.Point(13, 81);
            this.calibrationDateTimePicker.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.calibrationDateTimePicker.Name = "calibrationDateTimePicker";
            this.calibrationDateTimePicker.Size = new System.Drawing.Size(125, 20);
            this.calibrationDateTimePicker.TabIndex = 2;
            this.calibrationDateTimePicker.Value = new System.DateTime(2012, 1, 1, 0, 0, 0, 0);
            // 
            // lowRangeLbl
            // 
            this.lowRangeLbl.AutoSize = true;
            this.lowRangeLbl.ForeColor = System.Drawing.Color.Black;
            this.lowRangeLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lowRangeLbl.Location = new System.Drawing.Point(10, 16);
            this.lowRangeLbl.Name = "lowRangeLbl";
            this.lowRangeLbl.Size = new System.Drawing.Size(65, 13);
            this.lowRangeLbl.TabIndex = 28;
            this.lowRangeLbl.Text = "Low Range:";
            // 
            // voltageRangeHighEdit
            // 
            this.voltageRangeHighEdit.BackColor = System.Drawing.Color.White;
            this.voltageRangeHighEdit.DecimalPlaces = 2;
            this.voltageRangeHighEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.voltageRangeHighEdit.ForeColor = System.Drawing.Color.Black;
            this.voltageRangeHighEdit.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.voltageRangeHighEdit.Location = new System.Drawing.Point(147, 32);
            this.voltageRangeHighEdit.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.voltageRangeHighEdit.Name = "voltageRangeHighEdit";
            this.voltageRangeHighEdit.Size = new System.Drawing.Size(60, 20);
            this.voltageRangeHighEdit.TabIndex = 1;
            this.voltageRangeHighEdit.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.voltageRangeHighEdit.ValueChanged += new System.EventHandler(this.voltageRangeHighEdit_ValueChanged);
            // 
            // VDMAProgramBtn
            // 
            this.VDMAProgramBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.VDMAProgramBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.VDMAProgramBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.VDMAProgramBtn.ForeColor = System.Drawing.Color.Black;
            this.VDMAProgramBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.VDMAProgramBtn.Location = new System.Drawing.Point(302, 99);
            this.VDMAProgramBtn.Name = "VDMAProgramBtn";
            this.VDMAProgramBtn.Size = new System.Drawing.Size(100, 27);
            this.VDMAProgramBtn.TabIndex = 3;
            this.VDMAProgramBtn.Text = "Program";
            this.VDMAProgramBtn.UseVisualStyleBackColor = true;
            this.VDMAProgramBtn.Click += new System.EventHandler(this.VDMAProgramBtn_Click);
            this.VDMAProgramBtn.MouseEnter += new System.EventHandler(this.VDMAProgramBtn_MouseEnter);
            this.VDMAProgramBtn.MouseLeave += new System.EventHandler(this.VDMAProgramBtn_MouseLeave);
            // 
            // TDMATabPage
            // 
            this.TDMATabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TDMATabPage.Controls.Add(this.TDMAProgramBtn);
            this.TDMATabPage.Controls.Add(this.TDMAGroupBox);
            this.TDMATabPage.Location = new System.Drawing.Point(4, 22);
            this.TDMATabPage.Name = "TDMATabPage";
            this.TDMATabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TDMATabPage.Size = new System.Drawing.Size(417, 139);
            this.TDMATabPage.TabIndex = 1;
            this.TDMATabPage.Text = "TDMA";
            this.TDMATabPage.UseVisualStyleBackColor = true;
            // 
            // TDMAProgramBtn
            // 
            this.TDMAProgramBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.TDMAProgramBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TDMAProgramBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TDMAProgramBtn.ForeColor = System.Drawing.Color.Black;
            this.TDMAProgramBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.TDMAProgramBtn.Location = new System.Drawing.Point(302, 99);
            this.TDMAProgramBtn.Name = "TDMAProgramBtn";
            this.TDMAProgramBtn.Size = new System.Drawing.Size(100, 27);
            this.TDMAProgramBtn.TabIndex = 4;
            this.TDMAProgramBtn.Text = "Program";
            this.TDMAProgramBtn.UseVisualStyleBackColor = true;
            this.TDMAProgramBtn.Click += new System.EventHandler(this.TDMAProgramBtn_Click);
            this.TDMAProgramBtn.MouseEnter += new System.EventHandler(this.TDMAProgramBtn_MouseEnter);
            this.TDMAProgramBtn.MouseLeave += new System.EventHandler(this.TDMAProgramBtn_MouseLeave);
            // 
            // TDMAGroupBox
            // 
            this.TDMAGroupBox.Controls.Add(this.lowPowerModeCheckBox);
            this.TDMAGroupBox.Controls.Add(this.pulseHeightUnits);
            this.TDMAGroupBox.Controls.Add(this.timeSlotUnits);
            this.TDMAGroupBox.Controls.Add(this.timeSlotWidth);
            this.TDMAGroupBox.Controls.Add(this.timeSlotWidthEdit);
            this.TDMAGroupBox.Controls.Add(this.timeSlotEdit);
            this.TDMAGroupBox.Controls.Add(this.pulseHeightLbl);
            this.TDMAGroupBox.Controls.Add(this.timeSlotLbl);
            this.TDMAGroupBox.Controls.Add(this.pulseHeightEdit);
            this.TDMAGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TDMAGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.TDMAGroupBox.Location = new System.Drawing.Point(10, 16);
            this.TDMAGroupBox.Name = "TDMAGroupBox";
            this.TDMAGroupBox.Size = new System.Drawing.Size(286, 110);
            this.TDMAGroupBox.TabIndex = 2;
            this.TDMAGroupBox.TabStop = false;
            // 
            // lowPowerModeCheckBox
            // 
            this.lowPowerModeCheckBox.AutoSize = true;
            this.lowPowerModeCheckBox.ForeColor = System.Drawing.Color.Black;
            this.lowPowerModeCheckBox.Location = new System.Drawing.Point(147, 84);
            this.lowPowerModeCheckBox.Name = "lowPowerModeCheckBox";
            this.lowPowerModeCheckBox.Size = new System.Drawing.Size(109, 17);
            this.lowPowerModeCheckBox.TabIndex = 33;
            this.lowPowerModeCheckBox.Text = "Low Power Mode";
            this.lowPowerModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // pulseHeightUnits
            // 
            this.pulseHeightUnits.AutoSize = true;
            this.pulseHeightUnits.ForeColor = System.Drawing.Color.Black;
            this.pulseHeightUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pulseHeightUnits.Location = new System.Drawing.Point(213, 39);
            this.pulseHeightUnits.Name = "pulseHeightUnits";
            this.pulseHeightUnits.Size = new System.Drawing.Size(20, 13);
            this.pulseHeightUnits.TabIndex = 32;
            this.pulseHeightUnits.Text = "(V)";
            // 
            // timeSlotUnits
            // 
            this.timeSlotUnits.AutoSize = true;
            this.timeSlotUnits.ForeColor = System.Drawing.Color.Black;
            this.timeSlotUnits.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.timeSlotUnits.Location = new System.Drawing.Point(79, 88);
            this.timeSlotUnits.Name = "timeSlotUnits";
            this.timeSlotUnits.Size = new System.Drawing.Size(26, 13);
            this.timeSlotUnits.TabIndex = 31;
            this.timeSlotUnits.Text = "(ms)";
            // 
            // timeSlotWidth
            // 
            this.timeSlotWidth.AutoSize = true;
            this.timeSlotWidth.ForeColor = System.Drawing.Color.Black;
            this.timeSlotWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.timeSlotWidth.Location = new System.Drawing.Point(10, 65);
            this.timeSlotWidth.Name = "timeSlotWidth";
            this.timeSlotWidth.Size = new System.Drawing.Size(85, 13);
            this.timeSlotWidth.TabIndex = 30;
            this.timeSlotWidth.Text = "Time Slot Width:";
            // 
            // timeSlotWidthEdit
            // 
            this.timeSlotWidthEdit.BackColor = System.Drawing.Color.White;
            this.timeSlotWidthEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.timeSlotWidthEdit.ForeColor = System.Drawing.Color.Black;
            this.timeSlotWidthEdit.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.timeSlotWidthEdit.Location = new System.Drawing.Point(13, 81);
            this.timeSlotWidthEdit.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.timeSlotWidthEdit.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.timeSlotWidthEdit.Name = "timeSlotWidthEdit";
            this.timeSlotWidthEdit.Size = new System.Drawing.Size(60, 20);
            this.timeSlotWidthEdit.TabIndex = 29;
            this.timeSlotWidthEdit.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // timeSlotEdit
            // 
            this.timeSlotEdit.BackColor = System.Drawing.Color.White;
            this.timeSlotEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.timeSlotEdit.ForeColor = System.Drawing.Color.Black;
            this.timeSlotEdit.Location = new System.Drawing.Point(13, 32);
            this.timeSlotEdit.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.timeSlotEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeSlotEdit.Name = "timeSlotEdit";
            this.timeSlotEdit.Size = new System.Drawing.Size(60, 20);
            this.timeSlotEdit.TabIndex = 0;
            this.timeSlotEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pulseHeightLbl
            // 
            this.pulseHeightLbl.AutoSize = true;
            this.pulseHeightLbl.ForeColor = System.Drawing.Color.Black;
            this.pulseHeightLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pulseHeightLbl.Location = new System.Drawing.Point(144, 16);
            this.pulseHeightLbl.Name = "pulseHeightLbl";
            this.pulseHeightLbl.Size = new System.Drawing.Size(70, 13);
            this.pulseHeightLbl.TabIndex = 24;
            this.pulseHeightLbl.Text = "Pulse Height:";
            // 
            // timeSlotLbl
            // 
            this.timeSlotLbl.AutoSize = true;
            this.timeSlotLbl.ForeColor = System.Drawing.Color.Black;
            this.timeSlotLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.timeSlotLbl.Location = new System.Drawing.Point(10, 16);
            this.timeSlotLbl.Name = "timeSlotLbl";
            this.timeSlotLbl.Size = new System.Drawing.Size(54, 13);
            this.timeSlotLbl.TabIndex = 28;
            this.timeSlotLbl.Text = "Time Slot:";
            // 
            // pulseHeightEdit
            // 
            this.pulseHeightEdit.BackColor = System.Drawing.Color.White;
            this.pulseHeightEdit.DecimalPlaces = 2;
            this.pulseHeightEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pulseHeightEdit.ForeColor = System.Drawing.Color.Black;
            this.pulseHeightEdit.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.pulseHeightEdit.Location = new System.Drawing.Point(147, 32);
            this.pulseHeightEdit.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.pulseHeightEdit.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.pulseHeightEdit.Name = "pulseHeightEdit";
            this.pulseHeightEdit.Size = new System.Drawing.Size(60, 20);
            this.pulseHeightEdit.TabIndex = 1;
            this.pulseHeightEdit.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            // 
            // serialNumberEdit
            // 
            this.serialNumberEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberEdit.ForeColor = System.Drawing.Color.Black;
            this.serialNumberEdit.Location = new System.Drawing.Point(10, 35);
            this.serialNumberEdit.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.serialNumberEdit.Name = "serialNumberEdit";
            this.serialNumberEdit.Size = new System.Drawing.Size(60, 20);
            this.serialNumberEdit.TabIndex = 1;
            // 
            // serialNumberLbl
            // 
            this.serialNumberLbl.AutoSize = true;
            this.serialNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberLbl.ForeColor = System.Drawing.Color.Black;
            this.serialNumberLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.serialNumberLbl.Location = new System.Drawing.Point(7, 19);
            this.serialNumberLbl.Name = "serialNumberLbl";
            this.serialNumberLbl.Size = new System.Drawing.Size(76, 13);
            this.serialNumberLbl.TabIndex = 33;
            this.serialNumberLbl.Text = "Serial Number:";
            // 
            // communicationGroupBox
            // 
            this.communicationGroupBox.Controls.Add(this.serialModeGroupBox);
            this.communicationGroupBox.Controls.Add(this.speedGroupBox);
            this.communicationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.communicationGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.communicationGroupBox.Location = new System.Drawing.Point(13, 19);
            this.communicationGroupBox.Name = "communicationGroupBox";
            this.communicationGroupBox.Size = new System.Drawing.Size(315, 130);
            this.communicationGroupBox.TabIndex = 0;
            this.communicationGroupBox.TabStop = false;
            this.communicationGroupBox.Text = "Communication";
            // 
            // serialModeGroupBox
            // 
            this.serialModeGroupBox.Controls.Add(this.rs485RadioButton);
            this.serialModeGroupBox.Controls.Add(this.rs232RadioButton);
            this.serialModeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.serialModeGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.serialModeGroupBox.Location = new System.Drawing.Point(14, 19);
            this.serialModeGroupBox.Name = "serialModeGroupBox";
            this.serialModeGroupBox.Size = new System.Drawing.Size(140, 95);
            this.serialModeGroupBox.TabIndex = 0;
            this.serialModeGroupBox.TabStop = false;
            this.serialModeGroupBox.Text = "Serial Mode";
            // 
            // rs485RadioButton
            // 
            this.rs485RadioButton.AutoSize = true;
            this.rs485RadioButton.ForeColor = System.Drawing.Color.Black;
            this.rs485RadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rs485RadioButton.Location = new System.Drawing.Point(15, 42);
            this.rs485RadioButton.Name = "rs485RadioButton";
            this.rs485RadioButton.Size = new System.Drawing.Size(61, 17);
            this.rs485RadioButton.TabIndex = 1;
            this.rs485RadioButton.TabStop = true;
            this.rs485RadioButton.Text = "RS-485";
            this.rs485RadioButton.UseVisualStyleBackColor = true;
            // 
            // rs232RadioButton
            // 
            this.rs232RadioButton.AutoSize = true;
            this.rs232RadioButton.ForeColor = System.Drawing.Color.Black;
            this.rs232RadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rs232RadioButton.Location = new System.Drawing.Point(15, 19);
            this.rs232RadioButton.Name = "rs232RadioButton";
            this.rs232RadioButton.Size = new System.Drawing.Size(61, 17);
            this.rs232RadioButton.TabIndex = 0;
            this.rs232RadioButton.TabStop = true;
            this.rs232RadioButton.Text = "RS-232";
            this.rs232RadioButton.UseVisualStyleBackColor = true;
            // 
            // speedGroupBox
            // 
            this.speedGroupBox.Controls.Add(this.bps38400RadioButton);
            this.speedGroupBox.Controls.Add(this.bps19200RadioButton);
            this.speedGroupBox.Controls.Add(this.bps9600RadioButton);
            this.speedGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.speedGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.speedGroupBox.Location = new System.Drawing.Point(160, 19);
            this.speedGroupBox.Name = "speedGroupBox";
            this.speedGroupBox.Size = new System.Drawing.Size(140, 95);
            this.speedGroupBox.TabIndex = 1;
            this.speedGroupBox.TabStop = false;
            this.speedGroupBox.Text = "Speed";
            // 
            // bps38400RadioButton
            // 
            this.bps38400RadioButton.AutoSize = true;
            this.bps38400RadioButton.ForeColor = System.Drawing.Color.Black;
            this.bps38400RadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bps38400RadioButton.Location = new System.Drawing.Point(15, 65);
            this.bps38400RadioButton.Name = "bps38400RadioButton";
            this.bps38400RadioButton.Size = new System.Drawing.Size(76, 17);
            this.bps38400RadioButton.TabIndex = 2;
            this.bps38400RadioButton.TabStop = true;
            this.bps38400RadioButton.Text = "38400 Bps";
            this.bps38400RadioButton.UseVisualStyleBackColor = true;
            // 
            // bps19200RadioButton
            // 
            this.bps19200RadioButton.AutoSize = true;
            this.bps19200RadioButton.ForeColor = System.Drawing.Color.Black;
            this.bps19200RadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bps19200RadioButton.Location = new System.Drawing.Point(15, 42);
            this.bps19200RadioButton.Name = "bps19200RadioButton";
            this.bps19200RadioButton.Size = new System.Drawing.Size(76, 17);
            this.bps19200RadioButton.TabIndex = 1;
            this.bps19200RadioButton.TabStop = true;
            this.bps19200RadioButton.Text = "19200 Bps";
            this.bps19200RadioButton.UseVisualStyleBackColor = true;
            // 
            // bps9600RadioButton
            // 
            this.bps9600RadioButton.AutoSize = true;
            this.bps9600RadioButton.ForeColor = System.Drawing.Color.Black;
            this.bps9600RadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bps9600RadioButton.Location = new System.Drawing.Point(15, 19);
            this.bps9600RadioButton.Name = "bps9600RadioButton";
            this.bps9600RadioButton.Size = new System.Drawing.Size(70, 17);
            this.bps9600RadioButton.TabIndex = 0;
            this.bps9600RadioButton.TabStop = true;
            this.bps9600RadioButton.Text = "9600 Bps";
            this.bps9600RadioButton.UseVisualStyleBackColor = true;
            // 
            // silenceTimeOutEdit
            // 
            this.silenceTimeOutEdit.BackColor = System.Drawing.Color.White;
            this.silenceTimeOutEdit.DecimalPlaces = 2;
            this.silenceTimeOutEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.silenceTimeOutEdit.ForeColor = System.Drawing.Color.Black;
            this.silenceTimeOutEdit.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.silenceTimeOutEdit.Location = new System.Drawing.Point(338, 252);
            this.silenceTimeOutEdit.Maximum = new decimal(new int[] {
            65530,
            0,
            0,
            196608});
            this.silenceTimeOutEdit.Name = "silenceTimeOutEdit";
            this.silenceTimeOutEdit.Size = new System.Drawing.Size(60, 20);
            this.silenceTimeOutEdit.TabIndex = 26;
            this.silenceTimeOutEdit.Visible = false;
            // 
            // secondsLabel
            // 
            this.secondsLabel.AutoSize = true;
            this.secondsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.secondsLabel.ForeColor = System.Drawing.Color.Black;
            this.secondsLabel.Location = new System.Drawing.Point(402, 259);
            this.secondsLabel.Name = "secondsLabel";
            this.secondsLabel.Size = new System.Drawing.Size(55, 13);
            this.secondsLabel.TabIndex = 2;
            this.secondsLabel.Text = "(Seconds)";
            this.secondsLabel.Visible = false;
            // 
            // gaugeSilentTimeoutLbl
            // 
            this.gaugeSilentTimeoutLbl.AutoSize = true;
            this.gaugeSilentTimeoutLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gaugeSilentTimeoutLbl.ForeColor = System.Drawing.Color.Black;
            this.gaugeSilentTimeoutLbl.Location = new System.Drawing.Point(334, 235);
            this.gaugeSilentTimeoutLbl.Name = "gaugeSilentTimeoutLbl";
            this.gaugeSilentTimeoutLbl.Size = new System.Drawing.Size(121, 13);
            this.gaugeSilentTimeoutLbl.TabIndex = 0;
            this.gaugeSilentTimeoutLbl.Text = "Gauge Silence Timeout:";
            this.gaugeSilentTimeoutLbl.Visible = false;
            // 
            // automaticGainControlCheckBox
            // 
            this.automaticGainControlCheckBox.AutoSize = true;
            this.automaticGainControlCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.automaticGainControlCheckBox.ForeColor = System.Drawing.Color.Black;
            this.automaticGainControlCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.automaticGainControlCheckBox.Location = new System.Drawing.Point(13, 19);
            this.automaticGainControlCheckBox.Name = "automaticGainControlCheckBox";
            this.automaticGainControlCheckBox.Size = new System.Drawing.Size(134, 17);
            this.automaticGainControlCheckBox.TabIndex = 0;
            this.automaticGainControlCheckBox.Text = "Automatic Gain Control";
            this.automaticGainControlCheckBox.UseVisualStyleBackColor = true;
            this.automaticGainControlCheckBox.CheckedChanged += new System.EventHandler(this.automaticGainControlCheckBox_CheckedChanged);
            // 
            // settingslistBox
            // 
            this.settingslistBox.BackColor = System.Drawing.Color.White;
            this.settingslistBox.ForeColor = System.Drawing.Color.Black;
            this.settingslistBox.FormattingEnabled = true;
            this.settingslistBox.Items.AddRange(new object[] {
            "D3XT Settings"});
            this.settingslistBox.Location = new System.Drawing.Point(12, 12);
            this.settingslistBox.Name = "settingslistBox";
            this.settingslistBox.Size = new System.Drawing.Size(130, 407);
            this.settingslistBox.TabIndex = 0;
            this.settingslistBox.SelectedIndexChanged += new System.EventHandler(this.settingslistBox_SelectedIndexChanged);
            // 
            // okBtn
            // 
            this.okBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.okBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.okBtn.Location = new System.Drawing.Point(510, 431);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(90, 27);
            this.okBtn.TabIndex = 8;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            this.okBtn.MouseEnter += new System.EventHandler(this.okBtn_MouseEnter);
            this.okBtn.MouseLeave += new System.EventHandler(this.okBtn_MouseLeave);
            // 
            // gainVoltageSettingsPanel
            // 
            this.gainVoltageSettingsPanel.BackColor = System.Drawing.Color.Transparent;
            this.gainVoltageSettingsPanel.Controls.Add(this.gainVoltageGroupBox);
            this.gainVoltageSettingsPanel.Location = new System.Drawing.Point(609, 0);
            this.gainVoltageSettingsPanel.Name = "gainVoltageSettingsPanel";
            this.gainVoltageSettingsPanel.Size = new System.Drawing.Size(455, 425);
            this.gainVoltageSettingsPanel.TabIndex = 2;
            this.gainVoltageSettingsPanel.TabStop = true;
            this.gainVoltageSettingsPanel.Visible = false;
            // 
            // gainVoltageGroupBox
            // 
            this.gainVoltageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gainVoltageGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.gainVoltageGroupBox.Controls.Add(this.voltageGainGrid);
            this.gainVoltageGroupBox.Controls.Add(this.automaticGainControlCheckBox);
            this.gainVoltageGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.gainVoltageGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.gainVoltageGroupBox.Location = new System.Drawing.Point(4, 6);
            this.gainVoltageGroupBox.Name = "gainVoltageGroupBox";
            this.gainVoltageGroupBox.Size = new System.Drawing.Size(448, 415);
            this.gainVoltageGroupBox.TabIndex = 10;
            this.gainVoltageGroupBox.TabStop = false;
            this.gainVoltageGroupBox.Text = "Gain and Voltage Settings";
            // 
            // voltageGainGrid
            // 
            this.voltageGainGrid.AllowUserToAddRows = false;
            this.voltageGainGrid.AllowUserToDeleteRows = false;
            this.voltageGainGrid.AllowUserToResizeColumns = false;
            this.voltageGainGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Lavender;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.voltageGainGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.voltageGainGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.voltageGainGrid.BackgroundColor = System.Drawing.Color.White;
            this.voltageGainGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(171)))), ((int)(((byte)(248)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.voltageGainGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.voltageGainGrid.ColumnHeadersHeight = 34;
            this.voltageGainGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.voltageGainGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.toolTypeColumn,
            this.serialNumberColumn,
            this.voltageColumn,
            this.gainColumn,
            this.gainAdjustColumn});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.voltageGainGrid.DefaultCellStyle = dataGridViewCellStyle5;
            this.voltageGainGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.voltageGainGrid.GridColor = System.Drawing.Color.DarkGray;
            this.voltageGainGrid.Location = new System.Drawing.Point(13, 39);
            this.voltageGainGrid.Margin = new System.Windows.Forms.Padding(0);
            this.voltageGainGrid.MultiSelect = false;
            this.voltageGainGrid.Name = "voltageGainGrid";
            this.voltageGainGrid.RowHeadersVisible = false;
            this.voltageGainGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.voltageGainGrid.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.voltageGainGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.voltageGainGrid.ShowCellErrors = false;
            this.voltageGainGrid.ShowCellToolTips = false;
            this.voltageGainGrid.ShowEditingIcon = false;
            this.voltageGainGrid.ShowRowErrors = false;
            this.voltageGainGrid.Size = new System.Drawing.Size(417, 363);
            this.voltageGainGrid.TabIndex = 1;
            this.voltageGainGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.voltageGainGrid_CellValueChanged);
            this.voltageGainGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.voltageGainGrid_CellValueChanged);
            this.voltageGainGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.voltageGainGrid_CurrentCellDirtyStateChanged);
            this.voltageGainGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.voltageGainGrid_EditingControlShowing);
            // 
            // toolTypeColumn
            // 
            this.toolTypeColumn.FillWeight = 80F;
            this.toolTypeColumn.Frozen = true;
            this.toolTypeColumn.HeaderText = "Gauge";
            this.toolTypeColumn.Items.AddRange(new object[] {
            "EG",
            "UG",
            "HG",
            "MQ",
            "PG"});
            this.toolTypeColumn.MinimumWidth = 2;
            this.toolTypeColumn.Name = "toolTypeColumn";
            this.toolTypeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.toolTypeColumn.Width = 80;
            // 
            // serialNumberColumn
            // 
            this.serialNumberColumn.FillWeight = 80F;
            this.serialNumberColumn.Frozen = true;
            this.serialNumberColumn.HeaderText = "Serial Number";
            this.serialNumberColumn.MaxInputLength = 8;
            this.serialNumberColumn.MinimumWidth = 2;
            this.serialNumberColumn.Name = "serialNumberColumn";
            this.serialNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.serialNumberColumn.Width = 110;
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
            // gainAdjustColumn
            // 
            this.gainAdjustColumn.FillWeight = 80F;
            this.gainAdjustColumn.HeaderText = "Gain (+/-)";
            this.gainAdjustColumn.MaxInputLength = 30;
            this.gainAdjustColumn.Name = "gainAdjustColumn";
            this.gainAdjustColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gainAdjustColumn.Width = 65;
            // 
            // D3XTSettingsPanel
            // 
            this.D3XTSettingsPanel.BackColor = System.Drawing.Color.Transparent;
            this.D3XTSettingsPanel.Controls.Add(this.deviceSettingsGroupBox);
            this.D3XTSettingsPanel.Location = new System.Drawing.Point(148, 464);
            this.D3XTSettingsPanel.Name = "D3XTSettingsPanel";
            this.D3XTSettingsPanel.Size = new System.Drawing.Size(455, 425);
            this.D3XTSettingsPanel.TabIndex = 4;
            this.D3XTSettingsPanel.TabStop = true;
            this.D3XTSettingsPanel.Visible = false;
            // 
            // deviceSettingsGroupBox
            // 
            this.deviceSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceSettingsGroupBox.Controls.Add(this.serialNumberFilteringCheckBox);
            this.deviceSettingsGroupBox.Controls.Add(this.unitsGroupBox);
            this.deviceSettingsGroupBox.Controls.Add(this.RS232WriteLockCheckBox);
            this.deviceSettingsGroupBox.Controls.Add(this.USBWriteLockCheckBox);
            this.deviceSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.deviceSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.deviceSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
            this.deviceSettingsGroupBox.Name = "deviceSettingsGroupBox";
            this.deviceSettingsGroupBox.Size = new System.Drawing.Size(448, 415);
            this.deviceSettingsGroupBox.TabIndex = 10;
            this.deviceSettingsGroupBox.TabStop = false;
            this.deviceSettingsGroupBox.Text = "D3XT Settings";
            // 
            // serialNumberFilteringCheckBox
            // 
            this.serialNumberFilteringCheckBox.AutoSize = true;
            this.serialNumberFilteringCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.serialNumberFilteringCheckBox.ForeColor = System.Drawing.Color.Black;
            this.serialNumberFilteringCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.serialNumberFilteringCheckBox.Location = new System.Drawing.Point(10, 160);
            this.serialNumberFilteringCheckBox.Name = "serialNumberFilteringCheckBox";
            this.serialNumberFilteringCheckBox.Size = new System.Drawing.Size(131, 17);
            this.serialNumberFilteringCheckBox.TabIndex = 2;
            this.serialNumberFilteringCheckBox.Text = "Serial Number Filtering";
            this.serialNumberFilteringCheckBox.UseVisualStyleBackColor = true;
            // 
            // unitsGroupBox
            // 
            this.unitsGroupBox.Controls.Add(this.temperatureGroupBox);
            this.unitsGroupBox.Controls.Add(this.pressureGroupBox);
            this.unitsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.unitsGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.unitsGroupBox.Location = new System.Drawing.Point(10, 19);
            this.unitsGroupBox.Name = "unitsGroupBox";
            this.unitsGroupBox.Size = new System.Drawing.Size(255, 130);
            this.unitsGroupBox.TabIndex = 0;
            this.unitsGroupBox.TabStop = false;
            this.unitsGroupBox.Text = "Units";
            // 
            // temperatureGroupBox
            // 
            this.temperatureGroupBox.Controls.Add(this.kelvinRadioButton);
            this.temperatureGroupBox.Controls.Add(this.fahrenheitRadioButton);
            this.temperatureGroupBox.Controls.Add(this.celsiusRadioButton);
            this.temperatureGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.temperatureGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.temperatureGroupBox.Location = new System.Drawing.Point(130, 19);
            this.temperatureGroupBox.Name = "temperatureGroupBox";
            this.temperatureGroupBox.Size = new System.Drawing.Size(110, 95);
            this.temperatureGroupBox.TabIndex = 1;
            this.temperatureGroupBox.TabStop = false;
            this.temperatureGroupBox.Text = "Temperature";
            // 
            // kelvinRadioButton
            // 
            this.kelvinRadioButton.AutoSize = true;
            this.kelvinRadioButton.ForeColor = System.Drawing.Color.Black;
            this.kelvinRadioButton.Location = new System.Drawing.Point(15, 65);
            this.kelvinRadioButton.Name = "kelvinRadioButton";
            this.kelvinRadioButton.Size = new System.Drawing.Size(54, 17);
            this.kelvinRadioButton.TabIndex = 2;
            this.kelvinRadioButton.TabStop = true;
            this.kelvinRadioButton.Text = "Kelvin";
            this.kelvinRadioButton.UseVisualStyleBackColor = true;
            // 
            // fahrenheitRadioButton
            // 
            this.fahrenheitRadioButton.AutoSize = true;
            this.fahrenheitRadioButton.ForeColor = System.Drawing.Color.Black;
            this.fahrenheitRadioButton.Location = new System.Drawing.Point(15, 42);
            this.fahrenheitRadioButton.Name = "fahrenheitRadioButton";
            this.fahrenheitRadioButton.Size = new System.Drawing.Size(75, 17);
            this.fahrenheitRadioButton.TabIndex = 1;
            this.fahrenheitRadioButton.TabStop = true;
            this.fahrenheitRadioButton.Text = "Fahrenheit";
            this.fahrenheitRadioButton.UseVisualStyleBackColor = true;
            // 
            // celsiusRadioButton
            // 
            this.celsiusRadioButton.AutoSize = true;
            this.celsiusRadioButton.ForeColor = System.Drawing.Color.Black;
            this.celsiusRadioButton.Location = new System.Drawing.Point(15, 19);
            this.celsiusRadioButton.Name = "celsiusRadioButton";
            this.celsiusRadioButton.Size = new System.Drawing.Size(58, 17);
            this.celsiusRadioButton.TabIndex = 0;
            this.celsiusRadioButton.TabStop = true;
            this.celsiusRadioButton.Text = "Celsius";
            this.celsiusRadioButton.UseVisualStyleBackColor = true;
            // 
            // pressureGroupBox
            // 
            this.pressureGroupBox.Controls.Add(this.barRadioButton);
            this.pressureGroupBox.Controls.Add(this.kPaRadioButton);
            this.pressureGroupBox.Controls.Add(this.psiRadioButton);
            this.pressureGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pressureGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.pressureGroupBox.Location = new System.Drawing.Point(14, 19);
            this.pressureGroupBox.Name = "pressureGroupBox";
            this.pressureGroupBox.Size = new System.Drawing.Size(110, 95);
            this.pressureGroupBox.TabIndex = 0;
            this.pressureGroupBox.TabStop = false;
            this.pressureGroupBox.Text = "Pressure";
            // 
            // barRadioButton
            // 
            this.barRadioButton.AutoSize = true;
            this.barRadioButton.ForeColor = System.Drawing.Color.Black;
            this.barRadioButton.Location = new System.Drawing.Point(15, 64);
            this.barRadioButton.Name = "barRadioButton";
            this.barRadioButton.Size = new System.Drawing.Size(40, 17);
            this.barRadioButton.TabIndex = 2;
            this.barRadioButton.TabStop = true;
            this.barRadioButton.Text = "bar";
            this.barRadioButton.UseVisualStyleBackColor = true;
            // 
            // kPaRadioButton
            // 
            this.kPaRadioButton.AutoSize = true;
            this.kPaRadioButton.ForeColor = System.Drawing.Color.Black;
            this.kPaRadioButton.Location = new System.Drawing.Point(15, 42);
            this.kPaRadioButton.Name = "kPaRadioButton";
            this.kPaRadioButton.Size = new System.Drawing.Size(44, 17);
            this.kPaRadioButton.TabIndex = 1;
            this.kPaRadioButton.TabStop = true;
            this.kPaRadioButton.Text = "kPa";
            this.kPaRadioButton.UseVisualStyleBackColor = true;
            // 
            // psiRadioButton
            // 
            this.psiRadioButton.AutoSize = true;
            this.psiRadioButton.ForeColor = System.Drawing.Color.Black;
            this.psiRadioButton.Location = new System.Drawing.Point(15, 19);
            this.psiRadioButton.Name = "psiRadioButton";
            this.psiRadioButton.Size = new System.Drawing.Size(42, 17);
            this.psiRadioButton.TabIndex = 0;
            this.psiRadioButton.TabStop = true;
            this.psiRadioButton.Text = "PSI";
            this.psiRadioButton.UseVisualStyleBackColor = true;
            // 
            // RS232WriteLockCheckBox
            // 
            this.RS232WriteLockCheckBox.AutoSize = true;
            this.RS232WriteLockCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.RS232WriteLockCheckBox.ForeColor = System.Drawing.Color.Black;
            this.RS232WriteLockCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.RS232WriteLockCheckBox.Location = new System.Drawing.Point(10, 183);
            this.RS232WriteLockCheckBox.Name = "RS232WriteLockCheckBox";
            this.RS232WriteLockCheckBox.Size = new System.Drawing.Size(137, 17);
            this.RS232WriteLockCheckBox.TabIndex = 3;
            this.RS232WriteLockCheckBox.Text = "RS232/485 Write Lock";
            this.RS232WriteLockCheckBox.UseVisualStyleBackColor = true;
            this.RS232WriteLockCheckBox.Click += new System.EventHandler(this.RS232WriteLockCheckBox_Click);
            // 
            // USBWriteLockCheckBox
            // 
            this.USBWriteLockCheckBox.AutoSize = true;
            this.USBWriteLockCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.USBWriteLockCheckBox.ForeColor = System.Drawing.Color.Black;
            this.USBWriteLockCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.USBWriteLockCheckBox.Location = new System.Drawing.Point(10, 206);
            this.USBWriteLockCheckBox.Name = "USBWriteLockCheckBox";
            this.USBWriteLockCheckBox.Size = new System.Drawing.Size(103, 17);
            this.USBWriteLockCheckBox.TabIndex = 4;
            this.USBWriteLockCheckBox.Text = "USB Write Lock";
            this.USBWriteLockCheckBox.UseVisualStyleBackColor = true;
            this.USBWriteLockCheckBox.Click += new System.EventHandler(this.USBWriteLockCheckBox_Click);
            // 
            // advancedSettingsPanel
            // 
            this.advancedSettingsPanel.BackColor = System.Drawing.Color.Transparent;
            this.advancedSettingsPanel.Controls.Add(this.advancedSettingsGroupBox);
            this.advancedSettingsPanel.Location = new System.Drawing.Point(609, 464);
            this.advancedSettingsPanel.Name = "advancedSettingsPanel";
            this.advancedSettingsPanel.Size = new System.Drawing.Size(455, 425);
            this.advancedSettingsPanel.TabIndex = 5;
            this.advancedSettingsPanel.TabStop = true;
            this.advancedSettingsPanel.Visible = false;
            // 
            // advancedSettingsGroupBox
            // 
            this.advancedSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedSettingsGroupBox.Controls.Add(this.compatabilityModeGroupBox);
            this.advancedSettingsGroupBox.Controls.Add(this.modbusAddressGroupBox);
            this.advancedSettingsGroupBox.Controls.Add(this.silenceTimeOutEdit);
            this.advancedSettingsGroupBox.Controls.Add(this.factoryResetBtn);
            this.advancedSettingsGroupBox.Controls.Add(this.communicationGroupBox);
            this.advancedSettingsGroupBox.Controls.Add(this.gaugeSilentTimeoutLbl);
            this.advancedSettingsGroupBox.Controls.Add(this.secondsLabel);
            this.advancedSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.advancedSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.advancedSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
            this.advancedSettingsGroupBox.Name = "advancedSettingsGroupBox";
            this.advancedSettingsGroupBox.Size = new System.Drawing.Size(448, 415);
            this.advancedSettingsGroupBox.TabIndex = 0;
            this.advancedSettingsGroupBox.TabStop = false;
            this.advancedSettingsGroupBox.Text = "Advanced Settings";
            // 
            // compatabilityModeGroupBox
            // 
            this.compatabilityModeGroupBox.Controls.Add(this.calibrationRackRadioButton);
            this.compatabilityModeGroupBox.Controls.Add(this.noneRadioButton);
            this.compatabilityModeGroupBox.Controls.Add(this.d2xtRadioButton);
            this.compatabilityModeGroupBox.Controls.Add(this.d3xRadioButton);
            this.compatabilityModeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.compatabilityModeGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.compatabilityModeGroupBox.Location = new System.Drawing.Point(13, 266);
            this.compatabilityModeGroupBox.Name = "compatabilityModeGroupBox";
            this.compatabilityModeGroupBox.Size = new System.Drawing.Size(315, 90);
            this.compatabilityModeGroupBox.TabIndex = 2;
            this.compatabilityModeGroupBox.TabStop = false;
            this.compatabilityModeGroupBox.Text = "Compatability Mode";
            // 
            // calibrationRackRadioButton
            // 
            this.calibrationRackRadioButton.AutoSize = true;
            this.calibrationRackRadioButton.ForeColor = System.Drawing.Color.Black;
            this.calibrationRackRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.calibrationRackRadioButton.Location = new System.Drawing.Point(175, 19);
            this.calibrationRackRadioButton.Name = "calibrationRackRadioButton";
            this.calibrationRackRadioButton.Size = new System.Drawing.Size(103, 17);
            this.calibrationRackRadioButton.TabIndex = 3;
            this.calibrationRackRadioButton.TabStop = true;
            this.calibrationRackRadioButton.Text = "Calibration Rack";
            this.calibrationRackRadioButton.UseVisualStyleBackColor = true;
            // 
            // noneRadioButton
            // 
            this.noneRadioButton.AutoSize = true;
            this.noneRadioButton.ForeColor = System.Drawing.Color.Black;
            this.noneRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.noneRadioButton.Location = new System.Drawing.Point(15, 19);
            this.noneRadioButton.Name = "noneRadioButton";
            this.noneRadioButton.Size = new System.Drawing.Size(51, 17);
            this.noneRadioButton.TabIndex = 0;
            this.noneRadioButton.TabStop = true;
            this.noneRadioButton.Text = "None";
            this.noneRadioButton.UseVisualStyleBackColor = true;
            // 
            // d2xtRadioButton
            // 
            this.d2xtRadioButton.AutoSize = true;
            this.d2xtRadioButton.ForeColor = System.Drawing.Color.Black;
            this.d2xtRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.d2xtRadioButton.Location = new System.Drawing.Point(15, 65);
            this.d2xtRadioButton.Name = "d2xtRadioButton";
            this.d2xtRadioButton.Size = new System.Drawing.Size(53, 17);
            this.d2xtRadioButton.TabIndex = 2;
            this.d2xtRadioButton.TabStop = true;
            this.d2xtRadioButton.Text = "D2XT";
            this.d2xtRadioButton.UseVisualStyleBackColor = true;
            // 
            // d3xRadioButton
            // 
            this.d3xRadioButton.AutoSize = true;
            this.d3xRadioButton.ForeColor = System.Drawing.Color.Black;
            this.d3xRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.d3xRadioButton.Location = new System.Drawing.Point(15, 42);
            this.d3xRadioButton.Name = "d3xRadioButton";
            this.d3xRadioButton.Size = new System.Drawing.Size(46, 17);
            this.d3xRadioButton.TabIndex = 1;
            this.d3xRadioButton.TabStop = true;
            this.d3xRadioButton.Text = "D3X";
            this.d3xRadioButton.UseVisualStyleBackColor = true;
            // 
            // modbusAddressGroupBox
            // 
            this.modbusAddressGroupBox.Controls.Add(this.currentModbusAddressPanel);
            this.modbusAddressGroupBox.Controls.Add(this.currentModbusAddressLbl);
            this.modbusAddressGroupBox.Controls.Add(this.newModbusAddressEdit);
            this.modbusAddressGroupBox.Controls.Add(this.newModbusAddressLbl);
            this.modbusAddressGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.modbusAddressGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.modbusAddressGroupBox.Location = new System.Drawing.Point(13, 155);
            this.modbusAddressGroupBox.Name = "modbusAddressGroupBox";
            this.modbusAddressGroupBox.Size = new System.Drawing.Size(315, 105);
            this.modbusAddressGroupBox.TabIndex = 1;
            this.modbusAddressGroupBox.TabStop = false;
            this.modbusAddressGroupBox.Text = "Modbus Address";
            // 
            // currentModbusAddressPanel
            // 
            this.currentModbusAddressPanel.BackColor = System.Drawing.Color.Black;
            this.currentModbusAddressPanel.BackgroundImage = myResource.blackGradient;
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
            // factoryResetBtn
            // 
            this.factoryResetBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.factoryResetBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.factoryResetBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.factoryResetBtn.ForeColor = System.Drawing.Color.Black;
            this.factoryResetBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.factoryResetBtn.Location = new System.Drawing.Point(330, 375);
            this.factoryResetBtn.Name = "factoryResetBtn";
            this.factoryResetBtn.Size = new System.Drawing.Size(100, 27);
            this.factoryResetBtn.TabIndex = 33;
            this.factoryResetBtn.Text = "Factory Reset";
            this.factoryResetBtn.UseVisualStyleBackColor = true;
            this.factoryResetBtn.Click += new System.EventHandler(this.factoryResetBtn_Click);
            this.factoryResetBtn.MouseEnter += new System.EventHandler(this.factoryResetBtn_MouseEnter);
            this.factoryResetBtn.MouseLeave += new System.EventHandler(this.factoryResetBtn_MouseLeave);
            // 
            // applyBtn
            // 
            this.applyBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.applyBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.applyBtn.Location = new System.Drawing.Point(414, 431);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(90, 27);
            this.applyBtn.TabIndex = 7;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            this.applyBtn.MouseEnter += new System.EventHandler(this.applyBtn_MouseEnter);
            this.applyBtn.MouseLeave += new System.EventHandler(this.applyBtn_MouseLeave);
            // 
            // deviceSetupPanel
            // 
            this.deviceSetupPanel.BackColor = System.Drawing.Color.Transparent;
            this.deviceSetupPanel.Controls.Add(this.deviceSetupGroupBox);
            this.deviceSetupPanel.Location = new System.Drawing.Point(1070, 0);
            this.deviceSetupPanel.Name = "deviceSetupPanel";
            this.deviceSetupPanel.Size = new System.Drawing.Size(455, 425);
            this.deviceSetupPanel.TabIndex = 3;
            this.deviceSetupPanel.TabStop = true;
            this.deviceSetupPanel.Visible = false;
            // 
            // deviceSetupGroupBox
            // 
            this.deviceSetupGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceSetupGroupBox.Controls.Add(this.ghostImageBtn);
            this.deviceSetupGroupBox.Controls.Add(this.deviceSetupModbusAddressEdit);
            this.deviceSetupGroupBox.Controls.Add(this.deviceSetupModbusAddressLbl);
            this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSerialNumberEdit);
            this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSerialNumberLbl);
            this.deviceSetupGroupBox.Controls.Add(this.setupBtn);
            this.deviceSetupGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.deviceSetupGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.deviceSetupGroupBox.Location = new System.Drawing.Point(4, 6);
            this.deviceSetupGroupBox.Name = "deviceSetupGroupBox";
            this.deviceSetupGroupBox.Size = new System.Drawing.Size(448, 415);
            this.deviceSetupGroupBox.TabIndex = 10;
            this.deviceSetupGroupBox.TabStop = false;
            this.deviceSetupGroupBox.Text = "Device Setup";
            // 
            // ghostImageBtn
            // 
            this.ghostImageBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ghostImageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ghostImageBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ghostImageBtn.ForeColor = System.Drawing.Color.Black;
            this.ghostImageBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ghostImageBtn.Location = new System.Drawing.Point(330, 342);
            this.ghostImageBtn.Name = "ghostImageBtn";
            this.ghostImageBtn.Size = new System.Drawing.Size(100, 27);
            this.ghostImageBtn.TabIndex = 2;
            this.ghostImageBtn.Text = "Load Ghost";
            this.ghostImageBtn.UseVisualStyleBackColor = true;
            this.ghostImageBtn.Visible = false;
            this.ghostImageBtn.Click += new System.EventHandler(this.ghostImageBtn_Click);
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
            this.deviceSetupModbusAddressEdit.Size = new System.Drawing.Size(92, 20);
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
            this.deviceSetupModbusAddressLbl.TabIndex = 39;
            this.deviceSetupModbusAddressLbl.Text = "Modbus Address:";
            // 
            // deviceSetupSerialNumberEdit
            // 
            this.deviceSetupSerialNumberEdit.BackColor = System.Drawing.Color.White;
            this.deviceSetupSerialNumberEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.deviceSetupSerialNumberEdit.ForeColor = System.Drawing.Color.Black;
            this.deviceSetupSerialNumberEdit.Location = new System.Drawing.Point(15, 32);
            this.deviceSetupSerialNumberEdit.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            this.deviceSetupSerialNumberEdit.Name = "deviceSetupSerialNumberEdit";
            this.deviceSetupSerialNumberEdit.Size = new System.Drawing.Size(92, 20);
            this.deviceSetupSerialNumberEdit.TabIndex = 0;
            this.deviceSetupSerialNumberEdit.Value = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            // 
            // deviceSetupSerialNumberLbl
            // 
            this.deviceSetupSerialNumberLbl.AutoSize = true;
            this.deviceSetupSerialNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceSetupSerialNumberLbl.ForeColor = System.Drawing.Color.Black;
            this.deviceSetupSerialNumberLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceSetupSerialNumberLbl.Location = new System.Drawing.Point(12, 16);
            this.deviceSetupSerialNumberLbl.Name = "deviceSetupSerialNumberLbl";
            this.deviceSetupSerialNumberLbl.Size = new System.Drawing.Size(76, 13);
            this.deviceSetupSerialNumberLbl.TabIndex = 35;
            this.deviceSetupSerialNumberLbl.Text = "Serial Number:";
            // 
            // setupBtn
            // 
            this.setupBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.setupBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.setupBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.setupBtn.ForeColor = System.Drawing.Color.Black;
            this.setupBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.setupBtn.Location = new System.Drawing.Point(330, 375);
            this.setupBtn.Name = "setupBtn";
            this.setupBtn.Size = new System.Drawing.Size(100, 27);
            this.setupBtn.TabIndex = 3;
            this.setupBtn.Text = "Setup";
            this.setupBtn.UseVisualStyleBackColor = true;
            this.setupBtn.Click += new System.EventHandler(this.setupBtn_Click);
            this.setupBtn.MouseEnter += new System.EventHandler(this.setupBtn_MouseEnter);
            this.setupBtn.MouseLeave += new System.EventHandler(this.setupBtn_MouseLeave);
            // 
            // exportBtn
            // 
            this.exportBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.exportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.exportBtn.Location = new System.Drawing.Point(318, 431);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(90, 27);
            this.exportBtn.TabIndex = 20;
            this.exportBtn.Text = "Export";
            this.exportBtn.UseVisualStyleBackColor = true;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            this.exportBtn.MouseEnter += new System.EventHandler(this.exportBtn_MouseEnter);
            this.exportBtn.MouseLeave += new System.EventHandler(this.exportBtn_MouseLeave);
            // 
            // importBtn
            // 
            this.importBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.importBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.importBtn.Location = new System.Drawing.Point(222, 431);
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(90, 27);
            this.importBtn.TabIndex = 21;
            this.importBtn.Text = "Import";
            this.importBtn.UseVisualStyleBackColor = true;
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
            this.importBtn.MouseEnter += new System.EventHandler(this.importBtn_MouseEnter);
            this.importBtn.MouseLeave += new System.EventHandler(this.importBtn_MouseLeave);
            // 
            // settingsFormD3XT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1594, 1376);
            this.Controls.Add(this.importBtn);
            this.Controls.Add(this.exportBtn);
            this.Controls.Add(this.deviceSetupPanel);
            this.Controls.Add(this.applyBtn);
            this.Controls.Add(this.advancedSettingsPanel);
            this.Controls.Add(this.D3XTSettingsPanel);
            this.Controls.Add(this.gainVoltageSettingsPanel);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.settingslistBox);
            this.Controls.Add(this.programmingPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "settingsFormD3XT";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.settingsFormD3XT_FormClosing);
            this.Load += new System.EventHandler(this.settingsFormD3XT_Load);
            this.programmingPanel.ResumeLayout(false);
            this.programmingGroupBox.ResumeLayout(false);
            this.programmingGroupBox.PerformLayout();
            this.gaugeSetupTabControl.ResumeLayout(false);
            this.VDMATabPage.ResumeLayout(false);
            this.VDMAGroupBox.ResumeLayout(false);
            this.VDMAGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voltageRangeLowEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.voltageRangeHighEdit)).EndInit();
            this.TDMATabPage.ResumeLayout(false);
            this.TDMAGroupBox.ResumeLayout(false);
            this.TDMAGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlotWidthEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSlotEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pulseHeightEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialNumberEdit)).EndInit();
            this.communicationGroupBox.ResumeLayout(false);
            this.serialModeGroupBox.ResumeLayout(false);
            this.serialModeGroupBox.PerformLayout();
            this.speedGroupBox.ResumeLayout(false);
            this.speedGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.silenceTimeOutEdit)).EndInit();
            this.gainVoltageSettingsPanel.ResumeLayout(false);
            this.gainVoltageGroupBox.ResumeLayout(false);
            this.gainVoltageGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voltageGainGrid)).EndInit();
            this.D3XTSettingsPanel.ResumeLayout(false);
            this.deviceSettingsGroupBox.ResumeLayout(false);
            this.deviceSettingsGroupBox.PerformLayout();
            this.unitsGroupBox.ResumeLayout(false);
            this.temperatureGroupBox.ResumeLayout(false);
            this.temperatureGroupBox.PerformLayout();
            this.pressureGroupBox.ResumeLayout(false);
            this.pressureGroupBox.PerformLayout();
            this.advancedSettingsPanel.ResumeLayout(false);
            this.advancedSettingsGroupBox.ResumeLayout(false);
            this.advancedSettingsGroupBox.PerformLayout();
            this.compatabilityModeGroupBox.ResumeLayout(false);
            this.compatabilityModeGroupBox.PerformLayout();
            this.modbusAddressGroupBox.ResumeLayout(false);
            this.modbusAddressGroupBox.PerformLayout();
            this.currentModbusAddressPanel.ResumeLayout(false);
            this.currentModbusAddressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newModbusAddressEdit)).EndInit();
            this.deviceSetupPanel.ResumeLayout(false);
            this.deviceSetupGroupBox.ResumeLayout(false);
            this.deviceSetupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSetupModbusAddressEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSetupSerialNumberEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel programmingPanel;
        private System.Windows.Forms.GroupBox programmingGroupBox;
        private System.Windows.Forms.NumericUpDown serialNumberEdit;
        private System.Windows.Forms.Label calibrationDateLbl;
        private System.Windows.Forms.DateTimePicker calibrationDateTimePicker;
        private System.Windows.Forms.Label serialNumberLbl;
        private System.Windows.Forms.Button VDMAProgramBtn;
        private System.Windows.Forms.GroupBox communicationGroupBox;
        private System.Windows.Forms.GroupBox serialModeGroupBox;
        private System.Windows.Forms.RadioButton rs485RadioButton;
        private System.Windows.Forms.RadioButton rs232RadioButton;
        private System.Windows.Forms.GroupBox speedGroupBox;
        private System.Windows.Forms.RadioButton bps19200RadioButton;
        private System.Windows.Forms.RadioButton bps9600RadioButton;
        private System.Windows.Forms.CheckBox automaticGainControlCheckBox;
        private System.Windows.Forms.ListBox settingslistBox;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Panel gainVoltageSettingsPanel;
        private System.Windows.Forms.GroupBox gainVoltageGroupBox;
        private System.Windows.Forms.Panel D3XTSettingsPanel;
        private System.Windows.Forms.GroupBox deviceSettingsGroupBox;
        private System.Windows.Forms.GroupBox unitsGroupBox;
        private System.Windows.Forms.GroupBox temperatureGroupBox;
        private System.Windows.Forms.RadioButton fahrenheitRadioButton;
        private System.Windows.Forms.RadioButton celsiusRadioButton;
        private System.Windows.Forms.GroupBox pressureGroupBox;
        private System.Windows.Forms.RadioButton barRadioButton;
        private System.Windows.Forms.RadioButton kPaRadioButton;
        private System.Windows.Forms.RadioButton psiRadioButton;
        private System.Windows.Forms.NumericUpDown silenceTimeOutEdit;
        private System.Windows.Forms.Label secondsLabel;
        private System.Windows.Forms.Label gaugeSilentTimeoutLbl;
        private System.Windows.Forms.RadioButton kelvinRadioButton;
        private System.Windows.Forms.Panel advancedSettingsPanel;
        private System.Windows.Forms.GroupBox advancedSettingsGroupBox;
        private System.Windows.Forms.CheckBox serialNumberFilteringCheckBox;
        private System.Windows.Forms.CheckBox USBWriteLockCheckBox;
        private System.Windows.Forms.CheckBox RS232WriteLockCheckBox;
        public System.Windows.Forms.DataGridView voltageGainGrid;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.Button factoryResetBtn;
        private System.Windows.Forms.GroupBox modbusAddressGroupBox;
        private System.Windows.Forms.Panel currentModbusAddressPanel;
        private System.Windows.Forms.Label modbusAddressLbl;
        private System.Windows.Forms.Label currentModbusAddressLbl;
        private System.Windows.Forms.NumericUpDown newModbusAddressEdit;
        private System.Windows.Forms.Label newModbusAddressLbl;
        private System.Windows.Forms.GroupBox compatabilityModeGroupBox;
        private System.Windows.Forms.RadioButton d2xtRadioButton;
        private System.Windows.Forms.RadioButton d3xRadioButton;
        private System.Windows.Forms.Panel deviceSetupPanel;
        private System.Windows.Forms.GroupBox deviceSetupGroupBox;
        private System.Windows.Forms.Button setupBtn;
        private System.Windows.Forms.NumericUpDown deviceSetupSerialNumberEdit;
        private System.Windows.Forms.Label deviceSetupSerialNumberLbl;
        private System.Windows.Forms.DataGridViewComboBoxColumn toolTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn serialNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn voltageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn gainColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn gainAdjustColumn;
        private System.Windows.Forms.NumericUpDown deviceSetupModbusAddressEdit;
        private System.Windows.Forms.Label deviceSetupModbusAddressLbl;
        private System.Windows.Forms.RadioButton noneRadioButton;
        private System.Windows.Forms.Button ghostImageBtn;
        private System.Windows.Forms.Button exportBtn;
        private System.Windows.Forms.Button importBtn;
        private System.Windows.Forms.RadioButton bps38400RadioButton;
        private System.Windows.Forms.TabControl gaugeSetupTabControl;
        private System.Windows.Forms.TabPage VDMATabPage;
        private System.Windows.Forms.GroupBox VDMAGroupBox;
        private System.Windows.Forms.NumericUpDown voltageRangeLowEdit;
        private System.Windows.Forms.Label highRangeLbl;
        private System.Windows.Forms.Label lowRangeLbl;
        private System.Windows.Forms.NumericUpDown voltageRangeHighEdit;
        private System.Windows.Forms.TabPage TDMATabPage;
        private System.Windows.Forms.GroupBox TDMAGroupBox;
        private System.Windows.Forms.NumericUpDown timeSlotEdit;
        private System.Windows.Forms.Label pulseHeightLbl;
        private System.Windows.Forms.Label timeSlotLbl;
        private System.Windows.Forms.NumericUpDown pulseHeightEdit;
        private System.Windows.Forms.Label timeSlotWidth;
        private System.Windows.Forms.NumericUpDown timeSlotWidthEdit;
        private System.Windows.Forms.Button TDMAProgramBtn;
        private System.Windows.Forms.Label pulseHeightUnits;
        private System.Windows.Forms.Label timeSlotUnits;
        private System.Windows.Forms.RadioButton calibrationRackRadioButton;
        private System.Windows.Forms.CheckBox lowPowerModeCheckBox;
    }
}
