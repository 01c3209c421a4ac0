using System;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Collections.Generic;
using System.Windows.Forms;
 
namespace Talrafen
{
	/// <summary>
	/// Description of RecorderInterface.
	/// </summary>
    public partial class genericRecorder
    {
        #region /********************FIELDS|MEMBER OBJECTS|STRUCTS********************/
        /// <summary>
        /// Auto-Incrementing Struct Focused for Multi-Download with Job Access some useful details for MATLAB CSV File Output.
        /// Data of each lastJob is assessed within the subroutine and is returned as a lastJobStruct item in lastJobListOut.
        ///    1) endPage - The Page Number at the end of the current job, used to calculate jobSequenceStart.
        ///    2) endTime - The time stamp at the end of the current job, used to calculate startTime.
        /// </summary>
        protected struct lastJobStruct
        {
            public int endPage;
            public DateTime endTime;
            public lastJobStruct(int endPage, DateTime endTime)
            {
                this.endPage = endPage;
                this.endTime = endTime;
            }
        }
        // ***********PUBLIC OBJECTS*************
        //Child Helper Classes.
        protected commonUtils myCommonUtils;
        protected typeConversion myTypeConversion;
        protected checksum myChecksum;
        //Recorder Command Classes.
        private recorderCommunicationCommands_General myRecorderCommand;
        //Serial Port.
        protected SerialPort mainSerialPort;
        //***********PUBLIC VARIABLES************
        //Device Information.
        protected uint deviceID;
        protected uint modelNumber_int;
        protected string modelNumber;
        protected int firmwareDateEncoding;
        protected DateTime firmwareDate;
        protected uint deviceSerialNumber_int;
        protected string deviceSerialNumber_string;
        protected string prefix;
        protected string deviceName;
        //Global Record List.
        protected int firstBlock;
        protected int lastBlock;
        protected int firstPage;
        protected int lastPage;
        protected int pagesInABlock;
        protected int linesInAPage;
        protected int linesInAPageActual;
        protected double downloadWaitTime;
        //RecorderDevice independent properties that will populate once a device is connected.
        protected int blockSizeBytes;
        protected int pageSizeBytes;
        //Other.
        protected string recorderStandardLongDateFormat;
        protected bool downloadReady;
        //***********PRIVATE VARIABLES***********
        /// <summary>
        /// Global buffer dynamically sized and reassigned with valid
        /// read message responses upon successful COM data reception.
        /// </summary>
        protected byte[] globalRecBuffer;
        //Used as the lockThis lock object mutual exclusive access to the _sendData() function.
        private object lockThis = new object();
        //Current Communication port.
        private int mainComPortNumber = 1;
        //Communication status flag set by the serial port receive handler.
        protected bool comPortReceiveBusy = false;
        //Flag that is set by the Receive Subroutine (void processStandardResponse(byte[] inArray)) and waited on by the thread that sent the request.
        protected bool recState = false;
        //Data Buffers for Handling and Interpreting Com Port Communication.
        protected List<byte> globalTempList = new List<byte>();
        protected bool ackState = false;
        protected bool standardMessageResponse = false;
        protected bool readMessageResponse = false;
        protected bool acknowledgeOnlyResponse = false;
        protected int packetLength = 0;
        //Response Values and Retries.
        protected int maxMessageRetries;
        protected double responseWaitTime;
        protected int responseState;
        // Communications Baud Rate in bps.
        // The "Use Last Connected" Baud Rate is a non-zero value that bypasses testing
        // the connection by sending an isConnected command at each baud rate.
        // This Baud Rate is initialized to "Auto-Detect", but is updated upon successful
        // completion of the device IdentifyConnectedDevice() function.
        // Calling the Connect() function automatically finds out the connected Device ID
        // and populates the appropriate values throughout the object.
        protected int communicationBaudRate;
        // Different Baud Rates Supported by the MemoryModule and TalrafenPro devices.
        // This Baud Rate is initialized to "Auto-Detect", but is updated upon successful
        // completion of the device IdentifyConnectedDevice() function.
        // Calling the Connect() function automatically finds out the connected Device ID
        // and populates the appropriate values throughout the object.
        protected int[] communicationBaudRates;
        #endregion
        #region /***********************VARIABLES*************************/
        //***********PUBLIC VARIABLES************
        //Device Settings.
        protected recorderSettings deviceSettings;
        // Job Tree to store and access all job data in memory.
        public jobTree myJobTree;
        // List of first page with data for each job in device memory.
        protected List<int> jobStartLookupList;
        // List of bad blocks in the device memory.
        protected List<int> badBlockTable;
        #endregion
        #region /**********************CONSTRUCTORS***********************/
        /// <summary>
        /// The callbacks are the class's only link to the UI, and each is null-checked before use.
        /// setDebugText is also called from processStandardResponse on the serial port's thread, so
        /// the debug callback must marshal to the UI thread itself.
        /// </summary>
        public genericRecorder(
            Action<string> serialPortMessageCallBack,
            Action<string, int> messageBoxShowCallBack,
            Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
            Action<string, int, int> updateToolStripCallBack,
            Action<jobTreeNode, bool> updateJobDataGridCallBack,
            int maxMessageRetries,
            double responseWaitTime)
        {   
            //Initialize Member Objects.
            myCommonUtils = new commonUtils();
            myTypeConversion = new typeConversion();
            myChecksum = new checksum();
            myRecorderCommand = new recorderCommunicationCommands_General();

            //Set Delegate References to the Delegate Call Back Function in Main Form.
            this.SerialPortMessageCallBack += new SerialPortMessageCallBackEventHandler(serialPortMessageCallBack);
            this.MessageBoxShowCallBack += new MessageBoxShowCallBackEventHandler(messageBoxShowCallBack);
            this.UpdateToolStripCallBack += new UpdateToolStripCallBackEventHandler(updateToolStripCallBack);
            this.MessageBoxShow_PromptResponseCallBack += new MessageBoxShow_PromptResponseCallBackEventHandler(messageBoxShow_PromptResponseCallBack);
            this.UpdateJobDataGridCallBack += new UpdateJobDataGridEventHandler(updateJobDataGridCallBack);
            
            //Initialize global values.
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            
            //Create the jobTree binary search tree.
            myJobTree = new jobTree();
            jobStartLookupList = new List<int>();
            badBlockTable = new List<int>();

            //Device Settings.
            deviceSettings = new recorderSettings();
            
            //Zero out the RecorderDevice INdependent Properties that will populate once a device is connected.
            blockSizeBytes = 0;
            pageSizeBytes = 0;

            recorderStandardLongDateFormat = "yyyy/MM/dd HH:mm:ss";

            //Initialize Serial Port Settings.
            this.communicationBaudRates = new int[] { 230400, 921600 };
            // 1 is the auto-detect marker checked in _sendData, not a real rate. _sendData sets a
            // rate from communicationBaudRates before the first write.
            this.communicationBaudRate = 1;
            this.mainSerialPort = new SerialPort();
            this.mainSerialPort.BaudRate = this.communicationBaudRate;
            this.mainSerialPort.DataBits = 8;
            try { this.mainSerialPort.DiscardNull = false; } catch (NotImplementedException) { }
            this.mainSerialPort.Handshake = Handshake.None;
            this.mainSerialPort.Parity = Parity.None;
            try { this.mainSerialPort.ParityReplace = (Byte)63; } catch (NotImplementedException) { } //Question Mark.
            this.mainSerialPort.ReadBufferSize = 800000;
            // Reads never time out; the reply timeout is the polling loop in _sendData.
            this.mainSerialPort.ReadTimeout = -1;// no timeout, we'll use our own timeout
            // The handler fires as soon as one byte is buffered; framing is left to
            // processStandardResponse.
            try { this.mainSerialPort.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
            this.mainSerialPort.RtsEnable = false;
            this.mainSerialPort.StopBits = StopBits.One;
            this.mainSerialPort.WriteBufferSize = 2048;
            this.mainSerialPort.WriteTimeout = -1;//if we've given permission to write, 
            this.mainSerialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(_mainSerialPort_DataReceived);

            //Initialize class variables.
            deviceID = 0;
            modelNumber_int = 0;
            modelNumber = "";
            firmwareDateEncoding = 0;
            // With an encoding of 0, this is the OLE Automation base date, which stands until the
            // version information is read.
            firmwareDate = DateTime.FromOADate(firmwareDateEncoding);
            deviceSerialNumber_int = 0;
            deviceSerialNumber_string = "";
			prefix = "XX";
			deviceName = Talrafen.Device_Classes.deviceLanguageResource.str_UnknownDeviceID;
            downloadReady = false;
            firstBlock = 0; //Default of no Jobs
            lastBlock = 0; //Default of no Jobs
            firstPage = 0;
            lastPage = 0;
            pagesInABlock = 0;
            linesInAPage = 0;
            linesInAPageActual = 0;
            downloadWaitTime = 0;
        }
        #endregion
        #region /***************SERIAL PORT SUBROUTINES AND THREADS***************/
        // Sets the state of the variable recState when it is received
        protected virtual void _mainSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // DataReceived runs on a thread-pool thread, not the UI thread. This flag lets
            // closeComPort wait until the handler has finished with the port.
            comPortReceiveBusy = true; //Guard against stop and close.
            //can't trust the baud rate so
            byte[] msg;
            try
            {
                //Do processing of packet here
                msg = new byte[mainSerialPort.BytesToRead];
                // BytesToRead is read twice. If more bytes arrive in between, the count passed to
                // Read is larger than msg.Length, and Read throws the ArgumentException handled
                // below.
                mainSerialPort.Read(msg, 0, mainSerialPort.BytesToRead);
                processStandardResponse(msg);
            }
            catch (ArgumentException)
            {
                // Pause briefly and attempt one more read. If that also fails, recState is cleared
                // so the sender sees no reply.
                myCommonUtils.timeOutTicks(100);

                try
                {
                    //Let's give it one retry and see what happens
                    msg = new byte[mainSerialPort.BytesToRead];
                    mainSerialPort.Read(msg, 0, mainSerialPort.BytesToRead);
                    processStandardResponse(msg);

                }
                catch
                {
                    recState = false;
                }
            }
            catch (InvalidOperationException)
            {
                recState = false;
            }

            comPortReceiveBusy = false; //Guard against stop and close.
        }
        protected virtual void processStandardResponse(byte[] msg)
        {
            // Bytes arrive in arbitrary chunks, so frames are rebuilt one byte at a time in
            // globalTempList, which persists across DataReceived calls. After a send, the first
            // complete frame is treated as the acknowledge (while ackState is false) and the next
            // one as the response.
            for (int i = 0; i < msg.Length; i++)
            {
                globalTempList.Add(msg[i]);
                if (!ackState)
                {
                    // Every frame must begin with 0x37. A list whose first byte is anything else
                    // is dropped, so stray bytes are skipped one at a time until a 0x37 arrives.
                    if (globalTempList[0] != 0x37)
                    {
                        globalTempList.Clear();
                    }
                    else
                    {
                        if ((globalTempList.Count > 3))
                        {
                            // Byte 3 counts the bytes that follow the four header bytes, so a
                            // value of 5 there means a 9-byte frame. The Count > 3 test above
                            // guarantees index 3 exists before it is read.
                            if ((globalTempList.Count >= (Convert.ToInt16(globalTempList[3]) + 4)))
                            {
                                setDebugText("Full Acknowledge");

                                // The checksum is checked over exactly the declared frame length.
                                byte[] tempArr = new byte[Convert.ToInt16(globalTempList[3]) + 4];
                                for (int j = 0; j < (Convert.ToInt16(globalTempList[3]) + 4); j++)
                                {
                                    tempArr[j] = globalTempList[j];
                                }

                                if (myChecksum.checkXOR(tempArr))
                                {
                                    ackState = true;
                                    setDebugText("Good Acknowledge Checksum");
                                    // Clearing here makes the next byte the first byte of the
                                    // response frame.
                                    globalTempList.Clear();
                                }
                                else
                                {
                                    setDebugText("Bad Acknowledge Checksum");
                                    recState = false;
                                    // A bad acknowledge stops processing this chunk and discards
                                    // its remaining bytes. recState stays false, so the wait loop
                                    // in _sendData times out and the retry path runs.
                                    break;
                                }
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
                    else
                    {
                        if (globalTempList.Count > 3)
                        {
                            // Here the count must equal the frame length exactly, so this branch
                            // runs once, on the byte that completes the response frame.
                            if (globalTempList.Count == (Convert.ToInt16(globalTempList[3]) + 4))
                            {
                                setDebugText("Full Response");
                                byte[] tempArr = new byte[Convert.ToInt16(globalTempList[3]) + 4];
                                for (int j = 0; j < (Convert.ToInt16(globalTempList[3]) + 4); j++)
                                {
                                    tempArr[j] = globalTempList[j];
                                }

                                if (myChecksum.checkXOR(tempArr))
                                {
                                    setDebugText("Good Response Checksum");
                                    // The sending thread reads globalRecBuffer as soon as recState
                                    // turns true, so the buffer must be assigned before the flag
                                    // is set.
                                    globalRecBuffer = (byte[])tempArr;
                                    setDebugText("Processed Reply: " + 
                                        myTypeConversion.ByteArrayToHexString(globalRecBuffer, " "));
                                    recState = true;
                                }
                                else
                                {
                                    setDebugText("Bad Response Checksum");
                                    recState = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        protected bool openComPort(int comPortNumber, bool suppressErrorMessages)
        {
            bool returnVal = false;

            try
            {
                // PortName cannot be changed while the port is open. Doing so throws
                // InvalidOperationException, which lands in the in-use branch below.
                mainSerialPort.PortName = "COM" + Convert.ToString(comPortNumber);
                mainSerialPort.Open();
                if (mainSerialPort.IsOpen)
                {
                    // Stale input and any half-built frame in globalTempList are dropped so the
                    // next reply is parsed from its first byte.
                    mainSerialPort.DiscardInBuffer();
                    mainSerialPort.DiscardOutBuffer();
                    globalTempList.Clear();
                    mainComPortNumber = comPortNumber;
                    returnVal = true;
                }
            }
            //If there are no COM Ports Available.
            catch (IOException)
            {
                returnVal = false;
                setDebugText(mainSerialPort.PortName + " " + Talrafen.Device_Classes.deviceLanguageResource.str_isUnavailable);
                if (!suppressErrorMessages)
                {
                    setMessageBoxMessageText(mainSerialPort.PortName + " " + 
						Talrafen.Device_Classes.deviceLanguageResource.str_isUnavailable, 0);
                }
            }
            //If COM Port is Already Open by Another Application.
            catch (InvalidOperationException)
            {
                // SerialPort.Open throws this when this instance already has its port open.
                returnVal = false;
                setDebugText(mainSerialPort.PortName + " " + 
					Talrafen.Device_Classes.deviceLanguageResource.str_isInUse);

                if (!suppressErrorMessages)
                {
                    setMessageBoxMessageText(
                        mainSerialPort.PortName + " " + Talrafen.Device_Classes.deviceLanguageResource.str_isInUse,
                        0);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Access is denied, including when another process holds the port open.
                returnVal = false;
                setDebugText(mainSerialPort.PortName + " " + 
					Talrafen.Device_Classes.deviceLanguageResource.str_isInUse);

                if (!suppressErrorMessages)
                {
                    setMessageBoxMessageText(
                        mainSerialPort.PortName + " " + Talrafen.Device_Classes.deviceLanguageResource.str_isInUse,
                        0);
                }
            }
            return returnVal;
        }
        protected void closeComPort()
        {
            if (mainSerialPort.IsOpen)
            {
                // Closing while the receive handler is still reading would make its Read throw.
                // DoEvents keeps the UI responsive during the wait.
                while (comPortReceiveBusy)
                {
                    Application.DoEvents();
                }
                mainSerialPort.DiscardInBuffer();
                mainSerialPort.DiscardOutBuffer();
                mainSerialPort.Close();
                myCommonUtils.timeOutTicks(100);
            }
        }
        /// <summary>
        /// Sends one packet and waits for a checksummed reply. With channelOpen false, the port is
        /// closed, reopened and closed again around the send; with true, the caller owns the open
        /// port. Returns true only if a response frame arrived within waitTime on some attempt.
        /// Retries recurse one level per retry, up to retryMax. Every call ends with a short fixed
        /// pause so back-to-back commands are spaced out. Exceptions inside are swallowed and
        /// reported as false.
        /// </summary>
        protected bool _sendData(int comPortNumber, byte[] sendPacket, string cmd, double waitTime, int retry, int retryMax, bool channelOpen)
        {
            long responseTimeSeconds = 0;
            long tickStart;
            bool done = false;

            // Monitor locks are re-entrant, so the recursive retry call below re-enters this lock
            // on the same thread without deadlocking.
            lock (this.lockThis)//added 2017-07-06 in an attempt to prevent simultaneous calls to this function via async delegeates.
            {
                // Receive state is reset before each send so a flag left over from the previous
                // command cannot end this wait early.
                recState = false;
                ackState = false;
                responseState = 0;
                globalTempList.Clear();

                try
                {
                    if (channelOpen == false)
                    {
                        try
                        {
                            mainSerialPort.Close();
                            openComPort(comPortNumber, true);
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }

                    if (mainSerialPort.IsOpen == true)
                    {
                        mainSerialPort.DiscardOutBuffer();
                        mainSerialPort.DiscardInBuffer();
                        
                        // communicationBaudRate == 1 is the auto-detect marker. While it is set,
                        // the packet is tried at each rate in communicationBaudRates in order.
                        // Once a rate has been latched, only that rate is used.
                        for (int i = 0; i < communicationBaudRates.Length; i++)
                        {
                            //If the communicationBaudRate variable is not the Auto-Detect value, then that is the Baud Rate we last successfully communicated at.
                            //       Therefore, there's no need to repeatedly step through with the for loop.
                            //If the communicationBaudRate is the Auto-Detect value, then that means we are trying to Auto-Detect the Baud Rate.
                            //       We should have it configured to start low and walk up each baud rate, gaining compliancy over anticipated interconnecting cable lengths.
                            if (communicationBaudRate != 1)
                            {
                                mainSerialPort.BaudRate = communicationBaudRate;
                                // Forces the loop to end after this single pass at the known rate.
                                i = communicationBaudRates.Length;
                            }
                            else
                            {
                                setDebugText("Trying Baud Rate: " + Convert.ToString(communicationBaudRates[i]));
                                mainSerialPort.BaudRate = communicationBaudRates[i];
                            }
                            mainSerialPort.Write(sendPacket, 0, sendPacket.Length);

                            setDebugText(cmd);
                            setDebugText("MESSAGE OUT:");
                            setDebugText(myTypeConversion.ByteArrayToHexString(sendPacket, " "));
                            setDebugText("RESPONSE:");

                            tickStart = DateTime.Now.Ticks;
                            do
                            {
                                Application.DoEvents();
                                if (mainSerialPort.BytesToRead > 0) { _mainSerialPort_DataReceived(mainSerialPort, null); }
                                // Ticks are 100 ns, so dividing by 10,000,000 gives whole seconds,
                                // truncated. The loop exits once that whole number exceeds
                                // waitTime. A waitTime of 0 or 0.5 therefore waits about 1 s, and
                                // 1 or 1.5 waits about 2 s.
                                responseTimeSeconds = (DateTime.Now.Ticks - tickStart) / 10000000;
                            } while ((recState == false) && (responseTimeSeconds <= waitTime));

                            if (recState == true)
                            {
                                retry = 0;
                                done = recState;
                                // The first rate that gets a reply is latched here, so later calls
                                // skip detection.
                                if (communicationBaudRate == 1)
                                {
                                    communicationBaudRate = communicationBaudRates[i];
                                    setDebugText("Baud Rate Set: " + Convert.ToString(communicationBaudRate));
                                }
                                setDebugText("[Good Response]");
                                setDebugText("");
                                myCommonUtils.timeOutTicks(1000);
                                break;
                            }
                            else
                            {
                                setDebugText("[No Response]");
                                setDebugText("");
                            }
                        }

                        if (recState == false)
                        {
                            // retry is passed down, so it counts attempts across the recursion.
                            // With retryMax 3 and auto-detect active, there can be 4 passes of 2
                            // rates each, so up to 8 writes.
                            if (retry < retryMax)
                            {
                                myCommonUtils.timeOutSeconds(.5);
                                retry++;

                                if (channelOpen == false)
                                {
                                    // The recursive call closes and reopens the port itself when
                                    // channelOpen is false.
                                    mainSerialPort.Close();
                                }
                                if (_sendData(comPortNumber, sendPacket, "Retry: " + retry.ToString() + " ", waitTime, retry, retryMax, channelOpen))
                                {
                                    done = true;
                                }
                            }
                        }

                        if (channelOpen == false)
                        {
                            mainSerialPort.Close();
                        }

                    }
                    else
                    {
                        setDebugText("COM" + Convert.ToString(comPortNumber) + " is closed.");
                    }
                }
                catch
                {
                }
            }//added 2017-07-06 for mutual exclusive serial port communication.

            //Required for reliable communciation os back to back commands across the COM Port.
            myCommonUtils.timeOutTicks(200);

            return done;
        }
        /// <summary>
        /// Gets a list of every COM Port in Device Manager with it's friendly name.
        /// </summary>
        /// <returns></returns>
        public List<string> getFriendlyNameList()
        {
            List<string> friendlyNameList = new List<string>();
            // Only devices without a Device Manager error are queried. COM ports are recognised by
            // "(COM" in the name, e.g. "USB Serial Port (COM3)".
            ManagementObjectSearcher SerialComms = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE ConfigManagerErrorCode = 0");

            try
            {
                string tempString;
                foreach (ManagementObject SerialPort in SerialComms.Get())
                {
                    // A device with no Name reads as an empty name and is skipped.
                    tempString = Convert.ToString(SerialPort.GetPropertyValue("Name"));
                    if (tempString.Contains("(COM"))
                    {
                        friendlyNameList.Add(tempString);
                    }
                }
                SerialComms.Dispose();
                friendlyNameList.Sort();
            }
            catch (NullReferenceException)
            {
                return friendlyNameList;
            }

            return friendlyNameList;
        }
        /// <summary>
        /// The top level connect function. To be overridden by each device class.
        /// </summary>
        /// <param name="comPortNumber"></param>
        /// <returns>A bool True/False Success Or Failure</returns>
        public virtual bool connect(int comPortNumber)
        {
            return false;
        }
        #endregion
        #region /*************GENERIC INTERFACE SUBROUTINES AND THREADS**************/
        /// <summary>
        /// Autodetects the COM port of the connected device by iterating through COM ports with known friendly USB names that the
        /// devices reports in USB Device Manager. Iterates through every valid Baud Rate supported by the Talrafen Instrument in an
        /// attempt to connect to the instrument, until a valid response is offered. This function can be optionally called by the
        /// user from the coommand line or GUI as an alternative to in addition to the connect() function. It should be noted that
        /// identifyConnectedDevice() does not populate the structure with job information; for that, use getAllJobDetails().
        /// </summary>
        /// <param name="autoDetectComPort"></param>
        /// <param name="comPortNumber"></param>
        /// <returns></returns>
        public virtual bool identifyConnectedDevice(bool autoDetectComPort, ref int comPortNumber, ref int baudRate)
        {
            bool returnVal = false;

            //Autodetect the device COM Port.
            if (autoDetectComPort)
            {
                updateToolStrip(Talrafen.Device_Classes.deviceLanguageResource.str_SearchingForDevice, 0, 0);

                //Stores all the COM Port in Device Manager with their friendly names.
                List<string> friendlyNameList = getFriendlyNameList();

                //Iterates through all friendly COM Port names.
                //If a valid TalrafenPro or MemoryModule device is found, the COM port and communication speed are stored.
                string friendlyName = "";
                // Ports are tried in sorted name order, and the first that answers the version
                // request wins.
                for (int i = 0; i < friendlyNameList.Count; i++)
                {
                    friendlyName = friendlyNameList[i];
                    // Names are lowercased before matching, so the resource strings can only match
                    // in lowercase form.
                    if (friendlyName.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceName) ||
                        friendlyName.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceNameAlternate) ||
                        friendlyName.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceNameGeneric))
                    {
                        comPortNumber = myCommonUtils.parseComPortNumber(friendlyName);
                        //Opens the COM Port.
                        if (comPortNumber > 0 && comPortNumber < 257)
                        {
                            setDebugText("Located Device: " + friendlyName);
                            setDebugText("Com Port: " + Convert.ToString(comPortNumber));
                            // Writes straight into the deviceID, modelNumber_int and
                            // firmwareDateEncoding fields. channelOpen false makes _sendData open
                            // and close the port itself.
                            returnVal = _getVersionInformation(comPortNumber, ref deviceID, ref modelNumber_int, ref firmwareDateEncoding, false);
                            //If the device is successfully interrogated, the COM and Baud Rate are returned via the reference.
                            //Subsequent job download and other commands will be handled elsewhere by the getAlljobs(COM, Baud) commands.
                            if (returnVal == true)
                            {
                                // communicationBaudRate holds the rate latched by _sendData, which
                                // the caller can reuse.
                                baudRate = communicationBaudRate;
                                break;
                                
                            }
                        }
                        else
                        {
                            return returnVal;
                        }
                    }
                }

                if (!returnVal)
                {
                    setDebugText("Cannot Locate Device");
                }
            }

            //It has been previously established that a valid device COM Port is configured.
            else
            {
                if (_getVersionInformation(comPortNumber, ref deviceID, ref modelNumber_int, ref firmwareDateEncoding, false) == true)
                {
                    returnVal = true;
                    baudRate = communicationBaudRate;
                }
            }
            return returnVal;
        }
        /// <summary>
        /// Returns true whenever the version request is answered, even on a mismatch. Whether the
        /// device matches is reported only through validated, so callers must test both.
        /// </summary>
        protected virtual bool _validateDevice(int comPortNumber, 
            ref bool validated,
            uint deviceID,
			uint model,
			int firmwareDateEncoding,
		    bool channelOpen)
        {   
			bool returnVal = false;
            uint tmpDeviceID = 0;
            uint tmpModel = 0;
            int tmpFirmwareDateEncoding = 0;

            validated = false;

            setDebugText("Verifying Device");

            if (_getVersionInformation(comPortNumber, ref tmpDeviceID, ref tmpModel, ref tmpFirmwareDateEncoding, channelOpen))
            {
                if ((deviceID == tmpDeviceID) && (model == tmpModel) &&
                    (firmwareDateEncoding == tmpFirmwareDateEncoding))
                {
                    setDebugText("Device Verification Success");
                    validated = true;
                }
                else //method/-param mismatch
                {
                    setDebugText("Device Verification Failed");
                    setDebugText("Expected Device ID: " + Convert.ToString(deviceID));
                    setDebugText("Actual Device ID: " + Convert.ToString(tmpDeviceID));
                    setDebugText("Expected Model: " + Convert.ToString(model));
                    setDebugText("Actual Model: " + Convert.ToString(tmpModel));
                    setDebugText("Expected Firmware Date: " + 
                        DateTime.FromOADate(firmwareDateEncoding).ToString(
                            Talrafen.Device_Classes.deviceResource.standardOutputDateFormat));
                    setDebugText("Actual Firmware Date: " +
                        DateTime.FromOADate(tmpFirmwareDateEncoding).ToString(
                            Talrafen.Device_Classes.deviceResource.standardOutputDateFormat));
                    
					setMessageBoxMessageText(
						Talrafen.Device_Classes.deviceLanguageResource.str_deviceInfoDoesNotMatch + 
						Convert.ToChar(13) + Convert.ToChar(13) + 
						Talrafen.Device_Classes.deviceLanguageResource.str_OperationCannotComplete, 0);

                }

				// Reached on both match and mismatch.
				returnVal = true;
            }
                
            setDebugText("");
				
			return returnVal;
        }
        protected virtual bool _getVersionInformation(int comPortNumber, ref uint deviceID, ref uint model, ref int firmwareDateEncoding, bool channelOpen)
        {
            //Set all the message parameters.
			bool returnVal = false;
            byte[] tempArr = null;
            tempArr = myRecorderCommand.versionInformation(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse, ref packetLength);

            if (_sendData(comPortNumber, tempArr, "Read Version Information", responseWaitTime, 0, maxMessageRetries, channelOpen) == true)
            {
                // Reply layout: byte 4 is the device ID and byte 5 the model. Bytes 6 and 7 form a
                // big-endian 16-bit firmware date, e.g. 0x01 and 0x02 give 258. FromOADate reads
                // this as a day count after the OLE Automation base date.
                deviceID = (uint)globalRecBuffer[4];
                model = (uint)globalRecBuffer[5];
                firmwareDateEncoding = ((Convert.ToInt32(globalRecBuffer[6]) * 256) + Convert.ToInt32(globalRecBuffer[7]));
                
                setDebugText("Device ID: " + Convert.ToString(deviceID));
                setDebugText("Model Number: " + Convert.ToString(model));
                setDebugText("Firmware Date: " +
                    DateTime.FromOADate(firmwareDateEncoding).ToString(
                        Talrafen.Device_Classes.deviceResource.standardOutputDateFormat));
                setDebugText("");
                
				returnVal = true;
            }
            return returnVal;
        }
		protected virtual bool _getDeviceInformation(int comPortNumber, bool channelOpen)
		{
			return false;
		}
        //Subroutine that reads all of the memory moduleSettings settings in an array of bytes.
        protected virtual bool _readDeviceSettings(int comPortNumber, bool channelOpen)
        {
            return false;
        }
        protected virtual bool _readBadBlockTable(int comPortNumber, bool channelOpen)
        {
            return false;
        }
        protected virtual bool _findAllJobs(int comPortNumber, bool channelOpen)
        {
            return false;
        }
        /// <summary>
        /// Gets the details of a requested job and stores them in the function-accessible job element
        /// funct/jobTreeNode.cs function.
        /// </summary>
        /// <param name="comPortNumber"></param>
        /// <param name="myJobTreeNode"></param>
        /// <returns></returns>
        protected virtual bool _getJobDetails(int comPortNumber, ref jobTreeNode myJobTreeNode, bool channelOpen)
        {
            return false;
        }
        /// <summary>
        /// The public operations share one pattern. Open the port, then confirm the device still
        /// reports the ID, model and firmware date stored at identification. Run the protected
        /// variant with channelOpen true so it does not reopen the port, then close. An unanswered
        /// check or a mismatch returns false without running the operation.
        /// </summary>
        public bool getJobDetails(int comPortNumber, ref jobTreeNode myJobTreeNode)
        {
            bool returnVal = false;
            bool deviceValidated = false;

            if (openComPort(comPortNumber, false) == true)
            {
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        returnVal = _getJobDetails(comPortNumber, ref myJobTreeNode, true);
                    }
                }
                closeComPort();
            }
            return returnVal;
        }

        /// <summary>
        /// Performs an in-order traversal and searching of each job's sequenceJobNumber.
        /// </summary>
        /// <param name="comPortNumber"></param>
        /// <param name="jobNode"></param>
        /// <param name="channelOpen"></param>
        /// <returns></returns>
        protected bool _getAllJobDetails(int comPortNumber, jobTreeNode jobNode, bool channelOpen)
        {
            bool returnVal = false;
            bool deviceValidated = false;

            //If the COM Port is already open, this bool prevents re-opening or closing down the COM Port when the notifyIcon in tray is performing the job list download.
            //If the COM Port is not already open, this function opens and closes the COM Port.
            if (channelOpen)
            {
                returnVal = true;
            }
            else
            {
                returnVal = openComPort(comPortNumber, false);
            }

            if (returnVal)
            {
                try
                {
                    // In-order walk: left subtree, this node, then right subtree, so the grid is
                    // filled in tree order. Recursive calls pass channelOpen true, so only the
                    // outermost call opens and closes the port. A null node, or downloadReady
                    // false, counts as success.
                    if ((jobNode != null) && downloadReady)
                    {
                        deviceValidated = _getAllJobDetails(comPortNumber, jobNode.left, true);
                        deviceValidated &= _getJobDetails(comPortNumber, ref jobNode, true);
                        updateJobDataGrid(jobNode, true);
                        deviceValidated &= _getAllJobDetails(comPortNumber, jobNode.right, true);
                    }
                    else
                    {
                        deviceValidated = true;
                    }
                }
                catch
                {
                }

                if (!channelOpen)
                {
                    closeComPort();
                }
            }

            return deviceValidated;
        }
        /// <summary>
        /// Downloads and populates the stucture list of all job details.
        /// </summary>
        /// <param name="comPortNumber"></param>
        /// <returns></returns>
        public bool getAllJobDetails(int comPortNumber)
        {
            bool returnVal = false;
            jobTreeNode jobNode = myJobTree.root; //start with the root.
            bool deviceValidated = false;

            if (openComPort(comPortNumber, false))
            {
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        returnVal = _getAllJobDetails(comPortNumber, jobNode, true);
                    }
                }
                closeComPort();
            }

            return returnVal;
        }
        protected virtual bool _downloadJob(int comPortNumber, ref jobTreeNode jobNode, bool autoSelectRow, string fileName, string softwareVersion, bool channelOpen)
        {
            return false;
        }
        public bool downloadJob(int comPortNumber, ref jobTreeNode jobNode, bool autoSelectRow, string fileName, string softwareVersion)
        {
            bool returnVal = false;
            bool deviceValidated = false;

            if (openComPort(comPortNumber, false))
            {
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        returnVal = _downloadJob(comPortNumber, ref jobNode, autoSelectRow, fileName, softwareVersion, true);
                    }
                }
                closeComPort();
            }

            return returnVal;
        }
        public bool downloadAllJobs(int comPortNumber, string folderName, string softwareVersion)
        {
            jobTreeNode jobNode = myJobTree.root; //start with the root.
            bool returnVal = false;
            bool deviceValidated = false;

            if (openComPort(comPortNumber, false))
            {
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        returnVal = _downloadAllJobs(comPortNumber, jobNode, folderName, softwareVersion, true);
                    }
                }
                closeComPort();
            }
            return returnVal;
        }
        protected bool _downloadAllJobs(int comPortNumber, jobTreeNode jobNode, string folderName, string softwareVersion, bool channelOpen)
        {
            bool returnVal = false;

            // Same in-order walk as _getAllJobDetails. With downloadReady false, nothing is
            // downloaded and true is returned.
            if ((jobNode != null) && downloadReady)
            {
                returnVal = _downloadAllJobs(comPortNumber, jobNode.left, folderName, softwareVersion, channelOpen);
                string fileName = folderName + @"\" + Talrafen.Device_Classes.deviceLanguageResource.str_Job + Convert.ToString(jobNode.sequenceJobNumber) + ".rec";

                // An existing file is never overwritten. The name gains a "(n)" suffix, where n is
                // one more than parseRedundantFilenameNumber reads from the name just tried,
                // repeating until the name is free. Names use the localized str_Job text, so they
                // differ by UI language.
                while (File.Exists(fileName))
                {
                    fileName = folderName + @"\" + Talrafen.Device_Classes.deviceLanguageResource.str_Job + Convert.ToString(jobNode.sequenceJobNumber) +
                        "(" + Convert.ToString(myCommonUtils.parseRedundantFilenameNumber(fileName) + 1) + ").rec";
                }

                returnVal &= _downloadJob(comPortNumber, ref jobNode, true, fileName, softwareVersion, channelOpen);
                updateJobDataGrid(jobNode, true);
                returnVal &= _downloadAllJobs(comPortNumber, jobNode.right, folderName, softwareVersion, channelOpen);
            }
            else
            {
                returnVal = true;
            }
            return returnVal;
        }
        public bool downloadMultipleJobs(int comPortNumber, int[] selectedJobs, string folderName, string softwareVersion)
        {
            bool returnVal = false;
            bool deviceValidated = false;
            jobTreeNode tempJobNode;
            string fileName = "";

            if (openComPort(comPortNumber, false))
            {
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        // Jobs are downloaded from the last selected to the first. Numbers not
                        // found in the tree are skipped, and the first failed download stops the
                        // rest. An empty selection, or one where no job is found, returns false.
                        for (int i = selectedJobs.Length - 1; i >= 0; i--)
                        {
                            tempJobNode = myJobTree.searchSequenceJobNumber(Convert.ToUInt32(selectedJobs[i]));

                            if ((tempJobNode != null) && downloadReady)
                            {
                                fileName = folderName + @"\" + Talrafen.Device_Classes.deviceLanguageResource.str_Job + Convert.ToString(tempJobNode.sequenceJobNumber) + ".rec";

                                while (File.Exists(fileName))
                                {
                                    fileName = folderName + @"\" + Talrafen.Device_Classes.deviceLanguageResource.str_Job + Convert.ToString(tempJobNode.sequenceJobNumber) +
                                        "(" + Convert.ToString(myCommonUtils.parseRedundantFilenameNumber(fileName) + 1) + ").rec";
                                }

                                if (_downloadJob(comPortNumber, ref tempJobNode, true, fileName, softwareVersion, true))
                                {
                                    returnVal = true;
                                }
                                else
                                {
                                    returnVal = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                closeComPort();
            }
            return returnVal;
        }
        protected virtual bool _bulkErase(int comPortNumber, bool channelOpen)
        {
            return false;
        }
        public bool bulkErase(int comPortNumber)
        {
            bool returnVal = false;
            bool deviceValidated = false;

            if (openComPort(comPortNumber, false))
            {
                // The erase is sent only when the connected device matches the identity stored
                // earlier.
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        returnVal = _bulkErase(comPortNumber, true);
                    }
                }
                closeComPort();
            }

            return returnVal;
        }
        protected virtual bool _restoreFactoryDefaults(int comPortNumber, bool channelOpen)
        {
            return false;
        }
        public bool restoreFactoryDefaults(int comPortNumber)
        {
            bool returnVal = false;
            bool deviceValidated = false;

            if (openComPort(comPortNumber, false))
            {
                // As with the erase, defaults are restored only on a device that matches the
                // stored identity.
                if (_validateDevice(comPortNumber, ref deviceValidated, deviceID, modelNumber_int, firmwareDateEncoding, true))
                {
                    if (deviceValidated)
                    {
                        returnVal = _restoreFactoryDefaults(comPortNumber, true);
                    }
                }
                closeComPort();
            }
            return returnVal;
        }
        protected virtual bool _writeJobSequenceNumber(int comPortNumber, uint jobSequenceNumber, bool channelOpen)
        {
            return false;
        }
        protected virtual bool _writeSerialNumber(int comPortNumber, uint serialNumber, bool channelOpen)
        {
            return false;
        }
        public virtual bool setupMemoryModule(int comPortNumber, uint serialNumber)
        {
            return false;
        }
        protected void _writeFileHeader(string filePath, jobTreeNode myJobTreeNode, string pressureUnit, string temperatureUnit, bool logRawValues, bool logAmpsVolts, string softwareVersion)
        {
            string header_1 = "";
            string header_2 = "";

            // A StreamWriter opened with only a path creates the file or replaces an existing one.
            using (StreamWriter jobToDownload = new StreamWriter(filePath))
            {
                jobToDownload.WriteLine(deviceName);
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialNumber + ": " + deviceSerialNumber_string);
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DeviceID + ": " + Convert.ToString(deviceID));
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Model + ": " + modelNumber);
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
                jobToDownload.WriteLine();
                // In a custom format, '/' and ':' are placeholders for the current culture's
                // separators, so written times may differ from the literal pattern recorded on
                // this line.
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DateFormat + ": " + recorderStandardLongDateFormat);
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_StartTime + ": " + myJobTreeNode.startTime.ToString(recorderStandardLongDateFormat));
                // serialNumbers must be non-null; its length is the number of tools.
                jobToDownload.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_NumberOfTools + ": " + Convert.ToString(myJobTreeNode.serialNumbers.Length));
                jobToDownload.WriteLine();
                header_1 = Talrafen.Device_Classes.deviceLanguageResource.str_Time + "\t";
                header_2 = "(" + Talrafen.Device_Classes.deviceLanguageResource.str_RealTime + ")";

                // Each tool adds two columns (pressure and temperature), two more when
                // logRawValues is set and two more when logAmpsVolts is set. header_1 repeats the
                // tool's padded serial number once per column so the two header rows line up. For
                // example, two tools with both flags give 12 data columns after the time column.
                for (int i = 0; i < myJobTreeNode.serialNumbers.Length; i++)
                {
                    header_1 += "\t\t" + myCommonUtils.padString(Convert.ToString(myJobTreeNode.serialNumbers[i]), '0', 5);
                    header_1 += "\t\t" + myCommonUtils.padString(Convert.ToString(myJobTreeNode.serialNumbers[i]), '0', 5);
                    header_2 += "\t\t" + pressureUnit + "\t\t" + temperatureUnit;
                    if (logRawValues)
                    {
                        header_1 += "\t\t" + myCommonUtils.padString(Convert.ToString(myJobTreeNode.serialNumbers[i]), '0', 5);
                        header_1 += "\t\t" + myCommonUtils.padString(Convert.ToString(myJobTreeNode.serialNumbers[i]), '0', 5);
                        header_2 += "\t\t(P_Counts)" + "\t(T_Counts)";
                    }
                    if (logAmpsVolts)
                    {
                        header_1 += "\t\t" + myCommonUtils.padString(Convert.ToString(myJobTreeNode.serialNumbers[i]), '0', 5);
                        header_1 += "\t\t" + myCommonUtils.padString(Convert.ToString(myJobTreeNode.serialNumbers[i]), '0', 5);
                        // The trailing tab after (mA) is left off for the last tool.
                        if (i < (myJobTreeNode.serialNumbers.Length - 1))
                        {
                            header_2 += "\t(V)" + "\t\t(mA)" + "\t";
                        }
                        else
                        {
                            header_2 += "\t(V)" + "\t\t(mA)";
                        }
                    }
                }
                jobToDownload.WriteLine(header_1);
                jobToDownload.WriteLine(header_2);
            }
        }
        #endregion
    }
}
