using System;
using System.Data;

namespace Cthuvien
{
    /// <summary>
    /// What one logged-in session holds: the connection list, the open connections and the lookup
    /// tables that CHUAN_BI_SO_LIEU_SESSION loads.
    /// </summary>
    public static class SessionData
    {
        public class SessionUser
        {
            public string ma_dvi = "";
            public string dns = "";
        }

        /// <summary>
        /// The logged-in user, set by the calling program at login.
        /// </summary>
        public static SessionUser nsd = null;
        public static DataTable dns_c = Fdt_TAO("dns", "ma_dvi", "loai", "dbo", "nsd", "kn_s");
        public static DataTable dns_o = Fdt_TAO("dns", "kn_c", "tg");
        public static DataTable dns_api = null;

        public static DataTable b_dt_ma_kh, b_dt_phong_kh, b_dt_tinh, b_dt_sp, b_dt_cbo, b_dt_dvi, b_dt_phong,
            b_dt_ma_kh_tong, b_dt_dv, b_dt_huyen, b_dt_tinh_vtai, b_dt_ma_kh_thop;

        public static SessionUser Fse_KTRA()
        {
            if (nsd == null) throw new Exception(Helpers.GetErrorMessage("LOI_HT_CHUA_DNHAP"));
            return nsd;
        }

        private static DataTable Fdt_TAO(params string[] b_cot)
        {
            DataTable b_dt = new DataTable();
            foreach (string b_ten in b_cot) b_dt.Columns.Add(b_ten, b_ten == "kn_c" ? typeof(object) : typeof(string));
            return b_dt;
        }
    }
}
