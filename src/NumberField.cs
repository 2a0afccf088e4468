/*
 * Numeric editor; so_nguyen, so_tp and co_dau shape the mask P_format builds.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class NumberField : UltraNumericEditor
    {
        public bool nhap = false;
        public string ten = "", co_dau = "";
        public int so_nguyen = 15, so_tp = 0;
    }
}
