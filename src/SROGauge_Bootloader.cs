/*
 * Drives a firmware download to an SRO gauge over a serial port by carrying EPC command frames
 * inside Modbus holding-register writes and reads. bootloadSequence can pick a COM port from
 * matching friendly names, opens the port, loads the firmware, then runs _initiateBootload (power
 * cycle, force command mode, erase) and _transmitHexFile (one EPC write per image line, then
 * validate). Every EPC step goes through _sendEPCCommand, which builds a CRC'd, byte-swapped
 * frame, writes it to register 0x020A, triggers it through register 0x0101, polls that register
 * for readiness and reads the reply from 0x020B. EPCSequenceNumber is shared across these calls:
 * it is reset at the start of _initiateBootload and bumped for each frame built. bootloadSequence
 * passes channelOpen true to each step, so its single open port stays open until it closes it.
 */
using System;
namespace Talrafen;

/// <summary>
/// MODULE: Handles communications protocol and function for boot loading the Mighty SRO gauge.  This handles the communication protocol between the software and the Raptor controller
/// </summary>
public class SROGauge_Bootloader : genericBootloader
{
    #region private declarations
    /// <summary>
    /// Passed as retryMax to every _sendEPCCommand call. Because retry starts at 0, a command whose
    /// gauge never reports ready is sent at most four times: the first attempt plus three recursive
    /// retries.
    /// </summary>
    private const Int32 EPCMaximumRetries = 3;
    
    private modbusCommunicationCommands myModbusCommand;

    /// <summary>
    /// Written into offset 7 of each EPC frame. Being a byte, it wraps from 255 back to 0 under the
    /// default unchecked arithmetic, so long images repeat sequence values.
    /// </summary>
    private byte EPCSequenceNumber;
    #endregion


    public SROGauge_Bootloader(Action<String> setTextCallBack, Action<String, Int32> showMessageCallBack, Func<String, Int32, Boolean> messageBoxShow_PromptResponseCallBack, Action<String, Int32, Int32> updateToolStripCallBack,
        Int32 maxMessageRetries, Double responseWaitTime)
        : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, maxMessageRetries, responseWaitTime)
    {
        myModbusCommand = new modbusCommunicationCommands();

        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        // _initiateBootload sets the port to 9600 directly as well, so both settings agree for
        // this gauge.
        serialCommunicationBaudRate = 9600;  //SRO Gauge Boot Loader 9600
    }//Constructor

    //**********************************************************************************************************************************************
    // MAIN SEQUENCE FOR DOWNLOADING FIRMWARE TO A SRO GAUGE

    public override Boolean bootloadSequence(Boolean autoDetectComPort, ref Int32 comPortNumber, String hexFileName)
    {
        Boolean downloadStatus = false;
        firmware myFirmware;

        Int32 comPortNumberInt = 1;
        // Friendly port names, used only when autoDetectComPort is true.
        System.Collections.Generic.List<String> comList = getFriendlyNameList();
        String comName = "";

        // With an empty file name nothing is opened and the method returns false without showing
        // any message.
        if (hexFileName != "")
        {
            //Try to find and locate the S-CON
            if (autoDetectComPort == true)
            {
                // The loop never breaks, so when several ports match, the last matching entry in
                // the list wins. If none match, or a parsed number falls outside 1 to 256,
                // comPortNumber keeps the caller's value.
                for (Int32 i = 0; i < comList.Count; i++)
                {
                    comName = comList[i];

                    // Only the port name is lowercased, so a resource string matches only if it is
                    // lowercase itself.
                    if (comName.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceName) == true || comName.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceNameAlternate) == true ||
                    comName.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceNameGeneric) == true)
                    {
                        comPortNumberInt = myCommonUtils.parseComPortNumber(comName);
                        if (comPortNumberInt > 0 && comPortNumberInt < 257)
                        {
                            setDebugText("Located Device: " + comName);
                            setDebugText("Com Port: " + Convert.ToString(comPortNumberInt));
                            comPortNumber = comPortNumberInt;
                        }
                    }
                }
            }

            if (openComPort(comPortNumber,false) == true)
            {
                myFirmware = loadXMLFile(hexFileName);
                // A null or empty image skips the bootload entirely and returns false without
                // updating the tool strip or message box.
                if (myFirmware.image != null)
                {
                    if (myFirmware.image.Count > 0)
                    {
                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_BootloaderWarning2,1);
                        // Runs the power cycle, command-mode and erase steps. Hex lines are sent
                        // only after all three succeed.
                        if (_initiateBootload(comPortNumber, true) == true)
                        {
                            setDebugText("TRANSMIT HEX FILE");
                            setDebugText("-----------------------------");
                            if (_transmitHexFile(comPortNumber, myFirmware, true) == true)
                            {
                                downloadStatus = true;
                                updateToolStrip(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadComplete, 2, 0);
                                setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadComplete,2);
                            }
                            else
                            {
                                downloadStatus = false;
                                updateToolStrip(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadFailed, 1, 0);
                                setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadFailed, 0);
                            }
                        }
                        else
                        {
                            downloadStatus = false;
                            updateToolStrip(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadFailed, 1, 0);
                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadFailed, 0);
                        }//if initiateBootLoad
                    }
                }

                // Reached whether the download succeeded, failed or the image was empty.
                closeComPort();
            }//if openComPort
        } //if fileDirectory has length

        return downloadStatus;
    }//bootloadSequence


    /// <summary>
    /// Handles opening com port and start the bootload sequence
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="channelOpen">If communication channel is already open, set this to true</param>
    /// <returns></returns>
    protected override Boolean _initiateBootload(Int32 comPortNumber, Boolean channelOpen)
    {
        Boolean initiateBootLoadState = false;
        Boolean channelOpenStatus = false;

        // Forces 9600 bps on the port before any command, whatever rate it was opened with.
        communicationBaudRate = 9600;
        mainSerialPort.BaudRate = communicationBaudRate;

        setDebugText("Baud Rate: " + Convert.ToString(mainSerialPort.BaudRate) + " bps");
        setDebugText("");

        if (channelOpen == true)
        {
            channelOpenStatus = true;
        }
        else
        {
            channelOpenStatus = openComPort(comPortNumber,false);
        }

        if (channelOpenStatus == true)
        {
            // Resetting here means the first EPC frame of each bootload session carries sequence
            // number 0.
            EPCSequenceNumber = 0;

            setDebugText("POWER CYCLE");
            setDebugText("-----------------------------");

            // Each step runs only if the one before it succeeded: power cycle, then the
            // force-command-mode EPC (module 0x4000, function 0x0004), then the erase EPC (0x4000,
            // 0x000E). Any failure leaves the result false.
            if (_powerCycle(comPortNumber, true) == true)
            {
                setDebugText("FORCE COMMAND MODE");
                setDebugText("-----------------------------");

                if (_sendEPCCommand(comPortNumber, 0x4000, 0x0004, null, 0, EPCMaximumRetries, true) == true)
                {
                    setDebugText("ERASE APPLICATION IMAGE");
                    setDebugText("-----------------------------");

                    if (_sendEPCCommand(comPortNumber, 0x4000, 0x000E, null, 0, EPCMaximumRetries, true) == true)
                    {
                        initiateBootLoadState = true;
                    }
                }

            }//if powerCycle


            //close port if channel was not opened in this function
            if (channelOpen == false)
            {
                // Closes the port only if this method opened it. With channelOpen true the caller
                // keeps ownership.
                closeComPort();
            }//if channelOpen
        }//if channelOpenStatus 

        return initiateBootLoadState;
    }//_initiateBootload

    //**********************************************************************************************************************************************

    /// <summary>
    /// Transmits hex file over to the SRO gauge
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="myFirmware">Structured firmware code.  Handled by the interface called parser</param>
    /// <param name="channelOpen">If channel is open, set this to true</param>
    /// <returns></returns>
    private Boolean _transmitHexFile(Int32 comPortNumber, firmware myFirmware, Boolean channelOpen)
    {
        Boolean transmitHexState = true;
        Boolean channelOpenStatus = false;
        byte[] bufferData;
        byte[] temp;
        double downloadProgess = 0;

        if (channelOpen == true)
        {
            channelOpenStatus = true;
        }
        else
        {
            channelOpenStatus = openComPort(comPortNumber,false);
        }

        if (channelOpenStatus == true)
        {
            // With an empty image the loop is skipped and validation is still sent.
            // bootloadSequence only calls this when Count > 0.
            for (Int32 i = 0; i < myFirmware.image.Count; i++)
            {
                // Progress is computed before line i is sent, so it never reaches 100. Example
                // with 4 lines: 0, 25, 50, 75. Convert.ToInt16 rounds the double to the nearest
                // value.
                downloadProgess = (((float)i) / ((float)myFirmware.image.Count)) * 100.0;

                updateToolStrip(Talrafen.Device_Classes.deviceLanguageResource.str_BootloadInProgress + ": " + Convert.ToString(i) + " / " + Convert.ToString(myFirmware.image.Count),0,Convert.ToInt16(downloadProgess));

                // Payload layout: one zero byte, the four-byte flash address most significant
                // first, then the raw hex line bytes.
                bufferData = new byte[5 + myFirmware.image[i].hexLine.Length];

                bufferData[0] = 0x00;
                // BitConverter gives little-endian bytes on a little-endian host, so reading
                // temp[3] down to temp[0] yields big-endian order. Example: address 0x00012345
                // becomes 00 01 23 45.
                temp = BitConverter.GetBytes(myFirmware.image[i].flashAddress);
                bufferData[1] = temp[3];
                bufferData[2] = temp[2];
                bufferData[3] = temp[1];
                bufferData[4] = temp[0];

                for (Int32 x = 0; x < myFirmware.image[i].hexLine.Length; x++)
                {
                    bufferData[5 + x] = myFirmware.image[i].hexLine[x];
                }

                // Each line is written with module 0x2004, function 0x001A. The first failed line
                // stops the loop, and validation is then skipped.
                if (_sendEPCCommand(comPortNumber, 0x2004, 0x001A, bufferData, 0, EPCMaximumRetries, true) == false)
                {
                    transmitHexState = false;
                    break;
                }
            } //for hexFileLines

            if (transmitHexState == true)
            {
                setDebugText("VALIDATE APPLICATION IMAGE");
                setDebugText("-----------------------------");

                // Validation (module 0x4000, function 0x0028) is sent only after every line was
                // accepted.
                if (_sendEPCCommand(comPortNumber, 0x4000, 0x0028, null, 0, EPCMaximumRetries, true) == false)
                {
                    transmitHexState = false;
                }
            }


            if(channelOpen == false)
            {
                closeComPort();
            }
        }//if channelOpenStatus

        // transmitHexState starts true, so it is combined with channelOpenStatus to return false
        // when the port could not be opened.
        return channelOpenStatus && transmitHexState;
    }

    /// <summary>
    /// Send a power cycle command which places the gauge into boot loader mode.
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="channelOpen">if communication channel is already open, set this to true</param>
    /// <returns></returns>
    private Boolean _powerCycle(Int32 comPortNumber, Boolean channelOpen)
    {
        Boolean powerCycleState = false;
        Boolean channelOpenStatus = false;
        byte[] sendData;
        UInt16 toolManagerStatus;

        if (channelOpen == true)
        {
            channelOpenStatus = true;
        }
        else
        {
            channelOpenStatus = openComPort(comPortNumber,false);
        }

        if(channelOpenStatus == true)
        {
            // Writes 0x0C00 to register 0x0101. This is the same register that _sendEPCCommand
            // later writes with 0x0E00 to trigger commands and polls for status.
            sendData = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0C00, ref modbusCommandCode, ref packetLength);
            if (_sendDataModbus(comPortNumber, sendData, "Power Cycle - COMMAND: Write Single Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
            {
                // Fixed two-second pause before the status read. The read would otherwise hit the
                // gauge while it is still restarting.
                myCommonUtils.timeOutSeconds(2);  //Wait for sensorProbe to boot to command mode

                sendData = myModbusCommand.readHoldingRegister(modbusAddress, 0x0101, 1, ref modbusCommandCode, ref packetLength);
                if (_sendDataModbus(comPortNumber, sendData, "Read Tool Manager Idle Status - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                {
                    // Bytes 3 and 4 of the received buffer follow the address, function code and
                    // byte count of a Modbus read reply, so they hold the single register read.
                    toolManagerStatus = myTypeConversion.assembleTwoByteUInt(globalRecBuffer[3], globalRecBuffer[4]);
                    // Only a status of 0x0000 counts as success. Any other value is logged in hex
                    // and the method returns false.
                    if (toolManagerStatus == 0x0000)
                    {
                        powerCycleState = true;
                    }//if toolManagerIdleCode
                    else
                    {
                        setDebugText("***POWER CYCLE ERROR***");
                        setDebugText("Tool Manager Status Code: " + myTypeConversion.ByteArrayToHexString(myTypeConversion.reverseByteArray(BitConverter.GetBytes(toolManagerStatus))));
                    }
                }
            }
        }

        return powerCycleState;
    }//_powerCycle

    /// <summary>
    /// Send an EPC command to the gauge.
    /// NOTE: The EPC command sequncer ID automatically increments for every successful EPC command
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="module">Module Group ID of EPC</param>
    /// <param name="functionCode">Function Code as defined in EPC spec</param>
    /// <param name="parameters"></param>
    /// <param name="retry">if bad communication state is detected, retriverCount is incremented until it reaches a maxRetries</param>
    /// <param name="retryMax">Maximum number of retries until communication failure</param>
    /// <param name="channelOpen">if communication channel is already open, set this to true</param>
    /// <returns></returns>
    private Boolean _sendEPCCommand(Int32 comPortNumber, UInt32 module, UInt32 functionCode, byte[] parameters, 
        Int32 retry, Int32 retryMax, Boolean channelOpen)
    {
        Boolean sendEPCCommandState = false;
        Boolean channelOpenStatus = false;
        Boolean gaugeReady = false;

        Int32 readStateCounter = 0;

        if (channelOpen == true)
        {
            channelOpenStatus = true;
        }
        else
        {
            channelOpenStatus = openComPort(comPortNumber, false);
        }

        if (channelOpenStatus == true)
        {
            if (parameters == null)
            {
                // Lets null stand for a command with no parameters, so the frame size and loops
                // below work unchanged.
                parameters = new byte[0];
            }


            ////////////////////////////////////////////////////////
            //Build EPC command
            ////////////////////////////////////////////////////////
            byte[] EPCCommand = new byte[12 + parameters.Length + 2];

            //Header
            EPCCommand[0] = 0x3A;
            // Bytes 0 to 3 form a fixed header that is the same in every frame.
            EPCCommand[1] = 0x45;
            EPCCommand[2] = 0x50;
            EPCCommand[3] = 0x43;

            // Length field, big-endian, equals 10 plus the parameter count. Example: the erase
            // command with no parameters gives 00 0A, and a line payload of 5 + 16 bytes gives 00
            // 1F.
            byte[] temp = BitConverter.GetBytes((UInt16)(10 + parameters.Length));
            EPCCommand[4] = temp[1];
            EPCCommand[5] = temp[0];

            // Byte 6 is always zero, and byte 7 carries the current sequence number.
            EPCCommand[6] = 0x00;
            EPCCommand[7] = EPCSequenceNumber;

            // Module and function code are cut to 16 bits and stored most significant byte first
            // at offsets 8 to 11.
            temp = BitConverter.GetBytes((UInt16)module);
            EPCCommand[8] = temp[1];
            EPCCommand[9] = temp[0];

            temp = BitConverter.GetBytes((UInt16)functionCode);
            EPCCommand[10] = temp[1];
            EPCCommand[11] = temp[0];

            //Parameters
            for (Int32 i = 0; i < parameters.Length; i++)
            {
                EPCCommand[12 + i] = parameters[i];
            }

            // The CRC is added before the byte swap. The sequence number is bumped right after
            // building, before any send, so a failed send or a retry still consumes a number.
            EPCCommand = myChecksum.appendCRC16(EPCCommand);

            //Increment EPC Command Sequence Number
            EPCSequenceNumber++;

            //Swap Bytes
            EPCCommand = swapBytes(EPCCommand);
            ////////////////////////////////////////////////////////


            //Body
            //Payload Header
            byte[] payloadHeader = new byte[4 + EPCCommand.Length];
            // Wraps the swapped EPC frame: a zero byte, message code 0x04, a big-endian two-byte
            // frame length, then the frame itself.
            payloadHeader[0] = 0x00;
            payloadHeader[1] = 0x04; //Message Code
            // GetBytes on an Int32 gives four bytes, and only the low two are used, which is
            // enough for frames under 65536 bytes.
            temp = BitConverter.GetBytes(EPCCommand.Length);
            payloadHeader[2] = temp[1];
            payloadHeader[3] = temp[0];

            for (Int32 i = 0; i < EPCCommand.Length; i++)
            {
                payloadHeader[4 + i] = EPCCommand[i];
            }

            setDebugText("SENDING EPC COMMAND");

            //Write to workspace
            byte[] sendData = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x020A, payloadHeader, ref modbusCommandCode, ref packetLength);
            // Places the wrapped frame in the workspace registers starting at 0x020A. Nothing runs
            // until the trigger write below.
            if (_sendDataModbus(comPortNumber, sendData, "Write Image Line to Workspace- COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true) == true)
            {
                //Prompt gauge to execute command    
                sendData = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0E00, ref modbusCommandCode, ref packetLength);
                // Writing 0x0E00 to register 0x0101 asks the gauge to execute the workspace
                // command. This call waits a fixed 5 instead of responseWaitTime.
                if (_sendDataModbus(comPortNumber, sendData, "Send message to gauge - COMMAND: Write Single Holding Register", 5, 0, maxMessageRetries, true) == true)
                {
                    //Read gauge ready status
                    sendData = myModbusCommand.readHoldingRegister(modbusAddress, 0x0101, 2, ref modbusCommandCode, ref packetLength);
                    // Polls at most 11 times, because the counter runs from 0 through 10 before
                    // the check fails. Each poll waits 0.5 s first, so giving up takes at least
                    // 5.5 s plus the time of the reads.
                    while (gaugeReady == false && readStateCounter <= 10)
                    {
                        myCommonUtils.timeOutSeconds(0.5);
                        readStateCounter++;

                        // Each poll uses its own 0.5 wait and 10 retries instead of the class
                        // settings.
                        if (_sendDataModbus(comPortNumber, sendData, "Read Tool Manager Idle Status - COMMAND: Read Holding Registers", 0.5, 0, 10, true) == true)
                        {
                            UInt16 toolManagerStatus = myTypeConversion.assembleTwoByteUInt(globalRecBuffer[3], globalRecBuffer[4]);
                            // Reads two registers: the first is the status, the second the result.
                            // Ready means status 0x0000 together with result 0x0002.
                            UInt16 toolManagerResult = myTypeConversion.assembleTwoByteUInt(globalRecBuffer[5], globalRecBuffer[6]);

                            if (toolManagerStatus == 0x0000 && toolManagerResult == 0x0002)
                            {
                                gaugeReady = true;
                            }
                            else
                            {
                                setDebugText("***TOOL MANAGER NOT READY ERROR***");
                                setDebugText("Tool Manager STATUS Code: " + myTypeConversion.ByteArrayToHexString(myTypeConversion.reverseByteArray(BitConverter.GetBytes(toolManagerStatus))));
                                setDebugText("Tool Manager RESULT Code: " + myTypeConversion.ByteArrayToHexString(myTypeConversion.reverseByteArray(BitConverter.GetBytes(toolManagerResult))));
                                setDebugText("");
                            }
                        }
                        else
                        {
                            // A failed poll read is only logged, and the loop keeps polling until
                            // the counter runs out.
                            setDebugText("***COMMUNICATION ERROR WHILE READING TOOL MAMAGER READY STATUS***");
                        }
                    }//while gaugeReady

                    if (gaugeReady == true)
                    {

                        //Read message from gauge
                        sendData = myModbusCommand.readHoldingRegister(modbusAddress, 0x020B, 43, ref modbusCommandCode, ref packetLength);
                        // Reads 43 registers starting at 0x020B, which hold the gauge's reply
                        // frame.
                        if (_sendDataModbus(comPortNumber, sendData, "Read Gauge Response - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, true) == true)
                        {
                            // Copies from byte 5 up to but not including the last two bytes. This
                            // drops the Modbus header, the first register (kept below as
                            // payloadByteCount) and the trailing two bytes. The last two slots of
                            // temp stay zero.
                            temp = new byte[globalRecBuffer.Length - 5];

                            for (Int32 i = 5; i < globalRecBuffer.Length - 2; i++)
                            {
                                temp[i - 5] = globalRecBuffer[i];
                            }

                            // The first register of the reply gives how many reply bytes the CRC
                            // check covers.
                            UInt16 payloadByteCount = myTypeConversion.assembleTwoByteUInt(globalRecBuffer[3], globalRecBuffer[4]);
                            // The bytes are taken from the unswapped buffer in reverse order (18
                            // then 17), unlike the other two-byte reads in this class.
                            UInt16 resultCode = myTypeConversion.assembleTwoByteUInt(globalRecBuffer[18], globalRecBuffer[17]);


                            // Undoes the 16-bit byte swap so the CRC runs over bytes in the order
                            // they were built.
                            temp = swapBytes(temp);

                            byte[] test = new byte[temp.Length];
                            // Only the first payloadByteCount bytes go into the check, and the
                            // rest of test stays zero.
                            for (Int32 i = 0; i < payloadByteCount; i++)
                            {
                                test[i] = temp[i];
                            }

                            // A zero result is taken to mean an intact reply, which is the usual
                            // outcome when a CRC runs over a message together with its own
                            // appended CRC.
                            UInt16 responseCRC = myChecksum.ComputeCRC(test, 0,0);


                            setDebugText("Gauge Response CRC: " + myTypeConversion.ByteArrayToHexString(myTypeConversion.reverseByteArray(BitConverter.GetBytes((UInt16)responseCRC))));

                            if (responseCRC == 0)
                            {
                                setDebugText("Result Code: " + myTypeConversion.ByteArrayToHexString(myTypeConversion.reverseByteArray(BitConverter.GetBytes((UInt16)resultCode))));

                                //EPC Command Response Code
                                switch (resultCode)
                                {
                                    case 0x0000:
                                        setDebugText("SUCCESSFUL OPERATION");
                                        sendEPCCommandState = true;
                                        break;

                                    case 0xFFF0:
                                        setDebugText("***OPERATION FAILED***");
                                        break;

                                    case 0xFFFE:
                                        setDebugText("***INVALID PARAMETERS***");
                                        break;

                                    default:
                                        setDebugText("***UNKNOWN RESPONSE CODE***");
                                        break;
                                }

                            }//if successfulResponse

                        }//if sendDataModbus

                    }//if gaugeReady
                    else
                    {
                        // Retries happen only when the gauge never reported ready. A bad CRC, a
                        // non-zero result code or a failed Modbus write return false with no
                        // retry. The recursive call rebuilds the frame, so it carries the next
                        // sequence number.
                        if (retry < retryMax)
                        {
                            retry++;
                            setDebugText("***RETRY EPC COMMAND: " + Convert.ToString(retry) + "***");
                            if (_sendEPCCommand(comPortNumber, module, functionCode, parameters, retry, retryMax, channelOpen) == true)
                            {
                                // A successful retry returns at once. A failed one falls through
                                // and returns false.
                                return true;
                            }
                        }
                    }

                }//if sendDataModbus

                setDebugText("");
            }//if sendDataModbus

        }//if channelOpen

        return sendEPCCommandState;
    }//_sendEPCCommand

    /// <summary>
    /// Swaps the bytes for a byte array regardless if the byte array is odd or even.  This works sinse the EPC Command data is represented as an array of bytes.
    /// However, the SRO targets expect this data to be represented as 16 bit values, so that means the bytes have to be swapped prior to sending the command.
    /// </summary>
    /// <param name="original"></param>
    /// <returns></returns>
    private Byte[] swapBytes(Byte[] original)
    {
        // Example with an even length: [A,B,C,D] becomes [B,A,D,C]. Example with an odd length:
        // [A,B,C] becomes [B,A,00,C], one byte longer than the input. An empty array gives an
        // empty array.
        System.Collections.Generic.List<byte> temp = new System.Collections.Generic.List<byte>();

        int i = 0;
        if ((original.Length % 2) == 0)
        {
            while (i < original.Length)
            {
                temp.Add(original[i + 1]);
                temp.Add(original[i]);
                i += 2;
            }
        }
        else
        {
            while (i < original.Length - 1)
            {
                temp.Add(original[i + 1]);
                temp.Add(original[i]);
                i += 2;
            }

            // The odd last byte is paired with a zero pad byte placed before it, as if it were the
            // low byte of a 16-bit value.
            temp.Add((byte)0x00);
            temp.Add(original[original.Length - 1]);
        }

        return temp.ToArray();
    }

}//SROGauge_Bootloader
