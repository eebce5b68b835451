/*
 * Drive DrabeNo's graph, 3-D graph, export, video and vector-editor windows through their public
 * calls, then read the results back from what those windows hold: chart series and axis limits,
 * dialog fields, and pixels taken from rendered controls or from the screen. Private fields and
 * static methods are reached by reflection under their exact names, so renaming one of them breaks
 * the test that uses it. Test parallelization is disabled for the assembly because every test
 * reads Application.OpenForms and picks the newest visible form of a type. Timers close message
 * boxes or press buttons on the UI thread, so their ticks fire only while the call under test is
 * pumping messages.
 */
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using DrabeNo;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageFormerTests
{
    /// <summary>
    /// DrabeNo's jobs through its public API (Graph, Graph3D, GraphExport, Video, VectorEditor),
    /// then the rules and refusals they rest on. Every window a test opens, it closes.
    /// </summary>
    public class DrabeNoTests
    {
        // ---- plumbing ----

        static Vector V(params double[] d)
        {
            // Copies the arguments in order through the indexer, so V(1, 2, 3) is a Vector of
            // length 3 holding 1, 2 and 3.
            var v = new Vector(d.Length);
            for (int i = 0; i < d.Length; i++) v[i] = d[i];
            return v;
        }

        /// <summary>
        /// Holds the n values i * step for i from 0: Range(4, 1) is 0, 1, 2, 3 and Range(3, 0.3) is
        /// 0, 0.3, 0.6.
        /// </summary>
        static Vector Range(int n, double step) => V(Enumerable.Range(0, n).Select(i => i * step).ToArray());

        /// <summary>A hill: high in the middle, low at the edges.</summary>
        static Matrix Hill(int rows, int cols)
        {
            // Each element is exp(-d² / (rows * cols / 8)), where d is the distance from (rows /
            // 2, cols / 2). For Hill(20, 30) the peak of 1 is at [10, 15] and the divisor is 75.
            var m = new Matrix(rows, cols);
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    m[i, j] = Math.Exp(-(Math.Pow(i - rows / 2.0, 2) + Math.Pow(j - cols / 2.0, 2)) / (rows * cols / 8.0));
            return m;
        }

        /// <summary>
        /// Reads an instance field, public or not, by name. An unknown name makes GetField return
        /// null, and the call then throws NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// Hidden or closed forms are skipped, and the newest match in OpenForms order wins. When
        /// no visible form of type T exists, Enumerable.Last throws InvalidOperationException.
        /// </summary>
        static T Last<T>() where T : Form => Application.OpenForms.OfType<T>().Last(f => f.Visible);

        /// <summary>
        /// Depth first: each child comes before its own children, and those come before the next
        /// sibling.
        /// </summary>
        static IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        static Bitmap Render(Control c)
        {
            // The caller owns the bitmap and disposes of it.
            var b = new Bitmap(c.Width, c.Height);
            // DrawToBitmap paints the control off screen, so what the control draws straight onto
            // the screen is missing from this copy.
            c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
            return b;
        }

        static int Count(Bitmap b, Func<Color, bool> match, Rectangle? area = null)
        {
            // Right and Bottom are exclusive, as the loops below use them.
            Rectangle r = area ?? new Rectangle(0, 0, b.Width, b.Height);
            int n = 0;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (match(b.GetPixel(x, y))) n++;
            return n;
        }

        /// <summary>The screen over a chart's frame area, where the matrix plots draw straight onto it.</summary>
        static Bitmap Shot(Chart chart)
        {
            // Width and height are rounded down to multiples of 4, so a 403 × 298 chart gives a
            // 400 × 296 shot.
            var shot = new Bitmap(4 * (chart.Width / 4), 4 * (chart.Height / 4));
            using (Graphics g = Graphics.FromImage(shot))
                g.CopyFromScreen(chart.PointToScreen(Point.Empty), Point.Empty, shot.Size);
            return shot;
        }

        /// <summary>
        /// A spread of more than 60 between the largest and smallest channel counts as a hue.
        /// SteelBlue (70, 130, 180) spreads 110 and passes; any grey such as (128, 128, 128)
        /// spreads 0 and fails.
        /// </summary>
        static bool Coloured(Color c) => Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 60;

        /// <summary>Closes every message box that opens while it runs and counts them.</summary>
        sealed class MessageBoxCloser : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so it runs while a modal
            /// MessageBox.Show is pumping messages and can close that box.
            /// </summary>
            readonly Timer m_timer = new Timer { Interval = 100 };
            /// <summary>
            /// The count of closed boxes, read by the tests after the action that should have
            /// raised exactly one.
            /// </summary>
            public int Closed;

            public MessageBoxCloser()
            {
                m_timer.Tick += (s, e) =>
                {
                    // Boxes are matched by a type name containing "MessageBox". ToList takes a
                    // snapshot because closing a form changes OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        f.Close();
                        Closed++;
                    }
                };
                m_timer.Start();
            }

            /// <summary>
            /// Disposing the timer stops it, so boxes raised after the using block stay open.
            /// </summary>
            public void Dispose() => m_timer.Dispose();
        }

        // ---- Graph ----

        [Fact]
        public void Graph_PlotsLines_AndKeepsEverySeriesInView()
        {
            var g = new Graph();
            try
            {
                // The first series spans x 1..4 and y -2..5.
                g.Plot(V(1, 2, 3, 4), V(-2, 5, 0, 3));
                // The second series lies inside the first one's range, so the axis limits checked
                // below must still come from the first.
                g.Plot(V(2, 3), V(1, 2));
                g.AddLegend("first");
                // lineChart is the window's line chart, read straight from the newest visible
                // GraphForm.
                Chart chart = Last<GraphForm>().lineChart;
                // The two series plotted here are the last two in the chart, so the first one is
                // second from the end.
                Series s = chart.Series[chart.Series.Count - 2];
                // The first legend names the first series plotted.
                Assert.Equal("first", s.LegendText);
                Assert.Equal(new[] { 1.0, 2, 3, 4 }, s.Points.Select(p => p.XValue));
                Assert.Equal(new[] { -2.0, 5, 0, 3 }, s.Points.Select(p => p.YValues[0]));
                Assert.Equal(2, chart.Series.Last().Points.Count);
                // The second, narrower series must not shrink the axes to its own range.
                Axis x = chart.ChartAreas[0].AxisX, y = chart.ChartAreas[0].AxisY;
                // The limits equal the first series' extremes: x from 1 to 4 and y from -2 to 5.
                // The maxima are compared to 9 decimal places.
                Assert.Equal(1, x.Minimum);
                Assert.Equal(4, x.Maximum, 9);
                Assert.Equal(-2, y.Minimum);
                Assert.Equal(5, y.Maximum, 9);
                // A styled vector keeps the point style it asks for.
                g.Plot(V(0, 1, 2), "Red", "Point", 4);
                Assert.Equal(SeriesChartType.Point, chart.Series.Last().ChartType);
            }
            finally { g.Dispose(); }
        }

        [Fact]
        public void Graph_PlotsContours_OfAMatrix()
        {
            var g = new Graph();
            try
            {
                // Twenty rows by thirty columns, with no x, y or level vectors passed.
                g.Plot(Hill(20, 30));
                GraphForm form = Last<GraphForm>();
                Assert.False(form.lineChart.Visible);
                Assert.Equal(ChartTypeEnum.Contour, form.chart.ChartType);
                // Without x and y vectors the axes hold the column and row indices, so entry 29 of
                // DataX is 29 and entry 19 of DataY is 19.
                Assert.Equal(29, form.chart.DataX[29]);
                Assert.Equal(19, form.chart.DataY[19]);
                using (Bitmap b = Render(form.chart))
                {
                    // Coloured contour lines inside the plot, left of the colour bar.
                    var plot = Rectangle.FromLTRB(71, 41, b.Width - 121, b.Height - 61);
                    // More than 200 pixels inside that rectangle must pass Coloured.
                    Assert.True(Count(b, Coloured, plot) > 200, "no contour lines drawn");
                }
            }
            finally { g.Dispose(); }
        }

        [Fact]
        public void Graph_PlotsHistogram_AsBars()
        {
            var g = new Graph();
            try
            {
                // The largest value lies above every bin edge and must go to the last bin.
                g.Histogram(V(Enumerable.Range(0, 40).Select(i => (double)(i * i % 17)).ToArray()));
                GraphForm form = Last<GraphForm>();
                Assert.Equal(ChartTypeEnum.Histogram, form.chart.ChartType);
                using (Bitmap b = Render(form.chart))
                    Assert.True(Count(b, c => c.ToArgb() == Color.SteelBlue.ToArgb()) > 500, "no bars drawn");
            }
            finally { g.Dispose(); }
        }

        [Theory]
        [InlineData("vector, then contour")]
        [InlineData("contour, then histogram")]
        [InlineData("histogram, then vector")]
        [InlineData("x not monotonic")]
        [InlineData("levels not monotonic")]
        [InlineData("export x not monotonic")]
        [InlineData("fewer than 10 histogram values")]
        public void Graph_RefusesMixedKindsNonMonotonicAxesAndShortHistograms(string refusal)
        {
            Matrix m = Hill(4, 4);
            // hist has 10 values, the fewest the histogram accepts. bad falls once (2 then 1), and
            // good rises strictly from 0 to 3.
            Vector hist = Range(10, 1), good = Range(4, 1), bad = V(0, 2, 1, 3);
            var g = new Graph();
            try
            {
                switch (refusal)
                {
                    case "vector, then contour":
                        g.Plot(good);
                        // Once a graph holds line series, it refuses a matrix plot.
                        Assert.Throws<InvalidOperationException>(() => g.Plot(m));
                        break;
                    case "contour, then histogram":
                        g.Plot(m);
                        Assert.Throws<InvalidOperationException>(() => g.Histogram(hist));
                        break;
                    case "histogram, then vector":
                        g.Histogram(hist);
                        Assert.Throws<InvalidOperationException>(() => g.Plot(good, good));
                        break;
                    case "x not monotonic":
                        // bad has a fall and V(0, 1, 1, 2) has equal neighbours, and x is refused
                        // in both cases.
                        Assert.Throws<InvalidOperationException>(() => g.Plot(m, bad, good));
                        Assert.Throws<InvalidOperationException>(() => g.Plot(m, V(0, 1, 1, 2), good));
                        g.Plot(good); // a refused contour plot leaves the graph free for any kind
                        break;
                    case "levels not monotonic":
                        // Here the second argument is the contour levels, and they are refused
                        // just as x is.
                        Assert.Throws<InvalidOperationException>(() => g.Plot(m, bad));
                        break;
                    case "export x not monotonic":
                        // Constructing the export with bad x does not throw; only Plot does. The
                        // ExportForm it opens is closed in the finally block either way.
                        var export = new GraphExport(m, bad, good, 3);
                        try { Assert.Throws<InvalidOperationException>(() => export.Plot()); }
                        finally { Last<ExportForm>().Close(); }
                        break;
                    case "fewer than 10 histogram values":
                        // Nine values, one fewer than the least accepted.
                        Assert.Throws<InvalidOperationException>(() => g.Histogram(Range(9, 1)));
                        break;
                }
            }
            finally { g.Dispose(); }
        }

        [Fact]
        public void Graph_ChangeAxesOnContourPlot_ClampsToTheDataAndCropsTheImage()
        {
            var g = new Graph();
            try
            {
                // Six columns over x 0, 2, …, 10 and five rows over y 0, 5, …, 20.
                g.Plot(Hill(5, 6), Range(6, 2), Range(5, 5)); // x 0..10, y 0..20
                GraphForm form = Last<GraphForm>();
                // The menu item is reached through its private field. The dialog it opens is then
                // found as the newest visible ResizeForm.
                Field<ToolStripMenuItem>(form, "resizeToolStripMenuItem").PerformClick();
                ResizeForm dialog = Last<ResizeForm>();
                try
                {
                    // The dialog opens on the data's full ranges.
                    Assert.Equal(new[] { 0.0, 10, 0, 20 }, new[] { dialog.XMin, dialog.XMax, dialog.YMin, dialog.YMax });
                    Field<TextBox>(dialog, "x_min_txt").Text = "-5";
                    Field<TextBox>(dialog, "x_max_txt").Text = "7";
                    Field<TextBox>(dialog, "y_min_txt").Text = "5";
                    Field<TextBox>(dialog, "y_max_txt").Text = "100";
                    Field<Button>(dialog, "redraw_btn").PerformClick();
                    // Limits outside the data are pulled back to it, and the crop is the cut fraction.
                    Assert.Equal(new[] { 0.0, 7, 5, 20 }, new[] { dialog.XMin, dialog.XMax, dialog.YMin, dialog.YMax });
                    // The crop holds the fraction cut from each end, in the order x min, x max, y
                    // min, y max. x min -5 is clamped to 0 and cuts 0; x max 7 cuts (10 - 7) / 10
                    // = 0.3; y min 5 cuts 5 / 20 = 0.25; y max 100 is clamped to 20 and cuts 0.
                    Vector crop = form.chart.cropParameters;
                    // Rounding to 9 places absorbs the floating-point remainder of those
                    // divisions.
                    Assert.Equal(new[] { 0, 0.3, 0.25, 0 }, new[] { crop[0], crop[1], crop[2], crop[3] }.Select(d => Math.Round(d, 9)));
                }
                finally { dialog.Close(); }
            }
            finally { g.Dispose(); }
        }

        [Theory]
        [InlineData("Resize Form")]
        [InlineData("Change Axes")]
        public void Graph_DialogsRefuseAnEmptyBox_ChangeNothingAndSaySo(string menu)
        {
            var g = new Graph();
            try
            {
                g.Plot(V(1, 2, 3, 4), V(-2, 5, 0, 3));
                GraphForm form = Last<GraphForm>();
                Axis y = form.lineChart.ChartAreas[0].AxisY;
                // The width and y maximum are recorded so the test can check later that the
                // refused dialog left both unchanged.
                int width = form.Width;
                double yMax = y.Maximum;
                Form dialog;
                using (var closer = new MessageBoxCloser())
                {
                    if (menu == "Resize Form")
                    {
                        Field<ToolStripMenuItem>(form, "resizeFormToolStripMenuItem").PerformClick();
                        dialog = Last<ChangeFormSize>();
                        // Only the width box is filled; the empty height box must raise one
                        // message box.
                        Field<TextBox>(dialog, "textBoxFormWidth").Text = (width + 100).ToString();
                        Press(dialog, "buttonResizeForm"); // the height box is still empty
                    }
                    else
                    {
                        Field<ToolStripMenuItem>(form, "resizeToolStripMenuItem").PerformClick();
                        dialog = Last<ResizeForm>();
                        Field<TextBox>(dialog, "x_min_txt").Text = "2";
                        // The cleared y max box must make the whole redraw refused, including the
                        // x min of 2 typed above.
                        Field<TextBox>(dialog, "y_max_txt").Text = "";
                        Press(dialog, "redraw_btn");
                    }
                    // Exactly one message box was raised and closed.
                    Assert.Equal(1, closer.Closed);
                }
                dialog.Close();
                Assert.Equal(width, form.Width);
                // The x minimum is still the data's 1, not the 2 typed into the refused dialog.
                Assert.Equal(1, form.lineChart.ChartAreas[0].AxisX.Minimum);
                Assert.Equal(yMax, y.Maximum);
            }
            finally { g.Dispose(); }
        }

        // ---- Graph3D, GraphExport ----

        [Fact]
        public void Graph3D_Plot_DrawsThePoints_AndClsClearsThem()
        {
            var g = new Graph3D();
            try
            {
                // Thirty x values from 0 to 2.9 in steps of 0.1, drawn against sin x and x².
                double[] x = Enumerable.Range(0, 30).Select(i => i * 0.1).ToArray();
                g.Plot(V(x), V(x.Select(Math.Sin).ToArray()), V(x.Select(d => d * d).ToArray()), Color.Red);
                // Single also checks that the window holds exactly one Chart3D.
                Chart3D chart = Descendants(Last<Graph3DForm>()).OfType<Chart3D>().Single();
                // A pixel counts as red when R is above 200 and G and B are both below 80.
                Func<Color, bool> red = c => c.R > 200 && c.G < 80 && c.B < 80;
                using (Bitmap b = Render(chart))
                    Assert.True(Count(b, red) > 100, "no points drawn");
                // After Cls, not one red pixel may remain.
                g.Cls();
                using (Bitmap b = Render(chart))
                    Assert.Equal(0, Count(b, red));
            }
            finally { g.Dispose(); }
        }

        [Fact]
        public void GraphExport_Plot_DrawsTheContourMap()
        {
            // A 20 × 20 hill, with x from 0 to 9.5 in steps of 0.5 and y from 0 to 19.
            var export = new GraphExport(Hill(20, 20), Range(20, 0.5), Range(20, 1), 6);
            ExportForm form = Last<ExportForm>();
            try
            {
                export.Plot();
                // The map is read back as the Bitmap held by the form's picture box.
                var map = (Bitmap)form.ContourMapPictureBox.Image;
                Assert.True(Count(map, Coloured) > 200, "no contour lines drawn");
            }
            finally { form.Close(); }
        }

        [Fact]
        public void GraphExport_Plot_ColoursTheMapByHeight()
        {
            // A new Matrix starts at zero here; only column 1 is raised to 10, so height changes
            // along x and not along y.
            var heights = new Matrix(2, 2); // rising with x only
            heights[0, 1] = heights[1, 1] = 10;
            var export = new GraphExport(heights, V(0, 1), V(0, 1), 3);
            ExportForm form = Last<ExportForm>();
            try
            {
                // Fill is called before Plot so that the plotted map already reflects it.
                export.Fill(true, false, 4);
                export.Plot();
                var map = (Bitmap)form.ContourMapPictureBox.Image;
                int w = map.Width, h = map.Height;
                // Two points at the same height on the map, an eighth from the left and right
                // edges, must differ in colour.
                Assert.NotEqual(map.GetPixel(w / 8, h * 3 / 8), map.GetPixel(w * 7 / 8, h * 3 / 8));
                // Two points in the same column, near the top and near the bottom, must share a
                // colour.
                Assert.Equal(map.GetPixel(w * 3 / 8, h / 8), map.GetPixel(w * 3 / 8, h * 7 / 8));
            }
            finally { form.Close(); }
        }

        /// <summary>A vertical contour, x = level, traced from the bottom row in one line to the top.</summary>
        [Theory]
        [InlineData(4, 3, 0.5)] // through column 0, on the grid's edge
        [InlineData(5, 4, 1.5)] // through column 1, off the edges
        public void GraphExport_ContourTracer_FollowsAContourThroughEveryCell(int rows, int cols, double level)
        {
            var heights = new Matrix(rows, cols);
            // heights[i, j] = j, so the contour at level 0.5 runs vertically between columns 0 and
            // 1, and the one at 1.5 between columns 1 and 2.
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    heights[i, j] = j;
            // One flag per grid cell, (rows - 1) × (cols - 1) of them, under a single leading
            // index.
            var visited = new int[1, rows - 1, cols - 1];
            // Invoke writes ref and out arguments back into this array, which is why slots 4 to 6
            // are read after the call as the start found.
            object[] start = { heights, visited, 0, level, 0, 0, 0 };
            // Both tracer methods are private statics of ExportForm, reached by name; this one
            // returns true when it finds a start.
            Assert.True((bool)typeof(ExportForm).GetMethod("FindContourStart", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, start));
            var line = new Series();
            typeof(ExportForm).GetMethod("ConstructContour", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { line, Range(cols, 1), Range(rows, 1), heights, visited, level, 0, start[4], start[5], start[6] });
            // One point per grid row at x = level. For rows 4 and level 0.5 the points are (0.5,
            // 0), (0.5, 1), (0.5, 2) and (0.5, 3).
            Assert.Equal(Enumerable.Range(0, rows).Select(i => (level, (double)i)), line.Points.Select(p => (p.XValue, p.YValues[0])));
        }

        [Fact]
        public void GraphExport_ColourBarLabels_KeepTheirValueUnderADecimalComma()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes the decimal separator as a comma, so any conversion through text in the
            // current culture reads "12.5" differently.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // 12500 with exponent 4 is labelled 12.5 beside "*E3".
                var label = typeof(ExportForm).GetMethod("Truncate_decimal_places2", BindingFlags.NonPublic | BindingFlags.Static);
                // Invoke returns the result boxed, and Assert.Equal compares it to 12.5 with
                // Equals.
                Assert.Equal(12.5, label.Invoke(null, new object[] { 12500.0, 4 }));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        // ---- Video ----

        [Fact]
        public void Video_PlayVideo_ReplaysEverySeriesToTheLastFrame()
        {
            var video = new Video();
            try
            {
                int n = 50;
                // The times are 0, 0.02, …, 0.98.
                Vector t = Range(n, 0.02); // last time 0.98 s: a window of one sample
                // a falls from 10 to -39, and b rises from 0 to 49.
                Vector a = V(Enumerable.Range(0, n).Select(i => 10.0 - i).ToArray());
                Vector b = V(Enumerable.Range(0, n).Select(i => (double)i).ToArray());
                video.AddSeries(a);
                video.AddSeries(b);
                var watch = Stopwatch.StartNew();
                video.PlayVideo(t);
                // The replay has to follow the time vector, which spans 0.98 s, so it cannot
                // return in under about 0.9 s.
                Assert.True(watch.Elapsed.TotalSeconds >= 0.9, "the replay did not wait between frames");
                Chart chart = Field<Chart>(Last<VideoForm>(), "videoChart");
                Assert.Equal(2, chart.Series.Count);
                // With a window of one sample, each series ends holding only its last point, at
                // 0.98 s.
                Assert.Equal(t[n - 1], chart.Series[0].Points.Single().XValue);
                Assert.Equal(a[n - 1], chart.Series[0].Points.Single().YValues[0]);
                Assert.Equal(b[n - 1], chart.Series[1].Points.Single().YValues[0]);
                // The x minimum is the time before the last, t[48] = 0.96. The y limits are a[49]
                // = -39 and b[49] = 49.
                Assert.Equal(t[n - 2], chart.ChartAreas[0].AxisX.Minimum);
                Assert.Equal(a[n - 1], chart.ChartAreas[0].AxisY.Minimum);
                Assert.Equal(b[n - 1], chart.ChartAreas[0].AxisY.Maximum, 9);
            }
            finally { video.Dispose(); }
        }

        /// <summary>
        /// Also the mended fault: a fixed 127 in place of the frame's size threw on 50 × 50 frames
        /// and showed only the corner of a larger one.
        /// </summary>
        [Fact]
        public void Video_PlayMatrixVideo_Plays50x50FramesOverTheWholeChart()
        {
            var video = new Video();
            try
            {
                video.SetContrast(0);
                var frame = new Matrix(50, 50); // black but for a white bottom-right corner
                for (int i = 40; i < 50; i++)
                    for (int j = 40; j < 50; j++)
                        frame[i, j] = 1;
                // Three identical frames, played at times 0, 0.01 and 0.02.
                for (int k = 0; k < 3; k++) video.AddMatrix(frame);
                video.PlayMatrixVideo(Range(3, 0.01));

                using (Bitmap shot = Shot(Field<Chart>(Last<VideoForm>(), "videoChart")))
                {
                    int w = shot.Width, h = shot.Height;
                    // The samples sit a twentieth in from the top-left corner and at the centre,
                    // both outside the white block.
                    Color topLeft = shot.GetPixel(w / 20, h / 20), middle = shot.GetPixel(w / 2, h / 2);
                    // The white block fills the last tenth of the frame's rows and columns. A
                    // pixel 1/40 in from the chart's corner falls inside it only if the frame is
                    // stretched over the whole chart.
                    Color bottomRight = shot.GetPixel(w - w / 40, h - h / 40);
                    Assert.True(topLeft.GetBrightness() < 0.1 && middle.GetBrightness() < 0.1, $"frame not drawn: {topLeft}, {middle}");
                    Assert.True(bottomRight.GetBrightness() > 0.9, $"frame's corner not at the chart's corner: {bottomRight}");
                }
            }
            finally { video.Dispose(); }
        }

        /// <summary>
        /// The mended fault: VideoForm's closing handlers were not registered, so closing the
        /// window mid-play did not stop the replay.
        /// </summary>
        [Fact]
        public void Video_ClosingTheWindowMidReplay_StopsPlayVideo()
        {
            var video = new Video();
            using (var closer = new Timer { Interval = 300 })
            {
                // Two hundred samples 0.05 s apart end at 9.95 s.
                Vector t = Range(200, 0.05); // 10 s of replay
                video.AddSeries(V(Enumerable.Range(0, 200).Select(i => Math.Sin(i * 0.05)).ToArray()));
                // Stopping the timer first makes it fire only once; the tick then closes the
                // replay window about 300 ms in.
                closer.Tick += (s, e) => { closer.Stop(); Last<VideoForm>().Close(); };
                closer.Start();
                var watch = Stopwatch.StartNew();
                // The tick can fire only while PlayVideo pumps messages, and PlayVideo must return
                // once its window is gone.
                try { video.PlayVideo(t); }
                finally { video.Dispose(); }
                // A replay that ignored the close would run for about 10 s.
                Assert.True(watch.Elapsed.TotalSeconds < 3, $"PlayVideo ran {watch.Elapsed.TotalSeconds:F1} s after its window closed");
                Assert.Empty(Application.OpenForms.OfType<VideoForm>());
            }
        }

        /// <summary>
        /// The mended fault: after |< the rolling window dropped each new point at once, so the
        /// series stayed empty for the rest of the replay.
        /// </summary>
        [Fact]
        public void Video_SentToStartMidReplay_DrawsEverySeriesAgain()
        {
            var video = new Video();
            using (var toStart = new Timer { Interval = 300 })
            {
                try
                {
                    Vector t = Range(40, 0.05); // 2 s of replay: a window of two samples
                    video.AddSeries(V(Enumerable.Range(0, 40).Select(i => Math.Sin(i * 0.05)).ToArray()));
                    video.AddSeries(Range(40, 1));
                    // |< is pressed once, about 300 ms into a replay of some 2 s.
                    toStart.Tick += (s, e) => { toStart.Stop(); Press(Last<VideoForm>(), "btnToStart"); };
                    toStart.Start();
                    video.PlayVideo(t);
                    Chart chart = Field<Chart>(Last<VideoForm>(), "videoChart");
                    Assert.Equal(2, chart.Series.Count);
                    // Every series must again reach the last time, t[39] = 1.95 s.
                    Assert.All(chart.Series, s => Assert.Equal(t[39], s.Points.Last().XValue));
                }
                finally { video.Dispose(); }
            }
        }

        /// <summary>
        /// Also the mended faults: the buffered live series drew the first frame's line in place
        /// of the current one, and the axes of a live series or point plot left out the newest
        /// data.
        /// </summary>
        [Theory]
        [InlineData("point")]
        [InlineData("series")]
        [InlineData("series2")]
        [InlineData("matrix")]
        public void Video_LivePlots_ShowWhatTheCallerFeedsFrameByFrame(string plot)
        {
            var video = new Video();
            try
            {
                video.SetContrast(0);
                for (int k = 0; k < 3; k++)
                {
                    switch (plot)
                    {
                        // Point k has y 10 * k and x k, giving y values 0, 10, 20 at x 0, 1, 2.
                        case "point": video.AddRealTimePoint(0, 10 * k, k); break;
                        // The last frame, k = 2, holds y 2, 3, -2 at x 0, 1, 2, which is what the
                        // assertion below expects.
                        case "series": video.AddRealTimeSeries(0, V(0, 1, 2), V(k, k + 1, -k)); break;
                        case "series2": video.AddRealTimeSeries2(0, V(0, 1, 2), V(k, k + 1, -k)); break;
                        case "matrix":
                            // The block covers rows 40 to 49 and columns 10 + 15k to 19 + 15k:
                            // columns 10 to 19 in the first frame and 40 to 49 in the last.
                            var frame = new Matrix(50, 50); // black but for a white block that moves right
                            for (int i = 40; i < 50; i++)
                                for (int j = 10 + 15 * k; j < 20 + 15 * k; j++)
                                    frame[i, j] = 1;
                            video.AddRealTimeMatrix(frame);
                            break;
                    }
                }
                Chart chart = Field<Chart>(Last<VideoForm>(), "videoChart");
                if (plot == "matrix")
                    using (Bitmap shot = Shot(chart))
                    {
                        int w = shot.Width, h = shot.Height;
                        // The centre (row 25, column 25) lies outside every block.
                        Assert.True(shot.GetPixel(w / 2, h / 2).GetBrightness() < 0.1, "the frame was not drawn");
                        // At 9/10 of the width and height the sample falls in row 45 and column
                        // 45, inside the last frame's block.
                        Assert.True(shot.GetPixel(w * 9 / 10, h * 9 / 10).GetBrightness() > 0.9, "the last frame's block is not where it was fed");
                        // At 3/10 of the width the sample falls in column 15, where only the first
                        // frame's block was.
                        Assert.True(shot.GetPixel(w * 3 / 10, h * 9 / 10).GetBrightness() < 0.1, "the first frame's block is still shown");
                    }
                else
                {
                    Series s = chart.Series.Single();
                    // Points accumulate one a frame; a series frame replaces the previous one.
                    Assert.Equal(plot == "point" ? new[] { 0.0, 10, 20 } : new[] { 2.0, 3, -2 }, s.Points.Select(p => p.YValues[0]));
                    // The axes span the points shown, the newest included.
                    Axis x = chart.ChartAreas[0].AxisX, y = chart.ChartAreas[0].AxisY;
                    // x spans 0 to 2 in every case, with the maximum rounded to 9 places.
                    Assert.Equal((0.0, 2.0), (x.Minimum, Math.Round(x.Maximum, 9)));
                    // The y limits must equal the lowest and highest points shown: 0 to 20 for
                    // points, -2 to 3 for a series frame.
                    Assert.Equal((s.Points.Min(p => p.YValues[0]), s.Points.Max(p => p.YValues[0])), (y.Minimum, Math.Round(y.Maximum, 9)));
                }
            }
            finally { video.Dispose(); }
        }

        /// <summary>
        /// The mended faults: Play, >> or >| before a load threw; a time vector ending below half
        /// a second gave a window of no samples, so nothing was shown; a replay after one that ran
        /// to its end started past the last frame and threw, and Play after [] replayed nothing.
        /// </summary>
        [Theory]
        [InlineData("buttons before a load")]
        [InlineData("time ending below 0.5 s")]
        [InlineData("load again after the end")]
        [InlineData("stop and play after the end")]
        public void Video_ReplayFromAnyStart_EndsOnTheLastFrame(string start)
        {
            var video = new Video();
            try
            {
                // The times are 0, 0.1, 0.2 (ending below 0.5 s) or 0, 0.3, 0.6.
                Vector t = Range(3, start == "time ending below 0.5 s" ? 0.1 : 0.3);
                VideoForm form = Last<VideoForm>();
                // The buttons are pressed before any series is loaded, and PlayVideo must still
                // work afterwards.
                if (start == "buttons before a load")
                    foreach (string button in new[] { "btnPlay", "btnFastForward", "btnToEnd" })
                        Press(form, button);
                video.AddSeries(V(1, 2, 3));
                video.PlayVideo(t);
                if (start == "load again after the end")
                    video.PlayVideo(t);
                if (start == "stop and play after the end")
                {
                    Press(form, "btnStop");
                    Press(form, "btnPlay");
                }
                Chart chart = Field<Chart>(form, "videoChart");
                Assert.NotEmpty(chart.Series);
                // Every series must end on the last sample: x = t[2] and y = 3.
                Assert.All(chart.Series, s => Assert.Equal((t[2], 3.0), (s.Points.Last().XValue, s.Points.Last().YValues[0])));
            }
            finally { video.Dispose(); }
        }

        /// <summary>
        /// The mended faults: a [] pressed before a live stream kept it from ever being drawn, and
        /// a pause before the first buffered entry made the resume read a time stamp before it.
        /// </summary>
        [Theory]
        [InlineData("point", "btnStop")]
        [InlineData("series2", "btnStop")]
        [InlineData("series2", "btnPause")]
        public void Video_LiveStreamAfterStopOrPause_IsDrawn(string plot, string button)
        {
            var video = new Video();
            try
            {
                VideoForm form = Last<VideoForm>();
                // The button is pressed before any live data arrives.
                Press(form, button);
                for (int k = 0; k < 4; k++)
                {
                    if (k == 3 && button == "btnPause")
                        Press(form, "btnPause"); // resumes with three entries stored
                    // Point k is (k, k); a series2 frame is the two points (0, k) and (1, k).
                    if (plot == "point") video.AddRealTimePoint(0, k, k);
                    else video.AddRealTimeSeries2(0, V(0, 1), V(k, k));
                }
                // Single also checks that exactly one series was created for the stream.
                Assert.NotEmpty(Field<Chart>(form, "videoChart").Series.Single().Points);
            }
            finally { video.Dispose(); }
        }

        [Theory]
        [InlineData("series length differs from time")]
        [InlineData("matrix count differs from time")]
        [InlineData("replay after a live plot")]
        public void Video_RefusesMismatchedLengthsAndReplayAfterLivePlot(string refusal)
        {
            var video = new Video();
            try
            {
                switch (refusal)
                {
                    case "series length differs from time":
                        video.AddSeries(V(1, 2, 3));
                        // Three values against four times.
                        Assert.Throws<InvalidOperationException>(() => video.PlayVideo(Range(4, 0.01)));
                        break;
                    case "matrix count differs from time":
                        video.AddMatrix(Hill(4, 4));
                        video.AddMatrix(Hill(4, 4));
                        // Two matrices against three times.
                        Assert.Throws<InvalidOperationException>(() => video.PlayMatrixVideo(Range(3, 0.01)));
                        break;
                    case "replay after a live plot":
                        // After one live point, both replays are refused even though a series and
                        // a matrix are loaded.
                        video.AddRealTimePoint(0, 1, 0);
                        video.AddSeries(V(1, 2));
                        video.AddMatrix(Hill(4, 4));
                        Assert.Throws<InvalidOperationException>(() => video.PlayVideo(Range(2, 0.01)));
                        Assert.Throws<InvalidOperationException>(() => video.PlayMatrixVideo(Range(1, 0.01)));
                        break;
                }
            }
            finally { video.Dispose(); }
        }

        // ---- VectorEditor ----

        static void Edit(VectorEditor editor, int row, string text) =>
            Field<DataGridView>(editor, "dataGridView1").Rows[row].Cells[0].Value = text;

        /// <summary>
        /// The button is reached through its private field and clicked as a user would click it.
        /// </summary>
        static void Press(Form form, string button) => Field<Button>(form, button).PerformClick();

        [Fact]
        public void VectorEditor_Edit_ChangesTheValueAndThePlot()
        {
            // The editor is shown so that its grid edits and chart respond as they would on
            // screen.
            var editor = new VectorEditor(V(1.5, 2.5, 3.5));
            editor.Show();
            try
            {
                // The edit reaches both the stored value and the plotted point at once, before any
                // button is pressed.
                Edit(editor, 1, "42");
                Assert.Equal(42, editor.Database_value(1));
                Assert.Equal(42, Field<Chart>(editor, "chart1").Series[0].Points[1].YValues[0]);
                // Update hides the editor and keeps the edit.
                Press(editor, "btnUpdate");
                Assert.False(editor.Visible);
                Assert.Equal(new[] { 1.5, 42, 3.5 }, Enumerable.Range(0, 3).Select(editor.Database_value));
            }
            finally { editor.Close(); }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void VectorEditor_Cancel_RestoresTheValues(bool complex)
        {
            // The complex vector is built in every case but is only passed to the editor when
            // complex is true.
            var data = new ComplexVector(2);
            data[0] = new Complex(1, 2);
            data[1] = new Complex(-3, 0.5);
            var editor = complex ? new VectorEditor(data) : new VectorEditor(V(1.5, 2.5));
            editor.Show();
            try
            {
                // Complex values are typed in the form "(real,imaginary)".
                Edit(editor, 1, complex ? "(7,8)" : "42");
                if (complex)
                {
                    Assert.Equal((7.0, 8.0), (editor.Complex_database_value(1).Real, editor.Complex_database_value(1).Imaginary));
                    Press(editor, "btnCancel");
                    Assert.Equal((-3, 0.5), (editor.Complex_database_value(1).Real, editor.Complex_database_value(1).Imaginary));
                    Assert.Equal(-3, data[1].Real); // the caller's vector is not touched either
                }
                else
                {
                    Assert.Equal(42, editor.Database_value(1));
                    Press(editor, "btnCancel");
                    Assert.Equal(2.5, editor.Database_value(1));
                }
                // Cancel hides the editor as Update does.
                Assert.False(editor.Visible);
            }
            finally { editor.Close(); }
        }

        [Theory]
        [InlineData("number")]
        [InlineData("complex number, decimal comma culture")]
        [InlineData("decimal places")]
        public void VectorEditor_RefusesANonNumber_KeepsTheValueAndSaysSo(string refused)
        {
            // The culture is saved here and restored in the finally block; it is switched to de-DE
            // only for the complex case.
            CultureInfo culture = CultureInfo.CurrentCulture;
            bool complex = refused.StartsWith("complex");
            if (complex) CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var data = new ComplexVector(2);
            data[0] = new Complex(1, 2);
            data[1] = new Complex(-3, 0.5);
            var editor = complex ? new VectorEditor(data) : new VectorEditor(V(1.5, 2.5));
            editor.Show();
            try
            {
                using (var closer = new MessageBoxCloser())
                {
                    if (refused == "decimal places")
                    {
                        // A negative number of decimal places must be refused with one message
                        // box.
                        Field<TextBox>(editor, "txtDecimalPlaces").Text = "-1";
                        Press(editor, "btnRedraw");
                    }
                    else
                        Edit(editor, complex ? 1 : 0, "abc");
                    // Exactly one message box, whichever value was refused.
                    Assert.Equal(1, closer.Closed);
                }
                object cell = Field<DataGridView>(editor, "dataGridView1").Rows[complex ? 1 : 0].Cells[0].Value;
                if (complex)
                {
                    Assert.Equal((-3, 0.5), (editor.Complex_database_value(1).Real, editor.Complex_database_value(1).Imaginary));
                    // Under de-DE the cell text is still written with a point: "(-3,0.5)".
                    Assert.Equal("(-3,0.5)", cell);
                }
                else
                {
                    Assert.Equal(1.5, editor.Database_value(0));
                    Assert.Equal(1.5, Convert.ToDouble(cell));
                }
                if (refused == "decimal places")
                {
                    Edit(editor, 0, "42"); // later edits are heard again
                    Assert.Equal(42, editor.Database_value(0));
                }
            }
            finally
            {
                editor.Close();
                CultureInfo.CurrentCulture = culture;
            }
        }

        // ---- Vector and Matrix members the jobs rest on ----

        [Fact]
        public void Vector_IsMonotonic_MeansStrictlyIncreasing()
        {
            // Each step must rise: -1 < 0 < 2.5 < 7.
            Assert.True(V(-1, 0, 2.5, 7).IsMonotonic());
            Assert.False(V(0, 1, 1, 2).IsMonotonic()); // equal neighbours
            Assert.False(V(0, 1, 2, -1).IsMonotonic()); // a fall at the very end
        }

        [Fact]
        public void VectorAndMatrix_MinAndMax_HoldForAllNegativeAndAllPositiveValues()
        {
            Vector negative = V(-3, -1, -2), positive = V(5, 2, 9);
            // An all-negative vector must report a maximum below zero, -1.
            Assert.Equal((-3.0, -1.0), (negative.Min, negative.Max));
            // An all-positive vector must report a minimum above zero, 2.
            Assert.Equal((2.0, 9.0), (positive.Min, positive.Max));
            var m = new Matrix(2, 2);
            m[0, 0] = -4; m[0, 1] = -2; m[1, 0] = -7; m[1, 1] = -5;
            // The same holds for a matrix: all negative gives -7 to -2, and all positive gives 3
            // to 8.
            Assert.Equal((-7.0, -2.0), (m.Min, m.Max));
            var p = new Matrix(1, 2);
            p[0, 0] = 3; p[0, 1] = 8;
            Assert.Equal((3.0, 8.0), (p.Min, p.Max));
        }

        [Fact]
        public void Vector_LinearInterpolation_FollowsTheLineThroughTwoPoints()
        {
            Vector p0 = V(2, 1), p1 = V(6, 9); // slope 2
            // The line through (2, 1) and (6, 9) has slope 2, so x = 4 gives 1 + 2 * 2 = 5 and x =
            // 0 gives 1 - 2 * 2 = -3.
            Assert.Equal(5, p0.LinearInterpolation(p1, 4));
            Assert.Equal(-3, p0.LinearInterpolation(p1, 0)); // outside the pair too
        }
    }
}
