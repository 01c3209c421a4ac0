/*
 * Runs a Windows Forms window for a serial-connected recorder. It finds the device on a COM port,
 * identifies it and connects to it, lists its recorded jobs in a grid, and fetches job details or
 * downloads jobs into a folder the user picks. All device work goes through connectedRecorder.
 * That object is rebuilt on every connect and disconnect, and it reports back through five
 * callbacks: debug text, message boxes, prompts, the status strip and single grid rows. The Load
 * handler restores settings and lays out the panels before any device action, and each long
 * operation disables controls on this form and the main form before it starts and enables them
 * afterwards. Cancel clears the recorder's DownloadReady flag, which the download and job-detail
 * paths check to stop early, and the port, detection mode, window position and job directory are
 * saved when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class memoryModuleForm : Form
    {
        /// <summary>
        /// These match the Windows device-change broadcast codes. WndProc compares against
        /// WM_DEVICECHANGE, DBT_DEVICEARRIVAL, DBT_DEVICEREMOVECOMPLETE and DBT_DEVTYP_PORT to
        /// decide when to rebuild the port list.
        /// </summary>
        const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEQUERYREMOVE = 0x8001;
        private const int DBT_DEVICEQUERYREMOVEFAILED = 0x8002;
        private const int DBT_DEVICEREMOVEPENDING = 0x8003;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVICETYPESPECIFIC = 0x8005;
        private const int DBT_DEVTYP_OEM = 0x00000000;
        private const int DBT_DEVTYP_DEVNODE = 0x00000001;
        private const int DBT_DEVTYP_VOLUME = 0x00000002;
        private const int DBT_DEVTYP_PORT = 0x00000003;
        private const int DBT_DEVTYP_NET = 0x00000004;

        /// <summary>
        /// Read only in the Load handler. When true, the Start Page and End Page grid columns are
        /// shown; otherwise both are hidden, while their cells are still filled by
        /// updateJobGridRow.
        /// </summary>
        bool debugInfo = false;
        /// <summary>
        /// Replaced by a fresh genericRecorder in the constructor, in connect and in disconnect,
        /// and by a model-specific subclass once connect has identified the device. Code that keeps
        /// a reference to it across those calls ends up holding an old instance.
        /// </summary>
        public genericRecorder connectedRecorder; //All devices can connect to a generic recorder
        /// <summary>
        /// Both values hold their defaults when the constructor builds the first recorder.
        /// getSettings then passes the stored values through setCommunicationSettings, which also
        /// writes them into that recorder. Later recorders built in connect and disconnect receive
        /// these fields directly.
        /// </summary>
        int maxMessageRetries;
        double responseWaitTime;
        recorderCommunicationCommands_General myRecorderCommand; //All devices can send a generic recorder command
        commonUtils myCommonUtils;
        portListForm myPortListForm;
        public mainForm mainFormInstance;
        jobInfoForm myJobInfoForm;
        settingsFormMemoryModule mySettingsMemoryModuleForm;
        /// <summary>
        /// This is the port that every recorder call uses. comPortEdit_ValueChanged keeps it in
        /// step with comPortEdit, and identifyConnectedDevice can overwrite it by ref when auto
        /// detection finds a device.
        /// </summary>
        int globalComPortNumber = 1;
        /// <summary>
        /// Passed by ref to identifyConnectedDevice, which may change it, and then passed to the
        /// model-specific recorder constructor in connect.
        /// </summary>
        int communicationBaudRate = 230400;
        /// <summary>
        /// Target folder for downloads. It is loaded from settings, replaced by the folder chosen
        /// in a download dialog, shown in jobDirectoryTextBox, opened by the folder button and
        /// saved on close.
        /// </summary>
        public string jobDirectory = "";
        public System.Drawing.Font LabelFont;
        /// <summary>
        /// Shared by both download paths. Each path resets and starts it just before its recorder
        /// call and stops it just after, so the completion message shows only that run's time.
        /// </summary>
        System.Diagnostics.Stopwatch downloadElapsedTimeStopwatch = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Set true only after connectedRecorder.connect succeeds. Load and disconnect set it
        /// false.
        /// </summary>
        public bool deviceConnected = false;
        /// <summary>
        /// These flags record which detection button was chosen last. A click on the button that is
        /// already selected then neither saves the setting again nor reopens the port list.
        /// getSettings and quickPanelSettings set both flags to match the stored mode.
        /// </summary>
        bool autoComPortRadioButtonSelected = true;
        bool manualComPortRadioButtonSelected = true;

        /// <summary>
        /// Matches connectedRecorder.getFriendlyNameList. The two fields below hold the instances
        /// that WndProc starts asynchronously for port arrival and port removal.
        /// </summary>
        private delegate List<string> getFriendlyNameListDelegate();
        getFriendlyNameListDelegate mDelegUSBArival;
        getFriendlyNameListDelegate mDelegUSBRemoval;

        /// <summary>
        /// Every font, theme image and shared window comes from the main form passed in here.
        /// InitializeComponent must run first because the callbacks, applyLanguageText and the port
        /// list setup all touch controls it creates. The port list form gets setComPortNumber as
        /// its callback, so a port picked there lands in comPortEdit.
        /// </summary>
        public memoryModuleForm(mainForm mainFormInstance)
        {
            InitializeComponent();
            this.mainFormInstance = mainFormInstance;
            this.LabelFont = mainFormInstance.LabelFont; // Set the memoryModuleForms font to the same as in global settings

            // These five callbacks are the only path from the recorder to the UI. connect and
            // disconnect pass the same set each time they build a new recorder, so a change to one
            // callback here must be repeated there.
            connectedRecorder = new genericRecorder(
                setTextCallBack, // Debug
                messageBoxShowCallBack, // Error Messages
                messageBoxShow_PromptResponseCallBack, // Prompt Messages
                updateToolStripCallBack, // Output
                updateJobDataGridCallBack, // Update row in job grid
                maxMessageRetries,
                responseWaitTime);
            myRecorderCommand = new recorderCommunicationCommands_General();
            // Provides parseRedundantFilenameNumber, which the recursive downloadAllJobs uses when
            // it builds a free file name.
            myCommonUtils = new commonUtils();
            myPortListForm = new portListForm(setComPortNumber);
            applyLanguageText();
        }
        /// <summary>
        /// Order matters here. getSettings restores position, port, detection mode and directory
        /// before comPortDetectCheck reads the radio buttons. Fonts and theme are applied before
        /// quickPanelSettings measures and places the group boxes. The form always starts
        /// disconnected: job controls are disabled and the device value labels are blank.
        /// </summary>
        private void memoryModuleForm_Load(Object sender, EventArgs e)
        {
            // The window title comes from deviceResource, replacing the designer text.
            this.Text = deviceResource.memoryModuleName;
            // Offsets the tool strip a little from the form's top-left corner.
            mainToolStrip.Left = 12;
            mainToolStrip.Top = 4;
            getSettings();
            applyFont();
            applyTheme();
            comPortDetectCheck();
            initializeMainToolbar();
            quickPanelSettings();

            if (mainFormInstance.EnableDebugWindow) //show only during debugging
            {
                try
                {
                    // If the debug window was closed earlier, calling Show on the disposed form
                    // throws ObjectDisposedException. In that case a new window is built, stored
                    // back on the main form and shown.
                    mainFormInstance.myCommunicationForm.Show();
                }
                catch (System.ObjectDisposedException)
                {
                    mainFormInstance.myCommunicationForm = new communicationsForm(mainFormInstance);
                    mainFormInstance.myCommunicationForm.Show();
                }
            }

            //Customize the form to isolate only the necessary settings
            if (debugInfo)
            {
                // Setting this per column hides or shows it without changing the cell positions
                // that other methods write to.
                startPageColumn.Visible = true;
                endPageColumn.Visible = true;
            }
            else
            {
                startPageColumn.Visible = false;
                endPageColumn.Visible = false;
            }

            // Job controls stay off until a successful connect calls enableControls.
            disableControls();
            setToolStripColor_Default();
            // An empty status text with the default colour means idle.
            setToolStripStatusLabel(""); // initial text (") that it is ready
            deviceConnected = false; // You are not connected yet
            deviceTypeLbl2.Text = "";
            serialNumberLbl2.Text = "";
            deviceIDLbl2.Text = "";
            modelLbl2.Text = "";
            firmwareDateLbl2.Text = "";
            baudRateLbl2.Text = "";
        }
        /// <summary>
        /// Replaces the designer captions with languageResource strings and adds a trailing colon
        /// to field labels. settingsStartMenuItem receives the device-settings caption, which is
        /// the same text as its device-settings child. It runs once from the constructor, and the
        /// Load handler then overwrites only the window title.
        /// </summary>
        public void applyLanguageText()
        {
            connectBtn.Text = languageResource.str_Connect;
            getAllJobDetailsBtn.Text = languageResource.str_JobDetails;
            downloadAllJobsBtn.Text = languageResource.str_DownloadAll;
            downloadSelectedJobsBtn.Text = languageResource.str_DownloadSelected;
            cancelBtn.Text = languageResource.str_Cancel;
            comPortLbl.Text = languageResource.str_ComPort + ":";
            dataFileDirLocationLbl.Text = languageResource.str_DataFileDirectory + ":";
            deviceTypeLbl.Text = languageResource.str_Device + ":";
            serialNumberLbl.Text = languageResource.str_SerialNumber + ":";
            deviceIDLbl.Text = languageResource.str_DeviceID + ":";
            modelLbl.Text = languageResource.str_Model + ":";
            firmwareDateLbl.Text = languageResource.str_FirmwareDate + ":";
            baudRateLbl.Text = languageResource.str_BaudRate + ":";
            autoComPortRadioButton.Text = languageResource.str_Auto;
            manualComPortRadioButton.Text = languageResource.str_Manual;
            communicationGroupBox.Text = languageResource.str_Communication;
            comPortDetectGroupBox.Text = languageResource.str_Detection;
            controlsGroupBox.Text = languageResource.str_Controls;
            deviceInformationGroupBox.Text = languageResource.str_DeviceInformation;
            settingsToolStripDropDownButton.Text = languageResource.str_Settings;
            deviceSettingsToolStripMenuItem.Text = languageResource.str_DeviceSettings;
            globalSettingsToolStripMenuItem.Text = languageResource.str_GlobalSettings;
            helpToolStripDropDownButton.Text = languageResource.str_Help;
            softwareHelpToolStripMenuItem.Text = languageResource.str_SoftwareHelp;
            aboutToolStripMenuItem.Text = languageResource.str_About;
            settingsStartMenuItem.Text = languageResource.str_DeviceSettings;
            globalSettingsStartMenuItem.Text = languageResource.str_GlobalSettings;
            helpStartMenuItem.Text = languageResource.str_Help;
            aboutStartMenuItem.Text = languageResource.str_About;
            softwareHelpStartMenuItem.Text = languageResource.str_SoftwareHelp;

            // Other methods write cells by position in this column order: 0 job number, 1 size, 2
            // start time, 3 end time, 4 start page, 5 end page, 6 status.
            jobColumn.HeaderText = languageResource.str_Job;
            sizeColumn.HeaderText = languageResource.str_ApproxSize;
            startTimeColumn.HeaderText = languageResource.str_StartTime;
            endTimeColumn.HeaderText = languageResource.str_EndTime;
            startPageColumn.HeaderText = languageResource.str_StartPage;
            endPageColumn.HeaderText = languageResource.str_EndPage;
            statusColumn.HeaderText = languageResource.str_Status;

            // The context menu items use the same captions as the matching buttons.
            getAllJobDetailsContextStripMenuItem.Text = languageResource.str_JobDetails;
            downloadAllJobsContextStripMenuItem.Text = languageResource.str_DownloadAll;
            downloadSelectedContextStripMenuItem.Text = languageResource.str_DownloadSelected;
        }
        /// <summary>
        /// Chooses between one Start drop-down that holds both menus and separate Settings and Help
        /// drop-downs. It then styles the separate buttons and their items from ToolbarStyleIndex.
        /// </summary>
        public void initializeMainToolbar()
        {
            // Set the text and image relation around the menu **************************
            if (mainFormInstance.UseExpandedToolBar)
            {
                // The expanded layout hides Start. Both layouts reach the same handlers through
                // their own menu items.
                startToolStripDropDownButton.Visible = false;
                settingsToolStripDropDownButton.Visible = true;
                helpToolStripDropDownButton.Visible = true;
            }
            else
            {
                startToolStripDropDownButton.Visible = true;
                settingsToolStripDropDownButton.Visible = false;
                helpToolStripDropDownButton.Visible = false;
            }
            // Define the Toolbar look
            ToolStripItemDisplayStyle mainToolbarDisplayStyle;
            ToolStripItemDisplayStyle submenuToolbarDisplayStyle;
            TextImageRelation textImageRelation;
            ToolStripItemImageScaling imageScalingSize;
            // Index 0 shows icons on the bar and icon plus text in the menus. Index 1 shows text
            // only. Index 2 shows icon and text with images scaled to fit. Any other value gets
            // the index 0 look.
            switch (mainFormInstance.ToolbarStyleIndex)
            {
                case 0:
                    mainToolbarDisplayStyle = ToolStripItemDisplayStyle.Image;
                    submenuToolbarDisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    textImageRelation = TextImageRelation.ImageAboveText;
                    imageScalingSize = ToolStripItemImageScaling.None;
                    break;
                case 1:
                    mainToolbarDisplayStyle = ToolStripItemDisplayStyle.Text;
                    submenuToolbarDisplayStyle = ToolStripItemDisplayStyle.Text;
                    textImageRelation = TextImageRelation.ImageAboveText;
                    imageScalingSize = ToolStripItemImageScaling.None;
                    break;
                case 2:
                    mainToolbarDisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    submenuToolbarDisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    textImageRelation = TextImageRelation.ImageAboveText;
                    imageScalingSize = ToolStripItemImageScaling.SizeToFit;
                    break;
                default:
                    mainToolbarDisplayStyle = ToolStripItemDisplayStyle.Image;
                    submenuToolbarDisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    textImageRelation = TextImageRelation.ImageAboveText;
                    imageScalingSize = ToolStripItemImageScaling.None;
                    break;
            }
            // Only the separate Settings and Help buttons and their four items are restyled here.
            // The Start drop-down and its items keep the styles set in the designer.
            settingsToolStripDropDownButton.DisplayStyle = mainToolbarDisplayStyle;
            helpToolStripDropDownButton.DisplayStyle = mainToolbarDisplayStyle;

            settingsToolStripDropDownButton.TextImageRelation = textImageRelation;
            helpToolStripDropDownButton.TextImageRelation = textImageRelation;

            settingsToolStripDropDownButton.ImageScaling = imageScalingSize;
            helpToolStripDropDownButton.ImageScaling = imageScalingSize;


            deviceSettingsToolStripMenuItem.DisplayStyle = submenuToolbarDisplayStyle;
            globalSettingsToolStripMenuItem.DisplayStyle = submenuToolbarDisplayStyle;
            softwareHelpToolStripMenuItem.DisplayStyle = submenuToolbarDisplayStyle;
            aboutToolStripMenuItem.DisplayStyle = submenuToolbarDisplayStyle;
        }
        /// <summary>
        /// Copies the main form's label font to the port box and the six device value labels, then
        /// forwards the call to the device settings form if one is open.
        /// </summary>
        public void applyFont()
        {
            comPortEdit.Font = mainFormInstance.LabelFont;
            this.serialNumberLbl2.Font = mainFormInstance.LabelFont;
            this.deviceTypeLbl2.Font = mainFormInstance.LabelFont;
            this.deviceIDLbl2.Font = mainFormInstance.LabelFont;
            this.modelLbl2.Font = mainFormInstance.LabelFont;
            this.firmwareDateLbl2.Font = mainFormInstance.LabelFont;
            this.baudRateLbl2.Font = mainFormInstance.LabelFont;

            if (mySettingsMemoryModuleForm != null) { mySettingsMemoryModuleForm.applyFont(); }
        }
        public void applyTheme()
        {
            // Every image and colour is read from the main form, so calling this again after a
            // theme change there restyles this window. The open settings form, if any, is restyled
            // at the end.
            this.BackgroundImage = mainFormInstance.RecorderMainBackground;
            mainToolStrip.BackgroundImage = mainFormInstance.RecorderMenuBarTop;
            bottomPanel.BackgroundImage = mainFormInstance.RecorderMenuBarBottom;
            leftPanel.BackgroundImage = mainFormInstance.RecorderLeftPanelImage;
            rightPanel.BackgroundImage = mainFormInstance.RecorderRightPanelImage;
            //Buttons
            connectBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
            getAllJobDetailsBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
            downloadSelectedJobsBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
            downloadAllJobsBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
            cancelBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
            openExplorerBtn.BackgroundImage = mainFormInstance.OpenFolderButtonImage;

            // The Start items and the separate buttons take the same icons, so both layouts look
            // the same.
            startToolStripDropDownButton.Image = mainFormInstance.StartIcon;
            settingsToolStripDropDownButton.Image = mainFormInstance.DeviceSettingsIcon;
            deviceSettingsToolStripMenuItem.Image = mainFormInstance.DeviceSettingsIcon;
            globalSettingsToolStripMenuItem.Image = mainFormInstance.GlobalSettingsIcon;
            helpToolStripDropDownButton.Image = mainFormInstance.HelpIcon;

            settingsStartMenuItem.Image = mainFormInstance.DeviceSettingsIcon;
            globalSettingsStartMenuItem.Image = mainFormInstance.GlobalSettingsIcon;
            helpStartMenuItem.Image = mainFormInstance.HelpIcon;

            startToolStripDropDownButton.ForeColor = mainFormInstance.RecorderButtonTextColor;
            settingsToolStripDropDownButton.ForeColor = mainFormInstance.RecorderLabelTextColor;
            helpToolStripDropDownButton.ForeColor = mainFormInstance.RecorderLabelTextColor;
            connectBtn.ForeColor = mainFormInstance.RecorderButtonTextColor;
            getAllJobDetailsBtn.ForeColor = mainFormInstance.RecorderButtonTextColor;
            downloadSelectedJobsBtn.ForeColor = mainFormInstance.RecorderButtonTextColor;
            downloadAllJobsBtn.ForeColor = mainFormInstance.RecorderButtonTextColor;
            cancelBtn.ForeColor = mainFormInstance.RecorderButtonTextColor;
            comPortEdit.ForeColor = mainFormInstance.RecorderEditLabelTextColor;
            jobDirectoryTextBox.ForeColor = mainFormInstance.RecorderEditLabelTextColor;
            deviceTypeLbl2.ForeColor = mainFormInstance.RecorderTextBoxColor;
            serialNumberLbl2.ForeColor = mainFormInstance.RecorderTextBoxColor;
            deviceIDLbl2.ForeColor = mainFormInstance.RecorderTextBoxColor;
            modelLbl2.ForeColor = mainFormInstance.RecorderTextBoxColor;
            firmwareDateLbl2.ForeColor = mainFormInstance.RecorderTextBoxColor;
            baudRateLbl2.ForeColor = mainFormInstance.RecorderTextBoxColor;
            communicationGroupBox.ForeColor = mainFormInstance.RecorderLabelTextColor;
            controlsGroupBox.ForeColor = mainFormInstance.RecorderLabelTextColor;
            deviceInformationGroupBox.ForeColor = mainFormInstance.RecorderLabelTextColor;
            comPortDetectGroupBox.ForeColor = mainFormInstance.RecorderLabelTextColor;
            autoComPortRadioButton.ForeColor = mainFormInstance.RecorderLabelTextColor;
            manualComPortRadioButton.ForeColor = mainFormInstance.RecorderLabelTextColor;
            comPortLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            dataFileDirLocationLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            deviceTypeLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            serialNumberLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            deviceIDLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            modelLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            firmwareDateLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;
            baudRateLbl.ForeColor = mainFormInstance.RecorderLabelTextColor;

            //Datagridview
            jobGrid.DefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            // RowsDefaultCellStyle and AlternatingRowsDefaultCellStyle take precedence over
            // DefaultCellStyle, and the alternating style applies to every second row. All three
            // are themed so every cell takes the theme colours.
            jobGrid.DefaultCellStyle.BackColor = mainFormInstance.TablePrimaryColor;
            jobGrid.DefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            jobGrid.DefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;

            jobGrid.AlternatingRowsDefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            jobGrid.AlternatingRowsDefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            jobGrid.AlternatingRowsDefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;

            // This is the only setting that differs between the two row styles, which gives the
            // striped look.
            jobGrid.AlternatingRowsDefaultCellStyle.BackColor = mainFormInstance.TableAlternateColor;

            jobGrid.RowsDefaultCellStyle.ForeColor = mainFormInstance.TableTextColor;
            jobGrid.RowsDefaultCellStyle.SelectionBackColor = mainFormInstance.TableSelectedRowColor;
            jobGrid.RowsDefaultCellStyle.SelectionForeColor = mainFormInstance.TableSelectedRowTextColor;
            jobGrid.RowsDefaultCellStyle.BackColor = mainFormInstance.TablePrimaryColor;

            if (mySettingsMemoryModuleForm != null) { mySettingsMemoryModuleForm.applyTheme(); }
        }
        // Handles the Output toolStripLabel changing to "standard" style.
        private void setToolStripColor_Default()
        {
            // The background image is cleared because the other styles set one, and it would
            // otherwise stay in place and cover BackColor.
            toolStripStatusLabel.ForeColor = System.Drawing.Color.Black;
            toolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            toolStripStatusLabel.BackgroundImage = null;
        }
        // Handles the Output toolStripLabel changing to "error" style.
        private void setToolStripColor_Red()
        {
            // The red, green and yellow styles each pair a gradient image with a matching back
            // colour and a readable fore colour.
            System.Drawing.Bitmap bmp = myResource.redGradient02;
            toolStripStatusLabel.BackgroundImage = bmp;
            toolStripStatusLabel.ForeColor = System.Drawing.Color.White;
            toolStripStatusLabel.BackColor = System.Drawing.Color.Maroon;
        }
        // Handles the Output toolStripLabel changing to "ready" style.
        private void setToolStripColor_Green()
        {
            System.Drawing.Bitmap bmp = myResource.greenGradient;
            toolStripStatusLabel.BackgroundImage = bmp;
            toolStripStatusLabel.ForeColor = System.Drawing.Color.Lime;
            toolStripStatusLabel.BackColor = System.Drawing.Color.Green;
        }
        // Handles the Output toolStripLabel changing to "busy" style.
        private void setToolStripColor_Yellow()
        {
            System.Drawing.Bitmap bmp = myResource.oliveGradient;
            toolStripStatusLabel.BackgroundImage = bmp;
            toolStripStatusLabel.ForeColor = System.Drawing.Color.Yellow;
            toolStripStatusLabel.BackColor = System.Drawing.Color.Olive;
        }
        // Handles the Output toolStripLabel changing to the style given by the index.
        public void setToolStripColor(int index)
        {
            switch (index)
            {
                case 0:
                    setToolStripColor_Default();
                    break;
                case 1:
                    setToolStripColor_Red();
                    break;
                case 2:
                    setToolStripColor_Green();
                    break;
                case 3:
                    setToolStripColor_Yellow();
                    break;
                default:
                    setToolStripColor_Default();
                    break;
            }
        }
        // Handles the Output toolStripLabel text being changed.
        public void setToolStripStatusLabel(string value)
        {
            // Plain assignment; none of the status setters marshal to the UI thread the way the
            // enabled-state setters do.
            toolStripStatusLabel.Text = value;
        }
        // Handles the Output progressBarValue value for values changing.
        public void setProgressBarValue(int value)
        {
            // Clamps into the bar's range before assigning, because ProgressBar.Value throws
            // outside Minimum..Maximum. With the default range of 0 to 100, a value of 150 shows
            // as 100 and -5 shows as 0. If the assignment still throws, the bar is shown full.
            try
            {
                if (value < toolStripProgressBar.Minimum)
                {
                    toolStripProgressBar.Value = toolStripProgressBar.Minimum;
                }
                else if (value > toolStripProgressBar.Maximum)
                {
                    toolStripProgressBar.Value = toolStripProgressBar.Maximum;
                }
                else
                {
                    toolStripProgressBar.Value = value;
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
                toolStripProgressBar.Value = toolStripProgressBar.Maximum;
            }
        }
        // Gets the toolStripProgressBar value.
        public int getProgressBarValue()
        {
            // With the minimum and maximum getters, this lets callers work in the bar's own range;
            // the job-detail and download paths reset progress with getProgressBarMinimum.
            return toolStripProgressBar.Value;
        }
        // Gets the toolStripProgressBar minimum.
        public int getProgressBarMinimum()
        {
            return toolStripProgressBar.Minimum;
        }
        // Gets the toolStripProgressBar maximum.
        public int getProgressBarMaximum()
        {
            return toolStripProgressBar.Maximum;
        }
        // Handles the generic Action assigned to "set text" for the setDebugText method in the setup.
        private void setTextCallBack(string text)
        {
            // Sends recorder debug text to the communications window through setDebugText, which
            // may reopen that window first.
            setDebugText(text);
        }
        // Handles the generic Action assigned to "message box show" types for the setDebugText method in the setup.
        private void messageBoxShowCallBack(string text, int messageTypeIndex)
        {
            // Index 0 shows an error box, 1 a warning and 2 a success notice; any other index
            // shows nothing. Each box is owned by this form so it stays over it.
            switch (messageTypeIndex)
            {
                case 0:
                    MessageBox.Show(this, text, languageResource.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case 1:
                    MessageBox.Show(this, text, languageResource.str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case 2:
                    MessageBox.Show(this, text, languageResource.str_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }
        // Handles the generic Action assigned to "show message and prompt" types for the setDebugText method in the setup.
        private bool messageBoxShow_PromptResponseCallBack(string text, int messageTypeIndex)
        {
            // Returns true only for the affirmative button: OK for index 0, Yes for 1 and Retry
            // for 2. Any other index returns false without showing a box.
            switch (messageTypeIndex)
            {
                case 0:
                    if (MessageBox.Show(this, text, languageResource.str_Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) { return true; }
                    return false;
                case 1:
                    if (MessageBox.Show(this, text, languageResource.str_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) { return true; }
                    return false;
                case 2:
                    if (MessageBox.Show(this, text, languageResource.str_Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry) { return true; }
                    return false;
                default:
                    return false;
            }
        }
        // Handles case where the current state is updated.  The consolidated outputs are for the toolStripLabel (status) 
        // and toolStripProgressBarValue.
        private void updateToolStripCallBack(string toolStripLabelText, int toolStripLabelColorIndex, int progressBarValue)
        {
            // Text, colour and progress are set together, so one recorder callback updates the
            // whole status strip at once.
            setToolStripStatusLabel(toolStripLabelText);
            setToolStripColor(toolStripLabelColorIndex);
            setProgressBarValue(progressBarValue);
        }
        // Handles case where an update to the job is needed.
        private void updateJobDataGridCallBack(jobTreeNode jobNode, bool selectedRow)
        {
            // Clears every selection first. When selectedRow is true, the updated job then ends up
            // as the only selected row.
            for (int i = 0; i < this.jobGrid.RowCount; i++)
            {
                if (jobGrid.Rows[i].Selected) { jobGrid.Rows[i].Selected = false; }
            }
            updateJobGridRow(jobNode, selectedRow);
        }
        /// <summary>
        /// Rebuilds the side panels from stored settings. With advanced communications on, the
        /// detection and port controls are shown and the saved detection mode is restored. With it
        /// off, auto detection is forced and those controls are hidden. The Connect button is
        /// moved, the group height follows it, and flexPanelLocation then places the Controls group
        /// below.
        /// </summary>
        public void quickPanelSettings()
        {
            // The device information group is shown or hidden as a whole before its rows are
            // arranged further down.
            deviceInformationGroupBox.Visible = Talrafen.Properties.Settings.Default.settings_displayDeviceInformationPanel;

            // Test show/hide communication panel
            if (Talrafen.Properties.Settings.Default.settings_advancedCommunications) // True
            {
                this.comPortDetectGroupBox.Visible = true;
                this.comPortLbl.Visible = true;
                this.comPortEdit.Visible = true;
                // Changing Checked here can raise CheckedChanged but not Click, so the click
                // handlers and their save logic do not run; the flags are set by hand instead.
                if (Talrafen.Properties.Settings.Default.settings_memoryModuleComPortDetection) // true == auto, false == manual
                {
                    autoComPortRadioButton.Checked = true;
                    autoComPortRadioButtonSelected = true;
                    manualComPortRadioButtonSelected = false;
                }
                else
                {
                    manualComPortRadioButton.Checked = true;
                    autoComPortRadioButtonSelected = false;
                    manualComPortRadioButtonSelected = true;
                }
                comPortDetectCheck();

                // With the advanced controls shown, the button sits at 147 and the group is 187
                // high. When they are hidden the button moves to 32 and the group shrinks to 72.
                connectBtn.Top = 147;
                connectBtn.Left = 10;
                communicationGroupBox.Height = connectBtn.Top + 40;
            }
            else
            {
                this.comPortDetectGroupBox.Visible = false;
                this.comPortLbl.Visible = false;
                this.comPortEdit.Visible = false;
                // The port controls are hidden, so detection falls back to auto for this session.
                // The stored detection setting is not written here.
                autoComPortRadioButton.Checked = true;
                autoComPortRadioButtonSelected = true;
                manualComPortRadioButtonSelected = false;
                comPortDetectCheck();

                connectBtn.Top = 32;
                connectBtn.Left = 10;
                communicationGroupBox.Height = connectBtn.Top + 40;
            }
            /////////////////

            if (Talrafen.Properties.Settings.Default.settings_displayDeviceInformationPanel)
            {
                // Rows are packed first, and then each label and panel pair is shown or hidden by
                // the same setting that decided its slot. The baud rate row is not touched here
                // and keeps its designer position.
                deviceInformationSettingsLocation();
                serialNumberPanel.Visible = Talrafen.Properties.Settings.Default.settings_serialNumberCheckBox;
                serialNumberLbl.Visible = Talrafen.Properties.Settings.Default.settings_serialNumberCheckBox;

                deviceTypePanel.Visible = Talrafen.Properties.Settings.Default.settings_deviceCheckBox;
                deviceTypeLbl.Visible = Talrafen.Properties.Settings.Default.settings_deviceCheckBox;

                deviceIDPanel.Visible = Talrafen.Properties.Settings.Default.settings_deviceIDCheckBox;
                deviceIDLbl.Visible = Talrafen.Properties.Settings.Default.settings_deviceIDCheckBox;

                modelPanel.Visible = Talrafen.Properties.Settings.Default.settings_modelCheckBox;
                modelLbl.Visible = Talrafen.Properties.Settings.Default.settings_modelCheckBox;

                firmwareDatePanel.Visible = Talrafen.Properties.Settings.Default.settings_firmwareDateCheckBox;
                firmwareDateLbl.Visible = Talrafen.Properties.Settings.Default.settings_firmwareDateCheckBox;
            }
            // Must run after the communication group height is final, because the Controls group
            // is placed relative to it.
            flexPanelLocation();
        }
        // Handles the process of retrieving and applying settings from the Settings.settings file.
        private void getSettings()
        {
            // Check to confirm that the settings are in visible range, in case monitors have been changed.
            if (Talrafen.Properties.Settings.Default.settings_memoryModuleFormLeft < 0 ||
                Talrafen.Properties.Settings.Default.settings_memoryModuleFormTop < 0 ||
                Talrafen.Properties.Settings.Default.settings_memoryModuleFormLeft >= SystemInformation.VirtualScreen.Width ||
                Talrafen.Properties.Settings.Default.settings_memoryModuleFormTop >= SystemInformation.VirtualScreen.Height)
            {
                // A saved position off the virtual screen resets to the top-left corner: a
                // negative value, or a value at or past the screen width or height. On a desktop
                // 1920 wide, a saved Left of 2500 becomes 0.
                this.Left = 0;
                this.Top = 0;
            }
            else
            {
                this.Left = Talrafen.Properties.Settings.Default.settings_memoryModuleFormLeft;
                this.Top = Talrafen.Properties.Settings.Default.settings_memoryModuleFormTop;
            }
            try
            {
                // The port box accepts only 1 to 256 and throws ArgumentOutOfRangeException
                // otherwise, so a stored 0 or 300 becomes 256.
                comPortEdit.Value = Talrafen.Properties.Settings.Default.settings_memoryModuleComPortValue;
            }
            catch (ArgumentOutOfRangeException)
            {
                //Com Port Value is outside the maximum | minimum boundaries
                comPortEdit.Value = comPortEdit.Maximum;
            }

            // Assigning Value runs comPortEdit_ValueChanged only when the value actually changes.
            // This line covers the case where the stored port equals the current value and no
            // event fired.
            globalComPortNumber = Convert.ToInt16(comPortEdit.Value);

            if (Talrafen.Properties.Settings.Default.settings_memoryModuleComPortDetection)
            {
                autoComPortRadioButton.Checked = true;
                autoComPortRadioButtonSelected = true;
                manualComPortRadioButtonSelected = false;
            }
            else
            {
                manualComPortRadioButton.Checked = true;
                autoComPortRadioButtonSelected = false;
                manualComPortRadioButtonSelected = true;
            }

            // Writes the stored retry count and wait time into the recorder that the constructor
            // built.
            setCommunicationSettings(Talrafen.Properties.Settings.Default.settings_sendMessageRetry, Convert.ToDouble(Talrafen.Properties.Settings.Default.settings_responseWaitTime));
            //Get the jobDirectory
            jobDirectory = Talrafen.Properties.Settings.Default.settings_jobDirectory;
            // The text box only displays the folder; jobDirectory is the value that downloads use.
            jobDirectoryTextBox.Text = jobDirectory;
        }
        // Handles the process of saving the settings to the Settings.settings file.
        private void saveSettings()
        {
            try
            {
                // A minimized window reports an off-screen position, so the window is restored
                // first and a usable Left and Top are saved.
                if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;

                // Positions off the virtual screen are stored as 0,0.
                if (this.Left < 0 || this.Top < 0 ||
                    this.Left > SystemInformation.VirtualScreen.Width || this.Top > SystemInformation.VirtualScreen.Height)
                {
                    Talrafen.Properties.Settings.Default.settings_memoryModuleFormLeft = 0;
                    Talrafen.Properties.Settings.Default.settings_memoryModuleFormTop = 0;
                }
                else
                {
                    Talrafen.Properties.Settings.Default.settings_memoryModuleFormLeft = this.Left;
                    Talrafen.Properties.Settings.Default.settings_memoryModuleFormTop = this.Top;
                }

                // The port, detection mode and directory are stored together with the position.
                // Any failure while saving is ignored, so closing goes on.
                Talrafen.Properties.Settings.Default.settings_memoryModuleComPortValue = Convert.ToInt16(comPortEdit.Value);
                Talrafen.Properties.Settings.Default.settings_memoryModuleComPortDetection = autoComPortRadioButton.Checked;
                Talrafen.Properties.Settings.Default.settings_jobDirectory = jobDirectory;
                Talrafen.Properties.Settings.Default.Save();  // Saves settings in application configuration file 
            }
            catch
            {

            }

        }
        // Creates and displays MU1 settings.
        private void displayDeviceSettings(int left, int top)
        {
            // Only one settings window exists at a time; a second request brings the open one to
            // the front. The new window opens 50 pixels right of and below the given point and
            // gets the serial number before it is shown. closeDeviceSettingsD3X clears the
            // reference when that window closes.
            if (mySettingsMemoryModuleForm == null)
            {
                mySettingsMemoryModuleForm = new settingsFormMemoryModule(this);
                mySettingsMemoryModuleForm.setFormLocation(left + 50, top + 50);
                // Runs before Show so the window appears with the connected device's serial number
                // already filled in.
                refreshSettings();
                mySettingsMemoryModuleForm.Show();
            }
            else
            {
                mySettingsMemoryModuleForm.BringToFront();
            }
        }
        // Pass on the refresh to the settings form.
        public void refreshSettings()
        {
            // Does nothing while the settings form is closed.
            if (mySettingsMemoryModuleForm != null) { mySettingsMemoryModuleForm.setDeviceSetupSerialNumber(connectedRecorder.DeviceSerialNumber_int); }
        }
        // Handles the placement of device information controls, which are user selectable
        private void deviceInformationSettingsLocation()
        {
            // Packs only the enabled rows, starting at y 32 with 39 pixels per row, each value
            // panel 16 pixels below its label. With device and model enabled: device label 32 and
            // panel 48, model label 71 and panel 87, and box height 39*2+39 = 117. The row order
            // device, serial number, device ID, model, firmware date is fixed here.
            int defTop = 32;
            int position = 0;
            if (Talrafen.Properties.Settings.Default.settings_deviceCheckBox)
            {
                deviceTypeLbl.Top = defTop + position * 39;
                deviceTypePanel.Top = defTop + 16 + position * 39;
                position++;
            }
            if (Talrafen.Properties.Settings.Default.settings_serialNumberCheckBox)
            {
                serialNumberLbl.Top = defTop + position * 39;
                serialNumberPanel.Top = defTop + 16 + position * 39;
                position++;
            }
            if (Talrafen.Properties.Settings.Default.settings_deviceIDCheckBox)
            {
                deviceIDLbl.Top = defTop + position * 39;
                deviceIDPanel.Top = defTop + 16 + position * 39;
                position++;
            }
            if (Talrafen.Properties.Settings.Default.settings_modelCheckBox)
            {
                modelLbl.Top = defTop + position * 39;
                modelPanel.Top = defTop + 16 + position * 39;
                position++;
            }
            if (Talrafen.Properties.Settings.Default.settings_firmwareDateCheckBox)
            {
                firmwareDateLbl.Top = defTop + position * 39;
                firmwareDatePanel.Top = defTop + 16 + position * 39;
                position++;
            }

            deviceInformationGroupBox.Height = 39 * position + 39;
        }
        // Handles the overall size / position of the GroupBox components
        private void flexPanelLocation()
        {
            // Puts the Controls group 17 pixels below the communication group, so its top is 204
            // with advanced communications and 89 without. It also pins the device information box
            // at 12 when that box is shown.
            int nextLocation = 12;

            controlsGroupBox.Top = communicationGroupBox.Height + 17;

            if (Talrafen.Properties.Settings.Default.settings_displayDeviceInformationPanel)
            {
                deviceInformationGroupBox.Top = nextLocation;
                nextLocation += deviceInformationGroupBox.Height + 5;
            }
        }
        // Handles the case where the settings form closes itself, usually back to this from
        public void closeDeviceSettingsD3X()
        {
            // Called by the settings form when it closes. After this, displayDeviceSettings builds
            // a new settings form, and applyFont, applyTheme and the enable and disable methods
            // stop forwarding to it.
            this.mySettingsMemoryModuleForm = null;
        }
        // Getter for jojbDirectory
        public string getJobDirectory()
        {
            // Returns the folder last chosen or loaded, which can differ from the stored setting
            // until the form closes.
            return jobDirectory;
        }
        // Passing on the information to member variables
        public void setCommunicationSettings(int maxMessageRetries, double responseWaitTime)
        {
            // Keeps the values for recorders built later in connect and disconnect, and updates
            // the current recorder at once.
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            connectedRecorder.MaxMessageRetries = maxMessageRetries;
            connectedRecorder.ResponseWaitTime = responseWaitTime;
        }
        // Checks to see if communicationsForm is made, avoids error associated with using a disposed form
        // sets the global toDebugWindow text to the text value given in the function instance.
        private void setDebugText(string text)
        {
            // When the debug window is enabled but flagged as hidden, it is flagged as shown, and
            // if it was disposed it is rebuilt and shown before the text is written. With the
            // debug window disabled, nothing is written.
            if (!mainFormInstance.myCommunicationForm.isShown && mainFormInstance.EnableDebugWindow)
            {
                mainFormInstance.myCommunicationForm.isShown = true;
                if (mainFormInstance.myCommunicationForm.IsDisposed)
                {
                    mainFormInstance.myCommunicationForm = new communicationsForm(mainFormInstance);
                    mainFormInstance.myCommunicationForm.Show();
                }
            }
            if (mainFormInstance.EnableDebugWindow)
            {
                mainFormInstance.myCommunicationForm.setOutputText(text);
            }
        }
        // Mostly used for refreshing the log window 
        private void setDebugText()
        {
            // Same reopen check as the text overload, but it clears the log instead of writing to
            // it.
            if (!mainFormInstance.myCommunicationForm.isShown && mainFormInstance.EnableDebugWindow)
            {
                mainFormInstance.myCommunicationForm.isShown = true;
                if (mainFormInstance.myCommunicationForm.IsDisposed)
                {
                    mainFormInstance.myCommunicationForm = new communicationsForm(mainFormInstance);
                    mainFormInstance.myCommunicationForm.Show();
                }
            }
            if (mainFormInstance.EnableDebugWindow)
            {
                mainFormInstance.myCommunicationForm.clearLog();
            }
        }
        // Handles the case where the auto|manual radiobutton state selection has been changed
        private void comPortDetectCheck()
        {
            // Auto detection disables the port label and box; manual detection enables them. With
            // neither button checked, their states are left as they are.
            if (autoComPortRadioButton.Checked) // disable port
            {
                setComPortLabelEnabledState(false);
                setComPortEditEnabledState(false);
            }
            else if (manualComPortRadioButton.Checked) // enable port
            {
                setComPortLabelEnabledState(true);
                setComPortEditEnabledState(true);
            }
        }
        /// <summary>
        /// Also serves as the callback of the port list form. Setting Value fires
        /// comPortEdit_ValueChanged, which updates globalComPortNumber. A port below 1 or above 256
        /// is shown and used as 256.
        /// </summary>
        public void setComPortNumber(int comPortNumber)
        {
            try
            {
                comPortEdit.Value = comPortNumber;
            }
            catch (ArgumentOutOfRangeException)
            {
                //Com Port Value is outside the maximum | minimum boundaries
                comPortEdit.Value = comPortEdit.Maximum;
            }
        }
        /// <summary>
        /// comPortDetectCheck must run after the port box is enabled, because it disables the box
        /// and its label again when auto detection is selected.
        /// </summary>
        public void enableCommunicationControls()
        {
            setComPortDetectGroupBoxEnabledState(true);
            setComPortEditEnabledState(true);
            setConnectBtnEnabledState(true);
            comPortDetectCheck();
            // Brings back the title-bar buttons that disableCommunicationControls removes while an
            // operation runs.
            setControlBoxEnabledState(true);
            setGlobalSettingsToolStripButtonEnabledState(true);
            setGlobalSettingsStartMenuItemEnabledState(true);
        }
        /// <summary>
        /// Also hides the title-bar buttons through ControlBox, so the window cannot be closed from
        /// there during a device call.
        /// </summary>
        public void disableCommunicationControls()
        {
            setComPortDetectGroupBoxEnabledState(false);
            setComPortEditEnabledState(false);
            setConnectBtnEnabledState(false);
            setControlBoxEnabledState(false);
            setGlobalSettingsToolStripButtonEnabledState(false);
            setGlobalSettingsStartMenuItemEnabledState(false);
        }
        /// <summary>
        /// Enables everything that needs a connected device: the grid, the job buttons, the context
        /// menu items, the device settings entries and the device information labels. The open
        /// settings form is told as well. disableControls turns off the same list and runs on Load
        /// and on disconnect.
        /// </summary>
        public void enableControls()
        {
            setJobGridEnabledState(true);
            setGetAllJobDetailsBtnEnabledState(true);
            setDownloadAllJobsBtnEnabledState(true);
            setDownloadSelectedJobsBtnEnabledState(true);
            getAllJobDetailsContextStripMenuItem.Enabled = true;
            downloadAllJobsContextStripMenuItem.Enabled = true;
            downloadSelectedContextStripMenuItem.Enabled = true;
            setSettingsToolStripButtonEnabledState(true);
            setSettingsStartMenuItemEnabledState(true);
            setDeviceTypeLblEnabledState(true);
            setSerialNumberLblEnabledState(true);
            setDeviceIDLblEnabledState(true);
            setModelLblEnabledState(true);
            setFirmwareDateLblEnabledState(true);
            setBaudRateLblEnabledState(true);
            setDeviceTypeLbl2EnabledState(true);
            setSerialNumberLbl2EnabledState(true);
            setDeviceIDLbl2EnabledState(true);
            setModelLbl2EnabledState(true);
            setFirmwareDateLbl2EnabledState(true);
            setBaudRateLbl2EnabledState(true);
            if (mySettingsMemoryModuleForm != null)
            {
                mySettingsMemoryModuleForm.enableControls();
            }
        }
        public void disableControls()
        {
            setJobGridEnabledState(false);
            setGetAllJobDetailsBtnEnabledState(false);
            setDownloadAllJobsBtnEnabledState(false);
            setDownloadSelectedJobsBtnEnabledState(false);
            getAllJobDetailsContextStripMenuItem.Enabled = false;
            downloadAllJobsContextStripMenuItem.Enabled = false;
            downloadSelectedContextStripMenuItem.Enabled = false;
            setSettingsToolStripButtonEnabledState(false);
            setSettingsStartMenuItemEnabledState(false);
            setDeviceTypeLblEnabledState(false);
            setSerialNumberLblEnabledState(false);
            setDeviceIDLblEnabledState(false);
            setModelLblEnabledState(false);
            setFirmwareDateLblEnabledState(false);
            setBaudRateLblEnabledState(false);
            setDeviceTypeLbl2EnabledState(false);
            setSerialNumberLbl2EnabledState(false);
            setDeviceIDLbl2EnabledState(false);
            setModelLbl2EnabledState(false);
            setFirmwareDateLbl2EnabledState(false);
            setBaudRateLbl2EnabledState(false);
            if (mySettingsMemoryModuleForm != null)
            {
                mySettingsMemoryModuleForm.disableControls();
            }
        }
        /// <summary>
        /// Each setter below calls itself again on the thread that owns the control when it is
        /// called from another thread. Invoke waits for that call to finish, so the caller sees the
        /// new state when it returns.
        /// </summary>
        private void setJobGridEnabledState(bool enabled)
        {
            if (jobGrid.InvokeRequired) { jobGrid.Invoke((Action<bool>)setJobGridEnabledState, enabled); }
            else { jobGrid.Enabled = enabled; }
        }
        private void setConnectBtnEnabledState(bool enabled)
        {
            if (connectBtn.InvokeRequired) { connectBtn.Invoke((Action<bool>)setConnectBtnEnabledState, enabled); }
            else { connectBtn.Enabled = enabled; }
        }
        private void setControlBoxEnabledState(bool enabled)
        {
            if (this.InvokeRequired) { this.Invoke((Action<bool>)setControlBoxEnabledState, enabled); }
            else { this.ControlBox = enabled; }
        }
        private void setComPortDetectGroupBoxEnabledState(bool enabled)
        {
            if (comPortDetectGroupBox.InvokeRequired) { comPortDetectGroupBox.Invoke((Action<bool>)setComPortDetectGroupBoxEnabledState, enabled); }
            else { comPortDetectGroupBox.Enabled = enabled; }
        }
        private void setComPortEditEnabledState(bool enabled)
        {
            if (comPortEdit.InvokeRequired) { comPortEdit.Invoke((Action<bool>)setComPortEditEnabledState, enabled); }
            else { comPortEdit.Enabled = enabled; }
        }
        private void setComPortLabelEnabledState(bool enabled)
        {
            if (comPortLbl.InvokeRequired) { comPortLbl.Invoke((Action<bool>)setComPortLabelEnabledState, enabled); }
            else { comPortLbl.Enabled = enabled; }
        }
        private void setGetAllJobDetailsBtnEnabledState(bool enabled)
        {
            if (getAllJobDetailsBtn.InvokeRequired) { getAllJobDetailsBtn.Invoke((Action<bool>)setGetAllJobDetailsBtnEnabledState, enabled); }
            else { getAllJobDetailsBtn.Enabled = enabled; }
        }
        private void setDownloadAllJobsBtnEnabledState(bool enabled)
        {
            if (downloadAllJobsBtn.InvokeRequired) { downloadAllJobsBtn.Invoke((Action<bool>)setDownloadAllJobsBtnEnabledState, enabled); }
            else { downloadAllJobsBtn.Enabled = enabled; }
        }
        private void setDownloadSelectedJobsBtnEnabledState(bool enabled)
        {
            if (downloadSelectedJobsBtn.InvokeRequired) { downloadSelectedJobsBtn.Invoke((Action<bool>)setDownloadSelectedJobsBtnEnabledState, enabled); }
            else { downloadSelectedJobsBtn.Enabled = enabled; }
        }
        /// <summary>
        /// Menu items are not controls and have no InvokeRequired, so these four setters test
        /// mainToolStrip, which hosts them.
        /// </summary>
        private void setGlobalSettingsToolStripButtonEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired) { mainToolStrip.Invoke((Action<bool>)setGlobalSettingsToolStripButtonEnabledState, enabled); }
            else { globalSettingsToolStripMenuItem.Enabled = enabled; }
        }
        private void setGlobalSettingsStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired) { mainToolStrip.Invoke((Action<bool>)setGlobalSettingsStartMenuItemEnabledState, enabled); }
            else { globalSettingsStartMenuItem.Enabled = enabled; }
        }
        private void setSettingsToolStripButtonEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired) { mainToolStrip.Invoke((Action<bool>)setSettingsToolStripButtonEnabledState, enabled); }
            else { deviceSettingsToolStripMenuItem.Enabled = enabled; }
        }
        private void setSettingsStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired) { mainToolStrip.Invoke((Action<bool>)setSettingsStartMenuItemEnabledState, enabled); }
            else { deviceSettingsStartMenuItem.Enabled = enabled; }
        }
        private void setDeviceTypeLblEnabledState(bool enabled)
        {
            if (deviceTypeLbl.InvokeRequired) { deviceTypeLbl.Invoke((Action<bool>)setDeviceTypeLblEnabledState, enabled); }
            else { deviceTypeLbl.Enabled = enabled; }
        }
        private void setDeviceTypeLbl2EnabledState(bool enabled)
        {
            if (deviceTypeLbl2.InvokeRequired) { deviceTypeLbl2.Invoke((Action<bool>)setDeviceTypeLbl2EnabledState, enabled); }
            else { deviceTypeLbl2.Enabled = enabled; }
        }
        private void setSerialNumberLblEnabledState(bool enabled)
        {
            if (serialNumberLbl.InvokeRequired) { serialNumberLbl.Invoke((Action<bool>)setSerialNumberLblEnabledState, enabled); }
            else { serialNumberLbl.Enabled = enabled; }
        }
        private void setSerialNumberLbl2EnabledState(bool enabled)
        {
            if (serialNumberLbl2.InvokeRequired) { serialNumberLbl2.Invoke((Action<bool>)setSerialNumberLbl2EnabledState, enabled); }
            else { serialNumberLbl2.Enabled = enabled; }
        }
        private void setDeviceIDLblEnabledState(bool enabled)
        {
            if (deviceIDLbl.InvokeRequired) { deviceIDLbl.Invoke((Action<bool>)setDeviceIDLblEnabledState, enabled); }
            else { deviceIDLbl.Enabled = enabled; }
        }
        private void setDeviceIDLbl2EnabledState(bool enabled)
        {
            if (deviceIDLbl2.InvokeRequired) { deviceIDLbl2.Invoke((Action<bool>)setDeviceIDLbl2EnabledState, enabled); }
            else { deviceIDLbl2.Enabled = enabled; }
        }
        private void setModelLblEnabledState(bool enabled)
        {
            if (modelLbl.InvokeRequired) { modelLbl.Invoke((Action<bool>)setModelLblEnabledState, enabled); }
            else { modelLbl.Enabled = enabled; }
        }
        private void setModelLbl2EnabledState(bool enabled)
        {
            if (modelLbl2.InvokeRequired) { modelLbl2.Invoke((Action<bool>)setModelLbl2EnabledState, enabled); }
            else { modelLbl2.Enabled = enabled; }
        }
        private void setFirmwareDateLblEnabledState(bool enabled)
        {
            if (firmwareDateLbl.InvokeRequired) { firmwareDateLbl.Invoke((Action<bool>)setFirmwareDateLblEnabledState, enabled); }
            else { firmwareDateLbl.Enabled = enabled; }
        }
        private void setFirmwareDateLbl2EnabledState(bool enabled)
        {
            if (firmwareDateLbl2.InvokeRequired) { firmwareDateLbl2.Invoke((Action<bool>)setFirmwareDateLbl2EnabledState, enabled); }
            else { firmwareDateLbl2.Enabled = enabled; }
        }
        private void setBaudRateLblEnabledState(bool enabled)
        {
            if (baudRateLbl.InvokeRequired) { baudRateLbl.Invoke((Action<bool>)setBaudRateLblEnabledState, enabled); }
            else { baudRateLbl.Enabled = enabled; }
        }
        private void setBaudRateLbl2EnabledState(bool enabled)
        {
            if (baudRateLbl2.InvokeRequired) { baudRateLbl2.Invoke((Action<bool>)setBaudRateLbl2EnabledState, enabled); }
            else { baudRateLbl2.Enabled = enabled; }
        }
        /// <summary>
        /// Resets progress, turns the status red with the failure text, and shows the same text as
        /// an error box (index 0) through the main form.
        /// </summary>
        private void communicationFailure()
        {
            setProgressBarValue(getProgressBarMinimum());
            setToolStripColor_Red();
            setToolStripStatusLabel(languageResource.str_CommunicationFailure);
            mainFormInstance.showMessageBox(languageResource.str_CommunicationFailure, 0);
        }
        // restores to factory settings only (does not send all jobs to a bulk erase)
        public bool restoreFactoryDefaults()
        {
            // Locks both forms' controls for the call. On success the settings form and the labels
            // are refreshed from the device.
            bool success = false;
            disableCommunicationControls();
            mainFormInstance.disableCommunicationControls();
            disableControls();
            mainFormInstance.disableControls();

            if (connectedRecorder.restoreFactoryDefaults(globalComPortNumber))
            {
                refreshSettings();
                update();
                success = true;
                mainFormInstance.showMessageBox(languageResource.str_FactoryDefaultsComplete, 2);
            }
            else
            {
                success = false;
                mainFormInstance.showMessageBox(languageResource.str_FactoryDefaultsError, 0);
            }

            // Only communication controls are enabled again here, on both forms. Job controls stay
            // as disableControls left them.
            enableCommunicationControls();
            mainFormInstance.enableCommunicationControls();
            return success;
        }
        // Performs the recorder Reinitialization routine.
        public void setupMemoryModule(UInt32 serialNumber)
        {
            // Runs only for a super user; for anyone else nothing happens. This path leaves this
            // form's communication controls as they are and enables job controls again afterwards.
            if (mainFormInstance.SuperUser)
            {
                mainFormInstance.disableCommunicationControls();
                disableControls();
                if (connectedRecorder.setupMemoryModule(globalComPortNumber, serialNumber))
                {
                    refreshSettings();
                    update();
                    mainFormInstance.showMessageBox(languageResource.str_DeviceSetupComplete, 2);
                }
                else
                {
                    mainFormInstance.showMessageBox(languageResource.str_DeviceSetupFailure, 0);
                }
                mainFormInstance.enableCommunicationControls();
                enableControls();
            }
        }
        /// <summary>
        /// Locks both forms, erases through the recorder, and on success update rebuilds the grid
        /// from the recorder's job tree. The main form's job controls are not enabled again here.
        /// </summary>
        public void eraseAllJobs() // Bulk Erases the recorder
        {
            disableCommunicationControls();
            mainFormInstance.disableCommunicationControls();
            disableControls();
            mainFormInstance.disableControls();
            if (connectedRecorder.bulkErase(globalComPortNumber))
            { // Displays confirmation that the code detected worked

                refreshSettings();
                update();
                mainFormInstance.showMessageBox(languageResource.str_AllJobsDeleted, 2);
            }
            else
            {
                mainFormInstance.showMessageBox(languageResource.str_BulkEraseFailedMessage, 0);
            }
            enableCommunicationControls();
            enableControls();
            mainFormInstance.enableCommunicationControls();
        }
        // Retrieves the details of a single job from the recorder.
        public bool getJobDetails(ref jobTreeNode myJobTreeNode)
        {
            // The node is passed by ref so the recorder can update it, and the current port is
            // used.
            bool success;
            success = connectedRecorder.getJobDetails(globalComPortNumber, ref myJobTreeNode);

            return success;
        }
        /// <summary>
        /// Walks the recorder's job tree in order from the root. success turns false if any job
        /// fails, but the walk goes on.
        /// </summary>
        private bool downloadAllJobs()
        {
            bool success = true;
            int rowIndex = 0;
            //Move across the tree in-order
            jobTreeNode currentNode = connectedRecorder.myJobTree.root;
            // rowIndex starts at 0 and counts visited nodes across the recursion because it is
            // passed by ref.
            downloadAllJobs(currentNode, ref success, ref rowIndex);

            return success;
        }
        private void downloadAllJobs(jobTreeNode jobNode, ref bool success, ref int rowIndex)
        {
            string filePath = "";
            string newFilePath = "";
            // DownloadReady is checked on entry to each node. After Cancel clears it, no further
            // node or subtree is downloaded.
            if (jobNode != null)
            {
                if (connectedRecorder.DownloadReady)
                {
                    downloadAllJobs(jobNode.left, ref success, ref rowIndex);
                    // The path is the directory, a separator character, the localized job word,
                    // the sequence number and .rec. While that file exists, a new name is built
                    // from parseRedundantFilenameNumber of the current path plus one and checked
                    // again, so an existing file is never overwritten.
                    filePath = jobDirectory + Convert.ToChar(92) + languageResource.str_Job + Convert.ToString(jobNode.sequenceJobNumber) + ".rec";
                    while (System.IO.File.Exists(filePath))
                    {
                        newFilePath = jobDirectory + Convert.ToChar(92) + languageResource.str_Job + Convert.ToString(jobNode.sequenceJobNumber) + "(" + Convert.ToString(myCommonUtils.parseRedundantFilenameNumber(filePath) + 1) + ").rec";
                        filePath = newFilePath;
                    }

                    //Select the row in the table
                    jobGrid.Rows[rowIndex].Selected = true;
                    //Give this row the focus
                    jobGrid.CurrentCell = jobGrid[0, rowIndex];

                    // The row selected just before this call is the visit count, not the job
                    // number. It matches the node only while the grid rows follow the same
                    // in-order layout that refreshJobTreeGrid uses.
                    if (!downloadJob(ref jobNode, rowIndex, true, filePath)) { success = false; }
                    rowIndex++;
                    // The right subtree is visited after the node, giving left, node, right order.
                    downloadAllJobs(jobNode.right, ref success, ref rowIndex);
                }
            }
        }
        /// <summary>
        /// Asks for a target through the save dialog, turns the chosen name into a folder, creates
        /// it if missing, and passes the selected sequence numbers to the recorder. If the dialog
        /// is cancelled the method returns true with nothing downloaded, so the caller shows no
        /// error.
        /// </summary>
        private bool downloadMultipleJobs(int[] selectedJobs)
        {
            bool success = true;
            string subdirectory = "";
            string parentDirectory = "";
            string newDirectory = "";
            bool proceedWithDownload = true;
            // The dialog is used only to pick a name; no file is written at the chosen path
            // itself.
            saveFileDialog.InitialDirectory = Talrafen.Properties.Settings.Default.settings_jobDirectory;
            saveFileDialog.Filter = "";
            saveFileDialog.DefaultExt = ""; // Opens downloads
            saveFileDialog.Title = languageResource.str_SelectFolderDownload;
            saveFileDialog.OverwritePrompt = false;
            // Suggested name: the memory module name, the serial number and the data-files word,
            // joined by underscores.
            saveFileDialog.FileName = deviceResource.memoryModuleName + "_" + connectedRecorder.DeviceSerialNumber_string + "_" + languageResource.str_DataFiles;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog.FileName != "")
                {
                    jobDirectory = saveFileDialog.FileName;

                    parentDirectory = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);

                    // Example: choosing C:\Data\Run1 gives the names Run1 and Data, which differ,
                    // so C:\Data\Run1 itself becomes the folder. Choosing C:\Data\Run1\Run1 gives
                    // Run1 twice, so the parent C:\Data\Run1 is used.
                    subdirectory = (new System.IO.DirectoryInfo(jobDirectory)).Name;
                    newDirectory = (new System.IO.DirectoryInfo(parentDirectory)).Name;

                    //Check to see if the subdirectory of the path has been found
                    if (subdirectory == newDirectory)
                    {
                        //The parentdirectory does not contain the necessary subdirectory
                        jobDirectory = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                    }

                    /* When a new file is created, a new directory is also created if it doesn't exist *****************************jobDirectoryTextBox*/
                    if (!System.IO.Directory.Exists(jobDirectory))
                    {
                        try
                        {
                            // The stored directory setting is written only when a new folder is
                            // created. Picking an existing folder changes jobDirectory for this
                            // session only, until saveSettings runs on close.
                            System.IO.Directory.CreateDirectory(jobDirectory);
                            Talrafen.Properties.Settings.Default.settings_jobDirectory = jobDirectory; // As long as its made, its ok  
                            Talrafen.Properties.Settings.Default.Save();  // Saves settings in application configuration file
                        }
                        catch (Exception)
                        {
                            proceedWithDownload = false;
                            mainFormInstance.showMessageBox(languageResource.str_FolderCreationFailed, 0);
                        }
                    }
                    // Updated even when creation failed, so the box can show a folder that does
                    // not exist.
                    jobDirectoryTextBox.Text = jobDirectory;
                }
                else { proceedWithDownload = false; }
            }
            else { proceedWithDownload = false; }

            if (proceedWithDownload)
            {
                // Set before the call so a Cancel from an earlier run does not stop this one at
                // once.
                connectedRecorder.DownloadReady = true; // Of course download is ready
                downloadElapsedTimeStopwatch.Reset();
                downloadElapsedTimeStopwatch.Start();
                // Blocks until the recorder finishes or stops. The stopwatch measures only this
                // call.
                success = connectedRecorder.downloadMultipleJobs(globalComPortNumber, selectedJobs, jobDirectory, mainFormInstance.SoftwareVersion);
                downloadElapsedTimeStopwatch.Stop();

                if (success) // Only if it hasn't been canceled
                {
                    // Above 60 seconds the time is shown in minutes, otherwise in seconds, both
                    // with three decimals. For example, 90 s reads 1.500 minutes and 45.2 s reads
                    // 45.200 seconds.
                    if (downloadElapsedTimeStopwatch.Elapsed.TotalSeconds > 60) //greater than minute
                    {
                        mainFormInstance.showMessageBox(languageResource.str_AllJobsDownloaded + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_CompletionTime + " : " + string.Format("{0:F3}", downloadElapsedTimeStopwatch.Elapsed.TotalMinutes) + " " + languageResource.str_Minutes, 2);
                    }
                    else // less than minute
                    {
                        mainFormInstance.showMessageBox(languageResource.str_AllJobsDownloaded + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_CompletionTime + " : " + string.Format("{0:F3}", downloadElapsedTimeStopwatch.Elapsed.TotalSeconds) + " " + languageResource.str_Seconds, 2);
                    }

                }
                // Rebuilds the grid after every attempted download, including failed ones, so the
                // status cells reflect the recorder's job tree.
                refreshJobTreeGrid();
            }
            return success;
        }
        // Displays all Jobs on the system from the jobTree assuming the bool isn't false.
        public void refreshJobTreeGrid()
        {
            // Setting RowCount to 0 first drops the old rows and their cell styles, so the new
            // rows start blank. The tree size then sets the row count before the in-order fill.
            jobGrid.RowCount = 0;
            jobGrid.RowCount = connectedRecorder.myJobTree.getSize();
            jobTreeNode currentNode = connectedRecorder.myJobTree.root;
            int nextRow = 0;
            refreshJobTreeGrid(currentNode, ref nextRow);
        }
        // Handles refreshing a single job on the grid.
        public void updateJobGridRow(jobTreeNode jobNode, bool selectRow)
        {
            // Writes to the row at jobNode.jobNumber, not at its visiting position. A null node is
            // ignored.
            if (jobNode != null)
            {
                jobGrid.Rows[jobNode.jobNumber].Cells[0].Value = jobNode.sequenceJobNumber;
                // For a readable job, when both status flags are true but endPage is 0 or less,
                // the size, end time and end page are blanked and the status cell is left as it
                // was. Otherwise fileSize is shown as kilobytes: 1536 shows as 1.54 MB and 999 as
                // 999 KB.
                if (jobNode.isReadable == true) // Long as the Job is "Readable", the rest of the data is output normally
                {
                    //Data is handled together to avoid potential boundary problems if doesn't pass a data check (ie: end 100 start 300, the data will not be accurate, a good check is page# is -1
                    if (jobNode.endPage <= 0 && (jobNode.jobDetailsStatusOk && jobNode.jobDownloadOk))
                    {
                        jobGrid.Rows[jobNode.jobNumber].Cells[1].Value = "";
                        jobGrid.Rows[jobNode.jobNumber].Cells[3].Value = "";
                        jobGrid.Rows[jobNode.jobNumber].Cells[5].Value = "";
                    }
                    else 
                    {
                        // Handling different units of measurement ************************
                        if (jobNode.fileSize >= 1000)
                        {
                            jobGrid.Rows[jobNode.jobNumber].Cells[1].Value = Convert.ToString(Math.Round(((double)(jobNode.fileSize) / 1000), 2)) + " MB"; // Size (KB / MB) file data
                        }
                        else
                        {
                            jobGrid.Rows[jobNode.jobNumber].Cells[1].Value = Convert.ToString(jobNode.fileSize) + " KB"; // Size (KB / MB) file data
                        }
                        // The status reads OK in lime on green only when both the detail check and
                        // the download check passed. Otherwise it reads Error in red on maroon,
                        // and the end time and end page are still shown.
                        if (jobNode.jobDetailsStatusOk && jobNode.jobDownloadOk)
                        {
                            jobGrid.Rows[jobNode.jobNumber].Cells[3].Value = jobNode.endTime.ToString(deviceResource.standardLongDateFormat); // END TIME
                            jobGrid.Rows[jobNode.jobNumber].Cells[5].Value = jobNode.endPage; // The page the job has ended recording on
                            jobGrid.Rows[jobNode.jobNumber].Cells[6].Value = languageResource.str_OK;
                            jobGrid.Rows[jobNode.jobNumber].Cells[6].Style.ForeColor = System.Drawing.Color.Lime;
                            jobGrid.Rows[jobNode.jobNumber].Cells[6].Style.BackColor = System.Drawing.Color.Green;
                        }
                        else 
                        {
                            jobGrid.Rows[jobNode.jobNumber].Cells[3].Value = jobNode.endTime.ToString(deviceResource.standardLongDateFormat); // END TIME
                            jobGrid.Rows[jobNode.jobNumber].Cells[5].Value = jobNode.endPage; // The page the job has ended recording on
                            jobGrid.Rows[jobNode.jobNumber].Cells[6].Value = languageResource.str_Error;
                            jobGrid.Rows[jobNode.jobNumber].Cells[6].Style.ForeColor = System.Drawing.Color.Red;
                            jobGrid.Rows[jobNode.jobNumber].Cells[6].Style.BackColor = System.Drawing.Color.Maroon;
                        }
                    }
                    // Start time and start page are written for every readable job, whichever
                    // branch ran above.
                    jobGrid.Rows[jobNode.jobNumber].Cells[2].Value = jobNode.startTime.ToString(deviceResource.standardLongDateFormat); // START TIME
                    jobGrid.Rows[jobNode.jobNumber].Cells[4].Value = jobNode.startPage; // The page the job has started recording on
                }
                else // Bad Job Data
                {
                    // An unreadable job only has its status cell marked, and the status strip
                    // turns yellow with a warning. Its other cells keep whatever they held.
                    jobGrid.Rows[jobNode.jobNumber].Cells[6].Value = languageResource.str_Unreadable;
                    jobGrid.Rows[jobNode.jobNumber].Cells[6].Style.ForeColor = System.Drawing.Color.Yellow;
                    jobGrid.Rows[jobNode.jobNumber].Cells[6].Style.BackColor = System.Drawing.Color.Olive;
                    setToolStripColor_Yellow();
                    setToolStripStatusLabel(languageResource.str_UnreadableJob);
                }

                // Earlier selections are not cleared here; updateJobDataGridCallBack clears them
                // before calling this.
                if (selectRow) { jobGrid.Rows[jobNode.jobNumber].Selected = true; } // recommended use
                // Use on select rows.  Without it, you have an option to choose which jobs to do, with it - you set the selected you get equaling the count   
            }
        }
        // Used by refreshJobTreeGrid to display all jobs in order.
        private void refreshJobTreeGrid(jobTreeNode jobNode, ref int rowNumber)
        {
            // Each frame has its own catch. An ArgumentException at a node skips that node's row
            // increment and its right subtree, and the parent frame continues, so the next node
            // writes into the same row.
            try
            {
                if (jobNode != null)
                {
                    refreshJobTreeGrid(jobNode.left, ref rowNumber); // ! important.  
                    // Column 0 is written at the visit position, while updateJobGridRow writes at
                    // jobNumber. Both land on the same row only when those two numbers agree.
                    jobGrid.Rows[rowNumber].Cells[0].Value = jobNode.sequenceJobNumber; // Only put this here because there is no real point in redocumenting it outside of initial screening
                    updateJobGridRow(jobNode, false);

                    rowNumber++;
                    refreshJobTreeGrid(jobNode.right, ref rowNumber);
                }
            }
            catch (ArgumentException)
            {
                
            }
        }
        // Maintains the job status fields (needed after a reset job as refreshJobTreeGrid becuase of artifact cleanup).
        public void refreshJobStatusTreeGrid()
        {
            // Walks in the same order as refreshJobTreeGrid. It rewrites only the status cell, or
            // clears the size and end fields on failure, without resizing the grid or touching the
            // times.
            jobTreeNode currentNode = connectedRecorder.myJobTree.root;
            int nextRow = 0;
            refreshJobStatusTreeGrid(currentNode, ref nextRow);
        }
        // Used by refreshJobStatusTreeGrid to update the status of all jobs in order.
        private void refreshJobStatusTreeGrid(jobTreeNode n, ref int rowNumber)
        {
            try
            {
                if (n != null)
                {
                    refreshJobStatusTreeGrid(n.left, ref rowNumber); // ! important.                    

                    // Both flags must be true for OK; either one false marks the row as an error.
                    if (n.jobDetailsStatusOk && n.jobDownloadOk)
                    {
                        jobGrid.Rows[rowNumber].Cells[6].Value = languageResource.str_OK;
                        jobGrid.Rows[rowNumber].Cells[6].Style.ForeColor = System.Drawing.Color.Lime;
                        jobGrid.Rows[rowNumber].Cells[6].Style.BackColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        jobGrid.Rows[rowNumber].Cells[1].Value = "";
                        jobGrid.Rows[rowNumber].Cells[3].Value = "";
                        jobGrid.Rows[rowNumber].Cells[5].Value = "";
                        jobGrid.Rows[rowNumber].Cells[6].Value = languageResource.str_Error;
                        jobGrid.Rows[rowNumber].Cells[6].Style.ForeColor = System.Drawing.Color.Red;
                        jobGrid.Rows[rowNumber].Cells[6].Style.BackColor = System.Drawing.Color.Maroon;
                    }

                    rowNumber++;
                    refreshJobStatusTreeGrid(n.right, ref rowNumber);
                }
            }
            catch (ArgumentException)
            {

            }
        }
        // Handles the downloading a single job. This includes, determining the highest page number recorded and size
        public bool downloadJob(ref jobTreeNode myJobTreeNode, int rowIndex, bool autoSelectRow, string fileName)
        {
            // Forwards the call to the recorder with the current port and the main form's software
            // version. The node is passed by ref so the recorder can update it.
            return connectedRecorder.downloadJob(globalComPortNumber, ref myJobTreeNode, autoSelectRow, fileName, mainFormInstance.SoftwareVersion);
        }
        // Handles the actual process of trying to get between a computer and a device for some data. 
        // This one also performs device information retrievals.
        public bool connect()
        {
            // Works in three stages. A plain genericRecorder identifies the device; the model
            // number picks the recorder class; that instance then connects. A miss at any stage
            // returns false and leaves connectedRecorder as the last instance built.
            bool connected = false;
            bool valid = false;

            // A fresh instance is built on each attempt so nothing from an earlier device carries
            // over into identification.
            connectedRecorder = new genericRecorder(
                setTextCallBack, // Debug
                messageBoxShowCallBack, // Error Messages
                messageBoxShow_PromptResponseCallBack, // Prompt Messages
                updateToolStripCallBack, // Output
                updateJobDataGridCallBack, // Update row in job grid
                maxMessageRetries,
                responseWaitTime);
            // With auto detection this may change both the port and the baud rate through ref. In
            // manual mode the port passed in is the one from comPortEdit.
            if (connectedRecorder.identifyConnectedDevice(autoComPortRadioButton.Checked, ref globalComPortNumber, ref communicationBaudRate))
            {
                // Shows the port that was used in the box, which also keeps globalComPortNumber in
                // step through ValueChanged.
                setComPortNumber(globalComPortNumber);
                UInt32 connectedDeviceID = connectedRecorder.DeviceID;
                if (connectedDeviceID != 193) // MU1 DeviceID
                {
                    connected = false;
                }
                else
                {
                    // Model 1, 2 or 3 picks recorder_Gen1, Gen2 or Gen3, and each is given the
                    // identified ID, model and baud rate. Any other model leaves valid false and
                    // the connect fails.
                    switch (connectedRecorder.ModelNumber_Int)
                    {
                        case 1:
                            connectedRecorder = new recorder_Gen1(
                                setTextCallBack, // Debug
                                messageBoxShowCallBack, // Error Messages
                                messageBoxShow_PromptResponseCallBack, // Prompt Messages
                                updateToolStripCallBack, // Output
                                updateJobDataGridCallBack, // Update row in job grid
                                maxMessageRetries,
                                responseWaitTime,
                                communicationBaudRate,
                                connectedRecorder.DeviceID,
                                connectedRecorder.ModelNumber_Int);
                            valid = true;
                            break;
                        case 2:
                            connectedRecorder = new recorder_Gen2(
                                setTextCallBack, // Debug
                                messageBoxShowCallBack, // Error Messages
                                messageBoxShow_PromptResponseCallBack, // Prompt Messages
                                updateToolStripCallBack, // Output
                                updateJobDataGridCallBack, // Update row in job grid
                                maxMessageRetries,
                                responseWaitTime,
                                communicationBaudRate,
                                connectedRecorder.DeviceID,
                                connectedRecorder.ModelNumber_Int);
                            valid = true;
                            break;
                        case 3:
                            connectedRecorder = new recorder_Gen3(
                                setTextCallBack, // Debug
                                messageBoxShowCallBack, // Error Messages
                                messageBoxShow_PromptResponseCallBack, // Prompt Messages
                                updateToolStripCallBack, // Output
                                updateJobDataGridCallBack, // Update row in job grid
                                maxMessageRetries,
                                responseWaitTime,
                                communicationBaudRate,
                                connectedRecorder.DeviceID,
                                connectedRecorder.ModelNumber_Int);
                            valid = true;
                            break;
                    }


                }

                if (valid)
                {
                    // The labels and grid are filled and the status turns green only after the
                    // model-specific recorder connects.
                    if (connectedRecorder.connect(globalComPortNumber))
                    {
                        update();
                        refreshJobTreeGrid();
                        deviceConnected = true;
                        connected = true;
                        setToolStripColor_Green();
                        setToolStripStatusLabel(languageResource.str_Connected);
                        setProgressBarValue(0);
                    }
                }
            }
            return connected;
        }
        // 
        public void disconnect()
        {
            // Runs itself on the UI thread when called from elsewhere, because it touches
            // controls. It closes the settings form, empties the job tree, swaps in a blank
            // genericRecorder, and calls update to show that recorder's empty values. Any
            // exception is swallowed, which leaves the remaining steps undone.
            if (this.InvokeRequired) { this.Invoke((Action)disconnect); }
            else
            {
                try
                {
                    // Closing the settings form triggers its own callback, which clears
                    // mySettingsMemoryModuleForm.
                    if (this.mySettingsMemoryModuleForm != null) { this.mySettingsMemoryModuleForm.Close(); }
                    deviceConnected = false;
                    connectedRecorder.myJobTree.deleteAll();

                    // Create new
                    // need to add serial number to the connected object
                    connectedRecorder = new genericRecorder(
                        setTextCallBack, // Debug
                        messageBoxShowCallBack, // Error Messages
                        messageBoxShow_PromptResponseCallBack, // Prompt Messages
                        updateToolStripCallBack, // Output
                        updateJobDataGridCallBack, // Update row in job grid
                        maxMessageRetries,
                        responseWaitTime);

                    /* Clears values **********************************/
                    update();
                    // Clears the rows that update may have just refilled from the new recorder.
                    jobGrid.RowCount = 0;
                    disableControls();
                    enableCommunicationControls();
                    mainFormInstance.enableCommunicationControls();
                    // The main form's job controls come back only if that form has its own device
                    // connected.
                    if (mainFormInstance.deviceConnected) { mainFormInstance.enableControls(); }
                    if (myJobInfoForm != null) { myJobInfoForm.Close(); }
                }
                catch (Exception)
                {
                    ;
                }
            }
        }
        // Handles displaying connected device type, serial number, model, deviceID and other properties.
        public void update()
        {
            // Copies the identity fields from the current recorder into the value labels, then
            // rebuilds the grid and shows the job directory. The baud rate label is not set here.
            deviceTypeLbl2.Text = connectedRecorder.DeviceName;
            serialNumberLbl2.Text = connectedRecorder.DeviceSerialNumber_string;
            deviceIDLbl2.Text = Convert.ToString(connectedRecorder.DeviceID);
            modelLbl2.Text = connectedRecorder.ModelNumber;
            // Uses the short output date format, while the grid times use the long format.
            firmwareDateLbl2.Text = connectedRecorder.FirmwareDate.ToString(deviceResource.standardOutputDateFormat);
            refreshJobTreeGrid();
            jobDirectoryTextBox.Text = jobDirectory;
        }

        // Handles determines if USB device is attached and preferrably Valid.
        protected override void WndProc(ref Message m)
        {
            // Any exception in the base handler or in the device checks is discarded, and message
            // handling goes on.
            try
            {
                // The base handler runs first so normal message processing is not skipped.
                // Non-device messages map to 0 in the switch and match no case.
                base.WndProc(ref m);

                int devType;
                switch (m.Msg == WM_DEVICECHANGE ? m.WParam.ToInt32() : 0)
                {
                    case DBT_DEVICEARRIVAL:
                        // Reads a Microsoft Structure shown in the link below in C++
                        // http://msdn.microsoft.com/en-us/library/aa363246(VS.85).aspx
                        /*
                        typedef struct _DEV_BROADCAST_HDR {
                            DWORD   dbch_size;
                            DWORD   dbch_devicetype;
                            DWORD   dbch_reserved;
                        } DEV_BROADCAST_HDR, *PDEV_BROADCAST_HDR;
                        */
                        devType = Marshal.ReadInt32(m.LParam, 4);
                        // Only port-type devices start a port list rebuild. Offset 4 in the
                        // broadcast header is dbch_devicetype.
                        if (devType == DBT_DEVTYP_PORT)
                        {
                            // The delegate is passed as the async state because the completion callback
                            // must call EndInvoke on the same delegate instance. BeginInvoke runs the
                            // port enumeration on a thread-pool thread, so the message loop is not
                            // held up while ports are listed.
                            mDelegUSBArival = new getFriendlyNameListDelegate(connectedRecorder.getFriendlyNameList);
                            // Create an AsyncCallback deleaget pointing to myCallback
                            AsyncCallback myCallback = new AsyncCallback(getFriendlyNameListArivalCallback);

                            // Invoke the functions asynchronously
                            mDelegUSBArival.BeginInvoke(myCallback, mDelegUSBArival);
                        }
                        break;
                    case DBT_DEVICEREMOVECOMPLETE:
                        devType = Marshal.ReadInt32(m.LParam, 4);
                        if (devType == DBT_DEVTYP_PORT)
                        {
                            // Same as arrival, but with its own delegate field and callback, so an
                            // arrival and a removal in quick succession do not share one instance.
                            mDelegUSBRemoval = new getFriendlyNameListDelegate(connectedRecorder.getFriendlyNameList);
                            // Create an AsyncCallback deleaget pointing to myCallback
                            AsyncCallback myCallback = new AsyncCallback(getFriendlyNameListRemovalCallback);

                            // Invoke the functions asynchronously
                            mDelegUSBRemoval.BeginInvoke(myCallback, mDelegUSBRemoval);
                        }
                        break;
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread once the list is built. EndInvoke returns the list, or
        /// rethrows an exception raised while building it, and the list is then passed to the port
        /// list form.
        /// </summary>
        private void getFriendlyNameListArivalCallback(IAsyncResult ar)
        {
            // Retrieve the list of ports from the original function
            List<string> myNameList = ((getFriendlyNameListDelegate)ar.AsyncState).EndInvoke(ar);
            myPortListForm.refreshPortList(myNameList);
        }
        /// <summary>
        /// Removal uses the same completion steps as arrival.
        /// </summary>
        private void getFriendlyNameListRemovalCallback(IAsyncResult ar)
        {
            // Retrieve the list of ports from the original function
            List<string> myNameList = ((getFriendlyNameListDelegate)ar.AsyncState).EndInvoke(ar);
            myPortListForm.refreshPortList(myNameList);
        }
        /// <summary>
        /// Double-clicking the port label opens the port list as a modal dialog, offset from the
        /// form's corner. A port chosen there comes back through setComPortNumber.
        /// </summary>
        private void comPortLbl_DoubleClick(object sender, EventArgs e)
        {
            myPortListForm.setFormLocation(this.Left + 95, this.Top + 155);
            myPortListForm.setFriendlyName();
            myPortListForm.applyTheme(mainFormInstance.EditLabelTextColor);
            myPortListForm.ShowDialog();
        }
        /// <summary>
        /// Runs only when switching from manual to auto. It updates the port controls, saves the
        /// detection mode (true at this point), and then marks auto as selected. A failed save is
        /// ignored.
        /// </summary>
        private void autoComPortRadioButton_Click(object sender, EventArgs e)
        {
            if (!autoComPortRadioButtonSelected)
            {
                comPortDetectCheck();
                try
                {
                    Talrafen.Properties.Settings.Default.settings_memoryModuleComPortDetection = autoComPortRadioButton.Checked;
                    Talrafen.Properties.Settings.Default.Save();  // Saves settings in application configuration file
                }
                catch
                {

                }
                autoComPortRadioButtonSelected = true;
                manualComPortRadioButtonSelected = false;
            }
        }
        /// <summary>
        /// Runs only when switching from auto to manual. It saves manual mode, since
        /// autoComPortRadioButton.Checked is false by now, then opens the port list so a port can
        /// be picked before the flags change.
        /// </summary>
        private void manualComPortRadioButton_Click(object sender, EventArgs e)
        {
            if (!manualComPortRadioButtonSelected)
            {
                comPortDetectCheck();
                try
                {
                    Talrafen.Properties.Settings.Default.settings_memoryModuleComPortDetection = autoComPortRadioButton.Checked;
                    Talrafen.Properties.Settings.Default.Save();  // Saves settings in application configuration file
                }
                catch
                {

                }
                myPortListForm.setFormLocation(this.Left + 90, this.Top + 130);
                myPortListForm.setFriendlyName();
                myPortListForm.ShowDialog();
                autoComPortRadioButtonSelected = false;
                manualComPortRadioButtonSelected = true;
            }
        }
        /// <summary>
        /// Saves the settings, then drops the main form's reference to this window.
        /// </summary>
        private void memoryModuleForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            saveSettings();
            this.mainFormInstance.myMemoryModuleForm = null;
        }
        /// <summary>
        /// Locks both forms during the blocking connect. On success job controls return here, and
        /// on the main form only if it is connected; on failure the status turns red. Communication
        /// controls come back in every case.
        /// </summary>
        private void connectBtn_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The debug log is cleared so it shows only this attempt.
            mainFormInstance.myCommunicationForm.clearLog();
            disableCommunicationControls();
            mainFormInstance.disableCommunicationControls();
            disableControls();
            mainFormInstance.disableControls();
            if (connect())
            {
                enableControls();
                if (mainFormInstance.deviceConnected) { mainFormInstance.enableControls(); }
            }
            else
            {
                communicationFailure();
            }
            enableCommunicationControls();
            mainFormInstance.enableCommunicationControls();

            this.Cursor = Cursors.Default;
        }
        private void testBtn_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A double-click on a header row gives RowIndex -1. Rows[-1] then throws
        /// ArgumentOutOfRangeException, which is caught so the controls are still enabled again.
        /// Otherwise the job is found by the sequence number in column 0 and opened in a modal
        /// dialog.
        /// </summary>
        private void jobGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            disableCommunicationControls();
            mainFormInstance.disableCommunicationControls();
            disableControls();
            mainFormInstance.disableControls();
            try
            {
                // When the cell is clicked, record the selected cell (row/col) which will hide if not enough space
                UInt32 jobSequenceNumber = Convert.ToUInt32(jobGrid.Rows[e.RowIndex].Cells[0].Value); // Based on sequence number (not job) / node cell *******************

                // Returns null when no job has that sequence number, and then no dialog opens.
                jobTreeNode activeJob = connectedRecorder.myJobTree.searchSequenceJobNumber(jobSequenceNumber); // gets fields for the node instance
                if (activeJob != null)
                {
                    myJobInfoForm = new jobInfoForm(this, activeJob, e.RowIndex);
                    myJobInfoForm.ShowDialog();
                }
            }
            catch (ArgumentOutOfRangeException) { } // Invalid Data in Job Data Grid
            enableCommunicationControls();
            mainFormInstance.enableCommunicationControls();
            enableControls();
            if (mainFormInstance.deviceConnected) { mainFormInstance.enableControls(); }
        }
        /// <summary>
        /// DownloadReady is set true before the call and only Cancel clears it. Afterwards, ready
        /// and retrieved means complete (green); retrieved but not ready means cancelled (yellow,
        /// with the grid rebuilt); not retrieved means failure (red plus an error box). Cancel is
        /// the only control left enabled during the call.
        /// </summary>
        private void initiateGetAllJobDetails()
        {
            bool jobDetailsRetrieved = true;
            connectedRecorder.DownloadReady = true;
            disableControls();
            mainFormInstance.disableControls();
            disableCommunicationControls();
            mainFormInstance.disableCommunicationControls();
            // Enabled after disableControls so Cancel stays usable while the call runs.
            cancelBtn.Enabled = true;
            this.Cursor = Cursors.AppStarting;
            jobDetailsRetrieved = connectedRecorder.getAllJobDetails(globalComPortNumber);
            this.Cursor = Cursors.Default;
            enableControls();
            if (mainFormInstance.deviceConnected) { mainFormInstance.enableControls(); }
            enableCommunicationControls();
            mainFormInstance.enableCommunicationControls();
            cancelBtn.Enabled = false;
            try
            {
                // Progress is reset to the minimum in every branch; only the colour, the text and
                // the extra steps differ.
                if (connectedRecorder.DownloadReady && jobDetailsRetrieved)
                {
                    setProgressBarValue(getProgressBarMinimum());
                    setToolStripColor_Green();
                    setToolStripStatusLabel(languageResource.str_JobDetailsComplete);
                }
                else if (jobDetailsRetrieved)
                {
                    setProgressBarValue(getProgressBarMinimum());
                    setToolStripColor_Yellow();
                    setToolStripStatusLabel(languageResource.str_JobDetailsCancelled);
                    refreshJobTreeGrid(); // Builds the display  
                }
                else
                {
                    setProgressBarValue(getProgressBarMinimum());
                    setToolStripColor_Red();
                    setToolStripStatusLabel(languageResource.str_JobDetailsFailed);
                    mainFormInstance.showMessageBox(languageResource.str_CommunicationErrorJobDetails, 0);
                }
            }
            catch (NullReferenceException) { }
        }
        /// <summary>
        /// The button and its context menu item both run the same routine.
        /// </summary>
        private void getAllJobDetailsBtn_Click(object sender, EventArgs e)
        {
            initiateGetAllJobDetails();
        }
        private void getAllJobDetailsContextStripMenuItem_Click(object sender, EventArgs e)
        {
            initiateGetAllJobDetails();
        }
        /// <summary>
        /// Asks for confirmation with a Yes/No prompt (index 1), then picks the folder the same way
        /// downloadMultipleJobs does. The outcome follows the job-details pattern, except that a
        /// failed download shows a yellow status and a warning box (index 1).
        /// </summary>
        private void initiateDownloadAllJobs()
        {
            string subdirectory = "";
            string parentDirectory = "";
            string newDirectory = "";
            bool proceedWithDownload = true;
            bool downloadSuccess = true;
            if (mainFormInstance.showMessageBox_PromptResponse(languageResource.str_DownloadingAllJobsWarning + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_DoYouWishToProceed, 1))
            {
                saveFileDialog.InitialDirectory = Talrafen.Properties.Settings.Default.settings_jobDirectory;
                saveFileDialog.Filter = "";
                saveFileDialog.DefaultExt = ""; // Opens downloads
                saveFileDialog.Title = languageResource.str_SelectFolderDownload;
                saveFileDialog.OverwritePrompt = false;
                saveFileDialog.FileName = deviceResource.memoryModuleName + "_" + connectedRecorder.DeviceSerialNumber_string + "_" + languageResource.str_DataFiles;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (saveFileDialog.FileName != "")
                    {
                        jobDirectory = saveFileDialog.FileName;

                        parentDirectory = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);

                        // The variable names are swapped compared with downloadMultipleJobs, but
                        // the comparison and its result are the same.
                        newDirectory = (new System.IO.DirectoryInfo(jobDirectory)).Name;
                        subdirectory = (new System.IO.DirectoryInfo(parentDirectory)).Name;

                        //Check to see if the subdirectory of the path has been found
                        if (newDirectory == subdirectory)
                        {
                            //The parentdirectory does not contain the necessary subdirectory
                            jobDirectory = System.IO.Path.GetDirectoryName(saveFileDialog.FileName);
                        }

                        /* When a new file is created, a new directory is also created if it doesn't exist *****************************jobDirectoryTextBox*/
                        if (!System.IO.Directory.Exists(jobDirectory))
                        {
                            try
                            {
                                System.IO.Directory.CreateDirectory(jobDirectory);
                                Talrafen.Properties.Settings.Default.settings_jobDirectory = jobDirectory; // As long as its made, its ok  
                                Talrafen.Properties.Settings.Default.Save();  // Saves settings in application configuration file
                            }
                            catch (Exception)
                            {
                                proceedWithDownload = false;
                                mainFormInstance.showMessageBox(languageResource.str_FolderCreationFailed, 0);
                            }
                        }
                        jobDirectoryTextBox.Text = jobDirectory;
                    }
                    else { proceedWithDownload = false; }
                }
                else { proceedWithDownload = false; }

                if (proceedWithDownload)
                {
                    // Set again just before the call so an earlier Cancel does not stop this run.
                    connectedRecorder.DownloadReady = true; // Of course it is ready
                    disableControls();
                    mainFormInstance.disableControls();
                    disableCommunicationControls();
                    mainFormInstance.disableCommunicationControls();
                    cancelBtn.Enabled = true;
                    downloadElapsedTimeStopwatch.Reset();
                    downloadElapsedTimeStopwatch.Start();
                    this.Cursor = Cursors.AppStarting;
                    // Whole-tree download is left to the recorder here, not to this form's
                    // recursive downloadAllJobs.
                    downloadSuccess = connectedRecorder.downloadAllJobs(globalComPortNumber, jobDirectory, mainFormInstance.SoftwareVersion);
                    downloadElapsedTimeStopwatch.Stop();
                    this.Cursor = Cursors.Default;
                    enableControls();
                    if (mainFormInstance.deviceConnected) { mainFormInstance.enableControls(); }
                    enableCommunicationControls();
                    mainFormInstance.enableCommunicationControls();
                    cancelBtn.Enabled = false;
                    try
                    {
                        // The elapsed-time message appears only on a full, uncancelled success.
                        if (connectedRecorder.DownloadReady && downloadSuccess)
                        {
                            setProgressBarValue(getProgressBarMinimum());
                            setToolStripColor_Green();
                            setToolStripStatusLabel(languageResource.str_DownloadingAllJobsComplete);
                            if (downloadElapsedTimeStopwatch.Elapsed.TotalSeconds > 60) //greater than minute
                            {
                                mainFormInstance.showMessageBox(languageResource.str_JobDownloaded + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_CompletionTime + " : " + string.Format("{0:F3}", downloadElapsedTimeStopwatch.Elapsed.TotalMinutes) + " " + languageResource.str_Minutes, 2);
                            }
                            else // less than minute
                            {
                                mainFormInstance.showMessageBox(languageResource.str_JobDownloaded + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_CompletionTime + " : " + string.Format("{0:F3}", downloadElapsedTimeStopwatch.Elapsed.TotalSeconds) + " " + languageResource.str_Seconds, 2);
                            }

                        }
                        else if (downloadSuccess)
                        {
                            setProgressBarValue(getProgressBarMinimum());
                            setToolStripColor_Yellow();
                            setToolStripStatusLabel(languageResource.str_DownloadingAllJobsCancelled);
                            refreshJobTreeGrid(); // Builds the display  
                        }
                        else
                        {
                            setProgressBarValue(getProgressBarMinimum());
                            setToolStripColor_Yellow();
                            setToolStripStatusLabel(languageResource.str_CommunicationErrorDownload);
                            mainFormInstance.showMessageBox(languageResource.str_CommunicationErrorDownload, 1);
                        }
                    }
                    catch (NullReferenceException) { }
                }
            }
        }
        private void downloadAllJobsBtn_Click(object sender, EventArgs e)
        {
            initiateDownloadAllJobs();
        }
        private void downloadAllJobsContextStripMenuItem_Click(object sender, EventArgs e)
        {
            initiateDownloadAllJobs();
        }
        /// <summary>
        /// Column 0 holds sequence numbers, so those, not row positions, go to the recorder, in
        /// SelectedRows order. With no row selected an empty array is passed. A warning appears
        /// only when downloadMultipleJobs returns false; cancelling its folder dialog returns true.
        /// </summary>
        private void initiateDownloadSelectedJobs()
        {
            //Create an array of the selected jobs
            int[] selectedJobs = new int[jobGrid.SelectedRows.Count];
            for (int i = 0; i < jobGrid.SelectedRows.Count; i++)
            {
                selectedJobs[i] = Convert.ToInt32(jobGrid.SelectedRows[i].Cells[0].Value);
            }

            disableControls();
            mainFormInstance.disableControls();
            disableCommunicationControls();
            mainFormInstance.disableCommunicationControls();
            cancelBtn.Enabled = true;
            if (!downloadMultipleJobs(selectedJobs)) // Triggers download event
            {
                mainFormInstance.showMessageBox(languageResource.str_CommunicationErrorDownload, 1);
            }

            enableControls();
            if (mainFormInstance.deviceConnected) { mainFormInstance.enableControls(); }
            enableCommunicationControls();
            mainFormInstance.enableCommunicationControls();
            cancelBtn.Enabled = false;
        }
        private void downloadSelectedJobsBtn_Click(object sender, EventArgs e)
        {
            initiateDownloadSelectedJobs();
        }
        private void downloadSelectedContextStripMenuItem_Click(object sender, EventArgs e)
        {
            initiateDownloadSelectedJobs();
        }
        /// <summary>
        /// Only signals the stop. Clearing DownloadReady makes a running loop stop at its next
        /// check, the button disables itself so it cannot fire twice, and the status turns yellow
        /// until the operation reports its outcome.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            connectedRecorder.DownloadReady = false;
            cancelBtn.Enabled = false;
            setToolStripColor_Yellow();
            setToolStripStatusLabel(languageResource.str_Cancelling);
        }
        private void openExplorerBtn_Click(object sender, EventArgs e)
        {
            // The path is quoted so a folder name with spaces reaches Explorer as one argument.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + jobDirectory + "\"");
        }
        /// <summary>
        /// Both device settings entries open the same single settings window at this form's
        /// position.
        /// </summary>
        private void settingsToolStripButton_Click(object sender, EventArgs e)
        {
            displayDeviceSettings(this.Left, this.Top);
        }
        private void settingsStartMenuItem_Click(object sender, EventArgs e)
        {
            displayDeviceSettings(this.Left, this.Top);
        }
        /// <summary>
        /// Global settings belong to the main form, so both entries just call it.
        /// </summary>
        private void globalSettingsToolStripButton_Click(object sender, EventArgs e)
        {
            mainFormInstance.showGlobalSettings();
        }
        private void globalSettingsStartMenuItem_Click(object sender, EventArgs e)
        {
            mainFormInstance.showGlobalSettings();
        }
        private void jobGrid_MouseClick(object sender, MouseEventArgs e)
        {
            // If they have right-clicked display a contextMenuStrip at that location
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // e holds coordinates relative to the grid, while Show here takes a point relative
                // to the form, so fixed offsets move the menu toward the click.
                contextMenuStrip.Show(this, e.X + 200, e.Y + 35);
            }
        }
        // Button mouse event handlers *******************************************
        private void connectBtn_MouseEnter(object sender, EventArgs e)
        {
            // Each button swaps to the theme's mouse-over image on enter and back to the normal
            // image on leave. applyTheme sets the normal image, so both come from the main form.
            connectBtn.BackgroundImage = mainFormInstance.RecorderButtonImageMouseOver;
        }
        private void connectBtn_MouseLeave(object sender, EventArgs e)
        {
            connectBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
        }
        private void getAllJobDetailsBtn_MouseEnter(object sender, EventArgs e)
        {
            getAllJobDetailsBtn.BackgroundImage = mainFormInstance.RecorderButtonImageMouseOver;
        }
        private void getAllJobDetailsBtn_MouseLeave(object sender, EventArgs e)
        {
            getAllJobDetailsBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
        }
        private void cancelBtn_MouseEnter(object sender, EventArgs e)
        {
            cancelBtn.BackgroundImage = mainFormInstance.RecorderButtonImageMouseOver;
        }
        private void cancelBtn_MouseLeave(object sender, EventArgs e)
        {
            cancelBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
        }
        private void downloadSelectedJobsBtn_MouseEnter(object sender, EventArgs e)
        {
            downloadSelectedJobsBtn.BackgroundImage = mainFormInstance.RecorderButtonImageMouseOver;
        }
        private void downloadSelectedJobsBtn_MouseLeave(object sender, EventArgs e)
        {
            downloadSelectedJobsBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
        }
        private void downloadAllJobsBtn_MouseEnter(object sender, EventArgs e)
        {
            downloadAllJobsBtn.BackgroundImage = mainFormInstance.RecorderButtonImageMouseOver;
        }
        private void downloadAllJobsBtn_MouseLeave(object sender, EventArgs e)
        {
            downloadAllJobsBtn.BackgroundImage = mainFormInstance.RecorderButtonImage;
        }
        // toolStrip mouse event handlers (image / highlight) ************************
        // deviceSettings
        private void settingsToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            // The designer wires deviceSettingsToolStripMenuItem's hover events to these two
            // handlers.
            deviceSettingsToolStripMenuItem.Image = mainFormInstance.DeviceSettingsIcon;
        }
        private void settingsToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            deviceSettingsToolStripMenuItem.Image = mainFormInstance.DeviceSettingsIconMouseOver;
        }
        // settingsDropDownButton
        private void settingsToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            // The drop-down buttons swap icons on hover the same way the buttons swap backgrounds.
            settingsToolStripDropDownButton.Image = mainFormInstance.DeviceSettingsIconMouseOver;
        }
        private void settingsToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            settingsToolStripDropDownButton.Image = mainFormInstance.DeviceSettingsIcon;
        }
        // globalSettings
        private void globalSettingsToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            globalSettingsToolStripMenuItem.Image = mainFormInstance.GlobalSettingsIconMouseOver;
        }
        private void globalSettingsToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            globalSettingsToolStripMenuItem.Image = mainFormInstance.GlobalSettingsIcon;
        }
        // Help
        private void helpToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            helpToolStripDropDownButton.Image = mainFormInstance.HelpIconMouseOver;
        }
        private void helpToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            helpToolStripDropDownButton.Image = mainFormInstance.HelpIcon;
        }
        // Start
        private void startToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            // Leave restores the normal Start icon that applyTheme set.
            startToolStripDropDownButton.Image = mainFormInstance.StartIconMouseOver;
        }
        private void startToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            startToolStripDropDownButton.Image = mainFormInstance.StartIcon;
        }

        //Help handler
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both About entries and both help entries call the same main form methods.
            mainFormInstance.showAboutForm();
        }

        private void softwareHelpStartMenuItem_Click(object sender, EventArgs e)
        {
            mainFormInstance.openHelpFile();
        }

        private void aboutStartMenuItem_Click(object sender, EventArgs e)
        {
            mainFormInstance.showAboutForm();
        }

        private void softwareHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mainFormInstance.openHelpFile();
        }
        // Settings
        private void settingsStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            // The Start menu items swap icons on hover like the tool strip buttons, with the same
            // icon pairs.
            settingsStartMenuItem.Image = mainFormInstance.DeviceSettingsIconMouseOver;
        }
        private void settingsStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            settingsStartMenuItem.Image = mainFormInstance.DeviceSettingsIcon;
        }
        // deviceSettings
        private void deviceSettingsStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            deviceSettingsStartMenuItem.Image = mainFormInstance.DeviceSettingsIconMouseOver;
        }
        private void deviceSettingsStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            deviceSettingsStartMenuItem.Image = mainFormInstance.DeviceSettingsIcon;
        }
        // globalSettings
        private void globalSettingsStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            globalSettingsStartMenuItem.Image = mainFormInstance.GlobalSettingsIconMouseOver;
        }
        private void globalSettingsStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            globalSettingsStartMenuItem.Image = mainFormInstance.GlobalSettingsIcon;
        }
        // Help
        private void helpStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            helpStartMenuItem.Image = mainFormInstance.HelpIconMouseOver;
        }
        private void helpStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            helpStartMenuItem.Image = mainFormInstance.HelpIcon;
        }

        /// <summary>
        /// The box is limited to 1 to 256, which fits in Int16; every later recorder call uses the
        /// value stored here.
        /// </summary>
        private void comPortEdit_ValueChanged(object sender, EventArgs e) // Set global value for COM Port
        {
            globalComPortNumber = Convert.ToInt16(comPortEdit.Value);
        }
        /// <summary>
        /// The folder button swaps images on hover with the same pattern as the other buttons.
        /// </summary>
        private void openExplorerBtn_MouseEnter(object sender, EventArgs e)
        {
            openExplorerBtn.BackgroundImage = mainFormInstance.OpenFolderButtonImageMouseOver;
        }
        private void openExplorerBtn_MouseLeave(object sender, EventArgs e)
        {
            openExplorerBtn.BackgroundImage = mainFormInstance.OpenFolderButtonImage;
        }
    }
}
