/*
 * Switches the user-interface language and font of the main window and its open child windows.
 * setLanguage maps a display name to a culture and sets it as the current thread's UI culture. It
 * then calls applyLanguageTextAllForms, which refreshes the main form's captions, column headers,
 * chart titles and combo box items, and then asks each child form that exists to do the same.
 * applyFont builds one 8-point Microsoft Sans Serif font, bold or regular according to
 * enableBoldFont, assigns it to the value labels and edit fields, and passes the change on to the
 * about, emulator and two settings forms. Child form fields that are null are skipped, so a form
 * not yet created is not touched.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Globalization;

using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Matching is plain string equality against the localized names in myResource, so the
        /// argument must be exactly one of those strings. A null or any unmatched value, including
        /// a name that differs only in case, falls through to English. Only the current thread's UI
        /// culture changes, not CurrentCulture, so number and date formatting stay as they were.
        /// </summary>
        public void setLanguage(string language)
        {
            if (language == myResource.String_English)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
            else if (language == myResource.String_Russian)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("ru");
            }
            else if (language == myResource.String_German)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");
            }
            else if (language == myResource.String_Spanish)
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es");
            }
            else if (language == myResource.String_Chinese)
            {
                // zh-CHS is the .NET neutral culture name for Simplified Chinese.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CHS");
            }
            else 
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
            // Runs after the culture has been set, so every text refresh below reads its strings
            // while the newly chosen UI culture is in effect.
            applyLanguageTextAllForms();
        }
        /// <summary>
        /// Rewrites every caption of the main form from languageResource. It then rebuilds the
        /// measurement columns, chart titles, log grid and graph combo box, and finally updates the
        /// memory module form and the gauge info area.
        /// </summary>
        private void applyLanguageText()
        {
            //Main Form
            connectBtn.Text = languageResource.str_Connect;
            startBtn.Text = languageResource.str_Start;
            stopBtn.Text = languageResource.str_Stop;
            sampleBtn.Text = languageResource.str_Sample;
            // Field labels get a colon appended to the translated word, so a value such as "COM
            // Port" is shown as "COM Port:".
            comPortLbl.Text = languageResource.str_ComPort + ":";
            modbusAddressLbl.Text = languageResource.str_ModbusAddress + ":";
            samplingRateLbl.Text = languageResource.str_SampleRate + ":";
            secondsLbl.Text = "(" + languageResource.str_SecondsAbbrivated + ")";
            dataFileDirLocationLbl.Text = languageResource.str_DataFileDirectory + ":";
            deviceTypeLbl.Text = languageResource.str_Device + ":";
            serialNumberLbl.Text = languageResource.str_SerialNumber + ":";
            modbusAddrLbl.Text = languageResource.str_ModbusAddress + ":";
            deviceIDLbl.Text = languageResource.str_DeviceID + ":";
            modelLbl.Text = languageResource.str_Model + ":";
            firmwareDateLbl.Text = languageResource.str_FirmwareDate + ":";
            autoComPortRadioButton.Text = languageResource.str_Auto;
            manualComPortRadioButton.Text = languageResource.str_Manual;
            communicationGroupBox.Text = languageResource.str_Communication;
            dataLoggingGroupBox.Text = languageResource.str_DataLogging;
            comPortDetectGroupBox.Text = languageResource.str_Detection;
            deviceInformationGroupBox.Text = languageResource.str_DeviceInformation;
            // The recorder button and its start-menu counterpart take their caption from
            // deviceResource.memoryModuleName rather than from languageResource.
            recorderToolStripButton.Text = deviceResource.memoryModuleName;

            settingsToolStripDropDownButton.Text = languageResource.str_Settings;
            deviceSettingsToolStripMenuItem.Text = languageResource.str_DeviceSettings;
            globalSettingsToolStripMenuItem.Text = languageResource.str_GlobalSettings;
            helpToolStripDropDownButton.Text = languageResource.str_Help;
            aboutToolStripMenuItem.Text = languageResource.str_About;
            softwareHelpToolStripMenuItem.Text = languageResource.str_SoftwareHelp;
            bootloaderToolStripMenuItem.Text = languageResource.str_Bootload;
            utilitiesToolStripDropDownButton.Text = languageResource.str_Utilities;
            deviceDriverInstallationToolStripMenuItem.Text = languageResource.str_DeviceDriverInstallation;

            
            recorderStartMenuItem.Text = deviceResource.memoryModuleName;
            settingsStartMenuItem.Text = languageResource.str_Settings;
            globalSettingsStartMenuItem.Text = languageResource.str_GlobalSettings;
            helpStartMenuItem.Text= languageResource.str_Help;
            aboutStartMenuItem.Text = languageResource.str_About;
            softwareHelpStartMenuItem.Text = languageResource.str_SoftwareHelp;
            bootloaderStartMenuItem.Text = languageResource.str_Bootload;
            utilitiesToolStripMenuItem.Text = languageResource.str_Utilities;
            deviceDriverInstallationStartMenuItem.Text = languageResource.str_DeviceDriverInstallation;

            // SetToolTip replaces whatever tooltip text the button already had, so repeated
            // language changes do not stack tooltips.
            toolTip.SetToolTip(openExplorerBtn, languageResource.str_OpenExplorerToolTip);

            settingsContextStripMenuItem.Text = languageResource.str_DeviceSettings;
            globalSettingsContextStripMenuItem.Text = languageResource.str_GlobalSettings;

            //Measurement messages
            dataTabPage.Text = languageResource.str_Data;
            PressureTemperatureSerialColumn.HeaderText = languageResource.str_SerialNumber;
            PressureTemperatureNameColumn.HeaderText = languageResource.str_Name;
            PressureTemperatureStatusColumn.HeaderText = languageResource.str_Status;
            PressureTemperatureToolTypeColumn.HeaderText = languageResource.str_ToolType;

            AccelerationSerialColumn.HeaderText = languageResource.str_SerialNumber;
            AccelerationNameColumn.HeaderText = languageResource.str_Name;
            AccelerationStatusColumn.HeaderText = languageResource.str_Status;
            AccelerationToolTypeColumn.HeaderText = languageResource.str_ToolType;

            // Passes the object's own DeviceSettings back into setSIUnits on each language change,
            // ahead of the column rebuild done by setMeasurementColumns.
            connectedSAU.setSIUnits(connectedSAU.DeviceSettings);

            setMeasurementColumns();

            //Graph Form
            pressureGraph.Titles[0].Text = languageResource.str_Pressure + " "+ languageResource.str_VS +" " + languageResource.str_Time;
            temperatureGraph.Titles[0].Text = languageResource.str_Temperature + " " + languageResource.str_VS + " " + languageResource.str_Time;
            accelerationXGraph.Titles[0].Text = "X-" + languageResource.str_Acceleration + " " + languageResource.str_VS + " " + languageResource.str_Time;
            accelerationYGraph.Titles[0].Text = "Y-" + languageResource.str_Acceleration + " " + languageResource.str_VS + " " + languageResource.str_Time;
            accelerationZGraph.Titles[0].Text = "Z-" + languageResource.str_Acceleration + " " + languageResource.str_VS + " " + languageResource.str_Time;

            refreshLogGrid();

            graphTabPage.Text = languageResource.str_Graph;
            graphControlGroupBox.Text = languageResource.str_Graph;
            graphDataLbl.Text = languageResource.str_Data + ":";
            // Clearing first keeps the list at exactly two entries no matter how many times the
            // language changes. Real lands at index 0 and Raw at index 1, so code reading
            // SelectedIndex sees the same positions in every language.
            graphDataComboBox.Items.Clear();
            graphDataComboBox.Items.Add(languageResource.str_Real);
            graphDataComboBox.Items.Add(languageResource.str_Raw);
            graphHistoryLbl.Text = languageResource.str_History + ":";
            minuteLbl.Text = "(" + languageResource.str_minutesAbbrivation + ")";
            graphStateGroupBox.Text = languageResource.str_State;
            liveRadioButton.Text = languageResource.str_Live;
            pauseRadioButton.Text = languageResource.str_Pause;
            pressureGraphTabPage.Text = languageResource.str_Pressure;
            temperatureGraphTabPage.Text = languageResource.str_Temperature;
            zoomCheckBox.Text = languageResource.str_BestFit;

            if (myMemoryModuleForm != null)
            {
                myMemoryModuleForm.applyLanguageText();
            }
            gaugeInfoFormApplyLanguageText();
        }
        /// <summary>
        /// Refreshes the main form first, then each child form reference that is not null. Every
        /// child is updated in place, so open windows change language without being reopened.
        /// </summary>
        public void applyLanguageTextAllForms()
        {
            applyLanguageText();

            if (myMemoryModuleForm != null)
            {
                myMemoryModuleForm.applyLanguageText();
            }
            if (mySettingsFormD3X != null)
            {
                mySettingsFormD3X.applyLanguageText();
            }
            if (mySettingsFormD3XT != null)
            {
                mySettingsFormD3XT.applyLanguageText();
            }
            if (myGlobalSettingsForm != null)
            {
                myGlobalSettingsForm.applyLanguageText();
            }
            if (myAboutForm != null)
            {
                myAboutForm.applyLanguageText();
            }
            if (mySAUEmulatorForm != null)
            {
                mySAUEmulatorForm.applyLanguageText();
            }
            if (myBootloaderForm != null)
            {
                myBootloaderForm.applyLanguageText();
            }
        }
        /// <summary>
        /// Allocates a new Font on every call and shares that one instance among all the controls
        /// below.
        /// </summary>
        public void applyFont()
        {
            if (enableBoldFont)
            {
                labelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.0f, System.Drawing.FontStyle.Bold);
            }
            else
            {
                labelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.0f, System.Drawing.FontStyle.Regular);
            }
            serialNumberLbl2.Font = labelFont;
            deviceTypeLbl2.Font = labelFont;
            modbusAddrLbl2.Font = labelFont;
            deviceIDLbl2.Font = labelFont;
            modelLbl2.Font = labelFont;
            firmwareDateLbl2.Font = labelFont;

            comPortEdit.Font = labelFont;
            modbusAddressEdit.Font = labelFont;
            sampleRateEdit.Font = labelFont;

            // Only these four child forms are told about the font change; the memory module,
            // global settings and bootloader forms are not called here.
            if (myAboutForm != null)
            {
                myAboutForm.applyFont();
            }
            if (mySAUEmulatorForm != null)
            {
                mySAUEmulatorForm.applyFont();
            }
            if (mySettingsFormD3X != null)
            {
                mySettingsFormD3X.applyFont();
            }
            if (mySettingsFormD3XT != null)
            {
                mySettingsFormD3XT.applyFont();
            }
        }
    }
}
