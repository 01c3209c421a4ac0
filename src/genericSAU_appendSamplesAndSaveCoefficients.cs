/*
 * Appends one timestamped row of gauge readings to an existing log file, and writes calibration
 * coefficient sets to text files. The two append methods build the row in two parts. The first is
 * a time prefix chosen by logFileSettings.timeFormatSelectIndex; the second is a data part that
 * walks every gauge in gaugeList and each of its measurements in order. Both parts are then
 * written as one line. FileFormatSelectionIndex 2 gives comma-separated rows, and any other value
 * gives tab-separated rows whose tab counts vary with the size of each value. The two save methods
 * replace the target file with a fixed, unlabelled line layout: header, scalar parameters, a
 * coefficient grid, span and zero, optional limits, then the date and identifier again.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace Talrafen;

public partial class genericSAU
{
    /// <summary>
    /// Builds one row from getRealOutputSample for each real measurement of each gauge, in list
    /// order, and appends it to fileName. logFileSettings supplies the separator and time layout
    /// choices and the start time that elapsed hours are measured from.
    /// </summary>
    protected virtual void appendRealDataSample_AllGauges(string fileName, deviceList gaugeList, DateTime currentTime, dataFileSettings logFileSettings)
    {
        string outputString = "", dataString = "";
        string dataFormatString;

        try
        {
            // The decimal count comes from the instance field myDataFileSettings rather than from
            // the logFileSettings argument. With decimalPlaces 2 the pattern is "{0:F2}", so
            // 3.14159 is written as 3.14.
            dataFormatString = "{0:F" + Convert.ToString(myDataFileSettings.decimalPlaces) + "}";
        }
        catch
        {
            // If reading the setting throws, three decimals are used instead.
            dataFormatString = "{0:F3}";
        }

        // Rows are only appended to a file that already exists. When it is missing, the method
        // returns without creating the file or writing anything.
        if (File.Exists(fileName))
        {
            // An IOException from opening or writing is caught and the row is dropped without
            // notice; other exception types reach the caller.
            try
            {
                // AppendText opens the file for appending, and the using block flushes and closes
                // it after the single WriteLine, so each call opens and closes the file once.
                using (StreamWriter myStreamWriter = File.AppendText(fileName))
                {
                    TimeSpan thisTimeSpan;
                    Int32 i, j;
                    // Index 2 selects comma-separated output; every other value, including 0 and
                    // 1, falls to the tab-separated default branch.
                    switch (logFileSettings.FileFormatSelectionIndex)
                    {
                        case 2: // CSV file...
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: // time only (hours)
                                    // Elapsed hours since logFileSettings.startTime, with five
                                    // decimals and the current culture: a start of 08:00 and a
                                    // current time of 09:30 give "1.50000,". A current time before
                                    // the start yields a negative value.
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + ",";
                                    break;

                                case 1: // date only, exceldata function
                                    // Only the current timestamp, in the shared long date format,
                                    // is written; no elapsed time appears in this layout.
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + ",";
                                    break;

                                case 2: // date and time
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    // Timestamp column first, then elapsed hours, each followed by
                                    // a comma.
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + ","
                                                 + string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + ",";
                                    break;

                                default:
                                    // Any unrecognised time format index behaves like index 0.
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + ",";
                                    break;
                            }

                            // Values are joined with commas, in gauge order and then measurement
                            // order. Every gauge but the last gets a comma after each value, and
                            // the last gauge omits it after its final value, so the row has no
                            // trailing comma. Two gauges with two and one measurements give
                            // "a,b,c". With an empty gaugeList the loop never runs, and the row is
                            // only the time prefix, ending in its comma.
                            for (i = 0; i < gaugeList.ListSize; i++)
                            {
                                if (i < gaugeList.ListSize - 1)     // check for comma
                                {
                                    for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements; j++)
                                    {
                                        dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + ",";
                                    }
                                }
                                else    // NO comma on the last sample
                                {
                                    // The final gauge must have at least one real measurement,
                                    // because its last value is read at index
                                    // NumberOfRealMeasurements - 1 regardless of the count.
                                    for (j = 0; j < (gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1); j++)
                                    {
                                        dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + ",";
                                    }
                                    dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1));
                                }
                            }
                            break;

                        default: // TSV file (==0 and ==1)
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: // time only
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    // Tab padding after elapsed hours depends on magnitude: below
                                    // 10 hours three tabs in total, from 10 up to 1e9 two tabs,
                                    // beyond that one. For example, 1.5 hours gives "1.50000" plus
                                    // three tabs, and 12.25 hours gives "12.25000" plus two.
                                    // Negative elapsed values take the three-tab branch.
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + System.Convert.ToChar(9);
                                    if (thisTimeSpan.TotalHours < 10)
                                    {
                                        outputString = outputString + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    }
                                    else if ((thisTimeSpan.TotalHours >= 10) && (thisTimeSpan.TotalHours < 1e9))
                                    {
                                        outputString = outputString + System.Convert.ToChar(9);
                                    }


                                    break;

                                case 1: // date only, exceldata function
                                    // The date is followed by two tabs, with no elapsed-time
                                    // column.
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    break;

                                case 2: // date and time
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    // Date and two tabs, then elapsed hours padded by the same
                                    // magnitude rule as index 0.
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + System.Convert.ToChar(9) + System.Convert.ToChar(9) +
                                               string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + System.Convert.ToChar(9);
                                    if (thisTimeSpan.TotalHours < 10)
                                    {
                                        outputString = outputString + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    }
                                    else if ((thisTimeSpan.TotalHours >= 10) && (thisTimeSpan.TotalHours < 1e9))
                                    {
                                        outputString = outputString + System.Convert.ToChar(9);
                                    }

                                    break;

                                default:
                                    // Unrecognised indexes fall back to the index 0 layout.
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + System.Convert.ToChar(9);
                                    if (thisTimeSpan.TotalHours < 10)
                                    {
                                        outputString = outputString + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    }
                                    else if ((thisTimeSpan.TotalHours >= 10) && (thisTimeSpan.TotalHours < 1e9))
                                    {
                                        outputString = outputString + System.Convert.ToChar(9);
                                    }

                                    break;

                            }

                            // Same walk as the CSV branch, but each value is followed by tabs
                            // instead of a comma, and the last value of the last gauge gets none.
                            for (i = 0; i < gaugeList.ListSize; i++)
                            {
                                if (i < gaugeList.ListSize - 1)     // check for tab char
                                {
                                    for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRealMeasurements; j++)
                                    {
                                        // The comparison uses the unformatted value: below -99.999
                                        // or above 999.999 it gets two tabs, anything else gets
                                        // three. So 12.345 is followed by three tabs, and 1234.5
                                        // or -150.0 by two.
                                        if (gaugeList.getDeviceNode(i).getRealOutputSample(j) < -99.999)
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                        else if (gaugeList.getDeviceNode(i).getRealOutputSample(j) > 999.999)
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                        else
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                    }
                                }
                                else    // NO tab char on the last sample
                                {
                                    // As in the CSV branch, the last gauge must have at least one
                                    // real measurement, since its final value is read at index
                                    // NumberOfRealMeasurements - 1.
                                    for (j = 0; j < (gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1); j++)
                                    {
                                        if (gaugeList.getDeviceNode(i).getRealOutputSample(j) < -99.999)
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                        else if (gaugeList.getDeviceNode(i).getRealOutputSample(j) > 999.999)
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                        else
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                    }
                                    // The final value carries no trailing tab, so the line ends
                                    // with the number itself.
                                    dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRealOutputSample(gaugeList.getDeviceNode(i).NumberOfRealMeasurements - 1));
                                }
                            }
                            break;
                    }

                    // The time prefix and data are written as one line, terminated by the writer's
                    // newline.
                    myStreamWriter.WriteLine(outputString + dataString);
                }
            }
            catch (IOException)
            {

            }
        }

    }

    /// <summary>
    /// Same row layout as appendRealDataSample_AllGauges, but built from getRawOutputSample over
    /// NumberOfRawMeasurements of each gauge, with whole-number formatting and its own tab padding
    /// threshold.
    /// </summary>
    protected virtual void appendRawDataSample_AllGauges(string fileName, deviceList gaugeList, DateTime currentTime, dataFileSettings logFileSettings)
    {
        string outputString = "", dataString = "";
        // F0 prints whole numbers with no decimal places, regardless of any decimal setting.
        string dataFormatString = "{0:F0}";

        // Nothing is written, and no file is created, when fileName does not exist.
        if (File.Exists(fileName))
        {
            // IOExceptions are swallowed as in the real-data method, and the row is then simply
            // missing; other exceptions reach the caller.
            try
            {
                using (StreamWriter myStreamWriter = File.AppendText(fileName))
                {
                    TimeSpan thisTimeSpan;
                    Int32 i, j;
                    switch (logFileSettings.FileFormatSelectionIndex)
                    {
                        // Comma-separated layout; the time prefix options match the real-data
                        // method exactly.
                        case 2: // CSV file...
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: // time only (hours)
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + ",";
                                    break;

                                case 1: // date only, exceldata function
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + ",";
                                    break;

                                case 2: // date and time
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + ","
                                                 + string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + ",";
                                    break;

                                default:
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + ",";
                                    break;

                            }
                            // Raw values are joined by commas, with none after the very last one;
                            // an empty gaugeList leaves only the time prefix.
                            for (i = 0; i < gaugeList.ListSize; i++)
                            {
                                if (i < gaugeList.ListSize - 1)     // check for comma
                                {
                                    for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements; j++)
                                    {
                                        dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(j)) + ",";
                                    }
                                }
                                else    // NO comma on the last sample
                                {
                                    // Requires at least one raw measurement on the final gauge, as
                                    // its last value is read at index NumberOfRawMeasurements - 1.
                                    for (j = 0; j < (gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1); j++)
                                    {
                                        dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(j)) + ",";
                                    }
                                    dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1));
                                }
                            }
                            break;

                        // Tab-separated layout for index 0, index 1 and any other value except 2.
                        default: // TSV file (==0 and ==1)
                            switch (logFileSettings.timeFormatSelectIndex)
                            {
                                case 0: // time only
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    // Same magnitude padding as the real-data method: under 10
                                    // hours three tabs, from 10 to below 1e9 two, otherwise one.
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + System.Convert.ToChar(9);
                                    if (thisTimeSpan.TotalHours < 10)
                                    {
                                        outputString = outputString + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    }
                                    else if ((thisTimeSpan.TotalHours >= 10) && (thisTimeSpan.TotalHours < 1e9))
                                    {
                                        outputString = outputString + System.Convert.ToChar(9);
                                    }
                                    break;

                                case 1: // date only, exceldata function
                                    // Date only, followed by two tabs.
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    break;

                                case 2: // date and time
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    // Date and two tabs, then elapsed hours padded by the index 0
                                    // rule.
                                    outputString = currentTime.ToString(Talrafen.Device_Classes.deviceResource.standardLongDateFormat) + System.Convert.ToChar(9) + System.Convert.ToChar(9) +
                                               string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + System.Convert.ToChar(9);
                                    if (thisTimeSpan.TotalHours < 10)
                                    {
                                        outputString = outputString + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    }
                                    else if ((thisTimeSpan.TotalHours >= 10) && (thisTimeSpan.TotalHours < 1e9))
                                    {
                                        outputString = outputString + System.Convert.ToChar(9);
                                    }
                                    break;

                                default:
                                    // Unknown time format indexes use the index 0 layout.
                                    thisTimeSpan = currentTime - logFileSettings.startTime;
                                    outputString = string.Format("{0:F5}", (thisTimeSpan.TotalHours)) + System.Convert.ToChar(9);
                                    if (thisTimeSpan.TotalHours < 10)
                                    {
                                        outputString = outputString + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                    }
                                    else if ((thisTimeSpan.TotalHours >= 10) && (thisTimeSpan.TotalHours < 1e9))
                                    {
                                        outputString = outputString + System.Convert.ToChar(9);
                                    }
                                    break;

                            }
                            for (i = 0; i < gaugeList.ListSize; i++)
                            {
                                if (i < gaugeList.ListSize - 1)     // check for tab char
                                {
                                    for (j = 0; j < gaugeList.getDeviceNode(i).NumberOfRawMeasurements; j++)
                                    {
                                        // Padding depends on the absolute value: a size of
                                        // 9,999,999 or more gets two tabs, smaller values get
                                        // three. So 123456 is followed by three tabs, and
                                        // -12345678 by two.
                                        if (Math.Abs(gaugeList.getDeviceNode(i).getRawOutputSample(j)) >= 9999999.0)
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                        else
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                    }
                                }
                                else    // NO tab char on the last sample
                                {
                                    for (j = 0; j < (gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1); j++)
                                    {
                                        // Same threshold as above, here written as an integer
                                        // literal.
                                        if (Math.Abs(gaugeList.getDeviceNode(i).getRawOutputSample(j)) >= 9999999)
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                        else
                                        {
                                            dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(j)) + System.Convert.ToChar(9) + System.Convert.ToChar(9) + System.Convert.ToChar(9);
                                        }
                                    }
                                    // The last raw value of the last gauge ends the line with no
                                    // tab after it.
                                    dataString = dataString + string.Format(dataFormatString, gaugeList.getDeviceNode(i).getRawOutputSample(gaugeList.getDeviceNode(i).NumberOfRawMeasurements - 1));
                                }
                            }
                            break;
                    }

                    // Writes prefix and data as a single line.
                    myStreamWriter.WriteLine(outputString + dataString);
                }
            }
            catch (IOException)
            {

            }
        }

    }


    /// <summary>
    /// Writes a calibration set to fileName as unlabelled lines in a fixed order, replacing any
    /// existing content. A failure in the StreamWriter constructor, such as a missing directory, is
    /// not caught and reaches the caller.
    /// </summary>
    public void saveCoefficientsToFile_PT(string fileName, coefficientObject_PT coefficientObject, Boolean includeMinMax, Boolean includeCalDateUpdated)
    {
        using (StreamWriter coefficientsFile = new StreamWriter(fileName))
        {
            // theCoeff holds the grid written after the scalar parameters. When it is null, that
            // whole section is skipped and span follows FP0 directly.
            double[] theCoeff = coefficientObject.coefficients;
            string serialNumberString = "";
            string prefixSerialNumberString = "";

            if (coefficientsFile != null)
            {
                // prefix and serialNumber are joined without a separator; the combined text heads
                // the file and is repeated near its end.
                prefixSerialNumberString += coefficientObject.prefix;
                prefixSerialNumberString += coefficientObject.serialNumber;
                // First line: identifier, one space, then the calibration date in the shared short
                // date format.
                coefficientsFile.WriteLine(prefixSerialNumberString + " " + coefficientObject.calibrationDate.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                // Each scalar goes on its own line, converted with englishCanadaCultureInfo so the
                // text does not follow the machine's culture. The order CT, CU, NT, PT, MT, FT0,
                // NP, PP, MP, FP0 is itself the layout, since no line carries a name.
                serialNumberString = System.Convert.ToString(coefficientObject.CT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.CU, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.NT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.PT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.MT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.FT0, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.NP, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.PP, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.MP, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.FP0, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                if (theCoeff != null)
                {
                    try
                    {
                        // The grid size is (NP + 1) * (NT + 1): with NP = 3 and NT = 2 that is 4 *
                        // 3 = 12 lines. NP and NT are written above, so the count can be
                        // recomputed from the file itself.
                        for (int i = 0; i < ((coefficientObject.NP + 1) * (coefficientObject.NT + 1)); i++)
                        {
                            serialNumberString = System.Convert.ToString(theCoeff[i], englishCanadaCultureInfo);
                            coefficientsFile.WriteLine(serialNumberString);
                        }
                    }
                    catch
                    {
                        // Any exception in the loop, such as an array shorter than the computed
                        // count, stops the grid early without notice. Writing then continues with
                        // span, so the file holds fewer grid lines than NP and NT imply.
                        ;
                    }
                }
                // span then zero, one per line, converted with the same culture as the scalars.
                serialNumberString = System.Convert.ToString(coefficientObject.span, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.zero, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);

                if (includeMinMax)
                {
                    // Optional limits TMIN, TMAX, PMIN and PMAX, each rounded to two decimals
                    // (25.456 gives 25.46). When includeMinMax is false these four lines are
                    // absent, and every later line moves up by four.
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.TMIN));
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.TMAX));
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.PMIN));
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.PMAX));
                }

                // The calibration date and the prefix-plus-serial identifier are repeated as
                // separate lines.
                coefficientsFile.WriteLine(coefficientObject.calibrationDate.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                coefficientsFile.WriteLine(prefixSerialNumberString);


                if (includeCalDateUpdated)
                {
                    // Optional final line with a literal label followed by dateUpdated in the
                    // short date format.
                    coefficientsFile.WriteLine("Calibrations Updated: " + coefficientObject.dateUpdated.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                }
            }
        }

    }

    /// <summary>
    /// Same layout as saveCoefficientsToFile_PT, with NV, PV, MV and FV0 in place of NP, PP, MP and
    /// FP0, and VMIN and VMAX in place of PMIN and PMAX. Existing file content is replaced, and
    /// constructor failures reach the caller.
    /// </summary>
    public void saveCoefficientsToFile_V(string fileName, coefficientObject_V coefficientObject, Boolean includeMinMax, Boolean includeCalDateUpdated)
    {
        using (StreamWriter coefficientsFile = new StreamWriter(fileName))
        {
            double[] theCoeff = coefficientObject.coefficients;
            string serialNumberString = "";
            string prefixSerialNumberString = "";

            if (coefficientsFile != null)
            {
                // Identifier is prefix followed directly by serialNumber, used in the header and
                // again near the end.
                prefixSerialNumberString += coefficientObject.prefix;
                prefixSerialNumberString += coefficientObject.serialNumber;
                coefficientsFile.WriteLine(prefixSerialNumberString + " " + coefficientObject.calibrationDate.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                // Scalars are written one per line in this fixed order: CT, CU, NT, PT, MT, FT0,
                // NV, PV, MV, FV0, all converted through englishCanadaCultureInfo.
                serialNumberString = System.Convert.ToString(coefficientObject.CT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.CU, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.NT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.PT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.MT, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.FT0, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.NV, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.PV, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.MV, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.FV0, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                // A null coefficient array skips the grid, so span follows FV0 directly.
                if (theCoeff != null)
                {
                    try
                    {
                        // Grid size is (NV + 1) * (NT + 1): NV = 4 and NT = 1 give 5 * 2 = 10
                        // coefficient lines.
                        for (int i = 0; i < ((coefficientObject.NV + 1) * (coefficientObject.NT + 1)); i++)
                        {
                            serialNumberString = System.Convert.ToString(theCoeff[i], englishCanadaCultureInfo);
                            coefficientsFile.WriteLine(serialNumberString);
                        }
                    }
                    catch
                    {
                        // Any exception in the loop ends the grid early and is ignored; span and
                        // zero are still written after whatever was already output.
                        ;
                    }
                }
                // span then zero, one per line.
                serialNumberString = System.Convert.ToString(coefficientObject.span, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);
                serialNumberString = System.Convert.ToString(coefficientObject.zero, englishCanadaCultureInfo);
                coefficientsFile.WriteLine(serialNumberString);

                if (includeMinMax)
                {
                    // Optional two-decimal limits TMIN, TMAX, VMIN and VMAX; all four are omitted
                    // when includeMinMax is false.
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.TMIN));
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.TMAX));
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.VMIN));
                    coefficientsFile.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", coefficientObject.VMAX));
                }

                // Date and identifier repeated, as in the PT layout.
                coefficientsFile.WriteLine(coefficientObject.calibrationDate.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                coefficientsFile.WriteLine(prefixSerialNumberString);


                if (includeCalDateUpdated)
                {
                    // Optional trailing line with the update date.
                    coefficientsFile.WriteLine("Calibrations Updated: " + coefficientObject.dateUpdated.ToString(Talrafen.Device_Classes.deviceResource.standardShortDateFormat));
                }
            }
        }

    }

}
