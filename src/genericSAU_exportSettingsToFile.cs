/*
 * Writes one device's settings as a human-readable text report, one "label: value" line per
 * setting, in a fixed order of blank-line-separated sections. The sections run from identity and
 * units through flags, the 4-20 modules, filters, baud rates, gauge lists, locks and modes to the
 * tool setup list. Values come from two places: the SAUSettings passed in and fields of this
 * genericSAU instance, such as productName, deviceID, firmwareDate and mainDeviceList. Labels and
 * On/Off texts are read from deviceLanguageResource, so the report's wording follows that
 * resource. Most decimal values are formatted with englishCanadaCultureInfo, so their format does
 * not depend on the machine's culture.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using Microsoft.Win32;
namespace Talrafen;

public partial class genericSAU
{
    /// <summary>
    ///   This function exports the settings to an ASCII file.
    /// </summary>
    public virtual void exportSettingsToFile_ASCII(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
    {
        // These start empty. Pressure and temperature have no fallback branch, so if none of their
        // three flags is true the report line ends right after ": ".
        string pressureUnits = "";
        string temperatureUnits = "";
        string accelerationUnits = "";
        string flowUnits = "";
        string tensionUnits = "";
        string compatabilityMode = "";
        string serialMode = "";

        // StreamWriter(fileName) creates the file or overwrites an existing one. The using block
        // disposes the writer, which flushes and closes it on a normal return. If any write throws
        // outside the two guarded gauge lists, the exception propagates, and whatever was written
        // before it remains in the file.
        using (StreamWriter textFileOut = new StreamWriter(fileName))
        {
            // The softwareVersion string is written exactly as passed in, followed by a blank
            // line, so the report opens with the version of the program that produced it.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);
            textFileOut.WriteLine();

            // Product name, generation, device ID, model and firmware date come from this
            // instance's fields. Only the serial number and Modbus address in this block come from
            // exportDeviceSettings, so both sources must describe the same device for the header
            // to be consistent.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Device + ": " + productName + " (" + generationName + ")");

            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialNumber + ": " + Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DeviceID + ": " + deviceID);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Model + ": " + modelNumber_string);
            // The main device's firmware date uses standardOutputDateFormat. The attached gauges
            // further down use standardShortDateFormat instead, so the two dates can look
            // different in the same report.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(Talrafen.Device_Classes.deviceResource.standardOutputDateFormat));
            // newModbusAddress is what the report shows as the Modbus address.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ModbusAddress + ": " + Convert.ToString(exportDeviceSettings.newModbusAddress));

            textFileOut.WriteLine();

            // Each unit group is an if/else-if chain, so the first true flag wins when several are
            // set. For example, if both unitsPressure_Bar and unitsPressure_PSI are true, the
            // report shows Bar.
            if (exportDeviceSettings.unitsPressure_Bar == true)
            {
                pressureUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Bar;
            }
            else if (exportDeviceSettings.unitsPressure_kPa == true)
            {
                pressureUnits = Talrafen.Device_Classes.deviceLanguageResource.str_kPa;
            }
            else if (exportDeviceSettings.unitsPressure_PSI == true)
            {
                pressureUnits = Talrafen.Device_Classes.deviceLanguageResource.str_psi;
            }

            if (exportDeviceSettings.unitsTemperature_Celsius == true)
            {
                temperatureUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Celsius;
            }
            else if (exportDeviceSettings.unitsTemperature_Fahrenheit == true)
            {
                temperatureUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Fahrenheit;
            }
            else if (exportDeviceSettings.unitsTemperature_Kelvin == true)
            {
                temperatureUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Kelvin;
            }
            
            // Acceleration always ends up with a unit. When neither flag is true, the else branch
            // uses standard gravity, the same as the g flag, so the report never has an empty
            // vibration unit.
            if (exportDeviceSettings.unitsAcceleration_metersPerSecondSquared == true)
            {
                accelerationUnits = Talrafen.Device_Classes.deviceLanguageResource.str_metersPerSecondSquared;
            }
            else if (exportDeviceSettings.unitsAcceleration_g == true)
            {
                accelerationUnits = Talrafen.Device_Classes.deviceLanguageResource.str_standardGravity;
            }
            else
            {
                accelerationUnits = Talrafen.Device_Classes.deviceLanguageResource.str_standardGravity;
            }

            if (exportDeviceSettings.unitsFlow_galonsPerMinute == true)
            {
                flowUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Gallons;
            }
            else if (exportDeviceSettings.unitsFlow_litresPerMinute == true)
            {
                flowUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Litres;
            }
            else
            {
                flowUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Litres;
            }

            if (exportDeviceSettings.unitsTension_Pounds == true)
            {
                tensionUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Pounds;
            }
            else if (exportDeviceSettings.unitsTension_Newtons == true)
            {
                tensionUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Newtons;
            }
            else
            {
                tensionUnits = Talrafen.Device_Classes.deviceLanguageResource.str_Newtons;
            }

            // The units block has a heading and three lines. The line labelled Vibration carries
            // the acceleration unit chosen above.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_UnitsOfMeasure);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Pressure + ": " + pressureUnits);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Temperature + ": " + temperatureUnits);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Vibration + ": " + accelerationUnits);

            textFileOut.WriteLine();

            // Each boolean setting goes to myCommonUtils.booleanString with the localized On text
            // first and the Off text second, giving lines such as "Display Toggle: On". The
            // automatic gain control line further down reverses the two texts.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DisplayToggle + ": " + myCommonUtils.booleanString(exportDeviceSettings.displayToggle, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_LogRawCounts + ": " + myCommonUtils.booleanString(exportDeviceSettings.logRawCounts, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DisplayRaw + ": " + myCommonUtils.booleanString(exportDeviceSettings.displayRaw, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FourToTwenty + " " + Talrafen.Device_Classes.deviceLanguageResource.str_Module + "1: " + myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule1, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FourToTwenty + " " + Talrafen.Device_Classes.deviceLanguageResource.str_Module + "2: " + myCommonUtils.booleanString(exportDeviceSettings.fourToTwentyModule2, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ImpliedDecimal + ": " + myCommonUtils.booleanString(exportDeviceSettings.impliedDecimal, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_LogSystemVolts + ": " + myCommonUtils.booleanString(exportDeviceSettings.logSystemVolts, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SCADALock + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableScadaLock, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));

            // Only a rate of exactly 1 takes the singular unit word. For example, 1 gives "1
            // Second", while 5 and 0 both give the plural "Seconds". The number itself is written
            // without a format provider.
            if (exportDeviceSettings.sampleRate == 1)
            {
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SamplingRate + ": " + Convert.ToString(exportDeviceSettings.sampleRate) + " " + Talrafen.Device_Classes.deviceLanguageResource.str_Second);
            }
            else
            {
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SamplingRate + ": " + Convert.ToString(exportDeviceSettings.sampleRate) + " " + Talrafen.Device_Classes.deviceLanguageResource.str_Seconds);
            }

            textFileOut.WriteLine();
            // Each 4-20 module section has two channels. Each channel writes four lines: the
            // display label on its own with no key before it, then the toggle value, low span and
            // high span. The spans use the fixed culture, so a span of 4.5 keeps "." as the
            // decimal separator.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FourToTwenty + " " + Talrafen.Device_Classes.deviceLanguageResource.str_Module + " 1");
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Channel + " 1");
            textFileOut.WriteLine(Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, englishCanadaCultureInfo));
            textFileOut.WriteLine();
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Channel + " 2");
            textFileOut.WriteLine(Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, englishCanadaCultureInfo));

            textFileOut.WriteLine();
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FourToTwenty + " " + Talrafen.Device_Classes.deviceLanguageResource.str_Module + " 2");
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Channel + " 1");
            // Module 2 repeats module 1's layout field for field. When adding a field, it must be
            // added to all four channel blocks to keep them aligned.
            textFileOut.WriteLine(Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, englishCanadaCultureInfo));
            textFileOut.WriteLine();
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Channel + " 2");
            textFileOut.WriteLine(Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ToggleValue + ": " + Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_LowSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_HighSpan + ": " + Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, englishCanadaCultureInfo));

            textFileOut.WriteLine();
            // The password-enable flag uses the On/Off texts. The following line converts the
            // stored password with Convert.ToSingle before writing it.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_EnablePassword + ": " + myCommonUtils.booleanString(exportDeviceSettings.enablePassword, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Password + ": " + Convert.ToSingle(exportDeviceSettings.password));

            textFileOut.WriteLine();
            // The two filter switches come first. The raw pressure and temperature bounds are then
            // written without a format provider, so they follow the current culture.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialNumberFilter + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableGaugeSerialNumberFilter, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_RawDataFilter + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableRawFilter, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_MinimumPressureFilter + ": " + Convert.ToString(exportDeviceSettings.rawPressureFilterLow));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_MaximumPressureFilter + ": " + Convert.ToString(exportDeviceSettings.rawPressureFilterHigh));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_MinimumTemperatureFilter + ": " + Convert.ToString(exportDeviceSettings.rawTemperatureFilterLow));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_MaximumTemperatureFilter + ": " + Convert.ToString(exportDeviceSettings.rawTemperatureFilterHigh));
            // The pressure and temperature substitute values use the fixed culture. The
            // substitution count is written with plain Convert.ToString.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DataSubstitution + ": " + myCommonUtils.booleanString(exportDeviceSettings.enableDataSubstitute, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_PressureSubstitute + ": " + Convert.ToString(exportDeviceSettings.pressureSubstitute, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_TemperatureSubstitute + ": " + Convert.ToString(exportDeviceSettings.temperatureSubstitute, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_NumberOfSubstitutions + ": " + Convert.ToString(exportDeviceSettings.numberOfSubstituedSamples));

            textFileOut.WriteLine();
            // Each of the four link speeds is written as its integer value, a space, and the
            // localized baud-rate abbreviation, for example "9600 " plus that abbreviation.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ExternalTelemetryBaudRate + ": " + Convert.ToString(exportDeviceSettings.externalTelemetrySpeed_Int) + " " + Talrafen.Device_Classes.deviceLanguageResource.str_BaudRateAbbr);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SpriteBaudRate + ": " + Convert.ToString(exportDeviceSettings.spriteSpeed_Int) + " " + Talrafen.Device_Classes.deviceLanguageResource.str_BaudRateAbbr);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ScadaBaudRate + ": " + Convert.ToString(exportDeviceSettings.scadaSpeed_Int) + " " + Talrafen.Device_Classes.deviceLanguageResource.str_BaudRateAbbr);
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_USBBaudRate + ": " + Convert.ToString(exportDeviceSettings.USBSpeed_Int) + " " + Talrafen.Device_Classes.deviceLanguageResource.str_BaudRateAbbr);

            textFileOut.WriteLine();
            // The supply voltage and sync pulse step voltage use the fixed culture. The step time
            // and time slot duration are written without a format provider.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeSupplyVoltage + ": " + Convert.ToString(exportDeviceSettings.gaugeSupplyVoltage, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SyncPulseStepVoltage + ": " + Convert.ToString(exportDeviceSettings.syncPulseStepVoltage, englishCanadaCultureInfo));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SyncPulseStepTime + ": " + Convert.ToString(exportDeviceSettings.syncPulseStepTime));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_TimeSlotDuration + ": " + Convert.ToString(exportDeviceSettings.timeSlotDuration));

            textFileOut.WriteLine();
            // Each gauge and link-enable flag (single piezo, external telemetry, sprite 1 and
            // sprite 2) is written with the same On/Off texts as the earlier flags.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_TotalOnboardGauges + ": " + Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SinglePiezoPermanent + ": " + myCommonUtils.booleanString(exportDeviceSettings.piezoGauge, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_EnableExternalTelemetry + ": " + myCommonUtils.booleanString(exportDeviceSettings.externalTelemetry1, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_EnableSprite1 + ": " + myCommonUtils.booleanString(exportDeviceSettings.slave1, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_EnableSprite2 + ": " + myCommonUtils.booleanString(exportDeviceSettings.slave2, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));

            textFileOut.WriteLine();
            // The try/catch swallows any exception raised while writing the gain list, so a
            // failure here does not stop the report. Lines already written stay in the file, and
            // the export goes on with the voltage list. Both a null list and an empty list produce
            // only the heading line.
            try
            {
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Gain);
                if (exportDeviceSettings.gaugeGainList != null)
                {
                    for (int ctr = 0; ctr < exportDeviceSettings.gaugeGainList.Count; ctr++)
                    {
                        // Gauge numbers are 1-based positions in the list. For example,
                        // gaugeGainList[0] is written as "Gauge 1: " followed by its value.
                        textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Gauge + " " + Convert.ToString(ctr + 1) + ": " + Convert.ToString(exportDeviceSettings.gaugeGainList[ctr]));                        
                    }
                }
            }
            catch
            {
                ;
            }

            textFileOut.WriteLine();
            try
            {
                // The voltage list follows the same rules as the gain list: the heading is always
                // written, null is skipped, and errors are swallowed. Each value is formatted with
                // the fixed culture and followed directly by the volts abbreviation with no space,
                // for example "Gauge 2: 12.5" plus that abbreviation.
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Voltage);
                if (exportDeviceSettings.gaugeVoltageList != null)
                {
                    for (int ctr = 0; ctr < exportDeviceSettings.gaugeVoltageList.Count; ctr++)
                    {
                        textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Gauge + " " + Convert.ToString(ctr + 1) + ": " + Convert.ToString(exportDeviceSettings.gaugeVoltageList[ctr], englishCanadaCultureInfo) + Talrafen.Device_Classes.deviceLanguageResource.str_VoltsAbbr);
                    }
                }
            }
            catch
            {
                ;
            }
            textFileOut.WriteLine();

            // This loop walks this instance's mainDeviceList, not the settings object, and writes
            // a seven-line block plus a blank line for each node. Unlike the tool setup loop
            // further down, it does not check nodes for null, and the gauge number shown is each
            // node's own GaugeIndex rather than its position in the list.
            for (int ctr = 0; ctr < mainDeviceList.ListSize; ctr++)
            {
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Gauge + " " + Convert.ToString(mainDeviceList.getDeviceNode(ctr).GaugeIndex));
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_ToolType + ": " + mainDeviceList.getDeviceNode(ctr).ToolType);
                // The serial number is passed to myCommonUtils.padString with the fill character
                // '0' and a length of 5, and the result is placed directly after the node's Prefix
                // with no separator. The symbolic name on the next line is trimmed of surrounding
                // whitespace before it is written.
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialNumber + ": " + mainDeviceList.getDeviceNode(ctr).Prefix + myCommonUtils.padString(Convert.ToString(mainDeviceList.getDeviceNode(ctr).serialNumber), '0', 5));
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Name + ": " + mainDeviceList.getDeviceNode(ctr).symbolicName.Trim());
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_BoardType + ": " + mainDeviceList.getDeviceNode(ctr).BoardType);
                textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_DeviceID + ": " + mainDeviceList.getDeviceNode(ctr).DeviceID);
                // An encoding below 1 means the date could not be trusted, so the line is still
                // written, keeping the block at seven lines, but with an empty value instead of a
                // formatted date.
                if (mainDeviceList.getDeviceNode(ctr).FirmwareDateEncoding < 1) // If FirmwareDateEncoding did not convert correctly.
                {
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FirmwareDate + ": ");
                }
                else
                {
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_FirmwareDate + ": " + mainDeviceList.getDeviceNode(ctr).FirmwareDate.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                }
                textFileOut.WriteLine();
            }

            // The stored flag means automatic gain control is disabled, so the On and Off texts
            // are passed in reverse. For example, disableAutomaticGainControl == true prints Off,
            // and false prints On.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_AutomaticGainControl + ": " + myCommonUtils.booleanString(exportDeviceSettings.disableAutomaticGainControl, Talrafen.Device_Classes.deviceLanguageResource.str_Off, Talrafen.Device_Classes.deviceLanguageResource.str_On));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_USBWriteLock + ": " + myCommonUtils.booleanString(exportDeviceSettings.USBWriteLock, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_RS232WriteLock + ": " + myCommonUtils.booleanString(exportDeviceSettings.RS232WriteLock, Talrafen.Device_Classes.deviceLanguageResource.str_On, Talrafen.Device_Classes.deviceLanguageResource.str_Off));
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SilenceTimeout + ": " + Convert.ToString(exportDeviceSettings.silenceTimeout));

            // The numeric mode is mapped to a fixed, non-localized name. Any value outside 0 to 3
            // falls back to the same name as 0. For example, a stored 7 is reported as D3XT.
            switch (exportDeviceSettings.compatabilityMode)
            {
                case 0:
                    compatabilityMode = "D3XT";
                    break;
                case 1:
                    compatabilityMode = "D2XT";
                    break;
                case 2:
                    compatabilityMode = "D3X";
                    break;
                case 3:
                    compatabilityMode = "Calibration Rack";
                    break;
                default:
                    compatabilityMode = "D3XT";
                    break;
            }

            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_CompatabilityMode + ": " + compatabilityMode);

            // Only 1 selects RS-485. The value 0 and every other value are reported as RS-232.
            switch (exportDeviceSettings.serialModeSelect)
            {
                case 0:
                    serialMode = "RS-232";
                    break;
                case 1:
                    serialMode = "RS-485";
                    break;
                default:
                    serialMode = "RS-232";
                    break;
            }

            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialMode + ": " + serialMode);
            // The serial baud rate is written as a bare number, without the baud-rate abbreviation
            // used for the four link speeds above.
            textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialBaudRate + ": " + Convert.ToString(exportDeviceSettings.serialBaudRate));

            textFileOut.WriteLine();
            // Null nodes in the tool setup list are skipped without output. The label still uses
            // the loop index plus one, so the numbering keeps gaps: with nodes only at positions 0
            // and 2, the blocks are labelled Gauge1 and Gauge3. The label is written with no space
            // between the word and the number.
            for (int ctr = 0; ctr < exportDeviceSettings.toolSetupDeviceList.ListSize; ctr++)
            {
                if (exportDeviceSettings.toolSetupDeviceList.getDeviceNode(ctr) != null)
                {
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Gauge + Convert.ToString(ctr + 1));
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Prefix + ": " + exportDeviceSettings.toolSetupDeviceList.getDeviceNode(ctr).Prefix);
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_SerialNumber + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(ctr).serialNumber));
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_MaxGainAdjust + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(ctr).maxGainAdjust));
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_Gain + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(ctr).gain));
                    // Nominal voltage uses the fixed culture. Prefix, serial number, max gain
                    // adjust and gain in this block use default formatting, and here the serial
                    // number is written unpadded.
                    textFileOut.WriteLine(Talrafen.Device_Classes.deviceLanguageResource.str_NominalVoltage + ": " + Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(ctr).nominalVoltage, englishCanadaCultureInfo));
                    textFileOut.WriteLine();
                }
            }
        } // using(StreamWriter textFileOut = new StreamWriter(fileName))
    }

}
