/*
 * Renders a BollettinoPAData as a one-page PDF, writing each public property of the record as a
 * "Name: value" line, then saves it to memory and returns the bytes.
 */
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace BollettiniPA;

public static class BollettinoPA
{
    public static byte[] Create(BollettinoPAData data)
    {
        var document = new PdfDocument();
        var graphics = XGraphics.FromPdfPage(document.AddPage());
        var font = new XFont("DejaVu Sans", 12);
        var y = 40;
        foreach (var property in typeof(BollettinoPAData).GetProperties())
            graphics.DrawString($"{property.Name}: {property.GetValue(data)}", font, XBrushes.Black, 40, y += 20);
        var stream = new MemoryStream();
        document.Save(stream);
        return stream.ToArray();
    }
}
