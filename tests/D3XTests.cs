/*
 * Drives the program through its own windows and its genericSAU object against a d3xUnit that
 * standInPort serves on port PORT. The tests cover identification, sampling, logging, settings,
 * calibrations, gauge names, factory reset and module detection on both generations. Each test
 * opens a dialogs scope, built with an answer and in some tests with paths, and then the port; the
 * inner using disposes first. The asserts read back both sides: what the program holds in
 * connectedSAU and its settings, and what the device holds in its Registers and Coils. The device
 * side is often compared with a snapshot taken before an action, to show that nothing was sent.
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
    /// The main-window, gauge and settings jobs on D3X units of both generations, started from the
    /// program's windows against the D3X stand-in.
    /// </summary>
    public class D3XTests
    {
        /// <summary>
        /// Both standInPort and the program are given this number, so the program's port and the
        /// device meet.
        /// </summary>
        private const int PORT = 11;

        /// <summary>
        /// Each case gives the model byte, the serial and firmware year the unit must report, and
        /// the SAU class the program must pick: the first generation gets D3X_SAU_Gen1 and the D3X+
        /// gets D3X_SAU_Gen2.
        /// </summary>
        [Theory]
        [InlineData(d3xUnit.MODEL_GEN1, "DX01207", 2014, typeof(D3X_SAU_Gen1))]
        [InlineData(d3xUnit.MODEL_D3X_PLUS, "DX02318", 2017, typeof(D3X_SAU_Gen2))]
        public void ConnectReadsDeviceGaugesNamesCalibrationsAndClock(byte model, string serial, int firmwareYear, Type deviceClass)
        {
            d3xUnit device = new d3xUnit(model);
            using (new dialogs())
            using (new standInPort(device, PORT))
            {
                // mainWindow returns the window already connected, so every value checked below
                // comes from the identification and reads made on connect.
                genericSAU unit = dialogs.mainWindow(PORT).connectedSAU;

                Assert.IsType(deviceClass, unit);
                Assert.Equal(serial, unit.DeviceSerialNumber_string);
                Assert.Equal(firmwareYear, unit.FirmwareDate.Year);
                Assert.Equal(1u, unit.ModbusAddress);
                Assert.Equal(3, unit.mainDeviceList.ListSize);
                Assert.Equal("PT04102", unit.mainDeviceList.getDeviceNode(1).DisplaySerialNumber);
                Assert.Equal("TUBING", unit.mainDeviceList.getDeviceNode(1).symbolicName);
                Assert.True(unit.mainDeviceList.getDeviceNode(2).statusOK);
                Assert.Equal("04103", unit.mainDeviceList.getDeviceNode(2).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber);
                Assert.Equal(10u, unit.DeviceSettings.sampleRate);
                Assert.True(unit.DeviceSettings.unitsPressure_PSI);
                // A three-second window absorbs the time between the device's clock and the read
                // made during connect.
                Assert.InRange((unit.DeviceSettings.internalClock - device.Clock).TotalSeconds, -3, 3);
                // Connecting turns recording on.
                Assert.True(device.Coils[d3xUnit.COIL_RECORD]);
            }
        }

        [Fact]
        public void SamplesGiveCalibratedReadingsAndFreshRawCounts()
        {
            using (new dialogs())
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_GEN1), PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                deviceNode gauge = form.connectedSAU.mainDeviceList.getDeviceNode(0);

                dialogs.click(form, "sampleBtn");
                // Two samples in a row must give different raw counts and a repeated-sample count
                // of 0, so the second click really fetched new data.
                double raw = gauge.getRawOutputSample(0);
                dialogs.click(form, "sampleBtn");

                Assert.NotEqual(raw, gauge.getRawOutputSample(0));
                Assert.Equal(0u, gauge.getRepeatedRawSampleCount(0));
                // Output 0 is pressure and output 1 temperature on a gauge node, as the calculate
                // call below also shows.
                Assert.InRange(gauge.getRealOutputSample(0), 2300, 2500);
                Assert.InRange(gauge.getRealOutputSample(1), 55, 65);
                // The program's own calibration gives the same reading from the raw counts.
                double pressure = 0, temperature = 0;
                // Recomputing from the node's raw counts with its own coefficients must agree
                // within 0.5, so the real reading is derived from these raws.
                gauge.calibrationInfo.toolPolyCal.calculate(gauge.getRawOutputSample(0), gauge.getRawOutputSample(1), ref pressure, ref temperature);
                Assert.InRange(pressure - gauge.getRealOutputSample(0), -0.5, 0.5);
            }
        }

        [Fact]
        public void LoggingToOneFileWritesARowPerSampleUntilStopped()
        {
            // The same path is given to dialogs twice; the raw log beside it drops the extension
            // and adds "_Raw.csv", giving run_Raw.csv.
            string real = Path.Combine(dialogs.temporaryFolder(), "run.csv");
            using (new dialogs(DialogResult.Yes, real, real))
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_D3X), PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                form.FileFormatSelectionIndex = 2;
                // One log file for all gauges rather than one file per gauge.
                form.SeparatedGaugeLogFiles = false;
                // At one sample per second, 3.5 seconds of logging gives the three or more data
                // rows required below.
                dialogs.member<NumericUpDown>(form, "sampleRateEdit").Value = 1;
                dialogs.click(form, "startBtn");
                dialogs.wait(3.5);
                dialogs.click(form, "stopBtn");

                // Only lines holding both a comma and a '2' count as data rows; the assertion
                // message prints the whole file when the count falls short.
                string[] rows = File.ReadAllLines(real).Where(line => line.Contains("2") && line.Contains(",")).ToArray();
                Assert.True(rows.Length >= 3, string.Join("\n", File.ReadAllLines(real)));
                Assert.Contains("PT04101", File.ReadAllText(Path.ChangeExtension(real, null) + "_Raw.csv"));
                int written = File.ReadAllLines(real).Length;
                dialogs.wait(1.5);
                // The file must not grow in the 1.5 seconds after stop, which shows that logging
                // ended with the click.
                Assert.Equal(written, File.ReadAllLines(real).Length);

                // A second run's Real graph holds only its own points, one per raw point.
                deviceNode gauge = form.connectedSAU.mainDeviceList.getDeviceNode(0);
                dialogs.click(form, "startBtn");
                dialogs.wait(2.5);
                dialogs.click(form, "stopBtn");
                // Each Real collection must hold as many points as its Raw collection, which fails
                // if points from the first run are kept.
                Assert.Equal(gauge.pointsCollectionPressureRaw.Count, gauge.pointsCollectionPressureReal.Count);
                Assert.Equal(gauge.pointsCollectionTemperatureRaw.Count, gauge.pointsCollectionTemperatureReal.Count);
            }
        }

        [Fact]
        public void SettingsWindowShowsTheUnitsSettingsAndApplyWritesAChangedOne()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new dialogs(DialogResult.Yes))
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                // prepareDeviceSettings is private, so dialogs.call reaches it; it builds an
                // SAUSettings from the window's controls, and compareSettingStates returning true
                // means the window shows exactly the unit's settings.
                SAUSettings shown = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.True((bool)dialogs.call(window, "compareSettingStates", shown, form.connectedSAU.DeviceSettings));
                Assert.Equal(form.connectedSAU.DeviceSettings.sampleRate, shown.sampleRate);

                ComboBox rate = dialogs.member<ComboBox>(window, "sampleRateComboBox");
                // Moving to the next item, wrapping from the last back to 0, always changes the
                // selection when the list has more than one item.
                rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                SAUSettings changed = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.False((bool)dialogs.call(window, "compareSettingStates", changed, form.connectedSAU.DeviceSettings));
                Assert.NotEqual(shown.sampleRate, changed.sampleRate);

                dialogs.click(window, "applyBtn");
                // After Apply, both the device register and the program's copy of the settings
                // hold the new rate.
                Assert.Equal(changed.sampleRate, device.Registers[d3xUnit.SAMPLE_RATE]);
                Assert.Equal(changed.sampleRate, form.connectedSAU.DeviceSettings.sampleRate);
            }
        }

        [Fact]
        public void InGermanTheSettingsWindowCaptionsItsApplyButtonAndAUnitChangeConvertsThe4To20Spans()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X_PLUS);
            // Module 1 (flag bit 3 on this generation) puts out gauge 1's pressure and temperature.
            device.Registers[d3xUnit.CONNECTED_FLAGS_1] |= 1 << 3;
            using (new dialogs())
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT, false);
                dialogs.click(form, "globalSettingsToolStripMenuItem");
                globalSettingsForm settings = dialogs.member<globalSettingsForm>(form, "myGlobalSettingsForm");
                // Index 2 is the German entry, as the test name implies; index 0, used at the end,
                // is English. The language is changed before connectBtn is clicked.
                dialogs.member<ComboBox>(settings, "languageComboBox").SelectedIndex = 2;
                dialogs.click(settings, "applyBtn");
                dialogs.click(form, "connectBtn");
                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                DataGridView channels = dialogs.member<DataGridView>(window, "selectedChannelsGrid1");
                // Column 3 of the channel grid holds a span; row 0 starts at 10000 with pressure
                // in psi.
                Assert.Equal(10000, Convert.ToDouble(channels[3, 0].Value));

                // The channel names keep the device table's English words in every language.
                dialogs.member<ComboBox>(window, "pressureUnitsComboBox").SelectedIndex = 1;
                // 10000 psi at about 6.8948 kPa per psi is about 68948 kPa, inside the asserted
                // range, so the span is converted and not just relabelled.
                Assert.InRange(Convert.ToDouble(channels[3, 0].Value), 68940, 68960);
                dialogs.member<ComboBox>(window, "temperatureUnitsComboBox").SelectedIndex = 1;
                // 302 °F is 150 °C (150 × 1.8 + 32), so the temperature span in row 1 is converted
                // too, checked to one decimal.
                Assert.Equal(302, Convert.ToDouble(channels[3, 1].Value), 1);
                // Compared against the resource string rather than a literal, so the check holds
                // for whatever text the German resource carries.
                Assert.Equal(languageResource.str_Apply, dialogs.member<Button>(window, "applyBtn").Text);

                // Back to English, which the next start reads from the settings.
                dialogs.member<ComboBox>(settings, "languageComboBox").SelectedIndex = 0;
                dialogs.click(settings, "applyBtn");
            }
        }

        [Fact]
        public void SettingsWrittenToTheFirstGenerationAreReadBackOnTheNextConnect()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new dialogs())
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                // The settings are taken from the window, then edited in code and written with
                // writeDeviceSettings, without pressing Apply.
                SAUSettings settings = (SAUSettings)dialogs.call(dialogs.settingsWindow<settingsFormD3X>(form), "prepareDeviceSettings");
                settings.unitsPressure_PSI = false;
                settings.unitsPressure_kPa = true;
                settings.unitsTemperature_Celsius = false;
                settings.unitsTemperature_Fahrenheit = true;
                settings.sampleRate = 30;
                settings.internalClock = new DateTime(2031, 7, 4, 12, 0, 0);
                // After the write, the device answers at address 7, and the reconnect below must
                // find it there.
                settings.newModbusAddress = 7;
                settings.gaugeGainList = new List<int> { 3, 3, 3, 3 };
                settings.gaugeVoltageList = new List<double> { 21.12, 20.12, 19.22, 18.39 };
                settings.fourToTwentyModule1 = true;
                settings.module1Output1ToggleValue = 3;
                settings.module1Output2ToggleValue = 4;
                settings.module1_Output1_LowSpan = 0;
                settings.module1_Output1_HighSpan = 5000;
                settings.module1_Output2_LowSpan = 20;
                settings.module1_Output2_HighSpan = 120;

                Assert.True(form.connectedSAU.writeDeviceSettings(PORT, settings));
                Assert.Equal(7, device.ModbusAddress);

                // Reconnecting rereads every setting from the device, so the asserts below check
                // what the unit stored and not the object that was written.
                dialogs.click(form, "connectBtn");
                SAUSettings read = form.connectedSAU.DeviceSettings;
                Assert.Equal(7u, form.connectedSAU.ModbusAddress);
                Assert.True(read.unitsPressure_kPa && read.unitsTemperature_Fahrenheit);
                Assert.Equal(30u, read.sampleRate);
                Assert.Equal(2031, read.internalClock.Year);
                Assert.Equal(new List<int> { 3, 3, 3, 3 }, read.gaugeGainList);
                Assert.Equal(new List<double> { 21.12, 20.12, 19.22, 18.39 }, read.gaugeVoltageList);
                Assert.True(read.fourToTwentyModule1);
                Assert.False(read.fourToTwentyModule2);
                Assert.Equal(3, read.module1Output1ToggleValue);
                Assert.Equal(5000, read.module1_Output1_HighSpan);
                Assert.Equal(120, read.module1_Output2_HighSpan);
                // Readings now come in kPa and degrees Fahrenheit.
                Assert.InRange(form.connectedSAU.mainDeviceList.getDeviceNode(0).getRealOutputSample(0), 15000, 18000);
                Assert.InRange(form.connectedSAU.mainDeviceList.getDeviceNode(0).getRealOutputSample(1), 130, 150);
            }
        }

        [Fact]
        public void SettingsOnlyTheSecondGenerationHasAreReadBackAndTwoAppliesKeepTheSpeedBytes()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X);
            using (new dialogs(DialogResult.Yes))
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                // Password, raw filter, data substitution, module 2 spans and the SCADA speed are
                // the second-generation settings under test, so this test uses MODEL_D3X.
                SAUSettings settings = (SAUSettings)dialogs.call(dialogs.settingsWindow<settingsFormD3X>(form), "prepareDeviceSettings");
                settings.enablePassword = true;
                settings.password = 77;
                settings.enableRawFilter = true;
                settings.rawPressureFilterLow = 4800000;
                settings.rawPressureFilterHigh = 5200000;
                settings.rawTemperatureFilterLow = 2800000;
                settings.rawTemperatureFilterHigh = 3200000;
                settings.enableDataSubstitute = true;
                settings.pressureSubstitute = -1.5;
                settings.temperatureSubstitute = -2.5;
                settings.numberOfSubstituedSamples = 300;
                settings.gaugeGainList = new List<int> { 1, 2, 3, 4 };
                settings.gaugeVoltageList = new List<double> { 21.12, 20.12, 19.22, 18.39 };
                settings.fourToTwentyModule2 = true;
                settings.module2Output1ToggleValue = 5;
                settings.module2Output2ToggleValue = 0;
                settings.module2_Output1_HighSpan = 7500;
                settings.scadaSpeed_Int = 19200;

                Assert.True(form.connectedSAU.writeDeviceSettings(PORT, settings));

                dialogs.click(form, "connectBtn");
                SAUSettings read = form.connectedSAU.DeviceSettings;
                Assert.True(read.enablePassword);
                Assert.Equal(77, read.password);
                Assert.True(read.enableRawFilter);
                Assert.Equal(4800000u, read.rawPressureFilterLow);
                Assert.Equal(3200000u, read.rawTemperatureFilterHigh);
                Assert.True(read.enableDataSubstitute);
                Assert.Equal(-2.5, read.temperatureSubstitute);
                Assert.Equal(300, read.numberOfSubstituedSamples);
                Assert.Equal(new List<int> { 1, 2, 3, 4 }, read.gaugeGainList);
                Assert.Equal(new List<double> { 21.12, 20.12, 19.22, 18.39 }, read.gaugeVoltageList);
                Assert.True(read.fourToTwentyModule2);
                Assert.Equal(5, read.module2Output1ToggleValue);
                Assert.Equal(7500, read.module2_Output1_HighSpan);
                Assert.Equal(19200, read.scadaSpeed_Int);

                // Two Applies on one connection keep the speed bytes the unit holds.
                ushort[] speeds = device.Registers.Skip(d3xUnit.PERIPHERAL_SPEEDS).Take(2).ToArray();
                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                ComboBox rate = dialogs.member<ComboBox>(window, "sampleRateComboBox");
                for (int apply = 0; apply < 2; apply++)
                {
                    rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                    dialogs.click(window, "applyBtn");
                    // Checked after each Apply, so both writes have reached the device before the
                    // speed registers are compared.
                    Assert.Equal(form.connectedSAU.DeviceSettings.sampleRate, device.Registers[d3xUnit.SAMPLE_RATE]);
                }
                Assert.Equal(speeds, device.Registers.Skip(d3xUnit.PERIPHERAL_SPEEDS).Take(2));
            }
        }

        [Fact]
        public void CalibrationReadFromAGaugeIsWrittenBackAndAForeignSerialIsRefused()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            // Every prompt in this test is answered No; shown.Texts records the messages shown.
            using (dialogs shown = new dialogs(DialogResult.No))
            using (new standInPort(device, PORT))
            {
                genericSAU unit = dialogs.mainWindow(PORT).connectedSAU;
                deviceNode gauge = unit.mainDeviceList.getDeviceNode(0);
                uint calibrationType = 0;
                calibrationObject calibration = new calibrationObject();
                // Reads gauge 0's calibration from the unit into calibration; calibrationType is
                // passed by ref for the reader to fill.
                Assert.True(unit.readCalibrationFiles_PT(PORT, gauge, ref calibrationType, ref calibration));
                coefficientObject_PT pressure = calibration.toolPolyCal.PressureCoefficients.deepCopy();
                coefficientObject_PT temperature = calibration.toolPolyCal.TemperatureCoefficients.deepCopy();
                Assert.Equal("04101", pressure.serialNumber);
                Assert.Equal(0.001, pressure.MT);

                // A zero offset of 100 psi moves every later reading by 100 psi.
                Assert.True(unit.sampleAllgauges(PORT));
                double before = gauge.getRealOutputSample(0);
                pressure.zero = 100;
                Assert.True(unit.writeCalibrationFiles_PT(PORT, gauge, pressure, temperature));
                Assert.True(unit.sampleAllgauges(PORT));
                // The tolerance of 10 leaves room for the reading itself to move between the two
                // samples.
                Assert.InRange(gauge.getRealOutputSample(0) - before, 90, 110);
                // The node's own coefficients also hold the new zero after the write.
                Assert.Equal(100, gauge.calibrationInfo.toolPolyCal.PressureCoefficients.zero);

                // Another gauge's calibration needs the user's consent, which is declined here.
                ushort[] registers = (ushort[])device.Registers.Clone();
                pressure.serialNumber = "04999";
                temperature.serialNumber = "04999";
                // The serial no longer matches gauge 0, so the write asks first; answered No, it
                // returns false.
                Assert.False(unit.writeCalibrationFiles_PT(PORT, gauge, pressure, temperature));
                // Exactly one message was shown in the whole test, so the earlier write with the
                // gauge's own serial asked nothing.
                Assert.Single(shown.Texts);
                // The 512 registers from CALIBRATIONS are unchanged, so the refused write sent
                // nothing.
                Assert.Equal(registers.Skip(d3xUnit.CALIBRATIONS).Take(512), device.Registers.Skip(d3xUnit.CALIBRATIONS).Take(512));
            }
        }

        [Fact]
        public void RenamingAGaugeInTheGridStoresTheNameAndErrorCountersAreNotResetOnAD3X()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X);
            using (new dialogs())
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                deviceNode gauge = form.connectedSAU.mainDeviceList.getDeviceNode(2);
                DataGridView grid = dialogs.member<DataGridView>(form, "PressureTemperatureLogGrid");
                Assert.Equal(gauge.DisplaySerialNumber, grid[0, 2].Value);
                grid[1, 2].Value = "LINER";
                // The handler is called directly for column 1, row 2, as the grid would call it
                // when an edit ends.
                dialogs.call(form, "PressureTemperatureLogGrid_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 2));
                Assert.Equal("LINER", gauge.symbolicName);
                // The name is stored two characters per register, high byte first: "LI" is 0x4C49
                // at NAMES + 8.
                Assert.Equal((ushort)(('L' << 8) | 'I'), device.Registers[d3xUnit.NAMES + 8]);

                // Only the D3X-T resets error counters: nothing is sent to a D3X.
                ushort[] registers = (ushort[])device.Registers.Clone();
                Assert.True(form.connectedSAU.resetErrorCounters(PORT));
                // resetErrorCounters still returns true on a D3X while leaving every register as
                // it was.
                Assert.Equal(registers, device.Registers);
            }
        }

        [Fact]
        public void FirstGenerationDefaultsAndModuleDetectionFinishOnTheResetDetectionSends()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new dialogs())
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                // Changed after connecting, so reading 10 later shows that the defaults were
                // applied.
                device.Registers[d3xUnit.SAMPLE_RATE] = 45;

                Assert.True(form.connectedSAU.factoryReset(PORT));
                // After factoryReset the defaults-on-reboot coil is set; once detectModules has
                // been sent, the rate is back to 10 and both coils are clear.
                Assert.True(device.Coils[d3xUnit.COIL_DEFAULTS_ON_REBOOT]);
                Assert.True(form.connectedSAU.detectModules(PORT));

                Assert.Equal(10, device.Registers[d3xUnit.SAMPLE_RATE]);
                Assert.False(device.Coils[d3xUnit.COIL_DEFAULTS_ON_REBOOT] || device.Coils[d3xUnit.COIL_DETECT_MODULES]);
                dialogs.click(form, "connectBtn");
                // After reconnecting, both 4-20 modules are reported as present.
                Assert.True(form.connectedSAU.DeviceSettings.fourToTwentyModule1 && form.connectedSAU.DeviceSettings.fourToTwentyModule2);
                Assert.Equal(10u, form.connectedSAU.DeviceSettings.sampleRate);
            }
        }

        [Fact]
        public void TheSettingsWindowsFactoryResetAndModuleDetectionDisconnectAndDetectionRefusesWhileBusy()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X_PLUS);
            using (dialogs shown = new dialogs(DialogResult.Yes))
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                // Made non-default so that the reset's effect can be seen.
                device.Registers[d3xUnit.SAMPLE_RATE] = 45;
                device.Coils[d3xUnit.COIL_KPA] = true;

                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                // Answered No, the reset sends nothing and leaves the main window usable.
                shown.Answer = DialogResult.No;
                dialogs.click(window, "factoryDefaultsBtn");
                Assert.Equal(45, device.Registers[d3xUnit.SAMPLE_RATE]);
                Assert.True(dialogs.member<Control>(form, "connectBtn").Enabled && dialogs.member<Control>(form, "sampleBtn").Enabled);

                shown.Answer = DialogResult.Yes;
                dialogs.click(window, "factoryDefaultsBtn");
                Assert.Equal(10, device.Registers[d3xUnit.SAMPLE_RATE]);
                Assert.False(device.Coils[d3xUnit.COIL_KPA]);
                // A confirmed reset from the settings window also leaves the main window
                // disconnected.
                Assert.False(form.deviceConnected);

                dialogs.click(form, "connectBtn");
                // The SAU object is kept so it can still be called after detection disconnects the
                // main window.
                genericSAU unit = form.connectedSAU;
                dialogs.click(dialogs.settingsWindow<settingsFormD3X>(form), "detectModulesBtn");
                Assert.False(form.deviceConnected);
                // Calling detectModules again right away is refused, and the last message shown
                // contains str_DetectModulesWarningMessage1.
                Assert.False(unit.detectModules(PORT));
                Assert.Contains(deviceLanguageResource.str_DetectModulesWarningMessage1, shown.Texts.Last());
            }
        }

        [Fact]
        public void BackupWritesTheWindowsSettingsAndTheCalibrationsAndImportShowsThemAgain()
        {
            // The backup folder and the settings file path are handed to dialogs; export is
            // expected to write into that folder.
            string folder = Path.Combine(dialogs.temporaryFolder(), "backup");
            using (new dialogs(DialogResult.Yes, folder, Path.Combine(folder, "DX02318.xml")))
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_D3X), PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                settingsFormD3X window = dialogs.settingsWindow<settingsFormD3X>(form);
                ComboBox rate = dialogs.member<ComboBox>(window, "sampleRateComboBox");
                NumericUpDown password = dialogs.member<NumericUpDown>(window, "passwordEdit");
                rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                password.Value = 12;
                // Values at export time, kept for comparison after import.
                SAUSettings exported = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");

                dialogs.click(window, "exportBtn");
                string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(Path.GetFileName).ToArray();
                Assert.Contains("DX02318.xml", files);
                Assert.Contains("DX02318.txt", files);
                // One coefficient file pair per gauge: three gauges give three .cff and three .cft
                // files.
                Assert.Equal(3, files.Count(name => name.EndsWith(".cff")));
                Assert.Equal(3, files.Count(name => name.EndsWith(".cft")));

                // Both controls are changed after export so that import has something to restore.
                rate.SelectedIndex = (rate.SelectedIndex + 1) % rate.Items.Count;
                password.Value = 0;
                dialogs.click(window, "importBtn");
                SAUSettings imported = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.Equal(exported.sampleRate, imported.sampleRate);
                Assert.Equal(12, imported.password);
                Assert.Equal(exported.gaugeVoltageList, imported.gaugeVoltageList);
            }
        }

        [Fact]
        public void NoReplyABadChecksumAndAModbusExceptionFailIdentificationAndTheExceptionIsNotRetried()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new standInPort(device, PORT))
            {
                // Each fault gives its own debug text: silence reports no response, and a bad CRC
                // reports a checksum failure.
                device.ReplyFault = d3xUnit.replyFault.Silent;
                Assert.Contains("[No Response]", failedIdentification());
                device.ReplyFault = d3xUnit.replyFault.BadCrc;
                Assert.Contains("[Checksum Failure]", failedIdentification());
                device.ReplyFault = d3xUnit.replyFault.Exception;
                List<string> debugText = failedIdentification();
                Assert.Contains("Modbus Exception 04: Slave Device Failure", debugText);
                // A Modbus exception is a reply, so no debug line starting with "Retry" may
                // appear.
                Assert.DoesNotContain(debugText, text => text.StartsWith("Retry"));
            }

            // Rate detection: noise heard at the first rate does not spoil the reply at the next.
            using (new standInPort(new noisyAtFirst(), PORT))
            {
                // The callbacks do nothing; port and baudRate are ref, so the probe reports what
                // it found, and starting baudRate at 1 leaves 115200 to come from the detection.
                genericSAU probe = new genericSAU(text => { }, (text, type) => { }, (text, type) => false, (text, color, progress) => { }, () => { }, 0, 0);
                int port = PORT, baudRate = 1;
                Assert.True(probe.identifyConnectedDevice(false, ref port, ref baudRate, 250));
                Assert.Equal(115200, baudRate);
            }
        }

        /// <summary>
        /// A unit first heard at a wrong rate: its first reply arrives as noise.
        /// </summary>
        private sealed class noisyAtFirst : d3xUnit
        {
            private bool heard;

            public noisyAtFirst() : base(MODEL_GEN1) { }

            /// <summary>
            /// The real reply is built even when it is dropped, so the device handles the frame the
            /// same way both times; only the first reply is replaced by the three fixed bytes.
            /// </summary>
            protected override byte[] handle(byte[] frame)
            {
                byte[] reply = base.handle(frame);
                if (heard)
                {
                    return reply;
                }
                heard = true;
                return new byte[] { 0xF8, 0x80, 0x00 };
            }
        }

        /// <summary>
        /// Builds a probe whose first callback collects its debug lines, requires identification at
        /// 9600 with a timeout of 250 to fail, and returns the lines for the caller to search.
        /// </summary>
        private static List<string> failedIdentification()
        {
            List<string> debugText = new List<string>();
            genericSAU probe = new genericSAU(debugText.Add, (text, type) => { }, (text, type) => false, (text, color, progress) => { }, () => { }, 1, 0);
            int port = PORT, baudRate = 9600;
            Assert.False(probe.identifyConnectedDevice(false, ref port, ref baudRate, 250));
            return debugText;
        }

        [Fact]
        public void ASampleIsRefusedWhenTheUnitNoLongerMatchesTheDeviceConnected()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (dialogs shown = new dialogs())
            using (new standInPort(device, PORT))
            {
                mainForm form = dialogs.mainWindow(PORT);
                double raw = form.connectedSAU.mainDeviceList.getDeviceNode(0).getRawOutputSample(0);
                // The high byte holds DEVICE_ID and the low byte the model, so switching to
                // MODEL_D3X makes the unit report a different model than the one connected.
                device.Registers[d3xUnit.ID_AND_MODEL] = (d3xUnit.DEVICE_ID << 8) | d3xUnit.MODEL_D3X;

                dialogs.click(form, "sampleBtn");
                // Exactly one message is shown, and the raw sample stays as it was, so the refused
                // sample changed no data.
                Assert.Contains(deviceLanguageResource.str_deviceInfoDoesNotMatch, shown.Texts.Single());
                Assert.Equal(raw, form.connectedSAU.mainDeviceList.getDeviceNode(0).getRawOutputSample(0));
            }
        }
    }
}
