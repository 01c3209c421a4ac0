/*
 * Moves the main form's settings between three places: the application's Properties.Settings
 * store, the form's controls and fields, and an XML file. getSettings loads the store into the
 * controls, clamping each numeric value into its control's Minimum–Maximum range and resetting
 * off-screen positions, then applies communication settings, graph state and theme. saveSettings
 * copies control state back into the store and persists it. saveGlobalSettingsXML writes the
 * store, plus live window positions, as grouped XML elements; readGloablSettingsXML reads such a
 * file back element by element, then reruns getSettings and the language, font, toolbar and form
 * setup. The rest opens the help file, shows or closes the communications window, and passes retry
 * and wait-time values to connectedSAU.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics; //process class

namespace Talrafen
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Loads the stored settings into the controls and fields. Numeric values are clamped
        /// before they reach a NumericUpDown, stored indexes are guarded, and a missing log
        /// directory is blanked. The communication values then go to connectedSAU through
        /// setCommunicationSettings, so connectedSAU must exist before this runs. The method ends
        /// by applying the stored theme.
        /// </summary>
        private void getSettings()
        {
            int selectedBaudRate;

            // The baud rate is fetched once at the start and passed to setCommunicationSettings
            // further down, together with the stored retry count and wait time.
            selectedBaudRate = getCommunicationBaudrate();

            //Main Form 

            if (Properties.Settings.Default.settings_mainFormLeft < 0
                || Properties.Settings.Default.settings_mainFormTop < 0
                || Properties.Settings.Default.settings_mainFormLeft >= SystemInformation.VirtualScreen.Width
                || Properties.Settings.Default.settings_mainFormTop >= SystemInformation.VirtualScreen.Height)
            {
                // A stored position that is negative, or at or beyond the virtual screen's width
                // or height, falls back to the origin. For example, a stored Left of 3000 on a
                // 2560-pixel-wide virtual screen opens the form at (0,0).
                Left = 0;
                Top = 0;
            }
            else
            {
                // Otherwise the stored corner is used as is. Only the top-left corner is tested,
                // so the window may still reach past the right or bottom edge.
                Left = Properties.Settings.Default.settings_mainFormLeft;
                Top = Properties.Settings.Default.settings_mainFormTop;
            }

            // The form is always opened in the normal state, whatever state it was in when the
            // position was saved.
            WindowState = FormWindowState.Normal;

            //Communication 
            if (Properties.Settings.Default.settings_baseComPortValue > comPortEdit.Maximum)
            {
                // Setting a NumericUpDown Value outside Minimum..Maximum throws
                // ArgumentOutOfRangeException, so the stored port is clamped first. For example, a
                // stored 300 against a Maximum of 99 becomes 99.
                comPortEdit.Value = comPortEdit.Maximum;
            }
            else if (Properties.Settings.Default.settings_baseComPortValue < comPortEdit.Minimum)
            {
                comPortEdit.Value = comPortEdit.Minimum;
            }
            else
            {
                comPortEdit.Value = Properties.Settings.Default.settings_baseComPortValue;
            }

            // The global port number comes from the clamped control value, not the raw setting, so
            // it always lies within the control's range. Convert.ToInt16 would throw
            // OverflowException only above 32767.
            globalComPortNumber = (Convert.ToInt16(comPortEdit.Value));

            // The radio buttons and the two selection flags are set together, so after this block
            // exactly one flag is true and it matches the checked button.
            if (Properties.Settings.Default.settings_baseComPortDetection == true)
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

            //Sampling 

            if (Properties.Settings.Default.settings_baseModbusAddressValue > modbusAddressEdit.Maximum)
            {
                // The Modbus address is clamped into the control's range in the same way as the
                // port, for the same reason.
                modbusAddressEdit.Value = modbusAddressEdit.Maximum;
            }
            else if (Properties.Settings.Default.settings_baseModbusAddressValue < modbusAddressEdit.Minimum)
            {
                modbusAddressEdit.Value = modbusAddressEdit.Minimum;
            }
            else
            {
                modbusAddressEdit.Value = Properties.Settings.Default.settings_baseModbusAddressValue;
            }

            // The sampling rate gets the same clamping: a value above Maximum or below Minimum is
            // replaced by that limit.
            if (Properties.Settings.Default.settings_mainSamplingRate > sampleRateEdit.Maximum)
            {
                sampleRateEdit.Value = sampleRateEdit.Maximum;
            }
            else if (Properties.Settings.Default.settings_mainSamplingRate < sampleRateEdit.Minimum)
            {
                sampleRateEdit.Value = sampleRateEdit.Minimum;
            }
            else
            {
                sampleRateEdit.Value = Properties.Settings.Default.settings_mainSamplingRate;
            }

            //File

            fileFormatSelectionIndex = Properties.Settings.Default.settings_fileFormatIndex;
            // These file values are copied without any range check, so a stored index is used as
            // is by whatever code reads these fields.
            decimalPlaces = Properties.Settings.Default.settings_decimalPlaces;
            separatedRealRawFiles = Properties.Settings.Default.settings_separateRealRawFiles;
            separatedRealRawFiles = true;
            separatedGaugeLogFiles = Properties.Settings.Default.settings_separateGaugeLogFiles;
            timeFormatSelectionIndex = Properties.Settings.Default.settings_timeFormatIndex;
            logDirectory = Properties.Settings.Default.settings_logDirectory;
            // A stored log directory that no longer exists is replaced by an empty string. The
            // text box then shows nothing instead of a dead path. The stored value itself is kept
            // until saveSettings writes logDirectory back.
            if (Directory.Exists(logDirectory) == false) logDirectory = "";
            logDirectoryTextBox.Text = logDirectory;

            //Setup 
            comPortDetectCheck();

            // The stored wait time is a decimal, converted here to double for
            // setCommunicationSettings. That method also assigns both values to connectedSAU.
            setCommunicationSettings(Properties.Settings.Default.settings_sendMessageRetry,
                Convert.ToDouble(Properties.Settings.Default.settings_responseWaitTime), selectedBaudRate);

            // deviceConnected is set to false whenever settings are reloaded, including after
            // readGloablSettingsXML.
            deviceConnected = false;

            //Graph setup
            try
            {
                // If the stored index is at or beyond the combo box's item count, SelectedIndex
                // throws ArgumentOutOfRangeException. The catch then selects the first item, which
                // needs the list to hold at least one entry.
                graphDataComboBox.SelectedIndex = Properties.Settings.Default.settings_graphDataComboBoxIndex;
            }
            catch (ArgumentOutOfRangeException)
            {
                graphDataComboBox.SelectedIndex = 0;
            }

            // The stored graph history is converted to decimal so it can be compared with the
            // NumericUpDown limits, then clamped like the other numeric settings.
            if (Convert.ToDecimal(Properties.Settings.Default.settings_graphHistory) > graphHistoryEdit.Maximum)
            {
                graphHistoryEdit.Value = graphHistoryEdit.Maximum;
            }
            else if (Convert.ToDecimal(Properties.Settings.Default.settings_graphHistory) < graphHistoryEdit.Minimum)
            {
                graphHistoryEdit.Value = graphHistoryEdit.Minimum;
            }
            else
            {
                graphHistoryEdit.Value = Convert.ToDecimal(Properties.Settings.Default.settings_graphHistory);
            }

            // The two buttons form one group, so checking one unchecks the other; a false stored
            // state means paused.
            if (Properties.Settings.Default.settings_liveGraphState == true)
            {
                liveRadioButton.Checked = true;
            }
            else
            {
                pauseRadioButton.Checked = true;
            }

            // Both globals are read back from the controls after clamping, so they match what the
            // user sees rather than the raw stored values.
            globalGraphHistory = Convert.ToInt16(graphHistoryEdit.Value);
            globalGraphStateLive = liveRadioButton.Checked;
            // The stored display value is a string, as readGloablSettingsXML also treats it, and
            // it is passed unchanged to adjustMainLogColumns.
            adjustMainLogColumns(Properties.Settings.Default.settings_mainDisplayValue);

            // These appearance values are only placed in fields here. readGloablSettingsXML
            // follows getSettings with applyFont and initializeMainToolbar.
            enableBoldFont = Properties.Settings.Default.settings_enableBoldFont;
            useExpandedToolBar = Properties.Settings.Default.settings_expandToolbar;
            toolbarStyleIndex = Properties.Settings.Default.settings_toolbarStyelIndex;
            zoomCheckBox.Checked = Properties.Settings.Default.settings_chartZoom;

            // The stored skin index is lowered by one before it is passed on, so a stored 1
            // becomes applyTheme(0).
            applyTheme(Properties.Settings.Default.Settings_skinSelectionIndex - 1);
        }//getSettings

        /// <summary>
        /// Copies the current control state back into the store and saves it. It covers position,
        /// COM port and detection mode, Modbus address, sampling rate, graph settings, log
        /// directory and chart zoom. The whole body sits in one try with an empty catch. Any
        /// exception, such as an Int16 overflow or a failed Save, silently abandons the remaining
        /// steps, including Save itself.
        /// </summary>
        private void saveSettings()
        {
            //Settings save write filter
            try
            {
                // Windows reports a minimized window at far negative coordinates. The form is
                // restored first so the saved position is its real one; otherwise the off-screen
                // test below would always store (0,0).
                if (this.WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;

                //Main Form
                if (this.Left < 0
                    || this.Top < 0
                    || this.Left > SystemInformation.VirtualScreen.Width
                    || this.Top > SystemInformation.VirtualScreen.Height)
                {
                    // The same off-screen test as in getSettings, except that here a coordinate
                    // exactly equal to the width or height is stored as is. getSettings resets
                    // such a value to 0 on the next load.
                    Properties.Settings.Default.settings_mainFormLeft = 0;
                    Properties.Settings.Default.settings_mainFormTop = 0;
                }
                else
                {
                    Properties.Settings.Default.settings_mainFormLeft = this.Left;
                    Properties.Settings.Default.settings_mainFormTop = this.Top;
                }

                //Communication
                Properties.Settings.Default.settings_baseComPortValue = (Convert.ToInt16(comPortEdit.Value));
                // Only the automatic button's state is stored; false means manual detection when
                // getSettings reads it back.
                Properties.Settings.Default.settings_baseComPortDetection = autoComPortRadioButton.Checked;

                //Sampling
                Properties.Settings.Default.settings_baseModbusAddressValue = (Convert.ToInt16(modbusAddressEdit.Value));
                // The control values are whole numbers, so converting them from decimal to Int16
                // does not change them.
                Properties.Settings.Default.settings_mainSamplingRate = (Convert.ToInt16(sampleRateEdit.Value));

                //Graph
                if (graphDataComboBox.SelectedIndex < 0)
                {
                    // SelectedIndex is -1 when nothing is selected. Storing 0 instead keeps the
                    // index that getSettings later assigns to the combo box valid.
                    Properties.Settings.Default.settings_graphDataComboBoxIndex = 0;
                }
                else
                {
                    Properties.Settings.Default.settings_graphDataComboBoxIndex = graphDataComboBox.SelectedIndex;
                }
                // Graph history and live/paused state are stored from the controls, which
                // getSettings clamped or set on load.
                Properties.Settings.Default.settings_graphHistory = (Convert.ToInt16(graphHistoryEdit.Value));
                Properties.Settings.Default.settings_liveGraphState = liveRadioButton.Checked;

                //File Log (not covered in settings menu)
                Properties.Settings.Default.settings_logDirectory = logDirectory;

                // Chart zoom is the only appearance setting written back here; the other
                // appearance values are not changed by this method.
                Properties.Settings.Default.settings_chartZoom = zoomCheckBox.Checked;

                // Save persists the in-memory settings to the user configuration; without it the
                // changes would be lost when the application exits.
                Properties.Settings.Default.Save();
            }
            catch { }
        }//saveSettings

        /// <summary>
        /// Writes an XML document with root Main and the sections FormLocations, FormSizes, File,
        /// Appearance, Controls, Communication and Debug, each preceded by a localized comment.
        /// Element names are the xml_ constants that readGloablSettingsXML matches on. The reader
        /// ignores section nesting, so only the names matter. Apart from window positions and
        /// sizes, every value comes from the store, so control changes not yet passed through
        /// saveSettings are not written.
        /// </summary>
        public void saveGlobalSettingsXML(string fileName)
        {
            // XmlWriter.Create creates or overwrites the file. There is no catch here, so a bad
            // path or an access error reaches the caller. Disposing the writer at the end of the
            // using block flushes it.
            using (XmlWriter writer = XmlWriter.Create(fileName))
            {
                writer.WriteStartDocument();

                // The version is written only as a comment. readGloablSettingsXML skips comment
                // nodes, so the version has no effect on loading.
                writer.WriteComment(languageResource.str_VERSION + ": " + softwareVersion);

                writer.WriteStartElement("Main");

                writer.WriteComment(languageResource.str_FormLocations);

                writer.WriteStartElement("FormLocations");
                // The main form's position is taken from the live form and written without the
                // off-screen test that saveSettings applies. getSettings clamps it again after a
                // load.
                writer.WriteElementString(xml_mainFormLeft, Convert.ToString(Left));
                writer.WriteElementString(xml_mainFormTop, Convert.ToString(Top));

                // While a communications window object exists, its live position is written;
                // otherwise the last stored position is written instead.
                if (myCommunicationForm != null)
                {
                    writer.WriteElementString(xml_communicationWindowFormLeft, Convert.ToString(myCommunicationForm.Left));
                    writer.WriteElementString(xml_communicationWindowFormTop, Convert.ToString(myCommunicationForm.Top));
                }
                else
                {
                    writer.WriteElementString(xml_communicationWindowFormLeft, Convert.ToString(Properties.Settings.Default.settings_communicationWindowFormLeft));
                    writer.WriteElementString(xml_communicationWindowFormTop, Convert.ToString(Properties.Settings.Default.settings_communicationWindowFormTop));
                }

                writer.WriteEndElement();

                writer.WriteComment(languageResource.str_FormSizes);

                writer.WriteStartElement("FormSizes");
                // Sizes follow the same rule: a live window supplies its own height and width, and
                // without one the stored values are used.
                if (myCommunicationForm != null)
                {
                    writer.WriteElementString(xml_communicationsWindowFormHeight, Convert.ToString(myCommunicationForm.Height));
                    writer.WriteElementString(xml_communicationsWindowFormWidth, Convert.ToString(myCommunicationForm.Width));
                }
                else
                {
                    writer.WriteElementString(xml_communicationsWindowFormHeight, Convert.ToString(
                        Properties.Settings.Default.settings_communicationsWindowFormHeight));
                    writer.WriteElementString(xml_communicationsWindowFormWidth, Convert.ToString(
                        Properties.Settings.Default.settings_communicationsWindowFormWidth));
                }

                writer.WriteEndElement();

                writer.WriteComment(languageResource.str_File);

                writer.WriteStartElement("File");
                // The File section holds format indexes, the separate-gauge-file flag and three
                // directory paths, all taken from the store.
                writer.WriteElementString(xml_fileFormatIndex, Convert.ToString(Properties.Settings.Default.settings_fileFormatIndex));
                writer.WriteElementString(xml_timeFormatIndex, Convert.ToString(Properties.Settings.Default.settings_timeFormatIndex));
                writer.WriteElementString(xml_separateGaugeLogFiles, Convert.ToString(Properties.Settings.Default.settings_separateGaugeLogFiles));
                writer.WriteElementString(xml_currentDirectory, Convert.ToString(Properties.Settings.Default.settings_currentDirectory));
                writer.WriteElementString(xml_jobDirectory, Convert.ToString(Properties.Settings.Default.settings_jobDirectory));
                writer.WriteElementString(xml_logDirectory, Convert.ToString(Properties.Settings.Default.settings_logDirectory));
                writer.WriteEndElement();

                writer.WriteComment(languageResource.str_Appearance);

                writer.WriteStartElement("Appearance");
                // The raw stored skin index is written, not the lowered value that applyTheme
                // receives.
                writer.WriteElementString(xml_skinSelectionIndex, Convert.ToString(Properties.Settings.Default.Settings_skinSelectionIndex));
                writer.WriteEndElement();

                writer.WriteComment(languageResource.str_Controls);

                writer.WriteStartElement("Controls");
                // Booleans are written by Convert.ToString as "True" or "False", which
                // Convert.ToBoolean parses back without regard to case.
                writer.WriteElementString(xml_chartZoom, Convert.ToString(Properties.Settings.Default.settings_chartZoom));
                writer.WriteElementString(xml_clockSync, Convert.ToString(Properties.Settings.Default.settings_clockSync));

                writer.WriteElementString(xml_deviceCheckBox, Convert.ToString(Properties.Settings.Default.settings_deviceCheckBox));
                writer.WriteElementString(xml_deviceIDCheckBox, Convert.ToString(Properties.Settings.Default.settings_deviceIDCheckBox));
                writer.WriteElementString(xml_displayDataLoggingPanel, Convert.ToString(Properties.Settings.Default.settings_displayDataLoggingPanel));
                writer.WriteElementString(xml_displayDeviceInformationPanel, Convert.ToString(Properties.Settings.Default.settings_displayDeviceInformationPanel));
                writer.WriteElementString(xml_enableBoldFont, Convert.ToString(Properties.Settings.Default.settings_enableBoldFont));
                writer.WriteElementString(xml_expandToolbar, Convert.ToString(Properties.Settings.Default.settings_expandToolbar));
                writer.WriteElementString(xml_toolbarStyleIndex, Convert.ToString(Properties.Settings.Default.settings_toolbarStyelIndex));
                writer.WriteElementString(xml_firmwareDateCheckBox, Convert.ToString(Properties.Settings.Default.settings_firmwareDateCheckBox));
                writer.WriteElementString(xml_graphDataComboBoxIndex, Convert.ToString(Properties.Settings.Default.settings_graphDataComboBoxIndex));
                writer.WriteElementString(xml_graphHistory, Convert.ToString(Properties.Settings.Default.settings_graphHistory));
                writer.WriteElementString(xml_language, Convert.ToString(Properties.Settings.Default.settings_language));
                writer.WriteElementString(xml_liveGraphState, Convert.ToString(Properties.Settings.Default.settings_liveGraphState));
                writer.WriteElementString(xml_logVoltageFile, Convert.ToString(Properties.Settings.Default.settings_logVoltageFile));
                writer.WriteElementString(xml_mainDisplayValue, Convert.ToString(Properties.Settings.Default.settings_mainDisplayValue));
                writer.WriteElementString(xml_mainSamplingRate, Convert.ToString(Properties.Settings.Default.settings_mainSamplingRate));
                writer.WriteElementString(xml_modbusAddressCheckBox, Convert.ToString(Properties.Settings.Default.settings_modbusAddressCheckBox));
                writer.WriteElementString(xml_modelCheckBox, Convert.ToString(Properties.Settings.Default.settings_modelCheckBox));
                writer.WriteElementString(xml_serialNumberCheckBox, Convert.ToString(Properties.Settings.Default.settings_serialNumberCheckBox));
                writer.WriteEndElement();

                writer.WriteComment(languageResource.str_Communication);

                writer.WriteStartElement("Communication");
                // The Communication section includes the memory module port settings, which
                // getSettings does not apply to any control.
                writer.WriteElementString(xml_advancedCommunications, Convert.ToString(Properties.Settings.Default.settings_advancedCommunications));
                writer.WriteElementString(xml_baseComPortDetection, Convert.ToString(Properties.Settings.Default.settings_baseComPortDetection));
                writer.WriteElementString(xml_baseComPortValue, Convert.ToString(Properties.Settings.Default.settings_baseComPortValue));
                writer.WriteElementString(xml_baseModbusAddressValue, Convert.ToString(Properties.Settings.Default.settings_baseModbusAddressValue));
                writer.WriteElementString(xml_memoryModuleComPortDetection, Convert.ToString(Properties.Settings.Default.settings_memoryModuleComPortDetection));
                writer.WriteElementString(xml_memoryModuleComPortValue, Convert.ToString(Properties.Settings.Default.settings_memoryModuleComPortValue));
                writer.WriteElementString(xml_sendMessageRetry, Convert.ToString(Properties.Settings.Default.settings_sendMessageRetry));
                // The decimal wait time is formatted with the current culture, so the decimal
                // separator may be a comma. The reader parses it with the current culture as well,
                // so a file moves cleanly only between machines with matching separators.
                writer.WriteElementString(xml_responseWaitTime, Convert.ToString(Properties.Settings.Default.settings_responseWaitTime));
                writer.WriteEndElement();

                writer.WriteComment(languageResource.str_Debug);

                writer.WriteStartElement("Debug");
                // The Debug section holds only the communication-window flag.
                writer.WriteElementString(xml_enableCommunicationWindow, Convert.ToString(Properties.Settings.Default.settings_enableCommunicationWindow));
                writer.WriteEndElement();

                // This closes the Main root element.
                writer.WriteEndElement();//end of global

                // WriteEndDocument closes any elements still open and ends the document.
                writer.WriteEndDocument();
            }
        }//saveGlobalSettings

        /// <summary>
        /// Reads the XML file node by node. Each non-empty element whose name matches an xml_
        /// constant has its text converted into the matching store value, and Save runs after each
        /// element. Names with no case, such as Main and the section elements, only trigger Save.
        /// The reader also accepts settings form position elements that saveGlobalSettingsXML does
        /// not write. After the loop the new values are applied to the whole form.
        /// </summary>
        public void readGloablSettingsXML(string fileName)
        {
            // XmlReader.Create throws if the file is missing, and that exception reaches the
            // caller before any setting is changed. Malformed XML raises XmlException partway
            // through, after earlier elements may already be saved.
            using (XmlReader reader = XmlReader.Create(fileName))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        // The declaration and comment nodes carry no settings and are skipped.
                        case XmlNodeType.XmlDeclaration:
                            break;

                        case XmlNodeType.Comment:
                            break;

                        case XmlNodeType.Element:
                            // An empty element leaves the stored setting as it was; the next
                            // Read() of the loop goes on with the element after it.
                            if (reader.IsEmptyElement) break;
                            // A value that cannot be converted, such as "abc" for a Boolean,
                            // throws FormatException. The catch leaves that setting unchanged,
                            // skips the Save for it, and reading goes on with the next node.
                            try
                            {
                                // A section element such as Main or Controls matches no case, so
                                // the reader stays on it. The loop's next Read() then goes into
                                // its children, which is how nested settings are reached.
                                switch (reader.Name)
                                {
                                    //Main Form
                                    case xml_advancedCommunications:
                                        // Read() moves to the element's content, and only a text
                                        // node is accepted. Every case below follows this same
                                        // pattern.
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_advancedCommunications = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_baseComPortDetection:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_baseComPortDetection = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_baseComPortValue:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // Convert.ToInt16 throws OverflowException for text
                                            // outside -32768..32767, for example "40000". The
                                            // catch below absorbs it and leaves the setting
                                            // unchanged.
                                            Properties.Settings.Default.settings_baseComPortValue = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_baseModbusAddressValue:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_baseModbusAddressValue = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_chartZoom:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_chartZoom = Convert.ToBoolean(reader.Value);
                                        }
                                        break;


                                    case xml_clockSync:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_clockSync = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_communicationsWindowFormHeight:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // Window sizes are read back as Int16 with no range
                                            // check; no size limits are applied to them here.
                                            Properties.Settings.Default.settings_communicationsWindowFormHeight = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_communicationsWindowFormWidth:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_communicationsWindowFormWidth = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_communicationWindowFormLeft:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_communicationWindowFormLeft = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_communicationWindowFormTop:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_communicationWindowFormTop = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_currentDirectory:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // Directory paths are stored as raw text without
                                            // checking that they exist. Only the log directory is
                                            // checked later, when getSettings runs.
                                            Properties.Settings.Default.settings_currentDirectory = reader.Value;
                                        }
                                        break;

                                    case xml_deviceCheckBox:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_deviceCheckBox = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_deviceIDCheckBox:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_deviceIDCheckBox = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_displayDataLoggingPanel:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_displayDataLoggingPanel = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_displayDeviceInformationPanel:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_displayDeviceInformationPanel = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_enableBoldFont:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_enableBoldFont = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_enableCommunicationWindow:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_enableCommunicationWindow = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_expandToolbar:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_expandToolbar = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_toolbarStyleIndex:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_toolbarStyelIndex = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_fileFormatIndex:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_fileFormatIndex = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_firmwareDateCheckBox:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_firmwareDateCheckBox = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_settingsFormLeft:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_settingsFormLeft = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_settingsFormTop:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_settingsFormTop = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_graphDataComboBoxIndex:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_graphDataComboBoxIndex = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_graphHistory:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_graphHistory = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_jobDirectory:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_jobDirectory = reader.Value;
                                        }
                                        break;

                                    case xml_language:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // The language text is stored unchanged and used by
                                            // setLanguage once the loop has finished.
                                            Properties.Settings.Default.settings_language = reader.Value;
                                        }
                                        break;

                                    case xml_liveGraphState:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_liveGraphState = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_logDirectory:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_logDirectory = reader.Value;
                                        }
                                        break;

                                    case xml_logVoltageFile:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_logVoltageFile = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_mainDisplayValue:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // The main display value is kept as a string, matching
                                            // the value getSettings passes to
                                            // adjustMainLogColumns.
                                            Properties.Settings.Default.settings_mainDisplayValue = reader.Value;
                                        }
                                        break;

                                    case xml_mainFormLeft:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // Main form coordinates are accepted even if they are
                                            // off-screen; getSettings, called after the loop,
                                            // resets such values to 0.
                                            Properties.Settings.Default.settings_mainFormLeft = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_mainFormTop:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_mainFormTop = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_mainSamplingRate:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_mainSamplingRate = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_memoryModuleComPortDetection:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_memoryModuleComPortDetection = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_memoryModuleComPortValue:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_memoryModuleComPortValue = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_modbusAddressCheckBox:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_modbusAddressCheckBox = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_modelCheckBox:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_modelCheckBox = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_separateGaugeLogFiles:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_separateGaugeLogFiles = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_serialNumberCheckBox:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_serialNumberCheckBox = Convert.ToBoolean(reader.Value);
                                        }
                                        break;

                                    case xml_timeFormatIndex:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_timeFormatIndex = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_sendMessageRetry:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            Properties.Settings.Default.settings_sendMessageRetry = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                    case xml_responseWaitTime:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // The wait time is parsed with the current culture,
                                            // which must match the separator that was written. For
                                            // example, "0,5" fails under a culture that uses a dot
                                            // and is caught below.
                                            Properties.Settings.Default.settings_responseWaitTime = Convert.ToDecimal(reader.Value);
                                        }
                                        break;

                                    case xml_skinSelectionIndex:
                                        reader.Read();
                                        if (reader.NodeType == XmlNodeType.Text)
                                        {
                                            // The raw skin index is stored; the lowering by one
                                            // happens only when applyTheme is called.
                                            Properties.Settings.Default.Settings_skinSelectionIndex = Convert.ToInt16(reader.Value);
                                        }
                                        break;

                                }//end of element name switch

                                // Save runs once for every element visited, including section
                                // elements. A value is therefore persisted as soon as it is read,
                                // and a later failure does not undo earlier values.
                                Properties.Settings.Default.Save();
                            }
                            catch { }
                            break;
                    }
                }
            }

            // getSettings pushes the newly loaded store values into the controls, clamping them as
            // it does on startup.
            getSettings();

            // The theme is applied with the same lowered index that getSettings ended with.
            applyTheme(Properties.Settings.Default.Settings_skinSelectionIndex - 1);

            // The language must be set before applyLanguageText so the control texts are taken
            // from the newly loaded language.
            setLanguage(Properties.Settings.Default.settings_language);
            applyLanguageText();

            applyFont();

            // The toolbar is rebuilt from the stored style index, which getSettings only copied
            // into a field.
            initializeMainToolbar(Properties.Settings.Default.settings_toolbarStyelIndex);

            // Final form setup runs last, after the theme, language, font and toolbar have been
            // applied.
            initializeMainForm();
        }//readGlobalSettingsXML

        /// <summary>
        /// Opens the help file found in the application's base directory under
        /// softwareHelpFileName, using the shell's file association. If no file is there, the
        /// embedded manual is written to that path first. All failures end in a localized message
        /// box instead of an exception.
        /// </summary>
        public void openHelpFile()
        {
            string helpFilePath = AppDomain.CurrentDomain.BaseDirectory + softwareHelpFileName;

            try
            {
                if (File.Exists(helpFilePath))
                {
                    Process.Start(helpFilePath);
                }
                else
                {
                    byte[] tempByteArray;

                    // superUser decides which of the two embedded manuals is written to disk.
                    if (superUser)
                    {
                        tempByteArray = myResource.Talrafen_Plus_User_Manual;
                    }
                    else
                    {
                        tempByteArray = myResource.Talrafen_User_Manual;
                    }

                    using (MemoryStream tempMemoryStream = new MemoryStream(tempByteArray))
                    {
                        // OpenOrCreate does not truncate an existing file. This branch runs only
                        // when the file did not exist, so here it creates a new one.
                        using (FileStream tempFileStream = new FileStream(helpFilePath, FileMode.OpenOrCreate))
                        {
                            // WriteTo copies the whole memory stream buffer into the file before
                            // the file stream is closed by the using block.
                            tempMemoryStream.WriteTo(tempFileStream);
                        }
                    }

                    // The file is launched only after the using blocks have closed it, so it is
                    // complete when the viewer opens it.
                    Process.Start(helpFilePath);
                }
            }// end of try
            catch (System.IO.IOException)
            {

                // An IOException from the existence check, the write or the launch leads to one
                // more attempt at opening whatever is at the path. This covers a file that already
                // exists but cannot be rewritten.
                try
                {
                    Process.Start(helpFilePath);
                }
                catch
                {
                    showMessageBox(languageResource.str_CannotOpenHelpFile, 0);
                }
            }// end of catch
            catch
            {
                // Any other failure, such as a missing file association or a denied write, shows
                // the same message.
                showMessageBox(languageResource.str_CannotOpenHelpFile, 0);
            }// end of catch
        }//openHelpFile

        /// <summary>
        /// Shows or closes the communications window depending on enableDebugWindow. Show on a form
        /// that has been closed throws ObjectDisposedException, so a new communicationsForm tied to
        /// this form is created and shown instead.
        /// </summary>
        public void showDebugWindow()
        {
            if (enableDebugWindow)
            {
                try
                {
                    myCommunicationForm.Show();
                }
                catch (ObjectDisposedException)
                {
                    myCommunicationForm = new communicationsForm(this);
                    myCommunicationForm.Show();
                }
            }
            else
            {
                // Closing a shown form disposes it. This is why the show path above recreates the
                // window when it catches ObjectDisposedException.
                if (myCommunicationForm != null) myCommunicationForm.Close();
            }
        }//showDebugWindow

        /// <summary>
        /// Keeps the retry count, wait time and baud rate in fields and assigns the retry and wait
        /// values to the current connectedSAU. resetDeviceVariables passes the same fields to a new
        /// genericSAU, so the values carry over to a replaced device.
        /// </summary>
        public void setCommunicationSettings(int maxMessageRetries, double responseWaitTime, int baudRate)
        {
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            // The baud rate is kept only in the field; it is not passed to connectedSAU here.
            communicationBaudRate = baudRate;

            connectedSAU.MaxMessageRetries = maxMessageRetries;
            connectedSAU.ResponseWaitTime = responseWaitTime;
        }//setCommunicationSettings

        /// <summary>
        /// Replaces connectedSAU with a new genericSAU wired to this form's callbacks and the
        /// current retry and wait-time fields, so earlier calls to setCommunicationSettings carry
        /// into the new instance.
        /// </summary>
        private void resetDeviceVariables()
        {
            connectedSAU = new genericSAU(setTextCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallback, maxMessageRetries, responseWaitTime);
        }
    }//mainForm
}//Talrafen
