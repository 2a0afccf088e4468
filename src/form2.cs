using System.Windows.Forms;

namespace Cthuvien
{
    public static class form2
    {
        /// <summary>
        /// Sets the text of the control named b_ten on the form that holds b_f.
        /// </summary>
        public static void P_GTRI_TEXT(Control b_f, string b_ten, string b_gtri)
        {
            while (b_f.Parent != null) b_f = b_f.Parent;
            foreach (Control b_ctr in b_f.Controls.Find(b_ten, true)) b_ctr.Text = b_gtri;
        }
        /// <summary>
        /// Shows a failed check: the field's name and the message of b_loi, an exception's
        /// ToString, without its type and stack trace.
        /// </summary>
        public static void P_LOI(Control b_ctr, string b_ten, string b_loi)
        {
            string b_nd = b_loi.Split('\n')[0].Trim();
            int b_i = b_nd.IndexOf(": ");
            if (b_i >= 0) b_nd = b_nd.Substring(b_i + 2);
            MessageBox.Show(b_nd, b_ten.Trim(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
