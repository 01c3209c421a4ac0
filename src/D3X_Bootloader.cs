/*
 * Extends genericBootloader with Modbus commands for a D3X device. _initiateBootload sets the main
 * serial port to 9600 bps and opens it unless the caller already has it open. It then sends a
 * bootloader command to Modbus address 250, treats an exact echo of that packet as success, and
 * closes the port if it opened it. _detectModbusAddress reads one holding register and takes the
 * reply byte as the device address when it is between 1 and 250. Both methods send through the
 * inherited _sendDataModbus with the stored retry count and wait time, and read the reply from
 * globalRecBuffer.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
namespace Talrafen;

//
// | Generic device detection, data transmission / acquisition, firmware updates etc.
//


#region Modbus Application Communication Classes


public class D3X_Bootloader : genericBootloader
{
    #region privateVariables
    /// <summary>
    /// Packet builder shared by both methods; created once in the constructor, so those methods
    /// rely on construction having run.
    /// </summary>
    modbusCommunicationCommands myModbusCommand;
    /// <summary>
    /// Register index that _detectModbusAddress reads the address from; set to 3 in the constructor
    /// and protected so a subclass can change it.
    /// </summary>
    protected UInt32 modbusAddressHoldingRegister;
    #endregion

    #region Methods
    /// <summary>
    /// Initializes a new instance of the <see cref="D3X_Bootloader"/> class.
    /// </summary>
    /// <param name="setTextCallBack">The set text call back.</param>
    /// <param name="showMessageCallBack">The show message call back.</param>
    /// <param name="messageBoxShow_PromptResponseCallBack">The message box show_ prompt response call back.</param>
    /// <param name="updateToolStripCallBack">The update tool strip call back.</param>
    public D3X_Bootloader(Action<string> setTextCallBack, Action<string, int> showMessageCallBack, Func<string, int, bool> messageBoxShow_PromptResponseCallBack, Action<string, int, int> updateToolStripCallBack, int maxMessageRetries, double responseWaitTime)
        : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, maxMessageRetries, responseWaitTime)
    {
        myModbusCommand = new modbusCommunicationCommands();
        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        this.modbusAddressHoldingRegister = 3;
        // _initiateBootload does not use this rate: it sets mainSerialPort to 9600 itself.
        this.serialCommunicationBaudRate = 230400 ;       
    }

    private bool _detectModbusAddress(int comPortNumber, ref UInt32 modbusAddress, bool channelOpen)
    {
        bool returnBool = false;
        byte[] tmpPacket = null;

        // Requests one register at modbusAddressHoldingRegister from the address currently in
        // modbusAddress; modbusCommandCode and packetLength are passed by ref so the builder can
        // set them.
        tmpPacket = myModbusCommand.readHoldingRegister(modbusAddress, this.modbusAddressHoldingRegister, 1, ref modbusCommandCode, ref packetLength);

        //
        // | Send packet to serial port.
        //
        if (_sendDataModbus(comPortNumber, tmpPacket, "Read Modbus Address - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            // Only byte 3 of the reply is checked, so 0 and anything above 250 are rejected. For
            // example, 17 gives modbusAddress 17 and true, while 251 returns false and leaves
            // modbusAddress as it was.
            if (Convert.ToInt32(globalRecBuffer[3]) > 0 && Convert.ToInt32(globalRecBuffer[3]) <= 250)
            {
                modbusAddress = Convert.ToUInt32(globalRecBuffer[3]);
                setDebugText("Modbus Address: " + Convert.ToString(modbusAddress));
                returnBool = true;
            }
        }
        return returnBool;

    }

    protected override bool _initiateBootload(int comPortNumber, bool channelOpen)
    {
        bool portOpenStatus = false;
        bool returnBool = true;
        byte[] bootLoadPacket = null;

        // The bootloader request always goes out at 9600 bps; this rate stays on mainSerialPort
        // after the method returns.
        communicationBaudRate = 9600;
        this.mainSerialPort.BaudRate = communicationBaudRate;
        setDebugText("Baud Rate: " + Convert.ToString(this.mainSerialPort.BaudRate) + " bps");

        if (channelOpen)
        {
            portOpenStatus = true;
        }
        else
        {
            portOpenStatus = this.openComPort(comPortNumber, false);
        }


        if (portOpenStatus)
        {
            // The request always targets address 250, the top of the range _detectModbusAddress
            // accepts, and this overwrites any detected address.
            this.modbusAddress = 250;
            bootLoadPacket = myModbusCommand.bootloader(this.modbusAddress, ref packetLength);

            //
            // | Send packet to serial port.
            //
            if (_sendDataModbus(comPortNumber, bootLoadPacket, "Bootloader - COMMAND: Bootloader", responseWaitTime, 0, maxMessageRetries, true))
            {
                // Success means the reply echoes the request: same length and, checked by the loop
                // below, identical bytes; the first mismatch stops the check.
                returnBool = bootLoadPacket.Length == globalRecBuffer.Length;
                if (returnBool)
                {
                    for (int i = 0; i < bootLoadPacket.Length; i++)
                    {
                        if (bootLoadPacket[i] != globalRecBuffer[i])
                        {
                            returnBool = false;
                            break;
                        }
                    }
                }
            }
            else
            { returnBool = false; }

            // The port is closed only when this method opened it, so a caller-held channel stays
            // open.
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        else
        {
            returnBool = false;
        }

        return returnBool;
    }
    #endregion
}

#endregion
