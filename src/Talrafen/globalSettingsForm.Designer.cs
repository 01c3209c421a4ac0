namespace Talrafen
{
    partial class globalSettingsForm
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
            this.appearanceGroupBox = new System.Windows.Forms.GroupBox();
            this.languageLbl = new System.Windows.Forms.Label();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.themeLbl = new System.Windows.Forms.Label();
            this.themeComboBox = new System.Windows.Forms.ComboBox();
            this.toolbarStyleLbl = new System.Windows.Forms.Label();
            this.toolbarStyleComboBox = new System.Windows.Forms.ComboBox();
            this.expandToolbarCheckBox = new System.Windows.Forms.CheckBox();
            this.boldFontCheckBox = new System.Windows.Forms.CheckBox();
            this.panelsGroupBox = new System.Windows.Forms.GroupBox();
            this.advancedCommunicationsCheckBox = new System.Windows.Forms.CheckBox();
            this.displayDataLoggingPanelCheckBox = new System.Windows.Forms.CheckBox();
            this.displayDeviceInformationPanelCheckBox = new System.Windows.Forms.CheckBox();
            this.deviceCheckBox = new System.Windows.Forms.CheckBox();
            this.serialNumberCheckBox = new System.Windows.Forms.CheckBox();
            this.modbusAddressCheckBox = new System.Windows.Forms.CheckBox();
            this.deviceIDCheckBox = new System.Windows.Forms.CheckBox();
            this.modelCheckBox = new System.Windows.Forms.CheckBox();
            this.firmwareDateCheckBox = new System.Windows.Forms.CheckBox();
            this.dataColumnsGroupBox = new System.Windows.Forms.GroupBox();
            this.nameColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.statusColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTypeColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.realColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.rawColumnCheckBox = new System.Windows.Forms.CheckBox();
            this.loggingGroupBox = new System.Windows.Forms.GroupBox();
            this.fileFormatLbl = new System.Windows.Forms.Label();
            this.fileFormatComboBox = new System.Windows.Forms.ComboBox();
            this.timeFormatLbl = new System.Windows.Forms.Label();
            this.timeFormatComboBox = new System.Windows.Forms.ComboBox();
            this.decimalPlacesLbl = new System.Windows.Forms.Label();
            this.decimalPlacesEdit = new System.Windows.Forms.NumericUpDown();
            this.separateGaugeLogFilesCheckBox = new System.Windows.Forms.CheckBox();
            this.logDirectoryLbl = new System.Windows.Forms.Label();
            this.logDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.logDirectoryBtn = new System.Windows.Forms.Button();
            this.communicationGroupBox = new System.Windows.Forms.GroupBox();
            this.sendMessageRetryLbl = new System.Windows.Forms.Label();
            this.sendMessageRetryEdit = new System.Windows.Forms.NumericUpDown();
            this.responseWaitTimeLbl = new System.Windows.Forms.Label();
            this.responseWaitTimeEdit = new System.Windows.Forms.NumericUpDown();
            this.baudRateLbl = new System.Windows.Forms.Label();
            this.baudRateComboBox = new System.Windows.Forms.ComboBox();
            this.autoBaudRateCheckBox = new System.Windows.Forms.CheckBox();
            this.debugGroupBox = new System.Windows.Forms.GroupBox();
            this.enableCommunicationWindowCheckBox = new System.Windows.Forms.CheckBox();
            this.exportBtn = new System.Windows.Forms.Button();
            this.importBtn = new System.Windows.Forms.Button();
            this.applyBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.appearanceGroupBox.SuspendLayout();
            this.panelsGroupBox.SuspendLayout();
            this.dataColumnsGroupBox.SuspendLayout();
            this.loggingGroupBox.SuspendLayout();
            this.communicationGroupBox.SuspendLayout();
            this.debugGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decimalPlacesEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendMessageRetryEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.responseWaitTimeEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // appearanceGroupBox
            // 
            this.appearanceGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.appearanceGroupBox.Controls.Add(this.languageLbl);
            this.appearanceGroupBox.Controls.Add(this.languageComboBox);
            this.appearanceGroupBox.Controls.Add(this.themeLbl);
            this.appearanceGroupBox.Controls.Add(this.themeComboBox);
            this.appearanceGroupBox.Controls.Add(this.toolbarStyleLbl);
            this.appearanceGroupBox.Controls.Add(this.toolbarStyleComboBox);
            this.appearanceGroupBox.Controls.Add(this.expandToolbarCheckBox);
            this.appearanceGroupBox.Controls.Add(this.boldFontCheckBox);
            this.appearanceGroupBox.Location = new System.Drawing.Point(12, 12);
            this.appearanceGroupBox.Name = "appearanceGroupBox";
            this.appearanceGroupBox.Size = new System.Drawing.Size(300, 160);
            this.appearanceGroupBox.TabIndex = 0;
            this.appearanceGroupBox.TabStop = false;
            this.appearanceGroupBox.Text = "Appearance";
            // 
            // languageLbl
            // 
            this.languageLbl.AutoSize = true;
            this.languageLbl.Location = new System.Drawing.Point(12, 25);
            this.languageLbl.Name = "languageLbl";
            this.languageLbl.TabIndex = 0;
            this.languageLbl.Text = "Language:";
            // 
            // languageComboBox
            // 
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Location = new System.Drawing.Point(130, 22);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(155, 21);
            this.languageComboBox.TabIndex = 1;
            // 
            // themeLbl
            // 
            this.themeLbl.AutoSize = true;
            this.themeLbl.Location = new System.Drawing.Point(12, 52);
            this.themeLbl.Name = "themeLbl";
            this.themeLbl.TabIndex = 2;
            this.themeLbl.Text = "Theme:";
            // 
            // themeComboBox
            // 
            this.themeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.themeComboBox.FormattingEnabled = true;
            this.themeComboBox.Location = new System.Drawing.Point(130, 49);
            this.themeComboBox.Name = "themeComboBox";
            this.themeComboBox.Size = new System.Drawing.Size(155, 21);
            this.themeComboBox.TabIndex = 3;
            // 
            // toolbarStyleLbl
            // 
            this.toolbarStyleLbl.AutoSize = true;
            this.toolbarStyleLbl.Location = new System.Drawing.Point(12, 79);
            this.toolbarStyleLbl.Name = "toolbarStyleLbl";
            this.toolbarStyleLbl.TabIndex = 4;
            this.toolbarStyleLbl.Text = "Toolbar Style:";
            // 
            // toolbarStyleComboBox
            // 
            this.toolbarStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolbarStyleComboBox.FormattingEnabled = true;
            this.toolbarStyleComboBox.Location = new System.Drawing.Point(130, 76);
            this.toolbarStyleComboBox.Name = "toolbarStyleComboBox";
            this.toolbarStyleComboBox.Size = new System.Drawing.Size(155, 21);
            this.toolbarStyleComboBox.TabIndex = 5;
            // 
            // expandToolbarCheckBox
            // 
            this.expandToolbarCheckBox.AutoSize = true;
            this.expandToolbarCheckBox.Location = new System.Drawing.Point(15, 105);
            this.expandToolbarCheckBox.Name = "expandToolbarCheckBox";
            this.expandToolbarCheckBox.TabIndex = 6;
            this.expandToolbarCheckBox.Text = "Expand Toolbar";
            this.expandToolbarCheckBox.UseVisualStyleBackColor = true;
            // 
            // boldFontCheckBox
            // 
            this.boldFontCheckBox.AutoSize = true;
            this.boldFontCheckBox.Location = new System.Drawing.Point(15, 130);
            this.boldFontCheckBox.Name = "boldFontCheckBox";
            this.boldFontCheckBox.TabIndex = 7;
            this.boldFontCheckBox.Text = "Bold Font";
            this.boldFontCheckBox.UseVisualStyleBackColor = true;
            // 
            // panelsGroupBox
            // 
            this.panelsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.panelsGroupBox.Controls.Add(this.advancedCommunicationsCheckBox);
            this.panelsGroupBox.Controls.Add(this.displayDataLoggingPanelCheckBox);
            this.panelsGroupBox.Controls.Add(this.displayDeviceInformationPanelCheckBox);
            this.panelsGroupBox.Controls.Add(this.deviceCheckBox);
            this.panelsGroupBox.Controls.Add(this.serialNumberCheckBox);
            this.panelsGroupBox.Controls.Add(this.modbusAddressCheckBox);
            this.panelsGroupBox.Controls.Add(this.deviceIDCheckBox);
            this.panelsGroupBox.Controls.Add(this.modelCheckBox);
            this.panelsGroupBox.Controls.Add(this.firmwareDateCheckBox);
            this.panelsGroupBox.Location = new System.Drawing.Point(12, 178);
            this.panelsGroupBox.Name = "panelsGroupBox";
            this.panelsGroupBox.Size = new System.Drawing.Size(300, 165);
            this.panelsGroupBox.TabIndex = 1;
            this.panelsGroupBox.TabStop = false;
            this.panelsGroupBox.Text = "Display Settings";
            // 
            // advancedCommunicationsCheckBox
            // 
            this.advancedCommunicationsCheckBox.AutoSize = true;
            this.advancedCommunicationsCheckBox.Location = new System.Drawing.Point(15, 20);
            this.advancedCommunicationsCheckBox.Name = "advancedCommunicationsCheckBox";
            this.advancedCommunicationsCheckBox.TabIndex = 0;
            this.advancedCommunicationsCheckBox.Text = "Advanced Communications";
            this.advancedCommunicationsCheckBox.UseVisualStyleBackColor = true;
            // 
            // displayDataLoggingPanelCheckBox
            // 
            this.displayDataLoggingPanelCheckBox.AutoSize = true;
            this.displayDataLoggingPanelCheckBox.Location = new System.Drawing.Point(15, 43);
            this.displayDataLoggingPanelCheckBox.Name = "displayDataLoggingPanelCheckBox";
            this.displayDataLoggingPanelCheckBox.TabIndex = 1;
            this.displayDataLoggingPanelCheckBox.Text = "Data Logging";
            this.displayDataLoggingPanelCheckBox.UseVisualStyleBackColor = true;
            // 
            // displayDeviceInformationPanelCheckBox
            // 
            this.displayDeviceInformationPanelCheckBox.AutoSize = true;
            this.displayDeviceInformationPanelCheckBox.Location = new System.Drawing.Point(15, 66);
            this.displayDeviceInformationPanelCheckBox.Name = "displayDeviceInformationPanelCheckBox";
            this.displayDeviceInformationPanelCheckBox.TabIndex = 2;
            this.displayDeviceInformationPanelCheckBox.Text = "Device Information";
            this.displayDeviceInformationPanelCheckBox.UseVisualStyleBackColor = true;
            // 
            // deviceCheckBox
            // 
            this.deviceCheckBox.AutoSize = true;
            this.deviceCheckBox.Location = new System.Drawing.Point(35, 89);
            this.deviceCheckBox.Name = "deviceCheckBox";
            this.deviceCheckBox.TabIndex = 3;
            this.deviceCheckBox.Text = "Device";
            this.deviceCheckBox.UseVisualStyleBackColor = true;
            // 
            // serialNumberCheckBox
            // 
            this.serialNumberCheckBox.AutoSize = true;
            this.serialNumberCheckBox.Location = new System.Drawing.Point(35, 112);
            this.serialNumberCheckBox.Name = "serialNumberCheckBox";
            this.serialNumberCheckBox.TabIndex = 4;
            this.serialNumberCheckBox.Text = "Serial Number";
            this.serialNumberCheckBox.UseVisualStyleBackColor = true;
            // 
            // modbusAddressCheckBox
            // 
            this.modbusAddressCheckBox.AutoSize = true;
            this.modbusAddressCheckBox.Location = new System.Drawing.Point(35, 135);
            this.modbusAddressCheckBox.Name = "modbusAddressCheckBox";
            this.modbusAddressCheckBox.TabIndex = 5;
            this.modbusAddressCheckBox.Text = "Modbus Address";
            this.modbusAddressCheckBox.UseVisualStyleBackColor = true;
            // 
            // deviceIDCheckBox
            // 
            this.deviceIDCheckBox.AutoSize = true;
            this.deviceIDCheckBox.Location = new System.Drawing.Point(165, 89);
            this.deviceIDCheckBox.Name = "deviceIDCheckBox";
            this.deviceIDCheckBox.TabIndex = 6;
            this.deviceIDCheckBox.Text = "Device ID";
            this.deviceIDCheckBox.UseVisualStyleBackColor = true;
            // 
            // modelCheckBox
            // 
            this.modelCheckBox.AutoSize = true;
            this.modelCheckBox.Location = new System.Drawing.Point(165, 112);
            this.modelCheckBox.Name = "modelCheckBox";
            this.modelCheckBox.TabIndex = 7;
            this.modelCheckBox.Text = "Model";
            this.modelCheckBox.UseVisualStyleBackColor = true;
            // 
            // firmwareDateCheckBox
            // 
            this.firmwareDateCheckBox.AutoSize = true;
            this.firmwareDateCheckBox.Location = new System.Drawing.Point(165, 135);
            this.firmwareDateCheckBox.Name = "firmwareDateCheckBox";
            this.firmwareDateCheckBox.TabIndex = 8;
            this.firmwareDateCheckBox.Text = "Firmware Date";
            this.firmwareDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // dataColumnsGroupBox
            // 
            this.dataColumnsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.dataColumnsGroupBox.Controls.Add(this.nameColumnCheckBox);
            this.dataColumnsGroupBox.Controls.Add(this.statusColumnCheckBox);
            this.dataColumnsGroupBox.Controls.Add(this.toolTypeColumnCheckBox);
            this.dataColumnsGroupBox.Controls.Add(this.realColumnCheckBox);
            this.dataColumnsGroupBox.Controls.Add(this.rawColumnCheckBox);
            this.dataColumnsGroupBox.Location = new System.Drawing.Point(12, 349);
            this.dataColumnsGroupBox.Name = "dataColumnsGroupBox";
            this.dataColumnsGroupBox.Size = new System.Drawing.Size(300, 75);
            this.dataColumnsGroupBox.TabIndex = 2;
            this.dataColumnsGroupBox.TabStop = false;
            this.dataColumnsGroupBox.Text = "Data Columns";
            // 
            // nameColumnCheckBox
            // 
            this.nameColumnCheckBox.AutoSize = true;
            this.nameColumnCheckBox.Location = new System.Drawing.Point(15, 20);
            this.nameColumnCheckBox.Name = "nameColumnCheckBox";
            this.nameColumnCheckBox.TabIndex = 0;
            this.nameColumnCheckBox.Text = "Name";
            this.nameColumnCheckBox.UseVisualStyleBackColor = true;
            // 
            // statusColumnCheckBox
            // 
            this.statusColumnCheckBox.AutoSize = true;
            this.statusColumnCheckBox.Location = new System.Drawing.Point(110, 20);
            this.statusColumnCheckBox.Name = "statusColumnCheckBox";
            this.statusColumnCheckBox.TabIndex = 1;
            this.statusColumnCheckBox.Text = "Status";
            this.statusColumnCheckBox.UseVisualStyleBackColor = true;
            // 
            // toolTypeColumnCheckBox
            // 
            this.toolTypeColumnCheckBox.AutoSize = true;
            this.toolTypeColumnCheckBox.Location = new System.Drawing.Point(205, 20);
            this.toolTypeColumnCheckBox.Name = "toolTypeColumnCheckBox";
            this.toolTypeColumnCheckBox.TabIndex = 2;
            this.toolTypeColumnCheckBox.Text = "Tool Type";
            this.toolTypeColumnCheckBox.UseVisualStyleBackColor = true;
            // 
            // realColumnCheckBox
            // 
            this.realColumnCheckBox.AutoSize = true;
            this.realColumnCheckBox.Location = new System.Drawing.Point(15, 43);
            this.realColumnCheckBox.Name = "realColumnCheckBox";
            this.realColumnCheckBox.TabIndex = 3;
            this.realColumnCheckBox.Text = "Real";
            this.realColumnCheckBox.UseVisualStyleBackColor = true;
            // 
            // rawColumnCheckBox
            // 
            this.rawColumnCheckBox.AutoSize = true;
            this.rawColumnCheckBox.Location = new System.Drawing.Point(110, 43);
            this.rawColumnCheckBox.Name = "rawColumnCheckBox";
            this.rawColumnCheckBox.TabIndex = 4;
            this.rawColumnCheckBox.Text = "Raw";
            this.rawColumnCheckBox.UseVisualStyleBackColor = true;
            // 
            // loggingGroupBox
            // 
            this.loggingGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.loggingGroupBox.Controls.Add(this.fileFormatLbl);
            this.loggingGroupBox.Controls.Add(this.fileFormatComboBox);
            this.loggingGroupBox.Controls.Add(this.timeFormatLbl);
            this.loggingGroupBox.Controls.Add(this.timeFormatComboBox);
            this.loggingGroupBox.Controls.Add(this.decimalPlacesLbl);
            this.loggingGroupBox.Controls.Add(this.decimalPlacesEdit);
            this.loggingGroupBox.Controls.Add(this.separateGaugeLogFilesCheckBox);
            this.loggingGroupBox.Controls.Add(this.logDirectoryLbl);
            this.loggingGroupBox.Controls.Add(this.logDirectoryTextBox);
            this.loggingGroupBox.Controls.Add(this.logDirectoryBtn);
            this.loggingGroupBox.Location = new System.Drawing.Point(324, 12);
            this.loggingGroupBox.Name = "loggingGroupBox";
            this.loggingGroupBox.Size = new System.Drawing.Size(300, 180);
            this.loggingGroupBox.TabIndex = 3;
            this.loggingGroupBox.TabStop = false;
            this.loggingGroupBox.Text = "Data Logging";
            // 
            // fileFormatLbl
            // 
            this.fileFormatLbl.AutoSize = true;
            this.fileFormatLbl.Location = new System.Drawing.Point(12, 25);
            this.fileFormatLbl.Name = "fileFormatLbl";
            this.fileFormatLbl.TabIndex = 0;
            this.fileFormatLbl.Text = "File Format:";
            // 
            // fileFormatComboBox
            // 
            this.fileFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fileFormatComboBox.FormattingEnabled = true;
            this.fileFormatComboBox.Location = new System.Drawing.Point(130, 22);
            this.fileFormatComboBox.Name = "fileFormatComboBox";
            this.fileFormatComboBox.Size = new System.Drawing.Size(155, 21);
            this.fileFormatComboBox.TabIndex = 1;
            // 
            // timeFormatLbl
            // 
            this.timeFormatLbl.AutoSize = true;
            this.timeFormatLbl.Location = new System.Drawing.Point(12, 52);
            this.timeFormatLbl.Name = "timeFormatLbl";
            this.timeFormatLbl.TabIndex = 2;
            this.timeFormatLbl.Text = "Time Format:";
            // 
            // timeFormatComboBox
            // 
            this.timeFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timeFormatComboBox.FormattingEnabled = true;
            this.timeFormatComboBox.Location = new System.Drawing.Point(130, 49);
            this.timeFormatComboBox.Name = "timeFormatComboBox";
            this.timeFormatComboBox.Size = new System.Drawing.Size(155, 21);
            this.timeFormatComboBox.TabIndex = 3;
            // 
            // decimalPlacesLbl
            // 
            this.decimalPlacesLbl.AutoSize = true;
            this.decimalPlacesLbl.Location = new System.Drawing.Point(12, 79);
            this.decimalPlacesLbl.Name = "decimalPlacesLbl";
            this.decimalPlacesLbl.TabIndex = 4;
            this.decimalPlacesLbl.Text = "Decimal Places:";
            // 
            // decimalPlacesEdit
            // 
            this.decimalPlacesEdit.Location = new System.Drawing.Point(130, 77);
            this.decimalPlacesEdit.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.decimalPlacesEdit.Name = "decimalPlacesEdit";
            this.decimalPlacesEdit.Size = new System.Drawing.Size(60, 20);
            this.decimalPlacesEdit.TabIndex = 5;
            // 
            // separateGaugeLogFilesCheckBox
            // 
            this.separateGaugeLogFilesCheckBox.AutoSize = true;
            this.separateGaugeLogFilesCheckBox.Location = new System.Drawing.Point(15, 104);
            this.separateGaugeLogFilesCheckBox.Name = "separateGaugeLogFilesCheckBox";
            this.separateGaugeLogFilesCheckBox.TabIndex = 6;
            this.separateGaugeLogFilesCheckBox.Text = "Separate Files";
            this.separateGaugeLogFilesCheckBox.UseVisualStyleBackColor = true;
            // 
            // logDirectoryLbl
            // 
            this.logDirectoryLbl.AutoSize = true;
            this.logDirectoryLbl.Location = new System.Drawing.Point(12, 130);
            this.logDirectoryLbl.Name = "logDirectoryLbl";
            this.logDirectoryLbl.TabIndex = 7;
            this.logDirectoryLbl.Text = "Data File Directory:";
            // 
            // logDirectoryTextBox
            // 
            this.logDirectoryTextBox.Location = new System.Drawing.Point(15, 148);
            this.logDirectoryTextBox.Name = "logDirectoryTextBox";
            this.logDirectoryTextBox.ReadOnly = true;
            this.logDirectoryTextBox.Size = new System.Drawing.Size(235, 20);
            this.logDirectoryTextBox.TabIndex = 8;
            // 
            // logDirectoryBtn
            // 
            this.logDirectoryBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.logDirectoryBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.logDirectoryBtn.Location = new System.Drawing.Point(256, 146);
            this.logDirectoryBtn.Name = "logDirectoryBtn";
            this.logDirectoryBtn.Size = new System.Drawing.Size(30, 23);
            this.logDirectoryBtn.TabIndex = 9;
            this.logDirectoryBtn.Text = "...";
            this.logDirectoryBtn.UseVisualStyleBackColor = true;
            this.logDirectoryBtn.Click += new System.EventHandler(this.logDirectoryBtn_Click);
            this.logDirectoryBtn.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.logDirectoryBtn.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // communicationGroupBox
            // 
            this.communicationGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.communicationGroupBox.Controls.Add(this.sendMessageRetryLbl);
            this.communicationGroupBox.Controls.Add(this.sendMessageRetryEdit);
            this.communicationGroupBox.Controls.Add(this.responseWaitTimeLbl);
            this.communicationGroupBox.Controls.Add(this.responseWaitTimeEdit);
            this.communicationGroupBox.Controls.Add(this.baudRateLbl);
            this.communicationGroupBox.Controls.Add(this.baudRateComboBox);
            this.communicationGroupBox.Controls.Add(this.autoBaudRateCheckBox);
            this.communicationGroupBox.Location = new System.Drawing.Point(324, 198);
            this.communicationGroupBox.Name = "communicationGroupBox";
            this.communicationGroupBox.Size = new System.Drawing.Size(300, 130);
            this.communicationGroupBox.TabIndex = 4;
            this.communicationGroupBox.TabStop = false;
            this.communicationGroupBox.Text = "Communication";
            // 
            // sendMessageRetryLbl
            // 
            this.sendMessageRetryLbl.AutoSize = true;
            this.sendMessageRetryLbl.Location = new System.Drawing.Point(12, 25);
            this.sendMessageRetryLbl.Name = "sendMessageRetryLbl";
            this.sendMessageRetryLbl.TabIndex = 0;
            this.sendMessageRetryLbl.Text = "Send Message Retries:";
            // 
            // sendMessageRetryEdit
            // 
            this.sendMessageRetryEdit.Location = new System.Drawing.Point(180, 23);
            this.sendMessageRetryEdit.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.sendMessageRetryEdit.Name = "sendMessageRetryEdit";
            this.sendMessageRetryEdit.Size = new System.Drawing.Size(70, 20);
            this.sendMessageRetryEdit.TabIndex = 1;
            // 
            // responseWaitTimeLbl
            // 
            this.responseWaitTimeLbl.AutoSize = true;
            this.responseWaitTimeLbl.Location = new System.Drawing.Point(12, 52);
            this.responseWaitTimeLbl.Name = "responseWaitTimeLbl";
            this.responseWaitTimeLbl.TabIndex = 2;
            this.responseWaitTimeLbl.Text = "Response Wait Time (s):";
            // 
            // responseWaitTimeEdit
            // 
            this.responseWaitTimeEdit.DecimalPlaces = 2;
            this.responseWaitTimeEdit.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.responseWaitTimeEdit.Location = new System.Drawing.Point(180, 50);
            this.responseWaitTimeEdit.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.responseWaitTimeEdit.Name = "responseWaitTimeEdit";
            this.responseWaitTimeEdit.Size = new System.Drawing.Size(70, 20);
            this.responseWaitTimeEdit.TabIndex = 3;
            // 
            // baudRateLbl
            // 
            this.baudRateLbl.AutoSize = true;
            this.baudRateLbl.Location = new System.Drawing.Point(12, 79);
            this.baudRateLbl.Name = "baudRateLbl";
            this.baudRateLbl.TabIndex = 4;
            this.baudRateLbl.Text = "Baud Rate:";
            // 
            // baudRateComboBox
            // 
            this.baudRateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateComboBox.FormattingEnabled = true;
            this.baudRateComboBox.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "115200"});
            this.baudRateComboBox.Location = new System.Drawing.Point(180, 76);
            this.baudRateComboBox.Name = "baudRateComboBox";
            this.baudRateComboBox.Size = new System.Drawing.Size(105, 21);
            this.baudRateComboBox.TabIndex = 5;
            // 
            // autoBaudRateCheckBox
            // 
            this.autoBaudRateCheckBox.AutoSize = true;
            this.autoBaudRateCheckBox.Location = new System.Drawing.Point(180, 103);
            this.autoBaudRateCheckBox.Name = "autoBaudRateCheckBox";
            this.autoBaudRateCheckBox.TabIndex = 6;
            this.autoBaudRateCheckBox.Text = "Auto";
            this.autoBaudRateCheckBox.UseVisualStyleBackColor = true;
            // 
            // debugGroupBox
            // 
            this.debugGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.debugGroupBox.Controls.Add(this.enableCommunicationWindowCheckBox);
            this.debugGroupBox.Location = new System.Drawing.Point(324, 334);
            this.debugGroupBox.Name = "debugGroupBox";
            this.debugGroupBox.Size = new System.Drawing.Size(300, 50);
            this.debugGroupBox.TabIndex = 5;
            this.debugGroupBox.TabStop = false;
            this.debugGroupBox.Text = "Debug";
            // 
            // enableCommunicationWindowCheckBox
            // 
            this.enableCommunicationWindowCheckBox.AutoSize = true;
            this.enableCommunicationWindowCheckBox.Location = new System.Drawing.Point(15, 20);
            this.enableCommunicationWindowCheckBox.Name = "enableCommunicationWindowCheckBox";
            this.enableCommunicationWindowCheckBox.TabIndex = 0;
            this.enableCommunicationWindowCheckBox.Text = "Communication Window";
            this.enableCommunicationWindowCheckBox.UseVisualStyleBackColor = true;
            // 
            // exportBtn
            // 
            this.exportBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.exportBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.exportBtn.Location = new System.Drawing.Point(12, 437);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new System.Drawing.Size(90, 27);
            this.exportBtn.TabIndex = 6;
            this.exportBtn.Text = "Export";
            this.exportBtn.UseVisualStyleBackColor = true;
            this.exportBtn.Click += new System.EventHandler(this.exportBtn_Click);
            this.exportBtn.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.exportBtn.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // importBtn
            // 
            this.importBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.importBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.importBtn.Location = new System.Drawing.Point(108, 437);
            this.importBtn.Name = "importBtn";
            this.importBtn.Size = new System.Drawing.Size(90, 27);
            this.importBtn.TabIndex = 7;
            this.importBtn.Text = "Import";
            this.importBtn.UseVisualStyleBackColor = true;
            this.importBtn.Click += new System.EventHandler(this.importBtn_Click);
            this.importBtn.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.importBtn.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // applyBtn
            // 
            this.applyBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.applyBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.applyBtn.Location = new System.Drawing.Point(438, 437);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(90, 27);
            this.applyBtn.TabIndex = 8;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyBtn_Click);
            this.applyBtn.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.applyBtn.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // closeBtn
            // 
            this.closeBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.closeBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.closeBtn.Location = new System.Drawing.Point(534, 437);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(90, 27);
            this.closeBtn.TabIndex = 9;
            this.closeBtn.Text = "Close";
            this.closeBtn.UseVisualStyleBackColor = true;
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            this.closeBtn.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.closeBtn.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // globalSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.closeBtn;
            this.ClientSize = new System.Drawing.Size(636, 476);
            this.Controls.Add(this.appearanceGroupBox);
            this.Controls.Add(this.panelsGroupBox);
            this.Controls.Add(this.dataColumnsGroupBox);
            this.Controls.Add(this.loggingGroupBox);
            this.Controls.Add(this.communicationGroupBox);
            this.Controls.Add(this.debugGroupBox);
            this.Controls.Add(this.exportBtn);
            this.Controls.Add(this.importBtn);
            this.Controls.Add(this.applyBtn);
            this.Controls.Add(this.closeBtn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "globalSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Global Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.globalSettingsForm_FormClosing);
            this.appearanceGroupBox.ResumeLayout(false);
            this.appearanceGroupBox.PerformLayout();
            this.panelsGroupBox.ResumeLayout(false);
            this.panelsGroupBox.PerformLayout();
            this.dataColumnsGroupBox.ResumeLayout(false);
            this.dataColumnsGroupBox.PerformLayout();
            this.loggingGroupBox.ResumeLayout(false);
            this.loggingGroupBox.PerformLayout();
            this.communicationGroupBox.ResumeLayout(false);
            this.communicationGroupBox.PerformLayout();
            this.debugGroupBox.ResumeLayout(false);
            this.debugGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.decimalPlacesEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendMessageRetryEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.responseWaitTimeEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox appearanceGroupBox;
        private System.Windows.Forms.Label languageLbl;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.Label themeLbl;
        private System.Windows.Forms.ComboBox themeComboBox;
        private System.Windows.Forms.Label toolbarStyleLbl;
        private System.Windows.Forms.ComboBox toolbarStyleComboBox;
        private System.Windows.Forms.CheckBox expandToolbarCheckBox;
        private System.Windows.Forms.CheckBox boldFontCheckBox;
        private System.Windows.Forms.GroupBox panelsGroupBox;
        private System.Windows.Forms.CheckBox advancedCommunicationsCheckBox;
        private System.Windows.Forms.CheckBox displayDataLoggingPanelCheckBox;
        private System.Windows.Forms.CheckBox displayDeviceInformationPanelCheckBox;
        private System.Windows.Forms.CheckBox deviceCheckBox;
        private System.Windows.Forms.CheckBox serialNumberCheckBox;
        private System.Windows.Forms.CheckBox modbusAddressCheckBox;
        private System.Windows.Forms.CheckBox deviceIDCheckBox;
        private System.Windows.Forms.CheckBox modelCheckBox;
        private System.Windows.Forms.CheckBox firmwareDateCheckBox;
        private System.Windows.Forms.GroupBox dataColumnsGroupBox;
        private System.Windows.Forms.CheckBox nameColumnCheckBox;
        private System.Windows.Forms.CheckBox statusColumnCheckBox;
        private System.Windows.Forms.CheckBox toolTypeColumnCheckBox;
        private System.Windows.Forms.CheckBox realColumnCheckBox;
        private System.Windows.Forms.CheckBox rawColumnCheckBox;
        private System.Windows.Forms.GroupBox loggingGroupBox;
        private System.Windows.Forms.Label fileFormatLbl;
        private System.Windows.Forms.ComboBox fileFormatComboBox;
        private System.Windows.Forms.Label timeFormatLbl;
        private System.Windows.Forms.ComboBox timeFormatComboBox;
        private System.Windows.Forms.Label decimalPlacesLbl;
        private System.Windows.Forms.NumericUpDown decimalPlacesEdit;
        private System.Windows.Forms.CheckBox separateGaugeLogFilesCheckBox;
        private System.Windows.Forms.Label logDirectoryLbl;
        private System.Windows.Forms.TextBox logDirectoryTextBox;
        private System.Windows.Forms.Button logDirectoryBtn;
        private System.Windows.Forms.GroupBox communicationGroupBox;
        private System.Windows.Forms.Label sendMessageRetryLbl;
        private System.Windows.Forms.NumericUpDown sendMessageRetryEdit;
        private System.Windows.Forms.Label responseWaitTimeLbl;
        private System.Windows.Forms.NumericUpDown responseWaitTimeEdit;
        private System.Windows.Forms.Label baudRateLbl;
        private System.Windows.Forms.ComboBox baudRateComboBox;
        private System.Windows.Forms.CheckBox autoBaudRateCheckBox;
        private System.Windows.Forms.GroupBox debugGroupBox;
        private System.Windows.Forms.CheckBox enableCommunicationWindowCheckBox;
        private System.Windows.Forms.Button exportBtn;
        private System.Windows.Forms.Button importBtn;
        private System.Windows.Forms.Button applyBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
