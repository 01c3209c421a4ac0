namespace Talrafen
{
    partial class aboutForm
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
            this.softwareNameLbl = new System.Windows.Forms.Label();
            this.versionLbl = new System.Windows.Forms.Label();
            this.copywriteLbl = new System.Windows.Forms.Label();
            this.companyLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.okBtn = new System.Windows.Forms.Button();
            this.contactTextbox = new System.Windows.Forms.RichTextBox();
            this.contactInfoLbl = new System.Windows.Forms.Label();
            this.softwareLogoPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.companyLogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.softwareLogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // softwareNameLbl
            // 
            this.softwareNameLbl.AutoSize = true;
            this.softwareNameLbl.BackColor = System.Drawing.Color.Transparent;
            this.softwareNameLbl.Location = new System.Drawing.Point(97, 130);
            this.softwareNameLbl.Name = "softwareNameLbl";
            this.softwareNameLbl.Size = new System.Drawing.Size(80, 13);
            this.softwareNameLbl.TabIndex = 0;
            this.softwareNameLbl.Text = "Software Name";
            // 
            // versionLbl
            // 
            this.versionLbl.AutoSize = true;
            this.versionLbl.BackColor = System.Drawing.Color.Transparent;
            this.versionLbl.Location = new System.Drawing.Point(97, 145);
            this.versionLbl.Name = "versionLbl";
            this.versionLbl.Size = new System.Drawing.Size(42, 13);
            this.versionLbl.TabIndex = 1;
            this.versionLbl.Text = "Version";
            // 
            // copywriteLbl
            // 
            this.copywriteLbl.AutoSize = true;
            this.copywriteLbl.BackColor = System.Drawing.Color.Transparent;
            this.copywriteLbl.Location = new System.Drawing.Point(97, 160);
            this.copywriteLbl.Name = "copywriteLbl";
            this.copywriteLbl.Size = new System.Drawing.Size(53, 13);
            this.copywriteLbl.TabIndex = 2;
            this.copywriteLbl.Text = "Copywrite";
            // 
            // companyLogoPictureBox
            // 
            this.companyLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.companyLogoPictureBox.Image = global::Talrafen.myResource.CompanyLogo;
            this.companyLogoPictureBox.Location = new System.Drawing.Point(12, 12);
            this.companyLogoPictureBox.Name = "companyLogoPictureBox";
            this.companyLogoPictureBox.Size = new System.Drawing.Size(310, 112);
            this.companyLogoPictureBox.TabIndex = 3;
            this.companyLogoPictureBox.TabStop = false;
            // 
            // okBtn
            // 
            this.okBtn.BackColor = System.Drawing.Color.Transparent;
            this.okBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okBtn.FlatAppearance.BorderSize = 0;
            this.okBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.okBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okBtn.ForeColor = System.Drawing.Color.Black;
            this.okBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.okBtn.Location = new System.Drawing.Point(232, 333);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(90, 27);
            this.okBtn.TabIndex = 1;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = false;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            this.okBtn.MouseEnter += new System.EventHandler(this.okBtn_MouseEnter);
            this.okBtn.MouseLeave += new System.EventHandler(this.okBtn_MouseLeave);
            // 
            // contactTextbox
            // 
            this.contactTextbox.BackColor = System.Drawing.Color.White;
            this.contactTextbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contactTextbox.ForeColor = System.Drawing.Color.Navy;
            this.contactTextbox.Location = new System.Drawing.Point(100, 204);
            this.contactTextbox.Name = "contactTextbox";
            this.contactTextbox.ReadOnly = true;
            this.contactTextbox.Size = new System.Drawing.Size(222, 125);
            this.contactTextbox.TabIndex = 0;
            this.contactTextbox.Text = "Comments";
            // 
            // contactInfoLbl
            // 
            this.contactInfoLbl.AutoSize = true;
            this.contactInfoLbl.BackColor = System.Drawing.Color.Transparent;
            this.contactInfoLbl.Location = new System.Drawing.Point(97, 185);
            this.contactInfoLbl.Name = "contactInfoLbl";
            this.contactInfoLbl.Size = new System.Drawing.Size(102, 13);
            this.contactInfoLbl.TabIndex = 18;
            this.contactInfoLbl.Text = "Contact Information:";
            // 
            // softwareLogoPictureBox
            // 
            this.softwareLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.softwareLogoPictureBox.BackgroundImage = global::Talrafen.myResource.Talrafen_Icon;
            this.softwareLogoPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.softwareLogoPictureBox.Location = new System.Drawing.Point(12, 130);
            this.softwareLogoPictureBox.Name = "softwareLogoPictureBox";
            this.softwareLogoPictureBox.Size = new System.Drawing.Size(72, 72);
            this.softwareLogoPictureBox.TabIndex = 19;
            this.softwareLogoPictureBox.TabStop = false;
            // 
            // aboutForm
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CancelButton = this.okBtn;
            this.ClientSize = new System.Drawing.Size(334, 372);
            this.Controls.Add(this.softwareLogoPictureBox);
            this.Controls.Add(this.contactInfoLbl);
            this.Controls.Add(this.contactTextbox);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.companyLogoPictureBox);
            this.Controls.Add(this.copywriteLbl);
            this.Controls.Add(this.versionLbl);
            this.Controls.Add(this.softwareNameLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AboutForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.companyLogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.softwareLogoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label softwareNameLbl;
        private System.Windows.Forms.Label versionLbl;
        private System.Windows.Forms.Label copywriteLbl;
        private System.Windows.Forms.PictureBox companyLogoPictureBox;
        private System.Windows.Forms.Button okBtn;
        public System.Windows.Forms.RichTextBox contactTextbox;
        private System.Windows.Forms.Label contactInfoLbl;
        private System.Windows.Forms.PictureBox softwareLogoPictureBox;

    }
}
