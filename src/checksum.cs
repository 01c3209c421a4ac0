using System;

namespace Talrafen;

/// <summary>
/// Frame checks used on the serial links: the Modbus RTU CRC-16 (also used by the Gen3 recorder and the
/// SRO gauge EPC frames) and the XOR checksum of the memory module's 0x37 frames.
/// </summary>
public class checksum
{
    /// <summary>
    /// CRC-16/MODBUS (reflected polynomial 0xA001, initial value 0xFFFF) over count bytes from start.
    /// A count of 0 runs to the end of the buffer. Over a frame that ends in its own CRC (low byte
    /// first) the result is 0.
    /// </summary>
    public ushort ComputeCRC(byte[] buffer, int start, int count)
    {
        ushort crc = 0xFFFF;

        if (count == 0)
        {
            count = buffer.Length - start;
        }

        for (int i = start; i < start + count; i++)
        {
            crc ^= buffer[i];
            for (int bit = 0; bit < 8; bit++)
            {
                if ((crc & 0x0001) != 0)
                {
                    crc = (ushort)((crc >> 1) ^ 0xA001);
                }
                else
                {
                    crc = (ushort)(crc >> 1);
                }
            }
        }
        return crc;
    }

    /// <summary>
    /// Returns the frame with its CRC-16 appended, low byte first.
    /// </summary>
    public byte[] appendCRC16(byte[] frame)
    {
        ushort crc = ComputeCRC(frame, 0, frame.Length);
        byte[] result = new byte[frame.Length + 2];
        Array.Copy(frame, result, frame.Length);
        result[frame.Length] = (byte)(crc & 0xFF);
        result[frame.Length + 1] = (byte)(crc >> 8);
        return result;
    }

    /// <summary>
    /// True when the last two bytes of the frame are the CRC-16 of the bytes before them.
    /// </summary>
    public bool checkCRC16(byte[] frame)
    {
        return ComputeCRC(frame, 0, frame.Length) == 0;
    }

    /// <summary>
    /// Returns the frame with its last byte, left free by the caller, set to the XOR of every byte from
    /// startIndex before it.
    /// </summary>
    public byte[] appendXORchecksum(byte[] frame, int startIndex)
    {
        byte xor = 0;
        for (int i = startIndex; i < frame.Length - 1; i++)
        {
            xor ^= frame[i];
        }
        byte[] result = (byte[])frame.Clone();
        result[frame.Length - 1] = xor;
        return result;
    }

    /// <summary>
    /// True when the last byte of the frame is the XOR of the bytes before it.
    /// </summary>
    public bool checkXOR(byte[] frame)
    {
        byte xor = 0;
        for (int i = 0; i < frame.Length - 1; i++)
        {
            xor ^= frame[i];
        }
        return xor == frame[frame.Length - 1];
    }
}
