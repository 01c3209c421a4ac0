using System;
using System.Collections.Generic;
using System.Linq;
using Talrafen.Device_Classes;
namespace Talrafen;

/// <summary>
/// Holds the connected gauges in insertion order. Indices returned by the search methods shift when
/// delete removes an earlier node.
/// </summary>
public class deviceList
{
    /* Allocated list to contain multiple devices (4-20mA, CPG, Talrafen, II) */
    private List<deviceNode> DeviceList;

    /* Utility object is used to common string formatting functions that can be used throughout the application */
    private commonUtils myCommonUtils = new commonUtils();

    /**
     * @name            deviceList
     * @param           none          
     * @returns         N/A
     * @description     The constructor of this class.
     */
    public deviceList()
    {
        /* Allocate the device list */
        DeviceList = new List<deviceNode>();
    }

    /* These are the accessors to the Device List object */
    public int ListSize
    {
        get
        {
            if (DeviceList != null)
            {
                return DeviceList.Count;
            }
            return 0;
        }
    }


    /* This function will attempt to retrieve the device node at the given index */
    public deviceNode getDeviceNode(int index)
    {
        // Returns null for an empty list or for an index outside 0 to Count - 1; it never throws.
        deviceNode aNode = null;
        if (DeviceList != null)
        {
            /* Make sure we are within bounds */
            if (DeviceList.Count > 0 && index >= 0 && index < DeviceList.Count)
            {
                aNode = DeviceList.ElementAt(index);
            }
        }
        return aNode;
    }

    /**
     * @name            insertDevice_4_20mA
     * @param           gaugeIndex                  - The gauge index the toggle switch is connected to (0-9)
     * @param           sensorTypeEnumeration       - The type of the device connected   
     * @param           prefix                      - The prefix of the device connected (IID-, etc)
     * @param           serialNumberReal            - The serial number of the device connected
     * @returns         N/A
     * @description     This function will add a device node (4-20mA) to the list.
     */
    public void insertDevice(uint sensorTypeEnumeration, string prefix)
    {
        // This overload appends without any duplicate-serial check and without assigning a
        // four-to-twenty channel list.
        DeviceList.Add(new deviceNode(sensorTypeEnumeration, prefix));
    }
    public void insertDevice(int gaugeIndex, uint sensorTypeEnumeration, string boardType, string prefix, uint serialNumberRaw, uint deviceID, int firmwareDateEncoding, List<fourToTwentyChannel> fourToTwentyChannelList)
    {
        // Starts the duplicate check with a counter of 0, so the first lookup uses the plain
        // padded serial.
        insertDevice(gaugeIndex, sensorTypeEnumeration, boardType, prefix, serialNumberRaw, 0, deviceID, firmwareDateEncoding, fourToTwentyChannelList);
    }
    /// <summary>
    /// Recursive worker behind the public overload, which always starts it with a counter of 0.
    /// Each outermost call appends exactly one node, and at every depth that node ends up last in
    /// the list, which is why the code after the recursive call works on DeviceList.Count - 1.
    /// </summary>
    private void insertDevice(int gaugeIndex, uint sensorTypeEnumeration, string boardType, string prefix, uint serialNumberRaw, int duplicateSerialNumberCounter, uint deviceID, int firmwareDateEncoding, List<fourToTwentyChannel> fourToTwentyChannelList)
    {
        int duplicate = -1;         /* The index of the duplicated serial number */
        int duplicateCounter = 0;   /* The counter that increments until we reach a unique serial number */
        String aString;
        // An empty list has nothing to collide with, so the node is added unchecked and sits at
        // index 0.
        if (DeviceList.Count <= 0)
        {
            DeviceList.Add(new deviceNode(gaugeIndex, sensorTypeEnumeration, boardType, prefix, serialNumberRaw, duplicateSerialNumberCounter, deviceID, firmwareDateEncoding));
            DeviceList.ElementAt(0).fourToTwentyChannelList = fourToTwentyChannelList;
        }
        else
        {
            /* Determine if there is a duplicate serial number (using formatted scheme) */
            if (duplicateSerialNumberCounter > 0)
            {
                // A nonzero counter only arrives through the recursive call further down, and the
                // lookup then uses the "(n)" form. For example, a counter of 2 searches for the
                // padded serial followed by "(2)".
                aString = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5) + "(" + Convert.ToString(duplicateSerialNumberCounter) + ")";
            }
            else
            {
                aString = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5);
            }
            duplicate = searchDisplaySerial(aString);
            if (duplicate < 0)
            {
                DeviceList.Add(new deviceNode(gaugeIndex, sensorTypeEnumeration, boardType, prefix, serialNumberRaw, duplicateSerialNumberCounter, deviceID, firmwareDateEncoding));
                DeviceList.ElementAt(DeviceList.Count - 1).fourToTwentyChannelList = fourToTwentyChannelList;
            }
            else
            {
                /* We found a duplicate! Update exisiting entry to reflect this state */
                DeviceList.ElementAt(duplicate).statusOK = false;
                // The earlier entry keeps its display serial; only its status and error list
                // change.
                setDuplicateStatus(duplicate);

                /* Now deal with the new entry */
                int tempSearch = -1;
                duplicateCounter = 0;
                tempSearch = searchDisplaySerial(aString);
                // The first lookup repeats the one that just found the duplicate, so this loop
                // always runs at least once and duplicateCounter leaves it at 1 or more. Suffixes
                // are tried as "-1", "-2" and so on until one is not in the list. For example, if
                // the "-1" form is already taken, the counter ends at 2.
                while (tempSearch > -1)
                {
                    duplicateCounter++;
                    aString = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5) + "-" + Convert.ToString(duplicateCounter);
                    tempSearch = searchDisplaySerial(aString);
                }
                // The counter is at least 1 here, so the nested call searches with the "(n)" form
                // rather than the "-n" form tried above. If that form is already present, the
                // nested call can recurse again.
                insertDevice(gaugeIndex, sensorTypeEnumeration, boardType, prefix, serialNumberRaw, duplicateCounter, deviceID, firmwareDateEncoding, fourToTwentyChannelList); /* RECURSION ALERT */
                // Tests the counter held by the node just appended. When it is set, the display
                // serial is overwritten with the "-n" form, so later searches find the new node
                // under that name.
                if (DeviceList.ElementAt(DeviceList.Count - 1).duplicateSerialNumberCounter > 0)
                {
                    DeviceList.ElementAt(DeviceList.Count - 1).setDisplaySerialNumber(prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5) + "-" + Convert.ToString(duplicateCounter));
                }
                else
                {
                    DeviceList.ElementAt(DeviceList.Count - 1).setDisplaySerialNumber(prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5));
                }
                // At this point both the earlier entry and the new one are flagged, and each
                // carries a single duplicate message.
                DeviceList.ElementAt(DeviceList.Count - 1).statusOK = false;
                setDuplicateStatus(DeviceList.Count - 1);
            }
        }
    }

    /**
     * @name            insertDevice_CPG
     * @param           gaugeIndex                  - The gauge index the toggle switch is connected to (0-9)
     * @param           toolType                    - The type of (CPGU)
     * @param           calibrationTypeEnumeration  - The type of configuration (pressure,encoders)              
     * @param           realDataMeasurementsList    - The real(display)(n) names list
     * @param           rawDataMeasurementsList     - The raw(cal data)(n) names list
     * @param           boardType                   - The board type (Micro, Micro II)
     * @param           prefix                      - The prefix of the device connected (IID-, etc)
     * @param           serialNumberReal            - The serial number of the device connected
     * @param           deviceID                    - The device ID of the board
     * @returns         N/A
     * @description     This function will add a device node (CPGU) to the list.
     */
    public void insertDevice(int gaugeIndex, string toolType, uint calibrationTypeEnumeration, uint measurementOutputEnumeration, List<measurementObject> realDataMeasurementsList, List<measurementObject> rawDataMeasurementsList, string boardType, string prefix, uint serialNumberRaw, uint deviceID, int firmwareDateEncoding, List<fourToTwentyChannel> fourToTwentyChannelList)
    {
        // Starts the duplicate check with a counter of 0, so the first lookup uses the plain
        // padded serial.
        insertDevice(gaugeIndex, toolType, calibrationTypeEnumeration, measurementOutputEnumeration, realDataMeasurementsList, rawDataMeasurementsList, boardType, prefix, serialNumberRaw, 0, deviceID, firmwareDateEncoding, fourToTwentyChannelList);
    }
    /// <summary>
    /// Same duplicate-serial algorithm as the 4-20mA worker above, differing only in the deviceNode
    /// constructor used. A change to one needs the same change in the other.
    /// </summary>
    private void insertDevice(int gaugeIndex, string toolType, uint calibrationTypeEnumeration, uint measurementOutputEnumeration, List<measurementObject> realDataMeasurementsList, List<measurementObject> rawDataMeasurementsList, string boardType, string prefix, uint serialNumberRaw, int duplicateSerialNumberCounter, uint deviceID, int firmwareDateEncoding, List<fourToTwentyChannel> fourToTwentyChannelList)
    {
        int duplicate = -1;         /* The index of the duplicated serial number */
        int duplicateCounter = 0;   /* The counter that increments until we reach a unique serial number */
        String aString;
        if (DeviceList.Count <= 0)
        {
            DeviceList.Add(new deviceNode(gaugeIndex, toolType, calibrationTypeEnumeration, measurementOutputEnumeration, realDataMeasurementsList, rawDataMeasurementsList, boardType, prefix, serialNumberRaw, duplicateSerialNumberCounter, deviceID, firmwareDateEncoding));
            DeviceList.ElementAt(0).fourToTwentyChannelList = fourToTwentyChannelList;
        }
        else
        {
            /* Determine if there is a duplicate serial number (using formatted scheme) */
            if (duplicateSerialNumberCounter > 0)
            {
                aString = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5) + "(" + Convert.ToString(duplicateSerialNumberCounter) + ")";
            }
            else
            {
                aString = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5);
            }
            duplicate = searchDisplaySerial(aString);
            if (duplicate < 0)
            {
                DeviceList.Add(new deviceNode(gaugeIndex, toolType, calibrationTypeEnumeration, measurementOutputEnumeration, realDataMeasurementsList, rawDataMeasurementsList, boardType, prefix, serialNumberRaw, duplicateSerialNumberCounter, deviceID, firmwareDateEncoding));
                DeviceList.ElementAt(DeviceList.Count - 1).fourToTwentyChannelList = fourToTwentyChannelList;
            }
            else
            {
                /* We found a duplicate! Update exisiting entry to reflect this state */
                DeviceList.ElementAt(duplicate).statusOK = false;
                setDuplicateStatus(duplicate);

                /* Now deal with the new entry */
                int tempSearch = -1;
                duplicateCounter = 0;
                tempSearch = searchDisplaySerial(aString);
                while (tempSearch > -1)
                {
                    duplicateCounter++;
                    aString = prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5) + "-" + Convert.ToString(duplicateCounter);
                    tempSearch = searchDisplaySerial(aString);
                }
                insertDevice(gaugeIndex, toolType, calibrationTypeEnumeration, measurementOutputEnumeration, realDataMeasurementsList, rawDataMeasurementsList, boardType, prefix, serialNumberRaw, duplicateCounter, deviceID, firmwareDateEncoding, fourToTwentyChannelList); /* RECURSION ALERT */
                if (DeviceList.ElementAt(DeviceList.Count - 1).duplicateSerialNumberCounter > 0)
                {
                    DeviceList.ElementAt(DeviceList.Count - 1).setDisplaySerialNumber(prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5) + "-" + Convert.ToString(duplicateCounter));
                }
                else
                {
                    DeviceList.ElementAt(DeviceList.Count - 1).setDisplaySerialNumber(prefix + myCommonUtils.padString(Convert.ToString(serialNumberRaw), '0', 5));
                }
                DeviceList.ElementAt(DeviceList.Count - 1).statusOK = false;
                setDuplicateStatus(DeviceList.Count - 1);
            }
        }
    }

    /**
     * @name            searchDisplaySerial
     * @param           displaySerialNumber
     * @returns         int
     * @description     This function will search through list and attempt to find a matching node based on display serial number. 
     */
    public int searchDisplaySerial(string displaySerialNumber)
    {
        // Returns the index of the first node whose DisplaySerialNumber equals the argument, or -1
        // when none does. String.Compare without options is culture-sensitive and case-sensitive.
        int aNodeIndex = -1;
        int i;
        for (i = 0; i < DeviceList.Count; i++)
        {
            /* Case sensitive comparison */
            if (String.Compare(displaySerialNumber, DeviceList.ElementAt(i).DisplaySerialNumber) == 0)
            {
                aNodeIndex = i;
                break;
            }
        }
        return aNodeIndex;
    }

    /**
     * @name            searchGaugeIndex
     * @param           gaugeIndex
     * @returns         int
     * @description     This function will search through list and attempt to find a matching node based on gauge index. 
     */
    public int searchGaugeIndex(int gaugeIndex)
    {
        // The first match wins. Returns -1 when no node has that gauge index.
        int aNodeIndex = -1;
        int i;
        for (i = 0; i < DeviceList.Count; i++)
        {
            if (DeviceList.ElementAt(i).GaugeIndex == gaugeIndex)
            {
                aNodeIndex = i;
                break;
            }
        }
        return aNodeIndex;
    }

    /**
     * @name            search4to20ChannelToggleValue_4to20mA
     * @param           channelKey
     * @returns         int
     * @description     This function will search through list and attempt to find a matching node based on gaugeIndex(channelKey). 
     */
    public int search4to20ChannelToggleValue(int channelKey)
    {
        // Returns the index of the first node whose channel list holds a channel with a
        // ChannelToggleValue equal to channelKey, or -1 when none does.
        int aNodeIndex = -1;
        bool foundChannel = false;
        int i, j;
        for (i = 0; i < DeviceList.Count; i++)
        {
            // Every node needs a non-null fourToTwentyChannelList here; a null list throws
            // NullReferenceException.
            for (j = 0; j < DeviceList.ElementAt(i).fourToTwentyChannelList.Count; j++)
            {
                if (channelKey == DeviceList.ElementAt(i).fourToTwentyChannelList.ElementAt(j).ChannelToggleValue)
                {
                    aNodeIndex = i;
                    foundChannel = true;
                    break;
                }
            }
            if (foundChannel)
            {
                break;
            }
        }
        return aNodeIndex;
    }

    /**
     * @name            delete
     * @param           index
     * @returns         N/A
     * @description     This function will delete an entry from the list at the given index.
     */
    public void delete(int index)
    {
        // An empty list or an index outside 0 to Count - 1 is ignored without error.
        if (DeviceList.Count != 0)
        {
            /* Make sure we are within buffer limits */
            if (index > -1 && index < DeviceList.Count)
            {
                /* Remove node from the device list */
                DeviceList.RemoveAt(index);
            }
        }
    }

    /**
     * @name            deleteAll
     * @param           N/A
     * @returns         N/A
     * @description     This function will delete all entries from the list!.
     */
    public void deleteAll()
    {
        DeviceList.Clear();
    }

    /**
     * @name            resetLogFileCondtion
     * @param           N/A
     * @returns         N/A
     * @description     This function will reset all entries from the all device nodes!
     */
    public void resetLogFileCondtion()
    {
        // Empties the four data file names and zeroes the four counts on every node; the nodes
        // themselves stay in the list.
        int i;
        for (i = 0; i < DeviceList.Count; i++)
        {
            DeviceList.ElementAt(i).dataFileNameAll = "";
            DeviceList.ElementAt(i).dataFileNameRaw = "";
            DeviceList.ElementAt(i).dataFileNameReal = "";
            DeviceList.ElementAt(i).dataFileNameVoltage = "";
            DeviceList.ElementAt(i).dataFileCountAll = 0;
            DeviceList.ElementAt(i).dataFileCountRaw = 0;
            DeviceList.ElementAt(i).dataFileCountReal = 0;
            DeviceList.ElementAt(i).dataFileCountVoltage = 0;
        }
    }


    /* 
     * This function will be called periodically and update the state of each gauge node.
     */
    public void refreshStatus()
    {
        // Status is rebuilt from scratch on each call. Every node is first set OK with an empty
        // error list, so messages do not pile up between calls, and the checks that follow can
        // only clear statusOK, never set it.
        int j;
        int tempSearch;
        String tempPctString;

        /* Reset all gauges to initial OK states */
        for (j = 0; j < DeviceList.Count; j++)
        {
            DeviceList.ElementAt(j).statusOK = true;
            DeviceList.ElementAt(j).errorConditionsList.Clear();
        }

        /* Search thru all gauges and find duplicate serial numbers (using formatted scheme) */
        for (j = 0; j < DeviceList.Count; j++)
        {
            // For two nodes with equal display serials, both get marked, because each is visited
            // as j and finds the other as k. The break after the first match limits j to one
            // duplicate message per pass.
            for (int k = 0; k < DeviceList.Count; k++)
            {
                /* Make sure we aren't comparing the same gauge */
                if (j != k)
                {
                    /* Compare serial number with all other gauges */
                    if (DeviceList.ElementAt(j).DisplaySerialNumber == DeviceList.ElementAt(k).DisplaySerialNumber)
                    {
                        /* We found a duplicate (build search string) */
                        if (DeviceList.ElementAt(j).duplicateSerialNumberCounter > 0)
                        {
                            tempPctString = DeviceList.ElementAt(j).Prefix + myCommonUtils.padString(Convert.ToString(DeviceList.ElementAt(j).serialNumber), '0', 5) + "(" + Convert.ToString(DeviceList.ElementAt(j).duplicateSerialNumberCounter) + ")";
                        }
                        else
                        {
                            tempPctString = DeviceList.ElementAt(j).Prefix + myCommonUtils.padString(Convert.ToString(DeviceList.ElementAt(j).serialNumber), '0', 5);
                        }
                        /* Update original list item to reflect condition */
                        DeviceList.ElementAt(j).statusOK = false;
                        setDuplicateStatus(j);

                        /* Search through list for all similar serial numbers */
                        int counter = 0;
                        // Walks the "(1)", "(2)" and later forms, and stops at the first form not
                        // in the list or when the lookup lands back on j itself.
                        tempSearch = searchDisplaySerial(tempPctString);
                        while (tempSearch > -1)
                        {
                            /* Make sure not to capture original item of interest */
                            if (j != tempSearch)
                            {
                                counter++;
                                tempPctString = DeviceList.ElementAt(tempSearch).Prefix + myCommonUtils.padString(Convert.ToString(DeviceList.ElementAt(tempSearch).serialNumber), '0', 5) + "(" + Convert.ToString(counter) + ")";
                                tempSearch = searchDisplaySerial(tempPctString);
                            }
                            /* This would be a triple serial number condtion */
                            else
                            {
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /* Perform some serial number integrity checks on connected gauges like does the cff (cal file) match the chip 
         * (in other words, is a different cal file connected)? Does the cft (cal file temperature) match the cff (cal file file)? */
        for (j = 0; j < DeviceList.Count; j++)
        {
            // Only calibration type 2 is checked here. Other types keep whatever status the
            // duplicate scan left.
            switch (DeviceList.ElementAt(j).CalibrationTypeEnumeration)
            {
                case 2:     /* Pressure/temperature or vibration calibration */
                    // calibrationInfo itself must be non-null at this point. A vibration node
                    // (sensor type 4) keeps its calibration in the three vibration axes.
                    if (DeviceList.ElementAt(j).SensorTypeEnumeration == 4)
                    {
                        if ((DeviceList.ElementAt(j).calibrationInfo.toolPolyCal_VibrationX == null) || (DeviceList.ElementAt(j).calibrationInfo.toolPolyCal_VibrationY == null) || (DeviceList.ElementAt(j).calibrationInfo.toolPolyCal_VibrationZ == null))
                        {
                            DeviceList.ElementAt(j).statusOK = false;
                            DeviceList.ElementAt(j).errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                        }
                    }
                    else if (DeviceList.ElementAt(j).calibrationInfo.toolPolyCal != null)
                    {
                        /* Compare the chip PCT serial and the cal file PCT serial */
                        if (myCommonUtils.parseFormatedSerialNumber(DeviceList.ElementAt(j).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber) != DeviceList.ElementAt(j).serialNumber)
                        {
                            DeviceList.ElementAt(j).statusOK = false;
                            DeviceList.ElementAt(j).errorConditionsList.Add(deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + "\n" + deviceLanguageResource.str_Gauge + ": " + DeviceList.ElementAt(j).serialNumber + "\n" + deviceLanguageResource.str_CalibrationFile + ": " + myCommonUtils.parseFormatedSerialNumber(DeviceList.ElementAt(j).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber));
                        }
                        /* Compare the cal file PCF serial and the cal file CFT serial */
                        if (DeviceList.ElementAt(j).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber != DeviceList.ElementAt(j).calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber)
                        {
                            // This compares the cff and cft serial strings exactly as written,
                            // without parsing. It runs even when the chip check above has failed,
                            // so one gauge can carry both messages.
                            DeviceList.ElementAt(j).statusOK = false;
                            DeviceList.ElementAt(j).errorConditionsList.Add(deviceLanguageResource.str_CffCftSerialsDoNotMatch + "\n" + "cff " + deviceLanguageResource.str_Serial + ": " + DeviceList.ElementAt(j).calibrationInfo.toolPolyCal.PressureCoefficients.serialNumber + "\n" + "cft " + deviceLanguageResource.str_Serial + ": " + DeviceList.ElementAt(j).calibrationInfo.toolPolyCal.TemperatureCoefficients.serialNumber);
                        }
                    }
                    else
                    {   /* Missing calibration data for this gauge */
                        DeviceList.ElementAt(j).statusOK = false;
                        DeviceList.ElementAt(j).errorConditionsList.Add(deviceLanguageResource.str_CommunicationFailureMessage1);
                    }
                    break;
                default:    /* Sensor type not covered */
                    break;
            }
        }

    }



    /**
     * @name            duplicateSerialNumberStatus
     * @param           index
     * @returns         String         
     * @description     This function will build the status text of a duplicate serial number condition.
     */
    private String duplicateSerialNumberStatus(int index)
    {
        // Returns an empty string for an index outside the list.
        String aString;
        if (index > -1 && index < DeviceList.Count)
        {
            // The text holds the prefix and padded serial without any "-n" or "(n)" suffix, so
            // every copy of a duplicated serial shows the same message.
            aString = deviceLanguageResource.str_DuplicateSerialNumber + " (" + DeviceList.ElementAt(index).Prefix + myCommonUtils.padString(Convert.ToString(DeviceList.ElementAt(index).serialNumber), '0', 5) + ")";
        }
        else
        {
            aString = "";
        }
        return aString;
    }

    /**
     * @name            setDuplicateStatus
     * @param           index         
     * @returns         N/A         
     * @description     This function will set the status of a duplicate serial number condition.
     */
    private void setDuplicateStatus(int index)
    {
        // An index outside the list is ignored. The duplicate message is added only once per node:
        // any existing entry containing str_DuplicateSerialNumber counts, so repeated calls from
        // insertDevice and refreshStatus add nothing more.
        if (index > -1 && index < DeviceList.Count)
        {
            if (DeviceList.ElementAt(index).errorConditionsList.Count <= 0)
            {
                DeviceList.ElementAt(index).errorConditionsList.Add(duplicateSerialNumberStatus(index));
            }
            else
            {
                bool aStatus = false;
                for (int i = 0; i < DeviceList.ElementAt(index).errorConditionsList.Count; i++)
                {
                    String aString = DeviceList.ElementAt(index).errorConditionsList.ElementAt(i);
                    if (aString.Contains(deviceLanguageResource.str_DuplicateSerialNumber))
                    {
                        aStatus = true;
                        break;
                    }
                }
                if (!aStatus)
                {
                    DeviceList.ElementAt(index).errorConditionsList.Add(duplicateSerialNumberStatus(index));
                }
            }
        }
    }

    /* This function will clean up all data properties in the device nodes */
    public void cleanUp()
    {
        // Empties the raw and real sample collections of every node; the nodes themselves stay in
        // the list.
        for (int i = 0; i < DeviceList.Count; i++)
        {
            /* Rawdata(Transducer Individual) points */
            DeviceList.ElementAt(i).pointsCollectionPressureRaw.Clear();
            DeviceList.ElementAt(i).pointsCollectionTemperatureRaw.Clear();
            DeviceList.ElementAt(i).pointsCollectionPressureReal.Clear();
            DeviceList.ElementAt(i).pointsCollectionTemperatureReal.Clear();
            DeviceList.ElementAt(i).pointsCollectionAccelerationXRaw.Clear();
            DeviceList.ElementAt(i).pointsCollectionAccelerationXReal.Clear();
            DeviceList.ElementAt(i).pointsCollectionAccelerationYRaw.Clear();
            DeviceList.ElementAt(i).pointsCollectionAccelerationYReal.Clear();
            DeviceList.ElementAt(i).pointsCollectionAccelerationZRaw.Clear();
            DeviceList.ElementAt(i).pointsCollectionAccelerationZReal.Clear();
        }
    }

    /* This function will return the minimum and maximum for realdata pressure/temperature device node window counts */
    public void refreshMinAndMaxWindowCounts_PressureTemperature(ref double minPressureRaw, ref double maxPressureRaw, ref double minTemperatureRaw, ref double maxTemperatureRaw, ref double minPressureReal, ref double maxPressureReal, ref double minTemperatureReal, ref double maxTemperatureReal)
    {
        /* Set arbitrary initial values */
        minPressureRaw = double.MaxValue;
        maxPressureRaw = double.MinValue;
        minTemperatureRaw = double.MaxValue;
        maxTemperatureRaw = double.MinValue;

        minPressureReal = double.MaxValue;
        maxPressureReal = double.MinValue;
        minTemperatureReal = double.MaxValue;
        maxTemperatureReal = double.MinValue;

        // With no nodes or no samples, nothing is assigned after the initial values. Each min then
        // stays at double.MaxValue and each max at double.MinValue, so a min above its max means
        // there is no data. Example: raw pressure outputs 3, -1 and 5 give a min of -1 and a max
        // of 5.
        for (int i = 0; i < DeviceList.Count; i++)
        {
            // The raw pressure count bounds this loop, but the same index also reads the raw
            // temperature, real pressure and real temperature collections. Each of them must hold
            // at least as many points, or ElementAt throws ArgumentOutOfRangeException.
            for (int j = 0; j < DeviceList.ElementAt(i).pointsCollectionPressureRaw.Count; j++)
            {
                /* Pressure min/max */
                if (DeviceList.ElementAt(i).pointsCollectionPressureRaw.ElementAt(j).output <= minPressureRaw)
                {
                    minPressureRaw = DeviceList.ElementAt(i).pointsCollectionPressureRaw.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionPressureRaw.ElementAt(j).output > maxPressureRaw)
                {
                    maxPressureRaw = DeviceList.ElementAt(i).pointsCollectionPressureRaw.ElementAt(j).output;
                }
                /* Temperature min/max */
                if (DeviceList.ElementAt(i).pointsCollectionTemperatureRaw.ElementAt(j).output <= minTemperatureRaw)
                {
                    minTemperatureRaw = DeviceList.ElementAt(i).pointsCollectionTemperatureRaw.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionTemperatureRaw.ElementAt(j).output > maxTemperatureRaw)
                {
                    maxTemperatureRaw = DeviceList.ElementAt(i).pointsCollectionTemperatureRaw.ElementAt(j).output;
                }

                /* Pressure min/max */
                if (DeviceList.ElementAt(i).pointsCollectionPressureReal.ElementAt(j).output <= minPressureReal)
                {
                    minPressureReal = DeviceList.ElementAt(i).pointsCollectionPressureReal.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionPressureReal.ElementAt(j).output > maxPressureReal)
                {
                    maxPressureReal = DeviceList.ElementAt(i).pointsCollectionPressureReal.ElementAt(j).output;
                }
                /* Temperature min/max */
                if (DeviceList.ElementAt(i).pointsCollectionTemperatureReal.ElementAt(j).output <= minTemperatureReal)
                {
                    minTemperatureReal = DeviceList.ElementAt(i).pointsCollectionTemperatureReal.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionTemperatureReal.ElementAt(j).output > maxTemperatureReal)
                {
                    maxTemperatureReal = DeviceList.ElementAt(i).pointsCollectionTemperatureReal.ElementAt(j).output;
                }

            }
        }
    }

    /* This function will return the minimum and maximum for realdata acceleration device node window counts */
    public void refreshMinAndMaxWindowCounts_Acceleration(ref double minAccelerationXRaw, ref double maxAccelerationXRaw, ref double minAccelerationYRaw, ref double maxAccelerationYRaw, ref double minAccelerationZRaw, ref double maxAccelerationZRaw, ref double minAccelerationXReal, ref double maxAccelerationXReal, ref double minAccelerationYReal, ref double maxAccelerationYReal, ref double minAccelerationZReal, ref double maxAccelerationZReal)
    {
        /* Set arbitrary initial values */
        minAccelerationXRaw = double.MaxValue;
        maxAccelerationXRaw = double.MinValue;
        minAccelerationYRaw = double.MaxValue;
        maxAccelerationYRaw = double.MinValue;
        minAccelerationZRaw = double.MaxValue;
        maxAccelerationZRaw = double.MinValue;

        minAccelerationXReal = double.MaxValue;
        maxAccelerationXReal = double.MinValue;
        minAccelerationYReal = double.MaxValue;
        maxAccelerationYReal = double.MinValue;
        minAccelerationZReal = double.MaxValue;
        maxAccelerationZReal = double.MinValue;

        // With no samples, each min stays at double.MaxValue and each max at double.MinValue, so a
        // min above its max means there is no data.
        for (int i = 0; i < DeviceList.Count; i++)
        {
            // The raw X count bounds this loop, but the same index reads the other five
            // acceleration collections. Each must hold at least as many points, or ElementAt
            // throws ArgumentOutOfRangeException.
            for (int j = 0; j < DeviceList.ElementAt(i).pointsCollectionAccelerationXRaw.Count; j++)
            {
                /* X raw min/max */
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationXRaw.ElementAt(j).output <= minAccelerationXRaw)
                {
                    minAccelerationXRaw = DeviceList.ElementAt(i).pointsCollectionAccelerationXRaw.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationXRaw.ElementAt(j).output > maxAccelerationXRaw)
                {
                    maxAccelerationXRaw = DeviceList.ElementAt(i).pointsCollectionAccelerationXRaw.ElementAt(j).output;
                }
                /* Y raw min/max */
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationYRaw.ElementAt(j).output <= minAccelerationYRaw)
                {
                    minAccelerationYRaw = DeviceList.ElementAt(i).pointsCollectionAccelerationYRaw.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationYRaw.ElementAt(j).output > maxAccelerationYRaw)
                {
                    maxAccelerationYRaw = DeviceList.ElementAt(i).pointsCollectionAccelerationYRaw.ElementAt(j).output;
                }
                /* Z raw min/max */
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationZRaw.ElementAt(j).output <= minAccelerationZRaw)
                {
                    minAccelerationZRaw = DeviceList.ElementAt(i).pointsCollectionAccelerationZRaw.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationZRaw.ElementAt(j).output > maxAccelerationZRaw)
                {
                    maxAccelerationZRaw = DeviceList.ElementAt(i).pointsCollectionAccelerationZRaw.ElementAt(j).output;
                }

                /* X real min/max */
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationXReal.ElementAt(j).output <= minAccelerationXReal)
                {
                    minAccelerationXReal = DeviceList.ElementAt(i).pointsCollectionAccelerationXReal.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationXReal.ElementAt(j).output > maxAccelerationXReal)
                {
                    maxAccelerationXReal = DeviceList.ElementAt(i).pointsCollectionAccelerationXReal.ElementAt(j).output;
                }
                /* Y real min/max */
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationYReal.ElementAt(j).output <= minAccelerationYReal)
                {
                    minAccelerationYReal = DeviceList.ElementAt(i).pointsCollectionAccelerationYReal.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationYReal.ElementAt(j).output > maxAccelerationYReal)
                {
                    maxAccelerationYReal = DeviceList.ElementAt(i).pointsCollectionAccelerationYReal.ElementAt(j).output;
                }
                /* Z real min/max */
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationZReal.ElementAt(j).output <= minAccelerationZReal)
                {
                    minAccelerationZReal = DeviceList.ElementAt(i).pointsCollectionAccelerationZReal.ElementAt(j).output;
                }
                if (DeviceList.ElementAt(i).pointsCollectionAccelerationZReal.ElementAt(j).output > maxAccelerationZReal)
                {
                    maxAccelerationZReal = DeviceList.ElementAt(i).pointsCollectionAccelerationZReal.ElementAt(j).output;
                }
            }
        }
    }
}
