// Stand-in for the PDF SDK's annotation tool and annotation views (the SDK's UI can't be had), as 002's layout
// editor uses them for its zones: the tool shows a view for each annotation of the viewer's focused page; in
// Edit mode a press on a zone focuses it (its rectangular transformer becomes the active interaction
// controller), dragging inside moves it, dragging an edge or corner resizes it, and letting go ends the
// interaction; a press beside every zone drops the focus and is left to the next tool (panning).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Annotations;
using Vintasoft.Imaging.UI;
using Vintasoft.Imaging.UI.VisualTools.UserInteraction;

namespace Vintasoft.Imaging.Pdf.UI
{
    /// <summary>The view of a figure, with the transformer that edits it.</summary>
    public abstract class GraphicsFigureView
    {
        internal GraphicsFigureView()
        {
            PointsEditor = new PointBasedObjectRectangularTransformer(this, () => ImageRectangle, r => ImageRectangle = r, Refresh);
        }

        public PointBasedObjectRectangularTransformer PointsEditor { get; private set; }

        /// <summary>The figure's rectangle in image pixels.</summary>
        internal abstract RectangleF ImageRectangle { get; set; }

        internal abstract void Refresh();
    }
}

namespace Vintasoft.Imaging.Pdf.UI.Annotations
{
    public enum PdfAnnotationInteractionMode
    {
        /// <summary>Annotations are shown only.</summary>
        None,
        /// <summary>Annotations can be selected, moved and resized.</summary>
        Edit
    }

    public class PdfAnnotationView : GraphicsFigureView
    {
        readonly PdfAnnotationTool tool;

        internal PdfAnnotationView(PdfAnnotation annotation, PdfAnnotationTool tool)
        {
            Annotation = annotation;
            this.tool = tool;
        }

        public PdfAnnotation Annotation { get; private set; }

        Resolution Resolution { get { return Annotation.Page.DefaultResolution; } }

        internal override RectangleF ImageRectangle
        {
            get { return Annotation.Page.UnitsToPixels(Annotation.Rectangle, Resolution); }
            set { Annotation.Rectangle = Annotation.Page.PixelsToUnits(value, Resolution); }
        }

        internal override void Refresh()
        {
            tool.Invalidate();
        }
    }

    public class PdfSquareAnnotationView : PdfAnnotationView
    {
        internal PdfSquareAnnotationView(PdfSquareAnnotation annotation, PdfAnnotationTool tool)
            : base(annotation, tool)
        {
        }
    }

    public class PdfAnnotationViewChangedEventArgs : EventArgs
    {
        internal PdfAnnotationViewChangedEventArgs(PdfAnnotationView newValue)
        {
            NewValue = newValue;
        }

        public PdfAnnotationView NewValue { get; private set; }
    }

    public class PdfAnnotationTool : UserInteractionVisualTool
    {
        readonly bool showHandles;
        readonly Dictionary<PdfAnnotation, PdfAnnotationView> views = new Dictionary<PdfAnnotation, PdfAnnotationView>();
        PdfAnnotationView focused;
        PdfAnnotationView[] selected = new PdfAnnotationView[0];

        /// <param name="showHandles">Whether the focused annotation shows its resize handles.</param>
        public PdfAnnotationTool(bool showHandles)
        {
            this.showHandles = showHandles;
        }

        public event EventHandler<PdfAnnotationViewChangedEventArgs> FocusedAnnotationViewChanged;

        public PdfAnnotationInteractionMode InteractionMode { get; set; }

        /// <summary>The viewer's focused page, or null.</summary>
        public PdfPage FocusedPage
        {
            get { return ShownPage; }
        }

        /// <summary>The annotations of the focused page (an empty list is made for a page without), or null.</summary>
        public PdfAnnotationList AnnotationCollection
        {
            get
            {
                PdfPage page = FocusedPage;
                if (page == null)
                {
                    return null;
                }
                if (page.Annotations == null)
                {
                    page.Annotations = new PdfAnnotationList(page.Document);
                }
                return page.Annotations;
            }
        }

        /// <summary>The views of the focused page's annotations, in their order.</summary>
        public PdfAnnotationView[] AnnotationViewCollection
        {
            get
            {
                List<PdfAnnotationView> list = new List<PdfAnnotationView>();
                PdfPage page = FocusedPage;
                if (page != null && page.Annotations != null)
                {
                    foreach (PdfAnnotation a in page.Annotations)
                    {
                        list.Add(GetView(a));
                    }
                }
                return list.ToArray();
            }
        }

        /// <summary>The focused annotation view (null for none); its transformer is the active interaction controller.</summary>
        public PdfAnnotationView FocusedAnnotationView
        {
            get { return focused; }
            set
            {
                if (value == focused)
                {
                    return;
                }
                focused = value;
                Invalidate();
                if (FocusedAnnotationViewChanged != null)
                {
                    FocusedAnnotationViewChanged(this, new PdfAnnotationViewChangedEventArgs(value));
                }
                ActiveInteractionController = value == null ? null : value.PointsEditor;
            }
        }

        /// <summary>Redraws the annotations.</summary>
        public void InvalidateAnnotations(PdfAnnotationList annotations)
        {
            Invalidate();
        }

        /// <summary>Marks the views as selected.</summary>
        public void PerformSelection(PdfAnnotationView[] views)
        {
            selected = views ?? new PdfAnnotationView[0];
            Invalidate();
        }

        /// <summary>Adds the annotation to its page and returns its view.</summary>
        public PdfAnnotationView AddAnnotation(PdfAnnotation annotation)
        {
            PdfPage page = annotation.Page;
            if (page.Annotations == null)
            {
                page.Annotations = new PdfAnnotationList(page.Document);
            }
            page.Annotations.Add(annotation);
            return GetView(annotation);
        }

        PdfAnnotationView GetView(PdfAnnotation a)
        {
            PdfAnnotationView v;
            if (!views.TryGetValue(a, out v))
            {
                PdfSquareAnnotation square = a as PdfSquareAnnotation;
                v = square != null ? new PdfSquareAnnotationView(square, this) : new PdfAnnotationView(a, this);
                views[a] = v;
            }
            return v;
        }

        bool IsShown(PdfAnnotationView v)
        {
            PdfPage page = FocusedPage;
            return page != null && v.Annotation.Page == page && page.Annotations != null && page.Annotations.Contains(v.Annotation);
        }

        internal override void Attach(ImageViewer viewer)
        {
            if (viewer != Viewer)
            {
                viewer.ContentChanged += Viewer_ContentChanged;
            }
            base.Attach(viewer);
        }

        // Drops the views of annotations that left the shown page, and the focus with them.
        void Viewer_ContentChanged(object sender, EventArgs e)
        {
            List<PdfAnnotation> gone = new List<PdfAnnotation>();
            foreach (KeyValuePair<PdfAnnotation, PdfAnnotationView> kv in views)
            {
                if (!IsShown(kv.Value))
                {
                    gone.Add(kv.Key);
                }
            }
            foreach (PdfAnnotation a in gone)
            {
                views.Remove(a);
            }
            selected = Array.FindAll(selected, IsShown);
            if (focused != null && !IsShown(focused))
            {
                FocusedAnnotationView = null;
            }
        }

        // The view gripped at a client point: the focused one first, then the topmost.
        PdfAnnotationView HitTest(Point p)
        {
            PointF ip = Viewer.PointToImageF(p);
            if (focused != null && IsShown(focused) && focused.PointsEditor.HitTest(ip, Tolerance) != 0)
            {
                return focused;
            }
            PdfAnnotationView[] all = AnnotationViewCollection;
            for (int i = all.Length - 1; i >= 0; i--)
            {
                if (all[i].PointsEditor.HitTest(ip, Tolerance) != 0)
                {
                    return all[i];
                }
            }
            return null;
        }

        internal override bool MouseDown(MouseEventArgs e)
        {
            if (InteractionMode != PdfAnnotationInteractionMode.Edit || FocusedPage == null)
            {
                return false;
            }
            PdfAnnotationView hit = HitTest(e.Location);
            FocusedAnnotationView = hit;
            PerformSelection(hit == null ? null : new PdfAnnotationView[] { hit });
            if (hit == null)
            {
                return false;
            }
            base.MouseDown(e);
            return true;
        }

        internal override Cursor GetCursor(Point p)
        {
            if (InteractionMode != PdfAnnotationInteractionMode.Edit || FocusedPage == null)
            {
                return null;
            }
            PdfAnnotationView hit = HitTest(p);
            return hit == null ? null : PointBasedObjectRectangularTransformer.CursorFor(hit.PointsEditor.HitTest(Viewer.PointToImageF(p), Tolerance));
        }

        internal override void Paint(Graphics g)
        {
            foreach (PdfAnnotationView v in selected)
            {
                RectangleF r = Viewer.ImageToClient(v.ImageRectangle);
                using (Pen pen = new Pen(Color.Black, 1))
                {
                    pen.DashStyle = DashStyle.Dot;
                    g.DrawRectangle(pen, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
                }
            }
            if (focused != null && IsShown(focused) && showHandles && focused.PointsEditor.CanResize)
            {
                RectangleF r = Viewer.ImageToClient(focused.ImageRectangle);
                foreach (float x in new float[] { r.Left, r.Left + r.Width / 2, r.Right })
                {
                    foreach (float y in new float[] { r.Top, r.Top + r.Height / 2, r.Bottom })
                    {
                        if (x != r.Left + r.Width / 2 || y != r.Top + r.Height / 2)
                        {
                            g.FillRectangle(Brushes.White, x - 3, y - 3, 6, 6);
                            g.DrawRectangle(Pens.Black, x - 3, y - 3, 6, 6);
                        }
                    }
                }
            }
        }
    }
}
