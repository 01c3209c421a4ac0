/*
 * Holds one tool's calibration state: pressure-temperature, temperature-only and vibration data
 * sets (single channel or X/Y/Z axes), the calibration tools fitted from them or loaded from
 * coefficient files, and summary ranges. Each read method replaces a data object, rebuilds the
 * matching tool, and copies serial, date and ranges into shared fields, mostly only after the
 * stages report success. The calculate methods convert raw readings through whichever tool is
 * loaded. The getOutValues methods replay a data set through a tool to get residuals, which the
 * saveOutFile methods write as comma-separated text. Other methods recompute min/max values or
 * test two data or coefficient sets for exact equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Globalization;
namespace Talrafen;

/// <summary>
/// Every member is a public field or method. serialNumber, calibrationDate and the temperature
/// range are written by several read methods, so the last read that reaches those assignments
/// determines their values.
/// </summary>
public class calibrationObject
{
    /// <summary>
    /// Pressure and temperature data set whose raw and reference arrays are index-aligned. Both
    /// pressure getOutValues methods and both pressure save methods replay it, including when
    /// toolPolyCal was loaded from coefficient files.
    /// </summary>
    public datFileObject datFile;
    public tdatFileObject tdatFile;
    /// <summary>
    /// readVDatFile fills vdatFile, while readVDatFiles fills the three axis objects.
    /// </summary>
    public vdatFileObject vdatFile, vdatFileX, vdatFileY, vdatFileZ;

    /// <summary>
    /// Each tool is null until its read method builds it, and is reset to null at the start of
    /// every such read.
    /// </summary>
    public waveCal toolWaveCal;
    public polyCal toolPolyCal;
    public temperatureCal toolTemperatureCal;
    /// <summary>
    /// readVDatFile and readCoefficientFile_Vibration set toolPolyCal_Vibration. Only readVDatFiles
    /// sets the three axis tools, and only the axis tools are used by calculate_PolyCalVibration.
    /// </summary>
    public polyCal_Vibration toolPolyCal_Vibration, toolPolyCal_VibrationX, toolPolyCal_VibrationY, toolPolyCal_VibrationZ;

    /// <summary>
    /// Overwritten by whichever data or coefficient read last reached its copy step.
    /// </summary>
    public string serialNumber;
    public DateTime calibrationDate;

    /// <summary>
    /// Reference ranges taken from data or coefficient files. They stay 0 until a read or an
    /// updateMinMaxValues method sets them, and become infinite if recomputed from empty arrays.
    /// </summary>
    public double minimumPressure;
    public double minimumTemperature;
    public double minimumVibration;
    public double minimumVibrationX;
    public double minimumVibrationY;
    public double minimumVibrationZ;
    public double maximumPressure;
    public double maximumTemperature;
    public double maximumVibration;
    public double maximumVibrationX;
    public double maximumVibrationY;
    public double maximumVibrationZ;

    /// <summary>
    /// readDatFile fills these through the datFileObject constructor by reference, and
    /// readCoefficientFiles fills them from the coefficient objects. They are then passed as orders
    /// to the polyCal fit.
    /// </summary>
    public Int32 pressureNP;
    public Int32 pressureNT;
    public Int32 temperatureNP;
    public Int32 temperatureNT;

    /// <summary>
    /// The vdatFileObject constructor fills these by reference. The unsuffixed pair serves
    /// readVDatFile and readCoefficientFile_Vibration, and the suffixed pairs serve readVDatFiles.
    /// </summary>
    public Int32 vibrationNV;
    public Int32 vibrationNT;
    public Int32 vibrationNV_X;
    public Int32 vibrationNT_X;
    public Int32 vibrationNV_Y;
    public Int32 vibrationNT_Y;
    public Int32 vibrationNV_Z;
    public Int32 vibrationNT_Z;

    /// <summary>
    /// The constructor gives these flags initial values, and no other method here reads or changes
    /// them.
    /// </summary>
    public bool calibrationsOk;
    public bool calibrationsBlank;
    public bool datFileCompatible;
    public bool coefficientFileCompatible;

    /// <summary>
    /// saveOutFile_TemperatureCal uses this pattern in place of its dateFormat argument.
    /// </summary>
    private const string standardShortDateFormat = "yyyy/MM/dd";
    /// <summary>
    /// Used for every date and number written to output files, so the output does not depend on the
    /// machine's current culture.
    /// </summary>
    CultureInfo englishCanadaCultureInfo;

    /// <summary>
    /// Leaves every data object empty but non-null, so deepCopy can dereference them. Leaves every
    /// tool null, so the calculate methods do nothing until a read builds a tool.
    /// </summary>
    public calibrationObject()
    {
        englishCanadaCultureInfo = new CultureInfo("en-CA");

        datFile = new datFileObject();
        tdatFile = new tdatFileObject();
        vdatFile = new vdatFileObject();
        vdatFileX = new vdatFileObject();
        vdatFileY = new vdatFileObject();
        vdatFileZ = new vdatFileObject();

        // With a null tool, calculate methods write nothing and getOutValues methods return empty
        // lists.
        toolWaveCal = null;
        toolPolyCal = null;
        toolTemperatureCal = null;
        toolPolyCal_Vibration = null;
        toolPolyCal_VibrationX = null;
        toolPolyCal_VibrationY = null;
        toolPolyCal_VibrationZ = null;

        // Starts at the OLE Automation zero date, not at DateTime.MinValue.
        calibrationDate = DateTime.FromOADate(0);

        minimumPressure = 0;
        minimumTemperature = 0;
        minimumVibration = 0;
        minimumVibrationX = 0;
        minimumVibrationY = 0;
        minimumVibrationZ = 0;
        maximumPressure = 0;
        maximumTemperature = 0;
        maximumVibration = 0;
        maximumVibrationX = 0;
        maximumVibrationY = 0;
        maximumVibrationZ = 0;

        pressureNP = 0;
        pressureNT = 0;
        temperatureNP = 0;
        temperatureNT = 0;

        vibrationNV = 0;
        vibrationNT = 0;
        vibrationNV_X = 0;
        vibrationNT_X = 0;
        vibrationNV_Y = 0;
        vibrationNT_Y = 0;
        vibrationNV_Z = 0;
        vibrationNT_Z = 0;

        // Starting values of the status flags.
        calibrationsOk = false;
        calibrationsBlank = true;
        datFileCompatible = true;
        coefficientFileCompatible = false;
    }

    /// <summary>
    /// MemberwiseClone first copies every number, flag and reference. The lines after it replace
    /// each data object and each non-null tool with its own deep copy, so the two instances stop
    /// sharing mutable data. All six data fields must be non-null, as the constructor leaves them.
    /// The culture object and the serial string stay shared by reference.
    /// </summary>
    public calibrationObject deepCopy()
    {
        calibrationObject returnCalibrationObject = (calibrationObject)this.MemberwiseClone();

        returnCalibrationObject.datFile = this.datFile.deepCopy();
        returnCalibrationObject.tdatFile = this.tdatFile.deepCopy();
        returnCalibrationObject.vdatFile = this.vdatFile.deepCopy();
        returnCalibrationObject.vdatFileX = this.vdatFileX.deepCopy();
        returnCalibrationObject.vdatFileY = this.vdatFileY.deepCopy();
        returnCalibrationObject.vdatFileZ = this.vdatFileZ.deepCopy();

        // Each tool is copied only when present, and a null tool stays null in the clone through
        // MemberwiseClone.
        if (this.toolPolyCal != null) { returnCalibrationObject.toolPolyCal = this.toolPolyCal.deepCopy(); }
        if (this.toolWaveCal != null) { returnCalibrationObject.toolWaveCal = this.toolWaveCal.deepCopy(); }
        if (this.toolTemperatureCal != null) { returnCalibrationObject.toolTemperatureCal = this.toolTemperatureCal.deepCopy(); }
        if (this.toolPolyCal_Vibration != null) { returnCalibrationObject.toolPolyCal_Vibration = this.toolPolyCal_Vibration.deepCopy(); }
        if (this.toolPolyCal_VibrationX != null) { returnCalibrationObject.toolPolyCal_VibrationX = this.toolPolyCal_VibrationX.deepCopy(); }
        if (this.toolPolyCal_VibrationY != null) { returnCalibrationObject.toolPolyCal_VibrationY = this.toolPolyCal_VibrationY.deepCopy(); }
        if (this.toolPolyCal_VibrationZ != null) { returnCalibrationObject.toolPolyCal_VibrationZ = this.toolPolyCal_VibrationZ.deepCopy(); }

        // Rebuilt from year, month and day only, so any time-of-day part of the source date is
        // dropped in the copy.
        returnCalibrationObject.calibrationDate = new DateTime(this.calibrationDate.Year, this.calibrationDate.Month, this.calibrationDate.Day);

        return returnCalibrationObject;
    }

    /****************************************/
    /** READ FILES                         **/
    /****************************************/

    // .dat [pressure, temperature] -> used to calculate toolWaveCal and toolPolyCal
    public bool readDatFile(string fileName)
    {
        // The readiness flag is passed through each constructor by reference and checked before
        // the next stage. The stages are: parse the file, fit toolWaveCal, fit toolPolyCal, then
        // copy the summary fields.
        bool datFileReady = false;
        // Both tools are cleared first, so an empty name or a failed parse leaves no tool from an
        // earlier file.
        toolWaveCal = null;
        toolPolyCal = null;
        // An empty name returns false and leaves datFile and the summary fields unchanged.
        if (fileName != "")
        {
            // Replaces datFile even if parsing fails. The four orders are written into this
            // object's fields through the refs.
            datFile = new datFileObject(fileName, ref pressureNP, ref pressureNT, ref temperatureNP, ref temperatureNT, ref datFileReady);

            if (datFileReady)
            {
                // The tool object stays in its field even when its constructor clears the flag. So
                // the return value, not a null check, shows whether the fit worked.
                toolWaveCal = new waveCal(datFile, ref datFileReady);

                if (datFileReady)
                {
                    // Uses the orders just read from the file. The two 0.01 arguments match those
                    // passed to every vibration fit in this class.
                    toolPolyCal = new polyCal(datFile,
                                               this.pressureNP, this.pressureNT, this.temperatureNP, this.temperatureNT,
                                               0.01, 0.01, ref datFileReady);

                    if (datFileReady)
                    {
                        // Serial, date and both ranges change only when parsing and both fits
                        // succeed.
                        serialNumber = datFile.serialNumber;
                        calibrationDate = datFile.calibrationDate;
                        minimumPressure = datFile.minimumRealPressure;
                        minimumTemperature = datFile.minimumRealTemperature;
                        maximumPressure = datFile.maximumRealPressure;
                        maximumTemperature = datFile.maximumRealTemperature;
                    }
                }
            }
        }

        // Returns true only when parse, wave fit and polynomial fit all succeeded.
        return datFileReady;
    }

    // .dat.cff [], .dat.cft [] -> used to calculate toolPolyCal
    public bool readCoefficientFiles(string pressureCoefficientsFileName, string temperatureCoefficientsFileName, ref bool cffReady, ref bool cftReady)
    {

        // Both flags are reset, so a caller sees only this call's outcome, even when a name is
        // empty and nothing is loaded.
        cffReady = false;
        cftReady = false;
        bool readOk = false;

        // Only toolPolyCal is replaced, and toolWaveCal and datFile stay as they were.
        // getOutValues_Coefficients later replays the current datFile through these coefficients.
        toolPolyCal = null;

        // Both names must be non-empty. Otherwise the method returns false with toolPolyCal null
        // and no field changed.
        if (pressureCoefficientsFileName != "")
        {
            if (temperatureCoefficientsFileName != "")
            {
                toolPolyCal = new polyCal(pressureCoefficientsFileName, temperatureCoefficientsFileName, ref cffReady, ref cftReady);
                // Serial and date come from the pressure coefficients and are copied before
                // cffReady is tested, so they change even when the pressure file fails.
                serialNumber = toolPolyCal.PressureCoefficients.serialNumber;
                calibrationDate = toolPolyCal.PressureCoefficients.calibrationDate;
                if (cffReady)
                {
                    // Orders and ranges are copied for each file separately. A good temperature
                    // file still updates its fields when the pressure file fails, and the reverse
                    // also holds.
                    this.pressureNP = toolPolyCal.PressureCoefficients.NP;
                    this.pressureNT = toolPolyCal.PressureCoefficients.NT;
                    this.minimumPressure = toolPolyCal.PressureCoefficients.PMIN;
                    this.maximumPressure = toolPolyCal.PressureCoefficients.PMAX;
                }
                if (cftReady)
                {
                    this.temperatureNP = toolPolyCal.TemperatureCoefficients.NP;
                    this.temperatureNT = toolPolyCal.TemperatureCoefficients.NT;
                    this.minimumTemperature = toolPolyCal.TemperatureCoefficients.TMIN;
                    this.maximumTemperature = toolPolyCal.TemperatureCoefficients.TMAX;
                }

                // Non-short-circuit AND of two flags that are already computed, true only if both
                // files loaded.
                readOk = cffReady & cftReady;
            }
        }

        return readOk;
    }
    /// <summary>
    /// Same flow as the file-name overload, except that a null stream, not an empty name, is the
    /// reason to skip loading.
    /// </summary>
    public bool readCoefficientFiles(Stream pressureCoefficientsStream, Stream temperatureCoefficientsStream, ref bool cffReady, ref bool cftReady)
    {

        cffReady = false;
        cftReady = false;
        bool readOk = false;

        toolPolyCal = null;

        if (pressureCoefficientsStream != null)
        {
            if (temperatureCoefficientsStream != null)
            {
                toolPolyCal = new polyCal(pressureCoefficientsStream, temperatureCoefficientsStream, ref cffReady, ref cftReady);
                // As in the file-name overload, serial and date are taken before cffReady is
                // tested.
                serialNumber = toolPolyCal.PressureCoefficients.serialNumber;
                calibrationDate = toolPolyCal.PressureCoefficients.calibrationDate;
                if (cffReady)
                {
                    this.pressureNP = toolPolyCal.PressureCoefficients.NP;
                    this.pressureNT = toolPolyCal.PressureCoefficients.NT;
                    this.minimumPressure = toolPolyCal.PressureCoefficients.PMIN;
                    this.maximumPressure = toolPolyCal.PressureCoefficients.PMAX;
                }
                if (cftReady)
                {
                    this.temperatureNP = toolPolyCal.TemperatureCoefficients.NP;
                    this.temperatureNT = toolPolyCal.TemperatureCoefficients.NT;
                    this.minimumTemperature = toolPolyCal.TemperatureCoefficients.TMIN;
                    this.maximumTemperature = toolPolyCal.TemperatureCoefficients.TMAX;
                }

                readOk = cffReady & cftReady;
            }
        }

        return readOk;
    }

    //.vib.cff -> used to calculate toolPolyCal_Vibration
    public bool readCoefficientFile_Vibration(string fileName)
    {
        // The return value is the coefficient reader's flag, false for an empty name.
        bool vcfReady = false;
        // Cleared first so that a failed read leaves no vibration tool from an earlier file. The
        // axis tools are not touched.
        toolPolyCal_Vibration = null;
        if (fileName != "")
        {
            // The tool is assigned even if the reader clears vcfReady.
            toolPolyCal_Vibration = new polyCal_Vibration(fileName, ref vcfReady);

            if (vcfReady)
            {
                // Serial, date, orders and range are copied only after a successful read.
                serialNumber = toolPolyCal_Vibration.VibrationCoefficients.serialNumber;
                calibrationDate = toolPolyCal_Vibration.VibrationCoefficients.calibrationDate;
                vibrationNV = toolPolyCal_Vibration.VibrationCoefficients.NV;
                vibrationNT = toolPolyCal_Vibration.VibrationCoefficients.NT;

                minimumVibration = toolPolyCal_Vibration.VibrationCoefficients.VMIN;
                maximumVibration = toolPolyCal_Vibration.VibrationCoefficients.VMAX;
            }
        }

        return vcfReady;
    }
    /// <summary>
    /// Unlike the file-name overload, success copies only serial and date. vibrationNV,
    /// vibrationNT, minimumVibration and maximumVibration keep their earlier values.
    /// </summary>
    public bool readCoefficientFile_Vibration(Stream fileNameStream)
    {
        bool vcfReady = false;
        toolPolyCal_Vibration = null;
        if (fileNameStream != null)
        {
            toolPolyCal_Vibration = new polyCal_Vibration(fileNameStream, ref vcfReady);

            if (vcfReady)
            {
                serialNumber = toolPolyCal_Vibration.VibrationCoefficients.serialNumber;
                calibrationDate = toolPolyCal_Vibration.VibrationCoefficients.calibrationDate;
            }
        }

        return vcfReady;
    }

    //tdat -> used to calculate toolTemperatureCal
    public bool readTDatFile(string fileName)
    {
        // Steps: parse, then fit toolTemperatureCal only if the parse succeeded, then copy serial,
        // date and temperature range only if both succeeded.
        bool tdatFileReady = false;
        toolTemperatureCal = null;
        if (fileName != "")
        {
            // Replaces tdatFile even on failure. The pressure data set and its tools are
            // untouched.
            tdatFile = new tdatFileObject(fileName, ref tdatFileReady);

            // The fit overwrites the same flag, so the check below sees the fit's result.
            if (tdatFileReady) { toolTemperatureCal = new temperatureCal(tdatFile, ref tdatFileReady); }

            if (tdatFileReady)
            {
                serialNumber = tdatFile.serialNumber;
                calibrationDate = tdatFile.calibrationDate;
                minimumTemperature = tdatFile.minimumRealTemperature;
                maximumTemperature = tdatFile.maximumRealTemperature;
            }
        }

        return tdatFileReady;
    }

    // dat -> used to calculate toolPolyCal_Vibration
    public bool readVDatFile(string fileName)
    {
        // Clears toolPolyCal_Vibration, so a failed read leaves no tool from an earlier file. The
        // axis tools are not touched.
        bool vdatFileReady = false;
        toolPolyCal_Vibration = null;
        if (fileName != "")
        {
            // Writes the vibration and temperature orders into vibrationNV and vibrationNT through
            // the refs.
            vdatFile = new vdatFileObject(fileName, ref vibrationNV, ref vibrationNT, ref vdatFileReady);

            if (vdatFileReady)
            {
                toolPolyCal_Vibration = new polyCal_Vibration(vdatFile,
                                                                this.vibrationNV, this.vibrationNT,
                                                                0.01, 0.01, ref vdatFileReady);

                // These run once the parse succeeds, before the fit's result is checked. So a
                // failed fit still updates serial, date and both ranges while the method returns
                // false.
                serialNumber = vdatFile.serialNumber;
                calibrationDate = vdatFile.calibrationDate;
                minimumVibration = vdatFile.minimumRealVibration;
                maximumVibration = vdatFile.maximumRealVibration;
                minimumTemperature = vdatFile.minimumRealTemperature;
                maximumTemperature = vdatFile.maximumRealTemperature;
            }
        }

        return vdatFileReady;
    }

    // dat -> used to calculate toolPolyCal_Vibration
    public bool readVDatFiles(string fileNameX, string fileNameY, string fileNameZ)
    {
        // Axes are handled strictly as X, then Y, then Z. Each axis is parsed and fitted only
        // after the previous stage set the shared flag to true, and the first failure stops the
        // chain with false.
        bool vdatFileReady = false;
        // All three axis tools are cleared up front. After a failure on Y, for example, X holds a
        // fitted tool while Z stays null.
        toolPolyCal_VibrationX = null;
        toolPolyCal_VibrationY = null;
        toolPolyCal_VibrationZ = null;

        // Only fileNameX is tested for emptiness. An empty X name returns false with nothing
        // parsed and all axis tools null.
        if (fileNameX != "")
        {
            vdatFileX = new vdatFileObject(fileNameX, ref vibrationNV_X, ref vibrationNT_X, ref vdatFileReady);
            if (vdatFileReady)
            {
                // Fits X with the orders its constructor just wrote through the refs.
                toolPolyCal_VibrationX = new polyCal_Vibration(vdatFileX, this.vibrationNV_X, this.vibrationNT_X, 0.01, 0.01, ref vdatFileReady);
                if (vdatFileReady)
                {
                    // Each axis's vibration range is copied as soon as that axis fits. Earlier
                    // axes keep their new ranges when a later axis fails.
                    minimumVibrationX = vdatFileX.minimumRealVibration;
                    maximumVibrationX = vdatFileX.maximumRealVibration;
                    // fileNameY is passed with no emptiness test, and the constructor's flag
                    // decides whether Y is fitted and Z attempted.
                    vdatFileY = new vdatFileObject(fileNameY, ref vibrationNV_Y, ref vibrationNT_Y, ref vdatFileReady);
                    if (vdatFileReady)
                    {
                        toolPolyCal_VibrationY = new polyCal_Vibration(vdatFileY, this.vibrationNV_Y, this.vibrationNT_Y, 0.01, 0.01, ref vdatFileReady);
                        if (vdatFileReady)
                        {
                            minimumVibrationY = vdatFileY.minimumRealVibration;
                            maximumVibrationY = vdatFileY.maximumRealVibration;
                            vdatFileZ = new vdatFileObject(fileNameZ, ref vibrationNV_Z, ref vibrationNT_Z, ref vdatFileReady);
                            if (vdatFileReady)
                            {
                                toolPolyCal_VibrationZ = new polyCal_Vibration(vdatFileZ, this.vibrationNV_Z, this.vibrationNT_Z, 0.01, 0.01, ref vdatFileReady);
                                if (vdatFileReady)
                                {
                                    minimumVibrationZ = vdatFileZ.minimumRealVibration;
                                    maximumVibrationZ = vdatFileZ.maximumRealVibration;
                                    // Serial, date and temperature range are taken from the X
                                    // file, and only after all three axes fit.
                                    serialNumber = vdatFileX.serialNumber;
                                    calibrationDate = vdatFileX.calibrationDate;
                                    minimumTemperature = vdatFileX.minimumRealTemperature;
                                    maximumTemperature = vdatFileX.maximumRealTemperature;
                                }
                            }
                        }
                    }
                }
            }
        }

        return vdatFileReady;
    }

    /****************************************/
    /** CODE                               **/
    /****************************************/

    //Value Out... "pressure" (WaveCal)
    public void calculate_WaveCal(double rawPressure, double rawTemperature, ref double realPressure, ref double realTemperature)
    {
        // Without a tool nothing is written, so the caller's realPressure and realTemperature keep
        // the values they came in with.
        if (this.toolWaveCal != null)
        { this.toolWaveCal.calculate(rawPressure, rawTemperature, ref realPressure, ref realTemperature); }
    }

    //Value Out... "pressure" (PolyCal)
    public void calculate_PolyCal(double rawPressure, double rawTemperature, ref double realPressure, ref double realTemperature)
    {
        // Uses toolPolyCal whether readDatFile fitted it or readCoefficientFiles loaded it.
        if (this.toolPolyCal != null)
        { this.toolPolyCal.calculate(rawPressure, rawTemperature, ref realPressure, ref realTemperature); }
    }

    //Value Out... Temperature
    public void calculate_TemperatureCal(double rawTemperature, ref double realTemperature)
    {
        // Leaves realTemperature unchanged when toolTemperatureCal is null.
        if (this.toolTemperatureCal != null)
        { this.toolTemperatureCal.calculate(rawTemperature, ref realTemperature); }
    }

    //Value Out... Vibration (PolyCal)
    public void calculate_PolyCalVibration(double rawVibrationX, double rawTemperatureX,
                                           double rawVibrationY, double rawTemperatureY,
                                           double rawVibrationZ, double rawTemperatureZ,
                                           ref double realVibrationX, ref double realVibrationY, ref double realVibrationZ)
    {
        // Each axis is converted independently with its own raw temperature. An axis without a
        // tool leaves its output unchanged while the others still convert. toolPolyCal_Vibration
        // is not used here.
        if (this.toolPolyCal_VibrationX != null)
        { this.toolPolyCal_VibrationX.calculate(rawVibrationX, rawTemperatureX, ref realVibrationX); }
        if (this.toolPolyCal_VibrationY != null)
        { this.toolPolyCal_VibrationY.calculate(rawVibrationY, rawTemperatureY, ref realVibrationY); }
        if (this.toolPolyCal_VibrationZ != null)
        { this.toolPolyCal_VibrationZ.calculate(rawVibrationZ, rawTemperatureZ, ref realVibrationZ); }
    }

    /// <summary>
    /// Replays every datFile row through toolWaveCal and reports residuals, calculated minus
    /// reference, for pressure and temperature. The lists hold signed residuals, while the minimum,
    /// maximum and average refs use absolute values. With no tool or no rows, the lists stay empty,
    /// minimums stay positive infinity, maximums stay negative infinity and averages stay 0.
    /// </summary>
    public void getOutValues_WaveCal(ref List<double> pressureOutArray, ref List<double> temperatureOutArray,
                                     ref List<double> pressureCalculatedArray, ref List<double> temperatureCalculatedArray,
                                     ref double minimumPressureOut, ref double maximumPressureOut,
                                     ref double minimumTemperatureOut, ref double maximumTemperatureOut,
                                     ref double pressureOutAverage, ref double temperatureOutAverage)
    {

        minimumPressureOut = Double.PositiveInfinity;
        minimumTemperatureOut = Double.PositiveInfinity;
        maximumPressureOut = Double.NegativeInfinity;
        maximumTemperatureOut = Double.NegativeInfinity;
        pressureOutAverage = 0;
        temperatureOutAverage = 0;

        // Cleared here, so lists from an earlier call hold only this call's rows afterwards.
        pressureCalculatedArray.Clear();
        temperatureCalculatedArray.Clear();
        pressureOutArray.Clear();
        temperatureOutArray.Clear();

        if (this.toolWaveCal != null)
        {
            double realPressureCalculated;
            double realTemperatureCalculated;

            // The loop bound is rawPressureArray.Count, but each row also indexes
            // rawTemperatureArray and both reference arrays, so all four must be at least that
            // long.
            for (int i = 0; i < datFile.rawPressureArray.Count; i++)
            {
                // Outputs are seeded with the reference values, so if the tool leaves an output
                // unchanged, its residual is exactly 0.
                realPressureCalculated = datFile.realPressureArray[i];
                realTemperatureCalculated = datFile.realTemperatureArray[i];
                this.toolWaveCal.calculate(datFile.rawPressureArray[i], datFile.rawTemperatureArray[i],
                                            ref realPressureCalculated, ref realTemperatureCalculated);
                pressureCalculatedArray.Add(realPressureCalculated);
                temperatureCalculatedArray.Add(realTemperatureCalculated);

                // A residual is positive when the calibrated value is above the reference.
                double pressureOut = realPressureCalculated - datFile.realPressureArray[i];
                double temperatureOut = realTemperatureCalculated - datFile.realTemperatureArray[i];

                // Minimum and maximum compare absolute values, so a residual of -0.5 counts as
                // 0.5.
                if (Math.Abs(pressureOut) < minimumPressureOut)
                { minimumPressureOut = Math.Abs(pressureOut); }
                if (Math.Abs(pressureOut) > maximumPressureOut)
                { maximumPressureOut = Math.Abs(pressureOut); }
                if (Math.Abs(temperatureOut) < minimumTemperatureOut)
                { minimumTemperatureOut = Math.Abs(temperatureOut); }
                if (Math.Abs(temperatureOut) > maximumTemperatureOut)
                { maximumTemperatureOut = Math.Abs(temperatureOut); }

                // Each absolute residual is divided by the row count before it is added, which
                // accumulates the mean directly. For example, residuals 0.2 and -0.4 over 2 rows
                // give 0.1 + 0.2 = 0.3, with minimum 0.2 and maximum 0.4.
                pressureOutAverage = pressureOutAverage + Math.Abs(pressureOut) / datFile.rawPressureArray.Count;
                temperatureOutAverage = temperatureOutAverage + Math.Abs(temperatureOut) / datFile.rawPressureArray.Count;

                pressureOutArray.Add(pressureOut);
                temperatureOutArray.Add(temperatureOut);

            }
        }
    }

    /// <summary>
    /// Same computation as getOutValues_WaveCal, but through toolPolyCal while still replaying
    /// datFile. When toolPolyCal came from coefficient files, datFile is whatever data set was last
    /// read, or the empty one from the constructor.
    /// </summary>
    public void getOutValues_Coefficients(ref List<double> pressureOutArray, ref List<double> temperatureOutArray,
                                         ref List<double> pressureCalculatedArray, ref List<double> temperatureCalculatedArray,
                                         ref double minimumPressureOut, ref double maximumPressureOut,
                                         ref double minimumTemperatureOut, ref double maximumTemperatureOut,
                                         ref double pressureOutAverage, ref double temperatureOutAverage)
    {

        minimumPressureOut = Double.PositiveInfinity;
        minimumTemperatureOut = Double.PositiveInfinity;
        maximumPressureOut = Double.NegativeInfinity;
        maximumTemperatureOut = Double.NegativeInfinity;
        pressureOutAverage = 0;
        temperatureOutAverage = 0;

        pressureCalculatedArray.Clear();
        temperatureCalculatedArray.Clear();
        pressureOutArray.Clear();
        temperatureOutArray.Clear();

        // With toolPolyCal null, the outputs keep the infinite sentinels and zero averages set
        // above.
        if (this.toolPolyCal != null)
        {
            double realPressureCalculated;
            double realTemperatureCalculated;

            for (int i = 0; i < datFile.rawPressureArray.Count; i++)
            {
                realPressureCalculated = datFile.realPressureArray[i];
                realTemperatureCalculated = datFile.realTemperatureArray[i];
                this.toolPolyCal.calculate(datFile.rawPressureArray[i], datFile.rawTemperatureArray[i],
                                            ref realPressureCalculated, ref realTemperatureCalculated);
                pressureCalculatedArray.Add(realPressureCalculated);
                temperatureCalculatedArray.Add(realTemperatureCalculated);

                double pressureOut = realPressureCalculated - datFile.realPressureArray[i];
                double temperatureOut = realTemperatureCalculated - datFile.realTemperatureArray[i];

                if (Math.Abs(pressureOut) < minimumPressureOut)
                { minimumPressureOut = Math.Abs(pressureOut); }
                if (Math.Abs(pressureOut) > maximumPressureOut)
                { maximumPressureOut = Math.Abs(pressureOut); }
                if (Math.Abs(temperatureOut) < minimumTemperatureOut)
                { minimumTemperatureOut = Math.Abs(temperatureOut); }
                if (Math.Abs(temperatureOut) > maximumTemperatureOut)
                { maximumTemperatureOut = Math.Abs(temperatureOut); }

                pressureOutAverage = pressureOutAverage + Math.Abs(pressureOut) / datFile.rawPressureArray.Count;
                temperatureOutAverage = temperatureOutAverage + Math.Abs(temperatureOut) / datFile.rawPressureArray.Count;

                pressureOutArray.Add(pressureOut);
                temperatureOutArray.Add(temperatureOut);
            }
        }
    }

    /// <summary>
    /// Replays tdatFile through toolTemperatureCal and returns signed temperature residuals plus
    /// the mean of their absolute values. Unlike the other getOutValues methods, it does not reset
    /// the minimum and maximum, so they continue from the values the caller passes in.
    /// </summary>
    public void getOutValues_TemperatureCal(ref List<double> temperatureOutArray, ref List<double> temperatureCalculatedArray,
                                            ref double minimumTemperatureOut, ref double maximumTemperatureOut,
                                            ref double temperatureOutAverage)
    {
        // Only the average is reset. The two extremes keep the caller's values.
        temperatureOutAverage = 0;

        temperatureOutArray.Clear();
        temperatureCalculatedArray.Clear();

        if (this.toolTemperatureCal != null)
        {
            double temperatureCalculated;
            // The bound is rawTemperatureArray.Count, and realTemperatureArray must be at least
            // that long.
            for (int i = 0; i < tdatFile.rawTemperatureArray.Count; i++)
            {
                // Seeded with the reference, so if the tool leaves the output unchanged, the
                // residual is 0.
                temperatureCalculated = tdatFile.realTemperatureArray[i];
                toolTemperatureCal.calculate(tdatFile.rawTemperatureArray[i], ref temperatureCalculated);
                temperatureCalculatedArray.Add(temperatureCalculated);

                double temperatureOut = temperatureCalculated - tdatFile.realTemperatureArray[i];

                // Compared against the caller's starting values, so a caller-supplied minimum of 0
                // is never replaced, because an absolute value cannot be below 0.
                if (Math.Abs(temperatureOut) < minimumTemperatureOut)
                { minimumTemperatureOut = Math.Abs(temperatureOut); }
                if (Math.Abs(temperatureOut) > maximumTemperatureOut)
                { maximumTemperatureOut = Math.Abs(temperatureOut); }

                // Same running mean of absolute residuals as the pressure methods. For example,
                // residuals 0.3 and -0.1 over 2 rows give 0.2.
                temperatureOutAverage = temperatureOutAverage + Math.Abs(temperatureOut) / tdatFile.rawTemperatureArray.Count;

                temperatureOutArray.Add(temperatureOut);
            }
        }
    }

    /// <summary>
    /// The tool and data set are arguments, so one method serves the single-channel pair and each
    /// axis pair. The vdatFile parameter hides the field of the same name. When a tool is given,
    /// vdatFile must be non-null, because its arrays are read in the loop.
    /// </summary>
    public void getOutValues_PolyCalVibration(polyCal_Vibration polyCalVibration, vdatFileObject vdatFile,
                                              ref List<double> vibrationOutArray, ref List<double> vibrationCalculatedArray,
                                              ref double minimumVibrationOut, ref double maximumVibrationOut,
                                              ref double vibrationOutAverage)
    {
        minimumVibrationOut = Double.PositiveInfinity;
        maximumVibrationOut = Double.NegativeInfinity;
        vibrationOutAverage = 0;

        // Cleared so that the lists hold only this call's rows.
        vibrationCalculatedArray.Clear();
        vibrationOutArray.Clear();

        if (polyCalVibration != null)
        {
            double vibrationCalculated;
            // Bounded by rawVibrationArray.Count, and realVibrationArray and rawTemperatureArray
            // must be at least that long.
            for (int i = 0; i < vdatFile.rawVibrationArray.Count; i++)
            {
                // Seeded with the reference so that an untouched output gives a zero residual.
                vibrationCalculated = vdatFile.realVibrationArray[i];
                // Each row's raw vibration is converted together with that row's raw temperature.
                polyCalVibration.calculate(vdatFile.rawVibrationArray[i], vdatFile.rawTemperatureArray[i], ref vibrationCalculated);
                vibrationCalculatedArray.Add(vibrationCalculated);

                double vibrationOut = vibrationCalculated - vdatFile.realVibrationArray[i];

                if (Math.Abs(vibrationOut) < minimumVibrationOut)
                { minimumVibrationOut = Math.Abs(vibrationOut); }
                if (Math.Abs(vibrationOut) > maximumVibrationOut)
                { maximumVibrationOut = Math.Abs(vibrationOut); }

                // Accumulates the mean absolute residual. For example, residuals 0.03 and -0.01
                // over 2 rows give 0.02.
                vibrationOutAverage = vibrationOutAverage + Math.Abs(vibrationOut) / vdatFile.rawVibrationArray.Count;

                vibrationOutArray.Add(vibrationOut);
            }
        }
    }

    // Out files

    public void saveOutFile_WaveCal(string outFileName, string dateFormat)
    {
        // When toolWaveCal is null, no file is created and nothing is written. Otherwise
        // outFileName is created or overwritten. dateFormat is applied with the en-CA culture.
        List<double> pressureCalculatedArray = new List<double>();
        List<double> temperatureCalculatedArray = new List<double>();

        List<double> pressureOutArray = new List<double>();
        List<double> temperatureOutArray = new List<double>();
        // These locals only receive results, and getOutValues_WaveCal resets all of them before
        // use.
        double minimumPressureOut = 0;
        double minimumTemperatureOut = 0;
        double pressureOutAverage = 0;
        double temperatureOutAverage = 0;
        double maximumPressureOut = 0;
        double maximumTemperatureOut = 0;

        if (this.toolWaveCal != null)
        {
            // A StreamWriter opened on a path creates the file or truncates an existing one. The
            // using block flushes and closes it even if a write throws.
            using (StreamWriter sw = new StreamWriter(outFileName))
            {

                if (sw != null)
                {

                    // Residuals are computed before the header so that each data row can index
                    // pressureOutArray and temperatureOutArray.
                    getOutValues_WaveCal(ref pressureOutArray, ref temperatureOutArray,
                                         ref pressureCalculatedArray, ref temperatureCalculatedArray,
                                         ref minimumPressureOut, ref maximumPressureOut,
                                         ref minimumTemperatureOut, ref maximumTemperatureOut,
                                         ref pressureOutAverage, ref temperatureOutAverage);

                    // The header has five lines: serial and formatted date, the method name,
                    // column titles, one serial per column, then units.
                    sw.WriteLine(datFile.serialNumber + " " + datFile.calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));
                    sw.WriteLine("WaveCal");
                    // Column titles come from datFile's labels, followed by two fixed titles for
                    // the residual columns.
                    sw.WriteLine(datFile.pressureLabel + ", " + datFile.temperatureLabel + ", Pressure Out, Temperature Out");
                    sw.WriteLine(datFile.serialNumber + ", " + datFile.serialNumber + ", " + datFile.serialNumber + ", " + datFile.serialNumber);
                    sw.WriteLine(datFile.pressureUnitsLabel + ", " + datFile.temperatureUnitsLabel + ", Out, Out");

                    // Rows are counted by realPressureArray, while the residuals were counted by
                    // rawPressureArray, so the two arrays must have equal length.
                    for (Int32 i = 0; i < datFile.realPressureArray.Count; i++)
                    {
                        // Reference values get two decimals and residuals fifteen. For example,
                        // 1.5 becomes 1.50 and a residual of -0.25 becomes -0.250000000000000.
                        sw.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", datFile.realPressureArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F2}", datFile.realTemperatureArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F15}", pressureOutArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F15}", temperatureOutArray[i]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same layout as saveOutFile_WaveCal, but through toolPolyCal. The first line takes serial and
    /// date from the pressure coefficients, and the fourth line lists the four polynomial orders
    /// instead of serial numbers.
    /// </summary>
    public void saveOutFile_Coefficients(string outFileName, string dateFormat)
    {
        List<double> pressureCalculatedArray = new List<double>();
        List<double> temperatureCalculatedArray = new List<double>();

        List<double> pressureOutArray = new List<double>();
        List<double> temperatureOutArray = new List<double>();
        double minimumPressureOut = 0;
        double minimumTemperatureOut = 0;
        double pressureOutAverage = 0;
        double temperatureOutAverage = 0;
        double maximumPressureOut = 0;
        double maximumTemperatureOut = 0;

        // Nothing is written and no file is created without a toolPolyCal.
        if (this.toolPolyCal != null)
        {
            using (StreamWriter sw = new StreamWriter(outFileName))
            {
                if (sw != null)
                {
                    getOutValues_Coefficients(ref pressureOutArray, ref temperatureOutArray,
                                              ref pressureCalculatedArray, ref temperatureCalculatedArray,
                                              ref minimumPressureOut, ref maximumPressureOut,
                                              ref minimumTemperatureOut, ref maximumTemperatureOut,
                                              ref pressureOutAverage, ref temperatureOutAverage);

                    // Serial and date come from the coefficient object, while labels and rows
                    // still come from datFile.
                    sw.WriteLine(toolPolyCal.PressureCoefficients.serialNumber + " " + toolPolyCal.PressureCoefficients.calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));
                    sw.WriteLine("PolyCal");
                    sw.WriteLine(datFile.pressureLabel + ", " + datFile.temperatureLabel + ", Pressure Out, Temperature Out");
                    // For example, pressure orders NT 3 and NP 4 with temperature orders 2 and 2
                    // give "CFF_NT:3, CFF_NP:4, CFT_NT:2, CFT_NP:2".
                    sw.WriteLine("CFF_NT:" + Convert.ToString(toolPolyCal.PressureCoefficients.NT) + ", CFF_NP:" + Convert.ToString(toolPolyCal.PressureCoefficients.NP) +
                                 ", CFT_NT:" + Convert.ToString(toolPolyCal.TemperatureCoefficients.NT) + ", CFT_NP:" + Convert.ToString(toolPolyCal.TemperatureCoefficients.NP));
                    sw.WriteLine(datFile.pressureUnitsLabel + ", " + datFile.temperatureUnitsLabel + ", Out, Out");

                    for (Int32 i = 0; i < datFile.realPressureArray.Count; i++)
                    {
                        sw.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", datFile.realPressureArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F2}", datFile.realTemperatureArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F15}", pressureOutArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F15}", temperatureOutArray[i]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes temperature residuals from tdatFile with the same five-line header layout, fixed
    /// titles and a fixed "degC" unit. dateFormat is accepted, but the date is formatted with
    /// standardShortDateFormat.
    /// </summary>
    public void saveOutFile_TemperatureCal(string outFileName, string dateFormat)
    {
        List<double> temperatureCalculatedArray = new List<double>();

        List<double> temperatureOutArray = new List<double>();
        double minimumTemperatureOut = 0;
        double temperatureOutAverage = 0;
        double maximumTemperatureOut = 0;

        if (this.toolTemperatureCal != null)
        {
            using (StreamWriter sw = new StreamWriter(outFileName))
            {
                if (sw != null)
                {
                    // The statistics are computed but not written, so only the per-row residuals
                    // reach the file.
                    getOutValues_TemperatureCal(ref temperatureOutArray, ref temperatureCalculatedArray,
                                                ref minimumTemperatureOut, ref maximumTemperatureOut,
                                                ref temperatureOutAverage);

                    sw.WriteLine(tdatFile.serialNumber + " " + tdatFile.calibrationDate.ToString(standardShortDateFormat, englishCanadaCultureInfo));
                    sw.WriteLine("TemperatureCal");
                    sw.WriteLine("Temperature, Temperature Out");
                    // The serial is repeated once per column, matching the two data columns.
                    sw.WriteLine(tdatFile.serialNumber + ", " + tdatFile.serialNumber);
                    sw.WriteLine("degC, Out");

                    // Rows are counted by rawTemperatureArray, the same bound that built
                    // temperatureOutArray.
                    for (Int32 i = 0; i < tdatFile.rawTemperatureArray.Count; i++)
                    {
                        sw.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", tdatFile.realTemperatureArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F15}", temperatureOutArray[i]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// The caller chooses the tool and data set, for example toolPolyCal_VibrationX with vdatFileX.
    /// The vdatFile parameter hides the field. Without a tool, no file is created.
    /// </summary>
    public void saveOutFile_PolyCalVibration(string outFileName, string dateFormat, polyCal_Vibration polyCalVibration, vdatFileObject vdatFile)
    {
        List<double> vibrationCalculatedArray = new List<double>();
        List<double> vibrationOutArray = new List<double>();
        double minimumVibrationOut = 0;
        double vibrationOutAverage = 0;
        double maximumVibrationOut = 0;

        if (polyCalVibration != null)
        {
            using (StreamWriter sw = new StreamWriter(outFileName))
            {
                if (sw != null)
                {
                    getOutValues_PolyCalVibration(polyCalVibration, vdatFile,
                                                 ref vibrationOutArray, ref vibrationCalculatedArray,
                                                 ref minimumVibrationOut, ref maximumVibrationOut,
                                                 ref vibrationOutAverage);

                    // The date comes from the tool's coefficient object, formatted with the given
                    // pattern and culture.
                    sw.WriteLine(polyCalVibration.VibrationCoefficients.serialNumber + " " + polyCalVibration.VibrationCoefficients.calibrationDate.ToString(dateFormat, englishCanadaCultureInfo));
                    sw.WriteLine("PolyCalVibration");
                    sw.WriteLine(vdatFile.vibrationLabel + ", Vibration Out");
                    // For example, orders NT 2 and NV 3 give "NT:2, NV:3".
                    sw.WriteLine("NT:" + Convert.ToString(polyCalVibration.VibrationCoefficients.NT) + ", NV:" + Convert.ToString(polyCalVibration.VibrationCoefficients.NV));
                    sw.WriteLine(vdatFile.vibrationUnitsLabel + ", Out");

                    // Rows are counted by realVibrationArray, while the residuals were counted by
                    // rawVibrationArray, so the two must have equal length.
                    for (Int32 i = 0; i < vdatFile.realVibrationArray.Count; i++)
                    {
                        sw.WriteLine(string.Format(englishCanadaCultureInfo, "{0:F2}", vdatFile.realVibrationArray[i]) + ", " +
                                     string.Format(englishCanadaCultureInfo, "{0:F15}", vibrationOutArray[i]));
                    }
                }
            }
        }
    }

    // MIN - MAX values

    public void updateMinMaxValues_DatFile()
    {
        // Recomputes datFile's raw and reference extremes from its four arrays, stores all eight
        // values on datFile, and copies the reference ranges into this object's fields. Starting
        // at positive and negative infinity lets any finite value replace the seed. With no rows,
        // the infinities themselves are stored.
        double minimumRawPressure = Double.PositiveInfinity;
        double minimumRealPressure = Double.PositiveInfinity;
        double minimumRawTemperature = Double.PositiveInfinity;
        double minimumRealTemperature = Double.PositiveInfinity;
        double maximumRawPressure = Double.NegativeInfinity;
        double maximumRealPressure = Double.NegativeInfinity;
        double maximumRawTemperature = Double.NegativeInfinity;
        double maximumRealTemperature = Double.NegativeInfinity;

        if (datFile != null)
        {
            // Bounded by rawPressureArray.Count, and the other three arrays are indexed with the
            // same i.
            for (int i = 0; i < datFile.rawPressureArray.Count; i++)
            {
                if (datFile.rawPressureArray[i] < minimumRawPressure) { minimumRawPressure = datFile.rawPressureArray[i]; }
                if (datFile.rawPressureArray[i] > maximumRawPressure) { maximumRawPressure = datFile.rawPressureArray[i]; }
                if (datFile.rawTemperatureArray[i] < minimumRawTemperature) { minimumRawTemperature = datFile.rawTemperatureArray[i]; }
                if (datFile.rawTemperatureArray[i] > maximumRawTemperature) { maximumRawTemperature = datFile.rawTemperatureArray[i]; }

                if (datFile.realPressureArray[i] < minimumRealPressure) { minimumRealPressure = datFile.realPressureArray[i]; }
                if (datFile.realPressureArray[i] > maximumRealPressure) { maximumRealPressure = datFile.realPressureArray[i]; }
                if (datFile.realTemperatureArray[i] < minimumRealTemperature) { minimumRealTemperature = datFile.realTemperatureArray[i]; }
                if (datFile.realTemperatureArray[i] > maximumRealTemperature) { maximumRealTemperature = datFile.realTemperatureArray[i]; }
            }

            // Written back so that later readers of datFile see ranges that match its current
            // arrays.
            datFile.minimumRawPressure = minimumRawPressure;
            datFile.maximumRawPressure = maximumRawPressure;
            datFile.minimumRealPressure = minimumRealPressure;
            datFile.maximumRealPressure = maximumRealPressure;
            datFile.minimumRawTemperature = minimumRawTemperature;
            datFile.maximumRawTemperature = maximumRawTemperature;
            datFile.minimumRealTemperature = minimumRealTemperature;
            datFile.maximumRealTemperature = maximumRealTemperature;

            // Only the reference ranges are copied into this object's fields, not the raw ones.
            minimumPressure = minimumRealPressure;
            maximumPressure = maximumRealPressure;
            minimumTemperature = minimumRealTemperature;
            maximumTemperature = maximumRealTemperature;
        }
    }

    /// <summary>
    /// Same procedure as updateMinMaxValues_DatFile for the temperature-only data set: four
    /// extremes stored on tdatFile, with the reference pair copied to minimumTemperature and
    /// maximumTemperature.
    /// </summary>
    public void updateMinMaxValues_TDatFile()
    {
        double minimumRawTemperature = Double.PositiveInfinity;
        double minimumRealTemperature = Double.PositiveInfinity;
        double maximumRawTemperature = Double.NegativeInfinity;
        double maximumRealTemperature = Double.NegativeInfinity;

        if (tdatFile != null)
        {
            // Bounded by rawTemperatureArray.Count, and realTemperatureArray must be at least that
            // long.
            for (int i = 0; i < tdatFile.rawTemperatureArray.Count; i++)
            {
                if (tdatFile.rawTemperatureArray[i] < minimumRawTemperature) { minimumRawTemperature = tdatFile.rawTemperatureArray[i]; }
                if (tdatFile.rawTemperatureArray[i] > maximumRawTemperature) { maximumRawTemperature = tdatFile.rawTemperatureArray[i]; }

                if (tdatFile.realTemperatureArray[i] < minimumRealTemperature) { minimumRealTemperature = tdatFile.realTemperatureArray[i]; }
                if (tdatFile.realTemperatureArray[i] > maximumRealTemperature) { maximumRealTemperature = tdatFile.realTemperatureArray[i]; }
            }

            // Empty arrays store positive infinity as the minimums and negative infinity as the
            // maximums.
            tdatFile.minimumRawTemperature = minimumRawTemperature;
            tdatFile.maximumRawTemperature = maximumRawTemperature;
            tdatFile.minimumRealTemperature = minimumRealTemperature;
            tdatFile.maximumRealTemperature = maximumRealTemperature;

            minimumTemperature = minimumRealTemperature;
            maximumTemperature = maximumRealTemperature;
        }
    }

    /// <summary>
    /// Shared worker for the four vibration data sets. It recomputes raw and reference extremes for
    /// vibration and temperature and stores all eight on the given data object. Only the reference
    /// vibration range is returned through the two refs. The temperature extremes stay on the data
    /// object.
    /// </summary>
    private void _updateMinMaxValues_VDatFile(ref vdatFileObject vdatFile, ref double minimumVibration, ref double maximumVibration)
    {
        double minimumRawVibration = Double.PositiveInfinity;
        double minimumRealVibration = Double.PositiveInfinity;
        double minimumRawTemperature = Double.PositiveInfinity;
        double minimumRealTemperature = Double.PositiveInfinity;
        double maximumRawVibration = Double.NegativeInfinity;
        double maximumRealVibration = Double.NegativeInfinity;
        double maximumRawTemperature = Double.NegativeInfinity;
        double maximumRealTemperature = Double.NegativeInfinity;

        if (vdatFile != null)
        {
            // Bounded by rawVibrationArray.Count, and the three other arrays are read at the same
            // index.
            for (int i = 0; i < vdatFile.rawVibrationArray.Count; i++)
            {
                if (vdatFile.rawVibrationArray[i] < minimumRawVibration) { minimumRawVibration = vdatFile.rawVibrationArray[i]; }
                if (vdatFile.rawVibrationArray[i] > maximumRawVibration) { maximumRawVibration = vdatFile.rawVibrationArray[i]; }
                if (vdatFile.rawTemperatureArray[i] < minimumRawTemperature) { minimumRawTemperature = vdatFile.rawTemperatureArray[i]; }
                if (vdatFile.rawTemperatureArray[i] > maximumRawTemperature) { maximumRawTemperature = vdatFile.rawTemperatureArray[i]; }

                if (vdatFile.realVibrationArray[i] < minimumRealVibration) { minimumRealVibration = vdatFile.realVibrationArray[i]; }
                if (vdatFile.realVibrationArray[i] > maximumRealVibration) { maximumRealVibration = vdatFile.realVibrationArray[i]; }
                if (vdatFile.realTemperatureArray[i] < minimumRealTemperature) { minimumRealTemperature = vdatFile.realTemperatureArray[i]; }
                if (vdatFile.realTemperatureArray[i] > maximumRealTemperature) { maximumRealTemperature = vdatFile.realTemperatureArray[i]; }
            }

            vdatFile.minimumRawVibration = minimumRawVibration;
            vdatFile.maximumRawVibration = maximumRawVibration;
            vdatFile.minimumRealVibration = minimumRealVibration;
            vdatFile.maximumRealVibration = maximumRealVibration;
            vdatFile.minimumRawTemperature = minimumRawTemperature;
            vdatFile.maximumRawTemperature = maximumRawTemperature;
            vdatFile.minimumRealTemperature = minimumRealTemperature;
            vdatFile.maximumRealTemperature = maximumRealTemperature;

            // These refs are bound by the caller to one axis's pair of fields, so the assignment
            // updates that axis directly.
            minimumVibration = minimumRealVibration;
            maximumVibration = maximumRealVibration;
        }
    }
    private void updateMinMaxValues_VDatFile()
    {
        // The fields are passed by ref so that the worker writes each range straight into the
        // matching pair, and it may also update each data object.
        _updateMinMaxValues_VDatFile(ref vdatFile, ref this.minimumVibration, ref this.maximumVibration);
        _updateMinMaxValues_VDatFile(ref vdatFileX, ref this.minimumVibrationX, ref this.maximumVibrationX);
        _updateMinMaxValues_VDatFile(ref vdatFileY, ref this.minimumVibrationY, ref this.maximumVibrationY);
        _updateMinMaxValues_VDatFile(ref vdatFileZ, ref this.minimumVibrationZ, ref this.maximumVibrationZ);

        // After all four passes, the shared temperature range is taken from the X axis alone, as
        // readVDatFiles does.
        this.minimumTemperature = vdatFileX.minimumRealTemperature;
        this.maximumTemperature = vdatFileX.maximumRealTemperature;
    }

    /// <summary>
    /// Returns true only when date, serial, the lengths of all four array pairs, and every value
    /// match exactly. With zero rows the loop never runs, so the result stays false and two empty
    /// data sets compare unequal.
    /// </summary>
    public bool compareDatFiles(datFileObject datFile1, datFileObject datFile2)
    {
        bool returnResult = false;

        List<double> rawPressureArray1 = datFile1.rawPressureArray;
        List<double> rawTemperatureArray1 = datFile1.rawTemperatureArray;
        List<double> realPressureArray1 = datFile1.realPressureArray;
        List<double> realTemperatureArray1 = datFile1.realTemperatureArray;

        List<double> rawPressureArray2 = datFile2.rawPressureArray;
        List<double> rawTemperatureArray2 = datFile2.rawTemperatureArray;
        List<double> realPressureArray2 = datFile2.realPressureArray;
        List<double> realTemperatureArray2 = datFile2.realTemperatureArray;

        // Date and serial are checked first. Any mismatch skips the array comparison and returns
        // false.
        if (datFile1.calibrationDate == datFile2.calibrationDate)
        {
            if (datFile1.serialNumber == datFile2.serialNumber)
            {
                // Each array is compared in length only with its counterpart in the other file,
                // not with the other arrays of its own file.
                if (rawPressureArray1.Count == rawPressureArray2.Count &&
                    rawTemperatureArray1.Count == rawTemperatureArray2.Count &&
                    realPressureArray1.Count == realPressureArray2.Count &&
                    realTemperatureArray1.Count == realTemperatureArray2.Count)
                {
                    // Bounded by rawPressureArray1 alone. If another array in the same file is
                    // shorter, indexing throws and the catch returns false.
                    for (int i = 0; i < rawPressureArray1.Count; i++)
                    {
                        try
                        {
                            // Uses exact double inequality, so a NaN on either side makes the row
                            // differ, while 0.0 and -0.0 count as equal.
                            if (rawPressureArray1[i] != rawPressureArray2[i] ||
                                rawTemperatureArray1[i] != rawTemperatureArray2[i] ||
                                realPressureArray1[i] != realPressureArray2[i] ||
                                realTemperatureArray1[i] != realTemperatureArray2[i])
                            {
                                // The first mismatch ends the scan with false. true is set after
                                // each fully matching row and survives only if no later row
                                // differs.
                                returnResult = false;
                                break;
                            }
                            else
                            {
                                returnResult = true;
                            }
                        }

                        catch
                        {
                            returnResult = false;
                            return returnResult;
                        }
                    }
                }
            }
        }

        return returnResult;
    }

    /// <summary>
    /// Every scalar header field must match with == before the coefficient arrays are compared
    /// element by element. Equal non-empty arrays give true, while two empty arrays leave the
    /// result false. A null coefficients array throws inside the try, which yields false.
    /// </summary>
    public bool compareCoefficientObjects_PT(coefficientObject_PT coefficientsObject1, coefficientObject_PT coefficientsObject2)
    {
        bool returnResult = false;

        if (coefficientsObject1.calibrationDate == coefficientsObject2.calibrationDate &&
            coefficientsObject1.serialNumber == coefficientsObject2.serialNumber &&
            coefficientsObject1.NT == coefficientsObject2.NT &&
            coefficientsObject1.PT == coefficientsObject2.PT &&
            coefficientsObject1.MT == coefficientsObject2.MT &&
            coefficientsObject1.FT0 == coefficientsObject2.FT0 &&
            coefficientsObject1.NP == coefficientsObject2.NP &&
            coefficientsObject1.PP == coefficientsObject2.PP &&
            coefficientsObject1.MP == coefficientsObject2.MP &&
            coefficientsObject1.FP0 == coefficientsObject2.FP0 &&
            coefficientsObject1.span == coefficientsObject2.span &&
            coefficientsObject1.zero == coefficientsObject2.zero &&
            coefficientsObject1.TMIN == coefficientsObject2.TMIN &&
            coefficientsObject1.TMAX == coefficientsObject2.TMAX &&
            coefficientsObject1.PMIN == coefficientsObject2.PMIN &&
            coefficientsObject1.PMAX == coefficientsObject2.PMAX)
        {
            try
            {
                // Arrays of different length skip the loop, so the result stays false.
                if (coefficientsObject1.coefficients.Length == coefficientsObject2.coefficients.Length)
                {

                    double[] coefficients1 = coefficientsObject1.coefficients;
                    double[] coefficients2 = coefficientsObject2.coefficients;

                    for (int i = 0; i < coefficients1.Length; i++)
                    {
                        // Exact comparison, so two coefficients that differ only in their last bit
                        // count as different.
                        if (coefficients1[i] != coefficients2[i])
                        {
                            returnResult = false;
                            break;
                        }
                        else
                        {
                            returnResult = true;
                        }
                    }
                }
            }

            catch
            {
                returnResult = false;
                return returnResult;
            }

        }

        return returnResult;
    }

    /// <summary>
    /// Same rule as compareCoefficientObjects_PT, with the vibration order, fields and range (NV,
    /// PV, MV, FV0, VMIN, VMAX) replacing the pressure ones. Empty or unequal-length arrays give
    /// false, and an exception while reading the arrays also gives false.
    /// </summary>
    public bool compareCoefficientObjects_V(coefficientObject_V coefficientsObject1, coefficientObject_V coefficientsObject2)
    {
        bool returnResult = false;

        if (coefficientsObject1.calibrationDate == coefficientsObject2.calibrationDate &&
            coefficientsObject1.serialNumber == coefficientsObject2.serialNumber &&
            coefficientsObject1.NT == coefficientsObject2.NT &&
            coefficientsObject1.PT == coefficientsObject2.PT &&
            coefficientsObject1.MT == coefficientsObject2.MT &&
            coefficientsObject1.FT0 == coefficientsObject2.FT0 &&
            coefficientsObject1.NV == coefficientsObject2.NV &&
            coefficientsObject1.PV == coefficientsObject2.PV &&
            coefficientsObject1.MV == coefficientsObject2.MV &&
            coefficientsObject1.FV0 == coefficientsObject2.FV0 &&
            coefficientsObject1.span == coefficientsObject2.span &&
            coefficientsObject1.zero == coefficientsObject2.zero &&
            coefficientsObject1.TMIN == coefficientsObject2.TMIN &&
            coefficientsObject1.TMAX == coefficientsObject2.TMAX &&
            coefficientsObject1.VMIN == coefficientsObject2.VMIN &&
            coefficientsObject1.VMAX == coefficientsObject2.VMAX)
        {
            try
            {
                if (coefficientsObject1.coefficients.Length == coefficientsObject2.coefficients.Length)
                {

                    double[] coefficients1 = coefficientsObject1.coefficients;
                    double[] coefficients2 = coefficientsObject2.coefficients;

                    for (int i = 0; i < coefficients1.Length; i++)
                    {
                        // The first differing coefficient ends the loop with false. Otherwise true
                        // stands after the last element.
                        if (coefficients1[i] != coefficients2[i])
                        {
                            returnResult = false;
                            break;
                        }
                        else
                        {
                            returnResult = true;
                        }
                    }
                }
            }

            catch
            {
                returnResult = false;
                return returnResult;
            }
        }

        return returnResult;
    }
}
