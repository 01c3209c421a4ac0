/*
 * Drives a D3X-T unit through the program's windows in the same way as the Gen3 tests. A d3xtUnit
 * is served by standInPort under a number, and the main window connects with that number. Each
 * test then works the main, settings or gauge windows, or calls the SAU directly, and checks the
 * unit's registers, coils and gauges alongside the program's view of them. Reconnects at the end
 * confirm that what the program shows is read back from the unit. The dialogs scope takes the
 * test's dialog result and prompt paths and collects the shown texts for the message assertions.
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
    /// The D3X-T jobs against the D3X-T stand-in, started from the program's windows.
    /// </summary>
    public class D3XTTests
    {
        /// <summary>
        /// Connect must pick the Gen1 SAU class and read the address 7, the serial, both gauges
        /// with names, gains and calibrations, kPa units, and a two-entry tool setup.
        /// </summary>
        [Fact]
        public void ConnectFindsTheUnitsAddressGaugesSetupAndCalibrationsAndASampleFollowsTheUnit()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new dialogs())
            using (new standInPort(unit, 21))
            {
                mainForm form = dialogs.mainWindow(21);
                Assert.IsType<D3XT_SAU_Gen1>(form.connectedSAU);
                Assert.Equal(7u, form.connectedSAU.ModbusAddress);
                Assert.Equal("DT51007", form.connectedSAU.DeviceSerialNumber_string);
                Assert.Equal(2, form.connectedSAU.mainDeviceList.ListSize);
                deviceNode first = form.connectedSAU.mainDeviceList.getDeviceNode(0);
                deviceNode second = form.connectedSAU.mainDeviceList.getDeviceNode(1);
                Assert.Equal(4411u, first.serialNumber);
                Assert.Equal("WELL-A", first.symbolicName);
                Assert.Equal(8u, first.gain);
                Assert.True(first.statusOK, string.Join("; ", first.errorConditionsList));
                Assert.True(second.statusOK, string.Join("; ", second.errorConditionsList));
                Assert.True(form.connectedSAU.DeviceSettings.unitsPressure_kPa);
                Assert.Equal(2, form.connectedSAU.DeviceSettings.toolSetupDeviceList.ListSize);

                dialogs.click(form, "sampleBtn");
                // The first gauge reads 2559 to 2642 psi, shown in kPa at 6.8947 per psi, about
                // 17643 to 18216.
                Assert.InRange(first.getRealOutputSample(0), 2559 * 6.8947, 2642 * 6.8947);
                // The temperature channel must sit within 0.6 of 60.
                Assert.InRange(first.getRealOutputSample(1), 59.4, 60.6);
                // Raw channel 0 must grow between samples 0.3 s apart, so the check is strictly
                // greater, not just different.
                double counter = first.getRawOutputSample(0);
                dialogs.wait(0.3);
                dialogs.click(form, "sampleBtn");
                Assert.True(first.getRawOutputSample(0) > counter);

                // A name typed longer than the unit's 8 characters is cut to 8, as on the D3X.
                DataGridView grid = dialogs.member<DataGridView>(form, "PressureTemperatureLogGrid");
                // Column 0 shows the serial in its display form, and column 1 is the editable
                // name.
                Assert.Equal(first.DisplaySerialNumber, grid[0, 0].Value);
                grid[1, 0].Value = "WELL-A-NORTH-BAY";
                // Calling the end-edit handler by name sends the name as a finished edit would.
                dialogs.call(form, "PressureTemperatureLogGrid_CellEndEdit", grid, new DataGridViewCellEventArgs(1, 0));
                // Of the 16 characters typed, the first 8 are kept. The result already fills 8, so
                // no padding shows.
                Assert.Equal("WELL-A-N", unit.gaugeName(1));
                Assert.Equal("WELL-A-N", first.symbolicName);
            }
        }

        [Fact]
        public void LoggingToSeparateFilesWritesAFolderPerGaugeWithARowPerPeriod()
        {
            string folder = Path.Combine(dialogs.temporaryFolder(), "log");
            // The folder answers the prompt for where to log.
            using (new dialogs(DialogResult.Yes, folder))
            using (new standInPort(new d3xtUnit(), 22))
            {
                mainForm form = dialogs.mainWindow(22);
                form.FileFormatSelectionIndex = 1;
                form.SeparatedGaugeLogFiles = true;
                // A rate of 1 over a 3.5 s run gives about three or four periods per file. The 3
                // to 6 row range below leaves room for timing.
                dialogs.member<NumericUpDown>(form, "sampleRateEdit").Value = 1;
                dialogs.click(form, "startBtn");
                dialogs.wait(3.5);
                dialogs.click(form, "stopBtn");

                // The run should produce two folders, one per gauge, with four .txt files under
                // them in all.
                string[] files = Directory.GetFiles(folder, "*.txt", SearchOption.AllDirectories);
                Assert.Equal(4, files.Length);
                Assert.Equal(2, Directory.GetDirectories(folder).Length);
                foreach (string file in files)
                {
                    string[] lines = File.ReadAllLines(file);
                    // Data rows are the lines starting with a digit, which titles and headers
                    // don't.
                    int rows = lines.Count(line => line.Length > 0 && char.IsDigit(line[0]));
                    Assert.InRange(rows, 3, 6);
                    // The units line has the tab layout of the title line above it.
                    int units = Array.FindIndex(lines, line => line.StartsWith("("));
                    Assert.Equal(lines[units - 1].Split('\t').Length, lines[units].Split('\t').Length);
                }
            }
        }

        [Fact]
        public void TheSettingsWindowShowsTheUnitsTimeoutAndApplyCommitsUnitsTimeoutCompatibilityToolSetupAndANewAddress()
        {
            d3xtUnit unit = new d3xtUnit();
            // Yes answers any confirmation the apply asks for.
            using (new dialogs(DialogResult.Yes))
            using (new standInPort(unit, 23))
            {
                mainForm form = dialogs.mainWindow(23);
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(form);
                NumericUpDown silenceTimeout = dialogs.member<NumericUpDown>(window, "silenceTimeOutEdit");
                // Before any change, the window shows the unit's silence timeout of 1.5.
                Assert.Equal(1.5m, silenceTimeout.Value);
                dialogs.member<RadioButton>(window, "barRadioButton").Checked = true;
                dialogs.member<RadioButton>(window, "fahrenheitRadioButton").Checked = true;
                silenceTimeout.Value = 2.5m;
                dialogs.member<RadioButton>(window, "d3xRadioButton").Checked = true;
                dialogs.member<RadioButton>(window, "bps38400RadioButton").Checked = true;
                dialogs.member<NumericUpDown>(window, "newModbusAddressEdit").Value = 9;
                // Column 3 of the first row of the voltage gain grid sets the first gauge's gain
                // to 12.
                dialogs.member<DataGridView>(window, "voltageGainGrid")[3, 0].Value = "12";
                dialogs.click(window, "applyBtn");

                // Both the unit and the program move to address 9, so the later sample and
                // reconnect reach it there.
                Assert.Equal(9, unit.ModbusAddress);
                Assert.Equal(9u, form.connectedSAU.ModbusAddress);
                // The saved values are bar as 2, Fahrenheit as 1, the 2.5 timeout as 2500, D3X
                // compatibility as 2 and the baud rate as given. The gain 12 sits at offset 6 of
                // the first gauge's tool setup.
                Assert.Equal(2, unit.savedRegister(d3xtUnit.PRESSURE_UNITS));
                Assert.Equal(1, unit.savedRegister(d3xtUnit.TEMPERATURE_UNITS));
                Assert.Equal(2500, unit.savedRegister(d3xtUnit.SILENCE_TIMEOUT));
                Assert.Equal(2, unit.savedRegister(d3xtUnit.COMPATIBILITY_MODE));
                Assert.Equal(38400, unit.savedRegister(d3xtUnit.SERIAL_BAUD_RATE));
                Assert.Equal(12, unit.savedRegister(d3xtUnit.toolSetup(1) + 6));
                // The name, untouched by this apply, stays WELL-A.
                Assert.Equal("WELL-A", unit.gaugeName(1));
                dialogs.click(form, "sampleBtn");
                // Pressure now comes in bar at 0.068947 per psi, about 176.4 to 182.2.
                Assert.InRange(form.connectedSAU.mainDeviceList.getDeviceNode(0).getRealOutputSample(0), 2559 * 0.068947, 2642 * 0.068947);

                // Reconnect at the new address must read bar, compatibility 2 and gain 12 back
                // from the unit.
                dialogs.click(form, "connectBtn");
                Assert.Equal(9u, form.connectedSAU.ModbusAddress);
                Assert.True(form.connectedSAU.DeviceSettings.unitsPressure_Bar);
                Assert.Equal(2u, form.connectedSAU.DeviceSettings.compatabilityMode);
                Assert.Equal(12u, form.connectedSAU.mainDeviceList.getDeviceNode(0).gain);
            }
        }

        [Fact]
        public void ProgrammingAVDMAGaugeGivesTheGaugeItsSerialAndVoltageRange()
        {
            d3xtUnit unit = new d3xtUnit();
            using (dialogs shown = new dialogs())
            using (new standInPort(unit, 24))
            {
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(dialogs.mainWindow(24));
                // The voltage edits are in volts and reach the gauge multiplied by 1000, so 30 and
                // 15 become 30000 and 15000.
                dialogs.member<NumericUpDown>(window, "serialNumberEdit").Value = 4500;
                dialogs.member<DateTimePicker>(window, "calibrationDateTimePicker").Value = new DateTime(2024, 2, 1);
                dialogs.member<NumericUpDown>(window, "voltageRangeHighEdit").Value = 30;
                dialogs.member<NumericUpDown>(window, "voltageRangeLowEdit").Value = 15;
                dialogs.click(window, "VDMAProgramBtn");
                // The serial-number filter is on, so success is reported as a warning.
                Assert.StartsWith(languageResource.str_Warning, shown.Texts.Last());
                // The last text ends with the gauge-programming warning message.
                Assert.EndsWith(deviceLanguageResource.str_GaugeProgrammingWarningMessage, shown.Texts.Last());
                Assert.Equal(4500u, unit.Gauges[0].SerialNumber);
                Assert.Equal(30000u, unit.Gauges[0].VoltageRangeHigh);
                Assert.Equal(15000u, unit.Gauges[0].VoltageRangeLow);
                // The date from the picker reaches the gauge unchanged.
                Assert.Equal(new DateTime(2024, 2, 1), unit.Gauges[0].CalibrationDate);
                Assert.Equal(0x0400, unit.Registers[d3xtUnit.TOOL_MANAGER]);
            }
        }

        [Fact]
        public void ProgrammingATDMAGaugeGivesTheGaugeItsSerialTimeSlotAndPulse()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new dialogs())
            using (new standInPort(unit, 25))
            {
                mainForm form = dialogs.mainWindow(25);
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(form);
                dialogs.member<NumericUpDown>(window, "serialNumberEdit").Value = 4600;
                dialogs.member<NumericUpDown>(window, "timeSlotEdit").Value = 3;
                // Pulse height 7 reaches the gauge multiplied by 1000, as 7000, while the slot
                // width of 1000 is stored as given.
                dialogs.member<NumericUpDown>(window, "pulseHeightEdit").Value = 7;
                dialogs.member<NumericUpDown>(window, "timeSlotWidthEdit").Value = 1000;
                dialogs.member<CheckBox>(window, "lowPowerModeCheckBox").Checked = true;
                dialogs.click(window, "TDMAProgramBtn");
                Assert.Equal(4600u, unit.Gauges[0].SerialNumber);
                Assert.Equal(3, unit.Gauges[0].TimeSlot);
                Assert.True(unit.Gauges[0].LowPowerMode);
                Assert.Equal(7000u, unit.Gauges[0].PulseHeight);
                Assert.Equal(1000u, unit.Gauges[0].TimeSlotWidth);

                // Reconnect lists the first gauge under its new serial 4600.
                dialogs.click(form, "connectBtn");
                Assert.Equal(4600u, form.connectedSAU.mainDeviceList.getDeviceNode(0).serialNumber);
            }
        }

        [Fact]
        public void WriteLockBoxesGoToTheUnitsCoilsAndTheNextConnectReportsThem()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new dialogs())
            using (new standInPort(unit, 26))
            {
                mainForm form = dialogs.mainWindow(26);
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(form);
                dialogs.member<CheckBox>(window, "RS232WriteLockCheckBox").Checked = true;
                // Setting Checked alone writes nothing. The click runs the box's handler, which
                // writes the coil.
                dialogs.click(window, "RS232WriteLockCheckBox");
                dialogs.member<CheckBox>(window, "USBWriteLockCheckBox").Checked = true;
                dialogs.click(window, "USBWriteLockCheckBox");
                Assert.True(unit.Coils[d3xtUnit.RS232_WRITE_LOCK_COIL]);
                Assert.True(unit.Coils[d3xtUnit.USB_WRITE_LOCK_COIL]);

                // Reconnect reads both locks back from the coils.
                dialogs.click(form, "connectBtn");
                Assert.True(form.connectedSAU.DeviceSettings.RS232WriteLock);
                Assert.True(form.connectedSAU.DeviceSettings.USBWriteLock);
            }
        }

        [Fact]
        public void WithTheUSBLockOnApplyOnlyWarnsAndAnUnlockingWriteReachesOnlyTheCoils()
        {
            d3xtUnit unit = new d3xtUnit();
            // The USB lock coil is set before connect, so the program starts with the lock on.
            unit.Coils[d3xtUnit.USB_WRITE_LOCK_COIL] = true;
            using (dialogs shown = new dialogs())
            using (new standInPort(unit, 27))
            {
                mainForm form = dialogs.mainWindow(27);
                Assert.True(form.connectedSAU.DeviceSettings.USBWriteLock);

                // The window sends its ticked lock box with the settings: nothing is sent.
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(form);
                dialogs.member<RadioButton>(window, "psiRadioButton").Checked = true;
                dialogs.click(window, "applyBtn");
                Assert.Contains(deviceLanguageResource.str_D3XTWriteLockWarning, shown.Texts.Last());
                // PRESSURE_UNITS keeps its starting value 1, because the apply sent nothing.
                Assert.Equal(1, unit.Registers[d3xtUnit.PRESSURE_UNITS]);

                // Cleared in the request while the unit still reports it set: the coils are
                // written (the lock comes off), the settings are not.
                SAUSettings unlocking = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                // The request comes from the window, where the lock box is still ticked, and is
                // then cleared by hand. writeDeviceSettings still returns true.
                unlocking.USBWriteLock = false;
                Assert.True(form.connectedSAU.writeDeviceSettings(27, unlocking));
                Assert.False(unit.Coils[d3xtUnit.USB_WRITE_LOCK_COIL]);
                Assert.Equal(1, unit.Registers[d3xtUnit.PRESSURE_UNITS]);
                // The warning is the second-to-last text, so one more message followed it during
                // the unlocking write.
                Assert.Contains(deviceLanguageResource.str_D3XTWriteLockWarning, shown.Texts[shown.Texts.Count - 2]);
            }
        }

        [Fact]
        public void FactoryResetRestoresSettingsAndToolSetupButKeepsAddressSerialAndCalibrations()
        {
            d3xtUnit unit = new d3xtUnit();
            // The RS232 lock coil is set first, so the reset must also clear it.
            unit.Coils[d3xtUnit.RS232_WRITE_LOCK_COIL] = true;
            // Yes answers the reset confirmation.
            using (dialogs shown = new dialogs(DialogResult.Yes))
            using (new standInPort(unit, 28))
            {
                mainForm form = dialogs.mainWindow(28);
                dialogs.click(dialogs.settingsWindow<settingsFormD3XT>(form), "factoryResetBtn");
                Assert.StartsWith(languageResource.str_Success, shown.Texts.Last());

                // Saved pressure units drop to 0 and the first tool setup entry to 0xFFFF. The
                // name becomes empty instead of padded as on the D3X, and the RS232 lock comes
                // off.
                Assert.Equal(0, unit.savedRegister(d3xtUnit.PRESSURE_UNITS));
                Assert.Equal(0xFFFF, unit.savedRegister(d3xtUnit.toolSetup(1)));
                Assert.Equal("", unit.gaugeName(1));
                Assert.False(unit.Coils[d3xtUnit.RS232_WRITE_LOCK_COIL]);
                dialogs.click(form, "connectBtn");
                // Reconnect still finds address 7 and reads psi, an empty name and an OK gauge, so
                // the address and calibration survived.
                Assert.Equal(7u, form.connectedSAU.ModbusAddress);
                Assert.True(form.connectedSAU.DeviceSettings.unitsPressure_PSI);
                Assert.Equal("", form.connectedSAU.mainDeviceList.getDeviceNode(0).symbolicName);
                Assert.True(form.connectedSAU.mainDeviceList.getDeviceNode(0).statusOK);
            }
        }

        [Fact]
        public void DeviceSetupIsPlusOnlyAndWithoutPlusTheButtonSendsNothing()
        {
            d3xtUnit unit = new d3xtUnit();
            using (new dialogs(DialogResult.Yes))
            using (new standInPort(unit, 29))
            {
                mainForm form = dialogs.mainWindow(29);
                // SuperUser is false, so the window runs without it.
                Assert.False(form.SuperUser);
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(form);
                dialogs.member<NumericUpDown>(window, "deviceSetupSerialNumberEdit").Value = 51100;
                dialogs.member<NumericUpDown>(window, "deviceSetupModbusAddressEdit").Value = 12;
                // A clone of the holding registers lets the test show the click wrote none of
                // them.
                ushort[] registers = (ushort[])unit.Registers.Clone();
                dialogs.click(window, "setupBtn");
                // Input register 0x02 still reads 51007, not 51100, and the address is still 7.
                Assert.Equal(51007, unit.InputRegisters[0x02]);
                Assert.Equal(7, unit.ModbusAddress);
                Assert.Equal(registers, unit.Registers);
            }
        }

        [Fact]
        public void ExportedSettingsImportBackIntoTheSettingsWindow()
        {
            string folder = Path.Combine(dialogs.temporaryFolder(), "backup");
            // The folder answers the export prompt, and the XML path the import prompt.
            using (new dialogs(DialogResult.Yes, folder, Path.Combine(folder, "DT51007.xml")))
            using (new standInPort(new d3xtUnit(), 22))
            {
                settingsFormD3XT window = dialogs.settingsWindow<settingsFormD3XT>(dialogs.mainWindow(22));
                dialogs.click(window, "exportBtn");
                // The text file named for the serial holds 51007.
                Assert.Contains("51007", File.ReadAllText(Path.Combine(folder, "DT51007.txt")));

                NumericUpDown silenceTimeout = dialogs.member<NumericUpDown>(window, "silenceTimeOutEdit");
                // The timeout is changed to 3, so the import can be seen bringing back 1.5.
                silenceTimeout.Value = 3;
                dialogs.click(window, "importBtn");
                Assert.Equal(1.5m, silenceTimeout.Value);
                SAUSettings imported = (SAUSettings)dialogs.call(window, "prepareDeviceSettings");
                Assert.True(imported.unitsPressure_kPa);
                // The import also restores the serial filter and the second tool setup entry:
                // serial 4412, gain 4 and the deviceIDPrefix_165 prefix.
                Assert.True(imported.enableGaugeSerialNumberFilter);
                Assert.Equal(4412u, imported.toolSetupDeviceList.getDeviceNode(1).serialNumber);
                Assert.Equal(4u, imported.toolSetupDeviceList.getDeviceNode(1).gain);
                Assert.Equal(deviceResource.deviceIDPrefix_165, imported.toolSetupDeviceList.getDeviceNode(1).Prefix);
            }
        }

        [Fact]
        public void TheGaugeWindowResetsTheGaugesErrorCountersInTheUnit()
        {
            d3xtUnit unit = new d3xtUnit();
            // The counters start an hour back, so the packet count is large at connect.
            unit.ErrorCountersSince = DateTime.Now.AddHours(-1);
            using (new dialogs())
            using (new standInPort(unit, 23))
            {
                mainForm form = dialogs.mainWindow(23);
                deviceNode gauge = form.connectedSAU.mainDeviceList.getDeviceNode(0);
                int before = int.Parse(gauge.totalPackets);
                // At least 3600 × 5 = 18000 packets are expected, five a second over the hour.
                Assert.True(before >= 3600 * 5);
                // The clear button in the first gauge's window resets the unit's counters. The
                // node's count read afterwards must be below the earlier one.
                dialogs.click(dialogs.member<List<gaugeSetupForm>>(form, "gaugeSetupFormList")[0], "clearErrorCounterBtn");
                Assert.True(int.Parse(gauge.totalPackets) < before);
            }
        }
    }
}
