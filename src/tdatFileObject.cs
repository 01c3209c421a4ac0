/*
 * Loads, holds, sorts, copies and saves a calibration table that pairs real temperatures with raw
 * count readings. The reader parses the first four lines as a header (serial number and date,
 * column labels, an uninterpreted line, unit labels) and the rest as numbers that alternate
 * between a real value and a raw value. It drops pairs whose raw value has already been stored and
 * tracks minimum and maximum values as it goes. It then keeps the header text and sorts the pairs
 * by real temperature. Saving writes the stored header lines back verbatim, followed by one
 * formatted row per pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
namespace Talrafen;
using System.Drawing;  // for being able to declare variables as Color
using System.Drawing.Imaging; // for the RotateFlip and Clone functions of bitmaps
using System.Collections; // for using Arrays
using System.Diagnostics; // for using the Stopwatch function

/// <summary>
/// The two temperature lists are parallel: index k of each holds one calibration pair, and every
/// method that adds, swaps or writes entries relies on both lists having the same length.
/// </summary>
public class tdatFileObject
{
    /// <summary>
    /// Tried first when parsing the calibration date; the reader then falls back to other exact
    /// patterns and finally to a culture-based parse.
    /// </summary>
    private const string standardShortDateFormat = "yyyy/MM/dd";

    // the T-DAT file
    public List<string> headerLines;
    /// <summary>
    /// Keeps the default set in initialize when the first header line has no comma or its date text
    /// matches none of the tried patterns.
    /// </summary>
    public DateTime calibrationDate;
    public string serialNumber;

    /// <summary>
    /// Raw and real values stay index-aligned; the sort swaps entries in both lists together to
    /// keep each pair intact.
    /// </summary>
    public List<double> rawTemperatureArray;
    public List<double> realTemperatureArray;

    /// <summary>
    /// Defaults from initialize are replaced only when the matching header line splits into enough
    /// comma-separated entries.
    /// </summary>
    public string temperatureLabel;
    public string rawTemperatureLabel;
    public string temperatureUnitsLabel;
    public string rawTemperatureUnitsLabel;

    /// <summary>
    /// These start at the infinities so the first parsed value replaces them; they keep those
    /// infinities if no numbers are read, and the list-based constructor never updates them.
    /// </summary>
    public double minimumRawTemperature;
    public double maximumRawTemperature;

    public double minimumRealTemperature;
    public double maximumRealTemperature;

    /// <summary>
    /// Used for every number parse and format and for the last-resort date parse, so file content
    /// does not depend on the user's regional settings.
    /// </summary>
    private CultureInfo englishCanadaCultureInfo = new CultureInfo("en-CA");

    // constructors
    public tdatFileObject()
    {
        initialize();
    }
    
    /// <summary>
    /// success reports whether parsing finished without a caught exception; a missing file still
    /// throws, because the reader is opened before any try block.
    /// </summary>
    public tdatFileObject(string fileName, ref bool success)
    {
        initialize();
        success = readTDatFile(fileName);
    }
    /// <summary>
    /// Loops over rawTArray's count and indexes realTArray with the same k, so realTArray needs at
    /// least as many items. The pairs are neither sorted nor de-duplicated, and the min/max fields
    /// are left unset.
    /// </summary>
    public tdatFileObject(string serialNumber, DateTime calibrationDate, List<double> realTArray, List<double> rawTArray) 
    {
        initialize();
        this.headerLines = new List<string>();
        this.serialNumber = serialNumber;
        this.calibrationDate = calibrationDate;
        for (int k = 0; k < rawTArray.Count; k++)
        {
            this.rawTemperatureArray.Add(rawTArray[k]);
            this.realTemperatureArray.Add(realTArray[k]);
        }
    }
    /// <summary>
    /// Resets every field to its default, so a constructor must call it before filling the lists or
    /// header.
    /// </summary>
    public void initialize()
    {
        this.headerLines = new List<string>();
        this.calibrationDate = new DateTime(1899, 12, 30);
        this.serialNumber = "";

        this.temperatureLabel = "Temperature";
        this.rawTemperatureLabel = "Raw Temp";
        this.temperatureUnitsLabel = "degC";
        this.rawTemperatureUnitsLabel = "counts";  

        this.realTemperatureArray = new List<double>();
        this.rawTemperatureArray = new List<double>();

        minimumRawTemperature = double.PositiveInfinity;
        minimumRealTemperature = double.PositiveInfinity;

        maximumRawTemperature = double.NegativeInfinity;
        maximumRealTemperature = double.NegativeInfinity;
    }
    /// <summary>
    /// MemberwiseClone copies the strings and numbers; the three lists are then rebuilt so edits to
    /// the copy do not reach this object. The date is rebuilt from year, month and day only, so any
    /// time-of-day is dropped.
    /// </summary>
    public tdatFileObject deepCopy()
    {
        tdatFileObject other = (tdatFileObject)this.MemberwiseClone();
        other.calibrationDate = new DateTime(calibrationDate.Year, calibrationDate.Month, calibrationDate.Day);
        other.headerLines = new List<string>();
        for (int k = 0; k < headerLines.Count; k++)
        {
            other.headerLines.Add(headerLines[k]);
        }
        other.rawTemperatureArray = new List<double>();
        other.realTemperatureArray = new List<double>();
        for (int k = 0; k < rawTemperatureArray.Count; k++)
        {
            other.rawTemperatureArray.Add(rawTemperatureArray[k]);
        }
        for (int k = 0; k < realTemperatureArray.Count; k++)
        {
            other.realTemperatureArray.Add(realTemperatureArray[k]);
        }
        return other;
    }

    /// <summary>
    /// Returns false only when an exception escapes the inner handlers, such as a null line from a
    /// file shorter than four lines; bad number tokens and bad dates are absorbed without failing
    /// the read.
    /// </summary>
    private bool readTDatFile(string fileName)
    {
        // A nonexistent or locked file throws here, outside the try, so the exception reaches the
        // caller.
        StreamReader objReader = File.OpenText(fileName);
        string line = "";
        string word = "";
        char[] arrText;
        int j;
        List<string> headerLinesList = new List<string>();
        double realTemp = 0;
        double rawTemp = 0;
        string[] linesArr;

        // Starts true and is cleared only by the outer catch.
        bool somethingWasReadIn = true;

        try
        {
            if (objReader != null)
            {
                // first line of the file has the Serial Number and Calibration Date
                try
                {
                    line = objReader.ReadLine();
                    headerLinesList.Add(line);

                    // Everything before the first comma is the serial number; with no comma
                    // IndexOf returns -1, Substring throws, and the catch below stores the whole
                    // line as the serial number.
                    this.serialNumber = line.Substring(0, line.IndexOf(","));
                    line = line.Substring(line.IndexOf(",") + 1);

                    // Each failed exact pattern hands off to the next. ParseExact rejects
                    // surrounding spaces by default, so text with a space after the comma reaches
                    // the final culture-based Parse.
                    try
                    {
                        this.calibrationDate = DateTime.ParseExact(line, standardShortDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        try
                        {
                            this.calibrationDate = DateTime.ParseExact(line, "d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            try
                            {
                                this.calibrationDate = DateTime.ParseExact(line, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                try
                                {
                                    this.calibrationDate = DateTime.ParseExact(line, "d-M-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    try
                                    {
                                        this.calibrationDate = DateTime.ParseExact(line, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            this.calibrationDate = DateTime.ParseExact(line, "yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                this.calibrationDate = DateTime.ParseExact(line, "yy/M/d", System.Globalization.CultureInfo.InvariantCulture);
                                            }
                                            catch
                                            {
                                                try
                                                {
                                                    // If this last attempt also fails, the empty catch
                                                    // leaves calibrationDate at its prior value.
                                                    this.calibrationDate = DateTime.Parse(line, englishCanadaCultureInfo);
                                                }
                                                catch { }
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
                    // An empty file reaches this with a null line, so the serial number becomes
                    // null; the following Split on the next null line then fails the whole read.
                    this.serialNumber = line;
                    this.calibrationDate = new DateTime(1899, 12, 30);
                }

                line = objReader.ReadLine();
                headerLinesList.Add(line);

                char[] space = new char[1];
                space[0] = ',';
                // RemoveEmptyEntries drops blank fields, so "Temp,,Raw" still yields two labels.
                linesArr = line.Split(space, StringSplitOptions.RemoveEmptyEntries);
                if (linesArr != null)
                {
                    if (linesArr.Length >= 2)
                    {
                        this.temperatureLabel = linesArr[0].Trim();
                        this.rawTemperatureLabel = linesArr[1].Trim();
                    }
                }

                // The third line is kept only for the saved header and never interpreted.
                line = objReader.ReadLine();
                headerLinesList.Add(line);

                line = objReader.ReadLine();
                headerLinesList.Add(line);

                space = new char[1];
                space[0] = ',';
                linesArr = line.Split(space, StringSplitOptions.RemoveEmptyEntries);
                if (linesArr != null)
                {
                    // Unit labels are taken only when the line has at least four entries, though
                    // just the first two are used.
                    if (linesArr.Length >= 4)
                    {
                        this.temperatureUnitsLabel = linesArr[0].Trim();
                        this.rawTemperatureUnitsLabel = linesArr[1].Trim();
                    }
                }

                // The remaining text is tokenized by hand: tab, comma, space, CR and LF all end a
                // token, so values may be separated by any mix of them.
                line = objReader.ReadToEnd();
                arrText = line.ToCharArray();
                // j counts tokens modulo 2 starting at -1, so the first number read lands in
                // column 0 (real) and the second in column 1 (raw).
                j = -1; word = "";
                for (int i = 0; i < arrText.Length; i++)
                {
                    if (arrText[i] != Convert.ToChar(9) && arrText[i] != ',' && arrText[i] != ' ' && arrText[i] != '\n' && arrText[i] != '\r')
                    {
                        word = word + arrText[i];
                    }
                    else
                    {
                        if (word != "")
                        {                            
                            try
                            {
                                // Example: "20.5, 1234" gives 20.5 at j=0 as realTemp and 1234 at
                                // j=1 as rawTemp, and the pair is added at j=1.
                                j = j + 1;
                                if (j >= 2) { j = 0; }
                                switch (j)
                                {
                                    case 0:
                                        realTemp = Convert.ToDouble(word, englishCanadaCultureInfo);
                                        if (Convert.ToDouble(word, englishCanadaCultureInfo) < minimumRealTemperature)
                                            minimumRealTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                        if (Convert.ToDouble(word, englishCanadaCultureInfo) > maximumRealTemperature)
                                            maximumRealTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                        break;
                                    case 1:
                                        rawTemp = Convert.ToDouble(word, englishCanadaCultureInfo);
                                        if (Convert.ToDouble(word, englishCanadaCultureInfo) < minimumRawTemperature)
                                            minimumRawTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                        if (Convert.ToDouble(word, englishCanadaCultureInfo) > maximumRawTemperature)
                                            maximumRawTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                        break;
                                }
                                // Catches when a new digit is read in
                                if (j >= 1)
                                {
                                    // A pair is stored only when its raw value is not already
                                    // present, compared by exact double equality. The min/max
                                    // fields have already been updated from the values before this
                                    // check.
                                    if (!this.rawTemperatureArray.Contains(rawTemp))
                                    {
                                        this.realTemperatureArray.Add(realTemp);
                                        this.rawTemperatureArray.Add(rawTemp);
                                    }
                                }
                            }
                            catch
                            {
                                // Here j was already advanced before the parse threw, and it
                                // advances again, a net two steps, so the column parity is
                                // unchanged. For example, from j=-1 a bad token ends with j=1 and
                                // the next token still becomes a real value.
                                j = j + 1;
                                if (j >= 2) { j = 0; }
                            }
                            word = "";
                        }
                    }
                }
                // catches the last digit of the file
                if (word != "")
                {                    
                    // A last token with no trailing delimiter is still in word after the loop and
                    // is handled the same way as tokens inside it.
                    try
                    {
                        j = j + 1;
                        if (j >= 2) { j = 0; }
                        switch (j)
                        {
                            case 0:
                                realTemp = Convert.ToDouble(word, englishCanadaCultureInfo);
                                if (Convert.ToDouble(word, englishCanadaCultureInfo) < minimumRealTemperature)
                                    minimumRealTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                if (Convert.ToDouble(word, englishCanadaCultureInfo) > maximumRealTemperature)
                                    maximumRealTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                break;
                            case 1:
                                rawTemp = Convert.ToDouble(word, englishCanadaCultureInfo);
                                if (Convert.ToDouble(word, englishCanadaCultureInfo) < minimumRawTemperature)
                                    minimumRawTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                if (Convert.ToDouble(word, englishCanadaCultureInfo) > maximumRawTemperature)
                                    maximumRawTemperature = Convert.ToDouble(word, englishCanadaCultureInfo);
                                break;
                        }                        
                        // Catches when a new digit is read in
                        if (j >= 1)
                        {
                            if (!this.rawTemperatureArray.Contains(rawTemp))
                            {
                                this.realTemperatureArray.Add(realTemp);
                                this.rawTemperatureArray.Add(rawTemp);
                            }
                        }
                    }
                    catch
                    {
                        j = j + 1;
                        if (j >= 2) { j = 0; }
                    }
                    word = "";
                }
                // Only the four lines read above are kept as the header, and saveTDatFile writes
                // them back unchanged.
                this.setHeaderLines(headerLinesList);
                // Sorting happens after de-duplication, so the stored pairs end up in ascending
                // order of real temperature.
                this.quickSortTDatFile();
            }
        }
        catch
        {
            somethingWasReadIn = false;
        }
        // Reached after both success and a caught failure, since every exception inside the try is
        // caught.
        objReader.Close();
        return somethingWasReadIn;
    }

    /// <summary>
    /// The serial number and date fields are not written directly; the file's first lines come only
    /// from headerLines. Loop bounds follow the raw list, so the real list must be at least as
    /// long.
    /// </summary>
    public void saveTDatFile(string fileName, string dateFormat)
    {
        StreamWriter objWriter = new StreamWriter(fileName);
        if (objWriter != null)
        {
            if (this.headerLines != null)
            {
                for (int k = 0; k < this.headerLines.Count; k++)
                {
                    objWriter.WriteLine(this.headerLines[k]);
                }
            }

            for (int k = 0; k < this.rawTemperatureArray.Count; k++)
            {
                // Real values are rounded to two decimals and raw values to whole numbers: 20.456
                // with raw 1234.6 is written as "20.46, 1235", so a save and reload can change the
                // values.
                objWriter.WriteLine(String.Format(englishCanadaCultureInfo, "{0:F2}", this.realTemperatureArray[k]) + ", " +
                    String.Format(englishCanadaCultureInfo, "{0:F0}", this.rawTemperatureArray[k]));
            }
        }
        objWriter.Close();
    }

    // Sorting the T-DAT file based on real Temperature
    private void quickSortTemperature(int left, int right)
    {
        // Hoare-style partition on the real list; equal real values may change order, so the sort
        // is not stable.
        int i = left, j = right;

        if (this.realTemperatureArray.Count > 0)
        {
            double temp;
            // Middle pivot. Example: real [3,1,2] with raw [30,10,20] sorts to [1,2,3] with raw
            // [10,20,30], each raw value moving with its real value.
            int pivot = (left + right) / 2;
            double pivotValue = this.realTemperatureArray[pivot];
            while (i <= j)
            {
                while (this.realTemperatureArray[i] < pivotValue) i++;                    
                while (this.realTemperatureArray[j] > pivotValue) j--;
                if (i <= j)
                {                    
                    // Swapping the raw list at the same indices keeps each raw value paired with
                    // its real temperature.
                    temp = this.realTemperatureArray[i];
                    this.realTemperatureArray[i] = this.realTemperatureArray[j];
                    this.realTemperatureArray[j] = temp;
                    temp = this.rawTemperatureArray[i];
                    this.rawTemperatureArray[i] = this.rawTemperatureArray[j];
                    this.rawTemperatureArray[j] = temp;                    
                    i++; j--;
                }
            }
            // Recurse only into sides that still hold more than one element, so the single-element
            // case (0,0) returns after one self-swap.
            if (left < j) quickSortTemperature(left, j);
            if (i < right) quickSortTemperature(i, right);
        }
    }    

    public void quickSortTDatFile()
    {
        // An empty list gives the call (0,-1); the Count check in the sort stops it before any
        // indexing.
        this.quickSortTemperature(0, this.realTemperatureArray.Count - 1);
    }

    public void setHeaderLines(List<string> headerLines)
    {
        // Stores a copy, so later changes to the caller's list do not affect this object; a null
        // argument throws at Count.
        this.headerLines = new List<string>();
        for (int k = 0; k < headerLines.Count; k++)
        {
            this.headerLines.Add(headerLines[k]);
        }
    }
    public List<string> getHeaderLines()
    {
        // Returns a new list, so a caller cannot change the stored header through the result; it
        // is empty when no header is held.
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
}
