using System;
using System.Drawing;

namespace ZalvoVelWebService
{
    /// <summary> Class to describe a field in a layout </summary>
    public class LayoutField
    {
        /// <summary> Name of the field </summary>
        public String Name { get; set; }
        /// <summary> Value of the field set for Custom type </summary>
        public String Value { get; set; }
        /// <summary> Pages on which field must appear </summary>
        public String Pages { get; set; }
        /// <summary> String which specifies anchor field or where anchor is </summary>
        public String Anchor { get; set; }
        /// <summary> True if anchored to page </summary>
        public Boolean PageAnchor { get; set; }
        /// <summary> If anchor found as text in box defined </summary>
        public Boolean SearchAnchor { get; set; }
        /// <summary> Text to find for anchor </summary>
        public String AnchorText { get; set; }
        /// <summary> Use ? and * wildcards when searching for anchor </summary>
        public Boolean UseWildcardChars { get; set; }
        /// <summary> Use zoom factor when searching </summary> 
        public Boolean Zoom { get; set; }
        /// <summary> Use tolerance values when searching for anchor text. Helps for OCR text. Default - true </summary> 
        public Boolean Toler { get; set; }
        /// <summary> Anchor percentage value </summary> 
        public Int32 Perc { get; set; }
        /// <summary> Anchor search distance to field in points </summary> 
        public Int32 Distance { get; set; }
        /// <summary> Instance to find of the anchor </summary>
        public Int32 AnchorInstance { get; set; }
        /// <summary> Field rectangle </summary>
        public RectangleF Rectangle { get; set; }
        /// <summary> Area of anchor text in points. Set when finished scanning </summary>
        public RectangleF AnchorRectangle { get; set; }
        /// <summary> Size of Page. Set when scanning </summary>
        public SizeF PageSize { get; set; }
        /// <summary> Page number. Set when scanning </summary>
        public Int32 PageNumber { get; set; }

        /// <summary> Constructor </summary>
        public LayoutField()
        {
        }

        /// <summary>
        /// Copies the library layout field one to one. AnchorWild, AnchorZoom and AnchorToler map
        /// to UseWildcardChars, Zoom and Toler.
        /// </summary>
        internal LayoutField(ZalvoVel.MdxFieldLayout f)
        {
            Name = f.Name;
            Value = f.Value;
            Pages = f.Pages;
            Anchor = f.Anchor;
            PageAnchor = f.PageAnchor;
            SearchAnchor = f.SearchAnchor;
            AnchorText = f.AnchorText;
            UseWildcardChars = f.AnchorWild;
            Zoom = f.AnchorZoom;
            Toler = f.AnchorToler;
            Distance = f.AnchorDistance;
            Perc = f.AnchorPerc;
            AnchorInstance = f.AnchorInst;
            // Rectangles and page data are taken as they stand. AnchorRectangle, PageSize and
            // PageNumber only have meaning after a scan.
            Rectangle = f.Rect;
            AnchorRectangle = f.AnchorRect;
            PageSize = f.PageSize;
            PageNumber = f.Page;
        }
    }
}
