using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using PdfSharp.Drawing;
using Vintasoft.Imaging.Ocr;
using Xunit;
using ZalvoVel;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// The template model's files live in the shared machine folder (CommonApplicationData\ZalvoVel, /usr/share under
    /// Mono), so these tests run apart from the parallel ones.
    /// </summary>
    [CollectionDefinition("ZalvoVel shared folder", DisableParallelization = true)]
    public class SharedFolderCollection
    {
    }

    [Collection("ZalvoVel shared folder")]
    public class TemplateModelTests : IDisposable
    {
        private readonly string folder;
        private readonly string work;
        private readonly List<string> cleanup = new List<string>();

        public TemplateModelTests()
        {
            // Listing the templates creates the shared folder, as the editor does on start.
            MdxTemplate.GetTemplates();
            folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalvoVel");
            work = Path.Combine(Path.GetTempPath(), "zvtm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            foreach (string f in cleanup)
            {
                try { File.Delete(f); } catch { }
            }
            try { Directory.Delete(work, true); } catch { }
        }

        private string Unique(string prefix)
        {
            string name = prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
            cleanup.Add(Path.Combine(folder, name + ".pmdx"));
            return name;
        }

        private string MakePdf(string name, int pages)
        {
            string path = Path.Combine(work, name);
            var doc = new PdfSharp.Pdf.PdfDocument();
            for (int i = 0; i < pages; i++)
            {
                var page = doc.AddPage();
                using (XGraphics g = XGraphics.FromPdfPage(page))
                    g.DrawRectangle(XBrushes.Black, 50 + 10 * i, 50, 100, 20);
            }
            doc.Save(path);
            return path;
        }

        private static string TemplateXml(string pmdxPath)
        {
            using (ZipStorer zip = ZipStorer.Open(pmdxPath, FileAccess.Read))
            {
                foreach (ZipStorer.ZipFileEntry entry in zip.ReadCentralDir())
                {
                    if (entry.FilenameInZip.EndsWith(".pmd"))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            zip.ExtractFile(entry, ms);
                            return Encoding.UTF8.GetString(ms.ToArray());
                        }
                    }
                }
            }
            return null;
        }

        [Fact]
        public void TemplateSavedToPmdxLoadsBackEqual()
        {
            string proto1 = MakePdf("Proto1.pdf", 1);
            string proto2 = MakePdf("proto2.pdf", 2);
            var t = new MdxTemplate();
            var l1 = new MdxLayout("First");
            l1.Prototype = proto1;
            l1.PrototypeData = File.ReadAllBytes(proto1);
            l1.SlidingTop = 1.5f;
            l1.PageShifts = new[] { 0, 2 };
            var l2 = new MdxLayout("Second");
            l2.Prototype = proto2;
            l2.PrototypeData = File.ReadAllBytes(proto2);
            t.Layouts.Add(l1);
            t.Layouts.Add(l2);
            foreach (MdxFieldType type in Enum.GetValues(typeof(MdxFieldType)))
            {
                MdxField f = t.CreateField("f_" + type);
                f.Type = type;
                f.Regex = "[0-9]+";
                f.Replace.Add("O", "0");
                t.AddField(f);
            }
            MdxFieldLayout a = l1.GetArea("f_number");
            a.Page = 1;
            a.Rect = new RectangleF(1f, 2f, 3f, 0.5f);
            a.PageSize = new SizeF(210f, 297f);
            a.Anchor = "f_alpha";
            a.AnchorText = "Total";
            a.AnchorWild = true;
            MdxFieldLayout anchor = l1.GetArea("f_alpha");
            anchor.Page = 1;
            anchor.SearchAnchor = true;
            anchor.Rect = new RectangleF(0.5f, 0.5f, 2f, 0.25f);
            MdxFieldLayout pageAnchor = l2.GetArea("f_datetime");
            pageAnchor.Page = 2;
            pageAnchor.PageAnchor = true;
            pageAnchor.AnchorText = "Invoice";
            pageAnchor.Rect = new RectangleF(4f, 1f, 1f, 1f);

            var or = new MdxCondition("", "OR", "", "", "", false, "", false, 2);
            or.AddCondition(new MdxCondition("D", "Condition", "Invoice", "1", "f_alpha", true, "First", false, 2));
            var and = new MdxCondition("", "AND", "", "", "", false, "", false, 2);
            and.AddCondition(new MdxCondition("S", "Condition", "Page 1", "1-$", "f_number", false, "", true, 3));
            and.AddCondition(new MdxCondition("RB", "Condition", "Blank", "2", "f_alphanum", false, "Second", false, 2));
            or.AddCondition(and);
            t.Condition.AddCondition(or);

            t.MergeResult.Split = "f_number";
            t.MergeResult.Fields = new[] { new KeyValuePair<string, int>("f_alpha", 1) };
            t.EmailSettings.EnableEmail = true;
            t.EmailSettings.To = new[] { "a@example.com", "b@example.com" };
            t.EmailSettings.Subject = "Invoice %area-f_number%";
            t.EmailSettings.HtmlBody = "<p>Hello</p>";
            t.SplitDocument = true;
            t.SplitArea = "f_number";

            string first = Path.Combine(work, "first.pmdx");
            t.Save(first);

            var loaded = new MdxTemplate();
            Assert.Equal("", loaded.Load("first", first));
            string second = Path.Combine(work, "second.pmdx");
            loaded.Save(second);

            Assert.Equal(TemplateXml(first), TemplateXml(second));
            // The prototypes come from the archive, not from disk.
            File.Delete(proto1);
            File.Delete(proto2);
            var again = new MdxTemplate();
            Assert.Equal("", again.Load("second", second));
            Assert.Equal(new[] { "First", "Second" }, again.Layouts.Select(l => l.Name).ToArray());
            Assert.Equal(l1.PrototypeData, again.Layouts[0].PrototypeData);
            Assert.Equal(l2.PrototypeData, again.Layouts[1].PrototypeData);
            Assert.Equal(Enum.GetValues(typeof(MdxFieldType)).Cast<MdxFieldType>().ToArray(),
                again.GetFields(true, false).Select(f => f.Type).ToArray());
            MdxFieldLayout a2 = again.Layouts[0].GetArea("f_number");
            Assert.Equal(1f, a2.Rect.X, 4);
            Assert.Equal(0.5f, a2.Rect.Height, 4);
            Assert.Equal("f_alpha", a2.Anchor);
            Assert.True(again.Layouts[1].GetArea("f_datetime").PageAnchor);
            MdxCondition or2 = again.Condition.Conditions[0];
            Assert.Equal("OR", or2.Name);
            Assert.Equal("AND", or2.Conditions[1].Name);
            Assert.Equal("RB", or2.Conditions[1].Conditions[1].Type);
            Assert.Equal("f_number", again.MergeResult.Split);
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, again.EmailSettings.To);
            Assert.Equal("<p>Hello</p>", again.EmailSettings.HtmlBody);
        }

        [Fact]
        public void TemplatesAreMadeSavedAndLoadedUnderTheInvariantCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal(OcrLanguage.English, new RunnerTemplate("T", "L").OcrLanguage);
                var t = new MdxTemplate();
                t.AddField(t.CreateField("total"));
                string path = Path.Combine(work, "invariant.pmdx");
                t.Save(path);
                var loaded = new MdxTemplate();
                Assert.Equal("", loaded.Load("invariant", path));
                Assert.Equal("total", loaded.GetFields(true, false).Single().Name);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void LegacyZipPackageIsImported()
        {
            string name = Unique("legacy");
            string pdf = MakePdf("old.pdf", 1);
            string pmx = Path.Combine(work, "old.pmx");
            File.WriteAllText(pmx,
                "<ZalvoVel-template e-mail=\"yes\" meta-title=\"Old\" use-overlay=\"yes\" overlay-path=\"/tmp/over.pdf\" certificate-location=\"Berlin\" certificate-reason=\"Approved\">" +
                "<anchorage enabled=\"yes\" search=\"yes\" page=\"number\" text=\"Page\">" +
                "<anchor area=\"number\" text=\"x\"/>" +
                "<anchor area=\"label\" text=\"Total\"><areas><area name=\"amount\"/></areas></anchor>" +
                "</anchorage>" +
                "<split split-document=\"true\" pages=\"2\" split-area=\"number\"/>" +
                "<properties horz-position=\"right\" tolerance=\"2.5\"/>" +
                "<conditions><Condition text=\"Invoice\" pages=\"1\" area=\"label\"/></conditions>" +
                "<split-conditions><or><Condition text=\"Page 1\" pages=\"1-$\" area=\"number\"/></or></split-conditions>" +
                "<areas>" +
                "<area name=\"number\" page=\"0\" left=\"25.4\" top=\"50.8\" width=\"76.2\" height=\"12.7\" page-width=\"210\" page-height=\"297\"/>" +
                "<area name=\"label\" page=\"0\" left=\"10\" top=\"10\" width=\"50.8\" height=\"5\" page-width=\"210\" page-height=\"297\"/>" +
                "<area name=\"amount\" page=\"1\" left=\"127\" top=\"254\" width=\"25.4\" height=\"6.35\" page-width=\"210\" page-height=\"297\" value=\"0.00\"/>" +
                "<area name=\"unused\" page=\"0\" left=\"1\" top=\"1\" width=\"1\" height=\"1\"/>" +
                "</areas></ZalvoVel-template>");
            string cmx = Path.Combine(work, "old.cmx");
            File.WriteAllText(cmx,
                "<category name=\"old\" output=\"/out\" output-link=\"CSV\" decimal-separator=\",\" thousands-separator=\".\" ocr-language=\"German\">" +
                "<area id=\"1\" name=\"number\" type=\"number\" regex=\"[0-9]+\"/>" +
                "<area id=\"2\" name=\"label\" type=\"alpha\"/>" +
                "<area id=\"3\" name=\"amount\" type=\"number\" remove-zero=\"yes\"><replace><pair key=\"O\" value=\"0\"/></replace></area>" +
                "</category>");
            string ebx = Path.Combine(work, "old.ebx");
            File.WriteAllText(ebx, "<b>old body</b>");
            string zipPath = Path.Combine(work, "old.zip");
            using (ZipStorer zip = ZipStorer.Create(zipPath, ""))
            {
                foreach (string f in new[] { pmx, cmx, ebx, pdf })
                    zip.AddFile(ZipStorer.Compression.Deflate, f, Path.GetFileName(f), "");
            }
            cleanup.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZalvoVel", name + ".pdf"));

            var t = new MdxTemplate();
            Assert.Equal("", t.Import(zipPath, name));

            var loaded = new MdxTemplate();
            Assert.Equal("", loaded.Load(name, ""));
            Assert.Equal(new[] { "number", "label", "amount" }, loaded.GetFields(true, false).Select(f => f.Name).ToArray());
            Assert.Equal(MdxFieldType.number, loaded.GetFields(true, false)[0].Type);
            Assert.Equal("0.00", loaded.GetFields(true, false)[2].DefValue);
            MdxLayout layout = loaded.Layouts.Single();
            Assert.Equal("Imported", layout.Name);
            Assert.Equal(File.ReadAllBytes(pdf), layout.PrototypeData);
            // Old millimetres become inches; old 0-based pages become 1-based.
            MdxFieldLayout number = layout.GetArea("number");
            Assert.Equal(new RectangleF(1f, 2f, 3f, 0.5f), Round(number.Rect));
            Assert.Equal(1, number.Page);
            Assert.True(number.PageAnchor);
            MdxFieldLayout amount = layout.GetArea("amount");
            Assert.Equal(2, amount.Page);
            Assert.Equal("label", amount.Anchor);
            Assert.Equal("Total", amount.AnchorText);
            Assert.True(layout.GetArea("label").SearchAnchor);
            // Decision (D) and split (S) conditions are joined under one OR.
            MdxCondition root = loaded.Condition.Conditions.Single();
            Assert.Equal("OR", root.Name);
            Assert.Equal("D", root.Conditions[0].Type);
            Assert.Equal("S", root.Conditions[1].Conditions[0].Type);
            Assert.True(loaded.SplitDocument);
            Assert.Equal(2, loaded.Pages);
            Assert.Equal(2, loaded.HorzPosition);
            Assert.Equal("CSV", loaded.OutputLink);
            Assert.Equal(1, loaded.DecimalSeparator);
            Assert.Equal(1, loaded.ThousandsSeparator);
            Assert.Equal(OcrLanguage.German, loaded.OcrLanguage);
            Assert.True(loaded.EmailSettings.EnableEmail);
            Assert.Equal("<b>old body</b>", loaded.EmailSettings.HtmlBody);
            Assert.Equal("Berlin", loaded.CertLocation);
            Assert.Equal("Approved", loaded.CertReasson);

            // A converted package that can't be saved, here over a folder of its name, gives the save's message.
            string blocked = Unique("legacy");
            cleanup.Add(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZalvoVel", blocked + ".pdf"));
            Directory.CreateDirectory(Path.Combine(folder, blocked + ".pmdx"));
            try
            {
                Assert.NotEqual("", new MdxTemplate().Import(zipPath, blocked));
            }
            finally
            {
                Directory.Delete(Path.Combine(folder, blocked + ".pmdx"));
            }
        }

        private static RectangleF Round(RectangleF r)
        {
            return new RectangleF((float)Math.Round(r.X, 4), (float)Math.Round(r.Y, 4), (float)Math.Round(r.Width, 4), (float)Math.Round(r.Height, 4));
        }

        private static string[] TemplateNames()
        {
            return MdxTemplate.GetTemplates().Select(p => Path.GetFileNameWithoutExtension(p.Replace('\\', '/'))).ToArray();
        }

        [Fact]
        public void TemplatesAreListedRenamedCopiedDeletedExportedAndImported()
        {
            string a = Unique("tpl");
            string b = Unique("tpl");
            string c = Unique("tpl");
            string d = Unique("tpl");
            var t = new MdxTemplate();
            t.Name = a;
            t.AddField(t.CreateField("invoice"));
            Assert.Equal("", t.Save());
            Assert.Contains(a, TemplateNames());

            Assert.Equal("", t.Rename(b));
            Assert.DoesNotContain(a, TemplateNames());
            Assert.Contains(b, TemplateNames());

            Assert.Equal("", t.Copy(c));
            Assert.Equal(c, t.Name);
            Assert.Contains(b, TemplateNames());
            Assert.Contains(c, TemplateNames());

            string exported = Path.Combine(work, "exported.pmdx");
            Assert.Equal("", t.Export(exported));
            Assert.Equal("", t.Delete());
            Assert.DoesNotContain(c, TemplateNames());

            var imported = new MdxTemplate();
            Assert.Equal("", imported.Import(exported, d));
            Assert.Equal(d, imported.Name);
            Assert.Equal("invoice", imported.GetFields(true, false).Single().Name);
            Assert.Contains(d, TemplateNames());

            // Renaming a template that is no longer there reports the error and keeps the name.
            var gone = new MdxTemplate();
            gone.Name = a;
            Assert.NotEqual("", gone.Rename(Unique("tpl")));
            Assert.Equal(a, gone.Name);
        }

        [Fact]
        public void TemplateLoadErrorsGiveMessages()
        {
            string missing = Unique("missing");
            var t = new MdxTemplate();
            var rm = new System.Resources.ResourceManager("ZalvoVelCore.Properties.Resources", typeof(MdxTemplate).Assembly);
            string message = t.Load(missing, "");
            Assert.Equal(rm.GetString("missingTemp"), message);
            Assert.False(string.IsNullOrEmpty(message));

            string bad = Path.Combine(work, "bad.pmdx");
            File.WriteAllText(bad, "not a template");
            Assert.Equal("Invalid template format", t.Load("bad", bad));
            Assert.Equal("Invalid template format", t.Import(bad, Unique("bad")));

            string xml = Path.Combine(work, "plain.pmdx");
            File.WriteAllText(xml, "<mdx-template><mdx-field name=\"total\" type=\"datetime\"/></mdx-template>");
            Assert.Equal("", t.Load("plain", xml));
            Assert.Equal(MdxFieldType.datetime, t.GetFields(true, false).Single().Type);
        }

        [Fact]
        public void AreasAreHeldInInchesAndStoredInMillimetres()
        {
            var xd = new XmlDocument();
            XmlElement e = xd.CreateElement("area");
            e.SetAttribute("name", "total");
            e.SetAttribute("page", "2");
            e.SetAttribute("left", "25.4");
            e.SetAttribute("top", "50.8");
            e.SetAttribute("width", "12.7");
            e.SetAttribute("height", "6.35");
            e.SetAttribute("anchor-left", "254");
            e.SetAttribute("anchor-top", "0");
            e.SetAttribute("anchor-width", "25.4");
            e.SetAttribute("anchor-height", "25.4");
            e.SetAttribute("page-width", "210");
            e.SetAttribute("page-height", "297");
            var area = new MdxFieldLayout();
            area.LoadXml(e);
            Assert.Equal(new RectangleF(1f, 2f, 0.5f, 0.25f), Round(area.Rect));
            Assert.Equal(new RectangleF(10f, 0f, 1f, 1f), Round(area.AnchorRect));
            // The page size stays in millimetres.
            Assert.Equal(new SizeF(210f, 297f), area.PageSize);

            XmlElement saved = xd.CreateElement("area");
            area.SaveXml(saved);
            Assert.Equal(25.4, double.Parse(saved.GetAttribute("left"), System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal(6.35, double.Parse(saved.GetAttribute("height"), System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal(254, double.Parse(saved.GetAttribute("anchor-left"), System.Globalization.CultureInfo.InvariantCulture), 3);
            Assert.Equal("210", saved.GetAttribute("page-width"));
        }

        [Fact]
        public void ConditionTreesWithAndOrGroupsLoadAndSave()
        {
            var xd = new XmlDocument();
            xd.LoadXml(
                "<conditions><or>" +
                "<Condition type=\"D\" text=\"Invoice\" pages=\"1\" area=\"label\" wildcards=\"yes\" toler=\"yes\" distance=\"3\" layout=\"A\"/>" +
                "<and><Condition type=\"S\" text=\"x\" pages=\"1-$\" area=\"n\"/><Condition type=\"D\" text=\"y\" pages=\"2\" area=\"m\"/></and>" +
                "<Condition type=\"D\" text=\"no area\" pages=\"1\"/>" +
                "</or></conditions>");
            var root = new MdxCondition("", "Root", "", "", "", false, "", false, 2);
            MdxCondition.LoadConditions(xd.DocumentElement, root);

            MdxCondition or = root.Conditions.Single();
            Assert.Equal("OR", or.Name);
            // The leaf without an area is incomplete and skipped.
            Assert.Equal(2, or.Conditions.Length);
            MdxCondition leaf = or.Conditions[0];
            Assert.Equal("Condition", leaf.Name);
            Assert.True(leaf.Wild);
            Assert.True(leaf.Toler);
            Assert.Equal(3, leaf.Distance);
            Assert.Equal("label", leaf.Field);
            Assert.Equal("A", leaf.Layout);
            MdxCondition and = or.Conditions[1];
            Assert.Equal("AND", and.Name);
            Assert.Equal(new[] { "S", "D" }, and.Conditions.Select(c => c.Type).ToArray());
            Assert.Equal(2, and.Conditions[0].Distance);

            var copy = new MdxCondition("", "", "", "", "", false, "", false, 2);
            root.CopyTo(copy);
            XmlElement saved = xd.CreateElement("conditions");
            MdxCondition.SaveConditions(saved, copy);
            Assert.Equal("or", saved.FirstChild.Name);
            Assert.Equal("and", saved.FirstChild.ChildNodes[1].Name);
            var reloaded = new MdxCondition("", "Root", "", "", "", false, "", false, 2);
            MdxCondition.LoadConditions(saved, reloaded);
            Assert.Equal("y", reloaded.Conditions[0].Conditions[1].Conditions[1].Text);
        }

        [Fact]
        public void CountersArePerTemplateAndKeptAcrossLoads()
        {
            string file = Path.Combine(folder, "TemplateCounters.xml");
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                string a = "counter-" + Guid.NewGuid().ToString("N");
                string b = "counter-" + Guid.NewGuid().ToString("N");
                // %COUNTER%: read the counter, then store the next value.
                int c = MdxCounter.GetCounter(a);
                Assert.Equal(1, c);
                MdxCounter.SetCounter(a, c + 1);
                MdxCounter.SetCounter(b, 10);
                Assert.Equal(2, MdxCounter.GetCounter(a));
                Assert.Equal(10, MdxCounter.GetCounter(b.ToUpper()));
                MdxCounter.SetCounter(a, MdxCounter.GetCounter(a) + 1);
                Assert.Equal(3, MdxCounter.GetCounter(a));
                Assert.Equal(10, MdxCounter.GetCounter(b));
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void SettingsAndWatchedFoldersAreSavedAndLoaded()
        {
            string file = Path.Combine(folder, "Settings.xml");
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                if (before != null)
                    File.Delete(file);
                Settings.SetValue("smtp-server", "mail.example.com");
                Settings.SetValue("smtp-port", 587);
                Assert.Equal("mail.example.com", Settings.GetValue("smtp-server", ""));
                Assert.Equal(587, Settings.GetValue("smtp-port", 25));
                Assert.Equal("none", Settings.GetValue("print-folder", "none"));

                var ms = new MdxSettings();
                ms.Threads = 3;
                ms.AddFolder("Invoices", true);
                ms.AddFolder("Orders", false);
                ms.Save();

                var loaded = new MdxSettings();
                loaded.AddFolder("Stale", true);
                loaded.Load();
                Assert.Equal(3, loaded.Threads);
                Assert.Equal(new[] { "Invoices", "Orders" }, loaded.GetFolderNames().OrderBy(n => n).ToArray());
                Assert.True(loaded.IsFolderEnabled("Invoices"));
                Assert.False(loaded.IsFolderEnabled("Orders"));
                // Both share Settings.xml: the watched folders leave the key/value settings alone.
                Assert.Equal("mail.example.com", Settings.GetValue("smtp-server", ""));
                Settings.SetValue("smtp-server", "other.example.com");
                var again = new MdxSettings();
                again.Load();
                Assert.Equal(2, again.FolderCount);
            }
            finally
            {
                if (before == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void EmailTemplatesAreSavedAndLoaded()
        {
            string name = "mail-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var es = new EmailSettings();
            es.Name = name;
            cleanup.Add(es.GetTemplatePath().Replace('\\', '/'));
            cleanup.Add(es.GetHtmlPath().Replace('\\', '/'));
            es.CustomFrom = true;
            es.From = "robot@example.com";
            es.To = new[] { "a@example.com", "b@example.com" };
            es.Cc = new[] { "c@example.com" };
            es.Subject = "Document %FILENAME%";
            es.TextBody = "See attachment";
            es.HtmlBody = "<p>See <b>attachment</b></p>";
            es.Attachments = new[] { "/tmp/x.pdf" };
            es.ReplaceAddresses = true;
            es.SaveTemplate();
            Assert.True(File.Exists(es.GetTemplatePath()));
            Assert.True(File.Exists(es.GetHtmlPath()));

            var loaded = new EmailSettings();
            loaded.Name = name;
            loaded.LoadTemplate();
            Assert.True(loaded.CustomFrom);
            Assert.Equal("robot@example.com", loaded.From);
            Assert.Equal(es.To, loaded.To);
            Assert.Equal(es.Cc, loaded.Cc);
            Assert.Equal("Document %FILENAME%", loaded.Subject);
            Assert.Equal("See attachment", loaded.TextBody);
            Assert.Equal("<p>See <b>attachment</b></p>", loaded.HtmlBody);
            Assert.Equal(new[] { "/tmp/x.pdf" }, loaded.Attachments);
            Assert.True(loaded.ReplaceAddresses);
        }

        [Fact]
        public void TesseractListsInstalledLanguages()
        {
            string common = Path.Combine(work, "Common Files");
            string ocr = Path.Combine(common, "GalviVel", "VsOCR");
            Directory.CreateDirectory(Path.Combine(ocr, "tessdata"));
            File.WriteAllLines(Path.Combine(ocr, "languages.dat"), new[] { "eng=English/Englisch", "deu=German/Deutsch", "fra=French/Französisch", "bad line" });
            File.WriteAllText(Path.Combine(ocr, "tessdata", "eng.traineddata"), "");
            File.WriteAllText(Path.Combine(ocr, "tessdata", "deu.traineddata"), "");
            string variable = IntPtr.Size == 8 ? "CommonProgramFiles(x86)" : "CommonProgramFiles";
            string old = Environment.GetEnvironmentVariable(variable);
            Environment.SetEnvironmentVariable(variable, common);
            try
            {
                // French has no trained data, so it is not offered.
                Assert.Equal(new[] { "English", "German" }, Tesseract.GetLanguages());
                Assert.Equal(OcrLanguage.German, Tesseract.GetId("German"));
                Assert.Equal("English", Tesseract.GetName("eng"));
                Assert.Equal("eng", Tesseract.Default);
            }
            finally
            {
                Environment.SetEnvironmentVariable(variable, old);
            }
        }
    }
}
