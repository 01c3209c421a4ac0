/*
 * Builds command byte arrays for the SAU board. Through four ref parameters it also tells the
 * caller how to wait for each reply: which of three reply kinds to expect, and a minimum byte
 * count. Most builders share one layout: 0xFF 0xFF 0x37, a command byte, a two-byte length, the
 * fields, usually 0xA8 0x55, then a last byte left zero before appendXORchecksum runs from index
 * 2. versionInformation and bootloaderStart return fixed 21-byte frames with an EA 57 header
 * instead. Multi-byte fields come from BitConverter, so their byte order assumes a little-endian
 * host.
 */
using System;
namespace Talrafen;

public class recorderCommunicationCommands_General {

    /// <summary>
    /// Protected so the Gen3 subclass computes its CRC with the same instance. This class calls
    /// only appendXORchecksum and checkXOR on it.
    /// </summary>
    protected checksum myChecksum = new checksum();

    /// <summary>
    /// This method is designed to populate important variables for a serial port send and recieve routine based 
    /// on the retrieved 10 byte Version Information from the Gen3 recorder
    /// </summary>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <param name="minimumBytesToExpect"></param>
    /// <returns></returns>
    public virtual byte[] versionInformation(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        // Every byte is fixed and nothing is computed at run time. The first ten bytes follow the
        // EA 57 layout of Gen3's SerializeCommand, with length 0x13 (19, so 21 bytes in all).
        // Bytes 10 to 18 carry a nine-byte command laid out like sendNull's: 0xFF 0xFF 0x37, the
        // command byte, 3 and 0, then 0xA8 0x55.
        byte[] toSAU = new byte[21];
        toSAU[0] = 0xEA;
        toSAU[1] = 0x57;
        toSAU[2] = 0x13;
        toSAU[3] = 0;
        toSAU[4] = 0x10;
        toSAU[5] = 0;
        toSAU[6] = 0x00;
        toSAU[7] = 0;
        toSAU[8] = 0;
        toSAU[9] = 0x80;
        toSAU[10] = 0xFF;
        toSAU[11] = 0xFF;
        toSAU[12] = 0x37;
        toSAU[13] = 0;
        toSAU[14] = 3;
        toSAU[15] = 0;
        toSAU[16] = 0xA8;
        toSAU[17] = 0x55;
        toSAU[18] = 0xC9;
        toSAU[19] = 0xEC;
        toSAU[20] = 0x74;

        return toSAU;
    }

    /// <summary>
    /// This method sends the SAU board a cmdNull command used by the Talrafen software to tell the recorder is via the data port.  Needed on Model1 and Gen3.
    /// </summary>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <param name="minimumBytesToExpect"></param>
    /// <returns></returns>
    public virtual byte[] sendNull(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        // Bytes 0 to 7 are filled and index 8 stays zero going into appendXORchecksum. That call
        // starts at index 2, past the 0xFF 0xFF pair.
        byte[] toSAU = new byte[9];
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 0x01;
        toSAU[4] = 3;
        toSAU[5] = 0;
        toSAU[6] = 0xA8;
        toSAU[7] = 0x55;
        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        myChecksum.checkXOR(toSAU);
        return toSAU;
    }

    /// <summary>
    /// Same nine-byte shape as sendNull with command 0x02 and no fields. It waits for a one-byte
    /// standard reply.
    /// </summary>
    public virtual byte[] bulkErase(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte[] toSAU = new byte[9];
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;    //Command Start Byte
        toSAU[3] = 0x02;
        toSAU[4] = 3;
        toSAU[5] = 0;
        toSAU[6] = 0xA8;
        toSAU[7] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        myChecksum.checkXOR(toSAU);

        return toSAU;
    }

    #region erase Block Command
    /// <summary>
    /// Turns the block number into a starting page with the same factor readBlock uses: 64 on
    /// model1, 128 otherwise. The page goes out as three bytes, most significant first, followed by
    /// two zero bytes.
    /// </summary>
    public byte[] eraseBlock(uint block, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect, bool model1) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte ddffwwxx = 0;
        byte ddffwwyy = 0;
        byte ddffwwzz = 0;
        byte ddffwwaa = 0;
        byte ddffwwbb = 0;
        uint line;

        if (model1) {
            // Block 3 on a non-model1 board gives 384 = 0x000180, sent as 0x00, 0x01, 0x80. Only
            // 24 bits are sent, so a product of 2^24 or more loses its top byte; that happens from
            // block 131072 on non-model1.
            line = block * 64;
        }

        else {
            line = block * 128;
        }

        // On a little-endian host convert[0] is the low byte, which is why the assignments below
        // reverse the order.
        byte[] convert = BitConverter.GetBytes(line);

        ddffwwzz = convert[0];
        ddffwwaa = convert[1];
        ddffwwbb = convert[2];

        byte[] toSAU = new byte[14];
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 0x04; //cmdEraseBlock
        toSAU[4] = 8;
        toSAU[5] = 0;
        // ddffwwyy and ddffwwxx are never assigned here, so the two bytes after the page are
        // always zero for an erase.
        toSAU[6] = ddffwwbb;
        toSAU[7] = ddffwwaa;
        toSAU[8] = ddffwwzz;
        toSAU[9] = ddffwwyy;
        toSAU[10] = ddffwwxx;
        toSAU[11] = 0xA8;
        toSAU[12] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        myChecksum.checkXOR(toSAU);

        return toSAU;
    }
    #endregion eraseBlock Command

    #region read Line Command
    public byte[] readLine(uint line, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect, bool model1) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        #region Variable Declarations
        byte ddffwwxx = 0;

        byte ddffwwyy = 0;

        byte ddffwwzz = 0;

        byte ddffwwaa = 0;

        byte ddffwwbb = 0;
        #endregion Variable Declarations

        #region Convert line number to line and offset and then to byte array
        uint whole;
        uint remainder;
        if (model1) {
            whole = line / 33;
            remainder = line % 33;
        }

        else {
            whole = line / 68;
            remainder = line % 68;
        }

        byte[] convert = BitConverter.GetBytes(whole);
        // remainder × 64 is at most 32 × 64 = 2048 on model1 and 67 × 64 = 4288 otherwise, so the
        // two offset bytes always hold it.
        byte[] convertOffset = BitConverter.GetBytes(remainder * 64);   //Offset within Physical page of SPI Flash
        #endregion Convert line number to line and offset and then to byte array

        #region Load the array
        byte[] toSAU = new byte[14];
        ddffwwxx = convertOffset[0];
        ddffwwyy = convertOffset[1];
        ddffwwzz = convert[0];
        ddffwwaa = convert[1];
        ddffwwbb = convert[2];

        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 8;
        toSAU[4] = 8;
        toSAU[5] = 0;
        toSAU[6] = ddffwwbb;
        toSAU[7] = ddffwwaa;
        toSAU[8] = ddffwwzz;
        toSAU[9] = ddffwwyy;
        toSAU[10] = ddffwwxx;
        toSAU[11] = 0xA8;
        toSAU[12] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        myChecksum.checkXOR(toSAU);
        #endregion Load the array

        return toSAU;
    }
    #endregion read Line Command

    #region readpage Command
    public byte[] readPage(uint page, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect, bool model1) {
        // readPage and readBlock are the only builders here that ask for a read-message reply
        // instead of a standard one.
        standardMessageResponse = false;
        readMessageResponse = true;
        acknowledgeOnlyResponse = false;

        // One page plus one byte: 2048 + 1 on model1, 4096 + 1 otherwise.
        if (model1) {
            minimumBytesToExpect = 2049;
        }

        else {
            minimumBytesToExpect = 4097;
        }

        #region Variable Declarations
        byte ddffwwxx = 0;

        byte ddffwwyy = 0;

        byte ddffwwzz = 0;

        byte ddffwwaa = 0;

        byte ddffwwbb = 0;
        #endregion Variable Declarations

        #region Convert line number to line and offset and then to byte array
        byte[] convert = BitConverter.GetBytes(page);   //This is the page number, not the line number
        #endregion Convert line number to line and offset and then to byte array

        #region Load the array
        byte[] toSAU = new byte[14];
        ddffwwzz = convert[0];
        ddffwwaa = convert[1];
        ddffwwbb = convert[2];

        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 0x10;
        toSAU[4] = 8;
        toSAU[5] = 0;
        // Only the low 24 bits of page are sent, most significant first. The two offset bytes are
        // never assigned and stay zero.
        toSAU[6] = ddffwwbb;
        toSAU[7] = ddffwwaa;
        toSAU[8] = ddffwwzz;
        toSAU[9] = ddffwwyy;
        toSAU[10] = ddffwwxx;
        toSAU[11] = 0xA8;
        toSAU[12] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        myChecksum.checkXOR(toSAU);
        #endregion Load the array

        return toSAU;
    }
    #endregion readpage Command

    #region readBlock Command
    /// <summary>
    /// Waits for a whole block plus one byte: 64 pages of 2048 bytes on model1 (131073) and 128
    /// pages of 4096 otherwise (524289). The address sent is the block's first page, block × 64 or
    /// block × 128, packed in the same way as in eraseBlock.
    /// </summary>
    public byte[] readBlock(uint block, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect, bool model1) {
        standardMessageResponse = false;
        readMessageResponse = true;
        acknowledgeOnlyResponse = false;

        if (model1) {
            minimumBytesToExpect = (64 * 2048) + 1;
        }

        else {
            minimumBytesToExpect = (128 * 4096) + 1;
        }

        #region Variable Declarations
        byte ddffwwxx = 0;

        byte ddffwwyy = 0;

        byte ddffwwzz = 0;

        byte ddffwwaa = 0;

        byte ddffwwbb = 0;
        uint line;
        #endregion Variable Declarations

        #region Convert line number to line and offset and then to byte array
        if (model1) {
            line = block * 64;
        }

        else {
            line = block * 128;
        }

        byte[] convert = BitConverter.GetBytes(line);
        #endregion Convert line number to line and offset and then to byte array

        #region Load the array
        byte[] toSAU = new byte[14];
        ddffwwzz = convert[0];
        ddffwwaa = convert[1];
        ddffwwbb = convert[2];

        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 32;      //cmdReadBlock
        toSAU[4] = 8;
        toSAU[5] = 0;
        toSAU[6] = ddffwwbb;
        toSAU[7] = ddffwwaa;
        toSAU[8] = ddffwwzz;
        toSAU[9] = ddffwwyy;
        toSAU[10] = ddffwwxx;
        toSAU[11] = 0xA8;
        toSAU[12] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        myChecksum.checkXOR(toSAU);
        #endregion Load the array

        return toSAU;
    }
    #endregion readBlock Command

    #region WriteLine Command
    /// <summary>
    /// Uses the same 33 or 68 lines-per-page split as readLine, so a given line number maps to the
    /// same page and offset in both methods.
    /// </summary>
    public byte[] writeLine(int line, byte[] dataArray, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect, bool model1) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        #region Variable Declarations
        byte ddffwwxx = 0;

        byte ddffwwyy = 0;

        byte ddffwwzz = 0;

        byte ddffwwaa = 0;

        byte ddffwwbb = 0;
        #endregion Variable Declarations

        #region Convert line number to line and offset and then to byte array
        int wholeForAddr;
        int remainderForOffset;

        if (model1) {
            wholeForAddr = Math.DivRem(line, 33, out remainderForOffset);
        }

        else {
            wholeForAddr = Math.DivRem(line, 68, out remainderForOffset);
        }

        byte[] convert = BitConverter.GetBytes(wholeForAddr);
        byte[] convertOffset = BitConverter.GetBytes(remainderForOffset * 64);      //convertOffset is the offset
        #endregion Convert line number to line and offset and then to byte array

        #region Load the array
        // 76 bytes: 11 header and address bytes, 64 data bytes at indices 11 to 74, and a last
        // byte left zero for the checksum call. Unlike the other flash commands, no 0xA8 0x55 pair
        // is written.
        byte[] toSAU = new byte[76];
        ddffwwxx = convertOffset[0];
        ddffwwyy = convertOffset[1];
        ddffwwzz = convert[0];
        ddffwwaa = convert[1];
        ddffwwbb = convert[2];

        //cmdWriteFlashLine command
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;    //Command Start Byte
        toSAU[3] = 64;
        toSAU[4] = 70;
        toSAU[5] = 0x00;
        toSAU[6] = ddffwwbb;
        toSAU[7] = ddffwwaa;
        toSAU[8] = ddffwwzz;
        toSAU[9] = ddffwwyy;
        toSAU[10] = ddffwwxx;

        // Input shorter than 64 bytes is zero-padded to 64, and longer input is cut to its first
        // 64 bytes. A null dataArray throws at this Length check.
        if (dataArray.Length < 64) {
            for (int loopBytes = 0; loopBytes < dataArray.Length; loopBytes++) {
                toSAU[11 + loopBytes] = dataArray[loopBytes];
            }

            for (int loopBytes = dataArray.Length; loopBytes < 64; loopBytes++)       //Fill in the rest of the array with 0s, the line is only 64 bytes long
            {
                toSAU[11 + loopBytes] = 0;
            }
        }

        else {
            for (int loopBytes = 0; loopBytes < 64; loopBytes++) {
                toSAU[11 + loopBytes] = dataArray[loopBytes];
            }
        }

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        #endregion Load the array

        return toSAU;
    }
    #endregion WriteLine Command




    /// <summary>
    /// Read a byte of EEPROM in the storage area
    /// </summary>
    /// <param name="EEPROMAddr"></param>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <param name="minimumBytesToExpect"></param>
    /// <returns></returns>
    public virtual byte[] readEEPROMByte(uint EEPROMAddr, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte[] toSAU = new byte[10];

        byte[] convert = BitConverter.GetBytes(EEPROMAddr);

        #region Load the array
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 187;
        toSAU[4] = 4;
        toSAU[5] = 0x00;
        // Only the low byte of EEPROMAddr is sent, so addresses above 255 wrap: 0x1234 goes out as
        // 0x34.
        toSAU[6] = convert[0];
        toSAU[7] = 0xA8;
        toSAU[8] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        #endregion Load the array

        return toSAU;
    }

    /// <summary>
    /// Write a byte of EEPROM in the storage area
    /// </summary>
    /// <param name="EEPROMAddr"></param>
    /// <param name="data"></param>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <param name="minimumBytesToExpect"></param>
    /// <returns></returns>
    public virtual byte[] writeEEPROMByte(uint EEPROMAddr, Byte data, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte[] toSAU = new byte[11];

        byte[] convert = BitConverter.GetBytes(EEPROMAddr);

        #region Load the array
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 188;
        toSAU[4] = 5;
        toSAU[5] = 0x00;
        toSAU[6] = convert[0];
        toSAU[7] = 0xA8;
        toSAU[8] = 0x55;
        // The data byte goes after the 0xA8 0x55 pair, and index 10 is the zero slot handed to the
        // checksum call.
        toSAU[9] = data;
        toSAU[10] = 0x00;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        #endregion Load the array

        return toSAU;
    }



    /// <summary>
    /// Read a byte of FRAM in the storage area
    /// </summary>
    /// <param name="FRAMAddr"></param>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <param name="minimumBytesToExpect"></param>
    /// <returns></returns>
    public virtual byte[] readFRAMByte(uint FRAMAddr, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte[] toSAU = new byte[11];

        byte[] convert = BitConverter.GetBytes(FRAMAddr);

        #region Load the array
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 0xCC;      //204 cmdReadFRAMByte
        toSAU[4] = 0x05;
        toSAU[5] = 0x00;
        // The high byte goes first, so 0x1234 goes out as 0x12, 0x34. Bits above the lowest 16 are
        // not sent.
        toSAU[6] = convert[1];      //FRAM addresses are only 2bytes long
        toSAU[7] = convert[0];
        toSAU[8] = 0xA8;
        toSAU[9] = 0x55;


        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        #endregion Load the array

        return toSAU;
    }

    /// <summary>
    /// Write a byte of FRAM in the storage area
    /// </summary>
    /// <param name="FRAMAddr"></param>
    /// <param name="data"></param>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <param name="minimumBytesToExpect"></param>
    /// <returns></returns>
    public virtual byte[] writeFRAMByte(uint FRAMAddr, Byte data, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;
        minimumBytesToExpect = 1;

        byte[] toSAU = new byte[12];

        byte[] convert = BitConverter.GetBytes(FRAMAddr);

        #region Load the array
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 0xCD;      //205 cmdWriteFRAMByte
        toSAU[4] = 0x06;
        toSAU[5] = 0x00;
        toSAU[6] = convert[1];      //FRAM addresses are only 2bytes long
        toSAU[7] = convert[0];
        toSAU[8] = 0xA8;
        toSAU[9] = 0x55;
        // As in writeEEPROMByte, the data follows the 0xA8 0x55 pair and the last slot is left
        // zero.
        toSAU[10] = data;
        toSAU[11] = 0x00;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);
        #endregion Load the array

        return toSAU;
    }



    /// <summary>
    /// cmdGoToBootloader --> just a lower-level user of this software might be able to use this.  This is not the separate bootloader software - this is something different
    /// </summary>
    /// <param name="standardMessageResponse"></param>
    /// <param name="readMessageResponse"></param>
    /// <param name="acknowledgeOnlyResponse"></param>
    /// <returns></returns>
    public virtual byte[] bootloaderStart(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse) {
        standardMessageResponse = false;
        readMessageResponse = false;
        // bootloaderStart and restoreDefaultSettings are the only builders that ask for an
        // acknowledgement-only reply. Neither takes a minimumBytesToExpect parameter.
        acknowledgeOnlyResponse = true;

        // A fixed frame with the same EA 57 wrapper and 21-byte size as versionInformation. Bytes
        // 5 and 6 differ and the inner command byte is 0x96, and nothing is computed at run time.
        byte[] toSAU = new byte[21];
        toSAU[0] = 0xEA;
        toSAU[1] = 0x57;
        toSAU[2] = 0x13;
        toSAU[3] = 0x00;
        toSAU[4] = 0x10;
        toSAU[5] = 0x01;
        toSAU[6] = 0x03;
        toSAU[7] = 0x00;
        toSAU[8] = 0x00;
        toSAU[9] = 0x80;
        toSAU[10] = 0xFF;
        toSAU[11] = 0xFF;
        toSAU[12] = 0x37;
        toSAU[13] = 0x96;      //150
        toSAU[14] = 0x03;
        toSAU[15] = 0x00;
        toSAU[16] = 0xA8;
        toSAU[17] = 0x55;
        toSAU[18] = 0x5F;
        toSAU[19] = 0x74;
        toSAU[20] = 0x2E;

        return toSAU;
    }

    public virtual byte[] restoreDefaultSettings(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse) {
        standardMessageResponse = false;
        readMessageResponse = false;
        acknowledgeOnlyResponse = true;

        // Same nine-byte shape as sendNull with command 0x99. Only an acknowledgement is expected,
        // so no minimum reply size is set.
        byte[] toSAU = new byte[9];
        toSAU[0] = 0xFF;
        toSAU[1] = 0xFF;
        toSAU[2] = 0x37;
        toSAU[3] = 0x99;        //restoreDefaultSettings
        toSAU[4] = 0x03;
        toSAU[5] = 0x00;
        toSAU[6] = 0xA8;
        toSAU[7] = 0x55;

        toSAU = myChecksum.appendXORchecksum(toSAU, 2);

        return toSAU;
    }
}
