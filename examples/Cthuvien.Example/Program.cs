/*
 * Builds a window that puts five entry fields from the library in rows, each with a caption on its
 * left; the code and group fields also get a label on the right for their note text. Them places
 * every row 35 pixels below the last and moves the shared counter dong on, so anything placed
 * after the rows, like the button, lands below them. P_format sets up each field once it is on the
 * form, and the "Kiểm tra" button runs each field's own check in turn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cthuvien;

// A form with the library's entry fields: each formatted by P_format, all checked on "Kiểm tra".
class Program : Form
{
    DateField ngay = new DateField { Name = "NGAY", nhap = true, ten = "Ngày", kieu_date = "C" };
    thang thang = new thang { Name = "THANG", nhap = true, ten = "Tháng" };
    NumberField so = new NumberField { Name = "SO_TIEN", nhap = true, ten = "Số tiền", so_nguyen = 7, so_tp = 2 };
    /// <summary>
    /// lke is a comma-separated list of allowed codes, and gchu names the label "ten_kh" that Them
    /// adds beside this field.
    /// </summary>
    CodeTextBox ma = new CodeTextBox { Name = "MA_KH", nhap = true, ten = "Mã khách hàng", kieu_chu = true, lke = "KH01,KH02", gchu = "ten_kh" };
    /// <summary>
    /// lke and cthich are semicolon lists paired by position, so "T" goes with "Tiền mặt" and "N"
    /// with "Nợ".
    /// </summary>
    GroupField nhom = new GroupField { Name = "HT_TT", nhap = true, ten = "Hình thức", lke = "T;N", cthich = "Tiền mặt;Nợ", gchu = "ten_ht" };
    int dong = 0;

    Program()
    {
        Text = "Cthuvien";
        ClientSize = new Size(420, 230);
        Them("Ngày", ngay, null);
        Them("Tháng", thang, null);
        Them("Số tiền", so, null);
        Them("Mã khách hàng", ma, new Label { Name = "ten_kh" });
        Them("Hình thức", nhom, new Label { Name = "ten_ht" });
        Helpers.P_format(ngay);
        Helpers.P_format(thang);
        Helpers.P_format(so);
        Helpers.P_format(ma);
        Helpers.P_format(nhom);
        // Once the five rows are placed, dong is 5, so the button sits at y = 10 + 35 * 5 = 185,
        // inside the 230-pixel client height.
        Button b_nut = new Button { Text = "Kiểm tra", Location = new Point(130, 10 + 35 * dong), Width = 100 };
        b_nut.Click += (s, e) =>
        {
            Helpers.P_NGAY_KTRA(ngay, false);
            Helpers.P_THANG_KTRA(thang, false);
            Helpers.P_SO_KTRA(so, false);
            Helpers.P_MA_KTRA(ma, false);
            // The form is passed as well as the field; in the tests the note reaches the label
            // named by gchu even inside a nested panel.
            Helpers.P_NHOM_KTRA(this, nhom, false);
        };
        Controls.Add(b_nut);
    }

    /// <summary>
    /// Columns are fixed: the caption at x 10, the field at x 130 and 120 wide, and the note label
    /// at x 260.
    /// </summary>
    void Them(string b_nhan, Control b_o, Label b_gchu)
    {
        Controls.Add(new Label { Text = b_nhan, Location = new Point(10, 13 + 35 * dong), Width = 115 });
        b_o.Location = new Point(130, 10 + 35 * dong);
        b_o.Width = 120;
        Controls.Add(b_o);
        if (b_gchu != null)
        {
            b_gchu.Location = new Point(260, 13 + 35 * dong);
            Controls.Add(b_gchu);
        }
        dong++;
    }

    /// <summary>
    /// Windows Forms needs the single-threaded apartment on the UI thread for dialogs and the
    /// clipboard.
    /// </summary>
    [STAThread]
    static void Main()
    {
        Application.Run(new Program());
    }
}
