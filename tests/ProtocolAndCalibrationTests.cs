/*
 * Unit checks of protocol and calibration classes that need no window or port. They test the
 * checksum class against a built identification frame, the Modbus builders' frames and the reply
 * lengths they report, a round trip of polynomial calibration coefficients through saved files,
 * and one entry from each resource table. AsSpanPrefix copies the leading bytes of a frame, so
 * whole-array equality can compare just the Modbus header without the CRC.
 */
using System;
using System.IO;
using Xunit;

namespace Talrafen.Tests
{
    public class ProtocolAndCalibrationTests
    {
        [Fact]
        public void ChecksumsAcceptTheFixedIdentificationFrameAndRejectACorruptedCopy()
        {
            bool standard = false, read = false, acknowledge = false;
            int minimum = 0;
            // Only the returned frame is used. The ref arguments are passed just to satisfy the
            // method's signature.
            byte[] frame = new recorderCommunicationCommands_General().versionInformation(ref standard, ref read, ref acknowledge, ref minimum);
            checksum myChecksum = new checksum();
            byte[] inner = new byte[9];
            // The inner frame is taken as the nine bytes that start at offset 10 of the full
            // frame.
            Array.Copy(frame, 10, inner, 0, 9);

            // The Gen3 header's CRC-16 runs from the length field to the end; the 0x37 frame inside ends in its XOR.
            Assert.Equal(0, myChecksum.ComputeCRC(frame, 2, frame.Length - 2));
            Assert.True(myChecksum.checkXOR(inner));

            // Flips the same bit in both copies: frame offset 12 is inner offset 2, since the
            // inner copy starts at 10. The CRC and the XOR must then both fail.
            frame[12] ^= 0x01;
            inner[2] ^= 0x01;
            Assert.NotEqual(0, myChecksum.ComputeCRC(frame, 2, frame.Length - 2));
            Assert.False(myChecksum.checkXOR(inner));
            // appendCRC16 adds the two bytes that checkCRC16 accepts. Two zero bytes in their
            // place are rejected for these four data bytes.
            Assert.True(myChecksum.checkCRC16(myChecksum.appendCRC16(new byte[] { 0x01, 0x03, 0x00, 0x04 })));
            Assert.False(myChecksum.checkCRC16(new byte[] { 0x01, 0x03, 0x00, 0x04, 0x00, 0x00 }));
        }

        [Fact]
        public void ModbusBuildersSetTheReplyLengthTheirCallersWaitFor()
        {
            modbusCommunicationCommands commands = new modbusCommunicationCommands();
            checksum myChecksum = new checksum();
            byte code = 0;
            uint length = 0;

            // One input register at 4 from unit 250. The reply is address, function, byte count,
            // two data bytes and two CRC bytes, 7 in all, and code is set to function 4.
            byte[] readFrame = commands.readInputRegister(250, 4, 1, ref code, ref length);
            Assert.Equal(new byte[] { 250, 0x04, 0x00, 0x04, 0x00, 0x01 }, readFrame.AsSpanPrefix(6));
            Assert.Equal(7u, length);
            Assert.Equal(0x04, code);

            // Sixteen coils fit in two data bytes, so the reply is again 3 + 2 + 2 = 7. The
            // request is six header bytes plus a two-byte CRC, 8 in all.
            byte[] coilFrame = commands.readCoil(1, 0, 16, ref code, ref length);
            Assert.Equal(7u, length);
            Assert.Equal(8, coilFrame.Length);

            byte[] writeFrame = commands.writeSingleCoil(1, 3, true, ref code, ref length);
            // Coil on is sent as FF 00. The reply to a single-coil write echoes the 8-byte
            // request.
            Assert.Equal(new byte[] { 1, 0x05, 0x00, 0x03, 0xFF, 0x00 }, writeFrame.AsSpanPrefix(6));
            Assert.Equal(8u, length);

            // Six registers (12 bytes) at 97 give 7 header bytes + 12 data + 2 CRC = 21. Byte 5 is
            // the register count 6, byte 6 the byte count 12, and the reply is 8 bytes.
            byte[] multipleFrame = commands.writeMultipleHoldingRegisters(1, 97, new byte[12], ref code, ref length);
            Assert.Equal(21, multipleFrame.Length);
            Assert.Equal(6, multipleFrame[5]);
            Assert.Equal(12, multipleFrame[6]);
            Assert.Equal(8u, length);

            byte[] bootloaderFrame = commands.bootloader(250, ref length);
            Assert.Equal(4, bootloaderFrame.Length);
            Assert.Equal(4u, length);

            // Every built frame must already end in a valid CRC-16.
            foreach (byte[] frame in new[] { readFrame, coilFrame, writeFrame, multipleFrame, bootloaderFrame })
            {
                Assert.True(myChecksum.checkCRC16(frame));
            }
        }

        [Fact]
        public void CoefficientFilesWrittenByPolyCalParseBackTheSameCalibration()
        {
            string folder = dialogs.temporaryFolder();
            bool cffOk = false, cftOk = false;
            // The coefficient files are read from the embedded resources. The two ref flags report
            // whether each file parsed.
            polyCal embedded = new polyCal(new MemoryStream(Talrafen.Device_Classes.deviceResource.SROEMU_CFF),
                new MemoryStream(Talrafen.Device_Classes.deviceResource.SROEMU_CFT), ref cffOk, ref cftOk);
            Assert.True(cffOk && cftOk);

            coefficientObject_PT pressure = embedded.PressureCoefficients.deepCopy();
            pressure.coefficients[1] = 0.125;
            pressure.span = 2.5;
            // Two pressure values are changed on copies, so the saved files differ from the
            // embedded ones and the comparison shows they were really written and read.
            polyCal changed = new polyCal(pressure, embedded.TemperatureCoefficients.deepCopy());
            string cff = Path.Combine(folder, "gauge.cff");
            string cft = Path.Combine(folder, "gauge.cft");
            changed.saveCoefficientFile(cff, cft);

            polyCal reread = new polyCal(cff, cft, ref cffOk, ref cftOk);
            Assert.True(cffOk && cftOk);
            Assert.Equal(pressure.coefficients, reread.PressureCoefficients.coefficients);
            Assert.Equal(2.5, reread.PressureCoefficients.span);
            Assert.Equal(pressure.serialNumber, reread.PressureCoefficients.serialNumber);
            Assert.Equal(pressure.NP, reread.PressureCoefficients.NP);

            double realPressure = 0, realTemperature = 0, expectedPressure = 0, expectedTemperature = 0;
            // The same counts through both calibrations must give the same pressure and
            // temperature to nine decimal places.
            changed.calculate(1000, 2000, ref expectedPressure, ref expectedTemperature);
            reread.calculate(1000, 2000, ref realPressure, ref realTemperature);
            Assert.Equal(expectedPressure, realPressure, 9);
            Assert.Equal(expectedTemperature, realTemperature, 9);

            // A temperature file of four lines that ends in the word two must leave cftOk false.
            File.WriteAllLines(cft, new[] { "00000 2012/01/01", "Temperature", "C", "two" });
            reread = new polyCal(cff, cft, ref cffOk, ref cftOk);
            Assert.False(cftOk);
        }

        [Fact]
        public void EachResourceTableServesItsEntries()
        {
            Assert.False(string.IsNullOrEmpty(languageResource.str_Connect));
            Assert.False(string.IsNullOrEmpty(Talrafen.Device_Classes.deviceLanguageResource.str_Pressure));
            Assert.Equal("DX", Talrafen.Device_Classes.deviceResource.deviceIDPrefix_192);
            Assert.NotNull(myResource.startIcon);
            byte[] manual = myResource.Talrafen_User_Manual;
            // A PDF file begins with the ASCII bytes %PDF, so these four bytes show the resource
            // holds a PDF.
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(manual, 0, 4));
        }
    }

    internal static class byteArrayExtensions
    {
        /// <summary>
        /// Copies the first count bytes into a new array. A count larger than the array makes
        /// Array.Copy throw.
        /// </summary>
        public static byte[] AsSpanPrefix(this byte[] array, int count)
        {
            byte[] prefix = new byte[count];
            Array.Copy(array, prefix, count);
            return prefix;
        }
    }
}
