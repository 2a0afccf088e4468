/*
 * Masked date editor; kieu_date "C" makes the check refuse dates like 31/02.
 */
using Infragistics.Win.UltraWinMaskedEdit;

namespace Cthuvien
{
    public class DateField : UltraMaskedEdit
    {
        public bool nhap = false;
        public string ten = "", kieu_date = "";
    }
}
