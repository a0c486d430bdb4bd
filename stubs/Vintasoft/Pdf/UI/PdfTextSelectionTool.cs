// Stand-in for the PDF SDK's text selection tool (the SDK's UI can't be had), as 002's layout editor uses it:
// dragging a rectangle over the focused page selects the words of the page's text layer (TextRegion) that it
// touches; all of the page's text can be selected, the selection cleared or set, and text searched page by
// page from the selection on, down or up, with the result reported by TextSearched.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Vintasoft.Imaging.Pdf.Content.TextExtraction;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.UI.VisualTools;

namespace Vintasoft.Imaging.Pdf.UI
{
    public class PdfTextSearchedEventArgs : EventArgs
    {
        internal PdfTextSearchedEventArgs(TextRegion foundTextRegion, int pageIndex, PdfPage page)
        {
            FoundTextRegion = foundTextRegion;
            PageIndex = pageIndex;
            Page = page;
        }

        /// <summary>The text found, or null when there was none.</summary>
        public TextRegion FoundTextRegion { get; private set; }
        public int PageIndex { get; private set; }
        public PdfPage Page { get; private set; }
    }

    public class PdfTextSelectionTool : VisualTool
    {
        public enum TextSearchMode
        {
            /// <summary>The text occurs anywhere, also inside a word.</summary>
            ContainsText
        }

        static readonly TextRegion Empty = new TextRegion(new List<TextRegionSymbol>());
        readonly Brush brush;
        TextRegion selected = Empty;
        int selectedPage = -1;
        // The last text found, where it stands in its page's text.
        TextRegion found;
        int foundPage, foundStart;
        Point dragStart;
        Rectangle dragRect;
        bool dragging;

        public PdfTextSelectionTool(Brush selectionBrush)
        {
            brush = selectionBrush;
        }

        public event EventHandler<PdfTextSearchedEventArgs> TextSearched;

        /// <summary>The selected text on the focused page (empty when nothing is selected).</summary>
        public TextRegion SelectedRegion
        {
            get { return Viewer != null && selectedPage == Viewer.FocusedIndex ? selected : Empty; }
            set
            {
                selected = value ?? Empty;
                selectedPage = Viewer == null ? -1 : Viewer.FocusedIndex;
                Invalidate();
            }
        }

        public void ClearSelection()
        {
            SelectedRegion = null;
        }

        /// <summary>Selects all text of the focused page.</summary>
        public void SelectAll()
        {
            PdfPage page = ShownPage;
            SelectedRegion = page == null ? null : page.TextRegion;
        }

        /// <summary>
        /// Looks for text from the selection on (from the focused page's start, or its end when searching up), page by
        /// page, and raises TextSearched with what it finds, or with null when the last (first) page ends first.
        /// </summary>
        /// <param name="wrapAround">Whether the search goes on from the first page after the last one (the last after the first, up).</param>
        public void FindText(string text, bool ignoreCase, TextSearchMode searchMode, bool searchUp, bool wrapAround)
        {
            if (Viewer == null || Viewer.Image == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int pages = Viewer.Images.Count;
            int page = Viewer.FocusedIndex;
            bool fromFound = found != null && SelectedRegion == found && foundPage == page;
            for (int n = 0; n <= pages; n++)
            {
                PdfPage p = Viewer.Images[page].Page;
                string content = p.TextRegion.TextContent;
                int at;
                if (searchUp)
                {
                    int from = n == 0 && fromFound ? foundStart - 1 : content.Length - 1;
                    at = from < 0 ? -1 : content.LastIndexOf(text, from, cmp);
                }
                else
                {
                    int from = n == 0 && fromFound ? foundStart + 1 : 0;
                    at = from > content.Length ? -1 : content.IndexOf(text, from, cmp);
                }
                if (at >= 0)
                {
                    found = p.TextRegion.GetRegion(at, text.Length);
                    foundPage = page;
                    foundStart = at;
                    OnTextSearched(new PdfTextSearchedEventArgs(found, page, p));
                    return;
                }
                page += searchUp ? -1 : 1;
                if (page < 0 || page >= pages)
                {
                    if (!wrapAround)
                    {
                        break;
                    }
                    page = searchUp ? pages - 1 : 0;
                }
            }
            found = null;
            OnTextSearched(new PdfTextSearchedEventArgs(null, -1, null));
        }

        void OnTextSearched(PdfTextSearchedEventArgs e)
        {
            if (TextSearched != null)
            {
                TextSearched(this, e);
            }
        }

        // The words of the focused page that the client rectangle touches, joined.
        TextRegion WordsIn(Rectangle client)
        {
            PdfPage page = ShownPage;
            Resolution res = Viewer.Image.Resolution;
            PointF a = Viewer.PointToImageF(client.Location);
            PointF b = Viewer.PointToImageF(new Point(client.Right, client.Bottom));
            RectangleF units = page.PixelsToUnits(RectangleF.FromLTRB(a.X, a.Y, b.X, b.Y), res);
            List<TextRegion> words = new List<TextRegion>();
            foreach (TextRegion w in page.TextRegion.GetWords())
            {
                if (w.Rectangle.IntersectsWith(units))
                {
                    words.Add(w);
                }
            }
            return TextRegion.Join(words);
        }

        internal override bool MouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return false;
            }
            dragStart = e.Location;
            dragRect = new Rectangle(e.Location, Size.Empty);
            dragging = true;
            SelectedRegion = null;
            return true;
        }

        internal override void MouseMove(MouseEventArgs e)
        {
            dragRect = Rectangle.FromLTRB(Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y), Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y));
            SelectedRegion = WordsIn(dragRect);
        }

        internal override void MouseUp(MouseEventArgs e)
        {
            dragging = false;
            Invalidate();
        }

        internal override Cursor GetCursor(Point p)
        {
            return Cursors.IBeam;
        }

        internal override void Paint(Graphics g)
        {
            PdfPage page = ShownPage;
            if (page != null)
            {
                foreach (TextRegion w in SelectedRegion.GetWords())
                {
                    g.FillRectangle(brush, Viewer.ImageToClient(page.UnitsToPixels(w.Rectangle, Viewer.Image.Resolution)));
                }
            }
            if (dragging)
            {
                using (Pen pen = new Pen(Color.Gray, 1))
                {
                    pen.DashStyle = DashStyle.Dash;
                    g.DrawRectangle(pen, dragRect);
                }
            }
        }
    }
}
