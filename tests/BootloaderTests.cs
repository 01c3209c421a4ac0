using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrafen.Device_Classes;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// Firmware updates of a D3X and its 4-20 mA modules through the program's bootloader classes
    /// against the D3X stand-in.
    /// </summary>
    public class BootloaderTests : IDisposable
    {
        private const int PORT = 12;

        private readonly List<string> messages = new List<string>();
        private readonly List<string> toolStrip = new List<string>();
        private readonly string folder;

        public BootloaderTests()
        {
            folder = Path.Combine(Path.GetTempPath(), "talrafen-boot-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// One Intel-HEX record with its checksum.
        /// </summary>
        private static string record(int address, int type, params byte[] data)
        {
            List<byte> bytes = new List<byte> { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type };
            bytes.AddRange(data);
            bytes.Add((byte)(-bytes.Sum(b => b)));
            return ":" + string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// A small firmware whose last two data bytes are its build day.
        /// </summary>
        private string firmwareFile(DateTime built)
        {
            int day = (int)(built - new DateTime(1899, 12, 30)).TotalDays;
            string file = Path.Combine(folder, "firmware.hex");
            File.WriteAllLines(file, new[]
            {
                record(0x0000, 0, 0xEF, 0x04, 0xF0, 0x00, 0x12, 0x00, 0xFF, 0xFF),
                "",
                record(0x0008, 0, 0x6A, 0x92, 0x0E, 0x07, 0x6E, 0xC1),
                record(0x0010, 0, 0x01, 0x02, (byte)(day >> 8), (byte)day),
                record(0x0000, 1)
            });
            return file;
        }

        private T bootloader<T>(Func<Action<string>, Action<string, int>, Func<string, int, bool>, Action<string, int, int>, T> create)
        {
            return create(text => { }, (text, type) => messages.Add(text), (text, type) => true, (text, color, progress) => toolStrip.Add(text));
        }

        [Fact]
        public void TheHexLoaderKeepsEveryNonBlankLineAsWritten()
        {
            string file = firmwareFile(new DateTime(2024, 5, 6));
            bool success = false;

            List<string> lines = bootloader((a, b, c, d) => new D3X_Bootloader(a, b, c, d, 0, 0)).loadHexFile(file, ref success);

            Assert.True(success);
            Assert.Equal(File.ReadAllLines(file).Where(line => line != ""), lines);
        }

        [Fact]
        public void AD3XTakesTheFirmwareAndReportsItsDateOnTheNextConnect()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            string file = firmwareFile(new DateTime(2024, 5, 6));
            using (new standInPort(device, PORT))
            {
                int port = PORT;
                Assert.True(bootloader((a, b, c, d) => new D3X_Bootloader(a, b, c, d, 0, 0)).bootloadSequence(false, ref port, file));
                Assert.Equal(deviceLanguageResource.str_BootloadComplete, messages.Last());
                Assert.Equal(File.ReadAllLines(file).Where(line => line != ""), device.Firmware);

                D3X_SAU_Gen1 unit = new D3X_SAU_Gen1(text => { }, (text, type) => { }, (text, type) => false, (text, color, progress) => { }, () => { }, 0, 0, 9600, 0xC0, 0x01, 250);
                Assert.True(unit.connect(PORT));
                Assert.Equal(new DateTime(2024, 5, 6), unit.FirmwareDate);
            }
        }

        [Fact]
        public void ALineAnsweredFRestartsTheTransferFromTheFirstLine()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X);
            device.RejectHexLine = 2;
            string file = firmwareFile(new DateTime(2024, 5, 6));
            using (new standInPort(device, PORT))
            {
                int port = PORT;
                Assert.True(bootloader((a, b, c, d) => new D3X_Bootloader(a, b, c, d, 0, 0)).bootloadSequence(false, ref port, file));
                Assert.Single(toolStrip, text => text == deviceLanguageResource.str_BootloadRestart);
                Assert.Equal(4, device.Firmware.Count);
            }
        }

        [Fact]
        public void ABadLineInTheFileFailsTheUpdateAfterFiveRestarts()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_D3X);
            string file = firmwareFile(new DateTime(2024, 5, 6));
            string[] lines = File.ReadAllLines(file);
            lines[2] = lines[2].Substring(0, lines[2].Length - 2) + "00";
            File.WriteAllLines(file, lines);
            using (new standInPort(device, PORT))
            {
                int port = PORT;
                Assert.False(bootloader((a, b, c, d) => new D3X_Bootloader(a, b, c, d, 0, 0)).bootloadSequence(false, ref port, file));
                Assert.Equal(5, toolStrip.Count(text => text == deviceLanguageResource.str_BootloadRestart));
                Assert.Equal(deviceLanguageResource.str_BootloadFailed, messages.Last());
                Assert.Empty(device.Firmware);
            }
        }

        [Fact]
        public void AFourToTwentyModuleTakesItsFirmwareAtItsOwnAddressAndAnAbsentOneRefuses()
        {
            d3xUnit device = new d3xUnit(d3xUnit.MODEL_GEN1);
            device.ModulesFitted[0] = false;
            string file = firmwareFile(new DateTime(2024, 5, 6));
            using (new standInPort(device, PORT))
            {
                int port = PORT;
                Assert.True(bootloader((a, b, c, d) => new FourToTwenty_Bootloader(a, b, c, d, 0, 0, 2)).bootloadSequence(false, ref port, file));
                Assert.Equal(4, device.ModuleFirmware[1].Count);
                Assert.Empty(device.Firmware);

                Assert.False(bootloader((a, b, c, d) => new FourToTwenty_Bootloader(a, b, c, d, 0, 0, 1)).bootloadSequence(false, ref port, file));
                Assert.Equal(deviceLanguageResource.str_BootloadFailed, messages.Last());
                Assert.Empty(device.ModuleFirmware[0]);
            }
        }
    }
}
