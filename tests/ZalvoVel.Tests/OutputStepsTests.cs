using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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
        public void StationeryPagesRepeatInTurnOverTheDocument()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                f.Template.UseUnderlay = true;
                f.Template.UnderlayPath = f.TextPdf("under.pdf", "FIRST", "SECOND");
                f.Template.StationeryMethod = 2;
                f.Template.StationeryPages = 2;

                Assert.Equal("", f.Run(input: MailInput(f)));

                string[] pages = PageTexts(f.OutputPdf());
                Assert.StartsWith("FIRSTInvoice 4711", pages[0]);
                Assert.StartsWith("SECONDNothing here", pages[1]);
                Assert.StartsWith("FIRSTCopy to", pages[2]);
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

        // Page 1: "Invoice 4711" in the number area and meier@example.com in the customer area; pages 2 and 3
        // carry more addresses in their text.
        static string MailInput(OutputStepsFixture f)
        {
            return f.PagesPdf("mail.pdf", new object[] { "Invoice 4711", 20, 30, "meier@example.com", 120, 30 },
                new object[] { "Nothing here", 20, 30 },
                new object[] { "Copy to office@example.org and lead@example.org", 20, 30 });
        }

        static string[] AttachmentNames(SmtpSink.Message m)
        {
            return m.Parts().Select(p => Regex.Match(p.Key, "name=\"?([^\";\r\n]+)").Groups[1].Value).Where(n => n.Length > 0).ToArray();
        }

        [Fact]
        public void EmailGoesToTheFieldAddressWithPlaceholdersAttachmentsAndEmbeddedImage()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (SmtpSink smtp = new SmtpSink())
            {
                f.Smtp(smtp.Port);
                string notes = Path.Combine(f.Work, "notes.txt");
                File.WriteAllText(notes, "terms and conditions");
                string logo = Path.Combine(f.Work, "logo.png");
                using (Bitmap b = new Bitmap(8, 8))
                    b.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
                EmailSettings es = f.Template.EmailSettings;
                es.EnableEmail = true;
                es.To = new[] { "%area-customer%" };
                es.Cc = new[] { "cc@example.com" };
                es.Subject = "Invoice %area-number% for %TEMPLATE%";
                byte[] dot;
                using (Bitmap b = new Bitmap(2, 2))
                using (MemoryStream ms = new MemoryStream())
                {
                    b.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    dot = ms.ToArray();
                }
                es.HtmlBody = "<p>Dear %area-customer%,\r\nhere is %area-number%.</p><img src=\"" + logo + "\">" +
                    "<img src=\"data:image/png;base64," + Convert.ToBase64String(dot) + "\"><img src=\"images/missing.png\">";
                es.Attachments = new[] { notes };

                Assert.Equal("", f.Run(input: MailInput(f)));

                SmtpSink.Message m = Assert.Single(smtp.Messages);
                Assert.Equal(new[] { "meier@example.com", "cc@example.com" }, m.Recipients.ToArray());
                Assert.Contains("zalvovel@example.com", m.Header("From"));
                Assert.Equal("Invoice Invoice 4711 for T", m.Header("Subject"));
                string html = m.Text("text/html");
                Assert.Contains("<p>Dear meier@example.com,here is Invoice 4711.</p>", html);
                string cid = Regex.Match(html, "src=\"cid:([^\"]+)\"").Groups[1].Value;
                Assert.NotEqual("", cid);
                var image = m.Parts().Single(p => p.Key.Contains("<" + cid + ">"));
                Assert.Equal(File.ReadAllBytes(logo), image.Value);
                // After the body itself come the plain text and, last, one HTML view with both images as related parts.
                Assert.Equal(new[] { "text/html", "text/plain", "text/html", "image/png", "image/jpeg" },
                    m.Parts().Where(p => !p.Key.Contains("attachment")).Select(p => Regex.Match(p.Key, "content-type: *([^;\r\n]+)", RegexOptions.IgnoreCase).Groups[1].Value).ToArray());
                Assert.Equal(dot, m.Parts().Single(p => p.Key.Contains("<MyImg0>")).Value);
                Assert.Equal(new[] { "notes.txt", "Invoice 4711.pdf" }, AttachmentNames(m));
                Assert.Equal("terms and conditions", Encoding.UTF8.GetString(m.Parts().Single(p => p.Key.Contains("notes.txt")).Value));
                Assert.Equal(File.ReadAllBytes(f.OutputPdf()), m.Parts().Single(p => p.Key.Contains("4711.pdf")).Value);
            }
        }

        [Fact]
        public void EmailAddressesAreReadFromTheListedPagesOnceLeavingOutExcludedOnes()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (SmtpSink smtp = new SmtpSink())
            {
                f.Smtp(smtp.Port);
                EmailSettings es = f.Template.EmailSettings;
                es.EnableEmail = true;
                es.EmailExtraction = true;
                es.PageMode = true;
                es.PagesList = "1,$";
                es.ExcludeList = new[] { "lead@example.org" };
                es.To = new[] { "boss@example.com" };
                es.Subject = "Pages";

                Assert.Equal("", f.Run(input: MailInput(f)));

                SmtpSink.Message m = Assert.Single(smtp.Messages);
                Assert.Equal(new[] { "meier@example.com", "office@example.org", "boss@example.com" }, m.Recipients.ToArray());
            }
        }

        [Fact]
        public void EmailAddressIsLookedUpInTheKeyTableByTheFieldValue()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (SmtpSink smtp = new SmtpSink())
            {
                f.Smtp(smtp.Port);
                string xls = Path.Combine(f.Work, "customers.xls");
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook();
                Aspose.Cells.Cells cells = wb.Worksheets[0].Cells;
                cells[0, 0].Value = "Name";
                cells[0, 1].Value = "Customer";
                cells[0, 2].Value = "Mail";
                cells[1, 0].Value = "Schmidt";
                cells[1, 1].Value = "41";
                cells[1, 2].Value = "schmidt@example.com";
                cells[2, 0].Value = "Meier";
                cells[2, 1].Value = "42";
                cells[2, 2].Value = "meier@example.com";
                wb.Save(xls);
                EmailSettings es = f.Template.EmailSettings;
                es.EnableEmail = true;
                es.EmailExtraction = true;
                es.PageMode = false;
                es.Field = "customer";
                es.Key = true;
                es.KeyCol = "customer";
                es.EmailCol = "MAIL";
                es.EmailPath = xls;
                es.To = new string[0];
                es.Subject = "Table";

                Assert.Equal("", f.Run(input: f.PagesPdf("key.pdf", new object[] { "Invoice 4711", 20, 30, "0042", 120, 30 })));

                SmtpSink.Message m = Assert.Single(smtp.Messages);
                Assert.Equal(new[] { "meier@example.com" }, m.Recipients.ToArray());
            }
        }

        [Fact]
        public void ReplacementFileChangesAddressesAndANegativeAddressDropsTheTemplateAttachments()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (SmtpSink smtp = new SmtpSink())
            {
                f.Smtp(smtp.Port);
                string notes = Path.Combine(f.Work, "notes.txt");
                File.WriteAllText(notes, "internal");
                string replacements = Path.Combine(f.Work, "replace.txt");
                File.WriteAllLines(replacements, new[] { "nobody@example.com;other@example.com", "meier@example.com;office@example.com" });
                string negatives = Path.Combine(f.Work, "negative.txt");
                File.WriteAllLines(negatives, new[] { "office@example.com" });
                EmailSettings es = f.Template.EmailSettings;
                es.EnableEmail = true;
                es.To = new[] { "%area-customer%" };
                es.Subject = "Replaced";
                es.Attachments = new[] { notes };
                es.ReplaceAddresses = true;
                es.ReplacementFile = replacements;
                es.NegativeList = true;
                es.NegativeFile = negatives;

                Assert.Equal("", f.Run(input: MailInput(f)));

                SmtpSink.Message m = Assert.Single(smtp.Messages);
                Assert.Equal(new[] { "office@example.com" }, m.Recipients.ToArray());
                Assert.Equal(new[] { "Invoice 4711.pdf" }, AttachmentNames(m));
            }
        }

        [Fact]
        public void UnreachableSmtpServerSendsTheInputToTheErrorFolder()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                f.Smtp(SmtpSink.ClosedPort());
                f.Template.EmailSettings.EnableEmail = true;
                f.Template.EmailSettings.To = new[] { "someone@example.com" };

                string error = f.Run();

                Assert.NotEqual("", error);
                Assert.Empty(Directory.GetFiles(f.Output));
                Assert.Equal(new[] { "in.pdf" }, Directory.GetFiles(f.Errors).Select(Path.GetFileName).ToArray());
                Assert.EndsWith(";in.pdf;" + error.TrimEnd(), File.ReadAllText(f.ErrLog).TrimEnd());
            }
        }

        [Fact]
        public void ErrorEmailFromTheErrorTemplateCarriesTheFileAndTheErrors()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (SmtpSink smtp = new SmtpSink())
            {
                f.Smtp(smtp.Port);
                f.Setting("send-error-emails", "true");
                f.Keep(Path.Combine(OutputStepsFixture.Shared, "error.erx"));
                f.Keep(Path.Combine(OutputStepsFixture.Shared, ".ebx"));
                EmailSettings err = new EmailSettings();
                err.Name = "";
                err.To = new[] { "admin@example.com" };
                err.Subject = "Failed %FILENAME%";
                err.TextBody = "Errors: %EMAIL-ERRORS%";
                err.Attachments = new string[0];
                err.SaveTemplate();
                f.Template.Condition.AddCondition(new MdxCondition("D", "Condition", "Nothing like this", "1", "number", false, "L", false, 2));

                string error = f.Run();

                Assert.NotEqual("", error);
                SmtpSink.Message m = Assert.Single(smtp.Messages);
                Assert.Equal(new[] { "admin@example.com" }, m.Recipients.ToArray());
                Assert.Equal("Failed in", m.Header("Subject"));
                Assert.Contains("Errors: " + error, m.Text("text/plain"));
                Assert.Equal(new[] { "in.pdf", "ZalvoVelErrors.txt" }, AttachmentNames(m));
                Assert.Equal(File.ReadAllBytes(Path.Combine(f.Errors, "in.pdf")), m.Parts().Single(p => p.Key.Contains("in.pdf")).Value);
            }
        }

        [Fact]
        public void PrintFolderGetsThePartsAndThePrinterOfEachByAlias()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                string print = Path.Combine(f.Work, "print");
                Directory.CreateDirectory(print);
                f.Setting("print", "yes");
                f.Setting("print-folder", print);
                f.Setting("printer-area", "customer");
                f.Setting("printer-aliases", "Accounts;HP-Laser-1;Sales;Color-2;");
                f.Setting("default-printer", "Default-PR");
                string input = f.PagesPdf("two.pdf", new object[] { "Invoice 4711", 20, 30, "Accounts", 120, 30 },
                    new object[] { "Invoice 4712", 20, 30, "Unknown", 120, 30 });

                Assert.Equal("", f.Run(print: true, input: input, pagesPerPart: 1));

                string job = Assert.Single(Directory.GetDirectories(print));
                Assert.True(Guid.TryParse(Path.GetFileName(job), out Guid unused));
                Assert.Equal(new[] { "Invoice 4711.pdf\tHP-Laser-1", "Invoice 4712.pdf\tDefault-PR" }, File.ReadAllLines(Path.Combine(job, "ZalvoVel.pcf")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(f.Output, "Invoice 4712.pdf")), File.ReadAllBytes(Path.Combine(job, "Invoice 4712.pdf")));
                Assert.Equal(2, f.Files.Count);
                Assert.False(File.Exists(Path.Combine(f.Work, "in.pdf")));
            }
        }

        [Fact]
        public void NoPrintFolderWhenPrintingIsOff()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                string print = Path.Combine(f.Work, "print");
                Directory.CreateDirectory(print);
                f.Setting("print", "no");
                f.Setting("print-folder", print);

                Assert.Equal("", f.Run(print: true, pagesPerPart: 1));

                Assert.Empty(Directory.GetDirectories(print));
            }
        }

        // The input with the source metadata Title "Source title" and Author "Source author".
        static string InputWithInfo(OutputStepsFixture f)
        {
            using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(VintaTestPdfs.TextPdf()), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
            {
                doc.Info.Title = "Source title";
                doc.Info.Author = "Source author";
                string path = Path.Combine(f.Work, "info.pdf");
                doc.Save(path);
                return path;
            }
        }

        static string Xmp(string pdf)
        {
            using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                PdfSharp.Pdf.PdfDictionary md = (PdfSharp.Pdf.PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)doc.Internals.Catalog.Elements["/Metadata"]).Value;
                Assert.NotNull(doc.Internals.Catalog.Elements["/OutputIntents"]);
                return Encoding.UTF8.GetString(md.Stream.UnfilteredValue);
            }
        }

        [Fact]
        public void PdfA1bKeepsTheSourceMetadata()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                f.Template.Pdfa = 1;
                f.Template.KeepInfo = true;
                f.Template.MetaTitle = "Not this";

                Assert.Equal("", f.Run(input: InputWithInfo(f)));

                string pdf = f.OutputPdf();
                Assert.StartsWith("%PDF-1.4", Encoding.ASCII.GetString(File.ReadAllBytes(pdf), 0, 8));
                string xmp = Xmp(pdf);
                Assert.Matches("<pdfaid:part>1</pdfaid:part>\\s*<pdfaid:conformance>B</pdfaid:conformance>", xmp);
                Assert.Contains(">Source title</rdf:li>", xmp);
                Assert.Contains(">Source author</rdf:li>", xmp);
                Assert.Equal(new[] { "Invoice 4711", "Second page" }, PageTexts(pdf).Select(t => t.Substring(0, Math.Min(12, t.Length))).ToArray());
            }
        }

        [Fact]
        public void PdfA3bGetsTheTemplateMetadata()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            {
                f.Template.Pdfa = 3;
                f.Template.MetaTitle = "%area-number% (%SOURCE-METADATA%)";
                f.Template.MetaSubject = "%USERNAME%";

                Assert.Equal("", f.Run(input: InputWithInfo(f)));

                string pdf = f.OutputPdf();
                string xmp = Xmp(pdf);
                Assert.Contains("<pdfaid:part>3</pdfaid:part>", xmp);
                Assert.Contains(">Invoice 4711 (Source title)</rdf:li>", xmp);
                using (PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                {
                    Assert.Equal("Invoice 4711 (Source title)", doc.Info.Title);
                    Assert.Equal(Environment.UserName, doc.Info.Subject);
                }
            }
        }

        [Fact]
        public void SignatureIsMadeByAscWithTheTemplateCertificateVisibleWhereAsked()
        {
            using (OutputStepsFixture f = new OutputStepsFixture())
            using (TestCertificate cert = new TestCertificate())
            {
                string logo = Path.Combine(f.Work, "sign.png");
                using (Bitmap b = new Bitmap(250, 100))
                    b.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
                f.Template.SignDocument = true;
                f.Template.Certificate = cert.Name;
                f.Template.CertImage = logo;
                f.Template.CertVisible = true;
                f.Template.CertPage = 0;
                f.Template.CertAlignement = 3;
                f.Template.CertPosition = new Point(10, 20);
                f.Template.CertSize = new Size(50, 20);
                f.Template.CertReasson = "Approved";
                f.Template.CertLocation = "Berlin";

                Assert.Equal("", f.Run());

                string pdf = f.OutputPdf();
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("pdfsig", "\"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                string sig;
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
                {
                    sig = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                }
                Assert.Contains("Signer Certificate Common Name: " + cert.Name, sig);
                Assert.Contains("Signature is Valid.", sig);
                string raw = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(pdf));
                Assert.Contains("/Reason(Approved)", raw);
                Assert.Contains("/Location(Berlin)", raw);
                Assert.Contains("/Subtype/Image", raw);
                // bottom right of the last page: 10 mm from the right, 20 mm from the bottom, 50 x 20 mm
                using (UglyToad.PdfPig.PdfDocument pig = UglyToad.PdfPig.PdfDocument.Open(pdf))
                {
                    var widget = pig.GetPage(2).ExperimentalAccess.GetAnnotations().Single();
                    Assert.Equal((210 - 60) / 25.4 * 72, widget.Rectangle.Left, 1);
                    Assert.Equal(20 / 25.4 * 72, widget.Rectangle.Bottom, 1);
                    Assert.Equal(50 / 25.4 * 72, widget.Rectangle.Width, 1);
                    Assert.Empty(pig.GetPage(1).ExperimentalAccess.GetAnnotations());
                }

                // A certificate that isn't in the store signs nothing, and that is the file's error.
                f.Template.Certificate = "missing " + cert.Name;
                Assert.StartsWith(ProcessingFixture.Res("sign"), f.Run());
            }
        }
    }
}
