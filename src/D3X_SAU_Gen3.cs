/*
 * Drives a third-generation D3X unit over Modbus through the genericSAU base class. connect reads
 * input registers 0-31 and holding registers 128-224 and parses them into deviceSettings. It then
 * scans ten gauge slots to rebuild mainDeviceList and measures latency. The write helpers mirror
 * the read layout: register r, which the startup parser finds at response[3 + 2*(r - 128)], is the
 * register a writer sends to. Every I/O helper takes channelOpen and opens or closes the port
 * itself only when it is false. Every reply lands in the shared globalReceiveBuffer, so each parse
 * must run right after its own _sendData call and before the next command.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using Talrafen.Device_Classes;
using System.Xml;
namespace Talrafen;

/**
<summary>
This class defines methods for communicating with the d3x data acquisition unit.
</summary>
*/
public class D3X_SAU_Gen3 : genericSAU
{
    // Variables
    private string[] symbolicNamesArray;

    /// <summary> 
    /// Constructor for the D3X class.
    /// </summary>
    /// <param name="setTextCallBack">callback function that writes to status bar text</param>
    /// <param name="showMessageCallBack">callback function that writes to status bar message</param>
    /// <param name="messageBoxShow_PromptResponseCallBack">callback function that creates a popup message and outpust user response</param>
    /// <param name="updateToolStripCallBack">callback for updating a toolstrip</param>
    /// <param name="endDataLoggingCallBack">callback for ending data logging</param>
    /// <param name="deviceID - unit32">The device ID for the device</param>
    /// <param name="modelNumber - uint32">The model number for the device.</param>
    public D3X_SAU_Gen3(Action<string> setTextCallBack, Action<string, int> showMessageCallBack, Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
                        Action<string, int, int> updateToolStripCallBack, Action endDataLoggingCallBack, int maxMessageRetries, double responseWaitTime,
                        int communicationBaudRate, uint deviceID, uint modelNumber, uint modbusAddress)
                        : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallBack,
                        maxMessageRetries, responseWaitTime)
    {
        // D3X specific constructor
        // Set the device ID
        this.deviceID = deviceID;
        //Set the modelNumber_int
        this.modelNumber_int = modelNumber;
        // Set the modbusAddress
        this.modbusAddress = modbusAddress;
        deviceSettings.newModbusAddress = modbusAddress;
        // Set the device ID inheritted variables
        this.prefix = deviceResource.deviceIDPrefix_192;
        this.deviceName = deviceResource.deviceIDName_192;
        this.productName = "D3X TDM";
        this.generationName = "3rd Generation";
        // Set the maximum number of channels for this generation of the device
        this.maximumInternalGauges = 8;
        this.maximumExternalGauges = 8;
        this.maximumSpriteGauges = 2;
        // 8 User Registers, 10 Device Registers, and 10 spare registers used, Gain 250 registers used
        this.internalGaugeStartAddress = 1024;
        // 512 registers allocated per Gauge
        this.gaugeRegisterAddressOffset = 128;  // Divided by 4 from 512 to match modbus addressin functions (512 registers allocated per gauge / 4 to match modbus grouping)
        this.minimumSamplingRate = 1;
        // Only the host link rates are listed here. The peripheral port speeds are separate
        // one-byte codes kept in deviceSettings and written by _writePeripheralCommunicationSpeed.
        this.communicationBaudRates = new int[] { 9600, 115200 };     // D3X3 baud rate
        this.maxMessageRetries = maxMessageRetries;         // Maximum allowable retries on a message send
        this.responseWaitTime = responseWaitTime;
        this.communicationBaudRate = communicationBaudRate;

        // Assign user interface settings
        this.slaveDeviceName = deviceLanguageResource.str_Sprite;
        // These _UI switches only tell the shared user interface which controls to offer for this
        // model. No method in this class reads them, so changing one does not change any register
        // traffic.
        this.slaveDeviceToggle_UI = true;
        this.externalTelemetryDeviceToggle_UI = true;
        this.piezoQuartzSelection_UI = false;
        this.multipleGain_UI = true;
        this.password_UI = true;
        this.rawFilterValues_UI = true;
        this.substituteValues_UI = true;
        this.peripheralDeviceSpeed_UI = true;
        this.logVoltage_UI = true;
        this.serialNumberFiltering_UI = true;
        this.lockScada_UI = true;
        this.timeDivisionMultiplex_UI = true;
        this.genericSlave_UI = false;

        // Two measurements per gauge match the pair of 4-20 channel numbers that _detectGauges
        // builds for every slot (2n-1 and 2n).
        numberOfMeasurements_fourToTwenty = 2;
        measurements_Pressure = true;
        measurements_Temperature = true;
        measurements_Acceleration = true;
        measurements_Flow = false;
        measurements_Tension = false;

        // Main communicationDetails object for internal settings
        deviceSettings = new SAUSettings(maximumInternalGauges);
    }

    /**
    <summary>Override connect method for D3X</summary>
    <param name="comPortNumber">desired com port number to be connected</param>
    <returns>returns true if the com port is opened and communication with the device is made</returns>
    */

    public override bool connect(int comPortNumber)
    {
        // Each stage below runs only when the one before it succeeded, so returnFlag becomes true
        // only when the whole sequence completes, up to and including the latency measurement.
        bool returnFlag = false;                                    // Flag used to return the function
        bool isReadSuccessful = true;                               // Flag used to indicate if the register reads were succesful
        // Progress is stepCount / 7 as a percentage. After the first read it is 1/7*100 = 14.28,
        // which Convert.ToInt16 rounds to 14; after the second read it is 28.57, shown as 29.
        float totalActions = 7;
        float stepCount = 0;
        byte[] response = null;

        // D3X INITIALIZATION SEQUENCE:
        // 1. Read input registers that provides the modbus address, device serial number, and model number and firmware date
        // 2. Read Holding Registers which provides all the system flags and settings data in a single response packet
        // 3. Set global parameters based on received data
        // 4. Scan the D3X for connected gauges and populate a parent node with child gauges also populated

        updateToolStrip(deviceLanguageResource.str_Connecting, 0, 0);
        // The port is opened once here, and every helper below is passed true, so none of them
        // opens or closes it. The single closeComPort at the end runs on every path inside this
        // block, whether the sequence succeeded or stopped early.
        if (openComPort(comPortNumber, false))
        {
            // Thirty-two input registers come back as 64 data bytes after the three-byte Modbus
            // reply header (address, function code, byte count). Data byte k therefore sits at
            // globalReceiveBuffer[3 + k], which is the offset scheme parseStartupInputRegisters
            // uses.
            response = myModbusCommand.readInputRegister(modbusAddress, 0, 32, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, response, "Read Input Registers", responseWaitTime, 0, maxMessageRetries, isReadSuccessful))
            {
                stepCount++;
                updateToolStrip(deviceLanguageResource.str_Connecting, 0, System.Convert.ToInt16(stepCount / totalActions * 100));
                // The parser reads the receive buffer that _sendData just filled, so it must run
                // before the next command overwrites that buffer.
                parseStartupInputRegisters(globalReceiveBuffer);

                // Ninety-seven holding registers starting at 128 return every setting in one reply
                // (194 data bytes). The high byte of register r arrives at response[3 + 2*(r -
                // 128)] and its low byte right after it, which accounts for every offset in
                // parseStartupHoldingRegisters; for example, register 137 maps to
                // response[21..22].
                response = myModbusCommand.readHoldingRegister(modbusAddress, 128, 97, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, response, "Read Holding Registers", responseWaitTime, 0, maxMessageRetries, isReadSuccessful))
                {
                    stepCount++;
                    updateToolStrip(deviceLanguageResource.str_Connecting, 0, System.Convert.ToInt16(stepCount / totalActions * 100));
                    parseStartupHoldingRegisters(globalReceiveBuffer);

                    // Detect Gauges and initialize parent node list
                    if (_detectGauges(comPortNumber, isReadSuccessful))
                    {
                        // Read units of measure from the Device class
                        setSIUnits(deviceSettings);

                        // Write symbolic names
                        if (symbolicNamesArray != null)
                        {
                            // Names are attached only after detection, because the device list
                            // exists only once _detectGauges has rebuilt it. Each node takes the
                            // name at GaugeIndex - 1, so slot 9, the first sprite slot, takes
                            // array entry 8.
                            for (int i = 0; i < mainDeviceList.ListSize; i++)
                            {
                                // The length check skips nodes whose index lies beyond the ten
                                // parsed names. A GaugeIndex of 0 would give index -1, pass this
                                // check and throw; the empty catch below swallows that, and the
                                // node keeps its existing name.
                                if (symbolicNamesArray.Length > mainDeviceList.getDeviceNode(i).GaugeIndex - 1)
                                {
                                    try
                                    {
                                        mainDeviceList.getDeviceNode(i).symbolicName = symbolicNamesArray[mainDeviceList.getDeviceNode(i).GaugeIndex - 1].Trim();
                                    }
                                    catch (IndexOutOfRangeException)
                                    {
                                    }
                                }
                            }
                        }

                        // Measure Communication latency after connection is made
                        stepCount++;
                        updateToolStrip(deviceLanguageResource.str_CalculatingLatency, 0, System.Convert.ToInt16(stepCount / totalActions * 100));
                        // Latency is measured last, with the port still open, and is stored in the
                        // base field communicationLatency through the ref argument. A failure here
                        // makes connect return false even though gauges were already detected and
                        // named.
                        if (_calculateCommunicationLatency(comPortNumber, ref communicationLatency, isReadSuccessful))
                        {
                            stepCount++;
                            updateToolStrip(deviceLanguageResource.str_CalculatingLatency, 0, System.Convert.ToInt16(stepCount / totalActions * 100));
                            // This debug block only reports values that were parsed earlier in
                            // connect, and it runs only when every stage has passed.
                            setDebugText("");
                            setDebugText("IDENTIFIED DEVICE: " + deviceName);
                            setDebugText("Serial Number: " + deviceSerialNumber_string);
                            setDebugText("Modbus Address: " + System.Convert.ToString(modbusAddress));
                            setDebugText("Device ID: " + System.Convert.ToString(deviceID));
                            setDebugText("Model Number: " + System.Convert.ToString(modelNumber_string));
                            setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat)); 
                            setDebugText("");
                            setDebugText("Number of On Board Gauges: " + System.Convert.ToString(totalNumberOfInternalGauges));
                            setDebugText("Number of External Gauges: " + System.Convert.ToString(totalNumberOfExternalGauges));
                            setDebugText("Connected Device Flag 1: " + System.Convert.ToString(connectedDeviceFlag1Value) + " [" + myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag1Value) +  "]", '0', 8));
                            setDebugText("");
                            // The 4-20 toggle values are reported only for modules that the
                            // connected-device flags marked as present.
                            if (deviceSettings.fourToTwentyModule1)
                            {
                                setDebugText("4 to 20: Module 1 Channel 1: " + System.Convert.ToString(deviceSettings.module1Output1ToggleValue));
                                setDebugText("4 to 20: Module 1 Channel 2: " + System.Convert.ToString(deviceSettings.module1Output2ToggleValue));
                                setDebugText("");
                            }
                            if (deviceSettings.fourToTwentyModule2)
                            {
                                setDebugText("4 to 20: Module 2 Channel 1: " + System.Convert.ToString(deviceSettings.module2Output1ToggleValue));
                                setDebugText("4 to 20: Module 2 Channel 2: " + System.Convert.ToString(deviceSettings.module2Output2ToggleValue));
                                setDebugText("");
                            }
                            returnFlag = true;
                        }
                    }
                }
            }
            closeComPort();
        }
        // False means either the port did not open or one stage failed. In the failure case
        // deviceSettings and mainDeviceList may already hold values from the stages that ran
        // before the failure.
        return returnFlag;
    }

    /**
    <summary>Method for handling the response to a read input register command for D3X</summary>
    <param name="response">the received response</param>
    <returns>Nothing. However, the response bytes are read into the main device structure variables for D3X</returns>
    */

    private void parseStartupInputRegisters(byte[] response)
    {
        // Offsets below use data byte k at response[3 + k] of the 32 input registers that connect
        // reads. response[12] is therefore the low byte of input register 4, and response[25..30]
        // cover input registers 11-13, the same clock bytes that _readClock fetches on its own.
        int year = 0;
        int month = 0;
        int day = 0;
        int hour = 0;
        int minute = 0;
        int second = 0;

        modelNumber_int = System.Convert.ToUInt32(response[12]); //  Model Number high and low bytes are not used,only the lower byte as it represnts axes number for towing dynamometers.

        // Model Number
        modelNumber_string = "";
        // The model string comes from the two ASCII characters at response[9] and response[10],
        // and a leading space is dropped. Bytes ' ' and 'A' give "A", while 'B' and 'C' give "BC".
        if (response[9] == 32)  // blank space ' ' char
        {
            modelNumber_string += (char)response[10];
        }
        else
        {
            modelNumber_string += (char)response[9];
            modelNumber_string += (char)response[10];
        }

         // Firmware Date
         firmwareDateEncoding = (System.Convert.ToInt32(response[13]) << 8) + System.Convert.ToInt32(response[14]);
         // The firmware date is a 16-bit day count, big-endian in response[13..14], added to the
         // OLE Automation epoch that FromOADate(0) returns. An encoding of 0x0102 = 258 lands 258
         // days after that epoch, and even 65535 stays well inside DateTime's range.
         firmwareDate = DateTime.FromOADate(0.0);
         firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);

        // Internal Clock
        try
        {
            // The clock is six BCD bytes: year within the century, month, day, hour, minute,
            // second. A byte of 0x59 reads as 59, and the year gets 2000 added. An impossible
            // value such as month 0 makes the DateTime constructor throw; the empty catch then
            // leaves deviceSettings.internalClock as it was.
            year = myTypeConversion.BCDToInt(response[25]) + 2000;
            month = myTypeConversion.BCDToInt(response[26]);
            day = myTypeConversion.BCDToInt(response[27]);
            hour = myTypeConversion.BCDToInt(response[28]);
            minute = myTypeConversion.BCDToInt(response[29]);
            second = myTypeConversion.BCDToInt(response[30]);
            deviceSettings.internalClock = new DateTime(year, month, day, hour, minute, second);
        }
        catch
        {

        }
    }

    /**
    <summary>Method for handling the response to a read holding register command for D3X</summary>
    <param name="response">the received response</param>
    <returns>Nothing. However, the response bytes are read into the main device structure variables for D3X</returns>
    */

    private void parseStartupHoldingRegisters(byte[] response)
    {
        // floatBytes is reused for every four-byte float below. Each group of four assignments has
        // to be complete before hexToFloat is called on it.
        byte[] floatBytes = new byte[4];

        // Gauge Gain Registers
        deviceSettings.gaugeGainList = new List<int>();
        // response[3..10] are registers 128-131, holding one gain byte per on-board gauge with
        // gauge 1 first. The list is rebuilt each time and always has exactly eight entries, the
        // same eight bytes that _writeGainRegisters sends back to register 128.
        for (int i = 3; i <= 10; i++)
        {
            deviceSettings.gaugeGainList.Add(response[i]);
        }

        // Device Serial Number
        deviceSerialNumber_int = myTypeConversion.assembleFourByteUInt(0, 0, response[13], response[14]);
        // The serial is the 16-bit register 133 (response[13..14]), zero-padded to five digits
        // after the model prefix, so 42 becomes prefix + "00042". Register 132 holds the prefix
        // characters that _setupDevice writes; it is not read here, so the prefix comes from the
        // resource.
        deviceSerialNumber_string = prefix + myCommonUtils.padString(System.Convert.ToString(deviceSerialNumber_int), '0', 5);
        deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;

        // Modbus Address
        modbusAddress = System.Convert.ToUInt32(response[15]);
        // response[15] is the high byte of register 134. The low byte at response[16] belongs to
        // something else, which is why _writeModbusAddress reads the register first and writes
        // that low byte back unchanged.
        deviceSettings.newModbusAddress = modbusAddress;

        // Number of Gauges
        totalNumberOfInternalGauges = System.Convert.ToUInt32(response[17]);
        // Register 135 packs the on-board count in its high byte (response[17]) and the external
        // count in its low byte (response[18]); _writeNumberOfPermanentGauges writes the same
        // split. response[19] is the high byte of register 136.
        deviceSettings.totalNumberOfInternalGauges = totalNumberOfInternalGauges;
        totalNumberOfExternalGauges = System.Convert.ToUInt32(response[18]);
        totalNumberOfSpriteGauges = System.Convert.ToUInt32(response[19]);

        // Sample Rate
        deviceSettings.sampleRate = (System.Convert.ToUInt32(response[21]) << 8) + System.Convert.ToUInt32(response[22]);

        // Connected and Communicating Devices
        connectedDeviceFlag1Value = (System.Convert.ToInt32(response[29]) << 8) + System.Convert.ToInt32(response[30]);
        // Register 141 (response[29..30]) carries the connected-device bits. This model has only
        // that one 16-bit flag word, so the second word is forced to zero before decoding.
        connectedDeviceFlag2Value = 0;
        // _setConnectedDevices has to run here, before gauge detection, because _detectGauges uses
        // the slave and external-telemetry flags it sets. Registers 142-143 follow: two voltage
        // codes (response[31], [32]) decoded by TDMAByteToVoltage, and two time bytes
        // (response[33], [34]) stored times ten. A raw 25 becomes 250, which reverses the divide
        // by 10 in _writeDeviceSettings.
        _setConnectedDevices(connectedDeviceFlag1Value, connectedDeviceFlag2Value);

        // 4 to 20 Module Connected Flag
        // Will be assumed from communicating devices

        // Gauge Supply Voltage

        deviceSettings.gaugeSupplyVoltage = TDMAByteToVoltage(response[31]);

        // Sync Pulse Step Voltage

        deviceSettings.syncPulseStepVoltage = TDMAByteToVoltage(response[32]);

        // Sync Pulse Step Time
        deviceSettings.syncPulseStepTime = response[33] * 10;

        // Time Slot Duration
        deviceSettings.timeSlotDuration = response[34] * 10;

        // Raw Pressure Filter 
        deviceSettings.rawPressureFilterHigh = myTypeConversion.assembleFourByteUInt(response[35], response[36], response[37], response[38]);
        // Each filter bound is a big-endian 32-bit value. Registers 144-151 hold pressure high,
        // pressure low, temperature high and temperature low, in that order, which is the order
        // _writeRawCountFilters sends.
        deviceSettings.rawPressureFilterLow = myTypeConversion.assembleFourByteUInt(response[39], response[40], response[41], response[42]);

        // Raw Temperature Filter Settings
        deviceSettings.rawTemperatureFilterHigh = myTypeConversion.assembleFourByteUInt(response[43], response[44], response[45], response[46]);
        deviceSettings.rawTemperatureFilterLow = myTypeConversion.assembleFourByteUInt(response[47], response[48], response[49], response[50]);

        // Substitution Settings
        floatBytes[0] = response[51];
        // Registers 152-156 hold the pressure and temperature substitutes as four-byte floats,
        // followed by a 16-bit sample count. This is the same 10-byte block that
        // _writeSubstituteValues writes to register 152.
        floatBytes[1] = response[52];
        floatBytes[2] = response[53];
        floatBytes[3] = response[54];
        deviceSettings.pressureSubstitute = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[55];
        floatBytes[1] = response[56];
        floatBytes[2] = response[57];
        floatBytes[3] = response[58];
        deviceSettings.temperatureSubstitute = myTypeConversion.hexToFloat(floatBytes);

        deviceSettings.numberOfSubstituedSamples = myTypeConversion.assembleTwoByteUInt(response[59], response[60]);

        // External Device Communication Speeds
        deviceSettings.externalTelemetrySpeed_Byte = response[61];
        // Registers 157-158 hold one speed code per port: external telemetry, sprite, SCADA, USB.
        // The raw byte is kept next to the baud rate so an unrecognised code can be written back
        // unchanged; for display, any unknown code is shown as 9600.
        switch (response[61])
        {
            case 0x5F:
                deviceSettings.externalTelemetrySpeed_Int = 9600;
                break;
            case 0x17:
                deviceSettings.externalTelemetrySpeed_Int = 38400;
                break;
            default:
                deviceSettings.externalTelemetrySpeed_Int = 9600;
                break;
        }

        deviceSettings.spriteSpeed_Byte = response[62];
        switch (response[62])
        {
            case 0x5F:
                deviceSettings.spriteSpeed_Int = 9600;
                break;
            case 0x17:
                deviceSettings.spriteSpeed_Int = 38400;
                break;
            default:
                deviceSettings.spriteSpeed_Int = 9600;
                break;
        }

        deviceSettings.scadaSpeed_Byte = response[63];
        // The SCADA and USB ports add two codes that the other ports lack: 0x2F for 19200 and 0x07
        // for 115200.
        switch (response[63])
        {
            case 0x5F:
                deviceSettings.scadaSpeed_Int = 9600;
                break;
            case 0x07:
                deviceSettings.scadaSpeed_Int = 115200;
                break;
            case 0x2F:
                deviceSettings.scadaSpeed_Int = 19200;
                break;
            default:
                deviceSettings.scadaSpeed_Int = 9600;
                break;
        }

        deviceSettings.USBSpeed_Byte = response[64];
        switch (response[64])
        {
            case 0x5F:
                deviceSettings.USBSpeed_Int = 9600;
                break;
            case 0x07:
                deviceSettings.USBSpeed_Int = 115200;
                break;
            case 0x2F:
                deviceSettings.USBSpeed_Int = 19200;
                break;
            default:
                deviceSettings.USBSpeed_Int = 9600;
                break;
        }

        // Password
        deviceSettings.password = response[68];

        // Flags_1 [logVoltages,LogCounts,Filter,Display,UnitsPressure_Bar,UnitsTemperature_Fah,UnitsPressureKPA_PSI,DimplieDecimal]
        string flag1 = myCommonUtils.padString(myTypeConversion.intToBinary(response[69]), '0', 8);
        // Password is read from response[68], the low byte of register 160, where _writePassword
        // puts it. Flags_1 is the high byte of register 161, expanded into an eight-character
        // '0'/'1' string. Each character index here matches the position where
        // _writeCoilHoldingRegisters appends the same setting, so a round trip keeps each flag in
        // place as long as binaryToInt reverses intToBinary.
        deviceSettings.logSystemVolts = (flag1[0] == '1');
        deviceSettings.logRawCounts = (flag1[1] == '1');
        deviceSettings.enableRawFilter = (flag1[2] == '1');
        deviceSettings.displayToggle = (flag1[3] == '1');
        // Pressure units use two characters. If index 4 is '0', the unit is bar and index 6 is
        // ignored. If index 4 is '1', index 6 chooses kPa ('1') or psi ('0'). In the bar case only
        // unitsPressure_Bar is assigned.
        if (flag1[4] == '0')
        {
            deviceSettings.unitsPressure_Bar = true;
        }
        else
        {
            deviceSettings.unitsPressure_Bar = false;
            if (flag1[6] == '1')
            {
                deviceSettings.unitsPressure_kPa = true;
                deviceSettings.unitsPressure_PSI = false;
            }
            else
            {
                deviceSettings.unitsPressure_PSI = true;
                deviceSettings.unitsPressure_kPa = false;
            }
        }
        // Temperature uses a single character: '1' at index 5 selects Fahrenheit, anything else
        // selects Celsius. Kelvin is never set from the device, although both export methods check
        // for it.
        if (flag1[5] == '1')
        {
            deviceSettings.unitsTemperature_Fahrenheit = true;
            deviceSettings.unitsTemperature_Celsius = false;
        }
        else
        {
            deviceSettings.unitsTemperature_Celsius = true;
            deviceSettings.unitsTemperature_Fahrenheit = false;
        }
        deviceSettings.impliedDecimalOneZeroPlace = (flag1[7] == '1');

        // Flags_2 [Display Raw,LockScada,RS485 Communication,ImpliedDecimal,SerialNumberFilter,Substitute,Password,Slave]
        string flag2 = myCommonUtils.padString(myTypeConversion.intToBinary(response[70]), '0', 8);
        // Flags_2 is the low byte of register 161 (response[70]). Index 7 is never read here, and
        // _writeCoilHoldingRegisters always writes it as '0'.
        deviceSettings.displayRaw = (flag2[0] == '1');
        deviceSettings.enableScadaLock = (flag2[1] == '1');
        deviceSettings.RS485CommunicationMode = (flag2[2] == '1');
        deviceSettings.impliedDecimal = (flag2[3] == '1');
        deviceSettings.enableGaugeSerialNumberFilter = (flag2[4] == '1');
        deviceSettings.enableDataSubstitute = (flag2[5] == '1');
        deviceSettings.enablePassword = (flag2[6] == '1');

        // Flags_3 [Tension units, Flow units, Acceleration units]
        string flag3 = myCommonUtils.padString(myTypeConversion.intToBinary(response[71]), '0', 8);
        // Flags_3 (response[71], the high byte of register 162) uses only its last three
        // characters: index 7 for acceleration, 6 for flow, 5 for tension. In each case '1'
        // selects the first-named unit. _writeCoilHoldingRegisters rebuilds this byte as "00000"
        // followed by tension, flow and acceleration.
        if (flag3[7] == '1')
        {
            deviceSettings.unitsAcceleration_metersPerSecondSquared = true;
            deviceSettings.unitsAcceleration_g = false;
        }
        else
        {
            deviceSettings.unitsAcceleration_metersPerSecondSquared = false;
            deviceSettings.unitsAcceleration_g = true;
        }
        if (flag3[6] == '1')
        {
            deviceSettings.unitsFlow_galonsPerMinute = true;
            deviceSettings.unitsFlow_litresPerMinute = false;
        }
        else
        {
            deviceSettings.unitsFlow_galonsPerMinute = false;
            deviceSettings.unitsFlow_litresPerMinute = true;
        }
        if (flag3[5] == '1')
        {
            deviceSettings.unitsTension_Pounds = true;
            deviceSettings.unitsTension_Newtons = false;
        }
        else
        {
            deviceSettings.unitsTension_Pounds = false;
            deviceSettings.unitsTension_Newtons = true;
        }

        // Flag_4 [Not Used for D3X]
        string flag4 = myCommonUtils.padString(myTypeConversion.intToBinary(response[72]), '0', 8);

        // 4 to 20 Settings        
        deviceSettings.module1Output1ToggleValue = response[81];
        // Registers 167 and 168 hold the 4-20 toggle bytes for module 1 (response[81], [82]) and
        // module 2 (response[83], [84]), with channel 1 in the high byte and channel 2 in the low
        // byte, matching _write4To20ToggleValues.
        deviceSettings.module1Output2ToggleValue = response[82];
        deviceSettings.module2Output1ToggleValue = response[83];
        deviceSettings.module2Output2ToggleValue = response[84];

        // Registers 169-176 hold module 1's four span floats (low and high for output 1, then for
        // output 2), and registers 177-184 hold module 2's. These are the same 16-byte blocks that
        // _write4To20Span sends to registers 169 and 177.
        floatBytes[0] = response[85];
        floatBytes[1] = response[86];
        floatBytes[2] = response[87];
        floatBytes[3] = response[88];
        deviceSettings.module1_Output1_LowSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[89];
        floatBytes[1] = response[90];
        floatBytes[2] = response[91];
        floatBytes[3] = response[92];
        deviceSettings.module1_Output1_HighSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[93];
        floatBytes[1] = response[94];
        floatBytes[2] = response[95];
        floatBytes[3] = response[96];
        deviceSettings.module1_Output2_LowSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[97];
        floatBytes[1] = response[98];
        floatBytes[2] = response[99];
        floatBytes[3] = response[100];
        deviceSettings.module1_Output2_HighSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[101];
        floatBytes[1] = response[102];
        floatBytes[2] = response[103];
        floatBytes[3] = response[104];
        deviceSettings.module2_Output1_LowSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[105];
        floatBytes[1] = response[106];
        floatBytes[2] = response[107];
        floatBytes[3] = response[108];
        deviceSettings.module2_Output1_HighSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[109];
        floatBytes[1] = response[110];
        floatBytes[2] = response[111];
        floatBytes[3] = response[112];
        deviceSettings.module2_Output2_LowSpan = myTypeConversion.hexToFloat(floatBytes);

        floatBytes[0] = response[113];
        floatBytes[1] = response[114];
        floatBytes[2] = response[115];
        floatBytes[3] = response[116];
        deviceSettings.module2_Output2_HighSpan = myTypeConversion.hexToFloat(floatBytes);

        // Symbolic Names
        symbolicNamesArray = new string[maximumInternalGauges + maximumSpriteGauges];
        // Names start at register 185 (response[117]). There are ten slots of four registers each,
        // eight ASCII bytes per slot, so slot i spans response[117 + 8i .. 124 + 8i]. The last
        // slot ends at response[196], the final data byte of the 97-register reply.
        int byteLocation = 117;
        string name = "";
        for (int i = 0; i < (maximumInternalGauges + maximumSpriteGauges); i++)
        {
            for (int j = 0; j < 8; j++)
            {
                // Only printable bytes (32-126) are kept; other bytes are skipped rather than
                // replaced. The result is trimmed, so a slot of eight spaces or eight zero bytes
                // gives an empty name, and the name buffer is reset before the next slot.
                if ((response[byteLocation] > 31) && (globalReceiveBuffer[byteLocation] < 127))
                {
                    name += Convert.ToChar(response[byteLocation]);
                }
                byteLocation++;
            }
            symbolicNamesArray[i] = name.Trim();
            name = "";
        }
    }

    /**
    <summary>Method for detecting gauges on the rail bus and adding them to the pressureCoupleMainList of the specified com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true if gauges were detected, else returns a false.</returns>
    */

    protected override bool _detectGauges(int comPortNumber, bool channelOpen)
    {
        // returnFlag only records whether the current slot held a recognised tool type. It is
        // cleared again before each slot's switch, and the method's own result does not depend on
        // it.
        bool returnFlag = false;
        // These local budgets start from the counts the holding registers reported. Each
        // recognised gauge is placed on board while the on-board budget lasts. After that it goes
        // to external only if external telemetry is enabled and external budget remains; otherwise
        // it is not inserted at all.
        uint internalGaugesRemaining = this.totalNumberOfInternalGauges;
        uint externalGaugesRemaining = this.totalNumberOfExternalGauges;
        bool isPortOpen = true;
        byte[] response = null;
        // The method returns readSuccess, which is false only when a slot read fails. A complete
        // scan that recognises no gauge still returns true.
        bool readSuccess = true;
        uint gaugeSerialNumber2;
        string gaugeName;
        uint gaugeToolTypeEnumeration;
        int gaugeFirmwareDateEncoding;
        DateTime gaugeFirmwareDate;
        string totalPackets = "";
        string communicationErrors = "";
        string substituteErrors = "";
        string crossTalkErrors = "";
        string headerErrors = "";
        // Progress is step / 10, covering eight on-board and two sprite slots. step starts at 1,
        // so the first successful slot already shows 2/10 = 20%.
        float maxSteps = maximumInternalGauges + maximumSpriteGauges;
        float step = 1;

        // Open the COM port if not already open
        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // The list is cleared before scanning. After a failed read it therefore holds only the
            // gauges found before the failure, not the previous list.
            mainDeviceList.deleteAll();     // Clear the list before re-acquiring the data
            // Slot n's registers begin at 1024 + (n - 1) * 128. The address starts at 1024 for
            // slot 1 and is recomputed at the bottom of the loop as 1024 + n * 128, giving 1152
            // for slot 2 and 2176 for slot 10.
            uint currentModbusAddress = this.internalGaugeStartAddress;
            for (int deviceIndex = 1; deviceIndex <= maximumInternalGauges + maximumSpriteGauges; deviceIndex++)
            {
                // Modbus read Holding Register Command
                response = myModbusCommand.readInputRegister(modbusAddress, currentModbusAddress, 64, ref modbusCommandCode, ref packetLength);
                // Each slot is read as 64 registers (128 data bytes), which is enough to reach the
                // counter fields at globalReceiveBuffer[111..122]. The port is already open, so
                // true is passed to _sendData.
                if (_sendData(comPortNumber, response, ("Reading Tool: " + Convert.ToString(deviceIndex) + " - COMMAND: Read Input Register"), responseWaitTime, 0, maxMessageRetries, true))
                {
                    step++;
                    updateToolStrip(deviceLanguageResource.str_DetectingGauges, 0, System.Convert.ToInt16(step / maxSteps * 100));

                    // Parse the returned data
                    gaugeSerialNumber2 = 0;
                    gaugeName = "";
                    gaugeToolTypeEnumeration = 0;
                    gaugeFirmwareDateEncoding = 0;

                    // Name of tool, bytes 3 and 4
                    if (((globalReceiveBuffer[3] >= 0x41) && (globalReceiveBuffer[3] <= 0x5A)) || ((globalReceiveBuffer[3] >= 0x61) && (globalReceiveBuffer[3] <= 0x7A)))
                    {
                        // The name keeps only ASCII letters A-Z and a-z from data bytes 3 and 4. A
                        // digit or a 0x00 byte is dropped, so the name can have zero, one or two
                        // characters.
                        gaugeName += Convert.ToChar(globalReceiveBuffer[3]);
                    }
                    if (((globalReceiveBuffer[4] >= 0x41) && (globalReceiveBuffer[4] <= 0x5A)) || ((globalReceiveBuffer[4] >= 0x61) && (globalReceiveBuffer[4] <= 0x7A)))
                    {
                        gaugeName += Convert.ToChar(globalReceiveBuffer[4]);
                    }

                    // The serial is a big-endian 16-bit value in bytes 5-6, and the tool type is
                    // byte 8. The firmware date is a big-endian day count in bytes 9-10, turned
                    // into a date the same way as the unit's own firmware date.
                    gaugeSerialNumber2 = (Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + Convert.ToUInt32(globalReceiveBuffer[6]);
                    gaugeFirmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);
                    gaugeFirmwareDate = DateTime.FromOADate(0.0);
                    gaugeFirmwareDate = gaugeFirmwareDate.AddDays(gaugeFirmwareDateEncoding);
                    gaugeToolTypeEnumeration = Convert.ToUInt32(globalReceiveBuffer[8]);
                    // Diagnostics are a 32-bit total packet count followed by four 16-bit error
                    // counters, all big-endian. They are kept as strings because the node stores
                    // them as text.
                    totalPackets = Convert.ToString(myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[111], globalReceiveBuffer[112], globalReceiveBuffer[113], globalReceiveBuffer[114]));
                    communicationErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[115]) << 8) + Convert.ToInt32(globalReceiveBuffer[116]));
                    substituteErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[117]) << 8) + Convert.ToInt32(globalReceiveBuffer[118]));
                    crossTalkErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[119]) << 8) + Convert.ToInt32(globalReceiveBuffer[120]));
                    headerErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[121]) << 8) + Convert.ToInt32(globalReceiveBuffer[122]));

                    // Create a 4 to 20 channel array that represents the 2 measurements on a dynamic torque sensor
                    List<fourToTwentyChannel> newFourToTwentyArray = new List<fourToTwentyChannel>();
                    // Each slot owns two consecutive 4-20 channel numbers: slot n gets 2n-1 and
                    // 2n. Slot 3 gets 5 and 6, and slot 10 gets 19 and 20.
                    newFourToTwentyArray.Add(new fourToTwentyChannel(Convert.ToByte((2 * deviceIndex) - 1)));
                    newFourToTwentyArray.Add(new fourToTwentyChannel(Convert.ToByte((2 * deviceIndex))));

                    returnFlag = false;
                    string gaugeToolTypeName;
                    // The second argument to insertDevice is 1 while the on-board budget lasts, 2
                    // for external overflow, 3 for enabled sprite slots, and 4 for tension gauges
                    // placed on board. Only placements of type 1 or 4 call
                    // _validateCalibrationRegisters, which reads calibration over the open port
                    // and records any problem on the node instead of stopping the scan.
                    switch (gaugeToolTypeEnumeration)
                    {
                        case (uint)deviceToolTypes.PressureGauge_Kulite:
                            gaugeToolTypeName = deviceResource.deviceIDName_64;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.PressureGauge_PressureSensors:
                            gaugeToolTypeName = deviceResource.deviceIDName_65;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.AcceleratorGauge:
                            gaugeToolTypeName = deviceResource.deviceIDName_66;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        // A tachometer is recognised by name only. returnFlag stays false, so the
                        // slot is logged under UNKNOWN DEVICE and nothing is inserted.
                        case (uint)deviceToolTypes.TachometerGauge:                            
                            gaugeToolTypeName = deviceResource.deviceIDName_67;                        
                            break;
                        
                        case (uint)deviceToolTypes.FlowMeter:
                            gaugeToolTypeName = deviceResource.deviceIDName_70;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        // A tension gauge placed on board uses type 4 instead of 1, but it still
                        // uses the on-board budget and still has its calibration validated. When
                        // it overflows, it becomes external like every other type.
                        case (uint)deviceToolTypes.Tension:
                            gaugeToolTypeName = deviceResource.deviceIDName_71;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 4, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.MultiDynamic:                      
                            gaugeToolTypeName = deviceResource.deviceIDName_162;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        // A sprite tool type in slot 9 or 10 is inserted as type 3 only when the
                        // matching slave1 or slave2 flag is set, and it does not use either
                        // budget. In slots 1-8, the same tool type is handled like any on-board
                        // gauge.
                        case (uint)deviceToolTypes.Sprite:
                            if ((deviceIndex == 9) || (deviceIndex == 10))
                            {
                                gaugeToolTypeName = deviceResource.deviceIDName_163;
                                if ((deviceSettings.slave1 && (deviceIndex == 9)) || (deviceSettings.slave2 && (deviceIndex == 10)))
                                {
                                    gaugeToolTypeName = deviceResource.Sprite;
                                mainDeviceList.insertDevice(deviceIndex, 3, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                }
                            }
                            else
                            {
                                gaugeToolTypeName = deviceResource.deviceIDName_163;
                                if (internalGaugesRemaining != 0)
                                {
                                    mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                    internalGaugesRemaining--;
                                    _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                                }
                                else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                                {
                                    mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                    externalGaugesRemaining--;
                                }
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.ExperimentalDevice:
                            gaugeToolTypeName = deviceResource.deviceIDName_164;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.AG_Series:
                            gaugeToolTypeName = deviceResource.deviceIDName_165;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.Velocity:
                            gaugeToolTypeName = deviceResource.deviceIDName_166;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.Flowsonix:
                            gaugeToolTypeName = deviceResource.deviceIDName_170;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        case (uint)deviceToolTypes.MultiVibration:
                            gaugeToolTypeName = deviceResource.deviceIDName_213;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        // A tool type of 0 is accepted as a generic gauge and placed by the same
                        // budget rules as the named types.
                        case 0:
                            gaugeToolTypeName = deviceResource.deviceIDName_Generic;
                            if (internalGaugesRemaining != 0)
                            {
                                mainDeviceList.insertDevice(deviceIndex, 1, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                internalGaugesRemaining--;
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);
                            }
                            else if (deviceSettings.externalTelemetry1 && (externalGaugesRemaining != 0))
                            {
                                mainDeviceList.insertDevice(deviceIndex, 2, gaugeToolTypeName, gaugeName, gaugeSerialNumber2, gaugeToolTypeEnumeration, gaugeFirmwareDateEncoding, newFourToTwentyArray);
                                externalGaugesRemaining--;
                            }
                            returnFlag = true;
                            break;
                        // Any other code is unrecognised. returnFlag stays false, so the slot is
                        // only written to the debug log.
                        default:
                            gaugeToolTypeName = Talrafen.languageResource.str_UnknownDeviceID;
                            break;
                    }

                    if (returnFlag)
                    {
                        // Diagnostics are written to the list's last node. The three fields this
                        // unit does not report are set to the not-applicable text so the display
                        // never shows stale values.
                        if (mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1) != null)
                        {
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).totalPackets = totalPackets;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).communicationErrors = communicationErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).substituteErrors = substituteErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).crossTalkErrors = crossTalkErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).headerErrors = headerErrors;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).packetErrors = deviceLanguageResource.str_NotApplicable;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).missedPacketCount = deviceLanguageResource.str_NotApplicable;
                            mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).consecutiveMisses = deviceLanguageResource.str_NotApplicable;

                            setDebugText("GAUGE: " + Convert.ToString(deviceIndex));
                            setDebugText("Serial Number: " + Convert.ToString(gaugeSerialNumber2));
                            setDebugText("Tool Type: " + Convert.ToString(gaugeToolTypeEnumeration) + ": " + gaugeToolTypeName);
                            setDebugText("Firmware Date: " + gaugeFirmwareDate.ToString(deviceResource.standardShortDateFormat));
                            setDebugText(""); 
                        }
                    }
                    else
                    {
                        setDebugText("UNKNOWN DEVICE");
                        setDebugText("Serial Number: " + Convert.ToString(gaugeSerialNumber2));
                        setDebugText("Tool Type: " + Convert.ToString(gaugeToolTypeEnumeration) + ": " + gaugeToolTypeName);
                        setDebugText("Firmware Date: " + gaugeFirmwareDate.ToString(deviceResource.standardShortDateFormat));
                        setDebugText("");
                    }
                }
                else
                {
                    // A failed read ends the scan immediately: later slots are not tried and the
                    // method returns false. The port is still closed below if this method opened
                    // it.
                    readSuccess = false;
                    break;
                }
                currentModbusAddress = internalGaugeStartAddress + System.Convert.ToUInt32(deviceIndex * gaugeRegisterAddressOffset);
            }

            // Only a port that this method opened is closed here. When channelOpen is true, the
            // caller keeps ownership of the port.
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return readSuccess;
    }

    /**
    <summary>Method for assembling the connected device flags of the D3X</summary>
    <param name="deviceSettings">The settings holding the connected device states</param>
    <param name="connectFlag1">the returned uint16 for flags 1 - 16</param>
    <param name="connectFlag2">the returned uint16 for flags 17 - 32</param>
    */
   
    protected override void _getConnectedDevices(SAUSettings deviceSettings, ref int connectFlag1, ref int connectFlag2)
    {
        // Both strings start from the flag words last read from the device. Positions 0-10 of
        // flag1, and all of flag2, are therefore sent back unchanged; only the last five
        // characters of flag1 are overwritten from deviceSettings.
        StringBuilder flag1 = new StringBuilder(myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag1Value), '0', 16));
        StringBuilder flag2 = new StringBuilder(myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag2Value), '0', 16));

        // External Telemetry Device Connected
        if (deviceSettings.externalTelemetry1)
        {
            // Character 15, the last of the 16, is external telemetry. Characters 14 and 13 are
            // slave 1 and slave 2, and 12 and 11 are the two 4-20 modules, the same positions
            // _setConnectedDevices decodes.
            flag1[15] = '1';
        }
        else
        {
            flag1[15] = '0';
        }

        if (deviceSettings.slave1)
        {
            flag1[14] = '1';
        }
        else
        {
            flag1[14] = '0';
        }

        if (deviceSettings.slave2)
        {
            flag1[13] = '1';
        }
        else
        {
            flag1[13] = '0';
        }

        // 4-20 Module 1
        if (deviceSettings.fourToTwentyModule1)
        {
            flag1[12] = '1';
        }
        else
        {
            flag1[12] = '0';
        }

        // 4-20 Module 2
        if (deviceSettings.fourToTwentyModule2)
        {
            flag1[11] = '1';
        }
        else
        {
            flag1[11] = '0';
        }

        // The edited strings are turned back into integers. _writeConnectedDeviceFlags sends only
        // connectFlag1, to register 141.
        connectFlag1 = myTypeConversion.binaryToInt(flag1.ToString());
        connectFlag2 = myTypeConversion.binaryToInt(flag2.ToString());
    }

    protected override void _setConnectedDevices(int connectFlag1, int connectFlag2)
    {
        // Decodes the 16-bit word from register 141 into the five presence flags. It reverses
        // exactly the character positions that _getConnectedDevices sets, and the second word is
        // ignored.
        string flag1 = myCommonUtils.padString(myTypeConversion.intToBinary(connectFlag1), '0', 16);
        deviceSettings.externalTelemetry1 = (flag1[15] == '1');
        deviceSettings.slave1 = (flag1[14] == '1');
        deviceSettings.slave2 = (flag1[13] == '1');
        deviceSettings.fourToTwentyModule1 = (flag1[12] == '1');
        deviceSettings.fourToTwentyModule2 = (flag1[11] == '1');
    }

    protected override bool _validateCalibrationRegisters(int comPortNumber, deviceNode deviceNode, bool channelOpen)
    {
        // The result reports whether calibration could be read, not whether it passed. Mismatches
        // set statusOK to false and add text to errorConditionsList but still return true. Sensor
        // types other than 1 and 4, including 0, return false without touching the node.
        bool returnFlag = false;
        uint calibrationType_uint = 0;
        if (deviceNode != null)
        {
            switch (deviceNode.SensorTypeEnumeration)
            {

                case 0:
                    // error condition, do nothing
                    break;
                case 1:     // Pressure and temperature
                    setDebugText("VALIDATING CALIBRATION FILES");

                    // The read fills deviceNode.calibrationInfo in place through the ref argument,
                    // so the node's earlier calibration is replaced before any check runs.
                    if (_readCalibrationFiles_PT(comPortNumber, deviceNode, ref calibrationType_uint, ref deviceNode.calibrationInfo, channelOpen))
                    {
                        if (deviceNode.calibrationInfo.toolPolyCal != null)
                        {
                            // Verify calibration and device serial numbers agree
                            if (myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber) != deviceNode.serialNumber)
                            {
                                // The serial text in the calibration is parsed back to a number
                                // before it is compared with the node's serial, so "00042" and 42
                                // count as equal.
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + "\n" + deviceLanguageResource.str_Gauge + ": " + myCommonUtils.padString(Convert.ToString(deviceNode.serialNumber), '0', 5) + "\n" + deviceLanguageResource.str_CalibrationFile + ": " + myCommonUtils.padString(Convert.ToString(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber)), '0', 5));
                            }

                            // Verify cff and cft serial numbers agree
                            if (deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber != deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber)
                            {
                                // The pressure and temperature serials are compared as strings.
                                // Both come from the same five-digit padding in
                                // _parseCalibration_PT, so equal numbers always give equal text.
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CffCftSerialsDoNotMatch + "\n" + "cff " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber + "\n" + "cft " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber);
                            }

                            // Verify cff is not initialization value
                            if (compareCalibrations_PT(deviceNode.calibrationInfo, initializationCalibrations) == true)
                            {
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add("cff " + deviceLanguageResource.str_InitializationCalDetected + ".");
                            }

                            // Verify cft is not initialization value
                            if (compareCalibrations_PT(deviceNode.calibrationInfo, initializationCalibrations) == true)
                            {
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add("cft " + deviceLanguageResource.str_InitializationCalDetected + ".");
                            }
                        }
                        else
                        {
                            // A read that succeeded but produced no polyCal is recorded on the
                            // node as a communication failure, while the method still returns
                            // true.
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                        }
                        returnFlag = true;
                    }
                    else
                    {
                        returnFlag = false;
                        deviceNode.statusOK = false;
                        deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                    }
                    break;
                case 4:     // Vibrational
                    setDebugText("VALIDATING CALIBRATION FILES");
                    // Vibration gauges keep all three axes in one block. All three axis objects
                    // must exist before any serial comparison runs.
                    if (_readCalibrationFiles_V(comPortNumber, deviceNode, ref deviceNode.calibrationInfo, channelOpen))
                    {

                        // Verify data structures are not null
                        if ((deviceNode.calibrationInfo.toolPolyCal_VibrationX != null) && (deviceNode.calibrationInfo.toolPolyCal_VibrationY != null) && (deviceNode.calibrationInfo.toolPolyCal_VibrationZ != null))
                        {
                            // Verify calibration and device serial numbers agree
                            if (myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber) != deviceNode.serialNumber)
                            {
                                // Only the X axis serial is compared with the gauge serial; Y and
                                // Z are compared with X. One bad block can therefore add up to
                                // three messages to the node.
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + "\n" + deviceLanguageResource.str_Gauge + ": " + deviceNode.serialNumber + "\n" + deviceLanguageResource.str_CalibrationFile + ": " + myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber));
                            }

                            // Verify cvx, cvy and crz serial numbers agree
                            if (deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber != deviceNode.calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.serialNumber)
                            {
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add(deviceLanguageResource.str_VibrationSerialsDoNotMatch + "\n" + "X-Axis: " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber + "\n" + "Y-Axis: " + deviceLanguageResource.str_Serial + ": " +deviceNode.calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.serialNumber);
                            }
                            if (deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber != deviceNode.calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.serialNumber)
                            {
                                deviceNode.statusOK = false;
                                deviceNode.errorConditionsList.Add(deviceLanguageResource.str_VibrationSerialsDoNotMatch + "\n" + "X-Axis: " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber + "\n" + "Z-Axis: " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.serialNumber);
                            }
                        }
                        else
                        {
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                        }
                        returnFlag = true;
                    }
                    else
                    {
                        returnFlag = false;
                        deviceNode.statusOK = false;
                        deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                    }
                    break;            
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for reading calibration files from a specific gauge on a given com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="node">The deviceNode of the device the wish to read the alibrations from</param>
    <param name="calibrationType">A single value from the various pic firmware calibration types.
                                Types:      1 - Pressure and Temperature Calibrations</param>
    <param name="calibrationInfo">The polyCal structure that returns cafs, cfs, and cgd files</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were read success full, else returns false</returns> 
    */

    protected override bool _readCalibrationFiles_PT(int comPortNumber, deviceNode node, ref uint calibrationType, ref calibrationObject calibrationInfo, bool channelOpen)
    {
        bool isPortOpen = false;
        bool returnFlag = false;
        uint startAddress;

        // Assign the calibration type prefix and unit types so the program knows how to parse the raw calibration files from the pic firmware
        coefficientObject_PT caff = new coefficientObject_PT();
        coefficientObject_PT cafs = new coefficientObject_PT();

        caff.CT = "Pressure";   // Prefix of calibration file
        caff.CU = "psiA";          // Units of calibration

        cafs.CT = "Temperature";   // Prefix of calibration file
        cafs.CU = "degC";          // Units of calibration

        // Open the COM port if not already open
        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // Each gauge owns a calibration area that starts at 2304 + (GaugeIndex - 1) * 512. For
            // gauge 1 the pressure block is at 2304 and the temperature block at 2560; for gauge 2
            // they are at 2816 and 3072. The write path uses the same addresses.
            startAddress = System.Convert.ToUInt16((node.GaugeIndex - 1) * 512 + 2304);
            // The calibration type is always 1 on this unit, whatever the sensor; callers receive
            // it through the ref argument.
            calibrationType =1;
            // Temperature is read only after pressure succeeded. toolPolyCal is replaced only when
            // both blocks parsed, so a failure leaves the earlier calibration in calibrationInfo.
            if (this._readCalibrationBlock_PT(comPortNumber, startAddress, ref caff, true))
            {
                startAddress = System.Convert.ToUInt16((node.GaugeIndex - 1) * 512 + 2560);

                if (this._readCalibrationBlock_PT(comPortNumber, startAddress, ref cafs, true))
                {
                    calibrationInfo.toolPolyCal = new polyCal(caff, cafs);
                    returnFlag = true;
                }
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for reading calibration files from a specific gauge on a given com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="node">The deviceNode of the device the wish to read the alibrations from</param>
    <param name="calibrationInfo">The polyCal structure that returns cafs, cfs, and cgd files</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were read success full, else returns false</returns> 
    */

    protected override bool _readCalibrationFiles_V(int comPortNumber, deviceNode node, ref calibrationObject calibrationInfo, bool channelOpen)
    {
        bool isPortOpen = false;
        bool returnFlag = false;
        uint startAddress;

        // Assign the calibration type prefix and unit types so the program knows how to parse the raw calibration files from the pic firmware
        coefficientObject_V cvx = new coefficientObject_V();
        coefficientObject_V cvy = new coefficientObject_V();
        coefficientObject_V cvz = new coefficientObject_V();

        cvx.CT = "Vibration";   // Prefix of calibration file
        cvx.CU = "G";          // Units of calibration

        cvy.CT = "Vibration";   // Prefix of calibration file
        cvy.CU = "G";          // Units of calibration

        cvz.CT = "Vibration";   // Prefix of calibration file
        cvz.CU = "G";          // Units of calibration

        // Open the COM port if not already open
        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // All three axes share one block at the gauge's first calibration address (2304 for
            // gauge 1), so a single block read covers them.
            startAddress = System.Convert.ToUInt16((node.GaugeIndex - 1) * 512 + 2304);
            if (this._readCalibrationBlock_V(comPortNumber, startAddress, ref cvx, ref cvy, ref cvz, true))
            {
                // The axis objects are wrapped only after the whole block has parsed. On failure,
                // the earlier vibration calibrations stay in calibrationInfo.
                calibrationInfo.toolPolyCal_VibrationX = new polyCal_Vibration(cvx);
                calibrationInfo.toolPolyCal_VibrationY = new polyCal_Vibration(cvy);
                calibrationInfo.toolPolyCal_VibrationZ = new polyCal_Vibration(cvz);
                returnFlag = true;
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for reading a calibration block from a specific gauge on a given com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="startAddress">the modbus start address for the first holding register. This can be obtained by using code (node.GaugeIndex - 1) * 512 + 2304</param>
    <param name="coefficientObject">a single value from the various pic firmware calibration types.
                            Types:      1 - Pressure and Temperature Calibrations</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were read success full, else returns false</returns> 
    */

    protected bool _readCalibrationBlock_PT(int comPortNumber, uint startAddress, ref coefficientObject_PT coefficientObject, bool channelOpen)
    {
        // The calibration block is read in two halves of 64 registers each
        bool isPortOpen = false;
        byte[] command = null;
        bool returnFlag = false;
        // The block buffer is 256 bytes (gaugeRegisterAddressOffset * 2), that is 128 registers.
        // Each half is 64 registers or 128 bytes, which is tempBuffer.Length * 0.5.
        byte[] tempBuffer = new byte[gaugeRegisterAddressOffset * 2];

        // Open the COM port if not already open
        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // Send Command 1
            command = myModbusCommand.readHoldingRegister(modbusAddress, startAddress, 64, ref modbusCommandCode, ref packetLength);
            // channelOpen is passed straight to _sendData. The calibration readers in this class
            // always pass true because they share a port that is already open.
            if (_sendData(comPortNumber, command, "Read Calibration 1st Half - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Data starts after the three-byte Modbus header, so globalReceiveBuffer[3..130]
                // are copied to tempBuffer[0..127].
                for (int count = 3; count < (3 + Convert.ToInt16(tempBuffer.Length * 0.5)); count++)
                {
                    tempBuffer[count - 3] = globalReceiveBuffer[count];
                }
                // The start address moves by 256 / 2 * 0.5 = 64 registers, the size of the half
                // just read; for example, 2304 becomes 2368.
                startAddress += Convert.ToUInt32(tempBuffer.Length / 2 * 0.5);

                // Send Command 2
                command = myModbusCommand.readHoldingRegister(modbusAddress, startAddress, 64, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, command, "Read Calibration 2nd Half - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    for (int count = 3; count < (3 + Convert.ToInt16(tempBuffer.Length * 0.5)); count++)
                    {
                        // The second half goes to tempBuffer[128..255], giving one contiguous
                        // image of the 128-register block for the parser.
                        tempBuffer[count - 3 + Convert.ToInt16(tempBuffer.Length * 0.5)] = globalReceiveBuffer[count];
                    }
                    // Parsing happens only after both halves have arrived, so a failed second read
                    // leaves coefficientObject unchanged.
                    _parseCalibration_PT(tempBuffer, ref coefficientObject);
                    returnFlag = true;
                }
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for reading a calibration block from a specific gauge on a given com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="startAddress">the modbus start address for the first holding register. This can be obtained by using code (node.GaugeIndex - 1) * 512 + 2304</param>
    <param name="coefficientObject">a single value from the various pic firmware calibration types.
                            Types:      1 - Pressure and Temperature Calibrations</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were read success full, else returns false</returns> 
    */

    protected bool _readCalibrationBlock_V(int comPortNumber, uint startAddress, ref coefficientObject_V coefficientObjectX, ref coefficientObject_V coefficientObjectY, ref coefficientObject_V coefficientObjectZ, bool channelOpen)
    {
        // The calibration block is read in two halves of 64 registers each
        bool isPortOpen = false;
        byte[] command = null;
        bool returnFlag = false;
        byte[] tempBuffer = new byte[gaugeRegisterAddressOffset * 2];

        // Open the COM port if not already open
        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // Send Command 1
            command = myModbusCommand.readHoldingRegister(modbusAddress, startAddress, 64, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Read Calibration 1st Half - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                for (int count = 3; count < (3 + Convert.ToInt16(tempBuffer.Length * 0.5)); count++)
                {
                    tempBuffer[count - 3] = globalReceiveBuffer[count];
                }
                startAddress += Convert.ToUInt32(tempBuffer.Length/2 * 0.5);

                // Send Command 2
                command = myModbusCommand.readHoldingRegister(modbusAddress, startAddress, 64, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, command, "Read Calibration 2nd Half - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    for (int count = 3; count < (3 + Convert.ToInt16(tempBuffer.Length * 0.5)); count++)
                    {
                        tempBuffer[count - 3 + Convert.ToInt16(tempBuffer.Length * 0.5)] = globalReceiveBuffer[count];
                    }
                    // This is the same two-half read as the pressure/temperature block; only the
                    // parser differs, splitting the 256 bytes into X, Y and Z objects.
                    _parseCalibration_V(tempBuffer, ref coefficientObjectX, ref coefficientObjectY, ref coefficientObjectZ);
                    returnFlag = true;
                }
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writting a calibration files to a gauge on the connected com port. If writing is successfull, validation will also be performed</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="deviceNode">The device node of the device being written to</param>
    <param name="pressreCoefficients">The coefficient objecct of the pressure calibration
    <param name="temperatureCoefficients">The coefficient object of the temperature calibration to be written</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were written successfully, else returns a false.</returns>
    */

    protected override bool _writeCalibrationFiles_PT(int comPortNumber, deviceNode deviceNode, coefficientObject_PT pressureCoefficients, coefficientObject_PT temperatureCoefficients, bool channelOpen)
    {
        bool isPortOpen = false;
        bool returnFlag = false;
        uint startAddress = 0;
        // Progress is step / 2: 50% after the pressure block and 100% after the temperature block,
        // with validation shown at the 100% mark.
        float stepCount = 2.0F; // Write caff, cfs, validate
        float step = 0.0F;

        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            updateToolStrip(deviceLanguageResource.str_WritingPressureCalibrations, 0, 0);
            setDebugText("Writing Pressure Coefficients");
            // Pressure goes to the gauge's first calibration address and temperature 256 registers
            // later, the same addresses _readCalibrationFiles_PT reads back from.
            startAddress = System.Convert.ToUInt32((deviceNode.GaugeIndex - 1) * 512 + 2304);
            if (_writeCalibrationBlock_PT(comPortNumber, startAddress, pressureCoefficients, true))
            {
                step++;
                updateToolStrip(deviceLanguageResource.str_WritingTemperatureCalibrations, 0, System.Convert.ToInt16((step / stepCount) * 100));
                setDebugText("Writing Temperature Coefficients");
                startAddress = System.Convert.ToUInt32((deviceNode.GaugeIndex - 1) * 512 + 2560);
                if (_writeCalibrationBlock_PT(comPortNumber, startAddress, temperatureCoefficients, true))
                {
                    step++;
                    updateToolStrip(deviceLanguageResource.str_ValidatingCalibrationFiles, 0, System.Convert.ToInt16(step / stepCount * 100));
                    // Validation reads both blocks back from the device into
                    // deviceNode.calibrationInfo and checks the serials. It returns true whenever
                    // the read works, so a written mismatch shows up on the node, not as a failed
                    // write.
                    if (_validateCalibrationRegisters(comPortNumber, deviceNode, true))
                    {
                        returnFlag = true;
                        // The node's calibration is then built from the objects the caller passed
                        // in, replacing the copy that validation just read.
                        deviceNode.calibrationInfo.toolPolyCal = new polyCal(pressureCoefficients, temperatureCoefficients);
                        updateToolStrip(deviceLanguageResource.str_CalFileSavedToDevice, 0, 0);
                    }
                }
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writting a calibration files to a gauge on the connected com port. If writing is successfull, validation will also be performed</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="deviceNode">The device node of the device being written to</param>
    <param name="vibrationCoefficients">The coefficient object for the vibration calibration to be written</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were written successfully, else returns a false.</returns>
    */

    protected override bool _writeCalibrationFiles_V(int comPortNumber, deviceNode deviceNode, coefficientObject_V vibrationCoefficientsX, coefficientObject_V vibrationCoefficientsY, coefficientObject_V vibrationCoefficientsZ, bool channelOpen)
    {
        bool isPortOpen = false;
        bool returnFlag = false;
        uint startAddress = 0;
        // One block holds all three axes, so progress goes from 0 to 100% after a single write.
        float stepCount = 1.0F;
        float step = 0.0F;

        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            updateToolStrip(deviceLanguageResource.str_WritingPressureCalibrations, 0, 0);
            setDebugText("Writing Vibration Coefficients");
            // The three-axis block goes to the gauge's first calibration address, the same address
            // _readCalibrationFiles_V reads.
            startAddress = System.Convert.ToUInt32((deviceNode.GaugeIndex - 1) * 512 + 2304);
            if (_writeCalibrationBlock_V(comPortNumber, startAddress, vibrationCoefficientsX, vibrationCoefficientsY, vibrationCoefficientsZ, true))
            {
                step++;
                updateToolStrip(deviceLanguageResource.str_ValidatingCalibrationFiles, 0, System.Convert.ToInt16(step / stepCount * 100));
                if (_validateCalibrationRegisters(comPortNumber, deviceNode, true))
                {
                    returnFlag = true;
                    // The axis calibrations are stored from the caller's objects only after the
                    // read-back validation succeeded.
                    deviceNode.calibrationInfo.toolPolyCal_VibrationX = new polyCal_Vibration(vibrationCoefficientsX);
                    deviceNode.calibrationInfo.toolPolyCal_VibrationY = new polyCal_Vibration(vibrationCoefficientsY);
                    deviceNode.calibrationInfo.toolPolyCal_VibrationZ = new polyCal_Vibration(vibrationCoefficientsZ);
                    updateToolStrip(deviceLanguageResource.str_CalFileSavedToDevice, 0, 0);
                }
            }

            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writting a calibration file block to a gauge on the connected com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="startAddress">The start address to write to</param>
    <param name="coefficientObject">PT type coefficient object to write to the device</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were written successfully, else returns a false.</returns>
    */

    protected bool _writeCalibrationBlock_PT(int comPortNumber, uint startAddress, coefficientObject_PT coefficientObject, bool channelOpen)
    {
        // Has to be written in two halves as not to overload the device buffer
        bool isPortOpen = false;
        bool returnFlag = false;
        byte[] command = null;
        byte[] byteBuffer = null;
        byte[] sendBuffer = null;

        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // The prepared image is 256 bytes (128 registers). It is sent as two halves of 128
            // bytes, 64 registers each, with each half in its own request.
            byteBuffer = _prepareCalibrationByteArray_PT(coefficientObject);

            // Send Command 1:
            sendBuffer = new byte[byteBuffer.Length / 2];
            // The loop bound is 256 * 0.5 = 128, so sendBuffer receives image bytes 0-127.
            for (int count = 0; count < byteBuffer.Length * 0.5; count++)
            {
                sendBuffer[count] = byteBuffer[count];
            }

            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, startAddress, sendBuffer, ref modbusCommandCode, ref packetLength);
            // The second half is sent only after the first half was acknowledged. If the second
            // send fails, the first 64 registers hold new data and the rest keep their old
            // contents.
            if (_sendData(comPortNumber, command, "Write Calibration 1st Half - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Send Command 2:
                for (int count = System.Convert.ToInt16(byteBuffer.Length * 0.5); count < byteBuffer.Length; count++)
                {
                    // sendBuffer is reused: image bytes 128-255 overwrite it in place, and its
                    // length of 128 already fits.
                    sendBuffer[count - System.Convert.ToInt16(byteBuffer.Length * 0.5)] = byteBuffer[count];
                }
                // The start address moves by 256 / 2 * 0.5 = 64 registers, for example from 2304
                // to 2368.
                startAddress += Convert.ToUInt32(byteBuffer.Length / 2 * 0.5);
                command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, startAddress, sendBuffer, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, command, "Write Calibration 2nd Half - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    returnFlag = true;
                }
            }

            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writting a calibration file block to a gauge on the connected com port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="startAddress">The start address to write to</param>
    <param name="coefficientObject">PT type coefficient object to write to the device</param>
    <param name="channelOpen">flag to indicate if the communication port is already openned</param>
    <returns>returns true on if the calibrations were written successfully, else returns a false.</returns>
    */

    protected bool _writeCalibrationBlock_V(int comPortNumber, uint startAddress, coefficientObject_V coefficientObjectX, coefficientObject_V coefficientObjectY, coefficientObject_V coefficientObjectZ, bool channelOpen)
    {
        // Has to be written in two halves as not to overload the device buffer
        bool isPortOpen = false;
        bool returnFlag = false;
        byte[] command = null;
        byte[] byteBuffer = null;
        byte[] sendBuffer = null;

        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // This is the same two-half write as the pressure/temperature block, sending the
            // combined three-axis image built by _prepareCalibrationByteArray_V.
            byteBuffer = _prepareCalibrationByteArray_V(coefficientObjectX, coefficientObjectY, coefficientObjectZ);

            // Send Command 1:
            sendBuffer = new byte[byteBuffer.Length / 2];
            for (int count = 0; count < byteBuffer.Length * 0.5; count++)
            {
                sendBuffer[count] = byteBuffer[count];
            }

            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, startAddress, sendBuffer, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Calibration 1st Half - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Send Command 2:
                for (int count = System.Convert.ToInt16(byteBuffer.Length * 0.5); count < byteBuffer.Length; count++)
                {
                    sendBuffer[count - System.Convert.ToInt16(byteBuffer.Length * 0.5)] = byteBuffer[count];
                }
                startAddress += Convert.ToUInt32(byteBuffer.Length / 2 * 0.5);
                command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, startAddress, sendBuffer, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, command, "Write Calibration 2nd Half - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    returnFlag = true;
                }
            }

            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>reads teh pic calibration file and parses it into a coefficientObject_PT structure</summary>
    <param name="calibrationData">The raw calibration bytes</param>
    <param name="coefficientObject">The coefficient object where the calibration to be stored</param>
    */

    protected override void _parseCalibration_PT(byte[] calibrationData, ref coefficientObject_PT coefficientObject)
    {
        int tableIndex;
        double value;
        byte[] tempArray = new byte[4]; // Used for temporary storage of picFloats
        string temporaryString = "";

        // Datestamp in hex
        DateTime dateStamp = new DateTime(1899, 12, 30);
        // Both dates are 16-bit big-endian day counts added to the OLE Automation epoch, the same
        // base that FromOADate(0) returns. The write side stores the low 16 bits of ToOADate() day
        // counts in these same two bytes.
        dateStamp = dateStamp.AddDays(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[4], calibrationData[5]));
        coefficientObject.dateUpdated = dateStamp;

        // Calibration date in decimal
        dateStamp = new DateTime(1899, 12, 30);
        dateStamp = dateStamp.AddDays(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[6], calibrationData[7])); ;
        coefficientObject.calibrationDate = dateStamp;

        // NTx, PTx, NPx, PPx
        coefficientObject.NT = System.Convert.ToUInt16(calibrationData[8]);
        // Bytes 8-11 hold single-byte NT, PT, NP and PP. _prepareCalibrationByteArray_PT clamps
        // these to 0-255 when writing.
        coefficientObject.PT = System.Convert.ToUInt16(calibrationData[9]);
        coefficientObject.NP = System.Convert.ToUInt16(calibrationData[10]);
        coefficientObject.PP = System.Convert.ToUInt16(calibrationData[11]);

        // extract Prefix part of serial number
        if (calibrationData[16] > 0)
        {
            // Zero bytes are skipped when building the two-letter prefix. An image written with a
            // short prefix, stored as 0x00 0x00, therefore reads back as an empty prefix.
            temporaryString = System.Convert.ToString((char)calibrationData[16]);
        }
        if (calibrationData[17] > 0)
        {
            temporaryString += System.Convert.ToString((char)calibrationData[17]);
        }
        temporaryString = temporaryString.Trim();
        coefficientObject.prefix = temporaryString;

        // Serial Number
        coefficientObject.serialNumber = myCommonUtils.padString(System.Convert.ToString(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[18], calibrationData[19])), '0', 5);

        // ENGx
        tempArray[0] = calibrationData[20];
        // MT is a four-byte float at bytes 20-23, converted with picToFloat and then hexToFloat
        // and rounded to three decimals. MP gets the same value because the image holds only one
        // value at this position.
        tempArray[1] = calibrationData[21];
        tempArray[2] = calibrationData[22];
        tempArray[3] = calibrationData[23];
        coefficientObject.MT = Math.Round(myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray)), 3);
        coefficientObject.MP = coefficientObject.MT;

        // FP0
        coefficientObject.FP0 = myTypeConversion.assembleFourByteUInt(calibrationData[24], calibrationData[25], calibrationData[26], calibrationData[27]);

        // FT0
        coefficientObject.FT0 = myTypeConversion.assembleFourByteUInt(calibrationData[28], calibrationData[29], calibrationData[30], calibrationData[31]);

        // Calibration Coefficients
        if (((coefficientObject.NP + 1) * (coefficientObject.NT + 1)) <= 36)
        {
            // The table holds (NP + 1) * (NT + 1) four-byte floats starting at byte 32. With NP =
            // 3 and NT = 2 that is 12 values in bytes 32-79, with span at 80-83 and zero at 84-87.
            // If the count is above 36, nothing from byte 32 onward is parsed and the object keeps
            // its earlier coefficients, span and zero.
            tableIndex = 32;
            double[] tempCoefficientArray = new double[((coefficientObject.NP + 1) * (coefficientObject.NT + 1))];
            for (int i = 0; i < ((coefficientObject.NP + 1) * (coefficientObject.NT + 1)); i++)
            {
                value = 0;
                tempArray[0] = calibrationData[tableIndex];
                tableIndex++;
                tempArray[1] = calibrationData[tableIndex];
                tableIndex++;
                tempArray[2] = calibrationData[tableIndex];
                tableIndex++;
                tempArray[3] = calibrationData[tableIndex];
                tableIndex++;
                value = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray));
                // A NaN coefficient is stored as 0. Span and zero below are stored without this
                // check.
                if (Double.IsNaN(value))
                {
                    value = 0;
                }
                tempCoefficientArray[i] = value;
            }
            coefficientObject.coefficients = tempCoefficientArray;

            // Span
            tempArray[0] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[1] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[2] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[3] = calibrationData[tableIndex];
            tableIndex++;
            coefficientObject.span = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray));

            // Zero
            tempArray[0] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[1] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[2] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[3] = calibrationData[tableIndex];
            coefficientObject.zero = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray));

        }
    }

    /**
    <summary>reads teh pic calibration file and parses it into three coefficientObject_V structures</summary>
    <param name="calibrationData">The raw calibration bytes</param>
    <param name="coefficientObject">The coefficient object where the calibration to be stored</param>
    */

    protected void _parseCalibration_V(byte[] calibrationData, ref coefficientObject_V coefficientObjectX, ref coefficientObject_V coefficientObjectY, ref coefficientObject_V coefficientObjectZ)
    {
        int tableIndex;
        int totalCoefficients = 0;
        double value;
        double[] tempCoefficientArray;
        byte[] tempArray = new byte[4]; // Used for temporary storage of picFloats
        string temporaryString = "";

        // Date stamp in hex
        DateTime dateStamp = new DateTime(1899, 12, 30);
        // The header fields up to byte 19 use the same layout as the pressure/temperature image
        // and are copied to all three axis objects.
        dateStamp = dateStamp.AddDays(myTypeConversion.assembleFourByteUInt(0,0,calibrationData[4], calibrationData[5]));
        coefficientObjectX.dateUpdated = dateStamp;
        coefficientObjectY.dateUpdated = dateStamp;
        coefficientObjectZ.dateUpdated = dateStamp;

        // Calibration date in decimal
        dateStamp = new DateTime(1899, 12, 30);
        dateStamp = dateStamp.AddDays(myTypeConversion.assembleFourByteUInt(0,0,calibrationData[6], calibrationData[7]));
        coefficientObjectX.calibrationDate = dateStamp;
        coefficientObjectY.calibrationDate = dateStamp;
        coefficientObjectZ.calibrationDate = dateStamp;

        // extract Prefix part of serial number
        if (calibrationData[16] > 0)
        {
            temporaryString = System.Convert.ToString((char)calibrationData[16]);
        }
        if (calibrationData[17] > 0)
        {
            temporaryString += System.Convert.ToString((char)calibrationData[17]);
        }
        temporaryString = temporaryString.Trim();
        coefficientObjectX.prefix = temporaryString;
        coefficientObjectY.prefix = temporaryString;
        coefficientObjectZ.prefix = temporaryString;

        // Serial Number
        coefficientObjectX.serialNumber = myCommonUtils.padString(System.Convert.ToString(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[18], calibrationData[19])), '0', 5);
        coefficientObjectY.serialNumber = coefficientObjectX.serialNumber;
        coefficientObjectZ.serialNumber = coefficientObjectX.serialNumber;

        // NT, FT0, and MT
        coefficientObjectX.NT = myTypeConversion.assembleTwoByteInt(calibrationData[20], calibrationData[21]);
        // NT (16 bits at 20-21), FT0 (32 bits at 22-25) and MT (four-byte float at 26-29) appear
        // once in the image and are shared by all axes.
        coefficientObjectY.NT = coefficientObjectX.NT;
        coefficientObjectZ.NT = coefficientObjectX.NT;
        coefficientObjectX.FT0 = myTypeConversion.assembleFourByteUInt(calibrationData[22], calibrationData[23], calibrationData[24], calibrationData[25]);
        coefficientObjectY.FT0 = coefficientObjectX.FT0;
        coefficientObjectZ.FT0 = coefficientObjectX.FT0;
        tempArray[0] = calibrationData[26];
        tempArray[1] = calibrationData[27];
        tempArray[2] = calibrationData[28];
        tempArray[3] = calibrationData[29];
        coefficientObjectX.MT = Math.Round(myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray)), 3);
        coefficientObjectY.MT = coefficientObjectX.MT;
        coefficientObjectZ.MT = coefficientObjectX.MT;

        // NVx, FV0, and MV
        coefficientObjectX.NV = myTypeConversion.assembleTwoByteInt(calibrationData[30], calibrationData[31]);
        // Each axis then has a 70-byte section: 16-bit NV, 32-bit FV0, a four-byte MV, and up to
        // 15 coefficient floats. X starts at byte 30, Y at 100 and Z at 170, so Z's table ends no
        // later than byte 239.
        coefficientObjectX.FV0 = myTypeConversion.assembleFourByteUInt(calibrationData[32], calibrationData[33], calibrationData[34], calibrationData[35]);
        tempArray[0] = calibrationData[36];
        tempArray[1] = calibrationData[37];
        tempArray[2] = calibrationData[38];
        tempArray[3] = calibrationData[39];
        coefficientObjectX.MV = Math.Round(myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray)),3);

        //  COEF Table        
        totalCoefficients = (coefficientObjectX.NV + 1) * (coefficientObjectX.NT + 1);
        // (NV + 1) * (NT + 1) is clamped to 0-15 so the table never runs into the next axis. NV =
        // 4 and NT = 2 give exactly 15 (bytes 40-99); NV = 7 and NT = 1 give 16, which is cut to
        // 15. A negative product gives an empty table.
        if (totalCoefficients > 15)
        {
            totalCoefficients = 15;
        }
        else if (totalCoefficients < 0)
        {
            totalCoefficients = 0;
        }
        tableIndex = 40;
        tempCoefficientArray = new double[totalCoefficients];
        for (int i = 0; i < totalCoefficients; i++)
        {
            value = 0;
            tempArray[0] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[1] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[2] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[3] = calibrationData[tableIndex];
            tableIndex++;
            value = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray));
            if (Double.IsNaN(value))
            {
                value = 0;
            }
            tempCoefficientArray[i] = value;
        }
        coefficientObjectX.coefficients = tempCoefficientArray;
        coefficientObjectY.NV = myTypeConversion.assembleTwoByteInt(calibrationData[100], calibrationData[101]);
        coefficientObjectY.FV0 = myTypeConversion.assembleFourByteUInt(calibrationData[102], calibrationData[103], calibrationData[104], calibrationData[105]);
        tempArray[0] = calibrationData[106];
        tempArray[1] = calibrationData[107];
        tempArray[2] = calibrationData[108];
        tempArray[3] = calibrationData[109];
        coefficientObjectY.MV = Math.Round(myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray)), 3);
        //  COEF Table        
        totalCoefficients = (coefficientObjectY.NV + 1) * (coefficientObjectY.NT + 1);
        if (totalCoefficients > 15)
        {
            totalCoefficients = 15;
        }
        else if (totalCoefficients < 0)
        {
            totalCoefficients = 0;
        }
        tableIndex = 110;
        tempCoefficientArray = new double[totalCoefficients];
        for (int i = 0; i < totalCoefficients; i++)
        {
            value = 0;
            tempArray[0] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[1] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[2] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[3] = calibrationData[tableIndex];
            tableIndex++;
            value = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray));
            if (Double.IsNaN(value))
            {
                value = 0;
            }
            tempCoefficientArray[i] = value;
        }
        coefficientObjectY.coefficients = tempCoefficientArray;
        coefficientObjectZ.NV = myTypeConversion.assembleTwoByteInt(calibrationData[170], calibrationData[171]);
        coefficientObjectZ.FV0 = myTypeConversion.assembleFourByteUInt(calibrationData[172], calibrationData[173], calibrationData[174], calibrationData[175]);
        tempArray[0] = calibrationData[176];
        tempArray[1] = calibrationData[177];
        tempArray[2] = calibrationData[178];
        tempArray[3] = calibrationData[179];
        coefficientObjectZ.MV = Math.Round(myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray)), 3);
        //  COEF Table        
        totalCoefficients = (coefficientObjectZ.NV + 1) * (coefficientObjectZ.NT + 1);
        if (totalCoefficients > 15)
        {
            totalCoefficients = 15;
        }
        else if (totalCoefficients < 0)
        {
            totalCoefficients = 0;
        }
        tableIndex = 180;
        tempCoefficientArray = new double[totalCoefficients];
        for (int i = 0; i < totalCoefficients; i++)
        {
            value = 0;
            tempArray[0] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[1] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[2] = calibrationData[tableIndex];
            tableIndex++;
            tempArray[3] = calibrationData[tableIndex];
            tableIndex++;
            value = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(tempArray));
            if (Double.IsNaN(value))
            {
                value = 0;
            }
            tempCoefficientArray[i] = value;
        }
        coefficientObjectZ.coefficients = tempCoefficientArray;
        // These four fields are not read from the image at all. They are set to fixed values: PT
        // and PV to 1, span to 1, and zero to 0.
        coefficientObjectX.PT = coefficientObjectY.PT = coefficientObjectZ.PT = 1;
        coefficientObjectX.PV = coefficientObjectY.PV = coefficientObjectZ.PV = 1;
        coefficientObjectX.span = coefficientObjectY.span = coefficientObjectZ.span = 1;
        coefficientObjectX.zero = coefficientObjectY.zero = coefficientObjectZ.zero = 0;
    }

    /**
    <summary>Method for preparing a calibration byte array ready for writting to calibration files to the device</summary>
    <param name="coefficientObject">The coefficient object of the calibration to be written</param>
    <returns>returns the byte arrayready for calibration write</returns>
    */

    protected override byte[] _prepareCalibrationByteArray_PT(coefficientObject_PT coefficientObject)
    {
        byte[] tempByteBuffer;  
        int date, currentDate, arrayIndex;
        // Builds the 256-byte image that _parseCalibration_PT reads. Every offset here must stay
        // equal to the parser's, or written calibrations will read back wrongly.
        byte[] buffer = new byte[gaugeRegisterAddressOffset * 2];
        // ToOADate returns a day count with a fractional part. Convert.ToInt32 rounds it to the
        // nearest whole day, with midpoints going to the even number, so a calibration time in the
        // afternoon is stored as the following day.
        date = Convert.ToInt32(coefficientObject.calibrationDate.ToOADate(), englishCanadaCultureInfo); // Date of calibration
        currentDate = Convert.ToInt32(DateTime.Now.ToOADate(), englishCanadaCultureInfo);

        // Last Change HEX Date
        buffer[0] = 0xFF;
        buffer[1] = 0xFF;
        buffer[2] = 0xFF;
        buffer[3] = 0xFF;

        // Current Date Time DEC
        tempByteBuffer = System.BitConverter.GetBytes(currentDate);
        // Only the low 16 bits of the day count are stored, high byte first. On a little-endian
        // host, BitConverter's element [1] is the higher of those two bytes, which matches the
        // parser's two-byte read.
        buffer[4] = tempByteBuffer[1];
        buffer[5] = tempByteBuffer[0];

        // Calibration Date DEC
        tempByteBuffer = System.BitConverter.GetBytes(date);
        buffer[6] = tempByteBuffer[1];
        buffer[7] = tempByteBuffer[0];

        // NT, PT, NP, PP
        if (coefficientObject.NT > 255)
        {
            // Each count is clamped to 0-255 so Convert.ToByte cannot throw; a value of 300 is
            // written as 255 and a negative value as 0.
            buffer[8] = 0xFF;
        }
        else if (coefficientObject.NT < 0)
        {
            buffer[8] = 0x00;
        }
        else
        {
            buffer[8] = Convert.ToByte(coefficientObject.NT);
        }

        if (coefficientObject.PT > 255)
        {
            buffer[9] = 0xFF;
        }
        else if (coefficientObject.PT < 0)
        {
            buffer[9] = 0x00;
        }
        else
        {
            buffer[9] = Convert.ToByte(coefficientObject.PT);
        }

        if (coefficientObject.NP > 255)
        {
            buffer[10] = 0xFF;
        }
        else if (coefficientObject.NP < 0)
        {
            buffer[10] = 0x00;
        }
        else
        {
            buffer[10] = Convert.ToByte(coefficientObject.NP);
        }

        if (coefficientObject.PP > 255)
        {
            buffer[11] = 0xFF;
        }
        else if (coefficientObject.PP < 0)
        {
            buffer[11] = 0x00;
        }
        else
        {
            buffer[11] = Convert.ToByte(coefficientObject.PP);
        }

        // MT, zero byte
        buffer[12] = 0x00;
        buffer[13] = 0x00;
        buffer[14] = 0x00;
        buffer[15] = 0x00;

        // Prefix
        if (coefficientObject.prefix.Length >= 2)
        {
            // The prefix is written only when it has at least two characters. A shorter prefix is
            // stored as two zero bytes, which the parser reads back as an empty prefix. A
            // character above 255 would make Convert.ToByte throw.
            buffer[16] = Convert.ToByte(coefficientObject.prefix[0]);
            buffer[17] = Convert.ToByte(coefficientObject.prefix[1]);
        }
        else
        {
            buffer[16] = 0x00;
            buffer[17] = 0x00;
        }
        // The formatted serial text is parsed back to a number, and its low 16 bits are written
        // high byte first, so "00042" becomes 0x00 0x2A.
        tempByteBuffer = System.BitConverter.GetBytes(myCommonUtils.parseFormatedSerialNumber(coefficientObject.serialNumber));
        buffer[18] = tempByteBuffer[1];
        buffer[19] = tempByteBuffer[0];

        // Engineering Unit Multiplicaiton Factor
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObject.MT);
        // floatToHex followed by floatToPic produces the four bytes in the order the parser's
        // picToFloat/hexToFloat chain undoes.
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[20] = tempByteBuffer[0];
        buffer[21] = tempByteBuffer[1];
        buffer[22] = tempByteBuffer[2];
        buffer[23] = tempByteBuffer[3];

        // FPO
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObject.FP0);
        // On a little-endian host, taking BitConverter's bytes 3, 2, 1, 0 writes FP0 and FT0 most
        // significant byte first, the order assembleFourByteUInt reads in the parser.
        buffer[24] = tempByteBuffer[3];
        buffer[25] = tempByteBuffer[2];
        buffer[26] = tempByteBuffer[1];
        buffer[27] = tempByteBuffer[0];

        // FT0
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObject.FT0);
        buffer[28] = tempByteBuffer[3];
        buffer[29] = tempByteBuffer[2];
        buffer[30] = tempByteBuffer[1];
        buffer[31] = tempByteBuffer[0];

        // Calibration Coeffecients
        arrayIndex = 32;
        // Coefficient i goes to bytes 32 + 4i through 35 + 4i. Span and zero follow the last
        // coefficient, so their offsets move with the table size exactly as the parser expects.
        for (int i = 0; i < ((coefficientObject.NP + 1) * (coefficientObject.NT + 1)); i++)
        {
            try
            {
                // A null coefficients array raises NullReferenceException, which the catch turns
                // into a zero value, so every table slot still gets four bytes.
                tempByteBuffer = myTypeConversion.floatToHex(coefficientObject.coefficients[i]);
            }
            catch (NullReferenceException)
            {
                // Written value is a empty or does not exists, write 0x0000000000
                tempByteBuffer = myTypeConversion.floatToHex(0);
            }

            tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
            buffer[arrayIndex] = tempByteBuffer[0];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[1];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[2];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[3];
            arrayIndex++;
        }

        // Span
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObject.span);
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[arrayIndex] = tempByteBuffer[0];
        arrayIndex++;
        buffer[arrayIndex] = tempByteBuffer[1];
        arrayIndex++;
        buffer[arrayIndex] = tempByteBuffer[2];
        arrayIndex++;
        buffer[arrayIndex] = tempByteBuffer[3];
        arrayIndex++;

        // Zero
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObject.zero);
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[arrayIndex] = tempByteBuffer[0];
        arrayIndex++;
        buffer[arrayIndex] = tempByteBuffer[1];
        arrayIndex++;
        buffer[arrayIndex] = tempByteBuffer[2];
        arrayIndex++;
        buffer[arrayIndex] = tempByteBuffer[3];
        arrayIndex++;

        // Fils the rest of the buffer with 0xFF for data clarity
        for (int i = arrayIndex; i < buffer.Length; i++)
        {
            // Everything after the zero field is set to 0xFF. With 12 coefficients, that covers
            // bytes 88-255.
            buffer[i] = 0xFF;
        }

        return buffer;
    }

    protected byte[] _prepareCalibrationByteArray_V(coefficientObject_V coefficientObjectX, coefficientObject_V coefficientObjectY, coefficientObject_V coefficientObjectZ)
    {
        byte[] tempByteBuffer;
        int date, currentDate, arrayIndex;
        int totalCoef;
        // Builds the 256-byte three-axis image that _parseCalibration_V reads. The header dates,
        // prefix, serial, NT, FT0 and MT all come from the X object only.
        byte[] buffer = new byte[gaugeRegisterAddressOffset * 2];
        date = Convert.ToInt32(coefficientObjectX.calibrationDate.ToOADate(), englishCanadaCultureInfo); // Date of calibration
        currentDate = Convert.ToInt32(DateTime.Now.ToOADate(), englishCanadaCultureInfo);

        // Last Change HEX Date
        buffer[0] = 0xFF;
        buffer[1] = 0xFF;
        buffer[2] = 0xFF;
        buffer[3] = 0xFF;

        // Current Date Time DEC
        tempByteBuffer = System.BitConverter.GetBytes(currentDate);
        buffer[4] = tempByteBuffer[1];
        buffer[5] = tempByteBuffer[0];

        // Calibration Date DEC
        tempByteBuffer = System.BitConverter.GetBytes(date);
        buffer[6] = tempByteBuffer[1];
        buffer[7] = tempByteBuffer[0];

        // Bytes 8-15 carry counts and padding in the pressure/temperature image. Here they are
        // filled with 0xFF because _parseCalibration_V never reads them.
        buffer[8] = 0xFF;
        buffer[9] = 0xFF;
        buffer[10] = 0xFF;
        buffer[11] = 0xFF;

        // MT, zero byte
        buffer[12] = 0xFF;
        buffer[13] = 0xFF;
        buffer[14] = 0xFF;
        buffer[15] = 0xFF;

        // Prefix
        if (coefficientObjectX.prefix.Length >= 2)
        {
            buffer[16] = Convert.ToByte(coefficientObjectX.prefix[0]);
            buffer[17] = Convert.ToByte(coefficientObjectX.prefix[1]);
        }
        else
        {
            buffer[16] = 0x00;
            buffer[17] = 0x00;
        }
        // The serial is handled as in the pressure/temperature image: it is parsed from its text
        // form and its low 16 bits are stored high byte first at bytes 18-19.
        tempByteBuffer = System.BitConverter.GetBytes(myCommonUtils.parseFormatedSerialNumber(coefficientObjectX.serialNumber));
        buffer[18] = tempByteBuffer[1];
        buffer[19] = tempByteBuffer[0];

        // NT, FT0, MT
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectX.NT);
        // NT is written as its low 16 bits, high byte first, at 20-21. FT0 is 32 bits at 22-25 and
        // MT a converted float at 26-29, all in the positions the parser shares across axes.
        buffer[20] = tempByteBuffer[1];
        buffer[21] = tempByteBuffer[0];
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectX.FT0);
        buffer[22] = tempByteBuffer[3];
        buffer[23] = tempByteBuffer[2];
        buffer[24] = tempByteBuffer[1];
        buffer[25] = tempByteBuffer[0];
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectX.MT);
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[26] = tempByteBuffer[0];
        buffer[27] = tempByteBuffer[1];
        buffer[28] = tempByteBuffer[2];
        buffer[29] = tempByteBuffer[3];

        // NVX, FV0, MV
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectX.NV);
        // X's section starts with NV at 30-31, FV0 at 32-35 and MV at 36-39, followed by its table
        // from byte 40.
        buffer[30] = tempByteBuffer[1];
        buffer[31] = tempByteBuffer[0];
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectX.FV0);
        buffer[32] = tempByteBuffer[3];
        buffer[33] = tempByteBuffer[2];
        buffer[34] = tempByteBuffer[1];
        buffer[35] = tempByteBuffer[0];
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectX.MV);
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[36] = tempByteBuffer[0];
        buffer[37] = tempByteBuffer[1];
        buffer[38] = tempByteBuffer[2];
        buffer[39] = tempByteBuffer[3];

        // Calibration Coeffecients
        arrayIndex = 40; // End of this calibration
        // This is the same 0-15 clamp the parser uses, so at most 60 coefficient bytes (40-99) are
        // written for X.
        totalCoef = ((coefficientObjectX.NV + 1) * (coefficientObjectX.NT + 1));
        if (totalCoef > 15)
        {
            totalCoef = 15;
        }
        else if (totalCoef < 0)
        {
            totalCoef = 0;
        }
        for (int i = 0; i < totalCoef; i++)
        {
            try
            {
                // A null coefficient array is written as zeros, one value per slot, so the table
                // still fills the clamped count.
                tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectX.coefficients[i]);
            }
            catch (NullReferenceException)
            {
                // Written value is a empty or does not exists, write 0x0000000000
                tempByteBuffer = myTypeConversion.floatToHex(0);
            }

            tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
            buffer[arrayIndex] = tempByteBuffer[0];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[1];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[2];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[3];
            arrayIndex++;
        }

        // Fill the rest of the buffer with 0x00 up to byte 100
        for (int i = arrayIndex; i < 100; i++)
        {
            // Unused coefficient slots up to the next axis section are zeroed. With six
            // coefficients, X ends at byte 64 and bytes 64-99 become 0.
            buffer[i] = 0x00;
        }

        // Repeat the process for other two coefficient objects
        // NVY, FV0, MV
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectY.NV);
        // The Y section copies X's layout at offset 100: NV at 100-101, FV0 at 102-105, MV at
        // 106-109, and the table from 110.
        buffer[100] = tempByteBuffer[1];
        buffer[101] = tempByteBuffer[0];
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectY.FV0);
        buffer[102] = tempByteBuffer[3];
        buffer[103] = tempByteBuffer[2];
        buffer[104] = tempByteBuffer[1];
        buffer[105] = tempByteBuffer[0];
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectY.MV);
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[106] = tempByteBuffer[0];
        buffer[107] = tempByteBuffer[1];
        buffer[108] = tempByteBuffer[2];
        buffer[109] = tempByteBuffer[3];

        // Calibration Coeffecients
        arrayIndex = 110; // End of this calibration
        totalCoef = ((coefficientObjectY.NV + 1) * (coefficientObjectY.NT + 1));
        if (totalCoef > 15)
        {
            totalCoef = 15;
        }
        else if (totalCoef < 0)
        {
            totalCoef = 0;
        }
        for (int i = 0; i < totalCoef; i++)
        {
            try
            {
                tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectY.coefficients[i]);
            }
            catch (NullReferenceException)
            {
                // Written value is a empty or does not exists, write 0x0000000000
                tempByteBuffer = myTypeConversion.floatToHex(0);
            }

            tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
            buffer[arrayIndex] = tempByteBuffer[0];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[1];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[2];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[3];
            arrayIndex++;
        }

        // Fill the rest of the buffer with 0x00 up to byte 170
        for (int i = arrayIndex; i < 170; i++)
        {
            buffer[i] = 0x00;
        }

        // Repeat the process for other coefficient objects
        // NVZ, FV0, MV
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectZ.NV);
        // The Z section sits at 170: NV at 170-171, FV0 at 172-175, MV at 176-179, and the table
        // from 180 up to byte 239 at most.
        buffer[170] = tempByteBuffer[1];
        buffer[171] = tempByteBuffer[0];
        tempByteBuffer = System.BitConverter.GetBytes(coefficientObjectZ.FV0);
        buffer[172] = tempByteBuffer[3];
        buffer[173] = tempByteBuffer[2];
        buffer[174] = tempByteBuffer[1];
        buffer[175] = tempByteBuffer[0];
        tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectZ.MV);
        tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
        buffer[176] = tempByteBuffer[0];
        buffer[177] = tempByteBuffer[1];
        buffer[178] = tempByteBuffer[2];
        buffer[179] = tempByteBuffer[3];

        // Calibration Coeffecients
        arrayIndex = 180; // End of this calibration
        totalCoef = ((coefficientObjectZ.NV + 1) * (coefficientObjectZ.NT + 1));
        if (totalCoef > 15)
        {
            totalCoef = 15;
        }
        else if (totalCoef < 0)
        {
            totalCoef = 0;
        }
        for (int i = 0; i < totalCoef; i++)
        {
            try
            {
                tempByteBuffer = myTypeConversion.floatToHex(coefficientObjectZ.coefficients[i]);
            }
            catch (NullReferenceException)
            {
                // Written value is a empty or does not exists, write 0x0000000000
                tempByteBuffer = myTypeConversion.floatToHex(0);
            }

            tempByteBuffer = myTypeConversion.floatToPic(tempByteBuffer);
            buffer[arrayIndex] = tempByteBuffer[0];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[1];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[2];
            arrayIndex++;
            buffer[arrayIndex] = tempByteBuffer[3];
            arrayIndex++;
        }

        // Fill the rest of the buffer with 0x00 up to byte 240
        for (int i = arrayIndex; i < 240; i++)
        {
            buffer[i] = 0x00;
        }

        // Fill the rest with 0xFF, not used much but good practice
        for (int i = 240; i < 256; i++)
        {
            // Bytes 240-255 lie beyond every axis section and are set to 0xFF.
            buffer[i] = 0xFF;
        }


        return buffer;
    }

    /**
    <summary>Method for sampling an indidual gauge on the D3X</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="node">The specific device node</param>
    <param name="channelOpen">defines if the com port is already open</param>
    <returns>returns true if samples are read successfully, else returns false</returns>
    */

    protected override bool _sampleIndividualGauge(int comPortNumber, deviceNode node, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] response = null;
        uint modbusAddress2;
        double rawValue;
        byte[] tempBytes = new byte[4];

        try
        {
            // Get the address of the variable being sampled but skip the first 3 registers
            modbusAddress2 = Convert.ToUInt32(((node.GaugeIndex - 1) * gaugeRegisterAddressOffset) + internalGaugeStartAddress + 3);

            // Sixteen registers are read from the gauge's slot, starting three registers in: gauge
            // 1 starts at 1024 + 3 = 1027, gauge 3 at 1024 + 256 + 3 = 1283. Retries are passed as
            // 0, so a failed sample is not resent within this call.
            response = myModbusCommand.readInputRegister(modbusAddress, modbusAddress2, 16, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, response, "Sample Gauge: " + Convert.ToString(node.GaugeIndex) + " - Read Input Register", responseWaitTime, 0, 0, channelOpen))
            {
                // Byte 0,1 = type/non-registered, serial number
                // Byte 2,3 = type/non-registered, serial number
                // Byte 4, 5, 6, 7 = real pressure output array
                // Byte 8, 9, 10, 11 = real temperature output
                // Byte 12, 13, 14, 15 = raw pressure output
                // Byte 16, 17, 18, 19  = raw temperature output

                switch (node.MeasurementOutputEnumeration)
                {
                    // Data bytes begin at globalReceiveBuffer[3]. The real outputs are floats at
                    // [5..8] and [9..12]; raw pressure and raw temperature are 32-bit big-endian
                    // counts at [13..16] and [17..20].
                    case (int)measurementOutputEnumeration.pressureTemperature:
                        // Real Pressure Processing
                        tempBytes[0] = globalReceiveBuffer[5];
                        tempBytes[1] = globalReceiveBuffer[6];
                        tempBytes[2] = globalReceiveBuffer[7];
                        tempBytes[3] = globalReceiveBuffer[8];
                        node.setRealOutputSample(0, myTypeConversion.hexToFloat(tempBytes));

                        // Real Temperature Processing
                        tempBytes[0] = globalReceiveBuffer[9];
                        tempBytes[1] = globalReceiveBuffer[10];
                        tempBytes[2] = globalReceiveBuffer[11];
                        tempBytes[3] = globalReceiveBuffer[12];
                        node.setRealOutputSample(1, myTypeConversion.hexToFloat(tempBytes));

                        // Raw Pressure Outpt
                        rawValue = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[13], globalReceiveBuffer[14], globalReceiveBuffer[15], globalReceiveBuffer[16]);
                        // The repeat counter grows while the raw count equals the previous sample
                        // and resets to 0 on any change, so three identical readings in a row
                        // leave it at 2. The new value is stored only after the comparison.
                        if ((rawValue == node.getRawOutputSample(0)))
                        {
                            node.setRepeatedRawSampleCount(0, (node.getRepeatedRawSampleCount(0) + 1));
                        }
                        else
                        {
                            node.setRepeatedRawSampleCount(0, 0);
                        }
                        node.setRawOutputSample(0, rawValue);

                        // Raw Temperature Output
                        rawValue = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[17], globalReceiveBuffer[18], globalReceiveBuffer[19], globalReceiveBuffer[20]);
                        if ((rawValue == node.getRawOutputSample(1)))
                        {
                            node.setRepeatedRawSampleCount(1, (node.getRepeatedRawSampleCount(1) + 1));
                        }
                        else
                        {
                            node.setRepeatedRawSampleCount(1, 0);
                        }
                        node.setRawOutputSample(1, rawValue);

                        break;
                    // Vibration gauges return three real floats (X, Y, Z) at [5..16] and three
                    // 16-bit raw counts at [17..22], each with its own repeat counter.
                    case (int)measurementOutputEnumeration.vibration:
                        // Real Accelerometer Output AXIS = X
                        tempBytes[0] = globalReceiveBuffer[5];
                        tempBytes[1] = globalReceiveBuffer[6];
                        tempBytes[2] = globalReceiveBuffer[7];
                        tempBytes[3] = globalReceiveBuffer[8];
                        node.setRealOutputSample(0, myTypeConversion.hexToFloat(tempBytes));

                        // Real Accelerometer Output AXIS = Y
                        tempBytes[0] = globalReceiveBuffer[9];
                        tempBytes[1] = globalReceiveBuffer[10];
                        tempBytes[2] = globalReceiveBuffer[11];
                        tempBytes[3] = globalReceiveBuffer[12];
                        node.setRealOutputSample(1, myTypeConversion.hexToFloat(tempBytes));

                        tempBytes[0] = globalReceiveBuffer[13];
                        tempBytes[1] = globalReceiveBuffer[14];
                        tempBytes[2] = globalReceiveBuffer[15];
                        tempBytes[3] = globalReceiveBuffer[16];
                        node.setRealOutputSample(2, myTypeConversion.hexToFloat(tempBytes));

                        // Raw X Axis
                        rawValue = myTypeConversion.assembleFourByteUInt(0, 0, globalReceiveBuffer[17], globalReceiveBuffer[18]);
                        if ((rawValue == node.getRawOutputSample(0)))
                        {
                            node.setRepeatedRawSampleCount(0, (node.getRepeatedRawSampleCount(0) + 1));
                        }
                        else
                        {
                            node.setRepeatedRawSampleCount(0, 0);
                        }
                        node.setRawOutputSample(0, rawValue);

                        // Raw Y Axis
                        rawValue = myTypeConversion.assembleFourByteUInt(0, 0, globalReceiveBuffer[19], globalReceiveBuffer[20]);
                        if ((rawValue == node.getRawOutputSample(1)))
                        {
                            node.setRepeatedRawSampleCount(1, (node.getRepeatedRawSampleCount(1) + 1));
                        }
                        else
                        {
                            node.setRepeatedRawSampleCount(1, 0);
                        }
                        node.setRawOutputSample(1, rawValue);

                        // Raw Z Axis
                        rawValue = myTypeConversion.assembleFourByteUInt(0, 0, globalReceiveBuffer[21], globalReceiveBuffer[22]);
                        if ((rawValue == node.getRawOutputSample(2)))
                        {
                            node.setRepeatedRawSampleCount(2, (node.getRepeatedRawSampleCount(2) + 1));
                        }
                        else
                        {
                            node.setRepeatedRawSampleCount(2, 0);
                        }
                        node.setRawOutputSample(2, rawValue);

                        break;
                }

                // returnFlag is set for any successful read, including measurement types that have
                // no case in the switch above.
                returnFlag = true;
            }
        }
        catch (System.IndexOutOfRangeException)
        {
        }
        // A reply short enough to push an index past the buffer's end raises
        // IndexOutOfRangeException, which the catch above swallows, and false is returned.
        return returnFlag;
    }

    /**
    <summary>Method for writting user settings structure</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="deviceSettings">The structure containing the settings data</param>
    <param name="channelOpen">is the channel already opened</param>
    <returns>returns true if settings written successfully, else returns false</returns>
    */

    protected override bool _writeDeviceSettings(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
    {
        bool returnFlag = false;
        bool isPortOpen = false;
        float maxSteps = 10;
        float step = 0;

        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // Step 1, 2, and 3 .... 
            updateToolStrip(deviceLanguageResource.str_ApplyingSettings, 0, System.Convert.ToInt16(step / maxSteps * 100));

            // Settings are written as a strict chain: each step runs only if every earlier one
            // succeeded. A failure leaves the earlier settings written and the later ones
            // unchanged on the device, and this.deviceSettings is replaced only at the very end.
            if (_writeCoilHoldingRegisters(comPortNumber, deviceSettings, true))
            {
                // Write modbus address
                step++;
                updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, System.Convert.ToInt16(step / maxSteps * 100));
                // The address is written only when it has changed. _writeModbusAddress also
                // updates this.modbusAddress, so every later command in the chain goes to the new
                // address.
                if (deviceSettings.newModbusAddress != this.modbusAddress)
                {
                    returnFlag = _writeModbusAddress(comPortNumber, deviceSettings.newModbusAddress, true);
                }
                else
                {
                    returnFlag = true;
                }

                if (returnFlag == true)
                {
                    // Write external device flags
                    step++;
                    updateToolStrip(deviceLanguageResource.str_WritingConnectedDevices, 0, System.Convert.ToInt16(step / maxSteps * 100));
                    // Only the first connected-device flag word is sent. Its untouched bits come
                    // from the values last read at connect, so the module and slave flags in
                    // deviceSettings decide the rest.
                    if (_writeConnectedDeviceFlags(comPortNumber, deviceSettings, true))
                    {
                        // Write 4-20 register [high byte ch1, low byte ch2]
                        if (deviceSettings.fourToTwentyModule1 == true)
                        {
                            // returnFlag is cleared before each optional 4-20 write so that a
                            // failed toggle write stops the chain. A module marked absent counts
                            // as a success.
                            returnFlag = false;
                            if (_write4To20ToggleValues(comPortNumber, deviceSettings.module1Output1ToggleValue, deviceSettings.module1Output2ToggleValue, 1, true))
                            {
                                returnFlag = true;
                            }
                        }
                        else
                        {
                            returnFlag = true;
                        }

                        // Write 4-20 register [high byte ch1, low byte ch2]
                        step++;
                        updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, System.Convert.ToInt16(step / maxSteps * 100));
                        if ((returnFlag == true) && (deviceSettings.fourToTwentyModule2 == true))
                        {
                            returnFlag = false;
                            if (_write4To20ToggleValues(comPortNumber, deviceSettings.module2Output1ToggleValue, deviceSettings.module2Output2ToggleValue, 2, true))
                            {
                                returnFlag = true;
                            }
                        }

                        // Write 4 to 20 Spans
                        step++;
                        updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, System.Convert.ToInt16(step / maxSteps * 100));
                        if (returnFlag == true)
                        {
                            // _write4To20Span itself skips modules marked absent, so with both
                            // modules off this step sends nothing and succeeds.
                            if (_write4To20Span(comPortNumber, deviceSettings, true))
                            {
                                // Write Sample Rate
                                step++;
                                updateToolStrip(deviceLanguageResource.str_SettingSampleRate, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                // The sample rate must fit one 16-bit register. Larger values make
                                // _writeSampleRate return false and stop the chain here.
                                if (_writeSampleRate(comPortNumber, deviceSettings.sampleRate, true))
                                {
                                    // Write Clock Data
                                    step++;
                                    updateToolStrip(deviceLanguageResource.str_SettingClock, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                    // The clock is written and then read back. It must land within
                                    // 60 seconds after the written time, or the chain stops.
                                    if (_writeClock(comPortNumber, deviceSettings.internalClock, true))
                                    {
                                        // Write Internal gauge number 
                                        step++;
                                        updateToolStrip(deviceLanguageResource.str_WritingConnectedDevices, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                        // Register 135 is rewritten with the on-board count. The
                                        // helper recomputes the external count that goes in the
                                        // low byte and stores it in totalNumberOfExternalGauges.
                                        if (_writeNumberOfPermanentGauges(comPortNumber, deviceSettings.totalNumberOfInternalGauges, true))
                                        {
                                            // Write Password
                                            step++;
                                            updateToolStrip(deviceLanguageResource.str_WritingPassword, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                            // With the password disabled, nothing is sent and this
                                            // step succeeds. The password stored on the device
                                            // therefore stays as it was.
                                            if (_writePassword(comPortNumber, deviceSettings.enablePassword, deviceSettings.password, true))
                                            {
                                                // Write Raw Filters
                                                step++;
                                                updateToolStrip(deviceLanguageResource.str_WritingRawCountFilterValues, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                                // The filter bounds are sent only when the raw
                                                // filter is enabled. Turning the filter off through
                                                // Flags_1 leaves the old bounds on the device.
                                                if (_writeRawCountFilters(comPortNumber, deviceSettings.enableRawFilter, deviceSettings.rawPressureFilterLow, deviceSettings.rawTemperatureFilterLow, 
                                                                            deviceSettings.rawPressureFilterHigh, deviceSettings.rawTemperatureFilterHigh, true))
                                                {
                                                    // Write Substitute Values
                                                    step++;
                                                    updateToolStrip(deviceLanguageResource.str_WritingSubstituteValues, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                                    // As with the filters, substitute values are written
                                                    // only when substitution is enabled.
                                                    if (_writeSubstituteValues(comPortNumber, deviceSettings.enableDataSubstitute, deviceSettings.pressureSubstitute, 
                                                                                deviceSettings.temperatureSubstitute, deviceSettings.numberOfSubstituedSamples, channelOpen))
                                                    {
                                                        // Write Peripheral Communication Rates
                                                        step++;
                                                        updateToolStrip(deviceLanguageResource.str_WritingPeripheralDeviceSpeed, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                                        // Each speed is turned into its one-byte code. An
                                                        // unlisted speed reuses the code last read from the
                                                        // device.
                                                        if (_writePeripheralCommunicationSpeed(comPortNumber, deviceSettings.externalTelemetrySpeed_Int, deviceSettings.spriteSpeed_Int, 
                                                                                                deviceSettings.scadaSpeed_Int, deviceSettings.USBSpeed_Int, true))
                                                        {
                                                            // Write Gain Registers
                                                            step++;
                                                            updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                                            // The gain write is confirmed by reading the
                                                            // registers back, so a partly accepted write fails
                                                            // this step.
                                                            if (_writeGainRegisters(comPortNumber, deviceSettings.gaugeGainList, true))
                                                            {
                                                                // Write Voltage and TDM registers
                                                                step++;
                                                                updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, System.Convert.ToInt16(step / maxSteps * 100));

                                                                byte timeSlotDurationByte;
                                                                // Time values are stored on the device in tens, so a
                                                                // timeSlotDuration of 250 is sent as 25. Results
                                                                // above 255 or below 0 are clamped; a value of 3000
                                                                // gives 300, which is sent as 0xFF.
                                                                if ((deviceSettings.timeSlotDuration / 10) > 255)
                                                                {
                                                                    timeSlotDurationByte = 0xFF;
                                                                }

                                                                else if ((deviceSettings.timeSlotDuration / 10) < 0)
                                                                {
                                                                    timeSlotDurationByte = 0x00;
                                                                }

                                                                else
                                                                {
                                                                    timeSlotDurationByte = Convert.ToByte(deviceSettings.timeSlotDuration / 10);
                                                                }

                                                                byte syncPulseStepTimeByte;
                                                                if ((deviceSettings.syncPulseStepTime / 10) > 255)
                                                                {
                                                                    syncPulseStepTimeByte = 0xFF;
                                                                }
                                                                else if ((deviceSettings.syncPulseStepTime / 10) < 0)
                                                                {
                                                                    syncPulseStepTimeByte = 0x00;
                                                                }
                                                                else
                                                                {
                                                                    syncPulseStepTimeByte = Convert.ToByte(deviceSettings.syncPulseStepTime / 10);
                                                                }

                                                                // Voltages become device codes through
                                                                // TDMAVoltageToByte. The argument order here is
                                                                // supply, slot, step voltage, step time;
                                                                // _writeTimeDivisionMultiplexRegisters rearranges
                                                                // them into register order.
                                                                if (_writeTimeDivisionMultiplexRegisters(comPortNumber, TDMAVoltageToByte(deviceSettings.gaugeSupplyVoltage), timeSlotDurationByte,
                                                                                                            TDMAVoltageToByte(deviceSettings.syncPulseStepVoltage), syncPulseStepTimeByte, true))
                                                                {
                                                                    //Loads the decimal voltages for future refereneces
                                                                    deviceSettings.gaugeSupplyVoltage = TDMAByteToVoltage(TDMAVoltageToByte(deviceSettings.gaugeSupplyVoltage));
                                                                    // Passing each voltage through its byte code and
                                                                    // back snaps it to a value the device can hold. 20 V
                                                                    // becomes code 113 and is stored as about 19.965 V,
                                                                    // the same value a later connect would read.
                                                                    deviceSettings.syncPulseStepVoltage = TDMAByteToVoltage(TDMAVoltageToByte(deviceSettings.syncPulseStepVoltage));

                                                                    step++;
                                                                    updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, System.Convert.ToInt16(step / maxSteps * 100));
                                                                    // The caller's settings object becomes
                                                                    // this.deviceSettings only after every write has
                                                                    // succeeded.
                                                                    this.deviceSettings = deviceSettings;
                                                                    returnFlag = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writting holding registers containing user settings to Auxiliary Electronics.</summary>
    <param name="comPortNumber">The desired com port number to execture this command on</param>
    <returns>returns true if write is successfull, else returns a FALSE</returns>
    */

    private bool _writeCoilHoldingRegisters(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
    {
        bool isPortOpen = false;
        byte[] command = null;
        string settingBinaryString = "";
        byte[] byteBuffer = new byte[4];
        bool status = true;
        int binaryToInt;

        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // Flags_1 [logVoltages,LogCounts,Filter,Display,UnitsPressure_Bar,UnitsTemperature_Fah,UnitsPressureKPA_PSI,DimplieDecimal]
            if (deviceSettings.logSystemVolts)
            {
                // Characters are appended in the order parseStartupHoldingRegisters reads them,
                // index 0 first, so the character at position k here becomes flag1[k] on the next
                // connect.
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.logRawCounts)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.enableRawFilter)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.displayToggle)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.unitsPressure_Bar)
            {
                // Bar is stored as '0' at index 4. kPa versus psi is decided only at index 6, so
                // psi is written as '0' there.
                settingBinaryString += '0';
            }
            else
            {
                settingBinaryString += '1';
            }

            if (deviceSettings.unitsTemperature_Fahrenheit)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.unitsPressure_kPa)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.impliedDecimalOneZeroPlace)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }
            binaryToInt = myTypeConversion.binaryToInt(settingBinaryString);
            // An eight-character string can only give 0-255. The clamp just makes sure
            // Convert.ToByte cannot throw.
            if (binaryToInt > 255)
            {
                byteBuffer[0] = 0xFF;
            }
            else if (binaryToInt < 0)
            {
                byteBuffer[0] = 0x00;
            }
            else
            {
                byteBuffer[0] = System.Convert.ToByte(binaryToInt);
            }

            settingBinaryString = "";
            if (deviceSettings.displayRaw)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.enableScadaLock)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.RS485CommunicationMode)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.impliedDecimal)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.enableGaugeSerialNumberFilter)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.enableDataSubstitute)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.enablePassword)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            // The eighth Flags_2 character is always sent as '0', and the read side never looks at
            // it.
            settingBinaryString += '0';

            binaryToInt = myTypeConversion.binaryToInt(settingBinaryString);
            if (binaryToInt > 255)
            {
                byteBuffer[1] = 0xFF;
            }
            else if (binaryToInt < 0)
            {
                byteBuffer[1] = 0x00;
            }
            else
            {
                byteBuffer[1] = System.Convert.ToByte(binaryToInt);
            }

            settingBinaryString = "";
            // Flags_3 keeps its first five characters at '0' and puts tension, flow and
            // acceleration at indexes 5, 6 and 7.
            settingBinaryString += "00000";

            if (deviceSettings.unitsTension_Pounds)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.unitsFlow_galonsPerMinute)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            if (deviceSettings.unitsAcceleration_metersPerSecondSquared)
            {
                settingBinaryString += '1';
            }
            else
            {
                settingBinaryString += '0';
            }

            binaryToInt = myTypeConversion.binaryToInt(settingBinaryString);
            if (binaryToInt > 255)
            {
                byteBuffer[2] = 0xFF;
            }
            else if (binaryToInt < 0)
            {
                byteBuffer[2] = 0x00;
            }
            else
            {
                byteBuffer[2] = System.Convert.ToByte(binaryToInt);
            }

            // The fourth byte, the low byte of register 162, is always sent as zero.
            byteBuffer[3] = 0x00;

            // Flags_1 register
            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 161, byteBuffer, ref modbusCommandCode, ref packetLength);
            // Four bytes cover registers 161 and 162 and are written in a single request. Only a
            // failed send turns status false.
            if (!(_sendData(comPortNumber, command, "Write System Coil Registers - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen)))
            {
                status = false;
            }

            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return status;
    }

    /**
    <summary>Method for writting a new modbus address</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <param name="newModbusAddress">The new desired modbus address</param>
    <param name="channelOpen">Defines if the port is already open (or not)</param>
    <returns>returns true if operation is successful, false otherwise</returns>
    */

    protected override bool _writeModbusAddress(int comPortNumber, uint newModbusAddress, bool channelOpen)
    {
        float maxSteps = 2;
        float step = 0;
        bool isPortOpen = false;
        bool returnFlag = false;
        byte[] command;

        // Check if it is a valid modbus address
        if (newModbusAddress > 0 && newModbusAddress < 250)
        {
            // Open the communication channel if not already open
            if (channelOpen)
            {
                isPortOpen = true;
            }
            else
            {
                isPortOpen = openComPort(comPortNumber, false);
            }

            if (isPortOpen)
            {
                // The register is read first because writing 134 replaces both bytes, and only the
                // high byte should change.
                updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, 0);
                // The global Num Tool coil also holds the item's modbus address, so this coil must also be writen or 
                // the device will set it back to its original value after the next restart
                // Send the first command to read the current register state so the lower register can be over written with the same value
                command = myModbusCommand.readHoldingRegister(modbusAddress, 134, 1, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, command, "Read Global Num Tools - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                {
                    // Register 134 holds the address in its high byte. The current low byte
                    // (globalReceiveBuffer[4]) is kept so it can be written back unchanged.
                    byte temp = globalReceiveBuffer[4];

                    // Attempt to write the modbusAddress
                    command = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 134, (((newModbusAddress * 0x100) + (temp))), ref modbusCommandCode, ref packetLength);
                    // The new value is newAddress * 256 + the old low byte: address 5 with low
                    // byte 3 gives 0x0503 = 1283.
                    if (_sendData(comPortNumber, command, "Write new modbus address - COMMAND: Write Single Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        // From this point the device answers at its new address, so the check read
                        // is sent to newModbusAddress and expects that address back in the high
                        // byte.
                        command = myModbusCommand.readHoldingRegister(newModbusAddress, 134, 1, ref modbusCommandCode, ref packetLength);
                        if (_sendData(comPortNumber, command, "Read Modbus Address - CMD - Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            if ((Convert.ToInt16(globalReceiveBuffer[3]) == newModbusAddress))
                            {
                                // Local state follows only a confirmed change. If the echoed high
                                // byte differs, modbusAddress stays as it was even though true is
                                // returned.
                                this.modbusAddress = newModbusAddress;
                                this.deviceSettings.newModbusAddress = newModbusAddress;
                            }
                            updateToolStrip(deviceLanguageResource.str_ModbusAddressWritten, 0, System.Convert.ToInt16((step / maxSteps) * 100));
                            returnFlag = true;
                        }
                        else
                        {
                            // If the response fails, try the broadcast address
                            command = myModbusCommand.readHoldingRegister(Convert.ToUInt32(250), 134, 1, ref modbusCommandCode, ref packetLength);
                            // If the new address does not answer, the unit is queried at address
                            // 250. Whatever address it reports is adopted and shown to the user,
                            // so later commands still reach it.
                            if (_sendData(comPortNumber, command, "Read Modbus Address Broadcast Address - CMD - Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                // Modbus address changed to something lower than 250, but not to the user specified
                                this.modbusAddress = Convert.ToUInt16(globalReceiveBuffer[3]);
                                deviceSettings.newModbusAddress = this.modbusAddress;
                                setMessageBoxMessageText(deviceLanguageResource.ModbusAddressErrorMessage1 + System.Convert.ToChar(13) + System.Convert.ToChar(13) + deviceLanguageResource.str_RequestedModbusAddress + ": " + Convert.ToString(newModbusAddress) + System.Convert.ToChar(13) + deviceLanguageResource.str_ActualModbusAddress + ": " + Convert.ToString(Convert.ToInt16(globalReceiveBuffer[3])), 1);
                                returnFlag = true;
                            }
                        }
                    }
                }
                else
                {
                    // If the current register cannot be read, the method stops before anything is
                    // written.
                    returnFlag = false;
                }
                if (!channelOpen)
                {
                    closeComPort();
                }
            }
        }
        else
        {
            // An address outside 1-249 is not written at all, yet true is returned, so a settings
            // write continues with the old address.
            returnFlag = true;
        }

        // If the return flag is true the modbus address was written successful, if false try to resend an address
        return returnFlag;
    }

    /**
    <summary>Method for writing connected devices to the D3X</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <param name="deviceSettings">The settings holding the desired flag values</param>
    <returns>returns true if successful. If false, resend the request</returns>
    */

    private bool _writeConnectedDeviceFlags(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        int connectedDeviceFlag1 = 0;
        int connectedDeviceFlag2 = 0;

        // Only the first flag word is written, to register 141. _sendData is always given true
        // here, so the caller must already have the port open.
        _getConnectedDevices(deviceSettings, ref connectedDeviceFlag1, ref connectedDeviceFlag2);
        command = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 141, System.Convert.ToUInt16(connectedDeviceFlag1), ref modbusCommandCode, ref packetLength);
        if (_sendData(comPortNumber, command, "Write Connected Device Flag - COMMAND: Write Single Holding Register", responseWaitTime, 0, maxMessageRetries, true))
        {
            returnFlag = true;
        }

        return returnFlag;
    }

    /**
    <summary>Method for writing the states of the toggles defining the 4 -20 mA outputs</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <param name="channel1ToggleValue">A one byte unsigned int representing the value states of channel 1 toggle values</param>
    <param name="channel2ToggleValue">A one byte unsigned int representing the value states of channel 2 toggle values</param>
    <param name="moduleNumber">The module number 1 or 2</param>
    <param name="channelOpen">Defines if the port is already open (or not)</param>
    <returns>returns true is write was success full else returns false</returns>
    */

    private bool _write4To20ToggleValues(int comPortNumber, byte channel1ToggleValue, byte channel2ToggleValue, uint moduleNumber, bool channelOpen)
    {
        byte[] command = null;
        // Module 1 goes to register 167 and module 2 to 168. Channel 1 is the high byte, so
        // toggles 3 and 1 are sent as 0x0301 = 769.
        command = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 167 + moduleNumber - 1, myTypeConversion.assembleFourByteUInt(0, 0, channel1ToggleValue, channel2ToggleValue), ref modbusCommandCode, ref packetLength);
        return _sendData(comPortNumber, command, "Write 4 to 20 Toggle - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen);
    }

    /**
    <summary>Method for writting user defined low and high spans for user defined 4 - 20 mA outputs</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <param name="deviceSettings">The deviceSettings that contain the user defined low and high spans</param>
    <param name="channelOpen">Defines if the port is already open (or not)</param>
    <returns>returns true is write was success full else returns false</returns>
    */

    private bool _write4To20Span(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
    {
        bool isWriteSuccess = true;
        byte[] channelOutput1_LowSpanBytes;
        byte[] channelOutput1_HighSpanBytes;
        byte[] channelOutput2_LowSpanBytes;
        byte[] channelOutput2_HighSpanBytes;
        byte[] bigEndianArray;
        byte[] command = null;
        int count;

        if (deviceSettings.fourToTwentyModule1)
        {
            channelOutput1_LowSpanBytes = myTypeConversion.floatToHex(deviceSettings.module1_Output1_LowSpan);
            channelOutput1_HighSpanBytes = myTypeConversion.floatToHex(deviceSettings.module1_Output1_HighSpan);
            channelOutput2_LowSpanBytes = myTypeConversion.floatToHex(deviceSettings.module1_Output2_LowSpan);
            channelOutput2_HighSpanBytes = myTypeConversion.floatToHex(deviceSettings.module1_Output2_HighSpan);
            // The four span floats are joined as low and high for output 1, then low and high for
            // output 2. With four bytes per float that makes 16 bytes, or eight registers.
            bigEndianArray = new byte[channelOutput1_LowSpanBytes.Length + channelOutput1_HighSpanBytes.Length + channelOutput2_LowSpanBytes.Length + channelOutput2_HighSpanBytes.Length];
            for (count = 0; count < channelOutput1_LowSpanBytes.Length; count++)
            {
                bigEndianArray[count] = channelOutput1_LowSpanBytes[count];
            }
            for (count = 0; count < channelOutput1_HighSpanBytes.Length; count++)
            {
                bigEndianArray[count + channelOutput1_LowSpanBytes.Length] = channelOutput1_HighSpanBytes[count];
            }
            for (count = 0; count < channelOutput2_LowSpanBytes.Length; count++)
            {
                bigEndianArray[count + channelOutput1_LowSpanBytes.Length + channelOutput1_HighSpanBytes.Length] = channelOutput2_LowSpanBytes[count];
            }
            for (count = 0; count < channelOutput2_HighSpanBytes.Length; count++)
            {
                bigEndianArray[count + channelOutput1_LowSpanBytes.Length + channelOutput1_HighSpanBytes.Length + channelOutput2_LowSpanBytes.Length] = channelOutput2_HighSpanBytes[count];
            }
            // Module 1's spans start at register 169 and module 2's at 177, exactly eight
            // registers apart.
            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 169, bigEndianArray, ref modbusCommandCode, ref packetLength);
            if (!(_sendData(comPortNumber, command, "Write 4 - 20 Span: Module 1 - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen)))
            {
                isWriteSuccess = false;
            }
        }

        // Module 2 is tried only if module 1 succeeded or was skipped.
        if ((isWriteSuccess == true) && (deviceSettings.fourToTwentyModule2))
        {
            channelOutput1_LowSpanBytes = myTypeConversion.floatToHex(deviceSettings.module2_Output1_LowSpan);
            channelOutput1_HighSpanBytes = myTypeConversion.floatToHex(deviceSettings.module2_Output1_HighSpan);
            channelOutput2_LowSpanBytes = myTypeConversion.floatToHex(deviceSettings.module2_Output2_LowSpan);
            channelOutput2_HighSpanBytes = myTypeConversion.floatToHex(deviceSettings.module2_Output2_HighSpan);
            bigEndianArray = new byte[channelOutput1_LowSpanBytes.Length + channelOutput1_HighSpanBytes.Length + channelOutput2_LowSpanBytes.Length + channelOutput2_HighSpanBytes.Length];
            for (count = 0; count < channelOutput1_LowSpanBytes.Length; count++)
            {
                bigEndianArray[count] = channelOutput1_LowSpanBytes[count];
            }
            for (count = 0; count < channelOutput1_HighSpanBytes.Length; count++)
            {
                bigEndianArray[count + channelOutput1_LowSpanBytes.Length] = channelOutput1_HighSpanBytes[count];
            }
            for (count = 0; count < channelOutput2_LowSpanBytes.Length; count++)
            {
                bigEndianArray[count + channelOutput1_LowSpanBytes.Length + channelOutput1_HighSpanBytes.Length] = channelOutput2_LowSpanBytes[count];
            }
            for (count = 0; count < channelOutput2_HighSpanBytes.Length; count++)
            {
                bigEndianArray[count + channelOutput1_LowSpanBytes.Length + channelOutput1_HighSpanBytes.Length + channelOutput2_LowSpanBytes.Length] = channelOutput2_HighSpanBytes[count];
            }
            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 177, bigEndianArray, ref modbusCommandCode, ref packetLength);
            if (!(_sendData(comPortNumber, command, "Write 4 - 20 Span: Module 2 - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen)))
            {
                isWriteSuccess = false;
            }
        }
        return isWriteSuccess;
    }

    /**
    <summary>Method for reading the current logging rate of the device</summary>
    <param name="comPortNumber">The number of the comport to execute the command on</param>
    <param name="sampleRate">The pointer to the unit32 that the sampling rate value is stored. this can be draged out of the object.returnerror tag after that. A vlaid return requires:
    1. A valid modbus command packet
    2. A successful receive packet
    3. Validating received packet modbus address with sent packet modbus address
    4. Validate the correct modbus function code
    5. Validate the received register address with the sent register address
    6. Validate count of two for one unsigned 16 bit INETEGER value
    7. Validate a returned CRC that matches the calculated CRC
    </param>
    <param name="channelOpen">Defines if the port is already open (or not)</param>
    <returns>returns true if write is success, false otherwise</returns>
    */

    protected bool _readSampleRate(int comPortNumber, ref uint sampleRate, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        command = myModbusCommand.readHoldingRegister(modbusAddress, 137, 1, ref modbusCommandCode, ref packetLength);
        if (_sendData(comPortNumber, command, "Read Sampling Rate - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            // Register 137 is read as a big-endian 16-bit rate, so bytes 0x00 0x3C give 60.
            sampleRate = (Convert.ToUInt32(globalReceiveBuffer[3]) << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
            returnFlag = true;
        }
        return returnFlag;
    }

    /**
    <summary>Method setting the logging rate of the device</summary>
    <param name="comPortNumber">The number of the comport to execute the command on</param>
    <param name="sampleRate">The pointer to the unit32 that the sampling rate value is stored </param>
    <param name="channelOpen">Defines if the port is already open (or not)</param>
    <returns>returns true if write is success, false otherwise</returns>
    */

    private bool _writeSampleRate(int comPortNumber, uint sampleRate, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        // A rate above 65535 does not fit the single 16-bit register, so false is returned and
        // nothing is sent.
        if (sampleRate <= 65535)
        {
            command = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 137, sampleRate, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Sampling Rate - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                returnFlag = true;
            }
        }
        return returnFlag;
    }

    /**
    <summary>Writes the number of permanent gauges to the device</summary>
    <param name="comPortNumber">The number of the com port to write to</param>
    <param name="totalOnbaordGauges">Total number of gauges to be written</param>
    <returns>returns True if write succesful, else false</returns>
    */
    protected bool _writeNumberOfPermanentGauges(int comPortNumber, uint totalOnboardGauges, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] response = null;
        ushort temp1 = 0;
        uint temp2 = 0;

        // Send the first command to read the current register state so the lower register can be over written with the same value
        response = myModbusCommand.readHoldingRegister(modbusAddress, 135, 1, ref modbusCommandCode, ref packetLength);
        // Register 135 holds the on-board count in its high byte and the external count in its low
        // byte. The current external count is read first so it can be kept.
        if (_sendData(comPortNumber, response, "Read Number of Tools - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            temp2 = globalReceiveBuffer[4];

            // Ensure that the internalToolsWrite + internalToolsRead <= maximumInternalGauges
            if ((totalOnboardGauges + temp2) > maximumInternalGauges)
            {
                // If the two counts together exceed the on-board maximum, the external count is
                // cut to the remainder: 6 on-board and 4 external with a maximum of 8 leaves 2
                // external.
                temp2 = maximumInternalGauges - totalOnboardGauges;
            }

            // Ensure that the internalToolsWrite between 0 and 255
            if (totalOnboardGauges > 255)
            {
                // Both bytes are clamped to 255 so the Convert.ToByte calls below cannot throw.
                totalOnboardGauges = 255;
            }

            // Ensure that the externalToolsWrite between 0 and 255
            if (temp2 > 255)
            {
                temp2 = 255;
            }

            // Attempt to write the number of tools
            temp1 = Convert.ToUInt16(myTypeConversion.assembleFourByteUInt(0, 0, Convert.ToByte(totalOnboardGauges), Convert.ToByte(temp2)));
            // The packed value is onboard * 256 + external; 6 and 2 give 0x0602 = 1538.
            response = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 135, temp1, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, response, "Write Number of Tools - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The possibly reduced external count is stored locally only once the device has
                // accepted the write.
                this.totalNumberOfExternalGauges = temp2;
                returnFlag = true;
            }
            else
            {
                returnFlag = false;
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writing a single symbolic name to a gauge resident on the COM port</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="node">The node to be used for writting the symbolic name</param>
    <param name="name">The string name to designate the new gauge name</param>
    <param name="channelOpen">Defines if the port is already open (or not)</param>
    <returns>returns true if write is success, false otherwise</returns>
    */

    protected override bool _writeSingleSymbolicGaugeName(int comPortNumber, deviceNode node, string name, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        uint modbusAddress2;
        // Each gauge's name occupies four registers starting at 185 + (GaugeIndex - 1) * 4: gauge
        // 1 at 185, gauge 3 at 193. These are the same slots the startup parse reads from
        // response[117] onward.
        char[] convertStringToCharArray = new char[8];
        string temp = "";

        // The symbolic name of the gauge is stored in a 2 byte char array formate but the response is teh escape response so it must be read into 4 bytes
        // The maximum length of a name is 8 characters, or 16 bytes. So if the write gets OPF error code something is wrong in the gauge.
        modbusAddress2 = Convert.ToUInt16(185 + ((node.GaugeIndex - 1) * 4));

        // Names longer than eight characters are cut to eight, and shorter ones are padded with
        // spaces, so "PUMP" is written as "PUMP" followed by four spaces.
        for (int i = 0; i < name.Length && i < convertStringToCharArray.Length; i++)
        {
            convertStringToCharArray[i] = name[i];
        }
        for (int i = Math.Min(name.Length, convertStringToCharArray.Length); i < convertStringToCharArray.Length; i++)
        {
            convertStringToCharArray[i] = Convert.ToChar((byte)32);  // Pad the rest of the array with blank spaces
        }
        byte[] stringArray = myTypeConversion.charArrayToByteArray(convertStringToCharArray);

        command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, modbusAddress2, stringArray, ref modbusCommandCode, ref packetLength);
        if (_sendData(comPortNumber, command, "Write Gauge Symbolic Name - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            // Reads back the symbolicName just written to the device
            command = myModbusCommand.readHoldingRegister(modbusAddress, modbusAddress2, 4, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Read Back Gauge Symbolic Name - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // 8 bytes on return for symbilic name = 4 registers, point to starting point
                if (globalReceiveBuffer.Length >= 11)
                {
                    // Of the eight bytes returned, only printable ones (32-126) are kept, and the
                    // result is trimmed, so the padding added above does not appear in the stored
                    // name.
                    for (int i = 3; i < 11; i++)
                    {
                        if ((globalReceiveBuffer[i] > 31) && (globalReceiveBuffer[i] < 127))
                        {
                            temp += Convert.ToChar(globalReceiveBuffer[i]);
                        }
                    }
                }
            }
            // The node takes the name as read back from the device, not the string that was
            // requested.
            node.symbolicName = temp.Trim();
            returnFlag = true;
        }
        return returnFlag;
    }

    /**
    <summary>Method for writing the password to the D3X</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <returns>returns true if successful. If false, resend the request</returns>
    */

    private bool _writePassword(int comPortNumber, bool enablePassword, byte password, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        byte[] buffer = new byte[2];
        if (enablePassword)
        {
            // The password byte goes in the low byte of register 160, with the high byte set to
            // zero. When the password is disabled, nothing is sent and true is returned.
            buffer[0] = 0x00;
            buffer[1] = password;
            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 160, buffer, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Password - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                returnFlag = true;
            }
        }
        else
        {
            returnFlag = true;
        }
        return returnFlag;
    }

    /**
    <summary>Method for writing the raw count filters for the D3X</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <returns>returns true if successful. If false, resend the request</returns>
    */

    private bool _writeRawCountFilters(int comPortNumber, bool enableRawFilter, uint rawPressureFilterLow, uint rawTemperatureFilterLow, uint rawPressureFilterHigh, uint rawTemperatureFilterHigh, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        byte[] buffer = new byte[16];

        // When the filter is disabled, nothing is written and true is returned, so the device
        // keeps its old bounds.
        if (enableRawFilter)
        {
            // Each 32-bit bound is turned into bytes and reversed to big-endian. The order is
            // pressure high, pressure low, temperature high, temperature low, starting at register
            // 144, which matches the startup parse.
            byte[] intBuffer = System.BitConverter.GetBytes(rawPressureFilterHigh);
            intBuffer = myTypeConversion.reverseByteArray(intBuffer);
            for (int i = 0; i < intBuffer.Length; i++)
            {
                buffer[i] = intBuffer[i];
            }

            intBuffer = System.BitConverter.GetBytes(rawPressureFilterLow);
            intBuffer = myTypeConversion.reverseByteArray(intBuffer);
            for (int i = 0; i < intBuffer.Length; i++)
            {
                buffer[i + 4] = intBuffer[i];
            }

            intBuffer = System.BitConverter.GetBytes(rawTemperatureFilterHigh);
            intBuffer = myTypeConversion.reverseByteArray(intBuffer);
            for (int i = 0; i < intBuffer.Length; i++)
            {
                buffer[i + 8] = intBuffer[i];
            }

            intBuffer = System.BitConverter.GetBytes(rawTemperatureFilterLow);
            intBuffer = myTypeConversion.reverseByteArray(intBuffer);
            for (int i = 0; i < intBuffer.Length; i++)
            {
                buffer[i + 12] = intBuffer[i];
            }

            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 144, buffer, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Raw Count Filters - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                returnFlag = true;
            }
        }
        else
        {
            returnFlag = true;
        }

        return returnFlag;
    }

    /**
    <summary>Method for writing the data substitution bytes for the D3X</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <returns>returns true if successful. If false, resend the request</returns>
    */

    private bool _writeSubstituteValues(int comPortNumber, bool enableDataSubstitute, double pressureSubstitute, double temperatureSubstitute, ushort numberOfSubstituedSamples, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        byte[] buffer = new byte[10];
        if (enableDataSubstitute)
        {
            // The layout is the pressure float, then the temperature float, then the sample count
            // as a big-endian 16-bit value: 10 bytes, or five registers from 152. The floats use
            // floatToHex directly, without the floatToPic reordering used for calibration images.
            byte[] tempBuffer = myTypeConversion.floatToHex(pressureSubstitute);
            for (int i = 0; i < tempBuffer.Length; i++)
            {
                buffer[i] = tempBuffer[i];
            }
            tempBuffer = myTypeConversion.floatToHex(temperatureSubstitute);
            for (int i = 0; i < tempBuffer.Length; i++)
            {
                buffer[i + 4] = tempBuffer[i];
            }
            tempBuffer = System.BitConverter.GetBytes(numberOfSubstituedSamples);
            tempBuffer = myTypeConversion.reverseByteArray(tempBuffer);
            for (int i = 0; i < tempBuffer.Length; i++)
            {
                buffer[i + 8] = tempBuffer[i];
            }

            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 152, buffer, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Substitute Values - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                returnFlag = true;
            }
        }
        else
        {
            returnFlag = true;
        }

        return returnFlag;
    }

    /**
    <summary>Method for writing the communication baud rate for peripheral devices and other communication ports</summary>
    <param name="comPortNumber">The desired com port number to execute this command on</param>
    <param name="externalTelemetry">The desired external telemetry device baud rate</param>
    <param name="spriteSpeed">The new sprite baud rate</param>
    <param name="scadaSpeed">The new SCADA baud rate</param>
    <param name="USBSpeed">The new USB baud rate</param>
    <param name="channelOpen">A flag indicating if the port is already openned or not</param>
    <returns>returns true if successful. If false, resend the request</returns>
    */

    private bool _writePeripheralCommunicationSpeed(int comPortNumber, int externalTelemetrySpeed, int spriteSpeed, int scadaSpeed, int USBSpeed, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command = null;
        byte[] buffer = new byte[4];
        switch (externalTelemetrySpeed)
        {
            case 9600:
                buffer[0] = deviceSettings.externalTelemetrySpeed_Byte;
                break;
            case 38400:
                buffer[0] = deviceSettings.externalTelemetrySpeed_Byte;
                break;
            default:
                buffer[0] = deviceSettings.externalTelemetrySpeed_Byte;
                break;
        }

        switch (spriteSpeed)
        {
            case 9600:
                // Sprite speeds map 9600 to 0x5F and 38400 to 0x17, the same codes the startup
                // parse decodes.
                buffer[1] = 0x5F; // 0b01011111
                break;
            case 38400:
                buffer[1] = 0x17; //0b00010111
                break;
            default:
                buffer[1] = deviceSettings.scadaSpeed_Byte;
                break;
        }

        // SCADA and USB share a three-rate table. An unlisted speed falls back to the code last
        // read from the device.
        switch (scadaSpeed)
        {
            case 9600:
                buffer[2] = 0x5F; // 0b01011111
                break;
            case 19200:
                buffer[2] = 0x2F; //0b00101111
                break;
            case 115200:
                buffer[2] = 0x07; //0b00000111
                break;
            default:
                buffer[2] = deviceSettings.scadaSpeed_Byte;
                break;
        }

        switch (USBSpeed)
        {
            case 9600:
                buffer[3] = 0x5F; // 0b01011111
                break;
            case 19200:
                buffer[3] = 0x2F; //0b00101111
                break;
            case 115200:
                buffer[3] = 0x07; //0b00000111
                break;
            default:
                buffer[3] = deviceSettings.USBSpeed_Byte;
                break;
        }


        // The four one-byte codes fill registers 157-158 in the order the startup parse reads
        // them: external telemetry, sprite, SCADA, USB.
        command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 157, buffer, ref modbusCommandCode, ref packetLength);

        if (_sendData(comPortNumber, command, "Write Peripheral Communication Speed - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            returnFlag = true;
        }

        return returnFlag;
    }

    /**
    <summary>Read the internal Clock of The D3X in the for yy mm dd hh mm ss</summary>
    <param name="comPortNumber">The number of the com port the device should be on</param>
    <param name="time">The current time on the device</param>
    <param name="channelOpen">A flag indicating if the port is already open or not</param>
    <returns>returns true if write is success full, else returns false</returns>
    */

    private bool _readClock(int comPortNumber, ref DateTime time, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command;
        int year = 0;
        int month = 0;
        int day = 0;
        int hour = 0;
        int minute = 0;
        int second = 0;

        // The clock is read from input registers 11-13 as six BCD bytes: year within the century,
        // month, day, hour, minute, second.
        command = myModbusCommand.readInputRegister(modbusAddress, 11, 3, ref modbusCommandCode, ref packetLength);
        if (_sendData(comPortNumber, command, "Read Clock Registers - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
        {
            try
            {
                // The year is the BCD value plus 2000. An invalid field throws and is caught,
                // leaving time unchanged, while the method still returns true because the read
                // itself worked.
                year = myTypeConversion.BCDToInt(globalReceiveBuffer[3]) + 2000;
                month = myTypeConversion.BCDToInt(globalReceiveBuffer[4]);
                day = myTypeConversion.BCDToInt(globalReceiveBuffer[5]);
                hour = myTypeConversion.BCDToInt(globalReceiveBuffer[6]);
                minute = myTypeConversion.BCDToInt(globalReceiveBuffer[7]);
                second = myTypeConversion.BCDToInt(globalReceiveBuffer[8]);
                time = new DateTime(year, month, day, hour, minute, second);
            }
            catch
            {
                // do nothing, property is not set
            }
            returnFlag = true;
        }

        return returnFlag;
    }

    /**
    <summary>Writes the internal clock based on the current time in the reference you are using</summary>
    <param name="comPortNumber">The number of the com port the device should be on</param>
    <param name="time">The time and date to set a clock on the device to, in the standard form of yy mm dd hh mm ss</param>
    <param name="channelOpen">A flag indicating if the port is already open or not</param>
    <returns>returns true if write is success full, else returns false</returns>
    */

    private bool _writeClock(int comPortNumber, DateTime time, bool channelOpen)
    {
        bool returnFlag = false;
        byte[] command;
        byte[] timeBuffer = new byte[6];

        int year = time.Year;
        int month = time.Month;
        int day = time.Day;
        int hour = time.Hour;
        int minute = time.Minute;
        int second = time.Second;

        // Only a two-digit year offset from 2000 is stored, so years before 2000 are written as
        // 2000.
        if ((year - 2000) < 0)
        {
            year = 2000;
        }
        // Each field becomes one BCD byte (minute 59 becomes 0x59), and the six bytes fill
        // registers 138-140.
        timeBuffer[0] = myTypeConversion.intToBCD(year - 2000);
        timeBuffer[1] = myTypeConversion.intToBCD(month);
        timeBuffer[2] = myTypeConversion.intToBCD(day);
        timeBuffer[3] = myTypeConversion.intToBCD(hour);
        timeBuffer[4] = myTypeConversion.intToBCD(minute);
        timeBuffer[5] = myTypeConversion.intToBCD(second);

        command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 138, timeBuffer, ref modbusCommandCode, ref packetLength);
        if (_sendData(comPortNumber, command, "Write Clock Registers - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0,maxMessageRetries,channelOpen))
        {
            // The comparison time uses the clamped year, so a pre-2000 input is checked against
            // the value that was actually written.
            DateTime validateTime = new DateTime(year, month, day, hour, minute, second);
            // To pass, the device clock must read between 0 and 60 seconds after the written time.
            returnFlag = _validateClock(comPortNumber, validateTime, 0, 60, channelOpen);
        }
        return returnFlag;
    }

    /**
    <summary>Method validating the written clock time</summary>
    <param name="comPortNumber">The number of the com port the device should be on</param>
    <param name="expectedDateTime">The written time and date in the standard form of yy mm dd HH mm ss</param>
    <param name="lowerLimit">An integer representing the acceptable lower clock deviation range</param>
    <param name="upperLimit">An integer representing the acceptable upper clock deviation range</param>
    <param name="channelOpen">A flag indicating if the port is already open or not</param>
    <returns>returns true if write is success full, else returns false</returns>
    */

    private bool _validateClock(int comPortNumber, DateTime expectedDateTime, int lowerLimit, int upperLimit, bool channelOpen)
    {
        bool returnFlag = false;
        // Starts at the OLE Automation epoch. If _readClock cannot parse the device time, this
        // value stays, and the difference lands far outside any window.
        DateTime actualDateTime = DateTime.FromOADate(0);

        setDebugText("Verifying Clock");
        if (_readClock(comPortNumber, ref actualDateTime, channelOpen))
        {
            try
            {
                TimeSpan difference = actualDateTime.Subtract(expectedDateTime);
                // Both limits are inclusive: a device clock 60 s ahead passes, while 61 s ahead or
                // 1 s behind fails.
                if ((difference.TotalSeconds >= lowerLimit) && (difference.TotalSeconds <= upperLimit))
                {
                    setDebugText("Clock Test Passed");
                    returnFlag = true;
                }
                else
                {
                    setDebugText("Clock Deviation is too High");
                    returnFlag = false;
                }
                setDebugText("Expected Time: " + expectedDateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                setDebugText("Actual Time: " + actualDateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                setDebugText("Time Difference: " + Convert.ToString(difference.Seconds) + " seconds");
                setDebugText("");
            }
            catch (ArgumentOutOfRangeException)
            {
                setDebugText("Clock Test Failed");
                setDebugText("Expected Time: " + expectedDateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                setDebugText("Actual Time: Invalid Time Value");
                setDebugText("Time Difference: Uncalculatable");
                setDebugText("");
                returnFlag = false;
            }
        }
        else
        {
            returnFlag = false;
        }
        return returnFlag;
    }

    /**
    <summary>Method for setting up a new TDM device</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="deviceSetup">Contains the new device serial number and modbus address</param>
    <param name="channelOpen">Defines if the port is already opened by another process</param>
    <returns>returns true if write is success full, else returns false</returns>
    */

    protected override bool _setupDevice(int comPortNumber, SAUSetup deviceSetup, bool channelOpen)
    {
        float maxSteps = 3;
        float step = 0;
        bool isPortOpen = false;
        bool returnFlag = false;
        byte[] command;
        char[] tempPrefix;
        string oldSerailNumber = "";
        string newSerailNumber = "";
        uint readSampleRate = 0;
        // The serial is turned into four bytes and reversed to big-endian, then the first two are
        // replaced by the prefix characters. Only the low 16 bits of the serial are therefore
        // sent: serial 42 becomes prefix, prefix, 0x00, 0x2A.
        byte[] serial1 = System.BitConverter.GetBytes(deviceSetup.serialNumber);
        serial1 = myTypeConversion.reverseByteArray(serial1);

        // Open the communication channel if not already open
        if (channelOpen)
        {
            isPortOpen = true;
        }
        else
        {
            isPortOpen = openComPort(comPortNumber, false);
        }

        if (isPortOpen)
        {
            // Load the prefix info
            tempPrefix = Talrafen.Device_Classes.deviceResource.deviceIDPrefix_192.ToCharArray();
            // A prefix shorter than two characters leaves the top two serial bytes in place, and
            // they are sent as they are.
            if (tempPrefix.Length > 1)
            {
                serial1[0] = Convert.ToByte(tempPrefix[0]);
                serial1[1] = Convert.ToByte(tempPrefix[1]);
            }

            // Attempt to write the modbusAddress
            if (_writeModbusAddress(comPortNumber, deviceSetup.modbusAddress, true))
            {
                step++;
                updateToolStrip(deviceLanguageResource.str_SettingSampleRate, 0, System.Convert.ToInt16((step / maxSteps) * 100));

                if (_writeSampleRate(comPortNumber, deviceSetup.sampleRate, true))
                {
                    if (_readSampleRate(comPortNumber, ref readSampleRate, true))
                    {
                        // The sample rate must read back exactly as written before the clock is
                        // touched.
                        if (readSampleRate == deviceSetup.sampleRate)
                        {
                            deviceSettings.sampleRate = readSampleRate;
                            step++;
                            updateToolStrip(deviceLanguageResource.str_SettingClock, 0, System.Convert.ToInt16((step / maxSteps) * 100));

                            // Attempt to write a clock
                            if (_writeClock(comPortNumber, System.DateTime.Now, true))
                            {
                                step++;
                                updateToolStrip(deviceLanguageResource.str_WritingDeviceSerialNumber, 0, System.Convert.ToInt16((step / maxSteps) * 100));
                                // Registers 132-133 hold the prefix characters followed by the
                                // 16-bit serial. They are read back and rebuilt as the two
                                // characters plus the decimal serial.
                                command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 132, serial1, ref modbusCommandCode, ref packetLength);
                                if (_sendData(comPortNumber, command, "Write Serial Number - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    command = myModbusCommand.readHoldingRegister(modbusAddress, 132, 2, ref modbusCommandCode, ref packetLength);
                                    if (_sendData(comPortNumber, command, "Read Serial Number - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, true))
                                    {
                                        // Parse the response
                                        oldSerailNumber += Convert.ToChar(globalReceiveBuffer[3]);
                                        oldSerailNumber += Convert.ToChar(globalReceiveBuffer[4]);
                                        newSerailNumber = oldSerailNumber + Convert.ToString(((((Convert.ToInt16(globalReceiveBuffer[5], englishCanadaCultureInfo) << 8) + Convert.ToInt16(globalReceiveBuffer[6], englishCanadaCultureInfo))))); // Parse the serial number from the bytes

                                        // Assign global properties
                                        if (Talrafen.Device_Classes.deviceResource.deviceIDPrefix_192 + Convert.ToString(deviceSetup.serialNumber) == newSerailNumber)
                                        {
                                            // The comparison uses the serial without zero padding
                                            // (for example prefix + "42"), while the stored string
                                            // pads it to five digits.
                                            this.deviceSerialNumber_int = deviceSetup.serialNumber;
                                            this.deviceSerialNumber_string = oldSerailNumber + myCommonUtils.padString(Convert.ToString(this.deviceSerialNumber_int), '0', 5);
                                            this.deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;
                                            returnFlag = true;
                                        }
                                        else
                                        {
                                            setDebugText("Device Serial Numbers Does Not Match");
                                            setDebugText("Wriiten: " + Talrafen.Device_Classes.deviceResource.deviceIDPrefix_192 + Convert.ToString(deviceSetup.serialNumber));
                                            setDebugText("Read: " + newSerailNumber);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                setDebugText("Setting Clock Failed");
                            }

                        }
                        else
                        {
                            setDebugText("Sample Rate Does not Match");
                            setDebugText("Written: " + Convert.ToString(deviceSetup.sampleRate));
                            setDebugText("Read: " + Convert.ToString(readSampleRate));
                        }
                    }
                    else
                    {
                        setDebugText("Cannot Read Sample Rate");
                    }
                }
                else
                {
                    setDebugText("Cannot Set Sample Rate");
                }
            }
            else
            {
                setDebugText("Cannot Change Modbus Address");
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>A method for resetting the device to factory default for he D3X gen 3</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="channelOpen">Defines if the port is already opend by another process </param>
    <returns>returns true if the command writing was success full, else returns a false</returns>
    */

    protected override bool _factoryReset(int comPortNumber, bool channelOpen)
    {
        bool opened = false;
        bool returnFlag = false;
        byte[] command = null;

        // Open the communication channel if not already open
        if (channelOpen)
        {
            opened = true;
        }
        else
        {
            opened = openComPort(comPortNumber, false);
        }

        if (opened)
        {
            // The reset packet is built for the current address. True means only that the device
            // acknowledged the command.
            command = myModbusCommand.factoryReset(modbusAddress, ref packetLength);
            if (_sendData(comPortNumber, command, "Factory Reset - COMMAND: Factory Reset",responseWaitTime,0,maxMessageRetries,channelOpen))
            {
                returnFlag = true;
            }

            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>A method for initializing the D3XTDM Series II Module</summary>
    <param name="comPortNumber">The number of the com port to execute the command on</param>
    <param name="channelOpen">Defines if the port is already opend by another process </param>
    <returns>returns true if the command writing was success full, else returns a false. Then, search for Gauges again</returns>
    */

    protected override bool _detectModules(int comPortNumber, bool channelOpen)
    {
        bool opened = false;
        uint discreteCoil = 0;
        bool returnFlag = false;
        byte[] command = null;

        // Open the communication channel if not already open
        if (channelOpen)
        {
            opened = true;
        }
        else
        {
            opened = openComPort(comPortNumber, false);
        }

        if (opened)
        {
            // Coil 8 is read first. If it already reads 1, the user gets a warning and false is
            // returned; only a 0 leads to writing it true to start the module scan.
            if (_readCoils(comPortNumber, 8, 1, ref discreteCoil, true))
            {
                if (discreteCoil == 1)
                {
                    setMessageBoxMessageText(deviceLanguageResource.str_DetectModulesWarningMessage1 + System.Convert.ToChar(13) + deviceLanguageResource.str_DetectModulesWarningMessage2, 1);
                }
                else
                {
                    // Trigger the scan for gauges coil
                    command = myModbusCommand.writeSingleCoil(modbusAddress, 8, true, ref modbusCommandCode, ref packetLength);
                    if (_sendData(comPortNumber, command, "Detect New Modules - COMMAND: Write Single Coil", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        returnFlag = true;
                    }
                }
            }
            if (!channelOpen)
            {
                closeComPort();
            }
        }
        return returnFlag;
    }

    /**
    <summary>Method for writing the user defined gain array</summary>
    <param GainVoltageList> The list of integers for gain and voltage values</param>
    <returns>Returns true if write passes / false if write fails</returns>
    */
    private bool _writeGainRegisters(int comPortNumber, List<int> gaugeGainList, bool channelOpen)
    {
        bool returnFlag = false;
        bool isWriteCompleted = false;
        byte[] command = null;
        // The buffer holds one byte per on-board gauge (eight), each clamped to 0-255. A null
        // list, or one with more than eight entries, leaves all bytes at 0; a shorter list leaves
        // the remaining bytes at 0. Those zeros are written too.
        byte[] buffer = new byte[maximumInternalGauges];

        // Convert teh list into a string array
        if (gaugeGainList != null)
        {
            if (gaugeGainList.Count <= maximumInternalGauges)
            {
                for (int i = 0; i < gaugeGainList.Count; i++)
                {
                    if (gaugeGainList[i] > 255)
                    {
                        buffer[i] = 0xFF;
                    }
                    else if (gaugeGainList[i] < 0)
                    {
                        buffer[i] = 0x00;
                    }
                    else
                    {
                        buffer[i] = Convert.ToByte(gaugeGainList[i]);
                    }
                }
            }
        }

        // Open the communication channel if not already open
        if (channelOpen)
        {
            returnFlag = true;
        }
        else
        {
            returnFlag = openComPort(comPortNumber, false);
        }

        // returnFlag here only records whether the port can be used; the method's result is
        // isWriteCompleted.
        if (returnFlag)
        {
            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 128, buffer, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Gain Registers - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The eight bytes make four registers starting at 128. The read-back must match
                // byte for byte at globalReceiveBuffer[3..10] for the write to count as complete.
                command = myModbusCommand.readHoldingRegister(modbusAddress, 128, 4, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, command, "Read Gain Registers - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    isWriteCompleted = true;
                    // Compare each byte reterned from the modbus response against the write buffer
                    for (int i = 3; i <= 10; i++)
                    {
                        if (buffer[i - 3] != globalReceiveBuffer[i])
                        {
                            isWriteCompleted = false;
                            break;
                        }
                    }
                }
            }
        }

        return isWriteCompleted;
    }

    /**
    <summary>Method for writing time division multiplex</summary>
    <param gaugeSupplyVoltage>Desired voltage output for header.  Byte value from modbus registers from TDMAVoltageToByte method </param>
    <param timeSlotDuration>Desired time slot previously divided by 10. If you enter 250ms, divide by 10 and enter 25ms </param>
    <param syncPulseStepVoltage>Desired voltage output for step voltage. Byte value from modbus registers from TDMAVoltageToByte method</param>
    <param syncPulseStepTime> Desired time slot for step, previously divided by 10.  Enter above, but later divide by 10 before calling function</param>
    <returns>Returns true/false if write was completed or not </returns>
    */
    private bool _writeTimeDivisionMultiplexRegisters(int comPortNumber, byte gaugeSupplyVoltage, byte timeSlotDuration, byte syncPulseStepVoltage, byte syncPulseStepTime, bool channelOpen)
    {
        bool returnFlag = false;
        bool isWriteCompleted = false;
        byte[] buffer = new byte[4];

        byte[] command = null;

        // Open the communication channel if not already open
        if (channelOpen)
        {
            returnFlag = true;
        }
        else
        {
            returnFlag = openComPort(comPortNumber, false);
        }

        if (returnFlag)
        {
            // The register order is supply voltage, sync step voltage, sync step time, time slot,
            // filling registers 142-143; connect reads these back from response[31..34].
            buffer[0] = gaugeSupplyVoltage;
            buffer[1] = syncPulseStepVoltage;
            buffer[2] = syncPulseStepTime;
            buffer[3] = timeSlotDuration;
            command = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 142, buffer, ref modbusCommandCode, ref packetLength);
            if (_sendData(comPortNumber, command, "Write Time Division Multiplex Registers - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                isWriteCompleted = true;

            }
        }
        return isWriteCompleted;
    }

    /**
    <summary>A method for sending the reset command to the connected d3x device</summary>
    <param name="comPortNumber">The number of the com port to send the command on</param>
    <returns>returns true if command is sent success full or false otherwise.</returns>
    */
    protected override bool _sendHardwareResetCommand(int comPortNumber, bool channelOpen)
    {
        bool returnFlag = true;
        byte[] command = null;

        // No retries are made and the result of _sendData is not checked, so this method always
        // returns true.
        command = myModbusCommand.triggerDeviceReset(modbusAddress, ref modbusCommandCode, ref packetLength);
        _sendData(comPortNumber, command, "Send Reset", responseWaitTime, 0, 0, channelOpen);

        return returnFlag;
    }


    // D3X Time Division Metaplex Conersion Memthods

    /**
    <summary>Convert decimal voltages to bytes for modbus writing and reading</summary>
    <param name="voltageDecimal">Voltage in decimal form to be converted to bytes for modbus</param>
    <returns>returns the voltage as a register byte</returns>
    */
    private byte TDMAVoltageToByte(double voltageDecimal)
    {
        // This is the inverse of TDMAByteToVoltage: code = round(4394.943168 / V - 107.136). 20 V
        // gives 219.747 - 107.136 = 112.6, which rounds to 113. Higher voltages give lower codes;
        // codes 0-255 span about 41.02 V down to 12.14 V.
        byte voltageByte = 0;

        //Round the output to remove minor errors
        double rounding = Math.Round((4394.943168 / voltageDecimal) - 107.136, 0);

        //Make a call for min/max values of gain, save 1-255
        if (rounding > 255)
        {
            // Voltages below about 12.14 V give codes above 255 and are clamped to 255; so is 0 V,
            // whose quotient is infinite. Above about 41.02 V the result turns negative and is
            // clamped to 0.
            voltageByte = 255;
        }
        else if (rounding < 0)
        {
            voltageByte = 0;
        }
        else
        {
            voltageByte = Convert.ToByte(rounding);
        }

        return voltageByte;
    }

    /**
    <summary>Convert byte voltages to decimal form so they can be readable</summary>
    <param name="voltageByte">Voltage converted from modbus registers in byte form into decimal form for viewing</param>
    <returns>returns the voltage in decimal form</returns>
    */
    private double TDMAByteToVoltage(byte voltageByte)
    {
        double voltageDecimal = 0;

        // Code 113 gives 4394.943168 / 220.136 ≈ 19.965 V. Code 0 gives about 41.02 V and code 255
        // about 12.14 V.
        voltageDecimal = 4394.943168 / (voltageByte + 107.136);

        return voltageDecimal;
    }

    /**
    <summary>Method for writing the device settings class type variable to an XML File</summary>
    <param> A string containing the file name and location of where to save the file</param>
    <param> A deviceSettings class type that contain the device settings information read from the D3X</param>
    <returns>Returns Nothing</returns>
    */
    public override void exportSettingsToFile_XML(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
    {
        string pressureUnits = "";
        string temperatureUnits = "";
        string vibrationUnits = "";

        // XmlWriter.Create with a path replaces any existing file. The using block closes the
        // writer even if a write throws.
        using (XmlWriter writer = XmlWriter.Create(fileName))
        {
            writer.WriteStartDocument();
            writer.WriteComment("Software Version: " + softwareVersion);

            writer.WriteComment("Device: " + deviceName);
            writer.WriteComment("Device ID: " + deviceID);
            writer.WriteComment("Model: " + modelNumber_string);
            writer.WriteComment("Firmware Date: " + this.firmwareDate.ToString(deviceResource.standardOutputDateFormat));


            writer.WriteStartElement("Main");

            writer.WriteComment("File Version");
            writer.WriteStartElement("FileVersion");
            writer.WriteElementString(xml_version, "1");
            writer.WriteEndElement();

            writer.WriteComment("Device Infomration");
            writer.WriteStartElement("DeviceInfomration");
            writer.WriteElementString(xmlSettings_deviceName, deviceName);
            writer.WriteElementString(xmlSettings_deviceID, System.Convert.ToString(deviceID));
            writer.WriteElementString(xmlSettings_modelNumber, modelNumber_string);
            writer.WriteElementString(xmlSettings_firmwareDate, System.Convert.ToString(firmwareDate.ToString(deviceResource.standardShortDateFormat)));
            // Serial and modbus address come from the settings passed in; the name, ID, model and
            // firmware date come from this object's identity fields.
            writer.WriteElementString(xmlSettings_SerialNumber, System.Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
            writer.WriteElementString(xmlSettings_modbusAddress, System.Convert.ToString(exportDeviceSettings.newModbusAddress));
            writer.WriteEndElement();


            // Gather the right transducer units
            if (exportDeviceSettings.unitsPressure_Bar)
            {
                // The first unit flag that is set wins. If none is set, the pressure or
                // temperature element is written empty, while vibration falls back to g.
                pressureUnits = deviceLanguageResource.str_Bar;
            }
            else if (exportDeviceSettings.unitsPressure_kPa)
            {
                pressureUnits = deviceLanguageResource.str_kPa;
            }
            else if (exportDeviceSettings.unitsPressure_PSI)
            {
                pressureUnits = deviceLanguageResource.str_psi;
            }

            if (exportDeviceSettings.unitsTemperature_Celsius)
            {
                temperatureUnits = deviceLanguageResource.str_CelsiusAbbr;
            }
            else if (exportDeviceSettings.unitsTemperature_Fahrenheit)
            {
                temperatureUnits = deviceLanguageResource.str_FahrenheitAbbr;
            }
            else if (exportDeviceSettings.unitsTemperature_Kelvin)
            {
                temperatureUnits = deviceLanguageResource.str_KelvinAbbr;
            }

            if (exportDeviceSettings.unitsAcceleration_metersPerSecondSquared)
            {
                vibrationUnits = deviceLanguageResource.str_metersPerSecondSquaredAbbr;
            }
            else if (exportDeviceSettings.unitsAcceleration_g)
            {
                vibrationUnits = deviceLanguageResource.str_standardGravityAbbr;
            }
            else
            {
                vibrationUnits = deviceLanguageResource.str_standardGravityAbbr;
            }

            writer.WriteComment("Units Of Measure");
            writer.WriteStartElement("UnitsOfMeasure");
            writer.WriteElementString(xmlSettings_pressureUnits, pressureUnits);
            writer.WriteElementString(xmlSettings_temperatureUnits, temperatureUnits);
            writer.WriteElementString(xmlSettings_vibrationUnits, vibrationUnits);
            writer.WriteEndElement();

            writer.WriteComment("General Settings");
            writer.WriteStartElement("GeneralSettings");
            writer.WriteElementString(xmlSettings_displayToggle, System.Convert.ToString(exportDeviceSettings.displayToggle));
            writer.WriteElementString(xmlSettings_logRawCounts, System.Convert.ToString(exportDeviceSettings.logRawCounts));
            writer.WriteElementString(xmlSettings_displayRaw, System.Convert.ToString(exportDeviceSettings.displayRaw));
            writer.WriteElementString(xmlSettings_fourToTwentyModule1, System.Convert.ToString(exportDeviceSettings.fourToTwentyModule1));
            writer.WriteElementString(xmlSettings_fourToTwentyModule2, System.Convert.ToString(exportDeviceSettings.fourToTwentyModule2));
            writer.WriteElementString(xmlSettings_impliedDecimal, System.Convert.ToString(exportDeviceSettings.impliedDecimal));
            writer.WriteElementString(xmlSettings_logSystemVolts, System.Convert.ToString(exportDeviceSettings.logSystemVolts));
            writer.WriteElementString(xmlSettings_scadaLock, System.Convert.ToString(exportDeviceSettings.enableScadaLock));
            writer.WriteElementString(xmlSettings_SamplingRate, System.Convert.ToString(exportDeviceSettings.sampleRate));
            writer.WriteEndElement();

            writer.WriteComment("Clock");
            writer.WriteStartElement("Clock");
            writer.WriteElementString(xmlSettings_syncClock, System.Convert.ToString(exportDeviceSettings.syncClockWithPC));
            writer.WriteComment("Date Time Format: " + deviceResource.standardLongDateFormat);
            // The clock is written in standardLongDateFormat, which the XML comment just before it
            // records so a reader knows how to parse it.
            writer.WriteElementString(xmlSettings_DateTime, System.Convert.ToString(exportDeviceSettings.internalClock.ToString(deviceResource.standardLongDateFormat)));
            writer.WriteEndElement();

            writer.WriteComment("Sensors");
            writer.WriteStartElement("Sensors");
            writer.WriteElementString(xmlSettings_totalInternalGauges, System.Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
            writer.WriteElementString(xmlSettings_enableExternalTelemetry1, System.Convert.ToString(exportDeviceSettings.externalTelemetry1));
            writer.WriteElementString(xmlSettings_enableSprite1, System.Convert.ToString(exportDeviceSettings.slave1));
            writer.WriteElementString(xmlSettings_enableSprite2, System.Convert.ToString(exportDeviceSettings.slave2));

            writer.WriteComment(xmlSettings_gain);
            // The Gain and Voltage elements sit inside Sensors. The two WriteEndElement calls
            // after Voltage close Voltage and then Sensors.
            writer.WriteStartElement(xmlSettings_gain);
            // A failing gain entry stops only the loop; the Gain end tag is still written after
            // the catch.
            try
            {
                if (exportDeviceSettings.gaugeGainList != null)
                {
                    for (int i = 0; i < exportDeviceSettings.gaugeGainList.Count; i++)
                    {
                        writer.WriteElementString(xmlSettings_gainGauge + System.Convert.ToString(i + 1), System.Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                    }
                }
            }
            catch
            {
            }
            writer.WriteEndElement();

            writer.WriteComment("Voltage");
            writer.WriteStartElement("Voltage");
            try
            {
                if (exportDeviceSettings.gaugeVoltageList != null)
                {
                    for (int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                    {
                        // Decimal values use englishCanadaCultureInfo so the decimal separator in
                        // the file does not depend on the machine's culture.
                        writer.WriteElementString(xmlSettings_voltageGauge + System.Convert.ToString(i + 1), System.Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], englishCanadaCultureInfo));
                    }
                }
            }
            catch
            {
            }
            writer.WriteEndElement();
            writer.WriteEndElement();


            writer.WriteComment("Four to Twenty Modules");
            // Both modules are exported whether or not they are marked present.
            writer.WriteStartElement("FourToTwenty");
            writer.WriteComment("Module 1");
            writer.WriteStartElement("Module1");
            writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
            writer.WriteElementString(xmlSettings_4to20Toggle_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
            writer.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
            writer.WriteElementString(xmlSettings_4to20Toggle_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
            writer.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));
            writer.WriteEndElement();
            writer.WriteComment("Module 2");
            writer.WriteStartElement("Module2");
            writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
            writer.WriteElementString(xmlSettings_4to20Toggle_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
            writer.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
            writer.WriteElementString(xmlSettings_4to20Toggle_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
            writer.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));
            writer.WriteEndElement();
            writer.WriteEndElement();


            writer.WriteComment("SCADA Lock Password");
            writer.WriteStartElement("scadaLockPassword");
            writer.WriteElementString(xmlSettings_enablePassword, System.Convert.ToString(exportDeviceSettings.enablePassword));
            writer.WriteElementString(xmlSettings_password, System.Convert.ToString(exportDeviceSettings.password));
            writer.WriteEndElement();


            writer.WriteComment("Data Filters");
            writer.WriteStartElement("DataFilters");
            writer.WriteElementString(xmlSettings_enableGaugeSerialNumberFilter, System.Convert.ToString(exportDeviceSettings.enableGaugeSerialNumberFilter));
            writer.WriteElementString(xmlSettings_enableRawFilter, System.Convert.ToString(exportDeviceSettings.enableRawFilter));
            writer.WriteElementString(xmlSettings_minimumPressureFilter, System.Convert.ToString(exportDeviceSettings.rawPressureFilterLow));
            writer.WriteElementString(xmlSettings_maximumPressureFilter, System.Convert.ToString(exportDeviceSettings.rawPressureFilterHigh));
            writer.WriteElementString(xmlSettings_minimumTemperatureFilter, System.Convert.ToString(exportDeviceSettings.rawTemperatureFilterLow));
            writer.WriteElementString(xmlSettings_maximumTemperatureFilter, System.Convert.ToString(exportDeviceSettings.rawTemperatureFilterHigh));
            writer.WriteElementString(xmlSettings_enableDataSubstitution, System.Convert.ToString(exportDeviceSettings.enableDataSubstitute));
            writer.WriteElementString(xmlSettings_pressureSubstitute, System.Convert.ToString(exportDeviceSettings.pressureSubstitute, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_temperatureSubstitute, System.Convert.ToString(exportDeviceSettings.temperatureSubstitute, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_numberOfSubstitutionSamples, System.Convert.ToString(exportDeviceSettings.numberOfSubstituedSamples));
            writer.WriteEndElement();

            writer.WriteComment("Peripheral Device Communication Speed");
            writer.WriteStartElement("PeripheralDeviceCommunicationSpeed");
            writer.WriteElementString(xmlSettings_externalTelemetrySpeed, System.Convert.ToString(exportDeviceSettings.externalTelemetrySpeed_Int));
            writer.WriteElementString(xmlSettings_spriteSpeed, System.Convert.ToString(exportDeviceSettings.spriteSpeed_Int));
            writer.WriteElementString(xmlSettings_scadaSpeed, System.Convert.ToString(exportDeviceSettings.scadaSpeed_Int));
            writer.WriteElementString(xmlSettings_USBSpeed, System.Convert.ToString(exportDeviceSettings.USBSpeed_Int));
            writer.WriteEndElement();

            writer.WriteComment("Time Division Multiplex Settings");
            writer.WriteStartElement("TimeDivisionMultiplexSettings");
            writer.WriteElementString(xmlSettings_gaugeSupplyVoltage, System.Convert.ToString(exportDeviceSettings.gaugeSupplyVoltage, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_syncPulseStepVoltage, System.Convert.ToString(exportDeviceSettings.syncPulseStepVoltage, englishCanadaCultureInfo));
            writer.WriteElementString(xmlSettings_syncPulseStepTime, System.Convert.ToString(exportDeviceSettings.syncPulseStepTime));
            writer.WriteElementString(xmlSettings_timeSlotDuration, System.Convert.ToString(exportDeviceSettings.timeSlotDuration));
            writer.WriteEndElement();

            // Closes Main; WriteEndDocument then closes anything still open and ends the document.
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
    }

    /**
    <summary>Method for writing the device settings class type variable to an ASCII File</summary>
    <param> A string containing the file name and location of where to save the file</param>
    <param> A deviceSettings class type that contain the device settings information read from the D3X</param>
    <returns>Returns Nothing</returns>
    */
    public override void exportSettingsToFile_ASCII(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
    {
        string pressureUnits = "";
        string temperatureUnits = "";
        string vibrationUnits = "";

        // A StreamWriter opened with a path replaces any existing file, and the using block closes
        // it on every path.
        using (StreamWriter file = new StreamWriter(fileName))
        {
            file.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
            file.WriteLine();
            // This file uses productName and generationName where the XML export uses deviceName.
            file.WriteLine(deviceLanguageResource.str_Device + ": " + productName + " (" + generationName + ")");
            file.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
            file.WriteLine(deviceLanguageResource.str_DeviceID + ": " + deviceID);
            file.WriteLine(deviceLanguageResource.str_Model + ": " + modelNumber_string);
            file.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
            file.WriteLine(deviceLanguageResource.str_ModbusAddress + ": " + Convert.ToString(exportDeviceSettings.newModbusAddress));
            file.WriteLine();

            // Gather the right transducer units
            if (exportDeviceSettings.unitsPressure_Bar)
            {
                pressureUnits = deviceLanguageResource.str_Bar;
            }
            else if (exportDeviceSettings.unitsPressure_kPa)
            {
                pressureUnits = deviceLanguageResource.str_kPa;
            }
            else if (exportDeviceSettings.unitsPressure_PSI)
            {
                pressureUnits = deviceLanguageResource.str_psi;
            }

            // Full unit names are written here, where the XML export uses abbreviations; the same
            // first-match order applies.
            if (exportDeviceSettings.unitsTemperature_Celsius)
            {
                temperatureUnits = deviceLanguageResource.str_Celsius;
            }
            else if (exportDeviceSettings.unitsTemperature_Fahrenheit)
            {
                temperatureUnits = deviceLanguageResource.str_Fahrenheit;
            }
            else if (exportDeviceSettings.unitsTemperature_Kelvin)
            {
                temperatureUnits = deviceLanguageResource.str_Kelvin;
            }

            if (exportDeviceSettings.unitsAcceleration_metersPerSecondSquared)
            {
                vibrationUnits = deviceLanguageResource.str_metersPerSecondSquared;
            }
            else if (exportDeviceSettings.unitsAcceleration_g)
            {
                vibrationUnits = deviceLanguageResource.str_standardGravity;
            }
            else
            {
                vibrationUnits = deviceLanguageResource.str_standardGravity;
            }

            file.WriteLine(deviceLanguageResource.str_UnitsOfMeasure);
            file.WriteLine(deviceLanguageResource.str_Pressure + ": " + pressureUnits);
            file.WriteLine(deviceLanguageResource.str_Temperature + ": " + temperatureUnits);
            file.WriteLine(deviceLanguageResource.str_Vibration + ": " + vibrationUnits);
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_DisplayToggle + ": " + myCommonUtils.booleanString(exportDeviceSettings.displayToggle, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_LogRawCounts + ": " + myCommonUtils.booleanString(exportDeviceSettings.logRawCounts, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_DisplayRaw + ": " + myCommonUtils.booleanString(exportDeviceSettings.displayRaw, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + "1" + ": " + myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + "2" + ": " + myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule2, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_ImpliedDecimal + ": " + myCommonUtils.booleanString(exportDeviceSettings.impliedDecimal, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_LogSystemVolts + ": " + myCommonUtils.booleanString(exportDeviceSettings.logSystemVolts, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_SCADALock + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableScadaLock, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            // Only a rate of exactly 1 uses the singular word.
            if (exportDeviceSettings.sampleRate == 1)
            {
                file.WriteLine(deviceLanguageResource.str_SamplingRate + ": " + Convert.ToString(exportDeviceSettings.sampleRate) + " " + deviceLanguageResource.str_Second);
            }
            else
            {
                file.WriteLine(deviceLanguageResource.str_SamplingRate + ": " + Convert.ToString(exportDeviceSettings.sampleRate) + " " + deviceLanguageResource.str_Seconds);
            }
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + " 1");
            file.WriteLine(deviceLanguageResource.str_Channel + " 1");
            file.WriteLine(Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
            file.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
            file.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));
            file.WriteLine();
            file.WriteLine(deviceLanguageResource.str_Channel + " 2");
            file.WriteLine(Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
            file.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
            file.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + " 2");
            file.WriteLine(deviceLanguageResource.str_Channel + " 1");
            file.WriteLine(Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
            file.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
            file.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));
            file.WriteLine();
            file.WriteLine(deviceLanguageResource.str_Channel + " 2");
            file.WriteLine(Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
            file.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
            file.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_EnablePassword + ": " + myCommonUtils.booleanString(exportDeviceSettings.enablePassword, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            // Convert.ToSingle prints the password byte as a plain number, for example 7.
            file.WriteLine(deviceLanguageResource.str_Password + ": " + Convert.ToSingle(exportDeviceSettings.password));
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_SerialNumberFilter + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableGaugeSerialNumberFilter, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_RawDataFilter + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableRawFilter, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_MinimumPressureFilter + ": " + Convert.ToString(exportDeviceSettings.rawPressureFilterLow));
            file.WriteLine(deviceLanguageResource.str_MaximumPressureFilter + ": " + Convert.ToString(exportDeviceSettings.rawPressureFilterHigh));
            file.WriteLine(deviceLanguageResource.str_MinimumTemperatureFilter + ": " + Convert.ToString(exportDeviceSettings.rawTemperatureFilterLow));
            file.WriteLine(deviceLanguageResource.str_MaximumTemperatureFilter + ": " + Convert.ToString(exportDeviceSettings.rawTemperatureFilterHigh));
            file.WriteLine(deviceLanguageResource.str_DataSubstitution + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableDataSubstitute, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_PressureSubstitute + ": " + Convert.ToString(exportDeviceSettings.pressureSubstitute, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_TemperatureSubstitute + ": " + Convert.ToString(exportDeviceSettings.temperatureSubstitute, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_NumberOfSubstitutions + ": " + Convert.ToString(exportDeviceSettings.numberOfSubstituedSamples));
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_ExternalTelemetryBaudRate + ": " + Convert.ToString(exportDeviceSettings.externalTelemetrySpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
            file.WriteLine(deviceLanguageResource.str_SpriteBaudRate + ": " + Convert.ToString(exportDeviceSettings.spriteSpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
            file.WriteLine(deviceLanguageResource.str_ScadaBaudRate + ": " + Convert.ToString(exportDeviceSettings.scadaSpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
            file.WriteLine(deviceLanguageResource.str_USBBaudRate + ": " + Convert.ToString(exportDeviceSettings.USBSpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_GaugeSupplyVoltage + ": " + Convert.ToString(exportDeviceSettings.gaugeSupplyVoltage, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_SyncPulseStepVoltage + ": " + Convert.ToString(exportDeviceSettings.syncPulseStepVoltage, englishCanadaCultureInfo));
            file.WriteLine(deviceLanguageResource.str_SyncPulseStepTime + ": " + Convert.ToString(exportDeviceSettings.syncPulseStepTime));
            file.WriteLine(deviceLanguageResource.str_TimeSlotDuration + ": " + Convert.ToString(exportDeviceSettings.timeSlotDuration));
            file.WriteLine();

            file.WriteLine(deviceLanguageResource.str_TotalOnboardGauges + ": " + Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
            file.WriteLine(deviceLanguageResource.str_EnableExternalTelemetry + ": " + myCommonUtils.booleanString(exportDeviceSettings.externalTelemetry1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_EnableSprite1 + ": " + myCommonUtils.booleanString(exportDeviceSettings.slave1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine(deviceLanguageResource.str_EnableSprite2 + ": " + myCommonUtils.booleanString(exportDeviceSettings.slave2, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
            file.WriteLine();

            try
            {
                file.WriteLine(deviceLanguageResource.str_Gain);
                if (exportDeviceSettings.gaugeGainList != null)
                {
                    for (int i = 0; i < exportDeviceSettings.gaugeGainList.Count; i++)
                    {
                        file.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(i + 1) + ": " + Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                    }
                }
            }
            catch
            {
            }
            file.WriteLine();

            try
            {
                file.WriteLine(deviceLanguageResource.str_Voltage);
                if (exportDeviceSettings.gaugeVoltageList != null)
                {
                    for (int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                    {
                        file.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(i + 1) + ": " + Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], englishCanadaCultureInfo) + deviceLanguageResource.str_VoltsAbbr);
                    }
                }
            }
            catch
            {
            }

            file.WriteLine();

            // The per-gauge lines come from mainDeviceList, so they reflect the last gauge scan,
            // not exportDeviceSettings.
            for (int i = 0; i < mainDeviceList.ListSize; i++)
            {
                file.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(mainDeviceList.getDeviceNode(i).GaugeIndex));
                file.WriteLine(deviceLanguageResource.str_ToolType + ": " + mainDeviceList.getDeviceNode(i).ToolType);
                file.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + mainDeviceList.getDeviceNode(i).Prefix + myCommonUtils.padString(Convert.ToString(mainDeviceList.getDeviceNode(i).serialNumber), '0', 5));
                file.WriteLine(deviceLanguageResource.str_Name + ": " + mainDeviceList.getDeviceNode(i).symbolicName.Trim());
                file.WriteLine(deviceLanguageResource.str_BoardType + ": " + mainDeviceList.getDeviceNode(i).BoardType);
                file.WriteLine(deviceLanguageResource.str_DeviceID + ": " + mainDeviceList.getDeviceNode(i).DeviceID);

                // An encoding below 1 leaves the firmware date blank instead of printing the epoch
                // date.
                if (mainDeviceList.getDeviceNode(i).FirmwareDateEncoding < 1)
                {
                    file.WriteLine(deviceLanguageResource.str_FirmwareDate + ": ");
                }
                else
                {
                    file.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + mainDeviceList.getDeviceNode(i).FirmwareDate.ToString(deviceResource.standardShortDateFormat));   
                }
                file.WriteLine();
            }
        }
    }
}
