/*
 * Loads, holds, sorts and saves a data file made of four header lines followed by rows of four
 * numbers: real vibration, real temperature, raw vibration and raw temperature. The file
 * constructor sets every field to its default and then calls parseDatFile. That method reads the
 * serial number and calibration date, the column labels, the NT and NV counts and the units. It
 * then splits each data row on tabs, commas and spaces into four parallel lists, tracking each
 * column's minimum and maximum as it goes. The four lists share one index per row, so the
 * constructors, deepCopy, the sorts and both save overloads move their entries together.
 * quickSortDatFile orders rows by temperature and then by vibration within temperature bands, and
 * either save overload writes the rows back in the layout parseDatFile reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
namespace Talrafen;

/// <summary>
/// Each instance holds one file's header text, metadata, column labels and data rows. All fields
/// are public, so outside code can edit the lists directly and then has to keep the four the same
/// length itself.
/// </summary>
public class vdatFileObject
{
    /// <summary>
    /// This is the first of the exact formats parseDatFile tries for the calibration date. Its
    /// two-digit MM and dd reject a one-digit month or day, which then falls through to the looser
    /// formats tried after it.
    /// </summary>
    private const string standardShortDateFormat = "yyyy/MM/dd";
    /// <summary>
    /// Used for parsing and formatting the data values and for the last date attempt, so rows read
    /// and write the same way whatever the machine's current culture is. Copies made by deepCopy
    /// share this same instance.
    /// </summary>
    private CultureInfo englishCanadaCultureInfo = new CultureInfo("en-CA");
    /// <summary>
    /// A private copy of the header lines as read or supplied. The one-argument saveVDatFile writes
    /// them back unchanged, and after a successful parse this list holds exactly four lines.
    /// </summary>
    public List<string> headerLines;
    public DateTime calibrationDate;
    /// <summary>
    /// Defaults come from the constructors. parseDatFile replaces the four labels, or the four
    /// units, only when the matching header line has at least four non-empty comma-separated
    /// fields, and it trims them.
    /// </summary>
    public string serialNumber,vibrationLabel,rawVibrationLabel, vibrationUnitsLabel, rawVibrationUnitsLabel, temperatureLabel, temperatureUnitsLabel, rawTemperatureLabel, rawTemperatureUnitsLabel;
    /// <summary>
    /// Four parallel lists: entry k of each belongs to the same data row. Rows are added, copied,
    /// sorted and written by index across all four at once, so changing one list alone breaks the
    /// pairing.
    /// </summary>
    public List<double> rawVibrationArray, realVibrationArray;
    public List<double> rawTemperatureArray, realTemperatureArray;
    /// <summary>
    /// These start at positive and negative infinity so the first value parsed replaces both the
    /// minimum and the maximum. parseDatFile updates them for every value it reads, including rows
    /// it later skips as duplicates. The list constructors leave them at their starting infinities.
    /// </summary>
    public double minimumRawVibration, minimumRawTemperature, maximumRawVibration, maximumRawTemperature, minimumRealVibration, minimumRealVibration_Freq, minimumRealTemperature, maximumRealVibration, maximumRealVibration_Freq, maximumRealTemperature;

    /// <summary>
    /// Creates an empty object with the default labels and units; the lists stay empty until the
    /// caller fills them.
    /// </summary>
    public vdatFileObject()
    {
        headerLines = new List<string>();
        serialNumber = "0";
        calibrationDate = new DateTime(1899, 12, 30);
        vibrationLabel = " Vibration";
        rawVibrationLabel = "Raw Vib";
        vibrationUnitsLabel = "rmsG";
        rawVibrationUnitsLabel = "counts";
        temperatureLabel = "Temperature";
        temperatureUnitsLabel = "degC";
        rawTemperatureLabel = "Raw Temp";
        rawTemperatureUnitsLabel = "counts";

        rawTemperatureArray = new List<double>();
        realTemperatureArray = new List<double>();

        rawVibrationArray = new List<double>();
        realVibrationArray = new List<double>();


        minimumRawTemperature = double.PositiveInfinity;
        minimumRawVibration = double.PositiveInfinity;

        maximumRawTemperature = double.NegativeInfinity;
        maximumRawVibration = double.NegativeInfinity;


        minimumRealTemperature = double.PositiveInfinity;
        minimumRealVibration = double.PositiveInfinity;
        minimumRealVibration_Freq = double.PositiveInfinity;

        maximumRealTemperature = double.NegativeInfinity;
        maximumRealVibration = double.NegativeInfinity;
        maximumRealVibration_Freq = double.NegativeInfinity;
    }

    /// <summary>
    /// Loads a file after setting the same defaults as the empty constructor. NV and NT come back
    /// as read from the third header line, or 4 and 1 when that line doesn't give them. The
    /// argument order here is NV then NT, while the file and the second save overload use NT then
    /// NV.
    /// </summary>
    public vdatFileObject(string fileName, ref int NV, ref int NT, ref bool success)
    {
        headerLines = new List<string>();
        serialNumber = "0";
        calibrationDate = new DateTime(1899, 12, 30);
        vibrationLabel = " Vibration";
        rawVibrationLabel = "Raw Vib";
        vibrationUnitsLabel = "rmsG";
        rawVibrationUnitsLabel = "counts";
        temperatureLabel = "Temperature";
        temperatureUnitsLabel = "degC";
        rawTemperatureLabel = "Raw Temp";
        rawTemperatureUnitsLabel = "counts";


        rawTemperatureArray = new List<double>();
        realTemperatureArray = new List<double>();

        rawVibrationArray = new List<double>();
        realVibrationArray = new List<double>();


        minimumRawTemperature = double.PositiveInfinity;
        minimumRawVibration = double.PositiveInfinity;

        maximumRawTemperature = double.NegativeInfinity;
        maximumRawVibration = double.NegativeInfinity;


        minimumRealTemperature = double.PositiveInfinity;
        minimumRealVibration = double.PositiveInfinity;
        minimumRealVibration_Freq = double.PositiveInfinity;

        maximumRealTemperature = double.NegativeInfinity;
        maximumRealVibration = double.NegativeInfinity;
        maximumRealVibration_Freq = double.NegativeInfinity;

        // parseDatFile catches its own exceptions and reports through its return value, so this
        // constructor doesn't throw for a bad file. The defaults set above remain for anything the
        // parse didn't reach.
        success = parseDatFile(fileName, ref NV, ref NT);
    }

    /// <summary>
    /// Builds an object from columns that are already separated. The loop runs to rawVArray.Count,
    /// so the other three lists need at least that many entries; a shorter one throws
    /// ArgumentOutOfRangeException, and extra entries are ignored. The values are copied into new
    /// lists. The extremes are not computed from the data, and a null headerLines throws inside
    /// setHeaderLines.
    /// </summary>
    public vdatFileObject(List<string> headerLines, string serialNumber, DateTime calibrationDate, List<double> realVArray, List<double> realTArray, List<double> rawVArray, List<double> rawTArray)
    {
        setHeaderLines(headerLines);
        this.realVibrationArray = new List<double>();
        this.realTemperatureArray = new List<double>();
        this.rawVibrationArray = new List<double>();
        this.rawTemperatureArray = new List<double>();
        this.serialNumber = serialNumber;
        this.calibrationDate = calibrationDate;

        for (int i = 0; i < rawVArray.Count; i++)
        {
			this.rawVibrationArray.Add(rawVArray[i]);
			this.rawTemperatureArray.Add(rawTArray[i]);
			this.realVibrationArray.Add(realVArray[i]);
			this.realTemperatureArray.Add(realTArray[i]);
        }

        vibrationLabel = " Vibration";
        rawVibrationLabel = "Raw Vib";
        vibrationUnitsLabel = "rmsG";
        rawVibrationUnitsLabel = "counts";
        temperatureLabel = "Temperature";
        temperatureUnitsLabel = "degC";
        rawTemperatureLabel = "Raw Temp";
        rawTemperatureUnitsLabel = "counts";

        minimumRawTemperature = double.PositiveInfinity;
        minimumRawVibration = double.PositiveInfinity;

        maximumRawTemperature = double.NegativeInfinity;
        maximumRawVibration = double.NegativeInfinity;


        minimumRealTemperature = double.PositiveInfinity;
        minimumRealVibration = double.PositiveInfinity;
        minimumRealVibration_Freq = double.PositiveInfinity;

        maximumRealTemperature = double.NegativeInfinity;
        maximumRealVibration = double.NegativeInfinity;
        maximumRealVibration_Freq = double.NegativeInfinity;
    }

    /// <summary>
    /// Works the same as the constructor above but takes every label and unit as an argument. The
    /// vibration columns come in as realPArray and rawPArray, and rawPArray.Count drives the copy.
    /// </summary>
    public vdatFileObject(List<string> headerLines, string serialNumber, DateTime calibrationDate, List<double> realPArray, List<double> realTArray, List<double> rawPArray, List<double> rawTArray, string vibrationLabel, string temperatureLabel,
        string rawVibrationLabel, string rawTemperatureLabel, string vibrationUnitsLabel, string temperatureUnitsLabel, string rawVibrationUnitsLabel, string rawTemperatureUnitsLabel)
    {
        setHeaderLines(headerLines);
        this.realVibrationArray = new List<double>();
        this.realTemperatureArray = new List<double>();
        this.rawVibrationArray = new List<double>();
        this.rawTemperatureArray = new List<double>();
        this.serialNumber = serialNumber;
        this.calibrationDate = calibrationDate;

        for (int i = 0; i < rawPArray.Count; i++)
        {
            this.rawVibrationArray.Add(rawPArray[i]);
            this.rawTemperatureArray.Add(rawTArray[i]);
            this.realVibrationArray.Add(realPArray[i]);
            this.realTemperatureArray.Add(realTArray[i]);

        }

        this.vibrationLabel = vibrationLabel;
        this.temperatureLabel = temperatureLabel;

        this.rawVibrationLabel = rawVibrationLabel;
        this.rawTemperatureLabel = rawTemperatureLabel;

        this.vibrationUnitsLabel = vibrationUnitsLabel;
        this.temperatureUnitsLabel = temperatureUnitsLabel;

        this.rawVibrationUnitsLabel = rawVibrationUnitsLabel;
        this.rawTemperatureUnitsLabel = rawTemperatureUnitsLabel;

        minimumRawTemperature = double.PositiveInfinity;
        minimumRawVibration = double.PositiveInfinity;

        maximumRawTemperature = double.NegativeInfinity;
        maximumRawVibration = double.NegativeInfinity;


        minimumRealTemperature = double.PositiveInfinity;
        minimumRealVibration = double.PositiveInfinity;
        minimumRealVibration_Freq = double.PositiveInfinity;

        maximumRealTemperature = double.NegativeInfinity;
        maximumRealVibration = double.NegativeInfinity;
        maximumRealVibration_Freq = double.NegativeInfinity;
    }

    /// <summary>
    /// Returns an independent copy. MemberwiseClone copies every field, including the extremes and
    /// the string references, which each object can later reassign on its own. The header and the
    /// four lists are then replaced with new lists, so edits to one object's rows don't reach the
    /// other.
    /// </summary>
    public vdatFileObject deepCopy()
    {
        vdatFileObject newVdatFileObject = (vdatFileObject)this.MemberwiseClone();

        // The date is rebuilt from year, month and day only, so any time-of-day part of the source
        // date is dropped in the copy.
        newVdatFileObject.calibrationDate = new DateTime(this.calibrationDate.Year, this.calibrationDate.Month, this.calibrationDate.Day);

        newVdatFileObject.headerLines = new List<string>();
        for (int i = 0; i < this.headerLines.Count; i++)
        {
            newVdatFileObject.headerLines.Add(this.headerLines[i]);
        }

        newVdatFileObject.rawTemperatureArray = new List<double>();
        newVdatFileObject.realTemperatureArray = new List<double>();

        newVdatFileObject.rawVibrationArray = new List<double>();
        newVdatFileObject.realVibrationArray = new List<double>();

        for (int i = 0; i < this.rawTemperatureArray.Count; i++)
        {
            newVdatFileObject.rawTemperatureArray.Add(this.rawTemperatureArray[i]);
        }

        for (int i = 0; i < this.realTemperatureArray.Count; i++)
        {
            newVdatFileObject.realTemperatureArray.Add(this.realTemperatureArray[i]);
        }

        for (int i = 0; i < this.rawVibrationArray.Count; i++)
        {
            newVdatFileObject.rawVibrationArray.Add(this.rawVibrationArray[i]);
        }

        for (int i = 0; i < this.realVibrationArray.Count; i++)
        {
            newVdatFileObject.realVibrationArray.Add(this.realVibrationArray[i]);
        }

        return newVdatFileObject;
    }

    /// <summary>
    /// Replaces the stored header with a copy of the given list, so later changes to the caller's
    /// list don't affect this object. A null argument throws NullReferenceException at
    /// headerLines.Count.
    /// </summary>
    public void setHeaderLines(List<string> headerLines)
    {
        this.headerLines = new List<string>();
        for (int i = 0; i < headerLines.Count; i++)
        {
            this.headerLines.Add(headerLines[i]);
        }
    }

    /// <summary>
    /// Returns a new list, empty when the field is null, so callers can change the result without
    /// touching this object.
    /// </summary>
    public List<string> getHeaderLines()
    {
        List<string> headerLines = new List<string>();

        if (this.headerLines != null)
        {
            for (int i = 0; i < this.headerLines.Count; i++)
            {
                headerLines.Add(this.headerLines[i]);
            }
        }

        return headerLines;
    }

    private bool parseDatFile(string fileName, ref int NV, ref int NT)
    {
        bool success = true;
        string line = "", str = "", s = "";
        char[] charBuf;
        int arrayPosition;
        string serialNumber = "";
        // The serial number, date and header are kept in locals and copied to the fields only once
        // the whole file has been read.
        DateTime calibrationDate = new DateTime(1899, 12, 30);
        List<string> headerLines = new List<string>();

        // The lists are replaced rather than cleared. Labels, lists and extremes are written as
        // the parse goes, so a failure part way through can leave them partly filled.
        rawVibrationArray = new List<double>();
        rawTemperatureArray = new List<double>();

        realVibrationArray = new List<double>();
        realTemperatureArray = new List<double>();

        double rv = 0, rt = 0, cv = 0, ct = 0;

        // These defaults are returned when the third header line has no usable NT or NV field.
        // They are set before the try, so they are still returned when the parse fails.
        NT = 1;
        NV = 4;

        try
        {
            // File.OpenText throws for a missing or unreadable file; that exception goes to the
            // outer catch and the method returns false.
            using (StreamReader sr = File.OpenText(fileName))
            {
                if (sr != null)
                {
                    try
                    {
                        // An empty file gives a null line here. Substring then throws, the catch
                        // below sets serialNumber to null, and the Split on the second, also null,
                        // line fails the whole parse.
                        line = sr.ReadLine();
                        headerLines.Add(line);

                        //Parse the serial number and calibration date from the first header line.
                        serialNumber = line.Substring(0, line.IndexOf(','));
                        // The date text is everything after the first comma, untrimmed. A space
                        // after the comma makes each exact format below fail, so only the final
                        // culture-based Parse can read such a date.
                        line = line.Substring(line.IndexOf(',') + 1);

                        // Each format is tried in this order and the first that parses wins; if
                        // none does, calibrationDate keeps its default. With the invariant
                        // culture, "/" in these formats matches a literal slash. An all-numeric
                        // slash date with the year last is always read day first, because d/M/yyyy
                        // is tried before the culture-based Parse.
                        try
                        {
                            calibrationDate = DateTime.ParseExact(line, standardShortDateFormat, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            try
                            {
                                calibrationDate = DateTime.ParseExact(line, "d MMM yyyy", CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                try
                                {
                                    calibrationDate = DateTime.ParseExact(line, "d/M/yyyy", CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    try
                                    {
                                        calibrationDate = DateTime.ParseExact(line, "d-M-yyyy", CultureInfo.InvariantCulture);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            calibrationDate = DateTime.ParseExact(line, "yyyy-M-d", CultureInfo.InvariantCulture);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                calibrationDate = DateTime.ParseExact(line, "yyyy/M/d", CultureInfo.InvariantCulture);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    calibrationDate = DateTime.ParseExact(line, "yy/M/d", CultureInfo.InvariantCulture);
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        // This last attempt uses en-CA rules and also
                                                        // accepts the surrounding whitespace the exact
                                                        // formats reject. Its failure is swallowed, leaving
                                                        // the default date.
                                                        calibrationDate = DateTime.Parse(line, englishCanadaCultureInfo);
                                                    }
                                                    catch { }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }


                    } //try
                    catch
                    {
                        //There was only one line of text in the DAT file.
                        //This must be the serial number. We'll assume no date.
                        serialNumber = line;
                        // Reached only when Substring throws: the first line has no comma (IndexOf
                        // returns -1) or is null. Failures in the date attempts never get here,
                        // because each one is caught above.
                        calibrationDate = new DateTime(1899, 12, 30);
                    } //catch

                    // The second line holds the labels. RemoveEmptyEntries drops empty fields, so
                    // in "a,,b,c,d" the fields shift left and "b" becomes the temperature label.
                    // With fewer than four non-empty fields the labels keep their defaults.
                    line = sr.ReadLine();
                    headerLines.Add(line);

                    string[] parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (parts != null)
                    {
                        if (parts.Length >= 4)
                        {
                            vibrationLabel = parts[0].Trim();
                            temperatureLabel = parts[1].Trim();
                            rawVibrationLabel = parts[2].Trim();
                            rawTemperatureLabel = parts[3].Trim();
                        }
                    }

                    line = sr.ReadLine();
                    headerLines.Add(line);

                    parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (parts != null)
                    {
                        if (parts.Length >= 2)
                        {
                            str = parts[0];
                            // For "NT:3, NV:5" the fields are "NT:3" and " NV:5"; each is split on
                            // ':' and its second piece parsed, giving NT 3 and NV 5. NT must be
                            // the first field and NV the second. A field without its name, or with
                            // an unparsable value, leaves the default. These parses use the
                            // current culture, unlike the data rows.
                            if (str.Contains("NT"))
                            {
                                string[] splitStr = str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (splitStr != null)
                                {
                                    if (splitStr.Length >= 2)
                                    {
                                        double tempValue;
                                        if (double.TryParse(splitStr[1], out tempValue))
                                        {
                                            // Convert.ToInt16 rounds to the nearest whole number,
                                            // with halves going to the even one, so 2.6 gives 3
                                            // and 2.5 gives 2. A value outside the Int16 range
                                            // throws OverflowException, which fails the whole
                                            // parse.
                                            NT = Convert.ToInt16(tempValue);
                                        }
                                    }
                                }
                            }

                            str = parts[1];
                            if (str.Contains("NV"))
                            {
                                string[] splitStr = str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (splitStr != null)
                                {
                                    if (splitStr.Length >= 2)
                                    {
                                        double tempValue;
                                        if (double.TryParse(splitStr[1], out tempValue))
                                        {
                                            NV = Convert.ToInt16(tempValue);
                                        }
                                    }
                                }
                            }


                        }
                    }

                    // The fourth line holds the units, read with the same four-field rule as the
                    // labels.
                    line = sr.ReadLine();
                    headerLines.Add(line);

                    parts = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    if (parts != null)
                    {
                        if (parts.Length >= 4)
                        {
                            vibrationUnitsLabel = parts[0].Trim();
                            temperatureUnitsLabel = parts[1].Trim();
                            rawVibrationUnitsLabel = parts[2].Trim();
                            rawTemperatureUnitsLabel = parts[3].Trim();
                        }
                    }

                    // On entry line holds the units line, which is non-null because the Split
                    // above would otherwise have thrown. The loop then ends at the first null from
                    // ReadLine.
                    while (line != null) //Here we need to read the rest.
                    {
                        line = sr.ReadLine();
                        if (line != null)
                        {
                            charBuf = line.ToCharArray();

                            // The column counter restarts on each line, so a row's first number
                            // always goes to real vibration. The rv, rt, cv and ct values
                            // themselves carry over from earlier lines.
                            arrayPosition = -1;

                            s = "";

                            for (int i = 0; i < charBuf.Length; i++)
                            {
                                // Tabs, commas, spaces and line-end characters all end a number. A
                                // run of them counts as one break, because an empty token is
                                // skipped. "1.5, 20.1\t300 400" gives the tokens 1.5, 20.1, 300
                                // and 400.
                                if ((charBuf[i] != Convert.ToChar(9)) && (charBuf[i] != ',') && (charBuf[i] != ' ') && (charBuf[i] != '\n') && (charBuf[i] != '\r')) //Convert.ToChar(9) is the tab character.
                                {
                                    s = s + charBuf[i];
                                }
                                else //Tab or comma was read.
                                {
                                    if (s != "") //s is not blank.
                                    {
                                        try
                                        {
                                            // The counter moves before the conversion, so a token
                                            // that fails to convert still uses up its column, and
                                            // that column's variable keeps the previous row's
                                            // value. A fifth token wraps to column 0 and starts a
                                            // second row on the same line.
                                            arrayPosition++;
                                            if (arrayPosition >= 4) { arrayPosition = 0; }

                                            switch (arrayPosition)
                                            {
                                                case 0: //Parse real vibration.
                                                    // en-CA parsing makes '.' the decimal mark. Each
                                                    // column's minimum and maximum are updated as soon
                                                    // as the value is read.
                                                    rv = Convert.ToDouble(s, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRealVibration) { minimumRealVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRealVibration) { maximumRealVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    break;
                                                case 1: //Parse real temperature.
                                                    rt = Convert.ToDouble(s, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRealTemperature) { minimumRealTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRealTemperature) { maximumRealTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    break;
                                                case 2: //Parse raw vibration.
                                                    cv = Convert.ToDouble(s, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRawVibration) { minimumRawVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRawVibration) { maximumRawVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    break;
                                                case 3: //Parse raw temperature.
                                                    ct = Convert.ToDouble(s, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRawTemperature) { minimumRawTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRawTemperature) { maximumRawTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                                    break;
                                            }
                                            // A row is added once its raw temperature has been
                                            // read. It is skipped only when its raw vibration
                                            // appears anywhere in rawVibrationArray and its raw
                                            // temperature anywhere in rawTemperatureArray, not
                                            // necessarily in the same earlier row. After raws
                                            // (100, 200) and (150, 300), a row with (100, 300) is
                                            // skipped.
                                            if (arrayPosition >= 3)
                                            {
                                                if ((!rawVibrationArray.Contains(cv)) || (!rawTemperatureArray.Contains(ct)))
                                                {
                                                    realVibrationArray.Add(rv);
                                                    realTemperatureArray.Add(rt);
                                                    rawVibrationArray.Add(cv);
                                                    rawTemperatureArray.Add(ct);
                                                }
                                            }
                                        }//try
                                        catch
                                        {
                                            // The try has already moved arrayPosition past this column, so an
                                            // unreadable number still takes only its own column.
                                        }//catch
                                        s = "";
                                    }

                                }
                            }

                            // ReadLine strips the line ending, so a row's last number is normally
                            // still in s here; this block applies the same column logic to it.
                            if (s != "")
                            {
                                try
                                {
                                    arrayPosition++;
                                    if (arrayPosition >= 4) { arrayPosition = 0; }

                                    switch (arrayPosition)
                                    {
                                        case 0: //Parse real vibration.
                                            rv = Convert.ToDouble(s, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRealVibration) { minimumRealVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRealVibration) { maximumRealVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            break;
                                        case 1: //Parse real temperature.
                                            rt = Convert.ToDouble(s, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRealTemperature) { minimumRealTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRealTemperature) { maximumRealTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            break;
                                        case 2: //Parse raw vibration.
                                            cv = Convert.ToDouble(s, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRawVibration) { minimumRawVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRawVibration) { maximumRawVibration = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            break;
                                        case 3: //Parse raw temperature.
                                            ct = Convert.ToDouble(s, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) < minimumRawTemperature) { minimumRawTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            if (Convert.ToDouble(s, englishCanadaCultureInfo) > maximumRawTemperature) { maximumRawTemperature = Convert.ToDouble(s, englishCanadaCultureInfo); }
                                            break;
                                    }
                                    if (arrayPosition >= 3)
                                    {
                                        if ((!rawVibrationArray.Contains(cv)) || (!rawTemperatureArray.Contains(ct)))
                                        {
                                            realVibrationArray.Add(rv);
                                            realTemperatureArray.Add(rt);
                                            rawVibrationArray.Add(cv);
                                            rawTemperatureArray.Add(ct);
                                        }
                                    }
                                }//try
                                catch
                                {
                                    arrayPosition++;
                                    if (arrayPosition >= 4) { arrayPosition = 0; }
                                }//catch
                                s = "";
                            }
                        }
                    }
                }

                // Reached only when no exception escaped, so a failed parse leaves the serial
                // number, date and header at their constructor defaults.
                this.serialNumber = serialNumber;
                this.calibrationDate = calibrationDate;
                setHeaderLines(headerLines);
            } //using
        }
        catch
        {
            // Every failure ends here with the same result, so the caller learns only that loading
            // failed.
            success = false;
        }

        return success;
    }

    /// <summary>
    /// Writes the stored header lines unchanged, then one line per row. parseDatFile reads exactly
    /// four header lines, so a header of any other length shifts which lines are read as header and
    /// which as data when the file is loaded again.
    /// </summary>
    public void saveVDatFile(string fileName)
    {
        using (StreamWriter sw = new StreamWriter(fileName))
        {
            if (sw != null)
            {                
                if (headerLines != null)
                {
                    for (int i = 0; i < headerLines.Count; i++)
                    {
                        sw.WriteLine(headerLines[i]);
                    }
                }
                // The row count comes from rawVibrationArray, so the other three lists need at
                // least as many entries or the indexing throws.
                for (int j = 0; j < rawVibrationArray.Count; j++)
                {
                    // Real values get two decimals and raw values none, formatted with en-CA. The
                    // row 0.456, 21.349, 1023.7, 512.2 is written as "0.46, 21.35, 1024, 512". A
                    // reload reads these rounded values, and the duplicate check in parseDatFile
                    // compares the rounded raw values.
                    sw.WriteLine(String.Format(englishCanadaCultureInfo, "{0:F2}", realVibrationArray[j]) + ", " + String.Format(englishCanadaCultureInfo, "{0:F2}", realTemperatureArray[j]) + ", " + String.Format(englishCanadaCultureInfo, "{0:F0}", rawVibrationArray[j]) + ", " + String.Format(englishCanadaCultureInfo, "{0:F0}", rawTemperatureArray[j]));
                }
            }
        }
    }

    /// <summary>
    /// Builds a new four-line header from the current fields, in the layout parseDatFile expects,
    /// instead of using headerLines; the rows follow as in the other overload. NT and NV are
    /// written exactly as passed.
    /// </summary>
    public void saveVDatFile(string fileName, string dateFormat, int NT, int NV)
    {
        using (StreamWriter sw = new StreamWriter(fileName))
        {
            if (sw != null)
            {
                // The date is written with dateFormat under en-CA, where "/" in a custom format
                // becomes that culture's date separator. It reads back only if the result matches
                // one of the formats parseDatFile tries. A comma inside serialNumber would move
                // the split point on reload.
                sw.WriteLine(serialNumber + "," + calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));
                // parseDatFile trims the labels it reads back, so the spaces added after each
                // comma are dropped; a label containing a comma adds a field and shifts the ones
                // after it.
                sw.WriteLine(vibrationLabel + ", " + temperatureLabel + ", " + rawVibrationLabel + ", " + rawTemperatureLabel);
                sw.WriteLine("NT:" + Convert.ToString(NT) + ", NV:" + Convert.ToString(NV));
                sw.WriteLine(vibrationUnitsLabel + ", " + temperatureUnitsLabel + ", " + rawVibrationUnitsLabel + ", " + rawTemperatureUnitsLabel);
                for (int j = 0; j < rawVibrationArray.Count; j++)
                {
                    sw.WriteLine(String.Format(englishCanadaCultureInfo, "{0:F2}", realVibrationArray[j]) + ", " + String.Format(englishCanadaCultureInfo, "{0:F2}", realTemperatureArray[j]) + ", " + String.Format(englishCanadaCultureInfo, "{0:F0}", rawVibrationArray[j]) + ", " + String.Format(englishCanadaCultureInfo, "{0:F0}", rawTemperatureArray[j]));
                }
            }
        }
    }


    /// <summary>
    /// Sorts the rows from left to right, inclusive, into ascending real temperature using a
    /// quicksort that pivots on the middle element. Each swap exchanges the entry in all four
    /// lists, so rows stay whole. Rows with equal temperatures may change their order.
    /// </summary>
    private void quickSortTemperature(int left, int right)
    {
        int i = left, j = right;

        // Guards the empty case: quickSortDatFile then calls with (0, -1), and (0 + -1) / 2 is 0,
        // so reading the pivot would throw.
        if (realTemperatureArray.Count > 0)
        {
            double temp;
            int pivot = (left + right) / 2;
            double pivotValue = Convert.ToDouble(realTemperatureArray[pivot]);

            // i moves up past smaller values and j moves down past larger ones. Each out-of-place
            // pair is swapped and both indexes step on, until they cross and split the range in
            // two.
            while (i <= j)
            {
                while (Convert.ToDouble(realTemperatureArray[i]) < pivotValue) i++;
                while (Convert.ToDouble(realTemperatureArray[j]) > pivotValue) j--;
                if (i <= j)
                {
                    temp = Convert.ToDouble(realVibrationArray[i]);
                    realVibrationArray[i] = Convert.ToDouble(realVibrationArray[j]);
                    realVibrationArray[j] = temp;
                    temp = Convert.ToDouble(realTemperatureArray[i]);
                    realTemperatureArray[i] = Convert.ToDouble(realTemperatureArray[j]);
                    realTemperatureArray[j] = temp;
                    temp = Convert.ToDouble(rawVibrationArray[i]);
                    rawVibrationArray[i] = Convert.ToDouble(rawVibrationArray[j]);
                    rawVibrationArray[j] = temp;
                    temp = Convert.ToDouble(rawTemperatureArray[i]);
                    rawTemperatureArray[i] = Convert.ToDouble(rawTemperatureArray[j]);
                    rawTemperatureArray[j] = temp;
                    i++;
                    j--;
                }
            }
            // Each side left after the crossing is sorted on its own; a side of a single row isn't
            // recursed into.
            if (left < j) quickSortTemperature(left, j);
            if (i < right) quickSortTemperature(i, right);
        }
    }

    /// <summary>
    /// The same quicksort, keyed on real vibration; quickSortDatFile calls it on bands of rows
    /// already ordered by temperature.
    /// </summary>
    private void quickSortVibration(int left, int right)
    {
        int i = left, j = right;
        if (realVibrationArray.Count > 0)
        {
            double temp;
            int pivot = (left + right) / 2;
            double pivotValue = Convert.ToDouble(realVibrationArray[pivot]);
            while (i <= j)
            {
                while (Convert.ToDouble(realVibrationArray[i]) < pivotValue) i++;
                while (Convert.ToDouble(realVibrationArray[j]) > pivotValue) j--;
                if (i <= j)
                {
                    temp = Convert.ToDouble(realVibrationArray[i]);
                    realVibrationArray[i] = Convert.ToDouble(realVibrationArray[j]);
                    realVibrationArray[j] = temp;
                    temp = Convert.ToDouble(realTemperatureArray[i]);
                    realTemperatureArray[i] = Convert.ToDouble(realTemperatureArray[j]);
                    realTemperatureArray[j] = temp;
                    temp = Convert.ToDouble(rawVibrationArray[i]);
                    rawVibrationArray[i] = Convert.ToDouble(rawVibrationArray[j]);
                    rawVibrationArray[j] = temp;
                    temp = Convert.ToDouble(rawTemperatureArray[i]);
                    rawTemperatureArray[i] = Convert.ToDouble(rawTemperatureArray[j]);
                    rawTemperatureArray[j] = temp;
                    i++;
                    j--;
                }
            }
            if (left < j) quickSortVibration(left, j);
            if (i < right) quickSortVibration(i, right);
        }
    }

    /// <summary>
    /// Sorts all rows by real temperature, then splits them into bands and sorts each band by real
    /// vibration. A band starts at row i and takes each following row whose temperature differs
    /// from row i's by less than temperatureStepChange. With a step of 0.5, temperatures 20.0, 20.4
    /// and 20.8 give the bands [20.0, 20.4] and [20.8]. temperatureStepChange must be positive; at
    /// zero or below, i never advances and the loop never ends.
    /// </summary>
    public void quickSortDatFile(double temperatureStepChange)
    {
        int i = 0, j = 0;
        double temp = 0;

        // Count - 1 is -1 for an empty list, and quickSortTemperature's guard turns that call into
        // a no-op.
        quickSortTemperature(0, realTemperatureArray.Count - 1);

        j = i;
        // The loop runs while at least two rows remain from i, so a final band of one row is left
        // as it is.
        while (i < (realTemperatureArray.Count - 1))
        {
            temp = Convert.ToDouble(realTemperatureArray[i]);
            if (j <= (realTemperatureArray.Count - 1))
            {
                // When row j is a full step away from row i, the band is rows i to j - 1: j steps
                // back, that range is sorted, and the next band starts at the row that broke the
                // step. Temperatures 20.0, 20.3, 20.9, 25.0 with a step of 0.5 give the bands rows
                // 0 to 1, row 2, and row 3.
                if (Math.Abs(temp - Convert.ToDouble(realTemperatureArray[j])) >= temperatureStepChange)
                {
                    j--;
                    quickSortVibration(i, j);
                    i = j + 1;
                }
            }
            else
            {
                // j has passed the last row, so the band from i runs to the end: it is sorted, and
                // setting i past the end stops the loop.
                j--;
                quickSortVibration(i, j);
                i = j + 1;
            }
            // After a band closes, this brings j back to the new i, so the next comparison is of
            // that row with itself, a difference of zero.
            j++;
        }
    }

}
