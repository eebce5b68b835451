/*
 * Wraps a Graph3DForm window that is created and shown in the constructor, and forwards axis
 * limits, point plots, background colour and drawing options to it unchanged. It keeps no state of
 * its own and checks no input. Its properties read and write straight through to the form. Dispose
 * closes the window.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using DrabeNo;

namespace DrabeNo
{
    public class Graph3D
    {
        private Graph3DForm m_graph;

        public Graph3D()
        {
            m_graph = new Graph3DForm();
            m_graph.Show();
        }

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

        public void Cls()
        {
            m_graph.Clear();
        }

        public void AddXAxisLimits(double XMin, double XMax)
        {
            m_graph.AddXAxisLimits(XMin, XMax);
        }

        public void AddYAxisLimits(double YMin, double YMax)
        {
            m_graph.AddYAxisLimits(YMin, YMax);
        }

        public void AddZAxisLimits(double ZMin, double ZMax)
        {
            m_graph.AddZAxisLimits(ZMin, ZMax);
        }

        /// <summary>
        /// This overload passes a fourth vector s alongside the coordinates; the other overload
        /// gives a single colour for all points instead.
        /// </summary>
        public void Plot(Vector x, Vector y, Vector z, Vector s)
        {
            m_graph.Plot(x, y, z, s);
        }

        public void Plot(Vector x, Vector y, Vector z, Color col)
        {
            m_graph.Plot(x, y, z, col);
        }

        public void BackgroundColour(Color backgroundColour)
        {
            m_graph.SetBackgroundColour(backgroundColour);
        }

        /// <summary>
        /// Reads and writes the form's own setting, so a value set here shows at once in drawGrid
        /// on the form.
        /// </summary>
        public bool drawGrid
        {
            set
            {
                m_graph.drawGrid = value;
            }
            get { return m_graph.drawGrid; }
        }

        public bool drawAxes
        {
            set
            {
                m_graph.drawAxes = value;
            }
            get { return m_graph.drawAxes; }
        }

        /// <summary>
        /// Any int is accepted here; no range check is made before the value reaches the form.
        /// </summary>
        public int numberOfTicks
        {
            set { m_graph.numberOfTicks = value; }
            get { return m_graph.numberOfTicks; }
        }
    }
}
