/*
 * Builds the command frames that a Gen2 recorder is sent over its serial link: erasing a block,
 * reading a line, page or block, and writing one line. Each builder fills the same header, packs a
 * three-byte address and a two-byte offset from its argument, and hands the frame to myChecksum
 * for an XOR checksum from index 2 on. Through its ref parameters, each builder also tells the
 * caller which kind of reply to parse and the smallest number of bytes to wait for.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
namespace Talrafen;

//
//
//  recorderCommunicationCommands_Gen2
//
//
//
//  Specific to Talrafen Gen2
//
//



public class recorderCommunicationCommands_Gen2 : recorderCommunicationCommands_General {





    /// <summary>
    /// Holds no state of its own, so each frame depends only on the arguments and on myChecksum.
    /// </summary>
    public recorderCommunicationCommands_Gen2() {




    }



    public byte[] eraseBlock(uint block, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {



        // Erase asks for a standard reply of at least one byte, unlike the page and block reads,
        // which expect read replies.
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;

        minimumBytesToExpect = 1;



        byte offsetLow = 0x00;
        byte offsetHigh = 0x00;
        byte addressLow = 0x00;
        byte addressMid = 0x00;
        byte addressHigh = 0x00;



        // block:  n is block ---> $data[6], $data[7], $data[8]  hold n*0x80
        uint i = block * 0x80;

        // BitConverter gives the bytes in machine order, so on a little-endian machine b1[0] is
        // the least significant byte. For example, block 3 gives 0x180, which becomes 80 01 00 00.
        // That packs as high 00, mid 01, low 80.
        byte[] b1 = BitConverter.GetBytes(i);

        addressLow = b1[0];
        addressMid = b1[1];
        // Only the low three bytes are kept, so any bits above 0xFFFFFF are dropped. The uint
        // product also wraps for blocks above 0x1FFFFFF.
        addressHigh = b1[2];


        // FF  FF  37  04  08  00  __  __  __     __  __      A8 55 cs

        byte[] dataArray = new byte[14];

        dataArray[0] = 0xFF;
        dataArray[1] = 0xFF;
        dataArray[2] = 0x37;
        dataArray[3] = 0x04;
        dataArray[4] = 0x08;
        dataArray[5] = 0x00;

        // The address goes out most significant byte first. The offset stays zero because an erase
        // covers a whole block.
        dataArray[6] = addressHigh;
        dataArray[7] = addressMid;
        dataArray[8] = addressLow;

        dataArray[9] = offsetHigh;
        dataArray[10] = offsetLow;

        dataArray[11] = 0xA8;
        dataArray[12] = 0x55;

        // The result replaces dataArray, so the frame returned is whatever appendXORchecksum
        // produces from the 14-byte buffer.
        dataArray = myChecksum.appendXORchecksum(dataArray, 2);
		
        myChecksum.checkXOR(dataArray);

        return dataArray;
		
    }








    public byte[] readLine(uint line, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {


        // A line read uses the same standard reply as an erase. Only the page and block reads
        // switch to the read-reply flag.
        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;

        minimumBytesToExpect = 1;


        byte offsetLow = 0x00;
        byte offsetHigh = 0x00;
        byte addressLow = 0x00;
        byte addressMid = 0x00;
        byte addressHigh = 0x00;




        // line:  n is line/68 --> $data[6], $data[7], $data[8]
        //        w is line mod 68,  w times 64  -->  into  $data[9] and $data[10]
        //
        uint n = line / 68;
        uint w = line % 68;
        byte[] b1 = BitConverter.GetBytes(n);
        byte[] b2 = BitConverter.GetBytes(w * 64);


        byte[] dataArray = new byte[14];

        // Only two offset bytes are used, which holds because w * 64 is at most 67 * 64 = 4288.
        offsetLow = b2[0];
        offsetHigh = b2[1];
        addressLow = b1[0];
        addressMid = b1[1];
        addressHigh = b1[2];


        dataArray[0] = 0xFF;
        dataArray[1] = 0xFF;
        dataArray[2] = 0x37;
        dataArray[3] = 0x08;
        dataArray[4] = 0x08;
        dataArray[5] = 0x00;

        dataArray[6] = addressHigh;
        dataArray[7] = addressMid;
        dataArray[8] = addressLow;

        dataArray[9] = offsetHigh;
        dataArray[10] = offsetLow;

        dataArray[11] = 0xA8;
        dataArray[12] = 0x55;

        dataArray = myChecksum.appendXORchecksum(dataArray, 2);
		
        myChecksum.checkXOR(dataArray);

        return dataArray;



    }







    public byte[] readPage(uint page, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {


        // A page read expects a read reply of at least 4097 bytes, so the caller must wait for
        // that much data before parsing.
        standardMessageResponse = false;
        readMessageResponse = true;
        acknowledgeOnlyResponse = false;

        minimumBytesToExpect = 1024 * 4 + 1;


        byte offsetLow = 0x00;
        byte offsetHigh = 0x00;
        byte addressLow = 0x00;
        byte addressMid = 0x00;
        byte addressHigh = 0x00;



        // page ---> $data[6], $data[7], $data[8]
        byte[] b1 = BitConverter.GetBytes(page);


        // The page number is used directly as the address, with no multiplier, and it keeps only
        // its low three bytes. For example, page 5 gives 00 00 05.
        addressLow = b1[0];
        addressMid = b1[1];
        addressHigh = b1[2];


        // FF  FF  37  10  08  00  __  __  __     __  __      A8 55 cs

        byte[] dataArray = new byte[14];

        dataArray[0] = 0xFF;
        dataArray[1] = 0xFF;
        dataArray[2] = 0x37;
        dataArray[3] = 0x10;

        dataArray[4] = 0x08;
        dataArray[5] = 0x00;

        dataArray[6] = addressHigh;
        dataArray[7] = addressMid;
        dataArray[8] = addressLow;

        dataArray[9] = offsetHigh;
        dataArray[10] = offsetLow;

        dataArray[11] = 0xA8;
        dataArray[12] = 0x55;

        dataArray = myChecksum.appendXORchecksum(dataArray, 2);
		
		
        myChecksum.checkXOR(dataArray);

        return dataArray;



    }







    public byte[] readBlock(uint block, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {


        standardMessageResponse = false;
        readMessageResponse = true;
        acknowledgeOnlyResponse = false;

        // A block read waits for at least 512 KiB plus one byte. Its address uses the same block *
        // 0x80 packing as eraseBlock.
        minimumBytesToExpect = 1024 * 512 + 1;



        byte offsetLow = 0x00;
        byte offsetHigh = 0x00;
        byte addressLow = 0x00;
        byte addressMid = 0x00;
        byte addressHigh = 0x00;



        // block:  n is block ---> $data[6], $data[7], $data[8]  hold n*0x80
        uint i = block * 0x80;

        byte[] b1 = BitConverter.GetBytes(i);


        addressLow = b1[0];
        addressMid = b1[1];
        addressHigh = b1[2];


        // FF  FF  37  20  08  00  __  __  __     __  __      A8 55 cs

        byte[] dataArray = new byte[14];

        dataArray[0] = 0xFF;
        dataArray[1] = 0xFF;
        dataArray[2] = 0x37;
        dataArray[3] = 0x20;

        dataArray[4] = 0x08;
        dataArray[5] = 0x00;

        dataArray[6] = addressHigh;
        dataArray[7] = addressMid;
        dataArray[8] = addressLow;

        dataArray[9] = offsetHigh;
        dataArray[10] = offsetLow;

        dataArray[11] = 0xA8;
        dataArray[12] = 0x55;

        dataArray = myChecksum.appendXORchecksum(dataArray, 2);
		
        myChecksum.checkXOR(dataArray);

        return dataArray;


    }







    /// <summary>
    /// Unlike the other builders, this one takes a signed line number and a payload. Its frame is
    /// 76 bytes, and it carries 64 data bytes starting at index 11 in place of the A8 55 trailer.
    /// </summary>
    public byte[] writeLine(int line, byte[] dataArray, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {



        standardMessageResponse = true;
        readMessageResponse = false;
        acknowledgeOnlyResponse = false;

        minimumBytesToExpect = 1;



        byte offsetLow = 0x00;
        byte offsetHigh = 0x00;
        byte addressLow = 0x00;
        byte addressMid = 0x00;
        byte addressHigh = 0x00;



        // m is line/68 --> $data[6], $data[7], $data[8];  1 line is 64 bytes
        // (line mod 68) times 64 --> $data[9] and $data[10]
        int q;
        // This uses the same line / 68 and (line mod 68) * 64 split as readLine, so a line written
        // here is found again by readLine with the same number.
        int m = Math.DivRem(line, 68, out q);

        byte[] b1 = BitConverter.GetBytes(m);
        byte[] b2 = BitConverter.GetBytes(q * 64);


        byte[] dataWriteArray = new byte[76];

        offsetLow = b2[0];
        offsetHigh = b2[1];
        addressLow = b1[0];
        addressMid = b1[1];
        addressHigh = b1[2];


        dataWriteArray[0] = 0xFF;
        dataWriteArray[1] = 0xFF;
        dataWriteArray[2] = 0x37;
        dataWriteArray[3] = 0x40;
        dataWriteArray[4] = 0x46;
        dataWriteArray[5] = 0x00;

        dataWriteArray[6] = addressHigh;
        dataWriteArray[7] = addressMid;
        dataWriteArray[8] = addressLow;

        dataWriteArray[9] = offsetHigh;
        dataWriteArray[10] = offsetLow;

        // A null dataArray throws here. A payload shorter than 0x40 is padded with zeros, and a
        // longer one is cut to its first 0x40 bytes.
        if (dataArray.Length < 0x40) {
            // Short data: pad the rest of the line with zeroes
            for (int i = 0; i < dataArray.Length; i++) {
                dataWriteArray[11 + i] = dataArray[i];
            }
            for (int i = dataArray.Length; i < 0x40; i++) {
                dataWriteArray[11 + i] = 0;
            }
        } else {
            for (int i = 0; i < 0x40; i++) {
                dataWriteArray[11 + i] = dataArray[i];
            }
        }

        // The checksum again starts at index 2, but this frame is not passed to checkXOR
        // afterwards.
        dataWriteArray = myChecksum.appendXORchecksum(dataWriteArray, 2);


        return dataWriteArray;

    }



}
