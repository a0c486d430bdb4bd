/*
 * Represents one configuration section bound to a child element of the config root. It holds its
 * properties in declaration order plus a name map, and reads its flags from attributes on that
 * element. ReadFromXml can rebind the section to another element, as ConfigFile.Load does for each
 * file. It re-reads declared properties and rebuilds any that the new element lacks. AddProperty
 * writes the XML first and then parses it back into a ConfigProperty.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AppConfig
{
    public class ConfigSection : System.Collections.IEnumerable
    {
        private XmlElement _Element = null;
        private string _SectionName = "";
        private List<ConfigProperty> _Properties = new List<ConfigProperty>();
        // keeping the map makes the look up times faster
        private Dictionary<string, ConfigProperty> _PropMap = new Dictionary<string, ConfigProperty>();

        internal ConfigSection(XmlElement e)
        {
            ReadFromXml(e);
        }

        /// <summary>
        /// A newly constructed section has no properties yet, so the first call only records the
        /// name and element. Child elements with no declared property stay in the XML unread.
        /// </summary>
        internal void ReadFromXml(XmlElement e)
        {
            _SectionName = e.Name;

            // if we find properties defined in code that don't have entries in the bound Xml
            // then we need to create them now.
            // this is messy but it's because while the class is alive properties can be added or removed
            // from the code in the constructor and this allows for it without breaking it all
            List<ConfigProperty> fix = new List<ConfigProperty>();
            foreach (ConfigProperty p in _Properties)
            {
                if (e[p.Name] != null)
                    p.ReadFromXml(e[p.Name]);
                else
                    fix.Add(p);
            }

            // _Element must be set before the loop, since AddProperty appends under _Element; set
            // later, rebuilt properties would land in the old element. Rebuilt properties also
            // move to the end of _Properties, shifting their int index.
            _Element = e;

            while (fix.Count > 0)
            {
                ConfigProperty oldProp = fix[0];
                // remove it from the lists
                _Properties.Remove(oldProp);
                _PropMap.Remove(oldProp.Name);

                // add back in the new one, which will handle it
                AddProperty(oldProp.Name, oldProp.Type, oldProp.Value);

                fix.RemoveAt(0);
            }
        }

        public ConfigProperty this[int index]
        {
            get { return _Properties[index]; }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an undeclared name.
        /// </summary>
        public ConfigProperty this[string propName]
        {
            get { return _PropMap[propName]; }
        }

        public int Count
        {
            get { return _Properties.Count; }
        }

        public string Name
        {
            get { return _SectionName; }
        }

        /// <summary>
        /// Reads false when the attribute is missing or is not text bool.TryParse accepts; the
        /// setter writes "True" or "False".
        /// </summary>
        public bool IsMachineDependent
        {
            get
            {
                bool val = false;
                if (_Element.HasAttribute("IsMachineDependent") &&
                    bool.TryParse(_Element.Attributes["IsMachineDependent"].Value, out val))
                    return val;
                else
                    return false;
            }
            set
            {
                if (_Element.HasAttribute("IsMachineDependent"))
                    _Element.Attributes["IsMachineDependent"].Value = value.ToString();
                else
                {
                    XmlAttribute attr = _Element.OwnerDocument.CreateAttribute("IsMachineDependent");
                    attr.Value = value.ToString();
                    _Element.Attributes.Append(attr);
                }
            }
        }

        /// <summary>
        /// Empty string when the attribute is absent.
        /// </summary>
        public string Description
        {
            get
            {
                if (_Element.HasAttribute("Description"))
                    return _Element.Attributes["Description"].Value;

                return "";
            }
            set
            {
                if (_Element.HasAttribute("Description"))
                    _Element.Attributes["Description"].Value = value;
                else
                {
                    XmlAttribute attr = _Element.OwnerDocument.CreateAttribute("Description");
                    attr.Value = value;
                    _Element.Attributes.Append(attr);
                }
            }
        }

        public XmlElement XmlElement
        {
            get { return _Element; }
        }

        public XmlDocument XmlDocument
        {
            get { return _Element.OwnerDocument; }
        }

        /// <summary>
        /// The value makes a round trip through text: it is written with ToString(), and the
        /// ConfigProperty constructor parses it back. So AddProperty("Width", typeof(int), 640)
        /// writes Type="System.Int32" Value="640", and the property holds the int 640. A null value
        /// writes no Value attribute, a null type throws at type.ToString(), and a duplicate name
        /// throws ArgumentException from _PropMap.Add.
        /// </summary>
        public void AddProperty(string name, Type type, object value)
        {
            XmlElement propNode = _Element.OwnerDocument.CreateElement(name);
            _Element.AppendChild(propNode);

            XmlAttribute typeAttrib = _Element.OwnerDocument.CreateAttribute("Type");
            typeAttrib.Value = type.ToString();

            XmlAttribute valAttrib = value == null ? null : _Element.OwnerDocument.CreateAttribute("Value");
            if (valAttrib != null)
                valAttrib.Value = value.ToString();

            propNode.Attributes.Append(typeAttrib);
            if (valAttrib != null)
                propNode.Attributes.Append(valAttrib);

            ConfigProperty prop = new ConfigProperty(propNode);
            _Properties.Add(prop);
            _PropMap.Add(prop.Name, prop);
        }

        #region IEnumerable Members

        /// <summary>
        /// Enumerates in _Properties order; ConfigFile.ReadFromXml relies on this to copy
        /// properties into a rebuilt section.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Properties.GetEnumerator();
        }

        #endregion
    }
}
