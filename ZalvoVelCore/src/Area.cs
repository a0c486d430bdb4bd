using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace ZalvoVel
{
    /// <summary>
    /// An area of a page in the old template format (an "area" element of a .pmx), in millimetres with a 0-based
    /// page. MdxTemplate's import reads it into a field of the Imported layout; the runner's RunnerArea extends it
    /// with the field, OCR and stamp settings it takes from the current model.
    /// </summary>
    public class Area
    {
        private string name = "";
        private string defaultText = "";
        private bool group = false;
        private bool hasArea = true;
        /// <summary>
        /// 0-based page; -1 for an area that is only a constant (no place on a page).
        /// </summary>
        private int page = 0;
        private SizeF pageSize = SizeF.Empty;
        private RectangleF rect = RectangleF.Empty;
        private string regex = "";
        private int ocrSettings = 0;
        private int resolution = 0;

        private string stampName = "";
        private string stampText = "";
        private string stampFont = "Arial";
        private int stampAngle = 0;
        private float stampFontSize = 10F;
        private Color stampForeColor = Color.Black;
        private bool stampOutline = false;
        private bool stampUnderline = false;
        private bool stampStrikeout = false;
        private bool stampBold = false;
        private bool stampItalic = false;
        private int stampAlign = 0;
        private int stampVertAlign = 0;
        private string stampBarCode = "";
        private string stampPages = "";

        public Area()
        {
        }

        /// <summary>
        /// Reads an old "area" element: name, value (default text), page (0-based), left/top/width/height and
        /// page-width/page-height in millimetres, group, regex, ocr-settings and resolution. Missing attributes
        /// keep the defaults.
        /// </summary>
        public Area(XmlElement e)
        {
            if (e.HasAttribute("name"))
                name = e.Attributes["name"].Value;
            if (e.HasAttribute("value"))
                defaultText = e.Attributes["value"].Value;
            if (e.HasAttribute("page"))
                Int32.TryParse(e.Attributes["page"].Value, out page);
            if (e.HasAttribute("left") && e.HasAttribute("top") && e.HasAttribute("width") && e.HasAttribute("height"))
            {
                rect = new RectangleF(GetFloat(e, "left"), GetFloat(e, "top"), GetFloat(e, "width"), GetFloat(e, "height"));
            }
            hasArea = rect.Width > 0 && rect.Height > 0;
            if (e.HasAttribute("page-width") && e.HasAttribute("page-height"))
            {
                pageSize = new SizeF(GetFloat(e, "page-width"), GetFloat(e, "page-height"));
            }
            if (e.HasAttribute("group"))
                group = e.Attributes["group"].Value == "yes";
            if (e.HasAttribute("regex"))
                regex = e.Attributes["regex"].Value;
            if (e.HasAttribute("ocr-settings"))
                Int32.TryParse(e.Attributes["ocr-settings"].Value, out ocrSettings);
            if (e.HasAttribute("resolution"))
                Int32.TryParse(e.Attributes["resolution"].Value, out resolution);
        }

        private static float GetFloat(XmlElement e, string attr)
        {
            float f = 0;
            float.TryParse(e.Attributes[attr].Value, NumberStyles.Any, CultureInfo.InvariantCulture, out f);
            return f;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string DefaultText
        {
            get { return defaultText; }
            set { defaultText = value; }
        }
        /// <summary>
        /// The area belongs to the sliding group.
        /// </summary>
        public bool Group
        {
            get { return group; }
            set { group = value; }
        }
        /// <summary>
        /// False for a constant, which has no place on a page.
        /// </summary>
        public bool HasArea
        {
            get { return hasArea; }
            set { hasArea = value; }
        }
        public int Page
        {
            get { return page; }
            set { page = value; }
        }
        /// <summary>
        /// Size of the page the area was drawn on, in millimetres.
        /// </summary>
        public SizeF PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }
        /// <summary>
        /// Bounds of the area in millimetres.
        /// </summary>
        public RectangleF Rect
        {
            get { return rect; }
            set { rect = value; }
        }
        public string Regex
        {
            get { return regex; }
            set { regex = value; }
        }
        public int OcrSettings
        {
            get { return ocrSettings; }
            set { ocrSettings = value; }
        }
        public int Resolution
        {
            get { return resolution; }
            set { resolution = value; }
        }

        public string StampName
        {
            get { return stampName; }
            set { stampName = value; }
        }
        public string StampText
        {
            get { return stampText; }
            set { stampText = value; }
        }
        public string StampFont
        {
            get { return stampFont; }
            set { stampFont = value; }
        }
        public int StampAngle
        {
            get { return stampAngle; }
            set { stampAngle = value; }
        }
        public float StampFontSize
        {
            get { return stampFontSize; }
            set { stampFontSize = value; }
        }
        public Color StampForeColor
        {
            get { return stampForeColor; }
            set { stampForeColor = value; }
        }
        public bool StampOutline
        {
            get { return stampOutline; }
            set { stampOutline = value; }
        }
        public bool StampUnderline
        {
            get { return stampUnderline; }
            set { stampUnderline = value; }
        }
        public bool StampStrikeout
        {
            get { return stampStrikeout; }
            set { stampStrikeout = value; }
        }
        public bool StampBold
        {
            get { return stampBold; }
            set { stampBold = value; }
        }
        public bool StampItalic
        {
            get { return stampItalic; }
            set { stampItalic = value; }
        }
        public int StampAlign
        {
            get { return stampAlign; }
            set { stampAlign = value; }
        }
        public int StampVertAlign
        {
            get { return stampVertAlign; }
            set { stampVertAlign = value; }
        }
        public string StampBarCode
        {
            get { return stampBarCode; }
            set { stampBarCode = value; }
        }
        public string StampPages
        {
            get { return stampPages; }
            set { stampPages = value; }
        }
    }
}
