/*
 * Lets the user edit a real or complex vector in a one-column grid while a line chart of the
 * values is kept in step. Each constructor copies the incoming vector twice: one copy to edit and
 * one backup for Cancel. It fills the grid with formatted values and plots them. The formatChange
 * flag is set while code fills or reformats the grid, so the cell-edit handler ignores those
 * writes. Edits are parsed back into the working array, or undone on bad input. Callers read the
 * results through Database_value or Complex_database_value after the form closes.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace DrabeNo
{
    public partial class VectorEditor : Form
    {
        /// <summary>
        /// While true, dataGridView1_CellValueChanged does nothing, so programmatic cell writes are
        /// not parsed as user edits.
        /// </summary>
        bool formatChange = true;
        /// <summary>
        /// Working copy for the real constructor; stays null when the form is built from a
        /// ComplexVector.
        /// </summary>
        double[]? DB;
        Complex[] complexDB;
        /// <summary>
        /// Backup of the starting values, copied back by Cancel.
        /// </summary>
        double[]? dataClone;
        Complex[] complexDataClone;
        /// <summary>
        /// Form width and height at the last resize; VectorEditor_Resize scales controls relative
        /// to these.
        /// </summary>
        int CW, CH;
        /// <summary>
        /// Picks which array pair every method uses; only the complex constructor sets it.
        /// </summary>
        bool complexData = false;

        public VectorEditor()
        {
            InitializeComponent();
        }

        public VectorEditor(Vector data)
        {
            InitializeComponent();
            // Subscribed before the grid is filled, so formatChange must already be true when the
            // first cell value is written.
            dataGridView1.CellValueChanged += (sender, e) => dataGridView1_CellValueChanged(sender, e);

            this.Resize += new EventHandler(this.VectorEditor_Resize);
            CW = this.Width;
            CH = this.Height;

            formatChange = true;
            complexSelectionPanel.Visible = false;
            DB = new double[data.Dim];
            dataClone = new double[data.Dim];
            for (int i = 0; i < data.Dim; i++)
            {
                DB[i] = data[i];
                dataClone[i] = data[i];
            }
            // Sizing the grid before the loops below is needed because they index Rows directly.
            dataGridView1.RowCount = DB.Length;
            dataGridView1.ColumnCount = 1;

            dataGridView1.TopLeftHeaderCell.Value = "Row";
            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            for (int column = 0; column < 1; column++)
            {
                dataGridView1.Columns[column].Name = "Vector";
            }
            for (int row = 0; row < DB.Length; row++)
            {
                // Row headers are 1-based labels, while DB indices stay 0-based.
                dataGridView1.Rows[row].HeaderCell.Value = (row + 1).ToString();
            }
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < DB.Length; i++)
            {
                // Shows the value rounded to the digits in txtDecimalPlaces, which is "9" at this
                // point; DB keeps the full value.
                dataGridView1.Rows[i].Cells[0].Value = Truncate_decimal_places(DB[i]);
            }
            dataGridView1.Visible = true;
            dataGridView1.AllowUserToAddRows = false;
            Plot_rows();
            dataGridView1.PerformLayout();
            // From here on, user edits reach the edit handler.
            formatChange = false;
        }

        public VectorEditor(ComplexVector Data)
        {
            InitializeComponent();
            dataGridView1.CellValueChanged += (sender, e) => dataGridView1_CellValueChanged(sender, e);

            // These plot-part handlers are wired only here; in the real constructor the radio
            // panel is hidden and never replots.
            complexSelectImaginary.CheckedChanged += complexSelectImaginary_CheckedChanged;
            complexSelectReal.CheckedChanged += complexSelectReal_CheckedChanged;

            complexSelectMagnitude.CheckedChanged += complexSelectMagnitude_CheckedChanged;

            this.Resize += new EventHandler(this.VectorEditor_Resize);
            CW = this.Width;
            CH = this.Height;

            formatChange = true;
            complexSelectionPanel.Visible = true;
            complexDB = new Complex[Data.Dim];
            complexDataClone = new Complex[Data.Dim];
            for (int i = 0; i < complexDB.Length; i++)
            {
                complexDB[i] = Data[i];
                complexDataClone[i] = Data[i];
            }
            dataGridView1.RowCount = complexDB.Length;
            dataGridView1.ColumnCount = 1;

            dataGridView1.TopLeftHeaderCell.Value = "Row";
            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

            for (int column = 0; column < 1; column++)
            {
                dataGridView1.Columns[column].Name = "Vector";
            }
            for (int row = 0; row < complexDB.Length; row++)
            {
                dataGridView1.Rows[row].HeaderCell.Value = (row + 1).ToString();
            }
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            for (int i = 0; i < complexDB.Length; i++)
            {
                // Written in the "(re,im)" form that
                // convert_complex_datagridview_element_to_database parses back.
                dataGridView1.Rows[i].Cells[0].Value = Construct_complex_number_to_display(complexDB[i]);
            }
            dataGridView1.Visible = true;
            dataGridView1.AllowUserToAddRows = false;
            // Must be set before Plot_rows, which otherwise reads DB, and DB is null in this
            // constructor.
            complexData = true;
            Plot_rows();
            dataGridView1.PerformLayout();
            formatChange = false;
        }

        private void complexSelectImaginary_CheckedChanged(object sender, EventArgs e)
        {
            Plot_rows();
        }

        private void complexSelectReal_CheckedChanged(object sender, EventArgs e)
        {
            Plot_rows();
        }

        private void complexSelectMagnitude_CheckedChanged(object sender, EventArgs e)
        {
            Plot_rows();
        }

        private void VectorEditor_Resize(object sender, EventArgs e)
        {
            // A minimized form is not scaled, so restoring it finds CW and CH unchanged.
            if (this.WindowState == FormWindowState.Minimized)
                return;
            // The ratio is the relative growth since the last resize, e.g. width 729 to 800 gives
            // 71/729 ≈ 0.097, so a 75-pixel button grows by (int)7.3 to 82.
            double wFactor = (double)(this.Width - CW) / (double)CW;
            double hFactor = (double)(this.Height - CH) / (double)CH;
            foreach (Control control in this.Controls)
            {
                control.Width += (int)(control.Width * wFactor);
                control.Height += (int)(control.Height * hFactor);
                control.Left += (int)(control.Left * wFactor);
                control.Top += (int)(control.Top * hFactor);
            }
            // chart1 sits inside splitContainer1, not in this.Controls, so the loop above misses
            // it and it is scaled here.
            chart1.Width += (int)(chart1.Width * wFactor);
            chart1.Height += (int)(chart1.Height * hFactor);
            chart1.Left += (int)(chart1.Left * wFactor);
            chart1.Top += (int)(chart1.Top * hFactor);
            // Saving the new size makes the next resize relative to this one instead of the
            // starting size.
            CW = this.Width;
            CH = this.Height;

            dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
         
            dataGridView1.PerformLayout();
        }

        private void Plot_rows()
        {
            // Series and legends are rebuilt from scratch on every call, so repeated calls do not
            // stack lines.
            chart1.Series.Clear();
            chart1.Legends.Clear();
            chart1.ResetAutoValues();
            int length;
            int cols_to_plot;
            if (complexData) {
                length = complexDB.Length;
                cols_to_plot = 1;
            }
            else
            {
                length = DB.Length;
                cols_to_plot = 1;
            }
            for (int j = 0; j < cols_to_plot; j++)
            {
                Series series = new Series();
                // There is one point per row, in row order, with the X value left to the chart's
                // default indexing.
                for (int i = 0; i < length; i++)
                {
                    if (complexData)
                    {
                        series.Points.Add(Get_complex_element_to_plot(complexDB[i]));
                    }
                    else
                    {
                        series.Points.Add(DB[i]);
                    }
                }
                series.ChartType = SeriesChartType.Line;
                series.MarkerStyle = MarkerStyle.Circle;
                chart1.Series.Add(series);
            }
        }

        private double Get_complex_element_to_plot(Complex c)
        {
            // Real wins if checked, then Imaginary; every other case plots Magnitude, which the
            // designer checks by default.
            if (complexSelectReal.Checked) { 
                return c.Real; 
            }
            else if (complexSelectImaginary.Checked) {
                return c.Imaginary;
            }
            else { 
                return c.Magnitude;
            }
        }
        
        private void dataGridView1_CellValueChanged(object? sender, DataGridViewCellEventArgs e)
        {
            double triple = 0;
            Complex complex_triple = new Complex(0, 0);
            if (!formatChange)
            {
                int length;
                if (complexData)
                {
                    length = complexDB.Length;
                }
                else
                {
                    length = DB.Length;
                }
                // Filters out header-row events, which carry a negative RowIndex.
                if (e.RowIndex >= 0 && e.RowIndex < length)
                {
                    try
                    {
                        if (complexData)
                        {
                            // Keeps the previous value so the catch block can put it back.
                            complex_triple.Assign(complexDB[e.RowIndex]);
                            complexDB[e.RowIndex].Assign(convert_complex_datagridview_element_to_database(e.RowIndex));
                        }
                        else
                        {
                            triple = DB[e.RowIndex];
                            // Unlike the complex path, this parse uses the current culture.
                            DB[e.RowIndex] = Convert.ToDouble(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        }
                        chart1.Series.Clear();
                        Plot_rows();
                    }
                    catch (Exception ex)
                    {
                        if (complexData)
                        {
                            // Writing the old value back raises this event again with formatChange
                            // false; the restored text parses, so the row replots with its
                            // previous value.
                            complexDB[e.RowIndex] = complex_triple;
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Construct_complex_number_to_display(complex_triple);
                        }
                        else
                        {
                            DB[e.RowIndex] = triple;
                            dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = triple;
                        }
                        // Bad input never reaches the working arrays; the user only sees the parse
                        // error message.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Expects "(re,im)", with '.' as the decimal point in every culture. A missing comma or a null
        /// cell throws, and the edit handler catches it and restores the row. Parts after the second
        /// are ignored.
        /// </summary>
        private Complex convert_complex_datagridview_element_to_database(int row)
        {
            String row_value = dataGridView1.Rows[row].Cells[0].Value.ToString();
            String[] numbers = row_value.Trim('(',')').Split(',');
            return new Complex(Convert.ToDouble(numbers[0], System.Globalization.CultureInfo.InvariantCulture),Convert.ToDouble(numbers[1], System.Globalization.CultureInfo.InvariantCulture));
        }

        private String Construct_complex_number_to_display(Complex c)
        {
            // InvariantCulture makes the decimal point '.', matching the invariant parse. For
            // example, 1.5 and -2 with 9 places give "(1.5,-2)".
            return "(" + Truncate_decimal_places(c.Real).ToString(System.Globalization.CultureInfo.InvariantCulture) + "," +
                    Truncate_decimal_places(c.Imaginary).ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
        }

        private double Truncate_decimal_places(double d)
        {
            // Text that is not an integer throws FormatException here, and negative counts make
            // the NumberDecimalDigits setter throw. btnRedraw_Click_1 catches these, but the
            // constructors do not.
            int decimal_places = Convert.ToInt32(txtDecimalPlaces.Text.ToString());
            System.Globalization.NumberFormatInfo numberFormatInfo = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
            numberFormatInfo.NumberDecimalDigits = decimal_places;
            // The "N" format rounds rather than cuts, e.g. 3.14159 at 2 places gives "3.14" and
            // then 3.14. Its thousands separators, as in "1,234.57", are accepted by the parse
            // back with the same format info.
            return Convert.ToDouble(d.ToString("N", numberFormatInfo), numberFormatInfo);
        }

        public double Database_value(int row)
        {
            // Returns the edited value, or the original after Cancel. Only valid for a form built
            // from a Vector, since DB is null otherwise.
            return DB[row];
        }

        public Complex Complex_database_value(int row)
        {
            // Only valid for a form built from a ComplexVector.
            return complexDB[row];
        }

        private void btnUpdate_Click_1(object sender, EventArgs e)
        {
            // Edits are already stored in the working array as each cell changes, so closing is
            // all Update does.
            this.Close();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            if (complexData)
            {
                for (int i = 0; i < complexDB.Length; i++)
                {
                    // Copies every backup element back, so the accessors return the values the
                    // form was opened with.
                    complexDB[i] = complexDataClone[i];
                }
            }
            else
            {
                for (int i = 0; i < DB.Length; i++)
                {
                    DB[i] = dataClone[i];
                }
            }
            
            this.Close();
        }

        private void btnRedraw_Click_1(object sender, EventArgs e)
        {
            // Suppresses the edit handler while every cell is rewritten with the current
            // decimal-place setting; the stored values are not changed.
            formatChange = true;
            int length, cols_to_fill;
            if (complexData)
            {
                length = complexDB.Length;
                cols_to_fill = 1;
            }
            else
            {
                length = DB.Length;
                cols_to_fill = 1;
            }

            try
            {
                for (int row = 0; row < length; row++)
                {
                    for (int column = 0; column < cols_to_fill; column++)
                    {
                        if (complexData)
                        {
                            dataGridView1.Rows[row].Cells[column].Value = Construct_complex_number_to_display(complexDB[row]);
                        }
                        else
                        {
                            dataGridView1.Rows[row].Cells[column].Value = Truncate_decimal_places(DB[row]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop, so later rows keep their old formatting; the flag is
                // still cleared and the chart redrawn below.
                MessageBox.Show(ex.Message);
            }
            formatChange = false;
            chart1.Series.Clear();
            Plot_rows();
        }
    }
}
