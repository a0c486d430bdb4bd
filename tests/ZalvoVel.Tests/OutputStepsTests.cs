using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Vintasoft.Barcode;
using Vintasoft.Imaging.Ocr;
using VintaPlugin;
using Xunit;
using ZalvoVel;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The output steps of ZalvoVelHelper.ProcessFile (stamps, stationery, e-mail, print folder, PDF/A, signature),
    /// each run on a real PDF through ProcessFile and checked in what it writes. Settings.xml lives in the shared
    /// machine folder, so these tests run apart from the parallel ones.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class OutputStepsTests
    {
        static string Text(VintaEngine ve, int page, RectangleF mm)
        {
            return ve.GetText(page, mm, false, 0, OcrLanguage.English, 0, 50, 300, null);
        }

        [Fact]
        public void StampsAreWrittenWithFieldValuesOnTheirPages()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                MdxField paid = f.AddStamp("paid", "No %area-number% p%PAGE%/%PAGES%", 100, 150, 100, 20);
                paid.StampFont = "Arial";
                paid.StampFontSize = 14;
                paid.StampBold = true;
                paid.StampForeColor = Color.Red;
                paid.StampAlign = 2;
                paid.StampPages = "1-$";
                MdxField turned = f.AddStamp("turned", "COPY", 20, 230, 60, 40);
                turned.StampFontSize = 20;
                turned.StampAngle = 90;
                turned.StampPages = "2";
                MdxField code = f.AddStamp("code", "%area-customer%", 20, 120, 80, 25);
                code.StampBarCode = "Code128";
                code.StampPages = "1";

                Assert.Equal("", f.Run());

                string pdf = f.OutputPdf();
                VintaEngine ve = new VintaEngine();
                ve.Open(pdf);
                Assert.Equal("No Invoice 4711 p1/2", Text(ve, 0, new RectangleF(95, 145, 110, 30)));
                Assert.Equal("No Invoice 4711 p2/2", Text(ve, 1, new RectangleF(95, 145, 110, 30)));
                Assert.Equal("Customer Meier", ve.GetText(0, new RectangleF(15, 115, 90, 35), false, 0, OcrLanguage.English, 0, 50, 200, new[] { BarcodeType.Code128 }));
                Assert.Equal("", ve.GetText(1, new RectangleF(15, 115, 90, 35), false, 0, OcrLanguage.English, 0, 50, 200, new[] { BarcodeType.Code128 }));
                ve.Close();
                using (UglyToad.PdfPig.PdfDocument pig = UglyToad.PdfPig.PdfDocument.Open(pdf))
                {
                    var p1 = pig.GetPage(1);
                    var n = p1.Letters.First(l => l.Value == "N");
                    Assert.Contains("Bold", n.FontName);
                    Assert.Equal(14, n.PointSize, 0);
                    var rgb = n.Color.ToRGBValues();
                    Assert.Equal(1, rgb.r, 2);
                    Assert.Equal(0, rgb.g, 2);
                    // right alignment: the text ends at the right edge of the area (200 mm)
                    double right = p1.Letters.Where(l => l.FontName.Contains("Bold")).Max(l => l.GlyphRectangle.Right);
                    Assert.InRange(right / 72 * 25.4, 195, 200.5);
                    Assert.DoesNotContain(p1.Letters, l => l.Value == "Y");
                    var c = pig.GetPage(2).Letters.First(l => l.Value == "C");
                    Assert.Equal(90, Math.Round(c.GlyphRectangle.Rotation), 0);
                }
            }
        }

        static string[] PageTexts(string pdf)
        {
            using (UglyToad.PdfPig.PdfDocument pig = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                return pig.GetPages().Select(p => string.Concat(p.Letters.Select(l => l.Value))).ToArray();
            }
        }

        [Fact]
        public void UnderlayAndOverlayOnEveryPageAndMetadataAreSet()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                f.Template.UseUnderlay = true;
                f.Template.UnderlayPath = f.TextPdf("under.pdf", "UNDERLAY");
                f.Template.UseOverlay = true;
                f.Template.OverlayPath = f.TextPdf("over.pdf", "OVERLAY");
                f.Template.StationeryMethod = 1;
                f.Template.MetaTitle = "Title %area-number%";
                f.Template.MetaAuthor = "%USERNAME%";

                Assert.Equal("", f.Run());

                string[] pages = PageTexts(f.OutputPdf());
                Assert.Equal(2, pages.Length);
                Assert.StartsWith("UNDERLAYInvoice 4711", pages[0]);
                Assert.EndsWith("OVERLAY", pages[0]);
                Assert.StartsWith("UNDERLAYSecond page", pages[1]);
                Assert.EndsWith("OVERLAY", pages[1]);
                using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(f.OutputPdf(), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                {
                    Assert.Equal("Title Invoice 4711", doc.Info.Title);
                    Assert.Equal(Environment.UserName, doc.Info.Author);
                }
            }
        }

        [Fact]
        public void MultiStationeryIsChosenByAFieldValue()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                f.Template.MultiStationery = true;
                f.Template.StationeryMethod = 0;
                f.Template.MultiStationaries.Add(new MultiStationery { Overlay = MultiStationery.typeEnum.overlay, Condition = "customer",
                    Value = "Meier", Mode = MultiStationery.modeEnum.match, FilePath = f.TextPdf("exact.pdf", "EXACT") });
                f.Template.MultiStationaries.Add(new MultiStationery { Overlay = MultiStationery.typeEnum.overlay, Condition = "customer",
                    Value = "tomer mei", Mode = MultiStationery.modeEnum.contains, FilePath = f.TextPdf("contains.pdf", "CONTAINS") });
                f.Template.MultiStationaries.Add(new MultiStationery { Overlay = MultiStationery.typeEnum.underlay, Condition = "number",
                    Value = "INVOICE", Mode = MultiStationery.modeEnum.strart, FilePath = f.TextPdf("starts.pdf", "STARTS") });

                Assert.Equal("", f.Run());

                string[] pages = PageTexts(f.OutputPdf());
                Assert.Equal("STARTSInvoice 4711Customer MeierTotal: 99.50 EURInvoiceHidden noteShownCONTAINS", pages[0]);
                Assert.Equal("Second page", pages[1]);
            }
        }

        [Fact]
        public void MissingMultiStationeryFileSendsTheInputToTheMultiErrorFolder()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                string multiErr = Path.Combine(f.Work, "multi-err");
                Directory.CreateDirectory(multiErr);
                f.Template.MultiStationery = true;
                f.Template.MultiError = multiErr;
                f.Template.MultiStationaries.Add(new MultiStationery { Overlay = MultiStationery.typeEnum.overlay, Condition = "customer",
                    Value = "meier", Mode = MultiStationery.modeEnum.end, FilePath = Path.Combine(f.Work, "%area-customer%.pdf") });

                Assert.NotEqual("", f.Run());

                Assert.Empty(Directory.GetFiles(f.Output));
                Assert.Empty(Directory.GetFiles(f.Errors));
                Assert.Equal(new[] { "in.pdf" }, Directory.GetFiles(multiErr).Select(Path.GetFileName).ToArray());
                Assert.False(File.Exists(Path.Combine(f.Work, "in.pdf")));
                Assert.Single(File.ReadAllLines(f.ErrLog));
            }
        }
    }
}
