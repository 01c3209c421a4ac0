/*
 * Shows an empty tool window owned by mainForm, which places it through setFormLocation and
 * supplies its background image; closing it calls mainForm.closeSAUEmulatorForm.
 */
using System.Windows.Forms;

namespace Talrafen
{
    /// <summary>
    /// Window the main form keeps for an SAU emulator. It holds no controls and no emulator
    /// behaviour; it only follows the main form's language, font and theme calls.
    /// </summary>
    public class SAUEmulatorForm : Form
    {
        private mainForm mainFormInstance;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SAUEmulatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SAUEmulatorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SAU Emulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SAUEmulatorForm_FormClosing);
            this.ResumeLayout(false);
        }

        public SAUEmulatorForm(mainForm mainFormInstance)
        {
            InitializeComponent();
            // Must come before applyTheme below, which reads DebugFormBackground through this
            // reference.
            this.mainFormInstance = mainFormInstance;
            // As owner, mainForm keeps this window in front of it and minimizes and closes it
            // along with itself.
            this.Owner = mainFormInstance;
            applyLanguageText();
            applyTheme();
            applyFont();
        }

        public void applyLanguageText()
        {
            // No text on this form comes from languageResource; the title is the designer's.
        }

        public void applyFont()
        {
        }

        public void applyTheme()
        {
            this.BackgroundImage = mainFormInstance.DebugFormBackground;
        }

        /// <summary>
        /// The designer sets StartPosition to Manual, so these coordinates are kept when the window
        /// is shown.
        /// </summary>
        public void setFormLocation(int formLeft, int formTop)
        {
            this.Left = formLeft;
            this.Top = formTop;
        }

        private void SAUEmulatorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is not cancelled here, so it goes ahead after mainForm is told.
            mainFormInstance.closeSAUEmulatorForm();
        }
    }
}
