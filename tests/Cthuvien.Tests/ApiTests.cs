/*
 * Checks that api_193 records keep the service's XML element names. Each record is written with
 * XmlSerializer, the XML is checked element by element, and a copy read back is compared. English
 * property names must map to the short names, such as CustomerCode to ma_kh and CodFee to
 * cuoc_cod.
 */
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Cthuvien.api_193;
using Xunit;

public class ApiTests
{
    static readonly XNamespace c_ns = "http://tempuri.org/";

    // Writes b_gtri as the service does, then reads it back.
    static XElement Fx_VIET<T>(T b_gtri, out T b_doc)
    {
        // One serialized string feeds both the returned XElement and Deserialize, so the XML that
        // is checked and the copy read back come from the same text.
        var b_ghi = new StringWriter();
        var b_xs = new XmlSerializer(typeof(T));
        b_xs.Serialize(b_ghi, b_gtri);
        b_doc = (T)b_xs.Deserialize(new StringReader(b_ghi.ToString()));
        return XElement.Parse(b_ghi.ToString());
    }

    [Fact]
    public void Records_use_the_service_element_names()
    {
        XElement b_xml = Fx_VIET(new TrackingItem { CustomerCode = "KH1", so_bill = "B9", StatusName = "Đã phát", ContactPhone = "090" }, out TrackingItem b_doc);
        Assert.Equal("KH1", (string)b_xml.Element(c_ns + "ma_kh"));
        Assert.Equal("B9", (string)b_xml.Element(c_ns + "so_bill"));
        Assert.Equal("Đã phát", (string)b_xml.Element(c_ns + "ten_tt"));
        // ContactPhone is only checked on the copy read back; no element name is asserted for it.
        Assert.Equal("090", b_doc.ContactPhone);

        XElement b_cuoc = Fx_VIET(new CuocItem { CodFee = "15000", cuoc_phat = "2000" }, out CuocItem b_doc2);
        Assert.Equal("15000", (string)b_cuoc.Element(c_ns + "cuoc_cod"));
        Assert.Equal("2000", (string)b_cuoc.Element(c_ns + "cuoc_phat"));
        Assert.Equal("15000", b_doc2.CodFee);
    }
}
