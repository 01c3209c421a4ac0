/*
 * Adds device I/O helpers, 4-20mA channel handling and per-gauge data logging to genericSAU. Every
 * public device action follows the same order: open the serial port, validate the connected
 * device, call a protected virtual write hook, then close the port. A failed validation call gives
 * false, but a device that answers and does not match gives true. The 4-20mA helpers build and
 * parse channel strings of the form "nodeIndex:NNN: toolType serial: measurement", indexing into
 * the shared mainDeviceList. The logging helpers resolve a folder and file name for each gauge,
 * write the header once per new file, then append samples stamped with logFileSettings.startTime
 * plus elapsedTimeStopWatch.Elapsed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.IO.Ports;
        
using Talrafen.Device_Classes;
using System.Windows.Forms;
namespace Talrafen;
        
    public partial class genericSAU
    {
        #region Write Locks_Public Functions

        /// <summary>
        /// Returns false when the port cannot be opened or the validation call fails, and true
        /// without writing when the device answers but does not match. Otherwise it returns the
        /// result of _writeUSBWriteLock. The port is closed on every path where it was opened.
        /// </summary>
        public bool writeUSBWriteLock(int comPortNumber, bool USBWriteLock)
        {
            bool writeSuccess = false;
            // Set through ref by _validateDevice: the call's return value says whether validation
            // ran, and this flag says whether the connected device matched deviceID and
            // modelNumber_int.
            bool ValidDeviceCheck = false;
            //Open the com port to the desired Serial port
            if (openComPort(comPortNumber, false))
            {
                //Validate that the correct device is connected
                if (_validateDevice(comPortNumber, ref ValidDeviceCheck, deviceID, modelNumber_int, true))
                {
                    if (ValidDeviceCheck)
                    {
                        //Write the lock flag to the device
                        writeSuccess = _writeUSBWriteLock(comPortNumber, USBWriteLock, true);
                    }
                    else
                    {
                        //Device incorrect.  Indicate success so no error message is thrown before match attempt
                        writeSuccess = true;
                    }
                }
                //Close the com port to the Serial port
                closeComPort();
            }
            return writeSuccess;
        }

        /// <summary>
        /// The base implementation returns false for every call, so writeRS232WriteLock on a
        /// matching device reports failure unless a derived class overrides this hook.
        /// </summary>
        protected virtual bool _writeRS232WriteLock(int comPortNumber, bool RS232WriteLock, bool channelOpen)
        {
            return false;
        }

        /// <summary>
        /// Same open, validate, write, close sequence and the same return rules as
        /// writeUSBWriteLock, but it dispatches to _writeRS232WriteLock.
        /// </summary>
        public bool writeRS232WriteLock(int comPortNumber, bool RS232WriteLock)
        {
            bool writeSuccess = false;
            bool ValidDeviceCheck = false;
            //Open the com port to the desired Serial port
            if (openComPort(comPortNumber, false))
            {
                //Validate that the correct device is connected
                if (_validateDevice(comPortNumber, ref ValidDeviceCheck, deviceID, modelNumber_int, true))
                {
                    if (ValidDeviceCheck)
                    {
                        //Write the lock flag to the device
                        writeSuccess = _writeRS232WriteLock(comPortNumber, RS232WriteLock, true);
                    }
                    else
                    {
                        //Connected device is incorrect.  Indicate success so no error message is thrown before match attempt
                        writeSuccess = true;
                    }
                }
                //Close the com port to the Serial port
                closeComPort();
            }
            return writeSuccess;
        }
        #endregion Write Locks_Public Functions

        #region General Class Functions

        /// <summary>
        /// Maps a user gain to a byte index as round(4 * (value - 1)), clamped to 0..255; for
        /// example 1.75 gives 3, 2.0 gives 4 and 0.5 gives -2, clamped to 0.
        /// </summary>
        protected virtual byte gainRangeByteLookup(double value)
        {
            //Applies the range for gain resolutions of 0.25 (4 gainTableIndex intervals per unit)
            double buffer = 4;
            // Math.Round rounds halves to even, so 1.125 gives 0.5 and then 0. A result outside
            // the Int16 range throws OverflowException here, before the clamp runs.
            int retValue = Convert.ToInt16(Math.Round(buffer * (value - 1)));
            if (retValue > 255)
            {
                retValue = 255;
            }
            else if (retValue < 0)
            {
                retValue = 0;
            }
            return Convert.ToByte(retValue);
        }

        /// <summary>
        /// Reverses gainRangeByteLookup as index / 4 + 1, rounded to a whole number, so the quarter
        /// steps are lost: index 5 gives 2.25 and then 2, and index 7 gives 2.75 and then 3.
        /// </summary>
        protected virtual int gainRangeIntegerLookup(int value)
        {
            //Applies the range for gain resolutions of 0.25 (4 gainTableIndex intervals per unit)
            value &= 0xFF;
            int retValue = 0;
            double buffer = 4.0;
            // Convert.ToInt16 on a double rounds to nearest with ties to even, so index 6 gives
            // 2.5 and then 2.
            retValue = Convert.ToInt16((Convert.ToDouble(value) / buffer) + 1);
            return retValue;
        }

        /// <summary>
        /// Scans from the last table entry down to index 1 and returns the first index whose entry
        /// is greater than or equal to the voltage. When no entry down to index 1 matches, it
        /// returns 0 without comparing entry 0. The byte cast keeps only the low 8 bits of larger
        /// indexes.
        /// </summary>
        protected virtual byte voltageRangeByteLookup(double voltage)
        {
            int i;
            for (i = voltage_table.Length - 1; i > 0; i--)
            {
                if (voltage <= voltage_table[i])
                {
                    break;
                }
            }
            return (byte)i;
        }
        /// <summary>
        /// Returns the bin decimal voltage value.
        /// If the input value does not match a discrete bin, the nearest bin voltage value is returned.
        /// </summary>
        /// <param name="voltage"></param>
        /// <returns></returns>
        public virtual double voltageRangeLookup(double voltage)
        {
            int i;
            // Uses the same downward scan as voltageRangeByteLookup but reads Voltage_table, a
            // separate member from voltage_table, and returns the entry value instead of its
            // index.
            for (i = Voltage_table.Length - 1; i > 0; i--)
            {
                if (voltage <= Voltage_table[i])
                {
                    break;
                }
            }
            return Voltage_table[i];
        }

        protected virtual double voltageRangeDecimalLookup(byte voltageIndex)
        {
            // The mask has no effect on a byte, and any value 0..255 reaches the lookup.
            voltageIndex &= 0xFF;
            int voltageTableIndex = Convert.ToInt16(voltageIndex);
            try
            {
                return voltage_table[voltageTableIndex];
            }
            catch (IndexOutOfRangeException)
            {
                // An index past the end of the table returns the last entry; with a 10-entry
                // table, index 12 returns entry 9.
                return voltage_table[voltage_table.Length - 1];
            }
        }

        /// <summary>
        /// Snaps value onto the grid baseValue + n * incrementValue by rounding (value - baseValue)
        /// / incrementValue to the nearest whole step. Values already on the grid come back
        /// unchanged. Example: base 1, increment 0.25, value 1.30 gives 1.2 steps, rounded to 1, so
        /// 1.25; value 1.40 gives 1.6 steps, rounded to 2, so 1.50.
        /// </summary>
        public virtual decimal roundValueGain(decimal value, decimal incrementValue, decimal baseValue)
        {
            //Work in the range from 0 through 1 (correlating to a the user entry range of 1 through 2).
            decimal workingValue = (value - baseValue);
            int buffer = 0;
            decimal returnValue = value;
            //If the value is off the increment scale, adjust the working value stepwise towards a valid value.
            if (workingValue % incrementValue != 0)
            {
                // The division is done in single precision, and Convert.ToInt16 rounds ties to
                // even, so a value exactly halfway between two steps goes to the even step.
                buffer = Convert.ToInt16(Convert.ToSingle(workingValue) / Convert.ToSingle(incrementValue));
                returnValue = baseValue + (buffer * incrementValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Returns true only when both calibration objects and both toolPolyCal members are
        /// non-null and both the pressure and the temperature coefficient sets compare equal. Any
        /// null at either level gives false. The comparison is called on the first object for both
        /// pairs.
        /// </summary>
        protected virtual bool compareCalibrations_PT(calibrationObject calibrationObject1, calibrationObject calibrationObject2)
        {
            bool sameCoefficients = false;
            //If both calibration objects exist
            if ((calibrationObject1 != null) && (calibrationObject2 != null))
            {
                //If both polynomial calibrations exist
                if ((calibrationObject1.toolPolyCal != null) && (calibrationObject2.toolPolyCal != null))
                {
                    //If the Pressure coefficients in calibration object 1 match calibration object 2
                    if (calibrationObject1.compareCoefficientObjects_PT(calibrationObject1.toolPolyCal.PressureCoefficients, calibrationObject2.toolPolyCal.PressureCoefficients))
                    {
                        //If the Temperature coefficients in calibration object 1 match calibration object 2
                        if (calibrationObject1.compareCoefficientObjects_PT(calibrationObject1.toolPolyCal.TemperatureCoefficients, calibrationObject2.toolPolyCal.TemperatureCoefficients))
                        {
                            sameCoefficients = true;
                        }
                    }
                }
            }
            return sameCoefficients;
        }
        #endregion General Class Functions

        #region 4-20mA specific class

        /// <summary>
        /// Walks every device and its numberOfMeasurements_fourToTwenty channel slots, skipping
        /// slots whose real output title is empty. Each kept slot is numbered consecutively from 1
        /// across all devices, zero-padded to three digits. The result is an entry such as "0:001:
        /// &lt;toolType&gt; &lt;serial&gt;: &lt;title&gt;", in the format
        /// fourToTwentyChannelNameParser reads back.
        /// </summary>
        public virtual List<String> getFourToTwentyChannelList()
        {
            List<String> channelList = new List<String>();
            // The counter advances only when a channel is added, so numbers stay consecutive even
            // when titles are missing.
            int channelToggle = 1;
            for (int deviceIndex = 0; deviceIndex < mainDeviceList.ListSize; deviceIndex++)
            {
                for (int channelIndex = 0; channelIndex < numberOfMeasurements_fourToTwenty; channelIndex++)
                {
                    if (mainDeviceList.getDeviceNode(deviceIndex).getRealOutputTitle(channelIndex) != "")
                    {
                        channelList.Add(Convert.ToString(deviceIndex) + ":" + String.Format("{0:D3}", channelToggle) + ": " + mainDeviceList.getDeviceNode(deviceIndex).ToolType + " " + mainDeviceList.getDeviceNode(deviceIndex).DisplaySerialNumber + ": " + mainDeviceList.getDeviceNode(deviceIndex).getRealOutputTitle(channelIndex));
                        channelToggle++;
                    }
                }
            }
            return channelList;
        }
        /// <summary>
        /// Get the 4-20mA channel name
        /// </summary>
        /// <param name="channelToggleValue"></param>
        /// <returns></returns>
        private string getFourToTwentyMeasurement(int channelToggleValue)
        {
            bool nameFound = false;
            String measurementName = "";
            // Unlike getFourToTwentyChannelList, this counter advances for every slot, empty
            // titles included, starting at 1 for the first slot. The two numberings agree only
            // when no earlier slot has an empty title. A value of 0 or below, or past the total
            // slot count, returns an empty string.
            int channelToggle = 0;
            for (int deviceIndex = 0; deviceIndex < mainDeviceList.ListSize; deviceIndex++)
            {
                for (int channelIndex = 0; channelIndex < numberOfMeasurements_fourToTwenty; channelIndex++)
                {
                    channelToggle++;
                    if (channelToggle == channelToggleValue)
                    {
                        measurementName = mainDeviceList.getDeviceNode(deviceIndex).getRealOutputTitle(channelIndex);
                        nameFound = true;
                        // The inner break stops only the channel loop; nameFound then stops the
                        // device loop.
                        break;
                    }
                }
                if (nameFound)
                {
                    break;
                }
            }
            return measurementName;
        }
        /// <summary>
        /// Builds the 4-20mA measurement name
        /// </summary>
        /// <param name="deviceNodeIndex"></param>
        /// <param name="channelToggleValue"></param>
        /// <returns></returns>
        public string fourToTwentyChannelNameBuilder(int deviceNodeIndex, int channelToggleValue)
        {
            // Builds the same string format as getFourToTwentyChannelList from the given node
            // index and toggle value. The measurement name is looked up by the global toggle value
            // across all devices, not only within deviceNodeIndex.
            return Convert.ToString(deviceNodeIndex) + ":" + String.Format("{0:D3}", channelToggleValue) + ": " + mainDeviceList.getDeviceNode(deviceNodeIndex).ToolType + " " + mainDeviceList.getDeviceNode(deviceNodeIndex).DisplaySerialNumber + ": " + getFourToTwentyMeasurement(channelToggleValue);
        }
        /// <summary>
        /// Splits a channel string back into its five fields. Example: "2:005: T 77: Pressure"
        /// gives node 2, toggle 5, toolType "T", serial "77" and measurement "Pressure". A missing
        /// ':' or space makes IndexOf return -1, and Substring then throws
        /// ArgumentOutOfRangeException, which resets every output. A tool type containing a space,
        /// or a serial containing a colon, splits at the wrong place.
        /// </summary>
        public void fourToTwentyChannelNameParser(String channelNameEntry, out int nodeIndex, out int channelToggleValue, out String toolType, out String serialNumber, out String meassurementType)
        {
            String nodeIndexString = "";
            String channelToggleString = "";
            try
            {
                nodeIndexString = channelNameEntry.Substring(0, channelNameEntry.IndexOf(":"));
                // Removes the node index and its colon only, because the built strings have no
                // space before the toggle number.
                channelNameEntry = channelNameEntry.Remove(0, (nodeIndexString.Length + 1));
                                
                try
                {
                    // A non-numeric node index gives -1; a number outside the Int16 range throws
                    // OverflowException, which none of the catches here handle.
                    nodeIndex = Convert.ToInt16(nodeIndexString);
                }
                catch (FormatException)
                {
                    nodeIndex = -1;
                }
                channelToggleString = channelNameEntry.Substring(0, channelNameEntry.IndexOf(":"));
                // Adding 2 removes both the colon and the space that follows the three-digit
                // toggle value.
                channelNameEntry = channelNameEntry.Remove(0, (channelToggleString.Length + 2));
                
                try
                {
                    channelToggleValue = Convert.ToInt16(channelToggleString);
                }
                catch (FormatException)
                {
                    channelToggleValue = 0;
                }
                toolType = channelNameEntry.Substring(0, channelNameEntry.IndexOf(" "));
                // Adding 1 drops the single space that separates the tool type from the serial
                // number.
                channelNameEntry = channelNameEntry.Remove(0, (toolType.Length + 1));
                serialNumber = channelNameEntry.Substring(0, channelNameEntry.IndexOf(":"));
                // Adding 2 drops the ": " after the serial, leaving only the measurement name.
                channelNameEntry = channelNameEntry.Remove(0, (serialNumber.Length + 2));
                meassurementType = channelNameEntry;
            }
            catch (ArgumentOutOfRangeException)
            {
                nodeIndex = -1;
                channelToggleValue = 0;
                toolType = "";
                serialNumber = "";
                meassurementType = "";
            }
        }
        /// <summary>
        /// Returns the master channel toggle value for the slave reference
        /// </summary>
        /// <param name="channelNameEntry"></param>
        /// <returns></returns>
        public virtual byte fourToTwentyGetChannelToggleValue(String channelNameEntry)
        {
            // Parses the entry, and for a valid node replaces the parsed toggle with the
            // ChannelToggleValue stored on that node. A pressure measurement uses slot 0 of the
            // node's fourToTwentyChannelList and a temperature measurement uses slot 1. Any other
            // measurement keeps the parsed number. The result is then clamped into a byte.
            int channelToggleValue = 0;
            int nodeIndex = -1;
            String toolType = "";
            String serialNumber = "";
            String meassurementType = "";

            fourToTwentyChannelNameParser(channelNameEntry, out nodeIndex, out channelToggleValue, out toolType, out serialNumber, out meassurementType);
            try
            {
                if (nodeIndex > -1)
                {
                    // The comparison is case-insensitive against the localized measurement names,
                    // so the parsed text must match the current language resource.
                    if (meassurementType.ToLower() == deviceLanguageResource.str_Pressure.ToLower())
                    {
                        channelToggleValue = mainDeviceList.getDeviceNode(nodeIndex).fourToTwentyChannelList[0].ChannelToggleValue;
                    }
                    else if (meassurementType.ToLower() == deviceLanguageResource.str_Temperature.ToLower())
                    {
                        channelToggleValue = mainDeviceList.getDeviceNode(nodeIndex).fourToTwentyChannelList[1].ChannelToggleValue;
                    }
                }
            }
            catch (System.FormatException)
            { 
                channelToggleValue = 0; 
            }
            //Correct the algorithmically determined value to prevent communication lockout
            if (channelToggleValue < 0)
            {
                channelToggleValue = 0;
            }
            else if (channelToggleValue > 0xFF)
            {
                channelToggleValue = 0xFF;
            }
            // Example: a computed 300 becomes 255 and -1 becomes 0 before the byte cast.
            return (byte)channelToggleValue;
        }

        /// <summary>
        /// Writes every configuration whose deviceID and model string both match this instance,
        /// stopping at the first failed write. Matching here uses modelNumber_string, while
        /// validation uses modelNumber_int.
        /// </summary>
        public virtual bool loadFourToTwentySlaveConfiguration(int comPortNumber, List<genericSlaveConfiguration> configurationList, bool channelOpen)
        {
            bool LoadSuccessful = false;
            bool ValidDeviceCheck = false;
            //Open the Com port for communication (if it's not already open)
            if (openComPort(comPortNumber, false))
            {
                //Validate that that the correct device is connected
                if (_validateDevice(comPortNumber, ref ValidDeviceCheck, deviceID, modelNumber_int, true))
                {
                    if (ValidDeviceCheck)
                    {
                        // An empty list, or a list with no matching entry, leaves the result false
                        // even on a valid device.
                        for (int i = 0; i < configurationList.Count; i++)
                        {
                            if ((configurationList[i].deviceID == deviceID) && (configurationList[i].model == modelNumber_string))
                            {
                                if (!_writeGenericSlaveConfiguration(comPortNumber, configurationList[i], true))
                                {
                                    // A failure after earlier successes still returns false, and
                                    // later entries are not written.
                                    LoadSuccessful = false;
                                    break;
                                }
                                else
                                {
                                    LoadSuccessful = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        //Indicate success so no error message is thrown
                        LoadSuccessful = true;
                    }
                }
                //Close the Com port for communication
                closeComPort();
            }
            return LoadSuccessful;
        }

        /// <summary>
        /// Same sequence as the list overload for a single configuration. On a valid device, a
        /// configuration for another device or model returns false without writing.
        /// </summary>
        public virtual bool loadFourToTwentySlaveConfiguration(int comPortNumber, genericSlaveConfiguration configuration, bool channelOpen)
        {
            bool LoadSuccessful = false;
            bool ValidDeviceCheck = false;
            //Open the Com port for communication (if it's not already open)
            if (openComPort(comPortNumber, false))
            {
                //Validate that that the corect device is connected
                if (_validateDevice(comPortNumber, ref ValidDeviceCheck, deviceID, modelNumber_int, true))
                {
                    if (ValidDeviceCheck)
                    {
                        if ((configuration.deviceID == deviceID) && (configuration.model == modelNumber_string))
                        {
                            LoadSuccessful = _writeGenericSlaveConfiguration(comPortNumber, configuration, true);
                        }
                    }
                    else
                    {
                        //Indicate success so no error message is thrown
                        LoadSuccessful = true;
                    }
                }
                //Close the Com port for communication
                closeComPort();
            }
            return LoadSuccessful;
        }

        /// <summary>
        /// The base implementation returns false, so a matching configuration reports a failed load
        /// unless a derived class overrides this hook.
        /// </summary>
        protected virtual bool _writeGenericSlaveConfiguration(int comPortNumber, genericSlaveConfiguration configuration, bool channelOpen)
        {
            return false;
        }
        #endregion 4-20mA specific class

        #region Logging Specific Function
        /// <summary>
        /// Creates the root log folder, then one subfolder per device named by its
        /// DisplaySerialNumber. Root creation sits outside the try, so its exceptions propagate to
        /// the caller. An exception inside the loop returns false and skips the remaining devices.
        /// </summary>
        private bool createDataFileFolders(String rootLogDirectory)
        {
            bool FolderCreationSuccess = true;
            String writeLocation = "";
            //Confirm that the root folder exists before attempting to create the device nodes
            if (!Directory.Exists(rootLogDirectory))
                Directory.CreateDirectory(rootLogDirectory);
            //Create a data folder for each device in the node list
            try
            {
                for (int loopCount = 0; loopCount < mainDeviceList.ListSize; loopCount++)
                {
                    // Convert.ToChar(92) is a backslash, used as the path separator.
                    writeLocation = rootLogDirectory + Convert.ToChar(92) + mainDeviceList.getDeviceNode(loopCount).DisplaySerialNumber;
                    if (!Directory.Exists(writeLocation))
                    {
                        Directory.CreateDirectory(writeLocation);
                    }
                }
            }
            catch
            {
                FolderCreationSuccess = false;
            }
            return FolderCreationSuccess;
        }

        /// <summary>
        /// Logs one sample per device into that device's own files and stops at the first device
        /// whose write fails. Devices after it are not written for this sample.
        /// </summary>
        private Boolean logSamplesToFile_SeparateFiles(String rootLogDirectory, Boolean separatedRealRawFiles, dataFileSettings logFileSettings)
        {
            bool dataLogSuccess = true;
            for (int loopCount = 0; loopCount < mainDeviceList.ListSize; loopCount++)
            {
                if (!writeDataSample_SingleGauge(mainDeviceList.getDeviceNode(loopCount), rootLogDirectory, separatedRealRawFiles, logFileSettings))
                {
                    dataLogSuccess = false;
                    break;
                }
            }
            return dataLogSuccess;
        }

        private Boolean logSamplesToFile_SingleFile(String fileName_Real, String fileName_Raw, dataFileSettings logFileSettings)
        {
            return writeDataSample_AllGauges(fileName_Real, fileName_Raw, mainDeviceList, logFileSettings);
        }

        /// <summary>
        /// Returns false for a null node or an empty or null root directory. The folder is
        /// root\serial, and the file base name is the serial, or serial_symbolicName when a
        /// symbolic name is set. With separated files the real file is written first, and the raw
        /// file only if that succeeds.
        /// </summary>
        protected virtual bool writeDataSample_SingleGauge(deviceNode gaugeNode, String rootLogDirectory, Boolean separatedRealRawFiles, dataFileSettings logFileSettings)
        {
            bool success = true;
            String gaugeFolderName = "";
            String writeLocation = "";
            //Ensure that the gaugeNode is not null
            if (gaugeNode != null)
            {
                //Ensure that the root directory is specified
                if ((rootLogDirectory == null) || (rootLogDirectory == ""))
                {
                    success = false;
                }
                else
                {
                    //Confirm that the sub folder name is valid
                    writeLocation = rootLogDirectory + Convert.ToChar(92) + gaugeNode.DisplaySerialNumber;
                    if (gaugeNode.symbolicName == "")
                    {
                        gaugeFolderName = gaugeNode.DisplaySerialNumber;
                    }
                    else
                    {
                        // Only the symbolic name is trimmed; the serial is used as it stands.
                        gaugeFolderName = gaugeNode.DisplaySerialNumber + "_" + (gaugeNode.symbolicName).Trim();
                    }
                    if (separatedRealRawFiles)
                    {
                        if (writeDataReal_SingleGauge(gaugeNode, writeLocation, gaugeFolderName, logFileSettings))
                        {
                            success = writeDataRaw_SingleGauge(gaugeNode, writeLocation, gaugeFolderName, logFileSettings);
                        }
                        else
                        {
                            success = false;
                        }
                    }
                    else
                    {
                        success = writeDataRealAndRaw_SingleGauge(gaugeNode, writeLocation, gaugeFolderName, logFileSettings);
                    }
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Writes the real-value file first and the raw file only when that succeeds, so a failure
        /// on the first leaves the raw file without this sample.
        /// </summary>
        protected virtual bool writeDataSample_AllGauges(String fileName_Real, String fileName_Raw, deviceList gaugeList, dataFileSettings logFileSettings)
        {
            bool success = true;
            if (writeDataReal_AllGauges(fileName_Real, gaugeList, logFileSettings))
            {
                success = writeDataRaw_AllGauges(fileName_Raw, gaugeList, logFileSettings);
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Writes one sample into the gauge's combined real and raw file. If the file already
        /// exists, only the sample is appended. Otherwise a file name is resolved, the header
        /// information and two column-header lines are written, and then the first sample is
        /// appended. A missing folder is created and the method calls itself once to continue.
        /// </summary>
        protected virtual bool writeDataRealAndRaw_SingleGauge(deviceNode gaugeNode, String writeLocation, String gaugeName, dataFileSettings logFileSettings)
        {
            bool success = true;
            DateTime RTClock;
            String header1 = "";
            String header2 = "";
            String interHeader = "";
            int i = 0;

            if (Directory.Exists(writeLocation))
            {
                // This path is taken for every sample after the first, while the file named in
                // dataFileNameAll still exists.
                if (File.Exists(gaugeNode.dataFileNameAll))
                {
                    // The sample timestamp is the log start time plus the stopwatch's elapsed
                    // time, so samples line up with startTime.
                    RTClock = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
                    appendDataSample_SingleGauge(gaugeNode.dataFileNameAll, gaugeNode, RTClock, logFileSettings, 0); 
                }
                else
                {
                    //If a data file was already created, find a unique file name
                    gaugeNode.dataFileCountAll++;
                    if (gaugeNode.dataFileCountAll > 1)
                    {
                        findUniqueFilename(ref gaugeNode.dataFileNameAll, logFileSettings.DataFileExtension, ref gaugeNode.dataFileCountAll);
                    }
                    else
                    {
                        //If at log begin, create the data file name.
                        if (gaugeNode.dataFileNameAll == "")
                        {
                            gaugeNode.dataFileNameAll = writeLocation + Convert.ToChar(92) + gaugeName + logFileSettings.DataFileExtension;
                            // Repeats until the name is free, each time rebuilding it as
                            // gaugeName(n) from the number parsed out of the current name plus
                            // one.
                            while (File.Exists(gaugeNode.dataFileNameAll))
                            {
                                gaugeNode.dataFileNameAll = writeLocation + Convert.ToChar(92) + gaugeName + "(" + Convert.ToString(myCommonUtils.parseRedundantFilenameNumber(gaugeNode.dataFileNameAll) + 1) + ")" + logFileSettings.DataFileExtension;
                            }
                        }
                    }

                    // The header information is written before the column lines below, which are
                    // appended after it.
                    writeDataFileHeaderInformation_SingleGauge(gaugeNode.dataFileNameAll, gaugeNode, logFileSettings.startTime, logFileSettings.softwareVersion);

                    StreamWriter sr = File.AppendText(gaugeNode.dataFileNameAll);
                    try
                    {
                        // Format index 2 writes comma-separated headers; any other index writes
                        // tab-separated headers. The time mode selects hours (0), real time (1) or
                        // both (2), and any other mode is treated like 0.
                        switch (logFileSettings.FileFormatSelectionIndex)
                        {
                            case 2://Excel
                                switch (logFileSettings.timeFormatSelectIndex)
                                {
                                    case 0:
                                        header1 = deviceLanguageResource.str_Time + ",";
                                        header2 = deviceLanguageResource.str_Hours;
                                        break;
                                    case 1:
                                        header1 = deviceLanguageResource.str_Time + ",";
                                        header2 = deviceLanguageResource.str_RealTime;
                                        break;
                                    case 2:
                                        header1 = deviceLanguageResource.str_Time + ",";
                                        header1 = header1 + deviceLanguageResource.str_Time + ",";
                                        // After wrapping at interHeader, this gives
                                        // "(RealTime),(Hours)," for the two time columns, each
                                        // name taken from the language resource.
                                        header2 = deviceLanguageResource.str_RealTime + "),(" + deviceLanguageResource.str_Hours;
                                        break;
                                    default:
                                        header1 = deviceLanguageResource.str_Time + ",";
                                        header2 = deviceLanguageResource.str_Hours;
                                        break;
                                }
                                // Real titles come before raw titles. Example with two real and
                                // one raw measurement in hours mode: "Time,R0,R1,Raw0" above
                                // "(Hours),(u0),(u1),(ru0)".
                                for (i = 0; i < gaugeNode.NumberOfRealMeasurements; i++)
                                {
                                    header1 = header1 + gaugeNode.getRealOutputTitle(i) + ",";
                                }
                                for (i = 0; i < (gaugeNode.NumberOfRawMeasurements - 1); i++)
                                {
                                    header1 = header1 + gaugeNode.getRawOutputTitle(i) + ",";
                                }
                                // The last raw title is added without a trailing separator. This
                                // needs at least one raw measurement; with zero, the call receives
                                // index -1.
                                header1 = header1 + gaugeNode.getRawOutputTitle((gaugeNode.NumberOfRawMeasurements - 1));

                                interHeader = "(" + header2 + "),";
                                for (i = 0; i < gaugeNode.NumberOfRealMeasurements; i++)
                                {
                                    interHeader = interHeader + "(" + gaugeNode.getRealOutputUnits(i) + "),";
                                }
                                for (i = 0; i < (gaugeNode.NumberOfRawMeasurements - 1); i++)
                                {
                                    interHeader = interHeader + "(" + gaugeNode.getRawOutputUnits(i) + "),";
                                }

                                interHeader = interHeader + "(" + gaugeNode.getRawOutputUnits((gaugeNode.NumberOfRawMeasurements - 1)) + ")";
                                break;
                            default:
                                switch (logFileSettings.timeFormatSelectIndex)
                                {
                                    case 0:
                                        // The tab layout pads the time heading with three tabs in
                                        // hours mode and four in real-time mode, and each title
                                        // with two tabs.
                                        header1 = deviceLanguageResource.str_Time + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9);
                                        header2 = deviceLanguageResource.str_Hours;
                                        break;
                                    case 1:
                                        header1 = deviceLanguageResource.str_Time + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9);
                                        header2 = deviceLanguageResource.str_RealTime;
                                        break;
                                    case 2:
                                        header1 = deviceLanguageResource.str_Time + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9) + deviceLanguageResource.str_Time + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9);
                                        header2 = deviceLanguageResource.str_RealTime + ")" + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9) + "(" + deviceLanguageResource.str_Hours;
                                        break;
                                    default:
                                        header1 = deviceLanguageResource.str_Time + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9);
                                        header2 = deviceLanguageResource.str_Hours;
                                        break;
                                }
                                for (i = 0; i < gaugeNode.NumberOfRealMeasurements; i++)
                                {
                                    header1 = header1 + gaugeNode.getRealOutputTitle(i) + Convert.ToChar(9) + Convert.ToChar(9);
                                }
                                for (i = 0; i < (gaugeNode.NumberOfRawMeasurements - 1); i++)
                                {
                                    header1 = header1 + gaugeNode.getRawOutputTitle(i) + Convert.ToChar(9) + Convert.ToChar(9);
                                }
                                header1 = header1 + gaugeNode.getRawOutputTitle((gaugeNode.NumberOfRawMeasurements - 1));

                                // In the tab layout, unit cells get three tabs after the time and
                                // real units and two after raw units.
                                interHeader = "(" + header2 + ")" + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9);
                                for (i = 0; i < gaugeNode.NumberOfRealMeasurements; i++)
                                {
                                    interHeader = interHeader + "(" + gaugeNode.getRealOutputUnits(i) + ")" + Convert.ToChar(9) + Convert.ToChar(9) + Convert.ToChar(9);
                                }
                                for (i = 0; i < (gaugeNode.NumberOfRawMeasurements - 1); i++)
                                {
                                    interHeader = interHeader + "(" + gaugeNode.getRawOutputUnits(i) + ")" + Convert.ToChar(9) + Convert.ToChar(9);
                                }
                                interHeader = interHeader + "(" + gaugeNode.getRawOutputUnits((gaugeNode.NumberOfRawMeasurements - 1)) + ")";
                                break;
                        }

                        sr.WriteLine(header1);
                        sr.WriteLine(interHeader);
                    }
                    finally
                    {
                        // Disposing in finally closes the file even if header building throws, and
                        // closes it before appendDataSample_SingleGauge writes the first sample to
                        // the same path.
                        if (sr != null) sr.Dispose();
                    }
                    RTClock = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
                    appendDataSample_SingleGauge(gaugeNode.dataFileNameAll, gaugeNode, RTClock, logFileSettings, 0);
                }
            }
            else
            {
                //If the directory doesn't exist, create it.
                try
                {
                    Directory.CreateDirectory(writeLocation);
                    // On the recursive call the folder exists, so it goes straight to the file
                    // branch. Its return value is not used, and success here changes only if an
                    // exception is thrown.
                    writeDataRealAndRaw_SingleGauge(gaugeNode, writeLocation, gaugeName, logFileSettings);
                }
                catch
                {
                    success = false;
                    // Any failure to create the folder or to write through the recursive call is
                    // reported with the folder path through setMessageBoxMessageText and makes the
                    // method return false.
                    setMessageBoxMessageText(("The creation of file folder failed." + Convert.ToChar(13) + Convert.ToChar(13) + "Ensure that the specified path exists and that proper user write permissions are granted for:" + Convert.ToChar(13) + writeLocation), 0);
                }
            }
            return success;
        }
        #endregion Logging Specific Functions
    }
