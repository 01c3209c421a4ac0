/*
 * Drives one model of Modbus-connected surface unit over a serial port. It identifies the unit,
 * finds its onboard, external and sprite gauges, reads and writes its coils and holding registers,
 * and exports the settings held in memory as XML or plain text. Most operations share a pattern:
 * when channelOpen is false the method opens the port, runs its commands and closes the port
 * again, while nested calls pass true so one port session covers a whole sequence. Each command is
 * built by myModbusCommand and sent through _sendData with the shared wait time and retry count,
 * and its reply is parsed out of globalReceiveBuffer right after the send. _getDeviceInformation
 * stores the gauge counts and the connected-device flag value that _detectGauges and
 * _getConnectedDevices later work from.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using System.Collections.Generic;

namespace Talrafen.Device_Classes
{
    /// <summary>
    /// Represents a D3X / D3X Plus
    /// functionality is the same as the Talrafen D3X Gen 1
    /// </summary>
    public class D3X_SAU_Gen2 : D3X_SAU_Gen1
    {
        /// <summary>
        /// constructor for tester
        /// </summary>
        public D3X_SAU_Gen2
            (
                Action<string> setTextCallBack,
                Action<string, int> showMessageCallBack,
                Func<string, int, bool> messageBoxShow_PromptResponseCallBack,
                Action<string, int, int> updateToolStripCallBack,
                Action endDataLoggingCallBack,
                int maxMessageRetries,
                double responseWaitTime,
                int communicationBaudRate,
                uint deviceID,
                uint modelNumber,
                uint modbusAddress
            )
            : base
            (
                setTextCallBack,
                showMessageCallBack,
                messageBoxShow_PromptResponseCallBack,
                updateToolStripCallBack,
                endDataLoggingCallBack,
                maxMessageRetries,
                responseWaitTime,
                communicationBaudRate,
                deviceID,
                modelNumber,
                modbusAddress
            )
        {
            // Stores the identity values on the instance. The model switch below reads
            // modelNumber_int, so it has to be assigned before that switch.
            this.deviceID = deviceID;
            this.modelNumber_int = modelNumber;
            this.modbusAddress = modbusAddress;
            // newModbusAddress starts equal to the current address. _writeDeviceSettings therefore
            // skips _writeModbusAddress until the settings object is given a different address.
            this.deviceSettings.newModbusAddress = modbusAddress;

            // The prefix is put in front of the zero-padded serial number in
            // _getDeviceInformation. deviceName appears in the debug output and in the XML export
            // header.
            this.prefix = deviceResource.deviceIDPrefix_192;
            this.deviceName = deviceResource.deviceIDName_192;

            // Only model numbers 71 and 72 get a product name, and both share the same generation
            // text. Any other number gets the unknown-device text and an empty generation string,
            // so the ASCII export prints the name followed by an empty pair of brackets.
            switch (modelNumber_int)
            {
                case 71:
                productName = "D3X";
                generationName = "2nd Generation";
                break;
                case 72:
                productName = "D3X PLUS";
                generationName = "2nd Generation";
                break;
                default:
                productName = deviceLanguageResource.str_UnknownDeviceID;
                generationName = "";
                break;
            }

            // Two baud rates are offered for this model, 9600 and 115200. The rate used by this
            // instance is the communicationBaudRate argument stored just below.
            minimumSamplingRate = 2;
            communicationBaudRates = new int[2] { 9600, 115200 };

            // assign in to module variables
            this.maxMessageRetries = maxMessageRetries;
            // Every _sendData call in this class is passed responseWaitTime and maxMessageRetries.
            // These two values therefore set the wait and retry budget for each Modbus exchange.
            this.responseWaitTime = responseWaitTime;
            this.communicationBaudRate = communicationBaudRate;

            // Label used for the slave devices. The sprite pass in _detectGauges handles at most
            // two of them, driven by the connected-device flags.
            slaveDeviceName = deviceLanguageResource.str_Sprite;

            //
            // D3X / D3X Plus
            //

            slaveDeviceToggle_UI = true;
            // Feature switches for this model. Piezo/quartz selection, time division multiplexing
            // and generic slave support are off; every other flag in this block is on.
            externalTelemetryDeviceToggle_UI = true;
            piezoQuartzSelection_UI = false;
            multipleGain_UI = true;

            password_UI = true;
            rawFilterValues_UI = true;
            substituteValues_UI = true;
            peripheralDeviceSpeed_UI = true;

            logVoltage_UI = true;
            serialNumberFiltering_UI = true;
            lockScada_UI = true;

            timeDivisionMultiplex_UI = false;
            genericSlave_UI = false;

            // Two 4-20 mA modules. This matches the module 1 and module 2 branches in the toggle,
            // span, export and connected-device code.
            numberOfMeasurements_fourToTwenty = 2;

            // Only pressure and temperature measurements are enabled. These are the two quantities
            // whose units the coil code reads and writes.
            measurements_Pressure = true;
            measurements_Temperature = true;
            measurements_Acceleration = false;
            measurements_Flow = false;
            measurements_Tension = false;
        }

        /// <summary>
        /// Writes fourteen coils one command at a time, in the order 0 to 7, 9 to 12, then 14 and
        /// 15; coils 8 and 13 are not touched. Each write is sent only after the previous one was
        /// acknowledged. A failure part way leaves the earlier coils changed on the device and the
        /// later ones as they were, and the method returns false. coilsWritten turns true only
        /// after coil 15 is acknowledged.
        /// </summary>
        protected override bool _writeCoils(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool result = false;
            bool coilsWritten = false;

            byte[] txCommandBuffer = null;

            // With channelOpen true the caller already holds the port, and this method neither
            // opens nor closes it. Otherwise the port is opened here and closed before returning,
            // whether or not the coil writes succeed.
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                //
                // coil 0: REC - record
                //
                if (deviceSettings.recordOn)
                {
                    // Coil 0 simply mirrors recordOn. The if/else gives the same result as passing
                    // the flag directly, which is what the later coils do.
                    txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 0, true, ref this.modbusCommandCode, ref this.packetLength);
                }
                else
                {
                    txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 0, false, ref this.modbusCommandCode, ref this.packetLength);
                }

                if (this._sendData(comPortNumber, txCommandBuffer, "Set Record Enable - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                {

                    // coil 1: P - pressure units
                    //
                    if (deviceSettings.unitsPressure_kPa)
                    {
                        // Coil 1 carries the kPa choice. On the read side it is string position 6,
                        // and it is consulted only when the bar coil says the unit is not bar.
                        txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 1, true, ref this.modbusCommandCode, ref this.packetLength);
                    }
                    else
                    {
                        txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 1, false, ref this.modbusCommandCode, ref this.packetLength);
                    }

                    if (this._sendData(comPortNumber, txCommandBuffer, "Set Pressure Units (PSI or kPa) - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                    {

                        // coil 2: T - temperature units
                        //
                        if (deviceSettings.unitsTemperature_Fahrenheit)
                        {
                            // Coil 2 is true only for Fahrenheit. Celsius and Kelvin both write
                            // false, and a read-back maps false to Celsius.
                            txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 2, true, ref this.modbusCommandCode, ref this.packetLength);
                        }
                        else
                        {
                            txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 2, false, ref this.modbusCommandCode, ref this.packetLength);
                        }

                        if (this._sendData(comPortNumber, txCommandBuffer, "Set Temperature Units - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                        {
                            // coil 3: Pressure Units Bar / PSI
                            if (deviceSettings.unitsPressure_Bar)
                            {
                                // Coil 3 is inverted: a bar setting writes false and any other
                                // pressure unit writes true. _readDeviceSettings matches this by
                                // treating a 0 at string position 4 as bar. Example: settings with
                                // both bar and kPa set write coil 1 true and coil 3 false, and the
                                // read-back then reports bar only.
                                txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 3, false, ref this.modbusCommandCode, ref this.packetLength);
                            }
                            else
                            {
                                txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 3, true, ref this.modbusCommandCode, ref this.packetLength);
                            }

                            if (this._sendData(comPortNumber, txCommandBuffer, "Set Pressure Units (bar) - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                            {
                                // setSIUnits runs only after all three unit coils were
                                // acknowledged. It receives the same settings object the coil
                                // values came from.
                                setSIUnits(deviceSettings);

                                //
                                // coil 4: display display value
                                //
                                txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 4, deviceSettings.displayToggle, ref this.modbusCommandCode, ref this.packetLength);
                                // From coil 4 onward each settings flag is passed straight through
                                // as the coil value. Each later step repeats the same
                                // send-then-nest pattern.
                                if (this._sendData(comPortNumber, txCommandBuffer, "Display Toggle - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                {
                                    //
                                    // coil 5: enable raw count filter
                                    //
                                    txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 5, deviceSettings.enableRawFilter, ref this.modbusCommandCode, ref this.packetLength);
                                    // Coil 5 enables the raw count filter. The filter limits
                                    // themselves are written separately by _writeRawCountFilters
                                    // during _writeDeviceSettings.
                                    if (this._sendData(comPortNumber, txCommandBuffer, "Enable Raw Filter - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                    {
                                        //
                                        // coil 6: log raw values
                                        //
                                        txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 6, deviceSettings.logRawCounts, ref this.modbusCommandCode, ref this.packetLength);
                                        if (this._sendData(comPortNumber, txCommandBuffer, "Log Raw Counts - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                        {
                                            //
                                            // coil 7: log system volts
                                            //
                                            txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 7, deviceSettings.logSystemVolts, ref this.modbusCommandCode, ref this.packetLength);
                                            if (this._sendData(comPortNumber, txCommandBuffer, "Log System Volts - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                            {
                                                //
                                                // coil 9: toggle password on/off
                                                //
                                                txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 9, deviceSettings.enablePassword, ref this.modbusCommandCode, ref this.packetLength);
                                                // Coil 8 is skipped in this sequence. _detectModules
                                                // is the method that writes coil 8, using it for its
                                                // "Detect New Modules" command, so applying settings
                                                // never sends that command.
                                                if (this._sendData(comPortNumber, txCommandBuffer, "Password On / Off - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                                {
                                                    //
                                                    // coil 10: data substitute
                                                    //
                                                    txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 10, deviceSettings.enableDataSubstitute, ref this.modbusCommandCode, ref this.packetLength);
                                                    if (this._sendData(comPortNumber, txCommandBuffer, "Data Substitute - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                                    {
                                                        //
                                                        // Coil 11: gauge serial number filter
                                                        //
                                                        txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 11, deviceSettings.enableGaugeSerialNumberFilter, ref this.modbusCommandCode, ref this.packetLength);
                                                        if (this._sendData(comPortNumber, txCommandBuffer, "Gauge Serial Number Filter - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                                        {
                                                            //
                                                            // Coil 12: implied decimal
                                                            //
                                                            txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 12, deviceSettings.impliedDecimal, ref this.modbusCommandCode, ref this.packetLength);
                                                            if (this._sendData(comPortNumber, txCommandBuffer, "Implied Decimal Enable - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                                            {
                                                                //
                                                                // Coil 14: lock SCADA
                                                                //
                                                                txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 14, deviceSettings.enableScadaLock, ref this.modbusCommandCode, ref this.packetLength);
                                                                // Coil 13 is neither written here nor decoded in
                                                                // _readDeviceSettings. Its string position, 10, is
                                                                // left unread there.
                                                                if (this._sendData(comPortNumber, txCommandBuffer, "Lock SCADA - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                                                {
                                                                    //
                                                                    // Coil 15: display raw value
                                                                    //
                                                                    txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 15, deviceSettings.displayRaw, ref this.modbusCommandCode, ref this.packetLength);
                                                                    if (this._sendData(comPortNumber, txCommandBuffer, "Display Raw - COMMAND: Write Coil", this.responseWaitTime, 0, this.maxMessageRetries, true))
                                                                    {
                                                                        // This is the only place the result becomes true, so
                                                                        // any earlier failed acknowledgement yields false.
                                                                        coilsWritten = true;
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

                // Closes the port opened above on both the success and the failure path. A
                // caller-owned port is left open.
                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }
            return coilsWritten;
        }

        /// <summary>
        /// Turns a connected-device flag value into five settings flags by reading characters of
        /// its 16-character binary string. Positions 15, 14, 13, 12 and 11 map to external
        /// telemetry, slave 1, slave 2, 4-20 mA module 1 and module 2; the other positions are
        /// ignored. _getConnectedDevices does the reverse on the same positions, so the two must
        /// change together. Example: characters "10110" at positions 11 to 15 turn on module 2,
        /// slave 2 and slave 1, and turn off module 1 and external telemetry.
        /// </summary>
        protected override void _setConnectedDevices(int connectFlag1, int connectFlag2)
        {
            // connectedDeviceFlag1Value is unsigned 16 bit int, convert to binary string, pad with leading 0s so length is 16
            string binary1 = myCommonUtils.padString(myTypeConversion.intToBinary(connectFlag1), '0', 16);
                   
            // bit 15: 1: external telemetry connected, 0: external telemetry not connected 
            if (binary1[15] == '1')
            {
                this.deviceSettings.externalTelemetry1 = true;
            }
            else
            {
                this.deviceSettings.externalTelemetry1 = false;
            }

            // Position 14 is slave 1. _detectGauges checks this same position first when numbering
            // sprites, so this device becomes sprite 1.
            if (binary1[14] == '1')
            {
                this.deviceSettings.slave1 = true;
            }
            else
            {
                this.deviceSettings.slave1 = false;
            }

            if (binary1[13] == '1')
            {
                this.deviceSettings.slave2 = true;
            }
            else
            {
                this.deviceSettings.slave2 = false;
            }

            // The module flags set here decide whether _read4to20ToggleValues, _write4To20Span and
            // the toggle writes in _writeDeviceSettings touch each module's registers at all.
            if (binary1[12] == '1')
            {
                this.deviceSettings.fourToTwentyModule1 = true;
            }
            else
            {
                this.deviceSettings.fourToTwentyModule1 = false;
            }

            if (binary1[11] == '1')
            {
                this.deviceSettings.fourToTwentyModule2 = true;
            }
            else
            {
                this.deviceSettings.fourToTwentyModule2 = false;
            } 
        }

        /// <summary>
        /// Rebuilds the flag values from a settings object. It starts from the binary string of the
        /// stored connectedDeviceFlag1Value and overwrites only positions 11 to 15, so the other
        /// eleven positions keep whatever the device last reported. connectFlag2 comes back as the
        /// stored connectedDeviceFlag2Value passed through the same string conversion with no
        /// positions edited.
        /// </summary>
        protected override void _getConnectedDevices(SAUSettings deviceSettings, ref int connectFlag1, ref int connectFlag2)
        {
            // connectedDeviceFlag1Value is unsigned 16 bit int, convert to binary string, pad with leading 0s so length is 16
            System.Text.StringBuilder binary1 = new System.Text.StringBuilder(myCommonUtils.padString(myTypeConversion.intToBinary(this.connectedDeviceFlag1Value), '0', 16));
            // _getDeviceInformation sets connectedDeviceFlag2Value to 0. This second string
            // therefore holds no settings-derived characters.
            System.Text.StringBuilder binary2 = new System.Text.StringBuilder(myCommonUtils.padString(myTypeConversion.intToBinary(this.connectedDeviceFlag2Value), '0', 16));

             // bit 15: 1: external telemetry connected, 0: external telemetry not connected 
            if (deviceSettings.externalTelemetry1)
            {
                // StringBuilder allows single characters to be replaced in place. Each branch
                // writes either '1' or '0', so the character read from the stored value never
                // survives at these five positions.
                binary1[15] = '1';
            }
            else
            {
                binary1[15] = '0';          
            }

            // bit 14: 1: Sprite 1 connected, 0: Sprite 1 not connected 
            if (deviceSettings.slave1)
            {
                binary1[14] = '1';
            }
            else
            {
                binary1[14] = '0';
            }

            // bit 13: 1: Sprite 2 connected, 0: Sprite 2 not connected 
            if (deviceSettings.slave2)
            {
                binary1[13] = '1';
            }
            else
            {
                binary1[13] = '0';
            }

            // bit 12: 1: 4-20 mA module 1 connected, 0: module 1 not connected 
            if (deviceSettings.fourToTwentyModule1)
            {
                binary1[12] = '1';
            }
            else
            {
                binary1[12] = '0';
            }

            // bit 11: 1: 4-20 mA module 2 connected, 0: module 2 not connected 
            if (deviceSettings.fourToTwentyModule2)
            {
                binary1[11] = '1';
            }
            else
            {
                binary1[11] = '0';
            }

            // binaryToInt turns the edited string back into an integer. _writeConnectedDeviceFlags
            // converts that integer to UInt16 and writes it to register 17.
            connectFlag1 = this.myTypeConversion.binaryToInt(binary1.ToString());
            connectFlag2 = this.myTypeConversion.binaryToInt(binary2.ToString());
        }

        /// <summary>
        /// Refreshes this.deviceSettings from the device, in order: all sixteen coils in one read,
        /// then 4-20 toggles and spans, gains, voltages, password, raw count filters, substitute
        /// values and peripheral speeds. Each read runs only after the previous one succeeded. It
        /// fills the instance's own deviceSettings rather than a passed-in object. A failure part
        /// way leaves the fields already read updated and returns false.
        /// </summary>
        protected override bool _readDeviceSettings(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            bool settingsRead = false;

            uint bitMask = 0;

            // read coils
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                // One read of sixteen coils starting at coil 0 returns them packed into bitMask.
                // bitMask is then expanded into a binary string with one character per coil.
                if (this._readCoils(comPortNumber, 0, 16, ref bitMask, true))
                {
                    // All six unit flags are cleared before decoding, so exactly one pressure flag
                    // and one temperature flag end up true. Kelvin is never set by this read,
                    // because only one temperature coil is decoded.
                    deviceSettings.unitsPressure_kPa = false;
                    deviceSettings.unitsPressure_PSI = false;
                    deviceSettings.unitsPressure_Bar = false;

                    deviceSettings.unitsTemperature_Celsius = false;
                    deviceSettings.unitsTemperature_Fahrenheit = false;
                    deviceSettings.unitsTemperature_Kelvin = false;

                    // convert the 16 bit integer to a string and pad the _stringOfCoilValues with 0s to ensure proper length is 16
                    string _stringOfCoilValues = myCommonUtils.padString(this.myTypeConversion.intToBinary(Convert.ToInt32(bitMask)), '0', this.totalCoils);

                    // mapping coil bit to coil bit value is required because WriteSingleCoil starts from Coil 0 where
                    // WriteMultipleCoils starts at coil 1.
                    deviceSettings.logSystemVolts = _stringOfCoilValues[0] == '1' ? true : false;
                    // Pairing these reads with _writeCoils shows the string layout. Positions 0 to
                    // 7 hold coils 7 down to 0, and positions 8 to 15 hold coils 15 down to 8. So
                    // position 0 is coil 7 (system volts) and position 3 is coil 4 (display
                    // toggle). In the second half coil c sits at position 23 minus c; for example,
                    // implied decimal on coil 12 is at position 11.
                    deviceSettings.logRawCounts = _stringOfCoilValues[1] == '1' ? true : false;
                    deviceSettings.enableRawFilter = _stringOfCoilValues[2] == '1' ? true : false;
                    deviceSettings.displayToggle = _stringOfCoilValues[3] == '1' ? true : false;

                    // pressure units
                    // bar
                    if (_stringOfCoilValues[4] == '0')
                    {
                        // Position 4 is coil 3, which _writeCoils sets false for bar, so a 0 here
                        // means bar whatever the kPa coil says. Only when it is 1 does position 6
                        // (coil 1) choose between kPa and PSI.
                        deviceSettings.unitsPressure_Bar = true;
                    }
                    else
                    {
                        // kPa
                        if (_stringOfCoilValues[6] == '1')
                        {
                            deviceSettings.unitsPressure_kPa = true;
                        }
                        else// PSI
                        {
                            deviceSettings.unitsPressure_PSI = true;
                        }
                    }

                    // temperature units    
                    if (_stringOfCoilValues[5] == '1')
                    {
                        // Position 5 is coil 2, the only temperature coil. A 1 means Fahrenheit
                        // and a 0 means Celsius.
                        deviceSettings.unitsTemperature_Fahrenheit = true;
                    }
                    else
                    {
                        deviceSettings.unitsTemperature_Celsius = true;
                    }

                    // As in _writeCoils, setSIUnits runs once the unit flags are decided and
                    // before the remaining coils are decoded.
                    setSIUnits(deviceSettings);

                    // Position 7 is coil 0 (record). Positions 8, 9, 11, 12, 13 and 14 are coils
                    // 15, 14, 12, 11, 10 and 9. Positions 10 and 15 (coils 13 and 8) are not
                    // mapped to any setting.
                    deviceSettings.recordOn = _stringOfCoilValues[7] == '1' ? true : false;
                    deviceSettings.displayRaw = _stringOfCoilValues[8] == '1' ? true : false;
                    deviceSettings.enableScadaLock = _stringOfCoilValues[9] == '1' ? true : false;
                    deviceSettings.impliedDecimal = _stringOfCoilValues[11] == '1' ? true : false;
                    deviceSettings.enableGaugeSerialNumberFilter = _stringOfCoilValues[12] == '1' ? true : false;
                    deviceSettings.enableDataSubstitute = _stringOfCoilValues[13] == '1' ? true : false;
                    deviceSettings.enablePassword = _stringOfCoilValues[14] == '1' ? true : false;

                    // Every nested read passes true, so each one reuses the port opened above.
                    // _read4to20ToggleValues picks modules from fourToTwentyModule1/2, which
                    // _setConnectedDevices fills during _getDeviceInformation, not from the coils
                    // just read.
                    if (this._read4to20ToggleValues(comPortNumber, true))
                    {
                        // Each list or value is passed by ref into a field of deviceSettings. The
                        // reader assigns the result straight into that field.
                        if (this._readGainRegisters(comPortNumber, ref deviceSettings.gaugeGainList, true))
                        {
                            if (this._readVoltageRegisters(comPortNumber, ref deviceSettings.gaugeVoltageList, true))
                            {
                                if (this._readPassword(comPortNumber, ref deviceSettings.password, true))
                                {
                                    if (this._readRawCountFilters(comPortNumber, ref deviceSettings.rawPressureFilterLow, ref deviceSettings.rawTemperatureFilterLow, ref deviceSettings.rawPressureFilterHigh, ref deviceSettings.rawTemperatureFilterHigh, true))
                                    {
                                        if (this._readSubstituteValues(comPortNumber, ref deviceSettings.pressureSubstitute, ref deviceSettings.temperatureSubstitute, ref deviceSettings.numberOfSubstituedSamples, true))
                                        {
                                            if (this._readPeripheralCommunicationSpeed(comPortNumber, true))
                                            {
                                                settingsRead = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Closes only a port this method opened, on success or failure alike.
                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }
            return settingsRead;
        }

        /// <summary>
        /// Applies a settings object to the device in sixteen progress steps. The order is: coils,
        /// Modbus address, module 1 toggles, module 2 toggles, 4-20 spans, clock, sample rate,
        /// connected-device flags, gauge counts, gains, voltages, password, raw count filters,
        /// substitute values, peripheral speeds, then storing the object. Each write is chained on
        /// the success of the earlier ones. Progress is reported through updateToolStrip before
        /// each step. The object becomes this.deviceSettings only when the whole chain succeeded.
        /// </summary>
        protected override bool _writeDeviceSettings(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool result = false;
            bool success = false;

            // Floats keep the percentage from being an integer division. After the first step
            // counter is 1, 1/16*100 = 6.25, and Convert.ToInt16 rounds that to 6. After all
            // sixteen steps it is exactly 100. With integers, 1/16 would be 0.
            float numberOfOperations = 16;
            float counter = 0;

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                counter++;
                // The bar is moved before each step runs. If a step fails, the bar stays at the
                // percentage announced for that step.
                this.updateToolStrip(deviceLanguageResource.str_ApplyingSettings, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                if (this._writeCoils(comPortNumber, deviceSettings, true))
                {
                    counter++;
                    this.updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                    // Only a changed address is sent; an unchanged one counts as success without
                    // any exchange.
                    if (deviceSettings.newModbusAddress != this.modbusAddress)
                    {
                        success = this._writeModbusAddress(comPortNumber, deviceSettings.newModbusAddress, true);
                    }
                    else
                    {
                        success = true;
                    }

                    counter++;
                    this.updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                    // success acts as a running result. Each module block resets it to false and
                    // sets it back to true on a successful write. A disabled module counts as
                    // success without sending anything.
                    if (success)
                    {
                        success = false;
                        if (deviceSettings.fourToTwentyModule1)
                        {
                            if (this._write4To20ToggleValues(comPortNumber, deviceSettings.module1Output1ToggleValue, deviceSettings.module1Output2ToggleValue, 1, true))
                            {
                                success = true;
                            }
                        }
                        else
                        {
                            success = true;
                        }

                        counter++;
                        this.updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                        // Module 2's toggles are written only when module 2 is enabled and the
                        // earlier steps left success true.
                        if (success && deviceSettings.fourToTwentyModule2)
                        {
                            success = false;
                            if (this._write4To20ToggleValues(comPortNumber, deviceSettings.module2Output1ToggleValue, deviceSettings.module2Output2ToggleValue, 2, true))
                            {
                                success = true;
                            }
                        }

                        counter++;
                        this.updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                        // The span write is sent whatever the toggle result. If success is still
                        // false from a toggle step, the clock block below is skipped, and with it
                        // everything up to the gain writes.
                        if (this._write4To20Span(comPortNumber, deviceSettings, true))
                        {
                            counter++;
                            this.updateToolStrip(deviceLanguageResource.str_SettingClock, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                            if (success)
                            {
                                success = false;
                                // Writes the clock value held in the settings object as given;
                                // this method does not read the PC clock.
                                if (this._writeClock(comPortNumber, deviceSettings.internalClock, true))
                                {
                                    counter++;
                                    this.updateToolStrip(deviceLanguageResource.str_SettingSampleRate, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                    if (this._writeSampleRate(comPortNumber, deviceSettings.sampleRate, true))
                                    {
                                        counter++;
                                        this.updateToolStrip(deviceLanguageResource.str_WritingConnectedDevices, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                        if (this._writeConnectedDeviceFlags(comPortNumber, deviceSettings, true))
                                        {
                                            counter++;
                                            this.updateToolStrip(deviceLanguageResource.str_WritingConnectedDevices, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                            // The internal gauge count comes from the settings
                                            // object, while the external count comes from the
                                            // instance field that _getDeviceInformation filled.
                                            success = this._writeNumberOfPermanentGauges(comPortNumber, deviceSettings.totalNumberOfInternalGauges, this.totalNumberOfExternalGauges, true);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            success = false;
                        }

                        // The second half of the chain, gains through peripheral speeds, runs only
                        // when every earlier step succeeded.
                        if (success)
                        {
                            success = false;
                            counter++;
                            this.updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                            if (this._writeGainRegisters(comPortNumber, deviceSettings.gaugeGainList, true))
                            {
                                counter++;
                                this.updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                if (this._writeVoltageRegisters(comPortNumber, deviceSettings.gaugeVoltageList, true))
                                {
                                    counter++;
                                    this.updateToolStrip(deviceLanguageResource.str_WritingPassword, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                    if (this._writePassword(comPortNumber, deviceSettings.enablePassword, deviceSettings.password, true))
                                    {
                                        counter++;
                                        this.updateToolStrip(deviceLanguageResource.str_WritingRawCountFilterValues, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                        if (this._writeRawCountFilters(comPortNumber, deviceSettings.enableRawFilter, deviceSettings.rawPressureFilterLow, deviceSettings.rawTemperatureFilterLow, deviceSettings.rawPressureFilterHigh, deviceSettings.rawTemperatureFilterHigh, true))
                                        {
                                            counter++;
                                            this.updateToolStrip(deviceLanguageResource.str_WritingSubstituteValues, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                            // When data substitution is disabled, this call and
                                            // the two writes before it with the same enable
                                            // pattern send nothing and report success.
                                            if (this._writeSubstituteValues(comPortNumber, deviceSettings.enableDataSubstitute, deviceSettings.pressureSubstitute, deviceSettings.temperatureSubstitute, deviceSettings.numberOfSubstituedSamples, channelOpen))
                                            {
                                                counter++;
                                                this.updateToolStrip(deviceLanguageResource.str_WritingPeripheralDeviceSpeed, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                                if (this._writePeripheralCommunicationSpeed(comPortNumber, deviceSettings.externalTelemetrySpeed_Int, deviceSettings.spriteSpeed_Int, deviceSettings.scadaSpeed_Int, deviceSettings.USBSpeed_Int, true))
                                                {
                                                    counter++;
                                                    this.updateToolStrip(deviceLanguageResource.str_WritingPeripheralDeviceSpeed, 0, Convert.ToInt16((counter / numberOfOperations) * 100));
                                                    // Stored only after the last write succeeded. A
                                                    // partial write leaves this.deviceSettings as it was
                                                    // before the call.
                                                    this.deviceSettings = deviceSettings;
                                                    success = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Closes only a port this method opened.
                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }
            return success;
        }

        /// <summary>
        /// Identifies the unit with one read of 19 input registers starting at register 1. From
        /// fixed byte offsets in the reply it unpacks serial number, model, firmware date, gauge
        /// counts, sample rate, sprite gauge count, connected-device flags and the model string. It
        /// does not open or close the port itself; channelOpen goes straight to _sendData. Results
        /// go to instance fields and to this.deviceSettings, and a failed exchange returns false
        /// with nothing changed.
        /// </summary>
        protected override bool _getDeviceInformation(int comPortNumber, bool channelOpen)
        {
            byte[] txCommandBuffer = null;
            bool result = false;

            // 19 registers are 38 data bytes. After the address, function code and byte-count
            // bytes of a Modbus read reply, those data bytes fill indexes 3 to 40. That is why 40
            // is the highest index parsed below.
            txCommandBuffer = this.myModbusCommand.readInputRegister(this.modbusAddress, 1, 19, ref this.modbusCommandCode, ref this.packetLength);
            if (this._sendData(comPortNumber, txCommandBuffer, "Get Device Information - COMMAND: Read Input Register", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                // The serial number is the two bytes at indexes 5 and 6, with zeros in the two
                // upper places of the four-byte assembly. The display form puts the prefix before
                // the number padded with '0' to five characters, so 300 is shown as the prefix
                // plus "00300".
                deviceSerialNumber_int = this.myTypeConversion.assembleFourByteUInt(0, 0, globalReceiveBuffer[5], globalReceiveBuffer[6]);
                deviceSerialNumber_string = prefix + this.myCommonUtils.padString(Convert.ToString(deviceSerialNumber_int), '0', 5);
                deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;

                // The model number is the single byte at index 10. It replaces the constructor's
                // value, but productName and generationName chosen in the constructor are not
                // recomputed.
                modelNumber_int = Convert.ToUInt32(globalReceiveBuffer[10]);

                // The firmware date is a 16-bit day count, high byte first, added to
                // DateTime.FromOADate(0), the OLE Automation base date. Example: bytes 0x01 0x00
                // give 256 days after that base. _detectGauges decodes each gauge's firmware date
                // the same way.
                this.firmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[11]) << 8) + Convert.ToInt32(globalReceiveBuffer[12]);
                this.firmwareDate = DateTime.FromOADate(0);
                this.firmwareDate = this.firmwareDate.AddDays(firmwareDateEncoding);

                // The two counts are single bytes at indexes 13 and 14. _detectGauges loops over
                // them, capped at the maximum gauge counts.
                this.totalNumberOfInternalGauges = Convert.ToUInt32(globalReceiveBuffer[13]);
                this.totalNumberOfExternalGauges = Convert.ToUInt32(globalReceiveBuffer[14]);
                deviceSettings.totalNumberOfInternalGauges = this.totalNumberOfInternalGauges;

                // The sample rate is two bytes, high first. Bytes 0x00 0x3C give 60.
                deviceSettings.sampleRate = (Convert.ToUInt32(globalReceiveBuffer[15]) << 8) + Convert.ToUInt32(globalReceiveBuffer[16]);

                this.totalNumberOfSpriteGauges = Convert.ToUInt32(globalReceiveBuffer[25]);


                // get the value of connected devices
                this.connectedDeviceFlag1Value = (Convert.ToInt32(globalReceiveBuffer[35]) << 8) + Convert.ToInt32(globalReceiveBuffer[36]);

                // set to 0 to eliminate 'unused variable' warning
                this.connectedDeviceFlag2Value = 0;
                // The flag value is read from indexes 35 and 36 (high byte first); bytes 0x00 0x18
                // give 24. _setConnectedDevices then derives the telemetry, slave and module flags
                // that _detectGauges, _read4to20ToggleValues and _writeDeviceSettings consult.
                this._setConnectedDevices(this.connectedDeviceFlag1Value, this.connectedDeviceFlag2Value);

                this.modelNumber_string = "";
                // A space (ASCII 32) at index 39 marks a one-character model string taken from
                // index 40 alone. Otherwise both bytes are used. For example, 0x20 0x37 gives "7",
                // and 0x31 0x32 gives "12".
                if (globalReceiveBuffer[39] == 32) // space
                {
                    this.modelNumber_string += Convert.ToChar(globalReceiveBuffer[40]);
                }
                else
                {
                    this.modelNumber_string += Convert.ToChar(globalReceiveBuffer[39]);
                    this.modelNumber_string += Convert.ToChar(globalReceiveBuffer[40]);
                }

                // A blank line, then one debug line per identity value, then a blank line before
                // the gauge counts.
                this.setDebugText("");
                this.setDebugText("IDENTIFIED DEVICE: " + this.deviceName);
                this.setDebugText("Serial Number: " + this.deviceSerialNumber_string);
                this.setDebugText("Modbus Address: " + Convert.ToString(this.modbusAddress));
                this.setDebugText("Device ID: " + Convert.ToString(this.deviceID));
                this.setDebugText("Model Number: " + Convert.ToString(modelNumber_string));
                this.setDebugText("Firmware Date: " + this.firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                this.setDebugText("");

                this.setDebugText("Number of On Board Gauges: " + Convert.ToString(this.totalNumberOfInternalGauges));
                this.setDebugText("Number of External Gauges: " + Convert.ToString(this.totalNumberOfExternalGauges));


                // Logs the flag value in decimal followed by its binary form in brackets.
                this.setDebugText("Connected Device Flag 1: " + Convert.ToString(this.connectedDeviceFlag1Value) + " [" + this.myCommonUtils.padString(this.myTypeConversion.intToBinary(this.connectedDeviceFlag1Value) + "]", '0', 8));

                this.setDebugText("");
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds mainDeviceList from the device in three passes. First onboard gauges from input
        /// registers, then external gauges from holding registers when external telemetry is
        /// enabled, then up to two sprites picked from the connected-device flag string. Each gauge
        /// found becomes a node with a board type (1 onboard, 2 external, 3 sprite) and two 4-20 mA
        /// channel numbers. A failed exchange sets continueLoop to false, which ends that pass and
        /// skips the later ones, and continueLoop is the return value. Counts and flags come from
        /// the last _getDeviceInformation call.
        /// </summary>
        protected override bool _detectGauges(int comPortNumber, bool channelOpen)
        {
            bool result = false;

            byte[] txCommandBuffer = null;
            uint index;
            uint serialNumber;
            uint toolType;
            int firmwareDateEncoding;
            string symbolicName;
            string toolTypeString;
            bool continueLoop;
            System.DateTime firmwareDate;
            int spriteIndex = 1;

            
            // index is the register address of the current onboard gauge. It advances by
            // gaugeRegisterAddressOffset after each gauge that is read successfully.
            index = this.internalGaugeStartAddress;
            continueLoop = true;
            
            List<fourToTwentyChannel> fourToTwentyChannels; 
            // The flag string is built once, before any reads. The sprite pass uses its positions
            // 14 and 13.
            string connectedDeviceFlagString = myCommonUtils.padString(myTypeConversion.intToBinary(this.connectedDeviceFlag1Value), '0', 16);
                                    

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                // The list is emptied before the reads. After a failure it holds only the gauges
                // found before that point.
                this.mainDeviceList.deleteAll();

                //
                // get the onboard gauges
                //
                for (int j = 1; j <= this.totalNumberOfInternalGauges; j++)
                {
                    // Gauges numbered above maximumInternalGauges are skipped with no read and no
                    // change to index. A reported count above the maximum therefore yields at most
                    // maximumInternalGauges nodes.
                    if (j <= this.maximumInternalGauges)
                    {
                        serialNumber = 0;
                        symbolicName = "";
                        toolType = 0;
                        firmwareDateEncoding = 0;

                        // 27 registers per gauge. Only data bytes 3 to 10 of the reply are parsed
                        // here.
                        txCommandBuffer = this.myModbusCommand.readInputRegister(this.modbusAddress, index, 27, ref this.modbusCommandCode, ref this.packetLength);

                        if (this._sendData(comPortNumber, txCommandBuffer, "Gauge Serial Number - COMMAND: Read Input Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                        {
                            // update symbolic name
                            if ((globalReceiveBuffer[3] >= 65 && globalReceiveBuffer[3] <= 90) || (globalReceiveBuffer[3] >= 97 && globalReceiveBuffer[3] <= 122))
                            {
                                // Bytes 3 and 4 become name characters only when they are ASCII
                                // letters, A to Z (65 to 90) or a to z (97 to 122). Any other byte
                                // is dropped, so a name has zero, one or two characters. For
                                // example, 0x50 0x00 gives "P".
                                symbolicName += Convert.ToChar(globalReceiveBuffer[3]);
                            }
                            if ((globalReceiveBuffer[4] >= 65 && globalReceiveBuffer[4] <= 90) || (globalReceiveBuffer[4] >= 97 && globalReceiveBuffer[4] <= 122))
                            {
                                symbolicName += Convert.ToChar(globalReceiveBuffer[4]);
                            }


                            // The serial number is the two bytes at 5 and 6, high first. The tool
                            // type is the single byte at 8, and the firmware day count is bytes 9
                            // and 10.
                            serialNumber = (Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + Convert.ToUInt32(globalReceiveBuffer[6]);

                            toolType = Convert.ToUInt32(globalReceiveBuffer[8]);
                            
                            firmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);

                            firmwareDate = DateTime.FromOADate(0);
                            firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);
                            
                            this.setDebugText("Gauge: " + Convert.ToString(j));
                            this.setDebugText("Serial Number: " + Convert.ToString(serialNumber));
                            this.setDebugText("Tool Type: " + Convert.ToString(toolType));
                            this.setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardShortDateFormat));

                            toolTypeString = "";
                            
                            // Recognised tool type codes map to their resource names. Any other
                            // code gets the generic name, so an unrecognised gauge is still
                            // listed.
                            switch (toolType)
                            {
                                case 162:
                                    toolTypeString = deviceResource.deviceIDName_162;
                                    break;
                                case 163:
                                    toolTypeString = deviceResource.deviceIDName_163;
                                    break;
                                case 164:
                                    toolTypeString = deviceResource.deviceIDName_164;
                                    break;
                                case 165:
                                    toolTypeString = deviceResource.deviceIDName_165;
                                    break;
                                case 166:
                                    toolTypeString = deviceResource.deviceIDName_166;
                                    break;
                                case 170:
                                    toolTypeString = deviceResource.deviceIDName_170;
                                    break;
                                case 213:
                                    toolTypeString = deviceResource.deviceIDName_213;
                                    break;
                                default:
                                    toolTypeString = deviceResource.deviceIDName_Generic;
                                    break;
                            }


                            // Onboard gauge j gets 4-20 channels 2j-1 and 2j. Gauge 1 gets 1 and
                            // 2; gauge 4 gets 7 and 8.
                            fourToTwentyChannels = new List<fourToTwentyChannel>();
                            fourToTwentyChannels.Add(new fourToTwentyChannel(Convert.ToByte((2 * j) - 1)));
                            fourToTwentyChannels.Add(new fourToTwentyChannel(Convert.ToByte(2 * j)));

                            // Board type 1 marks an onboard gauge. insertDevice appends, so the
                            // new node is at ListSize - 1, which the next calls rely on.
                            this.mainDeviceList.insertDevice(j, 1, toolTypeString, symbolicName, serialNumber, toolType, firmwareDateEncoding, fourToTwentyChannels);


                            // The calibration check's result is not tested, so it never stops
                            // detection.
                            this._validateCalibrationRegisters(comPortNumber, this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1), true);

                            // The error counters are read straight into the new node's string
                            // fields by ref. A failure here ends detection, with the node already
                            // in the list.
                            if (this._readErrorCounters(comPortNumber,
                                                        j,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).totalPackets,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).packetErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).crossTalkErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).missedPacketCount,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).consecutiveMisses,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).communicationErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).substituteErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).headerErrors,
                                                        true)
                                )
                            {
                                continueLoop = true;
                            }
                            else
                            {
                                continueLoop = false;
                                break;
                            }

                            // The register address advances only after the gauge and its counters
                            // were read successfully.
                            index = index + this.gaugeRegisterAddressOffset;
                        }
                        else
                        {
                            continueLoop = false;
                            break;
                        }
                    }
                }

                //
                // detect the external gauge
                //
                if (continueLoop && deviceSettings.externalTelemetry1)
                {
                    index = this.externalGaugeStartAddress;
                    serialNumber = 0;
                    firmwareDateEncoding = 0;
                    firmwareDate = new DateTime(1899, 12, 30);

                    for (int j = 1; j <= this.totalNumberOfExternalGauges; j++)
                    {
                        if (j <= this.maximumExternalGauges)
                        {
                            serialNumber = 0;
                            symbolicName = "";
                            toolType = 0;
                            firmwareDateEncoding = 0;

                            // External gauges are read from holding registers starting at
                            // externalGaugeStartAddress. They use the same 27-register layout and
                            // byte offsets as onboard gauges.
                            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, index, 27, ref this.modbusCommandCode, ref this.packetLength);

                            if (this._sendData(comPortNumber, txCommandBuffer, "External Gauge Serial Number - COMMAND: Read Holding Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                            {
                                // update symbolic name
                                if ((globalReceiveBuffer[3] >= 65 && globalReceiveBuffer[3] <= 90) || (globalReceiveBuffer[3] >= 97 && globalReceiveBuffer[3] <= 122))
                                {
                                    symbolicName += Convert.ToChar(globalReceiveBuffer[3]);
                                }
                                if ((globalReceiveBuffer[4] >= 65 && globalReceiveBuffer[4] <= 90) || (globalReceiveBuffer[4] >= 97 && globalReceiveBuffer[4] <= 122))
                                {
                                    symbolicName += Convert.ToChar(globalReceiveBuffer[4]);
                                }


                                serialNumber = (Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + Convert.ToUInt32(globalReceiveBuffer[6]);

                                toolType = Convert.ToUInt32(globalReceiveBuffer[8]);

                                firmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);

                                firmwareDate = DateTime.FromOADate(0);
                                firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);


                                this.setDebugText("External Gauge: " + Convert.ToString(j));
                                this.setDebugText("Serial Number: " + Convert.ToString(serialNumber));
                                this.setDebugText("Tool Type: " + Convert.ToString(toolType));
                                this.setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardShortDateFormat));

                                toolTypeString = "";
                                switch (toolType)
                                {
                                    case 162:
                                        toolTypeString = deviceResource.deviceIDName_162;
                                        break;
                                    case 163:
                                        toolTypeString = deviceResource.deviceIDName_163;
                                        break;
                                    case 164:
                                        toolTypeString = deviceResource.deviceIDName_164;
                                        break;
                                    case 165:
                                        toolTypeString = deviceResource.deviceIDName_165;
                                        break;
                                    case 166:
                                        toolTypeString = deviceResource.deviceIDName_166;
                                        break;
                                    case 170:
                                        toolTypeString = deviceResource.deviceIDName_170;
                                        break;
                                    case 213:
                                        toolTypeString = deviceResource.deviceIDName_213;
                                        break;
                                    default:
                                        toolTypeString = deviceResource.deviceIDName_Generic;
                                        break;
                                }

                                fourToTwentyChannels = new List<fourToTwentyChannel>();
                                // External gauge j gets channels 2j+7 and 2j+8. External gauge 1
                                // gets 9 and 10.
                                fourToTwentyChannels.Add(new fourToTwentyChannel(Convert.ToByte((2 * j) + 7)));
                                fourToTwentyChannels.Add(new fourToTwentyChannel(Convert.ToByte((2 * j) + 8)));

                                // Board type 2 marks an external gauge.
                                this.mainDeviceList.insertDevice(j, 2, toolTypeString, symbolicName, serialNumber, toolType, firmwareDateEncoding, fourToTwentyChannels);

                                if (this._readErrorCounters(comPortNumber,
                                                        j,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).totalPackets,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).packetErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).crossTalkErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).missedPacketCount,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).consecutiveMisses,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).communicationErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).substituteErrors,
                                                        ref this.mainDeviceList.getDeviceNode(this.mainDeviceList.ListSize - 1).headerErrors,
                                                        true)
                                )
                                {
                                    continueLoop = true;
                                }
                                else
                                {
                                    continueLoop = false;
                                    break;
                                }

                                index = index + this.gaugeRegisterAddressOffset;
                            }
                            else
                            {
                                continueLoop = false;
                                break;
                            }
                        }
                    }
                }

                // The sprite pass runs only when both earlier passes left continueLoop true.
                if (continueLoop)
                {
                    // get the input registers
                    // iterate in reverse because the order of symbolic names is reversed
                    for (int j = 14; j >= 13; j--)
                    {
                        // Positions 14 and 13 are the slave 1 and slave 2 flags. spriteIndex rises
                        // on every pass, connected or not. Slave 2 therefore always uses the
                        // second register block and sprite number 2, even when slave 1 is absent.
                        if (connectedDeviceFlagString[j] == '1')
                        {
                            serialNumber = 0;
                            toolType = 0;
                            firmwareDateEncoding = 0;
                            symbolicName = "";

                            // Sprite 1 reads from spriteGaugeStartAddress, and sprite 2 from that
                            // address plus one gaugeRegisterAddressOffset.
                            index = Convert.ToUInt32(this.spriteGaugeStartAddress + ((spriteIndex - 1) * this.gaugeRegisterAddressOffset));

                            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, index, 27, ref this.modbusCommandCode, ref this.packetLength);

                            if (this._sendData(comPortNumber, txCommandBuffer, "Sprite Serial Number - COMMAND: Read Holding Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                            {
                                // update symbolic name
                                if ((globalReceiveBuffer[3] >= 65 && globalReceiveBuffer[3] <= 90) || (globalReceiveBuffer[3] >= 97 && globalReceiveBuffer[3] <= 122))
                                {
                                    symbolicName += Convert.ToChar(globalReceiveBuffer[3]);
                                }
                                if ((globalReceiveBuffer[4] >= 65 && globalReceiveBuffer[4] <= 90) || (globalReceiveBuffer[4] >= 97 && globalReceiveBuffer[4] <= 122))
                                {
                                    symbolicName += Convert.ToChar(globalReceiveBuffer[4]);
                                }


                                serialNumber = (Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + Convert.ToUInt32(globalReceiveBuffer[6]);

                                toolType = Convert.ToUInt32(globalReceiveBuffer[8]);

                                firmwareDateEncoding = (Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]);

                                firmwareDate = DateTime.FromOADate(0);
                                firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);

                                this.setDebugText("Sprite: " + Convert.ToString(spriteIndex));
                                this.setDebugText("Serial Number: " + Convert.ToString(serialNumber));
                                this.setDebugText("Tool Type: " + Convert.ToString(toolType));
                                this.setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardShortDateFormat));

                                // Sprites get no tool type lookup. Their type name stays empty
                                // even though the tool type byte is parsed.
                                toolTypeString = "";
                                
                                fourToTwentyChannels = new List<fourToTwentyChannel>();
                                // Sprite k gets channels 2k+15 and 2k+16, so sprite 1 gets 17 and
                                // 18 and sprite 2 gets 19 and 20.
                                fourToTwentyChannels.Add(new fourToTwentyChannel(Convert.ToByte((2 * spriteIndex) + 15)));
                                fourToTwentyChannels.Add(new fourToTwentyChannel(Convert.ToByte((2 * spriteIndex) + 16)));
                                
                                // Board type 3 marks a sprite. No calibration check or error
                                // counter read follows for sprites.
                                this.mainDeviceList.insertDevice(spriteIndex, 3, toolTypeString, symbolicName, serialNumber, toolType, firmwareDateEncoding, fourToTwentyChannels);

                                continueLoop = true;
                            }
                            else
                            {
                                continueLoop = false;
                                break;
                            }
                        }

                        spriteIndex = spriteIndex + 1;
                    }

                }
                
                // Closes only a port this method opened.
                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }

            return continueLoop;
        }

        /// <summary>
        /// Reads six input registers of error counters for one gauge and returns them as strings
        /// through the ref parameters. The address is errorCounterStartAddress plus (gaugeIndex -
        /// 1) offsets, so gauge 3 starts two offsets past the start. The 12 data bytes are a 32-bit
        /// total packet count at 3 to 6, then four 16-bit counters, high byte first, at 7 to 14. On
        /// a failed exchange no ref parameter changes and false is returned.
        /// </summary>
        protected override bool _readErrorCounters(int comPortNumber, int gaugeIndex, ref string totalPackets, ref string packetErrors, ref string crossTalkErrors, ref string missedPacketCount, ref string consecutiveMisses, ref string communicationErrors, ref string substituteErrors, ref string headerErrors, bool channelOpen)
        {
            bool result = false;

            byte[] txCommandBuffer;

            uint startAddress = Convert.ToUInt32(this.errorCounterStartAddress + ((gaugeIndex - 1) * this.gaugeRegisterAddressOffset));
            txCommandBuffer = this.myModbusCommand.readInputRegister(this.modbusAddress, startAddress, 6, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Error Counters - COMMAND: Read Multiple Input Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                totalPackets = Convert.ToString(this.myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[3], globalReceiveBuffer[4], globalReceiveBuffer[5], globalReceiveBuffer[6]));
                // Each 16-bit counter is high byte shifted left by 8 plus low byte; 0x01 0x02
                // gives "258".
                communicationErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[7]) << 8) + Convert.ToInt32(globalReceiveBuffer[8]));
                substituteErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[9]) << 8) + Convert.ToInt32(globalReceiveBuffer[10]));
                crossTalkErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[11]) << 8) + Convert.ToInt32(globalReceiveBuffer[12]));
                headerErrors = Convert.ToString((Convert.ToInt32(globalReceiveBuffer[13]) << 8) + Convert.ToInt32(globalReceiveBuffer[14]));

                // The three counters not present in the reply are set to the not-applicable text,
                // so the node shows text rather than a stale number.
                packetErrors = deviceLanguageResource.str_NotApplicable;
                missedPacketCount = deviceLanguageResource.str_NotApplicable;
                consecutiveMisses = deviceLanguageResource.str_NotApplicable;

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Reads toggle and span settings of each enabled 4-20 mA module into this.deviceSettings.
        /// Per module there is one holding register for the two toggle bytes. Then come nine
        /// registers whose first 16 data bytes are four floats: output 1 low, output 1 high, output
        /// 2 low, output 2 high. Module 1 uses registers 103 and 1042, and module 2 uses 104 and
        /// 1298. A disabled module is skipped and counts as success.
        /// </summary>
        protected override bool _read4to20ToggleValues(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            // Despite its name, error is a success flag. It starts true, and only a failed toggle
            // read sets it false, which also skips module 2. A failed span read leaves it true.
            bool error = true;

            byte[] txCommandBuffer = null;
            byte[] convertBytes = new byte[4];

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                if (deviceSettings.fourToTwentyModule1)
                {
                    txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 103, 1, ref this.modbusCommandCode, ref this.packetLength);
                    if (this._sendData(comPortNumber, txCommandBuffer, "Read 4 to 20 Toggle (Module 1) - COMMAND: Read Holding Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                    {
                        // The register's high byte is the output 1 toggle and its low byte the
                        // output 2 toggle.
                        deviceSettings.module1Output1ToggleValue = globalReceiveBuffer[3];
                        deviceSettings.module1Output2ToggleValue = globalReceiveBuffer[4];

                        txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 1042, 9, ref this.modbusCommandCode, ref this.packetLength);

                        if (this._sendData(comPortNumber, txCommandBuffer, "Read 4 to 20 Span Values (Module 1) - COMMAND: Read Holding Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                        {
                            // Each group of four bytes, at indexes 3 to 6, 7 to 10, 11 to 14 and
                            // 15 to 18, goes through hexToFloat in that order. The shared
                            // convertBytes array is refilled before each conversion.
                            convertBytes[0] = globalReceiveBuffer[3];
                            convertBytes[1] = globalReceiveBuffer[4];
                            convertBytes[2] = globalReceiveBuffer[5];
                            convertBytes[3] = globalReceiveBuffer[6];
                            deviceSettings.module1_Output1_LowSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            convertBytes[0] = globalReceiveBuffer[7];
                            convertBytes[1] = globalReceiveBuffer[8];
                            convertBytes[2] = globalReceiveBuffer[9];
                            convertBytes[3] = globalReceiveBuffer[10];
                            deviceSettings.module1_Output1_HighSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            convertBytes[0] = globalReceiveBuffer[11];
                            convertBytes[1] = globalReceiveBuffer[12];
                            convertBytes[2] = globalReceiveBuffer[13];
                            convertBytes[3] = globalReceiveBuffer[14];
                            deviceSettings.module1_Output2_LowSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            convertBytes[0] = globalReceiveBuffer[15];
                            convertBytes[1] = globalReceiveBuffer[16];
                            convertBytes[2] = globalReceiveBuffer[17];
                            convertBytes[3] = globalReceiveBuffer[18];
                            deviceSettings.module1_Output2_HighSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            this.setDebugText("4 to 20: Module 1 Channel 1: " + Convert.ToString(deviceSettings.module1Output1ToggleValue));
                            this.setDebugText("4 to 20: Module 1 Channel 2: " + Convert.ToString(deviceSettings.module1Output2ToggleValue));
                            this.setDebugText("");
                        }
                    }
                    else
                    {
                        error = false;
                    }
                }

                // Module 2 is read only when module 2 is enabled and module 1's toggle read did
                // not fail.
                if (error && deviceSettings.fourToTwentyModule2)
                {
                    txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 104, 1, ref this.modbusCommandCode, ref this.packetLength);
                    if (this._sendData(comPortNumber, txCommandBuffer, "Read 4 to 20 Toggle (Module 2) - COMMAND: Read Holding Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                    {
                        deviceSettings.module2Output1ToggleValue = globalReceiveBuffer[3];
                        deviceSettings.module2Output2ToggleValue = globalReceiveBuffer[4];

                        txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 1298, 9, ref this.modbusCommandCode, ref this.packetLength);

                        if (this._sendData(comPortNumber, txCommandBuffer, "Read 4 to 20 Span Values (Module 2) - COMMAND: Read Holding Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
                        {
                            convertBytes[0] = globalReceiveBuffer[3];
                            convertBytes[1] = globalReceiveBuffer[4];
                            convertBytes[2] = globalReceiveBuffer[5];
                            convertBytes[3] = globalReceiveBuffer[6];
                            deviceSettings.module2_Output1_LowSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            convertBytes[0] = globalReceiveBuffer[7];
                            convertBytes[1] = globalReceiveBuffer[8];
                            convertBytes[2] = globalReceiveBuffer[9];
                            convertBytes[3] = globalReceiveBuffer[10];
                            deviceSettings.module2_Output1_HighSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            convertBytes[0] = globalReceiveBuffer[11];
                            convertBytes[1] = globalReceiveBuffer[12];
                            convertBytes[2] = globalReceiveBuffer[13];
                            convertBytes[3] = globalReceiveBuffer[14];
                            deviceSettings.module2_Output2_LowSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            convertBytes[0] = globalReceiveBuffer[15];
                            convertBytes[1] = globalReceiveBuffer[16];
                            convertBytes[2] = globalReceiveBuffer[17];
                            convertBytes[3] = globalReceiveBuffer[18];
                            deviceSettings.module2_Output2_HighSpan = this.myTypeConversion.hexToFloat(convertBytes);

                            this.setDebugText("4 to 20: Module 2 Channel 1: " + Convert.ToString(deviceSettings.module2Output1ToggleValue));
                            this.setDebugText("4 to 20: Module 2 Channel 2: " + Convert.ToString(deviceSettings.module2Output2ToggleValue));
                            this.setDebugText("");
                        }
                    }
                    else
                    {
                        error = false;
                    }
                }

                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }
            return error;
        }

        /// <summary>
        /// Writes the span floats of each enabled module as one multi-register write. Four
        /// floatToHex results are joined in the same order _read4to20ToggleValues reads them.
        /// Module 1 goes to internalGauge4to20SpanStartAddress and module 2 to register 1298. It
        /// never opens or closes the port; channelOpen goes to _sendData. Returns true when no
        /// module is enabled, and a module 1 failure skips module 2.
        /// </summary>
        private bool _write4To20Span(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool result = true;
            byte[] txCommandBuffer = null;

            byte[] convertBytes1;
            byte[] convertBytes2;
            byte[] convertBytes3;
            byte[] convertBytes4;

            byte[] writeBytes;

            int index;

            if (result)
            {
                if (deviceSettings.fourToTwentyModule1)
                {
                    convertBytes1 = this.myTypeConversion.floatToHex(deviceSettings.module1_Output1_LowSpan);
                    convertBytes2 = this.myTypeConversion.floatToHex(deviceSettings.module1_Output1_HighSpan);
                    convertBytes3 = this.myTypeConversion.floatToHex(deviceSettings.module1_Output2_LowSpan);
                    convertBytes4 = this.myTypeConversion.floatToHex(deviceSettings.module1_Output2_HighSpan);

                    // The buffer length is the sum of the four conversions. With four bytes each,
                    // the values land at offsets 0, 4, 8 and 12 in a 16-byte block of eight
                    // registers.
                    writeBytes = new byte[convertBytes1.Length + convertBytes2.Length + convertBytes3.Length + convertBytes4.Length];

                    for (index = 0; index < convertBytes1.Length; index++)
                    {
                        writeBytes[index] = convertBytes1[index];
                    }

                    for (index = 0; index < convertBytes2.Length; index++)
                    {
                        writeBytes[index + convertBytes1.Length] = convertBytes2[index];
                    }

                    for (index = 0; index < convertBytes3.Length; index++)
                    {
                        writeBytes[index + convertBytes1.Length + convertBytes2.Length] = convertBytes3[index];
                    }

                    for (index = 0; index < convertBytes4.Length; index++)
                    {
                        writeBytes[index + convertBytes1.Length + convertBytes2.Length + convertBytes3.Length] = convertBytes4[index];
                    }

                    // One write covers all four module 1 values starting at
                    // internalGauge4to20SpanStartAddress.
                    txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, this.internalGauge4to20SpanStartAddress, writeBytes, ref this.modbusCommandCode, ref this.packetLength);

                    if (!this._sendData(comPortNumber, txCommandBuffer, "Write 4 - 20 Span: Module 1 - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                    {
                        result = false;
                    }
                    
                }

                // Module 2 is written only if module 2 is enabled and module 1's write did not
                // fail.
                if (result && deviceSettings.fourToTwentyModule2)
                {
                    convertBytes1 = this.myTypeConversion.floatToHex(deviceSettings.module2_Output1_LowSpan);
                    convertBytes2 = this.myTypeConversion.floatToHex(deviceSettings.module2_Output1_HighSpan);
                    convertBytes3 = this.myTypeConversion.floatToHex(deviceSettings.module2_Output2_LowSpan);
                    convertBytes4 = this.myTypeConversion.floatToHex(deviceSettings.module2_Output2_HighSpan);

                    writeBytes = new byte[convertBytes1.Length + convertBytes2.Length + convertBytes3.Length + convertBytes4.Length];

                    for (index = 0; index < convertBytes1.Length; index++)
                    {
                        writeBytes[index] = convertBytes1[index];
                    }

                    for (index = 0; index < convertBytes2.Length; index++)
                    {
                        writeBytes[index + convertBytes1.Length] = convertBytes2[index];
                    }

                    for (index = 0; index < convertBytes3.Length; index++)
                    {
                        writeBytes[index + convertBytes1.Length + convertBytes2.Length] = convertBytes3[index];
                    }

                    for (index = 0; index < convertBytes4.Length; index++)
                    {
                        writeBytes[index + convertBytes1.Length + convertBytes2.Length + convertBytes3.Length] = convertBytes4[index];
                    }

                    // Module 2 spans go to register 1298, the same address _read4to20ToggleValues
                    // reads them from.
                    txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, 1298, writeBytes, ref this.modbusCommandCode, ref this.packetLength);

                    if (!this._sendData(comPortNumber, txCommandBuffer, "Write 4 - 20 Span: Module 2 - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                    {
                        result = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the flag value from the settings object through _getConnectedDevices and writes
        /// it to register 17 with a single-register write. Convert.ToUInt16 throws
        /// OverflowException for values outside 0 to 65535, the 16-bit range the flag string is
        /// padded to.
        /// </summary>
        protected override bool _writeConnectedDeviceFlags(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool result = false;

            byte[] txCommandBuffer = null;

            int flag1 = 0;
            int flag2 = 0;

            this._getConnectedDevices(deviceSettings, ref flag1, ref flag2);

            // Only the first flag value is written, and only the five settings positions differ
            // from what the device reported.
            txCommandBuffer = this.myModbusCommand.writeInputRegister(this.modbusAddress, 17, Convert.ToUInt16(flag1), ref this.modbusCommandCode, ref this.packetLength);
            if (this._sendData(comPortNumber, txCommandBuffer, "Write Connected Device Flag - COMMAND: Write Input Register", this.responseWaitTime, 0, this.maxMessageRetries, true))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Reads three holding registers at 28: six BCD bytes for year, month, day, hour, minute
        /// and second. A BCD byte 0x59 becomes 59. An impossible combination such as month 0 or 13
        /// makes the conversion throw. The empty catch swallows that, time keeps its previous
        /// value, and the method still returns true because the exchange succeeded. Only a failed
        /// exchange returns false.
        /// </summary>
        protected override bool _readClock(int comPortNumber, ref DateTime time, bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;

            int year = 0;
            int month = 0;
            int date = 0;
            int hour = 0;
            int minute = 0;
            int second = 0;

            // 3 registers are 6 data bytes, at indexes 3 to 8 of the reply.
            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 28, 3, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Clock Registers - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                try
                {
                    year = myTypeConversion.BCDToInt(globalReceiveBuffer[3]) + 2000; // years are stored as 2 digits, add 2000 to have a valid date
                    month = myTypeConversion.BCDToInt(globalReceiveBuffer[4]);
                    date = myTypeConversion.BCDToInt(globalReceiveBuffer[5]);
                    hour = myTypeConversion.BCDToInt(globalReceiveBuffer[6]);
                    minute = myTypeConversion.BCDToInt(globalReceiveBuffer[7]);
                    second = myTypeConversion.BCDToInt(globalReceiveBuffer[8]);

                    // Built only after all six fields are converted, so time is either fully
                    // replaced or left untouched.
                    time = new DateTime(year, month, date, hour, minute, second);
                }
                catch
                {
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Starts module detection by setting coil 8, after first reading its current state.
        /// Returns true only when the write was acknowledged. A coil that is already set, a failed
        /// read, a failed write or a port that does not open all give false.
        /// </summary>
        protected override bool _detectModules(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            uint bitMask = 0;
            bool detectModulesTriggered = false;

            byte[] txCommandBuffer = null;

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                // A single coil read starting at coil 8 returns its state in bitMask, so a value
                // of 1 means the coil is set.
                if (this._readCoils(comPortNumber, 8, 1, ref bitMask, true))
                {
                    if (bitMask == 1)
                    {
                        // When the coil is already set, only a two-part warning is shown and
                        // nothing is written. The parts are joined with character 13, a carriage
                        // return.
                        setMessageBoxMessageText(deviceLanguageResource.str_DetectModulesWarningMessage1 + Convert.ToChar(13) + deviceLanguageResource.str_DetectModulesWarningMessage2, 1);
                    }
                    else
                    {
                        txCommandBuffer = this.myModbusCommand.writeSingleCoil(this.modbusAddress, 8, true, ref this.modbusCommandCode, ref this.packetLength);
                        detectModulesTriggered = this._sendData(comPortNumber, txCommandBuffer, "Detect New Modules - COMMAND: Write Single Coil", this.responseWaitTime, 0, this.maxMessageRetries, true);
                    }
                }

                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }

            return detectModulesTriggered;
        }

        /// <summary>
        /// Sends the factory-reset command and parses no reply data. Returns true only when
        /// _sendData reports the exchange succeeded. The port is opened and closed here only when
        /// channelOpen is false.
        /// </summary>
        protected override bool _factoryReset(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            bool factoryResetResult = false;
            byte[] txCommandBuffer;

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {

                // This builder takes only the address and packet length, not the command code
                // reference the other builders update.
                txCommandBuffer = this.myModbusCommand.factoryReset(modbusAddress, ref this.packetLength);

                if (this._sendData(comPortNumber, txCommandBuffer, "Factory Reset - COMMAND: Factory Reset", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                {
                    factoryResetResult = true;
                }

                if (!channelOpen)
                {
                    this.closeComPort();
                }

            }

            return factoryResetResult;
        }

        /// <summary>
        /// Reads two holding registers at 101, which are four bytes with one per onboard gauge, and
        /// converts each byte with voltageRangeDecimalLookup. The caller's list is replaced by a
        /// new empty list before sending. On failure the caller gets an empty list rather than its
        /// old values; on success it gets four entries.
        /// </summary>
        private bool _readVoltageRegisters(int comPortNumber, ref List<double> gaugeVoltageList, bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer;

            // The new list is assigned through ref before the exchange, so it replaces the
            // caller's list even when the read fails.
            gaugeVoltageList = new List<double>();

            // gauge voltages - register 101
            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 101, 2, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Voltage Registers - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                // The gauge order follows the byte order: index 3 is gauge 1 and index 6 is gauge
                // 4.
                gaugeVoltageList.Add(this.voltageRangeDecimalLookup(globalReceiveBuffer[3]));
                gaugeVoltageList.Add(this.voltageRangeDecimalLookup(globalReceiveBuffer[4]));
                gaugeVoltageList.Add(this.voltageRangeDecimalLookup(globalReceiveBuffer[5]));
                gaugeVoltageList.Add(this.voltageRangeDecimalLookup(globalReceiveBuffer[6]));

                result = true;
            }

            return result;
        }

        /// <summary>
        /// For each of maximumInternalGauges gauges, reads one holding register at 1059 plus the
        /// gauge index times gaugeRegisterAddressOffset; gauge index 2 reads 1059 plus two offsets.
        /// The values go into a fixed four-slot array, which is then copied into a new list. A
        /// failed read stops the loop, leaves unread slots at 0 and makes the method return false.
        /// </summary>
        private bool _readGainRegisters(int comPortNumber, ref List<int> gaugeGainList, bool channelOpen)
        {
            bool result = false;
            bool error = true;

            byte[] txCommandBuffer;
            uint startAddress = 0;

            gaugeGainList = new List<int>();
            int[] tempGainList = new int[4];

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                for (int index = 0; index < this.maximumInternalGauges; index++)
                {
                    // Same address formula as _writeGainRegisters, so a write and its read-back
                    // address the same registers.
                    startAddress = Convert.ToUInt32((index * this.gaugeRegisterAddressOffset) + 1059);
                    txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, startAddress, 1, ref this.modbusCommandCode, ref this.packetLength);

                    if (this._sendData(comPortNumber, txCommandBuffer, "Read Gain Registers - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                    {
                        // Only the low byte (index 4) is kept, so gains read back as 0 to 255. The
                        // write side always sends a high byte of 0.
                        tempGainList[index] = Convert.ToInt32(globalReceiveBuffer[4]);
                    }
                    else
                    {
                        error = false;
                        break;
                    }
                }

                // Once the port is open the list always gets four entries, including zeros for any
                // slots the loop did not reach.
                gaugeGainList.Add(tempGainList[0]);
                gaugeGainList.Add(tempGainList[1]);
                gaugeGainList.Add(tempGainList[2]);
                gaugeGainList.Add(tempGainList[3]);
                
                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }
            return error;
        }

        /// <summary>
        /// Writes one voltage-range byte per onboard gauge to registers starting at 101 in a single
        /// write. It then reads them back and succeeds only if the read-back list equals the input
        /// element by element. A null input, or one longer than maximumInternalGauges, writes
        /// all-zero bytes and then fails the comparison or the count check. The read-back always
        /// has four entries, so only a four-entry input can pass.
        /// </summary>
        private bool _writeVoltageRegisters(int comPortNumber, List<double> gaugeVoltageList, bool channelOpen)
        {
            bool result = false;

            byte[] txCommandBuffer; ;
            // One byte per onboard gauge, zero-filled, so gauges without an input value are
            // written as byte 0.
            byte[] tempArray = new byte[this.maximumInternalGauges];

            List<double> readBackGaugeVoltageList = new List<double>();

            // clear temp list till it is actually used
            for (int i = 0; i < tempArray.Length; i++)
            {
                tempArray[i] = 0;
            }

            // make sure the incomming parameter is valid
            if (gaugeVoltageList != null)
            {
                // A list longer than the maximum is ignored entirely rather than cut short.
                if (gaugeVoltageList.Count <= this.maximumInternalGauges)
                {
                    for (int i = 0; i < gaugeVoltageList.Count; i++)
                    {
                        tempArray[i] = this.voltageRangeByteLookup(gaugeVoltageList[i]);
                    }
                }
            }

            // Write the values
            txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, 101, tempArray, ref this.modbusCommandCode, ref this.packetLength);

            // result is set to true only when the write completes
            if (this._sendData(comPortNumber, txCommandBuffer, "Write Voltage Registers - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                // read back the value to ensure it was set
                if (this._readVoltageRegisters(comPortNumber, ref readBackGaugeVoltageList, channelOpen))
                {
                    // The comparison is exact equality of the doubles returned by
                    // voltageRangeDecimalLookup. The input values have to match lookup results to
                    // pass.
                    if (readBackGaugeVoltageList != null && gaugeVoltageList != null)
                    {
                        if (readBackGaugeVoltageList.Count == gaugeVoltageList.Count)
                        {
                            result = true;
                            for (int i = 0; i < gaugeVoltageList.Count; i++)
                            {
                                if (readBackGaugeVoltageList[i] != gaugeVoltageList[i])
                                {
                                    result = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes each onboard gauge's gain as its own two-byte register, high byte 0 and low byte
        /// the gain, at the addresses _readGainRegisters reads. It then reads all gains back.
        /// Missing or oversized input leaves zeros in the array. Returns true only when every write
        /// succeeded and the read-back matches the input in count and value. Since the read-back
        /// has four entries, the input needs four too.
        /// </summary>
        private bool _writeGainRegisters(int comPortNumber, List<int> gaugeGainList, bool channelOpen)
        {
            bool result = false;
            bool error = true;

            byte[] txCommandBuffer;
            uint startAddress = 0;

            List<int> readBackGaugeGainList = new List<int>();
            int[] tempArray = new int[this.maximumInternalGauges];

            byte[] register = new byte[2];

            // clear temp list till it is actually used
            for (int i = 0; i < tempArray.Length; i++)
            {
                tempArray[i] = 0;
            }

            // make sure the incoming parameter is valid
            if (gaugeGainList != null)
            {
                // A list longer than the maximum is ignored entirely, leaving every gain at 0.
                if (gaugeGainList.Count <= this.maximumInternalGauges)
                {
                    for (int i = 0; i < gaugeGainList.Count; i++)
                    {
                        tempArray[i] = gaugeGainList[i];
                    }
                }
            }
            
            // open connection
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = this.openComPort(comPortNumber, false);
            }

            if (result)
            {
                for (int i = 0; i < maximumInternalGauges; i++)
                {
                    register[0] = 0;
                    // Convert.ToByte throws OverflowException for a gain below 0 or above 255, so
                    // only 0 to 255 can be sent.
                    register[1] = Convert.ToByte(tempArray[i]);

                    // Go to the correct address
                    startAddress = Convert.ToUInt32((i * gaugeRegisterAddressOffset) + 1059);
      
                    txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, startAddress, register, ref this.modbusCommandCode, ref this.packetLength);
                    if (!this._sendData(comPortNumber, txCommandBuffer, "Write Gain Registers - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                    {
                        error = false;
                        break;
                    }
                }

                // Verification runs only when every per-gauge write succeeded. error is reset to
                // false first, so it ends true only on a full match.
                if (error)
                {                 
                    // verify
                    // result is only true when all gains read back properly
                    error = false;
                    if(this._readGainRegisters(comPortNumber, ref readBackGaugeGainList, channelOpen))
                    {
                        if (readBackGaugeGainList != null && gaugeGainList != null)
                        {
                            if (readBackGaugeGainList.Count == gaugeGainList.Count)
                            {
                                error = true;
                                for (int i = 0; i < gaugeGainList.Count; i++)
                                {
                                    if (readBackGaugeGainList[i] != gaugeGainList[i])
                                    {
                                        error = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if (!channelOpen)
                {
                    this.closeComPort();
                }
            }

            return error;
        }

        /// <summary>
        /// Reads eight holding registers at 105: four 32-bit values ordered pressure high, pressure
        /// low, temperature high, temperature low. They come from indexes 3 to 6, 7 to 10, 11 to 14
        /// and 15 to 18 of the reply. The ref parameters change only when the exchange succeeds.
        /// </summary>
        private bool _readRawCountFilters(int comPortNumber,
                                            ref uint rawPressureFilterLow,
                                            ref uint rawTemperatureFilterLow,
                                            ref uint rawPressureFilterHigh,
                                            ref uint rawTemperatureFilterHigh,
                                            bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;

            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 105, 8, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Raw Count Filters - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                // This register order differs from the parameter order; the high pressure limit
                // comes first.
                rawPressureFilterHigh = this.myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[3], globalReceiveBuffer[4], globalReceiveBuffer[5], globalReceiveBuffer[6]);
                rawPressureFilterLow = this.myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[7], globalReceiveBuffer[8], globalReceiveBuffer[9], globalReceiveBuffer[10]);
                rawTemperatureFilterHigh = this.myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[11], globalReceiveBuffer[12], globalReceiveBuffer[13], globalReceiveBuffer[14]);
                rawTemperatureFilterLow = this.myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[15], globalReceiveBuffer[16], globalReceiveBuffer[17], globalReceiveBuffer[18]);

                result = true;
            }
            return result;
        }

        /// <summary>
        /// Writes the four filter limits in the same register order _readRawCountFilters uses, as
        /// one 16-byte write to register 105. When enableRawFilter is false nothing is sent and
        /// true is returned, so the device keeps whatever limits it had.
        /// </summary>
        private bool _writeRawCountFilters(int comPortNumber,
                                            bool enableRawFilter,
                                            uint rawPressureFilterLow,
                                            uint rawTemperatureFilterLow,
                                            uint rawPressureFilterHigh,
                                            uint rawTemperatureFilterHigh,
                                            bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;

            byte[] writeRegisters = new byte[16];
            byte[] tempArray;

            // Each limit is placed at offset 0, 4, 8 or 12 of writeRegisters.
            if (enableRawFilter)
            {
                // BitConverter.GetBytes returns host byte order. On a little-endian host,
                // reversing puts the most significant byte first: 1000 (0x000003E8) becomes 00 00
                // 03 E8.
                tempArray = BitConverter.GetBytes(rawPressureFilterHigh);
                tempArray = this.myTypeConversion.reverseByteArray(tempArray);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i] = tempArray[i];
                }

                tempArray = BitConverter.GetBytes(rawPressureFilterLow);
                tempArray = this.myTypeConversion.reverseByteArray(tempArray);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i + 4] = tempArray[i];
                }

                tempArray = BitConverter.GetBytes(rawTemperatureFilterHigh);
                tempArray = this.myTypeConversion.reverseByteArray(tempArray);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i + 8] = tempArray[i];
                }

                tempArray = BitConverter.GetBytes(rawTemperatureFilterLow);
                tempArray = this.myTypeConversion.reverseByteArray(tempArray);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i + 12] = tempArray[i];
                }

                txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, 105, writeRegisters, ref this.modbusCommandCode, ref this.packetLength);
                if (this._sendData(comPortNumber, txCommandBuffer, "Write Raw Count Filters - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Reads five holding registers at 113. These hold the pressure substitute float in bytes 3
        /// to 6, the temperature substitute float in bytes 7 to 10, and the 16-bit sample count in
        /// bytes 11 and 12. The ref parameters change only on a successful exchange.
        /// </summary>
        private bool _readSubstituteValues(int comPortNumber,
                                            ref double pressureSubstitute,
                                            ref double temperatureSubstitute,
                                            ref ushort numberOfSubstituedSamples,
                                            bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;
            byte[] receiveRawData = new byte[4];

            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 113, 5, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Substitute Values - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                receiveRawData[0] = globalReceiveBuffer[3];
                receiveRawData[1] = globalReceiveBuffer[4];
                receiveRawData[2] = globalReceiveBuffer[5];
                receiveRawData[3] = globalReceiveBuffer[6];
                // hexToFloat converts the four bytes; the float result widens to the double
                // parameter.
                pressureSubstitute = this.myTypeConversion.hexToFloat(receiveRawData);

                receiveRawData[0] = globalReceiveBuffer[7];
                receiveRawData[1] = globalReceiveBuffer[8];
                receiveRawData[2] = globalReceiveBuffer[9];
                receiveRawData[3] = globalReceiveBuffer[10];
                temperatureSubstitute = this.myTypeConversion.hexToFloat(receiveRawData);

                // The count is two bytes; 0x01 0x2C gives 300.
                numberOfSubstituedSamples = this.myTypeConversion.assembleTwoByteUInt(globalReceiveBuffer[11], globalReceiveBuffer[12]);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Writes the two substitute floats and the sample count to register 113 in the same layout
        /// _readSubstituteValues reads. The floats go at offsets 0 and 4 and the count at offsets 8
        /// and 9 of a 10-byte block. When enableDataSubstitute is false nothing is sent and true is
        /// returned.
        /// </summary>
        private bool _writeSubstituteValues(int comPortNumber,
                                            bool enableDataSubstitute,
                                            double pressureSubstitute,
                                            double temperatureSubstitute,
                                            ushort numberOfSubstituedSamples,
                                            bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;

            byte[] writeRegisters = new byte[10];
            byte[] tempArray;

            if (enableDataSubstitute)
            {
                // floatToHex turns each double into its four register bytes for the float layout
                // the read side decodes.
                tempArray = this.myTypeConversion.floatToHex(pressureSubstitute);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i] = tempArray[i];
                }

                tempArray = this.myTypeConversion.floatToHex(temperatureSubstitute);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i + 4] = tempArray[i];
                }

                // Two bytes reversed into high-first order on a little-endian host, so 300 is sent
                // as 01 2C.
                tempArray = BitConverter.GetBytes(numberOfSubstituedSamples);
                tempArray = myTypeConversion.reverseByteArray(tempArray);

                for (int i = 0; i < tempArray.Length; i++)
                {
                    writeRegisters[i + 8] = tempArray[i];
                }


                txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, 113, writeRegisters, ref this.modbusCommandCode, ref this.packetLength);
                if (this._sendData(comPortNumber, txCommandBuffer, "Write Substitute Values - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Reads two holding registers at 118: four bytes for external telemetry, sprite, SCADA and
        /// USB speed. Each raw byte is kept in the matching _Byte field and also mapped to a baud
        /// rate in the _Int field of this.deviceSettings. Telemetry and sprite map 0x5F to 9600 and
        /// 0x17 to 38400. SCADA maps 0x5F to 9600 and 0x2F to 19200, and USB maps 0x5F to 9600 and
        /// 0x07 to 19200. Any other byte is reported as 9600 while its raw value is kept.
        /// </summary>
        private bool _readPeripheralCommunicationSpeed(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;

            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 118, 2, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Peripheral Communication Speed - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                // external telemetry speed
                deviceSettings.externalTelemetrySpeed_Byte = globalReceiveBuffer[3];
                // The raw byte is stored before the switch, so an unrecognised byte is kept even
                // though the rate shows 9600.
                switch (globalReceiveBuffer[3])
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

                // slave device 1 speed
                deviceSettings.spriteSpeed_Byte = globalReceiveBuffer[4];
                switch (globalReceiveBuffer[4])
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

                // SCADA speed
                deviceSettings.scadaSpeed_Byte = globalReceiveBuffer[5];
                // SCADA uses a different second rate than telemetry and sprite, 19200 instead of
                // 38400.
                switch (globalReceiveBuffer[5])
                {
                    case 0x5F:
                        deviceSettings.scadaSpeed_Int = 9600;
                        break;
                    case 0x2F:
                        deviceSettings.scadaSpeed_Int = 19200;
                        break;
                    default:
                        deviceSettings.scadaSpeed_Int = 9600;
                        break;
                }

                // USB Speed
                deviceSettings.USBSpeed_Byte = globalReceiveBuffer[6];
                // USB's 19200 byte differs from SCADA's 19200 byte.
                switch (globalReceiveBuffer[6])
                {
                    case 0x5F:
                        deviceSettings.USBSpeed_Int = 9600;
                        break;
                    case 0x07:
                        deviceSettings.USBSpeed_Int = 19200;
                        break;
                    default:
                        this.deviceSettings.USBSpeed_Int = 9600;
                        break;
                }

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Maps the four rates back to bytes in the same order and writes them as two registers at
        /// 118. Sprite, SCADA and USB use the same byte values as the read. A rate outside those
        /// values falls back to a byte stored in this.deviceSettings.
        /// </summary>
        private bool _writePeripheralCommunicationSpeed(int comPortNumber, int externalTelemetrySpeed, int spriteSpeed, int scadaSpeed, int USBSpeed, bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer = null;

            byte[] txRegisters = new byte[4];

            // The telemetry byte is taken from this.deviceSettings.externalTelemetrySpeed_Byte in
            // each branch.
            switch (externalTelemetrySpeed)
            {
                case 9600:
                    txRegisters[0] = this.deviceSettings.externalTelemetrySpeed_Byte;
                    break;
                case 38400:
                    txRegisters[0] = this.deviceSettings.externalTelemetrySpeed_Byte;
                    break;
                default:
                    txRegisters[0] = this.deviceSettings.externalTelemetrySpeed_Byte;
                    break;
            }

            // Sprite 9600 becomes 0x5F and 38400 becomes 0x17, matching the read mapping.
            switch (spriteSpeed)
            {
                case 9600:
                    txRegisters[1] = 0x5F;
                    break;
                case 38400:
                    txRegisters[1] = 0x17;
                    break;
                default:
                    txRegisters[1] = this.deviceSettings.scadaSpeed_Byte;
                    break;
            }

            switch (scadaSpeed)
            {
                case 9600:
                    txRegisters[2] = 0x5F;
                    break;
                case 19200:
                    txRegisters[2] = 0x2F;
                    break;
                default:
                    txRegisters[2] = this.deviceSettings.scadaSpeed_Byte;
                    break;
            }

            switch (USBSpeed)
            {
                case 9600:
                    txRegisters[3] = 0x5F;
                    break;
                case 19200:
                    txRegisters[3] = 0x07;
                    break;
                default:
                    txRegisters[3] = this.deviceSettings.USBSpeed_Byte;
                    break;
            }

            // All four bytes go out in one write starting at register 118.
            txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, 118, txRegisters, ref this.modbusCommandCode, ref this.packetLength);
            if (this._sendData(comPortNumber, txCommandBuffer, "Write Peripheral Communication Speed - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Reads the single register at 121 and keeps its low byte, so the password is 0 to 255.
        /// password changes only when the exchange succeeds.
        /// </summary>
        private bool _readPassword(int comPortNumber, ref byte password, bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer;

            txCommandBuffer = this.myModbusCommand.readHoldingRegister(this.modbusAddress, 121, 1, ref this.modbusCommandCode, ref this.packetLength);

            if (this._sendData(comPortNumber, txCommandBuffer, "Read Password - COMMAND: Read Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
            {
                // Index 4 is the low byte of the one register returned.
                password = globalReceiveBuffer[4];
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Writes the password as one register at 121, high byte 0 and low byte the password. When
        /// enablePassword is false nothing is sent and true is returned, so the device keeps its
        /// old password value. The on/off state itself is written separately by _writeCoils on coil
        /// 9.
        /// </summary>
        private bool _writePassword(int comPortNumber, bool enablePassword, byte password, bool channelOpen)
        {
            bool result = false;
            byte[] txCommandBuffer;
            byte[] regBytes = new byte[2];

            // The register value is only sent when the password is enabled; the coil 9 write
            // already carried the on/off state.
            if (enablePassword)
            {
                // zero-pad the first value
                regBytes[0] = 0;
                regBytes[1] = password;

                txCommandBuffer = this.myModbusCommand.writeMultipleHoldingRegisters(this.modbusAddress, 121, regBytes, ref this.modbusCommandCode, ref this.packetLength);
                if (this._sendData(comPortNumber, txCommandBuffer, "Write Password - COMMAND: Write Multiple Holding Registers", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        #region Help

        #region Export Settings

        /// <summary>
        /// Exports the device settings to an XML file.
        /// All information is taken from the settings variables; no Modbus communication takes place.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="exportDeviceSettings"></param>
        /// <param name="softwareVersion"></param>
        public override void exportSettingsToFile_XML(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
        {
            // Set from the settings flags below; both stay empty when none of the matching flags
            // is set.
            string pressureUnit = "";
            string temperatureUnit = "";

            // The using block disposes the writer at the end of the block, which also ends any
            // output still in progress there.
            using (XmlWriter writer = XmlWriter.Create(fileName))
            {
                writer.WriteStartDocument();
                writer.WriteComment("Software Version: " + softwareVersion);
                writer.WriteComment("Device: " + this.deviceName);
                writer.WriteComment("Device ID: " + this.deviceID);
                writer.WriteComment("Model: " + (this.modelNumber_string));
                writer.WriteComment("Firmware Date: " + (this.firmwareDate.ToString(deviceResource.standardOutputDateFormat)));

                writer.WriteStartElement("Main");
                //
                // Version number of this XML file
                //
                writer.WriteComment("File Version");
                writer.WriteStartElement("FileVersion");
                // Marks the layout of this file so a reader can check it before parsing.
                writer.WriteElementString(xml_version, "1");
                writer.WriteEndElement();

                //
                // Device section
                //
                writer.WriteComment("Device Infomration");
                writer.WriteStartElement("DeviceInfomration");
                writer.WriteElementString(xmlSettings_deviceName, this.deviceName);
                writer.WriteElementString(xmlSettings_deviceID, Convert.ToString(this.deviceID));
                writer.WriteElementString(xmlSettings_modelNumber, this.modelNumber_string);
                writer.WriteElementString(xmlSettings_firmwareDate, this.firmwareDate.ToString(deviceResource.standardShortDateFormat));
                // The serial number and Modbus address come from the settings object. The address
                // written is newModbusAddress, the one those settings would apply, not the address
                // currently in use.
                writer.WriteElementString(xmlSettings_SerialNumber, Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
                
                writer.WriteElementString(xmlSettings_modbusAddress, Convert.ToString(exportDeviceSettings.newModbusAddress));

                writer.WriteEndElement();


                //
                // Units of measure
                //

                if (exportDeviceSettings.unitsPressure_Bar)
                {
                    // Bar wins over kPa, and kPa over PSI, when more than one flag is set. With
                    // none set the element is written empty.
                    pressureUnit = deviceLanguageResource.str_Bar;
                }
                else if (exportDeviceSettings.unitsPressure_kPa)
                {
                    pressureUnit = deviceLanguageResource.str_kPa;
                }
                else if (exportDeviceSettings.unitsPressure_PSI)
                {
                    pressureUnit = deviceLanguageResource.str_psi;
                }

                if (exportDeviceSettings.unitsTemperature_Celsius)
                {
                    // The XML uses abbreviated temperature unit text, while the ASCII export uses
                    // the full names.
                    temperatureUnit = deviceLanguageResource.str_CelsiusAbbr;
                }
                else if (exportDeviceSettings.unitsTemperature_Fahrenheit)
                {
                    temperatureUnit = deviceLanguageResource.str_FahrenheitAbbr;
                }
                else if (exportDeviceSettings.unitsTemperature_Kelvin)
                {
                    temperatureUnit = deviceLanguageResource.str_KelvinAbbr;
                }

                writer.WriteComment("Units Of Measure");
                writer.WriteStartElement("UnitsOfMeasure");
                writer.WriteElementString(xmlSettings_pressureUnits, pressureUnit);
                writer.WriteElementString(xmlSettings_temperatureUnits, temperatureUnit);
                writer.WriteEndElement();

                //
                // General Settings
                //
                writer.WriteComment("General Settings");
                writer.WriteStartElement("GeneralSettings");
                writer.WriteElementString(xmlSettings_displayToggle, Convert.ToString(exportDeviceSettings.displayToggle));
                writer.WriteElementString(xmlSettings_logRawCounts, Convert.ToString(exportDeviceSettings.logRawCounts));
                writer.WriteElementString(xmlSettings_displayRaw, Convert.ToString(exportDeviceSettings.displayRaw));
                writer.WriteElementString(xmlSettings_fourToTwentyModule1, Convert.ToString(exportDeviceSettings.fourToTwentyModule1));
                writer.WriteElementString(xmlSettings_fourToTwentyModule2, Convert.ToString(exportDeviceSettings.fourToTwentyModule2));
                writer.WriteElementString(xmlSettings_impliedDecimal, Convert.ToString(exportDeviceSettings.impliedDecimal));
                writer.WriteElementString(xmlSettings_logSystemVolts, Convert.ToString(exportDeviceSettings.logSystemVolts));
                writer.WriteElementString(xmlSettings_scadaLock, Convert.ToString(exportDeviceSettings.enableScadaLock));
                writer.WriteElementString(xmlSettings_SamplingRate, Convert.ToString(exportDeviceSettings.sampleRate));
                writer.WriteEndElement();

                //
                // Clock Information
                //
                writer.WriteComment("Clock");
                writer.WriteStartElement("Clock");
                writer.WriteElementString(xmlSettings_syncClock, Convert.ToString(exportDeviceSettings.syncClockWithPC));
                writer.WriteComment("Date Time Format: " + deviceResource.standardLongDateFormat);
                writer.WriteElementString(xmlSettings_DateTime, exportDeviceSettings.internalClock.ToString(deviceResource.standardLongDateFormat));
                writer.WriteEndElement();

                //
                // Sensor settings
                //
                writer.WriteComment("Sensors");
                writer.WriteStartElement("Sensors");

                writer.WriteElementString(xmlSettings_totalInternalGauges, Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
                writer.WriteElementString(xmlSettings_enableExternalTelemetry1, Convert.ToString(exportDeviceSettings.externalTelemetry1));
                writer.WriteElementString(xmlSettings_enableSprite1, Convert.ToString(exportDeviceSettings.slave1));
                writer.WriteElementString(xmlSettings_enableSprite2, Convert.ToString(exportDeviceSettings.slave2));

                // Gauge gain list
                writer.WriteComment(xmlSettings_gain);
                // The Gain element sits inside Sensors. Entries are named xmlSettings_gainGauge
                // followed by the 1-based gauge number, so the first gain gets suffix "1".
                writer.WriteStartElement(xmlSettings_gain);
                // Any exception while writing entries is caught and ignored, so the closing
                // WriteEndElement below still runs.
                try
                {
                    if (exportDeviceSettings.gaugeGainList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeGainList.Count; i++)
                        {
                            writer.WriteElementString(xmlSettings_gainGauge + Convert.ToString(i + 1), Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                        }
                    }
                }
                catch
                {
                }
                writer.WriteEndElement();

                // Voltage
                writer.WriteComment("Voltage");
                writer.WriteStartElement("Voltage");
                try
                {
                    if (exportDeviceSettings.gaugeVoltageList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                        {
                            // Numbers are formatted with englishCanadaCultureInfo, so the decimal
                            // separator does not depend on the PC's regional settings.
                            writer.WriteElementString(xmlSettings_voltageGauge + Convert.ToString(i + 1), Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], englishCanadaCultureInfo));
                        }
                    }
                }
                catch
                {
                }
                writer.WriteEndElement();

                // Closes Sensors, which wraps the Gain and Voltage elements.
                writer.WriteEndElement();

                //
                // FourToTwenty Settings
                //
                writer.WriteComment("Four to Twenty Modules");
                writer.WriteStartElement("FourToTwenty");

                writer.WriteComment("Module 1");
                writer.WriteStartElement("Module1");
                writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel1, Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
                writer.WriteElementString(xmlSettings_4to20Toggle_Module1Channel1, Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
                // Span floats use the fixed culture too. Toggle values and labels use the default
                // conversion.
                writer.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel1, Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
                writer.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel1, Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));

                writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel2, Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
                writer.WriteElementString(xmlSettings_4to20Toggle_Module1Channel2, Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
                writer.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel2, Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
                writer.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel2, Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));
                writer.WriteEndElement();

                writer.WriteComment("Module 2");
                writer.WriteStartElement("Module2");
                writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel1, Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
                writer.WriteElementString(xmlSettings_4to20Toggle_Module2Channel1, Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
                writer.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel1, Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
                writer.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel1, Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));

                writer.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel2, Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
                writer.WriteElementString(xmlSettings_4to20Toggle_Module2Channel2, Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
                writer.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel2, Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
                writer.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel2, Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));
                writer.WriteEndElement();

                writer.WriteEndElement();

                //
                // SCADA Lock / Password Settings
                //
                writer.WriteComment("SCADA Lock Password");
                writer.WriteStartElement("scadaLockPassword");
                writer.WriteElementString(xmlSettings_enablePassword, Convert.ToString(exportDeviceSettings.enablePassword));
                // The password is written as its plain number.
                writer.WriteElementString(xmlSettings_password, Convert.ToString(exportDeviceSettings.password));
                writer.WriteEndElement();

                //
                // Data Filter Navigation Panel
                //
                writer.WriteComment("Data Filters");
                writer.WriteStartElement("DataFilters");
                writer.WriteElementString(xmlSettings_enableGaugeSerialNumberFilter, Convert.ToString(exportDeviceSettings.enableGaugeSerialNumberFilter));
                writer.WriteElementString(xmlSettings_enableRawFilter, Convert.ToString(exportDeviceSettings.enableRawFilter));
                writer.WriteElementString(xmlSettings_minimumPressureFilter, Convert.ToString(exportDeviceSettings.rawPressureFilterLow));
                writer.WriteElementString(xmlSettings_maximumPressureFilter, Convert.ToString(exportDeviceSettings.rawPressureFilterHigh));
                writer.WriteElementString(xmlSettings_minimumTemperatureFilter, Convert.ToString(exportDeviceSettings.rawTemperatureFilterLow));
                writer.WriteElementString(xmlSettings_maximumTemperatureFilter, Convert.ToString(exportDeviceSettings.rawTemperatureFilterHigh));
                writer.WriteElementString(xmlSettings_enableDataSubstitution, Convert.ToString(exportDeviceSettings.enableDataSubstitute));
                writer.WriteElementString(xmlSettings_pressureSubstitute, Convert.ToString(exportDeviceSettings.pressureSubstitute, englishCanadaCultureInfo));
                writer.WriteElementString(xmlSettings_temperatureSubstitute, Convert.ToString(exportDeviceSettings.temperatureSubstitute, englishCanadaCultureInfo));
                writer.WriteElementString(xmlSettings_numberOfSubstitutionSamples, Convert.ToString(exportDeviceSettings.numberOfSubstituedSamples));
                writer.WriteEndElement();

                //
                // Peripheral Device Communication Speed
                //
                writer.WriteComment("Peripheral Device Communication Speed");
                writer.WriteStartElement("PeripheralDeviceCommunicationSpeed");
                writer.WriteElementString(xmlSettings_externalTelemetrySpeed, Convert.ToString(exportDeviceSettings.externalTelemetrySpeed_Int));
                writer.WriteElementString(xmlSettings_spriteSpeed, Convert.ToString(exportDeviceSettings.spriteSpeed_Int));
                writer.WriteElementString(xmlSettings_scadaSpeed, Convert.ToString(exportDeviceSettings.scadaSpeed_Int));
                writer.WriteElementString(xmlSettings_USBSpeed, Convert.ToString(exportDeviceSettings.USBSpeed_Int));
                writer.WriteEndElement();

                writer.WriteEndElement(); // 'Main'
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes the same settings as readable text with localized labels from
        /// deviceLanguageResource. It ends with a listing of every gauge in mainDeviceList, which
        /// reflects the last _detectGauges run rather than the settings object. No Modbus exchange
        /// takes place.
        /// </summary>
        public override void exportSettingsToFile_ASCII(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
        {
            string pressureUnit = "";
            string temperatureUnit = "";
            // StreamWriter with only a path replaces any existing file of that name.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
                writer.WriteLine();

                // The product and generation text come from the constructor's model switch.
                writer.WriteLine(deviceLanguageResource.str_Device + ": " + this.productName + " (" + this.generationName + ")");
                writer.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
                writer.WriteLine(deviceLanguageResource.str_DeviceID + ": " + this.deviceID);
                writer.WriteLine(deviceLanguageResource.str_Model + ": " + this.modelNumber_string);
                writer.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + this.firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                writer.WriteLine(deviceLanguageResource.str_ModbusAddress + ": " + Convert.ToString(exportDeviceSettings.newModbusAddress));
                writer.WriteLine();

                // Same unit precedence as the XML export: bar, then kPa, then PSI. An empty string
                // is printed when no flag is set.
                if (exportDeviceSettings.unitsPressure_Bar)
                {
                    pressureUnit = deviceLanguageResource.str_Bar;
                }
                else if (exportDeviceSettings.unitsPressure_kPa)
                {
                    pressureUnit = deviceLanguageResource.str_kPa;
                }
                else if (exportDeviceSettings.unitsPressure_PSI)
                {
                    pressureUnit = deviceLanguageResource.str_psi;
                }

                if (exportDeviceSettings.unitsTemperature_Celsius)
                {
                    // Full temperature unit names here, where the XML export uses abbreviations.
                    temperatureUnit = deviceLanguageResource.str_Celsius;
                }
                else if (exportDeviceSettings.unitsTemperature_Fahrenheit)
                {
                    temperatureUnit = deviceLanguageResource.str_Fahrenheit;
                }
                else if (exportDeviceSettings.unitsTemperature_Kelvin)
                {
                    temperatureUnit = deviceLanguageResource.str_Kelvin;
                }

                writer.WriteLine(deviceLanguageResource.str_UnitsOfMeasure);
                writer.WriteLine(deviceLanguageResource.str_Pressure + ": " + pressureUnit);
                writer.WriteLine(deviceLanguageResource.str_Temperature + ": " + temperatureUnit);
                writer.WriteLine();

                // booleanString chooses between the localized On and Off texts for each flag.
                writer.WriteLine(deviceLanguageResource.str_DisplayToggle + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.displayToggle, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_LogRawCounts + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.logRawCounts, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_DisplayRaw + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.displayRaw, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + "1: " + (this.myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + "2: " + (this.myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule2, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_ImpliedDecimal + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.impliedDecimal, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_LogSystemVolts + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.logSystemVolts, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_SCADALock + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.enableScadaLock, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));

                // Only a rate of exactly 1 uses the singular unit word; 0 and 2 both take the
                // plural.
                if (exportDeviceSettings.sampleRate == 1)
                {
                    writer.WriteLine(deviceLanguageResource.str_SamplingRate + ": " + Convert.ToString(exportDeviceSettings.sampleRate) + " " + deviceLanguageResource.str_Second);
                }
                else
                {
                    writer.WriteLine(deviceLanguageResource.str_SamplingRate + ": " + Convert.ToString(exportDeviceSettings.sampleRate) + " " + deviceLanguageResource.str_Seconds);
                }

                // Module 1 and module 2 are listed with both channels, whether or not the modules
                // are enabled.
                writer.WriteLine();
                writer.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + " 1");
                writer.WriteLine(deviceLanguageResource.str_Channel + " 1");
                writer.WriteLine(Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
                writer.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
                writer.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
                writer.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));
                writer.WriteLine();
                writer.WriteLine(deviceLanguageResource.str_Channel + " 2");
                writer.WriteLine(Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
                writer.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
                writer.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
                writer.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));
                writer.WriteLine();
                writer.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + " 2");
                writer.WriteLine(deviceLanguageResource.str_Channel + " 1");
                writer.WriteLine(Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
                writer.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
                writer.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
                writer.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));
                writer.WriteLine();
                writer.WriteLine(deviceLanguageResource.str_Channel + " 2");
                writer.WriteLine(Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
                writer.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
                writer.WriteLine(deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
                writer.WriteLine(deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));
                writer.WriteLine();
                writer.WriteLine(deviceLanguageResource.str_EnablePassword + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.enablePassword, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_Password + ": " + Convert.ToSingle(exportDeviceSettings.password));
                writer.WriteLine();
                writer.WriteLine(deviceLanguageResource.str_SerialNumberFilter + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.enableGaugeSerialNumberFilter, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_RawDataFilter + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.enableRawFilter, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_MinimumPressureFilter + ": " + Convert.ToString(exportDeviceSettings.rawPressureFilterLow));
                writer.WriteLine(deviceLanguageResource.str_MaximumPressureFilter + ": " + Convert.ToString(exportDeviceSettings.rawPressureFilterHigh));
                writer.WriteLine(deviceLanguageResource.str_MinimumTemperatureFilter + ": " + Convert.ToString(exportDeviceSettings.rawTemperatureFilterLow));
                writer.WriteLine(deviceLanguageResource.str_MaximumTemperatureFilter + ": " + Convert.ToString(exportDeviceSettings.rawTemperatureFilterHigh));
                writer.WriteLine(deviceLanguageResource.str_DataSubstitution + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.enableDataSubstitute, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_PressureSubstitute + ": " + Convert.ToString(exportDeviceSettings.pressureSubstitute, englishCanadaCultureInfo));
                writer.WriteLine(deviceLanguageResource.str_TemperatureSubstitute + ": " + Convert.ToString(exportDeviceSettings.temperatureSubstitute, englishCanadaCultureInfo));
                writer.WriteLine(deviceLanguageResource.str_NumberOfSubstitutions + ": " + Convert.ToString(exportDeviceSettings.numberOfSubstituedSamples));
                writer.WriteLine();

                writer.WriteLine(deviceLanguageResource.str_ExternalTelemetryBaudRate + ": " + Convert.ToString(exportDeviceSettings.externalTelemetrySpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
                writer.WriteLine(deviceLanguageResource.str_SpriteBaudRate + ": " + Convert.ToString(exportDeviceSettings.spriteSpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
                writer.WriteLine(deviceLanguageResource.str_ScadaBaudRate + ": " + Convert.ToString(exportDeviceSettings.scadaSpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
                writer.WriteLine(deviceLanguageResource.str_USBBaudRate + ": " + Convert.ToString(exportDeviceSettings.USBSpeed_Int) + " " + deviceLanguageResource.str_BaudRateAbbr);
                writer.WriteLine();

                // The connected-device section mirrors the Sensors element of the XML export.
                writer.WriteLine(deviceLanguageResource.str_TotalOnboardGauges + ": " + Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
                writer.WriteLine(deviceLanguageResource.str_EnableExternalTelemetry + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.externalTelemetry1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_EnableSprite1 + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.slave1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine(deviceLanguageResource.str_EnableSprite2 + ": " + (this.myCommonUtils.booleanString(exportDeviceSettings.slave2, deviceLanguageResource.str_On, deviceLanguageResource.str_Off)));
                writer.WriteLine();

                // Each list section is in its own try with an empty catch, so a failure in one
                // still lets the rest of the file be written.
                try
                {
                    writer.WriteLine(deviceLanguageResource.str_Gain);
                    if (exportDeviceSettings.gaugeGainList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeGainList.Count; i++)
                        {
                            writer.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(i + 1) + ": " + Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                        }
                    }
                }
                catch
                {
                }
                writer.WriteLine();

                try
                {
                    writer.WriteLine(deviceLanguageResource.str_Voltage);
                    if (exportDeviceSettings.gaugeVoltageList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                        {
                            writer.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(i + 1) + ": " + Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], englishCanadaCultureInfo) + deviceLanguageResource.str_VoltsAbbr);
                        }
                    }
                }
                catch
                {
                }
                writer.WriteLine();

                // One block per node in detection order: onboard gauges first, then external
                // gauges, then sprites.
                for (int i = 0; i < this.mainDeviceList.ListSize; i++)
                {
                    writer.WriteLine(deviceLanguageResource.str_Gauge + " " + Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex));
                    writer.WriteLine(deviceLanguageResource.str_ToolType + ": " + (this.mainDeviceList.getDeviceNode(i).ToolType));
                    // The serial number is shown as the node's prefix plus the number padded with
                    // '0' to five characters, the same form _getDeviceInformation uses for the
                    // unit itself.
                    writer.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + (this.mainDeviceList.getDeviceNode(i).Prefix) + (this.myCommonUtils.padString(Convert.ToString(this.mainDeviceList.getDeviceNode(i).serialNumber), '0', 5)));
                    writer.WriteLine(deviceLanguageResource.str_Name + ": " + (this.mainDeviceList.getDeviceNode(i).symbolicName.Trim()));
                    writer.WriteLine(deviceLanguageResource.str_BoardType + ": " + (this.mainDeviceList.getDeviceNode(i).BoardType));
                    writer.WriteLine(deviceLanguageResource.str_DeviceID + ": " + (this.mainDeviceList.getDeviceNode(i).DeviceID));

                    // A day count below 1 prints an empty date. Otherwise a zero count would show
                    // the OLE Automation base date as the firmware date.
                    if (this.mainDeviceList.getDeviceNode(i).FirmwareDateEncoding < 1)
                    {
                        writer.WriteLine(deviceLanguageResource.str_FirmwareDate + ": ");
                    }
                    else
                    {
                        writer.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + (this.mainDeviceList.getDeviceNode(i).FirmwareDate.ToString(deviceResource.standardShortDateFormat)));
                    }
                    writer.WriteLine();
                }
            }
        }

        #endregion
        
        #endregion
    }
    }
