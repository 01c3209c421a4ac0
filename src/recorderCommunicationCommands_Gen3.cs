/*
 * Builds request frames for the Gen3 recorder protocol on top of the general command class. Each
 * public method picks a module word and a command word, and sets minimumBytesToExpect to the reply
 * size the caller should wait for. It then hands any payload bytes to SerializeCommand, which adds
 * the header, the length and a CRC computed with the inherited myChecksum. No method here assigns
 * the three boolean ref parameters, so they keep whatever values the caller passed in.
 * versionInformation overrides the general class's fixed frame, and every other general command is
 * inherited unchanged.
 */
using System;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace Talrafen;


/// <summary>
/// Nothing is sent from here. Each method only returns the bytes, and the caller does the serial
/// I/O.
/// </summary>
public class recorderCommunicationCommands_Gen3 : recorderCommunicationCommands_General {

    /// <summary>
    /// Frame layout is EA 57, length, 10 00, module, command, payload, CRC, with every 16-bit field
    /// low byte first. wLength counts every byte except the two CRC bytes, and the CRC covers index
    /// 2 to the end of the payload. With no payload, wLength is 10, the frame is 12 bytes and the
    /// CRC covers 8 bytes. A payload over 65525 bytes would wrap wLength.
    /// </summary>
    private byte[] SerializeCommand(ushort wModule, ushort wCommand, byte[] bPayload = null) {
        // Starts with the ten bytes before the payload: the sync pair, the length, the 16 and 0
        // pair, the module and the command.
        ushort wLength = 10;

        if (bPayload != null)
            wLength += (ushort)bPayload.Length;

        // Two more bytes than wLength, for the CRC at the end.
        byte[] bArray = new byte[wLength + 2];
        int iCounter = 0;
        bArray[iCounter++] = 0xEA;
        bArray[iCounter++] = 0x57;
        bArray[iCounter++] = (byte)(wLength & 0xFF);
        bArray[iCounter++] = (byte)((wLength & 0xFF00) >> 8);
        // 16 is the 0x10 of the summary's layout, and the byte after it is always 0 here.
        bArray[iCounter++] = 16;
        bArray[iCounter++] = 0x00;

        bArray[iCounter++] = (byte)(wModule & 0xFF);
        bArray[iCounter++] = (byte)((wModule & 0xFF00) >> 8);

        bArray[iCounter++] = (byte)(wCommand & 0xFF);
        bArray[iCounter++] = (byte)((wCommand & 0xFF00) >> 8);

        if (bPayload != null) {
            foreach (byte bByte in bPayload)
                bArray[iCounter++] = bByte;
        }

        // Start index 2 with length wLength − 2 covers everything from the length field to the
        // last payload byte. For getJobInfo's two-byte payload, wLength is 12 and the array is 14
        // bytes. The CRC then runs over indices 2 to 11 and is stored in 12 and 13.
        ushort wCRC = myChecksum.ComputeCRC(bArray, 2, (ushort)(wLength - 2));
        bArray[iCounter++] = (byte)(wCRC & 0xFF);
        bArray[iCounter++] = (byte)((wCRC & 0xFF00) >> 8);
        return bArray;
    }

    #region versionInformation

    /// <summary>
    /// Replaces the base class's fixed 21-byte frame with a 12-byte frame: module 0, command 4, no
    /// payload. The reply is at least 12 bytes.
    /// </summary>
    public override byte[] versionInformation(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 12;
        const ushort wSharedModuleAddress = 0x0000;
        const ushort wHD_FWVersionRequest = 0x0004;
        return SerializeCommand(wSharedModuleAddress, wHD_FWVersionRequest);
    }

    #endregion versionInformation

    #region Get Device Config
    /// <summary>
    /// Sends module 3 with the command constant named wStopLogging and no payload, then waits for a
    /// fixed 44-byte reply.
    /// </summary>
    public byte[] getDeviceConfig(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 44;     //fixed length according to protocol

        const ushort wEventManagerModule = 0x0003;
        const ushort wStopLogging = 0x0008;
        return SerializeCommand(wEventManagerModule, wStopLogging);
    }

    #endregion Get Device Config

    #region Get Number Of Jobs
    /// <summary>
    /// Module 4, command 0x12, no payload, giving a 12-byte frame. The caller waits for 14 bytes.
    /// </summary>
    public byte[] getNumberOfJobs(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 14;     //fixed length according to protocol

        const ushort wReportManagerModule = 0x0004;
        const ushort wNumJobs = 0x0012;
        return SerializeCommand(wReportManagerModule, wNumJobs);
    }

    #endregion Get Number Of Jobs

    #region Get Job Info
    /// <summary>
    /// Only the low 16 bits of jobNumber are sent, low byte first. 70000 (0x11170) goes out as
    /// 0x70, 0x11 and its top bit is lost, so numbers above 65535 alias lower ones.
    /// </summary>
    public byte[] getJobInfo(Int32 jobNumber, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 14;     //fixed length according to protocol

        const ushort wReportManagerModule = 0x0004;
        const ushort wJobInfo = 0x0016;
        byte[] bJobNumber = new byte[2];
        bJobNumber[0] = (byte)(jobNumber & 0xFF);
        bJobNumber[1] = (byte)((jobNumber & 0xFF00) >> 8);

        return SerializeCommand(wReportManagerModule, wJobInfo, bJobNumber);
    }

    #endregion Get Job Info

    #region Set Log Read Position
    /// <summary>
    /// The five-byte payload is 0x01 followed by dwEventID low byte first, so wLength is 15 and the
    /// frame is 17 bytes. wLogManagerModule has the same value, 4, as wReportManagerModule in the
    /// job methods.
    /// </summary>
    public byte[] setLogReadPosition(UInt32 dwEventID, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 16;     //fixed length according to protocol    //10+6 = 16 bytes

        const ushort wLogManagerModule = 0x0004;
        const ushort wSetReadLocation = 0x0022;
        byte[] bEventID = new byte[5];
        bEventID[0] = 0x01;
        bEventID[1] = (byte)(dwEventID & 0xFF);
        bEventID[2] = (byte)((dwEventID & 0xFF00) >> 8);
        bEventID[3] = (byte)((dwEventID & 0xFF0000) >> 16);
        bEventID[4] = (byte)((dwEventID & 0xFF000000) >> 24);

        return SerializeCommand(wLogManagerModule, wSetReadLocation, bEventID);
    }

    #endregion Set Log Read Position

    #region Event Log Read
    /// <summary>
    /// The eight-byte payload is the page (4 bytes), the offset (2 bytes, always 0) and the read
    /// size (2 bytes), all low byte first. The read size 4096 = 0x1000 goes out as 0x00, 0x10.
    /// wLength is 18 and the frame 20 bytes, and the command here is 0x000A, not the 0x0022 used by
    /// the same-named constant in setLogReadPosition.
    /// </summary>
    public byte[] eventLogRead(UInt32 dwPage, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        const int iMaxBytesPerRead = 4096;
        const ushort wOffset = 0;

        minimumBytesToExpect = 5006;     //fixed length according to protocol

        const ushort wLogManagerModule = 0x0004;
        const ushort wSetReadLocation = 0x000A;

        byte[] bPageRead = new byte[8];
        bPageRead[0] = (byte)(dwPage & 0xFF);
        bPageRead[1] = (byte)((dwPage & 0xFF00) >> 8);
        bPageRead[2] = (byte)((dwPage & 0xFF0000) >> 16);
        bPageRead[3] = (byte)((dwPage & 0xFF000000) >> 24);
        bPageRead[4] = (byte)(wOffset & 0xFF);
        bPageRead[5] = (byte)((wOffset & 0xFF00) >> 8);
        bPageRead[6] = (byte)(iMaxBytesPerRead & 0xFF);
        bPageRead[7] = (byte)((iMaxBytesPerRead & 0xFF00) >> 8);

        return SerializeCommand(wLogManagerModule, wSetReadLocation, bPageRead);
    }

    #endregion Event Log Read

    #region Format
    /// <summary>
    /// Module 4, command 0x80, no payload, and a fixed 12-byte reply.
    /// </summary>
    public byte[] format(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 12;      //fixed length according to protocol

        const ushort wLogManagerModule = 0x0004;
        const ushort wFormat = 0x0080;
        return SerializeCommand(wLogManagerModule, wFormat);
    }
    #endregion Format


    #region Disable event manager
    /// <summary>
    /// Module 4, command 6, no payload, and a fixed 12-byte reply.
    /// </summary>
    public byte[] disableEventManager(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 12;      //fixed length according to protocol

        const ushort wLogManagerModule = 0x0004;
        const ushort wDisableManager = 0x0006;
        return SerializeCommand(wLogManagerModule, wDisableManager);
    }
    #endregion Disable event manager



    #region Write Serial Number
    /// <summary>
    /// szPrefix must have at least two characters, or the index below throws
    /// IndexOutOfRangeException. With "DR" and 1234 (0x04D2), the payload is 0x44, 0x52, 0xD2, 0x04
    /// and the frame is 16 bytes.
    /// </summary>
    public byte[] writeSerialNumber(UInt16 wNumber, ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect, String szPrefix = "DR") {
        minimumBytesToExpect = 12;      //fixed length according to protocol

        const ushort wEventManagerModule = 0x0003;
        const ushort wWriteSerialNumber = 0x000C;

        byte[] bData = new byte[4];
        // Each char is cast to byte, which keeps only its low eight bits.
        bData[0] = (byte)szPrefix[0];
        bData[1] = (byte)szPrefix[1];
        bData[2] = (byte)(wNumber & 0xFF);
        bData[3] = (byte)((wNumber & 0xFF00) >> 8);
        return SerializeCommand(wEventManagerModule, wWriteSerialNumber, bData);

    }
    #endregion Write Serial Number


    #region New Job

    /// <summary>
    /// Module 4, command 0x10, no payload. The caller waits for 14 bytes.
    /// </summary>
    public byte[] startNewJob(ref bool standardMessageResponse, ref bool readMessageResponse, ref bool acknowledgeOnlyResponse, ref int minimumBytesToExpect) {
        minimumBytesToExpect = 14;      //fixed length according to protocol

        const ushort wReportManagerModule = 0x0004;
        const ushort wBeginNewJob = 0x0010;
        return SerializeCommand(wReportManagerModule, wBeginNewJob);
    }
    #endregion New Job
}
