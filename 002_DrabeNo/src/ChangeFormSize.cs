/*
 * A dialog that reads a typed width and height and applies them to the GraphForm given to its
 * constructor, then has that form repaint at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeNo {
    public class ChangeFormSize : Form {
        /// <summary>
        /// The target form, set once in the constructor and resized on each button click.
        /// </summary>
        private GraphForm m_graph_form;
        private IContainer components;
        private Label labelFormWidth;
        private Label labelFormHeight;
        private TextBox textBoxFormWidth;
        private TextBox textBoxFormHeight;
        private Button buttonResizeForm;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ChangeFormSize(GraphForm formToResize) {
            InitializeComponent();

            m_graph_form = formToResize;
        }

        /// <summary>
        /// Button pressed to resize form
        /// </summary>
        private void buttonResizeForm_Click(object sender, EventArgs e) {
            int width, height;
            // The form changes only if both fields parse as whole numbers; for example, "800" and
            // "12.5" shows the message and leaves the size as it was.
            if (!int.TryParse(textBoxFormWidth.Text, out width) || !int.TryParse(textBoxFormHeight.Text, out height))
            {
                MessageBox.Show("The width and height must be whole numbers of pixels.");
                return;
            }
            m_graph_form.Width = width;
            m_graph_form.Height = height;
            // Invalidate marks the form as needing a repaint, and Update then paints it now
            // instead of waiting for the message loop.
            m_graph_form.Invalidate();
            m_graph_form.Update();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            labelFormWidth = new Label();
            labelFormHeight = new Label();
            textBoxFormWidth = new TextBox();
            textBoxFormHeight = new TextBox();
            buttonResizeForm = new Button();
            SuspendLayout();
            // 
            // labelFormWidth
            // 
            labelFormWidth.AutoSize = true;
            labelFormWidth.Location = new Point(21, 21);
            labelFormWidth.Name = "labelFormWidth";
            labelFormWidth.Size = new Size(112, 15);
            labelFormWidth.TabIndex = 0;
            labelFormWidth.Text = "Form width (pixels):";
            // 
            // labelFormHeight
            // 
            labelFormHeight.AutoSize = true;
            labelFormHeight.Location = new Point(21, 61);
            labelFormHeight.Name = "labelFormHeight";
            labelFormHeight.Size = new Size(116, 15);
            labelFormHeight.TabIndex = 1;
            labelFormHeight.Text = "Form height (pixels):";
            // 
            // textBoxFormWidth
            // 
            textBoxFormWidth.Location = new Point(139, 13);
            textBoxFormWidth.Name = "textBoxFormWidth";
            textBoxFormWidth.Size = new Size(100, 23);
            textBoxFormWidth.TabIndex = 2;
            // 
            // textBoxFormHeight
            // 
            textBoxFormHeight.Location = new Point(139, 53);
            textBoxFormHeight.Name = "textBoxFormHeight";
            textBoxFormHeight.Size = new Size(100, 23);
            textBoxFormHeight.TabIndex = 3;
            // 
            // buttonResizeForm
            // 
            buttonResizeForm.Location = new Point(30, 106);
            buttonResizeForm.Name = "buttonResizeForm";
            buttonResizeForm.Size = new Size(75, 49);
            buttonResizeForm.TabIndex = 4;
            buttonResizeForm.Text = "Resize Form";
            buttonResizeForm.UseVisualStyleBackColor = true;
            buttonResizeForm.Click += new EventHandler(buttonResizeForm_Click);
            // 
            // ChangeFormSize
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(461, 216);
            Controls.Add(buttonResizeForm);
            Controls.Add(textBoxFormHeight);
            Controls.Add(textBoxFormWidth);
            Controls.Add(labelFormHeight);
            Controls.Add(labelFormWidth);
            Name = "ChangeFormSize";
            Text = "ChangeFormSize";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
