namespace DrabeNo
{
    partial class VectorEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnRedraw = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtDecimalPlaces = new System.Windows.Forms.TextBox();
            this.lbl_decimal_places = new System.Windows.Forms.Label();
            this.complexSelectionPanel = new System.Windows.Forms.Panel();
            this.complexSelectReal = new System.Windows.Forms.RadioButton();
            this.complexSelectImaginary = new System.Windows.Forms.RadioButton();
            this.complexSelectMagnitude = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.complexSelectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(-2, 80);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chart1);
            this.splitContainer1.Size = new System.Drawing.Size(729, 445);
            this.splitContainer1.SplitterDistance = 239;
            this.splitContainer1.TabIndex = 0;
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(3, 0);
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chart1.Series.Add(series1);
            this.chart1.Size = new System.Drawing.Size(483, 445);
            this.chart1.TabIndex = 0;
            this.chart1.Text = "chart1";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(236, 442);
            this.dataGridView1.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(642, 51);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 1;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click_1);
            // 
            // btnRedraw
            // 
            this.btnRedraw.Location = new System.Drawing.Point(550, 51);
            this.btnRedraw.Name = "btnRedraw";
            this.btnRedraw.Size = new System.Drawing.Size(75, 23);
            this.btnRedraw.TabIndex = 2;
            this.btnRedraw.Text = "Redraw";
            this.btnRedraw.UseVisualStyleBackColor = true;
            this.btnRedraw.Click += new System.EventHandler(this.btnRedraw_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(642, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // txtDecimalPlaces
            // 
            this.txtDecimalPlaces.Location = new System.Drawing.Point(553, 11);
            this.txtDecimalPlaces.Name = "txtDecimalPlaces";
            this.txtDecimalPlaces.Size = new System.Drawing.Size(43, 20);
            this.txtDecimalPlaces.TabIndex = 4;
            this.txtDecimalPlaces.Text = "9";
            // 
            // lbl_decimal_places
            // 
            this.lbl_decimal_places.AutoSize = true;
            this.lbl_decimal_places.Location = new System.Drawing.Point(463, 12);
            this.lbl_decimal_places.Name = "lbl_decimal_places";
            this.lbl_decimal_places.Size = new System.Drawing.Size(82, 13);
            this.lbl_decimal_places.TabIndex = 5;
            this.lbl_decimal_places.Text = "Decimal places:";
            // 
            // complexSelectionPanel
            // 
            this.complexSelectionPanel.Controls.Add(this.complexSelectMagnitude);
            this.complexSelectionPanel.Controls.Add(this.complexSelectImaginary);
            this.complexSelectionPanel.Controls.Add(this.complexSelectReal);
            this.complexSelectionPanel.Location = new System.Drawing.Point(-2, 1);
            this.complexSelectionPanel.Name = "complexSelectionPanel";
            this.complexSelectionPanel.Size = new System.Drawing.Size(190, 76);
            this.complexSelectionPanel.TabIndex = 6;
            this.complexSelectionPanel.Visible = false;
            // 
            // complexSelectReal
            // 
            this.complexSelectReal.AutoSize = true;
            this.complexSelectReal.Location = new System.Drawing.Point(3, 7);
            this.complexSelectReal.Name = "complexSelectReal";
            this.complexSelectReal.Size = new System.Drawing.Size(47, 17);
            this.complexSelectReal.TabIndex = 0;
            this.complexSelectReal.TabStop = true;
            this.complexSelectReal.Text = "Real";
            this.complexSelectReal.UseVisualStyleBackColor = true;
            // 
            // complexSelectImaginary
            // 
            this.complexSelectImaginary.AutoSize = true;
            this.complexSelectImaginary.Location = new System.Drawing.Point(4, 31);
            this.complexSelectImaginary.Name = "complexSelectImaginary";
            this.complexSelectImaginary.Size = new System.Drawing.Size(70, 17);
            this.complexSelectImaginary.TabIndex = 1;
            this.complexSelectImaginary.TabStop = true;
            this.complexSelectImaginary.Text = "Imaginary";
            this.complexSelectImaginary.UseVisualStyleBackColor = true;
            // 
            // complexSelectMagnitude
            // 
            this.complexSelectMagnitude.AutoSize = true;
            this.complexSelectMagnitude.Checked = true;
            this.complexSelectMagnitude.Location = new System.Drawing.Point(4, 55);
            this.complexSelectMagnitude.Name = "complexSelectMagnitude";
            this.complexSelectMagnitude.Size = new System.Drawing.Size(75, 17);
            this.complexSelectMagnitude.TabIndex = 2;
            this.complexSelectMagnitude.TabStop = true;
            this.complexSelectMagnitude.Text = "Magnitude";
            this.complexSelectMagnitude.UseVisualStyleBackColor = true;
            // 
            // VectorEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 527);
            this.Controls.Add(this.complexSelectionPanel);
            this.Controls.Add(this.lbl_decimal_places);
            this.Controls.Add(this.txtDecimalPlaces);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRedraw);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.splitContainer1);
            this.Name = "VectorEditor";
            this.Text = "VectorEditor";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.complexSelectionPanel.ResumeLayout(false);
            this.complexSelectionPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnRedraw;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtDecimalPlaces;
        private System.Windows.Forms.Label lbl_decimal_places;
        private System.Windows.Forms.Panel complexSelectionPanel;
        private System.Windows.Forms.RadioButton complexSelectMagnitude;
        private System.Windows.Forms.RadioButton complexSelectImaginary;
        private System.Windows.Forms.RadioButton complexSelectReal;
    }
}
