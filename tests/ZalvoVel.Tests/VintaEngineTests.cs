using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Vintasoft.Barcode;
using Vintasoft.Imaging.Ocr;
using VintaPlugin;
using Xunit;

namespace ZalvoVel.Tests
{
    /// <summary>VintaEngine's jobs on PDFs made by VintaTestPdfs. Zones are in mm from the top-left corner.</summary>
    public class VintaEngineTests
    {
        static string Text(VintaEngine ve, int page, RectangleF mm, int ocr = 0)
        {
            return ve.GetText(page, mm, false, 0, OcrLanguage.English, ocr, 50, 300, null);
        }

        [Fact]
        public void OpenFromFileAndStreamGivesPageCountAndSizesInMm()
        {
            byte[] data = VintaTestPdfs.TextPdf();
            string path = VintaTestPdfs.ToFile(data);
            try
            {
                VintaEngine ve = new VintaEngine();
                Assert.NotNull(ve.Open(path));
                Assert.Equal(2, ve.PageCount);
                PageSize[] sizes = ve.GetPageSizes();
                Assert.Equal(210, sizes[0].Size.Width, 0);
                Assert.Equal(297, sizes[0].Size.Height, 0);
                ve.Open(new MemoryStream(data));
                Assert.Equal(2, ve.PageCount);
                Assert.Equal("Second page", Text(ve, 1, new RectangleF(15, 25, 60, 15)));
                ve.Close();
                Assert.Equal(0, ve.PageCount);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GetTextReadsTheWordsWhollyInsideAZone()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            Assert.Equal("Invoice 4711", Text(ve, 0, new RectangleF(15, 25, 60, 15)));
            Assert.Equal("Total: 99.50 EUR", Text(ve, 0, new RectangleF(15, 55, 80, 15)));
            // The zone ends in the middle of "4711": only the word wholly inside is read.
            Assert.Equal("Invoice", Text(ve, 0, new RectangleF(15, 25, 28, 15)));
            // A zone with no text gives an empty result.
            Assert.Equal("", Text(ve, 0, new RectangleF(15, 120, 60, 30)));
        }

        [Fact]
        public void GetTextLeavesOutHiddenWhiteWordsOnlyWhenAsked()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            RectangleF zone = new RectangleF(15, 85, 80, 25);
            Assert.Equal("Shown", ve.GetText(0, zone, false, 0, OcrLanguage.English, 0, 50, 300, null));
            Assert.Equal("Hidden note Shown", ve.GetText(0, zone, true, 0, OcrLanguage.English, 0, 50, 300, null));
            // A minimal height above the text's leaves the zone empty.
            Assert.Equal("", ve.GetText(0, zone, true, 20, OcrLanguage.English, 0, 50, 300, null));
        }

        [Fact]
        public void GetTextReadsAScannedPageByOcrAndFallsBackToOcrWithoutTextLayer()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.ScannedPdf()));
            RectangleF zone = new RectangleF(15, 35, 170, 25);
            Assert.Equal("", Text(ve, 0, zone, 0));
            Assert.Contains("SCANNED LETTER 2024", Text(ve, 0, zone, 1));
            Assert.Contains("SCANNED LETTER 2024", Text(ve, 0, zone, 2));
            // OCR reads only the zone: the words' lower half is cut off here.
            Assert.DoesNotContain("SCANNED", Text(ve, 0, new RectangleF(15, 100, 170, 25), 1));

            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            Assert.Equal("Invoice 4711", Text(ve, 0, new RectangleF(15, 25, 60, 15), 2));
        }

        [Fact]
        public void GetTextExLeavesOutExcludedWords()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            RectangleF zone = new RectangleF(15, 25, 60, 15);
            Assert.Equal("Invoice 4711", ve.GetTextEx(1, zone, true, 0, OcrLanguage.English, 0, 50, 300, new RectangleF[0]));
            string s = ve.GetTextEx(1, zone, true, 0, OcrLanguage.English, 0, 50, 300, new[] { new RectangleF(33, 25, 30, 15) });
            Assert.Equal("Invoice", s);

            // Without a text layer the zone is read by OCR, leaving out the words in the exclusion.
            ve.Open(new MemoryStream(VintaTestPdfs.ScannedPdf()));
            Assert.Equal("2024", ve.GetTextEx(1, new RectangleF(15, 35, 170, 25), false, 0, OcrLanguage.English, 1, 50, 300, new[] { new RectangleF(15, 35, 40, 25) }));
        }

        [Fact]
        public void GetTextReadsBarcodesInAZoneAndSetsLastBarcode()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.BarcodePdf()));
            BarcodeType[] both = { BarcodeType.Code39, BarcodeType.QR };
            Assert.Equal("ABC123", ve.GetText(0, new RectangleF(15, 15, 90, 30), false, 0, OcrLanguage.English, 0, 50, 200, both));
            Assert.Equal(BarcodeType.Code39, ve.LastBarcode);
            Assert.Equal("ZalvoVel QR", ve.GetText(0, new RectangleF(115, 145, 50, 50), false, 0, OcrLanguage.English, 0, 50, 200, both));
            Assert.Equal(BarcodeType.QR, ve.LastBarcode);
            // Only the kinds asked for are read.
            Assert.Equal("", ve.GetText(0, new RectangleF(115, 145, 50, 50), false, 0, OcrLanguage.English, 0, 50, 200, new[] { BarcodeType.Code39 }));
            Assert.Equal(BarcodeType.None, ve.LastBarcode);
        }

        [Fact]
        public void GetRectangleFindsAnchorTextPlainAndWildcard()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            SizeF page = new SizeF(210, 297);
            RectangleF near = new RectangleF(100, 20, 60, 20);
            RectangleF r = ve.GetRectangle("Customer Meier", 0, page, near, 0, OcrLanguage.English, 0, 50, 300, false, false, 2, 0);
            Assert.InRange(r.X, 118, 121);
            Assert.InRange(r.Y, 29, 32);
            Assert.InRange(r.Right, 145, 160);
            // A wildcard key must match the zone's whole text, so it is framed by stars.
            RectangleF w = ve.GetRectangle("*cust?mer m*", 0, page, near, 0, OcrLanguage.English, 0, 50, 300, true, false, 2, 0);
            Assert.InRange(w.X, 118, 121);
            Assert.Equal(RectangleF.Empty, ve.GetRectangle("Lieferschein", 0, page, near, 0, OcrLanguage.English, 0, 50, 300, false, false, 2, 0));
            // With fuzzy matching, the second instance of three on a line, the last one misspelt.
            ve.Open(new MemoryStream(VintaTestPdfs.TextPages(new object[] { "Invoice", 20, 30, "Invoice", 70, 30, "Invoise", 120, 30 })));
            RectangleF second = ve.GetRectangle("Invoice", 0, page, near, 0, OcrLanguage.English, 0, 50, 300, false, true, 1, 2);
            Assert.InRange(second.X, 69, 72);
            Assert.InRange(second.Right, 80, 95);
        }

        [Fact]
        public void IsWhitePageAndGetCoverageMeasureThePage()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.ScannedPdf()));
            // One line of scanned text covers about 0.06% of an A4 page.
            Assert.False(ve.IsWhitePage(1, 0.02f, false));
            Assert.True(ve.IsWhitePage(1, 0.2f, false));
            Assert.True(ve.IsWhitePage(2, 0.02f, false));
            PageCoverage filled = ve.GetCoverage(1, 0.02f);
            PageCoverage blank = ve.GetCoverage(2, 0.02f);
            Assert.InRange(filled.coverage, 0.02f, 0.2f);
            Assert.Equal(0f, blank.coverage);
            Assert.False(filled.hasText);
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            // With checkText a page with a text layer is never white.
            Assert.False(ve.IsWhitePage(2, 5, true));
            Assert.True(ve.IsWhitePage(2, 5, false));
        }

        [Fact]
        public void DeletedPagesStayDeletedAfterSaveToFileAndStream()
        {
            string path = VintaTestPdfs.ToFile(VintaTestPdfs.TextPdf());
            try
            {
                VintaEngine ve = new VintaEngine();
                ve.Open(path);
                ve.DeletePage(1);
                Assert.True(ve.Save(path));
                ve.Open(path);
                Assert.Equal(1, ve.PageCount);
                Assert.Equal("Second page", Text(ve, 0, new RectangleF(15, 25, 60, 15)));

                ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
                ve.RemovePage(1);
                MemoryStream ms = new MemoryStream();
                ve.Save(ms);
                ve.Open(ms);
                Assert.Equal(1, ve.PageCount);
                Assert.Equal("Invoice 4711", Text(ve, 0, new RectangleF(15, 25, 60, 15)));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ExtractPagesWritesTheRangeToANewFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                VintaEngine ve = new VintaEngine();
                ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
                ve.ExtractPages(1, 1, path);
                VintaEngine copy = new VintaEngine();
                copy.Open(path);
                Assert.Equal(1, copy.PageCount);
                Assert.Equal("Second page", Text(copy, 0, new RectangleF(15, 25, 60, 15)));
                copy.Close();
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void StampedTextAndBarcodeAreReadBack()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            ve.Stamp(2, "PAID 2024", "Arial", 14, new RectangleF(100, 100, 80, 20), 0, 0, 0, Color.Red, false, false, false, true, false, "");
            ve.Stamp(2, "ZV-42", "", 0, new RectangleF(30, 150, 70, 25), 0, 0, 0, Color.Black, false, false, false, false, false, "Code128");
            MemoryStream ms = new MemoryStream();
            ve.Save(ms);
            ve.Open(ms);
            Assert.Equal("PAID 2024", Text(ve, 1, new RectangleF(95, 95, 90, 30)));
            Assert.Equal("ZV-42", ve.GetText(1, new RectangleF(25, 145, 80, 35), false, 0, OcrLanguage.English, 0, 50, 200, new[] { BarcodeType.Code128 }));
        }

        [Fact]
        public void StampedUnderlineLiesBelowTheBaseline()
        {
            VintaEngine ve = new VintaEngine();
            ve.Open(new MemoryStream(VintaTestPdfs.TextPdf()));
            ve.Stamp(2, "Under", "Arial", 20, new RectangleF(50, 100, 80, 20), 0, 0, 0, Color.Black, false, false, false, true, false, "");
            MemoryStream ms = new MemoryStream();
            ve.Save(ms);
            using (UglyToad.PdfPig.PdfDocument pig = UglyToad.PdfPig.PdfDocument.Open(ms.ToArray()))
            {
                UglyToad.PdfPig.Content.Page p = pig.GetPage(2);
                double baseline = p.Letters.First(l => l.Value == "U").StartBaseLine.Y;
                var line = p.Paths.Single().GetBoundingRectangle().Value;
                Assert.True(line.Top < baseline, "underline at " + line.Top + ", baseline at " + baseline);
                Assert.True(line.Top > baseline - 10);
            }
        }

        [Fact]
        public void GetBarcodesListsOneOrTwoDimensionalKindsByName()
        {
            BarcodeType[] oneD = VintaEngine.GetBarcodes(true, false);
            BarcodeType[] twoD = VintaEngine.GetBarcodes(false, true);
            Assert.Contains(BarcodeType.Code39, oneD);
            Assert.DoesNotContain(BarcodeType.DataMatrix, oneD);
            Assert.Contains(BarcodeType.DataMatrix, twoD);
            Assert.Equal(oneD.OrderBy(b => b.ToString().ToLower()).ToArray(), oneD);
        }

        [Fact]
        public void MatchTextCountsPlainWildcardAndFuzzyMatches()
        {
            Assert.Equal(2, VintaEngine.MatchText("invoice 12 invoice 13", "invoice", false));
            Assert.Equal(2, VintaEngine.MatchText("aaaa", "aa", false));
            Assert.Equal(0, VintaEngine.MatchText("invoice", "", false));
            Assert.Equal(1, VintaEngine.MatchText("invoise no", "invoice", false, true, 1));
            Assert.Equal(0, VintaEngine.MatchText("inwoise no", "invoice", false, true, 1));
            Assert.Equal(1, VintaEngine.MatchText("invoice no. 4711", "invoice*", true));
        }

        [Fact]
        public void MatchWildKnowsStarsQuestionMarksDigitsAndRepeaters()
        {
            Assert.Equal(1, VintaEngine.MatchWild("inv?ice #### *", "invoice 4711 abc"));
            Assert.Equal(0, VintaEngine.MatchWild("inv?ice ####", "invoice 471"));
            Assert.Equal(1, VintaEngine.MatchWild("a[x,3]b", "axxxb"));
            Assert.Equal(0, VintaEngine.MatchWild("a[x,3]b", "axxb"));
            Assert.Equal(1, VintaEngine.MatchWild("a[x,2,4]b", "axxxxb"));
            Assert.Equal(1, VintaEngine.MatchWild("total: 1.50 (eur)", "total: 1.50 (eur)"));
            Assert.Equal(0, VintaEngine.MatchWild("1.50", "1x50"));
            Assert.Equal(1, VintaEngine.MatchWild("a++", "abc"));
        }

        [Fact]
        public void IndexOfFindsTheClosestWindowWithinDistance()
        {
            Assert.Equal(4, VintaEngine.IndexOf("the invoise", "invoice", 2));
            Assert.Equal(-1, VintaEngine.IndexOf("the receipt", "invoice", 2));
            Assert.Equal(-1, VintaEngine.IndexOf("inv", "invoice", 2));
        }
    }
}
