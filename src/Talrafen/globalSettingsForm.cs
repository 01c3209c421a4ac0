/*
 * Edits the main window's program-wide options in a window owned by that main form. The
 * constructor translates the texts, skins the controls, restores the window position and then
 * fills the controls from mainForm properties and Properties.Settings. The Apply button runs
 * applySettings, which pushes the control values into mainForm calls and settings and then saves.
 * Import and export go through mainForm's XML methods and its shared file dialogs. Closing stores
 * the window position and calls mainForm.closeGlobalSettings, and the main form can grey out the
 * editable groups while it talks to a device.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Talrafen
{
    /// <summary>
    /// Program-wide settings of the main window. Apply hands each value to the same mainForm
    /// member that startup uses and stores it in the same Properties.Settings member that startup
    /// reads. Closing without Apply drops the changes.
    /// </summary>
    public partial class globalSettingsForm : Form
    {
        /// <summary>
        /// Supplies the theme images, colours, fonts and current option values, and receives every
        /// applied change; set once in the constructor.
        /// </summary>
        private mainForm mainFormInstance;

        /// <summary>
        /// applyLanguageText must run before displaySettings, because displaySettings searches the
        /// language list with IndexOf and selects indexes in lists that exist only after
        /// setComboBoxItems has filled them.
        /// </summary>
        public globalSettingsForm(mainForm mainFormInstance)
        {
            InitializeComponent();
            this.mainFormInstance = mainFormInstance;
            // As an owned form the window stays in front of the main window and is minimized with
            // it.
            this.Owner = mainFormInstance;
            applyLanguageText();
            applyTheme();
            applyFont();
            getSettings();
            displaySettings();
        }

        #region Language, theming & font
        /// <summary>
        /// Public so it can be rerun after a language change; setComboBoxItems keeps each list's
        /// selected index, so refilling the lists leaves the user's choices in place.
        /// </summary>
        public void applyLanguageText()
        {
            this.Text = languageResource.str_GlobalSettings;

            //Buttons
            exportBtn.Text = languageResource.str_Export;
            importBtn.Text = languageResource.str_Import;
            applyBtn.Text = languageResource.str_Apply;
            closeBtn.Text = languageResource.str_Close;

            //GroupBoxes
            appearanceGroupBox.Text = languageResource.str_Appearance;
            panelsGroupBox.Text = languageResource.str_DisplaySettings;
            dataColumnsGroupBox.Text = languageResource.str_DataColumns;
            loggingGroupBox.Text = languageResource.str_SoftwareLogging;
            communicationGroupBox.Text = languageResource.str_Communication;
            debugGroupBox.Text = languageResource.str_Debug;

            //Labels
            languageLbl.Text = languageResource.str_Language + ":";
            themeLbl.Text = languageResource.str_Theme + ":";
            toolbarStyleLbl.Text = languageResource.str_ToolbarStyle + ":";
            fileFormatLbl.Text = languageResource.str_FileFormat + ":";
            timeFormatLbl.Text = languageResource.str_TimeFormat + ":";
            decimalPlacesLbl.Text = languageResource.str_DecimalPlaces + ":";
            logDirectoryLbl.Text = languageResource.str_DataFileDirectory + ":";
            sendMessageRetryLbl.Text = languageResource.str_SendMessageRetries + ":";
            responseWaitTimeLbl.Text = languageResource.str_ResponseWaitTime + " (" + languageResource.str_SecondsAbbrivated + "):";
            baudRateLbl.Text = languageResource.str_BaudRate + ":";

            //CheckBoxes
            expandToolbarCheckBox.Text = languageResource.str_ExpandToolbar;
            advancedCommunicationsCheckBox.Text = languageResource.str_AdvancedCommunications;
            displayDataLoggingPanelCheckBox.Text = languageResource.str_DataLogging;
            displayDeviceInformationPanelCheckBox.Text = languageResource.str_DeviceInformation;
            deviceCheckBox.Text = languageResource.str_Device;
            serialNumberCheckBox.Text = languageResource.str_SerialNumber;
            modbusAddressCheckBox.Text = languageResource.str_ModbusAddress;
            deviceIDCheckBox.Text = languageResource.str_DeviceID;
            modelCheckBox.Text = languageResource.str_Model;
            firmwareDateCheckBox.Text = languageResource.str_FirmwareDate;
            nameColumnCheckBox.Text = languageResource.str_Name;
            statusColumnCheckBox.Text = languageResource.str_Status;
            toolTypeColumnCheckBox.Text = languageResource.str_ToolType;
            realColumnCheckBox.Text = languageResource.str_Real;
            rawColumnCheckBox.Text = languageResource.str_Raw;
            separateGaugeLogFilesCheckBox.Text = languageResource.str_SeparateFiles;
            autoBaudRateCheckBox.Text = languageResource.str_Auto;
            enableCommunicationWindowCheckBox.Text = languageResource.str_CommunicationWindow;

            //ComboBoxes: the item order is the index mainForm expects.
            setComboBoxItems(languageComboBox, new string[] { myResource.String_English, myResource.String_Russian, myResource.String_German, myResource.String_Spanish, myResource.String_Chinese });
            setComboBoxItems(toolbarStyleComboBox, new string[] { languageResource.str_ImageOnly, languageResource.str_TextOnly, languageResource.str_ImageAndText });
            setComboBoxItems(fileFormatComboBox, new string[] { languageResource.str_DotRec, languageResource.str_DotTxt, languageResource.str_DotCsv });
            setComboBoxItems(timeFormatComboBox, new string[] { languageResource.str_ElapsedTime, languageResource.str_RealTime, languageResource.str_RealTime + " + " + languageResource.str_ElapsedTime });

            // Item 0 is the built-in look (stored skin index 0 calls applyTheme(-1)); item n is
            // the Skins subfolder applyTheme(n - 1) loads.
            string[] skinsDirectoryList = mainFormInstance.SkinsDirectoryList;
            // With no skin folders the list holds only the default item, and any stored index
            // above 0 then falls back to it in setComboBoxIndex.
            if (skinsDirectoryList == null) skinsDirectoryList = new string[0];
            // Example: two skin folders give three items, and choosing item 2 makes applySettings
            // call applyTheme(1).
            string[] themeItems = new string[skinsDirectoryList.Length + 1];
            themeItems[0] = languageResource.str_Default;
            for (int n = 0; n < skinsDirectoryList.Length; n++)
                themeItems[n + 1] = Path.GetFileName(skinsDirectoryList[n]);
            setComboBoxItems(themeComboBox, themeItems);
        }

        /// <summary>
        /// Reads the main form's skin images and colours at call time, so it has to run again for
        /// this window to follow a later theme change.
        /// </summary>
        public void applyTheme()
        {
            this.BackgroundImage = mainFormInstance.DebugFormBackground;

            exportBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            importBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            applyBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            closeBtn.BackgroundImage = mainFormInstance.DebugButtonImage;
            logDirectoryBtn.BackgroundImage = mainFormInstance.DebugButtonImage;

            exportBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            importBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            applyBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            closeBtn.ForeColor = mainFormInstance.DebugButtonTextColor;
            logDirectoryBtn.ForeColor = mainFormInstance.DebugButtonTextColor;

            // Labels and check boxes take the colour of their group box.
            appearanceGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            panelsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            dataColumnsGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            loggingGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            communicationGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;
            debugGroupBox.ForeColor = mainFormInstance.DebugLabelTextColor;

            languageComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            themeComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            toolbarStyleComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            fileFormatComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            timeFormatComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            baudRateComboBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            decimalPlacesEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            sendMessageRetryEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            responseWaitTimeEdit.ForeColor = mainFormInstance.DebugEditLabelTextColor;
            logDirectoryTextBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;
        }

        /// <summary>
        /// Only the three numeric edits take LabelFont; applySettings calls this after
        /// mainForm.applyFont so they pick up a changed bold setting.
        /// </summary>
        public void applyFont()
        {
            decimalPlacesEdit.Font = mainFormInstance.LabelFont;
            sendMessageRetryEdit.Font = mainFormInstance.LabelFont;
            responseWaitTimeEdit.Font = mainFormInstance.LabelFont;
        }
        #endregion

        /// <summary>
        /// Refills a combo box in the current language and keeps the selected index.
        /// </summary>
        private void setComboBoxItems(ComboBox comboBox, string[] items)
        {
            // Clearing the items resets SelectedIndex to -1, so it is read first. Example: index 2
            // with three new items is restored; index 4 with three items is skipped and nothing
            // stays selected; -1 is set back as -1, which the setter accepts.
            int selectedIndex = comboBox.SelectedIndex;
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items);
            if (selectedIndex < comboBox.Items.Count) comboBox.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// An index outside the list selects the first item.
        /// </summary>
        private void setComboBoxIndex(ComboBox comboBox, int index)
        {
            // The setter throws for an index below -1 or at or past Count, which the catch turns
            // into 0. Example: index 7 in a three-item list selects item 0.
            try { comboBox.SelectedIndex = index; }
            catch (ArgumentOutOfRangeException) { comboBox.SelectedIndex = 0; }
            // An index of -1 (such as IndexOf finding nothing) does not throw but selects nothing,
            // so this covers it. The list must hold at least one item, since setting 0 on an empty
            // list throws too.
            if (comboBox.SelectedIndex < 0) comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// NumericUpDown throws outside Minimum..Maximum, so the value is clamped first.
        /// </summary>
        private void setNumericUpDownValue(NumericUpDown edit, decimal value)
        {
            // Example: with Maximum 10, a stored 12 shows as 10; with Minimum 0, a stored -3 shows
            // as 0.
            if (value > edit.Maximum) edit.Value = edit.Maximum;
            else if (value < edit.Minimum) edit.Value = edit.Minimum;
            else edit.Value = value;
        }

        /// <summary>
        /// Fills the controls from the main form and the stored settings.
        /// </summary>
        private void displaySettings()
        {
            //Appearance
            int languageIndex = languageComboBox.Items.IndexOf(Properties.Settings.Default.settings_language);
            setComboBoxIndex(languageComboBox, languageIndex);
            // The stored value is the list position; if skin folders were removed and it now lies
            // past the end, the default item is chosen.
            setComboBoxIndex(themeComboBox, Properties.Settings.Default.Settings_skinSelectionIndex);
            // Toolbar and bold-font state come from the main form's live properties, not from the
            // stored settings.
            setComboBoxIndex(toolbarStyleComboBox, mainFormInstance.ToolbarStyleIndex);
            expandToolbarCheckBox.Checked = mainFormInstance.UseExpandedToolBar;
            boldFontCheckBox.Checked = mainFormInstance.EnableBoldFont;

            //Quick panels
            advancedCommunicationsCheckBox.Checked = Properties.Settings.Default.settings_advancedCommunications;
            displayDataLoggingPanelCheckBox.Checked = Properties.Settings.Default.settings_displayDataLoggingPanel;
            displayDeviceInformationPanelCheckBox.Checked = Properties.Settings.Default.settings_displayDeviceInformationPanel;
            deviceCheckBox.Checked = Properties.Settings.Default.settings_deviceCheckBox;
            serialNumberCheckBox.Checked = Properties.Settings.Default.settings_serialNumberCheckBox;
            modbusAddressCheckBox.Checked = Properties.Settings.Default.settings_modbusAddressCheckBox;
            deviceIDCheckBox.Checked = Properties.Settings.Default.settings_deviceIDCheckBox;
            modelCheckBox.Checked = Properties.Settings.Default.settings_modelCheckBox;
            firmwareDateCheckBox.Checked = Properties.Settings.Default.settings_firmwareDateCheckBox;

            //Log grid columns: one '0' or '1' per column, in adjustMainLogColumns' order.
            string displayValue = Properties.Settings.Default.settings_mainDisplayValue;
            // Example: "10110" checks Name, Tool type and Real; a short value such as "11" leaves
            // the missing columns unchecked, and any character other than '1' means unchecked.
            if (displayValue == null) displayValue = "";
            nameColumnCheckBox.Checked = displayValue.Length > 0 && displayValue[0] == '1';
            statusColumnCheckBox.Checked = displayValue.Length > 1 && displayValue[1] == '1';
            toolTypeColumnCheckBox.Checked = displayValue.Length > 2 && displayValue[2] == '1';
            realColumnCheckBox.Checked = displayValue.Length > 3 && displayValue[3] == '1';
            rawColumnCheckBox.Checked = displayValue.Length > 4 && displayValue[4] == '1';

            //File
            setComboBoxIndex(fileFormatComboBox, mainFormInstance.FileFormatSelectionIndex);
            setComboBoxIndex(timeFormatComboBox, mainFormInstance.TimeFormatSelectIndex);
            setNumericUpDownValue(decimalPlacesEdit, mainFormInstance.DecimalPlaces);
            separateGaugeLogFilesCheckBox.Checked = mainFormInstance.SeparatedGaugeLogFiles;
            logDirectoryTextBox.Text = mainFormInstance.LogDirectory;

            //Communication
            setNumericUpDownValue(sendMessageRetryEdit, Properties.Settings.Default.settings_sendMessageRetry);
            setNumericUpDownValue(responseWaitTimeEdit, Properties.Settings.Default.settings_responseWaitTime);
            autoBaudRateCheckBox.Checked = Properties.Settings.Default.settings_autoBaudRate;
            // The baud rate index is restored even when automatic detection is checked, so the
            // list keeps its last manual choice.
            setComboBoxIndex(baudRateComboBox, Properties.Settings.Default.settings_baudRateSelectionIndex);

            //Debug
            enableCommunicationWindowCheckBox.Checked = Properties.Settings.Default.settings_enableCommunicationWindow;
        }

        /// <summary>
        /// Hands every control's value to the main form and stores it for the next start.
        /// </summary>
        private void applySettings()
        {
            //Appearance
            Properties.Settings.Default.settings_language = (string)languageComboBox.SelectedItem;
            mainFormInstance.setLanguage(Properties.Settings.Default.settings_language);

            // The list index is stored as-is so displaySettings can select it directly; only the
            // call to the main form subtracts one.
            Properties.Settings.Default.Settings_skinSelectionIndex = themeComboBox.SelectedIndex;
            mainFormInstance.applyTheme(themeComboBox.SelectedIndex - 1);

            // Both toolbar values are handed over before the toolbar is rebuilt with the chosen
            // style index.
            mainFormInstance.UseExpandedToolBar = expandToolbarCheckBox.Checked;
            Properties.Settings.Default.settings_expandToolbar = expandToolbarCheckBox.Checked;
            Properties.Settings.Default.settings_toolbarStyelIndex = toolbarStyleComboBox.SelectedIndex;
            mainFormInstance.initializeMainToolbar(toolbarStyleComboBox.SelectedIndex);

            mainFormInstance.EnableBoldFont = boldFontCheckBox.Checked;
            Properties.Settings.Default.settings_enableBoldFont = boldFontCheckBox.Checked;
            // The main form recomputes its fonts first, then this window copies its LabelFont for
            // its own edits.
            mainFormInstance.applyFont();
            this.applyFont();

            //Quick panels
            Properties.Settings.Default.settings_advancedCommunications = advancedCommunicationsCheckBox.Checked;
            Properties.Settings.Default.settings_displayDataLoggingPanel = displayDataLoggingPanelCheckBox.Checked;
            Properties.Settings.Default.settings_displayDeviceInformationPanel = displayDeviceInformationPanelCheckBox.Checked;
            Properties.Settings.Default.settings_deviceCheckBox = deviceCheckBox.Checked;
            Properties.Settings.Default.settings_serialNumberCheckBox = serialNumberCheckBox.Checked;
            Properties.Settings.Default.settings_modbusAddressCheckBox = modbusAddressCheckBox.Checked;
            Properties.Settings.Default.settings_deviceIDCheckBox = deviceIDCheckBox.Checked;
            Properties.Settings.Default.settings_modelCheckBox = modelCheckBox.Checked;
            Properties.Settings.Default.settings_firmwareDateCheckBox = firmwareDateCheckBox.Checked;
            mainFormInstance.quickPanelSettings();

            //Log grid columns; adjustMainLogColumns stores the string in settings_mainDisplayValue.
            string displayValue = (nameColumnCheckBox.Checked ? "1" : "0") + (statusColumnCheckBox.Checked ? "1" : "0") +
                                  (toolTypeColumnCheckBox.Checked ? "1" : "0") + (realColumnCheckBox.Checked ? "1" : "0") +
                                  (rawColumnCheckBox.Checked ? "1" : "0");
            mainFormInstance.adjustMainLogColumns(displayValue);

            //File
            mainFormInstance.FileFormatSelectionIndex = fileFormatComboBox.SelectedIndex;
            Properties.Settings.Default.settings_fileFormatIndex = fileFormatComboBox.SelectedIndex;
            mainFormInstance.TimeFormatSelectIndex = timeFormatComboBox.SelectedIndex;
            Properties.Settings.Default.settings_timeFormatIndex = timeFormatComboBox.SelectedIndex;
            // Convert.ToUInt32 rounds a fractional decimal to the nearest whole number.
            mainFormInstance.DecimalPlaces = Convert.ToUInt32(decimalPlacesEdit.Value);
            Properties.Settings.Default.settings_decimalPlaces = Convert.ToUInt32(decimalPlacesEdit.Value);
            mainFormInstance.SeparatedGaugeLogFiles = separateGaugeLogFilesCheckBox.Checked;
            Properties.Settings.Default.settings_separateGaugeLogFiles = separateGaugeLogFilesCheckBox.Checked;
            mainFormInstance.LogDirectory = logDirectoryTextBox.Text;
            // The main window shows the log folder in its own text box as well, so that is updated
            // directly.
            mainFormInstance.logDirectoryTextBox.Text = logDirectoryTextBox.Text;
            Properties.Settings.Default.settings_logDirectory = logDirectoryTextBox.Text;

            //Communication: a baud rate of 1 means automatic detection.
            int baudRate = 1;
            // Otherwise the selected list text is the rate, for example "9600" becomes 9600; the
            // stored values are the auto flag and the list index, not this number.
            if (!autoBaudRateCheckBox.Checked) baudRate = Convert.ToInt32(baudRateComboBox.SelectedItem);
            // The retry count is stored as a 16-bit value but passed as a 32-bit one, and the wait
            // time is stored as decimal but passed as double.
            Properties.Settings.Default.settings_sendMessageRetry = Convert.ToInt16(sendMessageRetryEdit.Value);
            Properties.Settings.Default.settings_responseWaitTime = responseWaitTimeEdit.Value;
            Properties.Settings.Default.settings_autoBaudRate = autoBaudRateCheckBox.Checked;
            Properties.Settings.Default.settings_baudRateSelectionIndex = baudRateComboBox.SelectedIndex;
            mainFormInstance.setCommunicationSettings(Convert.ToInt32(sendMessageRetryEdit.Value), Convert.ToDouble(responseWaitTimeEdit.Value), baudRate);

            // An open recorder window shares the panel, font and communication settings.
            if (mainFormInstance.myMemoryModuleForm != null)
            {
                mainFormInstance.myMemoryModuleForm.applyFont();
                mainFormInstance.myMemoryModuleForm.quickPanelSettings();
                mainFormInstance.myMemoryModuleForm.setCommunicationSettings(Convert.ToInt32(sendMessageRetryEdit.Value), Convert.ToDouble(responseWaitTimeEdit.Value));
            }

            //Debug
            mainFormInstance.EnableDebugWindow = enableCommunicationWindowCheckBox.Checked;
            Properties.Settings.Default.settings_enableCommunicationWindow = enableCommunicationWindowCheckBox.Checked;
            mainFormInstance.showDebugWindow();

            // Save runs once at the end, so an exception from a main-form call above skips it,
            // even though Properties.Settings.Default already holds the earlier values in memory.
            Properties.Settings.Default.Save();
        }

        #region Location
        /// <summary>
        /// Shares the stored position of the device settings windows.
        /// </summary>
        private void getSettings()
        {
            // A stored position that is negative or at or beyond the virtual screen's width or
            // height is replaced by 0,0. A window on a monitor left of or above the primary one
            // has negative coordinates, so it also falls back to 0,0.
            if (Properties.Settings.Default.settings_settingsFormLeft < 0 || Properties.Settings.Default.settings_settingsFormTop < 0 ||
                Properties.Settings.Default.settings_settingsFormLeft >= SystemInformation.VirtualScreen.Width || Properties.Settings.Default.settings_settingsFormTop >= SystemInformation.VirtualScreen.Height)
            {
                this.Left = 0;
                this.Top = 0;
            }
            else
            {
                this.Left = Properties.Settings.Default.settings_settingsFormLeft;
                this.Top = Properties.Settings.Default.settings_settingsFormTop;
            }
        }

        /// <summary>
        /// Stores this window's last position in the same settings that getSettings reads.
        /// </summary>
        private void saveSettings()
        {
            // Any failure here is swallowed so that closing the window goes on regardless.
            try
            {
                // A minimized window reports off-screen coordinates, so it is restored first to
                // read its real position.
                if (this.WindowState == FormWindowState.Minimized) this.WindowState = FormWindowState.Normal;
                // An off-screen position is stored as 0,0, so the next opening starts in the
                // corner.
                if (this.Left < 0 || this.Top < 0 || this.Left > SystemInformation.VirtualScreen.Width || this.Top > SystemInformation.VirtualScreen.Height)
                {
                    Properties.Settings.Default.settings_settingsFormLeft = 0;
                    Properties.Settings.Default.settings_settingsFormTop = 0;
                }
                else
                {
                    Properties.Settings.Default.settings_settingsFormLeft = this.Left;
                    Properties.Settings.Default.settings_settingsFormTop = this.Top;
                }
                Properties.Settings.Default.Save();
            }
            catch { }
        }
        #endregion

        #region Enable and disable controls
        /// <summary>
        /// The main form calls these while it talks to a device, possibly from another thread.
        /// Close stays enabled.
        /// </summary>
        public void disableControls()
        {
            // Both wrappers share one method so that the cross-thread marshalling is written once.
            setControlsEnabledState(false);
        }

        public void enableControls()
        {
            setControlsEnabledState(true);
        }

        private void setControlsEnabledState(bool enabled)
        {
            // When called from a non-UI thread, Invoke reruns this method on the UI thread and
            // blocks the caller until the controls have changed.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(setControlsEnabledState), enabled);
            }
            else
            {
                // Disabling a group box disables every control inside it, so one line per group
                // covers all its fields.
                appearanceGroupBox.Enabled = enabled;
                panelsGroupBox.Enabled = enabled;
                dataColumnsGroupBox.Enabled = enabled;
                loggingGroupBox.Enabled = enabled;
                communicationGroupBox.Enabled = enabled;
                debugGroupBox.Enabled = enabled;
                applyBtn.Enabled = enabled;
                importBtn.Enabled = enabled;
                exportBtn.Enabled = enabled;
            }
        }
        #endregion

        #region Events
        private void applyBtn_Click(object sender, EventArgs e)
        {
            // Nothing is applied or stored until this button is clicked; closing without it drops
            // the edits.
            applySettings();
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void logDirectoryBtn_Click(object sender, EventArgs e)
        {
            // The folder dialog starts at the folder in the text box, and the choice only changes
            // the text box until Apply.
            folderBrowserDialog.Description = languageResource.str_DataFileDirectory;
            folderBrowserDialog.SelectedPath = logDirectoryTextBox.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                logDirectoryTextBox.Text = folderBrowserDialog.SelectedPath;
        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            // The save dialog belongs to the main form, so every field is set each time before it
            // is shown.
            mainFormInstance.saveFileDialog.InitialDirectory = Properties.Settings.Default.settings_currentDirectory;
            mainFormInstance.saveFileDialog.Title = languageResource.str_ExportSettings;
            mainFormInstance.saveFileDialog.Filter = languageResource.str_SettingsFile + " (*.xml)|*.xml";
            mainFormInstance.saveFileDialog.DefaultExt = "xml";
            // The suggested file name is the translated window title.
            mainFormInstance.saveFileDialog.FileName = languageResource.str_GlobalSettings;
            mainFormInstance.saveFileDialog.OverwritePrompt = true;

            // An empty file name is treated like a cancel.
            if (mainFormInstance.saveFileDialog.ShowDialog() == DialogResult.OK && mainFormInstance.saveFileDialog.FileName != "")
            {
                // The chosen folder is remembered and saved even if the export that follows fails.
                Properties.Settings.Default.settings_currentDirectory = Path.GetDirectoryName(mainFormInstance.saveFileDialog.FileName);
                Properties.Settings.Default.Save();
                // The file holds the stored settings, so changes not yet applied are not in it.
                try { mainFormInstance.saveGlobalSettingsXML(mainFormInstance.saveFileDialog.FileName); }
                catch { mainFormInstance.showMessageBox(languageResource.str_OperationCannotComplete, 0); }
            }
        }

        private void importBtn_Click(object sender, EventArgs e)
        {
            mainFormInstance.openFileDialog.InitialDirectory = Properties.Settings.Default.settings_currentDirectory;
            mainFormInstance.openFileDialog.Title = languageResource.str_ImportSettings;
            mainFormInstance.openFileDialog.Filter = languageResource.str_SettingsFile + " (*.xml)|*.xml";
            mainFormInstance.openFileDialog.DefaultExt = "xml";
            // The file name is cleared so the dialog does not offer an earlier choice.
            mainFormInstance.openFileDialog.FileName = "";

            if (mainFormInstance.openFileDialog.ShowDialog() == DialogResult.OK && mainFormInstance.openFileDialog.FileName != "")
            {
                // As with export, the folder is remembered before the file is read.
                Properties.Settings.Default.settings_currentDirectory = Path.GetDirectoryName(mainFormInstance.openFileDialog.FileName);
                Properties.Settings.Default.Save();
                // readGloablSettingsXML stores the file's values and re-applies them to the main
                // window; the controls here are then refilled from the result.
                try { mainFormInstance.readGloablSettingsXML(mainFormInstance.openFileDialog.FileName); }
                catch { mainFormInstance.showMessageBox(languageResource.str_OperationCannotComplete, 0); }
                // Runs after a failed read too, so the controls always show the stored values, and
                // any unapplied edits are replaced.
                displaySettings();
            }
        }

        private void globalSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window position is saved before the main form is told that this window is
            // closing; the close is never cancelled.
            saveSettings();
            mainFormInstance.closeGlobalSettings();
        }

        /// <summary>
        /// A handler shared by several buttons; the sender must be a Button for the cast to work.
        /// </summary>
        private void button_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = mainFormInstance.DebugButtonImageMouseOver;
        }

        /// <summary>
        /// Puts back the normal skin image when the pointer leaves the button.
        /// </summary>
        private void button_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).BackgroundImage = mainFormInstance.DebugButtonImage;
        }
        #endregion
    }
}
