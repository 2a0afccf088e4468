// Stand-in for the Infragistics controls (Infragistics.Win.UltraWinMaskedEdit): only the members
// the library calls.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum EditAsType { String }

    public class UltraMaskedEdit : MaskedTextBox
    {
        private Appearance appearance = new Appearance();
        private string inputMask = "";
        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; ForeColor = value.ForeColor; TextAlign = value.TextHAlign(); }
        }
        public MaskMode ClipMode = MaskMode.Raw;
        public EditAsType EditAs = EditAsType.String;

        /// <summary>
        /// "{LOC}dd/mm/yyyy" becomes the mask "00/00/0000": d, m, y and n take a digit, any other
        /// character stands as a literal. Text keeps prompts and literals, so an empty date reads
        /// as blanks and slashes (Mono drops the trailing blanks), which Fb_NGAY_TRANG takes as empty.
        /// </summary>
        public string InputMask
        {
            get { return inputMask; }
            set
            {
                inputMask = value;
                string b_mask = "";
                foreach (char b_c in value.Replace("{LOC}", ""))
                    b_mask += "dmyn".IndexOf(b_c) >= 0 ? "0" : "\\" + b_c;
                TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
                Mask = b_mask;
            }
        }
    }
}
