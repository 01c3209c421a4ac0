/*
 * Builds an about dialog owned by the main form, which supplies the title suffix, software name,
 * theme images and colors, while version and company name come from resources. The constructor
 * sets language text, theme and settings, then initialize fills the labels and rebuilds the
 * read-only contact box. The OK button swaps its background image on mouse enter and leave for a
 * hover effect, and closing calls back to the main form.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace Talrafen
{
    public partial class aboutForm : Form
    {
        /// <summary>
        /// Main form that supplies theme values and the software name and is told when this dialog
        /// closes; every apply method dereferences it, so it must not be null.
        /// </summary>
        private mainForm mainFormInstance;

        public aboutForm(mainForm mainFormInstance)
        {
            InitializeComponent();
            this.mainFormInstance = mainFormInstance;
            // Making the main form the Owner keeps this dialog above it and closes it along with
            // it.
            this.Owner = mainFormInstance;
            applyLanguageText();
            applyTheme();
            getSettings();

            // Runs last and overwrites the placeholder label and textbox texts set by the
            // designer.
            initialize();
        }

        public void applyLanguageText()
        {
            this.Text = languageResource.str_About + " " + mainFormInstance.SoftwareVersion;

            okBtn.Text = languageResource.str_OK;

            contactInfoLbl.Text = languageResource.str_ContactInformation + ":";
        }

        public void applyTheme()
        {
            this.BackgroundImage = mainFormInstance.DebugFormBackground;
            copywriteLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            softwareNameLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            versionLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            contactInfoLbl.ForeColor = mainFormInstance.DebugLabelTextColor;

            okBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            okBtn.ForeColor = mainFormInstance.DebugButtonTextColor;

            contactTextbox.ForeColor = mainFormInstance.DebugEditLabelTextColor;

        }
        public void applyFont()
        {

        }

        public void initialize()
        {
            applyFont();
            softwareNameLbl.Text = mainFormInstance.SoftwareVersion;
            versionLbl.Text = myResource.version_number;
            // The year is read from the clock each time the form is built.
            copywriteLbl.Text = Convert.ToChar(169) + " " + DateTime.Now.Year.ToString()+ " " + myResource.companyName + ".";

            // Clearing first means a repeated call to initialize does not append the contact lines
            // twice.
            contactTextbox.Clear();
            contactTextbox.AppendText(myResource.companyName + '\n');
            contactTextbox.AppendText("#100 123 Example St" + '\n');
            contactTextbox.AppendText("Sample City, Province" + '\n');
            contactTextbox.AppendText("Country, A1A 1A1" + '\n');
            contactTextbox.AppendText(" " + '\n');
            contactTextbox.AppendText(languageResource.str_Telephone + ": 1 555.010-0100" + '\n');
            contactTextbox.AppendText(languageResource.str_Fax + ": 1 555.010-0101" + '\n');
            contactTextbox.AppendText(languageResource.str_Email + ": info@vendor.example" + '\n');
        }

        public void getSettings()
        {
        }

        private void saveSettings()
        {
        }

        /// <summary>
        /// The designer sets StartPosition to Manual, so the caller places the form through this
        /// method.
        /// </summary>
        public void setFormLocation(int formLeft, int formTop)
        {
            this.Left = formLeft;
            this.Top = formTop;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs for the OK button and also for Escape and the title bar close, so the main form is
        /// notified in each case.
        /// </summary>
        private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettings();
            mainFormInstance.closeAboutForm();
        }

        private void okBtn_MouseEnter(object sender, EventArgs e)
        {
            okBtn.BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        private void okBtn_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image that applyTheme set.
            okBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
        }
    }
}
