using System;
using System.Collections.Generic;
namespace Talrafen;

/// <summary>
/// Converts raw pressure and temperature into real values by interpolating over the calibration
/// table of a dat file, with no fitted polynomial. The table is split into temperature steps
/// (runs of points whose real temperature stays within temperatureStepChange of the run's first
/// point, as datFileObject.quickSortDatFile groups them). A raw reading is first interpolated
/// along raw pressure inside every step, then across the steps along raw temperature. Outside
/// the table the end segments are extended. A table point gives back its own real values.
/// </summary>
public class waveCal
{
    //GLOBAL CONSTANT VARIABLES
    private const double temperatureStepChange = 1.0;

    //GLOBAL VARIABLES
    // One array per temperature step, each sorted by raw pressure.
    private List<double[]> stepRawPressure;
    private List<double[]> stepRawTemperature;
    private List<double[]> stepRealPressure;
    private List<double[]> stepRealTemperature;

    /// <summary>
    /// success is false when the dat file has no points or its four lists differ in length.
    /// The dat file itself is not changed; a sorted copy is used.
    /// </summary>
    public waveCal(datFileObject datFile, ref bool success)
    {
        stepRawPressure = new List<double[]>();
        stepRawTemperature = new List<double[]>();
        stepRealPressure = new List<double[]>();
        stepRealTemperature = new List<double[]>();
        success = false;
        try
        {
            int count = datFile.rawPressureArray.Count;
            if ((count > 0) &&
                (datFile.rawTemperatureArray.Count == count) &&
                (datFile.realPressureArray.Count == count) &&
                (datFile.realTemperatureArray.Count == count))
            {
                datFileObject sortedFile = datFile.deepCopy();
                sortedFile.quickSortDatFile(temperatureStepChange);

                int first = 0;
                while (first < count)
                {
                    int last = first;
                    while ((last + 1 < count) &&
                           (Math.Abs(sortedFile.realTemperatureArray[last + 1] - sortedFile.realTemperatureArray[first]) < temperatureStepChange))
                    {
                        last++;
                    }
                    addStep(sortedFile, first, last);
                    first = last + 1;
                }
                success = true;
            }
        }
        catch
        {
            success = false;
        }
    }

    /// <summary>
    /// Used to return a deep copy of the given waveCal object.
    /// </summary>
    public waveCal deepCopy()
    {
        waveCal returnWaveCal = (waveCal)this.MemberwiseClone();
        returnWaveCal.stepRawPressure = new List<double[]>();
        returnWaveCal.stepRawTemperature = new List<double[]>();
        returnWaveCal.stepRealPressure = new List<double[]>();
        returnWaveCal.stepRealTemperature = new List<double[]>();
        for (int i = 0; i < stepRawPressure.Count; i++)
        {
            returnWaveCal.stepRawPressure.Add((double[])stepRawPressure[i].Clone());
            returnWaveCal.stepRawTemperature.Add((double[])stepRawTemperature[i].Clone());
            returnWaveCal.stepRealPressure.Add((double[])stepRealPressure[i].Clone());
            returnWaveCal.stepRealTemperature.Add((double[])stepRealTemperature[i].Clone());
        }
        return returnWaveCal;
    }

    /// <summary>
    /// With no table the outputs keep the caller's values. With a single temperature step the
    /// raw temperature cannot be used, so that step's values at rawPressure are returned.
    /// </summary>
    public void calculate(double rawPressure, double rawTemperature, ref double realPressure, ref double realTemperature)
    {
        int steps = stepRawPressure.Count;
        if (steps == 0)
        {
            return;
        }

        // Each step evaluated at the raw pressure: its raw temperature there and its real values.
        double[] rawTemperatureAtPressure = new double[steps];
        double[] realPressureAtPressure = new double[steps];
        double[] realTemperatureAtPressure = new double[steps];
        for (int k = 0; k < steps; k++)
        {
            rawTemperatureAtPressure[k] = interpolate(stepRawPressure[k], stepRawTemperature[k], rawPressure);
            realPressureAtPressure[k] = interpolate(stepRawPressure[k], stepRealPressure[k], rawPressure);
            realTemperatureAtPressure[k] = interpolate(stepRawPressure[k], stepRealTemperature[k], rawPressure);
        }

        // Raw temperature may fall or rise with real temperature, so the steps are ordered by
        // their raw temperature before interpolating across them.
        double[] keys = (double[])rawTemperatureAtPressure.Clone();
        Array.Sort(keys, realPressureAtPressure);
        keys = (double[])rawTemperatureAtPressure.Clone();
        Array.Sort(keys, realTemperatureAtPressure);

        realPressure = interpolate(keys, realPressureAtPressure, rawTemperature);
        realTemperature = interpolate(keys, realTemperatureAtPressure, rawTemperature);
    }

    /// <summary>
    /// Copies the rows first..last of the sorted dat file as one step, sorted by raw pressure.
    /// </summary>
    private void addStep(datFileObject sortedFile, int first, int last)
    {
        int length = last - first + 1;
        double[] rawP = new double[length];
        double[] rawT = new double[length];
        double[] realP = new double[length];
        double[] realT = new double[length];
        int[] order = new int[length];
        for (int i = 0; i < length; i++)
        {
            rawP[i] = sortedFile.rawPressureArray[first + i];
            order[i] = i;
        }
        Array.Sort((double[])rawP.Clone(), order);
        for (int i = 0; i < length; i++)
        {
            rawP[i] = sortedFile.rawPressureArray[first + order[i]];
            rawT[i] = sortedFile.rawTemperatureArray[first + order[i]];
            realP[i] = sortedFile.realPressureArray[first + order[i]];
            realT[i] = sortedFile.realTemperatureArray[first + order[i]];
        }
        stepRawPressure.Add(rawP);
        stepRawTemperature.Add(rawT);
        stepRealPressure.Add(realP);
        stepRealTemperature.Add(realT);
    }

    /// <summary>
    /// Linear interpolation in y over ascending x, found by binary search as in
    /// temperatureCal.calculate. Below the first or above the last x the end segment is extended.
    /// Equal neighbouring x values give the mean of their y values.
    /// </summary>
    private double interpolate(double[] x, double[] y, double x0)
    {
        int first = 0;
        int last = x.Length - 1;

        if (last == 0)
        {
            return y[0];
        }
        if (x0 < x[0])
        {
            last = 1;
        }
        else if (x0 > x[last])
        {
            first = last - 1;
        }
        else
        {
            while (last > first + 1)
            {
                int mid = ((last - first) / 2) + first;
                if (x0 < x[mid])
                {
                    last = mid;
                }
                else
                {
                    first = mid;
                }
            }
        }

        if (x[last] == x[first])
        {
            return (y[first] + y[last]) / 2;
        }
        return y[first] + ((y[last] - y[first]) / (x[last] - x[first])) * (x0 - x[first]);
    }
}
