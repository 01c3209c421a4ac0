/*
 * Drives one family of Modbus serial devices. connect finds the device address, then reads
 * identity, coil settings, gauge blocks, names, clock and latency in that order, and finally turns
 * recording on. _writeDeviceSettings pushes a settings object back in a fixed order: coils,
 * address, 4-20 outputs, clock, sample rate, connected-device flags, gauge count and gain/voltage.
 * Each exchange builds a request with myModbusCommand, sends it through _sendData and parses the
 * reply from the shared globalReceiveBuffer before the next request. With channelOpen true a
 * method uses the caller's open port and leaves it open; otherwise it opens and closes the port
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using Talrafen.Device_Classes;

//  library for .NET XML support
using System.Xml;

namespace Talrafen
{
    /// <summary>
    /// Summary description for D3X_SAU_Gen1.
    /// </summary>
    public class D3X_SAU_Gen1 : genericSAU
    {
        //  Voltage lookup table values (index 0 - 254)
        private static readonly double[] voltageTableValues = new double[]
        {
            40.95, 40.92, 40.67, 40.3, 39.9, 39.57, 39.18, 38.83, 38.49, 38.15,
            37.83, 37.5, 37.19, 36.87, 36.53, 36.23, 35.93, 35.64, 35.34, 35.05,
            34.78, 34.5, 34.2, 33.94, 33.68, 33.42, 33.17, 32.92, 32.67, 32.43,
            32.16, 31.93, 31.69, 31.46, 31.24, 31.0, 30.79, 30.58, 30.34, 30.13,
            29.93, 29.72, 29.52, 29.32, 29.13, 28.93, 28.72, 28.53, 28.35, 28.16,
            27.98, 27.8, 27.62, 27.45, 27.26, 27.1, 26.92, 26.76, 26.59, 26.43,
            26.27, 26.12, 25.94, 25.79, 25.64, 25.48, 25.34, 25.19, 25.04, 24.9,
            24.74, 24.6, 24.46, 24.33, 24.19, 24.0, 23.92, 23.79, 23.65, 23.52,
            23.39, 23.27, 23.14, 23.02, 22.9, 22.78, 22.65, 22.53, 22.41, 22.23,
            22.18, 22.07, 21.96, 21.85, 21.72, 21.61, 21.54, 21.43, 21.33, 21.23,
            21.12, 21.02, 20.91, 20.81, 20.71, 20.61, 20.51, 20.42, 20.32, 20.23,
            20.12, 20.03, 19.94, 19.84, 19.75, 19.66, 19.57, 19.48, 19.39, 19.3,
            19.22, 19.13, 19.05, 18.96, 18.88, 18.8, 18.7, 18.63, 18.55, 18.47,
            18.39, 18.31, 18.23, 18.16, 18.08, 18.0, 17.92, 17.85, 17.76, 17.7,
            17.62, 17.58, 17.48, 17.41, 17.34, 17.27, 17.2, 17.13, 17.06, 17.0,
            16.82, 16.85, 16.78, 16.72, 16.65, 16.59, 16.53, 16.46, 16.4, 16.33,
            16.27, 16.21, 16.15, 16.09, 16.03, 15.97, 15.9, 15.85, 15.79, 15.73,
            15.67, 15.62, 15.56, 15.5, 15.44, 15.39, 15.33, 15.28, 15.22, 15.17,
            15.12, 15.07, 15.0, 14.95, 14.9, 14.85, 14.8, 14.75, 14.7, 14.65,
            14.6, 14.55, 14.5, 14.45, 14.4, 14.35, 14.3, 14.26, 14.2, 14.16,
            14.11, 14.07, 14.02, 13.97, 13.93, 13.88, 13.83, 13.79, 13.74, 13.7,
            13.66, 13.61, 13.57, 13.53, 13.48, 13.44, 13.4, 13.35, 13.31, 13.27,
            13.23, 13.19, 13.15, 13.11, 13.07, 13.03, 12.99, 12.95, 12.91, 12.88,
            12.83, 12.79, 12.75, 12.71, 12.67, 12.64, 12.6, 12.56, 12.52, 12.84,
            12.45, 12.41, 12.45, 12.34, 12.3, 12.27, 12.23, 12.2, 12.16, 12.13,
            12.09, 12.06, 12.02, 11.99, 11.95
        };

        /// <summary>
        /// Constructor for group of D3X-engineered SAU devices
        /// </summary>
        /// <param name="setTextCallBack">Delegate for setting text for status strip on Main form</param>
        /// <param name="showMessageCallBack">Delegate for showing messages (Error, warning, info) on Main form</param>
        /// <param name="messageBoxShow_PromptResponseCallBack">Delegate for displaying prompt response (yes/no) message boxes on Main form</param>
        /// <param name="updateToolStripCallBack">Delegate for controlling the tool strip on the bottom of the Main form</param>
        /// <param name="endDataLoggingCallBack">Delegate for ending datalogging on the Main form</param>
        /// <param name="maxMessageRetries">Number of data retries on a particular serial packet (typically 3)</param>
        /// <param name="responseWaitTime">Time in milliseconds to wait for a serial response (typically 100)</param>
        /// <param name="communicationBaudRate">Default communication baud rate</param>
        /// <param name="modbusAddress">Modbus address for device, typically 20 or 255 or 250</param>
        public D3X_SAU_Gen1(System.Action<string> setTextCallBack, System.Action<string, int> showMessageCallBack, Func<string, int, bool> messageBoxShow_PromptResponseCallBack, System.Action<string, int, int> updateToolStripCallBack, System.Action endDataLoggingCallBack, int maxMessageRetries, double responseWaitTime, int communicationBaudRate, uint deviceID, uint modelNumber, uint modbusAddress)
            : base(setTextCallBack, showMessageCallBack, messageBoxShow_PromptResponseCallBack, updateToolStripCallBack, endDataLoggingCallBack, maxMessageRetries, responseWaitTime)
        {
            // Stores the identity passed in. A modbusAddress of 250 is not used as a real address:
            // _detectModbusAddress treats it as a request to ask the device for its actual address
            // during connect.
            this.deviceID = deviceID;
            this.modelNumber_int = modelNumber;
            this.modbusAddress = modbusAddress;

            deviceSettings.newModbusAddress = modbusAddress;

            // The prefix is placed in front of the zero-padded serial number when
            // _getDeviceInformation and _setupDevice build deviceSerialNumber_string.
            prefix = deviceResource.deviceIDPrefix_192;
            deviceName = deviceResource.deviceIDName_192;
            productName = "DinLine 3";
            generationName = "1st Generation";

            // The high byte of register 3 holds the device's Modbus address and the low byte holds
            // the global tool count. _detectModbusAddress reads the high byte. _writeModbusAddress
            // rewrites both bytes and keeps the low one unchanged.
            modbusAddressHoldingRegister = 3;

            // These are capacity limits. _detectGauges skips gauge indices above them, and
            // _writeGainVoltageRegisters writes voltages only when the list has at least
            // maximumInternalGauges entries.
            this.maximumInternalGauges = 4;
            this.maximumExternalGauges = 4;
            this.maximumSpriteGauges = 2;
            // Each gauge owns a block of 256 registers, so gauge n of a group starts at groupStart
            // + (n-1)*256; onboard gauge 3, for example, starts at 1024 + 512 = 1536. The same
            // value also sizes the 256-byte calibration buffers used by the calibration read,
            // write and prepare methods.
            gaugeRegisterAddressOffset = 256;
            minimumSamplingRate = 5;

            // These are the base registers of the onboard, external and Sprite groups. The blocks
            // are 1024 registers apart, so four 256-register gauge blocks fit in each group.
            internalGaugeStartAddress = 1024;
            externalGaugeStartAddress = 2048;
            spriteGaugeStartAddress = 3072;

            // The span registers sit 18 registers into each gauge block (1042 - 1024, 2066 - 2048
            // and 3090 - 3072 all equal 18). _detectGauges reads them at reply bytes 39 onward of
            // its 27-register block read, and _write4To20Span adds 0 or 5 to these bases.
            internalGauge4to20SpanStartAddress = 1042;
            externalGauge4to20SpanStartAddress = 2066;
            spriteGauge4to20SpanStartAddress = 3090;

            // The error counters start 28 registers into the first onboard gauge block, and
            // _readErrorCounters steps from there by gaugeRegisterAddressOffset.
            errorCounterStartAddress = 1052;

            // Each symbolic name takes 4 registers (8 bytes). The three groups are 16 registers
            // apart, so each group holds four names, and _readAllSymbolicGaugeNames fetches all 40
            // registers from 240 in one request.
            onBoardGaugeNameStartAddress = 240;
            externalGaugeNameStartAddress = 256;
            spriteGaugeNameStartAddress = 272;

            toolSetupStartAddress = 0;

            // This sets the pad width for the coil bit string in _readDeviceSettings, so the 16
            // coils map to 16 string positions.
            this.totalCoils = 16;

            // These are the baud rates offered for this device; the constructor argument selects
            // the one in use.
            communicationBaudRates = new int[] { 9600, 115200 };
            this.maxMessageRetries = maxMessageRetries;
            this.responseWaitTime = responseWaitTime;
            this.communicationBaudRate = communicationBaudRate;

            //  specific to each device (update as needed):
            slaveDeviceName = deviceLanguageResource.str_Sprite;
            // These are capability flags for the user interface. This device enables the slave,
            // external telemetry and piezo/quartz options and turns off every other optional
            // feature.
            slaveDeviceToggle_UI = true;
            externalTelemetryDeviceToggle_UI = true;

            piezoQuartzSelection_UI = true;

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

            // The device offers two 4-20 measurements, limited to pressure and temperature.
            numberOfMeasurements_fourToTwenty = 2;
            measurements_Pressure = true;
            measurements_Temperature = true;
            measurements_Acceleration = false;
            measurements_Flow = false;
            measurements_Tension = false;
            //  specific to each device (update as needed):


            this.deviceSettings = new SAUSettings(this.maximumInternalGauges);
            // This must be repeated here, because the line above replaces deviceSettings with a
            // new object sized for four internal gauges. Any value set on the earlier object is
            // lost with it.
            deviceSettings.newModbusAddress = modbusAddress;

            //  Load voltage table
            for (int i = 0; i < voltageTableValues.Length; i++)
            {
                // The 255 constants are copied one element at a time into the inherited
                // voltage_table, which must hold at least that many entries or the loop throws
                // IndexOutOfRangeException.
                voltage_table[i] = voltageTableValues[i];
            }
        }

        /// <summary>
        /// Connect to the attached device, open communication port, set commDevice, piezo device, and external telemetry device using device flags, retrieve device information
        /// </summary>
        /// <param name="comPortNumber">Integer value of communication port</param>
        /// <returns>True if end device connected, false otherwise</returns>
        public override bool connect(int comPortNumber)
        {
            // result becomes true only after every discovery step has succeeded. The later
            // record-on write cannot change it.
            bool result = false;
            // This value is passed to every step so that none of them closes the port. connect
            // opens the port once and closes it itself at the end.
            bool channelOpen = true;
            // Progress is currentOperation/totalOperations*100, rounded by Convert.ToInt16. After
            // the first step 1/7*100 = 14.29 gives 14; after the second, 28.57 gives 29.
            float totalOperations = 7;
            float currentOperation = 0;

            updateToolStrip(deviceLanguageResource.str_Connecting, 0, 0);

            // If the port cannot be opened, nothing else runs and the method returns false with no
            // progress beyond the initial message.
            if (openComPort(comPortNumber, false))
            {
                // This clears gauges left from a previous connection. _detectGauges clears the
                // list again before filling it.
                mainDeviceList.deleteAll();

                // Each step runs only if the previous one succeeded, and the order matters. Device
                // information supplies the gauge counts and connected-device flags that the
                // settings read, gauge detection and gain/voltage parsing use. Names can only be
                // attached after _detectGauges has built the node list.
                if (_detectModbusAddress(comPortNumber, ref modbusAddress, channelOpen))
                {
                    currentOperation++;
                    updateToolStrip(deviceLanguageResource.str_ReadingDeviceInformation, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                    if (_getDeviceInformation(comPortNumber, channelOpen))
                    {
                        currentOperation++;
                        updateToolStrip(deviceLanguageResource.str_ReadingDeviceSettings, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                        // This reads the coils into deviceSettings and, through
                        // _readGainVoltageRegisters, the gain and voltage lists. The voltage
                        // parsing picks its byte layout from totalNumberOfInternalGauges, which
                        // the previous step set.
                        if (_readDeviceSettings(comPortNumber, true))
                        {
                            currentOperation++;
                            updateToolStrip(deviceLanguageResource.str_DetectingGauges, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                            if (_detectGauges(comPortNumber, channelOpen))
                            {
                                currentOperation++;
                                updateToolStrip(deviceLanguageResource.str_DetectingGauges, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                //  ensure that units settings are recorded as Sensor object SI units
                                setSIUnits(deviceSettings);

                                // This needs the nodes created by _detectGauges. Each node gets
                                // its name from the slice of one 40-register read that matches its
                                // group and gauge index.
                                if (_readAllSymbolicGaugeNames(comPortNumber, channelOpen))
                                {
                                    currentOperation++;
                                    updateToolStrip(deviceLanguageResource.str_DetectingGauges, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                                    // This fills deviceSettings.internalClock. If the reply does
                                    // not form a valid date, the old value stays and the step
                                    // still counts as successful.
                                    if (_readClock(comPortNumber, ref deviceSettings.internalClock, channelOpen))
                                    {
                                        currentOperation++;
                                        updateToolStrip(deviceLanguageResource.str_ReadingClock, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                                        if (_calculateCommunicationLatency(comPortNumber, ref communicationLatency, channelOpen))
                                        {
                                            currentOperation++;
                                            updateToolStrip(deviceLanguageResource.str_CalculatingLatency, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                            // The connection is successful from this point on. The
                                            // record-on write below does not affect the returned
                                            // result.
                                            result = true;

                                            //  Some devices wait sampling latency before they send any data packets. Turn Record on
                                            if (!deviceSettings.recordOn)
                                            {
                                                // recordOn is set in the settings object only after
                                                // the device accepts the coil 0 write. If the write
                                                // fails, the flag stays false and connect still
                                                // returns true.
                                                if (_writeRecordOn(comPortNumber, true, channelOpen))
                                                {
                                                    deviceSettings.recordOn = true;
                                                }
                                            }
                                        }//  Calculate Latency
                                    }//read clock
                                }//Read Symbolic Gauge Names

                            }//detect gauges
                        }//get coils
                    }//get device information
                }

                // The port is closed on every path once it has opened, including after a failed
                // step, so each later operation must open it again or pass channelOpen false.
                closeComPort();
            }//open com port

            return result;
        }//connect


        /// <summary>
        /// Write coil values for all writable settings to both the device, and device settings object
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="deviceSettings">deviceSettings object</param>
        /// <param name="channelOpen">True if channel is already open, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _writeCoils(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool result = false;
            bool overallResult = false;
            byte[] sendBuffer = null;

            //  open com port if not already open
            if (channelOpen)
            {
                // With channelOpen true the caller owns the port, so it is neither opened here nor
                // closed at the end.
                result = true;
            }
            else
            {
                result = openComPort(comPortNumber, false);
            }

            if (result)
            {
                //data logging enable
                if (deviceSettings.recordOn)
                    sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 0, true, ref modbusCommandCode, ref packetLength);
                else
                    sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 0, false, ref modbusCommandCode, ref packetLength);

                // Coils are written one at a time in a fixed chain. The first failed write stops
                // the chain and leaves overallResult false, but coils already written stay changed
                // on the device.
                if (_sendData(comPortNumber, sendBuffer, "Set Record Enable - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                {
                    //PSI or kPa
                    if (deviceSettings.unitsPressure_kPa)
                        sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 1, true, ref modbusCommandCode, ref packetLength);
                    else
                        sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 1, false, ref modbusCommandCode, ref packetLength);

                    // Coil 1 is true only for kPa. When PSI or bar is chosen it is written false,
                    // and bar is then expressed through coil 3.
                    if (_sendData(comPortNumber, sendBuffer, "Set Pressure Units (PSI or kPa) - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        //  set temperature units
                        if (deviceSettings.unitsTemperature_Fahrenheit)
                            sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 2, true, ref modbusCommandCode, ref packetLength);
                        else
                            sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 2, false, ref modbusCommandCode, ref packetLength);

                        // Coil 2 is true for Fahrenheit and false otherwise, so Kelvin cannot be
                        // stored on the device and reads back as Celsius.
                        if (_sendData(comPortNumber, sendBuffer, "Set Temperature Units - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            //bar override
                            if (deviceSettings.unitsPressure_Bar)
                                sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 3, false, ref modbusCommandCode, ref packetLength);
                            else
                                sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 3, true, ref modbusCommandCode, ref packetLength);

                            // Coil 3 is written inverted: false when bar is selected and true
                            // otherwise. _readDeviceSettings matches this by treating a read-back
                            // 0 on this coil as bar, which overrides the kPa/PSI coil.
                            if (_sendData(comPortNumber, sendBuffer, "Set Pressure Units (bar) - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                //  set the SIUnits once the Coils have been written to the device
                                //  set the units on the device settings object
                                setSIUnits(deviceSettings);

                                //toggle display
                                sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 4, deviceSettings.displayToggle, ref modbusCommandCode, ref packetLength);

                                // setSIUnits runs only after all four unit coils are accepted, so
                                // the settings object's SI units reflect what the device now
                                // holds.
                                if (_sendData(comPortNumber, sendBuffer, "Display Toggle - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    //  log raw values
                                    sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 6, deviceSettings.logRawCounts, ref modbusCommandCode, ref packetLength);

                                    // Coil 5 is not written. The chain continues with coils 6, 7,
                                    // 11 and 12, which _readDeviceSettings reads back at string
                                    // positions 1, 0, 12 and 11.
                                    if (_sendData(comPortNumber, sendBuffer, "Log Raw Counts - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                                    {
                                        //  log system voltage values
                                        sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 7, deviceSettings.logSystemVolts, ref modbusCommandCode, ref packetLength);

                                        if (_sendData(comPortNumber, sendBuffer, "Log System Volts - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                                        {
                                            //piezo / quartz gauge
                                            sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 11, deviceSettings.piezoGauge, ref modbusCommandCode, ref packetLength);

                                            // Coil 11 holds the piezo/quartz choice, read back at
                                            // string position 12.
                                            if (_sendData(comPortNumber, sendBuffer, "Piezo / Quartz Gauge - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                                            {
                                                //  implied decimal mode
                                                sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 12, deviceSettings.impliedDecimal, ref modbusCommandCode, ref packetLength);

                                                if (_sendData(comPortNumber, sendBuffer, "Implied Decimal Enable - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, true))
                                                {
                                                    // This point is reached only when all nine coil
                                                    // writes have been accepted.
                                                    overallResult = true;
                                                }
                                            }//  Piezo / Quartz
                                        }//  System Volts
                                    }
                                }//  Display Toggle
                            }//  Bar Override
                        }//Temperature Units
                    }//PSI or kPa
                }//data logging record enable

                //  close the communication channel
                if (!channelOpen)
                {
                    // The port is closed only when this method opened it.
                    closeComPort();
                }
            }//open com port

            return overallResult;
        }//_writeCoils

        /// <summary>
        /// update the SAU Settings object with the current connected device settings
        /// </summary>
        /// <param name="connectFlag1">integer represented by reading of holding registers 17 and 18 (16 bits)</param>
        /// <param name="connectFlag2">integer represented by reading of holding register 17 and 18 (16 bits)</param>
        protected override void _setConnectedDevices(int connectFlag1, int connectFlag2)
        {
            // Each flag becomes a 16-character binary string, and bits are read by string
            // position. _getConnectedDevices writes back at the same positions (4, 5, 7, 14 and
            // 15), so a read followed by a write keeps the mapping. Flag 2 is formatted, but no
            // setting is taken from it.
            String flag1String = myCommonUtils.padString(myTypeConversion.intToBinary(connectFlag1), '0', 16);
            String flag2String = myCommonUtils.padString(myTypeConversion.intToBinary(connectFlag2), '0', 16);

            deviceSettings.externalTelemetry1 = flag1String[7].Equals('1');
            deviceSettings.slave1 = flag1String[5].Equals('1');
            deviceSettings.slave2 = flag1String[4].Equals('1');

            // Positions 15 and 14 are the last two characters of the padded string. They set the
            // two 4-20 module flags, which in turn decide whether _read4to20ToggleValues and
            // _writeDeviceSettings touch registers 103 and 104.
            deviceSettings.fourToTwentyModule1 = flag1String[15].Equals('1');
            deviceSettings.fourToTwentyModule2 = flag1String[14].Equals('1');
        }//set connected devices

        /// <summary>
        /// This is the reverse of _setConnectedDevices. It starts from the flag values last read
        /// from the device, so bits this class does not model go back unchanged, and it overwrites
        /// only positions 4, 5, 7, 14 and 15 of flag 1 from deviceSettings. Flag 2 is returned
        /// exactly as it was read.
        /// </summary>
        protected override void _getConnectedDevices(SAUSettings deviceSettings, ref int connectFlag1, ref int connectFlag2)
        {
            StringBuilder flagValues1 = new StringBuilder(myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag1Value), '0', 16));
            StringBuilder flagValues2 = new StringBuilder(myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag2Value), '0', 16));

            if (deviceSettings.slave1)
                flagValues1[5] = '1';
            else
                flagValues1[5] = '0';

            if (deviceSettings.slave2)
                flagValues1[4] = '1';
            else
                flagValues1[4] = '0';

            if (deviceSettings.externalTelemetry1)
                flagValues1[7] = '1';
            else
                flagValues1[7] = '0';

            if (deviceSettings.fourToTwentyModule1)
                flagValues1[15] = '1';
            else
                flagValues1[15] = '0';

            if (deviceSettings.fourToTwentyModule2)
                flagValues1[14] = '1';
            else
                flagValues1[14] = '0';

            // The edited strings are turned back into integers for _writeConnectedDeviceFlags,
            // which writes them to registers 17 and 18.
            connectFlag1 = myTypeConversion.binaryToInt(flagValues1.ToString());
            connectFlag2 = myTypeConversion.binaryToInt(flagValues2.ToString());
        }//_getConnectedDevices


        /// <summary>
        /// Update deviceSettings object coil values with those on the device
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="channelOpen">True if channel already open, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _readDeviceSettings(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            bool overallResult = false;
            uint returnValue = 0;

            //  open com port if not already open
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = openComPort(comPortNumber, false);
            }

            if (result)
            {
                // All 16 coils from coil 0 are read as one value. A failed read leaves every
                // setting untouched and returns false.
                if (_readCoils(comPortNumber, 0, 16, ref returnValue, true))
                {
                    //  clear values before proceeding
                    deviceSettings.unitsPressure_kPa = false;
                    // All six unit flags are cleared first, so exactly one pressure flag and one
                    // temperature flag end up true. Kelvin is never set from the coils.
                    deviceSettings.unitsPressure_PSI = false;
                    deviceSettings.unitsPressure_Bar = false;
                    deviceSettings.unitsTemperature_Celsius = false;
                    deviceSettings.unitsTemperature_Fahrenheit = false;
                    deviceSettings.unitsTemperature_Kelvin = false;


                    // String position p holds coil 7-p for coils 0 to 7 and coil 23-p for coils 8
                    // to 15. So record coil 0 is read at 7, kPa coil 1 at 6, Fahrenheit coil 2 at
                    // 5, bar coil 3 at 4, display coil 4 at 3, raw counts coil 6 at 1, piezo coil
                    // 11 at 12 and implied decimal coil 12 at 11.
                    String test = myCommonUtils.padString(myTypeConversion.intToBinary(returnValue), '0', totalCoils);

                    deviceSettings.logRawCounts = test[1].Equals('1');
                    deviceSettings.displayToggle = test[3].Equals('1');

                    //  bar override overrides pressure unit setting coils
                    if (test[4].Equals('0'))
                        deviceSettings.unitsPressure_Bar = true;
                    else
                    {
                        // This is reached only when the bar coil reads 1. PSI is the fallback
                        // whenever the kPa coil is clear.
                        if (test[6].Equals('1'))
                            deviceSettings.unitsPressure_kPa = true;
                        else
                            deviceSettings.unitsPressure_PSI = true;
                    }

                    // Fahrenheit is chosen from coil 2; a clear coil always means Celsius.
                    if (test[5].Equals('1'))
                        deviceSettings.unitsTemperature_Fahrenheit = true;
                    else
                        deviceSettings.unitsTemperature_Celsius = true;

                    deviceSettings.recordOn = test[7].Equals('1');
                    deviceSettings.impliedDecimal = test[11].Equals('1');
                    deviceSettings.piezoGauge = test[12].Equals('1');

                    //  also call _readGainVoltage to ensure that the device settings object gain / voltage values are current
                    if (_readGainVoltageRegisters(comPortNumber, ref deviceSettings.gaugeGainList, ref deviceSettings.gaugeVoltageList, true))
                    {
                        // Success also requires the gain and voltage registers to be read again.
                        // That replaces deviceSettings.gaugeGainList and gaugeVoltageList with new
                        // lists, which stay empty if that read fails.
                        overallResult = true;
                    }
                }
                //  close the communication channel
                if (!channelOpen)
                {
                    // The port is closed only when this method opened it; connect passes true and
                    // closes the port itself.
                    closeComPort();
                }
            }//open com port

            return overallResult;
        }//readDeviceSettings

        /// <summary>
        /// Write coil / device setting values that are contained in the deviceSettings object, to the device coils
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="deviceSettings">deviceSettings object</param>
        /// <param name="channelOpen">True if communication channel is open, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _writeDeviceSettings(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool result = false;
            bool overallResult = false;
            // There are ten progress steps. The bar advances even when a step is skipped because
            // its module is disabled.
            float totalOperations = 10;
            float currentOperation = 0;

            //  open com port if not already open
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = openComPort(comPortNumber, false);
            }

            if (result)
            {
                currentOperation++;
                updateToolStrip(deviceLanguageResource.str_ApplyingSettings, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                // Passing true keeps _writeCoils from closing the port. Coils are written before
                // everything else, and a coil failure skips every later step and returns false.
                if (_writeCoils(comPortNumber, deviceSettings, true))
                {
                    currentOperation++;
                    updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                    //  Write the Modbus Address (if changed)
                    if (deviceSettings.newModbusAddress != modbusAddress)
                    {
                        // The address is written only when it differs. On success
                        // _writeModbusAddress updates modbusAddress, so every later request in
                        // this method goes to the new address. A value outside 1 to 249 is skipped
                        // there and still reported as success.
                        overallResult = _writeModbusAddress(comPortNumber, deviceSettings.newModbusAddress, true);
                    }
                    else
                    {
                        overallResult = true;
                    }

                    currentOperation++;
                    updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                    // Every step below depends on the address step having succeeded.
                    if (overallResult)
                    {
                        //  4-20 Module 1 - first write the 4-20 toggle value
                        if (deviceSettings.fourToTwentyModule1)
                        {
                            overallResult = false;
                            // The module 1 toggle register is written first, then the span of each
                            // enabled output. A toggle of 0 disables an output and skips its span
                            // write. The span address comes from searching mainDeviceList for the
                            // node that owns the toggle value.
                            if (_write4To20ToggleValues(comPortNumber, deviceSettings.module1Output1ToggleValue, deviceSettings.module1Output2ToggleValue, 1, true))
                            {
                                //  write the line 1 values if the toggle value is not disabled
                                if (deviceSettings.module1Output1ToggleValue != 0)
                                    overallResult = _write4To20Span(comPortNumber, deviceSettings.module1Output1ToggleValue, deviceSettings.module1_Output1_LowSpan, deviceSettings.module1_Output1_HighSpan, true);
                                else
                                    overallResult = true;

                                //write the line 2 values if the toggle value is not disabled
                                if (overallResult)
                                {
                                    overallResult = false;
                                    // overallResult is cleared before each write so that only an
                                    // accepted span write, or a disabled output, sets it back to
                                    // true.
                                    if (deviceSettings.module1Output2ToggleValue != 0)
                                        overallResult = _write4To20Span(comPortNumber, deviceSettings.module1Output2ToggleValue, deviceSettings.module1_Output2_LowSpan, deviceSettings.module1_Output2_HighSpan, true);
                                    else
                                        overallResult = true;
                                }
                            }
                        }//  Module 1
                        else
                        {
                            // A disabled module 1 counts as success, so module 2 and the later
                            // steps still run.
                            overallResult = true;
                        }

                        //  4-20 Module 2 - first write the 4-20 toggle values
                        currentOperation++;
                        updateToolStrip(deviceLanguageResource.str_Writing4to20Settings, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                        // Module 2 is written only if module 1 succeeded and module 2 is enabled.
                        // When it is disabled, overallResult passes through unchanged.
                        if (overallResult && deviceSettings.fourToTwentyModule2)
                        {
                            overallResult = false;
                            if (_write4To20ToggleValues(comPortNumber, deviceSettings.module2Output1ToggleValue, deviceSettings.module2Output2ToggleValue, 2, true))
                            {
                                //  write the line 1 values if the toggle value does not equal disabled
                                if (deviceSettings.module2Output1ToggleValue != 0)
                                    overallResult = _write4To20Span(comPortNumber, deviceSettings.module2Output1ToggleValue, deviceSettings.module2_Output1_LowSpan, deviceSettings.module2_Output1_HighSpan, true);
                                else
                                    overallResult = true;

                                //  write the line 2 values if the toggle value does not equal disabled
                                if (overallResult)
                                {
                                    overallResult = false;
                                    if (deviceSettings.module2Output2ToggleValue != 0)
                                        overallResult = _write4To20Span(comPortNumber, deviceSettings.module2Output2ToggleValue, deviceSettings.module2_Output2_LowSpan, deviceSettings.module2_Output2_HighSpan, true);
                                    else
                                        overallResult = true;
                                }
                            }
                        }//  Module 2

                        currentOperation++;
                        updateToolStrip(deviceLanguageResource.str_SettingClock, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                        //  Write the System Clock
                        if (overallResult)
                        {
                            overallResult = false;
                            // The clock is written with read-back validation. A clock that reads
                            // back more than 60 seconds away from the written time fails this
                            // step.
                            if (_writeClock(comPortNumber, deviceSettings.internalClock, true))
                            {
                                currentOperation++;
                                updateToolStrip(deviceLanguageResource.str_SettingSampleRate, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                // The sample rate must fit in one 16-bit register. Larger values
                                // fail without being sent.
                                if (_writeSampleRate(comPortNumber, deviceSettings.sampleRate, true))
                                {
                                    currentOperation++;
                                    updateToolStrip(deviceLanguageResource.str_WritingConnectedDevices, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                    // The connected-device flags go to registers 17 and 18, built
                                    // from the last-read values with this object's slave,
                                    // telemetry and module bits laid over them.
                                    if (_writeConnectedDeviceFlags(comPortNumber, deviceSettings, true))
                                    {
                                        currentOperation++;
                                        updateToolStrip(deviceLanguageResource.str_WritingConnectedDevices, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                        // The second count is 1 when external telemetry is enabled
                                        // and 0 otherwise. It shares holding register 6 with the
                                        // onboard count, and it must be written before
                                        // gain/voltage, as the comment below explains.
                                        if (deviceSettings.externalTelemetry1)
                                            overallResult = _writeNumberOfPermanentGauges(comPortNumber, deviceSettings.totalNumberOfInternalGauges, 1, true);
                                        else
                                            overallResult = _writeNumberOfPermanentGauges(comPortNumber, deviceSettings.totalNumberOfInternalGauges, 0, true);

                                    }
                                }

                            }
                        }

                        //  writing gain cannot happen until the global number of tools register is set since the gain table depends on this value
                        currentOperation++;
                        // The gain/voltage step runs whenever the address step succeeded, even if
                        // the clock, sample rate, flag or gauge-count write failed. A failure here
                        // forces false; success leaves the earlier result as it was.
                        updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                        //  always make sure that a full complement of gain/voltage values are being written (length of 4)
                        if (_writeGainVoltageRegisters(comPortNumber, deviceSettings.gaugeGainList, deviceSettings.gaugeVoltageList, true))
                        {
                            //  always force multiple gain off in the device
                            for (int i = 0; i < deviceSettings.gaugeGainList.Count; i++)
                                deviceSettings.gaugeGainList[i] = deviceSettings.gaugeGainList[0];

                            // After a successful write every gain entry equals entry 0, which
                            // matches how _readGainVoltageRegisters reports the single gain byte.
                            // The caller's object then becomes this.deviceSettings, so the
                            // instance passed in is shared from now on.
                            currentOperation++;
                            updateToolStrip(deviceLanguageResource.str_WritingGainVoltage, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                            //  Update the Device Settings upon a success
                            this.deviceSettings = deviceSettings;
                        }
                        else
                        {
                            // A failed gain/voltage write or read-back makes the whole apply fail,
                            // and deviceSettings keeps its previous object.
                            overallResult = false;
                        }

                    }//write coils

                }

                if (!channelOpen)
                {
                    // The port is closed only when this method opened it.
                    closeComPort();
                }
            }//open com port

            return overallResult;
        }//_writeDeviceSettings


        /// <summary>
        /// 250 permits connection to a device with an unknown address. If 250 is used as a detectModbusAddress value, a check is made between the input register (low byte) and the holding register (high byte). If there isnt a match, then message boxes are shown with error details
        /// </summary>
        /// <param name="modbusAddress">Modbus Address</param>
        /// <returns></returns>
        protected override bool _detectModbusAddress(int comPortNumber, ref uint modbusAddress, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;

            // Only address 250 triggers discovery. Any other value is taken as the real address,
            // with no traffic, and the method returns true.
            if (modbusAddress == 250)
            {
                //  Attempt to read the device at the broadcast address
                modbusAddress = 250;
                // This reads holding register 3 at address 250. The device's actual address is the
                // high byte of that register, which is reply byte 3 after the address, function
                // and byte-count bytes.
                sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, modbusAddressHoldingRegister, 1, ref modbusCommandCode, ref packetLength);

                if (_sendData(comPortNumber, sendBuffer, "Read Modbus Address - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    //  verify the return value between the input register, and the holding register. The two are duplicate values (so long as 250 was used originaly)
                    if (System.Convert.ToInt32(globalReceiveBuffer[3]) > 0 && System.Convert.ToInt32(globalReceiveBuffer[3]) <= 250)
                    {
                        // The address is accepted only in the range 1 to 250. A reply byte of 0
                        // leaves result false and modbusAddress at 250. connect passes the
                        // modbusAddress field itself by ref, so the discovered address becomes the
                        // one used for all later requests.
                        modbusAddress = System.Convert.ToUInt32(globalReceiveBuffer[3]);
                        deviceSettings.newModbusAddress = modbusAddress;
                        setDebugText("Modbus Address: " + System.Convert.ToString(modbusAddress));
                        result = true;
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }//_detectModbusAddress

        /// <summary>
        /// Read device information from Input Registers 1 - 18 (offset by 30,000)
        /// </summary>
        /// <param name="sendMessage">TRue to writ to debug, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _getDeviceInformation(int comPortNumber, bool channelOpen)
        {
            Byte[] sendBuffer = null;
            bool result = false;

            // This reads 18 input registers from register 1. Register r's high and low bytes land
            // at reply indices 3+2(r-1) and 4+2(r-1), so register 2 is at 5-6 and registers 17 and
            // 18 are at 35-38.
            sendBuffer = myModbusCommand.readInputRegister(modbusAddress, 1, 18, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Get Device Information - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Register 2 holds the serial number. It is padded to five digits after the
                // prefix, so 123 becomes prefix + 00123.
                deviceSerialNumber_int = (uint)myTypeConversion.assembleFourByteUInt(0, 0, globalReceiveBuffer[5], globalReceiveBuffer[6]);
                deviceSerialNumber_string = prefix + myCommonUtils.padString(System.Convert.ToString(deviceSerialNumber_int), '0', 5);
                deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;
                // The model number is the low byte of register 4 (reply index 10). Its high byte
                // is not used.
                modelNumber_int = System.Convert.ToUInt32(globalReceiveBuffer[10]);
                modelNumber_string = System.Convert.ToString(modelNumber_int);

                // Register 5 counts days from the FromOADate(0.0) epoch. The calibration date
                // fields in _parseCalibration_PT count from the same epoch.
                firmwareDateEncoding = (System.Convert.ToInt32(globalReceiveBuffer[11]) << 8) + System.Convert.ToInt32(globalReceiveBuffer[12]);
                firmwareDate = DateTime.FromOADate(0.0);
                firmwareDate = firmwareDate.AddDays((double)firmwareDateEncoding);

                // The high byte of register 6 is the onboard count and the low byte is the
                // external count. _writeNumberOfPermanentGauges writes register 6 with the same
                // split.
                totalNumberOfInternalGauges = System.Convert.ToUInt32(globalReceiveBuffer[13]);
                totalNumberOfExternalGauges = System.Convert.ToUInt32(globalReceiveBuffer[14]);

                // Only the onboard count is copied into deviceSettings. The external and Sprite
                // counts stay in fields of this class and drive the loops in _detectGauges.
                deviceSettings.totalNumberOfInternalGauges = totalNumberOfInternalGauges;

                // The sample rate comes from register 7 (reply 15-16), the same register number
                // _readSampleRate and _writeSampleRate use.
                deviceSettings.sampleRate = (System.Convert.ToUInt32(globalReceiveBuffer[15]) << 8) + System.Convert.ToUInt32(globalReceiveBuffer[16]);

                // The Sprite gauge count is the high byte of register 12.
                totalNumberOfSpriteGauges = System.Convert.ToUInt32(globalReceiveBuffer[25]);

                //number of coils to read includes (up to 16 devices in the array)
                connectedDeviceFlag1Value = (System.Convert.ToInt32(globalReceiveBuffer[35]) << 8) + System.Convert.ToInt32(globalReceiveBuffer[36]);
                connectedDeviceFlag2Value = (System.Convert.ToInt32(globalReceiveBuffer[37]) << 8) + System.Convert.ToInt32(globalReceiveBuffer[38]);

                // The flags must be decoded here, before gauge detection. They set the module and
                // telemetry flags in deviceSettings, and _detectGauges reads
                // connectedDeviceFlag1Value again to choose the Sprite slots.
                _setConnectedDevices(connectedDeviceFlag1Value, connectedDeviceFlag2Value);

                setDebugText("");
                setDebugText("IDENTIFIED DEVICE: " + deviceName);
                setDebugText("Serial Number: " + deviceSerialNumber_string);
                setDebugText("Modbus Address: " + System.Convert.ToString(modbusAddress));
                setDebugText("Device ID: " + System.Convert.ToString(deviceID));
                setDebugText("Model Number: " + modelNumber_string);
                setDebugText("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                setDebugText("");
                setDebugText("Number of On Board Gauges: " + System.Convert.ToString(totalNumberOfInternalGauges));
                setDebugText("Number of External Gauges: " + System.Convert.ToString(totalNumberOfExternalGauges));
                // The same values are also logged in binary, so the bit positions used by
                // _setConnectedDevices can be checked in the debug output.
                setDebugText("Connected Device Flag 1: " + System.Convert.ToString(connectedDeviceFlag1Value) + " [" + myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag1Value) + "]", '0', 8));
                setDebugText("Connected Device Flag 2: " + System.Convert.ToString(connectedDeviceFlag2Value) + " [" + myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag2Value) + "]", '0', 8));
                setDebugText("");

                result = true;
            }

            return result;
        }//_getDeviceInfomration

        /// <summary>
        /// Methods parses serial numbers for all on board and external gauges. Returns number of identified on board and external gauges
        /// </summary>
        /// <param name="sendMessage">True to write to debug, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _detectGauges(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            uint startAddress_Symbolic, gaugeSerialNumber, toolType;
            int gaugeManufactureDate;
            DateTime gaugeFirmwareDate = DateTime.FromOADate(0.0);
            bool pass;
            String boardType, symbolicName = "";
            // This counts Sprite slots. It starts at 1 and advances for both slots whether or not
            // a slot is connected, so the second slot always uses the second Sprite block.
            uint deviceGaugeIndex = 1;

            // This is scratch space for one 4-byte float, refilled for each of the four span
            // values per gauge.
            byte[] fourToTwentySpan = new byte[4];

            startAddress_Symbolic = internalGaugeStartAddress;
            // pass starts false, so with zero onboard gauges the internal loop never runs, the
            // external and Sprite stages are skipped, and the method returns false.
            pass = false;

            List<fourToTwentyChannel> fourToTwentyDefaults;

            //TEST TO DETERMINE IF CURRENT CONNECTED DEVICE FLAGS REFLECT THE PHYSICAL STATE OF THE SYSTEM. 
            //If these values are broken, then the fourToTwenty.toggleValue object motion handler will also fail to update!
            string connectedDeviceFlags1Binary = myCommonUtils.padString(myTypeConversion.intToBinary(connectedDeviceFlag1Value), '0', 16);

            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = openComPort(comPortNumber, false);
            }

            if (result)
            {
                //  start by erasing any Device Nodes currently stored
                mainDeviceList.deleteAll();

                //  it is not necessary to retrieve gains, voltages or full scales because these are devide wide parameters, determined in section above
                if (_read4to20ToggleValues(comPortNumber, true))
                {
                    // The toggle values must be read first, because the span assignment after the
                    // loops searches the nodes for deviceSettings' module toggle values. A failed
                    // toggle read skips detection entirely and the method returns false.
                    for (int i = 1; i <= totalNumberOfInternalGauges; i++)
                    {
                        // Gauge indices above the supported maximum are not read, but the register
                        // address still advances, so the loop never reads past the fourth block.
                        if (i <= maximumInternalGauges)
                        {
                            gaugeSerialNumber = 0;
                            symbolicName = "";
                            toolType = 0;
                            gaugeManufactureDate = 0;

                            //  Read 27 holding registers including guage serial number, board type, tool type, user defined name, and firmware date information for each gauge
                            sendBuffer = myModbusCommand.readInputRegister(modbusAddress, startAddress_Symbolic, 27, ref modbusCommandCode, ref packetLength);

                            // This reads 27 registers (54 bytes, reply indices 3 to 56) from the
                            // start of the gauge block. Onboard blocks are read as input
                            // registers.
                            if (_sendData(comPortNumber, sendBuffer, "Gauge Serial Number - COMMAND: Read Input Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                // Bytes 3 and 4 are kept only if they are ASCII letters (0x41-0x5A
                                // or 0x61-0x7A). A blank or binary prefix therefore gives a
                                // shorter or empty name.
                                if ((globalReceiveBuffer[3] >= 0x41 && globalReceiveBuffer[3] <= 0x5A) || (globalReceiveBuffer[3] >= 0x61 && globalReceiveBuffer[3] <= 0x7A))
                                    symbolicName += System.Convert.ToChar(globalReceiveBuffer[3]);

                                //Second prefix character
                                if ((globalReceiveBuffer[4] >= 0x41 && globalReceiveBuffer[4] <= 0x5A) || (globalReceiveBuffer[4] >= 0x61 && globalReceiveBuffer[4] <= 0x7A))
                                    symbolicName += System.Convert.ToChar(globalReceiveBuffer[4]);

                                // The serial number is register 1 of the block, the tool type is
                                // the low byte of register 2, and register 3 holds a day count
                                // that is turned into a date from the FromOADate(0.0) epoch.
                                gaugeSerialNumber = (System.Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + System.Convert.ToUInt32(globalReceiveBuffer[6]);
                                toolType = System.Convert.ToUInt32(globalReceiveBuffer[8]);
                                gaugeManufactureDate = (System.Convert.ToInt32(globalReceiveBuffer[9]) << 8) + System.Convert.ToInt32(globalReceiveBuffer[10]);
                                gaugeFirmwareDate = DateTime.FromOADate(0.0);
                                gaugeFirmwareDate = gaugeFirmwareDate.AddDays((double)gaugeManufactureDate);

                                //  set default 4 to 20 toggle values
                                fourToTwentyDefaults = new List<fourToTwentyChannel>();
                                // Onboard gauge i owns toggle values 2i-1 and 2i, so gauge 1 has 1
                                // and 2 and gauge 4 has 7 and 8. External gauges continue from 9
                                // and Sprites from 17, so each value belongs to exactly one
                                // channel.
                                fourToTwentyDefaults.Add(new fourToTwentyChannel(System.Convert.ToByte((i * 2) - 1)));
                                fourToTwentyDefaults.Add(new fourToTwentyChannel(System.Convert.ToByte(i * 2)));

                                //  read 4 to 20 span values for the current gauge as well
                                fourToTwentySpan[0] = globalReceiveBuffer[39];
                                // Reply bytes 39-46 are block registers 18-21, the first channel's
                                // low and high span. Bytes 49-56 are registers 23-26, the second
                                // channel's. The 5-register gap is the offset _write4To20Span adds
                                // for even toggle values.
                                fourToTwentySpan[1] = globalReceiveBuffer[40];
                                fourToTwentySpan[2] = globalReceiveBuffer[41];
                                fourToTwentySpan[3] = globalReceiveBuffer[42];
                                fourToTwentyDefaults[0].lowSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                fourToTwentySpan[0] = globalReceiveBuffer[43];
                                fourToTwentySpan[1] = globalReceiveBuffer[44];
                                fourToTwentySpan[2] = globalReceiveBuffer[45];
                                fourToTwentySpan[3] = globalReceiveBuffer[46];
                                fourToTwentyDefaults[0].highSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                fourToTwentySpan[0] = globalReceiveBuffer[49];
                                fourToTwentySpan[1] = globalReceiveBuffer[50];
                                fourToTwentySpan[2] = globalReceiveBuffer[51];
                                fourToTwentySpan[3] = globalReceiveBuffer[52];
                                fourToTwentyDefaults[1].lowSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                fourToTwentySpan[0] = globalReceiveBuffer[53];
                                fourToTwentySpan[1] = globalReceiveBuffer[54];
                                fourToTwentySpan[2] = globalReceiveBuffer[55];
                                fourToTwentySpan[3] = globalReceiveBuffer[56];
                                fourToTwentyDefaults[1].highSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                setDebugText("Gauge: " + System.Convert.ToString(i));
                                setDebugText("Serial Number: " + System.Convert.ToString(gaugeSerialNumber));
                                setDebugText("Tool Type: " + System.Convert.ToString(toolType));
                                setDebugText("Firmware Date: " + gaugeFirmwareDate.ToString(deviceResource.standardShortDateFormat));

                                //  Look up the board type based on user register address
                                boardType = "";


                                // Group 1 marks an onboard gauge, and this group number decides
                                // the register base used later for names, spans and samples.
                                // boardType is always empty here.
                                mainDeviceList.insertDevice(i, 1, boardType, symbolicName, gaugeSerialNumber, toolType, gaugeManufactureDate, fourToTwentyDefaults);

                                // Index ListSize - 1 refers to the node just inserted, which is
                                // how the rest of this iteration reaches it.
                                for (int j = 0; j < mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).fourToTwentyChannelList.Count; j++)
                                {
                                    setDebugText("4 to 20 Channel " + System.Convert.ToString(j) + ": " + System.Convert.ToString(mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).fourToTwentyChannelList[j].ChannelToggleValue));
                                }
                                setDebugText("");

                                //  populate calibration block for each of the gauges in the device settings object
                                _validateCalibrationRegisters(comPortNumber, mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1), true);

                                //  Check if the gauge communication has had any errors (Packet Errors, Comm Errors, Substitutes, Cross Talk)
                                if (_readErrorCounters(comPortNumber, i, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).totalPackets, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).packetErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).crossTalkErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).missedPacketCount, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).consecutiveMisses, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).communicationErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).substituteErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).headerErrors, true))
                                {
                                    // A failed error-counter read ends detection with pass false.
                                    // The calibration check above does not affect pass; it records
                                    // its problems on the node itself.
                                    pass = true;
                                }
                                else
                                {
                                    pass = false;
                                    break;
                                }
                            }
                            else
                            {
                                // A gauge that does not reply stops the loop. Gauges already
                                // inserted stay in the list, but the method returns false.
                                pass = false;
                                break;
                            }
                        }//  if gauge index is less than or equal to the maximum internal gauges supported (prevents device bug from being adopted by software)
                        // The address advances by one gauge block whether or not the gauge was
                        // read, so gauge i always maps to groupStart + (i-1)*256.
                        startAddress_Symbolic += gaugeRegisterAddressOffset;
                    }//totalInternalGauages

                    //  if External Telemetry Device selected, load gauge information for the externally connected device(s). External telemetry device can be a D3X Gen2 SG6mA, D3X Gen2 D3, or SG12NC
                    if (pass && deviceSettings.externalTelemetry1)
                    {
                        // External gauges are read only when every onboard read passed and
                        // external telemetry is enabled. The block address restarts at the
                        // external base.
                        startAddress_Symbolic = externalGaugeStartAddress;
                        gaugeSerialNumber = 0;
                        gaugeManufactureDate = 0;

                        for (uint i = 1; i <= totalNumberOfExternalGauges; i++)
                        {
                            if (i <= maximumExternalGauges)
                            {
                                gaugeSerialNumber = 0;
                                symbolicName = "";
                                toolType = 0;
                                gaugeManufactureDate = 0;

                                sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, startAddress_Symbolic, 27, ref modbusCommandCode, ref packetLength);

                                // External and Sprite blocks are read as holding registers while
                                // onboard blocks are read as input registers. The reply layout
                                // parsed below is the same for all three.
                                if (_sendData(comPortNumber, sendBuffer, "External Gauge Serial Number - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    if ((globalReceiveBuffer[3] >= 0x41 && globalReceiveBuffer[3] <= 0x5A) || (globalReceiveBuffer[3] >= 0x61 && globalReceiveBuffer[3] <= 0x7A))
                                        symbolicName += System.Convert.ToChar(globalReceiveBuffer[3]);

                                    if ((globalReceiveBuffer[4] >= 0x41 && globalReceiveBuffer[4] <= 0x5A) || (globalReceiveBuffer[4] >= 0x61 && globalReceiveBuffer[4] <= 0x7A))
                                        symbolicName += System.Convert.ToChar(globalReceiveBuffer[4]);

                                    gaugeSerialNumber = (System.Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + System.Convert.ToUInt32(globalReceiveBuffer[6]);
                                    toolType = System.Convert.ToUInt32(globalReceiveBuffer[8]);
                                    gaugeManufactureDate = (System.Convert.ToInt32(globalReceiveBuffer[9]) << 8) + System.Convert.ToInt32(globalReceiveBuffer[10]);
                                    gaugeFirmwareDate = DateTime.FromOADate(0.0);
                                    gaugeFirmwareDate = gaugeFirmwareDate.AddDays((double)gaugeManufactureDate);

                                    //  set default 4 to 20 toggle values
                                    fourToTwentyDefaults = new List<fourToTwentyChannel>();
                                    // External gauge i gets toggle values 7+2i and 8+2i, so gauge
                                    // 1 has 9 and 10 and gauge 4 has 15 and 16.
                                    fourToTwentyDefaults.Add(new fourToTwentyChannel(System.Convert.ToByte(7 + (2 * i))));
                                    fourToTwentyDefaults.Add(new fourToTwentyChannel(System.Convert.ToByte(8 + (2 * i))));

                                    //  read 4 to 20 span values for the current gauge as well
                                    fourToTwentySpan[0] = globalReceiveBuffer[39];
                                    fourToTwentySpan[1] = globalReceiveBuffer[40];
                                    fourToTwentySpan[2] = globalReceiveBuffer[41];
                                    fourToTwentySpan[3] = globalReceiveBuffer[42];
                                    fourToTwentyDefaults[0].lowSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    fourToTwentySpan[0] = globalReceiveBuffer[43];
                                    fourToTwentySpan[1] = globalReceiveBuffer[44];
                                    fourToTwentySpan[2] = globalReceiveBuffer[45];
                                    fourToTwentySpan[3] = globalReceiveBuffer[46];
                                    fourToTwentyDefaults[0].highSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    fourToTwentySpan[0] = globalReceiveBuffer[49];
                                    fourToTwentySpan[1] = globalReceiveBuffer[50];
                                    fourToTwentySpan[2] = globalReceiveBuffer[51];
                                    fourToTwentySpan[3] = globalReceiveBuffer[52];
                                    fourToTwentyDefaults[1].lowSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    fourToTwentySpan[0] = globalReceiveBuffer[53];
                                    fourToTwentySpan[1] = globalReceiveBuffer[54];
                                    fourToTwentySpan[2] = globalReceiveBuffer[55];
                                    fourToTwentySpan[3] = globalReceiveBuffer[56];
                                    fourToTwentyDefaults[1].highSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    setDebugText("External Gauge: " + System.Convert.ToString(i));
                                    setDebugText("Serial Number: " + System.Convert.ToString(gaugeSerialNumber));
                                    setDebugText("Tool Type: " + System.Convert.ToString(toolType));
                                    setDebugText("Firmware Date: " + gaugeFirmwareDate.ToString(deviceResource.standardShortDateFormat));

                                    //  Look up the board type based on user register address
                                    boardType = "";


                                    // Group 2 marks an external gauge. Unlike onboard gauges, no
                                    // calibration validation is run for these nodes.
                                    mainDeviceList.insertDevice((int)i, 2, boardType, symbolicName, gaugeSerialNumber, toolType, gaugeManufactureDate, fourToTwentyDefaults);

                                    for (int j = 0; j < mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).fourToTwentyChannelList.Count; j++)
                                    {
                                        setDebugText("4 to 20 Channel " + System.Convert.ToString(j) + ": " + System.Convert.ToString(mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).fourToTwentyChannelList[j].ChannelToggleValue));
                                    }
                                    setDebugText("");

                                    //  Check if the gauge communication has had any errors (Packet Errors, Comm Errors, Substitutes, Cross Talk)
                                    if (_readErrorCounters(comPortNumber, (int)i, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).totalPackets, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).packetErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).crossTalkErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).missedPacketCount, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).consecutiveMisses, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).communicationErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).substituteErrors, ref mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).headerErrors, true))
                                    {
                                        pass = true;
                                    }
                                    else
                                    {
                                        pass = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    pass = false;
                                    break;
                                }
                            }//  if gauge index is can be accepted by device
                            // This advances one block per index, like the onboard loop, so skipped
                            // indices keep the spacing.
                            startAddress_Symbolic += gaugeRegisterAddressOffset;
                        }//External Telemetry Device Loop
                    }

                    //loop through connected device flags1 to check if either Sprite 1 or Sprite 2 is connected to the end device
                    if (pass)
                    {
                        // The loop walks string positions 5 then 4, which _setConnectedDevices
                        // maps to slave1 and slave2, so the first pass is Sprite slot 1. It uses
                        // the flag string captured at the start of this method rather than
                        // deviceSettings.
                        for (int ix = 5; ix >= 4; ix--)
                        {
                            
                            if (connectedDeviceFlags1Binary[ix] == '1')
                            {
                                gaugeSerialNumber = 0;
                                toolType = 0;
                                gaugeManufactureDate = 0;
                                symbolicName = "";

                                // Slot k reads from spriteGaugeStartAddress + (k-1)*256. If only
                                // slot 2 is connected, the first pass is skipped and k becomes 2,
                                // so the read starts at 3072 + 256 = 3328.
                                startAddress_Symbolic = System.Convert.ToUInt32(spriteGaugeStartAddress + ((deviceGaugeIndex - 1) * gaugeRegisterAddressOffset));

                                //  retrieve gauge information from the sprite using the currently indexed address, in the Sprite Gauge Block
                                sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, startAddress_Symbolic, 27, ref modbusCommandCode, ref packetLength);

                                if (_sendData(comPortNumber, sendBuffer, "Sprite Serial Number - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    if ((globalReceiveBuffer[3] >= 0x41 && globalReceiveBuffer[3] <= 0x5A) || (globalReceiveBuffer[3] >= 0x61 && globalReceiveBuffer[3] <= 0x7A))
                                        symbolicName += System.Convert.ToChar(globalReceiveBuffer[3]);

                                    if ((globalReceiveBuffer[4] >= 0x41 && globalReceiveBuffer[4] <= 0x5A) || (globalReceiveBuffer[4] >= 0x61 && globalReceiveBuffer[4] <= 0x7A))
                                        symbolicName += System.Convert.ToChar(globalReceiveBuffer[4]);

                                    gaugeSerialNumber = (System.Convert.ToUInt32(globalReceiveBuffer[5]) << 8) + System.Convert.ToUInt32(globalReceiveBuffer[6]);
                                    toolType = System.Convert.ToUInt32(globalReceiveBuffer[8]);

                                    gaugeManufactureDate = (System.Convert.ToInt32(globalReceiveBuffer[9]) << 8) + System.Convert.ToInt32(globalReceiveBuffer[10]);
                                    gaugeFirmwareDate = DateTime.FromOADate(0.0);
                                    gaugeFirmwareDate = gaugeFirmwareDate.AddDays((double)gaugeManufactureDate);
                                    
                                    //  set default 4 to 20 toggle values
                                    fourToTwentyDefaults = new List<fourToTwentyChannel>();
                                    // Sprite slot k gets toggle values 15+2k and 16+2k, so slot 1
                                    // has 17 and 18 and slot 2 has 19 and 20.
                                    fourToTwentyDefaults.Add(new fourToTwentyChannel(System.Convert.ToByte(15 + (2 * deviceGaugeIndex))));
                                    fourToTwentyDefaults.Add(new fourToTwentyChannel(System.Convert.ToByte(16 + (2 * deviceGaugeIndex))));

                                    //  read 4 to 20 span values for the current gauge as gauge
                                    fourToTwentySpan[0] = globalReceiveBuffer[39];
                                    fourToTwentySpan[1] = globalReceiveBuffer[40];
                                    fourToTwentySpan[2] = globalReceiveBuffer[41];
                                    fourToTwentySpan[3] = globalReceiveBuffer[42];
                                    fourToTwentyDefaults[0].lowSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    fourToTwentySpan[0] = globalReceiveBuffer[43];
                                    fourToTwentySpan[1] = globalReceiveBuffer[44];
                                    fourToTwentySpan[2] = globalReceiveBuffer[45];
                                    fourToTwentySpan[3] = globalReceiveBuffer[46];
                                    fourToTwentyDefaults[0].highSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    fourToTwentySpan[0] = globalReceiveBuffer[49];
                                    fourToTwentySpan[1] = globalReceiveBuffer[50];
                                    fourToTwentySpan[2] = globalReceiveBuffer[51];
                                    fourToTwentySpan[3] = globalReceiveBuffer[52];
                                    fourToTwentyDefaults[1].lowSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    fourToTwentySpan[0] = globalReceiveBuffer[53];
                                    fourToTwentySpan[1] = globalReceiveBuffer[54];
                                    fourToTwentySpan[2] = globalReceiveBuffer[55];
                                    fourToTwentySpan[3] = globalReceiveBuffer[56];
                                    fourToTwentyDefaults[1].highSpan = myTypeConversion.hexToFloat(fourToTwentySpan);

                                    setDebugText("Sprite: " + System.Convert.ToString(deviceGaugeIndex));
                                    setDebugText("Serial Number: " + System.Convert.ToString(gaugeSerialNumber));
                                    setDebugText("Tool Type: " + System.Convert.ToString(toolType));
                                    setDebugText("Firmware Date: " + gaugeFirmwareDate.ToString(deviceResource.standardShortDateFormat));

                                    boardType = "";

                                    // Group 3 marks a Sprite gauge. No calibration or
                                    // error-counter read follows, so one successful block read is
                                    // enough for pass.
                                    mainDeviceList.insertDevice((int)deviceGaugeIndex, 3, boardType, symbolicName, gaugeSerialNumber, toolType, gaugeManufactureDate, fourToTwentyDefaults);

                                    for (int j = 0; j < mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).fourToTwentyChannelList.Count; j++)
                                    {
                                        setDebugText("4 to 20 Channel " + System.Convert.ToString(j) + ": " + System.Convert.ToString(mainDeviceList.getDeviceNode(mainDeviceList.ListSize - 1).fourToTwentyChannelList[j].ChannelToggleValue));
                                    }
                                    setDebugText("");

                                    pass = true;
                                }
                                else
                                {
                                    pass = false;
                                    break;
                                }

                            }//Connected Flag

                            // This advances even for a disconnected slot, keeping the slot number
                            // tied to the string position and not to the count of connected
                            // Sprites.
                            deviceGaugeIndex++;
                        }//Loop
                    }


                    //after all Device Nodes are loaded, search by the toggle values to assign the values for pressure, temperature and other engineering values
                    int index;
                    // Each configured output is matched to its gauge by toggle value. An output
                    // with toggle 0, or whose value no node owns, keeps its previous spans. For
                    // toggle 4 the node is onboard gauge 2, and because 4 is even its channel [1]
                    // provides the spans.
                    if (deviceSettings.module1Output1ToggleValue > 0)
                    {
                        index = mainDeviceList.search4to20ChannelToggleValue(deviceSettings.module1Output1ToggleValue);

                        if (index > -1)
                        {
                            //if value is odd, then high and low values are arranged [low high] if the value is even, then they are arranged [high low]
                            if (deviceSettings.module1Output1ToggleValue % 2 == 0)
                            {
                                deviceSettings.module1_Output1_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].lowSpan;
                                deviceSettings.module1_Output1_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].highSpan;
                            }
                            else
                            {
                                deviceSettings.module1_Output1_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].lowSpan;
                                deviceSettings.module1_Output1_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].highSpan;
                            }
                        }
                    }//  Module 1 - Channel 1

                    // This is the same lookup for module 1 output 2.
                    if (deviceSettings.module1Output2ToggleValue > 0)
                    {
                        index = mainDeviceList.search4to20ChannelToggleValue(deviceSettings.module1Output2ToggleValue);

                        if (index > -1)
                        {
                            //if value is odd, then high and low values are arranged [low high] if the value is even, then they are arranged [high low]
                            if (deviceSettings.module1Output2ToggleValue % 2 == 0)
                            {
                                deviceSettings.module1_Output2_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].lowSpan;
                                deviceSettings.module1_Output2_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].highSpan;
                            }
                            else
                            {
                                deviceSettings.module1_Output2_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].lowSpan;
                                deviceSettings.module1_Output2_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].highSpan;
                            }
                        }
                    }//  Module 1 - Channel 2
                    // This is the same lookup for module 2 output 1.
                    if (deviceSettings.module2Output1ToggleValue > 0)
                    {
                        index = mainDeviceList.search4to20ChannelToggleValue(deviceSettings.module2Output1ToggleValue);

                        if (index > -1)
                        {
                            //if value is odd, then high and low values are arranged [low high] if the value is even, then they are arranged [high low]
                            if (deviceSettings.module2Output1ToggleValue % 2 == 0)
                            {
                                deviceSettings.module2_Output1_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].lowSpan;
                                deviceSettings.module2_Output1_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].highSpan;
                            }
                            else
                            {
                                deviceSettings.module2_Output1_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].lowSpan;
                                deviceSettings.module2_Output1_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].highSpan;
                            }
                        }
                    }//  Module 2 - Channel 1
                    // This is the same lookup for module 2 output 2.
                    if (deviceSettings.module2Output2ToggleValue > 0)
                    {
                        index = mainDeviceList.search4to20ChannelToggleValue(deviceSettings.module2Output2ToggleValue);

                        if (index > -1)
                        {
                            //if value is odd, then high and low values are arranged [low high] if the value is even, then they are arranged [high low]
                            if (deviceSettings.module2Output2ToggleValue % 2 == 0)
                            {
                                deviceSettings.module2_Output2_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].lowSpan;
                                deviceSettings.module2_Output2_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[1].highSpan;
                            }
                            else
                            {
                                deviceSettings.module2_Output2_LowSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].lowSpan;
                                deviceSettings.module2_Output2_HighSpan = mainDeviceList.getDeviceNode(index).fourToTwentyChannelList[0].highSpan;
                            }
                        }
                    }//  Module 2 - Channel 2
                }
                //  close communication channel if required
                if (!channelOpen)
                {
                    // The port is closed only when this method opened it.
                    closeComPort();
                }
            }

            // The method returns pass rather than result, so a port that opened but whose toggle
            // read failed still reports false.
            return pass;
        }//_detectGauges

        /// <summary>
        /// Read diagnostic error counters, Missed, Substitute, Communication Errors, Cross Talk
        /// </summary>
        /// <param name="gaugeIndex">1 based gauge index value</param>
        /// <param name="totalPackets">Refrence string returns total packet count</param>
        /// <param name="packetErrors">Reference string returns number of packet errors</param>
        /// <param name="crossTalkErrors">Reference string returns number of crosstalk errors</param>
        /// <returns>False on any communication failure, true otherwise</returns>
        protected override bool _readErrorCounters(int comPortNumber, int gaugeIndex, ref string totalPackets, ref string packetErrors, ref string crossTalkErrors, ref string missedPacketCount, ref string consecutiveMisses, ref string communicationErrors, ref string substituteErrors, ref string headerErrors, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer;

            // The block address is errorCounterStartAddress plus (gaugeIndex-1)*256, so gauge 2
            // reads from 1052 + 256 = 1308. The same onboard base is used for every caller.
            uint startReadAddress = System.Convert.ToUInt32(errorCounterStartAddress + ((gaugeIndex - 1) * gaugeRegisterAddressOffset));

            // This reads four input registers from the counter block. Only the success of the
            // request is used.
            sendBuffer = myModbusCommand.readInputRegister(modbusAddress, startReadAddress, 4, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Read Error Counters - COMMAND: Read Multiple Input Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // After a reply arrives, the register values are not decoded; every counter is set
                // to the not-applicable text. On a failed read the ref strings keep their earlier
                // values and false is returned.
                packetErrors = deviceLanguageResource.str_NotApplicable;
                crossTalkErrors = deviceLanguageResource.str_NotApplicable;
                totalPackets = deviceLanguageResource.str_NotApplicable;
                missedPacketCount = deviceLanguageResource.str_NotApplicable;
                consecutiveMisses = deviceLanguageResource.str_NotApplicable;
                communicationErrors = deviceLanguageResource.str_NotApplicable;
                substituteErrors = deviceLanguageResource.str_NotApplicable;
                headerErrors = deviceLanguageResource.str_NotApplicable;

                result = true;
            }

            return result;
        }//_readErrorCounters

        /// <summary>
        /// Read symbolic gauge name for all available gauges in the device node list, based on their unique address offsets. Symbolic names are returned by reference
        /// </summary>
        /// <param name="comPortNumber">Communication port on which the device is open</param>
        /// <param name="channelOpen">True if the channel is open already, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _readAllSymbolicGaugeNames(int comPortNumber, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            String symbolicName = "";


            //  read the current gauge symbolic names
            sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, onBoardGaugeNameStartAddress, 40, ref modbusCommandCode, ref packetLength);

            // One read of 40 registers returns 80 bytes at reply indices 3 to 82. Onboard names
            // start at byte 3, external names at 35 and Sprite names at 67, and each gauge's 8
            // bytes follow the previous gauge's.
            if (_sendData(comPortNumber, sendBuffer, "Read Symbolic Gauge Names - COMMAND: Read Inputer Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // Every node in the list gets a name from this single reply, so the nodes must
                // already exist; on an empty list nothing changes and true is still returned.
                for (int i = 0; i < mainDeviceList.ListSize; i++)
                {
                    symbolicName = "";

                    // The offset follows the node's group and gauge index; external gauge 2, for
                    // example, uses bytes 35 + 8 = 43 through 50. Sensor type 0 contributes
                    // nothing and ends with an empty name.
                    for (int j = 0; j < 8; j++)
                    {
                        switch (mainDeviceList.getDeviceNode(i).SensorTypeEnumeration)
                        {
                            case 0:
                                break;
                            case 1:
                                // Only printable ASCII (0x20 to 0x7E) is kept, so zero or unset
                                // bytes are dropped instead of turning into control characters.
                                if (globalReceiveBuffer[3 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)] > 0x1F && globalReceiveBuffer[3 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)] < 0x7F)
                                    symbolicName += System.Convert.ToChar(globalReceiveBuffer[3 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)]);
                                break;
                            case 2:
                                if (globalReceiveBuffer[35 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)] > 0x1F && globalReceiveBuffer[35 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)] < 0x7F)
                                    symbolicName += System.Convert.ToChar(globalReceiveBuffer[35 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)]);
                                break;
                            case 3:
                                if (globalReceiveBuffer[67 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)] > 0x1F && globalReceiveBuffer[67 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)] < 0x7F)
                                    symbolicName += System.Convert.ToChar(globalReceiveBuffer[67 + j + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * 8)]);
                                break;
                        }//Sensor Type
                    }//Loop for each byte in the input registers according to the memory map
                    // Trim removes the space padding that _writeSingleSymbolicGaugeName adds to
                    // names shorter than 8 characters.
                    symbolicName = symbolicName.Trim();
                    mainDeviceList.getDeviceNode(i).symbolicName = symbolicName;
                }//mainDeviceList

                // Success depends only on the read. Every node's name is overwritten, even with an
                // empty string.
                result = true;
            }//Success reading symbolic names

            return result;
        }//_readAllSymbolicGaugeNames

        /// <summary>
        /// Write symbolic gauge name, converts the parameterr string name to ASCII integer array and modbus writes to the device. Writes at offset based on the sensor type and gauge index stored in the node
        /// </summary>
        /// <param name="comPortNumber">Communication port on which the device is open</param>
        /// <param name="node">Device Node object containing SensorTypeEnumeration and GaugeIndex. SensorTypeEnumeration will be 0 if it's not found.</param>
        /// <param name="channelOpen">Bool value indicating whether the channel is already open, if so do not close on completion</param>
        /// <returns></returns>
        protected override bool _writeSingleSymbolicGaugeName(int comPortNumber, deviceNode node, String name, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            uint modbusWriteAddress = 0;
            char[] newName = new char[8];
            String returnString = "";

            //  based on the sensor type, determine the modbus address to write to
            switch (node.SensorTypeEnumeration)
            {
                case 0:
                    break;
                case 1:
                    // Each name takes 4 registers, so onboard gauge 3 writes at 240 + 8 = 248. The
                    // external and Sprite cases use the bases at 256 and 272, matching the byte
                    // offsets read by _readAllSymbolicGaugeNames.
                    modbusWriteAddress = System.Convert.ToUInt16(onBoardGaugeNameStartAddress + ((node.GaugeIndex - 1) * 4));
                    break;
                case 2:
                    modbusWriteAddress = System.Convert.ToUInt16(externalGaugeNameStartAddress + ((node.GaugeIndex - 1) * 4));
                    break;
                case 3:
                    modbusWriteAddress = System.Convert.ToUInt16(spriteGaugeNameStartAddress + ((node.GaugeIndex - 1) * 4));
                    break;
            }//write to memory map address

            //  convert name to 8 byte char array, and fill the remaining chars with spaces
            int iterator = 0;
            // At most 8 characters are copied, so a longer name is cut to its first 8.
            for (iterator = 0; iterator < name.Length && iterator < newName.Length; iterator++)
            {
                newName[iterator] = name[iterator];
            }

            // The rest is padded with spaces (char 32). When the name has 8 or more characters the
            // start index is already past the end and this loop does not run.
            iterator = name.Length;
            for (; iterator < newName.Length; iterator++)
            {
                newName[iterator] = System.Convert.ToChar(32);
            }//fill with space

            //  convert the char array to a byte array
            Byte[] tempBuffer = myTypeConversion.charArrayToByteArray(newName);

            //  Write multiple registers to (holding - offset, sprite - input, stored to flash)
            sendBuffer = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, modbusWriteAddress, tempBuffer, ref modbusCommandCode, ref packetLength);

            // The 8 bytes fill 4 holding registers from the computed address.
            if (_sendData(comPortNumber, sendBuffer, "Write Gauge Symbolic Name - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                //  Must record the device settings in order for symbolic gauge name to write correctly
                sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 0, true, ref modbusCommandCode, ref packetLength);
                // Coil 0 is the same record coil that _writeRecordOn and _writeCoils drive, so
                // this step also leaves recording switched on.
                if (_sendData(comPortNumber, sendBuffer, "Enable Recorder - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    //  read the message back from the gauge
                    sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, modbusWriteAddress, 4, ref modbusCommandCode, ref packetLength);

                    // This reads back the 4 registers just written. Bytes 3 to 10 of the reply
                    // hold the 8 name characters.
                    if (_sendData(comPortNumber, sendBuffer, "Read Back Gauge Symbolic Name - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
                    {
                        //  compose a string from the data contained in 3 - 9
                        if (globalReceiveBuffer.Length >= 11)
                        {
                            for (int iterator2 = 3; iterator2 < 11; iterator2++)
                            {
                                // Only printable ASCII is kept, the same filter
                                // _readAllSymbolicGaugeNames uses.
                                if (globalReceiveBuffer[iterator2] > 0x1F && globalReceiveBuffer[iterator2] < 0x7F)
                                    returnString += System.Convert.ToChar(globalReceiveBuffer[iterator2]);
                            }//byte array slice

                        }//valid byte buffer length
                    }//cmd read back symbolic name

                    //  Set the string object and update the node, assign the new Symbolic name to the node
                    node.symbolicName = returnString.Trim();
                    // The node's name is taken from the read-back text, trimmed, so the stored
                    // name is what the device actually holds.
                    result = true;

                }//recorder enable
            }//Write command

            return result;
        }//_writeSingleSymbolicGaugeName

        /// <summary>
        /// Read a specific gauge's calibration object, populate cff and cft data members for a polycal object. Returns calibration type which will be 1 for analog telemetry. If a piezo gauge is connected, the calibrationType will return (2)
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="node">Deviece Node object</param>
        /// <param name="calibrationType">Returns calibration type, 1.0 or 2.0 for analog telemetry. More digits can be used for other telemetry values. If a piezo gauge is connected, the calibrationType will return (2)</param>
        /// <param name="calibrationInfo">The complete calibration object containing a calberation list of polyCalibrations and a single polyCal</param>
        /// <param name="channelOpen"></param>
        /// <returns></returns>
        protected bool _readCalibrationBlock(int comPortNumber, uint startAddress, ref coefficientObject_PT coefficientObject, bool channelOpen)
        {
            bool sendStatus = false;
            Byte[] sendBuffer = null;
            bool overallResult = false;

            // The buffer is 256 bytes, which is 128 registers, read in two requests of 64
            // registers each.
            Byte[] coefficientBufferTemp = new Byte[gaugeRegisterAddressOffset];

            //  open com port if not already open
            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                // This reads the first 64 registers of the block. A failed first read leaves the
                // coefficient object untouched.
                sendBuffer = myModbusCommand.readInputRegister(modbusAddress, startAddress, 64, ref modbusCommandCode, ref packetLength);

                if (_sendData(comPortNumber, sendBuffer, "Read Calibration 1st Half - COMMAND: Read Input Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))//read initconfig values
                {
                    // This copies 128 bytes (reply 3 to 130) into positions 0 to 127 of the block
                    // buffer.
                    for (int i = 3; i < 3 + System.Convert.ToInt16(coefficientBufferTemp.Length * 0.5); i++)
                    {
                        coefficientBufferTemp[i - 3] = globalReceiveBuffer[i];
                    }

                    // The start advances by 256/2*0.5 = 64 registers, the length of the first
                    // read.
                    startAddress += System.Convert.ToUInt32(coefficientBufferTemp.Length / 2 * 0.5);
                    sendBuffer = myModbusCommand.readInputRegister(modbusAddress, startAddress, 64, ref modbusCommandCode, ref packetLength);

                    //read second half of cal block
                    if (_sendData(comPortNumber, sendBuffer, "Read Calibration 2nd Half - COMMAND: Read Input Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                    {

                        for (int ix = 3; ix < 3 + System.Convert.ToInt16(coefficientBufferTemp.Length * 0.5); ix++)
                        {
                            // The second reply fills positions 128 to 255, completing the 256-byte
                            // layout that _parseCalibration_PT expects.
                            coefficientBufferTemp[ix - 3 + System.Convert.ToInt16(coefficientBufferTemp.Length * 0.5)] = globalReceiveBuffer[ix];
                        }

                        // The block is parsed into the caller's object only after both halves have
                        // arrived.
                        _parseCalibration_PT(coefficientBufferTemp, ref coefficientObject);
                        overallResult = true;
                    }
                }

                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return overallResult;
        }//_readCalibrationBlock

        /// <summary>
        /// This is the mirror of _readCalibrationBlock. The 256-byte block from
        /// _prepareCalibrationByteArray_PT is written as two halves of 128 bytes (64 registers),
        /// first at startAddress and then at startAddress + 64.
        /// </summary>
        protected bool _writeCalibrationBlock(int comPortNumber, uint startAddress, coefficientObject_PT coefficientObject, bool channelOpen)
        {
            bool result = false;
            bool overallResult = false;
            byte[] sendBuffer = null;
            byte[] calBlock = null;
            byte[] calBlockHalf = null;


            //  open com port if not already open
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = openComPort(comPortNumber, false);
            }

            if (result)
            {
                //prepare the property arrays and device poll buffer
                calBlock = _prepareCalibrationByteArray_PT(coefficientObject);

                //prepare first half (since modbus can only write 64 registers)
                calBlockHalf = new byte[calBlock.Length / 2];
                int i = 0;
                // The first half is bytes 0 to 127 of the prepared block.
                for (i = 0; i < calBlock.Length * 0.5; i++)
                {
                    calBlockHalf[i] = calBlock[i];
                }

                sendBuffer = myModbusCommand.writeMultipleInputRegisters(modbusAddress, startAddress, calBlockHalf, ref modbusCommandCode, ref packetLength);

                if (_sendData(comPortNumber, sendBuffer, "Write Calibration 1st Half - COMMAND: Write Multiple Input Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    //  Copy the last 64 bytes into prepared first half array
                    i = System.Convert.ToInt16(calBlock.Length * 0.5);
                    // The same half array is reused for bytes 128 to 255, overwritten in place
                    // after the first request has been built and sent.
                    for (; i < calBlock.Length; i++)
                    {
                        calBlockHalf[i - System.Convert.ToInt16(calBlock.Length * 0.5)] = calBlock[i];
                    }

                    //  Write the second half of the calibration block
                    startAddress += System.Convert.ToUInt32(calBlock.Length / 2 * 0.5);
                    // The address advances by 256/2*0.5 = 64 registers, directly after the first
                    // half.
                    sendBuffer = myModbusCommand.writeMultipleInputRegisters(modbusAddress, startAddress, calBlockHalf, ref modbusCommandCode, ref packetLength);

                    if (_sendData(comPortNumber, sendBuffer, "Write Calibration 2nd Half - COMMAND: Write Multiple Input Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                    {
                        overallResult = true;
                    }
                }

                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return overallResult;
        }//_writeCalibrationBlock

        /// <summary>
        /// This reads an onboard gauge's pressure block and then its temperature block, and
        /// combines them into calibrationInfo.toolPolyCal. calibrationType is set to 1 whenever the
        /// port is usable, even if a block read later fails.
        /// </summary>
        protected override bool _readCalibrationFiles_PT(int comPortNumber, deviceNode node, ref uint calibrationType, ref calibrationObject calibrationInfo, bool channelOpen)
        {
            bool sendStatus = false;
            bool result = false;
            uint startAddress;
            coefficientObject_PT pressureObject = new coefficientObject_PT();
            coefficientObject_PT temperatureObject = new coefficientObject_PT();

            // The type and unit text are set here before parsing. _parseCalibration_PT does not
            // touch these fields, so they come only from this method.
            pressureObject.CT = "Pressure";
            pressureObject.CU = "psiA";

            temperatureObject.CT = "Temperature";
            temperatureObject.CU = "degC";


            //  open com port if not already open
            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                // Each gauge's calibration pair is 512 registers after the previous gauge's, and
                // the temperature block begins 0x100 registers after the pressure block. For gauge
                // 2 the blocks start at 0x2800 and 0x2900.
                startAddress = System.Convert.ToUInt16(((node.GaugeIndex - 1) * 512) + 0x2600);
                calibrationType = 1;

                if (_readCalibrationBlock(comPortNumber, startAddress, ref pressureObject, true))
                {
                    startAddress = System.Convert.ToUInt16(((node.GaugeIndex - 1) * 512) + 0x2700);
                    if (_readCalibrationBlock(comPortNumber, startAddress, ref temperatureObject, true))
                    {
                        // toolPolyCal is replaced only when both blocks have been read. If either
                        // read fails, the previous calibration stays.
                        calibrationInfo.toolPolyCal = new polyCal(pressureObject, temperatureObject);
                        result = true;
                    }
                }

                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return result;
        }//_readCalibrationFiles_PT

        /// <summary>
        /// This writes the pressure block and then the temperature block to the addresses
        /// _readCalibrationFiles_PT reads, then validates by reading them back. The node takes the
        /// written coefficients only when validation returns true.
        /// </summary>
        protected override bool _writeCalibrationFiles_PT(int comPortNumber, deviceNode deviceNode, coefficientObject_PT pressureCoefficients, coefficientObject_PT temperatureCoefficients, bool channelOpen)
        {
            bool sendStatus = false;
            bool result = false;
            uint startAddress = 0;
            float totalOperations = 2;
            float currentOperation = 0;

            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                updateToolStrip(deviceLanguageResource.str_WritingPressureCalibrations, 0, 0);
                setDebugText("Writing Pressure Coefficients");
                // The address is computed the same way as in _readCalibrationFiles_PT, so a write
                // and a later read hit the same registers.
                startAddress = System.Convert.ToUInt32(((deviceNode.GaugeIndex - 1) * 512) + 0x2600);
                if (_writeCalibrationBlock(comPortNumber, startAddress, pressureCoefficients, true))
                {
                    currentOperation++;
                    updateToolStrip(deviceLanguageResource.str_WritingTemperatureCalibrations, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                    setDebugText("Writing Temperature Coefficients");

                    startAddress = System.Convert.ToUInt32(((deviceNode.GaugeIndex - 1) * 512) + 0x2700);
                    if (_writeCalibrationBlock(comPortNumber, startAddress, temperatureCoefficients, true))
                    {
                        currentOperation++;
                        updateToolStrip(deviceLanguageResource.str_ValidatingCalibrationFiles, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                        // _validateCalibrationRegisters reads both blocks again and may add error
                        // messages to the node. It returns true after any successful read, even
                        // when the serial checks found mismatches.
                        if (_validateCalibrationRegisters(comPortNumber, deviceNode, true))
                        {
                            result = true;

                            // This replaces the read-back result stored during validation with the
                            // objects that were written.
                            deviceNode.calibrationInfo.toolPolyCal = new polyCal(pressureCoefficients, temperatureCoefficients);
                            updateToolStrip(deviceLanguageResource.str_CalFileSavedToDevice, 0, 0);
                        }
                    }
                }
                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return result;
        }//_writeCalibrationFiles_PT

        /// <summary>
        /// This decodes a 256-byte calibration block. Bytes 4-5 hold the update date, 6-7 the
        /// calibration date, 8-11 NT, PT, NP and PP, 16-17 the prefix, 18-19 the serial, 20-23 MT,
        /// 24-27 FP0 and 28-31 FT0. From byte 32 come (NP+1)(NT+1) coefficient floats, then span
        /// and zero. _prepareCalibrationByteArray_PT writes the same layout.
        /// </summary>
        protected override void _parseCalibration_PT(byte[] calibrationData, ref coefficientObject_PT coefficientObject)
        {
            int i;
            double floatValue;
            Byte[] floatBuffer = new Byte[4];
            String fullPrefix = "";
            // This is the same epoch as DateTime.FromOADate(0.0), so a stored day count matches
            // the OA dates that _prepareCalibrationByteArray_PT writes.
            DateTime dateTemp = new DateTime(1899, 12, 30);

            //  Date Last Updated at bytes 4 and 5
            dateTemp = dateTemp.AddDays(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[4], calibrationData[5]));
            coefficientObject.dateUpdated = dateTemp;

            //  Date Calibrated at bytes 6 and 7
            dateTemp = new DateTime(1899, 12, 30);
            dateTemp = dateTemp.AddDays(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[6], calibrationData[7]));
            coefficientObject.calibrationDate = dateTemp;

            // The order counts are single bytes. With them the coefficient count is (NP+1)(NT+1),
            // used both for the limit check and for the parsing loop.
            coefficientObject.NT = Convert.ToUInt16(calibrationData[8]);
            coefficientObject.PT = Convert.ToUInt16(calibrationData[9]);

            coefficientObject.NP = Convert.ToUInt16(calibrationData[10]);
            coefficientObject.PP = Convert.ToUInt16(calibrationData[11]);

            //  Reserved - bytes 12-15

            //  Prefix bytes 16 and 17
            if (calibrationData[16] > 0)
                fullPrefix = Convert.ToString((char)calibrationData[16]);
            // A zero byte is skipped, so the prefix may end up with one character or none. Trim
            // then removes space padding.
            if (calibrationData[17] > 0)
                fullPrefix += Convert.ToString((char)calibrationData[17]);

            //remove spaces
            fullPrefix = fullPrefix.Trim();

            coefficientObject.prefix = fullPrefix;

            // The serial comes from bytes 18-19, padded to five digits.
            // _validateCalibrationRegisters parses it back to a number to compare with the gauge's
            // serial.
            coefficientObject.serialNumber = myCommonUtils.padString(Convert.ToString(myTypeConversion.assembleFourByteUInt(0, 0, calibrationData[18], calibrationData[19])), '0', 5);

            floatBuffer[0] = calibrationData[20];
            floatBuffer[1] = calibrationData[21];
            floatBuffer[2] = calibrationData[22];
            floatBuffer[3] = calibrationData[23];

            // The bytes pass through picToFloat before hexToFloat, and the result is rounded to 3
            // decimals. The writer applies floatToHex and then floatToPic, the opposite order.
            coefficientObject.MT = Math.Round(myTypeConversion.hexToFloat(myTypeConversion.picToFloat(floatBuffer)), 3); ;

            // The block stores one float for both values, so MP is always copied from MT.
            coefficientObject.MP = coefficientObject.MT;
            // FP0 and FT0 are assembled from four bytes in the order
            // _prepareCalibrationByteArray_PT writes them: its BitConverter output reversed.
            coefficientObject.FP0 = myTypeConversion.assembleFourByteUInt(calibrationData[24], calibrationData[25], calibrationData[26], calibrationData[27]);
            coefficientObject.FT0 = myTypeConversion.assembleFourByteUInt(calibrationData[28], calibrationData[29], calibrationData[30], calibrationData[31]);

            //  Ignore calibration coefficients if the value gets too high
            if (((coefficientObject.NP + 1) * (coefficientObject.NT + 1)) <= 36)
            {
                //  Begin parsing the files for the coefficient array
                i = 32;
                // At most 36 coefficients are parsed, so reads end by byte 32 + 36*4 + 8 = 184,
                // inside the 256-byte buffer. For NP = 3 and NT = 2 there are 12 coefficients in
                // bytes 32 to 79, span in 80-83 and zero in 84-87. Above the limit, coefficients,
                // span and zero keep their old values.
                double[] coeffs = new double[((coefficientObject.NP + 1) * (coefficientObject.NT + 1))];
                for (int j = 0; j < ((coefficientObject.NP + 1) * (coefficientObject.NT + 1)); j++)
                {
                    floatValue = 0;

                    floatBuffer[0] = calibrationData[i];
                    i++;
                    floatBuffer[1] = calibrationData[i];
                    i++;
                    floatBuffer[2] = calibrationData[i];
                    i++;
                    floatBuffer[3] = calibrationData[i];
                    i++;
                    floatValue = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(floatBuffer));

                    // NaN coefficients, such as those from erased 0xFF bytes, are stored as 0.
                    // Span and zero are not filtered this way.
                    if (Double.IsNaN(floatValue))
                        floatValue = 0;

                    coeffs[j] = floatValue;
                }//  Coefficient Array

                // A new array replaces the old one, sized exactly to (NP+1)(NT+1).
                coefficientObject.coefficients = coeffs;

                //  Get Span value
                floatBuffer[0] = calibrationData[i];
                i++;
                floatBuffer[1] = calibrationData[i];
                i++;
                floatBuffer[2] = calibrationData[i];
                i++;
                floatBuffer[3] = calibrationData[i];
                i++;
                coefficientObject.span = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(floatBuffer));

                //  Get Zero value
                floatBuffer[0] = calibrationData[i];
                i++;
                floatBuffer[1] = calibrationData[i];
                i++;
                floatBuffer[2] = calibrationData[i];
                i++;
                floatBuffer[3] = calibrationData[i];
                coefficientObject.zero = myTypeConversion.hexToFloat(myTypeConversion.picToFloat(floatBuffer));
            }//Safety check to prevent coefficients from causing a crash
        }//_parseCalibration_PT

        /// <summary>
        /// This builds the 256-byte block that _parseCalibration_PT reads. Header bytes come first,
        /// then the coefficients, span and zero from byte 32, and every byte after zero is filled
        /// with 0xFF.
        /// </summary>
        protected override byte[] _prepareCalibrationByteArray_PT(coefficientObject_PT coefficientObject)
        {
            byte[] buffer;
            int calibrationDateOA;
            int updateDateOA;
            int j;
            byte[] polyByteArray = new byte[gaugeRegisterAddressOffset];

            // Dates become whole OA day counts. Convert.ToInt32 rounds to the nearest integer, so
            // a time later than midday is stored as the next day's count.
            calibrationDateOA = Convert.ToInt32(coefficientObject.calibrationDate.ToOADate(), englishCanadaCultureInfo);
            updateDateOA = Convert.ToInt32(DateTime.Now.ToOADate(), englishCanadaCultureInfo);

            //  Reserved flags
            polyByteArray[0] = 0xFF;
            // Bytes 0 to 3 are filled with 0xFF; the parser does not read them.
            polyByteArray[1] = 0xFF;
            polyByteArray[2] = 0xFF;
            polyByteArray[3] = 0xFF;

            //  Prepare the date values for writing 
            buffer = BitConverter.GetBytes(updateDateOA);
            // buffer[1] and then buffer[0] store the low 16 bits high byte first on a
            // little-endian host, matching the two-byte date the parser reads.
            polyByteArray[4] = buffer[1];
            polyByteArray[5] = buffer[0];

            buffer = BitConverter.GetBytes(calibrationDateOA);
            polyByteArray[6] = buffer[1];
            polyByteArray[7] = buffer[0];

            // The counts are clamped to one byte: any value above 255 is stored as 0xFF.
            if (coefficientObject.NT > 255)
                polyByteArray[8] = 0xFF;
            else if (coefficientObject.NT < 0)
                polyByteArray[8] = 0x00;
            else
                polyByteArray[8] = Convert.ToByte(coefficientObject.NT);

            if (coefficientObject.PT > 255)
                polyByteArray[9] = 0xFF;
            else if (coefficientObject.PT < 0)
                polyByteArray[9] = 0x00;
            else
                polyByteArray[9] = Convert.ToByte(coefficientObject.PT);

            if (coefficientObject.NP > 255)
                polyByteArray[10] = 0xFF;
            else if (coefficientObject.NP < 0)
                polyByteArray[10] = 0x00;
            else
                polyByteArray[10] = Convert.ToByte(coefficientObject.NP);

            if (coefficientObject.PP > 255)
                polyByteArray[11] = 0xFF;
            else if (coefficientObject.PP < 0)
                polyByteArray[11] = 0x00;
            else
                polyByteArray[11] = Convert.ToByte(coefficientObject.PP);

            //scratchpad
            polyByteArray[12] = 0x00;
            // Bytes 12 to 15 are zero; the parser skips them.
            polyByteArray[13] = 0x00;
            polyByteArray[14] = 0x00;
            polyByteArray[15] = 0x00;

            //prefix
            if (coefficientObject.prefix.Length >= 2)
            {
                // Only a prefix of two or more characters is stored, and only its first two
                // characters. A shorter prefix becomes two zero bytes, which the parser skips.
                polyByteArray[16] = Convert.ToByte(coefficientObject.prefix[0]);
                polyByteArray[17] = Convert.ToByte(coefficientObject.prefix[1]);
            }
            else
            {
                polyByteArray[16] = 0x00;
                polyByteArray[17] = 0x00;
            }

            // parseFormatedSerialNumber turns the formatted serial back into a number. Only its
            // low 16 bits are stored, high byte first, matching bytes 18-19 in the parser.
            buffer = BitConverter.GetBytes(myCommonUtils.parseFormatedSerialNumber(coefficientObject.serialNumber));
            polyByteArray[18] = buffer[1];
            polyByteArray[19] = buffer[0];

            //MP (assigned same value as MT
            buffer = myTypeConversion.floatToHex(coefficientObject.MT);
            // MT is stored once; the parser copies it into MP.
            buffer = myTypeConversion.floatToPic(buffer);
            polyByteArray[20] = buffer[0];
            polyByteArray[21] = buffer[1];
            polyByteArray[22] = buffer[2];
            polyByteArray[23] = buffer[3];

            //FP0
            buffer = BitConverter.GetBytes(coefficientObject.FP0);
            // Taking the BitConverter bytes in reverse stores FP0 and FT0 most significant byte
            // first on a little-endian host.
            polyByteArray[24] = buffer[3];
            polyByteArray[25] = buffer[2];
            polyByteArray[26] = buffer[1];
            polyByteArray[27] = buffer[0];
            //FT0
            buffer = BitConverter.GetBytes(coefficientObject.FT0);
            polyByteArray[28] = buffer[3];
            polyByteArray[29] = buffer[2];
            polyByteArray[30] = buffer[1];
            polyByteArray[31] = buffer[0];

            //Coefficients
            j = 32;
            // This writes (NP+1)(NT+1) coefficients from byte 32, 4 bytes each. A null
            // coefficients array raises NullReferenceException, which is caught so that entry is
            // written as 0.0.
            for (int x = 0; x < ((coefficientObject.NP + 1) * (coefficientObject.NT + 1)); x++)
            {
                //  Load each coefficient
                try
                {
                    buffer = myTypeConversion.floatToHex(coefficientObject.coefficients[x]);
                }
                catch (NullReferenceException)
                {
                    //  convert the number to a zero
                    buffer = myTypeConversion.floatToHex(0.0);
                }
                buffer = myTypeConversion.floatToPic(buffer);
                polyByteArray[j] = buffer[0];
                j++;
                polyByteArray[j] = buffer[1];
                j++;
                polyByteArray[j] = buffer[2];
                j++;
                polyByteArray[j] = buffer[3];
                j++;
            }


            //cffSpan
            buffer = myTypeConversion.floatToHex(coefficientObject.span);
            // Span follows the last coefficient directly, then zero, which is where the parser
            // expects them.
            buffer = myTypeConversion.floatToPic(buffer);
            polyByteArray[j] = buffer[0];
            j++;
            polyByteArray[j] = buffer[1];
            j++;
            polyByteArray[j] = buffer[2];
            j++;
            polyByteArray[j] = buffer[3];
            j++;

            //cffZero
            buffer = myTypeConversion.floatToHex(coefficientObject.zero);
            buffer = myTypeConversion.floatToPic(buffer);
            polyByteArray[j] = buffer[0];
            j++;
            polyByteArray[j] = buffer[1];
            j++;
            polyByteArray[j] = buffer[2];
            j++;
            polyByteArray[j] = buffer[3];
            j++;

            //  Fill remaining bytes with 0xFF
            for (int k = j; k < polyByteArray.Length; k++)
            {
                // Everything after zero is 0xFF, so the unused tail of the block is the same on
                // every write.
                polyByteArray[k] = 0xFF;
            }

            return polyByteArray;
        }//_prepareCalibrationByteArray_PT

        /// <summary>
        /// This reads a gauge's calibration from the device into its node and records problems in
        /// node.errorConditionsList with statusOK false. It returns false only for a null node or a
        /// failed read.
        /// </summary>
        protected override bool _validateCalibrationRegisters(int comPortNumber, deviceNode deviceNode, bool channelOpen)
        {
            bool result = false;
            uint calibrationType = 0;


            if (deviceNode != null)
            {
                // Nodes other than onboard gauges return true with statusOK false, and no read is
                // made.
                if (deviceNode.SensorTypeEnumeration != 1)
                {
                    result = true;
                    deviceNode.statusOK = false;
                    return result;
                }

                setDebugText("VALIDATING CALIBRATION FILES");
                // The read goes straight into deviceNode.calibrationInfo, so a successful read
                // replaces the node's previous polynomial calibration.
                if (_readCalibrationFiles_PT(comPortNumber, deviceNode, ref calibrationType, ref deviceNode.calibrationInfo, channelOpen))
                {
                    if (deviceNode.calibrationInfo.toolPolyCal != null)
                    {

                        // The first check: the pressure block's serial, parsed back to a number,
                        // must equal the gauge serial read from its register block.
                        if (myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber) != deviceNode.serialNumber)
                        {
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + '\n' + deviceLanguageResource.str_Gauge + ": " + deviceNode.serialNumber + '\n' + deviceLanguageResource.str_CalibrationFile + ": " + myCommonUtils.parseFormatedSerialNumber(deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber));
                        }

                        //  Validate file serial numbers
                        if (deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber != deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber)
                        {
                            // The second check compares the formatted serial strings of the
                            // pressure and temperature blocks.
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CffCftSerialsDoNotMatch + '\n' + "cff " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber + '\n' + "cft " + deviceLanguageResource.str_Serial + ": " + deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber);
                        }

                        //  Verify calibration coefficients - initialization calibration
                        if (this.compareCalibrations_PT(deviceNode.calibrationInfo, initializationCalibrations))
                        {
                            // A true result from compareCalibrations_PT against
                            // initializationCalibrations marks the stored calibration as the
                            // initialization set.
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add("cff " + deviceLanguageResource.str_InitializationCalDetected + ".");
                        }

                        //  Verify calibration coefficients - initialization calibration
                        if (this.compareCalibrations_PT(deviceNode.calibrationInfo, initializationCalibrations))
                        {
                            deviceNode.statusOK = false;
                            deviceNode.errorConditionsList.Add("cft " + deviceLanguageResource.str_InitializationCalDetected + ".");
                        }

                    }
                    else
                    {
                        // The read succeeded but produced no calibration object, and this is
                        // reported with the communication-failure message.
                        deviceNode.statusOK = false;
                        deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                    }

                    // This returns true after a successful read even when the checks above found
                    // errors, so callers must look at statusOK and errorConditionsList.
                    result = true;
                }
                else
                {
                    result = false;
                    deviceNode.statusOK = false;
                    deviceNode.errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                }
            }

            return result;
        }//_validateCalibrationRegisters

        /// <summary>
        /// Query, parse, and validate the gauge counts for all connected Gauges
        /// </summary>
        /// <param name="gaugeIndex">1 based value for internal gauges, 7+ for external gauges, 15+ for sprie gauges, starting at left in Adapt3</param>
        /// <param name="node">The device node containing the output objects to be updated</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _sampleIndividualGauge(int comPortNumber, deviceNode node, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            uint startAddress;
            double tempData;
            Byte[] floatBuffer = new byte[4];

            try
            {
                // The onboard block is the default. The switch picks the group base; external
                // gauge 2, for example, becomes 256 + 2048 + 3 = 2307.
                startAddress = System.Convert.ToUInt32(((node.GaugeIndex - 1) * gaugeRegisterAddressOffset) + internalGaugeStartAddress + 3);//3 register offset to repeadted gauge type
                switch (node.SensorTypeEnumeration)
                {
                    case 0:
                        break;
                    case 1:
                        startAddress = System.Convert.ToUInt32(((node.GaugeIndex - 1) * gaugeRegisterAddressOffset) + internalGaugeStartAddress + 3);//3 register offset to repeadted gauge type
                        break;
                    case 2:
                        startAddress = System.Convert.ToUInt32(((node.GaugeIndex - 1) * gaugeRegisterAddressOffset) + externalGaugeStartAddress + 3);
                        break;
                    case 3:
                        startAddress = System.Convert.ToUInt32(((node.GaugeIndex - 1) * gaugeRegisterAddressOffset) + spriteGaugeStartAddress + 3);
                        break;
                }
                // This reads 15 registers from block register 3. Reply bytes 5-8 and 9-12 are two
                // floats, 13-16 and 17-20 are two raw counts, and 29-32 is the voltage.
                sendBuffer = myModbusCommand.readInputRegister(modbusAddress, startAddress, 15, ref modbusCommandCode, ref packetLength);

                // This passes 0 where other requests pass maxMessageRetries.
                if (_sendData(comPortNumber, sendBuffer, "Query Gauge Counts - Read Input Register", responseWaitTime, 0, 0, channelOpen))
                {
                    //  Convert to Float
                    floatBuffer[0] = globalReceiveBuffer[5];
                    floatBuffer[1] = globalReceiveBuffer[6];
                    floatBuffer[2] = globalReceiveBuffer[7];
                    floatBuffer[3] = globalReceiveBuffer[8];
                    // Real output 0 and output 1 are stored on the node straight from the decoded
                    // floats.
                    node.setRealOutputSample(0, myTypeConversion.hexToFloat(floatBuffer));

                    floatBuffer[0] = globalReceiveBuffer[9];
                    floatBuffer[1] = globalReceiveBuffer[10];
                    floatBuffer[2] = globalReceiveBuffer[11];
                    floatBuffer[3] = globalReceiveBuffer[12];
                    node.setRealOutputSample(1, myTypeConversion.hexToFloat(floatBuffer));

                    // Each raw value is compared with the previous sample stored on the node. An
                    // equal value adds one to that channel's repeat count, any change resets it to
                    // 0, and then the new value is stored.
                    tempData = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[13], globalReceiveBuffer[14], globalReceiveBuffer[15], globalReceiveBuffer[16]);
                    //  Compare to Last Sample and increment the the repeated count value if they are the same
                    if (tempData == node.getRawOutputSample(0))
                        node.setRepeatedRawSampleCount(0, node.getRepeatedRawSampleCount(0) + 1);
                    else
                        node.setRepeatedRawSampleCount(0, 0);
                    node.setRawOutputSample(0, tempData);

                    tempData = myTypeConversion.assembleFourByteUInt(globalReceiveBuffer[17], globalReceiveBuffer[18], globalReceiveBuffer[19], globalReceiveBuffer[20]);
                    //  Compare to Last Sample and increment the the repeated count value if they are the same
                    if (tempData == node.getRawOutputSample(1))
                        node.setRepeatedRawSampleCount(1, node.getRepeatedRawSampleCount(1) + 1);
                    else
                        node.setRepeatedRawSampleCount(1, 0);
                    node.setRawOutputSample(1, tempData);

                    floatBuffer[0] = globalReceiveBuffer[29];
                    floatBuffer[1] = globalReceiveBuffer[30];
                    floatBuffer[2] = globalReceiveBuffer[31];
                    floatBuffer[3] = globalReceiveBuffer[32];
                    // The voltage float from reply bytes 29-32 is stored on the node.
                    node.voltageOutput = myTypeConversion.hexToFloat(floatBuffer);

                    result = true;
                }
            }
            catch (System.IndexOutOfRangeException)
            {
            }
            // A short reply that raises IndexOutOfRangeException returns false. Values already
            // stored on the node during this call stay stored.
            return result;
        }//_sampleIndividualGauge


        /// <summary>
        /// Read D3 board clock registers, converts values to DateTime object from individual registers 9 - 14
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="time">Date time object</param>
        /// <returns>True on success, false otherwise</returns>
        protected virtual bool _readClock(int comPortNumber, ref DateTime time, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            int clockYear = 0;
            int clockMonth = 0;
            int clockDate = 0;
            int clockHour = 0;
            int clockMinute = 0;
            int clockSecond = 0;

            // Three holding registers from register 8 give six BCD bytes at reply 3 to 8: the year
            // within the century, then month, day, hour, minute and second.
            sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 8, 3, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Read Clock Registers - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                try
                {
                    // A BCD byte 0x12 decodes to 12. The year byte is offset by 2000, so only
                    // years 2000 to 2099 can be represented.
                    clockYear = (int)myTypeConversion.BCDToInt(globalReceiveBuffer[3]) + 2000;
                    clockMonth = (int)myTypeConversion.BCDToInt(globalReceiveBuffer[4]);
                    clockDate = (int)myTypeConversion.BCDToInt(globalReceiveBuffer[5]);
                    clockHour = (int)myTypeConversion.BCDToInt(globalReceiveBuffer[6]);
                    clockMinute = (int)myTypeConversion.BCDToInt(globalReceiveBuffer[7]);
                    clockSecond = (int)myTypeConversion.BCDToInt(globalReceiveBuffer[8]);

                    // An impossible combination, such as month 0, throws here. The catch leaves
                    // time unchanged.
                    time = new DateTime(clockYear, clockMonth, clockDate, clockHour, clockMinute, clockSecond);
                }
                catch
                {
                    //  If an exception occurs, the system time will be set to the date time value, causing an offset until this function resolves correctly on next poll
                }

                // This returns true whenever the reply arrived, even if the date could not be
                // built.
                result = true;
            }

            return result;
        }//_readClock

        /// <summary>
        /// Write device clock, writes individual registers (9-14) and validates the write within a specified tolerence (+- 60 seconds)
        /// </summary>
        /// <param name="sendMessage">Value of writeToDebug bool variable</param>
        /// <returns>True on successful write and validate, false otherwise</returns>
        protected virtual bool _writeClock(int comPortNumber, DateTime time, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            Byte[] writeData = new byte[6];

            int clockYear = time.Year;
            int clockMonth = time.Month;
            int clockDate = time.Day;
            int clockHour = time.Hour;
            int clockMinute = time.Minute;
            int clockSecond = time.Second;

            // Years before 2000 are written as 2000, because only the two-digit offset from 2000
            // is stored.
            if (clockYear - 2000 < 0)
                clockYear = 2000;
            writeData[0] = myTypeConversion.intToBCD(clockYear - 2000);

            writeData[1] = myTypeConversion.intToBCD(clockMonth);
            writeData[2] = myTypeConversion.intToBCD(clockDate);
            writeData[3] = myTypeConversion.intToBCD(clockHour);
            writeData[4] = myTypeConversion.intToBCD(clockMinute);
            writeData[5] = myTypeConversion.intToBCD(clockSecond);

            // This writes 6 bytes (3 registers) from register 8, the same registers _readClock
            // reads.
            sendBuffer = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 8, writeData, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Write Clock Registers 9 - 11 - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The expected time uses the clamped year, so validation compares against what was
                // actually written.
                DateTime expectedDateTime = new DateTime(clockYear, clockMonth, clockDate, clockHour, clockMinute, clockSecond);
                // The read-back must be 0 to 60 seconds later than the written time. A device
                // clock that reads earlier than the written time fails.
                result = _validateClock(comPortNumber, expectedDateTime, 0, 60, channelOpen);
            }

            return result;
        }//_writeClock

        /// <summary>
        /// Validate time difference between an expected value for the board-clock and then values read on the board
        /// </summary>
        /// <param name="expectedDateTime">Expected value of the clock</param>
        /// <param name="lowerLimit">Lower limit of acceptable time difference in seconds</param>
        /// <param name="upperLimit">Upper limit of acceptable time difference in seconds</param>
        /// <returns>True if timing is valid, false otherwise</returns>
        protected bool _validateClock(int comPortNumber, DateTime expectedDateTime, int lowerLimit, int upperLimit, bool channelOpen)
        {
            bool quitFlag = false;
            DateTime ifTime = DateTime.FromOADate(0.0);

            setDebugText("Verifying Clock");

            // If the clock cannot be read, the method returns false without any comparison.
            if (_readClock(comPortNumber, ref ifTime, channelOpen))
            {
                try
                {
                    // A positive difference means the device clock is ahead. Both limits are
                    // inclusive, so with 0 and 60 a difference of exactly 60 seconds passes.
                    var time_dif = ifTime.Subtract(expectedDateTime);

                    if ((time_dif.TotalSeconds >= lowerLimit) && (time_dif.TotalSeconds <= upperLimit))
                    {
                        setDebugText("Clock Test Passed");
                        quitFlag = true;
                    }
                    else
                    {
                        setDebugText("Clock Deviation is too High");
                        quitFlag = false;
                    }

                    setDebugText("Expected Time: " + expectedDateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                    setDebugText("Actual Time: " + ifTime.ToString("yyyy/MM/dd HH:mm:ss"));
                    setDebugText("Time Difference: " + System.Convert.ToString(time_dif.Seconds) + " seconds");
                    setDebugText("");
                }
                catch  (ArgumentOutOfRangeException)
                {
                    // This path logs the failure and returns false instead of letting the
                    // exception reach the caller.
                    setDebugText("Clock Test Failed");
                    setDebugText("Expected Time: " + expectedDateTime.ToString("yyyy/MM/dd HH:mm:ss"));
                    setDebugText("Actual Time: Invalid Time Value");
                    setDebugText("Time Difference: Uncalculatable");
                    setDebugText("");
                    quitFlag = false;
                }
            }
            else
            {
                quitFlag = false;
            }

            return quitFlag;
        }//validateClock

        /// <summary>
        /// Write the record enable (data logging) to the ini file, without reading or updating the receivedData object (like when data logging)
        /// </summary>
        /// <param name="sendMessage">Value of writeToDebug bool variable</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _writeRecordOn(int comPortNumber, bool enableRecordOn, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;

            // Coil 0 is the record coil, the same one _writeCoils writes first from
            // deviceSettings.recordOn.
            sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 0, enableRecordOn, ref modbusCommandCode, ref packetLength);

            result = _sendData(comPortNumber, sendBuffer, "Set Record Enable - COMMAND: Write Coil", responseWaitTime, 0, maxMessageRetries, channelOpen);

            return result;
        }

        /// <summary>
        /// Write the Modbus Address for the Device, and validate the write
        /// </summary>
        /// <param name="comPortNumber">Communication port on which the device is connected</param>
        /// <param name="newModbusAddress">Valid modbus address, 1 - 250</param>
        /// <returns>True if new modbus address has been written to device, false otherwise</returns>
        protected override bool _writeModbusAddress(int comPortNumber, uint newModbusAddress, bool channelOpen)
        {
            float totalOperations = 2;
            float currentOperation = 0;
            bool result = false;
            bool overallResult = false;
            byte[] sendBuffer = null;

            // Only 1 to 249 are written. Any other value returns true without contacting the
            // device, which callers treat as success.
            if ((newModbusAddress > 0) && (newModbusAddress < 250))
            {
                if (channelOpen)
                {
                    result = true;
                }
                else
                {
                    result = openComPort(comPortNumber, false);
                }

                if (result)
                {
                    updateToolStrip(deviceLanguageResource.str_WritingModbusAddress, 0, 0);
                    //read the global num tools register byte value
                    sendBuffer = myModbusCommand.readInputRegister(modbusAddress, 3, 1, ref modbusCommandCode, ref packetLength);

                    // The low byte of register 3 holds the global tool count, which must survive
                    // the address change.
                    if (_sendData(comPortNumber, sendBuffer, "Read Global Num Tools - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        //combine the existing global num tools with the new modbus address into 2 byte register
                        Byte gnumtoolstemp = globalReceiveBuffer[4];

                        // The new address goes in the high byte and the preserved count in the low
                        // byte: address 20 with a count of 4 gives 20*256 + 4 = 5124.
                        sendBuffer = myModbusCommand.writeInputRegister(modbusAddress, 3, (newModbusAddress * 256) + gnumtoolstemp, ref modbusCommandCode, ref packetLength);

                        if (_sendData(comPortNumber, sendBuffer, "Write new modbus address - COMMAND: Write Single Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            // This request goes to the new address, so a reply shows the device
                            // has switched.
                            sendBuffer = myModbusCommand.readInputRegister(newModbusAddress, 3, 1, ref modbusCommandCode, ref packetLength);

                            if (_sendData(comPortNumber, sendBuffer, "Read Modbus Address - CMD - Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                            {
                                //  set the device settings object and the modbusAddress if confirmed
                                if (System.Convert.ToInt16(globalReceiveBuffer[3]) == newModbusAddress)
                                {
                                    // The cached address and the settings change only when the
                                    // read-back high byte matches. A reply with another value
                                    // still returns true.
                                    modbusAddress = (uint)newModbusAddress;
                                    deviceSettings.newModbusAddress = newModbusAddress;
                                }

                                updateToolStrip(deviceLanguageResource.str_ModbusAddressWritten, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));
                                overallResult = true;
                            }
                            else
                            {
                                //retrieve the broadcast modbus address
                                sendBuffer = myModbusCommand.readInputRegister(250, 3, 1, ref modbusCommandCode, ref packetLength);

                                // If the new address does not reply, the device is asked at
                                // address 250 for the address it actually uses. That address is
                                // adopted and the user is told. This path also returns true.
                                if (_sendData(comPortNumber, sendBuffer, "Read Modbus Address Broadcast Address - CMD - Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                                {
                                    modbusAddress = System.Convert.ToUInt16(globalReceiveBuffer[3]);
                                    deviceSettings.newModbusAddress = modbusAddress;
                                    setMessageBoxMessageText(deviceLanguageResource.ModbusAddressErrorMessage1 + System.Convert.ToChar(13) + System.Convert.ToChar(13) + deviceLanguageResource.str_RequestedModbusAddress + ": " + System.Convert.ToString(newModbusAddress) + System.Convert.ToChar(13) + deviceLanguageResource.str_ActualModbusAddress + ": " + System.Convert.ToString(System.Convert.ToInt16(globalReceiveBuffer[3])), 1);
                                    overallResult = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed first read of register 3 returns false before anything is
                        // written.
                        overallResult = false;
                    }

                    if (!channelOpen)
                    {
                        closeComPort();
                    }
                }//open com port
            }
            else
            {
                overallResult = true;
            }

            return overallResult;
        }//_writeModbusAddress

        /// <summary>
        /// Super method for _writeDeviceSettings, _writeClock, _writeModbusAddress, and _writeSampleRate Done in sequence on 'Apply' button
        /// </summary>
        /// <param name="deviceSetup">Desired setup object to write to device</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _setupDevice(int comPortNumber, SAUSetup deviceSetup, bool channelOpen)
        {
            float totalOperations = 3;
            float currentOperation = 0;
            bool result = false;
            bool overallResult = false;

            byte[] sendBuffer;
            char[] tempChars;
            String prefix = "";
            String fullSerialString = "";
            uint sampleRate = 0;

            // For a 4-byte serial, reversing the BitConverter bytes on a little-endian host puts
            // the most significant byte first, so bytes 2 and 3 carry the low 16 bits. Bytes 0 and
            // 1 are replaced below by the prefix characters.
            Byte[] writeBuffer = BitConverter.GetBytes(deviceSetup.serialNumber);
            writeBuffer = myTypeConversion.reverseByteArray(writeBuffer);

            //  open com port if not already open
            if (channelOpen)
            {
                result = true;
            }
            else
            {
                result = openComPort(comPortNumber, false);
            }

            // The steps run in order: address, sample rate, clock, serial. Each runs only after
            // the previous one succeeded, and a failure logs which step stopped the setup. Only a
            // verified serial number makes the result true.
            if (result)
            {
                //  Update the user entered prefix from the constructor 
                tempChars = deviceResource.deviceIDPrefix_192.ToCharArray();
                // The prefix is written only when it has at least two characters. Otherwise bytes
                // 0 and 1 keep the high bytes of the serial.
                if (tempChars.Length > 1)
                {
                    writeBuffer[0] = System.Convert.ToByte(tempChars[0]);
                    writeBuffer[1] = System.Convert.ToByte(tempChars[1]);
                }

                //  Write the Modbus Address
                if (_writeModbusAddress(comPortNumber, deviceSetup.modbusAddress, true))
                {
                    currentOperation++;
                    // The progress step advances only after the address write returned true, which
                    // includes the case where the address was outside 1 to 249 and was skipped.
                    updateToolStrip(deviceLanguageResource.str_SettingSampleRate, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                    //  Write the Sample Rate
                    if (_writeSampleRate(comPortNumber, deviceSetup.sampleRate, true))
                    {
                        // The rate is read back and compared. deviceSettings.sampleRate is updated
                        // only on an exact match.
                        if (_readSampleRate(comPortNumber, ref sampleRate, true))
                        {
                            if (sampleRate == deviceSetup.sampleRate)
                            {
                                deviceSettings.sampleRate = sampleRate;

                                currentOperation++;
                                updateToolStrip(deviceLanguageResource.str_SettingClock, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                //  Write the Clock
                                if (_writeClock(comPortNumber, DateTime.Now, true))
                                {
                                    // The clock is set from the PC's current time and validated by
                                    // read-back within 0 to 60 seconds.
                                    currentOperation++;
                                    updateToolStrip(deviceLanguageResource.str_WritingDeviceSerialNumber, 0, (System.Convert.ToInt16((currentOperation / totalOperations) * 100)));

                                    //  Write the Device Serial Number
                                    sendBuffer = myModbusCommand.writeMultipleInputRegisters(modbusAddress, 1, writeBuffer, ref modbusCommandCode, ref packetLength);

                                    // This writes the 4-byte buffer to input registers 1 and 2:
                                    // the prefix in register 1 and the number in register 2, which
                                    // is the layout _getDeviceInformation reads.
                                    if (_sendData(comPortNumber, sendBuffer, "Write Serial Number - COMMAND: Write Multiple Input Registers", responseWaitTime, 0, maxMessageRetries, true))
                                    {
                                        //  Read the Device Serial Number
                                        sendBuffer = myModbusCommand.readInputRegister(modbusAddress, 1, 2, ref modbusCommandCode, ref packetLength);

                                        //  validate the device 
                                        if (_sendData(comPortNumber, sendBuffer, "Read Serial Number - COMMAND: Read Input Registers", responseWaitTime, 0, maxMessageRetries, true))
                                        {
                                            //  extract characters
                                            prefix += System.Convert.ToChar(globalReceiveBuffer[3]);
                                            // The read-back number is not padded, so the
                                            // comparison is against prefix + 123 rather than
                                            // prefix + 00123. The stored string is padded
                                            // afterwards.
                                            prefix += System.Convert.ToChar(globalReceiveBuffer[4]);

                                            //  read back number
                                            fullSerialString = prefix + System.Convert.ToString(((System.Convert.ToInt16(globalReceiveBuffer[5], englishCanadaCultureInfo) << 8) + System.Convert.ToInt16(globalReceiveBuffer[6], englishCanadaCultureInfo)));

                                            // The expected text is built from the same prefix
                                            // resource and the requested serial, so a prefix
                                            // shorter than two characters can never match.
                                            if ((deviceResource.deviceIDPrefix_192 + System.Convert.ToString(deviceSetup.serialNumber)).Equals(fullSerialString))
                                            {
                                                deviceSerialNumber_int = deviceSetup.serialNumber;
                                                deviceSerialNumber_string = prefix + myCommonUtils.padString(System.Convert.ToString(deviceSerialNumber_int), '0', 5);
                                                deviceSettings.deviceSerialNumber_int = deviceSerialNumber_int;
                                                overallResult = true;
                                            }
                                            else
                                            {
                                                setDebugText("Device Serial Numbers Does Not Match");
                                                setDebugText("Wriiten: " + (deviceResource.deviceIDPrefix_192 + System.Convert.ToString(deviceSetup.serialNumber)));
                                                setDebugText("Read: " + fullSerialString);
                                            }
                                        }
                                    }//write serial number
                                }//Write clock
                                else
                                {
                                    setDebugText("Setting Clock Failed");
                                }
                            }
                            else
                            {
                                setDebugText("Sample Rate Does not Match");
                                setDebugText("Written: " + System.Convert.ToString(deviceSetup.sampleRate));
                                setDebugText("Read: " + System.Convert.ToString(sampleRate));
                            }
                        }//  Read Sample Rate
                        else
                        {
                            setDebugText("Cannot Read Sample Rate");
                        }
                    }//Write sample rate
                    else
                    {
                        setDebugText("Cannot Set Sample Rate");
                    }
                }//write modbus address
                else
                {
                    setDebugText("Cannot Change Modbus Address");
                }

                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return overallResult;
        }//_setupDevice

        /// <summary>
        /// Overrides the base factoryDefaultDevice method
        /// </summary>
        /// <param name="sendMessage">Set to true to write messages to debug, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        protected override bool _factoryReset(int comPortNumber, bool channelOpen)
        {
            bool sendStatus = false;
            bool result = false;
            byte[] sendBuffer = null;
            uint coilArrayIndex = 0;

            //  open com port if not already open
            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                // Coil 15 requests a return to defaults on reboot. If it already reads 1 a reset
                // is pending, so the user is warned and true is returned without a write.
                if (_readCoils(comPortNumber, 15, 1, ref coilArrayIndex, true))
                {
                    if (coilArrayIndex == 1)
                    {
                        result = true;
                        setMessageBoxMessageText(deviceLanguageResource.str_FactoryDefaultsInProgressWarning1 + System.Convert.ToChar(13) + System.Convert.ToChar(13) + deviceLanguageResource.str_FactoryDefaultsInProgressWarning2, 1);
                    }
                    else
                    {
                        // Setting the coil only schedules the reset. Nothing here reboots the
                        // device.
                        sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 15, true, ref modbusCommandCode, ref packetLength);
                        if (_sendData(comPortNumber, sendBuffer, "Set Return to Default State on Reboot - COMMAND: Write Single Coil", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            result = true;
                        }
                    }
                }
                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return result;
        }//Factory Reset

        /// <summary>
        /// Coil 8 requests detection of new modules. If it already reads 1, the user is warned and
        /// false is returned. Otherwise the coil is set and a reset command follows, and the result
        /// is that of the reset, which is always true.
        /// </summary>
        protected override bool _detectModules(int comPortNumber, bool channelOpen)
        {
            bool sendStatus = false;
            bool result = false;
            uint coilArrayIndex = 0;
            byte[] sendBuffer = null;

            //  open com port if not already open
            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                if (_readCoils(comPortNumber, 8, 1, ref coilArrayIndex, true))
                {
                    if (coilArrayIndex == 1)
                    {
                        setMessageBoxMessageText(deviceLanguageResource.str_DetectModulesWarningMessage1 + System.Convert.ToChar(13) + deviceLanguageResource.str_DetectModulesWarningMessage2, 1);
                    }
                    else
                    {
                        sendBuffer = myModbusCommand.writeSingleCoil(modbusAddress, 8, true, ref modbusCommandCode, ref packetLength);
                        if (_sendData(comPortNumber, sendBuffer, "Detect New Modules - COMMAND: Write Single Coil", responseWaitTime, 0, maxMessageRetries, true))
                        {
                            result = _sendHardwareResetCommand(comPortNumber, true);
                        }
                    }
                }
                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return result;
        }//_detectNewModules

        /// <summary>
        /// Send reset function to device, there is no reply for this command
        /// </summary>
        /// <returns>Always returns true</returns>
        protected override bool _sendHardwareResetCommand(int comPortNumber, bool channelOpen)
        {
            bool result = true;
            byte[] sendBuffer = null;

            sendBuffer = myModbusCommand.triggerDeviceReset(modbusAddress, ref modbusCommandCode, ref packetLength);
            // This passes 0 retries and discards the outcome, so the method reports true even when
            // nothing was sent.
            _sendData(comPortNumber, sendBuffer, "Send Reset", responseWaitTime, 0, 0, channelOpen);

            return result;
        }//_sendHardwareResetCommand

        /// <summary>
        /// Specific function for reading 4 - 20 Toggle values, reads module 1 and module 2 toggle value for both outputs through the read holding register function
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <returns>True on success, false otherwise</returns>
        protected virtual bool _read4to20ToggleValues(int comPortNumber, bool channelOpen)
        {
            bool sendStatus = false;
            // result starts true, so when neither module is enabled the method succeeds without
            // any request. Each enabled module that fails to reply sets it false without stopping
            // the other module's read.
            bool result = true;
            byte[] sendBuffer = null;

            //  open com port if not already open
            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                if (deviceSettings.fourToTwentyModule1)
                {
                    // Module 1 uses register 103 and module 2 uses 104. The high byte is output
                    // 1's toggle value and the low byte is output 2's.
                    sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 103, 1, ref modbusCommandCode, ref packetLength);
                    if (_sendData(comPortNumber, sendBuffer, "Read 4 to 20 Toggle (Module 1) - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        deviceSettings.module1Output1ToggleValue = globalReceiveBuffer[3];
                        deviceSettings.module1Output2ToggleValue = globalReceiveBuffer[4];
                    }
                    else
                    {
                        result = false;
                    }
                }
                if (deviceSettings.fourToTwentyModule2)
                {
                    sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 104, 1, ref modbusCommandCode, ref packetLength);
                    if (_sendData(comPortNumber, sendBuffer, "Read 4 to 20 Toggle (Module 2) - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        deviceSettings.module2Output1ToggleValue = globalReceiveBuffer[3];
                        deviceSettings.module2Output2ToggleValue = globalReceiveBuffer[4];
                    }
                    else
                    {
                        result = false;
                    }
                }
                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return result;
        }//_read4to20ToggleSwitches


        /// <summary>
        /// Writes the 4 to 20 output for module 1 toggle values - a two byte value that contains the toggle values for both gauges connected to module 1
        /// </summary>
        /// <param name="channel1ToggleValue">Any gauges connected to the device</param>
        /// <param name="channel2ToggleValue">Any gauges connected to the device</param>
        /// <param name="moduleNumber">Zero if module one not connected, 1 if module one is enabled, 2 if module two is enabled</param>
        /// <returns>True on success, false otherwise</returns>
        protected bool _write4To20ToggleValues(int comPortNumber, byte channel1ToggleValue, byte channel2ToggleValue, uint moduleNumber, bool channelOpen)
        {
            byte[] sendBuffer = null;

            // Module number 1 writes register 103 and 2 writes 104. Output 1 goes in the high
            // byte, where _read4to20ToggleValues reads it.
            sendBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 103 + moduleNumber - 1, myTypeConversion.assembleFourByteUInt(0, 0, channel1ToggleValue, channel2ToggleValue), ref modbusCommandCode, ref packetLength);
            return _sendData(comPortNumber, sendBuffer, "Write 4 to 20 Toggle - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen);
        }//_write4To20ToggleValues

        /// <summary>
        /// Read the low and high span values on modules 1 and 2 outputs 1 and 2
        /// </summary>
        /// <param name="comPortNumber">Communication port number on PC</param>
        /// <returns>True on success, false otherwise</returns>
        private bool _read4to20Span(int comPortNumber, bool channelOpen)
        {
            bool result = true;
            byte[] sendBuffer = null;
            uint startAddress = 0;

            byte[] result1 = new byte[4];
            double result2 = 0;
            double result3 = 0;
            double result4 = 0;
            double result5 = 0;


            // This reads 9 span registers for each node and stores four floats across its two
            // channels. The first failed read stops the loop and returns false.
            for (int i = 0; i < mainDeviceList.ListSize; i++)
            {
                switch (mainDeviceList.getDeviceNode(i).SensorTypeEnumeration)
                {
                    case 0:
                        break;
                    case 1:
                        startAddress = System.Convert.ToUInt32(internalGauge4to20SpanStartAddress + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * gaugeRegisterAddressOffset));
                        break;
                    case 2:
                        startAddress = System.Convert.ToUInt32(externalGauge4to20SpanStartAddress + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * gaugeRegisterAddressOffset));
                        break;
                    case 3:
                        startAddress = System.Convert.ToUInt32(spriteGauge4to20SpanStartAddress + ((mainDeviceList.getDeviceNode(i).GaugeIndex - 1) * gaugeRegisterAddressOffset));
                        break;
                }//  read the gauge index corresponding to the 4 to 20 span start address

                // Reply bytes 3-10 are span registers 0-3 (channel 1 low and high), and bytes
                // 13-20 are registers 5-8 (channel 2). This is the same 5-register split
                // _write4To20Span uses.
                sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, startAddress, 9, ref modbusCommandCode, ref packetLength);
                if (_sendData(comPortNumber, sendBuffer, "Read Span Value - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    result1[0] = globalReceiveBuffer[3];
                    result1[1] = globalReceiveBuffer[4];
                    result1[2] = globalReceiveBuffer[5];
                    result1[3] = globalReceiveBuffer[6];
                    result2 = myTypeConversion.hexToFloat(result1);
                    result1[0] = globalReceiveBuffer[7];
                    result1[1] = globalReceiveBuffer[8];
                    result1[2] = globalReceiveBuffer[9];
                    result1[3] = globalReceiveBuffer[10];
                    result3 = myTypeConversion.hexToFloat(result1);
                    result1[0] = globalReceiveBuffer[13];
                    result1[1] = globalReceiveBuffer[14];
                    result1[2] = globalReceiveBuffer[15];
                    result1[3] = globalReceiveBuffer[16];
                    result4 = myTypeConversion.hexToFloat(result1);
                    result1[0] = globalReceiveBuffer[17];
                    result1[1] = globalReceiveBuffer[18];
                    result1[2] = globalReceiveBuffer[19];
                    result1[3] = globalReceiveBuffer[20];
                    result5 = myTypeConversion.hexToFloat(result1);

                    //  Write the return values to Device Node Information
                    mainDeviceList.getDeviceNode(i).fourToTwentyChannelList[0].lowSpan = result2;
                    mainDeviceList.getDeviceNode(i).fourToTwentyChannelList[0].highSpan = result3;
                    mainDeviceList.getDeviceNode(i).fourToTwentyChannelList[1].lowSpan = result4;
                    mainDeviceList.getDeviceNode(i).fourToTwentyChannelList[1].highSpan = result5;
                }
                else
                {
                    result = false;
                    break;
                }
            }//loop for each output (1 - 8)

            return result;
        }//_read4to20Span

        /// <summary>
        /// Writes the low and high span values to the specified toggle value
        /// </summary>
        /// <param name="comPortNumber">Communication port number on PC</param>
        /// <param name="channelToggleValue">Pressure measurement for full scale value</param>
        /// <param name="lowSpan">Temperature measurement for low value</param>
        /// <param name="highSpan">Temperature measurement for high value</param>
        /// <returns>True on success, false otherwise</returns>
        private bool _write4To20Span(int comPortNumber, byte channelToggleValue, double lowSpan, double highSpan, bool channelOpen)
        {
            bool result = true;
            uint startWriteAddress = 0;
            uint alignmentOffset = 0;
            byte[] highSpanConverted;
            byte[] lowSpanConverted;
            byte[] writeBuffer;
            byte[] sendBuffer = null;
            deviceNode currentNode;

            // The target gauge is found by toggle value in mainDeviceList. A value that no node
            // owns returns true without writing.
            int indexResult = mainDeviceList.search4to20ChannelToggleValue(channelToggleValue);
            if (indexResult > -1)
            {
                currentNode = mainDeviceList.getDeviceNode(indexResult);

                // Odd toggle values are a gauge's first channel, at span offset 0; even ones are
                // its second channel, at offset 5. Toggle 4 belongs to onboard gauge 2, so it
                // writes at 1042 + 5 + 256 = 1303.
                if ((channelToggleValue % 2) == 0)
                    alignmentOffset = 5;
                else
                    alignmentOffset = 0;

                switch (currentNode.SensorTypeEnumeration)
                {
                    case 0:
                        break;
                    case 1:
                        startWriteAddress = System.Convert.ToUInt32(internalGauge4to20SpanStartAddress + alignmentOffset + ((currentNode.GaugeIndex - 1) * gaugeRegisterAddressOffset));
                        break;
                    case 2:
                        startWriteAddress = System.Convert.ToUInt32(externalGauge4to20SpanStartAddress + alignmentOffset + ((currentNode.GaugeIndex - 1) * gaugeRegisterAddressOffset));
                        break;
                    case 3:
                        startWriteAddress = System.Convert.ToUInt32(spriteGauge4to20SpanStartAddress + alignmentOffset + ((currentNode.GaugeIndex - 1) * gaugeRegisterAddressOffset));
                        break;
                }//  gauge group

                //convert Full scale and Temperature Low Span to byte arrays
                lowSpanConverted = myTypeConversion.floatToHex(lowSpan);
                // Each span becomes 4 bytes, the same float encoding _detectGauges decodes with
                // hexToFloat.
                highSpanConverted = myTypeConversion.floatToHex(highSpan);

                //  always write all 8 bytes, even is 4 to 20 is the only value. High span value is ignored elsewhere.
                writeBuffer = new byte[lowSpanConverted.Length + highSpanConverted.Length];

                //  Load up the write buffer with full scale and temperature low/high span values
                int i = 0;
                // The low span fills bytes 0-3 and the high span bytes 4-7, four registers in all.
                for (; i < lowSpanConverted.Length; i++)
                    writeBuffer[i] = lowSpanConverted[i];
                i = 0;
                for (; i < highSpanConverted.Length; i++)
                    writeBuffer[i + 4] = highSpanConverted[i];

                //  Validate the write, if successful the result is returned as true, otherwise the returned value is false
                sendBuffer = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, startWriteAddress, writeBuffer, ref modbusCommandCode, ref packetLength);

                if (!_sendData(comPortNumber, sendBuffer, "Write 4 - 20 Span - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    result = false;
                }
            }

            return result;
        }//_write4To20Span

        /// <summary>
        /// Read sample rate from input register, 1 - base overload (!)
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="sampleRate">Reference enroy, sample rate</param>
        /// <returns></returns>
        protected bool _readSampleRate(int comPortNumber, ref uint sampleRate, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;

            // Register 7 holds the sample rate as one 16-bit value.
            sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 7, 1, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Read Sampling Rate - COMMAND: Read Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The high byte comes first: reply bytes 0x01 and 0x2C give 256 + 44 = 300.
                sampleRate = System.Convert.ToUInt32(globalReceiveBuffer[3]) << 8 | System.Convert.ToUInt32(globalReceiveBuffer[4]);
                result = true;
            }

            return result;
        }//_readSampleRate

        /// <summary>
        /// Writes the sample rate to the device, and read back at the same moment in time with a filterable bool value for sending the _sendData message to the log
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="sampleRate">Sampel rate, integer value, uint32</param>
        ///<param name="writeToDebug">Bool value, true to log this request in the debug log file, false otherwise</param>
        /// <returns></returns>
        protected bool _writeSampleRate(int comPortNumber, uint sampleRate, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;

            // sampleRate cannot be greater than SHORT max (required to write single integer value to _sendData)
            if (sampleRate <= 65535)
            {
                // Values above 65535 are refused without a request, and the method returns false.
                sendBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 7, sampleRate, ref modbusCommandCode, ref packetLength);

                if (_sendData(comPortNumber, sendBuffer, "Write Sampling Rate - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
                {
                    result = true;
                }
            }

            return result;
        }//writeSampleRate

        /// <summary>
        /// Write connected device flags, 16 bit integer
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="deviceSettings">deviceSettings object containing boolean flag values for connected devices</param>
        /// <param name="channelOpen">True if channel is already open, false otherwise</param>
        /// <returns></returns>
        protected virtual bool _writeConnectedDeviceFlags(int comPortNumber, SAUSettings deviceSettings, bool channelOpen)
        {
            bool sendStatus = false;
            bool result = false;
            byte[] sendBuffer = null;
            int valueConnectedDevices1 = 0;
            int valueConnectedDevices2 = 0;

            //  open com port if not already open
            if (channelOpen)
            {
                sendStatus = true;
            }
            else
            {
                sendStatus = openComPort(comPortNumber, false);
            }

            if (sendStatus)
            {
                // Both flag words are built from deviceSettings on top of the values last read
                // from the device.
                _getConnectedDevices(deviceSettings, ref valueConnectedDevices1, ref valueConnectedDevices2);

                // Flag 1 goes to register 17 and flag 2 to register 18. If flag 1 fails, flag 2 is
                // not written.
                sendBuffer = myModbusCommand.writeInputRegister(modbusAddress, 17, System.Convert.ToUInt16(valueConnectedDevices1), ref modbusCommandCode, ref packetLength);

                if (_sendData(comPortNumber, sendBuffer, "Write Connected Device Flag 1 - COMMAND: Write Input Register", responseWaitTime, 0, maxMessageRetries, true))
                {
                    sendBuffer = myModbusCommand.writeInputRegister(modbusAddress, 18, System.Convert.ToUInt16(valueConnectedDevices2), ref modbusCommandCode, ref packetLength);

                    if (_sendData(comPortNumber, sendBuffer, "Write Connected Device Flag 2 - COMMAND: Write Input Register", responseWaitTime, 0, maxMessageRetries, true))
                    {
                        result = true;
                    }
                }
                //  close the communication channel
                if (!channelOpen)
                {
                    closeComPort();
                }
            }//open com port

            return result;
        }//_writeConnectedDeviceFlags

        /// <summary>
        /// Write the total number of Permanent Onboard gauges, and external gauges
        /// </summary>
        /// <param name="comPortNumber">Communication port number for open port</param>
        /// <param name="totalOnboardGauges">Integer value for number of Onboard Gauges (1-250)</param>
        /// <param name="totalExternalGauges">Integer value for number of External Gauges (1-250)</param>
        /// <returns></returns>
        protected bool _writeNumberOfPermanentGauges(int comPortNumber, uint totalOnboardGauges, uint totalExternalGauges, bool channelOpen)
        {
            bool result = true;
            byte[] sendBuffer = null;

            // Each count is clamped to 255 so it fits in one byte of the register.
            if (totalOnboardGauges > 255)
                totalOnboardGauges = 255;

            if (totalExternalGauges > 255)
                totalExternalGauges = 255;

            // The onboard count goes in the high byte and the second count in the low byte, the
            // split _getDeviceInformation reads back: 3 onboard gauges with external telemetry
            // enabled give 3*256 + 1 = 769.
            UInt16 tempBuffer = Convert.ToUInt16(myTypeConversion.assembleFourByteUInt(0, 0, Convert.ToByte(totalOnboardGauges), Convert.ToByte(totalExternalGauges)));

            sendBuffer = myModbusCommand.writeSingleHoldingRegister(modbusAddress, 6, tempBuffer, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Write Number of Tools - COMMAND: Write Holding Register", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }//_writeNumberOfPermanentGauges

        /// <summary>
        /// Read gain and voltage values
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="gaugeGainList">Reference List of integers representing gain entries</param>
        /// <param name="gaugeVoltageList">Reference List of doubles representing voltage settings</param>
        /// <returns>True on success, false otherwise</returns>
        private bool _readGainVoltageRegisters(int comPortNumber, ref List<int> gaugeGainList, ref List<double> gaugeVoltageList, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;

            //  initalize the list
            gaugeGainList = new List<int>();
            // Both ref lists are replaced with new empty lists before the read, so a failed read
            // leaves the caller with empty lists.
            gaugeVoltageList = new List<double>();

            //  attempt to read the gain-voltage registers
            sendBuffer = myModbusCommand.readHoldingRegister(modbusAddress, 97, 6, ref modbusCommandCode, ref packetLength);
            // Six registers from 97 give 12 bytes at reply 3 to 14, matching the 12-byte buffer
            // _writeGainVoltageRegisters writes. Byte 3 is the gain and byte 4 is unused. The
            // voltages form sections for 1, 2, 3 and 4 gauges at bytes 5, 6-7, 8-10 and 11-14.
            if (_sendData(comPortNumber, sendBuffer, "Read Gain / Voltage Registers D3X - COMMAND: Read Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The device stores one gain, so the same looked-up value is added four times.
                gaugeGainList.Add(gainRangeIntegerLookup(globalReceiveBuffer[3]));
                gaugeGainList.Add(gainRangeIntegerLookup(globalReceiveBuffer[3]));
                gaugeGainList.Add(gainRangeIntegerLookup(globalReceiveBuffer[3]));
                gaugeGainList.Add(gainRangeIntegerLookup(globalReceiveBuffer[3]));


                // Each case takes its own section and fills the remaining entries from the tail of
                // the 4-gauge section, so the list always has four entries. With 2 gauges, for
                // example, the entries come from bytes 6, 7, 13 and 14. Any count outside 1 to 4
                // uses the 4-gauge section.
                switch (totalNumberOfInternalGauges)
                {
                    case (1):
                        //  Add a byte from a different position on the reg statck
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[5]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[12]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[13]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[14]));
                        break;
                    case (2):
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[6]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[7]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[13]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[14]));
                        break;
                    case (3):
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[8]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[9]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[10]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[14]));
                        break;
                    case (4):
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[11]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[12]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[13]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[14]));
                        break;
                    default:
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[11]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[12]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[13]));
                        gaugeVoltageList.Add(voltageRangeDecimalLookup(globalReceiveBuffer[14]));
                        break;
                }//  switch on number of gauges

                result = true;
            }

            return result;
        }//_readGainVoltageRegisters

        /// <summary>
        /// Write gain and voltage registers, always write all 4 gain - voltage values, validate after completion
        /// </summary>
        /// <param name="comPortNumber">Communication port number</param>
        /// <param name="gaugeGainList">List of integers representing gain entries</param>
        /// <param name="gaugeVoltageList">List of doubles representing voltage settings</param>
        /// <param name="channelOpen">true if the communication channel is already open, false otherwise</param>
        /// <returns>True on success, false otherwise</returns>
        private bool _writeGainVoltageRegisters(int comPortNumber, List<int> gaugeGainList, List<double> gaugeVoltageList, bool channelOpen)
        {
            bool result = false;
            byte[] sendBuffer = null;
            byte[] writeBuffer = new byte[12];
            List<int> gaugeGainListReadBack = new List<int>();
            List<double> gaugeVoltageListReadBack = new List<double>();

            //  fill the entire write buffer with NIL code
            for (int x = 0; x < writeBuffer.Length; x++)
                writeBuffer[x] = 0;

            // The gain comes from entry 0 only. A null or empty list leaves byte 0 as zero.
            if (gaugeGainList != null)
            {
                if (gaugeGainList.Count > 0)
                {
                    writeBuffer[0] = gainRangeByteLookup(gaugeGainList[0]);
                }
            }

            writeBuffer[1] = 0x0;

            if (gaugeVoltageList != null)
            {
                // Voltages are written only when there are at least four entries; otherwise bytes
                // 2-11 stay zero. Entry k is repeated in every section that has room for it, so
                // each per-count read layout in _readGainVoltageRegisters returns the same four
                // values that were written.
                if (gaugeVoltageList.Count >= maximumInternalGauges)
                {
                    writeBuffer[2] = voltageRangeByteLookup(gaugeVoltageList[0]);

                    writeBuffer[3] = voltageRangeByteLookup(gaugeVoltageList[0]);
                    writeBuffer[4] = voltageRangeByteLookup(gaugeVoltageList[1]);

                    writeBuffer[5] = voltageRangeByteLookup(gaugeVoltageList[0]);
                    writeBuffer[6] = voltageRangeByteLookup(gaugeVoltageList[1]);
                    writeBuffer[7] = voltageRangeByteLookup(gaugeVoltageList[2]);

                    writeBuffer[8] = voltageRangeByteLookup(gaugeVoltageList[0]);
                    writeBuffer[9] = voltageRangeByteLookup(gaugeVoltageList[1]);
                    writeBuffer[10] = voltageRangeByteLookup(gaugeVoltageList[2]);
                    writeBuffer[11] = voltageRangeByteLookup(gaugeVoltageList[3]);
                }
            }

            // All 12 bytes go in one request to the six registers from 97.
            sendBuffer = myModbusCommand.writeMultipleHoldingRegisters(modbusAddress, 97, writeBuffer, ref modbusCommandCode, ref packetLength);

            if (_sendData(comPortNumber, sendBuffer, "Write Gain / Voltage Registers D3X - COMMAND: Write Multiple Holding Registers", responseWaitTime, 0, maxMessageRetries, channelOpen))
            {
                // The read-back is parsed using the current totalNumberOfInternalGauges, so the
                // section compared depends on the gauge count read at connect.
                if (_readGainVoltageRegisters(comPortNumber, ref gaugeGainListReadBack, ref gaugeVoltageListReadBack, channelOpen))
                {
                    try
                    {
                        //  if multiple gains are read back as 4 separate 4 gain values, then the result is false, the call method must force multiple gains to be off in the Device Settings object in for this to validate correctly
                        if (gaugeGainList[0] == gaugeGainListReadBack[0])
                        {
                            if (gaugeVoltageListReadBack != null && gaugeVoltageList != null)
                            {
                                if (gaugeVoltageListReadBack.Count == gaugeVoltageList.Count)
                                {
                                    // Every voltage entry must match exactly, and lists of
                                    // different lengths fail. This relies on
                                    // voltageRangeDecimalLookup returning the same double that was
                                    // passed to voltageRangeByteLookup.
                                    result = true;

                                    for (int i = 0; i < gaugeVoltageList.Count; i++)
                                    {
                                        if (gaugeVoltageListReadBack[i] != gaugeVoltageList[i])
                                        {
                                            result = false;
                                            break;
                                        }
                                    }//  validate gain and voltage registers
                                }//safety check
                            }//safety check
                        }//safety check
                    }
                    catch
                    {
                        // Any exception, such as a null or empty gain list at index 0, makes
                        // validation fail instead of reaching the caller.
                        result = false;
                    }
                }//Read gain and voltage registers
            }//Write gain and voltage registers

            return result;
        }//_writeGainVoltageRegisters

        /// <summary>
        /// /// exportSettingsToFile_XML - Writes current device and deviceSettings values to an XML format file
        /// </summary>
        /// <param name="fileName">String file name</param>
        /// <param name="deviceSettings">SAUSettings object that contains device settings to write or save in the file. Allows settings to be saved before they are even sent to the device</param>
        /// <param name="softwareVersion"></param>
        public override void exportSettingsToFile_XML(String fileName, SAUSettings exportDeviceSettings, String softwareVersion)
        {
            string pressureUnitsString = "";
            string temperatureUnitsString = "";


            // XmlWriter.Create creates or overwrites the target, and the using block disposes the
            // writer even if writing throws.
            using (XmlWriter outputFile = XmlWriter.Create(fileName))
            {
                outputFile.WriteStartDocument();

                // The header comments describe the connected device from this class's fields. The
                // elements further down come from exportDeviceSettings.
                outputFile.WriteComment("Software Version: " + softwareVersion);
                outputFile.WriteComment("Device: " + deviceName);
                outputFile.WriteComment("Device ID: " + deviceID);
                outputFile.WriteComment("Model: " + modelNumber_string);
                outputFile.WriteComment("Firmware Date: " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));

                outputFile.WriteStartElement("Main");

                outputFile.WriteComment("File Version");
                outputFile.WriteStartElement("FileVersion");
                outputFile.WriteElementString(xml_version, "1");
                outputFile.WriteEndElement();

                outputFile.WriteComment("Device Infomration");
                outputFile.WriteStartElement("DeviceInfomration");
                outputFile.WriteElementString(xmlSettings_deviceName, deviceName);
                outputFile.WriteElementString(xmlSettings_deviceID, System.Convert.ToString(deviceID));
                outputFile.WriteElementString(xmlSettings_modelNumber, modelNumber_string);
                outputFile.WriteElementString(xmlSettings_firmwareDate, firmwareDate.ToString(deviceResource.standardShortDateFormat));
                // The serial and address come from exportDeviceSettings, so settings not yet
                // applied, such as a changed address, are exported as they stand.
                outputFile.WriteElementString(xmlSettings_SerialNumber, System.Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
                outputFile.WriteElementString(xmlSettings_modbusAddress, System.Convert.ToString(exportDeviceSettings.newModbusAddress));
                outputFile.WriteEndElement();

                // Bar is checked first, matching the coil logic where the bar coil overrides
                // kPa/PSI. If no flag is set, the element is written empty.
                if (exportDeviceSettings.unitsPressure_Bar)
                    pressureUnitsString = deviceLanguageResource.str_Bar;
                else if (exportDeviceSettings.unitsPressure_kPa)
                    pressureUnitsString = deviceLanguageResource.str_kPa;
                else if (exportDeviceSettings.unitsPressure_PSI)
                    pressureUnitsString = deviceLanguageResource.str_psi;

                if (exportDeviceSettings.unitsTemperature_Celsius)
                    temperatureUnitsString = deviceLanguageResource.str_CelsiusAbbr;
                else if (exportDeviceSettings.unitsTemperature_Fahrenheit)
                    temperatureUnitsString = deviceLanguageResource.str_FahrenheitAbbr;
                else if (exportDeviceSettings.unitsTemperature_Kelvin)
                    temperatureUnitsString = deviceLanguageResource.str_KelvinAbbr;

                outputFile.WriteComment("Units Of Measure");
                outputFile.WriteStartElement("UnitsOfMeasure");
                outputFile.WriteElementString(xmlSettings_pressureUnits, pressureUnitsString);
                outputFile.WriteElementString(xmlSettings_temperatureUnits, temperatureUnitsString);
                outputFile.WriteEndElement();

                outputFile.WriteComment("General Settings");
                outputFile.WriteStartElement("GeneralSettings");
                outputFile.WriteElementString(xmlSettings_displayToggle, System.Convert.ToString(exportDeviceSettings.displayToggle));
                outputFile.WriteElementString(xmlSettings_logRawCounts, System.Convert.ToString(exportDeviceSettings.logRawCounts));
                outputFile.WriteElementString(xmlSettings_fourToTwentyModule1, System.Convert.ToString(exportDeviceSettings.fourToTwentyModule1));
                outputFile.WriteElementString(xmlSettings_fourToTwentyModule2, System.Convert.ToString(exportDeviceSettings.fourToTwentyModule2));
                outputFile.WriteElementString(xmlSettings_impliedDecimal, System.Convert.ToString(exportDeviceSettings.impliedDecimal));
                outputFile.WriteElementString(xmlSettings_SamplingRate, System.Convert.ToString(exportDeviceSettings.sampleRate));
                outputFile.WriteEndElement();

                outputFile.WriteComment("Clock");
                outputFile.WriteStartElement("Clock");
                outputFile.WriteElementString(xmlSettings_syncClock, System.Convert.ToString(exportDeviceSettings.syncClockWithPC));
                outputFile.WriteComment("Date Time Format: " + deviceResource.standardLongDateFormat);
                outputFile.WriteElementString(xmlSettings_DateTime, exportDeviceSettings.internalClock.ToString(deviceResource.standardLongDateFormat));
                outputFile.WriteEndElement();

                outputFile.WriteComment("Sensors");
                // This element stays open around the Gain and Voltage elements and is closed after
                // Voltage, so both lists nest inside it.
                outputFile.WriteStartElement("Sensors");
                outputFile.WriteElementString(xmlSettings_totalInternalGauges, System.Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
                outputFile.WriteElementString(xmlSettings_singlePermenentPiezoQuartzToggle, System.Convert.ToString(exportDeviceSettings.piezoGauge));
                outputFile.WriteElementString(xmlSettings_enableExternalTelemetry1, System.Convert.ToString(exportDeviceSettings.externalTelemetry1));
                outputFile.WriteElementString(xmlSettings_enableSprite1, System.Convert.ToString(exportDeviceSettings.slave1));
                outputFile.WriteElementString(xmlSettings_enableSprite2, System.Convert.ToString(exportDeviceSettings.slave2));


                outputFile.WriteComment(xmlSettings_gain);
                outputFile.WriteStartElement(xmlSettings_gain);

                // The empty catch keeps a failure inside the list from skipping the
                // WriteEndElement that closes Gain.
                try
                {
                    if (exportDeviceSettings.gaugeGainList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeGainList.Count; i++)
                        {
                            // Element names get a 1-based suffix, so the first gain is written as
                            // xmlSettings_gainGauge followed by 1.
                            outputFile.WriteElementString(xmlSettings_gainGauge + System.Convert.ToString(i + 1), System.Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                        }
                    }
                }
                catch
                {
                }
                outputFile.WriteEndElement();

                outputFile.WriteComment("Voltage");
                outputFile.WriteStartElement("Voltage");
                try
                {
                    if (exportDeviceSettings.gaugeVoltageList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                        {
                            // Voltages are written with englishCanadaCultureInfo, so the decimal
                            // separator does not depend on the user's locale.
                            outputFile.WriteElementString(xmlSettings_voltageGauge + System.Convert.ToString(i + 1), System.Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], englishCanadaCultureInfo));
                        }
                    }
                }
                catch
                {
                }
                outputFile.WriteEndElement();


                // This closes the Sensors element opened above.
                outputFile.WriteEndElement();

                outputFile.WriteComment("Four to Twenty Modules");
                outputFile.WriteStartElement("FourToTwenty");

                outputFile.WriteComment("Module 1");
                outputFile.WriteStartElement("Module1");
                outputFile.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
                outputFile.WriteElementString(xmlSettings_4to20Toggle_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
                outputFile.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));

                outputFile.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
                outputFile.WriteElementString(xmlSettings_4to20Toggle_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
                outputFile.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));
                outputFile.WriteEndElement();

                outputFile.WriteComment("Module 2");
                outputFile.WriteStartElement("Module2");
                outputFile.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
                outputFile.WriteElementString(xmlSettings_4to20Toggle_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
                outputFile.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));

                outputFile.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
                outputFile.WriteElementString(xmlSettings_4to20Toggle_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
                outputFile.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));
                outputFile.WriteEndElement();

                outputFile.WriteEndElement();

                // This closes Main. WriteEndDocument then finishes the document.
                outputFile.WriteEndElement();

                outputFile.WriteEndDocument();
            }
        }//exportSettingsToFile1_XML

        /// <summary>
        /// exportSettingsToFile - Writes current device and deviceSettings values to an ASCII text file
        /// </summary>
        /// <param name="fileName">String file name</param>
        /// <param name="deviceSettings">SAUSettings object that contains device settings to write or save in the file. Allows settings to be saved before they are even sent to the device</param>
        /// <param name="SoftwareVersion"></param>
        public override void exportSettingsToFile_ASCII(String fileName, SAUSettings exportDeviceSettings, String softwareVersion)
        {
            string pressureUnitsString = "";
            string temperatureUnitsString = "";

            // StreamWriter creates or overwrites the target, and the using block closes it on
            // every path.
            using (StreamWriter outputFile = new StreamWriter(fileName))
            {
                outputFile.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
                outputFile.WriteLine();

                // The device line uses productName and generationName from the constructor rather
                // than deviceName, which the XML export uses.
                outputFile.WriteLine(deviceLanguageResource.str_Device + ": " + productName + " (" + generationName + ")");
                outputFile.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + System.Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
                outputFile.WriteLine(deviceLanguageResource.str_DeviceID + ": " + deviceID);
                outputFile.WriteLine(deviceLanguageResource.str_Model + ": " + modelNumber_string);
                outputFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(deviceResource.standardOutputDateFormat));
                outputFile.WriteLine(deviceLanguageResource.str_ModbusAddress + ": " + System.Convert.ToString(exportDeviceSettings.newModbusAddress));
                outputFile.WriteLine();

                if (exportDeviceSettings.unitsPressure_Bar)
                    pressureUnitsString = deviceLanguageResource.str_Bar;
                else if (exportDeviceSettings.unitsPressure_kPa)
                    pressureUnitsString = deviceLanguageResource.str_kPa;
                else if (exportDeviceSettings.unitsPressure_PSI)
                    pressureUnitsString = deviceLanguageResource.str_psi;

                // Celsius is checked first here, while the pressure choice puts bar first. Full
                // unit names are written, not the abbreviations used in the XML export.
                if (exportDeviceSettings.unitsTemperature_Celsius)
                    temperatureUnitsString = deviceLanguageResource.str_Celsius;
                else if (exportDeviceSettings.unitsTemperature_Fahrenheit)
                    temperatureUnitsString = deviceLanguageResource.str_Fahrenheit;
                else if (exportDeviceSettings.unitsTemperature_Kelvin)
                    temperatureUnitsString = deviceLanguageResource.str_Kelvin;

                outputFile.WriteLine(deviceLanguageResource.str_UnitsOfMeasure);
                outputFile.WriteLine(deviceLanguageResource.str_Pressure + ": " + pressureUnitsString);
                outputFile.WriteLine(deviceLanguageResource.str_Temperature + ": " + temperatureUnitsString);
                outputFile.WriteLine();

                outputFile.WriteLine(deviceLanguageResource.str_DisplayToggle + ": " + myCommonUtils.booleanString(exportDeviceSettings.displayToggle, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_LogRawCounts + ": " + myCommonUtils.booleanString(exportDeviceSettings.logRawCounts, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + "1: " + myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + "2: " + myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule2, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_ImpliedDecimal + ": " + myCommonUtils.booleanString(exportDeviceSettings.impliedDecimal, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));

                // A rate of exactly 1 takes the singular unit word; every other value, including
                // 0, takes the plural.
                if (exportDeviceSettings.sampleRate == 1)
                    outputFile.WriteLine(deviceLanguageResource.str_SamplingRate + ": " + System.Convert.ToString(exportDeviceSettings.sampleRate) + " " + deviceLanguageResource.str_Second);
                else
                    outputFile.WriteLine(deviceLanguageResource.str_SamplingRate + ": " + System.Convert.ToString(exportDeviceSettings.sampleRate) + " " + deviceLanguageResource.str_Seconds);

                outputFile.WriteLine();
                outputFile.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + " 1");
                outputFile.WriteLine(deviceLanguageResource.str_Channel + " 1");
                outputFile.WriteLine(System.Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
                outputFile.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + System.Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
                outputFile.WriteLine(deviceLanguageResource.str_LowSpan + ": " + System.Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteLine(deviceLanguageResource.str_HighSpan + ": " + System.Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));
                outputFile.WriteLine();
                outputFile.WriteLine(deviceLanguageResource.str_Channel + " 2");
                outputFile.WriteLine(System.Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
                outputFile.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + System.Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
                outputFile.WriteLine(deviceLanguageResource.str_LowSpan + ": " + System.Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteLine(deviceLanguageResource.str_HighSpan + ": " + System.Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));

                outputFile.WriteLine();
                outputFile.WriteLine(deviceLanguageResource.str_FourToTwenty + " " + deviceLanguageResource.str_Module + " 2");
                outputFile.WriteLine(deviceLanguageResource.str_Channel + " 1");
                outputFile.WriteLine(System.Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
                outputFile.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + System.Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
                outputFile.WriteLine(deviceLanguageResource.str_LowSpan + ": " + System.Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteLine(deviceLanguageResource.str_HighSpan + ": " + System.Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));
                outputFile.WriteLine();
                outputFile.WriteLine(deviceLanguageResource.str_Channel + " 2");
                outputFile.WriteLine(System.Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
                outputFile.WriteLine(deviceLanguageResource.str_ToggleValue + ": " + System.Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
                outputFile.WriteLine(deviceLanguageResource.str_LowSpan + ": " + System.Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
                outputFile.WriteLine(deviceLanguageResource.str_HighSpan + ": " + System.Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));

                outputFile.WriteLine();
                outputFile.WriteLine(deviceLanguageResource.str_TotalOnboardGauges + ": " + System.Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
                outputFile.WriteLine(deviceLanguageResource.str_SinglePiezoPermanent + ": " + myCommonUtils.booleanString(exportDeviceSettings.piezoGauge, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_EnableExternalTelemetry + ": " + myCommonUtils.booleanString(exportDeviceSettings.externalTelemetry1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_EnableSprite1 + ": " + myCommonUtils.booleanString(exportDeviceSettings.slave1, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                outputFile.WriteLine(deviceLanguageResource.str_EnableSprite2 + ": " + myCommonUtils.booleanString(exportDeviceSettings.slave2, deviceLanguageResource.str_On, deviceLanguageResource.str_Off));
                
                outputFile.WriteLine();
                try
                {
                    outputFile.WriteLine(deviceLanguageResource.str_Gain);

                    if (exportDeviceSettings.gaugeGainList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeGainList.Count; i++)
                        {
                            outputFile.WriteLine(deviceLanguageResource.str_Gauge + " " + System.Convert.ToString(i + 1) + ": " + System.Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                        }
                    }
                }
                catch
                {
                }

                outputFile.WriteLine();
                try
                {
                    outputFile.WriteLine(deviceLanguageResource.str_Voltage);
                    if (exportDeviceSettings.gaugeVoltageList != null)
                    {
                        for (int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                        {
                            outputFile.WriteLine(deviceLanguageResource.str_Gauge + " " + System.Convert.ToString(i + 1) + ": " + System.Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], englishCanadaCultureInfo) + deviceLanguageResource.str_VoltsAbbr);
                        }
                    }
                }
                catch
                {
                }

                outputFile.WriteLine();
                // Per-gauge details come from mainDeviceList, the gauges found at the last
                // detection, not from exportDeviceSettings.
                for (int i = 0; i < mainDeviceList.ListSize; i++)
                {
                    outputFile.WriteLine(deviceLanguageResource.str_Gauge + " " + System.Convert.ToString(mainDeviceList.getDeviceNode(i).GaugeIndex));
                    outputFile.WriteLine(deviceLanguageResource.str_ToolType + ": " + mainDeviceList.getDeviceNode(i).ToolType);
                    // The serial is padded to five digits after the node prefix, the same format
                    // used for the device serial.
                    outputFile.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + mainDeviceList.getDeviceNode(i).Prefix + myCommonUtils.padString(System.Convert.ToString(mainDeviceList.getDeviceNode(i).serialNumber), '0', 5));
                    outputFile.WriteLine(deviceLanguageResource.str_Name + ": " + mainDeviceList.getDeviceNode(i).symbolicName.Trim());
                    outputFile.WriteLine(deviceLanguageResource.str_BoardType + ": " + mainDeviceList.getDeviceNode(i).BoardType);
                    outputFile.WriteLine(deviceLanguageResource.str_DeviceID + ": " + mainDeviceList.getDeviceNode(i).DeviceID);

                    // A firmware date encoding below 1 prints an empty date rather than the epoch
                    // date.
                    if (mainDeviceList.getDeviceNode(i).FirmwareDateEncoding < 1)
                        outputFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": ");
                    else
                        outputFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + mainDeviceList.getDeviceNode(i).FirmwareDate.ToString(deviceResource.standardShortDateFormat));

                    outputFile.WriteLine();
                }
            }
        }//exportSettingsToFile2
    }
}
