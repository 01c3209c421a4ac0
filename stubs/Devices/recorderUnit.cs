// Stand-in for a memory module (recorder, device ID 193) of model 1, 2 or 3 on the program's serial link.
// Models 1 and 2 answer requests FF FF 37 cmd len 00 [args] A8 55 xor with an acknowledge frame and then a
// response frame 37 cmd 00 N [data] xor (or, for page and block reads, the raw data and its XOR), from a
// NAND flash image: block 0 holds the bad-block table, block 1 the job lookup bitmap, and each block of a
// job carries a header in the first line of its first page's spare area; the pages hold the job's text
// records. FRAM holds the serial number and settings, EEPROM the job sequence number. Model 3 answers
// EA 57 frames (CRC-16) from an event log of 32-byte events, 120 to a 4096-byte page. The fixed
// identification and bootloader requests carry a 37 request inside an EA 57 frame; every model answers
// them in the 37 protocol. After the bootloader command the unit takes Intel-HEX lines ('.' per line,
// 'F' on a bad checksum, 'D' after the end-of-file record) and keeps the image; its firmware date is the
// 16-bit day number (high byte first) at the image's two highest addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Talrafen;

namespace TalrafenDevices
{
    public class recorderUnit : deviceStandIn
    {
        public const byte DEVICE_ID = 193;
        public const int FIRST_BLOCK = 4;
        // Model 3 event log: pages 768.. of 4096 bytes, eight 512-byte chunks of 15 events and a check row.
        public const int FIRST_LOG_PAGE = 768;
        public const int EVENTS_IN_A_PAGE = 120;

        public readonly int Model;
        public readonly int PageDataBytes;
        public readonly int LinesInAPage;
        public readonly int PagesInABlock;
        public readonly int Blocks;

        public byte[] Fram = new byte[8192];
        public byte[] Eeprom = new byte[256];
        public int FirmwareDate;
        public List<string> FirmwareHexLines = new List<string>();
        public bool Bootloading;
        private List<string> receivedHexLines = new List<string>();

        /// <summary>
        /// Flash pages (data then spare area) that hold anything; a page not in here reads erased (0xFF).
        /// </summary>
        private Dictionary<int, byte[]> pages = new Dictionary<int, byte[]>();
        public List<int> BadBlocks = new List<int>();

        /// <summary>
        /// Model 3: the event log, event id = index + 1, and the first event id of every job.
        /// </summary>
        public List<byte[]> Events = new List<byte[]>();
        public List<int> JobStartEvents = new List<int>();
        public bool Logging = true;

        /// <summary>
        /// The jobs recorded at start, with the data rows each holds.
        /// </summary>
        public List<recordedJob> Jobs = new List<recordedJob>();

        /// <summary>
        /// Fault injection for tests: the next this many acknowledge frames, response frames, or page or
        /// block data replies go out with a wrong XOR byte.
        /// </summary>
        public int BadAcknowledges;
        public int BadResponses;
        public int BadData;

        private checksum myChecksum = new checksum();
        private byte[] crc8Table = new byte[256];

        public class recordedJob
        {
            public uint Sequence;
            public DateTime Start;
            public int Interval;
            public ushort[] Serials;
            public byte Coils;
            public List<string> Rows = new List<string>();
        }

        public recorderUnit(int model)
        {
            if (model < 1 || model > 3)
            {
                throw new ArgumentException("Memory module model must be 1, 2 or 3.");
            }
            Model = model;
            PageDataBytes = model == 1 ? 2048 : 4096;
            LinesInAPage = model == 1 ? 33 : 68;
            PagesInABlock = model == 1 ? 64 : 128;
            Blocks = model == 1 ? 8192 : 2048;
            for (int i = 0; i < 256; i++)
            {
                int crc = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 0x80) != 0 ? ((crc << 1) ^ 0xE7) & 0xFF : (crc << 1) & 0xFF;
                }
                crc8Table[i] = (byte)crc;
            }

            FirmwareDate = (int)new DateTime(2019, 6, 14).ToOADate();
            Fram[2] = (byte)'M';
            Fram[3] = (byte)'M';
            Fram[4] = 4711 >> 8;
            Fram[5] = 4711 & 0xFF;
            restoreDefaults();
            // Settings in use, unlike the defaults: kPa, Fahrenheit, two gauges (model 3: three gauges).
            Fram[128] = 0x0E;
            Fram[9] = 2;
            Fram[0x81] = 1;
            Fram[0x82] = 1;
            Fram[0x80] = 3;

            Random random = new Random(model);
            if (model == 3)
            {
                recordEvents(new DateTime(2024, 3, 4, 8, 0, 0), 10, new ushort[] { 1201, 1202 }, 0x0A, 40, random);
                recordEvents(new DateTime(2024, 3, 5, 9, 30, 0), 1, new ushort[] { 2210 }, 0x4C, 300, random);
                recordEvents(new DateTime(2024, 3, 6, 14, 0, 0), 60, new ushort[] { 3101, 3102, 3103 }, 0x00, 2, random);
            }
            else
            {
                BadBlocks.Add(6);
                BadBlocks.Add(9);
                BadBlocks.Add(Blocks - 45);
                // Bad-block table: pages 0 (blocks from 0) and 1 (blocks from 4096), a 0 bit per bad block.
                foreach (int block in BadBlocks)
                {
                    int page = block < 4096 ? 0 : 1;
                    int bit = block % 4096;
                    pageFor(page)[bit / 8] &= (byte)~(1 << (bit % 8));
                }
                recordJob(new DateTime(2024, 3, 4, 8, 0, 0), 10, new ushort[] { 1201, 1202 }, 0x0A, 60, random);
                recordJob(new DateTime(2024, 3, 5, 9, 30, 0), 1, new ushort[] { 2210 }, 0x4C, model == 1 ? 3300 : 11500, random);
                recordJob(new DateTime(2024, 3, 6, 14, 0, 0), 60, new ushort[] { 3101, 3102, 3103 }, 0x00, 30, random);
            }
        }

        public override string DeviceName
        {
            get { return "Talrafen USB Memory Module"; }
        }

        /// <summary>
        /// Factory settings: psi, Celsius, no raw values or volts, one gauge; erases every job.
        /// </summary>
        private void restoreDefaults()
        {
            Fram[128] = 0x08;
            Fram[8] = 0;
            Fram[9] = 1;
            Fram[0x80] = 1;
            Fram[0x81] = 0;
            Fram[0x82] = 0;
            Fram[0x83] = 0;
            Fram[0x84] = 0;
            bulkErase();
            setSequenceNumber(0);
        }

        private uint sequenceNumber()
        {
            return (uint)((Eeprom[1] << 24) | (Eeprom[2] << 16) | (Eeprom[3] << 8) | Eeprom[4]);
        }

        private void setSequenceNumber(uint value)
        {
            Eeprom[1] = (byte)(value >> 24);
            Eeprom[2] = (byte)(value >> 16);
            Eeprom[3] = (byte)(value >> 8);
            Eeprom[4] = (byte)value;
        }

        #region flash (models 1 and 2)
        private byte[] pageFor(int page)
        {
            byte[] data;
            if (!pages.TryGetValue(page, out data))
            {
                data = new byte[LinesInAPage * 64];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = 0xFF;
                }
                pages[page] = data;
            }
            return data;
        }

        private byte[] readFlash(int page, int offset, int count)
        {
            byte[] result = new byte[count];
            byte[] data;
            pages.TryGetValue(page, out data);
            for (int i = 0; i < count; i++)
            {
                result[i] = data != null && offset + i < data.Length ? data[offset + i] : (byte)0xFF;
            }
            return result;
        }

        /// <summary>
        /// NAND programming: bits only go from 1 to 0.
        /// </summary>
        private void programPage(int page, int offset, byte[] bytes)
        {
            byte[] data = pageFor(page);
            for (int i = 0; i < bytes.Length && offset + i < data.Length; i++)
            {
                data[offset + i] &= bytes[i];
            }
        }

        private void eraseBlock(int block)
        {
            if (BadBlocks.Contains(block))
            {
                return;
            }
            for (int page = block * PagesInABlock; page < (block + 1) * PagesInABlock; page++)
            {
                pages.Remove(page);
            }
        }

        private void bulkErase()
        {
            if (Model == 3)
            {
                Events.Clear();
                JobStartEvents.Clear();
                return;
            }
            for (int block = 1; block < Blocks; block++)
            {
                eraseBlock(block);
            }
        }

        /// <summary>
        /// Records a job as the unit does: it starts on the next good block after the last job, flags that
        /// block in the lookup bitmap, writes a header into each block it uses (status 0xFF on the first,
        /// 0x00 on the others), and fills pages with whole text records, leaving the rest of a page erased.
        /// </summary>
        private void recordJob(DateTime start, int interval, ushort[] serials, byte coils, int samples, Random random)
        {
            uint sequence = sequenceNumber() + 1;
            setSequenceNumber(sequence);
            recordedJob job = new recordedJob { Sequence = sequence, Start = start, Interval = interval, Serials = serials, Coils = coils };
            Jobs.Add(job);

            int block = FIRST_BLOCK;
            while (block < Blocks && (pages.ContainsKey(block * PagesInABlock) || BadBlocks.Contains(block)))
            {
                block++;
            }
            pageFor(PagesInABlock)[block / 8] &= (byte)~(1 << (block % 8));

            int page = block * PagesInABlock;
            int used = 0;
            writeHeader(block, start, sequence, serials, coils, 0xFF);
            for (int i = 0; i < samples; i++)
            {
                DateTime time = start.AddSeconds((double)interval * i);
                StringBuilder row = new StringBuilder(time.ToString("yy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                for (int g = 0; g < serials.Length; g++)
                {
                    double pressure = 1450.0 + 40.0 * g + 25.0 * Math.Sin(i / 30.0 + g) + random.NextDouble();
                    double temperature = 21.0 + 3.0 * Math.Sin(i / 200.0) + g + random.NextDouble() / 10.0;
                    row.Append("\t" + pressure.ToString("F2", CultureInfo.InvariantCulture));
                    row.Append("\t" + temperature.ToString("F2", CultureInfo.InvariantCulture));
                    if ((coils & 0x40) != 0)
                    {
                        row.Append("\t" + ((int)(pressure * 1000.0)).ToString(CultureInfo.InvariantCulture));
                        row.Append("\t" + ((int)(temperature * 10000.0)).ToString(CultureInfo.InvariantCulture));
                    }
                    if ((coils & 0x80) != 0)
                    {
                        row.Append("\t" + (7.2 + random.NextDouble() / 10.0).ToString("F3", CultureInfo.InvariantCulture));
                    }
                }
                row.Append("\r\n");
                string text = row.ToString();
                job.Rows.Add(text);
                if (used + text.Length > PageDataBytes)
                {
                    page++;
                    used = 0;
                    if (page % PagesInABlock == 0)
                    {
                        block = page / PagesInABlock;
                        while (BadBlocks.Contains(block))
                        {
                            block++;
                        }
                        page = block * PagesInABlock;
                        writeHeader(block, time, sequence, serials, coils, 0x00);
                    }
                }
                programPage(page, used, Encoding.ASCII.GetBytes(text));
                used += text.Length;
            }
        }

        private void writeHeader(int block, DateTime time, uint sequence, ushort[] serials, byte coils, byte status)
        {
            byte[] header = new byte[64];
            for (int i = 0; i < header.Length; i++)
            {
                header[i] = 0xFF;
            }
            header[0] = 0x37;
            header[1] = bcd(time.Year - 2000);
            header[2] = bcd(time.Month);
            header[3] = bcd(time.Day);
            header[4] = bcd(time.Hour);
            header[5] = bcd(time.Minute);
            header[6] = bcd(time.Second);
            header[7] = (byte)(sequence >> 24);
            header[8] = (byte)(sequence >> 16);
            header[9] = (byte)(sequence >> 8);
            header[10] = (byte)sequence;
            header[11] = (byte)serials.Length;
            for (int g = 0; g < serials.Length && g < 25; g++)
            {
                header[12 + 2 * g] = (byte)(serials[g] >> 8);
                header[13 + 2 * g] = (byte)serials[g];
            }
            header[62] = coils;
            header[63] = status;
            programPage(block * PagesInABlock, PageDataBytes, header);
        }
        #endregion

        #region event log (model 3)
        private byte crc8(byte[] data, int start, int count)
        {
            byte crc = 0;
            for (int i = start; i < start + count; i++)
            {
                crc = crc8Table[crc ^ data[i]];
            }
            return crc;
        }

        private void logEvent(byte type, string prefix, ushort serial, DateTime time, byte[] payload)
        {
            int id = Events.Count + 1;
            byte[] e = new byte[32];
            e[0] = type;
            e[1] = (byte)id;
            e[2] = (byte)(id >> 8);
            e[3] = (byte)(id >> 16);
            e[4] = (byte)(id >> 24);
            e[5] = (byte)prefix[1];
            e[6] = (byte)prefix[0];
            e[7] = (byte)serial;
            e[8] = (byte)(serial >> 8);
            e[9] = bcd(time.Year - 2000);
            e[10] = bcd(time.Month);
            e[11] = bcd(time.Day);
            e[12] = bcd(time.Hour);
            e[13] = bcd(time.Minute);
            e[14] = bcd(time.Second);
            Array.Copy(payload, 0, e, 15, Math.Min(16, payload.Length));
            e[31] = crc8(e, 0, 31);
            Events.Add(e);
        }

        /// <summary>
        /// Model 3 settings as job-start flags: units (0x08 psi, 0x0A kPa, 0x00 bar), 0x04 Fahrenheit,
        /// 0x40 raw values.
        /// </summary>
        private byte jobFlags()
        {
            byte flags = (byte)(Fram[0x81] == 1 ? 0x0A : Fram[0x81] == 2 ? 0x00 : 0x08);
            if (Fram[0x82] == 1)
            {
                flags |= 0x04;
            }
            if (Fram[0x83] != 0)
            {
                flags |= 0x40;
            }
            return flags;
        }

        /// <summary>
        /// Starts a job: its job-start event carries the unit's serial number and settings.
        /// </summary>
        private void startJob(DateTime start, int interval, int tools, byte flags)
        {
            byte[] payload = new byte[16];
            payload[0] = (byte)tools;
            payload[5] = flags;
            payload[6] = (byte)interval;
            payload[7] = (byte)(interval >> 8);
            payload[8] = (byte)tools;
            DateTime firmware = DateTime.FromOADate(FirmwareDate);
            payload[11] = bcd(firmware.Month);
            payload[12] = bcd(firmware.Year % 100);
            JobStartEvents.Add(Events.Count + 1);
            logEvent(0x20, Encoding.ASCII.GetString(Fram, 2, 2), (ushort)((Fram[4] << 8) | Fram[5]), start, payload);
        }

        private void recordEvents(DateTime start, int interval, ushort[] serials, byte flags, int samples, Random random)
        {
            startJob(start, interval, serials.Length, flags);
            recordedJob job = new recordedJob { Sequence = (uint)JobStartEvents.Count, Start = start, Interval = interval, Serials = serials, Coils = flags };
            Jobs.Add(job);
            for (int i = 1; i <= samples; i++)
            {
                DateTime time = start.AddSeconds((double)interval * i);
                StringBuilder row = new StringBuilder(time.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture));
                for (int g = 0; g < serials.Length; g++)
                {
                    float pressure = (float)(1450.0 + 40.0 * g + 25.0 * Math.Sin(i / 30.0 + g) + random.NextDouble());
                    float temperature = (float)(21.0 + 3.0 * Math.Sin(i / 200.0) + g + random.NextDouble() / 10.0);
                    byte[] payload = new byte[16];
                    BitConverter.GetBytes(pressure).CopyTo(payload, 0);
                    BitConverter.GetBytes(temperature).CopyTo(payload, 4);
                    BitConverter.GetBytes((uint)(pressure * 1000.0f)).CopyTo(payload, 8);
                    BitConverter.GetBytes((uint)(temperature * 10000.0f)).CopyTo(payload, 12);
                    logEvent(0x31, "PT", serials[g], time, payload);
                    row.Append("\t" + pressure.ToString("F3", CultureInfo.InvariantCulture) + "\t" + temperature.ToString("F3", CultureInfo.InvariantCulture));
                }
                job.Rows.Add(row.ToString());
                if (i % 50 == 0)
                {
                    logEvent(0x10, Encoding.ASCII.GetString(Fram, 2, 2), (ushort)((Fram[4] << 8) | Fram[5]), time, new byte[16]);
                }
            }
        }

        /// <summary>
        /// One 4096-byte log page: eight chunks of 15 events and a row that makes each column's CRC-8 zero.
        /// </summary>
        private byte[] logPage(uint page)
        {
            byte[] data = new byte[4096];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = 0xFF;
            }
            for (int slot = 0; slot < EVENTS_IN_A_PAGE; slot++)
            {
                long id = (long)(page - FIRST_LOG_PAGE) * EVENTS_IN_A_PAGE + slot + 1;
                if (page >= FIRST_LOG_PAGE && id <= Events.Count)
                {
                    Array.Copy(Events[(int)id - 1], 0, data, (slot / 15) * 512 + (slot % 15) * 32, 32);
                }
            }
            for (int chunk = 0; chunk < 8; chunk++)
            {
                for (int column = 0; column < 32; column++)
                {
                    byte crc = 0;
                    for (int row = 0; row < 15; row++)
                    {
                        crc = crc8Table[crc ^ data[chunk * 512 + row * 32 + column]];
                    }
                    data[chunk * 512 + 15 * 32 + column] = crc;
                }
            }
            return data;
        }
        #endregion

        #region framing
        protected override int frameLength(List<byte> pending)
        {
            if (Bootloading && pending[0] == (byte)':')
            {
                return hexLineLength(pending);
            }
            if (Model == 3)
            {
                if (pending[0] != 0xEA || (pending.Count > 1 && pending[1] != 0x57))
                {
                    return -1;
                }
                return pending.Count < 4 ? 0 : (pending[2] | (pending[3] << 8)) + 2;
            }
            if (pending[0] != 0xFF || (pending.Count > 1 && pending[1] != 0xFF) || (pending.Count > 2 && pending[2] != 0x37))
            {
                return -1;
            }
            return pending.Count < 5 ? 0 : pending[4] + 6;
        }

        protected override byte[] handle(byte[] frame)
        {
            if (frame[0] == (byte)':')
            {
                return handleHexLine(frame);
            }
            if (Model == 3)
            {
                return handleFrame(frame);
            }
            return handleRequest(frame);
        }

        private byte[] xorFrame(byte command, byte[] data, ref int faults)
        {
            byte[] reply = new byte[data.Length + 5];
            reply[0] = 0x37;
            reply[1] = command;
            reply[2] = 0x00;
            reply[3] = (byte)(data.Length + 1);
            Array.Copy(data, 0, reply, 4, data.Length);
            byte xor = 0;
            for (int i = 0; i < reply.Length - 1; i++)
            {
                xor ^= reply[i];
            }
            reply[reply.Length - 1] = faults > 0 ? (byte)~xor : xor;
            if (faults > 0)
            {
                faults--;
            }
            return reply;
        }

        private byte[] acknowledge(byte command)
        {
            return xorFrame(command, new byte[] { 0x06, 0x00 }, ref BadAcknowledges);
        }

        private static byte[] join(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }

        /// <summary>
        /// A 37 request: acknowledge, then the response frame (data reads: the data and its XOR).
        /// </summary>
        private byte[] handleRequest(byte[] frame)
        {
            byte xor = 0;
            for (int i = 2; i < frame.Length; i++)
            {
                xor ^= frame[i];
            }
            if (xor != 0 || frame.Length < 9)
            {
                return null;
            }
            byte command = frame[3];
            if (Bootloading && command != 0x96)
            {
                // The bootloader answers only a new start, which restarts the transfer.
                return null;
            }
            int page = (frame.Length >= 14) ? (frame[6] << 16) | (frame[7] << 8) | frame[8] : 0;
            int offset = (frame.Length >= 14) ? (frame[9] << 8) | frame[10] : 0;
            switch (command)
            {
                case 0x00:
                    return join(acknowledge(command), xorFrame(command, new byte[] { DEVICE_ID, (byte)Model, (byte)(FirmwareDate >> 8), (byte)FirmwareDate }, ref BadResponses));
                case 0x01:
                    return join(acknowledge(command), xorFrame(command, new byte[] { 0 }, ref BadResponses));
                case 0x02:
                    bulkErase();
                    return join(acknowledge(command), xorFrame(command, new byte[] { 0 }, ref BadResponses));
                case 0x04:
                    eraseBlock(page / PagesInABlock);
                    return join(acknowledge(command), xorFrame(command, new byte[] { 0 }, ref BadResponses));
                case 0x08:
                    return join(acknowledge(command), xorFrame(command, readFlash(page, offset, 64), ref BadResponses));
                case 0x10:
                    return join(acknowledge(command), withXor(readFlash(page, 0, PageDataBytes)));
                case 0x20:
                    {
                        byte[] data = new byte[PagesInABlock * PageDataBytes];
                        for (int i = 0; i < PagesInABlock; i++)
                        {
                            readFlash(page + i, 0, PageDataBytes).CopyTo(data, i * PageDataBytes);
                        }
                        return join(acknowledge(command), withXor(data));
                    }
                case 0x40:
                    {
                        byte[] data = new byte[64];
                        Array.Copy(frame, 11, data, 0, 64);
                        programPage(page, offset, data);
                        return join(acknowledge(command), xorFrame(command, new byte[] { 0 }, ref BadResponses));
                    }
                case 187:
                    return join(acknowledge(command), xorFrame(command, new byte[] { Eeprom[frame[6]] }, ref BadResponses));
                case 188:
                    Eeprom[frame[6]] = frame[9];
                    return join(acknowledge(command), xorFrame(command, new byte[] { Eeprom[frame[6]] }, ref BadResponses));
                case 0xCC:
                    return join(acknowledge(command), xorFrame(command, new byte[] { Fram[((frame[6] << 8) | frame[7]) % Fram.Length] }, ref BadResponses));
                case 0xCD:
                    {
                        int address = ((frame[6] << 8) | frame[7]) % Fram.Length;
                        Fram[address] = frame[10];
                        return join(acknowledge(command), xorFrame(command, new byte[] { Fram[address] }, ref BadResponses));
                    }
                case 0x96:
                    Bootloading = true;
                    receivedHexLines.Clear();
                    return acknowledge(command);
                case 0x99:
                    restoreDefaults();
                    return acknowledge(command);
                default:
                    return null;
            }
        }

        private byte[] withXor(byte[] data)
        {
            byte xor = 0;
            foreach (byte b in data)
            {
                xor ^= b;
            }
            byte[] result = new byte[data.Length + 1];
            data.CopyTo(result, 0);
            result[data.Length] = BadData > 0 ? (byte)~xor : xor;
            if (BadData > 0)
            {
                BadData--;
            }
            return result;
        }

        /// <summary>
        /// An EA 57 frame (model 3): length, 10 00, module, command, payload, CRC-16.
        /// </summary>
        private byte[] handleFrame(byte[] frame)
        {
            if (frame.Length < 12 || myChecksum.ComputeCRC(frame, 2, frame.Length - 2) != 0)
            {
                return null;
            }
            int module = frame[6] | (frame[7] << 8);
            int command = frame[8] | (frame[9] << 8);
            byte[] payload = new byte[frame.Length - 12];
            Array.Copy(frame, 10, payload, 0, payload.Length);
            if (command == 0x8000)
            {
                // A 37 request carried inside.
                return handleRequest(payload);
            }
            if (Bootloading)
            {
                return null;
            }
            switch ((module << 16) | command)
            {
                case 0x00000004:
                    {
                        byte[] data = new byte[26];
                        data[0] = DEVICE_ID;
                        data[2] = Fram[3];
                        data[3] = Fram[2];
                        data[4] = Fram[5];
                        data[5] = Fram[4];
                        data[16] = (byte)'F';
                        data[24] = (byte)FirmwareDate;
                        data[25] = (byte)(FirmwareDate >> 8);
                        return eaFrame(module, command, 0, data);
                    }
                case 0x00030008:
                    {
                        byte[] data = new byte[32];
                        Array.Copy(Fram, 0x80, data, 6, 5);
                        return eaFrame(module, command, 0, data);
                    }
                case 0x0003000C:
                    if (payload.Length < 4)
                    {
                        return eaFrame(module, command, 0xFFFE, new byte[0]);
                    }
                    Fram[2] = payload[0];
                    Fram[3] = payload[1];
                    Fram[4] = payload[3];
                    Fram[5] = payload[2];
                    return eaFrame(module, command, 0, new byte[0]);
                case 0x00040012:
                    return eaFrame(module, command, 0, new byte[] { (byte)JobStartEvents.Count, (byte)(JobStartEvents.Count >> 8) });
                case 0x00040016:
                    {
                        int job = payload.Length >= 2 ? payload[0] | (payload[1] << 8) : 0;
                        if (job < 1 || job > JobStartEvents.Count)
                        {
                            return eaFrame(module, command, 0xFFFE, new byte[0]);
                        }
                        int first = JobStartEvents[job - 1];
                        int next = job < JobStartEvents.Count ? JobStartEvents[job] : Events.Count + 1;
                        byte[] data = new byte[20];
                        BitConverter.GetBytes((uint)first).CopyTo(data, 0);
                        BitConverter.GetBytes((uint)(next - first)).CopyTo(data, 4);
                        Array.Copy(Events[first - 1], 9, data, 8, 6);
                        Array.Copy(Events[next - 2], 9, data, 14, 6);
                        return eaFrame(module, command, 0, data);
                    }
                case 0x00040022:
                    {
                        uint id = payload.Length >= 5 ? BitConverter.ToUInt32(payload, 1) : 0;
                        uint page = id >= 1 && id <= Events.Count ? (uint)(FIRST_LOG_PAGE + (id - 1) / EVENTS_IN_A_PAGE) : 0xFFFFFFFF;
                        return eaFrame(module, command, 0, BitConverter.GetBytes(page));
                    }
                case 0x0004000A:
                    if (payload.Length < 8)
                    {
                        return eaFrame(module, command, 0xFFFE, new byte[0]);
                    }
                    return eaFrame(module, command, 0, logPage(BitConverter.ToUInt32(payload, 0)));
                case 0x00040080:
                    bulkErase();
                    return eaFrame(module, command, 0, new byte[0]);
                case 0x00040006:
                    Logging = false;
                    return eaFrame(module, command, 0, new byte[0]);
                case 0x00040010:
                    Logging = true;
                    startJob(DateTime.Now, 10, Fram[0x80], jobFlags());
                    return eaFrame(module, command, 0, new byte[] { (byte)JobStartEvents.Count, (byte)(JobStartEvents.Count >> 8) });
                default:
                    return eaFrame(module, command, 0xFFFF, new byte[0]);
            }
        }

        private byte[] eaFrame(int module, int command, int status, byte[] data)
        {
            int length = 12 + data.Length;
            byte[] reply = new byte[length + 2];
            reply[0] = 0xEA;
            reply[1] = 0x57;
            reply[2] = (byte)length;
            reply[3] = (byte)(length >> 8);
            reply[4] = 0x10;
            reply[5] = 0x00;
            reply[6] = (byte)module;
            reply[7] = (byte)(module >> 8);
            reply[8] = (byte)command;
            reply[9] = (byte)(command >> 8);
            reply[10] = (byte)status;
            reply[11] = (byte)(status >> 8);
            data.CopyTo(reply, 12);
            ushort crc = myChecksum.ComputeCRC(reply, 2, length - 2);
            reply[length] = (byte)crc;
            reply[length + 1] = (byte)(crc >> 8);
            return reply;
        }
        #endregion

        #region bootloader
        private byte[] handleHexLine(byte[] frame)
        {
            string line = Encoding.ASCII.GetString(frame);
            if (!hexLineValid(line))
            {
                // A bad line restarts the transfer from the first line.
                receivedHexLines.Clear();
                return new byte[] { (byte)'F' };
            }
            receivedHexLines.Add(line);
            if (line.Substring(7, 2) != "01")
            {
                return new byte[] { (byte)'.' };
            }
            Bootloading = false;
            FirmwareHexLines = new List<string>(receivedHexLines);
            // The image's two highest bytes are its firmware date.
            SortedDictionary<int, byte> image = new SortedDictionary<int, byte>();
            int upper = 0;
            foreach (string hex in FirmwareHexLines)
            {
                int count = Convert.ToInt32(hex.Substring(1, 2), 16);
                int address = Convert.ToInt32(hex.Substring(3, 4), 16);
                int type = Convert.ToInt32(hex.Substring(7, 2), 16);
                if (type == 0x02 || type == 0x04)
                {
                    upper = Convert.ToInt32(hex.Substring(9, 4), 16) << (type == 0x02 ? 4 : 16);
                }
                else if (type == 0x00)
                {
                    for (int i = 0; i < count; i++)
                    {
                        image[upper + address + i] = Convert.ToByte(hex.Substring(9 + 2 * i, 2), 16);
                    }
                }
            }
            if (image.Count >= 2)
            {
                List<byte> bytes = new List<byte>(image.Values);
                FirmwareDate = (bytes[bytes.Count - 2] << 8) | bytes[bytes.Count - 1];
            }
            return new byte[] { (byte)'D' };
        }
        #endregion
    }
}
