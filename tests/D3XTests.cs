using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Talrafen.Device_Classes;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// The main-window, gauge and settings jobs on D3X units of both generations, through the
    /// program's own classes against the D3X stand-in.
    /// </summary>
    public class D3XTests
    {
        private const int PORT = 11;

        private readonly List<string> debugText = new List<string>();
        private readonly List<string> messages = new List<string>();
        private readonly List<string> prompts = new List<string>();
        private bool promptAnswer = false;

        private genericSAU identify(int port, int retries = 1)
        {
            genericSAU probe = new genericSAU(debugText.Add, (text, type) => messages.Add(text), (text, type) => { prompts.Add(text); return promptAnswer; }, (text, color, progress) => { }, () => { }, retries, 0);
            int baudRate = 1;
            Assert.True(probe.identifyConnectedDevice(false, ref port, ref baudRate, 250));
            return probe;
        }

        /// <summary>
        /// Identifies the unit and connects the class mainForm.connect picks for its model.
        /// </summary>
        private genericSAU connect(int port)
        {
            genericSAU probe = identify(port);
            Assert.Equal(0xC0u, probe.DeviceID);
            genericSAU unit;
            if (probe.ModelNumber_Int == 0x01)
            {
                unit = new D3X_SAU_Gen1(debugText.Add, (text, type) => messages.Add(text), (text, type) => { prompts.Add(text); return promptAnswer; }, (text, color, progress) => { }, () => { }, 1, 0, 9600, probe.DeviceID, probe.ModelNumber_Int, probe.ModbusAddress);
            }
            else
            {
                unit = new D3X_SAU_Gen2(debugText.Add, (text, type) => messages.Add(text), (text, type) => { prompts.Add(text); return promptAnswer; }, (text, color, progress) => { }, () => { }, 1, 0, 9600, probe.DeviceID, probe.ModelNumber_Int, probe.ModbusAddress);
            }
            Assert.True(unit.connect(port));
            return unit;
        }

        /// <summary>
        /// A copy of the unit's settings to change, made as the settings window makes it.
        /// </summary>
        private static SAUSettings copyOf(genericSAU unit)
        {
            SAUSettings copy = new SAUSettings(unit.MaximumInternalGauges);
            foreach (FieldInfo field in typeof(SAUSettings).GetFields())
            {
                field.SetValue(copy, field.GetValue(unit.DeviceSettings));
            }
            copy.gaugeGainList = new List<int>(unit.DeviceSettings.gaugeGainList);
            copy.gaugeVoltageList = new List<double>(unit.DeviceSettings.gaugeVoltageList);
            return copy;
        }

        private static string temporaryFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talrafen-d3x-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Theory]
        [InlineData(d3xUnit.MODEL_GEN1, "DX01207", 2014)]
        [InlineData(d3xUnit.MODEL_D3X_PLUS, "DX02318", 2017)]
        public void ConnectReadsDeviceGaugesNamesCalibrationsAndClock(byte model, string serial, int firmwareYear)
        {
            d3xUnit device = new d3xUnit(model);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);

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
                Assert.InRange((unit.DeviceSettings.internalClock - device.Clock).TotalSeconds, -3, 3);
                // Connecting turns recording on.
                Assert.True(device.Coils[d3xUnit.COIL_RECORD]);
            }
        }

        [Fact]
        public void SamplesGiveCalibratedReadingsAndFreshRawCounts()
        {
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_GEN1), PORT))
            {
                genericSAU unit = connect(PORT);
                deviceNode gauge = unit.mainDeviceList.getDeviceNode(0);

                Assert.True(unit.sampleAllgauges(PORT));
                double raw = gauge.getRawOutputSample(0);
                Assert.True(unit.sampleAllgauges(PORT));

                Assert.NotEqual(raw, gauge.getRawOutputSample(0));
                Assert.Equal(0u, gauge.getRepeatedRawSampleCount(0));
                Assert.InRange(gauge.getRealOutputSample(0), 2300, 2500);
                Assert.InRange(gauge.getRealOutputSample(1), 55, 65);
                // The program's own calibration gives the same reading from the raw counts.
                double pressure = 0, temperature = 0;
                gauge.calibrationInfo.toolPolyCal.calculate(gauge.getRawOutputSample(0), gauge.getRawOutputSample(1), ref pressure, ref temperature);
                Assert.InRange(pressure - gauge.getRealOutputSample(0), -0.5, 0.5);
            }
        }

        [Fact]
        public void LoggingToOneFileWritesARowPerSampleUntilStopped()
        {
            string folder = temporaryFolder();
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_D3X), PORT))
            {
                genericSAU unit = connect(PORT);
                string real = Path.Combine(folder, "run.csv");
                string raw = Path.Combine(folder, "run_Raw.csv");

                Assert.True(unit.beginDataLogging_singleFile(PORT, 300, real, raw, new dataFileSettings(2, 0)));
                Thread.Sleep(1500);
                unit.endDataLogging();

                string[] rows = File.ReadAllLines(real).Where(line => line.Contains("2") && line.Contains(",")).ToArray();
                Assert.True(rows.Length >= 3, string.Join("\n", File.ReadAllLines(real)));
                Assert.Contains("PT04101", File.ReadAllText(raw));
                int written = File.ReadAllLines(real).Length;
                Thread.Sleep(700);
                Assert.Equal(written, File.ReadAllLines(real).Length);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsWrittenToTheFirstGenerationAreReadBackOnTheNextConnect()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);
                SAUSettings settings = copyOf(unit);
                settings.unitsPressure_PSI = false;
                settings.unitsPressure_kPa = true;
                settings.unitsTemperature_Celsius = false;
                settings.unitsTemperature_Fahrenheit = true;
                settings.sampleRate = 30;
                settings.internalClock = new DateTime(2031, 7, 4, 12, 0, 0);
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

                Assert.True(unit.writeDeviceSettings(PORT, settings));
                Assert.Equal(7, device.ModbusAddress);

                unit = connect(PORT);
                SAUSettings read = unit.DeviceSettings;
                Assert.Equal(7u, unit.ModbusAddress);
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
                Assert.InRange(unit.mainDeviceList.getDeviceNode(0).getRealOutputSample(0), 15000, 18000);
                Assert.InRange(unit.mainDeviceList.getDeviceNode(0).getRealOutputSample(1), 130, 150);
            }
        }

        [Fact]
        public void SettingsOnlyTheSecondGenerationHasAreReadBackOnTheNextConnect()
        {
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_D3X), PORT))
            {
                genericSAU unit = connect(PORT);
                SAUSettings settings = copyOf(unit);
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

                Assert.True(unit.writeDeviceSettings(PORT, settings));

                SAUSettings read = connect(PORT).DeviceSettings;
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
            }
        }

        [Fact]
        public void CalibrationReadFromAGaugeIsWrittenBackAndAForeignSerialIsRefused()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);
                deviceNode gauge = unit.mainDeviceList.getDeviceNode(0);
                uint calibrationType = 0;
                calibrationObject calibration = new calibrationObject();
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
                Assert.InRange(gauge.getRealOutputSample(0) - before, 90, 110);
                Assert.Equal(100, gauge.calibrationInfo.toolPolyCal.PressureCoefficients.zero);

                // Another gauge's calibration needs the user's consent, which is declined here.
                ushort[] registers = (ushort[])device.Registers.Clone();
                pressure.serialNumber = "04999";
                temperature.serialNumber = "04999";
                Assert.False(unit.writeCalibrationFiles_PT(PORT, gauge, pressure, temperature));
                Assert.Single(prompts);
                Assert.Equal(registers.Skip(d3xUnit.CALIBRATIONS).Take(512), device.Registers.Skip(d3xUnit.CALIBRATIONS).Take(512));
            }
        }

        [Fact]
        public void RenamingAGaugeStoresTheNameAndErrorCountersAreNotResetOnAD3X()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);
                deviceNode gauge = unit.mainDeviceList.getDeviceNode(2);
                Assert.True(unit.writeSymbolicGaugeName(PORT, gauge, "LINER"));
                Assert.Equal("LINER", gauge.symbolicName);
                Assert.Equal((ushort)(('L' << 8) | 'I'), device.Registers[d3xUnit.NAMES + 8]);

                // Only the D3X-T resets error counters: nothing is sent to a D3X.
                ushort[] registers = (ushort[])device.Registers.Clone();
                debugText.Clear();
                Assert.True(unit.resetErrorCounters(PORT));
                Assert.Empty(debugText);
                Assert.Equal(registers, device.Registers);
            }
        }

        [Fact]
        public void FirstGenerationDefaultsAndModuleDetectionFinishOnTheResetDetectionSends()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);
                SAUSettings settings = copyOf(unit);
                settings.sampleRate = 45;
                Assert.True(unit.writeDeviceSettings(PORT, settings));

                Assert.True(unit.factoryReset(PORT));
                Assert.True(device.Coils[d3xUnit.COIL_DEFAULTS_ON_REBOOT]);
                Assert.True(unit.detectModules(PORT));

                Assert.Equal(10, device.Registers[d3xUnit.SAMPLE_RATE]);
                Assert.False(device.Coils[d3xUnit.COIL_DEFAULTS_ON_REBOOT] || device.Coils[d3xUnit.COIL_DETECT_MODULES]);
                SAUSettings read = connect(PORT).DeviceSettings;
                Assert.True(read.fourToTwentyModule1 && read.fourToTwentyModule2);
                Assert.Equal(10u, read.sampleRate);
            }
        }

        [Fact]
        public void SecondGenerationFactoryResetRestoresDefaultsAndDetectionRefusesWhileBusy()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X_PLUS);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);
                device.Registers[d3xUnit.SAMPLE_RATE] = 45;
                device.Coils[d3xUnit.COIL_KPA] = true;

                Assert.True(unit.factoryReset(PORT));
                Assert.Equal(10, device.Registers[d3xUnit.SAMPLE_RATE]);
                Assert.False(device.Coils[d3xUnit.COIL_KPA]);

                Assert.True(unit.detectModules(PORT));
                Assert.False(unit.detectModules(PORT));
                Assert.Equal(deviceLanguageResource.str_DetectModulesWarningMessage1, messages.Last().Split('\r')[0]);
            }
        }

        [Fact]
        public void BackupWritesSettingsAndCalibrationsThatImportReadsBack()
        {
            string folder = temporaryFolder();
            using (new standInPort(new d3xUnit(d3xUnit.MODEL_D3X), PORT))
            {
                genericSAU unit = connect(PORT);
                SAUSettings settings = copyOf(unit);
                settings.sampleRate = 25;
                settings.password = 12;
                settings.gaugeVoltageList = new List<double> { 21.12, 20.12, 19.22, 18.39 };

                Assert.True(unit.backupSAUInformation(folder, unit.DeviceSerialNumber_string, settings, "test"));

                string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(name => name).ToArray();
                Assert.Contains("DX02318.xml", files);
                Assert.Contains("DX02318.txt", files);
                Assert.Equal(3, files.Count(name => name.EndsWith(".cff")));
                Assert.Equal(3, files.Count(name => name.EndsWith(".cft")));

                // The settings window imports into a new settings object.
                SAUSettings imported = new SAUSettings(unit.MaximumInternalGauges);
                Assert.True(unit.importSettingsFromFile_XML(Path.Combine(folder, "DX02318.xml"), ref imported));
                Assert.Equal(25u, imported.sampleRate);
                Assert.Equal(12, imported.password);
                Assert.Equal(settings.gaugeVoltageList, imported.gaugeVoltageList);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void NoReplyFailsIdentification()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            device.ReplyFault = d3xUnit.replyFault.Silent;
            using (new standInPort(device, PORT))
            {
                genericSAU probe = new genericSAU(debugText.Add, (text, type) => { }, (text, type) => false, (text, color, progress) => { }, () => { }, 0, 0);
                int port = PORT, baudRate = 1;
                Assert.False(probe.identifyConnectedDevice(false, ref port, ref baudRate, 250));
                Assert.Contains("[No Response]", debugText);
            }
        }

        [Fact]
        public void AReplyWithABadChecksumIsNotTaken()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            device.ReplyFault = d3xUnit.replyFault.BadCrc;
            using (new standInPort(device, PORT))
            {
                genericSAU probe = new genericSAU(debugText.Add, (text, type) => { }, (text, type) => false, (text, color, progress) => { }, () => { }, 0, 0);
                int port = PORT, baudRate = 1;
                Assert.False(probe.identifyConnectedDevice(false, ref port, ref baudRate, 250));
                Assert.Contains("[Checksum Failure]", debugText);
            }
        }

        [Fact]
        public void AModbusExceptionIsReportedAndNotRetried()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            device.ReplyFault = d3xUnit.replyFault.Exception;
            using (new standInPort(device, PORT))
            {
                genericSAU probe = new genericSAU(debugText.Add, (text, type) => { }, (text, type) => false, (text, color, progress) => { }, () => { }, 3, 0);
                int port = PORT, baudRate = 9600;
                Assert.False(probe.identifyConnectedDevice(false, ref port, ref baudRate, 250));
                Assert.Contains("Modbus Exception 04: Slave Device Failure", debugText);
                Assert.DoesNotContain(debugText, text => text.StartsWith("Retry"));
            }
        }

        [Fact]
        public void ASampleIsRefusedWhenTheUnitNoLongerMatchesTheDeviceConnected()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            using (new standInPort(device, PORT))
            {
                genericSAU unit = connect(PORT);
                double raw = unit.mainDeviceList.getDeviceNode(0).getRawOutputSample(0);
                device.Registers[d3xUnit.ID_AND_MODEL] = (d3xUnit.DEVICE_ID << 8) | d3xUnit.MODEL_D3X;

                Assert.True(unit.sampleAllgauges(PORT));
                Assert.Contains(deviceLanguageResource.str_deviceInfoDoesNotMatch, messages.Single());
                Assert.Equal(raw, unit.mainDeviceList.getDeviceNode(0).getRawOutputSample(0));
            }
        }
    }
}
