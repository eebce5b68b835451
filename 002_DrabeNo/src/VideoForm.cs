using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using System.Diagnostics;

namespace DrabeNo
{
    /// <summary>
    /// Playback and live plotting run on the UI thread and call Application.DoEvents between
    /// frames. That is how the button handlers can change the m_pause, m_stop and step flags while
    /// a playback loop is still inside its method.
    /// </summary>
    public class VideoForm : Form
    {
        bool m_pause;                                       //   Playback will pause if this is true
        bool m_stop;                                        //   Playback will stop if this is true and exit the function
        bool m_step;                                        //   Playback will pause and step forward if this is true
        bool m_stepBack;                                    //   Playback will pause and step back if this is true
        bool m_realtimestarted;                             //   Is set to true a real-time series is started
        int m_indexOfCurrentSeriesStart;                    //   To determine the point at which the plot is cleared to plot real time series
        bool m_xlimsprovided;                               //   True if xlims are provided
        bool m_ylimsprovided;                               //   True if ylims are provided
        double[] m_xlims = new double[2];                   //   contains the x axis limits
        double[] m_ylims = new double[2];                   //   contains the y axis limits
        /// <summary>
        /// m_iloop is shared. It is the frame index during playback and the sample counter of
        /// series 0 in AddRealTimePoint. Button handlers move it directly.
        /// </summary>
        int m_istart, m_iloop, m_iend;                      //   To iterate on the while loop
        int m_iWindowLength;                                //   Window size for the rolling x-axis
        int m_noLegendsAssigned;                            //   To count the number of legends assigned for formatting
        List<Vector> m_vectorsToPlay;                       //   An internal list of vectors holding info to play
        List<Matrix> m_matricesToPlay;                      //   An internal list of matrices holding info to play
        List<string> m_legends;                             //   A list of legends
        Vector m_timeToPlay;                                //   Used for timing playback
        string m_title;                                     //   stores chart title
        string m_xlabel;                                    //   stores chart x-axis label
        string m_ylabel;                                    //   stores chart y-axis label
        /// <summary>
        /// The floor grey level for matrices; the default of 127 maps zero to mid-grey.
        /// </summary>
        byte m_contrast = 127;                              //   Grey scale contrast
        bool m_displayLegends = true;                       //   If true, legends are displayed
        List<Series> m_realTimeSeries;                      //   Series of points that is to be processed 
        List<long> m_timestamps;                            //   List of time stamps
        List<int> m_realTimeSeriesIndices;                  //   List of indices
        /// <summary>
        /// m_writeIndex counts stored live entries and m_readIndex counts entries drawn. Each write
        /// is followed by at most one read, so m_readIndex never exceeds m_writeIndex.
        /// </summary>
        int m_readIndex;                                    //   Variable to be used to split between producer and consumer
        int m_writeIndex;                                   //   Variable to be user to split between producer and consumer
        Stopwatch m_timer;                                  //   Timekeeper
        int CW, CH;                                         //   Last known form width and height
        
        public VideoForm()
        
        {
            InitializeComponent();
            m_vectorsToPlay = new List<Vector>();
            m_matricesToPlay = new List<Matrix>();
            m_legends = new List<string>();
            m_xlimsprovided = false;
            m_ylimsprovided = false;
            // Subscribed after InitializeComponent, and CW and CH are then taken from the designer
            // size, so the first ratio is measured from that size.
            Resize += VideoForm_Resize;
            FormClosing += VideoForm_OnClosing;
            FormClosed += VideoForm_Unload;
            CW = Width;
            CH = Height;
        }

        ///Resize is initially called when the form is created, thereafter it resizes the controls if the size is changed
        void VideoForm_Resize(object sender, EventArgs e)
        {
            // Changes are relative to the last size. Example: width 844 to 1266 gives 0.5, so a
            // 100-pixel control grows by 50 and its left edge moves by half its offset. Casting to
            // int drops fractional pixels on each resize.
            double ReW = ((double)Width - CW) / CW;
            double ReH = ((double)Height - CH) / CH; 
            foreach (Control con in Controls)
            {
                con.Width += (int)(con.Width * ReW);
                con.Height += (int)(con.Height * ReH);
                con.Left += (int)(con.Left * ReW);
                con.Top += (int)(con.Top * ReH);
            }
            CW = Width;
            CH = Height;
        }

        /// Adds the list of (chronologically obtained) vectors to video later to be played back -- Added is the vector "pool"
        /// <param name="vectorSeries">a series of vectors</param>
        /// <param name="t">time</param>
        public void AddVideoSeries(List<Vector> vectorSeries, Vector t)
        {
            // Series are appended to the pool and the pool is never cleared here, so repeated
            // calls accumulate.
            for (int j=0;j < vectorSeries.Count; j++)
            {
                m_vectorsToPlay.Add(vectorSeries[j]);
            }

            m_timeToPlay = t;
            // The window length is counted in samples, taken from the last time value capped at
            // 20 and at least 1. Example: a last time of 7.6 gives a window of 8, one of 0.3 a
            // window of 1.
            if (t[t.Dim-1] < 20)
            {
                m_iWindowLength = Math.Max(1, Convert.ToInt32(t[t.Dim - 1]));
            }
            else
            {
                m_iWindowLength = 20;
            }
            
            btnPlay.Enabled = false;
            // Runs synchronously and returns only when playback ends or is stopped. It starts from
            // the current m_iloop, which this method does not reset, or from the first frame once
            // a playback ran to its end.
            Perform_playback(m_vectorsToPlay, t);
        }

        /// Adds the list of (chronologically obtained) matrices to video later to be played back  -- Added to the matrix "pool"
        /// <param name="matrixSeries">A series of matrices</param>
        /// <param name="t">time</param>
        public void AddMatrixToPlay(List<Matrix> matrixSeries, Vector t)
        {
            for (int j = 0; j < matrixSeries.Count; j++)
            {
                m_matricesToPlay.Add(matrixSeries[j]);
            }

            m_timeToPlay = t;
            if (t[t.Dim - 1] < 20)
            {
                m_iWindowLength = Math.Max(1, Convert.ToInt32(t[t.Dim - 1]));
            }
            else
            {
                m_iWindowLength = 20;
            }

            // Play stays disabled until Stop re-enables it.
            btnPlay.Enabled = false;
            Perform_playback(m_matricesToPlay, t);            
        }

        /// Adds a new series to be plotted in real time, call continously
        /// <param name="index">Index for the line</param>
        /// <param name="x">x-axis in Vector form</param>
        /// <param name="y">y-axis in Vector form</param>
        public void AddRealTimeSeries(int index, Vector x, Vector y)
        {
            double xmaxsofar = -10E11;
            double xminsofar = 10E11;
            double ymaxsofar = -10E11;
            double yminsofar = 10E11;

            // Index 0 starts a new frame: all series, notes and the legend counter are dropped.
            // Lines must then arrive as 0, 1, 2, … with no gaps, because a new index is appended
            // at position Count and then used as a list position.
            if (index==0)
            {
                m_realTimeSeries = new List<Series>();
                if (videoChart != null)
                {
                    if (videoChart.Series != null)
                    {
                        videoChart.Series.Clear();
                    }
                    if (videoChart.Annotations != null)
                    {
                        videoChart.Annotations.Clear();
                    }
                }
                m_noLegendsAssigned = 0;
            }
            if (index >= m_realTimeSeries.Count)
            {
                m_realTimeSeries.Add(new Series());
                videoChart.Series.Add(m_realTimeSeries[index]);
                m_realTimeSeries[index].ChartType = SeriesChartType.FastLine;
                m_realTimeSeries[index].IsVisibleInLegend = true;
            }

            // x must have at least y.Dim elements; pairs are taken by position.
            for (int j=0;j<y.Dim;j++)
            {
                DataPoint dp = new DataPoint(x[j], y[j]);
                if (m_realTimeSeries[index].Points != null)
                {
                    m_realTimeSeries[index].Points.Add(dp);
                }
            }
            if (m_realTimeSeries[index].Points != null)
            {
                // Limits are seeded from the first point of series 0, so that series must hold at
                // least one point. All points of all series are rescanned on every call, so the
                // cost grows with the data.
                ymaxsofar = m_realTimeSeries[0].Points[0].YValues[0];
                yminsofar = m_realTimeSeries[0].Points[0].YValues[0];
                xminsofar = m_realTimeSeries[0].Points[0].XValue;
                xmaxsofar = m_realTimeSeries[0].Points[0].XValue;
                for (int i = 0; i < m_realTimeSeries.Count; i++)
                {
                    for (int j = 0; j < m_realTimeSeries[i].Points.Count; j++)
                    {
                        if (m_realTimeSeries[i].Points[j].YValues[0] > ymaxsofar)
                        {
                            ymaxsofar = m_realTimeSeries[i].Points[j].YValues[0];
                        }
                        if (m_realTimeSeries[i].Points[j].YValues[0] < yminsofar)
                        {
                            yminsofar = m_realTimeSeries[i].Points[j].YValues[0];
                        }

                        if (m_realTimeSeries[i].Points[j].XValue < xminsofar)
                        {
                            xminsofar = m_realTimeSeries[i].Points[j].XValue;
                        }
                        if (m_realTimeSeries[i].Points[j].XValue > xmaxsofar)
                        {
                            xmaxsofar = m_realTimeSeries[i].Points[j].XValue;
                        }
                    }
                }

                m_xlims[0] = xminsofar;
                m_xlims[1] = xmaxsofar;
                m_ylims[0] = yminsofar;
                m_ylims[1] = ymaxsofar;
                SetChartProperties(true);
                
            }
            
            // Update repaints at once and DoEvents lets the window and buttons respond, since the
            // caller holds the UI thread.
            videoChart.Update();
            Application.DoEvents();
        }

        /// Adds a new series to be plotted in real time, call continously
        /// <param name="index">Index for the line</param>
        /// <param name="x">x-axis in Vector form</param>
        /// <param name="y">y-axis in Vector form</param>
        /// <param name="color">color of the plot</param>
        /// <param name="style">style of the plot</param>
        /// <param name="weight">weight of the plot</param>
        public void AddRealTimeSeries(int index, Vector x, Vector y, string color, string style, int weight)
        {
            if (index == 0)
            {
                m_realTimeSeries = new List<Series>();
                if (videoChart != null)
                {
                    // Legends[0] is guarded because Clear() removes every legend from the chart.
                    if (videoChart.Legends.Count > 0)
                    {
                        if (m_displayLegends)
                        {
                            videoChart.Legends[0].Enabled = true;
                        }
                        else
                        {
                            videoChart.Legends[0].Enabled = false;
                        }
                    }
                    if (videoChart.Series != null)
                    {
                        videoChart.Series.Clear();
                    }
                    if (videoChart.Annotations != null)
                    {
                        videoChart.Annotations.Clear();
                    }
                    // Limits start inverted, with the minimum huge and the maximum tiny, so the
                    // first point scanned replaces both. Within a frame the limits then only
                    // widen.
                    m_xlims[0] = 10E11;
                    m_xlims[1] = -10E11;
                    m_ylims[0] = 10E11;
                    m_ylims[1] = -10E11;
                }
                m_noLegendsAssigned = 0;
            }
            if (index >= m_realTimeSeries.Count)
            {
                
                m_realTimeSeries.Add(new Series());
                SetSeriesProperties(m_realTimeSeries[index], color, style, weight);
                videoChart.Series.Add(m_realTimeSeries[index]);
                m_realTimeSeries[index].IsVisibleInLegend = true;
            }

            for (int j = 0; j < y.Dim; j++)
            {
                DataPoint dp = new DataPoint(x[j], y[j]);
                if (m_realTimeSeries[index].Points != null)
                {
                    m_realTimeSeries[index].Points.Add(dp);
                }
            }
            if (m_realTimeSeries[index].Points != null)
            {
                if (m_realTimeSeries.Count > 0)
                {
                    // Only the series just extended is scanned and merged into the running limits.
                    // This avoids rescanning every series on each call.
                    for (int j = 0; j < m_realTimeSeries[index].Points.Count; j++)
                    {
                        if (m_realTimeSeries[index].Points[j].YValues[0] > m_ylims[1])
                        {
                            m_ylims[1] = m_realTimeSeries[index].Points[j].YValues[0];
                        }
                        if (m_realTimeSeries[index].Points[j].YValues[0] < m_ylims[0])
                        {
                            m_ylims[0] = m_realTimeSeries[index].Points[j].YValues[0];
                        }
                        if (m_realTimeSeries[index].Points[j].XValue < m_xlims[0])
                        {
                            m_xlims[0] = m_realTimeSeries[index].Points[j].XValue;
                        }
                        if (m_realTimeSeries[index].Points[j].XValue > m_xlims[1])
                        {
                            m_xlims[1] = m_realTimeSeries[index].Points[j].XValue;
                        }
                    }
                }
                else
                {
                    m_ylims[1] = m_realTimeSeries[0].Points[0].YValues[0];
                    m_ylims[0] = m_realTimeSeries[0].Points[0].YValues[0];
                    m_xlims[0]  = m_realTimeSeries[0].Points[0].XValue;
                    m_xlims[1] = m_realTimeSeries[0].Points[0].XValue;
                }
                SetChartProperties(true);

            }

            videoChart.Update();
            Application.DoEvents();
        }

        /// <summary>
        /// "Point" uses weight as the marker size; any other style draws a line with weight as its
        /// width. Names match case-sensitively. An unknown style gives a solid line and an unknown
        /// colour gives black.
        /// </summary>
        void SetSeriesProperties(Series new_series, string colour, string style, int weight)
        {
            if (style == "Point")
            {
                new_series.ChartType = SeriesChartType.Point;
                new_series.MarkerSize = weight;
            }
            else
            {
                new_series.ChartType = SeriesChartType.FastLine;
                switch(style)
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
                case "White":
                    new_series.Color = Color.White;
                    break;
                default:
                    new_series.Color = Color.Black;
                    break;
            }
        }
        
        /// Adds a new matrix to be plotted in real time, call continously
        /// <param name="m">Matrix of points</param>
        public void AddRealTimeMatrix(Matrix m)
        {
            int rw, cw;

            // Height and width are rounded down to a multiple of 4, because GDI+ pads each 8-bit
            // bitmap row to a multiple of 4 bytes. With the width a multiple of 4, the stride
            // equals the width, so the flat byte array lines up row for row and Stride * Height
            // equals its length. Example: 828 x 615 becomes 828 x 612.
            int noRows = 4 * (videoChart.Height / 4);
            int noCols = 4 * (videoChart.Width / 4);

            byte[] real_time_bmp_data = new byte[noRows * noCols];
            double max_realtime = m.Max;

            for (rw = 0; rw < noRows; rw++)
            {
                for (cw = 0; cw < noCols; cw++)
                {
                    // Nearest-neighbour sampling plus grey mapping. Row rw reads matrix row rw *
                    // Nrows / noRows in integer division, e.g. rw 611 of 612 with 100 rows reads
                    // row 99. Grey = contrast + (255 - contrast) * value / Max, so with contrast
                    // 127 a value of 0 gives 127, Max gives 255 and Max/2 gives 191.
                    // Convert.ToByte throws OverflowException for results outside 0–255 and for
                    // the NaN an all-zero matrix produces.
                    real_time_bmp_data[rw * noCols + cw] = Convert.ToByte(m_contrast + (255 - m_contrast) * m[rw * m.Nrows / noRows, cw * m.Ncols / noCols] / max_realtime);
                }
            }

            Bitmap bmp = new Bitmap(noCols, noRows, PixelFormat.Format8bppIndexed);
            ColorPalette pal = bmp.Palette;
            // Palette entry i is grey level i, so each byte is its own brightness.
            for (int i = 0; i < 256; i++) { pal.Entries[i] = Color.FromArgb(255, i, i, i); }
            bmp.Palette = pal;

            BitmapData bmpdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            Marshal.Copy(real_time_bmp_data, 0, bmpdata.Scan0, bmpdata.Stride * bmpdata.Height);
            bmp.UnlockBits(bmpdata);

            // Drawn straight onto the chart surface and not kept by the chart, so any chart
            // repaint paints over it.
            using (Graphics g = videoChart.CreateGraphics())
            {
                g.DrawImage(bmp, 0, 0);
            }
            bmp.Dispose();
            videoChart.Update();
            Application.DoEvents();
        }

        /// Adds a new series to be plotted in real time, call continously
        /// <param name="index">Index for the line</param>
        /// <param name="x">x-axis in Vector form</param>
        /// <param name="y">y-axis in Vector form</param>
        public void AddRealTimeSeries2(int index, Vector x, Vector y)
        {
            
            // The first call after start or unload creates the buffers, drops a stop left from
            // before and starts the clock. VideoForm_Unload clears m_realtimestarted, so the next
            // call begins afresh.
            if (!m_realtimestarted)
            {
                
                m_realTimeSeries = new List<Series>();
                m_timestamps = new List<long>();
                m_realTimeSeriesIndices = new List<int>();
                m_realtimestarted = true;
                m_readIndex = 0;
                m_writeIndex = 0;
                m_indexOfCurrentSeriesStart = 0;
                m_stop = false;
                m_timer = new Stopwatch();
                m_timer.Start();
                
            }
            
            // Every call stores a new Series, whatever the index. The line index and the arrival
            // time in ms are kept in parallel lists at the same position.
            m_realTimeSeries.Add(new Series());

            m_realTimeSeriesIndices.Add(index);
            
            m_timestamps.Add(m_timer.ElapsedMilliseconds);

            for (int j=0;j<y.Dim;j++)
            {
                DataPoint dp = new DataPoint(x[j], y[j]);
                if (m_realTimeSeries[m_writeIndex].Points != null)
                {
                    m_realTimeSeries[m_writeIndex].Points.Add(dp);
                }
            }

            m_writeIndex++;
            PVR_DoWork();
        }

        /// represents the consumer thread holding the real time video
        void PVR_DoWork()
        {
            // While paused or stopped nothing is drawn and m_readIndex stays put. Each call
            // consumes at most one stored entry.
            if (!m_pause && !m_stop)
            {
                // A line index of 0 marks the start of a new frame. The chart is emptied and the
                // buffer position of the frame start is kept for the limit scan.
                if (m_realTimeSeriesIndices[m_readIndex]==0)
                {
                    videoChart.Series.Clear();
                    videoChart.Annotations.Clear();
                    m_noLegendsAssigned = 0;
                    m_indexOfCurrentSeriesStart = m_readIndex;
                }
                // When the reader has fallen more than two entries behind, it sleeps for the
                // recorded gap between this entry and the previous one. This replays the original
                // arrival spacing instead of drawing the backlog at once. The first entry has no
                // previous one.
                if (m_readIndex > 0 && m_readIndex < m_writeIndex-2)
                {
                    System.Threading.Thread.Sleep((int) (m_timestamps[m_readIndex] - m_timestamps[m_readIndex-1]));
                }
                videoChart.Series.Add(m_realTimeSeries[m_readIndex]);
                m_realTimeSeries[m_readIndex].ChartType = SeriesChartType.FastLine;
                m_realTimeSeries[m_readIndex].IsVisibleInLegend = true;
                double ymaxsofar = -10E11;
                double yminsofar = 10E11;
                double xminsofar = 10E11;
                double xmaxsofar = -10E11;
                // Limits cover the entries from the frame start up to and including the current
                // read position.
                for (int i=m_indexOfCurrentSeriesStart;i<=m_readIndex; i++)
                {
                    for (int j=0;j<m_realTimeSeries[i].Points.Count;j++)
                    {
                        if (m_realTimeSeries[i].Points[j].YValues[0] > ymaxsofar)
                        {
                            ymaxsofar = m_realTimeSeries[i].Points[j].YValues[0];
                        }
                        if (m_realTimeSeries[i].Points[j].YValues[0] < yminsofar)
                        {
                            yminsofar = m_realTimeSeries[i].Points[j].YValues[0];
                        }

                        if (m_realTimeSeries[i].Points[j].XValue < xminsofar)
                        {
                            xminsofar = m_realTimeSeries[i].Points[j].XValue;
                        }
                        if (m_realTimeSeries[i].Points[j].XValue > xmaxsofar)
                        {
                            xmaxsofar = m_realTimeSeries[i].Points[j].XValue;
                        }
                    }
                }
                m_xlims[0] = xminsofar;
                m_xlims[1] = xmaxsofar;
                m_ylims[0] = yminsofar;
                m_ylims[1] = ymaxsofar;
                SetChartProperties(true);

                m_readIndex++;

                videoChart.Update();
                Application.DoEvents();
            }
            
        }

        /// Adds a new point to the specified index, if none exists, create one
        /// <param name="index">The index to plot against</param>
        /// <param name="pt">The point</param>
        /// <param name="t">The secondary value, generally time</param>
        public void AddRealTimePoint(int index, double pt, double t)
        {
            double xmaxsofar = -10E11;
            double xminsofar = 10E11;
            double ymaxsofar = -10E11;
            double yminsofar = 10E11;

            // Live points always use a rolling window of 20 samples.
            m_iWindowLength = 20;

            // The first point starts the stream, so a stop left from before is dropped.
            if (m_realTimeSeries == null)
            {
                m_realTimeSeries = new List<Series>();
                videoChart.Series.Clear();
                m_stop = false;
            }
            // A new index creates its series and hides the playback controls, which have no
            // meaning for live points.
            if (index >= m_realTimeSeries.Count)
            {
                m_iloop = 0;
                m_realTimeSeries.Add(new Series());
                videoChart.Series.Add(m_realTimeSeries[index]);
                m_realTimeSeries[index].ChartType = SeriesChartType.FastLine;
                m_realTimeSeries[index].IsVisibleInLegend = true;
                if (m_legends.Count > index)
                {
                    m_realTimeSeries[index].LegendText = m_legends[index];
                }

                btnFastForward.Visible = false;
                btnFastReverse.Visible = false;
                btnPause.Visible = false;
                btnPlay.Visible = false;
                btnStop.Visible = false;
                btnToEnd.Visible = false;
                btnToStart.Visible = false;
                barProgress.Visible = false;
                
            }
            else if (index == 0)
            {
                // Only calls for series 0 advance the sample count, so series 0 decides when the
                // window starts rolling.
                ++m_iloop;
            }

            if (!m_stop)
            {
                DataPoint dp = new DataPoint(t, pt);
                if (m_realTimeSeries[index].Points != null)
                {
                    m_realTimeSeries[index].Points.Add(dp);

                    // From the window length on, each added point drops the oldest one.
                    if (m_iloop >= m_iWindowLength)
                    {
                        m_iend = m_iWindowLength - 1;
                        m_realTimeSeries[index].Points.RemoveAt(0);
                    }
                    else
                    {
                        m_iend = m_iloop;
                    }

                    m_istart = 0;
                }
                if (m_realTimeSeries[index].Points != null)
                {
                    ymaxsofar = m_realTimeSeries[0].Points[0].YValues[0];
                    yminsofar = m_realTimeSeries[0].Points[0].YValues[0];
                    xminsofar = m_realTimeSeries[0].Points[0].XValue;
                    xmaxsofar = m_realTimeSeries[0].Points[0].XValue;

                    for (int i = 0; i < m_realTimeSeries.Count; i++)
                    {
                        // Every point each series holds is scanned, the newest included.
                        for (int j = m_istart; j < m_realTimeSeries[i].Points.Count; j++)
                        {
                            if (m_realTimeSeries[i].Points[j].YValues[0] > ymaxsofar)
                            {
                                ymaxsofar = m_realTimeSeries[i].Points[j].YValues[0];
                            }
                            if (m_realTimeSeries[i].Points[j].YValues[0] < yminsofar)
                            {
                                yminsofar = m_realTimeSeries[i].Points[j].YValues[0];
                            }

                            if (m_realTimeSeries[i].Points[j].XValue < xminsofar)
                            {
                                xminsofar = m_realTimeSeries[i].Points[j].XValue;
                            }
                            if (m_realTimeSeries[i].Points[j].XValue > xmaxsofar)
                            {
                                xmaxsofar = m_realTimeSeries[i].Points[j].XValue;
                            }
                        }
                    }

                    m_xlims[0] = xminsofar;
                    m_xlims[1] = xmaxsofar;
                    m_ylims[0] = yminsofar;
                    m_ylims[1] = ymaxsofar;
                    SetChartProperties(true);

                }
                videoChart.Update();
                Application.DoEvents();
            }
        }

        ///Take vectorSeries stored and plot on chart
        /// <param name="v">List holding all of the playback data</param>
        void Perform_playback(List<Vector> v, Vector t)
        {
            double xmaxsofar = -10E11;
            double xminsofar = 10E11;
            double ymaxsofar = -10E11;
            double yminsofar = 10E11;

            List<Series> series = new List<Series>();
            
            videoChart.Series.Clear();
            
            for (int j=0;j<v.Count;j++)
            {
                series.Add(new Series());
                videoChart.Series.Add(series[j]);
                series[j].ChartType = SeriesChartType.FastLine;
                series[j].IsVisibleInLegend = true;
                if (m_legends.Count>j)
                {
                    series[j].LegendText = m_legends[j];
                }
            }

            // A playback that ran to its end left m_iloop at t.Dim, so the next one starts over.
            if (m_iloop >= t.Dim)
            {
                m_iloop = 0;
            }
            do
            {
                // The body runs when not paused, or when a step was requested while paused. So
                // stepping draws exactly one frame and then waits again.
                if (!m_pause || m_step || m_stepBack)
                {
                    if (!m_stop)
                    {
                        if (m_iloop < t.Dim - 1)
                        {
                            // Waits for the gap to the next sample, with t in seconds, e.g. 0.00
                            // then 0.05 gives 50 ms. The gap must not be negative, or Thread.Sleep
                            // throws. The wait blocks the UI thread, so clicks are only handled at
                            // the DoEvents below.
                            System.Threading.Thread.Sleep((Convert.ToInt32((1000 * (t[m_iloop + 1] - t[m_iloop])))));

                        }
                        xmaxsofar = -10E11;
                        xminsofar = 10E11;
                        ymaxsofar = -10E11;
                        yminsofar = 10E11;

                        int istart, iend;
                        // The limits cover the samples from m_iloop - window through m_iloop
                        // inclusive. Example: window 20 at frame 25 scans samples 5 to 25.
                        if (m_iloop >= m_iWindowLength)
                        {
                            istart = m_iloop - m_iWindowLength;
                            iend = m_iloop + 1;
                        }
                        else
                        {
                            istart = 0;
                            iend = m_iloop + 1;
                        }
                        for (int i = 0; i < v.Count; i++)
                        {
                            DataPoint dp = new DataPoint(t[m_iloop], v[i][m_iloop]);
                            series[i].Points.Add(dp);
                            // Once the series holds more than window-length points, each new point
                            // pushes out the oldest, so the visible tail stays the same length. After
                            // |< clears the points, the tail grows again from sample 0.
                            if (series[i].Points.Count > m_iWindowLength)
                            {
                                series[i].Points.RemoveAt(0);
                            }

                            for (int j = istart; j < iend; j++)
                            {
                                if (v[i][j] > ymaxsofar)
                                {
                                    ymaxsofar = v[i][j];
                                }
                                if (v[i][j] < yminsofar)
                                {
                                    yminsofar = v[i][j];
                                }
                                if (t[j] < xminsofar)
                                {
                                    xminsofar = t[j];
                                }
                                if (t[j] > xmaxsofar)
                                {
                                    xmaxsofar = t[j];
                                }
                            }
                        }

                        m_xlims[0] = xminsofar;
                        m_xlims[1] = xmaxsofar;
                        m_ylims[0] = yminsofar;
                        m_ylims[1] = ymaxsofar;
                        SetChartProperties(true);

                        videoChart.Update();
                        // Percent of frames done, e.g. frame 49 of 100 shows 49. It stays below
                        // 100 because m_iloop tops out at Dim - 1.
                        barProgress.Value = Convert.ToInt32(100 * Convert.ToDouble(m_iloop) / t.Dim);
                        Application.DoEvents();
                    }
                    else
                    {
                        // The stop request is consumed here so the next playback is not stopped at
                        // once. m_iloop keeps its value.
                        m_stop = false;
                        return;
                    }
                    // pay attention to order of events
                    if (m_step)
                    {
                        // The step handlers have already moved m_iloop before setting their flag.
                        // So a step only clears its flag here and skips the increment; otherwise
                        // the loop would move one frame further than the button asked.
                        m_step = false;
                    }
                    else if (m_stepBack)
                    {
                        m_stepBack = false;
                    }
                    else
                    {
                        m_iloop++;
                    }
                }
                else
                {
                    // While paused, keep pumping messages so the pause and step clicks can reach
                    // the handlers that change these flags.
                    Application.DoEvents();
                }
            }
            while (m_iloop < t.Dim);
        }

        ///Take matrixSeries stored and plot on chart
        /// <param name="m">List holding all of the playback data</param>
        void Perform_playback(List<Matrix> m, Vector t)
        {

            
            int loopcount = 0;
            if (m_iloop >= t.Dim)
            {
                m_iloop = 0;
            }
            
            do
            {
                if (!m_pause || m_step || m_stepBack)
                {
                    if (!m_stop)
                    {
                        if (m_iloop < t.Dim - 1)
                        {
                            System.Threading.Thread.Sleep((Convert.ToInt32((1000 * (t[m_iloop + 1] - t[m_iloop])))));
                        }
                        
                        int noRows = 4 * (videoChart.Height / 4);
                        int noCols = 4 * (videoChart.Width / 4);

                        byte[] b = new byte[noRows * noCols];
                        double max_realtime = m[m_iloop].Max;
                        
                        for (int j = 0; j < noRows; j++)
                        {
                            for (int i = 0; i < noCols; i++)
                            { 
                                // Source indices are scaled by the frame's own size, as in
                                // AddRealTimeMatrix. Example: column 827 of 828 of a 50-column
                                // frame reads 827 * 50 / 828 = 49.
                                b[j * noCols + i] = Convert.ToByte(m_contrast + (255 - m_contrast) * m[m_iloop][j * m[m_iloop].Nrows / noRows, i * m[m_iloop].Ncols / noCols] / max_realtime);
                            }
                        }
                  
                        Bitmap bmp = new Bitmap(noCols, noRows, PixelFormat.Format8bppIndexed);
                        ColorPalette pal = bmp.Palette;
                        for (int i=0;i<256;++i) { pal.Entries[i] = Color.FromArgb(255, i, i, i); }
                        bmp.Palette = pal;

                        BitmapData bmpdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

                        Marshal.Copy(b, 0, bmpdata.Scan0, bmpdata.Stride * bmpdata.Height);
                        bmp.UnlockBits(bmpdata);
                        
                        
                        using (Graphics g = videoChart.CreateGraphics())
                        {
                            g.DrawImage(bmp, 0, 0);
                        }
                        bmp.Dispose();
                        loopcount++;

                        videoChart.Update();
                        barProgress.Value = Convert.ToInt32(100 * Convert.ToDouble(m_iloop) / t.Dim);
                        Application.DoEvents();
                    }
                    else
                    {
                        m_stop = false;
                        return;
                    }
                    // pay attention to order of events
                    if (m_step)
                    {
                        m_step = false;
                    }
                    else if (m_stepBack)
                    {
                        m_stepBack = false;
                    }
                    else
                    {
                        m_iloop++;
                    }
                }
                else
                {
                    Application.DoEvents();
                }
            }
            while (m_iloop < t.Dim);

        }

        
        /// Add title to the chart
        /// <param name="title">Title</param>
        public void AddTitle(string title)
        {
            videoChart.Titles.Add(title);
            m_title = title;
        }

        /// Add X label to the chart
        /// <param name="xLabel">X label</param>
        public void AddXLabel(string xLabel)
        {
            videoChart.ChartAreas[0].AxisX.Title = xLabel;
            m_xlabel = xLabel;
        }
        
        /// Add Y label to the chart
        /// <param name="yLabel">Y label</param>
        public void AddYLabel(string yLabel)
        {
            videoChart.ChartAreas[0].AxisY.Title = yLabel;
            m_ylabel = yLabel;
        }

        /// To set the x limits
        /// <param name="left">Left end point</param>
        /// <param name="right">Right end point</param>
        public void AddXLimits(double left, double right)
        {
            videoChart.ChartAreas[0].AxisX.Minimum = left;
            videoChart.ChartAreas[0].AxisX.Maximum = right;
            // This flag is only ever set to true in this class, so all later automatic X limits
            // are ignored.
            m_xlimsprovided = true;
        }

        /// To set the y limits
        /// <param name="bottom">Bottom end point</param>
        /// <param name="top">Top end point</param>
        public void AddYLimits(double bottom, double top)
        {
            videoChart.ChartAreas[0].AxisY.Minimum = bottom;
            videoChart.ChartAreas[0].AxisY.Maximum = top;
            // Same as for X: once set, automatic Y limits are ignored from then on.
            m_ylimsprovided = true;
        }

        /// To set the x interval
        /// <param name="interval">Interval</param>
        public void AddXInterval(double interval)
        {
            videoChart.ChartAreas[0].AxisX.Interval = interval;
        }

        /// To set the y interval
        /// <param name="interval">Interval</param>
        public void AddYInterval(double interval)
        {
            videoChart.ChartAreas[0].AxisY.Interval = interval;
        }

        /// For matrices, to set the contrast
        /// <param name="contrast">Contrast</param>
        public void SetContrast(byte contrast)
        {
            m_contrast = contrast;
        }

        /// To display legends or not
        /// <param name="display">If true, display legends</param>
        public void DisplayLegends(bool display)
        {
            if (display)
            {
                m_displayLegends = true;
            }
            else
            {
                m_displayLegends = false;
            }
        }

        /// Set the background color
        /// <param name="colour">The colour</param>
        public void SetBackgroundColour(string colour)
        {
            switch (colour)
            {
                case "Black":
                    videoChart.ChartAreas[0].BackColor = Color.Black;
                    break;
                case "Red":
                    videoChart.ChartAreas[0].BackColor = Color.Red;
                    break;
                case "Blue":
                    videoChart.ChartAreas[0].BackColor = Color.Blue;
                    break;
                case "Yellow":
                    videoChart.ChartAreas[0].BackColor = Color.Yellow;
                    break;
                case "Green":
                    videoChart.ChartAreas[0].BackColor = Color.Green;
                    break;
                case "Cyan":
                    videoChart.ChartAreas[0].BackColor = Color.Cyan;
                    break;
                case "Magenta":
                    videoChart.ChartAreas[0].BackColor = Color.Magenta;
                    break;
                case "White":
                    videoChart.ChartAreas[0].BackColor = Color.White;
                    break;
                default:
                    videoChart.ChartAreas[0].BackColor = Color.White;
                    break;
            };
        }

        /// Add a legend
        /// <param name="legend">A chart legend</param>
        public void AddLegend (string legend)
        {
            // Every legend is kept for playback series by position. It is also applied at once to
            // the next chart series that has none; the counter is reset when a new frame starts.
            m_legends.Add(legend);
            if (m_noLegendsAssigned < videoChart.Series.Count)
            {
                videoChart.Series[m_noLegendsAssigned].IsVisibleInLegend = true;
                videoChart.Series[m_noLegendsAssigned].LegendText = legend;
                m_noLegendsAssigned++;
            }
        }

        /// Clears the plots ready to replay another video
        public void Clear()
        {
            // Series objects stay and only their points are emptied. Legends are removed entirely.
            if (videoChart.Visible)
            {
                foreach (Series series in videoChart.Series)
                {
                    series.Points.Clear();
                }
                videoChart.Legends.Clear();
                videoChart.Annotations.Clear();
                SetChartProperties(true);
            }
        }

        /// Display annotation
        /// <param name="x">Annotation x position</param>
        /// <param name="y">Annotation y position</param>
        /// <param name="text">The text</param>
        public void AddAnnotation(double x, double y, string text)
        {
            // Notes are ignored while paused or stopped.
            if (!m_pause && !m_stop)
            {
                TextAnnotation an = new TextAnnotation();
                an.Text = text;
                an.IsSizeAlwaysRelative = false;
                an.AnchorAlignment = ContentAlignment.TopLeft;

                videoChart.Annotations.Add(an);
                // Tying the note to the chart axes puts x and y in data units rather than chart
                // percent.
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisX = videoChart.ChartAreas[0].AxisX;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisY = videoChart.ChartAreas[0].AxisY;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorX = x;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorY = y;
            }
        }

        /// Display annotation
        /// <param name="x">Annotation x position</param>
        /// <param name="y">Annotation y position</param>
        /// <param name="text">The text</param>
        /// <param name="colour">The text colour</param>
        public void AddAnnotation(double x, double y, string text, string colour)
        {
            if (!m_pause && !m_stop)
            {
                TextAnnotation an = new TextAnnotation();
                an.Text = text;
                an.IsSizeAlwaysRelative = false;
                an.AnchorAlignment = ContentAlignment.TopLeft;

                videoChart.Annotations.Add(an);
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisX = videoChart.ChartAreas[0].AxisX;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AxisY = videoChart.ChartAreas[0].AxisY;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorX = x;
                videoChart.Annotations[videoChart.Annotations.Count - 1].AnchorY = y;

                switch (colour)
                {
                    case "Black":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Black;
                        break;
                    case "Red":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Red;
                        break;
                    case "Blue":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Blue;
                        break;
                    case "Yellow":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Yellow;
                        break;
                    case "Green":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Green;
                        break;
                    case "Cyan":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Cyan;
                        break;
                    case "Magenta":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Magenta;
                        break;
                    case "White":
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.White;
                        break;
                    default:
                        videoChart.Annotations[videoChart.Annotations.Count - 1].ForeColor = Color.Black;
                        break;
                }
            }
        }

        /// Set formatting properties
        /// <param name="grid_on">Turns one (or off) the main axes grid</param>
        void SetChartProperties(bool grid_on)
        {
            
            if (grid_on)
            {
                videoChart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
                videoChart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
                videoChart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
                // Grid lines follow the major tick spacing.
                videoChart.ChartAreas[0].AxisX.MajorGrid.Interval = videoChart.ChartAreas[0].AxisX.MajorTickMark.Interval;
                videoChart.ChartAreas[0].AxisY.MajorGrid.Interval = videoChart.ChartAreas[0].AxisY.MajorTickMark.Interval;
            }
            else
            {
                videoChart.ChartAreas[0].AxisX.MajorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisX.MinorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisY.MajorGrid.Enabled = false;
                videoChart.ChartAreas[0].AxisY.MinorGrid.Enabled = false;
            }
            
            // Once limits were set by hand, the axis range is left alone and only the label format
            // follows it. Otherwise the axis is set from m_xlims.
            if (m_xlimsprovided)
            {
                videoChart.ChartAreas[0].AxisX.LabelStyle.Format = DetermineLabelAxisFormat(videoChart.ChartAreas[0].AxisX.Minimum, videoChart.ChartAreas[0].AxisX.Maximum);
            }
            else
            {
                videoChart.ChartAreas[0].AxisX.Minimum = m_xlims[0];
                // A tiny amount (1e-12, or 1e-12 of the value where that is larger) is added so
                // Maximum stays above Minimum when all values are equal, e.g. every x = 0.5 gives
                // an axis of 0.5 to 0.500000000001 and every x = 5000 one of 5000 to 5000.000000005.
                videoChart.ChartAreas[0].AxisX.Maximum = m_xlims[1] + 0.000000000001 * Math.Max(1, Math.Abs(m_xlims[1]));
                videoChart.ChartAreas[0].AxisX.LabelStyle.Format = DetermineLabelAxisFormat(m_xlims[0], m_xlims[1]);
            }
            if (m_ylimsprovided)
            {
                videoChart.ChartAreas[0].AxisY.LabelStyle.Format = DetermineLabelAxisFormat(videoChart.ChartAreas[0].AxisY.Minimum, videoChart.ChartAreas[0].AxisY.Maximum);
            }
            else
            {
                videoChart.ChartAreas[0].AxisY.Minimum = m_ylims[0];
                videoChart.ChartAreas[0].AxisY.Maximum = m_ylims[1] + 0.000000000001 * Math.Max(1, Math.Abs(m_ylims[1]));
                videoChart.ChartAreas[0].AxisY.LabelStyle.Format = DetermineLabelAxisFormat(m_ylims[0], m_ylims[1]);
            }

            videoChart.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            videoChart.ChartAreas[0].AxisY.ScaleView.Zoomable = true;
        }

        /// Helper method to determine number formatting for datapoint labelss [XY] axis
        /// <param name="max">TThe max of the matrix</param>
        /// <param name="min">The min of the matrix</param>
        static string DetermineLabelAxisFormat(double max, double min)
        {
            // Only absolute values are used, so the order of the two arguments does not matter,
            // and callers pass (min, max). The order of magnitude is log10 rounded to the nearest
            // integer. Example: 1500 gives 3, so scientific; 0.004 gives -2, so fixed; 0.0004
            // gives -3, so scientific. Magnitudes below 1e-12 count as -12.
            string sFormat;
            sFormat = "{0:";
            double temp;
            temp = Math.Max(Math.Abs(max), Math.Abs(min));
            int toUse;
            if (temp < 0.000000000001)
            {
                toUse = -12;
            }
            else
            {
                toUse = Convert.ToInt32(Math.Log10(temp));
            }
            if (Math.Abs(toUse) >= 3)
            {
                sFormat = sFormat + "0.###E+0}";
            }
            else
            {
                sFormat = sFormat + "###.###}";
            }
            return sFormat;
        }

        /// Pause playback
        void btnPause_Click(object sender, EventArgs e)
        {
            if (!m_pause)
            {
                m_pause = true;
                // The button text shows what the next click will do.
                btnPause.Text = ">";
            }
            else
            {
                m_pause = false;
                btnPause.Text = "||";
            }
        }

        /// Stop playback
        void btnStop_Click(object sender, EventArgs e)
        {
            if (!m_stop)
            {
                // The flag is cleared by the playback loop when it notices it, or by the next Play
                // or live stream.
                m_stop = true;
            }
            btnPlay.Enabled = true;
        }

        /// Begin playback of the stored vectors
        void btnPlay_Click(object sender, EventArgs e)
        {
            // Before a vector series is loaded there is nothing to play.
            if (m_vectorsToPlay.Count == 0)
            {
                return;
            }
            btnPlay.Enabled = false;
            // Only the vector pool is replayed. A stop pressed while no playback ran is dropped.
            m_stop = false;
            Perform_playback(m_vectorsToPlay, m_timeToPlay);
        }

        /// Step backwards one frame
        void btnFastReverse_Click(object sender, EventArgs e)
        {
            // Clamped at the first frame. The loop redraws this frame without advancing.
            if (--m_iloop < 0)
            {
                m_iloop = 0;
            }
            m_istart = m_iloop;
            m_stepBack = true;
        }

        /// Return to beginning of playback
        void btnToStart_Click(object sender, EventArgs e)
        {
            // pay attention to order ...
            m_iloop = 0;
            m_istart = m_iloop;
            
            for (int k = 0; k < videoChart.Series.Count; k++)
            {
                // Points are cleared so the rolling window rebuilds from sample 0.
                videoChart.Series[k].Points.Clear();
            }
        }

        /// Step forward one frame
        void btnFastForward_Click(object sender, EventArgs e)
        {
            if (m_timeToPlay == null)
            {
                return;
            }
            // Clamped at the last frame. The loop redraws it without advancing.
            if (++m_iloop > m_timeToPlay.Dim - 1)
            {
                m_iloop = m_timeToPlay.Dim - 1;
            }
            m_istart = m_iloop;
            m_step = true;
        }

        /// Fast forward to last playback
        void btnToEnd_Click(object sender, EventArgs e)
        {
            if (m_timeToPlay == null)
            {
                return;
            }
            // pay attention to order ...
            m_iloop = m_timeToPlay.Dim - 1;
            m_istart = m_iloop;
        }

        /// Real-time start form unload functionality
        public void VideoForm_Unload(object sender, EventArgs e)
        {
            m_realtimestarted = false;
            m_stop = true;
        }

        /// Real-time start form closing functionality
        public void VideoForm_OnClosing(object sender, EventArgs e)
        {
            m_stop = true;
            Clear();
        }

        /// Make sure the form is removed in real-time context
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// The following methods are copied from the design interface and presented in code form
        void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            this.videoChart = new Chart();
            this.btnPause = new Button();
            this.btnPlay = new Button();
            this.btnStop = new Button();
            this.barProgress = new ProgressBar();
            this.btnToStart = new Button();
            this.btnFastReverse = new Button();
            this.btnFastForward = new Button();
            this.btnToEnd = new Button();
            ((ISupportInitialize)(this.videoChart)).BeginInit();
            this.SuspendLayout();
            //
            // videoChart
            //
            this.videoChart.BackImageTransparentColor = Color.White;
            chartArea1.Name = "ChartArea1";
            this.videoChart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.videoChart.Legends.Add(legend1);
            this.videoChart.Location = new Point(4, 2);
            this.videoChart.Name = "videoChart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.videoChart.Series.Add(series1);
            this.videoChart.Size = new Size(828, 615);
            this.videoChart.TabIndex = 0;
            this.videoChart.Text = "chart1";
            // 
            // btnPause
            // 
            this.btnPause.Font = new Font("Microsoft Sans Serif", 13.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnPause.Location = new Point(12, 704);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(50, 40);
            this.btnPause.TabIndex = 1;
            this.btnPause.Text = "||";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new EventHandler(this.btnPause_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnPlay.Location = new Point(68, 704);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new Size(50, 40);
            this.btnPlay.TabIndex = 2;
            this.btnPlay.Text = ">";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new EventHandler(this.btnPlay_Click);
            // 
            // btnStop
            // 
            this.btnStop.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnStop.Location = new Point(124, 704);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(55, 40);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "[]";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            // 
            // barProgress
            // 
            this.barProgress.Location = new Point(4, 634);
            this.barProgress.Name = "barProgress";
            this.barProgress.Size = new Size(828, 23);
            this.barProgress.TabIndex = 4;
            // 
            // btnToStart
            // 
            this.btnToStart.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnToStart.Location = new Point(215, 704);
            this.btnToStart.Name = "btnToStart";
            this.btnToStart.Size = new Size(58, 40);
            this.btnToStart.TabIndex = 5;
            this.btnToStart.Text = "|<";
            this.btnToStart.UseVisualStyleBackColor = true;
            this.btnToStart.Click += new EventHandler(this.btnToStart_Click);
            // 
            // btnFastReverse
            // 
            this.btnFastReverse.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnFastReverse.Location = new Point(279, 704);
            this.btnFastReverse.Name = "btnFastReverse";
            this.btnFastReverse.Size = new Size(64, 40);
            this.btnFastReverse.TabIndex = 6;
            this.btnFastReverse.Text = "<<";
            this.btnFastReverse.UseVisualStyleBackColor = true;
            this.btnFastReverse.Click += new EventHandler(this.btnFastReverse_Click);
            // 
            // btnFastForward
            // 
            this.btnFastForward.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnFastForward.Location = new Point(349, 704);
            this.btnFastForward.Name = "btnFastForward";
            this.btnFastForward.Size = new Size(66, 40);
            this.btnFastForward.TabIndex = 7;
            this.btnFastForward.Text = ">>";
            this.btnFastForward.UseVisualStyleBackColor = true;
            this.btnFastForward.Click += new EventHandler(this.btnFastForward_Click);
            // 
            // btnToEnd
            // 
            this.btnToEnd.Font = new Font("Microsoft Sans Serif", 16.2F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnToEnd.Location = new Point(421, 704);
            this.btnToEnd.Name = "btnToEnd";
            this.btnToEnd.Size = new Size(57, 40);
            this.btnToEnd.TabIndex = 8;
            this.btnToEnd.Text = ">|";
            this.btnToEnd.UseVisualStyleBackColor = true;
            this.btnToEnd.Click += new EventHandler(this.btnToEnd_Click);
            // 
            // VideoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 776);
            this.Controls.Add(this.btnToEnd);
            this.Controls.Add(this.btnFastForward);
            this.Controls.Add(this.btnFastReverse);
            this.Controls.Add(this.btnToStart);
            this.Controls.Add(this.barProgress);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.videoChart);
            this.Name = "VideoForm";
            this.Text = "VideoForm";
            ((System.ComponentModel.ISupportInitialize)(this.videoChart)).EndInit();
            this.ResumeLayout(false);
        }

        IContainer components;
        Chart videoChart;
        public Button btnPause;
        public Button btnPlay;
        public Button btnStop;
        public ProgressBar barProgress;
        public Button btnToStart;
        public Button btnFastReverse;
        public Button btnFastForward;
        public Button btnToEnd;

    }
}
