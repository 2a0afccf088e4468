/*
 * Shared WinForms helpers for the custom input controls. The validators check a field's text
 * against its flags and lists, and the formatters set masks, alignment, default text and a height
 * of 23. Error and notice texts are read by key from aptbao.xml in the startup folder; most
 * validators throw with such a text inside their own try, so the catch shows it through
 * form2.P_LOI instead of passing it to the caller. A field counts as required when its Name is all
 * upper case, and b_nh makes a check run even when the control's nhap flag is off while turning
 * off the required-field check. Small value helpers cover type codes, rounding, date strings and
 * splitting codes.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using Infragistics.Win;

namespace Cthuvien
{
    public class Helpers
    {
        private const string c_DODAI_NGAY = "dd/MM/yyyy";
        private const string c_DODAI_THANG = "MM/yyyy";

        public static Type TypeForCode(char b_kieu)
        {
            switch (b_kieu)
            {
                case 'D':
                    return typeof(DateTime);
                case 'N':
                    return typeof(Double);
                case 'I':
                    return typeof(int);
                case 'B':
                    return typeof(bool);
                default:
                    return typeof(string);
            }
        }
        /// <summary>
        /// Returns the letter at the zero-based position b_tt, so 0 gives a and 13 gives n; any
        /// value outside 0 to 13 makes Substring throw.
        /// </summary>
        public static string AlphabetChar(int b_tt)
        {
            const string c_ABC = "abcdefghijklmn";
            return c_ABC.Substring(b_tt, 1);
        }
        /// <summary>
        /// Rounds to b_tp decimals by scaling, nudging the value 0.001 away from zero and rounding
        /// to a whole number. For example 2.345 with b_tp 2 becomes 234.5, then 234.501, rounds to
        /// 235 and returns 2.35, so a half always goes away from zero and not to the even
        /// neighbour. A negative b_tp rounds to tens and beyond: 1234 with -1 gives 123.4, then 123
        /// and finally 1230.
        /// </summary>
        public static double ROUNDN(double b_so, int b_tp)
        {
            if (b_so == 0) return 0;
            double b_kq = b_so;
            double b_mu = Math.Pow(10, b_tp);
            if (b_tp != 0) b_kq = b_kq * b_mu;
            // The nudge follows the sign, so -2.345 becomes -234.501 and rounds to -235, giving
            // -2.35.
            if (b_so > 0) b_kq = b_kq + 0.001;
            else b_kq = b_kq - 0.001;
            b_kq = Math.Round(b_kq, 0);
            if (b_so != 0 && b_tp != 0) b_kq = b_kq / b_mu;
            return b_kq;
        }
        /// <summary>
        /// Treats null, empty, blank or slash-only text, such as an unfilled date mask, as an empty
        /// date.
        /// </summary>
        public static bool Fb_NGAY_TRANG(string b_ngay)
        {
            if (b_ngay == null) return true;
            if (b_ngay.Replace("/", "").Trim() == "") return true;
            return false;
        }
        public static string Fs_NGAY_NAM(string b_ngay)
        {
            // Adds one year to the date string and converts it back with chuyen.
            DateTime b_dt = chuyen.CNG_NG(b_ngay).AddYears(1);
            return chuyen.NG_CNG(b_dt);
        }
        public static string GetControlName(Control b_ctr)
        {
            return b_ctr.Name;
        }
        /// <summary>
        /// Reads the attribute named b_ma_loi from the first config/errors node of aptbao.xml and
        /// reloads the file on every call. A missing file, node or attribute lands in the empty
        /// catch and gives an empty string. With XmlResolver set to null, Load does not resolve
        /// external resources.
        /// </summary>
        public static string GetErrorMessage(string b_ma_loi)
        {
            string b_kq = "";

            XmlDocument b_xml = new XmlDocument();
            b_xml.XmlResolver = null;
            try
            {
                b_xml.Load(Application.StartupPath + "\\aptbao.xml");
                foreach (XmlNode b_nut in b_xml.SelectNodes("config/errors"))
                {
                    b_kq = b_nut.Attributes[b_ma_loi].Value;
                    break;
                }
            }
            catch
            {
            }
            return b_kq;
        }
        /// <summary>
        /// Same lookup as GetErrorMessage, against the config/messages node.
        /// </summary>
        public static string GetNotice(string b_ma)
        {
            string b_kq = "";

            XmlDocument b_xml = new XmlDocument();
            b_xml.XmlResolver = null;
            try
            {
                b_xml.Load(Application.StartupPath + "\\aptbao.xml");
                foreach (XmlNode b_nut in b_xml.SelectNodes("config/messages"))
                {
                    b_kq = b_nut.Attributes[b_ma].Value;
                    break;
                }
            }
            catch
            {
            }
            return b_kq;
        }
        /// <summary>
        /// Trims and checks a code box and throws the message text of the first rule it breaks.
        /// Blank text is an error only for an upper-case Name when b_nh is false; kieu_chu
        /// upper-cases the text; and a non-empty lke must list the code.
        /// </summary>
        public static void ValidateCodeField(CodeTextBox b_ma, bool b_nh)
        {
            if (!(b_ma.nhap || b_nh)) return;
            b_ma.Text = StringHelpers.NullToEmpty(b_ma.Text);
            if (b_ma.Text == "") // là rỗng
            {
                if (b_ma.Name == b_ma.Name.ToUpper() && !b_nh)
                    throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
                return;
            }
            if (b_ma.kieu_chu) b_ma.Text = b_ma.Text.ToUpper();
            if (StringHelpers.NullToEmpty(b_ma.lke) != "" && (!StringHelpers.CodeInList(b_ma.lke, b_ma.Text)))
                throw new Exception(GetErrorMessage("LOI_KIEU_LKE"));
            // ktra holds table,column and an optional display column, and the column gets "="
            // appended for the lookup. With a gchu target and three parts, the display value for
            // the code, cut to 100 characters, is written into the control named by gchu and no
            // existence error is raised. Otherwise a count of zero from Fi_KTRA means the code is
            // not registered.
            if (b_ma.ktra != "" && b_nh)
            {
                const string c_DAU = ",";
                string[] v_row = b_ma.ktra.Split(c_DAU.ToCharArray());
                // With fewer than two parts the database check is skipped without any error.
                if (v_row.Length < 2) return;
                string b_table = v_row[0];
                string b_dbcot = v_row[1] + "=";
                if (b_ma.gchu != "" && v_row.Length > 2)
                {
                    string b_gcot = v_row[2];
                    string s = chuyen.OBJ_S(CommandHelper.Fobj_TRA(b_table, b_gcot, b_dbcot, b_ma.Text));
                    if (s.Length > 100) s = s.Substring(0, 100);
                    form2.P_GTRI_TEXT(b_ma, b_ma.gchu, s);
                }
                else if (CommandHelper.Fi_KTRA(b_table, b_dbcot, b_ma.Text) == 0)
                    throw new Exception(GetErrorMessage("LOI_MA_CHUA_DKY"));
            }
        }
        /// <summary>
        /// Runs ValidateCodeField and shows any failure through form2.P_LOI with the field's ten
        /// label and the full exception text, so nothing is thrown to the caller.
        /// </summary>
        public static void P_MA_KTRA(CodeTextBox b_ma, bool b_nh)
        {
            try
            {
                ValidateCodeField(b_ma, b_nh);
            }
            catch (Exception ex)
            {
                form2.P_LOI(b_ma, b_ma.ten, ex.ToString());
            }
        }
        public static void P_KIEU_KTRA(LookupField b_nhap, bool b_nh)
        {
        }
        public static void P_DR_NHAP_KTRA(DR_nhap b_nhap, bool b_nh)
        {

        }
        public static void P_DR_NHAP_KTRA(DR_nhapE b_nhap, bool b_nh)
        {

        }
        public static void P_DR_NHAPW_KTRA(DR_nhapW b_nhap, bool b_nh)
        {
        }
        /// <summary>
        /// Checks only that a required text field is not blank; on failure it reports through
        /// form2.P_LOI and moves focus back to the field.
        /// </summary>
        public static void P_ND_KTRA(TextField b_nhap, bool b_nh)
        {
            try
            {
                if (!(b_nhap.nhap || b_nh)) return;
                b_nhap.Text = StringHelpers.NullToEmpty(b_nhap.Text);
                if (b_nhap.Text == "") // là rỗng
                {
                    if (b_nhap.Name == b_nhap.Name.ToUpper() && !b_nh)
                        throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
                    return;
                }
            }
            catch (Exception ex)
            {
                form2.P_LOI(b_nhap, b_nhap.ten + " ", ex.ToString());
                b_nhap.Focus();
            }
        }

        /// <summary>
        /// lke lists the allowed values separated by semicolons, and cthich lists display texts at
        /// the same positions. For example, with lke "A;B;C" and cthich "x;y", text B shows y in
        /// the gchu control, while C passes but shows nothing because cthich has no third entry.
        /// </summary>
        public static void P_NHOM_KTRA(Control b_f, GroupField b_nhom, bool b_nh)
        {
            try
            {
                if (!(b_nhom.nhap || b_nh)) return;
                b_nhom.Text = StringHelpers.NullToEmpty(b_nhom.Text);
                if (b_nhom.lke == "") return;
                const string c_DAU = ";";
                string[] v_lke = b_nhom.lke.Split(c_DAU.ToCharArray());
                int v_i = -1;
                // Empty text is replaced by the first allowed value, and that value is written
                // back into the control.
                if (b_nhom.Text == "")
                    b_nhom.Text = v_lke[0];
                for (int b_k = 0; b_k < v_lke.Length; b_k++)
                    if (v_lke[b_k] == b_nhom.Text)
                    {
                        v_i = b_k;
                        break;
                    }
                if (v_i < 0)
                    throw new Exception(GetErrorMessage("LOI_KIEU_LKE"));
                if (b_nhom.gchu == "" || b_nhom.cthich == "") return;
                string[] v_gchu = b_nhom.cthich.Split(c_DAU.ToCharArray());
                if (v_i < v_gchu.Length)
                    form2.P_GTRI_TEXT(b_f, b_nhom.gchu, v_gchu[v_i]);
            }
            catch (Exception ex)
            {
                form2.P_LOI(b_nhom, b_nhom.ten, ex.ToString());
            }
        }
        public static void P_SO_KTRA(NumberField b_so, bool b_nh)
        {
            try
            {
                if (!(b_so.nhap || b_nh)) return;
                // A required number field fails whenever its text converts to 0, so an entered
                // zero also counts as missing.
                if (b_so.Name == b_so.Name.ToUpper() && !b_nh && chuyen.CSO_SO(b_so.Text) == 0)
                    throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
            }
            catch (Exception ex)
            {
                form2.P_LOI(b_so, b_so.ten, ex.ToString());
            }
        }
        /// <summary>
        /// Checks MM/yyyy text: exactly 7 characters, a slash where the mask has one and digits
        /// elsewhere, month 1 to 12, year 1900 to 3000. For example, "13/2020" passes the shape
        /// check and fails on the month. Failures are shown through form2.P_LOI.
        /// </summary>
        public static void P_THANG_KTRA(thang b_tb_thang, bool b_nh)
        {
            try
            {
                if (!(b_tb_thang.nhap || b_nh)) return;
                string b_text = b_tb_thang.Text;
                if (Fb_NGAY_TRANG(b_text))
                {
                    if (b_nh || b_tb_thang.Name != b_tb_thang.Name.ToUpper()) return;
                    throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
                }
                if (b_text.Length != c_DODAI_THANG.Length)
                    throw new Exception(GetErrorMessage("LOI_KIEU_THANG"));
                for (int b_i = 0; b_i < c_DODAI_THANG.Length; b_i++)
                {
                    string b_text1 = b_text.Substring(b_i, 1);
                    if (c_DODAI_THANG.Substring(b_i, 1) == "/")
                    {
                        if (b_text1 != "/") throw new Exception(GetErrorMessage("LOI_KIEU_THANG"));
                        continue;
                    }
                    if ("0123456789".IndexOf(b_text1) == -1)
                        throw new Exception(GetErrorMessage("LOI_KIEU_THANG"));
                }
                // The positions come from the mask, so the month is read at index 0 and the year
                // at index 3.
                int b_thang = Int32.Parse(b_text.Substring(c_DODAI_THANG.IndexOf("M"), 2));
                if (b_thang < 1 || b_thang > 12)
                    throw new Exception(GetErrorMessage("LOI_KIEU_THANG"));
                int b_nam = Int32.Parse(b_text.Substring(c_DODAI_THANG.IndexOf("y"), 4));
                if (b_nam < 1900 || b_nam > 3000)
                    throw new Exception(GetErrorMessage("LOI_KIEU_NAM"));
                // On a required field with b_nh false, year 3000 passes the range check but is
                // still reported as not entered.
                if (!b_nh && b_tb_thang.Name == b_tb_thang.Name.ToUpper() && b_nam == 3000)
                    throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
            }
            catch (Exception ex)
            {
                form2.P_LOI(b_tb_thang, b_tb_thang.ten, ex.ToString());
            }
        }
        /// <summary>
        /// Runs the same shape, month and year checks on dd/MM/yyyy text but throws instead of
        /// reporting; a bad month uses the LOI_KIEU_THANG text.
        /// </summary>
        public static void P_NGAY_LOI(DateField b_tb_ngay, bool b_nh)
        {
            if (!(b_tb_ngay.nhap || b_nh)) return;
            string b_text = b_tb_ngay.Text;
            if (Fb_NGAY_TRANG(b_text))
            {
                if (b_nh || b_tb_ngay.Name != b_tb_ngay.Name.ToUpper()) return;
                throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
            }
            if (b_text.Length != c_DODAI_NGAY.Length)
                throw new Exception(GetErrorMessage("LOI_KIEU_NGAY"));
            for (int b_i = 0; b_i < c_DODAI_NGAY.Length; b_i++)
            {
                string b_text1 = b_text.Substring(b_i, 1);
                if (c_DODAI_NGAY.Substring(b_i, 1) == "/")
                {
                    if (b_text1 != "/") throw new Exception(GetErrorMessage("LOI_KIEU_NGAY"));
                    continue;
                }
                if ("0123456789".IndexOf(b_text1) == -1)
                    throw new Exception(GetErrorMessage("LOI_KIEU_NGAY"));
            }
            // In dd/MM/yyyy the month starts at index 3 and the year at index 6.
            int b_thang = Int32.Parse(b_text.Substring(c_DODAI_NGAY.IndexOf("M"), 2));
            if (b_thang < 1 || b_thang > 12)
                throw new Exception(GetErrorMessage("LOI_KIEU_THANG"));
            int b_nam = Int32.Parse(b_text.Substring(c_DODAI_NGAY.IndexOf("y"), 4));
            if (b_nam < 1900 || b_nam > 3000)
                throw new Exception(GetErrorMessage("LOI_KIEU_NAM"));
            if (!b_nh && b_tb_ngay.Name == b_tb_ngay.Name.ToUpper() && b_nam == 3000)
                throw new Exception(GetErrorMessage("LOI_PHAI_NHAP"));
            // The day is checked only when kieu_date is C; otherwise a day of 00, or 31 in a
            // 30-day month, passes.
            if (b_tb_ngay.kieu_date.ToString() == "C")
            {
                int b_ngay = Int32.Parse(b_text.Substring(c_DODAI_NGAY.IndexOf("d"), 2));
                if (b_ngay == 0 || b_ngay > DateTime.DaysInMonth(b_nam, b_thang))
                    throw new Exception(GetErrorMessage("LOI_KIEU_NGAY"));
            }
        }
        public static void P_NGAY_KTRA(DateField b_tb_ngay, bool b_nh)
        {
            try
            {
                // Shows any P_NGAY_LOI failure through form2.P_LOI instead of passing it on.
                P_NGAY_LOI(b_tb_ngay, b_nh);
            }
            catch (Exception ex)
            {
                form2.P_LOI(b_tb_ngay, b_tb_ngay.ten, ex.ToString());
            }
        }
        /// <summary>
        /// Applies the look for each field type and ends by setting the height to 23. LookupField
        /// and GroupField get centred text and start with the code before the first dash of the
        /// first lke entry, so "A-First;B-Second" shows A. CodeTextBox gets upper-case input and
        /// centred blue text.
        /// </summary>
        public static void P_format(UltraTextEditor ctr)
        {
            if (ctr is TextField)
            {
                TextField b_tb_nd = (TextField)ctr;
                // Returning here also skips the height change at the end, which applies only when
                // ktc is C.
                if (b_tb_nd.ktc != "C") return;
            }
            if (ctr is LabelField)
            {
                LabelField b_nhan = (LabelField)ctr;
                if (b_nhan.ktc != "C") return;
            }
            if (ctr is LookupField)
            {
                LookupField b_tb_kieu = (LookupField)ctr;
                Infragistics.Win.Appearance b_ver = new Infragistics.Win.Appearance();
                b_ver.TextHAlignAsString = "Center";
                b_tb_kieu.Appearance = b_ver;

                b_tb_kieu.Text = b_tb_kieu.lke.Split(';')[0].Split('-')[0];
                b_tb_kieu.Tag = 0;
            }
            if (ctr is GroupField)
            {
                GroupField b_tb_nhom = (GroupField)ctr;
                Infragistics.Win.Appearance b_ver = new Infragistics.Win.Appearance();
                b_ver.TextHAlignAsString = "Center";
                b_tb_nhom.Appearance = b_ver;

                b_tb_nhom.Text = b_tb_nhom.lke.Split(';')[0].Split('-')[0];
                b_tb_nhom.Tag = 0;
            }
            if (ctr is CodeTextBox)
            {
                CodeTextBox b_tb_ma = (CodeTextBox)ctr;
                b_tb_ma.CharacterCasing = CharacterCasing.Upper;
                Infragistics.Win.Appearance b_ver = new Infragistics.Win.Appearance();
                b_ver.ForeColor = System.Drawing.Color.MediumBlue;
                b_ver.TextHAlignAsString = "Center";
                b_tb_ma.Appearance = b_ver;
            }
            ctr.Size = new System.Drawing.Size(ctr.Size.Width, 23);
        }

        /// <summary>
        /// Sets a fixed font, a height of 23, empty text and the DropDown style, which allows
        /// typing as well as picking from the list.
        /// </summary>
        public static void P_format(Infragistics.Win.UltraWinEditors.UltraComboEditor ctr)
        {
            ctr.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ctr.Size = new System.Drawing.Size(ctr.Size.Width, 23);
            ctr.Text = "";
            ctr.DropDownStyle = DropDownStyle.DropDown;
        }


        public static void P_format(UltraNumericEditor ctr)
        {
            ctr.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ctr.Size = new System.Drawing.Size(ctr.Size.Width, 23);
            ctr.PromptChar = ' ';
            ctr.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            if (ctr is NumberField)
            {
                NumberField b_tb_so = (NumberField)ctr;
                ctr.Text = "0";
                Infragistics.Win.Appearance b_ver = new Infragistics.Win.Appearance();
                b_ver.TextHAlignAsString = "Right";
                ctr.Appearance = b_ver;
                string b_dau = b_tb_so.co_dau == "C" ? "-" : "";
                string b_en = "";
                string b_tp = "";
                string b_tren = "";
                // Builds the integer part from so_nguyen: with 7 digits, 7/3 gives ",nnn,nnn" and
                // 7%3 gives a leading "n", so the result is "n,nnn,nnn". With 6 digits there is no
                // leading part and the first comma is cut, giving "nnn,nnn". With so_tp 2 and
                // co_dau C the mask becomes "{LOC}-n,nnn,nnn.nn".
                for (int b_k = 0; b_k < b_tb_so.so_nguyen / 3; b_k++) b_en += ",nnn";
                for (int b_k = 0; b_k < b_tb_so.so_nguyen % 3; b_k++) b_tren += "n";
                b_en = b_tren == "" ? b_en.Substring(1, b_en.Length - 1) : b_tren + b_en;
                for (int b_k = 0; b_k < b_tb_so.so_tp; b_k++) b_tp += "n";
                b_tp = b_tp == "" ? "" : "." + b_tp;
                ctr.MaskInput = "{LOC}" + b_dau + b_en + b_tp;
            }
        }
        /// <summary>
        /// DateField and thang get a string-edited mask, today's value and centred text; other
        /// masked edits only get the height, a blank prompt and raw clip mode.
        /// </summary>
        public static void P_format(UltraMaskedEdit ctr)
        {
            ctr.Size = new System.Drawing.Size(ctr.Size.Width, 23);
            ctr.PromptChar = ' ';
            ctr.ClipMode = MaskMode.Raw;
            if (ctr is DateField || ctr is thang)
            {
                Infragistics.Win.Appearance b_ver = new Infragistics.Win.Appearance();
                ctr.ClipMode = MaskMode.Raw;
                ctr.EditAs = EditAsType.String;
                ctr.PromptChar = ' ';
                if (ctr is DateField)
                {
                    DateField b_tb_ngay = (DateField)ctr;
                    b_tb_ngay.InputMask = "{LOC}dd/mm/yyyy";
                    b_tb_ngay.Text = chuyen.NG_CNG(DateTime.Now);
                }
                else if (ctr is thang)
                {
                    thang b_tb_thang = (thang)ctr;
                    b_tb_thang.InputMask = "{LOC}mm/yyyy";
                    b_tb_thang.Text = chuyen.NG_CTH(DateTime.Now);
                }
                b_ver.TextHAlignAsString = "Center";
                ctr.Appearance = b_ver;
            }
        }
        /// <summary>
        /// True for the listed text, mask, numeric, combo, button and grid types, and also for any
        /// class derived from them, because it uses is.
        /// </summary>
        public static bool IsEditableControl(Control ctr)
        {
            if (ctr is TextBox || ctr is UltraTextEditor
                || ctr is UltraMaskedEdit || ctr is UltraNumericEditor
                || ctr is System.Windows.Forms.ComboBox || ctr is Infragistics.Win.UltraWinGrid.UltraCombo
                || ctr is UltraComboEditor || ctr is Infragistics.Win.Misc.UltraButton
                || ctr is System.Windows.Forms.Button || ctr is Infragistics.Win.UltraWinGrid.UltraGrid) return true;
            return false;
        }
        /// <summary>
        /// True for the custom field types and for plain TextBox and ComboBox, including their
        /// subclasses.
        /// </summary>
        public static bool Fb_Ctrl_kieu_nhap(Control b_ctrl)
        {
            if (b_ctrl is DateField || b_ctrl is thang
                || b_ctrl is NumberField || b_ctrl is CodeTextBox
                || b_ctrl is LookupField || b_ctrl is GroupField
                || b_ctrl is LabelField || b_ctrl is TextField
                || b_ctrl is NoteField || b_ctrl is DR_nhap
                || b_ctrl is DR_nhapW || b_ctrl is DR_nhapE
                || b_ctrl is TextBox || b_ctrl is System.Windows.Forms.ComboBox) return true;
            return false;
        }
        /// <summary>
        /// True as soon as any element converts to an empty string through chuyen.OBJ_S; an empty
        /// array gives false.
        /// </summary>
        public static bool Fb_CO_TRANG(string[] b_gtri)
        {
            for (int b_i = 0; b_i < b_gtri.Length; b_i++)
                if (chuyen.OBJ_S(b_gtri[b_i]) == "") return true;
            return false;
        }
        /// <summary>
        /// Splits on commas and appends "=" to each part, so "ma,ten" gives "ma=" and "ten=", the
        /// same column= form ValidateCodeField builds for its lookup.
        /// </summary>
        public static string[] Fs_THEM_BANG(string b_ma)
        {
            const char c_DAU_PHAY = ',';
            string[] v_ma = b_ma.Split(c_DAU_PHAY);
            for (int b_i = 0; b_i < v_ma.Length; b_i++) v_ma[b_i] = chuyen.OBJ_S(v_ma[b_i]) + "=";
            return v_ma;
        }
    }
}
