using System;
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
    /// The fallback date line is tried in these layouts, in this order, then with a free parse.
    /// Day-first layouts come before year-first ones, so "03/04/2020" reads as 3 April.
    /// </summary>
    private static readonly string[] dateFormats = { "d MMM yyyy", "d/M/yyyy", "d-M-yyyy", "yyyy-M-d", "yyyy/M/d", "yy/M/d" };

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
        // The using statement also closes the StreamReader.
        using (StreamReader sr = File.OpenText(fileName))
        {
            parseCoefficientFile(sr, ref ok);
        }
    }

    /// <summary>
    /// Reads the record written by genericSAU.saveCoefficientsToFile_PT or writeCoefficientFile,
    /// line by line as coefficientObject_V does: prefix and serial with the calibration date, CT,
    /// CU, NT, PT, MT, FT0, NP, PP, MP, FP0, (NP+1)*(NT+1) coefficients, span, zero, then the
    /// TMIN/TMAX/PMIN/PMAX lines and the calibration date again. ok is false when a line does
    /// not convert; a failed parse keeps the old calibration date.
    /// </summary>
    public void parseCoefficientFile(StreamReader sr, ref bool ok)
    {
        DateTime date;
        string temp_str, serial_number;
        Boolean updateDate = false;
        double[] coefficients;
        int i;

        ok = false;

        // This using disposes the caller's reader, as coefficientObject_V does.
        using (StreamReader streamreader = sr)
        {
            //The first line has the prefix and serial number followed by a space and the date in the format yyyy/mm/dd.
            temp_str = sr.ReadLine();
            try
            {
                serial_number = temp_str.Substring(0, temp_str.IndexOf(' '));
                temp_str = temp_str.Substring(temp_str.IndexOf(' ') + 1);
                try
                {
                    date = DateTime.ParseExact(temp_str, "yyyy/M/d", CultureInfo.InvariantCulture);
                }
                catch
                {
                    //If the date was not properly formatted, the date line after the limits is used.
                    date = new DateTime(1899, 12, 30);
                    updateDate = true;
                }
            }
            catch
            {
                //No date on the first line: the whole line is the serial number.
                serial_number = temp_str;
                date = new DateTime(1899, 12, 30);
                updateDate = true;
            }

            try
            {
                // The writer puts the prefix letters in front of the serial number, so they are
                // split off again here.
                this.prefix = new string(serial_number.TakeWhile(char.IsLetter).ToArray());
                this.serialNumber = serial_number.Substring(this.prefix.Length);
                this.CT = sr.ReadLine();
                this.CU = sr.ReadLine();
                this.NT = Convert.ToInt32(sr.ReadLine(), englishCanadaCultureInfo);
                this.PT = Convert.ToInt32(sr.ReadLine(), englishCanadaCultureInfo);
                this.MT = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                this.FT0 = Convert.ToUInt32(sr.ReadLine(), englishCanadaCultureInfo);
                this.NP = Convert.ToInt32(sr.ReadLine(), englishCanadaCultureInfo);
                this.PP = Convert.ToInt32(sr.ReadLine(), englishCanadaCultureInfo);
                this.MP = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                this.FP0 = Convert.ToUInt32(sr.ReadLine(), englishCanadaCultureInfo);

                coefficients = new double[(this.NP + 1) * (this.NT + 1)];
                for (i = 0; i < coefficients.Length; i++)
                {
                    coefficients[i] = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                }
                this.coefficients = coefficients;

                this.span = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                this.zero = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);

                // The limit lines may be absent or malformed. A failure here is ignored and leaves
                // the earlier limit values unchanged.
                try
                {
                    this.TMIN = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                    this.TMAX = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                    this.PMIN = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                    this.PMAX = Convert.ToDouble(sr.ReadLine(), englishCanadaCultureInfo);
                }
                catch
                {
                }

                if (updateDate == true)
                {
                    temp_str = sr.ReadLine();
                    if (!DateTime.TryParseExact(temp_str, dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) &&
                        !DateTime.TryParse(temp_str, englishCanadaCultureInfo, DateTimeStyles.None, out date))
                    {
                        date = new DateTime(1899, 12, 30);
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

}
