/*
 * Holds a root string and an ordered list of folder/sort pairs, and copies them to and from an XML
 * element. A new instance starts with one default pair, but FromXml resets to no pairs first, so
 * loaded data replaces that default instead of adding to it. ToXml reuses an existing root
 * attribute and parts element, so saving twice to the same element keeps a single copy of each.
 */
namespace ZalvoVel
{
    public class MergeSettings
    {
        private string split = "";
        public string Split
        {
            get { return split; }
            set { split = value; }
        }

        private System.Collections.Generic.KeyValuePair<string, int>[] fields = null;
        public System.Collections.Generic.KeyValuePair<string, int>[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public MergeSettings()
        {
            Clear(true);
        }

        public void FromXml(System.Xml.XmlElement xe)
        {
            // Passing false leaves fields null, so an element with no parts child loads as null,
            // while an empty parts child loads as an empty array.
            Clear(false);
            if (xe.HasAttribute("root"))
            {
                split = xe.Attributes["root"].Value;
            }
            System.Xml.XmlElement xp = xe["parts"];
            if (xp != null)
            {
                System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> fl =
                    new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>>();
                foreach (System.Xml.XmlElement pt in xp.ChildNodes)
                {
                    // A missing folder or sort attribute, or a non-numeric sort, throws here and
                    // aborts the load with split already set and fields still null.
                    fl.Add(new System.Collections.Generic.KeyValuePair<string, int>(
                        pt.Attributes["folder"].Value,
                        int.Parse(pt.Attributes["sort"].Value.ToString())));
                }
                fields = fl.ToArray();
            }
        }

        public void ToXml(System.Xml.XmlElement xe)
        {
            System.Xml.XmlAttribute xa = xe.Attributes["root"];
            if (xa == null)
            {
                xa = xe.OwnerDocument.CreateAttribute("root");
                xe.Attributes.Append(xa);
            }
            xa.Value = split;

            System.Xml.XmlElement xp = xe["parts"];
            if (xp == null)
            {
                xp = xe.OwnerDocument.CreateElement("parts");
                xe.AppendChild(xp);
            }
            // Old part children are dropped before writing so repeated saves don't duplicate
            // entries; when fields is null the parts element is left empty.
            xp.RemoveAll();
            if (fields != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, int> pt in fields)
                {
                    System.Xml.XmlElement xd = xe.OwnerDocument.CreateElement("part");
                    xp.AppendChild(xd);
                    System.Xml.XmlAttribute xf = xe.OwnerDocument.CreateAttribute("folder");
                    xf.Value = pt.Key;
                    xd.Attributes.Append(xf);
                    System.Xml.XmlAttribute xs = xe.OwnerDocument.CreateAttribute("sort");
                    xs.Value = pt.Value.ToString();
                    xd.Attributes.Append(xs);
                }
            }
        }

        /// <summary>
        /// True gives the default of one pair, %PAGENUMBER% with sort 2, used by the constructor;
        /// false gives null, used before loading.
        /// </summary>
        public void Clear(bool addedNew)
        {
            split = "";
            if (addedNew)
            {
                fields = new System.Collections.Generic.KeyValuePair<string, int>[1];
                fields[0] = new System.Collections.Generic.KeyValuePair<string,int>("%PAGENUMBER%", 2);
            }
            else
            {
                fields = null;
            }
        }

    }
}
