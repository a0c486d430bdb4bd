/*
 * Keeps one layout: a name, a prototype file path with its loaded bytes, two sliding margins,
 * optional page-shift numbers and a list of MdxFieldLayout areas keyed by field name. UpdateAreas
 * aligns the area list with the current MdxField array. AddArea, DeleteArea and RenameArea edit
 * the list by name and keep Anchor references pointing at existing names. FromXml fills the object
 * from an element plus a map of preloaded prototype bytes. ToXml writes it back and returns the
 * prototype bytes instead of putting them in the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.IO;

namespace ZalvoVel
{
    public class MdxLayout
    {
        private string name = ""; //name of this layout
        /// <summary>
        /// Cleared by FromXml when no bytes could be found for the path, so a non-empty path after
        /// loading means PrototypeData is set.
        /// </summary>
        private string prototype = ""; //path to prototype file for this layout
        private byte[] prototypeData = null;

        private float slidingTop = 1.0f;
        private float slidingBottom = 5.0f;
        /// <summary>
        /// Null means no shifts. ToXml then writes an empty page-shift attribute, and FromXml turns
        /// that back into null.
        /// </summary>
        private int[] pageShift = null;
        /// <summary>
        /// AddArea keeps names unique, but FromXml adds loaded areas without checking for
        /// duplicates.
        /// </summary>
        private List<MdxFieldLayout> areas = new List<MdxFieldLayout>();
        
        public MdxLayout(string name){
            this.name = name;
        }

        public string Name{
            get { return name; }
            set { name = value; }
        }

        public string Prototype{
            get { return prototype; }
            set { prototype = value; }
        }

        public byte[] PrototypeData{
            get { return prototypeData; }
            set { prototypeData = value; }
        }

        public float SlidingTop{
            get { return slidingTop; }
            set { slidingTop = value; }
        }

        public float SlidingBottom{
            get { return slidingBottom; }
            set { slidingBottom = value; }
        }

        public int[] PageShifts {
            get { return pageShift; }
            set { pageShift = value; }
        }

        /// <summary>
        /// Returns the first area whose name matches exactly, or null if none does.
        /// </summary>
        public MdxFieldLayout GetArea(string name){
            foreach(MdxFieldLayout a in areas)
                if(a.Name == name) return a;
            return null;
        }

        /// <summary>
        /// Does nothing if the name already exists, so calling it twice still leaves one area.
        /// </summary>
        public void AddArea(string name){
            foreach(MdxFieldLayout a in areas) if(a.Name == name) return;
            MdxFieldLayout l = new MdxFieldLayout();
            l.Name = name;
            areas.Add(l);
        }

        //also update anchors
        public void DeleteArea(string name){
            // Removes only the first area with the name, then clears Anchor on every remaining
            // area that pointed to it, so no anchor names a deleted area.
            MdxFieldLayout del = null;
            foreach(MdxFieldLayout a in areas)
                if(a.Name == name){ del = a;break; }
            if(del != null) areas.Remove(del);
            foreach(MdxFieldLayout a in areas)
                if(a.Anchor == name) a.Anchor = "";
        }

        /// <summary>
        /// Renames and repoints anchors in one pass. It does not check whether newName is already
        /// taken.
        /// </summary>
        public void RenameArea(string oldName, string newName){
            foreach(MdxFieldLayout a in areas){
                if(a.Name == oldName) a.Name = newName;
                if(a.Anchor == oldName) a.Anchor = newName;
            }
        }

        /// <summary>
        /// Keeps the saved areas whose name matches a field, in saved order, then appends a new
        /// area for each field that has none, in field order. For example, saved areas A and B with
        /// fields B and C give B (kept, with its settings) and then C (new); A is dropped.
        /// </summary>
        public void UpdateAreas(MdxField[] fields, int pages){
            List<MdxFieldLayout> updated = new List<MdxFieldLayout>();
            
            //remove all missing
            foreach(MdxFieldLayout lay in areas){ //in each layout area (those still saved)
                foreach(MdxField f in fields){ //in each field (those currently defined)
                    if(f.Name == lay.Name) {
                        updated.Add(lay); 
                        break;
                    }
                }
                // Pages beyond the document fall back to 0; with pages = 3, an area on page 5 gets
                // page 0.
                if(lay.Page > pages) lay.Page = 0; //fix area page number
            }

            //add all new
            foreach(MdxField f in fields){ //in each field (those currently defined)
                bool ex = false;
                foreach(MdxFieldLayout lay in areas){ //in each layout area (those still saved)
                    if(f.Name == lay.Name) { ex=true;break; }
                }
                if(!ex) {
                    MdxFieldLayout l = new MdxFieldLayout();
                    l.Name = f.Name;
                    updated.Add(l);
                }
            }

            // Replaces the list object, so a reference taken earlier from Areas still sees the old
            // list.
            areas = updated;
        }

        #region import/export
        /// <summary>
        /// Returns the live list, so changes made by callers act on this layout directly.
        /// </summary>
        public List<MdxFieldLayout> Areas{
            get { return areas; }
        }

        /// <summary>
        /// Returns true only when the prototype was missing from layoutsData but was read from disk
        /// instead. The areas are rebuilt entirely from the element.
        /// </summary>
        public bool FromXml(XmlElement xe, Dictionary<string,byte[]> layoutsData){
            bool warningAboutNotFound = false;
            if(xe.HasAttribute("name")) name = xe.Attributes["name"].Value;
            if(xe.HasAttribute("prototype")){
                prototype = xe.Attributes["prototype"].Value;
                if(prototype.Length > 0){
                    // The map key is a lowercased path with forward slashes; with a drive colon,
                    // the text up to and including the slash after it is removed. For example,
                    // C:\Forms\a.pdf becomes c:/forms/a.pdf, the colon is at 1, and Substring(3)
                    // gives forms/a.pdf.
                    string tmp_name = prototype.Replace("\\","/").Replace("//","/").TrimStart(new char[]{'/'}).ToLower();
                    int pos=prototype.IndexOf(':');
                    if(pos > 0) tmp_name = tmp_name.Substring(pos+2);

                    if(layoutsData.ContainsKey(tmp_name))
                        prototypeData = layoutsData[tmp_name];
                    else{ //regular
                        // A failed read is ignored, leaving prototypeData unchanged, which is null
                        // on a new layout.
                        try{
                            prototypeData = File.ReadAllBytes(prototype);
                            warningAboutNotFound = true;
                        }catch{}
                    }
                }
            }
            if(prototypeData == null) prototype = "";

            // NumberStyles.Any with the invariant culture reads the dot-decimal form that ToXml
            // writes.
            if(xe.HasAttribute("sliding-top")) slidingTop = float.Parse(xe.Attributes["sliding-top"].Value, 
                                                                        NumberStyles.Any, CultureInfo.InvariantCulture);
            if(xe.HasAttribute("sliding-bottom")) slidingBottom = float.Parse(xe.Attributes["sliding-bottom"].Value, 
                                                                              NumberStyles.Any, CultureInfo.InvariantCulture);

            pageShift = null;
            // A comma list such as 0,2,5 becomes [0, 2, 5]. Any part that is not an integer,
            // including an empty part in 1,,2, makes int.Parse throw.
            if(xe.HasAttribute("page-shift") && xe.Attributes["page-shift"].Value.Length>0){
                string[] pageShifts = xe.Attributes["page-shift"].Value.Split(new char[]{','});
                pageShift = new int[pageShifts.Length];
                for(int i=0; i<pageShifts.Length; i++){
                    pageShift[i] = int.Parse(pageShifts[i]);
                }
            }

            areas.Clear();
            XmlElement xareas = xe["areas"];
            if(xareas != null){
                // Skips non-element nodes and elements not named area, so comments and whitespace
                // under areas are ignored.
                foreach(XmlNode xnode in xareas.ChildNodes){
                    XmlElement xarea = xnode as XmlElement;
                    if(xarea != null && xarea.Name == "area"){
                        MdxFieldLayout l = new MdxFieldLayout();
                        l.LoadXml(xarea);
                        areas.Add(l);
                    }
                }
            }
            return warningAboutNotFound;
        }
        
        /// <summary>
        /// Creates or overwrites the layout attributes on xe and appends a new areas child. Saving
        /// also changes the areas themselves, as the anchor rule below shows.
        /// </summary>
        public byte[] ToXml(XmlElement xe, MdxField[] fields){
            //save name
            if(!xe.HasAttribute("name")) xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("name"));
            xe.Attributes["name"].Value =  name;
            
            //save path to prototype
            if(!xe.HasAttribute("prototype")) xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("prototype"));
            xe.Attributes["prototype"].Value =  prototype;

            if(!xe.HasAttribute("sliding-top")) xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("sliding-top"));
            xe.Attributes["sliding-top"].Value =  slidingTop.ToString(CultureInfo.InvariantCulture);

            if(!xe.HasAttribute("sliding-bottom")) xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("sliding-bottom"));
            xe.Attributes["sliding-bottom"].Value =  slidingBottom.ToString(CultureInfo.InvariantCulture);

            //save page ranges shift
            if(!xe.HasAttribute("page-shift")) xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("page-shift"));
            xe.Attributes["page-shift"].Value = "";
            if(pageShift != null){
                string sv = "";
                foreach (int item in pageShift) {
                    sv += "," + item.ToString();
                }
                // Each value is prefixed with a comma and the edges are trimmed: {0, 2, 5} gives
                // ,0,2,5 and then 0,2,5.
                xe.Attributes["page-shift"].Value = sv.Trim(new char[]{','});
            }
            
            //save layouts
            XmlElement xareas = xe.OwnerDocument.CreateElement("areas");
            foreach(MdxFieldLayout ff in areas){
                //anchors cannot be attached to barcodes
                if(ff.SearchAnchor == true || ff.PageAnchor == true){
                    foreach (MdxField f in fields) {
                        if(f.Name == ff.Name && f.Type == MdxFieldType.barcode){
                            ff.SearchAnchor = false;
                            ff.PageAnchor = false;
                            foreach (MdxFieldLayout a in areas) {
                                if(a.Anchor == ff.Name) a.Anchor = "";
                            }
                        }
                    }
                }

                XmlElement e = xe.OwnerDocument.CreateElement("area");
                ff.SaveXml(e);
                xareas.AppendChild(e);
            }
            xe.AppendChild(xareas);
            
            // The bytes may be null when no prototype was loaded.
            return prototypeData;
        }
        #endregion
        public override string ToString (){
            return name;
        }
    }
}
