using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using static ZalvoVel.Tests.ProcessingFixture;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// ZalvoVelHelper.ProcessFile's jobs on PDFs and templates made here. %COUNTER%, copyTo and the
    /// template model read the shared machine folder, so these run apart from the parallel tests.
    /// </summary>
    [Collection("ZalvoVel shared folder")]
    public class ProcessingTests : IDisposable
    {
        readonly ProcessingFixture fx = new ProcessingFixture();

        public void Dispose()
        {
            fx.Dispose();
        }

        string Out(string sub) { return Path.Combine(fx.Output, sub); }

        // "Invoice 4711" at (20, 30), "Customer Meier" at (120, 30), "Total: 99.50 EUR" at (20, 60).
        object[] InvoicePage(string number = "4711", string customer = "Meier")
        {
            return Page("Invoice " + number, 20, 30, "Customer " + customer, 120, 30, "Total: 99.50 EUR", 20, 60);
        }

        Template InvoiceTemplate(string output)
        {
            Template t = new Template("Main", output);
            t.Field("kind", MdxFieldType.none, 1, 15, 27, 25, 10);
            t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            MdxField customer = t.Field("customer", MdxFieldType.alpha, 1, 115, 27, 70, 10);
            customer.TrimStart = "Customer ";
            customer.BlockStart = true;
            t.T.FileName = "%TEMPLATE%_%area-number%";
            return t;
        }

        [Fact]
        public void DocumentGoesToTheTemplateWhoseConditionsMatchOrToTheErrorFolder()
        {
            Template letter = InvoiceTemplate(Out("letter")).When("D", "kind", "Letter");
            letter.Save(fx, "letter");
            Template invoice = InvoiceTemplate(Out("invoice")).When("D", "kind", "Invoice");
            invoice.Save(fx, "invoice");
            string pdf = fx.Pdf("doc.pdf", InvoicePage());

            Assert.Equal("", fx.Process(pdf, "letter/Main", "invoice/Main"));
            Assert.Equal(new[] { "invoice_4711.pdf" }, Directory.GetFiles(Out("invoice"), "*.pdf").Select(Path.GetFileName).ToArray());
            Assert.False(Directory.Exists(Out("letter")));
            Assert.False(File.Exists(pdf));

            MatchingResult m = ZalvoVelHelper.GetMatchingTemplate(fx.Templates, new FileContent(Path.Combine(Out("invoice"), "invoice_4711.pdf"), null), new[] { "Main" });
            Assert.Equal("invoice", m.TemplateName);
            Assert.Equal("Main", m.LayoutName);
            Assert.Equal("4711", m.MatchingValues.Single(v => v.FieldName == "number").ProcessedValue);

            string other = fx.Pdf("other.pdf", Page("Receipt 12", 20, 30));
            string error = fx.Process(other, "letter/Main", "invoice/Main");
            Assert.Contains(Res("temp"), error);
            Assert.True(File.Exists(Path.Combine(fx.Errors, "other.pdf")));
            string log = File.ReadAllText(fx.ErrLog);
            Assert.Contains(";other.pdf;" + error, log);
        }

        // The result XML as 006's JobResult reads it: output-path, document, document-fields, group-fields.
        static XmlElement ResultXml(string path)
        {
            XmlDocument x = new XmlDocument();
            x.Load(path);
            return x.DocumentElement;
        }

        static Dictionary<string, string> Fields(XmlElement root)
        {
            return root["document-fields"].ChildNodes.Cast<XmlElement>().ToDictionary(a => a.GetAttribute("name"), a => a.GetAttribute("value"));
        }

        static string[][] Records(XmlElement root)
        {
            return root["group-fields"].ChildNodes.Cast<XmlElement>().OrderBy(r => int.Parse(r.GetAttribute("index")))
                .Select(r => r.ChildNodes.Cast<XmlElement>().Select(a => a.GetAttribute("name") + "=" + a.GetAttribute("value")).ToArray()).ToArray();
        }

        [Fact]
        public void FieldsAreReadFromTextOcrAndBarcodeZonesWithTheFieldRules()
        {
            Template t = new Template("Main", Out("fields"));
            t.T.OcrSettings = 2;
            t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            MdxField date = t.Field("date", MdxFieldType.datetime, 1, 15, 42, 80, 10);
            date.DateIn = "DD.mm.YYYY";
            date.DateOut = "YYYY-mm-DD";
            MdxField second = t.Field("second", MdxFieldType.none, 1, 15, 42, 80, 10);
            second.Regex = "[0-9]+";
            second.Match = 2;
            MdxField sub = t.Field("sub", MdxFieldType.none, 1, 15, 27, 60, 10);
            sub.Substring = true;
            sub.SubstringFrom = 2;
            sub.SubstringTo = 4;
            MdxField word = t.Field("word", MdxFieldType.none, 1, 15, 27, 60, 10);
            word.TrimEnd = "0123456789 ";
            MdxField cust = t.Field("cust", MdxFieldType.none, 1, 115, 27, 70, 10);
            cust.TrimStart = "Customer ";
            cust.BlockStart = true;
            cust.Replace.Add("ei", "ay");
            MdxField scan = t.Field("scan", MdxFieldType.none, 1, 15, 78, 110, 18);
            scan.Regex = "[0-9]{4}";
            t.Field("code", MdxFieldType.barcode, 1, 15, 105, 90, 30);
            t.T.GetBarcodeData().Barcodes["code"] = new List<Vintasoft.Barcode.BarcodeType> { Vintasoft.Barcode.BarcodeType.Code39 };
            t.Field("missing", MdxFieldType.number, 1, 150, 250, 40, 10).DefValue = "0";
            t.Field("const", MdxFieldType.none, 0, 0, 0, 0, 0);
            t.Area("const").Value = "%TEMPLATE%-%LAYOUT%";
            t.T.FileName = "fields";
            t.Save(fx, "fields");
            string pdf = fx.Pdf("f.pdf", Page("Invoice 4711", 20, 30, "Customer Meier", 120, 30, "Date: 03.02.2024", 20, 45,
                Scan("SCANNED 2024"), 20, 80, 101.6, 13.5, Code39("ABC123"), 20, 110, 80, 20));

            Assert.Equal("", fx.Process(pdf, "fields/Main"));

            Dictionary<string, string> f = Fields(ResultXml(Path.Combine(Out("fields"), "fields.xml")));
            Assert.Equal("4711", f["number"]);
            Assert.Equal("2024-02-03", f["date"]);
            Assert.Equal("02", f["second"]);
            Assert.Equal("nvo", f["sub"]);
            Assert.Equal("Invoice", f["word"]);
            Assert.Equal("Mayer", f["cust"]);
            Assert.Equal("2024", f["scan"]);
            Assert.Equal("ABC123", f["code"]);
            Assert.Equal("0", f["missing"]);
            Assert.Equal("fields-Main", f["const"]);
        }

        [Fact]
        public void SlidingGroupsBecomeRecords()
        {
            Template t = new Template("Main", Out("groups"));
            t.Field("kind", MdxFieldType.none, 1, 15, 27, 25, 10);
            t.Field("pos", MdxFieldType.none, 1, 15, 148, 15, 7).Sliding = true;
            t.Field("item", MdxFieldType.alpha, 1, 35, 148, 50, 7).Sliding = true;
            t.Field("price", MdxFieldType.number, 1, 95, 148, 30, 7).Sliding = true;
            MdxField when = t.Field("when", MdxFieldType.datetime, 1, 128, 148, 40, 7);
            when.Sliding = true;
            when.DateIn = "DD.mm.YYYY";
            when.DateOut = "YYYY-mm-DD";
            t.L.SlidingTop = 140 / 25.4f;
            t.L.SlidingBottom = 200 / 25.4f;
            t.When("D", "kind", "Invoice").When("G", "pos", "##", "1", wild: true);
            t.T.FileName = "groups";
            t.Save(fx, "groups");
            string pdf = fx.Pdf("g.pdf", Page("Invoice 4711", 20, 30,
                "01", 20, 150, "Apples", 40, 150, "3.50", 100, 150, "01.03.2024", 130, 150,
                "02", 20, 160, "Pears", 40, 160, "4.20", 100, 160, "02.03.2024", 130, 160,
                "03", 20, 170, "Plums", 40, 170, "1.10", 100, 170, "03.03.2024", 130, 170));

            Assert.Equal("", fx.Process(pdf, "groups/Main"));

            string[][] records = Records(ResultXml(Path.Combine(Out("groups"), "groups.xml")));
            Assert.Equal(3, records.Length);
            Assert.Equal(new[] { "pos=01", "item=Apples", "price=3.50", "when=2024-03-01" }, records[0]);
            Assert.Equal(new[] { "pos=02", "item=Pears", "price=4.20", "when=2024-03-02" }, records[1]);
            Assert.Equal(new[] { "pos=03", "item=Plums", "price=1.10", "when=2024-03-03" }, records[2]);
            t.T.OutputLink = "CSV";
            t.T.SingleCsv = false;
            t.T.SkipGroup = true;
            t.T.IdxSyntax = "%area-kind%%area-pos%%area-item%%area-price%";
            t.Save(fx, "groups");
            Assert.Equal("", fx.Process(fx.Pdf("g2.pdf", Page("Invoice 4711", 20, 30,
                "01", 20, 150, "Apples", 40, 150, "3.50", 100, 150, "01.03.2024", 130, 150,
                "02", 20, 160, "Pears", 40, 160, "4.20", 100, 160, "02.03.2024", 130, 160)), "groups/Main"));
            // With SkipGroup the index file holds the records without the document's own line.
            Assert.Equal(new[] { "\"kind\";\"pos\";\"item\";\"price\";", "\"Invoice\";\"01\";Apples;3.50;", "\"Invoice\";\"02\";Pears;4.20;" },
                File.ReadAllLines(Path.Combine(Out("groups"), "groups_1.csv")));
        }

        [Fact]
        public void OutputIsNamedByThePatternNumberedWhenTakenAndDescribedByTheResultXml()
        {
            string name = "out" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string counters = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalvoVel", "TemplateCounters.xml");
            string before = File.Exists(counters) ? File.ReadAllText(counters) : null;
            try
            {
                Template t = InvoiceTemplate(Out("o"));
                t.T.FileName = "%DATE%_%TEMPLATE%_%LAYOUT%_%FILENAME%_%COUNTER%_%area-customer%";
                t.Save(fx, name);
                Assert.Equal("", fx.Process(fx.Pdf("scan1.pdf", InvoicePage()), name + "/Main"));
                string expected = DateTime.Now.ToString("yyyy_MM_dd") + "_" + name + "_Main_scan1_0001_Meier";
                Assert.True(File.Exists(Path.Combine(Out("o"), expected + ".pdf")), string.Join(",", Directory.GetFiles(Out("o"))));
                Assert.Equal("Invoice 4711", Text(Path.Combine(Out("o"), expected + ".pdf"), 0, new RectangleF(15, 25, 60, 15)));

                XmlElement root = ResultXml(Path.Combine(Out("o"), expected + ".xml"));
                Assert.Equal(Path.Combine(Out("o"), expected + ".pdf"), root.GetAttribute("output-path").Replace('\\', '/'));
                Assert.Equal(name, root["document"].GetAttribute("template"));
                Assert.Equal("Main", root["document"].GetAttribute("layout"));
                Assert.Equal("4711", Fields(root)["number"]);
                Assert.Equal("Meier", Fields(root)["customer"]);

                // A name already taken gets a number; the output folder takes placeholders too.
                t.T.FileName = "%area-number%";
                t.T.OutputFolder = Path.Combine(Out("o"), "%area-customer%");
                t.Save(fx, name);
                Assert.Equal("", fx.Process(fx.Pdf("a.pdf", InvoicePage()), name + "/Main"));
                Assert.Equal("", fx.Process(fx.Pdf("b.pdf", InvoicePage()), name + "/Main"));
                Assert.Equal(new[] { "4711.pdf", "4711.xml", "4711_1.pdf", "4711_1.xml" },
                    Directory.GetFiles(Path.Combine(Out("o"), "Meier")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray());
            }
            finally
            {
                if (before == null)
                    File.Delete(counters);
                else
                    File.WriteAllText(counters, before);
            }
        }

        [Fact]
        public void IndexFilesAreWrittenAsCsvXlsXmlAndIdxIntoTheDataFolder()
        {
            Template t = InvoiceTemplate(Out("pdf"));
            t.T.DataFolder = Out("data");
            t.T.IdxSyntax = "%area-customer%%area-number%%FILENAME%";
            t.T.OutputLink = "CSV";
            t.T.CsvName = "index";
            t.Save(fx, "idx");
            Assert.Equal("", fx.Process(fx.Pdf("a.pdf", InvoicePage("1", "Meier")), "idx/Main"));
            Assert.Equal("", fx.Process(fx.Pdf("b.pdf", InvoicePage("2", "Huber")), "idx/Main"));
            string[] csv = File.ReadAllLines(Path.Combine(Out("data"), "index.csv"));
            Assert.Equal(new[] { "\"customer\";\"number\";\"FILENAME\";", "Meier;1;\"a.pdf\";", "Huber;2;\"b.pdf\";" }, csv);
            Assert.Equal("2", Fields(ResultXml(Path.Combine(Out("data"), "idx_2.xml")))["number"]);

            // One CSV per document
            t.T.SingleCsv = false;
            t.Save(fx, "idx");
            Assert.Equal("", fx.Process(fx.Pdf("c.pdf", InvoicePage("3", "Maier")), "idx/Main"));
            Assert.Equal(new[] { "\"customer\";\"number\";\"FILENAME\";", "Maier;3;\"c.pdf\";" }, File.ReadAllLines(Path.Combine(Out("data"), "idx_3.csv")));

            // XLS through the spreadsheet library
            t.T.OutputLink = "XLS";
            t.T.SingleCsv = true;
            t.Save(fx, "idx");
            Assert.Equal("", fx.Process(fx.Pdf("d.pdf", InvoicePage("4", "Hofer")), "idx/Main"));
            Assert.Equal("", fx.Process(fx.Pdf("e.pdf", InvoicePage("5", "Bauer")), "idx/Main"));
            Aspose.Cells.Cells cells = new Aspose.Cells.Workbook(Path.Combine(Out("data"), "index.xls")).Worksheets[0].Cells;
            Assert.Equal(2, cells.MaxDataRow);
            Assert.Equal("customer", cells[0, 0].Value.ToString());
            Assert.Equal("Hofer", cells[1, 0].Value.ToString());
            Assert.Equal("5", cells[2, 1].Value.ToString());
            Assert.Equal("e.pdf", cells[2, 2].Value.ToString());
            t.T.SingleCsv = false;
            t.Save(fx, "idx");
            Assert.Equal("", fx.Process(fx.Pdf("g.pdf", InvoicePage("7", "Huber")), "idx/Main"));
            cells = new Aspose.Cells.Workbook(Path.Combine(Out("data"), "idx_7.xls")).Worksheets[0].Cells;
            Assert.Equal(1, cells.MaxDataRow);
            Assert.Equal("Huber", cells[1, 0].Value.ToString());
            Assert.Equal("7", cells[1, 1].Value.ToString());

            // IDX: a header file and records appended to <template>.idx
            t.T.OutputLink = "IDX";
            t.T.SingleCsv = true;
            t.Save(fx, "idx");
            Assert.Equal("", fx.Process(fx.Pdf("f.pdf", InvoicePage("6", "Gruber")), "idx/Main"));
            Assert.Equal("kind;number;customer;PATH", File.ReadAllText(Path.Combine(Out("data"), "idx.txt")));
            Assert.Equal("Invoice 6;6;Gruber;" + Path.Combine(Out("pdf"), "idx_6.pdf"), File.ReadAllText(Path.Combine(Out("data"), "idx.idx")).TrimEnd().Replace('\\', '/'));
        }

        [Fact]
        public void CsvValuesWithoutTextDelimiterHaveTheSeparatorReplaced()
        {
            Template t = InvoiceTemplate(Out("plain"));
            t.T.IdxSyntax = "%area-kind%%area-number%";
            t.T.OutputLink = "CSV";
            t.T.SingleCsv = false;
            t.T.IdxDelim = "";
            t.T.IdxHeader = false;
            t.Save(fx, "plain");
            Assert.Equal("", fx.Process(fx.Pdf("p.pdf", Page("Invoice;1", 20, 30)), "plain/Main"));
            Assert.Equal(new[] { "Invoice_1;1;" }, File.ReadAllLines(Path.Combine(Out("plain"), "plain_1.csv")));
        }

        [Fact]
        public void PageSizeMustFitWithinTheToleranceAndShiftsTheAreasByPosition()
        {
            // "4711" at (20, 30) on A4 fills the zone (19, 27, 11.5, 10); on Letter (5.9 mm wider) it stands 5.9 mm to the right.
            Template strict = new Template("Main", Out("strict"));
            strict.Field("num", MdxFieldType.number, 1, 19, 27, 11.5f, 10);
            strict.Save(fx, "strict");
            Template wide = new Template("Main", Out("wide"));
            wide.Field("num", MdxFieldType.number, 1, 19, 27, 11.5f, 10);
            wide.T.Tolerance = 20;
            wide.T.HorzPosition = (int)TemplatePosition.far;
            wide.T.FileName = "%area-num%";
            wide.When("D", "num", "4711");
            wide.Save(fx, "wide");

            string letter = fx.Pdf("letter.pdf", Page("LETTER", "4711", 25.9, 30));
            string error = fx.Process(letter, "strict/Main");
            Assert.Contains(Res("pageSize"), error);
            Assert.True(File.Exists(Path.Combine(fx.Errors, "letter.pdf")));

            Assert.Equal("", fx.Process(letter, "wide/Main"));
            Assert.True(File.Exists(Path.Combine(Out("wide"), "4711.pdf")));
        }

        [Fact]
        public void ConditionsMatchPlainWildcardAndFuzzyText()
        {
            Template t = new Template("Main", Out("cond"));
            t.Field("head", MdxFieldType.none, 1, 15, 27, 80, 10).IgnoreCase = true;
            t.Field("exact", MdxFieldType.none, 1, 15, 27, 80, 10);
            t.When("D", "head", "inv?ice ####", wild: true).When("D", "head", "Rechnung", toler: true, distance: 1).When("D", "head", "Credit")
                .When("D", "exact", "RECEIPT").When("D", "<PAGE>", "Gutschrift", "1-$");
            t.Save(fx, "cond");
            Assert.Equal("", fx.Process(fx.Pdf("wild.pdf", Page("Invoice 4711", 20, 30)), "cond/Main"));
            Assert.Equal("", fx.Process(fx.Pdf("fuzzy.pdf", Page("Rechnunk", 20, 30)), "cond/Main"));
            Assert.Equal("", fx.Process(fx.Pdf("plain.pdf", Page("A Credit note", 20, 30)), "cond/Main"));
            Assert.Equal("", fx.Process(fx.Pdf("case.pdf", Page("RECEIPT 5", 20, 30)), "cond/Main"));
            Assert.Equal("", fx.Process(fx.Pdf("page.pdf", Page("Copy", 20, 30), Page("Gutschrift Nr. 3", 100, 200)), "cond/Main"));
            Assert.NotEqual("", fx.Process(fx.Pdf("none.pdf", Page("Invoice 471", 20, 30)), "cond/Main"));
            Assert.NotEqual("", fx.Process(fx.Pdf("far.pdf", Page("Rechnnnk", 20, 30)), "cond/Main"));
            // "exact" does not ignore the case.
            Assert.NotEqual("", fx.Process(fx.Pdf("lower.pdf", Page("Receipt 6", 20, 30)), "cond/Main"));
            Assert.Equal(new[] { "case.pdf", "fuzzy.pdf", "page.pdf", "plain.pdf", "wild.pdf" }, Directory.GetFiles(Out("cond"), "*.pdf").Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "far.pdf", "lower.pdf", "none.pdf" }, Directory.GetFiles(fx.Errors).Select(Path.GetFileName).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void AnchorsMoveTheAreasToWhereTheirTextIs()
        {
            // Where the anchor texts stand on the prototype
            string proto = fx.Pdf("proto.pdf", InvoicePage());
            VintaPlugin.VintaEngine ve = new VintaPlugin.VintaEngine();
            ve.Open(proto);
            SizeF a4 = new SizeF(210, 297);
            RectangleF invoice = ve.GetRectangle("Invoice", 0, a4, new RectangleF(20, 30, 15, 5), 0, Vintasoft.Imaging.Ocr.OcrLanguage.English, 0, 60, 300, false, false, 2, 0);
            RectangleF total = ve.GetRectangle("Total:", 0, a4, new RectangleF(20, 60, 15, 5), 0, Vintasoft.Imaging.Ocr.OcrLanguage.English, 0, 60, 300, false, false, 2, 0);
            ve.Close();

            Template t = new Template("Main", Out("anchor"));
            t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            t.Field("pa", MdxFieldType.none, 1, invoice.X, invoice.Y, invoice.Width, invoice.Height);
            t.Area("pa").PageAnchor = true;
            t.Area("pa").AnchorText = "Invoice";
            t.Area("pa").AnchorRect = new RectangleF(invoice.X / 25.4f, invoice.Y / 25.4f, invoice.Width / 25.4f, invoice.Height / 25.4f);
            t.Field("total", MdxFieldType.none, 1, 15, 57, 80, 10);
            t.Area("total").SearchAnchor = true;
            t.Area("total").AnchorText = "Total:";
            t.Area("total").AnchorRect = new RectangleF(total.X / 25.4f, total.Y / 25.4f, total.Width / 25.4f, total.Height / 25.4f);
            t.Field("amount", MdxFieldType.number, 1, 15, 57, 80, 10);
            t.Area("amount").Anchor = "total";
            t.T.FileName = "anchored";
            t.Save(fx, "anchor");

            // Page 1 moved by (30, 50) mm; the total stands on page 2, 140 mm lower than on the prototype.
            string pdf = fx.Pdf("moved.pdf", Page("Invoice 4711", 50, 80, "Customer Meier", 150, 80), Page("Total: 99.50 EUR", 20, 200));
            Assert.Equal("", fx.Process(pdf, "anchor/Main"));
            Dictionary<string, string> f = Fields(ResultXml(Path.Combine(Out("anchor"), "anchored.xml")));
            Assert.Equal("4711", f["number"]);
            Assert.Equal("Total: 99.50 EUR", f["total"]);
            Assert.Equal("99.50", f["amount"]);
        }

        [Fact]
        public void WithoutTheLicenceTheInputIsFiledAsAnError()
        {
            InvoiceTemplate(Out("lic")).Save(fx, "lic");
            string pdf = fx.Pdf("unlicensed.pdf", InvoicePage());
            Assert.Equal(Res("lic"), fx.Process(pdf, Pairs("lic/Main"), new Call { Tested = false }));
            Assert.False(Directory.Exists(Out("lic")));
            Assert.True(File.Exists(Path.Combine(fx.Errors, "unlicensed.pdf")));
            Assert.Contains(";unlicensed.pdf;" + Res("lic"), File.ReadAllText(fx.ErrLog));
        }

        // The texts of the 0-based pages of a PDF, read at (15, 25, 100, 15).
        static string[] PageTexts(string pdf)
        {
            int n = PageCount(pdf);
            return Enumerable.Range(0, n).Select(i => Text(pdf, i, new RectangleF(15, 25, 100, 15))).ToArray();
        }

        [Fact]
        public void PagesAreDeletedByConditionsBeforeAndAfterMatchingAndWhenBlank()
        {
            Template t = new Template("Main", Out("del"));
            t.Field("head", MdxFieldType.none, 1, 15, 27, 60, 10);
            t.When("D", "head", "Invoice").When("RB", "head", "Advert").When("R", "head", "Terms");
            t.T.White = true;
            t.T.CheckText = true;
            t.T.FileName = "deleted";
            t.Save(fx, "del");
            string pdf = fx.Pdf("pages.pdf", Page("Invoice 4711", 20, 30), Page("Advert", 20, 30), Page("Terms", 20, 30), Page(), Page("Page 5", 20, 30));

            Assert.Equal("", fx.Process(pdf, "del/Main"));
            Assert.Equal(new[] { "Invoice 4711", "Page 5" }, PageTexts(Path.Combine(Out("del"), "deleted.pdf")));

            // A document that would lose all its pages goes to the error folder.
            string adverts = fx.Pdf("adverts.pdf", Page("Invoice Advert", 20, 30), Page("Advert", 20, 30));
            Assert.Equal(Res("zero"), fx.Process(adverts, "del/Main"));
            Assert.True(File.Exists(Path.Combine(fx.Errors, "adverts.pdf")));
            Assert.Contains(";adverts.pdf;" + Res("zero"), File.ReadAllText(fx.ErrLog));
        }

        [Fact]
        public void AnAndBlockDeletesAPageWhenAllItsConditionsHold()
        {
            Template t = new Template("Main", Out("and"));
            t.Field("head", MdxFieldType.none, 1, 15, 27, 60, 10);
            t.Field("foot", MdxFieldType.none, 1, 15, 267, 60, 10);
            t.When("D", "head", "Invoice");
            MdxCondition and = new MdxCondition("", "AND", "", "", "", false, "", false, 2);
            and.AddCondition(new MdxCondition("RB", "Condition", "Copy", "1-$", "head", false, "", false, 2));
            and.AddCondition(new MdxCondition("RB", "Condition", "Draft", "1-$", "foot", false, "", false, 2));
            t.Or.AddCondition(and);
            t.T.FileName = "and";
            t.Save(fx, "and");
            string pdf = fx.Pdf("and.pdf", Page("Invoice 1", 20, 30), Page("Copy 1", 20, 30, "Draft", 20, 270), Page("Copy 2", 20, 30, "Final", 20, 270));

            Assert.Equal("", fx.Process(pdf, "and/Main"));
            Assert.Equal(new[] { "Invoice 1", "Copy 2" }, PageTexts(Path.Combine(Out("and"), "and.pdf")));
        }

        [Fact]
        public void SplitPartsLoseTheirFixedPagesAndLeadingBlankPages()
        {
            Template t = new Template("Main", Out("parts"));
            t.Field("head", MdxFieldType.none, 1, 15, 27, 60, 10);
            t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            t.When("D", "head", "Invoice").When("S", "head", "Invoice");
            t.T.FileName = "%area-number%";
            t.T.SplitDocument = true;
            t.T.SplitOnCondition = true;
            t.T.RemovePages = true;
            t.T.Pages = 1;
            t.Save(fx, "parts" + fx.Id);
            Assert.Equal("", fx.Process(fx.Pdf("r.pdf", Page("Invoice 1", 20, 30), Page("Separator", 20, 30), Page("Text 1", 20, 30),
                Page("Invoice 2", 20, 30), Page("Separator", 20, 30), Page("Text 2", 20, 30)), "parts" + fx.Id + "/Main"));
            Assert.Equal(new[] { "Invoice 1", "Text 1" }, PageTexts(Path.Combine(Out("parts"), "1.pdf")));
            Assert.Equal(new[] { "Invoice 2", "Text 2" }, PageTexts(Path.Combine(Out("parts"), "2.pdf")));

            Clear("parts");
            t.T.RemovePages = false;
            t.T.RemoveBlank = true;
            t.T.CheckText = true;
            t.Save(fx, "parts" + fx.Id);
            Assert.Equal("", fx.Process(fx.Pdf("b.pdf", Page("Invoice 3", 20, 30), Page(), Page("Text 3", 20, 30),
                Page("Invoice 4", 20, 30), Page(), Page(), Page("Text 4", 20, 30), Page()), "parts" + fx.Id + "/Main"));
            Assert.Equal(new[] { "Invoice 3", "Text 3" }, PageTexts(Path.Combine(Out("parts"), "3.pdf")));
            Assert.Equal(new[] { "Invoice 4", "Text 4", "" }, PageTexts(Path.Combine(Out("parts"), "4.pdf")));
        }

        [Fact]
        public void LeadingBlankPagesAreRemovedFromAPartGivenAsStream()
        {
            Template t = new Template("Main", Out("stream"));
            t.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            t.T.FileName = "%area-number%";
            t.T.RemoveBlank = true;
            t.T.CheckText = true;
            t.Save(fx, "stream");
            string pdf = fx.Pdf("part.pdf", Page("Invoice 3", 20, 30), Page(), Page(), Page("Text 3", 20, 30), Page("Text 4", 20, 30));
            MemoryStream ms = new MemoryStream();
            ms.Write(File.ReadAllBytes(pdf), 0, (int)new FileInfo(pdf).Length);
            bool stop = false;
            Assert.Equal("", ZalvoVelHelper.ProcessFile(new ZalvoVelRunner(), Pairs("stream/Main"), new FileContent(pdf, ms), fx.Errors, fx.ErrLog, false, fx.Input,
                false, false, false, pdf, null, null, "", "", "", SplitOption.condition, 0, false, "", null, false, false,
                "", false, true, false, false, ref stop, false, null, null, false, fx.Templates, new FileData(), false, "", false));
            Assert.Equal(new[] { "Invoice 3", "Text 3", "Text 4" }, PageTexts(Path.Combine(Out("stream"), "3.pdf")));
        }

        [Fact]
        public void DocumentIsSplitByPageCountByAreaChangeAndByConditionsAndEachPartProcessed()
        {
            Template pages = new Template("Main", Out("pages"));
            pages.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            pages.T.FileName = "%area-number%";
            pages.T.SplitDocument = true;
            pages.T.SplitPages = true;
            pages.T.SplitCount = 2;
            pages.Save(fx, "pages" + fx.Id);
            Assert.Equal("", fx.Process(fx.Pdf("p.pdf", Page("Invoice 1", 20, 30), Page("More", 20, 30), Page("Invoice 2", 20, 30), Page("Last", 20, 30)), "pages" + fx.Id + "/Main"));
            Assert.Equal(new[] { "Invoice 1", "More" }, PageTexts(Path.Combine(Out("pages"), "1.pdf")));
            Assert.Equal(new[] { "Invoice 2", "Last" }, PageTexts(Path.Combine(Out("pages"), "2.pdf")));

            Template change = new Template("Main", Out("change"));
            change.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            change.T.FileName = "%area-number%";
            change.T.SplitDocument = true;
            change.T.SplitOnChange = true;
            change.T.SplitArea = "number";
            change.Save(fx, "change" + fx.Id);
            Assert.Equal("", fx.Process(fx.Pdf("c.pdf", Page("Invoice 5", 20, 30), Page("Invoice 5", 20, 30), Page("Invoice 6", 20, 30)), "change" + fx.Id + "/Main"));
            Assert.Equal(new[] { "Invoice 5", "Invoice 5" }, PageTexts(Path.Combine(Out("change"), "5.pdf")));
            Assert.Equal(new[] { "Invoice 6" }, PageTexts(Path.Combine(Out("change"), "6.pdf")));

            Template cond = new Template("Main", Out("cond"));
            cond.Field("head", MdxFieldType.none, 1, 15, 27, 60, 10);
            cond.Field("number", MdxFieldType.number, 1, 15, 27, 60, 10);
            cond.When("D", "head", "Invoice").When("S", "head", "Invoice");
            cond.T.FileName = "%area-number%";
            cond.T.SplitDocument = true;
            cond.T.SplitOnCondition = true;
            cond.Save(fx, "cond" + fx.Id);
            string three = fx.Pdf("s.pdf", Page("Invoice 7", 20, 30), Page("Text", 20, 30), Page("Invoice 8", 20, 30), Page("Invoice 9", 20, 30));
            File.Copy(three, Path.Combine(fx.Root, "s.pdf"));
            Assert.Equal("", fx.Process(three, "cond" + fx.Id + "/Main"));
            Assert.Equal(new[] { "Invoice 7", "Text" }, PageTexts(Path.Combine(Out("cond"), "7.pdf")));
            Assert.Equal(new[] { "Invoice 8" }, PageTexts(Path.Combine(Out("cond"), "8.pdf")));
            Assert.Equal(new[] { "Invoice 9" }, PageTexts(Path.Combine(Out("cond"), "9.pdf")));

            // Split gives the start pages the first matching template's split rules find.
            string only = fx.Dir("only");
            cond.Save(new ProcessingFixture.Folder(only), "cond");
            string error = "";
            Assert.Equal(new[] { 1, 3, 4 }, ZalvoVelHelper.Split(only, Path.Combine(fx.Root, "s.pdf"), new[] { "Main" }, ref error));
        }

        [Fact]
        public void SplitPartsWithTheSameKeyAreMergedIntoOnePdfWithBookmarks()
        {
            Template t = InvoiceTemplate(Out("merge"));
            t.When("D", "kind", "Invoice").When("S", "kind", "Invoice");
            t.T.FileName = "%area-customer%";
            t.T.SplitDocument = true;
            t.T.SplitOnCondition = true;
            t.T.MergeResult.Split = "customer";
            t.Save(fx, "merge" + fx.Id);
            string pdf = fx.Pdf("m.pdf", InvoicePage("1", "Meier"), InvoicePage("2", "Huber"), InvoicePage("3", "Meier"), InvoicePage("4", "Huber"));

            Assert.Equal("", fx.Process(pdf, "merge" + fx.Id + "/Main"));
            string meier = Path.Combine(Out("merge"), "Meier.pdf");
            Assert.Equal(new[] { "Invoice 1", "Invoice 3" }, PageTexts(meier));
            Assert.Equal(new[] { "Invoice 2", "Invoice 4" }, PageTexts(Path.Combine(Out("merge"), "Huber.pdf")));
            using (PdfSharp.Pdf.PdfDocument d = PdfSharp.Pdf.IO.PdfReader.Open(meier, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                PdfSharp.Pdf.PdfOutline root = d.Outlines.Cast<PdfSharp.Pdf.PdfOutline>().Single();
                Assert.Equal("Customer Meier", root.Title);
                Assert.Equal(new[] { "1", "3" }, root.Outlines.Cast<PdfSharp.Pdf.PdfOutline>().Select(o => o.Title).ToArray());
            }

            // A second level of folders by number, sorted as numbers (sort 2), then by page number
            Clear("merge");
            t.Field("seq", MdxFieldType.number, 1, 145, 57, 30, 10);
            t.T.MergeResult.Fields = new[] { new KeyValuePair<string, int>("seq", 2), new KeyValuePair<string, int>("%PAGENUMBER%", 2) };
            t.Save(fx, "merge" + fx.Id);
            Assert.Equal("", fx.Process(fx.Pdf("n.pdf", Page("Invoice 7", 20, 30, "Customer Meier", 120, 30, "7", 150, 60),
                Page("Invoice 10", 20, 30, "Customer Meier", 120, 30, "10", 150, 60), Page("Invoice 5", 20, 30, "Customer Meier", 120, 30, "5", 150, 60)), "merge" + fx.Id + "/Main"));
            Assert.Equal(new[] { "Invoice 5", "Invoice 7", "Invoice 10" }, PageTexts(meier));
        }

        [Fact]
        public void InputIsPreSplitByPagesTextConditionsOrLayoutChangeBeforeMatching()
        {
            Template inv = InvoiceTemplate(Out("pre"));
            inv.When("D", "kind", "Invoice").When("S", "kind", "Invoice");
            inv.T.FileName = "inv_%area-number%";
            inv.T.SplitArea = "number";
            inv.Save(fx, "inv" + fx.Id);
            Template let = InvoiceTemplate(Out("pre"));
            let.When("D", "kind", "Letter");
            let.T.FileName = "let_%area-number%";
            let.Save(fx, "let" + fx.Id);
            KeyValuePair<string, string>[] both = Pairs("inv" + fx.Id + "/Main", "let" + fx.Id + "/Main");

            Call byPages = new Call { Active = true, Opt = SplitOption.pages, Pages = 1, SplitTemplate = "inv" + fx.Id, SplitLayout = "Main" };
            Assert.Equal("", fx.Process(fx.Pdf("a.pdf", Page("Invoice 1", 20, 30), Page("Letter 2", 20, 30), Page("Invoice 3", 20, 30)), both, byPages));
            Assert.Equal(new[] { "inv_1.pdf", "inv_3.pdf", "let_2.pdf" }, Pdfs("pre"));
            // The caller learns the output files.
            Assert.Equal(new[] { "inv_1.pdf", "let_2.pdf", "inv_3.pdf" }, byPages.Files.Select(f => Path.GetFileName(f.Replace('\\', '/'))).ToArray());

            Clear("pre");
            Assert.Equal("", fx.Process(fx.Pdf("b.pdf", Page("Invoice 7", 20, 30), Page("Invoice 7", 20, 30), Page("Letter 8", 20, 30)), both,
                new Call { Active = true, Opt = SplitOption.text, UseArea = true, Area = "number", SplitTemplate = "inv" + fx.Id, SplitLayout = "Main" }));
            Assert.Equal(new[] { "inv_7.pdf", "let_8.pdf" }, Pdfs("pre"));
            Assert.Equal(2, PageCount(Path.Combine(Out("pre"), "inv_7.pdf")));

            Clear("pre");
            Assert.Equal("", fx.Process(fx.Pdf("c.pdf", Page("Invoice 1", 20, 30), Page("Invoice 2", 20, 30), Page("Invoice 3", 20, 30)), both,
                new Call { Active = true, Opt = SplitOption.condition, SplitTemplate = "inv" + fx.Id, SplitLayout = "Main" }));
            Assert.Equal(new[] { "inv_1.pdf", "inv_2.pdf", "inv_3.pdf" }, Pdfs("pre"));

            Clear("pre");
            string d = fx.Pdf("d.pdf", Page("Invoice 4", 20, 30), Page("Invoice 4", 20, 30), Page("Letter 5", 20, 30));
            Assert.Equal("", fx.Process(d, both, new Call { LayoutChanged = true, SplitTemplate = "inv" + fx.Id, SplitLayout = "Main" }));
            Assert.Equal(new[] { "inv_4.pdf", "let_5.pdf" }, Pdfs("pre"));
            Assert.Equal(2, PageCount(Path.Combine(Out("pre"), "inv_4.pdf")));
            Assert.False(File.Exists(d));
        }

        string[] Pdfs(string sub)
        {
            return Directory.GetFiles(Out(sub), "*.pdf").Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        void Clear(string sub)
        {
            Directory.Delete(Out(sub), true);
        }

        [Fact]
        public void InputIsCopiedToTheInputFoldersOfOtherProfiles()
        {
            string name = "copy" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string pmf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalvoVel", name + ".pmf");
            string other = fx.Dir("other-in");
            File.WriteAllText(pmf, "<folder-properties input-folder=\"" + other + "\"/>");
            try
            {
                InvoiceTemplate(Out("copy")).Save(fx, "copy");
                string pdf = fx.Pdf("shared.pdf", InvoicePage());
                Assert.Equal("", fx.Process(pdf, Pairs("copy/Main"), new Call { CopyTo = new[] { name } }));
                Assert.Equal("Invoice 4711", Text(Path.Combine(other, "shared.pdf"), 0, new RectangleF(15, 25, 60, 15)));
                Assert.True(File.Exists(Path.Combine(Out("copy"), "copy_4711.pdf")));
            }
            finally
            {
                File.Delete(pmf);
            }
        }
    }
}
