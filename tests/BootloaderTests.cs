/*
 * Runs firmware loads of a D3X unit against a d3xUnit attached on a standInPort. The first and
 * third tests go through the main window with dialogs.bootload, and the second calls
 * D3X_Bootloader.bootloadSequence directly so its restart rules can be counted. firmwareFile
 * builds the hex file that every test loads. The d3xUnit's Firmware and ModuleFirmware lists hold
 * the lines the unit accepted, and the asserts compare them with the file. The messages and
 * toolStrip lists collect what the bootloader's callbacks report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrafen.Device_Classes;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// Firmware updates of a D3X and its 4-20 mA modules, from the Firmware update window and, for
    /// the transfer's restart rules, through the D3X bootloader class, against the D3X stand-in.
    /// </summary>
    public class BootloaderTests
    {
        /// <summary>
        /// The one port number that the window tests and the direct bootloader test all attach to
        /// and connect on.
        /// </summary>
        private const int PORT = 12;

        /// <summary>
        /// Filled only by the callbacks that bootloader() wires up. xUnit makes a new class
        /// instance for each test, so these lists start empty in every test.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private readonly List<string> toolStrip = new List<string>();

        /// <summary>
        /// A small firmware whose last two data bytes are its build day, with a blank line the
        /// loader skips.
        /// </summary>
        private static string firmwareFile()
        {
            // The build day counted as DateTime.ToOADate counts days. Its high and low bytes
            // become the last two data bytes of the 0x0010 record, and the first test expects
            // FirmwareDate to decode them back to the same date.
            int day = (int)(new DateTime(2024, 5, 6) - new DateTime(1899, 12, 30)).TotalDays;
            string file = Path.Combine(dialogs.temporaryFolder(), "firmware.hex");
            // Four non-blank lines, which is the count the later tests expect the unit to store.
            // The blank second line must never reach the unit.
            File.WriteAllLines(file, new[]
            {
                dialogs.hexLine(0x0000, 0, 0xEF, 0x04, 0xF0, 0x00, 0x12, 0x00, 0xFF, 0xFF),
                "",
                dialogs.hexLine(0x0008, 0, 0x6A, 0x92, 0x0E, 0x07, 0x6E, 0xC1),
                dialogs.hexLine(0x0010, 0, 0x01, 0x02, (byte)(day >> 8), (byte)day),
                dialogs.hexLine(0x0000, 1)
            });
            return file;
        }

        private D3X_Bootloader bootloader()
        {
            // Only the second callback (messages) and the fourth (tool-strip text) are recorded.
            // The third answers true to every question it is asked.
            return new D3X_Bootloader(text => { }, (text, type) => messages.Add(text), (text, type) => true, (text, color, progress) => toolStrip.Add(text), 0, 0);
        }

        [Fact]
        public void AD3XTakesTheFirmwareFromTheFirmwareUpdateWindowAndReportsItsDateOnTheNextConnect()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            string file = firmwareFile();
            using (dialogs shown = new dialogs(DialogResult.Yes, file))
            {
                // A Connect that finds no unit leaves the open window's Bootload button usable.
                mainForm form = dialogs.mainWindow(PORT, false);
                // The window is opened before any unit is attached, so the Connect that follows
                // finds nothing on the port.
                dialogs.click(form, "bootloaderToolStripMenuItem");
                dialogs.click(form, "connectBtn");
                Assert.True(dialogs.member<Control>(dialogs.member<bootloaderForm>(form, "myBootloaderForm"), "bootloadBtn").Enabled);

                // The unit is attached only after the failed Connect, so the bootload works
                // without an earlier successful connection.
                using (new standInPort(device, PORT))
                {
                    dialogs.bootload(form, "d3xBaseNode");
                    Assert.Contains(deviceLanguageResource.str_BootloadComplete, shown.Texts.Last());
                    // The unit must store the file's lines in order, with the blank line left out.
                    Assert.Equal(File.ReadAllLines(file).Where(line => line != ""), device.Firmware);

                    // A fresh Connect reads the date back from the two day bytes of the firmware
                    // just loaded.
                    dialogs.click(form, "connectBtn");
                    Assert.Equal(new DateTime(2024, 5, 6), form.connectedSAU.FirmwareDate);
                }
            }
        }

        [Fact]
        public void ALineAnsweredFRestartsTheTransferFromTheFirstLineAndAFileLineItRejectsFailsTheUpdateAfterFiveRestarts()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X);
            // The unit refuses the line at index 2 once. With the file unchanged, the transfer
            // restarts a single time and then stores all four lines.
            device.RejectHexLine = 2;
            string file = firmwareFile();
            using (new standInPort(device, PORT))
            {
                int port = PORT;
                Assert.True(bootloader().bootloadSequence(false, ref port, file));
                Assert.Single(toolStrip, text => text == deviceLanguageResource.str_BootloadRestart);
                Assert.Equal(4, device.Firmware.Count);

                string[] lines = File.ReadAllLines(file);
                // Replaces the line's last two hex digits, its checksum byte, with 00. The line is
                // now bad in the file itself, so every restart meets it again.
                lines[2] = lines[2].Substring(0, lines[2].Length - 2) + "00";
                File.WriteAllLines(file, lines);
                // Clears what the successful run stored, so the failed run can be shown to leave
                // nothing behind.
                device.Firmware.Clear();
                toolStrip.Clear();
                Assert.False(bootloader().bootloadSequence(false, ref port, file));
                // After five restarts the sequence gives up and reports str_BootloadFailed through
                // the message callback.
                Assert.Equal(5, toolStrip.Count(text => text == deviceLanguageResource.str_BootloadRestart));
                Assert.Equal(deviceLanguageResource.str_BootloadFailed, messages.Last());
                Assert.Empty(device.Firmware);
            }
        }

        [Fact]
        public void AFourToTwentyModuleTakesItsFirmwareAtItsOwnAddressAndAnAbsentOneRefuses()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            // Only the first module is marked absent. The second module must take the firmware,
            // and the first must refuse it.
            device.ModulesFitted[0] = false;
            string file = firmwareFile();
            // The file path is given twice, once for each bootload the test starts.
            using (dialogs shown = new dialogs(DialogResult.Yes, file, file))
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT, false);
                dialogs.bootload(form, "fourToTwenty2Node");
                // The second module's lines land in ModuleFirmware[1], and the base Firmware stays
                // empty.
                Assert.Equal(4, device.ModuleFirmware[1].Count);
                Assert.Empty(device.Firmware);

                dialogs.bootload(form, "fourToTwenty1Node");
                Assert.Contains(deviceLanguageResource.str_BootloadFailed, shown.Texts.Last());
                Assert.Empty(device.ModuleFirmware[0]);
            }
        }
    }
}
