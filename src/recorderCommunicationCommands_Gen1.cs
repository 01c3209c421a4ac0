/*
 * Builds raw command packets for a recorder's memory: erase a block, read a line, page or block,
 * and write a line. Each builder fills a fixed header, a command type byte, three address bytes
 * and two data or payload bytes, then passes the array to myChecksum.appendXORchecksum. The ref
 * flags tell the caller which kind of reply to expect and the fewest bytes to wait for. Line-based
 * commands split a line number into a block number (line / 33) and a 64-byte offset within it
 * (line % 33 * 64).
 */
using System;
using System.Text;

using Talrafen.Device_Classes;
namespace Talrafen;

public class recorderCommunicationCommands_Gen1 : recorderCommunicationCommands_General
{
    public recorderCommunicationCommands_Gen1()
        : base()
    {
    }

    /// <summary>
    /// The block number is scaled by 64, and its three low bytes are placed most significant first
    /// in bytes 6 to 8, given a little-endian host where BitConverter puts the least significant
    /// byte at index 0. Block 5 gives 320 = 0x000140, so bytes 6, 7 and 8 are 0x00, 0x01 and 0x40.
    /// Bits above 24 are dropped, data bytes 9 and 10 stay zero, and a standard reply of at least
    /// one byte is expected.
    /// </summary>
    public byte[] eraseBlock(UInt32 block, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect)
    {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte high = 0;
        byte mid = 0;

        byte low = 0;
        byte msb = 0;
        byte lsb = 0;

        UInt32 block64 = block * 64u;

        byte[] block64Array = BitConverter.GetBytes(block64);
        low = block64Array[0];
        msb = block64Array[1];
        lsb = block64Array[2];

        // Packet
        byte[] packet = new byte[14];
        packet[0] = 255; // group no
        packet[1] = 255; // subgroup
        packet[2] = 55; //priority
        packet[3] = 4; // type
        packet[4] = 8; // config
        packet[5] = 0; // control
        packet[6] = lsb; // high address
        packet[7] = msb; // mid address
        packet[8] = low; // low address
        packet[9] = mid; // data
        packet[10] = high; // data
        packet[11] = 168; // index
        packet[12] = (byte)'U';

        // The array returned by appendXORchecksum replaces packet, so the caller receives that
        // returned array.
        packet = myChecksum.appendXORchecksum(packet, 2);
        myChecksum.checkXOR(packet);

        return packet;
    }

    public byte[] readLine(UInt32 line, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect)
    {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte high = 0;
        byte mid = 0;

        byte low = 0;
        byte msb = 0;
        byte lsb = 0;

        UInt32 block64 = line / 33u;
        UInt32 line64 = line % 33u; //Determine the 64B block pointer

        byte[] block64Array = BitConverter.GetBytes(block64);
        byte[] line64Array = BitConverter.GetBytes(line64 * 64u);
        byte[] convertedLine = new byte[14];

        high = line64Array[0];
        mid = line64Array[1];

        low = block64Array[0];
        msb = block64Array[1];
        lsb = block64Array[2];

        // Packet
        convertedLine[0] = 255; // group no
        convertedLine[1] = 255; // subgroup
        convertedLine[2] = 55; //priority
        convertedLine[3] = 8; // type
        convertedLine[4] = 8; // config
        convertedLine[5] = 0; // control
        convertedLine[6] = lsb; // high address
        convertedLine[7] = msb; // mid address
        convertedLine[8] = low; // low address
        convertedLine[9] = mid; // data
        convertedLine[10] = high; // data
        convertedLine[11] = 168; // index
        convertedLine[12] = (byte)'U';

        convertedLine = myChecksum.appendXORchecksum(convertedLine, 2);
        myChecksum.checkXOR(convertedLine);

        return convertedLine;
    }

    /// <summary>
    /// The page number is used unscaled as the address, and a read-type reply of at least 2049
    /// bytes, one more than 2048, is expected.
    /// </summary>
    public byte[] readPage(UInt32 page, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect)
    {
        standardMessageResponse = false;
        readMessageResponse = true;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 2049;

        byte high = 0;
        byte mid = 0;

        byte low = 0;
        byte msb = 0;
        byte lsb = 0;

        byte[] pageArray = BitConverter.GetBytes(page);
        low = pageArray[0];
        msb = pageArray[1];
        lsb = pageArray[2];
        byte[] packet = new byte[14];
        // Packet
        packet[0] = 255; // group no
        packet[1] = 255; // subgroup
        packet[2] = 55; //priority
        packet[3] = 16; // type
        packet[4] = 8; // config
        packet[5] = 0; // control
        packet[6] = lsb; // high address
        packet[7] = msb; // mid address
        packet[8] = low; // low address
        packet[9] = mid; // data
        packet[10] = high; // data
        packet[11] = 168; // index
        packet[12] = (byte)'U';

        packet = myChecksum.appendXORchecksum(packet, 2);
        myChecksum.checkXOR(packet);

        return packet;
    }

    /// <summary>
    /// Same address scaling as eraseBlock, with type 32, and a read-type reply of at least 131073
    /// bytes, one more than 128 * 1024, is expected.
    /// </summary>
    public byte[] readBlock(UInt32 block, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect)
    {
        standardMessageResponse = false;
        readMessageResponse = true;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 131073;

        byte high = 0;
        byte mid = 0;

        byte low = 0;
        byte msb = 0;
        byte lsb = 0;

        UInt32 block64 = block * 64u;

        byte[] block64Array = BitConverter.GetBytes(block64);
        low = block64Array[0];
        msb = block64Array[1];
        lsb = block64Array[2];

        // Packet
        byte[] packet = new byte[14];
        packet[0] = 255; // group no
        packet[1] = 255; // subgroup
        packet[2] = 55; //priority
        packet[3] = 32; // type
        packet[4] = 8; // config
        packet[5] = 0; // control
        packet[6] = lsb; // high address
        packet[7] = msb; // mid address
        packet[8] = low; // low address
        packet[9] = mid; // data
        packet[10] = high; // data
        packet[11] = 168; // index
        packet[12] = (byte)'U';

        packet = myChecksum.appendXORchecksum(packet, 2);
        myChecksum.checkXOR(packet);

        return packet;
    }
     /// <summary>
     /// Builds a 76-byte packet with type 64 and config 70 that carries 64 data bytes at offsets 11
     /// to 74, in place of the index and 'U' bytes. Shorter arrays are zero-padded, and only the
     /// first 64 bytes of longer ones are copied. The address is split as in readLine, using
     /// Math.DivRem.
     /// </summary>
     public byte[] writeLine(int line, byte[] dataArray, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect)
    {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte high = 0;
        byte mid = 0;

        byte low = 0;
        byte msb = 0;
        byte lsb = 0;

        int remainder;
        int block64 = Math.DivRem(line, 33, out remainder);

        byte[] block64Array = BitConverter.GetBytes(block64);
        byte[] line64Array = BitConverter.GetBytes(remainder * 64);
        byte[] packet = new byte[76];
        high = line64Array[0];
        mid = line64Array[1];

        low = block64Array[0];
        msb = block64Array[1];
        lsb = block64Array[2];

        // Packet
        packet[0] = 255; // group no
        packet[1] = 255; // subgroup
        packet[2] = 55; //priority
        packet[3] = 64; // type
        packet[4] = 70; // config
        packet[5] = 0; // control
        packet[6] = lsb; // high address
        packet[7] = msb; // mid address
        packet[8] = low; // low address
        packet[9] = mid; // data
        packet[10] = high; // data
        int i;
        if (dataArray.Length < 64)
        {
            for (i = 0; i < dataArray.Length; i++)
                packet[11 + i] = dataArray[i];
            for (i = dataArray.Length; i < 64; i++)
                packet[11 + i] = 0;
        }
        else
        {
            for (i = 0; i < 64; i++)
                packet[11 + i] = dataArray[i];

        }
        packet = myChecksum.appendXORchecksum(packet, 2);
       
        return packet;
    }
}
