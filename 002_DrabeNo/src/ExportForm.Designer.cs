namespace DrabeNo
{
    partial class ExportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxContourMap = new System.Windows.Forms.PictureBox();
            this.pictureBoxColourBar = new System.Windows.Forms.PictureBox();
            this.buttonSaveContours = new System.Windows.Forms.Button();
            this.buttonSaveColourBar = new System.Windows.Forms.Button();
            this.panelResize = new System.Windows.Forms.Panel();
            this.buttonResize = new System.Windows.Forms.Button();
            this.textBoxImageWidth = new System.Windows.Forms.TextBox();
            this.labelImageWidth = new System.Windows.Forms.Label();
            this.textBoxImageHeight = new System.Windows.Forms.TextBox();
            this.labelImageHeight = new System.Windows.Forms.Label();
            this.pictureBoxColourBar2 = new System.Windows.Forms.PictureBox();
            this.comboBoxColourBarToSave = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContourMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColourBar)).BeginInit();
            this.panelResize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColourBar2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxContourMap
            // 
            this.pictureBoxContourMap.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBoxContourMap.Location = new System.Drawing.Point(25, 12);
            this.pictureBoxContourMap.Name = "pictureBoxContourMap";
            this.pictureBoxContourMap.Size = new System.Drawing.Size(711, 576);
            this.pictureBoxContourMap.TabIndex = 0;
            this.pictureBoxContourMap.TabStop = false;
            // 
            // pictureBoxColourBar
            // 
            this.pictureBoxColourBar.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pictureBoxColourBar.Location = new System.Drawing.Point(959, 12);
            this.pictureBoxColourBar.Name = "pictureBoxColourBar";
            this.pictureBoxColourBar.Size = new System.Drawing.Size(101, 576);
            this.pictureBoxColourBar.TabIndex = 1;
            this.pictureBoxColourBar.TabStop = false;
            // 
            // buttonSaveContours
            // 
            this.buttonSaveContours.Location = new System.Drawing.Point(307, 849);
            this.buttonSaveContours.Name = "buttonSaveContours";
            this.buttonSaveContours.Size = new System.Drawing.Size(75, 54);
            this.buttonSaveContours.TabIndex = 2;
            this.buttonSaveContours.Text = "Save Contour Image";
            this.buttonSaveContours.UseVisualStyleBackColor = true;
            this.buttonSaveContours.Click += new System.EventHandler(this.buttonSaveContours_Click);
            // 
            // buttonSaveColourBar
            // 
            this.buttonSaveColourBar.Location = new System.Drawing.Point(388, 853);
            this.buttonSaveColourBar.Name = "buttonSaveColourBar";
            this.buttonSaveColourBar.Size = new System.Drawing.Size(75, 50);
            this.buttonSaveColourBar.TabIndex = 3;
            this.buttonSaveColourBar.Text = "Save Colour Bar";
            this.buttonSaveColourBar.UseVisualStyleBackColor = true;
            this.buttonSaveColourBar.Click += new System.EventHandler(this.buttonSaveColourBar_Click);
            // 
            // panelResize
            // 
            this.panelResize.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panelResize.Controls.Add(this.buttonResize);
            this.panelResize.Controls.Add(this.textBoxImageWidth);
            this.panelResize.Controls.Add(this.labelImageWidth);
            this.panelResize.Controls.Add(this.textBoxImageHeight);
            this.panelResize.Controls.Add(this.labelImageHeight);
            this.panelResize.Location = new System.Drawing.Point(12, 699);
            this.panelResize.Name = "panelResize";
            this.panelResize.Size = new System.Drawing.Size(277, 204);
            this.panelResize.TabIndex = 4;
            // 
            // buttonResize
            // 
            this.buttonResize.Location = new System.Drawing.Point(178, 78);
            this.buttonResize.Name = "buttonResize";
            this.buttonResize.Size = new System.Drawing.Size(75, 42);
            this.buttonResize.TabIndex = 4;
            this.buttonResize.Text = "Resize";
            this.buttonResize.UseVisualStyleBackColor = true;
            this.buttonResize.Click += new System.EventHandler(this.buttonResize_Click);
            // 
            // textBoxImageWidth
            // 
            this.textBoxImageWidth.Location = new System.Drawing.Point(153, 49);
            this.textBoxImageWidth.Name = "textBoxImageWidth";
            this.textBoxImageWidth.Size = new System.Drawing.Size(100, 23);
            this.textBoxImageWidth.TabIndex = 3;
            // 
            // labelImageWidth
            // 
            this.labelImageWidth.AutoSize = true;
            this.labelImageWidth.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelImageWidth.Location = new System.Drawing.Point(12, 52);
            this.labelImageWidth.Name = "labelImageWidth";
            this.labelImageWidth.Size = new System.Drawing.Size(125, 15);
            this.labelImageWidth.TabIndex = 2;
            this.labelImageWidth.Text = "Image Width (pixels):";
            // 
            // textBoxImageHeight
            // 
            this.textBoxImageHeight.Location = new System.Drawing.Point(153, 11);
            this.textBoxImageHeight.Name = "textBoxImageHeight";
            this.textBoxImageHeight.Size = new System.Drawing.Size(100, 23);
            this.textBoxImageHeight.TabIndex = 1;
            // 
            // labelImageHeight
            // 
            this.labelImageHeight.AutoSize = true;
            this.labelImageHeight.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelImageHeight.Location = new System.Drawing.Point(12, 14);
            this.labelImageHeight.Name = "labelImageHeight";
            this.labelImageHeight.Size = new System.Drawing.Size(129, 15);
            this.labelImageHeight.TabIndex = 0;
            this.labelImageHeight.Text = "Image Height (pixels):";
            this.labelImageHeight.Click += new System.EventHandler(this.labelImageHeight_Click);
            // 
            // pictureBoxColourBar2
            // 
            this.pictureBoxColourBar2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.pictureBoxColourBar2.Location = new System.Drawing.Point(25, 594);
            this.pictureBoxColourBar2.Name = "pictureBoxColourBar2";
            this.pictureBoxColourBar2.Size = new System.Drawing.Size(711, 89);
            this.pictureBoxColourBar2.TabIndex = 5;
            this.pictureBoxColourBar2.TabStop = false;
            // 
            // comboBoxColourBarToSave
            // 
            this.comboBoxColourBarToSave.FormattingEnabled = true;
            this.comboBoxColourBarToSave.Items.AddRange(new object[] {
            "Horizontal",
            "Vertical"});
            this.comboBoxColourBarToSave.Location = new System.Drawing.Point(469, 880);
            this.comboBoxColourBarToSave.Name = "comboBoxColourBarToSave";
            this.comboBoxColourBarToSave.Size = new System.Drawing.Size(121, 23);
            this.comboBoxColourBarToSave.TabIndex = 6;
            this.comboBoxColourBarToSave.Text = "Horizontal";
            // 
            // ExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1094, 915);
            this.Controls.Add(this.comboBoxColourBarToSave);
            this.Controls.Add(this.pictureBoxColourBar2);
            this.Controls.Add(this.panelResize);
            this.Controls.Add(this.buttonSaveColourBar);
            this.Controls.Add(this.buttonSaveContours);
            this.Controls.Add(this.pictureBoxColourBar);
            this.Controls.Add(this.pictureBoxContourMap);
            this.Name = "ExportForm";
            this.Text = "ExportForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxContourMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColourBar)).EndInit();
            this.panelResize.ResumeLayout(false);
            this.panelResize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxColourBar2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxContourMap;
        internal System.Windows.Forms.PictureBox pictureBoxColourBar;
        private System.Windows.Forms.Button buttonSaveContours;
        private System.Windows.Forms.Button buttonSaveColourBar;
        private System.Windows.Forms.Panel panelResize;
        private System.Windows.Forms.TextBox textBoxImageHeight;
        private System.Windows.Forms.Label labelImageHeight;
        private System.Windows.Forms.Label labelImageWidth;
        private System.Windows.Forms.Button buttonResize;
        private System.Windows.Forms.TextBox textBoxImageWidth;
        private System.Windows.Forms.PictureBox pictureBoxColourBar2;
        private System.Windows.Forms.ComboBox comboBoxColourBarToSave;
    }
}
