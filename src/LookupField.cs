/*
 * Text editor whose lke, like "A-x;B-y", gives P_format its first code.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class LookupField : UltraTextEditor
    {
        public string lke = "";
    }
}
