/*
 * Holds one node of a condition tree and moves such trees to and from XML. Nodes named "Condition"
 * are leaves carrying type, text, pages, area, wildcard, layout and tolerance settings, while any
 * other name marks a grouping node defined only by its name and its children. LoadConditions walks
 * an element's children recursively and appends new nodes under a given parent. SaveConditions
 * writes the same shape back as child elements, and CopyTo duplicates a node with all its
 * descendants. GetParam is a separate helper that cuts the value following a key out of a text.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace ZalvoVel
{
    /// <summary>
    /// Zusammenstellung einer Bedingung
    /// </summary>
    public class MdxCondition
    {
        /// <summary>
        /// Konstruktur
        /// </summary>
        /// <param name="type">Bedingung, Wert oder Feld</param>
        /// <param name="name">Name des Datenfeldes</param>
        /// <param name="text">Auswertungstext</param>
        /// <param name="pages">Seitenbeschreibung</param>
        /// <param name="area">Bereichsbeschreibung</param>
        /// <param name="wild">Wildcards</param>
        /// <param name="layout">Seitenbezeichnung</param>
        /// <param name="toler">Toleranz</param>
        /// <param name="distance">Toleranz-Distanz</param>
        public MdxCondition(string type, string name, string text, string pages, string area, bool wild, string layout, bool toler, int distance)
        {
            // This is the only constructor and it assigns every field except tagged and the child
            // list, so the initializers below are always replaced; the area argument is kept as
            // Field, matching the XML attribute name "area".
            this.type = type;
            this.name = name;
            this.pages = pages;
            this.text = text;
            this.field = area;
            this.wild = wild;
            this.layout = layout;
            this.toler = toler;
            this.distance = distance;
        }

        private string layout = "";
        private string type = "";
        /// <summary>
        /// Name der Seitenbeschreibung
        /// </summary>
        public string Layout
        {
            get { return layout; }
            set { layout = value; }
        }
        /// <summary>
        /// Typ der Bedingung
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string name = "";
        /// <summary>
        /// Name der Bedingung
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string pages = "1-$";
        /// <summary>
        /// Seitenbedingung
        /// </summary>
        public string Pages
        {
            get { return pages; }
            set { pages = value; }
        }
        private string text = "";
        /// <summary>
        /// Text-Bedingung
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private string field = "";
        /// <summary>
        /// Feld-Bedingung
        /// </summary>
        public string Field
        {
            get { return field; }
            set { field = value; }
        }
        private bool tagged = false;
        /// <summary>
        /// True, wenn die Seite einen PDF-Header hat
        /// </summary>
        public bool Tagged
        {
            get { return tagged; }
            set { tagged = value; }
        }
        private bool wild = false;
        /// <summary>
        /// Wildcards verwenden
        /// </summary>
        public bool Wild
        {
            get { return wild; }
            set { wild = value; }
        }
        private bool toler = false;
        /// <summary>
        /// Manchmal kommen die Texte aus der OCR etwas verwackelt, dann sucht diese Option auch an leicht verschobenen Positionen
        /// </summary>
        public bool Toler
        {
            get { return toler; }
            set { toler = value; }
        }
        /// <summary>
        /// The default of 2 matches the fallback LoadConditions uses and the value it passes when
        /// it builds grouping nodes.
        /// </summary>
        private int distance = 2;
        /// <summary>
        /// Zeichendistanz für die Toleranzsuche
        /// </summary>
        public int Distance
        {
            get { return distance; }
            set { distance = value; }
        }
        /// <summary>
        /// Child nodes in insertion order, changed only through AddCondition and Clear; loading and
        /// copying append here.
        /// </summary>
        private List<MdxCondition> conditions = new List<MdxCondition>();
        /// <summary>
        /// Unterbedingungen
        /// </summary>
        public MdxCondition[] Conditions
        {
            // A new array is built on each call, so changing it does not change the tree, and
            // looping over it while adding children cannot fail.
            get { return conditions.ToArray(); }
        }
        /// <summary>
        /// Entfernen der Unterbedingungen
        /// </summary>
        public void Clear()
        {
            // Only direct children are removed; CopyTo relies on this to reset a target before
            // refilling it.
            conditions.Clear();
        }
        /// <summary>
        /// Fügt eine Unterbedingung hinzu
        /// </summary>
        /// <param name="condition">Bedingung</param>
        public void AddCondition(MdxCondition condition)
        {
            conditions.Add(condition);
        }
        /// <summary>
        /// Erstellt Unterbedingungen aus einer Xml-Struktur
        /// </summary>
        /// <param name="e">Xml-Knoten</param>
        /// <param name="cond">Ziel-Bedingung</param>
        public static void LoadConditions(XmlElement e, MdxCondition cond)
        {
            // New nodes are appended after any children cond already has, in XML order, so clear
            // cond first to replace rather than extend.
            foreach (XmlElement el in e.ChildNodes)
            {
                // The name test is case-sensitive: only "Condition" is a leaf, and anything else,
                // including "condition", becomes a grouping node.
                if (el.Name == "Condition")
                {
                    bool wild = false;
                    // Only the exact value "yes" turns wildcards on; a missing attribute or any
                    // other value leaves them off.
                    if ((el.HasAttribute("wildcards")) && (el.Attributes["wildcards"].Value == "yes"))
                        wild = true;
                    string layout = "";
                    if ((el.HasAttribute("layout")))
                        layout=el.Attributes["layout"].Value;

                    // A leaf that lacks any of type, text, pages or area is skipped and adds no
                    // node.
                    if ((el.HasAttribute("type")) && (el.HasAttribute("text")) && (el.HasAttribute("pages")) && (el.HasAttribute("area")))
                    {
                        bool toler = false;
                        int distance = 2;
                        // Tolerance is read only as a pair, so if either attribute is missing both
                        // keep their defaults (off, 2); int.Parse throws on a distance that is not
                        // an integer, which stops the load.
                        if ((el.HasAttribute("toler")) && (el.HasAttribute("distance")))
                        {
                            toler = (el.Attributes["toler"].Value == "yes");
                            distance = int.Parse(el.Attributes["distance"].Value);
                        }
                        // The node's Name is the element name "Condition", which is what
                        // SaveConditions checks to write it back as a leaf.
                        cond.AddCondition(new MdxCondition(el.Attributes["type"].Value, el.Name,
                            el.Attributes["text"].Value, el.Attributes["pages"].Value, el.Attributes["area"].Value, wild,layout,toler,distance));
                    }
                }
                else
                {
                    // A grouping node keeps its element name in upper case and gets empty
                    // settings, so <and> loads as "AND".
                    MdxCondition c = new MdxCondition("", el.Name.ToUpper(), "", "", "", false, "", false, 2);
                    cond.AddCondition(c);
                    // The recursion fills the new group with the element's own children, to any
                    // depth.
                    LoadConditions(el, c);
                }
            }
        }
        /// <summary>
        /// Kopiert diese Klasse
        /// </summary>
        /// <param name="cond">Ziel-Klasse</param>
        public void CopyTo(MdxCondition cond)
        {
            // The target's own children are dropped first, so copying twice into one target does
            // not pile up nodes.
            cond.Clear();
            cond.Field = field;
            cond.Name = name;
            cond.Pages = pages;
            cond.Text = text;
            cond.Type = type;
            cond.Wild = wild;
            cond.Toler = toler;
            cond.Distance = distance;
            cond.layout = layout;
            foreach (MdxCondition c in conditions)
            {
                // Each child is copied into a fresh node, so the target shares no child objects
                // with the source and later changes to one tree leave the other alone.
                MdxCondition d = new MdxCondition("", "", "", "", "", false, "", false, 2);
                c.CopyTo(d);
                cond.AddCondition(d);
            }
        }
        /// <summary>
        /// Sucht einen Parameter in einem Text
        /// </summary>
        /// <param name="s">Zu durchsuchender Text</param>
        /// <param name="keys">Liste der Parameter</param>
        /// <param name="index">Index des Parameters, der gesucht werden soll</param>
        /// <returns>Wert des Parameters</returns>
        public static string GetParam(string s, string[] keys, int index)
        {
            // The value of keys[index] runs from just after that key to the first later-listed key
            // found from there on, or else to the end of s. Example: s = "A=1 B=2 C=3", keys =
            // {"A=","B=","C="}, index 1: start is 4, "C=" is found at 8, and Substring(6, 2)
            // returns "2 ", keeping the trailing space.
            string param = keys[index];
            int start = s.IndexOf(param);
            if (start > 0)
            {
                // For index 3, a found key returns a single space rather than the text after it.
                if (index == 3)
                    return " ";
                int end = s.Length;
                // Later keys are tried in list order, and the first one found ends the value even
                // if another lies closer.
                for (int i = index + 1; i < keys.Length; i++)
                {
                    int pos = s.IndexOf(keys[i], start);
                    if (pos > 0)
                    {
                        end = pos;
                        break;
                    }
                }
                return s.Substring(start + param.Length, end - start - param.Length);
            }
            else
                return "";
        }
        /// <summary>
        /// Speichert Unterbedingungen in eine Xml-Struktur
        /// </summary>
        /// <param name="e">Xml-Knoten</param>
        /// <param name="item">Bedingung</param>
        public static void SaveConditions(XmlElement e, MdxCondition item)
        {
            // Every leaf attribute is written even when it holds a default, so a reload always
            // finds the tolerance pair that LoadConditions needs together.
            foreach (MdxCondition child in item.Conditions)
            {
                if (child.Name == "Condition")
                {
                    XmlElement condele = e.OwnerDocument.CreateElement("Condition");
                    XmlAttribute type = e.OwnerDocument.CreateAttribute("type");
                    type.Value = child.Type.ToString();
                    condele.Attributes.Append(type);
                    XmlAttribute text = e.OwnerDocument.CreateAttribute("text");
                    text.Value = child.Text;
                    condele.Attributes.Append(text);
                    XmlAttribute pages = e.OwnerDocument.CreateAttribute("pages");
                    pages.Value = child.Pages;
                    condele.Attributes.Append(pages);
                    XmlAttribute field = e.OwnerDocument.CreateAttribute("area");
                    field.Value = child.Field;
                    condele.Attributes.Append(field);
                    XmlAttribute wild = e.OwnerDocument.CreateAttribute("wildcards");
                    if (child.Wild)
                        wild.Value = "yes";
                    else
                        wild.Value = "no";
                    condele.Attributes.Append(wild);
                    XmlAttribute toler = e.OwnerDocument.CreateAttribute("toler");
                    if (child.Toler)
                        toler.Value = "yes";
                    else
                        toler.Value = "no";
                    condele.Attributes.Append(toler);
                    XmlAttribute distance = e.OwnerDocument.CreateAttribute("distance");
                    distance.Value = child.Distance.ToString();
                    condele.Attributes.Append(distance);
                    XmlAttribute layout = e.OwnerDocument.CreateAttribute("layout");
                    layout.Value = child.Layout;
                    condele.Attributes.Append(layout);
                    e.AppendChild(condele);
                }
                else
                {
                    // Grouping names are lowered here, so "AND" from a load is written as <and>
                    // again.
                    XmlElement child2 = e.OwnerDocument.CreateElement(child.Name.ToLower());
                    e.AppendChild(child2);
                    SaveConditions(child2, child);
                }
            }
        }
    }
}
