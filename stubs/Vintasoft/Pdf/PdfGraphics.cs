// Stand-in for the PDF SDK's page drawing (the SDK can't be had). PDFsharp's XGraphics draws on
// the page; callers give coordinates in points with the origin at the bottom left, as PDF does.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using PdfSharp.Drawing;
using Vintasoft.Imaging.Pdf.Content;
using Vintasoft.Imaging.Pdf.Tree.Fonts;

namespace Vintasoft.Imaging.Pdf.Content
{
    /// <summary>PDF text rendering modes (the Tr operator's values).</summary>
    public enum TextRenderingMode
    {
        Fill = 0,
        Stroke = 1,
        FillAndStroke = 2,
        Invisible = 3
    }
}

namespace Vintasoft.Imaging.Pdf.Drawing
{
    public class PdfBrush
    {
        public PdfBrush(Color color) { Color = color; }

        public Color Color { get; private set; }

        internal XBrush ToXBrush() { return new XSolidBrush(XColor.FromArgb(Color.A, Color.R, Color.G, Color.B)); }
    }

    public class PdfPen : IDisposable
    {
        public PdfPen(Color color) : this(color, 1) { }

        public PdfPen(Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; private set; }
        public float Width { get; private set; }

        internal XPen ToXPen() { return new XPen(XColor.FromArgb(Color.A, Color.R, Color.G, Color.B), Width); }

        public void Dispose() { }
    }

    public class PdfGraphics : IDisposable
    {
        XGraphics gfx;
        readonly Action done;
        PdfPen pen = new PdfPen(Color.Black);
        TextRenderingMode mode = TextRenderingMode.Fill;

        internal PdfGraphics(PdfSharp.Pdf.PdfPage page, Action done)
        {
            this.done = done;
            gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append);
            // From PDF space (y up, origin bottom left) to XGraphics' space (y down).
            gfx.MultiplyTransform(new XMatrix(1, 0, 0, -1, 0, page.MediaBox.Height));
        }

        public void MultiplyTransform(AffineMatrix m)
        {
            gfx.MultiplyTransform(new XMatrix(m.M11, m.M12, m.M21, m.M22, m.OffsetX, m.OffsetY), XMatrixOrder.Prepend);
        }

        public void SetTextRenderingMode(TextRenderingMode mode) { this.mode = mode; }

        /// <summary>The pen that stroked text is drawn with.</summary>
        public void SetPen(PdfPen pen) { this.pen = pen; }

        /// <summary>Width and line height of text in points.</summary>
        public void MeasureString(string text, PdfFont font, float fontSize, out float width, out float height)
        {
            XSize size = gfx.MeasureString(text, font.GetXFont(fontSize));
            width = (float)size.Width;
            height = (float)size.Height;
        }

        /// <summary>Draws text with its baseline starting at location; brush may be null when the text is only stroked.</summary>
        public void DrawString(string text, PdfFont font, float fontSize, PdfBrush brush, PointF location)
        {
            XGraphicsState state = gfx.Save();
            gfx.TranslateTransform(location.X, location.Y);
            gfx.ScaleTransform(1, -1);
            XBrush b = brush != null ? brush.ToXBrush() : new XSolidBrush(XColor.FromArgb(pen.Color.A, pen.Color.R, pen.Color.G, pen.Color.B));
            if (mode != TextRenderingMode.Fill && gfx.Internals.ContentStringBuilder != null)
            {
                // PDFsharp has no text rendering mode: the operators go straight into the content,
                // inside the saved graphics state.
                Color c = pen.Color;
                gfx.Internals.ContentStringBuilder.Append(string.Format(CultureInfo.InvariantCulture,
                    "{0:0.###} w {1:0.###} {2:0.###} {3:0.###} RG {4} Tr\n", pen.Width, c.R / 255.0, c.G / 255.0, c.B / 255.0, (int)mode));
            }
            gfx.DrawString(text, font.GetXFont(fontSize), b, 0, 0, XStringFormats.BaseLineLeft);
            gfx.Restore(state);
        }

        public void DrawRectangle(PdfPen pen, RectangleF rect)
        {
            gfx.DrawRectangle(pen.ToXPen(), rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void DrawLine(PdfPen pen, PointF p1, PointF p2)
        {
            gfx.DrawLine(pen.ToXPen(), p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>Fills each figure of path (points in PDF space).</summary>
        public void FillPath(PdfBrush brush, GraphicsPath path)
        {
            XGraphicsPath xp = new XGraphicsPath();
            xp.FillMode = path.FillMode == FillMode.Winding ? XFillMode.Winding : XFillMode.Alternate;
            using (GraphicsPathIterator it = new GraphicsPathIterator(path))
            using (GraphicsPath figure = new GraphicsPath())
            {
                bool closed;
                while (it.NextSubpath(figure, out closed) > 0)
                {
                    PointF[] pts = figure.PathPoints;
                    XPoint[] xpts = new XPoint[pts.Length];
                    for (int i = 0; i < pts.Length; i++)
                    {
                        xpts[i] = new XPoint(pts[i].X, pts[i].Y);
                    }
                    if (xpts.Length > 1)
                    {
                        xp.AddPolygon(xpts);
                    }
                }
            }
            gfx.DrawPath(brush.ToXBrush(), xp);
        }

        public void Dispose()
        {
            if (gfx != null)
            {
                gfx.Dispose();
                gfx = null;
                done();
            }
        }
    }
}
