// Stand-in for the Infragistics controls (Infragistics.Win.UltraWinEditors): only the members the
// library calls.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public class UltraTextEditor : TextBox
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; ForeColor = value.ForeColor; TextAlign = value.TextHAlign(); }
        }
    }

    public enum NumericType { Double }

    public class UltraNumericEditor : TextBox
    {
        private Appearance appearance = new Appearance();
        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; ForeColor = value.ForeColor; TextAlign = value.TextHAlign(); }
        }
        public char PromptChar = '_';
        public NumericType NumericType = NumericType.Double;
        /// <summary>
        /// Here MaskInput is only stored and limits no typing, unlike the Infragistics editor,
        /// which enforces it.
        /// </summary>
        public string MaskInput = "";
    }

    public class UltraComboEditor : ComboBox
    {
        public new DropDownStyle DropDownStyle
        {
            get { return (DropDownStyle)Enum.Parse(typeof(DropDownStyle), base.DropDownStyle.ToString()); }
            set { base.DropDownStyle = (ComboBoxStyle)Enum.Parse(typeof(ComboBoxStyle), value.ToString()); }
        }
    }
}
