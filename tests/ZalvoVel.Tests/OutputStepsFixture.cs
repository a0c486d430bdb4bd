using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ZalvoVel;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// Makes what the output-step tests run ProcessFile on: a work folder with an input PDF (VintaTestPdfs.TextPdf),
    /// a template "T" with layout "L" whose field "number" reads "Invoice 4711" and "customer" reads "Customer Meier",
    /// saved in the work folder, an output folder and an error folder with its log.
    /// </summary>
    sealed class OutputStepsFixture : IDisposable
    {
        public readonly string Work;
        public readonly string Output;
        public readonly string Errors;
        public readonly string ErrLog;
        public readonly MdxTemplate Template = new MdxTemplate();
        public readonly MdxLayout Layout = new MdxLayout("L");
        public readonly List<string> Files = new List<string>();
        private readonly Dictionary<string, byte[]> kept = new Dictionary<string, byte[]>();
        public static readonly string Shared = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ZalvoVel");
        private static readonly string settingsPath = Path.Combine(Shared, "Settings.xml");

        public OutputStepsFixture()
        {
            Directory.CreateDirectory(Shared);
            Work = Path.Combine(Path.GetTempPath(), "zvout-" + Guid.NewGuid().ToString("N"));
            Output = Path.Combine(Work, "out");
            Errors = Path.Combine(Work, "err");
            ErrLog = Path.Combine(Work, "err.log");
            Directory.CreateDirectory(Output);
            Directory.CreateDirectory(Errors);
            Layout.Prototype = "proto.pdf";
            Layout.PrototypeData = VintaTestPdfs.TextPdf();
            Template.Layouts.Add(Layout);
            AddField("number", 20, 28, 60, 8);
            AddField("customer", 120, 28, 60, 8);
            Template.OutputFolder = Output;
            Template.FileName = "%area-number%";
        }

        /// <summary>A data field reading the area at (x, y, w, h) mm of page 1.</summary>
        public void AddField(string name, float x, float y, float w, float h)
        {
            MdxField f = Template.CreateField(name);
            Template.AddField(f);
            MdxFieldLayout a = Layout.GetArea(name);
            a.Page = 1;
            a.Rect = new RectangleF(x / 25.4f, y / 25.4f, w / 25.4f, h / 25.4f);
            a.PageSize = new SizeF(210f, 297f);
        }

        /// <summary>A stamp field at (x, y, w, h) mm.</summary>
        public MdxField AddStamp(string name, string text, float x, float y, float w, float h)
        {
            MdxField f = Template.CreateField(name);
            f.StampType = true;
            f.StampText = text;
            Template.AddField(f);
            MdxFieldLayout a = Layout.GetArea(name);
            a.Page = 1;
            a.Rect = new RectangleF(x / 25.4f, y / 25.4f, w / 25.4f, h / 25.4f);
            a.PageSize = new SizeF(210f, 297f);
            return f;
        }

        /// <summary>An A4 PDF into the work folder with one page per text, each in 12 pt Helvetica at (20 mm, 250 mm).</summary>
        public string TextPdf(string name, params string[] texts)
        {
            return PagesPdf(name, texts.Select(t => new object[] { t, 20, 250 }).ToArray());
        }

        /// <summary>An A4 PDF into the work folder; each page is given as (text, x mm, y mm) triples, the top-left
        /// corners of 12 pt Helvetica texts.</summary>
        public string PagesPdf(string name, params object[][] pages)
        {
            return WritePdf(name, VintaTestPdfs.TextPages(pages));
        }

        /// <summary>Sets a value in the shared Settings.xml; the file as it was comes back on Dispose.</summary>
        public void Setting(string key, string value)
        {
            Keep(settingsPath);
            Settings.SetValue(key, value);
        }

        /// <summary>Points the Settings' SMTP keys at 127.0.0.1 and the given port, sender zalvovel@example.com, no
        /// login, no SSL, no replacement or negative lists from Settings, no error e-mails.</summary>
        public void Smtp(int port)
        {
            Setting("smtp-server", "127.0.0.1");
            Setting("smtp-port", port.ToString());
            Setting("email-address", "zalvovel@example.com");
            Setting("email-user", "");
            Setting("email-password", "");
            Setting("ssl-encryption", "false");
            Setting("replace-addresses", "false");
            Setting("negative-list", "false");
            Setting("send-error-emails", "false");
        }

        /// <summary>Remembers a shared file (or its absence) to put back on Dispose.</summary>
        public void Keep(string path)
        {
            if (!kept.ContainsKey(path))
            {
                kept[path] = File.Exists(path) ? File.ReadAllBytes(path) : null;
            }
        }

        /// <summary>Writes a PDF into the work folder.</summary>
        public string WritePdf(string name, byte[] data)
        {
            string path = Path.Combine(Work, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>Saves the template, writes the input PDF and runs ProcessFile on it as the hot-folder service
        /// would: one template, error folder and log, e-mail allowed, licence state tested. With pagesPerPart the
        /// input is first split into parts of that many pages by the template itself (the "active" pre-split).</summary>
        public string Run(bool print = false, string input = null, int pagesPerPart = 0)
        {
            Template.Save(Path.Combine(Work, "T.pmdx"));
            string pdf = WritePdf("in.pdf", input == null ? VintaTestPdfs.TextPdf() : File.ReadAllBytes(input));
            bool stop = false;
            return ZalvoVelHelper.ProcessFile(new ZalvoVelRunner(), new[] { new KeyValuePair<string, string>("T", "L") },
                new FileContent(pdf, null), Errors, ErrLog, true, Work, false, pagesPerPart > 0, true, pdf, null, Files, "",
                pagesPerPart > 0 ? "T" : "", pagesPerPart > 0 ? "L" : "", pagesPerPart > 0 ? SplitOption.pages : SplitOption.condition,
                pagesPerPart, pagesPerPart > 0, "", null, false, false, "", false, true, print, true, ref stop, false, null,
                null, false, Work, new FileData(), true, "", false);
        }

        /// <summary>The one PDF in the output folder.</summary>
        public string OutputPdf()
        {
            string[] pdfs = Directory.GetFiles(Output, "*.pdf");
            if (pdfs.Length != 1)
            {
                throw new InvalidOperationException("output: " + string.Join(", ", Directory.GetFiles(Output)) +
                    (File.Exists(ErrLog) ? " / log: " + File.ReadAllText(ErrLog) : ""));
            }
            return pdfs[0];
        }

        public void Dispose()
        {
            foreach (KeyValuePair<string, byte[]> k in kept)
            {
                try
                {
                    if (k.Value == null) File.Delete(k.Key);
                    else File.WriteAllBytes(k.Key, k.Value);
                }
                catch { }
            }
            try { Directory.Delete(Work, true); } catch { }
        }
    }
}
