/*
 * Handles the main form's UI events. A double-click on a grid row opens, or re-shows, a setup
 * window for the device whose serial is in that row. Start, stop and sample buttons drive data
 * logging and one-off sampling over the serial port chosen in the port spinner. Toolbar,
 * start-menu and context-menu items feed into shared show/open methods. Timers animate the
 * progress bar, print elapsed logging time and refresh the chart, while hover and resize handlers
 * only swap images or lay out the three acceleration graphs. The shared state is
 * dataLoggingInProgress, which blocks setup editing and stops chart refreshes, and
 * globalComPortNumber, which sampling reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Resources;
using System.Diagnostics;

using System.Management;
using System.Net.NetworkInformation;

namespace Talrafen
{
    #region mainForm Class
    //***************************************************************************************
    /// <summary>
    /// This class contains the main Talrafen form of the application.
    /// It shows the main navigation menu with all other windows of the
    /// application accessible from there. In addition this class implements basic communication
    /// functions that allow polling the addressed node on the RS485 bus to get real time
    /// sensor data.
    /// </summary>
    public partial class mainForm : Form
    {
        #region Event Handlers

        #region Data Window Events
        /// <summary>
        /// Opens the setup window for the device in the double-clicked row. The first grid column
        /// must hold the display serial, because that text, not the row position, finds the device
        /// index q. That same q then selects both the device node and the slot in
        /// gaugeSetupFormList, so the two lists must stay index-aligned.
        /// </summary>
        private void AccelerationLogGrid_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (dataLoggingInProgress == false) //Only allows the editing of parameters when the system isn't reading from the active device.
            {
                if (gaugeSetupFormList != null)
                {
                    if (gaugeSetupFormList.Count > e.RowIndex)
                    {
                        // DataGridView reports RowIndex -1 for a click on the column header, so
                        // header double-clicks are ignored here.
                        if (e.RowIndex > -1)
                        {
                            // searchDisplaySerial returns a negative value when the serial is not
                            // found in the device list, and the following check then does nothing.
                            Int32 q = connectedSAU.mainDeviceList.searchDisplaySerial(Convert.ToString(AccelerationLogGrid[0, e.RowIndex].Value));

                            if (q > -1)
                            {
                                // A form that has been closed is disposed and cannot be shown
                                // again. So a new one is built for the same device node, placed 50
                                // pixels right of and below the main form's top-left corner, and
                                // stored back into slot q.
                                if (gaugeSetupFormList[q].IsDisposed == true)
                                {                                
                                    gaugeSetupForm temp = new gaugeSetupForm(this, connectedSAU.mainDeviceList.getDeviceNode(q));
                                    temp.setFormLocation(this.Left + 50, this.Top + 50);
                                    gaugeSetupFormList[q] = temp;
                                    gaugeSetupFormList[q].Show();
                                }
                                else
                                {
                                    // The window still exists, so it is reused and raised rather
                                    // than duplicated, keeping at most one setup window per list
                                    // slot.
                                    gaugeSetupFormList[q].Show();
                                    gaugeSetupFormList[q].BringToFront();
                                }
                            }
                        }
                    }
                }
            }
        }
        private void comPortEdit_ValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt16 rounds the spinner's decimal value to a whole port number.
            // sampleBtn_Click later passes this number to sampleAllgauges.
            globalComPortNumber = Convert.ToInt16(comPortEdit.Value);
        }
        private void startBtn_Click(object sender, EventArgs e)
        {
            beginDataLogging();
        }
        private void stopBtn_Click(object sender, EventArgs e)
        {
            endDataLogging();
        }
        private void openExplorerBtn_Click(object sender, EventArgs e)
        {
            // Launches Windows Explorer with logDirectory as its argument, so it opens on the
            // folder where logs are written.
            System.Diagnostics.Process.Start("explorer.exe", logDirectory);
        }
        #endregion
        #region Start Menu Events
        /// <summary>
        /// The toolbar button and the start-menu item call the same method, so both entry points
        /// open the memory module window the same way. The settings, help, bootloader and driver
        /// handlers below follow the same pattern.
        /// </summary>
        private void memoryModuleToolStripButton_Click(object sender, EventArgs e)
        {
            showMemoryModuleForm();
        }
        private void memoryModuleStartMenuItem_Click(object sender, EventArgs e)
        {
            showMemoryModuleForm();
        }
        private void settingsToolStripButton_Click(object sender, EventArgs e)
        {
            // All three device-settings entry points pass the connected unit's DeviceID, so they
            // always open settings for the currently connected device.
            showDeviceSettings(connectedSAU.DeviceID);
        }
        private void settingsStartMenuItem_Click(object sender, EventArgs e)
        {
            showDeviceSettings(connectedSAU.DeviceID);
        }
        private void settingsContextStripMenuItem_Click(object sender, EventArgs e)
        {
            showDeviceSettings(connectedSAU.DeviceID);
        }
        private void globalSettingsToolStripButton_Click(object sender, EventArgs e)
        {
            showGlobalSettings();
        }
        private void globalSettingsStartMenuItem_Click(object sender, EventArgs e)
        {
            showGlobalSettings();
        }
        private void globalSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showGlobalSettings();
        }
        private void bootloaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showBootloaderForm();
        }
        private void bootloaderStartMenuItem_Click(object sender, EventArgs e)
        {
            showBootloaderForm();
        }
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAboutForm();
        }
        private void aboutStartMenuItem_Click(object sender, EventArgs e)
        {
            showAboutForm();
        }
        private void softwareHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openHelpFile();
        }
        private void softwareHelpStartMenuItem_Click(object sender, EventArgs e)
        {
            openHelpFile();
        }
        /// <summary>
        /// Takes a sample reading of the currently addressed acceleartion sensor node
        /// and displays the result on the individual sensor's gauges.
        /// </summary>
        private void sampleBtn_Click(object sender, EventArgs e)
        {

            // Sampling runs inside the click handler. Communication and general controls are
            // turned off first so no other action can be started from them while the bus is in
            // use, and they are turned back on in reverse order afterwards.
            disableCommunicationControls();
            disableControls();

            // sampleAllgauges returns false when the sampling exchange does not succeed. In that
            // case no gauge is updated and only the error status is shown.
            if (connectedSAU.sampleAllgauges(globalComPortNumber))  //If the sampling functionality is available for the sensor, write the results to the datasheet.
            {
                // Every node in the device list gets its latest sample drawn on its own gauges,
                // indexed from 0 to ListSize - 1.
                for (Int32 i = 0; i < connectedSAU.mainDeviceList.ListSize; i++)
                {
                    displayDataSample(connectedSAU.mainDeviceList.getDeviceNode(i));
                }
            }
            else
            {
                // Marks the failed exchange in the status area. The controls are still re-enabled
                // below either way.
                setCommunicationErrorStatus();
            }

            enableControls();
            enableCommunicationControls();
        }
        private void deviceDriverInstallationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            executeDeviceDriverSetup();
        }
        private void deviceDriverInstallationStartMenuItem_Click(object sender, EventArgs e)
        {
            executeDeviceDriverSetup();
        }
        private void deviceManagerStartMenuItem_Click(object sender, EventArgs e)
        {
            openDeviceManager();
        }
        private void deviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openDeviceManager();
        }
        private void deviceManagerContextStripMenuItem_Click(object sender, EventArgs e)
        {
            openDeviceManager();
        }
        #endregion
        #region Menu Timer Events
        /// <summary>
        /// Yep, this function is pretty much useless. It just pretends to pulse the progress bar during a data write.........*sigh*.
        /// </summary>
        private void progressBarTimer_Tick(object sender, EventArgs e)
        {
            // Bounces the bar between its limits in steps of 10, as in 0, 10 … 100, then 90 … 0.
            // At a limit the direction flips and the value is pinned to that limit before
            // stepping. ProgressBar.Value rejects anything outside Minimum..Maximum, so the span
            // between them must be a multiple of 10 for the steps to land exactly on the limits.
            if (toolStripProgressBar.ProgressBar.Value >= toolStripProgressBar.Maximum)
            {
                progressBarReverse = true;
                toolStripProgressBar.ProgressBar.Value = toolStripProgressBar.Maximum;
            }
            else if (toolStripProgressBar.ProgressBar.Value <= toolStripProgressBar.Minimum)
            {
                progressBarReverse = false;
                toolStripProgressBar.ProgressBar.Value = toolStripProgressBar.Minimum;
            }

            if (progressBarReverse == false)
            {
                toolStripProgressBar.ProgressBar.Value = toolStripProgressBar.ProgressBar.Value + 10;
            }
            else
            {
                toolStripProgressBar.ProgressBar.Value = toolStripProgressBar.ProgressBar.Value - 10;
            }
        }
        private void elapsedSystemTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The elapsed logging time is taken from the connected unit on each timer tick, and
            // each TimeSpan part is turned into a number plus its word.
            TimeSpan difference = connectedSAU.getLoggingElapsedTime();

            String dayStr = "";
            String hourStr = "";
            String minStr = "";
            String secStr = "";

            if (difference.Days == 1)
            {
                dayStr = Convert.ToString(difference.Days) + " " + languageResource.str_Days + " ";
            }
            else
            {
                dayStr = Convert.ToString(difference.Days) + " " + languageResource.str_Days + " "; 
            }
            // A singular word is chosen only when a part is exactly 1; zero and every other value
            // use the plural resource string.
            if (difference.Hours == 1)
            {
                // The hours text has no trailing space, because the final join adds one between
                // hours and minutes.
                hourStr = Convert.ToString(difference.Hours) + " " + languageResource.str_Hour;
            }
            else
            {
                hourStr = Convert.ToString(difference.Hours) + " " + languageResource.str_Hours;
            }
            if (difference.Minutes == 1)
            {
                minStr = Convert.ToString(difference.Minutes) + " " + languageResource.str_Minute +  " ";
            }
            else
            {
                minStr = Convert.ToString(difference.Minutes) + " " + languageResource.str_Minutes + " ";
            }
            if (difference.Seconds == 1)
            {
                secStr = Convert.ToString(difference.Seconds) + " " + languageResource.str_Second;
            }
            else
            {
                secStr = Convert.ToString(difference.Seconds) + " " + languageResource.str_Seconds;
            }
            // Example: 1 day, 2 hours, 1 minute and 5 seconds become "1 <Days> 2 <Hours> 1
            // <Minute> 5 <Seconds>", with the words taken from languageResource. Hours range 0 to
            // 23 and minutes and seconds 0 to 59, since TimeSpan carries the overflow into the
            // larger parts.
            setToolStripStatusLabel(dayStr + hourStr + " " + minStr + secStr);
        }
        #endregion
        #region Graph Timer Events
        private void chartUpdateTimer_Elapsed(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // The graph is redrawn only while logging is active. On the first tick after logging
            // stops, the timer disables itself and stays off until something sets Enabled again.
            if (dataLoggingInProgress == true)
            {
                updateGraph();
            }
            else
            {
                chartUpdateTimer.Enabled = false;
            }
        }
        #endregion
        #region Graph Settings Events
        private void graphHistoryEdit_ValueChanged(Object sender, EventArgs e)
        {
            // Stores the graph history length chosen in the spinner, rounded to a whole Int16.
            globalGraphHistory = Convert.ToInt16(graphHistoryEdit.Value);
        }
        private void liveRadioButton_Click(object sender, EventArgs e)
        {
            // Switches the graph between live and paused. These handlers only set the flag, and
            // code elsewhere reads it when drawing.
            globalGraphStateLive = true; 
        }
        private void pauseRadioButton_Click(object sender, EventArgs e)
        {
            globalGraphStateLive = false; 
        }
        #endregion
        #region Button Image Events

        /// <summary>
        /// Each MouseEnter shows the mouse-over image and the matching MouseLeave restores the
        /// normal one, so every pair must name the same control and matching images.
        /// </summary>
        private void connectBtn_MouseEnter(object sender, EventArgs e)
        {
            connectBtn.BackgroundImage = buttonImageMouseOver; 
        }

        private void connectBtn_MouseLeave(object sender, EventArgs e)
        {
            connectBtn.BackgroundImage = buttonImage; 
        }

        private void sampleBtn_MouseEnter(object sender, EventArgs e)
        {
            sampleBtn.BackgroundImage = buttonImageMouseOver;
        }

        private void sampleBtn_MouseLeave(object sender, EventArgs e)
        {
            sampleBtn.BackgroundImage = buttonImage; 
        }

        private void startBtn_MouseEnter(object sender, EventArgs e)
        {
            startBtn.BackgroundImage = buttonImageMouseOver; 
        }

        private void startBtn_MouseLeave(object sender, EventArgs e)
        {
            startBtn.BackgroundImage = buttonImage; 
        }

        private void stopBtn_MouseEnter(object sender, EventArgs e)
        {
            stopBtn.BackgroundImage = buttonImageMouseOver; 
        }

        private void stopBtn_MouseLeave(object sender, EventArgs e)
        {
            stopBtn.BackgroundImage = buttonImage; 
        }
        
        /// <summary>
        /// The handler name does not always match the control it changes. Here the memory module
        /// handlers set the image of recorderToolStripButton.
        /// </summary>
        private void memoryModuleToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            recorderToolStripButton.Image = recorderIconMouseOver; 
        }

        private void memoryModuleToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            recorderToolStripButton.Image = recorderIcon; 
        }

        /// <summary>
        /// The settings toolbar button handlers change deviceSettingsToolStripMenuItem, not a
        /// control named after the handler.
        /// </summary>
        private void settingsToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            deviceSettingsToolStripMenuItem.Image = deviceSettingsIconMouseOver; 
        }

        private void settingsToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            deviceSettingsToolStripMenuItem.Image = deviceSettingsIcon; 
        }

        private void settingsToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            settingsToolStripDropDownButton.Image = deviceSettingsIconMouseOver; 
        }

        private void settingsToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            settingsToolStripDropDownButton.Image = deviceSettingsIcon; 
        }

        private void globalSettingsToolStripButton_MouseEnter(object sender, EventArgs e)
        {
            globalSettingsToolStripMenuItem.Image = globalSettingsIconMouseOver; 
        }

        private void globalSettingsToolStripButton_MouseLeave(object sender, EventArgs e)
        {
            globalSettingsToolStripMenuItem.Image = globalSettingsIcon; 
        }

        private void helpToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            helpToolStripDropDownButton.Image = helpIconMouseOver; 
        }

        private void helpToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            helpToolStripDropDownButton.Image = helpIcon; 
        }

        private void bootloaderToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            bootloaderToolStripMenuItem.Image = bootloaderIconMouseOver; 
        }

        private void bootloaderToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            bootloaderToolStripMenuItem.Image = bootloaderIcon; 
        }

        private void utilitiesToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            utilitiesToolStripDropDownButton.Image = utilitiesIconMouseOver; 
        }

        private void utilitiesToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            utilitiesToolStripDropDownButton.Image = utilitiesIcon; 
        }

        private void utilitiesToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            utilitiesToolStripMenuItem.Image = utilitiesIconMouseOver; 
        }

        private void utilitiesToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            utilitiesToolStripMenuItem.Image = utilitiesIcon; 
        }

        private void startToolStripDropDownButton_MouseEnter(object sender, EventArgs e)
        {
            startToolStripDropDownButton.Image = startIconMouseOver; 
        }

        private void startToolStripDropDownButton_MouseLeave(object sender, EventArgs e)
        {
            startToolStripDropDownButton.Image = startIcon; 
        }

        private void helpStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            helpStartMenuItem.Image = helpIconMouseOver; 
        }

        private void helpStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            helpStartMenuItem.Image = helpIcon; 
        }

        private void memoryModuleStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            recorderStartMenuItem.Image = recorderIconMouseOver; 
        }

        private void memoryModuleStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            recorderStartMenuItem.Image = recorderIcon; 
        }

        private void settingsStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            settingsStartMenuItem.Image = deviceSettingsIconMouseOver; 
        }

        private void settingsStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            settingsStartMenuItem.Image = deviceSettingsIcon; 
        }

        private void deviceSettingsStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            deviceSettingsStartMenuItem.Image = deviceSettingsIconMouseOver; 
        }

        private void deviceSettingsStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            deviceSettingsStartMenuItem.Image = deviceSettingsIcon; 
        }

        private void globalSettingsStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            // Uses the capitalised GlobalSettingsIcon fields, which are separate members from the
            // globalSettingsIcon fields used by the toolbar item above.
            globalSettingsStartMenuItem.Image = GlobalSettingsIconMouseOver; 
        }
        private void globalSettingsStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            globalSettingsStartMenuItem.Image = GlobalSettingsIcon; 
        }

        private void bootloaderStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            bootloaderStartMenuItem.Image = bootloaderIconMouseOver; 
        }

        private void bootloaderStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            bootloaderStartMenuItem.Image = bootloaderIcon; 
        }

        private void deviceDriverInstallationToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            deviceDriverInstallationToolStripMenuItem.Image = deviceDriversIconMouseOver; 
        }

        private void deviceDriverInstallationToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            deviceDriverInstallationToolStripMenuItem.Image = deviceDriversIcon; 
        }

        private void deviceDriverInstallationStartMenuItem_MouseEnter(object sender, EventArgs e)
        {
            deviceDriverInstallationStartMenuItem.Image = deviceDriversIconMouseOver; 
        }

        private void deviceDriverInstallationStartMenuItem_MouseLeave(object sender, EventArgs e)
        {
            deviceDriverInstallationStartMenuItem.Image = deviceDriversIcon; 
        }

        private void openExplorerBtn_MouseLeave(object sender, EventArgs e)
        {
            openExplorerBtn.BackgroundImage = openFolderButtonImage; 
        }

        private void openExplorerBtn_MouseEnter(object sender, EventArgs e)
        {
            openExplorerBtn.BackgroundImage = openFolderButtonImageMouseOver; 
        }
        #endregion

        /// <summary>
        /// The graphs are re-laid out on every resize so the three charts keep filling the tab's
        /// width.
        /// </summary>
        private void mainForm_Resize(object sender, EventArgs e)
        {
            resizeAccelerationGraphs();
        }

        #endregion

        /// <summary>
        /// Places the X, Y and Z charts side by side with 3-pixel gaps and equal widths. The
        /// container width is the tab width minus one gap on each side, and the three widths share
        /// what is left after three more gaps.
        /// </summary>
        private void resizeAccelerationGraphs()
        {
            Int32 separationDist = 3;

            Int32 containerWidth = vibrationGraphTabPage.Width - (separationDist * 2);

            // Integer division drops any remainder. For example, a 606-pixel tab gives a container
            // of 600, a width of (600 - 9) / 3 = 197, and lefts of 3, 203 and 403. A tab narrower
            // than 15 pixels makes graphWidth zero or negative.
            Int32 graphWidth = (containerWidth - (separationDist * 3)) / 3;
            // The first chart starts one gap in from the left, matching separationDist.
            accelerationXGraph.Left = 3;
            accelerationXGraph.Width = graphWidth;
            // Each later chart starts one gap after the right edge of the previous chart.
            accelerationYGraph.Left = accelerationXGraph.Left + graphWidth + separationDist;
            accelerationYGraph.Width = graphWidth;
            accelerationZGraph.Left = accelerationYGraph.Left + graphWidth + separationDist;
            accelerationZGraph.Width = graphWidth;
        }
        
        private void testBtn_Click(object sender, EventArgs e)
        { }

        #region Dispose() Function
        /// <summary>
        /// Follows the Windows Forms designer disposal pattern. The components container is
        /// disposed only when disposing is true, meaning called from Dispose(), not from a
        /// finalizer. The base Form is always told to release its own resources.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        
    }
    #endregion
}
