// Stand-in for System.Windows.Forms.DataVisualization.Charting. Mono's build of that assembly is
// unimplemented (adding a ChartArea, Title or Series throws NotImplementedException), so DrabeNo
// uses this small replacement. It holds only the members DrabeNo calls; this file has the chart
// elements, their collections and the enumerations.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, FastLine, Line }
    public enum MarkerStyle { None, Circle }
    public enum ChartDashStyle { Solid, Dash, DashDot, DashDotDot, Dot }
    public enum ChartImageFormat { Jpeg, Png, Bmp, Tiff, Gif, Emf }

    /// <summary>
    /// Adding, replacing or removing an element repaints the chart. Chart areas and series learn
    /// their chart here, so that their own changes repaint it too.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T> where T : class
    {
        private readonly Chart m_chart;

        internal ChartElementCollection(Chart chart)
        {
            m_chart = chart;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Attach(item, m_chart);
        }

        protected override void SetItem(int index, T item)
        {
            Attach(this[index], null);
            base.SetItem(index, item);
            Attach(item, m_chart);
        }

        protected override void RemoveItem(int index)
        {
            Attach(this[index], null);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                Attach(item, null);
            base.ClearItems();
            m_chart.Changed();
        }

        private void Attach(T item, Chart chart)
        {
            if (item is ChartArea area)
                area.Owner = chart;
            else if (item is Series series)
                series.Owner = chart;
            m_chart.Changed();
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart)
        {
        }

        protected override void InsertItem(int index, Series item)
        {
            // Unnamed series are named Series1, Series2 …, which the legend shows without LegendText.
            for (int n = 1; string.IsNullOrEmpty(item.Name); n++)
            {
                if (!this.Any(s => s.Name == "Series" + n))
                    item.Name = "Series" + n;
            }

            base.InsertItem(index, item);
        }
    }

    public class TitleCollection : ChartElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart)
        {
        }

        public Title Add(string text)
        {
            var title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class Title
    {
        public string Text { get; set; } = "";
    }

    public class Legend
    {
        public string Name { get; set; } = "";
        public bool Enabled { get; set; } = true;
    }

    public class ChartArea
    {
        private Color m_backColor = Color.Empty;

        public ChartArea()
        {
            AxisX = new Axis(this, false);
            AxisY = new Axis(this, true);
        }

        public string Name { get; set; } = "";
        public Axis AxisX { get; }
        public Axis AxisY { get; }

        // Fill of the plot rectangle; empty leaves the chart's background.
        public Color BackColor { get => m_backColor; set { m_backColor = value; Owner?.Changed(); } }

        internal Chart Owner { get; set; }
    }

    public class Grid
    {
        public bool Enabled { get; set; }

        // Spacing of the lines; 0 follows the axis labels.
        public double Interval { get; set; }
    }

    public class TickMark
    {
        // Only read back by DrabeNo; the ticks drawn follow the axis labels.
        public double Interval { get; set; }
    }

    public class LabelStyle
    {
        // A string.Format pattern such as "{0:###.###}", or a numeric format such as "F2".
        public string Format { get; set; } = "";
    }

    // Labels at custom positions are not drawn; DrabeNo only clears the list.
    public class CustomLabel
    {
    }

    public class AxisScaleView
    {
        private readonly Axis m_axis;

        internal AxisScaleView(Axis axis)
        {
            m_axis = axis;
        }

        public bool Zoomable { get; set; } = true;
        public double SmallScrollSize { get; set; } = double.NaN;
        public double ViewMinimum => m_axis.GetView().Min;
        public double ViewMaximum => m_axis.GetView().Max;
        internal double ZoomStart { get; private set; } = double.NaN;
        internal double ZoomEnd { get; private set; } = double.NaN;

        /// <summary>
        /// Shows only viewStart to viewEnd, shifted inside the axis range where it sticks out.
        /// </summary>
        public void Zoom(double viewStart, double viewEnd)
        {
            ZoomStart = Math.Min(viewStart, viewEnd);
            ZoomEnd = Math.Max(viewStart, viewEnd);
            m_axis.Changed();
        }

        public void ZoomReset()
        {
            ZoomStart = double.NaN;
            ZoomEnd = double.NaN;
            m_axis.Changed();
        }
    }

    public class Axis
    {
        private readonly ChartArea m_area;
        private double m_minimum = double.NaN;
        private double m_maximum = double.NaN;
        private double m_interval;
        private string m_title = "";
        // Set by Scale at each drawing: the full range, the range shown and the pixels of its ends.
        private bool m_scaled;
        private double m_fullMin, m_fullMax, m_viewMin, m_viewMax, m_pixelStart, m_pixelEnd;

        internal Axis(ChartArea area, bool vertical)
        {
            m_area = area;
            IsVertical = vertical;
            ScaleView = new AxisScaleView(this);
        }

        // Minimum and Maximum are NaN until set, and then come from the data. Interval is the
        // spacing of the labels from Minimum; while it is 0 a round spacing is chosen.
        public double Minimum { get => m_minimum; set { m_minimum = value; Changed(); } }
        public double Maximum { get => m_maximum; set { m_maximum = value; Changed(); } }
        public double Interval { get => m_interval; set { m_interval = value; Changed(); } }
        public string Title { get => m_title; set { m_title = value ?? ""; Changed(); } }
        public Grid MajorGrid { get; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public AxisScaleView ScaleView { get; }
        public Collection<CustomLabel> CustomLabels { get; } = new Collection<CustomLabel>();
        internal bool IsVertical { get; }
        internal double LabelInterval { get; private set; }

        /// <summary>
        /// The axis value at a pixel of the chart control along this axis, as last drawn.
        /// </summary>
        public double PixelPositionToValue(double position)
        {
            EnsureScaled();
            return m_viewMin + (position - m_pixelStart) / (m_pixelEnd - m_pixelStart) * (m_viewMax - m_viewMin);
        }

        internal double ValueToPixel(double value)
        {
            return m_pixelStart + (value - m_viewMin) / (m_viewMax - m_viewMin) * (m_pixelEnd - m_pixelStart);
        }

        internal bool IsInView(double value)
        {
            double tolerance = (m_viewMax - m_viewMin) * 1e-9;
            return value >= m_viewMin - tolerance && value <= m_viewMax + tolerance;
        }

        internal void Changed() => m_area.Owner?.Changed();

        internal void ResetAutoValues()
        {
            m_minimum = double.NaN;
            m_maximum = double.NaN;
            ScaleView.ZoomReset();
        }

        /// <summary>
        /// Fixes the range from Minimum and Maximum, or from the data where they are NaN (widened
        /// to round values; dataMin is NaN without data), then the range shown and the spacing of
        /// about one label per spacing pixels from pixelStart to pixelEnd.
        /// </summary>
        internal void Scale(double dataMin, double dataMax, double pixelStart, double pixelEnd, double spacing)
        {
            int count = Math.Max(2, (int)(Math.Abs(pixelEnd - pixelStart) / spacing));
            bool autoMin = double.IsNaN(m_minimum) || double.IsInfinity(m_minimum);
            bool autoMax = double.IsNaN(m_maximum) || double.IsInfinity(m_maximum);
            double min = autoMin ? (double.IsNaN(dataMin) ? 0 : dataMin) : m_minimum;
            double max = autoMax ? (double.IsNaN(dataMin) ? 1 : dataMax) : m_maximum;
            if (!(max > min))
            {
                // A flat series, or limits the wrong way round: open a range of 1 or 2 units.
                if (autoMin)
                    min = max - 1;
                if (autoMax || !autoMin)
                    max = min + (autoMin ? 2 : 1);
            }

            double step = RoundStep(max - min, count);
            m_fullMin = autoMin ? Math.Floor(min / step) * step : min;
            m_fullMax = autoMax ? Math.Ceiling(max / step) * step : max;
            m_pixelStart = pixelStart;
            m_pixelEnd = pixelEnd;
            m_scaled = true;
            (m_viewMin, m_viewMax) = GetView();
            double span = m_viewMax - m_viewMin;
            LabelInterval = m_interval > 0 && span / m_interval <= 1000 ? m_interval : RoundStep(span, count);
        }

        /// <summary>
        /// The values in view at the given spacing: its multiples while Interval is automatic, else
        /// Minimum plus its multiples.
        /// </summary>
        internal List<double> Steps(double interval)
        {
            var steps = new List<double>();
            double origin = m_interval > 0 ? m_fullMin : 0;
            double first = origin + Math.Ceiling((m_viewMin - origin) / interval - 1e-9) * interval;
            for (int k = 0; k <= 1000 && first + k * interval <= m_viewMax + interval * 1e-9; k++)
            {
                // Sums such as 0.1 + 0.2 - 0.3 leave a tiny remainder that should read as zero.
                double value = first + k * interval;
                steps.Add(Math.Abs(value) < interval * 1e-9 ? 0 : value);
            }

            return steps;
        }

        internal (double Min, double Max) GetView()
        {
            EnsureScaled();
            double start = ScaleView.ZoomStart;
            double end = ScaleView.ZoomEnd;
            if (!m_scaled || !(end > start) || end - start >= m_fullMax - m_fullMin)
                return (m_fullMin, m_fullMax);
            double shift = start < m_fullMin ? m_fullMin - start : end > m_fullMax ? m_fullMax - end : 0;
            return (start + shift, end + shift);
        }

        private void EnsureScaled()
        {
            // After a change and before the next painting, the chart lays itself out on a scratch bitmap.
            if (m_area.Owner != null && !m_area.Owner.IsLaidOut)
                m_area.Owner.RenderToBitmap().Dispose();
        }

        // 1, 2 or 5 times a power of ten, cutting span into at most about count parts.
        private static double RoundStep(double span, int count)
        {
            if (!(span > 0) || double.IsInfinity(span))
                return 1;
            double raw = span / count;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double mantissa = raw / power;
            return power * (mantissa <= 1 ? 1 : mantissa <= 2 ? 2 : mantissa <= 5 ? 5 : 10);
        }
    }

    public class Series
    {
        private Color m_color = Color.Empty;
        private bool m_isVisibleInLegend = true;
        private string m_legendText = "";

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        // All series are drawn in the chart's first area and listed in its first enabled legend,
        // whatever ChartArea and Legend name.
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public int MarkerSize { get; set; } = 5;
        // Markers are drawn on lines too when set; Point series draw circles while it is None.
        public MarkerStyle MarkerStyle { get; set; }
        public DataPointCollection Points { get; }

        // Empty gives the series a colour by its place in the chart.
        public Color Color { get => m_color; set { m_color = value; Changed(); } }
        public bool IsVisibleInLegend { get => m_isVisibleInLegend; set { m_isVisibleInLegend = value; Changed(); } }
        // Empty shows the Name in the legend.
        public string LegendText { get => m_legendText; set { m_legendText = value ?? ""; Changed(); } }

        internal Chart Owner { get; set; }

        internal void Changed() => Owner?.Changed();
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series m_series;
        private int m_added;

        internal DataPointCollection(Series series)
        {
            m_series = series;
        }

        /// <summary>
        /// Adds a point from its Y values alone; it stands at x = 1, 2, 3 … in the order added.
        /// </summary>
        public DataPoint Add(params double[] yValue)
        {
            var point = new DataPoint(m_added + 1, yValue);
            Add(point);
            return point;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            m_added++;
            m_series.Changed();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            base.SetItem(index, item);
            m_series.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            m_series.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            m_added = 0;
            m_series.Changed();
        }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue) : this(xValue, new[] { yValue })
        {
        }

        internal DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public abstract class Annotation
    {
        // With AxisX (AxisY) set, AnchorX (AnchorY) is in its data units, else in percent of the
        // chart. AnchorAlignment names the point of the annotation put on the anchor: BottomLeft
        // puts its bottom-left corner there.
        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public double AnchorX { get; set; } = double.NaN;
        public double AnchorY { get; set; } = double.NaN;
        public ContentAlignment AnchorAlignment { get; set; } = ContentAlignment.BottomCenter;
        public Color ForeColor { get; set; } = Color.Black;
        public bool IsSizeAlwaysRelative { get; set; } = true;

        internal abstract void Draw(Graphics g, PointF anchor, Font font);
    }

    public class TextAnnotation : Annotation
    {
        private const ContentAlignment Centre = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
        private const ContentAlignment Right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
        private const ContentAlignment Middle = ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight;
        private const ContentAlignment Bottom = ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight;

        public string Text { get; set; } = "";

        internal override void Draw(Graphics g, PointF anchor, Font font)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            SizeF size = g.MeasureString(Text, font);
            float x = anchor.X - ((AnchorAlignment & Centre) != 0 ? size.Width / 2 : (AnchorAlignment & Right) != 0 ? size.Width : 0);
            float y = anchor.Y - ((AnchorAlignment & Middle) != 0 ? size.Height / 2 : (AnchorAlignment & Bottom) != 0 ? size.Height : 0);
            using (var brush = new SolidBrush(ForeColor))
                g.DrawString(Text, font, brush, x, y);
        }
    }
}
