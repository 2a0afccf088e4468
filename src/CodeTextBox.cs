/*
 * Code entry editor whose public fields carry the settings P_format and the code checks read.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class CodeTextBox : UltraTextEditor
    {
        public bool nhap = false, kieu_chu = false;
        public string lke = "", ktra = "", gchu = "", ten = "";
    }
}
