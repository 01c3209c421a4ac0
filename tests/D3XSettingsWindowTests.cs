using System;
using System.Windows.Forms;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// The D3X settings window as a user reaches it: connect from the main window, then Device Settings.
    /// </summary>
    public class D3XSettingsWindowTests
    {
        [Fact]
        public void SettingsWindowShowsTheUnitsSettingsAndSeesAChangedOneAsAChange()
        {
            using (new dialogs(DialogResult.No))
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_GEN1), 46))
            {
                mainForm form = new mainForm();
                form.Show();
                dialogs.member<RadioButton>(form, "manualComPortRadioButton").Checked = true;
                dialogs.member<NumericUpDown>(form, "comPortEdit").Value = 46;
                dialogs.member<NumericUpDown>(form, "modbusAddressEdit").Value = 250;
                dialogs.call(form, "connectBtn_Click", form, EventArgs.Empty);
                Assert.Equal(0xC0u, form.connectedSAU.DeviceID);

                dialogs.call(form, "settingsToolStripButton_Click", form, EventArgs.Empty);
                settingsFormD3X window = dialogs.member<settingsFormD3X>(form, "mySettingsFormD3X");
                SAUSettings shown = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.True((bool)dialogs.call(window, "compareSettingStates", shown, form.connectedSAU.DeviceSettings));
                Assert.Equal(form.connectedSAU.DeviceSettings.sampleRate, shown.sampleRate);

                ComboBox rate = dialogs.member<ComboBox>(window, "sampleRateComboBox");
                rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                SAUSettings changed = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.False((bool)dialogs.call(window, "compareSettingStates", changed, form.connectedSAU.DeviceSettings));
                Assert.NotEqual(shown.sampleRate, changed.sampleRate);
                window.Hide();
                form.Hide();
            }
        }
    }
}
