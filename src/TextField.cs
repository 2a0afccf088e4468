/*
 * Text editor; ktc "C" makes P_format shrink a multiline one to 23 pixels.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class TextField : UltraTextEditor
    {
        public bool nhap = false;
        public string ten = "", ktc = "";
    }
}
