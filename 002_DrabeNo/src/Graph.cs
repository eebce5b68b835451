/*
 * Wraps a GraphForm window that is created and shown as soon as a Graph is constructed, and passes
 * plotting, labelling, axis, fill and image calls on to that form. Three flags record which kind
 * of plot has been drawn: vector series, matrix contours or histograms. Each Plot and Histogram
 * overload checks the flags of the other two kinds and throws InvalidOperationException before
 * forwarding, so one window shows only one kind of plot. No member here ever clears a flag once it
 * is set. Disposing closes the window.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace DrabeNo
{
    public class Graph:IDisposable
    {
        /// <summary>
        /// The window this object owns; it is shown in the constructor and closed by Dispose(true).
        /// </summary>
        private GraphForm m_graph;
        /// <summary>
        /// Set by the vector Plot overloads; while it is true, the matrix and histogram calls
        /// throw.
        /// </summary>
        private bool m_vectorPlot;
        /// <summary>
        /// Set by the matrix Plot overloads; while it is true, the vector, histogram and AddLegend
        /// calls throw.
        /// </summary>
        private bool m_matrixPlot;
        /// <summary>
        /// Set by the Histogram overloads; while it is true, the vector and matrix Plot calls
        /// throw.
        /// </summary>
        private bool m_histogramPlot;

        /// <summary>
        /// All three flags start false, so the first Plot or Histogram call is always accepted and
        /// decides the window's plot kind.
        /// </summary>
        public Graph()
        {
            m_matrixPlot = false;
            m_vectorPlot = false;
            m_histogramPlot = false;
            m_graph = new GraphForm();
            m_graph.Show();
        }

        /// <summary>
        /// Only the disposing path does any work, and closing the form is the only cleanup it
        /// performs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_graph.Close();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Checks and sets no plot-kind flag, so a video series can be added next to any kind of
        /// plot.
        /// </summary>
        public void Video(Vector v,Vector t)
        {
          m_graph.AddVideoSeries(v, t);
        }

        public void Plot(Vector v)
        {
            // Vector series cannot be mixed with contours or histograms, but any number of vector
            // series can be added together.
            if (m_matrixPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            }
            m_vectorPlot = true;
            m_graph.AddSeries(v);
        }

        public void Plot(Vector v, string colour, string style, int weight)
        {
            if (m_matrixPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            }
            m_vectorPlot = true;
            // Clamps the line weight to the range 1 to 10 before forwarding; for example 0 becomes
            // 1, 15 becomes 10 and 5 is unchanged.
            if (weight <= 1) weight = 1; if (weight >= 10) weight = 10;
            m_graph.AddSeries(v, colour, style, weight);
        }

        /// <summary>
        /// Contour plot of a matrix with no level, axis or count arguments; the form chooses these
        /// itself.
        /// </summary>
        public void Plot(Matrix m)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m);
        }

        public void Plot(Matrix m, Vector v)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            // The levels are validated before the flag is set, so a rejected call leaves the graph
            // free to take a different plot kind.
            if (!v.IsMonotonic())
            {
                throw new System.InvalidOperationException("The contour levels vector must be monotonic increasing");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m,v);
        }

        public void Plot(Matrix m, Vector x, Vector y)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            // Both axis vectors must pass IsMonotonic before any state changes; either one failing
            // throws the same error.
            if (!x.IsMonotonic() || !y.IsMonotonic())
            {
                throw new System.InvalidOperationException("X and Y vectors must be monotonic increasing");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m, x, y);
        }

        public void Plot(Matrix m, Vector x, Vector y,Vector v)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            if (!x.IsMonotonic() || !y.IsMonotonic())
            {
                throw new System.InvalidOperationException("X and Y vectors must be monotonic increasing");
            }
            // Levels are checked after the axes, so when both are invalid the caller sees the axis
            // error.
            if (!v.IsMonotonic())
            {
                throw new System.InvalidOperationException("The contour levels vector must be monotonic increasing");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m, x, y,v);
        }

        public void Plot(Matrix m, int nc)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            m_matrixPlot = true;
            // Uses the fixed style "Line", which gives the same result as calling the style
            // overload with "Line".
            m_graph.AddContours(m, "Line",nc);
        }

        public void Plot(Matrix m,string style, int nc)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m, style, nc);
        }

        public void Plot(Matrix m, Vector x, Vector y, int nc)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            if (!x.IsMonotonic() || !y.IsMonotonic())
            {
                throw new System.InvalidOperationException("X and Y vectors must be monotonic increasing");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m, x, y, nc);
        }

        public void Plot(Matrix m, Vector x, Vector y, int nc,Color[] colors)
        {
            if (m_vectorPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix and a vector or histogram together");
            }
            if (!x.IsMonotonic() || !y.IsMonotonic())
            {
                throw new System.InvalidOperationException("X and Y vectors must be monotonic increasing");
            }
            // Requires one colour per contour; for example nc = 5 needs a five-element array, and
            // 4 or 6 colours throw.
            if (colors.Length != nc)
            {
                throw new System.InvalidOperationException("The number of colours must be the same as the number of contours.");
            }
            m_matrixPlot = true;
            m_graph.AddContours(m, x, y, nc,colors);
        }

        public void Plot(Vector x, Vector y)
        {
            if (m_matrixPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            }

            m_vectorPlot = true;
            // The x and y vectors are paired point by point, so their Dim values must match.
            if (x.Dim != y.Dim)
            {
                throw new System.InvalidOperationException("Vectors to plot must be of the same length");
            }
            m_graph.AddSeries(x, y);
        }

        public void Plot(Vector x,Vector y,string colour, string style, int weight)
        {
            if (m_matrixPlot || m_histogramPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or histogram and a vector together");
            }

            m_vectorPlot = true;
            if (x.Dim != y.Dim)
            {
                throw new System.InvalidOperationException("Vectors to plot must be of the same length");
            }
            // Same clamp to 1 to 10 as in the single-vector styled overload.
            if (weight <= 1) weight = 1; if (weight >= 10) weight = 10;
            m_graph.AddSeries(x, y,colour, style, weight);
        }

        public void Histogram(Vector hist)
        {
            if (m_matrixPlot || m_vectorPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or vector and a histogram together");
            }
            m_histogramPlot = true;
            m_graph.AddHistogram(hist);
        }

        /// <summary>
        /// N is passed on unchanged, with no range check here.
        /// </summary>
        public void Histogram(Vector hist,int N)
        {
            if (m_matrixPlot || m_vectorPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or vector and a histogram together");
            }
            m_histogramPlot = true;
            m_graph.AddHistogram(hist,N);
        }

        /// <summary>
        /// The bins vector is forwarded without any monotonic or length check, unlike the contour
        /// levels.
        /// </summary>
        public void Histogram(Vector hist, Vector bins)
        {
            if (m_matrixPlot || m_vectorPlot)
            {
                throw new System.InvalidOperationException("It is not possible to graph a matrix or vector and a histogram together");
            }
            m_histogramPlot = true;
            m_graph.AddHistogram(hist,bins);
        }

        public void AddTitle(string title)
        {
            m_graph.AddTitle(title);
        }

        public void AddXLabel(string xLabel)
        {
            m_graph.AddXLabel(xLabel);
        }

        public void AddYLabel(string yLabel)
        {
            m_graph.AddYLabel(yLabel);
        }

        /// <summary>
        /// Only contour plots block a legend; vector and histogram plots allow it, and so does a
        /// window with no plot yet.
        /// </summary>
        public void AddLegend(string legend)
        {
            if (m_matrixPlot)
            {
                throw new System.InvalidOperationException("It is not possible to add a legend to a contour plot");
            }
            m_graph.AddLegend(legend);
        }

        /// <summary>
        /// Limits are forwarded without checking that left is less than right.
        /// </summary>
        public void AddXLimits(double left,double right)
        {
            m_graph.AddXLimits(left,right);
        }

        public void AddYLimits(double bottom,double top)
        {
            m_graph.AddYLimits(bottom, top);
        }

        public void AddXInterval(double interval)
        {
            m_graph.AddXInterval(interval);
        }

        public void AddYInterval(double interval)
        {
            m_graph.AddYInterval(interval);
        }

        public void AddAnnotation(double x,double y,string annotation)
        {
            m_graph.AddAnnotation(x, y, annotation);
        }

        /// <summary>
        /// Clears the form's contents but leaves the plot-kind flags as they are, so the window
        /// still refuses the other plot kinds after clearing.
        /// </summary>
        public void Cls()
        {
            m_graph.Clear();
        }

        /// <summary>
        /// All three fill settings are forwarded unchanged; their meaning is decided by
        /// GraphForm.Fill.
        /// </summary>
        public void Fill(bool fill,bool fillAndContour,int fillSensitivity)
        {
            m_graph.Fill(fill, fillAndContour,fillSensitivity);
        }

        /// <summary>
        /// Sets the form's window size directly; unlike line weights, the values are not clamped.
        /// </summary>
        public void Size(int width,int height)
        {
            m_graph.Height = height;
            m_graph.Width = width;
        }

        /// <summary>
        /// The blend value is forwarded unchanged, with no range check.
        /// </summary>
        public void AddImage(string imageName,System.Drawing.Bitmap imageToAdd, int blend)
        {
            m_graph.AddImage(imageName, imageToAdd, blend);
        }
    }
}
