// Stand-in for a D3X acquisition unit (device ID 0xC0), first generation (model 0x01) or second
// (0x47 "D3X", 0x48 "D3X PLUS"), chosen at its start: device information, gauges, calibrations,
// error counters, clock and settings held in registers and coils as D3X_SAU_Gen1.cs and
// D3X_SAU_Gen2.cs read and write them, with readings computed from its gauges' raw counts through
// their stored calibrations. Its two 4-20 mA output modules answer on the same line at their own
// Modbus addresses (2 and 0x65), as FourToTwenty_Bootloader.cs addresses them for a firmware update.
using System;
using System.Collections.Generic;
using System.Globalization;
using Talrafen;

namespace TalrafenDevices
{
    public class d3xUnit : modbusUnit
    {
        public const byte DEVICE_ID = 0xC0;
        public const byte MODEL_GEN1 = 0x01;
        public const byte MODEL_D3X = 0x47;
        public const byte MODEL_D3X_PLUS = 0x48;

        // Registers (PDU addresses, one file for input and holding registers).
        public const int SERIAL_PREFIX = 1;
        public const int SERIAL_NUMBER = 2;
        public const int ADDRESS_AND_TOOLS = 3;
        public const int ID_AND_MODEL = 4;
        public const int FIRMWARE_DATE = 5;
        public const int GAUGE_COUNTS = 6;
        public const int SAMPLE_RATE = 7;
        public const int CLOCK = 8;
        public const int SPRITE_COUNT = 12;
        public const int CONNECTED_FLAGS_1 = 17;
        public const int CONNECTED_FLAGS_2 = 18;
        public const int MODEL_TEXT = 19;
        public const int CLOCK_GEN2 = 28;
        public const int GAIN_VOLTAGE = 97;
        public const int VOLTAGES_GEN2 = 101;
        public const int MODULE_TOGGLES = 103;
        public const int RAW_FILTERS = 105;
        public const int SUBSTITUTES = 113;
        public const int PERIPHERAL_SPEEDS = 118;
        public const int PASSWORD = 121;
        public const int NAMES = 240;
        public const int INTERNAL_BLOCKS = 1024;
        public const int EXTERNAL_BLOCKS = 2048;
        public const int SPRITE_BLOCKS = 3072;
        public const int BLOCK_SIZE = 256;
        public const int CALIBRATIONS = 0x2600;
        public const int CALIBRATION_SIZE = 512;

        // Offsets within a gauge block.
        public const int PRESSURE = 4;
        public const int TEMPERATURE = 6;
        public const int RAW_PRESSURE = 8;
        public const int RAW_TEMPERATURE = 10;
        public const int VOLTAGE = 16;
        public const int SPANS = 18;
        public const int ERROR_COUNTERS = 28;
        public const int GAIN_GEN2 = 35;

        public const int COIL_RECORD = 0;
        public const int COIL_KPA = 1;
        public const int COIL_FAHRENHEIT = 2;
        public const int COIL_NOT_BAR = 3;
        public const int COIL_DETECT_MODULES = 8;
        public const int COIL_PIEZO = 11;
        public const int COIL_DEFAULTS_ON_REBOOT = 15;

        public static readonly byte[] ModuleAddresses = { 0x02, 0x65 };

        /// <summary>
        /// Seconds a unit needs to detect its modules or to restore its factory defaults after the
        /// coil that asks for it is set (a device reset finishes either at once).
        /// </summary>
        public const double BUSY_SECONDS = 2.0;

        public readonly byte Model;

        /// <summary>
        /// The 4-20 mA modules fitted in the unit; module detection sets the connected-device
        /// flags from these, and a fitted module answers at its own address.
        /// </summary>
        public bool[] ModulesFitted = { true, true };

        /// <summary>
        /// The last firmware each part received: the unit's own and its two modules'.
        /// </summary>
        public List<string> Firmware = new List<string>();
        public List<string>[] ModuleFirmware = { new List<string>(), new List<string>() };

        public enum replyFault { None, Silent, BadCrc, Exception }

        /// <summary>
        /// For tests: every reply is dropped, sent with a broken CRC, or replaced by exception 04.
        /// </summary>
        public replyFault ReplyFault = replyFault.None;

        /// <summary>
        /// For tests: the hex line with this index arrives garbled once and is answered 'F'.
        /// </summary>
        public int RejectHexLine = -1;

        private ushort[] defaultRegisters;
        private bool[] defaultCoils;
        private TimeSpan clockOffset = new TimeSpan(0, -2, -13);
        private DateTime started = DateTime.Now;
        private DateTime detectModulesSince;
        private DateTime defaultsSince;
        private int bootTarget;
        private Random noise = new Random(1207);
        private Dictionary<int, double[]> lastRaw = new Dictionary<int, double[]>();

        // The calibration each gauge is built with: P = (a0 + a1 xT + (a2 + a3 xT) xP) span + zero,
        // T = (b0 + b1 xT) span + zero, with xP = MT (raw P - FP0) and xT = MT (raw T - FT0).
        private const double MT = 0.001;
        private const uint FP0 = 5000000;
        private const uint FT0 = 3000000;
        private static readonly double[] pressureCoefficients = { 0.5, 0.001, 0.05, -0.00005 };
        private static readonly double[] temperatureCoefficients = { 0.5, 0.01 };
        private const double PRESSURE_SPAN = 10000.0;
        private const double TEMPERATURE_SPAN = 100.0;

        // Calibrations of the gauges outside the unit (external telemetry and sprites), which are
        // not kept in its registers.
        private byte[] remotePressureCalibration;
        private byte[] remoteTemperatureCalibration;

        public d3xUnit(byte model)
        {
            Model = model;
            loadDefaults();
            defaultRegisters = (ushort[])Registers.Clone();
            defaultCoils = (bool[])Coils.Clone();
        }

        public override string DeviceName { get { return "Talrafen USB Interface"; } }

        public bool SecondGeneration { get { return Model != MODEL_GEN1; } }

        /// <summary>
        /// The unit's clock as it runs now.
        /// </summary>
        public DateTime Clock { get { return DateTime.Now + clockOffset; } }

        private void loadDefaults()
        {
            ModbusAddress = 1;
            Registers[SERIAL_PREFIX] = (ushort)(('D' << 8) | 'X');
            Registers[SERIAL_NUMBER] = (ushort)(SecondGeneration ? 2318 : 1207);
            Registers[ADDRESS_AND_TOOLS] = (ushort)((ModbusAddress << 8) | 3);
            Registers[ID_AND_MODEL] = (ushort)((DEVICE_ID << 8) | Model);
            Registers[FIRMWARE_DATE] = days(SecondGeneration ? new DateTime(2017, 3, 8) : new DateTime(2014, 9, 15));
            Registers[GAUGE_COUNTS] = 3 << 8;
            Registers[SAMPLE_RATE] = 10;
            Registers[SPRITE_COUNT] = 2 << 8;
            Registers[MODEL_TEXT] = (ushort)((' ' << 8) | Model);

            // Gain index 4 (gain 2), then the voltage indices of the 1-, 2-, 3- and 4-gauge tables.
            setBytes(GAIN_VOLTAGE, new byte[] { 4, 0, 60, 80, 80, 100, 100, 100, 110, 110, 110, 110 });
            // Module 1 puts out gauge 1's pressure and temperature, module 2 gauge 2's.
            Registers[MODULE_TOGGLES] = 0x0102;
            Registers[MODULE_TOGGLES + 1] = 0x0304;
            setBytes(RAW_FILTERS, bigEndian(FP0 + 10000, FP0 - 10000, FT0 + 50000, FT0 - 50000));
            byte[] substitutes = new byte[10];
            Array.Copy(ieee(-999.0), 0, substitutes, 0, 4);
            Array.Copy(ieee(-999.0), 0, substitutes, 4, 4);
            substitutes[9] = 5;
            setBytes(SUBSTITUTES, substitutes);
            setBytes(PERIPHERAL_SPEEDS, new byte[] { 0x5F, 0x5F, 0x5F, 0x5F });
            Registers[PASSWORD] = 0;

            setText(NAMES, "ANNULUS TUBING  CASING          ");
            setText(NAMES + 16, "REMOTE                          ");
            setText(NAMES + 32, "SPRITE 1SPRITE 2");

            string[] prefixes = { "PT", "PT", "PT", "" };
            uint[] serials = { 4101, 4102, 4103, 0 };
            for (int g = 1; g <= 4; g++)
            {
                int block = INTERNAL_BLOCKS + (g - 1) * BLOCK_SIZE;
                setGaugeBlock(block, prefixes[g - 1], serials[g - 1], new DateTime(2015, 11, 2 + g));
                if (serials[g - 1] != 0)
                {
                    setBytes(CALIBRATIONS + (g - 1) * CALIBRATION_SIZE, calibrationBlock(prefixes[g - 1], serials[g - 1], pressureCoefficients, 1, 1, PRESSURE_SPAN));
                    setBytes(CALIBRATIONS + (g - 1) * CALIBRATION_SIZE + BLOCK_SIZE, calibrationBlock(prefixes[g - 1], serials[g - 1], temperatureCoefficients, 0, 1, TEMPERATURE_SPAN));
                }
            }
            setGaugeBlock(EXTERNAL_BLOCKS, "RT", 5501, new DateTime(2016, 1, 20));
            setGaugeBlock(SPRITE_BLOCKS, "SP", 6601, new DateTime(2016, 6, 1));
            setGaugeBlock(SPRITE_BLOCKS + BLOCK_SIZE, "SP", 6602, new DateTime(2016, 6, 2));
            remotePressureCalibration = calibrationBlock("RT", 5501, pressureCoefficients, 1, 1, PRESSURE_SPAN);
            remoteTemperatureCalibration = calibrationBlock("RT", 5501, temperatureCoefficients, 0, 1, TEMPERATURE_SPAN);

            if (SecondGeneration)
            {
                // Module 1 spans at 1042 and module 2 spans at 1298: output 1 low, high, output 2
                // low, high.
                for (int module = 0; module < 2; module++)
                {
                    byte[] spans = new byte[16];
                    Array.Copy(ieee(0.0), 0, spans, 0, 4);
                    Array.Copy(ieee(PRESSURE_SPAN), 0, spans, 4, 4);
                    Array.Copy(ieee(0.0), 0, spans, 8, 4);
                    Array.Copy(ieee(150.0), 0, spans, 12, 4);
                    setBytes(INTERNAL_BLOCKS + module * BLOCK_SIZE + SPANS, spans);
                }
                for (int g = 0; g < 4; g++)
                {
                    Registers[INTERNAL_BLOCKS + g * BLOCK_SIZE + GAIN_GEN2] = 2;
                }
                setBytes(VOLTAGES_GEN2, new byte[] { 110, 110, 110, 110 });
            }

            Coils[COIL_NOT_BAR] = true;
            // With more than one permanent gauge the standard (piezo) gauge type is the only choice.
            Coils[COIL_PIEZO] = true;
        }

        /// <summary>
        /// A gauge block: name letters, serial, tool type, date, then the 4-20 spans of its two
        /// channels (low and high at +18 and +23) and its error counters.
        /// </summary>
        private void setGaugeBlock(int block, string prefix, uint serial, DateTime made)
        {
            setText(block, (prefix + "  ").Substring(0, 2));
            Registers[block + 1] = (ushort)serial;
            Registers[block + 3] = days(made);
            if (!SecondGeneration)
            {
                setBytes(block + SPANS, ieee(0.0));
                setBytes(block + SPANS + 2, ieee(PRESSURE_SPAN));
                setBytes(block + SPANS + 5, ieee(0.0));
                setBytes(block + SPANS + 7, ieee(150.0));
            }
            if (serial != 0)
            {
                setBytes(block + ERROR_COUNTERS, bigEndian(15234));
                Registers[block + ERROR_COUNTERS + 2] = 3;
                Registers[block + ERROR_COUNTERS + 3] = 1;
                Registers[block + ERROR_COUNTERS + 5] = 2;
            }
        }

        /// <summary>
        /// A 256-byte calibration block as _parseCalibration_PT reads it, floats in the
        /// Microchip format.
        /// </summary>
        private static byte[] calibrationBlock(string prefix, uint serial, double[] coefficients, int np, int nt, double span)
        {
            byte[] block = new byte[BLOCK_SIZE];
            for (int i = 0; i < block.Length; i++)
            {
                block[i] = 0xFF;
            }
            ushort updated = days(new DateTime(2016, 2, 11));
            ushort calibrated = days(new DateTime(2016, 2, 9));
            block[4] = (byte)(updated >> 8);
            block[5] = (byte)updated;
            block[6] = (byte)(calibrated >> 8);
            block[7] = (byte)calibrated;
            block[8] = (byte)nt;
            block[9] = 1;
            block[10] = (byte)np;
            block[11] = 1;
            block[12] = block[13] = block[14] = block[15] = 0;
            block[16] = (byte)prefix[0];
            block[17] = (byte)prefix[1];
            block[18] = (byte)(serial >> 8);
            block[19] = (byte)serial;
            putMicrochipFloat(block, 20, MT);
            Array.Copy(bigEndian(FP0), 0, block, 24, 4);
            Array.Copy(bigEndian(FT0), 0, block, 28, 4);
            int j = 32;
            foreach (double coefficient in coefficients)
            {
                putMicrochipFloat(block, j, coefficient);
                j += 4;
            }
            putMicrochipFloat(block, j, span);
            putMicrochipFloat(block, j + 4, 0.0);
            return block;
        }

        protected override bool answersTo(byte address)
        {
            return address == (Registers[ADDRESS_AND_TOOLS] >> 8) || address == BROADCAST_ADDRESS;
        }

        protected override bool serves(byte functionCode, int start, int count)
        {
            int end = start + count;
            if (functionCode == modbusCommunicationCommands.FC_READ_COILS || functionCode == modbusCommunicationCommands.FC_WRITE_SINGLE_COIL)
            {
                return end <= 16;
            }
            return (end <= 128) || (start >= NAMES && end <= NAMES + 48)
                || (start >= INTERNAL_BLOCKS && end <= SPRITE_BLOCKS + 2 * BLOCK_SIZE)
                || (start >= CALIBRATIONS && end <= CALIBRATIONS + 4 * CALIBRATION_SIZE);
        }

        protected override byte[] handle(byte[] frame)
        {
            finishBusyWork(false);
            byte[] reply;
            if (Bootloading && RejectHexLine >= 0 && ReceivedHexLines.Count == RejectHexLine)
            {
                RejectHexLine = -1;
                ReceivedHexLines.Clear();
                return new byte[] { (byte)'F' };
            }
            if (Bootloading)
            {
                return base.handle(frame);
            }
            bootTarget = moduleAt(frame[0]);
            if (bootTarget > 0)
            {
                reply = handleModule(frame);
            }
            else if (!SecondGeneration && frame.Length > 1 && frame[1] == modbusCommunicationCommands.FC_FACTORY_RESET && myChecksum.checkCRC16(frame) && answersTo(frame[0]))
            {
                // The first generation restores its defaults through coil 15 only.
                reply = exception(frame, 0x01);
            }
            else
            {
                reply = base.handle(frame);
            }
            if (reply == null || ReplyFault == replyFault.None || Bootloading)
            {
                return reply;
            }
            switch (ReplyFault)
            {
                case replyFault.Silent:
                    return null;
                case replyFault.BadCrc:
                    reply = (byte[])reply.Clone();
                    reply[reply.Length - 1] ^= 0x5A;
                    return reply;
                default:
                    return exception(frame, 0x04);
            }
        }

        private int moduleAt(byte address)
        {
            for (int i = 0; i < ModuleAddresses.Length; i++)
            {
                if (ModulesFitted[i] && address == ModuleAddresses[i])
                {
                    return i + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// A 4-20 mA module answers its address (input register 3, high byte) and its bootloader
        /// command.
        /// </summary>
        private byte[] handleModule(byte[] frame)
        {
            if (frame.Length < 4 || !myChecksum.checkCRC16(frame))
            {
                return null;
            }
            switch (frame[1])
            {
                case modbusCommunicationCommands.FC_READ_INPUT_REGISTERS:
                case modbusCommunicationCommands.FC_READ_HOLDING_REGISTERS:
                    if (frame.Length == 8 && frame[2] == 0 && frame[3] == 3 && frame[4] == 0 && frame[5] == 1)
                    {
                        return myChecksum.appendCRC16(new byte[] { frame[0], frame[1], 2, frame[0], 0 });
                    }
                    return exception(frame, 0x02);
                case modbusCommunicationCommands.FC_BOOTLOADER:
                    startBootloader();
                    return frame;
                default:
                    return exception(frame, 0x01);
            }
        }

        protected override void beforeRead(byte functionCode, int start, int count)
        {
            int end = start + count;
            if (overlaps(start, end, CLOCK, 3) || (SecondGeneration && overlaps(start, end, CLOCK_GEN2, 3)))
            {
                setClockRegisters();
            }
            foreach (int block in gaugeBlocks())
            {
                if (Registers[block + 1] != 0 && overlaps(start, end, block + PRESSURE, VOLTAGE + 2 - PRESSURE))
                {
                    sample(block);
                }
            }
        }

        protected override void afterWrite(byte functionCode, int start, int count)
        {
            int end = start + count;
            if (functionCode == modbusCommunicationCommands.FC_WRITE_SINGLE_COIL)
            {
                if (start == COIL_DETECT_MODULES && Coils[COIL_DETECT_MODULES])
                {
                    detectModulesSince = DateTime.Now;
                }
                if (start == COIL_DEFAULTS_ON_REBOOT && Coils[COIL_DEFAULTS_ON_REBOOT] && !SecondGeneration)
                {
                    defaultsSince = DateTime.Now;
                }
                return;
            }
            if (overlaps(start, end, ADDRESS_AND_TOOLS, 1))
            {
                ModbusAddress = (byte)(Registers[ADDRESS_AND_TOOLS] >> 8);
            }
            // The second generation shows its clock at 28-30 and still takes it at 8-10.
            if (start <= CLOCK && end >= CLOCK + 3)
            {
                setClock(CLOCK);
            }
            else if (SecondGeneration && start <= CLOCK_GEN2 && end >= CLOCK_GEN2 + 3)
            {
                setClock(CLOCK_GEN2);
            }
        }

        protected override void factoryReset()
        {
            restoreDefaults();
        }

        protected override void deviceReset()
        {
            finishBusyWork(true);
        }

        protected override void firmwareUpdated(List<string> hexLines)
        {
            if (bootTarget > 0)
            {
                ModuleFirmware[bootTarget - 1] = hexLines;
                return;
            }
            Firmware = hexLines;
            // The firmware's build day is its last two data bytes (days since 1899-12-30, high
            // byte first); the unit reports it as its firmware date from now on.
            for (int i = hexLines.Count - 1; i >= 0; i--)
            {
                string line = hexLines[i];
                int length = int.Parse(line.Substring(1, 2), NumberStyles.HexNumber);
                if (line.Substring(7, 2) == "00" && length >= 2)
                {
                    Registers[FIRMWARE_DATE] = ushort.Parse(line.Substring(9 + 2 * (length - 2), 4), NumberStyles.HexNumber);
                    break;
                }
            }
        }

        /// <summary>
        /// Finishes module detection and the return to defaults once their time is up, or at once
        /// on a device reset.
        /// </summary>
        private void finishBusyWork(bool reset)
        {
            bool detect = Coils[COIL_DETECT_MODULES] && (reset || (DateTime.Now - detectModulesSince).TotalSeconds >= BUSY_SECONDS);
            if (!SecondGeneration && Coils[COIL_DEFAULTS_ON_REBOOT] && (reset || (DateTime.Now - defaultsSince).TotalSeconds >= BUSY_SECONDS))
            {
                restoreDefaults();
            }
            if (detect)
            {
                Coils[COIL_DETECT_MODULES] = false;
                int flags = Registers[CONNECTED_FLAGS_1];
                int[] bits = SecondGeneration ? new int[] { 3, 4 } : new int[] { 0, 1 };
                for (int i = 0; i < 2; i++)
                {
                    flags = ModulesFitted[i] ? flags | (1 << bits[i]) : flags & ~(1 << bits[i]);
                }
                Registers[CONNECTED_FLAGS_1] = (ushort)flags;
            }
        }

        /// <summary>
        /// Back to the settings the unit left the factory with; identity, gauges, calibrations,
        /// firmware and clock stay.
        /// </summary>
        private void restoreDefaults()
        {
            int[] settings = { ADDRESS_AND_TOOLS, GAUGE_COUNTS, SAMPLE_RATE, SPRITE_COUNT, CONNECTED_FLAGS_1, CONNECTED_FLAGS_2 };
            foreach (int register in settings)
            {
                Registers[register] = defaultRegisters[register];
            }
            Array.Copy(defaultRegisters, GAIN_VOLTAGE, Registers, GAIN_VOLTAGE, 128 - GAIN_VOLTAGE);
            Array.Copy(defaultRegisters, NAMES, Registers, NAMES, 48);
            foreach (int block in gaugeBlocks())
            {
                Array.Copy(defaultRegisters, block + SPANS, Registers, block + SPANS, 10);
                Registers[block + GAIN_GEN2] = defaultRegisters[block + GAIN_GEN2];
            }
            Array.Copy(defaultCoils, Coils, 16);
            ModbusAddress = (byte)(Registers[ADDRESS_AND_TOOLS] >> 8);
        }

        private IEnumerable<int> gaugeBlocks()
        {
            for (int g = 0; g < 4; g++)
            {
                yield return INTERNAL_BLOCKS + g * BLOCK_SIZE;
            }
            for (int g = 0; g < 4; g++)
            {
                yield return EXTERNAL_BLOCKS + g * BLOCK_SIZE;
            }
            yield return SPRITE_BLOCKS;
            yield return SPRITE_BLOCKS + BLOCK_SIZE;
        }

        /// <summary>
        /// Takes a new sample on a gauge: raw counts from what it measures now, readings from the
        /// raw counts through its stored calibration in the units the coils select.
        /// </summary>
        private void sample(int block)
        {
            double t = (DateTime.Now - started).TotalSeconds;
            int gauge = (block - INTERNAL_BLOCKS) / BLOCK_SIZE;
            double phase = gauge * 0.7;
            double pressure = 2400.0 + 350.0 * (gauge % 4) + 40.0 * Math.Sin(t / 60.0 + phase) + 5.0 * Math.Sin(t / 7.0);
            double temperature = 60.0 + 3.0 * Math.Sin(t / 300.0 + phase);

            // What the sensor puts out for these, through the calibration it was built with.
            double xT = temperature / (TEMPERATURE_SPAN * temperatureCoefficients[1]) - temperatureCoefficients[0] / temperatureCoefficients[1];
            double xP = (pressure / PRESSURE_SPAN - pressureCoefficients[0] - pressureCoefficients[1] * xT) / (pressureCoefficients[2] + pressureCoefficients[3] * xT);
            double[] raw = { Math.Round(FP0 + xP / MT) + noise.Next(-2, 3), Math.Round(FT0 + xT / MT) + noise.Next(-2, 3) };
            double[] last;
            if (lastRaw.TryGetValue(block, out last))
            {
                for (int i = 0; i < 2; i++)
                {
                    if (raw[i] == last[i])
                    {
                        raw[i]++;
                    }
                }
            }
            lastRaw[block] = raw;

            byte[] pressureCalibration, temperatureCalibration;
            if (block < EXTERNAL_BLOCKS)
            {
                int calibration = CALIBRATIONS + (block - INTERNAL_BLOCKS) / BLOCK_SIZE * CALIBRATION_SIZE;
                pressureCalibration = getBytes(calibration, BLOCK_SIZE);
                temperatureCalibration = getBytes(calibration + BLOCK_SIZE, BLOCK_SIZE);
            }
            else
            {
                pressureCalibration = remotePressureCalibration;
                temperatureCalibration = remoteTemperatureCalibration;
            }
            double realPressure = evaluate(pressureCalibration, pressureCalibration, raw[0], raw[1]);
            double realTemperature = evaluate(pressureCalibration, temperatureCalibration, raw[0], raw[1]);
            if (!Coils[COIL_NOT_BAR])
            {
                realPressure *= 0.0689475729;
            }
            else if (Coils[COIL_KPA])
            {
                realPressure *= 6.89475729;
            }
            if (Coils[COIL_FAHRENHEIT])
            {
                realTemperature = realTemperature * 9.0 / 5.0 + 32.0;
            }

            setBytes(block + PRESSURE, ieee(realPressure));
            setBytes(block + TEMPERATURE, ieee(realTemperature));
            setBytes(block + RAW_PRESSURE, bigEndian((uint)raw[0]));
            setBytes(block + RAW_TEMPERATURE, bigEndian((uint)raw[1]));
            setBytes(block + VOLTAGE, ieee(40.95 / (1.0 + 0.0095 * voltageIndex(block)) - 0.4 + 0.02 * Math.Sin(t)));

            // Every sample is a packet; now and then one comes in damaged.
            uint packets = ((uint)Registers[block + ERROR_COUNTERS] << 16 | Registers[block + ERROR_COUNTERS + 1]) + 1;
            setBytes(block + ERROR_COUNTERS, bigEndian(packets));
            if (packets % 500 == 0)
            {
                Registers[block + ERROR_COUNTERS + 2]++;
            }
        }

        /// <summary>
        /// The voltage table index that applies to the gauge of this block.
        /// </summary>
        private int voltageIndex(int block)
        {
            int gauge = block < EXTERNAL_BLOCKS ? (block - INTERNAL_BLOCKS) / BLOCK_SIZE : 0;
            byte[] table = getBytes(GAIN_VOLTAGE, 12);
            if (SecondGeneration)
            {
                return table[8 + gauge];
            }
            int[] firstByte = { 2, 2, 3, 5, 8 };
            int count = Math.Min(Math.Max(Registers[GAUGE_COUNTS] >> 8, 1), 4);
            return table[firstByte[count] + Math.Min(gauge, count - 1)];
        }

        /// <summary>
        /// A polynomial calibration applied to raw counts; the offsets and multiplier come from the
        /// pressure block, the coefficients, span and zero from the block given.
        /// </summary>
        private static double evaluate(byte[] pressureBlock, byte[] block, double rawPressure, double rawTemperature)
        {
            int nt = block[8];
            int np = block[10];
            if ((np + 1) * (nt + 1) > 36)
            {
                return double.NaN;
            }
            double multiplier = microchipFloat(pressureBlock, 20);
            double xP = multiplier * (rawPressure - readUInt(pressureBlock, 24));
            double xT = multiplier * (rawTemperature - readUInt(pressureBlock, 28));
            double x = 0;
            for (int i = np; i >= 0; i--)
            {
                double p = 0;
                for (int j = nt; j >= 0; j--)
                {
                    p = p * xT + microchipFloat(block, 32 + 4 * (i * (nt + 1) + j));
                }
                x = x * xP + p;
            }
            int k = 32 + 4 * (np + 1) * (nt + 1);
            return x * microchipFloat(block, k) + microchipFloat(block, k + 4);
        }

        private void setClockRegisters()
        {
            DateTime now = Clock;
            byte[] clock = { bcd(now.Year - 2000), bcd(now.Month), bcd(now.Day), bcd(now.Hour), bcd(now.Minute), bcd(now.Second) };
            setBytes(CLOCK, clock);
            if (SecondGeneration)
            {
                setBytes(CLOCK_GEN2, clock);
            }
        }

        private void setClock(int register)
        {
            byte[] clock = getBytes(register, 6);
            try
            {
                DateTime time = new DateTime(2000 + fromBcd(clock[0]), fromBcd(clock[1]), fromBcd(clock[2]), fromBcd(clock[3]), fromBcd(clock[4]), fromBcd(clock[5]));
                clockOffset = time - DateTime.Now;
            }
            catch (ArgumentOutOfRangeException)
            {
                // A clock that is no date is not taken.
            }
        }

        private static bool overlaps(int start, int end, int register, int count)
        {
            return start < register + count && end > register;
        }

        private void setBytes(int register, byte[] data)
        {
            for (int i = 0; i + 1 < data.Length; i += 2)
            {
                Registers[register + i / 2] = (ushort)((data[i] << 8) | data[i + 1]);
            }
        }

        private byte[] getBytes(int register, int length)
        {
            byte[] data = new byte[length];
            for (int i = 0; i < length; i++)
            {
                ushort value = Registers[register + i / 2];
                data[i] = (byte)(i % 2 == 0 ? value >> 8 : value);
            }
            return data;
        }

        private void setText(int register, string text)
        {
            byte[] data = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                data[i] = (byte)text[i];
            }
            setBytes(register, data);
        }

        private static byte[] bigEndian(params uint[] values)
        {
            byte[] data = new byte[4 * values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                data[4 * i] = (byte)(values[i] >> 24);
                data[4 * i + 1] = (byte)(values[i] >> 16);
                data[4 * i + 2] = (byte)(values[i] >> 8);
                data[4 * i + 3] = (byte)values[i];
            }
            return data;
        }

        private static uint readUInt(byte[] data, int index)
        {
            return (uint)(data[index] << 24 | data[index + 1] << 16 | data[index + 2] << 8 | data[index + 3]);
        }

        /// <summary>
        /// IEEE-754 single, high byte first.
        /// </summary>
        private static byte[] ieee(double value)
        {
            byte[] data = BitConverter.GetBytes((float)value);
            Array.Reverse(data);
            return data;
        }
    }
}
