/*
 * A small dialog that shows one recorder job's number, start and end dates and status, and lets
 * the user re-read the job details or download the job to a file. The constructor stores the
 * owning memoryModuleForm, the job node and its grid row index. Load fills the labels from the
 * node. Each button handler disables input, calls the owner's getJobDetails or downloadJob with
 * the node by ref, updates the labels from the node, pushes it back to the job grid and re-enables
 * input. Cancel shares state with the download only through connectedRecorder.DownloadReady: the
 * download handler sets it true, Cancel clears it, and it is read again after downloadJob returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Talrafen
{
    public partial class jobInfoForm : Form
    {
        private const string standardShortDateFormat = "yy/MM/dd";
        /// <summary>
        /// Four-digit year, an hour on the 12-hour clock without a leading zero, and an AM/PM
        /// designator from the current culture.
        /// </summary>
        private const string standardLongDateFormat = "yyyy/MM/dd h:mm:ss tt";

        /// <summary>
        /// Owning form; it supplies job reads, downloads, grid updates, the connected recorder and,
        /// through mainFormInstance, the theme images, so it must not be null once the form is
        /// shown.
        /// </summary>
        private memoryModuleForm memoryModuleFormInstance = null;
        /// <summary>
        /// Passed by ref to getJobDetails and downloadJob, so after each call this field holds
        /// whatever node the callee leaves there.
        /// </summary>
        private jobTreeNode myJobTreeNode;
        /// <summary>
        /// Only forwarded to downloadJob.
        /// </summary>
        private int rowIndex;
        /// <summary>
        /// Reset and restarted for every download so that each completion time starts from zero.
        /// </summary>
        private Stopwatch downloadElapsedTimeStopwatch = new Stopwatch();

        public jobInfoForm(memoryModuleForm memoryModuleFormInstance, jobTreeNode myJobTreeNode, int rowIndex)
        {
            // Must run first, because applyLanguageText and the lines below write to controls that
            // it creates.
            InitializeComponent();

            this.memoryModuleFormInstance = memoryModuleFormInstance;
            this.myJobTreeNode = myJobTreeNode;
            this.rowIndex = rowIndex;

            this.Text = languageResource.str_Job + ": " + Convert.ToString(myJobTreeNode.sequenceJobNumber);

            applyLanguageText();
        }

        private void jobInfoForm_Load(object sender, EventArgs e)
        {
            // Runs on Load rather than in the constructor, and reads its images and colours from
            // the owner's mainFormInstance.
            applyTheme();

            jobNumberlLbl2.Text = Convert.ToString(myJobTreeNode.sequenceJobNumber);
            startDateLbl2.Text = myJobTreeNode.startTime.ToString(standardLongDateFormat);

            // Resulting display: readable with endPage > 0 and both flags set shows OK in lime;
            // readable with endPage 0 and both flags set leaves end date and status empty;
            // readable with either flag false shows Error in red, with the end date only when
            // endPage > 0; unreadable shows Unreadable in yellow.
            if (myJobTreeNode.isReadable) {

                if (myJobTreeNode.endPage > 0) {
                    endDateLbl2.Text = myJobTreeNode.endTime.ToString(standardLongDateFormat);
                } else {
                    endDateLbl2.Text = "";
                    statusLbl2.Text = "";
                }

                // Both flags set but endPage 0 falls through with nothing written here, so the
                // status stays empty as cleared above.
                if (myJobTreeNode.jobDownloadOk && myJobTreeNode.jobDetailsStatusOk) {
                    if (myJobTreeNode.endPage > 0) {
                        statusLbl2.ForeColor = Color.Lime;
                        statusLbl2.Text = languageResource.str_OK;
                    }
                } else {
                    statusLbl2.ForeColor = Color.Red;
                    statusLbl2.Text = languageResource.str_Error;
                }

            } else {
                endDateLbl2.Text = languageResource.str_Unreadable;
                statusLbl2.ForeColor = Color.Yellow;
                statusLbl2.Text = languageResource.str_Unreadable;
            }
        }

        /// <summary>
        /// Overwrites the designer's fixed texts with localized ones and adds the trailing colon to
        /// each caption label.
        /// </summary>
        public void applyLanguageText()
        {
            this.jobDetailsBtn.Text = languageResource.str_Details;
            this.downloadBtn.Text = languageResource.str_Download;
            this.cancelBtn.Text = languageResource.str_Cancel;

            this.jobNumberLbl.Text = languageResource.str_JobNumber + ":";
            this.startDateLbl.Text = languageResource.str_StartDate + ":";
            this.endDateLbl.Text = languageResource.str_EndDate + ":";
            this.statusLbl.Text = languageResource.str_Status + ":";
        }

        public void applyTheme()
        {
            this.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugFormBackground;

            this.cancelBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
            this.downloadBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
            this.jobDetailsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;

            this.cancelBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
            this.downloadBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
            this.jobDetailsBtn.ForeColor = memoryModuleFormInstance.mainFormInstance.DebugButtonTextColor;
        }

        /// <summary>
        /// Cancel is left alone here; downloadBtn_Click enables it on its own. Turning KeyPreview
        /// off stops Escape from reaching jobInfoForm_KeyPress while work is running.
        /// </summary>
        private void disableControls()
        {
            setKeyPreviewEnabledState(false);
            setControlBoxEnabledState(false);
            setJobDetailsBtnEnabledState(false);
            setDownloadBtnEnabledState(false);
        }

        private void enableControls()
        {
            setKeyPreviewEnabledState(true);
            setControlBoxEnabledState(true);
            setJobDetailsBtnEnabledState(true);
            setDownloadBtnEnabledState(true);
        }

        private void setControlBoxEnabledState(bool enabled)
        {
            // Each setter re-invokes itself on the UI thread when called from another thread;
            // Invoke blocks until the UI thread has applied the value.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(setControlBoxEnabledState), enabled);
            }
            else
            {
                ControlBox = enabled;
            }
        }

        private void setKeyPreviewEnabledState(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<bool>(setKeyPreviewEnabledState), enabled);
            }
            else
            {
                this.KeyPreview = enabled;
            }
        }

        private void setJobDetailsBtnEnabledState(bool enabled)
        {
            if (this.jobDetailsBtn.InvokeRequired)
            {
                this.jobDetailsBtn.Invoke(new Action<bool>(setJobDetailsBtnEnabledState), enabled);
            }
            else
            {
                this.jobDetailsBtn.Enabled = enabled;
            }
        }

        private void setDownloadBtnEnabledState(bool enabled)
        {
            if (this.downloadBtn.InvokeRequired)
            {
                this.downloadBtn.Invoke(new Action<bool>(setDownloadBtnEnabledState), enabled);
            }
            else
            {
                this.downloadBtn.Enabled = enabled;
            }
        }

        private void jobDetailsBtn_Click(object sender, EventArgs e)
        {
            // Steps run in this order so the busy cursor, locked controls and search icon are
            // showing before the blocking getJobDetails call starts.
            this.Cursor = Cursors.AppStarting;

            disableControls();

            Bitmap tempBitmap = myResource.search;
            // The picture box is resized to the bitmap so the icon shows at its own size.
            statusPictureBox.Height = tempBitmap.Height;
            statusPictureBox.Width = tempBitmap.Width;
            statusPictureBox.Image = tempBitmap;
            statusPictureBox.Visible = true;

            // A false return is treated as a communication failure: status shows Error and a
            // message box is shown.
            if (memoryModuleFormInstance.getJobDetails(ref myJobTreeNode))
            {
                if (myJobTreeNode.isReadable)
                {
                    // Unlike Load, endPage 0 here is reported as Error instead of an empty status.
                    if (myJobTreeNode.endPage > 0)
                    {
                        statusLbl2.ForeColor = Color.Lime;
                        statusLbl2.Text = languageResource.str_OK;
                        endDateLbl2.Text = myJobTreeNode.endTime.ToString(standardLongDateFormat);
                    }
                    else
                    {
                        endDateLbl2.Text = "";
                        statusLbl2.ForeColor = Color.Red;
                        statusLbl2.Text = languageResource.str_Error;
                    }
                }
                else
                {
                    endDateLbl2.Text = languageResource.str_Unreadable;
                    statusLbl2.ForeColor = Color.Yellow;
                    statusLbl2.Text = languageResource.str_Unreadable;
                }
            }
            else
            {
                endDateLbl2.Text = "";
                statusLbl2.ForeColor = Color.Red;
                statusLbl2.Text = languageResource.str_Error;
                memoryModuleFormInstance.mainFormInstance.showMessageBox("Communication failure occured during job details retrieval.", 0);
            }

            // Runs for every outcome, including failure, so the grid row always reflects the node
            // as getJobDetails left it.
            memoryModuleFormInstance.updateJobGridRow(myJobTreeNode, true);

            this.Cursor = Cursors.Default;

            enableControls();

            statusPictureBox.Visible = false;
        }

        private void downloadBtn_Click(object sender, EventArgs e)
        {
            // Set before the save dialog opens; cancelBtn_Click clears it, and the check after
            // downloadJob returns decides whether a completion is reported.
            memoryModuleFormInstance.connectedRecorder.DownloadReady = true;

            disableControls();

            // Enabled after disableControls so that Cancel is the only button usable during the
            // download.
            cancelBtn.Enabled = true;

            Bitmap tempBitmap = myResource.download;
            statusPictureBox.Height = tempBitmap.Height;
            statusPictureBox.Width = tempBitmap.Width;
            statusPictureBox.Image = tempBitmap;
            statusPictureBox.Visible = true;

            saveFileDialog.Title = languageResource.str_Save;
            saveFileDialog.Filter = languageResource.str_DataFiles + " (*.rec)|*.rec|" + languageResource.str_AnyFile + " (*.*)|*.*";
            // Opens in the directory last saved to, which the try block below stores again after a
            // file is chosen.
            saveFileDialog.InitialDirectory = Talrafen.Properties.Settings.Default.settings_jobDirectory;
            saveFileDialog.FileName = languageResource.str_Job + Convert.ToString(myJobTreeNode.sequenceJobNumber);

            if (saveFileDialog.FileName != "")
            {
                // If the user cancels the dialog, every step through the Cursor reset is skipped
                // and the code goes straight to re-enabling the controls.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The empty catch ignores any exception from storing the chosen directory, so
                    // the download still runs.
                    try
                    {
                        Talrafen.Properties.Settings.Default.settings_jobDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                        Talrafen.Properties.Settings.Default.Save();
                        memoryModuleFormInstance.jobDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    }
                    catch { }

                    this.Cursor = Cursors.AppStarting;

                    downloadElapsedTimeStopwatch.Reset();
                    downloadElapsedTimeStopwatch.Start();

                    // A false return is reported as a communication failure, with the status set
                    // to Error.
                    if (memoryModuleFormInstance.downloadJob(ref myJobTreeNode, rowIndex, true, saveFileDialog.FileName))
                    {
                        downloadElapsedTimeStopwatch.Stop();

                        if (myJobTreeNode.isReadable)
                        {
                            // If DownloadReady was cleared by Cancel, the labels are left
                            // unchanged and no completion message is shown.
                            if (memoryModuleFormInstance.connectedRecorder.DownloadReady)
                            {
                                if (myJobTreeNode.jobDownloadOk)
                                {
                                    // With jobDownloadOk set but endPage 0, the status label keeps
                                    // its previous text.
                                    if (myJobTreeNode.endPage > 0)
                                    {
                                        statusLbl2.ForeColor = Color.Lime;
                                        statusLbl2.Text = languageResource.str_OK;
                                    }
                                }
                                else
                                {
                                    statusLbl2.ForeColor = Color.Red;
                                    statusLbl2.Text = languageResource.str_Error;
                                }

                                // Times over 60 s are shown in minutes, for example 90 s gives
                                // 1.500 Minutes; shorter ones are shown in seconds, for example
                                // 42.125 Seconds. The two char 13 values put a blank line after
                                // the heading.
                                if (downloadElapsedTimeStopwatch.Elapsed.TotalSeconds > 60)
                                {
                                    memoryModuleFormInstance.mainFormInstance.showMessageBox(languageResource.str_JobDownloaded + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_CompletionTime + " : " + string.Format("{0:F3}", downloadElapsedTimeStopwatch.Elapsed.TotalMinutes) + " " + languageResource.str_Minutes, 2);
                                }
                                else
                                {
                                    memoryModuleFormInstance.mainFormInstance.showMessageBox(languageResource.str_JobDownloaded + Convert.ToChar(13) + Convert.ToChar(13) + languageResource.str_CompletionTime + " : " + string.Format("{0:F3}", downloadElapsedTimeStopwatch.Elapsed.TotalSeconds) + " " + languageResource.str_Seconds, 2);
                                }
                            }
                        }
                        else
                        {
                            endDateLbl2.Text = languageResource.str_Unreadable;
                            statusLbl2.ForeColor = Color.Yellow;
                            statusLbl2.Text = languageResource.str_Unreadable;
                            memoryModuleFormInstance.mainFormInstance.showMessageBox(languageResource.str_UnreadableJob, 0);
                        }
                    }
                    else
                    {
                        downloadElapsedTimeStopwatch.Stop();
                        statusLbl2.ForeColor = Color.Red;
                        statusLbl2.Text = languageResource.str_Error;
                        memoryModuleFormInstance.mainFormInstance.showMessageBox("Communication failure occured during download.", 0);
                    }

                    // Once a file was chosen these run whatever the outcome, refreshing the grid
                    // row and then the owning form.
                    memoryModuleFormInstance.updateJobGridRow(myJobTreeNode, true);

                    memoryModuleFormInstance.update();

                    this.Cursor = Cursors.Default;
                }
            }

            // Reached whether or not the save dialog was confirmed, restoring the controls and
            // disabling Cancel again.
            enableControls();

            cancelBtn.Enabled = false;

            statusPictureBox.Visible = false;
        }

        private void jobInfoForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. This handler depends on KeyPreview, which disableControls
            // turns off while work is running.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Only clears the shared flag; it does not stop downloadJob itself, and the download
            // handler checks the flag after downloadJob returns.
            memoryModuleFormInstance.connectedRecorder.DownloadReady = false;
        }

        private void jobDetailsBtn_MouseEnter(object sender, EventArgs e)
        {
            // The hover handlers swap in the mouse-over image on enter and restore the normal
            // button image on leave.
            jobDetailsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }

        private void jobDetailsBtn_MouseLeave(object sender, EventArgs e)
        {
            jobDetailsBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }

        private void downloadBtn_MouseEnter(object sender, EventArgs e)
        {
            downloadBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }

        private void downloadBtn_MouseLeave(object sender, EventArgs e)
        {
            downloadBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }

        private void cancelBtn_MouseEnter(object sender, EventArgs e)
        {
            cancelBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImageMouseOver;
        }

        private void cancelBtn_MouseLeave(object sender, EventArgs e)
        {
            cancelBtn.BackgroundImage = memoryModuleFormInstance.mainFormInstance.DebugButtonImage;
        }
    }
}
