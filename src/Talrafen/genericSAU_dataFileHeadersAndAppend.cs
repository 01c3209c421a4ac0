/*
 * Builds and appends the column header lines and the per-sample data rows of a gauge log file. Two
 * header writers, one for real measurements and one for raw measurements, first call
 * writeDataFileHeaderInformation_AllGauges and then append a title line and a units line. These
 * cover the time columns plus one column per measurement of every gauge in the list. The sample
 * appender then adds one row per call for a single gauge node, formatting time, real values and
 * raw values in the same column order. Both sides pick separators from FileFormatSelectionIndex
 * (tabs for 0, 1 or any unknown value, commas for 2) and time columns from timeFormatSelectIndex,
 * so headers and rows line up only when both use the same settings.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Timers;
using System.IO;

using System.IO.Ports;
using System.Timers;
using System.Windows.Forms.DataVisualization.Charting;


using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class genericSAU
    {
        ////////////////////////functions for writing data to to files///////////////////
        protected virtual void writeDataFileHeaderInformationReal_AllGauges(string fileName, deviceList gaugeList, dataFileSettings logFileSettings)
        {
            // Builds the title and units lines for real measurements. Each column title is
            // DisplaySerialNumber, an underscore, then the output title, and each unit is wrapped
            // in parentheses, so the two lines read together column by column. The three locals
            // start empty and exactly one branch of the format switch fills them before both are
            // written.
            String headerLine1 = "";
            String headerLine2 = "";
            String secondColumnTitle = "";
            // Runs before this method opens the file, so whatever it produces comes ahead of the
            // two lines appended here; it receives only the start time and software version, not
            // the gauge list.
            writeDataFileHeaderInformation_AllGauges(fileName, logFileSettings.startTime, logFileSettings.softwareVersion);

            // File.AppendText creates the file when it does not exist and otherwise adds to its
            // end; disposing the writer at the end of the using block flushes and closes it.
            using (StreamWriter sw = File.AppendText(fileName))
            {
                int i;
                int j;

                // Index 0, 1 and any value outside 0 to 2 all share the tab-separated layout; only
                // index 2 uses commas.
                switch (logFileSettings.FileFormatSelectionIndex)
                {
                    case 0: //.csv
                    case 1: //.text
                    default:
                        // Time format 0 is elapsed hours, 1 is clock time, 2 is both with clock
                        // time first, and any other value falls back to elapsed hours. This order
                        // must match the order in which appendDataSample_SingleGauge writes its
                        // time fields.
                        switch (logFileSettings.timeFormatSelectIndex)
                        {
                            case 0:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                            case 1:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_RealTime;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                            case 2:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t\t" + deviceLanguageResource.str_Time + "\t\t\t";
                                // The inner closing and opening parentheses split one string into
                                // two unit cells, so headerLine2 becomes the real-time unit in
                                // parentheses, three tabs, the hours unit in parentheses, three
                                // tabs, giving one unit under each of the two time titles.
                                secondColumnTitle = deviceLanguageResource.str_RealTime + ")\t\t\t(" + deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                            default:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                        }
                        // Each gauge adds one column per real measurement, in list order and then
                        // in measurement index order; sample rows must follow the same order. With
                        // an empty list only the time columns remain, still ending in their
                        // separators.
                        for (i = 0; i < gaugeList.ListSize; i++)
                        {
                            // Gauges before the last one keep a separator after every column, so
                            // the next gauge's columns follow directly.
                            if (i < gaugeList.ListSize - 1)
                            {
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                        gaugeList.getDeviceNode(i).getRealOutputTitle(j) + "\t";
                                }
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRealOutputUnits(j) + ")\t\t\t";
                                }
                            }
                            else//no trailing tab on the last column chunk of the header
                            {
                                // The last gauge writes all but its final column with a trailing
                                // tab, then the final column alone, so the line does not end in a
                                // separator. This reads index count minus one, so the last gauge
                                // is expected to have at least one real measurement.
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                       gaugeList.getDeviceNode(i).getRealOutputTitle(j) + "\t";
                                }
                                headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                    gaugeList.getDeviceNode(i).getRealOutputTitle(gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1);

                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRealOutputUnits(j) + ")\t\t\t";
                                }
                                // Same split for the units line: for a last gauge with units V and
                                // A, the chunk becomes (V), three tabs, then (A) with nothing
                                // after it.
                                headerLine2 += "(" + gaugeList.getDeviceNode(i).getRealOutputUnits(gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1) + ")";
                            }
                        }
                        break;
                    // Comma-separated layout: one comma after each cell and no tab padding, since
                    // the columns are delimited rather than visually aligned.
                    case 2: //.talrafen

                        switch (logFileSettings.timeFormatSelectIndex)
                        {
                            case 0:
                                headerLine1 = deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                            case 1:
                                headerLine1 = deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_RealTime;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                            case 2:
                                headerLine1 = deviceLanguageResource.str_Time + "," + deviceLanguageResource.str_Time + ",";
                                // As in the tab layout, the inner parentheses and comma split one
                                // string into two unit cells, producing the real-time unit and the
                                // hours unit, each in parentheses and each followed by a comma.
                                secondColumnTitle = deviceLanguageResource.str_RealTime + "),(" + deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                            default:
                                headerLine1 = deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                        }
                        // Same traversal as the tab layout, with commas in place of tabs and the
                        // final column of the last gauge written without a trailing comma.
                        for (i = 0; i < gaugeList.ListSize; i++)
                        {
                            if (i < gaugeList.ListSize - 1)
                            {
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                        gaugeList.getDeviceNode(i).getRealOutputTitle(j) + ",";
                                }
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRealOutputUnits(j) + "),";
                                }
                            }
                            else//no trailing comma on the last column chunk of the header
                            {
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                       gaugeList.getDeviceNode(i).getRealOutputTitle(j) + ",";
                                }
                                headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                    gaugeList.getDeviceNode(i).getRealOutputTitle(gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1);

                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRealOutputUnits(j) + "),";
                                }
                                headerLine2 += "(" + gaugeList.getDeviceNode(i).getRealOutputUnits(gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1) + ")";
                            }
                        }


                        break;
                }

                // Write the string to the file.
                sw.WriteLine(headerLine1);
                // The units line is written right after the title line, so each unit sits directly
                // below its column title.
                sw.WriteLine(headerLine2);
            }
        }

        /// <summary>
        /// Raw counterpart of the real header writer: same preparation, format switch and time
        /// columns, but it walks NumberOfRawMeasurements using getRawOutputTitle and
        /// getRawOutputUnits. It also expects the last gauge to have at least one raw measurement,
        /// since it reads index count minus one.
        /// </summary>
        protected virtual void writeDataFileHeaderInformationRaw_AllGauges(string fileName, deviceList gaugeList, dataFileSettings logFileSettings)
        {
            String headerLine1 = "";
            String headerLine2 = "";
            String secondColumnTitle = "";
            // Called first here too, so its output comes before the raw column titles appended
            // below.
            writeDataFileHeaderInformation_AllGauges(fileName, logFileSettings.startTime, logFileSettings.softwareVersion);

            using (StreamWriter sw = File.AppendText(fileName))
            {
                int i;
                int j;

                switch (logFileSettings.FileFormatSelectionIndex)
                {
                    case 0: //.csv
                    case 1: //.text
                    default:
                        switch (logFileSettings.timeFormatSelectIndex)
                        {
                            case 0:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                            case 1:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_RealTime;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                            case 2:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t\t" + deviceLanguageResource.str_Time + "\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_RealTime + ")\t\t\t(" + deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                            default:
                                headerLine1 = deviceLanguageResource.str_Time + "\t\t\t";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + ")\t\t\t";
                                break;
                        }
                        for (i = 0; i < gaugeList.ListSize; i++)
                        {
                            if (i < gaugeList.ListSize - 1)//we don't want to have a trailing tab.
                            {
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements; j++)
                                {
                                    // Raw titles are followed by two tabs instead of the single
                                    // tab used for real titles, while units keep three tabs, so
                                    // title cells and unit cells are padded differently.
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                         gaugeList.getDeviceNode(i).getRawOutputTitle(j) + "\t\t";
                                }
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRawOutputUnits(j) + ")\t\t\t";
                                }
                            }
                            else//no trailing tab on the last column chunk of the header
                            {
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                        gaugeList.getDeviceNode(i).getRawOutputTitle(j) + "\t\t";
                                }
                                headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                    gaugeList.getDeviceNode(i).getRawOutputTitle(gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1);

                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRawOutputUnits(j) + ")\t\t\t";
                                }
                                headerLine2 += "(" + gaugeList.getDeviceNode(i).getRawOutputUnits(gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1) + ")";
                            }
                        }
                        break;
                    // Comma layout for raw columns, matching the raw part that the sample appender
                    // builds in its comma branch.
                    case 2: //.talrafen

                        switch (logFileSettings.timeFormatSelectIndex)
                        {
                            case 0:
                                headerLine1 = deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                            case 1:
                                headerLine1 = deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_RealTime;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                            case 2:
                                headerLine1 = deviceLanguageResource.str_Time + "," + deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_RealTime + "),(" + deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                            default:
                                headerLine1 = deviceLanguageResource.str_Time + ",";
                                secondColumnTitle = deviceLanguageResource.str_Hours;
                                headerLine2 = "(" + secondColumnTitle + "),";
                                break;
                        }
                        for (i = 0; i < gaugeList.ListSize; i++)
                        {
                            if (i < gaugeList.ListSize - 1)//we don't want to have a trailing comma.
                            {

                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                         gaugeList.getDeviceNode(i).getRawOutputTitle(j) + ",";
                                }
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRawOutputUnits(j) + "),";
                                }
                            }
                            else//no trailing comma on the last column chunk of the header
                            {
                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1; j++)
                                {
                                    headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                        gaugeList.getDeviceNode(i).getRawOutputTitle(j) + ",";
                                }
                                headerLine1 += gaugeList.getDeviceNode(i).DisplaySerialNumber + "_" +
                                    gaugeList.getDeviceNode(i).getRawOutputTitle(gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1);

                                for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1; j++)
                                {
                                    headerLine2 += "(" + gaugeList.getDeviceNode(i).getRawOutputUnits(j) + "),";
                                }
                                // Closes the units line with the last raw unit and no trailing
                                // comma, mirroring the title line above.
                                headerLine2 += "(" + gaugeList.getDeviceNode(i).getRawOutputUnits(gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1) + ")";
                            }
                        }
                        break;
                }

                // Write the string to the file.
                sw.WriteLine(headerLine1);
                sw.WriteLine(headerLine2);
            }
        }

        /// <summary>
        /// Appends one data row for a single gauge, but only when the file already exists; unlike
        /// the header writers it never creates it. Option 0 writes time, real and raw values, 1
        /// writes time and real, 2 time and raw, 3 time and voltageOutput, and any other value
        /// opens the file but writes nothing. An IOException while appending is caught and the row
        /// is dropped without notice; other exceptions propagate to the caller.
        /// </summary>
        protected virtual void appendDataSample_SingleGauge(string fileName,
                                                            deviceNode gaugeNode, DateTime currentTime,
                                                            dataFileSettings logFileSettings, int option)
        {
            // The three parts are built separately and joined only at the end, so real and raw
            // parts are both formatted for every option even when one of them is not written.
            String sampleLine = "";//used for runtime
            String realsampleLine = "";//used if real values are selected
            String rawsampleLine = "";// used if raw values are selected
            // Three-decimal default; it is replaced from the settings before any real value is
            // formatted.
            String numberFormat = "{0:F3}";

            if (File.Exists(fileName))
            {
                try
                {
                    using (StreamWriter sw = File.AppendText(fileName))
                    {
                        TimeSpan ts;
                        int i;

                        switch (logFileSettings.FileFormatSelectionIndex)
                        {
                            case 0: //.csv
                            case 1: //.txt
                            default:
                                // Time fields must come in the same order as the header: elapsed
                                // hours, clock time, or clock time followed by hours.
                                switch (logFileSettings.timeFormatSelectIndex)
                                {
                                    case 0:
                                        // Elapsed time is measured from logFileSettings.startTime,
                                        // the same start time passed to the header writer, and
                                        // printed as fractional hours with five decimals; 90
                                        // minutes gives 1.50000.
                                        ts = currentTime - logFileSettings.startTime;
                                        sampleLine = String.Format("{0:F5}", ts.TotalHours) + "\t";
                                        // Padding depends on how wide the hours value is: below 10
                                        // it ends with three tabs in total, from 10 up to below
                                        // 1e9 with two, and at 1e9 or more with just one. For
                                        // example 2.5 hours becomes 2.50000 plus three tabs and
                                        // 12.25 hours becomes 12.25000 plus two tabs. A current
                                        // time before the start time gives a negative value, which
                                        // also takes the three-tab branch.
                                        if (ts.TotalHours < 10)
                                        {
                                            sampleLine += "\t\t";
                                        }
                                        else if (ts.TotalHours >= 10 && ts.TotalHours < 1e9)
                                        {
                                            sampleLine += "\t";
                                        }
                                        break;
                                    case 1:
                                        // Clock time only, formatted with
                                        // deviceResource.standardLongDateFormat and followed by
                                        // two tabs, with no elapsed-hours column.
                                        sampleLine = currentTime.ToString(deviceResource.standardLongDateFormat) + "\t\t";
                                        break;
                                    case 2:
                                        ts = currentTime - logFileSettings.startTime;
                                        // Both fields, clock time first, then elapsed hours with
                                        // the same width-based padding as case 0.
                                        sampleLine = currentTime.ToString(deviceResource.standardLongDateFormat) + "\t\t"
                                                     + String.Format("{0:F5}", ts.TotalHours) + "\t";
                                        if (ts.TotalHours < 10)
                                        {
                                            sampleLine += "\t\t";
                                        }
                                        else if (ts.TotalHours >= 10 && ts.TotalHours < 1e9)
                                        {
                                            sampleLine += "\t";
                                        }
                                        break;
                                    default:
                                        // An unknown time format index behaves exactly like case
                                        // 0, matching the header's default branch.
                                        ts = currentTime - logFileSettings.startTime;
                                        sampleLine = String.Format("{0:F5}", ts.TotalHours) + "\t";
                                        if (ts.TotalHours < 10)
                                        {
                                            sampleLine += "\t\t";
                                        }
                                        else if (ts.TotalHours >= 10 && ts.TotalHours < 1e9)
                                        {
                                            sampleLine += "\t";
                                        }
                                        break;
                                }

                                try
                                {
                                    // The decimal count comes from the class field
                                    // myDataFileSettings, not from the logFileSettings parameter;
                                    // with 4 decimals the format becomes {0:F4} and 12.3456789
                                    // prints as 12.3457.
                                    numberFormat = "{0:F" + Convert.ToString(myDataFileSettings.decimalPlaces) + "}";
                                }
                                catch
                                {
                                    // If building the format string throws, real values fall back
                                    // to three decimals.
                                    numberFormat = "{0:F3}";
                                }

                                //wide values get one tab less so the columns stay aligned
                                if (option == 0)
                                {
                                    // With option 0 the raw part follows the real part, so every
                                    // real value, including the last, keeps its trailing
                                    // separator.
                                    for (i = 0; i < gaugeNode.NumberOfRealMeasurements; i++)
                                    {
                                        // Values below -99.999 or above 999.999 print wider, so
                                        // they get two tabs instead of three to stay aligned; with
                                        // three decimals 1234.5 becomes 1234.500 plus two tabs,
                                        // while 12.5 becomes 12.500 plus three tabs.
                                        if (gaugeNode.getRealOutputSample(i) < -99.999 || gaugeNode.getRealOutputSample(i) > 999.999)
                                        {
                                            realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(i)) + "\t\t";
                                        }
                                        else
                                        {
                                            realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(i)) + "\t\t\t";
                                        }
                                    }
                                }
                                else
                                {
                                    // For the other options the real part may end the row, so the
                                    // last value is written alone without a trailing separator.
                                    // This reads index count minus one, so the gauge is expected
                                    // to have at least one real measurement.
                                    for (i = 0; i < gaugeNode.NumberOfRealMeasurements - 1; i++)
                                    {
                                        if (gaugeNode.getRealOutputSample(i) < -99.999 || gaugeNode.getRealOutputSample(i) > 999.999)
                                        {
                                            realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(i)) + "\t\t";
                                        }
                                        else
                                        {
                                            realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(i)) + "\t\t\t";
                                        }
                                    }
                                    realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(gaugeNode.NumberOfRealMeasurements - 1));
                                }

                                // Raw values are always printed as whole numbers whatever the
                                // decimal setting; 1234.6 prints as 1235.
                                numberFormat = "{0:F0}";

                                for (i = 0; i < gaugeNode.NumberOfRawMeasurements - 1; i++)
                                {
                                    // Raw values whose magnitude reaches 9999999 get two tabs
                                    // instead of three, the same width-based alignment used for
                                    // real values.
                                    if (Math.Abs(gaugeNode.getRawOutputSample(i)) >= 9999999)
                                    {
                                        rawsampleLine += String.Format(numberFormat, gaugeNode.getRawOutputSample(i)) + "\t\t";
                                    }
                                    else
                                    {
                                        rawsampleLine += String.Format(numberFormat, gaugeNode.getRawOutputSample(i)) + "\t\t\t";
                                    }
                                }
                                // The last raw value never gets a trailing separator, because the
                                // raw part always ends the row whenever it is written. This also
                                // needs at least one raw measurement.
                                rawsampleLine += String.Format(numberFormat, gaugeNode.getRawOutputSample(gaugeNode.NumberOfRawMeasurements - 1));
                                break;
                            case 2: //.talrafen
                                // Comma layout: each time field is followed by a single comma,
                                // with none of the width-based padding used in the tab layout.
                                switch (logFileSettings.timeFormatSelectIndex)
                                {
                                    case 0:
                                        ts = currentTime - logFileSettings.startTime;
                                        // Elapsed hours with five decimals, as in the tab layout.
                                        sampleLine = String.Format("{0:F5}", ts.TotalHours) + ",";
                                        break;
                                    case 1:
                                        sampleLine = currentTime.ToString(deviceResource.standardLongDateFormat) + ",";
                                        break;
                                    case 2:
                                        ts = currentTime - logFileSettings.startTime;
                                        // Clock time then elapsed hours, in the same order as the
                                        // comma header for time format 2.
                                        sampleLine = currentTime.ToString(deviceResource.standardLongDateFormat) + ","
                                                     + String.Format("{0:F5}", ts.TotalHours) + ",";
                                        break;
                                    default:
                                        ts = currentTime - logFileSettings.startTime;
                                        sampleLine = String.Format("{0:F5}", ts.TotalHours) + ",";
                                        break;
                                }

                                try
                                {
                                    // Same decimal lookup and three-decimal fallback as in the tab
                                    // layout.
                                    numberFormat = "{0:F" + Convert.ToString(myDataFileSettings.decimalPlaces) + "}";
                                }
                                catch
                                {
                                    numberFormat = "{0:F3}";
                                }

                                // As in the tab branch, option 0 keeps a comma after the last real
                                // value so the raw values can follow.
                                if (option == 0)
                                {
                                    for (i = 0; i < gaugeNode.NumberOfRealMeasurements; i++)
                                    {
                                        realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(i)) + ",";
                                    }
                                }
                                else
                                {
                                    for (i = 0; i < gaugeNode.NumberOfRealMeasurements - 1; i++)
                                    {
                                        realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(i)) + ",";
                                    }
                                    realsampleLine += String.Format(numberFormat, gaugeNode.getRealOutputSample(gaugeNode.NumberOfRealMeasurements - 1));
                                }

                                // Raw values are rounded to whole numbers here as well.
                                numberFormat = "{0:F0}";

                                // A comma follows every raw value except the last.
                                for (i = 0; i < gaugeNode.NumberOfRawMeasurements - 1; i++)
                                {
                                    rawsampleLine += String.Format(numberFormat, gaugeNode.getRawOutputSample(i)) + ",";
                                }
                                rawsampleLine += String.Format(numberFormat, gaugeNode.getRawOutputSample(gaugeNode.NumberOfRawMeasurements - 1));
                                break;
                        }

                        // Nothing reaches the file until this point; sampleLine always comes
                        // first, and the option decides which formatted parts follow it.
                        switch (option)
                        {
                            case 0:
                                // The real part already ends in a separator, so the first raw
                                // value starts a new column rather than being joined onto the last
                                // real value.
                                sw.WriteLine(sampleLine + realsampleLine + rawsampleLine);
                                break;
                            case 1:
                                // Time followed by real values only, with the last real value
                                // written without a trailing separator.
                                sw.WriteLine(sampleLine + realsampleLine);
                                break;
                            case 2:
                                // Time followed by raw values only; the real part built above is
                                // discarded.
                                sw.WriteLine(sampleLine + rawsampleLine);
                                break;
                            case 3:
                                // Time followed by the node's voltageOutput with a fixed three
                                // decimals, independent of the decimal setting; neither formatted
                                // part above is used.
                                sw.WriteLine(sampleLine + String.Format("{0:F3}", gaugeNode.voltageOutput));
                                break;
                        }
                    }
                }
                catch (System.IO.IOException)
                {
                }
            }
        }//end of appendDataSample
    }
}
