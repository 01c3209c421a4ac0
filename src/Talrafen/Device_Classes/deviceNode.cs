/*
 * Holds the identity, channel layout and running statistics of one device, built through one of
 * three constructors. The two sensor-code constructors hand off to initializeDevice, which picks
 * the tool type and the calibration and output enumerations from the sensor code and fills
 * matching real and raw measurement lists. The third constructor takes those lists and
 * enumerations from the caller through initializeGenericDevice. After construction, callers read
 * and write individual channels by list index through get/set pairs that ignore out-of-range
 * indexes and return fixed defaults instead. reinitialize can later relabel the channels of a
 * known sensor type without rebuilding its lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrafen.Device_Classes
{
    /// <summary>
    /// Public fields carry no validation; the private identity fields are exposed read-only through
    /// properties and set only by the constructors, with displaySerialNumber also settable through
    /// setDisplaySerialNumber.
    /// </summary>
    public class deviceNode
    {
        /// <summary>
        /// Used here only to build displaySerialNumber in the constructors.
        /// </summary>
        private commonUtils myCommonUtils = new commonUtils();

        /*
         * *******************************************************
         * fixed attributes supplied by device
         * *******************************************************
         */
        private uint sensorTypeEnumeration;
        /// <summary>
        /// Set from the sensor code in initializeDevice (3 for codes 1-3, 4 for code 4, 0 for code
        /// 0) or taken from the caller on the generic path; reinitialize rewrites it for codes 1-4.
        /// </summary>
        private uint measurementOutputEnumeration;
        /// <summary>
        /// 2 for sensor codes 1, 2 and 4 and 0 for codes 0 and 3, as chosen in initializeDevice;
        /// reinitialize does not touch it.
        /// </summary>
        private uint calibrationTypeEnumeration;

        /// <summary>
        /// Resource text chosen per sensor code; stays null when the first two constructors pass a
        /// code that initializeDevice has no case for.
        /// </summary>
        private string toolType;
        private string prefix;   
        private string boardType;
        /// <summary>
        /// Prefix followed by the padString result for the serial number, built once in the
        /// constructors; changing serialNumber later does not rebuild it.
        /// </summary>
        private string displaySerialNumber;
        private uint deviceID;
        /// <summary>
        /// Day count added to the OLE Automation base date to produce firmwareDate; 0 yields the
        /// base date itself.
        /// </summary>
        private int firmwareDateEncoding;
        private DateTime firmwareDate;

        /*
         * ***********************************************************
         * dynamic values which are continually changing as data arrives
         * ***********************************************************
         */

        public int tableRowIndex;

        /// <summary>
        /// Public and writable, unlike the identity fields; displaySerialNumber is derived from it
        /// only at construction.
        /// </summary>
        public uint serialNumber;
        public string symbolicName;

        /// <summary>
        /// Stored as passed (0 from the short constructor); nothing in this class folds it into
        /// displaySerialNumber.
        /// </summary>
        public int duplicateSerialNumberCounter;


        /// <summary>
        /// Reset to empty strings by both initializers, together with the counts below, which are
        /// reset to zero.
        /// </summary>
        public string dataFileNameAll;
        public string dataFileNameRaw;
        public string dataFileNameReal;
        public string dataFileNameVoltage;


        public int dataFileCountAll;
        public int dataFileCountRaw;
        public int dataFileCountReal;
        public int dataFileCountVoltage;

        private int gaugeIndex;

        public bool statusOK = true;

        /// <summary>
        /// Replaced with a fresh calibrationObject whenever either initializer runs.
        /// </summary>
        public calibrationObject calibrationInfo;

        /*
         * ********************************************
         * individual object for each measurement
         * ********************************************
         */

        public List<measurementObject> pointsCollectionPressureRaw = new List<measurementObject>();
        public List<measurementObject> pointsCollectionPressureReal = new List<measurementObject>();

        public List<measurementObject> pointsCollectionTemperatureRaw = new List<measurementObject>();
        public List<measurementObject> pointsCollectionTemperatureReal = new List<measurementObject>();

        public List<measurementObject> pointsCollectionAccelerationXRaw = new List<measurementObject>();
        public List<measurementObject> pointsCollectionAccelerationXReal = new List<measurementObject>();

        public List<measurementObject> pointsCollectionAccelerationYRaw = new List<measurementObject>();
        public List<measurementObject> pointsCollectionAccelerationYReal = new List<measurementObject>();

        public List<measurementObject> pointsCollectionAccelerationZRaw = new List<measurementObject>();
        public List<measurementObject> pointsCollectionAccelerationZReal = new List<measurementObject>();




        /// <summary>
        /// Created empty by both initializers; nothing in this class adds channels to it.
        /// </summary>
        public List<fourToTwentyChannel> fourToTwentyChannelList;

        /// <summary>
        /// Counter-like values kept as strings; both initializers reset them to empty strings
        /// rather than "0".
        /// </summary>
        public string packetErrors;
        public string crossTalkErrors;
        public string totalPackets;
        public string missedPacketCount;
        public string consecutiveMisses;
        public string communicationErrors;
        public string substituteErrors;
        public string headerErrors;

        public List<string> errorConditionsList;

        public double nominalVoltage;
        public uint gain;
        public uint maxGainAdjust;
        public double voltageOutput;
        






        
        /// <summary>
        /// Channel descriptors for the real outputs; every index-based real accessor bounds-checks
        /// against this list. It is built by initializeDevice for codes 1-4, or on the generic path
        /// is the caller's own list object.
        /// </summary>
        private List<measurementObject> realDataMeasurementsList;
        private List<measurementObject> rawDataMeasurementsList;
        /// <summary>
        /// Parallel to rawDataMeasurementsList: initializeDevice adds one zero counter per raw
        /// channel, so index i counts for raw channel i. The generic path leaves it empty, so its
        /// getter then returns 0 and its setter does nothing.
        /// </summary>
        private List<uint> repeatedRawSamplesList;

        /// <summary>
        /// Read-only; set by the two full constructors and 0 from the short one.
        /// </summary>
        public int GaugeIndex
        {
            get { return gaugeIndex; }
        }


        public uint SensorTypeEnumeration
        {
            get { return sensorTypeEnumeration; }
        }

        public uint MeasurementOutputEnumeration
        {
            get { return measurementOutputEnumeration; }
        }

        public uint CalibrationTypeEnumeration
        {
            get { return calibrationTypeEnumeration; }
        }

        public string Prefix
        {
            get { return prefix; }
        }

        public string ToolType
        {
            get { return toolType; }
        }

        public string BoardType
        {
            get { return boardType; }
        }


        public uint DeviceID
        {
            get { return deviceID; }
        }

        public int FirmwareDateEncoding
        {
            get { return firmwareDateEncoding; }
        }

        public DateTime FirmwareDate
        {
            get { return firmwareDate; }
        }


        public string DisplaySerialNumber
        {
            get { return displaySerialNumber; }
        }

        /// <summary>
        /// Current size of the raw list: 2 for sensor codes 1-3, 3 for code 4, 0 for code 0 or an
        /// unmatched code.
        /// </summary>
        public int NumberOfRawMeasurements
        {
            get { return rawDataMeasurementsList.Count; }
        }


        /// <summary>
        /// Current size of the real list, with the same counts per sensor code as the raw list.
        /// </summary>
        public int NumberOfRealMeasurements
        {
            get { return realDataMeasurementsList.Count; }
        }


        /// <summary>
        /// Overrides the constructor-built value without any check; serialNumber is not updated to
        /// match.
        /// </summary>
        public void setDisplaySerialNumber(string displaySerialNumber)
        {
            this.displaySerialNumber = displaySerialNumber;
        }


        /// <summary>
        /// Returns -1 when listIndex is outside the raw list, e.g. index 2 on a
        /// pressure/temperature device with two raw channels, so callers test for -1 instead of
        /// catching an exception.
        /// </summary>
        public int getRawColumnIndex(int listIndex)
        {
            int columnIndex = (-1);

            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                columnIndex = rawDataMeasurementsList[listIndex].ColumnIndex;

            }
            return columnIndex;
        }

        public int getRealColumnIndex(int listIndex)
        {
            int columnIndex = (-1);

            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                columnIndex = realDataMeasurementsList[listIndex].ColumnIndex;

            }
            return columnIndex;
        }


        /// <summary>
        /// Returns -999.99 when listIndex is outside the raw list instead of throwing.
        /// </summary>
        public double getRawOutputSample(int listIndex)
        {
            double sample = (-999.99);

            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                sample = rawDataMeasurementsList[listIndex].output;

            }
            return sample;
        }

        public void setRawOutputSample(int listIndex, double sample)
        {
            // NaN is replaced by 0.0 before storing, so a sample written through this setter never
            // reads back as NaN.
            if (Double.IsNaN(sample) == true)
            {
                sample = (0.0);
            }

            // Out-of-range indexes are dropped silently: no exception and no growth of the list.
            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                rawDataMeasurementsList[listIndex].output = sample;

            }
        }




        /// <summary>
        /// Returns 0 for an out-of-range index, the same value as a channel whose counter is zero.
        /// </summary>
        public uint getRepeatedRawSampleCount(int listIndex)
        {
            uint repeatedSampleCount = 0;

            if ((listIndex >= 0) && (listIndex < repeatedRawSamplesList.Count))
            {
                repeatedSampleCount = repeatedRawSamplesList[listIndex];

            }
            return repeatedSampleCount;
        }

        /// <summary>
        /// Only overwrites existing slots; the list is sized once in initializeDevice, so this
        /// cannot add counters.
        /// </summary>
        public void setRepeatedRawSampleCount(int listIndex, uint counter)
        {
            if ((listIndex >= 0) && (listIndex < repeatedRawSamplesList.Count))
            {
                repeatedRawSamplesList[listIndex] = counter;
            }
        }


        /// <summary>
        /// Uses the same -999.99 out-of-range value as the raw getter, checked against the real
        /// list.
        /// </summary>
        public double getRealOutputSample(int listIndex)
        {
            double sample = (-999.99);

            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                sample = realDataMeasurementsList[listIndex].output;

            }
            return sample;
        }

        /// <summary>
        /// Mirrors setRawOutputSample for the real list, including the NaN to 0.0 replacement.
        /// </summary>
        public void setRealOutputSample(int listIndex, double sample)
        {
            if (Double.IsNaN(sample) == true)
            {
                sample = (0.0);
            }

            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                realDataMeasurementsList[listIndex].output = sample;

            }
        }



        /// <summary>
        /// Empty string for an out-of-range index; the other title and unit getters behave the same
        /// way.
        /// </summary>
        public string getRawOutputTitle(int listIndex)
        {
            string title = "";

            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                title = rawDataMeasurementsList[listIndex].outputTitle;
            }
            return title;
        }

        public void setRawOutputTitle(int listIndex, string title)
        {
            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                rawDataMeasurementsList[listIndex].outputTitle = title;
            }
        }

        

        public string getRealOutputTitle(int listIndex)
        {
            string title = "";

            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                title = realDataMeasurementsList[listIndex].outputTitle;

            }
            return title;
        }

        public void setRealOutputTitle(int listIndex, string title)
        {
            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                realDataMeasurementsList[listIndex].outputTitle = title;
            }
        }





        public string getRawOutputUnits(int listIndex)
        {
            string units = "";

            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                units = rawDataMeasurementsList[listIndex].outputUnits;
            }
            return units;
        }


        /// <summary>
        /// Returns 0 for an out-of-range index, the same value as a channel with no decimal places.
        /// </summary>
        private uint getRealDecimalPlaces(int listIndex)
        {
            uint decimalPlaces = 0;

            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                decimalPlaces = realDataMeasurementsList[listIndex].decimalPlaces;
            }
            return decimalPlaces;
        }

        private uint getRawDecimalPlaces(int listIndex)
        {
            uint decimalPlaces = 0;

            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                decimalPlaces = rawDataMeasurementsList[listIndex].decimalPlaces;
            }
            return decimalPlaces;
        }


        public void setRawOutputUnits(int listIndex, string units)
        {
            if ((listIndex >= 0) && (listIndex < rawDataMeasurementsList.Count))
            {
                rawDataMeasurementsList[listIndex].outputUnits = units;
            }
        }


        public string getRealOutputUnits(int listIndex)
        {
            string units = "";

            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                units = realDataMeasurementsList[listIndex].outputUnits;
            }
            return units;
        }


        public void setRealOutputUnits(int listIndex, string units)
        {
            if ((listIndex >= 0) && (listIndex < realDataMeasurementsList.Count))
            {
                realDataMeasurementsList[listIndex].outputUnits = units;
            }
        }

        /// <summary>
        /// Restores measurementOutputEnumeration and the channel titles and raw units for sensor
        /// codes 1-4, reading the resource strings again. It does not recreate the lists or touch
        /// samples, counters or real units. It depends on initializeDevice having built lists of
        /// the expected length, because the setters skip any missing index. Code 0, unmatched codes
        /// and every node from the generic constructor match no case and stay unchanged.
        /// </summary>
        public void reinitialize()
        {
            switch (sensorTypeEnumeration)
            {
                // Cases 1-3 do identical work: two real channels (pressure, temperature) and two
                // raw channels labelled with the counts unit.
                case 1:
                    {

                        measurementOutputEnumeration = 3;

                        setRealOutputTitle(0, deviceLanguageResource.str_Pressure);
                        setRealOutputTitle(1, deviceLanguageResource.str_Temperature);

                        setRawOutputTitle(0, deviceLanguageResource.str_RawPressure);
                        setRawOutputTitle(1, deviceLanguageResource.str_RawTemperature);


                        setRawOutputUnits(0, deviceLanguageResource.str_Counts);
                        setRawOutputUnits(1, deviceLanguageResource.str_Counts);

                        break;
                    }

                case 2:
                    {
                        measurementOutputEnumeration = 3;

                        setRealOutputTitle(0, deviceLanguageResource.str_Pressure);
                        setRealOutputTitle(1, deviceLanguageResource.str_Temperature);

                        setRawOutputTitle(0, deviceLanguageResource.str_RawPressure);
                        setRawOutputTitle(1, deviceLanguageResource.str_RawTemperature);


                        setRawOutputUnits(0, deviceLanguageResource.str_Counts);
                        setRawOutputUnits(1, deviceLanguageResource.str_Counts);

                        break;
                    }

                case 3:
                    {
                        measurementOutputEnumeration = 3;

                        setRealOutputTitle(0, deviceLanguageResource.str_Pressure);
                        setRealOutputTitle(1, deviceLanguageResource.str_Temperature);

                        setRawOutputTitle(0, deviceLanguageResource.str_RawPressure);
                        setRawOutputTitle(1, deviceLanguageResource.str_RawTemperature);

                        setRawOutputUnits(0, deviceLanguageResource.str_Counts);
                        setRawOutputUnits(1, deviceLanguageResource.str_Counts);

                        break;
                    }

                // Each axis uses one shared resource title with the axis letter appended, e.g.
                // str_Acceleration + "X" for index 0, matching the titles built in
                // initializeDevice.
                case 4:
                    {
                        measurementOutputEnumeration = 4;

                        setRealOutputTitle(0, deviceLanguageResource.str_Acceleration + "X");
                        setRealOutputTitle(1, deviceLanguageResource.str_Acceleration + "Y");
                        setRealOutputTitle(2, deviceLanguageResource.str_Acceleration + "Z");

                        setRawOutputTitle(0, deviceLanguageResource.str_RawAcceleration + "X");
                        setRawOutputUnits(0, deviceLanguageResource.str_Counts);

                        setRawOutputTitle(1, deviceLanguageResource.str_RawAcceleration + "Y");
                        setRawOutputUnits(1, deviceLanguageResource.str_Counts);

                        setRawOutputTitle(2, deviceLanguageResource.str_RawAcceleration + "Z");
                        setRawOutputUnits(2, deviceLanguageResource.str_Counts);
                        break;
                    }
            }
        }





        /// <summary>
        /// Sets up a node whose layout comes from the caller rather than from a sensor code.
        /// sensorTypeEnumeration is forced to 0, so reinitialize leaves the node alone. The lists
        /// are stored by reference, so later changes made through the caller's reference or through
        /// this node's setters are visible to both. Everything else is reset to the same empty
        /// state initializeDevice produces.
        /// </summary>
        private void initializeGenericDevice(string toolType,
                                            uint calibrationTypeEnumeration,
                                            uint measurementOutputEnumeration,
                                            List<measurementObject> realDataMeasurementsList,
                                            List<measurementObject> rawDataMeasurementsList)
        {
            sensorTypeEnumeration = 0;
            tableRowIndex = 0;

            // Left empty here, unlike in initializeDevice, so repeated-sample counters are not
            // kept for generic nodes.
            repeatedRawSamplesList = new List<uint>();

            this.toolType = toolType;

            this.calibrationTypeEnumeration = calibrationTypeEnumeration;
            this.measurementOutputEnumeration = measurementOutputEnumeration;

            this.realDataMeasurementsList = realDataMeasurementsList;
            this.rawDataMeasurementsList = rawDataMeasurementsList;

            voltageOutput = 0.0;

            symbolicName = "";

            dataFileNameAll = "";
            dataFileNameRaw = "";
            dataFileNameReal = "";
            dataFileNameVoltage = "";

            dataFileCountAll = 0;
            dataFileCountRaw = 0;
            dataFileCountReal = 0;
            dataFileCountVoltage = 0;
            
            fourToTwentyChannelList = new List<fourToTwentyChannel>();

            nominalVoltage = 0.0;

            gain = 0;
            maxGainAdjust = 0;

            statusOK = true;

            errorConditionsList = new List<string>();

            packetErrors = "";
            crossTalkErrors = "";
            totalPackets = "";
            missedPacketCount = "";
            consecutiveMisses = "";
            communicationErrors = "";
            substituteErrors = "";
            headerErrors = "";

            calibrationInfo = new calibrationObject();

            pointsCollectionPressureReal = new List<measurementObject>();
            pointsCollectionPressureRaw = new List<measurementObject>();
            pointsCollectionTemperatureRaw = new List<measurementObject>();
            pointsCollectionTemperatureReal = new List<measurementObject>();

            pointsCollectionAccelerationXRaw = new List<measurementObject>();
            pointsCollectionAccelerationXReal = new List<measurementObject>();

            pointsCollectionAccelerationYRaw = new List<measurementObject>();
            pointsCollectionAccelerationYReal = new List<measurementObject>();

            pointsCollectionAccelerationZRaw = new List<measurementObject>();
            pointsCollectionAccelerationZReal = new List<measurementObject>();

        }


        /// <summary>
        /// Builds the channel layout for a sensor code and resets all dynamic state. Fresh lists
        /// are created first, so every call starts with no channels. The switch then appends the
        /// real entries before the raw entries and adds one zero repeat counter per raw entry. A
        /// code with no case leaves both lists empty and keeps toolType and the two enumerations at
        /// their prior values.
        /// </summary>
        private void initializeDevice(uint sensorTypeEnumeration)
        {

            tableRowIndex = 0;

            realDataMeasurementsList = new List<measurementObject>();
            rawDataMeasurementsList = new List<measurementObject>();

            repeatedRawSamplesList = new List<uint>();

            this.sensorTypeEnumeration = sensorTypeEnumeration;

            measurementObject tempMeasurementInfo;

            switch (sensorTypeEnumeration)
            {
                // Code 0 marks an unidentified device: the tool type is the unknown text and there
                // are no channels, so every index accessor returns its default.
                case 0x00:
                    {

                        toolType = deviceLanguageResource.str_Unknown;
                        calibrationTypeEnumeration = 0;
                        measurementOutputEnumeration = 0;


                        break;
                    }

                // Raw entries get the counts unit; real entries get no units here. The second
                // measurementObject argument runs 0 and 1 for the real entries and continues with
                // 2 and 3 for the raw ones.
                case 1:
                    {

                        toolType = deviceResource.Permanent;
                        calibrationTypeEnumeration = 2;
                        measurementOutputEnumeration = 3;

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Pressure, 0, 3);

                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Temperature, 1, 3);

                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawPressure, 2, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        // Keeps repeatedRawSamplesList the same length as rawDataMeasurementsList,
                        // so index i in both refers to the same raw channel.
                        repeatedRawSamplesList.Add(0);


                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawTemperature, 3, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);


                        break;
                    }

                // Same layout as case 1, with a different tool type resource.
                case 2:
                    {

                        toolType = deviceResource.ExternalPermanent;
                        calibrationTypeEnumeration = 2;
                        measurementOutputEnumeration = 3;

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Pressure, 0, 3);

                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Temperature, 1, 3);

                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawPressure, 2, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);


                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawTemperature, 3, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);


                        break;
                    }

                

                // Same channels as cases 1 and 2, but calibrationTypeEnumeration is 0 instead of
                // 2.
                case 3:
                    {

                        toolType = deviceResource.Sprite;
                        calibrationTypeEnumeration = 0;
                        measurementOutputEnumeration = 3;

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Pressure, 0, 3);

                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Temperature, 1, 3);

                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawPressure, 2, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);


                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawTemperature, 3, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);
                        break;
                    }

                // Three real axes, then three raw axes, with the second measurementObject argument
                // running 0 to 5 across all six entries, plus three zero repeat counters.
                case 4:
                    {

                        toolType = deviceResource.Vibration;
                        calibrationTypeEnumeration = 2;
                        measurementOutputEnumeration = 4;

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Acceleration + "X", 0, 3);
                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Acceleration + "Y", 1, 3);
                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_Acceleration + "Z", 2, 3);
                        realDataMeasurementsList.Add(tempMeasurementInfo);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawAcceleration + "X", 3, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawAcceleration + "Y", 4, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);

                        tempMeasurementInfo = new measurementObject(deviceLanguageResource.str_RawAcceleration + "Z", 5, 0);
                        tempMeasurementInfo.outputUnits = deviceLanguageResource.str_Counts;
                        rawDataMeasurementsList.Add(tempMeasurementInfo);
                        repeatedRawSamplesList.Add(0);
                        break;
                    }
            }

            // From here the reset matches initializeGenericDevice line for line; a change to one
            // block usually needs the same change in the other.
            voltageOutput = 0.0;

            symbolicName = "";

            dataFileNameAll = "";
            dataFileNameRaw = "";
            dataFileNameReal = "";
            dataFileNameVoltage = "";

            dataFileCountAll = 0;
            dataFileCountRaw = 0;
            dataFileCountReal = 0;
            dataFileCountVoltage = 0;
            
            fourToTwentyChannelList = new List<fourToTwentyChannel>();

            nominalVoltage = 0.0;

            gain = 0;
            maxGainAdjust = 0;

            statusOK = true;

            errorConditionsList = new List<string>();

            packetErrors = "";
            crossTalkErrors = "";
            totalPackets = "";
            missedPacketCount = "";
            consecutiveMisses = "";
            communicationErrors = "";
            substituteErrors = "";
            headerErrors = "";

            calibrationInfo = new calibrationObject();

            pointsCollectionPressureReal = new List<measurementObject>();
            pointsCollectionPressureRaw = new List<measurementObject>();
            pointsCollectionTemperatureRaw = new List<measurementObject>();
            pointsCollectionTemperatureReal = new List<measurementObject>();

            pointsCollectionAccelerationXRaw = new List<measurementObject>();
            pointsCollectionAccelerationXReal = new List<measurementObject>();

            pointsCollectionAccelerationYRaw = new List<measurementObject>();
            pointsCollectionAccelerationYReal = new List<measurementObject>();

            pointsCollectionAccelerationZRaw = new List<measurementObject>();
            pointsCollectionAccelerationZReal = new List<measurementObject>();

        }


        /// <summary>
        /// Builds a placeholder node for a sensor code without identity data. Serial number, device
        /// ID, gauge index and duplicate counter are 0, board type is empty, and firmwareDate is
        /// the base date because the encoding is 0.
        /// </summary>
        public deviceNode(uint sensorTypeEnumeration, string prefix)
        {
            gaugeIndex = 0;

            serialNumber = 0;
            this.prefix = prefix;
            // Uses the same padString call as the other constructors, with 0 as the number, so
            // placeholders with the same prefix share one display serial.
            displaySerialNumber = prefix + myCommonUtils.padString(Convert.ToString(0), '0', 5);

            deviceID = 0;
            firmwareDateEncoding = 0;
            // FromOADate(0) gives the OLE Automation base date, and AddDays shifts it by the
            // encoded day count. Here firmwareDateEncoding is the field just set to 0, so the
            // shift leaves the date unchanged.
            firmwareDate = DateTime.FromOADate(0);
            firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);


            boardType = "";

            duplicateSerialNumberCounter = 0;

            // Channel layout and dynamic fields are set up last; initializeDevice does not read
            // any of the identity fields assigned above.
            initializeDevice(sensorTypeEnumeration);

        }

        /// <summary>
        /// Full constructor for a device with a sensor code: identity values are stored as given,
        /// and the channel layout follows from sensorTypeEnumeration.
        /// </summary>
        public deviceNode(int gaugeIndex,
                          uint sensorTypeEnumeration,
                          string boardType,
                          string prefix,
                          uint serialNumberRaw,
                          int duplicateSerialNumberCounter,
                          uint deviceID,
                          int firmwareDateEncoding)
        {

            this.gaugeIndex = gaugeIndex;

            serialNumber = serialNumberRaw;
            this.prefix = prefix;
            displaySerialNumber = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5);

            this.deviceID = deviceID;
            this.firmwareDateEncoding = firmwareDateEncoding;
            firmwareDate = DateTime.FromOADate(0);
            // Example: an encoding of 10 gives the base date plus ten days; a negative encoding
            // moves the date before the base.
            firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);


            this.boardType = boardType;

            this.duplicateSerialNumberCounter = duplicateSerialNumberCounter;

            initializeDevice(sensorTypeEnumeration);
            
        }


        /// <summary>
        /// Full constructor for a device whose channel lists and enumerations come from the caller.
        /// It sets the identity fields the same way as the previous constructor, then delegates to
        /// initializeGenericDevice instead of initializeDevice.
        /// </summary>
        public deviceNode(int gaugeIndex,
                          string toolType,
                          uint calibrationTypeEnumeration,
                          uint measurementOutputEnumeration,
                          List<measurementObject> realDataMeasurementsList,
                          List<measurementObject> rawDataMeasurementsList,
                          string boardType,
                          string prefix,
                          uint serialNumberRaw,
                          int duplicateSerialNumberCounter,
                          uint deviceID,
                          int firmwareDateEncoding)
        {

            // Also set to 0 inside initializeGenericDevice, so this node never matches a case in
            // reinitialize.
            sensorTypeEnumeration = 0;

            this.gaugeIndex = gaugeIndex;

            serialNumber = serialNumberRaw;
            this.prefix = prefix;
            displaySerialNumber = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5);

            this.deviceID = deviceID;
            this.firmwareDateEncoding = firmwareDateEncoding;
            firmwareDate = DateTime.FromOADate(0);
            firmwareDate = firmwareDate.AddDays(firmwareDateEncoding);


            this.boardType = boardType;

            this.duplicateSerialNumberCounter = duplicateSerialNumberCounter;


            initializeGenericDevice(toolType,
                                    calibrationTypeEnumeration,
                                    measurementOutputEnumeration,
                                    realDataMeasurementsList,
                                    rawDataMeasurementsList);

        }

    }
}
