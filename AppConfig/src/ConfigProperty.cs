/*
 * Holds one setting as an XML element named after the setting, with a Type attribute naming a .NET
 * type and an optional Value attribute holding its text. ReadFromXml parses that text into a typed
 * value. Every assignment through the Value setter is written straight back to the element by
 * Save.
 */
using System;
using System.Xml;
using System.Drawing;

namespace AppConfig
{
    public class ConfigProperty
    {
        private string _Name = "";
        private Type _Type = null;
        private object _Value = null;
        private XmlElement _Element = null;

        /// <summary>
        /// Expects an element that already carries a Type attribute, as ConfigSection.AddProperty
        /// builds it.
        /// </summary>
        internal ConfigProperty(XmlElement e)
        {
            ReadFromXml(e);
        }

        internal object Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                Save();
            }
        }

        /// <summary>
        /// A null value removes the Value attribute, so HasValue is false after the next read. Any
        /// other value is stored as its ToString() text, so int 42 becomes "42".
        /// </summary>
        internal void Save()
        {
            if (_Value == null)
            {
                if (_Element.HasAttribute("Value"))
                    _Element.RemoveAttribute("Value");
            }
            else
            {
                if (!_Element.HasAttribute("Value"))
                {                    
                    XmlAttribute propAttrib = _Element.OwnerDocument.CreateAttribute("Value");
                    _Element.Attributes.Append(propAttrib);
                }

                _Element.Attributes["Value"].Value = _Value.ToString();
            }
        }

        internal void ReadFromXml(XmlElement e)
        {
            _Name = e.Name;
            // A missing Type attribute throws NullReferenceException here. A name Type.GetType
            // cannot resolve yields null, and then none of the branches below match.
            _Type = Type.GetType(e.Attributes["Type"].Value);

            if (!e.HasAttribute("Value"))
                _Value = null;
            else
            {
                string strVal = e.Attributes["Value"].Value;

                // Parse failures throw FormatException, which ConfigFile.Load catches. A type
                // outside these five leaves _Value as it was.
                if (_Type == typeof(string))
                    _Value = strVal;
                else if (_Type == typeof(int))
                    _Value = int.Parse(strVal);
                else if (_Type == typeof(Int64))
                    _Value = Int64.Parse(strVal);
                else if (_Type == typeof(double))
                    _Value = double.Parse(strVal);
                else if (_Type == typeof(bool))
                    _Value = bool.Parse(strVal);
            }

            _Element = e;
        }

        public string Name
        {
            get { return _Name; }
        }

        public Type Type
        {
            get { return _Type; }
        }

        /// <summary>
        /// Throws when no value is set, since unboxing null fails, and InvalidCastException when
        /// the stored value is not an int.
        /// </summary>
        public int IntValue
        {
            get { return (int)Value; }
            set { Value = value; }
        }

        public string StringValue
        {
            get { return (string)Value; }
            set { Value = value; }
        }

        /// <summary>
        /// Unlike IntValue and StringValue, a missing value reads as false instead of failing.
        /// </summary>
        public bool BoolValue
        {
            get
            {
                if (!HasValue)
                    return false;

                return (bool)Value;
            }
            set { Value = value; }
        }

        public bool HasValue
        {
            get { return (_Value != null); }
        }

        /// <summary>
        /// Stored as the text "x,y,width,height", so Rectangle(10, 20, 300, 200) becomes
        /// "10,20,300,200". Empty, malformed or non-numeric text reads back as Rectangle.Empty.
        /// </summary>
        public Rectangle RectValue
        {
            get
            {
                string strVal = StringValue;
                if (string.IsNullOrEmpty(strVal))
                    return Rectangle.Empty;

                string[] pieces = strVal.Split(',');
                if (pieces.Length != 4)
                    return Rectangle.Empty;

                int x, y, cx, cy;
                if (!int.TryParse(pieces[0], out x) ||
                    !int.TryParse(pieces[1], out y) ||
                    !int.TryParse(pieces[2], out cx) ||
                    !int.TryParse(pieces[3], out cy))
                    return Rectangle.Empty;

                return new Rectangle(x, y, cx, cy);
            }
            set
            {
                string strVal = string.Format("{0},{1},{2},{3}",
                    value.Left, value.Top, value.Width, value.Height);
                StringValue = strVal;
            }
        }
    }
}
