/*
 * A small dialog that edits the four axis limits of a GraphForm. The owner is passed to the
 * constructor, and the XMin, XMax, YMin and YMax properties read and write the text boxes as
 * invariant-culture numbers. Redraw first checks that all four boxes parse, then sends the limits
 * to the owner's line chart if it is visible, or else to its chart. A histogram chart receives the
 * limits shifted by one, and a scatter chart has them clamped to its data before it is repainted.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace DrabeNo
{
    public class ResizeForm : Form
    {
        /// <summary>
        /// The owning graph form; Redraw reads and changes its charts, so it must be set before the
        /// button is used.
        /// </summary>
        private GraphForm m_graph_form;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private TextBox x_min_txt;
        private TextBox x_max_txt;
        private TextBox y_min_txt;
        private TextBox y_max_txt;
        private Button redraw_btn;
        // Constructor
        public ResizeForm(GraphForm formToResize)
        {
            InitializeComponent();
            this.m_graph_form = formToResize;
        }

        // Some useful properties.
        public double XMin
        {
            // The getter parses with the invariant culture, so "1.5" works and "1,5" does not, and
            // it throws if the text is not a number.
            get { return Convert.ToDouble(x_min_txt.Text, CultureInfo.InvariantCulture); }
            set { x_min_txt.Text = value.ToString(CultureInfo.InvariantCulture); }
        }
        public double XMax
        {
            get { return Convert.ToDouble(x_max_txt.Text, CultureInfo.InvariantCulture); }
            set { x_max_txt.Text = value.ToString(CultureInfo.InvariantCulture); }
        }
        public double YMin
        {
            get { return Convert.ToDouble(y_min_txt.Text, CultureInfo.InvariantCulture); }
            set { y_min_txt.Text = value.ToString(CultureInfo.InvariantCulture); }
        }
        public double YMax
        {
            get { return Convert.ToDouble(y_max_txt.Text, CultureInfo.InvariantCulture); }
            set { y_max_txt.Text = value.ToString(CultureInfo.InvariantCulture); }
        }
        // Change the axis limits of the owner and redraw it.
        private void redraw_btn_Click(object sender, EventArgs e)
        {
            double limit;
            // All four boxes are checked before anything is applied, so a bad entry changes no
            // limits and skips the property getters that would throw.
            foreach (TextBox box in new[] { x_min_txt, x_max_txt, y_min_txt, y_max_txt })
            {
                if (!double.TryParse(box.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out limit))
                {
                    MessageBox.Show("Each limit must be a number, with '.' as the decimal point.");
                    return;
                }
            }
            // The visible line chart decides the path; only the other branch calls Invalidate and
            // Update.
            if (m_graph_form.lineChart.Visible)
            {
                // Line chart.
                m_graph_form.AddXLimits(XMin, XMax);
                m_graph_form.AddYLimits(YMin, YMax);
            }
            else
            {
                if (m_graph_form.chart.ChartType == ChartTypeEnum.Histogram)
                {
                    // The histogram limits are passed one lower than entered, so typing 1 to 5
                    // sends 0 to 4.
                    m_graph_form.chart.AddXAxisLimits(XMin - 1, XMax - 1);
                    m_graph_form.chart.AddYAxisLimits(YMin - 1, YMax - 1);
                }
                // scatter plot.
                else
                {
                    // The first and last data values bound the limits, and the setters write any
                    // clamped value back into the text boxes.
                    if (XMin < m_graph_form.chart.DataX[0]) XMin = m_graph_form.chart.DataX[0];
                    if (XMax > m_graph_form.chart.DataX[m_graph_form.chart.DataX.Dim-1]) XMax = m_graph_form.chart.DataX[m_graph_form.chart.DataX.Dim - 1];
                    if (YMin < m_graph_form.chart.DataY[0]) YMin = m_graph_form.chart.DataY[0];
                    if (YMax > m_graph_form.chart.DataY[m_graph_form.chart.DataY.Dim-1]) YMax = m_graph_form.chart.DataY[m_graph_form.chart.DataY.Dim - 1];
                    // The data span divides the crop parameters; if the first and last values are
                    // equal it is zero.
                    double div_x = Math.Abs(m_graph_form.chart.DataX[m_graph_form.chart.DataX.Dim - 1] - m_graph_form.chart.DataX[0]);
                    double div_y = Math.Abs(m_graph_form.chart.DataY[m_graph_form.chart.DataY.Dim - 1] - m_graph_form.chart.DataY[0]);
                    // The four crop values are the fractions cut from each end. For DataX from 0
                    // to 10 with limits 2 to 7, [0] is 0.2 and [1] is 0.3.
                    m_graph_form.chart.cropParameters[0] = (XMin - m_graph_form.chart.DataX[0]) / div_x;
                    m_graph_form.chart.cropParameters[1] = (m_graph_form.chart.DataX[m_graph_form.chart.DataX.Dim-1] - XMax) / div_x;
                    m_graph_form.chart.cropParameters[2] = (YMin - m_graph_form.chart.DataY[0]) / div_y;
                    m_graph_form.chart.cropParameters[3] = (m_graph_form.chart.DataY[m_graph_form.chart.DataY.Dim-1] - YMax) / div_y;
                    m_graph_form.chart.AddXAxisLimits(XMin, XMax);
                    m_graph_form.chart.AddYAxisLimits(YMin, YMax);
                }
                // Invalidate marks the chart for repainting and Update paints it at once, before
                // the handler returns.
                m_graph_form.chart.Invalidate();
                m_graph_form.chart.Update();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.x_min_txt = new System.Windows.Forms.TextBox();
            this.x_max_txt = new System.Windows.Forms.TextBox();
            this.y_min_txt = new System.Windows.Forms.TextBox();
            this.y_max_txt = new System.Windows.Forms.TextBox();
            this.redraw_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "X axis:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Y axis:";
            // 
            // x_min_txt
            // 
            this.x_min_txt.Location = new System.Drawing.Point(77, 13);
            this.x_min_txt.Name = "x_min_txt";
            this.x_min_txt.Size = new System.Drawing.Size(48, 20);
            this.x_min_txt.TabIndex = 2;
            // 
            // x_max_txt
            // 
            this.x_max_txt.Location = new System.Drawing.Point(131, 13);
            this.x_max_txt.Name = "x_max_txt";
            this.x_max_txt.Size = new System.Drawing.Size(50, 20);
            this.x_max_txt.TabIndex = 3;
            // 
            // y_min_txt
            // 
            this.y_min_txt.Location = new System.Drawing.Point(77, 35);
            this.y_min_txt.Name = "y_min_txt";
            this.y_min_txt.Size = new System.Drawing.Size(48, 20);
            this.y_min_txt.TabIndex = 4;
            // 
            // y_max_txt
            // 
            this.y_max_txt.Location = new System.Drawing.Point(131, 35);
            this.y_max_txt.Name = "y_max_txt";
            this.y_max_txt.Size = new System.Drawing.Size(50, 20);
            this.y_max_txt.TabIndex = 5;
            // 
            // redraw_btn
            // 
            this.redraw_btn.Location = new System.Drawing.Point(20, 66);
            this.redraw_btn.Name = "redraw_btn";
            this.redraw_btn.Size = new System.Drawing.Size(57, 27);
            this.redraw_btn.TabIndex = 6;
            this.redraw_btn.Text = "Redraw";
            this.redraw_btn.UseVisualStyleBackColor = true;
            this.redraw_btn.Click += new System.EventHandler(this.redraw_btn_Click);
            // 
            // Resize_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(250, 99);
            this.Controls.Add(this.redraw_btn);
            this.Controls.Add(this.y_max_txt);
            this.Controls.Add(this.y_min_txt);
            this.Controls.Add(this.x_max_txt);
            this.Controls.Add(this.x_min_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "Resize_form";
            this.Text = "Resize dialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
