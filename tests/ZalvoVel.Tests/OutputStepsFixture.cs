using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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

        public OutputStepsFixture()
        {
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
            using (PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument())
            {
                PdfSharp.Pdf.PdfDictionary font = new PdfSharp.Pdf.PdfDictionary(doc);
                font.Elements["/Type"] = new PdfSharp.Pdf.PdfName("/Font");
                font.Elements["/Subtype"] = new PdfSharp.Pdf.PdfName("/Type1");
                font.Elements["/BaseFont"] = new PdfSharp.Pdf.PdfName("/Helvetica");
                doc.Internals.AddObject(font);
                foreach (string text in texts)
                {
                    PdfSharp.Pdf.PdfPage p = doc.AddPage();
                    p.Width = PdfSharp.Drawing.XUnit.FromMillimeter(210);
                    p.Height = PdfSharp.Drawing.XUnit.FromMillimeter(297);
                    PdfSharp.Pdf.PdfDictionary fonts = new PdfSharp.Pdf.PdfDictionary(doc);
                    fonts.Elements["/F1"] = font.Reference;
                    p.Resources.Elements["/Font"] = fonts;
                    p.Contents.AppendContent().CreateStream(System.Text.Encoding.ASCII.GetBytes("BT /F1 12 Tf 57 130 Td (" + text + ") Tj ET\n"));
                }
                string path = Path.Combine(Work, name);
                doc.Save(path);
                return path;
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
        /// would: one template, error folder and log, e-mail allowed, licence state tested.</summary>
        public string Run(bool print = false, byte[] input = null)
        {
            Template.Save(Path.Combine(Work, "T.pmdx"));
            string pdf = WritePdf("in.pdf", input ?? VintaTestPdfs.TextPdf());
            bool stop = false;
            return ZalvoVelHelper.ProcessFile(new ZalvoVelRunner(), new[] { new KeyValuePair<string, string>("T", "L") },
                new FileContent(pdf, null), Errors, ErrLog, true, Work, false, false, true, pdf, null, Files, "", "", "",
                SplitOption.condition, 0, false, "", null, false, false, "", false, true, print, true, ref stop, false, null,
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
            try { Directory.Delete(Work, true); } catch { }
        }
    }
}
