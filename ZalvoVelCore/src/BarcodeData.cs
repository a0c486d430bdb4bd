/*
 * Keeps a map from field names to lists of barcode types and moves it to and from the
 * "associations" child of an XML element, where each "association" element carries one field-name
 * and one code-name attribute. LoadXml replaces the whole map from that child, and SaveXml
 * rebuilds the child from the map, so saving and then loading gives back the same field-to-type
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Vintasoft.Barcode;
namespace ZalvoVel
{
    public class BarcodeData
    {
        /// <summary>
        /// One field can hold several barcode types, and loading does not remove repeats from a
        /// list.
        /// </summary>
        public Dictionary<string, List<BarcodeType>> Barcodes { get; set; }
        public BarcodeData()
        {
            Barcodes = new Dictionary<string, List<BarcodeType>>();
        }

        public void LoadXml(XmlElement xe)
        {
            // Clearing first means a null element or a missing associations child leaves the map
            // empty instead of keeping earlier entries.
            Barcodes.Clear();
            if (xe != null)
            {
                XmlElement xAssociations = xe["associations"];
                if(xAssociations != null)
                {
                    foreach (XmlElement xa in xAssociations.ChildNodes)
                    {
                        // Other elements, and associations lacking either attribute, are skipped;
                        // two associations for field "A" give one key with two types.
                        if (xa.Name == "association" && xa.HasAttribute("field-name") && xa.HasAttribute("code-name"))
                        {
                            string fieldName = xa.Attributes["field-name"].Value;
                            BarcodeType bcType;
                            Enum.TryParse<BarcodeType>(xa.Attributes["code-name"].Value, out bcType);

                            if (!Barcodes.ContainsKey(fieldName))
                                Barcodes[fieldName] = new List<BarcodeType>();

                            Barcodes[fieldName].Add(bcType);
                        }
                    }
                }
            }
        }
        public void SaveXml(XmlElement xe)
        {
            if (xe != null)
            {
                XmlElement xAssociations = xe["associations"];
                if (xAssociations == null)
                {
                    xAssociations = xe.OwnerDocument.CreateElement("associations");
                    xe.AppendChild(xAssociations);
                }
                else
                    xAssociations.RemoveAll();

                foreach (string fieldName in Barcodes.Keys)
                {
                    foreach (BarcodeType bcType in Barcodes[fieldName])
                    {
                        XmlElement xa = xe.OwnerDocument.CreateElement("association");

                        XmlAttribute xattr = xe.OwnerDocument.CreateAttribute("field-name");
                        xattr.Value = fieldName;
                        xa.Attributes.Append(xattr);

                        xattr = xe.OwnerDocument.CreateAttribute("code-name");
                        xattr.Value = bcType.ToString();
                        xa.Attributes.Append(xattr);

                        xAssociations.AppendChild(xa);
                    }
                }
            }
        }
    }
}
