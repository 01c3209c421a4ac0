/*
 * Saves a snapshot of a device's configuration to disk. backupSAUInformation is the entry point.
 * It picks file names that do not clash with files already in the target folder and writes the
 * passed settings twice: once as XML through exportSettingsToFile_XML and once as text through
 * exportSettingsToFile_ASCII. It then walks mainDeviceList and writes per-gauge coefficient files
 * into a calibration subfolder. exportSettingsToFile_XML turns one SAUSettings object, plus this
 * instance's name, ID, model and firmware date, into a fixed tree of grouped elements under a
 * single root.
 */
using System;
using System.IO;


using System.Xml;
using System.Xml.Serialization;


using System.Windows.Forms;

using Talrafen.Device_Classes;
namespace Talrafen;


public partial class genericSAU
{


    /// <summary>
    /// Every path shown here returns true. A failure to create the calibration folder is reported
    /// through setMessageBoxMessageText, not through the return value. Paths are built by joining
    /// folderFullPath and each name with a backslash (character code 92).
    /// </summary>
    public  bool backupSAUInformation(string folderFullPath, string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
    {
        //Prepare return value
        bool success = true;

        //Prepare for output
        string calibrationFolder = folderFullPath + System.Convert.ToChar(92) + deviceLanguageResource.str_CalibrationFiles;
        // strCaliFileName_P is used twice: first for the text settings file, then again for each
        // pressure coefficient file.
        string strFileName, strCaliFileName_V_X, strCaliFileName_V_Y, strCaliFileName_V_Z, strCaliFileName_P, strCaliFileName_T;
        // fileCount is the suffix counter shared by every name search below, and it is set back to
        // 0 before each one, so suffixes restart at (1) for every file.
        int fileCount = 0;

        // These are the base names before collision handling: folder F and fileName backup give
        // F\backup.xml and F\backup.txt.
        strFileName = folderFullPath + System.Convert.ToChar(92) + fileName + ".xml";
        strCaliFileName_P = folderFullPath + System.Convert.ToChar(92) + fileName + ".txt";

        // Each pass tries the next suffix until a name is free. If backup.xml and backup(1).xml
        // exist, the loop stops at backup(2).xml.
        fileCount = 0;
        //start regular function for settings file saving
        while (File.Exists(strFileName))
        {
            fileCount++;
            // The counter goes between the base name and the extension, in parentheses.
            strFileName = folderFullPath + System.Convert.ToChar(92) + fileName + "(" + System.Convert.ToString(fileCount) + ").xml";
        }

        // The text file gets its own search, so its suffix can differ from the XML one. With
        // backup.xml present but no backup.txt, the pair becomes backup(1).xml and backup.txt.
        fileCount = 0;
        //start regular function for settings file saving
        while (File.Exists(strCaliFileName_P))
        {
            fileCount++;
            strCaliFileName_P = folderFullPath + System.Convert.ToChar(92) + fileName + "(" + System.Convert.ToString(fileCount) + ").txt";
        }

        //Export settings
        exportSettingsToFile_XML(strFileName, exportDeviceSettings, softwareVersion);
        // Both settings files are written before any calibration file. Exceptions from these two
        // calls are not caught here, so one would leave the method before the calibration loop
        // runs.
        exportSettingsToFile_ASCII(strCaliFileName_P, exportDeviceSettings, softwareVersion);

        // The calibration subfolder is only created when the device list has at least one entry.
        // With an empty list the loop below does nothing and no folder is made.
        if (this.mainDeviceList.ListSize > 0)
        {
            if (Directory.Exists(calibrationFolder) == false)
            {
                // A failed creation is shown as a normal message box, and the method still carries
                // on into the loop.
                try{Directory.CreateDirectory(calibrationFolder);}
                catch{setMessageBoxMessageText(deviceLanguageResource.str_CalibrationFolderCreationFailed, (int)Global.messageBoxType.Normal);}
            }
        }

        //Export calibrationInformation
        for (int i = 0; i < this.mainDeviceList.ListSize; i++)
        {
            // Only pressure and vibration outputs are handled. Any other
            // MeasurementOutputEnumeration value matches no case and writes nothing for that
            // device.
            switch (this.mainDeviceList.getDeviceNode(i).MeasurementOutputEnumeration)
            {
                case (uint)Global.deviceMeasurementOutput.Pressure:
                {
                    // For pressure devices, only the setTemperatureDataByFile calibration type has
                    // coefficient data exported. Other types write nothing.
                    switch (this.mainDeviceList.getDeviceNode(i).CalibrationTypeEnumeration)
                    {
                        case (uint)Global.calibrationType.setTemperatureDataByFile:
                        {
                            // toolPolyCal holds both the pressure and temperature coefficient
                            // sets. When it is null, neither the .cff nor the .cft file is
                            // written.
                            if (mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal != null)
                            {
                                fileCount = 0;
                                // The name is the localized gauge word, the gauge index, an
                                // underscore and the pressure coefficients' serial number. For
                                // example, index 2 and serial 1234 with the word Gauge give
                                // Gauge2_1234.cff.
                                strCaliFileName_P = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber + ".cff";
                                
                                //start regular function for settings file saving
                                while (File.Exists(strCaliFileName_P))
                                {
                                    fileCount++;
                                    // On a clash the counter is inserted between serial and
                                    // extension, e.g. Gauge2_1234(1).cff.
                                    strCaliFileName_P = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber + "(" + System.Convert.ToString(fileCount) + ").cff";
                                }

                                // The two trailing true arguments are passed the same way for
                                // every coefficient file written in this method.
                                saveCoefficientsToFile_PT(strCaliFileName_P, this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal.PressureCoefficients, true, true);

                                fileCount = 0;
                                // The temperature file takes its serial number from
                                // TemperatureCoefficients, which can differ from the pressure
                                // serial. Its .cft extension keeps it apart from the .cff file
                                // even when the serials match.
                                strCaliFileName_T = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber + ".cft";

                                //start regular function for settings file saving
                                while (File.Exists(strCaliFileName_T))
                                {
                                    fileCount++;
                                    strCaliFileName_T = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber + "(" + System.Convert.ToString(fileCount) + ").cft";
                                }

                                saveCoefficientsToFile_PT(strCaliFileName_T, this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal.TemperatureCoefficients, true, true);
                            }
                            break;
                        }
                    }
                    // These breaks leave the inner switch and then the outer one, so the loop
                    // moves on to the next device index.
                    break;
                }
                // Vibration devices use the same calibration-type filter as pressure devices, but
                // each of the three axis calibrations is checked and written on its own.
                case (uint)Global.deviceMeasurementOutput.Vibration:
                {
                    switch (this.mainDeviceList.getDeviceNode(i).CalibrationTypeEnumeration)
                    {
                        case (uint)Global.calibrationType.setTemperatureDataByFile:
                        {
                            // Axes are checked separately, so a device with only an X calibration
                            // produces a single .cfv file.
                            if (mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationX != null)
                            {
                                fileCount = 0;
                                // All three axes share the .cfv extension. If X and Y carry the
                                // same serial number and the X save has created its file, the Y
                                // search finds it and picks the (1) suffix.
                                strCaliFileName_V_X = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber + ".cfv";
                                
                                //start regular function for settings file saving
                                while (File.Exists(strCaliFileName_V_X))
                                {
                                    fileCount++;
                                    strCaliFileName_V_X = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients.serialNumber + "(" + System.Convert.ToString(fileCount) + ").cfv";
                                }

                                saveCoefficientsToFile_V(strCaliFileName_V_X, this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients, true, true);
                            }

                            if (mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationY != null)
                            {
                                fileCount = 0;
                                strCaliFileName_V_Y = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.serialNumber + ".cfv";
                                
                                //start regular function for settings file saving
                                while (File.Exists(strCaliFileName_V_Y))
                                {
                                    fileCount++;
                                    strCaliFileName_V_Y = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients.serialNumber + "(" + System.Convert.ToString(fileCount) + ").cfv";
                                }

                                saveCoefficientsToFile_V(strCaliFileName_V_Y, this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients, true, true);
                            }

                            if (mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationZ != null)
                            {
                                fileCount = 0;
                                strCaliFileName_V_Z = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.serialNumber + ".cfv";
                                
                                //start regular function for settings file saving
                                while (File.Exists(strCaliFileName_V_Z))
                                {
                                    fileCount++;
                                    strCaliFileName_V_Z = calibrationFolder + System.Convert.ToChar(92) + deviceLanguageResource.str_Gauge + System.Convert.ToString(this.mainDeviceList.getDeviceNode(i).GaugeIndex) + "_" + this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients.serialNumber + "(" + System.Convert.ToString(fileCount) + ").cfv";
                                }

                                saveCoefficientsToFile_V(strCaliFileName_V_Z, this.mainDeviceList.getDeviceNode(i).calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients, true, true);
                            }
                            break;
                        }
                    }
                    break;
                }
            }
        }

        // success is only set at its declaration, so the caller gets true once every write above
        // has run without throwing.
        return success;
    }


    /// <summary>
    /// Writes the settings as XML to fileName. The method is virtual, so a derived device class can
    /// replace this layout.
    /// </summary>
    public virtual void exportSettingsToFile_XML(string fileName, SAUSettings exportDeviceSettings, string softwareVersion)
    {
        // All unit strings start empty. Pressure and temperature stay empty when none of their
        // flags is set, while vibration, flow and tension fall back to a default below.
        string pressureUnits = "";
        string temperatureUnits = "";
        string vibrationUnits = "";
        string tensionUnits = "";
        string flowUnits = "";

        // XmlWriter.Create with default settings replaces an existing file of that name. The using
        // block disposes the writer even if a write throws, which flushes and closes the file.
        using (XmlWriter XMLsettingsFileWriter = XmlWriter.Create(fileName))
        {
            // Header comments repeat the device identity in readable form before the root element.
            // The firmware date here uses the output date format, while the element written below
            // uses the short date format.
            XMLsettingsFileWriter.WriteStartDocument();
            XMLsettingsFileWriter.WriteComment("Software Version: " + softwareVersion);
            XMLsettingsFileWriter.WriteComment("Device: " + this.deviceName);
            XMLsettingsFileWriter.WriteComment("Device ID: " + this.deviceID);
            XMLsettingsFileWriter.WriteComment("Model: " + this.modelNumber_string);
            XMLsettingsFileWriter.WriteComment("Firmware Date: " + this.firmwareDate.ToString(deviceResource.standardOutputDateFormat));

            // Main is the single root. Every group below is a child of it until the matching end
            // call just before WriteEndDocument.
            XMLsettingsFileWriter.WriteStartElement("Main");

            XMLsettingsFileWriter.WriteComment("File Version");
            XMLsettingsFileWriter.WriteStartElement("FileVersion");
            // The file version is the literal 1, written inside FileVersion.
            XMLsettingsFileWriter.WriteElementString(xml_version, "1");
            XMLsettingsFileWriter.WriteEndElement();


            XMLsettingsFileWriter.WriteComment("Device Infomration");
            XMLsettingsFileWriter.WriteStartElement("DeviceInfomration");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_deviceName, this.deviceName);
            XMLsettingsFileWriter.WriteElementString(xmlSettings_deviceID, System.Convert.ToString(this.deviceID));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_modelNumber, this.modelNumber_string);
            XMLsettingsFileWriter.WriteElementString(xmlSettings_firmwareDate, this.firmwareDate.ToString(deviceResource.standardShortDateFormat));
            // The serial number and Modbus address come from the passed settings, whereas name,
            // ID, model and firmware date come from this instance's fields.
            XMLsettingsFileWriter.WriteElementString(xmlSettings_SerialNumber, System.Convert.ToString(exportDeviceSettings.deviceSerialNumber_int));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_modbusAddress, System.Convert.ToString(exportDeviceSettings.newModbusAddress));
            XMLsettingsFileWriter.WriteEndElement();

            ////Determine string value of selected pressure units
            if (exportDeviceSettings.unitsPressure_Bar == true)
            {
                // Flags are tested in the order Bar, kPa, psi, so the first one set wins. With
                // none set, pressureUnits stays empty.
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

            // Temperature uses the same first-true-wins order (Celsius, then Fahrenheit, then
            // Kelvin) and has no default.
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

            // When neither vibration flag is set, the value defaults to the standard gravity
            // abbreviation, the same string as the explicit g choice.
            if (exportDeviceSettings.unitsAcceleration_metersPerSecondSquared == true)
            {
                vibrationUnits = deviceLanguageResource.str_metersPerSecondSquaredAbbr;
            }
            else if (exportDeviceSettings.unitsAcceleration_g == true)
            {
                vibrationUnits = deviceLanguageResource.str_standardGravityAbbr;
            }
            else
            {
                vibrationUnits = deviceLanguageResource.str_standardGravityAbbr;
            }

            // Flow falls back to litres when neither flag is set.
            if (exportDeviceSettings.unitsFlow_galonsPerMinute == true)
            {
                flowUnits = deviceLanguageResource.str_GallonsAbbr;
            }
            else if (exportDeviceSettings.unitsFlow_litresPerMinute == true)
            {
                flowUnits = deviceLanguageResource.str_LitresAbbr;
            }
            else
            {
                flowUnits = deviceLanguageResource.str_LitresAbbr;
            }

            // Tension falls back to newtons when neither flag is set.
            if (exportDeviceSettings.unitsTension_Pounds == true)
            {
                tensionUnits = deviceLanguageResource.str_PoundsAbbr;
            }
            else if (exportDeviceSettings.unitsTension_Newtons == true)
            {
                tensionUnits = deviceLanguageResource.str_NewtonsAbbr;
            }
            else
            {
                tensionUnits = deviceLanguageResource.str_NewtonsAbbr;
            }

            // Only pressure, temperature and vibration units are written into this group.
            XMLsettingsFileWriter.WriteComment("Units Of Measure");
            XMLsettingsFileWriter.WriteStartElement("UnitsOfMeasure");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_pressureUnits, pressureUnits);
            XMLsettingsFileWriter.WriteElementString(xmlSettings_temperatureUnits, temperatureUnits);
            XMLsettingsFileWriter.WriteElementString(xmlSettings_vibrationUnits, vibrationUnits);
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("General Settings");
            XMLsettingsFileWriter.WriteStartElement("GeneralSettings");
            // Each general setting becomes one child element named by its xmlSettings_ constant,
            // with the value converted by Convert.ToString without a format provider.
            XMLsettingsFileWriter.WriteElementString(xmlSettings_displayToggle, System.Convert.ToString(exportDeviceSettings.displayToggle));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_logRawCounts, System.Convert.ToString(exportDeviceSettings.logRawCounts));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_displayRaw, System.Convert.ToString(exportDeviceSettings.displayRaw));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_fourToTwentyModule1, System.Convert.ToString(exportDeviceSettings.fourToTwentyModule1));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_fourToTwentyModule2, System.Convert.ToString(exportDeviceSettings.fourToTwentyModule2));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_impliedDecimal, System.Convert.ToString(exportDeviceSettings.impliedDecimal));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_logSystemVolts, System.Convert.ToString(exportDeviceSettings.logSystemVolts));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_scadaLock, System.Convert.ToString(exportDeviceSettings.enableScadaLock));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_SamplingRate, System.Convert.ToString(exportDeviceSettings.sampleRate));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Clock");
            XMLsettingsFileWriter.WriteStartElement("Clock");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_syncClock, System.Convert.ToString(exportDeviceSettings.syncClockWithPC));
            XMLsettingsFileWriter.WriteComment("Date Time Format: " + deviceResource.standardLongDateFormat);
            // The format pattern is written as a comment just before the value, so the date string
            // can be parsed back with the same pattern.
            XMLsettingsFileWriter.WriteElementString(xmlSettings_DateTime, exportDeviceSettings.internalClock.ToString(deviceResource.standardLongDateFormat));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Sensors");
            // This Sensors element stays open across the gain and voltage groups, which are nested
            // inside it. It is closed after Voltage.
            XMLsettingsFileWriter.WriteStartElement("Sensors");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_totalInternalGauges, System.Convert.ToString(exportDeviceSettings.totalNumberOfInternalGauges));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_singlePermenentPiezoQuartzToggle, System.Convert.ToString(exportDeviceSettings.piezoGauge));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enableExternalTelemetry1, System.Convert.ToString(exportDeviceSettings.externalTelemetry1));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enableSprite1, System.Convert.ToString(exportDeviceSettings.slave1));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enableSprite2, System.Convert.ToString(exportDeviceSettings.slave2));

            XMLsettingsFileWriter.WriteComment(xmlSettings_gain);
            // The gain group takes its element name from xmlSettings_gain. The same constant is
            // used as the preceding comment text and as a gauge attribute name further down.
            XMLsettingsFileWriter.WriteStartElement(xmlSettings_gain);

            try
            {
                // A null gain list yields an empty gain element. Entries are numbered from 1, so a
                // list of three values writes xmlSettings_gainGauge suffixed with 1, 2 and 3.
                if (exportDeviceSettings.gaugeGainList != null)
                {
                    for(int i = 0 ; i < exportDeviceSettings.gaugeGainList.Count; i++)
                    {
                        XMLsettingsFileWriter.WriteElementString(xmlSettings_gainGauge + System.Convert.ToString(i+1), System.Convert.ToString(exportDeviceSettings.gaugeGainList[i]));
                    }
                }
            }
            catch{}
            // Any exception from the loop is caught with no action, and this end element is still
            // written so the gain group is closed.
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Voltage");
            XMLsettingsFileWriter.WriteStartElement("Voltage");
            try
            {
                if (exportDeviceSettings.gaugeVoltageList != null)
                {
                    for(int i = 0; i < exportDeviceSettings.gaugeVoltageList.Count; i++)
                    {
                        // Voltages are formatted with englishCanadaCultureInfo, so the number text
                        // does not depend on the machine's current culture. Entries are numbered
                        // from 1 as in the gain group.
                        XMLsettingsFileWriter.WriteElementString(xmlSettings_voltageGauge + System.Convert.ToString(i + 1), System.Convert.ToString(exportDeviceSettings.gaugeVoltageList[i], this.englishCanadaCultureInfo));
                    }
                }
            }
            catch{}
            XMLsettingsFileWriter.WriteEndElement();
            // This closes the first Sensors element, opened before the gain group.
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Four to Twenty Modules");
            // Each module holds two channels, and each channel has a display label, a toggle, and
            // a low and high span. The spans use the fixed culture, like the voltages.
            XMLsettingsFileWriter.WriteStartElement("FourToTwenty");
            XMLsettingsFileWriter.WriteComment("Module 1");
            XMLsettingsFileWriter.WriteStartElement("Module1");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_DisplayLabel));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20Toggle_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1Output1ToggleValue));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_LowSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel1, System.Convert.ToString(exportDeviceSettings.module1_Output1_HighSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20DisaplayLabel_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_DisplayLabel));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20Toggle_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1Output2ToggleValue));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20LowSpan_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_LowSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20HighSpan_Module1Channel2, System.Convert.ToString(exportDeviceSettings.module1_Output2_HighSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Module 2");
            XMLsettingsFileWriter.WriteStartElement("Module2");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_DisplayLabel));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20Toggle_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2Output1ToggleValue));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_LowSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel1, System.Convert.ToString(exportDeviceSettings.module2_Output1_HighSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20DisaplayLabel_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_DisplayLabel));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20Toggle_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2Output2ToggleValue));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20LowSpan_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_LowSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_4to20HighSpan_Module2Channel2, System.Convert.ToString(exportDeviceSettings.module2_Output2_HighSpan, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteEndElement();
            
            // This closes FourToTwenty after both module elements.
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("SCADA Lock Password");
            XMLsettingsFileWriter.WriteStartElement("scadaLockPassword");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enablePassword, System.Convert.ToString(exportDeviceSettings.enablePassword));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_password, System.Convert.ToString(exportDeviceSettings.password));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Data Filters");
            XMLsettingsFileWriter.WriteStartElement("DataFilters");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enableGaugeSerialNumberFilter, System.Convert.ToString(exportDeviceSettings.enableGaugeSerialNumberFilter));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enableRawFilter, System.Convert.ToString(exportDeviceSettings.enableRawFilter));
            // Raw filter limits use the default conversion, while the substitute values below use
            // the fixed culture.
            XMLsettingsFileWriter.WriteElementString(xmlSettings_minimumPressureFilter, System.Convert.ToString(exportDeviceSettings.rawPressureFilterLow));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_maximumPressureFilter, System.Convert.ToString(exportDeviceSettings.rawPressureFilterHigh));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_minimumTemperatureFilter, System.Convert.ToString(exportDeviceSettings.rawTemperatureFilterLow));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_maximumTemperatureFilter, System.Convert.ToString(exportDeviceSettings.rawTemperatureFilterHigh));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_enableDataSubstitution, System.Convert.ToString(exportDeviceSettings.enableDataSubstitute));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_pressureSubstitute, System.Convert.ToString(exportDeviceSettings.pressureSubstitute, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_temperatureSubstitute, System.Convert.ToString(exportDeviceSettings.temperatureSubstitute, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_numberOfSubstitutionSamples, System.Convert.ToString(exportDeviceSettings.numberOfSubstituedSamples));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Peripheral Device Communication Speed");
            XMLsettingsFileWriter.WriteStartElement("PeripheralDeviceCommunicationSpeed");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_externalTelemetrySpeed, System.Convert.ToString(exportDeviceSettings.externalTelemetrySpeed_Int));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_spriteSpeed, System.Convert.ToString(exportDeviceSettings.spriteSpeed_Int));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_scadaSpeed, System.Convert.ToString(exportDeviceSettings.scadaSpeed_Int));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_USBSpeed, System.Convert.ToString(exportDeviceSettings.USBSpeed_Int));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("Time Division Multiplex Settings");
            XMLsettingsFileWriter.WriteStartElement("TimeDivisionMultiplexSettings");
            // Supply and sync pulse voltages use the fixed culture, while step time and slot
            // duration use the default conversion.
            XMLsettingsFileWriter.WriteElementString(xmlSettings_gaugeSupplyVoltage, System.Convert.ToString(exportDeviceSettings.gaugeSupplyVoltage, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_syncPulseStepVoltage, System.Convert.ToString(exportDeviceSettings.syncPulseStepVoltage, this.englishCanadaCultureInfo));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_syncPulseStepTime, System.Convert.ToString(exportDeviceSettings.syncPulseStepTime));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_timeSlotDuration, System.Convert.ToString(exportDeviceSettings.timeSlotDuration));
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteComment("D3XT Specific Settings");
            XMLsettingsFileWriter.WriteStartElement("D3XTSpecificSettings");
            XMLsettingsFileWriter.WriteElementString(xmlSettings_disableAutomaticGainControl, System.Convert.ToString(exportDeviceSettings.disableAutomaticGainControl));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_USBWriteLock, System.Convert.ToString(exportDeviceSettings.USBWriteLock));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_RS232WriteLock, System.Convert.ToString(exportDeviceSettings.RS232WriteLock));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_silenceTimeout, System.Convert.ToString(exportDeviceSettings.silenceTimeout));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_compatabilityMode, System.Convert.ToString(exportDeviceSettings.compatabilityMode));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_serialModeSelect, System.Convert.ToString(exportDeviceSettings.serialModeSelect));
            XMLsettingsFileWriter.WriteElementString(xmlSettings_serialBaudRate, System.Convert.ToString(exportDeviceSettings.serialBaudRate));
            XMLsettingsFileWriter.WriteEndElement();

            // A second element named Sensors is written at the same level as the first, so the
            // root holds two Sensors children. This one wraps the tool setup list.
            XMLsettingsFileWriter.WriteComment("Sensors");
            XMLsettingsFileWriter.WriteStartElement("Sensors");
            XMLsettingsFileWriter.WriteStartElement(xmlSettings_toolSetup);

            // Each non-null node becomes an empty gauge element that carries its values as
            // attributes.
            for (int i = 0; i < exportDeviceSettings.toolSetupDeviceList.ListSize; i++)
            {
                // Null nodes are skipped, but the index attribute uses the list position. With
                // three nodes and a null at position 1, the indices written are 1 and 3, with no
                // 2.
                if (exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i) != null)
                {
                    XMLsettingsFileWriter.WriteStartElement(xmlSettings_gauge);
                    XMLsettingsFileWriter.WriteAttributeString(xmlSettings_maxGainAdjust, System.Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).maxGainAdjust));
                    XMLsettingsFileWriter.WriteAttributeString(xmlSettings_gain, System.Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).gain));
                    XMLsettingsFileWriter.WriteAttributeString(xmlSettings_nominalVoltage, System.Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).nominalVoltage, this.englishCanadaCultureInfo));
                    XMLsettingsFileWriter.WriteAttributeString(xmlSettings_SerialNumber, System.Convert.ToString(exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).serialNumber));
                    // Prefix is written as given, without conversion.
                    XMLsettingsFileWriter.WriteAttributeString(xmlSettings_prefix, exportDeviceSettings.toolSetupDeviceList.getDeviceNode(i).Prefix);
                    XMLsettingsFileWriter.WriteAttributeString(xmlSettings_index, System.Convert.ToString(i + 1));
                    XMLsettingsFileWriter.WriteEndElement();
                }
            }

            // The three end calls close, in order, the tool setup element, the second Sensors
            // element and Main.
            XMLsettingsFileWriter.WriteEndElement();

            XMLsettingsFileWriter.WriteEndElement();
            
            XMLsettingsFileWriter.WriteEndElement();

            // The explicit end calls above already balance every start call, so WriteEndDocument
            // finds no element left open.
            XMLsettingsFileWriter.WriteEndDocument();
        }
    }
}
