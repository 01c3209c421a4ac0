using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// The program's helpers that no window reaches: encryption, the serial-number prefix table,
    /// the front-panel menu model, unit conversion and the recorder job index.
    /// </summary>
    public class UtilityTests
    {
        [Fact]
        public void EncryptedFileDecryptsToTheOriginalText()
        {
            string path = Path.Combine(dialogs.temporaryFolder(), "text.txt");
            string text = "The quick brown fox jumps over the lazy dog, 12 times. \u00e9\u00ff";
            new encryption().encryptFile(path, text);
            string stored = File.ReadAllText(path);
            Assert.Equal(2 * text.Length, stored.Length);
            Assert.DoesNotContain("brown fox", stored);
            Assert.Equal(text, new encryption().decryptFile(path));
        }

        [Fact]
        public void SerialNumberPrefixTableFindsKnownPrefixesOnly()
        {
            serialNumberPrefix prefixes = new serialNumberPrefix();
            // serialNumberPrefix keeps the loaded table in a private tree and offers no lookup of its own.
            serialNumberPrefixTree tree = (serialNumberPrefixTree)typeof(serialNumberPrefix)
                .GetField("mySerialPrefixTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(prefixes);

            Assert.Equal("Pressure Gauge", tree.search("PG").toolDescription);
            Assert.Equal("D3XT SRO", tree.search("ds").toolDescription);
            Assert.Equal("Data Logger", tree.search("DL").toolDescription);
            Assert.Null(tree.search("ZZ"));
            // The loader removes these two entries of the table again.
            Assert.Null(tree.search("SH"));
            Assert.Null(tree.search("US"));
            Assert.Equal(20, tree.getSize());

            // Every other line of the table is still found after the removals.
            string[] lines = System.Text.Encoding.UTF8.GetString(myResource.serialNumberPrefixLookup)
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split('|');
                if (parts[1] != "SH" && parts[1] != "US")
                {
                    Assert.Equal(parts[0], tree.search(parts[1]).toolDescription);
                }
            }
        }

        [Fact]
        public void MenuButtonsWalkTheSetupMenus()
        {
            genericMenuSystem menu = new genericMenuSystem();
            Assert.Equal("SYSTEM SETUP", menu.CurrentMentItem.MenuTitle);

            // Up and Down step through the main list, which wraps round at both ends.
            menu.DownButtonPress();
            Assert.Equal("To System Data", menu.CurrentMentItem.ParentMenuTitle);
            menu.UpButtonPress();
            menu.UpButtonPress();
            Assert.Equal("MASTER CONFIG", menu.CurrentMentItem.MenuTitle);

            // Enter opens each main entry's sub-menu, and its RETURN (Down from the first item)
            // leads back to that same entry.
            string[] firstItems = { "Mast RS485/232", "Sprite Com Speed", "Dim Display", "Module H/D Info",
                                    "Harbor Gauge Services", "Pending Alarms", "Ser Num Filter", "Set # of Tools" };
            foreach (string firstItem in firstItems)
            {
                string entry = menu.CurrentMentItem.MenuTitle;
                menu.EnterButtonPress();
                Assert.Equal(firstItem, menu.CurrentMentItem.MenuTitle);
                Assert.Equal(entry, menu.CurrentMentItem.ParentMenuTitle);
                menu.DownButtonPress();
                Assert.Equal("RETURN", menu.CurrentMentItem.MenuTitle);
                menu.EnterButtonPress();
                Assert.Equal(entry, menu.CurrentMentItem.MenuTitle);
                menu.UpButtonPress();
            }
            Assert.Equal("RETURN", menu.CurrentMentItem.MenuTitle);
            menu.UpButtonPress();
            Assert.Equal("SYSTEM SETUP", menu.CurrentMentItem.MenuTitle);

            // The 4-20mA choice: Enter chooses, Up moves between ON and OFF, Enter goes back.
            menu.EnterButtonPress();
            Assert.Equal("En/Dis 4-20mAM1", menu.CurrentMentItem.MenuTitle);
            menu.EnterButtonPress();
            Assert.Equal("4-20mA M1 ON", menu.CurrentMentItem.MenuTitle);
            menu.UpButtonPress();
            Assert.Equal("4-20mA M1 OFF", menu.CurrentMentItem.MenuTitle);
            menu.EnterButtonPress();
            Assert.Equal("En/Dis 4-20mAM1", menu.CurrentMentItem.MenuTitle);
            menu.UpButtonPress();
            Assert.Equal("En/Dis 4-20mAM2", menu.CurrentMentItem.MenuTitle);
            menu.DownButtonPress();
            menu.DownButtonPress();
            menu.EnterButtonPress();
            Assert.Equal("SYSTEM SETUP", menu.CurrentMentItem.MenuTitle);
        }

        [Fact]
        public void UnitConversionsTakeSpansThroughTheCommonUnitAndBack()
        {
            unitConversion conversion = new unitConversion();

            // The D3X settings convert a span to psi or degC first, then to the unit chosen.
            Assert.Equal("1.000", string.Format(CultureInfo.InvariantCulture, "{0:F3}", conversion.psiToBar(conversion.kpaToPsi(100))));
            Assert.Equal("100.000", string.Format(CultureInfo.InvariantCulture, "{0:F3}", conversion.psiToKpa(conversion.barToPsi(1))));
            Assert.Equal(14.5037738, conversion.kpaToPsi(100), 6);
            Assert.Equal(100.0, conversion.fahrenheitToCelsius(212), 9);
            Assert.Equal(212.0, conversion.CelsiusToFahrenheit(100), 9);
            Assert.Equal(-40.0, conversion.CelsiusToFahrenheit(-40), 9);
            Assert.Equal(2.0, conversion.metersPerSecondToG(19.62), 9);

            Assert.Equal(1000.0, conversion.mpaToPsi(conversion.psiToMpa(1000)), 6);
            Assert.Equal(1000.0, conversion.torrToPsi(conversion.psiToTorr(1000)), 4);
            Assert.Equal(273.15, conversion.CelsiusToKelvin(0), 9);
            Assert.Equal(25.0, conversion.KelvinToCelsius(conversion.CelsiusToKelvin(25)), 9);
            Assert.Equal(491.67, conversion.CelsiusToRankine(0), 9);
            Assert.Equal(25.0, conversion.rankineToCelsius(conversion.CelsiusToRankine(25)), 9);
        }

        [Fact]
        public void JobTreeFindsJobsBySequenceNumberAfterDeletes()
        {
            jobTree jobs = new jobTree();
            DateTime start = new DateTime(2020, 1, 1);
            uint[] sequence = { 50, 20, 80, 10, 30, 70, 90, 25 };
            for (int i = 0; i < sequence.Length; i++)
            {
                jobs.insert(sequence[i], i, i * 64, 0, start.AddHours(i), start.AddHours(i), new string[6], 0);
            }
            Assert.Equal(8, jobs.getSize());
            Assert.Equal(4, jobs.searchSequenceJobNumber(30).jobNumber);

            // A sequence number already present is not added again.
            jobs.insert(30, 99, 0, 0, start, start, new string[6], 0);
            Assert.Equal(8, jobs.getSize());
            Assert.Equal(4, jobs.searchSequenceJobNumber(30).jobNumber);

            // Deleting the root, which has two children, keeps every other job reachable.
            jobs.delete(50);
            Assert.Null(jobs.searchSequenceJobNumber(50));
            Assert.Equal(7, jobs.getSize());
            for (int i = 1; i < sequence.Length; i++)
            {
                jobTreeNode job = jobs.searchSequenceJobNumber(sequence[i]);
                Assert.Equal(i, job.jobNumber);
                Assert.Equal(i * 64, job.startPage);
            }

            jobs.deleteAll();
            Assert.Equal(0, jobs.getSize());
            Assert.Null(jobs.root);
        }
    }
}
