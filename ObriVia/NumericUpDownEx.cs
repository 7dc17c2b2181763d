/*
 * A number box that displays its value, a space and UnitString, so a value of 3 with the unit mm
 * shows as 3 mm, and reads an edit back with or without the unit.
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
            // Like the base control, mark this text as set by the control and not typed by the user.
            this.ChangingText = true;
            this.Text = Value.ToString() + " " + UnitString;      
        }

        protected override void ValidateEditText()
        {
            // The unit is shown after the number; drop it so the base control parses only the number.
            if (!string.IsNullOrEmpty(UnitString) && this.Text.EndsWith(UnitString))
                this.Text = this.Text.Substring(0, this.Text.Length - UnitString.Length);
            base.ValidateEditText();
        }

        [Description("The unit displayed in the control."), Category("Unit String")]
        public string UnitString
        {
            get; set;
        }
    }
}
