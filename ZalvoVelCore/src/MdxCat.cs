namespace ZalvoVel
{
    /// <summary>
    /// MdxCat represents an invoice capture template.
    /// </summary>
    public class MdxCat
    {
        private string name = "";
        private string outputFolder = "";
        private string dataFolder = "";
        private string outputLink = "XLS";
        private bool dataOnly = false;
        private bool outputXml = true;
        private string idxSyntax = "";
        private string idxExt = "csv";
        private string idxSep = ";";
        private string idxDelim = "\"";
        private bool idxHeader = true;
        private string csvName = "";
        private bool singleCsv = false;
        private string fileName = "%FILENAME%";
        private string decimalSeparator = ".";
        private string thousandsSeparator = "<none>";
        private int ocrResolution = 300;
        private Vintasoft.Imaging.Ocr.OcrLanguage ocrLanguage = Vintasoft.Imaging.Ocr.OcrLanguage.US_English;

        private System.Collections.Generic.List<MdxCatArea> catList = new System.Collections.Generic.List<MdxCatArea>();
        
        /// <summary>
        /// Gets whether this template allows you to aggregate data only to be exported later.
        /// </summary>
        public bool DataOnly
        {
            get { return dataOnly; }
            set { dataOnly = value; }
        }

        /// <summary>
        /// Gets or sets this template's name.
        /// </summary>
        public string Name
        {
            get { return name; }
            // Trims on set, so passing null throws here. The value read from XML in FromXml is
            // stored without trimming.
            set { name = value.Trim(); }
        }

        /// <summary>
        /// Gets or sets this template's output folder.
        /// </summary>
        public string OutputFolder
        {
            get { return outputFolder; }
            set { outputFolder = value; }
        }

        /// <summary>
        /// Gets or sets this template's data folder.
        /// </summary>
        public string DataFolder
        {
            get { return dataFolder; }
            set { dataFolder = value; }
        }

        /// <summary>
        /// Gets or sets the type of output link (XLS, IDX or CSV).
        /// </summary>
        public string OutputLink
        {
            get { return outputLink; }
            set { outputLink = value; }
        }

        /// <summary>
        /// Gets or sets whether output XML file is generated.
        /// </summary>
        public bool OutputXml
        {
            get { return outputXml; }
            set { outputXml = value; }
        }

        /// <summary>
        /// Gets or sets the syntax to be used for generating the index file content.
        /// </summary>
        public string IdxSyntax
        {
            get { return idxSyntax; }
            set { idxSyntax = value; }
        }

        /// <summary>
        /// Gets or sets the extension for the generated index file.
        /// </summary>
        public string IdxExt
        {
            get { return idxExt; }
            set { idxExt = value; }
        }

        /// <summary>
        /// Gets or sets the column separator for the index file.
        /// </summary>
        public string IdxSep
        {
            get { return idxSep; }
            set { idxSep = value; }
        }

        /// <summary>
        /// Gets or sets the delimiter to be used for the fields in the index file.
        /// </summary>
        public string IdxDelim
        {
            get { return idxDelim; }
            set { idxDelim = value; }
        }

        /// <summary>
        /// Gets or sets whether the index file will have a header row or not.
        /// </summary>
        public bool IdxHeader
        {
            get { return idxHeader; }
            set { idxHeader = value; }
        }

        /// <summary>
        /// Gets or sets the name of the CSV file exported in the Excel format that will be accessible via the output button.
        /// </summary>
        public string CsvName
        {
            get { return csvName; }
            set { csvName = value; }
        }

        /// <summary>
        /// Gets whether the Excel format would produce a single CSV file.
        /// </summary>
        public bool SingleCsv
        {
            get { return singleCsv; }
            set { singleCsv = value; }
        }

        /// <summary>
        /// Gets or sets the file name to be used for the output files.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets the character to be used as a decimal separator.
        /// </summary>
        public string DecimalSeparator
        {
            get { return decimalSeparator; }
            set { decimalSeparator = value; }
        }

        /// <summary>
        /// Gets or sets the character to be used as thousands separator.
        /// </summary>
        public string ThousandsSeparator
        {
            get { return thousandsSeparator; }
            set { thousandsSeparator = value; }
        }

        /// <summary>
        /// Gets or sets the resolution to be used when the OCR process is required.
        /// </summary>
        public int OcrResolution
        {
            get { return ocrResolution; }
            set { ocrResolution = value; }
        }

        /// <summary>
        /// Gets or sets the language to be used for OCR zones.
        /// </summary>
        public Vintasoft.Imaging.Ocr.OcrLanguage OcrLanguage
        {
            get { return ocrLanguage; }
            set { ocrLanguage = value; }
        }

        /// <summary>
        /// Gets the path where all templates are stored.
        /// </summary>
        /// <returns>The path where all templates are stored.</returns>
        public static string GetMdxPath()
        {
            // All template files (.cmx) live in this machine-wide folder, shared by every user.
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel";
        }

        /// <summary>
        /// Gets a list of names of all available invoice capturing templates.
        /// </summary>
        /// <returns>A list of names of all available invoice capturing templates.</returns>
        public static string[] GetMdxCategories()
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            // Throws if the template folder does not exist. The extension test ignores case, so
            // ".CMX" files are listed too.
            foreach (string file in System.IO.Directory.GetFiles(GetMdxPath()))
            {
                if (System.IO.Path.GetExtension(file).ToLower() == ".cmx")
                {
                    list.Add(System.IO.Path.GetFileNameWithoutExtension(file));
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Gets an array of zones that belong to current invoice capturing template.
        /// </summary>
        /// <returns>An array of zones that belong to current invoice capturing template.</returns>
        public MdxCatArea[] GetAreas()
        {
            return catList.ToArray();
        }

        /// <summary>
        /// Gets the next available Id to be used when adding a new zone to a template.
        /// </summary>
        /// <returns>Next available Id.</returns> 
        private int GetNextId()
        {
            // Ids are one more than the current maximum, never reused below it. For example, with
            // ids 1, 4 and 2 the next is 5, and an empty template gives 1.
            int maxid = 0;
            foreach (MdxCatArea a in catList)
            {
                if (a.Id > maxid)
                    maxid = a.Id;
            }
            return maxid + 1;
        }

        /// <summary>
        /// Creates a new area.
        /// </summary>
        /// <param name="name">The name of the new area.</param>
        /// <returns>The new area.</returns>
        public MdxCatArea CreateArea(string name)
        {
            // The area is only created here. It joins the template when AddArea is called, and two
            // CreateArea calls without AddArea in between return the same id.
            return new MdxCatArea(GetNextId(), name.Trim());
        }

        /// <summary>
        /// Adds a new area to this template.
        /// </summary>
        /// <param name="area">The area to be added.</param>
        public void AddArea(MdxCatArea area)
        {
            catList.Add(area);
        }

        /// <summary>
        /// Removes the specified area.
        /// </summary>
        /// <param name="cat">The area to be removed.</param>
        /// <returns>
        /// <b>true</b> if the specified area is removed successfully; otherwise, <b>false</b>.
        /// </returns>
        public bool RemoveCat(MdxCatArea cat)
        {
            try
            {
                // List.Remove does not throw for a missing item, so this returns true even when
                // the area was not in the template.
                catList.Remove(cat);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Removes all areas from this template.
        /// </summary> 
        public void Clear()
        {
            catList.Clear();
        }

        /// <summary>
        /// Loads the invoice capturing template from specified XML element.
        /// </summary>
        /// <param name="el">An XML element with saved values.</param>
        public void FromXml(System.Xml.XmlElement el)
        {
            // Only the areas are cleared. Template attributes missing from the XML keep their
            // current values rather than going back to defaults.
            Clear();
            if (el.HasAttribute("name"))
                this.name = el.Attributes["name"].Value;
            if (el.HasAttribute("output"))
                this.outputFolder = el.Attributes["output"].Value;
            if (el.HasAttribute("data"))
                this.dataFolder = el.Attributes["data"].Value;
            if (el.HasAttribute("output-link"))
            {
                this.outputLink = el.Attributes["output-link"].Value.ToString();
                // Any link type other than XLS, IDX or CSV falls back to XLS. The comparison is
                // case-sensitive, so "xls" also becomes XLS.
                if (outputLink != "XLS"
                    && outputLink != "IDX"
                    && outputLink != "CSV")
                {
                    outputLink = "XLS";
                }
            }
            // Booleans are true only for the exact text "yes". Any other value reads as false.
            if (el.HasAttribute("data-only"))
                this.dataOnly = el.Attributes["data-only"].Value == "yes";
            if (el.HasAttribute("output-xml"))
                this.outputXml = el.Attributes["output-xml"].Value == "yes";
            if (el.HasAttribute("idx-syntax"))
                this.idxSyntax = el.Attributes["idx-syntax"].Value;
            if (el.HasAttribute("idx-extension"))
                this.idxExt = el.Attributes["idx-extension"].Value;
            if (el.HasAttribute("idx-separator"))
                this.idxSep = el.Attributes["idx-separator"].Value;
            if (el.HasAttribute("idx-delimiter"))
                this.idxDelim = el.Attributes["idx-delimiter"].Value;
            if (el.HasAttribute("idx-header"))
                this.idxHeader = el.Attributes["idx-header"].Value == "yes";
            if (el.HasAttribute("single-csv"))
                this.singleCsv = el.Attributes["single-csv"].Value == "yes";
            if (el.HasAttribute("csv-name"))
                this.csvName = el.Attributes["csv-name"].Value;
            if (el.HasAttribute("file"))
                this.fileName = el.Attributes["file"].Value;
            if (el.HasAttribute("decimal-separator"))
                this.decimalSeparator = el.Attributes["decimal-separator"].Value;
            if (el.HasAttribute("thousands-separator"))
                this.thousandsSeparator = el.Attributes["thousands-separator"].Value;
            if (el.HasAttribute("ocr-resolution"))
                this.ocrResolution = int.Parse(el.Attributes["ocr-resolution"].Value);
            if (el.HasAttribute("ocr-language"))
            {
                // If the stored language name cannot be parsed, the default is German on German
                // cultures and US English otherwise, also for the invariant culture.
                ocrLanguage = Vintasoft.Imaging.Ocr.OcrLanguage.US_English;
                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", System.StringComparison.Ordinal))
                {
                    ocrLanguage = Vintasoft.Imaging.Ocr.OcrLanguage.German;
                }
                Vintasoft.Imaging.Ocr.OcrLanguage parsedLanguage;
                if (System.Enum.TryParse(el.Attributes["ocr-language"].Value, true, out parsedLanguage))
                {
                    ocrLanguage = parsedLanguage;
                }
            }
            foreach (object o in el.ChildNodes)
            {
                // The cast assumes every child node is an element. A comment or text node under
                // the template element throws.
                System.Xml.XmlElement xe = (System.Xml.XmlElement)o;
                // Elements lacking either "id" or "name" are skipped silently.
                if (xe.HasAttribute("id") && xe.HasAttribute("name"))
                {
                    MdxCatArea area = new MdxCatArea(
                        int.Parse(xe.Attributes["id"].Value.ToString()),
                        xe.Attributes["name"].Value);
                    if (xe.HasAttribute("type"))
                    {
                        // Enum.Parse is case-sensitive here, and an unknown type name throws.
                        area.Type = (MdxFieldType)System.Enum.Parse(typeof(MdxFieldType), xe.Attributes["type"].Value);
                    }
                    if (xe.HasAttribute("additional-characters"))
                    {
                        area.Additional = xe.Attributes["additional-characters"].Value;
                    }
                    if (xe.HasAttribute("regex"))
                    {
                        area.Regex = xe.Attributes["regex"].Value;
                    }
                    if (xe.HasAttribute("trim-start"))
                    {
                        area.TrimStart = xe.Attributes["trim-start"].Value;
                    }
                    if (xe.HasAttribute("trim-end"))
                    {
                        area.TrimEnd = xe.Attributes["trim-end"].Value;
                    }
                    if (xe.HasAttribute("block-start"))
                    {
                        area.BlockStart = xe.Attributes["block-start"].Value == "yes";
                    }
                    if (xe.HasAttribute("block-end"))
                    {
                        area.BlockEnd = xe.Attributes["block-end"].Value == "yes";
                    }
                    if (xe.HasAttribute("ignore-case"))
                    {
                        area.IgnoreCase = xe.Attributes["ignore-case"].Value == "yes";
                    }
                    if (xe.HasAttribute("remove-zero"))
                    {
                        area.RemoveZero = xe.Attributes["remove-zero"].Value == "yes";
                    }
                    if (xe.HasAttribute("remove-spaces"))
                    {
                        area.RemoveSpaces = xe.Attributes["remove-spaces"].Value == "yes";
                    }
                    if (xe.HasAttribute("ocr-settings"))
                    {
                        area.OcrSettings = int.Parse(xe.Attributes["ocr-settings"].Value);
                    }
                    System.Xml.XmlElement xr = xe["replace"];
                    // The replace table is emptied even when there is no "replace" element.
                    // Duplicate keys make Add throw.
                    area.Replace.Clear();
                    if (xr != null)
                    {
                        foreach (System.Xml.XmlElement pair in xr.ChildNodes)
                        {
                            area.Replace.Add(pair.Attributes["key"].Value, pair.Attributes["value"].Value);
                        }
                    }
                    System.Xml.XmlElement xs = xe["substring"];
                    if (xs != null)
                    {
                        area.Substring = xs.Attributes["enable"].Value == "yes";
                        area.SubstringFrom = int.Parse(xs.Attributes["from"].Value);
                        area.SubstringTo = int.Parse(xs.Attributes["to"].Value);
                        // Substring bounds are clamped to at least 1, so they are treated as
                        // 1-based positions. For example, from=0 and to=-3 load as 1 and 1.
                        if (area.SubstringFrom < 1) area.SubstringFrom = 1;
                        if (area.SubstringTo < 1) area.SubstringTo = 1;
                    }
                    // The area is added before its date rules are set. This works because the same
                    // object is referenced, so later assignments still apply.
                    this.catList.Add(area);
                    if (xe.HasAttribute("date-input"))
                        area.DateIn = xe.Attributes["date-input"].Value;
                    if (xe.HasAttribute("date-output"))
                        area.DateOut = xe.Attributes["date-output"].Value;
                }
            }
        }

        /// <summary>
        /// Saves the invoice capturing template to specified XML element.
        /// </summary>
        /// <param name="doc">A pre-prepared XML document.</param>
        /// <param name="el">An XML element to save the data to.</param>
        public void ToXml(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
        {
            // Attributes are appended, not replaced, so el should be a fresh element. Appending an
            // existing attribute name onto el replaces the earlier one.
            System.Xml.XmlAttribute at = doc.CreateAttribute("name");
            at.Value = name;
            el.Attributes.Append(at);
            System.Xml.XmlAttribute ao = doc.CreateAttribute("output");
            ao.Value = outputFolder;
            el.Attributes.Append(ao);
            System.Xml.XmlAttribute ad = doc.CreateAttribute("data");
            ad.Value = dataFolder;
            el.Attributes.Append(ad);
            System.Xml.XmlAttribute ak = doc.CreateAttribute("output-link");
            ak.Value = outputLink;
            el.Attributes.Append(ak);
            System.Xml.XmlAttribute ado = doc.CreateAttribute("data-only");
            ado.Value = dataOnly ? "yes" : "no";
            el.Attributes.Append(ado);
            System.Xml.XmlAttribute aox = doc.CreateAttribute("output-xml");
            aox.Value = outputXml ? "yes" : "no";
            el.Attributes.Append(aox);
            System.Xml.XmlAttribute ai = doc.CreateAttribute("idx-syntax");
            ai.Value = idxSyntax;
            el.Attributes.Append(ai);
            System.Xml.XmlAttribute ae = doc.CreateAttribute("idx-extension");
            ae.Value = idxExt;
            el.Attributes.Append(ae);
            System.Xml.XmlAttribute as_ = doc.CreateAttribute("idx-separator");
            as_.Value = idxSep;
            el.Attributes.Append(as_);
            System.Xml.XmlAttribute adl = doc.CreateAttribute("idx-delimiter");
            adl.Value = idxDelim;
            el.Attributes.Append(adl);
            System.Xml.XmlAttribute ah = doc.CreateAttribute("idx-header");
            ah.Value = idxHeader ? "yes" : "no";
            el.Attributes.Append(ah);
            System.Xml.XmlAttribute asi = doc.CreateAttribute("single-csv");
            asi.Value = singleCsv ? "yes" : "no";
            el.Attributes.Append(asi);
            System.Xml.XmlAttribute acn = doc.CreateAttribute("csv-name");
            acn.Value = csvName;
            el.Attributes.Append(acn);
            System.Xml.XmlAttribute aff = doc.CreateAttribute("file");
            aff.Value = fileName;
            el.Attributes.Append(aff);
            System.Xml.XmlAttribute ades = doc.CreateAttribute("decimal-separator");
            ades.Value = decimalSeparator;
            el.Attributes.Append(ades);
            System.Xml.XmlAttribute aths = doc.CreateAttribute("thousands-separator");
            aths.Value = thousandsSeparator;
            el.Attributes.Append(aths);
            System.Xml.XmlAttribute aoc = doc.CreateAttribute("ocr-resolution");
            aoc.Value = ocrResolution.ToString();
            el.Attributes.Append(aoc);
            System.Xml.XmlAttribute aoc2 = doc.CreateAttribute("ocr-language");
            // The language is saved by enum name, which FromXml parses back case-insensitively.
            aoc2.Value = ocrLanguage.ToString();
            el.Attributes.Append(aoc2);
            foreach (MdxCatArea a in catList)
            {
                System.Xml.XmlElement xa = doc.CreateElement("area");
                at = doc.CreateAttribute("name");
                at.Value = a.Name;
                xa.Attributes.Append(at);
                System.Xml.XmlAttribute ai2 = doc.CreateAttribute("id");
                ai2.Value = a.Id.ToString();
                xa.Attributes.Append(ai2);
                System.Xml.XmlAttribute at2 = doc.CreateAttribute("type");
                at2.Value = a.Type.ToString();
                xa.Attributes.Append(at2);
                System.Xml.XmlAttribute ac = doc.CreateAttribute("additional-characters");
                ac.Value = a.Additional;
                xa.Attributes.Append(ac);
                System.Xml.XmlAttribute ar = doc.CreateAttribute("regex");
                ar.Value = a.Regex;
                xa.Attributes.Append(ar);
                System.Xml.XmlAttribute ats = doc.CreateAttribute("trim-start");
                ats.Value = a.TrimStart;
                xa.Attributes.Append(ats);
                System.Xml.XmlAttribute ate = doc.CreateAttribute("trim-end");
                ate.Value = a.TrimEnd;
                xa.Attributes.Append(ate);
                System.Xml.XmlAttribute abs = doc.CreateAttribute("block-start");
                abs.Value = a.BlockStart ? "yes" : "no";
                xa.Attributes.Append(abs);
                System.Xml.XmlAttribute abe = doc.CreateAttribute("block-end");
                abe.Value = a.BlockEnd ? "yes" : "no";
                xa.Attributes.Append(abe);
                System.Xml.XmlAttribute aic = doc.CreateAttribute("ignore-case");
                aic.Value = a.IgnoreCase ? "yes" : "no";
                xa.Attributes.Append(aic);
                System.Xml.XmlAttribute arz = doc.CreateAttribute("remove-zero");
                arz.Value = a.RemoveZero ? "yes" : "no";
                xa.Attributes.Append(arz);
                System.Xml.XmlAttribute aos = doc.CreateAttribute("ocr-settings");
                aos.Value = a.OcrSettings.ToString();
                xa.Attributes.Append(aos);
                System.Xml.XmlAttribute ars = doc.CreateAttribute("remove-spaces");
                ars.Value = a.RemoveSpaces ? "yes" : "no";
                xa.Attributes.Append(ars);
                System.Xml.XmlElement xr = doc.CreateElement("replace");
                // Replacement pairs are written in dictionary key order.
                foreach (string key in a.Replace.Keys)
                {
                    System.Xml.XmlElement pair = doc.CreateElement("pair");
                    System.Xml.XmlAttribute ak2 = doc.CreateAttribute("key");
                    ak2.Value = key;
                    pair.Attributes.Append(ak2);
                    System.Xml.XmlAttribute av = doc.CreateAttribute("value");
                    av.Value = a.Replace[key];
                    pair.Attributes.Append(av);
                    xr.AppendChild(pair);
                }
                xa.AppendChild(xr);
                // The substring element is always written, so a reload always sets the enable flag
                // and both bounds.
                System.Xml.XmlElement xs = doc.CreateElement("substring");
                System.Xml.XmlAttribute ase = doc.CreateAttribute("enable");
                ase.Value = a.Substring ? "yes" : "no";
                xs.Attributes.Append(ase);
                System.Xml.XmlAttribute asf = doc.CreateAttribute("from");
                asf.Value = a.SubstringFrom.ToString();
                xs.Attributes.Append(asf);
                System.Xml.XmlAttribute ast = doc.CreateAttribute("to");
                ast.Value = a.SubstringTo.ToString();
                xs.Attributes.Append(ast);
                System.Xml.XmlAttribute adi = doc.CreateAttribute("date-input");
                adi.Value = a.DateIn;
                xa.Attributes.Append(adi);
                System.Xml.XmlAttribute ado2 = doc.CreateAttribute("date-output");
                ado2.Value = a.DateOut;
                xa.Attributes.Append(ado2);
                // Date attributes are set on the area before the substring child is appended. The
                // order of attributes and children is independent.
                xa.AppendChild(xs);
                el.AppendChild(xa);
            }
        }

        /// <summary>
        /// Compare the invoice capturing template to another template, and checks if their zones
        /// are name-for-name or not.
        /// </summary>
        /// <param name="cat">The invoice capturing template to be used for check.</param>
        /// <returns>
        /// <b>true</b> if the specified invoice capturing template's zones are equal to 
        /// current invoice capturing template zones; otherwise, <b>false</b>.
        /// </returns>
        public bool CompareTo(MdxCat cat)
        {
            // Compares areas by position, so the same zones in a different order count as
            // different. Only id and name are checked, and other zone settings are ignored.
            MdxCatArea[] a1 = this.GetAreas();
            MdxCatArea[] a2 = cat.GetAreas();
            if (a1.Length != a2.Length)
            {
                return false;
            }
            for (int i = 0; i < a1.Length; i++)
            {
                if (a1[i].Id != a2[i].Id)
                {
                    return false;
                }
                if (a1[i].Name != a2[i].Name)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
