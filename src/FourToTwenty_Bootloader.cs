using System;
namespace Talrafen;

/// <summary>
/// MODULE: Handles communications protocol and function for boot loading the Mighty 4-20 gauge.  This handles the communication protocol between the software and the Raptor controller
/// </summary>
public class FourToTwenty_Bootloader : genericBootloader
{
    private modbusCommunicationCommands myModbusCommand;

    /// <summary>
    /// The gauge's own Modbus address is read from this register, using an input-register read.
    /// </summary>
    protected UInt32 modbusAddressHoldingRegister;

    public FourToTwenty_Bootloader(Action<String> setTextCallBack, Action<String, Int32> showMessageCallBack, Func<String, Int32, Boolean> messageBoxShow_PromptResponseCallBack, Action<String, Int32, Int32> updateToolStripCallBack,
        Int32 maxMessageRetries, Double responseWaitTime, Int32 fourToTwentyModuleNumber)
        : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, maxMessageRetries, responseWaitTime)
    {
        myModbusCommand = new modbusCommunicationCommands();

        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        modbusAddressHoldingRegister = 0x0003;
        serialCommunicationBaudRate = 230400;  //4-20 Boot Loader Gauge

        // Module 2 uses address 0x0065. Module 1 and any other number use 0x0002.
        switch (fourToTwentyModuleNumber)
        {
            case 1: modbusAddress = 0x0002;
                break;

            case 2: modbusAddress = 0x0065;
                break;

                
            default: modbusAddress = 0x0002;
                break;
        }
    }//Constructor


    /// <summary>
    /// Read the current modbus address
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="modbusAddress">Pass by reference.  This is where new modbus address resides after getting it from the gauge</param>
    /// <param name="channelOpen">If communication channel is already open, set this to true</param>
    /// <returns></returns>
    private Boolean _detectModbusAddress(Int32 comPortNumber, ref UInt32 modbusAddress, Boolean channelOpen)
    {
        Boolean detectModbusAddressState = false;
        byte[] sendData = null;

        // The read is addressed to the configured modbusAddress. Only the ref parameter receives
        // the detected value.
        sendData = myModbusCommand.readInputRegister(modbusAddress, modbusAddressHoldingRegister, 1, ref modbusCommandCode, ref packetLength);

        if (_sendDataModbus(comPortNumber, sendData, "Read Modbus Address - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen) == true)
        {
            //Confirm modbus address is within valid range
            if (Convert.ToInt32(globalRecBuffer[3]) > 0x00 && Convert.ToInt32(globalRecBuffer[3]) <= 0xfa)
            {
                //Update modbus address
                modbusAddress = Convert.ToUInt32(globalRecBuffer[3]);
                setDebugText("Modbus Address: " + Convert.ToString(modbusAddress));

                detectModbusAddressState = true;
            }
        }//if sendModbus

        return detectModbusAddressState;
    }//_detectModbusAddress

    /// <summary>
    /// Handles opening com port and start the bootload sequence
    /// </summary>
    /// <param name="comPortNumber"></param>
    /// <param name="channelOpen">If communication channel is already open, set this to true</param>
    /// <returns></returns>
    protected override Boolean _initiateBootload(Int32 comPortNumber, Boolean channelOpen)
    {
        Boolean modbusAddressState = true;
        Boolean channelOpenState = false;
        byte[] sendData = null;
        UInt32 newModbusAddress = modbusAddress;

        // These commands run at 38400 bps, not at the serialCommunicationBaudRate set in the
        // constructor.
        communicationBaudRate = 38400;
        mainSerialPort.BaudRate = communicationBaudRate;

        setDebugText("Baud Rate: " + Convert.ToString(mainSerialPort.BaudRate) + " bps");

        if (channelOpen == true)
        {
            channelOpenState = true;
        }
        else
        {
            channelOpenState = openComPort(comPortNumber, false);
        }

        if(channelOpenState == true)
        {
            //Verify gauge module number with what is already in the XML file
            if (_detectModbusAddress(comPortNumber, ref newModbusAddress, true) == true)
            {
                // The bootloader command goes to the configured modbusAddress. The detected
                // address only decides whether to go on.
                sendData = myModbusCommand.bootloader(modbusAddress, ref packetLength);
                if (_sendDataModbus(comPortNumber, sendData, "Bootloader - COMMAND: Bootloader", responseWaitTime, 0, maxMessageRetries, true) == true)
                {
                    //The bootloader command does not respond with  any data.. it just starts the download process

                    //This mite check if the response is the same as what it was sent 
                    if (sendData.Length == globalRecBuffer.Length)
                    {
                        for (Int32 i = 0; i < sendData.Length; i++)
                        {
                            if (sendData[i] == globalRecBuffer[i])
                            {
                            }
                            else
                            {
                                modbusAddressState = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    modbusAddressState = false;
                }
            }
            else
            {
                modbusAddressState = false;
            }

            //close port if channel was not opened in this function
            if (channelOpen == false)
            {
                closeComPort();
            }

        }//if channelOpenState
        else
        {
            modbusAddressState = false;
        }

        return modbusAddressState;
    }//_initiateBootload

}//FourToTwenty_Bootloader
