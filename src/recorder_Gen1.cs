/*
 * Drives one recorder model over a serial port. Command frames come from
 * recorderCommunicationCommands_Gen1 and go out through the inherited _sendData; replies are
 * reassembled in the DataReceived handler into globalRecBuffer, which every later step reads.
 * connect runs device information, settings, bad block table and job search in that order on one
 * open port. Later calls to _getJobDetails and _downloadJob rely on the badBlockTable and
 * jobStartLookupList those steps fill. Flash is handled as a ring of blocks 4 to 8191, so block
 * and page arithmetic wraps through the _loopAround helpers; a job's end is found by binary
 * searches over block headers and pages, and downloads turn pages into filtered text appended to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security;
using Talrafen.Device_Classes;
namespace Talrafen;

/// <summary>
/// Model-specific recorder on top of genericRecorder. The port, callbacks, shared buffers, state
/// flags and geometry fields used here are inherited, since none of them is declared in this class.
/// </summary>
public class recorder_Gen1 : genericRecorder
{
    #region "Class Variables"
    /// <summary>
    /// Builds every command frame. The builders also set standardMessageResponse,
    /// readMessageResponse, acknowledgeOnlyResponse and, except restoreDefaultSettings,
    /// packetLength through ref parameters. _mainSerialPort_DataReceived picks its parser from
    /// those flags, so each builder call sits right before the _sendData that sends its bytes.
    /// </summary>
    recorderCommunicationCommands_Gen1 myRecorderCommand;
    #endregion "Class Variables"

    /// <summary>
    /// Only the five callbacks, maxMessageRetries and responseWaitTime go to the base constructor.
    /// deviceID, modelNumber and the baud rate are stored here, and the memory geometry below is
    /// fixed in code rather than read from the device.
    /// </summary>
    public recorder_Gen1(Action<string> serialPortMessageCallBack,
                        Action<string, int> messageBoxShowCallBack,
                        Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
                        Action<string, int, int> updateToolStripCallBack,
                        Action<jobTreeNode, bool> updateJobDataGridCallBack,
                        int maxMessageRetries, 
                        double responseWaitTime, 
                        int communicationBaudRate,
                        uint deviceID,
                        uint modelNumber
                        ) : 
                        base(
                            serialPortMessageCallBack,
                            messageBoxShowCallBack,
                            messageBoxShow_PromptResponseCallBack,
                            updateToolStripCallBack,
                            updateJobDataGridCallBack,
                            maxMessageRetries,
                            responseWaitTime)
    {
        myRecorderCommand = new recorderCommunicationCommands_Gen1();

        this.deviceID = deviceID;
        this.modelNumber_int = modelNumber;

        // prefix is later put in front of the padded serial number in setupMemoryModule;
        // _writeSerialNumber reads deviceIDPrefix_193 directly, so both use the same text.
        prefix = deviceResource.deviceIDPrefix_193;
        deviceName = deviceResource.deviceIDName_193;
        // Data blocks run from 4 to 8191. Pages 0 and 1 (bad block table) and page 64 (job start
        // table) lie below firstPage and are read by fixed page number instead.
        firstBlock = 4;
        lastBlock = 8191;
        // firstPage is 256 and lastPage is 524224, the first page of block 8191. The last usable
        // page is lastPage + pagesInABlock - 1 = 524287, which is why the wrap code adds
        // pagesInABlock - 1.
        firstPage = firstBlock * 64;
        lastPage = lastBlock * 64;
        pagesInABlock = 64;
        // readLine addresses count 33 lines per page (linesInAPageActual). Adding linesInAPage,
        // 32, to a block's first line selects the 33rd line, which is where block headers are
        // read; for example block 4's header line is 4 * 64 * 33 + 32 = 8480.
        linesInAPage = 32;
        linesInAPageActual = 33;
        // Page and block reads during a download wait this long instead of responseWaitTime.
        downloadWaitTime = 6.0;
        // 131072 is 64 pages of 2048 bytes; both feed the kilobyte job size in _getJobDetails.
        blockSizeBytes = 131072;
        pageSizeBytes = 2048;
        // Layout of the timestamp that starts each data line. _validateWriteData rejects lines
        // whose first field does not parse with it, and the fixed character positions used in
        // _parseEndDate and _findLastWrittenPage follow the same 17-character form.
        recorderStandardLongDateFormat = "yy/MM/dd HH:mm:ss";

        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        this.communicationBaudRate = communicationBaudRate;
    }

    #region "Serial Handling Functions"
    // rec processing functions
    protected override void _mainSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        // The flag stays set for the whole handler and is cleared at the end on every path,
        // because the outer catch swallows any exception raised while reading or parsing.
        this.comPortReceiveBusy = true;
        try
        {
            Byte[] tempRecBuffer;
            // The three flags left by the last command builder choose the parser. If none is set,
            // the arrived bytes are not read and stay in the port buffer.
            if (standardMessageResponse)
            {
                try
                {
                    // BytesToRead is read twice, so more bytes can arrive between sizing the array
                    // and calling Read. SerialPort.Read then throws ArgumentException because the
                    // count exceeds the array, which the catch below handles with one delayed
                    // retry.
                    tempRecBuffer = new Byte[mainSerialPort.BytesToRead];
                    mainSerialPort.Read(tempRecBuffer, 0, mainSerialPort.BytesToRead);
                    processStandardResponse(tempRecBuffer);
                }
                catch (ArgumentException)
                {
                    // Waits through myCommonUtils.timeOutTicks(100) so the burst can settle, then
                    // rereads. A second failure is reported only by recState = false.
                    myCommonUtils.timeOutTicks(100);
                    try
                    {
                        tempRecBuffer = new Byte[mainSerialPort.BytesToRead];
                        mainSerialPort.Read(tempRecBuffer, 0, mainSerialPort.BytesToRead);
                        processStandardResponse(tempRecBuffer);
                    }
                    catch
                    {
                        recState = false;
                    }
                }
            }
            else if (readMessageResponse)
            {
                try
                {
                    this.setDebugText(DateTime.Now.ToString(deviceResource.standardLongDateFormat) + " Bytes Receieved: " + Convert.ToString(mainSerialPort.BytesToRead));
                    // The driver may hold less than the whole reply (a tty buffers 4095 bytes), so
                    // whatever has arrived is read and processReadResponse reassembles across
                    // events, as the standard path does.
                    if (mainSerialPort.BytesToRead > 0)
                    {
                        tempRecBuffer = new byte[mainSerialPort.BytesToRead];
                        mainSerialPort.Read(tempRecBuffer, 0, tempRecBuffer.Length);
                        processReadResponse(tempRecBuffer, this.packetLength);
                    }
                }
                catch
                {
                    recState = false;
                }
            }
            else if (acknowledgeOnlyResponse)
            {
                // This path has no retry. An ArgumentException from a growing buffer reaches the
                // outer catch and sets recState to false.
                tempRecBuffer = new byte[mainSerialPort.BytesToRead];
                mainSerialPort.Read(tempRecBuffer, 0, mainSerialPort.BytesToRead);
                processAcknowledgeOnlyResponse(tempRecBuffer);
            }
        }   // end try
        catch
        {
            // Any failure here, including one thrown inside a parser, is signalled only through
            // recState = false.
            recState = false;
        }

        this.comPortReceiveBusy = false;

    } // end void

    /// <summary>
    /// Reassembles frames byte by byte in globalTempList, which persists across DataReceived
    /// events, so a frame split over several events completes on a later call. A frame starts with
    /// 0x37, byte 3 gives its payload length, and it is complete at length + 4 bytes; for example
    /// 37 xx xx 02 d1 d2 completes at 6 bytes. The first complete frame is the acknowledgement.
    /// Only once its checksum passes does ackState turn true, and the next complete frame is then
    /// taken as the response.
    /// </summary>
    protected override void processStandardResponse(Byte[] msg)
    {
        for (int i = 0; i < msg.Length; i++)
        {
            globalTempList.Add(msg[i]);
            if (!ackState)
            {
                // Only index 0 is tested, so a byte that arrives while the list is empty and is
                // not 0x37 is dropped at once. Stray bytes ahead of a frame are skipped this way.
                if (globalTempList[0] != 0x37)
                {
                    globalTempList.Clear();
                }
                else if (globalTempList.Count > 3)
                {
                    // Byte 3 ranges from 0 to 255, so a complete frame is 4 to 259 bytes long.
                    if (globalTempList.Count == Convert.ToInt16(globalTempList[3]) + 4)
                    {

                        this.setDebugText("Full Acknowledge");
                        Byte[] tempRecBuffer = new Byte[Convert.ToInt16(globalTempList[3]) + 4];
                        for (int t = 0; t < Convert.ToInt16(globalTempList[3]) + 4; t++)
                        {
                            tempRecBuffer[t] = globalTempList[t];
                        }
                        // A bad acknowledgement checksum returns at once and leaves the remaining
                        // bytes of this chunk unprocessed.
                        if (myChecksum.checkXOR(tempRecBuffer) == true)
                        {
                            ackState = true;
                            this.setDebugText("Good Acknowledge Checksum");
                            // Clearing the list puts the response frame at index 0 when its first
                            // byte arrives.
                            globalTempList.Clear();
                        }
                        else
                        {
                            this.setDebugText("Bad Acknowledge Checksum");
                            recState = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                if (globalTempList[0] != 0x37)
                {
                    globalTempList.Clear();
                }
                else if (globalTempList.Count > 3)
                {
                    if (globalTempList.Count == Convert.ToInt16(globalTempList[3]) + 4)
                    {
                        this.setDebugText("Full Response");
                        Byte[] tempRecBuffer = new Byte[Convert.ToInt16(globalTempList[3]) + 4];
                        for (int t = 0; t < Convert.ToInt16(globalTempList[3]) + 4; t++)
                        {
                            tempRecBuffer[t] = globalTempList[t];
                        }
                        // Only a frame whose checksum passes replaces globalRecBuffer, so after a
                        // failed reply the buffer still holds the previous response. Every caller
                        // in this class reads globalRecBuffer only after _sendData has returned
                        // true.
                        if (myChecksum.checkXOR(tempRecBuffer) == true)
                        {
                            this.setDebugText("Good Response Checksum");
                            globalRecBuffer = tempRecBuffer;
                            this.setDebugText("Processed Reply: " + myTypeConversion.ByteArrayToHexString(globalRecBuffer, " "));
                            recState = true;
                        }
                        else
                        {
                            this.setDebugText("Bad Response Checksum");
                            recState = false;
                        }
                    }
                }
            }
        }   // End For
    } // end void
    /// <summary>
    /// Handles the acknowledgement exactly as processStandardResponse does, but the data reply has
    /// no 0x37 check and no length byte. It is complete when exactly packetLength bytes, as set by
    /// the read command builder, have gathered in globalTempList.
    /// </summary>
    protected void processReadResponse(Byte[] msg, int packetLength)
    {
        for (int i = 0; i < msg.Length; i++)
        {
            globalTempList.Add(msg[i]);
            if (!ackState)
            {
                if (globalTempList[0] != 0x37)
                {
                    globalTempList.Clear();
                }
                else if (globalTempList.Count > 3)
                {
                    if (globalTempList.Count == Convert.ToInt16(globalTempList[3]) + 4)
                    {

                        this.setDebugText("Full Acknowledge");
                        Byte[] tempRecBuffer = new Byte[Convert.ToInt16(globalTempList[3]) + 4];
                        for (int t = 0; t < Convert.ToInt16(globalTempList[3]) + 4; t++)
                        {
                            tempRecBuffer[t] = globalTempList[t];
                        }
                        if (myChecksum.checkXOR(tempRecBuffer) == true)
                        {
                            ackState = true;
                            this.setDebugText("Good Acknowledge Checksum");
                            globalTempList.Clear();
                        }
                        else
                        {
                            this.setDebugText("Bad Acknowledge Checksum");
                            recState = false;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Together with the equality test below, a packetLength of 3 or less can never
                // complete a reply.
                if (globalTempList.Count > 3)
                {
                    if (globalTempList.Count == packetLength)
                    {
                        this.setDebugText("Full Response");
                        Byte[] tempRecBuffer = new Byte[packetLength];
                        for (int t = 0; t < packetLength; t++)
                        {
                            tempRecBuffer[t] = globalTempList[t];
                        }
                        if (myChecksum.checkXOR(tempRecBuffer) == true)
                        {
                            this.setDebugText("Good Response Checksum");
                            globalRecBuffer = tempRecBuffer;
                            recState = true;
                        }
                        else
                        {
                            this.setDebugText("Bad Response Checksum");
                            recState = false;
                        }
                    }
                }
            }
        }   // End For
    } // end void

    /// <summary>
    /// Used for commands answered by an acknowledgement alone. A good frame sets recState directly
    /// instead of ackState, and globalTempList is not cleared here.
    /// </summary>
    protected void processAcknowledgeOnlyResponse(Byte[] msg)
    {
        this.setDebugText(myTypeConversion.ByteArrayToHexString(msg, " "));
        for (int i = 0; i < msg.Length; i++)
        {
            globalTempList.Add(msg[i]);
            if (globalTempList[0] != 0x37)
            {
                globalTempList.Clear();
            }
            else if (globalTempList.Count > 3)
            {
                if (globalTempList.Count == Convert.ToInt16(globalTempList[3]) + 4)
                {

                    this.setDebugText("Full Acknowledge");
                    Byte[] tempRecBuffer = new Byte[Convert.ToInt16(globalTempList[3]) + 4];
                    for (int t = 0; t < Convert.ToInt16(globalTempList[3]) + 4; t++)
                    {
                        tempRecBuffer[t] = globalTempList[t];
                    }
                    if (myChecksum.checkXOR(tempRecBuffer) == true)
                    {
                        recState = true;
                        this.setDebugText("Good Acknowledge Checksum");
                    }
                    else
                    {
                        this.setDebugText("Bad Acknowledge Checksum");
                        recState = false;
                        return;
                    }
                }
            }
        }   // End For
    } // end void
    #endregion "Serial Handling Functions"

    #region "General Functions"
    /// <summary>
    /// Opens the port once and runs the four reads with channelOpen true, so none of them opens or
    /// closes it. Each step runs only if the one before succeeded, and the port is closed
    /// afterwards whether the chain succeeded or not. Progress shows 0, 33, 67 and 100 percent,
    /// since Convert.ToInt16 rounds 66.67 up.
    /// </summary>
    public override bool connect(int comPortNumber)
    {
        bool connectOk = false;
        float numberOfConnectionSteps = 3;
        float connectionStepNumber = 0;

        this.updateToolStrip(deviceLanguageResource.str_ReadingDeviceInformation, 0, 0);
        if (openComPort(comPortNumber, false))
        {
            if (_getDeviceInformation(comPortNumber, true))
            {
                connectionStepNumber++;
                this.updateToolStrip(deviceLanguageResource.str_ReadingDeviceSettings, 0, Convert.ToInt16(connectionStepNumber / numberOfConnectionSteps * 100));
                if (_readDeviceSettings(comPortNumber, true))
                {
                    connectionStepNumber++;
                    this.updateToolStrip(deviceLanguageResource.str_ReadingBadBlockTable, 0, Convert.ToInt16(connectionStepNumber / numberOfConnectionSteps * 100));
                    if (_readBadBlockTable(comPortNumber, true))
                    {
                        connectionStepNumber++;
                        this.updateToolStrip(deviceLanguageResource.str_ReadingJobs, 0, Convert.ToInt16(connectionStepNumber / numberOfConnectionSteps * 100));
                        if (_findAllJobs(comPortNumber, true))
                        {
                            connectOk = true;
                        }
                    }
                }
            }
            closeComPort();
        }
        return connectOk;
    }
    /// <summary>
    /// Decodes a block header line into status, job sequence number, start time, gauge serial
    /// numbers and coil byte. Byte 4 must be 0x37; bytes 5-10 hold the date and time, 11-14 the
    /// sequence number, 15 the gauge count, two bytes per serial number from 16, 66 the coil
    /// setting and 67 the status flag. Byte 4 and bytes 66-67 come from header, the other fields
    /// from globalRecBuffer; every caller passes globalRecBuffer, so both name the same reply.
    /// </summary>
    protected void _headerAnalyzer(Byte[] header, ref int statusCode, ref UInt32 sequenceJobNumber, ref DateTime jobDateTime, ref string[] serialNumbers, ref int coilSetting)
    {
        bool tempBool = true;
        int yearInt = 0;
        int monthInt = 0;
        int dayInt = 0;
        int hourInt = 0;
        int minuteInt = 0;
        int secondInt = 0;
        string intBufferHolder = "";
        int numberOfGuages = 0;
        int headerIndex = 0;
        // Start values for the early exits. statusCode ends as 2 on any failure, while
        // sequenceJobNumber stays UInt32.MaxValue and jobDateTime is left as the caller passed it.
        statusCode = (int)-1;
        sequenceJobNumber = UInt32.MaxValue;


        if (header[4] == 0x37)
        {
            try
            {
                // Each byte goes through myTypeConversion.byteToHex and then Convert.ToInt16, and
                // the year is offset by 2000. Text that is not a number throws FormatException and
                // an impossible date throws ArgumentOutOfRangeException; both give status 2.
                yearInt = (System.Convert.ToInt16(myTypeConversion.byteToHex(globalRecBuffer[5]))) + 2000;
                monthInt = System.Convert.ToInt16(myTypeConversion.byteToHex(globalRecBuffer[6]));
                dayInt = System.Convert.ToInt16(myTypeConversion.byteToHex(globalRecBuffer[7]));
                hourInt = System.Convert.ToInt16(myTypeConversion.byteToHex(globalRecBuffer[8]));
                minuteInt = System.Convert.ToInt16(myTypeConversion.byteToHex(globalRecBuffer[9]));
                secondInt = System.Convert.ToInt16(myTypeConversion.byteToHex(globalRecBuffer[10]));
                jobDateTime = new DateTime(yearInt, monthInt, dayInt, hourInt, minuteInt, secondInt);
            }
            catch (ArgumentOutOfRangeException)
            {
                statusCode = 2;
                return;
            }
            catch (FormatException)
            {
                statusCode = 2;
                return;
            }
            sequenceJobNumber = myTypeConversion.assembleFourByteUInt(globalRecBuffer[11], globalRecBuffer[12], globalRecBuffer[13], globalRecBuffer[14]);

            numberOfGuages = System.Convert.ToInt16(globalRecBuffer[15]);

            string[] serialNumbers_temphold;
            // must truncate if serial numbers is greater than say 25
            if (numberOfGuages <= 25)
            {
                // Twenty-five serial numbers fill bytes 16 to 65, ending just before the coil byte
                // at 66, so the cap keeps the loop inside the fixed header layout.
                serialNumbers_temphold = new string[numberOfGuages];
            }
            else
            {
                serialNumbers_temphold = new string[25];
            }

            headerIndex = 16;
            for (int i = 0; i < numberOfGuages; i++)
            {
                if (i >= 25)
                {
                    break;
                }
                // Each serial number is the two bytes taken as a 16-bit value, high byte first,
                // with two zero bytes above them, then written as decimal text.
                intBufferHolder = System.Convert.ToString(myTypeConversion.assembleFourByteUInt(0x0, 0x0, globalRecBuffer[headerIndex], globalRecBuffer[headerIndex + 1])); ;	// +0
                serialNumbers_temphold[i] = intBufferHolder;
                headerIndex += 2;
            }

            serialNumbers = serialNumbers_temphold;

            coilSetting = Convert.ToInt32(header[66]);

            // tempBool is always true here, so byte 67 alone decides between status 0, 1 and 2.
            if (tempBool)
            {
                if (header[67] == 0xFF)
                {
                    statusCode = 0;
                }
                else if (header[67] == 0x00)
                {
                    statusCode = 1;
                }
                else
                {
                    tempBool = false;
                }
            }
        }
        else
        {
            tempBool = false;
        }
        if (!tempBool)
        {
            statusCode = 2;
        }
    } // end void
    /// <summary>
    /// Single-step wrap: any value above 8191 becomes 4 and any value below 4 becomes 8191. Callers
    /// use it for steps of plus or minus one; larger offsets go through the two-argument overload.
    /// </summary>
    protected int _loopAroundCheckBlocks(int currentBlock)
    {
        if (currentBlock > lastBlock)
        {
            currentBlock = firstBlock;
        }
        else if (currentBlock < firstBlock)
        {
            currentBlock = lastBlock;
        }
        return currentBlock;
    } // end int
    /// <summary>
    /// Adds an offset of any size within the ring of 8188 blocks. Example: 8190 plus 5 gives 8195,
    /// above 8191, so 8188 is taken off the offset, leaving -8183, and 8190 - 8183 = 7, five steps
    /// on through 8191, 4, 5, 6 and 7.
    /// </summary>
    protected int _loopAroundCheckBlocks(int currentBlock, int additionalBlocks)
    {
        if (currentBlock + additionalBlocks > lastBlock)
        {
            while (additionalBlocks + currentBlock > lastBlock)
            {
                additionalBlocks -= ((lastBlock - firstBlock) + 1);
            }

            currentBlock += additionalBlocks;

            while (currentBlock > lastBlock)
            {
                currentBlock -= ((lastBlock - firstBlock) + 1);
            }
        }
        else if (currentBlock + additionalBlocks < firstBlock)
        {
            while (additionalBlocks + currentBlock < firstBlock)
            {
                additionalBlocks += ((lastBlock - firstBlock) + 1);
            }

            currentBlock += additionalBlocks;

            while (currentBlock < firstBlock)
            {
                currentBlock -= ((lastBlock - firstBlock) + 1);
            }
        }
        else
        {
            // An in-range sum needs no wrap: 10 plus 5 returns 15.
            currentBlock += additionalBlocks;
        }
        return currentBlock;
    } // end int
    /// <summary>
    /// Single-step wrap for page numbers: 524288 becomes 256 and 255 becomes 524287.
    /// </summary>
    protected int _loopAroundCheckPages(int currentPage)
    {
        if (currentPage > lastPage + pagesInABlock - 1)
        {
            currentPage = firstPage;
        }
        else if (currentPage < firstPage)
        {
            currentPage = lastPage + pagesInABlock - 1;
        }
        return currentPage;
    } // end int

    /// <summary>
    /// Returns true as soon as any block from startBlock to endBlock, walking forward through the
    /// wrap, is not in badBlockTable. A job whose blocks are all bad is unreadable. Wrapped count
    /// example: start 8190 and end 5 give (5 - 8190) + 8188 + 1 = 4 blocks, namely 8190, 8191, 4
    /// and 5.
    /// </summary>
    protected bool _validateJobReadability(int startBlock, int endBlock)
    {
        bool validBlockCheck = false;
        int numberOfBlocksChecked = 0;
        if (startBlock <= endBlock)
        {
            numberOfBlocksChecked = endBlock - startBlock + 1;
        }
        else if (startBlock > endBlock)
        {
            numberOfBlocksChecked = (endBlock - startBlock) + (lastBlock - firstBlock + 1) + 1;
        }
        for (int q = 0; q < numberOfBlocksChecked; q++)
        {
            if (badBlockTable.Contains(startBlock) == false)
            {
                validBlockCheck = true;
                break;
            }
            startBlock = _loopAroundCheckBlocks(startBlock + 1);
        }
        return validBlockCheck;
    } // end bool
    /// <summary>
    /// Tests whether the block after a given one continues the recording. It returns false when the
    /// next header is invalid (status 2) or carries a lower sequence number, and true otherwise,
    /// including an equal one. _findLastValidBlock uses the answer to move its search window.
    /// </summary>
    protected bool _evaluateValidConsecutiveBlocks(UInt32 sequenceJobNumber1, Byte[] nextBlockResponse)
    {
        bool tempBool = true;
        int tempInt = 0;
        UInt32 sequenceJobNumber = 0;

        DateTime startTime = new DateTime(1899, 12, 30);
        string[] serialNumbers = null;
        int coilSetting = 0;
        _headerAnalyzer(nextBlockResponse, ref tempInt, ref sequenceJobNumber, ref startTime, ref serialNumbers, ref coilSetting);

        switch (tempInt)
        {
            case 2:
                tempBool = false;
                break;
            default:
                if (sequenceJobNumber < sequenceJobNumber1)
                {
                    tempBool = false;
                }
                break;
        }
        return tempBool;
    } // end bool
    /// <summary>
    /// Reads a whole page and scans it backwards for the last timestamp that starts a line: CR, LF,
    /// then the yy/MM/dd HH:mm:ss text. The ASCII test anchors w on the second colon, so the
    /// timestamp runs from w - 14 to w + 2, 17 characters, and is appended to endTimeString. With
    /// no match the method still returns true and leaves endTimeString as it was; only a failed
    /// read or an index error returns false.
    /// </summary>
    private bool _parseEndDate(int comPortNumber, UInt32 page, ref string endTimeString, bool channelOpen)
    {
        bool tempBool = true;
        Byte[] commandBytes = null;

        commandBytes = myRecorderCommand.readPage
        (
            page,
            ref standardMessageResponse,
            ref readMessageResponse,
            ref acknowledgeOnlyResponse,
            ref packetLength
        );

        if (_sendData(comPortNumber, commandBytes, "Read Page " + System.Convert.ToString(page), responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            try
            {
                // Starting at Length - 3 keeps w + 2 inside the buffer, and the w >= 16 test keeps
                // w - 16 from going below zero.
                for (int w = globalRecBuffer.Length - 3; w >= 0; w--)
                {
                    if (w >= 16)
                    {
                        if (globalRecBuffer[w] == 0x3A && globalRecBuffer[w - 3] == 0x3A && globalRecBuffer[w - 6] == 0x20 && globalRecBuffer[w - 9] == 0x2F && globalRecBuffer[w - 12] == 0x2F && globalRecBuffer[w - 15] == 0x0A && globalRecBuffer[w - 16] == 0x0D)
                        {
                            // Both seconds bytes must differ from 0xFF, the same value the page
                            // checks elsewhere treat as empty, so a timestamp cut off there is
                            // passed over.
                            if (globalRecBuffer[w + 1] != 0xFF && globalRecBuffer[w + 2] != 0xFF)
                            {
                                for (int e = w - 14; e <= w + 2; e++)
                                {
                                    endTimeString += System.Convert.ToChar(globalRecBuffer[e]);
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                tempBool = false;
                endTimeString = "";
            }
        }
        else
        {
            tempBool = false;
        }
        return tempBool;
    }  // end bool
    /// <summary>
    /// Keeps the binary search in _findLastValidBlock off bad blocks. While currentBlock is bad, it
    /// walks forward to the first good block (stopping at endBlock) and reads its header. A valid
    /// header moves low to that block's offset; an invalid header, or a walk that ended on a bad
    /// block, walks backward from currentBlock - 1 to a good block (stopping at startBlock) and
    /// moves high there. mid and currentBlock are then recomputed, and only a failed read returns
    /// false.
    /// </summary>
    private bool _checkForBadBlocks(int comPortNumber, int startBlock, int endBlock, ref int currentBlock, ref int low, ref int high, ref int mid, bool channelOpen)
    {
        bool tempBool = true;

        UInt32 tempPage;
        Byte[] tempJobResponse = null;
        int tempDataInt = 0;
        UInt32 sequenceJobNumber = 0;

        DateTime startTime = new DateTime();
        string[] serialNumbers = null;
        int coilSetting = 0;

        while (badBlockTable.Contains(currentBlock) == true)
        {
            int temp_mid = mid;
            int tempBlock = currentBlock;
            // When currentBlock is already endBlock there is nothing ahead, so tempBlock stays on
            // the bad block and the test after the read forces the backward walk.
            if (currentBlock != endBlock)
            {
                tempBlock = _loopAroundCheckBlocks(currentBlock + 1);

                temp_mid++;
            }
            while (badBlockTable.Contains(tempBlock) == true)
            {
                if (tempBlock == endBlock)
                {
                    break;
                }
                tempBlock = _loopAroundCheckBlocks(tempBlock + 1);

                temp_mid++;
            }

            // Converts the block to its header line address, as in the constructor example where
            // block 4 gives 8480.
            tempPage = System.Convert.ToUInt32((tempBlock * pagesInABlock * linesInAPageActual) + linesInAPage);
            tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

            if (_sendData(
                comPortNumber,
                tempJobResponse,
                "Read Line " + System.Convert.ToString(tempPage) + " (Block: " + System.Convert.ToString(currentBlock) + ")",
                responseWaitTime,
                0,
                maxMessageRetries,
                channelOpen))
            {

                _headerAnalyzer(globalRecBuffer, ref tempDataInt, ref sequenceJobNumber, ref startTime, ref serialNumbers, ref coilSetting);

                if ((tempDataInt == 2) | (badBlockTable.Contains(tempBlock)))
                {
                    tempBlock = _loopAroundCheckBlocks(currentBlock - 1);
                    temp_mid = mid - 1;
                    while (badBlockTable.Contains(tempBlock) == true)
                    {
                        if (tempBlock == startBlock)
                        {
                            break;
                        }
                        tempBlock = _loopAroundCheckBlocks(tempBlock - 1);

                        temp_mid--;

                    }
                    high = temp_mid;
                }
                else
                {
                    low = temp_mid;
                }
                // Example: low 0, high 10 and mid 5 on a bad block whose neighbour 6 is good and
                // valid make low 6, so mid becomes (6 + 10) / 2 = 8.
                mid = (low + high) / 2;
                currentBlock = _loopAroundCheckBlocks(startBlock, mid);
            }
            else
            {
                tempBool = false;
                break;
            }
        }
        return tempBool;
    } // end bool
    /// <summary>
    /// Binary search over offsets 0 to N - 1 from startBlock for the last block whose successor
    /// still continues the recording. At each mid it reads that block's header for its sequence
    /// number, then the next good block's header. _evaluateValidConsecutiveBlocks then moves low
    /// past mid or pulls high down to mid. The answer is startBlock advanced by high with wrapping;
    /// a failed read stops the search, sets lastValidBlock to 0 and returns false. The port is
    /// opened and closed here only when channelOpen is false.
    /// </summary>
    private bool _findLastValidBlock(int comPortNumber, ref int lastValidBlock, int startBlock, int endBlock, bool channelOpen)
    {
        bool tempBool = false;
        bool errorHandler = true;
        Byte[] tempJobResponse = null;
        int numberOfBlocksToCheck = 0;
        int checkBlock = 0;
        int nextCheckBlock = 0;
        int low = 0;
        int high = 0;
        int mid = 0;
        UInt32 tempPage;
        int tempDataInt = 0;
        UInt32 sequenceJobNumber = 0;
        DateTime startTime = new DateTime();
        string[] serialNumbers = null;
        int coilSetting = 0;
        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            if (startBlock <= endBlock)
            {
                numberOfBlocksToCheck = endBlock - startBlock + 1;
            }
            else if (startBlock > endBlock)
            {
                // Same wrapped count as _validateJobReadability: start 8190 and end 5 give 4
                // blocks.
                numberOfBlocksToCheck = (endBlock - startBlock) + (lastBlock - firstBlock + 1) + 1;
            }

            low = 0;
            high = numberOfBlocksToCheck - 1;
            while (low < high)
            {
                mid = (low + high) / 2;
                checkBlock = _loopAroundCheckBlocks(startBlock, mid);

                if (_checkForBadBlocks(comPortNumber, startBlock, endBlock, ref checkBlock, ref low, ref high, ref mid, true))
                {
                    tempPage = System.Convert.ToUInt32((checkBlock * pagesInABlock * linesInAPageActual) + linesInAPage);
                    tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

                    if (_sendData(
                        comPortNumber,
                        tempJobResponse,
                        "read line " + System.Convert.ToString(tempPage) + " (Block: " + System.Convert.ToString(checkBlock) + ")",
                        responseWaitTime,
                        0,
                        maxMessageRetries,
                        true))
                    {

                        _headerAnalyzer(globalRecBuffer, ref tempDataInt, ref sequenceJobNumber, ref startTime, ref serialNumbers, ref coilSetting);

                        nextCheckBlock = _loopAroundCheckBlocks(checkBlock + 1);

                        // When the successor is bad, mid is raised by one so it matches the offset
                        // of nextCheckBlock, the block _checkForBadBlocks starts from.
                        if (badBlockTable.Contains(nextCheckBlock) == true)
                        {
                            mid += 1;
                        }
                        // This call may move nextCheckBlock to a good block and adjust low, high
                        // and mid before the successor's header is read.
                        _checkForBadBlocks(comPortNumber, startBlock, endBlock, ref nextCheckBlock, ref low, ref high, ref mid, true);

                        tempPage = System.Convert.ToUInt32((nextCheckBlock * pagesInABlock * linesInAPageActual) + linesInAPage);
                        tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

                        if (_sendData(
                            comPortNumber,
                            tempJobResponse,
                            "read line " + System.Convert.ToString(tempPage) + " (Block: " + System.Convert.ToString(checkBlock) + ")",
                            responseWaitTime,
                            0,
                            maxMessageRetries,
                            true))
                        {
                            if (_evaluateValidConsecutiveBlocks(sequenceJobNumber, globalRecBuffer))
                            {
                                low = mid + 1;
                            }
                            else
                            {
                                high = mid;
                            }
                        }
                        else
                        {
                            errorHandler = false;
                            break;
                        }
                    }
                    else
                    {
                        errorHandler = false;
                        break;
                    }
                }
                else
                {
                    errorHandler = false;
                    break;
                }
            }
            if (channelOpen == false)
            {
                closeComPort();
            }

        }
        if (errorHandler == true)
        {
            // high is clamped at 0, so a negative high yields startBlock itself.
            if (high < 0)
            {
                high = 0;
            }
            lastValidBlock = _loopAroundCheckBlocks(startBlock, high);
        }
        else
        {
            lastValidBlock = 0;
        }
        return errorHandler;
    } // end bool
    /// <summary>
    /// Finds the last page in one block whose first line holds data and reads the end timestamp
    /// from it into lastWrittenPage. A line counts as empty when every byte from index 4 to Length
    /// - 3 is 0xFF. An empty first line means an empty block and endPage -1. Otherwise a binary
    /// search over pages 0-63 leaves high on the last non-empty page: with pages 0 to 20 written,
    /// mids 31, 15, 23, 19, 21 and 20 end with high 20. A failed read returns false.
    /// </summary>
    private bool _findLastWrittenPage(int comPortNumber, int block, ref lastJobStruct lastWrittenPage, bool channelOpen)
    {
        bool tempBool = false;
        bool errorHandler = true;
        Byte[] tempJobResponse = null;
        int low = 0;
        int high = pagesInABlock - 1;
        // The block's first line: block 4 gives 4 * 64 * 33 = 8448.
        UInt32 tempPage = System.Convert.ToUInt32(block * pagesInABlock * linesInAPageActual);
        int mid;
        bool pageEmpty = true;
        string tempBuffer = "";

        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

            if (_sendData(comPortNumber, tempJobResponse, "read line " + System.Convert.ToString(tempPage) + " (Block: " + System.Convert.ToString(block) + ")", responseWaitTime, 0, maxMessageRetries, true))
            {
                for (int i = 4; i < globalRecBuffer.Length - 2; i++)
                {
                    if (globalRecBuffer[i] != 0xFF)
                    {
                        pageEmpty = false;
                        break;
                    }
                }
                if (pageEmpty == false)
                {
                    while (low <= high)
                    {
                        mid = (low + high) / 2;
                        // Page mid's first line is the block's first line plus mid * 33; block 4
                        // with mid 31 gives 8448 + 1023 = 9471.
                        tempPage = System.Convert.ToUInt32((block * pagesInABlock * linesInAPageActual) + (mid * linesInAPageActual));
                        tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

                        if (_sendData(comPortNumber, tempJobResponse, "read line " + System.Convert.ToString(tempPage) + " (Block: " + System.Convert.ToString(block) + ")", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            pageEmpty = true;
                            for (int i = 4; i < globalRecBuffer.Length - 2; i++)
                            {
                                if (globalRecBuffer[i] != 0xFF)
                                {
                                    pageEmpty = false;
                                    break;
                                }
                            }
                            if (pageEmpty == true)
                            {
                                high = mid - 1;
                            }
                            else if (pageEmpty == false)
                            {
                                low = mid + 1;
                            }
                        }
                        else
                        {
                            errorHandler = false;
                            break;
                        }
                    }



                    if (errorHandler == true)
                    {
                        // The end page is counted in pages, not lines: block * 64 + high, so block
                        // 4 with high 20 is page 276.
                        if (_parseEndDate(comPortNumber, (System.Convert.ToUInt32(block * pagesInABlock + high)), ref tempBuffer, true))
                        {
                            if (tempBuffer != "")
                            {
                                int year = 0;
                                int month = 0;
                                int day = 0;
                                int hour = 0;
                                int minute = 0;
                                int second = 0;
                                string tempStr = "";
                                setDebugText("END: " + tempBuffer);
                                // Set before parsing and reset to -1 in the catch, so a timestamp
                                // that fails to convert leaves the job without an end page.
                                lastWrittenPage.endPage = System.Convert.ToInt32(block * pagesInABlock + high);
                                try
                                {
                                    // Two-digit fields are cut from fixed positions of yy/MM/dd
                                    // HH:mm:ss: 0-1, 3-4, 6-7, 9-10, 12-13 and 15-16, with the
                                    // year offset by 2000.
                                    tempStr = System.Convert.ToString(tempBuffer[0]) + System.Convert.ToString(tempBuffer[1]);
                                    year = System.Convert.ToInt16(tempStr) + 2000;
                                    tempStr = System.Convert.ToString(tempBuffer[3]) + System.Convert.ToString(tempBuffer[4]);
                                    month = System.Convert.ToInt16(tempStr);
                                    tempStr = System.Convert.ToString(tempBuffer[6]) + System.Convert.ToString(tempBuffer[7]);
                                    day = System.Convert.ToInt16(tempStr);
                                    tempStr = System.Convert.ToString(tempBuffer[9]) + System.Convert.ToString(tempBuffer[10]);
                                    hour = System.Convert.ToInt16(tempStr);
                                    tempStr = System.Convert.ToString(tempBuffer[12]) + System.Convert.ToString(tempBuffer[13]);
                                    minute = System.Convert.ToInt16(tempStr);
                                    tempStr = System.Convert.ToString(tempBuffer[15]) + System.Convert.ToString(tempBuffer[16]);
                                    second = System.Convert.ToInt16(tempStr);
                                    lastWrittenPage.endTime = new DateTime(year, month, day, hour, minute, second);
                                }
                                catch
                                {
                                    lastWrittenPage.endPage = -1;
                                    lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                                }
                            }
                            else
                            {
                                // A page with data but no complete timestamp gives endPage -1 and
                                // the placeholder date 1899-12-30 used throughout this class, yet
                                // the method returns true. _getJobDetails then falls back to
                                // _searchForLastGoodBlock on the negative endPage.
                                setDebugText("END: Invalid End Time, Block " + System.Convert.ToString(block));
                                lastWrittenPage.endPage = System.Convert.ToInt32(block * pagesInABlock + high);
                                lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                                lastWrittenPage.endPage = -1;
                            }
                        }
                        else
                        {
                            lastWrittenPage.endPage = -1;
                            lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                            errorHandler = false;
                        }
                    }
                }
                else
                {
                    setDebugText("END: Block Empty " + System.Convert.ToString(block));
                    lastWrittenPage.endPage = -1;
                    lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                }
            }
            else
            {
                setDebugText("END: Communication Failure");
                lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                lastWrittenPage.endPage = -1;
                errorHandler = false;
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return errorHandler;
    }  // end bool
    /// <summary>
    /// Fallback when no end page was found. Unless the end block wraps to the job's start block, it
    /// finds the last valid block and then steps backward one block at a time until
    /// _findLastWrittenPage yields a page or the start block is reached. The node's end page and
    /// time come from that page, or are copied from its start when none was found. The return value
    /// reflects only _findLastValidBlock.
    /// </summary>
    protected bool _searchForLastGoodBlock(int comPortNumber, jobTreeNode n, int endBlock, bool channelOpen)
    {
        bool tempBool = false;
        bool errorHandler = true;
        lastJobStruct lastWrittenPage = new lastJobStruct(-1, new DateTime()); ;
        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            // startPage / pagesInABlock turns the start page into its block: page 256 is block 4.
            if (_loopAroundCheckBlocks(endBlock) != n.startPage / pagesInABlock)
            {
                errorHandler = _findLastValidBlock(comPortNumber, ref endBlock, n.startPage / pagesInABlock, endBlock, true);
                if (errorHandler)
                {
                    _findLastWrittenPage(comPortNumber, endBlock, ref lastWrittenPage, true);
                }
                while (errorHandler && endBlock != n.startPage / pagesInABlock && lastWrittenPage.endPage < 0)
                {
                    endBlock = _loopAroundCheckBlocks(endBlock - 1);
                    _findLastWrittenPage(comPortNumber, _loopAroundCheckBlocks(endBlock), ref lastWrittenPage, true);
                }
                if (lastWrittenPage.endPage < 0)
                {
                    n.endPage = n.startPage;
                    n.endTime = n.startTime;
                }
                else
                {
                    n.endPage = lastWrittenPage.endPage;
                    n.endTime = lastWrittenPage.endTime;
                }
            }
            else
            {
                n.endPage = n.startPage;
                n.endTime = n.startTime;
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return errorHandler;
    } // end bool
    /// <summary>
    /// Identifies the device after a null command: version information first, then FRAM bytes 2 to
    /// 5 for the serial number. Each read runs only if the previous one succeeded, and true comes
    /// back only when all of them succeed; fields set before a failure keep their new values.
    /// </summary>
    protected override bool _getDeviceInformation(int comPortNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool _getDeviceInformationBool = false;
        Byte[] tempActualResponse = null;
        Byte seralNumber_HighByte = 0;
        Byte seralNumber_LowByte = 0;

        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            // Send Null before new command
            tempActualResponse = myRecorderCommand.sendNull(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (this._sendData(comPortNumber, tempActualResponse, "Send Null", this.responseWaitTime, 0, this.maxMessageRetries, true))
            {


                tempActualResponse = myRecorderCommand.versionInformation(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(
                    comPortNumber,
                    tempActualResponse,
                    "Get Version Information",
                    responseWaitTime,
                    0,
                    maxMessageRetries,
                    true))
                {
                    // Version reply: byte 4 is the device ID, byte 5 the model number, and bytes
                    // 6-7 a 16-bit day count, high byte first, read as an OLE Automation date, so
                    // a count of 1 is 1899-12-31.
                    this.deviceID = globalRecBuffer[4];
                    this.modelNumber_int = globalRecBuffer[5];
                    this.modelNumber = Convert.ToString(modelNumber_int);
                    this.firmwareDateEncoding = ((Convert.ToInt32(globalRecBuffer[6]) << 8) + Convert.ToInt32(globalRecBuffer[7]));
                    firmwareDate = DateTime.FromOADate(0);
                    firmwareDate = DateTime.FromOADate(firmwareDateEncoding);

                    deviceSerialNumber_string = "";

                    tempActualResponse = myRecorderCommand.readFRAMByte(2, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (_sendData(
                        comPortNumber,
                        tempActualResponse,
                        "Read Serial Number Byte Top",
                        responseWaitTime,
                        0,
                        maxMessageRetries,
                        true))
                    {
                        // FRAM bytes 2 and 3 are taken as two characters of the serial number
                        // string; _writeSerialNumber stores the prefix's first two characters
                        // there.
                        deviceSerialNumber_string += Convert.ToChar(globalRecBuffer[4]);

                        tempActualResponse = myRecorderCommand.readFRAMByte(3, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        if (_sendData(
                            comPortNumber,
                            tempActualResponse,
                            "Read Serial Number Byte Highest",
                            responseWaitTime,
                            0,
                            maxMessageRetries,
                            true))
                        {
                            deviceSerialNumber_string += Convert.ToChar(globalRecBuffer[4]);

                            // get HighByteValue
                            tempActualResponse = myRecorderCommand.readFRAMByte(4, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (_sendData(
                                comPortNumber,
                                tempActualResponse,
                                "Read Serial Number Byte High",
                                responseWaitTime,
                                0,
                                maxMessageRetries,
                                true))
                            {
                                seralNumber_HighByte = globalRecBuffer[4];

                                tempActualResponse = myRecorderCommand.readFRAMByte(5, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                                if (_sendData(
                                    comPortNumber,
                                    tempActualResponse,
                                    "Read Serial Number Byte Low",
                                    responseWaitTime,
                                    0,
                                    maxMessageRetries,
                                    true))
                                {
                                    seralNumber_LowByte = globalRecBuffer[4];
                                    // FRAM bytes 4 and 5 form a 16-bit number, high byte first,
                                    // padded with '0' to five characters: 0x01 and 0x2C give 300.
                                    deviceSerialNumber_int = myTypeConversion.assembleFourByteUInt(0x0, 0x0, seralNumber_HighByte, seralNumber_LowByte);
                                    deviceSerialNumber_string += myCommonUtils.padString(System.Convert.ToString(deviceSerialNumber_int), '0', 5);

                                    this.setDebugText("");
                                    this.setDebugText("IDENTIFIED DEVICE: " + deviceName);
                                    this.setDebugText("Serial Number: " + deviceSerialNumber_string);
                                    this.setDebugText("Device ID: " + Convert.ToString(deviceID));
                                    this.setDebugText("Model Number: " + modelNumber);
                                    this.setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                                    this.setDebugText("");

                                    _getDeviceInformationBool = true;
                                }
                            }
                        }
                    }
                }
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return _getDeviceInformationBool;
    } // end bool
    /// <summary>
    /// Reads the units byte at FRAM 128 and the gauge count at FRAM 8-9 into deviceSettings. It
    /// returns true only when all three reads succeed after the null command.
    /// </summary>
    protected override bool _readDeviceSettings(int comPortNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool _readDeviceSettingsBool = false;
        Byte[] tempActualResponse = null;
        Byte number_of_gauge_HighByte = 0;
        Byte number_of_gauge_LowByte = 0;

        int coilCheckInt = 0;
        string coilCheckStr = "";

        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            // Send Null before new command
            tempActualResponse = myRecorderCommand.sendNull(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (this._sendData(comPortNumber, tempActualResponse, "Send Null", this.responseWaitTime, 0, this.maxMessageRetries, true))
            {

                tempActualResponse = myRecorderCommand.readFRAMByte(128, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(
                comPortNumber,
                tempActualResponse,
                "Read Coils Values Low - COMMAND: Read FRAM Byte",
                responseWaitTime,
                0,
                maxMessageRetries,
                true))
                {
                    coilCheckInt = globalRecBuffer[4];
                    // The byte becomes an 8-character binary string padded with '0', and flags are
                    // tested by string index. Index 6 picks kPa over psi, 5 Fahrenheit over
                    // Celsius, 4 equal to '0' switches pressure to bar, 1 sets raw values and 0
                    // sets amps/volts. _downloadJob decodes each job's coil byte the same way.
                    coilCheckStr = myCommonUtils.padString(myTypeConversion.intToBinary(coilCheckInt), '0', 8);
                    if (coilCheckStr[6] == '1')
                    {
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_kPa + ")";
                    }
                    else
                    {
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_psi + ")";
                    }

                    if (coilCheckStr[5] == '1')
                    {
                        deviceSettings.temperatureUnitsLabel_short = "(" + deviceLanguageResource.str_FahrenheitAbbr + ")";
                        deviceSettings.temperatureUnitsLabel_long = "(" + deviceLanguageResource.str_Fahrenheit + ")";
                    }
                    else
                    {
                        deviceSettings.temperatureUnitsLabel_short = "(" + deviceLanguageResource.str_CelsiusAbbr + ")";
                        deviceSettings.temperatureUnitsLabel_long = "(" + deviceLanguageResource.str_Celsius + ")";
                    }

                    // Tested after the kPa/psi choice, so bar replaces either label whenever index
                    // 4 is '0'.
                    if (coilCheckStr[4] == '0')
                    {
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_Bar + ")";
                    }

                    if (coilCheckStr[1] == '1')
                    {
                        deviceSettings.logRawValues = true;
                    }
                    else
                    {
                        deviceSettings.logRawValues = false;
                    }

                    if (coilCheckStr[0] == '1')
                    {
                        deviceSettings.logAmpsVolts = true;
                    }
                    else
                    {
                        deviceSettings.logAmpsVolts = false;
                    }

                    // get HighByte
                    tempActualResponse = myRecorderCommand.readFRAMByte(8, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (_sendData(
                    comPortNumber,
                    tempActualResponse,
                    "Read Number of Gauges High - COMMAND: Read FRAM Byte",
                    responseWaitTime,
                    0,
                    maxMessageRetries,
                    true))
                    {
                        number_of_gauge_HighByte = globalRecBuffer[4];


                        tempActualResponse = myRecorderCommand.readFRAMByte(9, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        if (_sendData(
                        comPortNumber,
                        tempActualResponse,
                        "Read Number of Gauges Low - COMMAND: Read FRAM Byte",
                        responseWaitTime,
                        0,
                        maxMessageRetries,
                        true))
                        {
                            number_of_gauge_LowByte = globalRecBuffer[4];
                            // FRAM 8 supplies the high byte and FRAM 9 the low byte of the gauge
                            // count.
                            deviceSettings.totalNumberOfGuages = myTypeConversion.assembleFourByteUInt(0x0, 0x0, number_of_gauge_HighByte, number_of_gauge_LowByte);

                            _readDeviceSettingsBool = true;
                        }
                    }
                }
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return _readDeviceSettingsBool;
    } // end bool
    /// <summary>
    /// Rebuilds badBlockTable from pages 0 and 1, one flag per block. Each of bytes 0-510 becomes
    /// an 8-character binary string scanned from its last character, which maps to offset 0; a '0'
    /// marks block 8 * i + offset as bad, so a first byte of '11111110' marks block 0. Page 0
    /// covers blocks 0-4087, and page 1 adds 4096. The method returns true once page 0 was read,
    /// even if page 1 then fails.
    /// </summary>
    protected override bool _readBadBlockTable(int comPortNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool _readBadBlockTableBool = false;
        Byte[] tempActualResponse = null;

        badBlockTable.Clear();
        // Capacity 0 after Clear releases the old storage before the table is refilled.
        badBlockTable.Capacity = 0;

        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            // Send Null before new command
            tempActualResponse = myRecorderCommand.sendNull(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (this._sendData(comPortNumber, tempActualResponse, "Send Null", this.responseWaitTime, 0, this.maxMessageRetries, true))
            {

                tempActualResponse = myRecorderCommand.readPage(0, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(
                    comPortNumber,
                    tempActualResponse,
                    "Read Bad Block Table: Page 0",
                    responseWaitTime,
                    0,
                    maxMessageRetries,
                    true))
                {
                    for (int i = 0; i < 511; i++)
                    {
                        String tempBadBlockString = myCommonUtils.padString(myTypeConversion.intToBinary(globalRecBuffer[i]), '0', 8);
                        int tempCounter = 0;
                        for (int q = tempBadBlockString.Length - 1; q >= 0; q--)
                        {
                            if (tempBadBlockString[q] == '0')
                            {
                                badBlockTable.Add((8 * i) + tempCounter);
                            }
                            tempCounter++;
                        }
                    }
                    _readBadBlockTableBool = true;
                }
                if (_readBadBlockTableBool == true)
                {
                    // Page 1 is read only after page 0 succeeded; its counter starts at 4096, so
                    // byte 0's last character maps to block 4096.
                    tempActualResponse = myRecorderCommand.readPage(1, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (_sendData(
                        comPortNumber,
                        tempActualResponse,
                        "Read Bad Block Table: Page 1",
                        responseWaitTime,
                        0,
                        maxMessageRetries,
                        true))
                    {
                        for (int i = 0; i < 511; i++)
                        {
                            String tempBadBlockString = myCommonUtils.padString(myTypeConversion.intToBinary(globalRecBuffer[i]), '0', 8);
                            int tempCounter = 4096;
                            for (int q = tempBadBlockString.Length - 1; q >= 0; q--)
                            {
                                if (tempBadBlockString[q] == '0')
                                {
                                    badBlockTable.Add((8 * i) + tempCounter);
                                }
                                tempCounter++;
                            }
                        }
                        _readBadBlockTableBool = true;
                    }
                }
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return _readBadBlockTableBool;
    } // end bool
    /// <summary>
    /// Rebuilds the job list from the job start table at page 64 and the block headers. Each of the
    /// first 1023 reply bytes gives 8 flags, read like the bad block table: a '0' marks block 8 * i
    /// + offset as a job start, appended to jobStartLookupList in ascending order. Each listed
    /// block's header line is then read, and only status 0 headers become tree nodes, numbered from
    /// 0 in list order. Any failed read stops the scan and returns false, leaving the jobs found so
    /// far in the tree.
    /// </summary>
    protected override bool _findAllJobs(int comPortNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool tempBool2 = true;
        int tempInt;
        string checkByteString = "";
        Byte[] tempJobResponse = null;
        Int32 jobNumber = 0;
        UInt32 tempPage;
        Int32 headerStatus = -1;
        UInt32 sequenceJobNumber = 0;
        DateTime startTime = new DateTime();
        string[] serialNumbers = new string[0];
        int coilSetting = 0;

        // Both lists are cleared before rebuilding. _getJobDetails looks up neighbouring starts in
        // jobStartLookupList, so it depends on this scan having run.
        myJobTree.deleteAll();
        jobStartLookupList.Clear();

        int numberOfJobSectors = 1023;
        UInt32 jobSectorPage = 64;

        updateToolStrip(deviceLanguageResource.str_ReadingJobs, 0, 0);

        try
        {
            if (channelOpen == true)
            {
                tempBool = true;
            }
            else
            {
                tempBool = openComPort(comPortNumber, false);
            }

            if (tempBool == true)
            {
                tempJobResponse = myRecorderCommand.readPage(jobSectorPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(
                    comPortNumber,
                    tempJobResponse,
                    "Read Job Lookup Table - Page:" + System.Convert.ToString(jobSectorPage / jobSectorPage),
                    responseWaitTime,
                    0,
                    maxMessageRetries,
                    true))
                {
                    setDebugText("Processed Reply: " + myTypeConversion.ByteArrayToHexString(globalRecBuffer, " "));

                    for (int i = 0; i < numberOfJobSectors; i++)
                    {
                        checkByteString = myCommonUtils.padString(myTypeConversion.intToBinary(globalRecBuffer[i]), '0', 8);
                        tempInt = 0;
                        for (int z = checkByteString.Length - 1; z >= 0; z--)
                        {
                            if (checkByteString[z] == '0')
                            {
                                jobStartLookupList.Add((8 * i) + tempInt);
                            }
                            tempInt++;
                        }
                    }

                    for (int i = 0; i < jobStartLookupList.Count; i++)
                    {
                        tempInt = jobStartLookupList[i];
                        tempPage = System.Convert.ToUInt32((tempInt * pagesInABlock * linesInAPageActual) + linesInAPage);
                        tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        setDebugText("Block: " + System.Convert.ToString(tempInt));
                        if (_sendData(
                            comPortNumber,
                            tempJobResponse,
                            "Read Line",
                            responseWaitTime,
                            0,
                            maxMessageRetries,
                            true))
                        {
                            _headerAnalyzer(globalRecBuffer, ref headerStatus, ref sequenceJobNumber, ref startTime, ref serialNumbers, ref coilSetting);
                            if (headerStatus == 0)
                            {
                                setDebugText("JOB START: " + startTime.ToString(deviceResource.standardLongDateFormat));
                                // Stored with startPage block * 64, endPage 0 and the start time
                                // as end time. _downloadJob treats endPage <= 0 as details not yet
                                // read.
                                myJobTree.insert(sequenceJobNumber, jobNumber, tempInt * pagesInABlock, 0, startTime, startTime, serialNumbers, coilSetting);
                                jobNumber++;
                            }
                            // Integer progress: entry 3 of 4 gives 3 * 100 / 4 = 75 percent.
                            // Headers with status 1 or 2 are skipped but still advance the count.
                            updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(i), 0, Convert.ToInt16(((i * 100) / jobStartLookupList.Count)));
                        }
                        else
                        {
                            tempBool2 = false;
                            break;
                        }
                    }
                }
                else
                {
                    tempBool2 = false;
                }
                if (tempBool2 == true)
                {
                    updateToolStrip(deviceLanguageResource.str_JobSearchComplete, 0, 0);
                }
                if (channelOpen == false)
                {
                    closeComPort();
                }
            }
        }
        catch (NullReferenceException)
        {
            // A NullReferenceException anywhere in the scan makes the method return false.
            tempBool2 = false;
        }
        return tempBool2;
    } // end bool
    /// <summary>
    /// Fills in a job's end page, end time, readability and size. The last possible block is the
    /// one before the next job's start in jobStartLookupList, or before the first start when this
    /// is the last job, wrapped around the ring. If that block's header is invalid or older than
    /// this job, a binary search finds the job's last block; otherwise that block is used as is.
    /// Its last written page gives the end, with _searchForLastGoodBlock as fallback when none is
    /// found.
    /// </summary>
    protected override bool _getJobDetails(int comPortNumber, ref jobTreeNode myJobTreeNode, bool channelOpen)
    {
        bool tempBool = false;
        bool getJobDetailsBool = true;
        Byte[] tempJobResponse = null;
        float numberOfConnectionSteps = 3;
        float connectionStepNumber = 0;
        int lastJobStartLookupListIndex = 0;
        // This local hides the lastBlock field, so here it holds the job's candidate end block
        // while _loopAroundCheckBlocks still wraps against the field's 8191.
        int lastBlock = 0;
        UInt32 tempPage;
        Int32 headerStatus = -1;
        UInt32 sequenceJobNumber = 0;
        DateTime startTime = new DateTime();
        string[] serialNumbers = new string[0];
        int coilSetting = 0;
        lastJobStruct lastDataPoint;
        lastDataPoint.endPage = 0;
        lastDataPoint.endTime = new DateTime(1899, 12, 30);
        int lastValidBlock = 0;

        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            try
            {
                connectionStepNumber++;
                updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(myJobTreeNode.jobNumber + 1), 0, Convert.ToInt16(((connectionStepNumber / numberOfConnectionSteps) * 100)));
                // IndexOf returns -1 when the start block is not listed; -1 is below Count - 1, so
                // the first branch then reads jobStartLookupList[0].
                lastJobStartLookupListIndex = jobStartLookupList.IndexOf(myJobTreeNode.startPage / pagesInABlock);
                int tempJobStartLookupListIndex = jobStartLookupList.IndexOf(myJobTreeNode.startPage / pagesInABlock);
                if (tempJobStartLookupListIndex < jobStartLookupList.Count - 1)
                {
                    // Example with starts at blocks 4, 40 and 100: the job at 40 ends no later
                    // than 99, and the job at 100 gets 4 - 1 = 3, wrapped to 8191.
                    lastBlock = _loopAroundCheckBlocks(jobStartLookupList[tempJobStartLookupListIndex + 1] - 1);
                }
                else
                {
                    lastBlock = _loopAroundCheckBlocks(jobStartLookupList[0] - 1);
                }
                myJobTreeNode.isReadable = _validateJobReadability(myJobTreeNode.startPage / pagesInABlock, lastBlock);
                if (myJobTreeNode.isReadable == true)
                {
                    // Reads the header line of the candidate end block to learn which recording it
                    // belongs to.
                    tempPage = System.Convert.ToUInt32((lastBlock * pagesInABlock * linesInAPageActual) + linesInAPage);

                    tempJobResponse = myRecorderCommand.readLine(tempPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    setDebugText("Block: " + Convert.ToString(lastBlock));
                    if (_sendData(
                        comPortNumber,
                        tempJobResponse,
                        "Read Line",
                        responseWaitTime,
                        0,
                        maxMessageRetries,
                        true))
                    {
                        _headerAnalyzer(globalRecBuffer, ref headerStatus, ref sequenceJobNumber, ref startTime, ref serialNumbers, ref coilSetting);
                        connectionStepNumber++;
                        updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(myJobTreeNode.jobNumber + 1), 0, Convert.ToInt16(((connectionStepNumber / numberOfConnectionSteps) * 100)));
                        switch (headerStatus)
                        {
                            // An invalid header on the candidate block means the job stopped
                            // earlier, so its last valid block is searched for first.
                            case 2:
                                tempBool = _findLastValidBlock(comPortNumber, ref lastValidBlock, myJobTreeNode.startPage / pagesInABlock, lastBlock, true);
                                if (tempBool)
                                {
                                    tempBool = _findLastWrittenPage(comPortNumber, lastValidBlock, ref lastDataPoint, true);
                                }
                                break;
                            default:
                                // A lower sequence number means a newer recording has not reached
                                // the candidate block, so the end is searched for; an equal or
                                // higher one means only that block's pages are searched.
                                if (sequenceJobNumber < myJobTreeNode.sequenceJobNumber)
                                {
                                    tempBool = _findLastValidBlock(comPortNumber, ref lastValidBlock, myJobTreeNode.startPage / pagesInABlock, lastBlock, true);
                                    if (tempBool)
                                    {
                                        tempBool = _findLastWrittenPage(comPortNumber, lastValidBlock, ref lastDataPoint, true);
                                    }
                                }
                                else
                                {
                                    tempBool = _findLastWrittenPage(comPortNumber, lastBlock, ref lastDataPoint, true);
                                }
                                break;
                        }
                        if (tempBool == true)
                        {
                            myJobTreeNode.endPage = lastDataPoint.endPage;
                            myJobTreeNode.endTime = lastDataPoint.endTime;
                            if (myJobTreeNode.endPage < 0)
                            {
                                // A negative end page sends the job through
                                // _searchForLastGoodBlock, whose result replaces tempBool.
                                tempBool = _searchForLastGoodBlock(comPortNumber, myJobTreeNode, lastBlock, true);
                            }
                            setDebugText("END JOB: " + System.Convert.ToString(myJobTreeNode.jobNumber));
                            setDebugText("END PAGE: " + System.Convert.ToString(myJobTreeNode.endPage));
                            setDebugText("END TIME: " + myJobTreeNode.endTime.ToString(deviceResource.standardLongDateFormat));
                            connectionStepNumber++;
                            updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(myJobTreeNode.jobNumber + 1), 0, Convert.ToInt16(((connectionStepNumber / numberOfConnectionSteps) * 100)));
                        }
                    }
                    else
                    {
                        tempBool = false;
                    }

                    if (tempBool == true)
                    {
                        int tempJobSize = 0;
                        int tempBadBlockCounter = 0;
                        int tempPage1 = 0;
                        if (myJobTreeNode.startPage <= myJobTreeNode.endPage)
                        {
                            // Size in KB is the page count times 2048 / 1024. Pages 256 to 400
                            // give 145 pages and 290 KB, and each bad block from the start block
                            // up to but not including the end block takes off 128 KB.
                            tempJobSize = ((myJobTreeNode.endPage - myJobTreeNode.startPage) + 1) * pageSizeBytes / 1024;
                            tempPage1 = myJobTreeNode.startPage / pagesInABlock;
                            lastBlock = myJobTreeNode.endPage / pagesInABlock;
                            while (tempPage1 != lastBlock)
                            {
                                if (badBlockTable.Contains(tempPage1) == true)
                                {
                                    tempBadBlockCounter++;
                                }
                                tempPage1 = _loopAroundCheckBlocks(tempPage1 + 1);
                            }
                            tempJobSize -= ((tempBadBlockCounter * blockSizeBytes) / 1024);
                        }
                        else if (myJobTreeNode.startPage > myJobTreeNode.endPage)
                        {
                            // For a job that wraps past page 524287, the ring's page span is added
                            // to the negative difference before converting to kilobytes.
                            tempJobSize = (((myJobTreeNode.endPage - myJobTreeNode.startPage) + 1 + ((lastPage + pagesInABlock - 1) - firstPage)) * pageSizeBytes / 1024);
                            tempPage1 = myJobTreeNode.startPage / pagesInABlock;
                            lastBlock = myJobTreeNode.endPage / pagesInABlock;
                            while (tempPage1 != lastBlock)
                            {
                                if (badBlockTable.Contains(tempPage1) == true)
                                {
                                    tempBadBlockCounter++;
                                }
                                tempPage1 = _loopAroundCheckBlocks(tempPage1 + 1);
                            }
                            tempJobSize -= ((tempBadBlockCounter * blockSizeBytes) / 1024);
                        }
                        myJobTreeNode.fileSize = tempJobSize;

                        myJobTreeNode.jobDetailsStatusOk = true;
                        myJobTreeNode.jobDownloadOk = true;
                        updateToolStrip(deviceLanguageResource.str_ReadingJobSuccess, 2, 0);
                    }
                    else
                    {
                        // A failed lookup resets endPage to 0, so a later _downloadJob asks for
                        // the details again.
                        myJobTreeNode.jobDetailsStatusOk = false;
                        myJobTreeNode.endPage = 0;
                        myJobTreeNode.endTime = myJobTreeNode.startTime;
                        updateToolStrip(deviceLanguageResource.str_ReadingJobFailed, 1, 0);
                    }
                }
                else
                {
                    updateToolStrip(deviceLanguageResource.str_ReadingJobUnreadable, 3, 0);
                }
                // For an unreadable job tempBool is still the true from opening the port, so the
                // method returns true with isReadable false.
                getJobDetailsBool = tempBool;
            }
            catch (NullReferenceException)
            {
                myJobTreeNode.jobDetailsStatusOk = false;
                getJobDetailsBool = false;
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return getJobDetailsBool;
    }  // end bool
    /// <summary>
    /// Writes a job to fileName as text. It fetches details first if the end page is unknown,
    /// writes the header, then reads 67 pages or fewer page by page and larger jobs block by block,
    /// skipping bad blocks. Each chunk loses characters above 126, partial lines where the job or a
    /// reply breaks mid-line, and lines that fail _validateWriteData, then is appended to the file.
    /// The loop stops at the end page or block, on a failed page read, or when downloadReady turns
    /// false.
    /// </summary>
    protected override bool _downloadJob(int comPortNumber, ref jobTreeNode myJobTreeNode, bool autoSelectRow, string fileName, string softwareVersion, bool channelOpen)
    {
        bool tempBool = false;
        bool downloadJobBool = true;
        Byte[] tempJobResponse = null;
        int numberOfBlocksInJob = 0;
        int numberOfPagesInJob = 0;
        double downloadPer = 0;
        char[] cleanedOutput;
        // Starts one before startPage so that the first increment lands on startPage.
        int lastCheckedPage = myJobTreeNode.startPage - 1;
        // startPage 256 gives 255, below firstPage, which wraps to 524287; the first increment
        // then reaches 524288 and wraps back to 256.
        lastCheckedPage = _loopAroundCheckPages(lastCheckedPage);
        int lastCheckedBlock = (myJobTreeNode.startPage / pagesInABlock) - 1;
        // Same for blocks: start block 4 gives 3, wrapped to 8191, and the first increment gives
        // 8192, which wraps to 4.
        lastCheckedBlock = _loopAroundCheckBlocks(lastCheckedBlock);
        string displayUnitsString = "";
        string displayUnitsStringPressure = "";
        string displayUnitsStringTemperature = "";

        bool logCounts = false;
        bool logVoltage = false;

        int numberOfColumns = 0;

        bool endDataProcessedCheck = false;
        try
        {
            if (channelOpen == true)
            {
                tempBool = true;
            }
            else
            {
                tempBool = openComPort(comPortNumber, false);
            }

            if (tempBool == true)
            {
                // endPage 0 is what _findAllJobs stores and what a failed _getJobDetails resets
                // to. Whether the lookup worked is decided by the isReadable and
                // jobDetailsStatusOk test below.
                if (myJobTreeNode.endPage <= 0)
                {
                    this._getJobDetails(comPortNumber, ref myJobTreeNode, true);

                    if (autoSelectRow == true)
                    {
                        this.updateJobDataGrid(myJobTreeNode, true);
                    }
                    else
                    {
                        this.updateJobDataGrid(myJobTreeNode, false);
                    }

                }
                if ((myJobTreeNode.isReadable == true) && (myJobTreeNode.jobDetailsStatusOk == true))
                {
                    // Decoded like the device's units byte in _readDeviceSettings; each set flag
                    // also adds to the expected number of fields per data line.
                    displayUnitsString = myCommonUtils.padString(myTypeConversion.intToBinary(myJobTreeNode.coilSetting), '0', 8);
                    if (displayUnitsString[6] == '1')
                    {
                        displayUnitsStringPressure = "(" + deviceLanguageResource.str_kPa + ")";
                    }
                    else
                    {
                        displayUnitsStringPressure = "(" + deviceLanguageResource.str_psi + ")";
                    }
                    numberOfColumns += 1;

                    if (displayUnitsString[5] == '1')
                    {
                        displayUnitsStringTemperature = "(" + deviceLanguageResource.str_FahrenheitAbbr + ")";
                    }
                    else
                    {
                        displayUnitsStringTemperature = "(" + deviceLanguageResource.str_CelsiusAbbr + ")";
                    }
                    numberOfColumns += 1;

                    if (displayUnitsString[4] == '0')
                    {
                        displayUnitsStringPressure = "(" + deviceLanguageResource.str_Bar + ")";
                    }

                    if (displayUnitsString[1] == '1')
                    {
                        logCounts = true;
                        numberOfColumns += 2;
                    }
                    else
                    {
                        logCounts = false;
                    }

                    if (displayUnitsString[0] == '1')
                    {
                        logVoltage = true;
                        numberOfColumns += 1;
                    }
                    else
                    {
                        logVoltage = false;
                    }
                    // Pressure and temperature give one column each per gauge, counts two and
                    // voltage one, and the timestamp adds one. With counts on, voltage off and 3
                    // gauges this is (1 + 1 + 2) * 3 + 1 = 13, and _validateWriteData drops any
                    // line with another field count.
                    numberOfColumns = (numberOfColumns * (myJobTreeNode.serialNumbers.Length)) + 1;

                    _writeFileHeader(fileName, myJobTreeNode, displayUnitsStringPressure, displayUnitsStringTemperature, logCounts, logVoltage, softwareVersion);
                    updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, 0);

                    if (myJobTreeNode.startPage <= myJobTreeNode.endPage)
                    {
                        // Example: pages 256 to 400 span blocks 4 to 6, so 6 - 4 + 1 = 3 blocks
                        // and 145 pages.
                        numberOfBlocksInJob = (myJobTreeNode.endPage / pagesInABlock) - (myJobTreeNode.startPage / pagesInABlock) + 1;
                        numberOfPagesInJob = myJobTreeNode.endPage - myJobTreeNode.startPage + 1;
                    }
                    else if (myJobTreeNode.startPage > myJobTreeNode.endPage)
                    {
                        numberOfBlocksInJob = ((myJobTreeNode.endPage / pagesInABlock) - (myJobTreeNode.startPage / pagesInABlock) + 1);
                        numberOfPagesInJob = (myJobTreeNode.endPage - myJobTreeNode.startPage + 1);
                        numberOfBlocksInJob += (((lastPage + pagesInABlock - 1) / pagesInABlock) - (firstPage / pagesInABlock));
                        numberOfPagesInJob += ((lastPage - 1) - firstPage);
                    }
                    // Jobs of 67 pages or fewer are read one page at a time, larger ones one block
                    // at a time.
                    if (numberOfPagesInJob <= 67)
                    {
                        do
                        {
                            lastCheckedPage += 1;
                            lastCheckedPage = _loopAroundCheckPages(lastCheckedPage);

                            // Progress grows by 1 / numberOfPagesInJob per page, so 145 pages add
                            // about 0.7 percent each.
                            downloadPer += (1f / numberOfPagesInJob);
                            updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, Convert.ToInt16(downloadPer * 100));
                            tempJobResponse = myRecorderCommand.readPage(System.Convert.ToUInt32(lastCheckedPage), ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (this._sendData(
                                comPortNumber,
                                tempJobResponse,
                                "Read Page" + System.Convert.ToString(lastCheckedPage),
                                downloadWaitTime,
                                0,
                                maxMessageRetries,
                                true))
                            {
                                // The end-page test comes first, so a job that starts and ends on
                                // one page is trimmed only at its end.
                                if (lastCheckedPage == myJobTreeNode.endPage)
                                {
                                    cleanedOutput = _parseIncompleteEndData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                }
                                else if (lastCheckedPage == myJobTreeNode.startPage)
                                {
                                    // Bytes 2, 5, 8, 11 and 14 equal to '/', '/', ' ', ':' and ':'
                                    // mean the page opens with a timestamp, so it is kept whole.
                                    // Otherwise the text up to the first CR and the two characters
                                    // from it are removed.
                                    if (globalRecBuffer[2] == 47 && globalRecBuffer[5] == 47 && globalRecBuffer[8] == 32 && globalRecBuffer[11] == 58 && globalRecBuffer[14] == 58)
                                    {
                                        cleanedOutput = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                    }
                                    else
                                    {
                                        cleanedOutput = _parseIncompleteBeginData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                    }
                                }
                                else
                                {
                                    cleanedOutput = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                }
                                cleanedOutput = _validateWriteData(cleanedOutput, numberOfColumns);
                                _writeToFile(cleanedOutput, fileName);
                            }
                            else
                            {
                                tempBool = false;
                                updateToolStrip(deviceLanguageResource.str_JobDownloadWarning + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 3, 0);
                                break;
                            }
                        } while ((lastCheckedPage != myJobTreeNode.endPage) && downloadReady == true);
                    }
                    else
                    {
                        do
                        {
                            lastCheckedBlock += 1;
                            lastCheckedBlock = _loopAroundCheckBlocks(lastCheckedBlock);

                            downloadPer += (1f / numberOfBlocksInJob);
                            updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, Convert.ToInt16(downloadPer * 100));

                            // Bad blocks are skipped without a read, each still advancing
                            // progress, but the end block is read even when it is listed as bad.
                            while (badBlockTable.Contains(lastCheckedBlock) == true)
                            {
                                if (lastCheckedBlock == (myJobTreeNode.endPage / pagesInABlock))
                                {
                                    break;
                                }
                                lastCheckedBlock = _loopAroundCheckBlocks(lastCheckedBlock + 1);

                                downloadPer += (1f / numberOfBlocksInJob);
                                updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, Convert.ToInt16(downloadPer * 100));
                            }

                            tempJobResponse = myRecorderCommand.readBlock(System.Convert.ToUInt32(lastCheckedBlock), ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (this._sendData(
                                comPortNumber,
                                tempJobResponse,
                                "Read Block " + System.Convert.ToString(lastCheckedBlock),
                                downloadWaitTime,
                                0,
                                maxMessageRetries,
                                true))
                            {
                                if (lastCheckedBlock == (myJobTreeNode.endPage / pagesInABlock))
                                {
                                    cleanedOutput = _parseIncompleteEndData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                }
                                else if (lastCheckedBlock == (myJobTreeNode.startPage / pagesInABlock))
                                {
                                    if (globalRecBuffer[2] == 47 && globalRecBuffer[5] == 47 && globalRecBuffer[8] == 32 && globalRecBuffer[11] == 58 && globalRecBuffer[14] == 58)
                                    {
                                        cleanedOutput = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                    }
                                    else
                                    {
                                        cleanedOutput = _parseIncompleteBeginData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                    }
                                }
                                else
                                {
                                    cleanedOutput = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                }
                                // Set after a failed block read. This block is then re-parsed from
                                // the buffer with its partial first line cut, replacing the choice
                                // made above.
                                if (endDataProcessedCheck == true)
                                {
                                    cleanedOutput = _parseIncompleteBeginData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                    endDataProcessedCheck = false;
                                }
                                cleanedOutput = _validateWriteData(cleanedOutput, numberOfColumns);
                                _writeToFile(cleanedOutput, fileName);
                            }
                            else
                            {
                                // On a failed block read the loop goes on, unlike the page path,
                                // but tempBool is false so the download ends as failed. Bytes
                                // still waiting in the port are drained and checked for an
                                // acknowledgement. If one was seen, whatever follows it in
                                // globalTempList is written with both ends trimmed.
                                tempBool = false;
                                updateToolStrip(deviceLanguageResource.str_JobDownloadWarning + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 3, 0);
                                Byte[] tempRecBuffer = new Byte[mainSerialPort.BytesToRead];
                                mainSerialPort.Read(tempRecBuffer, 0, mainSerialPort.BytesToRead);
                                for (int j = 0; j < tempRecBuffer.Length; j++)
                                {
                                    globalTempList.Add(tempRecBuffer[j]);
                                    if (!ackState)
                                    {
                                        if (globalTempList[0] != 0x37)
                                        {
                                            globalTempList.Clear();
                                        }
                                        else if (globalTempList.Count > 3)
                                        {
                                            if (globalTempList.Count == Convert.ToInt16(globalTempList[3]) + 4)
                                            {

                                                this.setDebugText("Full Acknowledge");
                                                Byte[] tempRecBuffer1 = new Byte[Convert.ToInt16(globalTempList[3]) + 4];
                                                for (int t = 0; t < Convert.ToInt16(globalTempList[3]) + 4; t++)
                                                {
                                                    tempRecBuffer1[t] = globalTempList[t];
                                                }
                                                if (myChecksum.checkXOR(tempRecBuffer1) == true)
                                                {
                                                    ackState = true;
                                                    this.setDebugText("Good Acknowledge Checksum");
                                                    globalTempList.Clear();
                                                }
                                                else
                                                {
                                                    this.setDebugText("Bad Acknowledge Checksum");
                                                    recState = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (ackState == true)
                                {
                                    if (globalTempList.Count > 3)
                                    {
                                        // With three or fewer leftover bytes, the previous
                                        // globalRecBuffer is parsed instead.
                                        globalRecBuffer = globalTempList.ToArray();
                                    }
                                    cleanedOutput = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                    cleanedOutput = _parseIncompleteBeginData(cleanedOutput);
                                    cleanedOutput = _parseIncompleteEndData(cleanedOutput);
                                    endDataProcessedCheck = true;
                                    cleanedOutput = _validateWriteData(cleanedOutput, numberOfColumns);
                                    _writeToFile(cleanedOutput, fileName);
                                }
                            }
                        } while ((lastCheckedBlock != (myJobTreeNode.endPage / pagesInABlock)) && downloadReady == true);
                    }
                    // downloadReady false with no read error counts as a cancel, which still sets
                    // jobDownloadOk true.
                    if (downloadReady == true && tempBool == true)
                    {
                        myJobTreeNode.jobDownloadOk = true;
                        updateToolStrip(deviceLanguageResource.str_JobDownloadSuccess, 2, 0);
                    }
                    else if (tempBool == true)
                    {
                        myJobTreeNode.jobDownloadOk = true;
                        updateToolStrip(deviceLanguageResource.str_JobDownloadCancelled, 3, 0);
                    }
                    else
                    {
                        myJobTreeNode.jobDownloadOk = false;
                        downloadJobBool = false;
                    }

                }
                else
                {
                    myJobTreeNode.jobDownloadOk = false;
                    updateToolStrip(deviceLanguageResource.str_ReadingJobUnreadable, 3, 0);
                }
                if (channelOpen == false)
                {
                    closeComPort();
                }
            }
        }
        catch (UnauthorizedAccessException)
        {
            // A denied file write from the header or the appends ends here; Char 13 separates the
            // two parts of the message.
            updateToolStrip(deviceLanguageResource.str_JobDownloadError, 1, 0);
            downloadJobBool = false;
            this.setMessageBoxMessageText(deviceLanguageResource.str_FileAccessDenied + System.Convert.ToChar(13) + deviceLanguageResource.str_FileAccessMessage, 0);
        }
        return downloadJobBool;
    } // end bool
    #endregion "General Functions"

    #region "Erase Functions"
    /// <summary>
    /// Erases the device, writes job sequence number 0 and rescans the jobs so the tree matches the
    /// empty memory. The erase command gets a wait of 20.00 and 0 retries instead of the configured
    /// values. The method returns the rescan's result, so false also when the sequence write fails.
    /// </summary>
    protected override bool _bulkErase(int comPortNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool bulkEraseBool = false;
        Byte[] tempActualResponse = null;
        try
        {
            if (channelOpen == true)
            {
                tempBool = true;
            }
            else
            {
                tempBool = openComPort(comPortNumber, false);
            }

            if (tempBool == true)
            {
                updateToolStrip(deviceLanguageResource.str_DeletingAllJobs, 0, 0);

                tempActualResponse = myRecorderCommand.bulkErase(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(
                    comPortNumber,
                    tempActualResponse,
                    "Bulk Erase",
                    20.00,
                    0,
                    0,
                    true))
                {
                    if (_writeJobSequenceNumber(comPortNumber, 0, true))
                    {
                        bulkEraseBool = _findAllJobs(comPortNumber, true);
                        updateToolStrip(deviceLanguageResource.str_AllJobsDeleted, 2, 0);
                    }
                }
                else
                {
                    updateToolStrip(deviceLanguageResource.str_BulkEraseFailedMessage, 1, 0);
                }
                if (channelOpen == false)
                {
                    closeComPort();
                }
            }
            return bulkEraseBool;
        }
        catch (NullReferenceException)
        {
            return false;
        }
    } // end bool
    #endregion "Erase Functions"

    #region "Restore Default Settings"
    /// <summary>
    /// Does not open the port itself: channelOpen is passed straight to _sendData. A single attempt
    /// is made with 0 retries, and this builder leaves packetLength untouched.
    /// </summary>
    protected override bool _restoreFactoryDefaults(int comPortNumber, bool channelOpen)
    {
        bool restoreCheck = false;

        Byte[] tempActualResponse = null;

        updateToolStrip(deviceLanguageResource.str_ResettingFactoryDefaults, 0, 0);
        tempActualResponse = myRecorderCommand.restoreDefaultSettings(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse);

        if (this._sendData(comPortNumber, tempActualResponse, "Restore Default Settings", responseWaitTime, 0, 0, channelOpen))
        {
            restoreCheck = true;
            updateToolStrip(deviceLanguageResource.str_FactoryDefaultsComplete, 2, 0);
        }
        else
        {
            updateToolStrip(deviceLanguageResource.str_FactoryDefaultsError, 1, 0);
        }
        return restoreCheck;
    } // end bool
    #endregion "Restore Default Settings"

    #region "Write Functions"
    /// <summary>
    /// Writes the 32-bit number to EEPROM addresses 1 to 4. BitConverter puts the low byte at index
    /// 0 on a little-endian host, so the most significant byte goes first: 0x01020304 writes 01,
    /// 02, 03, 04. It stops at the first failed write, so the stored value can end up with some
    /// bytes new and the rest old.
    /// </summary>
    protected override bool _writeJobSequenceNumber(int comPortNumber, UInt32 jobSequenceNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool _writeJobSequenceNumberBool = false;
        Byte[] tempActualResponse = null;
        Byte[] tempJobSequenceNumber = BitConverter.GetBytes(jobSequenceNumber);

        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = this.openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            tempActualResponse = myRecorderCommand.writeEEPROMByte(1, tempJobSequenceNumber[3], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (this._sendData(comPortNumber, tempActualResponse, "Write Job Sequence Number, byte Highest", this.responseWaitTime, 0, this.maxMessageRetries, true))
            {
                tempActualResponse = myRecorderCommand.writeEEPROMByte(2, tempJobSequenceNumber[2], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (this._sendData(comPortNumber, tempActualResponse, "Write Job Sequence Number, byte High", this.responseWaitTime, 0, this.maxMessageRetries, true))
                {
                    tempActualResponse = myRecorderCommand.writeEEPROMByte(3, tempJobSequenceNumber[1], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (this._sendData(comPortNumber, tempActualResponse, "Write Job Sequence Number, byte Med", this.responseWaitTime, 0, this.maxMessageRetries, true))
                    {
                        tempActualResponse = myRecorderCommand.writeEEPROMByte(4, tempJobSequenceNumber[0], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        if (this._sendData(comPortNumber, tempActualResponse, "Write Job Sequence Number, byte Low", this.responseWaitTime, 0, this.maxMessageRetries, true))
                        {
                            _writeJobSequenceNumberBool = true;

                        }
                    }
                }
            }
            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return _writeJobSequenceNumberBool;
    } // end bool
    /// <summary>
    /// Stores the serial number in FRAM 2-5 in the layout _getDeviceInformation reads: the prefix's
    /// first two characters in 2 and 3, then the low 16 bits in 4 and 5, high byte first on a
    /// little-endian host. It then rereads the device information and succeeds only if the string
    /// equals the prefix plus the number padded to five characters. For example 300 writes 0x01
    /// then 0x2C; a value above 65535 keeps only its low 16 bits, so the comparison fails and false
    /// is returned.
    /// </summary>
    protected override bool _writeSerialNumber(int comPortNumber, UInt32 serialNumber, bool channelOpen)
    {
        bool tempBool = false;
        bool _writeSerialNumberBool = false;
        Byte[] tempActualResponse = null;
        Byte[] serialNumberBytes = BitConverter.GetBytes(serialNumber);

        char[] serialNum_chararray = deviceResource.deviceIDPrefix_193.ToCharArray();

        // With a prefix shorter than two characters, bytes 2 and 3 keep the number's upper bytes
        // and are written as they are.
        if (serialNum_chararray.Length > 1)
        {
            serialNumberBytes[2] = System.Convert.ToByte(serialNum_chararray[0]);
            serialNumberBytes[3] = System.Convert.ToByte(serialNum_chararray[1]);
        }


        if (channelOpen == true)
        {
            tempBool = true;
        }
        else
        {
            tempBool = openComPort(comPortNumber, false);
        }

        if (tempBool == true)
        {
            // Send Null before new command
            tempActualResponse = myRecorderCommand.sendNull(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (this._sendData(comPortNumber, tempActualResponse, "Send Null", this.responseWaitTime, 0, this.maxMessageRetries, true))
            {
                tempActualResponse = myRecorderCommand.writeFRAMByte(2, serialNumberBytes[2], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (this._sendData(comPortNumber, tempActualResponse, "Write Serial Number, byte Highest", this.responseWaitTime, 0, this.maxMessageRetries, true))
                {
                    tempActualResponse = myRecorderCommand.writeFRAMByte(3, serialNumberBytes[3], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (this._sendData(comPortNumber, tempActualResponse, "Write Serial Number, byte High", this.responseWaitTime, 0, this.maxMessageRetries, true))
                    {
                        tempActualResponse = myRecorderCommand.writeFRAMByte(4, serialNumberBytes[1], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        if (this._sendData(comPortNumber, tempActualResponse, "Write Serial Number, byte Med", this.responseWaitTime, 0, this.maxMessageRetries, true))
                        {
                            tempActualResponse = myRecorderCommand.writeFRAMByte(5, serialNumberBytes[0], ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (this._sendData(comPortNumber, tempActualResponse, "Write Serial Number, byte Low", this.responseWaitTime, 0, this.maxMessageRetries, true))
                            {
                                if (this._getDeviceInformation(comPortNumber, true))
                                {
                                    if (String.Compare(this.deviceSerialNumber_string, deviceResource.deviceIDPrefix_193 + myCommonUtils.padString(System.Convert.ToString(serialNumber), '0', 5)) == 0)
                                    {
                                        this.setDebugText("Serial Number Matches");
                                        _writeSerialNumberBool = true;
                                    }
                                    else
                                    {
                                        this.setDebugText("Serial Number Does not Match");
                                        _writeSerialNumberBool = false;
                                    }
                                    this.setDebugText("Expected Value: " + System.Convert.ToString(serialNumber));
                                    this.setDebugText("Actual Value: " + System.Convert.ToString(this.deviceSerialNumber_string));
                                    this.setDebugText("");
                                }
                            }
                        }
                    }
                }
            }

            if (channelOpen == false)
            {
                closeComPort();
            }
        }
        return _writeSerialNumberBool;
    } // end bool

    #endregion "Write Functions"
    #region "Setup Functions"
    /// <summary>
    /// On success the new serial number and its string are also kept locally, built from prefix,
    /// which the constructor took from the same deviceIDPrefix_193 that _writeSerialNumber writes.
    /// </summary>
    public override bool setupMemoryModule(int comPortNumber, UInt32 serialNumber)
    {
        bool _setupMemoryModuleBool = false;

        if (this.openComPort(comPortNumber, true))
        {
            if (this._writeSerialNumber(comPortNumber, serialNumber, true))
            {
                this.deviceSerialNumber_int = serialNumber;
                this.deviceSerialNumber_string = prefix + myCommonUtils.padString(System.Convert.ToString(deviceSerialNumber_int), '0', 5);
                this.updateToolStrip(deviceLanguageResource.str_DeviceSetupComplete, 2, 0);
                _setupMemoryModuleBool = true;
            }
            else
            {
                this.updateToolStrip(deviceLanguageResource.str_DeviceSetupFailure, 1, 0);
                _setupMemoryModuleBool = false;
            }
            closeComPort();
        }

        return _setupMemoryModuleBool;

    }
    #endregion "Setup Functions"

    /// <summary>
    /// File.AppendText creates the file when absent and writes at its end, so each chunk follows
    /// the header and earlier chunks; the writer is disposed after every chunk.
    /// </summary>
    protected void _writeToFile(char[] writeBuffer, string filePath)
    {
        using (StreamWriter sw = File.AppendText(filePath))
        {
            sw.Write(writeBuffer);
        }
    } // end void
    /// <summary>
    /// Splits the text into LF-terminated lines and keeps a line whole, CR and LF included, only
    /// when its fields match expectedNumberOfColumns. The first field must parse exactly as
    /// recorderStandardLongDateFormat and the rest must convert to doubles that are not NaN. Fields
    /// are split on tab, CR and LF; empty fields and single spaces are not counted, and text after
    /// the last LF is dropped. Example: a timestamp, tab, 12.5, tab, 20.1, CR LF passes with 3
    /// expected columns.
    /// </summary>
    protected char[] _validateWriteData(char[] data, int expectedNumberOfColumns)
    {
        List<string> cleanedOutput = new List<string>();
        List<char> cleanedDump = new List<char>();
        List<string> lineArray = new List<string>();
        string newlineChar = "";
        string stringCleaner = "";
        char[] tempOutput;
        bool lineSuccess;
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] != System.Convert.ToChar(10))
            {
                newlineChar += data[i];
            }
            else
            {
                newlineChar += System.Convert.ToChar(10);
                tempOutput = newlineChar.ToCharArray();
                lineArray.Clear();
                stringCleaner = "";
                lineSuccess = true;
                for (int j = 0; j < tempOutput.Length; j++)
                {
                    if ((tempOutput[j] != System.Convert.ToChar(9)) && (tempOutput[j] != System.Convert.ToChar(13)) && (tempOutput[j] != System.Convert.ToChar(10)))
                    {
                        stringCleaner += tempOutput[j];
                    }
                    else
                    {
                        if (stringCleaner != "" && stringCleaner != " ")
                        {
                            lineArray.Add(stringCleaner);
                            stringCleaner = "";
                        }
                    }
                }
                if (stringCleaner != "" && stringCleaner != " ")
                {
                    lineArray.Add(stringCleaner);
                    stringCleaner = "";
                }
                if (lineArray.Count == expectedNumberOfColumns)
                {
                    try
                    {
                        DateTime.ParseExact(lineArray[0], recorderStandardLongDateFormat, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        lineSuccess = false;
                    }
                    for (int j = 1; j < lineArray.Count; j++)
                    {
                        try
                        {
                            if (Double.IsNaN(Convert.ToDouble(lineArray[j])))
                            {
                                lineSuccess = false;
                                break;
                            }
                        }
                        catch
                        {
                            lineSuccess = false;
                            break;
                        }
                    }

                    if (lineSuccess == true)
                    {
                        cleanedOutput.Add(newlineChar);
                    }
                }
                newlineChar = "";
            }
        }
        for (int i = 0; i < cleanedOutput.Count; i++)
        {
            newlineChar = cleanedOutput[i];
            for (int j = 0; j < newlineChar.Length; j++)
            {
                cleanedDump.Add(newlineChar[j]);
            }
        }
        return cleanedDump.ToArray();
    } // end char[]
    /// <summary>
    /// Keeps characters with code 126 or below and drops the rest; the loop stops one short, so the
    /// last element is never copied.
    /// </summary>
    protected char[] _parseCleanData(char[] dirtyArray)
    {
        List<char> tempCleanArray = new List<char>();
        for (int i = 0; i < dirtyArray.Length - 1; i++)
        {
            if (dirtyArray[i] <= System.Convert.ToChar(126))
            {
                tempCleanArray.Add(dirtyArray[i]);
            }
        }
        return tempCleanArray.ToArray();
    } // end char[]
    /// <summary>
    /// Removes a partial first line: everything before the first CR, then the CR and the character
    /// after it. The CR scan is skipped under 3 characters, and with no CR the list empties.
    /// Example: 'ab' CR LF 'xy' becomes 'xy'.
    /// </summary>
    protected char[] _parseIncompleteBeginData(char[] incompleteArray)
    {
        List<char> tempIncompleteArray = new List<char>();
        for (int i = 0; i < incompleteArray.Length; i++)
        {
            tempIncompleteArray.Add(incompleteArray[i]);
        }
        if (tempIncompleteArray.Count >= 3)
        {
            int tempCounter = 0;
            while (tempIncompleteArray.Count > 0 && tempIncompleteArray[tempCounter] != '\r')
            {
                tempIncompleteArray.RemoveAt(tempCounter);
            }
        }
        if (tempIncompleteArray.Count >= 2)
        {
            tempIncompleteArray.RemoveAt(0);
            tempIncompleteArray.RemoveAt(0);
        }
        return tempIncompleteArray.ToArray();
    } // end char[]
    /// <summary>
    /// Removes characters from the end until the last one is LF, dropping a trailing partial line.
    /// Two characters or fewer come back unchanged, and with no LF at all the index error is caught
    /// and an empty array is returned. Example: 'xy' CR LF 'ab' becomes 'xy' CR LF.
    /// </summary>
    protected char[] _parseIncompleteEndData(char[] incompleteArray)
    {
        List<char> tempIncompleteArray = new List<char>();
        for (int i = 0; i < incompleteArray.Length; i++)
        {
            tempIncompleteArray.Add(incompleteArray[i]);
        }
        if (tempIncompleteArray.Count > 2)
        {
            int tempCounter = tempIncompleteArray.Count - 1;
            try
            {
                while (tempIncompleteArray[tempCounter] != '\n')
                {
                    if (tempIncompleteArray.Count <= 0)
                    {
                        break;
                    }
                    tempIncompleteArray.RemoveAt(tempCounter);
                    tempCounter--;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return tempIncompleteArray.ToArray();
            }
        }
        return tempIncompleteArray.ToArray();
    } // end char[]

    private bool writeTestBadBlockTable(int comPortNumber, bool channelOpen)
    {
        bool tempBool = false;
        Byte[] tempActualResponse = null;
        Byte[] tempBuffer = new Byte[64];

        tempBuffer[0] = 0xAF;
        for (int i = 1; i < tempBuffer.Length; i++)
        {
            tempBuffer[i] = 0xAA;
        }
        tempActualResponse = myRecorderCommand.writeLine(0, tempBuffer, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
        tempBool = _sendData(
                            comPortNumber,
                            tempActualResponse,
                            "Write Test Bad Block Table",
                            responseWaitTime,
                            0,
                            maxMessageRetries,
                            channelOpen);

        return tempBool;
    } // end bool
} // end class
