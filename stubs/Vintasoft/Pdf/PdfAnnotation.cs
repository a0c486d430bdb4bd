// Stand-in for the PDF SDK's annotation tree (the SDK can't be had): the rectangle (square) annotations that
// 002's layout editor puts on a page as zones, and the page's list of them. They live in memory with their
// page; a change tells the document, so that viewers showing it redraw. The appearance is drawn from the
// annotation's values each time the page is shown.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Vintasoft.Imaging.Pdf.Tree.Annotations
{
    public abstract class PdfAnnotation
    {
        RectangleF rectangle;

        protected PdfAnnotation(PdfPage page)
        {
            Page = page;
            AppearanceGenerator = new PdfAnnotationAppearanceGenerator();
        }

        public string Name { get; set; }

        /// <summary>The annotation's rectangle in points, origin bottom-left (Y is its bottom edge).</summary>
        public RectangleF Rectangle
        {
            get { return rectangle; }
            set
            {
                rectangle = value;
                Changed();
            }
        }

        public PdfPage Page { get; private set; }

        public PdfDocument Document { get { return Page.Document; } }

        public PdfAnnotationAppearanceGenerator AppearanceGenerator { get; private set; }

        /// <summary>Draws the annotation into rect (client pixels) at pixelsPerPoint.</summary>
        internal abstract void Draw(Graphics g, RectangleF rect, float pixelsPerPoint);

        internal void Changed()
        {
            if (Document != null)
            {
                Document.OnAnnotationsChanged();
            }
        }
    }

    /// <summary>A rectangle with a border colour and width, an interior colour and an opacity.</summary>
    public class PdfSquareAnnotation : PdfAnnotation
    {
        public PdfSquareAnnotation(PdfPage page)
            : base(page)
        {
            Color = Color.Black;
            BorderWidth = 1;
            InteriorColor = Color.Empty;
            Opacity = 1;
        }

        public Color Color { get; set; }
        public float BorderWidth { get; set; }
        public Color InteriorColor { get; set; }
        public float Opacity { get; set; }

        internal override void Draw(Graphics g, RectangleF rect, float pixelsPerPoint)
        {
            int alpha = (int)Math.Round(Math.Max(0, Math.Min(1, Opacity)) * 255);
            if (!InteriorColor.IsEmpty)
            {
                using (Brush b = new SolidBrush(Color.FromArgb(alpha * InteriorColor.A / 255, InteriorColor)))
                {
                    g.FillRectangle(b, rect);
                }
            }
            if (BorderWidth > 0)
            {
                float w = Math.Max(1, BorderWidth * pixelsPerPoint);
                using (Pen p = new Pen(Color.FromArgb(alpha * Color.A / 255, Color), w))
                {
                    g.DrawRectangle(p, rect.X + w / 2, rect.Y + w / 2, Math.Max(0, rect.Width - w), Math.Max(0, rect.Height - w));
                }
            }
        }
    }

    /// <summary>Makes an annotation's appearance anew from its values: viewers showing it redraw.</summary>
    public class PdfAnnotationAppearanceGenerator
    {
        internal PdfAnnotationAppearanceGenerator()
        {
        }

        public void SetAppearance(PdfAnnotation annotation)
        {
            annotation.Changed();
        }
    }

    /// <summary>A page's annotations; adding, removing or clearing tells the document.</summary>
    public class PdfAnnotationList : Collection<PdfAnnotation>
    {
        readonly PdfDocument document;

        public PdfAnnotationList(PdfDocument document)
        {
            this.document = document;
        }

        protected override void InsertItem(int index, PdfAnnotation item)
        {
            base.InsertItem(index, item);
            document.OnAnnotationsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            document.OnAnnotationsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            document.OnAnnotationsChanged();
        }
    }
}
