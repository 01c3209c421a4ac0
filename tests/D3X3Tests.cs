using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talrafen.Device_Classes;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// A unit as the program joins it in mainForm.connect: a generic object identifies it, the class
    /// for its ID and model connects. Keeps the message boxes the device classes ask for.
    /// </summary>
    internal sealed class unitSession
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<int> MessageLevels = new List<int>();
        public int LoggingEnded;
        public genericSAU SAU;
        public int Port;

        public static unitSession connect(int port)
        {
            unitSession session = new unitSession();
            session.Port = port;
            genericSAU generic = new genericSAU(session.debug, session.message, session.prompt, session.toolStrip, session.ended, 1, 0);
            int baud = 1;
            Assert.True(generic.identifyConnectedDevice(false, ref session.Port, ref baud, 250));
            if (generic.DeviceID == 0xC0 && generic.ModelNumber_Int == 0x49)
            {
                session.SAU = new D3X_SAU_Gen3(session.debug, session.message, session.prompt, session.toolStrip, session.ended, 1, 0, baud, generic.DeviceID, generic.ModelNumber_Int, generic.ModbusAddress);
            }
            else if (generic.DeviceID == 0xC5)
            {
                session.SAU = new D3XT_SAU_Gen1(session.debug, session.message, session.prompt, session.toolStrip, session.ended, 1, 0, baud, generic.DeviceID, generic.ModelNumber_Int, generic.ModbusAddress);
            }
            Assert.NotNull(session.SAU);
            Assert.True(session.SAU.connect(session.Port));
            return session;
        }

        public void debug(string text)
        {
        }

        public void message(string text, int level)
        {
            Messages.Add(text);
            MessageLevels.Add(level);
        }

        public bool prompt(string text, int level)
        {
            Messages.Add(text);
            return true;
        }

        public void toolStrip(string text, int color, int progress)
        {
        }

        public void ended()
        {
            LoggingEnded++;
        }

        public deviceNode gauge(int gaugeIndex)
        {
            for (int i = 0; i < SAU.mainDeviceList.ListSize; i++)
            {
                if (SAU.mainDeviceList.getDeviceNode(i).GaugeIndex == gaugeIndex)
                {
                    return SAU.mainDeviceList.getDeviceNode(i);
                }
            }
            return null;
        }

        public static string temporaryFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "talrafen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// The D3X Gen3 jobs against the Gen3 stand-in, through the program's own classes.
    /// </summary>
    public class D3X3Tests
    {
        [Fact]
        public void ConnectFindsBothGaugesWithMatchingCalibrationsAndASampleFollowsTheUnitsCalibration()
        {
            d3x3Unit unit = new d3x3Unit();
            using (new standInPort(unit, 21))
            {
                unitSession session = unitSession.connect(21);
                Assert.IsType<D3X_SAU_Gen3>(session.SAU);
                Assert.Equal(2, session.SAU.mainDeviceList.ListSize);
                deviceNode pressure = session.gauge(1);
                deviceNode vibration = session.gauge(2);
                Assert.Equal(21345u, pressure.serialNumber);
                Assert.True(pressure.statusOK, string.Join("; ", pressure.errorConditionsList));
                Assert.True(vibration.statusOK, string.Join("; ", vibration.errorConditionsList));
                Assert.Equal(4u, vibration.SensorTypeEnumeration);
                Assert.Equal("DX30123", session.SAU.DeviceSerialNumber_string);

                Assert.True(session.SAU.sampleAllgauges(21));
                // Raw counts around 8001500 give (8001500 - 8000000) * 0.01 = 15 -> 14.7 + 100 * 15 psi.
                double psi = pressure.getRealOutputSample(0);
                Assert.InRange(psi, 1514.7 - 60, 1514.7 + 60);
                Assert.InRange(pressure.getRealOutputSample(1), 24.5, 25.5);
                Assert.InRange(vibration.getRealOutputSample(2), 0.98, 1.02);
                double firstRaw = pressure.getRawOutputSample(0);
                Thread.Sleep(300);
                Assert.True(session.SAU.sampleAllgauges(21));
                Assert.NotEqual(firstRaw, pressure.getRawOutputSample(0));
            }
        }

        [Fact]
        public void LoggingWritesARowPerPeriodToTheRealAndRawFilesUntilStopped()
        {
            d3x3Unit unit = new d3x3Unit();
            string folder = unitSession.temporaryFolder();
            using (new standInPort(unit, 22))
            {
                unitSession session = unitSession.connect(22);
                dataFileSettings settings = new dataFileSettings(2, 0);
                settings.startTime = DateTime.Now;
                string real = Path.Combine(folder, "log_Real.csv");
                string raw = Path.Combine(folder, "log_Raw.csv");
                Assert.True(session.SAU.beginDataLogging_singleFile(22, 400, real, raw, settings));
                DateTime until = DateTime.Now.AddSeconds(2);
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                session.SAU.endDataLogging();

                string[] realRows = File.ReadAllLines(real).Where(line => line.Contains(",") && char.IsDigit(line.Trim()[0])).ToArray();
                string[] rawRows = File.ReadAllLines(raw).Where(line => line.Contains(",") && char.IsDigit(line.Trim()[0])).ToArray();
                Assert.InRange(realRows.Length, 3, 7);
                Assert.InRange(rawRows.Length, 3, 7);
                Assert.True(rawRows.Distinct().Count() == rawRows.Length);
                Assert.Equal(0, session.LoggingEnded);
            }
        }

        [Fact]
        public void RenamingAGaugeStoresTheNameInTheUnitAndTheNextConnectReadsIt()
        {
            d3x3Unit unit = new d3x3Unit();
            using (new standInPort(unit, 23))
            {
                unitSession session = unitSession.connect(23);
                Assert.True(session.SAU.writeSymbolicGaugeName(23, session.gauge(2), "UPPER"));
                Assert.Equal("UPPER   ", unit.gaugeName(2));
                Assert.Equal("UPPER", session.gauge(2).symbolicName);

                unitSession again = unitSession.connect(23);
                Assert.Equal("UPPER", again.gauge(2).symbolicName);
                Assert.Equal("", again.gauge(1).symbolicName);
            }
        }

        [Fact]
        public void PressureTemperatureCalibrationExportedToFilesAndImportedChangedChangesTheUnitsReadings()
        {
            d3x3Unit unit = new d3x3Unit();
            string folder = unitSession.temporaryFolder();
            using (new standInPort(unit, 24))
            {
                unitSession session = unitSession.connect(24);
                deviceNode node = session.gauge(1);
                uint type = 0;
                calibrationObject exported = new calibrationObject();
                Assert.True(session.SAU.readCalibrationFiles_PT(24, node, ref type, ref exported));
                string cff = Path.Combine(folder, node.DisplaySerialNumber + ".cff");
                string cft = Path.Combine(folder, node.DisplaySerialNumber + ".cft");
                session.SAU.saveCoefficientsToFile_PT(cff, exported.toolPolyCal.PressureCoefficients, false, true);
                session.SAU.saveCoefficientsToFile_PT(cft, exported.toolPolyCal.TemperatureCoefficients, false, true);

                // The file's zero offset goes from 0 to 100 psi, as a user editing the .cff would.
                string[] lines = File.ReadAllLines(cff);
                int zeroLine = 11 + 12 + 1;
                Assert.Equal("0", lines[zeroLine]);
                lines[zeroLine] = "100";
                File.WriteAllLines(cff, lines);

                bool cffOk = false, cftOk = false;
                polyCal imported = new polyCal(cff, cft, ref cffOk, ref cftOk);
                Assert.True(cffOk && cftOk);
                Assert.True(session.SAU.sampleAllgauges(24));
                double before = node.getRealOutputSample(0);
                Assert.True(session.SAU.writeCalibrationFiles_PT(24, node, imported.PressureCoefficients, imported.TemperatureCoefficients));
                Assert.True(node.statusOK, string.Join("; ", node.errorConditionsList));
                Assert.True(session.SAU.sampleAllgauges(24));
                Assert.InRange(node.getRealOutputSample(0) - before, 60, 140);
            }
        }

        [Fact]
        public void VibrationCalibrationExportedToThreeAxisFilesImportsBackUnchanged()
        {
            d3x3Unit unit = new d3x3Unit();
            string folder = unitSession.temporaryFolder();
            using (new standInPort(unit, 25))
            {
                unitSession session = unitSession.connect(25);
                deviceNode node = session.gauge(2);
                calibrationObject exported = new calibrationObject();
                Assert.True(session.SAU.readCalibrationFiles_V(25, node, ref exported));
                string[] files = new[] { "X", "Y", "Z" }.Select(axis => Path.Combine(folder, node.DisplaySerialNumber + "_" + axis + "-axis.cfv")).ToArray();
                session.SAU.saveCoefficientsToFile_V(files[0], exported.toolPolyCal_VibrationX.VibrationCoefficients, false, true);
                session.SAU.saveCoefficientsToFile_V(files[1], exported.toolPolyCal_VibrationY.VibrationCoefficients, false, true);
                session.SAU.saveCoefficientsToFile_V(files[2], exported.toolPolyCal_VibrationZ.VibrationCoefficients, false, true);

                int calibration = d3x3Unit.calibrationAddress(2, 1);
                ushort[] before = new ushort[d3x3Unit.CALIBRATION_SIZE];
                Array.Copy(unit.Registers, calibration, before, 0, before.Length);
                Array.Clear(unit.Registers, calibration + 20, 100);

                bool xOk = false, yOk = false, zOk = false;
                polyCal_Vibration x = new polyCal_Vibration(files[0], ref xOk);
                polyCal_Vibration y = new polyCal_Vibration(files[1], ref yOk);
                polyCal_Vibration z = new polyCal_Vibration(files[2], ref zOk);
                Assert.True(xOk && yOk && zOk);
                Assert.True(session.SAU.writeCalibrationFiles_V(25, node, x.VibrationCoefficients, y.VibrationCoefficients, z.VibrationCoefficients));
                Assert.True(node.statusOK, string.Join("; ", node.errorConditionsList));
                // Everything but the update date (registers 2 and 3 hold the dates) comes back.
                for (int i = 4; i < d3x3Unit.CALIBRATION_SIZE; i++)
                {
                    Assert.Equal(before[i], unit.Registers[calibration + i]);
                }
            }
        }

        [Fact]
        public void ApplyingSettingsChangesUnitsSampleRateNamesOfFlagsAndTheUnitsClock()
        {
            d3x3Unit unit = new d3x3Unit();
            using (new standInPort(unit, 26))
            {
                unitSession session = unitSession.connect(26);
                SAUSettings settings = session.SAU.DeviceSettings;
                settings.unitsPressure_Bar = false;
                settings.unitsPressure_PSI = false;
                settings.unitsPressure_kPa = true;
                settings.unitsTemperature_Celsius = false;
                settings.unitsTemperature_Fahrenheit = true;
                settings.sampleRate = 5;
                settings.internalClock = DateTime.Now.AddHours(-3);
                settings.enableRawFilter = true;
                settings.rawPressureFilterHigh = 9000000;
                Assert.True(session.SAU.writeDeviceSettings(26, settings));

                Assert.Equal(5, unit.Registers[137]);
                Assert.Equal(9000000u, (uint)((unit.Registers[144] << 16) | unit.Registers[145]));
                Assert.InRange((unit.Clock - DateTime.Now.AddHours(-3)).TotalSeconds, -5, 5);
                Assert.True(session.SAU.sampleAllgauges(26));
                Assert.InRange(session.gauge(1).getRealOutputSample(0), 1454.7 * 6.8947, 1574.7 * 6.8947);
                Assert.InRange(session.gauge(1).getRealOutputSample(1), 76, 78);

                unitSession again = unitSession.connect(26);
                Assert.True(again.SAU.DeviceSettings.unitsPressure_kPa);
                Assert.True(again.SAU.DeviceSettings.unitsTemperature_Fahrenheit);
                Assert.Equal(5u, again.SAU.DeviceSettings.sampleRate);
            }
        }

        [Fact]
        public void FactoryResetRestoresTheFactorySettingsButKeepsSerialAndCalibrations()
        {
            d3x3Unit unit = new d3x3Unit();
            using (new standInPort(unit, 27))
            {
                unitSession session = unitSession.connect(27);
                Assert.True(session.SAU.writeSymbolicGaugeName(27, session.gauge(1), "LOWER"));
                unit.Registers[137] = 60;
                Assert.True(session.SAU.factoryReset(27));
                Assert.Equal(2, session.MessageLevels.Last());

                Assert.Equal(1, unit.Registers[137]);
                Assert.Equal("        ", unit.gaugeName(1));
                unitSession again = unitSession.connect(27);
                Assert.Equal("DX30123", again.SAU.DeviceSerialNumber_string);
                Assert.True(again.gauge(1).statusOK);
            }
        }

        [Fact]
        public void DetectModulesStartsAScanAndASecondRequestDuringItOnlyWarns()
        {
            d3x3Unit unit = new d3x3Unit();
            unit.FittedModules = 1;
            unit.ModuleScanTime = TimeSpan.FromSeconds(1);
            using (new standInPort(unit, 28))
            {
                unitSession session = unitSession.connect(28);
                Assert.False(session.SAU.DeviceSettings.fourToTwentyModule1);
                Assert.True(session.SAU.detectModules(28));
                Assert.False(session.SAU.detectModules(28));
                Assert.Equal(1, session.MessageLevels.Last());

                Thread.Sleep(1200);
                unitSession again = unitSession.connect(28);
                Assert.True(again.SAU.DeviceSettings.fourToTwentyModule1);
                Assert.False(again.SAU.DeviceSettings.fourToTwentyModule2);
            }
        }

        [Fact]
        public void BackupWritesSettingsAndCalibrationFilesAndTheSettingsImportBack()
        {
            d3x3Unit unit = new d3x3Unit();
            string folder = unitSession.temporaryFolder();
            using (new standInPort(unit, 29))
            {
                unitSession session = unitSession.connect(29);
                session.SAU.DeviceSettings.sampleRate = 7;
                Assert.True(session.SAU.backupSAUInformation(folder, session.SAU.DeviceSerialNumber_string, session.SAU.DeviceSettings, "1.0"));

                string calibrations = Path.Combine(folder, Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationFiles);
                string[] files = Directory.GetFiles(calibrations).Select(Path.GetExtension).OrderBy(e => e).ToArray();
                Assert.Equal(new[] { ".cff", ".cft", ".cfv", ".cfv", ".cfv" }, files);
                Assert.True(File.Exists(Path.Combine(folder, "DX30123.txt")));

                SAUSettings imported = new SAUSettings(8);
                Assert.True(session.SAU.importSettingsFromFile_XML(Path.Combine(folder, "DX30123.xml"), ref imported));
                Assert.Equal(7u, imported.sampleRate);
                Assert.True(imported.unitsPressure_PSI);
            }
        }
    }
}
