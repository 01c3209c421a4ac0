/*
 * Drives a D3XT device over Modbus on a serial port to start its bootloader and to rewrite its
 * ghost image from an Intel hex file. _initiateBootload reads the ghost image ID and, for ID 257
 * only, unlocks the device manager and writes the initiate-bootload command; if the ID read fails,
 * it sends a raw dummy hex line instead. _ghostImageLoaderSequence opens the port, erases the
 * ghost image, then writes the file one line at a time; each write stages the data, unlocks,
 * issues a write command and polls for confirmation. Every exchange goes through _sendDataModbus,
 * which leaves the reply in the inherited globalRecBuffer that the checks read afterwards. Each
 * method taking channelOpen opens and closes the port itself only when channelOpen is false.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Talrafen.Device_Classes;
namespace Talrafen;

/// <summary>
/// Bootloader for the D3XT that builds on the inherited serial, retry and callback plumbing. It
/// uses a fixed 9600 baud rate.
/// </summary>
public class D3XT_Bootloader : genericBootloader
{
    /// <summary>
    /// Builds the Modbus request frames. modbusCommandCode and packetLength are passed to each
    /// builder by ref, so they always describe the most recently built frame.
    /// </summary>
    private modbusCommunicationCommands myModbusCommand;

    /// <summary>
    /// The callbacks, retry count and wait time go straight to the base class. maxMessageRetries is
    /// the default retry count for most sends here, and responseWaitTime is the wait used for every
    /// send.
    /// </summary>
    public D3XT_Bootloader(Action<String> setTextCallBack, Action<String, int> showMessageCallBack,
            Func<String, Int32, Boolean> messageBoxShow_PromptResponseCallBack, Action<String, Int32, Int32> updateToolStripCallBack,
            int maxMessageRetries, double responseWaitTime)
            : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack,
            maxMessageRetries, responseWaitTime)
    {
        myModbusCommand = new modbusCommunicationCommands();

        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;

        //set baud rate
        serialCommunicationBaudRate = 9600;
    }

    private Boolean _setDeviceManagerInitiateBootload(int comPortNumber, Boolean channelOpen)
    {
        byte[] transmitBuffer = null;
        //D3XT ------------------------------
        //Write D3XT to bootloader path
        transmitBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 1, 0x0900, ref modbusCommandCode, ref packetLength);
        // Writes 0x0900 to holding register 1 with zero retries. The method returns true whatever
        // this send reports.
        _sendDataModbus(comPortNumber, transmitBuffer, "Device Manager Mode: Initiate Bootload - COMMAND: Write Holding Register", responseWaitTime, 0, 0, channelOpen);
        //D3XT ------------------------------
        return true;
    }

    /// <summary>
    /// Runs the unlock handshake: four writes to holding register 3 in a fixed order, each sent
    /// only if the previous one succeeded and preceded by a pause, then a read of register 1.
    /// Returns true only when that register reads back 0x7F00; 0xFC18 and any other value are
    /// reported as debug text and give false.
    /// </summary>
    private Boolean _unlockDeviceManager(int comPortNumber, Boolean channelOpen, int retries)
    {
        Boolean _return = false;
        //write unlock sequence to the device manager
        byte[] transmitBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 3, 0x0BAD, ref modbusCommandCode, ref packetLength);
        if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Unlock Sequence 1 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen) == true)
        {
            transmitBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 3, 0xC0DE, ref modbusCommandCode, ref packetLength);
            myCommonUtils.timeOutTicks(1000000);
            if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Unlock Sequence 2 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen) == true)
            {
                transmitBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 3, 0xDEAD, ref modbusCommandCode, ref packetLength);
                myCommonUtils.timeOutTicks(1000000);
                if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Unlock Sequence 3 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen) == true)
                {
                    transmitBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 3, 0x10C5, ref modbusCommandCode, ref packetLength);
                    myCommonUtils.timeOutTicks(1000000);
                    if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Unlock Sequence 4 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen) == true)
                    {
                        transmitBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 1, 0x0001, ref modbusCommandCode, ref packetLength);
                        myCommonUtils.timeOutTicks(1000000);
                        if (_sendDataModbus(comPortNumber, transmitBuffer, "Read Confirmation of Successful Unlock - COMMAND: Read Holding Register", responseWaitTime, 0, retries, channelOpen) == true)
                        {
                            // Bytes 3 and 4 of a Modbus read reply are the high and low bytes of
                            // the first register, so this matches the value 0x7F00.
                            if (globalRecBuffer[3] == 0x7F && globalRecBuffer[4] == 0x00)
                            {
                                _return = true;
                            }
                            else if (globalRecBuffer[3] == 0xFC && globalRecBuffer[4] == 0x18)
                            {
                                setDebugText("Error State");
                            }
                            else
                            {
                                setDebugText("Cannot confirm successful unlock");
                            }
                        }
                    }
                }
            }
        }

        return _return;
    }

    /// <summary>
    /// Reads the ghost image ID of the device
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="ghostImageID"></param>
    /// <param name="channelOpen"></param>
    private Boolean _readGhostImageID(int comPortNumber, ref UInt32 ghostImageID, Boolean channelOpen)
    {
        Boolean _return = false;

        // Reset first so that a failed read leaves the caller with 0, which matches no supported
        // ID.
        ghostImageID = 0;
        //Read Ghost Image ID
        byte[] transmitBuffer = myModbusCommand.readInputRegister(modbusAddress, 24, 1, ref modbusCommandCode, ref packetLength);
        // Reads one input register at address 24.
        if (_sendDataModbus(comPortNumber, transmitBuffer, "D3XT Read Ghost Image ID - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, channelOpen) == true)
        {
            // Zeros go in the first two argument slots and the register's two data bytes in the
            // last two, so the ID comes from one 16-bit register.
            ghostImageID = myTypeConversion.assembleFourByteUInt(0, 0, globalRecBuffer[3], globalRecBuffer[4]);
            _return = true;
        }
        
        return _return;
    }

    /// <summary>
    /// Erases the ghost image: unlock, write command 0x0A00 to register 1, then poll for
    /// completion. Returns false if the port cannot be opened, if the unlock fails or the command
    /// is rejected, or if no poll confirms within eight reads.
    /// </summary>
    private Boolean _eraseGhostImage(int comPortNumber, Boolean channelOpen)
    {
        Boolean commOpen = false;
        Boolean _return = false;

        // If the caller has already opened the channel, reuse it; otherwise open it here, and
        // close it again at the end.
        if (channelOpen == true)
        {
            commOpen = true;
        }
        else
        {
            commOpen = openComPort(comPortNumber, false);
        }

        if (commOpen == true)
        {
            //unlock the device manager mode
            if (_unlockDeviceManager(comPortNumber, true, maxMessageRetries) == true)
            {
                //write erase ghost image command
                byte[] transmitBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 1, 0x0A00, ref modbusCommandCode, ref packetLength);
                if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Erase Ghost Image Command - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                {
                    //check for successful erase
                    //write command to read holding register from device manager register
                    transmitBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 2, 0x0001, ref modbusCommandCode, ref packetLength);
                    // Up to eight polls, each after a one-second wait. The erase may take time to
                    // finish, and a failed or negative read just moves on to the next attempt.
                    for (int i = 0; i < 8; i++)
                    {
                        myCommonUtils.timeOutSeconds(1);
                        setDebugText("");
                        setDebugText("Read Attempt: " + Convert.ToString(i + 1));
                        if (_sendDataModbus(comPortNumber, transmitBuffer, "Read Confirmation of Successful Erase Ghost Image - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                        {
                            // Success means the high byte of register 1 is below 0x80. For
                            // example, 0x7F passes, while 0x80 or 0xFC fails and the loop keeps
                            // polling.
                            _return = globalRecBuffer[3] < 0x0080;
                            if (_return == true)
                            {
                                break;
                            }
                            setDebugText("Cannot confirm successful Write Intel Hex");
                        }
                    }
                }
            }

            // Closes the port only when this method opened it, so a caller's open channel stays
            // usable for the following steps.
            if (channelOpen == false)
            {
                closeComPort();
            }
        }

        return _return;
    }

    /// <summary>
    /// Writes one hex line into the device's staging registers, then unlocks and issues command
    /// 0x0B00 to commit it, and polls register 1 for confirmation. The line is turned into bytes by
    /// StringToByteArray, and lines longer than 96 bytes are rejected before the port is touched.
    /// </summary>
    private Boolean _writeGhostImage(int comPortNumber, string hexLine, Boolean channelOpen)
    {
        Boolean commOpen = false;
        Boolean _return = false;

        byte[] hexData = myTypeConversion.StringToByteArray(hexLine);
        // 96 bytes fill 48 16-bit registers, which is the fixed size written for every line.
        byte[] hexStaging = new byte[96];
        //maximum size for D3XT is 96 bytes
        if (hexData.Length > 96)
        {
            //trouble ahead
            setMessageBoxMessageText(deviceLanguageResource.str_ImproperlyFormattedHexFile, 0);
            // Returns before any port handling, so nothing needs closing on this path.
            return false;
        }

        //Pad 0xFF's out to 96        
        for (int iIndex = 0; iIndex < hexStaging.Length; iIndex++)
        {
            // Unused bytes stay 0xFF, so a short line still sends the full 96 bytes with 0xFF
            // filling the tail.
            hexStaging[iIndex] = 0xFF;
        }

        //Copy hex line
        for (int iIndex = 0; iIndex < hexData.Length; iIndex++)
        {
            hexStaging[iIndex] = hexData[iIndex];
        }

        //We need to swap all the bytes.
        for (int iIndex = 0; iIndex < hexStaging.Length; iIndex += 2)
        {
            // Swaps each byte pair. For example, staged bytes 0x12, 0x34 become 0x34, 0x12 before
            // they are packed into registers. The even length of 96 keeps iIndex + 1 inside the
            // array.
            byte tempByte = hexStaging[iIndex];
            hexStaging[iIndex] = hexStaging[iIndex + 1];
            hexStaging[iIndex + 1] = tempByte;
        }

        
        if (channelOpen == true)
        {
            commOpen = true;
        }
        else
        {
            commOpen = openComPort(comPortNumber, false);
        }

        // Order matters here: the data goes to holding registers starting at address 5 before the
        // unlock and the commit command are sent. A failure at any step skips the rest and leaves
        // the result false.
        if (commOpen == true)
        {
            //write hex line to buffer
            byte[] transmitBuffer = myModbusCommand.writeMultipleHoldingRegisters( modbusAddress, 
                                             5, 
                                             hexStaging, ref modbusCommandCode, 
                                             ref packetLength);
            //check for successful hex upload
            if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Hex Line - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true) == true)
            {
                //unlock the device manager mode
                if (_unlockDeviceManager(comPortNumber, true, maxMessageRetries) == true)
                {
                    //issue write command
                    //write Write Intel Hex command
                    transmitBuffer = myModbusCommand.writeSingleHoldingRegister( modbusAddress,
                                                                                1,
                                                                                0x0B00,
                                                                                ref modbusCommandCode,
                                                                                ref packetLength);
                    if (_sendDataModbus(comPortNumber, transmitBuffer, "Write Write Intel Hex Command - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                    {
                        //check for successful write
                        //write command to read holding register from device manager register
                        transmitBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 2, 0x0001, ref modbusCommandCode, ref packetLength);
                        // Polls up to eight times using the same high-byte test as the erase.
                        // Unlike the erase, there is no wait between these reads.
                        for (int i = 0; i < 8; i++)
                        {
                            setDebugText("");
                            setDebugText("Read Attempt: " + Convert.ToString(i + 1));
                            if (_sendDataModbus(comPortNumber, transmitBuffer, "Read Confirmation of Successful Write Intel Hex - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                            {
                                _return = globalRecBuffer[3] < 0x0080;
                                if (_return == true)
                                {
                                    break;
                                }
                                setDebugText("Cannot confirm successful Write Intel Hex");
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

        return _return;
    }

    /// <summary>
    /// Forces 9600 baud on the port, then chooses the bootload entry from the ghost image ID. Every
    /// return path closes the port only when this method opened it.
    /// </summary>
    protected override Boolean _initiateBootload(int comPortNumber, Boolean channelOpen)
    {
        Boolean _return = false;

        // Both the stored rate and the live SerialPort setting are updated, so the port runs at
        // 9600 even if it is already open.
        communicationBaudRate = 9600;
        mainSerialPort.BaudRate = communicationBaudRate;
        setDebugText("Baud Rate: " + Convert.ToString(mainSerialPort.BaudRate) + " bps");

        Boolean commOpen = false;

        if (channelOpen == true)
        {
            commOpen = true;
        }
        else
        {
            commOpen = openComPort(comPortNumber, false);
        }
        if (commOpen == true)
        {
            UInt32 ghostImageID = 0;
            //Read Ghost Image ID
            if (_readGhostImageID(comPortNumber, ref ghostImageID, true) == true)
            {
                // Only ID 257 is handled. Any other successfully read ID shows the no-bootloader
                // message and returns false.
                switch (ghostImageID)
                {
                    // The unlock here uses zero retries, and its failure aborts before the
                    // initiate command is sent.
                    case 257:
                    {
                        //unlock the device manager mode
                        if (!_unlockDeviceManager(comPortNumber, true, 0))
                        {
                            //roll over and die, yo
                            if (channelOpen == false)
                            {
                                closeComPort();
                            }
                            return false;
                        }
                        //Gain control over device manager
                        if (!_setDeviceManagerInitiateBootload(comPortNumber, true))
                        {
                            //roll over and die, yo
                            if (channelOpen == false)
                            {
                                closeComPort();
                            }
                            return false;
                        }
						// Reached only when both the unlock and the initiate command report
						// success.
						if (channelOpen == false)
                        {
                            closeComPort();
                        }
                        return true;
                    }
                    default:
                    {
                        if (channelOpen == false)
                        {
                            closeComPort();
                        }
                        //trouble ahead
                        setMessageBoxMessageText(deviceLanguageResource.str_NoBootloaderDetectedMessage, 0);
                        return false;
                    }
                }
            }
            else
            {
                //send dummy hex line
                //the device wants to receive a few characters before it enters bootloader mode.
                byte[] dummyHexLine = myTypeConversion.StringToByteArray(":020000040000fa\n\r");  
                // When the ID cannot be read over Modbus, this line is sent as raw serial data
                // rather than as a Modbus frame. The result of that send alone decides the return
                // value.
                if (_sendDataSerial(comPortNumber, dummyHexLine, "Sending Dummy Hex Line", responseWaitTime, 0, maxMessageRetries, true) == true)
                {
                    if (channelOpen == false)
                    {
                        closeComPort();
                    }
                    return true;
                }
                else
                {
                    //close port
                    if (channelOpen == false)
                    {
                        closeComPort();
                    }
                    return false;
                }
            }
        }

        // Reached only when the port could not be opened, so the result is false.
        return _return;
    }

    /// <summary>
    /// Full ghost image rewrite on a port that this method opens once. It passes channelOpen = true
    /// to the erase and the line writes so they share the connection, and it closes the port at the
    /// end. An empty file name returns false without touching the port.
    /// </summary>
    public Boolean _ghostImageLoaderSequence(int comPortNumber, string hexFileName)
    {
        List<string> hexLinesAscii = new List<string>();
        Boolean _return = false;

        if (hexFileName != "")
        {   
            if (openComPort(comPortNumber, false) == true)
            {
                // loadHexFile sets _return through the ref argument, and that value gates
                // everything after it.
                hexLinesAscii = loadHexFile(hexFileName, ref _return);

                if (_return == true)
                {
                    if (hexLinesAscii != null)
                    {
                        if (hexLinesAscii.Count > 0)
                        {
                            // The erase must succeed before any line is written. If it fails, the
                            // result is false and no data is sent.
                            if (_eraseGhostImage(comPortNumber, true) == true)
                            {
                                // Lines are sent in file order. The first failed line stops the
                                // transfer and makes the whole sequence return false.
                                for (int hexLineTransmitIndex = 0; hexLineTransmitIndex < hexLinesAscii.Count; hexLineTransmitIndex++)
                                {
                                    if (_writeGhostImage(comPortNumber, hexLinesAscii[hexLineTransmitIndex], true) == true)
                                    {
                                        // A short pause between successive line writes.
                                        myCommonUtils.timeOutTicks(50);
                                    }
                                    else
                                    {
                                        _return = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                _return = false;
                            }
                        }
                    }
                }
                // Closed unconditionally because this method opened the port itself.
                closeComPort();
            }
        }

        return _return;
    }
}
