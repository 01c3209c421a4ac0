using System;
using System.IO;
using System.Globalization;
namespace Talrafen;

/// <summary>
/// Holds a pressure and a temperature polynomial, each a 2-D polynomial in normalized raw pressure
/// and normalized raw temperature. They are fitted from a dat file, read from CFF/CFT files or
/// streams, or copied from existing objects.
/// </summary>
public class polyCal
{
    #region PRIVATE CLASS CONSTANTS
    /// <summary>
    /// In a .NET custom format '/' is replaced by the date separator of the culture used for
    /// formatting, so the written separator depends on that culture.
    /// </summary>
    private const string standardShortDateFormat = "yyyy/MM/dd";
    #endregion
    #region PRIVATE CLASS MEMBERS
    private coefficientObject_PT pressureCoefficients;
    private coefficientObject_PT temperatureCoefficients;
    #endregion
    #region GETTER/SETTER METHODS
    public coefficientObject_PT PressureCoefficients { get { return pressureCoefficients; } }
    public coefficientObject_PT TemperatureCoefficients { get { return temperatureCoefficients; } }
    #endregion
    //CULTURE INFO MEMBERS!!!
    private System.Globalization.CultureInfo englishCanadaCultureInfo = new System.Globalization.CultureInfo("en-CA");
    // CONSTRUCTOR 1
    # region CONSTRUCTOR 1
    /// <summary>
    /// CONSTRUCTOR #1
    /// REQUIRES:
    ///     A DAT FILE OBJECT
    ///     THE ORDER OF THE REGRESSION FOR PRESSURE
    ///     THE ORDER OF THE REGRESSION FOR TEMPERATURE
    ///     THE MULTIPLIER FOR PRESSURE
    ///     THE MULTIPLIER FOR TEMPERATURE
    /// ENSURES:
    ///     CREATES A PRESSURE COEFFICIENT AND A TEMPERATURE COEFFICIENT
    /// </summary>
    /// <param name="datFile"></param>
    /// <param name="N1P"></param>
    /// <param name="N2P"></param>
    /// <param name="N1T"></param>
    /// <param name="N2T"></param>
    /// <param name="MP"></param>
    /// <param name="MT"></param>
    public polyCal(datFileObject datFile, int N1P, int N2P, int N1T, int N2T, double MP, double MT, ref bool success)
    {
        pressureCoefficients = new coefficientObject_PT();
        temperatureCoefficients = new coefficientObject_PT();
        //perform some initialization for both pressure and temperature coefficients
        this.initializeCoefficient();
        try
        {
            //make both the pressure and temperature coefficients
            this.makeCoefficients(datFile, N1P, N2P, N1T, N2T, MP, MT);
            success = true;
        }
        catch
        {
            success = false;
        }
    }
    #endregion
    // CONSTRUCTOR 2
    #region CONSTRUCTOR 2
    /// <summary>
    /// CONSTRUCTOR #2
    /// REQUIRES:
    ///     THE FILENAME OF THE CFF FILE AND CFT FILE
    ///     A BOOL TO SIGNIFY WHETHER OR NOT THE CFF FILE IS READY
    ///     A BOOL TO SIGNIFY WHETHER OR NOT THE CFT FILE IS READY
    /// ENSURES:
    ///     CREATES A PRESSURE COEFFICIENT AND A TEMPERATURE COEFFICIENT FROM THE GIVEN FILENAMES
    /// </summary>
    /// <param name="CFFFilename"></param>
    /// <param name="CFTFilename"></param>
    /// <param name="cffReady"></param>
    /// <param name="cftReady"></param>
    public polyCal(string CFFFilename, string CFTFilename, ref bool cffReady, ref bool cftReady)
    {
        // Reset before the try, so a read that throws still leaves both flags false. The flags,
        // not the return value of readCoefficientFiles, report the outcome to the caller.
        cffReady = false;
        cftReady = false;
        pressureCoefficients = new coefficientObject_PT();
        temperatureCoefficients = new coefficientObject_PT();
        //perform some initialization for both pressure and temperature coefficients
        this.initializeCoefficient();
        try
        {
            //read the given coefficient files
            this.readCoefficientFiles(CFFFilename, CFTFilename, ref cffReady, ref cftReady);
        }
        catch
        {

        }
    }
    #endregion
    // CONSTRUCTOR 3
    #region CONSTRUCTOR 3
    /// <summary>
    /// CONSTRUCTOR #3
    /// REQUIRES:
    ///     THE STREAM OF THE GIVEN CFF FILE AND CFT FILE
    ///     A BOOL TO SIGNIFY WHETHER OR NOT THE CFF FILE IS READY
    ///     A BOOL TO SIGNIFY WHETHER OR NOT THE CFT FILE IS READY
    /// ENSURES:
    ///     CREATES A PRESSURE COEFFICIENT AND A TEMPERATURE COEFFICIENT FROM THE GIVEN STREAMS
    /// </summary>
    /// <param name="CFFStream"></param>
    /// <param name="CFTStream"></param>
    /// <param name="cffReady"></param>
    /// <param name="cftReady"></param>
    public polyCal(Stream CFFStream, Stream CFTStream, ref bool cffReady, ref bool cftReady)
    {
        // Same reset as the filename constructor, so a failure while reading the streams reports
        // both files as not ready.
        cffReady = false;
        cftReady = false;
        pressureCoefficients = new coefficientObject_PT();
        temperatureCoefficients = new coefficientObject_PT();
        //perform some initialization for both pressure and temperature coefficients
        this.initializeCoefficient();
        try
        {
            //read the given coefficient files
            this.readCoefficientFiles(CFFStream ,CFTStream, ref cffReady, ref cftReady);
        }
        catch
        {

        }
    }
    #endregion
    // CONSTRUCTOR 4
    #region CONSTRUCTOR 4
    /// <summary>
    /// CONSTRUCTOR #4
    /// REQUIRES:
    ///     CFF COEFFICIENT OBJECT
    ///     CFT COEFFICIENT OBJECT
    /// ENSURES:
    ///     CREATES A PRESSURE COEFFIENT OBJECT AND A TEMPERATURE COEFFICIENT OBJECT FROM THE GIVEN OBJECTS
    /// </summary>
    /// <param name="pressureCoefficientObject"></param>
    /// <param name="temperatureCoefficientObject"></param>
    public polyCal(coefficientObject_PT pressureCoefficientObject, coefficientObject_PT temperatureCoefficientObject)
    {
        pressureCoefficients = new coefficientObject_PT();
        temperatureCoefficients = new coefficientObject_PT();
        //perform some initialization for both pressure and temperature coefficients
        this.initializeCoefficient();
        // A null argument throws NullReferenceException out of the constructor, since there is no
        // catch here. The initialized objects from above are replaced by the copies.
        pressureCoefficients = pressureCoefficientObject.deepCopy();
        temperatureCoefficients = temperatureCoefficientObject.deepCopy();
    }
    #endregion

    /// <summary>
    /// Method to create a deep copy of this object, including both coefficient objects
    /// </summary>
    public polyCal deepCopy()
    {
        // MemberwiseClone shares the coefficient references, so both are replaced with separate
        // copies. If copying throws, the clone gets fresh coefficient objects that, unlike in the
        // constructors, have not been through initializeCoefficientObj.
        polyCal returnObj = (polyCal)this.MemberwiseClone();
        try
        {
            returnObj.pressureCoefficients = new coefficientObject_PT();
            returnObj.pressureCoefficients = this.pressureCoefficients.deepCopy();
            returnObj.temperatureCoefficients = new coefficientObject_PT();
            returnObj.temperatureCoefficients = this.temperatureCoefficients.deepCopy();
        }
        catch
        {
            returnObj.pressureCoefficients = new coefficientObject_PT();
            returnObj.temperatureCoefficients = new coefficientObject_PT();
        }
        return returnObj;
    }

    // INITIALIZE THE COEFFICIENT
    #region INITIALIZE THE COEFFICIENT
    /// <summary>
    /// Method to make sure that the pressure gets a pressureCoefficient initialized with dummy values
    /// and temperature gets a temperature coefficient initialized with dummy values.
    /// We can always parse the CFF and CFT files at a later time and update the values.
    /// REQUIRES:
    ///     NOTHING
    /// ENSURES:
    ///     INITIALIZES THE POLYNOMIAL COEFFICIENTS FOR PRESSURE AND TEMPERATURE
    /// </summary>
    private void initializeCoefficient()
    {
        pressureCoefficients.initializeCoefficientObj();
        temperatureCoefficients.initializeCoefficientObj();
    }
    #endregion

    /*****************************************************
     * Functions for accessing the coefficient data from
     * a user interface class.
     * This is so the user can easily gather information to
     * present to the user or show other classes.
     *****************************************************/
    #region COEFFICIENT RETRIEVER FUNCTIONS
    /// <summary>
    /// METHOD 1 to retrieve the CFF pressure order
    /// </summary>
    /// <returns></returns>
    public int getCFFPressureOrder()
    {
        // In each coefficient object NP is the order in pressure and NT the order in temperature.
        // The CFF getters read the pressure object and the CFT getters the temperature object.
        return pressureCoefficients.NP;
    }
    /// <summary>
    /// METHOD 2 to retrieve the CFT pressure order
    /// </summary>
    /// <returns></returns>
    public int getCFTPressureOrder()
    {
        return temperatureCoefficients.NP;
    }
    /// <summary>
    /// METHOD 1 to retrieve the CFF temperature order
    /// </summary>
    /// <returns></returns>
    public int getCFFTemperatureOrder()
    {
        return pressureCoefficients.NT;
    }
    /// <summary>
    /// METHOD 2 to retrieve the CFT temperature order
    /// </summary>
    /// <returns></returns>
    public int getCFTTemperatureOrder()
    {
        return temperatureCoefficients.NT;
    }
    #endregion

    // READ IN COEFFICIENT FILES METHODS
    #region READ IN COEFFICIENT FILES FUNCTIONS
    /// <summary>
    /// Method / Function to read in the coefficient files for CFF and CFT.
    /// REQUIRES:
    ///     THE FILENAME OF THE CFF FILE AND CFT FILE
    ///     A BOOL TO SIGNIFY WHETHER OR NOT THE CFF FILE IS READY
    ///     A BOOL TO SIGNIFY WHETHER OR NOT THE CFT FILE IS READY
    /// ENSURES:
    ///     TRIES TO READ IN THE CFF FILE AND CFT FILE USING THE FILENAMES
    /// </summary>
    /// <param name="cffFileName"></param>
    /// <param name="cftFileName"></param>
    private bool readCoefficientFiles(string cffFileName, string cftFileName, ref bool cffReady, ref bool cftReady)
    {
        cffReady = false;
        cftReady = false;
        bool returnSuccess = false;
        
        //read the pressure coeffs
        this.pressureCoefficients.parseCoefficientFile(cffFileName, ref cffReady);

        //read the temperature coeffs
        this.temperatureCoefficients.parseCoefficientFile(cftFileName, ref cftReady);

        // Both files are parsed even if the first one fails; true only when both are ready.
        if (cffReady && cftReady)
        {
            returnSuccess = true;
        }
        else
        {
            returnSuccess = false;
        }
        return returnSuccess;
    }
    /// <summary>
    /// METHOD TWO TO READ IN FILES, INCLUDES ABILITY TO READ IN A STREAM FOR PRESSURE AND TEMPERATURE RESPECTIVELY
    /// </summary>
    /// <param name="cffStream"></param>
    /// <param name="cftStream"></param>
    /// <param name="cffReady"></param>
    /// <param name="cftReady"></param>
    /// <returns></returns>
    private bool readCoefficientFiles(Stream cffStream, Stream cftStream, ref bool cffReady, ref bool cftReady)
    {
        cffReady = false;
        cftReady = false;
        bool returnSuccess = false;
        //make the streamReaders
        StreamReader cffReader = new StreamReader(cffStream);
        StreamReader cftReader = new StreamReader(cftStream);
        //read the pressure coeffs
        this.pressureCoefficients.parseCoefficientFile(cffReader, ref cffReady);

        //read the temperature coeffs
        this.temperatureCoefficients.parseCoefficientFile(cftReader, ref cftReady);

        if (cffReady && cftReady)
        {
            returnSuccess = true;
        }
        else
        {
            returnSuccess = false;
        }
        return returnSuccess;
    }
    #endregion
    // MAKE COEFFICIENT METHOD
    #region MAKE COEFFICIENT FUNCTION
    /// <summary>
    /// Method / Function to make the polynomial equation for the calibration instrument
    /// REQUIRES:
    ///     A DAT FILE OBJECT
    ///     FOUR INTEGERS (N1P, N2P, N1T and N2T)
    ///     TWO DOUBLES (MP and MT)
    /// ENSURES:
    ///     CREATES THE POLYNOMIAL EQUATIONS TO USE WHEN CONVERTING RAW DAT DATA INTO 
    ///     ACTUAL PRESSURE AND TEMPERATURE USING THE COEFFICIENTS CREATED THROUGH
    ///     CALIBRATING THE PSUs
    /// </summary>
    /// <param name="datFile"></param>
    /// <param name="N1P"></param>
    /// <param name="N2P"></param>
    /// <param name="N1T"></param>
    /// <param name="N2T"></param>
    /// <param name="MP"></param>
    /// <param name="MT"></param>
    private void makeCoefficients(datFileObject datFile, int N1P, int N2P, int N1T, int N2T, double MP, double MT)
    {
        try
        {
            // N comes from the raw pressure count. The raw temperature, real pressure and real
            // temperature arrays must each hold at least N entries, and there must be at least M
            // (and MX) distinct points for the normal matrix to be nonsingular.
            int N = datFile.rawPressureArray.Count;
            // Number of terms is every power of pressure 0..N1P times every power of temperature
            // 0..N2P. For example, N1P = 1, N2P = 2 gives M = 6.
            int M = (N1P + 1) * (N2P + 1);
            int MX = (N1T + 1) * (N2T + 1);

            // Offsets are the first raw readings truncated toward zero, so 51234.9 becomes 51234
            // and the first normalized value lies in [0, MP). They must be non-negative, or the
            // UInt32 conversions below throw, the remaining fields stay unset and the exception
            // is passed on to the caller.
            int FP0 = Convert.ToInt32(Math.Truncate(Convert.ToDouble(datFile.rawPressureArray[0])), englishCanadaCultureInfo);
            int FT0 = Convert.ToInt32(Math.Truncate(Convert.ToDouble(datFile.rawTemperatureArray[0])), englishCanadaCultureInfo);

            double RPMIN, RPMAX, RTMIN, RTMAX;
            double[] xPressureArray = new double[datFile.rawPressureArray.Count];
            double[] xTemperatureArray = new double[datFile.rawTemperatureArray.Count];

            for (int i = 0; i < datFile.rawPressureArray.Count; i++)
            {
                xPressureArray[i] = MP * (Convert.ToDouble(datFile.rawPressureArray[i]) - FP0);
            }
            for (int i = 0; i < datFile.rawTemperatureArray.Count; i++)
            {
                xTemperatureArray[i] = MT * (Convert.ToDouble(datFile.rawTemperatureArray[i]) - FT0);
            }
            RPMIN = RPMAX = Convert.ToDouble(datFile.realPressureArray[0]);
            for (int i = 0; i < datFile.realPressureArray.Count; i++)
            {
                if (Convert.ToDouble(datFile.realPressureArray[i]) > RPMAX)
                    RPMAX = Convert.ToDouble(datFile.realPressureArray[i]);

                if (Convert.ToDouble(datFile.realPressureArray[i]) <= RPMIN)
                    RPMIN = Convert.ToDouble(datFile.realPressureArray[i]);
            }
            RTMIN = RTMAX = Convert.ToDouble(datFile.realPressureArray[0]);
            for (int i = 0; i < datFile.realTemperatureArray.Count; i++)
            {
                if (Convert.ToDouble(datFile.realTemperatureArray[i]) > RTMAX)
                    RTMAX = Convert.ToDouble(datFile.realTemperatureArray[i]);

                if (Convert.ToDouble(datFile.realTemperatureArray[i]) < RTMIN)
                    RTMIN = Convert.ToDouble(datFile.realTemperatureArray[i]);
            }

            double[] YY = new double[M];
            double[,] aa = new double[M, M];
            double[] a = new double[M];
            double[] d = new double[M];
            double[,] X = new double[N, M];

            // With M == 1 the fit is skipped and the single coefficient stays 0.
            if (M > 1)
            {
                // Builds the design matrix in blocks of N2P + 1 columns. Block b holds xP^b times
                // xT^0..xT^N2P, so column b*(N2P+1)+t is xP^b·xT^t. Each column past the first
                // block is the column N2P + 1 places to its left times xP. For N1P = 1, N2P = 2
                // the columns are 1, xT, xT², xP, xP·xT, xP·xT². calculate depends on this order.
                for (int i = 0; i < N; i++)
                {
                    X[i, 0] = 1.0;
                    for (int j = 0; j < N2P; j++)
                    {
                        X[i, j + 1] = X[i, j] * xTemperatureArray[i];
                    }
                    for (int j = N2P; j < M - 1; j++)
                    {
                        X[i, j + 1] = X[i, j - N2P] * xPressureArray[i];
                    }
                }
                // Right-hand side of the normal equations: X transposed times the reference
                // pressures.
                for (int i = 0; i < M; i++)
                {
                    YY[i] = 0.0;
                    for (int k = 0; k < N; k++)
                    {
                        YY[i] = YY[i] + Convert.ToDouble(datFile.realPressureArray[k]) * X[k, i];
                    }
                }
                // Only the lower triangle is summed, and the mirror assignment fills the upper
                // half of the symmetric matrix X^T X.
                for (int i = 0; i < M; i++)
                {
                    for (int j = 0; j <= i; j++)
                    {
                        aa[i, j] = 0.0;
                        for (int k = 0; k < N; k++)
                        {
                            aa[i, j] = aa[i, j] + X[k, i] * X[k, j];
                        }
                        aa[j, i] = aa[i, j];
                    }
                }
                // In-place LDL^T factorization. The diagonal ends up holding D, the strict lower
                // triangle holds the unit lower factor L, and d keeps 1/D. Too few or repeated
                // points make a pivot zero, and double division then gives infinity or NaN instead
                // of throwing, so the coefficients come out non-finite with no exception.
                d[0] = 1.0 / aa[0, 0];
                for (int i = 1; i < M; i++)
                    aa[i, 0] = aa[i, 0] * d[0];
                for (int i = 1; i < M; i++)
                {
                    for (int j = 0; j <= i - 1; j++)
                    {
                        aa[i, i] = aa[i, i] - aa[j, j] * aa[i, j] * aa[i, j];
                    }
                    d[i] = 1.0 / aa[i, i];
                    for (int j = i + 1; j < M; j++)
                    {
                        for (int k = 0; k <= i - 1; k++)
                        {
                            aa[j, i] = aa[j, i] - aa[k, k] * aa[i, k] * aa[j, k];
                        }
                        aa[j, i] = aa[j, i] * d[i];
                    }
                }
                // Forward substitution with L, then scaling by 1/D, then back substitution with L
                // transposed (read from the lower triangle) solves the normal equations for the
                // coefficients a.
                for (int i = 1; i < M; i++)
                {
                    for (int k = 0; k <= i - 1; k++)
                    {
                        YY[i] = YY[i] - aa[i, k] * YY[k];
                    }
                }
                for (int i = 0; i < M; i++)
                {
                    a[i] = YY[i] * d[i];
                }
                for (int i = M - 2; i >= 0; i--)
                {
                    for (int k = i + 1; k <= M - 1; k++)
                    {
                        a[i] = a[i] - a[k] * aa[k, i];
                    }
                }
            }

            // NP and NT store the pressure and temperature orders. Both objects get the same MP,
            // MT, FP0 and FT0, which calculate relies on when it normalizes once with the pressure
            // object's values. A span of 1 and a zero of 0 make the output scaling an identity.
            this.pressureCoefficients.NP = Convert.ToUInt16(N1P, englishCanadaCultureInfo);
            this.pressureCoefficients.PT = 1;
            this.pressureCoefficients.MT = MT;
            this.pressureCoefficients.FT0 = Convert.ToUInt32(FT0, englishCanadaCultureInfo);
            this.pressureCoefficients.NT = Convert.ToUInt16(N2P, englishCanadaCultureInfo);
            this.pressureCoefficients.PP = 1;
            this.pressureCoefficients.MP = MP;
            this.pressureCoefficients.FP0 = Convert.ToUInt32(FP0, englishCanadaCultureInfo);
            // The array itself is stored, not copied. The temperature fit below allocates a new
            // one, so this one is not overwritten.
            this.pressureCoefficients.coefficients = a;
            this.pressureCoefficients.span = 1.0;
            this.pressureCoefficients.zero = 0.0;
            this.pressureCoefficients.serialNumber = datFile.serialNumber;
            this.pressureCoefficients.calibrationDate = datFile.calibrationDate;
            this.pressureCoefficients.CT = datFile.pressureLabel;
            this.pressureCoefficients.CU = datFile.pressureUnitsLabel;
            this.pressureCoefficients.PMAX = datFile.maximumRealPressure;
            this.pressureCoefficients.PMIN = datFile.minimumRealPressure;
            this.pressureCoefficients.TMAX = datFile.maximumRealTemperature;
            this.pressureCoefficients.TMIN = datFile.minimumRealTemperature;

            YY = new double[MX];
            aa = new double[MX, MX];
            a = new double[MX];
            d = new double[MX];
            X = new double[N, MX];

            // Same fit as for pressure, using N1T/N2T and the reference temperatures. xP and xT
            // are shared, so the temperature arrays are indexed by the pressure count N.
            if (MX > 1)
            {
                for (int i = 0; i < N; i++)
                {
                    X[i, 0] = 1.0;
                    for (int j = 0; j < N2T; j++)
                    {
                        X[i, j + 1] = X[i, j] * xTemperatureArray[i];
                    }
                    for (int j = N2T; j < MX - 1; j++)
                    {
                        X[i, j + 1] = X[i, j - N2T] * xPressureArray[i];
                    }
                }
                for (int i = 0; i < MX; i++)
                {
                    YY[i] = 0.0;
                    for (int k = 0; k < N; k++)
                    {
                        YY[i] = YY[i] + Convert.ToDouble(datFile.realTemperatureArray[k]) * X[k, i];
                    }
                }
                for (int i = 0; i < MX; i++)
                {
                    for (int j = 0; j <= i; j++)
                    {
                        aa[i, j] = 0.0;
                        for (int k = 0; k < N; k++)
                        {
                            aa[i, j] = aa[i, j] + X[k, i] * X[k, j];
                        }
                        aa[j, i] = aa[i, j];
                    }
                }
                d[0] = 1.0 / aa[0, 0];
                for (int i = 1; i < MX; i++)
                    aa[i, 0] = aa[i, 0] * d[0];
                for (int i = 1; i < MX; i++)
                {
                    for (int j = 0; j <= i - 1; j++)
                    {
                        aa[i, i] = aa[i, i] - aa[j, j] * aa[i, j] * aa[i, j];
                    }
                    d[i] = 1.0 / aa[i, i];
                    for (int j = i + 1; j < MX; j++)
                    {
                        for (int k = 0; k <= i - 1; k++)
                        {
                            aa[j, i] = aa[j, i] - aa[k, k] * aa[i, k] * aa[j, k];
                        }
                        aa[j, i] = aa[j, i] * d[i];
                    }
                }
                for (int i = 1; i < MX; i++)
                {
                    for (int k = 0; k <= i - 1; k++)
                    {
                        YY[i] = YY[i] - aa[i, k] * YY[k];
                    }
                }
                for (int i = 0; i < MX; i++)
                {
                    a[i] = YY[i] * d[i];
                }
                for (int i = MX - 2; i >= 0; i--)
                {
                    for (int k = i + 1; k <= MX - 1; k++)
                    {
                        a[i] = a[i] - a[k] * aa[k, i];
                    }
                }
            }
            this.temperatureCoefficients.NP = Convert.ToUInt16(N1T, englishCanadaCultureInfo);
            this.temperatureCoefficients.PT = 1;
            this.temperatureCoefficients.MT = MT;
            this.temperatureCoefficients.FT0 = Convert.ToUInt32(FT0, englishCanadaCultureInfo);
            this.temperatureCoefficients.NT = Convert.ToUInt16(N2T, englishCanadaCultureInfo);
            this.temperatureCoefficients.PP = 1;
            this.temperatureCoefficients.MP = MP;
            this.temperatureCoefficients.FP0 = Convert.ToUInt32(FP0, englishCanadaCultureInfo);
            this.temperatureCoefficients.coefficients = a;
            this.temperatureCoefficients.span = 1.0;
            this.temperatureCoefficients.zero = 0.0;
            this.temperatureCoefficients.serialNumber = datFile.serialNumber;
            this.temperatureCoefficients.calibrationDate = datFile.calibrationDate;
            this.temperatureCoefficients.CT = datFile.temperatureLabel;
            this.temperatureCoefficients.CU = datFile.temperatureUnitsLabel;
            this.temperatureCoefficients.PMAX = datFile.maximumRealPressure;
            this.temperatureCoefficients.PMIN = datFile.minimumRealPressure;
            this.temperatureCoefficients.TMAX = datFile.maximumRealTemperature;
            this.temperatureCoefficients.TMIN = datFile.minimumRealTemperature;
        }
        catch
        {
            throw;
        }
    }
    #endregion

    #region CALCULATE METHOD
    /// <summary>
    /// METHOD TO CALCULATE THE OUTPUT PRESSURE AND TEMPERATURE GIVEN A RAW INPUT, INCLUDES A TRY CATCH
    /// </summary>
    /// <param name="rawPressure"></param>
    /// <param name="rawTemperature"></param>
    /// <param name="realPressure"></param>
    /// <param name="realTemperature"></param>
    public void calculate(double rawPressure, double rawTemperature, ref double realPressure, ref double realTemperature)
        {
            // Any exception, for example a coefficient array shorter than its orders imply, is
            // swallowed. Outputs already written stay, and the rest keep the caller's values.
            try
            {
                // Normalize exactly as in the fit: subtract the offset, then scale.
                double xP = pressureCoefficients.MP * (rawPressure - pressureCoefficients.FP0);
                double xT = pressureCoefficients.MT * (rawTemperature - pressureCoefficients.FT0);

                double x = 0;
                double p = 0;
                // Nested Horner evaluation from the last coefficient down. The inner loop folds
                // one block of NT + 1 coefficients into a polynomial in xT, and the outer loop
                // multiplies the running sum by xP. For NP = 1, NT = 2 this gives (a3 + a4·xT +
                // a5·xT²)·xP + (a0 + a1·xT + a2·xT²).
                int k = (pressureCoefficients.NT + 1) * (pressureCoefficients.NP + 1) - 1;
                double[] a = pressureCoefficients.coefficients;
                // A null coefficient array leaves realPressure as passed in.
                if (a != null)
                {
                    for (int i = 0; i <= pressureCoefficients.NP; i++)
                    {
                        p = a[k];
                        k--;
                        for (int j = 0; j < pressureCoefficients.NT; j++)
                        {
                            p = xT * p + a[k];
                            k--;
                        }
                        x = xP * x + p;
                    }
                    realPressure = x * pressureCoefficients.span + pressureCoefficients.zero;
                }
                // The temperature polynomial reuses xP and xT built from the pressure object's
                // offsets and multipliers.
                x = 0;
                p = 0;
                k = (temperatureCoefficients.NT + 1) * (temperatureCoefficients.NP + 1) - 1;
                a = temperatureCoefficients.coefficients;
                if (a != null)
                {
                    for (int i = 0; i <= temperatureCoefficients.NP; i++)
                    {
                        p = a[k];
                        k--;
                        for (int j = 0; j < temperatureCoefficients.NT; j++)
                        {
                            p = xT * p + a[k];
                            k--;
                        }
                        x = xP * x + p;
                    }
                    realTemperature = x * temperatureCoefficients.span + temperatureCoefficients.zero;
                }
            }
            catch 
            {

            }

        }
    #endregion

    // SAVE COEFFICIENT FILES
    #region Save Coefficient Files
    /// <summary>
    /// Method to save the coefficient object as the cff and cft files used for polynomial calculation
    /// REQUIRES:
    ///     THE FILENAME FOR THE CFF FILE
    ///     THE FILENAME FOR THE CFT FILE
    /// ENSURES:
    ///     SAVES THE OBJECT BOTH AS A CFF AND CFT FILE
    /// </summary>
    /// <param name="cffFileName"></param>
    /// <param name="cftFileName"></param>
    public void saveCoefficientFile(string cffFileName, string cftFileName)
    {
        this.pressureCoefficients.writeCoefficientFile(cffFileName, standardShortDateFormat);
        this.temperatureCoefficients.writeCoefficientFile(cftFileName, standardShortDateFormat);
    }
    #endregion
}
