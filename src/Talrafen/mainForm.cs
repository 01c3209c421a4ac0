/*
 * Runs the application's main window. The constructor creates the designer controls, the helper
 * objects, the child forms and the two device objects, genericSAU and genericBootloader. Each
 * device object gets the same set of callbacks into this form, so device code can write text, show
 * message boxes, ask for a yes/no answer and update the tool strip. mainForm_Load then finishes
 * start-up in a fixed order: upgrade the stored user settings, apply the font, read the saved
 * settings, decide super user access, and build the window title and help file name; only after
 * that does it build the toolbar and the rest of the form and show the debug window. Skin images,
 * colors and logging options live in private fields and reach other forms through properties, most
 * of them read-only. The two message box methods turn an integer type index into a dialog, and the
 * prompting one reduces the user's choice to a single bool.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO.Ports;
using System.Management;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;


#endregion

namespace Talrafen
    {
    public partial class mainForm : Form
        {
        #region Constants

        /// <summary>
        /// Each of the two log grids declares exactly four column fields (serial, name, status and
        /// tool type), which matches this count.
        /// </summary>
        private const int numberOfFixedColumns = 4;
        private const int sampleRateRepeatedSamplesThreshold = 30;

        // Windows device change notifications.
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// These are the event codes carried in wParam of WM_DEVICECHANGE. Arrival is sent once an
        /// inserted device is ready, the query and pending codes surround a removal request, and
        /// remove-complete follows once the device is gone.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEQUERYREMOVE = 0x8001;
        private const int DBT_DEVICEQUERYREMOVEFAILED = 0x8002;
        private const int DBT_DEVICEREMOVEPENDING = 0x8003;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVICETYPESPECIFIC = 0x8005;
        /// <summary>
        /// These are device types found in the dbch_devicetype member of the DEV_BROADCAST_HDR that
        /// lParam points to for arrival and removal events. The port type (3) covers serial and
        /// parallel ports, including USB serial adapters.
        /// </summary>
        private const int DBT_DEVTYP_OEM = 0;
        private const int DBT_DEVTYP_DEVNODE = 1;
        private const int DBT_DEVTYP_VOLUME = 2;
        private const int DBT_DEVTYP_PORT = 3;
        private const int DBT_DEVTYP_NET = 4;

        // Settings file element names.
        private const string xml_advancedCommunications = "AdvancedCommunications";
        /// <summary>
        /// Each string is the exact element name in the saved settings file. Changing a value here
        /// means that files written earlier no longer supply that setting under the new name.
        /// </summary>
        private const string xml_baseComPortDetection = "BaseComPortDetection";
        private const string xml_baseComPortValue = "BaseComPortValue";
        private const string xml_baseModbusAddressValue = "BaseModbusAddressValue";
        private const string xml_chartZoom = "ChartZoom";
        private const string xml_clockSync = "ClockSync";
        private const string xml_communicationsWindowFormHeight = "CommunicationsWindowFormHeight";
        private const string xml_communicationsWindowFormWidth = "CommunicationsWindowFormWidth";
        private const string xml_communicationWindowFormLeft = "CommunicationWindowFormLeft";
        private const string xml_communicationWindowFormTop = "CommunicationWindowFormTop";
        private const string xml_currentDirectory = "CurrentDirectory";
        private const string xml_deviceCheckBox = "DeviceCheckBox";
        private const string xml_deviceIDCheckBox = "DeviceIDCheckBox";
        private const string xml_displayDataLoggingPanel = "DisplayDataLoggingPanel";
        private const string xml_displayDataLoggingQuickPanel = "DisplayDataLoggingQuickPanel";
        private const string xml_displayDeviceInformationPanel = "DisplayDeviceInformationPanel";
        private const string xml_enableBoldFont = "EnableBoldFont";
        private const string xml_enableCommunicationWindow = "EnableCommunicationWindow";
        private const string xml_expandToolbar = "ExpandToolbar";
        private const string xml_toolbarStyleIndex = "ToolbarStyleIndex";
        private const string xml_fileFormatIndex = "FileFormatIndex";
        private const string xml_firmwareDateCheckBox = "FirmwareDateCheckBox";
        private const string xml_settingsFormLeft = "SettingsFormLeft";
        private const string xml_settingsFormTop = "SettingsFormTop";
        private const string xml_graphDataComboBoxIndex = "GraphDataComboBoxIndex";
        private const string xml_graphHistory = "GraphHistory";
        private const string xml_jobDirectory = "JobDirectory";
        private const string xml_language = "Language";
        private const string xml_liveGraphState = "LiveGraphState";
        private const string xml_logDirectory = "LogDirectory";
        private const string xml_logVoltageFile = "LogVoltageFile";
        private const string xml_mainDisplayValue = "MainDisplayValue";
        private const string xml_mainFormLeft = "MainFormLeft";
        private const string xml_mainFormTop = "MainFormTop";
        private const string xml_mainSamplingRate = "MainSamplingRate";
        private const string xml_memoryModuleComPortDetection = "MemoryModuleComPortDetection";
        private const string xml_memoryModuleComPortValue = "MemoryModuleComPortValue";
        private const string xml_memoryModuleModbusAddressValue = "MemoryModuleModbusAddressValue";
        private const string xml_modbusAddressCheckBox = "ModbusAddressCheckBox";
        private const string xml_modelCheckBox = "ModelCheckBox";
        private const string xml_multiTDDisplayValue = "MultiTDDisplayValue";
        /// <summary>
        /// The stored element name is SeparateDataFiles, not the constant's name, and existing
        /// settings files depend on that spelling.
        /// </summary>
        private const string xml_separateGaugeLogFiles = "SeparateDataFiles";
        private const string xml_serialNumberCheckBox = "SerialNumberCheckBox";
        private const string xml_timeFormatIndex = "TimeFormatIndex";
        private const string xml_sendMessageRetry = "SendMessageRetry";
        private const string xml_responseWaitTime = "ResponseWaitTime";
        private const string xml_skinSelectionIndex = "SkinIndex";

        #endregion

        #region Fields

        /// <summary>
        /// Other forms read this through SkinsDirectoryList, which hands out this same array object
        /// rather than a copy, so a change made through the getter's result changes this field's
        /// contents too.
        /// </summary>
        private string[] skinsDirectoryList;
        /// <summary>
        /// This is set in mainForm_Load from the stored communication-window setting just before
        /// showDebugWindow runs, and other forms can write it through EnableDebugWindow.
        /// </summary>
        private bool enableDebugWindow;
        private bool writeDebugTextFile;
        private string debugFilename;

        /// <summary>
        /// Created once in the constructor and public, so every form that uses it talks to the same
        /// device object. It is handed callbacks into this form for text output, message boxes,
        /// prompts, tool strip updates and the end of data logging.
        /// </summary>
        public genericSAU connectedSAU;
        /// <summary>
        /// This receives the same callbacks and the same retry and wait values as connectedSAU,
        /// apart from the end-of-logging callback.
        /// </summary>
        public genericBootloader connectedBootloader;

        // Skin images.
        private Image buttonImage;
        private Image buttonImageMouseOver;
        private Image debugButtonImage;
        private Image debugButtonImageMouseOver;
        private Image recorderButtonImage;
        private Image recorderButtonImageMouseOver;
        private Image openFolderButtonImage;
        private Image openFolderButtonImageMouseOver;
        private Image mainBackground;
        private Image recorderMainBackground;
        private Image debugFormBackground;
        private Image leftPanelImage;
        private Image rightPanelImage;
        private Image menuBarTopImage;
        private Image recorderLeftPanelImage;
        private Image recorderRightPanelImage;
        private Image recorderMenuBarTop;
        private Image recorderMenuBarBottom;

        // Skin colors.
        private Color buttonTextColor;
        private Color debugButtonTextColor;
        private Color recorderButtonTextColor;
        private Color labelTextColor;
        private Color debugLabelTextColor;
        private Color recorderLabelTextColor;
        private Color editLabelTextColor;
        private Color debugEditLabelTextColor;
        private Color recorderEditLabelTextColor;
        private Color textBoxColor;
        private Color debugTextBoxColor;
        private Color recorderTextBoxColor;
        private Color numericUpDownBackColor;
        private Color debugNumericUpDownBackColor;
        private Color recorderNumericUpDownBackColor;
        private Color tableTextColor;
        private Color tablePrimaryColor;
        private Color tableAlternateColor;
        private Color tableSelectedRowColor;
        private Color tableSelectedRowTextColor;

        // Toolbar icons.
        private Image startIcon;
        private Image recorderIcon;
        private Image deviceSettingsIcon;
        private Image globalSettingsIcon;
        private Image helpIcon;
        private Image bootloaderIcon;
        private Image utilitiesIcon;
        private Image deviceDriversIcon;
        private Image startIconMouseOver;
        private Image recorderIconMouseOver;
        private Image deviceSettingsIconMouseOver;
        private Image globalSettingsIconMouseOver;
        private Image helpIconMouseOver;
        private Image bootloaderIconMouseOver;
        private Image utilitiesIconMouseOver;
        private Image deviceDriversIconMouseOver;

        private Font labelFont;
        /// <summary>
        /// Other forms can change this through EnableBoldFont. The font itself is applied by
        /// applyFont early in mainForm_Load, before getSettings runs.
        /// </summary>
        private bool enableBoldFont;
        private bool useExpandedToolBar;
        /// <summary>
        /// initializeMainToolbar receives this in mainForm_Load after getSettings has run, so any
        /// value getSettings stores here is the style the toolbar is built with. Outside code can
        /// read it but not set it.
        /// </summary>
        private int toolbarStyleIndex;
        private int globalGraphHistory;
        private bool globalGraphStateLive;
        /// <summary>
        /// This and responseWaitTime are passed by value to genericSAU and genericBootloader in the
        /// constructor, so each device object keeps the numbers these fields hold at that moment. A
        /// later change to either field does not reach the objects through that call.
        /// </summary>
        private int maxMessageRetries;
        private double responseWaitTime;

        public List<gaugeSetupForm> gaugeSetupFormList;

        /// <summary>
        /// These are helper objects and child forms. portListForm is built with setComPortNumber as
        /// its callback, and communicationsForm receives this form itself.
        /// </summary>
        private commonUtils myCommonUtils;
        private typeConversion myTypeConversion;
        public portListForm myPortListForm;
        public memoryModuleForm myMemoryModuleForm;
        public communicationsForm myCommunicationForm;
        private settingsFormD3X mySettingsFormD3X;
        private settingsFormD3XT mySettingsFormD3XT;
        private globalSettingsForm myGlobalSettingsForm;
        private aboutForm myAboutForm;
        private bootloaderForm myBootloaderForm;
        private SAUEmulatorForm mySAUEmulatorForm;
        private genericSlaveImportForm myGenericSlaveImportFrom;

        // Message types of showMessageBox for the settings forms.
        public readonly int str_message_error = commonUtils.messageBoxTypeEnum.Error;
        public readonly int str_message_information = commonUtils.messageBoxTypeEnum.Information;

        // Data logging.
        private DateTime startTime;
        private string logDirectory;
        private string fileName_Real;
        private string fileName_Raw;
        /// <summary>
        /// The field is unsigned, so a negative count of decimal places cannot be stored.
        /// </summary>
        private uint decimalPlaces;
        private int fileFormatSelectionIndex;
        private bool separatedRealRawFiles;
        private bool separatedGaugeLogFiles;
        private int timeFormatSelectionIndex;

        // Graph ranges.
        private double minimumPressureRaw;
        private double maximumPressureRaw;
        private double minimumPressureReal;
        private double maximumPressureReal;
        private double minimumTemperatureRaw;
        private double maximumTemperatureRaw;
        private double minimumTemperatureReal;
        private double maximumTemperatureReal;
        private double minimumAccelerationXRaw;
        private double maximumAccelerationXRaw;
        private double minimumAccelerationXReal;
        private double maximumAccelerationXReal;
        private double minimumAccelerationYRaw;
        private double maximumAccelerationYRaw;
        private double minimumAccelerationYReal;
        private double maximumAccelerationYReal;
        private double minimumAccelerationZRaw;
        private double maximumAccelerationZRaw;
        private double minimumAccelerationZReal;
        private double maximumAccelerationZReal;

        /// <summary>
        /// These delegates are held for USB arrival and removal, and both share the
        /// getFriendlyNameListDelegate signature.
        /// </summary>
        private getFriendlyNameListDelegate mDelegUSBArival;
        private getFriendlyNameListDelegate mDelegUSBRemoval;

        public bool deviceConnected;
        private string softwareHelpFileName;

        /// <summary>
        /// This starts false and is raised to true in mainForm_Load when checkAccess_Settings finds
        /// the access setting on. Nothing in mainForm_Load lowers it again once it is true.
        /// </summary>
        private bool superUser = false;
        /// <summary>
        /// This stays the empty string until mainForm_Load builds the window title from the
        /// resource strings.
        /// </summary>
        private string softwareVersion = "";
        /// <summary>
        /// The list is created with the form, so readers never find it null.
        /// </summary>
        public List<DateTime> realTimeList = new List<DateTime>();
        public bool dataLoggingInProgress = false;
        private bool progressBarReverse = false;
        /// <summary>
        /// This is zero until a port number is stored here, and it is exposed read-only as
        /// GlobalComPortNumber.
        /// </summary>
        private int globalComPortNumber = 0;
        private int communicationBaudRate = 9600;
        /// <summary>
        /// This is a private object to lock on. Because nothing outside the class can reach it, no
        /// outside code can hold the same lock.
        /// </summary>
        private object lockThis = new object();
        private bool autoComPortRadioButtonSelected = true;
        private bool manualComPortRadioButtonSelected = true;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        private GroupBox communicationGroupBox;
        private Button testBtn;
        private Button connectBtn;
        private GroupBox comPortDetectGroupBox;
        private RadioButton manualComPortRadioButton;
        private RadioButton autoComPortRadioButton;
        private Label comPortLbl;
        public DataGridView PressureTemperatureLogGrid;
        private StatusStrip mainStatusStrip;
        private ContextMenuStrip contextMenuStrip;
        private NotifyIcon notifyIcon;
        private NumericUpDown modbusAddressEdit;
        private Label modbusAddressLbl;
        public NumericUpDown comPortEdit;
        private GroupBox dataLoggingGroupBox;
        private Label samplingRateLbl;
        public NumericUpDown sampleRateEdit;
        public TextBox logDirectoryTextBox;
        public ToolStripMenuItem settingsContextStripMenuItem;
        private Label secondsLbl;
        private ToolTip toolTip;
        private ToolStrip mainToolStrip;
        /// <summary>
        /// The progress bar timer is a Windows Forms timer, so it ticks on the UI thread. The two
        /// System.Timers timers raise Elapsed on thread-pool threads unless SynchronizingObject is
        /// set, so their handlers cannot touch controls directly without marshaling back to the UI
        /// thread.
        /// </summary>
        private System.Windows.Forms.Timer progressBarTimer;
        private System.Timers.Timer elapsedSystemTimer;
        private System.Timers.Timer chartUpdateTimer;
        public ToolStripMenuItem globalSettingsContextStripMenuItem;
        private Label dataFileDirLocationLbl;
        public Button sampleBtn;
        public Button stopBtn;
        public Button startBtn;
        public ToolStripButton recorderToolStripButton;
        private TabControl mainTabControl;
        private TabPage dataTabPage;
        private TabPage graphTabPage;
        private GroupBox graphControlGroupBox;
        private Label minuteLbl;
        private Label graphHistoryLbl;
        private GroupBox graphStateGroupBox;
        private RadioButton pauseRadioButton;
        private RadioButton liveRadioButton;
        private Label graphDataLbl;
        public NumericUpDown graphHistoryEdit;
        public ComboBox graphDataComboBox;
        private TabControl graphTabControl;
        private TabPage pressureGraphTabPage;
        private TabPage temperatureGraphTabPage;
        private Chart pressureGraph;
        private Chart temperatureGraph;
        private Panel bottomPanel;
        private Panel leftContainerPanel;
        public SaveFileDialog saveFileDialog;
        public OpenFileDialog openFileDialog;
        private Panel rightContainerPanel;
        private GroupBox deviceInformationGroupBox;
        private Label serialNumberLbl;
        private Panel deviceTypePanel;
        private Label deviceTypeLbl2;
        private Panel serialNumberPanel;
        private Label serialNumberLbl2;
        private Label deviceTypeLbl;
        private Panel firmwareDatePanel;
        private Label firmwareDateLbl2;
        private Label firmwareDateLbl;
        private Label deviceIDLbl;
        private Panel modelPanel;
        private Label modelLbl2;
        private Panel deviceIDPanel;
        private Label deviceIDLbl2;
        private Label modelLbl;
        private ToolStripDropDownButton helpToolStripDropDownButton;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Panel modbusAddrPanel;
        private Label modbusAddrLbl2;
        private Label modbusAddrLbl;
        private CheckBox zoomCheckBox;
        private ToolStripDropDownButton startToolStripDropDownButton;
        private ToolStripMenuItem recorderStartMenuItem;
        private ToolStripMenuItem settingsStartMenuItem;
        private ToolStripMenuItem helpStartMenuItem;
        private ToolStripMenuItem aboutStartMenuItem;
        private ToolStripMenuItem softwareHelpToolStripMenuItem;
        private ToolStripMenuItem softwareHelpStartMenuItem;
        private ToolStripDropDownButton utilitiesToolStripDropDownButton;
        private ToolStripMenuItem bootloaderToolStripMenuItem;
        private ToolStripMenuItem utilitiesToolStripMenuItem;
        private ToolStripMenuItem deviceDriverInstallationToolStripMenuItem;
        private ToolStripMenuItem bootloaderStartMenuItem;
        private ToolStripMenuItem deviceDriverInstallationStartMenuItem;
        private Button openExplorerBtn;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBar;
        public DataGridView AccelerationLogGrid;
        private DataGridViewTextBoxColumn PressureTemperatureSerialColumn;
        private DataGridViewTextBoxColumn PressureTemperatureNameColumn;
        private DataGridViewTextBoxColumn PressureTemperatureStatusColumn;
        private DataGridViewTextBoxColumn PressureTemperatureToolTypeColumn;
        private DataGridViewTextBoxColumn AccelerationSerialColumn;
        private DataGridViewTextBoxColumn AccelerationNameColumn;
        private DataGridViewTextBoxColumn AccelerationStatusColumn;
        private DataGridViewTextBoxColumn AccelerationToolTypeColumn;
        private TabPage vibrationGraphTabPage;
        private Chart accelerationZGraph;
        private Chart accelerationYGraph;
        private Chart accelerationXGraph;
        private ToolStripMenuItem deviceSettingsStartMenuItem;
        private ToolStripDropDownButton settingsToolStripDropDownButton;
        private ToolStripMenuItem deviceSettingsToolStripMenuItem;
        private ToolStripMenuItem globalSettingsToolStripMenuItem;
        private ToolStripMenuItem globalSettingsStartMenuItem;
        private ToolStripMenuItem deviceManagerStartMenuItem;
        private ToolStripMenuItem deviceManagerToolStripMenuItem;
        private ToolStripMenuItem utilitiesContextStripMenuItem;
        private ToolStripMenuItem deviceManagerContextStripMenuItem;

        #endregion

        #region Properties

        /// <summary>
        /// There is no setter, so other forms can only read the result of the access check made in
        /// mainForm_Load.
        /// </summary>
        public bool SuperUser
            {
            get { return superUser; }
            }

        /// <summary>
        /// This returns the empty string if it is read before mainForm_Load has run.
        /// </summary>
        public string SoftwareVersion
            {
            get { return softwareVersion; }
            }

        public string[] SkinsDirectoryList
            {
            get { return skinsDirectoryList; }
            }

        public bool EnableDebugWindow
            {
            get { return enableDebugWindow; }
            set { enableDebugWindow = value; }
            }

        public bool WriteDebugTextFile
            {
            get { return writeDebugTextFile; }
            set { writeDebugTextFile = value; }
            }

        public string DebugFilename
            {
            get { return debugFilename; }
            set { debugFilename = value; }
            }

        public Color ButtonTextColor
            {
            get { return buttonTextColor; }
            }

        public Color DebugButtonTextColor
            {
            get { return debugButtonTextColor; }
            }

        public Color RecorderButtonTextColor
            {
            get { return recorderButtonTextColor; }
            }

        public Color LabelTextColor
            {
            get { return labelTextColor; }
            }

        public Color DebugLabelTextColor
            {
            get { return debugLabelTextColor; }
            }

        public Color RecorderLabelTextColor
            {
            get { return recorderLabelTextColor; }
            }

        public Color EditLabelTextColor
            {
            get { return editLabelTextColor; }
            }

        public Color DebugEditLabelTextColor
            {
            get { return debugEditLabelTextColor; }
            }

        public Color RecorderEditLabelTextColor
            {
            get { return recorderEditLabelTextColor; }
            }

        public Color TextBoxColor
            {
            get { return textBoxColor; }
            }

        public Color DebugTextBoxColor
            {
            get { return debugTextBoxColor; }
            }

        public Color RecorderTextBoxColor
            {
            get { return recorderTextBoxColor; }
            }

        public Color NumericUpDownBackColor
            {
            get { return numericUpDownBackColor; }
            }

        public Color DebugNumericUpDownBackColor
            {
            get { return debugNumericUpDownBackColor; }
            }

        public Color RecorderNumericUpDownBackColor
            {
            get { return recorderNumericUpDownBackColor; }
            }

        public Color TableTextColor
            {
            get { return tableTextColor; }
            }

        public Color TablePrimaryColor
            {
            get { return tablePrimaryColor; }
            }

        public Color TableAlternateColor
            {
            get { return tableAlternateColor; }
            }

        public Color TableSelectedRowColor
            {
            get { return tableSelectedRowColor; }
            }

        public Color TableSelectedRowTextColor
            {
            get { return tableSelectedRowTextColor; }
            }

        public Image ButtonImage
            {
            get { return buttonImage; }
            }

        public Image ButtonImageMouseOver
            {
            get { return buttonImageMouseOver; }
            }

        public Image DebugButtonImageMouseOver
            {
            get { return debugButtonImageMouseOver; }
            }

        public Image DebugButtonImage
            {
            get { return debugButtonImage; }
            }

        public Image RecorderButtonImage
            {
            get { return recorderButtonImage; }
            }

        public Image RecorderButtonImageMouseOver
            {
            get { return recorderButtonImageMouseOver; }
            }

        public Image OpenFolderButtonImage
            {
            get { return openFolderButtonImage; }
            }

        public Image OpenFolderButtonImageMouseOver
            {
            get { return openFolderButtonImageMouseOver; }
            }

        public Image StartIcon
            {
            get { return startIcon; }
            }

        public Image RecorderIcon
            {
            get { return recorderIcon; }
            }

        public Image DeviceSettingsIcon
            {
            get { return deviceSettingsIcon; }
            }

        public Image GlobalSettingsIcon
            {
            get { return globalSettingsIcon; }
            }

        public Image HelpIcon
            {
            get { return helpIcon; }
            }

        public Image BootloaderIcon
            {
            get { return bootloaderIcon; }
            }

        public Image UtilitiesIcon
            {
            get { return utilitiesIcon; }
            }

        public Image DeviceDriversIcon
            {
            get { return deviceDriversIcon; }
            }

        public Image StartIconMouseOver
            {
            get { return startIconMouseOver; }
            }

        public Image RecorderIconMouseOver
            {
            get { return recorderIconMouseOver; }
            }

        public Image DeviceSettingsIconMouseOver
            {
            get { return deviceSettingsIconMouseOver; }
            }

        public Image GlobalSettingsIconMouseOver
            {
            get { return globalSettingsIconMouseOver; }
            }

        public Image HelpIconMouseOver
            {
            get { return helpIconMouseOver; }
            }

        public Image BootloaderIconMouseOver
            {
            get { return bootloaderIconMouseOver; }
            }

        public Image UtilitiesIconMouseOver
            {
            get { return utilitiesIconMouseOver; }
            }

        public Image DeviceDriversIconMouseOver
            {
            get { return deviceDriversIconMouseOver; }
            }

        public Image MainBackground
            {
            get { return mainBackground; }
            }

        public Image RecorderMainBackground
            {
            get { return recorderMainBackground; }
            }

        public Image DebugFormBackground
            {
            get { return debugFormBackground; }
            }

        public Image LeftPanelImage
            {
            get { return leftPanelImage; }
            }

        public Image MenuBarTopImage
            {
            get { return menuBarTopImage; }
            }

        public Image RecorderLeftPanelImage
            {
            get { return recorderLeftPanelImage; }
            }

        public Image RecorderRightPanelImage
            {
            get { return recorderRightPanelImage; }
            }

        public Image RecorderMenuBarTop
            {
            get { return recorderMenuBarTop; }
            }

        public Image RecorderMenuBarBottom
            {
            get { return recorderMenuBarBottom; }
            }

        public Font LabelFont
            {
            get { return labelFont; }
            }

        public bool EnableBoldFont
            {
            get { return enableBoldFont; }
            set { enableBoldFont = value; }
            }

        public bool UseExpandedToolBar
            {
            get { return useExpandedToolBar; }
            set { useExpandedToolBar = value; }
            }

        public int ToolbarStyleIndex
            {
            get { return toolbarStyleIndex; }
            }

        public int GlobalComPortNumber
            {
            get { return globalComPortNumber; }
            }

        public string LogDirectory
            {
            get { return logDirectory; }
            set { logDirectory = value; }
            }

        public int FileFormatSelectionIndex
            {
            get { return fileFormatSelectionIndex; }
            set { fileFormatSelectionIndex = value; }
            }

        public uint DecimalPlaces
            {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
            }

        /// <summary>
        /// This property is private, unlike its neighbouring logging properties, so only this class
        /// reaches separatedRealRawFiles through it.
        /// </summary>
        private bool SeparatedRealRawFiles
            {
            get { return separatedRealRawFiles; }
            set { separatedRealRawFiles = value; }
            }

        public bool SeparatedGaugeLogFiles
            {
            get { return separatedGaugeLogFiles; }
            set { separatedGaugeLogFiles = value; }
            }

        /// <summary>
        /// The property is backed by timeFormatSelectionIndex despite its shorter name.
        /// </summary>
        public int TimeFormatSelectIndex
            {
            get { return timeFormatSelectionIndex; }
            set { timeFormatSelectionIndex = value; }
            }

        /// <summary>
        /// mainForm_Load sets this to the normal or the Plus manual's file name, depending on super
        /// user access.
        /// </summary>
        public string SoftwareHelpFileName
            {
            get { return softwareHelpFileName; }
            }

        #endregion

        #region Constructors
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public mainForm()
            {
            // Use the current culture for the user interface.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.Name);

            // Initialize the GUI components.
            InitializeComponent();

            // Initialize a port list form object.
            myPortListForm = new portListForm(setComPortNumber);
            
            // Initialize a common utilities object.
            myCommonUtils = new commonUtils();
            
            // Initialize a type conversion object.
            myTypeConversion = new typeConversion();

            // Initialize a communication form object.
            myCommunicationForm = new communicationsForm(this);

            // Initialize a SAU object.
            connectedSAU = new genericSAU(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime);

            // Initialize a Bootloader object.
            connectedBootloader = new genericBootloader(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, maxMessageRetries, responseWaitTime);
            
            // The language must be set before applyLanguageText so that control text is taken from
            // the selected resources: the stored one, English when none is stored.
            setLanguage(Properties.Settings.Default.settings_language);

            // This runs after InitializeComponent because it writes text into controls that exist
            // only once the designer code has created them.
            applyLanguageText();
            }
        
        /// <summary>
        /// Default Form Loader
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
            {
            // This sets a default first, but the branch below assigns one of two names in every
            // case, so this value is always replaced.
            softwareHelpFileName = "Talrafen User Manual.pdf";

            // Check to see if an update is available for the Application's user settings.
            upgradeVersion();
            
            // Apply font to components in the mainForm.
            applyFont();
            
            // Update settings with user programed default settings.
            getSettings();
            
            // Check if settings file was over written (if it was try to start as super user).
            if (!superUser)
                {
                // An access already granted is never withdrawn here: only a false value triggers
                // the lookup, and a failed lookup reads as false.
                superUser = checkAccess_Settings();
                }
            
            // The title is the resource strings joined by single spaces: application title, then
            // version number, then the str_Plus suffix for a super user only. The help file name
            // follows the same choice.
            if (superUser)
                {
                softwareVersion = myResource.application_title + " " + myResource.version_number + " " + myResource.str_Plus;
                softwareHelpFileName = "Talrafen Plus User Manual.pdf";
                }
            else
                {
                softwareVersion = myResource.application_title + " " + myResource.version_number;
                softwareHelpFileName = "Talrafen User Manual.pdf";
                }
            // The text appears in the form's caption bar.
            this.Text = softwareVersion;
            
            // Intialize the toolbar with specified style.
            initializeMainToolbar(toolbarStyleIndex);

            // Initialize various components of the mainForm GUI.
            initializeMainForm();
            
            // Verify that platform can support debug window.
            enableCommunicationControls();
            // This is read after enableCommunicationControls, so the showDebugWindow call that
            // follows acts on the stored choice.
            enableDebugWindow = Properties.Settings.Default.settings_enableCommunicationWindow;
            showDebugWindow();
            }
        
        #endregion

        #region Display Message Boxes
        /// <summary>
        /// Show a message box.
        /// </summary>
        public void showMessageBox(string text, int messageTypeIndex)
            {
            // Index 0 is an error, 1 a warning and 2 a success. Any other index returns without
            // showing anything and without raising an error, so a wrong index passes silently.
            switch (messageTypeIndex)
                {
                case 0: // Error
                    // Passing this as the owner keeps the dialog over the main window and modal to
                    // it.
                    MessageBox.Show(this, text, languageResource.str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case 1: // Warning
                    MessageBox.Show(this, text, languageResource.str_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case 2: // Success
                    // MessageBoxIcon has no success icon, so success uses the information icon
                    // under the success caption.
                    MessageBox.Show(this, text, languageResource.str_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default: // Nothing to display, or messageTypeIndex is out of range.
                    break;
                }
            }

        /// <summary>
        /// Show a message box then expected a response(s) in return.
        /// </summary>
        public Boolean showMessageBox_PromptResponse(string text, int messageTypeIndex)
            {
            // This returns true only when the user picks the affirmative button, which is OK, Yes
            // or Retry depending on the index. Every other outcome returns false.
            switch (messageTypeIndex)
                {
                case 0: // Warning : OKCancel
                    // Both Cancel and closing the box give DialogResult.Cancel, so either one
                    // returns false.
                    return (MessageBox.Show(this,
                                             text,
                                             languageResource.str_Warning,
                                             MessageBoxButtons.OKCancel,
                                             MessageBoxIcon.Warning) == DialogResult.OK);
                case 1: // Warning : YesNo
                    // A Yes/No box cannot be dismissed without choosing one of its two buttons, so
                    // the answer here is always a deliberate Yes or No.
                    return (MessageBox.Show(this,
                                             text,
                                             languageResource.str_Warning,
                                             MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Warning) == DialogResult.Yes);
                case 2: // Warning : RetryCancel
                    // Only Retry returns true. Cancel, or closing the box, returns false.
                    return(MessageBox.Show(this,
                                             text,
                                             languageResource.str_Warning,
                                             MessageBoxButtons.RetryCancel,
                                             MessageBoxIcon.Warning) == DialogResult.Retry);
                default: // messageTypeIndex is out of range.
                    // An out-of-range index shows no dialog and returns false, the same as a
                    // refusal, so a caller cannot tell the two apart.
                    return false;
                }
            }
        #endregion

        #region Private Methods

        /// <summary>Check if the Properties.Settings needs to be upgraded.</summary>
        private void upgradeVersion()
            {
            // Any exception from reading, upgrading or saving the settings is swallowed, so
            // start-up continues with whatever settings are already loaded and the upgrade may be
            // tried again next start.
            try
                {
                if(Properties.Settings.Default.UpgradeRequired)
                    {
                    // Upgrade copies the user-scoped values saved by the previous application
                    // version into the current version's settings.
                    Properties.Settings.Default.Upgrade();
                    // Clearing the flag and then saving makes the copy happen once. Without the
                    // Save call the flag would still read true on the next start, and the copy
                    // would repeat every time.
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                    }
                }
            catch {}
            }


        /// <summary>Check if the Properties.Settings grant super user access.</summary>
        private Boolean checkAccess_Settings()
            {
            // This returns the ssapyB setting unchanged. Any exception while reading it, such as
            // one from an unreadable user settings file, counts as no access instead of stopping
            // start-up.
            Boolean returnValue;
            try
                {
                if(Properties.Settings.Default.ssapyB)
                    {
                    returnValue = true;
                    }
                else
                    {
                    returnValue = false;
                    }
                }
            catch
                {
                returnValue = false;
                }
            return returnValue;
            }
        #endregion
        }
    }
