/*
 * Stateless helpers: delay loops that keep pumping Windows Forms messages, string padding and
 * counting, range wrapping, timestamp and time-unit formatting, extraction of integers from port
 * names, serial numbers and file names, and element-wise comparison of arrays and ArrayLists. No
 * method calls another or keeps instance state, so they can be used in any order; the only shared
 * value is the date format constant that myGetTime uses. Nested constants and enums at the end
 * carry message box, device ID, measurement output and calibration codes.
 */
using System;
using System.Windows.Forms;
using System.Collections;
namespace Talrafen;


public class commonUtils
	{
	public commonUtils()
        {
        }

	const string standardLongDateFormat = "yyyy/MM/dd HH:mm:ss";

	/// <summary>
	/// Blocks the caller until more than ticks DateTime ticks (100 ns each) have passed, calling
	/// Application.DoEvents on every pass so the form still handles clicks and repaints meanwhile.
	/// </summary>
	public void timeOutTicks(int ticks)
	{
		// start a timer which will be exited   after interval amount of time has passed
		long watchTimerTicks = DateTime.Now.Ticks;
		long currentTimerTicks = 0;
		
		do
		{
			// Process any Windows Forms messages (such as button clicking) 
			Application.DoEvents();
			// Run the watch timer for another iteration
			currentTimerTicks = DateTime.Now.Ticks - watchTimerTicks;
		} while (currentTimerTicks <= ticks);
	}

	/// <summary>
	/// Same loop as timeOutTicks, with the limit given in seconds and scaled by
	/// TimeSpan.TicksPerSecond, so 0.5 waits a little over 5,000,000 ticks.
	/// </summary>
	public void timeOutSeconds(double seconds)
	{
		// start a timer which will be exited   after interval amount of time has passed
		long watchTimerTicks = DateTime.Now.Ticks;
		long currentTimerTicks = 0;
		
		do
		{
			// Process any Windows Forms messages (such as button clicking) 
			Application.DoEvents();
			// Run the watch timer for another iteration
			currentTimerTicks = DateTime.Now.Ticks - watchTimerTicks;
		} while (currentTimerTicks <= seconds * TimeSpan.TicksPerSecond);

	}

	/// <summary>
	/// Pads on the left only: padString("7", '0', 3) gives "007"; a string already at or over
	/// totalLength comes back unchanged, never shortened.
	/// </summary>
	public string padString(string originalString,char padding,int totalLength)
	{
        string returnString = originalString;
        
        if (originalString.Length < totalLength)
		{
			returnString = "";
			for(int i=0;i<totalLength-originalString.Length;i++)
			{
				returnString += padding;
			}
			returnString += originalString;
		}
		
		return returnString;
	}

	public int countChar(string myString,char myChar)
	{
		int returnValue = 0;
		
		for (int i=0;i<myString.Length;i++)
		{
			if (myString[i] == myChar)
				returnValue++;
		}
		return returnValue;
	}

	/// <summary>
	/// Shifts by one range width and recurses until the value lands inside: with bounds 0..9, 12
	/// becomes 2 and -3 becomes 7, while 25 becomes 15 and then 5 on the recursive call.
	/// </summary>
	public int integerWrapAround(int number,int lowerBound, int upperBound)
	{
		if (number < lowerBound)
			number = upperBound + 1 + number - lowerBound;
		else if (number > upperBound)
			number = number - (upperBound + 1) + lowerBound;
		if (number < lowerBound || number > upperBound)
			number = integerWrapAround(number,lowerBound,upperBound);
		return number;
	}

	public string myGetTime()
	{
		string myTime = DateTime.Now.ToString(standardLongDateFormat);

		myTime = myTime.Replace(Convert.ToChar(0x2F), '-');
		myTime = myTime.Replace(':', '-');

		return myTime;
	}

    /// <summary>
    /// Takes every character after the last 'M' as the number, so "COM7" gives 7; with no 'M',
    /// LastIndexOf returns -1, nothing is removed and the whole name must parse as an integer,
    /// otherwise Convert.ToInt32 throws.
    /// </summary>
    public int getPortNumber(string portName)
    {
        int pos = portName.LastIndexOf("M");
        string remove = portName.Remove(0, pos + 1);
        int portNumber = Convert.ToInt32(remove);

        return portNumber;
    }

	/// <summary>
	/// Uses seconds below 60, minutes below 3600 and hours from there on, with the singular only at
	/// exactly 1, 60 or 3600: 90 gives "1.5 minutes", 7200 gives "2 hours", and 0 or negative
	/// values stay in seconds.
	/// </summary>
	public string convertTimeUnits(double sec)
	{
		string interval;
		string unit;

		if (sec == 1)
		{
			unit = " second";
			interval = System.Convert.ToString(sec);
		}
		else if (sec < 60 ) 
		{
			unit = " seconds";
			interval = System.Convert.ToString(sec);
		}
		else if (sec == 60)
		{
			unit = " minute";
			interval = System.Convert.ToString((float)sec / 60f);
		}
		else if (sec < 3600)
		{
			unit = " minutes";
			interval = System.Convert.ToString((float)sec / 60f);
		}
		else if (sec == 3600)
		{
			unit = " hour";
			interval = System.Convert.ToString((float)sec / 3600f);
		}
		else
		{
			unit = " hours";
			interval = System.Convert.ToString((float)sec / 3600f);
		}

		return interval + unit;
	}

	public int parseComPortNumber(string friendlyName)
	{
		int port          = 0;
		int portNumber    = -1;
		string backwardsPortNumberString = "";
		string portNumberString          = "";

		// Scans leftward from the character before the closing parenthesis, collecting at most
		// three characters until an 'M', then reverses them: "Port (COM12)" collects '2' and '1',
		// stops at 'M' and parses "12". Names not ending in ')' return -1, as does collected text
		// that is not a number.
		if (friendlyName.EndsWith(")") == true)
		{
			port = friendlyName.Length - 2;
			while (port >= 0)
			{
				if (friendlyName[port] == 'M' || (backwardsPortNumberString.Length >= 3))
				{
					break;
				}

				backwardsPortNumberString += System.Convert.ToString(friendlyName[port]);
				port--;
			}

			port = backwardsPortNumberString.Length - 1;
			while (port >= 0)
			{
				portNumberString += backwardsPortNumberString[port];
				port--;
			}

			// convert the string to a value, if it is a proper 'parsable' string in order 
			// to count the port number
			try
			{
				portNumber = Convert.ToInt16(portNumberString);
			}
			catch(System.FormatException)
			{
				portNumber = -1;
			}
		}

		return portNumber;
	}

    /// <summary>
    /// Keeps only the last unbroken run of digits, because any non-digit clears what was collected:
    /// "AB-12-345" gives 345, while a string ending in a non-digit leaves nothing to parse and
    /// returns -9999.
    /// </summary>
    public int parseFormatedSerialNumber(string serial)
    {
        string numberString = "";

        for (int i = 0; i < serial.Length; i++)
        {
			if (char.IsNumber(serial[i]))
				numberString += serial[i];
			else
				numberString = "";
        }

        try
        {
            return Convert.ToInt32(numberString);
        }
        catch (System.FormatException)
        {
            return -9999;
        }
    }

	/// <summary>
	/// Drops every character except digits, the current culture's decimal separator and '-', then
	/// parses what is left, so "12.5 V" yields 12.5 under a culture using '.'. On a
	/// FormatException, number is set to 0 and false is returned.
	/// </summary>
	public bool parseNumber(string value, ref double number)
	{
		string value_holder="";
		for (int i=0;i<value.Length;i++)
		{
			if (Char.IsNumber(value[i]) || value[i] == Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator) || value[i] == '-')
				value_holder+=value[i];
		}
		try
		{
			number = Convert.ToDouble(value_holder);
			return true;
		}
		catch(System.FormatException)
		{
			number = 0;

			return false;
		}
	}

	
    public int parseRedundantFilenameNumber(string fileName)
    {            
        int myNumber=0;
		string myNumberString="";
        
        // Reads the text between the first '(' and the first ')': "log(3).txt" gives 3. Without
        // both parentheses, or with non-numeric text between them, the result is 0.
        if (fileName.Contains("(") && fileName.Contains(")"))
            myNumberString = fileName.Substring(fileName.IndexOf('(') + 1, fileName.IndexOf(')') - fileName.IndexOf('(') - 1);

		try
		{
			myNumber = Convert.ToInt32(myNumberString);
		}
		catch (System.FormatException)
		{
			myNumber = 0;
		}

        return myNumber;
    }

	public int randomNumber(int min, int max)
	{
		// A new Random is created on each call; Next treats max as exclusive, so the result lies
		// in min..max-1.
		Random generator = new Random();
		return generator.Next(min, max);
	}

    /// <summary>
    /// Starts false and becomes true only on matching elements, so null arrays, unequal lengths and
    /// two empty arrays all give false, and the first mismatch ends the loop with false.
    /// </summary>
    public bool compareArrays(double[] array1, double[] array2)
    {
        bool identical = false;

        if (array1 != null && array2 != null)
        {
            if (array1.Length == array2.Length)
            {
                for (int i = 0; i < array1.Length; i++)
                {
                    if (array1[i] == array2[i])
                        identical = true;
                    else
                    {
                        identical = false;
                        break;
                    }
                }
            }
        }
        return identical;
    }

    /// <summary>
    /// Returns the largest absolute element-wise difference, e.g. {1, 5} against {2, 2} gives 3;
    /// null arrays or unequal lengths return 0, the same value as identical arrays.
    /// </summary>
    public double compareArraysDifference(double[] array1, double[] array2)
    {
        double tempDifference = 0;
        double maxDifference = 0;
        
        if (array1 != null && array2 != null)
        {
            if (array1.Length == array2.Length)
            {
                for (int i = 0; i < array1.Length; i++)
                {
                    tempDifference = Math.Abs(array1[i] - array2[i]);
                    if (tempDifference > maxDifference)
                    {
                        maxDifference = tempDifference;
                    }
                }
            }
        }
        return maxDifference;
    }

    /// <summary>
    /// Byte overload with the same results for null, unequal-length and empty input as the double
    /// version.
    /// </summary>
    public bool compareArrays(byte[] array1, byte[] array2)
    {
        bool identical = false;

        if (array1 != null && array2 != null)
        {
            if (array1.Length == array2.Length)
            {
                for (int i = 0; i < array1.Length; i++)
                {
                    if (array1[i] == array2[i])
                        identical = true;
                    else
                    {
                        identical = false;
                        break;
                    }
                }
            }
        }
        return identical;
    }

    /// <summary>
    /// Compares elements in order with Equals under the same false-by-default rule, so two empty
    /// lists also give false.
    /// </summary>
    public bool compareArrayLists(ArrayList arrayList1, ArrayList arrayList2)
    {
        bool identical = false;

        if (arrayList1 != null && arrayList2 != null)
        {
            if (arrayList1.Count == arrayList2.Count)
            {
                for (int i = 0; i < arrayList1.Count; i++)
                {
                    if (arrayList1[i].Equals(arrayList2[i]))
                        identical = true;
                    else
                    {
                        identical = false;
                        break;
                    }
                }
            }
        }
        return identical;
    }

	public string booleanString(bool myBool, string trueString, string falseString)
	{
		if (myBool == true)
			return trueString;
		else
			return falseString;
	}

	/// <summary>
	/// Message types of mainForm.showMessageBox.
	/// </summary>
	public static class messageBoxTypeEnum
	{
		public const int Error = 0;
		public const int Information = 2;
	}

	/// <summary>
	/// Device IDs an acquisition unit reports in its version information.
	/// </summary>
	public enum deviceIDEnum : uint
	{
		sau3B = 0xC0,
		sau5 = 0xC5,
		vib327 = 0xC6
	}

	/// <summary>
	/// Measurement output and calibration types as deviceNode stores them.
	/// </summary>
	public enum measurementOutputEnum : uint
	{
		p27t = 3,
		a3 = 4
	}

	public enum calibrationTypeEnum : uint
	{
		Polynomial = 2
	}
}
