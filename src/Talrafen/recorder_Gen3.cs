/*
 * Drives a serial-connected recorder through the genericRecorder base class. A framing state
 * machine assembles incoming bytes into globalRecBuffer. Each instruction method builds a command
 * with myRecorderCommand, sends it through _sendData, then reads fields at fixed offsets of that
 * shared buffer. connect opens the port, reads version information, settings and the job list in
 * that order, and closes it again. A job download fetches 4096-byte log pages and repairs bit
 * errors in each 512-byte chunk with row and column check bytes. It then writes the 32-byte event
 * records to a .log file, which createDataFileFromLog turns into a tab-separated text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Talrafen.Device_Classes;

namespace Talrafen
{
    /// <summary>
    /// Device class for this recorder model. It overrides the base class's receive handler and
    /// instruction methods, and adds the event-record parser, the 8-bit check routine and the page
    /// error correction used during download.
    /// </summary>
    public class recorder_Gen3 : genericRecorder
    {
        /// <summary>
        /// Each builder call returns the instruction bytes and also fills standardMessageResponse,
        /// readMessageResponse, acknowledgeOnlyResponse and packetLength through ref parameters.
        /// That is why every send in this class is preceded by its own builder call.
        /// </summary>
        recorderCommunicationCommands_Gen3 myRecorderCommand;		//a variable for the collection of sendable communication commands specific to this version of the recorder unit

        /// <summary>
        /// A 256-entry lookup table used by both CRC8 overloads. One step replaces the running
        /// value with the entry at (running value XOR next byte). extractEventFromBlock,
        /// correctChunkColumn and correctChunkRow all treat a final value of zero as "the bytes
        /// agree with their check byte".
        /// </summary>
        private byte[] bDivTable = new byte[] {
                          0,    231,      41,     206,      82,     181,     123,     156,
                        164,     67,     141,     106,     246,      17,     223,      56,
                        175,     72,     134,      97,     253,      26,     212,      51,
                         11,    236,      34,     197,      89,     190,     112,     151,
                        185,     94,     144,     119,     235,      12,     194,      37,
                         29,    250,      52,     211,      79,     168,     102,     129,
                         22,    241,      63,     216,      68,     163,     109,     138,
                        178,     85,     155,     124,     224,       7,     201,      46,
                        149,    114,     188,      91,     199,      32,     238,       9,
                         49,    214,      24,     255,      99,     132,      74,     173,
                         58,    221,      19,     244,     104,     143,      65,     166,
                        158,    121,     183,      80,     204,      43,     229,       2,
                         44,    203,       5,     226,     126,     153,      87,     176,
                        136,    111,     161,      70,     218,      61,     243,      20,
                        131,    100,     170,      77,     209,      54,     248,      31,
                         39,    192,      14,     233,     117,     146,      92,     187,
                        205,     42,     228,       3,     159,     120,     182,      81,
                        105,    142,      64,     167,      59,     220,      18,     245,
                         98,    133,      75,     172,      48,     215,      25,     254,
                        198,     33,     239,       8,     148,     115,     189,      90,
                        116,    147,      93,     186,      38,     193,      15,     232,
                        208,     55,     249,      30,     130,     101,     171,      76,
                        219,     60,     242,      21,     137,     110,     160,      71,
                        127,    152,      86,     177,      45,     202,       4,     227,
                         88,    191,     113,     150,      10,     237,      35,     196,
                        252,     27,     213,      50,     174,      73,     135,      96,
                        247,     16,     222,      57,     165,      66,     140,     107,
                         83,    180,     122,     157,       1,     230,      40,     207,
                        225,      6,     200,      47,     179,      84,     154,     125,
                         69,    162,     108,     139,      23,     240,      62,     217,
                         78,    169,     103,     128,      28,     251,      53,     210,
                        234,     13,     195,      36,     184,      95,     145,     118 };
        
        #region Constructor/Deconstructor
        ///
        /// <summary>		
        /// <para>public recorder_Gen3(System.Action<string> serialPortMessageCallBack, System.Action<string, int> messageBoxShowCallBack, System.Func<string, int, bool> messageBoxShow_PromptResponseCallBack, System.Action<string, int, int> updateToolStripCallBack, System.Action<jobTreeNode, bool> updateJobDataGridCallBack, int maxMessageRetries, double responseWaitTime, int communicationBaudRate, uint deviceID, uint modelNumber) : base(serialPortMessageCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, updateJobDataGridCallBack, maxMessageRetries, responseWaitTime);</para>
        /// <para>Description:	Sets up the base class (inherited from)</para>
        /// <para>Import:		serialPortMessageCallBack - the callback function to display internal status messages (usually displayed in a text box)</para>
        /// <para>				messageBoxShowCallBack - the callback function to show a message box</para>
        /// <para>				messageBoxShowPromptResponseCallBack - the callback function to show a message box that returns a dialog result(s)</para>
        /// <para>				updateToolStripCallBack - the callback function to update the progress label. It requires a text message, an image index and a progress bar completion percentage</para>
        /// <para>				updateJobDataGridCallBack - a callback function to update the job data grid. This passes a jobTreeNode and an import that determines whether the job data grid should autoselect the row associated with the jobTreeNode.</para>
        /// <para>				maxMessageRetries - the total number of times to resend the command if no response within the expected time <see cref="genericRecorder.responseWaitTime"/></para>
        /// <para>				responseWaitTime - the time (in milliseconds) to wait for a valid response - intermediate responses never reset this timer</para>
        /// <para>				communicationBaudRate - the baud rate the communication port should expect to communicate at</para>
        /// <para>				deviceID - the device ID of the unit</para>
        /// <para>				modelNumber - the model number of the unit</para>
        /// <para>Export:</para>
        /// <para>Return:</para>
        /// </summary>
        ///
        public recorder_Gen3(System.Action<string> serialPortMessageCallBack, System.Action<string, int> messageBoxShowCallBack, System.Func<string, int, bool> messageBoxShow_PromptResponseCallBack, System.Action<string, int, int> updateToolStripCallBack, System.Action<jobTreeNode, bool> updateJobDataGridCallBack, int maxMessageRetries, double responseWaitTime, int communicationBaudRate, uint deviceID, uint modelNumber) : base(serialPortMessageCallBack, messageBoxShowCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, updateJobDataGridCallBack, maxMessageRetries, responseWaitTime)
        {
            // The deviceID and model number passed in here are provisional. _getDeviceInformation
            // overwrites deviceID and modelNumber_int with the values read from the unit once
            // connect succeeds.
            myRecorderCommand = new recorderCommunicationCommands_Gen3();
            this.deviceID = deviceID;
            modelNumber_int = modelNumber;
            // Prefix and display name come from resources rather than from the unit.
            // setupMemoryModule later builds the serial number string from this prefix.
            prefix = deviceResource.deviceIDPrefix_193;
            deviceName = deviceResource.deviceIDName_193;
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            this.communicationBaudRate = communicationBaudRate;
        }
        #endregion

        #region Serial Port Receiving & Processing Functions
        /// <summary>		
        /// <para>protected override void _mainSerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)</para>
        /// <para>Description:	Function called when receive event fires. Sets comPortReceiveBusy when processing. This is an overridden protected function</para>
        /// <para>Import:		sender - reference to the sender</para>
        /// <para>				e - the event arguments</para>
        /// <para>Export:		globalRecBuffer</para>
        /// <para>Return:		void</para>
        /// </summary>
        protected override void _mainSerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // The busy flag is raised for the whole handler, including the retry path, and lowered
            // only at the end, so other code can see that a receive is still being processed.
            comPortReceiveBusy = true;
            byte[] tempReadBuffer;
            try
            {
                // BytesToRead is read twice: once to size the array and once as the count. If more
                // bytes arrive in between, the count exceeds the array length, and SerialPort.Read
                // throws ArgumentException, which the handler below catches.
                tempReadBuffer = new byte[mainSerialPort.BytesToRead];
                mainSerialPort.Read(tempReadBuffer, 0, mainSerialPort.BytesToRead);
                processStandardResponse(tempReadBuffer);
            }
            catch (ArgumentException)
            {
                // After an ArgumentException the handler waits 100 ticks and makes a single fresh
                // attempt. If that also throws, the received bytes are dropped and recState is set
                // to false.
                myCommonUtils.timeOutTicks(100);
                try
                {
                    tempReadBuffer = new byte[mainSerialPort.BytesToRead];
                    mainSerialPort.Read(tempReadBuffer, 0, mainSerialPort.BytesToRead);
                    processStandardResponse(tempReadBuffer);
                }
                catch
                {
                    recState = false;
                }
            }
            catch
            {
                // Any other exception from the first attempt also marks the receive as failed
                // without a retry.
                recState = false;
            }
            comPortReceiveBusy = false;
        }

        /// <summary>
        /// <para>protected override void processStandardResponse(byte[] msg)</para>
        /// <para>Description:	Defines a specific way to process received bytes into a response. This is an overridden protected function, formatted for the Model 193 iButton Recorder</para>
        /// <para>Import:		msg - reference to a byte array</para>
        /// <para>Export:		globalRecBuffer</para>
        /// <para>Return:		void</para>
        /// </summary>
        protected override void processStandardResponse(byte[] msg)
        {
            // responseState and globalTempList are fields, not locals, so a reply split over
            // several DataReceived events is reassembled across calls. Each byte advances the
            // machine: preamble, start delimiter, at least 8 body bytes, then bytes until the
            // length held in the first two body bytes is reached.
            byte currentByte;
            foreach (byte b in msg)
            {
                currentByte = b;
                //Process through the state machine to extract a valid response
                switch (responseState)
                {
                    // Any byte other than the preamble keeps the machine in state 0, so noise
                    // before a reply is skipped.
                    case 0:         //initial state, waiting for preamble
                        if (currentByte == 0xea)
                        {
                            responseState = 1;
                        }
                        else
                        {
                            responseState = 0;
                        }
                        break;
                    // A preamble not followed directly by the delimiter sends the machine back to
                    // state 0. The next byte must then be a fresh preamble.
                    case 1:             //initial state, waiting for start of message delimiter
                        if (currentByte == 0x57)
                        {
                            responseState = 2;
                            // The list is cleared here, so the two framing bytes never enter it.
                            // Index 0 of the assembled buffer is therefore the first byte after
                            // the delimiter.
                            globalTempList.Clear();     //reset buffer for a new message
                        }
                        else
                        {
                            responseState = 0;
                        }
                        break;
                    case 2:            //state 2 - get everything but the crc
                        //add the byte then check for end-of-stream.
                        globalTempList.Add(currentByte);
                        // The length field is not consulted until at least 8 bytes are present. A
                        // reply therefore always occupies at least 9 bytes before state 3 can
                        // complete it.
                        if (globalTempList.Count >= 8)      //8 is the minimum number of bytes that could be in the reply
                        {
                            responseState = 3;
                        }
                        break;
                    case 3:         //state 3 - get the crc then push the buffer onto the front of the stack
                        //add the byte then check for end-of-stream.
                        globalTempList.Add(currentByte);
                        // The expected length is the little-endian value of body bytes 0 and 1,
                        // counted in body bytes. Example: body starting 0x0C 0x00 completes once
                        // the list holds 12 bytes.
                        if (globalTempList.Count >= (globalTempList[1] << 8 | globalTempList[0]))
                        {
                            byte[] tempReadBuffer = globalTempList.ToArray();
                            // The check covers the whole body, including its trailing check bytes.
                            // An intact body yields zero, so any nonzero result rejects the reply.
                            ushort crc = myChecksum.ComputeCRC(tempReadBuffer, 0, tempReadBuffer.Length);
                            if (crc != (ushort)0)
                            {
                                setDebugText("Bad Response Checksum");
                                recState = false;
                                // Returning here abandons any bytes still left in msg after the
                                // rejected reply.
                                return;
                            }
                            else
                            {
                                // Bytes 8 and 9 double as an error code. 0xFF 0xFF and 0xFE 0xFF
                                // (byte 8, byte 9) are reported as device-side errors instead of
                                // being stored as a reply.
                                if (tempReadBuffer[9] == 0xff && tempReadBuffer[8] == 0xff)
                                {
                                    setDebugText("Command not available");
                                    recState = false;
                                    return;
                                }
                                else if (tempReadBuffer[9] == 0xff && tempReadBuffer[8] == 0xfe)
                                {
                                    setDebugText("Improperly formatted command");
                                    recState = false;
                                    return;
                                }
                                else
                                {
                                    setDebugText("Good Response Checksum");
                                    recState = true;
                                    // This swaps in a new array. The instruction methods read
                                    // fixed offsets from globalRecBuffer only after _sendData
                                    // reports a response, so the last good reply stays visible
                                    // until the next one replaces it.
                                    globalRecBuffer = tempReadBuffer;
                                    setDebugText("Processed Reply: " + myTypeConversion.ByteArrayToHexString(globalRecBuffer, " "));
                                }
                            }
                        }
                        break;
                }
            }
        }
        #endregion

        #region High-Level Functions
        /// <summary>
        /// <para>public override bool connect(int comPortNumber)</para>
        /// <para>Description:	Connects to the device, getting all of the basic crucial information to operate the device is so required</para>
        /// <para>Import:		comPortNumber - the comPort number that should be opened when attempting to contact the device</para>
        /// <para>Export:</para>
        /// <para>Return:		A boolean value - true if the device is successfully contacted and the relevant information is acquired</para>
        /// <para>				false for any error</para>
        /// </summary>
        public override bool connect(int comPortNumber)
        {
            // Progress runs over three steps. Convert.ToInt16 rounds the float percentage to
            // nearest, giving 33, 67 and 100 after each completed step.
            bool returnValue = false;
            float steps = 3.0f, curStep = 0.0f;
            updateToolStrip(deviceLanguageResource.str_ReadingDeviceInformation, 0, 0);
            // The port is opened once here, and each step is passed channelOpen = true so it
            // reuses that connection. Each later step runs only if the previous one returned true.
            if (openComPort(comPortNumber, false))
            {
                if (_getDeviceInformation(comPortNumber, true))
                {
                    curStep++;
                    updateToolStrip(deviceLanguageResource.str_ReadingDeviceSettings, 0, System.Convert.ToInt16((curStep / steps) * 100.0f));
                    if (_readDeviceSettings(comPortNumber, true))
                    {
                        curStep++;
                        updateToolStrip(deviceLanguageResource.str_ReadingJobs, 0, System.Convert.ToInt16((curStep / steps) * 100.0f));
                        if (_findAllJobs(comPortNumber, true))
                        {
                            curStep++;
                            updateToolStrip(deviceLanguageResource.str_ReadingJobs, 0, System.Convert.ToInt16((curStep / steps) * 100.0f));
                            returnValue = true;
                        }
                    }
                }
                // The port is closed whether or not the three steps succeeded, as long as it was
                // opened.
                closeComPort();
            }
            return returnValue;
        }
        #endregion

        #region Instruction Processing Functions
        /// <summary>
        /// <para>protected override bool _getDeviceInformation(int comPortNumber, bool channelOpen)</para>
        /// <para>Description:	Accesses a full image of all the the version information within the device using the _sendData method. This is an overridden protected function that returns the info in class variables</para>
        /// <para>Import:		comPortNumber - the comPort number that should be opened when attempting to contact the device</para>
        /// <para>				channelOpen - define whether the comChannel number <see cref="comPortNumber"/> is already open</para>
        /// <para>Export:		deviceSerialNumber_int</para>
        /// <para>				deviceSerialNumber_string</para>
        /// <para>				deviceID</para>
        /// <para>				firmwareDateEncoding</para>
        /// <para>				firmwareDate</para>
        /// <para>				modelNumber_int</para>
        /// <para>				modelNumber</para>
        /// <para>Return:		A boolean value - true if the versionInfo instruction was sent and a checksum-valid response was received</para>
        /// </summary>
        protected override bool _getDeviceInformation(int comPortNumber, bool channelOpen)
        {
            bool returnValue = false;
            // The same versionInformation instruction serves _getVersionInformation. This method
            // differs only in storing the decoded values in class fields.
            byte[] localInstruction = myRecorderCommand.versionInformation(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (_sendData(comPortNumber, localInstruction, "Read Version Information", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                returnValue = true;
                // Serial number bytes are little-endian at offsets 14-15. The text form puts the
                // character at offset 13 before the one at 12, then pads the number to five
                // digits: characters 'X' (13) and 'Y' (12) with value 42 give "XY00042".
                deviceSerialNumber_int = (ushort)(globalRecBuffer[14] | (globalRecBuffer[15] << 8));
                deviceSerialNumber_string =  $"{(char)globalRecBuffer[13]}{(char)globalRecBuffer[12]}{deviceSerialNumber_int:D5}";
                // Device ID is little-endian at offsets 10-11; this replaces the value passed to
                // the constructor.
                deviceID = System.Convert.ToUInt32(globalRecBuffer[10] | (globalRecBuffer[11] << 8));
                // The firmware date is a 16-bit day count at offsets 34-35. DateTime.FromOADate
                // counts days from 30 December 1899, so 0 would give that date.
                firmwareDateEncoding = System.Convert.ToUInt16(globalRecBuffer[34] | (globalRecBuffer[35] << 8));
                firmwareDate = DateTime.FromOADate(firmwareDateEncoding);
                // Model number is little-endian at offsets 26-27. The value 32 is shown as
                // "NOREV". Any other value is shown as its character, so 70 gives "REV F".
                modelNumber_int = System.Convert.ToUInt16(globalRecBuffer[26] | (globalRecBuffer[27] << 8));
                if (modelNumber_int == 32)
                {
                    modelNumber = "NOREV";
                }
                else
                {
                    modelNumber = string.Format("REV {0}", System.Convert.ToChar(modelNumber_int));
                }

                setDebugText("");
                setDebugText("IDENTIFIED DEVICE: " + deviceName);
                setDebugText("Serial Number: " + deviceSerialNumber_string);
                setDebugText("Device ID: " + System.Convert.ToString(deviceID));
                setDebugText("Model Number: " + modelNumber);
                setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                setDebugText("");
            }
            return returnValue;
        }

        /// <summary>
        /// <para>protected override bool _getVersionInformation(int comPortNumber, ref uint deviceID, ref uint model, ref int firmwareDateEncoding, bool channelOpen)</para>
        /// <para>Description:	Accesses the version information from the device using the _sendData method</para>
        /// <para>Import:		comPortNumber - the comPort number that should be opened when attempting to contact the device </para>
        /// <para>				deviceID - a variable to export the unit's device ID number into </para>
        /// <para>				model - a variable to export the unit's model number into </para>
        /// <para>				firmwareDateEncoding - a variable to export the unit's firmware date encoding into </para>
        /// <para>				channelOpen - define whether the comChannel number <see cref="comPortNumber"/> is already open</para>
        /// <para>Export:	</para>
        /// <para>Return:		A boolean value - true if the versionInformation instruction was sent and a checksum-valid response was received</para>
        /// </summary>
        protected override bool _getVersionInformation(int comPortNumber, ref uint deviceID, ref uint model, ref int firmwareDateEncoding, bool channelOpen)
        {
            // Decodes the same offsets as _getDeviceInformation but returns them through the ref
            // parameters. The deviceID parameter hides the field of the same name, so
            // this.deviceID and the other class fields are left unchanged.
            bool returnValue = false;
            byte[] localInstruction = myRecorderCommand.versionInformation(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (_sendData(comPortNumber, localInstruction, "Read Version Information", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                deviceID = System.Convert.ToUInt32(globalRecBuffer[10] | (globalRecBuffer[11] << 8));
                firmwareDateEncoding = System.Convert.ToUInt16(globalRecBuffer[34] | (globalRecBuffer[35] << 8));
                // model receives the raw 16-bit number, not the "REV" text that
                // _getDeviceInformation builds.
                model = System.Convert.ToUInt16(globalRecBuffer[26] | (globalRecBuffer[27] << 8));
                setDebugText("Device ID: " + System.Convert.ToString(deviceID));
                setDebugText("Model Number: " + System.Convert.ToString(model));
                setDebugText("Firmware Date: " + DateTime.FromOADate(firmwareDateEncoding).ToString(deviceResource.standardOutputDateFormat));
                setDebugText("");
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// <para>protected override bool _readDeviceSettings(int comPortNumber, bool channelOpen)</para>
        /// <para>Description:	Accesses the device's initialisation settings and changes the relevant variables within <see cref="deviceSettings"/></para>
        /// <para>Import:		comPortNumber - the comPort number that should be opened when attempting to contact the device</para>
        /// <para>				channelOpen - define whether the comChannel number <see cref="comPortNumber"/> is already open</para>
        /// <para>Export:		deviceSettings</para>
        /// <para>Return:		A boolean value - true if the getDeviceInit instruction was sent and a checksum-valid response was received</para>
        /// </summary>
        protected override bool _readDeviceSettings(int comPortNumber, bool channelOpen)
        {
            bool returnValue = false;
            // On success, reply bytes 16 to 20 are decoded into deviceSettings: gauge count,
            // pressure unit code, temperature unit code, raw-value flag and system-info flag.
            byte[] localInstruction = myRecorderCommand.getDeviceConfig(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (_sendData(comPortNumber, localInstruction, "Read Device Settings", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                deviceSettings.totalNumberOfGuages = globalRecBuffer[16];
                // Amps/volts logging is forced off here rather than read from the reply.
                deviceSettings.logAmpsVolts = false;        //locked out for Rev F units since use iButton, and each sensor logs its own AVTemp/SWitemp SIU
                // Any nonzero byte counts as enabled; only 0 means disabled.
                deviceSettings.logRawValues = globalRecBuffer[19] == 0 ? false : true;

                // Pressure unit codes 0, 1 and 2 select psi, kPa and bar. Any other code falls
                // back to psi and is reported through the debug text.
                switch(globalRecBuffer[17])
                {
                    case 0:
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_psi + ")";
                        break;
                    case 1:
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_kPa + ")";
                        break;
                    case 2:
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_Bar + ")";
                        break;
                    default:
                        setDebugText("Unrecognised Pressure Units, defaulting to PSI");
                        deviceSettings.pressureUnitsLabel = "(" + deviceLanguageResource.str_psi + ")";
                        break;
                }

                // Temperature unit code 0 selects Celsius and 1 Fahrenheit. Any other value falls
                // back to Celsius, setting both the short and long labels.
                switch(globalRecBuffer[18])
                {
                    case 0:
                        deviceSettings.temperatureUnitsLabel_short = "(" + deviceLanguageResource.str_CelsiusAbbr + ")";
                        deviceSettings.temperatureUnitsLabel_long = "(" + deviceLanguageResource.str_Celsius + ")";
                        break;
                    case 1:
                        deviceSettings.temperatureUnitsLabel_short = "(" + deviceLanguageResource.str_FahrenheitAbbr + ")";
                        deviceSettings.temperatureUnitsLabel_long = "(" + deviceLanguageResource.str_Fahrenheit + ")";
                        break;
                    default:
                        setDebugText("Unrecognised Temperature Units, defaulting to Celsius");
                        deviceSettings.temperatureUnitsLabel_short = "(" + deviceLanguageResource.str_CelsiusAbbr + ")";
                        deviceSettings.temperatureUnitsLabel_long = "(" + deviceLanguageResource.str_Celsius + ")";
                        break;
                }
                // Offset 20 follows the same zero-means-off rule as offset 19.
                deviceSettings.fLoggingSystemInfo = globalRecBuffer[20] == 0 ? false : true;
                returnValue = true;
            }
            return returnValue;
        }

        /// <summary>
        /// Rebuilds myJobTree from the unit: it reads the job count, then requests each job's page
        /// range and BCD timestamps. Only jobs longer than five pages are inserted. The port is
        /// opened and closed here only when channelOpen is false.
        /// </summary>
        protected override bool _findAllJobs(int comPortNumber, bool channelOpen)
        {
            // returnValue only tracks whether the port is available. localReturnValue is the
            // result, and it becomes true once the job count is read, even if individual
            // getJobInfo requests fail.
            bool returnValue = false, localReturnValue = false;
            byte[] localInstruction = null;
            uint localJobStart = 0;
            uint localJobNumPages = 0;
            DateTime localStartDate = DateTime.FromOADate(0);
            DateTime localEndDate = DateTime.FromOADate(0);

            if (channelOpen)
            {
                returnValue = true;
            }
            else
            {
                returnValue = openComPort(comPortNumber, false);
            }

            if (returnValue)
            {
                int localNumJobsStored = 0;
                // The tree is emptied before the count request, so a failed count read leaves an
                // empty tree rather than stale jobs.
                myJobTree.deleteAll();
                localInstruction = myRecorderCommand.getNumberOfJobs(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(comPortNumber, localInstruction, "Read Number of Jobs", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    // BitConverter reads the count from offsets 10-11 in host byte order, which
                    // matches the little-endian fields elsewhere on the usual platforms.
                    int localNumJobs = BitConverter.ToUInt16(globalRecBuffer, 10);
                    // Indexes run from 1 up to localNumJobs - 1. Progress is integer division:
                    // with localNumJobs = 4 the bar shows 25, 50 and 75.
                    for (int index = 1; index < localNumJobs; index++)
                    {
                        updateToolStrip(deviceLanguageResource.str_ReadingJob + ": " + System.Convert.ToString(index), 0, System.Convert.ToInt16((index * 100) / (localNumJobs)));
                        localInstruction = myRecorderCommand.getJobInfo(index, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                        if (_sendData(comPortNumber, localInstruction, $"Reading info for job {index + 1} of {localNumJobs}", responseWaitTime, 0, maxMessageRetries, channelOpen))
                        {
                            // Each job reply carries its start page at offset 10 and its page
                            // count at offset 14, both 32-bit, followed by two six-byte BCD
                            // timestamps at 18 and 24.
                            localJobStart = BitConverter.ToUInt32(globalRecBuffer, 10);
                            localJobNumPages = BitConverter.ToUInt32(globalRecBuffer, 14);
                            int year, month, day, hour, minute, second;

                            try
                            {
                                // Each byte is packed BCD: the high nibble gives tens and the low
                                // nibble units. 0x23 decodes to 2*10+3 = 23, and the year is taken
                                // as 2000 plus that value.
                                year = (((globalRecBuffer[18] & 0xf0) >> 4) * 10) + (globalRecBuffer[18] & 0x0f);
                                month = (((globalRecBuffer[19] & 0xf0) >> 4) * 10) + (globalRecBuffer[19] & 0x0f);
                                day = (((globalRecBuffer[20] & 0xf0) >> 4) * 10) + (globalRecBuffer[20] & 0x0f);
                                hour = (((globalRecBuffer[21] & 0xf0) >> 4) * 10) + (globalRecBuffer[21] & 0x0f);
                                minute = (((globalRecBuffer[22] & 0xf0) >> 4) * 10) + (globalRecBuffer[22] & 0x0f);
                                second = (((globalRecBuffer[23] & 0xf0) >> 4) * 10) + (globalRecBuffer[23] & 0x0f);
                                localStartDate = new DateTime(year + 2000, month, day, hour, minute, second);
                            }
                            catch(System.ArgumentOutOfRangeException)
                            {
                                localStartDate = DateTime.FromOADate(0);
                            }

                            try
                            {
                                year = (((globalRecBuffer[24] & 0xf0) >> 4) * 10) + (globalRecBuffer[24] & 0x0f);
                                month = (((globalRecBuffer[25] & 0xf0) >> 4) * 10) + (globalRecBuffer[25] & 0x0f);
                                day = (((globalRecBuffer[26] & 0xf0) >> 4) * 10) + (globalRecBuffer[26] & 0x0f);
                                hour = (((globalRecBuffer[27] & 0xf0) >> 4) * 10) + (globalRecBuffer[27] & 0x0f);
                                minute = (((globalRecBuffer[28] & 0xf0) >> 4) * 10) + (globalRecBuffer[28] & 0x0f);
                                second = (((globalRecBuffer[29] & 0xf0) >> 4) * 10) + (globalRecBuffer[29] & 0x0f);
                                localEndDate = new DateTime(year + 2000, month, day, hour, minute, second);
                            }
                            catch(System.ArgumentOutOfRangeException)
                            {
                                localEndDate = DateTime.FromOADate(0);
                            }

                            string[] localToolList = new string[0];
                            int localToolListCount = 0;
                            // Jobs of five pages or fewer are skipped and do not use up a sequence
                            // number in localNumJobsStored. The end page is start + page count, so
                            // endPage - startPage equals the page count.
                            if (localJobNumPages > 5)
                            {
                                jobTreeNode localNode = myJobTree.insert((uint)index, localNumJobsStored, (int)localJobStart, (int)(localJobStart + localJobNumPages), localStartDate, localEndDate, localToolList, localToolListCount);
                                localNumJobsStored += 1;
                                // File size is reported in kilobytes at 32 bytes per page, rounded
                                // to two places. 100 pages gives 3200/1024 = 3.125, which
                                // Math.Round's default to-even rule turns into 3.12.
                                localNode.fileSize = Math.Round((double)(((float)(32 * localJobNumPages)) / 1024.0f), 2);
                            }
                        }
                    }
                    localReturnValue = true;
                }
                // The port is closed only if this method opened it, so callers such as connect and
                // _bulkErase keep their connection.
                if (!channelOpen)
                {
                    closeComPort();
                }
            }
            return localReturnValue;
        }

        protected override bool _getJobDetails(int comPortNumber, ref jobTreeNode myJobTreeNode, bool channelOpen)
        {
            return true;
        }

        /// <summary>
        /// Positions the unit's log reader at the job's start and reads the first page, writing
        /// only events at or after that start. It then reads whole pages of 120 events and a last
        /// partial page, all with error correction applied. The resulting .log file is converted by
        /// createDataFileFromLog. A false return means a send failed; an unreadable start position
        /// still returns true but marks the node unreadable.
        /// </summary>
        protected override bool _downloadJob(int comPortNumber, ref jobTreeNode jobNode, bool autoSelectRow, string fileName, string softwareVersion, bool channelOpen)
        {
            bool returnValue = true;
            byte[] instruction = null;
            uint currentPage;
            // Both counts start at endPage - startPage. numRemainingLogs is decremented once per
            // 32-byte event written, and numPages stays fixed as the denominator for the progress
            // percentage.
            int numPages = jobNode.endPage - jobNode.startPage, numRemainingLogs = jobNode.endPage - jobNode.startPage;
            string tempFilePath = "";
            uint startingPage = (uint)jobNode.startPage;

            //Starting position is 1, logs start at 1
            if(startingPage == 0)
            {
                // The log is addressed from 1, so a job starting at 0 is read from position 1.
                startingPage = 1;
            }

            //First requests the next page the event log should find
            instruction = myRecorderCommand.setLogReadPosition(startingPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
            if (_sendData(comPortNumber, instruction, "Set Log Read Position", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The reply to setLogReadPosition names the page that holds the requested
                // position. That page number is what eventLogRead needs.
                currentPage = BitConverter.ToUInt32(globalRecBuffer, 10);

                // 0xFFFFFFFF is treated as "position not found". The node is flagged as not
                // downloaded and not readable, and the method returns true without creating any
                // file.
                if(currentPage == 0xffffffff)
                {
                    jobNode.jobDownloadOk = false;
                    jobNode.isReadable = false;
                    return true;
                }

                instruction = myRecorderCommand.eventLogRead(currentPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                //then request the event log and attempts to correct it using the error correction code
                if (_sendData(comPortNumber, instruction, "Event Log Read", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    // Page data begins at offset 10 of the reply. pageErrorCorrection throws
                    // unless at least 4096 bytes follow that offset, and the throw is not caught
                    // in this method.
                    pageErrorCorrection(ref globalRecBuffer, 10);
                    // The log path replaces everything after the last dot with ".log": "job1.txt"
                    // becomes "job1.log", and a name with no dot gets ".log" appended.
                    int index = fileName.LastIndexOf(".");
                    if (index == -1)
                        index = fileName.Length;
                    tempFilePath = fileName.Substring(0, index) + ".log";
                    // File.Create overwrites any existing file of that name. The using block
                    // closes it before the conversion step reopens it for reading.
                    using (FileStream localWrite = System.IO.File.Create(tempFilePath))
                    {
                        updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + System.Convert.ToString(jobNode.sequenceJobNumber), 0, 0);
                        //write that page to disk
                        Event localEvent;
                        int localReadOffset = 0;
                        for (int localBlockIndex = 0; (localBlockIndex < 120) && (numRemainingLogs > 0); localBlockIndex++)
                        {
                            // Each 512-byte chunk holds 15 event rows of 32 bytes plus a 16th row
                            // that is skipped. Block 14 is at offset 448, and block 15 jumps to
                            // 512, the start of the next chunk. 120 blocks cover all 8 chunks.
                            localReadOffset = (32 * localBlockIndex) + (localBlockIndex / 15) * 32;
                            localEvent = extractEventFromBlock(globalRecBuffer, localReadOffset + 10);
                            // Events in the first page with an ID below the job's start page
                            // belong to earlier data. They are not written and do not reduce the
                            // remaining count.
                            if (localEvent.dwEventId >= (uint)jobNode.startPage)
                            {
                                localWrite.Write(globalRecBuffer, 10 + localReadOffset, 32);
                                numRemainingLogs--;
                            }
                        }

                        //run through loop until end of entries or forced abort
                        while (numRemainingLogs >= 120 && downloadReady)
                        {
                            //go to the next page
                            currentPage++;
                            // Page numbers wrap: after page 524287 the read continues at page 768.
                            if (currentPage >= 524288)
                            {
                                currentPage = 768;
                            }
                            //build the instruction
                            instruction = myRecorderCommand.eventLogRead(currentPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            //then request the event log and attempts to correct it using the error correction code
                            if (_sendData(comPortNumber, instruction, "Event Log Read", responseWaitTime, 0, maxMessageRetries, channelOpen))
                            {
                                pageErrorCorrection(ref globalRecBuffer, 10);
                                localReadOffset = 0;
                                // Each chunk contributes 480 bytes (its first 15 rows) and its
                                // 16th row is left out, so a page writes 8 × 480 = 3840 bytes,
                                // which is 120 events.
                                for (int localBlockIndex = 0; localBlockIndex < 8; localBlockIndex++)
                                {
                                    localReadOffset = (localBlockIndex * 512);
                                    localEvent = extractEventFromBlock(globalRecBuffer, 10 + localReadOffset);
                                    localWrite.Write(globalRecBuffer, 10 + localReadOffset, 480);
                                }
                                numRemainingLogs -= 120;
                                // Progress is the share of events written. With numPages = 600 and
                                // 360 remaining, it shows 100*240/600 = 40.
                                updateToolStrip(deviceLanguageResource.str_DownloadingJob + ": " + System.Convert.ToString(jobNode.sequenceJobNumber), 0, (ushort)(100 * (numPages - numRemainingLogs) / numPages));
                            }
                            else
                            {
                                jobNode.jobDownloadOk = false;
                                updateToolStrip(deviceLanguageResource.str_JobDownloadError, 1, 0);
                                jobNode.jobDownloadOk = false;
                                // A failed page read stops the loop and leaves returnValue false,
                                // which skips the last-page read and the conversion.
                                returnValue = false;
                                break;
                            }
                        }

                        //over for the last on
                        if (returnValue && downloadReady && numRemainingLogs > 0)
                        {
                            //go to the next page
                            currentPage++;
                            if (currentPage >= 524288)
                            {
                                currentPage = 768;
                            }
                            //build the instruction
                            instruction = myRecorderCommand.eventLogRead(currentPage, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            //then request the event log and attempts to correct it using the error correction code
                            if (_sendData(comPortNumber, instruction, "Event Log Read", responseWaitTime, 0, maxMessageRetries, channelOpen))
                            {
                                pageErrorCorrection(ref globalRecBuffer, 10);
                                int localBlockIndex = 0;
                                while(numRemainingLogs > 0)
                                {
                                    localReadOffset = (32 * localBlockIndex) + (localBlockIndex / 15) * 32;
                                    localWrite.Write(globalRecBuffer, 10 + localReadOffset, 32);
                                    localBlockIndex++;
                                    numRemainingLogs--;
                                }
                            }
                            else
                            {
                                jobNode.jobDownloadOk = false;
                                updateToolStrip(deviceLanguageResource.str_JobDownloadError, 1, 0);
                                returnValue = false;
                            }
                        }
                    }

                    //perform translation
                    if (returnValue)
                    {
                        // Return codes: 0 is success (reported as cancelled if downloadReady was
                        // cleared), 1 is any exception during conversion, 2 means no job start
                        // record was found.
                        switch (createDataFileFromLog(tempFilePath, fileName, ref jobNode, softwareVersion, 0))
                        {
                            case 0: //success
                                {
                                    if (downloadReady)
                                    {
                                        updateToolStrip(deviceLanguageResource.str_JobDownloadSuccess, 2, 0);
                                    }
                                    else
                                    {
                                        updateToolStrip(deviceLanguageResource.str_JobDownloadCancelled, 3, 0);
                                    }
                                }
                                break;
                            case 1:         //couldn't open file
                                {
                                    updateToolStrip(deviceLanguageResource.str_JobDownloadError, 1, 0);
                                    // The message joins the two texts with a carriage return (char
                                    // 13) between them.
                                    setMessageBoxMessageText(deviceLanguageResource.str_FileAccessDenied + (char)13 + deviceLanguageResource.str_FileAccessMessage, 0);
                                }
                                break;
                            case 2:         //some other error
                                {
                                    updateToolStrip(deviceLanguageResource.str_JobDownloadError, 1, 0);
                                }
                                break;
                            default:        //catch unlikely events
                                {
                                    if (downloadReady)
                                    {
                                        updateToolStrip(deviceLanguageResource.str_JobDownloadSuccess, 2, 0);
                                    }
                                    else
                                    {
                                        updateToolStrip(deviceLanguageResource.str_JobDownloadCancelled, 3, 0);
                                    }
                                }
                                break;

                        }
                    }
                        
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Converts a .log file of 32-byte events into text. It finds the first valid job-start
        /// event and takes the tool count, update interval and unit flags from its payload. It
        /// ranks sensors by how many data events each produced, writes the header, and replays the
        /// data events. The latest values of every sensor are kept, and one row is written whenever
        /// an event reaches the next scheduled time. Returns 0 on success, 1 on any exception and 2
        /// if no start event appears within the first 121 records.
        /// </summary>
        public int createDataFileFromLog(string sourceFile, string destinationFile, ref jobTreeNode jobNode, string softwareVersion, int iSecondsPerUpdate = 0)
        {
            string tempString = "???";
            string tempString2 = "?";
            string tempString3 = "???";
            string headerRow = "";
            string tempString4 = "";
            string localShortSpacingString = "";
            string localSpacingString = "";
            string sensorKey;
            bool localUsingRawValues;
            bool localUsingAccelX;
            ushort fwVersion;
            int localFirstEventOffset = 0;
            Event localEvent = new Event();
            Dictionary<string, int> fdcDict = new Dictionary<string, int>();
            try
            {
                using (var fileread = File.OpenRead(sourceFile))
                {
                    byte[] eventdata = new byte[32];

                    //Find beginning of job
                    int index = 0;
                    // The search reads one record per pass. A short read is fatal only once more
                    // than 120 records have been tried. Before that, the previous contents of
                    // eventdata are parsed again and the index still advances.
                    while (true)
                    {
                        if(fileread.Read(eventdata, 0, 32) != 32)
                        {
                            if(index > 120)
                            {
                                jobNode.jobDownloadOk = false;
                                jobNode.isReadable = false;
                                return 2;
                            }
                        }

                        localEvent = extractEventFromBlock(eventdata, 0);
                        // Both the check byte and the type must match, so a corrupted start record
                        // is skipped and the search goes on to later records.
                        if (localEvent.fValid && localEvent.eventType == Event.Type.EVENT_APP_JOB_START)
                        {
                            localFirstEventOffset = index;
                            jobNode.isReadable = true;
                            break;
                        }
                        index++;
                    }
                    // Start-event payload layout: bytes 0-1 hold the total tool count, 3 and 5
                    // hold unit and option flags, 6-7 the update interval in seconds, 8 the number
                    // of tools to output, and 11-12 the firmware word.
                    int totalTools = localEvent.bPayload[0] | (localEvent.bPayload[1] << 8);
                    int toolDataCount = localEvent.bPayload[8];
                    // A nonzero interval from the caller overrides the interval stored in the job.
                    // _downloadJob passes 0, so the stored value is used there.
                    if (iSecondsPerUpdate == 0)
                    {
                        iSecondsPerUpdate = BitConverter.ToUInt16(localEvent.bPayload, 6);
                    }

                    //pick the relevant units
                    switch (localEvent.bPayload[5] & 0x0a)
                    {
                        case 0x00:
                            tempString = "(" + deviceLanguageResource.str_Bar + ")";
                            break;
                        case 0x02:
                            tempString = "(" + deviceLanguageResource.str_Bar + ")";
                            break;
                        case 0x08:
                            tempString = "(" + deviceLanguageResource.str_psiA + ")";
                            break;
                        case 0x0a:
                            tempString = "(" + deviceLanguageResource.str_kPa + ")";
                            break;
                        default:
                            break;
                    }

                    // Bit 0x04 of the same flag byte selects Fahrenheit when set. Bit 0 of payload
                    // byte 3 selects between the two acceleration units.
                    if ((localEvent.bPayload[5] & 0x04) == 0)
                    {
                        tempString2 = "(" + deviceLanguageResource.str_CelsiusAbbr + ")";
                    }
                    else
                    {
                        tempString2 = "(" + deviceLanguageResource.str_FahrenheitAbbr + ")";
                    }
                    if ((localEvent.bPayload[3] & 0x01) == 0)
                    {
                        tempString3 = deviceLanguageResource.str_standardGravityAbbr;
                    }
                    else
                    {
                        tempString3 = deviceLanguageResource.str_metersPerSecondSquaredAbbr;
                    }

                    // Bit 0x40 enables the extra raw-count columns in both the header and the data
                    // rows.
                    localUsingRawValues = (localEvent.bPayload[5] & 0x040) == 0 ? false : true;
                    localUsingAccelX = (localEvent.bPayload[5] & 0x80) == 0 ? false : true;
                    fwVersion = (ushort)(localEvent.bPayload[11] | (localEvent.bPayload[12] << 8));

                    //get the amount of logged instances of the sensor
                    while (fileread.Read(eventdata, 0, 32) == 32)
                    {
                        if (eventdata[0] == (int)Event.Type.EVENT_DATA_PRESTEMP || eventdata[0] == (int)Event.Type.EVENT_DATA_VIBRATION)
                        {
                            localEvent = extractEventFromBlock(eventdata, 0);
                            sensorKey = string.Format("{0}{1:D5}", localEvent.prefix, localEvent.wSerialNum);
                            if (fdcDict.ContainsKey(sensorKey))
                                fdcDict[sensorKey] = fdcDict[sensorKey] + 1;
                            else
                                fdcDict[sensorKey] = 1;
                        }
                    }

                    //get the first event which contains the sensor information
                    fileread.Seek(localFirstEventOffset * 32, SeekOrigin.Begin);
                    fileread.Read(eventdata, 0, 32);
                    localEvent = extractEventFromBlock(eventdata, 0);
                    string[] toolList = new string[toolDataCount];

                    //clear the various dictionaries
                    Dictionary<string, float> floatCount1 = new Dictionary<string, float>(), floatCount2 = new Dictionary<string, float>();
                    Dictionary<string, uint> integerCount1 = new Dictionary<string, uint>(), integerCount2 = new Dictionary<string, uint>();
                    Dictionary<string, float> floatCount3 = new Dictionary<string, float>(), floatCount4 = new Dictionary<string, float>(), floatCount5 = new Dictionary<string, float>();
                    Dictionary<string, uint> integerCount3 = new Dictionary<string, uint>(), integerCount4 = new Dictionary<string, uint>(), integerCount5 = new Dictionary<string, uint>();

                    //enumerate the sensors from the event counter
                    int toolCount, tempInt;
                    string maxTempString;
                    // Each pass takes the sensor with the most records and then removes it. The >=
                    // comparison means that among equal counts the one enumerated last wins. When
                    // sensors run out, the slot becomes "NO TOOL".
                    for (toolCount = 0; toolCount < toolDataCount; toolCount++)
                    {
                        tempInt = 0;
                        maxTempString = "NO TOOL";
                        foreach (KeyValuePair<string, int> kvpair in fdcDict)
                        {
                            //run through the fdc dictionary for the maximum occurrence
                            if (kvpair.Value >= tempInt)
                            {
                                maxTempString = kvpair.Key;
                                tempInt = kvpair.Value;
                            }
                        }
                        toolList[toolCount] = maxTempString;

                        //instantiate dictionaries
                        if (maxTempString.Length < 2)
                        {
                            //do nothing
                        }
                        else if (maxTempString[0] == 'V' && maxTempString[1] == 'T')
                        {
                            // Seeding zeros means a tool with no record yet still prints 0 in rows
                            // written before its first record arrives.
                            floatCount3[maxTempString] = 0;
                            floatCount4[maxTempString] = 0;
                            floatCount5[maxTempString] = 0;
                            integerCount3[maxTempString] = 0;
                            integerCount4[maxTempString] = 0;
                            integerCount5[maxTempString] = 0;
                        }
                        else
                        {
                            floatCount1[maxTempString] = 0;
                            floatCount2[maxTempString] = 0;
                            integerCount1[maxTempString] = 0;
                            integerCount2[maxTempString] = 0;
                        }

                        //remove the sensor from the list
                        fdcDict.Remove(maxTempString);
                    }

                    // File.CreateText overwrites the destination. Any failure opening it lands in
                    // the outer catch and returns 1.
                    using (StreamWriter writer = File.CreateText(destinationFile))
                    {
                        writer.WriteLine("Contoso Gauges D3X Recorder Version 3");
                        writer.WriteLine();
                        // Serial number and start time come from the job-start record re-read
                        // above, not from the device fields filled by _getDeviceInformation.
                        writer.WriteLine(deviceLanguageResource.str_SerialNumber + ": {0}{1:D5}", localEvent.prefix, localEvent.wSerialNum);
                        // The firmware word from the start payload is printed as four hexadecimal
                        // digits.
                        writer.WriteLine(deviceLanguageResource.str_FirmwareDate + ": {0:X4}", fwVersion);
                        writer.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
                        writer.WriteLine();
                        writer.WriteLine(deviceLanguageResource.str_DateFormat + ": yyyy/MM/dd HH:mm:ss");
                        writer.WriteLine(deviceLanguageResource.str_StartTime + ": " + localEvent.dtTimestamp.ToString("yyyy/MM/dd HH:mm:ss"));
                        writer.WriteLine(deviceLanguageResource.str_NumberOfTools + ": {0}", toolDataCount);
                        writer.WriteLine();

                        //output the header for the file
                        headerRow = deviceLanguageResource.str_Time + "\t";
                        tempString4 = "(" + deviceLanguageResource.str_RealTime + ")";
                        if (tempString4.Length < 8)
                            tempString4 += "\t\t\t";
                        else
                            tempString4 += "\t\t";

                        //output the header of data (before the '...AND_RAW_VALUES')
                        for (index = 0; index < toolDataCount; index++)
                        {
                            if (toolList[index].Length < 2)
                            {
                                //do nothing
                            }
                            else
                            {
                                if (toolList[index][0] == 'V' && toolList[index][1] == 'T')
                                {
                                    // A vibration tool occupies three columns, for the X, Y and Z
                                    // axes. Its name is repeated for each column so the two header
                                    // lines stay aligned.
                                    headerRow += "\t\t" + toolList[index] + "\t\t" + toolList[index] + "\t\t" + toolList[index];
                                    localShortSpacingString = "(X " + tempString3 + ")";
                                    if (localShortSpacingString.Length < 8)
                                        localSpacingString = "\t\t";
                                    else
                                        localSpacingString = "\t";
                                    tempString4 += "(X " + tempString3 + ")" + localSpacingString + "(Y " + tempString3 + ")" + localSpacingString + "(Z " + tempString3 + ")" + localSpacingString;

                                }
                                else
                                {
                                    headerRow += "\t\t" + toolList[index] + "\t\t" + toolList[index];
                                    tempString4 += tempString + "\t\t" + tempString2 + "\t\t";
                                }
                                // With raw values enabled each tool adds the same number of count
                                // columns again, three for vibration and two for
                                // pressure/temperature.
                                if (localUsingRawValues)
                                {
                                    if (toolList[index][0] == 'V' && toolList[index][1] == 'T')
                                    {
                                        headerRow += "\t\t" + toolList[index] + "\t\t" + toolList[index] + "\t\t" + toolList[index];
                                        tempString4 += "(X A_Counts)\t(Y A_Counts)\t(Z A_Counts)\t";
                                    }
                                    else
                                    {
                                        headerRow += "\t\t" + toolList[index] + "\t\t" + toolList[index];
                                        tempString4 += "(P_Counts)\t(T_Counts)\t";
                                    }
                                }
                            }
                        }
                        writer.WriteLine(headerRow);
                        writer.WriteLine(tempString4);

                        //read in the linear time
                        fileread.Seek(localFirstEventOffset * 32, SeekOrigin.Begin);
                        fileread.Read(eventdata, 0, 32);
                        localEvent = extractEventFromBlock(eventdata, 0);
                        DateTime localNextTime = localEvent.dtTimestamp.AddSeconds(iSecondsPerUpdate);
                        while (fileread.Read(eventdata, 0, 32) == 32)
                        {
                            localEvent = extractEventFromBlock(eventdata, 0);
                            // The type comes from the parsed record and fValid is not consulted,
                            // so data records failing their check byte still update the values.
                            if (localEvent.eventType == Event.Type.EVENT_DATA_PRESTEMP || localEvent.eventType == Event.Type.EVENT_DATA_VIBRATION)
                            {
                                sensorKey = string.Format("{0}{1:D5}", localEvent.prefix, localEvent.wSerialNum);

                                //accumulate data
                                if (localEvent.eventType == Event.Type.EVENT_DATA_PRESTEMP)
                                {
                                    // Pressure and temperature are floats at payload offsets 0 and
                                    // 4. Their raw counts are little-endian 32-bit values at 8-11
                                    // and 12-15. The indexer also adds sensors outside toolList,
                                    // but only toolList entries are ever printed.
                                    floatCount1[sensorKey] = BitConverter.ToSingle(localEvent.bPayload, 0);
                                    floatCount2[sensorKey] = BitConverter.ToSingle(localEvent.bPayload, 4);
                                    uint tempEncodedInt = (uint)localEvent.bPayload[8];
                                    tempEncodedInt |= (uint)localEvent.bPayload[9] << 8;
                                    tempEncodedInt |= (uint)localEvent.bPayload[10] << 16;
                                    tempEncodedInt |= (uint)localEvent.bPayload[11] << 24;
                                    integerCount1[sensorKey] = tempEncodedInt;
                                    tempEncodedInt = (uint)localEvent.bPayload[12];
                                    tempEncodedInt |= (uint)localEvent.bPayload[13] << 8;
                                    tempEncodedInt |= (uint)localEvent.bPayload[14] << 16;
                                    tempEncodedInt |= (uint)localEvent.bPayload[15] << 24;
                                    integerCount2[sensorKey] = tempEncodedInt;
                                }
                                else if (localEvent.eventType == Event.Type.EVENT_DATA_VIBRATION)
                                {
                                    // Each axis is three payload bytes passed to
                                    // assembleFourByteUInt with a zero top byte, then divided by
                                    // 32768. An assembled value of 65536 prints as 2.000. Raw
                                    // counts are two-byte values from payload bytes 9 to 14.
                                    floatCount3[sensorKey] = ((float)myTypeConversion.assembleFourByteUInt(0, localEvent.bPayload[2], localEvent.bPayload[1], localEvent.bPayload[0]) / 32768.0f);
                                    floatCount4[sensorKey] = ((float)myTypeConversion.assembleFourByteUInt(0, localEvent.bPayload[5], localEvent.bPayload[4], localEvent.bPayload[3]) / 32768.0f);
                                    floatCount5[sensorKey] = ((float)myTypeConversion.assembleFourByteUInt(0, localEvent.bPayload[8], localEvent.bPayload[7], localEvent.bPayload[6]) / 32768.0f);
                                    integerCount3[sensorKey] = (uint)myTypeConversion.assembleTwoByteUInt(localEvent.bPayload[10], localEvent.bPayload[9]);
                                    integerCount4[sensorKey] = (uint)myTypeConversion.assembleTwoByteUInt(localEvent.bPayload[12], localEvent.bPayload[11]);
                                    integerCount5[sensorKey] = (uint)myTypeConversion.assembleTwoByteUInt(localEvent.bPayload[14], localEvent.bPayload[13]);
                                }


                                // A row is emitted only when a data record's timestamp reaches the
                                // scheduled time. The row shows the latest value for every tool,
                                // and localNextTime then advances by exactly one interval.
                                if (localEvent.dtTimestamp >= localNextTime)
                                {
                                    // The row is stamped with the scheduled time, not the record's
                                    // own timestamp.
                                    tempString4 = localNextTime.ToString("yyyy/MM/dd HH:mm:ss");

                                    //do the final bit of formatting
                                    writer.Write(tempString4);
                                    for (int tool = 0; tool < toolDataCount; tool++)
                                    {
                                        writer.Write("\t");
                                        // Tool names shorter than two characters get just the
                                        // separator tab and no values.
                                        if (toolList[tool].Length < 2)
                                            continue;
                                        if (toolList[tool][0] == 'V' && toolList[tool][1] == 'T')
                                        {
                                            // tempString4 still holds the previous field's text. A
                                            // short previous field gets an extra tab, mirroring
                                            // the padding used in the header rows.
                                            if (tempString4.Length < 8)
                                                writer.Write("\t");

                                            // Lookups fall back to a zero string if the key is
                                            // missing. Every toolList entry was seeded earlier, so
                                            // the values normally come from the dictionaries.
                                            try
                                            {
                                                tempString4 = string.Format("{0:F3}", floatCount3[toolList[tool]]);
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                tempString4 = "0.000";
                                            }
                                            writer.Write(tempString4);
                                            writer.Write("\t");
                                            if (tempString4.Length < 8)
                                                writer.Write("\t");

                                            try
                                            {
                                                tempString4 = string.Format("{0:F3}", floatCount4[toolList[tool]]);
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                tempString4 = "0.000";
                                            }
                                            writer.Write(tempString4);
                                            writer.Write("\t");
                                            if (tempString4.Length < 8)
                                                writer.Write("\t");

                                            try
                                            {
                                                tempString4 = string.Format("{0:F3}", floatCount5[toolList[tool]]);
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                tempString4 = "0.000";
                                            }
                                            writer.Write(tempString4);

                                            if (localUsingRawValues)
                                            {
                                                writer.Write("\t");
                                                if (tempString4.Length < 8)
                                                    writer.Write("\t");

                                                try
                                                {
                                                    tempString4 = integerCount3[toolList[tool]].ToString("G");
                                                }
                                                catch (KeyNotFoundException)
                                                {
                                                    tempString4 = "0";
                                                }
                                                writer.Write(tempString4);
                                                writer.Write("\t");
                                                if (tempString4.Length < 8)
                                                    writer.Write("\t");

                                                try
                                                {
                                                    tempString4 = integerCount4[toolList[tool]].ToString("G");
                                                }
                                                catch (KeyNotFoundException)
                                                {
                                                    tempString4 = "0";
                                                }
                                                writer.Write(tempString4);
                                                writer.Write("\t");
                                                if (tempString4.Length < 8)
                                                    writer.Write("\t");

                                                try
                                                {
                                                    tempString4 = integerCount5[toolList[tool]].ToString("G");
                                                }
                                                catch (KeyNotFoundException)
                                                {
                                                    tempString4 = "0";
                                                }
                                                writer.Write(tempString4);
                                            }
                                        }
                                        else
                                        {
                                            if (tempString4.Length < 8)
                                                writer.Write("\t");

                                            try
                                            {
                                                tempString4 = string.Format("{0:F3}", floatCount1[toolList[tool]]);
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                tempString4 = "0.00";
                                            }
                                            writer.Write(tempString4);
                                            writer.Write("\t");
                                            if (tempString4.Length < 8)
                                                writer.Write("\t");

                                            try
                                            {
                                                tempString4 = string.Format("{0:F3}", floatCount2[toolList[tool]]);
                                            }
                                            catch (KeyNotFoundException)
                                            {
                                                tempString4 = "0.00";
                                            }
                                            writer.Write(tempString4);

                                            if (localUsingRawValues)
                                            {
                                                writer.Write("\t");
                                                if (tempString4.Length < 8)
                                                    writer.Write("\t");

                                                try
                                                {
                                                    tempString4 = integerCount1[toolList[tool]].ToString("G");
                                                }
                                                catch (KeyNotFoundException)
                                                {
                                                    tempString4 = "0";
                                                }
                                                writer.Write(tempString4);
                                                writer.Write("\t");
                                                if (tempString4.Length < 8)
                                                    writer.Write("\t");

                                                try
                                                {
                                                    tempString4 = integerCount2[toolList[tool]].ToString("G");
                                                }
                                                catch (KeyNotFoundException)
                                                {
                                                    tempString4 = "0";
                                                }
                                                writer.Write(tempString4);
                                            }
                                        }
                                    }
                                    writer.WriteLine();
                                    // Advancing from the previous scheduled time rather than from
                                    // the record time keeps rows on a fixed grid from the job
                                    // start.
                                    localNextTime = localNextTime.AddSeconds(iSecondsPerUpdate);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception while opening, reading, writing or looking up values marks the job
                // as not downloaded and reports code 1.
                jobNode.jobDownloadOk = false;
                return 1;
            }

            return 0;
        }
        #endregion

        #region File Management Functions
        /// <summary>
        /// Runs disable event manager, format memory, rescan jobs and start a new job, each only if
        /// the previous step got a response. It returns true only when all four succeed, and closes
        /// the port only if it opened it.
        /// </summary>
        protected override bool _bulkErase(int comPortNumber, bool channelOpen)
        {
            bool returnValue = false, localReturnValue = false;
            byte[] localInstruction = null;

            if (channelOpen)
            {
                returnValue = true;
            }
            else
            {
                returnValue = openComPort(comPortNumber, false);
            }

            if (returnValue)
            {
                localInstruction = myRecorderCommand.disableEventManager(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                if (_sendData(comPortNumber, localInstruction, "Disable Device Manager", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    localInstruction = myRecorderCommand.format(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                    if (_sendData(comPortNumber, localInstruction, "Format Memory", responseWaitTime, 0, maxMessageRetries, channelOpen))
                    {
                        // The rescan is passed true because the port is open at this point in both
                        // branches, so it must not open or close the port itself.
                        if (_findAllJobs(comPortNumber, true))
                        {
                            localInstruction = myRecorderCommand.startNewJob(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);
                            if (_sendData(comPortNumber, localInstruction, "Start New Job", responseWaitTime, 0, maxMessageRetries, channelOpen))
                            {
                                localReturnValue = true;
                            }
                        }
                    }
                }
                if (!channelOpen)
                {
                    closeComPort();
                }
            }
            return localReturnValue;
        }

        /// <summary>
        /// Restoring defaults performs exactly the same erase sequence and returns its result.
        /// </summary>
        protected override bool _restoreFactoryDefaults(int comPortNumber, bool channelOpen)
        {
            return _bulkErase(comPortNumber, channelOpen);
        }

        protected override bool _writeSerialNumber(int comPortNumber, uint serialNumber, bool channelOpen)
        {
            bool returnValue = false;
            byte[] localInstruction = null;
            // The serial number is cast to 16 bits, so 70000 is sent as 70000 - 65536 = 4464.
            localInstruction = myRecorderCommand.writeSerialNumber((ushort)serialNumber, ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength, "DR");
            returnValue = _sendData(comPortNumber, localInstruction, "Write Serial Number", responseWaitTime, 0, maxMessageRetries, channelOpen);
            return returnValue;
        }

        /// <summary>
        /// Opens the port, writes the serial number and, on success, updates the cached serial
        /// fields. The text form is the prefix followed by the number padded to five digits, so 42
        /// gives prefix + "00042". The port is closed whatever the result.
        /// </summary>
        public override bool setupMemoryModule(int comPortNumber, uint serialNumber)
        {
            bool returnValue = false;
            if (openComPort(comPortNumber, true))
            {
                if (_writeSerialNumber(comPortNumber, serialNumber, true))
                {
                    deviceSerialNumber_int = serialNumber;
                    deviceSerialNumber_string = prefix + myCommonUtils.padString(System.Convert.ToString(deviceSerialNumber_int), '0', 5);
                    updateToolStrip(deviceLanguageResource.str_DeviceSetupComplete, 2, 0);
                    returnValue = true;
                }
                else
                {
                    updateToolStrip(deviceLanguageResource.str_DeviceSetupFailure, 1, 0);
                    returnValue = false;
                }
                closeComPort();
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Parses one 32-byte record at iOffset. Byte 0 is the type, bytes 1-4 the ID
        /// (little-endian), 5-6 the prefix characters, 7-8 the serial (little-endian), 9-14 a BCD
        /// timestamp and 15-30 the payload. Byte 31 takes part only in the check. The array must
        /// hold 32 bytes from iOffset.
        /// </summary>
        public Event extractEventFromBlock(byte[] bBlock, int iOffset)
        {
            Event evt = new Event();

            {
                byte checkerSeed = 0;
                for (int index = 0; index < 32; index++)
                    checkerSeed = CRC8(bBlock[iOffset + index], checkerSeed);
                // All 32 bytes, including the trailing check byte, are folded through the table; a
                // result of zero marks the record valid.
                evt.fValid = checkerSeed == 0;
            }

            evt.eventType = (Event.Type)bBlock[iOffset];
            evt.dwEventId = bBlock[iOffset + 1];
            evt.dwEventId |= (uint)bBlock[iOffset + 2] << 8;
            evt.dwEventId |= (uint)bBlock[iOffset + 3] << 16;
            evt.dwEventId |= (uint)bBlock[iOffset + 4] << 24;
            // The prefix is built with byte 6 first and byte 5 second, the same reversed order
            // used for the version reply's serial prefix.
            evt.prefix = string.Format("{0}{1}", (char)bBlock[iOffset + 6], (char)bBlock[iOffset + 5]);
                if (evt.prefix == null)
                    evt.prefix = "";
            evt.wSerialNum = bBlock[iOffset + 7];
            evt.wSerialNum |= (ushort)(bBlock[iOffset + 8] << 8);
            // Timestamp bytes are packed BCD as in _findAllJobs: 0x59 gives 59, and the year is
            // 2000 plus the decoded value.
            int year = (((bBlock[iOffset + 9] & 0xf0) >> 4) * 10) + (bBlock[iOffset + 9] & 0x0f);
            int month = (((bBlock[iOffset + 10] & 0xf0) >> 4) * 10) + (bBlock[iOffset + 10] & 0x0f);
            int day = (((bBlock[iOffset + 11] & 0xf0) >> 4) * 10) + (bBlock[iOffset + 11] & 0x0f);
            int hour = (((bBlock[iOffset + 12] & 0xf0) >> 4) * 10) + (bBlock[iOffset + 12] & 0x0f);
            int min = (((bBlock[iOffset + 13] & 0xf0) >> 4) * 10) + (bBlock[iOffset + 13] & 0x0f);
            int sec = (((bBlock[iOffset + 14] & 0xf0) >> 4) * 10) + (bBlock[iOffset + 14] & 0x0f);
            try
            {
                evt.dtTimestamp = new DateTime(year + 2000, month, day, hour, min, sec);
            }
            catch(System.ArgumentOutOfRangeException)
            {
                // An impossible date, such as the all-0xFF bytes of an empty record, gives a
                // default timestamp and clears fValid even if the check passed.
                evt.dtTimestamp = default(DateTime);
                evt.fValid = false;
            }
            evt.bPayload = new byte[16];
            // The 16 payload bytes are copied into a new array, so the returned Event does not
            // share storage with bBlock.
            Buffer.BlockCopy(bBlock, iOffset + 15, evt.bPayload, 0, 16);
            return evt;
        }

        /// <summary>
        /// One table step: the next running value is the table entry at seed XOR value. Starting
        /// from 0 and feeding bytes in order gives the same result as the array overload.
        /// </summary>
        protected byte CRC8(byte value, byte seed = 0x00) => bDivTable[seed ^ value];
        /// <summary>
        /// Folds a whole array from the given seed. A result of zero means the data and its
        /// trailing check byte agree.
        /// </summary>
        protected byte CRC8(byte[] block, byte seed = 0x00)
        {
            byte runningCRC = seed, byteData;
            foreach (byte element in block)
            {
                byteData = element;
                runningCRC = bDivTable[runningCRC ^ byteData];
            }
            return runningCRC;
        }

        /// <summary>
        /// Repairs a 4096-byte page in place, as 8 chunks of 512 bytes laid out as 16 rows of 32
        /// bytes. Each chunk gets up to three rounds: check the columns, stop if none reports a
        /// problem, otherwise run the row fixes on rows 0 to 14. Throws if fewer than 4096 bytes
        /// follow iStartOffset.
        /// </summary>
        protected void pageErrorCorrection(ref byte[] bPageData, int iStartOffset)
        {
            if ((bPageData.Length - iStartOffset) < 4096)
                throw new ArgumentException("Requires 4096 bytes of data");

            //deal with the 8 chunks individually
            for (int iChunkIndex = 0; iChunkIndex < 8; iChunkIndex++)
            {
                int iChunkStartOffset = iChunkIndex * 512;

                //run through the data a maximum of 3 times before giving up
                for (int iRepairIndex = 0; iRepairIndex < 3; iRepairIndex++)
                {
                    bool fErrorTerm = false;
                    for (int iColIndex = 0; iColIndex < 32; iColIndex++)
                        fErrorTerm = fErrorTerm || !correctChunkColumn(ref bPageData, iStartOffset + iChunkStartOffset + iColIndex);

                    if (!fErrorTerm)
                        break;

                    // Rows are checked at 32-byte steps, so a row fix can flip any of the 256 bits
                    // in a row. Row 15 of each chunk is covered only by the column checks.
                    for (int iRowIndex = 0; iRowIndex < 15; iRowIndex++)
                        correctChunkRow(ref bPageData, iStartOffset + iChunkStartOffset + (iRowIndex * 32));
                }
            }
        }
        /// <summary>
        /// Folds the 16 bytes of one column, taken 32 bytes apart. Zero means the column is
        /// consistent. Otherwise the syndrome table gives a bit index from 0 to 127: index / 8
        /// picks the row and index % 8 the bit. For example, index 19 flips bit 3 of the byte two
        /// rows down.
        /// </summary>
        protected bool correctChunkColumn(ref byte[] bChunkData, int iColumnStartOffset)
        {
            int iCurrentOffset = iColumnStartOffset;
            byte bCodeChecker = 0x00;
            for (int iRowIndex = 0; iRowIndex < 16; iRowIndex++, iCurrentOffset += 32)
                bCodeChecker = CRC8(bChunkData[iCurrentOffset], bCodeChecker);

            //if there is an agreement we exit this subroutine
            if (bCodeChecker == 0x00)
                return true;

            int iBitToCorrupt = iColumnSyndromes[bCodeChecker];

            //if it has discovered an uncorrectable error this subprogram aborts
            if (iBitToCorrupt == -1)
            {
                return false;
            }

            //flip the discovered bit
            bChunkData[(iBitToCorrupt / 8) * 32 + iColumnStartOffset] ^= (byte)(1 << (iBitToCorrupt % 8));
            // Returns false even after a flip, so pageErrorCorrection runs another round and
            // confirms that the repaired column now folds to zero.
            return false;
        }
        /// <summary>
        /// Folds the 32 bytes of one row. A nonzero result is looked up in iRowSyndromes to get a
        /// bit index from 0 to 255: index / 8 is the byte within the row and index % 8 the bit. For
        /// example, 147 flips bit 3 of byte 18.
        /// </summary>
        protected bool correctChunkRow(ref byte[] bChunkData, int iRowStartOffset)
        {
            int iCurrentOffset = iRowStartOffset;
            byte bCodeChecker = 0x00;
            for (int iColIndex = 0; iColIndex < 32; iColIndex++, iCurrentOffset++)
                bCodeChecker = CRC8(bChunkData[iCurrentOffset], bCodeChecker);

            //if there is an agreement we exit this subroutine
            if (bCodeChecker == 0x00)
                return true;

            int iBitToCorrupt = iRowSyndromes[bCodeChecker];

            //if it has discovered an uncorrectable error this subprogram aborts
            if (iBitToCorrupt == -1)
            {
                return false;
            }

            //flip the discovered bit
            bChunkData[(iBitToCorrupt / 8) + iRowStartOffset] ^= (byte)(1 << (iBitToCorrupt % 8));
            // Like the column check, a repaired row still reports false. The caller ignores row
            // results and relies on the next column pass to decide whether to stop.
            return false;
        }

        /// <summary>
        /// Indexed by the nonzero result of folding a row. Each entry is the bit position to flip
        /// within that row, and -1 means no single-bit repair is possible.
        /// </summary>
        public int[] iRowSyndromes = new int[4 * 64] {
                        -1,     15,       0,     147,       1,      38,     148,     175, 
                         2,     50,      39,     142,     149,      69,     160,     170, 
                         3,     61,      51,     242,      24,      78,     143,     201, 
                       150,    217,      70,     198,     161,      17,     171,     213, 
                         4,     88,      62,     229,      52,     157,     243,     165, 
                        25,    249,      79,     108,     128,      73,     202,      95, 
                       151,     45,     218,     193,      71,     133,     199,      21, 
                       162,     92,      18,     223,     172,     183,     214,     210, 
                         5,    101,      89,      42,      63,      12,     230,      58, 
                        53,    247,     158,     224,     244,      98,     166,     120, 
                        26,    123,     250,     177,      64,      84,     109,     186, 
                       129,    153,      74,      34,     203,     116,      80,       8, 
                       136,    234,      46,     236,     219,     104,     194,     138, 
                        56,     40,     134,     238,     184,     191,      22,      32, 
                       163,    227,      93,     106,      19,     207,     208,     221, 
                       173,    145,     168,     140,     215,     240,     211,     196, 
                         6,     87,     102,     155,      90,     181,      43,     131, 
                        48,     67,      13,      36,     231,      31,      59,      76, 
                        54,    189,     232,     118,     159,     254,     225,     205, 
                       245,     96,      99,      10,     167,     114,     121,      82, 
                        27,    126,     124,     125,     251,     127,     178,      28, 
                        65,     29,      85,     179,     110,     112,     187,     252, 
                       130,    180,     154,      86,      75,      30,      35,      66, 
                       204,    253,     117,     188,      81,     113,       9,     111, 
                       137,    119,     235,     233,      47,     190,     237,      55, 
                       220,    206,     105,     226,     195,     255,     139,     144, 
                        57,     11,      41,     100,     135,      97,     239,     246, 
                       185,     83,     176,     122,      23,     115,      33,     152, 
                       164,    156,     228,     103,      94,      72,     107,      -1, 
                        20,    132,     192,      44,     209,     182,     222,      91, 
                       174,     37,     146,      14,     169,      68,     141,      49, 
                       200,     77,     241,      60,     212,      16,     197,     216 }; // this gives the bit to flip
        /// <summary>
        /// Indexed by the nonzero result of folding a column. Entries range over the 128 bits of a
        /// 16-byte column, and -1 marks values with no single-bit repair.
        /// </summary>
        public int[] iColumnSyndromes = new int[4 * 64] {
                        -1,     -1,      -1,      19,      -1,      -1,      20,      47, 
                        -1,     -1,      -1,      14,      21,      -1,      32,      42, 
                        -1,     -1,      -1,     114,      -1,      -1,      15,      73, 
                        22,     89,      -1,      70,      33,      -1,      43,      85, 
                        -1,     -1,      -1,     101,      -1,      29,     115,      37, 
                        -1,    121,      -1,      -1,       0,      -1,      74,      -1, 
                        23,     -1,      90,      65,      -1,       5,      71,      -1, 
                        34,     -1,      -1,      95,      44,      55,      86,      82, 
                        -1,     -1,      -1,      -1,      -1,      -1,     102,      -1, 
                        -1,    119,      30,      96,     116,      -1,      38,      -1, 
                        -1,     -1,     122,      49,      -1,      -1,      -1,      58, 
                         1,     25,      -1,      -1,      75,      -1,      -1,      -1, 
                         8,    106,      -1,     108,      91,      -1,      66,      10, 
                        -1,     -1,       6,     110,      56,      63,      -1,      -1, 
                        35,     99,      -1,      -1,      -1,      79,      80,      93, 
                        45,     17,      40,      12,      87,     112,      83,      68, 
                        -1,     -1,      -1,      27,      -1,      53,      -1,       3, 
                        -1,     -1,      -1,      -1,     103,      -1,      -1,      -1, 
                        -1,     61,     104,      -1,      31,     126,      97,      77, 
                       117,     -1,      -1,      -1,      39,      -1,      -1,      -1, 
                        -1,     -1,      -1,      -1,     123,      -1,      50,      -1, 
                        -1,     -1,      -1,      51,      -1,      -1,      59,     124, 
                         2,     52,      26,      -1,      -1,      -1,      -1,      -1, 
                        76,    125,      -1,      60,      -1,      -1,      -1,      -1, 
                         9,     -1,     107,     105,      -1,      62,     109,      -1, 
                        92,     78,      -1,      98,      67,     127,      11,      16, 
                        -1,     -1,      -1,      -1,       7,      -1,     111,     118, 
                        57,     -1,      48,      -1,      -1,      -1,      -1,      24, 
                        36,     28,     100,      -1,      -1,      -1,      -1,     120, 
                        -1,      4,      64,      -1,      81,      54,      94,      -1, 
                        46,     -1,      18,      -1,      41,      -1,      13,      -1, 
                        72,     -1,     113,      -1,      84,      -1,      69,      88 }; // this gives the bit to flip
        /// <summary>
        /// One parsed 32-byte log record as filled by extractEventFromBlock. fValid combines the
        /// check-byte result with a valid timestamp, and bPayload always holds 16 bytes.
        /// </summary>
        public struct Event
        {
            public bool fValid;
            public Type eventType;
            public uint dwEventId;
            public ushort wSerialNum;
            public string prefix;
            public DateTime dtTimestamp;
            public byte[] bPayload;
            /// <summary>
            /// Values match byte 0 of a record. createDataFileFromLog acts only on
            /// EVENT_APP_JOB_START, EVENT_DATA_PRESTEMP and EVENT_DATA_VIBRATION, and ignores every
            /// other type.
            /// </summary>
            public enum Type
            {
                EVENT_STATUS_HEALTHCHECK = 0x10,
                EVENT_STATUS_HARDWARE_FAIL = 0x1f,
                EVENT_APP_JOB_START = 0x20,
                EVENT_APP_PARAM_CHANGED = 0x21,
                EVENT_APP_EXPORT_LOGS = 0x22,
                EVENT_DATA_PRESTEMP = 0x31,
                EVENT_DATA_VIBRATION = 0x32,
                EVENT_DEVICE_RESET = 0x00,
                EVENT_DEVICE_CONNECTED = 0x1,
                EVENT_DEVICE_REMOVED = 0x02,
                EVENT_DEVICE_COMPONENT_FAIL = 0x81,
                EVENT_DEVICE_TIME_CHANGE = 0x03,
                EVENT_DEBUG_GENERIC = 0x70,
                EVENT_CONTINUATION = 0xf0,
                EVENT_EMPTY = 0xff
            };
        };
    }
}
