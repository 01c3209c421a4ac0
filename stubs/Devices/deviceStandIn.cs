// Stand-in for a device on the program's serial link: the base of every simulated unit. It collects
// the bytes the program sends, cuts them into request frames as the unit's protocol defines them,
// and writes back the reply each unit computes from its own state.
using System;
using System.Collections.Generic;

namespace TalrafenDevices
{
    public abstract class deviceStandIn
    {
        /// <summary>
        /// The name the unit declares for its port (the WMI stand-in reports it as "name (COMn)").
        /// </summary>
        public abstract string DeviceName { get; }

        /// <summary>
        /// Length of the frame at the start of pending: 0 while more bytes are needed, -1 when the
        /// first byte cannot start a frame.
        /// </summary>
        protected abstract int frameLength(List<byte> pending);

        /// <summary>
        /// The reply to one complete frame, or null for no reply.
        /// </summary>
        protected abstract byte[] handle(byte[] frame);

        private List<byte> pending = new List<byte>();

        /// <summary>
        /// Length of the Intel-HEX line at the start of pending (a bootloader receives lines without
        /// CR/LF): ':' then 2 count, 4 address, 2 type, 2*count data and 2 checksum characters.
        /// </summary>
        protected static int hexLineLength(List<byte> pending)
        {
            if (pending[0] != (byte)':')
            {
                return -1;
            }
            if (pending.Count < 3)
            {
                return 0;
            }
            int count;
            if (!int.TryParse(((char)pending[1]).ToString() + (char)pending[2], System.Globalization.NumberStyles.HexNumber, null, out count))
            {
                return -1;
            }
            return 11 + 2 * count;
        }

        /// <summary>
        /// True when the bytes of an Intel-HEX line, its checksum included, add up to 0.
        /// </summary>
        protected static bool hexLineValid(string line)
        {
            if (line.Length < 11 || line[0] != ':' || line.Length % 2 == 0)
            {
                return false;
            }
            byte sum = 0;
            try
            {
                for (int i = 1; i < line.Length; i += 2)
                {
                    sum += Convert.ToByte(line.Substring(i, 2), 16);
                }
            }
            catch (FormatException)
            {
                return false;
            }
            return sum == 0 && line.Length == 11 + 2 * Convert.ToByte(line.Substring(1, 2), 16);
        }

        /// <summary>
        /// A date as the units keep it: days since 1899-12-30.
        /// </summary>
        public static ushort days(DateTime date)
        {
            return (ushort)(date.Date - new DateTime(1899, 12, 30)).TotalDays;
        }

        protected static byte bcd(int value)
        {
            return (byte)(((value / 10) << 4) | (value % 10));
        }

        protected static int fromBcd(int value)
        {
            return (value >> 4) * 10 + (value & 0x0F);
        }

        /// <summary>
        /// Stores a Microchip 32-bit float: the exponent in the first byte, the sign in the top bit of
        /// the second, then the mantissa.
        /// </summary>
        protected static void putMicrochipFloat(byte[] bytes, int index, double value)
        {
            uint ieee = BitConverter.ToUInt32(BitConverter.GetBytes((float)value), 0);
            bytes[index] = (byte)(ieee >> 23);
            bytes[index + 1] = (byte)(((ieee >> 24) & 0x80) | ((ieee >> 16) & 0x7F));
            bytes[index + 2] = (byte)(ieee >> 8);
            bytes[index + 3] = (byte)ieee;
        }

        protected static double microchipFloat(byte[] bytes, int index)
        {
            uint ieee = ((uint)(bytes[index + 1] & 0x80) << 24) | ((uint)bytes[index] << 23) | ((uint)(bytes[index + 1] & 0x7F) << 16)
                        | ((uint)bytes[index + 2] << 8) | bytes[index + 3];
            return BitConverter.ToSingle(BitConverter.GetBytes(ieee), 0);
        }

        /// <summary>
        /// Feeds received bytes; returns the replies of every frame they complete, in order.
        /// </summary>
        public List<byte[]> Receive(byte[] data)
        {
            List<byte[]> replies = new List<byte[]>();
            pending.AddRange(data);
            while (pending.Count > 0)
            {
                int length = frameLength(pending);
                if (length < 0)
                {
                    pending.RemoveAt(0);
                    continue;
                }
                if (length == 0 || pending.Count < length)
                {
                    break;
                }
                byte[] frame = pending.GetRange(0, length).ToArray();
                pending.RemoveRange(0, length);
                byte[] reply = handle(frame);
                if (reply != null && reply.Length > 0)
                {
                    replies.Add(reply);
                }
            }
            return replies;
        }

        /// <summary>
        /// Drops a partial frame after a pause, as a unit does when a message is cut short.
        /// </summary>
        public void Idle()
        {
            pending.Clear();
        }

        /// <summary>
        /// Serves the unit on a pseudo terminal until stopped.
        /// </summary>
        public void Serve(pseudoTerminal port, Func<bool> stopRequested)
        {
            DateTime lastByte = DateTime.Now;
            while (!stopRequested())
            {
                byte[] data = port.Read(50);
                if (data.Length == 0)
                {
                    if (pending.Count > 0 && (DateTime.Now - lastByte).TotalMilliseconds > 500)
                    {
                        Idle();
                    }
                    continue;
                }
                lastByte = DateTime.Now;
                foreach (byte[] reply in Receive(data))
                {
                    port.Write(reply);
                }
            }
        }
    }
}
