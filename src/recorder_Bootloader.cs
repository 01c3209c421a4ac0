/*
 * Boot-loads the recorder over a plain serial link rather than Modbus. _initiateBootload sets the
 * port to the class baud rate and sends the bootloader-start command through _sendDataSerial.
 * Incoming bytes reach the overridden data-received handler, which passes them to
 * _responseHandlerBootloader while transmittingHexFile is set, and otherwise to
 * _processAcknowledgeOnlyResponse. That method assembles acknowledge frames across events in
 * globalTempList and reports the outcome through recState.
 */
using System;
namespace Talrafen;

/// <summary>
/// MODULE: Handles communications protocol and function for boot loading the Mighty Recorder.  This handles the communication protocol between the software and the Raptor controller
/// </summary>
public class recorder_Bootloader : genericBootloader
{

    #region private declarations
    private recorderCommunicationCommands_General myRecorderCommand;

    /// <summary>
    /// Filled by bootloaderStart through ref parameters to describe what kind of reply the command
    /// expects.
    /// </summary>
    private Boolean standardMessageResponse = false;
    private Boolean readMessageResponse = false;
    private Boolean acknowledgeOnlyResponse = false;

    /// <summary>
    /// A field rather than a local, so a frame split across several DataReceived events is still
    /// assembled in one place.
    /// </summary>
    System.Collections.Generic.List<Byte> globalTempList = new System.Collections.Generic.List<Byte>();
    #endregion

    public recorder_Bootloader(Action<String> setTextCallBack, Action<String,Int32> showMessageCallBack, Func<String, Int32, Boolean> messageBoxShow_PromptResponseCallBack, Action<String, Int32, Int32> updateToolStripCallBack,
        Int32 maxMessageRetries, Double responseWaitTime)
        : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, maxMessageRetries, responseWaitTime)
    {
        myRecorderCommand = new recorderCommunicationCommands_General();

        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        serialCommunicationBaudRate = 230400;  //Mighty Recorder Boot Loader Gauge
    }//Constructor


    protected override void _mainSerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
    {
        // Set for the whole handler and cleared after it. The catch-all below ensures the clearing
        // line is always reached.
        comPortReceiveBusy = true;
        try
        {
            if (transmittingHexFile == true)
            {
                _responseHandlerBootloader();
            }
            else
            {
                try
                {
                    _processAcknowledgeOnlyResponse();
                }
                catch (ArgumentException)
                {
                    //Short ticks based delay before retrying; a long delay here upsets the USB driver
                    myCommonUtils.timeOutTicks(100);
                
                    // Only one retry is made after an ArgumentException. If that retry also fails,
                    // recState is set false and the bytes are not read again.
                    try
                    {
                        _processAcknowledgeOnlyResponse();
                    }
                    catch
                    {
                        recState = false;
                    }
                }
            }
        }
        catch
        {
            // Any other failure, including one from _responseHandlerBootloader, marks the
            // reception as failed.
            recState = false;
        }
        comPortReceiveBusy = false;
    }//_mainSerialPort_DataReceived

    private void _processAcknowledgeOnlyResponse()
    {
        Byte[] buffer = new Byte[mainSerialPort.BytesToRead];
        mainSerialPort.Read(buffer, 0, mainSerialPort.BytesToRead);

        setDebugText(myTypeConversion.ByteArrayToHexString(buffer, " "));

        for (Int32 i = 0; i < buffer.Length; i++)
        {
            globalTempList.Add(buffer[i]);

            // A frame must start with 0x37. A byte that starts the list with any other value is
            // dropped at once, so stray bytes before a frame are discarded one by one.
            if (globalTempList[0] == 0x37)
            {

                // A frame is complete when its length equals byte 3 plus 4. Example: if byte 3 is
                // 0x02, the frame is 6 bytes long.
                if (globalTempList.Count > 3 && globalTempList.Count == (Convert.ToInt16(globalTempList[3]) + 4))
                {

                    setDebugText("Full Acknowledge");
                    Byte[] fullMessage = globalTempList.ToArray();
                    // Cleared before the checksum check, so the next byte always starts a fresh
                    // frame whether or not this one passes.
                    globalTempList.Clear();

                    if (myChecksum.checkXOR(fullMessage) == true)
                    {
                        recState = true;
                        setDebugText("Good Acknowledge Checksum");
                    }
                    else
                    {
                        setDebugText("Bad Acknowledge Checksum");
                        recState = false;
                        // A bad checksum returns at once, and any remaining bytes from this read
                        // are dropped rather than added to the list.
                        return;
                    }
                }

            }
            else
            {
                globalTempList.Clear();
            }

        }//foreach i
    }//_processAcknowledgeOnlyResponse


    protected override Boolean _initiateBootload(Int32 comPortNumber, Boolean channelOpen)
    {
        Boolean initiateBootloadState = false;
        Byte[] bootStartData = null;

        // Uses serialCommunicationBaudRate, which the constructor set to 230400.
        mainSerialPort.BaudRate = serialCommunicationBaudRate;
        bootStartData = myRecorderCommand.bootloaderStart(ref standardMessageResponse, ref readMessageResponse, ref acknowledgeOnlyResponse);

        // channelOpen is passed straight through, so whether the port stays open depends on
        // _sendDataSerial.
        if (_sendDataSerial(comPortNumber, bootStartData, "Initiate Bootload - COMMAND: Bootloader", responseWaitTime, 0, maxMessageRetries, channelOpen) == true)
        {
            initiateBootloadState = true;
        }

        return initiateBootloadState;
    }//_initiateBootload

}// end of recorder_Bootloader
