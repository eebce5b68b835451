/*
 * Opens an export window and drives it: each constructor creates and shows an ExportForm, and the
 * data constructor also keeps the heights, axes and contour count. Plot later checks those values
 * and hands them to the form's AddContours. Fill and AddImage pass their arguments straight to the
 * same form.
 */
using System;
using DrabeNo;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeNo
{
    public class GraphExport
    {
        
        private ExportForm m_graphExport;
        
        private Vector xv;
        private Vector yv;
        private Matrix z;
        private int nc;        
        private bool m_fillAndContour;
        private bool m_fill;
        private int m_fillSensitivity;

        //-----Initialisation Constructors-----//
        public GraphExport()
        {
            // The form is shown and refreshed at once, but no data is stored here, so calling Plot
            // on an object built this way always throws.
            m_graphExport = new ExportForm();
            m_graphExport.Show();
            m_graphExport.Refresh();

        }//GraphExport
        //-------------------------------------------------------------------------//
        public GraphExport(Matrix heights, Vector XData, Vector YData, int noContours)
        {
            m_graphExport = new ExportForm(heights, XData, YData, noContours);
            m_graphExport.Show();
            m_graphExport.Refresh();
            z = heights;
            xv = XData;
            yv = YData;
            nc = noContours;

        }//GraphExport

        //------Plot method-------//
        public void Plot()
        {
            // z is set only by the data constructor, so this check catches use of the
            // parameterless one.
            if (z == null) throw new InvalidOperationException("There is nothing to plot: the heights and X and Y data are given to the constructor");
            // Both axes must pass before anything reaches the form, so a failing vector leaves the
            // window unchanged.
            if (!xv.IsMonotonic() || !yv.IsMonotonic()) throw new InvalidOperationException("X and Y vectors must be monotonic increasing");
            m_graphExport.AddContours(z, xv, yv, nc);
        }//Plot

        public void AddImage(string imageName, Bitmap imageToAdd, int blend){
            m_graphExport.AddImage(imageName, imageToAdd, blend);
        }

        public bool Fill2 { get { return m_fill; } set { m_fill = value; } }
        public int FillSensitivity { get { return m_fillSensitivity; } set { m_fillSensitivity = value; } }
        public bool FillAndContour { get { return m_fillAndContour; } set { m_fillAndContour = value; } }

        /// <summary>
        /// Each flag is copied to the form as given, and sensitivity is passed on without a range
        /// check. The Fill2, FillAndContour and FillSensitivity properties on this object are not
        /// read or changed here.
        /// </summary>
        public void Fill(bool fill, bool fillAndContour, int fillSensitivity){
            if(fill){
                m_graphExport.Fill2 = true;
            }
            else{
                m_graphExport.Fill2 = false;
            }
            if (fillAndContour)
            {
                m_graphExport.FillAndContour = true;
            }
            else{
                m_graphExport.FillAndContour = false;
            }
            m_graphExport.FillSensitivity = fillSensitivity;
        }
    }//class GraphExport
}
