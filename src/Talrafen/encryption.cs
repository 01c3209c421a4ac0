/*
 * Turns a string into a scrambled text file and reads such a file back into the string. On the way
 * out, the characters are reversed, then the three map strings are added to them in order 1, 2, 3,
 * then a random character is put before each one, and the result is written as UTF-8. On the way
 * in, line feeds are removed, the random characters are dropped, the maps are subtracted in order
 * 3, 2, 1, and the text is reversed. Each step reads and replaces the inBufferEncrypt field, so
 * interleaved calls on one instance share that buffer. The public cypher methods transform single
 * bytes on their own.
 */
using System.IO;
using System.Text;

namespace Talrafen
{
    internal class encryption
    {
        commonUtils myCommonUtils = new commonUtils();
        private const string primaryMap = "<primary-map-key>";
        private const string secondaryMap = "<secondary-map-key>";
        private const string tertiaryMap = "<tertiary-map-key>";
        private UTF8Encoding Encoding = new UTF8Encoding();
        private char[] inBufferEncrypt;

        /// <summary>
        /// XOR with 0xFF flips all eight bits, for example 0x0F becomes 0xF0, and applying it twice
        /// returns the original byte.
        /// </summary>
        public byte cypherComplement(byte value)
        {
            value = System.Convert.ToByte(System.Convert.ToUInt16(value) ^ 0xFF);
            return value;
        }

        /// <summary>
        /// Bit 7 is saved in temp1 before the shift pushes it out, then moved down to bit 0 by the
        /// OR, so no bit is lost in the rotation.
        /// </summary>
        public byte cypherRotateLeft(byte value)
        {
            System.UInt16 temp1 = System.Convert.ToUInt16(value & 0b1000_0000);
            int temp2 = myCommonUtils.integerWrapAround(System.Convert.ToInt16(value) << 1, 0, 0xFF);
            value = System.Convert.ToByte(System.Convert.ToUInt16(temp2) | (temp1 >> 7));
            return value;
        }

        /// <summary>
        /// Bit 0 is saved in temp1 before the right shift drops it, then moved up to bit 7 by the
        /// OR.
        /// </summary>
        public byte cypherRotateRight(byte value)
        {
            System.UInt16 temp1 = System.Convert.ToUInt16(value & 0x0000_0001);
            int temp2 = myCommonUtils.integerWrapAround(System.Convert.ToInt16(value) >> 1, 0, 0xFF);
            value = System.Convert.ToByte(System.Convert.ToUInt16(temp2) | (temp1 << 7));
            return value;
        }

        /// <summary>
        /// The low nibble is saved and shifted up, while the high nibble comes down through the
        /// right shift. For 0xAB, temp1 is 0x0B and the shift gives 0x0A, which gives 0xBA after
        /// the OR if the range call leaves it unchanged.
        /// </summary>
        public byte cypherSwapNibble(byte value)
        {
            System.UInt16 temp1 = System.Convert.ToUInt16(value & 0b0000_1111);
            int temp2 = myCommonUtils.integerWrapAround(System.Convert.ToInt16(value) >> 4, 0, 0xFF);
            value = System.Convert.ToByte(System.Convert.ToUInt16(temp2) | (temp1 << 4));
            return value;
        }

        /// <summary>
        /// Each char is XORed with 0xFF, so only its low eight bits flip, for example 'A' (0x41)
        /// becomes 0xBE.
        /// </summary>
        private char[] invertBytes(char[] inputArr)
        {
            int i = 0;
            char[] bufferArr = new char[inputArr.Length];

            for (i = 0; i < inputArr.Length; i++)
            {
                bufferArr[i] = System.Convert.ToChar(System.Convert.ToUInt16(inputArr[i]) ^ 0xFF);
            }

            return bufferArr;
        }

        /// <summary>
        /// The output is twice as long as the input. Even indexes get random codes from 33 to 254,
        /// because the upper bound of Next is exclusive, and odd indexes get the input in order, so
        /// "ab" becomes [r0, 'a', r1, 'b'].
        /// </summary>
        private char[] addGarbage(char[] inputArr)
        {
            System.Random randomizer = new System.Random();
            int i;
            int outputArrIndex = 0;
            int randomNumber = 0;
            char[] outputArr = new char[inputArr.Length * 2];

            for (i = 0; i < outputArr.Length; i++)
            {
                if (i % 2 == 0)
                {
                    randomNumber = randomizer.Next(33, 255);
                    outputArr[i] = System.Convert.ToChar(randomNumber);
                }
                else
                {
                    outputArr[i] = inputArr[outputArrIndex];
                    outputArrIndex++;
                }
            }

            return outputArr;
        }

        /// <summary>
        /// Keeps only the odd indexes, which undoes addGarbage. For odd lengths the halved size
        /// rounds down, so the last char is not kept.
        /// </summary>
        private char[] removeGarbage(char[] inputArr)
        {
            char[] outputArr = new char[inputArr.Length / 2];
            int i;
            int outputArrIndex = 0;

            for (i = 0; i < inputArr.Length; i++)
            {
                if (i % 2 == 1)
                {
                    outputArr[outputArrIndex] = inputArr[i];
                    outputArrIndex++;
                }
            }

            return outputArr;
        }

        private char[] reverseArray(char[] inputArr)
        {
            char[] outputArr = new char[inputArr.Length];
            int i;
            int outputArrIndex = 0;

            for (i = inputArr.Length - 1; i >= 0; i--)
            {
                outputArr[outputArrIndex] = inputArr[i];
                outputArrIndex++;
            }

            return outputArr;
        }

        /// <summary>
        /// Position i is shifted by the map char at i modulo the map length, so the map repeats
        /// across long input. The shift is added when encrypting and subtracted when decrypting,
        /// and the result goes through the range call with bounds 32 and 255. A selector other than
        /// 1 to 3 keeps the previous char, which starts as code 0.
        /// </summary>
        private char[] applyEncryptionMap(char[] inputArr, bool encrypting, int mapSelector)
        {
            char[] outputArr = new char[inputArr.Length];
            char[] charArray;
            int i;
            int val = 0;
            char character = System.Convert.ToChar(0);

            for (i = 0; i < inputArr.Length; i++)
            {
                if (mapSelector == 1)
                {
                    charArray = primaryMap.ToCharArray();
                    character = charArray[i % primaryMap.Length];
                }
                else if (mapSelector == 2)
                {
                    charArray = secondaryMap.ToCharArray();
                    character = charArray[i % secondaryMap.Length];
                }
                else if (mapSelector == 3)
                {
                    charArray = tertiaryMap.ToCharArray();
                    character = charArray[i % tertiaryMap.Length];
                }

                if (encrypting)
                {
                    // Example: input code 100 with map code 50 gives 150, and decrypting subtracts
                    // 50 to get 100 back.
                    val = inputArr[i] + character;
                }
                else
                {
                    val = inputArr[i] - character;
                }

                val = myCommonUtils.integerWrapAround(val, 32, 255);
                outputArr[i] = System.Convert.ToChar(val);
            }

            return outputArr;
        }

        /// <summary>
        /// Replaces any existing file, because append is false. The UTF8Encoding made by the
        /// default constructor writes no byte order mark. An IOException is swallowed, so the
        /// caller gets no sign that the write failed.
        /// </summary>
        public void writeToFile(string fileName, string text)
        {
            try
            {
                using (TextWriter tw = new StreamWriter(fileName, false, Encoding))
                {
                    tw.Write(text);
                }
            }
            catch (System.IO.IOException)
            {
            }
        }

        /// <summary>
        /// Reads the whole file into inBufferEncrypt. Every LF is dropped, and a CR is dropped only
        /// when it sits second to last, which is where a trailing CRLF puts it. Exceptions reach
        /// the caller.
        /// </summary>
        private void loadFile(string fileName)
        {
            string handler = "";
            string buffer = "";
            int i = 0;
            char character;

            using (TextReader tr = new StreamReader(fileName, Encoding))
            {
                handler = tr.ReadToEnd();

                for (i = 0; i < handler.Length; i++)
                {
                    if (System.Convert.ToChar(handler[i]) != System.Convert.ToChar(0x0A))
                    {
                        if (!((i == (handler.Length - 2)) && ((handler[i]) == System.Convert.ToChar(0x0D))))
                        {
                            character = handler[i];
                            buffer = buffer + handler[i];
                        }
                    }
                }

                inBufferEncrypt = new char[buffer.Length];
                inBufferEncrypt = buffer.ToCharArray();
            }
        }

        /// <summary>
        /// Runs the steps of encryptFile in reverse. An IOException, which includes a missing file,
        /// gives an empty string, and other exceptions propagate.
        /// </summary>
        public string decryptFile(string fileName)
        {
            string outstring = "";
            int i = 0;

            try
            {
                loadFile(fileName);
                inBufferEncrypt = removeGarbage(inBufferEncrypt);
                inBufferEncrypt = applyEncryptionMap(inBufferEncrypt, false, 3);
                inBufferEncrypt = applyEncryptionMap(inBufferEncrypt, false, 2);
                inBufferEncrypt = applyEncryptionMap(inBufferEncrypt, false, 1);
                inBufferEncrypt = reverseArray(inBufferEncrypt);

                for (i = 0; i < inBufferEncrypt.Length; i++)
                {
                    outstring = outstring + inBufferEncrypt[i];
                }
            }
            catch (System.IO.IOException)
            {
            }

            return outstring;
        }

        /// <summary>
        /// A null string throws at ToCharArray. The text written is twice the input length, because
        /// of addGarbage.
        /// </summary>
        public void encryptFile(string fileName, string stringToEncrypt)
        {
            string outstring = "";
            int i = 0;

            inBufferEncrypt = null;
            inBufferEncrypt = stringToEncrypt.ToCharArray();
            inBufferEncrypt = reverseArray(inBufferEncrypt);
            inBufferEncrypt = applyEncryptionMap(inBufferEncrypt, true, 1);
            inBufferEncrypt = applyEncryptionMap(inBufferEncrypt, true, 2);
            inBufferEncrypt = applyEncryptionMap(inBufferEncrypt, true, 3);
            inBufferEncrypt = addGarbage(inBufferEncrypt);

            outstring = "";

            for (i = 0; i < inBufferEncrypt.Length; i++)
            {
                outstring = outstring + inBufferEncrypt[i];
            }

            writeToFile(fileName, outstring);
        }
    }
}
