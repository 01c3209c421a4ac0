/*
 * A settings dialog for a memory module window, built with Windows Forms. A list on the left
 * switches between two panels: an Advanced panel for erasing all jobs or restoring factory
 * defaults, and a Device Setup panel for sending a serial number. The Device Setup panel is
 * offered only when the main form reports a super user. The dialog does no device work itself: it
 * sends each action to the owning memoryModuleForm and takes its theme images and colours from
 * that form's mainFormInstance. The chosen list index is stored in application settings when the
 * dialog closes and is restored on the next Load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talrafen
{
    public class settingsFormMemoryModule : Form
    {
        /// <summary>
        /// Owning window, set once in the constructor. Every device operation, the SuperUser flag
        /// and every theme resource is reached through it, so it must not be null when any member
        /// runs.
        /// </summary>
        memoryModuleForm memoryModuleFormInstance;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox settingslistBox;
        private System.Windows.Forms.Button defaultsBtn;
        private System.Windows.Forms.Button okBtn;
        private System.Windows.Forms.Panel advancedSettingsPanel;
        private System.Windows.Forms.GroupBox advancedSettingsGroupBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Button eraseAllJobsBtn;
        private System.Windows.Forms.Button factoryDefaultsBtn;
        private Panel deviceSetupPanel;
        private GroupBox deviceSetupGroupBox;
        private NumericUpDown deviceSetupSerialNumberEdit;
        private Label deviceSetupSerialNumberLbl;
        private Button setupBtn;

        public settingsFormMemoryModule(memoryModuleForm memoryModuleFormInstance)
        {
            InitializeComponent();
            // This assignment must come before applyLanguageText, which reads SuperUser through
            // this field, and after InitializeComponent, which creates the controls it writes to.
            this.memoryModuleFormInstance = memoryModuleFormInstance;
            this.applyLanguageText();
        }

        private void settingsFormMemoryModule_Load(object sender, EventArgs e)
        {
            this.setSize();
            this.Text = languageResource.str_DeviceSettings;
            // The designer places deviceSetupPanel at x 601, off to the side; both panels are
            // moved here to the same spot beside the list. They overlap, so which one is shown
            // depends only on Visible, set by displaySettings.
            this.advancedSettingsPanel.Top = 0;
            this.deviceSetupPanel.Top = 0;
            this.advancedSettingsPanel.Left = 140;
            this.deviceSetupPanel.Left = 140;
            this.applyTheme();

            // Setting SelectedIndex in getSettings normally raises SelectedIndexChanged, which
            // already calls displaySettings. The explicit call below keeps the panels right when
            // no change event fires.
            this.getSettings();
            this.displaySettings();
        }

        #region Language, theming & font
        /// <summary>
        /// Labels, etc. will be updated to the new language.
        /// </summary>
        public void applyLanguageText()
        {
            //Buttons
            defaultsBtn.Text = languageResource.str_Defaults;
            // The eraseAllJobsBtn text comes from the generic delete-all string, while
            // factoryDefaultsBtn keeps its designer text.
            okBtn.Text = languageResource.str_OK;
            eraseAllJobsBtn.Text = languageResource.str_DeleteAll;
            setupBtn.Text = languageResource.str_Setup;

            //Labels
            deviceSetupSerialNumberLbl.Text = languageResource.str_SerialNumber + ":";

            //GroupBoxes
            advancedSettingsGroupBox.Text = languageResource.str_Advanced;
            deviceSetupGroupBox.Text = languageResource.str_DeviceSetup;

            // Clear also drops the current selection (SelectedIndex becomes -1). On a later call
            // displaySettings then matches no case, so the panels stay as they were until the user
            // picks again.
            settingslistBox.Items.Clear();
            // Item order is a contract: index 0 is always Advanced and index 1 is Device Setup.
            // displaySettings and getSettings both switch on these numbers.
            settingslistBox.Items.Add(languageResource.str_Advanced);
            // For other users the list holds one item, so index 1 does not exist for them.
            if (memoryModuleFormInstance.mainFormInstance.SuperUser)
                settingslistBox.Items.Add(languageResource.str_DeviceSetup);
        }


        /// <summary>
        /// Applys the current theme on the form.
        /// </summary>
        public void applyTheme()
        {
            // Every image and colour is read from the main form each time this runs, so calling it
            // again after a theme change restyles the dialog.
            this.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugFormBackground;
            okBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
            defaultsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
            factoryDefaultsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
            eraseAllJobsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
            setupBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;

            okBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
            defaultsBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
            factoryDefaultsBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
            eraseAllJobsBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
            setupBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;

            settingslistBox.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugEditLabelTextColor;
            deviceSetupSerialNumberEdit.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugEditLabelTextColor;

            advancedSettingsGroupBox.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugLabelTextColor;
            deviceSetupGroupBox.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugLabelTextColor;
            deviceSetupSerialNumberLbl.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugLabelTextColor;
        }
        /// <summary>
        /// Applys the current labels font to controls.
        /// </summary>
        public void applyFont()
        {
            // Only the serial number edit follows the label font; other controls keep their
            // designer fonts.
            this.deviceSetupSerialNumberEdit.Font = memoryModuleFormInstance.LabelFont;
        }

        #endregion

        /// <summary>
        /// StartPosition is Manual, so the dialog appears only where a caller puts it through this
        /// method.
        /// </summary>
        public void setFormLocation(int formLeft, int formTop)
        {
            this.Left = formLeft;
            this.Top = formTop;
        }

        void setSize()
        {
            // Fixed size set on Load. It overrides the designer's much larger ClientSize, and
            // AutoSize is true.
            this.Width = 615;
            this.Height = 495;
        }

        //## Section General Memory Module Settings ##//
        #region General Memory Module Settings
        /// <summary>
        /// Set NumericUpDow control's serial number.
        /// </summary>
        /// <param name="serialNumber"></param>
        public void setDeviceSetupSerialNumber(uint serialNumber)
        {
            try
            {
                // The NumericUpDown Value setter throws when the value is outside
                // Minimum..Maximum. Maximum is 65535 and Minimum keeps its default of 0.
                this.deviceSetupSerialNumberEdit.Value = serialNumber;
            }
            catch
            {
                // A uint cannot be negative, so only values above 65535 land here; 70000, for
                // example, is shown as 65535.
                this.deviceSetupSerialNumberEdit.Value = this.deviceSetupSerialNumberEdit.Maximum;
            }
        }

        /// <summary>
        /// The picked setting will be displayed,
        /// other settings will be hidden.
        /// </summary>
        void displaySettings()
        {
            // An index of -1 (no selection) matches no case and leaves both panels as they are;
            // both start hidden in the designer.
            switch(settingslistBox.SelectedIndex)
            {
                //Advanced settings selected
                case 0:
                    this.advancedSettingsPanel.Visible = true;
                    this.deviceSetupPanel.Visible = false;
                    break;

                //Device setup selected
                case 1:
                    this.advancedSettingsPanel.Visible = false;
                    this.deviceSetupPanel.Visible = true;
                    break;
            }
        }
        #endregion

        #region Enable and disable controls
        public void disableControls()
        {
            // Disabling the group boxes also disables the buttons inside them. The list box stays
            // usable.
            this.setAdvancedSettingsGroupBoxEnabledState(false);
            this.setDeviceSetupGroupBoxEnabledState(false);
            this.setOkBtnEnabledState(false);
            this.setDefaultsBtnEnabledState(false);
        }
        public void enableControls()
        {
            this.setAdvancedSettingsGroupBoxEnabledState(true);
            this.setDeviceSetupGroupBoxEnabledState(true);
            this.setOkBtnEnabledState(true);
            this.setDefaultsBtnEnabledState(true);
        }


        void setAdvancedSettingsGroupBoxEnabledState(bool enabled)
        {
            // When called off the UI thread, Invoke runs this same method synchronously on the
            // control's thread, where it takes the else branch. The three setters below work the
            // same way.
            if (this.advancedSettingsGroupBox.InvokeRequired)
                this.advancedSettingsGroupBox.Invoke(new Action<bool>(setAdvancedSettingsGroupBoxEnabledState), enabled);
            else
                this.advancedSettingsGroupBox.Enabled = enabled;
        }
        void setDeviceSetupGroupBoxEnabledState(bool enabled)
        {
            if (this.deviceSetupGroupBox.InvokeRequired)
                this.deviceSetupGroupBox.Invoke(new Action<bool>(setDeviceSetupGroupBoxEnabledState), enabled);
            else
                this.deviceSetupGroupBox.Enabled = enabled;
        }


        void setOkBtnEnabledState(bool enabled)
        {
            if (this.okBtn.InvokeRequired)
                this.okBtn.Invoke(new Action<bool>(setOkBtnEnabledState), enabled);
            else
                this.okBtn.Enabled = enabled;
        }
        void setDefaultsBtnEnabledState(bool enabled)
        {
            if (this.defaultsBtn.InvokeRequired)
                this.defaultsBtn.Invoke(new Action<bool>(setDefaultsBtnEnabledState), enabled);
            else
                this.defaultsBtn.Enabled = enabled;
        }
        #endregion

        #region Settings        
        /// <summary>
        /// Get all settings
        /// </summary>
        void getSettings()
        {
            // A stored index of 1 is honoured only for a super user, because for anyone else the
            // list has one item; those users fall back to 0.
            if(Talrafen.Properties.Settings.Default.settings_memoryModuleSettingsSelectionIndex == 1)
            {
                if(memoryModuleFormInstance.mainFormInstance.SuperUser)
                {
                    // An index past the end of the list throws ArgumentOutOfRangeException and
                    // falls back to 0; a stored 5, for example, selects Advanced.
                    try { this.settingslistBox.SelectedIndex = Talrafen.Properties.Settings.Default.settings_memoryModuleSettingsSelectionIndex; }
                    catch (ArgumentOutOfRangeException) { this.settingslistBox.SelectedIndex = 0; }
                }
                else
                {
                    try { this.settingslistBox.SelectedIndex = 0; }
                    catch (ArgumentOutOfRangeException) { this.settingslistBox.SelectedIndex = 0; }
                }
            }
            else
            {
                // For any other stored value the index is applied as is. An index of -1 is
                // accepted by ListBox and leaves nothing selected, so neither panel shows; a value
                // past the end is caught and becomes 0.
                try { this.settingslistBox.SelectedIndex = Talrafen.Properties.Settings.Default.settings_memoryModuleSettingsSelectionIndex; }
                catch (ArgumentOutOfRangeException) { this.settingslistBox.SelectedIndex = 0; }
            }
        }
        /// <summary>
        /// Save all settings
        /// </summary>
        void saveSettings()
        {           
            try
            {
                // May store -1 if nothing is selected when the dialog closes; getSettings treats
                // that as described above.
                Talrafen.Properties.Settings.Default.settings_memoryModuleSettingsSelectionIndex = this.settingslistBox.SelectedIndex;
                // Any failure while saving is swallowed, so the dialog still closes.
                Talrafen.Properties.Settings.Default.Save();
            }
                catch { }            
        }

        /// <summary>
        /// Index of the selected setting has changed
        /// </summary>
        private void settingslistBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            displaySettings();
        }

        /// <summary>
        /// Close the settings dialog, when escape is pressed.
        /// </summary>
        private void settingsFormMemoryModule_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. KeyPreview is true, so the form sees the key before the
            // focused control does.
            if (e.KeyChar == (char)27)
                this.Close();
        }

        /// <summary>
        /// Set the settings to their defaults.
        /// </summary>
        private void setDefaultsBtn_Click(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Erase all sessions.
        /// </summary>
        private void eraseAllJobsBtn_Click(object sender, EventArgs e)
        {
            // Controls stay disabled while the prompt is open and while the erase runs on the UI
            // thread; they are enabled again whether the user agrees or not.
            this.disableControls();

            // Convert.ToChar(13) is a carriage return, used as a line break inside the message
            // text.
            if (this.memoryModuleFormInstance.mainFormInstance.showMessageBox_PromptResponse("The following operation will permanently erase all jobs in memory." + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToProceed, 1))
                this.memoryModuleFormInstance.eraseAllJobs();

            this.enableControls();
        }        

        private void okBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs for every kind of close: OK, Escape, the factory-defaults path or the window's
        /// close box. The owner is told first, then the list selection is saved.
        /// </summary>
        private void settingsFormMemoryModule_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.memoryModuleFormInstance.closeDeviceSettingsD3X();
            this.saveSettings();
        }

        private void factoryDefaultsBtn_Click(object sender, EventArgs e)
        {
            if (this.memoryModuleFormInstance.mainFormInstance.showMessageBox_PromptResponse("You are about to restore the device to its factory default settings." + Convert.ToChar(13) + Convert.ToChar(13) + "All settings, currently on the device, will be reset." + Convert.ToChar(13) + "This includes permanently deleting all jobs in memory." + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToProceed, 1))
            {
                // Restore first, then disconnect, then close. The Close call raises FormClosing,
                // so closeDeviceSettingsD3X and saveSettings still run.
                this.memoryModuleFormInstance.restoreFactoryDefaults();
                this.memoryModuleFormInstance.disconnect();
                this.Close();
            }
        }
        /// <summary>
        /// Each button swaps to the mouse-over image on enter and back to the normal image on
        /// leave; the handlers below do the same for the other buttons.
        /// </summary>
        private void eraseAllJobsBtn_MouseEnter(object sender, EventArgs e)
        {
            this.eraseAllJobsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }
        private void eraseAllJobsBtn_MouseLeave(object sender, EventArgs e)
        {
            this.eraseAllJobsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }
        private void factoryDefaultsBtn_MouseEnter(object sender, EventArgs e)
        {
            this.factoryDefaultsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }
        private void factoryDefaultsBtn_MouseLeave(object sender, EventArgs e)
        {
            this.factoryDefaultsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }
        private void setDefaultsBtn_MouseEnter(object sender, EventArgs e)
        {
            this.defaultsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }
        private void setDefaultsBtn_MouseLeave(object sender, EventArgs e)
        {
            this.defaultsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }
        //Change image when onto/off.
        private void okBtn_MouseEnter(object sender, EventArgs e)
        {
            this.okBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }
        private void okBtn_MouseLeave(object sender, EventArgs e)
        {
            this.okBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }
        #endregion

        //################## Setup Memory Module ############################
        #region Setup Memory Module

        #region Form Control Events

        private void setupBtn_MouseEnter(object sender, EventArgs e) { this.setupBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver; }
        private void setupBtn_MouseLeave(object sender, EventArgs e) { this.setupBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage; }

        private void setupBtn_Click(object sender, EventArgs e)
        {           
            // The edit is limited to 0..65535, so its decimal Value always converts to uint
            // without overflow.
            this.memoryModuleFormInstance.setupMemoryModule(Convert.ToUInt32(this.deviceSetupSerialNumberEdit.Value));
        }

        #endregion

        #endregion

        /// <summary>
        /// Frees the designer component container, if one was created, before the base Form
        /// cleanup.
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingslistBox = new System.Windows.Forms.ListBox();
            this.defaultsBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.advancedSettingsPanel = new System.Windows.Forms.Panel();
            this.advancedSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.factoryDefaultsBtn = new System.Windows.Forms.Button();
            this.eraseAllJobsBtn = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.deviceSetupPanel = new System.Windows.Forms.Panel();
            this.deviceSetupGroupBox = new System.Windows.Forms.GroupBox();
            this.deviceSetupSerialNumberEdit = new System.Windows.Forms.NumericUpDown();
            this.deviceSetupSerialNumberLbl = new System.Windows.Forms.Label();
            this.setupBtn = new System.Windows.Forms.Button();
            this.advancedSettingsPanel.SuspendLayout();
            this.advancedSettingsGroupBox.SuspendLayout();
            this.deviceSetupPanel.SuspendLayout();
            this.deviceSetupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSetupSerialNumberEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // settingslistBox
            // 
            this.settingslistBox.BackColor = System.Drawing.Color.White;
            this.settingslistBox.ForeColor = System.Drawing.Color.Black;
            this.settingslistBox.FormattingEnabled = true;
            this.settingslistBox.Items.AddRange(new object[] {
            "Advanced Settings"});
            this.settingslistBox.Location = new System.Drawing.Point(12, 12);
            this.settingslistBox.Name = "settingslistBox";
            this.settingslistBox.Size = new System.Drawing.Size(125, 407);
            this.settingslistBox.TabIndex = 0;
            this.settingslistBox.SelectedIndexChanged += new System.EventHandler(this.settingslistBox_SelectedIndexChanged);
            // 
            // defaultsBtn
            // 
            this.defaultsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.defaultsBtn.Enabled = false;
            this.defaultsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.defaultsBtn.Location = new System.Drawing.Point(406, 431);
            this.defaultsBtn.Name = "defaultsBtn";
            this.defaultsBtn.Size = new System.Drawing.Size(90, 27);
            this.defaultsBtn.TabIndex = 3;
            this.defaultsBtn.Text = "Defaults";
            this.defaultsBtn.UseVisualStyleBackColor = true;
            this.defaultsBtn.Visible = false;
            this.defaultsBtn.Click += new System.EventHandler(this.setDefaultsBtn_Click);
            this.defaultsBtn.MouseEnter += new System.EventHandler(this.setDefaultsBtn_MouseEnter);
            this.defaultsBtn.MouseLeave += new System.EventHandler(this.setDefaultsBtn_MouseLeave);
            // 
            // okBtn
            // 
            this.okBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.okBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.okBtn.Location = new System.Drawing.Point(502, 431);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(90, 27);
            this.okBtn.TabIndex = 4;
            this.okBtn.Text = "OK";
            this.okBtn.UseVisualStyleBackColor = true;
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            this.okBtn.MouseEnter += new System.EventHandler(this.okBtn_MouseEnter);
            this.okBtn.MouseLeave += new System.EventHandler(this.okBtn_MouseLeave);
            // 
            // advancedSettingsPanel
            // 
            this.advancedSettingsPanel.BackColor = System.Drawing.Color.Transparent;
            this.advancedSettingsPanel.Controls.Add(this.advancedSettingsGroupBox);
            this.advancedSettingsPanel.Location = new System.Drawing.Point(140, 0);
            this.advancedSettingsPanel.Name = "advancedSettingsPanel";
            this.advancedSettingsPanel.Size = new System.Drawing.Size(455, 425);
            this.advancedSettingsPanel.TabIndex = 1;
            this.advancedSettingsPanel.TabStop = true;
            this.advancedSettingsPanel.Visible = false;
            // 
            // advancedSettingsGroupBox
            // 
            this.advancedSettingsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedSettingsGroupBox.Controls.Add(this.factoryDefaultsBtn);
            this.advancedSettingsGroupBox.Controls.Add(this.eraseAllJobsBtn);
            this.advancedSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.advancedSettingsGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.advancedSettingsGroupBox.Location = new System.Drawing.Point(4, 6);
            this.advancedSettingsGroupBox.Name = "advancedSettingsGroupBox";
            this.advancedSettingsGroupBox.Size = new System.Drawing.Size(448, 415);
            this.advancedSettingsGroupBox.TabIndex = 0;
            this.advancedSettingsGroupBox.TabStop = false;
            this.advancedSettingsGroupBox.Text = "Advanced Settings";
            // 
            // factoryDefaultsBtn
            // 
            this.factoryDefaultsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.factoryDefaultsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.factoryDefaultsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.factoryDefaultsBtn.ForeColor = System.Drawing.Color.Black;
            this.factoryDefaultsBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.factoryDefaultsBtn.Location = new System.Drawing.Point(17, 61);
            this.factoryDefaultsBtn.Name = "factoryDefaultsBtn";
            this.factoryDefaultsBtn.Size = new System.Drawing.Size(105, 27);
            this.factoryDefaultsBtn.TabIndex = 4;
            this.factoryDefaultsBtn.Text = "Factory Defaults";
            this.factoryDefaultsBtn.UseVisualStyleBackColor = true;
            this.factoryDefaultsBtn.Click += new System.EventHandler(this.factoryDefaultsBtn_Click);
            this.factoryDefaultsBtn.MouseEnter += new System.EventHandler(this.factoryDefaultsBtn_MouseEnter);
            this.factoryDefaultsBtn.MouseLeave += new System.EventHandler(this.factoryDefaultsBtn_MouseLeave);
            // 
            // eraseAllJobsBtn
            // 
            this.eraseAllJobsBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.eraseAllJobsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.eraseAllJobsBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.eraseAllJobsBtn.ForeColor = System.Drawing.Color.Black;
            this.eraseAllJobsBtn.Location = new System.Drawing.Point(17, 28);
            this.eraseAllJobsBtn.Name = "eraseAllJobsBtn";
            this.eraseAllJobsBtn.Size = new System.Drawing.Size(105, 27);
            this.eraseAllJobsBtn.TabIndex = 0;
            this.eraseAllJobsBtn.Text = "Erase All Jobs";
            this.eraseAllJobsBtn.UseVisualStyleBackColor = true;
            this.eraseAllJobsBtn.Click += new System.EventHandler(this.eraseAllJobsBtn_Click);
            this.eraseAllJobsBtn.MouseEnter += new System.EventHandler(this.eraseAllJobsBtn_MouseEnter);
            this.eraseAllJobsBtn.MouseLeave += new System.EventHandler(this.eraseAllJobsBtn_MouseLeave);
            // 
            // deviceSetupPanel
            // 
            this.deviceSetupPanel.BackColor = System.Drawing.Color.Transparent;
            this.deviceSetupPanel.Controls.Add(this.deviceSetupGroupBox);
            this.deviceSetupPanel.Location = new System.Drawing.Point(601, 0);
            this.deviceSetupPanel.Name = "deviceSetupPanel";
            this.deviceSetupPanel.Size = new System.Drawing.Size(455, 425);
            this.deviceSetupPanel.TabIndex = 2;
            this.deviceSetupPanel.TabStop = true;
            this.deviceSetupPanel.Visible = false;
            // 
            // deviceSetupGroupBox
            // 
            this.deviceSetupGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSerialNumberEdit);
            this.deviceSetupGroupBox.Controls.Add(this.deviceSetupSerialNumberLbl);
            this.deviceSetupGroupBox.Controls.Add(this.setupBtn);
            this.deviceSetupGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.deviceSetupGroupBox.ForeColor = System.Drawing.Color.Navy;
            this.deviceSetupGroupBox.Location = new System.Drawing.Point(4, 6);
            this.deviceSetupGroupBox.Name = "deviceSetupGroupBox";
            this.deviceSetupGroupBox.Size = new System.Drawing.Size(448, 415);
            this.deviceSetupGroupBox.TabIndex = 10;
            this.deviceSetupGroupBox.TabStop = false;
            this.deviceSetupGroupBox.Text = "Device Setup";
            // 
            // deviceSetupSerialNumberEdit
            // 
            this.deviceSetupSerialNumberEdit.BackColor = System.Drawing.Color.White;
            this.deviceSetupSerialNumberEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.deviceSetupSerialNumberEdit.ForeColor = System.Drawing.Color.Black;
            this.deviceSetupSerialNumberEdit.Location = new System.Drawing.Point(15, 32);
            this.deviceSetupSerialNumberEdit.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.deviceSetupSerialNumberEdit.Name = "deviceSetupSerialNumberEdit";
            this.deviceSetupSerialNumberEdit.Size = new System.Drawing.Size(92, 20);
            this.deviceSetupSerialNumberEdit.TabIndex = 0;
            this.deviceSetupSerialNumberEdit.Value = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // deviceSetupSerialNumberLbl
            // 
            this.deviceSetupSerialNumberLbl.AutoSize = true;
            this.deviceSetupSerialNumberLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.deviceSetupSerialNumberLbl.ForeColor = System.Drawing.Color.Black;
            this.deviceSetupSerialNumberLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceSetupSerialNumberLbl.Location = new System.Drawing.Point(12, 16);
            this.deviceSetupSerialNumberLbl.Name = "deviceSetupSerialNumberLbl";
            this.deviceSetupSerialNumberLbl.Size = new System.Drawing.Size(76, 13);
            this.deviceSetupSerialNumberLbl.TabIndex = 35;
            this.deviceSetupSerialNumberLbl.Text = "Serial Number:";
            // 
            // setupBtn
            // 
            this.setupBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.setupBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.setupBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.setupBtn.ForeColor = System.Drawing.Color.Black;
            this.setupBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.setupBtn.Location = new System.Drawing.Point(330, 375);
            this.setupBtn.Name = "setupBtn";
            this.setupBtn.Size = new System.Drawing.Size(100, 27);
            this.setupBtn.TabIndex = 34;
            this.setupBtn.Text = "Setup";
            this.setupBtn.UseVisualStyleBackColor = true;
            this.setupBtn.Click += new System.EventHandler(this.setupBtn_Click);
            this.setupBtn.MouseEnter += new System.EventHandler(this.setupBtn_MouseEnter);
            this.setupBtn.MouseLeave += new System.EventHandler(this.setupBtn_MouseLeave);
            // 
            // settingsFormMemoryModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1594, 1376);
            this.Controls.Add(this.deviceSetupPanel);
            this.Controls.Add(this.advancedSettingsPanel);
            this.Controls.Add(this.defaultsBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.settingslistBox);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "settingsFormMemoryModule";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "settingsFormMemoryModule";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.settingsFormMemoryModule_FormClosing);
            this.Load += new System.EventHandler(this.settingsFormMemoryModule_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.settingsFormMemoryModule_KeyPress);
            this.advancedSettingsPanel.ResumeLayout(false);
            this.advancedSettingsGroupBox.ResumeLayout(false);
            this.deviceSetupPanel.ResumeLayout(false);
            this.deviceSetupGroupBox.ResumeLayout(false);
            this.deviceSetupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceSetupSerialNumberEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
