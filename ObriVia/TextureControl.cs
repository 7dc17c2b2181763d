/*
 * Lets the user pick an image file, previews it in a 50 by 50 box and records its width-to-height
 * ratio next to a sample width in millimetres. The path box drives loading: any change to its
 * text, whether typed, set through TexturePath or picked in the file dialog, reloads the preview
 * and recomputes AspectRatio.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ObriVia
{
    /// <summary>
    /// The child controls hold the state: the path lives in the text box and the sample width in
    /// the number box, while only AspectRatio is stored apart. LoadPreviewImage is the one place
    /// that reads the file, builds the thumbnail and sets the ratio, and it runs from the path
    /// box's change event. Reset gives the defaults of an empty path, ratio 0 and width 1000.
    /// </summary>
    public class TextureControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox previewImage;
        private System.Windows.Forms.TextBox txtTexturePath;
        private System.Windows.Forms.Button btnSelectTexture;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numSampleWidth;
        private System.Windows.Forms.Label label2;

        public TextureControl()
        {
            InitializeComponent();
            // Reset writes through the child controls, so it must come after InitializeComponent,
            // which creates them.
            Reset();
        }

        private void btnSelectTexture_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Assigning the path raises TextChanged, which reloads the preview; a cancelled
                // dialog leaves everything unchanged.
                TexturePath = openFileDialog1.FileName;
            }
        }

        public void Reset()
        {
            TexturePath = "";
            // This is set after the path because clearing a non-empty path loads the one-pixel
            // placeholder and sets the ratio to 1, and this line then forces it to 0.
            AspectRatio = 0.0f;
            SampleWidth = 1000.0f;
        }

        /// <summary>
        /// Returning false means thumbnail creation is never asked to abort.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        private void LoadPreviewImage()
        {
            Image img = null;
            // File.Exists returns false rather than throwing for an empty or malformed path, so
            // every text in the box ends in one branch or the other.
            if (System.IO.File.Exists(TexturePath))
            {
                // A file that exists but cannot be read as an image makes this constructor throw,
                // and the exception leaves through the text-change handler.
                img = new Bitmap(TexturePath);
            }
            else
            {
                // A missing file, including an empty path, gives a white one-pixel image, so the
                // preview is blanked.
                img = new Bitmap(1, 1);
                ((Bitmap)img).SetPixel(0, 0, Color.White);
            }

            if (img != null)
            {
                // The ratio is width over height, so a 2000 by 1000 image gives 2.0.
                AspectRatio = (float)img.Size.Width / img.Size.Height;

                // The thumbnail is always 50 by 50, so non-square images are stretched and their
                // true shape is kept only in AspectRatio.
                Image thumb = img.GetThumbnailImage(50, 50,
                   new Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero);
                if (thumb != null)
                {
                    previewImage.Image = thumb;
                }
            }
            // Invalidate marks the box for repainting and Update paints it at once instead of
            // waiting for the message loop.
            previewImage.Invalidate();
            previewImage.Update();
        }

        /// <summary>
        /// Each load and each Reset sets this, so a value assigned from outside lasts only until
        /// the path next changes.
        /// </summary>
        public float AspectRatio
        {
            get;
            set;
        }

        public float SampleWidth
        {
            get
            {
                // The decimal is converted to float, so a large width with three decimals may come
                // back rounded.
                return (float)numSampleWidth.Value;
            }
            set
            {
                // Values are clamped to the box's range of 1 to 100000000 before the decimal
                // conversion; 0.5, for example, stores 1.
                if (value < (float)numSampleWidth.Minimum)
                {
                    numSampleWidth.Value = numSampleWidth.Minimum;
                    return;
                }
                if (value > (float)numSampleWidth.Maximum)
                {
                    numSampleWidth.Value = numSampleWidth.Maximum;
                    return;
                }

                numSampleWidth.Value = (decimal)value;
            }
        }

        public string TexturePath
        {
            get
            {
                return txtTexturePath.Text;
            }
            set
            {
                txtTexturePath.Text = value;
            }
        }


        /// <summary>
        /// This runs on each keystroke, so a partly typed path loads the white placeholder and sets
        /// the ratio to 1 until it names an existing file.
        /// </summary>
        private void txtTexturePath_TextChanged(object sender, EventArgs e)
        {
            LoadPreviewImage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The width box gets three decimal places, a range of 1 to 100000000 and a start value of
        /// 1, which Reset then replaces with 1000.
        /// </summary>
        private void InitializeComponent()
        {
            this.previewImage = new System.Windows.Forms.PictureBox();
            this.txtTexturePath = new System.Windows.Forms.TextBox();
            this.btnSelectTexture = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.numSampleWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.previewImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // previewImage
            // 
            this.previewImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewImage.Location = new System.Drawing.Point(3, 3);
            this.previewImage.Name = "previewImage";
            this.previewImage.Size = new System.Drawing.Size(50, 50);
            this.previewImage.TabIndex = 0;
            this.previewImage.TabStop = false;
            // 
            // txtTexturePath
            // 
            this.txtTexturePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTexturePath.Location = new System.Drawing.Point(59, 3);
            this.txtTexturePath.Name = "txtTexturePath";
            this.txtTexturePath.Size = new System.Drawing.Size(371, 20);
            this.txtTexturePath.TabIndex = 1;
            this.txtTexturePath.TextChanged += new System.EventHandler(this.txtTexturePath_TextChanged);
            // 
            // btnSelectTexture
            // 
            this.btnSelectTexture.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSelectTexture.Location = new System.Drawing.Point(436, 1);
            this.btnSelectTexture.Name = "btnSelectTexture";
            this.btnSelectTexture.Size = new System.Drawing.Size(44, 23);
            this.btnSelectTexture.TabIndex = 2;
            this.btnSelectTexture.Text = "...";
            this.btnSelectTexture.Click += new System.EventHandler(this.btnSelectTexture_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "All files|*.*|Jpeg|*.jpg|Png|*.png";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Sample Width:";
            // 
            // numSampleWidth
            // 
            this.numSampleWidth.DecimalPlaces = 3;
            this.numSampleWidth.Location = new System.Drawing.Point(82, 54);
            this.numSampleWidth.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numSampleWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSampleWidth.Name = "numSampleWidth";
            this.numSampleWidth.Size = new System.Drawing.Size(85, 20);
            this.numSampleWidth.TabIndex = 4;
            this.numSampleWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "mm";
            // 
            // TextureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numSampleWidth);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectTexture);
            this.Controls.Add(this.txtTexturePath);
            this.Controls.Add(this.previewImage);
            this.MaximumSize = new System.Drawing.Size(2000, 77);
            this.MinimumSize = new System.Drawing.Size(0, 77);
            this.Name = "TextureControl";
            this.Size = new System.Drawing.Size(483, 77);
            ((System.ComponentModel.ISupportInitialize)(this.previewImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
