/* purpose: Structure to store one mdx field (attribute)
 */
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Drawing;

namespace ZalvoVel
{
    #region MDX FIELD
    /// <summary>
    /// Holds the settings of one named field: how its value is reshaped (default, regex, trimming,
    /// replacing, substring and date formats), how it is stamped (text, font, color, alignment,
    /// barcode, pages) and whether it is stamped or mapped. FromXml and SaveXml move these settings
    /// to and from one XML element, and the rest is plain accessors.
    /// </summary>
    public class MdxField{
        /// <summary>
        /// Key that pairs this field with the layout area of the same name, since
        /// MdxLayout.UpdateAreas matches areas to fields by comparing names exactly. The
        /// constructor stores it as given, while the Name setter trims it.
        /// </summary>
        private string name;//i.e. mdx_field
        private MdxFieldType type;
        
        //value manipulation
        private string defValue = "";
        private bool sliding;
        private bool delete;
        private string regex = "";
        /// <summary>
        /// Integer from the match attribute, kept and saved as is with no range check in this
        /// class.
        /// </summary>
        private int match;
        private string additional = "";
        private string trimStart = "";
        private bool blockStart;
        private string trimEnd = "";
        private bool blockEnd;
        private bool ignoreCase;
        private bool removeZero;
        private bool removeSpaces;
        private bool substring;
        /// <summary>
        /// Both bounds default to 1, and FromXml raises any loaded value below 1 to 1. The setters
        /// accept any value, so only loaded fields are sure to hold bounds of at least 1.
        /// </summary>
        private int from = 1;
        private int to = 1;
        /// <summary>
        /// Format strings kept as plain text; this class only stores and saves them and never
        /// applies them.
        /// </summary>
        private string dateIn = "dd.mm.yyyy";
        private string dateOut = "yyyymmdd";
        /// <summary>
        /// Filled from the pair children of the replace element. Keys must be unique because
        /// FromXml uses Add, which throws on a repeated key. It is exposed only through the
        /// getter-only Replace property, so callers edit this one dictionary in place.
        /// </summary>
        private Dictionary<string, string> replace = new Dictionary<string, string>();

        //stamp
        private string stampText = "";
        /// <summary>
        /// Stamp defaults stay in force until FromXml finds a stamp child element. SaveXml writes
        /// them only when stampType is true.
        /// </summary>
        private string stampFont = "Arial";
        private int stampAngle = 0;
        private float stampFontSize = 12.0f;
        /// <summary>
        /// Saved through ColorTranslator.ToHtml and read back with ColorTranslator.FromHtml, so it
        /// is stored as an HTML color string.
        /// </summary>
        private Color stampForeColor = Color.Black;
        private bool stampOutline = false;
        private bool stampUnderline = false;
        private bool stampStrikeout = false;
        private bool stampBold = false;
        private bool stampItalic = false;
        /// <summary>
        /// Alignment values are plain integers, written and read with no range check.
        /// </summary>
        private int stampAlign = 0;
        private int stampVertAlign = 0;
        private string stampBarCode = "";
        private int stampBarcodeFilter = 0;
        private string stampPages = "1";

        //output handling
        private bool mapType = false;
        /// <summary>
        /// Decides whether SaveXml writes a stamp child. FromXml reads a stamp child whenever one
        /// is present, whatever this flag says.
        /// </summary>
        private bool stampType = false;

        #region importing/exporting
        /// <summary>
        /// Builds a field from an element whose name attribute is required: if it is missing, the
        /// indexer returns null and reading Value throws. Every other top-level attribute is
        /// optional and keeps the default when absent. A boolean attribute is true only for the
        /// exact text yes, so Yes or true read as false.
        /// </summary>
        public static MdxField FromXml(XmlElement e){
            MdxField a = new MdxField(e.Attributes["name"].Value);
            
            // Enum.Parse is case-sensitive here. It throws ArgumentException for a name that
            // MdxFieldType lacks, and it also accepts a numeric string.
            if(e.HasAttribute("type"))
                a.Type = (MdxFieldType)Enum.Parse(typeof(MdxFieldType), e.Attributes["type"].Value);
            if(e.HasAttribute("default-value"))
                a.DefValue = e.Attributes["default-value"].Value;
            if(e.HasAttribute("sliding"))
                a.Sliding = e.Attributes["sliding"].Value == "yes";
            if(e.HasAttribute("delete"))
                a.Delete = e.Attributes["delete"].Value == "yes";
            if(e.HasAttribute("additional-characters"))
                a.Additional = e.Attributes["additional-characters"].Value;
            if(e.HasAttribute("regex"))
                a.Regex = e.Attributes["regex"].Value;
            // int.Parse throws FormatException on text that is not a number, which aborts the
            // whole load.
            if(e.HasAttribute("match"))
                a.Match = int.Parse(e.Attributes["match"].Value);
            if(e.HasAttribute("trim-start"))
                a.TrimStart = e.Attributes["trim-start"].Value;
            if(e.HasAttribute("trim-end"))
                a.TrimEnd = e.Attributes["trim-end"].Value;
            if(e.HasAttribute("block-start"))
                a.BlockStart = e.Attributes["block-start"].Value == "yes";
            if(e.HasAttribute("block-end"))
                a.BlockEnd = e.Attributes["block-end"].Value == "yes";
            if(e.HasAttribute("ignore-case"))
                a.IgnoreCase = e.Attributes["ignore-case"].Value == "yes";
            if(e.HasAttribute("remove-zero"))
                a.RemoveZero = e.Attributes["remove-zero"].Value == "yes";
            if(e.HasAttribute("remove-spaces"))
                a.RemoveSpaces = e.Attributes["remove-spaces"].Value == "yes";
            
            // Clearing first makes the dictionary hold exactly the pairs under replace. Each child
            // node is read as an element, and its key and value attributes are both required.
            XmlElement ee = e["replace"];
            a.Replace.Clear();
            if(ee != null){
                foreach(XmlElement q in ee.ChildNodes)
                    a.Replace.Add(q.Attributes["key"].Value, q.Attributes["value"].Value);
            }
            
            // If a substring child is present, its enable, from and to attributes are all
            // required. For example, from=0 and to=-3 load as 1 and 1. Without the child, the
            // defaults of false, 1 and 1 remain.
            ee = e["substring"];
            if(ee != null){
                a.Substring = ee.Attributes["enable"].Value == "yes";
                a.SubstringFrom = int.Parse(ee.Attributes["from"].Value);
                a.SubstringTo = int.Parse(ee.Attributes["to"].Value);
                if(a.SubstringFrom < 1) a.SubstringFrom = 1;
                if(a.SubstringTo < 1) a.SubstringTo = 1;
            }
            
            if(e.HasAttribute("date-input"))
                a.DateIn = e.Attributes["date-input"].Value;
            if(e.HasAttribute("date-output"))
                a.DateOut = e.Attributes["date-output"].Value;
            
            if(e.HasAttribute("stamp"))
                a.StampType = e.Attributes["stamp"].Value == "yes";
            if(e.HasAttribute("map"))
                a.MapType = e.Attributes["map"].Value == "yes";
            
            // Every stamp attribute except angle is required here. The angle keeps 0 when it is
            // absent.
            ee = e["stamp"];
            if(ee != null){
                a.stampAlign = int.Parse(ee.Attributes["align"].Value);
                a.stampBarCode = ee.Attributes["barcode"].Value;
                a.stampBarcodeFilter = int.Parse(ee.Attributes["barcode-filter"].Value);
                a.stampBold = ee.Attributes["bold"].Value == "yes";
                a.stampFont = ee.Attributes["font"].Value;
                
                if(ee.HasAttribute("angle"))
                    a.stampAngle = int.Parse(ee.Attributes["angle"].Value);
                
                // Parsing with the invariant culture matches SaveXml, so a size of 12.5 saved on a
                // machine that uses comma decimals still reads back as 12.5.
                a.stampFontSize = float.Parse(ee.Attributes["font-size"].Value, System.Globalization.CultureInfo.InvariantCulture);
                a.stampForeColor = ColorTranslator.FromHtml(ee.Attributes["color"].Value);
                a.stampItalic = ee.Attributes["italic"].Value == "yes";
                a.stampOutline = ee.Attributes["outline"].Value == "yes";
                a.stampText = ee.Attributes["text"].Value;
                a.stampUnderline = ee.Attributes["underline"].Value == "yes";
                a.stampStrikeout = ee.Attributes["strikeout"].Value == "yes";
                a.stampVertAlign = int.Parse(ee.Attributes["vertical-align"].Value);
                a.stampPages = ee.Attributes["pages"].Value;
            }
            return a;
        }

        /// <summary>
        /// Writes all settings onto e. Plain values become attributes; replace and substring become
        /// child elements, plus a stamp child only when stampType is true. FromXml reads everything
        /// by name, so the order of attributes and children does not matter to it. Children are
        /// appended on every call, with no check for ones already there.
        /// </summary>
        public void SaveXml(XmlElement e){
            XmlAttribute name = e.OwnerDocument.CreateAttribute("name");
            name.Value = this.Name;
            e.Attributes.Append(name);

            XmlAttribute type = e.OwnerDocument.CreateAttribute("type");
            type.Value = this.Type.ToString();
            e.Attributes.Append(type);

            XmlAttribute defValue = e.OwnerDocument.CreateAttribute("default-value");
            defValue.Value = this.DefValue;
            e.Attributes.Append(defValue);

            XmlAttribute sliding = e.OwnerDocument.CreateAttribute("sliding");
            sliding.Value = this.Sliding ? "yes" : "no";
            e.Attributes.Append(sliding);

            XmlAttribute delete = e.OwnerDocument.CreateAttribute("delete");
            delete.Value = this.Delete ? "yes" : "no";
            e.Attributes.Append(delete);

            XmlAttribute additional = e.OwnerDocument.CreateAttribute("additional-characters");
            additional.Value = this.Additional;
            e.Attributes.Append(additional);

            XmlAttribute regex = e.OwnerDocument.CreateAttribute("regex");
            regex.Value = this.Regex;
            e.Attributes.Append(regex);

            XmlAttribute match = e.OwnerDocument.CreateAttribute("match");
            match.Value = this.Match.ToString();
            e.Attributes.Append(match);

            XmlAttribute trimStart = e.OwnerDocument.CreateAttribute("trim-start");
            trimStart.Value = this.TrimStart;
            e.Attributes.Append(trimStart);

            XmlAttribute trimEnd = e.OwnerDocument.CreateAttribute("trim-end");
            trimEnd.Value = this.TrimEnd;
            e.Attributes.Append(trimEnd);

            XmlAttribute blockStart = e.OwnerDocument.CreateAttribute("block-start");
            blockStart.Value = this.BlockStart ? "yes" : "no";
            e.Attributes.Append(blockStart);

            XmlAttribute blockEnd = e.OwnerDocument.CreateAttribute("block-end");
            blockEnd.Value = this.BlockEnd ? "yes" : "no";
            e.Attributes.Append(blockEnd);

            XmlAttribute ignoreCase = e.OwnerDocument.CreateAttribute("ignore-case");
            ignoreCase.Value = this.IgnoreCase ? "yes" : "no";
            e.Attributes.Append(ignoreCase);

            XmlAttribute removeZero = e.OwnerDocument.CreateAttribute("remove-zero");
            removeZero.Value = this.RemoveZero ? "yes" : "no";
            e.Attributes.Append(removeZero);

            XmlAttribute removeSpaces = e.OwnerDocument.CreateAttribute("remove-spaces");
            removeSpaces.Value = this.RemoveSpaces ? "yes" : "no";
            e.Attributes.Append(removeSpaces);

            // The replace element is written even when the dictionary is empty. Each entry becomes
            // a pair child whose key and value attributes FromXml reads back.
            XmlElement ee = e.OwnerDocument.CreateElement("replace");
            foreach(string k in Replace.Keys){
                XmlElement pair = e.OwnerDocument.CreateElement("pair");

                XmlAttribute key = e.OwnerDocument.CreateAttribute("key");
                key.Value = k;
                pair.Attributes.Append(key);

                XmlAttribute value = e.OwnerDocument.CreateAttribute("value");
                value.Value = Replace[k];
                pair.Attributes.Append(value);

                ee.AppendChild(pair);
            }
            e.AppendChild(ee);
            // The substring element is built here but appended later, after the date, stamp and
            // map attributes. Its from and to values are written as they are, without the clamping
            // that FromXml applies.
            XmlElement sub = e.OwnerDocument.CreateElement("substring");
            
            XmlAttribute subEnable = e.OwnerDocument.CreateAttribute("enable");
            subEnable.Value = this.Substring ? "yes" : "no";
            sub.Attributes.Append(subEnable);
            
            XmlAttribute subFrom = e.OwnerDocument.CreateAttribute("from");
            subFrom.Value = this.SubstringFrom.ToString();
            sub.Attributes.Append(subFrom);
            
            XmlAttribute subTo = e.OwnerDocument.CreateAttribute("to");
            subTo.Value = this.SubstringTo.ToString();
            sub.Attributes.Append(subTo);

            XmlAttribute dateIn = e.OwnerDocument.CreateAttribute("date-input");
            dateIn.Value = this.DateIn;
            e.Attributes.Append(dateIn);

            XmlAttribute dateOut = e.OwnerDocument.CreateAttribute("date-output");
            dateOut.Value = this.DateOut;
            e.Attributes.Append(dateOut);

            XmlAttribute stamp = e.OwnerDocument.CreateAttribute("stamp");
            stamp.Value = this.StampType ? "yes" : "no";
            e.Attributes.Append(stamp);

            XmlAttribute map = e.OwnerDocument.CreateAttribute("map");
            map.Value = this.MapType ? "yes" : "no";
            e.Attributes.Append(map);
            
            e.AppendChild(sub);

            // Stamp settings are saved only for stamp fields. After a save and reload, a field
            // without the stamp flag has its stamp settings back at their defaults. The local
            // named align is reused to hold each new attribute.
            if(stampType){
                XmlElement stampEl = e.OwnerDocument.CreateElement("stamp");

                XmlAttribute align = e.OwnerDocument.CreateAttribute("align");
                align.Value = stampAlign.ToString();
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("barcode");
                align.Value = stampBarCode;
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("barcode-filter");
                align.Value = stampBarcodeFilter.ToString();
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("bold");
                align.Value = stampBold ? "yes" : "no";
                stampEl.Attributes.Append(align);

                // The angle is always written, although FromXml treats it as optional.
                align = e.OwnerDocument.CreateAttribute("angle");
                align.Value = stampAngle.ToString();
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("font");
                align.Value = stampFont;
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("font-size");
                // Written with the invariant culture so that FromXml's invariant parse reads it
                // back on any machine.
                align.Value = stampFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture);
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("color");
                align.Value = ColorTranslator.ToHtml(stampForeColor);
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("italic");
                align.Value = stampItalic ? "yes" : "no";
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("outline");
                align.Value = stampOutline ? "yes" : "no";
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("strikeout");
                align.Value = stampStrikeout ? "yes" : "no";
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("text");
                align.Value = stampText;
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("underline");
                align.Value = stampUnderline ? "yes" : "no";
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("vertical-align");
                align.Value = stampVertAlign.ToString();
                stampEl.Attributes.Append(align);
                
                align = e.OwnerDocument.CreateAttribute("pages");
                align.Value = stampPages;
                stampEl.Attributes.Append(align);

                e.AppendChild(stampEl);
            }
        }
        #endregion
        
        /// <summary>
        /// Stores the name without the trimming that the Name setter applies, so " total " stays
        /// padded until it is set again through Name.
        /// </summary>
        public MdxField(string name){
            this.name = name;
        }

        public override string ToString (){
            return name;
        }
        
        #region properties
        /// <summary>
        /// The setter trims surrounding whitespace. A null value throws, because Trim is called on
        /// it.
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value.Trim(); }
        }
        
        public MdxFieldType Type {
            get { return type; }
            set { type = value; }
        }
        
        public string DefValue {
            get { return defValue; }
            set { defValue = value; }
        }
        
        public bool Sliding {
            get { return sliding; }
            set { sliding = value; }
        }
        
        public bool Delete {
            get { return delete; }
            set { delete = value; }
        }
        
        public string Regex {
            get { return regex; }
            set { regex = value; }
        }
        
        public int Match {
            get { return match; }
            set { match = value; }
        }
        
        public string Additional {
            get { return additional; }
            set { additional = value; }
        }
        
        public string TrimStart {
            get { return trimStart; }
            set { trimStart = value; }
        }
        
        public bool BlockStart {
            get { return blockStart; }
            set { blockStart = value; }
        }
        
        public string TrimEnd {
            get { return trimEnd; }
            set { trimEnd = value; }
        }
        
        public bool BlockEnd {
            get { return blockEnd; }
            set { blockEnd = value; }
        }
        
        public bool IgnoreCase {
            get { return ignoreCase; }
            set { ignoreCase = value; }
        }
        
        public bool RemoveZero {
            get { return removeZero; }
            set { removeZero = value; }
        }
        
        public bool RemoveSpaces {
            get { return removeSpaces; }
            set { removeSpaces = value; }
        }
        
        public bool Substring {
            get { return substring; }
            set { substring = value; }
        }
        
        /// <summary>
        /// The setter does no clamping; only FromXml lifts values below 1 to 1.
        /// </summary>
        public int SubstringFrom {
            get { return from; }
            set { from = value; }
        }
        
        public int SubstringTo {
            get { return to; }
            set { to = value; }
        }
        
        public string DateIn {
            get { return dateIn; }
            set { dateIn = value; }
        }
        
        public string DateOut {
            get { return dateOut; }
            set { dateOut = value; }
        }
        
        /// <summary>
        /// Getter only: the dictionary instance is fixed, and callers change its contents rather
        /// than replace it.
        /// </summary>
        public Dictionary<string,string> Replace {
            get { return replace; }
        }

        public bool MapType {
            get { return mapType; }
            set { mapType = value; }
        }

        public bool StampType {
            get { return stampType; }
            set { stampType = value; }
        }

        //stamp
        public string StampText {
            get { return stampText; }
            set { stampText = value; }
        }
        
        public string StampFont {
            get { return stampFont; }
            set { stampFont = value; }
        }

        public int StampAngle {
            get { return stampAngle; }
            set { stampAngle = value; }
        }

        public float StampFontSize {
            get { return stampFontSize; }
            set { stampFontSize = value; }
        }
        
        public Color StampForeColor {
            get { return stampForeColor; }
            set { stampForeColor = value; }
        }

        public bool StampOutline {
            get { return stampOutline; }
            set { stampOutline = value; }
        }
        
        public bool StampUnderline {
            get { return stampUnderline; }
            set { stampUnderline = value; }
        }
        
        public bool StampStrikeout {
            get { return stampStrikeout; }
            set { stampStrikeout = value; }
        }
        
        public bool StampBold {
            get { return stampBold; }
            set { stampBold = value; }
        }
        
        public bool StampItalic {
            get { return stampItalic; }
            set { stampItalic = value; }
        }
        
        public int StampAlign {
            get { return stampAlign; }
            set { stampAlign = value; }
        }
        
        public int StampVertAlign {
            get { return stampVertAlign; }
            set { stampVertAlign = value; }
        }

        public string StampBarCode {
            get { return stampBarCode; }
            set { stampBarCode = value; }
        }
        
        public int StampBarcodeFilter {
            get { return stampBarcodeFilter; }
            set { stampBarcodeFilter = value; }
        }
        
        public string StampPages {
            get { return stampPages; }
            set { stampPages = value; }
        }
        
        #endregion
    }
    #endregion // mdx field
}
