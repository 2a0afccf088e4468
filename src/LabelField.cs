/*
 * Text editor with only ktc; P_format keeps a multiline one's height.
 */
using Infragistics.Win.UltraWinEditors;

namespace Cthuvien
{
    public class LabelField : UltraTextEditor
    {
        public string ktc = "";
    }
}
