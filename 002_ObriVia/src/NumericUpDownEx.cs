/*
 * A number box that displays its value, a space and UnitString, so a value of 3 with the unit mm
 * shows as 3 mm.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ObriVia
{
    public class NumericUpDownEx : NumericUpDown
    {
        public NumericUpDownEx() : base() { }

        protected override void UpdateEditText()
        {
            this.Text = Value.ToString() + " " + UnitString;      
        }

        [Description("The unit displayed in the control."), Category("Unit String")]
        public string UnitString
        {
            get; set;
        }
    }
}
