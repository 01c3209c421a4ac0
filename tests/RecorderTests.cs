using System;
using System.Collections.Generic;
using System.IO;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// Memory-module jobs through the program's recorder classes, joined as memoryModuleForm.connect joins
    /// them, against the recorder stand-in on COM31-COM39.
    /// </summary>
    public class RecorderTests
    {
        private int baudRate;

        private genericRecorder identify(int comPortNumber, int retries, ref bool identified)
        {
            genericRecorder recorder = new genericRecorder(text => { }, (text, type) => { }, (text, type) => true,
                (text, color, progress) => { }, (node, select) => { }, retries, 0);
            baudRate = 1;
            identified = recorder.identifyConnectedDevice(false, ref comPortNumber, ref baudRate);
            return recorder;
        }

        private genericRecorder connect(int comPortNumber)
        {
            bool identified = false;
            genericRecorder generic = identify(comPortNumber, 1, ref identified);
            Assert.True(identified);
            Assert.Equal(193u, generic.DeviceID);
            genericRecorder recorder = null;
            switch (generic.ModelNumber_Int)
            {
                case 1:
                    recorder = new recorder_Gen1(text => { }, (text, type) => { }, (text, type) => true,
                        (text, color, progress) => { }, (node, select) => { }, 1, 0, baudRate, generic.DeviceID, generic.ModelNumber_Int);
                    break;
                case 2:
                    recorder = new recorder_Gen2(text => { }, (text, type) => { }, (text, type) => true,
                        (text, color, progress) => { }, (node, select) => { }, 1, 0, baudRate, generic.DeviceID, generic.ModelNumber_Int);
                    break;
                case 3:
                    recorder = new recorder_Gen3(text => { }, (text, type) => { }, (text, type) => true,
                        (text, color, progress) => { }, (node, select) => { }, 1, 0, baudRate, generic.DeviceID, generic.ModelNumber_Int);
                    break;
            }
            Assert.True(recorder.connect(comPortNumber));
            return recorder;
        }

        private static List<jobTreeNode> jobs(genericRecorder recorder)
        {
            List<jobTreeNode> list = new List<jobTreeNode>();
            inOrder(recorder.myJobTree.root, list);
            return list;
        }

        private static void inOrder(jobTreeNode node, List<jobTreeNode> list)
        {
            if (node != null)
            {
                inOrder(node.left, list);
                list.Add(node);
                inOrder(node.right, list);
            }
        }

        [Theory]
        [InlineData(1, 31)]
        [InlineData(2, 32)]
        [InlineData(3, 33)]
        public void ConnectListsTheRecordedJobs(int model, int comPortNumber)
        {
            recorderUnit unit = new recorderUnit(model);
            using (new standInPort(unit, comPortNumber))
            {
                genericRecorder recorder = connect(comPortNumber);
                List<jobTreeNode> listed = jobs(recorder);

                // Model 3 lists every job but the one it is recording.
                int expected = model == 3 ? unit.Jobs.Count - 1 : unit.Jobs.Count;
                Assert.Equal(expected, listed.Count);
                for (int i = 0; i < expected; i++)
                {
                    Assert.Equal(unit.Jobs[i].Sequence, listed[i].sequenceJobNumber);
                    Assert.Equal(unit.Jobs[i].Start, listed[i].startTime);
                }
                Assert.Equal("MM04711", recorder.DeviceSerialNumber_string);
            }
        }

        [Theory]
        [InlineData(1, 34)]
        [InlineData(2, 35)]
        public void JobDetailsFindWhereEachJobEnds(int model, int comPortNumber)
        {
            recorderUnit unit = new recorderUnit(model);
            using (new standInPort(unit, comPortNumber))
            {
                genericRecorder recorder = connect(comPortNumber);
                recorder.DownloadReady = true;
                Assert.True(recorder.getAllJobDetails(comPortNumber));

                List<jobTreeNode> listed = jobs(recorder);
                for (int i = 0; i < listed.Count; i++)
                {
                    recorderUnit.recordedJob job = unit.Jobs[i];
                    Assert.True(listed[i].jobDetailsStatusOk);
                    Assert.Equal(job.Start.AddSeconds((double)job.Interval * (job.Rows.Count - 1)), listed[i].endTime);
                    Assert.True(listed[i].endPage >= listed[i].startPage);
                }
            }
        }

        [Theory]
        [InlineData(1, 36, 1u, "(kPa)", "(C)")]
        [InlineData(1, 36, 2u, "(psig)", "(F)")]
        [InlineData(2, 37, 2u, "(psig)", "(F)")]
        public void ADownloadedJobHoldsItsHeaderAndEveryRecordedRow(int model, int comPortNumber, uint sequence, string pressureUnit, string temperatureUnit)
        {
            recorderUnit unit = new recorderUnit(model);
            recorderUnit.recordedJob job = unit.Jobs.Find(j => j.Sequence == sequence);
            string file = Path.Combine(Path.GetTempPath(), "talrafen-rec-" + Guid.NewGuid().ToString("N") + ".rec");
            try
            {
                using (new standInPort(unit, comPortNumber))
                {
                    genericRecorder recorder = connect(comPortNumber);
                    recorder.DownloadReady = true;
                    jobTreeNode node = recorder.myJobTree.searchSequenceJobNumber(sequence);
                    Assert.True(recorder.downloadJob(comPortNumber, ref node, true, file, "9.9"));
                }

                List<string> lines = new List<string>(File.ReadAllLines(file));
                Assert.Equal("Serial Number: MM04711", lines[1]);
                Assert.Equal("Device ID: 193", lines[2]);
                Assert.Equal("Start Time: " + job.Start.ToString("yy/MM/dd HH:mm:ss"), lines[8]);
                Assert.Equal("Number of Tools: " + job.Serials.Length, lines[9]);
                Assert.StartsWith("(Real Time)\t\t" + pressureUnit + "\t\t" + temperatureUnit, lines[12]);
                Assert.Contains(job.Serials[0].ToString("D5"), lines[11]);
                List<string> expected = job.Rows.ConvertAll(row => row.TrimEnd('\r', '\n'));
                Assert.Equal(expected, lines.GetRange(13, lines.Count - 13));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AModel3JobIsDownloadedFromTheEventLogAndConvertedToRows()
        {
            recorderUnit unit = new recorderUnit(3);
            recorderUnit.recordedJob job = unit.Jobs[1];
            string file = Path.Combine(Path.GetTempPath(), "talrafen-rec-" + Guid.NewGuid().ToString("N") + ".rec");
            try
            {
                using (new standInPort(unit, 38))
                {
                    genericRecorder recorder = connect(38);
                    recorder.DownloadReady = true;
                    jobTreeNode node = recorder.myJobTree.searchSequenceJobNumber(job.Sequence);
                    Assert.True(recorder.downloadJob(38, ref node, true, file, "9.9"));
                }

                List<string> lines = new List<string>(File.ReadAllLines(file));
                Assert.Equal("Serial Number: MM04711", lines[2]);
                Assert.Equal("Start Time: " + job.Start.ToString("yyyy/MM/dd HH:mm:ss"), lines[7]);
                Assert.Contains("PT02210", lines[10]);
                Assert.StartsWith("(Real Time)\t\t(psia)\t\t(F)\t\t(P_Counts)\t(T_Counts)", lines[11]);
                // One row per interval, stamped with the interval and holding that sample's values.
                Assert.Equal(job.Rows.Count, lines.Count - 12);
                for (int i = 0; i < job.Rows.Count; i++)
                {
                    string[] expected = job.Rows[i].Split('\t');
                    string[] actual = lines[12 + i].Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal(expected[0], actual[0]);
                    Assert.Equal(expected[1], actual[1]);
                    Assert.Equal(expected[2], actual[2]);
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(Path.ChangeExtension(file, ".log"));
            }
        }

        [Theory]
        [InlineData(1, 39)]
        [InlineData(3, 31)]
        public void EraseAllJobsEmptiesTheMemoryAndTheJobList(int model, int comPortNumber)
        {
            recorderUnit unit = new recorderUnit(model);
            using (new standInPort(unit, comPortNumber))
            {
                genericRecorder recorder = connect(comPortNumber);
                Assert.True(recorder.bulkErase(comPortNumber));

                Assert.Null(recorder.myJobTree.root);
                Assert.True(recorder.connect(comPortNumber));
                Assert.Null(recorder.myJobTree.root);
                if (model == 3)
                {
                    // The erase starts a new job, which is being recorded.
                    Assert.Single(unit.JobStartEvents);
                }
                else
                {
                    Assert.Equal(new byte[] { 0, 0, 0, 0 }, new[] { unit.Eeprom[1], unit.Eeprom[2], unit.Eeprom[3], unit.Eeprom[4] });
                }
            }
        }

        [Fact]
        public void AnAcknowledgeOrResponseWithABadXorIsNoReply()
        {
            recorderUnit unit = new recorderUnit(1);
            using (new standInPort(unit, 32))
            {
                bool identified = false;
                // Both baud rates of the one try get a bad acknowledge, then a bad response.
                unit.BadAcknowledges = 2;
                identify(32, 0, ref identified);
                Assert.False(identified);
                unit.BadResponses = 2;
                identify(32, 0, ref identified);
                Assert.False(identified);

                // A retry gets the good reply after a bad one.
                unit.BadResponses = 1;
                genericRecorder recorder = identify(32, 1, ref identified);
                Assert.True(identified);
                Assert.Equal(0, unit.BadResponses);
                Assert.Equal(1u, recorder.ModelNumber_Int);
            }
        }

        [Fact]
        public void APageWithABadXorIsNoReplyAndIsReadAgain()
        {
            recorderUnit unit = new recorderUnit(1);
            using (new standInPort(unit, 33))
            {
                // The bad-block table page fails its XOR: without retries the connect fails.
                bool identified = false;
                genericRecorder generic = identify(33, 0, ref identified);
                genericRecorder recorder = new recorder_Gen1(text => { }, (text, type) => { }, (text, type) => true,
                    (text, color, progress) => { }, (node, select) => { }, 0, 0, baudRate, generic.DeviceID, generic.ModelNumber_Int);
                unit.BadData = 1;
                Assert.False(recorder.connect(33));

                // With a retry the page is read again.
                unit.BadData = 1;
                Assert.Equal(unit.Jobs.Count, jobs(connect(33)).Count);
                Assert.Equal(0, unit.BadData);
            }
        }

        [Fact]
        public void ABootloadLoadsTheRecorderFirmwareWhoseDateShowsOnTheNextConnect()
        {
            recorderUnit unit = new recorderUnit(2);
            int newDate = (int)new DateTime(2025, 2, 3).ToOADate();
            string file = Path.Combine(Path.GetTempPath(), "talrafen-rec-" + Guid.NewGuid().ToString("N") + ".hex");
            File.WriteAllLines(file, new[] {
                hexLine(0x0000, 0x04, 0x00, 0x00),
                hexLine(0x0000, 0x00, 0x0C, 0x94, 0x34, 0x00, 0x0C, 0x94, 0x51, 0x00),
                hexLine(0x0008, 0x00, (byte)(newDate >> 8), (byte)newDate),
                hexLine(0x0000, 0x01) });
            try
            {
                using (new standInPort(unit, 34))
                {
                    int comPortNumber = 34;
                    recorder_Bootloader bootloader = new recorder_Bootloader(text => { }, (text, type) => { }, (text, type) => true,
                        (text, color, progress) => { }, 1, 1);
                    Assert.True(bootloader.bootloadSequence(false, ref comPortNumber, file));
                    Assert.Equal(4, unit.FirmwareHexLines.Count);

                    bool identified = false;
                    genericRecorder recorder = identify(34, 1, ref identified);
                    Assert.True(identified);
                    Assert.Equal(newDate, recorder.FirmwareDateEncoding);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string hexLine(int address, byte type, params byte[] data)
        {
            string line = ":" + data.Length.ToString("X2") + address.ToString("X4") + type.ToString("X2");
            int sum = data.Length + (address >> 8) + (address & 0xFF) + type;
            foreach (byte b in data)
            {
                line += b.ToString("X2");
                sum += b;
            }
            return line + ((-sum) & 0xFF).ToString("X2");
        }
    }
}
