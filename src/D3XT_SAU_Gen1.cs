/*
 * Drives a first-generation D3XT unit over a serial port with Modbus register and coil commands.
 * It connects to and identifies the unit, reads and writes its settings and discovers up to four
 * internal gauges. It also reads, writes and validates their calibration blocks, samples them,
 * programs gauges and exports settings to XML or text. Each exchange builds a frame with
 * myModbusCommand, sends it with _sendData and then parses the reply from the shared
 * globalReceiveBuffer, so a reply must be parsed before the next send overwrites it. Methods that
 * check channelOpen either reuse an open port or open their own and close it at the end, so
 * composite operations such as connect and _writeDeviceSettings open it once and pass true down.
 * Configuration changes are made permanent by putting a manager register in save mode, then
 * initialization mode, and polling until the high byte of its mode reads 0x04.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;

using Talrafen.Device_Classes;
namespace Talrafen;

/// <summary>
/// Specializes genericSAU for one unit type. The constructor sets the register map, limits and
/// lookup table that the overrides below rely on. Each override turns a generic operation, such as
/// connect, settings read or write, gauge detection, calibration, sampling, programming or export,
/// into the Modbus exchanges this unit answers to.
/// </summary>
public class D3XT_SAU_Gen1 : genericSAU 
    {   
        //CONSTRUCTOR
        public D3XT_SAU_Gen1(  Action<string> setTextCallBack,
                                Action<string, int> showMessageCallBack,
                                Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
                                Action<string, int, int> updateToolStripCallBack,
                                Action endDataLoggingCallBack,
                                int maxMessageRetries,              
                                double responseWaitTime,         
                                int communicationBaudRate,               
                                uint deviceID,
                                uint modelNumber,
                                uint modbusAddress) 
                                : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallBack, maxMessageRetries, responseWaitTime)
        {
            // The constructor arguments become the initial identity and address. modbusAddress is
            // the target of every frame built below until _detectModbusAddress or
            // _writeModbusAddress replaces it.
            this.deviceID = deviceID;
            this.modelNumber_int = modelNumber;
            this.modbusAddress = modbusAddress;
            deviceSettings.newModbusAddress = modbusAddress;


            // These are the default names until _getDeviceInformation reads the operation-mode
            // coil and, when it is set, switches prefix and deviceName to the SRO variant. The
            // prefix also begins the formatted serial number shown to the user.
            prefix = deviceResource.deviceIDPrefix_197;
            deviceName = deviceResource.deviceIDName_197;
            productName = "D3XT";
            generationName = "1st Generation";

            // This holding register stores the unit's own Modbus address. _detectModbusAddress
            // reads it. _writeModbusAddress writes the new address here and to 0x0306, then reads
            // this register back at the new address to confirm the change.
            modbusAddressHoldingRegister = 0x030F;
            // Caps the gauge count. _getDeviceInformation clips the count the unit reports to 4,
            // which bounds the slot loop in _detectGauges and sizes the SAUSettings created below.
            // The external and sprite groups get zero counts and zero start addresses here.
            maximumInternalGauges = 4;
            maximumExternalGauges = 0;
            maximumSpriteGauges = 0;
            // This is the stride between per-gauge register blocks. Gauge n's information block
            // starts at 0x0800 + (n - 1) * 0x0100, so gauge 1 is at 0x0800 and gauge 4 at 0x0B00.
            // _detectGauges, _readErrorCounters and _sampleIndividualGauge all locate gauges with
            // this formula.
            gaugeRegisterAddressOffset = 0x0100;
            internalGaugeStartAddress = 0x0800;
            externalGaugeStartAddress = 0x0000;
            spriteGaugeStartAddress = 0x0000;
            internalGauge4to20SpanStartAddress = 0x0000;
            externalGauge4to20SpanStartAddress = 0x0000;
            spriteGauge4to20SpanStartAddress = 0x0000;
            // Error counters sit 0x0F registers into each gauge block and use the same 0x0100
            // stride. Gauge 1's counters start at 0x080F and gauge 2's at 0x090F.
            errorCounterStartAddress = 0x080F;
            // Tool setup blocks are 16 registers each, starting here, so gauge n uses 0x010A + (n
            // - 1) * 0x10. Within a block the read and write methods below use these offsets:
            // registers 0 to 2 for type and serial, 5 to 7 for voltage, gain and max gain adjust,
            // and 12 to 15 for the eight-character name.
            toolSetupStartAddress = 0x010A;
            // _readDeviceSettings pads its coil bit string to this many characters, matching the 8
            // coils it reads from 0x0010. Its fixed character positions only line up with the
            // coils when the width is 8.
            totalCoils = 8;
            

            // These are the baud rates offered for this unit. _factoryReset switches the local
            // port to 9600, the first entry, once a reset is confirmed.
            communicationBaudRates = new int[] { 9600, 115200, 38400 };
            // The retry count and reply wait are passed to most _sendData calls. A few calls pass
            // 0 retries instead, among them gauge sampling, the status polls in
            // _writeModbusAddress and the bootload command.
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            this.communicationBaudRate = communicationBaudRate;

            // Creates settings sized for maximumInternalGauges, so this must come after that field
            // is set. It replaces the object that deviceSettings held when the constructor began.
            deviceSettings = new SAUSettings(maximumInternalGauges);
            // The address has to be stored again on the new settings object, because the earlier
            // assignment went to the object that was just replaced.
            deviceSettings.newModbusAddress = modbusAddress;


            // Fills indices 0 through 254 of voltage_table with fixed values, one assignment per
            // index. The array needs at least 255 elements, or the constructor throws
            // IndexOutOfRangeException.
            voltage_table[0] = 40.95;
            voltage_table[1] = 40.92;
            voltage_table[2] = 40.67;
            voltage_table[3] = 40.30;
            voltage_table[4] = 39.90;
            voltage_table[5] = 39.57;
            voltage_table[6] = 39.18;
            voltage_table[7] = 38.83;
            voltage_table[8] = 38.49;
            voltage_table[9] = 38.15;
            voltage_table[10] = 37.83;
            voltage_table[11] = 37.50;
            voltage_table[12] = 37.19;
            voltage_table[13] = 36.87;
            voltage_table[14] = 36.53;
            voltage_table[15] = 36.23;
            voltage_table[16] = 35.93;
            voltage_table[17] = 35.64;
            voltage_table[18] = 35.34;
            voltage_table[19] = 35.05;
            voltage_table[20] = 34.78;
            voltage_table[21] = 34.50;
            voltage_table[22] = 34.20;
            voltage_table[23] = 33.94;
            voltage_table[24] = 33.68;
            voltage_table[25] = 33.42;
            voltage_table[26] = 33.17;
            voltage_table[27] = 32.92;
            voltage_table[28] = 32.67;
            voltage_table[29] = 32.43;
            voltage_table[30] = 32.16;
            voltage_table[31] = 31.93;
            voltage_table[32] = 31.69;
            voltage_table[33] = 31.46;
            voltage_table[34] = 31.24;
            voltage_table[35] = 31.00;
            voltage_table[36] = 30.79;
            voltage_table[37] = 30.58;
            voltage_table[38] = 30.34;
            voltage_table[39] = 30.13;
            voltage_table[40] = 29.93;
            voltage_table[41] = 29.72;
            voltage_table[42] = 29.52;
            voltage_table[43] = 29.32;
            voltage_table[44] = 29.13;
            voltage_table[45] = 28.93;
            voltage_table[46] = 28.72;
            voltage_table[47] = 28.53;
            voltage_table[48] = 28.35;
            voltage_table[49] = 28.16;
            voltage_table[50] = 27.98;
            voltage_table[51] = 27.80;
            voltage_table[52] = 27.62;
            voltage_table[53] = 27.45;
            voltage_table[54] = 27.26;
            voltage_table[55] = 27.10;
            voltage_table[56] = 26.92;
            voltage_table[57] = 26.76;
            voltage_table[58] = 26.59;
            voltage_table[59] = 26.43;
            voltage_table[60] = 26.27;
            voltage_table[61] = 26.12;
            voltage_table[62] = 25.94;
            voltage_table[63] = 25.79;
            voltage_table[64] = 25.64;
            voltage_table[65] = 25.48;
            voltage_table[66] = 25.34;
            voltage_table[67] = 25.19;
            voltage_table[68] = 25.04;
            voltage_table[69] = 24.90;
            voltage_table[70] = 24.74;
            voltage_table[71] = 24.60;
            voltage_table[72] = 24.46;
            voltage_table[73] = 24.33;
            voltage_table[74] = 24.19;
            voltage_table[75] = 24.00;
            voltage_table[76] = 23.92;
            voltage_table[77] = 23.79;
            voltage_table[78] = 23.65;
            voltage_table[79] = 23.52;
            voltage_table[80] = 23.39;
            voltage_table[81] = 23.27;
            voltage_table[82] = 23.14;
            voltage_table[83] = 23.02;
            voltage_table[84] = 22.90;
            voltage_table[85] = 22.78;
            voltage_table[86] = 22.65;
            voltage_table[87] = 22.53;
            voltage_table[88] = 22.41;
            voltage_table[89] = 22.23;
            voltage_table[90] = 22.18;
            voltage_table[91] = 22.07;
            voltage_table[92] = 21.96;
            voltage_table[93] = 21.85;
            voltage_table[94] = 21.72;
            voltage_table[95] = 21.61;
            voltage_table[96] = 21.54;
            voltage_table[97] = 21.43;
            voltage_table[98] = 21.33;
            voltage_table[99] = 21.23;
            voltage_table[100] = 21.12;
            voltage_table[101] = 21.02;
            voltage_table[102] = 20.91;
            voltage_table[103] = 20.81;
            voltage_table[104] = 20.71;
            voltage_table[105] = 20.61;
            voltage_table[106] = 20.51;
            voltage_table[107] = 20.42;
            voltage_table[108] = 20.32;
            voltage_table[109] = 20.23;
            voltage_table[110] = 20.12;
            voltage_table[111] = 20.03;
            voltage_table[112] = 19.94;
            voltage_table[113] = 19.84;
            voltage_table[114] = 19.75;
            voltage_table[115] = 19.66;
            voltage_table[116] = 19.57;
            voltage_table[117] = 19.48;
            voltage_table[118] = 19.39;
            voltage_table[119] = 19.30;
            voltage_table[120] = 19.22;
            voltage_table[121] = 19.13;
            voltage_table[122] = 19.05;
            voltage_table[123] = 18.96;
            voltage_table[124] = 18.88;
            voltage_table[125] = 18.80;
            voltage_table[126] = 18.70;
            voltage_table[127] = 18.63;
            voltage_table[128] = 18.55;
            voltage_table[129] = 18.47;
            voltage_table[130] = 18.39;
            voltage_table[131] = 18.31;
            voltage_table[132] = 18.23;
            voltage_table[133] = 18.16;
            voltage_table[134] = 18.08;
            voltage_table[135] = 18.00;
            voltage_table[136] = 17.92;
            voltage_table[137] = 17.85;
            voltage_table[138] = 17.76;
            voltage_table[139] = 17.70;
            voltage_table[140] = 17.62;
            voltage_table[141] = 17.58;
            voltage_table[142] = 17.48;
            voltage_table[143] = 17.41;
            voltage_table[144] = 17.34;
            voltage_table[145] = 17.27;
            voltage_table[146] = 17.20;
            voltage_table[147] = 17.13;
            voltage_table[148] = 17.06;
            voltage_table[149] = 17.00;
            voltage_table[150] = 16.82;
            voltage_table[151] = 16.85;
            voltage_table[152] = 16.78;
            voltage_table[153] = 16.72;
            voltage_table[154] = 16.65;
            voltage_table[155] = 16.59;
            voltage_table[156] = 16.53;
            voltage_table[157] = 16.46;
            voltage_table[158] = 16.40;
            voltage_table[159] = 16.33;
            voltage_table[160] = 16.27;
            voltage_table[161] = 16.21;
            voltage_table[162] = 16.15;
            voltage_table[163] = 16.09;
            voltage_table[164] = 16.03;
            voltage_table[165] = 15.97;
            voltage_table[166] = 15.90;
            voltage_table[167] = 15.85;
            voltage_table[168] = 15.79;
            voltage_table[169] = 15.73;
            voltage_table[170] = 15.67;
            voltage_table[171] = 15.62;
            voltage_table[172] = 15.56;
            voltage_table[173] = 15.50;
            voltage_table[174] = 15.44;
            voltage_table[175] = 15.39;
            voltage_table[176] = 15.33;
            voltage_table[177] = 15.28;
            voltage_table[178] = 15.22;
            voltage_table[179] = 15.17;
            voltage_table[180] = 15.12;
            voltage_table[181] = 15.07;
            voltage_table[182] = 15.00;
            voltage_table[183] = 14.95;
            voltage_table[184] = 14.90;
            voltage_table[185] = 14.85;
            voltage_table[186] = 14.80;
            voltage_table[187] = 14.75;
            voltage_table[188] = 14.70;
            voltage_table[189] = 14.65;
            voltage_table[190] = 14.60;
            voltage_table[191] = 14.55;
            voltage_table[192] = 14.50;
            voltage_table[193] = 14.45;
            voltage_table[194] = 14.40;
            voltage_table[195] = 14.35;
            voltage_table[196] = 14.30;
            voltage_table[197] = 14.26;
            voltage_table[198] = 14.20;
            voltage_table[199] = 14.16;
            voltage_table[200] = 14.11;
            voltage_table[201] = 14.07;
            voltage_table[202] = 14.02;
            voltage_table[203] = 13.97;
            voltage_table[204] = 13.93;
            voltage_table[205] = 13.88;
            voltage_table[206] = 13.83;
            voltage_table[207] = 13.79;
            voltage_table[208] = 13.74;
            voltage_table[209] = 13.70;
            voltage_table[210] = 13.66;
            voltage_table[211] = 13.61;
            voltage_table[212] = 13.57;
            voltage_table[213] = 13.53;
            voltage_table[214] = 13.48;
            voltage_table[215] = 13.44;
            voltage_table[216] = 13.40;
            voltage_table[217] = 13.35;
            voltage_table[218] = 13.31;
            voltage_table[219] = 13.27;
            voltage_table[220] = 13.23;
            voltage_table[221] = 13.19;
            voltage_table[222] = 13.15;
            voltage_table[223] = 13.11;
            voltage_table[224] = 13.07;
            voltage_table[225] = 13.03;
            voltage_table[226] = 12.99;
            voltage_table[227] = 12.95;
            voltage_table[228] = 12.91;
            voltage_table[229] = 12.88;
            voltage_table[230] = 12.83;
            voltage_table[231] = 12.79;
            voltage_table[232] = 12.75;
            voltage_table[233] = 12.71;
            voltage_table[234] = 12.67;
            voltage_table[235] = 12.64;
            voltage_table[236] = 12.60;
            voltage_table[237] = 12.56;
            voltage_table[238] = 12.52;
            voltage_table[239] = 12.84;
            voltage_table[240] = 12.45;
            voltage_table[241] = 12.41;
            voltage_table[242] = 12.45;
            voltage_table[243] = 12.34;
            voltage_table[244] = 12.30;
            voltage_table[245] = 12.27;
            voltage_table[246] = 12.23;
            voltage_table[247] = 12.20;
            voltage_table[248] = 12.16;
            voltage_table[249] = 12.13;
            voltage_table[250] = 12.09;
            voltage_table[251] = 12.06;
            voltage_table[252] = 12.02;
            voltage_table[253] = 11.99;
            voltage_table[254] = 11.95;
            
        }   

        //METHODS

        //_connect
        public override bool connect(int comPortNumber)
        {   //Method that performs all necessary operations to open a connection and retrieve system parameters.

            bool channelOpen = false;
            bool connected = false;
            // There are five steps, and each adds one to progress, so the bar shows progress /
            // scale * 100. It reads 20 after address detection, then 40, 60 and 80, and 100 once
            // latency has been measured.
            float scale = 5;
            float progress = 0;
            updateToolStrip(deviceLanguageResource.str_Connecting, 0, 0);
            // The port is opened once here, and every step below is told it is already open, so
            // none of them closes it. The single closeComPort below runs whether the chain
            // finished or stopped early.
            channelOpen = openComPort(comPortNumber, false);
            if(channelOpen == true)
            {                
                // Clears gauges from an earlier connection, so that only gauges found by this
                // connection's detection remain in the list.
                mainDeviceList.deleteAll();
                // Each step runs only when the previous one returned true, so the first failure
                // skips the rest and leaves connected false. Address detection goes first because
                // every later frame is addressed with the value it settles on.
                if (_detectModbusAddress(comPortNumber, ref modbusAddress, channelOpen))
                {
                    progress++;
                    updateToolStrip(deviceLanguageResource.str_Connecting, 0, Convert.ToInt16((progress / scale) * 100));
                    if (_getDeviceInformation(comPortNumber, channelOpen))
                    {
                        progress++;
                        updateToolStrip(deviceLanguageResource.str_ReadingDeviceInformation, 0, Convert.ToInt16((progress / scale) * 100));
                        if (_readDeviceSettings(comPortNumber, true))
                        {
                            progress++;
                            updateToolStrip(deviceLanguageResource.str_ReadingDeviceSettings, 0, Convert.ToInt16((progress / scale) * 100));
                            if (_detectGauges(comPortNumber, channelOpen))
                            {
                                progress++;
                                updateToolStrip(deviceLanguageResource.str_DetectingGauges, 0, Convert.ToInt16((progress / scale) * 100));
                                // SI units are derived from the settings that _readDeviceSettings
                                // just loaded, before latency is measured.
                                setSIUnits(deviceSettings);
                                if (_calculateCommunicationLatency(comPortNumber, ref communicationLatency, channelOpen))
                                {
                                    progress++;
                                    updateToolStrip(deviceLanguageResource.str_CalculatingLatency, 0, Convert.ToInt16((progress / scale) * 100));
                                    connected = true;
                                }
                            }
                        }
                    }
                }
                // The port is closed on success as well, so connect always returns with the port
                // closed. Later operations open it again through their own channelOpen handling.
                closeComPort();
            }            
            return connected;
        }

        /// <summary>
        /// Writes the four settings coils one at a time: RS232 lock at 0x0011, USB lock at 0x0010,
        /// the serial filter at 0x0014 and gain control at 0x0015. It stops at the first write that
        /// fails and returns true only when all four were acknowledged.
        /// </summary>
        protected override bool _writeCoils(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool operationOK = false;
            bool _operationOK = false;
            byte[] writeCoilStateArray = null;

            // Uses the caller's open port or opens one of its own. A port opened here is closed
            // again at the end, whatever the outcome.
            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {
                writeCoilStateArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0011, deviceSettings.RS232WriteLock, ref modbusCommandCode, ref packetLength);
                if (this._sendData(comPortNumber, writeCoilStateArray, "Set RS232 Write Lock - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                {
                    writeCoilStateArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0010, deviceSettings.USBWriteLock, ref modbusCommandCode, ref packetLength);
                    if (this._sendData(comPortNumber, writeCoilStateArray, "Set USB Write Lock - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        // The coil holds the opposite of enableGaugeSerialNumberFilter, so
                        // enabling the filter writes false. _readDeviceSettings turns it back by
                        // treating '0' as enabled.
                        writeCoilStateArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0014, !deviceSettings.enableGaugeSerialNumberFilter, ref modbusCommandCode, ref packetLength);
                        if (this._sendData(comPortNumber, writeCoilStateArray, "Set Serial Number Filtering Disable - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            writeCoilStateArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0015, deviceSettings.disableAutomaticGainControl, ref modbusCommandCode, ref packetLength);
                            if (this._sendData(comPortNumber, writeCoilStateArray, "Set Gain Control Disable - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                _operationOK = true;
                            }
                        }
                    }
                }


                if (channelOpen == false) { closeComPort(); }
            }
            return _operationOK;
        }
        //_readDevice Settings
        protected override bool _readDeviceSettings(int comPortNumber, bool channelOpen)
        {   //This method reads the SAU device settings

            bool operationOK = false;
            bool _operationOK = false;
            uint coilResponseArray = 0;

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {

                // Reads eight coils starting at 0x0010 as one number, converts it to a binary
                // string padded with '0' to totalCoils characters, and picks each flag by its
                // character position.
                if (_readCoils(comPortNumber, 0x0010, 8, ref coilResponseArray, true))
                {
                    string binaryResponse = myCommonUtils.padString(myTypeConversion.intToBinary(coilResponseArray), '0', totalCoils);
                    // The positions pair with the coils that _writeCoils sets: coil 0x0010 + k is
                    // read at position 7 - k. So the USB lock (0x0010) is at position 7, the RS232
                    // lock (0x0011) at 6, the filter coil (0x0014) at 3 and gain control (0x0015)
                    // at 2.
                    deviceSettings.RS232WriteLock = (binaryResponse[6] == '1') ? true : false;
                    deviceSettings.USBWriteLock = (binaryResponse[7] == '1') ? true : false;
                    deviceSettings.disableAutomaticGainControl = (binaryResponse[2] == '1') ? true : false;
                    // The filter coil is stored inverted, so a '0' at this position means
                    // filtering is enabled.
                    deviceSettings.enableGaugeSerialNumberFilter = (binaryResponse[3] == '0') ? true : false;


                    // The remaining reads load units, serial settings, silence timeout and
                    // compatibility mode into deviceSettings in turn. A failure stops the chain
                    // with false, and any fields already read keep their new values.
                    if (_readUnitsOfMeasure(comPortNumber, true))
                    {
                        if (_readSerialCommunicationSettings(comPortNumber, true))
                        {
                            if (_readSilenceTimeOut(comPortNumber, true))
                            {
                                if (_readCompatibilityMode(comPortNumber, true)) 
                                { 
                                    _operationOK = true;
                                }
                            }
                        }
                    }
                }
                    

                // The port is closed only when this method opened it. When a caller passes
                // channelOpen true, the port stays open for the caller's next steps.
                if (channelOpen == false) { closeComPort(); }

            }
            return _operationOK;
        }
        //_writeDeviceSettings                              //////////////////-----THIS METHOD SAVES ALL THE SETTINGS TO THE D3XT
        protected override bool _writeDeviceSettings(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {   //This method WRITES the SAU device settings
            
            bool operationOK = false;
            bool _operationOK = false;
            // The whole write has ten progress steps, and a full run ends at 10, which shows as
            // 100 percent. For example, after the tool manager commit the bar reads 80.
            float scale = 10;
            float progress = 0;

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {
                updateToolStrip(deviceLanguageResource.str_ApplyingSettings, 0, Convert.ToInt16((progress / scale) * 100));
                // Coils are written before the lock check, so a request that turns the USB lock on
                // is still sent to the unit. The check below then finds the lock in the requested
                // settings and skips every other write.
                if (_writeCoils(comPortNumber, deviceSettings, true))
                {
                    progress++;
                    updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, Convert.ToInt16((progress / scale) * 100));
                    // Both the cached settings and the requested ones must have the USB lock off.
                    // If either has it on, nothing else is written, a warning is shown and the
                    // method still reports success.
                    if (this.deviceSettings.USBWriteLock == false && deviceSettings.USBWriteLock == false)
                    {
                        // The address is written only when it differs from the current one. On
                        // success _writeModbusAddress updates modbusAddress, so every later
                        // command in this method goes to the new address.
                        if (deviceSettings.newModbusAddress != modbusAddress)
                        {
                            _operationOK = _writeModbusAddress(comPortNumber, deviceSettings.newModbusAddress, true);
                        }
                        else { _operationOK = true; }

                        progress++;
                        updateToolStrip(deviceLanguageResource.str_WritingCommunicationSettings, 0, Convert.ToInt16((progress / scale) * 100));
                        // The serial mode and baud rate are written, then committed through the
                        // communications manager, and the result of that commit becomes
                        // _operationOK.
                        if (_operationOK) { if (_writeCommunicationSettings(comPortNumber, deviceSettings.serialModeSelect, deviceSettings.serialBaudRate, true))
                        {
                            progress++;
                            updateToolStrip(deviceLanguageResource.str_WritingCommunicationSettings, 0, Convert.ToInt16((progress / scale) * 100));
                            _operationOK = _commitChangesCommunicationManager(comPortNumber, true);                        
                        }}
                        if (_operationOK)
                        {
                            // The tool manager is put in idle first. Then the silence timeout,
                            // units and all tool setup blocks are written, and
                            // _commitChangesToolManager saves them. Its result decides whether
                            // compatibility mode is attempted.
                            if (_setToolManagerIdle(comPortNumber, true))
                            {
                                progress++;
                                updateToolStrip(deviceLanguageResource.str_WritingSilenceTimeout, 0, Convert.ToInt16((progress / scale) * 100));
                                if (_writeSilenceTimeOut(comPortNumber, deviceSettings.silenceTimeout, true))
                                {
                                    progress++;
                                    updateToolStrip(deviceLanguageResource.str_WritingUnitsOfMeasure, 0, Convert.ToInt16((progress / scale) * 100));
                                    if (_writeUnitsOfMeasure(comPortNumber, deviceSettings, true))
                                    {
                                        progress++;
                                        updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, Convert.ToInt16((progress / scale) * 100));
                                        if (_writeToolSetupBlocks(comPortNumber, deviceSettings, true))
                                        {
                                            progress++;
                                            updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, Convert.ToInt16((progress / scale) * 100));
                                            _operationOK = _commitChangesToolManager(comPortNumber, true);
                                            progress++;
                                            updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, Convert.ToInt16((progress / scale) * 100));
                                        }
                                        else { _operationOK = false; }
                                    }
                                }
                            }
                        }
                        if (_operationOK)
                        {
                            // Compatibility mode is written last and has its own manager commit.
                            if (_writeCompatibilityMode(comPortNumber, deviceSettings.compatabilityMode, true))
                            {
                                progress++;
                                updateToolStrip(deviceLanguageResource.str_WritingCompatibilityMode, 0, Convert.ToInt16((progress / scale) * 100));
                                _operationOK = _commitChangesCompatibilityManager(comPortNumber, true);
                                progress++;
                                updateToolStrip(deviceLanguageResource.str_WritingCompatibilityMode, 0, Convert.ToInt16((progress / scale) * 100));
                            }                         
                        }
                        // Only a fully successful write replaces the cached deviceSettings with
                        // the requested object, so later lock checks and exports see the written
                        // values.
                        if (_operationOK) { this.deviceSettings = deviceSettings; }
                    }
                    else
                    {
                        _operationOK = true;
                        setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                    }
                }          

                if (channelOpen == false) { closeComPort(); }

            }

            // Returns true after a successful write and also when the USB lock stopped the write
            // after a warning. It returns false when the port would not open or any device step
            // failed.
            return _operationOK;
        }


        protected override bool _detectModbusAddress(int comPortNumber, ref uint modbusAddress, bool channelOpen)
        {   
            bool operationOK = false;           
  
            byte[] writeReadHoldingRegisterArray = null;
            
            // Only the address 0xFA triggers a query. The fallback read in _writeModbusAddress
            // also goes to 0xFA as a broadcast. Any other address is taken as known, and the
            // method returns true without sending anything.
            if (modbusAddress == 0xFA)
            {
                modbusAddress = 0xFA;
                writeReadHoldingRegisterArray = myModbusCommand.readHoldingRegister(modbusAddress,modbusAddressHoldingRegister, 1, ref modbusCommandCode, ref packetLength);
                // The read is addressed to 0xFA, so the unit can answer without its real address
                // being known yet.
                if (this._sendData(comPortNumber, writeReadHoldingRegisterArray, "Read Modbus Address - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    if (Convert.ToInt32(globalReceiveBuffer[3]) > 0 || Convert.ToInt32(globalReceiveBuffer[3]) <= 250)
                    {
                        // Register 0x030F comes back in bytes 3 and 4, high byte first. For
                        // example, bytes 0x00 0x11 give address 17. That value becomes
                        // modbusAddress through the ref parameter and also the address offered for
                        // editing in deviceSettings.
                        modbusAddress = (Convert.ToUInt32(globalReceiveBuffer[3]) << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                        deviceSettings.newModbusAddress = modbusAddress;
                        setDebugText("Modbus Address: " + Convert.ToString(modbusAddress));
                        operationOK = true;
                    }                   
                }   
            }
            else { operationOK = true; }
            return operationOK;
        }
        
        protected override bool _getDeviceInformation(int comPortNumber, bool channelOpen)
        {

            byte[] writeReadInputRegisterArray = null;
            bool deviceInformationOK = false;            
            int operationModeResponse = -1;

            // These defaults mean a failed read leaves the OLE Automation base date and an empty
            // serial text, rather than values from an earlier device.
            firmwareDate = new DateTime(1899, 12, 30);
            deviceSerialNumber_string = "";


            // Reads 0x17 (23) input registers from 0x02. Register k of the reply is found in bytes
            // 3 + 2k (high) and 4 + 2k (low), and the parsing below follows that rule.
            writeReadInputRegisterArray = myModbusCommand.readInputRegister(modbusAddress, 0x02, 0x17, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadInputRegisterArray, "Get Device Information - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The serial number is register 0 only. assembleFourByteUInt takes its bytes most
                // significant first, so the two leading zeros give a value from 0 to 65535.
                deviceSerialNumber_int = myTypeConversion.assembleFourByteUInt(0, 0, globalReceiveBuffer[3], globalReceiveBuffer[4]);
                deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;
                // The model number is register 6, in bytes 15 and 16.
                modelNumber_int = (Convert.ToUInt32(globalReceiveBuffer[15]) << 8) + Convert.ToUInt32(globalReceiveBuffer[16]);
                modelNumber_string = Convert.ToString(modelNumber_int);
                // The firmware date is register 3, a day count added to the OLE Automation base
                // date that FromOADate(0.0) returns.
                firmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);
                firmwareDate = DateTime.FromOADate(0.0);
                firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);
                // The gauge count is register 20, in bytes 43 and 44, clipped to
                // maximumInternalGauges, so a report of 6 becomes 4. This count bounds the slot
                // loop in _detectGauges.
                totalNumberOfInternalGauges = Convert.ToUInt32((globalReceiveBuffer[43] << 8) + globalReceiveBuffer[44]);
                if (totalNumberOfInternalGauges > maximumInternalGauges) { totalNumberOfInternalGauges = maximumInternalGauges; }
                deviceSettings.totalNumberOfInternalGauges = totalNumberOfInternalGauges;

                
                // If the mode query fails, operationModeResponse stays -1 and the default case
                // keeps the standard names. The information read alone decides the return value.
                deviceInformationOK = _getOperationMode(comPortNumber, ref operationModeResponse, channelOpen);
                switch (operationModeResponse)
                {
                    case 0x00:
                        prefix = deviceResource.deviceIDPrefix_197;
                        deviceName = deviceResource.deviceIDName_197;                       
                        break;
                    case 0x01:
                        prefix = deviceResource.deviceIDPrefix_197SRO;
                        deviceName = deviceResource.deviceIDName_197SRO;                       
                        break;
                    default:
                        prefix = deviceResource.deviceIDPrefix_197;
                        deviceName = deviceResource.deviceIDName_197; 
                        break;
                }

                // The serial text is the mode-dependent prefix followed by the number, padded with
                // '0' to five characters by padString.
                deviceSerialNumber_string = prefix + myCommonUtils.padString(Convert.ToString(deviceSerialNumber_int), '0', 5);


                // The identity is logged to the debug output between blank lines, so each
                // connection forms its own block in the log.
                setDebugText("");
                setDebugText("IDENTIFIED DEVICE: " + deviceName);
                setDebugText("Serial Number: " + deviceSerialNumber_string);
                setDebugText("Modbus Address: " + Convert.ToString(modbusAddress));
                setDebugText("Device ID: " + Convert.ToString(deviceID));
                setDebugText("Model Number: " + modelNumber_string);
                setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                setDebugText("");

                deviceInformationOK = true;
            }

            return deviceInformationOK;
        }
        //_getVersionInformation
        protected override bool _getVersionInformation(int comPortNumber, ref uint deviceID, ref uint model, bool channelOpen)
        {   //This method retrieves information about the device.

            bool operationOK = false;
            byte[] writeReadInputRegisterArray = null;

  
            // Reads 7 input registers from 0x04. The device ID comes from byte 3 alone, the high
            // byte of register 0, and the model from register 4 (bytes 11 and 12). The results go
            // only to the ref parameters and the debug log.
            writeReadInputRegisterArray = myModbusCommand.readInputRegister(modbusAddress, 0x04, 0x07, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadInputRegisterArray, "Read Device ID & Model - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                deviceID = Convert.ToUInt32(globalReceiveBuffer[3]);
                model = (Convert.ToUInt32(globalReceiveBuffer[11]) << 8) + Convert.ToUInt32(globalReceiveBuffer[12]);
                setDebugText("Device ID: " + Convert.ToString(deviceID));
                setDebugText("Model Number: " + Convert.ToString(model));
                setDebugText("");
                operationOK = true;
            }

            return operationOK;
        }
        //_detectGauges
        protected override bool _detectGauges(int comPortNumber, bool channelOpen)
        {   //This method searches for gauges connected to the D3XT. It will log the serial number and firmware date of each gauge detected.

            //Local object declarations

            bool channelOpen_local = false;
            bool programOK = true;

            byte[] writeReadInputRegisterArray = null;
                        
            uint currentGaugeAddress;
            uint currentToolSetupAddress;


            uint serialNumber;
            uint toolType;
            int dateCode;
            DateTime firmwareDate;

            uint voltage;
            uint gain;
            uint maxGainAdjust;
            string name;

            string prefix = "";
            string deviceName = "";



            //Local object initialization
            currentGaugeAddress = internalGaugeStartAddress;            
            currentToolSetupAddress = toolSetupStartAddress;


            //Checking if com port is open
            if (channelOpen == true) { channelOpen_local = true; }
            else { channelOpen_local = openComPort(comPortNumber, false); }

            if(channelOpen_local == true)
            {

                // Both lists are rebuilt from scratch. mainDeviceList holds the detected gauges,
                // and toolSetupDeviceList holds the setup entries that _writeToolSetupBlocks later
                // writes back.
                mainDeviceList.deleteAll();
                deviceSettings.toolSetupDeviceList.deleteAll();

                // Slots run from 1 to totalNumberOfInternalGauges as set by _getDeviceInformation.
                // With a count of zero the loop is skipped and the method returns true with empty
                // lists.
                for (int deviceIndex = 1; deviceIndex <= totalNumberOfInternalGauges; deviceIndex++)
                {
                    // Per-slot values are reset on every pass, so nothing carries over from the
                    // previous gauge.
                    serialNumber = 0;
                    toolType = 0;
                    dateCode = 0;
                    firmwareDate = new DateTime(1899, 12, 30);



                    // Reads 23 input registers of this slot's information block.
                    writeReadInputRegisterArray = myModbusCommand.readInputRegister(modbusAddress, currentGaugeAddress, 23, ref modbusCommandCode, ref packetLength);
                    if (this._sendData(comPortNumber, writeReadInputRegisterArray, "Read Tool Info - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, true))
                    {                   
                        // A slot whose first three registers are all zero counts as empty: serial,
                        // register 1 (not parsed here) and tool type. Nothing is added for it, and
                        // the loop moves to the next slot.
                        if(!(globalReceiveBuffer[3] == 0x00 && globalReceiveBuffer[4] == 0x00 && globalReceiveBuffer[5] == 0x00 && globalReceiveBuffer[6] == 0x00 && globalReceiveBuffer[7] == 0x00 && globalReceiveBuffer[8] == 0x00))
                        {
                            // Serial is register 0, tool type register 2 and firmware date code
                            // register 3, each a 16-bit value sent high byte first.
                            serialNumber = (Convert.ToUInt32(globalReceiveBuffer[3]) << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                            toolType = (Convert.ToUInt32(globalReceiveBuffer[7]) << 8) + Convert.ToUInt32(globalReceiveBuffer[8]);
                            dateCode = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);
                            firmwareDate = DateTime.FromOADate(0.0);
                            firmwareDate = firmwareDate.AddDays(dateCode);


                            // The tool type selects the prefix and display name. Types not listed
                            // fall back to the generic pair, so an unrecognised gauge is still
                            // listed.
                            switch (toolType)
                            {
                                case 0x00000040:
                                    prefix = deviceResource.deviceIDPrefix_64;
                                    deviceName = deviceResource.deviceIDName_64;                                    
                                    break;
                                case 0x00000041:
                                    prefix = deviceResource.deviceIDPrefix_65;
                                    deviceName = deviceResource.deviceIDName_65;                                    
                                    break;
                                case 0x00000042:
                                    prefix = deviceResource.deviceIDPrefix_66;
                                    deviceName = deviceResource.deviceIDName_66;                                    
                                    break;
                                case 0x00000043:
                                    prefix = deviceResource.deviceIDPrefix_67;
                                    deviceName = deviceResource.deviceIDName_67;                                    
                                    break;
                                case 0x00000046:
                                    prefix = deviceResource.deviceIDPrefix_70;
                                    deviceName = deviceResource.deviceIDName_70;                                    
                                    break;
                                case 0x00000047:
                                    prefix = deviceResource.deviceIDPrefix_71;
                                    deviceName = deviceResource.deviceIDName_71;                                    
                                    break;
                                case 0x000000A2:
                                    prefix = deviceResource.deviceIDPrefix_162;
                                    deviceName = deviceResource.deviceIDName_162;                                    
                                    break;
                                case 0x000000A3:
                                    prefix = deviceResource.deviceIDPrefix_163;
                                    deviceName = deviceResource.deviceIDName_163;                                    
                                    break;
                                case 0x000000A4:
                                    prefix = deviceResource.deviceIDPrefix_164;
                                    deviceName = deviceResource.deviceIDName_164;                                    
                                    break;
                                case 0x000000A5:
                                    prefix = deviceResource.deviceIDPrefix_165;
                                    deviceName = deviceResource.deviceIDName_165;                                    
                                    break;
                                case 0x000000A6:
                                    prefix = deviceResource.deviceIDPrefix_166;
                                    deviceName = deviceResource.deviceIDName_166;                                    
                                    break;
                                case 0x000000AA:
                                    prefix = deviceResource.deviceIDPrefix_170;
                                    deviceName = deviceResource.deviceIDName_170;                                    
                                    break;
                                case 0x000000D5:
                                    prefix = deviceResource.deviceIDPrefix_213;
                                    deviceName = deviceResource.deviceIDName_213;                                    
                                    break;
                                default:
                                    prefix = deviceResource.deviceIDPrefix_Generic;
                                    deviceName = deviceResource.deviceIDName_Generic;                                    
                                    break;
                            }



                            /*Each loop iteration creates a new channel list so that each gauge has its own channels as opposed to overwriting the data of the previous gauge*/
                            List<fourToTwentyChannel> rawChannelList = new List<fourToTwentyChannel>();
                            // Each gauge gets two channels, numbered 2n - 1 and 2n. Gauge 1 owns
                            // channels 1 and 2, and gauge 4 owns channels 7 and 8.
                            rawChannelList.Add(new fourToTwentyChannel(Convert.ToByte(2 * deviceIndex - 1)));
                            rawChannelList.Add(new fourToTwentyChannel(Convert.ToByte(2 * deviceIndex)));



                            setDebugText("Gauge: " + Convert.ToString(deviceIndex));
                            setDebugText("Serial Number: " + prefix + myCommonUtils.padString(Convert.ToString(serialNumber), '0', 5));
                            setDebugText("Tool Type: " + Convert.ToString(toolType));
                            setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardShortDateFormat));
                            // The new node is the last one in the list, which is why the calls
                            // that follow reach it with ListSize - 1.
                            mainDeviceList.insertDevice(deviceIndex, 0x01, deviceName, prefix, serialNumber, toolType, dateCode, rawChannelList); 

                            // Validation records any calibration problems on the node itself. Its
                            // return value does not affect detection.
                            _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), channelOpen_local);                           



                            // Reads the slot's 16-register tool setup block. Voltage, gain and max
                            // gain adjust are registers 5 to 7 (bytes 13 to 18) and the name is
                            // registers 12 to 15 (bytes 27 to 34). These are the offsets that
                            // _writeIndividualToolSetup and _writeSingleSymbolicGaugeName write.
                            writeReadInputRegisterArray = myModbusCommand.readHoldingRegister(modbusAddress, currentToolSetupAddress, 16, ref modbusCommandCode, ref packetLength);
                            if (this._sendData(comPortNumber, writeReadInputRegisterArray, "Read Tool Setup D3XT - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                voltage = (Convert.ToUInt32(globalReceiveBuffer[13]) << 8) + Convert.ToUInt32(globalReceiveBuffer[14]);
                                gain = (Convert.ToUInt32(globalReceiveBuffer[15]) << 8) + Convert.ToUInt32(globalReceiveBuffer[16]);
                                maxGainAdjust = (Convert.ToUInt32(globalReceiveBuffer[17]) << 8) + Convert.ToUInt32(globalReceiveBuffer[18]);
                                name = "";
                                // Keeps only printable ASCII bytes from 0x20 to 0x7E. Other bytes,
                                // such as zero padding, are dropped rather than replaced, and the
                                // result is trimmed, so a name padded with spaces comes back
                                // without them.
                                for (int i = 0; i < 8; i++)
                                {
                                    if (globalReceiveBuffer[27 + i] > 0x1f && globalReceiveBuffer[27 + i] < 0x7f)
                                    {
                                        name = name + Convert.ToChar(globalReceiveBuffer[27 + i]);
                                    }
                                }
                                name = name.Trim();                                

                                // The setup values are stored on the detected node as well, so
                                // displays of mainDeviceList show them without another read.
                                mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).nominalVoltage = voltage;
                                mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).gain = gain;
                                mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).maxGainAdjust = maxGainAdjust;
                                mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).symbolicName = name;


                                // The counters are written straight into the node's fields through
                                // ref. A failed read ends detection with false, and this gauge
                                // then stays in mainDeviceList without a setup-list entry.
                                if (!_readErrorCounters(comPortNumber, deviceIndex, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).totalPackets, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).packetErrors, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).crossTalkErrors, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).missedPacketCount, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).consecutiveMisses, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).communicationErrors, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).substituteErrors, 
                                                                                    ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).headerErrors, true))
                                {
                                    programOK = false; 
                                    break;
                                }
                                else
                                {
                                    // The setup-list entry mirrors the detected gauge's identity
                                    // and the setup values just read from its block.
                                    deviceSettings.toolSetupDeviceList.insertDevice(deviceIndex, 0x01, deviceName, prefix, serialNumber, toolType, dateCode, rawChannelList);
                                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).nominalVoltage = voltage;
                                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).gain = gain;
                                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).maxGainAdjust = maxGainAdjust;
               
                                    deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).symbolicName = name;
                                }
                                
                            }
                            else
                            {
                                // A failed setup-block read ends detection with false. The gauge
                                // stays in mainDeviceList but gets no setup entry.
                                programOK = false;
                                break;
                            }
                            

                        }
                        currentGaugeAddress = currentGaugeAddress + gaugeRegisterAddressOffset;
                        currentToolSetupAddress = currentToolSetupAddress + 0x0010;                        
                    }
                    else
                    {
                        // A failed information read stops the scan. Gauges found up to that point
                        // remain in both lists.
                        programOK = false;
                        break;
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }



            //Return

            return programOK;
        }        

        /// <summary>
        /// Writes one tool setup block in two requests: three registers at address (type, serial
        /// low word, serial high word), then three at address + 5 (voltage, gain, max gain adjust).
        /// It returns true only if both were acknowledged, and registers 3, 4 and 8 onward of the
        /// block are left untouched.
        /// </summary>
        protected bool _writeIndividualToolSetup(int comPortNumber, uint address, uint deviceID, uint serialNumber, uint voltage, uint gain, uint maxGainAdjust, bool channelOpen)
        {                    
            bool channelOpen_local = false;
            bool operationOK = false;
            byte[] cmdQueryArray = null;
            byte[] cmdArray = new byte[6];
            byte[] matrix;


            if (channelOpen == true) { channelOpen_local = true; }
            else { channelOpen_local = openComPort(comPortNumber, false); }

            if(channelOpen_local == true)                      
            {                

                //WRITE THE DEVICE ID, SERIAL NUMBER
                matrix = BitConverter.GetBytes(deviceID);
                // BitConverter on a little-endian host puts the low byte first, so taking byte 1
                // and then byte 0 sends the 16-bit value high byte first, as Modbus registers
                // carry it. For example, type 0xA2 is sent as 0x00, 0xA2.
                cmdArray[0] = matrix[1];
                cmdArray[1] = matrix[0];
                
                matrix = BitConverter.GetBytes(serialNumber);
                // The 32-bit serial goes low word first, each word high byte first. So 70000
                // (0x00011170) is sent as register 0x1170 followed by 0x0001.
                cmdArray[2] = matrix[1];
                cmdArray[3] = matrix[0];
                cmdArray[4] = matrix[3];
                cmdArray[5] = matrix[2];                
                cmdQueryArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, address, cmdArray, ref modbusCommandCode, ref packetLength);      

                if (this._sendData(comPortNumber, cmdQueryArray, "Write Tool Setup D3XT (Tool Type, Serial Number) - COMMAND: Write Multiple Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                {


                    //WRITE THE VOLTAGE, GAIN, MAX GAIN ADJUST
                    cmdArray = new byte[6];


                    // Voltage, gain and max gain adjust each fill one register. Only their low 16
                    // bits are sent.
                    matrix = BitConverter.GetBytes(voltage);
                    cmdArray[0] = matrix[1];
                    cmdArray[1] = matrix[0];

                    matrix = BitConverter.GetBytes(gain);
                    cmdArray[2] = matrix[1];
                    cmdArray[3] = matrix[0];

                    matrix = BitConverter.GetBytes(maxGainAdjust);
                    cmdArray[4] = matrix[1];
                    cmdArray[5] = matrix[0];
                    // address + 5 skips registers 3 and 4 of the block, which this method never
                    // writes.
                    cmdQueryArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, address + 5, cmdArray, ref modbusCommandCode, ref packetLength);



                    if (this._sendData(comPortNumber, cmdQueryArray, "Write Tool Setup D3XT (Voltage, Gain, Max Gain Adjust) - COMMAND: Write Multiple Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        operationOK = true;
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return operationOK;
        }

        protected override bool _writeSingleSymbolicGaugeName(int comPortNumber, deviceNode node, string name, bool channelOpen)
        {
            bool operationOK = false;

            byte[] writeMultipleHoldingRegistersArray = null;
        
            uint startAddress = 0x0000;
            char[] charArray = new char[8];


            // Only the cached USB lock is checked. When it is on, nothing is sent, a warning is
            // shown and true is returned.
            if (deviceSettings.USBWriteLock == false)
            {
                // The name registers are offsets 12 to 15 of the gauge's setup block. Gauge 1
                // writes at 0x010A + 12 = 0x0116, and gauge 2 at 0x0126.
                startAddress = Convert.ToUInt16(toolSetupStartAddress + ((node.GaugeIndex - 1) * 16) + 12);
                // A name longer than 8 characters is cut to its first 8.
                for (int charIndex = 0; charIndex < name.Length && charIndex < charArray.Length; charIndex++) 
                {
                    charArray[charIndex] = name[charIndex];
                }
                // Positions past the end of the name are filled with spaces, so "AB" is sent as
                // "AB" plus six spaces and the stored name always spans all eight characters.
                for (int charIndex = Math.Min(name.Length, charArray.Length); charIndex < charArray.Length; charIndex++)
                {
                    charArray[charIndex] = Convert.ToChar(0x20);
                }
                // Eight characters become the payload of the four name registers.
                byte[] dataArray = myTypeConversion.charArrayToByteArray(charArray);


                writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, startAddress, dataArray, ref modbusCommandCode, ref packetLength);
                if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Gauge Symbolic Name - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    writeMultipleHoldingRegistersArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0000, true, ref modbusCommandCode, ref packetLength);
                    // The node's name changes only after _commitChangesToolManager succeeds, and
                    // it is stored without the space padding.
                    if(_commitChangesToolManager(comPortNumber, channelOpen))                
                    {
                        node.symbolicName = new string(charArray).Trim();
                        operationOK = true;
                    }

                }
            }
            else
            {
                operationOK = true;
                setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
            }
            
            return operationOK;
        }
        

        protected override bool _readErrorCounters(int comPortNumber, int gaugeIndex, 
                                                                ref string totalPackets, ref string packetErrors, 
                                                                ref string crossTalkErrors, ref string missedPacketCount, ref string consecutiveMisses, 
                                                                ref string communicationErrors, ref string substituteErrors, ref string headerErrors, 
                                                                bool channelOpen)
        {
            bool operationOK = false;
            byte[] writeReadInputRegisterArray;
            // Gauge n's error counter block starts at 0x080F + (n - 1) * 0x0100, so gauge 2 reads
            // from 0x090F.
            uint address = Convert.ToUInt32(errorCounterStartAddress + ((gaugeIndex - 1) * gaugeRegisterAddressOffset));

            //Read errors written to D3XT from each gauge  
            writeReadInputRegisterArray = myModbusCommand.readInputRegister(modbusAddress, address, 5, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadInputRegisterArray, "Read Error Counters - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Five registers are read in order: total packets, packet errors, missed packets,
                // consecutive misses and crosstalk errors. Each is turned into decimal text for
                // display.
                totalPackets = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[3]) << 8) + Convert.ToInt32(globalReceiveBuffer[4]));
                packetErrors = Convert.ToString(((Convert.ToInt32(globalReceiveBuffer[5]) << 8) + Convert.ToInt32(globalReceiveBuffer[6])));
                missedPacketCount = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[7]) << 8) + Convert.ToInt32(globalReceiveBuffer[8]));
                consecutiveMisses = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]));
                crossTalkErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[11]) << 8) + Convert.ToInt32(globalReceiveBuffer[12]));
                // This unit reports no communication, substitute or header error counts, so those
                // fields get the not-applicable text instead of keeping old values.
                communicationErrors = deviceLanguageResource.str_NotApplicable;
                substituteErrors = deviceLanguageResource.str_NotApplicable;
                headerErrors = deviceLanguageResource.str_NotApplicable;

                operationOK = true;
            }

            return operationOK;
        }
        //_readAllErrorCounters
        protected bool readAllErrorCounters(int comPortNumber, bool channelOpen)
        {
            bool channelOpen_local = false;
            bool programOK = true;

            //Checking if com port is open
            if (channelOpen == true) { channelOpen_local = true; }
            else { channelOpen_local = openComPort(comPortNumber, false); }

            if(channelOpen_local == true)
            { 

                //Read errors written to D3XT from each gauge  
                for (int i = 0; i < mainDeviceList.ListSize; i++)
                {
                    if (!_readErrorCounters(comPortNumber, mainDeviceList.getDeviceNode(i).GaugeIndex, 
                                                                    ref mainDeviceList.getDeviceNode(i).totalPackets, 
                                                                    ref mainDeviceList.getDeviceNode(i).packetErrors, 
                                                                    ref mainDeviceList.getDeviceNode(i).crossTalkErrors, 
                                                                    ref mainDeviceList.getDeviceNode(i).missedPacketCount, 
                                                                    ref mainDeviceList.getDeviceNode(i).consecutiveMisses, 
                                                                    ref mainDeviceList.getDeviceNode(i).communicationErrors, 
                                                                    ref mainDeviceList.getDeviceNode(i).substituteErrors, 
                                                                    ref mainDeviceList.getDeviceNode(i).headerErrors, true))
                    {
                        programOK = false;
                        break;
                    }
                }
                if (channelOpen == false) { closeComPort(); }
            }
            return programOK;
        }
        //_resetErrorCounters
        protected override bool _resetErrorCounters(int comPortNumber, bool channelOpen)
        { 
            bool channelOpen_local = false;
            bool programOK = false;
            uint response = 0;
            short statusCode = 0;

            //Check if the port is open, if not, open it
            if (channelOpen == true) { channelOpen_local = true; }
            else { channelOpen_local = openComPort(comPortNumber, false); }


            if (channelOpen_local == true)
            { 
                //Set the tool manager in initialization mode, then read its status
                if (_setToolManagerInitialize(comPortNumber, true))
                {
                    for (int testCount = 0; testCount < 8; testCount++)
                    {
                        myCommonUtils.timeOutSeconds(1);
                        setDebugText("");
                        setDebugText("Read Attempt: " + Convert.ToString(testCount + 1));

                        if (_setToolManagerRead(comPortNumber, ref response, ref statusCode, true))
                        {                        
                            // 1024 is 0x0400, the same completion value the commit methods wait
                            // for. The loop stops only when both this check and the counter
                            // refresh succeed, and the value returned comes from the last mode
                            // check.
                            programOK = (response == 1024) ? true : false;
                            if (programOK && readAllErrorCounters(comPortNumber, true))
                            {                                
                                break;
                            }
                        }
                    }
                }

                //Close port if it was not originally open
                if (channelOpen == false) { closeComPort(); }
            }

            return programOK;

        }
        //_readCalibrationFiles_PT
        protected override bool _readCalibrationFiles_PT(int comPortNumber, deviceNode node, ref uint calibrationType, ref calibrationObject calibrationInfo, bool channelOpen)
        {   

            //Local object declarations
            bool channelOpen_local = false;
            bool operationOK = false;

            byte[] writeReadHoldingRegistersArray = null;

            int prefixCode;
            string prefix = "";
            string serialNumber = "";
            uint serialNumberValue;
            uint calibrationHeaderAddress;

            coefficientObject_PT pressureCoefficients = new coefficientObject_PT();
            coefficientObject_PT temperatureCoefficients = new coefficientObject_PT();


            // Reset first, so a failed read never leaves the caller with a type from an earlier
            // gauge.
            calibrationType = 0; 

            if (channelOpen == true) { channelOpen_local = true; }
            else { channelOpen_local = openComPort(comPortNumber, false); }

            if (channelOpen_local == true)
            {
                // Each gauge has a 198-register calibration area starting at 1027: 4 header
                // registers, then 97 for temperature and 97 for pressure. Gauge 1 starts at 1027,
                // gauge 2 at 1225 and gauge 4 at 1621.
                calibrationHeaderAddress = Convert.ToUInt32(1027 + ((node.GaugeIndex - 1) * 198));
                writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, calibrationHeaderAddress, 4, ref modbusCommandCode, ref packetLength);
                if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Calibration Serial Number - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                {
                    // The calibration type is header register 3. Only type 1 is parsed. Any other
                    // type still returns true and leaves the type for
                    // _validateCalibrationRegisters to report.
                    calibrationType = Convert.ToUInt32(globalReceiveBuffer[9] << 8) + Convert.ToUInt32(globalReceiveBuffer[10]);
                    if (calibrationType == 1)
                    {
                        // The serial is stored low word first. For example, registers 1 and 2
                        // holding 0x0001 and 0x0002 give 0x00020001, which is 131073.
                        serialNumberValue = (Convert.ToUInt32(globalReceiveBuffer[7]) << 24) + (Convert.ToUInt32(globalReceiveBuffer[8]) << 16) + (Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + Convert.ToUInt32(globalReceiveBuffer[6]);
                        // Header register 0 holds the tool type. It is mapped to a prefix the same
                        // way as in _detectGauges, but only the types listed here get their own
                        // prefix, and all others get the generic one.
                        prefixCode = (Convert.ToInt32(globalReceiveBuffer[3]) << 8) + Convert.ToInt32(globalReceiveBuffer[4]);

                        switch (prefixCode)
                        {
                            case 0x000000A2:
                                prefix = deviceResource.deviceIDPrefix_162;
                                break;
                            case 0x000000A3:
                                prefix = deviceResource.deviceIDPrefix_163;
                                break;
                            case 0x000000A4:
                                prefix = deviceResource.deviceIDPrefix_164;
                                break;
                            case 0x000000A5:
                                prefix = deviceResource.deviceIDPrefix_165;
                                break;
                            case 0x000000A6:
                                prefix = deviceResource.deviceIDPrefix_166;
                                break;
                            case 0x000000AA:
                                prefix = deviceResource.deviceIDPrefix_170;
                                break;
                            case 0x000000D5:
                                prefix = deviceResource.deviceIDPrefix_213;
                                break;
                            default:
                                prefix = deviceResource.deviceIDPrefix_Generic;
                                break;
                        }

                        pressureCoefficients.prefix = prefix;
                        temperatureCoefficients.prefix = prefix;

                        // Both coefficient sets carry the same prefix and padded serial, and
                        // _validateCalibrationRegisters later compares them.
                        serialNumber = myCommonUtils.padString(Convert.ToString(serialNumberValue), '0', 5);                        
                        pressureCoefficients.serialNumber = serialNumber;
                        temperatureCoefficients.serialNumber = serialNumber;



                        //Temperature Polynomial
                        writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, calibrationHeaderAddress + 4, 97, ref modbusCommandCode, ref packetLength);
                        // The temperature block is the 97 registers after the header. Its reply is
                        // parsed before the pressure request overwrites globalReceiveBuffer.
                        if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Temperature Calibration - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            _parseCalibration_PT(globalReceiveBuffer, ref temperatureCoefficients);
                            temperatureCoefficients.CT = "Temperature";
                            temperatureCoefficients.CU = "degC";



                            //Pressure Polynomial
                            writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, calibrationHeaderAddress + 4 + 97, 97, ref modbusCommandCode, ref packetLength);
                            // The pressure block follows immediately, at header address + 4 + 97.
                            if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Pressure Calibration - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                _parseCalibration_PT(globalReceiveBuffer, ref pressureCoefficients);
                                pressureCoefficients.CT = "Pressure";
                                pressureCoefficients.CU = "psiA";

                                // toolPolyCal is set only after both blocks were read. A failure
                                // in between leaves calibrationInfo as it was and returns false.
                                calibrationInfo.toolPolyCal = new polyCal(pressureCoefficients, temperatureCoefficients);
                                operationOK = true;
                            }
                        }
                    }
                    else { operationOK = true; }
                }                

                if (channelOpen == false) { closeComPort(); }
            }

            return operationOK;
        }
        //_writeCalibrationFiles_PT
        protected override bool _writeCalibrationFiles_PT(int comPortNumber, deviceNode deviceNode, coefficientObject_PT pressureCoefficients, coefficientObject_PT temperatureCoefficients, bool channelOpen)
        {   //This method writes Pressure:Temperature gauge calibration coefficient files.
            //These are consecutive registers of 32 bit unsigned and floats, therefore are split up and sent as two 16 bit unsigned registers.

            //Local object declarations
            byte[] writeMultipleHoldingRegistersArray = null;
            bool operationOK = false;
            bool _operationOK = false;
            uint calibrationHeaderAddress;
            // There are five progress steps (header, temperature, pressure, save and validation),
            // and each adds 20 percent.
            float scale = 5;
            float progress = 0;
           

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }

            if (operationOK == true)
            {
                updateToolStrip(deviceLanguageResource.str_WritingTemperatureCalibrations, 0, 0);

                // The calibration manager at 0x0401 is switched to load mode before writing and to
                // save mode afterwards. The header and both blocks go to the same addresses that
                // _readCalibrationFiles_PT reads.
                if (_setCalibrationManagerLoad(comPortNumber, channelOpen))
                {

                    //Write Serial Number
                    progress++;
                    updateToolStrip(deviceLanguageResource.str_WritingTemperatureCalibrations, 0, Convert.ToInt16((progress / scale) * 100));
                    calibrationHeaderAddress = Convert.ToUInt32(1027 + ((deviceNode.GaugeIndex - 1) * 198));
                    // The 8-byte header fills the four header registers and ends with type 1, the
                    // only type the read side parses.
                    byte[] dataArray = _prepareCalibrationSerialNumberArray(deviceNode);
                    writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, calibrationHeaderAddress, dataArray, ref modbusCommandCode, ref packetLength);
                    if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Calibration Serial Number - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                    {


                        //Write Temperature Coefficients
                        progress++;
                        updateToolStrip(deviceLanguageResource.str_WritingTemperatureCalibrations, 0, Convert.ToInt16((progress / scale) * 100));

                        dataArray = _prepareCalibrationByteArray_PT(temperatureCoefficients);
                        writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, calibrationHeaderAddress + 4, dataArray, ref modbusCommandCode, ref packetLength);
                        if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Temperature Coefficients - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                        {                           

                            //Write Pressure Coefficients
                            progress++;
                            updateToolStrip(deviceLanguageResource.str_WritingPressureCalibrations, 0, Convert.ToInt16((progress / scale) * 100));

                            dataArray = _prepareCalibrationByteArray_PT(pressureCoefficients);
                            writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, calibrationHeaderAddress + 4 + 97, dataArray, ref modbusCommandCode, ref packetLength);
                            if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Pressure Coefficients - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                            {


                                //Save Changes
                                progress++;
                                updateToolStrip(deviceLanguageResource.str_WritingTemperatureCalibrations, 0, Convert.ToInt16((progress / scale) * 100));

                                // Each step runs only if the previous one was acknowledged, so a
                                // failed block write never reaches the save.
                                if (_setCalibrationManagerSave(comPortNumber, channelOpen))
                                {
                                    progress++;
                                    updateToolStrip(deviceLanguageResource.str_ValidatingCalibrationFiles, 0, Convert.ToInt16((progress / scale) * 100));
                                    // Validation reads the saved blocks back from the unit and
                                    // checks them. Only after that is the node given the new
                                    // coefficients.
                                    if (_validateCalibrationRegisters(comPortNumber, deviceNode, true))
                                    {
                                        deviceNode.calibrationInfo.toolPolyCal = new polyCal(pressureCoefficients, temperatureCoefficients);
                                        _operationOK = true;
                                        updateToolStrip(deviceLanguageResource.str_CalFileSavedToDevice, 0, 0);
                                    }
                                }
                            }
                        }
                    }
                }
                // The port is closed here only if this method opened it. On failure the method
                // returns false without touching the node's calibration.
                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }

        //Helper methods
        protected byte[] _prepareCalibrationSerialNumberArray(deviceNode deviceNode)
        {
            // Builds the four header registers: tool type (DeviceID) high byte first, then the
            // serial low word and high word, then a final register 0x0001. For example, serial
            // 70000 (0x00011170) fills bytes 2 to 5 with 0x11 0x70 0x00 0x01.
            byte[] calibrationDateArray = new byte[8];
            byte[] conversionArray = System.BitConverter.GetBytes(deviceNode.DeviceID);
            calibrationDateArray[0] = conversionArray[1];
            calibrationDateArray[1] = conversionArray[0];
            conversionArray = System.BitConverter.GetBytes(deviceNode.serialNumber);
            calibrationDateArray[2] = conversionArray[1];
            calibrationDateArray[3] = conversionArray[0];
            calibrationDateArray[4] = conversionArray[3];
            calibrationDateArray[5] = conversionArray[2];
            calibrationDateArray[6] = (byte)(0);
            // This last register is the calibration type, and 1 is the value
            // _readCalibrationFiles_PT parses.
            calibrationDateArray[7] = (byte)(1);

            return calibrationDateArray;
        }

        protected override void _parseCalibration_PT(byte[] calibrationData, ref coefficientObject_PT coefficientObject)
        {            
           
            byte[] convArray = new byte[4];


            //Parse coefficients
            coefficientObject.NT = Convert.ToInt32(calibrationData[3] << 8) + Convert.ToInt32(calibrationData[4]);
            coefficientObject.NP = Convert.ToInt32(calibrationData[5] << 8) + Convert.ToInt32(calibrationData[6]);
            coefficientObject.PT = Convert.ToInt32(calibrationData[7] << 8) + Convert.ToInt32(calibrationData[8]);
            // The two registers are swapped before hexToFloat, which undoes the [2], [3], [0], [1]
            // order used when floatToHex output is written.
            convArray[2] = calibrationData[9];
            convArray[3] = calibrationData[10];
            convArray[0] = calibrationData[11];
            convArray[1] = calibrationData[12];
            coefficientObject.MT = Math.Round(myTypeConversion.hexToFloat(convArray), 3);
            // assembleFourByteUInt takes its bytes most significant first, so passing bytes 15 and
            // 16 before 13 and 14 makes the second register the high word.
            coefficientObject.FT0 = myTypeConversion.assembleFourByteUInt(calibrationData[15], calibrationData[16], calibrationData[13], calibrationData[14]);
            coefficientObject.PP = Convert.ToInt32(calibrationData[17] << 8) + Convert.ToInt32(calibrationData[18]);
            convArray[2] = calibrationData[19];
            convArray[3] = calibrationData[20];
            convArray[0] = calibrationData[21];
            convArray[1] = calibrationData[22];
            coefficientObject.MP = Math.Round(myTypeConversion.hexToFloat(convArray), 3);
            coefficientObject.FP0 = myTypeConversion.assembleFourByteUInt(calibrationData[25], calibrationData[26], calibrationData[23], calibrationData[24]);

            
             // The coefficient count is (NP + 1) * (NT + 1), and at most 36 are read. NP = 5 with
             // NT = 5 gives exactly 36. NP = 3 with NT = 2 gives 12, read from bytes 27 to 74. A
             // larger count skips both coefficients and trailer, leaving those fields unchanged.
             if ((((coefficientObject.NP + 1) * (coefficientObject.NT + 1)) <= 36))
             {
                 int currentByte = 27;
                 double coefficient;
                 double[] rawCoefficients = new double[((coefficientObject.NP + 1) * (coefficientObject.NT + 1))];

                 for (int coefCount = 0; coefCount < ((coefficientObject.NP + 1) * (coefficientObject.NT + 1)); coefCount++)
                 {
                     coefficient = 0;
                     convArray[2] = calibrationData[currentByte];
                     currentByte++;
                     convArray[3] = calibrationData[currentByte];
                     currentByte++;
                     convArray[0] = calibrationData[currentByte];
                     currentByte++;
                     convArray[1] = calibrationData[currentByte];
                     currentByte++;
                     coefficient = myTypeConversion.hexToFloat(convArray); 
                     // A coefficient that decodes as NaN is stored as 0.
                     if (Double.IsNaN(coefficient)) { coefficient = 0; }                                    
                     rawCoefficients[coefCount] = coefficient;
                 }                 
                 coefficientObject.coefficients = rawCoefficients;

                 
                 // The trailer always starts at byte 171 (write offset 168, after room for 36
                 // coefficients), whatever the coefficient count. Span, zero, TMIN, TMAX, PMIN and
                 // PMAX follow as floats, then a 16-bit day count at bytes 195 and 196.
                 currentByte = 171;
                 convArray[2] = calibrationData[currentByte];
                 currentByte++;
                 convArray[3] = calibrationData[currentByte];
                 currentByte++;
                 convArray[0] = calibrationData[currentByte];
                 currentByte++;
                 convArray[1] = calibrationData[currentByte];
                 currentByte++;
                 coefficientObject.span = myTypeConversion.hexToFloat(convArray);
                 convArray[2] = calibrationData[currentByte];
                 currentByte++;
                 convArray[3] = calibrationData[currentByte];
                 currentByte++;
                 convArray[0] = calibrationData[currentByte];
                 currentByte++;
                 convArray[1] = calibrationData[currentByte];
                 currentByte++;
                 coefficientObject.zero = myTypeConversion.hexToFloat(convArray);
                 convArray[2] = calibrationData[currentByte];
                 currentByte++;
                 convArray[3] = calibrationData[currentByte];
                 currentByte++;
                 convArray[0] = calibrationData[currentByte];
                 currentByte++;
                 convArray[1] = calibrationData[currentByte];
                 currentByte++;
                 coefficientObject.TMIN = myTypeConversion.hexToFloat(convArray);
                 convArray[2] = calibrationData[currentByte];
                 currentByte++;
                 convArray[3] = calibrationData[currentByte];
                 currentByte++;
                 convArray[0] = calibrationData[currentByte];
                 currentByte++;
                 convArray[1] = calibrationData[currentByte];
                 currentByte++;
                 coefficientObject.TMAX = myTypeConversion.hexToFloat(convArray);
                 convArray[2] = calibrationData[currentByte];
                 currentByte++;
                 convArray[3] = calibrationData[currentByte];
                 currentByte++;
                 convArray[0] = calibrationData[currentByte];
                 currentByte++;
                 convArray[1] = calibrationData[currentByte];
                 currentByte++;
                 coefficientObject.PMIN = myTypeConversion.hexToFloat(convArray);
                 convArray[2] = calibrationData[currentByte];
                 currentByte++;
                 convArray[3] = calibrationData[currentByte];
                 currentByte++;
                 convArray[0] = calibrationData[currentByte];
                 currentByte++;
                 convArray[1] = calibrationData[currentByte];
                 currentByte++;
                 coefficientObject.PMAX = myTypeConversion.hexToFloat(convArray);
                 DateTime freshDate = new DateTime(1899, 12, 30);
                 // The date register is a day count added to the OLE Automation base date.
                 freshDate = freshDate.AddDays(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[currentByte], calibrationData[currentByte + 1]));
                 coefficientObject.calibrationDate = freshDate;

             }                                       


        }

        /// <summary>
        /// Produces the 194 bytes (97 registers) of one coefficient block. It holds 24 bytes of
        /// parameters, 144 bytes for up to 36 float coefficients, 24 bytes for six trailing floats
        /// and a 16-bit date.
        /// </summary>
        protected override byte[] _prepareCalibrationByteArray_PT(coefficientObject_PT coefficientObject)
        {
            int currentByte;
            byte[] calibrationData = new byte[194];
            byte[] convArray;

               
            // 16-bit fields take BitConverter's low two bytes and send them high byte first, so
            // any bits above 16 are dropped.
            convArray = BitConverter.GetBytes(coefficientObject.NT);
            calibrationData[0] = convArray[1];
            calibrationData[1] = convArray[0];
            convArray = BitConverter.GetBytes(coefficientObject.NP);
            calibrationData[2] = convArray[1];
            calibrationData[3] = convArray[0];
            convArray = BitConverter.GetBytes(coefficientObject.PT);
            calibrationData[4] = convArray[1];
            calibrationData[5] = convArray[0];
            // Floats go out as floatToHex bytes 2, 3, 0, 1, the order that _parseCalibration_PT
            // reverses.
            convArray = myTypeConversion.floatToHex(coefficientObject.MT);
            calibrationData[6] = convArray[2];
            calibrationData[7] = convArray[3];
            calibrationData[8] = convArray[0];
            calibrationData[9] = convArray[1];
            // The 32-bit FT0 and FP0 go low word first, each word high byte first, just as the
            // parser reassembles them.
            convArray = BitConverter.GetBytes(coefficientObject.FT0);
            calibrationData[10] = convArray[1];
            calibrationData[11] = convArray[0];
            calibrationData[12] = convArray[3];
            calibrationData[13] = convArray[2];
            convArray = BitConverter.GetBytes(coefficientObject.PP);
            calibrationData[14] = convArray[1];
            calibrationData[15] = convArray[0];
            convArray = myTypeConversion.floatToHex(coefficientObject.MP);
            calibrationData[16] = convArray[2];
            calibrationData[17] = convArray[3];
            calibrationData[18] = convArray[0];
            calibrationData[19] = convArray[1];
            convArray = BitConverter.GetBytes(coefficientObject.FP0);
            calibrationData[20] = convArray[1];
            calibrationData[21] = convArray[0];
            calibrationData[22] = convArray[3];
            calibrationData[23] = convArray[2];


            currentByte = 24;
            int coeffictientCount;
            // The count is capped at 36 so the coefficients never run past byte 168. For example,
            // NP = 6 with NT = 6 would need 49, but only 36 are written.
            if ((coefficientObject.NP + 1) * (coefficientObject.NT + 1) > 36) { coeffictientCount = 36; }
            else { coeffictientCount = (coefficientObject.NP + 1) * (coefficientObject.NT + 1); }
            for (int rowIndex = 0; rowIndex < coeffictientCount; rowIndex++)
            {                
                try { convArray = myTypeConversion.floatToHex(coefficientObject.coefficients[rowIndex]); }
                catch (NullReferenceException) { convArray = myTypeConversion.floatToHex(0); }

                calibrationData[currentByte] = convArray[2];
                currentByte++;
                calibrationData[currentByte] = convArray[3];
                currentByte++;
                calibrationData[currentByte] = convArray[0];
                currentByte++;
                calibrationData[currentByte] = convArray[1];
                currentByte++;
            }


            // Unused coefficient slots stay zero, and the trailer starts at byte 168 whatever the
            // count, which matches the fixed offset 171 on the read side.
            for (int i = currentByte; i < 168; i++) { calibrationData[i] = (byte)(0); }
            currentByte = 168;


            convArray = myTypeConversion.floatToHex(coefficientObject.span);
            calibrationData[currentByte] = convArray[2];
            currentByte++;
            calibrationData[currentByte] = convArray[3];
            currentByte++;
            calibrationData[currentByte] = convArray[0];
            currentByte++;
            calibrationData[currentByte] = convArray[1];
            currentByte++;
            convArray = myTypeConversion.floatToHex(coefficientObject.zero);
            calibrationData[currentByte] = convArray[2];
            currentByte++;
            calibrationData[currentByte] = convArray[3];
            currentByte++;
            calibrationData[currentByte] = convArray[0];
            currentByte++;
            calibrationData[currentByte] = convArray[1];
            currentByte++;
            convArray = myTypeConversion.floatToHex(coefficientObject.TMIN);
            calibrationData[currentByte] = convArray[2];
            currentByte++;
            calibrationData[currentByte] = convArray[3];
            currentByte++;
            calibrationData[currentByte] = convArray[0];
            currentByte++;
            calibrationData[currentByte] = convArray[1];
            currentByte++;
            convArray = myTypeConversion.floatToHex(coefficientObject.TMAX);
            calibrationData[currentByte] = convArray[2];
            currentByte++;
            calibrationData[currentByte] = convArray[3];
            currentByte++;
            calibrationData[currentByte] = convArray[0];
            currentByte++;
            calibrationData[currentByte] = convArray[1];
            currentByte++;
            convArray = myTypeConversion.floatToHex(coefficientObject.PMIN);
            calibrationData[currentByte] = convArray[2];
            currentByte++;
            calibrationData[currentByte] = convArray[3];
            currentByte++;
            calibrationData[currentByte] = convArray[0];
            currentByte++;
            calibrationData[currentByte] = convArray[1];
            currentByte++;
            convArray = myTypeConversion.floatToHex(coefficientObject.PMAX);
            calibrationData[currentByte] = convArray[2];
            currentByte++;
            calibrationData[currentByte] = convArray[3];
            currentByte++;
            calibrationData[currentByte] = convArray[0];
            currentByte++;
            calibrationData[currentByte] = convArray[1];
            currentByte++;



            // The date is turned into a whole OLE Automation day number. Only its low 16 bits are
            // written, into bytes 192 and 193.
            int dateValue = Convert.ToInt32(coefficientObject.calibrationDate.ToOADate(), englishCanadaCultureInfo);
            convArray = BitConverter.GetBytes(dateValue);
            calibrationData[currentByte] = convArray[1];
            currentByte++;
            calibrationData[currentByte] = convArray[0];




            return calibrationData;
        }

        //_validateCalibrationRegisters
        protected override bool _validateCalibrationRegisters(int comPortNumber, deviceNode deviceNode, bool channelOpen)
        {
            //This method validates the calibration of the gauge. 
            bool operationOK = false;
            

            // Only nodes of sensor type 1 are checked. A null node or any other type returns false
            // without contacting the unit.
            if (deviceNode != null)
            {
                if (deviceNode.SensorTypeEnumeration == 1)
                {

                    uint calibrationType = 0;


                    setDebugText("VALIDATING CALIBRATION FILES");
                    // The read stores the unit's calibration in the node. True is returned
                    // whenever that read succeeds, even if the checks below mark the node as
                    // failing, because that verdict is carried by statusOK and
                    // errorConditionsList.
                    if (_readCalibrationFiles_PT(comPortNumber, deviceNode, ref calibrationType, ref deviceNode.calibrationInfo, channelOpen))
                    {
                        if (calibrationType == 1)
                        {
                            if (deviceNode.calibrationInfo.toolPolyCal != null)
                            {
                                // Compares the number parsed from the pressure block's formatted
                                // serial with the gauge's own serial number.
                                if (!(myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber) == deviceNode.serialNumber))
                                {
                                    deviceNode.statusOK = false;
                                    deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + '\n' + deviceLanguageResource.str_Gauge + ": " + deviceNode.serialNumber + '\n' + deviceLanguageResource.str_CalibrationFile + ": " + myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber));
                                }
                                // The pressure and temperature blocks must carry the same serial
                                // text.
                                if (!(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber == deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber))
                                {
                                    deviceNode.statusOK = false;
                                    deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CffCftSerialsDoNotMatch + '\n' + "cff " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber + '\n' + "cft " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber);
                                }
                                //Check if default calibrations
                                if (compareCalibrations_PT(deviceNode.calibrationInfo, initializationCalibrations))
                                {
                                    deviceNode.statusOK = false;
                                    deviceNode.errorConditionsList.Add("cff " + deviceLanguageResource.str_InitializationCalDetected + ".");
                                }
                                if (compareCalibrations_PT(deviceNode.calibrationInfo, initializationCalibrations))
                                {
                                    deviceNode.statusOK = false;
                                    deviceNode.errorConditionsList.Add("cft " + deviceLanguageResource.str_InitializationCalDetected + ".");
                                }
                            }
                            else { deviceNode.statusOK = false; deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1); }
                        }
                        else if (calibrationType == 2)
                        {
                            // Type 2 is reported as an incompatible calibration. Any other type
                            // other than 1, including 0, is reported as a missing calibration.
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add(deviceLanguageResource.str_NonCompatibleCalFile + ".");
                        }
                        else
                        {
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add(deviceLanguageResource.str_NoCalibrationFile + ".");
                        }

                        operationOK = true;
                    }
                    else { operationOK = false; 
                           // A failed read also marks the node as failing and returns false.
                           deviceNode.statusOK = false; deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1); }

                }
            }
            return operationOK;
        }
               
        //_sampleIndividualGauge            
        protected override bool _sampleIndividualGauge(int comPortNumber, deviceNode node, bool channelOpen)
        {   //This method samples a gauge depending on the current device operation mode

            //Local object declarations
            bool responseOK = false;
            byte[] writeReadInputRegisterArray = null;
            uint startAddress;

            double rawCounts1 = 0;
            double rawCounts2 = 0;
            double voltageOutput = 0;
            uint counter = 0;
            uint missedCounter = 0;  
            byte[] responseArray = new byte[4];
            try
            {                

                // Reads 12 input registers from the gauge's information block, the same address
                // _detectGauges reads for identity.
                startAddress = Convert.ToUInt32(((node.GaugeIndex - 1) * gaugeRegisterAddressOffset) + internalGaugeStartAddress);
                writeReadInputRegisterArray = myModbusCommand.readInputRegister(modbusAddress, startAddress, 0x000C, ref modbusCommandCode, ref packetLength);               
                // With zero retries a missed reply costs only one wait, after which the method
                // returns false.
                if (this._sendData(comPortNumber, writeReadInputRegisterArray, "Query Gauge Counts - Read Input Register", responseWaitTime, 0, 0, channelOpen))
                {
                    // Registers 4 and 5 (bytes 11 to 14) hold the first count value and registers
                    // 6 and 7 the second. Each is a word-swapped float like the calibration
                    // floats.
                    responseArray[2] = globalReceiveBuffer[11 + 0];
                    responseArray[3] = globalReceiveBuffer[12 + 0];
                    responseArray[0] = globalReceiveBuffer[13 + 0];
                    responseArray[1] = globalReceiveBuffer[14 + 0];
                    rawCounts1 = myTypeConversion.hexToFloat(responseArray);
                    responseArray[2] = globalReceiveBuffer[15 + 0];
                    responseArray[3] = globalReceiveBuffer[16 + 0];
                    responseArray[0] = globalReceiveBuffer[17 + 0];
                    responseArray[1] = globalReceiveBuffer[18 + 0];
                    rawCounts2 = myTypeConversion.hexToFloat(responseArray);


                    // The counter and missed counter are 32-bit values whose second register is
                    // the high word: registers 8 and 9 for the counter, then 10 and 11.
                    counter = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[19 + 2], globalReceiveBuffer[20 + 2], globalReceiveBuffer[17 + 2], globalReceiveBuffer[18 + 2]);
                    missedCounter = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[23 + 2], globalReceiveBuffer[24 + 2], globalReceiveBuffer[21 + 2], globalReceiveBuffer[22 + 2]);
                    responseArray[0] = globalReceiveBuffer[25 + 2];
                    responseArray[1] = globalReceiveBuffer[26 + 2];
                    voltageOutput = myTypeConversion.hexToFloat(responseArray);
                    responseOK = true;
                }
            
            }
            catch (IndexOutOfRangeException){}

            // A reply too short for these offsets throws IndexOutOfRangeException, which is caught
            // so the method returns false and the node keeps its previous sample.
            if (responseOK)
            {
                // NaN values are stored as -9999.999, so a bad reading appears as a fixed marker
                // instead of NaN.
                if (Double.IsNaN(rawCounts1))
                {
                    rawCounts1 = -9999.999;
                }
                if (Double.IsNaN(rawCounts2))
                {
                    rawCounts2 = -9999.999;
                }
                if (Double.IsNaN(voltageOutput))
                {
                    voltageOutput = -9999.999;
                }


                // Slots 0 and 1 of the raw outputs take the two counters, and slots 0 and 1 of the
                // real outputs take the two counts.
                node.setRawOutputSample(0, counter);
                node.setRawOutputSample(1, missedCounter);
                node.setRealOutputSample(0, rawCounts1);
                node.setRealOutputSample(1, rawCounts2);
                node.voltageOutput = voltageOutput;
            }              


            //Return
            return responseOK;
        }
        //_writeModbusAddress
        protected override bool _writeModbusAddress(int comPortNumber, uint newModbusAddress, bool channelOpen)
        {
            float scale = 1;
            float progress = 0;

            bool operationOK = false;
            bool _operationOK = false;
            byte[] writeMultipleHoldingRegisterArray = null;


            uint response = 0;
            short statusCode = 0;
            byte[] reformatArray = new byte[2];

            // Only addresses 1 to 249 are written. An address of 0, or 250 and above, is ignored,
            // and the method returns true with nothing sent.
            if (newModbusAddress > 0 && newModbusAddress < 0xFA)
            {
                if (channelOpen == true) { operationOK = true; }
                else { operationOK = openComPort(comPortNumber, false); }

                if (operationOK == true)
                {
                    updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, 0);

                    //Update the settings to see if write locks are enabled
                    if (_readDeviceSettings(comPortNumber, true))
                    {
                        if (!deviceSettings.USBWriteLock)
                        {
                            // The new address goes to 0x030F and 0x0306. Then the communications
                            // manager is put in save mode (0x0200) and in initialization mode
                            // (0x0100). All these frames still go to the old address.
                            writeMultipleHoldingRegisterArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, modbusAddressHoldingRegister, newModbusAddress, ref modbusCommandCode, ref packetLength);
                            if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Write new USB modbus address - COMMAND: Write Single Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {                               
                                writeMultipleHoldingRegisterArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0306, newModbusAddress, ref modbusCommandCode, ref packetLength);
                                if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Write new serial modbus address - COMMAND: Write Single Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    writeMultipleHoldingRegisterArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0301, 0x0200, ref modbusCommandCode, ref packetLength);
                                    if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Communications Manager Mode: Save - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                    {
                                        writeMultipleHoldingRegisterArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0301, 0x0100, ref modbusCommandCode, ref packetLength);
                                        if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Communications Manager Mode: Initialization - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                        {
                                            
                                            // From here on the unit is polled at the new address,
                                            // up to 8 times and 1 second apart, until the masked
                                            // mode equals 0x0400.
                                            writeMultipleHoldingRegisterArray = myModbusCommand.readHoldingRegister(newModbusAddress, 0x0301, 0x0002, ref modbusCommandCode, ref packetLength);
                                                                                      

                                            for (int statusCounter = 0; statusCounter < 8; statusCounter++)
                                            {
                                                myCommonUtils.timeOutSeconds(1);
                                                if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Read Communications Manager Mode - COMMAND: Read Holding Register", responseWaitTime, 0, 0, true))
                                                {
                                                    // Only the high byte of the mode register counts, so
                                                    // 0x0401 masks to 0x0400 and passes, while 0x0300
                                                    // does not.
                                                    response = Convert.ToUInt32(globalReceiveBuffer[3] << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                                                    response = response & 0xFF00;
                                                    reformatArray[0] = globalReceiveBuffer[5];
                                                    reformatArray[1] = globalReceiveBuffer[6];
                                                    statusCode = BitConverter.ToInt16(reformatArray, 0);

                                                    _operationOK = (response == 0x400) ? true : false;
                                                    if (_operationOK)
                                                    {
                                                        // The unit must answer a read at the new address
                                                        // before modbusAddress and
                                                        // deviceSettings.newModbusAddress switch to it. The
                                                        // loop ends after the first 0x0400.
                                                        writeMultipleHoldingRegisterArray = myModbusCommand.readHoldingRegister(newModbusAddress, modbusAddressHoldingRegister, 1, ref modbusCommandCode, ref packetLength);
                                                        if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Read Modbus Address - CMD - Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                                        {
                                                            modbusAddress = newModbusAddress;
                                                            deviceSettings.newModbusAddress = newModbusAddress;
                                                            progress++;
                                                            updateToolStrip(deviceLanguageResource.str_ModbusAddressWritten, 0, Convert.ToInt16((progress / scale) * 100));
                                                            _operationOK = true;
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }                                                                               
                                    }
                                }
                                //if we still didnt get an answer, we read the device's actual modbus address!
                                if (_operationOK == false)
                                {
                                    // If the first write went through but no poll succeeded, the
                                    // unit is asked through address 0xFA which address it actually
                                    // has. That address is adopted and shown to the user next to
                                    // the requested one, and the method then returns true.
                                    writeMultipleHoldingRegisterArray = myModbusCommand.readInputRegister(0xFA, modbusAddressHoldingRegister, 1, ref modbusCommandCode, ref packetLength);
                                    if (this._sendData(comPortNumber, writeMultipleHoldingRegisterArray, "Read Modbus Address Broadcast Address - CMD - Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                    {
                                        modbusAddress = Convert.ToUInt32(globalReceiveBuffer[3] << 8) + Convert.ToUInt32(globalReceiveBuffer[3]); 
                                        deviceSettings.newModbusAddress = modbusAddress;
                                        setMessageBoxMessageText(deviceLanguageResource.ModbusAddressErrorMessage1 + Convert.ToChar(13) + Convert.ToChar(13) + deviceLanguageResource.str_RequestedModbusAddress + ": " + Convert.ToString(newModbusAddress) + Convert.ToChar(13) + deviceLanguageResource.str_ActualModbusAddress + ": " + Convert.ToString(Convert.ToInt16(globalReceiveBuffer[3])), 1);
                                        _operationOK = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A locked unit gets a warning, and true is returned without any
                            // write.
                            setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                            _operationOK = true;
                        }
                    }

                    if (channelOpen == false) { closeComPort(); }
                }
            }
            else { _operationOK = true; }

            return _operationOK;
        }
        //_setupDevice
        protected override bool _setupDevice(int comPortNumber, SAUSetup deviceSetup, bool channelOpen)
        {
            float scale = 2;
            float progress = 0;

            bool operationOK = false;
            bool _operationOK = false;

            byte[] writeQueryCommandArray = null;
            byte[] dataArray = new byte[4];
            byte[] dataArrayHex;            

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }

            if (operationOK == true)
            {                
                // Only the cached USB lock is checked. When it is on, nothing is sent, a warning
                // is shown and true is returned.
                if (!deviceSettings.USBWriteLock)
                {
                    updateToolStrip(deviceLanguageResource.str_WritingDeviceSerialNumber, 0, 0);
                    byte[] serialNumberArray = System.BitConverter.GetBytes(deviceSetup.serialNumber);
                    serialNumberArray = myTypeConversion.reverseByteArray(serialNumberArray);

                    // The serial is written through the device manager in this order: unlock,
                    // select info block 0 at 0x0004, enter read mode, write the serial into the
                    // workspace at 0x0006, unlock again, select the block again and enter write
                    // mode. A factory reset and the new Modbus address follow.
                    if (_unlockDeviceManager(comPortNumber, true, maxMessageRetries))
                    {                        
                        writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0004, 0x0000, ref modbusCommandCode, ref packetLength);
                        if (this._sendData(comPortNumber, writeQueryCommandArray, "Set Info Block Address - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            if (_setDeviceManagerRead(comPortNumber, true))
                            {                                
                                // The serial goes low word first, each word high byte first,
                                // filling two registers.
                                dataArrayHex = System.BitConverter.GetBytes(deviceSetup.serialNumber);
                                dataArray[0] = dataArrayHex[1];
                                dataArray[1] = dataArrayHex[0];
                                dataArray[2] = dataArrayHex[3];
                                dataArray[3] = dataArrayHex[2];
                                writeQueryCommandArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x0006, dataArray, ref modbusCommandCode, ref packetLength);
                                if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Device Manager Workspace - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    if (_unlockDeviceManager(comPortNumber, true, maxMessageRetries))
                                    {                                        
                                        writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0004, 0x0000, ref modbusCommandCode, ref packetLength);
                                        if (this._sendData(comPortNumber, writeQueryCommandArray, "Set Info Block Address - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                        {
                                            if (_setDeviceManagerWrite(comPortNumber, true))
                                            {                                               
                                                progress++;
                                                updateToolStrip(deviceLanguageResource.str_PerformingFactoryReset, 0, Convert.ToInt16((progress / scale) * 100));
                                                // Each later step runs only if the previous one
                                                // succeeded, so the reset happens only after the
                                                // serial was accepted in write mode.
                                                if (_factoryReset(comPortNumber, true))
                                                {
                                                    progress++;
                                                    updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, Convert.ToInt16((progress / scale) * 100));
                                                    if (_writeModbusAddress(comPortNumber, deviceSetup.modbusAddress, true))
                                                    {
                                                        // The local serial fields are updated only after
                                                        // every step on the unit succeeded, using the prefix
                                                        // of the current operation mode.
                                                        deviceSerialNumber_int = deviceSetup.serialNumber;
                                                        deviceSerialNumber_string = prefix + myCommonUtils.padString(Convert.ToString(deviceSerialNumber_int), '0', 5);
                                                        deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;
                                                       
                                                        _operationOK = true;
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
                else
                {
                    _operationOK = true;
                    setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }
        //_factoryReset
        protected override bool _factoryReset(int comPortNumber, bool channelOpen)
        {
            bool operationOK = false;
            bool _operationOK = false;

            byte[] writeQueryCommandArray = null;

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }
            
            
            if (operationOK == true)
            { 
                if (!deviceSettings.USBWriteLock)
                {

                    // After unlocking, the reset command 0x0500 is sent to 0x0001. The method
                    // waits 2,500,000 ticks and then reads 0x0001 back, and only 0x0000 confirms
                    // the reset.
                    if (_unlockDeviceManager(comPortNumber, true, maxMessageRetries))
                    {                        
                        writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0001, 0x0500, ref modbusCommandCode, ref packetLength);
                        if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Factory Reset Command - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                        {                           
                            writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0001, 0x0001, ref modbusCommandCode, ref packetLength);
                            myCommonUtils.timeOutTicks(2500000);
                            if (this._sendData(comPortNumber, writeQueryCommandArray, "Read Confirmation of Successful Factory Reset - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                if (globalReceiveBuffer[3] == 0x00 && globalReceiveBuffer[4] == 0x00)
                                {
                                    // Coil 0x0013 is then set, and the method reports success once
                                    // the reset has been confirmed.
                                    writeQueryCommandArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0013, true, ref modbusCommandCode, ref packetLength);
                                    _operationOK = _sendData(comPortNumber, writeQueryCommandArray, "Enable Device Reset - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true);

                                    // The local port is switched to 9600 baud, and
                                    // communicationBaudRate is kept in step with it.
                                    communicationBaudRate = 9600; 
                                    mainSerialPort.BaudRate = communicationBaudRate;
                                    _operationOK = true; 
                                }
                                else
                                {
                                    // A nonzero read-back leaves the result false and logs that
                                    // the reset could not be confirmed.
                                    setDebugText("Cannot confirm successful factory reset");
                                }
                            }
                        }                         
                    }
                }
                else
                {
                    _operationOK = true;
                    setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                if (channelOpen == false) { closeComPort(); }
            }


            return _operationOK;
        }

        //_programVDMAGauge
        protected override bool _programVDMAGauge(int comPortNumber, uint serialNumber, 
                                                                     DateTime calibrationDate, 
                                                                     uint voltageRangeHigh, uint voltageRangeLow, bool channelOpen)
        {
            bool operationOK = false;
            bool _operationOK = false;


            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {
                //Update the settings to see if write locks are enabled
                if (_readDeviceSettings(comPortNumber, true))
                {
                    if (!deviceSettings.USBWriteLock)
                    {
                        // The OLE Automation date becomes a whole day count, and only its low 16
                        // bits are sent.
                        int dateCode = Convert.ToInt32(calibrationDate.ToOADate());
                        byte[] dataArray;
                        byte[] dataArrayMain = new byte[10];
                        byte[] programmingEventDataArray = new byte[2];

                        // Five registers go to 0x020A: the serial (low 16 bits only), 0x00AA, the
                        // date code, the high voltage and the low voltage, each high byte first.
                        dataArray = BitConverter.GetBytes(serialNumber);
                        dataArrayMain[0] = dataArray[1];
                        dataArrayMain[1] = dataArray[0];
                        dataArrayMain[2] = (byte)(0x00);
                        dataArrayMain[3] = (byte)(0xAA);
                        dataArray = BitConverter.GetBytes(dateCode);
                        dataArrayMain[4] = dataArray[1];
                        dataArrayMain[5] = dataArray[0];
                        
                        // Both voltages are clamped to the range 12000 to 40000, so 45000 becomes
                        // 40000 and 5000 becomes 12000.
                        if(voltageRangeLow > 40000)
                        { 
                            voltageRangeLow = 40000;
                        }
                        else if (voltageRangeLow < 12000)
                        {
                            voltageRangeLow = 12000;
                        }

                        if (voltageRangeHigh > 40000)
                        { 
                            voltageRangeHigh = 40000;
                        }
                        else if (voltageRangeHigh < 12000)
                        { 
                            voltageRangeHigh = 12000;
                        }


                        dataArray = BitConverter.GetBytes(voltageRangeHigh);
                        dataArrayMain[6] = dataArray[1];
                        dataArrayMain[7] = dataArray[0];
                        dataArray = BitConverter.GetBytes(voltageRangeLow);
                        dataArrayMain[8] = dataArray[1];
                        dataArrayMain[9] = dataArray[0];
                        // 25000 is written to 0x0104 before programming, in the same two-byte
                        // form.
                        dataArray = BitConverter.GetBytes(25000);
                        programmingEventDataArray[0] = dataArray[1];
                        programmingEventDataArray[1] = dataArray[0];

                        // The tool manager goes idle first. Then the line value and the
                        // programming registers are written, and _programSRO6AToolManager starts
                        // the programming event and waits for it.
                        if (_setToolManagerIdle(comPortNumber, true))
                        {
                            byte[] writeQueryCommandArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x0104, programmingEventDataArray, ref modbusCommandCode, ref packetLength);
                            if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Current Line Voltage 25V - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                writeQueryCommandArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x020A, dataArrayMain, ref modbusCommandCode, ref packetLength);
                                if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Gauge Programming - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    if (_programSRO6AToolManager(comPortNumber, true))
                                    {
                                        _operationOK = true;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A locked unit gets a warning, and true is returned without programming.
                        setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                        _operationOK = true;
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }
        //_programTDMAGauge
        protected override bool _programTDMAGauge(int comPortNumber, uint serialNumber, 
                                                                    byte timeSlot, uint pulseHeight, uint timeSlotWidth, bool enableLowPowerMode,
                                                                    bool channelOpen)
        {
            bool operationOK = false;
            bool _operationOK = false;            


            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {                
                if (_readDeviceSettings(comPortNumber, true))
                {
                    if (!deviceSettings.USBWriteLock)
                    {
                        byte[] dataArray;
                        byte[] dataArrayMain = new byte[10];

                        // The arguments are clamped: time slot 1 to 8, pulse height 2000 to 20000
                        // and slot width 500 to 2500. For example, slot 0 becomes 1 and width 3000
                        // becomes 2500.
                        if (timeSlot > 8)
                        {
                            timeSlot = 8;
                        }
                        else if (timeSlot < 1)
                        {
                            timeSlot = 1;
                        }

                        if (pulseHeight > 20000)
                        {
                            pulseHeight = 20000;
                        }
                        else if (pulseHeight < 2000)
                        {
                            pulseHeight = 2000;
                        }

                        if (timeSlotWidth > 2500)
                        {
                            timeSlotWidth = 2500;
                        }
                        else if (timeSlotWidth < 500)
                        {
                            timeSlotWidth = 500;
                        }


                        // Uses the same five-register layout at 0x020A as the VDMA path, except
                        // that register 2 holds the low-power flag in its high byte and the time
                        // slot in its low byte.
                        dataArray = BitConverter.GetBytes(serialNumber);
                        dataArrayMain[0] = dataArray[1];
                        dataArrayMain[1] = dataArray[0];
                        dataArrayMain[2] = (byte)(0x00);
                        dataArrayMain[3] = (byte)(0xAA);
                        if (enableLowPowerMode == true) { dataArrayMain[4] = (byte)(0x01); }
                        else { dataArrayMain[4] = (byte)(0x00); }
                        dataArrayMain[5] = timeSlot;
                        dataArray = BitConverter.GetBytes(pulseHeight);
                        dataArrayMain[6] = dataArray[1];
                        dataArrayMain[7] = dataArray[0];
                        dataArray = BitConverter.GetBytes(timeSlotWidth);
                        dataArrayMain[8] = dataArray[1];
                        dataArrayMain[9] = dataArray[0];



                        if (_setToolManagerIdle(comPortNumber, true))
                        {
                            byte[] writeQueryCommandArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x020A, dataArrayMain, ref modbusCommandCode, ref packetLength);
                            if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Gauge Programming - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                // Uses the SRO gauge program mode (0x0D00) instead of the SRO6A
                                // mode.
                                if (_programSROGaugeToolManager(comPortNumber, true))
                                {
                                    _operationOK = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        setMessageBoxMessageText(deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                        _operationOK = true;
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }
        //_writeUSBWriteLock
        protected override bool _writeUSBWriteLock(int comPortNumber, bool USBWriteLock, bool channelOpen)
        {
            bool operationOK = false;
            bool _operationOK = false;

            byte[] writeCoilStateArray = null;

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {                

                // Only coil 0x0010 is written, and the cached flag changes only after the unit
                // acknowledges the write.
                writeCoilStateArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0010, USBWriteLock, ref modbusCommandCode, ref packetLength);
                if (this._sendData(comPortNumber, writeCoilStateArray, "Set USB Write Lock - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                {                    
                    deviceSettings.USBWriteLock = USBWriteLock;
                    _operationOK = true;
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }
        //_writeRS232WriteLock
        protected override bool _writeRS232WriteLock(int comPortNumber, bool RS232WriteLock, bool channelOpen)
        {
            bool operationOK = false;
            bool _operationOK = false;

            byte[] writeCoilStateArray = null;

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {                

                // Only coil 0x0011 is written, and the cached flag changes only after the unit
                // acknowledges the write.
                writeCoilStateArray = myModbusCommand.writeSingleCoil(modbusAddress, 0x0011, RS232WriteLock, ref modbusCommandCode, ref packetLength);
                if (this._sendData(comPortNumber, writeCoilStateArray, "Set RS232 Write Lock - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                {                    
                    deviceSettings.RS232WriteLock = RS232WriteLock;
                    _operationOK = true;
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }

        //GET PROPERTIES SCOPE IMPLEMENTED METHODS
        //_getOperationMode
        protected bool _getOperationMode(int comPortNumber, ref int operationMode, bool channelOpen)
        {   //This method queries the device's coils to find out its operational mode.

            bool operationOK = false;
            uint coilResponse = 0;
            // -1 marks an unknown mode. It stays -1 when the coil read fails, and then false is
            // returned.
            operationMode = -1;

            // Reads the single coil 0x0012. A value of 1 gives mode 1, and any other value gives
            // mode 0.
            if (_readCoils(comPortNumber, 0x0012, 1, ref coilResponse, channelOpen))
            {
                if (coilResponse == 1)
                {
                    operationMode = 1; //D2XT mode
                }
                else
                {
                    operationMode = 0; //D3XT mode
                }
                operationOK = true;
            }

            return operationOK;
        }
        //_readUnitsOfMeasure
        protected bool _readUnitsOfMeasure(int comPortNumber, bool channelOpen)
        {   //This method reads the current SAU units of measure.

            bool operationOK = false;
            byte[] writeReadHoldingRegistersArray = null;

            int pressureResponse = -1;
            int temperatureResponse = -1;


            // Two registers are read from 0x0108: the pressure code, then the temperature code.
            writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0108, 2, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Units of Measure - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // All six flags are cleared first, so exactly one pressure flag and one
                // temperature flag end up set.
                deviceSettings.unitsPressure_kPa = false;
                deviceSettings.unitsPressure_PSI = false;
                deviceSettings.unitsPressure_Bar = false;
                deviceSettings.unitsTemperature_Celsius = false;
                deviceSettings.unitsTemperature_Fahrenheit = false;
                deviceSettings.unitsTemperature_Kelvin = false;

                pressureResponse = (Convert.ToInt16(globalReceiveBuffer[3] << 8) + Convert.ToInt16(globalReceiveBuffer[4]));
                temperatureResponse = (Convert.ToInt16(globalReceiveBuffer[5] << 8) + Convert.ToInt16(globalReceiveBuffer[6]));
                // Pressure codes are 0 for psi, 1 for kPa and 2 for bar, and anything else falls
                // back to kPa. Temperature codes are 0 for Celsius, 1 for Fahrenheit and 2 for
                // Kelvin, and anything else falls back to Celsius.
                switch (pressureResponse)
                {
                    case 0x0000:
                        deviceSettings.unitsPressure_PSI = true;
                        break;
                    case 0x0001:
                        deviceSettings.unitsPressure_kPa = true;
                        break;
                    case 0x0002:
                        deviceSettings.unitsPressure_Bar = true;
                        break;
                    default:
                        deviceSettings.unitsPressure_kPa = true;
                        break;
                }
                switch (temperatureResponse)
                {
                    case 0x0000:
                        deviceSettings.unitsTemperature_Celsius = true;
                        break;
                    case 0x0001:
                        deviceSettings.unitsTemperature_Fahrenheit = true;
                        break;
                    case 0x0002:
                        deviceSettings.unitsTemperature_Kelvin = true;
                        break;
                    default:
                        deviceSettings.unitsTemperature_Celsius = true;
                        break;
                }


                // The derived SI settings are refreshed from the new flags.
                setSIUnits(deviceSettings);
                operationOK = true;
            }
            return operationOK;
        }
        //_writeUnitsOfMeasure

        protected bool _writeUnitsOfMeasure(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {   //This method writes the SAU units of measure.

            bool operationOK = false;

            byte[] writeMultipleHoldingRegistersArray = null;
            byte[] dataArray = new byte[4];
            byte[] conversionArray;
            uint pressureSave = 0;
            uint temperatureSave = 0;


            // This is the inverse of the read mapping. When several flags are set, the first in
            // the order psi, kPa, bar wins. With none set the code stays 0, and temperature is
            // handled the same way with Celsius first.
            if (deviceSettings.unitsPressure_PSI) { pressureSave = 0x0000; }
            else if (deviceSettings.unitsPressure_kPa) { pressureSave = 0x0001; }
            else if (deviceSettings.unitsPressure_Bar) { pressureSave = 0x0002; }

            if (deviceSettings.unitsTemperature_Celsius) { temperatureSave = 0x0000; }
            else if (deviceSettings.unitsTemperature_Fahrenheit) { temperatureSave = 0x0001; }
            else if (deviceSettings.unitsTemperature_Kelvin) { temperatureSave = 0x0002; }


            // Each code fills one register high byte first, and the pair is written as two
            // registers at 0x0108.
            conversionArray = System.BitConverter.GetBytes(pressureSave);
            dataArray[0] = conversionArray[1];
            dataArray[1] = conversionArray[0];
            conversionArray = System.BitConverter.GetBytes(temperatureSave);
            dataArray[2] = conversionArray[1];
            dataArray[3] = conversionArray[0];


            writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x0108, dataArray, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Units of Measure  - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }
            return operationOK;
        }
        //_readSerialCommunicationSettings
        protected bool _readSerialCommunicationSettings(int comPortNumber, bool channelOpen)
        {   //This method reads the SAU serial communication settings.

            bool operationOK = false;

            byte[] writeReadHoldingRegistersArray = null;


            // Three registers are read from 0x0303: the mode in the low byte of the first, then
            // the baud rate low word and high word.
            writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0303, 3, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Serial Mode and Baud Rate - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {             
               

                deviceSettings.serialModeSelect = globalReceiveBuffer[4];

                // For example, 115200 (0x0001C200) arrives as registers 0xC200 and then 0x0001,
                // and is rebuilt as (0x0001 << 16) + 0xC200.
                deviceSettings.serialBaudRate = (Convert.ToInt32(globalReceiveBuffer[7] << 24) + Convert.ToInt32(globalReceiveBuffer[8] << 16) + Convert.ToInt32(globalReceiveBuffer[5] << 8) + Convert.ToInt32(globalReceiveBuffer[6]));
                operationOK = true;
            }

            return operationOK;
        }
        //_writeCommunicationSettings
        protected bool _writeCommunicationSettings(int comPortNumber, byte serialMode, int baudrate, bool channelOpen)
        {   //This method writes the SAU serial communication settings.

            bool operationOK = false;

            byte[] writeMultipleHoldingRegistersArray = null;
            byte[] conversionArray = new byte[6];
            byte[] baudrateArray = System.BitConverter.GetBytes(baudrate);


            serialMode = (byte)(serialMode & 0xFF);
            // Register 0 carries the mode in its low byte. The baud rate follows low word first,
            // so 115200 becomes bytes 0xC2 0x00 0x00 0x01, the layout that
            // _readSerialCommunicationSettings decodes.
            conversionArray[0] = (byte)(0);
            conversionArray[1] = serialMode;
            conversionArray[2] = baudrateArray[1];
            conversionArray[3] = baudrateArray[0];
            conversionArray[4] = baudrateArray[3];
            conversionArray[5] = baudrateArray[2];


            // The writes go to the communications manager's register area, and they are not made
            // permanent until _commitChangesCommunicationManager runs.
            writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x0303, conversionArray, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Serial Mode and Baud Rate - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;                
            }

            return operationOK;
        }
        //_readSilenceTimeOut
        protected bool _readSilenceTimeOut(int comPortNumber, bool channelOpen)
        {   //This method reads the SAU silence timeout time in milliseconds.

            bool operationOK = false;

            byte[] writeReadHoldingRegistersArray = null;
            writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0107, 1, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Silence Timeout - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // A single register at 0x0107, so the timeout is in the range 0 to 65535.
                deviceSettings.silenceTimeout = Convert.ToUInt32((globalReceiveBuffer[3] << 8) + globalReceiveBuffer[4]);
                operationOK = true;                
            }

            return operationOK;
        }
        //_writeSilenceTimeOut
        protected bool _writeSilenceTimeOut(int comPortNumber, uint timeOut, bool channelOpen)
        {   //This method writes the SAU silence timeout time in milliseconds.

            bool operationOK = false;

            byte[] writeMultipleHoldingRegistersArray = null;
            byte[] dataArray = new byte[2];
            byte[] conversionArray = System.BitConverter.GetBytes(timeOut);
            // Only the low 16 bits of timeOut are written, so 70000 would be stored as 4464.
            dataArray[0] = conversionArray[1];
            dataArray[1] = conversionArray[0];


            writeMultipleHoldingRegistersArray = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 0x0107, dataArray, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Silence Timeout - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }
        //_writeToolSetupBlocks
        protected bool _writeToolSetupBlocks(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {

            bool programOK = true;

            uint type = 0;
            uint serialNumber;
            uint voltage;
            uint gain;
            uint maxGainAdjust;

            // Each successful block write moves the cursor on by one 16-register block, and the
            // first failure stops the loop with false.
            uint startAddress = toolSetupStartAddress;

            for (int i = 0; i < deviceSettings.toolSetupDeviceList.ListSize; i++)
            {
                type = 0;
                // Start from the minimum limits. Both branches below overwrite these for any entry
                // that is present.
                serialNumber = minimumSerialNumber;
                voltage = minimumVoltage;
                gain = minimumGain;
                maxGainAdjust = minimumMaxGainAdjust;


                if (deviceSettings.toolSetupDeviceList.getDeviceNode(i) != null)
                {
                    // The prefix text selects the tool type code. The "any" text gives 0xFFFF,
                    // while the "empty" text or any unlisted prefix gives 0, which clears the
                    // block.
                    if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_162)
                    {
                        type = 0x000000A2;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_163)
                    {
                        type = 0x000000A3;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_164)
                    {
                        type = 0x000000A4;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_165)
                    {
                        type = 0x000000A5;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_166)
                    {
                        type = 0x000000A6;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_170)
                    {
                        type = 0x000000AA;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceResource.deviceIDPrefix_213)
                    {
                        type = 0x000000D5;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceLanguageResource.str_Any)
                    {
                        type = 0x0000FFFF;
                    }
                    else if (deviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix == deviceLanguageResource.str_Empty)
                    {
                        type = 0x00000000;
                    }
                    else { type = 0x00000000; }
         


                    // Type 0 sends zeros for serial, voltage, gain and max gain adjust.
                    if (type == 0x00000000)
                    {
                        serialNumber = 0;                       
                        voltage = 0;
                        gain = 0;
                        maxGainAdjust = 0;
                    }
                    else
                    {
                        if (type == 0x0000FFFF)
                        {
                            // For the "any" type the serial is sent as 0xFFFFFFFF instead of a
                            // gauge's number.
                            serialNumber = 0xFFFFFFFF;
                        }
                        else
                        {
                            serialNumber = deviceSettings.toolSetupDeviceList.getDeviceNode(i).serialNumber;
                            // Otherwise the serial is clamped between minimumSerialNumber and
                            // maximumSerialNumber, and voltage, gain and max gain adjust are
                            // clamped to their own limits below.
                            if (serialNumber < minimumSerialNumber)
                            {
                                serialNumber = minimumSerialNumber;
                            }
                            else if (serialNumber > maximumSerialNumber)
                            {
                                serialNumber = maximumSerialNumber;
                            }
                        }

                        voltage = Convert.ToUInt32(deviceSettings.toolSetupDeviceList.getDeviceNode(i).nominalVoltage);
                        if (voltage > maximumVoltage)
                        {
                            voltage = maximumVoltage;
                        }
                        else if (voltage < minimumVoltage)
                        {
                            voltage = minimumVoltage;
                        }
                        // With automatic gain control disabled, the max gain adjust is sent as 0.
                        if (deviceSettings.disableAutomaticGainControl == false)
                        {
                            maxGainAdjust = deviceSettings.toolSetupDeviceList.getDeviceNode(i).maxGainAdjust;
                            if (maxGainAdjust > maximumMaxGainAdjust)
                            {
                                maxGainAdjust = maximumMaxGainAdjust;
                            }
                            else if (maxGainAdjust < minimumMaxGainAdjust)
                            {
                                maxGainAdjust = minimumMaxGainAdjust;
                            }
                        }
                        else { maxGainAdjust = 0; }
                        gain = deviceSettings.toolSetupDeviceList.getDeviceNode(i).gain;
                        if (gain > maximumGain)
                        {
                            gain = maximumGain;
                        }
                        else if (gain < minimumGain)
                        {
                            gain = minimumGain;
                        }

                    }


                    // A block that was written advances the cursor after a short pause. A failure
                    // ends the loop with false.
                    if (this._writeIndividualToolSetup(comPortNumber, startAddress, type, serialNumber, voltage, gain, maxGainAdjust, channelOpen))
                    {
                        myCommonUtils.timeOutTicks(1000);
                        startAddress += 0x0010;
                    }
                    else 
                    {
                        programOK = false; 
                        break; 
                    }
                }
            }

            return programOK;
        }
        //_readCompatabilityMode
        protected bool _readCompatibilityMode(int comPortNumber, bool channelOpen)
        {   //This method reads the device's island mode defined in the "compatabilityMode" property.

            bool operationOK = false;
            byte[] writeReadHoldingRegistersArray = null;


            writeReadHoldingRegistersArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x2003, 1, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeReadHoldingRegistersArray, "Read Compatability Mode - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // One register at 0x2003. _writeCompatibilityMode writes the same register, and
                // the text export names the values 0 to 3.
                deviceSettings.compatabilityMode = Convert.ToUInt32((globalReceiveBuffer[3] << 8) + globalReceiveBuffer[4]);
                operationOK = true;                
            }

            return operationOK;
        }

        //_writeCompatibilityMode
        protected bool _writeCompatibilityMode(int comPortNumber, uint compatabilityMode, bool channelOpen)
        {   //This method defines the communication protocol the device needs to operate with to define the semantics and syntax of commands 
            //that are understood. Default mode = 0x00.  
            //Modes:
            //------   D3XT command set = 0x00
            //------   D2XT command set = 0x01
            //------   D3X command set  = 0x02
            //------   Calibration Rack command set = 0x03 

            bool operationOK = false;
            byte[] writeMultipleHoldingRegistersArray = null;

            // The value is only written here. _writeDeviceSettings follows it with
            // _commitChangesCompatibilityManager.
            writeMultipleHoldingRegistersArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x2003, compatabilityMode, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeMultipleHoldingRegistersArray, "Write Compatability Mode, D3XT - COMMAND: Write Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;               
            }

            return operationOK;
        }

        //_unlockDeviceManager
        protected bool _unlockDeviceManager(int comPortNumber, bool channelOpen, int retries)
        {   //This method unlocks the SAU command sets, allowing the user to save information onto the device and modify warm and cold 
            //bootloader sections of non-volatile memory.

            bool operationOK = false;

            byte[] writeQueryCommandArray = null;


            // Sends a fixed sequence of four values to register 0x0003, each only after the
            // previous write was acknowledged and with a 1,000,000-tick pause between them. It
            // then reads 0x0001, and only 0x7F00 counts as unlocked. The retry count comes from
            // the caller.
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0003, 0x0BAD, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Unlock Sequence 1 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen))
            {                
                writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0003, 0xC0DE, ref modbusCommandCode, ref packetLength);
                myCommonUtils.timeOutTicks(1000000);
                if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Unlock Sequence 2 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen))
                {                    
                    writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0003, 0xDEAD, ref modbusCommandCode, ref packetLength);
                    myCommonUtils.timeOutTicks(1000000);
                    if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Unlock Sequence 3 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen))
                    {                        
                        writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0003, 0x10C5, ref modbusCommandCode, ref packetLength);
                        myCommonUtils.timeOutTicks(1000000);
                        if (this._sendData(comPortNumber, writeQueryCommandArray, "Write Unlock Sequence 4 - COMMAND: Write Holding Register", responseWaitTime, 0, retries, channelOpen))
                        {                            
                            writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0001, 0x0001, ref modbusCommandCode, ref packetLength);
                            myCommonUtils.timeOutTicks(1000000);
                            if (this._sendData(comPortNumber, writeQueryCommandArray, "Read Confirmation of Successful Unlock - COMMAND: Read Holding Register", responseWaitTime, 0, retries, channelOpen))
                            {
                                // 0xFC18 is logged as an error state and any other value as an
                                // unconfirmed unlock, and both return false.
                                if (globalReceiveBuffer[3] == 0x7F && globalReceiveBuffer[4] == 0x00)
                                {
                                    operationOK = true;
                                }                           
                                else if(globalReceiveBuffer[3] == 0xFC && globalReceiveBuffer[4] == 0x18)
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
                         
            return operationOK;
        }
        //_setDeviceManagerRead
        protected bool _setDeviceManagerRead(int comPortNumber, bool channelOpen)
        {   //This method sets the device manager mode to read.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;


            // Writes 0x0300 to the mode register 0x0001, then reads the response register 0x0002,
            // which must be 2.
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0001, 0x0300, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Device Manager Mode: Read - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0002, 0x0001, ref modbusCommandCode, ref packetLength);
                if (this._sendData(comPortNumber, writeQueryCommandArray, "Read Device Manager Response Code - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    uint response = (Convert.ToUInt32(globalReceiveBuffer[3]) << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                    if (response == 2)
                    {
                        operationOK = true;
                    }
                }                
            }

            return operationOK;
        }
        //_setDeviceManagerWrite
        protected bool _setDeviceManagerWrite(int comPortNumber, bool channelOpen)
        {   //This method sets the device manager mode to write.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;


            // Writes 0x0200 to the mode register, pauses 1,000,000 ticks, then expects response 3
            // in register 0x0002.
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0001, 0x0200, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Device Manager Mode: Write - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0002, 0x0001, ref modbusCommandCode, ref packetLength);
                myCommonUtils.timeOutTicks(1000000);
                if (this._sendData(comPortNumber, writeQueryCommandArray, "Read Device Manager Response Code - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    uint response = (Convert.ToUInt32(globalReceiveBuffer[3]) << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                    if (response == 3)
                    {
                        operationOK = true;
                    }
                }
            }

            return operationOK;
        }
        //_setToolManagerIdle
        protected bool _setToolManagerIdle(int comPortNumber, bool channelOpen)
        {   //This method sets the tool manager mode to idle.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;


            // The tool manager mode register 0x0101 is driven through its high byte: 0x0000 idle,
            // 0x0100 initialization, 0x0200 save, and 0x0900 and 0x0D00 for the two programming
            // modes.
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0000, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Tool Manager Mode: Idle - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }
                     
            return operationOK;
        }
        //_setToolManagerRead
        protected bool _setToolManagerRead(int comPortNumber, ref uint operationMode, ref short statusCode, bool channelOpen)
        {   //This method reads the tool manager mode and status code.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;
            byte[] conversionArray = new byte[2];

            operationMode = 0;
            statusCode = 0;


            // Reads the mode register 0x0101 and the status register that follows it.
            writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0101, 0x0002, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Read Tool Manager Mode - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Only the high byte of the mode is kept, so 0x0401 is reported as 0x0400 (1024).
                operationMode = Convert.ToUInt32(globalReceiveBuffer[3] << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                operationMode = operationMode & 0xFF00;
                // The status bytes reach ToInt16 low byte first on a little-endian host, so the
                // result is the register read high byte first, as a signed value. For example,
                // 0xFFFE gives -2.
                conversionArray[0] = globalReceiveBuffer[6];
                conversionArray[1] = globalReceiveBuffer[5];
                statusCode = BitConverter.ToInt16(conversionArray, 0);            
            
                setDebugText("Operation Mode: " + Convert.ToString(operationMode));
                setDebugText("Status Code: " + Convert.ToString(statusCode));

                operationOK = true;
            }

            return operationOK;
        }
        //_setToolManagerSave
        protected bool _setToolManagerSave(int comPortNumber, bool channelOpen)
        {   //This method sets the tool manager mode to save.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;


                      
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0200, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Tool Manager Mode: Save - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }
        //_setToolManagerInitialize
        protected bool _setToolManagerInitialize(int comPortNumber, bool channelOpen)
        {   //This method sets the tool manager mode to initialization.

            bool operationOK = false;

            byte[] writeQueryCommandArray = null;
            

            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0100, ref modbusCommandCode, ref packetLength);            
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Tool Manager Mode: Initialization - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }
        //_setCompatibilityManagerRead
        protected bool _setCompatibilityManagerRead(int comPortNumber, ref uint operationMode, ref short statusCode, bool channelOpen)
        {   //This method reads the compatibility manager mode and status code.

            bool operationOK = false;

            byte[] writeQueryCommandArray = null;
            byte[] conversionArray = new byte[2];

            operationMode = 0;
            statusCode = 0;


            // Uses the same layout as the tool manager read, at 0x2001, with only the high byte of
            // the mode kept.
            writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x2001, 0x0002, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Read Compatibility Manager Mode - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationMode = Convert.ToUInt32(globalReceiveBuffer[3] << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                operationMode = operationMode & 0xFF00;
                conversionArray[0] = globalReceiveBuffer[6];
                conversionArray[1] = globalReceiveBuffer[5];
                statusCode = BitConverter.ToInt16(conversionArray, 0);            
            
                setDebugText("Operation Mode: " + Convert.ToString(operationMode));
                setDebugText("Status Code: " + Convert.ToString(statusCode));

                operationOK = true;
            }

            return operationOK;
        }
        //_setCompatibilityManagerSave
        protected bool _setCompatibilityManagerSave(int comPortNumber, bool channelOpen)
        {   //This method sets the compatibility manager mode to save.

            bool operationOK = false;

            byte[] writeQueryCommandArray = null;


            // Set to Save Mode
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x2001, 0x0200, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Compatibility Manager Mode: Save - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }
        //_setCompatibilityManagerInitialization
        protected bool _setCompatibilityManagerInitialization(int comPortNumber, bool channelOpen)
        {   //This method sets the compatibility manager mode to initialization.

            bool operationOK = false;

            byte[] writeQueryCommandArray = null;


            // Set to Initialize Mode
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x2001, 0x0100, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Compatibility Manager Mode: Initialization - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }
        //_setToolManagerProgramSRO6A
        public bool _setToolManagerProgramSRO6A(int comPortNumber, bool channelOpen)
        {
            bool operationOK = false;

            byte[] writeQueryCommandArray = null;
            

            // Set to Program SRO gauge
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0900, ref modbusCommandCode, ref packetLength);            
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Tool Manager Mode: Program SRO6A - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }
                    

            return operationOK;
        }
        //_setToolManagerProgramSROGauge
        public bool _setToolManagerProgramSROGauge(int comPortNumber, bool channelOpen)
        {
            bool operationOK = false;

            byte[] writeQueryCommandArray = null;
            
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0101, 0x0D00, ref modbusCommandCode, ref packetLength);                        
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Tool Manager Mode: Program SRO Gauge - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }


        //HELPER METHODS FOR PUBLIC METHODS                                 
        //_programSRO6AToolManager
        protected bool _programSRO6AToolManager(int comPortNumber, bool channelOpen)
        {   //This method programs the tool manager to perform an SRO6A calibration event.
            //The packets sent and read are hard coded to get estimated parameters.

            //Local object declarations
            bool operationOK = false;
            bool _operationOK = false;
            uint response = 0;
            short statusCode = 0;
            // There are thirteen steps: one for entering the mode and one per poll, so if all 12
            // polls run the bar reaches 100 percent.
            float scale = 13;
            float progress = 0;

            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }

            //Check progress
            if (operationOK == true)
            {
                updateToolStrip(deviceLanguageResource.str_ProgrammingGauge, 0, 0);
                if (_setToolManagerProgramSRO6A(comPortNumber, true))
                {
                    progress++;
                    updateToolStrip(deviceLanguageResource.str_ProgrammingGauge, 0, Convert.ToInt16((progress / scale) * 100));


                    // Polls up to 12 times, 2 seconds apart (about 24 seconds), until the masked
                    // mode reads 0 and the status is not negative.
                    for (int testCount = 0; testCount < 12; testCount++)
                    {
                        progress++;
                        updateToolStrip(deviceLanguageResource.str_ProgrammingGauge, 0, Convert.ToInt16((progress / scale) * 100));

                        myCommonUtils.timeOutSeconds(2);
                        setDebugText("");
                        setDebugText("Read Attempt: " + Convert.ToString(testCount + 1));

                        if (_setToolManagerRead(comPortNumber, ref response, ref statusCode, true))
                        {
                            _operationOK = (response == 0x00 && statusCode >= 0) ? true : false;
                            if (_operationOK) { break; }
                        }
                    }

                    // On success the tool manager is returned to initialization mode, and that
                    // call's result is returned. After 12 failed polls false is returned without
                    // that step.
                    _operationOK = (_operationOK == true) ? _setToolManagerInitialize(comPortNumber, true) : false;
                }

                if (channelOpen == false) { closeComPort(); }
            }
            return _operationOK;
        }
        //_programSROGaugeToolManager
        protected bool _programSROGaugeToolManager(int comPortNumber, bool channelOpen)
        {   //This method programs the tool manager to perform an SRO calibration event.
            //The packets sent and read are hard coded to get estimated parameters.

            //Local object declarations
            bool operationOK = false;
            bool _operationOK = false;
            uint response = 0;
            short statusCode = 0;
            float scale = 13;
            float progress = 0;


            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }

            //Check progress
            if (operationOK == true)
            {
                updateToolStrip(deviceLanguageResource.str_ProgrammingGauge, 0, 0);
                // Follows the same flow as _programSRO6AToolManager, but starts the SRO gauge mode
                // 0x0D00.
                if (_setToolManagerProgramSROGauge(comPortNumber, true))
                {
                    progress++;
                    updateToolStrip(deviceLanguageResource.str_ProgrammingGauge, 0, Convert.ToInt16((progress / scale) * 100));

                    for (int testCount = 0; testCount < 12; testCount++)
                    {
                        progress++;
                        updateToolStrip(deviceLanguageResource.str_ProgrammingGauge, 0, Convert.ToInt16((progress / scale) * 100));
                        myCommonUtils.timeOutSeconds(2);
                        setDebugText("");
                        setDebugText("Read Attempt: " + Convert.ToString(testCount + 1));

                        if (_setToolManagerRead(comPortNumber, ref response, ref statusCode, true))
                        {
                            _operationOK = (response == 0x00 && statusCode >= 0) ? true : false;
                            if (_operationOK) { break; }
                        }
                    }
                    _operationOK = (_operationOK == true) ? _setToolManagerInitialize(comPortNumber, true) : false;
                }

                if (channelOpen == false) { closeComPort(); }
            }
            return _operationOK;
        }
        //_commitChangesCommunicationManager
        protected bool _commitChangesCommunicationManager(int comPortNumber, bool channelOpen)
        {
            //Local object declarations
            bool operationOK = false;
            bool _operationOK = false;
            byte[] writeQueryCommandArray = null;
            uint response = 0;
            short statusCode = 0;
            byte[] reformatArray = new byte[2];


            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }

            if (operationOK == true)
            {
                // Set to Save Mode
                writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0301, 0x0200, ref modbusCommandCode, ref packetLength);
                // Puts register 0x0301 in save mode (0x0200), then initialization mode (0x0100).
                // The initialization write gets no retries.
                if (this._sendData(comPortNumber, writeQueryCommandArray, "Communications Manager Mode: Save - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                {
                    //Set to initialize mode
                    writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0301, 0x0100, ref modbusCommandCode, ref packetLength);
                    if (this._sendData(comPortNumber, writeQueryCommandArray, "Communications Manager Mode: Initialization - COMMAND: Write Holding Register", responseWaitTime, 0, 0, true))
                    {
                        // After a 1-second pause the mode is polled up to 8 times, 1 second apart,
                        // until its high byte reads 0x04.
                        myCommonUtils.timeOutSeconds(1);                       
                        writeQueryCommandArray = myModbusCommand.readHoldingRegister(modbusAddress, 0x0301, 0x0002, ref modbusCommandCode, ref packetLength);
                        for (int i = 0; i < 0x08; i++)
                        {
                            myCommonUtils.timeOutSeconds(1);
                            if (this._sendData(comPortNumber, writeQueryCommandArray, "Communications Tool Manager Mode - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                response = Convert.ToUInt32(globalReceiveBuffer[3] << 8) + Convert.ToUInt32(globalReceiveBuffer[4]);
                                response = response & 0xFF00;
                                reformatArray[0] = globalReceiveBuffer[5];
                                reformatArray[1] = globalReceiveBuffer[6];
                                statusCode = BitConverter.ToInt16(reformatArray, 0);
                                _operationOK = (response == 0x400) ? true : false;
                            }
                            if (_operationOK == true) { break; }
                        }
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }
            return _operationOK;
        }
        //_commitChangesToolManager
        protected bool _commitChangesToolManager(int comPortNumber, bool channelOpen)
        {   //This method commits the changes to the tool manager to be saved.

            bool operationOK = false;
            bool _operationOK = false;

            uint response = 0;
            short statusCode = 0;


            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }

            if (operationOK == true)
            {
                // Uses the same save, initialize and poll pattern on the tool manager: up to 8
                // reads, 1 second apart, until _setToolManagerRead reports 0x0400.
                if (_setToolManagerSave(comPortNumber, true))
                {
                    if (_setToolManagerInitialize(comPortNumber, true))
                    {
                        for (int testCount = 0; testCount < 8; testCount++)
                        {
                            myCommonUtils.timeOutSeconds(1);
                            setDebugText("");
                            setDebugText("Read Attempt: " + Convert.ToString(testCount + 1));

                            if (_setToolManagerRead(comPortNumber, ref response, ref statusCode, true))
                            {
                                _operationOK = (response == 0x400) ? true : false;
                                if (_operationOK)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }

            return _operationOK;
        }
        //_commitChangesCompatibilityManager
        protected bool _commitChangesCompatibilityManager(int comPortNumber, bool channelOpen)
        {   //This method commits the changes to the compatibility manager to be saved.

            bool operationOK = false;
            bool _operationOK = false;

            uint response = 0;
            short statusCode = 0;


            if (channelOpen == true) { operationOK = true; }
            else { operationOK = openComPort(comPortNumber, false); }


            if (operationOK == true)
            {

                // Uses the same save, initialize and poll pattern on the compatibility manager at
                // 0x2001.
                if (_setCompatibilityManagerSave(comPortNumber, true))
                {
                    if (_setCompatibilityManagerInitialization(comPortNumber, true))
                    {
                        for (int testCount = 0; testCount < 8; testCount++)
                        {
                            myCommonUtils.timeOutSeconds(1);
                            setDebugText("");
                            setDebugText("Read Attempt: " + Convert.ToString(testCount + 1));

                            if (_setCompatibilityManagerRead(comPortNumber, ref response, ref statusCode, true))
                            {
                                _operationOK = (response == 0x400) ? true : false;
                                if (_operationOK)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                if (channelOpen == false) { closeComPort(); }
            }
            return _operationOK;
        }


        //_setCalibrationManagerSave
        protected bool _setCalibrationManagerSave(int comPortNumber, bool channelOpen)
        {   //This method sets the calibration manager mode to save.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;

            // The calibration manager mode register is 0x0401. 0x0200 selects save mode here, and
            // 0x0300 in _setCalibrationManagerLoad selects load mode.
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0401, 0x0200, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Calibration Manager Mode: Save - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }
        //_setCalibrationManagerLoad
        protected bool _setCalibrationManagerLoad(int comPortNumber, bool channelOpen)
        {   //This method sets the calibration manager mode to load.

            bool operationOK = false;
            byte[] writeQueryCommandArray = null;

            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0401, 0x0300, ref modbusCommandCode, ref packetLength);
            if (this._sendData(comPortNumber, writeQueryCommandArray, "Calibration Manager Mode: Load - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                operationOK = true;
            }

            return operationOK;
        }

        //FLASH METHODS
        protected bool _setDeviceManagerInitiateBootload(int comPortNumber, bool channelOpen)
        {   //This method sets the device manager mode to initiate a bootload, allowing the user to update firmware.

            bool operationOK = false;

            byte[] writeQueryCommandArray = null;            

           
            // Writes 0x0900 to the device manager mode register with no retries, and returns true
            // whatever _sendData reports.
            writeQueryCommandArray = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 0x0001, 0x0900, ref modbusCommandCode, ref packetLength);
            _sendData(comPortNumber, writeQueryCommandArray, "Device Manager Mode: Initiate Bootload - COMMAND: Write Holding Register", responseWaitTime, 0, 0, channelOpen);
            operationOK = true;
                 
            return operationOK;
        }

        //Export Settings
        //_exportSettings_XML
        public override void exportSettingsToFile_XML(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
        {   //This method generates an xml file with the settings stored from the SAU after calling readDeviceSettings().                        

            string pressureUnits = "";
            string temperatureUnits = "";


            // The using block disposes the writer, which closes the file even if a write throws.
            using (XmlWriter writer = XmlWriter.Create(fileName))
            {

                writer.WriteStartDocument();

                // The header comments and device information come from this instance's fields.
                // Everything else comes from exportDeviceSettings.
                writer.WriteComment("Software Version: " + softwareVersion);
                writer.WriteComment("Device: " + deviceName);
                writer.WriteComment("Device ID: " + deviceID);
                writer.WriteComment("Model: " + modelNumber_string);
                writer.WriteComment("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));

                writer.WriteStartElement("Main");



                writer.WriteComment("File Version");
                writer.WriteStartElement("FileVersion");
                writer.WriteElementString(xml_version, "1");
                writer.WriteEndElement();


                writer.WriteComment("Device Infomration");
                writer.WriteStartElement("DeviceInfomration");
                writer.WriteElementString(xmlSettings_deviceName, deviceName);
                writer.WriteElementString(xmlSettings_deviceID, Convert.ToString(deviceID));
                writer.WriteElementString(xmlSettings_modelNumber, modelNumber_string);
                writer.WriteElementString(xmlSettings_firmwareDate, firmwareDate.ToString(deviceResource.standardShortDateFormat));
                writer.WriteElementString(xmlSettings_SerialNumber, Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
                writer.WriteElementString(xmlSettings_modbusAddress, Convert.ToString(exportDeviceSettings.newModbusAddress));
                writer.WriteEndElement();


                // Units are chosen in the order bar, then kPa, then psi. If no flag is set, the
                // element is written empty.
                if (exportDeviceSettings.unitsPressure_Bar == true)
                {
                    pressureUnits = deviceLanguageResource.str_Bar;
                }
                else if (exportDeviceSettings.unitsPressure_kPa == true)
                {
                    pressureUnits = deviceLanguageResource.str_kPa;
                }
                else if (exportDeviceSettings.unitsPressure_PSI == true)
                {
                    pressureUnits = deviceLanguageResource.str_psi;
                }
                if (exportDeviceSettings.unitsTemperature_Celsius == true)
                {
                    temperatureUnits = deviceLanguageResource.str_CelsiusAbbr;
                }
                else if (exportDeviceSettings.unitsTemperature_Fahrenheit == true)
                {
                    temperatureUnits = deviceLanguageResource.str_FahrenheitAbbr;
                }
                else if (exportDeviceSettings.unitsTemperature_Kelvin == true)
                {
                    temperatureUnits = deviceLanguageResource.str_KelvinAbbr;
                }
                writer.WriteComment("Units Of Measure");
                writer.WriteStartElement("UnitsOfMeasure");
                writer.WriteElementString(xmlSettings_pressureUnits, pressureUnits);
                writer.WriteElementString(xmlSettings_temperatureUnits, temperatureUnits);
                writer.WriteEndElement();

                writer.WriteComment("General Settings");
                writer.WriteStartElement("GeneralSettings");
                writer.WriteElementString(xmlSettings_disableAutomaticGainControl, Convert.ToString(exportDeviceSettings.disableAutomaticGainControl));
                writer.WriteElementString(xmlSettings_USBWriteLock, Convert.ToString(exportDeviceSettings.USBWriteLock));
                writer.WriteElementString(xmlSettings_RS232WriteLock, Convert.ToString(exportDeviceSettings.RS232WriteLock));
                writer.WriteElementString(xmlSettings_silenceTimeout, Convert.ToString(exportDeviceSettings.silenceTimeout));
                writer.WriteElementString(xmlSettings_compatabilityMode, Convert.ToString(exportDeviceSettings.compatabilityMode));
                writer.WriteElementString(xmlSettings_serialModeSelect, Convert.ToString(exportDeviceSettings.serialModeSelect));
                writer.WriteElementString(xmlSettings_serialBaudRate, Convert.ToString(exportDeviceSettings.serialBaudRate));
                writer.WriteEndElement();

                writer.WriteComment("Data Filters");
                writer.WriteStartElement("DataFilters");
                writer.WriteElementString(xmlSettings_enableGaugeSerialNumberFilter, Convert.ToString(exportDeviceSettings.enableGaugeSerialNumberFilter));
                writer.WriteEndElement();

                writer.WriteComment("Sensors");
                writer.WriteStartElement("Sensors");
                // toolSetup is nested inside Sensors, which is inside Main. The three
                // WriteEndElement calls below close them in that order.
                writer.WriteStartElement(xmlSettings_toolSetup);
                for(int index = 0; index < exportDeviceSettings.toolSetupDeviceList.ListSize ; index++)
                {   
                    // Null entries are skipped, but the index attribute is the 1-based list
                    // position, so a skipped entry leaves a gap in the numbering.
                    if(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(index) != null)
                    {
                        writer.WriteStartElement(xmlSettings_gauge);
                        writer.WriteAttributeString(xmlSettings_maxGainAdjust, Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(index).maxGainAdjust));
                        writer.WriteAttributeString(xmlSettings_gain, Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(index).gain));
                        // nominalVoltage is formatted with englishCanadaCultureInfo, so the number
                        // format does not follow the user's culture.
                        writer.WriteAttributeString(xmlSettings_nominalVoltage, Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(index).nominalVoltage, englishCanadaCultureInfo));
                        writer.WriteAttributeString(xmlSettings_SerialNumber, Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(index).serialNumber));
                        writer.WriteAttributeString(xmlSettings_prefix, exportDeviceSettings.toolSetupDeviceList.getDeviceNode(index).Prefix);
                        writer.WriteAttributeString(xmlSettings_index, Convert.ToString(index + 1));
                        writer.WriteEndElement();
                    }
                }


                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();


                writer.WriteEndDocument();
            }
        }
        //_exportSettings_ASCII
        public override void exportSettingsToFile_ASCII(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
        {   //This method generates a txt file with the settings stored from the SAU after calling readDeviceSettings().

            string pressureUnits = "";
            string temperatureUnits = "";
            string compatibilityString = "";
            string serialModeString = "";


            // StreamWriter creates or overwrites the file, and the using block closes it.
            using (System.IO.StreamWriter exportedSettingsFile = new System.IO.StreamWriter(fileName))
            {
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
                exportedSettingsFile.WriteLine();


                // productName and generationName were set by the constructor.
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_Device + ": " + productName + " (" + generationName + ")");
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_DeviceID + ": " + deviceID);
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_Model + ": " + modelNumber_string);
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_ModbusAddress + ": " + Convert.ToString(exportDeviceSettings.newModbusAddress));
                exportedSettingsFile.WriteLine();

                
                if (exportDeviceSettings.unitsPressure_Bar == true)
                {
                    pressureUnits = deviceLanguageResource.str_Bar;
                }
                else if (exportDeviceSettings.unitsPressure_kPa == true)
                {
                    pressureUnits = deviceLanguageResource.str_kPa;
                }
                else if (exportDeviceSettings.unitsPressure_PSI == true)
                {
                    pressureUnits = deviceLanguageResource.str_psi;
                }
                if (exportDeviceSettings.unitsTemperature_Celsius == true)
                {
                    temperatureUnits = deviceLanguageResource.str_Celsius;
                }
                else if (exportDeviceSettings.unitsTemperature_Fahrenheit == true)
                {
                    temperatureUnits = deviceLanguageResource.str_Fahrenheit;
                }
                else if (exportDeviceSettings.unitsTemperature_Kelvin == true)
                {
                    temperatureUnits = deviceLanguageResource.str_Kelvin;
                }
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_UnitsOfMeasure);
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_Pressure + ": " + pressureUnits);
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_Temperature + ": " + temperatureUnits);
                exportedSettingsFile.WriteLine();


                // The stored flag disables automatic gain control, so its On and Off texts are
                // passed the other way round from the lock lines.
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_AutomaticGainControl + ": " + myCommonUtils.booleanString(exportDeviceSettings.disableAutomaticGainControl, deviceLanguageResource.str_Off, deviceLanguageResource.str_On));
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_USBWriteLock + ": " + myCommonUtils.booleanString(exportDeviceSettings.USBWriteLock, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_RS232WriteLock + ": " + myCommonUtils.booleanString(exportDeviceSettings.RS232WriteLock, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_SilenceTimeout + ": " + Convert.ToString(exportDeviceSettings.silenceTimeout));

                // Compatibility codes 0 to 3 get names, and any other code is printed as D3XT.
                // Serial mode 1 is RS-485, and any other value is printed as RS-232.
                switch (exportDeviceSettings.compatabilityMode)
                {
                    case 0x00:
                        compatibilityString = "D3XT";
                        break;
                    case 0x01:
                        compatibilityString = "D2XT";
                        break;
                    case 0x02:
                        compatibilityString = "D3X";
                        break;
                    case 0x03:
                        compatibilityString = "Calibration Rack";
                        break;
                    default:
                        compatibilityString = "D3XT";
                        break;
                }
                switch (exportDeviceSettings.serialModeSelect)
                {
                    case 0x00:
                        serialModeString = "RS-232";
                        break;
                    case 0x01:
                        serialModeString = "RS-485";
                        break;
                    default:
                        serialModeString = "RS-232";
                        break;
                }
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_CompatabilityMode + ": " + compatibilityString);
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_SerialMode + ": " + serialModeString);
                exportedSettingsFile.WriteLine(deviceLanguageResource.str_SerialBaudRate + ": " + Convert.ToString(exportDeviceSettings.serialBaudRate) + " " + deviceLanguageResource.str_BaudRateAbbr);
                exportedSettingsFile.WriteLine();


                exportedSettingsFile.WriteLine(deviceLanguageResource.str_SerialNumberFilter + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableGaugeSerialNumberFilter, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                // Lists the configured setup entries by list position first. Every gauge in
                // mainDeviceList is listed afterwards with its identity.
                for (int i = 0; i < exportDeviceSettings.toolSetupDeviceList.ListSize; i++)
                {
                    if (exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i) != null)
                    {
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_Gauge + Convert.ToString(i + 1));
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_Prefix + ": " + exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix);
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).serialNumber));
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_MaxGainAdjust + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).maxGainAdjust));
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_Gain + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).gain));
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_NominalVoltage + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).nominalVoltage, englishCanadaCultureInfo) + deviceLanguageResource.str_VoltsAbbr);
                        exportedSettingsFile.WriteLine();

                    }
                }

                for (int i = 0; i < mainDeviceList.ListSize; i++)
                {
                    // Detected gauges are listed by GaugeIndex, which can differ from their list
                    // position when slots were empty during detection.
                    exportedSettingsFile.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(mainDeviceList.getDeviceNode(i).GaugeIndex));
                    exportedSettingsFile.WriteLine(deviceLanguageResource.str_ToolType + ": " + mainDeviceList.getDeviceNode(i).ToolType);
                    exportedSettingsFile.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + mainDeviceList.getDeviceNode(i).Prefix + myCommonUtils.padString(Convert.ToString(mainDeviceList.getDeviceNode(i).serialNumber), '0', 5));                    
                    exportedSettingsFile.WriteLine(deviceLanguageResource.str_Name + ": " + mainDeviceList.getDeviceNode(i).symbolicName.Trim());                   
                    exportedSettingsFile.WriteLine(deviceLanguageResource.str_BoardType + ": " + mainDeviceList.getDeviceNode(i).BoardType);
                    exportedSettingsFile.WriteLine(deviceLanguageResource.str_DeviceID + ": " + mainDeviceList.getDeviceNode(i).DeviceID);
                    // A firmware date code below 1 prints an empty date instead of the base date.
                    if (mainDeviceList.getDeviceNode(i).FirmwareDateEncoding < 1) 
                    { 
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": ");
                    }
                    else 
                    { 
                        exportedSettingsFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + mainDeviceList.getDeviceNode(i).FirmwareDate.ToString(deviceResource.standardShortDateFormat));
                    }
                    exportedSettingsFile.WriteLine();
                }


            }
        }

    }
