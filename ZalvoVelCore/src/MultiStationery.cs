/*
 * Holds one stationery entry: whether it is an underlay or overlay, a file path, and a condition,
 * value and mode kept as given. FromXml reads these from attributes of one element, and ToXml
 * writes them back to the same attribute names.
 */
using System;
using System.Linq;
using System.Xml;

namespace ZalvoVel
{
    public class MultiStationery
    {
        /// <summary>
        /// Saved as the overlay attribute: yes for overlay and no for underlay.
        /// </summary>
        public enum typeEnum
        {
            underlay = 0,
            overlay = 1,
        }

        /// <summary>
        /// Saved by member name, and FromXml parses that name back.
        /// </summary>
        public enum modeEnum
        {
            match = 0
            , contains = 1
            , strart = 2
            , end = 3,
        }
        public typeEnum Overlay
        {
            get;
            set;
        }
        public string FilePath
        {
            get;
            set;
        }
        public string Condition
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
        public modeEnum Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as an underlay with empty strings and match mode, which FromXml keeps for any
        /// absent attribute.
        /// </summary>
        public MultiStationery()
        {
            Overlay = typeEnum.underlay;
            FilePath = "";
            Condition = "";
            Value = "";
            Mode = modeEnum.match;
        }

        #region import/export
        /// <summary>
        /// Absent attributes leave the current values. Only the exact text yes gives an overlay;
        /// any other value gives an underlay.
        /// </summary>
        public void FromXml(XmlElement xe)
        {
            if (xe.HasAttribute("overlay"))
            {
                Overlay = xe.Attributes["overlay"].Value == "yes" ? typeEnum.overlay : typeEnum.underlay;
            }
            if (xe.HasAttribute("path"))
            {
                FilePath = xe.Attributes["path"].Value; ;
            }
            if (xe.HasAttribute("condition"))
            {
                Condition = xe.Attributes["condition"].Value; ;
            }
            if (xe.HasAttribute("value"))
            {
                Value = xe.Attributes["value"].Value; ;
            }
            if (xe.HasAttribute("mode"))
            {
                // Enum.Parse is case-sensitive here and throws on an unknown name; it also accepts
                // a numeric string such as 1.
                Mode = (modeEnum)Enum.Parse(typeof(modeEnum), xe.Attributes["mode"].Value);
            }
        }

        /// <summary>
        /// Reuses an attribute that already exists and creates it otherwise, so saving again into
        /// the same element updates values in place without duplicating them.
        /// </summary>
        public void ToXml(XmlElement xe)
        {
            //overlay
            XmlAttribute xatr = xe.Attributes["overlay"];
            if (xatr == null)
            {
                xatr = xe.OwnerDocument.CreateAttribute("overlay");
                xe.Attributes.Append(xatr);
            }
            xatr.Value = Overlay == typeEnum.overlay ? "yes" : "no";
            //path
            xatr = xe.Attributes["path"];
            if (xatr == null)
            {
                xatr = xe.OwnerDocument.CreateAttribute("path");
                xe.Attributes.Append(xatr);
            }
            xatr.Value = FilePath;
            //condition
            xatr = xe.Attributes["condition"];
            if (xatr == null)
            {
                xatr = xe.OwnerDocument.CreateAttribute("condition");
                xe.Attributes.Append(xatr);
            }
            xatr.Value = Condition;
            //value
            xatr = xe.Attributes["value"];
            if (xatr == null)
            {
                xatr = xe.OwnerDocument.CreateAttribute("value");
                xe.Attributes.Append(xatr);
            }
            xatr.Value = Value;
            //mode
            xatr = xe.Attributes["mode"];
            if (xatr == null)
            {
                xatr = xe.OwnerDocument.CreateAttribute("mode");
                xe.Attributes.Append(xatr);
            }
            xatr.Value = Mode.ToString();
        }
        #endregion // import/export
    }
}
