using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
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
        private static string intelHexLine(int address, params byte[] data)
        {
            byte[] record = new byte[4 + data.Length];
            record[0] = (byte)data.Length;
            record[1] = (byte)(address >> 8);
            record[2] = (byte)address;
            Array.Copy(data, 0, record, 4, data.Length);
            byte sum = 0;
            foreach (byte b in record)
            {
                sum += b;
            }
            return ":" + BitConverter.ToString(record).Replace("-", "") + ((byte)(0x100 - sum)).ToString("X2");
        }

        private static string hexFile(string folder)
        {
            string file = Path.Combine(folder, "D3XT.HEX");
            File.WriteAllLines(file, new[]
            {
                intelHexLine(0x0000, 0x0C, 0x94, 0x34, 0x00, 0x0C, 0x94, 0x51, 0x00),
                intelHexLine(0x0008, 0x11, 0x24, 0x1F, 0xBE, 0xCF, 0xEF, 0xD8, 0xE0),
                ":00000001FF"
            });
            return file;
        }

        /// <summary>
        /// The callbacks a bootloader class reports through; the window's message boxes are not
        /// needed here.
        /// </summary>
        private sealed class bootloaderMessages
        {
            public void debug(string text) { }
            public void message(string text, int level) { }
            public bool prompt(string text, int level) { return true; }
            public void toolStrip(string text, int color, int progress) { }
        }

        /// <summary>
        /// Answers the program's modal dialogs as a user would: Yes to a question, and in a file
        /// dialog the given file name typed and opened.
        /// </summary>
        private sealed class userAnswers : IDisposable
        {
            private readonly Timer timer = new Timer();
            private readonly string fileName;

            public userAnswers(string fileName)
            {
                this.fileName = fileName;
                timer.Interval = 200;
                timer.Tick += (sender, e) => answer();
                timer.Start();
            }

            private void answer()
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        open.Add(form);
                    }
                }
                foreach (Form form in open)
                {
                    ComboBox name = find<ComboBox>(form, c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown);
                    Button accept = find<Button>(form, b => b.Text.Replace("&", "") == "Open");
                    if (name != null && accept != null)
                    {
                        name.Text = fileName;
                        accept.PerformClick();
                    }
                    else
                    {
                        form.DialogResult = DialogResult.Yes;
                    }
                }
            }

            private static T find<T>(Control parent, Func<T, bool> match) where T : Control
            {
                foreach (Control control in parent.Controls)
                {
                    T found = (control as T) != null && match((T)control) ? (T)control : find(control, match);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        [Fact]
        public void TheGhostImageButtonsSequenceWritesTheChosenFileThroughTheBootloader()
        {
            d3xtUnit unit = new d3xtUnit();
            unit.GhostImage.Add(":0100000000FF");
            string file = hexFile(unitSession.temporaryFolder());
            using (new standInPort(unit, 26))
            using (new userAnswers(file))
            {
                mainForm form = new mainForm();
                form.Show();
                Application.DoEvents();
                dialogs.member<RadioButton>(form, "manualComPortRadioButton").Checked = true;
                dialogs.member<NumericUpDown>(form, "comPortEdit").Value = 26;
                dialogs.member<NumericUpDown>(form, "modbusAddressEdit").Value = 250;
                Assert.True(form.connect());

                Assert.True(form.ghostImageLoaderSequence());
                Assert.Equal(File.ReadAllLines(file), unit.GhostImage.ToArray());
                form.Close();
                dialogs.closeAllWindows();
            }
        }

        [Fact]
        public void SROGaugeFirmwareFromXmlIsWrittenLineByLineAndTheGaugeReportsItsNewDate()
        {
            d3xtUnit unit = new d3xtUnit();
            string file = Path.Combine(unitSession.temporaryFolder(), "SRO.xml");
            File.WriteAllText(file,
                "<firmware><application><info><name>SRO Gauge</name><devid>66</devid><fingerprint>A1B2</fingerprint></info>" +
                "<image><flash address=\"0000\">0C9434000C945100</flash><flash address=\"0010\">11241FBE</flash>" +
                "<flash address=\"0020\">CFEFD8E0DEBF</flash></image></application></firmware>");
            using (new standInPort(unit, 24))
            {
                bootloaderMessages callbacks = new bootloaderMessages();
                SROGauge_Bootloader bootloader = new SROGauge_Bootloader(callbacks.debug, callbacks.message, callbacks.prompt, callbacks.toolStrip, 1, 0);
                int port = 24;
                Assert.True(bootloader.bootloadSequence(false, ref port, file));
                Assert.Equal(3, unit.Gauges[0].Firmware.Count);
                Assert.Equal(new byte[] { 0xCF, 0xEF, 0xD8, 0xE0, 0xDE, 0xBF }, unit.Gauges[0].Firmware[2]);
                Assert.Equal(DateTime.Today, unit.Gauges[0].FirmwareDate);

                unitSession session = unitSession.connect(24);
                Assert.Equal(d3xtUnit.days(DateTime.Today), session.gauge(1).FirmwareDateEncoding);
            }
        }

        [Fact]
        public void BaseFirmwareIsLoadedAfterTheGhostImageCheckAndTheUnitReportsItsNewDate()
        {
            d3xtUnit unit = new d3xtUnit();
            string file = hexFile(unitSession.temporaryFolder());
            using (new standInPort(unit, 25))
            {
                bootloaderMessages callbacks = new bootloaderMessages();
                D3XT_Bootloader bootloader = new D3XT_Bootloader(callbacks.debug, callbacks.message, callbacks.prompt, callbacks.toolStrip, 1, 0);
                int port = 25;
                Assert.True(bootloader.bootloadSequence(false, ref port, file));
                Assert.Equal(File.ReadAllLines(file), unit.Firmware.ToArray());

                unitSession session = unitSession.connect(25);
                Assert.Equal(DateTime.Today, session.SAU.FirmwareDate);
            }
        }
    }
}
