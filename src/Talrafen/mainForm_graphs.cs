/*
 * Feeds the main form's device log grids and its live pressure, temperature and acceleration
 * charts. Each updateGraph call adds one timestamp to the shared realTimeList and appends the
 * latest raw and converted samples of each pressure/temperature or acceleration device to that
 * device's point collections. It then trims both to the configured history so they stay aligned
 * from their newest ends. Only while the graph tab is selected, the device list is not empty and
 * the graph is live does it recompute axis ranges, titles and label formats and rebuild every
 * device's chart series from scratch. The two log-grid methods append one row per device and
 * record that row's index on the node.
 */
using System;
using System.Drawing;
using System.Management;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Talrafen.Device_Classes;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        #region REFRESHING LOG PANELS

        /// <summary>
        /// Appends a new row rather than finding an existing one, so calling this twice for the
        /// same node gives two rows and leaves tableRowIndex pointing at the newer one. Columns 0
        /// to 3 hold serial number, symbolic name, status and tool type.
        /// </summary>
        private void refreshAccelerationLogGrid(deviceNode n)
        {
            int rowIndex = AccelerationLogGrid.Rows.Add();

            AccelerationLogGrid.Rows[rowIndex].Cells[0].Value = n.DisplaySerialNumber;
            AccelerationLogGrid.Rows[rowIndex].Cells[1].Value = n.symbolicName;
            // Only the status cell is coloured: lime on green with the OK text when statusOK is
            // true, yellow on olive with the warning text in every other case.
            if (n.statusOK == true)
            {
                AccelerationLogGrid.Rows[rowIndex].Cells[2].Style.ForeColor = Color.Lime;
                AccelerationLogGrid.Rows[rowIndex].Cells[2].Style.BackColor = Color.Green;
                AccelerationLogGrid.Rows[rowIndex].Cells[2].Value = languageResource.str_OK;
            }
            else
            {
                AccelerationLogGrid.Rows[rowIndex].Cells[2].Style.ForeColor = Color.Yellow;
                AccelerationLogGrid.Rows[rowIndex].Cells[2].Style.BackColor = Color.Olive;
                AccelerationLogGrid.Rows[rowIndex].Cells[2].Value = languageResource.str_Warning;
            }
            // The row index is stored on the node so later code can reach this node's row, and
            // cell 3 is written through that stored index, which equals rowIndex at this point.
            n.tableRowIndex = rowIndex;

            AccelerationLogGrid.Rows[n.tableRowIndex].Cells[3].Value = n.ToolType;
        }

        /// <summary>
        /// Same four-column layout and status colouring as refreshAccelerationLogGrid, but written
        /// to the pressure/temperature grid.
        /// </summary>
        private void refreshPressureTemperatureLogGrid(deviceNode n)
        {
            int rowIndex = PressureTemperatureLogGrid.Rows.Add();

            PressureTemperatureLogGrid.Rows[rowIndex].Cells[0].Value =
                n.DisplaySerialNumber;
            PressureTemperatureLogGrid.Rows[rowIndex].Cells[1].Value =
                n.symbolicName;
            if (n.statusOK == true)
            {
                PressureTemperatureLogGrid.Rows[rowIndex].Cells[2].Style.ForeColor = Color.Lime;
                PressureTemperatureLogGrid.Rows[rowIndex].Cells[2].Style.BackColor = Color.Green;
                PressureTemperatureLogGrid.Rows[rowIndex].Cells[2].Value = languageResource.str_OK;
            }
            else
            {
                PressureTemperatureLogGrid.Rows[rowIndex].Cells[2].Style.ForeColor = Color.Yellow;
                PressureTemperatureLogGrid.Rows[rowIndex].Cells[2].Style.BackColor = Color.Olive;
                PressureTemperatureLogGrid.Rows[rowIndex].Cells[2].Value = languageResource.str_Warning;
            }
            n.tableRowIndex = rowIndex;

            PressureTemperatureLogGrid.Rows[n.tableRowIndex].Cells[3].Value = n.ToolType;

        }

        #endregion

        #region GRAPHING
        /// <summary>
        /// Called once per chart update. Sampling and trimming always run, while axis, title and
        /// series work only runs when the graph tab is visible and live.
        /// </summary>
        private void updateGraph()
        {
            // Each minimum starts at double.MaxValue and each maximum at double.MinValue, so any
            // real value handed back through the ref parameters below replaces it. If a pair comes
            // back untouched, updateAxis_PressureTemperature's arithmetic overflows to infinity
            // and both of its bounds end as NaN.
            this.minimumPressureRaw = double.MaxValue;
            this.maximumPressureRaw = double.MinValue;
            this.minimumPressureReal = double.MaxValue;
            this.maximumPressureReal = double.MinValue;
            this.minimumTemperatureRaw = double.MaxValue;
            this.maximumTemperatureRaw = double.MinValue;
            this.minimumTemperatureReal = double.MaxValue;
            this.maximumTemperatureReal = double.MinValue;
            this.minimumAccelerationXRaw = double.MaxValue;
            this.maximumAccelerationXRaw = double.MinValue;
            this.minimumAccelerationXReal = double.MaxValue;
            this.maximumAccelerationXReal = double.MinValue;
            this.minimumAccelerationYRaw = double.MaxValue;
            this.maximumAccelerationYRaw = double.MinValue;
            this.minimumAccelerationYReal = double.MaxValue;
            this.maximumAccelerationYReal = double.MinValue;
            this.minimumAccelerationZRaw = double.MaxValue;
            this.maximumAccelerationZRaw = double.MinValue;
            this.minimumAccelerationZReal = double.MaxValue;
            this.maximumAccelerationZReal = double.MinValue;

            bool displayReal = false;
            // Combo index 0 selects converted (real) units. Any other index, including -1 when
            // nothing is selected, selects raw counts.
            if (graphDataComboBox.SelectedIndex == 0)
            {
                displayReal = true;
            }
            else
            {
                displayReal = false;
            }

            // We wrap the majority of the updateGraph function in a lock
            //  statement becaue removing the realTime from the realTimeList
            //  causes an InvalidIndexException if called by one thread, 
            //  while another thread is adding the date time at the same
            //  time.
            lock (lockThis)
            {
                // The limit is globalGraphHistory times the number of updates per minute, with the
                // interval taken in milliseconds and reduced to whole seconds by integer division.
                // With a 2000 ms interval and a history of 5, 60 / 2 = 30 and the limit is 150.
                // Trimming while Count >= limit leaves room for exactly one entry, so after the
                // Add below the list holds at most the limit.
                while (realTimeList.Count >=
                    this.globalGraphHistory * (60 / (Convert.ToInt32(chartUpdateTimer.Interval) / 1000)))
                {
                    realTimeList.RemoveAt(0);
                }

                // Add the time for this specific update.
                DateTime realTimeCurrent = startTime.Add(connectedSAU.getLoggingElapsedTime());
                realTimeList.Add(realTimeCurrent);

                // Samples are stored for every device on every call, even when the graph is hidden
                // or not live. Devices whose measurement output is neither kind get
                // displayDataSample but no stored points.
                for (int i = 0; i < connectedSAU.mainDeviceList.ListSize; i++)
                {
                    displayDataSample(connectedSAU.mainDeviceList.getDeviceNode(i));
                    switch (connectedSAU.mainDeviceList.getDeviceNode(i).MeasurementOutputEnumeration)
                    {
                        case DeviceNode.DeviceMeasurementOutput.Pressure_Temperature:
                            updatePointsCollectionPressureTemperature(connectedSAU.mainDeviceList.getDeviceNode(i), realTimeCurrent);
                            break;
                        case DeviceNode.DeviceMeasurementOutput.Acceleration:
                            updatePointsCollectionAcceleration(connectedSAU.mainDeviceList.getDeviceNode(i), realTimeCurrent);
                            break;
                    }
                }

                // Everything from here on is display work. It needs the graph tab to be the
                // selected page, at least one device, and globalGraphStateLive set.
                if (mainTabControl.SelectedIndex == (int)DisplayPage.GraphPage &&
                    connectedSAU.mainDeviceList.ListSize > 0)
                {
                    if (globalGraphStateLive == true)
                    {
                        // The extremes are passed by reference, so whatever these two calls leave
                        // in the fields is what the axis code uses. Both the raw and the converted
                        // ranges are filled even though only one set is shown.
                        connectedSAU.mainDeviceList.refreshMinAndMaxWindowCounts_PressureTemperature(ref this.minimumPressureRaw, ref this.maximumPressureRaw, ref this.minimumTemperatureRaw, ref this.maximumTemperatureRaw, ref this.minimumPressureReal, ref this.maximumPressureReal, ref this.minimumTemperatureReal, ref this.maximumTemperatureReal);
                        connectedSAU.mainDeviceList.refreshMinAndMaxWindowCounts_Acceleration(ref this.minimumAccelerationXRaw, ref this.maximumAccelerationXRaw, ref this.minimumAccelerationYRaw, ref this.maximumAccelerationYRaw, ref this.minimumAccelerationZRaw, ref this.maximumAccelerationZRaw, ref this.minimumAccelerationXReal, ref this.maximumAccelerationXReal, ref this.minimumAccelerationYReal, ref this.maximumAccelerationYReal, ref this.minimumAccelerationZReal, ref this.maximumAccelerationZReal);

                        // The axis limits follow the same raw-or-real choice as the plotted
                        // values, so the range matches what is drawn.
                        if (displayReal == true)
                        {
                            this.updateAxis_PressureTemperature(this.minimumPressureReal, this.maximumPressureReal, this.minimumTemperatureReal, this.maximumTemperatureReal);
                            this.updateAxis_Acceleration(this.minimumAccelerationXReal, this.maximumAccelerationXReal, this.minimumAccelerationYReal, this.maximumAccelerationYReal, this.minimumAccelerationZReal, this.maximumAccelerationZReal);
                        }
                        else
                        {
                            this.updateAxis_PressureTemperature(this.minimumPressureRaw, this.maximumPressureRaw, this.minimumTemperatureRaw, this.maximumTemperatureRaw);
                            this.updateAxis_Acceleration(this.minimumAccelerationXRaw, this.maximumAccelerationXRaw, this.minimumAccelerationYRaw, this.maximumAccelerationYRaw, this.minimumAccelerationZRaw, this.maximumAccelerationZRaw);
                        }
                        if (displayReal == true)
                        {
                            // Unit flags are tested in the order kPa, psi, bar. The first one set
                            // wins, and psi is used when none is set.
                            if (connectedSAU.DeviceSettings.unitsPressure_kPa == true)
                            {
                                pressureGraph.ChartAreas[0].AxisY.Title = languageResource.str_kPa;
                            }
                            else if (connectedSAU.DeviceSettings.unitsPressure_PSI == true)
                            {
                                pressureGraph.ChartAreas[0].AxisY.Title = languageResource.str_psi;
                            }
                            else if (connectedSAU.DeviceSettings.unitsPressure_Bar == true)
                            {
                                pressureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Bar;
                            }
                            else
                            {
                                // This should be the default, if we ever need to stumble upon
                                //  this clause.
                                pressureGraph.ChartAreas[0].AxisY.Title = languageResource.str_psi;
                            }

                            // Tested in the order Fahrenheit, Celsius, Kelvin. Celsius is the
                            // title when no flag is set.
                            if (connectedSAU.DeviceSettings.unitsTemperature_Fahrenheit == true)
                            {
                                temperatureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Fahrenheit;
                            }
                            else if (connectedSAU.DeviceSettings.unitsTemperature_Celsius == true)
                            {
                                temperatureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Celsius;
                            }
                            else if (connectedSAU.DeviceSettings.unitsTemperature_Kelvin == true)
                            {
                                temperatureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Kelvin;
                            }
                            else
                            {
                                temperatureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Celsius;
                            }

                            // Tested in the order m/s², then g. With neither flag set, all three
                            // acceleration axes fall back to m/s².
                            if (connectedSAU.DeviceSettings.unitsAcceleration_metersPerSecondSquared == true)
                            {
                                accelerationXGraph.ChartAreas[0].AxisY.Title = languageResource.str_metersPerSecondSquaredAbbr;
                                accelerationYGraph.ChartAreas[0].AxisY.Title = languageResource.str_metersPerSecondSquaredAbbr;
                                accelerationZGraph.ChartAreas[0].AxisY.Title = languageResource.str_metersPerSecondSquaredAbbr;
                            }
                            else if (connectedSAU.DeviceSettings.unitsAcceleration_g == true)
                            {
                                accelerationXGraph.ChartAreas[0].AxisY.Title = languageResource.str_standardGravityAbbr;
                                accelerationYGraph.ChartAreas[0].AxisY.Title = languageResource.str_standardGravityAbbr;
                                accelerationZGraph.ChartAreas[0].AxisY.Title = languageResource.str_standardGravityAbbr;
                            }
                            else
                            {
                                accelerationXGraph.ChartAreas[0].AxisY.Title = languageResource.str_metersPerSecondSquaredAbbr;
                                accelerationYGraph.ChartAreas[0].AxisY.Title = languageResource.str_metersPerSecondSquaredAbbr;
                                accelerationZGraph.ChartAreas[0].AxisY.Title = languageResource.str_metersPerSecondSquaredAbbr;
                            }

                            // Converted values are labelled with two decimals, while the raw
                            // branch below labels whole counts only.
                            pressureGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
                            temperatureGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
                            accelerationXGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
                            accelerationYGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
                            accelerationZGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00}";
                        }
                        else
                        {
                            // In raw mode every chart gets the raw-counts title whatever the unit
                            // settings say.
                            pressureGraph.ChartAreas[0].AxisY.Title = languageResource.str_RawCounts;
                            pressureGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0}";
                            temperatureGraph.ChartAreas[0].AxisY.Title = languageResource.str_RawCounts;
                            temperatureGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0}";
                            accelerationXGraph.ChartAreas[0].AxisY.Title = languageResource.str_RawCounts;
                            accelerationXGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0}";
                            accelerationYGraph.ChartAreas[0].AxisY.Title = languageResource.str_RawCounts;
                            accelerationYGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0}";
                            accelerationZGraph.ChartAreas[0].AxisY.Title = languageResource.str_RawCounts;
                            accelerationZGraph.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0}";
                        }

                        /*************************************************
                         * Re-plotting all graph data points for all
                         * devices in the main device list.
                         *************************************************/
                        for (int i = 0; i < connectedSAU.mainDeviceList.ListSize; i++)
                        {
                            // Suspending updates on a chart's series collection while one device's
                            // series are rebuilt stops the chart from redrawing after each point.
                            // Each Suspend is matched by a Resume in the same case, so the nesting
                            // stays balanced.
                            switch (connectedSAU.mainDeviceList.getDeviceNode(i).MeasurementOutputEnumeration)
                            {
                                case DeviceNode.DeviceMeasurementOutput.Pressure_Temperature:
                                    pressureGraph.Series.SuspendUpdates();
                                    temperatureGraph.Series.SuspendUpdates();
                                    plotPressureTemperatureGraph(connectedSAU.mainDeviceList.getDeviceNode(i));
                                    pressureGraph.Series.ResumeUpdates();
                                    temperatureGraph.Series.ResumeUpdates();
                                    break;
                                case DeviceNode.DeviceMeasurementOutput.Acceleration:
                                    accelerationXGraph.Series.SuspendUpdates();
                                    accelerationYGraph.Series.SuspendUpdates();
                                    accelerationZGraph.Series.SuspendUpdates();
                                    plotAccelerationGraph(connectedSAU.mainDeviceList.getDeviceNode(i));
                                    accelerationXGraph.Series.ResumeUpdates();
                                    accelerationYGraph.Series.ResumeUpdates();
                                    accelerationZGraph.Series.ResumeUpdates();
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads sample indexes 0, 1 and 2 as the X, Y and Z axes, each both raw and converted. All
        /// six values are stamped with the same currentTime.
        /// </summary>
        private void updatePointsCollectionAcceleration(deviceNode n, DateTime currentTime)
        {
            measurementObject currentRawX = new measurementObject(n.getRawOutputSample(0), currentTime);
            measurementObject currentRawY = new measurementObject(n.getRawOutputSample(1), currentTime);
            measurementObject currentRawZ = new measurementObject(n.getRawOutputSample(2), currentTime);

            measurementObject currentRealX = new measurementObject(n.getRealOutputSample(0), currentTime);
            measurementObject currentRealY = new measurementObject(n.getRealOutputSample(1), currentTime);
            measurementObject currentRealZ = new measurementObject(n.getRealOutputSample(2), currentTime);

            // All six collections grow by one together, which keeps their lengths equal provided
            // they started equal.
            n.pointsCollectionAccelerationXRaw.Add(currentRawX);
            n.pointsCollectionAccelerationYRaw.Add(currentRawY);
            n.pointsCollectionAccelerationZRaw.Add(currentRawZ);
            n.pointsCollectionAccelerationXReal.Add(currentRealX);
            n.pointsCollectionAccelerationYReal.Add(currentRealY);
            n.pointsCollectionAccelerationZReal.Add(currentRealZ);

            // We must do this constantly since we do not set a maximum
            //  range for all devices.
            while (n.pointsCollectionAccelerationXRaw.Count > realTimeList.Count)
            {
                // Only the raw X count is tested, and the other five are removed in step on the
                // strength of that equal length. A device whose collection is shorter than
                // realTimeList is left alone. If realTimeList has just shrunk, for example after
                // the history is lowered, one call drops as many oldest points as needed to match
                // it.
                n.pointsCollectionAccelerationXRaw.RemoveAt(0);
                n.pointsCollectionAccelerationYRaw.RemoveAt(0);
                n.pointsCollectionAccelerationZRaw.RemoveAt(0);
                n.pointsCollectionAccelerationXReal.RemoveAt(0);
                n.pointsCollectionAccelerationYReal.RemoveAt(0);
                n.pointsCollectionAccelerationZReal.RemoveAt(0);
            }
        }

        /// <summary>
        /// Reads sample index 0 as pressure and index 1 as temperature, each raw and converted, all
        /// stamped with currentTime.
        /// </summary>
        private void updatePointsCollectionPressureTemperature(deviceNode n, DateTime currentTime)
        {
            measurementObject currentRawP = new measurementObject(n.getRawOutputSample(0), currentTime);
            measurementObject currentRawT = new measurementObject(n.getRawOutputSample(1), currentTime);

            measurementObject currentRealP = new measurementObject(n.getRealOutputSample(0), currentTime);
            measurementObject currentRealT = new measurementObject(n.getRealOutputSample(1), currentTime);

            n.pointsCollectionPressureRaw.Add(currentRawP);
            n.pointsCollectionTemperatureRaw.Add(currentRawT);
            n.pointsCollectionPressureReal.Add(currentRealP);
            n.pointsCollectionTemperatureReal.Add(currentRealT);

            // We must do this constantly since we do not set a maximum
            //  range for all devices.
            while (n.pointsCollectionPressureRaw.Count > realTimeList.Count)
            {
                // Driven by the raw pressure count alone. The other three collections are trimmed
                // in step so that all four keep the same length and stay paired by index.
                n.pointsCollectionPressureRaw.RemoveAt(0);
                n.pointsCollectionTemperatureRaw.RemoveAt(0);
                n.pointsCollectionPressureReal.RemoveAt(0);
                n.pointsCollectionTemperatureReal.RemoveAt(0);
            }
        }

        /// <summary>
        /// Rebuilds one device's pressure and temperature series from its point collections. It
        /// expects both charts to hold a series named by the device's DisplaySerialNumber, and it
        /// reads realTimeList, which updateGraph guards with its lock.
        /// </summary>
        private void plotPressureTemperatureGraph(deviceNode deviceNode)
        {
            bool displayReal = false;
            // Placeholder only: it is overwritten inside the loop before any point is added.
            DateTime currentRealTime = new DateTime(1899, 12, 30);
            double realValueQ = 0;
            double realValueT = 0;

            if (deviceNode != null)
            {
                // Same combo rule as updateGraph: index 0 plots converted values, anything else
                // plots raw counts.
                if (graphDataComboBox.SelectedIndex == 0)
                {
                    displayReal = true;
                }
                else
                {
                    displayReal = false;
                }

                // Both branches end with both series empty. Equal counts are removed in pairs from
                // the end, unequal ones each on their own, and the Clear calls below empty
                // anything left either way.
                if (pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count ==
                    temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count)
                {
                    while (pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                        temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                }
                else
                {
                    while (pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                    while (temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                }
                // After this point both series are empty, so the loop below rebuilds the whole
                // visible history on every call.
                pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.Clear();
                temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.Clear();

                /***
                 * deviceNode.pointsCollection should only have datapoints on it for
                 * the timestamps which are in realTimeList.  This
                 * means if we have a realTimeList (aka a time window), the 
                 * deviceNode.pointsCollection should have matching timestamps.
                 ***/
                if (deviceNode.pointsCollectionPressureRaw.Count > 2)
                {
                    // Points are drawn only once the device has at least three samples, so with
                    // two or fewer both series stay empty for this update. The loop bound is the
                    // raw pressure count, used to index the real collections as well, which holds
                    // because all four are added and trimmed together.
                    if (displayReal == true)
                    {
                        for (int i = 0; i < deviceNode.pointsCollectionPressureRaw.Count; i++)
                        {
                            // Point i is paired with the matching entry at the end of
                            // realTimeList. This relies on the collection being no longer than
                            // realTimeList, which the trim in the update methods keeps.
                            currentRealTime = realTimeList[realTimeList.Count - deviceNode.pointsCollectionPressureRaw.Count + i];
                            // Aligns from the newest end. With 300 timestamps and 120 points,
                            // point 0 takes realTimeList[180] and point 119 takes
                            // realTimeList[299], the latest.
                            realValueQ = deviceNode.pointsCollectionPressureReal[i].output;
                            realValueT = deviceNode.pointsCollectionTemperatureReal[i].output;
                            pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueQ);
                            temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueT);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < deviceNode.pointsCollectionPressureRaw.Count; i++)
                        {
                            // Same timestamp pairing as the converted branch, with raw counts as
                            // the Y values.
                            currentRealTime = realTimeList[realTimeList.Count - deviceNode.pointsCollectionPressureRaw.Count + i];
                            realValueQ = deviceNode.pointsCollectionPressureRaw[i].output;
                            realValueT = deviceNode.pointsCollectionTemperatureRaw[i].output;
                            pressureGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueQ);
                            temperatureGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueT);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acceleration counterpart of plotPressureTemperatureGraph. It clears and rebuilds the X,
        /// Y and Z series named by DisplaySerialNumber from the device's six point collections.
        /// </summary>
        private void plotAccelerationGraph(deviceNode deviceNode)
        {
            bool displayReal = false;
            DateTime currentRealTime = new DateTime(1899, 12, 30);
            double realValueAX = 0;
            double realValueAY = 0;
            double realValueAZ = 0;

            if (deviceNode != null)
            {

                // Index 0 of the combo box selects converted values and any other index selects
                // raw counts, matching updateGraph.
                if (graphDataComboBox.SelectedIndex == 0)
                {
                    displayReal = true;
                }
                else
                {
                    displayReal = false;
                }

                // X is compared with both Y and Z. The paired removal is used only when all three
                // counts match, and each series is emptied on its own otherwise.
                if (accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Count ==
                    accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.Count &&
                    accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Count ==
                    accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.Count)
                {
                    while (accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                        accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                        accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                }
                else
                {
                    while (accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                    while (accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                    while (accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.Count > 0)
                    {
                        // Resynchronize with realTimeListe
                        accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.RemoveAt(accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.Count - 1);
                    }
                }
                // All three series are empty from here, so every call replots the full history.
                accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.Clear();
                accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.Clear();
                accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.Clear();

                /***
                 * deviceNode.pointsCollection should only have datapoints on it for
                 * the timestamps which are in realTimeList.  This
                 * means if we have a realTimeList (aka a time window), the 
                 * deviceNode.pointsCollection should have matching timestamps.
                 ***/
                if (deviceNode.pointsCollectionAccelerationXRaw.Count > 2)
                {
                    // The three-sample threshold and the loop bound both use the raw X count,
                    // which also indexes the Y, Z and converted collections because all six move
                    // in step.
                    if (displayReal == true)
                    {
                        for (int i = 0; i < deviceNode.pointsCollectionAccelerationXRaw.Count; i++)
                        {
                            // With 150 timestamps and 150 points, point i takes realTimeList[i],
                            // so the series cover the whole window.
                            currentRealTime = realTimeList[realTimeList.Count - deviceNode.pointsCollectionAccelerationXRaw.Count + i];
                            realValueAX = deviceNode.pointsCollectionAccelerationXReal[i].output;
                            realValueAY = deviceNode.pointsCollectionAccelerationYReal[i].output;
                            realValueAZ = deviceNode.pointsCollectionAccelerationZReal[i].output;
                            accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueAX);
                            accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueAY);
                            accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueAZ);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < deviceNode.pointsCollectionAccelerationXRaw.Count; i++)
                        {
                            // Same newest-end alignment as the converted branch, plotting raw
                            // counts.
                            currentRealTime = realTimeList[realTimeList.Count - deviceNode.pointsCollectionAccelerationXRaw.Count + i];
                            realValueAX = deviceNode.pointsCollectionAccelerationXRaw[i].output;
                            realValueAY = deviceNode.pointsCollectionAccelerationYRaw[i].output;
                            realValueAZ = deviceNode.pointsCollectionAccelerationZRaw[i].output;
                            accelerationXGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueAX);
                            accelerationYGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueAY);
                            accelerationZGraph.Series[deviceNode.DisplaySerialNumber].Points.AddXY(currentRealTime, realValueAZ);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a padding fraction that shrinks as the value's magnitude grows: scalingFactor
        /// divided by 10 raised to the ceiling of log base 50 of |value|, with that exponent held
        /// to at least 1. The result is NaN for infinite, zero or NaN input.
        /// </summary>
        private double axisScaler(double value, double scalingFactor)
        {
            int power = 0;
            double scale = 0;

            try
            {
                // Infinity is rejected up front because the log of an infinite value is infinite
                // and the conversion below could not hold it.
                if (double.IsInfinity(value))
                    return double.NaN;

                // For 1000, log50 is about 1.77, so power is 2 and the scale is 0.01. For 50000,
                // log50 is about 2.77, so power is 3 and the scale is 0.001. A value of 0 gives a
                // log of negative infinity, and NaN input gives NaN; Convert.ToInt16 throws
                // OverflowException for both, which the catch turns into NaN.
                power = Convert.ToInt16(Math.Ceiling(Math.Log(Math.Abs(value), 50)));
                // Magnitudes of 1 or less give a power of 0 or below, clamped to 1, so their scale
                // is scalingFactor / 10; 0.5 and 20 both give 0.1 with a factor of 1.
                if (power <= 0)
                    power = 1;
                scale = scalingFactor / Math.Pow(10, power);
            }
            catch
            {
                return double.NaN;
            }
            return scale;
        }

        /// <summary>
        /// Sets the Y-axis bounds of the pressure and temperature charts from the given extremes,
        /// widening each range by a fixed share of its span plus a magnitude-based pad from
        /// axisScaler. Bounds it cannot compute are passed as NaN.
        /// </summary>
        private void updateAxis_PressureTemperature(double minimumPressure, double maximumPressure, double minimumTemperature, double maximumTemperature)
        {
            // The padding share is 1 - 0.75 = 0.25, so each end moves out by a quarter of the
            // range.
            float horizontalMargin = 0.75f;

            // With the zoom box checked, every bound is given NaN instead of a computed limit. NaN
            // on a Chart axis Minimum or Maximum means automatic scaling.
            if (this.getZoomCheckBoxChecked() == true)
            {
                setPressureChartAxisYMinimum(double.NaN);
                setPressureChartAxisYMaximum(double.NaN);
                setTemperatureChartAxisYMinimum(double.NaN);
                setTemperatureChartAxisYMaximum(double.NaN);
            }
            else
            {
                // A flat trace has zero range, so the padding would add nothing and both bounds
                // are left as NaN. If the sentinel extremes arrive unchanged, they are not equal;
                // the subtraction below overflows to infinity, axisScaler returns NaN, and both
                // bounds still come out NaN.
                if (minimumPressure == maximumPressure)
                {
                    setPressureChartAxisYMinimum(double.NaN);
                    setPressureChartAxisYMaximum(double.NaN);
                }
                else
                {
                    // Y-Axis min
                    if (minimumPressure == 0 || double.IsInfinity(minimumPressure))
                    {
                        // A minimum of exactly 0 or an infinite one is left as NaN, which also
                        // keeps axisScaler away from the log of zero.
                        setPressureChartAxisYMinimum(double.NaN);
                    }
                    else
                    {
                        // Added an additional margin of size ((maximumPressure - minimumPressure) * (1.00 - horizontalMargin)) 
                        // to decrement the minimum by in order to separate the lines with more horizontal margin
                        minimumPressure -= (1.00f - horizontalMargin) * (maximumPressure - minimumPressure);
                        // For pressures from 100 to 200, the minimum becomes 100 - 0.25 * 100 =
                        // 75. axisScaler(75) is 0.01, so the bound is Math.Round(75 - 0.75) = 74.
                        // If the lowered minimum lands on exactly 0, axisScaler returns NaN and so
                        // does the bound.
                        setPressureChartAxisYMinimum(Math.Round(minimumPressure - Math.Abs(minimumPressure * axisScaler(minimumPressure, 1))));
                    }

                    // Y-Axis max
                    if (maximumPressure == 0 || double.IsInfinity(maximumPressure))
                    {
                        setPressureChartAxisYMaximum(double.NaN);
                    }
                    else
                    {
                        // Added an additional margin of size ((maximumPressure - minimumPressure) * (1.00 - horizontalMargin)) 
                        // to increment the maximum by in order to separate the lines with more horizontal margin
                        maximumPressure += (1.00f - horizontalMargin) * (maximumPressure - minimumPressure);
                        // This uses the minimum already lowered above, so the pad is a quarter of
                        // the widened range. Continuing 100 to 200: 200 + 0.25 * 125 = 231.25,
                        // axisScaler gives 0.01, and Math.Round(233.5625) = 234.
                        setPressureChartAxisYMaximum(Math.Round(maximumPressure + Math.Abs(maximumPressure * axisScaler(maximumPressure, 1))));
                    }
                }
                // Temperature
                if (minimumTemperature == maximumTemperature)
                {
                    // Temperature mirrors pressure: a zero-width range leaves both bounds as NaN.
                    setTemperatureChartAxisYMinimum(double.NaN);
                    setTemperatureChartAxisYMaximum(double.NaN);
                }
                else
                {
                    // Y-Axis min
                    if (minimumTemperature == 0 || double.IsInfinity(minimumTemperature))
                    {
                        // A minimum of exactly 0 or an infinite minimum is not padded and stays as
                        // NaN.
                        setTemperatureChartAxisYMinimum(double.NaN);
                    }
                    else
                    {
                        // Added an additional margin of size ((maximumTemperature - minimumTemperature) * (1.00 - horizontalMargin)) 
                        // to decrement the minimum by in order to separate the lines with more horizontal margin
                        minimumTemperature -= (1.00f - horizontalMargin) * (maximumTemperature - minimumTemperature);
                        // The minimum drops by a quarter of the range and then by its own
                        // magnitude times axisScaler, rounded to a whole number. From -10 to 30,
                        // -10 - 10 = -20, the scale is 0.1, and the bound is -22.
                        setTemperatureChartAxisYMinimum(Math.Round(minimumTemperature - Math.Abs(minimumTemperature * axisScaler(minimumTemperature, 1))));
                    }
                    // Y-Axis max
                    if (maximumTemperature == 0 || double.IsInfinity(maximumTemperature))
                    {
                        setTemperatureChartAxisYMaximum(double.NaN);
                    }
                    else
                    {
                        // Added an additional margin of size ((maximumTemperature - minimumTemperature) * (1.00 - horizontalMargin)) 
                        // to increment the maximum by in order to separate the lines with more horizontal margin
                        maximumTemperature += (1.00f - horizontalMargin) * (maximumTemperature - minimumTemperature);
                        // The maximum pad uses the already-lowered minimum. Continuing -10 to 30:
                        // 30 + 0.25 * 50 = 42.5, axisScaler(42.5) is 0.1, and Math.Round(46.75) =
                        // 47.
                        setTemperatureChartAxisYMaximum(Math.Round(maximumTemperature + Math.Abs(maximumTemperature * axisScaler(maximumTemperature, 1))));
                    }
                }
            }
        }
        #endregion
    }
}
