/*
 * Checks what P_format does to each kind of control: height, text alignment, casing, colour,
 * starting text and the number mask it builds. Control_kinds checks the two classifiers,
 * IsEditableControl and Fb_Ctrl_kieu_nhap.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Cthuvien;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;

public class FormatTests
{
    [Fact]
    public void Text_fields_are_formatted_by_kind()
    {
        var b_nd = new TextField { Multiline = true, Size = new Size(100, 40) };
        Helpers.P_format(b_nd);
        Assert.Equal(40, b_nd.Height);
        b_nd.ktc = "C";
        // A multiline TextField keeps height 40 until ktc is "C", then shrinks to 23; a LabelField
        // keeps 40.
        Helpers.P_format(b_nd);
        Assert.Equal(23, b_nd.Height);

        var b_nhan = new LabelField { Multiline = true, Size = new Size(100, 40) };
        Helpers.P_format(b_nhan);
        Assert.Equal(40, b_nhan.Height);

        var b_kieu = new LookupField { lke = "A-x;B-y" };
        // The first lke item "A-x" gives the code "A", the part before the dash, and the text is
        // centred.
        Helpers.P_format(b_kieu);
        Assert.Equal("A", b_kieu.Text);
        Assert.Equal(HorizontalAlignment.Center, b_kieu.TextAlign);

        var b_nhom = new GroupField { lke = "K-khác;C-có" };
        Helpers.P_format(b_nhom);
        Assert.Equal("K", b_nhom.Text);
        Assert.Equal(HorizontalAlignment.Center, b_nhom.TextAlign);

        var b_ma = new CodeTextBox();
        Helpers.P_format(b_ma);
        // A code field gets upper-case input, MediumBlue text and centred alignment.
        Assert.Equal(CharacterCasing.Upper, b_ma.CharacterCasing);
        Assert.Equal(Color.MediumBlue, b_ma.ForeColor);
        Assert.Equal(HorizontalAlignment.Center, b_ma.TextAlign);
    }

    [Fact]
    public void Combo_editor_is_emptied_and_editable()
    {
        var b_cb = new UltraComboEditor { Text = "x" };
        Helpers.P_format(b_cb);
        Assert.Equal("", b_cb.Text);
        // The cast reads the base ComboBox property, because UltraComboEditor hides DropDownStyle
        // with its own enum.
        Assert.Equal(ComboBoxStyle.DropDown, ((ComboBox)b_cb).DropDownStyle);
    }

    /// <summary>
    /// Worked masks: 7 whole digits and 2 decimals give "n,nnn,nnn.nn", grouped in threes from the
    /// right; 6 digits with co_dau "C" give "-nnn,nnn" with no decimal part.
    /// </summary>
    [Theory]
    [InlineData(7, 2, "", "{LOC}n,nnn,nnn.nn")]
    [InlineData(6, 0, "C", "{LOC}-nnn,nnn")]
    public void Number_field_mask(int b_nguyen, int b_tp, string b_dau, string b_mask)
    {
        var b_so = new NumberField { so_nguyen = b_nguyen, so_tp = b_tp, co_dau = b_dau };
        Helpers.P_format(b_so);
        Assert.Equal(b_mask, b_so.MaskInput);
        // Each number field starts at "0" and is right-aligned.
        Assert.Equal("0", b_so.Text);
        Assert.Equal(HorizontalAlignment.Right, b_so.TextAlign);
    }

    [Fact]
    public void Date_and_month_fields_start_at_today()
    {
        var b_ngay = new DateField();
        var b_thang = new thang();
        Helpers.P_format(b_ngay);
        Helpers.P_format(b_thang);
        Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), b_ngay.Text);
        Assert.Equal(DateTime.Today.ToString("MM/yyyy", CultureInfo.InvariantCulture), b_thang.Text);
        // A date field that has been cleared still reads as empty to Fb_NGAY_TRANG, even though
        // its mask may leave slashes in the text.
        b_ngay.Text = "";
        Assert.True(Helpers.Fb_NGAY_TRANG(b_ngay.Text));
    }

    [Fact]
    public void Control_kinds()
    {
        // Buttons and grids count as editable and labels do not; Fb_Ctrl_kieu_nhap accepts
        // DR_nhapW and thang but not Button.
        Assert.True(Helpers.IsEditableControl(new Button()));
        Assert.True(Helpers.IsEditableControl(new UltraGrid()));
        Assert.True(Helpers.IsEditableControl(new NumberField()));
        Assert.False(Helpers.IsEditableControl(new Label()));
        Assert.True(Helpers.Fb_Ctrl_kieu_nhap(new DR_nhapW()));
        Assert.True(Helpers.Fb_Ctrl_kieu_nhap(new thang()));
        Assert.False(Helpers.Fb_Ctrl_kieu_nhap(new Button()));
    }
}
