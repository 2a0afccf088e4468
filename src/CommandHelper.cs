using System;
using System.Data;

namespace Cthuvien
{
    public static class CommandHelper
    {
        /// <summary>
        /// Column b_gcot of the first row of b_table whose b_dbcot ("column=") equals b_gtri, or
        /// null when there is none.
        /// </summary>
        public static object Fobj_TRA(string b_table, string b_gcot, string b_dbcot, string b_gtri)
        {
            return Fobj_CHAY("select " + b_gcot + " from " + b_table, b_dbcot, b_gtri);
        }
        /// <summary>
        /// How many rows of b_table have b_dbcot ("column=") equal to b_gtri.
        /// </summary>
        public static int Fi_KTRA(string b_table, string b_dbcot, string b_gtri)
        {
            return Convert.ToInt32(Fobj_CHAY("select count(*) from " + b_table, b_dbcot, b_gtri));
        }
        /// <summary>
        /// Opens the logged-in user's connection.
        /// </summary>
        internal static ConnectionManager.ckenh Fkn_MO()
        {
            ConnectionManager.ckenh b_kn = new ConnectionManager.ckenh();
            b_kn.dns = SessionData.Fse_KTRA().dns;
            b_kn.Open();
            return b_kn;
        }
        // The value goes in as a parameter: ":" for ORA, "@" for MSSQL.
        private static object Fobj_CHAY(string b_lenh, string b_dbcot, string b_gtri)
        {
            ConnectionManager.ckenh b_kn = Fkn_MO();
            try
            {
                IDbCommand b_cmd = b_kn.Connection.CreateCommand();
                string b_ten = (b_kn.loai == "ORA" ? ":" : "@") + "b_gtri";
                b_cmd.CommandText = b_lenh + " where " + b_dbcot + b_ten;
                IDbDataParameter b_ts = b_cmd.CreateParameter();
                b_ts.ParameterName = b_ten;
                b_ts.Value = b_gtri;
                b_cmd.Parameters.Add(b_ts);
                return b_cmd.ExecuteScalar();
            }
            finally
            {
                b_kn.DONG();
            }
        }
    }
}
