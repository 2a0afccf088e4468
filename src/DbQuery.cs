/*
 * Runs a named stored procedure on the logged-in user's connection and returns every result set it
 * produces as a DataSet, choosing the Oracle or SQL Server adapter from the connection's type.
 */
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;

namespace Cthuvien
{
    public static class DbQuery
    {
        /// <summary>
        /// Runs the stored procedure b_proc on the session's connection and returns one table for
        /// each result set.
        /// </summary>
        public static DataSet Fds_LKE(string b_proc)
        {
            // Throws before any connection opens when no user is logged in.
            ConnectionManager.ckenh b_kn = CommandHelper.Fkn_MO();
            try
            {
                IDbCommand b_cmd = b_kn.Connection.CreateCommand();
                b_cmd.CommandType = CommandType.StoredProcedure;
                b_cmd.CommandText = b_proc;
                // Any type other than "ORA" gets the SQL Server adapter.
                DbDataAdapter b_da = b_kn.loai == "ORA" ? (DbDataAdapter)new OracleDataAdapter() : new SqlDataAdapter();
                ((IDbDataAdapter)b_da).SelectCommand = b_cmd;
                DataSet b_ds = new DataSet();
                b_da.Fill(b_ds);
                return b_ds;
            }
            finally
            {
                // Runs even when Fill throws, so the connection never stays open.
                b_kn.DONG();
            }
        }
    }
}
