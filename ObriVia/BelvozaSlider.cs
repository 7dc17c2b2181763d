/*
 * Pairs a track bar with a number box that shows a unit, both on one whole-number range, under
 * left and right captions. Initialize must run first to set decimals, unit, range, tick spacing
 * and captions. Moving the track bar to a new integer copies its position into the number box,
 * while Value clamps its input and sets both controls.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;



namespace ObriVia
{
    public class BelvozaSlider : UserControl
    {
        System.ComponentModel.IContainer components;
        TrackBar sliderSlider;
        Label lblLeft;
        Label lblRight;
        NumericUpDownEx sliderNum;

        public BelvozaSlider()
        {
            InitializeComponent();
        }

        public void Initialize(int inputMin, int inputMax, int numDecimalPlaces, string left, string right, string unit)
        {
            sliderNum.DecimalPlaces = numDecimalPlaces;
            sliderNum.UnitString = unit;
            MinNum = inputMin;
            MaxNum = inputMax;
            // Integer division gives ten intervals, so a range of 0 to 1000 puts a tick every 100.
            sliderSlider.TickFrequency = (MaxNum - MinNum) / 10;
            lblLeft.Text = left;
            lblRight.Text = right;
        }

        public decimal Value
        {
            get
            {
                return sliderNum.Value;
            }
            set
            {
                // Clamping first keeps both assignments inside the controls' bounds; with a range
                // of 0 to 100, setting 250 stores 100.
                if (value > MaxNum)
                {
                    value = MaxNum;
                }
                if (value < MinNum)
                {
                    value = MinNum;
                }
                sliderNum.Value = value;
                // The cast drops the fraction because the track bar holds only integers.
                sliderSlider.Value = (int)value;
            }
        }

        private void trbSlider_ValueChanged(object sender, EventArgs e)
        {
            // This also runs when Value sets the track bar; the number box already holds that
            // integer part then, so its fraction is kept.
            if ((int)sliderNum.Value != sliderSlider.Value)
                sliderNum.Value = sliderSlider.Value;
        }

        private void sliderNum_ValueChanged(object sender, EventArgs e)
        {
        }

        public int MinNum
        {
            get { return (int)sliderNum.Minimum; }
            set
            {
                sliderNum.Minimum = value;
                sliderSlider.Minimum = value;
            }
        }

        public int MaxNum
        {
            get { return (int)sliderNum.Maximum; }
            set
            {
                sliderNum.Maximum = value;
                sliderSlider.Maximum = value;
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

        private void InitializeComponent()
        {
            this.sliderSlider = new System.Windows.Forms.TrackBar();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.sliderNum = new ObriVia.NumericUpDownEx();
            ((System.ComponentModel.ISupportInitialize)(this.sliderSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderNum)).BeginInit();
            this.SuspendLayout();
            // 
            // sliderSlider
            // 
            this.sliderSlider.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.sliderSlider.Location = new System.Drawing.Point(74, 20);
            this.sliderSlider.Maximum = 1000000;
            this.sliderSlider.Name = "sliderSlider";
            this.sliderSlider.Size = new System.Drawing.Size(440, 45);
            this.sliderSlider.TabIndex = 0;
            this.sliderSlider.TickFrequency = 100000;
            this.sliderSlider.ValueChanged += new System.EventHandler(this.trbSlider_ValueChanged);
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Location = new System.Drawing.Point(71, 4);
            this.lblLeft.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(100, 13);
            this.lblLeft.TabIndex = 1;
            this.lblLeft.Text = "Minimum";
            // 
            // lblRight
            // 
            this.lblRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRight.AutoSize = true;
            this.lblRight.Location = new System.Drawing.Point(414, 4);
            this.lblRight.MinimumSize = new System.Drawing.Size(100, 0);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(100, 13);
            this.lblRight.TabIndex = 2;
            this.lblRight.Text = "Maximum";
            this.lblRight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // sliderNum
            // 
            this.sliderNum.Location = new System.Drawing.Point(3, 20);
            this.sliderNum.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.sliderNum.Name = "sliderNum";
            this.sliderNum.Size = new System.Drawing.Size(65, 20);
            this.sliderNum.TabIndex = 3;
            this.sliderNum.UnitString = "";
            this.sliderNum.ValueChanged += new System.EventHandler(this.sliderNum_ValueChanged);
            // 
            // BelvozaSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sliderNum);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblLeft);
            this.Controls.Add(this.sliderSlider);
            this.MaximumSize = new System.Drawing.Size(2000, 50);
            this.MinimumSize = new System.Drawing.Size(0, 50);
            this.Name = "BelvozaSlider";
            this.Size = new System.Drawing.Size(528, 50);
            ((System.ComponentModel.ISupportInitialize)(this.sliderSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
