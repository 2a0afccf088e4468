/*
 * Editor whose value must be an lke code, each paired with a cthich note.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class GroupField : UltraTextEditor
    {
        public bool nhap = false;
        public string lke = "", gchu = "", cthich = "", ten = "";
    }
}
