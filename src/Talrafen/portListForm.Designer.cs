namespace Talrafen
{
    partial class portListForm
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.ListBox portListBox;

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
            this.portListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // portListBox
            // 
            this.portListBox.BackColor = System.Drawing.Color.White;
            this.portListBox.ForeColor = System.Drawing.Color.Navy;
            this.portListBox.FormattingEnabled = true;
            this.portListBox.Location = new System.Drawing.Point(11, 10);
            this.portListBox.Name = "portListBox";
            this.portListBox.Size = new System.Drawing.Size(268, 95);
            this.portListBox.TabIndex = 19;
            this.portListBox.DoubleClick += new System.EventHandler(this.portListBox_DoubleClick);
            this.portListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.portListForm_KeyPress);
            // 
            // portListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImage = myResource.blackGradient;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(289, 116);
            this.Controls.Add(this.portListBox);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = false;
            this.Name = "portListForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Available Com Ports";
            this.Load += new System.EventHandler(this.portListForm_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.portListForm_KeyPress);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
