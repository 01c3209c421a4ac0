/*
 * Drives a D3X Gen3 unit end to end through the program's own windows. Each test builds a d3x3Unit
 * and serves it with standInPort under a number. It then opens the main window with that same
 * number, clicks buttons or calls handlers, and checks both the form's view of the unit and the
 * unit's registers. The dialogs scope is given the dialog result and the paths the test's file
 * prompts should receive, and it collects the texts shown, which tests read through Texts. Most
 * tests end with a second connect, so a value passes only if the unit kept it and the program
 * reads it back.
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
    /// The D3X Gen3 jobs against the Gen3 stand-in, started from the program's windows.
    /// </summary>
    public class D3X3Tests
    {
        /// <summary>
        /// Connect must pick the Gen3 SAU class and list the pressure and vibration gauges with
        /// their calibrations accepted. The error list is joined into the assert message, so a
        /// failure shows why statusOK was false.
        /// </summary>
        [Fact]
        public void ConnectFindsBothGaugesWithMatchingCalibrationsAndASampleFollowsTheUnitsCalibration()
        {
            using (new dialogs())
            using (new standInPort(new d3x3Unit(), 21))
            {
                mainForm form = dialogs.mainWindow(21);
                Assert.IsType<D3X_SAU_Gen3>(form.connectedSAU);
                Assert.Equal(2, form.connectedSAU.mainDeviceList.ListSize);
                deviceNode pressure = form.connectedSAU.mainDeviceList.getDeviceNode(0);
                deviceNode vibration = form.connectedSAU.mainDeviceList.getDeviceNode(1);
                Assert.Equal(21345u, pressure.serialNumber);
                Assert.True(pressure.statusOK, string.Join("; ", pressure.errorConditionsList));
                Assert.True(vibration.statusOK, string.Join("; ", vibration.errorConditionsList));
                Assert.Equal(4u, vibration.SensorTypeEnumeration);
                Assert.Equal("DX30123", form.connectedSAU.DeviceSerialNumber_string);

                dialogs.click(form, "sampleBtn");
                // Raw counts around 8001500 give (8001500 - 8000000) * 0.01 = 15 -> 14.7 + 100 * 15 psi.
                Assert.InRange(pressure.getRealOutputSample(0), 1514.7 - 60, 1514.7 + 60);
                // Channel 1 of the pressure gauge is its temperature, expected at 25 ± 0.5 here.
                // The settings test expects 76 to 78 for the same channel once Fahrenheit is
                // chosen.
                Assert.InRange(pressure.getRealOutputSample(1), 24.5, 25.5);
                // Vibration channel 2 must read about 1, within 2 percent.
                Assert.InRange(vibration.getRealOutputSample(2), 0.98, 1.02);
                // Two samples 0.3 s apart must give different raw pressure counts. This shows each
                // click reads the unit again instead of repeating the previous values.
                double firstRaw = pressure.getRawOutputSample(0);
                dialogs.wait(0.3);
                dialogs.click(form, "sampleBtn");
                Assert.NotEqual(firstRaw, pressure.getRawOutputSample(0));
            }
        }

        [Fact]
        public void RenamingAGaugeInTheGridStoresTheNameInTheUnitAndTheNextConnectReadsIt()
        {
            d3x3Unit unit = new d3x3Unit();
            using (new dialogs())
            using (new standInPort(unit, 23))
            {
                mainForm form = dialogs.mainWindow(23);
                DataGridView grid = dialogs.member<DataGridView>(form, "PressureTemperatureLogGrid");
                // Setting the cell value alone reaches nothing. The end-edit handler is called by
                // name with column 1, row 0, the first gauge's name cell, as a finished edit
                // would.
                grid[1, 0].Value = "UPPER";
                dialogs.call(form, "PressureTemperatureLogGrid_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 0));
                // The unit numbers gauges from 1 and the device list from 0. The unit holds the
                // name padded with spaces to 8 characters, while the program's node keeps it
                // trimmed.
                Assert.Equal("UPPER   ", unit.gaugeName(1));
                Assert.Equal("UPPER", form.connectedSAU.mainDeviceList.getDeviceNode(0).symbolicName);

                // After reconnect both names are read from the unit, and the unnamed second gauge
                // must come back as empty.
                dialogs.click(form, "connectBtn");
                Assert.Equal("UPPER", form.connectedSAU.mainDeviceList.getDeviceNode(0).symbolicName);
                Assert.Equal("", form.connectedSAU.mainDeviceList.getDeviceNode(1).symbolicName);
            }
        }

        [Fact]
        public void TheGaugeWindowExportsPressureTemperatureCalibrationToFilesAndImportsAChangedOneIntoTheUnit()
        {
            string folder = dialogs.temporaryFolder();
            string cff = Path.Combine(folder, "gauge.cff");
            string cft = Path.Combine(folder, "gauge.cft");
            // The paths are queued in the order the Get and then the Save ask for files: the .cff
            // and .cft for the export, then the same two for the import.
            using (new dialogs(DialogResult.Yes, cff, cft, cff, cft))
            using (new standInPort(new d3x3Unit(), 24))
            {
                mainForm form = dialogs.mainWindow(24);
                deviceNode node = form.connectedSAU.mainDeviceList.getDeviceNode(0);
                gaugeSetupForm gaugeWindow = dialogs.member<List<gaugeSetupForm>>(form, "gaugeSetupFormList")[0];
                // Get writes the pressure gauge's calibration out to gauge.cff and gauge.cft.
                dialogs.click(gaugeWindow, "getCalBtn");

                // The file's zero offset goes from 0 to 100 psi, as a user editing the .cff would.
                string[] lines = File.ReadAllLines(cff);
                // Index 11 + 12 + 1 = 24 of the .cff is where the zero offset is expected. The
                // Equal check confirms the layout before the value is edited.
                int zeroLine = 11 + 12 + 1;
                Assert.Equal("0", lines[zeroLine]);
                lines[zeroLine] = "100";
                File.WriteAllLines(cff, lines);

                // A sample is taken before the import, so the change is measured against the same
                // unit's reading.
                dialogs.click(form, "sampleBtn");
                double before = node.getRealOutputSample(0);
                // Save reads both files back and writes them to the unit. statusOK afterwards
                // shows the unit still accepts the edited calibration.
                dialogs.click(gaugeWindow, "saveCalBtn");
                Assert.True(node.statusOK, string.Join("; ", node.errorConditionsList));
                dialogs.click(form, "sampleBtn");
                // The rise should be close to the 100 psi added. The 60 to 140 window leaves room
                // for the raw counts moving between the two samples.
                Assert.InRange(node.getRealOutputSample(0) - before, 60, 140);
            }
        }

        [Fact]
        public void TheGaugeWindowExportsVibrationCalibrationToThreeAxisFilesThatImportBackUnchangedAndRefusesLettersInACoefficient()
        {
            d3x3Unit unit = new d3x3Unit();
            // There is one file per axis. The three paths are queued three times: for the Get, for
            // the first Save and for the refused Save.
            string[] files = new[] { "X", "Y", "Z" }.Select(axis => Path.Combine(dialogs.temporaryFolder(), axis + ".cfv")).ToArray();
            using (dialogs shown = new dialogs(DialogResult.Yes, files.Concat(files).Concat(files).ToArray()))
            using (new standInPort(unit, 25))
            {
                mainForm form = dialogs.mainWindow(25);
                // Index 1 of the gauge windows belongs to the second node, the vibration gauge.
                gaugeSetupForm gaugeWindow = dialogs.member<List<gaugeSetupForm>>(form, "gaugeSetupFormList")[1];
                dialogs.click(gaugeWindow, "getCalBtn");

                // The registers from calibrationAddress(2, 1) onward, CALIBRATION_SIZE of them,
                // are copied now as what the round trip must restore.
                int calibration = d3x3Unit.calibrationAddress(2, 1);
                ushort[] before = new ushort[d3x3Unit.CALIBRATION_SIZE];
                Array.Copy(unit.Registers, calibration, before, 0, before.Length);
                // 100 registers from offset 20 are cleared. A later match can then only come from
                // the import rewriting them, not from the block being left alone.
                Array.Clear(unit.Registers, calibration + 20, 100);

                dialogs.click(gaugeWindow, "saveCalBtn");
                deviceNode vibration = form.connectedSAU.mainDeviceList.getDeviceNode(1);
                Assert.True(vibration.statusOK, string.Join("; ", vibration.errorConditionsList));
                // Everything but the update date (registers 2 and 3 hold the dates) comes back.
                for (int i = 4; i < d3x3Unit.CALIBRATION_SIZE; i++)
                {
                    Assert.Equal(before[i], unit.Registers[calibration + i]);
                }

                // An X file with letters in its first coefficient is refused and nothing is written.
                string[] x = File.ReadAllLines(files[0]);
                // Appending letters makes the coefficient unparseable while leaving the file's
                // layout unchanged.
                x[11] += "abc";
                File.WriteAllLines(files[0], x);
                dialogs.click(gaugeWindow, "saveCalBtn");
                // The refusal shows as the last text carrying the invalid-coefficients message.
                Assert.Contains(languageResource.str_InvalidVibrationCoefficients, shown.Texts.Last());
                // The comparison starts at offset 4, because the first import has already changed
                // the date registers.
                Assert.Equal(before.Skip(4), unit.Registers.Skip(calibration + 4).Take(before.Length - 4));
            }
        }

        [Fact]
        public void SettingsChangeUnitsSampleRateFilterAndTheUnitsClockAndTheNextConnectReadsThem()
        {
            d3x3Unit unit = new d3x3Unit();
            using (new dialogs())
            using (new standInPort(unit, 26))
            {
                mainForm form = dialogs.mainWindow(26);
                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                // A 4-20 output of the vibration gauge's X axis follows a change from g to m/s².
                DataGridView outputs = dialogs.member<DataGridView>(window, "selectedChannelsGrid1");
                // The first output row is pointed at the channel whose name ends in AccelerationX,
                // with limits -5 and 5 in the current units.
                outputs[1, 0].Value = dialogs.member<ListBox>(window, "availableChannelsListBox").Items.Cast().Find(name => name.EndsWith("AccelerationX"));
                outputs[2, 0].Value = "-5";
                outputs[3, 0].Value = "5";
                ComboBox acceleration = dialogs.member<ComboBox>(window, "accelerationUnitsComboBox");
                // The combo box starts at index 1, g, and index 0 is m/s². The high limit must
                // follow as 5 × 9.81 = 49.05, checked to three decimals.
                Assert.Equal(1, acceleration.SelectedIndex);
                acceleration.SelectedIndex = 0;
                Assert.Equal(49.05, Convert.ToDouble(outputs[3, 0].Value), 3);
                // A tool voltage raised to its maximum above the sync voltage pins sync at its
                // maximum and keeps the tool voltage the unit's differential of 5 V below it.
                NumericUpDown sync = dialogs.member<NumericUpDown>(window, "syncVoltageEdit");
                NumericUpDown tool = dialogs.member<NumericUpDown>(window, "toolVoltageEdit");
                sync.Value = 30;
                tool.Value = tool.Maximum;
                Assert.Equal(sync.Maximum, sync.Value);
                // Whatever the two maxima are, pushing tool past sync must leave the pair at
                // sync.Maximum and sync.Maximum - 5.
                Assert.Equal(sync.Maximum - 5, tool.Value);

                // prepareDeviceSettings builds the settings the window would send. The test then
                // edits that object directly, setting only one of the three pressure units to
                // true, and writes it through the SAU.
                SAUSettings settings = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                settings.unitsPressure_Bar = false;
                settings.unitsPressure_PSI = false;
                settings.unitsPressure_kPa = true;
                settings.unitsTemperature_Celsius = false;
                settings.unitsTemperature_Fahrenheit = true;
                settings.sampleRate = 5;
                settings.internalClock = DateTime.Now.AddHours(-3);
                settings.enableRawFilter = true;
                settings.rawPressureFilterHigh = 9000000;
                Assert.True(form.connectedSAU.writeDeviceSettings(26, settings));

                // Register 137 holds the sample rate of 5.
                Assert.Equal(5, unit.Registers[137]);
                // 9000000 doesn't fit in one 16-bit register. Register 144 holds the high word 137
                // and register 145 the low word 21568, since 137 × 65536 + 21568 = 9000000.
                Assert.Equal(9000000u, (uint)((unit.Registers[144] << 16) | unit.Registers[145]));
                Assert.Equal(0x5F5F, unit.Registers[157]);
                // The unit's clock must be within 5 s of the time sent, three hours back, allowing
                // for the time the write took.
                Assert.InRange((unit.Clock - DateTime.Now.AddHours(-3)).TotalSeconds, -5, 5);
                Assert.True(form.connectedSAU.sampleAllgauges(26));
                // This is the same 1514.7 ± 60 psi as at connect, now in kPa at 6.8947 per psi, so
                // about 10030 to 10857.
                Assert.InRange(form.connectedSAU.mainDeviceList.getDeviceNode(0).getRealOutputSample(0), 1454.7 * 6.8947, 1574.7 * 6.8947);
                // 25 °C is 25 × 9/5 + 32 = 77 °F, so 24.5 to 25.5 °C lands between 76 and 78.
                Assert.InRange(form.connectedSAU.mainDeviceList.getDeviceNode(0).getRealOutputSample(1), 76, 78);

                // Reconnect reads units and rate back from the unit, not from the settings object
                // written above.
                dialogs.click(form, "connectBtn");
                Assert.True(form.connectedSAU.DeviceSettings.unitsPressure_kPa);
                Assert.True(form.connectedSAU.DeviceSettings.unitsTemperature_Fahrenheit);
                Assert.Equal(5u, form.connectedSAU.DeviceSettings.sampleRate);
            }
        }

        [Fact]
        public void FactoryResetRestoresTheFactorySettingsButKeepsSerialAndCalibrations()
        {
            d3x3Unit unit = new d3x3Unit();
            using (dialogs shown = new dialogs())
            using (new standInPort(unit, 27))
            {
                mainForm form = dialogs.mainWindow(27);
                // A name and a sample rate of 60 are set first, so the reset has something to
                // undo.
                Assert.True(form.connectedSAU.writeSymbolicGaugeName(27, form.connectedSAU.mainDeviceList.getDeviceNode(0), "LOWER"));
                unit.Registers[137] = 60;
                Assert.True(form.connectedSAU.factoryReset(27));
                // The reset reports through a message whose text starts with the success string.
                Assert.StartsWith(languageResource.str_Success, shown.Texts.Last());

                // The rate returns to 1, and the name to eight spaces instead of being removed.
                Assert.Equal(1, unit.Registers[137]);
                Assert.Equal("        ", unit.gaugeName(1));
                dialogs.click(form, "connectBtn");
                // The serial and an OK status after reconnect show that the serial and the
                // calibrations survived the reset.
                Assert.Equal("DX30123", form.connectedSAU.DeviceSerialNumber_string);
                Assert.True(form.connectedSAU.mainDeviceList.getDeviceNode(0).statusOK);
            }
        }

        [Fact]
        public void DetectModulesStartsAScanAndASecondRequestDuringItOnlyWarns()
        {
            d3x3Unit unit = new d3x3Unit();
            // One fitted module and a one-second scan keep the scan running when the second
            // request arrives.
            unit.FittedModules = 1;
            unit.ModuleScanTime = TimeSpan.FromSeconds(1);
            using (dialogs shown = new dialogs())
            using (new standInPort(unit, 28))
            {
                mainForm form = dialogs.mainWindow(28);
                Assert.False(form.connectedSAU.DeviceSettings.fourToTwentyModule1);
                Assert.True(form.connectedSAU.detectModules(28));
                // A second request during the scan returns false and only shows a warning.
                Assert.False(form.connectedSAU.detectModules(28));
                Assert.StartsWith(languageResource.str_Warning, shown.Texts.Last());

                // The 1.2 s wait outlasts the 1 s scan, so reconnect sees its result: module 1
                // found, module 2 not.
                dialogs.wait(1.2);
                dialogs.click(form, "connectBtn");
                Assert.True(form.connectedSAU.DeviceSettings.fourToTwentyModule1);
                Assert.False(form.connectedSAU.DeviceSettings.fourToTwentyModule2);
            }
        }

        [Fact]
        public void BackupWritesSettingsAndCalibrationFilesAndTheSettingsImportBack()
        {
            string folder = Path.Combine(dialogs.temporaryFolder(), "backup");
            // The folder answers the export's folder prompt, and the XML path answers the import's
            // file prompt.
            using (new dialogs(DialogResult.Yes, folder, Path.Combine(folder, "DX30123.xml")))
            using (new standInPort(new d3x3Unit(), 29))
            {
                mainForm form = dialogs.mainWindow(29);
                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                ComboBox rate = dialogs.member<ComboBox>(window, "sampleRateComboBox");
                // The rate moves one step, wrapping at the end, so the exported value differs from
                // the one read at connect.
                rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                SAUSettings exported = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                dialogs.click(window, "exportBtn");

                // The calibration files sit in a subfolder named by the resource string. They are
                // one .cff and one .cft for the pressure gauge and three .cfv for the vibration
                // axes, sorted by extension before comparing.
                string calibrations = Path.Combine(folder, deviceLanguageResource.str_CalibrationFiles);
                string[] files = Directory.GetFiles(calibrations).Select(Path.GetExtension).OrderBy(e => e).ToArray();
                Assert.Equal(new[] { ".cff", ".cft", ".cfv", ".cfv", ".cfv" }, files);
                // A .txt named after the unit's serial is written in the backup folder.
                Assert.True(File.Exists(Path.Combine(folder, "DX30123.txt")));

                // The rate moves again, so only the import can bring back the exported value.
                rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                dialogs.click(window, "importBtn");
                SAUSettings imported = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.Equal(exported.sampleRate, imported.sampleRate);
                // Pressure units come back as psi, the unit's setting at connect.
                Assert.True(imported.unitsPressure_PSI);
            }
        }
    }
}
