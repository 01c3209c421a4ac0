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
    /// The D3X-T jobs against the D3X-T stand-in, through the program's own classes.
    /// </summary>
    public class D3XTTests
    {
        /// <summary>
        /// A fresh settings object filled from the unit's settings, as the settings window's
        /// prepareDeviceSettings builds one from its controls.
        /// </summary>
        private static SAUSettings formSettings(genericSAU sau)
        {
            SAUSettings current = sau.DeviceSettings;
            SAUSettings settings = new SAUSettings(sau.MaximumInternalGauges);
            settings.unitsPressure_Bar = current.unitsPressure_Bar;
            settings.unitsPressure_kPa = current.unitsPressure_kPa;
            settings.unitsPressure_PSI = current.unitsPressure_PSI;
            settings.unitsTemperature_Celsius = current.unitsTemperature_Celsius;
            settings.unitsTemperature_Fahrenheit = current.unitsTemperature_Fahrenheit;
            settings.unitsTemperature_Kelvin = current.unitsTemperature_Kelvin;
            settings.enableGaugeSerialNumberFilter = current.enableGaugeSerialNumberFilter;
            settings.RS232WriteLock = current.RS232WriteLock;
            settings.USBWriteLock = current.USBWriteLock;
            settings.disableAutomaticGainControl = current.disableAutomaticGainControl;
            settings.serialModeSelect = current.serialModeSelect;
            settings.serialBaudRate = current.serialBaudRate;
            settings.newModbusAddress = current.newModbusAddress;
            settings.compatabilityMode = current.compatabilityMode;
            settings.silenceTimeout = current.silenceTimeout;
            for (int i = 0; i < sau.MaximumInternalGauges; i++)
            {
                deviceNode gauge = current.toolSetupDeviceList.getDeviceNode(i);
                settings.toolSetupDeviceList.insertDevice(1, gauge == null ? deviceLanguageResource.str_Empty : gauge.Prefix);
                if (gauge != null)
                {
                    deviceNode row = settings.toolSetupDeviceList.getDeviceNode(i);
                    row.serialNumber = gauge.serialNumber;
                    row.nominalVoltage = gauge.nominalVoltage;
                    row.gain = gauge.gain;
                    row.maxGainAdjust = gauge.maxGainAdjust;
                }
            }
            return settings;
        }

        [Fact]
        public void ConnectFindsTheUnitsAddressGaugesSetupAndCalibrationsAndASampleFollowsTheUnit()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 21))
            {
                unitSession session = unitSession.connect(21);
                Assert.IsType<D3XT_SAU_Gen1>(session.SAU);
                Assert.Equal(7u, session.SAU.ModbusAddress);
                Assert.Equal("DT51007", session.SAU.DeviceSerialNumber_string);
                Assert.Equal(2, session.SAU.mainDeviceList.ListSize);
                deviceNode first = session.gauge(1);
                Assert.Equal(4411u, first.serialNumber);
                Assert.Equal("WELL-A", first.symbolicName);
                Assert.Equal(8u, first.gain);
                Assert.True(first.statusOK, string.Join("; ", first.errorConditionsList));
                Assert.True(session.gauge(2).statusOK, string.Join("; ", session.gauge(2).errorConditionsList));
                Assert.True(session.SAU.DeviceSettings.unitsPressure_kPa);
                Assert.Equal(2, session.SAU.DeviceSettings.toolSetupDeviceList.ListSize);

                Assert.True(session.SAU.sampleAllgauges(21));
                Assert.InRange(first.getRealOutputSample(0), 2559 * 6.8947, 2642 * 6.8947);
                Assert.InRange(first.getRealOutputSample(1), 59.4, 60.6);
                double counter = first.getRawOutputSample(0);
                Thread.Sleep(300);
                Assert.True(session.SAU.sampleAllgauges(21));
                Assert.True(first.getRawOutputSample(0) > counter);
            }
        }

        [Fact]
        public void TheSettingsWindowWritesAndExportsTheUnitsOwnSilenceTimeoutAndSerialNumber()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 24))
            using (new dialogs())
            {
                mainForm form = new mainForm();
                form.Show();
                Application.DoEvents();
                dialogs.member<RadioButton>(form, "manualComPortRadioButton").Checked = true;
                dialogs.member<NumericUpDown>(form, "comPortEdit").Value = 24;
                dialogs.member<NumericUpDown>(form, "modbusAddressEdit").Value = 250;
                Assert.True(form.connect());
                form.showDeviceSettings(0xC5);
                settingsFormD3XT window = dialogs.member<settingsFormD3XT>(form, "mySettingsFormD3XT");

                // The settings object Apply writes and Export saves, built from the window.
                SAUSettings settings = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.Equal(1500u, settings.silenceTimeout);
                Assert.Equal(51007u, settings.deviceSerialNumber_int);
                form.Close();
            }
        }

        [Fact]
        public void LoggingToSeparateFilesWritesAFolderPerGaugeWithARowPerPeriod()
        {
            d3xtUnit unit = new d3xtUnit();
            string folder = unitSession.temporaryFolder();
            using (new standInPort(unit, 22))
            {
                unitSession session = unitSession.connect(22);
                dataFileSettings settings = new dataFileSettings(1, 0);
                settings.startTime = DateTime.Now;
                Assert.True(session.SAU.beginDataLogging_separateFiles(22, 400, folder, true, settings));
                DateTime until = DateTime.Now.AddSeconds(2);
                while (DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                session.SAU.endDataLogging();

                string[] files = Directory.GetFiles(folder, "*.txt", SearchOption.AllDirectories);
                Assert.Equal(4, files.Length);
                Assert.Equal(2, Directory.GetDirectories(folder).Length);
                foreach (string file in files)
                {
                    int rows = File.ReadAllLines(file).Count(line => line.Length > 0 && char.IsDigit(line[0]));
                    Assert.InRange(rows, 3, 7);
                }
            }
        }

        [Fact]
        public void ApplyingSettingsCommitsUnitsTimeoutCompatibilityToolSetupAndANewAddress()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 23))
            {
                unitSession session = unitSession.connect(23);
                SAUSettings settings = formSettings(session.SAU);
                settings.unitsPressure_kPa = false;
                settings.unitsPressure_Bar = true;
                settings.unitsTemperature_Celsius = false;
                settings.unitsTemperature_Fahrenheit = true;
                settings.silenceTimeout = 2500;
                settings.compatabilityMode = 2;
                settings.serialBaudRate = 38400;
                settings.newModbusAddress = 9;
                settings.toolSetupDeviceList.getDeviceNode(0).gain = 12;
                Assert.True(session.SAU.writeDeviceSettings(23, settings));

                Assert.Equal(9, unit.ModbusAddress);
                Assert.Equal(9u, session.SAU.ModbusAddress);
                Assert.Equal(2, unit.savedRegister(d3xtUnit.PRESSURE_UNITS));
                Assert.Equal(1, unit.savedRegister(d3xtUnit.TEMPERATURE_UNITS));
                Assert.Equal(2500, unit.savedRegister(d3xtUnit.SILENCE_TIMEOUT));
                Assert.Equal(2, unit.savedRegister(d3xtUnit.COMPATIBILITY_MODE));
                Assert.Equal(38400, unit.savedRegister(d3xtUnit.SERIAL_BAUD_RATE));
                Assert.Equal(12, unit.savedRegister(d3xtUnit.toolSetup(1) + 6));
                Assert.Equal("WELL-A", unit.gaugeName(1));
                Assert.True(session.SAU.sampleAllgauges(23));
                Assert.InRange(session.gauge(1).getRealOutputSample(0), 2559 * 0.068947, 2642 * 0.068947);

                unitSession again = unitSession.connect(23);
                Assert.Equal(9u, again.SAU.ModbusAddress);
                Assert.True(again.SAU.DeviceSettings.unitsPressure_Bar);
                Assert.Equal(2u, again.SAU.DeviceSettings.compatabilityMode);
                Assert.Equal(12u, again.gauge(1).gain);
            }
        }

        [Fact]
        public void ProgrammingAVDMAGaugeGivesTheGaugeItsSerialAndVoltageRange()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 24))
            {
                unitSession session = unitSession.connect(24);
                Assert.True(session.SAU.programVDMAGauge(24, 4500, new DateTime(2024, 2, 1), 30000, 15000, false));
                // The serial-number filter is on, so success is reported as the level-1 warning.
                Assert.Equal(1, session.MessageLevels.Last());
                Assert.Equal(deviceLanguageResource.str_GaugeProgrammingWarningMessage, session.Messages.Last());
                Assert.Equal(4500u, unit.Gauges[0].SerialNumber);
                Assert.Equal(30000u, unit.Gauges[0].VoltageRangeHigh);
                Assert.Equal(15000u, unit.Gauges[0].VoltageRangeLow);
                Assert.Equal(new DateTime(2024, 2, 1), unit.Gauges[0].CalibrationDate);
                Assert.Equal(0x0400, unit.Registers[d3xtUnit.TOOL_MANAGER]);
            }
        }

        [Fact]
        public void ProgrammingATDMAGaugeGivesTheGaugeItsSerialTimeSlotAndPulse()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 25))
            {
                unitSession session = unitSession.connect(25);
                Assert.True(session.SAU.programTDMAGauge(25, 4600, 3, 7000, 1000, true, false));
                Assert.Equal(4600u, unit.Gauges[0].SerialNumber);
                Assert.Equal(3, unit.Gauges[0].TimeSlot);
                Assert.True(unit.Gauges[0].LowPowerMode);
                Assert.Equal(7000u, unit.Gauges[0].PulseHeight);
                Assert.Equal(1000u, unit.Gauges[0].TimeSlotWidth);

                unitSession again = unitSession.connect(25);
                Assert.Equal(4600u, again.gauge(1).serialNumber);
            }
        }

        [Fact]
        public void WriteLocksGoToTheUnitsCoilsAndTheNextConnectReportsThem()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 26))
            {
                unitSession session = unitSession.connect(26);
                Assert.True(session.SAU.writeRS232WriteLock(26, true));
                Assert.True(session.SAU.writeUSBWriteLock(26, true));
                Assert.True(unit.Coils[d3xtUnit.RS232_WRITE_LOCK_COIL]);
                Assert.True(unit.Coils[d3xtUnit.USB_WRITE_LOCK_COIL]);

                unitSession again = unitSession.connect(26);
                Assert.True(again.SAU.DeviceSettings.RS232WriteLock);
                Assert.True(again.SAU.DeviceSettings.USBWriteLock);
            }
        }

        [Fact]
        public void WithTheUSBLockOnSettingsWritesOnlyWarnAndAnUnlockingWriteReachesOnlyTheCoils()
        {
            d3xtUnit unit = new d3xtUnit();
            unit.Coils[d3xtUnit.USB_WRITE_LOCK_COIL] = true;
            using (new standInPort(unit, 27))
            {
                unitSession session = unitSession.connect(27);
                Assert.True(session.SAU.DeviceSettings.USBWriteLock);

                // The form sends its lock checkbox with the settings: locked, nothing is sent.
                SAUSettings settings = formSettings(session.SAU);
                settings.unitsPressure_kPa = false;
                settings.unitsPressure_PSI = true;
                Assert.True(session.SAU.writeDeviceSettings(27, settings));
                Assert.Equal(deviceLanguageResource.str_D3XTWriteLockWarning, session.Messages.Last());
                Assert.Equal(1, unit.Registers[d3xtUnit.PRESSURE_UNITS]);

                // Cleared in the request while the unit still reports it set: the coils are
                // written (the lock comes off), the settings are not.
                SAUSettings unlocking = formSettings(session.SAU);
                unlocking.unitsPressure_kPa = false;
                unlocking.unitsPressure_PSI = true;
                unlocking.USBWriteLock = false;
                Assert.True(session.SAU.writeDeviceSettings(27, unlocking));
                Assert.False(unit.Coils[d3xtUnit.USB_WRITE_LOCK_COIL]);
                Assert.Equal(1, unit.Registers[d3xtUnit.PRESSURE_UNITS]);
                Assert.Equal(deviceLanguageResource.str_D3XTWriteLockWarning, session.Messages[session.Messages.Count - 2]);
            }
        }

        [Fact]
        public void FactoryResetRestoresSettingsAndToolSetupButKeepsAddressSerialAndCalibrations()
        {
            d3xtUnit unit = new d3xtUnit();
            unit.Coils[d3xtUnit.RS232_WRITE_LOCK_COIL] = true;
            using (new standInPort(unit, 28))
            {
                unitSession session = unitSession.connect(28);
                Assert.True(session.SAU.factoryReset(28));
                Assert.Equal(2, session.MessageLevels.Last());

                Assert.Equal(0, unit.savedRegister(d3xtUnit.PRESSURE_UNITS));
                Assert.Equal(0xFFFF, unit.savedRegister(d3xtUnit.toolSetup(1)));
                Assert.Equal("", unit.gaugeName(1));
                Assert.False(unit.Coils[d3xtUnit.RS232_WRITE_LOCK_COIL]);
                unitSession again = unitSession.connect(28);
                Assert.Equal(7u, again.SAU.ModbusAddress);
                Assert.True(again.SAU.DeviceSettings.unitsPressure_PSI);
                Assert.Equal("", again.gauge(1).symbolicName);
                Assert.True(again.gauge(1).statusOK);
            }
        }

        [Fact]
        public void DeviceSetupWritesTheSerialThroughTheDeviceManagerAndMovesTheAddress()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new standInPort(unit, 29))
            {
                unitSession session = unitSession.connect(29);
                SAUSetup setup = new SAUSetup();
                setup.serialNumber = 51100;
                setup.modbusAddress = 12;
                setup.manufactureDate = DateTime.Now;
                Assert.True(session.SAU.setupDevice(29, setup));
                Assert.Equal(51100, unit.InputRegisters[0x02]);
                Assert.Equal(12, unit.ModbusAddress);
                Assert.Equal("DT51100", session.SAU.DeviceSerialNumber_string);

                unitSession again = unitSession.connect(29);
                Assert.Equal(12u, again.SAU.ModbusAddress);
                Assert.Equal("DT51100", again.SAU.DeviceSerialNumber_string);
            }
        }

        [Fact]
        public void ExportedSettingsImportBackIntoTheSettingsObject()
        {
            d3xtUnit unit = new d3xtUnit();
            string folder = unitSession.temporaryFolder();
            using (new standInPort(unit, 22))
            {
                unitSession session = unitSession.connect(22);
                string xml = Path.Combine(folder, "DT51007.xml");
                string text = Path.Combine(folder, "DT51007.txt");
                session.SAU.exportSettingsToFile_XML(xml, session.SAU.DeviceSettings, "1.0");
                session.SAU.exportSettingsToFile_ASCII(text, session.SAU.DeviceSettings, "1.0");
                Assert.Contains("51007", File.ReadAllText(text));

                SAUSettings imported = new SAUSettings(4);
                Assert.True(session.SAU.importSettingsFromFile_XML(xml, ref imported));
                Assert.True(imported.unitsPressure_kPa);
                Assert.Equal(1500u, imported.silenceTimeout);
                Assert.True(imported.enableGaugeSerialNumberFilter);
                Assert.Equal(2, imported.toolSetupDeviceList.ListSize);
                Assert.Equal(4412u, imported.toolSetupDeviceList.getDeviceNode(1).serialNumber);
                Assert.Equal(4u, imported.toolSetupDeviceList.getDeviceNode(1).gain);
                Assert.Equal(deviceResource.deviceIDPrefix_165, imported.toolSetupDeviceList.getDeviceNode(1).Prefix);
            }
        }

        [Fact]
        public void ResettingErrorCountersRestartsTheGaugeCountsInTheUnit()
        {
            d3xtUnit unit = new d3xtUnit();
            unit.ErrorCountersSince = DateTime.Now.AddHours(-1);
            using (new standInPort(unit, 23))
            {
                unitSession session = unitSession.connect(23);
                int before = int.Parse(session.gauge(1).totalPackets);
                Assert.True(before >= 3600 * 5);
                Assert.True(session.SAU.resetErrorCounters(23));
                Assert.True(int.Parse(session.gauge(1).totalPackets) < before);
            }
        }
    }
}
