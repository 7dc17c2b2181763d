/*
 * Shows each ObriVia control on one form.
 */
using System.Windows.Forms;
using ObriVia;

namespace ObriViaExample
{
    static class Program
    {
        static void Main()
        {
            Form form = new Form { Text = "ObriVia example", Width = 560, Height = 240 };
            Seperator seperator = new Seperator { LabelText = "Texture", Dock = DockStyle.Top };
            TextureControl texture = new TextureControl { Dock = DockStyle.Top };
            BelvozaSlider slider = new BelvozaSlider { Dock = DockStyle.Top };
            slider.Initialize(0, 1000, 0, "Small", "Large", "mm");
            slider.Value = 250;
            // Docked controls stack from the top in reverse order of adding.
            form.Controls.Add(slider);
            form.Controls.Add(texture);
            form.Controls.Add(seperator);
            Application.Run(form);
        }
    }
}
