/*
 * Hosts a Chart3D control in the top half of a split container and lets the user turn the view
 * with two scroll bars and two text boxes in the bottom half. Callers hand plot data, axis limits
 * and display options to the form, which passes them on to the chart. Handlers that change what is
 * drawn set public fields or flags on the chart, then call Invalidate and Update so the chart
 * repaints before the handler returns. Resizing scales the form's direct child controls by the
 * change in size and makes the chart redraw from scratch.
 */
using System;
using System.Windows.Forms;

namespace DrabeNo
{
    /// <summary>
    /// Form to display a 3D surface plot and allow rotation by elevation and azimuth.
    /// </summary>
    public class Graph3DForm : Form
    {
        /// <summary>
        /// Created in the constructor, not in InitializeComponent, so it is null while the designer
        /// code runs.
        /// </summary>
        private Chart3D chart3D1;
        /// <summary>
        /// Form width and height at the last resize, or zero before the first one;
        /// Graph3DForm_Resize measures growth against them.
        /// </summary>
        private int CW;
        private int CH;
        /// <summary>
        /// Copies of the chart's display options that the getters return; the chart's own values
        /// are overwritten only when a setter runs.
        /// </summary>
        private bool m_drawGrid = false;
        private bool m_drawAxes = false;
        private int m_numberOfTicks = 6;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private Panel AzimuthPanel;
        private TextBox txtAzimuth;
        private HScrollBar AzimuthScrollBar;
        private Panel ElevationPanel;
        private TextBox txtElevation;
        private HScrollBar ElevationScrollBar;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private Label lblAzimuthMinimum;
        private Label lblAzimuthMaximum;
        private Label lblElevationMinimum;
        private Label lblElevationMaximum;
        private Label lblAzimuth;
        private Label lblElevation;

        /// <summary>
        /// Constructor for Graph3DForm
        /// </summary>
        public Graph3DForm()
        {
            InitializeComponent();

            // Panel1 already holds the menu strip, so the chart is added alongside it.
            chart3D1 = new Chart3D();
            // Filling the form overrides the fixed 781 by 1068 size from the designer.
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(chart3D1);
            chart3D1.Invalidate();

            chart3D1.Update();
        }

        /// <summary>
        /// Clear 3D chart
        /// </summary>
        public void Clear()
        {
            // Drops the plot flag, and the next paint projects again, so no points are left.
            chart3D1.m_plot = false;
            chart3D1.m_firstInvocation = true;
            // Invalidate followed by Update paints the chart at once instead of waiting for the
            // message loop.
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        /// <summary>
        /// Scroll Bar event used to change elevation of chart to new position.
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="e">Event arguments</param>
        private void ElevationScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Degrees to radians: the designer start value 30 becomes about 0.5236.
            chart3D1.Elevation = ElevationScrollBar.Value * Math.PI / 180;
            // Writing the text box fires txtElevation_TextChanged, which sets the same angle
            // again.
            txtElevation.Text = ElevationScrollBar.Value.ToString();
            // Set before Invalidate so the paint that follows sees which angle moved.
            chart3D1.m_elevationChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        /// <summary>
        /// Scroll Bar event used to change azimuth of chart to new position.
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="e">Event arguments</param>
        private void AzimuthScrollBar_ValueChanged(object sender, EventArgs e)
        {
            chart3D1.Azimuth = AzimuthScrollBar.Value * Math.PI / 180;
            txtAzimuth.Text = AzimuthScrollBar.Value.ToString();
            chart3D1.m_azimuthChanged = true;

            chart3D1.Invalidate();
            chart3D1.Update();
        }

        /// <summary>
        /// TextBox Event used to change elevation of chart to new position.
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="e">Event arguments</param>
        private void txtElevation_TextChanged(object sender, EventArgs e)
        {
            double elevation;
            // Empty or partial input such as "-" fails to parse, and the chart keeps its last
            // angle.
            if (!double.TryParse(txtElevation.Text, out elevation))
                return;

            // The text box is not limited to the scroll bar's range, so a typed 120 reaches the
            // chart as it is.
            chart3D1.Elevation = elevation * Math.PI / 180;
            chart3D1.m_elevationChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        /// <summary>
        /// TextBox Event used to change azimuth of chart to new position.
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="e">Event arguments</param>
        private void txtAzimuth_TextChanged(object sender, EventArgs e)
        {
            double azimuth;
            if (!double.TryParse(txtAzimuth.Text, out azimuth))
                return;

            chart3D1.Azimuth = azimuth * Math.PI / 180;
            chart3D1.m_azimuthChanged = true;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        /// <summary>
        /// These three only forward the limits; nothing here repaints, so they show on the next
        /// paint.
        /// </summary>
        public void AddXAxisLimits(double XMin, double XMax)
        {
            chart3D1.AddXAxisLimits(XMin, XMax);
        }

        public void AddYAxisLimits(double YMin, double YMax)
        {
            chart3D1.AddYAxisLimits(YMin, YMax);
        }

        public void AddZAxisLimits(double ZMin, double ZMax)
        {
            chart3D1.AddZAxisLimits(ZMin, ZMax);
        }

        /// <summary>
        /// Plot type 0 takes a per-point value vector s; m_colorToPlot is left as it was.
        /// </summary>
        public void Plot(Vector x, Vector y, Vector z, Vector s)
        {
            chart3D1.m_plot = true;
            chart3D1.m_plotType = 0;

            // The chart's vectors are replaced with new Vector objects built from the arguments.
            chart3D1.m_XVectorToPlot = new Vector(x);
            chart3D1.m_YVectorToPlot = new Vector(y);
            chart3D1.m_ZVectorToPlot = new Vector(z);
            chart3D1.m_StrengthToPlot = new Vector(s);
            chart3D1.Invalidate();
            chart3D1.Update();
        }
        /// <summary>
        /// Plot type 1 draws every point in one colour; m_StrengthToPlot is left as it was.
        /// </summary>
        public void Plot(Vector x, Vector y, Vector z, System.Drawing.Color color)
        {
            chart3D1.m_plot = true;
            chart3D1.m_plotType = 1;

            chart3D1.m_XVectorToPlot = new Vector(x);
            chart3D1.m_YVectorToPlot = new Vector(y);
            chart3D1.m_ZVectorToPlot = new Vector(z);
            chart3D1.m_colorToPlot = color;
            chart3D1.Invalidate();
            chart3D1.Update();
        }

        public void SetBackgroundColour(System.Drawing.Color backgroundColour)
        {
            chart3D1.SetBackgroundColour(backgroundColour);
        }

        /// <summary>
        /// Property to draw grid?
        /// </summary>
        public bool drawGrid
        {
            get
            {
                return m_drawGrid;
            }

            set
            {
                // This setter does not invalidate the chart itself, so the change shows when the
                // chart next paints.
                m_drawGrid = value;
                chart3D1.drawGrid = value;
            }
        }

        /// <summary>
        /// Property to draw axes?
        /// </summary>
        public bool drawAxes
        {
            get
            {
                return m_drawAxes;
            }

            set
            {
                m_drawAxes = value;
                chart3D1.drawAxes = value;
            }
        }

        /// <summary>
        /// Property to get number of ticks on axes.
        /// </summary>
        public int numberOfTicks
        {
            get
            {
                return m_numberOfTicks;
            }

            set
            {
                m_numberOfTicks = value;
                chart3D1.numberOfTicks = value;
            }
        }


        /// <summary>
        /// Resize event for form.
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="e">Event arguments</param>
        private void Graph3DForm_Resize(object sender, EventArgs e)
        {
            // Each ratio is the growth since the last resize, and every control is scaled by it.
            // For example, a width going from 781 to 1562 gives XRatio 1, so every control's Width
            // and Left double. The first resize, during InitializeComponent, finds no size stored yet
            // and scales nothing.
            if (CW == 0 || CH == 0)
            {
                CW = this.Width;
                CH = this.Height;
            }
            double XRatio = ((double)(this.Width - CW)) / ((double)CW);  // alter positions proportional to size
            double YRatio = ((double)(this.Height - CH)) / ((double)CH);

            // Only the form's direct children are scaled. Casting to Int32 truncates: a width
            // going from 781 to 790 gives a ratio of about 0.01152, so a control 781 wide grows by
            // 8, not 9.
            foreach (Control ctrl in Controls)
            {
                ctrl.Width += (Int32)(ctrl.Width * XRatio);
                ctrl.Height += (Int32)(ctrl.Height * YRatio);
                ctrl.Left += (Int32)(ctrl.Left * XRatio);
                ctrl.Top += (Int32)(ctrl.Top * YRatio);
            }
            // A resize before the constructor has created the chart skips the redraw.
            if (chart3D1 != null)
            {
                // Makes the next paint start over as a first paint, as Clear does, and Refresh
                // paints at once.
                chart3D1.m_firstInvocation = true;
                chart3D1.Refresh();
            }
            // Stored so that the next resize measures growth from this size.
            CW = this.Width;
            CH = this.Height;
        }

        private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// The scroll bars span -180 to 180 and 0 to 90, and both start at 30 to match the text
        /// boxes. Each event handler is attached after its start value is set, so none of them
        /// fires here while chart3D1 is still null.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AzimuthPanel = new System.Windows.Forms.Panel();
            this.lblAzimuth = new System.Windows.Forms.Label();
            this.lblAzimuthMinimum = new System.Windows.Forms.Label();
            this.lblAzimuthMaximum = new System.Windows.Forms.Label();
            this.txtAzimuth = new System.Windows.Forms.TextBox();
            this.AzimuthScrollBar = new System.Windows.Forms.HScrollBar();
            this.ElevationPanel = new System.Windows.Forms.Panel();
            this.lblElevation = new System.Windows.Forms.Label();
            this.lblElevationMinimum = new System.Windows.Forms.Label();
            this.lblElevationMaximum = new System.Windows.Forms.Label();
            this.txtElevation = new System.Windows.Forms.TextBox();
            this.ElevationScrollBar = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.AzimuthPanel.SuspendLayout();
            this.ElevationPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.menuStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.AzimuthPanel);
            this.splitContainer1.Panel2.Controls.Add(this.ElevationPanel);
            this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
            this.splitContainer1.Size = new System.Drawing.Size(781, 1068);
            this.splitContainer1.SplitterDistance = 826;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.printToolStripMenuItem, this.saveAsToolStripMenuItem });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(781, 28);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(51, 24);
            this.printToolStripMenuItem.Text = "Print";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(68, 24);
            this.saveAsToolStripMenuItem.Text = "SaveAs";
            // 
            // AzimuthPanel
            // 
            this.AzimuthPanel.Controls.Add(this.lblAzimuth);
            this.AzimuthPanel.Controls.Add(this.lblAzimuthMinimum);
            this.AzimuthPanel.Controls.Add(this.lblAzimuthMaximum);
            this.AzimuthPanel.Controls.Add(this.txtAzimuth);
            this.AzimuthPanel.Controls.Add(this.AzimuthScrollBar);
            this.AzimuthPanel.Location = new System.Drawing.Point(6, 146);
            this.AzimuthPanel.Margin = new System.Windows.Forms.Padding(4);
            this.AzimuthPanel.Name = "AzimuthPanel";
            this.AzimuthPanel.Size = new System.Drawing.Size(775, 98);
            this.AzimuthPanel.TabIndex = 1;
            // 
            // lblAzimuth
            // 
            this.lblAzimuth.AutoSize = true;
            this.lblAzimuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAzimuth.Location = new System.Drawing.Point(313, 7);
            this.lblAzimuth.Name = "lblAzimuth";
            this.lblAzimuth.Size = new System.Drawing.Size(65, 17);
            this.lblAzimuth.TabIndex = 3;
            this.lblAzimuth.Text = "Azimuth";
            // 
            // lblAzimuthMinimum
            // 
            this.lblAzimuthMinimum.AutoSize = true;
            this.lblAzimuthMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAzimuthMinimum.Location = new System.Drawing.Point(1, 38);
            this.lblAzimuthMinimum.Name = "lblAzimuthMinimum";
            this.lblAzimuthMinimum.Size = new System.Drawing.Size(41, 17);
            this.lblAzimuthMinimum.TabIndex = 1;
            this.lblAzimuthMinimum.Text = "-180";
            // 
            // lblAzimuthMaximum
            // 
            this.lblAzimuthMaximum.AutoSize = true;
            this.lblAzimuthMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAzimuthMaximum.Location = new System.Drawing.Point(593, 43);
            this.lblAzimuthMaximum.Name = "lblAzimuthMaximum";
            this.lblAzimuthMaximum.Size = new System.Drawing.Size(35, 17);
            this.lblAzimuthMaximum.TabIndex = 2;
            this.lblAzimuthMaximum.Text = "180";
            // 
            // txtAzimuth
            // 
            this.txtAzimuth.Location = new System.Drawing.Point(646, 38);
            this.txtAzimuth.Margin = new System.Windows.Forms.Padding(4);
            this.txtAzimuth.Name = "txtAzimuth";
            this.txtAzimuth.Size = new System.Drawing.Size(97, 22);
            this.txtAzimuth.TabIndex = 1;
            this.txtAzimuth.Text = "30";
            this.txtAzimuth.TextChanged += new System.EventHandler(this.txtAzimuth_TextChanged);
            // 
            // AzimuthScrollBar
            // 
            this.AzimuthScrollBar.Location = new System.Drawing.Point(45, 24);
            this.AzimuthScrollBar.Maximum = 180;
            this.AzimuthScrollBar.Minimum = -180;
            this.AzimuthScrollBar.Name = "AzimuthScrollBar";
            this.AzimuthScrollBar.Size = new System.Drawing.Size(531, 40);
            this.AzimuthScrollBar.TabIndex = 0;
            this.AzimuthScrollBar.Value = 30;
            this.AzimuthScrollBar.ValueChanged += new System.EventHandler(this.AzimuthScrollBar_ValueChanged);
            // 
            // ElevationPanel
            // 
            this.ElevationPanel.Controls.Add(this.lblElevation);
            this.ElevationPanel.Controls.Add(this.lblElevationMinimum);
            this.ElevationPanel.Controls.Add(this.lblElevationMaximum);
            this.ElevationPanel.Controls.Add(this.txtElevation);
            this.ElevationPanel.Controls.Add(this.ElevationScrollBar);
            this.ElevationPanel.Location = new System.Drawing.Point(1, 42);
            this.ElevationPanel.Margin = new System.Windows.Forms.Padding(4);
            this.ElevationPanel.Name = "ElevationPanel";
            this.ElevationPanel.Size = new System.Drawing.Size(776, 100);
            this.ElevationPanel.TabIndex = 0;
            // 
            // lblElevation
            // 
            this.lblElevation.AutoSize = true;
            this.lblElevation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevation.Location = new System.Drawing.Point(313, 5);
            this.lblElevation.Name = "lblElevation";
            this.lblElevation.Size = new System.Drawing.Size(75, 17);
            this.lblElevation.TabIndex = 3;
            this.lblElevation.Text = "Elevation";
            // 
            // lblElevationMinimum
            // 
            this.lblElevationMinimum.AutoSize = true;
            this.lblElevationMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevationMinimum.Location = new System.Drawing.Point(12, 33);
            this.lblElevationMinimum.Name = "lblElevationMinimum";
            this.lblElevationMinimum.Size = new System.Drawing.Size(17, 17);
            this.lblElevationMinimum.TabIndex = 1;
            this.lblElevationMinimum.Text = "0";
            // 
            // lblElevationMaximum
            // 
            this.lblElevationMaximum.AutoSize = true;
            this.lblElevationMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblElevationMaximum.Location = new System.Drawing.Point(593, 36);
            this.lblElevationMaximum.Name = "lblElevationMaximum";
            this.lblElevationMaximum.Size = new System.Drawing.Size(26, 17);
            this.lblElevationMaximum.TabIndex = 2;
            this.lblElevationMaximum.Text = "90";
            // 
            // txtElevation
            // 
            this.txtElevation.Location = new System.Drawing.Point(642, 33);
            this.txtElevation.Margin = new System.Windows.Forms.Padding(4);
            this.txtElevation.Name = "txtElevation";
            this.txtElevation.Size = new System.Drawing.Size(101, 22);
            this.txtElevation.TabIndex = 1;
            this.txtElevation.Text = "30";
            this.txtElevation.TextChanged += new System.EventHandler(this.txtElevation_TextChanged);
            // 
            // ElevationScrollBar
            // 
            this.ElevationScrollBar.Location = new System.Drawing.Point(45, 22);
            this.ElevationScrollBar.Maximum = 90;
            this.ElevationScrollBar.Name = "ElevationScrollBar";
            this.ElevationScrollBar.Size = new System.Drawing.Size(531, 40);
            this.ElevationScrollBar.TabIndex = 0;
            this.ElevationScrollBar.Value = 30;
            this.ElevationScrollBar.ValueChanged += new System.EventHandler(this.ElevationScrollBar_ValueChanged);
            // 
            // Graph3DForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 1068);
            this.Controls.Add(this.splitContainer1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Graph3DForm";
            this.Text = "Graph3DForm";
            this.Resize += new System.EventHandler(this.Graph3DForm_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.AzimuthPanel.ResumeLayout(false);
            this.AzimuthPanel.PerformLayout();
            this.ElevationPanel.ResumeLayout(false);
            this.ElevationPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
