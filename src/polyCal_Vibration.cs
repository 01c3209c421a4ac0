using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
namespace Talrafen;

/// <summary>
/// Holds one vibration calibration, built from calibration data, a coefficient file, a stream or
/// another coefficient object, and evaluates it on raw readings.
/// </summary>
public class polyCal_Vibration
{
    //constants
    const string standardShortDateFormat = "yyyy/MM/dd";
    //member variables
    coefficientObject_V vibrationCoefficients;

    //accessor methods
    public coefficientObject_V VibrationCoefficients {

        get {

            return vibrationCoefficients;

        }

    }

    //english notation needed to fix bug interpreting double to string conversion
    System.Globalization.CultureInfo englishCanadaCultureInfo = new System.Globalization.CultureInfo("en-CA");
    //description: initializes the vibration sensor to use a vdat vibration file and temperatures provided by inputs.
    public polyCal_Vibration(vdatFileObject vdatFile, int N1V, int N2V, double MV, double MT, ref bool success)
    {

        // Defaults are set before the fit so that any field the fit never reaches keeps its
        // default value.
        vibrationCoefficients = new coefficientObject_V();
        initializeCoefficient();

        try
        {

            makeCoefficients(vdatFile, N1V, N2V, MV, MT);
            success = true;

        }
        catch { success = false; }


    }

    public polyCal_Vibration(String filename, ref bool success)
    {

        vibrationCoefficients = new coefficientObject_V();
        initializeCoefficient();

        success = readCoefficientFiles(filename);

    }


    public polyCal_Vibration(Stream fileStream, ref bool success)
    {

        vibrationCoefficients = new coefficientObject_V();
        initializeCoefficient();

        success = readCoefficientFiles(fileStream);
    }

    public polyCal_Vibration(coefficientObject_V vibrationCoefficientObject)
    {

        vibrationCoefficients = new coefficientObject_V();
        initializeCoefficient();

        // The passed object is deep copied so later changes to it do not reach this calibration.
        vibrationCoefficients = vibrationCoefficientObject.deepCopy();

    }

    public polyCal_Vibration deepCopy()
    {
        //new polyCal_Vibration object
        polyCal_Vibration otherpolyCal_Vibration = (polyCal_Vibration)this.MemberwiseClone();

        //prevents copy by reference
        //see: http://codereview.stackexchange.com/questions/51050/deep-copy-vs-memberwiseclone
        //try-catch weak coded to prevent crash
        try
        {

            // MemberwiseClone shares the coefficient object with the original. It is replaced so
            // that changes to the copy stay separate. If copying fails, the copy gets a new
            // coefficient object on which initializeCoefficientObj has not been called.
            otherpolyCal_Vibration.vibrationCoefficients = new coefficientObject_V();
            otherpolyCal_Vibration.vibrationCoefficients = vibrationCoefficients.deepCopy();

        }
        catch
        {
            otherpolyCal_Vibration.vibrationCoefficients = new coefficientObject_V();
        }

        return otherpolyCal_Vibration;

    }

    //description: initializes calibration coefficients to default, i.e., no values provided for calibration
    private void initializeCoefficient()
    {

        vibrationCoefficients.initializeCoefficientObj();

    }


    //description: gets the identifier for the vibration order aka number of columns in the regression matrix aka degree of the polynomial in the RAW VIBRATION AXIS - VERTICAL
    public int getVibrationOrder()
    {

        return vibrationCoefficients.NV;

    }

    //description: gets the identifier for the temperature order aka number of rows in the regression matrix aka degree of the polynomial in the RAW TEMPERATURE AXIS - HORIZONTAL
    public int getTemperatureOrder()
    {

        return vibrationCoefficients.NT;

    }


    //description: loads the fields of this calibration object with the values in the coefficient file 
    private bool readCoefficientFiles(String filename)
    {
        //reads the coefficient files
        return vibrationCoefficients.parseCoefficientFile(filename);
    }

    //description: loads the fields of this calibration object with the values in the coefficient file 
    private Boolean readCoefficientFiles(Stream fileStream)
    {

        StreamReader reader = new StreamReader(fileStream);

        //reads the coefficient files
        return vibrationCoefficients.parseCoefficientFile(reader);
    }


    //description: Calculates the coefficients of an n by n coefficient matrix from an arbitrary function F(x)
    /*
        Basically makes the regression matrix
        Considers the vibrational and temperature effects 
        First constructs an ((N1V + 1) * (N2V + 1))^2 regression matrix of coefficients 
        This is to fit a model with a simple polynomial
        Input params: vdat file, order in rows, order in columns, multipliers

     */
    private void makeCoefficients(vdatFileObject vdatFile, int N1V, int N2V, double MV, double MT)
    {

        // This is a least-squares fit through the normal equations. It builds the design matrix,
        // forms A^T A and A^T y, factors A^T A and solves for the coefficients.
        int e, n, aj;
        double ak, al, am, an;
        double[] ao, aq, ar;
        double[,] @as, ap;
        int av, aw, ax;
        try
        {
            //number of points to fit the polynomial
            e = vdatFile.rawVibrationArray.Count;

            //number of rows AND columns in the regression matrix
            //aka (order in rows plus 1) multiplied by (order in columns plus 1) aka number of coefficients
            //to produce a polynomial with all terms
            int m = (N1V + 1) * (N2V + 1);

            //initial vibrational SENSOR ADC value at first sample of the vibration sensor
            //sensor value shifted to set the initial vibrational sensor ADC value as 0
            n = System.Convert.ToInt32(Math.Truncate(Convert.ToDouble(vdatFile.rawVibrationArray[0])), englishCanadaCultureInfo);

            //initial temperature value at first sample of the temperature sensor
            //sensor value shifted to set the initial temperature sensor value as 0
            aj = System.Convert.ToInt32(Math.Truncate(Convert.ToDouble(vdatFile.rawTemperatureArray[0])), englishCanadaCultureInfo);


            //stores the shifted Vibration ADC sensor values
            double[] shiftedRawVibrationArray = new double[vdatFile.rawVibrationArray.Count];
            //stores the shifted temperature sensor values 
            double[] shiftedRawTemperatureArray = new double[vdatFile.rawTemperatureArray.Count];

            //loops for each row in the .vdat class
            for (av = 0; av < vdatFile.rawVibrationArray.Count; av++)
            {
                //shift the sensor value 
                shiftedRawVibrationArray[av] = MV * (System.Convert.ToDouble(vdatFile.rawVibrationArray[av]) - n);
            }

            //loops for the same as above but for the temperature
            for (av = 0; av < vdatFile.rawTemperatureArray.Count; av++)
            {
                // The fit loops run to e, the raw vibration count, so the raw temperature and real
                // vibration arrays need at least that many entries.
                shiftedRawTemperatureArray[av] = MT * (System.Convert.ToDouble(vdatFile.rawTemperatureArray[av]) - aj);
            }

            //minimum and maximum real vibration
            ak = am = Convert.ToDouble(vdatFile.realVibrationArray[0]);
            for (av = 0; av < vdatFile.realVibrationArray.Count; av++)
            {
                if (Convert.ToDouble(vdatFile.realVibrationArray[av]) > am)
                    am = Convert.ToDouble(vdatFile.realVibrationArray[av]);
                if (Convert.ToDouble(vdatFile.realVibrationArray[av]) <= ak)
                    ak = Convert.ToDouble(vdatFile.realVibrationArray[av]);

            }

            //minimum and maximum real temperature values
            al = an = Convert.ToDouble(vdatFile.realVibrationArray[0]);
            for (av = 0; av < vdatFile.realTemperatureArray.Count; av++)
            {
                if (Convert.ToDouble(vdatFile.realTemperatureArray[av]) > an)
                    an = Convert.ToDouble(vdatFile.realTemperatureArray[av]);
                if (Convert.ToDouble(vdatFile.realTemperatureArray[av]) < al)
                    al = Convert.ToDouble(vdatFile.realTemperatureArray[av]);

            }

            //an m regression vector initialized with 0
            ao = new double[m];
            //the m by m matrix initialized with 0
            ap = new double[m, m];
            aq = new double[m];
            ar = new double[m];

            //an amount of rows with m columns to store values in
            @as = new double[e, m];

            // With both orders zero, m is 1 and this block is skipped, so the single coefficient
            // stays 0.
            if (m > 1)
            {
                //polynomial fitting
                for (av = 0; av < e; av++)
                {
                    //first entry
                    @as[av, 0] = 1.0f;
                    //0 to Order in temperature / index of the last element in the first row of the entry
                    for (aw = 0; aw < N2V; aw++)
                    {
                        //the entry to the right of the first element is (xi)x(1) aka shifted temperature sensor value
                        @as[av, aw + 1] = @as[av, aw] * shiftedRawTemperatureArray[av];
                    }
                    //Order of Temperature + 1 / index of the first entry in the following row
                    //entry of the order (0,1) is Xs which is the shifted ADC SENSOR VALUE
                    for (aw = N2V; aw < ((m) - 1); aw++)
                    {
                        // Column j of the design matrix holds V^(j / (N2V+1)) * T^(j % (N2V+1)),
                        // where V and T are the shifted readings. For N1V = 1 and N2V = 2, m is 6
                        // and the columns are 1, T, T^2, V, VT, VT^2.
                        @as[av, aw + 1] = @as[av, aw - N2V] * shiftedRawVibrationArray[av];
                    }

                }

                /* FOR EACH COLUMN in REGRESSION MATRIX
                   add up (real vibration * regression matrix entry)     */
                for (av = 0; av < m; av++)
                {
                    ao[av] = 0;
                    for (aw = 0; aw < e; aw++)
                    {
                        //GET VIBRATION DATA
                        ao[av] += Convert.ToDouble(vdatFile.realVibrationArray[aw]) * @as[aw, av];

                    }

                }



                //for each column per row
                for (av = 0; av < m; av++)
                {

                    for (aw = 0; aw <= av; aw++)
                    {
                        ap[av, aw] = 0;

                        for (ax = 0; ax < e; ax++)
                            ap[av, aw] += @as[ax, av] * @as[ax, aw];

                        // The normal matrix is symmetric, so each entry is summed once and
                        // mirrored.
                        ap[aw, av] = ap[av, aw];

                    }

                }

                // The normal matrix is factored in place as L D L^T. The diagonal ends up holding
                // D, the part below it holds L, and ar holds 1/D. ap[0,0] is the point count e,
                // since column 0 is all ones.
                ar[0] = 1/ap[0, 0];

                for (av = 1; av < m; av++)
                    ap[av, 0] *= ar[0];



                //second pass on the regression matrix
                for (av = 1; av < m; av++)
                {
                    // Each diagonal entry subtracts the contributions of earlier columns. Only the
                    // lower triangle is read from here on, so the upper copy keeps its old values.
                    for (aw = 0; aw <= av - 1; aw++)
                        ap[av, av] -= ap[aw, aw] * ap[av, aw] * ap[av, aw];

                    // A zero pivot gives Infinity or NaN rather than throwing, so data with fewer
                    // independent points than m yield unusable coefficients without an exception.
                    ar[av] = 1/ap[av, av];

                    //third pass on the regression matrix

                    for (aw = av + 1; aw < m; aw++)
                    {
                        for (ax = 0; ax <= av - 1; ax++)
                            ap[aw, av] -= ap[ax, ax] * ap[av, ax] * ap[aw, ax];

                        ap[aw, av] *= ar[av];
                    }
                }

                // Forward substitution solves L y = ao in place.
                for (av = 1; av < m; av++)

                    for (aw = 0; aw <= av - 1; aw++)
                        ao[av] -= ap[av, aw] * ao[aw];

                // Dividing by D gives the right-hand side for the back substitution.
                for (av = 0; av < m; av++)
                    aq[av] = ao[av] * ar[av];

                // Back substitution solves L^T c = aq, reading L through its transpose ap[aw, av].
                for (av = m - 2; av >= 0; av--)
                    for (aw = av + 1; aw <= m - 1; aw++)
                        aq[av] -= aq[aw] * ap[aw, av];
            }



            // NV and NT must equal N1V and N2V, since calculate rebuilds the coefficient layout
            // from them.
            vibrationCoefficients.NV = Convert.ToUInt16(N1V, englishCanadaCultureInfo);


            vibrationCoefficients.PT = 1;
            vibrationCoefficients.MT = MT;

            // FT0 and FV0 are unsigned, so a negative first raw reading makes the conversion
            // throw, and the exception is passed on to the caller.
            vibrationCoefficients.FT0 = Convert.ToUInt32(aj, englishCanadaCultureInfo); ;

            vibrationCoefficients.NT = Convert.ToUInt16(N2V, englishCanadaCultureInfo); ;


            vibrationCoefficients.PV = 1;
            vibrationCoefficients.MV = MV;

            vibrationCoefficients.FV0 = Convert.ToUInt32(n, englishCanadaCultureInfo);


            //n by n 
            vibrationCoefficients.coefficients = aq;
            // A span of 1 and a zero of 0 leave the polynomial output unchanged in calculate.
            vibrationCoefficients.span = 1d;
            vibrationCoefficients.zero = 0d;

            vibrationCoefficients.serialNumber = vdatFile.serialNumber;
            vibrationCoefficients.calibrationDate = vdatFile.calibrationDate;
            vibrationCoefficients.CT = vdatFile.vibrationLabel;
            vibrationCoefficients.CU = vdatFile.vibrationUnitsLabel;
            vibrationCoefficients.TMAX = vdatFile.maximumRealTemperature;
            vibrationCoefficients.TMIN = vdatFile.minimumRealTemperature;

            vibrationCoefficients.VMAX = vdatFile.maximumRealVibration;
            vibrationCoefficients.VMIN = vdatFile.minimumRealVibration;
            vibrationCoefficients.VMAX_Freq = vdatFile.maximumRealVibration_Freq;
            vibrationCoefficients.VMIN_Freq = vdatFile.minimumRealVibration_Freq;
        }
        catch
        {
            throw;
        }

    }

    //Description: calculates the real vibration temperature value preformed after the calibration
    public void calculate(double rawVibration, double rawTemperature, ref double realVibration)
    {
        // X and Z must be shifted and scaled exactly as during the fit, using the stored FV0, FT0,
        // MV and MT, or the coefficients do not apply.
        try
        {
            /*
                y = a0 * x^0 * z^0 + a1 * x^0 * z^1 + ... +  an^m m
                That means we shift by the raw and temporature bias

             */
            //for example for the 5 term full order polynomial this would be (X - 485) / 0.25
            double X = vibrationCoefficients.MV * (rawVibration - vibrationCoefficients.FV0);
            //for example for the 5 term full order polynomial this would be (Z - 227) / 3
            double Z = vibrationCoefficients.MT * (rawTemperature - vibrationCoefficients.FT0);

            //initializing value_X and value_Z to 0
            double value_X = 0.0d;
            double value_Z = 0.0d;

            //starting point of the regression matrix with a max size of 
            //4^2 - 1 = 15 for a size 4 by 4 full order polynomial
            int count = ((vibrationCoefficients.NT + 1) * (vibrationCoefficients.NV + 1)) - 1;

            //a0 to a(n^m)
            double[] coeffs = vibrationCoefficients.coefficients;

            // If coefficients are null, or fewer than (NT+1)(NV+1) so an index falls out of range
            // and the catch swallows it, realVibration keeps the value the caller passed in.
            if (coeffs != null)
            {

                for (int a = 0; a <= vibrationCoefficients.NV; a++)
                {

                    // Horner evaluation reads coefficients from the end, highest vibration power
                    // first. Within each block of NT + 1 it runs from the highest temperature
                    // power down. For NV = NT = 1 and coefficients c0..c3 this gives X(c3 Z + c2)
                    // + c1 Z + c0, matching the column order built in makeCoefficients.
                    value_Z = coeffs[count--];

                    for (int b = 0; b < vibrationCoefficients.NT; b++)
                    {

                        value_Z = Z * value_Z + coeffs[count--];

                    }

                    value_X = X * value_X + value_Z;

                }

                //return real vibration value
                realVibration = (value_X * vibrationCoefficients.span + vibrationCoefficients.zero);

            }
        
        }
        catch
        {

        }
      
      
    }

    public void saveCoefficientFile(string fileName)
    {

        vibrationCoefficients.writeCoefficientFile(fileName, standardShortDateFormat);


    }


}
