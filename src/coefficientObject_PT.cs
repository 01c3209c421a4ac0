using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
namespace Talrafen;

/// <summary>
/// One pressure (.cff) or temperature (.cft) polynomial: NP/PP/MP/FP0 for the pressure axis,
/// NT/PT/MT/FT0 for the temperature axis and (NP+1)*(NT+1) coefficients. The file layout is the
/// one genericSAU.saveCoefficientsToFile_PT writes.
/// </summary>
public class coefficientObject_PT {

    /// <summary>
    /// The numbers use this fixed culture, so files read and write the same way on any machine.
    /// </summary>
    private CultureInfo englishCanadaCultureInfo;

    /// <summary>
    /// Dates are tried in this order. The first one is the layout of standardShortDateFormat.
    /// </summary>
    private static readonly string[] dateFormats = { "yyyy/M/d", "yyyy-M-d", "d MMM yyyy", "d/M/yyyy", "d-M-yyyy", "yy/M/d" };

    private const string calibrationsUpdatedLabel = "Calibrations Updated:";

    //Object properties

    public string CT, CU;
    public Int32 NT, PT;
    public double MT;
    public UInt32 FT0;

    public Int32 NP, PP;
    public double MP;
    public UInt32 FP0;

    public double[] coefficients;

    public double span, zero;

    public DateTime calibrationDate;
    public DateTime dateUpdated;

    public string serialNumber;

    public double TMIN;
    public double TMAX;
    public double PMIN;
    public double PMAX;

    public string prefix;


    //Constructors
    public coefficientObject_PT()
    {
        englishCanadaCultureInfo = new CultureInfo("en-CA");
    }

    //Initialize coefficient Object
    public void initializeCoefficientObj()
    {
        this.CT = "";
        this.CU = "";
        this.NT = 0;
        this.PT = 0;
        this.MT = 0.0;
        this.FT0 = 0;
        this.NP = 0;
        this.PP = 0;
        this.MP = 0.0;
        this.FP0 = 0;
        this.span = 0.0;
        this.zero = 0.0;
        // 1899-12-30 is also the value the parser falls back to when no date can be read.
        this.calibrationDate = new DateTime(1899, 12, 30);
        this.dateUpdated = new DateTime(1899, 12, 30);
        this.serialNumber = "";
        this.coefficients = null;
        this.prefix = "";
        this.TMAX = 0.0;
        this.PMAX = 0.0;
        this.TMIN = 0.0;
        this.PMIN = 0.0;
    }

    //Function to do a deep copy of a coefficitent object.
    public coefficientObject_PT deepCopy()
    {
        coefficientObject_PT result = (coefficientObject_PT)this.MemberwiseClone();
        if (this.coefficients != null)
        {
            result.coefficients = (double[])this.coefficients.Clone();
        }
        // Only year, month and day are kept, as in coefficientObject_V.
        result.calibrationDate = new DateTime(this.calibrationDate.Year, this.calibrationDate.Month, this.calibrationDate.Day);
        return result;
    }

    //FUNCTIONALITY

    /// <summary>
    /// A file that cannot be opened throws; the callers in polyCal catch it.
    /// </summary>
    public void parseCoefficientFile(string fileName, ref bool ok)
    {
        ok = false;
        using (StreamReader sr = File.OpenText(fileName))
        {
            parseCoefficientFile(sr, ref ok);
        }
    }

    /// <summary>
    /// Reads the record written by genericSAU.saveCoefficientsToFile_PT or writeCoefficientFile:
    /// prefix and serial with the calibration date, CT, CU, NT, PT, MT, FT0, NP, PP, MP, FP0,
    /// (NP+1)*(NT+1) coefficients, span, zero, then the optional TMIN/TMAX/PMIN/PMAX lines, the
    /// calibration date, prefix and serial, and the optional "Calibrations Updated:" line.
    /// ok is true only when every line up to zero was read and converted. A failed parse keeps
    /// the old calibration date.
    /// </summary>
    public void parseCoefficientFile(StreamReader sr, ref bool ok)
    {
        DateTime date = new DateTime(1899, 12, 30);
        DateTime updated = new DateTime(1899, 12, 30);
        string temp_str, serial_number;
        Boolean updateDate = false;
        double[] coefficients;
        List<string> remainingLines = new List<string>();
        double[] limits = new double[4];
        int firstTrailingLine = 0;
        int i;

        ok = false;

        // This using disposes the caller's reader, as coefficientObject_V does.
        using (StreamReader streamreader = sr)
        {
            try
            {
                //The first line has the prefix and serial number followed by a space and the date.
                temp_str = readRequiredLine(sr);
                if (temp_str.IndexOf(' ') > 0)
                {
                    serial_number = temp_str.Substring(0, temp_str.IndexOf(' '));
                    if (!parseDate(temp_str.Substring(temp_str.IndexOf(' ') + 1).Trim(), ref date))
                    {
                        updateDate = true;
                    }
                }
                else
                {
                    // No date on the first line: the whole line is the serial number.
                    serial_number = temp_str.Trim();
                    updateDate = true;
                }

                // The writer puts the prefix letters in front of the serial number, so they are
                // split off again here.
                this.prefix = new string(serial_number.TakeWhile(char.IsLetter).ToArray());
                this.serialNumber = serial_number.Substring(this.prefix.Length);

                this.CT = readRequiredLine(sr);
                this.CU = readRequiredLine(sr);
                this.NT = Convert.ToInt32(readRequiredLine(sr), englishCanadaCultureInfo);
                this.PT = Convert.ToInt32(readRequiredLine(sr), englishCanadaCultureInfo);
                this.MT = Convert.ToDouble(readRequiredLine(sr), englishCanadaCultureInfo);
                this.FT0 = Convert.ToUInt32(readRequiredLine(sr), englishCanadaCultureInfo);
                this.NP = Convert.ToInt32(readRequiredLine(sr), englishCanadaCultureInfo);
                this.PP = Convert.ToInt32(readRequiredLine(sr), englishCanadaCultureInfo);
                this.MP = Convert.ToDouble(readRequiredLine(sr), englishCanadaCultureInfo);
                this.FP0 = Convert.ToUInt32(readRequiredLine(sr), englishCanadaCultureInfo);

                coefficients = new double[(this.NP + 1) * (this.NT + 1)];
                for (i = 0; i < coefficients.Length; i++)
                {
                    coefficients[i] = Convert.ToDouble(readRequiredLine(sr), englishCanadaCultureInfo);
                }
                this.coefficients = coefficients;

                this.span = Convert.ToDouble(readRequiredLine(sr), englishCanadaCultureInfo);
                this.zero = Convert.ToDouble(readRequiredLine(sr), englishCanadaCultureInfo);

                // The rest is optional. The four limit lines are taken only when all four are
                // numbers; otherwise the writer left them out and the date line comes next.
                temp_str = sr.ReadLine();
                while (temp_str != null)
                {
                    remainingLines.Add(temp_str);
                    temp_str = sr.ReadLine();
                }
                if (remainingLines.Count >= 4)
                {
                    try
                    {
                        for (i = 0; i < 4; i++)
                        {
                            limits[i] = Convert.ToDouble(remainingLines[i], englishCanadaCultureInfo);
                        }
                        this.TMIN = limits[0];
                        this.TMAX = limits[1];
                        this.PMIN = limits[2];
                        this.PMAX = limits[3];
                        firstTrailingLine = 4;
                    }
                    catch
                    {
                        firstTrailingLine = 0;
                    }
                }

                // If the first line had no readable date, the repeated date line is used.
                if (updateDate && (remainingLines.Count > firstTrailingLine))
                {
                    parseDate(remainingLines[firstTrailingLine].Trim(), ref date);
                }

                for (i = firstTrailingLine; i < remainingLines.Count; i++)
                {
                    if (remainingLines[i].StartsWith(calibrationsUpdatedLabel))
                    {
                        if (parseDate(remainingLines[i].Substring(calibrationsUpdatedLabel.Length).Trim(), ref updated))
                        {
                            this.dateUpdated = updated;
                        }
                    }
                }

                this.calibrationDate = date;

                ok = true;
            }
            catch
            {
                ok = false;
            }
        }
    }

    /// <summary>
    /// Writes the same layout as genericSAU.saveCoefficientsToFile_PT with the limit lines and
    /// without the "Calibrations Updated:" line.
    /// </summary>
    public void writeCoefficientFile(string fileName, string dateFormat)
    {
        using (StreamWriter writer = new StreamWriter(fileName))
        {
            //First line: prefix + serial_number + space + date
            writer.WriteLine(this.prefix + this.serialNumber + " " + this.calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));

            writer.WriteLine(Convert.ToString(this.CT, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.CU, englishCanadaCultureInfo));

            //Temperature order, power, multiplier and frequency zero
            writer.WriteLine(Convert.ToString(this.NT, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.PT, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.MT, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.FT0, englishCanadaCultureInfo));

            //Pressure order, power, multiplier and frequency zero
            writer.WriteLine(Convert.ToString(this.NP, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.PP, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.MP, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.FP0, englishCanadaCultureInfo));

            //Coefficients
            if (this.coefficients != null)
            {
                for (int i = 0; i < ((this.NP + 1) * (this.NT + 1)); i++)
                {
                    writer.WriteLine(Convert.ToString(this.coefficients[i], englishCanadaCultureInfo));
                }
            }

            writer.WriteLine(Convert.ToString(this.span, englishCanadaCultureInfo));
            writer.WriteLine(Convert.ToString(this.zero, englishCanadaCultureInfo));

            // The limits are rounded to two decimals, as saveCoefficientsToFile_PT writes them.
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo, "{0:F2}", this.TMIN));
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo, "{0:F2}", this.TMAX));
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo, "{0:F2}", this.PMIN));
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo, "{0:F2}", this.PMAX));

            writer.WriteLine(this.calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));
            writer.WriteLine(this.prefix + this.serialNumber);
        }
    }

    /// <summary>
    /// A missing mandatory line fails the parse instead of reading as zero.
    /// </summary>
    private string readRequiredLine(StreamReader sr)
    {
        string line = sr.ReadLine();
        if (line == null)
        {
            throw new EndOfStreamException();
        }
        return line;
    }

    /// <summary>
    /// The writers format dates with a culture ('/' becomes that culture's date separator), so
    /// the formats are tried with the invariant, en-CA and current cultures, then a free parse.
    /// date is left unchanged when nothing fits.
    /// </summary>
    private bool parseDate(string text, ref DateTime date)
    {
        DateTime parsed;
        CultureInfo[] cultures = { CultureInfo.InvariantCulture, englishCanadaCultureInfo, CultureInfo.CurrentCulture };
        foreach (CultureInfo culture in cultures)
        {
            if (DateTime.TryParseExact(text, dateFormats, culture, DateTimeStyles.None, out parsed))
            {
                date = parsed;
                return true;
            }
        }
        if (DateTime.TryParse(text, englishCanadaCultureInfo, DateTimeStyles.None, out parsed))
        {
            date = parsed;
            return true;
        }
        return false;
    }

}
