/*
 * A device-selection window for bootloading, owned by the main form, on which it relies for theme
 * images, colours and the bootload action itself. A user picks a node in a two-level tree of
 * device roots and sub-modules, and the Bootload button maps the node's Name to a numeric code
 * passed to mainForm.bootloadClick. The last choice persists as a small integer in application
 * settings: saved on closing and restored on Load. Because the constructor reads the main form's
 * theme properties, the mainForm reference must be assigned before applyTheme runs.
 */
using Talrafen.Device_Classes;
using System;
using System.Windows.Forms;
using Talrafen.Properties;

namespace Talrafen
{
    public partial class bootloaderForm : Form
    {
        // Define an instance of the main form for instanced method calls
        private mainForm mainFormInstance;

        public bootloaderForm(mainForm mainFormInstance)
        {
            // Controls must exist before language text and theme are written into them, and
            // mainFormInstance must be set before applyTheme reads from it.
            InitializeComponent();
            this.mainFormInstance = mainFormInstance;
            // Making the main form the Owner keeps this window in front of it and lets it minimize
            // and close along with it.
            base.Owner = mainFormInstance;
            this.applyLanguageText();
            this.applyTheme();
        }

        private void bootloaderForm_Load(object sender, EventArgs e)
        {
            // Restoring the selection runs on Load, after the tree's nodes were built in
            // InitializeComponent.
            this.getSettings();
        }

        public void applyLanguageText()
        {
            // Set form text
            this.Text = languageResource.str_Bootloader;

            this.selectDeviceLbl.Text = languageResource.str_Device + ":";
            this.bootloadBtn.Text = languageResource.str_Bootload;

            // Each lookup is wrapped on its own so a missing node key, where the string indexer
            // yields null, skips just that node rather than aborting the remaining renames.
            try { bootloadDevicesTreeView.Nodes["d3xRootNode"].Text = deviceResource.deviceIDName_192; } catch (NullReferenceException) { }
            try { bootloadDevicesTreeView.Nodes["d3xtRootNode"].Text = deviceResource.deviceIDName_197; } catch (NullReferenceException) { }
            try { bootloadDevicesTreeView.Nodes["recorderRootNode"].Text = deviceResource.deviceIDName_193; } catch (NullReferenceException) { }

            try { bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["d3xBaseNode"].Text = languageResource.str_Base; } catch (NullReferenceException) { }
            try { bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["fourToTwenty1Node"].Text = languageResource.str_FourToTwentyModule1; } catch (NullReferenceException) { }
            try { bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["fourToTwenty2Node"].Text = languageResource.str_FourToTwentyModule2; } catch (NullReferenceException) { }

            try { bootloadDevicesTreeView.Nodes["d3xtRootNode"].Nodes["d3xtBaseNode"].Text = languageResource.str_Base; } catch (NullReferenceException) { }
            try { bootloadDevicesTreeView.Nodes["d3xtRootNode"].Nodes["SROGaugeNode"].Text = languageResource.str_SROGauge; } catch (NullReferenceException) { }

            try { bootloadDevicesTreeView.Nodes["recorderRootNode"].Nodes["recorderBaseNode"].Text = languageResource.str_Base; } catch (NullReferenceException) { }
        }

        public void applyTheme()
        {
            BackgroundImage = mainFormInstance.LeftPanelImage;

            bootloadBtn.BackgroundImage = mainFormInstance.ButtonImage;
            // The button uses the main form's debug-button text colour.
            bootloadBtn.ForeColor = mainFormInstance.DebugButtonTextColor;

            selectDeviceLbl.ForeColor = mainFormInstance.LabelTextColor;
        }

        public void setFormLocation(Int32 formLeft, Int32 formTop)
        {
            // The designer sets StartPosition to Manual, so these coordinates are kept when the
            // form is shown.
            Left = formLeft;
            Top = formTop;
        }

        public void disableControls()
        {
            this.setBootloadBtnEnabledState(false);
        }

        public void enableControls()
        {
            this.setBootloadBtnEnabledState(true);
        }

        private void setBootloadBtnEnabledState(Boolean enabled)
        {
            // Called from a non-UI thread, the method re-enters itself on the button's thread via
            // Invoke, which blocks until done; there InvokeRequired is false and the else branch
            // sets Enabled.
            if (bootloadBtn.InvokeRequired) { bootloadBtn.Invoke(new Action<Boolean>(this.setBootloadBtnEnabledState), new object[] { enabled }); }
            else { this.bootloadBtn.Enabled = enabled; }
        }

        public void getSettings()
        {
            // Load selected item
            switch (Settings.Default.settings_bootloaderFormDeviceSelection)
            {
                // Codes map to leaf nodes only: 0 D3X Base, 1 D3XT Base, 2 SRO Gauge, 3 Recorder
                // Base, 4 and 5 the two D3X sub-modules; any other value, such as 7, falls back to
                // D3X Base.
                case 0:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["d3xBaseNode"];
                    break;
                case 1:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["d3xtRootNode"].Nodes["d3xtBaseNode"];
                    break;
                case 2:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["d3xtRootNode"].Nodes["SROGaugeNode"];
                    break;
                case 3:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["recorderRootNode"].Nodes["recorderBaseNode"];
                    break;
                case 4:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["fourToTwenty1Node"];
                    break;
                case 5:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["fourToTwenty2Node"];
                    break;
                default:
                    bootloadDevicesTreeView.SelectedNode = bootloadDevicesTreeView.Nodes["d3xRootNode"].Nodes["d3xBaseNode"];
                    break;
            }
        }

        private void saveSettings()
        {
            try
            {
                // A root node saves the same code as its Base child, so selecting "d3xtRootNode"
                // stores 1 and the next getSettings selects "d3xtBaseNode" instead of the root.
                switch (bootloadDevicesTreeView.SelectedNode.Name)
                {
                    case "d3xRootNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 0;
                        break;
                    case "d3xBaseNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 0;
                        break;
                    case "fourToTwenty1Node":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 4;
                        break;
                    case "fourToTwenty2Node":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 5;
                        break;
                    case "d3xtRootNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 1;
                        break;
                    case "d3xtBaseNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 1;
                        break;
                    case "SROGaugeNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 2;
                        break;
                    case "recorderRootNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 3;
                        break;
                    case "recorderBaseNode":
                        Settings.Default.settings_bootloaderFormDeviceSelection = 3;
                        break;
                    default:
                        Settings.Default.settings_bootloaderFormDeviceSelection = 0;
                        break;
                }
                // Any exception here, including a null SelectedNode, is swallowed, so closing the
                // form is never interrupted by a failed save.
                Settings.Default.Save();
            }
            catch { }
        }


        private void bootloadBtn_Click(object sender, EventArgs e)
        {
            // The code sent matches the numeric suffix of the resource used for the device's root
            // label (192 for D3X, 197 for D3XT, 193 for Recorder); a root node and its Base child
            // send the same code, and sub-modules send their own values such as 4201, 4202 and 66.
            switch (bootloadDevicesTreeView.SelectedNode.Name)
            {
                // D3X
                case "d3xRootNode":
                    mainFormInstance.bootloadClick(192);
                    break;
                case "d3xBaseNode":
                    mainFormInstance.bootloadClick(192);
                    break;
                case "fourToTwenty1Node":
                    mainFormInstance.bootloadClick(4201);
                    break;
                case "fourToTwenty2Node":
                    mainFormInstance.bootloadClick(4202);
                    break;

                // D3XT
                case "d3xtRootNode":
                    mainFormInstance.bootloadClick(197);
                    break;
                case "d3xtBaseNode":
                    mainFormInstance.bootloadClick(197);
                    break;
                case "SROGaugeNode":
                    mainFormInstance.bootloadClick(66);
                    break;

                // Recorder
                case "recorderRootNode":
                    mainFormInstance.bootloadClick(193);
                    break;
                case "recorderBaseNode":
                    mainFormInstance.bootloadClick(193);
                    break;
            }

            // The button is set enabled once bootloadClick returns, whichever node was selected.
            this.enableControls();
        }

        private void bootloaderForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The main form is told first, then the current selection is written to settings while
            // the tree is still intact.
            mainFormInstance.closeBootloaderForm();

            // Save settings
            this.saveSettings();
        }

        private void bootloadBtn_MouseEnter(object sender, EventArgs e)
        {
            // The hover image is swapped in here and MouseLeave restores the normal ButtonImage,
            // which is also what applyTheme sets.
            bootloadBtn.BackgroundImage = mainFormInstance.ButtonImageMouseOver;
        }

        private void bootloadBtn_MouseLeave(object sender, EventArgs e)
        {
            bootloadBtn.BackgroundImage = mainFormInstance.ButtonImage;
        }
    }
}
