/*
 * A top-most window that shows a key string set through the Key property and lets the user copy it
 * to the clipboard or close the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrabeNo
{
    public class UnlockForm : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// TabStop is false, so tabbing moves past this box; the Key property reads and writes its
        /// text.
        /// </summary>
        private TextBox key;
        private Button copy_to_clipboard;
        private Label label1;
        private Button quitbtn;
        public UnlockForm()
        {
            InitializeComponent();
        }

        private void copy_to_clipboard_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(key.Text);
        }

        /// <summary>
        /// On load the designer placeholder text is replaced with the instruction text, and the
        /// color is changed to red.
        /// </summary>
        private void Unlock_Load(object sender, EventArgs e)
        {
           label1.Text = "Obtain an unlock code by sending the following key to" + System.Environment.NewLine + "'licensing@vendor.example'!";
            label1.ForeColor = Color.Red;
        }
        public string Key
        {
            get { return key.Text; }
            set { key.Text = value; }
        }

        private void quitbtn_Click(object sender, EventArgs e)
        {
            Close();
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
            this.key = new System.Windows.Forms.TextBox();
            this.copy_to_clipboard = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.quitbtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // key
            // 
            this.key.Location = new System.Drawing.Point(20, 127);
            this.key.Name = "key";
            this.key.Size = new System.Drawing.Size(288, 20);
            this.key.TabIndex = 0;
            this.key.TabStop = false;
            // 
            // copy_to_clipboard
            // 
            this.copy_to_clipboard.Location = new System.Drawing.Point(20, 162);
            this.copy_to_clipboard.Name = "copy_to_clipboard";
            this.copy_to_clipboard.Size = new System.Drawing.Size(123, 43);
            this.copy_to_clipboard.TabIndex = 1;
            this.copy_to_clipboard.Text = "Copy to clipboard";
            this.copy_to_clipboard.UseVisualStyleBackColor = true;
            this.copy_to_clipboard.Click += new System.EventHandler(this.copy_to_clipboard_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label1.Location = new System.Drawing.Point(17, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Key label";
            // 
            // quitbtn
            // 
            this.quitbtn.Location = new System.Drawing.Point(170, 162);
            this.quitbtn.Name = "quitbtn";
            this.quitbtn.Size = new System.Drawing.Size(127, 41);
            this.quitbtn.TabIndex = 3;
            this.quitbtn.Text = "Close";
            this.quitbtn.UseVisualStyleBackColor = true;
            this.quitbtn.Click += new System.EventHandler(this.quitbtn_Click);
            // 
            // UnlockForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 217);
            this.Controls.Add(this.quitbtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.copy_to_clipboard);
            this.Controls.Add(this.key);
            this.Name = "UnlockForm";
            this.Text = "Unlock";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Unlock_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
