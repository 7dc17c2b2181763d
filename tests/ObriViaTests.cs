/*
 * Tests three ObriVia controls without placing them on a form. They cover the slider's clamping to
 * its range and the matching track bar position, the number box's "value unit" text in both
 * directions, and the texture control's aspect ratio from an image file, its sample width limits
 * and Reset.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObriVia;
using NUnit.Framework;

namespace Tests
{
    public class ObriViaTests
    {
        [Test]
        public void SliderValueClampsToRangeAndMovesTrackBar()
        {
            BelvozaSlider slider = new BelvozaSlider();
            slider.Initialize(10, 110, 0, "Low", "High", "mm");
            // Single throws unless the slider holds exactly one TrackBar.
            TrackBar trackBar = slider.Controls.OfType<TrackBar>().Single();
            // 250 is above the maximum 110 and is clamped to it; 5 below the minimum 10 is clamped
            // to 10.
            slider.Value = 250;
            Assert.AreEqual(110m, slider.Value);
            Assert.AreEqual(110, trackBar.Value);
            slider.Value = 5;
            Assert.AreEqual(10m, slider.Value);
            Assert.AreEqual(10, trackBar.Value);
            // For the range 10 to 110 the expected tick frequency is 10.
            Assert.AreEqual(10, trackBar.TickFrequency);
            // With the third argument 1, the value keeps 42.7 while the track bar shows 42,
            // without the fraction.
            slider.Initialize(10, 110, 1, "Low", "High", "mm");
            slider.Value = 42.7m;
            Assert.AreEqual(42.7m, slider.Value);
            Assert.AreEqual(42, trackBar.Value);
        }

        [Test]
        public void NumberBoxShowsValueSpaceAndUnit()
        {
            NumericUpDownEx box = new NumericUpDownEx { UnitString = "mm" };
            box.Value = 3;
            Assert.AreEqual("3 mm", box.Text);
            // Text carrying the unit is parsed back into the number.
            box.Text = "12 mm";
            Assert.AreEqual(12m, box.Value);
        }

        [Test]
        public void TextureControlLoadsImageClampsWidthAndResets()
        {
            TextureControl texture = new TextureControl();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            // A 20 by 10 image gives an aspect ratio of 20 / 10 = 2.0.
            using (Bitmap bitmap = new Bitmap(20, 10)) bitmap.Save(file);
            try
            {
                texture.TexturePath = file;
                Assert.AreEqual(2.0f, texture.AspectRatio);
            }
            finally { File.Delete(file); }

            // A missing file gives 1.0, unlike the 0.0 left by Reset.
            texture.TexturePath = file + ".missing";
            Assert.AreEqual(1.0f, texture.AspectRatio);

            // Sample width is clamped: 0.5 rises to 1.0 and 1e9 drops to 1e8.
            texture.SampleWidth = 0.5f;
            Assert.AreEqual(1.0f, texture.SampleWidth);
            texture.SampleWidth = 1e9f;
            Assert.AreEqual(100000000f, texture.SampleWidth);

            texture.Reset();
            Assert.AreEqual("", texture.TexturePath);
            Assert.AreEqual(0.0f, texture.AspectRatio);
            Assert.AreEqual(1000.0f, texture.SampleWidth);
        }
    }
}
