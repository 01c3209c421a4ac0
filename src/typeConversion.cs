using System;
using System.Text;
namespace Talrafen;

/// <summary>
/// This class houses all the Conversion type functions for the various tools
/// application. (e.g., char/String to bytes, floats to hex values,...)
/// </summary>
public class typeConversion
{
    //STANDARD CULTURE INFORMATION
    private System.Globalization.CultureInfo englishCanadaCultureInfo;
    private System.Globalization.DateTimeFormatInfo englishCanadaDateTimeFormatInfo;

    //INDEPENADT CLASSES 
    commonUtils myCommonUtils = new commonUtils();

    //Constructor
    public typeConversion()
    {
        englishCanadaCultureInfo = new System.Globalization.CultureInfo("en-CA");
        englishCanadaDateTimeFormatInfo = new System.Globalization.CultureInfo("en-CA", false).DateTimeFormat;
    }//end typeConversion()

    /// <summary>
    /// This method takes the byte array and returns the same array with the array subscripts reversed. 
    /// This is used due to the endian issues between the temp and survey.
    /// For example, I can use this method to take a hex value of A3F6 and return F6A3 (with byte[0] = A3 -> byte[0] = F6).
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public byte[] reverseByteArray(byte[] data)
    {
        byte[] reversedData = new byte[data.Length];

        for (int i = 0; i < data.Length; i++)
        {
            reversedData[i] = data[(data.Length - 1) - i];
        }

        return reversedData;
    }//end reverseByteArray(byte[] data)



    /// <summary>
    /// Sets a bit on in a byte source.
    /// </summary>
    /// <param name="val">Source byte</param>
    /// <param name="theBit">Bit to flip on</param>
    /// <returns>Byte value with the bit set.</returns>
    private byte bitOn(byte val, byte theBit)
    {
        byte myToggle = Convert.ToByte(1 << theBit);

        val |= myToggle;
        return val;
    }

    /// <summary>
    /// Sets a bit off in a byte source.
    /// </summary>
    /// <param name="val">Source byte</param>
    /// <param name="theBit">Bit to flip off</param>
    /// <returns>Byte value with the bit set.</returns>
    private byte bitOff(byte val, byte theBit)
    {
        byte myToggle = Convert.ToByte(1 << theBit);
        myToggle = Convert.ToByte(myToggle ^ (Byte)255);

        val &= myToggle;
        return val;
    }

    /// <summary>
    /// This function determines whether a bit is on or off in the byte.
    /// </summary>
    /// <param name="val">Value to be evaluated.</param>
    /// <param name="theBit">Bit to be evaluated for.</param>
    /// <returns>True if set, otherwise false</returns>
    private bool isBitSet(byte val, byte theBit)
    {
        bool returnVal = false;

        byte myCheck = Convert.ToByte(1 << theBit);
        returnVal = ((val & myCheck) != 0);

        return returnVal;
    }

    /// <summary>
    /// This method will take in a byte and return the equivalent two 
    ///digit hex value.
    /// </summary>
    /// <param name="myByte"></param>
    /// <returns></returns>
    public String byteToHex(byte myByte)
    {
        String hexValue = "00";
        hexValue = myByte.ToString("X2");
        return hexValue;
    }//end byteToHex(byte myChar)

    /// <summary>
    /// This method will take in a single character and return the ASCII value of that character in byte form.
    /// NOTE: YOU WILL WANT TO USE THIS METHOD IF THE CHAR OR STRING YOU SEND IN IS MEANT TO BE A TOTAL ASCII VALUE
    /// BETWEEN 0 AND 255. FOR EXAMPLE, IF YOU SEND IN THE CHAR "£", IT WOULD RETURN THE BYTE (163). IF YOU SEND IN A CHAR
    /// ABOVE 255 AND USE THIS METHOD, THE METHOD WILL THROW AN EXCEPTION
    /// </summary>
    /// <param name="myChar"></param>
    /// <returns></returns>
    public byte charToByte(char myChar)
    {
        if (myChar < 256)
            return (byte)myChar;
        else
            throw new Exception("character overflows a byte");

    }//end charToByte(char myChar)

    /// <summary>
    /// This method returns a character array given a Byte array.
    /// </summary>
    /// <param name="myByteArray"></param>
    /// <returns></returns>
    public char[] byteArrayToCharArray(byte[] myByteArray)
    {
        char[] charArray = new char[myByteArray.Length];
        for (int index = 0; index < myByteArray.Length; index++)
        {
            charArray[index] = (char)myByteArray[index];
        }
        return charArray;
    }//end byteArrayToCharArray

    /// <summary>
    /// This method returns a character string given a Byte array.
    /// </summary>
    /// <param name="myByteArray"></param>
    /// <returns></returns>
    public String byteArrayToCharString(byte[] myByteArray)
    {
        String returnString = "";
        for (int x = 0; x < myByteArray.Length; x++)
        {
            returnString += (char)myByteArray[x];
        }
        return returnString;
    }

    /// <summary>
    /// This method will take in a character array and return the array
    /// in byte form. This will use only the first "byte" or 8 bits of the
    /// character in the character array, then convert it to a byte in the return
    /// array.
    /// Ex.: You send in an array of two characters: {'R', 'a'}. The method will take out the
    /// decimal value of R (82) and a (97) and put it into a byte array {(byte)82,(byte)97}
    /// </summary>
    /// <param name="myCharArray"></param>
    /// <returns></returns>
    public byte[] charArrayToByteArray(char[] myCharArray)
    {
        byte[] byteArray = new byte[myCharArray.Length];

        for (int i = 0; i < byteArray.Length; i++)
            byteArray[i] = charToByte(myCharArray[i]);

        return byteArray;

    }//end charArrayToByteArray(char[] myCharArray)

    /// <summary>
    /// This method will convert a string myString into a byte array.
    /// </summary>
    /// <param name="myString"></param>
    /// <returns></returns>
    public byte[] StringToByteArray(String myString)
    {
        byte[] returnByteArray = new byte[myString.ToCharArray().Length];

        int count = 0;
        foreach (char c in myString.ToCharArray())
        {
            returnByteArray[count] = (byte)(c & 0xff);
            count++;
        }
        return returnByteArray;
    }//end StringToByteArray(String myString)

    public  byte intToBCD(int value)
    {

        int first = 0;
        int second = 0;

        if (value >= 0)
        {
            if (value < 10)
            {
                first = 0;
                second = value;
            }
            else
            {
                String newVal = value.ToString();
                first = Convert.ToInt16(newVal[0], englishCanadaCultureInfo) - 48;
                second = Convert.ToInt16(newVal[1], englishCanadaCultureInfo) - 48;
            }//end else

            return Convert.ToByte((first * 0x10) + second);
        }//end if
        else
            return 0;

    }//end intToBCD(int value)


    public int BCDToInt(byte value)
    {
        String hexVal = "";
        hexVal = byteToHex(value);
        return Convert.ToInt16(hexVal);
    }

    /// <summary>
    /// This method converts a Hex value (string) into its Byte equivalent. EX.: I will send in a String that looks like "C3"
    /// and this will return a Byte array with one element like {(byte)195}
    /// </summary>
    /// <param name="Hex"></param>
    /// <returns></returns>
    public byte[] HexStringToByteArray(String Hex)
    {
        byte[] Bytes;
        int i;
        string lookup = "\u0000\u0001\u0002\u0003\u0004\u0005\u0006\u0007\u0008\u0009\u0000\u0000\u0000\u0000\u0000\u0000\u0000\u000A\u000B\u000C\u000D\u000E\u000F";
        if (Hex.Length % 2 == 1) //If this string is an odd length
            Hex = "0" + Hex; //Add an extra 0 to the beginning.

        i = Hex.Length / 2;
        Bytes = new byte[i];
        for (int j = 0, k = 0; k < Hex.Length; k += 2, j++)
        {
            Bytes[j] = (byte)(lookup[char.ToUpper(Hex[k]) - '0'] << 4);
            Bytes[j] |= (byte)lookup[char.ToUpper(Hex[k + 1]) - '0'];
        }
        return Bytes;
    }//end HexStringToByteArray(String Hex)

    /// <summary>
    /// This method will convert an array of bytes into a string of Hex characters
    /// in an unbroken string. Ex.: Send in a byte array to do this: {(byte)2,(byte)3,(byte)4}
    /// Will return the String "020304"
    /// </summary>
    /// <param name="Bytes"></param>
    /// <returns></returns>
    public string ByteArrayToHexString(byte[] Bytes)
    {
        StringBuilder Result;
        const string HexAlphabet = "0123456789ABCDEF";
        Result = new StringBuilder();

        foreach (byte B in Bytes)
        {
            Result.Append(HexAlphabet[(int)(B >> 4)]);
            Result.Append(HexAlphabet[(int)(B & 0xF)]);
        }

        return Result.ToString();
    }//end ByteArrayToHexString(byte[] Bytes)

    /// <summary>
    /// This method will convert an array of bytes into a string of Hex characters
    /// with a separator (e.g. sep = " " or ",") after each Hex character pair.
    /// Ex.: Send in a byte array to do this: {(byte)2,(byte)3,(byte)4} with separator " "
    /// Will return the String "02 03 04 "
    /// </summary>
    /// <param name="Bytes"></param>
    /// <returns></returns>
    public string ByteArrayToHexString(byte[] Bytes, string separator)
    {
        StringBuilder Result;
        const string HexAlphabet = "0123456789ABCDEF";
        Result = new StringBuilder();

        foreach (byte B in Bytes)
        {
            Result.Append(HexAlphabet[(int)(B >> 4)]);
            Result.Append(HexAlphabet[(int)(B & 0xF)]);
            Result.Append(separator);
        }

        return Result.ToString();
    }//end ByteArrayToHexString(byte[] Bytes, string separator)


    /// <summary>
    /// This method will take a high and low byte value and will assemble them into a Two byte unsigned integer (16 bit value).
    /// For example, we have a variable OUR_VAR. It is an unsigned integer with a capacity of only 16
    /// bits (max. 65535). We will call this OUR_VAR 65535. In hex, we have 65535 = 65535 (decimal) = FFFF (hex).
    /// Therefore, our high-byte would be FF. our low-byte would be FF. The values that will be sent in here as high and low
    /// are values between 00 and FF (0 and 255) - not 6553500 and or anything big like that.
    /// 
    /// example usage: ourVar = assemleTwoByteUInt(FF, FF) where FF = 255 = (1111 1111), and ourVar = FFFF = 65535;
    /// example usage: ourVar = assemleTwoByteUInt(FF, 00) where FF = 255 = (1111 1111), and ourVar = FF00 = 65280;
    /// </summary>
    /// <param name="high"></param>
    /// <param name="low"></param>
    /// <returns></returns>
    public UInt16 assembleTwoByteUInt(byte high, byte low)
    {
        UInt16 assembledVariable = 0;

        Byte[] assemblingBytes = new Byte[2];
        assemblingBytes[1] = high;
        assemblingBytes[0] = low;

        assembledVariable = BitConverter.ToUInt16(assemblingBytes, 0);

        return assembledVariable;
    }//end assembleTwoByteUInt(byte high, byte low)

    /// <summary>
    /// This method will take a high and low byte value and will assemble them into a Two byte integer (16 bit value).
    /// For example, we have a variable OUR_VAR. It is an integer with a capacity of only 16
    /// bits (max. 65535). We will call this OUR_VAR 65535. In hex, we have 65535 = 65535 (decimal) = FFFF (hex).
    /// Therefore, our high-byte would be FF. our low-byte would be FF. The values that will be sent in here as high and low
    /// are values between 00 and FF (0 and 255) - not 6553500 and or anything big like that.
    /// 
    /// example usage: ourVar = assembleTwoByteInt(FF, FF) where FF = 255 = (1111 1111), and ourVar = FFFF = 65535;
    /// example usage: ourVar = assembleTwoByteInt(FF, 00) where FF = 255 = (1111 1111), and ourVar = FF00 = 65280;
    /// </summary>
    /// <param name="high"></param>
    /// <param name="low"></param>
    /// <returns></returns>
    public int assembleTwoByteInt(byte high, byte low)
    {
        int assembledVariable = 0;

        Byte[] assemblingBytes = new Byte[4];
        assemblingBytes[1] = high;
        assemblingBytes[0] = low;

        assembledVariable = BitConverter.ToUInt16(assemblingBytes, 0);

        return assembledVariable;
    }//end assembleTwoByteInt(byte high, byte low)

    /// <summary>
    /// This method will assemble four bytes provided to it to form one unsigned int. Note, the top-most byte provided
    /// will be 2^24-most significant.
    /// </summary>
    /// <param name="top"></param>
    /// <param name="veryHigh"></param>
    /// <param name="high"></param>
    /// <param name="low"></param>
    /// <returns></returns>
    public UInt32 assembleFourByteUInt(byte top, byte veryHigh, byte high, byte low)
    {
        UInt32 assembledVariable = 0;

        Byte[] assemblingBytes = new Byte[4];;
        assemblingBytes[3] = top;
        assemblingBytes[2] = veryHigh;
        assemblingBytes[1] = high;
        assemblingBytes[0] = low;

        assembledVariable = BitConverter.ToUInt32(assemblingBytes, 0);

        return assembledVariable;
    }//end asembleFourByteUInt(byte top, byte veryHigh, byte high, byte low)

    /// <summary>
    /// This method will assemble eight bytes provided to it to form one unsigned long. Note, the top-most byte provided
    /// will be 2^56-most significant. NOTE: the range of unsigned long variables is shown below:
    /// </summary>
    /// <param name="byte8_Highest"></param>
    /// <param name="byte7"></param>
    /// <param name="byte6"></param>
    /// <param name="byte5"></param>
    /// <param name="byte4"></param>
    /// <param name="byte3"></param>
    /// <param name="byte2"></param>
    /// <param name="byte1_Lowest"></param>
    /// <returns></returns>
    public UInt64 assembleEightByteUInt(byte byte8_Highest, byte byte7, byte byte6, byte byte5, byte byte4,
                                                 byte byte3, byte byte2, byte byte1_Lowest)
    {
        UInt64 assembledVariable = 0;

        Byte[] assemblingBytes = new Byte[8];;
        assemblingBytes[7] = byte8_Highest;
        assemblingBytes[6] = byte7;
        assemblingBytes[5] = byte6;
        assemblingBytes[4] = byte5;
        assemblingBytes[3] = byte4;
        assemblingBytes[2] = byte3;
        assemblingBytes[1] = byte2;
        assemblingBytes[0] = byte1_Lowest;

        assembledVariable = BitConverter.ToUInt64(assemblingBytes, 0);

        return assembledVariable;

        //Range of unsigned long is 0 to 18,446,744,073,709,551,615 (2^64 - 1)
        //Range of long is –9,223,372,036,854,775,808 to 9,223,372,036,854,775,807
        //size of unsigned long is 8 bytes 
    }//end assembleEightByteUInt(byte byte8_Highest, byte byte7, byte byte6, byte byte5, byte byte4,
     //byte byte3, byte byte2, byte byte1_Lowest)


    /// <summary>
    /// This method will convert an array of four bytes with IEEE representation into its floating point equivalent. The 
    /// hexadecimal representation of an IEEE is really a 4 byte value. The bytes are expected most significant byte first.
    /// </summary>
    /// <param name="hexvalue"></param>
    /// <returns></returns>
    public double hexToFloat(byte[] hexValue)
    {
        byte[] rhValue = reverseByteArray(hexValue);
        double floatVal = 0.0;

        floatVal = BitConverter.ToSingle(rhValue, 0);
        return floatVal;
    }//end hexToFloat(byte[] hexvalue)

    /// <summary>
    /// This method converts a double value into its hex equivalent with a byte array
    /// </summary>
    /// <param name="floatValue"></param>
    /// <returns></returns>
    public byte[] floatToHex(double floatValue)
    {
        byte[] hex = null;
        hex = reverseByteArray(BitConverter.GetBytes(Convert.ToSingle(floatValue, englishCanadaCultureInfo)));
        return hex;
    }//end floatToHex(double floatValue)


    /// <summary>
    /// This method will take in an int and convert the value to a binary representation in the
    /// form of a String.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public String intToBinary(int value)
    {
        int toBase = 2;
        return Convert.ToString(value, toBase);
    }//end intToBinary(int value)

    /// <summary>
    /// This method will take in an unsigned int (uint) and convert the value to a binary representation in the
    /// form of a String.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public String intToBinary(uint value)
    {
        int toBase = 2;
        return Convert.ToString((long)value, toBase);
    }//end intToBinary(uint value)

    /// <summary>
    /// This method converts a binary representation to a base 10 integer. For example, if the number is 
    /// 101, the converted value will be 5.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public int binaryToInt(String value)
    {
        int fromBase = 2;
        return Convert.ToInt32(value, fromBase);
    }//end binaryToInt(String value)

    /// <summary>
    /// This method accepts a PIC version of a real IEEE 754 single precision
    /// value and returns a floating point representation of it. Sign operations
    /// have been performed.
    /// </summary>
    /// <param name="picValue"></param>
    /// <returns></returns>
    public byte[] picToFloat(byte[] picValue)
    {
        bool negBit = false;

        //Check the negative bit
        if (isBitSet(picValue[0], 0)) negBit = true;

        //Shift all the bits and manage the negative sign.
        int shiftInt = myCommonUtils.integerWrapAround((int)(picValue[0]) >> 1, 0, 255);

        picValue[0] = Convert.ToByte(shiftInt);

        if (isBitSet(picValue[1], 7)) picValue[0] = bitOn(picValue[0], 7);

        //Set the negative sign bit
        if (negBit)
            picValue[1] = bitOn(picValue[1], 7);
        else
            picValue[1] = bitOff(picValue[1], 7);

        return picValue;
    }//end picToFloat(byte[] picValue)

    /// <summary>
    /// This method accepts a floating point representation of an IEEE 754 single precision
    /// number and returns the PIC equivalent of it.
    /// </summary>
    /// <param name="floatValue"></param>
    /// <returns></returns>
    public byte[] floatToPic(byte[] floatValue)
    {
        bool negBit = false;

        //Check the negative bit
        if (isBitSet(floatValue[0], 7)) negBit = true;

        //Shift all the bits and manage the negative sign.
        int shiftInt = myCommonUtils.integerWrapAround((int)(floatValue[0]) << 1, 0, 255);

        floatValue[0] = Convert.ToByte(shiftInt);

        if (isBitSet(floatValue[1], 7)) floatValue[0] = bitOn(floatValue[0], 0);

        //Set the negative sign bit
        if (negBit)
            floatValue[1] = bitOn(floatValue[1], 7);
        else
            floatValue[1] = bitOff(floatValue[1], 7);

        return floatValue;
    }//end floatToPic(byte[] floatValue)

}//end typeConversion
