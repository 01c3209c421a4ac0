namespace Talrafen
{
    partial class memoryModuleForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(memoryModuleForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.communicationGroupBox = new System.Windows.Forms.GroupBox();
            this.connectBtn = new System.Windows.Forms.Button();
            this.comPortDetectGroupBox = new System.Windows.Forms.GroupBox();
            this.manualComPortRadioButton = new System.Windows.Forms.RadioButton();
            this.autoComPortRadioButton = new System.Windows.Forms.RadioButton();
            this.comPortEdit = new System.Windows.Forms.NumericUpDown();
            this.comPortLbl = new System.Windows.Forms.Label();
            this.testBtn = new System.Windows.Forms.Button();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.jobGrid = new System.Windows.Forms.DataGridView();
            this.jobColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startPageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endPageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.getAllJobDetailsBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.jobDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.startToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.settingsStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceSettingsStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalSettingsStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.softwareHelpStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.deviceSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.globalSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.softwareHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadAllJobsBtn = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.openExplorerBtn = new System.Windows.Forms.Button();
            this.downloadSelectedJobsBtn = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.downloadSelectedContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getAllJobDetailsContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadAllJobsContextStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.dataFileDirLocationLbl = new System.Windows.Forms.Label();
            this.leftPanel = new System.Windows.Forms.Panel();
            this.controlsGroupBox = new System.Windows.Forms.GroupBox();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.deviceInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.baudRatePanel = new System.Windows.Forms.Panel();
            this.baudRateLbl2 = new System.Windows.Forms.Label();
            this.baudRateLbl = new System.Windows.Forms.Label();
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
            this.communicationGroupBox.SuspendLayout();
            this.comPortDetectGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comPortEdit)).BeginInit();
            this.mainStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jobGrid)).BeginInit();
            this.mainToolStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.leftPanel.SuspendLayout();
            this.controlsGroupBox.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.deviceInformationGroupBox.SuspendLayout();
            this.baudRatePanel.SuspendLayout();
            this.firmwareDatePanel.SuspendLayout();
            this.deviceTypePanel.SuspendLayout();
            this.serialNumberPanel.SuspendLayout();
            this.modelPanel.SuspendLayout();
            this.deviceIDPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // communicationGroupBox
            // 
            this.communicationGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.communicationGroupBox.Controls.Add(this.connectBtn);
            this.communicationGroupBox.Controls.Add(this.comPortDetectGroupBox);
            this.communicationGroupBox.Controls.Add(this.comPortEdit);
            this.communicationGroupBox.Controls.Add(this.comPortLbl);
            this.communicationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.communicationGroupBox.ForeColor = System.Drawing.Color.White;
            this.communicationGroupBox.Location = new System.Drawing.Point(12, 10);
            this.communicationGroupBox.Name = "communicationGroupBox";
            this.communicationGroupBox.Size = new System.Drawing.Size(150, 185);
            this.communicationGroupBox.TabIndex = 0;
            this.communicationGroupBox.TabStop = false;
            this.communicationGroupBox.Text = "Communication";
            // 
            // connectBtn
            // 
            this.connectBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.connectBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.connectBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.connectBtn.ForeColor = System.Drawing.Color.Black;
            this.connectBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.connectBtn.Location = new System.Drawing.Point(10, 147);
            this.connectBtn.Name = "connectBtn";
            this.connectBtn.Size = new System.Drawing.Size(100, 27);
            this.connectBtn.TabIndex = 2;
            this.connectBtn.Text = "Connect";
            this.connectBtn.UseVisualStyleBackColor = true;
            this.connectBtn.Click += new System.EventHandler(this.connectBtn_Click);
            this.connectBtn.MouseEnter += new System.EventHandler(this.connectBtn_MouseEnter);
            this.connectBtn.MouseLeave += new System.EventHandler(this.connectBtn_MouseLeave);
            // 
            // comPortDetectGroupBox
            // 
            this.comPortDetectGroupBox.Controls.Add(this.manualComPortRadioButton);
            this.comPortDetectGroupBox.Controls.Add(this.autoComPortRadioButton);
            this.comPortDetectGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comPortDetectGroupBox.ForeColor = System.Drawing.Color.White;
            this.comPortDetectGroupBox.Location = new System.Drawing.Point(10, 32);
            this.comPortDetectGroupBox.Name = "comPortDetectGroupBox";
            this.comPortDetectGroupBox.Size = new System.Drawing.Size(130, 70);
            this.comPortDetectGroupBox.TabIndex = 0;
            this.comPortDetectGroupBox.TabStop = false;
            this.comPortDetectGroupBox.Text = "Detection";
            // 
            // manualComPortRadioButton
            // 
            this.manualComPortRadioButton.AutoSize = true;
            this.manualComPortRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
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
            this.autoComPortRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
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
            this.comPortEdit.BackColor = System.Drawing.Color.White;
            this.comPortEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.comPortEdit.ForeColor = System.Drawing.Color.Navy;
            this.comPortEdit.Location = new System.Drawing.Point(10, 121);
            this.comPortEdit.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.comPortEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.comPortEdit.Name = "comPortEdit";
            this.comPortEdit.Size = new System.Drawing.Size(50, 20);
            this.comPortEdit.TabIndex = 1;
            this.comPortEdit.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.comPortEdit.ValueChanged += new System.EventHandler(this.comPortEdit_ValueChanged);
            // 
            // comPortLbl
            // 
            this.comPortLbl.AutoSize = true;
            this.comPortLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comPortLbl.ForeColor = System.Drawing.Color.White;
            this.comPortLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.comPortLbl.Location = new System.Drawing.Point(8, 105);
            this.comPortLbl.Name = "comPortLbl";
            this.comPortLbl.Size = new System.Drawing.Size(53, 13);
            this.comPortLbl.TabIndex = 10;
            this.comPortLbl.Text = "Com Port:";
            this.comPortLbl.DoubleClick += new System.EventHandler(this.comPortLbl_DoubleClick);
            // 
            // testBtn
            // 
            this.testBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("testBtn.BackgroundImage")));
            this.testBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.testBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.testBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testBtn.ForeColor = System.Drawing.Color.Indigo;
            this.testBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.testBtn.Location = new System.Drawing.Point(12, 291);
            this.testBtn.Name = "testBtn";
            this.testBtn.Size = new System.Drawing.Size(75, 27);
            this.testBtn.TabIndex = 15;
            this.testBtn.Text = "Test";
            this.testBtn.UseVisualStyleBackColor = true;
            this.testBtn.Visible = false;
            this.testBtn.Click += new System.EventHandler(this.testBtn_Click);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.BackgroundImage = myResource.buttonGradient000;
            this.mainStatusStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 478);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(929, 24);
            this.mainStatusStrip.SizingGrip = false;
            this.mainStatusStrip.TabIndex = 24;
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(512, 19);
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.Text = "StatusStatusStatus";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(400, 18);
            // 
            // jobGrid
            // 
            this.jobGrid.AllowUserToAddRows = false;
            this.jobGrid.AllowUserToDeleteRows = false;
            this.jobGrid.AllowUserToResizeColumns = false;
            this.jobGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Lavender;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.jobGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.jobGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jobGrid.BackgroundColor = System.Drawing.Color.LightGray;
            this.jobGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(120, 171, 248);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.jobGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.jobGrid.ColumnHeadersHeight = 34;
            this.jobGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.jobGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.jobColumn,
            this.sizeColumn,
            this.startTimeColumn,
            this.endTimeColumn,
            this.startPageColumn,
            this.endPageColumn,
            this.statusColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.jobGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.jobGrid.GridColor = System.Drawing.Color.DarkGray;
            this.jobGrid.Location = new System.Drawing.Point(180, 55);
            this.jobGrid.Margin = new System.Windows.Forms.Padding(0);
            this.jobGrid.Name = "jobGrid";
            this.jobGrid.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.jobGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.jobGrid.RowHeadersVisible = false;
            this.jobGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.jobGrid.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.jobGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.jobGrid.ShowCellErrors = false;
            this.jobGrid.ShowCellToolTips = false;
            this.jobGrid.ShowEditingIcon = false;
            this.jobGrid.ShowRowErrors = false;
            this.jobGrid.Size = new System.Drawing.Size(565, 371);
            this.jobGrid.TabIndex = 25;
            this.jobGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.jobGrid_CellDoubleClick);
            this.jobGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.jobGrid_MouseClick);
            // 
            // jobColumn
            // 
            this.jobColumn.Frozen = true;
            this.jobColumn.HeaderText = "Job";
            this.jobColumn.MinimumWidth = 2;
            this.jobColumn.Name = "jobColumn";
            this.jobColumn.ReadOnly = true;
            this.jobColumn.Width = 80;
            // 
            // sizeColumn
            // 
            this.sizeColumn.HeaderText = "Approx. Size";
            this.sizeColumn.MinimumWidth = 2;
            this.sizeColumn.Name = "sizeColumn";
            this.sizeColumn.ReadOnly = true;
            this.sizeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // startTimeColumn
            // 
            this.startTimeColumn.HeaderText = "Start Time";
            this.startTimeColumn.Name = "startTimeColumn";
            this.startTimeColumn.ReadOnly = true;
            this.startTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.startTimeColumn.Width = 140;
            // 
            // endTimeColumn
            // 
            this.endTimeColumn.HeaderText = "End Time";
            this.endTimeColumn.MinimumWidth = 2;
            this.endTimeColumn.Name = "endTimeColumn";
            this.endTimeColumn.ReadOnly = true;
            this.endTimeColumn.Width = 140;
            // 
            // startPageColumn
            // 
            this.startPageColumn.HeaderText = "Start Page";
            this.startPageColumn.MinimumWidth = 2;
            this.startPageColumn.Name = "startPageColumn";
            this.startPageColumn.ReadOnly = true;
            this.startPageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.startPageColumn.Width = 80;
            // 
            // endPageColumn
            // 
            this.endPageColumn.HeaderText = "End Page";
            this.endPageColumn.MinimumWidth = 2;
            this.endPageColumn.Name = "endPageColumn";
            this.endPageColumn.ReadOnly = true;
            this.endPageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.endPageColumn.Width = 80;
            // 
            // statusColumn
            // 
            this.statusColumn.HeaderText = "Status";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Width = 80;
            // 
            // getAllJobDetailsBtn
            // 
            this.getAllJobDetailsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.getAllJobDetailsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.getAllJobDetailsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.getAllJobDetailsBtn.ForeColor = System.Drawing.Color.Black;
            this.getAllJobDetailsBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.getAllJobDetailsBtn.Location = new System.Drawing.Point(10, 32);
            this.getAllJobDetailsBtn.Name = "getAllJobDetailsBtn";
            this.getAllJobDetailsBtn.Size = new System.Drawing.Size(130, 27);
            this.getAllJobDetailsBtn.TabIndex = 0;
            this.getAllJobDetailsBtn.Text = "Job Details";
            this.getAllJobDetailsBtn.UseVisualStyleBackColor = true;
            this.getAllJobDetailsBtn.Click += new System.EventHandler(this.getAllJobDetailsBtn_Click);
            this.getAllJobDetailsBtn.MouseEnter += new System.EventHandler(this.getAllJobDetailsBtn_MouseEnter);
            this.getAllJobDetailsBtn.MouseLeave += new System.EventHandler(this.getAllJobDetailsBtn_MouseLeave);
            // 
            // cancelBtn
            // 
            this.cancelBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cancelBtn.Enabled = false;
            this.cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelBtn.ForeColor = System.Drawing.Color.Black;
            this.cancelBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelBtn.Location = new System.Drawing.Point(10, 131);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(130, 27);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            this.cancelBtn.MouseEnter += new System.EventHandler(this.cancelBtn_MouseEnter);
            this.cancelBtn.MouseLeave += new System.EventHandler(this.cancelBtn_MouseLeave);
            // 
            // jobDirectoryTextBox
            // 
            this.jobDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.jobDirectoryTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.jobDirectoryTextBox.ForeColor = System.Drawing.Color.Navy;
            this.jobDirectoryTextBox.Location = new System.Drawing.Point(142, 11);
            this.jobDirectoryTextBox.Name = "jobDirectoryTextBox";
            this.jobDirectoryTextBox.ReadOnly = true;
            this.jobDirectoryTextBox.Size = new System.Drawing.Size(746, 20);
            this.jobDirectoryTextBox.TabIndex = 33;
            this.jobDirectoryTextBox.Text = "My Directory";
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.AutoSize = false;
            this.mainToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.mainToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.mainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startToolStripDropDownButton,
            this.settingsToolStripDropDownButton,
            this.helpToolStripDropDownButton});
            this.mainToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(929, 43);
            this.mainToolStrip.TabIndex = 35;
            // 
            // startToolStripDropDownButton
            // 
            this.startToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsStartMenuItem,
            this.helpStartMenuItem});
            this.startToolStripDropDownButton.Image = myResource.startIcon;
            this.startToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.startToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.startToolStripDropDownButton.Name = "startToolStripDropDownButton";
            this.startToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.startToolStripDropDownButton.Size = new System.Drawing.Size(81, 40);
            this.startToolStripDropDownButton.MouseEnter += new System.EventHandler(this.startToolStripDropDownButton_MouseEnter);
            this.startToolStripDropDownButton.MouseLeave += new System.EventHandler(this.startToolStripDropDownButton_MouseLeave);
            // 
            // settingsStartMenuItem
            // 
            this.settingsStartMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceSettingsStartMenuItem,
            this.globalSettingsStartMenuItem});
            this.settingsStartMenuItem.Image = myResource.deviceSettingsIcon;
            this.settingsStartMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.settingsStartMenuItem.Name = "settingsStartMenuItem";
            this.settingsStartMenuItem.Size = new System.Drawing.Size(128, 34);
            this.settingsStartMenuItem.Text = "Settings";
            this.settingsStartMenuItem.MouseEnter += new System.EventHandler(this.settingsStartMenuItem_MouseEnter);
            this.settingsStartMenuItem.MouseLeave += new System.EventHandler(this.settingsStartMenuItem_MouseLeave);
            // 
            // deviceSettingsStartMenuItem
            // 
            this.deviceSettingsStartMenuItem.Image = myResource.deviceSettingsIcon;
            this.deviceSettingsStartMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deviceSettingsStartMenuItem.Name = "deviceSettingsStartMenuItem";
            this.deviceSettingsStartMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.deviceSettingsStartMenuItem.Size = new System.Drawing.Size(208, 34);
            this.deviceSettingsStartMenuItem.Text = "Device Settings";
            this.deviceSettingsStartMenuItem.Click += new System.EventHandler(this.settingsStartMenuItem_Click);
            this.deviceSettingsStartMenuItem.MouseEnter += new System.EventHandler(this.deviceSettingsStartMenuItem_MouseEnter);
            this.deviceSettingsStartMenuItem.MouseLeave += new System.EventHandler(this.deviceSettingsStartMenuItem_MouseLeave);
            // 
            // globalSettingsStartMenuItem
            // 
            this.globalSettingsStartMenuItem.Image = myResource.globeSettingsIcon;
            this.globalSettingsStartMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.globalSettingsStartMenuItem.Name = "globalSettingsStartMenuItem";
            this.globalSettingsStartMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.globalSettingsStartMenuItem.Size = new System.Drawing.Size(208, 34);
            this.globalSettingsStartMenuItem.Text = "Global Settings";
            this.globalSettingsStartMenuItem.Click += new System.EventHandler(this.globalSettingsStartMenuItem_Click);
            this.globalSettingsStartMenuItem.MouseEnter += new System.EventHandler(this.globalSettingsStartMenuItem_MouseEnter);
            this.globalSettingsStartMenuItem.MouseLeave += new System.EventHandler(this.globalSettingsStartMenuItem_MouseLeave);
            // 
            // helpStartMenuItem
            // 
            this.helpStartMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.softwareHelpStartMenuItem,
            this.aboutStartMenuItem});
            this.helpStartMenuItem.Image = myResource.helpIcon;
            this.helpStartMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.helpStartMenuItem.Name = "helpStartMenuItem";
            this.helpStartMenuItem.Size = new System.Drawing.Size(128, 34);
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
            // settingsToolStripDropDownButton
            // 
            this.settingsToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.settingsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceSettingsToolStripMenuItem,
            this.globalSettingsToolStripMenuItem});
            this.settingsToolStripDropDownButton.Image = myResource.deviceSettingsIcon;
            this.settingsToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.settingsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsToolStripDropDownButton.Name = "settingsToolStripDropDownButton";
            this.settingsToolStripDropDownButton.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.settingsToolStripDropDownButton.Size = new System.Drawing.Size(61, 40);
            this.settingsToolStripDropDownButton.Text = "Settings";
            this.settingsToolStripDropDownButton.MouseEnter += new System.EventHandler(this.settingsToolStripDropDownButton_MouseEnter);
            this.settingsToolStripDropDownButton.MouseLeave += new System.EventHandler(this.settingsToolStripDropDownButton_MouseLeave);
            // 
            // deviceSettingsToolStripMenuItem
            // 
            this.deviceSettingsToolStripMenuItem.Image = myResource.deviceSettingsIcon;
            this.deviceSettingsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deviceSettingsToolStripMenuItem.Name = "deviceSettingsToolStripMenuItem";
            this.deviceSettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control)));
            this.deviceSettingsToolStripMenuItem.Size = new System.Drawing.Size(208, 34);
            this.deviceSettingsToolStripMenuItem.Text = "Device Settings";
            this.deviceSettingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripButton_Click);
            this.deviceSettingsToolStripMenuItem.MouseEnter += new System.EventHandler(this.settingsToolStripButton_MouseEnter);
            this.deviceSettingsToolStripMenuItem.MouseLeave += new System.EventHandler(this.settingsToolStripButton_MouseLeave);
            // 
            // globalSettingsToolStripMenuItem
            // 
            this.globalSettingsToolStripMenuItem.Image = myResource.globeSettingsIcon;
            this.globalSettingsToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.globalSettingsToolStripMenuItem.Name = "globalSettingsToolStripMenuItem";
            this.globalSettingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control)));
            this.globalSettingsToolStripMenuItem.Size = new System.Drawing.Size(208, 34);
            this.globalSettingsToolStripMenuItem.Text = "Global Settings";
            this.globalSettingsToolStripMenuItem.Click += new System.EventHandler(this.globalSettingsToolStripButton_Click);
            this.globalSettingsToolStripMenuItem.MouseEnter += new System.EventHandler(this.globalSettingsToolStripButton_MouseEnter);
            this.globalSettingsToolStripMenuItem.MouseLeave += new System.EventHandler(this.globalSettingsToolStripButton_MouseLeave);
            // 
            // helpToolStripDropDownButton
            // 
            this.helpToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.softwareHelpToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripDropDownButton.ForeColor = System.Drawing.Color.White;
            this.helpToolStripDropDownButton.Image = myResource.helpIcon;
            this.helpToolStripDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.helpToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripDropDownButton.Name = "helpToolStripDropDownButton";
            this.helpToolStripDropDownButton.Size = new System.Drawing.Size(41, 40);
            this.helpToolStripDropDownButton.Text = "Help";
            this.helpToolStripDropDownButton.MouseEnter += new System.EventHandler(this.helpToolStripDropDownButton_MouseEnter);
            this.helpToolStripDropDownButton.MouseLeave += new System.EventHandler(this.helpToolStripDropDownButton_MouseLeave);
            // 
            // softwareHelpToolStripMenuItem
            // 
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
            // downloadAllJobsBtn
            // 
            this.downloadAllJobsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.downloadAllJobsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.downloadAllJobsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.downloadAllJobsBtn.ForeColor = System.Drawing.Color.Black;
            this.downloadAllJobsBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.downloadAllJobsBtn.Location = new System.Drawing.Point(10, 98);
            this.downloadAllJobsBtn.Name = "downloadAllJobsBtn";
            this.downloadAllJobsBtn.Size = new System.Drawing.Size(130, 27);
            this.downloadAllJobsBtn.TabIndex = 2;
            this.downloadAllJobsBtn.Text = "Download All Jobs";
            this.downloadAllJobsBtn.UseVisualStyleBackColor = true;
            this.downloadAllJobsBtn.Click += new System.EventHandler(this.downloadAllJobsBtn_Click);
            this.downloadAllJobsBtn.MouseEnter += new System.EventHandler(this.downloadAllJobsBtn_MouseEnter);
            this.downloadAllJobsBtn.MouseLeave += new System.EventHandler(this.downloadAllJobsBtn_MouseLeave);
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
            this.openExplorerBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.openExplorerBtn.BackColor = System.Drawing.Color.Transparent;
            this.openExplorerBtn.BackgroundImage = myResource.folderButton;
            this.openExplorerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.openExplorerBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.openExplorerBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openExplorerBtn.ForeColor = System.Drawing.Color.Black;
            this.openExplorerBtn.Location = new System.Drawing.Point(894, 5);
            this.openExplorerBtn.Name = "openExplorerBtn";
            this.openExplorerBtn.Size = new System.Drawing.Size(30, 30);
            this.openExplorerBtn.TabIndex = 128;
            this.toolTip.SetToolTip(this.openExplorerBtn, "Open the specified directory");
            this.openExplorerBtn.UseVisualStyleBackColor = false;
            this.openExplorerBtn.Click += new System.EventHandler(this.openExplorerBtn_Click);
            this.openExplorerBtn.MouseEnter += new System.EventHandler(this.openExplorerBtn_MouseEnter);
            this.openExplorerBtn.MouseLeave += new System.EventHandler(this.openExplorerBtn_MouseLeave);
            // 
            // downloadSelectedJobsBtn
            // 
            this.downloadSelectedJobsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.downloadSelectedJobsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.downloadSelectedJobsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.downloadSelectedJobsBtn.ForeColor = System.Drawing.Color.Black;
            this.downloadSelectedJobsBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.downloadSelectedJobsBtn.Location = new System.Drawing.Point(10, 65);
            this.downloadSelectedJobsBtn.Name = "downloadSelectedJobsBtn";
            this.downloadSelectedJobsBtn.Size = new System.Drawing.Size(130, 27);
            this.downloadSelectedJobsBtn.TabIndex = 1;
            this.downloadSelectedJobsBtn.Text = "Download Selected";
            this.downloadSelectedJobsBtn.UseVisualStyleBackColor = true;
            this.downloadSelectedJobsBtn.Click += new System.EventHandler(this.downloadSelectedJobsBtn_Click);
            this.downloadSelectedJobsBtn.MouseEnter += new System.EventHandler(this.downloadSelectedJobsBtn_MouseEnter);
            this.downloadSelectedJobsBtn.MouseLeave += new System.EventHandler(this.downloadSelectedJobsBtn_MouseLeave);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.downloadSelectedContextStripMenuItem,
            this.getAllJobDetailsContextStripMenuItem,
            this.downloadAllJobsContextStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(169, 70);
            // 
            // downloadSelectedContextStripMenuItem
            // 
            this.downloadSelectedContextStripMenuItem.Name = "downloadSelectedContextStripMenuItem";
            this.downloadSelectedContextStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.downloadSelectedContextStripMenuItem.Text = "Extract Selected";
            this.downloadSelectedContextStripMenuItem.Click += new System.EventHandler(this.downloadSelectedContextStripMenuItem_Click);
            // 
            // getAllJobDetailsContextStripMenuItem
            // 
            this.getAllJobDetailsContextStripMenuItem.Name = "getAllJobDetailsContextStripMenuItem";
            this.getAllJobDetailsContextStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.getAllJobDetailsContextStripMenuItem.Text = "Get All Job Details";
            this.getAllJobDetailsContextStripMenuItem.Click += new System.EventHandler(this.getAllJobDetailsContextStripMenuItem_Click);
            // 
            // downloadAllJobsContextStripMenuItem
            // 
            this.downloadAllJobsContextStripMenuItem.Name = "downloadAllJobsContextStripMenuItem";
            this.downloadAllJobsContextStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.downloadAllJobsContextStripMenuItem.Text = "Extract All Jobs";
            this.downloadAllJobsContextStripMenuItem.Click += new System.EventHandler(this.downloadAllJobsContextStripMenuItem_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bottomPanel.Controls.Add(this.openExplorerBtn);
            this.bottomPanel.Controls.Add(this.dataFileDirLocationLbl);
            this.bottomPanel.Controls.Add(this.jobDirectoryTextBox);
            this.bottomPanel.Location = new System.Drawing.Point(0, 436);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(929, 43);
            this.bottomPanel.TabIndex = 39;
            // 
            // dataFileDirLocationLbl
            // 
            this.dataFileDirLocationLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataFileDirLocationLbl.AutoSize = true;
            this.dataFileDirLocationLbl.BackColor = System.Drawing.Color.Transparent;
            this.dataFileDirLocationLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataFileDirLocationLbl.ForeColor = System.Drawing.Color.White;
            this.dataFileDirLocationLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dataFileDirLocationLbl.Location = new System.Drawing.Point(9, 18);
            this.dataFileDirLocationLbl.Name = "dataFileDirLocationLbl";
            this.dataFileDirLocationLbl.Size = new System.Drawing.Size(117, 13);
            this.dataFileDirLocationLbl.TabIndex = 35;
            this.dataFileDirLocationLbl.Text = "Data File Directory:";
            // 
            // leftPanel
            // 
            this.leftPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.leftPanel.BackColor = System.Drawing.Color.Transparent;
            this.leftPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.leftPanel.Controls.Add(this.controlsGroupBox);
            this.leftPanel.Controls.Add(this.communicationGroupBox);
            this.leftPanel.Location = new System.Drawing.Point(0, 43);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(175, 392);
            this.leftPanel.TabIndex = 40;
            // 
            // controlsGroupBox
            // 
            this.controlsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.controlsGroupBox.Controls.Add(this.getAllJobDetailsBtn);
            this.controlsGroupBox.Controls.Add(this.downloadAllJobsBtn);
            this.controlsGroupBox.Controls.Add(this.cancelBtn);
            this.controlsGroupBox.Controls.Add(this.downloadSelectedJobsBtn);
            this.controlsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.controlsGroupBox.ForeColor = System.Drawing.Color.White;
            this.controlsGroupBox.Location = new System.Drawing.Point(12, 201);
            this.controlsGroupBox.Name = "controlsGroupBox";
            this.controlsGroupBox.Size = new System.Drawing.Size(150, 175);
            this.controlsGroupBox.TabIndex = 1;
            this.controlsGroupBox.TabStop = false;
            this.controlsGroupBox.Text = "Controls";
            // 
            // rightPanel
            // 
            this.rightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rightPanel.BackColor = System.Drawing.Color.Transparent;
            this.rightPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rightPanel.Controls.Add(this.deviceInformationGroupBox);
            this.rightPanel.Controls.Add(this.testBtn);
            this.rightPanel.Location = new System.Drawing.Point(753, 43);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(175, 392);
            this.rightPanel.TabIndex = 41;
            // 
            // deviceInformationGroupBox
            // 
            this.deviceInformationGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.deviceInformationGroupBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.deviceInformationGroupBox.Controls.Add(this.baudRatePanel);
            this.deviceInformationGroupBox.Controls.Add(this.baudRateLbl);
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
            this.deviceInformationGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceInformationGroupBox.ForeColor = System.Drawing.Color.White;
            this.deviceInformationGroupBox.Location = new System.Drawing.Point(12, 10);
            this.deviceInformationGroupBox.Name = "deviceInformationGroupBox";
            this.deviceInformationGroupBox.Size = new System.Drawing.Size(150, 275);
            this.deviceInformationGroupBox.TabIndex = 2;
            this.deviceInformationGroupBox.TabStop = false;
            this.deviceInformationGroupBox.Text = "Device Information";
            // 
            // baudRatePanel
            // 
            this.baudRatePanel.BackColor = System.Drawing.Color.Black;
            this.baudRatePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("baudRatePanel.BackgroundImage")));
            this.baudRatePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.baudRatePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.baudRatePanel.Controls.Add(this.baudRateLbl2);
            this.baudRatePanel.Location = new System.Drawing.Point(10, 246);
            this.baudRatePanel.Name = "baudRatePanel";
            this.baudRatePanel.Size = new System.Drawing.Size(130, 20);
            this.baudRatePanel.TabIndex = 118;
            // 
            // baudRateLbl2
            // 
            this.baudRateLbl2.AutoSize = true;
            this.baudRateLbl2.BackColor = System.Drawing.Color.Transparent;
            this.baudRateLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baudRateLbl2.ForeColor = System.Drawing.Color.Aqua;
            this.baudRateLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baudRateLbl2.Location = new System.Drawing.Point(1, 3);
            this.baudRateLbl2.Name = "baudRateLbl2";
            this.baudRateLbl2.Size = new System.Drawing.Size(67, 13);
            this.baudRateLbl2.TabIndex = 96;
            this.baudRateLbl2.Text = "Baud Rate";
            // 
            // baudRateLbl
            // 
            this.baudRateLbl.AutoSize = true;
            this.baudRateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.baudRateLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.baudRateLbl.Location = new System.Drawing.Point(7, 230);
            this.baudRateLbl.Name = "baudRateLbl";
            this.baudRateLbl.Size = new System.Drawing.Size(61, 13);
            this.baudRateLbl.TabIndex = 117;
            this.baudRateLbl.Text = "Baud Rate:";
            // 
            // firmwareDatePanel
            // 
            this.firmwareDatePanel.BackColor = System.Drawing.Color.Black;
            this.firmwareDatePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("firmwareDatePanel.BackgroundImage")));
            this.firmwareDatePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.firmwareDatePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.firmwareDatePanel.Controls.Add(this.firmwareDateLbl2);
            this.firmwareDatePanel.Location = new System.Drawing.Point(10, 204);
            this.firmwareDatePanel.Name = "firmwareDatePanel";
            this.firmwareDatePanel.Size = new System.Drawing.Size(130, 20);
            this.firmwareDatePanel.TabIndex = 116;
            // 
            // firmwareDateLbl2
            // 
            this.firmwareDateLbl2.AutoSize = true;
            this.firmwareDateLbl2.BackColor = System.Drawing.Color.Transparent;
            this.firmwareDateLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwareDateLbl2.ForeColor = System.Drawing.Color.Aqua;
            this.firmwareDateLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.firmwareDateLbl2.Location = new System.Drawing.Point(1, 3);
            this.firmwareDateLbl2.Name = "firmwareDateLbl2";
            this.firmwareDateLbl2.Size = new System.Drawing.Size(88, 13);
            this.firmwareDateLbl2.TabIndex = 96;
            this.firmwareDateLbl2.Text = "Firmware Date";
            // 
            // serialNumberLbl
            // 
            this.serialNumberLbl.AutoSize = true;
            this.serialNumberLbl.BackColor = System.Drawing.Color.Transparent;
            this.serialNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.serialNumberLbl.Location = new System.Drawing.Point(7, 71);
            this.serialNumberLbl.Name = "serialNumberLbl";
            this.serialNumberLbl.Size = new System.Drawing.Size(76, 13);
            this.serialNumberLbl.TabIndex = 109;
            this.serialNumberLbl.Text = "Serial Number:";
            // 
            // firmwareDateLbl
            // 
            this.firmwareDateLbl.AutoSize = true;
            this.firmwareDateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firmwareDateLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.firmwareDateLbl.Location = new System.Drawing.Point(7, 188);
            this.firmwareDateLbl.Name = "firmwareDateLbl";
            this.firmwareDateLbl.Size = new System.Drawing.Size(78, 13);
            this.firmwareDateLbl.TabIndex = 115;
            this.firmwareDateLbl.Text = "Firmware Date:";
            // 
            // deviceTypePanel
            // 
            this.deviceTypePanel.BackColor = System.Drawing.Color.Black;
            this.deviceTypePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceTypePanel.BackgroundImage")));
            this.deviceTypePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.deviceTypePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.deviceTypePanel.Controls.Add(this.deviceTypeLbl2);
            this.deviceTypePanel.Location = new System.Drawing.Point(10, 48);
            this.deviceTypePanel.Name = "deviceTypePanel";
            this.deviceTypePanel.Size = new System.Drawing.Size(130, 20);
            this.deviceTypePanel.TabIndex = 113;
            // 
            // deviceTypeLbl2
            // 
            this.deviceTypeLbl2.AutoSize = true;
            this.deviceTypeLbl2.BackColor = System.Drawing.Color.Transparent;
            this.deviceTypeLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceTypeLbl2.ForeColor = System.Drawing.Color.Aqua;
            this.deviceTypeLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceTypeLbl2.Location = new System.Drawing.Point(1, 3);
            this.deviceTypeLbl2.Name = "deviceTypeLbl2";
            this.deviceTypeLbl2.Size = new System.Drawing.Size(79, 13);
            this.deviceTypeLbl2.TabIndex = 96;
            this.deviceTypeLbl2.Text = "Device Type";
            // 
            // deviceIDLbl
            // 
            this.deviceIDLbl.AutoSize = true;
            this.deviceIDLbl.BackColor = System.Drawing.Color.Transparent;
            this.deviceIDLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceIDLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceIDLbl.Location = new System.Drawing.Point(7, 110);
            this.deviceIDLbl.Name = "deviceIDLbl";
            this.deviceIDLbl.Size = new System.Drawing.Size(58, 13);
            this.deviceIDLbl.TabIndex = 109;
            this.deviceIDLbl.Text = "Device ID:";
            // 
            // serialNumberPanel
            // 
            this.serialNumberPanel.BackColor = System.Drawing.Color.Black;
            this.serialNumberPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("serialNumberPanel.BackgroundImage")));
            this.serialNumberPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.serialNumberPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serialNumberPanel.Controls.Add(this.serialNumberLbl2);
            this.serialNumberPanel.Location = new System.Drawing.Point(10, 87);
            this.serialNumberPanel.Name = "serialNumberPanel";
            this.serialNumberPanel.Size = new System.Drawing.Size(130, 20);
            this.serialNumberPanel.TabIndex = 114;
            // 
            // serialNumberLbl2
            // 
            this.serialNumberLbl2.AutoSize = true;
            this.serialNumberLbl2.BackColor = System.Drawing.Color.Transparent;
            this.serialNumberLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialNumberLbl2.ForeColor = System.Drawing.Color.Aqua;
            this.serialNumberLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.serialNumberLbl2.Location = new System.Drawing.Point(1, 3);
            this.serialNumberLbl2.Name = "serialNumberLbl2";
            this.serialNumberLbl2.Size = new System.Drawing.Size(86, 13);
            this.serialNumberLbl2.TabIndex = 96;
            this.serialNumberLbl2.Text = "Serial Number";
            // 
            // modelPanel
            // 
            this.modelPanel.BackColor = System.Drawing.Color.Black;
            this.modelPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("modelPanel.BackgroundImage")));
            this.modelPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.modelPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.modelPanel.Controls.Add(this.modelLbl2);
            this.modelPanel.Location = new System.Drawing.Point(10, 165);
            this.modelPanel.Name = "modelPanel";
            this.modelPanel.Size = new System.Drawing.Size(130, 20);
            this.modelPanel.TabIndex = 113;
            // 
            // modelLbl2
            // 
            this.modelLbl2.AutoSize = true;
            this.modelLbl2.BackColor = System.Drawing.Color.Transparent;
            this.modelLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelLbl2.ForeColor = System.Drawing.Color.Aqua;
            this.modelLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.modelLbl2.Location = new System.Drawing.Point(1, 3);
            this.modelLbl2.Name = "modelLbl2";
            this.modelLbl2.Size = new System.Drawing.Size(41, 13);
            this.modelLbl2.TabIndex = 96;
            this.modelLbl2.Text = "Model";
            // 
            // deviceTypeLbl
            // 
            this.deviceTypeLbl.AutoSize = true;
            this.deviceTypeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceTypeLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceTypeLbl.Location = new System.Drawing.Point(7, 32);
            this.deviceTypeLbl.Name = "deviceTypeLbl";
            this.deviceTypeLbl.Size = new System.Drawing.Size(44, 13);
            this.deviceTypeLbl.TabIndex = 112;
            this.deviceTypeLbl.Text = "Device:";
            // 
            // deviceIDPanel
            // 
            this.deviceIDPanel.BackColor = System.Drawing.Color.Black;
            this.deviceIDPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceIDPanel.BackgroundImage")));
            this.deviceIDPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.deviceIDPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.deviceIDPanel.Controls.Add(this.deviceIDLbl2);
            this.deviceIDPanel.Location = new System.Drawing.Point(10, 126);
            this.deviceIDPanel.Name = "deviceIDPanel";
            this.deviceIDPanel.Size = new System.Drawing.Size(130, 20);
            this.deviceIDPanel.TabIndex = 114;
            // 
            // deviceIDLbl2
            // 
            this.deviceIDLbl2.AutoSize = true;
            this.deviceIDLbl2.BackColor = System.Drawing.Color.Transparent;
            this.deviceIDLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceIDLbl2.ForeColor = System.Drawing.Color.Aqua;
            this.deviceIDLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceIDLbl2.Location = new System.Drawing.Point(1, 3);
            this.deviceIDLbl2.Name = "deviceIDLbl2";
            this.deviceIDLbl2.Size = new System.Drawing.Size(64, 13);
            this.deviceIDLbl2.TabIndex = 96;
            this.deviceIDLbl2.Text = "Device ID";
            // 
            // modelLbl
            // 
            this.modelLbl.AutoSize = true;
            this.modelLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modelLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.modelLbl.Location = new System.Drawing.Point(7, 149);
            this.modelLbl.Name = "modelLbl";
            this.modelLbl.Size = new System.Drawing.Size(39, 13);
            this.modelLbl.TabIndex = 112;
            this.modelLbl.Text = "Model:";
            // 
            // memoryModuleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(929, 502);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.leftPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.jobGrid);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(945, 365);
            this.Name = "memoryModuleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "memoryModuleForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.memoryModuleForm_FormClosing);
            this.Load += new System.EventHandler(this.memoryModuleForm_Load);
            this.communicationGroupBox.ResumeLayout(false);
            this.communicationGroupBox.PerformLayout();
            this.comPortDetectGroupBox.ResumeLayout(false);
            this.comPortDetectGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comPortEdit)).EndInit();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jobGrid)).EndInit();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.leftPanel.ResumeLayout(false);
            this.controlsGroupBox.ResumeLayout(false);
            this.rightPanel.ResumeLayout(false);
            this.deviceInformationGroupBox.ResumeLayout(false);
            this.deviceInformationGroupBox.PerformLayout();
            this.baudRatePanel.ResumeLayout(false);
            this.baudRatePanel.PerformLayout();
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
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.GroupBox communicationGroupBox;
        private System.Windows.Forms.Button testBtn;
        private System.Windows.Forms.Button connectBtn;
        private System.Windows.Forms.GroupBox comPortDetectGroupBox;
        private System.Windows.Forms.RadioButton manualComPortRadioButton;
        private System.Windows.Forms.RadioButton autoComPortRadioButton;
        public System.Windows.Forms.NumericUpDown comPortEdit;
        private System.Windows.Forms.Label comPortLbl;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.Button getAllJobDetailsBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.Button downloadAllJobsBtn;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox jobDirectoryTextBox;
        private System.Windows.Forms.Button downloadSelectedJobsBtn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem downloadSelectedContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadAllJobsContextStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getAllJobDetailsContextStripMenuItem;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel leftPanel;
        private System.Windows.Forms.Panel rightPanel;
        private System.Windows.Forms.GroupBox controlsGroupBox;
        private System.Windows.Forms.Label dataFileDirLocationLbl;
        public System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.GroupBox deviceInformationGroupBox;
        private System.Windows.Forms.Panel firmwareDatePanel;
        private System.Windows.Forms.Label firmwareDateLbl2;
        private System.Windows.Forms.Label serialNumberLbl;
        private System.Windows.Forms.Label firmwareDateLbl;
        private System.Windows.Forms.Panel deviceTypePanel;
        private System.Windows.Forms.Label deviceTypeLbl2;
        private System.Windows.Forms.Label deviceIDLbl;
        private System.Windows.Forms.Panel serialNumberPanel;
        private System.Windows.Forms.Label serialNumberLbl2;
        private System.Windows.Forms.Panel modelPanel;
        private System.Windows.Forms.Label modelLbl2;
        private System.Windows.Forms.Label deviceTypeLbl;
        private System.Windows.Forms.Panel deviceIDPanel;
        private System.Windows.Forms.Label deviceIDLbl2;
        private System.Windows.Forms.Label modelLbl;
        private System.Windows.Forms.Panel baudRatePanel;
        private System.Windows.Forms.Label baudRateLbl2;
        private System.Windows.Forms.Label baudRateLbl;
        private System.Windows.Forms.ToolStripDropDownButton helpToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton startToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem settingsStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softwareHelpStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem softwareHelpToolStripMenuItem;
        private System.Windows.Forms.Button openExplorerBtn;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.DataGridView jobGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sizeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startPageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endPageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn statusColumn;
        private System.Windows.Forms.ToolStripDropDownButton settingsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem deviceSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem globalSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceSettingsStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem globalSettingsStartMenuItem;
    }
}
