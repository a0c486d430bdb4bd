// Stand-in for the PdfNET PDF library as 005 (ZalvoVelHelper, PdfMergeFolder) calls it: open/save, extract
// pages, stationery overlay/underlay, document metadata, merging files with a bookmark tree. Only the called
// members; the PDF work is handed to PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf.IO;
using SharpDoc = PdfSharp.Pdf.PdfDocument;
using SharpPage = PdfSharp.Pdf.PdfPage;

namespace PdfNET
{
    /// <summary>A PDF document: read-only (pages can be extracted, drawn elsewhere) or writable (OpenWrite).</summary>
    public class PdfDocument : IDisposable
    {
        private SharpDoc doc;
        private byte[] source;
        private readonly PdfExportSettings exportSettings = new PdfExportSettings();

        private PdfDocument(byte[] data, bool write)
        {
            source = data;
            doc = PdfReader.Open(new MemoryStream(data), write ? PdfDocumentOpenMode.Modify : PdfDocumentOpenMode.Import);
        }

        public static PdfDocument Open(string path, bool readOnly)
        {
            return new PdfDocument(File.ReadAllBytes(path), false);
        }

        public static PdfDocument Open(Stream stream, bool readOnly)
        {
            long pos = stream.CanSeek ? stream.Position : 0;
            if (stream.CanSeek)
                stream.Seek(0, SeekOrigin.Begin);
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            if (stream.CanSeek)
                stream.Seek(pos, SeekOrigin.Begin);
            return new PdfDocument(ms.ToArray(), false);
        }

        /// <summary>Opens a file to be changed and saved again (the file is read whole, so it may be overwritten).</summary>
        public static PdfDocument OpenWrite(string path)
        {
            return new PdfDocument(File.ReadAllBytes(path), true);
        }

        public int PageCount
        {
            get { return doc.PageCount; }
        }

        public PdfExportSettings PdfExportSettings
        {
            get { return exportSettings; }
        }

        /// <summary>Writes pages pageFrom..pageTo (1-based, inclusive) to a new file.</summary>
        public void ExtractPages(int pageFrom, int pageTo, string path)
        {
            if (pageFrom < 1 || pageTo > doc.PageCount || pageFrom > pageTo)
                throw new ArgumentOutOfRangeException("pageFrom", "Pages " + pageFrom + "-" + pageTo + " are not in 1-" + doc.PageCount);
            SharpDoc outDoc = new SharpDoc();
            for (int i = pageFrom; i <= pageTo; i++)
                outDoc.AddPage(doc.Pages[i - 1]);
            outDoc.Save(path);
            outDoc.Close();
        }

        /// <summary>
        /// Draws page srcPage (1-based) of src under (options.Underlay) or over the content of every page listed in
        /// options.PageRange (1-based), at the page's top left corner.
        /// </summary>
        public void AddOverlay(PdfDocument src, int srcPage, OverlayOptions options)
        {
            if (srcPage < 1 || srcPage > src.PageCount)
                throw new ArgumentOutOfRangeException("srcPage");
            using (XPdfForm form = XPdfForm.FromStream(new MemoryStream(src.source)))
            {
                form.PageNumber = srcPage;
                int[] range = options.PageRange;
                if (range == null)
                {
                    range = new int[doc.PageCount];
                    for (int i = 0; i < range.Length; i++)
                        range[i] = i + 1;
                }
                foreach (int p in range)
                {
                    if (p < 1 || p > doc.PageCount)
                        continue;
                    SharpPage page = doc.Pages[p - 1];
                    using (XGraphics gfx = XGraphics.FromPdfPage(page, options.Underlay ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append))
                    {
                        gfx.DrawImage(form, 0, 0, form.PointWidth, form.PointHeight);
                    }
                }
            }
        }

        public Metadata GetMetadata()
        {
            Metadata md = new Metadata();
            md.Author = doc.Info.Author ?? "";
            md.Creator = doc.Info.Creator ?? "";
            md.Keywords = doc.Info.Keywords ?? "";
            md.Subject = doc.Info.Subject ?? "";
            md.Title = doc.Info.Title ?? "";
            md.SetProducer(doc.Info.Producer ?? "");
            return md;
        }

        public void Save(string path)
        {
            Metadata md = exportSettings.Metadata;
            if (md != null)
            {
                if (!exportSettings.KeepOriginalMetadata)
                {
                    doc.Info.Elements.Clear();
                }
                doc.Info.Author = md.Author ?? "";
                doc.Info.Creator = md.Creator ?? "";
                doc.Info.Keywords = md.Keywords ?? "";
                doc.Info.Subject = md.Subject ?? "";
                doc.Info.Title = md.Title ?? "";
                if (!string.IsNullOrEmpty(md.Producer))
                    doc.Info.Elements.SetString("/Producer", md.Producer);
            }
            MemoryStream ms = new MemoryStream();
            doc.Save(ms, false);
            File.WriteAllBytes(path, ms.ToArray());
        }

        public void Dispose()
        {
            if (doc != null)
            {
                doc.Close();
                doc = null;
            }
        }
    }

    /// <summary>Document information entries; the producer is set only through the non-public SetProducer.</summary>
    public class Metadata
    {
        public string Author { get; set; }
        public string Creator { get; set; }
        public string Keywords { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public string Producer { get; private set; }

        internal void SetProducer(string producer)
        {
            Producer = producer;
        }
    }

    /// <summary>What Save writes as document information.</summary>
    public class PdfExportSettings
    {
        public Metadata Metadata { get; set; }
        public bool KeepOriginalMetadata { get; set; } = true;
    }

    /// <summary>Where a stationery page goes: under or over the content, on which pages (1-based).</summary>
    public class OverlayOptions
    {
        public OverlayOptions(bool underlay, float opacity)
        {
            Underlay = underlay;
            Opacity = opacity;
        }

        public bool Underlay { get; set; }
        public float Opacity { get; set; }
        public int[] PageRange { get; set; }
    }

    /// <summary>One input file of a PdfMerge.</summary>
    public class PdfMergeFile
    {
        public PdfMergeFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }

    /// <summary>Joins the pages of its files, in the order added, into one PDF.</summary>
    public class PdfMerge
    {
        private readonly List<PdfMergeFile> files = new List<PdfMergeFile>();

        public void Add(PdfMergeFile file)
        {
            files.Add(file);
        }

        public void Process(string destPdf, BookmarkTreeBuilder bookmarks)
        {
            SharpDoc outDoc = new SharpDoc();
            Dictionary<string, int> firstPages = new Dictionary<string, int>();
            foreach (PdfMergeFile f in files)
            {
                using (SharpDoc input = PdfReader.Open(new MemoryStream(File.ReadAllBytes(f.Path)), PdfDocumentOpenMode.Import))
                {
                    firstPages[BookmarkTreeBuilder.Normalize(f.Path)] = outDoc.PageCount;
                    for (int i = 0; i < input.PageCount; i++)
                        outDoc.AddPage(input.Pages[i]);
                }
            }
            if (bookmarks != null && outDoc.PageCount > 0)
                bookmarks.Build(outDoc, firstPages);
            outDoc.Save(destPdf);
            outDoc.Close();
        }
    }

    /// <summary>
    /// Builds the bookmark tree of a merge from the files' folders below rootFolder: each folder and each file is a
    /// bookmark titled by its entry in bookmarks (path → text; else its name), pointing at its first page.
    /// </summary>
    public class BookmarkTreeBuilder
    {
        private readonly string[] files;
        private readonly string rootFolder;
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public BookmarkTreeBuilder(string[] files, string rootFolder, Dictionary<string, string> bookmarks)
        {
            this.files = files;
            this.rootFolder = Normalize(rootFolder);
            if (bookmarks != null)
            {
                foreach (KeyValuePair<string, string> kv in bookmarks)
                    texts[Normalize(kv.Key)] = kv.Value;
            }
        }

        internal static string Normalize(string path)
        {
            return path.Replace('\\', '/').Replace("//", "/").TrimEnd('/');
        }

        private string Title(string path)
        {
            string text;
            if (texts.TryGetValue(path, out text))
                return text;
            return System.IO.Path.GetFileNameWithoutExtension(path);
        }

        internal void Build(SharpDoc doc, Dictionary<string, int> firstPages)
        {
            Dictionary<string, PdfSharp.Pdf.PdfOutline> nodes = new Dictionary<string, PdfSharp.Pdf.PdfOutline>();
            PdfSharp.Pdf.PdfOutlineCollection top = doc.Outlines;
            if (texts.ContainsKey(rootFolder))
            {
                PdfSharp.Pdf.PdfOutline root = top.Add(Title(rootFolder), doc.Pages[0], true);
                nodes[rootFolder] = root;
            }
            foreach (string f in files)
            {
                string file = Normalize(f);
                int first;
                if (!firstPages.TryGetValue(file, out first) || first >= doc.PageCount)
                    continue;
                PdfSharp.Pdf.PdfPage page = doc.Pages[first];
                PdfSharp.Pdf.PdfOutlineCollection parent = nodes.ContainsKey(rootFolder) ? nodes[rootFolder].Outlines : top;
                string rel = file.StartsWith(rootFolder + "/") ? file.Substring(rootFolder.Length + 1) : System.IO.Path.GetFileName(file);
                string[] parts = rel.Split('/');
                string current = rootFolder;
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    current = current + "/" + parts[i];
                    PdfSharp.Pdf.PdfOutline node;
                    if (!nodes.TryGetValue(current, out node))
                    {
                        node = parent.Add(Title(current), page, true);
                        nodes[current] = node;
                    }
                    parent = node.Outlines;
                }
                parent.Add(Title(file), page, true);
            }
        }
    }
}
