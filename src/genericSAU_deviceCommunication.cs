#region Declarations
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Timers;
using System.Diagnostics;
using System.Windows.Forms;
using Talrafen;
using Talrafen.Device_Classes;
#endregion
namespace Talrafen;

public partial class genericSAU
{
    #region Constructors and Destructors

    //Constructor
    public genericSAU(Action<string> serialPortMessageCallBack,
                      Action<string, int> messageBoxShowCallBack,
                      Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
                      Action<string, int, int> updateToolStripCallBack,
                      Action endDataLoggingCallBack,
                      int maxMessageRetries,
                      double responseWaitTime)
    {

        //Common Objects Within the Library
        myCommonUtils = new commonUtils();
        // The constructor only assigns defaults and opens no port, so identifyConnectedDevice or
        // connect must run before any register access.
        myTypeConversion = new typeConversion();
        myChecksum = new checksum();
        myModbusCommand = new modbusCommunicationCommands();
        initializationCalibrations = new calibrationObject();
        englishCanadaCultureInfo = new CultureInfo("en-CA");

        // Both embedded calibration resources are wrapped in memory streams and handed together to
        // polyCal, and the result is kept in initializationCalibrations.toolPolyCal.
        Stream voltageToPressureToolCFF = new MemoryStream(deviceResource.SROEMU_CFF);
        Stream voltageToPressureMultiTypeCFT = new MemoryStream(deviceResource.SROEMU_CFT);

        if ((voltageToPressureToolCFF != null) && (voltageToPressureMultiTypeCFT != null))
        {
            // polyCal reports through these ref flags whether defaults were used and whether the
            // input was CSV; the constructor reads neither flag afterwards.
            bool returnCalDefaultsUsed = false;
            bool isCSVFile = false;

            initializationCalibrations.toolPolyCal = new polyCal(voltageToPressureToolCFF, voltageToPressureMultiTypeCFT, ref returnCalDefaultsUsed, ref isCSVFile);
        }

        //Add All CALLBACK Events
        SerialPortMessageCallBack += new SerialPortMessageCallBackEventHandler(serialPortMessageCallBack);
        // Each caller delegate is wrapped in its matching event type, so setDebugText,
        // setMessageBoxMessageText, updateToolStrip and the prompt helper reach the caller through
        // these subscriptions.
        MessageBoxShowCallBack += new MessageBoxShowCallBackEventHandler(messageBoxShowCallBack);
        UpdateToolStripCallBack += new UpdateToolStripCallBackEventHandler(updateToolStripCallBack);
        MessageBoxShow_PromptResponseCallBack += new MessageBoxShow_PromptResponseCallBackEventHandler(messageBoxShow_PromptResponseCallBack);
        EndDataLoggingCallBack += new EndDataLoggingCallBackEventHandler(endDataLoggingCallBack);

        //Serial Port and COM Port Detection
        communicationBaudRates = new int[2] { 9600, 115200 };
        // The value 1 marks the baud rate as not yet detected. While it holds, _sendData tries
        // each entry of communicationBaudRates in turn and stores the first rate that gets a valid
        // reply. identifyConnectedDevice overwrites this value with the caller's baudRate.
        communicationBaudRate = 1;
        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        communicationLatency = 0;
        // Holds the text of the last failure; _sendData sets it to the no-response message before
        // each exchange and clears it to empty on success.
        mostRecentCommunicationFailureMessage = "";

        // The port is created closed and without a chosen PortName; openComPort assigns COMn and
        // opens it.
        mainSerialPort = new SerialPort();

        // Uses the same placeholder 1 as communicationBaudRate; _sendData assigns a real rate
        // before every write.
        mainSerialPort.BaudRate = 1;
        mainSerialPort.DataBits = 8;
        // Setters wrapped in try/catch NotImplementedException keep their defaults on a SerialPort
        // implementation that does not support them, so construction does not fail there.
        try { mainSerialPort.DiscardNull = false; } catch (NotImplementedException) { }
        mainSerialPort.Handshake = Handshake.None;
        mainSerialPort.Parity = Parity.None;
        try { mainSerialPort.ParityReplace = ((Byte)(63)); } catch (NotImplementedException) { }
        mainSerialPort.ReadBufferSize = 4096;
        // -1 is SerialPort.InfiniteTimeout; _responseHandler only asks for the number of bytes
        // that BytesToRead already reports.
        mainSerialPort.ReadTimeout = -1;
        // A threshold of 1 raises DataReceived as bytes arrive, so _responseHandler can run
        // several times for one reply and builds it up in globalTempBuffer.
        try { mainSerialPort.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
        mainSerialPort.RtsEnable = false;
        mainSerialPort.StopBits = StopBits.One;
        mainSerialPort.WriteBufferSize = 2048;
        mainSerialPort.WriteTimeout = -1;
        // SerialPort raises DataReceived on a secondary thread, apart from the thread polling in
        // _sendData; both paths call the same handler.
        mainSerialPort.DataReceived += new SerialDataReceivedEventHandler(_mainSerialPort_DataReceived);

        //Create Device Identification Lists
        mainDeviceList = new deviceList();
        genericSlaveDeviceList = new genericSlaveList();
        // Identity fields start at zero or empty values until a successful version query replaces
        // them.
        deviceID = UInt32.MinValue;
        modelNumber_int = UInt32.MinValue;
        modelNumber_string = "";
        firmwareDateEncoding = 0;
        firmwareDate = DateTime.FromOADate(firmwareDateEncoding);
        deviceSerialNumber_int = UInt32.MinValue;
        deviceSerialNumber_string = "";
        // UInt32.MinValue + 1 makes the default Modbus address 1; identifyConnectedDevice replaces
        // it with the caller's address.
        modbusAddress = UInt32.MinValue + 1;
        prefix = "XX";
        deviceName = deviceLanguageResource.str_UnknownDeviceID;
        productName = deviceLanguageResource.str_UnknownDeviceID;
        generationName = "";
        modbusAddressHoldingRegister = 0;

        //Setup the Device Properties for Static Device Layouts
        maximumInternalGauges = 0;
        maximumExternalGauges = 0;
        maximumSpriteGauges = 0;
        gaugeRegisterAddressOffset = 0;

        //Actual Number of Gauges
        totalNumberOfInternalGauges = UInt32.MinValue;
        totalNumberOfExternalGauges = UInt32.MinValue;
        totalNumberOfSpriteGauges = UInt32.MinValue;

        //Setup the Names of the Various Types of Gauges
        slaveDeviceName = deviceLanguageResource.str_Sprite;

        //Device UI Selections to be Shown
        slaveDeviceToggle_UI = true;
        externalTelemetryDeviceToggle_UI = true;
        piezoQuartzSelection_UI = false;
        multipleGain_UI = false;
        password_UI = false;
        rawFilterValues_UI = false;
        substituteValues_UI = false;
        peripheralDeviceSpeed_UI = false;
        logVoltage_UI = false;
        serialNumberFiltering_UI = false;
        lockScada_UI = false;
        timeDivisionMultiplex_UI = false;
        genericSlave_UI = false;

        //Conversion of 4-20mA Outputs to Measurement Ranges
        numberOfMeasurements_fourToTwenty = 2;
        measurements_Pressure = true;
        measurements_Temperature = true;
        measurements_Acceleration = false;
        measurements_Flow = false;
        measurements_Tension = false;

        //Setup Default Min & Max Values Accross All Devices
        minimumSerialNumber = 0;
        maximumSerialNumber = 65535;
        minimumVoltage = 12000;
        maximumVoltage = 40000;
        minimumGain = 1;
        maximumGain = 32;
        minimumMaxGainAdjust = 0;
        maximumMaxGainAdjust = 32;
        minimumSamplingRate = 1;
        maximumSamplingRate = 3600;
        minimumPassword = 0;
        maximumPassword = 255;
        minimumTDMA_ToolVoltage = 12;
        maximumTDMA_ToolVoltage = 41;
        minimumTDMA_TimeSlotDuration = 500;
        maximumTDMA_TimeSlotDuration = 2550;
        minimumTDMA_SyncVoltage = 12;
        maximumTDMA_SyncVoltage = 41;
        minimumTDMA_SyncWidth = 40;
        maximumTDMA_SyncWidth = 100;
        toolSyncVoltageDifferential = 5;
        minimumTDMA_TimeSlot = 1;
        maximumTDMA_TimeSlot = 8;
        minimumTDMA_PulseHeight = 2;
        maximumTDMA_PulseHeight = 20;
        minimumTDMA_TimeSlotWidth = 500;
        maximumTDMA_TimeSlotWidth = 2500;
        // voltage_table holds 255 entries, indexed 0 to 254, all zero until filled.
        voltage_table = new double[255];

        //Misc Internal Variables
        connectedDeviceFlag1Value = 0;
        connectedDeviceFlag2Value = 0;
        totalCoils = 0;

        //SAU Settings Base Class
        deviceSettings = new SAUSettings(maximumInternalGauges);

        //Register Addresses
        internalGaugeStartAddress = UInt32.MinValue;
        externalGaugeStartAddress = UInt32.MinValue;
        spriteGaugeStartAddress = UInt32.MinValue;
        internalGauge4to20SpanStartAddress = UInt32.MinValue;
        externalGauge4to20SpanStartAddress = UInt32.MinValue;
        spriteGauge4to20SpanStartAddress = UInt32.MinValue;
        toolSetupStartAddress = UInt32.MinValue;
        onBoardGaugeNameStartAddress = UInt32.MinValue;
        externalGaugeNameStartAddress = UInt32.MinValue;
        spriteGaugeNameStartAddress = UInt32.MinValue;

        //Local Data Logging
        rootLogDirectory = "";
        separatedRealRawFiles = false;
        separatedGaugeFiles = false;

        //Data File Settings Manager
        myDataFileSettings = new dataFileSettings(0, 0);
    }

    #endregion

    #region File-Scoped Events

    //Object Used for Locking Changes
    object lockThis = new Object();

    //Communication Debug Settings
    int mainComPortNumber = 1;
    /// <summary>
    /// Set for the duration of each receive-handler call; closeComPort spins on it so the port is
    /// not closed in the middle of a read. mainComPortNumber above holds the last port opened
    /// successfully and is the port OnTimedEvent samples on.
    /// </summary>
    bool comPortReceiveBusy = false;
    /// <summary>
    /// Becomes true only when _responseHandler holds a full packetLength reply with a valid CRC;
    /// _sendData clears it before each send and polls it.
    /// </summary>
    bool recState = false;
    /// <summary>
    /// Set when a short reply is a Modbus exception; _sendData then skips its retries because the
    /// device did answer.
    /// </summary>
    Boolean modbusExeptionOccured = false;
    /// <summary>
    /// Accumulates bytes across receive-handler calls until a full reply is present; it is emptied
    /// when a port opens, at the start of _sendData and before each baud-rate attempt.
    /// </summary>
    MemoryStream globalTempBuffer = new MemoryStream();

    //Local Data Logging
    Boolean samplingOn = false;
    /// <summary>
    /// Read by getLoggingElapsedTime; samplingOn above decides whether OnTimedEvent re-arms the
    /// timer.
    /// </summary>
    Stopwatch elapsedTimeStopWatch = new Stopwatch();

    //Event Handler for Received Message
    protected void _mainSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
        // Called both by the SerialPort event and directly by the polling loop in _sendData with a
        // null event argument; the busy flag covers either path so closeComPort can wait for it.
        comPortReceiveBusy = true;

        try
        {
            _responseHandler();
        }
        catch (ArgumentException)
        {
            // An ArgumentException from the first attempt is retried once after a short pause, and
            // any other exception is retried at once. A second failure is swallowed and clears
            // recState, so the wait in _sendData keeps running until its timeout.
            myCommonUtils.timeOutTicks(100);
            try
            {
                _responseHandler();
            }
            catch
            {
                recState = false;
            }
        }
        catch
        {
            try
            {
                _responseHandler();
            }
            catch
            {
                recState = false;
            }
        }
        // Reached on every path because both inner failures are caught.
        comPortReceiveBusy = false;
    }

    //Determine if a Response is Available from the Serial Port
    protected virtual void _responseHandler()
    {
        // Reads only what has arrived so far and appends it to globalTempBuffer, so one reply may
        // be assembled over several calls.
        var buffer = new byte[mainSerialPort.BytesToRead];  //Allocate output array size
        mainSerialPort.Read(buffer, 0, mainSerialPort.BytesToRead);     //Read Bytes
        setDebugText(myTypeConversion.ByteArrayToHexString(buffer, " "));
        globalTempBuffer.Write(buffer, 0, buffer.Length);
        // A complete reply is judged on exactly its first packetLength bytes, using the length set
        // by the command builder, and any extra bytes are ignored. For example, with packetLength
        // 7 and 9 bytes buffered, bytes 0 to 6 are copied and CRC-checked.
        if (globalTempBuffer.Length >= packetLength)   //Expected Length Reached:  Verify CRC
        {
            globalReceiveBuffer = new Byte[packetLength];
            globalTempBuffer.Seek(0, SeekOrigin.Begin);
            globalTempBuffer.Read(globalReceiveBuffer, 0, globalReceiveBuffer.Length);
            // A CRC failure leaves recState false, so _sendData keeps waiting until its timeout.
            if (myChecksum.checkCRC16(globalReceiveBuffer) == true)
            {
                recState = true;
            }
            else    //CRC Failed
            {
                setDebugText("[Checksum Failure]");
                mostRecentCommunicationFailureMessage = languageResource.str_InvalidResponseChecksum;
            }
        }
        else if (globalTempBuffer.Length >= 5)   //Shorter than Expected:  Check for a Modbus Exception Response
        {
            // Fewer than packetLength bytes but at least five is the size of a Modbus RTU
            // exception reply: address, function code with the high bit set, exception code and
            // two CRC bytes.
            globalReceiveBuffer = globalTempBuffer.ToArray();
            // An exception reply echoes the command code plus 128, for example 131 for command 3;
            // 0x81 is also accepted whatever command was sent.
            if ((globalReceiveBuffer[1] == (128 + modbusCommandCode)) || (globalReceiveBuffer[1] == 0x81))
            {
                modbusExeptionOccured = true;
                // Byte 2 carries the exception code; the matching text goes to the debug callback
                // and is kept as the failure message.
                switch (globalReceiveBuffer[2])
                {
                    case 0x01:
                        setDebugText("Modbus Exception 01: Illegal Function");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 01: Illegal Function";
                        break;
                    case 0x02:
                        setDebugText("Modbus Exception 02: Illegal Data Address");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 02: Illegal Data Address";
                        break;
                    case 0x03:
                        setDebugText("Modbus Exception 03: Illegal Data Value");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 03: Illegal Data Value";
                        break;
                    case 0x04:
                        setDebugText("Modbus Exception 04: Slave Device Failure");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 04: Slave Device Failure";
                        break;
                    case 0x05:
                        setDebugText("Modbus Exception 05: Acknowledge");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 05: Acknowledge";
                        break;
                    case 0x06:
                        setDebugText("Modbus Exception 06: Slave Device Busy");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 06: Slave Device Busy";
                        break;
                    case 0x07:
                        setDebugText("Modbus Exception 07: Negative Acknowledge");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 07: Negative Acknowledge";
                        break;
                    case 0x08:
                        setDebugText("Modbus Exception 08: Memory Parity Error");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 08: Memory Parity Error";
                        break;
                    case 0x10:
                        setDebugText("Modbus Exception 10: Gateway Path Unavailable");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 10: Gateway Path Unavailable";
                        break;
                    case 0x11:
                        setDebugText("Modbus Exception 11: Gateway Target Device Failed to Respond");
                        mostRecentCommunicationFailureMessage = "Modbus Exception 11: Gateway Target Device Failed to Respond";
                        break;
                    default:
                        setDebugText("Modbus Exception: Unknown Exception");
                        mostRecentCommunicationFailureMessage = "Modbus Exception: Unknown Exception";
                        break;
                }
                // recState stays false, but modbusExeptionOccured makes _sendData give up without
                // retrying.
                recState = false;
            }
            else
            {
                // Short replies that are not exceptions count as incomplete; recState stays false
                // and the wait in _sendData continues.
                mostRecentCommunicationFailureMessage = languageResource.str_IncompleteResponse;
            }
        }
        else
        {
            mostRecentCommunicationFailureMessage = languageResource.str_IncompleteResponse;
        }
    }

    #endregion

    #region Event Handlers

    //Handle Debug Information for Serial Port
    public delegate void SerialPortMessageCallBackEventHandler(String text);
    /// <summary>
    /// Each helper below raises its event only when a handler is attached, so the class works with
    /// no UI subscribed.
    /// </summary>
    protected event SerialPortMessageCallBackEventHandler SerialPortMessageCallBack;
    protected void setDebugText(String text)
    {
        if (SerialPortMessageCallBack != null)
        {
            SerialPortMessageCallBack(text);
        }
    }

    //Trigger Message Box Level of Events
    public delegate void MessageBoxShowCallBackEventHandler(String text, Int32 messageType);
    protected event MessageBoxShowCallBackEventHandler MessageBoxShowCallBack;
    protected void setMessageBoxMessageText(String text, int messageType)
    {
        if (MessageBoxShowCallBack != null)
        {
            MessageBoxShowCallBack(text, messageType);
        }
    }

    //Trigger Message Box Prompt Response Level of Events
    public delegate Boolean MessageBoxShow_PromptResponseCallBackEventHandler(String text, Int32 messageType);
    protected event MessageBoxShow_PromptResponseCallBackEventHandler MessageBoxShow_PromptResponseCallBack;
    /// <summary>
    /// Returns the handler's answer, or false when nobody handles the prompt; with several handlers
    /// attached, a bool-returning delegate yields only the last handler's result.
    /// </summary>
    protected Boolean setMessageBoxMessage_PromptResponseText(String text, Int32 messageType)
    {
        if (MessageBoxShow_PromptResponseCallBack != null)
        {
            return MessageBoxShow_PromptResponseCallBack(text, messageType);
        }
        else
        {
            return false;
        }
    }

    //Loading Slave Configuration Files 
    protected void loadSlaveConfigurationFiles()
    {
        //Read/Parse All Slave xml Files
        string myApplicationPath = Path.GetDirectoryName(Application.ExecutablePath) + @"\Slave Configurations";
        // Looks for a Slave Configurations folder beside the executable. If it is absent, nothing
        // is parsed and genericSlaveDeviceList keeps its contents. Every file in the folder is
        // passed to parseSlaveXML whatever its extension, and subfolders are not searched.
        if (Directory.Exists(myApplicationPath))
        {
            string[] myslavefiles = Directory.GetFiles(myApplicationPath);
            genericSlaveDeviceList.parseSlaveXML(myslavefiles);
        }
    }

    //Update Agent Level of Events
    public delegate void UpdateToolStripCallBackEventHandler(string toolStripLabelText, Int32 toolStripLabelColorIndex, Int32 progressBarValue);
    protected event UpdateToolStripCallBackEventHandler UpdateToolStripCallBack;
    protected void updateToolStrip(string toolStripLabelText, Int32 toolStripLabelColorIndex, Int32 progressBarValue)
    {
        if (UpdateToolStripCallBack != null)
        {
            UpdateToolStripCallBack(toolStripLabelText, toolStripLabelColorIndex, progressBarValue);
        }
    }

    //Local Data Logging Events
    public delegate void EndDataLoggingCallBackEventHandler();
    /// <summary>
    /// Raised directly from OnTimedEvent, which null-checks it the same way the helpers above do.
    /// </summary>
    protected event EndDataLoggingCallBackEventHandler EndDataLoggingCallBack;

    #endregion

    #region Public Methods

    /// <summary>
    /// Returns the stopwatch's running total; a stopwatch that was never started reports zero.
    /// </summary>
    public TimeSpan getLoggingElapsedTime()
    {
        return elapsedTimeStopWatch.Elapsed;
    }

    //Search for Names of all COM Ports
    public List<String> getFriendlyNameList()
    {
        List<String> friendlyNames = new List<String>();
        // Queries WMI for Plug and Play devices with no configuration error and keeps names
        // containing "(COM", the form in which serial ports show their port number; the list is
        // sorted before it is returned.
        ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE ConfigManagerErrorCode = 0");
        try
        {
            foreach (ManagementObject item in searcher.Get())
            {
                string name = Convert.ToString(item.GetPropertyValue("Name"));
                if (name.Contains("(COM"))
                {
                    friendlyNames.Add(name);
                }
            }
            searcher.Dispose();
            friendlyNames.Sort();
        }
        catch (NullReferenceException)
        {
            // A NullReferenceException while enumerating ends the search early and returns the
            // names found so far, unsorted.
            return friendlyNames;
        }
        return friendlyNames;
    }

    #endregion

    #region Serial Port Communication

    //Open the Specified COM Port
    protected bool openComPort(Int32 comPortNumber, Boolean suppressErrorMessages)
    {
        // exceptionEncountered ends true only when the port opened and IsOpen reports it; every
        // caught exception leaves it false.
        bool exceptionEncountered = false;
        try
        {
            // The name is COM plus the number, so 3 opens COM3. If the port is already open,
            // SerialPort rejects the new PortName with InvalidOperationException, which is
            // reported below as in use.
            mainSerialPort.PortName = "COM" + Convert.ToString(comPortNumber);
            setDebugText("Opening Port: " + mainSerialPort.PortName);
            mainSerialPort.Open();
            if (mainSerialPort.IsOpen)
            {
                mainSerialPort.DiscardInBuffer();       //Always do an IN discard (not sure why), but we cannot do an OUT discard in the data received event handler or it will cause a freeze
                mainSerialPort.DiscardOutBuffer();
                // Any partial reply left from an earlier session is dropped so _responseHandler
                // starts from an empty buffer.
                globalTempBuffer.SetLength(0);
                globalTempBuffer.Position = 0;
                // Remembered for OnTimedEvent, which samples on this port.
                this.mainComPortNumber = comPortNumber;
                exceptionEncountered = true;

                //Trying to free up some memory
                try
                {
                    // Failures here are ignored so they cannot turn a successful open into a false
                    // result.
                    GC.SuppressFinalize(mainSerialPort.BaseStream);
                }
                catch { }
            }
        }
        catch (IOException)
        {
            exceptionEncountered = false;
            setDebugText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isUnavailable);
            mostRecentCommunicationFailureMessage = mainSerialPort.PortName + " " + deviceLanguageResource.str_isUnavailable;
            // With suppressErrorMessages true, as _sendData passes it, the failure goes only to
            // the debug text and the failure message, without a message box.
            if (suppressErrorMessages == false)
            {
                setMessageBoxMessageText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isUnavailable, 0);
            }
        }
        catch (InvalidOperationException)
        {
            exceptionEncountered = false;
            setDebugText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse);
            mostRecentCommunicationFailureMessage = mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse;
            if (suppressErrorMessages == false)
            {
                setMessageBoxMessageText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse, 0);
            }
        }
        catch (UnauthorizedAccessException) //Suspicion is that this happens when windows is suspended and USB devices are re-initializing 
        {
            // Reported with the same in-use text as InvalidOperationException.
            exceptionEncountered = false;
            setDebugText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse);
            mostRecentCommunicationFailureMessage = mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse;
            if (suppressErrorMessages == false)
            {
                setMessageBoxMessageText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse, 0);
            }
        }
        return exceptionEncountered;
    }

    //Close the Currently Open COM Port
    protected void closeComPort()
    {
        // Acts only on an open port; it first waits, pumping UI messages, until no receive handler
        // is running, so the buffers are not discarded under an in-progress read.
        if (mainSerialPort.IsOpen)
        {
            while (comPortReceiveBusy)
            {
                Application.DoEvents();
            }
            mainSerialPort.DiscardInBuffer();   //Always do an IN discard (not sure why), but we cannot do an OUT discard in the data received event handler or it will cause a freeze
            mainSerialPort.DiscardOutBuffer();
            mainSerialPort.Close();

            //Allow for System Time to Shut Down the Port
            myCommonUtils.timeOutTicks(100);
        }
    }

    //Generic Communication Handler
    protected virtual bool _sendData(Int32 comPortNumber, byte[] sendPacket, string cmd, double waitTime, int retry, int retryMax, Boolean channelOpen)
    {

        // Sends one request and waits for a verified reply, returning true only when recState was
        // set; the reply is then in globalReceiveBuffer. Shared receive state is reset before the
        // lock is taken.
        Int64 ticks = 0;
        Boolean solFlag = false;
        recState = false;
        modbusExeptionOccured = false;
        globalTempBuffer.SetLength(0);
        globalTempBuffer.Position = 0;

        //Force all communications to be single threaded to prevent modbus errors
        lock (lockThis)
        {
            //Make sure we are talking to the correct device and use a consistent baud rate
            try
            {
                // With channelOpen false, the port is closed and reopened for this request and
                // closed again at the end. With true, the port the caller already opened is used
                // as is, as the public operations do between their openComPort and closeComPort
                // calls.
                if (channelOpen == false)
                {
                    try
                    {
                        // Closing first lets openComPort set PortName; a failed reopen shows up
                        // below as IsOpen false.
                        mainSerialPort.Close();
                        openComPort(comPortNumber, true);
                    }
                    catch (UnauthorizedAccessException) { }  //Suspicion is that this happens when windows is suspended and USB devices are re-initializing
                }

                //Make sure the serial port is physically still available
                if (mainSerialPort.IsOpen == true)
                {
                    //In case we invalidate the com port below, reset the receive/return message to "no response"
                    mostRecentCommunicationFailureMessage = languageResource.str_NoResponse;

                    //We do want to discard the out buffer to ensure that we are not waiting for a response to a different request
                    mainSerialPort.DiscardOutBuffer();
                    mainSerialPort.DiscardInBuffer();

                    // With no rate detected, pass 0 tries 9600 and pass 1 tries 115200, stopping
                    // at the first valid reply. Once a rate is known, br is set to the array
                    // length so the loop makes a single pass at that rate.
                    for (Int32 br = 0; br < communicationBaudRates.Length; br++)
                    {
                        //The automatic baud rate detection has determined the serial port speed
                        if (communicationBaudRate != 1)
                        {
                            // Any value other than 1 counts as known, including a rate supplied
                            // through identifyConnectedDevice that is not in
                            // communicationBaudRates.
                            mainSerialPort.BaudRate = communicationBaudRate;
                            br = communicationBaudRates.Length; //Break out of the loop
                        }

                        //The automatic baud rate detection is still trying different baud rates to identify the device
                        else
                        {
                            setDebugText("Trying Baud Rate: " + Convert.ToString(communicationBaudRates[br]));
                            mainSerialPort.BaudRate = communicationBaudRates[br];
                        }

                        // Bytes heard at an earlier rate are dropped, so only this rate's reply is judged.
                        globalTempBuffer.SetLength(0);

                        //Send The Packet Out on the Wire
                        mainSerialPort.Write(sendPacket, 0, sendPacket.Length);
                        setDebugText(cmd);
                        setDebugText("MESSAGE OUT:");
                        setDebugText(myTypeConversion.ByteArrayToHexString(sendPacket, " "));
                        setDebugText("RESPONSE:");

                        //Response Waiting Period
                        Int64 tstart = DateTime.Now.Ticks;
                        do
                        {
                            Application.DoEvents();
                            if (mainSerialPort.BytesToRead > 0) { _mainSerialPort_DataReceived(mainSerialPort, null); }
                            // DateTime ticks are 100 ns, so this is whole elapsed seconds,
                            // truncated. With waitTime 1 the loop runs through ticks 0 and 1 and
                            // stops when ticks reaches 2, about two seconds in. DoEvents keeps the
                            // UI responsive while recState is set by the receive handler, which is
                            // also called here when bytes are waiting, since not every platform
                            // raises DataReceived.
                            ticks = (DateTime.Now.Ticks - tstart) / 10000000;
                        } while (((recState != true) && (ticks <= waitTime)));

                        //Response Received
                        if (recState == true)
                        {
                            retry = 0;
                            solFlag = recState;
                            mostRecentCommunicationFailureMessage = "";

                            //Set the baud rate so we don't have to reauto-detect all the time
                            if (communicationBaudRate == 1)
                            {
                                // Stored only during detection, so later requests go straight to
                                // this rate until identifyConnectedDevice assigns a new value.
                                communicationBaudRate = communicationBaudRates[br];
                                setDebugText("Baud Rate Set: " + Convert.ToString(communicationBaudRate));
                            }
                            setDebugText("[Good Response]");
                            setDebugText("");
                            myCommonUtils.timeOutTicks(1000);
                            // Leaving the loop here skips any remaining baud rates.
                            break;
                        }
                        //No Response
                        else
                        {
                            setDebugText("[No Response]");
                            setDebugText("");
                        }
                    }

                    // Retries only when nothing valid came back and no Modbus exception arrived;
                    // an exception reply ends the attempt at once.
                    if (recState == false)
                    {
                        if (modbusExeptionOccured == false)
                        {
                            //Retry?
                            if (retry < retryMax)
                            {
                                // Each retry waits half a second, then closes and reopens the
                                // port. With retryMax 2, the first call (retry 0) calls itself
                                // with retry 1, which calls itself with retry 2, which does not
                                // recurse. That makes at most three sends, or six while the baud
                                // rate is still being detected.
                                myCommonUtils.timeOutSeconds(0.5);
                                retry++;
                                mainSerialPort.Close();
                                if (openComPort(comPortNumber, true)) //Some devices (D3Ns for example) need to be reopened between queries
                                {
                                    // The nested call repeats the whole procedure under the same
                                    // lock, which a Monitor lets the same thread re-enter; its
                                    // command label gains a Retry prefix for the debug log. A
                                    // false result falls through to the normal exit.
                                    if (_sendData(comPortNumber, sendPacket, "Retry: " + retry.ToString() + " ", waitTime, retry, retryMax, channelOpen) == true)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    // Matches the reopen at the start: a port opened for this request is closed
                    // again, while a port the caller holds stays open.
                    if (channelOpen == false)
                    {
                        mainSerialPort.Close();
                    }
                }
                else
                {
                    // IsOpen false here also covers a reopen above that failed.
                    setDebugText("COM" + Convert.ToString(comPortNumber) + " is closed.");
                }
            }
            catch
            {
                //Nothing I can do right now.
            }
        }

        /*Allow for a bit of turnaround time prior to next communication*/
        myCommonUtils.timeOutTicks(500000);
        // Every exit except the early return of a successful retry passes through the pause above
        // after the lock is released; the nested call that succeeded has already paused.
        return solFlag;
    }

    //Sample All Gauge Events
    private void OnTimedEvent(Object source, ElapsedEventArgs e)
    {
        // The timer is disabled while sampling so a slow exchange cannot overlap the next tick; it
        // is re-enabled at the end only while samplingOn is true.
        samplingTimer.Enabled = false;
        if (mainSerialPort.IsOpen == true)
        {
            // A failed sample writes nothing to the logs but still lets the timer re-arm below.
            if (_sampleAllgauges(mainComPortNumber, true) == true)
            {
                // separatedGaugeFiles picks between per-gauge files under rootLogDirectory and the
                // single pair named by fileName_Real and fileName_Raw; either logger returning
                // false ends logging the same way.
                if (separatedGaugeFiles == true)
                {
                    if (logSamplesToFile_SeparateFiles(rootLogDirectory, separatedRealRawFiles, myDataFileSettings) == false)
                    {
                        if (EndDataLoggingCallBack != null)
                        {
                            EndDataLoggingCallBack();
                        }
                        // The UI is told first, then logging stops, then the folder error is shown
                        // with rootLogDirectory in quotes.
                        endDataLogging();

                        setMessageBoxMessageText(deviceLanguageResource.str_InvalidFolderName + Convert.ToChar((Byte)13) + "\"" + rootLogDirectory + "\"", 0);
                    }
                }
                else
                {
                    if (logSamplesToFile_SingleFile(fileName_Real, fileName_Raw, myDataFileSettings) == false)
                    {
                        if (EndDataLoggingCallBack != null)
                        {
                            EndDataLoggingCallBack();
                        }
                        endDataLogging();

                        setMessageBoxMessageText(deviceLanguageResource.str_InvalidFolderName + Convert.ToChar((Byte)13) + "\"" + rootLogDirectory + "\"", 0);
                    }
                }
            }

            // Once samplingOn is false the timer stays disabled, which ends the sampling cycle.
            if (samplingOn == true)
            {
                samplingTimer.Enabled = true;
            }
        }
        else
        {
            // A closed port ends logging on the UI side and reports the device as disconnected;
            // the timer is left disabled, so no further ticks sample.
            if (EndDataLoggingCallBack != null)
            {
                EndDataLoggingCallBack();
            }
            updateToolStrip(deviceLanguageResource.str_DeviceDisconnected, (Int32)genericSAUClass.genericSmartProbeBar.textColorEnumeration.Red, 0);
            setMessageBoxMessageText(deviceLanguageResource.str_DeviceDisconnected, 0);
        }
    }

    //Modbus Coil Read
    protected virtual bool _readCoils(Int32 comPortNumber, UInt32 startRegister, UInt32 numPoints, ref UInt32 coilValue, Boolean channelOpen)
    {
        bool solFlag = false;
        byte[] sendPacket = null;
        // readCoil sets modbusCommandCode and packetLength by reference, and _responseHandler uses
        // both to judge the reply, so this call must come before _sendData.
        sendPacket = myModbusCommand.readCoil(modbusAddress, startRegister, numPoints, ref modbusCommandCode, ref packetLength);
        // The debug label shows an inclusive register range; for example, start 16 with 8 points
        // gives 16 to 23.
        if (_sendData(comPortNumber, sendPacket, "Read Coils [" + Convert.ToString(startRegister) + " to " + Convert.ToString(startRegister + numPoints - 1) + "]" + " - COMMAND: Read Coil", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            // Byte 2 of a coil reply is the byte count, and one to four data bytes follow from
            // byte 3. They are passed as the trailing arguments of assembleFourByteUInt with zero
            // leading arguments, so a count of 2 with bytes 0x0F 0x01 becomes (0, 0, 0x0F, 0x01).
            // A count above four yields 0, and the call still reports success.
            switch (Convert.ToInt16(globalReceiveBuffer[2]))
            {
                case 1:
                    coilValue = myTypeConversion.assembleFourByteUInt(0x00, 0x00, 0x00, globalReceiveBuffer[3]);
                    break;
                case 2:
                    coilValue = myTypeConversion.assembleFourByteUInt(0x00, 0x00, globalReceiveBuffer[3], globalReceiveBuffer[4]);
                    break;
                case 3:
                    coilValue = myTypeConversion.assembleFourByteUInt(0x00, globalReceiveBuffer[3], globalReceiveBuffer[4], globalReceiveBuffer[5]);
                    break;
                case 4:
                    coilValue = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[3], globalReceiveBuffer[4], globalReceiveBuffer[5], globalReceiveBuffer[6]);
                    break;
                default:
                    coilValue = 0;
                    break;
            }
            solFlag = true;
        }
        return solFlag;
    }

    //Modbus Coil Write
    protected virtual bool _writeCoils(Int32 comPortNumber, SAUSettings deviceSettings, Boolean channelOpen)
    {
        // Does nothing at this level and reports failure.
        return false;
    }

    //Identify Which Device is Connected via COM Port
    public virtual bool identifyConnectedDevice(Boolean autoDetectComPort, ref int comPortNumber, ref int baudRate, UInt32 modbusAddress)
    {
        bool myCallStatus = false;
        // The caller's baudRate seeds the detected rate. Passing 1 makes _sendData auto-detect,
        // and on success baudRate is set to the rate that worked.
        communicationBaudRate = baudRate;

        //Auto-Detect COM Port Based on USB Device Name
        if (autoDetectComPort == true)
        {
            updateToolStrip(deviceLanguageResource.str_SearchingForDevice, (Int32)genericSAUClass.genericSmartProbeBar.textColorEnumeration.Black, 0);
            List<String> deviceNames = getFriendlyNameList();
            string name = "";
            for (Int32 i = 0; i < deviceNames.Count; i++)
            {
                name = deviceNames[i];
                // A device matches when its lower-cased friendly name contains any of three
                // resource names; names that match none are logged and set the cannot-detect
                // failure message.
                if ((name.ToLower().Contains(deviceResource.USBDeviceName) == true) || (name.ToLower().Contains(deviceResource.USBDeviceNameAlternate)) || (name.ToLower().Contains(deviceResource.USBDeviceNameGeneric)))
                {
                    // comPortNumber is a ref parameter, so the caller sees the last parsed number
                    // even when no device answered.
                    comPortNumber = myCommonUtils.parseComPortNumber(name);
                    // A parsed number outside 1 to 256 ends the search at once with false, without
                    // trying the remaining names.
                    if ((comPortNumber > 0) && (comPortNumber <= 256))
                    {
                        setDebugText("Located Device: " + name);
                        setDebugText("Com Port: " + Convert.ToString(comPortNumber));
                        this.modbusAddress = modbusAddress;
                        deviceSettings.newModbusAddress = modbusAddress;
                        // The first matching port whose version query succeeds wins and ends the
                        // loop; a failure moves on to the next name.
                        myCallStatus = _getVersionInformation(comPortNumber, ref deviceID, ref modelNumber_int, false);
                        if (myCallStatus == true)
                        {
                            baudRate = communicationBaudRate;
                            break;
                        }
                    }
                    else
                    {
                        return myCallStatus;
                    }
                }
                else
                {
                    setDebugText("Cannot Detect USB Device: " + deviceNames[i]);
                    mostRecentCommunicationFailureMessage = languageResource.str_CannotDetectUSBDevice;
                }
            }
        }

        //No Auto-Detect, So Try to Probe on the Specified COM Port Number
        else
        {
            // Without auto-detect only the given port is probed, and baudRate is updated only if
            // the query succeeds.
            this.modbusAddress = modbusAddress;
            deviceSettings.newModbusAddress = modbusAddress;
            if (_getVersionInformation(comPortNumber, ref deviceID, ref modelNumber_int, false) == true)
            {
                myCallStatus = true;
                baudRate = communicationBaudRate;
            }
        }
        return myCallStatus;
    }

    //Connect to the Talrafen Over the Specified COM Port
    public virtual bool connect(Int32 comPortNumber)
    {
        // Returns false at this level; the reconnect in writeDeviceSettings depends on what
        // replaces it.
        return false;
    }

    //SI Units Conversion Filter
    public virtual void setSIUnits(SAUSettings deviceSettings)
    {
        if (mainDeviceList != null)
        {
            for (Int32 i = 0; i < mainDeviceList.ListSize; i++)
            {
                // Each node is reinitialized before its units are set, so nodes of other
                // measurement types end up reinitialized with no unit change.
                mainDeviceList.getDeviceNode(i).reinitialize();
                switch (mainDeviceList.getDeviceNode(i).MeasurementOutputEnumeration)
                {
                    case (UInt32)standardDeviceMeasurements.measurementEnumeration.STANDARD_PRESSURE_AND_TEMPERATURE:
                        // Pressure on output 0 takes the first true flag in the order bar, kPa,
                        // psi, and gets an empty unit when none is set; temperature on output 1
                        // follows Celsius, Fahrenheit, Kelvin the same way.
                        if (deviceSettings.unitsPressure_Bar == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, deviceLanguageResource.str_Bar);
                        }
                        else if (deviceSettings.unitsPressure_kPa == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, deviceLanguageResource.str_kPa);
                        }
                        else if (deviceSettings.unitsPressure_PSI == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, deviceLanguageResource.str_psi);
                        }
                        else
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, "");
                        }

                        if (deviceSettings.unitsTemperature_Celsius == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, deviceLanguageResource.str_CelsiusAbbr);
                        }
                        else if (deviceSettings.unitsTemperature_Fahrenheit == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, deviceLanguageResource.str_FahrenheitAbbr);
                        }
                        else if (deviceSettings.unitsTemperature_Kelvin == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, deviceLanguageResource.str_KelvinAbbr);
                        }
                        else
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, "");
                        }
                        break;
                    case (UInt32)standardDeviceMeasurements.measurementEnumeration.STANDARD_ACCELERATION:
                        // Acceleration sets one unit on outputs 0, 1 and 2; the metres per second
                        // squared string is used both when selected and when neither flag is set.
                        if (deviceSettings.unitsAcceleration_metersPerSecondSquared == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, deviceLanguageResource.str_metersPerSecondSquaredAbbr);
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, deviceLanguageResource.str_metersPerSecondSquaredAbbr);
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(2, deviceLanguageResource.str_metersPerSecondSquaredAbbr);
                        }
                        else if (deviceSettings.unitsAcceleration_g == true)
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, deviceLanguageResource.str_standardGravityAbbr);
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, deviceLanguageResource.str_standardGravityAbbr);
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(2, deviceLanguageResource.str_standardGravityAbbr);
                        }
                        else
                        {
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(0, deviceLanguageResource.str_metersPerSecondSquaredAbbr);
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(1, deviceLanguageResource.str_metersPerSecondSquaredAbbr);
                            mainDeviceList.getDeviceNode(i).setRealOutputUnits(2, deviceLanguageResource.str_metersPerSecondSquaredAbbr);
                        }
                        break;
                }
            }
        }
    }

    //Modbus Coil Setup to Switch External Telemetry and Slave Devices
    protected virtual void _setConnectedDevices(Int32 connectFlag1, Int32 connectFlag2)
    {
    }

    /// <summary>
    /// Both connected-device hooks do nothing at this level and leave the ref flags unchanged.
    /// </summary>
    protected virtual void _getConnectedDevices(SAUSettings deviceSettings, ref Int32 connectFlag1, ref Int32 connectFlag2)
    {
    }

    //Read/Write Device Settings
    protected virtual bool _readDeviceSettings(Int32 comPortNumber, Boolean channelOpen)
    {
        return false;
    }
    protected virtual bool _writeDeviceSettings(Int32 comPortNumber, SAUSettings deviceSettings, Boolean channelOpen)
    {
        return false;
    }
    public bool writeDeviceSettings(Int32 comPortNumber, SAUSettings deviceSettings)
    {
        bool sol = false;
        bool isLocked = false;
        // connectTest compares the incoming settings with the ones this object holds: a change in
        // internal gauge count, either slave flag or the first external telemetry flag means the
        // device is reconnected after writing.
        Boolean connectTest = false;

        //Check if we Errored in Toggling Slave/Telemetry Devices, In which Case we need to Try to Reconnect to the Device using the correct Restricted Gauge Map
        connectTest = ((deviceSettings.totalNumberOfInternalGauges != this.deviceSettings.totalNumberOfInternalGauges)
                                || (deviceSettings.slave1 != this.deviceSettings.slave1) || (deviceSettings.slave2 != this.deviceSettings.slave2))
                                || (deviceSettings.externalTelemetry1 != this.deviceSettings.externalTelemetry1);

        //Cannot Program Device Settings When USB Write Lock is Enabled
        if (deviceSettings.USBWriteLock == false)
        {
            // The port is opened once and passed as already open to validation and writing; a
            // failed open shows its own message box and the method returns false.
            if (openComPort(comPortNumber, false))
            {
                if (_validateDevice(comPortNumber, ref isLocked, deviceID, modelNumber_int, true) == true)
                {
                    // Settings are written only when _validateDevice sets isLocked; when it leaves
                    // it false, the method returns true without writing or showing a message.
                    if (isLocked == true)
                    {
                        if (_writeDeviceSettings(comPortNumber, deviceSettings, true) == true)
                        {
                            // Runs only after a successful write, so the device list's units match
                            // what was sent.
                            setSIUnits(deviceSettings);
                            closeComPort();

                            //Try to Reconnect to the Device using the new Restricted Gauge Count if Needed
                            if (connectTest)
                            {
                                // connect must succeed for the save to count; otherwise the
                                // failure message is shown even though the write itself succeeded.
                                if (connect(comPortNumber))
                                {
                                    setMessageBoxMessageText(deviceLanguageResource.str_SavingDeviceSettingsSuccess, 2);
                                    sol = true;
                                }
                                else
                                {
                                    setMessageBoxMessageText(deviceLanguageResource.str_SavingDeviceSettingsFail, 0);
                                }
                            }

                            //Device / External Telemetry Side Was not Reconfigured
                            else
                            {
                                setMessageBoxMessageText(deviceLanguageResource.str_SavingDeviceSettingsSuccess, 2);
                                sol = true;
                            }
                        }
                        else
                        {
                            setMessageBoxMessageText(deviceLanguageResource.str_SavingDeviceSettingsFail, 0);
                        }
                    }
                    else
                    {
                        sol = true;
                    }
                }
                else
                {
                    setMessageBoxMessageText(deviceLanguageResource.str_SavingDeviceSettingsFail, 0);
                }
                // Runs on every path that opened the port, including after connect; closeComPort
                // does nothing if the port is already closed.
                closeComPort();
            }
        }
        else
        {
            // A write-locked device reports true with a warning and nothing is sent.
            sol = true;
            setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
        }
        return sol;
    }

    //Detect Gauge Presence
    protected virtual bool _detectGauges(Int32 comPortNumber, Boolean channelOpen)
    {
        return false;
    }

    //Read/Write Signal Error Rate Values
    protected virtual bool _readErrorCounters(Int32 comPortNumber, Int32 gaugeIndex, ref String totalPackets, ref String packetErrors, ref String crossTalkErrors, ref String missedPacketCount, ref String consecutiveMisses, ref String communicationErrors, ref String substituteErrors, ref String headerErrors, Boolean channelOpen)
    {
        return false;
    }
    protected virtual bool _resetErrorCounters(Int32 comPortNumber, Boolean channelOpen)
    {
        return false;
    }
    public bool resetErrorCounters(Int32 comPortNumber)
    {
        // Only a device whose deviceID equals the D3X tool constant is contacted, and any other
        // device reports true without communication. For the tool, the same open, validate,
        // act-only-if-isLocked, close sequence as writeDeviceSettings applies, and a failed open
        // or validation returns false.
        bool retVal = false;
        bool isLocked = false;

        //Only Reset the Error Counters on the SPRITE-D3x-T
        if (deviceID == SproDeviceConstants.SPRO_D3X_TOOL)
        {
            if (openComPort(comPortNumber, false) == true)
            {
                if (_validateDevice(comPortNumber, ref isLocked, deviceID, modelNumber_int, true) == true)
                {
                    if (isLocked == true)
                    {
                        retVal = _resetErrorCounters(comPortNumber, true);
                    }
                    else
                    {
                        retVal = true;
                    }
                }
                closeComPort();
            }
        }
        else
        {
            retVal = true;
        }

        return retVal;
    }

    //Read Symbolic Gauge Names
    protected virtual bool _readAllSymbolicGaugeNames(Int32 comPortNumber, Boolean channelOpen)
    {
        // Returns false at this level, like the other empty virtual steps above.
        return false;
    }

    #endregion
}
