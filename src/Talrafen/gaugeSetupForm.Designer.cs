namespace Talrafen
{
	partial class gaugeSetupForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gaugeSetupForm));
			this.deviceTabControl = new System.Windows.Forms.TabControl();
			this.informationTabPage = new System.Windows.Forms.TabPage();
			this.deviceInfoPanel = new System.Windows.Forms.Panel();
			this.firmwareDateLbl2 = new System.Windows.Forms.Label();
			this.firmwareDateLbl = new System.Windows.Forms.Label();
			this.toolTypeLbl2 = new System.Windows.Forms.Label();
			this.toolTypeLbl = new System.Windows.Forms.Label();
			this.nameLbl2 = new System.Windows.Forms.Label();
			this.nameLbl = new System.Windows.Forms.Label();
			this.serialNumberLbl2 = new System.Windows.Forms.Label();
			this.serialNumberLbl = new System.Windows.Forms.Label();
			this.statusTabPage = new System.Windows.Forms.TabPage();
			this.resetErrorCounterBtn = new System.Windows.Forms.Button();
			this.detailsLbl = new System.Windows.Forms.Label();
			this.statusDetailsTextBox = new System.Windows.Forms.RichTextBox();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.statusLbl2 = new System.Windows.Forms.Label();
			this.statusLbl1 = new System.Windows.Forms.Label();
			this.calibrationsTabPage = new System.Windows.Forms.TabPage();
			this.exportCalibrationBtn = new System.Windows.Forms.Button();
			this.importCalibrationBtn = new System.Windows.Forms.Button();
			this.calibrationInfoRichTextBox = new System.Windows.Forms.RichTextBox();
			this.deviceTabControl.SuspendLayout();
			this.informationTabPage.SuspendLayout();
			this.deviceInfoPanel.SuspendLayout();
			this.statusTabPage.SuspendLayout();
			this.statusPanel.SuspendLayout();
			this.calibrationsTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// deviceTabControl
			// 
			this.deviceTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.deviceTabControl.Controls.Add(this.informationTabPage);
			this.deviceTabControl.Controls.Add(this.statusTabPage);
			this.deviceTabControl.Controls.Add(this.calibrationsTabPage);
			this.deviceTabControl.Location = new System.Drawing.Point(15, 13);
			this.deviceTabControl.Name = "deviceTabControl";
			this.deviceTabControl.SelectedIndex = 0;
			this.deviceTabControl.Size = new System.Drawing.Size(335, 317);
			this.deviceTabControl.TabIndex = 0;
			// 
			// informationTabPage
			// 
			this.informationTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.informationTabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.informationTabPage.Controls.Add(this.deviceInfoPanel);
			this.informationTabPage.Location = new System.Drawing.Point(4, 22);
			this.informationTabPage.Name = "informationTabPage";
			this.informationTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.informationTabPage.Size = new System.Drawing.Size(327, 291);
			this.informationTabPage.TabIndex = 3;
			this.informationTabPage.Text = "Information";
			// 
			// deviceInfoPanel
			// 
			this.deviceInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.deviceInfoPanel.BackColor = System.Drawing.Color.Black;
			this.deviceInfoPanel.BackgroundImage = myResource.blackGradient;
			this.deviceInfoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.deviceInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.deviceInfoPanel.Controls.Add(this.firmwareDateLbl2);
			this.deviceInfoPanel.Controls.Add(this.firmwareDateLbl);
			this.deviceInfoPanel.Controls.Add(this.toolTypeLbl2);
			this.deviceInfoPanel.Controls.Add(this.toolTypeLbl);
			this.deviceInfoPanel.Controls.Add(this.nameLbl2);
			this.deviceInfoPanel.Controls.Add(this.nameLbl);
			this.deviceInfoPanel.Controls.Add(this.serialNumberLbl2);
			this.deviceInfoPanel.Controls.Add(this.serialNumberLbl);
			this.deviceInfoPanel.Location = new System.Drawing.Point(6, 6);
			this.deviceInfoPanel.Name = "deviceInfoPanel";
			this.deviceInfoPanel.Size = new System.Drawing.Size(315, 293);
			this.deviceInfoPanel.TabIndex = 7;
			// 
			// firmwareDateLbl2
			// 
			this.firmwareDateLbl2.AutoSize = true;
			this.firmwareDateLbl2.BackColor = System.Drawing.Color.Transparent;
			this.firmwareDateLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.firmwareDateLbl2.ForeColor = System.Drawing.Color.Lime;
			this.firmwareDateLbl2.Location = new System.Drawing.Point(9, 147);
			this.firmwareDateLbl2.Name = "firmwareDateLbl2";
			this.firmwareDateLbl2.Size = new System.Drawing.Size(77, 13);
			this.firmwareDateLbl2.TabIndex = 21;
			this.firmwareDateLbl2.Text = "yyyy/MM/dd";
			// 
			// firmwareDateLbl
			// 
			this.firmwareDateLbl.AutoSize = true;
			this.firmwareDateLbl.BackColor = System.Drawing.Color.Transparent;
			this.firmwareDateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.firmwareDateLbl.ForeColor = System.Drawing.Color.Green;
			this.firmwareDateLbl.Location = new System.Drawing.Point(9, 129);
			this.firmwareDateLbl.Name = "firmwareDateLbl";
			this.firmwareDateLbl.Size = new System.Drawing.Size(92, 13);
			this.firmwareDateLbl.TabIndex = 20;
			this.firmwareDateLbl.Text = "Firmware Date:";
			// 
			// toolTypeLbl2
			// 
			this.toolTypeLbl2.AutoSize = true;
			this.toolTypeLbl2.BackColor = System.Drawing.Color.Transparent;
			this.toolTypeLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolTypeLbl2.ForeColor = System.Drawing.Color.Lime;
			this.toolTypeLbl2.Location = new System.Drawing.Point(9, 107);
			this.toolTypeLbl2.Name = "toolTypeLbl2";
			this.toolTypeLbl2.Size = new System.Drawing.Size(84, 13);
			this.toolTypeLbl2.TabIndex = 19;
			this.toolTypeLbl2.Text = "My Tool Type";
			// 
			// toolTypeLbl
			// 
			this.toolTypeLbl.AutoSize = true;
			this.toolTypeLbl.BackColor = System.Drawing.Color.Transparent;
			this.toolTypeLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.toolTypeLbl.ForeColor = System.Drawing.Color.Green;
			this.toolTypeLbl.Location = new System.Drawing.Point(9, 89);
			this.toolTypeLbl.Name = "toolTypeLbl";
			this.toolTypeLbl.Size = new System.Drawing.Size(68, 13);
			this.toolTypeLbl.TabIndex = 18;
			this.toolTypeLbl.Text = "Tool Type:";
			// 
			// nameLbl2
			// 
			this.nameLbl2.AutoSize = true;
			this.nameLbl2.BackColor = System.Drawing.Color.Transparent;
			this.nameLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.nameLbl2.ForeColor = System.Drawing.Color.Lime;
			this.nameLbl2.Location = new System.Drawing.Point(9, 67);
			this.nameLbl2.Name = "nameLbl2";
			this.nameLbl2.Size = new System.Drawing.Size(59, 13);
			this.nameLbl2.TabIndex = 17;
			this.nameLbl2.Text = "My Name";
			// 
			// nameLbl
			// 
			this.nameLbl.AutoSize = true;
			this.nameLbl.BackColor = System.Drawing.Color.Transparent;
			this.nameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.nameLbl.ForeColor = System.Drawing.Color.Green;
			this.nameLbl.Location = new System.Drawing.Point(9, 49);
			this.nameLbl.Name = "nameLbl";
			this.nameLbl.Size = new System.Drawing.Size(43, 13);
			this.nameLbl.TabIndex = 16;
			this.nameLbl.Text = "Name:";
			// 
			// serialNumberLbl2
			// 
			this.serialNumberLbl2.AutoSize = true;
			this.serialNumberLbl2.BackColor = System.Drawing.Color.Transparent;
			this.serialNumberLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.serialNumberLbl2.ForeColor = System.Drawing.Color.Lime;
			this.serialNumberLbl2.Location = new System.Drawing.Point(9, 27);
			this.serialNumberLbl2.Name = "serialNumberLbl2";
			this.serialNumberLbl2.Size = new System.Drawing.Size(77, 13);
			this.serialNumberLbl2.TabIndex = 15;
			this.serialNumberLbl2.Text = "4294967295";
			// 
			// serialNumberLbl
			// 
			this.serialNumberLbl.AutoSize = true;
			this.serialNumberLbl.BackColor = System.Drawing.Color.Transparent;
			this.serialNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.serialNumberLbl.ForeColor = System.Drawing.Color.Green;
			this.serialNumberLbl.Location = new System.Drawing.Point(9, 9);
			this.serialNumberLbl.Name = "serialNumberLbl";
			this.serialNumberLbl.Size = new System.Drawing.Size(90, 13);
			this.serialNumberLbl.TabIndex = 11;
			this.serialNumberLbl.Text = "Serial Number:";
			// 
			// statusTabPage
			// 
			this.statusTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.statusTabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.statusTabPage.Controls.Add(this.resetErrorCounterBtn);
			this.statusTabPage.Controls.Add(this.detailsLbl);
			this.statusTabPage.Controls.Add(this.statusDetailsTextBox);
			this.statusTabPage.Controls.Add(this.statusPanel);
			this.statusTabPage.Controls.Add(this.statusLbl1);
			this.statusTabPage.Location = new System.Drawing.Point(4, 22);
			this.statusTabPage.Name = "statusTabPage";
			this.statusTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.statusTabPage.Size = new System.Drawing.Size(327, 291);
			this.statusTabPage.TabIndex = 2;
			this.statusTabPage.Text = "Status";
			// 
			// resetErrorCounterBtn
			// 
			this.resetErrorCounterBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.resetErrorCounterBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.resetErrorCounterBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.resetErrorCounterBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.resetErrorCounterBtn.ForeColor = System.Drawing.Color.Black;
			this.resetErrorCounterBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.resetErrorCounterBtn.Location = new System.Drawing.Point(17, 253);
			this.resetErrorCounterBtn.Name = "resetErrorCounterBtn";
			this.resetErrorCounterBtn.Size = new System.Drawing.Size(100, 27);
			this.resetErrorCounterBtn.TabIndex = 1;
			this.resetErrorCounterBtn.Text = "Reset Status";
			this.resetErrorCounterBtn.UseVisualStyleBackColor = true;
			this.resetErrorCounterBtn.Click += new System.EventHandler(this.clearErrorCounterBtn_Click);
			this.resetErrorCounterBtn.MouseEnter += new System.EventHandler(this.resetErrorCounterBtn_MouseEnter);
			this.resetErrorCounterBtn.MouseLeave += new System.EventHandler(this.resetErrorCounterBtn_MouseLeave);
			// 
			// detailsLbl
			// 
			this.detailsLbl.AutoSize = true;
			this.detailsLbl.BackColor = System.Drawing.Color.Transparent;
			this.detailsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.detailsLbl.ForeColor = System.Drawing.Color.Black;
			this.detailsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.detailsLbl.Location = new System.Drawing.Point(14, 52);
			this.detailsLbl.Name = "detailsLbl";
			this.detailsLbl.Size = new System.Drawing.Size(42, 13);
			this.detailsLbl.TabIndex = 44;
			this.detailsLbl.Text = "Details:";
			// 
			// statusDetailsTextBox
			// 
			this.statusDetailsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.statusDetailsTextBox.BackColor = System.Drawing.Color.White;
			this.statusDetailsTextBox.ForeColor = System.Drawing.Color.Black;
			this.statusDetailsTextBox.Location = new System.Drawing.Point(17, 68);
			this.statusDetailsTextBox.Name = "statusDetailsTextBox";
			this.statusDetailsTextBox.ReadOnly = true;
			this.statusDetailsTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.statusDetailsTextBox.Size = new System.Drawing.Size(290, 179);
			this.statusDetailsTextBox.TabIndex = 0;
			this.statusDetailsTextBox.Text = "Texty Text";
			// 
			// statusPanel
			// 
			this.statusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.statusPanel.BackColor = System.Drawing.Color.Transparent;
			this.statusPanel.BackgroundImage = myResource.greenGradient;
			this.statusPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.statusPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.statusPanel.Controls.Add(this.statusLbl2);
			this.statusPanel.Location = new System.Drawing.Point(17, 28);
			this.statusPanel.Name = "statusPanel";
			this.statusPanel.Size = new System.Drawing.Size(290, 21);
			this.statusPanel.TabIndex = 42;
			// 
			// statusLbl2
			// 
			this.statusLbl2.AutoSize = true;
			this.statusLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.statusLbl2.ForeColor = System.Drawing.Color.Lime;
			this.statusLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.statusLbl2.Location = new System.Drawing.Point(2, 1);
			this.statusLbl2.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.statusLbl2.Name = "statusLbl2";
			this.statusLbl2.Size = new System.Drawing.Size(24, 13);
			this.statusLbl2.TabIndex = 6;
			this.statusLbl2.Text = "OK";
			// 
			// statusLbl1
			// 
			this.statusLbl1.AutoSize = true;
			this.statusLbl1.BackColor = System.Drawing.Color.Transparent;
			this.statusLbl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusLbl1.ForeColor = System.Drawing.Color.Black;
			this.statusLbl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.statusLbl1.Location = new System.Drawing.Point(14, 12);
			this.statusLbl1.Name = "statusLbl1";
			this.statusLbl1.Size = new System.Drawing.Size(40, 13);
			this.statusLbl1.TabIndex = 15;
			this.statusLbl1.Text = "Status:";
			// 
			// calibrationsTabPage
			// 
			this.calibrationsTabPage.BackColor = System.Drawing.SystemColors.Control;
			this.calibrationsTabPage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.calibrationsTabPage.Controls.Add(this.exportCalibrationBtn);
			this.calibrationsTabPage.Controls.Add(this.importCalibrationBtn);
			this.calibrationsTabPage.Controls.Add(this.calibrationInfoRichTextBox);
			this.calibrationsTabPage.ForeColor = System.Drawing.Color.Black;
			this.calibrationsTabPage.Location = new System.Drawing.Point(4, 22);
			this.calibrationsTabPage.Name = "calibrationsTabPage";
			this.calibrationsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.calibrationsTabPage.Size = new System.Drawing.Size(327, 291);
			this.calibrationsTabPage.TabIndex = 0;
			this.calibrationsTabPage.Text = "Calibrations";
			// 
			// exportCalibrationBtn
			// 
			this.exportCalibrationBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.exportCalibrationBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.exportCalibrationBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.exportCalibrationBtn.ForeColor = System.Drawing.Color.Black;
			this.exportCalibrationBtn.Location = new System.Drawing.Point(12, 12);
			this.exportCalibrationBtn.Name = "exportCalibrationBtn";
			this.exportCalibrationBtn.Size = new System.Drawing.Size(100, 27);
			this.exportCalibrationBtn.TabIndex = 0;
			this.exportCalibrationBtn.Text = "Export";
			this.exportCalibrationBtn.UseVisualStyleBackColor = true;
			this.exportCalibrationBtn.Click += new System.EventHandler(this.getCalBtn_Click);
			this.exportCalibrationBtn.MouseEnter += new System.EventHandler(this.getCalBtn_MouseEnter);
			this.exportCalibrationBtn.MouseLeave += new System.EventHandler(this.getCalBtn_MouseLeave);
			// 
			// importCalibrationBtn
			// 
			this.importCalibrationBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.importCalibrationBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.importCalibrationBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.importCalibrationBtn.ForeColor = System.Drawing.Color.Black;
			this.importCalibrationBtn.Location = new System.Drawing.Point(118, 12);
			this.importCalibrationBtn.Name = "importCalibrationBtn";
			this.importCalibrationBtn.Size = new System.Drawing.Size(100, 27);
			this.importCalibrationBtn.TabIndex = 1;
			this.importCalibrationBtn.Text = "Import";
			this.importCalibrationBtn.UseVisualStyleBackColor = true;
			this.importCalibrationBtn.Click += new System.EventHandler(this.saveCalBtn_Click);
			this.importCalibrationBtn.MouseEnter += new System.EventHandler(this.saveCalBtn_MouseEnter);
			this.importCalibrationBtn.MouseLeave += new System.EventHandler(this.saveCalBtn_MouseLeave);
			// 
			// calibrationInfoRichTextBox
			// 
			this.calibrationInfoRichTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.calibrationInfoRichTextBox.BackColor = System.Drawing.Color.Black;
			this.calibrationInfoRichTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.calibrationInfoRichTextBox.ForeColor = System.Drawing.Color.Lime;
			this.calibrationInfoRichTextBox.Location = new System.Drawing.Point(12, 45);
			this.calibrationInfoRichTextBox.Name = "calibrationInfoRichTextBox";
			this.calibrationInfoRichTextBox.ReadOnly = true;
			this.calibrationInfoRichTextBox.Size = new System.Drawing.Size(303, 231);
			this.calibrationInfoRichTextBox.TabIndex = 2;
			this.calibrationInfoRichTextBox.Text = "Hi\n";
			// 
			// gaugeSetupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(364, 342);
			this.Controls.Add(this.deviceTabControl);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "gaugeSetupForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "gaugeSetupForm";
			this.Load += new System.EventHandler(this.gaugeInfoForm_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gaugeInfoForm_KeyPress);
			this.deviceTabControl.ResumeLayout(false);
			this.informationTabPage.ResumeLayout(false);
			this.deviceInfoPanel.ResumeLayout(false);
			this.deviceInfoPanel.PerformLayout();
			this.statusTabPage.ResumeLayout(false);
			this.statusTabPage.PerformLayout();
			this.statusPanel.ResumeLayout(false);
			this.statusPanel.PerformLayout();
			this.calibrationsTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		public System.Windows.Forms.TabControl deviceTabControl;
		private System.Windows.Forms.TabPage calibrationsTabPage;
		private System.Windows.Forms.Button exportCalibrationBtn;
		private System.Windows.Forms.Button importCalibrationBtn;
		private System.Windows.Forms.TabPage statusTabPage;
		private System.Windows.Forms.Label statusLbl1;
		private System.Windows.Forms.Panel statusPanel;
		private System.Windows.Forms.Label statusLbl2;
		private System.Windows.Forms.RichTextBox statusDetailsTextBox;
		private System.Windows.Forms.Label detailsLbl;
		private System.Windows.Forms.Button resetErrorCounterBtn;
		private System.Windows.Forms.TabPage informationTabPage;
		private System.Windows.Forms.Panel deviceInfoPanel;
		private System.Windows.Forms.Label firmwareDateLbl2;
		private System.Windows.Forms.Label firmwareDateLbl;
		private System.Windows.Forms.Label toolTypeLbl2;
		private System.Windows.Forms.Label toolTypeLbl;
		private System.Windows.Forms.Label nameLbl2;
		private System.Windows.Forms.Label nameLbl;
		private System.Windows.Forms.Label serialNumberLbl2;
		private System.Windows.Forms.Label serialNumberLbl;
		private System.Windows.Forms.RichTextBox calibrationInfoRichTextBox;
	}
}
