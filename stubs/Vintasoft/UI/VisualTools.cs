// Stand-in for the imaging SDK's visual tools (the SDK's UI can't be had), as 002's layout editor uses them:
// the base a viewer hands its mouse to, a composite that gives a press to the first of its tools that takes
// it, a pan tool that scrolls by dragging, and the user-interaction tool whose active interaction controller
// (a rectangular transformer) moves or resizes an object by dragging inside it or at an edge or corner and
// reports the end of each drag. Points are in image pixels of the viewer's focused image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vintasoft.Imaging.UI.VisualTools
{
    /// <summary>A tool that gets the viewer's mouse and draws over its image.</summary>
    public abstract class VisualTool
    {
        /// <summary>The viewer the tool was last given to.</summary>
        internal ImageViewer Viewer;

        internal virtual void Attach(ImageViewer viewer)
        {
            Viewer = viewer;
        }

        /// <summary>The page the viewer shows, or null.</summary>
        internal Vintasoft.Imaging.Pdf.Tree.PdfPage ShownPage
        {
            get
            {
                VintasoftImage image = Viewer == null ? null : Viewer.Image;
                return image == null ? null : image.Page;
            }
        }

        /// <summary>A press in client pixels; true when the tool takes it (and so gets the moves and the release).</summary>
        internal virtual bool MouseDown(MouseEventArgs e) { return false; }
        internal virtual void MouseMove(MouseEventArgs e) { }
        internal virtual void MouseUp(MouseEventArgs e) { }

        /// <summary>The cursor over a client point, or null for the default one.</summary>
        internal virtual Cursor GetCursor(Point p) { return null; }

        internal virtual void Paint(Graphics g) { }

        internal void Invalidate()
        {
            if (Viewer != null)
            {
                Viewer.Invalidate();
            }
        }
    }

    /// <summary>Several tools at once: a press goes to the first that takes it; all draw.</summary>
    public class CompositeVisualTool : VisualTool
    {
        readonly VisualTool[] tools;
        VisualTool pressed;

        public CompositeVisualTool(VisualTool[] tools)
        {
            this.tools = tools;
        }

        internal override void Attach(ImageViewer viewer)
        {
            base.Attach(viewer);
            foreach (VisualTool t in tools)
            {
                t.Attach(viewer);
            }
        }

        internal override bool MouseDown(MouseEventArgs e)
        {
            foreach (VisualTool t in tools)
            {
                if (t.MouseDown(e))
                {
                    pressed = t;
                    return true;
                }
            }
            return false;
        }

        internal override void MouseMove(MouseEventArgs e)
        {
            if (pressed != null)
            {
                pressed.MouseMove(e);
            }
        }

        internal override void MouseUp(MouseEventArgs e)
        {
            VisualTool t = pressed;
            pressed = null;
            if (t != null)
            {
                t.MouseUp(e);
            }
        }

        internal override Cursor GetCursor(Point p)
        {
            foreach (VisualTool t in tools)
            {
                Cursor c = t.GetCursor(p);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        internal override void Paint(Graphics g)
        {
            foreach (VisualTool t in tools)
            {
                t.Paint(g);
            }
        }
    }

    /// <summary>Scrolls the viewer by dragging with the left button.</summary>
    public class PanTool : VisualTool
    {
        Point start;
        Point startScroll;

        internal override bool MouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return false;
            }
            start = e.Location;
            startScroll = new Point(-Viewer.AutoScrollPosition.X, -Viewer.AutoScrollPosition.Y);
            Viewer.Cursor = Cursors.Hand;
            return true;
        }

        internal override void MouseMove(MouseEventArgs e)
        {
            Viewer.AutoScrollPosition = new Point(startScroll.X - (e.X - start.X), startScroll.Y - (e.Y - start.Y));
            Viewer.Invalidate();
        }

        internal override void MouseUp(MouseEventArgs e)
        {
            Viewer.Cursor = Cursors.Default;
        }
    }
}

namespace Vintasoft.Imaging.UI.VisualTools.UserInteraction
{
    /// <summary>Something that runs a user's interaction with an object.</summary>
    public interface IInteractionController
    {
        /// <summary>Raised when the user lets go of the object.</summary>
        event EventHandler<InteractionEventArgs> InteractionFinished;
    }

    public class InteractionEventArgs : EventArgs
    {
        internal InteractionEventArgs()
        {
        }
    }

    /// <summary>Moves an object's rectangle (image pixels) by dragging inside it, and resizes it by dragging an edge or corner.</summary>
    public class PointBasedObjectRectangularTransformer : IInteractionController
    {
        const int Left = 1, Top = 2, Right = 4, Bottom = 8, Move = 16;
        readonly Func<RectangleF> getRect;
        readonly Action<RectangleF> setRect;
        readonly Action refresh;
        int grip;
        PointF start;
        RectangleF startRect;

        internal PointBasedObjectRectangularTransformer(object interactiveObject, Func<RectangleF> getRect, Action<RectangleF> setRect, Action refresh)
        {
            InteractiveObject = interactiveObject;
            this.getRect = getRect;
            this.setRect = setRect;
            this.refresh = refresh;
            CanResize = true;
        }

        public event EventHandler<InteractionEventArgs> InteractionFinished;

        /// <summary>The object the transformer changes.</summary>
        public object InteractiveObject { get; private set; }

        /// <summary>False: the object can only be moved.</summary>
        public bool CanResize { get; set; }

        /// <summary>Redraws the object after its rectangle was changed from outside.</summary>
        public void RefreshFigure()
        {
            refresh();
        }

        /// <summary>What a press at p (within tolerance of an edge) would grip: edges, the inside, or nothing (0).</summary>
        internal int HitTest(PointF p, float tolerance)
        {
            RectangleF r = getRect();
            RectangleF outer = RectangleF.Inflate(r, tolerance, tolerance);
            if (!outer.Contains(p))
            {
                return 0;
            }
            int g = 0;
            if (CanResize)
            {
                if (Math.Abs(p.X - r.Left) <= tolerance) g |= Left;
                else if (Math.Abs(p.X - r.Right) <= tolerance) g |= Right;
                if (Math.Abs(p.Y - r.Top) <= tolerance) g |= Top;
                else if (Math.Abs(p.Y - r.Bottom) <= tolerance) g |= Bottom;
            }
            if (g == 0 && r.Contains(p))
            {
                g = Move;
            }
            return g;
        }

        internal static Cursor CursorFor(int grip)
        {
            switch (grip)
            {
                case 0: return null;
                case Move: return Cursors.SizeAll;
                case Left | Top:
                case Right | Bottom: return Cursors.SizeNWSE;
                case Right | Top:
                case Left | Bottom: return Cursors.SizeNESW;
                case Left:
                case Right: return Cursors.SizeWE;
                default: return Cursors.SizeNS;
            }
        }

        /// <summary>Starts a drag at p; false when p grips nothing.</summary>
        internal bool Begin(PointF p, float tolerance)
        {
            grip = HitTest(p, tolerance);
            start = p;
            startRect = getRect();
            return grip != 0;
        }

        internal void Drag(PointF p)
        {
            float dx = p.X - start.X, dy = p.Y - start.Y;
            float l = startRect.Left, t = startRect.Top, r = startRect.Right, b = startRect.Bottom;
            if (grip == Move)
            {
                l += dx; r += dx; t += dy; b += dy;
            }
            else
            {
                // An edge stops one pixel before the opposite one.
                if ((grip & Left) != 0) l = Math.Min(r - 1, l + dx);
                if ((grip & Right) != 0) r = Math.Max(l + 1, r + dx);
                if ((grip & Top) != 0) t = Math.Min(b - 1, t + dy);
                if ((grip & Bottom) != 0) b = Math.Max(t + 1, b + dy);
            }
            setRect(RectangleF.FromLTRB(l, t, r, b));
        }

        internal void Finish()
        {
            grip = 0;
            if (InteractionFinished != null)
            {
                InteractionFinished(this, new InteractionEventArgs());
            }
        }
    }

    /// <summary>A tool whose active interaction controller gets the presses that grip its object.</summary>
    public class UserInteractionVisualTool : VisualTool
    {
        /// <summary>How near an edge (client pixels) a press grips it.</summary>
        internal const float GripTolerance = 4;
        IInteractionController active;
        PointBasedObjectRectangularTransformer dragging;

        public event EventHandler<PropertyChangedEventArgs<IInteractionController>> ActiveInteractionControllerChanged;

        internal IInteractionController ActiveInteractionController
        {
            get { return active; }
            set
            {
                if (value == active)
                {
                    return;
                }
                IInteractionController old = active;
                active = value;
                dragging = null;
                if (ActiveInteractionControllerChanged != null)
                {
                    ActiveInteractionControllerChanged(this, new PropertyChangedEventArgs<IInteractionController>(old, value));
                }
            }
        }

        internal float Tolerance { get { return GripTolerance / Viewer.Scale; } }

        internal override bool MouseDown(MouseEventArgs e)
        {
            PointBasedObjectRectangularTransformer t = active as PointBasedObjectRectangularTransformer;
            if (t == null || e.Button != MouseButtons.Left || !t.Begin(Viewer.PointToImageF(e.Location), Tolerance))
            {
                return false;
            }
            dragging = t;
            return true;
        }

        internal override void MouseMove(MouseEventArgs e)
        {
            if (dragging != null)
            {
                dragging.Drag(Viewer.PointToImageF(e.Location));
            }
        }

        internal override void MouseUp(MouseEventArgs e)
        {
            PointBasedObjectRectangularTransformer t = dragging;
            dragging = null;
            if (t != null)
            {
                t.Finish();
            }
        }

        internal override Cursor GetCursor(Point p)
        {
            PointBasedObjectRectangularTransformer t = active as PointBasedObjectRectangularTransformer;
            return t == null ? null : PointBasedObjectRectangularTransformer.CursorFor(t.HitTest(Viewer.PointToImageF(p), Tolerance));
        }
    }
}
