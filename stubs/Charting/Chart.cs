// Stand-in for the framework's chart control (System.Windows.Forms.DataVisualization.Charting),
// whose Mono copy throws NotImplementedException once a ChartArea or Series is added. It declares
// only the types and members Talrafen uses, keeps every value set on them, and paints each series
// of the first chart area as a plain line within the Y axis range (Minimum/Maximum, or the data
// range where a bound is NaN) over the data's X range.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum GradientStyle { None, TopBottom, HorizontalCenter }
    public enum BorderSkinStyle { None, Emboss }
    public enum LightStyle { None, Realistic }
    public enum ChartDashStyle { NotSet, Dash, Solid }
    public enum ChartImageAlignmentStyle { Center }
    public enum ChartImageWrapMode { Unscaled }
    public enum Docking { Top }
    public enum ChartColorPalette { None }
    public enum SeriesChartType { FastLine }
    public enum AxisType { Primary }
    public enum ChartValueType { Double, Time }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            this.DoubleBuffered = true;
            this.ChartAreas = new ChartAreaCollection();
            this.Titles = new TitleCollection();
            this.Series = new SeriesCollection(this);
            this.Legends = new LegendCollection();
            this.BorderSkin = new BorderSkin();
        }

        public ChartAreaCollection ChartAreas { get; }
        public TitleCollection Titles { get; }
        public SeriesCollection Series { get; }
        public LegendCollection Legends { get; }
        public BorderSkin BorderSkin { get; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public ChartColorPalette Palette { get; set; }
        public Color[] PaletteCustomColors { get; set; }

        public void BeginInit() { }
        public void EndInit() { this.Invalidate(); }

        internal void changed()
        {
            if (this.Series.suspendCount == 0) this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            float top = 4;
            foreach (Title title in this.Titles)
            {
                Font font = title.Font ?? this.Font;
                SizeF size = g.MeasureString(title.Text ?? "", font);
                g.DrawString(title.Text ?? "", font, Brushes.Black, (this.Width - size.Width) / 2, top);
                top += size.Height;
            }

            RectangleF plot = new RectangleF(50, top + 8, this.Width - 60, this.Height - top - 24);
            if (plot.Width < 10 || plot.Height < 10 || this.ChartAreas.Count == 0) return;
            ChartArea area = this.ChartAreas[0];
            using (SolidBrush back = new SolidBrush(area.BackColor.IsEmpty ? Color.White : area.BackColor))
            {
                g.FillRectangle(back, plot);
            }
            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);

            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (Series series in this.Series)
            {
                foreach (DataPoint point in series.Points)
                {
                    if (!finite(point.XValue) || !finite(point.YValues[0])) continue;
                    xMin = Math.Min(xMin, point.XValue);
                    xMax = Math.Max(xMax, point.XValue);
                    yMin = Math.Min(yMin, point.YValues[0]);
                    yMax = Math.Max(yMax, point.YValues[0]);
                }
            }
            if (xMin > xMax) { xMin = 0; xMax = 1; yMin = 0; yMax = 1; }
            if (finite(area.AxisY.Minimum) && finite(area.AxisY.Maximum) && area.AxisY.Minimum < area.AxisY.Maximum)
            {
                yMin = area.AxisY.Minimum;
                yMax = area.AxisY.Maximum;
            }
            else if (finite(area.AxisY.Minimum) && area.AxisY.Minimum < yMax) yMin = area.AxisY.Minimum;
            else if (finite(area.AxisY.Maximum) && area.AxisY.Maximum > yMin) yMax = area.AxisY.Maximum;
            if (xMax == xMin) { xMin -= 1; xMax += 1; }
            if (yMax == yMin) { yMin -= 1; yMax += 1; }

            g.DrawString(label(area.AxisY.LabelStyle.Format, yMax), this.Font, Brushes.Black, 2, plot.Top);
            g.DrawString(label(area.AxisY.LabelStyle.Format, yMin), this.Font, Brushes.Black, 2, plot.Bottom - this.Font.Height);

            g.SetClip(plot);
            int colour = 0;
            foreach (Series series in this.Series)
            {
                List<PointF> line = new List<PointF>();
                foreach (DataPoint point in series.Points)
                {
                    if (!finite(point.XValue) || !finite(point.YValues[0])) continue;
                    float x = (float)(plot.Left + (point.XValue - xMin) / (xMax - xMin) * plot.Width);
                    float y = (float)(plot.Bottom - (point.YValues[0] - yMin) / (yMax - yMin) * plot.Height);
                    line.Add(new PointF(Math.Max(-10000f, Math.Min(10000f, x)), Math.Max(-10000f, Math.Min(10000f, y))));
                }
                Color color = (this.PaletteCustomColors != null && this.PaletteCustomColors.Length > 0) ? this.PaletteCustomColors[colour % this.PaletteCustomColors.Length] : Color.Blue;
                colour++;
                if (line.Count < 2) continue;
                using (Pen pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                {
                    g.DrawLines(pen, line.ToArray());
                }
            }
            g.ResetClip();
        }

        private static bool finite(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        private static string label(string format, double value)
        {
            if (string.IsNullOrEmpty(format)) return value.ToString(CultureInfo.CurrentCulture);
            if (format.Contains("{")) return string.Format(format, value);
            return value.ToString(format);
        }
    }

    public class BorderSkin
    {
        public Color PageColor { get; set; }
        public BorderSkinStyle SkinStyle { get; set; }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            this.Area3DStyle = new ChartArea3DStyle();
            this.AxisX = new Axis();
            this.AxisX2 = new Axis();
            this.AxisY = new Axis();
            this.AxisY2 = new Axis();
        }

        public string Name { get; set; }
        public ChartArea3DStyle Area3DStyle { get; }
        public Axis AxisX { get; }
        public Axis AxisX2 { get; }
        public Axis AxisY { get; }
        public Axis AxisY2 { get; }
        public Color BackColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public ChartImageAlignmentStyle BackImageAlignment { get; set; }
        public Color BackImageTransparentColor { get; set; }
        public ChartImageWrapMode BackImageWrapMode { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class ChartArea3DStyle
    {
        public int Inclination { get; set; }
        public bool IsRightAngleAxes { get; set; }
        public LightStyle LightStyle { get; set; }
        public int WallWidth { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            this.MajorGrid = new Grid();
            this.LabelStyle = new LabelStyle();
        }

        // NaN means the bound follows the data.
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public string Title { get; set; }
        public Font TitleFont { get; set; }
        public Color TitleForeColor { get; set; }
        public Grid MajorGrid { get; }
        public LabelStyle LabelStyle { get; }
        public Color InterlacedColor { get; set; }
        public bool IsMarginVisible { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public bool IsStartedFromZero { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public int LineWidth { get; set; }
        public double LogarithmBase { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Font Font { get; set; }
    }

    public class Legend
    {
        public Legend(string name)
        {
            this.Name = name;
        }

        public string Name { get; set; }
        public Font Font { get; set; }
        public Docking Docking { get; set; }
        public Color BackColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Color BorderColor { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class Series
    {
        internal Series(string name, Chart chart)
        {
            this.Name = name;
            this.Points = new DataPointCollection(chart);
        }

        public string Name { get; }
        public DataPointCollection Points { get; }
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        public int ShadowOffset { get; set; }
        public string Legend { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public AxisType YAxisType { get; set; }
        public ChartValueType XValueType { get; set; }
        public ChartValueType YValueType { get; set; }
        public int MarkerSize { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : List<DataPoint>, IDisposable
    {
        private readonly Chart chart;

        internal DataPointCollection(Chart chart)
        {
            this.chart = chart;
        }

        // A DateTime x is stored as its OLE Automation date, any other value as a double.
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.XValue = (xValue is DateTime) ? ((DateTime)xValue).ToOADate() : Convert.ToDouble(xValue);
            point.YValues = new double[yValue.Length];
            for (int i = 0; i < yValue.Length; i++)
            {
                point.YValues[i] = Convert.ToDouble(yValue[i]);
            }
            this.Add(point);
            this.chart.changed();
            return this.Count - 1;
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            this.chart.changed();
        }

        public new void Clear()
        {
            base.Clear();
            this.chart.changed();
        }

        // The collection stays usable after Dispose; it only drops its points.
        public void Dispose()
        {
            this.Clear();
        }
    }

    public class ChartAreaCollection : List<ChartArea>
    {
    }

    public class TitleCollection : List<Title>
    {
    }

    public class LegendCollection : List<Legend>
    {
        public Legend this[string name]
        {
            get
            {
                Legend legend = this.Find(item => item.Name == name);
                if (legend == null) throw new ArgumentException("No legend named '" + name + "'.");
                return legend;
            }
        }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly Chart chart;
        internal int suspendCount;

        internal SeriesCollection(Chart chart)
        {
            this.chart = chart;
        }

        public Series this[string name]
        {
            get
            {
                Series series = this.Find(item => item.Name == name);
                if (series == null) throw new ArgumentException("No series named '" + name + "'.");
                return series;
            }
        }

        // A name already in the collection throws, as the callers expect.
        public Series Add(string name)
        {
            if (this.Exists(item => item.Name == name)) throw new ArgumentException("A series named '" + name + "' already exists.");
            Series series = new Series(name, this.chart);
            this.Add(series);
            this.chart.changed();
            return series;
        }

        public new void Clear()
        {
            base.Clear();
            this.chart.changed();
        }

        public void SuspendUpdates()
        {
            this.suspendCount++;
        }

        public void ResumeUpdates()
        {
            if (this.suspendCount > 0) this.suspendCount--;
            this.chart.changed();
        }
    }
}
