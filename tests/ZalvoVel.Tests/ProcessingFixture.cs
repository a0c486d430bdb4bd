using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;

namespace ZalvoVel.Tests
{
    /// <summary>
    /// What the processing tests work with: a folder of their own (templates, input, output, errors),
    /// text PDFs written with PDFsharp, templates built with MdxTemplate and saved as .pmdx, and
    /// ZalvoVelHelper.ProcessFile called as the editor's test window calls it, but with real output and
    /// error folders and no TestResult.
    /// </summary>
    class ProcessingFixture : IDisposable
    {
        public readonly string Root, Templates, Input, Output, Errors, ErrLog;

        /// <summary>Makes names unique where ProcessFile works in the shared temporary folder (%TEMP%\ZalvoVel\template…):
        /// split parts and merges.</summary>
        public readonly string Id = Guid.NewGuid().ToString("N").Substring(0, 8);

        public ProcessingFixture()
        {
            Root = Path.Combine(Path.GetTempPath(), "zvproc-" + Id);
            Templates = Dir("templates");
            Input = Dir("in");
            Output = Dir("out");
            Errors = Dir("err");
            ErrLog = Path.Combine(Root, "errors.log");
        }

        public string Dir(string name)
        {
            string d = Path.Combine(Root, name);
            Directory.CreateDirectory(d);
            return d;
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch { }
            string temp = Path.Combine(Path.GetTempPath(), "ZalvoVel");
            if (Directory.Exists(temp))
            {
                foreach (string d in Directory.GetDirectories(temp, "*" + Id))
                {
                    try { Directory.Delete(d, true); } catch { }
                }
            }
        }

        /// <summary>A page of 12 pt Helvetica texts given as (text, x mm, y mm) triples, y the top of the text; an image is
        /// given as (bitmap, x, y, width, height) in mm.</summary>
        public static object[] Page(params object[] texts) { return texts; }

        /// <summary>Writes a PDF of A4 pages (a page of a Letter size when its first item is "LETTER") into the input folder.</summary>
        public string Pdf(string name, params object[][] pages)
        {
            string path = Path.Combine(Input, name);
            File.WriteAllBytes(path, VintaTestPdfs.TextPages(pages));
            return path;
        }

        /// <summary>A 300 dpi image of a line of text (DejaVu Sans 28 pt), as a scanner gives it.</summary>
        public static Bitmap Scan(string text)
        {
            Bitmap b = new Bitmap(1200, 160);
            b.SetResolution(300, 300);
            using (Graphics g = Graphics.FromImage(b))
            using (Font f = new Font("DejaVu Sans", 28, GraphicsUnit.Point))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(text, f, Brushes.Black, 20, 30);
            }
            return b;
        }

        /// <summary>A Code 39 barcode image drawn with ZXing.</summary>
        public static Bitmap Code39(string value)
        {
            ZXing.BarcodeWriter w = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.CODE_39, Options = { Width = 800, Height = 200, Margin = 10 } };
            return w.Write(value);
        }

        /// <summary>A template with one layout; areas are given in mm on A4 pages, as the editor stores them (inches).</summary>
        public class Template
        {
            public readonly MdxTemplate T = new MdxTemplate();
            public readonly MdxLayout L;
            public readonly MdxCondition Or = new MdxCondition("", "OR", "", "", "", false, "", false, 2);

            public Template(string layout, string output)
            {
                L = new MdxLayout(layout);
                T.Layouts.Add(L);
                T.OutputFolder = output;
                T.OutputLink = "";
                T.Tolerance = 2;
            }

            public MdxField Field(string name, MdxFieldType type, int page, float x, float y, float w, float h)
            {
                MdxField f = T.CreateField(name);
                f.Type = type;
                T.AddField(f);
                MdxFieldLayout a = L.GetArea(name);
                a.Page = page;
                a.Rect = new RectangleF(x / 25.4f, y / 25.4f, w / 25.4f, h / 25.4f);
                a.PageSize = new SizeF(210, 297);
                return f;
            }

            public MdxFieldLayout Area(string name) { return L.GetArea(name); }

            /// <summary>Adds a condition leaf to the OR block under the root (a template without conditions matches every document).</summary>
            public Template When(string type, string area, string text, string pages = "1", bool wild = false, bool toler = false, int distance = 2)
            {
                if (T.Condition.Conditions.Length == 0)
                    T.Condition.AddCondition(Or);
                Or.AddCondition(new MdxCondition(type, "Condition", text, pages, area, wild, "", toler, distance));
                return this;
            }

            public void Save(ProcessingFixture fx, string name)
            {
                T.Save(Path.Combine(fx.Templates, name + ".pmdx"));
            }

            public void Save(Folder folder, string name)
            {
                T.Save(Path.Combine(folder.Path, name + ".pmdx"));
            }
        }

        /// <summary>Another templates folder.</summary>
        public class Folder
        {
            public readonly string Path;
            public Folder(string path) { Path = path; }
        }

        /// <summary>Options of one ProcessFile call beyond the editor's defaults.</summary>
        public class Call
        {
            public bool Tested = true, Active, UseArea, LayoutChanged, AllowSplit = true;
            public SplitOption Opt = SplitOption.condition;
            public int Pages;
            public string Area = "", SplitTemplate = "", SplitLayout = "";
            public string[] CopyTo;
            public List<string> Files = new List<string>();
        }

        /// <summary>ProcessFile as the editor calls it (002 ZalvoVelEditor.Test), with this fixture's folders.</summary>
        public string Process(string pdf, KeyValuePair<string, string>[] templates, Call c = null)
        {
            c = c ?? new Call();
            bool stop = false;
            return ZalvoVelHelper.ProcessFile(new ZalvoVelRunner(), templates, new FileContent(pdf, null), Errors, ErrLog, c.AllowSplit, Input,
                false, c.Active, false, pdf, null, c.Files, "", c.SplitTemplate, c.SplitLayout, c.Opt, c.Pages, c.UseArea, c.Area, null, false, false,
                "", false, c.Tested, false, true, ref stop, false, null, c.CopyTo, c.LayoutChanged, Templates, new FileData(), true, "", true);
        }

        public string Process(string pdf, params string[] templateLayout)
        {
            return Process(pdf, Pairs(templateLayout));
        }

        public static KeyValuePair<string, string>[] Pairs(params string[] templateLayout)
        {
            return templateLayout.Select(s => new KeyValuePair<string, string>(s.Split('/')[0], s.Split('/')[1])).ToArray();
        }

        /// <summary>The text of a zone (mm) on a 0-based page of a PDF.</summary>
        public static string Text(string pdf, int page, RectangleF mm)
        {
            VintaPlugin.VintaEngine ve = new VintaPlugin.VintaEngine();
            ve.Open(pdf);
            try
            {
                return ve.GetText(page, mm, true, 0, Vintasoft.Imaging.Ocr.OcrLanguage.English, 0, 50, 300, null);
            }
            finally
            {
                ve.Close();
            }
        }

        static readonly System.Resources.ResourceManager rm =
            new System.Resources.ResourceManager("ZalvoVelHelper.Properties.Resources", typeof(ZalvoVelHelper).Assembly);

        /// <summary>A message of the engine's resources (Resources.Designer.cs).</summary>
        public static string Res(string name) { return rm.GetString(name); }

        public static int PageCount(string pdf)
        {
            using (PdfDocument d = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                return d.PageCount;
        }

        public string[] OutputFiles(string pattern = "*.pdf")
        {
            return Directory.GetFiles(Output, pattern).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }
    }
}
