/*
 * Talks to a second-generation recorder over a serial port: it reads the recorder's bad block
 * table, lists the jobs it holds, measures each job and downloads a job's records to a file.
 * Memory is handled as a circle of blocks from firstBlock to lastBlock, so block and page
 * arithmetic wraps through _loopAroundCheckBlocks and _loopAroundCheckPages, and blocks listed in
 * badBlockTable are skipped at each step. _findAllJobs fills jobStartLookupList and the job tree.
 * _getJobDetails uses that list to bound a job, runs the binary searches in _findLastValidBlock
 * and _findLastWrittenPage, and sets the end page, end time and size. _downloadJob needs those
 * details and fetches them itself when endPage is not above zero; every exchange builds a packet
 * with myRecorderCommand, sends it with _sendData and reads the reply from the shared
 * globalRecBuffer, so a reply must be used before the next send.
 */
using System;
using System.Windows.Forms;
using Talrafen.Device_Classes;

namespace Talrafen
{
    /// <summary>
    /// Specialises recorder_Gen1 with this model's memory geometry and overrides the bad-block,
    /// job-list, job-detail and download steps; everything else comes from the base class.
    /// </summary>
    public class recorder_Gen2 : recorder_Gen1
    {
        /// <summary>
        /// Packet builder for every command this class sends; each builder call also receives the
        /// shared fields standardMessageResponse, readMessageResponse, acknowledgeOnlyResponse and
        /// packetLength by reference before the packet goes to _sendData.
        /// </summary>
        private recorderCommunicationCommands_Gen2 myRecorderCommand; //Create a handler for the recorder communications

        /// <summary>
        /// Passes the form callbacks and serial settings to the base, then sets this model's
        /// geometry and timing fields; all block, page and line address arithmetic in the methods
        /// below depends on these values.
        /// </summary>
        public recorder_Gen2(Action<string> serialPortMessageCallBack, Action<string, int> messageBoxShowCallBack, Func<string, int, bool> messageBoxShow_PromptResponseCallBack, Action<string, int, int> updateToolStripCallBack, Action<jobTreeNode, bool> updateJobDataGridCallBack,
            int maxMessageRetries, double responseWaitTime, int communicationBaudRate, UInt32 deviceID, UInt32 modelNumber) : //Pass the MainFormClass CallBack Routines to the recorder and set the port retry and timeout values
                    base(serialPortMessageCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, updateJobDataGridCallBack,
                           maxMessageRetries, responseWaitTime, communicationBaudRate, deviceID, modelNumber)
        {
            this.deviceID = deviceID; //Set the deviceID in the generic recorder
            modelNumber_int = modelNumber;
            // Every exchange in this class builds its packet from this object, so it must exist
            // before any read method runs.
            myRecorderCommand = new recorderCommunicationCommands_Gen2(); //Create the recorder's communication command object

            // The prefix and name are taken from the deviceResource entries for this model.
            prefix = deviceResource.deviceIDPrefix_193; //Set the device specific prefix and name
            deviceName = deviceResource.deviceIDName_193;

            // Blocks 0 to 3 lie outside the circle used for jobs; page 0 holds the bad block
            // bitmap and page 128, the first page of block 1, holds the job start bitmap read by
            // _findAllJobs.
            firstBlock = 4; //Block/Page Constants and journal structure constants
            lastBlock = 2047;
            // Page numbers are the block number times 128, so firstPage is 512 and lastPage is
            // 262016; lastPage is the first page of the last block, which is why the wrap formulas
            // add pagesInABlock - 1 to reach the true last page.
            firstPage = firstBlock * 128;
            lastPage = lastBlock * 128;
            pagesInABlock = 128;
            linesInAPage = 64;
            linesInAPageActual = 68;

            // _downloadJob passes this to _sendData in place of responseWaitTime for its page and
            // block reads.
            downloadWaitTime = 25; //Constant for download communication timeout

            // 524288 bytes is 128 pages of 4096 bytes, so one block is 512 KB, which is the amount
            // _getJobDetails subtracts for each bad block it finds inside a job.
            blockSizeBytes = 524288;
            pageSizeBytes = 4096;

            // The year has two digits; _findLastWrittenPage adds 2000 when it parses this layout
            // by hand.
            recorderStandardLongDateFormat = "yy/MM/dd HH:mm:ss"; //Standard Datestamp for this recorder, this includes the 2000 embedded in it ("09" = "2009")

            // These values are stored here as well as passed to the base; every _sendData call in
            // this class reads them.
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            this.communicationBaudRate = communicationBaudRate;
        }

        /// <summary>
        /// Rebuilds badBlockTable from page 0 of the recorder. A Null command is sent first, and
        /// the page is read only if that succeeds. The method returns true only when the page was
        /// read and parsed, and it closes the port only if it opened it. On any failure the table
        /// stays empty.
        /// </summary>
        protected override bool _readBadBlockTable(int comPortNumber, bool channelOpen)
        {
            bool returnStatus = false;
            bool tmpReturnSatus = false;

            byte[] sendData = null;

            // The table is emptied before any communication, so a failed read leaves no blocks
            // listed rather than stale ones.
            badBlockTable.Clear();
            // Setting Capacity to 0 releases the list's storage; this is allowed because Count is
            // already 0.
            badBlockTable.Capacity = 0;

            if (channelOpen) //Channel already open
            { 
                returnStatus = true;
            }
            else //Channel not open
            {
                // If the port fails to open, returnStatus stays false and nothing is sent.
                returnStatus = openComPort(comPortNumber, false);
            }

            if (returnStatus) //Channel open
            {
                // The page read below is attempted only when this Null command gets through.
                sendData = myRecorderCommand.sendNull(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(comPortNumber, sendData, "Send Null", responseWaitTime, 0, maxMessageRetries, true)) //Send Null
                {
                    // readPage takes a page number; page 0 holds the bitmap of good and bad
                    // blocks.
                    sendData = myRecorderCommand.readPage(0, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (_sendData(comPortNumber, sendData, "Read Bad Block Table: Page 0", responseWaitTime, 0, maxMessageRetries, true)) //Read the bad block table
                    {
                        string tempValue;
                        int count;
                        // Bytes 0 to 510 cover 511 * 8 = 4088 block numbers, more than lastBlock,
                        // so every block in the circle has a bit.
                        for (int i = 0; i < 511; i++)//511 != last byte, which is the checksum
                        {
                            // Each byte becomes an 8-character binary string that is walked from
                            // its right end, so count runs from 0 to 7 and a '0' at count c marks
                            // block 8*i + c as bad. Example: byte 1 holding 0xFB gives "11111011",
                            // whose '0' is third from the right (count 2), so block 10 is added.
                            tempValue = myCommonUtils.padString(myTypeConversion.intToBinary(globalRecBuffer[i]) , '0', 8);
                            count = 0;
                            for (int j = (tempValue.Length - 1); j >= 0; j--)
                            {
                                if (tempValue[j] == '0')
                                {
                                    // Blocks are added in ascending order; the rest of this class
                                    // only calls Contains on the list.
                                    badBlockTable.Add((8 * i) + count);
                                }
                                count++;
                            }
                        }
                        // Success depends on the page read and not on opening the port, which is
                        // why returnStatus is not what gets returned.
                        tmpReturnSatus = true;
                    }
                }
                // The port is closed whether or not the reads worked, but only when this method
                // opened it.
                if (!channelOpen) //We opened the channel, close it
                {
                    closeComPort();
                }
            }

            return tmpReturnSatus;
        }

        /// <summary>
        /// Reads one whole page and copies the last complete timestamp on it into endTimeString.
        /// Returns false when the read fails or an index error occurs. Returns true with
        /// endTimeString unchanged when no timestamp is found, so callers must test for an empty
        /// string.
        /// </summary>
        private bool _parseEndDate(int comPortNumber, UInt32 page, ref string endTimeString, bool channelOpen)
        {
            bool tmpReturnSatus = true;

            byte[] sendData = null;

            // page is a page number here, not a line address, because readPage is used.
            sendData = myRecorderCommand.readPage(page, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            // channelOpen is handed straight to _sendData; this helper never opens or closes the
            // port itself.
            if (_sendData(comPortNumber, sendData, "Read Page " + Convert.ToString(page), responseWaitTime, 0, maxMessageRetries, channelOpen)) //Read the page holding the end date
            {
                try
                {
                    // The scan runs backwards from the end of the buffer, so the first match is
                    // the last timestamp on the page; starting at Length - 3 keeps i + 2 inside
                    // the buffer.
                    for (int i = (globalRecBuffer.Length - 3); i >= 0; i--)
                    {
                        // i >= 16 keeps i - 16 from going below zero.
                        if (i >= 16)
                        {
                            // i is taken as the second colon of a "yy/MM/dd HH:mm:ss" stamp
                            // preceded by CR LF: CR at i-16, LF at i-15, the stamp from i-14 to
                            // i+2 with slashes at i-12 and i-9, the space at i-6 and colons at i-3
                            // and i. The two seconds digits at i+1 and i+2 must not be 0xFF, so a
                            // stamp cut off by unwritten memory is rejected.
                            if ((globalRecBuffer[i] == (byte)':') &&
                                (globalRecBuffer[i - 3] == (byte)':') &&
                                (globalRecBuffer[i - 6] == (byte)' ') &&
                                (globalRecBuffer[i - 9] == (byte)'/') &&
                                (globalRecBuffer[i - 12] == (byte)'/') &&
                                (globalRecBuffer[i - 15] == (byte)'\n') &&
                                (globalRecBuffer[i - 16] == (byte)'\r') &&
                                (globalRecBuffer[i + 1] != (byte)0xFF) &&
                                (globalRecBuffer[i + 2] != (byte)0xFF))
                            {
                                //Found ::, tag along forward 2 more characters since ends at 2
                                for (int j = (i - 14); j <= (i + 2); j++)
                                {
                                    // Copies 17 bytes, i-14 through i+2, appending them to
                                    // whatever endTimeString already holds; the callers here pass
                                    // an empty string.
                                    endTimeString = endTimeString + Convert.ToChar(globalRecBuffer[j]);
                                }
                                break;
                            }
                        }
                    }
                }
                catch (IndexOutOfRangeException)
                {
                    // An index error clears any partial string and reports failure.
                    tmpReturnSatus = false;
                    endTimeString = "";
                }
            }
            else
            {
                // A failed page read leaves endTimeString untouched.
                tmpReturnSatus = false;
            }

            return tmpReturnSatus;
        }

        //----------Breakout from above Routine----------
        private bool _checkForBadBlocks(int comPortNumber, int startBlock, int endBlock, ref int currentBlock, ref int low, ref int high, ref int mid, bool channelOpen)
        {
            // Keeps the binary search in _findLastValidBlock off bad blocks. While currentBlock is
            // in badBlockTable, it finds the next good block upward, reads that block's header,
            // narrows low or high, and then recomputes mid and currentBlock, repeating until
            // currentBlock is good. low, high and mid are offsets from startBlock and are updated
            // by reference. The result is false only when a header read fails, which stops the
            // loop with the search state as it stood.
            bool tmpReturnStatus = true;

            UInt32 currPage;
            byte[] sendData = null;

            int cleanHeader = 0;
            UInt32 tmpCurrentJob = 0;
            DateTime tmpJobStartTime = new DateTime();
            string[] tmpJobStartNote = null;
            int tmpJobStartNoteLength = 0;

            // If currentBlock is already good the body never runs, and the method returns true
            // with nothing changed.
            while (badBlockTable.Contains(currentBlock)) //Check if bad block
            {
                // tMid follows block as an offset from startBlock, moving one step for each block
                // stepped over.
                int tMid = mid;
                int block = currentBlock;
                //Shift up one if it isn't a bad block
                if (currentBlock != endBlock) //The end is a bad block, we're done... else...
                {
                    block = _loopAroundCheckBlocks(currentBlock + 1);
                    tMid++;
                }
                //Find the next nearest good block
                while (badBlockTable.Contains(block) && block != endBlock) //We will always have at least 1 good block (end of our circle)
                {
                    block = _loopAroundCheckBlocks(block + 1);
                    tMid++;
                }

                currPage = Convert.ToUInt32((block * pagesInABlock * linesInAPageActual) + linesInAPage); //All the commands need the 68 byte/line - linesInAPageActual
                sendData = myRecorderCommand.readLine(currPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

                if (_sendData(comPortNumber, sendData, "Read Line " + Convert.ToString(currPage) + " (Block: " + Convert.ToString(currentBlock) + ")", responseWaitTime, 0, maxMessageRetries, channelOpen)) //Send Request for Bad Block is good
                {
                    _headerAnalyzer(globalRecBuffer, ref cleanHeader, ref tmpCurrentJob, ref tmpJobStartTime, ref tmpJobStartNote, ref tmpJobStartNoteLength);
                    // Header code 2 from _headerAnalyzer, or landing on a block that is still bad,
                    // moves the upper bound below currentBlock; any other header moves the lower
                    // bound up to the good block that was found.
                    if ((cleanHeader == 2) || (badBlockTable.Contains(block)))
                    {
                        // Scans down from currentBlock - 1 to the nearest good block, or to
                        // startBlock, and uses that block's offset as the new high.
                        block = _loopAroundCheckBlocks(currentBlock - 1);
                        tMid = mid - 1;
                        while (badBlockTable.Contains(block) && block != startBlock) //We will always have at least 1 good block (start of our circle)
                        {
                            block = _loopAroundCheckBlocks(block - 1);
                            tMid--;
                        }
                        high = tMid;
                    }
                    else
                    {
                        // low jumps to the good block's offset, so that block rather than the bad
                        // one becomes the lower edge.
                        low = tMid;
                    }
                    // Example: startBlock 100, low 0, high 20 and mid 10 give currentBlock 110. If
                    // 110 is bad and 111 is good with an ordinary header, low becomes 11, mid
                    // becomes (11 + 20) / 2 = 15 and currentBlock becomes 115, which the loop
                    // checks again.
                    mid = ((low + high) / 2);
                    // The two-argument _loopAroundCheckBlocks turns an offset from startBlock back
                    // into a block number.
                    currentBlock = _loopAroundCheckBlocks(startBlock, mid);
                }
                else //Send Request for Bad Block failed
                {
                    // A failed header read ends the whole search and leaves low, high and mid as
                    // they were last set.
                    tmpReturnStatus = false;
                    break; //Get out of while loop
                }
            }

            return tmpReturnStatus;
        }

        /// <summary>
        /// Binary search over the blocks from startBlock to endBlock around the circle. At each mid
        /// it reads the mid block's header to get its job number, then reads the next good block
        /// and tests it with _evaluateValidConsecutiveBlocks against that number. A pass moves low
        /// above mid and a fail moves high down to mid. When low meets high, lastValidBlock is the
        /// block at offset high; any failed read returns false with lastValidBlock set to 0.
        /// </summary>
        private bool _findLastValidBlock(int comPortNumber, ref int lastValidBlock, int startBlock, int endBlock, bool channelOpen)
        {
            bool tmpReturnStatus = false;
            bool tmpReturnstatus1 = true;

            UInt32 currPage;
            byte[] sendData = null;

            int range = 0;
            int currentBlock = 0;
            int tmpStartBlock = 0; 
            int tmpEndBlock = 0;
            int tmpMidBlock = 0;

            int cleanHeader = 0;
            UInt32 tmpCurrentJob = 0;
            DateTime tmpJobStartTime = new DateTime();
            string[] tmpJobStartNote = null;
            int tmpJobStartNoteLength = 0;

            if (channelOpen) //Channel already open
            {
                tmpReturnStatus = true;
            }
            else //Channel not open
            {
                tmpReturnStatus = openComPort(comPortNumber, false);
            }
            if (tmpReturnStatus) //Channel open
            {
                //Search for the last valid block; the range either runs straight or wraps around the circle
                if (startBlock <= endBlock)
                {
                    // Straight range: startBlock 100 and endBlock 120 give 21 blocks.
                    range = endBlock - startBlock + 1;
                }
                else if (startBlock > endBlock)
                {
                    // The wrapped range adds the circle size lastBlock - firstBlock + 1 = 2044.
                    // For startBlock 2040 and endBlock 10 it gives 10 - 2040 + 2044 + 1 = 15,
                    // which is blocks 2040 to 2047 plus blocks 4 to 10.
                    range = endBlock - startBlock + (lastBlock - firstBlock + 1)  +1;
                }
                // The search runs on offsets 0 to range - 1 rather than on block numbers, so
                // wrapping never breaks the ordering.
                tmpStartBlock = 0;
                tmpEndBlock = range - 1;
                // The loop ends when low meets high; for a range of 1 it never runs and the result
                // is startBlock itself.
                while (tmpStartBlock < tmpEndBlock)
                {
                    tmpMidBlock = (tmpStartBlock + tmpEndBlock) / 2;
                    currentBlock = _loopAroundCheckBlocks(startBlock, tmpMidBlock);

                    // If the mid block is bad, this may move currentBlock and change
                    // tmpStartBlock, tmpEndBlock and tmpMidBlock, so the reads below use the
                    // adjusted values.
                    if (_checkForBadBlocks(comPortNumber, startBlock, endBlock, ref currentBlock, ref tmpStartBlock, ref tmpEndBlock, ref tmpMidBlock, true))

                    {
                        currPage = Convert.ToUInt32((currentBlock * pagesInABlock * linesInAPageActual) + linesInAPage); //All the commands need the 68 byte/line - linesInAPageActual
                        sendData = myRecorderCommand.readLine(currPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        if (_sendData(comPortNumber, sendData, "read line " + Convert.ToString(currPage) + " (Block: " + Convert.ToString(currentBlock) + ")", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            // Only tmpCurrentJob is used from this header, as the job number that
                            // the following block is compared against.
                            _headerAnalyzer(globalRecBuffer, ref cleanHeader, ref tmpCurrentJob, ref tmpJobStartTime, ref tmpJobStartNote, ref tmpJobStartNoteLength);
                            // This is the block after mid. If it is bad, tmpMidBlock is bumped and
                            // _checkForBadBlocks moves seedBlock on to a good block, so the
                            // comparison is made against the next readable block.
                            int seedBlock = _loopAroundCheckBlocks(currentBlock + 1);
                            if (badBlockTable.Contains(seedBlock))
                            {
                                tmpMidBlock++;
                            }
                            _checkForBadBlocks(comPortNumber, startBlock, endBlock, ref seedBlock, ref tmpStartBlock, ref tmpEndBlock, ref tmpMidBlock, true);
                            currPage = Convert.ToUInt32((seedBlock * pagesInABlock * linesInAPageActual) + linesInAPage); //All the commands need the 68 byte/line
                            sendData = myRecorderCommand.readLine(currPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (_sendData(comPortNumber, sendData, "read line " + Convert.ToString(currPage) + " (Block: " + Convert.ToString(currentBlock) + ")", responseWaitTime, 0, maxMessageRetries, true)) //Read one block up from the mid
                            {
                                // If the next block continues the job, the last valid block lies
                                // above mid, so low moves past it; otherwise mid itself may be the
                                // last one, so high moves to mid and mid stays inside the range.
                                if (_evaluateValidConsecutiveBlocks(tmpCurrentJob, globalRecBuffer))
                                {
                                    tmpStartBlock = tmpMidBlock + 1;
                                }
                                else
                                {
                                    tmpEndBlock = tmpMidBlock;
                                }
                            }
                            else
                            {
                                // Any failed read ends the search and makes the method report
                                // failure.
                                tmpReturnstatus1 = false;
                                break;
                            }
                        }
                        else
                        {
                            tmpReturnstatus1 = false;
                            break;
                        }
                    }
                    else
                    {
                        tmpReturnstatus1 = false;
                        break;
                    }
                }

                if (!channelOpen) //We opened the channel, close it
                {
                    closeComPort();
                }
            }

            if (tmpReturnstatus1)
            {
                // A negative upper bound is clamped to 0 before it is mapped back to a block
                // number.
                if (tmpEndBlock < 0)
                {
                    tmpEndBlock = 0;
                }
                // The final upper offset, counted from startBlock around the circle, is the
                // answer.
                lastValidBlock = _loopAroundCheckBlocks(startBlock, tmpEndBlock);
            }
            else
            {
                // On failure the caller receives block 0.
                lastValidBlock = 0;
            }

            return tmpReturnstatus1;
        }

        private bool _findLastWrittenPage(int comPortNumber, int block, ref genericRecorder.lastJobStruct lastWrittenPage, bool channelOpen)
        {
            bool tmpReturnStatus = false;
            bool tmpReturnStatus1 = true;

            byte[] sendData = null;

            int tmpFirstPage = 0;
            int tmpLastPage = pagesInABlock - 1;

            int tmpMidPage;
            UInt32 currPage = Convert.ToUInt32((block * pagesInABlock * linesInAPageActual));

            bool isEmpty = true;

            string endTimeString = "";

            if (channelOpen) //Channel already open
            {
                tmpReturnStatus = true;
            }
            else //Channel not open
            {
                tmpReturnStatus = openComPort(comPortNumber, false);
            }

            if (tmpReturnStatus) //Channel open
            {
                sendData = myRecorderCommand.readLine(currPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(comPortNumber, sendData, "read line " + Convert.ToString(currPage) + " (Block: " + Convert.ToString(block) + ")", responseWaitTime, 0, maxMessageRetries, true))
                {
                    // Bytes 0 to 3 and the last two bytes are not tested; the line counts as
                    // written if any byte between them is not 0xFF.
                    for (int i = 4; i < (globalRecBuffer.Length - 2); i++) //Block allocation table ends at (globalRecBuffer.Length - 3)
                    {
                        if (globalRecBuffer[i] != (byte)0xFF)//All empty blocks will have 0xFF for the first string
                        {
                            isEmpty = false;
                            break;
                        }
                    }
                    if (!isEmpty)
                    {
                        // The search is exact when the written pages form an unbroken run from
                        // page 0, because a written page sends the search up and an empty page
                        // sends it down.
                        while (tmpFirstPage <= tmpLastPage)//Binary search over the pages in the block
                        {
                            tmpMidPage = (tmpFirstPage + tmpLastPage) / 2;
                            currPage = Convert.ToUInt32((block * pagesInABlock * linesInAPageActual) + (tmpMidPage * linesInAPageActual));
                            sendData = myRecorderCommand.readLine(currPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (_sendData(comPortNumber, sendData, "read line " + Convert.ToString(currPage) + " (Block: " + Convert.ToString(block) + ")", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                // The flag is reset before each page is tested so that the
                                // previous page's result does not carry over.
                                isEmpty = true;
                                for (int i = 4; i < (globalRecBuffer.Length - 2); i++) //Block allocation table ends at (globalRecBuffer.Length - 3)
                                {
                                    if (globalRecBuffer[i] != (byte)0xFF)//All empty blocks will have 0xFF for the first string
                                    {
                                        isEmpty = false;
                                        break;
                                    }
                                }
                                // Example with pages 0 to 40 written: mid 63 is empty (high 62),
                                // 31 is written (low 32), 47 is empty (high 46), 39 is written
                                // (low 40), 43 is empty (high 42), 41 is empty (high 40), and 40
                                // is written (low 41). The loop then ends with tmpLastPage 40.
                                if (isEmpty)
                                {
                                    tmpLastPage = tmpMidPage - 1;
                                }
                                else if (!isEmpty)
                                {
                                    tmpFirstPage = tmpMidPage + 1;
                                }
                            }
                            else
                            {
                                tmpReturnStatus1 = false;
                                break;
                            }
                        }
                        if (tmpReturnStatus1)
                        {
                            // Passes the absolute page number block * 128 + tmpLastPage. If
                            // _parseEndDate fails, lastWrittenPage is left as the caller set it
                            // and the method still returns true.
                            if (_parseEndDate(comPortNumber, Convert.ToUInt32((block * pagesInABlock) + tmpLastPage), ref endTimeString, true))
                            {
                                if (endTimeString != "")
                                {
                                    int endYear = 0;
                                    int endMonth = 0;
                                    int endDay = 0;
                                    int endHour = 0;
                                    int endMin = 0;
                                    int endSec = 0;
                                    string tString = "";
                                    setDebugText("END: " + endTimeString);
                                    // The absolute page is stored before parsing, so it is kept
                                    // when the stamp parses cleanly.
                                    lastWrittenPage.endPage = Convert.ToInt32((block * pagesInABlock) + tmpLastPage);
                                    try
                                    {
                                        // Fields are taken from fixed positions of the "yy/MM/dd
                                        // HH:mm:ss" layout: year 0-1, month 3-4, day 6-7, hour
                                        // 9-10, minute 12-13 and second 15-16. A time part of
                                        // "14:22:07" gives hour 14, minute 22 and second 7.
                                        tString = Convert.ToString(endTimeString[0]) + Convert.ToString(endTimeString[1]);
                                        endYear = Convert.ToInt16(tString) + 2000;
                                        tString = Convert.ToString(endTimeString[3]) + Convert.ToString(endTimeString[4]);
                                        endMonth = Convert.ToInt16(tString);
                                        tString = Convert.ToString(endTimeString[6]) + Convert.ToString(endTimeString[7]);
                                        endDay = Convert.ToInt16(tString);

                                        tString = Convert.ToString(endTimeString[9]) + Convert.ToString(endTimeString[10]);
                                        endHour = Convert.ToInt16(tString);
                                        tString = Convert.ToString(endTimeString[12]) + Convert.ToString(endTimeString[13]);
                                        endMin = Convert.ToInt16(tString);
                                        tString = Convert.ToString(endTimeString[15]) + Convert.ToString(endTimeString[16]);
                                        endSec = Convert.ToInt16(tString);

                                        // Convert.ToInt16 throws on non-digits and the DateTime
                                        // constructor throws on out-of-range values such as month
                                        // 13; both cases land in the catch.
                                        lastWrittenPage.endTime = new DateTime(endYear, (int) endMonth, (int) endDay, (int) endHour, (int) endMin, (int) endSec);
                                    }
                                    catch //Time gave garbage reading, invalid
                                    {
                                        // A parse failure gives the same endPage -1 and sentinel
                                        // time as an empty block, which _getJobDetails takes as
                                        // its cue to search further.
                                        lastWrittenPage.endPage = -1;
                                        lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                                    }
                                }
                                else //Block is marked Not Empty, but no Date is found, respond with endPage = -1 and time = junk
                                {
                                    setDebugText("END: Invalid End Time, Block " + Convert.ToString(block));
                                    lastWrittenPage.endPage = Convert.ToInt32((block * pagesInABlock) + tmpLastPage);
                                    lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                                    lastWrittenPage.endPage = -1;
                                }
                            }
                        }
                    }
                    else //Block is empty, return endPage = -1 and the junk Date
                    {
                        // A block whose first line is all 0xFF is treated as empty without any
                        // page search.
                        setDebugText("END: Block Empty " + Convert.ToString(block));
                        lastWrittenPage.endPage = -1;
                        lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                    }
                }
                else //Comm error = junk
                {
                    setDebugText("END: Communication Failure");
                    lastWrittenPage.endTime = new DateTime(1899, 12, 30);
                    lastWrittenPage.endPage = -1;
                    // Only this path, plus a failure inside the page search, makes the method
                    // return false.
                    tmpReturnStatus1 = false;
                }

                if (!channelOpen) //We opened the channel, close it
                {
                    closeComPort();
                }
            }

            return tmpReturnStatus1;
        }

        //----------Breakout from above Routine----------
        protected override bool _findAllJobs(int comPortNumber, bool channelOpen)
        {
            // Rebuilds the job list. It reads the job start bitmap from page 128, turns each zero
            // bit into a start block in jobStartLookupList, then reads the header line of each
            // start block. A job is inserted into myJobTree for each block whose header code is 0.
            // Returns false when a read fails or a null reference is hit.
            bool tmpReturnStatus = false;
            bool tmpReturnSatus = true;

            int startBlock;
            UInt32 startPage;
            byte[] sendData = null;
            int jobNumber = 0;
            int cleanHeader = -1;
            UInt32 currentJob = 0; //Store the Current Job info in the temporary node, appends to main node at the end (maintains sequential intergrity)
            DateTime jobStartTime = new DateTime();
            string[] jobStartNote = null;
            int jobStartNoteLength = 0;

            // Both lists are cleared before the port is opened, so a failed read leaves no jobs
            // listed.
            myJobTree.deleteAll(); //Clear device Node and List
            jobStartLookupList.Clear();

            // Bytes 0 to 254 are parsed, covering 255 * 8 = 2040 block numbers.
            int lastByteOfLookupTable = 255;
            // 4 * 32 = 128, the first page of block 1 at 128 pages per block.
            UInt32 lookupTablePage = (UInt32) (4 * 32); //4 is the magic number

            updateToolStrip(deviceLanguageResource.str_ReadingJobs, 0, 0);

            try
            {
                if (channelOpen) //Channel already open
                {
                    tmpReturnStatus = true;
                }
                else //Channel not open
                {
                    tmpReturnStatus = openComPort(comPortNumber, false);
                }

                if (tmpReturnStatus) //Channel open
                {
                    //Read CLUT
                    sendData = myRecorderCommand.readPage(lookupTablePage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (_sendData(comPortNumber, sendData, "Read Job Lookup Table - Page:" + Convert.ToString(lookupTablePage / lookupTablePage), responseWaitTime, 0, maxMessageRetries, true))

                    {
                        // Dumps the whole reply as hex to the debug output.
                        setDebugText("Processed Reply: " + myTypeConversion.ByteArrayToHexString(globalRecBuffer, " ")); 
                        //Parse "Job Start Lookup Table" (dense block at front of recorder, after bad block table)
                        for (int i = 0; i < lastByteOfLookupTable; i++) //The last byte read here is the checksum
                        {
                            // Same bit rule as the bad block table: reading from the right end, a
                            // '0' at count c in byte i makes block 8*i + c a job start. Bytes are
                            // walked in order, so the list comes out in ascending block order,
                            // which _getJobDetails depends on when it takes the next entry as the
                            // next job's start.
                            string tempValue = myCommonUtils.padString(myTypeConversion.intToBinary(globalRecBuffer[i]), '0', 8);
                            int count = 0;
                            for (int j = (tempValue.Length - 1); j >= 0; j--)
                            {
                                if (tempValue[j] == '0')
                                {
                                    jobStartLookupList.Add((8 * i) + count);
                                }
                                count++;
                            }
                        }


                        //Parse Jobs in Block Using "Job Start Lookup Table"
                        for (int i = 0; i < jobStartLookupList.Count; i++)
                        {
                            startBlock = jobStartLookupList[i];
                            startPage = Convert.ToUInt32((startBlock * pagesInABlock * linesInAPageActual) + linesInAPage); //All the commands need the 68 byte/line
                            sendData = myRecorderCommand.readLine(startPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            setDebugText("Block: " + Convert.ToString(startBlock));
                            if (_sendData(comPortNumber, sendData, "Read Line", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                // _headerAnalyzer sets cleanHeader plus the job's sequence number,
                                // start time and note from this line.
                                _headerAnalyzer(globalRecBuffer, ref cleanHeader, ref currentJob, ref jobStartTime, ref jobStartNote, ref jobStartNoteLength);

                                //Header of block = 0, job start
                                if (cleanHeader == 0)
                                {
                                    setDebugText("JOB START: " + jobStartTime.ToString(deviceResource.standardLongDateFormat));
                                    // Each job is inserted with page startBlock * 128, a 0 in the
                                    // following argument and the start time given twice; the
                                    // endPage <= 0 test in _downloadJob is what triggers a later
                                    // call to _getJobDetails.
                                    myJobTree.insert(currentJob, jobNumber, startBlock * pagesInABlock, 0, jobStartTime, jobStartTime, jobStartNote, jobStartNoteLength);
                                    // jobNumber counts only the inserted jobs, so it falls behind
                                    // i whenever a start block's header is not code 0.
                                    jobNumber++;
                                }
                                // Progress is i * 100 / Count, so with 4 start blocks the bar
                                // shows 0, 25, 50 and 75 percent and never 100 inside the loop.
                                updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(i), 0, Convert.ToInt16(((i * 100) / jobStartLookupList.Count)));
                            }
                            else
                            {
                                // One failed read stops the parsing; jobs already inserted stay in
                                // the tree.
                                tmpReturnSatus = false;
                                break;
                            }
                        }    
                    }
                    else
                    {
                        // If the lookup page cannot be read, no jobs are added.
                        tmpReturnSatus = false;
                    }

                    if (tmpReturnSatus)
                    {
                        updateToolStrip(deviceLanguageResource.str_JobSearchComplete, 0, 0);
                    }

                    if (!channelOpen) //We opened the channel, close it
                    {
                        closeComPort();
                    }
                }
            }
            catch (NullReferenceException)
            {
                // A null reference anywhere in the exchange makes the method return false.
                tmpReturnSatus = false;
            }

            
            return tmpReturnSatus;
        }

        /// <summary>
        /// Measures one job. It finds the block before the next job's start, checks readability,
        /// and reads that block's header to decide how to find the job's last block. It then finds
        /// the last written page with its timestamp and computes an approximate size. Progress
        /// moves in three equal steps. On success the node's endPage, endTime, fileSize and status
        /// flags are set; on a later failure endPage returns to 0 and endTime to startTime.
        /// </summary>
        protected override bool _getJobDetails(int comPortNumber, ref jobTreeNode myJobTreeNode, bool channelOpen)
        {
            bool tmpReturnStatus = false;
            bool tmpReturnStatus1 = true; //Our returnstatus

            byte[] sendData = null;
            // With three steps the tool strip shows 33, 66 and 100 percent as currentComStep goes
            // through 1, 2 and 3.
            float numberOfSuccessfulComSteps = 3; //Three steps for recorder comm
            float currentComStep = 0;
            int startBlock = 0;
            int endBlock = 0;

            UInt32 startPage;
            int cleanHeader = -1;
            UInt32 currentJob = 0; //Store the Current Job info in the temporary node, appends to main node at the end (maintains sequential intergrity)
            DateTime jobStartTime = new DateTime();
            string[] jobStartNote = null;
            int jobStartNoteLength = 0;

            //Last block before the next job's start block
            int validEndBlock = 0;

            genericRecorder.lastJobStruct lastWrittenPage;
            // These start values reach the node unchanged if neither search below runs.
            lastWrittenPage.endPage = 0;
            lastWrittenPage.endTime = new DateTime(1899, 12, 30);

            if (channelOpen) //Channel already open
            {
                tmpReturnStatus = true;
            }
            else //Channel not open
            {
                tmpReturnStatus = openComPort(comPortNumber, false);
            }

            if (tmpReturnStatus) //Channel open
            {
                try
                {
                    currentComStep++;
                    // jobNumber is zero-based, so the display shows it plus one.
                    updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(myJobTreeNode.jobNumber + 1), 0, Convert.ToInt16((currentComStep / numberOfSuccessfulComSteps) * 100));

                    //Get startBlock; jobStartIndex should correlate to myJobTreeNode.jobNumber, but we'll search here in the ugly event that it doesn't
                    int jobStartIndex = jobStartLookupList.IndexOf(myJobTreeNode.startPage / pagesInABlock);

                    //Get validEndBlock
                    if (jobStartIndex < (jobStartLookupList.Count - 1))
                    {
                        // Example: with start blocks 10, 50 and 300, the job starting at 50 ends
                        // no later than block 299. A jobStartIndex of -1 also takes this branch
                        // and uses the first start block minus one.
                        validEndBlock = _loopAroundCheckBlocks(jobStartLookupList[jobStartIndex + 1] - 1);
                    }
                    else
                    {
                        // The last job in the list wraps to just before the first start block:
                        // with start blocks 10, 50 and 300, the job at 300 ends no later than
                        // block 9.
                        validEndBlock = _loopAroundCheckBlocks(jobStartLookupList[0] - 1);
                    }
                    // _validateJobReadability judges the range from the job's start block to
                    // validEndBlock; for an unreadable job every read below is skipped and its
                    // other fields are left alone.
                    myJobTreeNode.isReadable = _validateJobReadability(myJobTreeNode.startPage / pagesInABlock, validEndBlock);

                    if (myJobTreeNode.isReadable)
                    {
                        //Read Last Acknowledge of Valid Job
                        startPage = Convert.ToUInt32((validEndBlock * pagesInABlock * linesInAPageActual) + linesInAPage); //All the commands need the 68 byte/line
                        sendData = myRecorderCommand.readLine(startPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        setDebugText("Block: " + Convert.ToString(validEndBlock));
                        if (_sendData(comPortNumber, sendData, "Read Line", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            _headerAnalyzer(globalRecBuffer, ref cleanHeader, ref currentJob, ref jobStartTime, ref jobStartNote, ref jobStartNoteLength);
                            currentComStep++;
                            updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(myJobTreeNode.jobNumber + 1), 0, Convert.ToInt16((currentComStep / numberOfSuccessfulComSteps) * 100));


                            //Get Endpage of Job
                            switch(cleanHeader)
                            {
                                // Header code 2 at validEndBlock sends a binary search between the
                                // job's start block and validEndBlock for the last block that
                                // still continues the job.
                                case 2: //Last Valid Block = Job End Block
                                {
                                    //Find last valid block, with job and find its last page 
                                    if (_findLastValidBlock(comPortNumber, ref endBlock, myJobTreeNode.startPage / pagesInABlock, validEndBlock, true))
                                    {
                                        tmpReturnStatus1 = _findLastWrittenPage(comPortNumber, endBlock, ref lastWrittenPage, true);
                                    }
                                    break;
                                }
                                default:
                                {
                                    // A lower job number in validEndBlock's header means the job
                                    // ends before that block, so its end is searched for;
                                    // otherwise validEndBlock itself is taken as the job's last
                                    // block.
                                    if (currentJob < myJobTreeNode.sequenceJobNumber)
                                    {
                                        //Find last valid block, with job and find its last page 
                                        if (_findLastValidBlock(comPortNumber, ref endBlock, myJobTreeNode.startPage / pagesInABlock, validEndBlock, true))
                                        {
                                            tmpReturnStatus1 = _findLastWrittenPage(comPortNumber, endBlock, ref lastWrittenPage, true);
                                        }
                                    }
                                    else //Validated that this job has multiple blocks in it
                                    {
                                        tmpReturnStatus1 = _findLastWrittenPage(comPortNumber, validEndBlock, ref lastWrittenPage, true);
                                    }
                                    break;
                                }
                            }

                            if (tmpReturnStatus1)
                            {
                                // An endPage of -1 from _findLastWrittenPage is copied here and
                                // checked just below.
                                myJobTreeNode.endPage = (int) lastWrittenPage.endPage;
                                myJobTreeNode.endTime = lastWrittenPage.endTime;

                                //Validate myJobTreeNode.endPage is not negative
                                if (myJobTreeNode.endPage < 0)
                                {
                                    // A negative end page, left by an empty block or a bad
                                    // timestamp, hands over to _searchForLastGoodBlock with
                                    // validEndBlock as its bound, and its result replaces the
                                    // status.
                                    tmpReturnStatus1 = _searchForLastGoodBlock(comPortNumber, myJobTreeNode, validEndBlock, true);
                                }

                                

                                setDebugText("END JOB: " + Convert.ToString(myJobTreeNode.jobNumber));
                                setDebugText("END PAGE: " + Convert.ToString(myJobTreeNode.endPage));
                                setDebugText("END TIME: " + myJobTreeNode.endTime.ToString(deviceResource.standardLongDateFormat));

                                currentComStep++;
                                updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + Convert.ToString(myJobTreeNode.jobNumber + 1), 0, Convert.ToInt16((currentComStep / numberOfSuccessfulComSteps) * 100));
                            }
                        }
                        else
                        {
                            tmpReturnStatus1 = false;
                        }

                        if (tmpReturnStatus1)
                        {
                            //Calculate Approximate Job Size In Kilobytes, less the bad blocks
                            int fileSize = 0;
                            int endBlockCnt = 0;

                            if (myJobTreeNode.startPage <= myJobTreeNode.endPage)
                            {
                                // The size in kilobytes is pages * 4096 / 1024, which is 4 KB a
                                // page: startPage 1280 and endPage 1300 give 21 pages and 84 KB.
                                fileSize = ((myJobTreeNode.endPage - myJobTreeNode.startPage + 1) * pageSizeBytes) / 1024;

                                // Bad blocks from the start block up to, but not including, the
                                // end block each subtract 512 KB.
                                int check = myJobTreeNode.startPage / pagesInABlock;
                                endBlock = myJobTreeNode.endPage / pagesInABlock;

                                while (check != endBlock)
                                {
                                    if (badBlockTable.Contains(check))
                                    {
                                        endBlockCnt++;
                                    }
                                    check = _loopAroundCheckBlocks(check + 1);
                                }

                                fileSize = fileSize - ((endBlockCnt * blockSizeBytes) / 1024);
                            }
                            else if (myJobTreeNode.startPage > myJobTreeNode.endPage)
                            {
                                // For a job that wraps, the negative page difference is lifted by
                                // lastPage + pagesInABlock - 1 - firstPage, which is 261631 with
                                // this geometry.
                                fileSize = ((myJobTreeNode.endPage - myJobTreeNode.startPage + 1 + (lastPage + pagesInABlock - 1 - firstPage)) * pageSizeBytes) / 1024;

                                // Bad blocks are counted around the circle from the start block to
                                // the end block, as in the straight case.
                                int check = myJobTreeNode.startPage / pagesInABlock;
                                endBlock = myJobTreeNode.endPage / pagesInABlock;

                                while (check != endBlock)
                                {
                                    if (badBlockTable.Contains(check))
                                    {
                                        endBlockCnt++;
                                    }
                                    check = _loopAroundCheckBlocks(check + 1);
                                }

                                
                                fileSize = fileSize - ((endBlockCnt * blockSizeBytes) / 1024);
                            }

                            // Both flags are set together, so a job that has been measured is also
                            // marked as downloadable.
                            myJobTreeNode.fileSize = fileSize;
                            myJobTreeNode.jobDetailsStatusOk = true;
                            myJobTreeNode.jobDownloadOk = true;
                            updateToolStrip(deviceLanguageResource.str_ReadingJobSuccess, 2, 0);
                        }
                        else
                        {
                            // On failure the node returns to its unmeasured state, with endPage 0
                            // and an end time equal to the start time.
                            myJobTreeNode.jobDetailsStatusOk = false;
                            myJobTreeNode.endPage = 0;
                            myJobTreeNode.endTime = myJobTreeNode.startTime;
                            updateToolStrip(deviceLanguageResource.str_ReadingJobFailed, 1, 0);
                        }
                    }
                    else
                    {
                        // An unreadable job keeps whatever endPage it had, and no status flag is
                        // changed here.
                        updateToolStrip(deviceLanguageResource.str_ReadingJobUnreadable, 3, 0);
                    }
                }
                catch (NullReferenceException)
                {
                    // A null reference marks the details as failed but leaves the node's other
                    // fields as they were.
                    myJobTreeNode.jobDetailsStatusOk = false;
                    tmpReturnStatus1 = false;
                }

                if (!channelOpen) //We opened the channel, close it
                {
                    closeComPort();
                }
            }
            return tmpReturnStatus1;
        }

        /// <summary>
        /// Writes a job's records to fileName. It first makes sure the job has details and writes
        /// the file header. It then reads the job page by page when it has at most 67 pages, or
        /// block by block otherwise, cleaning each reply and appending it to the file. Reading
        /// stops at the job's end page or block, or early when downloadReady turns false, which is
        /// reported as cancelled; the method returns false on a failed read or a locked file.
        /// </summary>
        protected override bool _downloadJob(int comPortNumber, ref jobTreeNode myJobTreeNode, bool autoSelectRow, string fileName, string softwareVersion, bool channelOpen)
        {
            bool tmpReturnStatus = false;
            bool tmpReturnStatus1 = true;

            byte[] sendData = null;

            int numberOfPagesToRead = 0;
            int tmpNumberOfPages = 0;
            double totalNumberOfPagesFlag = 0;
            char[] cleanSendData;
            // Both counters start one before the job's first page and block, because each loop
            // advances its counter before reading; the start values also go through the wrap
            // helpers.
            int tmpCurrentPage = myJobTreeNode.startPage - 1;
            tmpCurrentPage = _loopAroundCheckPages(tmpCurrentPage);
            int tmpCurrentBlock = myJobTreeNode.startPage / pagesInABlock - 1;
            tmpCurrentBlock = _loopAroundCheckBlocks(tmpCurrentBlock);

            string chamberTemp = "";
            string chamberPressure = "";
            string printerTemp = "";
            bool cleaningSample = false;
            bool printingSample = false;
            int fileHeaderNumOfLines = 0;
            bool firstDataBlockHit = false;
            
            try
            {
                if (channelOpen) //Channel already open
                {
                    tmpReturnStatus = true;
                }
                else //Channel not open
                {
                    tmpReturnStatus = openComPort(comPortNumber, false);
                }

                if (tmpReturnStatus) //Channel Open
                {
                    // An endPage of 0, as set by _findAllJobs, means the job has not been measured
                    // yet.
                    if (myJobTreeNode.endPage <= 0) //Need job details first
                    {
                        // Called with true so that it reuses this method's channel instead of
                        // opening and closing its own.
                        _getJobDetails(comPortNumber, ref myJobTreeNode, true); //And we want the job details to come back before this funtion ends (but this current job won't be updated when this function completes, only the next)
                                                                                //That's why we get the details first and then download, and pass the job row selection to the job details finished routine
                        if (autoSelectRow)
                        {
                            updateJobDataGrid(myJobTreeNode, true);
                        }
                        else
                        {
                            updateJobDataGrid(myJobTreeNode, false); //To not auto select the job row
                        }
                    }
                    // The download goes ahead only when the job is readable and its details
                    // succeeded; otherwise the else branch reports it as unreadable.
                    if (myJobTreeNode.isReadable && myJobTreeNode.jobDetailsStatusOk)
                    {
                        //Get line feeds at the end of file headers (additional lines for cleaning and for printing)
                        string tString = myCommonUtils.padString(myTypeConversion.intToBinary(myJobTreeNode.coilSetting), '0', 8);
                        if (tString[6] == '1') //Pa = 1
                        {
                            chamberPressure = "(" + deviceLanguageResource.str_kPa + ")";
                        }
                        else //PSI
                        {
                            chamberPressure = "(" + deviceLanguageResource.str_psi + ")";
                        }
                        // Pressure and temperature each add one header line, so every job starts
                        // from 2 lines.
                        fileHeaderNumOfLines += 1;
                        if (tString[5] == '1') //Fahrenheit = 1
                        {
                            chamberTemp = "(" + deviceLanguageResource.str_FahrenheitAbbr + ")";
                        }
                        else//Celsius
                        {
                            chamberTemp = "(" + deviceLanguageResource.str_CelsiusAbbr + ")";
                        }
                        fileHeaderNumOfLines += 1;
                        if (tString[4] == '0') //Bar  = 0
                        {
                            chamberPressure = "(" + deviceLanguageResource.str_Bar + ")";
                        }
                        if (tString[1] == '1')
                        {
                            cleaningSample = true;
                            // A cleaning sample adds two header lines.
                            fileHeaderNumOfLines += 2;
                        }
                        else
                        {
                            cleaningSample = false;
                        }
                        if (tString[0] == '1')
                        {
                            printingSample = true;
                            fileHeaderNumOfLines += 1;
                        }
                        else
                        {
                            printingSample = false;
                        }

                        // The per-serial-number line count is multiplied by the number of serial
                        // numbers, plus one. With cleaning and printing (5 lines) and 3 serial
                        // numbers this is 5 * 3 + 1 = 16, which _validateWriteData receives with
                        // every chunk.
                        fileHeaderNumOfLines = (fileHeaderNumOfLines * myJobTreeNode.serialNumbers.Length) + 1; //This speaks to the way the file headers are cleaned
                        // The header is written before any data, so every later chunk is appended
                        // after it.
                        _writeFileHeader(fileName, myJobTreeNode, chamberPressure, chamberTemp, cleaningSample, printingSample, softwareVersion);

                        updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, 0);


                        if (myJobTreeNode.startPage <= myJobTreeNode.endPage)
                        {
                            // tmpNumberOfPages counts blocks here, not pages: startPage 1280 and
                            // endPage 1300 both lie in block 10, giving 1 block and 21 pages.
                            tmpNumberOfPages = (myJobTreeNode.endPage / pagesInABlock) - (myJobTreeNode.startPage / pagesInABlock) + 1;
                            numberOfPagesToRead = myJobTreeNode.endPage - myJobTreeNode.startPage + 1;
                        }
                        else if (myJobTreeNode.startPage > myJobTreeNode.endPage)
                        {
                            // For a job that wraps, the block count and the page count each add a
                            // whole-circle term to their negative difference.
                            tmpNumberOfPages = ((myJobTreeNode.endPage / pagesInABlock) - (myJobTreeNode.startPage / pagesInABlock) + 1 + ((lastPage + pagesInABlock - 1) / pagesInABlock - firstPage / pagesInABlock));
                            numberOfPagesToRead = (myJobTreeNode.endPage - myJobTreeNode.startPage + 1 + (lastPage - 1 - firstPage));
                        }

                        // Jobs of up to 67 pages are fetched with readPage; larger jobs are
                        // fetched with readBlock, and their first and last blocks go through
                        // _parseIncompleteBeginData and _parseIncompleteEndData.
                        if (numberOfPagesToRead <= 67)
                        {
                            bool hasMore;
                            do
                            {
                                tmpCurrentPage++;
                                tmpCurrentPage = _loopAroundCheckPages(tmpCurrentPage);

                                // Each page adds 1 / numberOfPagesToRead to the progress, so a
                                // 20-page job moves the bar 5 percent per page.
                                totalNumberOfPagesFlag += 1f / numberOfPagesToRead;
                                updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, Convert.ToInt16(totalNumberOfPagesFlag * 100));
                                sendData = myRecorderCommand.readPage(Convert.ToUInt32(tmpCurrentPage), ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                                if (_sendData(comPortNumber, sendData, "Read Page" + Convert.ToString(tmpCurrentPage), downloadWaitTime, 0, maxMessageRetries, true))
                                {
                                    // The end page is tested before the start page, so a one-page
                                    // job goes through the end-data path only.
                                    if (tmpCurrentPage == myJobTreeNode.endPage)
                                    {
                                        cleanSendData = _parseIncompleteEndData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                    }
                                    else if (tmpCurrentPage == myJobTreeNode.startPage)
                                    {
                                        // Bytes 2, 5, 8, 11 and 14 are the separators of a
                                        // "yy/MM/dd HH:mm:ss" stamp at the very start of the
                                        // reply; a match means the page begins with a whole
                                        // record.
                                        if ((globalRecBuffer[2] == (byte)'/') && (globalRecBuffer[5] == (byte)'/') && (globalRecBuffer[8] == (byte)' ') &&
                                                (globalRecBuffer[11] == (byte)':') && (globalRecBuffer[14] == (byte)':'))
                                        {
                                            cleanSendData = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                        }
                                        else //Starting data block is garbled, assume the first valid start/end row will override
                                        {
                                            cleanSendData = _parseIncompleteBeginData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                        }
                                    }
                                    else
                                    {
                                        cleanSendData = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                    }
                                    // Every chunk passes through _validateWriteData with the
                                    // header line count before it is appended.
                                    cleanSendData = _validateWriteData(cleanSendData, fileHeaderNumOfLines);
                                    _writeToFile(cleanSendData, fileName);
                                }
                                else
                                {
                                    tmpReturnStatus1 = false;
                                    updateToolStrip(deviceLanguageResource.str_JobDownloadWarning + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 3, 0);
                                    break; //Get out of loop and exit
                                }
                                // downloadReady is read after every page, so clearing it stops the
                                // download once the current page has been written.
                                hasMore = ((tmpCurrentPage != myJobTreeNode.endPage) && downloadReady); //Track i+1, since startPage is a unique entity.  p +1 iterations after knowing start
                            } while (hasMore);
                        }
                        else
                        {
                            bool hasMore;
                            // Only tmpCurrentBlock is advanced in this loop; tmpCurrentPage is not
                            // touched.
                            do //Don't share tmpCurrentPage to avoid looping around
                            {
                                tmpCurrentBlock++;
                                tmpCurrentBlock = _loopAroundCheckBlocks(tmpCurrentBlock);

                                totalNumberOfPagesFlag += 1f / tmpNumberOfPages;
                                updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, Convert.ToInt16(totalNumberOfPagesFlag * 100));
                                // Bad blocks are stepped over, each still adding to the progress
                                // bar; the job's end block is read even if it is bad.
                                while (badBlockTable.Contains(tmpCurrentBlock) && (tmpCurrentBlock != (myJobTreeNode.endPage / pagesInABlock)))
                                {
                                    tmpCurrentBlock = _loopAroundCheckBlocks(tmpCurrentBlock + 1);
                                    totalNumberOfPagesFlag += 1f / tmpNumberOfPages;
                                    updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 0, Convert.ToInt16(totalNumberOfPagesFlag * 100));
                                }
                                sendData = myRecorderCommand.readBlock(Convert.ToUInt32(tmpCurrentBlock), ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                                if (_sendData(comPortNumber, sendData, "Read Block " + Convert.ToString(tmpCurrentBlock), downloadWaitTime, 0, maxMessageRetries, true))
                                {
                                    // The end block is tested before the start block, as in the
                                    // page loop.
                                    if (tmpCurrentBlock == (myJobTreeNode.endPage / pagesInABlock))
                                    {
                                        cleanSendData = _parseIncompleteEndData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                    }
                                    else if (tmpCurrentBlock == (myJobTreeNode.startPage / pagesInABlock))
                                    {
                                        if ((globalRecBuffer[2] == (byte)'/') && (globalRecBuffer[5] == (byte)'/') && (globalRecBuffer[8] == (byte)' ') &&
                                                (globalRecBuffer[11] == (byte)':') && (globalRecBuffer[14] == (byte)':'))
                                        {
                                            cleanSendData = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                        }
                                        else //Starting data block is garbled, assume the first valid start/end row will override
                                        {
                                            cleanSendData = _parseIncompleteBeginData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                        }
                                    }
                                    else
                                    {
                                        cleanSendData = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                    }
                                    // After a recovered reply, the next block is parsed again from
                                    // the raw buffer with its beginning trimmed, and this replaces
                                    // the choice made above.
                                    if (firstDataBlockHit)
                                    {
                                        cleanSendData = _parseIncompleteBeginData(_parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer)));
                                        firstDataBlockHit = false;
                                    }
                                    cleanSendData = _validateWriteData(cleanSendData, fileHeaderNumOfLines);
                                    _writeToFile(cleanSendData, fileName);
                                }
                                else
                                {
                                    // The download is marked as failed, but the loop goes on to
                                    // the next block for as long as downloadReady holds.
                                    tmpReturnStatus1 = false;
                                    updateToolStrip(deviceLanguageResource.str_JobDownloadWarning + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber), 3, 0);
                                    // Drains whatever the port has buffered and tries to rebuild a
                                    // reply frame from those bytes.
                                    byte[] tmpReceivedBytes = new byte[mainSerialPort.BytesToRead];
                                    mainSerialPort.Read(tmpReceivedBytes, 0, tmpReceivedBytes.Length);

                                    for (int i = 0; i < tmpReceivedBytes.Length; i++)
                                            {
                                        globalTempList.Add(tmpReceivedBytes[i]); //Take each byte and throw it on byte list
                                        // Bytes are checked for a frame only while ackState is
                                        // false; once it is true they are simply collected.
                                        if (!ackState)
                                        {
                                            if (globalTempList[0] != (byte)0x37) //Look for start
                                            {
                                                globalTempList.Clear(); //Start byte not found, clear
                                            }
                                            else if (globalTempList.Count > 3) //have start byte, need to wait for at least 4 bytes
                                            {
                                                // Byte 3 gives the payload length and the frame is
                                                // that length plus 4 bytes, so a length byte of 10
                                                // means a 14-byte frame.
                                                if (globalTempList.Count == (Convert.ToInt16(globalTempList[3]) + 4)) //once got proper number of bytes, copy to  buffer, cross check, report error or success
                                                {
                                                    setDebugText("Full Acknowledge");
                                                    byte[] tmpReceivedBytes2 = new byte[Convert.ToInt16(globalTempList[3]) + 4];
                                                    for (int j = 0; j < (Convert.ToInt16(globalTempList[3]) + 4); j++) //Copy specific Bytes to buffer
                                                    {
                                                        tmpReceivedBytes2[j] = globalTempList[j];
                                                    }
                                                    // The rebuilt frame is accepted only if
                                                    // myChecksum.checkXOR passes it.
                                                    if (myChecksum.checkXOR(tmpReceivedBytes2))
                                                    {
                                                        ackState = true;
                                                        setDebugText("Good Acknowledge Checksum");
                                                        globalTempList.Clear();
                                                    }
                                                    else
                                                    {
                                                        setDebugText("Bad Acknowledge Checksum");
                                                        // A bad checksum clears recState and stops
                                                        // processing the drained bytes.
                                                        recState = false;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }   

                                    if (ackState)
                                    {
                                        // globalTempList is cleared when a frame passes in this
                                        // loop, so afterwards it holds only the bytes that
                                        // followed the frame; with three or fewer such bytes,
                                        // globalRecBuffer keeps its earlier contents.
                                        if (globalTempList.Count > 3)
                                        {
                                            globalRecBuffer = globalTempList.ToArray(); //GlobalRecBuffer needs to be set when traversing header like this
                                        }

                                        // The recovered data is trimmed at both ends, since it may
                                        // start and stop partway through a record.
                                        cleanSendData = _parseCleanData(myTypeConversion.byteArrayToCharArray(globalRecBuffer));
                                        cleanSendData = _parseIncompleteBeginData(cleanSendData);
                                        cleanSendData = _parseIncompleteEndData(cleanSendData);

                                        // Setting this flag makes the next block that is read
                                        // successfully get trimmed at its start.
                                        firstDataBlockHit = true;
                                        cleanSendData = _validateWriteData(cleanSendData, fileHeaderNumOfLines);
                                        _writeToFile(cleanSendData, fileName);


                                    }
                                }
                                // The block loop stops at the job's end block or as soon as
                                // downloadReady is false.
                                hasMore = ((tmpCurrentBlock != (myJobTreeNode.endPage / pagesInABlock)) && downloadReady); //Track i+1, since startPage is a unique entity.  p +1 iterations after knowing start
                            } while (hasMore);
                        }

                        // Success needs downloadReady to still be set and no failed read during
                        // the download.
                        if ((downloadReady) && (tmpReturnStatus1))
                        {
                            myJobTreeNode.jobDownloadOk = true;
                            updateToolStrip(deviceLanguageResource.str_JobDownloadSuccess, 2, 0);
                        }
                        else if (tmpReturnStatus1)
                        {
                            // A cancelled download with no failed read still sets jobDownloadOk to
                            // true.
                            myJobTreeNode.jobDownloadOk = true;
                            updateToolStrip(deviceLanguageResource.str_JobDownloadCancelled, 3, 0);
                        }
                        else
                        {
                            myJobTreeNode.jobDownloadOk = false;
                        }
                    }
                    else
                    {
                        // An unreadable job or one whose details failed is marked as not
                        // downloaded.
                        myJobTreeNode.jobDownloadOk = false;
                        updateToolStrip(deviceLanguageResource.str_ReadingJobUnreadable, 3, 0);
                    }
                    if (!channelOpen) //We opened the channel, close it
                    {
                        closeComPort();
                    }
                }
            }
            catch (UnauthorizedAccessException) //File Locked
            {
                // A locked output file turns into an error on the tool strip and a message box.
                updateToolStrip(deviceLanguageResource.str_JobDownloadError, 1, 0);
                tmpReturnStatus1 = false;
                setMessageBoxMessageText(deviceLanguageResource.str_FileAccessDenied + Convert.ToChar(13) + deviceLanguageResource.str_FileAccessMessage, 0);
                // The port is closed only if this method opened it and the open succeeded.
                if (!channelOpen && tmpReturnStatus) //We opened the channel, close it
                {
                    closeComPort();
                }

            }
            return tmpReturnStatus1;
        }

        #region "Not Used"
        /// <summary>
        /// Writes a 64-byte pattern to line address 0, which lies in page 0 where
        /// _readBadBlockTable reads its bitmap. Read back as the first 64 bytes of that bitmap,
        /// 0xAF has zeros at counts 4 and 6, and 0xAA has zeros at counts 0, 2, 4 and 6. That would
        /// mark blocks 4 and 6 and every even block from 8 to 510 as bad.
        /// </summary>
        private bool writeTestBadBlockTable(int comPortNumber, bool channelOpen)
        {
            bool tmpReturnStatus = false;

            byte[] sendData = null;
            byte[] sendData2 = new byte[64];
                
            sendData2[0] = (byte)0xAF;
            for (int i = 1; i < (sendData2.Length); i++)
            {
                sendData2[i] = (byte)0xAA;
            }

            sendData = myRecorderCommand.writeLine(0, sendData2, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            // channelOpen is handed straight to _sendData, and no port is opened or closed here.
            tmpReturnStatus = _sendData(comPortNumber, sendData, "Write Test Bad Block Table", responseWaitTime, 0, maxMessageRetries, channelOpen);

            return tmpReturnStatus;
        }
        #endregion
    }
}
