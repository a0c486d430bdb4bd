// Stand-in for the PDF SDK's document, page collection and page (the SDK can't be had).
// PDFsharp holds and writes the document (open, save, delete/clone/add pages); PdfPig reads the
// text layer of the saved bytes; Debian's pdftoppm renders page images. A page also holds the
// annotations that the editor's viewer (002) shows; they live in memory and are not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using PdfSharp.Pdf.IO;
using Vintasoft.Imaging.Pdf.Content.TextExtraction;
using Vintasoft.Imaging.Pdf.Drawing;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.Pdf.Tree.Fonts;
using Sharp = PdfSharp.Pdf;

namespace Vintasoft.Imaging.Pdf
{
    /// <summary>Compression kinds (flags), as numbered values.</summary>
    [Flags]
    public enum PdfCompression
    {
        None = 0,
        Lzw = 4,
        Zip = 16
    }

    public class PdfDocument : IDisposable
    {
        internal Sharp.PdfDocument doc;
        readonly string path;
        // The document as last written; null after a change.
        byte[] bytes;
        string renderFile;
        Sharp.PdfDocument importCopy;
        UglyToad.PdfPig.PdfDocument textDoc;
        readonly Dictionary<int, TextRegion> textRegions = new Dictionary<int, TextRegion>();

        public PdfDocument()
        {
            doc = new Sharp.PdfDocument();
            Pages = new PdfPageCollection(this);
            FontManager = new FontManager();
        }

        public PdfDocument(string filename)
            : this(File.ReadAllBytes(filename))
        {
            path = filename;
        }

        public PdfDocument(Stream stream)
            : this(ReadAll(stream))
        {
        }

        PdfDocument(byte[] data)
        {
            bytes = data;
            doc = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
            Pages = new PdfPageCollection(this);
            FontManager = new FontManager();
        }

        static byte[] ReadAll(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Seek(0, SeekOrigin.Begin);
            }
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

        public PdfPageCollection Pages { get; private set; }

        public FontManager FontManager { get; private set; }

        /// <summary>Writes the changes back to the file the document was opened from.</summary>
        public void SaveChanges()
        {
            if (path == null)
            {
                throw new InvalidOperationException("The document was not opened from a file.");
            }
            Save(path);
        }

        public void Save(string filename)
        {
            File.WriteAllBytes(filename, GetBytes());
        }

        public void Save(Stream stream)
        {
            byte[] data = GetBytes();
            stream.Write(data, 0, data.Length);
        }

        /// <summary>Marks the document changed: the bytes, page images and text are made anew when next needed.</summary>
        internal void Changed()
        {
            bytes = null;
            textRegions.Clear();
            if (textDoc != null)
            {
                textDoc.Dispose();
                textDoc = null;
            }
            if (renderFile != null)
            {
                File.Delete(renderFile);
                renderFile = null;
            }
            importCopy = null;
        }

        /// <summary>The document's bytes. After a change PDFsharp writes it, and the written file is reopened for further work.</summary>
        internal byte[] GetBytes()
        {
            if (bytes == null)
            {
                MemoryStream ms = new MemoryStream();
                doc.Save(ms, false);
                bytes = ms.ToArray();
                doc = PdfReader.Open(new MemoryStream(bytes), PdfDocumentOpenMode.Modify);
            }
            return bytes;
        }

        /// <summary>A copy of the document opened for importing its pages into another document.</summary>
        internal Sharp.PdfDocument OpenForImport()
        {
            if (importCopy == null)
            {
                importCopy = PdfReader.Open(new MemoryStream(GetBytes()), PdfDocumentOpenMode.Import);
            }
            return importCopy;
        }

        internal TextRegion GetTextRegion(int index)
        {
            TextRegion region;
            if (!textRegions.TryGetValue(index, out region))
            {
                if (textDoc == null)
                {
                    textDoc = UglyToad.PdfPig.PdfDocument.Open(GetBytes());
                }
                region = TextRegion.FromPage(textDoc.GetPage(index + 1));
                textRegions[index] = region;
            }
            return region;
        }

        /// <summary>Renders a page with pdftoppm; scaleArgs are its size options.</summary>
        internal Bitmap Render(int index, string scaleArgs)
        {
            if (renderFile == null)
            {
                renderFile = Path.Combine(Path.GetTempPath(), "vspdf-" + Guid.NewGuid().ToString("N") + ".pdf");
                File.WriteAllBytes(renderFile, GetBytes());
            }
            string prefix = Path.Combine(Path.GetTempPath(), "vspage-" + Guid.NewGuid().ToString("N"));
            ProcessStartInfo psi = new ProcessStartInfo("pdftoppm",
                "-f " + (index + 1) + " -l " + (index + 1) + " -singlefile -png " + scaleArgs + " \"" + renderFile + "\" \"" + prefix + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("pdftoppm failed: " + err);
                }
            }
            string png = prefix + ".png";
            try
            {
                using (Bitmap loaded = new Bitmap(png))
                {
                    return new Bitmap(loaded);
                }
            }
            finally
            {
                File.Delete(png);
            }
        }

        /// <summary>Raised when an annotation of a page is added, removed or changed, so that viewers redraw.</summary>
        internal event EventHandler AnnotationsChanged;

        internal void OnAnnotationsChanged()
        {
            if (AnnotationsChanged != null)
            {
                AnnotationsChanged(this, EventArgs.Empty);
            }
        }

        public void Dispose()
        {
            Changed();
            if (doc != null)
            {
                doc.Dispose();
                doc = null;
            }
        }
    }

    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfDocument owner;
        // One wrapper per page, so that a page compares equal to itself.
        readonly List<PdfPage> pages = new List<PdfPage>();

        internal PdfPageCollection(PdfDocument owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.doc.PageCount; } }

        public PdfPage this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                {
                    throw new ArgumentOutOfRangeException("index");
                }
                while (pages.Count < Count)
                {
                    pages.Add(new PdfPage(owner, pages.Count));
                }
                return pages[index];
            }
        }

        public void RemoveAt(int index)
        {
            owner.doc.Pages.RemoveAt(index);
            owner.Changed();
            if (index < pages.Count)
            {
                pages.RemoveAt(index);
                for (int i = index; i < pages.Count; i++)
                {
                    pages[i].index = i;
                }
            }
        }

        /// <summary>Adds a page made by PdfPage.Clone for this document.</summary>
        public void Add(PdfPage page)
        {
            owner.doc.Pages.Add(page.imported);
            owner.Changed();
        }

        public IEnumerator<PdfPage> GetEnumerator()
        {
            int n = Count;
            for (int i = 0; i < n; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace Vintasoft.Imaging.Pdf.Tree
{
    public class PdfPage
    {
        /// <summary>The resolution, in dots per inch, that a page is shown at in a viewer at 100 %.</summary>
        internal const float ScreenResolution = 96;

        readonly PdfDocument owner;
        internal int index;
        // Set on a clone: the page, from an import copy of its document, to be added elsewhere.
        internal readonly Sharp.PdfPage imported;

        internal PdfPage(PdfDocument owner, int index)
        {
            this.owner = owner;
            this.index = index;
        }

        PdfPage(Sharp.PdfPage imported)
        {
            this.imported = imported;
        }

        Sharp.PdfPage Page { get { return owner.doc.Pages[index]; } }

        /// <summary>The document the page belongs to (null for a clone not yet added).</summary>
        public PdfDocument Document { get { return owner; } }

        PdfAnnotationList annotations;

        /// <summary>The page's annotations, or null when it has none.</summary>
        public PdfAnnotationList Annotations
        {
            get { return annotations; }
            set
            {
                annotations = value;
                if (owner != null)
                {
                    owner.OnAnnotationsChanged();
                }
            }
        }

        /// <summary>The resolution the page is rendered at as an image in a viewer (at 100 %).</summary>
        public Resolution DefaultResolution { get { return new Resolution(ScreenResolution, ScreenResolution); } }

        /// <summary>Turns a point in points (origin bottom-left) into pixels of the page's image at the given resolution (origin top-left).</summary>
        public void UnitsToPixels(ref PointF point, Resolution resolution)
        {
            point = new PointF(point.X * resolution.Horizontal / 72f, (Size.Height - point.Y) * resolution.Vertical / 72f);
        }

        /// <summary>The inverse of UnitsToPixels.</summary>
        internal PointF PixelsToUnits(PointF pixel, Resolution resolution)
        {
            return new PointF(pixel.X * 72f / resolution.Horizontal, Size.Height - pixel.Y * 72f / resolution.Vertical);
        }

        /// <summary>A rectangle in points (Y its bottom edge) as a rectangle of image pixels (Y its top edge).</summary>
        internal RectangleF UnitsToPixels(RectangleF rect, Resolution resolution)
        {
            PointF topLeft = new PointF(rect.Left, rect.Bottom);
            PointF bottomRight = new PointF(rect.Right, rect.Top);
            UnitsToPixels(ref topLeft, resolution);
            UnitsToPixels(ref bottomRight, resolution);
            return RectangleF.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y);
        }

        /// <summary>The inverse of UnitsToPixels for a rectangle.</summary>
        internal RectangleF PixelsToUnits(RectangleF rect, Resolution resolution)
        {
            PointF bottomLeft = PixelsToUnits(new PointF(rect.Left, rect.Bottom), resolution);
            PointF topRight = PixelsToUnits(new PointF(rect.Right, rect.Top), resolution);
            return RectangleF.FromLTRB(bottomLeft.X, bottomLeft.Y, topRight.X, topRight.Y);
        }

        /// <summary>The media box size in points.</summary>
        public SizeF Size
        {
            get
            {
                Sharp.PdfRectangle box = Page.MediaBox;
                return new SizeF((float)box.Width, (float)box.Height);
            }
        }

        public int Rotate { get { return Page.Rotate; } }

        /// <summary>The page's text layer (words with their rectangles in points, origin bottom-left).</summary>
        public TextRegion TextRegion { get { return owner.GetTextRegion(index); } }

        /// <summary>Renders the page to an image of the given size in pixels.</summary>
        public VintasoftImage Render(int width, int height)
        {
            Bitmap b = owner.Render(index, "-scale-to-x " + width + " -scale-to-y " + height);
            return new VintasoftImage(b, width / (Size.Width / 72.0F));
        }

        /// <summary>Renders the page at scale times the screen resolution of 96 dpi.</summary>
        public VintasoftImage Render(float scale)
        {
            int dpi = Math.Max(1, (int)Math.Round(ScreenResolution * scale));
            return new VintasoftImage(owner.Render(index, "-r " + dpi), dpi);
        }

        /// <summary>A copy of this page for adding to target's page collection.</summary>
        public PdfPage Clone(PdfDocument target)
        {
            Sharp.PdfDocument source = owner.OpenForImport();
            return new PdfPage(source.Pages[index]);
        }

        /// <summary>Graphics drawing onto the page in points with the origin at the bottom left.</summary>
        public PdfGraphics GetGraphics()
        {
            owner.Changed();
            return new PdfGraphics(Page, owner.Changed);
        }
    }
}
