/*
 * Tests ConnectionManager and its channel ckenh against a dns name that no entry matches, so each
 * call either refuses before connecting or fails to open. xUnit makes a new instance for each
 * test, so the constructor clears the static login and two session tables before every test.
 * Loi.cs turns off parallel runs because these tests share that state.
 */
using System;
using System.Data;
using Cthuvien;
using Xunit;

public class ConnectionTests
{
    public ConnectionTests()
    {
        SessionData.nsd = null;
        SessionData.b_dt_ma_kh = null;
        SessionData.b_dt_tinh = null;
    }

    [Fact]
    public void KENH_DNS_refuses_after_its_date_and_leaves_the_list_as_it_was()
    {
        DataTable b_dt = new DataTable();
        foreach (string b_cot in "dns,ma_dvi,loai,dbo,nsd,pas,ip,port,db".Split(',')) b_dt.Columns.Add(b_cot);
        b_dt.Rows.Add("A", "100", "ORA", "dbo", "u", "p", "127.0.0.1", "1521", "S");
        b_dt.Rows.Add("B", "100", "MSSQL", "dbo", "u", "", "127.0.0.1", "1433", "D");

        // The test expects this two-row list to be refused, and the asserts below require that
        // dns_c, dns_api and the row lookup are left as they were rather than half filled.
        Exception b_loi = Assert.Throws<Exception>(() => ConnectionManager.KENH_DNS(b_dt));

        Assert.Equal("Lỗi khởi tạo tham số kết nối", b_loi.Message);
        Assert.Equal(0, SessionData.dns_c.Rows.Count);
        Assert.Null(SessionData.dns_api);
        Assert.Null(ConnectionManager.FindConnectionRow("A"));
    }

    [Fact]
    public void Open_of_an_unknown_dns_BTRAN_before_Open_and_a_failed_commit_fail()
    {
        var b_kn = new ConnectionManager.ckenh { dns = "KHONG_CO" };

        // BTRAN needs an open connection, so calling it before Open throws the not-connected
        // message.
        Assert.Equal("Chưa kết nối, không tạo được phiên làm việc", Assert.Throws<Exception>(() => b_kn.BTRAN()).Message);
        Assert.Equal("Lỗi mở kết nối cơ sở dữ liệu", Assert.Throws<Exception>(() => b_kn.Open()).Message);
        // A Commit that fails reaches the caller instead of passing for committed.
        b_kn.tran = new GiaoDichLoi();
        // KTRAN must pass the Commit exception's own message on to the caller.
        Assert.Equal("mất kết nối", Assert.Throws<Exception>(() => b_kn.KTRAN()).Message);
        // A failed Open records no open connection in dns_o.
        Assert.Equal(0, SessionData.dns_o.Rows.Count);
    }

    /// <summary>
    /// Transaction whose Commit always throws and whose other members do nothing.
    /// </summary>
    class GiaoDichLoi : IDbTransaction
    {
        public IDbConnection Connection { get { return null; } }
        public IsolationLevel IsolationLevel { get { return IsolationLevel.Unspecified; } }
        public void Commit() { throw new InvalidOperationException("mất kết nối"); }
        public void Rollback() { }
        public void Dispose() { }
    }

    [Fact]
    public void Session_tables_need_a_login_and_load_only_once()
    {
        Assert.Equal("Chưa đăng nhập", Assert.Throws<Exception>(() => ConnectionManager.CHUAN_BI_SO_LIEU_SESSION()).Message);

        SessionData.nsd = new SessionData.SessionUser { ma_dvi = "530", dns = "KHONG_CO" };
        // Nothing loaded: CPN_CBI_SL_LOGIN is fetched, and its connection error reaches the caller.
        Assert.Equal("Lỗi mở kết nối cơ sở dữ liệu", Assert.Throws<Exception>(() => ConnectionManager.CHUAN_BI_SO_LIEU_SESSION()).Message);
        // An empty b_dt_ma_kh tries CPN_CBI_SL_LOGIN_1, then the same fallback.
        SessionData.b_dt_ma_kh = new DataTable();
        Assert.Equal("Lỗi mở kết nối cơ sở dữ liệu", Assert.Throws<Exception>(() => ConnectionManager.CHUAN_BI_SO_LIEU_SESSION()).Message);

        SessionData.b_dt_ma_kh.Columns.Add("ma");
        SessionData.b_dt_ma_kh.Rows.Add("KH1");
        // Once b_dt_ma_kh has a row, the call returns without connecting and leaves b_dt_tinh
        // null, so that table being non-empty is what marks the session as loaded.
        ConnectionManager.CHUAN_BI_SO_LIEU_SESSION();
        Assert.Null(SessionData.b_dt_tinh);
    }
}
