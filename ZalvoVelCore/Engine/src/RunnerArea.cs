/*
 * Extends Area with a read-only id, placement data kept per page, and anchor settings. SetOffset
 * records a page's offset, zoom and center together. The getters return neutral values for pages
 * never set, so callers can read any page without checking first. The anchor and default-value
 * properties only store what callers assign; nothing in this class reads them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace ZalvoVel
{
    public class RunnerArea : Area
    {
        /// <summary>
        /// Keyed by page. SetOffset writes all three dictionaries and ClearOffsets empties all
        /// three, so they always hold the same set of pages.
        /// </summary>
        private Dictionary<int, PointF> offsets = new Dictionary<int, PointF>();
        private Dictionary<int, float> zooms = new Dictionary<int, float>();
        private Dictionary<int, PointF> centers = new Dictionary<int, PointF>();
        /// <summary>
        /// -1 is only the field's starting value; both constructors replace it with the caller's
        /// id.
        /// </summary>
        private int id = -1;

        /// <summary>
        /// The anchor page starts at -1 and the rectangle at RectangleF.Empty until callers assign
        /// them.
        /// </summary>
        private int anchorPage = -1;
        private RectangleF anchorRect = RectangleF.Empty;
        private String anchorText = "";
        private Boolean anchorWild = false;
        private Boolean anchorZoom = false;
        private int anchorPerc = 10;
        private Boolean anchorToler = false;
        /// <summary>
        /// Read and written only through the Distance property; it starts at 2.
        /// </summary>
        private int toler = 2;
        private int anchorInst = 0;

        private String defaultValue = "";

        public RunnerArea(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// The XML element goes to the Area constructor, but the id still comes from the caller.
        /// </summary>
        public RunnerArea(XmlElement area, int id) : base (area)
        {
            this.id = id;

        }

        public void SetOffset(int page, PointF offset, float zoom, PointF center)
        {
            // Indexer assignment adds or replaces, so calling again for the same page overwrites
            // its earlier values.
            this.offsets[page] = offset;
            this.zooms[page] = zoom;
            this.centers[page] = center;
        }

        public PointF GetOffset(int page)
        {
            if (this.offsets.ContainsKey(page)) return this.offsets[page];
            // A page never passed to SetOffset gets no shift.
            return new PointF(0, 0);
        }

        public float GetZoom(int page)
        {
            if (this.zooms.ContainsKey(page)) return this.zooms[page];
            // An unknown page defaults to 1, not 0, unlike the offset and center.
            return 1;
        }

        public PointF GetCenter(int page)
        {
            if (this.centers.ContainsKey(page)) return this.centers[page];
            // PointF.Empty is (0,0), the same value that GetOffset returns by default.
            return PointF.Empty;
        }

        /// <summary>
        /// After this call, every page reads back the defaults from all three getters.
        /// </summary>
        public void ClearOffsets()
        {
            this.offsets.Clear();
            this.zooms.Clear();
            this.centers.Clear();
        }

        public int Id
        {
            get
            {
                return this.id;
            }
        }
        public int AnchorPage
        {
            get
            {
                return this.anchorPage;
            }
            set
            {
                this.anchorPage = value;
            }

        }

        public RectangleF AnchorRect
        {
            get
            {
                return this.anchorRect;
            }
            set
            {
                this.anchorRect = value;
            }

        }

        public String AnchorText
        {
            get
            {
                return this.anchorText;
            }
            set
            {
                this.anchorText = value;
            }

        }

        public Boolean AnchorWild
        {
            get
            {
                return this.anchorWild;
            }
            set
            {
                this.anchorWild = value;
            }

        }

        public Boolean AnchorZoom
        {
            get
            {
                return this.anchorZoom;
            }
            set
            {
                this.anchorZoom = value;
            }

        }

        public int AnchorPerc
        {
            get
            {
                return this.anchorPerc;
            }
            set
            {
                this.anchorPerc = value;
            }

        }

        public Boolean AnchorToler
        {
            get
            {
                return this.anchorToler;
            }
            set
            {
                this.anchorToler = value;
            }

        }

        /// <summary>
        /// Gets and sets the toler field.
        /// </summary>
        public int Distance
        {
            get
            {
                return this.toler;
            }
            set
            {
                this.toler = value;
            }

        }

        public int AnchorInst
        {
            get
            {
                return this.anchorInst;
            }
            set
            {
                this.anchorInst = value;
            }

        }

        /// <summary>
        /// Starts as an empty string; the setter does no checks, so null can be stored.
        /// </summary>
        public String DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }

        }

    }
}
