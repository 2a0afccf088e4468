/*
 * Masked month editor read as MM/yyyy and checked by P_THANG_KTRA.
 */
using Infragistics.Win.UltraWinMaskedEdit;

namespace Cthuvien
{
    public class thang : UltraMaskedEdit
    {
        public bool nhap = false;
        public string ten = "";
    }
}
