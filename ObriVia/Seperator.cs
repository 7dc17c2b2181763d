/*
 * Draws a 19-pixel-high divider with a bold caption at its left, which LabelText reads and writes.
 * The constructor builds the caption, then hooks a paint handler that draws the line on every
 * repaint.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace ObriVia
{
    public class Seperator : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblText;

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
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(12, 3);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(37, 14);
            this.lblText.TabIndex = 0;
            this.lblText.Text = "Label";
            // 
            // Seperator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblText);
            this.MaximumSize = new System.Drawing.Size(4000, 19);
            this.MinimumSize = new System.Drawing.Size(0, 19);
            this.Name = "Seperator";
            this.Size = new System.Drawing.Size(434, 19);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Seperator()
        {
            InitializeComponent();
            this.Paint += new PaintEventHandler(LineSeparator_Paint);          
        }

        void LineSeparator_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // A dark grey row above a white one gives an etched look, and both end points follow
            // Width, so the line stretches with the control.
            g.DrawLine(Pens.DarkGray, new Point(3, 9), new Point(this.Width-6, 9));
            g.DrawLine(Pens.White, new Point(3, 10), new Point(this.Width-6, 10));
        }

        [Category("Label Text"), Description("The text displayed as a lable.")]
        public string LabelText
        {

            get { return lblText.Text; }
            set { this.lblText.Text = value; }
        }
    }
}
