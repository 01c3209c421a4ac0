/*
 * Sets chart Y-axis bounds and enables or disables form controls from any thread by moving each
 * change onto the thread that owns the control. updateAxis_Acceleration holds the only real logic.
 * It takes the lowest and highest value seen on each acceleration axis, widens that range by a
 * quarter of its span, and passes the results to the per-graph setters, or passes NaN so the chart
 * scales that bound itself. Every getter and setter has the same shape: when InvokeRequired is
 * true, the method calls itself again through Control.Invoke, and that second call runs on the UI
 * thread and takes the direct branch. Control.Invoke is synchronous, so a worker thread that calls
 * these methods waits until the UI thread has applied the change, and a getter can return the UI
 * value to that worker. Tool strip and menu items have no InvokeRequired of their own, so their
 * setters marshal through mainToolStrip or contextMenuStrip instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Computes Y-axis limits for the three acceleration graphs from the extremes seen in the
        /// data, handling each axis independently. Equal extremes make both bounds automatic. A
        /// zero or infinite extreme makes only that bound automatic while the other stays fixed.
        /// Within an axis the minimum is always computed first, and the maximum's widening measures
        /// its span from that already-widened minimum, so swapping the two blocks would change the
        /// maximum.
        /// </summary>
        private void updateAxis_Acceleration(double minimumAccelerationX,
                                             double maximumAccelerationX,
                                             double minimumAccelerationY,
                                             double maximumAccelerationY,
                                             double minimumAccelerationZ,
                                             double maximumAccelerationZ)
        {
            // 1 - alpha, which is 0.25, is the fraction of the span added beyond each extreme;
            // raising alpha tightens the margin.
            float alpha = 0.75f; //the weighting for the moving average

            //check whether a zoom request is made
            if (getZoomCheckBoxChecked() == true)
            {
                //auto axis 
                setAccelerationXGraphAxisYMinimum(Double.NaN);
                setAccelerationXGraphAxisYMaximum(Double.NaN);
                setAccelerationYGraphAxisYMinimum(Double.NaN);
                setAccelerationYGraphAxisYMaximum(Double.NaN);
                setAccelerationZGraphAxisYMinimum(Double.NaN);
                setAccelerationZGraphAxisYMaximum(Double.NaN);
            }
            else
            {
                /* find minimum and max _acceleration_X values */
                if (minimumAccelerationX == maximumAccelerationX)
                {
                    setAccelerationXGraphAxisYMinimum(Double.NaN);
                    setAccelerationXGraphAxisYMaximum(Double.NaN);
                }
                else
                {
                    // Zero is treated here as no usable value and left to automatic scaling, and
                    // infinity is excluded because widening and rounding it would give no finite
                    // bound. A NaN input fails both tests and becomes NaN through the arithmetic,
                    // which the chart also treats as automatic.
                    if ((minimumAccelerationX == 0) || (Double.IsInfinity(minimumAccelerationX) == true))
                    {
                        setAccelerationXGraphAxisYMinimum(Double.NaN);
                    }
                    else
                    {
                        //calculate the moving average
                        minimumAccelerationX = minimumAccelerationX - ((1 - alpha) * (maximumAccelerationX - minimumAccelerationX));
                        // Example: with min -10 and max 10, the line above gives -10 - 0.25 * 20 =
                        // -15. The added term is an absolute value, so it is never negative and
                        // can only raise this bound, by |min| times whatever axisScaler returns.
                        // Math.Round then rounds to a whole number, with halves going to the even
                        // neighbour.
                        setAccelerationXGraphAxisYMinimum(Math.Round(minimumAccelerationX + Math.Abs(minimumAccelerationX * axisScaler(minimumAccelerationX, 1))));
                    }

                    // The zero/infinity test uses the caller's maximum, which is still untouched;
                    // only the minimum may have changed so far.
                    if ((maximumAccelerationX == 0) || (Double.IsInfinity(maximumAccelerationX) == true))
                    {
                        setAccelerationXGraphAxisYMaximum(Double.NaN);
                    }
                    else
                    {
                        //calculate the moving average
                        maximumAccelerationX = maximumAccelerationX + ((1 - alpha) * (maximumAccelerationX - minimumAccelerationX));
                        // The line above spans from the widened minimum. With min -10 and max 10
                        // the minimum became -15, so the maximum is 10 + 0.25 * 25 = 16.25 before
                        // the axisScaler term and rounding. If the minimum was zero and skipped,
                        // it stays 0, and max 10 gives 12.5.
                        setAccelerationXGraphAxisYMaximum(Math.Round(maximumAccelerationX + Math.Abs(maximumAccelerationX * axisScaler(maximumAccelerationX, 1))));
                    }
                }

                /* find minimum and max _acceleration_Y values*/
                if (minimumAccelerationY == maximumAccelerationY)
                {
                    // Same zero-span rule as X, so both Y bounds go automatic together.
                    setAccelerationYGraphAxisYMinimum(Double.NaN);
                    setAccelerationYGraphAxisYMaximum(Double.NaN);
                }
                else
                {
                    // Y uses only its own extremes, so X going automatic has no effect here.
                    if ((minimumAccelerationY == 0) || (Double.IsInfinity(minimumAccelerationY) == true))
                    {
                        setAccelerationYGraphAxisYMinimum(Double.NaN);
                    }
                    else
                    {
                        //calculate the moving average
                        minimumAccelerationY = minimumAccelerationY - ((1 - alpha) * (maximumAccelerationY - minimumAccelerationY));
                        // Example: min -2 and max 6 give -2 - 0.25 * 8 = -4 on the line above,
                        // then the non-negative axisScaler term is added and the sum rounded.
                        setAccelerationYGraphAxisYMinimum(Math.Round(minimumAccelerationY + Math.Abs(minimumAccelerationY * axisScaler(minimumAccelerationY, 1))));
                    }

                    // Like X, the widening below measures from the already-widened minimum.
                    if ((maximumAccelerationY == 0) || (Double.IsInfinity(maximumAccelerationY) == true))
                    {
                        setAccelerationYGraphAxisYMaximum(Double.NaN);
                    }
                    else
                    {
                        //calculate the moving average
                        maximumAccelerationY = maximumAccelerationY + ((1 - alpha) * (maximumAccelerationY - minimumAccelerationY));
                        // With the Y example above, 6 + 0.25 * (6 - (-4)) = 8.5 before the
                        // axisScaler term is added and the result rounded.
                        setAccelerationYGraphAxisYMaximum(Math.Round(maximumAccelerationY + Math.Abs(maximumAccelerationY * axisScaler(maximumAccelerationY, 1))));
                    }
                }

                /* find minimum and max _acceleration_Z values */
                if (minimumAccelerationZ == maximumAccelerationZ)
                {
                    // Same zero-span rule, so both Z bounds go automatic together.
                    setAccelerationZGraphAxisYMinimum(Double.NaN);
                    setAccelerationZGraphAxisYMaximum(Double.NaN);
                }
                else
                {
                    // Z keeps the same zero and infinity exclusions as X and Y.
                    if ((minimumAccelerationZ == 0) || (Double.IsInfinity(minimumAccelerationZ) == true))
                    {
                        setAccelerationZGraphAxisYMinimum(Double.NaN);
                    }
                    else
                    {
                        //calculate the moving average
                        minimumAccelerationZ = minimumAccelerationZ - ((1 - alpha) * (maximumAccelerationZ - minimumAccelerationZ));
                        // Unlike X and Y, Z adds no axisScaler term, only the quarter-span
                        // widening and rounding. Example: min 8 and max 12 give 8 - 0.25 * 4 = 7,
                        // which stays 7.
                        setAccelerationZGraphAxisYMinimum(Math.Round(minimumAccelerationZ));
                    }

                    // If this minimum was zero it stayed unwidened, so the span below uses the raw
                    // minimum.
                    if ((maximumAccelerationZ == 0) || (Double.IsInfinity(maximumAccelerationZ) == true))
                    {
                        setAccelerationZGraphAxisYMaximum(Double.NaN);
                    }
                    else
                    {
                        //calculate the moving average
                        maximumAccelerationZ = maximumAccelerationZ + ((1 - alpha) * (maximumAccelerationZ - minimumAccelerationZ));
                        // Continuing the Z example: 12 + 0.25 * (12 - 7) = 13.25, which rounds to
                        // 13.
                        setAccelerationZGraphAxisYMaximum(Math.Round(maximumAccelerationZ));
                    }
                }
            }
        }

        /// <summary>
        /// Returns the combo box selection as read on the UI thread, which is -1 when nothing is
        /// selected. Control.Invoke returns object, so the nested call's int result is boxed and
        /// must be cast back.
        /// </summary>
        private int getGraphDataComboBoxSelectedIndex()
        {
            if (graphDataComboBox.InvokeRequired == true)
            {
                // The nested call runs on the UI thread, so InvokeRequired is false there and no
                // further recursion occurs.
                return (int)graphDataComboBox.Invoke(new Func<int>(getGraphDataComboBoxSelectedIndex));
            }
            else
            {
                return graphDataComboBox.SelectedIndex;
            }
        }
        /// <summary>
        /// Changes only the first chart area's Y axis, and NaN restores automatic scaling. Invoke
        /// passes the value packed in an object array that must match the single Double parameter
        /// of the Action.
        /// </summary>
        private void setPressureChartAxisYMinimum(Double minimum)
        {
            if (pressureGraph.InvokeRequired == true)
            {
                pressureGraph.Invoke(new Action<Double>(setPressureChartAxisYMinimum), new object[] { minimum });
            }
            else
            {
                pressureGraph.ChartAreas[0].AxisY.Minimum = minimum;
            }
        }
        /// <summary>
        /// Same single-chart-area rule as the pressure setter, applied to the temperature graph's
        /// lower bound.
        /// </summary>
        private void setTemperatureChartAxisYMinimum(Double minimum)
        {
            if (temperatureGraph.InvokeRequired == true)
            {
                temperatureGraph.Invoke(new Action<Double>(setTemperatureChartAxisYMinimum), new object[] { minimum });
            }
            else
            {
                temperatureGraph.ChartAreas[0].AxisY.Minimum = minimum;
            }
        }
        /// <summary>
        /// Setting a maximum below the current minimum can make the chart throw, so callers should
        /// keep the pair ordered.
        /// </summary>
        private void setPressureChartAxisYMaximum(Double maximum)
        {
            if (pressureGraph.InvokeRequired == true)
            {
                pressureGraph.Invoke(new Action<Double>(setPressureChartAxisYMaximum), new object[] { maximum });
            }
            else
            {
                pressureGraph.ChartAreas[0].AxisY.Maximum = maximum;
            }
        }
        /// <summary>
        /// Upper bound for the temperature graph; NaN restores automatic scaling.
        /// </summary>
        private void setTemperatureChartAxisYMaximum(Double maximum)
        {
            if (temperatureGraph.InvokeRequired == true)
            {
                temperatureGraph.Invoke(new Action<Double>(setTemperatureChartAxisYMaximum), new object[] { maximum });
            }
            else
            {
                temperatureGraph.ChartAreas[0].AxisY.Maximum = maximum;
            }
        }
        /// <summary>
        /// Called by updateAxis_Acceleration, which may run off the UI thread, so Invoke blocks
        /// that caller until the bound is applied.
        /// </summary>
        private void setAccelerationXGraphAxisYMinimum(Double minimum)
        {
            if (accelerationXGraph.InvokeRequired == true)
            {
                accelerationXGraph.Invoke(new Action<Double>(setAccelerationXGraphAxisYMinimum), new object[] { minimum });
            }
            else
            {
                accelerationXGraph.ChartAreas[0].AxisY.Minimum = minimum;
            }
        }
        /// <summary>
        /// Lower bound of the Y acceleration graph's first chart area.
        /// </summary>
        private void setAccelerationYGraphAxisYMinimum(Double minimum)
        {
            if (accelerationYGraph.InvokeRequired == true)
            {
                accelerationYGraph.Invoke(new Action<Double>(setAccelerationYGraphAxisYMinimum), new object[] { minimum });
            }
            else
            {
                accelerationYGraph.ChartAreas[0].AxisY.Minimum = minimum;
            }
        }
        /// <summary>
        /// Receives the Z minimum, which is rounded without the axisScaler term.
        /// </summary>
        private void setAccelerationZGraphAxisYMinimum(Double minimum)
        {
            if (accelerationZGraph.InvokeRequired == true)
            {
                accelerationZGraph.Invoke(new Action<Double>(setAccelerationZGraphAxisYMinimum), new object[] { minimum });
            }
            else
            {
                accelerationZGraph.ChartAreas[0].AxisY.Minimum = minimum;
            }
        }
        /// <summary>
        /// Pairs with the X minimum setter; each bound is set in a separate Invoke, so the chart
        /// can briefly hold a new minimum with the old maximum.
        /// </summary>
        private void setAccelerationXGraphAxisYMaximum(Double maximum)
        {
            if (accelerationXGraph.InvokeRequired == true)
            {
                accelerationXGraph.Invoke(new Action<Double>(setAccelerationXGraphAxisYMaximum), new object[] { maximum });
            }
            else
            {
                accelerationXGraph.ChartAreas[0].AxisY.Maximum = maximum;
            }
        }
        /// <summary>
        /// Upper bound of the Y acceleration graph's first chart area.
        /// </summary>
        private void setAccelerationYGraphAxisYMaximum(Double maximum)
        {
            if (accelerationYGraph.InvokeRequired == true)
            {
                accelerationYGraph.Invoke(new Action<Double>(setAccelerationYGraphAxisYMaximum), new object[] { maximum });
            }
            else
            {
                accelerationYGraph.ChartAreas[0].AxisY.Maximum = maximum;
            }
        }
        /// <summary>
        /// Upper bound of the Z acceleration graph; NaN restores automatic scaling.
        /// </summary>
        private void setAccelerationZGraphAxisYMaximum(Double maximum)
        {
            if (accelerationZGraph.InvokeRequired == true)
            {
                accelerationZGraph.Invoke(new Action<Double>(setAccelerationZGraphAxisYMaximum), new object[] { maximum });
            }
            else
            {
                accelerationZGraph.ChartAreas[0].AxisY.Maximum = maximum;
            }
        }

        /// <summary>
        /// Read by updateAxis_Acceleration before any bound is set; a worker thread blocks here
        /// until the UI thread returns Checked.
        /// </summary>
        private bool getZoomCheckBoxChecked()
        {
            if (zoomCheckBox.InvokeRequired == true)
            {
                return (bool)zoomCheckBox.Invoke(new Func<bool>(getZoomCheckBoxChecked));
            }
            else
            {
                return zoomCheckBox.Checked;
            }
        }

        /// <summary>
        /// A disabled button raises no Click events, so this gates user connection attempts.
        /// </summary>
        private void setConnectBtnEnabledState(bool enabled)
        {
            if (connectBtn.InvokeRequired == true)
            {
                connectBtn.Invoke(new Action<bool>(setConnectBtnEnabledState), new object[] { enabled });
            }
            else
            {
                connectBtn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Keeps the port entry from being edited while the control is disabled.
        /// </summary>
        private void setComPortEditEnabledState(bool enabled)
        {
            if (comPortEdit.InvokeRequired == true)
            {
                comPortEdit.Invoke(new Action<bool>(setComPortEditEnabledState), new object[] { enabled });
            }
            else
            {
                comPortEdit.Enabled = enabled;
            }
        }

        /// <summary>
        /// A disabled label is drawn greyed, which shows the port field is unavailable.
        /// </summary>
        private void setComPortLabelEnabledState(bool enabled)
        {
            if (comPortLbl.InvokeRequired == true)
            {
                comPortLbl.Invoke(new Action<bool>(setComPortLabelEnabledState), new object[] { enabled });
            }
            else
            {
                comPortLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables the address entry field so its value cannot be changed.
        /// </summary>
        private void setModbusAddressEditEnabledState(bool enabled)
        {
            if (modbusAddressEdit.InvokeRequired == true)
            {
                modbusAddressEdit.Invoke(new Action<bool>(setModbusAddressEditEnabledState), new object[] { enabled });
            }
            else
            {
                modbusAddressEdit.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the label that belongs with the address entry field.
        /// </summary>
        private void setModbusAddressLblLabelEnabledState(bool enabled)
        {
            if (modbusAddressLbl.InvokeRequired == true)
            {
                modbusAddressLbl.Invoke(new Action<bool>(setModbusAddressLblLabelEnabledState), new object[] { enabled });
            }
            else
            {
                modbusAddressLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disabling a group box also disables every child control inside it, without changing
        /// their own Enabled values.
        /// </summary>
        private void setComPortDetectGroupBoxEnabledState(bool enabled)
        {
            if (comPortDetectGroupBox.InvokeRequired == true)
            {
                comPortDetectGroupBox.Invoke(new Action<bool>(setComPortDetectGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                comPortDetectGroupBox.Enabled = enabled;
            }
        }

        /// <summary>
        /// Gates the start action; a disabled button raises no Click events.
        /// </summary>
        private void setStartBtnEnabledState(bool enabled)
        {
            if (startBtn.InvokeRequired == true)
            {
                startBtn.Invoke(new Action<bool>(setStartBtnEnabledState), new object[] { enabled });
            }
            else
            {
                startBtn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Gates the stop action independently of the start button, so callers set each one.
        /// </summary>
        private void setStopBtnEnabledState(bool enabled)
        {
            if (stopBtn.InvokeRequired == true)
            {
                stopBtn.Invoke(new Action<bool>(setStopBtnEnabledState), new object[] { enabled });
            }
            else
            {
                stopBtn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables the sample button so it cannot be clicked.
        /// </summary>
        private void setSampleBtnEnabledState(bool enabled)
        {
            if (sampleBtn.InvokeRequired == true)
            {
                sampleBtn.Invoke(new Action<bool>(setSampleBtnEnabledState), new object[] { enabled });
            }
            else
            {
                sampleBtn.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables the sample rate edit field so its value cannot be changed.
        /// </summary>
        private void setSampleRateEditEnabledState(bool enabled)
        {
            if (sampleRateEdit.InvokeRequired == true)
            {
                sampleRateEdit.Invoke(new Action<bool>(setSampleRateEditEnabledState), new object[] { enabled });
            }
            else
            {
                sampleRateEdit.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the label next to the sample rate field.
        /// </summary>
        private void setSamplingRateLblEnabledState(bool enabled)
        {
            if (samplingRateLbl.InvokeRequired == true)
            {
                samplingRateLbl.Invoke(new Action<bool>(setSamplingRateLblEnabledState), new object[] { enabled });
            }
            else
            {
                samplingRateLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets globalSettingsToolStripMenuItem. ToolStripItems are not Controls and have no
        /// InvokeRequired, so the owning tool strip is used as the marshalling target.
        /// </summary>
        private void setGlobalSettingsToolStripButtonEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setGlobalSettingsToolStripButtonEnabledState), new object[] { enabled });
            }
            else
            {
                globalSettingsToolStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets recorderToolStripButton, marshalled through mainToolStrip.
        /// </summary>
        private void setMemoryModuleToolStripButtonEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setMemoryModuleToolStripButtonEnabledState), new object[] { enabled });
            }
            else
            {
                recorderToolStripButton.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets bootloaderToolStripMenuItem through mainToolStrip.
        /// </summary>
        private void setBootloaderToolStripMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setBootloaderToolStripMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                bootloaderToolStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets globalSettingsContextStripMenuItem, yet marshals through mainToolStrip rather than
        /// contextMenuStrip. This works whenever both were created on the UI thread.
        /// </summary>
        private void setGlobalSettingsToolStripMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setGlobalSettingsToolStripMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                globalSettingsContextStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets recorderStartMenuItem, marshalled through mainToolStrip.
        /// </summary>
        private void setMemoryModuleStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setMemoryModuleStartMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                recorderStartMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets bootloaderStartMenuItem through mainToolStrip.
        /// </summary>
        private void setBootloaderStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setBootloaderStartMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                bootloaderStartMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets globalSettingsStartMenuItem through mainToolStrip.
        /// </summary>
        private void setGlobalSettingsStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setGlobalSettingsStartMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                globalSettingsStartMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets deviceDriverInstallationStartMenuItem through mainToolStrip.
        /// </summary>
        private void setDeviceDriverInstallationStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setDeviceDriverInstallationStartMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                deviceDriverInstallationStartMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets deviceDriverInstallationToolStripMenuItem through mainToolStrip.
        /// </summary>
        private void setDeviceDriverInstallationToolStripMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setDeviceDriverInstallationToolStripMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                deviceDriverInstallationToolStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets deviceSettingsToolStripMenuItem through mainToolStrip.
        /// </summary>
        private void setSettingsToolStripButtonEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setSettingsToolStripButtonEnabledState), new object[] { enabled });
            }
            else
            {
                deviceSettingsToolStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Sets deviceSettingsStartMenuItem through mainToolStrip.
        /// </summary>
        private void setSettingsStartMenuItemEnabledState(bool enabled)
        {
            if (mainToolStrip.InvokeRequired == true)
            {
                mainToolStrip.Invoke(new Action<bool>(setSettingsStartMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                deviceSettingsStartMenuItem.Enabled = enabled;
            }
        }


        /// <summary>
        /// The only item setter that marshals through contextMenuStrip; it sets
        /// settingsContextStripMenuItem.
        /// </summary>
        private void setSettingsContextStripMenuItemEnabledState(bool enabled)
        {
            if (contextMenuStrip.InvokeRequired == true)
            {
                contextMenuStrip.Invoke(new Action<bool>(setSettingsContextStripMenuItemEnabledState), new object[] { enabled });
            }
            else
            {
                settingsContextStripMenuItem.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the label without changing its text.
        /// </summary>
        private void setSecondsLblEnabledState(bool enabled)
        {
            if (secondsLbl.InvokeRequired == true)
            {
                secondsLbl.Invoke(new Action<bool>(setSecondsLblEnabledState), new object[] { enabled });
            }
            else
            {
                secondsLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the device type label.
        /// </summary>
        private void setDeviceTypeLblEnabledState(bool enabled)
        {
            if (deviceTypeLbl.InvokeRequired == true)
            {
                deviceTypeLbl.Invoke(new Action<bool>(setDeviceTypeLblEnabledState), new object[] { enabled });
            }
            else
            {
                deviceTypeLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the serial number label.
        /// </summary>
        private void setSerialNumberLblEnabledState(bool enabled)
        {
            if (serialNumberLbl.InvokeRequired == true)
            {
                serialNumberLbl.Invoke(new Action<bool>(setSerialNumberLblEnabledState), new object[] { enabled });
            }
            else
            {
                serialNumberLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys this label; it is a different control from modbusAddressLbl, which has its own
        /// setter above.
        /// </summary>
        private void setModbusAddrLblEnabledState(bool enabled)
        {
            if (modbusAddrLbl.InvokeRequired == true)
            {
                modbusAddrLbl.Invoke(new Action<bool>(setModbusAddrLblEnabledState), new object[] { enabled });
            }
            else
            {
                modbusAddrLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the device ID label.
        /// </summary>
        private void setDeviceIDLblEnabledState(bool enabled)
        {
            if (deviceIDLbl.InvokeRequired == true)
            {
                deviceIDLbl.Invoke(new Action<bool>(setDeviceIDLblEnabledState), new object[] { enabled });
            }
            else
            {
                deviceIDLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the model label.
        /// </summary>
        private void setModelLblEnabledState(bool enabled)
        {
            if (modelLbl.InvokeRequired == true)
            {
                modelLbl.Invoke(new Action<bool>(setModelLblEnabledState), new object[] { enabled });
            }
            else
            {
                modelLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the firmware date label.
        /// </summary>
        private void setFirmwareDateLblEnabledState(bool enabled)
        {
            if (firmwareDateLbl.InvokeRequired == true)
            {
                firmwareDateLbl.Invoke(new Action<bool>(setFirmwareDateLblEnabledState), new object[] { enabled });
            }
            else
            {
                firmwareDateLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the label next to the graph data selector.
        /// </summary>
        private void setGraphDataLblEnabledState(bool enabled)
        {
            if (graphDataLbl.InvokeRequired == true)
            {
                graphDataLbl.Invoke(new Action<bool>(setGraphDataLblEnabledState), new object[] { enabled });
            }
            else
            {
                graphDataLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the label next to the graph history field.
        /// </summary>
        private void setGraphHistoryLblEnabledState(bool enabled)
        {
            if (graphHistoryLbl.InvokeRequired == true)
            {
                graphHistoryLbl.Invoke(new Action<bool>(setGraphHistoryLblEnabledState), new object[] { enabled });
            }
            else
            {
                graphHistoryLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// Greys the minute unit label.
        /// </summary>
        private void setMinuteLblEnabledState(bool enabled)
        {
            if (minuteLbl.InvokeRequired == true)
            {
                minuteLbl.Invoke(new Action<bool>(setMinuteLblEnabledState), new object[] { enabled });
            }
            else
            {
                minuteLbl.Enabled = enabled;
            }
        }

        /// <summary>
        /// A disabled combo box keeps its SelectedIndex, so getGraphDataComboBoxSelectedIndex still
        /// returns the last choice.
        /// </summary>
        private void setGraphDataComboBoxEnabledState(bool enabled)
        {
            if (graphDataComboBox.InvokeRequired == true)
            {
                graphDataComboBox.Invoke(new Action<bool>(setGraphDataComboBoxEnabledState), new object[] { enabled });
            }
            else
            {
                graphDataComboBox.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables the graph history edit field so its value cannot be changed.
        /// </summary>
        private void setGraphHistoryEditEnabledState(bool enabled)
        {
            if (graphHistoryEdit.InvokeRequired == true)
            {
                graphHistoryEdit.Invoke(new Action<bool>(setGraphHistoryEditEnabledState), new object[] { enabled });
            }
            else
            {
                graphHistoryEdit.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disabling the group box also disables all controls inside it.
        /// </summary>
        private void setGraphStateGroupBoxEnabledState(bool enabled)
        {
            if (graphStateGroupBox.InvokeRequired == true)
            {
                graphStateGroupBox.Invoke(new Action<bool>(setGraphStateGroupBoxEnabledState), new object[] { enabled });
            }
            else
            {
                graphStateGroupBox.Enabled = enabled;
            }
        }

        /// <summary>
        /// A disabled grid takes no selection, editing or scrolling input but still shows its rows.
        /// </summary>
        private void setPressureTemperatureLogGridEnabledState(bool enabled)
        {
            if (PressureTemperatureLogGrid.InvokeRequired == true)
            {
                PressureTemperatureLogGrid.Invoke(new Action<bool>(setPressureTemperatureLogGridEnabledState), new object[] { enabled });
            }
            else
            {
                PressureTemperatureLogGrid.Enabled = enabled;
            }
        }

        /// <summary>
        /// Same grid behaviour as the pressure and temperature log grid.
        /// </summary>
        private void setAccelerationLogGridEnabledState(bool enabled)
        {
            if (AccelerationLogGrid.InvokeRequired == true)
            {
                AccelerationLogGrid.Invoke(new Action<bool>(setAccelerationLogGridEnabledState), new object[] { enabled });
            }
            else
            {
                AccelerationLogGrid.Enabled = enabled;
            }
        }

        /// <summary>
        /// A disabled panel disables its child controls too.
        /// </summary>
        private void setDeviceTypePanelEnabledState(bool enabled)
        {
            if (deviceTypePanel.InvokeRequired == true)
            {
                deviceTypePanel.Invoke(new Action<bool>(setDeviceTypePanelEnabledState), new object[] { enabled });
            }
            else
            {
                deviceTypePanel.Enabled = enabled;
            }
        }
        /// <summary>
        /// Disables the serial number panel and everything inside it.
        /// </summary>
        private void setSerialNumberPanelEnabledState(bool enabled)
        {
            if (serialNumberPanel.InvokeRequired == true)
            {
                serialNumberPanel.Invoke(new Action<bool>(setSerialNumberPanelEnabledState), new object[] { enabled });
            }
            else
            {
                serialNumberPanel.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables modbusAddrPanel and its children.
        /// </summary>
        private void setModbusAddrPanelEnabledState(bool enabled)
        {
            if (modbusAddrPanel.InvokeRequired == true)
            {
                modbusAddrPanel.Invoke(new Action<bool>(setModbusAddrPanelEnabledState), new object[] { enabled });
            }
            else
            {
                modbusAddrPanel.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables deviceIDPanel and its children.
        /// </summary>
        private void setDeviceIDPanelEnabledState(bool enabled)
        {
            if (deviceIDPanel.InvokeRequired == true)
            {
                deviceIDPanel.Invoke(new Action<bool>(setDeviceIDPanelEnabledState), new object[] { enabled });
            }
            else
            {
                deviceIDPanel.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables modelPanel and its children.
        /// </summary>
        private void setModelPanelEnabledState(bool enabled)
        {
            if (modelPanel.InvokeRequired == true)
            {
                modelPanel.Invoke(new Action<bool>(setModelPanelEnabledState), new object[] { enabled });
            }
            else
            {
                modelPanel.Enabled = enabled;
            }
        }

        /// <summary>
        /// Disables firmwareDatePanel and its children.
        /// </summary>
        private void setFirmwareDatePanelEnabledState(bool enabled)
        {
            if (firmwareDatePanel.InvokeRequired == true)
            {
                firmwareDatePanel.Invoke(new Action<bool>(setFirmwareDatePanelEnabledState), new object[] { enabled });
            }
            else
            {
                firmwareDatePanel.Enabled = enabled;
            }
        }
    }
}
