namespace Talrafen
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.IO;

    public partial class mainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 =
                new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Title title5 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea6 =
                new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Title title6 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 =
                new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Title title7 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea8 =
                new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Title title8 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 =
                new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.communicationGroupBox = new System.Windows.Forms.GroupBox();
            this.modbusAddressEdit = new System.Windows.Forms.NumericUpDown();
            this.modbusAddressLbl = new System.Windows.Forms.Label();
            this.connectBtn = new System.Windows.Forms.Button();
            this.comPortDetectGroupBox = new System.Windows.Forms.GroupBox();
            this.manualComPortRadioButton = new System.Windows.Forms.RadioButton();
            this.autoComPortRadioButton = new System.Windows.Forms.RadioButton();
            this.comPortEdit = new System.Windows.Forms.NumericUpDown();
            this.comPortLbl = new System.Windows.Forms.Label();
            this.testBtn = new System.Windows.Forms.Button();
            this.PressureTemperatureLogGrid = new System.Windows.Forms.DataGridView();
            this.PressureTemperatureSerialColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PressureTemperatureNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PressureTemperatureStatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PressureTemperatureToolTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.settingsContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalSettingsContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitiesContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceManagerContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.dataLoggingGroupBox = new System.Windows.Forms.GroupBox();
            this.sampleBtn = new System.Windows.Forms.Button();
            this.secondsLbl = new System.Windows.Forms.Label();
            this.sampleRateEdit = new System.Windows.Forms.NumericUpDown();
            this.samplingRateLbl = new System.Windows.Forms.Label();
            this.stopBtn = new System.Windows.Forms.Button();
            this.startBtn = new System.Windows.Forms.Button();
            this.logDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openExplorerBtn = new System.Windows.Forms.Button();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.startToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.recorderStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceSettingsStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalSettingsStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bootloaderStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceDriverInstallationStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceManagerStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareHelpStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recorderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.settingsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.deviceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitiesToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.bootloaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceDriverInstallationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.softwareHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataFileDirLocationLbl = new System.Windows.Forms.Label();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.dataTabPage = new System.Windows.Forms.TabPage();
            this.AccelerationLogGrid = new System.Windows.Forms.DataGridView();
            this.AccelerationSerialColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccelerationNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccelerationStatusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccelerationToolTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.graphTabPage = new System.Windows.Forms.TabPage();
            this.zoomCheckBox = new System.Windows.Forms.CheckBox();
            this.graphControlGroupBox = new System.Windows.Forms.GroupBox();
            this.minuteLbl = new System.Windows.Forms.Label();
            this.graphHistoryLbl = new System.Windows.Forms.Label();
            this.graphStateGroupBox = new System.Windows.Forms.GroupBox();
            this.pauseRadioButton = new System.Windows.Forms.RadioButton();
            this.liveRadioButton = new System.Windows.Forms.RadioButton();
            this.graphDataLbl = new System.Windows.Forms.Label();
            this.graphHistoryEdit = new System.Windows.Forms.NumericUpDown();
            this.graphDataComboBox = new System.Windows.Forms.ComboBox();
            this.graphTabControl = new System.Windows.Forms.TabControl();
            this.pressureGraphTabPage = new System.Windows.Forms.TabPage();
            this.pressureGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.temperatureGraphTabPage = new System.Windows.Forms.TabPage();
            this.temperatureGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.vibrationGraphTabPage = new System.Windows.Forms.TabPage();
            this.accelerationZGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.accelerationYGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.accelerationXGraph = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.progressBarTimer = new Timer(this.components);
            this.elapsedSystemTimer = new System.Timers.Timer();
            this.chartUpdateTimer = new System.Timers.Timer();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.leftContainerPanel = new System.Windows.Forms.Panel();
            this.deviceInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.modbusAddrPanel = new System.Windows.Forms.Panel();
            this.modbusAddrLbl2 = new System.Windows.Forms.Label();
            this.modbusAddrLbl = new System.Windows.Forms.Label();
            this.firmwareDatePanel = new System.Windows.Forms.Panel();
            this.firmwareDateLbl2 = new System.Windows.Forms.Label();
            this.serialNumberLbl = new System.Windows.Forms.Label();
            this.firmwareDateLbl = new System.Windows.Forms.Label();
            this.deviceTypePanel = new System.Windows.Forms.Panel();
            this.deviceTypeLbl2 = new System.Windows.Forms.Label();
            this.deviceIDLbl = new System.Windows.Forms.Label();
            this.serialNumberPanel = new System.Windows.Forms.Panel();
            this.serialNumberLbl2 = new System.Windows.Forms.Label();
            this.modelPanel = new System.Windows.Forms.Panel();
            this.modelLbl2 = new System.Windows.Forms.Label();
            this.deviceTypeLbl = new System.Windows.Forms.Label();
            this.deviceIDPanel = new System.Windows.Forms.Panel();
            this.deviceIDLbl2 = new System.Windows.Forms.Label();
            this.modelLbl = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.rightContainerPanel = new System.Windows.Forms.Panel();
            this.communicationGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modbusAddressEdit)).BeginInit();
            this.comPortDetectGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comPortEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PressureTemperatureLogGrid)).BeginInit();
            this.mainStatusStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.dataLoggingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleRateEdit)).BeginInit();
            this.mainToolStrip.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.dataTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AccelerationLogGrid)).BeginInit();
            this.graphTabPage.SuspendLayout();
            this.graphControlGroupBox.SuspendLayout();
            this.graphStateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphHistoryEdit)).BeginInit();
            this.graphTabControl.SuspendLayout();
            this.pressureGraphTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pressureGraph)).BeginInit();
            this.temperatureGraphTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureGraph)).BeginInit();
            this.vibrationGraphTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accelerationZGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accelerationYGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accelerationXGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elapsedSystemTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartUpdateTimer)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.leftContainerPanel.SuspendLayout();
            this.deviceInformationGroupBox.SuspendLayout();
            this.modbusAddrPanel.SuspendLayout();
            this.firmwareDatePanel.SuspendLayout();
            this.deviceTypePanel.SuspendLayout();
            this.serialNumberPanel.SuspendLayout();
            this.modelPanel.SuspendLayout();
            this.deviceIDPanel.SuspendLayout();
            this.rightContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // communicationGroupBox
            // 
            this.communicationGroupBox.BackColor = Color.Transparent;
            this.communicationGroupBox.BackgroundImageLayout = ImageLayout.None;
            this.communicationGroupBox.Controls.Add(this.modbusAddressEdit);
            this.communicationGroupBox.Controls.Add(this.modbusAddressLbl);
            this.communicationGroupBox.Controls.Add(this.connectBtn);
            this.communicationGroupBox.Controls.Add(this.comPortDetectGroupBox);
            this.communicationGroupBox.Controls.Add(this.comPortEdit);
            this.communicationGroupBox.Controls.Add(this.comPortLbl);
            this.communicationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.communicationGroupBox.ForeColor = Color.White;
            this.communicationGroupBox.Location = new System.Drawing.Point(12, 10);
            this.communicationGroupBox.Name = "communicationGroupBox";
            this.communicationGroupBox.Size = new System.Drawing.Size(150, 225);
            this.communicationGroupBox.TabIndex = 0;
            this.communicationGroupBox.TabStop = false;
            this.communicationGroupBox.Text = "Communication";
            // 
            // modbusAddressEdit
            // 
            this.modbusAddressEdit.BackColor = Color.White;
            this.modbusAddressEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.modbusAddressEdit.ForeColor = Color.Navy;
            this.modbusAddressEdit.Location = new System.Drawing.Point(10, 158);
            this.modbusAddressEdit.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.modbusAddressEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.modbusAddressEdit.Name = "modbusAddressEdit";
            this.modbusAddressEdit.Size = new System.Drawing.Size(50, 20);
            this.modbusAddressEdit.TabIndex = 2;
            this.modbusAddressEdit.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            // 
            // modbusAddressLbl
            // 
            this.modbusAddressLbl.AutoSize = true;
            this.modbusAddressLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.modbusAddressLbl.ForeColor = Color.White;
            this.modbusAddressLbl.ImeMode = ImeMode.NoControl;
            this.modbusAddressLbl.Location = new System.Drawing.Point(8, 142);
            this.modbusAddressLbl.Name = "modbusAddressLbl";
            this.modbusAddressLbl.Size = new System.Drawing.Size(89, 13);
            this.modbusAddressLbl.TabIndex = 17;
            this.modbusAddressLbl.Text = "Modbus Address:";
            // 
            // connectBtn
            // 
            this.connectBtn.BackColor = Color.Transparent;
            this.connectBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.connectBtn.FlatStyle = FlatStyle.Popup;
            this.connectBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.connectBtn.ForeColor = Color.Black;
            this.connectBtn.ImeMode = ImeMode.NoControl;
            this.connectBtn.Location = new System.Drawing.Point(10, 184);
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Size = new System.Drawing.Size(100, 27);
            this.connectBtn.TabIndex = 3;
            this.connectBtn.Text = "Connect";
            this.connectBtn.UseVisualStyleBackColor = false;
            this.connectBtn.Click += new System.EventHandler(this.connectBtn_Click);
            this.connectBtn.MouseEnter += new System.EventHandler(this.connectBtn_MouseEnter);
            this.connectBtn.MouseLeave += new System.EventHandler(this.connectBtn_MouseLeave);
            // 
            // comPortDetectGroupBox
            // 
            this.comPortDetectGroupBox.Controls.Add(this.manualComPortRadioButton);
            this.comPortDetectGroupBox.Controls.Add(this.autoComPortRadioButton);
            this.comPortDetectGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comPortDetectGroupBox.ForeColor = Color.White;
            this.comPortDetectGroupBox.Location = new System.Drawing.Point(10, 32);
            this.comPortDetectGroupBox.Name = "comPortDetectGroupBox";
            this.comPortDetectGroupBox.Size = new System.Drawing.Size(130, 70);
            this.comPortDetectGroupBox.TabIndex = 0;
            this.comPortDetectGroupBox.TabStop = false;
            this.comPortDetectGroupBox.Text = "Com Port Detect";
            // 
            // manualComPortRadioButton
            // 
            this.manualComPortRadioButton.AutoSize = true;
            this.manualComPortRadioButton.ImeMode = ImeMode.NoControl;
            this.manualComPortRadioButton.Location = new System.Drawing.Point(17, 42);
            this.manualComPortRadioButton.Name = "manualComPortRadioButton";
            this.manualComPortRadioButton.Size = new System.Drawing.Size(60, 17);
            this.manualComPortRadioButton.TabIndex = 1;
            this.manualComPortRadioButton.Text = "Manual";
            this.manualComPortRadioButton.UseVisualStyleBackColor = true;
            this.manualComPortRadioButton.Click += new System.EventHandler(this.manualComPortRadioButton_Click);
            // 
            // autoComPortRadioButton
            // 
            this.autoComPortRadioButton.AutoSize = true;
            this.autoComPortRadioButton.Checked = true;
            this.autoComPortRadioButton.ImeMode = ImeMode.NoControl;
            this.autoComPortRadioButton.Location = new System.Drawing.Point(17, 19);
            this.autoComPortRadioButton.Name = "autoComPortRadioButton";
            this.autoComPortRadioButton.Size = new System.Drawing.Size(47, 17);
            this.autoComPortRadioButton.TabIndex = 0;
            this.autoComPortRadioButton.TabStop = true;
            this.autoComPortRadioButton.Text = "Auto";
            this.autoComPortRadioButton.UseVisualStyleBackColor = true;
            this.autoComPortRadioButton.Click += new System.EventHandler(this.autoComPortRadioButton_Click);
            // 
            // comPortEdit
            // 
            this.comPortEdit.BackColor = Color.White;
            this.comPortEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comPortEdit.ForeColor = Color.Navy;
            this.comPortEdit.Location = new System.Drawing.Point(10, 121);
            this.comPortEdit.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.comPortEdit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.comPortEdit.Name = "comPortEdit";
            this.comPortEdit.Size = new System.Drawing.Size(50, 20);
            this.comPortEdit.TabIndex = 1;
            this.comPortEdit.Value = new decimal(new int[] { 256, 0, 0, 0 });
            this.comPortEdit.ValueChanged += new System.EventHandler(this.comPortEdit_ValueChanged);
            // 
            // comPortLbl
            // 
            this.comPortLbl.AutoSize = true;
            this.comPortLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comPortLbl.ForeColor = Color.White;
            this.comPortLbl.ImeMode = ImeMode.NoControl;
            this.comPortLbl.Location = new System.Drawing.Point(8, 105);
            this.comPortLbl.Name = "comPortLbl";
            this.comPortLbl.Size = new System.Drawing.Size(53, 13);
            this.comPortLbl.TabIndex = 10;
            this.comPortLbl.Text = "Com Port:";
            this.comPortLbl.DoubleClick += new System.EventHandler(this.comPortLbl_DoubleClick);
            // 
            // testBtn
            // 
            this.testBtn.BackColor = Color.Transparent;
            this.testBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.testBtn.FlatAppearance.BorderSize = 0;
            this.testBtn.FlatStyle = FlatStyle.Popup;
            this.testBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.testBtn.ForeColor = Color.Black;
            this.testBtn.ImeMode = ImeMode.NoControl;
            this.testBtn.Location = new System.Drawing.Point(12, 392);
            this.testBtn.Name = "testBtn";
            this.testBtn.Size = new System.Drawing.Size(100, 27);
            this.testBtn.TabIndex = 15;
            this.testBtn.Text = "Test";
            this.testBtn.UseVisualStyleBackColor = false;
            this.testBtn.Visible = false;
            this.testBtn.Click += new System.EventHandler(this.testBtn_Click);
            // 
            // PressureTemperatureLogGrid
            // 
            this.PressureTemperatureLogGrid.AllowUserToAddRows = false;
            this.PressureTemperatureLogGrid.AllowUserToDeleteRows = false;
            this.PressureTemperatureLogGrid.AllowUserToResizeColumns = false;
            this.PressureTemperatureLogGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Lavender;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PressureTemperatureLogGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.PressureTemperatureLogGrid.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom)
                   | AnchorStyles.Left)
                  | AnchorStyles.Right)));
            this.PressureTemperatureLogGrid.BackgroundColor = Color.LightGray;
            this.PressureTemperatureLogGrid.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor =  Color.FromArgb(
                ((System.Byte)(120)), ((System.Byte)(171)), ((System.Byte)(248)));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PressureTemperatureLogGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.PressureTemperatureLogGrid.ColumnHeadersHeight = 34;
            this.PressureTemperatureLogGrid.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.PressureTemperatureLogGrid.Columns.AddRange(
                new DataGridViewColumn[]
                    {
                        this.PressureTemperatureSerialColumn,
                        this.PressureTemperatureNameColumn,
                        this.PressureTemperatureStatusColumn,
                        this.PressureTemperatureToolTypeColumn
                    });
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PressureTemperatureLogGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.PressureTemperatureLogGrid.EditMode = DataGridViewEditMode.EditOnEnter;
            this.PressureTemperatureLogGrid.GridColor = Color.DarkGray;
            this.PressureTemperatureLogGrid.Location = new System.Drawing.Point(3, 6);
            this.PressureTemperatureLogGrid.Margin = new System.Windows.Forms.Padding(0);
            this.PressureTemperatureLogGrid.MultiSelect = false;
            this.PressureTemperatureLogGrid.Name = "PressureTemperatureLogGrid";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PressureTemperatureLogGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.PressureTemperatureLogGrid.RowHeadersVisible = false;
            this.PressureTemperatureLogGrid.RowHeadersWidthSizeMode =
                DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                                  System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PressureTemperatureLogGrid.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.PressureTemperatureLogGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.PressureTemperatureLogGrid.ShowCellErrors = false;
            this.PressureTemperatureLogGrid.ShowCellToolTips = false;
            this.PressureTemperatureLogGrid.ShowEditingIcon = false;
            this.PressureTemperatureLogGrid.ShowRowErrors = false;
            this.PressureTemperatureLogGrid.Size = new System.Drawing.Size(632, 182);
            this.PressureTemperatureLogGrid.TabIndex = 22;
            this.PressureTemperatureLogGrid.CellDoubleClick +=
                new DataGridViewCellEventHandler(this.PressureTemperatureLogGrid_CellDoubleClick);
            this.PressureTemperatureLogGrid.CellEndEdit +=
                new DataGridViewCellEventHandler(this.PressureTemperatureLogGrid_CellEndEdit);
            this.PressureTemperatureLogGrid.MouseClick +=
                new MouseEventHandler(this.PressureTemperatureLogGrid_MouseClick);
            // 
            // PressureTemperatureSerialColumn
            // 
            this.PressureTemperatureSerialColumn.Frozen = true;
            this.PressureTemperatureSerialColumn.HeaderText = "Serial #";
            this.PressureTemperatureSerialColumn.MaxInputLength = 10;
            this.PressureTemperatureSerialColumn.MinimumWidth = 2;
            this.PressureTemperatureSerialColumn.Name = "PressureTemperatureSerialColumn";
            this.PressureTemperatureSerialColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PressureTemperatureSerialColumn.Width = 65;
            // 
            // PressureTemperatureNameColumn
            // 
            this.PressureTemperatureNameColumn.Frozen = true;
            this.PressureTemperatureNameColumn.HeaderText = "Name";
            this.PressureTemperatureNameColumn.MaxInputLength = 8;
            this.PressureTemperatureNameColumn.MinimumWidth = 2;
            this.PressureTemperatureNameColumn.Name = "PressureTemperatureNameColumn";
            this.PressureTemperatureNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PressureTemperatureNameColumn.Width = 75;
            // 
            // PressureTemperatureStatusColumn
            // 
            this.PressureTemperatureStatusColumn.Frozen = true;
            this.PressureTemperatureStatusColumn.HeaderText = "Status";
            this.PressureTemperatureStatusColumn.MaxInputLength = sampleRateRepeatedSamplesThreshold;
            this.PressureTemperatureStatusColumn.Name = "PressureTemperatureStatusColumn";
            this.PressureTemperatureStatusColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PressureTemperatureStatusColumn.Width = 60;
            // 
            // PressureTemperatureToolTypeColumn
            // 
            this.PressureTemperatureToolTypeColumn.FillWeight = 80F;
            this.PressureTemperatureToolTypeColumn.Frozen = true;
            this.PressureTemperatureToolTypeColumn.HeaderText = "Tool Type";
            this.PressureTemperatureToolTypeColumn.MaxInputLength = sampleRateRepeatedSamplesThreshold;
            this.PressureTemperatureToolTypeColumn.Name = "PressureTemperatureToolTypeColumn";
            this.PressureTemperatureToolTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PressureTemperatureToolTypeColumn.Width = 70;
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.BackgroundImage = myResource.buttonGradient000;
            this.mainStatusStrip.BackgroundImageLayout = ImageLayout.Stretch;
            this.mainStatusStrip.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    { this.toolStripStatusLabel, this.toolStripProgressBar });
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 518);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(1008, 24);
            this.mainStatusStrip.SizingGrip = false;
            this.mainStatusStrip.TabIndex = 23;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripStatusLabel.BackgroundImageLayout = ImageLayout.Stretch;
            this.toolStripStatusLabel.BorderSides =
                ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel.BorderStyle = Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel.ForeColor = Color.Black;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(641, 19);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.Text = "StatusStatusStatusStatus";
            this.toolStripStatusLabel.TextAlign =
                System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.RightToLeftLayout = true;
            this.toolStripProgressBar.Size = new System.Drawing.Size(350, 18);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.BackgroundImageLayout = ImageLayout.Stretch;
            this.contextMenuStrip.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.settingsContextStripMenuItem,
                        this.globalSettingsContextStripMenuItem,
                        this.utilitiesContextStripMenuItem
                    });
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(155, 70);
            // 
            // settingsContextStripMenuItem
            // 
            this.settingsContextStripMenuItem.Image = myResource.deviceSettingsIcon;
            this.settingsContextStripMenuItem.Name = "settingsContextStripMenuItem";
            this.settingsContextStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.settingsContextStripMenuItem.Text = "Device Settings";
            this.settingsContextStripMenuItem.Click +=
                new System.EventHandler(this.settingsContextStripMenuItem_Click);
            // 
            // globalSettingsContextStripMenuItem
            // 
            this.globalSettingsContextStripMenuItem.Image = myResource.globeSettingsIcon;
            this.globalSettingsContextStripMenuItem.Name = "globalSettingsContextStripMenuItem";
            this.globalSettingsContextStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.globalSettingsContextStripMenuItem.Text = "Global Settings";
            this.globalSettingsContextStripMenuItem.Click +=
                new System.EventHandler(this.globalSettingsToolStripMenuItem_Click);
            // 
            // utilitiesContextStripMenuItem
            // 
            this.utilitiesContextStripMenuItem.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    { this.deviceManagerContextStripMenuItem });
            this.utilitiesContextStripMenuItem.Name = "utilitiesContextStripMenuItem";
            this.utilitiesContextStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.utilitiesContextStripMenuItem.Text = "Utilities";
            // 
            // deviceManagerContextStripMenuItem
            // 
            this.deviceManagerContextStripMenuItem.Name = "deviceManagerContextStripMenuItem";
            this.deviceManagerContextStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.deviceManagerContextStripMenuItem.Text = "Device Manager";
            this.deviceManagerContextStripMenuItem.Click +=
                new System.EventHandler(this.deviceManagerContextStripMenuItem_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Talrafen";
            // 
            // dataLoggingGroupBox
            // 
            this.dataLoggingGroupBox.BackColor = Color.Transparent;
            this.dataLoggingGroupBox.Controls.Add(this.sampleBtn);
            this.dataLoggingGroupBox.Controls.Add(this.secondsLbl);
            this.dataLoggingGroupBox.Controls.Add(this.sampleRateEdit);
            this.dataLoggingGroupBox.Controls.Add(this.samplingRateLbl);
            this.dataLoggingGroupBox.Controls.Add(this.stopBtn);
            this.dataLoggingGroupBox.Controls.Add(this.startBtn);
            this.dataLoggingGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                   System.Drawing.FontStyle.Bold);
            this.dataLoggingGroupBox.ForeColor = Color.White;
            this.dataLoggingGroupBox.Location = new System.Drawing.Point(12, 241);
            this.dataLoggingGroupBox.Name = "dataLoggingGroupBox";
            this.dataLoggingGroupBox.Size = new System.Drawing.Size(150, 145);
            this.dataLoggingGroupBox.TabIndex = 1;
            this.dataLoggingGroupBox.TabStop = false;
            this.dataLoggingGroupBox.Text = "Data Logging";
            // 
            // sampleBtn
            // 
            this.sampleBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.sampleBtn.FlatStyle = FlatStyle.Popup;
            this.sampleBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.sampleBtn.ForeColor = Color.Black;
            this.sampleBtn.ImeMode = ImeMode.NoControl;
            this.sampleBtn.Location = new System.Drawing.Point(10, 32);
            this.sampleBtn.Name = "sampleBtn";
            this.sampleBtn.Size = new System.Drawing.Size(100, 27);
            this.sampleBtn.TabIndex = 0;
            this.sampleBtn.Text = "Sample";
            this.sampleBtn.UseVisualStyleBackColor = true;
            this.sampleBtn.Click += new System.EventHandler(this.sampleBtn_Click);
            this.sampleBtn.MouseEnter += new System.EventHandler(this.sampleBtn_MouseEnter);
            this.sampleBtn.MouseLeave += new System.EventHandler(this.sampleBtn_MouseLeave);
            // 
            // secondsLbl
            // 
            this.secondsLbl.AutoSize = true;
            this.secondsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.secondsLbl.ForeColor = Color.White;
            this.secondsLbl.ImeMode = ImeMode.NoControl;
            this.secondsLbl.Location = new System.Drawing.Point(76, 85);
            this.secondsLbl.Name = "secondsLbl";
            this.secondsLbl.Size = new System.Drawing.Size(18, 13);
            this.secondsLbl.TabIndex = 27;
            this.secondsLbl.Text = "(s)";
            // 
            // sampleRateEdit
            // 
            this.sampleRateEdit.BackColor = Color.White;
            this.sampleRateEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.sampleRateEdit.ForeColor = Color.Navy;
            this.sampleRateEdit.Location = new System.Drawing.Point(13, 78);
            this.sampleRateEdit.Maximum = new decimal(new int[] { 43200, 0, 0, 0 });
            this.sampleRateEdit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.sampleRateEdit.Name = "sampleRateEdit";
            this.sampleRateEdit.Size = new System.Drawing.Size(60, 20);
            this.sampleRateEdit.TabIndex = 1;
            this.sampleRateEdit.Value = new decimal(new int[] { 43200, 0, 0, 0 });
            // 
            // samplingRateLbl
            // 
            this.samplingRateLbl.AutoSize = true;
            this.samplingRateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.samplingRateLbl.ForeColor = Color.White;
            this.samplingRateLbl.ImeMode = ImeMode.NoControl;
            this.samplingRateLbl.Location = new System.Drawing.Point(10, 62);
            this.samplingRateLbl.Name = "samplingRateLbl";
            this.samplingRateLbl.Size = new System.Drawing.Size(71, 13);
            this.samplingRateLbl.TabIndex = 24;
            this.samplingRateLbl.Text = "Sample Rate:";
            // 
            // stopBtn
            // 
            this.stopBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.stopBtn.FlatStyle = FlatStyle.Popup;
            this.stopBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.stopBtn.ForeColor = Color.Black;
            this.stopBtn.ImeMode = ImeMode.NoControl;
            this.stopBtn.Location = new System.Drawing.Point(79, 105);
            this.stopBtn.Name = "stopBtn";
            this.stopBtn.Size = new System.Drawing.Size(60, 27);
            this.stopBtn.TabIndex = 3;
            this.stopBtn.Text = "Stop";
            this.stopBtn.UseVisualStyleBackColor = true;
            this.stopBtn.Click += new System.EventHandler(this.stopBtn_Click);
            this.stopBtn.MouseEnter += new System.EventHandler(this.stopBtn_MouseEnter);
            this.stopBtn.MouseLeave += new System.EventHandler(this.stopBtn_MouseLeave);
            // 
            // startBtn
            // 
            this.startBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.startBtn.FlatStyle = FlatStyle.Popup;
            this.startBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startBtn.ForeColor = Color.Black;
            this.startBtn.ImeMode = ImeMode.NoControl;
            this.startBtn.Location = new System.Drawing.Point(13, 105);
            this.startBtn.Name = "startBtn";
            this.startBtn.Size = new System.Drawing.Size(60, 27);
            this.startBtn.TabIndex = 2;
            this.startBtn.Text = "Start";
            this.startBtn.UseVisualStyleBackColor = true;
            this.startBtn.Click += new System.EventHandler(this.startBtn_Click);
            this.startBtn.MouseEnter += new System.EventHandler(this.startBtn_MouseEnter);
            this.startBtn.MouseLeave += new System.EventHandler(this.startBtn_MouseLeave);
            // 
            // logDirectoryTextBox
            // 
            this.logDirectoryTextBox.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Top | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.logDirectoryTextBox.BackColor = Color.WhiteSmoke;
            this.logDirectoryTextBox.ForeColor = Color.Navy;
            this.logDirectoryTextBox.Location = new System.Drawing.Point(180, 15);
            this.logDirectoryTextBox.Name = "logDirectoryTextBox";
            this.logDirectoryTextBox.ReadOnly = true;
            this.logDirectoryTextBox.Size = new System.Drawing.Size(784, 20);
            this.logDirectoryTextBox.TabIndex = 25;
            this.logDirectoryTextBox.Text = "My Directory";
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 200;
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 40;
            // 
            // openExplorerBtn
            // 
            this.openExplorerBtn.Anchor =
                ((AnchorStyles)
                 ((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.openExplorerBtn.BackColor = Color.Transparent;
            this.openExplorerBtn.BackgroundImage = myResource.folderButton;
            this.openExplorerBtn.BackgroundImageLayout = ImageLayout.Stretch;
            this.openExplorerBtn.FlatStyle = FlatStyle.Popup;
            this.openExplorerBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                               System.Drawing.FontStyle.Regular,
                                                               System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openExplorerBtn.ForeColor = Color.Black;
            this.openExplorerBtn.Location = new System.Drawing.Point(970, 7);
            this.openExplorerBtn.Name = "openExplorerBtn";
            this.openExplorerBtn.Size = new System.Drawing.Size(sampleRateRepeatedSamplesThreshold, sampleRateRepeatedSamplesThreshold);
            this.openExplorerBtn.TabIndex = 127;
            this.toolTip.SetToolTip(this.openExplorerBtn, "Open the specified directory");
            this.openExplorerBtn.UseVisualStyleBackColor = false;
            this.openExplorerBtn.Click += new System.EventHandler(this.openExplorerBtn_Click);
            this.openExplorerBtn.MouseEnter += new System.EventHandler(this.openExplorerBtn_MouseEnter);
            this.openExplorerBtn.MouseLeave += new System.EventHandler(this.openExplorerBtn_MouseLeave);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.AutoSize = false;
            this.mainToolStrip.BackColor = Color.Transparent;
            this.mainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainToolStrip.Items.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.startToolStripDropDownButton, this.recorderToolStripButton,
                        this.settingsToolStripDropDownButton, this.utilitiesToolStripDropDownButton,
                        this.helpToolStripDropDownButton
                    });
            this.mainToolStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(1008, 43);
            this.mainToolStrip.TabIndex = 27;
            // 
            // startToolStripDropDownButton
            // 
            this.startToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.startToolStripDropDownButton.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.recorderStartMenuItem, this.settingsStartMenuItem,
                        this.utilitiesToolStripMenuItem, this.helpStartMenuItem
                    });
            this.startToolStripDropDownButton.ForeColor = Color.White;
            this.startToolStripDropDownButton.Image = myResource.startIcon;
            this.startToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.startToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.startToolStripDropDownButton.Name = "startToolStripDropDownButton";
            this.startToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.startToolStripDropDownButton.Size = new System.Drawing.Size(81, 40);
            this.startToolStripDropDownButton.MouseEnter += new System.EventHandler(this.startToolStripDropDownButton_MouseEnter);
            this.startToolStripDropDownButton.MouseLeave += new System.EventHandler(this.startToolStripDropDownButton_MouseLeave);
            // 
            // recorderStartMenuItem
            // 
            this.recorderStartMenuItem.Image = myResource.recorderIcon;
            this.recorderStartMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.recorderStartMenuItem.Name = "recorderStartMenuItem";
            this.recorderStartMenuItem.Size = new System.Drawing.Size(133, 34);
            this.recorderStartMenuItem.Text = "Recorder";
            this.recorderStartMenuItem.Click += new System.EventHandler(this.memoryModuleStartMenuItem_Click);
            this.recorderStartMenuItem.MouseEnter += new System.EventHandler(this.memoryModuleStartMenuItem_MouseEnter);
            this.recorderStartMenuItem.MouseLeave += new System.EventHandler(this.memoryModuleStartMenuItem_MouseLeave);
            // 
            // settingsStartMenuItem
            // 
            this.settingsStartMenuItem.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.deviceSettingsStartMenuItem,
                        this.globalSettingsStartMenuItem
                    });
            this.settingsStartMenuItem.Image = myResource.deviceSettingsIcon;
            this.settingsStartMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.settingsStartMenuItem.Name = "settingsStartMenuItem";
            this.settingsStartMenuItem.Size = new System.Drawing.Size(133, 34);
            this.settingsStartMenuItem.Text = "Settings";
            this.settingsStartMenuItem.MouseEnter += new System.EventHandler(this.settingsStartMenuItem_MouseEnter);
            this.settingsStartMenuItem.MouseLeave += new System.EventHandler(this.settingsStartMenuItem_MouseLeave);
            // 
            // deviceSettingsStartMenuItem
            // 
            this.deviceSettingsStartMenuItem.Image = myResource.deviceSettingsIcon;
            this.deviceSettingsStartMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.deviceSettingsStartMenuItem.Name = "deviceSettingsStartMenuItem";
            this.deviceSettingsStartMenuItem.ShortcutKeys = Keys.D | Keys.Control;
            this.deviceSettingsStartMenuItem.Size = new System.Drawing.Size(208, 34);
            this.deviceSettingsStartMenuItem.Text = "Device Settings";
            this.deviceSettingsStartMenuItem.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            this.deviceSettingsStartMenuItem.MouseEnter += new System.EventHandler(this.deviceSettingsStartMenuItem_MouseEnter);
            this.deviceSettingsStartMenuItem.MouseLeave += new System.EventHandler(this.deviceSettingsStartMenuItem_MouseLeave);
            // 
            // globalSettingsStartMenuItem
            // 
            this.globalSettingsStartMenuItem.Image = myResource.globeSettingsIcon;
            this.globalSettingsStartMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.globalSettingsStartMenuItem.Name = "globalSettingsStartMenuItem";
            this.globalSettingsStartMenuItem.ShortcutKeys = Keys.G | Keys.Control;
            this.globalSettingsStartMenuItem.Size = new System.Drawing.Size(208, 34);
            this.globalSettingsStartMenuItem.Text = "Global Settings";
            this.globalSettingsStartMenuItem.Click += new System.EventHandler(this.globalSettingsStartMenuItem_Click);
            this.globalSettingsStartMenuItem.MouseEnter += new System.EventHandler(this.globalSettingsStartMenuItem_MouseEnter);
            this.globalSettingsStartMenuItem.MouseLeave += new System.EventHandler(this.globalSettingsStartMenuItem_MouseLeave);
            // 
            // utilitiesToolStripMenuItem
            // 
            this.utilitiesToolStripMenuItem.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.bootloaderStartMenuItem,
                        this.deviceDriverInstallationStartMenuItem,
                        this.deviceManagerStartMenuItem
                    });
            this.utilitiesToolStripMenuItem.Image = myResource.utilitiesIcon;
            this.utilitiesToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            this.utilitiesToolStripMenuItem.Size = new System.Drawing.Size(133, 34);
            this.utilitiesToolStripMenuItem.Text = "Utilities";
            this.utilitiesToolStripMenuItem.MouseEnter += new System.EventHandler(this.utilitiesToolStripMenuItem_MouseEnter);
            this.utilitiesToolStripMenuItem.MouseLeave += new System.EventHandler(this.utilitiesToolStripMenuItem_MouseLeave);
            // 
            // bootloaderStartMenuItem
            // 
            this.bootloaderStartMenuItem.Image = myResource.bootloaderIcon;
            this.bootloaderStartMenuItem.Name = "bootloaderStartMenuItem";
            this.bootloaderStartMenuItem.Size = new System.Drawing.Size(204, 22);
            this.bootloaderStartMenuItem.Text = "Bootloader";
            this.bootloaderStartMenuItem.Click += new System.EventHandler(this.bootloaderStartMenuItem_Click);
            this.bootloaderStartMenuItem.MouseEnter += new System.EventHandler(this.bootloaderStartMenuItem_MouseEnter);
            this.bootloaderStartMenuItem.MouseLeave += new System.EventHandler(this.bootloaderStartMenuItem_MouseLeave);
            // 
            // deviceDriverInstallationStartMenuItem
            // 
            this.deviceDriverInstallationStartMenuItem.Image = myResource.deviceDriversIcon;
            this.deviceDriverInstallationStartMenuItem.Name = "deviceDriverInstallationStartMenuItem";
            this.deviceDriverInstallationStartMenuItem.Size = new System.Drawing.Size(204, 22);
            this.deviceDriverInstallationStartMenuItem.Text = "Device Driver Installation";
            this.deviceDriverInstallationStartMenuItem.Click += new System.EventHandler(this.deviceDriverInstallationStartMenuItem_Click);
            this.deviceDriverInstallationStartMenuItem.MouseEnter += new System.EventHandler(this.deviceDriverInstallationStartMenuItem_MouseEnter);
            this.deviceDriverInstallationStartMenuItem.MouseLeave += new System.EventHandler(this.deviceDriverInstallationStartMenuItem_MouseLeave);
            // 
            // deviceManagerStartMenuItem
            // 
            this.deviceManagerStartMenuItem.Name = "deviceManagerStartMenuItem";
            this.deviceManagerStartMenuItem.Size = new System.Drawing.Size(204, 22);
            this.deviceManagerStartMenuItem.Text = "Device Manager";
            this.deviceManagerStartMenuItem.Click += new System.EventHandler(this.deviceManagerStartMenuItem_Click);
            // 
            // helpStartMenuItem
            // 
            this.helpStartMenuItem.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.softwareHelpStartMenuItem,
                        this.aboutStartMenuItem
                    });
            this.helpStartMenuItem.Image = myResource.helpIcon;
            this.helpStartMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.helpStartMenuItem.Name = "helpStartMenuItem";
            this.helpStartMenuItem.Size = new System.Drawing.Size(133, 34);
            this.helpStartMenuItem.Text = "Help";
            this.helpStartMenuItem.MouseEnter += new System.EventHandler(this.helpStartMenuItem_MouseEnter);
            this.helpStartMenuItem.MouseLeave += new System.EventHandler(this.helpStartMenuItem_MouseLeave);
            // 
            // softwareHelpStartMenuItem
            // 
            this.softwareHelpStartMenuItem.Name = "softwareHelpStartMenuItem";
            this.softwareHelpStartMenuItem.Size = new System.Drawing.Size(148, 22);
            this.softwareHelpStartMenuItem.Text = "Software Help";
            this.softwareHelpStartMenuItem.Click += new System.EventHandler(this.softwareHelpStartMenuItem_Click);
            // 
            // aboutStartMenuItem
            // 
            this.aboutStartMenuItem.Name = "aboutStartMenuItem";
            this.aboutStartMenuItem.Size = new System.Drawing.Size(148, 22);
            this.aboutStartMenuItem.Text = "About";
            this.aboutStartMenuItem.Click += new System.EventHandler(this.aboutStartMenuItem_Click);
            // 
            // recorderToolStripButton
            // 
            this.recorderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.recorderToolStripButton.ForeColor = Color.White;
            this.recorderToolStripButton.Image = myResource.recorderIcon;
            this.recorderToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
            this.recorderToolStripButton.ImageTransparentColor = Color.Magenta;
            this.recorderToolStripButton.Name = "recorderToolStripButton";
            this.recorderToolStripButton.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.recorderToolStripButton.Size = new System.Drawing.Size(52, 40);
            this.recorderToolStripButton.Text = "Recorder";
            this.recorderToolStripButton.Click += new System.EventHandler(this.memoryModuleToolStripButton_Click);
            this.recorderToolStripButton.MouseEnter += new System.EventHandler(this.memoryModuleToolStripButton_MouseEnter);
            this.recorderToolStripButton.MouseLeave += new System.EventHandler(this.memoryModuleToolStripButton_MouseLeave);
            // 
            // settingsToolStripDropDownButton
            // 
            this.settingsToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.settingsToolStripDropDownButton.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.deviceSettingsToolStripMenuItem,
                        this.globalSettingsToolStripMenuItem
                    });
            this.settingsToolStripDropDownButton.Image = myResource.deviceSettingsIcon;
            this.settingsToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.settingsToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.settingsToolStripDropDownButton.Name = "settingsToolStripDropDownButton";
            this.settingsToolStripDropDownButton.Size = new System.Drawing.Size(41, 40);
            this.settingsToolStripDropDownButton.Text = "toolStripDropDownButton1";
            this.settingsToolStripDropDownButton.MouseEnter += new System.EventHandler(this.settingsToolStripDropDownButton_MouseEnter);
            this.settingsToolStripDropDownButton.MouseLeave += new System.EventHandler(this.settingsToolStripDropDownButton_MouseLeave);
            // 
            // deviceSettingsToolStripMenuItem
            // 
            this.deviceSettingsToolStripMenuItem.Image = myResource.deviceSettingsIcon;
            this.deviceSettingsToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.deviceSettingsToolStripMenuItem.Name = "deviceSettingsToolStripMenuItem";
            this.deviceSettingsToolStripMenuItem.ShortcutKeys = Keys.D | Keys.Control;
            this.deviceSettingsToolStripMenuItem.Size = new System.Drawing.Size(208, 34);
            this.deviceSettingsToolStripMenuItem.Text = "Device Settings";
            this.deviceSettingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            this.deviceSettingsToolStripMenuItem.MouseEnter += new System.EventHandler(this.settingsToolStripButton_MouseEnter);
            this.deviceSettingsToolStripMenuItem.MouseLeave += new System.EventHandler(this.settingsToolStripButton_MouseLeave);
            // 
            // globalSettingsToolStripMenuItem
            // 
            this.globalSettingsToolStripMenuItem.Image = myResource.globeSettingsIcon;
            this.globalSettingsToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.globalSettingsToolStripMenuItem.Name = "globalSettingsToolStripMenuItem";
            this.globalSettingsToolStripMenuItem.ShortcutKeys = Keys.G | Keys.Control;
            this.globalSettingsToolStripMenuItem.Size = new System.Drawing.Size(208, 34);
            this.globalSettingsToolStripMenuItem.Text = "Global Settings";
            this.globalSettingsToolStripMenuItem.Click += new System.EventHandler(this.globalSettingsToolStripButton_Click);
            this.globalSettingsToolStripMenuItem.MouseEnter += new System.EventHandler(this.globalSettingsToolStripButton_MouseEnter);
            this.globalSettingsToolStripMenuItem.MouseLeave += new System.EventHandler(this.globalSettingsToolStripButton_MouseLeave);
            // 
            // utilitiesToolStripDropDownButton
            // 
            this.utilitiesToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.utilitiesToolStripDropDownButton.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.bootloaderToolStripMenuItem,
                        this.deviceDriverInstallationToolStripMenuItem,
                        this.deviceManagerToolStripMenuItem
                    });
            this.utilitiesToolStripDropDownButton.ForeColor = Color.White;
            this.utilitiesToolStripDropDownButton.Image = myResource.utilitiesIcon;
            this.utilitiesToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.utilitiesToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.utilitiesToolStripDropDownButton.Name = "utilitiesToolStripDropDownButton";
            this.utilitiesToolStripDropDownButton.Size = new System.Drawing.Size(41, 40);
            this.utilitiesToolStripDropDownButton.Text = "Utilies";
            this.utilitiesToolStripDropDownButton.MouseEnter += new System.EventHandler(this.utilitiesToolStripDropDownButton_MouseEnter);
            this.utilitiesToolStripDropDownButton.MouseLeave += new System.EventHandler(this.utilitiesToolStripDropDownButton_MouseLeave);
            // 
            // bootloaderToolStripMenuItem
            // 
            this.bootloaderToolStripMenuItem.Image = myResource.bootloaderIcon;
            this.bootloaderToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.bootloaderToolStripMenuItem.Name = "bootloaderToolStripMenuItem";
            this.bootloaderToolStripMenuItem.Size = new System.Drawing.Size(216, 34);
            this.bootloaderToolStripMenuItem.Text = "Bootloader";
            this.bootloaderToolStripMenuItem.Click += new System.EventHandler(this.bootloaderToolStripMenuItem_Click);
            this.bootloaderToolStripMenuItem.MouseEnter += new System.EventHandler(this.bootloaderToolStripMenuItem_MouseEnter);
            this.bootloaderToolStripMenuItem.MouseLeave += new System.EventHandler(this.bootloaderToolStripMenuItem_MouseLeave);
            // 
            // deviceDriverInstallationToolStripMenuItem
            // 
            this.deviceDriverInstallationToolStripMenuItem.Image = myResource.deviceDriversIcon;
            this.deviceDriverInstallationToolStripMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.deviceDriverInstallationToolStripMenuItem.Name = "deviceDriverInstallationToolStripMenuItem";
            this.deviceDriverInstallationToolStripMenuItem.Size = new System.Drawing.Size(216, 34);
            this.deviceDriverInstallationToolStripMenuItem.Text = "Device Driver Installation";
            this.deviceDriverInstallationToolStripMenuItem.Click += new System.EventHandler(this.deviceDriverInstallationToolStripMenuItem_Click);
            this.deviceDriverInstallationToolStripMenuItem.MouseEnter += new System.EventHandler(this.deviceDriverInstallationToolStripMenuItem_MouseEnter);
            this.deviceDriverInstallationToolStripMenuItem.MouseLeave += new System.EventHandler(this.deviceDriverInstallationToolStripMenuItem_MouseLeave);
            // 
            // deviceManagerToolStripMenuItem
            // 
            this.deviceManagerToolStripMenuItem.Name = "deviceManagerToolStripMenuItem";
            this.deviceManagerToolStripMenuItem.Size = new System.Drawing.Size(216, 34);
            this.deviceManagerToolStripMenuItem.Text = "Device Manager";
            this.deviceManagerToolStripMenuItem.Click += new System.EventHandler(this.deviceManagerToolStripMenuItem_Click);
            // 
            // helpToolStripDropDownButton
            // 
            this.helpToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.helpToolStripDropDownButton.DropDownItems.AddRange(
                new System.Windows.Forms.ToolStripItem[]
                    {
                        this.softwareHelpToolStripMenuItem,
                        this.aboutToolStripMenuItem
                    });
            this.helpToolStripDropDownButton.ForeColor = Color.White;
            this.helpToolStripDropDownButton.Image = myResource.helpIcon;
            this.helpToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
            this.helpToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.helpToolStripDropDownButton.Name = "helpToolStripDropDownButton";
            this.helpToolStripDropDownButton.Size = new System.Drawing.Size(41, 40);
            this.helpToolStripDropDownButton.Text = "Help";
            this.helpToolStripDropDownButton.MouseEnter += new System.EventHandler(this.helpToolStripDropDownButton_MouseEnter);
            this.helpToolStripDropDownButton.MouseLeave += new System.EventHandler(this.helpToolStripDropDownButton_MouseLeave);
            // 
            // softwareHelpToolStripMenuItem
            // 
            this.softwareHelpToolStripMenuItem.ForeColor = SystemColors.ControlText;
            this.softwareHelpToolStripMenuItem.Name = "softwareHelpToolStripMenuItem";
            this.softwareHelpToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.softwareHelpToolStripMenuItem.Text = "Software Help";
            this.softwareHelpToolStripMenuItem.Click += new System.EventHandler(this.softwareHelpToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // dataFileDirLocationLbl
            // 
            this.dataFileDirLocationLbl.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Top | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.dataFileDirLocationLbl.AutoSize = true;
            this.dataFileDirLocationLbl.BackColor = Color.Transparent;
            this.dataFileDirLocationLbl.Font =
                new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.dataFileDirLocationLbl.ForeColor = Color.White;
            this.dataFileDirLocationLbl.ImeMode = ImeMode.NoControl;
            this.dataFileDirLocationLbl.Location = new System.Drawing.Point(9, 22);
            this.dataFileDirLocationLbl.Name = "dataFileDirLocationLbl";
            this.dataFileDirLocationLbl.Size = new System.Drawing.Size(117, 13);
            this.dataFileDirLocationLbl.TabIndex = 33;
            this.dataFileDirLocationLbl.Text = "Data File Directory:";
            // 
            // mainTabControl
            // 
            this.mainTabControl.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.mainTabControl.Controls.Add(this.dataTabPage);
            this.mainTabControl.Controls.Add(this.graphTabPage);
            this.mainTabControl.Location = new System.Drawing.Point(180, 55);
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.Size = new System.Drawing.Size(646, 407);
            this.mainTabControl.TabIndex = 34;
            // 
            // dataTabPage
            // 
            this.dataTabPage.BackColor = Color.WhiteSmoke;
            this.dataTabPage.BackgroundImageLayout = ImageLayout.Stretch;
            this.dataTabPage.Controls.Add(this.AccelerationLogGrid);
            this.dataTabPage.Controls.Add(this.PressureTemperatureLogGrid);
            this.dataTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataTabPage.Name = "dataTabPage";
            this.dataTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.dataTabPage.Size = new System.Drawing.Size(638, 381);
            this.dataTabPage.TabIndex = 0;
            this.dataTabPage.Text = "Data";
            // 
            // AccelerationLogGrid
            // 
            this.AccelerationLogGrid.AllowUserToAddRows = false;
            this.AccelerationLogGrid.AllowUserToDeleteRows = false;
            this.AccelerationLogGrid.AllowUserToResizeColumns = false;
            this.AccelerationLogGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Lavender;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AccelerationLogGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.AccelerationLogGrid.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Bottom | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.AccelerationLogGrid.BackgroundColor = Color.LightGray;
            this.AccelerationLogGrid.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor =
                Color.FromArgb(((System.Byte)(120)), ((System.Byte)(171)),
                               ((System.Byte)(248)));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AccelerationLogGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.AccelerationLogGrid.ColumnHeadersHeight = 34;
            this.AccelerationLogGrid.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.AccelerationLogGrid.Columns.AddRange(
                new DataGridViewColumn[]
                    {
                        this.AccelerationSerialColumn, this.AccelerationNameColumn,
                        this.AccelerationStatusColumn, this.AccelerationToolTypeColumn
                    });
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                 System.Drawing.FontStyle.Regular,
                                                                 System.Drawing.GraphicsUnit.Point,
                                                                 ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.AccelerationLogGrid.DefaultCellStyle = dataGridViewCellStyle8;
            this.AccelerationLogGrid.EditMode = DataGridViewEditMode.EditOnEnter;
            this.AccelerationLogGrid.GridColor = Color.DarkGray;
            this.AccelerationLogGrid.Location = new System.Drawing.Point(3, 213);
            this.AccelerationLogGrid.Margin = new System.Windows.Forms.Padding(0);
            this.AccelerationLogGrid.MultiSelect = false;
            this.AccelerationLogGrid.Name = "AccelerationLogGrid";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                 System.Drawing.FontStyle.Regular,
                                                                 System.Drawing.GraphicsUnit.Point,
                                                                 ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.AccelerationLogGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.AccelerationLogGrid.RowHeadersVisible = false;
            this.AccelerationLogGrid.RowHeadersWidthSizeMode =
                DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle10.Font = new System.Drawing.Font(
                "Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AccelerationLogGrid.RowsDefaultCellStyle = dataGridViewCellStyle10;
            this.AccelerationLogGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.AccelerationLogGrid.ShowCellErrors = false;
            this.AccelerationLogGrid.ShowCellToolTips = false;
            this.AccelerationLogGrid.ShowEditingIcon = false;
            this.AccelerationLogGrid.ShowRowErrors = false;
            this.AccelerationLogGrid.Size = new System.Drawing.Size(632, 165);
            this.AccelerationLogGrid.TabIndex = 23;
            this.AccelerationLogGrid.Visible = false;
            this.AccelerationLogGrid.CellDoubleClick +=
                new DataGridViewCellEventHandler(this.AccelerationLogGrid_CellDoubleClick);
            this.AccelerationLogGrid.CellEndEdit +=
                new DataGridViewCellEventHandler(this.AccelerationLogGrid_CellEndEdit);
            this.AccelerationLogGrid.MouseClick +=
                new MouseEventHandler(this.AccelerationLogGrid_MouseClick);
            // 
            // AccelerationSerialColumn
            // 
            this.AccelerationSerialColumn.Frozen = true;
            this.AccelerationSerialColumn.HeaderText = "Serial #";
            this.AccelerationSerialColumn.MaxInputLength = 10;
            this.AccelerationSerialColumn.MinimumWidth = 2;
            this.AccelerationSerialColumn.Name = "AccelerationSerialColumn";
            this.AccelerationSerialColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccelerationSerialColumn.Width = 65;
            // 
            // AccelerationNameColumn
            // 
            this.AccelerationNameColumn.Frozen = true;
            this.AccelerationNameColumn.HeaderText = "Name";
            this.AccelerationNameColumn.MaxInputLength = 8;
            this.AccelerationNameColumn.MinimumWidth = 2;
            this.AccelerationNameColumn.Name = "AccelerationNameColumn";
            this.AccelerationNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccelerationNameColumn.Width = 75;
            // 
            // AccelerationStatusColumn
            // 
            this.AccelerationStatusColumn.Frozen = true;
            this.AccelerationStatusColumn.HeaderText = "Status";
            this.AccelerationStatusColumn.MaxInputLength = sampleRateRepeatedSamplesThreshold;
            this.AccelerationStatusColumn.Name = "AccelerationStatusColumn";
            this.AccelerationStatusColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccelerationStatusColumn.Width = 60;
            // 
            // AccelerationToolTypeColumn
            // 
            this.AccelerationToolTypeColumn.FillWeight = 80F;
            this.AccelerationToolTypeColumn.Frozen = true;
            this.AccelerationToolTypeColumn.HeaderText = "Tool Type";
            this.AccelerationToolTypeColumn.MaxInputLength = sampleRateRepeatedSamplesThreshold;
            this.AccelerationToolTypeColumn.Name = "AccelerationToolTypeColumn";
            this.AccelerationToolTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.AccelerationToolTypeColumn.Width = 70;
            // 
            // graphTabPage
            // 
            this.graphTabPage.BackColor = Color.WhiteSmoke;
            this.graphTabPage.Controls.Add(this.zoomCheckBox);
            this.graphTabPage.Controls.Add(this.graphControlGroupBox);
            this.graphTabPage.Controls.Add(this.graphTabControl);
            this.graphTabPage.Location = new System.Drawing.Point(4, 22);
            this.graphTabPage.Name = "graphTabPage";
            this.graphTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.graphTabPage.Size = new System.Drawing.Size(638, 381);
            this.graphTabPage.TabIndex = 1;
            this.graphTabPage.Text = "Graph";
            // 
            // zoomCheckBox
            // 
            this.zoomCheckBox.AutoSize = true;
            this.zoomCheckBox.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zoomCheckBox.ForeColor = Color.Black;
            this.zoomCheckBox.Location = new System.Drawing.Point(6, 219);
            this.zoomCheckBox.Name = "zoomCheckBox";
            this.zoomCheckBox.Size = new System.Drawing.Size(53, 17);
            this.zoomCheckBox.TabIndex = 13;
            this.zoomCheckBox.Text = "Zoom";
            this.zoomCheckBox.UseVisualStyleBackColor = true;
            // 
            // graphControlGroupBox
            // 
            this.graphControlGroupBox.BackColor = Color.Transparent;
            this.graphControlGroupBox.Controls.Add(this.minuteLbl);
            this.graphControlGroupBox.Controls.Add(this.graphHistoryLbl);
            this.graphControlGroupBox.Controls.Add(this.graphStateGroupBox);
            this.graphControlGroupBox.Controls.Add(this.graphDataLbl);
            this.graphControlGroupBox.Controls.Add(this.graphHistoryEdit);
            this.graphControlGroupBox.Controls.Add(this.graphDataComboBox);
            this.graphControlGroupBox.ForeColor = Color.Black;
            this.graphControlGroupBox.Location = new System.Drawing.Point(6, sampleRateRepeatedSamplesThreshold);
            this.graphControlGroupBox.Name = "graphControlGroupBox";
            this.graphControlGroupBox.Size = new System.Drawing.Size(112, 185);
            this.graphControlGroupBox.TabIndex = 0;
            this.graphControlGroupBox.TabStop = false;
            this.graphControlGroupBox.Text = "Graph";
            // 
            // minuteLbl
            // 
            this.minuteLbl.AutoSize = true;
            this.minuteLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.minuteLbl.ForeColor = Color.Black;
            this.minuteLbl.ImeMode = ImeMode.NoControl;
            this.minuteLbl.Location = new System.Drawing.Point(53, 82);
            this.minuteLbl.Name = "minuteLbl";
            this.minuteLbl.Size = new System.Drawing.Size(49, 13);
            this.minuteLbl.TabIndex = 11;
            this.minuteLbl.Text = "(minutes)";
            // 
            // graphHistoryLbl
            // 
            this.graphHistoryLbl.AutoSize = true;
            this.graphHistoryLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.graphHistoryLbl.ForeColor = Color.Black;
            this.graphHistoryLbl.ImeMode = ImeMode.NoControl;
            this.graphHistoryLbl.Location = new System.Drawing.Point(8, 60);
            this.graphHistoryLbl.Name = "graphHistoryLbl";
            this.graphHistoryLbl.Size = new System.Drawing.Size(39, 13);
            this.graphHistoryLbl.TabIndex = 9;
            this.graphHistoryLbl.Text = "History";
            // 
            // graphStateGroupBox
            // 
            this.graphStateGroupBox.Controls.Add(this.pauseRadioButton);
            this.graphStateGroupBox.Controls.Add(this.liveRadioButton);
            this.graphStateGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.graphStateGroupBox.ForeColor = Color.Black;
            this.graphStateGroupBox.Location = new System.Drawing.Point(10, 102);
            this.graphStateGroupBox.Name = "graphStateGroupBox";
            this.graphStateGroupBox.Size = new System.Drawing.Size(92, 69);
            this.graphStateGroupBox.TabIndex = 7;
            this.graphStateGroupBox.TabStop = false;
            this.graphStateGroupBox.Text = "State";
            // 
            // pauseRadioButton
            // 
            this.pauseRadioButton.AutoSize = true;
            this.pauseRadioButton.ForeColor = Color.Black;
            this.pauseRadioButton.ImeMode = ImeMode.NoControl;
            this.pauseRadioButton.Location = new System.Drawing.Point(6, 42);
            this.pauseRadioButton.Name = "pauseRadioButton";
            this.pauseRadioButton.Size = new System.Drawing.Size(55, 17);
            this.pauseRadioButton.TabIndex = 1;
            this.pauseRadioButton.Text = "Pause";
            this.pauseRadioButton.UseVisualStyleBackColor = true;
            this.pauseRadioButton.Click += new System.EventHandler(this.pauseRadioButton_Click);
            // 
            // liveRadioButton
            // 
            this.liveRadioButton.AutoSize = true;
            this.liveRadioButton.Checked = true;
            this.liveRadioButton.ForeColor = Color.Black;
            this.liveRadioButton.ImeMode = ImeMode.NoControl;
            this.liveRadioButton.Location = new System.Drawing.Point(6, 19);
            this.liveRadioButton.Name = "liveRadioButton";
            this.liveRadioButton.Size = new System.Drawing.Size(45, 17);
            this.liveRadioButton.TabIndex = 0;
            this.liveRadioButton.TabStop = true;
            this.liveRadioButton.Text = "Live";
            this.liveRadioButton.UseVisualStyleBackColor = true;
            this.liveRadioButton.Click += new System.EventHandler(this.liveRadioButton_Click);
            // 
            // graphDataLbl
            // 
            this.graphDataLbl.AutoSize = true;
            this.graphDataLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.graphDataLbl.ForeColor = Color.Black;
            this.graphDataLbl.ImeMode = ImeMode.NoControl;
            this.graphDataLbl.Location = new System.Drawing.Point(8, 19);
            this.graphDataLbl.Name = "graphDataLbl";
            this.graphDataLbl.Size = new System.Drawing.Size(sampleRateRepeatedSamplesThreshold, 13);
            this.graphDataLbl.TabIndex = 8;
            this.graphDataLbl.Text = "Data";
            // 
            // graphHistoryEdit
            // 
            this.graphHistoryEdit.BackColor = Color.White;
            this.graphHistoryEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.graphHistoryEdit.ForeColor = Color.Black;
            this.graphHistoryEdit.Location = new System.Drawing.Point(11, 76);
            this.graphHistoryEdit.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.graphHistoryEdit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.graphHistoryEdit.Name = "graphHistoryEdit";
            this.graphHistoryEdit.Size = new System.Drawing.Size(36, 20);
            this.graphHistoryEdit.TabIndex = 5;
            this.graphHistoryEdit.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.graphHistoryEdit.ValueChanged += new System.EventHandler(this.graphHistoryEdit_ValueChanged);
            // 
            // graphDataComboBox
            // 
            this.graphDataComboBox.BackColor = Color.White;
            this.graphDataComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.graphDataComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.graphDataComboBox.ForeColor = Color.Black;
            this.graphDataComboBox.FormattingEnabled = true;
            this.graphDataComboBox.Items.AddRange(new object[] { "Raw", "Real" });
            this.graphDataComboBox.Location = new System.Drawing.Point(11, 35);
            this.graphDataComboBox.Name = "graphDataComboBox";
            this.graphDataComboBox.Size = new System.Drawing.Size(91, 21);
            this.graphDataComboBox.TabIndex = 6;
            // 
            // graphTabControl
            // 
            this.graphTabControl.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.graphTabControl.Appearance = TabAppearance.Buttons;
            this.graphTabControl.Controls.Add(this.pressureGraphTabPage);
            this.graphTabControl.Controls.Add(this.temperatureGraphTabPage);
            this.graphTabControl.Controls.Add(this.vibrationGraphTabPage);
            this.graphTabControl.Location = new System.Drawing.Point(124, 7);
            this.graphTabControl.Name = "graphTabControl";
            this.graphTabControl.SelectedIndex = 0;
            this.graphTabControl.Size = new System.Drawing.Size(528, 368);
            this.graphTabControl.TabIndex = 1;
            // 
            // pressureGraphTabPage
            // 
            this.pressureGraphTabPage.BackColor = Color.WhiteSmoke;
            this.pressureGraphTabPage.Controls.Add(this.pressureGraph);
            this.pressureGraphTabPage.Location = new System.Drawing.Point(4, 25);
            this.pressureGraphTabPage.Name = "pressureGraphTabPage";
            this.pressureGraphTabPage.Size = new System.Drawing.Size(520, 339);
            this.pressureGraphTabPage.TabIndex = 0;
            this.pressureGraphTabPage.Text = "Pressure";
            // 
            // pressureGraph
            // 
            this.pressureGraph.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.pressureGraph.BackColor = Color.DarkGray;
            this.pressureGraph.BackGradientStyle = GradientStyle.HorizontalCenter;
            this.pressureGraph.BackSecondaryColor = Color.White;
            this.pressureGraph.BorderSkin.PageColor = Color.Transparent;
            this.pressureGraph.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chartArea5.Area3DStyle.Inclination = 10;
            chartArea5.Area3DStyle.IsRightAngleAxes = false;
            chartArea5.Area3DStyle.LightStyle =
                LightStyle.Realistic;
            chartArea5.Area3DStyle.WallWidth = 10;
            chartArea5.AxisX.InterlacedColor = Color.White;
            chartArea5.AxisX.IsMarginVisible = false;
            chartArea5.AxisX.MajorGrid.LineColor = Color.Silver;
            chartArea5.AxisX.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea5.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisX2.LineDashStyle = ChartDashStyle.Dash;
            chartArea5.AxisX2.MajorGrid.LineColor = Color.Silver;
            chartArea5.AxisX2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea5.AxisY.InterlacedColor = Color.White;
            chartArea5.AxisY.IsStartedFromZero = false;
            chartArea5.AxisY.LabelStyle.Format = "{0:0.000}";
            chartArea5.AxisY.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea5.AxisY.LineWidth = 2;
            chartArea5.AxisY.LogarithmBase = 2D;
            chartArea5.AxisY.MajorGrid.LineColor = Color.Silver;
            chartArea5.AxisY.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea5.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY.TitleForeColor = Color.Blue;
            chartArea5.AxisY2.InterlacedColor = Color.White;
            chartArea5.AxisY2.IsStartedFromZero = false;
            chartArea5.AxisY2.LabelStyle.Format = "{0:0.000}";
            chartArea5.AxisY2.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea5.AxisY2.LineWidth = 2;
            chartArea5.AxisY2.MajorGrid.Enabled = false;
            chartArea5.AxisY2.MajorGrid.LineColor = Color.Silver;
            chartArea5.AxisY2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea5.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea5.AxisY2.TitleForeColor = Color.Red;
            chartArea5.BackColor = Color.Gainsboro;
            chartArea5.BackGradientStyle = GradientStyle.TopBottom;
            chartArea5.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea5.BackImageTransparentColor = Color.White;
            chartArea5.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea5.BorderDashStyle =
                ChartDashStyle.Solid;
            chartArea5.Name = "myChartArea";
            chartArea5.ShadowOffset = 5;
            this.pressureGraph.ChartAreas.Add(chartArea5);
            this.pressureGraph.Location = new System.Drawing.Point(3, 3);
            this.pressureGraph.Name = "pressureGraph";
            this.pressureGraph.Size = new System.Drawing.Size(514, 333);
            this.pressureGraph.TabIndex = 13;
            this.pressureGraph.Text = "Job";
            title5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                                                  System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title5.Name = "chartTitle";
            title5.Text = "Pressure";
            this.pressureGraph.Titles.Add(title5);
            // 
            // temperatureGraphTabPage
            // 
            this.temperatureGraphTabPage.BackColor = Color.WhiteSmoke;
            this.temperatureGraphTabPage.Controls.Add(this.temperatureGraph);
            this.temperatureGraphTabPage.Location = new System.Drawing.Point(4, 25);
            this.temperatureGraphTabPage.Name = "temperatureGraphTabPage";
            this.temperatureGraphTabPage.Size = new System.Drawing.Size(520, 339);
            this.temperatureGraphTabPage.TabIndex = 1;
            this.temperatureGraphTabPage.Text = "Temperature";
            // 
            // temperatureGraph
            // 
            this.temperatureGraph.Anchor =
                ((AnchorStyles)
                 ((((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                   | AnchorStyles.Right)));
            this.temperatureGraph.BackColor = Color.DarkGray;
            this.temperatureGraph.BackGradientStyle = GradientStyle.HorizontalCenter;
            this.temperatureGraph.BackSecondaryColor = Color.White;
            this.temperatureGraph.BorderSkin.PageColor = Color.Transparent;
            this.temperatureGraph.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
            chartArea6.Area3DStyle.Inclination = 10;
            chartArea6.Area3DStyle.IsRightAngleAxes = false;
            chartArea6.Area3DStyle.LightStyle =
                LightStyle.Realistic;
            chartArea6.Area3DStyle.WallWidth = 10;
            chartArea6.AxisX.InterlacedColor = Color.White;
            chartArea6.AxisX.IsLabelAutoFit = false;
            chartArea6.AxisX.IsMarginVisible = false;
            chartArea6.AxisX.MajorGrid.LineColor = Color.Silver;
            chartArea6.AxisX.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea6.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea6.AxisX2.MajorGrid.LineColor = Color.Silver;
            chartArea6.AxisX2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea6.AxisY.InterlacedColor = Color.White;
            chartArea6.AxisY.IsStartedFromZero = false;
            chartArea6.AxisY.LabelStyle.Format = "{0:0.000}";
            chartArea6.AxisY.LineWidth = 2;
            chartArea6.AxisY.LogarithmBase = 2D;
            chartArea6.AxisY.MajorGrid.LineColor = Color.Silver;
            chartArea6.AxisY.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea6.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea6.AxisY.TitleForeColor = Color.Blue;
            chartArea6.AxisY2.InterlacedColor = Color.White;
            chartArea6.AxisY2.IsStartedFromZero = false;
            chartArea6.AxisY2.LabelStyle.Format = "{0:0.000}";
            chartArea6.AxisY2.LineWidth = 2;
            chartArea6.AxisY2.MajorGrid.Enabled = false;
            chartArea6.AxisY2.MajorGrid.LineColor = Color.Silver;
            chartArea6.AxisY2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea6.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea6.AxisY2.TitleForeColor = Color.Red;
            chartArea6.BackColor = Color.Gainsboro;
            chartArea6.BackGradientStyle = GradientStyle.TopBottom;
            chartArea6.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea6.BackImageTransparentColor = Color.White;
            chartArea6.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea6.BorderDashStyle =
                ChartDashStyle.Solid;
            chartArea6.Name = "myChartArea";
            chartArea6.ShadowOffset = 5;
            this.temperatureGraph.ChartAreas.Add(chartArea6);
            this.temperatureGraph.Location = new System.Drawing.Point(3, 3);
            this.temperatureGraph.Name = "temperatureGraph";
            this.temperatureGraph.Size = new System.Drawing.Size(514, 333);
            this.temperatureGraph.TabIndex = 14;
            this.temperatureGraph.Text = "Job";
            title6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                                                  System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title6.Name = "chartTitle";
            title6.Text = "Temperature";
            this.temperatureGraph.Titles.Add(title6);
            // 
            // vibrationGraphTabPage
            // 
            this.vibrationGraphTabPage.Controls.Add(this.accelerationZGraph);
            this.vibrationGraphTabPage.Controls.Add(this.accelerationYGraph);
            this.vibrationGraphTabPage.Controls.Add(this.accelerationXGraph);
            this.vibrationGraphTabPage.Location = new System.Drawing.Point(4, 25);
            this.vibrationGraphTabPage.Name = "vibrationGraphTabPage";
            this.vibrationGraphTabPage.Size = new System.Drawing.Size(520, 339);
            this.vibrationGraphTabPage.TabIndex = 2;
            this.vibrationGraphTabPage.Text = "Vibration";
            this.vibrationGraphTabPage.UseVisualStyleBackColor = true;
            // 
            // accelerationZGraph
            // 
            this.accelerationZGraph.Anchor =
                ((AnchorStyles)
                 ((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.accelerationZGraph.BackColor = Color.DarkGray;
            this.accelerationZGraph.BackGradientStyle = GradientStyle.HorizontalCenter;
            this.accelerationZGraph.BackSecondaryColor = Color.White;
            this.accelerationZGraph.BorderSkin.PageColor = Color.Transparent;
            chartArea7.Area3DStyle.Inclination = 10;
            chartArea7.Area3DStyle.IsRightAngleAxes = false;
            chartArea7.Area3DStyle.LightStyle =
                LightStyle.Realistic;
            chartArea7.Area3DStyle.WallWidth = 10;
            chartArea7.AxisX.InterlacedColor = Color.White;
            chartArea7.AxisX.Interval = 2D;
            chartArea7.AxisX.IsLabelAutoFit = false;
            chartArea7.AxisX.IsMarginVisible = false;
            chartArea7.AxisX.MajorGrid.LineColor = Color.Silver;
            chartArea7.AxisX.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea7.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea7.AxisX2.MajorGrid.LineColor = Color.Silver;
            chartArea7.AxisX2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea7.AxisY.InterlacedColor = Color.White;
            chartArea7.AxisY.IsStartedFromZero = false;
            chartArea7.AxisY.LabelStyle.Format = "{0:0.000}";
            chartArea7.AxisY.LineWidth = 2;
            chartArea7.AxisY.LogarithmBase = 2D;
            chartArea7.AxisY.MajorGrid.LineColor = Color.Silver;
            chartArea7.AxisY.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea7.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea7.AxisY.TitleForeColor = Color.Blue;
            chartArea7.AxisY2.InterlacedColor = Color.White;
            chartArea7.AxisY2.IsStartedFromZero = false;
            chartArea7.AxisY2.LabelStyle.Format = "{0:0.000}";
            chartArea7.AxisY2.LineWidth = 2;
            chartArea7.AxisY2.MajorGrid.Enabled = false;
            chartArea7.AxisY2.MajorGrid.LineColor = Color.Silver;
            chartArea7.AxisY2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea7.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea7.AxisY2.TitleForeColor = Color.Red;
            chartArea7.BackColor = Color.Gainsboro;
            chartArea7.BackGradientStyle = GradientStyle.TopBottom;
            chartArea7.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea7.BackImageTransparentColor = Color.White;
            chartArea7.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea7.BorderDashStyle =
                ChartDashStyle.Solid;
            chartArea7.Name = "myChartArea";
            chartArea7.ShadowOffset = 5;
            this.accelerationZGraph.ChartAreas.Add(chartArea7);
            this.accelerationZGraph.Location = new System.Drawing.Point(345, 3);
            this.accelerationZGraph.Name = "accelerationZGraph";
            this.accelerationZGraph.Size = new System.Drawing.Size(165, 333);
            this.accelerationZGraph.TabIndex = 17;
            this.accelerationZGraph.Text = "Job";
            title7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                                                  System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title7.Name = "chartTitle";
            title7.Text = "Z-Axis";
            this.accelerationZGraph.Titles.Add(title7);
            // 
            // accelerationYGraph
            // 
            this.accelerationYGraph.Anchor =
                ((AnchorStyles)
                 ((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.accelerationYGraph.BackColor = Color.DarkGray;
            this.accelerationYGraph.BackGradientStyle = GradientStyle.HorizontalCenter;
            this.accelerationYGraph.BackSecondaryColor = Color.White;
            this.accelerationYGraph.BorderSkin.PageColor = Color.Transparent;
            chartArea8.Area3DStyle.Inclination = 10;
            chartArea8.Area3DStyle.IsRightAngleAxes = false;
            chartArea8.Area3DStyle.LightStyle =
                LightStyle.Realistic;
            chartArea8.Area3DStyle.WallWidth = 10;
            chartArea8.AxisX.InterlacedColor = Color.White;
            chartArea8.AxisX.Interval = 2D;
            chartArea8.AxisX.IsLabelAutoFit = false;
            chartArea8.AxisX.IsMarginVisible = false;
            chartArea8.AxisX.MajorGrid.LineColor = Color.Silver;
            chartArea8.AxisX.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea8.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea8.AxisX2.MajorGrid.LineColor = Color.Silver;
            chartArea8.AxisX2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea8.AxisY.InterlacedColor = Color.White;
            chartArea8.AxisY.IsStartedFromZero = false;
            chartArea8.AxisY.LabelStyle.Format = "{0:0.000}";
            chartArea8.AxisY.LineWidth = 2;
            chartArea8.AxisY.LogarithmBase = 2D;
            chartArea8.AxisY.MajorGrid.LineColor = Color.Silver;
            chartArea8.AxisY.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea8.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea8.AxisY.TitleForeColor = Color.Blue;
            chartArea8.AxisY2.InterlacedColor = Color.White;
            chartArea8.AxisY2.IsStartedFromZero = false;
            chartArea8.AxisY2.LabelStyle.Format = "{0:0.000}";
            chartArea8.AxisY2.LineWidth = 2;
            chartArea8.AxisY2.MajorGrid.Enabled = false;
            chartArea8.AxisY2.MajorGrid.LineColor = Color.Silver;
            chartArea8.AxisY2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea8.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea8.AxisY2.TitleForeColor = Color.Red;
            chartArea8.BackColor = Color.Gainsboro;
            chartArea8.BackGradientStyle = GradientStyle.TopBottom;
            chartArea8.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea8.BackImageTransparentColor = Color.White;
            chartArea8.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea8.BorderDashStyle =
                ChartDashStyle.Solid;
            chartArea8.Name = "myChartArea";
            chartArea8.ShadowOffset = 5;
            this.accelerationYGraph.ChartAreas.Add(chartArea8);
            this.accelerationYGraph.Location = new System.Drawing.Point(174, 3);
            this.accelerationYGraph.Name = "accelerationYGraph";
            this.accelerationYGraph.Size = new System.Drawing.Size(165, 333);
            this.accelerationYGraph.TabIndex = 16;
            this.accelerationYGraph.Text = "Job";
            title8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                                                  System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title8.Name = "chartTitle";
            title8.Text = "Y-Axis";
            this.accelerationYGraph.Titles.Add(title8);
            // 
            // accelerationXGraph
            // 
            this.accelerationXGraph.Anchor =
                ((AnchorStyles)
                 ((AnchorStyles.Top | AnchorStyles.Bottom)));
            this.accelerationXGraph.BackColor = Color.DarkGray;
            this.accelerationXGraph.BackGradientStyle = GradientStyle.HorizontalCenter;
            this.accelerationXGraph.BackSecondaryColor = Color.White;
            this.accelerationXGraph.BorderSkin.PageColor = Color.Transparent;
            chartArea4.Area3DStyle.Inclination = 10;
            chartArea4.Area3DStyle.IsRightAngleAxes = false;
            chartArea4.Area3DStyle.LightStyle =
                LightStyle.Realistic;
            chartArea4.Area3DStyle.WallWidth = 10;
            chartArea4.AxisX.InterlacedColor = Color.White;
            chartArea4.AxisX.Interval = 2D;
            chartArea4.AxisX.IsLabelAutoFit = false;
            chartArea4.AxisX.IsMarginVisible = false;
            chartArea4.AxisX.MajorGrid.LineColor = Color.Silver;
            chartArea4.AxisX.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea4.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea4.AxisX2.MajorGrid.LineColor = Color.Silver;
            chartArea4.AxisX2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea4.AxisY.InterlacedColor = Color.White;
            chartArea4.AxisY.IsStartedFromZero = false;
            chartArea4.AxisY.LabelStyle.Format = "{0:0.000}";
            chartArea4.AxisY.LineWidth = 2;
            chartArea4.AxisY.LogarithmBase = 2D;
            chartArea4.AxisY.MajorGrid.LineColor = Color.Silver;
            chartArea4.AxisY.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea4.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea4.AxisY.TitleForeColor = Color.Blue;
            chartArea4.AxisY2.InterlacedColor = Color.White;
            chartArea4.AxisY2.IsStartedFromZero = false;
            chartArea4.AxisY2.LabelStyle.Format = "{0:0.000}";
            chartArea4.AxisY2.LineWidth = 2;
            chartArea4.AxisY2.MajorGrid.Enabled = false;
            chartArea4.AxisY2.MajorGrid.LineColor = Color.Silver;
            chartArea4.AxisY2.MajorGrid.LineDashStyle =
                ChartDashStyle.Dash;
            chartArea4.AxisY2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea4.AxisY2.TitleForeColor = Color.Red;
            chartArea4.BackColor = Color.Gainsboro;
            chartArea4.BackGradientStyle = GradientStyle.TopBottom;
            chartArea4.BackImageAlignment = ChartImageAlignmentStyle.Center;
            chartArea4.BackImageTransparentColor = Color.White;
            chartArea4.BackImageWrapMode = ChartImageWrapMode.Unscaled;
            chartArea4.BorderDashStyle =
                ChartDashStyle.Solid;
            chartArea4.Name = "myChartArea";
            chartArea4.ShadowOffset = 5;
            this.accelerationXGraph.ChartAreas.Add(chartArea4);
            this.accelerationXGraph.Location = new System.Drawing.Point(3, 3);
            this.accelerationXGraph.Name = "accelerationXGraph";
            this.accelerationXGraph.Size = new System.Drawing.Size(165, 333);
            this.accelerationXGraph.TabIndex = 15;
            this.accelerationXGraph.Text = "Job";
            title4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                                                  System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title4.Name = "chartTitle";
            title4.Text = "X-Axis";
            this.accelerationXGraph.Titles.Add(title4);
            // 
            // progressBarTimer
            // 
            this.progressBarTimer.Interval = 80;
            this.progressBarTimer.Tick += new System.EventHandler(this.progressBarTimer_Tick);
            // 
            // elapsedSystemTimer
            // 
            this.elapsedSystemTimer.Interval = 1000D;
            this.elapsedSystemTimer.SynchronizingObject = this;
            this.elapsedSystemTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.elapsedSystemTimer_Elapsed);
            // 
            // chartUpdateTimer
            // 
            this.chartUpdateTimer.Interval = 1000D;
            this.chartUpdateTimer.SynchronizingObject = this;
            this.chartUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.chartUpdateTimer_Elapsed);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                                                       | AnchorStyles.Right)));
            this.bottomPanel.BackColor = Color.Transparent;
            this.bottomPanel.Controls.Add(this.openExplorerBtn);
            this.bottomPanel.Controls.Add(this.logDirectoryTextBox);
            this.bottomPanel.Controls.Add(this.dataFileDirLocationLbl);
            this.bottomPanel.Location = new System.Drawing.Point(0, 475);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(1008, 43);
            this.bottomPanel.TabIndex = 35;
            // 
            // leftContainerPanel
            // 
            this.leftContainerPanel.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)));
            this.leftContainerPanel.BackColor = Color.Transparent;
            this.leftContainerPanel.Controls.Add(this.communicationGroupBox);
            this.leftContainerPanel.Controls.Add(this.dataLoggingGroupBox);
            this.leftContainerPanel.Controls.Add(this.testBtn);
            this.leftContainerPanel.Location = new System.Drawing.Point(0, 43);
            this.leftContainerPanel.Name = "leftContainerPanel";
            this.leftContainerPanel.Size = new System.Drawing.Size(175, 429);
            this.leftContainerPanel.TabIndex = 36;
            // 
            // deviceInformationGroupBox
            // 
            this.deviceInformationGroupBox.BackColor = Color.Transparent;
            this.deviceInformationGroupBox.BackgroundImageLayout = ImageLayout.None;
            this.deviceInformationGroupBox.Controls.Add(this.modbusAddrPanel);
            this.deviceInformationGroupBox.Controls.Add(this.modbusAddrLbl);
            this.deviceInformationGroupBox.Controls.Add(this.firmwareDatePanel);
            this.deviceInformationGroupBox.Controls.Add(this.serialNumberLbl);
            this.deviceInformationGroupBox.Controls.Add(this.firmwareDateLbl);
            this.deviceInformationGroupBox.Controls.Add(this.deviceTypePanel);
            this.deviceInformationGroupBox.Controls.Add(this.deviceIDLbl);
            this.deviceInformationGroupBox.Controls.Add(this.serialNumberPanel);
            this.deviceInformationGroupBox.Controls.Add(this.modelPanel);
            this.deviceInformationGroupBox.Controls.Add(this.deviceTypeLbl);
            this.deviceInformationGroupBox.Controls.Add(this.deviceIDPanel);
            this.deviceInformationGroupBox.Controls.Add(this.modelLbl);
            this.deviceInformationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                                                                          System.Drawing.FontStyle.Bold);
            this.deviceInformationGroupBox.ForeColor = Color.White;
            this.deviceInformationGroupBox.Location = new System.Drawing.Point(12, 10);
            this.deviceInformationGroupBox.Name = "deviceInformationGroupBox";
            this.deviceInformationGroupBox.Size = new System.Drawing.Size(150, 275);
            this.deviceInformationGroupBox.TabIndex = 2;
            this.deviceInformationGroupBox.TabStop = false;
            this.deviceInformationGroupBox.Text = "Device Information";
            // 
            // modbusAddrPanel
            // 
            this.modbusAddrPanel.BackColor = Color.Black;
            this.modbusAddrPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modbusAddrPanel.BackgroundImage")));
            this.modbusAddrPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.modbusAddrPanel.BorderStyle = BorderStyle.FixedSingle;
            this.modbusAddrPanel.Controls.Add(this.modbusAddrLbl2);
            this.modbusAddrPanel.Location = new System.Drawing.Point(10, 126);
            this.modbusAddrPanel.Name = "modbusAddrPanel";
            this.modbusAddrPanel.Size = new System.Drawing.Size(130, 20);
            this.modbusAddrPanel.TabIndex = 118;
            // 
            // modbusAddrLbl2
            // 
            this.modbusAddrLbl2.AutoSize = true;
            this.modbusAddrLbl2.BackColor = Color.Transparent;
            this.modbusAddrLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.modbusAddrLbl2.ForeColor = Color.Aqua;
            this.modbusAddrLbl2.ImeMode = ImeMode.NoControl;
            this.modbusAddrLbl2.Location = new System.Drawing.Point(1, 3);
            this.modbusAddrLbl2.Name = "modbusAddrLbl2";
            this.modbusAddrLbl2.Size = new System.Drawing.Size(100, 13);
            this.modbusAddrLbl2.TabIndex = 96;
            this.modbusAddrLbl2.Text = "Modbus Address";
            // 
            // modbusAddrLbl
            // 
            this.modbusAddrLbl.AutoSize = true;
            this.modbusAddrLbl.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modbusAddrLbl.ImeMode = ImeMode.NoControl;
            this.modbusAddrLbl.Location = new System.Drawing.Point(7, 110);
            this.modbusAddrLbl.Name = "modbusAddrLbl";
            this.modbusAddrLbl.Size = new System.Drawing.Size(89, 13);
            this.modbusAddrLbl.TabIndex = 117;
            this.modbusAddrLbl.Text = "Modbus Address:";
            // 
            // firmwareDatePanel
            // 
            this.firmwareDatePanel.BackColor = Color.Black;
            this.firmwareDatePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("firmwareDatePanel.BackgroundImage")));
            this.firmwareDatePanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.firmwareDatePanel.BorderStyle = BorderStyle.FixedSingle;
            this.firmwareDatePanel.Controls.Add(this.firmwareDateLbl2);
            this.firmwareDatePanel.Location = new System.Drawing.Point(10, 243);
            this.firmwareDatePanel.Name = "firmwareDatePanel";
            this.firmwareDatePanel.Size = new System.Drawing.Size(130, 20);
            this.firmwareDatePanel.TabIndex = 116;
            // 
            // firmwareDateLbl2
            // 
            this.firmwareDateLbl2.AutoSize = true;
            this.firmwareDateLbl2.BackColor = Color.Transparent;
            this.firmwareDateLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.firmwareDateLbl2.ForeColor = Color.Aqua;
            this.firmwareDateLbl2.ImeMode = ImeMode.NoControl;
            this.firmwareDateLbl2.Location = new System.Drawing.Point(1, 3);
            this.firmwareDateLbl2.Name = "firmwareDateLbl2";
            this.firmwareDateLbl2.Size = new System.Drawing.Size(88, 13);
            this.firmwareDateLbl2.TabIndex = 96;
            this.firmwareDateLbl2.Text = "Firmware Date";
            // 
            // serialNumberLbl
            // 
            this.serialNumberLbl.AutoSize = true;
            this.serialNumberLbl.BackColor = Color.Transparent;
            this.serialNumberLbl.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberLbl.ImeMode = ImeMode.NoControl;
            this.serialNumberLbl.Location = new System.Drawing.Point(7, 71);
            this.serialNumberLbl.Name = "serialNumberLbl";
            this.serialNumberLbl.Size = new System.Drawing.Size(76, 13);
            this.serialNumberLbl.TabIndex = 109;
            this.serialNumberLbl.Text = "Serial Number:";
            // 
            // firmwareDateLbl
            // 
            this.firmwareDateLbl.AutoSize = true;
            this.firmwareDateLbl.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwareDateLbl.ImeMode = ImeMode.NoControl;
            this.firmwareDateLbl.Location = new System.Drawing.Point(7, 227);
            this.firmwareDateLbl.Name = "firmwareDateLbl";
            this.firmwareDateLbl.Size = new System.Drawing.Size(78, 13);
            this.firmwareDateLbl.TabIndex = 115;
            this.firmwareDateLbl.Text = "Firmware Date:";
            // 
            // deviceTypePanel
            // 
            this.deviceTypePanel.BackColor = Color.Black;
            this.deviceTypePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceTypePanel.BackgroundImage")));
            this.deviceTypePanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.deviceTypePanel.BorderStyle = BorderStyle.FixedSingle;
            this.deviceTypePanel.Controls.Add(this.deviceTypeLbl2);
            this.deviceTypePanel.Location = new System.Drawing.Point(10, 48);
            this.deviceTypePanel.Name = "deviceTypePanel";
            this.deviceTypePanel.Size = new System.Drawing.Size(130, 20);
            this.deviceTypePanel.TabIndex = 113;
            // 
            // deviceTypeLbl2
            // 
            this.deviceTypeLbl2.AutoSize = true;
            this.deviceTypeLbl2.BackColor = Color.Transparent;
            this.deviceTypeLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.deviceTypeLbl2.ForeColor = Color.Aqua;
            this.deviceTypeLbl2.ImeMode = ImeMode.NoControl;
            this.deviceTypeLbl2.Location = new System.Drawing.Point(1, 3);
            this.deviceTypeLbl2.Name = "deviceTypeLbl2";
            this.deviceTypeLbl2.Size = new System.Drawing.Size(79, 13);
            this.deviceTypeLbl2.TabIndex = 96;
            this.deviceTypeLbl2.Text = "Device Type";
            // 
            // deviceIDLbl
            // 
            this.deviceIDLbl.AutoSize = true;
            this.deviceIDLbl.BackColor = Color.Transparent;
            this.deviceIDLbl.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceIDLbl.ImeMode = ImeMode.NoControl;
            this.deviceIDLbl.Location = new System.Drawing.Point(7, 149);
            this.deviceIDLbl.Name = "deviceIDLbl";
            this.deviceIDLbl.Size = new System.Drawing.Size(58, 13);
            this.deviceIDLbl.TabIndex = 109;
            this.deviceIDLbl.Text = "Device ID:";
            // 
            // serialNumberPanel
            // 
            this.serialNumberPanel.BackColor = Color.Black;
            this.serialNumberPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("serialNumberPanel.BackgroundImage")));
            this.serialNumberPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.serialNumberPanel.BorderStyle = BorderStyle.FixedSingle;
            this.serialNumberPanel.Controls.Add(this.serialNumberLbl2);
            this.serialNumberPanel.Location = new System.Drawing.Point(10, 87);
            this.serialNumberPanel.Name = "serialNumberPanel";
            this.serialNumberPanel.Size = new System.Drawing.Size(130, 20);
            this.serialNumberPanel.TabIndex = 114;
            // 
            // serialNumberLbl2
            // 
            this.serialNumberLbl2.AutoSize = true;
            this.serialNumberLbl2.BackColor = Color.Transparent;
            this.serialNumberLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.serialNumberLbl2.ForeColor = Color.Aqua;
            this.serialNumberLbl2.ImeMode = ImeMode.NoControl;
            this.serialNumberLbl2.Location = new System.Drawing.Point(1, 3);
            this.serialNumberLbl2.Name = "serialNumberLbl2";
            this.serialNumberLbl2.Size = new System.Drawing.Size(86, 13);
            this.serialNumberLbl2.TabIndex = 96;
            this.serialNumberLbl2.Text = "Serial Number";
            // 
            // modelPanel
            // 
            this.modelPanel.BackColor = Color.Black;
            this.modelPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modelPanel.BackgroundImage")));
            this.modelPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.modelPanel.BorderStyle = BorderStyle.FixedSingle;
            this.modelPanel.Controls.Add(this.modelLbl2);
            this.modelPanel.Location = new System.Drawing.Point(10, 204);
            this.modelPanel.Name = "modelPanel";
            this.modelPanel.Size = new System.Drawing.Size(130, 20);
            this.modelPanel.TabIndex = 113;
            // 
            // modelLbl2
            // 
            this.modelLbl2.AutoSize = true;
            this.modelLbl2.BackColor = Color.Transparent;
            this.modelLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.modelLbl2.ForeColor = Color.Aqua;
            this.modelLbl2.ImeMode = ImeMode.NoControl;
            this.modelLbl2.Location = new System.Drawing.Point(1, 3);
            this.modelLbl2.Name = "modelLbl2";
            this.modelLbl2.Size = new System.Drawing.Size(41, 13);
            this.modelLbl2.TabIndex = 96;
            this.modelLbl2.Text = "Model";
            // 
            // deviceTypeLbl
            // 
            this.deviceTypeLbl.AutoSize = true;
            this.deviceTypeLbl.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceTypeLbl.ImeMode = ImeMode.NoControl;
            this.deviceTypeLbl.Location = new System.Drawing.Point(7, 32);
            this.deviceTypeLbl.Name = "deviceTypeLbl";
            this.deviceTypeLbl.Size = new System.Drawing.Size(44, 13);
            this.deviceTypeLbl.TabIndex = 112;
            this.deviceTypeLbl.Text = "Device:";
            // 
            // deviceIDPanel
            // 
            this.deviceIDPanel.BackColor = Color.Black;
            this.deviceIDPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceIDPanel.BackgroundImage")));
            this.deviceIDPanel.BackgroundImageLayout = ImageLayout.Stretch;
            this.deviceIDPanel.BorderStyle = BorderStyle.FixedSingle;
            this.deviceIDPanel.Controls.Add(this.deviceIDLbl2);
            this.deviceIDPanel.Location = new System.Drawing.Point(10, 165);
            this.deviceIDPanel.Name = "deviceIDPanel";
            this.deviceIDPanel.Size = new System.Drawing.Size(130, 20);
            this.deviceIDPanel.TabIndex = 114;
            // 
            // deviceIDLbl2
            // 
            this.deviceIDLbl2.AutoSize = true;
            this.deviceIDLbl2.BackColor = Color.Transparent;
            this.deviceIDLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold);
            this.deviceIDLbl2.ForeColor = Color.Aqua;
            this.deviceIDLbl2.ImeMode = ImeMode.NoControl;
            this.deviceIDLbl2.Location = new System.Drawing.Point(1, 3);
            this.deviceIDLbl2.Name = "deviceIDLbl2";
            this.deviceIDLbl2.Size = new System.Drawing.Size(64, 13);
            this.deviceIDLbl2.TabIndex = 96;
            this.deviceIDLbl2.Text = "Device ID";
            // 
            // modelLbl
            // 
            this.modelLbl.AutoSize = true;
            this.modelLbl.Font = new System.Drawing.Font(
                "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelLbl.ImeMode = ImeMode.NoControl;
            this.modelLbl.Location = new System.Drawing.Point(7, 188);
            this.modelLbl.Name = "modelLbl";
            this.modelLbl.Size = new System.Drawing.Size(39, 13);
            this.modelLbl.TabIndex = 112;
            this.modelLbl.Text = "Model:";
            // 
            // rightContainerPanel
            // 
            this.rightContainerPanel.Anchor =
                ((AnchorStyles)
                 (((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Right)));
            this.rightContainerPanel.BackColor = Color.Transparent;
            this.rightContainerPanel.Controls.Add(this.deviceInformationGroupBox);
            this.rightContainerPanel.Location = new System.Drawing.Point(832, 43);
            this.rightContainerPanel.Name = "rightContainerPanel";
            this.rightContainerPanel.Size = new System.Drawing.Size(175, 429);
            this.rightContainerPanel.TabIndex = 37;
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1008, 542);
            this.Controls.Add(this.rightContainerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.leftContainerPanel);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainTabControl);
            this.DoubleBuffered = true;
            this.ForeColor = Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 580);
            this.Name = "mainForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "MainForm";
            this.FormClosing += new FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.communicationGroupBox.ResumeLayout(false);
            this.communicationGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modbusAddressEdit)).EndInit();
            this.comPortDetectGroupBox.ResumeLayout(false);
            this.comPortDetectGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comPortEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PressureTemperatureLogGrid)).EndInit();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.dataLoggingGroupBox.ResumeLayout(false);
            this.dataLoggingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sampleRateEdit)).EndInit();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainTabControl.ResumeLayout(false);
            this.dataTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AccelerationLogGrid)).EndInit();
            this.graphTabPage.ResumeLayout(false);
            this.graphTabPage.PerformLayout();
            this.graphControlGroupBox.ResumeLayout(false);
            this.graphControlGroupBox.PerformLayout();
            this.graphStateGroupBox.ResumeLayout(false);
            this.graphStateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphHistoryEdit)).EndInit();
            this.graphTabControl.ResumeLayout(false);
            this.pressureGraphTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pressureGraph)).EndInit();
            this.temperatureGraphTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.temperatureGraph)).EndInit();
            this.vibrationGraphTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.accelerationZGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accelerationYGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accelerationXGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elapsedSystemTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartUpdateTimer)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.leftContainerPanel.ResumeLayout(false);
            this.deviceInformationGroupBox.ResumeLayout(false);
            this.deviceInformationGroupBox.PerformLayout();
            this.modbusAddrPanel.ResumeLayout(false);
            this.modbusAddrPanel.PerformLayout();
            this.firmwareDatePanel.ResumeLayout(false);
            this.firmwareDatePanel.PerformLayout();
            this.deviceTypePanel.ResumeLayout(false);
            this.deviceTypePanel.PerformLayout();
            this.serialNumberPanel.ResumeLayout(false);
            this.serialNumberPanel.PerformLayout();
            this.modelPanel.ResumeLayout(false);
            this.modelPanel.PerformLayout();
            this.deviceIDPanel.ResumeLayout(false);
            this.deviceIDPanel.PerformLayout();
            this.rightContainerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
