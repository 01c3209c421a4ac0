/*
 * Checks calibration from test data files from end to end. Each test writes a small file, reads it
 * through calibrationObject or a file object, and checks three things: that the calibration
 * returns the real values for the raw inputs, that its out-file report has the expected layout,
 * and that saved data and coefficient files read back into the same data and the same results. The
 * data are built so that the right answer is known exactly: pressure and vibration are bilinear in
 * the raw counts, and the .tdat temperature is linear in them. So every fit or interpolation is
 * expected to reproduce them to six decimals, with reported maxima below 1e-6.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// Calibration from test data (.dat, .tdat, .vdat) through calibrationObject, polyCal, waveCal,
    /// temperatureCal and polyCal_Vibration, on small files each test writes to a folder of its own.
    /// </summary>
    public class CalibrationDataTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so this initializer runs once
        /// per test and each test writes into a folder of its own; file names can therefore repeat
        /// across tests without clashing.
        /// </summary>
        private readonly string folder = dialogs.temporaryFolder();
        private static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Writes the lines as a whole file, replacing any file of that name, and returns the full
        /// path for the reader under test.
        /// </summary>
        private string file(string name, IEnumerable<string> lines)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        // Nine points at three temperature steps; every raw value differs, and the real values are
        // an exact first-order (bilinear) polynomial of the normalized raws with two decimals.
        private static List<double[]> pressurePoints()
        {
            // Each entry is { real pressure, real temperature, raw pressure, raw temperature },
            // the column order of a .dat row. With t outer and p inner, the point at index i has t
            // = i / 3 and p = i % 3, so index 0 is the first data row and index 4 is the middle
            // point.
            List<double[]> points = new List<double[]>();
            for (int t = 0; t < 3; t++)
            {
                for (int p = 0; p < 3; p++)
                {
                    // The small 10 * t and 10 * p terms keep all nine raw pressures and all nine
                    // raw temperatures distinct; the largest raw temperature is 50000 + 2000 + 20
                    // = 52020 and the smallest real pressure is 1000, both asserted in
                    // SccLayoutDatFileReadsTheSamePoints.
                    double rawP = 100000 + 1000 * p + 10 * t;
                    double rawT = 50000 + 1000 * t + 10 * p;
                    double xP = 0.01 * (rawP - 100000);
                    double xT = 0.01 * (rawT - 50000);
                    // An affine change of raw variable keeps a bilinear function bilinear, so a
                    // first-order fit can match these values whatever scaling it uses internally.
                    // Example t = 1, p = 1: rawP 101010 and rawT 51010 give xP = xT = 10.1,
                    // pressure 1000 + 50.5 + 5.05 + 102.01 = 1157.56 and temperature 45.2; the
                    // terms already have at most two decimals, so rounding only trims
                    // floating-point error.
                    points.Add(new[] { Math.Round(1000 + 5 * xP + 0.5 * xT + xP * xT, 2), Math.Round(25 + 2 * xT, 2), rawP, rawT });
                }
            }
            return points;
        }

        private static string row(double[] point, string separator)
        {
            // Invariant culture keeps "." as the decimal point on any machine, so 1157.56 is
            // written "1157.56"; whole values come out without decimals, as "1000".
            return string.Join(separator, Array.ConvertAll(point, v => v.ToString(invariant)));
        }

        [Fact]
        public void DatFileFitsBothCalibrationsThatReproduceItsPointsAndSavesWhatItRead()
        {
            // The four header lines are serial and date, column names, fit orders and units;
            // orders of 1 ask for the first-order fit the data follow.
            List<string> lines = new List<string> { "SN1234,2013/09/09", "Pressure, Temperature, Raw Press, Raw Temp",
                                                    "CFF_NT:1, CFF_NP:1, CFT_NT:1, CFT_NP:1", "psiA, degC, counts, counts" };
            List<double[]> points = pressurePoints();
            points.ForEach(point => lines.Add(row(point, ", ")));
            string dat = file("gauge.dat", lines);

            calibrationObject calibration = new calibrationObject();
            Assert.True(calibration.readDatFile(dat));
            Assert.Equal(new DateTime(2013, 9, 9), calibration.calibrationDate);

            foreach (double[] point in points)
            {
                double pressure = 0, temperature = 0;
                calibration.calculate_PolyCal(point[2], point[3], ref pressure, ref temperature);
                Assert.Equal(point[0], pressure, 6);
                Assert.Equal(point[1], temperature, 6);
                // Cleared before the WaveCal call so that a value left by PolyCal cannot satisfy
                // the asserts.
                pressure = temperature = 0;
                calibration.calculate_WaveCal(point[2], point[3], ref pressure, ref temperature);
                Assert.Equal(point[0], pressure, 6);
                Assert.Equal(point[1], temperature, 6);
            }

            List<double> pressureOut = new List<double>(), temperatureOut = new List<double>();
            List<double> pressureCalculated = new List<double>(), temperatureCalculated = new List<double>();
            double minP = 0, maxP = 0, minT = 0, maxT = 0, averageP = 0, averageT = 0;
            calibration.getOutValues_Coefficients(ref pressureOut, ref temperatureOut, ref pressureCalculated, ref temperatureCalculated,
                                                  ref minP, ref maxP, ref minT, ref maxT, ref averageP, ref averageT);
            Assert.Equal(9, pressureOut.Count);
            // With data that a first-order fit reproduces exactly, the maxima reported for
            // pressure and temperature are expected to be essentially zero.
            Assert.True(maxP < 1e-6 && maxT < 1e-6);

            string polyOut = Path.Combine(folder, "gauge.poly.out");
            string waveOut = Path.Combine(folder, "gauge.wave.out");
            calibration.saveOutFile_Coefficients(polyOut, "yyyy/MM/dd");
            calibration.saveOutFile_WaveCal(waveOut, "yyyy/MM/dd");
            string[] polyLines = File.ReadAllLines(polyOut);
            // Five header lines, then one line per point; the first point is written with two
            // decimals, hence "1000.00, 25.00, " where the input row held "1000, 25".
            Assert.Equal(5 + 9, polyLines.Length);
            Assert.Equal("PolyCal", polyLines[1]);
            Assert.Equal("CFF_NT:1, CFF_NP:1, CFT_NT:1, CFT_NP:1", polyLines[3]);
            Assert.StartsWith("1000.00, 25.00, ", polyLines[5]);
            Assert.Equal("WaveCal", File.ReadAllLines(waveOut)[1]);

            // Saved coefficient files give the calibrationObject the same polynomial, orders and ranges.
            string cff = Path.Combine(folder, "gauge.cff");
            string cft = Path.Combine(folder, "gauge.cft");
            calibration.toolPolyCal.saveCoefficientFile(cff, cft);
            calibrationObject fromCoefficients = new calibrationObject();
            bool cffReady = false, cftReady = false;
            Assert.True(fromCoefficients.readCoefficientFiles(cff, cft, ref cffReady, ref cftReady));
            Assert.Equal(1, fromCoefficients.temperatureNT);
            Assert.Equal(calibration.maximumPressure, fromCoefficients.maximumPressure);
            Assert.Equal(calibration.maximumTemperature, fromCoefficients.maximumTemperature);
            double p1 = 0, t1 = 0, p2 = 0, t2 = 0;
            // 101500 and 51500 lie between grid points, so the two objects are compared on the
            // polynomial itself and not only on the fitted points.
            calibration.calculate_PolyCal(101500, 51500, ref p1, ref t1);
            fromCoefficients.calculate_PolyCal(101500, 51500, ref p2, ref t2);
            Assert.Equal(p1, p2, 6);
            Assert.Equal(t1, t2, 6);

            // A .dat saved with its header reads back to the same data and the same fit.
            string saved = Path.Combine(folder, "saved.dat");
            // The last four arguments are the fit orders written into the saved header, all 1 as
            // in the input file.
            calibration.datFile.saveDatFile(saved, "yyyy/MM/dd", 1, 1, 1, 1);
            calibrationObject fromSaved = new calibrationObject();
            Assert.True(fromSaved.readDatFile(saved));
            Assert.True(calibration.compareDatFiles(calibration.datFile, fromSaved.datFile));
            Assert.True(calibration.compareCoefficientObjects_PT(calibration.toolPolyCal.PressureCoefficients, fromSaved.toolPolyCal.PressureCoefficients));
            // Index 4 is the middle point; changing it by 0.01 must make the comparison fail,
            // which shows that the earlier true result really compared the real values.
            fromSaved.datFile.realPressureArray[4] += 0.01;
            Assert.False(calibration.compareDatFiles(calibration.datFile, fromSaved.datFile));
        }

        [Fact]
        public void SccLayoutDatFileReadsTheSamePoints()
        {
            // The other layout: a "Points eliminated" line and three header lines, then
            // tab-separated rows led by a 1-based row number that the reader must drop, leaving
            // the same four columns as the comma layout.
            List<string> lines = new List<string> { "Points eliminated: 0", "header", "header", "header" };
            List<double[]> points = pressurePoints();
            for (int i = 0; i < points.Count; i++)
            {
                lines.Add((i + 1) + "\t" + row(points[i], "\t"));
            }
            string dat = file("1234.dat", lines);

            int np = 0, nt = 0, tp = 0, tt = 0;
            bool success = false;
            // The constructor hands back the four orders and the result through ref parameters;
            // only the result and the parsed arrays are checked here.
            datFileObject datFile = new datFileObject(dat, ref np, ref nt, ref tp, ref tt, ref success);
            Assert.True(success);
            Assert.Equal(points.ConvertAll(point => point[0]), datFile.realPressureArray);
            Assert.Equal(points.ConvertAll(point => point[3]), datFile.rawTemperatureArray);
            Assert.Equal(1000.0, datFile.minimumRealPressure);
            Assert.Equal(52020.0, datFile.maximumRawTemperature);
        }

        [Fact]
        public void TDatFileGivesATemperatureCalibrationThatFollowsItsTable()
        {
            // Real temperature is linear in raw counts, so every interpolation is exact.
            List<string> lines = new List<string> { "SN77,2013/09/09", "Temperature, Raw Temp", "", "degC, counts, , " };
            // The raws are listed out of order: (raw - 50000) / 200 maps them to 30, 10, 50, 20,
            // 40. Yet the test expects the real temperatures back as 10 to 50 ascending.
            int[] raws = { 56000, 52000, 60000, 54000, 58000 };
            foreach (int raw in raws)
            {
                lines.Add(((raw - 50000) / 200.0).ToString(invariant) + ", " + raw);
            }
            string tdat = file("gauge.tdat", lines);

            calibrationObject calibration = new calibrationObject();
            Assert.True(calibration.readTDatFile(tdat));
            Assert.Equal(new List<double> { 10, 20, 30, 40, 50 }, calibration.tdatFile.realTemperatureArray);
            Assert.Equal(10.0, calibration.minimumTemperature);

            // 52000 and 60000 are the table ends, 55000 and 57300 lie between rows (57300 gives
            // 36.5), and 61000 lies beyond the top row, where the expected 55 follows the same
            // line.
            foreach (double raw in new double[] { 52000, 55000, 57300, 60000, 61000 })
            {
                double temperature = 0;
                calibration.calculate_TemperatureCal(raw, ref temperature);
                Assert.Equal((raw - 50000) / 200.0, temperature, 6);
            }

            List<double> temperatureOut = new List<double>(), temperatureCalculated = new List<double>();
            double minimum = double.PositiveInfinity, maximum = double.NegativeInfinity, average = 0;
            calibration.getOutValues_TemperatureCal(ref temperatureOut, ref temperatureCalculated, ref minimum, ref maximum, ref average);
            Assert.Equal(5, temperatureOut.Count);
            Assert.True(maximum < 1e-6);

            string outFile = Path.Combine(folder, "gauge.tdat.out");
            calibration.saveOutFile_TemperatureCal(outFile, "yyyy/MM/dd");
            string[] outLines = File.ReadAllLines(outFile);
            Assert.Equal("TemperatureCal", outLines[1]);
            Assert.Equal(5 + 5, outLines.Length);

            string saved = Path.Combine(folder, "saved.tdat");
            calibration.tdatFile.saveTDatFile(saved, "yyyy/MM/dd");
            bool success = false;
            tdatFileObject reread = new tdatFileObject(saved, ref success);
            Assert.True(success);
            Assert.Equal(calibration.tdatFile.rawTemperatureArray, reread.rawTemperatureArray);
            Assert.Equal(calibration.tdatFile.realTemperatureArray, reread.realTemperatureArray);
            Assert.Equal("SN77", reread.serialNumber);

            // A .tdat that stops after its first line is refused rather than calibrating on nothing.
            Assert.False(calibration.readTDatFile(file("short.tdat", new[] { "SN78,2013/09/09" })));
        }

        [Fact]
        public void VDatFileFitsAVibrationCalibrationOnEachAxis()
        {
            // The third header line carries the temperature and vibration orders, NT and NV, both
            // 1; vibrationNV is checked against it after reading.
            List<string> lines = new List<string> { "SN55,2013/09/09", "Vibration, Temperature, Raw Vib, Raw Temp", "NT:1, NV:1", "rmsG, degC, counts, counts" };
            List<double[]> points = new List<double[]>();
            for (int t = 0; t < 3; t++)
            {
                for (int v = 0; v < 3; v++)
                {
                    double rawV = 20000 + 1000 * v + 10 * t;
                    double rawT = 30000 + 1000 * t + 10 * v;
                    double xV = 0.01 * (rawV - 20000);
                    double xT = 0.01 * (rawT - 30000);
                    // Built like pressurePoints, with bases 20000 and 30000; t = 1, v = 1 gives xV
                    // = xT = 10.1 and vibration 1 + 5.05 + 102.01 = 108.06.
                    points.Add(new[] { Math.Round(1 + 0.5 * xV + xV * xT, 2), Math.Round(25 + 2 * xT, 2), rawV, rawT });
                }
            }
            points.ForEach(point => lines.Add(row(point, ", ")));
            // A repeat of the first point whose vibration is unreadable keeps its columns and adds no point.
            lines.Add("-, 25, 20000, 30000");
            string vdat = file("gauge.vdat", lines);

            calibrationObject calibration = new calibrationObject();
            Assert.True(calibration.readVDatFile(vdat));
            Assert.Equal(1, calibration.vibrationNV);
            foreach (double[] point in points)
            {
                double vibration = 0;
                // The vibration calibration takes raw vibration and raw temperature and returns
                // real vibration through the ref parameter.
                calibration.toolPolyCal_Vibration.calculate(point[2], point[3], ref vibration);
                Assert.Equal(point[0], vibration, 6);
            }

            List<double> vibrationOut = new List<double>(), vibrationCalculated = new List<double>();
            double minimum = 0, maximum = 0, average = 0;
            calibration.getOutValues_PolyCalVibration(calibration.toolPolyCal_Vibration, calibration.vdatFile,
                                                      ref vibrationOut, ref vibrationCalculated, ref minimum, ref maximum, ref average);
            Assert.True(maximum < 1e-6);
            string outFile = Path.Combine(folder, "gauge.vdat.out");
            calibration.saveOutFile_PolyCalVibration(outFile, "yyyy/MM/dd", calibration.toolPolyCal_Vibration, calibration.vdatFile);
            // The out file repeats the orders line as its fourth line, as the PolyCal out file
            // does.
            Assert.Equal("NT:1, NV:1", File.ReadAllLines(outFile)[3]);

            // The coefficient file reads back into the same calibration.
            string cfv = Path.Combine(folder, "gauge.cfv");
            calibration.toolPolyCal_Vibration.saveCoefficientFile(cfv);
            calibrationObject fromCoefficients = new calibrationObject();
            Assert.True(fromCoefficients.readCoefficientFile_Vibration(cfv));
            Assert.Equal(calibration.maximumVibration, fromCoefficients.maximumVibration);
            double expected = 0, vibrationFromFile = 0;
            calibration.toolPolyCal_Vibration.calculate(21500, 31500, ref expected);
            fromCoefficients.toolPolyCal_Vibration.calculate(21500, 31500, ref vibrationFromFile);
            Assert.Equal(expected, vibrationFromFile, 6);

            // The saved .vdat reads back as the same points, and serves all three axes.
            string saved = Path.Combine(folder, "saved.vdat");
            calibration.vdatFile.saveVDatFile(saved, "yyyy/MM/dd", calibration.vibrationNT, calibration.vibrationNV);
            calibrationObject axes = new calibrationObject();
            // readVDatFiles takes one file per axis, X, Y and Z; given the same file three times,
            // every axis gets the same points and the same fit.
            Assert.True(axes.readVDatFiles(saved, saved, saved));
            Assert.Equal(calibration.vdatFile.realVibrationArray, axes.vdatFileZ.realVibrationArray);
            Assert.Equal(calibration.vdatFile.rawTemperatureArray, axes.vdatFileX.rawTemperatureArray);
            double x = 0, y = 0, z = 0;
            // Arguments go raw vibration, then raw temperature, for X, Y and Z in turn, so every
            // axis gets the point that gave expected above; the Y result is not checked.
            axes.calculate_PolyCalVibration(21500, 31500, 21500, 31500, 21500, 31500, ref x, ref y, ref z);
            Assert.Equal(expected, x, 6);
            Assert.Equal(expected, z, 6);
        }
    }
}
