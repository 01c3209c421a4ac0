/*
 * Models the fourth-generation D3X SAU on top of the third-generation class. The constructor fixes
 * the gauge counts, register layout and UI feature flags, and the overrides use them to talk
 * Modbus to the unit. Gauge detection first reads the two slave UIDs, then polls ten register
 * blocks and decodes each block's identity and counters from globalReceiveBuffer. Each block goes
 * to insertPermanentGauge or insertGenericSlave, which add nodes to mainDeviceList while counting
 * down the remaining internal and external allowances. Slots 9 and 10 are the slave slots, whose
 * UIDs searchUID matches against the loaded slave configurations. Both detection and the
 * slave-configuration write open the COM port only when the caller has not, and then close it
 * again themselves.
 */
using System;
using System.Collections.Generic;
using Talrafen;
using Talrafen.Device_Classes;
namespace Talrafen;

/// <summary>
/// The constructor overwrites the base class's gauge limits, addressing and feature fields, so
/// inherited code that reads them sees the values set here.
/// </summary>
public class D3X_SAU_Gen4 : D3X_SAU_Gen3
{
    #region Constructors
    /// <summary>
    /// All arguments go to the base constructor first. The body then stores several of them again
    /// and sets the fourth-generation layout, so any value the base constructor gave these fields
    /// is replaced.
    /// </summary>
    public D3X_SAU_Gen4(Action<string> setTextCallBack,
                        Action<string, int> showMessageCallBack,
                       Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
                       Action<string, int, int> updateToolStripCallBack,
                       Action endDataLoggingCallBack,
                       int maxMessageRetries,
                       double responseWaitTime,
                       int communicationBaudRate,
                       UInt32 deviceID,
                       UInt32 modelNumber,
                       UInt32 modbusAddress)
           : base(setTextCallBack,
                        showMessageCallBack,
                       messageBoxShow_PromptResponseCallBack,
                        updateToolStripCallBack,
                        endDataLoggingCallBack,
                       maxMessageRetries, 
                        responseWaitTime,
                        communicationBaudRate, 
                        deviceID,
                        modelNumber,
                        modbusAddress)
    {
        this.deviceID = deviceID;
        this.modelNumber_int = modelNumber;
        this.modbusAddress = modbusAddress;
        deviceSettings.newModbusAddress  = modbusAddress;

        prefix = deviceResource.deviceIDPrefix_192;
        deviceName = deviceResource.deviceIDName_192;
        productName = "D3X TDM";
        generationName = "4th Generation";
        // Detection polls maximumInternalGauges + maximumSpriteGauges = 10 slots, and the counts
        // also bound how many gauges can be placed as internal or external nodes.
        maximumInternalGauges = 8;
        maximumExternalGauges = 8;
        maximumSpriteGauges = 2;
        // Slot n's 64-register block starts at 1024 + (n - 1) * 128, so slot 1 reads at 1024, slot
        // 2 at 1152 and slot 10 at 2176.
        internalGaugeStartAddress = 1024;
        gaugeRegisterAddressOffset = 128;
        minimumSamplingRate = 1;
        communicationBaudRates = new[] { 9600, 115200 };
        // Retry count and wait time are the values every _sendData call in this class passes, both
        // in detection and in the slave-configuration write.
        this.maxMessageRetries = maxMessageRetries;
        this.responseWaitTime = responseWaitTime;
        this.communicationBaudRate = communicationBaudRate;

        // 4th Gen Features
        slaveDeviceName = deviceLanguageResource.str_Slave;
        // These flags switch parts of the user interface on or off for this generation. In this
        // group only externalTelemetryDeviceToggle_UI and piezoQuartzSelection_UI are off.
        slaveDeviceToggle_UI = true;
        externalTelemetryDeviceToggle_UI = false;
        piezoQuartzSelection_UI = false;
        multipleGain_UI = true;
        password_UI = true;
        rawFilterValues_UI = true;
        substituteValues_UI = true;
        peripheralDeviceSpeed_UI = true;
        logVoltage_UI = true;
        serialNumberFiltering_UI = true;
        lockScada_UI = true;
        timeDivisionMultiplex_UI = true;
        genericSlave_UI = true;

        // Two 4-20 mA measurements per gauge; detection likewise builds two fourToTwentyChannel
        // entries for every slot it reads.
        numberOfMeasurements_fourToTwenty = 2;
        measurements_Pressure = true;
        measurements_Temperature = true;
        measurements_Acceleration = true;
        measurements_Flow = false;
        measurements_Tension = false;

        // deviceSettings is replaced by a new SAUSettings sized for the eight internal gauges. The
        // newModbusAddress set above went onto the previous object, so it has to be assigned again
        // on the new one.
        deviceSettings = new SAUSettings(maximumInternalGauges);
        deviceSettings.newModbusAddress = modbusAddress;
       
    }
    #endregion

    #region Methods
    /// <summary>
    /// Returns false when either UID read or any slot read fails, and a failed slot read stops the
    /// loop at that slot. Otherwise it returns the result of the most recent insert, because each
    /// insertPermanentGauge or insertGenericSlave call overwrites doublePacketSuccess.
    /// mainDeviceList is emptied before the first slot read, so a failed detection can leave a
    /// partly built list.
    /// </summary>
    protected override bool _detectGauges(Int32 comPortNumber, bool channelOpen)
    {
        // Working copies of the allowed internal and external gauge totals. They are passed by ref
        // into insertPermanentGauge, or decremented directly for board 0x47, once per gauge
        // placed. Once a counter reaches zero, no further gauges are placed in that category.
        UInt32 internalGauges = totalNumberOfInternalGauges;
        UInt32 externalGauges = totalNumberOfExternalGauges;
        bool successOpen = true;

        byte[] commandArray = null;
        bool doublePacketSuccess = true;

        UInt32 readAddress;
        // Progress is detectedGauges / totalGauges as a percentage, kept in float so the division
        // does not truncate. detectedGauges starts at 1 and is incremented before each report, so
        // the first successful read reports 2 / 10 * 100 = 20.
        float totalGauges = maximumInternalGauges + maximumSpriteGauges;
        float detectedGauges = 1;

        string serialNumber_string;
        string boardType;

        // Counters decoded from each response are held as strings because they are assigned as
        // strings to the counter fields of the device node.
        string totalPackets = "";
        string comErrors = "";
        string subsErrors = "";
        string crossErrors = "";
        string headerError = "";
        // ----------------------------------------------

        if (channelOpen == true)
            successOpen = true;
        else
            successOpen = openComPort(comPortNumber, false);

        if (successOpen == true)
        {
            // UID bytes for slave 1 and slave 2, read before the slot loop so that slots 9 and 10
            // can be matched against the slave configurations.
            byte cdUIDHigh1 = 0;
            byte uidLow1 = 0;
            byte uidHigh2 = 0;
            byte uidLow2 = 0;

            // Called before the slot loop, ahead of any insertGenericSlave and searchUID lookups.
            loadSlaveConfigurationFiles();

            // Read the UIDs of the slaves from the SAU
            doublePacketSuccess = false;
            // One holding register at 0x100 is read for slave 1. A Modbus read response carries
            // address, function code and byte count in bytes 0 to 2, so the register's high and
            // low bytes arrive in bytes 3 and 4.
            commandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x100, 1, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, commandArray, "Reading UID Slave 1 - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
            {
                cdUIDHigh1 = globalReceiveBuffer[3];
                uidLow1 = globalReceiveBuffer[4];

                // Slave 2's UID at 0x120 is read only if the first read succeeded.
                // doublePacketSuccess becomes true only when both reads do, and without that no
                // gauge list is built.
                commandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x120, 1, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, commandArray, "Reading UID Slave 2 - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                {
                    uidHigh2 = globalReceiveBuffer[3];
                    uidLow2 = globalReceiveBuffer[4];
                    doublePacketSuccess = true;
                }
            }

    
            // Build Gauge List
            if (doublePacketSuccess == true)
            {
                // The previous gauge list is cleared only after both UID reads succeed.
                mainDeviceList.deleteAll();
                readAddress = internalGaugeStartAddress;
                for (int index = 1; index <= (maximumInternalGauges + maximumSpriteGauges); index++)
                {
                    // 64 input registers are 128 data bytes after the three-byte header, so every
                    // field decoded below lies within buffer offsets 3 to 122.
                    commandArray = myModbusCommand.readInputRegister(modbusAddress, readAddress, 64, ref modbusCommandCode, ref packetLength);

                    if (_sendData(comPortNumber, commandArray, "Reading Tool: " + Convert.ToString(index) + " - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, true) == true)
                    {
                        detectedGauges++;
                        updateToolStrip(deviceLanguageResource.str_DetectingGauges, 0, Convert.ToInt16(((detectedGauges / totalGauges) * 100F)));

                        // NOTE: _sendData receives the packet response in globalReceiveBuffer
                        UInt32 serialNumber = 0;
                        serialNumber_string = "";
                        UInt32 deviceIDHex = 0;
                        Int32 firmwareDateEncoding = 0;

                        // Hall Effect and 4-20 Gauges - BYTES 3 and 4
                        if (((globalReceiveBuffer[3] >= 65) && (globalReceiveBuffer[3] <= 90)) || ((globalReceiveBuffer[3] >= 97) && (globalReceiveBuffer[3] <= 122)))
                        {
                            serialNumber_string += Convert.ToChar(globalReceiveBuffer[3]);
                        }
                        if (((globalReceiveBuffer[4] >= 65) && (globalReceiveBuffer[4] <= 90)) || ((globalReceiveBuffer[4] >= 97) && (globalReceiveBuffer[4] <= 122)))
                        {
                            serialNumber_string += Convert.ToChar(globalReceiveBuffer[4]);
                        }
                        // Hall Effect and 4-20 Gauges - BYTES 5 - 6
                        serialNumber = (Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + Convert.ToUInt32(globalReceiveBuffer[6]);
                        // Hall Effect and 4-20 Gauges  - BYTES 9 and 10
                        firmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);
                        // Bytes 5-6 form a big-endian serial number. Bytes 9-10 form a big-endian
                        // day count that is added to the OLE Automation base date from
                        // FromOADate(0); 0x01 and 0x00 give 256 days. Only byte 8, the low byte of
                        // the 7-8 word, becomes the device ID that selects the switch case below.
                        DateTime firmwareDate = DateTime.FromOADate(0);
                        firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);
                        // Hall Effect and 4-20 Gauges  - BYTES 7 - 8
                        deviceIDHex = Convert.ToUInt32(globalReceiveBuffer[8]);

                        // D2 and D3 - BYTES 111 - 122
                        totalPackets = Convert.ToString(myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[111], globalReceiveBuffer[112], globalReceiveBuffer[113], globalReceiveBuffer[114]));
                        // Bytes 111-114 are assembled into the total packet count. Bytes 115-122
                        // form four big-endian 16-bit counters in this order: communication,
                        // substitute, cross-talk and header errors.
                        comErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[115]) << 8) + Convert.ToInt32(globalReceiveBuffer[116]));
                        subsErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[117]) << 8) + Convert.ToInt32(globalReceiveBuffer[118]));
                        crossErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[119]) << 8) + Convert.ToInt32(globalReceiveBuffer[120]));
                        headerError = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[121]) << 8) + Convert.ToInt32(globalReceiveBuffer[122]));

                        // 4-20ma Gauges Only
                        List<fourToTwentyChannel> fourToTwentyChannelList = new List<fourToTwentyChannel>();
                        // Each slot gets two consecutive 4-20 mA channel numbers, 2n - 1 and 2n,
                        // so slot 3 uses channels 5 and 6 and slot 10 uses 19 and 20.
                        fourToTwentyChannelList.Add(new fourToTwentyChannel(Convert.ToByte(2 * index - 1)));
                        fourToTwentyChannelList.Add(new fourToTwentyChannel(Convert.ToByte(2 * index)));

                        // Set by the cases that handle the board. It chooses whether the log block
                        // reports the newest list node or prints UNKNOWN DEVICE.
                        bool detectFound = false;

                        // Permanent Gauge to be inserted into mainDeviceNode
                        // or External Telemetry to be inserted into mainDeviceNode
                        // or Slave to be inserted into mainDeviceNode and genericSlaveDeviceNode

                        switch (deviceIDHex)
                        {
                            // Each recognised device ID picks a display name and, in most cases,
                            // is placed through insertPermanentGauge, whose result overwrites
                            // doublePacketSuccess.
                            case 0x40:  // D2-007
                                boardType = deviceResource.deviceIDName_64;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                                  serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                                  ref internalGauges, ref externalGauges);
                                detectFound = true;
                            break;
                            case 0x41:  // MPVx-xxx-C1-xP
                                boardType = deviceResource.deviceIDName_65;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                                  serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                                  ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            case 0x42:  // MFX-xxx-C1-xP - CONSISTENCY FACTOR
                                boardType = deviceResource.deviceIDName_66;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                                  serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                                  ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            // 0x43 only sets a name: nothing is inserted and detectFound stays
                            // false, so this board is logged as unknown.
                            case 0x43:  // Lubrication System - LUB 3.0
                                boardType = deviceResource.deviceIDName_67;
                                break;
                            case 0x46: // D3 Carbon Monoxide Analyzer
                                boardType = deviceResource.deviceIDName_70;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            // 0x47 is placed inline so that an internal entry gets node type 4
                            // instead of 1, with calibration validation. The external fallback
                            // uses type 2 without validation. When neither allowance applies
                            // nothing is inserted, though detectFound is still set.
                            case 0x47: // MFQ-xx-C1-xP
                                boardType = deviceResource.deviceIDName_71;
                                if (internalGauges != 0)
                                { 
                                    mainDeviceList.insertDevice(index, 4, boardType, serialNumber_string,
                                                                  serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList);
                                    internalGauges -= 1;
                                    doublePacketSuccess = _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                                }
                                else if ((deviceSettings.externalTelemetry1 == true) && (externalGauges != 0))
                                {
                                    mainDeviceList.insertDevice(index, 2, boardType, serialNumber_string,
                                                                  serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList);
                                    externalGauges -= 1;
                                }
                                detectFound = true;
                                break;
                            case 0xA2: // MT-xxx-C1-xP
                                boardType = deviceResource.deviceIDName_162;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            // 0xA3 in slot 9 or 10 becomes a generic slave when slave1 or slave2
                            // is on for that slot, using that slave's UID bytes and passing the
                            // slave number 1 or 2 as the serial number. If the flag is off nothing
                            // is inserted, yet detectFound is still set. In any other slot it is
                            // treated as a permanent gauge.
                            case 0xA3:  // Slave Board
                                // enter the if statement only if slave gauge slot
                                if ((index >= 9) && (index <= 10))
                                {
                                    boardType = deviceResource.deviceIDName_Generic;
                                    if ((deviceSettings.slave1 == true) && (index == 9))
                                        doublePacketSuccess = insertGenericSlave(index, boardType, deviceLanguageResource.str_Slave, 1, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList, cdUIDHigh1, uidLow1);
                                    else if ((deviceSettings.slave2 == true) && (index == 10))
                                        doublePacketSuccess = insertGenericSlave(index, boardType, deviceLanguageResource.str_Slave, 2, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList, uidHigh2, uidLow2);
                                }
                                else
                                {
                                    boardType = deviceResource.deviceIDName_163;
                                    doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);

                                }
                                detectFound = true;
                            break;
                            // Board ID 0x00 follows the same slave-slot rule as 0xA3, but
                            // detectFound is set only in the non-slave branch. A slave inserted
                            // here is therefore logged through the unknown-device branch.
                            case 0x00:  // Generic Board
                                // enter the if statement only if slave gauge slot
                                if ((index >= 9) && (index <= 10))
                                {
                                    boardType = deviceResource.deviceIDName_Generic;
                                    if ((deviceSettings.slave1 == true) && (index == 9))
                                        doublePacketSuccess = insertGenericSlave(index, boardType, deviceLanguageResource.str_Slave, 1, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList, cdUIDHigh1, uidLow1);
                                    else if ((deviceSettings.slave2 == true) && (index == 10))
                                        doublePacketSuccess = insertGenericSlave(index, boardType, deviceLanguageResource.str_Slave, 2, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList, uidHigh2, uidLow2);
                                }
                                else
                                {
                                    boardType = deviceResource.deviceIDName_Generic;
                                    doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                    detectFound = true;
                                }
                                break;
                            case 0xA4: // MPV-xxxx-C1-xP
                                boardType = deviceResource.deviceIDName_164;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            case 0xA5: // MV-xxx-C1-xP
                                boardType = deviceResource.deviceIDName_165;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            case 0xA6: // MFX-xxx-C1-xP - MASS FLOW
                                boardType = deviceResource.deviceIDName_166;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            case 0xAA:
                                boardType = deviceResource.deviceIDName_170;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            case 0xD5:  // MT2-xxx-LP-C1-D3X-xP
                                boardType = deviceResource.deviceIDName_213;
                                doublePacketSuccess = insertPermanentGauge(comPortNumber, index, boardType, serialNumber_string,
                                                               serialNumber, deviceIDHex, firmwareDateEncoding, fourToTwentyChannelList,
                                                               ref internalGauges, ref externalGauges);
                                detectFound = true;
                                break;
                            // Unrecognised IDs insert nothing and leave doublePacketSuccess
                            // unchanged, so detection moves on to the next slot.
                            default:  // unknown device - MASTER2
                                boardType = languageResource.str_UnknownDeviceID;
                            break;
                        }

                    // Print information to the data log        
                    if (detectFound == true)
                    {
                        // The counters decoded for this slot are written onto the most recently
                        // inserted node. The packet-error, missed-packet and consecutive-miss
                        // fields, which are not read from this response, get the not-applicable
                        // text.
                        if (mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1) != null)
                        {
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).totalPackets = totalPackets;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).communicationErrors = comErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).substituteErrors = subsErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).crossTalkErrors = crossErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).headerErrors = headerError;

                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).packetErrors = deviceLanguageResource.str_NotApplicable;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).missedPacketCount = deviceLanguageResource.str_NotApplicable;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).consecutiveMisses = deviceLanguageResource.str_NotApplicable;

                            setDebugText("GAUGE: " + Convert.ToString(index));
                            setDebugText("Serial Number: " + Convert.ToString(serialNumber));
                            setDebugText("Tool Type: " + mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).ToolType);
                            setDebugText("Board Type: " + Convert.ToString(deviceIDHex) + ": " + boardType);
                            setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardShortDateFormat));
                            setDebugText("");
                        }
                    }
                    else
                    {
                        setDebugText("UNKNOWN DEVICE");
                        setDebugText("Serial Number: " + Convert.ToString(serialNumber));
                        setDebugText("Board Type: " + Convert.ToString(deviceIDHex) + ": " + boardType);
                        setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardShortDateFormat));
                        setDebugText("");
                    }

                    }
                    else
                    {
                        // A slot that does not answer ends detection at once and makes the method
                        // return false; slots after it are never read.
                        doublePacketSuccess = false;
                        break;
                    }

                    // Address of the next slot's block: after slot 1 it is 1024 + 1 * 128 = 1152,
                    // and after slot 9 it is 1024 + 9 * 128 = 2176 for slot 10.
                    readAddress = internalGaugeStartAddress + Convert.ToUInt32(index * gaugeRegisterAddressOffset);
                }
            }
            // Closed only when this method opened it.
            if (channelOpen == false)
                closeComPort();
        }

        return doublePacketSuccess;
    }

    /// <summary>
    /// Places a gauge as internal (node type 1) while internal allowance remains, validating its
    /// calibration registers and returning that result. Otherwise it places it as external (node
    /// type 2) when externalTelemetry1 is on and external allowance remains. If neither applies,
    /// nothing is inserted and true is returned. With 8 internal allowed, the ninth permanent gauge
    /// falls through to the external branch.
    /// </summary>
    private bool insertPermanentGauge(Int32 comPortNumber, int gaugeIndex, string _boardType, string _prefix,
                                        UInt32 _serialNumber, UInt32 _deviceID, Int32 _firmwareDateEncoding, 
                                        List<fourToTwentyChannel> fourToTwentyChannelList,
                                        ref UInt32 internalGaugeCounter, ref UInt32 externalGaugeCounter)
    {

        bool retVal = true;

        if (internalGaugeCounter != 0)
        {
            mainDeviceList.insertDevice(gaugeIndex, 1, _boardType, _prefix,
                                        _serialNumber, _deviceID, _firmwareDateEncoding, fourToTwentyChannelList);
            internalGaugeCounter -= 1;
            // Calibration is checked on the node just inserted, which is the last one in
            // mainDeviceList.
            retVal = _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
        }
        else if ((deviceSettings.externalTelemetry1 == true) && (externalGaugeCounter != 0))
        {
            mainDeviceList.insertDevice(gaugeIndex, 2, _boardType, _prefix,
                                        _serialNumber, _deviceID, _firmwareDateEncoding, fourToTwentyChannelList);
            externalGaugeCounter -= 1;
            retVal = true;
        }
        return retVal;
    }

    /// <summary>
    /// Inserts a slave node with fixed measurement lists: pressure and temperature as the main
    /// measurements, and raw pressure and raw temperature, reported in counts, in a separate
    /// offload list. The name comes from the slave whose configuration matches the UID. With no
    /// match, both the name and the prefix become the unknown text. It always returns true.
    /// </summary>
    private bool insertGenericSlave(int gaugeIndex, string _boardType, string _prefix,
                                    UInt32 _serialNumber, UInt32 _deviceID,
                                    Int32 _firmwareDateEncoding,
                                    List<fourToTwentyChannel> fourToTwentyChannelList,
                                    byte UID_High, byte UID_Low)
    {
        measurementObject mOb;
        List<measurementObject> mOList= new List<measurementObject>();
        List<measurementObject> offloadMnOb = new List<measurementObject>();
        mOb = new measurementObject(deviceLanguageResource.str_Pressure, 0, 3);
        mOList.Add(mOb);
        mOb = new measurementObject(deviceLanguageResource.str_Temperature, 1, 3);
        mOList.Add(mOb);
        mOb = new measurementObject(deviceLanguageResource.str_RawPressure, 2, 0);
        mOb.outputUnits = deviceLanguageResource.str_Counts;
        offloadMnOb.Add(mOb);
        mOb = new measurementObject(deviceLanguageResource.str_RawTemperature, 3, 0);
        mOb.outputUnits = deviceLanguageResource.str_Counts;
        offloadMnOb.Add(mOb);


        bool retVal = true;
        
        // The lookup matches on this SAU's deviceID and model, the slot number and the two UID
        // bytes.
        genericSlaveDeviceNode gsdn = searchUID(UID_High, UID_Low, gaugeIndex);
        if (gsdn != null)
        {       
            mainDeviceList.insertDevice(gaugeIndex, gsdn.deviceName, 0, 3, mOList, offloadMnOb, _boardType, _prefix,
                                        _serialNumber, _deviceID, _firmwareDateEncoding, fourToTwentyChannelList);
        }
        else
        {
            mainDeviceList.insertDevice(gaugeIndex, deviceLanguageResource.str_Unknown, 0, 3, mOList, offloadMnOb, _boardType, deviceLanguageResource.str_Unknown,
                                        _serialNumber, _deviceID, _firmwareDateEncoding, fourToTwentyChannelList);
        }
        return retVal;
    }

    /// <summary>
    /// Scans every configuration of every slave for one whose deviceID and model equal this SAU's,
    /// whose toolslot equals the slot, and whose first two payload bytes equal the UID high and low
    /// bytes. It returns the slave that owns it. The scan does not stop at a hit, so with several
    /// matches the last in list order wins. It returns null when the list is null or nothing
    /// matches.
    /// </summary>
    genericSlaveDeviceNode searchUID( byte UID_High, byte UID_Low, int toolSlot)
    {
       genericSlaveDeviceNode retVal = null;
        
       if (genericSlaveDeviceList != null)
       {
           for (int slaveIndex = 0; slaveIndex < genericSlaveDeviceList.slaveList.Count; slaveIndex++)
           {
               for (int slaveConfigIndex = 0; slaveConfigIndex < genericSlaveDeviceList.slaveList[slaveIndex].configurationList.Count; slaveConfigIndex++)
               {
                   if ((genericSlaveDeviceList.slaveList[slaveIndex].configurationList[slaveConfigIndex].deviceID == deviceID) &&
                       (genericSlaveDeviceList.slaveList[slaveIndex].configurationList[slaveConfigIndex].model == modelNumber_string))
                   {
                       if (genericSlaveDeviceList.slaveList[slaveIndex].configurationList[slaveConfigIndex].toolslot == toolSlot)
                       {
                       if ((genericSlaveDeviceList.slaveList[slaveIndex].configurationList[slaveConfigIndex].payload[0] == UID_High) &&
                           (genericSlaveDeviceList.slaveList[slaveIndex].configurationList[slaveConfigIndex].payload[1] == UID_Low))
                           {
                           retVal = genericSlaveDeviceList.slaveList[slaveIndex];
                           }
                       }    
                    }
                }            
            }
        }
       return retVal;
    }

    /// <summary>
    /// Sends one slave configuration as a single Modbus write starting at
    /// configuration.startAddress, but only for function code 0x0A. A null or empty payload, or any
    /// other function code, sends nothing and reports success. It returns false only when the port
    /// cannot be opened or the _sendData call fails.
    /// </summary>
    protected override bool _writeGenericSlaveConfiguration(Int32 comPortNumber, genericSlaveConfiguration configuration, bool channelOpen)
    {
        bool successOpen = false;
        bool successWrite = false;
        byte[] commandArray = null;

        if (channelOpen == true)
            successOpen = true;
        else
            successOpen = openComPort(comPortNumber, false);

        if (successOpen == true)
        {
            if (configuration.payload != null)
            {
                if (configuration.payload.Length > 0)
                {
                    switch (configuration.functionCode)
                    {
                        case 0x0A: // write multiple holding registers
                            commandArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, configuration.startAddress, configuration.payload, ref modbusCommandCode, ref packetLength);

                            if (_sendData(comPortNumber, commandArray, "Write Generic Slave Configuration: Tool Slot: " + configuration.toolslot + " - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true) == true)
                            {
                                successWrite = true;
                            }
                            break;
                        default:
                            successWrite = true;
                            break;
                    }
                }
                else
                    successWrite = true;
            }
            else
                successWrite = true;

            if (channelOpen == false)
                closeComPort();
        }

        return successWrite;
    }

    #endregion
}
