/*
 * Two settings classes used when reading data out of PDF pages. MdxCatArea is a plain in-memory
 * set of options for one category: trimming, case, zero and space removal, a word range, date
 * formats and a replacement table, with no logic beyond trimming its name. MdxFieldLayout
 * describes where a data field lies on a page, optionally relative to an anchor, and reads and
 * writes itself as attributes of a single XML element. Its rectangles are divided by 25.4 on load
 * and multiplied by 25.4 on save, while the page size passes through unchanged. Two private
 * helpers read and write floats in the invariant culture, so files read the same under any system
 * locale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace ZalvoVel
{
    /// <summary>
    /// Verarbeitet PDF-Daten je nach Kategorie
    /// </summary>
    public class MdxCatArea
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="id">Laufende Nummer</param>
        /// <param name="name">Name der Kategorie</param>
        public MdxCatArea(int id, string name)
        {
            // The constructor stores name as given, without the trimming the Name setter applies.
            this.id = id;
            this.name = name;
        }
        /// <summary>
        /// Id has no setter, so it is fixed when the object is built.
        /// </summary>
        private int id;
        /// <summary>
        /// Laufende Nummer
        /// </summary>
        public int Id
        {
            get { return id; }
        }
        private string name;
        /// <summary>
        /// Name der Kategorie
        /// </summary>
        public string Name
        {
            get { return name; }
            // Leading and trailing white space is removed on every assignment, so "  Invoice " is
            // stored as "Invoice".
            set { name = value.Trim(); }
        }
        private MdxFieldType type;
        /// <summary>
        /// Feldtyp
        /// </summary>
        public MdxFieldType Type
        {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Empty by default; this class never checks that the text is a valid regular expression.
        /// </summary>
        private string regex="";
        /// <summary>
        /// RegEx-Ausdruck zur Auswertung
        /// </summary>
        public string Regex
        {
            get { return regex; }
            set { regex = value; }
        }

        private string additional = "";
        /// <summary>
        /// Zusatzbedingungen für Abschneiden (Vorname, Nachname, Zahl)
        /// </summary>
        public string Additional
        {
            get { return additional; }
            set { additional = value; }
        }

        /// <summary>
        /// The trim markers are strings, empty by default, each paired with a block flag; this
        /// class only stores them and applies none.
        /// </summary>
        private string trimStart = "";
        /// <summary>
        /// Abschneiden Anfang
        /// </summary>
        public string TrimStart
        {
            get { return trimStart; }
            set { trimStart = value; }
        }
        private bool blockStart = false;
        /// <summary>
        /// Blockiere Abschneiden Anfang
        /// </summary>
        public bool BlockStart
        {
            get { return blockStart; }
            set { blockStart = value; }
        }
        private string trimEnd = "";
        /// <summary>
        /// Abschneiden Ende
        /// </summary>
        public string TrimEnd
        {
            get { return trimEnd; }
            set { trimEnd = value; }
        }
        private bool blockEnd = false;
        /// <summary>
        /// Blockiere Abschneiden Ende
        /// </summary>
        public bool BlockEnd
        {
            get { return blockEnd; }
            set { blockEnd = value; }
        }
        private bool ignoreCase = false;
        /// <summary>
        /// Unterscheide nicht zwischen Groß- und Kleinschreibung
        /// </summary>
        public bool IgnoreCase
        {
            get { return ignoreCase; }
            set { ignoreCase = value; }
        }
        private bool removeZero = false;
        /// <summary>
        /// Führende Nullen löschen
        /// </summary>
        public bool RemoveZero
        {
            get { return removeZero; }
            set { removeZero = value; }
        }
        private bool removeSpaces = false;
        /// <summary>
        /// Leerzeichen löschen
        /// </summary>
        public bool RemoveSpaces
        {
            get { return removeSpaces; }
            set { removeSpaces = value; }
        }
        /// <summary>
        /// Kept as a raw integer with default 0; this class does not interpret it.
        /// </summary>
        private int ocrSettings = 0;
        /// <summary>
        /// OCR-Zusatzeinstellungen
        /// </summary>
        public int OcrSettings
        {
            get { return ocrSettings; }
            set { ocrSettings = value; }
        }
        private bool substring = false;
        /// <summary>
        /// Es soll nur ein Teilbereich des Textes genutzt werden
        /// </summary>
        public bool Substring
        {
            get { return substring; }
            set { substring = value; }
        }
        /// <summary>
        /// Both bounds start at 1, so by default the range covers a single word; the setters accept
        /// any integers and do not enforce from &lt;= to.
        /// </summary>
        private int from = 1;
        /// <summary>
        /// von Wort ...
        /// </summary>
        public int SubstringFrom
        {
            get { return from; }
            set { from = value; }
        }
        private int to = 1;
        /// <summary>
        /// ... bis Wort
        /// </summary>
        public int SubstringTo
        {
            get { return to; }
            set { to = value; }
        }
        /// <summary>
        /// The date patterns are plain strings that this class neither checks nor applies.
        /// </summary>
        private string dateIn = "dd.mm.yyyy";
        /// <summary>
        /// Eingabeformat Datum
        /// </summary>
        public string DateIn
        {
            get { return dateIn; }
            set { dateIn = value; }
        }
        private string dateOut = "yyyymmdd";
        /// <summary>
        /// Ausgabeformat Datum
        /// </summary>
        public string DateOut
        {
            get { return dateOut; }
            set { dateOut = value; }
        }
        /// <summary>
        /// There is only a getter: callers add and remove pairs on this one dictionary, which is
        /// created with the object and never replaced.
        /// </summary>
        private Dictionary<string, string> replace = new Dictionary<string, string>();
        /// <summary>
        /// Ersetzungsliste
        /// </summary>
        public Dictionary<string, string> Replace
        {
            get { return replace; }
        }
        /// <summary>
        /// Text-Darstellung des Feldes
        /// </summary>
        /// <returns>Feldname</returns>
        public override string ToString()
        {
            // Returning the name lets controls and views that show objects through ToString list
            // the category by name.
            return name;
        }
    }

    /// <summary>
    /// Einstellungen für ein Bereich auf der Seite
    /// </summary>
    public class MdxFieldLayout
    {
        /// <summary>
        /// name has no initializer and stays null until it is set or loaded; the Name setter trims,
        /// but LoadXml writes the field directly, so names read from XML keep any surrounding
        /// spaces.
        /// </summary>
        private string name;
        /// <summary>
        /// Name des Seitenlayouts
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value.Trim(); }
        }
        private string val = "";
        /// <summary>
        /// Name des Wertes (Datenfeld)
        /// </summary>
        public string Value
        {
            get { return val; }
            set { val = value; }
        }
        /// <summary>
        /// Uses the same "1-$" default as MdxCondition and, like every field here, keeps its
        /// current value when the XML lacks the attribute.
        /// </summary>
        private string pages = "1-$";
        /// <summary>
        /// Anzahl der Seiten, für die das Layout in Frage kommt
        /// </summary>
        public string Pages
        {
            get { return pages; }
            set { pages = value; }
        }
        private string anchor = "";
        /// <summary>
        /// Anker-Marke für dieses Feld
        /// </summary>
        public string Anchor
        {
            get { return anchor; }
            set { anchor = value; }
        }
        private bool pageAnchor = false;
        /// <summary>
        /// Anker befindet sich immer auf der aktuellen Seite des Feldes
        /// </summary>
        public bool PageAnchor
        {
            get { return pageAnchor; }
            set { pageAnchor = value; }
        }
        private bool searchAnchor = false;
        /// <summary>
        /// Anker-Marke wird gesucht
        /// </summary>
        public bool SearchAnchor
        {
            get { return searchAnchor; }
            set { searchAnchor = value; }
        }
        private string anchorText = "";
        /// <summary>
        /// Text, dessen Offset bestimmt werden soll
        /// </summary>
        public string AnchorText
        {
            get { return anchorText; }
            set { anchorText = value; }
        }
        private bool anchorWild = false;
        /// <summary>
        /// Wildcards für die Suche anwenden
        /// </summary>
        public bool AnchorWild
        {
            get { return anchorWild; }
            set { anchorWild = value; }
        }
        private bool anchorZoom = false;
        /// <summary>
        /// Vergrösserung für Ankertext anwenden
        /// </summary>
        public bool AnchorZoom
        {
            get { return anchorZoom; }
            set { anchorZoom = value; }
        }
        /// <summary>
        /// Defaults to 10 and is read with int.Parse, so a fractional value such as "7.5" makes
        /// LoadXml throw.
        /// </summary>
        private int anchorPerc = 10;
        /// <summary>
        /// Vergrösserung des Boundig-Box's für den Anker
        /// </summary>
        public int AnchorPerc
        {
            get { return anchorPerc; }
            set { anchorPerc = value; }
        }
        private bool anchorToler = false;
        /// <summary>
        /// Toleranz bei der Suche des Ankertextes zulassen
        /// </summary>
        public bool AnchorToler
        {
            get { return anchorToler; }
            set { anchorToler = value; }

        }
        /// <summary>
        /// The field is called distance, exposed as AnchorDistance and stored in the XML attribute
        /// "distance".
        /// </summary>
        private int distance = 2;
        /// <summary>
        /// Zeichendistanz für Anker-Toleranzsuche
        /// </summary>
        public int AnchorDistance
        {
            get { return distance; }
            set { distance = value; }
        }
        private int anchorInst = 0;
        /// <summary>
        /// Instanz des Ankers, falls mehrere vorhanden, 0 für alle
        /// </summary>
        public int AnchorInst
        {
            get { return anchorInst; }
            set { anchorInst = value; }
        }
        /// <summary>
        /// Both rectangles start as RectangleF.Empty, which is all zeros; saving an unset rectangle
        /// writes zeros, and loading those zeros gives Empty again.
        /// </summary>
        private RectangleF rect = RectangleF.Empty;
        /// <summary>
        /// Grenzen des Datenbereiches
        /// </summary>
        public RectangleF Rect
        {
            get { return rect; }
            set { rect = value; }
        }
        private RectangleF anchorRect = RectangleF.Empty;
        /// <summary>
        /// Grenzen der Ankerbedingung
        /// </summary>
        public RectangleF AnchorRect
        {
            get { return anchorRect; }
            set { anchorRect = value; }
        }

        /// <summary>
        /// Unlike the rectangles, the page size is loaded and saved without the 25.4 factor.
        /// </summary>
        private SizeF pageSize = SizeF.Empty;
        /// <summary>
        /// Seitengrösse in Millimetern
        /// </summary>
        public SizeF PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }
        private int page = 0;
        /// <summary>
        /// max. Seitenzahl, auf der sich dieses Feld befindet, falls 0, dann wird die Layout-Definition ausgewertet
        /// </summary>
        public int Page
        {
            get { return page; }
            set { page = value; }
        }

        /// <summary>
        /// Liest die Definition dieses PDF-Seiten-Layouts aus einer Xml-Struktur
        /// </summary>
        /// <param name="e">Xml-Knoten</param>
        public void LoadXml(XmlElement e)
        {
            // Each attribute overwrites its field only when present, so a missing attribute leaves
            // the current value rather than the default, and loading into a used instance can mix
            // old and new settings; flags become true only for the exact value "yes".
            if (e.HasAttribute("name"))
                this.name = e.Attributes["name"].Value;
            if (e.HasAttribute("value"))
                this.val = e.Attributes["value"].Value;
            if (e.HasAttribute("pages"))
                this.pages = e.Attributes["pages"].Value;
            if (e.HasAttribute("anchor"))
                this.anchor = e.Attributes["anchor"].Value;
            if (e.HasAttribute("page-anchor"))
                this.pageAnchor = (e.Attributes["page-anchor"].Value == "yes");
            if (e.HasAttribute("search-anchor"))
                this.searchAnchor = (e.Attributes["search-anchor"].Value == "yes");
            if (e.HasAttribute("anchor-text"))
                this.anchorText = e.Attributes["anchor-text"].Value;
            if (e.HasAttribute("anchor-wild"))
                this.anchorWild = (e.Attributes["anchor-wild"].Value == "yes");
            // int.Parse throws on non-integer text here and for distance, anchor-inst and page,
            // leaving any fields already read changed.
            if (e.HasAttribute("anchor-perc"))
                this.anchorPerc = int.Parse(e.Attributes["anchor-perc"].Value);
            if (e.HasAttribute("zoom"))
                this.anchorZoom = (e.Attributes["zoom"].Value == "yes");
            if (e.HasAttribute("tolerance"))
                this.anchorToler = (e.Attributes["tolerance"].Value == "yes");
            if (e.HasAttribute("distance"))
                this.distance = int.Parse(e.Attributes["distance"].Value);
            if (e.HasAttribute("anchor-inst"))
                this.anchorInst = int.Parse(e.Attributes["anchor-inst"].Value);
            if (e.HasAttribute("page"))
                this.page = int.Parse(e.Attributes["page"].Value);
            // The rectangle is replaced only when all four values are present, and each is divided
            // by 25.4, so a left of 50.8 becomes 2.0.
            if (e.HasAttribute("left") && e.HasAttribute("top")
                && e.HasAttribute("width") && e.HasAttribute("height"))
            {
                rect = new RectangleF(GetFloatAttribute(e, "left") / 25.4f, GetFloatAttribute(e, "top") / 25.4f,
                    GetFloatAttribute(e, "width") / 25.4f, GetFloatAttribute(e, "height") / 25.4f);
            }
            // The anchor rectangle follows the same all-four rule and the same division by 25.4.
            if (e.HasAttribute("anchor-left") && e.HasAttribute("anchor-top")
                && e.HasAttribute("anchor-width") && e.HasAttribute("anchor-height"))
            {
                anchorRect = new RectangleF(GetFloatAttribute(e, "anchor-left") / 25.4f, GetFloatAttribute(e, "anchor-top") / 25.4f,
                    GetFloatAttribute(e, "anchor-width") / 25.4f, GetFloatAttribute(e, "anchor-height") / 25.4f);
            }
            // Both dimensions must be present, and the values are kept as read, with no
            // conversion.
            if (e.HasAttribute("page-width") && e.HasAttribute("page-height"))
            {
                pageSize = new SizeF(GetFloatAttribute(e, "page-width"), GetFloatAttribute(e, "page-height"));
            }
        }
        /// <summary>
        /// Speichert die Einstellung der Seite in eine Xml-Struktur
        /// </summary>
        /// <param name="e">Xml-Knoten</param>
        public void SaveXml(XmlElement e)
        {
            // Every attribute is written whatever its value, so LoadXml later finds a complete
            // set; booleans become "yes" or "no", the same words LoadXml tests for.
            XmlAttribute name = e.OwnerDocument.CreateAttribute("name");
            name.Value = this.name;
            e.Attributes.Append(name);
            XmlAttribute value = e.OwnerDocument.CreateAttribute("value");
            value.Value = val;
            e.Attributes.Append(value);
            XmlAttribute pgs = e.OwnerDocument.CreateAttribute("pages");
            pgs.Value = pages;
            e.Attributes.Append(pgs);
            XmlAttribute anch = e.OwnerDocument.CreateAttribute("anchor");
            anch.Value = anchor;
            e.Attributes.Append(anch);
            XmlAttribute pgAnch = e.OwnerDocument.CreateAttribute("page-anchor");
            pgAnch.Value = (pageAnchor ? "yes" : "no");
            e.Attributes.Append(pgAnch);
            XmlAttribute seaAnch = e.OwnerDocument.CreateAttribute("search-anchor");
            seaAnch.Value = (searchAnchor ? "yes" : "no");
            e.Attributes.Append(seaAnch);
            XmlAttribute anchtx = e.OwnerDocument.CreateAttribute("anchor-text");
            anchtx.Value = anchorText;
            e.Attributes.Append(anchtx);
            XmlAttribute anchprz = e.OwnerDocument.CreateAttribute("anchor-perc");
            anchprz.Value = this.anchorPerc.ToString();
            e.Attributes.Append(anchprz);
            XmlAttribute anchwld = e.OwnerDocument.CreateAttribute("anchor-wild");
            anchwld.Value = (anchorWild ? "yes" : "no");
            e.Attributes.Append(anchwld);
            XmlAttribute anchz = e.OwnerDocument.CreateAttribute("zoom");
            anchz.Value = (anchorZoom ? "yes" : "no");
            e.Attributes.Append(anchz);
            XmlAttribute anchtol = e.OwnerDocument.CreateAttribute("tolerance");
            anchtol.Value = (anchorToler ? "yes" : "no");
            e.Attributes.Append(anchtol);
            XmlAttribute anchdist = e.OwnerDocument.CreateAttribute("distance");
            anchdist.Value = distance.ToString();
            e.Attributes.Append(anchdist);
            XmlAttribute anchInst = e.OwnerDocument.CreateAttribute("anchor-inst");
            anchInst.Value = this.anchorInst.ToString();
            e.Attributes.Append(anchInst);
            XmlAttribute pag = e.OwnerDocument.CreateAttribute("page");
            pag.Value = this.page.ToString();
            e.Attributes.Append(pag);

            // Multiplying by 25.4 reverses the division in LoadXml: a left edge of 2.0 is written
            // as 50.8, apart from float rounding.
            AddFloatAttribute(e, "left", rect.Left * 25.4f);
            AddFloatAttribute(e, "top", rect.Top * 25.4f);
            AddFloatAttribute(e, "width", rect.Width * 25.4f);
            AddFloatAttribute(e, "height", rect.Height * 25.4f);

            AddFloatAttribute(e, "anchor-left", anchorRect.Left * 25.4f);
            AddFloatAttribute(e, "anchor-top", anchorRect.Top * 25.4f);
            AddFloatAttribute(e, "anchor-width", anchorRect.Width * 25.4f);
            AddFloatAttribute(e, "anchor-height", anchorRect.Height * 25.4f);

            // The page size is written unconverted, matching LoadXml.
            AddFloatAttribute(e, "page-width", pageSize.Width);
            AddFloatAttribute(e, "page-height", pageSize.Height);
        }
        /// <summary>
        /// Fügt einen Xml-Knoten mit einem float-Attribut hinzu
        /// </summary>
        /// <param name="e">Xml-Knoten</param>
        /// <param name="name">Name des Attributes</param>
        /// <param name="value">Wert</param>
        private void AddFloatAttribute(XmlElement e, string name, float value)
        {
            // The attribute is created by e's owner document, so it can be appended to e.
            XmlAttribute au = e.OwnerDocument.CreateAttribute(name);
            // The invariant culture always uses a period as the decimal separator, so 2.5 is
            // written as "2.5" even where the system culture would write "2,5".
            au.Value = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            e.Attributes.Append(au);
        }
        /// <summary>
        /// Einen float-Wert aus einem Xml-Attribut lesen
        /// </summary>
        /// <param name="e">Xml-Knoten</param>
        /// <param name="name">Name des Attributes</param>
        /// <returns>Wert</returns>
        private float GetFloatAttribute(XmlElement e, string name)
        {
            // Starting at 0 means a missing attribute yields 0.
            float ret = 0;
            if (e.HasAttribute(name))
            {
                // When parsing fails, TryParse sets ret to 0 and its result is ignored, so
                // unreadable text also yields 0; unlike the int.Parse calls in LoadXml, this read
                // does not throw on bad text.
                float.TryParse(e.Attributes[name].Value, System.Globalization.NumberStyles.Any, 
                    System.Globalization.CultureInfo.InvariantCulture, out ret);
            }
            return ret;
        }
    }
}
