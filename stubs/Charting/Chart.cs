// Stand-in for System.Windows.Forms.DataVisualization.Charting. Mono's build of that assembly is
// unimplemented (adding a ChartArea, Title or Series throws NotImplementedException), so DrabeNo
// uses this small replacement. It holds only the members DrabeNo calls; this file has the chart
// control, its painting, saving and printing.
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Draws the first chart area with every series as lines or markers, the titles above it, a
    /// legend on the right and the annotations.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        private const float TickLength = 4;

        // Colours of series whose Color is not set, by their place in the chart.
        private static readonly Color[] s_palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkOrchid, Color.DarkGoldenrod,
            Color.DeepSkyBlue, Color.Crimson, Color.SaddleBrown, Color.Teal, Color.DimGray
        };

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartElementCollection<ChartArea>(this);
            Series = new SeriesCollection(this);
            Titles = new TitleCollection(this);
            Legends = new ChartElementCollection<Legend>(this);
            Annotations = new ChartElementCollection<Annotation>(this);
            Printing = new PrintingManager(this);
        }

        public ChartElementCollection<ChartArea> ChartAreas { get; }
        public SeriesCollection Series { get; }
        public TitleCollection Titles { get; }
        public ChartElementCollection<Legend> Legends { get; }
        public ChartElementCollection<Annotation> Annotations { get; }
        public PrintingManager Printing { get; }
        public Color BackImageTransparentColor { get; set; }

        // False from a change until the next drawing has placed the axes anew.
        internal bool IsLaidOut { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Returns the axes to their automatic range from the data and shows all of it.
        /// </summary>
        public void ResetAutoValues()
        {
            foreach (ChartArea area in ChartAreas)
            {
                area.AxisX.ResetAutoValues();
                area.AxisY.ResetAutoValues();
            }
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            ImageFormat imageFormat;
            // EmfPlus and EmfDual fall to the default here and are saved as JPEG, whereas the
            // library writes EMF+ and dual EMF files for them.
            switch (format)
            {
                case ChartImageFormat.Png: imageFormat = ImageFormat.Png; break;
                case ChartImageFormat.Bmp: imageFormat = ImageFormat.Bmp; break;
                case ChartImageFormat.Tiff: imageFormat = ImageFormat.Tiff; break;
                case ChartImageFormat.Gif: imageFormat = ImageFormat.Gif; break;
                case ChartImageFormat.Emf: imageFormat = ImageFormat.Emf; break;
                default: imageFormat = ImageFormat.Jpeg; break;
            }

            using (Bitmap bitmap = RenderToBitmap())
                bitmap.Save(imageFileName, imageFormat);
        }

        internal void Changed()
        {
            IsLaidOut = false;
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            IsLaidOut = false;
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, ClientRectangle);
            base.OnPaint(e);
        }

        internal Bitmap RenderToBitmap()
        {
            var bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (Graphics g = Graphics.FromImage(bitmap))
                Render(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        internal void Render(Graphics g, Rectangle bounds)
        {
            IsLaidOut = true;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (var back = new SolidBrush(BackColor))
                g.FillRectangle(back, bounds);

            using (var text = new SolidBrush(ForeColor))
            using (var titleFont = new Font(Font.FontFamily, Font.Size * 1.25f, FontStyle.Bold))
            {
                float top = bounds.Top + 4;
                foreach (Title title in Titles)
                {
                    if (string.IsNullOrEmpty(title.Text))
                        continue;
                    SizeF size = g.MeasureString(title.Text, titleFont);
                    g.DrawString(title.Text, titleFont, text, bounds.Left + (bounds.Width - size.Width) / 2, top);
                    top += size.Height + 2;
                }

                var area = RectangleF.FromLTRB(bounds.Left + 4, top + 4, bounds.Right - 6, bounds.Bottom - 4);
                // Only the first enabled legend is drawn and it lists every series, unlike the
                // library, which gives each legend the series that name it.
                Legend legend = Legends.FirstOrDefault(l => l.Enabled);
                List<Series> entries = legend == null ? new List<Series>() : Series.Where(s => s.IsVisibleInLegend).ToList();
                if (entries.Count > 0)
                {
                    float lineHeight = Font.GetHeight(g) + 4;
                    float width = 40 + entries.Max(s => g.MeasureString(LegendLabel(s), Font).Width);
                    var box = new RectangleF(area.Right - width, area.Top, width, entries.Count * lineHeight + 6);
                    DrawLegend(g, entries, box, lineHeight, text);
                    area.Width -= width + 6;
                }

                if (ChartAreas.Count > 0)
                {
                    // Only the first chart area is drawn; the library lays out and draws every
                    // chart area in the collection.
                    DrawArea(g, ChartAreas[0], area, text);
                    DrawAnnotations(g, bounds);
                }
            }
        }

        private void DrawArea(Graphics g, ChartArea chartArea, RectangleF area, Brush text)
        {
            Axis axisX = chartArea.AxisX;
            Axis axisY = chartArea.AxisY;
            float lineHeight = Font.GetHeight(g);
            float titleX = axisX.Title.Length > 0 ? lineHeight + 2 : 0;
            float titleY = axisY.Title.Length > 0 ? lineHeight + 2 : 0;

            // The data range first; points with a non-finite value are left out.
            var data = Series.SelectMany(s => s.Points).Select(p => (X: p.XValue, Y: Y(p)))
                .Where(p => IsFinite(p.X) && IsFinite(p.Y)).ToList();
            double xMin = data.Count == 0 ? double.NaN : data.Min(p => p.X);
            double xMax = data.Count == 0 ? double.NaN : data.Max(p => p.X);
            double yMin = data.Count == 0 ? double.NaN : data.Min(p => p.Y);
            double yMax = data.Count == 0 ? double.NaN : data.Max(p => p.Y);

            // The vertical axis is scaled first, since the width of its labels sets the left edge.
            float top = area.Top + lineHeight / 2;
            float bottom = area.Bottom - titleX - lineHeight - TickLength - 2;
            axisY.Scale(yMin, yMax, bottom, top, 2.5 * lineHeight);
            List<double> yLabels = axisY.Steps(axisY.LabelInterval);
            float labelWidth = yLabels.Count == 0 ? 0 : yLabels.Max(v => g.MeasureString(Label(axisY, v), Font).Width);
            float left = area.Left + titleY + labelWidth + TickLength + 2;
            float right = Math.Max(left + 10, area.Right - 12);
            axisX.Scale(xMin, xMax, left, right, 50);
            List<double> xLabels = axisX.Steps(axisX.LabelInterval);
            var plot = RectangleF.FromLTRB(left, top, right, Math.Max(top + 10, bottom));

            if (!chartArea.BackColor.IsEmpty)
            {
                using (var back = new SolidBrush(chartArea.BackColor))
                    g.FillRectangle(back, plot);
            }

            // Grid lines here are always light gray, whereas the library draws them with the
            // grid's LineColor, which is black by default.
            using (var gridPen = new Pen(Color.LightGray))
            {
                foreach (Axis axis in new[] { axisX, axisY })
                {
                    if (!axis.MajorGrid.Enabled)
                        continue;
                    double interval = axis.MajorGrid.Interval > 0 ? axis.MajorGrid.Interval : axis.LabelInterval;
                    foreach (double value in axis.Steps(interval))
                    {
                        var p = (float)axis.ValueToPixel(value);
                        if (axis.IsVertical)
                            g.DrawLine(gridPen, plot.Left, p, plot.Right, p);
                        else
                            g.DrawLine(gridPen, p, plot.Top, p, plot.Bottom);
                    }
                }
            }

            GraphicsState state = g.Save();
            g.SetClip(plot);
            for (int i = 0; i < Series.Count; i++)
                DrawSeries(g, Series[i], SeriesColor(i), axisX, axisY, plot);
            g.Restore(state);

            using (var axisPen = new Pen(ForeColor))
            {
                g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                float lastRight = float.MinValue;
                foreach (double value in xLabels)
                {
                    var x = (float)axisX.ValueToPixel(value);
                    g.DrawLine(axisPen, x, plot.Bottom, x, plot.Bottom + TickLength);
                    string label = Label(axisX, value);
                    float width = g.MeasureString(label, Font).Width;
                    // Labels too wide for their place are skipped rather than overprinted.
                    if (x - width / 2 < lastRight)
                        continue;
                    g.DrawString(label, Font, text, x - width / 2, plot.Bottom + TickLength + 1);
                    lastRight = x + width / 2 + 2;
                }

                foreach (double value in yLabels)
                {
                    var y = (float)axisY.ValueToPixel(value);
                    g.DrawLine(axisPen, plot.Left - TickLength, y, plot.Left, y);
                    string label = Label(axisY, value);
                    SizeF size = g.MeasureString(label, Font);
                    g.DrawString(label, Font, text, plot.Left - TickLength - 1 - size.Width, y - size.Height / 2);
                }
            }

            using (var centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                if (titleX > 0)
                    g.DrawString(axisX.Title, Font, text, (plot.Left + plot.Right) / 2, area.Bottom - titleX / 2, centre);
                if (titleY > 0)
                {
                    GraphicsState turned = g.Save();
                    g.TranslateTransform(area.Left + titleY / 2, (plot.Top + plot.Bottom) / 2);
                    g.RotateTransform(-90);
                    g.DrawString(axisY.Title, Font, text, 0, 0, centre);
                    g.Restore(turned);
                }
            }
        }

        private static void DrawSeries(Graphics g, Series series, Color color, Axis axisX, Axis axisY, RectangleF plot)
        {
            var points = new List<(double X, double Y)>(series.Points.Count);
            foreach (DataPoint point in series.Points)
            {
                double y = Y(point);
                points.Add(IsFinite(point.XValue) && IsFinite(y)
                    ? (axisX.ValueToPixel(point.XValue), axisY.ValueToPixel(y))
                    : (double.NaN, double.NaN));
            }

            // Every chart type other than Point is drawn as a line here, while the library draws
            // columns, bars, areas, pies and other types in their own shapes.
            if (series.ChartType != SeriesChartType.Point)
            {
                using (Pen pen = LinePen(series, color))
                {
                    // Segments are cut to the plot here, as pixels far outside it can overflow
                    // GDI+; unbroken runs are drawn as one line so dashes continue along it.
                    RectangleF bounds = RectangleF.Inflate(plot, 2, 2);
                    var run = new List<PointF>();
                    for (int i = 1; i < points.Count; i++)
                    {
                        var a = points[i - 1];
                        var b = points[i];
                        if (!ClipSegment(bounds, ref a, ref b))
                        {
                            DrawRun(g, pen, run);
                            continue;
                        }

                        var start = new PointF((float)a.X, (float)a.Y);
                        if (run.Count == 0 || run[run.Count - 1] != start)
                        {
                            DrawRun(g, pen, run);
                            run.Add(start);
                        }

                        run.Add(new PointF((float)b.X, (float)b.Y));
                    }

                    DrawRun(g, pen, run);
                }
            }

            if (series.ChartType == SeriesChartType.Point || series.MarkerStyle != MarkerStyle.None)
            {
                RectangleF bounds = RectangleF.Inflate(plot, series.MarkerSize, series.MarkerSize);
                using (var brush = new SolidBrush(color))
                {
                    foreach (var p in points.Where(p => bounds.Contains((float)p.X, (float)p.Y)))
                        DrawMarker(g, brush, series, (float)p.X, (float)p.Y);
                }
            }
        }

        private void DrawLegend(Graphics g, List<Series> entries, RectangleF box, float lineHeight, Brush text)
        {
            using (var border = new Pen(Color.Gray))
                g.DrawRectangle(border, box.X, box.Y, box.Width, box.Height);
            for (int i = 0; i < entries.Count; i++)
            {
                Series series = entries[i];
                Color color = SeriesColor(Series.IndexOf(series));
                float y = box.Top + 3 + i * lineHeight + lineHeight / 2;
                if (series.ChartType != SeriesChartType.Point)
                {
                    using (Pen pen = LinePen(series, color))
                        g.DrawLine(pen, box.Left + 6, y, box.Left + 30, y);
                }

                if (series.ChartType == SeriesChartType.Point || series.MarkerStyle != MarkerStyle.None)
                {
                    using (var brush = new SolidBrush(color))
                        DrawMarker(g, brush, series, box.Left + 18, y);
                }

                string label = LegendLabel(series);
                SizeF size = g.MeasureString(label, Font);
                g.DrawString(label, Font, text, box.Left + 34, y - size.Height / 2);
            }
        }

        private void DrawAnnotations(Graphics g, Rectangle bounds)
        {
            foreach (Annotation annotation in Annotations)
            {
                double x = annotation.AnchorX;
                double y = annotation.AnchorY;
                if (!IsFinite(x) || !IsFinite(y))
                    continue;
                // Annotations tied to an axis follow its zoom and disappear when outside the view.
                if (annotation.AxisX != null && !annotation.AxisX.IsInView(x)
                    || annotation.AxisY != null && !annotation.AxisY.IsInView(y))
                    continue;
                var anchor = new PointF(
                    (float)(annotation.AxisX?.ValueToPixel(x) ?? bounds.Left + x / 100 * bounds.Width),
                    (float)(annotation.AxisY?.ValueToPixel(y) ?? bounds.Top + y / 100 * bounds.Height));
                annotation.Draw(g, anchor, Font);
            }
        }

        /// <summary>
        /// Series without a colour take this stub's own fixed palette in order, not the library's
        /// default BrightPastel palette.
        /// </summary>
        private Color SeriesColor(int index)
        {
            Color color = Series[index].Color;
            return color.IsEmpty ? s_palette[index % s_palette.Length] : color;
        }

        private static Pen LinePen(Series series, Color color)
        {
            var pen = new Pen(color, Math.Max(1, series.BorderWidth));
            switch (series.BorderDashStyle)
            {
                case ChartDashStyle.Dash: pen.DashStyle = DashStyle.Dash; break;
                case ChartDashStyle.DashDot: pen.DashStyle = DashStyle.DashDot; break;
                case ChartDashStyle.DashDotDot: pen.DashStyle = DashStyle.DashDotDot; break;
                case ChartDashStyle.Dot: pen.DashStyle = DashStyle.Dot; break;
            }

            return pen;
        }

        /// <summary>
        /// Every marker style other than None is drawn as a circle here, whereas the library draws
        /// squares, diamonds, triangles, crosses and stars for those styles.
        /// </summary>
        private static void DrawMarker(Graphics g, Brush brush, Series series, float x, float y)
        {
            // Circle is the only marker style called for, and the default for Point series.
            float size = Math.Max(1, series.MarkerSize);
            g.FillEllipse(brush, x - size / 2, y - size / 2, size, size);
        }

        private static void DrawRun(Graphics g, Pen pen, List<PointF> run)
        {
            if (run.Count >= 2)
                g.DrawLines(pen, run.ToArray());
            run.Clear();
        }

        /// <summary>
        /// Cuts the segment a–b to the rectangle (Liang–Barsky); false when none of it is inside or
        /// an end is not a number.
        /// </summary>
        private static bool ClipSegment(RectangleF r, ref (double X, double Y) a, ref (double X, double Y) b)
        {
            if (double.IsNaN(a.X) || double.IsNaN(b.X))
                return false;
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double t0 = 0, t1 = 1;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { a.X - r.Left, r.Right - a.X, a.Y - r.Top, r.Bottom - a.Y };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0)
                        return false;
                    continue;
                }

                double t = q[i] / p[i];
                if (p[i] < 0)
                    t0 = Math.Max(t0, t);
                else
                    t1 = Math.Min(t1, t);
                if (t0 > t1)
                    return false;
            }

            b = (a.X + t1 * dx, a.Y + t1 * dy);
            a = (a.X + t0 * dx, a.Y + t0 * dy);
            return true;
        }

        private string LegendLabel(Series series)
        {
            return series.LegendText.Length > 0 ? series.LegendText : series.Name;
        }

        private static string Label(Axis axis, double value)
        {
            string format = axis.LabelStyle.Format;
            try
            {
                if (string.IsNullOrEmpty(format))
                    return value.ToString("G6", CultureInfo.CurrentCulture);
                if (format.Contains("{"))
                    return string.Format(CultureInfo.CurrentCulture, format, value);
                return value.ToString(format, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
        }

        private static double Y(DataPoint point)
        {
            return point.YValues != null && point.YValues.Length > 0 ? point.YValues[0] : double.NaN;
        }

        private static bool IsFinite(double value) => !double.IsNaN(value) && !double.IsInfinity(value);
    }

    public class PrintingManager
    {
        private readonly Chart m_chart;

        internal PrintingManager(Chart chart)
        {
            m_chart = chart;
        }

        /// <summary>
        /// Prints the chart as shown, scaled to fit the page margins.
        /// </summary>
        public void Print(bool showPrintDialog)
        {
            using (var document = new PrintDocument())
            {
                document.PrintPage += PrintPage;
                if (showPrintDialog)
                {
                    using (var dialog = new PrintDialog { Document = document })
                    {
                        if (dialog.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }

                document.Print();
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            var size = new Size(Math.Max(1, m_chart.Width), Math.Max(1, m_chart.Height));
            float scale = Math.Min((float)e.MarginBounds.Width / size.Width, (float)e.MarginBounds.Height / size.Height);
            e.Graphics.TranslateTransform(e.MarginBounds.Left, e.MarginBounds.Top);
            e.Graphics.ScaleTransform(scale, scale);
            m_chart.Render(e.Graphics, new Rectangle(Point.Empty, size));
            e.HasMorePages = false;
        }
    }
}
