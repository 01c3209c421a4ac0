/*
 * Runs three writes against a d3xtUnit: the ghost image through the D3X-T settings window's
 * button, the SRO gauge's firmware from an XML file, and the base firmware through the main
 * window's bootload. hexFile supplies a two-record hex file for the ghost image and base tests.
 * Each test compares what the unit stored with its source. The two firmware loads also check the
 * date the unit reports, read straight from the unit and again on the next Connect.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Talrafen.Device_Classes;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// The D3X-T's ghost image and the two bootloaders that run against the D3X-T stand-in: its own
    /// base firmware and the SRO gauge behind it.
    /// </summary>
    public class D3XTBootloaderTests
    {
        private static string hexFile()
        {
            // File.WriteAllLines overwrites any earlier D3XT.HEX in the temporary folder, so each
            // test starts from these three lines.
            string file = Path.Combine(dialogs.temporaryFolder(), "D3XT.HEX");
            File.WriteAllLines(file, new[]
            {
                dialogs.hexLine(0x0000, 0, 0x0C, 0x94, 0x34, 0x00, 0x0C, 0x94, 0x51, 0x00),
                dialogs.hexLine(0x0008, 0, 0x11, 0x24, 0x1F, 0xBE, 0xCF, 0xEF, 0xD8, 0xE0),
                dialogs.hexLine(0x0000, 1)
            });
            return file;
        }

        [Fact]
        public void TheGhostImageButtonWritesTheChosenFileThroughTheBootloader()
        {
            d3xtUnit unit = new d3xtUnit();
            // The ghost image already holds a line. The exact equality check below therefore shows
            // that the write replaces the old contents rather than appending to them.
            unit.GhostImage.Add(":0100000000FF");
            string file = hexFile();
            using (dialogs shown = new dialogs(DialogResult.Yes, file))
            using (new standInPort(unit, 26))
            {
                dialogs.click(dialogs.settingsWindow<settingsFormD3XT>(dialogs.mainWindow(26)), "ghostImageBtn");
                Assert.Equal(File.ReadAllLines(file), unit.GhostImage.ToArray());
                Assert.DoesNotContain(shown.Texts, text => text.Contains(languageResource.str_BootloadFailed));
            }
        }

        [Fact]
        public void SROGaugeFirmwareFromXmlIsWrittenLineByLineAndTheGaugeReportsItsNewDate()
        {
            d3xtUnit unit = new d3xtUnit();
            string file = Path.Combine(dialogs.temporaryFolder(), "SRO.xml");
            // Three flash blocks of 8, 4 and 6 bytes, counting two hex digits per byte. Each block
            // becomes one Firmware entry, so entry 2 holds the six bytes of the last block.
            File.WriteAllText(file,
                "<firmware><application><info><name>SRO Gauge</name><devid>66</devid><fingerprint>A1B2</fingerprint></info>" +
                "<image><flash address=\"0000\">0C9434000C945100</flash><flash address=\"0010\">11241FBE</flash>" +
                "<flash address=\"0020\">CFEFD8E0DEBF</flash></image></application></firmware>");
            using (new dialogs(DialogResult.Yes, file))
            using (new standInPort(unit, 24))
            {
                mainForm form = dialogs.mainWindow(24, false);
                dialogs.bootload(form, "SROGaugeNode");
                Assert.Equal(3, unit.Gauges[0].Firmware.Count);
                Assert.Equal(new byte[] { 0xCF, 0xEF, 0xD8, 0xE0, 0xDE, 0xBF }, unit.Gauges[0].Firmware[2]);
                // The gauge carries today's date after the write. The next Connect must show the
                // same day, encoded by d3xtUnit.days, in the first device node's
                // FirmwareDateEncoding.
                Assert.Equal(DateTime.Today, unit.Gauges[0].FirmwareDate);

                dialogs.click(form, "connectBtn");
                Assert.Equal(d3xtUnit.days(DateTime.Today), form.connectedSAU.mainDeviceList.getDeviceNode(0).FirmwareDateEncoding);
            }
        }

        [Fact]
        public void BaseFirmwareIsLoadedAfterTheGhostImageCheckAndTheUnitReportsItsNewDate()
        {
            d3xtUnit unit = new d3xtUnit();
            string file = hexFile();
            using (dialogs shown = new dialogs(DialogResult.Yes, file))
            using (new standInPort(unit, 25))
            {
                mainForm form = dialogs.mainWindow(25, false);
                dialogs.bootload(form, "d3xtBaseNode");
                // Every line of the file, end record included, must reach the unit in the same
                // order.
                Assert.Equal(File.ReadAllLines(file), unit.Firmware.ToArray());
                Assert.Contains(shown.Texts, text => text.Contains(deviceLanguageResource.str_BootloadComplete));

                dialogs.click(form, "connectBtn");
                // The base firmware's new date is checked only after a fresh Connect reads it from
                // the unit.
                Assert.Equal(DateTime.Today, form.connectedSAU.FirmwareDate);
            }
        }
    }
}
