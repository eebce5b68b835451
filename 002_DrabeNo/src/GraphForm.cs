/*
 * Plots numeric vectors and matrices on one of two surfaces: the designer's line chart, which
 * holds series and scatter animations with their axes, and a Chart2D control that is created on
 * demand for contours and histograms. Each contour or histogram call drops the previous Chart2D,
 * adds a new one and hides the line chart. From then on, matrix_chart.Visible decides where
 * titles, labels, limits, intervals, annotations, printing and saving go. Series methods build up
 * data extents in m_xlims and m_ylims, and SetChartProperties turns those into axis ranges, label
 * formats and grid settings. A group of static routines traces one contour level cell by cell
 * across a grid, marking visited cells per level. Resizing scales every child control by the
 * form's relative size change.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DrabeNo;

public partial class GraphForm : Form
{
    /// <summary>
    /// Index of the next series to get a legend entry. AddLegend labels series in the order they
    /// were added and moves this on by one per call.
    /// </summary>
    private int no_legends_assigned;
    /// <summary>
    /// Horizontal [min, max] range shared by the series methods, SetChartProperties, the contour
    /// methods and the Change Axes dialog. Most series calls only widen it. AddLimits, the sliding
    /// phase of AddVideoSeries and AddXLimits on the contour chart overwrite it.
    /// </summary>
    private readonly double[] m_xlims;

    /// <summary>
    /// Vertical counterpart of m_xlims, kept under the same rules.
    /// </summary>
    private readonly double[] m_ylims;

    private string m_xlabel;

    private string m_ylabel;

    private string m_title;

    /// <summary>
    /// Last intervals passed to AddXInterval and AddYInterval, stored whichever chart received
    /// them.
    /// </summary>
    private double m_xinterval;
    private double m_yinterval;
    /// <summary>
    /// Most recently opened Change Axes and Resize Form dialogs. Each menu click creates a new one
    /// and replaces the reference.
    /// </summary>
    private ResizeForm m_resize;
    private ChangeFormSize m_changesize;
    /// <summary>
    /// Contour or histogram chart currently on the form. It is null until the first AddContours or
    /// AddHistogram call, and each such call replaces it with a new instance.
    /// </summary>
    private Chart2D chart2D1;
    /// <summary>
    /// Form width and height at the last scaled resize. GraphForm_Resize measures the next change
    /// from this base.
    /// </summary>
    private int CW, CH;

    /// <summary>
    /// Records the starting form size as the resize base and wires the resize and wheel-zoom
    /// handlers before any data arrives.
    /// </summary>
    public GraphForm()
    {
        InitializeComponent();
        CW = Width;
        CH = Height;
        Resize += GraphForm_Resize;
        matrix_chart.MouseWheel += chData_MouseWheel;
        // The designer's empty series would otherwise take the first legend.
        matrix_chart.Series.Clear();
        m_xlims = new double[2];
        m_ylims = new double[2];
        // Inverted sentinel limits: any real minimum is below 1e12 and any maximum is above -1e12,
        // so the first series' comparisons overwrite both ends.
        m_xlims[0] = 1e12;
        m_xlims[1] = -1e12;
        m_ylims[0] = 1e12;
        m_ylims[1] = -1e12;
    }

    void GraphForm_Resize(object sender, EventArgs e)
    {
        // Each child grows by the relative change since the last resize. Widening from 600 to 660
        // gives xratio 0.1, so a 300-pixel-wide control gains 30 pixels and one at Left 100 moves
        // to 110. Results are truncated to whole pixels.
        // A minimized form, or one whose size is unchanged, keeps its base, so restoring it
        // scales nothing.
        if (WindowState == FormWindowState.Minimized || (Width == CW && Height == CH))
            return;
        // One ratio per axis scales both the size and the position of every child, so each control
        // keeps its proportional place in the form.
        double xratio = (double)(Width - CW) / CW;
        double yratio = (double)(Height - CH) / CH;

        // Only direct children are scaled: the menu strip, the line chart and any Chart2D.
        // Controls nested inside them keep their own layout.
        foreach (Control ctrl in Controls)
        {
            ctrl.Width += (int)(ctrl.Width * xratio);
            ctrl.Height += (int)(ctrl.Height * yratio);
            ctrl.Left += (int)(ctrl.Left * xratio);
            ctrl.Top += (int)(ctrl.Top * yratio);
        }

        // Chart2D is redrawn after its new bounds are set. The line chart gets no explicit refresh
        // here.
        if (chart2D1 != null)
        {
            chart2D1.Refresh();
        }

        // The base moves to the new size, so the next ratio is relative to this size rather than
        // to the original one.
        CW = Width;
        CH = Height;
    }


    /// <summary>
    /// Draws the contour or histogram chart into the page's margin rectangle.
    /// printToolStripMenuItem_Click attaches this handler only when chart2D1 is showing.
    /// </summary>
    void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
        chart2D1.PrintToGraphics(e.Graphics, e.MarginBounds);
    }


    /// <summary>
    /// Animates v against t as a point series, sleeping for the real gap t[i + 1] - t[i] seconds
    /// between samples. The first phase grows the series to start points and widens the shared
    /// limits. The second phase slides a window of start points, so the axes track only the points
    /// in view.
    /// </summary>
    public void AddVideoSeries(Vector v, Vector t)
    {
        //
        //  Add Series.
        //
        var t_series = new Series();
        // The series joins the chart before any points are added, so each point appears as soon as
        // it is added.
        matrix_chart.Series.Add(t_series);

        t_series.ChartType = SeriesChartType.Point;

        double t_maximum = -1e12;
        double t_minimum = 1e12;
        double v_maximum = -1e12;
        double v_minimum = 1e12;
        int start;
        // Window size is the last time value rounded to an integer, capped at 20. A series ending
        // at t = 12.4 gets a window of 12 points, and one ending at 95 gets 20. The first loop
        // reads t[i + 1], so start must stay below t.Dim.
        if (t[t.Dim - 1] < 20) start = Convert.ToInt32(t[t.Dim - 1]);
        else start = 20;
        for (int i = 0; i < start; i++)
        {
            // Multiplying by 1000 turns the gap into milliseconds, so t must be non-decreasing.
            // The sleep happens before the point appears.
            Thread.Sleep(Convert.ToInt32(1000 * (t[i + 1] - t[i])));
            var point = new DataPoint(t[i], v[i]);
            t_series.Points.Add(point);
            if (v[i] > v_maximum) v_maximum = v[i];
            if (v[i] < v_minimum) v_minimum = v[i];
            if (t[i] < t_minimum) t_minimum = t[i];
            if (t[i] > t_maximum) t_maximum = t[i];
            if (t_minimum < m_xlims[0])
                m_xlims[0] = t_minimum;

            if (t_maximum > m_xlims[1])
                m_xlims[1] = t_maximum;

            if (v_minimum < m_ylims[0])
                m_ylims[0] = v_minimum;

            if (v_maximum > m_ylims[1])
                m_ylims[1] = v_maximum;

            // Axes, label formats and grid are reapplied on every point, so the view grows with
            // the data.
            SetChartProperties(true);
            // Update repaints the chart at once, so each point is drawn before the next sleep
            // rather than only when the method returns.
            matrix_chart.Update();
        }

        // Sliding phase: each new point enters and the oldest leaves, so the series keeps exactly
        // start points. With start 12, at i = 12 point 0 goes and the window holds points 1 to 12.
        for (int i = start; i < v.Dim; i++)
        {
            // The gap would need t[i + 1], which does not exist for the last sample, so that
            // sample is added without waiting.
            if (i < v.Dim - 1)
                Thread.Sleep(Convert.ToInt32(1000 * (t[i + 1] - t[i])));
            var point = new DataPoint(t[i], v[i]);
            t_series.Points.Add(point);
            t_series.Points.RemoveAt(0);
            t_maximum = -1e12;
            t_minimum = 1e12;
            v_maximum = -1e12;
            v_minimum = 1e12;
            // Extents are rebuilt from scratch over indices i - start + 1 to i, the same samples
            // the series now holds.
            for (int j = i - start + 1; j < i + 1; j++)
            {
                if (v[j] > v_maximum) v_maximum = v[j];
                if (v[j] < v_minimum) v_minimum = v[j];
                if (t[j] < t_minimum) t_minimum = t[j];
                if (t[j] > t_maximum) t_maximum = t[j];
            }

            // Limits are replaced rather than widened, so the axes follow the window and any
            // earlier series' ranges are dropped.
            m_xlims[0] = t_minimum;
            m_xlims[1] = t_maximum;
            m_ylims[0] = v_minimum;
            m_ylims[1] = v_maximum;
            SetChartProperties(true);
            matrix_chart.Update();
        }
    }

    /// <summary>
    /// Plots v against element position as a line. The series is hidden from the legend until
    /// AddLegend names it.
    /// </summary>
    public void AddSeries(Vector v)
    {
        //
        //  Turn the vector into data arrays for chart.
        //
        //  Add Series.
        //

        var series = new Series();
        var xdata = new double[v.Dim];
        var x = new Vector(v.Dim);
        double xMax = -1e12;
        double xMin = 1e12;
        double yMax = -1e12;
        double yMin = 1e12;
        // The x range is fixed at 1 to v.Dim, one unit per element, replacing the sentinels just
        // assigned. Only y comes from the data.
        xMin = 1;
        xMax = v.Dim;
        for (int c = 0; c < v.Dim; c++)
        {
            x[c] = c;
            xdata[c] = v[c];
            if (v[c] > yMax) yMax = v[c];
            if (v[c] < yMin) yMin = v[c];

            // Each point gets a Y value only; no X value is given.
            series.Points.Add(new[] { xdata[c] });
        }

        // Shared limits only widen, so several series share one axis range that covers them all.
        // Earlier y limits of 0 to 5 followed by this series with y in -2 to 3 give y limits of -2
        // to 5.
        if (xMin < m_xlims[0])
            m_xlims[0] = xMin;

        if (xMax > m_xlims[1])
            m_xlims[1] = xMax;

        if (yMin < m_ylims[0])
            m_ylims[0] = yMin;

        if (yMax > m_ylims[1])
            m_ylims[1] = yMax;

        // Runs after the limits are updated and before the series is added, so the axes already
        // reflect the new data.
        SetChartProperties(true);
        series.ChartType = SeriesChartType.Line;
        matrix_chart.Series.Add(series);
        // The series was just appended, so the last index is this series.
        matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
    }

    /// <summary>
    /// Same as AddSeries(v), but styled by SetSeriesProperties from the colour, style and weight
    /// strings.
    /// </summary>
    public void AddSeries(Vector v, string colour, string style, int weight)
    {
        //
        //  Turn the vector into data arrays for chart.
        //
        //  Add Series.
        //

        var series = new Series();
        var xdata = new double[v.Dim];
        var x = new Vector(v.Dim);
        double xMax = -1e12;
        double xMin = 1e12;
        double yMax = -1e12;
        double yMin = 1e12;

        xMin = 1;
        xMax = v.Dim;
        for (int c = 0; c < v.Dim; c++)
        {
            x[c] = c;
            xdata[c] = v[c];
            if (v[c] > yMax) yMax = v[c];
            if (v[c] < yMin) yMin = v[c];
            series.Points.Add(new[] { xdata[c] });
        }

        if (xMin < m_xlims[0])
            m_xlims[0] = xMin;

        if (xMax > m_xlims[1])
            m_xlims[1] = xMax;

        if (yMin < m_ylims[0])
            m_ylims[0] = yMin;

        if (yMax > m_ylims[1])
            m_ylims[1] = yMax;
        SetChartProperties(true);
        series.ChartType = SeriesChartType.Line;
        // Runs after the Line chart type is set, so a style of Point overrides it with a marker
        // series.
        SetSeriesProperties(series, colour, style, weight);
        matrix_chart.Series.Add(series);
        matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
    }

    /// <summary>
    /// Plots y against x as a line, pairing elements by index. The loop runs over x.Dim, so y needs
    /// at least as many elements as x.
    /// </summary>
    public void AddSeries(Vector x, Vector y)
    {
        //
        //  Turn the vector into data arrays for chart.
        //
        //  Add Series.
        //

        var series = new Series();
        var xdata = new double[x.Dim];
        var ydata = new double[y.Dim];
        double xMax = -1e12;
        double xMin = 1e12;
        double yMax = -1e12;
        double yMin = 1e12;

        for (int c = 0; c < x.Dim; c++)
        {
            xdata[c] = x[c];
            ydata[c] = y[c];
            if (x[c] > xMax) xMax = x[c];
            if (y[c] > yMax) yMax = y[c];
            if (x[c] < xMin) xMin = x[c];
            if (y[c] < yMin) yMin = y[c];
            var point = new DataPoint(xdata[c], ydata[c]);
            series.Points.Add(point);
        }

        if (xMin < m_xlims[0])
            m_xlims[0] = xMin;

        if (xMax > m_xlims[1])
            m_xlims[1] = xMax;

        if (yMin < m_ylims[0])
            m_ylims[0] = yMin;

        if (yMax > m_ylims[1])
            m_ylims[1] = yMax;

        SetChartProperties(true);

        series.ChartType = SeriesChartType.Line;
        matrix_chart.Series.Add(series);

        matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
    }

    // Set some visual details to the graph.
    public void AddSeries(Vector x, Vector y, string colour, string style, int weight)
    {
        // Like AddSeries(x, y), but no chart type is set here. SetSeriesProperties picks Line or
        // Point from style.
        var series = new Series();
        var xdata = new double[x.Dim];
        var ydata = new double[y.Dim];
        double xMax = -1e12;
        double xMin = 1e12;
        double yMax = -1e12;
        double yMin = 1e12;

        for (int c = 0; c < x.Dim; c++)
        {
            xdata[c] = x[c];
            ydata[c] = y[c];
            if (x[c] > xMax) xMax = x[c];
            if (y[c] > yMax) yMax = y[c];
            if (x[c] < xMin) xMin = x[c];
            if (y[c] < yMin) yMin = y[c];
            var point = new DataPoint(xdata[c], ydata[c]);
            series.Points.Add(point);
        }

        if (xMin < m_xlims[0])
            m_xlims[0] = xMin;

        if (xMax > m_xlims[1])
            m_xlims[1] = xMax;

        if (yMin < m_ylims[0])
            m_ylims[0] = yMin;

        if (yMax > m_ylims[1])
            m_ylims[1] = yMax;

        SetChartProperties(true);

        SetSeriesProperties(series, colour, style, weight);
        matrix_chart.Series.Add(series);

        matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
    }

    /// <summary>
    /// Contours z over its own index grid with seven levels between z.Min and z.Max. Column numbers
    /// run along x and row numbers along y.
    /// </summary>
    public void AddContours(Matrix z)
    {
        int m = z.Nrows;
        int n = z.Ncols;

        // A contour cell needs two rows and two columns of corners, so smaller matrices are
        // rejected before any chart state changes.
        if (m < 2 || n < 2)
            throw new InvalidOperationException(
                "A dimension of the matrix was less than two");


        //
        //    Define contour levels.
        // 
        int Nc = 7;
        double minimum = z.Min;
        double maximum = z.Max;

        var X = new Vector(n);
        var Y = new Vector(m);

        int c;
        for (c = 0; c < n; c++) X[c] = c;
        for (c = 0; c < m; c++) Y[c] = c;

        // For an m by n matrix the shared limits become 0 to n - 1 across and 0 to m - 1 down, the
        // values the Change Axes dialog later shows.
        AddLimits(X, Y);

        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        // A new Chart2D replaces the one just taken off the form. On the first call chart2D1 is
        // null and the removal does nothing.
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.Contour;
        chart2D1.ColorBar = true;
        chart2D1.NumberOfContours = Nc;
        chart2D1.NumberOfDecimalPlaces = 2;
        // Data extremes are passed separately from the matrix, and axis limits are given in index
        // units.
        chart2D1.AddExtrema(minimum, maximum);
        chart2D1.AddXAxisLimits(0, z.Ncols - 1);
        chart2D1.AddYAxisLimits(0, z.Nrows - 1);
        chart2D1.AddMatrixToPlot(z);


        Controls.Add(chart2D1);



        // Hiding the line chart sends later title, label, limit, annotation, print and save calls
        // to chart2D1. No method here shows the line chart again.
        matrix_chart.Visible = false;
        // Invalidate queues a repaint of the new chart.
        chart2D1.Invalidate();
    }

    /// <summary>
    /// As AddContours(z), but v supplies the contour levels and v.Dim sets how many there are.
    /// </summary>
    public void AddContours(Matrix z, Vector v)
    {
        int m = z.Nrows;
        int n = z.Ncols;

        if (m < 2 || n < 2)
            throw new InvalidOperationException(
                "A dimension of the matrix was less than two");

        var X = new Vector(n);
        var Y = new Vector(m);

        int c;
        for (c = 0; c < n; c++) X[c] = c;
        for (c = 0; c < m; c++) Y[c] = c;

        AddLimits(X, Y);
        double minimum = z.Min;
        double maximum = z.Max;


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.Contour;
        chart2D1.ColorBar = true;
        chart2D1.NumberOfContours = v.Dim;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddExtrema(minimum, maximum);
        chart2D1.AddXAxisLimits(0, z.Ncols - 1);
        chart2D1.AddYAxisLimits(0, z.Nrows - 1);
        chart2D1.AddMatrixToPlot(z);

        // LevelsProvided is set together with the level data, after the matrix has been added.
        chart2D1.LevelsProvided = true;
        chart2D1.AddLevelsData(v);


        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Contours z on the coordinates x and y with seven levels, using ContourXY. x pairs with
    /// columns and y with rows.
    /// </summary>
    public void AddContours(Matrix z, Vector x, Vector y)
    {
        // Shapes must match: a 5 by 8 matrix needs y of length 5 and x of length 8.
        if ((z.Ncols != x.Dim) || (z.Nrows != y.Dim))
            throw new InvalidOperationException(
                "There was an incompatibility between the size of X or Y and Z");

        double minimum = z.Min;
        double maximum = z.Max;


        // Limits are the first and last coordinates, not the smallest and largest. With x = 3, 2,
        // 1 the x limits are 3 and 1.
        AddLimits(x, y);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.ContourXY;
        chart2D1.ColorBar = true;
        chart2D1.NumberOfContours = 7;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddExtrema(minimum, maximum);
        // Axis limits use the same first and last coordinates that AddLimits stored.
        chart2D1.AddXAxisLimits(x[0], x[x.Dim - 1]);
        chart2D1.AddYAxisLimits(y[0], y[y.Dim - 1]);
        chart2D1.AddXData(x);
        chart2D1.AddYData(y);
        chart2D1.AddMatrixToPlot(z);

        Controls.Add(chart2D1);
        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// As AddContours(z, x, y), with levels taken from v and their count from v.Dim.
    /// </summary>
    public void AddContours(Matrix z, Vector x, Vector y, Vector v)
    {
        if ((z.Ncols != x.Dim) || (z.Nrows != y.Dim))
            throw new InvalidOperationException(
                "There was an incompatibility between the size of X or Y and Z");
        AddLimits(x, y);

        double minimum = z.Min;
        double maximum = z.Max;



        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.ContourXY;
        chart2D1.ColorBar = true;
        chart2D1.NumberOfContours = v.Dim;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddExtrema(minimum, maximum);
        chart2D1.AddXAxisLimits(x[0], x[x.Dim - 1]);
        chart2D1.AddYAxisLimits(y[0], y[y.Dim - 1]);
        chart2D1.AddXData(x);
        chart2D1.AddYData(y);
        chart2D1.AddMatrixToPlot(z);
        chart2D1.LevelsProvided = true;
        chart2D1.AddLevelsData(v);


        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Like AddContours(z, x, y) with nc levels, but without the shape check. Callers must pass x
    /// of length z.Ncols and y of length z.Nrows themselves.
    /// </summary>
    public void AddContours(Matrix z, Vector x, Vector y, int nc)
    {
        double minimum = z.Min;
        double maximum = z.Max;

        AddLimits(x, y);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.ContourXY;
        chart2D1.ColorBar = true;
        chart2D1.NumberOfContours = nc;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddExtrema(minimum, maximum);
        chart2D1.AddXAxisLimits(x[0], x[x.Dim - 1]);
        chart2D1.AddYAxisLimits(y[0], y[y.Dim - 1]);
        chart2D1.AddXData(x);
        chart2D1.AddYData(y);
        chart2D1.AddMatrixToPlot(z);

        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Contours with nc caller-chosen colours, one per level, and no colour bar. If nc and
    /// colors.Length differ, the method throws before anything changes.
    /// </summary>
    public void AddContours(Matrix z, Vector x, Vector y, int nc, System.Drawing.Color[] colors)
    {
        if (nc != colors.Length)
            throw new InvalidOperationException("There was an incompatibility between the number of contours " +
                                                "and the number of colours");
        double minimum = z.Min;
        double maximum = z.Max;

        AddLimits(x, y);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.ContourXY;
        chart2D1.ColorBar = false;
        chart2D1.LevelsProvided = false; // So the user selects the levels
        chart2D1.ColorsProvided = true; // The user provides the colour for chart
        chart2D1.NumberOfContours = nc;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddExtrema(minimum, maximum);
        chart2D1.AddXAxisLimits(x[0], x[x.Dim - 1]);
        chart2D1.AddYAxisLimits(y[0], y[y.Dim - 1]);
        chart2D1.AddXData(x);
        chart2D1.AddYData(y);
        chart2D1.AddColorsData(colors);
        chart2D1.AddMatrixToPlot(z);

        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Index-grid contours with nc levels and a Style string handed to Chart2D. nc must be at least
    /// 1 and z at least 2 by 2, checked before any state changes.
    /// </summary>
    public void AddContours(Matrix z, string style, int nc)
    {
        if (nc < 1 || z.Nrows < 2 || z.Ncols < 2)
            throw new InvalidOperationException(
                "The number of contours was less than one or a dimension of the matrix was less than two");
        double minimum = z.Min;
        double maximum = z.Max;

        int m = z.Nrows;
        int n = z.Ncols;

        var X = new Vector(n);
        var Y = new Vector(m);

        int c;

        for (c = 0; c < n; c++) X[c] = c;

        for (c = 0; c < m; c++) Y[c] = c;

        AddLimits(X, Y);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Contour plot of matrix";
        chart2D1.XLabel = "Column number";
        chart2D1.YLabel = "Row number";
        chart2D1.ChartType = ChartTypeEnum.Contour;
        chart2D1.ColorBar = true;
        chart2D1.NumberOfContours = nc;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddExtrema(minimum, maximum);
        chart2D1.AddXAxisLimits(0, z.Ncols - 1);
        chart2D1.AddYAxisLimits(0, z.Nrows - 1);
        chart2D1.AddMatrixToPlot(z);
        // Style is set after the matrix is added and before the chart joins the form.
        chart2D1.Style = style;
        Controls.Add(chart2D1);


        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Sorts hist into 10 bins spanning hist.Min to hist.Max and shows the counts on a new Chart2D.
    /// Fewer than 10 values are rejected first.
    /// </summary>
    public void AddHistogram(Vector hist)
    {
        //
        //  Histogram Vector hist has to be turned into proper histogram.
        //  
        if (hist.Dim < 10)
            throw new InvalidOperationException("Can not plot a histogram with less than 10 elements");
        //
        // Used Default vector 10 cause that is the amount of bins I have been using.
        //
        var bins = new Vector(10); // Length of bins vector.
        var freq = new Vector(10);

        // A fresh bins vector goes in. When it IsZero, Calculate_histogram_details computes
        // equal-width edges into it before counting.
        Calculate_histogram_details(hist, bins, freq);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Histogram of a vector";
        chart2D1.XLabel = "Value";
        chart2D1.YLabel = "Frequency";
        chart2D1.ChartType = ChartTypeEnum.Histogram;
        chart2D1.ColorBar = false;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddXAxisLimits(hist.Min, hist.Max);
        // The y axis runs from zero to the tallest bin count.
        chart2D1.AddYAxisLimits(0, freq.Max);
        chart2D1.AddHistogramVectors(bins, freq);

        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Like AddHistogram(hist), with noBins bins instead of 10.
    /// </summary>
    public void AddHistogram(Vector hist, Int32 noBins)
    {
        if (hist.Dim < 10)
            throw new InvalidOperationException("Can not plot a histogram with less than 10 elements");
        var bins = new Vector(noBins); // Length of bins vector.
        var freq = new Vector(noBins);

        Calculate_histogram_details(hist, bins, freq);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Histogram of a vector";
        chart2D1.XLabel = "Value";
        chart2D1.YLabel = "Frequency";
        chart2D1.ChartType = ChartTypeEnum.Histogram;
        chart2D1.ColorBar = false;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddXAxisLimits(hist.Min, hist.Max);
        chart2D1.AddYAxisLimits(0, freq.Max);
        chart2D1.AddHistogramVectors(bins, freq);

        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }


    /// <summary>
    /// Uses the caller's bins as edges. If they are all zero, equal-width edges are computed into
    /// that same vector, so the caller's vector is changed.
    /// </summary>
    public void AddHistogram(Vector hist, Vector bins)
    {
        if (hist.Dim < 10)
            throw new InvalidOperationException("Can not plot a histogram with less than 10 elements");
        var freq = new Vector(bins.Dim);

        Calculate_histogram_details(hist, bins, freq);


        //
        // Update chart, which is done this way because the user can toggle between chart types. Remove the contour chart and replace with the line chart.
        //

        Controls.Remove(chart2D1);
        chart2D1 = new Chart2D();
        chart2D1.Title = "Histogram of a vector";
        chart2D1.XLabel = "Value";
        chart2D1.YLabel = "Frequency";
        chart2D1.ChartType = ChartTypeEnum.Histogram;
        chart2D1.ColorBar = false;
        chart2D1.NumberOfDecimalPlaces = 2;
        chart2D1.AddXAxisLimits(hist.Min, hist.Max);
        chart2D1.AddYAxisLimits(0, freq.Max);
        chart2D1.AddHistogramVectors(bins, freq);

        Controls.Add(chart2D1);

        matrix_chart.Visible = false;
        chart2D1.Invalidate();
    }

    /// <summary>
    /// Fills freq with a count per bin, and fills bins with edges when they are all zero. Both
    /// vectors are written in place and must have the same length.
    /// </summary>
    void Calculate_histogram_details(Vector hist, Vector bins, Vector freq)
    {
        int no_of_bins = bins.Dim;

        if (bins.IsZero())
        {
            double minimum = hist.Min;
            double maximum = hist.Max;


            for (int bin = 0; bin < no_of_bins; bin++)
            {
                // Each edge sits at its fraction of the range. With min 0, max 10 and 10 bins the
                // edges are 0, 1, …, 9, so the last edge is one step below the maximum.
                bins[bin] = minimum + Convert.ToDouble(bin) / no_of_bins * (maximum - minimum);
            }
        }


        //
        //  Count each value in the first bin whose edge is not below it.
        //
        for (int x = 0; x < hist.Dim; x++)
        {
            int counter = 0;
            bool end = false;

            while (!end)
            {
                // With those edges, 0 goes to bin 0, 0.5 to bin 1 and 8.5 to bin 9.
                if (bins[counter] >= hist[x])
                {
                    end = true;
                }
                else
                {
                    counter++;
                    if (counter == no_of_bins) // Exceptional case.
                        end = true;
                }
            }

            // A value above every edge, such as 9.5 or 10 in that example, runs off the end and is
            // put in the last bin. Bin 9 therefore holds everything above 8.
            if (counter == no_of_bins) // Exceptional case.
                counter--;
            freq[counter]++;
        }
    }

    /// <summary>
    /// Finds the first cell, scanning rows and then columns, that is not yet marked in layer i of
    /// square_visited and has an edge the level crosses. It returns true with that cell's row,
    /// column and edge number, or false with the ref values untouched.
    /// </summary>
    private static bool FindContourStart(Matrix Z, int[,,] square_visited, int i, double level, ref int starti,
        ref int startj, ref int starts)
    {
        int Nrows = Z.Nrows;
        int Ncols = Z.Ncols;
        bool started = false;

        for (int istart = 0; istart < Nrows - 1 && !started; istart++)
        {
            for (int jstart = 0; jstart < Ncols - 1 && !started; jstart++)
            {
                if (square_visited[i, istart, jstart] == 0)
                {
                    // Corners in order are (i,j), (i,j+1), (i+1,j+1), (i+1,j). Edge k joins corner
                    // k to the next one, and edge 3 wraps back to corner 0. So edges 0 to 3 are
                    // the row i side, the column j+1 side, the row i+1 side and the column j side.
                    var isquare = new[] { istart, istart, istart + 1, istart + 1 };
                    var jsquare = new[] { jstart, jstart + 1, jstart + 1, jstart };

                    for (int k = 0; k < 4 && !started; k++)
                    {
                        int kup = (k < 3) ? k + 1 : 0;
                        // The test is inclusive at both ends, so a level equal to a corner value
                        // counts as crossing both edges that meet at that corner.
                        if (level >= Math.Min(Z[isquare[k], jsquare[k]], Z[isquare[kup], jsquare[kup]]))
                            if (level <= Math.Max(Z[isquare[k], jsquare[k]], Z[isquare[kup], jsquare[kup]]))
                            {
                                starti = istart;
                                startj = jstart;
                                starts = k;
                                started = true;
                                // break leaves the edge loop, and the started flag stops both cell
                                // loops.
                                break;
                            }
                    }
                }
            }
        }

        return started;
    }

    /// <summary>
    /// Traces one level line from the given edge of a starting cell. It adds a point to new_series
    /// each time it leaves a cell and moves into the neighbour across the exit edge. Cells are
    /// marked in layer Ncontour of square_visited. The trace ends at a marked neighbour, at the
    /// grid border, or in a cell with no crossed edge besides the entry.
    /// </summary>
    private static void ConstructContour(Series new_series, Vector X, Vector Y, Matrix Z, int[,,] square_visited,
        double level, int Ncontour,
        int starti, /* row number  */
        int startj, /* column number */
        int starts)
    {
        int Nrows = Z.Nrows;
        int Ncols = Z.Ncols;

        int iseries = starti;
        int jseries = startj;
        int s = starts;
        var dummy = new Vector(3) { [0] = 1 }.UnitVector;
        var isquare = new[] { iseries, iseries, iseries + 1, iseries + 1 };
        var jsquare = new[] { jseries, jseries + 1, jseries + 1, jseries };
        int kup = (starts < 3) ? starts + 1 : 0;
        double c1;
        var x = new Vector(3);
        // c1 is the fraction along the edge where the level falls. Corners of 5 and 9 with level 7
        // give c1 = 0.5, the midpoint. An edge flat within ZeroTolerance uses c1 = 1, the far
        // corner.
        if (Math.Abs(Z[isquare[kup], jsquare[kup]] - Z[isquare[starts], jsquare[starts]]) < Matrix.ZeroTolerance) c1 = 1;
        else
            c1 = (level - Z[isquare[starts], jsquare[starts]]) / (Z[isquare[kup], jsquare[kup]] - Z[isquare[starts], jsquare[starts]]);
        // Columns map to X and rows to Y, so the point's x comes from column coordinates and its y
        // from row coordinates.
        x[0] = X[jsquare[starts]] + c1 * (X[jsquare[kup]] - X[jsquare[starts]]);
        x[1] = Y[isquare[starts]] + c1 * (Y[isquare[kup]] - Y[isquare[starts]]);
        var point = new DataPoint(x[0], x[1]);
        new_series.Points.Add(point);
        bool cont;
        do
        {
            cont = false;
            var byes_index = new int[4];
            int bcounter = 0;
            var own_index = new int[4];
            int counter = 0;
            var bad_index = new int[4];
            int badcounter = 0;
            var isquare2 = new[] { iseries, iseries, iseries + 1, iseries + 1 };
            var jsquare2 = new[] { jseries, jseries + 1, jseries + 1, jseries };

            // Each crossed edge other than the entry edge s is sorted by the cell beyond it: an
            // unmarked grid cell (own_index), a cell already marked for this level (byes_index) or
            // a cell outside the grid (bad_index).
            for (int k = 0; k < 4; k++)
            {
                kup = (k < 3) ? k + 1 : 0;
                if (level >= Math.Min(Z[isquare2[k], jsquare2[k]], Z[isquare2[kup], jsquare2[kup]]))
                    if (level <= Math.Max(Z[isquare2[k], jsquare2[k]], Z[isquare2[kup], jsquare2[kup]]))
                        if (k != s)
                        {
                            cont = true;
                            int iadjacent = 0;
                            int jadjacent = 0;
                            int sadjacent = 0;
                            AdjacentSquareIndices(iseries, jseries, k, ref iadjacent, ref jadjacent,
                                ref sadjacent);
                            // A neighbour counts as interior when it is a cell of the grid, rows 0
                            // to Nrows - 2 and columns 0 to Ncols - 2. Any other neighbour is
                            // classed as boundary and ends the trace after its exit point.
                            if (iadjacent >= 0 && iadjacent < Nrows - 1 && jadjacent >= 0 && jadjacent < Ncols - 1)
                            {
                                if (square_visited[Ncontour, iadjacent, jadjacent] == 1)
                                {
                                    byes_index[k] = 1;
                                    bcounter++;
                                }
                                else
                                {
                                    own_index[k] = 1;
                                    counter++;
                                }
                            }
                            else
                            {
                                bad_index[k] = 1;
                                badcounter++;
                            }
                        }
            }

            if (cont)
            {
                // The current cell is marked before moving on, so later steps of this level see it
                // as visited.
                square_visited[Ncontour, iseries, jseries] = 1;
                // An unmarked neighbour takes priority. The exit point is added and the trace
                // moves on, entering the neighbour through the shared edge that
                // AdjacentSquareIndices returns in s.
                if (counter > 0)
                {
                    int s_end = 0;
                    // x, the point placed at the start of the trace, is passed as the reference
                    // for choosing among several candidate exits.
                    Vector exit_point = CalculateExitPoint(Z, X, Y, x, level, isquare2, jsquare2, own_index,
                        ref s_end);
                    var point2 = new DataPoint(exit_point[0], exit_point[1]);
                    new_series.Points.Add(point2);
                    // iseries and jseries go in by value and come back by ref. The values are
                    // copied at the call, so the switch reads the current cell before the refs
                    // overwrite it.
                    AdjacentSquareIndices(iseries, jseries, s_end, ref iseries, ref jseries, ref s);
                }
                else if (bcounter > 0)
                {
                    // Only marked neighbours are left: the line meets an already traced part of
                    // this level, so its last point is added and the trace stops.
                    int s_end = 0;
                    Vector exit_point = CalculateExitPoint(Z, X, Y, x, level, isquare2, jsquare2, byes_index,
                        ref s_end);
                    var point2 = new DataPoint(exit_point[0], exit_point[1]);
                    new_series.Points.Add(point2);
                    cont = false;
                }
                else
                {
                    // Only off-grid neighbours are left: the line leaves the grid, so its last
                    // point is added and the trace stops.
                    int s_end = 0;
                    Vector exit_point = CalculateExitPoint(Z, X, Y, x, level, isquare2, jsquare2, bad_index,
                        ref s_end);
                    var point2 = new DataPoint(exit_point[0], exit_point[1]);
                    new_series.Points.Add(point2);
                    cont = false;
                }
            }
        } while (cont);
    }

    /// <summary>
    /// Among the edges flagged 1 in validity_index, returns the crossing point whose Modulus from
    /// start is largest and sets s_end to that edge. Because max_distance starts at -1e12, the
    /// first flagged edge is always taken. If none is flagged, the returned vector keeps its
    /// initial values and s_end is unchanged.
    /// </summary>
    private static Vector CalculateExitPoint(Matrix Z, Vector X, Vector Y, Vector start, double level,
        int[] isquare2, int[] jsquare2, int[] validity_index, ref int s_end)
    {
        double max_distance = -1e12;
        double c1 = 1;
        var x = new Vector(3);
        for (int k = 0; k < 4; k++)
        {
            int kup = (k < 3) ? k + 1 : 0;
            if (validity_index[k] == 1)
            {
                var exit = new Vector(3);
                // Same interpolation as the entry point: c1 = (level - Z at corner k) / (Z at
                // corner k+1 - Z at corner k), or 1 on a flat edge.
                if (Math.Abs(Z[isquare2[kup], jsquare2[kup]] - Z[isquare2[k], jsquare2[k]]) <
                    Matrix.ZeroTolerance) c1 = 1;
                else
                    c1 = (level - Z[isquare2[k], jsquare2[k]]) / (Z[isquare2[kup], jsquare2[kup]] -
                                                                  Z[isquare2[k], jsquare2[k]]);
                exit[0] = X[jsquare2[k]] + c1 * (X[jsquare2[kup]] - X[jsquare2[k]]);
                exit[1] = Y[isquare2[k]] + c1 * (Y[isquare2[kup]] - Y[isquare2[k]]);
                double dist = (start - exit).Modulus;
                // The strict comparison keeps the earlier edge on a tie, so lower edge numbers win
                // equal distances.
                if (dist > max_distance)
                {
                    s_end = k;
                    max_distance = dist;
                    x[0] = exit[0];
                    x[1] = exit[1];
                }
            }
        }

        return x;
    }

    /// <summary>
    /// Maps leaving a cell through edge s to the neighbouring cell and the number that same edge
    /// has there. Leaving (3,4) through edge 1 gives (3,5), entered through edge 3. The neighbour
    /// may lie outside the grid; the caller checks. Values of s outside 0 to 3 leave the outputs
    /// unchanged.
    /// </summary>
    private static void AdjacentSquareIndices(int iseries, int jseries, int s, ref int iadj, ref int jadj,
        ref int sadj)
    {
        switch (s)
        {
            case 0:
                iadj = iseries - 1;
                jadj = jseries;
                sadj = 2;
                break;
            case 1:
                iadj = iseries;
                jadj = jseries + 1;
                sadj = 3;
                break;
            case 2:
                iadj = iseries + 1;
                jadj = jseries;
                sadj = 0;
                break;
            case 3:
                iadj = iseries;
                jadj = jseries - 1;
                sadj = 1;
                break;
        }
    }

    #region AddSeries

    /// <summary>
    /// Adds a contour line series of width 2, hidden from the legend and coloured by its level
    /// index c out of Nc. Colour runs from blue through yellow to magenta: with Nc = 6, c = 0 gives
    /// (0, 0, 255), c = 3 gives (255, 255, 0) and c = 6 gives (255, 0, 255).
    /// </summary>
    private void AddSeries(Series new_series, Vector X, Vector Y, int c, int Nc)
    {
        new_series.ChartType = SeriesChartType.Line;
        new_series.BorderWidth = 2;
        matrix_chart.Series.Add(new_series);
        matrix_chart.Series[matrix_chart.Series.Count - 1].IsVisibleInLegend = false;
        // halfc uses integer division. Each channel is 255 times a fraction of halfc, and every
        // fraction must stay within 0 to 1 for Convert.ToByte to accept the result. For even Nc
        // that holds for c from 0 to Nc.
        int halfc = Nc / 2;
        if (c <= halfc)
            matrix_chart.Series[matrix_chart.Series.Count - 1].Color = Color.FromArgb(
                Convert.ToByte(255 * Convert.ToDouble(c) / halfc),
                Convert.ToByte(255 * Convert.ToDouble(c) / halfc),
                Convert.ToByte(255 * Convert.ToDouble(halfc - c) / halfc));
        else
            matrix_chart.Series[matrix_chart.Series.Count - 1].Color = Color.FromArgb(255,
                Convert.ToByte(255 * Convert.ToDouble(Nc - c) / halfc),
                Convert.ToByte(255 * Convert.ToDouble(c - halfc) / halfc));
    }

    #endregion

    /// <summary>
    /// Overwrites the shared limits with the first and last element of each vector, unlike the
    /// series methods, which only widen them.
    /// </summary>
    private void AddLimits(Vector X, Vector Y)
    {
        m_xlims[0] = X[0];
        m_xlims[1] = X[X.Dim - 1];
        m_ylims[0] = Y[0];
        m_ylims[1] = Y[Y.Dim - 1];
    }

    // Returns a string to be used in AxisLabelStyle.Format. 
    private static string DetermineLabelAxisFormat(double max, double min)
    {
        string strFormat = "{0:";
        // The larger magnitude sets the scale. A max of 2500 gives log10 of about 3.4, rounded to
        // 3, so scientific format. A value of 0.004 gives about -2.4, rounded to -2, so fixed
        // format. Because of rounding, the switch falls near 316 and 0.0032 rather than at 1000
        // and 0.001.
        double num2 = Math.Max(Math.Abs(max), Math.Abs(min));
        int exponent;
        // Magnitudes below 1e-12, including all-zero data, take exponent -12 instead of Log10 of
        // zero, which lands them in the scientific branch.
        if (num2 < 1e-12)
            exponent = -12;
        else
            exponent = Convert.ToInt32(Math.Log10(num2));
        if (Math.Abs(exponent) >= 3)
            strFormat = strFormat + "0.###E+0}";
        else
            strFormat = strFormat + "###.###}";
        return strFormat;
    }

    /// <summary>
    /// Style Point gives a marker series with weight as the marker size. Any other style gives a
    /// line with that dash pattern and weight as its width, and unknown styles fall back to Solid.
    /// Colour names must match exactly, case included; anything else is black.
    /// </summary>
    private void SetSeriesProperties(Series new_series, string colour, string style, int weight)
    {
        if (style == "Point")
        {
            new_series.ChartType = SeriesChartType.Point;
            new_series.MarkerSize = weight;
        }
        else
        {
            new_series.ChartType = SeriesChartType.Line;

            switch (style)
            {
                case "Solid":
                    new_series.BorderDashStyle = ChartDashStyle.Solid;
                    break;
                case "Dash":
                    new_series.BorderDashStyle = ChartDashStyle.Dash;
                    break;
                case "DashDot":
                    new_series.BorderDashStyle = ChartDashStyle.DashDot;
                    break;
                case "DashDotDot":
                    new_series.BorderDashStyle = ChartDashStyle.DashDotDot;
                    break;
                case "Dot":
                    new_series.BorderDashStyle = ChartDashStyle.Dot;
                    break;
                default:
                    new_series.BorderDashStyle = ChartDashStyle.Solid;
                    break;
            }

            new_series.BorderWidth = weight;
        }

        switch (colour)
        {
            case "Black":
                new_series.Color = Color.Black;
                break;
            case "Red":
                new_series.Color = Color.Red;
                break;
            case "Blue":
                new_series.Color = Color.Blue;
                break;
            case "Yellow":
                new_series.Color = Color.Yellow;
                break;
            case "Green":
                new_series.Color = Color.Green;
                break;
            case "Cyan":
                new_series.Color = Color.Cyan;
                break;
            case "Magenta":
                new_series.Color = Color.Magenta;
                break;
            default:
                new_series.Color = Color.Black;
                break;
        }
    }

    /// <summary>
    /// Applies grid settings, label formats and axis ranges from m_xlims and m_ylims to the first
    /// chart area, so it must run after the limits are updated. The grid interval copies the tick
    /// mark interval so grid lines sit on the ticks.
    /// </summary>
    private void SetChartProperties(bool grid_on)
    {
        if (grid_on)
        {
            matrix_chart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            matrix_chart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
            matrix_chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            matrix_chart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            matrix_chart.ChartAreas[0].AxisX.MajorGrid.Interval = matrix_chart.ChartAreas[0].AxisX.MajorTickMark.Interval;
            matrix_chart.ChartAreas[0].AxisY.MajorGrid.Interval = matrix_chart.ChartAreas[0].AxisY.MajorTickMark.Interval;
        }
        else
        {
            matrix_chart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
            matrix_chart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
            matrix_chart.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
            matrix_chart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
        }

        // Label formats are recomputed from the current limits each time, so a later series with a
        // wider range can switch an axis to scientific labels.
        matrix_chart.ChartAreas[0].AxisX.LabelStyle.Format = DetermineLabelAxisFormat(m_xlims[0], m_xlims[1]);
        matrix_chart.ChartAreas[0].AxisY.LabelStyle.Format = DetermineLabelAxisFormat(m_ylims[0], m_ylims[1]);
        matrix_chart.ChartAreas[0].AxisX.Minimum = m_xlims[0];
        matrix_chart.ChartAreas[0].AxisX.Maximum = m_xlims[1] + 0.000000000001;
        matrix_chart.ChartAreas[0].AxisY.Minimum = m_ylims[0];
        matrix_chart.ChartAreas[0].AxisY.Maximum = m_ylims[1] + 0.000000000001;
        matrix_chart.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
        matrix_chart.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
    }

    /// <summary>
    /// Wheel up halves the visible range on both axes around the cursor, and wheel down resets the
    /// zoom. A delta of zero does nothing.
    /// </summary>
    private void chData_MouseWheel(object sender, MouseEventArgs e)
    {
        if (e.Delta < 0) // Scrolled down.
        {
            matrix_chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            matrix_chart.ChartAreas[0].AxisY.ScaleView.ZoomReset();
        }

        if (e.Delta > 0) // Scrolled up.
        {
            double xMin = matrix_chart.ChartAreas[0].AxisX.ScaleView.ViewMinimum;
            double xMax = matrix_chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum;
            double yMin = matrix_chart.ChartAreas[0].AxisY.ScaleView.ViewMinimum;
            double yMax = matrix_chart.ChartAreas[0].AxisY.ScaleView.ViewMaximum;

            // The new view is the cursor's value plus or minus a quarter of the current width.
            // With x shown from 0 to 100 and the cursor at 30, the view becomes 5 to 55.
            double posXStart = matrix_chart.ChartAreas[0].AxisX.PixelPositionToValue(e.Location.X) - (xMax - xMin) / 4;
            double posXFinish = matrix_chart.ChartAreas[0].AxisX.PixelPositionToValue(e.Location.X) + (xMax - xMin) / 4;
            double posYStart = matrix_chart.ChartAreas[0].AxisY.PixelPositionToValue(e.Location.Y) - (yMax - yMin) / 4;
            double posYFinish = matrix_chart.ChartAreas[0].AxisY.PixelPositionToValue(e.Location.Y) + (yMax - yMin) / 4;

            matrix_chart.ChartAreas[0].AxisX.ScaleView.Zoom(posXStart, posXFinish);
            matrix_chart.ChartAreas[0].AxisY.ScaleView.Zoom(posYStart, posYFinish);

            // The scroll step is a sixth of the new range, about 8.3 units in that example.
            matrix_chart.ChartAreas[0].AxisX.ScaleView.SmallScrollSize = (posXFinish - posXStart) / 6;
            matrix_chart.ChartAreas[0].AxisY.ScaleView.SmallScrollSize = (posYFinish - posYStart) / 6;
        }
    }

    #region Add Annotation Labels to Graphform

    /// <summary>
    /// On the line chart each call adds another title. On Chart2D it replaces the title and
    /// repaints. The text is also kept in m_title.
    /// </summary>
    public void AddTitle(string title)
    {
        if (matrix_chart.Visible)
            matrix_chart.Titles.Add(title);
        else
        {
            chart2D1.Title = title;
            chart2D1.Invalidate();
        }

        m_title = title;
    }


    /// <summary>
    /// Sets the x axis title on whichever chart is showing and keeps the text in m_xlabel.
    /// </summary>
    public void AddXLabel(string xLabel)
    {
        if (matrix_chart.Visible)
            matrix_chart.ChartAreas[0].AxisX.Title = xLabel;
        else
            chart2D1.XLabel = xLabel;
        m_xlabel = xLabel;
    }


    public void AddYLabel(string yLabel)
    {
        if (matrix_chart.Visible)
            matrix_chart.ChartAreas[0].AxisY.Title = yLabel;
        else
            chart2D1.YLabel = yLabel;
        m_ylabel = yLabel;
    }

    /// <summary>
    /// On the line chart this sets the axis directly and leaves m_xlims alone, so the next
    /// SetChartProperties call, made by any AddSeries, resets the axis to the data limits. On
    /// Chart2D the limits are also stored, so the Change Axes dialog shows them.
    /// </summary>
    public void AddXLimits(double left, double right)
    {
        if (matrix_chart.Visible)
        {
            matrix_chart.ChartAreas[0].AxisX.Minimum = left;
            matrix_chart.ChartAreas[0].AxisX.Maximum = right;
        }
        else
        {
            m_xlims[0] = left;
            m_xlims[1] = right;
            chart2D1.AddXAxisLimits(left, right);
        }
    }


    /// <summary>
    /// Same split as AddXLimits, for the y axis.
    /// </summary>
    public void AddYLimits(double bottom, double top)
    {
        if (matrix_chart.Visible)
        {
            matrix_chart.ChartAreas[0].AxisY.Minimum = bottom;
            matrix_chart.ChartAreas[0].AxisY.Maximum = top;
        }
        else
        {
            m_ylims[0] = bottom;
            m_ylims[1] = top;
            chart2D1.AddYAxisLimits(bottom, top);
        }
    }

    public void AddXInterval(double interval)
    {
        if (matrix_chart.Visible)
        {
            matrix_chart.ChartAreas[0].AxisX.Interval = interval;
        }
        else
            chart2D1.XInterval = interval;
        m_xinterval = interval;
    }


    public void AddYInterval(double interval)
    {
        if (matrix_chart.Visible)
        {
            matrix_chart.ChartAreas[0].AxisY.Interval = interval;
        }
        else
            chart2D1.YInterval = interval;
        m_yinterval = interval;
    }

    /// <summary>
    /// On the line chart this removes titles, custom labels and every series, but leaves
    /// annotations and the shared limits. On Chart2D it sets the Clear flag and repaints, leaving
    /// the control on the form.
    /// </summary>
    public void Clear()
    {
        if (matrix_chart.Visible)
        {
            matrix_chart.Titles.Clear();
            matrix_chart.ChartAreas[0].AxisX.CustomLabels.Clear();
            matrix_chart.ChartAreas[0].AxisY.CustomLabels.Clear();
            matrix_chart.Series.Clear();
        }
        else
        {
            chart2D1.Clear = true;
            chart2D1.Invalidate();
        }
    }

    /// <summary>
    /// Passes the fill options to Chart2D. While the line chart is showing, the call has no effect.
    /// </summary>
    public void Fill(bool fill, bool fillAndContour, int fillSensitivity)
    {
        // This only works with contours.
        if (!matrix_chart.Visible)
        {
            if (fill)
                chart2D1.Fill = true;
            else
                chart2D1.Fill = false;

            if (fillAndContour)
                chart2D1.FillAndContour = true;
            else
                chart2D1.FillAndContour = false;
            chart2D1.FillSensitivity = fillSensitivity;
        }
    }

    /// <summary>
    /// Names series in the order they were added, one per call: the first call labels series 0 and
    /// the second series 1. Calls beyond the number of series are ignored.
    /// </summary>
    public void AddLegend(string legend)
    {
        if (no_legends_assigned < matrix_chart.Series.Count)
        {
            matrix_chart.Series[no_legends_assigned].IsVisibleInLegend = true;
            matrix_chart.Series[no_legends_assigned].LegendText = legend;
            no_legends_assigned++;
        }
    }


    //
    //  Here Onwards are annotation entities.
    //

    public void AddAnnotation(double x, double y, string text)
    {
        // On the line chart, a text annotation is anchored with its bottom-left corner at (x, y).
        // On Chart2D, an Annotation is added to its list instead.
        if (matrix_chart.Visible)
        {
            var ann = new TextAnnotation();
            ann.Text = text;
            ann.IsSizeAlwaysRelative = false;
            ann.AnchorAlignment = ContentAlignment.BottomLeft;
            matrix_chart.Annotations.Add(ann);
            // Axes are attached after the annotation joins the collection. With both axes set and
            // IsSizeAlwaysRelative false, the anchor is read in data units.
            matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AxisX = matrix_chart.ChartAreas[0].AxisX;
            matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AxisY = matrix_chart.ChartAreas[0].AxisY;
            matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AnchorX = x;
            matrix_chart.Annotations[matrix_chart.Annotations.Count - 1].AnchorY = y;
        }
        else
        {
            var annotation = new Annotation(x, y, text);
            chart2D1.Annotations.Add(annotation);
        }
    }

    /// <summary>
    /// Forwards to chart2D1 with no visibility check, so a contour or histogram chart must already
    /// exist.
    /// </summary>
    public void AddImage(string imageName, Bitmap imageToAdd, int blend)
    {
        chart2D1.AddImage(imageName, imageToAdd, blend);
    }

    #endregion

    #region ToolStripMenuItems

    /// <summary>
    /// The line chart prints through its own printing support, which shows a print dialog first.
    /// Chart2D prints through a PrintDocument whose page handler draws it into the margins.
    /// </summary>
    private void printToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (matrix_chart.Visible)
        {
            matrix_chart.Printing.Print(true);
            return;
        }

        PrintDocument pdoc = new PrintDocument();

        pdoc.PrintPage += printDocument1_PrintPage;

        var printDialog = new PrintDialog
        {
            Document = pdoc
        };

        // Printing happens only if the dialog is accepted.
        if (printDialog.ShowDialog() == DialogResult.OK)
        {
            pdoc.Print();
        }
    }

    #endregion

    #region ToolStripMenuItems

    /// <summary>
    /// Opens a new Change Axes dialog bound to this form, then fills it with the shared limits once
    /// it is already shown.
    /// </summary>
    private void resizeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        m_resize = new ResizeForm(this);
        m_resize.Show();

        if (matrix_chart.Visible)
        {
            m_resize.XMin = m_xlims[0];
            m_resize.XMax = m_xlims[1];
            m_resize.YMin = m_ylims[0];
            m_resize.YMax = m_ylims[1];
        }
        else if (chart2D1.ChartType == ChartTypeEnum.Histogram)
        {
            m_resize.XMin = m_xlims[0] + 1;
            m_resize.XMax = m_xlims[1] + 1;
            m_resize.YMin = m_ylims[0] + 1;
            m_resize.YMax = m_ylims[1] + 1;
        }
        else
        {
            m_resize.XMin = m_xlims[0];
            m_resize.XMax = m_xlims[1];
            m_resize.YMin = m_ylims[0];
            m_resize.YMax = m_ylims[1];
        }
    }


    /// <summary>
    /// Give access to the current Chart2D, which is null before any contour or histogram call, and
    /// to the designer's line chart.
    /// </summary>
    public Chart2D chart => chart2D1;
    public Chart lineChart => matrix_chart;


    /// <summary>
    /// Saves whichever chart is showing as an image, picking the format from the file name's
    /// extension.
    /// </summary>
    private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        var saveFileDialog1 = new SaveFileDialog();
        saveFileDialog1.Filter =
            "PNG files (*.png) | *.png | JPEG files (*.jpeg) | *.jpeg | Tiff files (*.tiff) | *.tiff | Giff files (*.gif) | " +
            "*.gif | EMF files (*.emf) | *.emf | BMP files (*.bmp) | *.bmp";

        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        {
            string t = saveFileDialog1.FileName;
            // The text after the last dot, trimmed, picks the format and must be lower case.
            // report.png saves as PNG, but report.PNG, report.jpg or a name with no dot fall back
            // to JPEG. With no dot, LastIndexOf gives -1, so the whole name is used.
            string u = t.Substring(t.LastIndexOf(".") + 1).Trim();

            if (matrix_chart.Visible)
            {
                switch (u)
                {
                    case "png":
                        matrix_chart.SaveImage(t, ChartImageFormat.Png);
                        break;
                    case "jpeg":
                        matrix_chart.SaveImage(t, ChartImageFormat.Jpeg);
                        break;
                    case "tiff":
                        matrix_chart.SaveImage(t, ChartImageFormat.Tiff);
                        break;
                    case "bmp":
                        matrix_chart.SaveImage(t, ChartImageFormat.Bmp);
                        break;
                    case "gif":
                        matrix_chart.SaveImage(t, ChartImageFormat.Gif);
                        break;
                    case "emf":
                        matrix_chart.SaveImage(t, ChartImageFormat.Emf);
                        break;
                    default:
                        matrix_chart.SaveImage(t, ChartImageFormat.Jpeg);
                        break;
                }
            }
            else
            {
                // Chart2D is rendered into a bitmap the size of the control, and the using
                // declaration disposes it when the else block ends.
                using var b = new Bitmap(chart2D1.Width, chart2D1.Height);
                chart2D1.DrawToBitmap(b, new Rectangle(0, 0, b.Width, b.Height));
                switch (u)
                {
                    case "png":
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case "jpeg":
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case "tiff":
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                    case "bmp":
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case "gif":
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case "emf":
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Emf);
                        break;
                    default:
                        b.Save(t, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Opens a new Resize Form dialog bound to this form; no values are passed to it.
    /// </summary>
    private void resizeFormToolStripMenuItem_Click(object sender, EventArgs e)
    {
        m_changesize = new ChangeFormSize(this);
        m_changesize.Show();
    }

    #endregion
}
