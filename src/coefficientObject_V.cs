using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
namespace Talrafen;

public class coefficientObject_V {

    /// <summary>
    /// The numbers use this fixed culture, so files read and write the same way on any machine.
    /// </summary>
    private CultureInfo englishCanadaCultureInfo; 

    //Object properties 

    public string CT, CU;
    public Int32 NT, PT;
    public double MT;
    public UInt32 FT0;

    public Int32 NV, PV;
    public double MV;
    public UInt32 FV0;

    public double[] coefficients;

    public double span, zero;

    public DateTime calibrationDate;
    public DateTime dateUpdated;

    public string serialNumber;

    public double TMIN;
    public double TMAX;
    public double VMIN;
    public double VMAX;
    public double VMIN_Freq;
    public double VMAX_Freq;

    public string prefix;


    //Constructors
    public coefficientObject_V()
        {
            englishCanadaCultureInfo = new CultureInfo("en-CA");

        }
    /// <summary>
    /// The int MT and UInt32 MV arguments widen into the double fields.
    /// </summary>
    public coefficientObject_V(string CT, string CU, Int32 NT ,Int32 PT,Int32 MT, UInt32 FT0, Int32 NV, Int32 PV, UInt32 MV, UInt32 FV0,
                                    double[] coefficients, double span, double zero, DateTime calibrationDate, string serialNumber)
    {
        englishCanadaCultureInfo = new CultureInfo("en-CA");

        this.CT = CT;
        this.CU = CU;
        this.NT = NT;
        this.PT = PT;
        this.MT = MT;
        this.FT0 = FT0;
        this.NV = NV;
        this.PV = PV;
        this.MV = MV;
        this.FV0 = FV0;
        this.coefficients = coefficients;
        this.span = span;
        this.zero = zero;
        this.calibrationDate = calibrationDate;
        this.serialNumber = serialNumber;
        this.prefix = "";
        this.TMAX = 0.0;
        this.VMAX = 0.0;
        this.TMIN = 0.0;
        this.VMIN = 0.0;
        this.VMIN_Freq = 0.0;
        this.VMAX_Freq = 0.0;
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
      this.NV = 0;
      this.PV = 0;
      this.MV =0.0;
      this.FV0 = 0;
      this.span = 0.0;
      this.zero = 0.0;
      // 1899-12-30 is also the value the parser falls back to when no date can be read.
      this.calibrationDate = new DateTime(1899,12,30);
      this.dateUpdated = new DateTime(1899,12,30);
      this.serialNumber = "";
      this.coefficients = null;
      this.prefix = "";
      this.TMAX = 0.0;
      this.VMAX = 0.0;
      this.TMIN = 0.0;
      this.VMIN = 0.0;
      this.VMIN_Freq = 0.0;
      this.VMAX_Freq = 0.0;
    }

    //Function to do a deep copy of a coefficitent object.
    public coefficientObject_V deepCopy()
    {
        coefficientObject_V result = (coefficientObject_V)this.MemberwiseClone();
        if (this.coefficients != null)
        {
            result.coefficients = (double[])this.coefficients.Clone();
        }
        // This rebuilds only year, month and day, so any time of day is dropped. dateUpdated is
        // copied as is.
        result.calibrationDate = new DateTime(this.calibrationDate.Year,this.calibrationDate.Month,this.calibrationDate.Day); //Create a new Date and copy the original one to make sure that it is not a shallow copy.       
        return result;
    }

    //FUNCTIONALITY

    public Boolean parseCoefficientFile(string fileName)
    {
        Boolean result = false;

        // Create an instance of StreamReader to read from a file.
        // The using statement also closes the StreamReader.
        using (StreamReader sr = File.OpenText(fileName)) 
        {
            if(sr!=null)
            {
                result = parseCoefficientFile(sr);
            }
            else
            {
                result = false;
            }
        }        
        return result;

    }

    public Boolean parseCoefficientFile(StreamReader sr)
    {
        Boolean result = false;

        DateTime date;
        string temp_str, serial_number;
        Boolean updateDate = false;
        double[] coefficients; 
        int i;
        string prefix;


        // This using disposes the caller's reader, so it cannot be read again after this call
        // returns.
        using (StreamReader streamreader = sr) 
        {
            //The first line has first the serial number of the APM followed by a space and the date in the format yyyy/mm/dd.
            temp_str = sr.ReadLine();
            try 
            {
                //Read the serial number
                serial_number = temp_str.Substring(0, temp_str.IndexOf(' '));  
                // Remove the serial number from the first line, leaving only the date.
                temp_str = temp_str.Substring(temp_str.IndexOf(' ') + 1);

                //Find the prefix for the meter
                prefix = new string(serial_number.Where(char.IsLetter).ToArray());

                try 
                {                
                    //Read the date from the fist line.
                    date = DateTime.ParseExact(temp_str, "yyyy/M/d", System.Globalization.CultureInfo.InvariantCulture);
                } 
                catch
                {
                    //If the date was not properly formatted, then it sets the date to be the 30 of December of 1899.
                    date = new DateTime(1899,12,30);
                    //Because the parse for the date failed it means that the installed date has to be updated.
                    updateDate = true; 
                                    
                }
            }
            catch
            {
                //If failed to read the line with the serial number and date, then the eniter string is the serial number. 
                serial_number = temp_str;                 
                //...and again it sets the date to be the 30 of December of 1899.
                date = new DateTime(1899,12,30);

                updateDate = true; 

                prefix = "";
            }

            try
            {
                this.prefix = prefix;
                this.serialNumber = serial_number;
                this.CT = sr.ReadLine();
                this.CU = sr.ReadLine();
                // Convert returns 0 for a null line, so a file that ends early yields zeros rather
                // than an error. Badly formatted text throws instead and jumps to the outer catch,
                // which keeps the fields already assigned above.
                this.NT = Convert.ToInt32(sr.ReadLine(),englishCanadaCultureInfo);
                this.PT = Convert.ToInt32(sr.ReadLine(),englishCanadaCultureInfo);
                this.MT = Convert.ToDouble(sr.ReadLine(),englishCanadaCultureInfo);
                this.FT0 = Convert.ToUInt32(sr.ReadLine(),englishCanadaCultureInfo);
                this.NV = Convert.ToInt32(sr.ReadLine(),englishCanadaCultureInfo);
                this.PV = Convert.ToInt32(sr.ReadLine(),englishCanadaCultureInfo);
                this.MV = Convert.ToDouble(sr.ReadLine(),englishCanadaCultureInfo);
                this.FV0 = Convert.ToUInt32(sr.ReadLine(),englishCanadaCultureInfo);

                try
                { 
                    //it the coefficients count is not the expected, then it is considered as an invalid file
                    coefficients = new double[(this.NV+1) * (this.NT+1)];
                    for(i = 0; i < ((this.NV+1) * (this.NT+1)); i++)
                    {
                        coefficients[i] = Convert.ToDouble(streamreader.ReadLine(),englishCanadaCultureInfo);
                    }
                    this.coefficients = coefficients;
                }
                catch
                {
                    return false;
                }

                this.span = Convert.ToDouble(sr.ReadLine(),englishCanadaCultureInfo);
                this.zero = Convert.ToDouble(streamreader.ReadLine(),englishCanadaCultureInfo);


                // The limit lines may be absent or malformed. A failure here is ignored and leaves
                // the earlier limit values unchanged.
                try
                {
                    this.TMIN = Convert.ToDouble(streamreader.ReadLine(), englishCanadaCultureInfo);
                    this.TMAX = Convert.ToDouble(streamreader.ReadLine(), englishCanadaCultureInfo);
                    this.VMIN = Convert.ToDouble(streamreader.ReadLine(), englishCanadaCultureInfo);
                    this.VMAX = Convert.ToDouble(streamreader.ReadLine(), englishCanadaCultureInfo);
                }
                catch
                {
                }

                // If the date was not properly formatted -> but all other formatting it is ok
                if (updateDate == true) 
                {
                    // The fallback date is the line after VMAX, which writeCoefficientFile always
                    // writes. Day-first formats are tried before year-first ones, so "03/04/2020"
                    // reads as 3 April.
                    try 
                    {
                        temp_str = sr.ReadLine();
                        date = DateTime.ParseExact(temp_str, "d MMM yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch 
                    {
                        try 
                        {
                            date = DateTime.ParseExact(temp_str, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            try 
                            {
                                date = DateTime.ParseExact(temp_str, "d-M-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch 
                            {
                                try 
                                {
                                    date = DateTime.ParseExact(temp_str, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch 
                                {
                                    try 
                                    {
                                        date = DateTime.ParseExact(temp_str, "yyyy/M/d" ,System.Globalization.CultureInfo.InvariantCulture);
                                    }
                                    catch 
                                    {
                                        try 
                                        {
                                            date = DateTime.ParseExact(temp_str, "yy/M/d" ,System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        catch 
                                        {
                                            try 
                                            {
                                                // This is the last resort. If it fails, the date
                                                // stays at the 1899-12-30 placeholder.
                                                date = DateTime.Parse(temp_str, englishCanadaCultureInfo);
                                            }
                                            catch 
                                            {
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // This is reached only when every mandatory line converted, so a failed parse
                // keeps the old calibration date.
                this.calibrationDate = date;

                result = true;
            }
            catch
            {
                result = false;
            }
        }
        return result;

    }

    public void writeCoefficientFile(string fileName, string dateFormat)        
    {       

       // Opening a file only to write to it
       using (StreamWriter writer = new StreamWriter(fileName))
       {

            //First line: serial_number + space + date
            writer.WriteLine(this.serialNumber + " " + this.calibrationDate.ToString(dateFormat,englishCanadaCultureInfo));

            //Constant Temperature A
            writer.WriteLine(Convert.ToString(this.CT,englishCanadaCultureInfo));
            //Constant Temperature B
            writer.WriteLine(Convert.ToString(this.CU,englishCanadaCultureInfo));

            //Temperature Denominator
            writer.WriteLine(Convert.ToString(this.NT,englishCanadaCultureInfo));
            //Temperature Power

            writer.WriteLine(Convert.ToString(this.PT,englishCanadaCultureInfo));
            //Temperature Multiplier
            writer.WriteLine(Convert.ToString(this.MT,englishCanadaCultureInfo));
            //Temperature Frequency Zero
            writer.WriteLine(Convert.ToString(this.FT0,englishCanadaCultureInfo));

            //Voltage Denominator
            writer.WriteLine(Convert.ToString(this.NV,englishCanadaCultureInfo));
            // Voltage Power
            writer.WriteLine(Convert.ToString(this.PV,englishCanadaCultureInfo));
            //Voltage Multiplier
            writer.WriteLine(Convert.ToString(this.MV,englishCanadaCultureInfo));
            //Voltage Frequency Zero
            writer.WriteLine(Convert.ToString(this.FV0,englishCanadaCultureInfo));

            int i;

            //Coefficients
            if(this.coefficients != null)
            {
                // coefficients must hold at least (NV+1)*(NT+1) entries. If the array is null, the
                // table lines are omitted and later lines shift on re-read.
                for (i=0; i<((this.NV+1)*(this.NT+1));i++)
                {
                    writer.WriteLine(Convert.ToString(this.coefficients[i],englishCanadaCultureInfo));
                }
            }

            //Gain value
            writer.WriteLine(Convert.ToString(this.span,englishCanadaCultureInfo));

            //Zero value
            writer.WriteLine(Convert.ToString(this.zero,englishCanadaCultureInfo));

            // The limits are rounded to two decimals, so 12.345 is written as "12.35". VMIN_Freq
            // and VMAX_Freq are neither written nor read.
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo,"{0:F2}",this.TMIN));
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo,"{0:F2}",this.TMAX));
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo,"{0:F2}",this.VMIN));
            writer.WriteLine(System.String.Format(englishCanadaCultureInfo,"{0:F2}",this.VMAX));

            writer.WriteLine(this.calibrationDate.ToString(dateFormat,englishCanadaCultureInfo));
            // The parser never reads this trailing serial number.
            writer.WriteLine(this.serialNumber);

       }    
    }
        
}
