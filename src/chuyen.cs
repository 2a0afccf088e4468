using System;
using System.Globalization;

namespace Cthuvien
{
    /// <summary>
    /// Conversions between field texts and values.
    /// </summary>
    public static class chuyen
    {
        public static string OBJ_S(object b_gtri)
        {
            return b_gtri == null || b_gtri == DBNull.Value ? "" : b_gtri.ToString().Trim();
        }
        public static DateTime CNG_NG(string b_ngay)
        {
            return DateTime.ParseExact(b_ngay, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
        public static string NG_CNG(DateTime b_ngay)
        {
            return b_ngay.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
        public static string NG_CTH(DateTime b_ngay)
        {
            return b_ngay.ToString("MM/yyyy", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// The value a NumberField shows: "1,234.50" gives 1234.5, a '-' makes it negative, and
        /// text with no digits gives 0.
        /// </summary>
        public static double CSO_SO(string b_so)
        {
            string b_kq = StringHelpers.ExtractNumber(b_so, true, true);
            return b_kq == "" ? 0 : double.Parse(b_kq);
        }
    }
}
