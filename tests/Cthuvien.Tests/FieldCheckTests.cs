/*
 * Drives the Helpers field checks the way a form does. The P_..._KTRA methods show failures in a
 * message box, which Loi.Fs_BAT captures as "caption: text". ValidateCodeField and P_NGAY_LOI
 * throw the message instead. Messages come from aptbao.xml by key, and an unknown key gives an
 * empty string. The constructor clears the login, so database checks start out not logged in.
 */
using System;
using System.Windows.Forms;
using Cthuvien;
using Xunit;

public class FieldCheckTests
{
    public FieldCheckTests()
    {
        SessionData.nsd = null;
    }

    [Fact]
    public void Messages_come_from_aptbao_xml()
    {
        Assert.Equal("Sai kiểu tháng", Helpers.GetErrorMessage("LOI_KIEU_THANG"));
        Assert.Equal("", Helpers.GetErrorMessage("KHONG_CO"));
        Assert.Equal("", Helpers.GetNotice("KHONG_CO"));
    }

    [Fact]
    public void A_failed_month_check_shows_its_error()
    {
        var b_thang = new thang { Name = "THANG", ten = "Tháng" };
        Helpers.P_format(b_thang);
        b_thang.Text = "13/2024";

        // "13/2024" is refused even though nhap is false, so the format check runs on optional
        // fields too.
        Assert.Equal(new[] { "Tháng: Sai kiểu tháng" }, Loi.Fs_BAT(() => Helpers.P_THANG_KTRA(b_thang, true)));
    }

    [Fact]
    public void Code_field_rules()
    {
        var b_ma = new CodeTextBox { Name = "MA", nhap = true, ten = "Mã" };
        // The required rule depends on the Name being upper case: "MA" with empty text throws
        // "Phải nhập", while the same field named "ma" passes.
        Assert.Equal("Phải nhập", Assert.Throws<Exception>(() => Helpers.ValidateCodeField(b_ma, false)).Message);
        b_ma.Name = "ma";
        Helpers.ValidateCodeField(b_ma, false);

        b_ma.kieu_chu = true;
        b_ma.lke = "A,B";
        b_ma.Text = " b ";
        // With kieu_chu, the text " b " is trimmed and upper-cased to "B" before it is looked up
        // in lke "A,B".
        Helpers.ValidateCodeField(b_ma, false);
        Assert.Equal("B", b_ma.Text);
        b_ma.Text = "C";
        // "C" is not in lke, so P_MA_KTRA shows the error with the field's ten as the caption.
        Assert.Equal(new[] { "Mã: Giá trị không có trong danh sách" }, Loi.Fs_BAT(() => Helpers.P_MA_KTRA(b_ma, false)));
    }

    [Fact]
    public void Code_field_database_check_goes_through_the_session_connection()
    {
        var b_ma = new CodeTextBox { ten = "Mã", ktra = "dm_kh,ma,ten", Text = "KH1" };
        // A ktra setting sends the check to the database, which first needs a login and then fails
        // to open the unknown dns.
        Assert.Equal("Chưa đăng nhập", Assert.Throws<Exception>(() => Helpers.ValidateCodeField(b_ma, true)).Message);

        SessionData.nsd = new SessionData.SessionUser { ma_dvi = "100", dns = "KHONG_CO" };
        Assert.Equal("Lỗi mở kết nối cơ sở dữ liệu", Assert.Throws<Exception>(() => Helpers.ValidateCodeField(b_ma, true)).Message);
        b_ma.gchu = "ten_kh";
        // P_MA_KTRA shows that same connection error in a message box instead of throwing it.
        Assert.Equal(new[] { "Mã: Lỗi mở kết nối cơ sở dữ liệu" }, Loi.Fs_BAT(() => Helpers.P_MA_KTRA(b_ma, true)));
    }

    [Fact]
    public void Text_and_number_fields_named_in_upper_case_are_required()
    {
        var b_nd = new TextField { Name = "ND", nhap = true, ten = "Nội dung" };
        Assert.Equal(new[] { "Nội dung: Phải nhập" }, Loi.Fs_BAT(() => Helpers.P_ND_KTRA(b_nd, false)));

        var b_so = new NumberField { Name = "SO", nhap = true, ten = "Số", Text = "0" };
        // On a required NumberField, a value of 0 counts as not entered; "-1,234.50" is accepted.
        Assert.Equal(new[] { "Số: Phải nhập" }, Loi.Fs_BAT(() => Helpers.P_SO_KTRA(b_so, false)));
        b_so.Text = "-1,234.50";
        Assert.Empty(Loi.Fs_BAT(() => Helpers.P_SO_KTRA(b_so, false)));
    }

    [Fact]
    public void Group_field_takes_its_first_value_and_puts_the_note_in_its_label()
    {
        var b_form = new Form();
        var b_panel = new Panel();
        var b_nhom = new GroupField { nhap = true, ten = "Nhóm", lke = "A;B", cthich = "x;y", gchu = "nhan" };
        var b_nhan = new Label { Name = "nhan" };
        // The note label sits in a nested panel, yet P_NHOM_KTRA still finds it from the form by
        // its gchu name.
        b_panel.Controls.Add(b_nhom);
        b_panel.Controls.Add(b_nhan);
        b_form.Controls.Add(b_panel);

        // An empty group field takes the first code "A" and writes its note "x".
        Helpers.P_NHOM_KTRA(b_form, b_nhom, false);
        Assert.Equal("A", b_nhom.Text);
        Assert.Equal("x", b_nhan.Text);
        b_nhom.Text = "B";
        // "B" is the second code, so it gets the second note "y".
        Helpers.P_NHOM_KTRA(b_form, b_nhom, false);
        Assert.Equal("y", b_nhan.Text);
        b_nhom.Text = "C";
        Assert.Equal(new[] { "Nhóm: Giá trị không có trong danh sách" }, Loi.Fs_BAT(() => Helpers.P_NHOM_KTRA(b_form, b_nhom, false)));
    }

    /// <summary>
    /// Traced cases: a one-digit month or a dash fails the pattern, month 00 is refused, year 1899
    /// is refused as a year, and "12/3000" is expected to give "Phải nhập".
    /// </summary>
    [Theory]
    [InlineData("", "Phải nhập")]
    [InlineData("1/2024", "Sai kiểu tháng")]
    [InlineData("12-2024", "Sai kiểu tháng")]
    [InlineData("00/2024", "Sai kiểu tháng")]
    [InlineData("12/1899", "Sai kiểu năm")]
    [InlineData("12/3000", "Phải nhập")]
    [InlineData("12/2024", null)]
    public void Month_rules(string b_text, string b_loi)
    {
        var b_thang = new thang { Name = "THANG", nhap = true, ten = "Tháng", Text = b_text };
        Assert.Equal(b_loi == null ? new string[0] : new[] { "Tháng: " + b_loi }, Loi.Fs_BAT(() => Helpers.P_THANG_KTRA(b_thang, false)));
    }

    /// <summary>
    /// Without kieu_date "C", 31/02/2024 passes. With "C", it and day 00 are refused, while
    /// 29/02/2024 passes because 2024 is a leap year.
    /// </summary>
    [Theory]
    [InlineData("", "", "Phải nhập")]
    [InlineData("", "1/01/2024", "Sai kiểu ngày")]
    [InlineData("", "01.01.2024", "Sai kiểu ngày")]
    [InlineData("", "01/13/2024", "Sai kiểu tháng")]
    [InlineData("", "01/01/1899", "Sai kiểu năm")]
    [InlineData("", "31/02/2024", null)]
    [InlineData("C", "31/02/2024", "Sai kiểu ngày")]
    [InlineData("C", "00/02/2024", "Sai kiểu ngày")]
    [InlineData("C", "29/02/2024", null)]
    public void Date_rules(string b_kieu, string b_text, string b_loi)
    {
        var b_ngay = new DateField { Name = "NGAY", nhap = true, ten = "Ngày", kieu_date = b_kieu, Text = b_text };
        // P_NGAY_LOI throws instead of showing a box, so a failing case is compared as the
        // exception's message.
        if (b_loi == null) Helpers.P_NGAY_LOI(b_ngay, false);
        else Assert.Equal(b_loi, Assert.Throws<Exception>(() => Helpers.P_NGAY_LOI(b_ngay, false)).Message);
    }
}
