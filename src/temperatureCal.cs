using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Talrafen;


/// <summary>
/// This is the temperatureCal class for the various tools application.
/// It converts raw temperatures into corrected (real) temperatures using the
/// calibration pairs of raw and real temperatures.
/// </summary>
public class temperatureCal
{
    //GLOBAL CONSTANT VARIABLES
    private const string standardShortDateFormat = "yyyy/MM/dd";
    private const string standardLongDateFormat = "yyyy/MM/dd hh:mm:ss";

    //GLOBAL VARIABLES
    private int precisionLevel;
    private int precisionRate;
    private int precisionSelect;

    private List<double> realTemperatureList;
    private List<double> rawTemperatureList;
    private List<double> rawTemperatureListCopy;
    private List<double> realTemperatureListCopy;


    //STANDARD CULTURE INFORMATION
    private System.Globalization.CultureInfo englishCanadaCultureInfo = new System.Globalization.CultureInfo("en-CA");
    private System.Globalization.DateTimeFormatInfo englishCanadaDateTimeFormatInfo = new System.Globalization.CultureInfo("en-CA", false).DateTimeFormat;


    /// <summary>
    /// Constructor for the temperatureCal class. Formats the temperatureCal object and sets up all its needed data.
    /// </summary>
    /// <param name="tdatFile"></param>
    /// <param name="success"></param>
    public temperatureCal(tdatFileObject tdatFile, ref Boolean success)
    {
        //initialize a new List of a particular type. 
        //usually this is done "at instantiation", but here I dont know size yet
        rawTemperatureList = new List<double>();
        realTemperatureList = new List<double>();
        rawTemperatureListCopy = new List<double>();
        realTemperatureListCopy = new List<double>();

        setPrecisionLevel(4);
        setPrecisionRate(10);
        setPrecisionSelect(1);

        //Clears out the rawTemperatureList and the realTemperatureList
        initialize();

        for (int i = 0; i < tdatFile.rawTemperatureArray.Count; i++)
        {
            rawTemperatureList.Add(tdatFile.rawTemperatureArray[i]);
            rawTemperatureListCopy.Add(tdatFile.rawTemperatureArray[i]);
            realTemperatureList.Add(tdatFile.realTemperatureArray[i]);
            realTemperatureListCopy.Add(tdatFile.realTemperatureArray[i]);
        }
        success = true;

    }//end temperatureCal(tdatFileObject tdatFile, ref Boolean success)

    /// <summary>
    /// Constructor for the temperatureCal class. Formats the temperatureCal object and sets up
    /// all its needed data. Allows you to specify the precision data needed for the temperature calculation.
    /// </summary>
    /// <param name="tdatFile"></param>
    /// <param name="precisionLevel"></param>
    /// <param name="precisionRate"></param>
    /// <param name="precisionSelect"></param>
    /// <param name="success"></param>
    public temperatureCal(tdatFileObject tdatFile, int precisionLevel, int precisionRate, int precisionSelect, ref Boolean success)
    {
        //initialize a new List of a particular type. 
        //usually this is done "at instantiation", but here I dont know size yet
        rawTemperatureList = new List<double>();
        realTemperatureList = new List<double>();
        rawTemperatureListCopy = new List<double>();
        realTemperatureListCopy = new List<double>();

        setPrecisionLevel(precisionLevel);
        setPrecisionRate(precisionRate);
        setPrecisionSelect(precisionSelect);

        //Clears out the rawTemperatureList and the realTemperatureList
        initialize();

        for (int i = 0; i < tdatFile.rawTemperatureArray.Count; i++)
        {
            rawTemperatureList.Add(tdatFile.rawTemperatureArray[i]);
            rawTemperatureListCopy.Add(tdatFile.rawTemperatureArray[i]);
            realTemperatureList.Add(tdatFile.realTemperatureArray[i]);
            realTemperatureListCopy.Add(tdatFile.realTemperatureArray[i]);
        }
        success = true;

    }//end temperatureCal(tdatFileObject tdatFile, int precisionLevel, int precisionRate, int precisionSelect, ref Boolean success)

    /// <summary>
    /// This is the best constructor to use for a temperatureCal object because you send two arrays of temperatures, a present(real) temperature array
    /// and a raw temperature array. This is because for all the tdat files, these are the values stored between raw and real sets. You are able
    /// to create a temperatureCal object as long as you get a list of raw temperatures as well as a list of real (or present) temperatures from a tdatFile
    /// object that has been pulled off the tdat file. The constructor will instantiate variables needed for the calibration as well, so all calculations should be
    /// able to be done properly from using this base temp constuctor.
    /// ex.: temperatureCal myTC = new temperatureCal(tdatFileObject.serial, tdatFileObject.calibrationDate, tdatFileObject.rawTempList, tdatFileObject.realTempList);
    /// </summary>
    /// <param name="serialNumber"></param>
    /// <param name="calibrationDate"></param>
    /// <param name="rawTArray"></param>
    /// <param name="realTArray"></param>
    public temperatureCal(String serialNumber, DateTime calibrationDate, List<double> rawTArray, List<double> realTArray)
    {
        //initialize a new List of a particular type. 
        //usually this is done "at instantiation", but here I dont know size yet
        rawTemperatureList = new List<double>();
        realTemperatureList = new List<double>();
        rawTemperatureListCopy = new List<double>();
        realTemperatureListCopy = new List<double>();


        setPrecisionLevel(4);
        setPrecisionRate(10);
        setPrecisionSelect(1);

        //Clears out the rawTemperatureList and the realTemperatureList
        initialize();

        for (int i = 0; i < rawTArray.Count; i++)
        {
            rawTemperatureList.Add(rawTArray[i]);
            rawTemperatureListCopy.Add(rawTArray[i]);
            realTemperatureList.Add(realTArray[i]);
            realTemperatureListCopy.Add(realTArray[i]);
        }
    }//end temperatureCal(string serialNumber, DateTime calibrationDate, List<double> rawTArray, List<double> realTArray)

    /// <summary>
    /// This is the best constructor to use for a temperatureCal object because you send two arrays of temperatures, a present(real) temperature array
    /// and a raw temperature array. This is because for all the tdat files, these are the values stored between raw and real sets. You are able
    /// to create a temperatureCal object as long as you get a list of raw temperatures as well as a list of real (or present) temperatures from a tdatFile
    /// object that has been pulled off the tdat file. The constructor will instantiate variables needed for the calibration as well, so all calculations should be
    /// able to be done properly from using this base temp constuctor.
    /// ex.: temperatureCal myTC = new temperatureCal(tdatFileObject.serial, tdatFileObject.calibrationDate, tdatFileObject.rawTempList, tdatFileObject.realTempList);
    /// </summary>
    /// <param name="serialNumber"></param>
    /// <param name="calibrationDate"></param>
    /// <param name="rawTArray"></param>
    /// <param name="realTArray"></param>
    /// <param name="precisionLevel"></param>
    /// <param name="precisionRate"></param>
    /// <param name="precisionSelect"></param>

    public temperatureCal(String serialNumber, DateTime calibrationDate, Double[] rawTArray, Double[] realTArray, int precisionLevel, int precisionRate, int precisionSelect)
    {
        //initialize a new List of a particular type. 
        //usually this is done "at instantiation", but here I dont know size yet
        rawTemperatureList = new List<double>();
        realTemperatureList = new List<double>();
        rawTemperatureListCopy = new List<double>();
        realTemperatureListCopy = new List<double>();

        //Clears out the rawTemperatureList and the realTemperatureList
        initialize();

        setPrecisionLevel(precisionLevel);
        setPrecisionRate(precisionRate);
        setPrecisionSelect(precisionSelect);

        for (int i = 0; i < rawTArray.Length; i++)
        {
            rawTemperatureList.Add(rawTArray[i]);
            rawTemperatureListCopy.Add(rawTArray[i]);
            realTemperatureList.Add(realTArray[i]);
            realTemperatureListCopy.Add(realTArray[i]);
        }
    }//end temperatureCal(string serialNumber, DateTime calibrationDate, Double[] rawTArray, Double[] realTArray, int precisionLevel, int precisionRate, int precisionSelect)

    /// <summary>
    /// Used to return a deep copy of the given temperatureCal object.
    /// </summary>
    /// <returns></returns>
    public temperatureCal deepCopy()
    {
        temperatureCal returnTempCal = (temperatureCal)this.MemberwiseClone();
        try
        {
            if (rawTemperatureList != null)
            {
                returnTempCal.rawTemperatureList = new List<double>();
                returnTempCal.realTemperatureList = new List<double>();
                returnTempCal.rawTemperatureListCopy = new List<double>();
                returnTempCal.realTemperatureListCopy = new List<double>();

                for (int i = 0; i < rawTemperatureList.Count; i++)
                {
                    returnTempCal.rawTemperatureList.Add(rawTemperatureList[i]);
                    returnTempCal.realTemperatureList.Add(realTemperatureList[i]);
                    returnTempCal.rawTemperatureListCopy.Add(rawTemperatureListCopy[i]);
                    returnTempCal.realTemperatureListCopy.Add(realTemperatureListCopy[i]);
                }
            }
        }
        catch
        {
            returnTempCal.rawTemperatureList = new List<double>();
            returnTempCal.realTemperatureList = new List<double>();
            returnTempCal.rawTemperatureListCopy = new List<double>();
            returnTempCal.realTemperatureListCopy = new List<double>();
        }
        return returnTempCal;
    }//end deepCopy()


    /// <summary>
    /// Method to set the precisionLevel
    /// </summary>
    /// <param name="precLevel"></param>
    private void setPrecisionLevel(int precLevel)
    {
        if (precLevel >= 1)
        {
            precisionLevel = precLevel;
        }
        else
        {
            precisionLevel = 1;
        }
    }//end setPrecisionLevel()

    /// <summary>
    /// Method to set the precisionRate
    /// </summary>
    /// <param name="precRate"></param>
    private void setPrecisionRate(int precRate)
    {
        if (precRate >= 1)
        {
            precisionRate = precRate;
        }
        else
        {
            precisionRate = 1;
        }
    }//end setPrecisionRate

    /// <summary>
    /// This method sets the precision select
    /// </summary>
    /// <param name="precSelect"></param>
    private void setPrecisionSelect(int precSelect)
    {
        precisionSelect = precSelect;
    }//end setPrecisionSelect(int precSelect)

    /// <summary>
    /// This method clears out the realTemperatureList and
    /// rawTemperatureList. It also clears out their copies.
    /// </summary>
    private void initialize()
    {
        rawTemperatureList.Clear();
        realTemperatureList.Clear();
        rawTemperatureListCopy.Clear();
        realTemperatureListCopy.Clear();
    }//end initialize()


    /// <summary>
    /// This function calculates the corrected temperature. The class initializes and fills the two vectors
    /// rawTemperatureList and realTemperatureList. We then do a binary search
    /// through the vector rawTemperatureList. We find the first element that is strictly greater then the
    /// measured temperature. We then take two points, the element that is greater and the previous element and
    /// use the associated elements in the realTemperatureList. We then use these to interpolate the
    /// corrected temperature returned in the reference parameter realT.
    /// </summary>
    /// <param name="rawT"></param>
    /// <param name="realT"></param>
    public void calculate(double rawT, ref double realT)
    {
        int first = 0, last = rawTemperatureList.Count - 1, count;
        int x, i;
        double xp, xm, yp, ym;
        double precLevelSum = 0, interpolatedSum = 0;

        first = 0;
        last = rawTemperatureList.Count - 1;

        // special case for when the point is below the minimum
        if (rawT < rawTemperatureList[0])
        {
            last = 1;
        }
        else if (rawT > rawTemperatureList[last])
        {	// special case for when the point is above the maximum
            first = last - 1;
        }
        else
        {
            while (last > first + 1)
            {
                int mid = ((last - first) / 2) + first;
                if (rawT < rawTemperatureList[mid])
                {
                    last = mid;
                }
                else
                {
                    first = mid;
                }
            }

        }

        switch (precisionSelect)
        {
            case 1:
                {
                    // This is the original method, bounded by precisionLevel
                    count = precisionLevel;
                    count = Math.Min(count, rawTemperatureList.Count - last);
                    count = Math.Min(count, (first + 1));
                    for (i = 0; i <= count - 1; i++)
                    {
                        xp = rawTemperatureList[last + i];
                        xm = rawTemperatureList[first - i];
                        yp = realTemperatureList[last + i];
                        ym = realTemperatureList[first - i];
                        interpolatedSum += (yp + ((yp - ym) / (xp - xm)) * (rawT - xp)) * Math.Pow(precisionRate, count - i);
                        precLevelSum += Math.Pow(precisionRate, count - i);
                    }
                    interpolatedSum /= precLevelSum;
                    break;
                }
            case 2:
                {
                    // This is the new weighted sum, bounded by precisionLevel
                    count = precisionLevel;
                    for (i = 0; i <= count - 1; i++)
                    {
                        if ((last + i) < rawTemperatureList.Count && (first - i) >= 0)
                        {
                            for (x = 0; x <= count - 1; x++)
                            {
                                if ((last + i) < rawTemperatureList.Count && (first - x) >= 0)
                                {
                                    xp = rawTemperatureList[last + i];
                                    xm = rawTemperatureList[first - x];
                                    yp = realTemperatureList[last + i];
                                    ym = realTemperatureList[first - x];
                                    interpolatedSum += (yp + ((yp - ym) / (xp - xm)) * (rawT - xp)) * Math.Pow(precisionRate, count - i);
                                    precLevelSum += Math.Pow(precisionRate, count - i);
                                }
                                if ((last + x) < rawTemperatureList.Count && (first - i) >= 0 && ((i != 0) || (x != 0)))
                                {
                                    xp = rawTemperatureList[last + x];
                                    xm = rawTemperatureList[first - i];
                                    yp = realTemperatureList[last + x];
                                    ym = realTemperatureList[first - i];
                                    interpolatedSum += (yp + ((yp - ym) / (xp - xm)) * (rawT - xp)) * Math.Pow(precisionRate, count - i);
                                    precLevelSum += Math.Pow(precisionRate, count - i);
                                }
                            }
                        }
                    }
                    interpolatedSum /= precLevelSum;
                    break;
                }
            case 0:
                {
                    // no precision
                    xp = rawTemperatureList[last];
                    xm = rawTemperatureList[first];
                    yp = realTemperatureList[last];
                    ym = realTemperatureList[first];
                    interpolatedSum = yp + ((yp - ym) / (xp - xm)) * (rawT - xp);
                    break;
                }

        }

        realT = interpolatedSum;

    }//end calculate(Double rawT, Double realT)
}//end temperatureCal
