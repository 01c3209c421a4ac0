/*
 * Loads a saved SAU settings file into the caller's SAUSettings by streaming it once with
 * XmlReader and switching on each element's name. For most known elements, the reader steps to the
 * element's first child. If that child is a text node, its text is converted into one settings
 * field, and a fixed default is stored when the conversion throws. The file's device ID is
 * compared with this instance's deviceID, and a mismatch stops the read and makes the method
 * return false, keeping any fields already written. Gauge gains and voltages go into lists rebuilt
 * on every call, while toolSetup children append devices to toolSetupDeviceList from their
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class genericSAU
    {
        /// <summary>
        /// Returns true when the whole file was walked without a device ID mismatch, and false as
        /// soon as one is seen. A true result does not mean every value parsed, because each field
        /// that fails conversion silently takes its default. Exceptions from opening the file or
        /// from the outer Read are not caught here and reach the caller. deviceSettings is written
        /// in place as elements arrive, so a caller that needs the old values must keep its own
        /// copy beforehand.
        /// </summary>
        public bool importSettingsFromFile_XML(string fileName, ref SAUSettings deviceSettings)
        {
            // Starts true and is cleared only by the device ID check that follows the node switch;
            // no parse failure anywhere below touches it.
            bool returnFlag = true;
            // Set by the deviceID case when the file's ID text differs from this device's, then
            // tested after every node so the loop can stop on the same pass.
            bool returnDeviceIDCheck = false;

            // Holds the parsed Version element. It stays 0 when the file has no Version element,
            // when its text is not a whole number, or when the number falls outside the Int16
            // range, for example 40000.
            int version_number = 0;

            // Fresh lists are created on every call, so gains and voltages from an earlier import
            // or a new settings object are discarded. Gain_Gauge and Voltage_Gauge elements then
            // fill them from index 0 in file order. This happens even when the import later
            // returns false.
            deviceSettings.gaugeGainList = new List<int>();
            deviceSettings.gaugeVoltageList = new List<double>();

            // XmlReader.Create opens the file by path with default reader settings, so whitespace
            // and comment nodes are reported rather than skipped. A missing file or bad path
            // throws here, outside any catch. The using block disposes the reader and closes the
            // file on every exit, including the early break on a device ID mismatch.
            using(XmlReader xmlReader = XmlReader.Create(fileName))
            {
                // Each pass advances exactly one node in document order. Malformed XML makes this
                // Read throw, and because this call sits outside the inner try, that exception
                // ends the import and reaches the caller. Cases that call Read themselves consume
                // extra nodes, so the next pass starts after whatever they moved past.
                while (xmlReader.Read())
                {
                    // Only element starts do any work. The declaration and comments are listed
                    // just to skip them, and text, whitespace and end-tag nodes match no case and
                    // drop straight through to the device ID check.
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.XmlDeclaration:
                            break;

                        // A comment placed between an element's start tag and its text becomes
                        // that element's first child. The Read inside the element's case then
                        // lands on the comment instead of the text, and the field keeps whatever
                        // value it held before.
                        case XmlNodeType.Comment:
                            break;

                        // The element's name picks the field, and the value comes from the very
                        // next node, not from attributes. The one exception is toolSetup, whose
                        // children carry their data in attributes.
                        case XmlNodeType.Element:
                            // Any exception thrown inside a case, including one from a Read made
                            // by the case itself, is absorbed by the empty catch that closes this
                            // block. deviceSettings stays partly updated and the outer loop
                            // continues with its next Read.
                            try
                            {
                                // Names are compared exactly and case-sensitively against the
                                // named constants and the literal Gain_Gauge and Voltage_Gauge
                                // names. An element whose name differs only in letter case falls
                                // to the default branch and is ignored.
                                switch (xmlReader.Name)
                                {
                                    #region Version
                                    // Version: "3" gives 3, while "3.1" makes Convert.ToInt16
                                    // throw FormatException and gives 0. As in every simple case,
                                    // the number must be the element's first child node.
                                    case xml_version:
                                        {
                                            // This Read moves from the start tag to its first
                                            // child, the pattern every simple case repeats. For
                                            // <Version>3</Version> it lands on the text node "3".
                                            // For <Version></Version> it lands on the end tag, and
                                            // the Text check below skips the assignment, leaving
                                            // the field unchanged.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    version_number = Convert.ToInt16(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    version_number = 0;
                                                }
                                            }
                                            break;
                                        }//XML: Version 
                                    #endregion

                                    #region deviceSettings.deviceName
                                    // Device name is compared with this instance's deviceName
                                    // after lowering both sides, so "Abc" and "abc" count as
                                    // equal. A different name sets no flag and no field, so the
                                    // import continues either way.
                                    case xmlSettings_deviceName:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                // Both strings are lowered with the current
                                                // culture's rules before the != test, so letter case
                                                // alone never counts as a difference.
                                                if (xmlReader.Value.ToLower() != deviceName.ToLower())
                                                {
                                                }
                                            }
                                            break;
                                        }//XML: Device Name 
                                    #endregion

                                    #region deviceSettings.deviceID
                                    // Device ID is the only identity check that can stop the
                                    // import. deviceID is turned into text with Convert.ToString
                                    // and compared case-insensitively. With deviceID 42, the text
                                    // "42" passes, but " 42" or "042" counts as a mismatch,
                                    // because the text node keeps its spaces and leading zeros.
                                    case xmlSettings_deviceID:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                // If the file has no device ID element, this branch
                                                // never runs and the import is never rejected on
                                                // identity.
                                                if (xmlReader.Value.ToLower() != Convert.ToString(deviceID).ToLower())
                                                {
                                                    returnDeviceIDCheck = true; //If the devices do not match, set the flag true
                                                }
                                            }
                                            // After this break the NodeType switch ends, and the
                                            // check that follows it sees the flag on the same loop
                                            // pass, so no further node is read.
                                            break;
                                        }//XML: Device ID
                                    #endregion

                                    #region deviceSettings.deviceModelNumber
                                    // Model number is matched against modelNumber_string
                                    // case-insensitively. As with the device name, a mismatch
                                    // leaves the import running and writes no field.
                                    case xmlSettings_modelNumber:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                if (xmlReader.Value.ToLower() != modelNumber_string.ToLower())
                                                {
                                                }
                                            }
                                            break;
                                        }//XML: Model number 
                                    #endregion

                                    #region deviceSettings.deviceFirmwareDate
                                    // This device's firmwareDate is formatted with
                                    // deviceResource.standardShortDateFormat and compared as
                                    // lowered text, so the file's date counts as equal only when
                                    // written in exactly that format. The outcome affects neither
                                    // the return value nor any field.
                                    case xmlSettings_firmwareDate:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                if (xmlReader.Value.ToLower() != firmwareDate.ToString(deviceResource.standardShortDateFormat).ToLower())
                                                {
                                                    //SAU configuration file does not match firmware version on SAU. 
                                                }
                                            }
                                            break;
                                        }//XML: Date
                                    #endregion

                                    #region deviceSettings.deviceSerialNumber_int
                                    // Serial number is stored as an unsigned 32-bit value. A
                                    // negative number, non-numeric text, or anything above
                                    // UInt32.MaxValue makes the conversion throw, and the serial
                                    // becomes 0.
                                    case xmlSettings_SerialNumber://Serial number
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    // Convert.ToUInt32 allows white space around the
                                                    // digits, so " 1200 " is stored as 1200.
                                                    deviceSettings.deviceSerialNumber_int = Convert.ToUInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.deviceSerialNumber_int = 0;
                                                }
                                            }
                                            break;
                                        }//XML: Serial Number 
                                    #endregion

                                    #region deviceSettings.newModbusAddress
                                    // The Modbus address is kept in newModbusAddress and is not
                                    // sent anywhere by this method. Valid text is 0 to 65535.
                                    // Anything else, such as "-5" or "abc", falls back to address
                                    // 1 rather than 0.
                                    case xmlSettings_modbusAddress:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.newModbusAddress = Convert.ToUInt16(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.newModbusAddress = 1;
                                                }
                                            }
                                            break;
                                        }//XML: Modbus ID 
                                    #endregion

                                    #region pressureUnits
                                    // Pressure units are matched case-insensitively against the
                                    // psi, kPa and Bar strings that deviceLanguageResource
                                    // currently holds. Text that matches none of them, such as
                                    // "mmHg", selects PSI.
                                    case xmlSettings_pressureUnits:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                // Only the flag for the matched unit is assigned
                                                // true. This method never writes false to the other
                                                // two pressure flags.
                                                if (xmlReader.Value.ToLower() == deviceLanguageResource.str_psi.ToLower())
                                                {
                                                    deviceSettings.unitsPressure_PSI = true;
                                                }
                                                else if (xmlReader.Value.ToLower() == deviceLanguageResource.str_kPa.ToLower())
                                                {
                                                    deviceSettings.unitsPressure_kPa = true;
                                                }
                                                else if (xmlReader.Value.ToLower() == deviceLanguageResource.str_Bar.ToLower())
                                                {
                                                    deviceSettings.unitsPressure_Bar = true;
                                                }
                                                else//No match - set default
                                                {
                                                    // The PSI fallback applies only when a Text node was
                                                    // found. An empty element assigns no pressure flag
                                                    // at all.
                                                    deviceSettings.unitsPressure_PSI = true;
                                                }
                                            }
                                            break;
                                        }//XML: Pressure Units 
                                    #endregion
                                    
                                    #region temperatureUnits
                                    // Temperature units follow the same scheme with the Celsius,
                                    // Fahrenheit and Kelvin abbreviations from
                                    // deviceLanguageResource, compared after lowering. Celsius is
                                    // chosen both for its own match and for any unmatched text,
                                    // and only the chosen flag is written.
                                    case xmlSettings_temperatureUnits:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                if (xmlReader.Value.ToLower() == deviceLanguageResource.str_CelsiusAbbr.ToLower())
                                                {
                                                    deviceSettings.unitsTemperature_Celsius = true;
                                                }
                                                else if (xmlReader.Value.ToLower() == deviceLanguageResource.str_FahrenheitAbbr.ToLower())
                                                {
                                                    deviceSettings.unitsTemperature_Fahrenheit = true;
                                                }
                                                else if (xmlReader.Value.ToLower() == deviceLanguageResource.str_KelvinAbbr.ToLower())
                                                {
                                                    deviceSettings.unitsTemperature_Kelvin = true;
                                                }
                                                else//No match - set default
                                                {
                                                    deviceSettings.unitsTemperature_Celsius = true;
                                                }
                                            }
                                            break;
                                        }//XML: Temperature Units
                                    #endregion

                                    #region accelerationUnits
                                    // Acceleration units come from the element named by
                                    // xmlSettings_vibrationUnits and have two outcomes. The
                                    // meters-per-second-squared abbreviation sets that flag. The
                                    // standard-gravity abbreviation and every unmatched text both
                                    // set unitsAcceleration_g.
                                    case xmlSettings_vibrationUnits://Used to be Screw Speed
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                if (xmlReader.Value.ToLower() == deviceLanguageResource.str_metersPerSecondSquaredAbbr.ToLower())
                                                {
                                                    deviceSettings.unitsAcceleration_metersPerSecondSquared = true;
                                                }
                                                else if (xmlReader.Value.ToLower() == deviceLanguageResource.str_standardGravityAbbr.ToLower())
                                                {
                                                    deviceSettings.unitsAcceleration_g = true;
                                                }
                                                else//No match - set default
                                                {
                                                    deviceSettings.unitsAcceleration_g = true;
                                                }
                                            }
                                            break;
                                        }//XML: Vibration Units
                                    #endregion
                                    
                                    #region deviceSettings.displayToggle
                                    // Boolean fields from here on use Convert.ToBoolean, which
                                    // accepts only "True" or "False" in any letter case, with
                                    // surrounding white space ignored. Text such as "1", "yes" or
                                    // "on" throws FormatException, so displayToggle becomes false.
                                    case xmlSettings_displayToggle:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.displayToggle = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.displayToggle = false;
                                                }
                                            }
                                            break;
                                        }//XML: Display Toggle - NA
                                    #endregion

                                    #region deviceSettings.logRawCounts
                                    // Raw-count logging uses the same Boolean rules: "TRUE" gives
                                    // true, while "enabled" throws and gives false.
                                    case xmlSettings_logRawCounts:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.logRawCounts = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.logRawCounts = false;
                                                }
                                            }
                                            break;
                                        }//XML: LOG RAW ADCS - NA
                                    #endregion

                                    #region fourToTwentyModule1,2
                                    //NEW XML CODE 
                                    case xmlSettings_fourToTwentyModule1:
                                        {
                                            // fourToTwentyModule1 is stored as a Boolean, with
                                            // false on any conversion failure. It is written
                                            // independently of the per-channel toggle bytes read
                                            // further down, and the file may list them in any
                                            // order.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.fourToTwentyModule1 = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.fourToTwentyModule1 = false;
                                                }
                                            }

                                            break;
                                        }
                                    // Module 2's flag behaves like module 1's. "true" sets it, an
                                    // unreadable value clears it, and an empty element leaves the
                                    // value the settings already held.
                                    case xmlSettings_fourToTwentyModule2:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.fourToTwentyModule2 = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.fourToTwentyModule2 = false;
                                                }
                                            }

                                            break;
                                        }
                                    #endregion

                                    #region impliedDecimal
                                    // A conversion failure sets impliedDecimal to false, so a
                                    // misspelled value turns the option off instead of keeping its
                                    // earlier state.
                                    case xmlSettings_impliedDecimal:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.impliedDecimal = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.impliedDecimal = false;
                                                }
                                            }
                                            break;
                                        }//XML: Implied Decimal
                                    #endregion

                                    #region logSystemVolts
                                    // System-volts logging flag, parsed like the other Booleans,
                                    // with false as the fallback.
                                    case xmlSettings_logSystemVolts:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.logSystemVolts = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.logSystemVolts = false;
                                                }
                                            }
                                            break;
                                        }//XML: Log System Volts
                                    #endregion

                                    #region scadaLock
                                    //XML SCADA Lock
                                    case xmlSettings_scadaLock:
                                        {
                                            // SCADA lock is kept in enableScadaLock; an unreadable
                                            // value stores false.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.enableScadaLock = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.enableScadaLock = false;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region syncClockWithPC
                                    // Unlike most Boolean fields, this one falls back to true, so
                                    // an unreadable value turns on syncing with the PC clock.
                                    case xmlSettings_syncClock:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.syncClockWithPC = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.syncClockWithPC = true;
                                                }
                                            }
                                            break;
                                        }//XML: Sync Clock With PC
                                    #endregion

                                    #region deviceSettings.deviceClock
                                    // Device clock: ParseExact under the invariant culture needs
                                    // the text to follow deviceResource.standardLongDateFormat
                                    // exactly, with no extra characters. Any other layout throws.
                                    case xmlSettings_DateTime:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.internalClock = DateTime.ParseExact(xmlReader.Value, deviceResource.standardLongDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                                                }
                                                catch
                                                {
                                                    // A failed parse stores DateTime.FromOADate(0), the
                                                    // OLE Automation base date, rather than leaving the
                                                    // previous clock value in place.
                                                    deviceSettings.internalClock = DateTime.FromOADate(0);
                                                }
                                            }
                                            break;
                                        }//XML: Device Date & Time
                                    #endregion

                                    #region deviceSettings.sampleRate
                                    // Sample rate is an unsigned 16-bit value from 0 to 65535.
                                    // Unreadable or out-of-range text stores 0.
                                    case xmlSettings_SamplingRate:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.sampleRate = Convert.ToUInt16(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.sampleRate = 0;
                                                }
                                            }
                                            break;
                                        }//XML: SAMPLE RATE
                                    #endregion

                                    #region deviceSettings.totalNumberOfInternalGauges
                                    // Internal gauge count, 0 to 65535, with 0 on failure. It is
                                    // only stored and is not compared here with how many
                                    // Gain_Gauge or Voltage_Gauge entries follow.
                                    case xmlSettings_totalInternalGauges:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.totalNumberOfInternalGauges = Convert.ToUInt16(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.totalNumberOfInternalGauges = 0;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region deviceSettings.piezoGauge
                                    // The piezo gauge flag is read from the element named by
                                    // xmlSettings_singlePermenentPiezoQuartzToggle. A failed
                                    // conversion sets true, one of the few Boolean fields whose
                                    // fallback is true.
                                    case xmlSettings_singlePermenentPiezoQuartzToggle:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.piezoGauge = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.piezoGauge = true;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region classExternalTelemetry
                                    // External telemetry 1 enable flag, false on a bad value.
                                    case xmlSettings_enableExternalTelemetry1:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.externalTelemetry1 = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.externalTelemetry1 = false;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region deviceSettings.slave1
                                    // The element named by xmlSettings_enableSprite1 fills slave1.
                                    // The constant and the field carry different names, which
                                    // matters when tracing this setting through the code.
                                    case xmlSettings_enableSprite1:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.slave1 = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.slave1 = false;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region deviceSettings.slave2
                                    // The second entry is handled the same way:
                                    // xmlSettings_enableSprite2 feeds slave2, with false when
                                    // unreadable.
                                    case xmlSettings_enableSprite2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.slave2 = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.slave2 = false;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region Gain_Gauge1-8
                                    // Every Gain_GaugeN case appends to gaugeGainList instead of
                                    // writing a fixed slot, so the number in the element name
                                    // plays no part. If a file lists Gain_Gauge2 (value 4) before
                                    // Gain_Gauge1 (value 7), the list ends as [4, 7]. A repeated
                                    // Gain_Gauge1 adds a second entry.
                                    case "Gain_Gauge1":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    // The text is parsed as Int16 and then widened to
                                                    // int, so gains are limited to -32768..32767. The
                                                    // text "40000" overflows, and 1 is appended instead.
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    // An unreadable gain still appends 1, keeping later
                                                    // gauges at the index they would otherwise have. An
                                                    // empty element appends nothing, which shifts every
                                                    // later gauge down by one.
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    // Gain_Gauge2 through Gain_Gauge8 repeat the Gain_Gauge1 logic
                                    // line for line. A change to one should be made to all eight,
                                    // or gauges will be parsed differently depending on their
                                    // name.
                                    case "Gain_Gauge2":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }

                                    // For gains "5", "x" and "8" in Gain_Gauge1 to 3, the list
                                    // becomes [5, 1, 8]. The "x" throws FormatException, and the
                                    // fallback keeps its slot.
                                    case "Gain_Gauge3":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    // Convert.ToInt16 accepts a leading minus sign, so "-3" is
                                    // appended as -3. Nothing here rejects zero or negative gains.
                                    case "Gain_Gauge4":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    // Surrounding white space inside the element, as in " 6 ", is
                                    // accepted by Convert.ToInt16, so 6 is appended.
                                    case "Gain_Gauge5":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    // Decimal text such as "2.5" is not accepted by
                                    // Convert.ToInt16 and yields the fallback gain of 1.
                                    case "Gain_Gauge6":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    case "Gain_Gauge7":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    // Gain_Gauge8 is the last name handled. A Gain_Gauge9 element
                                    // has no case, falls to default, and adds nothing to the list.
                                    case "Gain_Gauge8":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeGainList.Add((int)Convert.ToInt16(xmlReader.Value));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeGainList.Add(1);
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region vGauge1 - 8
                                    // Voltage elements mirror the gain elements. Each
                                    // Voltage_GaugeN appends to gaugeVoltageList in file order,
                                    // and the number in the name plays no part. The two lists are
                                    // filled independently, so index i of one matches index i of
                                    // the other only if the file keeps them in the same order.
                                    case "Voltage_Gauge1":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    // englishCanadaCultureInfo is passed as the format
                                                    // provider, so the decimal and group separators come
                                                    // from that culture object and not from the
                                                    // machine's current culture.
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    // A voltage that fails to parse appends 12.0, while
                                                    // an empty element appends nothing. These are the
                                                    // same slot rules as the gain list.
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    // Voltage_Gauge2 to Voltage_Gauge8 repeat the first voltage
                                    // case exactly; keep all eight in step when changing one.
                                    case "Voltage_Gauge2":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    case "Voltage_Gauge3":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    // An element holding only spaces produces a Whitespace node,
                                    // not a Text node, so nothing is appended for it.
                                    case "Voltage_Gauge4":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    case "Voltage_Gauge5":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    case "Voltage_Gauge6":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    case "Voltage_Gauge7":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    // Voltage_Gauge8 is the last voltage name handled. Elements
                                    // with higher numbers fall to default and are dropped.
                                    case "Voltage_Gauge8":
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo));
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeVoltageList.Add(12.0);
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region fourtoTwentyModule1,2
                                    // The 4-20 output toggles are stored as bytes. Any whole
                                    // number from 0 to 255 is kept as read, and text outside that
                                    // range, such as "256" or "-1", stores 0.
                                    case xmlSettings_4to20Toggle_Module1Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1Output1ToggleValue = Convert.ToByte(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1Output1ToggleValue = 0;
                                                }
                                            }
                                            break;
                                        }
                                    // Module 1 channel 2 uses the same byte conversion, with 0 as
                                    // its fallback.
                                    case xmlSettings_4to20Toggle_Module1Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1Output2ToggleValue = Convert.ToByte(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1Output2ToggleValue = 0;
                                                }
                                            }
                                            break;
                                        }
                                    // Display labels are copied from the raw text node value with
                                    // no trimming, case change or length limit, so " Flow " keeps
                                    // its spaces.
                                    case xmlSettings_4to20DisaplayLabel_Module1Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1_Output1_DisplayLabel = xmlReader.Value;
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1_Output1_DisplayLabel = "";
                                                }
                                            }

                                            break;
                                        }
                                    // An empty label element leaves the previous label in place
                                    // instead of storing an empty string, because no Text node
                                    // follows the start tag.
                                    case xmlSettings_4to20DisaplayLabel_Module1Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1_Output2_DisplayLabel = xmlReader.Value;
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1_Output2_DisplayLabel = "";
                                                }
                                            }

                                            break;
                                        }
                                    // Span limits are doubles parsed through
                                    // englishCanadaCultureInfo, and 0 is stored when the text
                                    // fails to parse.
                                    case xmlSettings_4to20LowSpan_Module1Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1_Output1_LowSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1_Output1_LowSpan = 0;
                                                }
                                            }

                                            break;
                                        }
                                    // No check that the low span stays below the high span is made
                                    // while reading. Each bound is stored on its own as its
                                    // element arrives.
                                    case xmlSettings_4to20LowSpan_Module1Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1_Output2_LowSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1_Output2_LowSpan = 0;
                                                }
                                            }

                                            break;
                                        }
                                    // The high span for module 1 channel 1 also falls back to 0.
                                    // If the matching low span failed too, both bounds end up
                                    // equal at 0.
                                    case xmlSettings_4to20HighSpan_Module1Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1_Output1_HighSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1_Output1_HighSpan = 0;
                                                }
                                            }

                                            break;
                                        }
                                    case xmlSettings_4to20HighSpan_Module1Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module1_Output2_HighSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module1_Output2_HighSpan = 0;
                                                }
                                            }
                                            break;
                                        }

                                    // Module 2 repeats module 1's eight cases field for field: two
                                    // toggle bytes, two labels, two low spans and two high spans,
                                    // each with the same fallback as its module 1 counterpart.
                                    case xmlSettings_4to20Toggle_Module2Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2Output1ToggleValue = Convert.ToByte(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2Output1ToggleValue = 0;
                                                }
                                            }
                                            break;
                                        }
                                    case xmlSettings_4to20Toggle_Module2Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2Output2ToggleValue = Convert.ToByte(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2Output2ToggleValue = 0;
                                                }
                                            }
                                            break;
                                        }
                                    case xmlSettings_4to20DisaplayLabel_Module2Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2_Output1_DisplayLabel = xmlReader.Value;
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2_Output1_DisplayLabel = "";
                                                }
                                            }

                                            break;
                                        }
                                    // As with module 1, module 2 labels are taken verbatim from
                                    // the text node.
                                    case xmlSettings_4to20DisaplayLabel_Module2Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2_Output2_DisplayLabel = xmlReader.Value;
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2_Output2_DisplayLabel = "";
                                                }
                                            }

                                            break;
                                        }
                                    case xmlSettings_4to20LowSpan_Module2Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2_Output1_LowSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2_Output1_LowSpan = 0;
                                                }
                                            }

                                            break;
                                        }
                                    case xmlSettings_4to20LowSpan_Module2Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2_Output2_LowSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2_Output2_LowSpan = 0;
                                                }
                                            }

                                            break;
                                        }
                                    case xmlSettings_4to20HighSpan_Module2Channel1:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2_Output1_HighSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2_Output1_HighSpan = 0;
                                                }
                                            }

                                            break;
                                        }
                                    // This is the last of the module 2 values. The order of these
                                    // elements in the file does not matter, because each case
                                    // writes only its own field.
                                    case xmlSettings_4to20HighSpan_Module2Channel2:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.module2_Output2_HighSpan = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.module2_Output2_HighSpan = 0;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region classPasswordSettings
                                    // Password protection flag; a bad value turns it off.
                                    case xmlSettings_enablePassword:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.enablePassword = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.enablePassword = false;
                                                }
                                            }
                                            break;
                                        }
                                    // The password is a single byte, so only whole numbers from 0
                                    // to 255 are kept. The text "1234" overflows Convert.ToByte
                                    // and stores 0.
                                    case xmlSettings_password:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.password = Convert.ToByte(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.password = 0;
                                                }
                                            }

                                            break;
                                        }
                                    #endregion

                                    #region classRawFiltering
                                    // Gauge serial-number filter enable flag, false on a bad
                                    // value.
                                    case xmlSettings_enableGaugeSerialNumberFilter:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.enableGaugeSerialNumberFilter = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.enableGaugeSerialNumberFilter = false;
                                                }
                                            }
                                            break;
                                        }
                                    // Raw filter enable flag, false on a bad value. The four raw
                                    // limits below are read whether or not the filter is enabled.
                                    case xmlSettings_enableRawFilter:
                                        {

                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.enableRawFilter = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.enableRawFilter = false;
                                                }
                                            }
                                            break;
                                        }
                                    // The raw pressure low limit is an unsigned 32-bit count. A
                                    // failed or negative value stores 1, not 0.
                                    case xmlSettings_minimumPressureFilter:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.rawPressureFilterLow = Convert.ToUInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.rawPressureFilterLow = 1;
                                                }
                                            }
                                            break;
                                        }
                                    // The high limit uses the same fallback of 1, so when both
                                    // bounds fail to parse they end up equal at 1.
                                    case xmlSettings_maximumPressureFilter:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.rawPressureFilterHigh = Convert.ToUInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.rawPressureFilterHigh = 1;
                                                }
                                            }
                                            break;
                                        }

                                    // The raw temperature limits repeat the pressure pair: UInt32
                                    // text, with 1 on failure for both low and high.
                                    case xmlSettings_minimumTemperatureFilter:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.rawTemperatureFilterLow = Convert.ToUInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.rawTemperatureFilterLow = 1;
                                                }
                                            }
                                            break;
                                        }
                                    case xmlSettings_maximumTemperatureFilter:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.rawTemperatureFilterHigh = Convert.ToUInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.rawTemperatureFilterHigh = 1;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region classDataSubstitution
                                    // Data substitution enable flag, false on failure.
                                    case xmlSettings_enableDataSubstitution:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.enableDataSubstitute = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.enableDataSubstitute = false;
                                                }
                                            }
                                            break;
                                        }
                                    // The pressure substitute is a double parsed through
                                    // englishCanadaCultureInfo, with 0 on failure.
                                    case xmlSettings_pressureSubstitute:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.pressureSubstitute = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.pressureSubstitute = 0;
                                                }
                                            }
                                            break;
                                        }
                                    // The temperature substitute uses the same parsing and
                                    // fallback as the pressure substitute.
                                    case xmlSettings_temperatureSubstitute:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.temperatureSubstitute = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.temperatureSubstitute = 0;
                                                }
                                            }
                                            break;
                                        }
                                    // Substituted sample count, 0 to 65535. A value such as
                                    // "70000" overflows and stores 0.
                                    case xmlSettings_numberOfSubstitutionSamples:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.numberOfSubstituedSamples = Convert.ToUInt16(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.numberOfSubstituedSamples = 0;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region classRS485
                                    // Speeds are plain Int32 values taken as written.
                                    // externalTelemetrySpeed_Int falls back to 0, while the sprite
                                    // and SCADA speeds below fall back to 9600.
                                    case xmlSettings_externalTelemetrySpeed:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.externalTelemetrySpeed_Int = Convert.ToInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.externalTelemetrySpeed_Int = 0;
                                                }
                                            }
                                            break;
                                        }
                                    case xmlSettings_spriteSpeed:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.spriteSpeed_Int = Convert.ToInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.spriteSpeed_Int = 9600;
                                                }
                                            }
                                            break;
                                        }
                                    // The SCADA speed uses the same Int32 parse, with 9600 on
                                    // failure. No list of allowed rates is checked here.
                                    case xmlSettings_scadaSpeed:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.scadaSpeed_Int = Convert.ToInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.scadaSpeed_Int = 9600;
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    #region classSyncPulseSettings
                                    //NEW XML CODE
                                    case xmlSettings_gaugeSupplyVoltage:
                                        {

                                            // Gauge supply voltage is a double parsed through
                                            // englishCanadaCultureInfo, with 0 on failure.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.gaugeSupplyVoltage = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.gaugeSupplyVoltage = 0;
                                                }
                                            }

                                            break;
                                        }
                                    // Sync pulse step voltage is parsed the same way, with 0 on
                                    // failure.
                                    case xmlSettings_syncPulseStepVoltage:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.syncPulseStepVoltage = Convert.ToDouble(xmlReader.Value, englishCanadaCultureInfo);
                                                }
                                                catch
                                                {
                                                    deviceSettings.syncPulseStepVoltage = 0;
                                                }
                                            }
                                            break;
                                        }
                                    // Step time is an Int32 that falls back to 50 when unreadable.
                                    // Negative values parse and are stored unchanged.
                                    case xmlSettings_syncPulseStepTime:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.syncPulseStepTime = Convert.ToInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.syncPulseStepTime = 50;
                                                }
                                            }
                                            break;
                                        }
                                    // Time slot duration is an Int32 with a fallback of 1000.
                                    case xmlSettings_timeSlotDuration:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.timeSlotDuration = Convert.ToInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.timeSlotDuration = 1000;
                                                }
                                            }

                                            break;
                                        }
                                    #endregion

                                    #region classAGC
                                    //NEW XML CODE - disableAGC
                                    case xmlSettings_disableAutomaticGainControl:
                                        {

                                            // Parsed with Convert.ToBoolean like the other flags,
                                            // but its fallback is true rather than false.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.disableAutomaticGainControl = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.disableAutomaticGainControl = true;   //If set to true. Go into AGC functioning status. AGC mode in Auto Mode but not updating the gain 
                                                }
                                            }
                                            break;
                                        }

                                    #endregion

                                    #region classWriteLockSettings
                                    //NEW XML CODE
                                    case xmlSettings_USBWriteLock:
                                        {

                                            // USB write lock flag, false on failure.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.USBWriteLock = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.USBWriteLock = false;
                                                }
                                            }
                                            break;
                                        }//NEW XML CODE

                                    // RS232 write lock flag, false on failure.
                                    case xmlSettings_RS232WriteLock:
                                        {
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.RS232WriteLock = Convert.ToBoolean(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.RS232WriteLock = false;
                                                }
                                            }
                                            break;
                                        }  //NEW XML CODE    
                                    #endregion

                                    #region deviceSettings.silenceTimeout
                                    //NEW XML CODE
                                    case xmlSettings_silenceTimeout:
                                        {

                                            // Silence timeout is an unsigned 32-bit value.
                                            // Negative or non-numeric text takes the 2750
                                            // fallback.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.silenceTimeout = Convert.ToUInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.silenceTimeout = 2750; //silence timeout in uS. 115200 baud rate * 2750uS /1000 000 ~= (illegal packet) 300 characters
                                                }
                                            }
                                            break;
                                        }
                                    #endregion

                                    //NEW XML CODE
                                    case xmlSettings_compatabilityMode:
                                        {
                                            // Compatibility mode number, 0 to 65535, with 0 on
                                            // failure.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.compatabilityMode = Convert.ToUInt16(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.compatabilityMode = 0;
                                                }
                                            }
                                            break;
                                        }

                                    //NEW XML CODE
                                    case xmlSettings_serialModeSelect:
                                        {
                                            // Serial mode selector, a byte from 0 to 255, with 0
                                            // on failure.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.serialModeSelect = Convert.ToByte(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.serialModeSelect = 0;
                                                }
                                            }
                                            break;
                                        }
                                    //NEW XML CODE
                                    case xmlSettings_serialBaudRate:
                                        {
                                            // Serial baud rate as Int32. Its fallback of -1 is the
                                            // only negative fallback in this method.
                                            xmlReader.Read();
                                            if (xmlReader.NodeType == XmlNodeType.Text)
                                            {
                                                try
                                                {
                                                    deviceSettings.serialBaudRate = Convert.ToInt32(xmlReader.Value);
                                                }
                                                catch
                                                {
                                                    deviceSettings.serialBaudRate = -1;
                                                }
                                            }

                                            break;
                                        }

                                    //NEW XML CODE
                                    case xmlSettings_toolSetup:
                                        {
                                            // Unlike the other cases, toolSetup walks its own
                                            // children. It reads node by node until the current
                                            // node is an end tag, so child entries are expected as
                                            // self-closing elements, which produce no end tag. The
                                            // first end tag reached, normally </toolSetup>, ends
                                            // the walk.
                                            while (xmlReader.NodeType != XmlNodeType.EndElement)
                                            {
                                                // Reading first and testing afterwards means the
                                                // toolSetup start tag itself is never treated as a
                                                // device, even if it carries six or more attributes.
                                                xmlReader.Read();
                                                // A child becomes a device only when it has at least
                                                // six attributes, so whitespace nodes and thinner
                                                // children are skipped. Attributes are read by
                                                // position, not by name: 0 max gain adjust, 1 gain,
                                                // 2 nominal voltage, 3 maximum power consumption, 4
                                                // device ID text. Position 5 is only counted.
                                                if (xmlReader.HasAttributes && xmlReader.AttributeCount >= 6)
                                                {
                                                    uint maximumPowerConsumption;
                                                    try
                                                    {
                                                        // Maximum power consumption comes from attribute 3
                                                        // as UInt32. Negative, fractional or non-numeric
                                                        // text stores 0.
                                                        maximumPowerConsumption = Convert.ToUInt32(xmlReader.GetAttribute(3));
                                                    }
                                                    catch
                                                    {
                                                        maximumPowerConsumption = 0;
                                                    }
                                                    // The new device's 1-based position is one more than
                                                    // the list's current ListSize. toolSetupDeviceList
                                                    // is not cleared in this method, so devices from the
                                                    // file are added after any already present. With an
                                                    // empty list, the first child gets 1 and the second
                                                    // gets 2.
                                                    int Current_index = deviceSettings.toolSetupDeviceList.ListSize + 1;
                                                    string DeviceIDName_str = "";
                                                    uint deviceID;
                                                    string DeviceIDString = "";

                                                    #region get id
                                                    // Attribute 4 holds the device ID text. With six or
                                                    // more attributes present, this index is always in
                                                    // range.
                                                    try
                                                    {
                                                        DeviceIDString = xmlReader.GetAttribute(4);
                                                    }
                                                    catch
                                                    {
                                                        DeviceIDString = "";
                                                        deviceID = 0;
                                                    }


                                                    // Each device gets two 4-20 channels numbered from
                                                    // its position: 2 * Current_index - 1 and 2 *
                                                    // Current_index. Position 1 gives channels 1 and 2,
                                                    // and position 3 gives 5 and 6. At position 128 the
                                                    // second number is 256, so Convert.ToByte throws.
                                                    // That exception leaves the tool setup walk through
                                                    // the catch around the element switch.
                                                    List<fourToTwentyChannel> fourToTwentyList = new List<fourToTwentyChannel>();
                                                    fourToTwentyList.Add(new fourToTwentyChannel(Convert.ToByte((2 * Current_index - 1))));
                                                    fourToTwentyList.Add(new fourToTwentyChannel(Convert.ToByte((2 * Current_index))));


                                                    // The ID text is matched exactly and
                                                    // case-sensitively, first against the deviceResource
                                                    // prefixes and then against the Any and Empty
                                                    // strings. Each match sets both the numeric ID and
                                                    // the display name stored with the device.
                                                    if (DeviceIDString == deviceResource.deviceIDPrefix_162)
                                                    {
                                                        deviceID = 162;
                                                        DeviceIDName_str = deviceResource.deviceIDName_162;
                                                    }
                                                    else if (DeviceIDString == deviceResource.deviceIDPrefix_163)
                                                    {
                                                        deviceID = 163;
                                                        DeviceIDName_str = deviceResource.deviceIDName_163;
                                                    }
                                                    else if (DeviceIDString == deviceResource.deviceIDPrefix_164)
                                                    {
                                                        deviceID = 164;
                                                        DeviceIDName_str = deviceResource.deviceIDName_164;
                                                    }
                                                    else if (DeviceIDString == deviceResource.deviceIDPrefix_165)
                                                    {
                                                        deviceID = 165;
                                                        DeviceIDName_str = deviceResource.deviceIDName_165;
                                                    }
                                                    else if (DeviceIDString == deviceResource.deviceIDPrefix_166)
                                                    {
                                                        deviceID = 166;
                                                        DeviceIDName_str = deviceResource.deviceIDName_166;
                                                    }
                                                    else if (DeviceIDString == deviceResource.deviceIDPrefix_170)
                                                    {
                                                        deviceID = 170;
                                                        DeviceIDName_str = deviceResource.deviceIDName_170;
                                                    }
                                                    else if (DeviceIDString == deviceResource.deviceIDPrefix_213)
                                                    {
                                                        deviceID = 213;
                                                        DeviceIDName_str = deviceResource.deviceIDName_213;
                                                    }
                                                    else if (DeviceIDString == deviceLanguageResource.str_Any)
                                                    {
                                                        // The Any text gets the numeric ID 65535 and keeps
                                                        // the Any string itself as its display name.
                                                        deviceID = 65535;
                                                        DeviceIDName_str = deviceLanguageResource.str_Any;
                                                    }
                                                    else if (DeviceIDString == deviceLanguageResource.str_Empty)
                                                    {
                                                        // The Empty text and any unmatched text end the same
                                                        // way, with ID 0 and the unknown-device name. The
                                                        // original text is still passed on as
                                                        // DeviceIDString.
                                                        deviceID = 0;
                                                        DeviceIDName_str = deviceLanguageResource.str_UnknownDeviceID;
                                                    }
                                                    else
                                                    {
                                                        deviceID = 0;
                                                        DeviceIDName_str = deviceLanguageResource.str_UnknownDeviceID;
                                                    }
                                                    #endregion

                                                    // The device is added before its gain and voltage
                                                    // are read. The ID text as written, not the mapped
                                                    // name, is passed as the fourth argument, so an
                                                    // unrecognized ID keeps its original text.
                                                    deviceSettings.toolSetupDeviceList.insertDevice(Current_index, 1, DeviceIDName_str, DeviceIDString, maximumPowerConsumption, deviceID, 0, fourToTwentyList);

                                                    try
                                                    {
                                                        try
                                                        {
                                                            // maxGainAdjust, gain and nominalVoltage are set on
                                                            // the node at ListSize - 1, the last index after the
                                                            // insert. Each comes from its own attribute, with 0
                                                            // if conversion fails, and maxGainAdjust and gain
                                                            // accept 0 to 65535.
                                                            deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).maxGainAdjust = Convert.ToUInt16(xmlReader.GetAttribute(0));
                                                        }
                                                        catch
                                                        {
                                                            deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).maxGainAdjust = 0;
                                                        }

                                                        #region Gain
                                                        try
                                                        {
                                                            deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).gain = Convert.ToUInt16(xmlReader.GetAttribute(1));
                                                        }
                                                        catch
                                                        {
                                                            deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).gain = 0;
                                                        }
                                                        #endregion

                                                        #region Voltage
                                                        try
                                                        {
                                                            // Nominal voltage from attribute 2 is parsed through
                                                            // englishCanadaCultureInfo like the other doubles.
                                                            deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).nominalVoltage = Convert.ToDouble(xmlReader.GetAttribute(2), englishCanadaCultureInfo);
                                                        }
                                                        catch
                                                        {
                                                            deviceSettings.toolSetupDeviceList.getDeviceNode(deviceSettings.toolSetupDeviceList.ListSize - 1).nominalVoltage = 0;
                                                        }
                                                        #endregion
                                                    }
                                                    catch
                                                    {

                                                    }

                                                }

                                            }
                                            // This Read steps off the end tag that stopped the
                                            // walk. The outer loop's own Read then advances once
                                            // more, so the node directly after that end tag is
                                            // passed over without being switched on. In a file
                                            // with whitespace between elements, that node is a
                                            // whitespace node.
                                            xmlReader.Read();
                                            break;
                                        }


                                    // Element names with no case, including any root or grouping
                                    // elements, are ignored. Their children are still visited by
                                    // the outer loop.
                                    default:
                                        break;
                                }
                            }
                            catch
                            {
                            }
                            // Ends the Element case. Control then reaches the device ID check
                            // below on every pass, whatever the node type.
                            break;
                    }
                    // Checked after each node. Once the mismatch flag is set, reading stops at
                    // once, so later elements are not applied, while earlier ones have already
                    // been written into deviceSettings. When the device ID element comes first in
                    // the file, a rejected import changes nothing except the gain and voltage
                    // lists.
                    if (returnDeviceIDCheck)
                    {
                        returnFlag = false;
                        break;
                    }

                }
            }
            // True means the reader reached the end of the file with no ID mismatch; false comes
            // only from the device ID check.
            return returnFlag;

        }
    }
}
