/*
 * Keeps the main form's status strip, progress bar, toolbar, charts and COM-port controls in a
 * known state. The four colour helpers each re-run themselves on the UI thread through Invoke when
 * called from another thread, then set the status label's text colour, back colour and gradient
 * image. setProgressBarValue clamps its input, then hands it to a setter that is marshalled the
 * same way. initializeMainForm clears the labels, grids and live data, then rebuilds the charts
 * from connectedSAU.mainDeviceList, adding one series per device named by its DisplaySerialNumber.
 * initializeMainToolbar applies the expanded or compact button set and one of three display
 * styles, storing the chosen style in toolbarStyleIndex.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using System.Drawing;
using System.Timers;
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Management;
using Talrafen.Device_Classes;


namespace Talrafen
{
    public partial class mainForm : Form

    {
        /// <summary>
        /// Maps a status index to a colour scheme: 0 default, 1 red, 2 green, 3 yellow. Any other
        /// value, such as -1 or 7, falls through to the default scheme. This method does no thread
        /// marshalling itself; each helper it calls handles that on its own, so it can be called
        /// from any thread.
        /// </summary>
        public void setToolStripColor(int index)
        {
            switch (index)
            {
                case 0:
                    setToolStripColor_Default();
                    break;
                case 1:
                    setToolStripColor_Red();
                    break;
                case 2:
                    setToolStripColor_Green();
                    break;
                case 3:
                    setToolStripColor_Yellow();
                    break;
                default:
                    setToolStripColor_Default();
                    break;
                
            }
        }
        /// <summary>
        /// Restores the plain status look: black text on the system control colour, with no
        /// gradient image.
        /// </summary>
        private void setToolStripColor_Default()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.mainToolStrip.InvokeRequired)
            {
                // The delegate wraps this same method, so the invoked call re-enters it on the UI
                // thread. There InvokeRequired is false and the else branch runs.
                setToolStripLabelColor d = new setToolStripLabelColor(setToolStripColor_Default);
                // Control.Invoke is synchronous, so a worker thread waits here until the UI thread
                // has applied the colours. The empty argument array matches the parameterless
                // delegate.
                this.Invoke(d, new object[] { });
            }
            else
            {

                this.toolStripStatusLabel.ForeColor = Color.Black;
                this.toolStripStatusLabel.BackColor = System.Drawing.SystemColors.Control;
                // Clearing the image is required because the red, green and yellow schemes each
                // leave a gradient bitmap on the label. Without this step the default colours
                // would sit underneath the old image.
                this.toolStripStatusLabel.BackgroundImage = null;
                
            }
        }// end of setToolStripColor_Default()

        /// <summary>
        /// Error-style scheme: white text over the red gradient bitmap, with Maroon as the back
        /// colour. It uses the same self-marshalling pattern as the default helper.
        /// </summary>
        private void setToolStripColor_Red()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.mainToolStrip.InvokeRequired)
            {
                setToolStripLabelColor d = new setToolStripLabelColor(setToolStripColor_Red);
                this.Invoke(d, new object[] { });
            }
            else
            {

                System.Drawing.Bitmap bmp;
                // The bitmap comes from the resource class myResource and is assigned as the
                // label's BackgroundImage.
                bmp = myResource.redGradient02;
                this.toolStripStatusLabel.BackgroundImage = (System.Drawing.Image)(bmp);
                this.toolStripStatusLabel.ForeColor = Color.White;
                this.toolStripStatusLabel.BackColor = Color.Maroon;
            }
        }//end of setToolStripColor_Red()

        /// <summary>
        /// Success-style scheme: lime text over the green gradient bitmap, with Green as the back
        /// colour. It uses the same self-marshalling pattern as the other helpers.
        /// </summary>
        private void setToolStripColor_Green()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.mainToolStrip.InvokeRequired)
            {
                setToolStripLabelColor d = new setToolStripLabelColor(setToolStripColor_Green);
                this.Invoke(d, new object[] { });
            }
            else
            {

                System.Drawing.Bitmap bmp;
                bmp = myResource.greenGradient;
                this.toolStripStatusLabel.BackgroundImage = (System.Drawing.Image)(bmp);
                this.toolStripStatusLabel.ForeColor = Color.Lime;
                this.toolStripStatusLabel.BackColor = Color.Green;
            }
        }//end of setToolStripColor_Green()

        /// <summary>
        /// The yellow scheme uses the olive gradient bitmap with yellow text and an Olive back
        /// colour. It re-enters on the UI thread like the other helpers.
        /// </summary>
        private void setToolStripColor_Yellow()
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (this.mainToolStrip.InvokeRequired)
            {
                setToolStripLabelColor d = new setToolStripLabelColor(setToolStripColor_Yellow);
                this.Invoke(d, new object[] { });
            }
            else
            {

                System.Drawing.Bitmap bmp;
                bmp = myResource.oliveGradient;
                this.toolStripStatusLabel.BackgroundImage = (System.Drawing.Image)(bmp);
                this.toolStripStatusLabel.ForeColor = Color.Yellow;
                this.toolStripStatusLabel.BackColor = Color.Olive;
            }
        }//end of setToolStripColor_Yellow()

        /// <summary>
        /// Unlike the colour helpers, this setter has no InvokeRequired check. Callers on another
        /// thread must marshal to the UI thread themselves before changing the text.
        /// </summary>
        public void setToolStripStatusLabel(string value)
        {
            toolStripStatusLabel.Text = value;
        }//end os setToolStripStatusLabel()

        /// <summary>
        /// Clamps the value into the progress bar's range before setting it. With Minimum 0 and
        /// Maximum 100, an input of -5 becomes 0, 150 becomes 100, and 42 is kept as 42. The range
        /// is read on the calling thread; only the final assignment is marshalled.
        /// </summary>
        public void setProgressBarValue(int value)
        {
            try
            {
                if (value < toolStripProgressBar.Minimum)
                {
                    setToolStripProgressBarValue(toolStripProgressBar.Minimum);
                }
                else if (value > toolStripProgressBar.Maximum)
                {
                    setToolStripProgressBarValue(toolStripProgressBar.Maximum);
                }
                else
                {
                    setToolStripProgressBarValue(value);
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // Control.Invoke passes exceptions from the UI thread back to the caller, so a
                // range error thrown while setting the value lands here. In that case the bar is
                // pinned at Maximum.
                setToolStripProgressBarValue(toolStripProgressBar.Maximum);
            }
            
        }
        /// <summary>
        /// Sets the bar's value on the UI thread. When called from elsewhere, it re-invokes itself
        /// through the tool strip, passing the value in the object array.
        /// </summary>
        private void setToolStripProgressBarValue(int value)
        {
            if (this.mainToolStrip.InvokeRequired)
            {
                this.mainToolStrip.Invoke(new Action<int>(setToolStripProgressBarValue), new object[] { value });
            }
            else
            {
                toolStripProgressBar.Value = value;
            }
        }
        /// <summary>
        /// Returns the bar's current value. Like the minimum and maximum getters below, it reads
        /// the control without any thread marshalling.
        /// </summary>
        public int getProgressBarValue()
        {
            return toolStripProgressBar.Value;
        }// end of getProgressBarValue()
        public int getProgressBarMinimum()
        {
            return toolStripProgressBar.Minimum;
        }// end of getProgressBarMin()
        public int getProgressBarMaximum()
        {
            return toolStripProgressBar.Maximum;
        }// end of getProgressBarMax()
        

        /// <summary>
        /// Returns the form to an empty, disconnected state. It clears the six device detail
        /// labels, resets the status colour and text, empties both log grids and makes them
        /// editable, rebuilds the charts, and clears realTimeList. It then disables controls on
        /// this form and on the memory module form, and applies the quick panel settings. Because
        /// the label writes are not marshalled, it must run on the UI thread.
        /// </summary>
        private void initializeMainForm()
        {

            deviceTypeLbl2.Text = "";
            serialNumberLbl2.Text = "";
            modbusAddrLbl2.Text = "";
            deviceIDLbl2.Text = "";
            modelLbl2.Text = "";
            firmwareDateLbl2.Text = "";
            
            // The status colour is reset before the text is blanked, so no red, green or yellow
            // scheme from an earlier run is left on an empty label.
            setToolStripColor_Default();
            setToolStripStatusLabel("");
            // Setting RowCount to 0 drops every row from each log grid, so data from a previous
            // device does not stay on screen.
            PressureTemperatureLogGrid.RowCount = 0;
            AccelerationLogGrid.RowCount = 0;
            PressureTemperatureLogGrid.ReadOnly = false;
            AccelerationLogGrid.ReadOnly = false;
            // initializeChart reads the current device list. Series therefore exist only for
            // devices present in connectedSAU.mainDeviceList at this moment.
            initializeChart();
            // realTimeList is cleared after the chart series have been rebuilt, so the charts and
            // the live data both start empty.
            realTimeList.Clear();
            // menu control
            disableControls();
            // The memory module form may not have been created yet. Its controls are disabled only
            // when an instance exists.
            if (myMemoryModuleForm != null)
            {
                myMemoryModuleForm.disableControls();
            }
            quickPanelSettings();
            
        }//end oof initializeMainForm()
        /// <summary>
        /// Applies the toolbar layout. useExpandedToolBar chooses between separate top-level
        /// buttons (expanded) and a single start drop-down (compact). toolbarStyleSelectionIndex
        /// chooses the display style: 0 icon only, 1 text only, 2 icon and text. The accepted index
        /// is stored in toolbarStyleIndex, so later calls can reapply the same style.
        /// </summary>
        public void initializeMainToolbar(int toolbarStyleSelectionIndex)
        {
            // if the previously input value of "use expanded toolbar" was true
                 if (useExpandedToolBar == true)
            {
                // In expanded mode the start drop-down is hidden and the recorder, settings,
                // utilities and help buttons are shown. The global settings and bootloader menu
                // items are shown as well.
                startToolStripDropDownButton.Visible = false;
                recorderToolStripButton.Visible = true;
                settingsToolStripDropDownButton.Visible = true;
                globalSettingsToolStripMenuItem.Visible = true;
                bootloaderToolStripMenuItem.Visible = true;
                utilitiesToolStripDropDownButton.Visible = true;
                helpToolStripDropDownButton.Visible = true;
            }// end of if
            // if the previously input value of "use expanded toolbar" was false
            else
            {
                // Compact mode is the exact inverse of expanded mode: only the start drop-down is
                // visible, and every item the expanded branch shows is hidden.
                startToolStripDropDownButton.Visible = true;
                recorderToolStripButton.Visible = false;
                settingsToolStripDropDownButton.Visible = false;
                globalSettingsToolStripMenuItem.Visible = false;
                bootloaderToolStripMenuItem.Visible = false;
                utilitiesToolStripDropDownButton.Visible = false;
                helpToolStripDropDownButton.Visible = false;
            }// end of else

            // set toolbar style value by using input toolbar style selection index
            // if previous toolbar style selection index was zero (icon only)
            if (toolbarStyleSelectionIndex == 0)
            {
                // Only values 0, 1 and 2 are stored as given. Any other index is normalised to 0
                // in the final else branch.
                toolbarStyleIndex = toolbarStyleSelectionIndex;
                // In icon-only mode the top-level buttons show just their image. ImageScaling None
                // keeps each image at its own pixel size rather than fitting it to the item.
                recorderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                settingsToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                utilitiesToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                helpToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                // TextImageRelation only affects layout when both image and text are shown. It is
                // still set in every branch, so all styles leave the same relation behind.
                recorderToolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
                settingsToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                utilitiesToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                helpToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                recorderToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
                settingsToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                utilitiesToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                helpToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                // The drop-down menu items keep both image and text even in icon-only mode. The
                // entries inside the menus therefore stay labelled.
                deviceSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                globalSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                bootloaderToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                deviceDriverInstallationToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                softwareHelpToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                aboutToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            }// end of if
                // if previous toolbar style selection index was one (text only)
            else if (toolbarStyleSelectionIndex == 1)
            {
                toolbarStyleIndex = toolbarStyleSelectionIndex;
                // Text-only mode shows just the caption on the top-level buttons. Unlike icon-only
                // mode, the menu items also drop their images here.
                recorderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                settingsToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                utilitiesToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                helpToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
                recorderToolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
                settingsToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                utilitiesToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                helpToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                recorderToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
                settingsToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                utilitiesToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                helpToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                deviceSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                globalSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                bootloaderToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                deviceDriverInstallationToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                softwareHelpToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                aboutToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;

            }// end of else if
                // if previous toolbar style selection index was two (icon and text)
            else if (toolbarStyleSelectionIndex == 2)
            {
                toolbarStyleIndex = toolbarStyleSelectionIndex;
                // Icon-and-text mode shows the image above the caption on each top-level button.
                recorderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                settingsToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                utilitiesToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                helpToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                recorderToolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
                settingsToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                utilitiesToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                helpToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                // In this mode only, SizeToFit scales the button images to the item size, so each
                // image fits alongside its caption.
                recorderToolStripButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                settingsToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                utilitiesToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                helpToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                deviceSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                globalSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                bootloaderToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                deviceDriverInstallationToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                softwareHelpToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                aboutToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            }// end of else if
            else
            {
                // An out-of-range index, for example 5, is stored as 0 and receives exactly the
                // same layout as icon-only mode.
                toolbarStyleIndex = 0;
                recorderToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                settingsToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                utilitiesToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                helpToolStripDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                recorderToolStripButton.TextImageRelation = TextImageRelation.ImageAboveText;
                settingsToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                utilitiesToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                helpToolStripDropDownButton.TextImageRelation = TextImageRelation.ImageAboveText;
                recorderToolStripButton.ImageScaling = ToolStripItemImageScaling.None;
                settingsToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                utilitiesToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                helpToolStripDropDownButton.ImageScaling = ToolStripItemImageScaling.None;
                deviceSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                globalSettingsToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                bootloaderToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                deviceDriverInstallationToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                softwareHelpToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                aboutToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            }
            if (myMemoryModuleForm != null)
            {
                // When it exists, the memory module form also re-runs its own parameterless
                // toolbar setup after this form's toolbar has been laid out.
                myMemoryModuleForm.initializeMainToolbar();
            }
            
        }//end of initializeMainToolbar()

        /// <summary>
        /// Rebuilds all five charts from scratch. It removes every series and legend, re-adds one
        /// styled legend named "Legend" per chart, and assigns a shared custom palette and the axis
        /// titles. It then adds series for each device in the current device list, and finally sets
        /// the time-axis titles and label format.
        /// </summary>
        private void initializeChart()
        {
            pressureGraph.Series.Clear();
            pressureGraph.Legends.Clear();
            temperatureGraph.Series.Clear();
            temperatureGraph.Legends.Clear();
            accelerationXGraph.Series.Clear();
            accelerationXGraph.Legends.Clear();
            accelerationYGraph.Series.Clear();
            accelerationYGraph.Legends.Clear();
            accelerationZGraph.Series.Clear();
            accelerationZGraph.Legends.Clear();


            // The legend's name "Legend" must match the Legend property that the series helpers
            // assign to each series. This legend is created before the device loop runs so that
            // the name is already available when the series are added.
            pressureGraph.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend"));
            pressureGraph.Legends["Legend"].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold);
            pressureGraph.Legends["Legend"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            pressureGraph.Legends["Legend"].BackColor = Color.White;
            // BackColor is assigned twice in a row. The later value, LightCyan, is the one that
            // remains, and it serves as the starting colour of the top-to-bottom gradient.
            pressureGraph.Legends["Legend"].BackColor = Color.LightCyan;
            pressureGraph.Legends["Legend"].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            pressureGraph.Legends["Legend"].BorderWidth = 1;
            pressureGraph.Legends["Legend"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            pressureGraph.Legends["Legend"].BorderColor = Color.Black;
            pressureGraph.Legends["Legend"].ShadowOffset = 3;

            temperatureGraph.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend"));
            temperatureGraph.Legends["Legend"].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold);
            temperatureGraph.Legends["Legend"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            temperatureGraph.Legends["Legend"].BackColor = Color.White;
            temperatureGraph.Legends["Legend"].BackColor = Color.LightCyan;
            temperatureGraph.Legends["Legend"].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            temperatureGraph.Legends["Legend"].BorderWidth = 1;
            temperatureGraph.Legends["Legend"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            temperatureGraph.Legends["Legend"].BorderColor = Color.Black;
            temperatureGraph.Legends["Legend"].ShadowOffset = 3;

            accelerationXGraph.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend"));
            accelerationXGraph.Legends["Legend"].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold);
            accelerationXGraph.Legends["Legend"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            accelerationXGraph.Legends["Legend"].BackColor = Color.White;
            accelerationXGraph.Legends["Legend"].BackColor = Color.LightCyan;
            accelerationXGraph.Legends["Legend"].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            accelerationXGraph.Legends["Legend"].BorderWidth = 1;
            accelerationXGraph.Legends["Legend"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            accelerationXGraph.Legends["Legend"].BorderColor = Color.Black;
            // The X-acceleration legend is given a shadow offset of 0, while the other four
            // legends use 3.
            accelerationXGraph.Legends["Legend"].ShadowOffset = 0;

            accelerationYGraph.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend"));
            accelerationYGraph.Legends["Legend"].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold);
            accelerationYGraph.Legends["Legend"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            accelerationYGraph.Legends["Legend"].BackColor = Color.White;
            accelerationYGraph.Legends["Legend"].BackColor = Color.LightCyan;
            accelerationYGraph.Legends["Legend"].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            accelerationYGraph.Legends["Legend"].BorderWidth = 1;
            accelerationYGraph.Legends["Legend"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            accelerationYGraph.Legends["Legend"].BorderColor = Color.Black;
            accelerationYGraph.Legends["Legend"].ShadowOffset = 3;

            accelerationZGraph.Legends.Add(new System.Windows.Forms.DataVisualization.Charting.Legend("Legend"));
            accelerationZGraph.Legends["Legend"].Font = new System.Drawing.Font("Microsoft Sans Serif", 8.0F, System.Drawing.FontStyle.Bold);
            accelerationZGraph.Legends["Legend"].Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            accelerationZGraph.Legends["Legend"].BackColor = Color.White;
            accelerationZGraph.Legends["Legend"].BackColor = Color.LightCyan;
            accelerationZGraph.Legends["Legend"].BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            accelerationZGraph.Legends["Legend"].BorderWidth = 1;
            accelerationZGraph.Legends["Legend"].BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            accelerationZGraph.Legends["Legend"].BorderColor = Color.Black;
            accelerationZGraph.Legends["Legend"].ShadowOffset = 3;
            

            // Sixteen colours shared by all five charts, as the same array instance. With Palette
            // set to None, each chart draws series colours from PaletteCustomColors in the order
            // the series were added. A device's series therefore gets the same colour on every
            // chart where it has a series at the same position.
            System.Drawing.Color[] paletteColors = { Color.Blue, Color.Red, Color.Gold, Color.DarkGreen, Color.BlueViolet, Color.Orange, Color.LightSeaGreen, Color.DodgerBlue, Color.DeepPink, Color.Khaki, Color.LimeGreen, Color.Purple, Color.DarkOrange, Color.Brown, Color.Black, Color.Gray };

            pressureGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            pressureGraph.PaletteCustomColors = paletteColors;
            temperatureGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            temperatureGraph.PaletteCustomColors = paletteColors;
            accelerationXGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            accelerationXGraph.PaletteCustomColors = paletteColors;
            accelerationYGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            accelerationYGraph.PaletteCustomColors = paletteColors;
            accelerationZGraph.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.None;
            accelerationZGraph.PaletteCustomColors = paletteColors;

            // ChartAreas[0] assumes each chart already has at least one chart area, such as one
            // defined at design time. Indexing an empty collection would throw here.
            pressureGraph.ChartAreas[0].AxisY.TitleForeColor = System.Drawing.Color.Navy;
            pressureGraph.ChartAreas[0].AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            pressureGraph.ChartAreas[0].AxisY.LineWidth = 2;
            // Axis titles come from languageResource, so they follow the resource strings in use
            // rather than fixed text.
            pressureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Pressure;

            temperatureGraph.ChartAreas[0].AxisY.TitleForeColor = System.Drawing.Color.Navy;
            temperatureGraph.ChartAreas[0].AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            temperatureGraph.ChartAreas[0].AxisY.LineWidth = 2;
            temperatureGraph.ChartAreas[0].AxisY.Title = languageResource.str_Temperature;

            accelerationXGraph.ChartAreas[0].AxisY.TitleForeColor = System.Drawing.Color.Navy;
            accelerationXGraph.ChartAreas[0].AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            accelerationXGraph.ChartAreas[0].AxisY.LineWidth = 2;
            accelerationXGraph.ChartAreas[0].AxisY.Title = languageResource.str_Acceleration;

            accelerationYGraph.ChartAreas[0].AxisY.TitleForeColor = System.Drawing.Color.Navy;
            accelerationYGraph.ChartAreas[0].AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            accelerationYGraph.ChartAreas[0].AxisY.LineWidth = 2;
            accelerationYGraph.ChartAreas[0].AxisY.Title = languageResource.str_Acceleration;

            accelerationZGraph.ChartAreas[0].AxisY.TitleForeColor = System.Drawing.Color.Navy;
            accelerationZGraph.ChartAreas[0].AxisY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            accelerationZGraph.ChartAreas[0].AxisY.LineWidth = 2;
            accelerationZGraph.ChartAreas[0].AxisY.Title = languageResource.str_Acceleration;
            // A null device list leaves the charts with legends and axes but no series.
            if (connectedSAU.mainDeviceList != null)
            {
                for (int i = 0; i < connectedSAU.mainDeviceList.ListSize; i++)
                {
                    try
                    {
                        // MeasurementOutputEnumeration decides which charts get a series for the
                        // device. A value of 3 adds pressure and temperature series, 4 adds X, Y
                        // and Z acceleration series, and any other value adds nothing.
                        switch (connectedSAU.mainDeviceList.getDeviceNode(i).MeasurementOutputEnumeration)
                        {
                            case 3://for pressure temperature : draw pressure, temperature
                                // getDeviceNode(i) is called a second time to get the node passed
                                // to the helper, after being used once in the switch.
                                initializePressureTemperatureChart(connectedSAU.mainDeviceList.getDeviceNode(i));
                                break;
                            case 4://for tilt XYZ : draw acceleration XYZ
                                initializeAccelerationChart(connectedSAU.mainDeviceList.getDeviceNode(i));
                                break;
                            default:
                                break;
                        }
                    }
                    catch
                    {
                    }// end of catch
                }// end of for i -> count of devices

            }// end of if
            // The X axes are set up after the series are added. The "HH:mm:ss" format shows
            // 24-hour time with seconds, which matches the Time value type given to each series' X
            // values.
            pressureGraph.ChartAreas[0].AxisX.Title = languageResource.str_Time;
            pressureGraph.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";

            temperatureGraph.ChartAreas[0].AxisX.Title = languageResource.str_Time;
            temperatureGraph.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";

            accelerationXGraph.ChartAreas[0].AxisX.Title = languageResource.str_Time;
            accelerationXGraph.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";

            accelerationYGraph.ChartAreas[0].AxisX.Title = languageResource.str_Time;
            accelerationYGraph.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";

            accelerationZGraph.ChartAreas[0].AxisX.Title = languageResource.str_Time;
            accelerationZGraph.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            
        }// end of initializeChart()

        /// <summary>
        /// Adds one series per X, Y and Z acceleration chart, each named by the device's
        /// DisplaySerialNumber. The series are looked up by that name repeatedly, so the name must
        /// be unique within each chart; otherwise Add throws before anything is created for the
        /// device.
        /// </summary>
        private void initializeAccelerationChart(deviceNode node)
        {
            accelerationXGraph.Series.Add(node.DisplaySerialNumber);
            // FastLine draws plain connected lines without per-point styling.
            accelerationXGraph.Series[node.DisplaySerialNumber].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            accelerationXGraph.Series[node.DisplaySerialNumber].BorderWidth = 2;
            accelerationXGraph.Series[node.DisplaySerialNumber].ShadowOffset = 0;
            accelerationXGraph.Series[node.DisplaySerialNumber].Points.Dispose();
            // Binds the series to the legend that initializeChart creates. This helper therefore
            // relies on being called after that legend has been added.
            accelerationXGraph.Series[node.DisplaySerialNumber].Legend = "Legend";
            accelerationXGraph.Series[node.DisplaySerialNumber].IsVisibleInLegend = true;
            accelerationXGraph.Series[node.DisplaySerialNumber].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;
            // X values are treated as times, which lines up with the HH:mm:ss axis labels set at
            // the end of initializeChart. Y values are treated as doubles.
            accelerationXGraph.Series[node.DisplaySerialNumber].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            accelerationXGraph.Series[node.DisplaySerialNumber].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            accelerationYGraph.Series.Add(node.DisplaySerialNumber);
            accelerationYGraph.Series[node.DisplaySerialNumber].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            accelerationYGraph.Series[node.DisplaySerialNumber].BorderWidth = 2;
            accelerationYGraph.Series[node.DisplaySerialNumber].ShadowOffset = 0;
            accelerationYGraph.Series[node.DisplaySerialNumber].Points.Dispose();
            accelerationYGraph.Series[node.DisplaySerialNumber].Legend = "Legend";
            accelerationYGraph.Series[node.DisplaySerialNumber].IsVisibleInLegend = true;
            accelerationYGraph.Series[node.DisplaySerialNumber].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;
            accelerationYGraph.Series[node.DisplaySerialNumber].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            accelerationYGraph.Series[node.DisplaySerialNumber].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            accelerationZGraph.Series.Add(node.DisplaySerialNumber);
            accelerationZGraph.Series[node.DisplaySerialNumber].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            accelerationZGraph.Series[node.DisplaySerialNumber].BorderWidth = 2;
            accelerationZGraph.Series[node.DisplaySerialNumber].ShadowOffset = 0;
            accelerationZGraph.Series[node.DisplaySerialNumber].Points.Dispose();
            accelerationZGraph.Series[node.DisplaySerialNumber].Legend = "Legend";
            accelerationZGraph.Series[node.DisplaySerialNumber].IsVisibleInLegend = true;
            accelerationZGraph.Series[node.DisplaySerialNumber].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;
            accelerationZGraph.Series[node.DisplaySerialNumber].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            accelerationZGraph.Series[node.DisplaySerialNumber].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            // Marker size is set last, after the series for all three axes have been created and
            // styled.
            accelerationXGraph.Series[node.DisplaySerialNumber].MarkerSize = 1;
            accelerationYGraph.Series[node.DisplaySerialNumber].MarkerSize = 1;
            accelerationZGraph.Series[node.DisplaySerialNumber].MarkerSize = 1;
        }// end of initializeAccelerationChart(deviceNode node)

        /// <summary>
        /// Adds matching series, named by DisplaySerialNumber, to the pressure and temperature
        /// charts. It uses the same styling, legend binding and value types as the acceleration
        /// helper, and has the same need for a unique name in each chart.
        /// </summary>
        private void initializePressureTemperatureChart(deviceNode node)
        {
            pressureGraph.Series.Add(node.DisplaySerialNumber);
            pressureGraph.Series[node.DisplaySerialNumber].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            pressureGraph.Series[node.DisplaySerialNumber].BorderWidth = 2;
            pressureGraph.Series[node.DisplaySerialNumber].ShadowOffset = 0;
            pressureGraph.Series[node.DisplaySerialNumber].Points.Dispose();
            pressureGraph.Series[node.DisplaySerialNumber].Legend = "Legend";
            pressureGraph.Series[node.DisplaySerialNumber].IsVisibleInLegend = true;
            pressureGraph.Series[node.DisplaySerialNumber].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;
            // Time-typed X values pair with the HH:mm:ss label format, and the Y readings are
            // treated as doubles.
            pressureGraph.Series[node.DisplaySerialNumber].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            pressureGraph.Series[node.DisplaySerialNumber].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;


            temperatureGraph.Series.Add(node.DisplaySerialNumber);
            temperatureGraph.Series[node.DisplaySerialNumber].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            temperatureGraph.Series[node.DisplaySerialNumber].BorderWidth = 2;
            temperatureGraph.Series[node.DisplaySerialNumber].ShadowOffset = 0;
            temperatureGraph.Series[node.DisplaySerialNumber].Points.Dispose();
            temperatureGraph.Series[node.DisplaySerialNumber].Legend = "Legend";
            temperatureGraph.Series[node.DisplaySerialNumber].IsVisibleInLegend = true;
            temperatureGraph.Series[node.DisplaySerialNumber].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Primary;
            temperatureGraph.Series[node.DisplaySerialNumber].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            temperatureGraph.Series[node.DisplaySerialNumber].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            pressureGraph.Series[node.DisplaySerialNumber].MarkerSize = 1;
            temperatureGraph.Series[node.DisplaySerialNumber].MarkerSize = 1;
        }// end of initializePressureTemperatureChart(deviceNode node)

        /// <summary>
        /// Runs only when the D3X settings form exists. It clears the available channels first and
        /// then initializes the selected channels, in that fixed order.
        /// </summary>
        private void D3XInit()
        {
            if (mySettingsFormD3X != null)
            {
                mySettingsFormD3X.clearAvailableChannelsList();
                mySettingsFormD3X.initializeSelectedChannels();
            }
        }// end of D3XInit()

        /// <summary>
        /// Enables or disables the COM port and Modbus address inputs according to the detection
        /// mode. If neither radio button is checked, nothing changes.
        /// </summary>
        private void comPortDetectCheck()
        {
            if (autoComPortRadioButton.Checked == true)
            {
                setComPortLabelEnabledState(false);
                setComPortEditEnabledState(false);
                setModbusAddressLblLabelEnabledState(false);
                setModbusAddressEditEnabledState(false);
                // Automatic detection forces the Modbus address to 250. That value must lie within
                // modbusAddressEdit's Minimum and Maximum, or the NumericUpDown setter throws.
                modbusAddressEdit.Value = 250;
            }// end of if
            else if (manualComPortRadioButton.Checked == true)
            {
                // Manual mode re-enables the inputs but leaves the address at its current value,
                // which may be the 250 set by an earlier automatic selection.
                setComPortLabelEnabledState(true);
                setComPortEditEnabledState(true);
                setModbusAddressLblLabelEnabledState(true);
                setModbusAddressEditEnabledState(true);
                
            }// end of else if
        }// end of void comPortDetectCheck()

        /// <summary>
        /// Clamps a port number into the NumericUpDown's decimal range before assigning it, so an
        /// out-of-range request never throws. For a range of 1 to 50, an input of 0 becomes 1, 99
        /// becomes 50, and 12 stays 12.
        /// </summary>
        public void setComPortNumber(int comPortNumber)
        {
            // The cast to decimal is needed because NumericUpDown stores Minimum, Maximum and
            // Value as decimal.
            if ((decimal)comPortNumber > comPortEdit.Maximum)
            {
                comPortEdit.Value = comPortEdit.Maximum;
            }// end of if
            else if ((decimal)comPortNumber < comPortEdit.Minimum)
            {
                comPortEdit.Value = comPortEdit.Minimum;
            }// end of else if
            else
            {
                comPortEdit.Value = comPortNumber;
                
            }// end of else
        }// end of setComPortNumber()

        /// <summary>
        /// Writes one line of text to a debug file. If the file exists, the text is appended;
        /// otherwise a new file is created. Each using block disposes its writer, so the line is
        /// flushed and the file closed after every call.
        /// </summary>
        private void setDebugTextToFile(string filename, string text)
        {
            try
            {
                if (File.Exists(filename))
                {
                    // AppendText opens the existing file positioned at its end, so earlier lines
                    // are kept.
                    using (System.IO.StreamWriter file = File.AppendText(filename))
                    {
                        file.WriteLine(text);
                    }// end of using 
                }//end of if : if the file alreay exists
                else
                {
                    // Create a file to write to. 
                    using (System.IO.StreamWriter file = new StreamWriter(filename))
                    {
                        // WriteLine ends the entry with a newline, so each call adds one line to
                        // the file.
                        file.WriteLine(text);
                    }// end of using
                }//end of else : if the file doesn't exist
            }// end of try
            catch
            {

            }
        }// end of setDebugTextToFile(string filename, string text)
    }// end of class mainForm
}// end of namespece
