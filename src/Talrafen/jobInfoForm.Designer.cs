namespace Talrafen {
    public partial class jobInfoForm {
        private System.Windows.Forms.Button jobDetailsBtn;
        private System.Windows.Forms.Button downloadBtn;
        private System.Windows.Forms.Panel deviceInfoPanel;
        private System.Windows.Forms.Label startDateLbl;
        private System.Windows.Forms.Label startDateLbl2;
        private System.Windows.Forms.Label endDateLbl;
        private System.Windows.Forms.Label jobNumberlLbl2;
        private System.Windows.Forms.Label jobNumberLbl;
        public System.Windows.Forms.Label endDateLbl2;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.PictureBox statusPictureBox;
        public System.Windows.Forms.Label statusLbl2;
        private System.Windows.Forms.Label statusLbl;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(jobInfoForm));
            this.jobDetailsBtn = new System.Windows.Forms.Button();
            this.downloadBtn = new System.Windows.Forms.Button();
            this.deviceInfoPanel = new System.Windows.Forms.Panel();
            this.statusLbl2 = new System.Windows.Forms.Label();
            this.statusLbl = new System.Windows.Forms.Label();
            this.startDateLbl = new System.Windows.Forms.Label();
            this.startDateLbl2 = new System.Windows.Forms.Label();
            this.endDateLbl2 = new System.Windows.Forms.Label();
            this.endDateLbl = new System.Windows.Forms.Label();
            this.jobNumberlLbl2 = new System.Windows.Forms.Label();
            this.jobNumberLbl = new System.Windows.Forms.Label();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.statusPictureBox = new System.Windows.Forms.PictureBox();
            this.deviceInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // jobDetailsBtn
            // 
            this.jobDetailsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.jobDetailsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.jobDetailsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.jobDetailsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.jobDetailsBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.jobDetailsBtn.Location = new System.Drawing.Point(39, 91);
            this.jobDetailsBtn.Name = "jobDetailsBtn";
            this.jobDetailsBtn.Size = new System.Drawing.Size(75, 27);
            this.jobDetailsBtn.TabIndex = 0;
            this.jobDetailsBtn.Text = "Job Details";
            this.jobDetailsBtn.UseVisualStyleBackColor = true;
            this.jobDetailsBtn.Click += new System.EventHandler(this.jobDetailsBtn_Click);
            this.jobDetailsBtn.MouseEnter += new System.EventHandler(this.jobDetailsBtn_MouseEnter);
            this.jobDetailsBtn.MouseLeave += new System.EventHandler(this.jobDetailsBtn_MouseLeave);
            // 
            // downloadBtn
            // 
            this.downloadBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.downloadBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.downloadBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.downloadBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.downloadBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.downloadBtn.Location = new System.Drawing.Point(120, 91);
            this.downloadBtn.Name = "downloadBtn";
            this.downloadBtn.Size = new System.Drawing.Size(75, 27);
            this.downloadBtn.TabIndex = 1;
            this.downloadBtn.Text = "Download";
            this.downloadBtn.UseVisualStyleBackColor = true;
            this.downloadBtn.Click += new System.EventHandler(this.downloadBtn_Click);
            this.downloadBtn.MouseEnter += new System.EventHandler(this.downloadBtn_MouseEnter);
            this.downloadBtn.MouseLeave += new System.EventHandler(this.downloadBtn_MouseLeave);
            // 
            // deviceInfoPanel
            // 
            this.deviceInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceInfoPanel.BackColor = System.Drawing.Color.Black;
            this.deviceInfoPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("deviceInfoPanel.BackgroundImage")));
            this.deviceInfoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.deviceInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.deviceInfoPanel.Controls.Add(this.statusLbl2);
            this.deviceInfoPanel.Controls.Add(this.statusLbl);
            this.deviceInfoPanel.Controls.Add(this.startDateLbl);
            this.deviceInfoPanel.Controls.Add(this.startDateLbl2);
            this.deviceInfoPanel.Controls.Add(this.endDateLbl2);
            this.deviceInfoPanel.Controls.Add(this.endDateLbl);
            this.deviceInfoPanel.Controls.Add(this.jobNumberlLbl2);
            this.deviceInfoPanel.Controls.Add(this.jobNumberLbl);
            this.deviceInfoPanel.Location = new System.Drawing.Point(12, 12);
            this.deviceInfoPanel.Name = "deviceInfoPanel";
            this.deviceInfoPanel.Size = new System.Drawing.Size(264, 73);
            this.deviceInfoPanel.TabIndex = 16;
            // 
            // statusLbl2
            // 
            this.statusLbl2.AutoSize = true;
            this.statusLbl2.BackColor = System.Drawing.Color.Transparent;
            this.statusLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLbl2.ForeColor = System.Drawing.Color.Lime;
            this.statusLbl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLbl2.Location = new System.Drawing.Point(95, 46);
            this.statusLbl2.Name = "statusLbl2";
            this.statusLbl2.Size = new System.Drawing.Size(155, 13);
            this.statusLbl2.TabIndex = 24;
            this.statusLbl2.Text = "yyyy/MM/dd hh:mm:ss PM";
            // 
            // statusLbl
            // 
            this.statusLbl.AutoSize = true;
            this.statusLbl.BackColor = System.Drawing.Color.Transparent;
            this.statusLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.statusLbl.ForeColor = System.Drawing.Color.Green;
            this.statusLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.statusLbl.Location = new System.Drawing.Point(11, 46);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.Size = new System.Drawing.Size(47, 13);
            this.statusLbl.TabIndex = 23;
            this.statusLbl.Text = "Status:";
            // 
            // startDateLbl
            // 
            this.startDateLbl.AutoSize = true;
            this.startDateLbl.BackColor = System.Drawing.Color.Transparent;
            this.startDateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.startDateLbl.ForeColor = System.Drawing.Color.Green;
            this.startDateLbl.Location = new System.Drawing.Point(11, 21);
            this.startDateLbl.Name = "startDateLbl";
            this.startDateLbl.Size = new System.Drawing.Size(69, 13);
            this.startDateLbl.TabIndex = 22;
            this.startDateLbl.Text = "Start Date:";
            // 
            // startDateLbl2
            // 
            this.startDateLbl2.AutoSize = true;
            this.startDateLbl2.BackColor = System.Drawing.Color.Transparent;
            this.startDateLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.startDateLbl2.ForeColor = System.Drawing.Color.Lime;
            this.startDateLbl2.Location = new System.Drawing.Point(95, 21);
            this.startDateLbl2.Name = "startDateLbl2";
            this.startDateLbl2.Size = new System.Drawing.Size(155, 13);
            this.startDateLbl2.TabIndex = 21;
            this.startDateLbl2.Text = "yyyy/MM/dd hh:mm:ss PM";
            // 
            // endDateLbl2
            // 
            this.endDateLbl2.AutoSize = true;
            this.endDateLbl2.BackColor = System.Drawing.Color.Transparent;
            this.endDateLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.endDateLbl2.ForeColor = System.Drawing.Color.Lime;
            this.endDateLbl2.Location = new System.Drawing.Point(95, 33);
            this.endDateLbl2.Name = "endDateLbl2";
            this.endDateLbl2.Size = new System.Drawing.Size(155, 13);
            this.endDateLbl2.TabIndex = 17;
            this.endDateLbl2.Text = "yyyy/MM/dd hh:mm:ss PM";
            // 
            // endDateLbl
            // 
            this.endDateLbl.AutoSize = true;
            this.endDateLbl.BackColor = System.Drawing.Color.Transparent;
            this.endDateLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.endDateLbl.ForeColor = System.Drawing.Color.Green;
            this.endDateLbl.Location = new System.Drawing.Point(11, 33);
            this.endDateLbl.Name = "endDateLbl";
            this.endDateLbl.Size = new System.Drawing.Size(64, 13);
            this.endDateLbl.TabIndex = 16;
            this.endDateLbl.Text = "End Date:";
            // 
            // jobNumberlLbl2
            // 
            this.jobNumberlLbl2.AutoSize = true;
            this.jobNumberlLbl2.BackColor = System.Drawing.Color.Transparent;
            this.jobNumberlLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.jobNumberlLbl2.ForeColor = System.Drawing.Color.Lime;
            this.jobNumberlLbl2.Location = new System.Drawing.Point(95, 8);
            this.jobNumberlLbl2.Name = "jobNumberlLbl2";
            this.jobNumberlLbl2.Size = new System.Drawing.Size(77, 13);
            this.jobNumberlLbl2.TabIndex = 15;
            this.jobNumberlLbl2.Text = "4294967295";
            // 
            // jobNumberLbl
            // 
            this.jobNumberLbl.AutoSize = true;
            this.jobNumberLbl.BackColor = System.Drawing.Color.Transparent;
            this.jobNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.jobNumberLbl.ForeColor = System.Drawing.Color.Green;
            this.jobNumberLbl.Location = new System.Drawing.Point(11, 8);
            this.jobNumberLbl.Name = "jobNumberLbl";
            this.jobNumberLbl.Size = new System.Drawing.Size(78, 13);
            this.jobNumberLbl.TabIndex = 11;
            this.jobNumberLbl.Text = "Job Number:";
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cancelBtn.Enabled = false;
            this.cancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelBtn.Location = new System.Drawing.Point(201, 91);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 27);
            this.cancelBtn.TabIndex = 2;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            this.cancelBtn.MouseEnter += new System.EventHandler(this.cancelBtn_MouseEnter);
            this.cancelBtn.MouseLeave += new System.EventHandler(this.cancelBtn_MouseLeave);
            // 
            // statusPictureBox
            // 
            this.statusPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.statusPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.statusPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.statusPictureBox.InitialImage = null;
            this.statusPictureBox.Location = new System.Drawing.Point(12, 98);
            this.statusPictureBox.Name = "statusPictureBox";
            this.statusPictureBox.Size = new System.Drawing.Size(16, 20);
            this.statusPictureBox.TabIndex = 18;
            this.statusPictureBox.TabStop = false;
            // 
            // jobInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(289, 135);
            this.Controls.Add(this.statusPictureBox);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.deviceInfoPanel);
            this.Controls.Add(this.downloadBtn);
            this.Controls.Add(this.jobDetailsBtn);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "jobInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "jobInfoForm";
            this.Load += new System.EventHandler(this.jobInfoForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.jobInfoForm_KeyPress);
            this.deviceInfoPanel.ResumeLayout(false);
            this.deviceInfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
