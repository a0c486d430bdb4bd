using System.Collections.Generic;

namespace ZalvoVel
{
    /// <summary>
    /// Contains properties/methods to manage Anchorage in Invoice capture templates.
    /// </summary>
    public class Anchorage
    {
        /// <summary>
        /// Gets or sets whether the anchorage search method is enabled.
        /// </summary>
        public bool PageAnchorage { get; set; }

        /// <summary>
        /// Gets or sets whether the anchor text search is enabled.
        /// </summary>
        public bool SearchAnchorage { get; set; }

        /// <summary>
        /// Gets or sets the name of the zone that will be used as first anchor zone on the default page.
        /// </summary>
        public string PageArea { get; set; }

        /// <summary>
        /// Gets or sets the text to be search for in the first anchor zone, on the default page.
        /// </summary>
        public string PageText { get; set; }
        
        /// <summary>
        /// Gets or sets whether the search allows wildcards in the first anchor zone.
        /// </summary>
        public bool PageWild { get; set; }

        /// <summary>
        /// Gets or sets whether the search will zoom in or out in the first anchor zone.
        /// </summary>
        public bool PageZoom { get; set; }
        
        /// <summary>
        /// Gets or sets the percentage value used by the search in the first anchor zone.
        /// </summary>
        public int PagePerc { get; set; }
        
        /// <summary>
        /// Gets or sets whether the search result will be filtered by distance in the first anchor zone.
        /// </summary>
        public bool PageToler { get; set; }
        
        /// <summary>
        /// Gets or sets the distance in points to be used as spacial filter for the search results.
        /// </summary>
        public int PageDistance { get; set; }
        
        /// <summary>
        /// Gets or sets the index of the wanted result if multiple matches were found, in the first anchor zone.
        /// </summary>
        public int PageInst { get; set; }
        
        /// <summary>
        /// Gets or sets an array of SearchAnchors applied to all pages.
        /// </summary>
        public Anchor[] SearchAnchors { get; set; }

        /// <summary>
        /// Loads the anchorage settings from specified XML element.
        /// </summary>
        /// <param name="xe">An XML element that contains the saved information.</param>
        public void Load(System.Xml.XmlElement xe)
        {
            // "enabled" is required, and a missing attribute throws. Every other page attribute is
            // optional with a default.
            PageAnchorage = xe.Attributes["enabled"].Value == "yes";

            if (xe.HasAttribute("search"))
            {
                SearchAnchorage = xe.Attributes["search"].Value == "yes";
            }
            else
            {
                SearchAnchorage = false;
            }

            if (xe.HasAttribute("page"))
            {
                PageArea = xe.Attributes["page"].Value;
            }
            else
            {
                PageArea = "";
            }

            if (xe.HasAttribute("wild"))
            {
                PageWild = xe.Attributes["wild"].Value == "yes";
            }
            else
            {
                PageWild = false;
            }

            if (xe.HasAttribute("text"))
            {
                PageText = xe.Attributes["text"].Value;
            }
            else
            {
                PageText = "";
            }

            // read the anchors, XmlElement by XmlElement.
            List<Anchor> list = new List<Anchor>();
            // Each child must be an element with "area" and "text" attributes. Pages default to
            // "1-$" when absent.
            foreach (System.Xml.XmlElement ae in xe.ChildNodes)
            {
                Anchor anchor = new Anchor();
                anchor.Area = ae.Attributes["area"].Value;
                anchor.Text = ae.Attributes["text"].Value;
                anchor.Pages = "1-$";
                if (ae.HasAttribute("pages"))
                {
                    anchor.Pages = ae.Attributes["pages"].Value;
                }                
                List<string> areas = new List<string>();
                // The anchor for the page anchor zone is not kept in SearchAnchors. Its text is
                // set from PageText and the object is then discarded. Every other anchor must have
                // an "areas" child, or reading its ChildNodes throws.
                if (anchor.Area != PageArea)
                {
                    foreach (System.Xml.XmlElement xp in ae["areas"].ChildNodes)
                    {
                        // Anchored names come from the "name" attribute whatever the child element
                        // is called, and they are sorted to give a stable order.
                        areas.Add(xp.Attributes["name"].Value);
                    }
                    areas.Sort();
                    anchor.Anchored = areas.ToArray();
                    list.Add(anchor);
                }
                else
                {
                    anchor.Text = PageText;
                }
            }
            // Anchors are sorted by zone name through Anchor.CompareTo.
            list.Sort();
            SearchAnchors = list.ToArray();
        }

        /// <summary>
        /// Saves the anchorage settings to specified XML element.
        /// </summary>
        /// <param name="xd">A pre-prepared XML document.</param>
        /// <param name="xe">An XML element to save the data to.</param>
        public void Save(System.Xml.XmlDocument xd, System.Xml.XmlElement xe)
        {
            System.Xml.XmlAttribute ae = xd.CreateAttribute("enabled");
            ae.Value = PageAnchorage ? "yes" : "no";
            xe.Attributes.Append(ae);

            System.Xml.XmlAttribute asr = xd.CreateAttribute("search");
            asr.Value = SearchAnchorage ? "yes" : "no";
            xe.Attributes.Append(asr);

            System.Xml.XmlAttribute ap = xd.CreateAttribute("page");
            ap.Value = PageArea;
            xe.Attributes.Append(ap);

            System.Xml.XmlAttribute ak = xd.CreateAttribute("wild");
            ak.Value = PageWild ? "yes" : "no";
            xe.Attributes.Append(ak);

            System.Xml.XmlAttribute at = xd.CreateAttribute("text");
            at.Value = PageText;
            xe.Attributes.Append(at);

            // PagePerc, PageZoom, PageToler, PageDistance, PageInst and the per-anchor search
            // options are not written here, so they do not survive a save and load.
            if (SearchAnchors != null)
            {
                foreach (Anchor o in SearchAnchors)
                {
                    System.Xml.XmlElement xa = xd.CreateElement("anchor");
                    System.Xml.XmlAttribute ad = xd.CreateAttribute("area");
                    ad.Value = o.Area;
                    xa.Attributes.Append(ad);
                    System.Xml.XmlAttribute apg = xd.CreateAttribute("text");
                    apg.Value = o.Text;
                    xa.Attributes.Append(apg);
                    System.Xml.XmlAttribute am = xd.CreateAttribute("pages");
                    am.Value = o.Pages;
                    xa.Attributes.Append(am);

                    System.Xml.XmlElement xme = xd.CreateElement("areas");

                    // Anchored must be non-null for every anchor, or this loop throws.
                    foreach (string s in o.Anchored)
                    {
                        System.Xml.XmlElement xt = xd.CreateElement("anchored");
                        System.Xml.XmlAttribute ane = xd.CreateAttribute("name");
                        ane.Value = s;
                        xt.Attributes.Append(ane);
                        xme.AppendChild(xt);
                    }
                    xa.AppendChild(xme);
                    xe.AppendChild(xa);
                }
            }
        }
    }

}
