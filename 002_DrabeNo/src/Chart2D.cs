using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DrabeNo
{
    /// <summary>
    /// The kinds of plot that Chart2D draws.
    /// </summary>
    public enum ChartTypeEnum
    {
        Contour,
        ContourXY,
        Histogram
    }

    /// <summary>
    /// A text shown at a data position of a Chart2D.
    /// </summary>
    public class Annotation
    {
        public Annotation(double x, double y, string text)
        {
            X = x;
            Y = y;
            Text = text;
        }

        public double X { get; }

        public double Y { get; }

        public string Text { get; }
    }

    /// <summary>
    /// Contour and histogram chart that GraphForm shows in place of its line chart. It fills its
    /// parent and draws the same picture on screen and into PrintToGraphics. The tracing, levels,
    /// colour ramp, fill and colour bar are ExportForm's.
    /// </summary>
    public class Chart2D : Control
    {
        private const int AxisMargin = 60;
        private const int ColorBarWidth = 90;

        /// <summary>
        /// Never shown: it lends its fill and colour bar routines, which draw into the size of its
        /// picture boxes.
        /// </summary>
        private readonly ExportForm m_painter = new ExportForm();
        private double m_zmin, m_zmax;
        private double m_xmin, m_xmax, m_ymin, m_ymax;
        private Matrix m_z;
        private Vector m_levels;
        private Color[] m_colors;
        private Vector m_bins, m_freq;
        private bool m_imageAdded;

        public Chart2D()
        {
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public string Title { get; set; }
        public string XLabel { get; set; }
        public string YLabel { get; set; }
        public ChartTypeEnum ChartType { get; set; }
        public bool ColorBar { get; set; }
        public int NumberOfContours { get; set; }
        public int NumberOfDecimalPlaces { get; set; }
        public bool LevelsProvided { get; set; }
        public bool ColorsProvided { get; set; }

        /// <summary>
        /// "Point" marks the contour points instead of joining them.
        /// </summary>
        public string Style { get; set; } = "Line";

        /// <summary>
        /// Tick spacing on each axis; 0 spaces five ticks over the axis.
        /// </summary>
        public double XInterval { get; set; }
        public double YInterval { get; set; }

        /// <summary>
        /// Once set, the chart draws blank.
        /// </summary>
        public bool Clear { get; set; }
        public bool Fill { get; set; }
        public bool FillAndContour { get; set; }
        public int FillSensitivity { get; set; }
        public List<Annotation> Annotations { get; } = new List<Annotation>();

        /// <summary>
        /// The x and y data; for Contour, the column and row indices.
        /// </summary>
        public Vector DataX { get; private set; }
        public Vector DataY { get; private set; }

        /// <summary>
        /// Fractions of the image cut from its left, right, bottom and top, so that the image keeps
        /// to the axes when ResizeForm narrows them.
        /// </summary>
        public Vector cropParameters { get; } = new Vector(4);

        public void AddExtrema(double min, double max)
        {
            m_zmin = min;
            m_zmax = max;
        }

        public void AddXAxisLimits(double min, double max)
        {
            m_xmin = min;
            m_xmax = max;
        }

        public void AddYAxisLimits(double min, double max)
        {
            m_ymin = min;
            m_ymax = max;
        }

        public void AddXData(Vector x)
        {
            DataX = new Vector(x);
        }

        public void AddYData(Vector y)
        {
            DataY = new Vector(y);
        }

        /// <summary>
        /// For Contour, where no x and y data are given, the column and row indices stand in.
        /// </summary>
        public void AddMatrixToPlot(Matrix z)
        {
            m_z = new Matrix(z);
            DataX = DataX ?? Indices(z.Ncols);
            DataY = DataY ?? Indices(z.Nrows);
        }

        public void AddLevelsData(Vector levels)
        {
            m_levels = new Vector(levels);
        }

        public void AddColorsData(Color[] colors)
        {
            m_colors = colors;
        }

        public void AddHistogramVectors(Vector bins, Vector freq)
        {
            m_bins = new Vector(bins);
            m_freq = new Vector(freq);
        }

        /// <summary>
        /// The image is drawn over the plot area at blend per cent opacity.
        /// </summary>
        public void AddImage(string imageName, Bitmap imageToAdd, int blend)
        {
            m_painter.AddImage(imageName, imageToAdd, blend);
            m_imageAdded = true;
            Invalidate();
        }

        public void PrintToGraphics(Graphics g, Rectangle bounds)
        {
            Draw(g, bounds);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Docked last, so that it fills what the menu strip leaves.
            BringToFront();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_painter.Dispose();
            base.Dispose(disposing);
        }

        private static Vector Indices(int n)
        {
            var v = new Vector(n);
            for (int i = 0; i < n; i++) v[i] = i;
            return v;
        }

        private void Draw(Graphics g, Rectangle bounds)
        {
            g.FillRectangle(Brushes.White, bounds);
            if (Clear)
                return;
            int right = (ColorBar && ChartType != ChartTypeEnum.Histogram) ? ColorBarWidth + 30 : 30;
            var plot = new Rectangle(bounds.Left + AxisMargin + 10, bounds.Top + 40,
                bounds.Width - AxisMargin - 10 - right, bounds.Height - 40 - AxisMargin);
            if (plot.Width < 10 || plot.Height < 10 || m_xmax <= m_xmin || m_ymax <= m_ymin)
                return;

            var state = g.Save();
            g.SetClip(plot);
            if (ChartType == ChartTypeEnum.Histogram)
                DrawHistogram(g, plot);
            else if (m_z != null)
                DrawContourMap(g, plot);
            g.Restore(state);
            if (ColorBar && ChartType != ChartTypeEnum.Histogram && m_z != null && Math.Abs(m_z.Max - m_z.Min) > Matrix.ZeroTolerance)
            {
                m_painter.pictureBoxColourBar.Size = new Size(ColorBarWidth, plot.Height);
                g.TranslateTransform(plot.Right + 15, plot.Top);
                m_painter.AddColorBar(g, m_z, LevelsProvided ? m_levels.Dim : NumberOfContours);
                g.TranslateTransform(-plot.Right - 15, -plot.Top);
            }

            DrawAxes(g, plot);
            foreach (Annotation annotation in Annotations)
            {
                SizeF size = g.MeasureString(annotation.Text, Font);
                PointF p = ToPixel(plot, annotation.X, annotation.Y);
                g.DrawString(annotation.Text, Font, Brushes.Black, p.X, p.Y - size.Height);
            }
        }

        private PointF ToPixel(Rectangle plot, double x, double y)
        {
            return new PointF((float)(plot.Left + (x - m_xmin) / (m_xmax - m_xmin) * plot.Width),
                (float)(plot.Bottom - (y - m_ymin) / (m_ymax - m_ymin) * plot.Height));
        }

        private void DrawContourMap(Graphics g, Rectangle plot)
        {
            int nc = LevelsProvided ? m_levels.Dim : NumberOfContours;
            if (Fill)
            {
                // The painter maps the data's range onto its picture box, so the box takes the
                // size, and the drawing the offset, of that range on these axes.
                PointF low = ToPixel(plot, DataX.Min, DataY.Max);
                PointF high = ToPixel(plot, DataX.Max, DataY.Min);
                m_painter.ContourMapPictureBox.Size = new Size((int)Math.Round(high.X - low.X), (int)Math.Round(high.Y - low.Y));
                m_painter.FillSensitivity = FillSensitivity;
                var state = g.Save();
                g.TranslateTransform(low.X, low.Y);
                m_painter.AddXYColourXY(g, m_z, DataX, DataY, nc);
                g.Restore(state);
            }
            if (!Fill || FillAndContour)
                DrawContourLines(g, plot, nc);
            if (m_imageAdded)
            {
                m_painter.m_cropParameters[0] = cropParameters[0];
                m_painter.m_cropParameters[1] = cropParameters[1];
                m_painter.m_cropParameters[2] = cropParameters[3];
                m_painter.m_cropParameters[3] = cropParameters[2];
                m_painter.ContourMapPictureBox.Size = plot.Size;
                var state = g.Save();
                g.TranslateTransform(plot.Left, plot.Top);
                m_painter.AddImageAnnotation(g);
                g.Restore(state);
            }
        }

        /// <summary>
        /// Traces each level with ExportForm's tracer and draws it in its colour, or black over a
        /// fill.
        /// </summary>
        private void DrawContourLines(Graphics g, Rectangle plot, int nc)
        {
            if (nc < 1 || Math.Abs(m_zmax - m_zmin) <= nc * Matrix.ZeroTolerance)
                return;
            Vector levels = LevelsProvided ? m_levels : ExportForm.CalculateContourLevels(m_zmin, m_zmax, nc);
            int cy = nc - 1;
            for (int i = 0; i < nc; i++)
                if (levels[i] >= (m_zmin + m_zmax) / 2)
                {
                    cy = i;
                    break;
                }
            var visited = new int[nc, m_z.Nrows - 1, m_z.Ncols - 1];
            int starti = 0, startj = 0, starts = 0;
            for (int c = 0; c < nc; c++)
            {
                Color color = Fill ? Color.Black
                    : (ColorsProvided && c < m_colors.Length) ? m_colors[c] : ExportForm.CalculateColor(c, cy, nc);
                using (var pen = new Pen(color))
                {
                    while (ExportForm.FindContourStart(m_z, visited, c, levels[c], ref starti, ref startj, ref starts))
                    {
                        var contour = new Series();
                        ExportForm.ConstructContour(contour, DataX, DataY, m_z, visited, levels[c], c, starti, startj, starts);
                        var points = new PointF[contour.Points.Count];
                        for (int p = 0; p < points.Length; p++)
                            points[p] = ToPixel(plot, contour.Points[p].XValue, contour.Points[p].YValues[0]);
                        if (Style == "Point")
                            foreach (PointF p in points)
                                g.DrawRectangle(pen, p.X - 1, p.Y - 1, 2, 2);
                        else if (points.Length > 1)
                            g.DrawLines(pen, points);
                    }
                }
            }
        }

        /// <summary>
        /// Bin k is drawn from its edge to the next one, the last to the end of the axis.
        /// </summary>
        private void DrawHistogram(Graphics g, Rectangle plot)
        {
            if (m_bins == null)
                return;
            for (int k = 0; k < m_bins.Dim; k++)
            {
                double next = k < m_bins.Dim - 1 ? m_bins[k + 1] : m_xmax;
                PointF topLeft = ToPixel(plot, m_bins[k], m_freq[k]);
                PointF bottomRight = ToPixel(plot, next, m_ymin);
                var bar = new RectangleF(topLeft.X, topLeft.Y, bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
                g.FillRectangle(Brushes.SteelBlue, bar);
                g.DrawRectangle(Pens.Black, bar.X, bar.Y, bar.Width, bar.Height);
            }
        }

        private void DrawAxes(Graphics g, Rectangle plot)
        {
            g.DrawRectangle(Pens.Black, plot);
            string format = "F" + Math.Max(0, NumberOfDecimalPlaces);
            foreach (double x in Ticks(m_xmin, m_xmax, XInterval))
            {
                float px = ToPixel(plot, x, m_ymin).X;
                string text = x.ToString(format);
                SizeF size = g.MeasureString(text, Font);
                g.DrawLine(Pens.Black, px, plot.Bottom, px, plot.Bottom + 5);
                g.DrawString(text, Font, Brushes.Black, px - size.Width / 2, plot.Bottom + 7);
            }
            foreach (double y in Ticks(m_ymin, m_ymax, YInterval))
            {
                float py = ToPixel(plot, m_xmin, y).Y;
                string text = y.ToString(format);
                SizeF size = g.MeasureString(text, Font);
                g.DrawLine(Pens.Black, plot.Left - 5, py, plot.Left, py);
                g.DrawString(text, Font, Brushes.Black, plot.Left - 7 - size.Width, py - size.Height / 2);
            }
            using (var titleFont = new Font(Font.FontFamily, Font.Size + 3, FontStyle.Bold))
            {
                var centre = new StringFormat { Alignment = StringAlignment.Center };
                g.DrawString(Title, titleFont, Brushes.Black, plot.Left + plot.Width / 2, plot.Top - 35, centre);
                g.DrawString(XLabel, Font, Brushes.Black, plot.Left + plot.Width / 2, plot.Bottom + 30, centre);
                var state = g.Save();
                g.TranslateTransform(plot.Left - AxisMargin, plot.Top + plot.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(YLabel, Font, Brushes.Black, 0, 0, centre);
                g.Restore(state);
            }
        }

        /// <summary>
        /// Tick values every interval from the first multiple of it at or above min, or five steps
        /// over the range when no interval is set.
        /// </summary>
        private static IEnumerable<double> Ticks(double min, double max, double interval)
        {
            double start = min;
            if (interval > 0 && (max - min) / interval <= 100)
                start = Math.Ceiling(min / interval) * interval;
            else
                interval = (max - min) / 5;
            for (double t = start; t <= max + interval * 1e-9; t += interval)
                yield return t;
        }
    }
}
