// Stand-in for the imaging SDK's WinForms image viewer (the SDK's UI is a renderer that can't be had), as 002's
// layout editor uses it: a plain scrollable control that holds the pages of the PDFs added to its image
// collection and shows the focused one, rendered through pdftoppm (PdfPage.Render) and cached per page and
// zoom; it zooms (percent or fit modes), scrolls, centres, maps client points to image pixels, draws the page's
// annotations, hands the mouse to its visual tool and reports the Delete, Ctrl+C and Ctrl+A keys.
// Image pixels are pixels of the page at its DefaultResolution (the image's Resolution), origin top-left.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.UI.VisualTools;

namespace Vintasoft.Imaging
{
    /// <summary>A page of a PDF as an image of the viewer.</summary>
    public partial class VintasoftImage
    {
        internal PdfPage Page;

        internal VintasoftImage(PdfPage page)
        {
            Page = page;
            Resolution = page.DefaultResolution;
            Width = (int)Math.Round(page.Size.Width * Resolution.Horizontal / 72f);
            Height = (int)Math.Round(page.Size.Height * Resolution.Vertical / 72f);
        }
    }

    public partial class ImageCollection
    {
        readonly List<PdfDocument> documents = new List<PdfDocument>();

        /// <summary>Adds each page of the PDF in stream as an image.</summary>
        public void Add(Stream stream)
        {
            PdfDocument document = new PdfDocument(stream);
            documents.Add(document);
            foreach (PdfPage page in document.Pages)
            {
                Add(new VintasoftImage(page));
            }
        }

        /// <summary>Removes all images and disposes them and the documents they came from.</summary>
        public void ClearAndDisposeItems()
        {
            VintasoftImage[] items = ToArray();
            Clear();
            foreach (VintasoftImage image in items)
            {
                image.Dispose();
            }
            foreach (PdfDocument document in documents)
            {
                document.Dispose();
            }
            documents.Clear();
        }
    }

    /// <summary>Arguments of a change of a property from OldValue to NewValue.</summary>
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }
}

namespace Vintasoft.Imaging.UI
{
    public enum ImageSizeMode
    {
        /// <summary>100 %.</summary>
        Normal,
        /// <summary>The whole image fits into the viewer.</summary>
        BestFit,
        FitToWidth,
        FitToHeight,
        /// <summary>The Zoom percent.</summary>
        Zoom
    }

    public class FocusedIndexChangedEventArgs : EventArgs
    {
    }

    /// <summary>What the viewer shows: the visible part of the focused image, in image pixels.</summary>
    public class ImageViewerState
    {
        internal ImageViewerState(RectangleF imageVisibleRect)
        {
            ImageVisibleRect = imageVisibleRect;
        }

        public RectangleF ImageVisibleRect { get; private set; }
    }

    public class ImageViewer : Panel
    {
        // Rendered pages, by page index and dots per inch, the last used last.
        readonly List<KeyValuePair<long, Bitmap>> renders = new List<KeyValuePair<long, Bitmap>>();
        const int MaxRenders = 6;
        int focusedIndex = -1;
        ImageSizeMode sizeMode = ImageSizeMode.Normal;
        int zoom = 100;
        float scale = 1;
        bool centerImage;
        VisualTool visualTool;
        // The tool that took the mouse press, until it is released.
        VisualTool pressTool;
        bool laying;

        public ImageViewer()
        {
            Images = new ImageCollection();
            Images.ImageCollectionChanged += Images_ImageCollectionChanged;
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            TabStop = true;
            SetStyle(ControlStyles.Selectable, true);
            BackColor = SystemColors.AppWorkspace;
        }

        public ImageCollection Images { get; private set; }

        /// <summary>The focused image, or null.</summary>
        public VintasoftImage Image
        {
            get { return focusedIndex >= 0 && focusedIndex < Images.Count ? Images[focusedIndex] : null; }
        }

        /// <summary>Kept as set: pages are rendered on the UI thread, one at a time.</summary>
        public int MaxThreadsForRendering { get; set; }

        /// <summary>Raised when the shown page, the annotations of its document or the images change.</summary>
        internal event EventHandler ContentChanged;

        public event EventHandler<FocusedIndexChangedEventArgs> FocusedIndexChanged;
        public event KeyEventHandler DeleteKeyPressed;
        public event KeyEventHandler CopyKeyPressed;
        public event KeyEventHandler SelectAllKeyPressed;

        /// <summary>The index of the shown image; -1 when there is none. Values are kept within the images.</summary>
        public int FocusedIndex
        {
            get { return focusedIndex; }
            set
            {
                int i = Clamp(value);
                if (i == focusedIndex)
                {
                    return;
                }
                focusedIndex = i;
                UpdateLayout();
                OnContentChanged();
                if (FocusedIndexChanged != null)
                {
                    FocusedIndexChanged(this, new FocusedIndexChangedEventArgs());
                }
            }
        }

        // An image index within the images; -1 when there are none.
        int Clamp(int index)
        {
            return Images.Count == 0 ? -1 : Math.Max(0, Math.Min(Images.Count - 1, index));
        }

        /// <summary>Whether an image smaller than the viewer is centred (else it sits top-left).</summary>
        public bool CenterImage
        {
            get { return centerImage; }
            set
            {
                centerImage = value;
                Invalidate();
            }
        }

        public ImageSizeMode SizeMode
        {
            get { return sizeMode; }
            set
            {
                if (value == ImageSizeMode.Zoom && sizeMode != ImageSizeMode.Zoom)
                {
                    // Zooming goes on from what is shown.
                    zoom = Zoom;
                }
                sizeMode = value;
                UpdateLayout();
            }
        }

        /// <summary>The zoom in percent: the one set in Zoom mode, else the one the size mode gives.</summary>
        public int Zoom
        {
            get { return (int)Math.Round(scale * 100); }
            set
            {
                zoom = Math.Max(1, value);
                UpdateLayout();
            }
        }

        /// <summary>The tool that gets the mouse and draws over the image.</summary>
        public VisualTool VisualTool
        {
            get { return visualTool; }
            set
            {
                pressTool = null;
                visualTool = value;
                if (value != null)
                {
                    value.Attach(this);
                }
                Invalidate();
            }
        }

        public ImageViewerState ViewerState
        {
            get
            {
                VintasoftImage image = Image;
                if (image == null)
                {
                    return new ImageViewerState(RectangleF.Empty);
                }
                PointF a = PointToImageF(Point.Empty);
                PointF b = PointToImageF(new Point(ViewSize.Width, ViewSize.Height));
                RectangleF visible = RectangleF.FromLTRB(a.X, a.Y, b.X, b.Y);
                visible.Intersect(new RectangleF(0, 0, image.Width, image.Height));
                return new ImageViewerState(visible);
            }
        }

        /// <summary>Display pixels per image pixel.</summary>
        internal float Scale { get { return scale; } }

        /// <summary>Scrolls so that the point (image pixels) comes to the middle of the viewer, as far as the scroll range allows.</summary>
        public void ScrollToPoint(PointF point)
        {
            Size view = ViewSize;
            AutoScrollPosition = new Point((int)(point.X * scale - view.Width / 2f), (int)(point.Y * scale - view.Height / 2f));
            Invalidate();
        }

        public void ScrollToCenter()
        {
            VintasoftImage image = Image;
            if (image != null)
            {
                ScrollToPoint(new PointF(image.Width / 2f, image.Height / 2f));
            }
        }

        /// <summary>The image pixel under a client point.</summary>
        public PointF PointToImageF(Point point)
        {
            PointF o = Origin();
            return new PointF((point.X - o.X) / scale, (point.Y - o.Y) / scale);
        }

        /// <summary>The client point of an image pixel.</summary>
        internal PointF ImageToClient(PointF point)
        {
            PointF o = Origin();
            return new PointF(o.X + point.X * scale, o.Y + point.Y * scale);
        }

        internal RectangleF ImageToClient(RectangleF rect)
        {
            PointF a = ImageToClient(rect.Location);
            return new RectangleF(a.X, a.Y, rect.Width * scale, rect.Height * scale);
        }

        // The width and height the border takes.
        int Border
        {
            get { return BorderStyle == BorderStyle.None ? 0 : BorderStyle == BorderStyle.FixedSingle ? 2 : 4; }
        }

        // The visible part of the client area: without the scroll bars (Mono draws them inside the client area).
        Size ViewSize
        {
            get
            {
                int border = Border;
                return new Size(Width - border - (VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0),
                    Height - border - (HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0));
            }
        }

        // The client point of the image's top-left corner.
        PointF Origin()
        {
            VintasoftImage image = Image;
            float x = AutoScrollPosition.X, y = AutoScrollPosition.Y;
            if (centerImage && image != null)
            {
                Size view = ViewSize;
                float w = image.Width * scale, h = image.Height * scale;
                if (w < view.Width)
                {
                    x = (view.Width - w) / 2;
                }
                if (h < view.Height)
                {
                    y = (view.Height - h) / 2;
                }
            }
            return new PointF(x, y);
        }

        // Works out the scale from the size mode and sets the scroll range to the shown image's size.
        void UpdateLayout()
        {
            if (laying)
            {
                return;
            }
            laying = true;
            try
            {
                VintasoftImage image = Image;
                if (image != null)
                {
                    // The room inside the border, with no scroll bars.
                    float w = Math.Max(1, Width - Border), h = Math.Max(1, Height - Border);
                    float sw = w / image.Width, sh = h / image.Height;
                    switch (sizeMode)
                    {
                        case ImageSizeMode.Normal:
                            scale = 1;
                            break;
                        case ImageSizeMode.BestFit:
                            scale = Math.Min(sw, sh);
                            break;
                        case ImageSizeMode.FitToWidth:
                            scale = image.Height * sw > h ? (w - SystemInformation.VerticalScrollBarWidth) / image.Width : sw;
                            break;
                        case ImageSizeMode.FitToHeight:
                            scale = image.Width * sh > w ? (h - SystemInformation.HorizontalScrollBarHeight) / image.Height : sh;
                            break;
                        default:
                            scale = zoom / 100f;
                            break;
                    }
                    scale = Math.Max(0.01f, scale);
                    AutoScrollMinSize = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                }
                else
                {
                    scale = sizeMode == ImageSizeMode.Zoom ? zoom / 100f : 1;
                    AutoScrollMinSize = Size.Empty;
                }
            }
            finally
            {
                laying = false;
            }
            Invalidate();
        }

        void OnContentChanged()
        {
            Invalidate();
            if (ContentChanged != null)
            {
                ContentChanged(this, EventArgs.Empty);
            }
        }

        void Document_AnnotationsChanged(object sender, EventArgs e)
        {
            OnContentChanged();
        }

        void Images_ImageCollectionChanged(object sender, ImageCollectionChangeEventArgs e)
        {
            if (e.Action == ImageCollectionChangeAction.Add)
            {
                foreach (VintasoftImage image in e.Images)
                {
                    if (image.Page != null)
                    {
                        image.Page.Document.AnnotationsChanged -= Document_AnnotationsChanged;
                        image.Page.Document.AnnotationsChanged += Document_AnnotationsChanged;
                    }
                }
            }
            else
            {
                ClearRenders();
            }
            // The focused index is kept within the images (the first one when there was none).
            int i = Clamp(focusedIndex);
            if (i != focusedIndex)
            {
                FocusedIndex = i;
            }
            else
            {
                UpdateLayout();
                OnContentChanged();
            }
        }

        void ClearRenders()
        {
            foreach (KeyValuePair<long, Bitmap> r in renders)
            {
                r.Value.Dispose();
            }
            renders.Clear();
        }

        // The page rendered at the current scale, from the cache when it was rendered at that resolution before.
        Bitmap Render(VintasoftImage image)
        {
            int dpi = Math.Max(1, (int)Math.Round(image.Resolution.Horizontal * scale));
            long key = ((long)focusedIndex << 32) | (uint)dpi;
            for (int i = 0; i < renders.Count; i++)
            {
                if (renders[i].Key == key)
                {
                    KeyValuePair<long, Bitmap> hit = renders[i];
                    renders.RemoveAt(i);
                    renders.Add(hit);
                    return hit.Value;
                }
            }
            VintasoftImage rendered = image.Page.Render(dpi / image.Resolution.Horizontal);
            Bitmap b = rendered.Bitmap;
            renders.Add(new KeyValuePair<long, Bitmap>(key, b));
            if (renders.Count > MaxRenders)
            {
                renders[0].Value.Dispose();
                renders.RemoveAt(0);
            }
            return b;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            VintasoftImage image = Image;
            if (image == null || image.Page == null)
            {
                return;
            }
            RectangleF dest = ImageToClient(new RectangleF(0, 0, image.Width, image.Height));
            e.Graphics.FillRectangle(Brushes.White, dest);
            e.Graphics.DrawImage(Render(image), dest);
            PdfPage page = image.Page;
            if (page.Annotations != null)
            {
                float pixelsPerPoint = image.Resolution.Horizontal / 72f * scale;
                foreach (PdfAnnotation a in page.Annotations)
                {
                    a.Draw(e.Graphics, ImageToClient(page.UnitsToPixels(a.Rectangle, image.Resolution)), pixelsPerPoint);
                }
            }
            if (visualTool != null)
            {
                visualTool.Paint(e.Graphics);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateLayout();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            if (visualTool != null && Image != null && visualTool.MouseDown(e))
            {
                pressTool = visualTool;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (pressTool != null)
            {
                pressTool.MouseMove(e);
            }
            else
            {
                Cursor c = visualTool != null && Image != null ? visualTool.GetCursor(e.Location) : null;
                Cursor = c ?? Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            VisualTool t = pressTool;
            pressTool = null;
            if (t != null)
            {
                t.MouseUp(e);
            }
            base.OnMouseUp(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Delete:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && DeleteKeyPressed != null)
            {
                DeleteKeyPressed(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.C && CopyKeyPressed != null)
            {
                CopyKeyPressed(this, e);
            }
            else if (e.Control && e.KeyCode == Keys.A && SelectAllKeyPressed != null)
            {
                SelectAllKeyPressed(this, e);
            }
            base.OnKeyDown(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearRenders();
            }
            base.Dispose(disposing);
        }
    }
}
