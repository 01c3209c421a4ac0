/*
 * Checks jobs of the main window that need no attached unit. These are settings that must survive
 * a restart, the port list, the shell launches, the user manual, the About and debug windows, the
 * log-format export and import, and the language switch. startMainWindow shows a mainForm and
 * processes its pending messages before the test touches it. Persistence is checked by reloading
 * Properties.Settings.Default and starting or constructing a second window. shellLog points
 * TALRAFEN_SHELL_LOG at a file where the launched commands are expected to appear.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// The main window's own jobs, run on the window the program starts (under Xvfb).
    /// </summary>
    public class MainWindowTests
    {
        private static mainForm startMainWindow()
        {
            mainForm form = new mainForm();
            form.Show();
            // Processes the messages queued by Show, so the window has finished coming up before
            // its controls are read or changed.
            Application.DoEvents();
            return form;
        }

        private static string shellLog()
        {
            string log = Path.Combine(dialogs.temporaryFolder(), "shell.log");
            // An environment variable is set for the whole process, so it stays set after this
            // test.
            Environment.SetEnvironmentVariable("TALRAFEN_SHELL_LOG", log);
            return log;
        }

        [Fact]
        public void WindowPositionPortAddressRateAndGraphSettingsLastToTheNextStart()
        {
            using (new dialogs())
            {
                mainForm form = startMainWindow();
                // Auto port detection forces address 250, so the address is kept in manual mode.
                dialogs.member<RadioButton>(form, "manualComPortRadioButton").Checked = true;
                form.Left = 120;
                form.Top = 40;
                dialogs.member<NumericUpDown>(form, "comPortEdit").Value = 7;
                dialogs.member<NumericUpDown>(form, "modbusAddressEdit").Value = 17;
                dialogs.member<NumericUpDown>(form, "sampleRateEdit").Value = 5;
                dialogs.member<NumericUpDown>(form, "graphHistoryEdit").Value = 3;
                dialogs.member<RadioButton>(form, "pauseRadioButton").Checked = true;
                // The close is what stores these values. DoEvents lets the close finish before the
                // settings are reloaded.
                form.Close();
                Application.DoEvents();

                // Reload drops the in-memory values, so the second window can see only what the
                // close saved.
                Properties.Settings.Default.Reload();
                mainForm again = startMainWindow();
                Assert.Equal(120, again.Left);
                Assert.Equal(40, again.Top);
                Assert.Equal(7, dialogs.member<NumericUpDown>(again, "comPortEdit").Value);
                Assert.Equal(17, dialogs.member<NumericUpDown>(again, "modbusAddressEdit").Value);
                Assert.Equal(5, dialogs.member<NumericUpDown>(again, "sampleRateEdit").Value);
                Assert.Equal(3, dialogs.member<NumericUpDown>(again, "graphHistoryEdit").Value);
                // Pause was chosen before the close, so Live must come back unchecked.
                Assert.False(dialogs.member<RadioButton>(again, "liveRadioButton").Checked);
                again.Close();
            }
        }

        [Fact]
        public void PortListShowsTheStandInPortAndPickingItSetsThePortNumber()
        {
            using (new dialogs())
            using (pseudoTerminal port = new pseudoTerminal(Directory.GetCurrentDirectory(), "COM44", "Talrafen USB Interface"))
            {
                mainForm form = startMainWindow();
                // setFriendlyName fills portListBox, so the list is read only after this call.
                form.myPortListForm.setFriendlyName();
                ListBox list = form.myPortListForm.portListBox;
                // Cast is collectionExtensions.Cast here. It turns each item into its ToString
                // text, so a plain string can be matched.
                Assert.Contains("Talrafen USB Interface (COM44)", list.Items.Cast());

                list.SelectedItem = "Talrafen USB Interface (COM44)";
                // The handler is called by name, as a click on the item would call it. It must
                // take the port number, 44 here, from the selected entry into comPortEdit.
                dialogs.call(form.myPortListForm, "portListBoxClick");
                Assert.Equal(44, dialogs.member<NumericUpDown>(form, "comPortEdit").Value);
                form.Close();
            }
        }

        [Fact]
        public void ShellJobsReachTheirPrograms()
        {
            string log = shellLog();
            // The program joins its folder and file names as the base directory's text plus the name.
            string driverFolder = AppDomain.CurrentDomain.BaseDirectory + myResource.USB_Driver_Folder_Name;
            Directory.CreateDirectory(driverFolder);
            // The empty dp-chooser.exe only has to exist in the driver folder for the driver menu
            // item to launch it.
            File.WriteAllText(Path.Combine(driverFolder, "dp-chooser.exe"), "");
            using (dialogs shown = new dialogs())
            {
                mainForm form = startMainWindow();
                dialogs.click(form, "deviceDriverInstallationToolStripMenuItem");
                dialogs.click(form, "deviceManagerToolStripMenuItem");
                dialogs.click(form, "openExplorerBtn");
                // Waits half a second so the three launched commands have reached the log before
                // it is read.
                System.Threading.Thread.Sleep(500);
                string ran = File.ReadAllText(log);
                Assert.Contains("dp-chooser.exe", ran);
                Assert.Contains("devmgmt.msc", ran);
                Assert.Contains("explorer.exe", ran);
                // An empty Texts list means none of the three jobs put up a message.
                Assert.Empty(shown.Texts);
                form.Close();
            }
        }

        [Fact]
        public void UserManualIsWrittenBesideTheProgram()
        {
            string manual = AppDomain.CurrentDomain.BaseDirectory + "Talrafen User Manual.pdf";
            // Deleting any earlier copy first means the byte comparison can pass only if this
            // click wrote the file.
            File.Delete(manual);
            using (new dialogs())
            {
                mainForm form = startMainWindow();
                dialogs.click(form, "softwareHelpToolStripMenuItem");
                // The written file must hold exactly the bytes of the Talrafen_User_Manual
                // resource.
                Assert.Equal(myResource.Talrafen_User_Manual, File.ReadAllBytes(manual));
                form.Close();
            }
        }

        [Fact]
        public void AboutBoxAndDebugWindowOpen()
        {
            using (new dialogs())
            {
                mainForm form = startMainWindow();
                dialogs.click(form, "aboutToolStripMenuItem");
                form.EnableDebugWindow = true;
                form.showDebugWindow();
                Application.DoEvents();
                Assert.Contains(dialogs.openForms(), f => f is aboutForm && f.Visible);
                Assert.True(form.myCommunicationForm.Visible);
                // The text sent through setDebugText must appear in the communication window's
                // logWin once pending messages are processed.
                form.setDebugText("hello debug");
                Application.DoEvents();
                Assert.Contains("hello debug", dialogs.member<RichTextBox>(form.myCommunicationForm, "logWin").Text);
                form.Close();
            }
        }

        [Fact]
        public void AppliedLogFormatLastsAndTheGlobalSettingsWindowsExportImportRoundTrips()
        {
            string file = Path.Combine(dialogs.temporaryFolder(), "settings.xml");
            string logFolder = Path.GetDirectoryName(file);
            // A recorder window never used leaves the job folder empty, exported as <JobDirectory />.
            Properties.Settings.Default.settings_jobDirectory = "";
            // The file path is given twice: once for the export's save and once for the import's
            // open.
            using (new dialogs(DialogResult.OK, file, file))
            {
                mainForm form = startMainWindow();
                dialogs.click(form, "globalSettingsToolStripMenuItem");
                globalSettingsForm settings = dialogs.member<globalSettingsForm>(form, "myGlobalSettingsForm");
                ComboBox format = dialogs.member<ComboBox>(settings, "fileFormatComboBox");
                TextBox logDirectory = dialogs.member<TextBox>(settings, "logDirectoryTextBox");

                // Index 2 and the log folder are applied and exported. Then index 0 and an empty
                // folder are applied, so the import has to bring back both exported values.
                format.SelectedIndex = 2;
                logDirectory.Text = logFolder;
                dialogs.click(settings, "applyBtn");
                Assert.Equal(2, form.FileFormatSelectionIndex);
                dialogs.click(settings, "exportBtn");

                format.SelectedIndex = 0;
                logDirectory.Text = "";
                dialogs.click(settings, "applyBtn");
                Assert.Equal(0, form.FileFormatSelectionIndex);
                dialogs.click(settings, "importBtn");
                Assert.Equal(2, form.FileFormatSelectionIndex);
                Assert.Equal(logFolder, form.LogDirectory);
                // The import must update the combo box itself as well as the form's applied
                // values.
                Assert.Equal(2, format.SelectedIndex);
                form.Close();

                // The close stored the imported index, so the reloaded settings must hold 2.
                Properties.Settings.Default.Reload();
                Assert.Equal(2, Properties.Settings.Default.settings_fileFormatIndex);
            }
        }

        [Fact]
        public void EachLanguageChosenInGlobalSettingsCaptionsTheWindowsAndEnglishBringsThemBack()
        {
            using (dialogs shown = new dialogs())
            {
                mainForm form = startMainWindow();
                dialogs.click(form, "globalSettingsToolStripMenuItem");
                globalSettingsForm settings = dialogs.member<globalSettingsForm>(form, "myGlobalSettingsForm");
                ComboBox language = dialogs.member<ComboBox>(settings, "languageComboBox");
                Control connect = dialogs.member<Control>(form, "connectBtn");
                System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
                // English, the first item, comes last.
                for (int i = language.Items.Count - 1; i >= 0; i--)
                {
                    language.SelectedIndex = i;
                    dialogs.click(settings, "applyBtn");
                    // Each pass joins the Connect caption and the settings window's caption into
                    // one entry. At the end the set must hold five distinct pairs.
                    captions.Add(connect.Text + "|" + settings.Text);
                    // Device Information's address caption follows the language as the connection's does.
                    Assert.Equal(dialogs.member<Control>(form, "modbusAddressLbl").Text, dialogs.member<Control>(form, "modbusAddrLbl").Text);
                    // At index 2 the error text expected below is German, so the device classes'
                    // messages are checked in that language.
                    if (i == 2)
                    {
                        // The device classes' messages follow the language too: a failed connect
                        // to a manual port in German.
                        CheckBox advanced = dialogs.member<CheckBox>(settings, "advancedCommunicationsCheckBox");
                        // Advanced communications is applied before the manual port is picked, and
                        // both are reverted and applied afterwards, so later passes run in auto
                        // mode as before.
                        advanced.Checked = true;
                        dialogs.click(settings, "applyBtn");
                        dialogs.member<RadioButton>(form, "manualComPortRadioButton").Checked = true;
                        dialogs.click(form, "manualComPortRadioButton");
                        dialogs.member<NumericUpDown>(form, "comPortEdit").Value = 9;
                        // Nothing is attached on port 9 in this test, so Connect fails. The last
                        // text shown must be the German error naming COM9.
                        dialogs.click(form, "connectBtn");
                        Assert.Equal("Fehler OK Kommunikationsfehler\nCOM9 ist nicht verfügbar.", shown.Texts[shown.Texts.Count - 1]);
                        dialogs.member<RadioButton>(form, "autoComPortRadioButton").Checked = true;
                        dialogs.click(form, "autoComPortRadioButton");
                        advanced.Checked = false;
                        dialogs.click(settings, "applyBtn");

                        // Stored as the main window's closing stores it, the language is the one the next start opens in.
                        Properties.Settings.Default.Save();
                        Properties.Settings.Default.Reload();
                        // The new mainForm is only constructed and never shown, so its Connect
                        // caption comes from the saved language alone.
                        using (mainForm next = new mainForm())
                        {
                            Assert.Equal(connect.Text, dialogs.member<Control>(next, "connectBtn").Text);
                        }
                    }
                }
                Assert.Equal(5, new System.Collections.Generic.HashSet<string>(captions).Count);
                // The loop ends on index 0, which leaves the windows captioned in English.
                Assert.Equal("Connect", connect.Text);
                form.Close();
            }
        }
    }

    /// <summary>
    /// Lets a ListBox's items be compared as strings, by collecting each item's ToString into a new
    /// list.
    /// </summary>
    internal static class collectionExtensions
    {
        public static System.Collections.Generic.List<string> Cast(this ListBox.ObjectCollection items)
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (object item in items) list.Add(item.ToString());
            return list;
        }
    }
}
