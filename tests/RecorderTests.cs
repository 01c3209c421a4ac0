/*
 * Exercises the memory-module recorders of models 1, 2 and 3, each against a recorderUnit attached
 * on a standInPort. The tests cover the job list on connect, job details, download to .rec files,
 * erase, replies and pages that fail their XOR, and a firmware bootload. Window tests open the
 * recorder window with dialogs.recorderWindow. The XOR tests build recorders directly. identify
 * runs genericRecorder's identification, and the baudRate field carries the rate it used into a
 * recorder_Gen1 built afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TalrafenDevices;
using Xunit;

namespace Talrafen.Tests
{
    /// <summary>
    /// Memory-module jobs started from the recorder window and, for the transfer's checks, through
    /// the program's recorder classes, against the recorder stand-in on COM31-COM39.
    /// </summary>
    public class RecorderTests
    {
        private int baudRate;

        private genericRecorder identify(int comPortNumber, int retries, ref bool identified)
        {
            // Every callback does nothing and the question callback always answers true. Only the
            // retry count differs between calls.
            genericRecorder recorder = new genericRecorder(text => { }, (text, type) => { }, (text, type) => true,
                (text, color, progress) => { }, (node, select) => { }, retries, 0);
            // The rate is passed by ref, so identifyConnectedDevice can leave the rate it used in
            // the field for later recorders.
            baudRate = 1;
            identified = recorder.identifyConnectedDevice(false, ref comPortNumber, ref baudRate);
            return recorder;
        }

        [Theory]
        [InlineData(1, 31, typeof(recorder_Gen1))]
        [InlineData(2, 32, typeof(recorder_Gen2))]
        [InlineData(3, 33, typeof(recorder_Gen3))]
        public void ConnectListsTheRecordedJobs(int model, int comPortNumber, Type recorderClass)
        {
            recorderUnit unit = new recorderUnit(model);
            using (new dialogs())
            using (new standInPort(unit, comPortNumber))
            {
                genericRecorder recorder = dialogs.recorderWindow(comPortNumber).connectedRecorder;
                Assert.IsType(recorderClass, recorder);

                // Model 3 lists every job but the one it is recording.
                int expected = model == 3 ? unit.Jobs.Count - 1 : unit.Jobs.Count;
                Assert.Equal(expected, recorder.myJobTree.getSize());
                for (int i = 0; i < expected; i++)
                {
                    // Each listed job is looked up by its sequence number and must carry the
                    // unit's start time.
                    Assert.Equal(unit.Jobs[i].Start, recorder.myJobTree.searchSequenceJobNumber(unit.Jobs[i].Sequence).startTime);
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
            using (new dialogs())
            using (new standInPort(unit, comPortNumber))
            {
                memoryModuleForm window = dialogs.recorderWindow(comPortNumber);
                // Fetching all details fills each job node's end time and page range.
                dialogs.click(window, "getAllJobDetailsBtn");

                foreach (recorderUnit.recordedJob job in unit.Jobs)
                {
                    jobTreeNode listed = window.connectedRecorder.myJobTree.searchSequenceJobNumber(job.Sequence);
                    Assert.True(listed.jobDetailsStatusOk);
                    // The end is the start plus one interval per row after the first. For example,
                    // three rows at a 10 s interval end 20 s after the start.
                    Assert.Equal(job.Start.AddSeconds((double)job.Interval * (job.Rows.Count - 1)), listed.endTime);
                    Assert.True(listed.endPage >= listed.startPage);
                }
            }
        }

        [Theory]
        [InlineData(1, 36, 1u, "(kPa)", "(C)")]
        [InlineData(2, 37, 2u, "(psig)", "(F)")]
        public void ADownloadedJobHoldsItsHeaderAndEveryRecordedRow(int model, int comPortNumber, uint sequence, string pressureUnit, string temperatureUnit)
        {
            recorderUnit unit = new recorderUnit(model);
            // The sequence picks the job whose header and rows are compared: job 1 for model 1,
            // job 2 for model 2.
            recorderUnit.recordedJob job = unit.Jobs.Find(j => j.Sequence == sequence);
            string folder = Path.Combine(dialogs.temporaryFolder(), "jobs");
            using (new dialogs(DialogResult.Yes, folder))
            using (new standInPort(unit, comPortNumber))
            {
                dialogs.click(dialogs.recorderWindow(comPortNumber), "downloadAllJobsBtn");
            }

            // Each job is saved under the localized Job word, its sequence number and the .rec
            // extension.
            List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(folder, languageResource.str_Job + sequence + ".rec")));
            Assert.Equal("Serial Number: MM04711", lines[1]);
            Assert.Equal("Device ID: 193", lines[2]);
            Assert.Equal("Start Time: " + job.Start.ToString("yy/MM/dd HH:mm:ss"), lines[8]);
            Assert.Equal("Number of Tools: " + job.Serials.Length, lines[9]);
            // The column heading at index 12 names the units this model records in, and the rows
            // start at index 13.
            Assert.StartsWith("(Real Time)\t\t" + pressureUnit + "\t\t" + temperatureUnit, lines[12]);
            Assert.Contains(job.Serials[0].ToString("D5"), lines[11]);
            // Stored rows keep their line endings and file lines do not, so the endings are
            // trimmed before comparing.
            List<string> expected = job.Rows.ConvertAll(row => row.TrimEnd('\r', '\n'));
            // Everything from index 13 to the end must be the recorded rows, in order, with
            // nothing after them.
            Assert.Equal(expected, lines.GetRange(13, lines.Count - 13));
        }

        [Fact]
        public void AModel3JobIsDownloadedFromTheEventLogAndConvertedToRows()
        {
            recorderUnit unit = new recorderUnit(3);
            recorderUnit.recordedJob job = unit.Jobs[1];
            string folder = Path.Combine(dialogs.temporaryFolder(), "jobs");
            using (new dialogs(DialogResult.Yes, folder))
            using (new standInPort(unit, 38))
            {
                dialogs.click(dialogs.recorderWindow(38), "downloadAllJobsBtn");
            }

            List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(folder, languageResource.str_Job + job.Sequence + ".rec")));
            Assert.Equal("Serial Number: MM04711", lines[2]);
            // Model 3's header has a four-digit year and a different layout, with the serial
            // number at index 2 and the start time at index 7.
            Assert.Equal("Start Time: " + job.Start.ToString("yyyy/MM/dd HH:mm:ss"), lines[7]);
            Assert.Contains("PT02210", lines[10]);
            Assert.StartsWith("(Real Time)\t\t(psia)\t\t(F)\t\t(P_Counts)\t(T_Counts)", lines[11]);
            // One row per interval, stamped with the interval and holding that sample's values.
            Assert.Equal(job.Rows.Count, lines.Count - 12);
            for (int i = 0; i < job.Rows.Count; i++)
            {
                string[] expected = job.Rows[i].Split('\t');
                // Fields in the written row can be separated by more than one tab, as the
                // heading's double tabs show. Empty entries are dropped before the first three
                // fields are compared.
                string[] actual = lines[12 + i].Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(expected[0], actual[0]);
                Assert.Equal(expected[1], actual[1]);
                Assert.Equal(expected[2], actual[2]);
            }
        }

        [Theory]
        [InlineData(1, 39)]
        [InlineData(3, 31)]
        public void EraseAllJobsEmptiesTheMemoryAndTheJobList(int model, int comPortNumber)
        {
            recorderUnit unit = new recorderUnit(model);
            using (new dialogs(DialogResult.Yes))
            using (new standInPort(unit, comPortNumber))
            {
                memoryModuleForm window = dialogs.recorderWindow(comPortNumber);
                // The erase button is in the memory-module settings window opened from the
                // recorder window.
                dialogs.click(dialogs.settingsWindow<settingsFormMemoryModule>(window), "eraseAllJobsBtn");

                Assert.Null(window.connectedRecorder.myJobTree.root);
                // A fresh Connect shows that the erase reached the unit and not only the window's
                // job tree.
                dialogs.click(window, "connectBtn");
                Assert.Null(window.connectedRecorder.myJobTree.root);
                if (model == 3)
                {
                    // The erase starts a new job, which is being recorded.
                    Assert.Single(unit.JobStartEvents);
                }
                else
                {
                    // For models 1 and 2 the erase must leave EEPROM bytes 1 to 4 at zero.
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
                // BadResponses back at 0 shows the retry used up the one bad reply.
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
                // The bad-block table page fails its XOR: without retries the connect fails, with a
                // retry the page is read again.
                bool identified = false;
                // The generic identification supplies the DeviceID and model number that the
                // recorder_Gen1 constructor needs.
                genericRecorder generic = identify(33, 0, ref identified);
                for (int retries = 0; retries < 2; retries++)
                {
                    genericRecorder recorder = new recorder_Gen1(text => { }, (text, type) => { }, (text, type) => true,
                        (text, color, progress) => { }, (node, select) => { }, retries, 0, baudRate, generic.DeviceID, generic.ModelNumber_Int);
                    // One bad page is set before each pass. With no retries the connect fails, and
                    // with one retry the page is read again.
                    unit.BadData = 1;
                    Assert.Equal(retries == 1, recorder.connect(33));
                    // A failed connect leaves the job tree empty.
                    Assert.Equal(retries == 1 ? unit.Jobs.Count : 0, recorder.myJobTree.getSize());
                }
                // Both passes used up the bad page they were given.
                Assert.Equal(0, unit.BadData);
            }
        }

        [Fact]
        public void ABootloadFromTheFirmwareUpdateWindowLoadsTheRecorderFirmwareWhoseDateShowsOnTheNextConnect()
        {
            recorderUnit unit = new recorderUnit(2);
            // The day count as ToOADate gives it. Its high and low bytes form the 0x0008 record,
            // and FirmwareDateEncoding must equal it after the next connect.
            int newDate = (int)new DateTime(2025, 2, 3).ToOADate();
            string file = Path.Combine(dialogs.temporaryFolder(), "recorder.hex");
            File.WriteAllLines(file, new[] {
                dialogs.hexLine(0x0000, 0x04, 0x00, 0x00),
                dialogs.hexLine(0x0000, 0x00, 0x0C, 0x94, 0x34, 0x00, 0x0C, 0x94, 0x51, 0x00),
                dialogs.hexLine(0x0008, 0x00, (byte)(newDate >> 8), (byte)newDate),
                dialogs.hexLine(0x0000, 0x01) });
            using (new dialogs(DialogResult.Yes, file))
            using (new standInPort(unit, 34))
            {
                mainForm form = dialogs.mainWindow(34, false);
                dialogs.bootload(form, "recorderBaseNode");
                // All four file lines must reach the unit, the 0x04 record and the end record
                // included.
                Assert.Equal(4, unit.FirmwareHexLines.Count);
                Assert.Equal(newDate, dialogs.recorderWindow(34, form).connectedRecorder.FirmwareDateEncoding);
            }
        }
    }
}
