// Stand-in for the Infragistics controls (Infragistics.Win): only the members the library calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class Appearance
    {
        public string TextHAlignAsString = "Left";
        public Color ForeColor = Color.Empty;

        // The alignment the editors' setters apply.
        internal HorizontalAlignment TextHAlign()
        {
            return (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), TextHAlignAsString);
        }
    }

    public enum MaskMode { Raw }

    public enum DropDownStyle { DropDown }
}

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button { }
}

namespace Infragistics.Win.UltraWinGrid
{
    public class UltraGrid : DataGridView { }

    public class UltraCombo : ComboBox { }
}
