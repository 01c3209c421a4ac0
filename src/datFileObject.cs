/*
 * Holds one calibration data set as four parallel lists (real pressure, real temperature, raw
 * pressure, raw temperature) plus a serial number, calibration date, column and unit captions and
 * running extremes. The file constructor goes through readDatFile, which checks the first line and
 * hands the file to one of two parsers; each tokenizes the data lines, fills the lists and
 * extremes, and stores serial number, date and header lines at the end. saveDatFile writes the
 * rows back as comma-separated text after either the stored header lines or a rebuilt four-line
 * header. quickSortDatFile reorders rows by temperature, then by pressure within temperature
 * groups, keeping the lists aligned.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace Talrafen;

public class datFileObject
{
    /// <summary>
    /// First pattern tried for the date text after the first comma of a RenriLix header line,
    /// parsed with the invariant culture. A leading space before the date makes this exact match
    /// fail, along with every other exact pattern in the chain.
    /// </summary>
    private const String standardShortDateFormat = "yyyy/MM/dd";
    /// <summary>
    /// After a RenriLix load this holds exactly the four lines read before the data. After a
    /// Quartzdyne load it is empty.
    /// </summary>
    public List<String> headerLines;      // Lines that appear before the data in a .dat file

    /// <summary>
    /// A RenriLix load replaces it with the parsed header date; when no parse attempt succeeds, and
    /// after a Quartzdyne load, it keeps the default date set by the constructors.
    /// </summary>
    public DateTime calibrationDate;
    /// <summary>
    /// RenriLix: the text before the first comma of the first line, or the whole line when it has
    /// no comma. Quartzdyne: derived from the file name. The formatted saveDatFile writes it as the
    /// first header field.
    /// </summary>
    public string serialNumber;
    /// <summary>
    /// Column captions from the second RenriLix header line; they keep their current values unless
    /// that line has at least four non-empty comma-separated fields.
    /// </summary>
    public string pressureLabel;
    public string temperatureLabel;
    public string rawPressureLabel;
    public string rawTemperatureLabel;
    /// <summary>
    /// Unit captions from the fourth RenriLix header line, under the same at-least-four-fields rule
    /// as the column captions.
    /// </summary>
    public string pressureUnitsLabel;
    public string temperatureUnitsLabel;
    public string rawPressureUnitsLabel;
    public string rawTemperatureUnitsLabel;

    /// <summary>
    /// The four lists are parallel: index k in each one is one row of the file. The parsers append
    /// to all four together, the sorts swap all four together, and the save loops index the other
    /// three by rawPressureArray.Count, so all four must keep the same length.
    /// </summary>
    public List<Double> rawPressureArray;   // Used to store the raw data from the .dat file
    public List<Double> rawTemperatureArray;
    public List<Double> realPressureArray;
    public List<Double> realTemperatureArray;

    /// <summary>
    /// Extremes start at +infinity for minima and -infinity for maxima, so the first parsed value
    /// replaces both; if no value is read they stay infinite. Only the two file parsers move them,
    /// and they count every parsed value, including rows the repeat test later drops and lines with
    /// fewer than four values.
    /// </summary>
    public double minimumRawPressure;
    public double maximumRawPressure;
    public double minimumRawTemperature;
    public double maximumRawTemperature;
    public double minimumRealPressure;
    public double maximumRealPressure;
    public double minimumRealTemperature;
    public double maximumRealTemperature;

    /// <summary>
    /// Culture for parsing and formatting the data values and for the last-resort date parse, so
    /// those results do not depend on the machine's current culture. The CFF/CFT counts in the
    /// third header line are the exception: Double.TryParse reads them with the current culture.
    /// </summary>
    System.Globalization.CultureInfo englishCanadaCultureInfo = new System.Globalization.CultureInfo("en-CA");

    /// <summary>
    /// Builds an empty set with the default captions, serial number "0", the default date, empty
    /// lists and the infinite starting extremes.
    /// </summary>
    public datFileObject()
    {
        // Empty constructor
        headerLines = new List<String>();
        serialNumber = "0";
        calibrationDate = new DateTime(1899, 12, 30);
        pressureLabel = "Pressure";
        temperatureLabel = "Temperature";
        rawPressureLabel = "Raw Press";
        rawTemperatureLabel = "Raw Temp";
        pressureUnitsLabel = "psiA";
        temperatureUnitsLabel = "degC";
        rawPressureUnitsLabel = "counts";
        rawTemperatureUnitsLabel = "counts";
        realPressureArray = new List<Double>();
        realTemperatureArray = new List<Double>();
        rawPressureArray = new List<Double>();
        rawTemperatureArray = new List<Double>();
        minimumRawPressure = Double.PositiveInfinity;
        minimumRealPressure = Double.PositiveInfinity;
        minimumRawTemperature = Double.PositiveInfinity;
        minimumRealTemperature = Double.PositiveInfinity;
        maximumRawPressure = Double.NegativeInfinity;
        maximumRealPressure = Double.NegativeInfinity;
        maximumRawTemperature = Double.NegativeInfinity;
        maximumRealTemperature = Double.NegativeInfinity;
    }

    /// <summary>
    /// Loads from a file and reports parse problems through success rather than by throwing. The
    /// pressure counts come before the temperature counts, each as NP then NT, whereas the
    /// formatted saveDatFile takes NT before NP.
    /// </summary>
    public datFileObject(String fileName, ref int N1P, ref int N2P, ref int N1T, ref int N2T, ref bool success)
    {
        //Constructor that creates a datFileObject given a fileName
        headerLines = new List<String>();
        serialNumber = "0";
        calibrationDate = new DateTime(1899, 12, 30);
        pressureLabel = "Pressure";
        temperatureLabel = "Temperature";
        rawPressureLabel = "Raw Press";
        rawTemperatureLabel = "Raw Temp";
        pressureUnitsLabel = "psiA";
        temperatureUnitsLabel = "degC";
        rawPressureUnitsLabel = "counts";
        rawTemperatureUnitsLabel = "counts";
        realPressureArray = new List<Double>();
        realTemperatureArray = new List<Double>();
        rawPressureArray = new List<Double>();
        rawTemperatureArray = new List<Double>();
        minimumRawPressure = Double.PositiveInfinity;
        minimumRealPressure = Double.PositiveInfinity;
        minimumRawTemperature = Double.PositiveInfinity;
        minimumRealTemperature = Double.PositiveInfinity;
        maximumRawPressure = Double.NegativeInfinity;
        maximumRealPressure = Double.NegativeInfinity;
        maximumRawTemperature = Double.NegativeInfinity;
        maximumRealTemperature = Double.NegativeInfinity;

        // The ref arguments are filled by position. N1P receives CFF_NP, N2P receives CFF_NT, N1T
        // receives CFT_NP and N2T receives CFT_NT. The RenriLix path sets all four, defaulting to
        // 4. The Quartzdyne path leaves the caller's values as they were.
        success = readDatFile(fileName, ref N1P, ref N2P, ref N1T, ref N2T);
    }

    /// <summary>
    /// Builds a set from supplied lists, copying the values into new lists so later changes to the
    /// caller's lists do not reach this object. Captions take their defaults because this overload
    /// has no caption parameters.
    /// </summary>
    public datFileObject(List<String> headerLines,
                         String serialNumber, DateTime calibrationDate,
                         List<Double> realPArray, List<Double> realTArray,
                         List<Double> rawPArray, List<Double> rawTArray)
    {
        //Constructor that sets each of the variables based on the parameters inputted
        setHeaderLines(headerLines);
        this.realPressureArray = new List<Double>();
        this.realTemperatureArray = new List<Double>();
        this.rawPressureArray = new List<Double>();
        this.rawTemperatureArray = new List<Double>();
        this.serialNumber = serialNumber;
        this.calibrationDate = calibrationDate;
        // The row count comes from rawPArray; the other three lists must be at least that long,
        // and any extra entries they hold are left out. An empty rawPArray yields four empty
        // lists.
        for (int i = 0; i < rawPArray.Count; i++)
        {
            this.rawPressureArray.Add(rawPArray[i]);
            this.rawTemperatureArray.Add(rawTArray[i]);
            this.realPressureArray.Add(realPArray[i]);
            this.realTemperatureArray.Add(realTArray[i]);
        }
        this.pressureLabel = "Pressure";
        this.temperatureLabel = "Temperature";
        this.rawPressureLabel = "Raw Press";
        this.rawTemperatureLabel = "Raw Temp";
        this.pressureUnitsLabel = "psiA";
        this.temperatureUnitsLabel = "degC";
        this.rawPressureUnitsLabel = "counts";
        this.rawTemperatureUnitsLabel = "counts";
        // The extremes are not derived from the supplied values; they stay at these starting
        // values until a file parser changes them.
        this.minimumRawPressure = Double.PositiveInfinity;
        this.minimumRealPressure = Double.PositiveInfinity;
        this.minimumRawTemperature = Double.PositiveInfinity;
        this.minimumRealTemperature = Double.PositiveInfinity;
        this.maximumRawPressure = Double.NegativeInfinity;
        this.maximumRealPressure = Double.NegativeInfinity;
        this.maximumRawTemperature = Double.NegativeInfinity;
        this.maximumRealTemperature = Double.NegativeInfinity;
    }

    /// <summary>
    /// Same as the constructor above, but the column and unit captions come from the arguments, so
    /// the formatted saveDatFile writes these captions instead of the defaults.
    /// </summary>
    public datFileObject(List<String> headerLines,
                         String serialNumber, DateTime calibrationDate,
                         List<Double> realPArray, List<Double> realTArray,
                         List<Double> rawPArray, List<Double> rawTArray,
                         string pressureLabel, string temperatureLabel,
                         string rawPressureLabel, string rawTemperatureLabel,
                         string pressureUnitsLabel, string temperatureUnitsLabel,
                         string rawPressureUnitsLabel, string rawTemperatureUnitsLabel)
    {
        setHeaderLines(headerLines);
        this.realPressureArray = new List<Double>();
        this.realTemperatureArray = new List<Double>();
        this.rawPressureArray = new List<Double>();
        this.rawTemperatureArray = new List<Double>();
        this.serialNumber = serialNumber;
        this.calibrationDate = calibrationDate;
        for (int i = 0; i < rawPArray.Count; i++)
        {
            this.rawPressureArray.Add(rawPArray[i]);
            this.rawTemperatureArray.Add(rawTArray[i]);
            this.realPressureArray.Add(realPArray[i]);
            this.realTemperatureArray.Add(realTArray[i]);
        }
        this.pressureLabel = pressureLabel;
        this.temperatureLabel = temperatureLabel;
        this.rawPressureLabel = rawPressureLabel;
        this.rawTemperatureLabel = rawTemperatureLabel;
        this.pressureUnitsLabel = pressureUnitsLabel;
        this.temperatureUnitsLabel = temperatureUnitsLabel;
        this.rawPressureUnitsLabel = rawPressureUnitsLabel;
        this.rawTemperatureUnitsLabel = rawTemperatureUnitsLabel;
        this.minimumRawPressure = Double.PositiveInfinity;
        this.minimumRealPressure = Double.PositiveInfinity;
        this.minimumRawTemperature = Double.PositiveInfinity;
        this.minimumRealTemperature = Double.PositiveInfinity;
        this.maximumRawPressure = Double.NegativeInfinity;
        this.maximumRealPressure = Double.NegativeInfinity;
        this.maximumRawTemperature = Double.NegativeInfinity;
        this.maximumRealTemperature = Double.NegativeInfinity;
    }

    /// <summary>
    /// MemberwiseClone copies every field first, which carries over the captions, serial number,
    /// extremes and the shared culture reference. The lines below then replace the five list fields
    /// with new lists, so edits to one object's lists do not show in the other.
    /// </summary>
    public datFileObject deepCopy()
    {
        // Allows a perfect copy of the object to be made.  This is needed in some
        // manipulations to the .dat file (specifically filtering).  We don't want to
        // call the single set constructor because not all labels are saved in the 
        // original datFileObject.

        datFileObject newFile = (datFileObject)this.MemberwiseClone();
        // Rebuilding from year, month and day keeps only the calendar date; any time of day in the
        // source is dropped in the copy.
        newFile.calibrationDate = new DateTime(calibrationDate.Year, calibrationDate.Month, calibrationDate.Day);
        newFile.headerLines = new List<string>();
        for (int i = 0; i < headerLines.Count; i++)
        {
            newFile.headerLines.Add(headerLines[i]);
        }
        newFile.rawPressureArray = new List<double>();
        newFile.rawTemperatureArray = new List<double>();
        newFile.realPressureArray = new List<double>();
        newFile.realTemperatureArray = new List<double>();
        // Each list is copied using its own Count, so the copy has the same lengths as this object
        // even if they differ.
        for (int i = 0; i < rawPressureArray.Count; i++)
        {
            newFile.rawPressureArray.Add(rawPressureArray[i]);
        }
        for (int i = 0; i < rawTemperatureArray.Count; i++)
        {
            newFile.rawTemperatureArray.Add(rawTemperatureArray[i]);
        }
        for (int i = 0; i < realPressureArray.Count; i++)
        {
            newFile.realPressureArray.Add(realPressureArray[i]);
        }
        for (int i = 0; i < realTemperatureArray.Count; i++)
        {
            newFile.realTemperatureArray.Add(realTemperatureArray[i]);
        }

        return (datFileObject)newFile;
    }

    /// <summary>
    /// Stores a copy, so later changes to the caller's list do not reach this object. A null
    /// argument throws, since its Count is read.
    /// </summary>
    public void setHeaderLines(List<String> headerLines)
    {
        this.headerLines = new List<String>();
        for (int i = 0; i < headerLines.Count; i++)
        {
            this.headerLines.Add(headerLines[i]);
        }
    }

    /// <summary>
    /// Returns a copy, so callers cannot change the stored header lines through it; a null
    /// headerLines field gives an empty list.
    /// </summary>
    public List<String> getHeaderLines()
    {
        List<String> returnList = new List<String>();
        if (this.headerLines != null)
        {
            for (int i = 0; i < this.headerLines.Count; i++)
            {
                returnList.Add(this.headerLines[i]);
            }
        }
        return returnList;
    }

    /// <summary>
    /// Returns true only when the chosen parser succeeds. If the first line contains "points
    /// eliminated:" in any letter case, the Quartzdyne reader is used, otherwise the RenriLix
    /// reader; either one reopens the file and reads it from the start. The ref counts are passed
    /// to the RenriLix reader alone.
    /// </summary>
    private bool readDatFile(String fileName, ref int pressureNP, ref int pressureNT, ref int temperatureNP, ref int temperatureNT)
    {
        //Wrapper to read modules for the appropriate calibration machine

        bool success = true;
        String input = "";

        // Opening happens outside the try below, so a missing or unreadable file throws out of
        // readDatFile and out of the constructor instead of setting success to false.
        using (StreamReader sr = File.OpenText(fileName))
        {
            try
            {
                if (sr != null)
                {
                    // An empty file makes ReadLine return null, and the ToLower call on it throws;
                    // the catch below turns that into a false result.
                    input = sr.ReadLine();  // First line determins the type of .dat file
                    if (input.ToLower().Contains("points eliminated:"))
                    {
                        // This is a .dat with the Quartzdyne .scc format
                        success = parseDatFileQuartzdyne(fileName);
                    }
                    else
                    {
                        // This is a .dat with the RenriLix PReFS format
                        success = parseDatFileRenriLix(fileName, ref pressureNP, ref pressureNT, ref temperatureNP, ref temperatureNT);
                    }
                }//if (sr != null)
            }//try
            catch
            {
                success = false;
            }
        }
        return success;
    }
    
    /// <summary>
    /// Reads the RenriLix layout: four header lines (serial and date, column captions, CFF/CFT
    /// counts, unit captions), then data lines of real pressure, real temperature, raw pressure and
    /// raw temperature. Any exception that escapes the inner handlers ends the read with false,
    /// leaving the lists with the rows added before it.
    /// </summary>
    private bool parseDatFileRenriLix(String fileName, ref int pressureNP, ref int pressureNT, ref int temperatureNP, ref int temperatureNT)
    {
        //Opens a RenriLix .dat file and reads all of the data into the current datFileObject
        bool success = true;
        String input = "";
        String tempInput = "";
        char[] inputChar;
        int i;
        String serialNumber = "";
        DateTime calibrationDate = new DateTime(1899, 12, 30);

        List<String> headerLinesTemp = new List<String>();

        // The lists are replaced before reading, but the extremes are not reset here; they
        // continue from whatever values the object already holds.
        this.rawPressureArray = new List<Double>();
        this.rawTemperatureArray = new List<Double>();
        this.realPressureArray = new List<Double>();
        this.realTemperatureArray = new List<Double>();

        Double realP = 0;
        Double realT = 0;
        Double rawP = 0;
        Double rawT = 0;
        // All four counts start at 4 and change only for a field of the third header line that
        // carries the expected tag in its position and a parsable number.
        pressureNT = 4;
        pressureNP = 4;
        temperatureNT = 4;
        temperatureNP = 4;

        try
        {
            // Opened again from the start, so the line readDatFile used to choose the format is
            // read here as the first header line.
            using (StreamReader sr = File.OpenText(fileName))
            {
                if (sr != null)
                {
                    // Read in the header lines from the .dat file. They contain
                    // information on the calibration date, serial number, etc.
                    try
                    {
                        input = sr.ReadLine();
                        headerLinesTemp.Add(input);
                        // The serial number is the text before the first comma; the date text is
                        // everything after it, including any leading space. With no comma, IndexOf
                        // returns -1 and Substring throws, so the catch at the end of this block
                        // keeps the whole line as the serial number.
                        serialNumber = input.Substring(0, input.IndexOf(','));
                        input = input.Substring(input.IndexOf(',') + 1);
                        // Exact patterns are tried in a fixed order with the invariant culture,
                        // each failure falling to the next, and the first match wins. Two small
                        // numbers and a four-digit year separated by slashes fail the first
                        // pattern and are then read day-first by d/M/yyyy. If every attempt fails,
                        // calibrationDate keeps its default.
                        try
                        {
                            // 2013/09/09
                            calibrationDate = DateTime.ParseExact(input, standardShortDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            try
                            {
                                // 11 Jan 2012
                                calibrationDate = DateTime.ParseExact(input, "d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                try
                                {
                                    // 10/01/2012
                                    calibrationDate = DateTime.ParseExact(input, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    try
                                    {
                                        // 11-01-2012
                                        calibrationDate = DateTime.ParseExact(input, "d-M-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            // 2013-2-01
                                            calibrationDate = DateTime.ParseExact(input, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                // 2013/2/01
                                                calibrationDate = DateTime.ParseExact(input, "yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    // 13/2/01
                                                    calibrationDate = DateTime.ParseExact(input, "yy/M/d", System.Globalization.CultureInfo.InvariantCulture);
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        // Last resort: DateTime.Parse with the en-CA
                                                        // culture, which also accepts surrounding
                                                        // whitespace, so a date written after ", " with a
                                                        // space fails every exact pattern above and can
                                                        // still be read here.
                                                        calibrationDate = DateTime.Parse(input, englishCanadaCultureInfo);
                                                    }
                                                    catch
                                                    {
                                                        // Invalid date format, keep the default date
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Reached when the first line has no comma or is missing: the serial
                        // number becomes the whole line and the date the default. Reading
                        // continues with the next line.
                        serialNumber = input;
                        calibrationDate = new DateTime(1899, 12, 30);
                    }
                    // Second header line. Split drops empty fields, so doubled commas do not shift
                    // the captions; with fewer than four non-empty fields the captions are left
                    // unchanged, and a fifth or later field is ignored.
                    input = sr.ReadLine();
                    headerLinesTemp.Add(input);
                    String[] inputString;
                    inputString = input.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (inputString != null)
                    {
                        if (inputString.Length >= 4)
                        {
                            pressureLabel = inputString[0].Trim();
                            temperatureLabel = inputString[1].Trim();
                            rawPressureLabel = inputString[2].Trim();
                            rawTemperatureLabel = inputString[3].Trim();
                        }
                    }
                    // Third header line, holding the four coefficient counts; it is stored as a
                    // header line like the others.
                    input = sr.ReadLine();
                    headerLinesTemp.Add(input);
                    inputString = input.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (inputString != null)
                    {
                        if (inputString.Length >= 4)
                        {
                            // Counts are matched by position, not by name: field 0 must carry
                            // CFF_NT, field 1 CFF_NP, field 2 CFT_NT and field 3 CFT_NP. A field
                            // whose tag differs from the one expected at its position leaves that
                            // count at 4.
                            tempInput = inputString[0];
                            if (tempInput.Contains("CFF_NT"))
                            {
                                String[] tempString;
                                tempString = tempInput.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (tempString != null)
                                {
                                    if (tempString.Length >= 2)
                                    {
                                        Double temp = 0;
                                        // The text after the colon is parsed with the current
                                        // culture, then Convert.ToInt16 rounds it to the nearest
                                        // whole number, halves going to the even neighbour; a
                                        // value outside the Int16 range throws and ends the read
                                        // with false. Example: "CFF_NT:4" splits into "CFF_NT" and
                                        // "4" and sets pressureNT to 4.
                                        if (Double.TryParse(tempString[1], out temp))
                                        {
                                            pressureNT = Convert.ToInt16(temp);
                                        }
                                    }
                                }
                            }
                            tempInput = inputString[1];
                            if (tempInput.Contains("CFF_NP"))
                            {
                                String[] tempString;
                                tempString = tempInput.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (tempString != null)
                                {
                                    if (tempString.Length >= 2)
                                    {
                                        Double temp = 0;
                                        if (Double.TryParse(tempString[1], out temp))
                                        {
                                            pressureNP = Convert.ToInt16(temp);
                                        }
                                    }
                                }
                            }
                            tempInput = inputString[2];
                            if (tempInput.Contains("CFT_NT"))
                            {
                                String[] tempString;
                                tempString = tempInput.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (tempString != null)
                                {
                                    if (tempString.Length >= 2)
                                    {
                                        Double temp = 0;
                                        if (Double.TryParse(tempString[1], out temp))
                                        {
                                            temperatureNT = Convert.ToInt16(temp);
                                        }
                                    }
                                }
                            }
                            tempInput = inputString[3];
                            if (tempInput.Contains("CFT_NP"))
                            {
                                String[] tempString;
                                tempString = tempInput.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                                if (tempString != null)
                                {
                                    if (tempString.Length >= 2)
                                    {
                                        Double temp = 0;
                                        if (Double.TryParse(tempString[1], out temp))
                                        {
                                            temperatureNP = Convert.ToInt16(temp);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Fourth and last header line: unit captions, under the same four-field rule
                    // as the column captions. Everything after it is data.
                    input = sr.ReadLine();
                    headerLinesTemp.Add(input);
                    inputString = input.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (inputString != null)
                    {
                        if (inputString.Length >= 4)
                        {
                            pressureUnitsLabel = inputString[0].Trim();
                            temperatureUnitsLabel = inputString[1].Trim();
                            rawPressureUnitsLabel = inputString[2].Trim();
                            rawTemperatureUnitsLabel = inputString[3].Trim();
                        }
                    }
                    // Entered with input holding the units line, which is not null because the
                    // Split above would have thrown on null; the ReadLine at the top fetches each
                    // data line, and the loop ends when ReadLine returns null at end of file.
                    while (input != null)
                    {
                        // Once all the header lines are read, read in the raw and real.

                        input = sr.ReadLine();
                        if (input != null)
                        {
                            // Characters are gathered into tempInput until a separator ends the
                            // token. i counts the tokens handled on this line, starting at -1 so
                            // the first token becomes column 0.
                            inputChar = input.ToCharArray();
                            i = -1;
                            tempInput = "";
                            for (int k = 0; k < inputChar.Length; k++)
                            {
                                if (!(inputChar[k] == Convert.ToChar(9) ||  // TAB
                                      inputChar[k] == Convert.ToChar(44) || // comma ','
                                      inputChar[k] == Convert.ToChar(32) || // space ' '
                                      inputChar[k] == Convert.ToChar(10) || // linefeed '\n'
                                      inputChar[k] == Convert.ToChar(13)))  // carriage return '\r'
                                {
                                    tempInput = tempInput + inputChar[k];
                                }
                                else
                                {
                                    // A run of separators such as ", " produces no empty tokens,
                                    // because a token is handled only when tempInput holds
                                    // something.
                                    if (tempInput != "")
                                    {
                                        try
                                        {
                                            // Columns wrap every four tokens, so a line holding
                                            // eight numbers gives two rows: tokens 1 to 4 fill
                                            // realP, realT, rawP and rawT and the fourth adds a
                                            // row, then tokens 5 to 8 do the same.
                                            i = i + 1;
                                            if ((i >= 4))
                                            {
                                                i = 0;
                                            }
                                            switch (i)
                                            {
                                                case 0:
                                                    realP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealPressure)
                                                    {
                                                        this.minimumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealPressure)
                                                    {
                                                        this.maximumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                case 1:
                                                    realT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealTemperature)
                                                    {
                                                        this.minimumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealTemperature)
                                                    {
                                                        this.maximumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                case 2:
                                                    rawP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawPressure)
                                                    {
                                                        this.minimumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawPressure)
                                                    {
                                                        this.maximumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                case 3:
                                                    rawT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawTemperature)
                                                    {
                                                        this.minimumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawTemperature)
                                                    {
                                                        this.maximumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                            // A row is skipped only when both its raw pressure and
                                            // its raw temperature already appear somewhere in
                                            // their lists, not necessarily in the same row.
                                            // Example: with rows (raw P 100, raw T 200) and (150,
                                            // 250) stored, a new row with 100 and 250 is skipped,
                                            // while 100 with 300 is kept.
                                            if ((i >= 3))
                                            {
                                                // Make sure we don't read in data that was repeated from a previous cycle
                                                if (!rawPressureArray.Contains(rawP) ||
                                                    !rawTemperatureArray.Contains(rawT))
                                                {
                                                    this.realPressureArray.Add(realP);
                                                    this.realTemperatureArray.Add(realT);
                                                    this.rawPressureArray.Add(rawP);
                                                    this.rawTemperatureArray.Add(rawT);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // The try has already moved i past this column, so an
                                            // unreadable number still takes only its own column.
                                        }
                                        tempInput = "";
                                    }
                                }
                            }
                            // For some .dat files, the end of the file does not have a carriage
                            // return/line feed (technically a new line).  Whatever is left in 
                            // tempInput must be one more variable, or in the case of a 0d number, nothing.
                            if (tempInput != "")
                            {
                                // ReadLine strips the line ending, so a data line that ends
                                // without a separator leaves its last token here. For "1.00, 2.00,
                                // 300, 400" the loop above handles three tokens, leaving i at 2,
                                // and this block takes "400" as column 3, raw temperature, and
                                // adds the row.
                                try
                                {
                                    i = i + 1;
                                    if ((i >= 4))
                                    {
                                        i = 0;
                                    }
                                    switch (i)
                                    {
                                        case 0:
                                            realP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealPressure)
                                            {
                                                this.minimumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealPressure)
                                            {
                                                this.maximumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        case 1:
                                            realT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealTemperature)
                                            {
                                                this.minimumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealTemperature)
                                            {
                                                this.maximumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        case 2:
                                            rawP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawPressure)
                                            {
                                                this.minimumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawPressure)
                                            {
                                                this.maximumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        case 3:
                                            rawT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawTemperature)
                                            {
                                                this.minimumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawTemperature)
                                            {
                                                this.maximumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    if ((i >= 3))
                                    {
                                        // Make sure we don't read in data that was repeated from a previous cycle
                                        if (!rawPressureArray.Contains(rawP) ||
                                            !rawTemperatureArray.Contains(rawT))
                                        {
                                            this.realPressureArray.Add(realP);
                                            this.realTemperatureArray.Add(realT);
                                            this.rawPressureArray.Add(rawP);
                                            this.rawTemperatureArray.Add(rawT);
                                        }
                                    }
                                }
                                catch
                                {
                                    // i is reset at the start of the next line, so this increment
                                    // does not carry over.
                                    i = i + 1;
                                    if ((i >= 4))
                                    {
                                        i = 0;
                                    }
                                }
                                tempInput = "";
                            }
                        }//if (input != null)
                    }//while loop, reading file
                }//if (sr != null)
                // Serial number, date and header lines are committed only after the whole file has
                // been read; if an exception reaches the outer catch first, they keep their
                // earlier values while the lists already hold the rows added so far.
                this.serialNumber = serialNumber;
                this.calibrationDate = calibrationDate;
                this.setHeaderLines(headerLinesTemp);
            }//using (StreamReader sr = File.OpenText(fileName))
        }//try
        catch
        {
            success = false;
        }
        return success;
    }

    /// <summary>
    /// Reads the Quartzdyne layout: four header lines that are skipped, then data lines whose first
    /// token is not stored and whose next four tokens are real pressure, real temperature, raw
    /// pressure and raw temperature; a sixth or later token is ignored. The ref counts are not
    /// touched, and the extremes and repeat test work as in the RenriLix reader.
    /// </summary>
    private bool parseDatFileQuartzdyne(string fileName)
    {
        //Opens a Quartzdyne .scc file and reads it in to the datFileObject

        bool success = true;
        String input = "";
        String tempInput = "";
        char[] inputChar;
        int i;
        // Filled from the file name: the text after the last backslash, minus its last four
        // characters. For a\12345.scc, LastIndexOf gives 1 and the length is 11 - 1 - 5 = 5, so
        // the serial is "12345"; with no backslash LastIndexOf is -1, and the whole name less its
        // last four characters is used.
        String serialNumber = "";
        // Never changed in this method, so a Quartzdyne load stores the default date.
        DateTime calibrationDate = new DateTime(1899, 12, 30);
        List<String> headerLinesTemp = new List<String>();

        this.rawPressureArray = new List<Double>();
        this.rawTemperatureArray = new List<Double>();
        this.realPressureArray = new List<Double>();
        this.realTemperatureArray = new List<Double>();

        Double realP = 0;
        Double realT = 0;
        Double rawP = 0;
        Double rawT = 0;

        try
        {
            using (StreamReader sr = File.OpenText(fileName))
            {
                if (sr != null)
                {
                    // The serial number comes from the file name; the header lines
                    // of the .scc file are skipped.
                    serialNumber = fileName.Substring(fileName.LastIndexOf('\\') + 1, fileName.Length - fileName.LastIndexOf('\\') - 5);
                    // These four reads skip the header without keeping its text. If the file has
                    // fewer than four lines, the fourth read returns null and the loop below does
                    // not run.
                    input = sr.ReadLine();
                    input = sr.ReadLine();
                    input = sr.ReadLine();
                    input = sr.ReadLine();
                    while (input != null)
                    {
                        // Once all the header lines are read, read in the raw and real.

                        input = sr.ReadLine();
                        if (input != null)
                        {
                            inputChar = input.ToCharArray();
                            // i starts at -1 so the first token becomes column 0, which the switch
                            // ignores; columns 1 to 4 carry the data.
                            i = -1;
                            tempInput = "";
                            for (int k = 0; k < inputChar.Length; k++)
                            {
                                if (!(inputChar[k] == Convert.ToChar(9) ||  // TAB
                                      inputChar[k] == Convert.ToChar(44) || // comma ','
                                      inputChar[k] == Convert.ToChar(32) || // space ' '
                                      inputChar[k] == Convert.ToChar(10) || // linefeed '\n'
                                      inputChar[k] == Convert.ToChar(13)))  // carriage return '\r'
                                {
                                    tempInput = tempInput + inputChar[k];
                                }
                                else
                                {
                                    if (tempInput != "")
                                    {
                                        try
                                        {
                                            i = i + 1;
                                            // A sixth or later token lands here. continue skips
                                            // the reset of tempInput below, so later characters
                                            // pile onto this token; the block after the loop sees
                                            // i of 4 or more, treats the leftover as a column
                                            // beyond the data and ignores it.
                                            if ((i >= 5))
                                            {
                                                continue;  // Columns past the fifth are ignored
                                            }
                                            switch (i)
                                            {
                                                case 1:
                                                    realP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealPressure)
                                                    {
                                                        this.minimumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealPressure)
                                                    {
                                                        this.maximumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                case 2:
                                                    realT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealTemperature)
                                                    {
                                                        this.minimumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealTemperature)
                                                    {
                                                        this.maximumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                case 3:
                                                    rawP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawPressure)
                                                    {
                                                        this.minimumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawPressure)
                                                    {
                                                        this.maximumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                case 4:
                                                    rawT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawTemperature)
                                                    {
                                                        this.minimumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawTemperature)
                                                    {
                                                        this.maximumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                            // Uses the same column-wise repeat test as the
                                            // RenriLix reader.
                                            if ((i >= 4))
                                            {
                                                // Make sure we don't read in data that was repeated from a previous cycle
                                                if (!rawPressureArray.Contains(rawP) ||
                                                    !rawTemperatureArray.Contains(rawT))
                                                {
                                                    // Reached inside the loop only when a separator
                                                    // follows the raw temperature token, such as a
                                                    // trailing comma or a sixth column; otherwise the
                                                    // block after the loop adds the row.
                                                    this.realPressureArray.Add(realP);
                                                    this.realTemperatureArray.Add(realT);
                                                    this.rawPressureArray.Add(rawP);
                                                    this.rawTemperatureArray.Add(rawT);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            i = i + 1;
                                            if ((i >= 4))
                                            {
                                                continue;
                                            }
                                        }
                                        tempInput = "";
                                    }
                                }
                            }
                            // For some .scc files, the end of the file does not have a carriage
                            // return/line feed (technically a new line).  Whatever is left in 
                            // tempInput must be one more variable, or in the case of a 0d number, nothing.
                            if (tempInput != "")
                            {
                                // The switch here uses cases 0 to 3 for the same four data columns
                                // as cases 1 to 4 above, because i was not advanced for this
                                // token. For "7, 1.00, 2.00, 300, 400" the loop stops with i at 3
                                // after reading 300, and "400" is taken as case 3, raw
                                // temperature, which adds the row.
                                try
                                {
                                    // The loop counted the line number as column 0, so i is already this value's case.
                                    if ((i >= 4))
                                    {
                                        // i of 4 or more means the loop already read all five
                                        // columns, so this token is a sixth column; -1 sends it to
                                        // the default case and no row is added.
                                        i = -1;
                                    }
                                    switch (i)
                                    {
                                        case 0:
                                            realP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealPressure)
                                            {
                                                this.minimumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealPressure)
                                            {
                                                this.maximumRealPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        case 1:
                                            realT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRealTemperature)
                                            {
                                                this.minimumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRealTemperature)
                                            {
                                                this.maximumRealTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        case 2:
                                            rawP = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawPressure)
                                            {
                                                this.minimumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawPressure)
                                            {
                                                this.maximumRawPressure = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        case 3:
                                            rawT = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) < minimumRawTemperature)
                                            {
                                                this.minimumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            if (Convert.ToDouble(tempInput, englishCanadaCultureInfo) > maximumRawTemperature)
                                            {
                                                this.maximumRawTemperature = Convert.ToDouble(tempInput, englishCanadaCultureInfo);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    if ((i >= 3))
                                    {
                                        // Make sure we don't read in data that was repeated from a previous cycle
                                        if (!rawPressureArray.Contains(rawP) ||
                                            !rawTemperatureArray.Contains(rawT))
                                        {
                                            this.realPressureArray.Add(realP);
                                            this.realTemperatureArray.Add(realT);
                                            this.rawPressureArray.Add(rawP);
                                            this.rawTemperatureArray.Add(rawT);
                                        }
                                    }
                                }
                                catch
                                {
                                    i = i + 1;
                                    if ((i >= 4))
                                    {
                                        i = 0;
                                    }
                                }
                                tempInput = "";
                            }
                        }//if (input != null)
                    }//while loop, reading file
                }//if (sr != null)
                // calibrationDate still holds the default and headerLinesTemp is empty, so after a
                // Quartzdyne load headerLines is an empty list.
                this.serialNumber = serialNumber;
                this.calibrationDate = calibrationDate;
                this.setHeaderLines(headerLinesTemp);
            }//using (StreamReader sr = File.OpenText(fileName))
        }//try
        catch
        {
            success = false;
        }
        return success;
    }

    /// <summary>
    /// Writes the stored header lines as held, then one line per row; the captions, serial number
    /// and date are not written separately, so changes to them since loading do not appear. An
    /// object loaded from a Quartzdyne file has no header lines, so its output starts with data,
    /// and readDatFile would read its first four rows as RenriLix header lines.
    /// </summary>
    public void saveDatFile(String fileName)
    {
        //Opens a .dat text file and writes the datFileObject out to that file.
        
        using (StreamWriter sw = new StreamWriter(fileName))
        {
            if (sw != null)
            {
                // Echo the header lines out to the file, then the data.
                if (headerLines != null)
                {
                    for (int i = 0; i < headerLines.Count; i++)
                    {
                        sw.WriteLine(headerLines[i]);
                    }
                }

                // Rows are written as real pressure, real temperature, raw pressure, raw
                // temperature with the en-CA culture: real values with two decimals and raw values
                // rounded to whole numbers, so 1234.567 becomes 1234.57 and 8388.6 becomes 8389.
                // The row count comes from rawPressureArray, so the other lists must be at least
                // as long.
                for (int i = 0; i < rawPressureArray.Count; i++)
                {
                    sw.WriteLine(String.Format(englishCanadaCultureInfo, "{0:F2}", realPressureArray[i]) + ", " +
                                 String.Format(englishCanadaCultureInfo, "{0:F2}", realTemperatureArray[i]) + ", " +
                                 String.Format(englishCanadaCultureInfo, "{0:F0}", rawPressureArray[i]) + ", " +
                                 String.Format(englishCanadaCultureInfo, "{0:F0}", rawTemperatureArray[i]));
                }

            }//if (sw != null)
        }//using(StreamWriter)
    }//saveDatFile()

    /// <summary>
    /// Writes a four-line RenriLix header rebuilt from the current fields and the given counts,
    /// then the rows in the same format as the overload above; the stored headerLines are not used.
    /// The counts arrive NT before NP, unlike the file constructor.
    /// </summary>
    public void saveDatFile(String fileName, String dateFormat, int CFF_NT, int CFF_NP, int CFT_NT, int CFT_NP)
    {
        using (StreamWriter sw = new StreamWriter(fileName))
        {
            if (sw != null)
            {
                // No space follows the comma, so the date text starts right at the date; with
                // dateFormat "yyyy/MM/dd", parseDatFileRenriLix later matches it with its first
                // exact pattern.
                sw.WriteLine(this.serialNumber + "," + this.calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));
                sw.WriteLine(pressureLabel + ", " +
                             temperatureLabel + ", " +
                             rawPressureLabel + ", " +
                             rawTemperatureLabel);
                // Field order matches the positions parseDatFileRenriLix checks: CFF_NT, CFF_NP,
                // CFT_NT, CFT_NP. The ", " separators leave a leading space on fields 1 to 3,
                // which the reader tolerates because it tests the tag with Contains and parses
                // only the text after the colon.
                sw.WriteLine("CFF_NT:" + Convert.ToString(CFF_NT) +
                             ", CFF_NP:" + Convert.ToString(CFF_NP) +
                             ", CFT_NT:" + Convert.ToString(CFT_NT) +
                             ", CFT_NP:" + Convert.ToString(CFT_NP));
                sw.WriteLine(pressureUnitsLabel + ", " +
                             temperatureUnitsLabel + ", " +
                             rawPressureUnitsLabel + ", " +
                             rawTemperatureUnitsLabel);


                // Same row format and length rule as the first overload.
                for (int i = 0; i < rawPressureArray.Count; i++)
                {
                    sw.WriteLine(String.Format(englishCanadaCultureInfo, "{0:F2}", realPressureArray[i]) + ", " +
                                 String.Format(englishCanadaCultureInfo, "{0:F2}", realTemperatureArray[i]) + ", " +
                                 String.Format(englishCanadaCultureInfo, "{0:F0}", rawPressureArray[i]) + ", " +
                                 String.Format(englishCanadaCultureInfo, "{0:F0}", rawTemperatureArray[i]));
                }
            }
        }
    }

    // Sorting algorithms

    private void quickSortTemperature(int left, int right)
    {

        //Sorts by column (double) values temperature
        Double tempRealP;
        Double tempRealT;
        Double tempRawP;
        Double tempRawT;
        int i = left;
        int j = right;
        // Quicksort of the inclusive range left..right keyed on realTemperatureArray. The Count
        // guard matters for an empty set: quickSortDatFile then passes right = -1, mid becomes (0
        // + -1) / 2 = 0 by integer truncation, and reading index 0 would throw.
        if (realTemperatureArray.Count > 0)
        {
            // Arbitrary choice of pivot, but middle of the list is the most efficient
            int mid = (left + right) / 2;
            double pivot = Convert.ToDouble(realTemperatureArray[mid]);

            // Partition: i moves right past values below the pivot, j moves left past values above
            // it, and each out-of-place pair is swapped. Rows with equal temperatures are not
            // guaranteed to keep their relative order.
            while (i <= j)
            {
                while (Convert.ToDouble(realTemperatureArray[i]) < pivot) i++;
                while (Convert.ToDouble(realTemperatureArray[j]) > pivot) j--;
                // All four lists swap positions i and j together, so each row's values stay at one
                // index.
                if (i <= j)
                {
                    tempRealP = Convert.ToDouble(realPressureArray[i]);
                    realPressureArray[i] = Convert.ToDouble(realPressureArray[j]);
                    realPressureArray[j] = tempRealP;
                    tempRealT = Convert.ToDouble(realTemperatureArray[i]);
                    realTemperatureArray[i] = Convert.ToDouble(realTemperatureArray[j]);
                    realTemperatureArray[j] = tempRealT;
                    tempRawP = Convert.ToDouble(rawPressureArray[i]);
                    rawPressureArray[i] = Convert.ToDouble(rawPressureArray[j]);
                    rawPressureArray[j] = tempRawP;
                    tempRawT = Convert.ToDouble(rawTemperatureArray[i]);
                    rawTemperatureArray[i] = Convert.ToDouble(rawTemperatureArray[j]);
                    rawTemperatureArray[j] = tempRawT;
                    i++;
                    j--;
                }
            }

            // Recursion
            if (left < j) quickSortTemperature(left, j);
            // After partitioning, left..j and i..right hold the two sides; each is sorted further
            // only if it spans more than one element.
            if (i < right) quickSortTemperature(i, right);
        }
    }//quickSortTemperature(int left, int right)

    /// <summary>
    /// Same quicksort as quickSortTemperature but keyed on realPressureArray, again moving all four
    /// lists together; quickSortDatFile calls it on one temperature group at a time.
    /// </summary>
    private void quickSortPressure(int left, int right)
    {
        //Sorts by column (double) values pressure
        Double tempRealP;
        Double tempRealT;
        Double tempRawP;
        Double tempRawT;
        int i = left;
        int j = right;
        if (realPressureArray.Count > 0)
        {
            // Arbitrary choice of pivot, but middle of the list is the most efficient
            int mid = (left + right) / 2;
            double pivot = Convert.ToDouble(realPressureArray[mid]);

            while (i <= j)
            {
                while (Convert.ToDouble(realPressureArray[i]) < pivot) i++;
                while (Convert.ToDouble(realPressureArray[j]) > pivot) j--;
                if (i <= j)
                {
                    tempRealP = Convert.ToDouble(realPressureArray[i]);
                    realPressureArray[i] = Convert.ToDouble(realPressureArray[j]);
                    realPressureArray[j] = tempRealP;
                    tempRealT = Convert.ToDouble(realTemperatureArray[i]);
                    realTemperatureArray[i] = Convert.ToDouble(realTemperatureArray[j]);
                    realTemperatureArray[j] = tempRealT;
                    tempRawP = Convert.ToDouble(rawPressureArray[i]);
                    rawPressureArray[i] = Convert.ToDouble(rawPressureArray[j]);
                    rawPressureArray[j] = tempRawP;
                    tempRawT = Convert.ToDouble(rawTemperatureArray[i]);
                    rawTemperatureArray[i] = Convert.ToDouble(rawTemperatureArray[j]);
                    rawTemperatureArray[j] = tempRawT;
                    i++;
                    j--;
                }
            }

            //Recursion
            if (left < j) quickSortPressure(left, j);
            if (i < right) quickSortPressure(i, right);
        }
    }//quickSortPressure(left, right);

    /// <summary>
    /// Sorts rows by real temperature, then splits them into groups and sorts each group by real
    /// pressure. A group starts at index i and ends before the first row whose temperature differs
    /// from row i's by temperatureStepChange or more; the last group runs to the end of the list.
    /// </summary>
    public void quickSortDatFile(double temperatureStepChange)
    {
        //Sorts first by temperature as primary value, secondard: pressure
        int i = 0;
        int j = 0;
        double temperature = 0;
        // For an empty set this passes right = -1, which the Count guard in quickSortTemperature
        // absorbs.
        quickSortTemperature(0, realTemperatureArray.Count - 1);

        j = i;
        // The loop stops once i reaches the last index, so a final one-row group is left as it is;
        // with zero or one row the loop does not run.
        while (i < realTemperatureArray.Count - 1)
        {

            temperature = Convert.ToDouble(realTemperatureArray[i]);
            if (j <= (realTemperatureArray.Count - 1))
            {
                // The distance is measured from the group's first temperature, not from the
                // previous row. Example with step 5 and sorted temperatures 10, 13, 16, 25: 13
                // stays in the group, 16 differs from 10 by 6 and closes it, so rows 0 and 1 are
                // sorted by pressure and the next group starts at 16.
                if (Math.Abs(temperature - Convert.ToDouble(realTemperatureArray[j])) >= temperatureStepChange)
                {
                    // j steps back to the last row of the group, that range is sorted by pressure,
                    // and i moves to the row that closed it; the increment below then makes j
                    // equal to i.
                    j = j - 1;
                    quickSortPressure(i, j);
                    i = j + 1;
                }
            }
            else
            {
                // j has run past the last index, so every row from i to the end is one group: j
                // goes back to the last index, the group is sorted, and i moves past the end,
                // which ends the loop.
                j = j - 1;
                quickSortPressure(i, j);
                i = j + 1;
            }
            // Next candidate row for the current group; after a group closes this makes j equal to
            // i.
            j = j + 1;
        }//while( i <= realTemperatureArray.Count-1))
    }//quickSortDatFile(double temperatureStepChange)
}//class datFileObject
