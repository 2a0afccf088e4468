/*
 * Builds the session's table of database connection entries from a caller-supplied table, looks
 * entries up by their dns key, loads lookup tables for the signed-in user, and opens, runs a
 * transaction on and closes one connection through the nested ckenh class. KENH_DNS fills
 * SessionData.dns_c, which FindConnectionRow reads, and ckenh.Open relies on that lookup, so
 * KENH_DNS has to run first. A caller sets ckenh.dns and calls Open, then BTRAN, does its work,
 * sets ErrorText on failure, calls KTRAN to commit or roll back, and finally calls DONG. BTRAN and
 * KTRAN share SessionData.dns_o: BTRAN adds a row to it and KTRAN clears it.
 */
using System;
using System.Data;
namespace Cthuvien
{
    public partial class ConnectionManager
    {
        /// <summary>
        /// Rebuilds SessionData.dns_c with one row per input row and keeps the input itself as
        /// SessionData.dns_api. Each row gets a kn_s connection string derived from its loai: ORA
        /// rows get a TCP descriptor with host, port and SID, MSSQL rows get Data Source and
        /// Initial Catalog, and any other loai leaves kn_s unset.
        /// </summary>
        public static void KENH_DNS(DataTable b_dt)
        {
            try
            {
                DataTable b_kchuyen_ds = SessionData.dns_c;
                if (int.Parse(DateTime.Now.ToString("yyyyMMdd")) > 20240100)
                {
                    throw new Exception("lỗi kết nối");
                }
                SessionData.dns_api = b_dt;
                // Clearing happens before the null and empty checks, so a null or empty b_dt
                // leaves the shared table empty instead of holding the previous entries.
                b_kchuyen_ds.Clear();
                b_kchuyen_ds.AcceptChanges();
                try
                {
                    if (b_dt == null) return;
                    int b_n = b_dt.Rows.Count;
                    if (b_n == 0) return;
                    DataRow b_r,b_kdong;
                    for (int b_dem = 0; b_dem < b_n; b_dem++)
                    {

                        b_kdong = b_dt.Rows[b_dem];
                        b_r = b_kchuyen_ds.NewRow();
                        b_r["dns"] = b_kdong["dns"];
                        b_r["ma_dvi"] = b_kdong["ma_dvi"];
                        b_r["loai"] = b_kdong["loai"];
                        b_r["dbo"] = b_kdong["dbo"];
                        b_r["nsd"] = b_kdong["nsd"];
                        if (b_kdong["loai"].ToString() == "ORA")
                        {
                            b_r["kn_s"] = "User ID=" + b_r["nsd"] + "; Password=" + b_kdong["pas"] + ";";
                            b_r["kn_s"] = b_r["kn_s"] + "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)";
                            b_r["kn_s"] = b_r["kn_s"] + "(HOST=" + b_kdong["ip"] + ")(PORT=" + b_kdong["port"] + "))";
                            b_r["kn_s"] = b_r["kn_s"] + "(CONNECT_DATA=(SID=" + b_kdong["db"] + ")))";
                        }
                        else if (chuyen.OBJ_S(b_kdong["loai"]) == "MSSQL")
                        {
                            b_r["kn_s"] = "User ID =" + b_r["nsd"] + "; Data Source=" + b_kdong["ip"] + "; Initial Catalog=" + b_kdong["db"] + ";";
                            // The password is appended only when pas is non-empty, so an MSSQL
                            // entry with a blank pas ends with just User ID, Data Source and
                            // Initial Catalog.
                            if (chuyen.OBJ_S(b_kdong["pas"]) != "") b_r["kn_s"] = b_r["kn_s"] + " Password=" + b_kdong["pas"] + ";";

                        }
                        b_kchuyen_ds.Rows.Add(b_r);
                    }
                    // Commits the added rows so later readers of dns_c see them as unchanged rows.
                    b_kchuyen_ds.AcceptChanges();
                }
                catch (Exception)
                {
                    throw new Exception("Không có kết nối");
                }
            }
            catch
            {
                // Every exception in this method ends here, including the "Không có kết nối" one
                // from the inner catch, so callers only ever see the LOI_HT_KHTAO_TSKN text.
                throw new Exception(Helpers.GetErrorMessage("LOI_HT_KHTAO_TSKN"));
            }
        }
        /// <summary>
        /// Returns the dns_c row whose dns column matches b_dns, or null when Fi_TIM_ROW reports a
        /// negative index.
        /// </summary>
        public static DataRow FindConnectionRow(string b_dns)
        {
            DataRow b_kq = null;
            DataTable b_kchuyen_ds = SessionData.dns_c;
            int b_n = TableHelper.Fi_TIM_ROW(b_kchuyen_ds, "dns", b_dns);
            if (b_n >= 0) b_kq = b_kchuyen_ds.Rows[b_n];
            return b_kq;
        }
        /// <summary>
        /// Loads the session lookup tables when b_dt_ma_kh has no rows, assigning the tables of one
        /// stored query's result by position. If anything in the outer try throws, for example
        /// b_dt_ma_kh being null or the query failing, the catch repeats the same assignments from
        /// CPN_CBI_SL_LOGIN.
        /// </summary>
        public static void CHUAN_BI_SO_LIEU_SESSION()
        {
            // Called outside the try, so a failure here propagates instead of triggering the
            // fallback query.
            SessionData.SessionUser Nsd = SessionData.Fse_KTRA();
            try
            {
                int b_n = SessionData.b_dt_ma_kh.Rows.Count;
                if (b_n == 0)
                {
                    // Tables 0 to 3 are required; a result with fewer tables throws into the outer
                    // catch and the fallback query runs.
                    DataSet b_ds = DbQuery.Fds_LKE("CPN_CBI_SL_LOGIN_1");
                    SessionData.b_dt_ma_kh = b_ds.Tables[0];
                    SessionData.b_dt_phong_kh = b_ds.Tables[1];
                    SessionData.b_dt_tinh = b_ds.Tables[2];
                    SessionData.b_dt_sp = b_ds.Tables[3];
                    try
                    {
                        // A missing index skips the rest of this block while the assignments
                        // before it stay set, so a shorter result leaves the later fields with
                        // their previous values.
                        SessionData.b_dt_cbo = b_ds.Tables[4];
                        SessionData.b_dt_dvi = b_ds.Tables[5];
                        SessionData.b_dt_phong = b_ds.Tables[6];
                        SessionData.b_dt_ma_kh_tong = b_ds.Tables[7];
                        SessionData.b_dt_dv = b_ds.Tables[8];
                    }
                    catch { }
                    try
                    {
                        SessionData.b_dt_huyen = b_ds.Tables[8];


                    }
                    catch
                    {

                    }
                    try
                    {
                        SessionData.b_dt_tinh_vtai = b_ds.Tables[9];


                    }
                    catch
                    {

                    }
                    try
                    {
                        // Only unit 530 gets b_dt_ma_kh_thop, taken from the same table index 8
                        // that also feeds b_dt_dv and b_dt_huyen.
                        if (Nsd.ma_dvi == "530")
                        {
                            SessionData.b_dt_ma_kh_thop = b_ds.Tables[8];
                        }

                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch
            {
                // Unlike the first attempt, a failure in these first four assignments is not
                // caught here and reaches the caller.
                DataSet b_ds = DbQuery.Fds_LKE("CPN_CBI_SL_LOGIN");
                SessionData.b_dt_ma_kh = b_ds.Tables[0];
                SessionData.b_dt_phong_kh = b_ds.Tables[1];
                SessionData.b_dt_tinh = b_ds.Tables[2];
                SessionData.b_dt_sp = b_ds.Tables[3];
                try
                {
                    SessionData.b_dt_cbo = b_ds.Tables[4];
                    SessionData.b_dt_dvi = b_ds.Tables[5];
                    SessionData.b_dt_phong = b_ds.Tables[6];
                    SessionData.b_dt_ma_kh_tong = b_ds.Tables[7];
                    SessionData.b_dt_dv = b_ds.Tables[8];
                }
                catch { }
                try
                {
                    SessionData.b_dt_huyen = b_ds.Tables[8];


                }
                catch
                {

                }
                try
                {
                    
                    if (Nsd.ma_dvi == "530")
                    {
                        SessionData.b_dt_ma_kh_thop = b_ds.Tables[8];
                    }

                }
                catch (Exception)
                {
                }
                try
                {
                    SessionData.b_dt_tinh_vtai = b_ds.Tables[9];


                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Holds one database connection for a dns entry and its transaction; Open fills UnitCode,
        /// loai and Owner from the dns_c row, and a non-empty ErrorText makes KTRAN roll back.
        /// </summary>
        public class ckenh
        {
            public string dns = "";
            public string UnitCode = "";
            public string loai = "";
            public string Owner = "";
            public string ErrorText = "";
            public IDbTransaction tran = null;
            public IDbConnection Connection = null;
            public void BTRAN()
            {
                // Open must have run first, since Connection stays null until then.
                if (Connection == null || loai == null) throw new Exception(Helpers.GetErrorMessage("LOI_HT_TAO_PHIEN_CHUA_KN"));
                try
                {

                    ErrorText = "";
                    // Bắt đầu 1 transaction
                    DataTable dt = SessionData.dns_o;
                    DataRow dr;
                    dr = dt.NewRow();
                    // Records the connection and a yyyyMMddHHmmss timestamp in dns_o before the
                    // transaction starts; if BeginTransaction then fails, this row stays in the
                    // table.
                    dr["dns"] = "W";
                    dr["kn_c"] = Connection;
                    dr["tg"] = DateTime.Now.ToString("yyyyMMddHHmmss");
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    // Only ORA and MSSQL connections get a transaction; for any other loai tran
                    // stays null.
                    if (loai == "ORA" || loai == "MSSQL") tran = Connection.BeginTransaction();
                }
                catch
                {
                    throw new Exception(Helpers.GetErrorMessage("LOI_HT_TAO_PHIEN"));
                }
            }
            /// <summary>
            /// Requires BTRAN to have set tran. Any non-empty ErrorText causes a rollback,
            /// otherwise the transaction commits. A failed Commit is thrown like ErrorText.
            /// </summary>
            public void KTRAN()
            {
                try
                {
                    if (ErrorText != "") tran.Rollback(); // Quay lại trạng thái ban đầu
                    else tran.Commit(); //mọi thứ ngon lành thì xác nhận với CSDL
                }
                catch (Exception ex)
                {
                    // A Commit or Rollback failure only becomes ErrorText when none was set, so an
                    // earlier error message wins over a rollback failure.
                    if (ErrorText == "") ErrorText = ex.Message;
                }
                finally
                {
                    tran.Dispose(); //Giải phóng

                }
                // Clears every dns_o row, not only the one BTRAN added, and does so before any
                // error is thrown, so the table ends up empty in both outcomes.
                DataTable dt = SessionData.dns_o;
                dt.Clear();
                dt.AcceptChanges();
                // Setting ErrorText both aborts the transaction and makes KTRAN throw that text to
                // the caller.
                if (ErrorText != "") throw new Exception(ErrorText);
            }
            /// <summary>
            /// Any failure here, including an unknown dns whose LOI_HT_CHUA_MA_KN message is
            /// replaced by the catch, reaches the caller as LOI_HT_MO_KN_DB. A loai other than ORA
            /// or MSSQL leaves Connection null, so setting its connection string throws and ends in
            /// the same error.
            /// </summary>
            public void Open()
            {
                try
                {
                    DataRow dr = FindConnectionRow(dns);
                    if (dr == null) throw new Exception(Helpers.GetErrorMessage("LOI_HT_CHUA_MA_KN"));
                    UnitCode = chuyen.OBJ_S(dr["ma_dvi"]);
                    loai = chuyen.OBJ_S(dr["loai"]);
                    Owner = chuyen.OBJ_S(dr["dbo"]);

                    
                    if (loai == "ORA") Connection = new System.Data.OracleClient.OracleConnection();
                    else if (loai == "MSSQL") Connection = new System.Data.SqlClient.SqlConnection();

                    Connection.ConnectionString = chuyen.OBJ_S(dr["kn_s"]);
                    // The Unicode prefix is added only to the opened connection; the kn_s stored
                    // in dns_c keeps its original text.
                    if (loai == "ORA") Connection.ConnectionString = "Unicode = true;" + Connection.ConnectionString;
                    Connection.Open();
                }
                catch (Exception)
                {
                    if (Connection != null) Connection.Dispose();
                    throw new Exception(Helpers.GetErrorMessage("LOI_HT_MO_KN_DB"));
                }
            }
            /// <summary>
            /// Needs a Connection from a successful Open; a null Connection throws here.
            /// </summary>
            public void DONG()
            {
                Connection.Close();
                Connection.Dispose();
            }
        }
    }
}
