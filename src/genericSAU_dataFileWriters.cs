using System;
using Talrafen.Device_Classes;
using System.IO;
namespace Talrafen;

public partial class genericSAU 
{
    // *****************************************File Writer Functions***********************************************

    /// <summary>
    /// This function is called when the user wants to append real data to the file previously created for a single
    /// gauge. For transmitters and switches, only one file per gauge should be created for storing real data for any
    /// particular logging operation.
    /// 
    /// This function also appends a real time stamp to the measurement table.  The time stamps are calculated based on
    /// the start time provided when the device begins logging.  Because of the way the device work, the start time
    /// should rarely need updating.
    /// </summary>
    /// <param name="gaugeNode">Gauge being logged.</param>
    /// <param name="writeLocation">Folder the data file is written to.</param>
    /// <param name="gaugeName">Symbolic name for gauge being logged.</param>
    /// <param name="logFileSettings">Structure holding logging settings.</param>
    /// <returns>Successful operation returns TRUE and FALSE on an error.</returns>
    protected virtual bool writeDataReal_SingleGauge(deviceNode gaugeNode, string writeLocation, string gaugeName, 
        dataFileSettings logFileSettings)
    {
        bool returnVal = true;
        DateTime tmpDateTime;
        string titleLine1 = "";
        string titleLine2 = "";
        string tmpString2 = "";     //holds time unit strings

        // If the folder is missing, the else branch creates it and calls this method again once.
        if(Directory.Exists(writeLocation))
        {
            // An empty name never exists, so the first call of a run takes the creation path
            // below.
            if (File.Exists(gaugeNode.dataFileNameReal))
            {
                //Append to existing file if the file already exists
                tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
                // Sample time is the run start plus the stopwatch's elapsed time; e.g. start
                // 10:00:00 with 90 s elapsed stamps 10:01:30. The trailing 1 selects real samples;
                // the raw writer passes 2.
                appendDataSample_SingleGauge(gaugeNode.dataFileNameReal, gaugeNode, tmpDateTime, logFileSettings, 1);
            }
            else
            {
                // Counts how often this gauge's real file had to be created during the run. Once a
                // file has been created, reaching this branch again means the stored name no
                // longer exists, and findUniqueFilename gives a versioned name instead of reusing
                // the old one.
                gaugeNode.dataFileCountReal++;

                if (gaugeNode.dataFileCountReal > 1 )
                {
                    // findUniqueFilename rewrites both the stored name and the count to the
                    // version actually used, so the next missing-file pass continues from there.
                    findUniqueFilename(ref gaugeNode.dataFileNameReal, logFileSettings.DataFileExtension, ref gaugeNode.dataFileCountReal);
                }
                else
                {
                    // On the first creation a name already held by the node is used as it is, with
                    // no clash check; only an empty name is built from the folder and gauge name.
                    if (gaugeNode.dataFileNameReal == "")
                    {
                        // 0x5C is the backslash path separator. Example: folder Data and gauge G1
                        // give Data\G1_<real label><extension>.
                        gaugeNode.dataFileNameReal = writeLocation + Convert.ToChar(0x5C) + gaugeName + "_" + deviceLanguageResource.str_Real +
                    logFileSettings.DataFileExtension;

                        // Keeps inserting "(n)" before the extension until the name is free; n is
                        // parseRedundantFilenameNumber of the current name plus one.
                        while (File.Exists(gaugeNode.dataFileNameReal))
                        {
                           gaugeNode.dataFileNameReal = writeLocation + Convert.ToChar(0x5C) + gaugeName + "_" + deviceLanguageResource.str_Real +
                    "(" + Convert.ToString(myCommonUtils.parseRedundantFilenameNumber(gaugeNode.dataFileNameReal) + 1) + ")" + 
                    logFileSettings.DataFileExtension;
                        }
                    }
                }

                //Copy nessecary device and logging settings into data file before writing any data records
                writeDataFileHeaderInformation_SingleGauge(gaugeNode.dataFileNameReal, gaugeNode, logFileSettings.startTime, logFileSettings.softwareVersion);

                // The header writer opens the file with a new StreamWriter, which truncates it, so
                // it must run before this append; the title and units lines then follow the
                // header. The header writer swallows its own errors, so if it fails this call can
                // still create the file, then without the header lines.
                using (StreamWriter writeFile = File.AppendText(gaugeNode.dataFileNameReal))
                {
                    //Format the measurement header title based
                    switch (logFileSettings.FileFormatSelectionIndex)
                    {
                        // Index 2 selects the comma layout; every other value, including
                        // unexpected ones, falls to the tab layout.
                        case 2:     //Format column headers for comma delimited (Matlab format)
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                // Unknown time format indexes are treated like index 0, a single
                                // hours column.
                                case 0: //Hour format only
                                    titleLine1 = deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                                case 1: //System time only
                                    titleLine1 = deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_RealTime;
                                    break;
                                case 2: //Hours and System time
                                    titleLine1 = deviceLanguageResource.str_Time + "," + deviceLanguageResource.str_Time + ",";
                                    // The units line wraps this in "(" and ")", so the embedded
                                    // "),(" yields two unit fields, "(<real time>),(<hours>)", one
                                    // for each of the two time titles.
                                    titleLine2 = deviceLanguageResource.str_RealTime + "),(" + deviceLanguageResource.str_Hours;
                                    break;
                                default:
                                    titleLine1 = deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                            }

                            // Titles for all but the last measurement carry a trailing separator;
                            // the last is added after the loop so the line ends without one. At
                            // least one measurement is required, since the final call uses index
                            // NumberOfRealMeasurements - 1.
                            for (int i = 0; i < gaugeNode.NumberOfRealMeasurements - 1; i++)
                            {
                                titleLine1 = titleLine1 + gaugeNode.getRealOutputTitle(i) + ",";
                            }
                            //final field
                            titleLine1 += gaugeNode.getRealOutputTitle(gaugeNode.NumberOfRealMeasurements - 1);

                            //units fields
                            tmpString2 = "(" + titleLine2 + "),";
                            // The units line is built field for field like the title line, so each
                            // measurement's unit sits in the same position as its title.
                            for (int i = 0; i < gaugeNode.NumberOfRealMeasurements - 1; i++)
                            {
                                tmpString2 = tmpString2 + "(" + gaugeNode.getRealOutputUnits(i) + "),";
                            }

                            //final field
                            tmpString2 = tmpString2 + "(" + gaugeNode.getRealOutputUnits(gaugeNode.NumberOfRealMeasurements - 1) + ")";

                            break;
                        default:    //Excel format
                            //First title/column will always be time stamp
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: //Hour format only
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                                case 1: //System time only
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09) + 
                                        Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_RealTime;
                                    break;
                                case 2: //Hours and System time
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09) + 
                                        Convert.ToChar(0x09) + deviceLanguageResource.str_Time + Convert.ToChar(0x09) + 
                                        Convert.ToChar(0x09) + Convert.ToChar(0x09);
                                    // As in the comma layout, the embedded ")" and "(" let the
                                    // units line wrap this into "(<real time>)", three tabs, then
                                    // "(<hours>)".
                                    titleLine2 = deviceLanguageResource.str_RealTime + ")" + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09) + "(" + deviceLanguageResource.str_Hours;
                                    break;
                                default:
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                            }

                            for (int i = 0; i < gaugeNode.NumberOfRealMeasurements - 1; i++)
                            {
                                titleLine1 = titleLine1 + gaugeNode.getRealOutputTitle(i) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                            }
                            //Add final column title without any tabs on the line
                            titleLine1 += gaugeNode.getRealOutputTitle(gaugeNode.NumberOfRealMeasurements - 1);
                            
                            //Units line
                            tmpString2 = "(" + titleLine2 + ")" + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                            for (int i = 0; i < gaugeNode.NumberOfRealMeasurements - 1; i++)
                            {
                                tmpString2 = tmpString2 + "(" + gaugeNode.getRealOutputUnits(i) + ")" + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                            }
                            //Final column of units line - these details are final and do not require any extra tab delimiters at the end of the line
                            tmpString2 = tmpString2 + "(" + gaugeNode.getRealOutputUnits(gaugeNode.NumberOfRealMeasurements - 1) + ")";

                            break;

                    }

                    // Titles go out before units; every sample row is appended after these two
                    // lines.
                    writeFile.WriteLine(titleLine1);
                    writeFile.WriteLine(tmpString2);

                }//End of using (StreamWriter writeFile = File.AppendText(fileName))

                //To conform with design of CCM and SAU appending real data to a newly created file must use the
                //same procedure since appendRealData_CCM starts with the assumption that the file exists.
                tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
                // The first sample of a new file goes through the same append routine, which
                // expects the file to exist; the header and title lines above have created it.
                appendDataSample_SingleGauge(gaugeNode.dataFileNameReal, gaugeNode, tmpDateTime, logFileSettings, 1);
            }
        }
        else //The 'Data' directory does not exist, so create it
        {
            try
            {
                // CreateDirectory also creates any missing parent folders.
                System.IO.Directory.CreateDirectory(writeLocation);
                // With the folder now present, the nested call takes the normal path. Its return
                // value is not used, and any exception it throws is caught below and reported as a
                // folder failure.
                writeDataReal_SingleGauge(gaugeNode, writeLocation, gaugeName, logFileSettings);
            }
            catch
            {
                returnVal = false;

                // The 0x0D carriage returns break the message into lines.
                setMessageBoxMessageText("The creation of file folder failed." +
                    Convert.ToChar(0x0D) + Convert.ToChar(0x0D) + "Ensure that the specified path exists and that " +
                    "proper user write permissions are granted for:" + Convert.ToChar(0x0D) + writeLocation,
                    (int)messageBoxSymbol.stopSign);
            }
        }


        // False only after the catch above ran; exceptions on the path where the folder already
        // exists reach the caller.
        return returnVal;
    }//End of writeDataReal_SingleGauge()

    /// <summary>
    /// This function is called when the user wants to append real data to the file previously created for multiple
    /// gauges (or a single gauge). For CCM only one file per gauge should be created for storing real data for any
    /// particular logging operation.
    /// 
    /// This function also appends a real time stamp to the measurement table.  The time stamps are calculated based on
    /// the start time provided when the device begins logging.  Because of the way the device work, the start time
    /// should rarely need updating.
    /// </summary>
    /// <param name="fileName">File name to append the data to.</param>
    /// <param name="gaugeList">Gauges being logged.</param>
    /// <param name="logFileSettings">Structure holding logging settings.</param>
    /// <returns>Successful operation returns TRUE and FALSE on an error.</returns>
    protected virtual bool writeDataReal_AllGauges(string fileName, deviceList gaugeList,
        dataFileSettings logFileSettings)
    {
        bool returnVal = true;
        DateTime tmpDateTime;

        // This writer checks no folder and always returns true; exceptions from the header or
        // append calls reach the caller. Whether the file exists decides if a header is written
        // first.
        if (File.Exists(fileName))
        {
            //Append to existing file if the file already exists
            tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
            appendRealDataSample_AllGauges(fileName, gaugeList, tmpDateTime, logFileSettings);
        }
        else
        {
            //Copy nessecary device and logging settings into data file before writing any data records
            writeDataFileHeaderInformationReal_AllGauges(fileName, gaugeList, logFileSettings);

            //To conform with design of CCM and SAU appending real data to a newly created file must use the
            //same procedure since appendRealData_CCM starts with the assumption that the file exists.
            tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
            appendRealDataSample_AllGauges(fileName, gaugeList, tmpDateTime, logFileSettings);
        }


        return returnVal;

    }//End of writeDataReal_AllGauges()




    /// <summary>
    /// This function is called when the user wants to append raw data to the file previously created for a single
    ///  gauge. For transmitters and switches, only one file per gauge should be created for storing raw data for any
    /// particular logging operation.
    /// 
    /// This function also appends a real time stamp to the measurement table.  The time stamps are calculated based on
    /// the start time provided when the device begins logging.  Because of the way the device work, the start time
    /// should rarely need updating.
    /// </summary>
    /// <param name="gaugeNode">Gauge being logged.</param>
    /// <param name="writeLocation">Folder the data file is written to.</param>
    /// <param name="gaugeName">Symbolic name for gauge being logged.</param>
    /// <param name="logFileSettings">Structure holding logging settings.</param>
    /// <returns>Successful operation returns TRUE and FALSE on an error.</returns>
    protected virtual bool writeDataRaw_SingleGauge(deviceNode gaugeNode, string writeLocation, string gaugeName, 
        dataFileSettings logFileSettings)
    {
        bool returnVal = true;
        DateTime tmpDateTime;
        string titleLine1 = "";
        string titleLine2 = "";
        string tmpString2 = "";     //holds time unit strings

        if (Directory.Exists(writeLocation))
        {
            if (File.Exists(gaugeNode.dataFileNameRaw))
            {
                //Append to existing file if the file already exists
                tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
                // The trailing 2 selects raw samples; the time stamp is the run start plus the
                // stopwatch's elapsed time.
                appendDataSample_SingleGauge(gaugeNode.dataFileNameRaw, gaugeNode, tmpDateTime, logFileSettings, 2);

            }
            else
            {

                // Same rule as the real-data count: a second or later creation gets a versioned
                // name from findUniqueFilename.
                gaugeNode.dataFileCountRaw++;

                if (gaugeNode.dataFileCountRaw > 1)
                {
                    findUniqueFilename(ref gaugeNode.dataFileNameRaw, logFileSettings.DataFileExtension, ref gaugeNode.dataFileCountRaw);
                }
                else
                {
                    if (gaugeNode.dataFileNameRaw == "")
                    {
                        gaugeNode.dataFileNameRaw = writeLocation + Convert.ToChar(0x5C) + gaugeName + "_" + deviceLanguageResource.str_Raw +
                        logFileSettings.DataFileExtension;

                        while (File.Exists(gaugeNode.dataFileNameRaw))
                        {
                            gaugeNode.dataFileNameRaw = writeLocation + Convert.ToChar(0x5C) + gaugeName + "_" + deviceLanguageResource.str_Raw +
                    "(" + Convert.ToString(myCommonUtils.parseRedundantFilenameNumber(gaugeNode.dataFileNameRaw) + 1) + ")" + 
                    logFileSettings.DataFileExtension;
                        }
                    }
                }

                //Copy nessecary device and logging settings into data file before writing any data records
                writeDataFileHeaderInformation_SingleGauge(gaugeNode.dataFileNameRaw, gaugeNode, logFileSettings.startTime, logFileSettings.softwareVersion);

                using (StreamWriter writeFile = File.AppendText(gaugeNode.dataFileNameRaw))
                {
                    //Format the measurement header title based
                    switch (logFileSettings.FileFormatSelectionIndex)
                    {
                        // Same layout rules as the real-data writer, using the raw measurement
                        // titles and units.
                        case 2:     //Format column headers for comma delimited (Matlab format)
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: //Hour format only
                                    titleLine1 = deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                                case 1: //System time only
                                    titleLine1 = deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_RealTime;
                                    break;
                                case 2: //Hours and System time
                                    titleLine1 = deviceLanguageResource.str_Time + "," + deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_RealTime + "),(" + deviceLanguageResource.str_Hours;
                                    break;
                                default:
                                    titleLine1 = deviceLanguageResource.str_Time + ",";
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                            }

                            // At least one raw measurement is required; the last title goes after
                            // the loop without a separator.
                            for (int i = 0; i < gaugeNode.NumberOfRawMeasurements - 1; i++)
                            {
                                titleLine1 = titleLine1 + gaugeNode.getRawOutputTitle(i) + ",";
                            }
                            //final field
                            titleLine1 += gaugeNode.getRawOutputTitle(gaugeNode.NumberOfRawMeasurements - 1);

                            //units fields
                            tmpString2 = "(" + titleLine2 + "),";
                            for (int i = 0; i < gaugeNode.NumberOfRawMeasurements - 1; i++)
                            {
                                tmpString2 = tmpString2 + "(" + gaugeNode.getRawOutputUnits(i) + "),";
                            }

                            //final field
                            tmpString2 = tmpString2 + "(" + gaugeNode.getRawOutputUnits(gaugeNode.NumberOfRawMeasurements - 1) + ")";

                            break;
                        default:    //Excel format
                            //First title/column will always be time stamp
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: //Hour format only
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                                case 1: //System time only
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09) + 
                                        Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_RealTime;
                                    break;
                                case 2: //Hours and System time
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09) + 
                                        Convert.ToChar(0x09) + deviceLanguageResource.str_Time + Convert.ToChar(0x09) + 
                                        Convert.ToChar(0x09) + Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_RealTime + ")" + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09) + "(" + deviceLanguageResource.str_Hours;
                                    break;
                                default:
                                    titleLine1 = deviceLanguageResource.str_Time + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                                    titleLine2 = deviceLanguageResource.str_Hours;
                                    break;
                            }

                            for (int i = 0; i < gaugeNode.NumberOfRawMeasurements - 1; i++)
                            {
                                titleLine1 = titleLine1 + gaugeNode.getRawOutputTitle(i) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                            }
                            //Add final column title without any tabs on the line
                            titleLine1 += gaugeNode.getRawOutputTitle(gaugeNode.NumberOfRawMeasurements - 1);

                            //Units line
                            tmpString2 = "(" + titleLine2 + ")" + Convert.ToChar(0x09) + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                            for (int i = 0; i < gaugeNode.NumberOfRawMeasurements - 1; i++)
                            {
                                tmpString2 = tmpString2 + "(" + gaugeNode.getRawOutputUnits(i) + ")" + Convert.ToChar(0x09) + Convert.ToChar(0x09);
                            }
                            //Final column of units line - these details are final and do not require any extra tab delimiters at the end of the line
                            tmpString2 = tmpString2 + "(" + gaugeNode.getRawOutputUnits(gaugeNode.NumberOfRawMeasurements - 1) + ")";

                            break;

                    }

                    writeFile.WriteLine(titleLine1);
                    writeFile.WriteLine(tmpString2);

                }//End of using (StreamWriter writeFile = File.AppendText(fileName))

                //To conform with design of CCM and SAU appending real data to a newly created file must use the
                //same procedure since appendRealData_CCM starts with the assumption that the file exists.
                tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
                // First sample of the new raw file, appended after the header and title lines have
                // created it.
                appendDataSample_SingleGauge(gaugeNode.dataFileNameRaw, gaugeNode, tmpDateTime, logFileSettings, 2);
            }

        }//End of if(Directory.Exists(writeLocation))
        else //The 'Data' directory does not exist, so create it
        {
            try
            {
                System.IO.Directory.CreateDirectory(writeLocation);
                // The nested call's result is unused; its exceptions land in the catch below and
                // are reported as a folder failure.
                writeDataRaw_SingleGauge(gaugeNode, writeLocation, gaugeName, logFileSettings);
            }
            catch
            {
                returnVal = false;
                setMessageBoxMessageText("The creation of file folder failed." +
                    Convert.ToChar(0x0D) + Convert.ToChar(0x0D) + "Ensure that the specified path exists and that " +
                    "proper user write permissions are granted for:" + Convert.ToChar(0x0D) + writeLocation,
                    (int)messageBoxSymbol.stopSign);
            }
        }


        return returnVal;
    }//End of writeDataRaw_SingleGauge()

    /// <summary>
    /// This function is called when the user wants to append raw data to the file previously created for multiple
    /// gauges (or a single gauge). For CCM only one file per gauge should be created for storing raw data for any
    /// particular logging operation.
    /// 
    /// This function also appends a real time stamp to the measurement table.  The time stamps are calculated based on
    /// the start time provided when the device begins logging.  Because of the way the device work, the start time
    /// should rarely need updating.
    /// </summary>
    /// <param name="fileName">File name to append the data to.</param>
    /// <param name="gaugeList">Gauges being logged.</param>
    /// <param name="logFileSettings">Structure holding logging settings.</param>
    /// <returns>Successful operation returns TRUE and FALSE on an error.</returns>
    protected virtual bool writeDataRaw_AllGauges(string fileName, deviceList gaugeList, 
        dataFileSettings logFileSettings)
    {
        bool returnVal = true;
        DateTime tmpDateTime;

        // Same rules as the real-data writer for all gauges: no folder check, always true, header
        // only for a new file.
        if (File.Exists(fileName))
        {
            //Append to existing file if the file already exists
            tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
            appendRawDataSample_AllGauges(fileName, gaugeList, tmpDateTime, logFileSettings);
        }
        else
        {
            //Copy nessecary device and logging settings into data file before writing any data records
            writeDataFileHeaderInformationRaw_AllGauges(fileName, gaugeList, logFileSettings);

            //To conform with design of CCM and SAU appending real data to a newly created file must use the
            //same procedure since appendRealData_CCM starts with the assumption that the file exists.
            tmpDateTime = logFileSettings.startTime.Add(elapsedTimeStopWatch.Elapsed);
            appendRawDataSample_AllGauges(fileName, gaugeList, tmpDateTime, logFileSettings);
        }


        return returnVal;

    }//End of writeDataRaw_AllGauges()




    /// <summary>
    /// findUniqueFilename() works together with writeDataFileHeaderInformation_SingleGauge() to resolve
    /// resolve any potential file name collision.
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="dataFileExtension"></param>
    /// <param name="duplications"></param>
    private void findUniqueFilename(ref string fileName, string dataFileExtension, ref int duplications)
    {
        // Strips the suffix added for the previous count before adding the new one, so suffixes
        // never pile up; String.Replace with a null replacement removes every match. The next step
        // drops the last four characters as the extension, so the name must end in a
        // four-character extension such as ".csv". Example with count 2: "Gauge1_Real.csv" has no
        // "_<VERSION>_1" to strip and becomes "Gauge1_Real_<VERSION>_2.csv".
        fileName = fileName.Replace("_" + deviceLanguageResource.str_VERSION + "_" + Convert.ToString(duplications - 1), null);

        //Add _Version#.*.* to the end of the file name
        fileName = fileName = fileName.Substring(0, fileName.Length - 4) + "_" + deviceLanguageResource.str_VERSION + "_" + Convert.ToString(duplications) + dataFileExtension;

        //Check for file name duplications by using the File.Exists() method
        while (File.Exists(fileName))
        {
            // Each clash raises the count, and the caller's counter with it since it is passed by
            // ref. Example: if "Gauge1_Real_<VERSION>_2.csv" exists, the count becomes 3,
            // "_<VERSION>_2" is stripped, and "Gauge1_Real_<VERSION>_3.csv" is tried next. The
            // loop stops only at a name that does not exist.
            duplications++;

            //Modify file name to include identification as a duplicate
            fileName = fileName.Replace("_" + deviceLanguageResource.str_VERSION + "_" + Convert.ToString(duplications - 1), null);

            //Add _Version#.*.* to the end of the file name
            fileName = fileName = fileName.Substring(0, fileName.Length - 4) + "_" + deviceLanguageResource.str_VERSION + "_" + Convert.ToString(duplications) + dataFileExtension;

        }//End of while (File.Exists(fileName))

    }//findUniqueFilename()

    /// <summary>
    /// writeDataFileHeaderInformation_SingleGauge() writes the gauge and device header information into the
    /// beginning of the text file.
    /// </summary>
    /// <param name="fileName">File name to write the header to.</param>
    /// <param name="gaugeNode">Gauge being logged.</param>
    /// <param name="startTime">Start time of the logging process.</param>
    /// <param name="softwareVersion">Software version written into the header.</param>
    protected virtual void writeDataFileHeaderInformation_SingleGauge(string fileName, deviceNode gaugeNode, DateTime startTime, string softwareVersion)
    {
        // All errors are swallowed; the caller goes on to append titles and samples regardless.
        try
        {
            // new StreamWriter creates the file or overwrites an existing one, so this header
            // always starts the file.
            using (StreamWriter writeFile = new StreamWriter(fileName))
            {
                string tmpName = "";

                writeFile.WriteLine(deviceLanguageResource.str_SerialNumber + ": " + gaugeNode.DisplaySerialNumber);
                writeFile.WriteLine(deviceLanguageResource.str_ToolType + ": " + gaugeNode.ToolType);
                writeFile.WriteLine(deviceLanguageResource.str_Name + ": " + gaugeNode.symbolicName.Trim());
                // The start time on the next line is formatted with this same format string.
                writeFile.WriteLine(deviceLanguageResource.str_DateFormat + ": " + deviceResource.standardLongDateFormat);

                writeFile.WriteLine(deviceLanguageResource.str_StartTime + ": " + startTime.ToString(deviceResource.standardLongDateFormat));

                // Known IDs map to a device name; any other ID gets the unknown-device label,
                // while the numeric ID is still written on its own line below.
                switch (deviceID)
                {
                    case 192:
                        tmpName = deviceResource.deviceIDName_192;
                        break;
                    case 197:
                        tmpName = deviceResource.deviceIDName_197;
                        break;
                    case 198:
                        tmpName = deviceResource.deviceIDName_198;
                        break;
                    default:
                        tmpName = deviceLanguageResource.str_UnknownDeviceID;
                        break;
                }

                writeFile.WriteLine(deviceLanguageResource.str_SAUSerialNumber + ": " + tmpName + " " + deviceSerialNumber_string);

                writeFile.WriteLine(deviceLanguageResource.str_ModbusAddress + ": " + Convert.ToString(modbusAddress));
                writeFile.WriteLine(deviceLanguageResource.str_DeviceID + ": " + deviceID);
                writeFile.WriteLine(deviceLanguageResource.str_Model + ": " + modelNumber_string);
                // The firmware date uses the short format, unlike the long format used for the
                // start time.
                writeFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(deviceResource.standardShortDateFormat));
                writeFile.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);

                writeFile.WriteLine();
            }
        }
        catch
        {
        }
    }//End of writeDataFileHeaderInformation_SingleGauge()

    /// <summary>
    /// writeDataFileHeaderInformation_AllGauges() writes the device header information into the
    /// beginning of the text file.
    /// </summary>
    /// <param name="fileName">File name to write the header to.</param>
    /// <param name="startTime">Start time of the logging process.</param>
    /// <param name="softwareVersion">Software version written into the header.</param>
    protected virtual void writeDataFileHeaderInformation_AllGauges(string fileName, 
        DateTime startTime, string softwareVersion)
    {
        try
        {
            // Device-level header only: no gauge lines, and the acquisition unit's serial line
            // comes first. Creates or overwrites the file; errors are swallowed.
            using (StreamWriter writeFile = new StreamWriter(fileName))
            {
                string tmpName = "";

                switch (deviceID)
                {
                    case 192:
                        tmpName = deviceResource.deviceIDName_192;
                        break;
                    case 197:
                        tmpName = deviceResource.deviceIDName_197;
                        break;
                    case 198:
                        tmpName = deviceResource.deviceIDName_198;
                        break;
                    default:
                        tmpName = deviceLanguageResource.str_UnknownDeviceID;
                        break;
                }

                writeFile.WriteLine(deviceLanguageResource.str_SAUSerialNumber + ": " + tmpName + " " + deviceSerialNumber_string);

                writeFile.WriteLine(deviceLanguageResource.str_DateFormat + ": " + deviceResource.standardLongDateFormat);

                writeFile.WriteLine(deviceLanguageResource.str_StartTime + ": " + startTime.ToString(deviceResource.standardLongDateFormat));

                writeFile.WriteLine(deviceLanguageResource.str_ModbusAddress + ": " + Convert.ToString(modbusAddress));
                writeFile.WriteLine(deviceLanguageResource.str_DeviceID + ": " + deviceID);
                writeFile.WriteLine(deviceLanguageResource.str_Model + ": " + modelNumber_string);
                writeFile.WriteLine(deviceLanguageResource.str_FirmwareDate + ": " + firmwareDate.ToString(deviceResource.standardShortDateFormat));
                writeFile.WriteLine(deviceLanguageResource.str_SoftwareVersion + ": " + softwareVersion);

                writeFile.WriteLine();
            }
        }
        catch
        {
        }
    }//End of writeDataFileHeaderInformation_AllGauges()


}
