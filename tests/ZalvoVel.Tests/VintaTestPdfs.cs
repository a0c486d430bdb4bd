using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// Makes the PDFs the VintaEngine tests read: a text PDF written with PDFsharp, a scanned-style PDF
    /// holding only an image of text, and a PDF with a Code 39 and a QR barcode drawn with ZXing.
    /// </summary>
    static class VintaTestPdfs
    {
        static XUnit Mm(double mm) { return XUnit.FromMillimeter(mm); }

        /// <summary>A4, two pages of 12 pt Helvetica (a standard font, so no font file is needed). Page 1:
        /// "Invoice 4711" at (20 mm, 30 mm), "Customer Meier" at (120 mm, 30 mm), "Total: 99.50 EUR" at
        /// (20 mm, 60 mm), white "Hidden note" at (20 mm, 90 mm), "Shown" at (20 mm, 100 mm), "Invoice" again at (20 mm, 200 mm). Page 2: "Second page" at (20 mm, 30 mm).
        /// Positions are the top-left corners of the text.</summary>
        public static byte[] TextPdf()
        {
            return TextPages(
                new object[] { "Invoice 4711", 20, 30, "Customer Meier", 120, 30, "Total: 99.50 EUR", 20, 60, "Invoice", 20, 200, "1 g", 0, 0, "Hidden note", 20, 90, "0 g", 0, 0, "Shown", 20, 100 },
                new object[] { "Second page", 20, 30 });
        }

        /// <summary>A PDF of A4 pages, each given as (text, x mm, y mm) triples of 12 pt Helvetica, y the top of the text
        /// (the baseline lies 10 pt below it). "1 g" and "0 g" set the fill colour to white and black (their x and y are
        /// unused); an image is given as (bitmap, x, y, width, height) in mm; a page whose first item is "LETTER" is of
        /// the Letter size.</summary>
        public static byte[] TextPages(params object[][] pages)
        {
            using (PdfDocument doc = new PdfDocument())
            {
                PdfDictionary font = new PdfDictionary(doc);
                font.Elements["/Type"] = new PdfName("/Font");
                font.Elements["/Subtype"] = new PdfName("/Type1");
                font.Elements["/BaseFont"] = new PdfName("/Helvetica");
                font.Elements["/Encoding"] = new PdfName("/WinAnsiEncoding");
                doc.Internals.AddObject(font);
                foreach (object[] texts in pages)
                {
                    PdfPage p = doc.AddPage();
                    int start = 0;
                    p.Width = Mm(210);
                    p.Height = Mm(297);
                    if (texts.Length > 0 && "LETTER".Equals(texts[0]))
                    {
                        p.Width = Mm(215.9);
                        p.Height = Mm(279.4);
                        start = 1;
                    }
                    PdfDictionary fonts = new PdfDictionary(doc);
                    fonts.Elements["/F1"] = font.Reference;
                    p.Resources.Elements["/Font"] = fonts;
                    StringBuilder sb = new StringBuilder();
                    for (int i = start; i + 2 < texts.Length; i += 3)
                    {
                        if (texts[i] is Bitmap)
                        {
                            using (XGraphics g = XGraphics.FromPdfPage(p))
                            {
                                g.DrawImage(ToXImage((Bitmap)texts[i]), Mm(Convert.ToDouble(texts[i + 1])).Point, Mm(Convert.ToDouble(texts[i + 2])).Point,
                                    Mm(Convert.ToDouble(texts[i + 3])).Point, Mm(Convert.ToDouble(texts[i + 4])).Point);
                            }
                            i += 2;
                            continue;
                        }
                        if (texts[i].ToString().EndsWith(" g"))
                        {
                            sb.AppendLine(texts[i].ToString());   // fill colour: 1 g white, 0 g black
                            continue;
                        }
                        double x = Mm(Convert.ToDouble(texts[i + 1])).Point;
                        double y = p.Height.Point - Mm(Convert.ToDouble(texts[i + 2])).Point - 10;
                        sb.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 12 Tf {0:0.##} {1:0.##} Td ({2}) Tj ET\n", x, y, texts[i]);
                    }
                    p.Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes(sb.ToString()));
                }
                return Save(doc);
            }
        }

        static XImage ToXImage(Bitmap image)
        {
            MemoryStream png = new MemoryStream();
            image.Save(png, ImageFormat.Png);
            png.Position = 0;
            return XImage.FromStream(png);
        }

        /// <summary>A4 with a 300 dpi image of "SCANNED LETTER 2024" at (20 mm, 40 mm); a second page is blank.</summary>
        public static byte[] ScannedPdf()
        {
            using (Bitmap b = new Bitmap(1800, 200))
            {
                b.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(b))
                using (System.Drawing.Font f = new System.Drawing.Font("DejaVu Sans", 28, GraphicsUnit.Point))
                {
                    g.Clear(Color.White);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.DrawString("SCANNED LETTER 2024", f, Brushes.Black, 20, 40);
                }
                return ImagePdf(new[] { b }, new[] { new RectangleF(20, 40, 1800 / 300f * 25.4f, 200 / 300f * 25.4f) }, true);
            }
        }

        /// <summary>A4 with a Code 39 "ABC123" at (20 mm, 20 mm, 80 x 20 mm) and a QR "ZalvoVel QR" at (120 mm, 150 mm, 40 x 40 mm).</summary>
        public static byte[] BarcodePdf()
        {
            ZXing.BarcodeWriter w39 = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.CODE_39, Options = { Width = 800, Height = 200, Margin = 10 } };
            ZXing.BarcodeWriter wqr = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = { Width = 400, Height = 400, Margin = 2 } };
            using (Bitmap c39 = w39.Write("ABC123"))
            using (Bitmap qr = wqr.Write("ZalvoVel QR"))
            {
                return ImagePdf(new[] { c39, qr }, new[] { new RectangleF(20, 20, 80, 20), new RectangleF(120, 150, 40, 40) }, false);
            }
        }

        // One A4 page with each bitmap drawn at its rectangle in mm (a second blank page if asked).
        static byte[] ImagePdf(Bitmap[] images, RectangleF[] rects, bool blankPage)
        {
            using (PdfDocument doc = new PdfDocument())
            {
                PdfPage p = doc.AddPage();
                p.Width = Mm(210);
                p.Height = Mm(297);
                using (XGraphics g = XGraphics.FromPdfPage(p))
                {
                    for (int i = 0; i < images.Length; i++)
                    {
                        g.DrawImage(ToXImage(images[i]), Mm(rects[i].X).Point, Mm(rects[i].Y).Point, Mm(rects[i].Width).Point, Mm(rects[i].Height).Point);
                    }
                }
                if (blankPage)
                {
                    PdfPage blank = doc.AddPage();
                    blank.Width = Mm(210);
                    blank.Height = Mm(297);
                }
                return Save(doc);
            }
        }

        static byte[] Save(PdfDocument doc)
        {
            MemoryStream ms = new MemoryStream();
            doc.Save(ms, false);
            return ms.ToArray();
        }

        /// <summary>Writes data to a new temporary .pdf file and returns its path.</summary>
        public static string ToFile(byte[] data)
        {
            string path = Path.Combine(Path.GetTempPath(), "vinta-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, data);
            return path;
        }
    }
}
