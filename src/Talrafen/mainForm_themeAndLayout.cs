/*
 * Skins the main window and arranges its panels from saved user settings. applyTheme first resets
 * every theme image and colour field to built-in resources, then replaces any of them for which a
 * file exists in the skin folder picked by index under the executable's Skins directory. It then
 * copies the fields onto the form's buttons, labels, menu items and grids, and calls applyTheme on
 * each child form that exists. quickPanelSettings shows or hides the communication and device
 * information controls and moves the connect button, then calls deviceInformationSettingsLocation
 * to stack the visible device rows and flexPanelLocation to place the group boxes. Two small
 * helpers turn the saved baud rate choice into a number and open Windows Device Manager.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// skinIndex is a position in the list of subfolders of Skins, not a name. A negative index
        /// skips loading and applies only the built-in defaults. An index at or past the number of
        /// folders throws IndexOutOfRangeException at the first array read, before any file is
        /// opened, so the defaults are applied then too. For example, with three skin folders,
        /// index 3 ends up on the defaults. Whatever is loaded, every control update and child form
        /// call at the end of the method still runs.
        /// </summary>
        public void applyTheme(int skinIndex)
        {
            // The path is built by plain concatenation with a backslash, so it is resolved next to
            // the running executable and not in the current working directory. Every skin file
            // path below is built the same way, appending a backslash and a fixed file name to the
            // chosen skin folder.
            String skinsDirectory = Path.GetDirectoryName(Application.ExecutablePath) + "\\Skins";

            //First, reset the colors to the default colors, in case they are not given in the colors file.
            mainBackground = myResource.mainBackground_darkest;
            // Resetting every field before reading the skin means that switching from one skin to
            // another never keeps an image or colour from the earlier skin when the new folder
            // lacks that file or that colors.txt entry. Each field therefore ends up holding
            // either the skin's value or the built-in one, never a leftover.
            recorderMainBackground = myResource.mainBackground_darkest;

            // These four container controls get their built-in images directly here, not only
            // through fields. The apply section at the end of the method never sets them again. So
            // this block and the skin block are the only places that decide what they show.
            leftContainerPanel.BackgroundImage  = (Image)myResource.sideBarLeft;
            rightContainerPanel.BackgroundImage = (Image)myResource.sideBarRight;
            mainToolStrip.BackgroundImage       = (Image)myResource.menuBarTop;
            bottomPanel.BackgroundImage         = (Image)myResource.menuBarBottom;

            debugFormBackground = myResource.settingsBackground;
            leftPanelImage = myResource.sideBarLeft;
            rightPanelImage = myResource.sideBarRight;
            menuBarTopImage = myResource.menuBarTop;
            recorderLeftPanelImage  = myResource.recorderSideBarLeft;
            recorderRightPanelImage = myResource.recorderSideBarRight;
            recorderMenuBarTop      = myResource.recorderMenuBarTop;
            recorderMenuBarBottom   = myResource.recorderMenuBarBottom;
            // The main, settings and recorder button image fields all start from the same built-in
            // button and glow images. A skin can still replace each one on its own, through
            // button.png, settingsButton.png and recorderButton.png and their _Glow partners.
            debugButtonImage    = myResource.button;
            buttonImage         = myResource.button;
            recorderButtonImage = myResource.button;
            buttonImageMouseOver    = myResource.button_Glow;
            debugButtonImageMouseOver    = myResource.button_Glow;
            recorderButtonImageMouseOver = myResource.button_Glow;
            openFolderButtonImage = myResource.folderButton;
            openFolderButtonImageMouseOver = myResource.folderButtonGlow;

            // Each icon field has a MouseOver partner in the block below that holds its glow
            // variant. The skin block loads the two as separate files, named <icon>.png and
            // <icon>Glow.png. So a skin that replaces only one of the pair shows the built-in
            // image for the other.
            startIcon           = myResource.startIcon;
            recorderIcon        = myResource.recorderIcon;
            deviceSettingsIcon  = myResource.deviceSettingsIcon;
            globalSettingsIcon  = myResource.globeSettingsIcon;
            helpIcon            = myResource.helpIcon;
            bootloaderIcon      = myResource.bootloaderIcon;
            utilitiesIcon       = myResource.utilitiesIcon;
            deviceDriversIcon   = myResource.deviceDriversIcon;

            startIconMouseOver          = myResource.startIconGlow;
            recorderIconMouseOver       = myResource.recorderIconGlow;
            deviceSettingsIconMouseOver = myResource.deviceSettingsIconGlow;
            globalSettingsIconMouseOver = myResource.globeSettingsIconGlow;
            helpIconMouseOver           = myResource.helpIconGlow;
            bootloaderIconMouseOver     = myResource.bootloaderIconGlow;
            utilitiesIconMouseOver      = myResource.utilitiesIconGlow;
            deviceDriversIconMouseOver  = myResource.deviceDriversIconGlow;

            // ColorTranslator.FromHtml parses HTML-style "#RRGGBB" strings. That is the same form
            // the colors.txt file is expected to use, so its entries can replace these defaults
            // one by one.
            buttonTextColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            debugButtonTextColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            recorderButtonTextColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            labelTextColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            debugLabelTextColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            recorderLabelTextColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            editLabelTextColor = System.Drawing.ColorTranslator.FromHtml("#000080");
            debugEditLabelTextColor = System.Drawing.ColorTranslator.FromHtml("#000080");
            recorderEditLabelTextColor = System.Drawing.ColorTranslator.FromHtml("#000080");
            textBoxColor = System.Drawing.ColorTranslator.FromHtml("#00FFFF");
            debugTextBoxColor = System.Drawing.ColorTranslator.FromHtml("#00FFFF");
            recorderTextBoxColor = System.Drawing.ColorTranslator.FromHtml("#00FFFF");
            recorderLabelTextColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            tableTextColor = System.Drawing.ColorTranslator.FromHtml("#000000");
            tablePrimaryColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            tableAlternateColor = System.Drawing.ColorTranslator.FromHtml("#E6E6FA");
            tableSelectedRowColor = System.Drawing.ColorTranslator.FromHtml("#000080");
            tableSelectedRowTextColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");

            
            // The four nested checks let loading go ahead only when the Skins folder exists, the
            // index is not negative and there is at least one subfolder. If any check fails, the
            // method goes straight on to apply the defaults set above.
            if(Directory.Exists(skinsDirectory))
            {
                // GetDirectories returns the full path of every subfolder, and the result is kept
                // in skinsDirectoryList. skinIndex selects from this array by position, so the
                // order of this array decides which folder a given index loads.
                skinsDirectoryList = Directory.GetDirectories(skinsDirectory);
                if(skinsDirectoryList != null)
                {
                    if(skinIndex >= 0)
                    {
                        if(skinsDirectoryList.Length > 0)
                        {

                            // This try catches only IndexOutOfRangeException, the case of an index
                            // past the last folder. An exception of any other type raised while
                            // reading the skin files is not handled here and leaves applyTheme
                            // before the controls below are updated.
                            try
                            {

                                String selectedSkinsDirectory = skinsDirectoryList[skinIndex];
                                FileStream imageStream;
                                
                                // The two background images are decoded inside using blocks and
                                // copied into a new Bitmap. The copy lets both the file stream and
                                // the decoded image be released once the using blocks close, while
                                // the Bitmap stays usable as the form background.
                                if(File.Exists(selectedSkinsDirectory + "\\mainBackground.png"))
                                {
                                    using (imageStream = new FileStream(selectedSkinsDirectory + "\\mainBackground.png", FileMode.Open, FileAccess.Read))
                                    {
                                        using (Image loadedImage = Image.FromStream(imageStream))
                                        {
                                            mainBackground = new Bitmap(loadedImage);
                                        }
                                    }
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderMainBackground.png"))
                                {
                                    using (imageStream = new FileStream(selectedSkinsDirectory + "\\recorderMainBackground.png", FileMode.Open, FileAccess.Read))
                                    {
                                        using (Image loadedImage = Image.FromStream(imageStream))
                                        {
                                            recorderMainBackground = new Bitmap(loadedImage);
                                        }
                                    }
                                }

                                // Each Image.FromStream call decodes the file again, so the panel
                                // and leftPanelImage receive two separate Image objects read from
                                // the same file.
                                if(File.Exists(selectedSkinsDirectory + "\\sideBarLeft.png")){
                                    leftContainerPanel.BackgroundImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\sideBarLeft.png"));
                                    leftPanelImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\sideBarLeft.png"));
                                }

                                // Only the control receives the skin image here. rightPanelImage
                                // keeps the built-in image assigned in the reset block above.
                                if (File.Exists(selectedSkinsDirectory + "\\sideBarRight.png")){
                                    rightContainerPanel.BackgroundImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\sideBarRight.png"));
                                    }

                                if (File.Exists(selectedSkinsDirectory + "\\menuBarTop.png")){
                                    mainToolStrip.BackgroundImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\menuBarTop.png"));
                                    menuBarTopImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\menuBarTop.png"));
                                    }

                                // As with sideBarRight, only the bottom panel control is updated
                                // from menuBarBottom.png. No field is set from this file.
                                if (File.Exists(selectedSkinsDirectory + "\\menuBarBottom.png"))
                                {
                                    bottomPanel.BackgroundImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\menuBarBottom.png"));
                                }

                                // Every block from here on follows one pattern: if a file with a
                                // fixed name exists in the skin folder, decode it into one field.
                                // If the file is missing, the field keeps the default from the
                                // reset block.
                                if (File.Exists(selectedSkinsDirectory + "\\button.png"))
                                {
                                    buttonImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\button.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\button_Glow.png"))
                                {
                                    buttonImageMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\button_Glow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderSideBarLeft.png"))
                                {
                                    recorderLeftPanelImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderSideBarLeft.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderSideBarRight.png"))
                                {
                                    recorderRightPanelImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderSideBarRight.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderMenuBarTop.png"))
                                {
                                    recorderMenuBarTop = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderMenuBarTop.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderMenuBarBottom.png"))
                                {
                                    recorderMenuBarBottom = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderMenuBarBottom.png"));
                                    }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderButton.png"))
                                {
                                    recorderButtonImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderButton.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderButton_Glow.png"))
                                {
                                    recorderButtonImageMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderButton_Glow.png"));
                                }

                                // The settings*.png files feed the debug* fields, for example
                                // settingsButton.png sets debugButtonImage. So the file names a
                                // skin uses differ from the field names.
                                if (File.Exists(selectedSkinsDirectory + "\\settingsBackground.png"))
                                {
                                    debugFormBackground = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\settingsBackground.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\settingsButton.png"))
                                {
                                    debugButtonImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\settingsButton.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\settingsButton_Glow.png"))
                                {
                                    debugButtonImageMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\settingsButton_Glow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\folderButton.png"))
                                {
                                    openFolderButtonImage = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\folderButton.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\folderButtonGlow.png"))
                                {
                                    openFolderButtonImageMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\folderButtonGlow.png"));
                                }

                                if(File.Exists(selectedSkinsDirectory + "\\bootloaderIcon.png"))
                                {
                                    bootloaderIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\bootloaderIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\bootloaderIconGlow.png"))
                                {
                                    bootloaderIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\bootloaderIconGlow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\deviceDriversIcon.png"))
                                {
                                    deviceDriversIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\deviceDriversIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\deviceDriversIconGlow.png"))
                                {
                                    deviceDriversIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\deviceDriversIconGlow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\deviceSettingsIcon.png"))
                                {
                                    deviceSettingsIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\deviceSettingsIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\deviceSettingsIconGlow.png"))
                                {
                                    deviceSettingsIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\deviceSettingsIconGlow.png"));
                                }

                                // The file name uses "globe" while the field is
                                // globalSettingsIcon. A skin must supply globeSettingsIcon.png and
                                // globeSettingsIconGlow.png for these two fields to change.
                                if (File.Exists(selectedSkinsDirectory + "\\globeSettingsIcon.png"))
                                {
                                    globalSettingsIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\globeSettingsIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\globeSettingsIconGlow.png"))
                                {
                                    globalSettingsIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\globeSettingsIconGlow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\helpIcon.png"))
                                {
                                    helpIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\helpIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\helpIconGlow.png"))
                                {
                                    helpIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\helpIconGlow.png"));
                                }


                                if (File.Exists(selectedSkinsDirectory + "\\recorderIcon.png"))
                                {
                                    recorderIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\recorderIconGlow.png"))
                                {
                                    recorderIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\recorderIconGlow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\startIcon.png"))
                                {
                                    startIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\startIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\startIconGlow.png"))
                                {
                                    startIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\startIconGlow.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\utilitiesIcon.png"))
                                {
                                    utilitiesIcon = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\utilitiesIcon.png"));
                                }

                                if (File.Exists(selectedSkinsDirectory + "\\utilitiesIconGlow.png"))
                                {
                                    utilitiesIconMouseOver = Image.FromStream(File.OpenRead(selectedSkinsDirectory + "\\utilitiesIconGlow.png"));
                                }

                                // colors.txt holds one name=value pair per line. The name is
                                // matched without regard to case, and spaces around both parts are
                                // trimmed. For example, "TableAlternateColor = #E6E6FA" sets
                                // tableAlternateColor. Any colour the file does not name keeps its
                                // default.
                                if (File.Exists(selectedSkinsDirectory + "\\colors.txt"))
                                {
                                    using (StreamReader sr = File.OpenText(selectedSkinsDirectory + "\\colors.txt"))
                                    {
                                        String line = "";
                                        String value = "";
                                        String colorValue = "";
                                        int equalSignPos = 0;
                                        // This outer catch accepts any exception and silently
                                        // stops reading the file. Colours already parsed from
                                        // earlier lines stay set.
                                        try
                                        {
                                            // line starts as an empty string, so the first pass
                                            // always runs. When ReadLine reaches the end of the
                                            // file it returns null, and calling Trim on that null
                                            // throws NullReferenceException. The outer empty catch
                                            // absorbs that exception, and this is how reading
                                            // finishes in practice.
                                            while (line != null)
                                            {
                                                line = sr.ReadLine().Trim();
                                                // The inner try catches only
                                                // IndexOutOfRangeException around the parsing of one
                                                // line, so that exception skips just that line. Any
                                                // other exception from parsing or FromHtml goes to
                                                // the outer catch and ends reading the rest of the
                                                // file.
                                                try
                                                {
                                                    // Lines without an '=' are ignored. This covers
                                                    // blank lines and any other text in the file.
                                                    if (line.Contains('='))
                                                    {
                                                        // Only the first '=' splits the line. Any further
                                                        // '=' characters stay inside the value part.
                                                        equalSignPos = line.IndexOf('=');
                                                        value = line.Substring(0, equalSignPos).Trim();
                                                        // The length argument takes everything after the
                                                        // '='. For "labelText=#FFFFFF", the length is 17 and
                                                        // the '=' is at position 9. The substring starts at
                                                        // 10 and takes 17 - 9 - 1 = 7 characters, giving
                                                        // "#FFFFFF".
                                                        colorValue = line.Substring(equalSignPos + 1, (line.Length) - equalSignPos - 1).Trim();
                                                        // Names not listed here fall through the switch and
                                                        // change nothing. Names starting with "settings" set
                                                        // the debug* colour fields, and names starting with
                                                        // "recorder" set the recorder* fields.
                                                        switch (value.ToLower()) //determine the value.
                                                        {
                                                            case "buttontext":
                                                                buttonTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "recorderbuttontext":
                                                                recorderButtonTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "settingsbuttontext":
                                                                debugButtonTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "labeltext":
                                                                labelTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "recorderlabeltext":
                                                                recorderLabelTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "settingslabeltext":
                                                                debugLabelTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "editlabeltext":
                                                                editLabelTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "recordereditlabeltext":
                                                                recorderEditLabelTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "settingseditlabeltext":
                                                                debugEditLabelTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "textbox":
                                                                textBoxColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "recordertextbox":
                                                                recorderTextBoxColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "settingstextbox":
                                                                debugTextBoxColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "tabletextcolor":
                                                                tableTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "tableprimarycolor":
                                                                tablePrimaryColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "tablealternatecolor":
                                                                tableAlternateColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "tableselectedrowcolor":
                                                                tableSelectedRowColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;
                                                            case "tableselectedrowtextcolor":
                                                                tableSelectedRowTextColor = System.Drawing.ColorTranslator.FromHtml(colorValue);
                                                                break;

                                                        }
                                                    }
                                                }
                                                catch (IndexOutOfRangeException)
                                                {

                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                }                               

                            }catch(IndexOutOfRangeException){

                            }
                        }
                    }
                }
            }

            // From here the resolved fields, defaults or skin values alike, are copied onto the
            // main form's controls. This section runs whether or not a skin was loaded.
            this.BackgroundImage = mainBackground;
            connectBtn.BackgroundImage = buttonImage;
            sampleBtn.BackgroundImage = buttonImage;
            startBtn.BackgroundImage = buttonImage;
            stopBtn.BackgroundImage = buttonImage;
            testBtn.BackgroundImage = buttonImage;                     

            openExplorerBtn.BackgroundImage = openFolderButtonImage;

            // The settings drop-down button shows the same device settings icon as its device
            // settings menu item.
            startToolStripDropDownButton.Image = startIcon;
            recorderToolStripButton.Image = recorderIcon;
            settingsToolStripDropDownButton.Image = deviceSettingsIcon;
            deviceSettingsToolStripMenuItem.Image = deviceSettingsIcon;
            globalSettingsToolStripMenuItem.Image = globalSettingsIcon;
            utilitiesToolStripDropDownButton.Image = utilitiesIcon;
            bootloaderToolStripMenuItem.Image = bootloaderIcon;
            deviceDriverInstallationToolStripMenuItem.Image = deviceDriversIcon;
            helpToolStripDropDownButton.Image = helpIcon;

            //Start Menu items
            recorderStartMenuItem.Image = recorderIcon;
            settingsStartMenuItem.Image = deviceSettingsIcon;
            globalSettingsStartMenuItem.Image = globalSettingsIcon;
            utilitiesToolStripMenuItem.Image = utilitiesIcon;
            bootloaderStartMenuItem.Image = bootloaderIcon;
            deviceDriverInstallationStartMenuItem.Image = deviceDriversIcon;
            helpStartMenuItem.Image = helpIcon;
                        
            // Button text uses buttonTextColor, the editable fields use editLabelTextColor, and
            // the read-only device value labels below use textBoxColor.
            connectBtn.ForeColor = buttonTextColor;
            sampleBtn.ForeColor = buttonTextColor;
            startBtn.ForeColor = buttonTextColor;
            stopBtn.ForeColor = buttonTextColor;

            comPortEdit.ForeColor = editLabelTextColor;
            modbusAddressEdit.ForeColor = editLabelTextColor;
            sampleRateEdit.ForeColor = editLabelTextColor;
            logDirectoryTextBox.ForeColor = editLabelTextColor;

            // The *Lbl2 labels show device values and take textBoxColor. Their caption labels
            // (deviceTypeLbl and the rest) take labelTextColor further down.
            deviceTypeLbl2.ForeColor = textBoxColor;
            serialNumberLbl2.ForeColor = textBoxColor;
            modbusAddrLbl2.ForeColor = textBoxColor;
            deviceIDLbl2.ForeColor = textBoxColor;
            modelLbl2.ForeColor = textBoxColor;
            firmwareDateLbl2.ForeColor = textBoxColor;

            communicationGroupBox.ForeColor = labelTextColor;

            dataLoggingGroupBox.ForeColor = labelTextColor;

            deviceInformationGroupBox.ForeColor = labelTextColor;

            startToolStripDropDownButton.ForeColor = labelTextColor;
            recorderToolStripButton.ForeColor = labelTextColor;
            settingsToolStripDropDownButton.ForeColor = labelTextColor;
            utilitiesToolStripDropDownButton.ForeColor = labelTextColor;
            helpToolStripDropDownButton.ForeColor = labelTextColor;
                       
            comPortDetectGroupBox.ForeColor = labelTextColor;
            autoComPortRadioButton.ForeColor = labelTextColor;
            manualComPortRadioButton.ForeColor = labelTextColor;
            comPortLbl.ForeColor = labelTextColor;
            modbusAddressLbl.ForeColor = labelTextColor;
            dataLoggingGroupBox.ForeColor = labelTextColor;

            samplingRateLbl.ForeColor = labelTextColor;
            secondsLbl.ForeColor = labelTextColor;
            dataFileDirLocationLbl.ForeColor = labelTextColor;

            deviceTypeLbl.ForeColor = labelTextColor;
            serialNumberLbl.ForeColor = labelTextColor;
            modbusAddrLbl.ForeColor = labelTextColor;
            deviceIDLbl.ForeColor = labelTextColor;
            modelLbl.ForeColor = labelTextColor;
            firmwareDateLbl.ForeColor = labelTextColor;

            // Both log grids get the same three style layers. For odd-indexed rows, DataGridView
            // gives AlternatingRowsDefaultCellStyle precedence over RowsDefaultCellStyle, which in
            // turn wins over DefaultCellStyle. So row 0 shows tablePrimaryColor, row 1
            // tableAlternateColor, and so on.
            PressureTemperatureLogGrid.DefaultCellStyle.ForeColor = tableTextColor;
            PressureTemperatureLogGrid.DefaultCellStyle.BackColor = tablePrimaryColor;
            PressureTemperatureLogGrid.DefaultCellStyle.SelectionBackColor = tableSelectedRowColor;
            PressureTemperatureLogGrid.DefaultCellStyle.SelectionForeColor = tableSelectedRowTextColor;

            PressureTemperatureLogGrid.AlternatingRowsDefaultCellStyle.ForeColor = tableTextColor;
            PressureTemperatureLogGrid.AlternatingRowsDefaultCellStyle.SelectionBackColor = tableSelectedRowColor;
            PressureTemperatureLogGrid.AlternatingRowsDefaultCellStyle.SelectionForeColor = tableSelectedRowTextColor;
            PressureTemperatureLogGrid.AlternatingRowsDefaultCellStyle.BackColor = tableAlternateColor;
            PressureTemperatureLogGrid.RowsDefaultCellStyle.ForeColor = tableTextColor;
            PressureTemperatureLogGrid.RowsDefaultCellStyle.SelectionBackColor = tableSelectedRowColor;
            PressureTemperatureLogGrid.RowsDefaultCellStyle.SelectionForeColor = tableSelectedRowTextColor;
            PressureTemperatureLogGrid.RowsDefaultCellStyle.BackColor = tablePrimaryColor;

            AccelerationLogGrid.DefaultCellStyle.ForeColor = tableTextColor;
            AccelerationLogGrid.DefaultCellStyle.BackColor = tablePrimaryColor;
            AccelerationLogGrid.DefaultCellStyle.SelectionBackColor = tableSelectedRowColor;
            AccelerationLogGrid.DefaultCellStyle.SelectionForeColor = tableSelectedRowTextColor;

            AccelerationLogGrid.AlternatingRowsDefaultCellStyle.ForeColor = tableTextColor;
            AccelerationLogGrid.AlternatingRowsDefaultCellStyle.SelectionBackColor = tableSelectedRowColor;
            AccelerationLogGrid.AlternatingRowsDefaultCellStyle.SelectionForeColor = tableSelectedRowTextColor;
            AccelerationLogGrid.AlternatingRowsDefaultCellStyle.BackColor = tableAlternateColor;
            AccelerationLogGrid.RowsDefaultCellStyle.ForeColor = tableTextColor;
            AccelerationLogGrid.RowsDefaultCellStyle.SelectionBackColor = tableSelectedRowColor;
            AccelerationLogGrid.RowsDefaultCellStyle.SelectionForeColor = tableSelectedRowTextColor;
            AccelerationLogGrid.RowsDefaultCellStyle.BackColor = tablePrimaryColor;            

            // Each child form field is null until that form has been created. Forms not yet
            // created are skipped here.
            if(myAboutForm != null)
            {
                myAboutForm.applyTheme();
            }

            if (mySAUEmulatorForm != null)
            {
                mySAUEmulatorForm.applyTheme();
            }

            if (myMemoryModuleForm != null)
            {
                myMemoryModuleForm.applyTheme();
            }

            if(myGlobalSettingsForm != null)
            {
                myGlobalSettingsForm.applyTheme();
            }

            if (mySettingsFormD3X != null)
            {
                mySettingsFormD3X.applyTheme();
            }

            if (mySettingsFormD3XT != null)
            {
                mySettingsFormD3XT.applyTheme();
            }

            if(myBootloaderForm != null)
            {
                myBootloaderForm.applyTheme();
            }

        }       

        /// <summary>
        /// Applies the saved panel and field visibility settings to the main form and then
        /// recomputes the layout. The device information rows are stacked only when that panel is
        /// shown, and flexPanelLocation runs last so that it can use the communication group box
        /// height set here.
        /// </summary>
        public void quickPanelSettings()
        {

            deviceInformationGroupBox.Visible   = Properties.Settings.Default.settings_displayDeviceInformationPanel;
            dataLoggingGroupBox.Visible         = Properties.Settings.Default.settings_displayDataLoggingPanel;

            // Advanced mode shows the COM port detection group, the COM port field and the Modbus
            // address field. Basic mode hides them and forces automatic detection.
            if (Properties.Settings.Default.settings_advancedCommunications) //display advanced settings in Communications panel
            {
                comPortDetectGroupBox.Visible   = true;
                comPortLbl.Visible              = true;
                comPortEdit.Visible             = true;
                modbusAddressLbl.Visible        = true;
                modbusAddressEdit.Visible       = true;

                // The radio button and the two selection flags are set together so that they stay
                // in step with each other before comPortDetectCheck is called.
                if (Properties.Settings.Default.settings_baseComPortDetection)  //Base COM port detection.
                    {
                        autoComPortRadioButton.Checked              = true;
                        autoComPortRadioButtonSelected              = true;
                        manualComPortRadioButtonSelected            = false;
                    }
                else //manual COM port detection
                {
                    manualComPortRadioButton.Checked                = true;
                    autoComPortRadioButtonSelected                  = false;
                    manualComPortRadioButtonSelected                = true;
                }
                comPortDetectCheck();

                // In advanced mode the connect button sits below the extra controls. The group box
                // height becomes 184 + 40 = 224.
                connectBtn.Top = 184;
                connectBtn.Left = 10;
                communicationGroupBox.Height = connectBtn.Top + 40;
            }
            else //show basic settings in communications panel
            {
                comPortDetectGroupBox.Visible   = false;
                comPortLbl.Visible              = false;
                comPortEdit.Visible             = false;
                modbusAddressLbl.Visible        = false;
                modbusAddressEdit.Visible       = false;

                autoComPortRadioButton.Checked                      = true;
                autoComPortRadioButtonSelected                      = true;
                manualComPortRadioButtonSelected                    = false;
                comPortDetectCheck();

                // In basic mode the connect button moves up to 32, so the group box shrinks to 32
                // + 40 = 72.
                connectBtn.Top = 32;
                connectBtn.Left = 10;
                communicationGroupBox.Height = connectBtn.Top + 40;
            }

            // Row positions are computed before the visibility flags are applied. Hidden rows keep
            // whatever Top they had and do not take space in the stack.
            if (Properties.Settings.Default.settings_displayDeviceInformationPanel) //Display device information panel. 
            {
                deviceInformationSettingsLocation();

                serialNumberPanel.Visible = Properties.Settings.Default.settings_serialNumberCheckBox;
                serialNumberLbl.Visible   = Properties.Settings.Default.settings_serialNumberCheckBox;
                deviceTypePanel.Visible   = Properties.Settings.Default.settings_deviceCheckBox;
                deviceTypeLbl.Visible     = Properties.Settings.Default.settings_deviceCheckBox;
                modbusAddrPanel.Visible   = Properties.Settings.Default.settings_modbusAddressCheckBox;
                modbusAddrLbl.Visible     = Properties.Settings.Default.settings_modbusAddressCheckBox;
                deviceIDPanel.Visible     = Properties.Settings.Default.settings_deviceIDCheckBox;
                deviceIDLbl.Visible       = Properties.Settings.Default.settings_deviceIDCheckBox;
                modelPanel.Visible        = Properties.Settings.Default.settings_modelCheckBox;
                modelLbl.Visible          = Properties.Settings.Default.settings_modelCheckBox;
                firmwareDatePanel.Visible = Properties.Settings.Default.settings_firmwareDateCheckBox;
                firmwareDateLbl.Visible   = Properties.Settings.Default.settings_firmwareDateCheckBox;
            }

            flexPanelLocation();

        }

        /// <summary>
        /// Stacks the enabled device information rows 39 pixels apart, with each caption at 32 and
        /// its value panel 16 pixels lower, in a fixed order. For example, with only device type
        /// and model enabled: deviceType gets 32 and 48, model gets 71 and 87, and the group box
        /// height becomes 39 * 2 + 39 = 117. With no rows enabled the height is 39.
        /// </summary>
        private void deviceInformationSettingsLocation()
        {
            int x1Pos = 32;
            int x2Pos = 48;
            int innerIndex = 0;
            if (Properties.Settings.Default.settings_deviceCheckBox)
            {
                deviceTypeLbl.Top = x1Pos + innerIndex * 39;
                deviceTypePanel.Top = x2Pos + innerIndex * 39;
                innerIndex++;
            }
            if (Properties.Settings.Default.settings_serialNumberCheckBox)
            {
                serialNumberLbl.Top = x1Pos + innerIndex * 39;
                serialNumberPanel.Top = x2Pos + innerIndex * 39;
                innerIndex++;
            }
            if (Properties.Settings.Default.settings_modbusAddressCheckBox)
            {
                modbusAddrLbl.Top = x1Pos + innerIndex * 39;
                modbusAddrPanel.Top = x2Pos + innerIndex * 39;
                innerIndex++;
            }
            if (Properties.Settings.Default.settings_deviceIDCheckBox)
            {
                deviceIDLbl.Top = x1Pos + innerIndex * 39;
                deviceIDPanel.Top = x2Pos + innerIndex * 39;
                innerIndex++;
            }
            if (Properties.Settings.Default.settings_modelCheckBox)
            {
                modelLbl.Top = x1Pos + innerIndex * 39;
                modelPanel.Top = x2Pos + innerIndex * 39;
                innerIndex++;
            }
            if (Properties.Settings.Default.settings_firmwareDateCheckBox)
            {
                firmwareDateLbl.Top = x1Pos + innerIndex * 39;
                firmwareDatePanel.Top = x2Pos + innerIndex * 39;
                innerIndex++;
            }
            // The extra 39 over the row count leaves room above the first row and below the last
            // one.
            deviceInformationGroupBox.Height = 39 * innerIndex + 39;
        }

        /// <summary>
        /// Places the data logging group box 17 pixels below the communication box. This gives 89
        /// in basic mode (72 + 17) and 241 in advanced mode (224 + 17). When the device information
        /// panel is shown, it is placed at y = 12.
        /// </summary>
        private void flexPanelLocation()
        {
            int yPanelPos = 12; //setting the position for the first panel.            
            dataLoggingGroupBox.Top = communicationGroupBox.Height + 17; //place the dataLogging panel below the Communications panel by default.

            if(Properties.Settings.Default.settings_displayDeviceInformationPanel) {
                deviceInformationGroupBox.Top = yPanelPos;
                yPanelPos += deviceInformationGroupBox.Height + 5; // add the dynamic panel's height;
            }
        }

        /// <summary>
        /// Returns the baud rate to use, or 1 to mean automatic detection. 1 is returned when auto
        /// baud rate is checked, or when the saved selection index is outside 0 to 3.
        /// </summary>
        private int getCommunicationBaudrate()
        {
            int retValue = 1; //return value. Default is automatic detection.
            if (Properties.Settings.Default.settings_autoBaudRate)
            {
                retValue = 1; //automatically detect selection is checked.
            }
            else
            {
                // The saved index maps to a rate. For example, index 2 gives 38400, and index 4 or
                // -1 falls to the default of 1.
                switch (Properties.Settings.Default.settings_baudRateSelectionIndex)
                {
                    case 0:
                        retValue = 9600;
                        break;
                    case 1:
                        retValue = 19200;
                        break;
                    case 2:
                        retValue = 38400;
                        break;
                    case 3:
                        retValue = 115200;
                        break;
                    default:
                        retValue = 1;
                        break;
                }
            }
            return retValue;
        }
    
        /// <summary>
        /// Launches the Windows Device Manager console through the shell. If starting it throws for
        /// any reason, the localized error message is shown instead of an exception.
        /// </summary>
        private void openDeviceManager()
        {
            try{
                System.Diagnostics.Process.Start("devmgmt.msc");
            }catch{
                showMessageBox(languageResource.str_DeviceManagerErrorMessage, 0);
                }
        }
    }
}
