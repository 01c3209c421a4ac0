// Stand-in for a Modbus RTU unit (the acquisition units and their bootloaders): a 16-bit register file
// and coils that keep every write and return it on the next read, answered with the function codes of
// the program's modbusCommunicationCommands, CRC-16 checked both ways. After the vendor bootloader
// command the unit takes Intel-HEX lines, one reply byte per line, as its bootloader does.
using System;
using System.Collections.Generic;
using Talrafen;

namespace TalrafenDevices
{
    public abstract class modbusUnit : deviceStandIn
    {
        public const byte BROADCAST_ADDRESS = 250;

        public byte ModbusAddress = 1;
        public ushort[] Registers = new ushort[0x10000];
        public bool[] Coils = new bool[0x10000];

        /// <summary>
        /// True between the bootloader command and the end-of-file record of the hex file.
        /// </summary>
        public bool Bootloading;
        public List<string> ReceivedHexLines = new List<string>();

        protected checksum myChecksum = new checksum();

        protected override int frameLength(List<byte> pending)
        {
            if (Bootloading)
            {
                return hexLineLength(pending);
            }
            if (pending.Count < 2)
            {
                return 0;
            }
            switch (pending[1])
            {
                case modbusCommunicationCommands.FC_READ_COILS:
                case modbusCommunicationCommands.FC_READ_HOLDING_REGISTERS:
                case modbusCommunicationCommands.FC_READ_INPUT_REGISTERS:
                case modbusCommunicationCommands.FC_WRITE_SINGLE_COIL:
                case modbusCommunicationCommands.FC_WRITE_SINGLE_HOLDING_REGISTER:
                case modbusCommunicationCommands.FC_WRITE_SINGLE_INPUT_REGISTER:
                    return 8;
                case modbusCommunicationCommands.FC_WRITE_MULTIPLE_HOLDING_REGISTERS:
                case modbusCommunicationCommands.FC_WRITE_MULTIPLE_INPUT_REGISTERS:
                    return pending.Count < 7 ? 0 : 9 + pending[6];
                case modbusCommunicationCommands.FC_FACTORY_RESET:
                case modbusCommunicationCommands.FC_DEVICE_RESET:
                case modbusCommunicationCommands.FC_BOOTLOADER:
                    return 4;
                default:
                    // An unknown function: whatever has arrived is taken as the frame.
                    return pending.Count;
            }
        }

        /// <summary>
        /// True when the unit answers requests sent to this address.
        /// </summary>
        protected virtual bool answersTo(byte address)
        {
            return address == ModbusAddress || address == BROADCAST_ADDRESS;
        }

        /// <summary>
        /// True when the unit serves this register or coil range for the function code; a request
        /// outside it gets exception 02 (illegal data address).
        /// </summary>
        protected virtual bool serves(byte functionCode, int start, int count)
        {
            return start + count <= 0x10000;
        }

        /// <summary>
        /// Called before registers are read, so a unit can compute live values (samples, clock).
        /// </summary>
        protected virtual void beforeRead(byte functionCode, int start, int count)
        {
        }

        protected virtual ushort readRegister(byte functionCode, int register)
        {
            return Registers[register];
        }

        protected virtual void writeRegister(byte functionCode, int register, ushort value)
        {
            Registers[register] = value;
        }

        /// <summary>
        /// Called after a write request has been applied.
        /// </summary>
        protected virtual void afterWrite(byte functionCode, int start, int count)
        {
        }

        protected virtual bool readCoil(int coil)
        {
            return Coils[coil];
        }

        protected virtual void writeCoil(int coil, bool value)
        {
            Coils[coil] = value;
        }

        protected virtual void factoryReset()
        {
        }

        protected virtual void deviceReset()
        {
        }

        /// <summary>
        /// Called with the received lines once the end-of-file record arrives.
        /// </summary>
        protected virtual void firmwareUpdated(List<string> hexLines)
        {
        }

        /// <summary>
        /// Replies to a function code this class does not know; the default is exception 01.
        /// </summary>
        protected virtual byte[] otherFunction(byte[] frame)
        {
            return exception(frame, 0x01);
        }

        protected override byte[] handle(byte[] frame)
        {
            if (Bootloading)
            {
                return handleHexLine(frame);
            }
            if (frame.Length < 4 || !myChecksum.checkCRC16(frame) || !answersTo(frame[0]))
            {
                return null;
            }
            byte functionCode = frame[1];
            int first = frame.Length >= 6 ? (frame[2] << 8) | frame[3] : 0;
            int second = frame.Length >= 6 ? (frame[4] << 8) | frame[5] : 0;

            switch (functionCode)
            {
                case modbusCommunicationCommands.FC_READ_COILS:
                    {
                        if (second < 1 || !serves(functionCode, first, second))
                        {
                            return exception(frame, 0x02);
                        }
                        int byteCount = (second + 7) / 8;
                        byte[] reply = new byte[3 + byteCount];
                        reply[0] = frame[0];
                        reply[1] = functionCode;
                        reply[2] = (byte)byteCount;
                        for (int i = 0; i < second; i++)
                        {
                            if (readCoil(first + i))
                            {
                                reply[3 + i / 8] |= (byte)(1 << (i % 8));
                            }
                        }
                        return myChecksum.appendCRC16(reply);
                    }
                case modbusCommunicationCommands.FC_READ_HOLDING_REGISTERS:
                case modbusCommunicationCommands.FC_READ_INPUT_REGISTERS:
                    {
                        if (second < 1 || second > 125 || !serves(functionCode, first, second))
                        {
                            return exception(frame, 0x02);
                        }
                        beforeRead(functionCode, first, second);
                        byte[] reply = new byte[3 + 2 * second];
                        reply[0] = frame[0];
                        reply[1] = functionCode;
                        reply[2] = (byte)(2 * second);
                        for (int i = 0; i < second; i++)
                        {
                            ushort value = readRegister(functionCode, first + i);
                            reply[3 + 2 * i] = (byte)(value >> 8);
                            reply[4 + 2 * i] = (byte)value;
                        }
                        return myChecksum.appendCRC16(reply);
                    }
                case modbusCommunicationCommands.FC_WRITE_SINGLE_COIL:
                    if (!serves(functionCode, first, 1) || (second != 0xFF00 && second != 0x0000))
                    {
                        return exception(frame, 0x02);
                    }
                    writeCoil(first, second == 0xFF00);
                    afterWrite(functionCode, first, 1);
                    return frame;
                case modbusCommunicationCommands.FC_WRITE_SINGLE_HOLDING_REGISTER:
                case modbusCommunicationCommands.FC_WRITE_SINGLE_INPUT_REGISTER:
                    if (!serves(functionCode, first, 1))
                    {
                        return exception(frame, 0x02);
                    }
                    writeRegister(functionCode, first, (ushort)second);
                    afterWrite(functionCode, first, 1);
                    return frame;
                case modbusCommunicationCommands.FC_WRITE_MULTIPLE_HOLDING_REGISTERS:
                case modbusCommunicationCommands.FC_WRITE_MULTIPLE_INPUT_REGISTERS:
                    {
                        if (second < 1 || frame[6] != 2 * second || !serves(functionCode, first, second))
                        {
                            return exception(frame, 0x02);
                        }
                        for (int i = 0; i < second; i++)
                        {
                            writeRegister(functionCode, first + i, (ushort)((frame[7 + 2 * i] << 8) | frame[8 + 2 * i]));
                        }
                        afterWrite(functionCode, first, second);
                        byte[] reply = new byte[6];
                        Array.Copy(frame, reply, 6);
                        return myChecksum.appendCRC16(reply);
                    }
                case modbusCommunicationCommands.FC_FACTORY_RESET:
                    factoryReset();
                    return frame;
                case modbusCommunicationCommands.FC_DEVICE_RESET:
                    deviceReset();
                    return null;
                case modbusCommunicationCommands.FC_BOOTLOADER:
                    startBootloader();
                    return frame;
                default:
                    return otherFunction(frame);
            }
        }

        /// <summary>
        /// Enters the bootloader: the following traffic is Intel-HEX lines.
        /// </summary>
        protected void startBootloader()
        {
            Bootloading = true;
            ReceivedHexLines.Clear();
        }

        private byte[] handleHexLine(byte[] frame)
        {
            string line = System.Text.Encoding.ASCII.GetString(frame);
            if (!hexLineValid(line))
            {
                // A bad line restarts the transfer from the first line.
                ReceivedHexLines.Clear();
                return new byte[] { (byte)'F' };
            }
            ReceivedHexLines.Add(line);
            if (line.Substring(7, 2) == "01")
            {
                Bootloading = false;
                firmwareUpdated(new List<string>(ReceivedHexLines));
                return new byte[] { (byte)'D' };
            }
            return new byte[] { (byte)'.' };
        }

        protected byte[] exception(byte[] frame, byte code)
        {
            return myChecksum.appendCRC16(new byte[] { frame[0], (byte)(frame[1] | 0x80), code });
        }
    }
}
