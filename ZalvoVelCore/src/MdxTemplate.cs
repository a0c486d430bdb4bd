/*
 * Keeps every setting of one document template in memory and moves it to and from disk: fields, a
 * default layout and named layouts, a condition tree, OCR, index and CSV output, stationery,
 * signing, PDF metadata, splitting, barcode and e-mail settings. Load reads a .pmdx file, which is
 * either plain XML or a zip holding one .pmd XML entry plus layout PDFs, and hands the root
 * element to LoadXml. Save(path) builds the same XML through SaveXml and zips it with each
 * layout's prototype bytes. Import either copies a .pmdx in and loads it, or converts an older zip
 * package through SetXml and then saves it. Field changes go through AddField, DeleteField and
 * RenameField so that fieldList and the areas of every layout stay in step. File operations report
 * failure as a returned message, with an empty string meaning success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Ocr;

namespace ZalvoVel
{
    /// <summary>
    /// Mutable settings object. The dirty flag changes only through SetDirty, ResetDirty, a
    /// successful Save(), Clear, and LoadXml when a layout reports a change on load.
    /// </summary>
    public class MdxTemplate
    {
        /// <summary>
        /// Written to the "barcodes" child element by SaveXml and read back by LoadXml. Clear
        /// empties its Barcodes list but keeps the same object, so references handed out by
        /// GetBarcodeData stay valid.
        /// </summary>
        BarcodeData barcodeData = new BarcodeData();
        EmailSettings emailSettings = new EmailSettings();

        /// <summary>
        /// Set by SetDirty and by LoadXml when a layout's FromXml returns true. Cleared by
        /// ResetDirty, by a successful Save() and by Clear.
        /// </summary>
        bool dirty = false;
        string name = "";
        string dateFormat = "";
        string timeFormat = "";

        /// <summary>
        /// This object is never replaced. LoadXml fills it in place, and UseDefault copies its
        /// prototype and area rectangles into layouts that lack them.
        /// </summary>
        MdxLayout defaultLayout = new MdxLayout("<DEFAULT>");
        /// <summary>
        /// Replaced in content, not in identity: LoadXml and Clear empty this list and refill it.
        /// SetXml appends a single "Imported" layout.
        /// </summary>
        List<MdxLayout> layouts = new List<MdxLayout>();

        /// <summary>
        /// Root of the condition tree. LoadXml clears it before loading the "conditions" element,
        /// and SaveXml writes it back through MdxCondition.SaveConditions.
        /// </summary>
        MdxCondition condition = new MdxCondition("", "Root", "", "", "", false, "", false, 2);

        bool skipGroup = false;
        int ocrSettings = 0;
        /// <summary>
        /// Starts at 1000 here and in Clear. SetXml uses 1 instead when an imported "properties"
        /// element has no tolerance attribute.
        /// </summary>
        float tolerance = 1000F;
        bool keepInfo = false;
        bool keepDate = false;
        bool checkText = false;
        float minHeight = 0;
        /// <summary>
        /// Holds the codes that SetXml assigns: 0 for left, 2 for right, 1 for anything else or a
        /// missing attribute. vertPosition uses the same codes with top and bottom.
        /// </summary>
        int horzPosition = 0;
        int vertPosition = 0;
        string multiError = "";
        bool multiIgnore = false;
        /// <summary>
        /// LoadXml clears this list and then adds one entry per child of "multistationaries". The
        /// public setter swaps in the caller's list object itself.
        /// </summary>
        List<MultiStationery> multiStationaries = new List<MultiStationery>();

        bool useUnderlay = false;
        string underlayPath = "";
        bool useOverlay = false;
        string overlayPath = "";
        int stationeryMethod = 0;
        /// <summary>
        /// Default is 1. Clear does not reset this value, so it survives Clear(false) during an
        /// import unless the imported root carries "stationery-pages".
        /// </summary>
        int stationeryPages = 1;

        bool signDocument = false;
        int pdfa = 0;
        string certificate = "";
        string certContactInfo = "";
        string certLocation = "";
        string certReasson = "";
        string certImage = "";
        Point certPosition = Point.Empty;
        int certAlignement = 0;
        Size certSize = Size.Empty;
        bool certVisible = false;
        /// <summary>
        /// Default page is 1, and Clear sets it back to 1.
        /// </summary>
        int certPage = 1;
        int certFitMode = 0;
        int certZoomPerc = 100;

        string metaTitle = "";
        string metaAuthor = "";
        string metaSubject = "";
        string metaKeywords = "";
        /// <summary>
        /// A public field that is also exposed through MetaCreator. Clear restores this same
        /// default value.
        /// </summary>
        public string metaCreator = "ZalvoVel";

        bool splitDocument = false;
        bool removeBlank = false;
        bool removePages = false;
        int pages = 1;
        bool splitPages = false;
        bool splitOnChange = false;
        bool splitOnCondition = false;
        int splitCount = 1;
        string splitArea = "";

        /// <summary>
        /// Field initializers run before this body, so the separator codes set by DefaultSeparators
        /// are not overwritten by the declarations further down. CreateSubKey opens the key, or
        /// creates it if it is missing. GetValue returns the given default when the value is
        /// absent, so a new user starts with those formats.
        /// </summary>
        public MdxTemplate()
        {
            DefaultSeparators();

            using (RegistryKey myKey = Registry.CurrentUser.CreateSubKey(@"Software\ZalvoVel"))
            {
                dateFormat = myKey.GetValue("date-format", "yyyy_mm_dd").ToString();
                timeFormat = myKey.GetValue("time-format", "hh_mm_ss").ToString();
            }
        }
        /// <summary>
        /// Returns the live instance rather than a copy. Callers edit barcode settings directly
        /// through this object.
        /// </summary>
        public BarcodeData GetBarcodeData()
        {
            return barcodeData;
        }
        /// <summary>
        /// Read-only reference. Import calls LoadXml on this object and sets HtmlBody on it,
        /// changing the template's own settings.
        /// </summary>
        public EmailSettings EmailSettings
        {
            get { return emailSettings; }
        }
        public string DateFormat
        {
            get { return dateFormat; }
            set { dateFormat = value; }
        }
        public string TimeFormat
        {
            get { return timeFormat; }
            set { timeFormat = value; }
        }
        public MdxLayout DefaultLayout
        {
            get { return defaultLayout; }
        }
        public List<MdxLayout> Layouts
        {
            get { return layouts; }
        }
        public MdxCondition Condition
        {
            get { return condition; }
        }

        /// <summary>
        /// Reports unsaved changes. Property setters do not set this flag themselves; callers call
        /// SetDirty after they edit.
        /// </summary>
        public bool IsDirty()
        {
            return dirty;
        }
        public void SetDirty()
        {
            dirty = true;
        }
        public void ResetDirty()
        {
            dirty = false;
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public bool SkipGroup
        {
            get { return skipGroup; }
            set { skipGroup = value; }
        }
        public bool KeepInfo
        {
            get { return keepInfo; }
            set { keepInfo = value; }
        }
        public bool KeepDate
        {
            get { return keepDate; }
            set { keepDate = value; }
        }
        /// <summary>
        /// Returns the template name, so a template object shows its name wherever it is turned
        /// into text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
        public int OcrSettings
        {
            get { return ocrSettings; }
            set { ocrSettings = value; }
        }
        public float Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; }
        }
        public bool CheckText
        {
            get { return checkText; }
            set { checkText = value; }
        }
        public float MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }
        public int HorzPosition
        {
            get { return horzPosition; }
            set { horzPosition = value; }
        }
        public int VertPosition
        {
            get { return vertPosition; }
            set { vertPosition = value; }
        }
        public bool UseUnderlay
        {
            get { return useUnderlay; }
            set { useUnderlay = value; }
        }
        /// <summary>
        /// Unlike most flags, LoadXml forces this back to false when the "multi-stationery"
        /// attribute is absent.
        /// </summary>
        bool multiStationery = false;
        public bool MultiStationery
        {
            get { return multiStationery; }
            set { multiStationery = value; }
        }
        public string MultiError
        {
            get { return multiError; }
            set { multiError = value; }
        }
        public bool MultiIgnore
        {
            get { return multiIgnore; }
            set { multiIgnore = value; }
        }

        /// <summary>
        /// The setter replaces the list object itself, so the caller's list becomes the one that
        /// SaveXml writes and LoadXml clears.
        /// </summary>
        public List<MultiStationery> MultiStationaries
        {
            get { return multiStationaries; }
            set { multiStationaries = value; }
        }
        public string UnderlayPath
        {
            get { return underlayPath; }
            set { underlayPath = value; }
        }
        public bool UseOverlay
        {
            get { return useOverlay; }
            set { useOverlay = value; }
        }
        public string OverlayPath
        {
            get { return overlayPath; }
            set { overlayPath = value; }
        }
        public int StationeryMethod
        {
            get { return stationeryMethod; }
            set { stationeryMethod = value; }
        }
        public int StationeryPages
        {
            get { return stationeryPages; }
            set { stationeryPages = value; }
        }
        public bool SignDocument
        {
            get { return signDocument; }
            set { signDocument = value; }
        }
        public int Pdfa
        {
            get { return pdfa; }
            set { pdfa = value; }
        }
        public string Certificate
        {
            get { return certificate; }
            set { certificate=value; }
        }
        public string CertContactInfo
        {
            get { return certContactInfo; }
            set { certContactInfo = value; }
        }
        public string CertLocation
        {
            get { return certLocation; }
            set { certLocation = value; }
        }
        public string CertReasson
        {
            get { return certReasson; }
            set { certReasson = value; }
        }
        public string CertImage
        {
            get { return certImage; }
            set { certImage = value; }
        }
        public Point CertPosition
        {
            get { return certPosition; }
            set { certPosition = value; }
        }
        public int CertAlignement
        {
            get { return certAlignement; }
            set { certAlignement = value; }
        }
        public Size CertSize
        {
            get { return certSize; }
            set { certSize = value; }
        }
        public bool CertVisible
        {
            get { return certVisible; }
            set { certVisible = value; }
        }
        public int CertPage
        {
            get { return certPage; }
            set { certPage = value; }
        }
        /// <summary>
        /// Exposes the certFitMode field. SaveXml writes it as "certificate-fit", and SetXml reads
        /// it from "certificate-mode".
        /// </summary>
        public int CertMode
        {
            get { return certFitMode; }
            set { certFitMode = value; }
        }
        /// <summary>
        /// Exposes the certZoomPerc field. The stored name is "certificate-zoom"; the imported name
        /// is "certificate-percent".
        /// </summary>
        public int CertPerc
        {
            get { return certZoomPerc; }
            set { certZoomPerc = value; }
        }
        public string MetaTitle
        {
            get { return metaTitle; }
            set { metaTitle = value; }
        }
        public string MetaAuthor
        {
            get { return metaAuthor; }
            set { metaAuthor = value; }
        }
        public string MetaSubject
        {
            get { return metaSubject; }
            set { metaSubject = value; }
        }
        public string MetaKeywords
        {
            get { return metaKeywords; }
            set { metaKeywords = value; }
        }
        public string MetaCreator
        {
            get { return metaCreator; }
            set { metaCreator = value; }
        }
        public bool SplitDocument
        {
            get { return splitDocument; }
            set { splitDocument = value; }
        }
        public bool RemoveBlank
        {
            get { return removeBlank; }
            set { removeBlank = value; }
        }
        public bool RemovePages
        {
            get { return removePages; }
            set { removePages = value; }
        }
        public int Pages
        {
            get { return pages; }
            set { pages = value; }
        }
        public bool SplitPages
        {
            get { return splitPages; }
            set { splitPages = value; }
        }
        public bool SplitOnChange
        {
            get { return splitOnChange; }
            set { splitOnChange = value; }
        }
        public bool SplitOnCondition
        {
            get { return splitOnCondition; }
            set { splitOnCondition = value; }
        }
        public int SplitCount
        {
            get { return splitCount; }
            set { splitCount = value; }
        }
        public string SplitArea
        {
            get { return splitArea; }
            set { splitArea = value; }
        }
        /// <summary>
        /// Sets the name first, so the name changes even when the load fails. An empty path means
        /// the default location, GetFolder()+name+".pmdx". The result is an empty string on
        /// success, the resource text for a missing file, "Invalid template format", or the message
        /// of any exception thrown while reading. Loading does not call Clear: values that the XML
        /// leaves out keep whatever this object held before.
        /// </summary>
        public string Load(string templateName, string path)
        {
            name = templateName;
            if (path.Length == 0)
            {
                // Example: with name "Invoice" the path becomes the common application data
                // folder, then the program folder, then "Invoice.pmdx".
                path = GetFolder() + name + ".pmdx";
            }
            if (File.Exists(path))
            {
                try
                {
                    bool compressed = false;
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        // Only the first byte is checked. 'P' is taken as a zip archive, since zip
                        // local headers begin with "PK", and '<' as plain XML. An empty file
                        // returns -1 and falls into the invalid-format branch.
                        int first = fs.ReadByte();
                        if (first == Convert.ToInt32('P')) { compressed = true; }
                        else if (first != Convert.ToInt32('<')) { return "Invalid template format"; }
                        // Rewinds so that the zip reader or XML parser sees the file from its
                        // first byte.
                        fs.Seek(0, SeekOrigin.Begin);

                        if (compressed)
                        {
                            using (ZipStorer zip = ZipStorer.Open(fs, FileAccess.Read))
                            {
                                // Reads the archive's central directory, one entry per stored
                                // file, and handles each entry by its extension, ignoring case.
                                List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                                Dictionary<string, byte[]> layoutsData = new Dictionary<string, byte[]>();
                                XmlDocument xd = new XmlDocument();
                                foreach (ZipStorer.ZipFileEntry entry in dir)
                                {
                                    string extension = Path.GetExtension(entry.FilenameInZip);
                                    // Each .pmd entry is parsed into the same document, so the
                                    // last one in directory order wins. If there is no .pmd entry,
                                    // DocumentElement stays null, LoadXml throws on it, and Load
                                    // returns that exception message.
                                    if (extension.ToLower() == ".pmd")
                                    {

                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            zip.ExtractFile(entry, ms);
                                            // The entry bytes are decoded as UTF-8 text before
                                            // parsing, not handed to the parser as a stream.
                                            xd.LoadXml(Encoding.UTF8.GetString(ms.ToArray()));
                                        }
                                    }

                                    // PDF entries are kept as raw bytes keyed by their lower-cased
                                    // path in the archive. MdxLayout.FromXml receives the whole
                                    // dictionary.
                                    if (extension.ToLower() == ".pdf")
                                    {
                                        using (MemoryStream ms = new MemoryStream())
                                        {
                                            zip.ExtractFile(entry, ms);
                                            byte[] data = ms.ToArray();
                                            string pdfPath = entry.FilenameInZip.ToLower();
                                            int index = 1;
                                            string indexName = pdfPath;
                                            // When the key is already taken, a new key is built
                                            // from the directory, the base name with "_" and an
                                            // index, and the extension. The index counts up from 1
                                            // until a free key is found, so no entry is dropped.
                                            while (layoutsData.ContainsKey(indexName))
                                            {
                                                indexName = Path.Combine(Path.GetDirectoryName(pdfPath), Path.GetFileNameWithoutExtension(pdfPath) + "_" + index.ToString(), Path.GetExtension(pdfPath));
                                                index++;
                                            }
                                            layoutsData.Add(indexName, data);
                                        }
                                    }
                                }
                                // Parsing happens only after every entry has been read, so the
                                // layouts can see all of the PDF data whatever the entry order.
                                LoadXml(xd.DocumentElement, layoutsData);
                            }
                        }
                        else
                        {
                            // A plain XML template carries no embedded PDFs, so the layouts get an
                            // empty dictionary.
                            XmlDocument xd = new XmlDocument();
                            xd.Load(fs);
                            LoadXml(xd.DocumentElement, new Dictionary<string, byte[]>());
                        }
                    }
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            else
            {
                // A missing file returns this resource text and leaves everything but the name
                // untouched.
                return ZalvoVelCore.Properties.Resources.missingTemp;
            }
            return "";
        }
        
        /// <summary>
        /// Writes the registry formats first, so they are stored even if creating the archive fails
        /// afterwards. Then it writes one zip with the XML entry and one entry per layout whose
        /// PrototypeData is set. Exceptions are not caught here; Save() turns them into a message.
        /// </summary>
        public void Save(string path)
        {
            List<MemoryStream> memStreams = new List<MemoryStream>();

            using (RegistryKey myKey = Registry.CurrentUser.CreateSubKey(@"Software\ZalvoVel"))
            {
                myKey.SetValue("date-format", dateFormat);
                myKey.SetValue("time-format", timeFormat);
            }

            using (ZipStorer zip = ZipStorer.Create(path, "ZalvoVel template"))
            {
                MemoryStream ms = new MemoryStream();
                XmlDocument xd = new XmlDocument();
                // The root element is named "mdx-template". LoadXml reads any root's children and
                // attributes, whatever the root's name.
                XmlElement xe = xd.CreateElement("mdx-template");
                xd.AppendChild(xe);
                SaveXml(xe);
                // The XML is written to memory and rewound so AddStream reads it from its start.
                xd.Save(ms);

                ms.Seek(0, SeekOrigin.Begin);
                // The entry name is the target path with its extension changed to .pmd. Load finds
                // the entry only by that extension, so the rest of the name does not matter when
                // reading.
                string pdmFileName = Path.ChangeExtension(path, ".pmd");
                zip.AddStream(ZipStorer.Compression.Deflate, pdmFileName, ms, DateTime.Now, "xml");
                memStreams.Add(ms);

                foreach (MdxLayout layout in layouts)
                {
                    // Layouts without PrototypeData add no PDF entry. Their Prototype value still
                    // goes into the layout XML.
                    if (layout.PrototypeData != null)
                    {
                        MemoryStream pdfms = new MemoryStream();
                        pdfms.Write(layout.PrototypeData, 0, layout.PrototypeData.Length);
                        pdfms.Seek(0, SeekOrigin.Begin);
                        // The entry is named by the layout's Prototype string, so two layouts with
                        // the same Prototype produce two entries with the same name. Load then
                        // keeps both by suffixing the key.
                        zip.AddStream(ZipStorer.Compression.Deflate, layout.Prototype, pdfms, DateTime.Now, "pdf");
                        memStreams.Add(pdfms);
                    }
                }
                // All memory streams are kept until every entry has been added and are closed only
                // at the end, still inside the archive's using block.
                foreach (MemoryStream m2 in memStreams)
                {
                    m2.Close();
                    m2.Dispose();
                }
            }
        }
        /// <summary>
        /// Saves to the default location under the current name. An empty name writes nothing and
        /// still returns an empty string. Dirty is cleared only when the write succeeded.
        /// </summary>
        public string Save()
        {
            if (name.Length > 0)
            {
                string filepath = GetFolder()+name+".pmdx";

                try
                {
                    Save(filepath);
                    dirty = false;
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }
            return "";
        }

        /// <summary>
        /// Moves the saved file from the current name to the new name inside GetFolder(). Example:
        /// "A" to "B" moves "A.pmdx" to "B.pmdx". The name changes only after the move succeeds;
        /// any failure, such as a missing source file, returns its message and keeps the old name.
        /// </summary>
        public string Rename(string newName)
        {
            string filePath = GetFolder()+name+".pmdx";
            string newFilePath = GetFolder() + newName + ".pmdx";
            try
            {
                File.Move(filePath, newFilePath);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            name = newName;
            return "";
        }

        /// <summary>
        /// Copies the saved file, overwriting any file with the new name. On success this object
        /// then takes the new name, so the next Save() writes to the copy, not the original.
        /// </summary>
        public string Copy(string newName)
        {
            string filePath = GetFolder() + name + ".pmdx";
            string newFilePath = GetFolder() + newName + ".pmdx";
            try
            {
                File.Copy(filePath, newFilePath, true);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            name = newName;
            return "";
        }
        /// <summary>
        /// Deletes the saved file and empties the name on success. A later Save() then writes
        /// nothing until a name is set again.
        /// </summary>
        public string Delete()
        {
            string filePath = GetFolder() + name + ".pmdx";
            try
            {
                File.Delete(filePath);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            name = "";
            return "";
        }

        /// <summary>
        /// Brings an external file in under the given name. A .pmdx file is copied over any
        /// template with that name and then loaded. A .zip file is treated as an older exported
        /// package and converted. Other extensions only set the name. It returns an empty string,
        /// the message of the load or the save, or the exception message.
        /// </summary>
        public string Import(string filePath, string name)
        {
            // Computed before the extension checks; only the .pmdx branch uses it directly, while
            // the .zip branch reaches it through Save().
            string path = GetFolder()+name+".pmdx";
            string error = "";
            try
            {
                if (Path.GetExtension(filePath).ToLower() == ".pmdx")
                {
                    File.Copy(filePath, path, true);
                    // Load sets the name and returns its own message, which becomes the result.
                    error = Load(name, path);
                }
                if (Path.GetExtension(filePath).ToLower() == ".zip")
                {
                    // The package is unpacked into a fixed folder under the temp path. Old files
                    // there are deleted first, and each failed delete is ignored so a locked file
                    // does not stop the import.
                    string extractFolder = Path.GetTempPath().Trim('\\') + "\\" + "ZalvoVel imports";
                    Directory.CreateDirectory(extractFolder);
                    foreach (string f in Directory.GetFiles(extractFolder))
                    {
                        try { File.Delete(f); }
                        catch { };
                    }
                    string pdfPath = "";
                    using (ZipStorer zip = ZipStorer.Open(filePath, FileAccess.Read))
                    {
                        List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                        foreach (ZipStorer.ZipFileEntry entry in dir)
                        {
                            string extension = Path.GetExtension(entry.FilenameInZip);
                            // Each known extension is written under the import name. The code
                            // below reads the files back by these exact names, so the names inside
                            // the package do not matter.
                            if (extension.ToLower() == ".cmx")
                            {
                                zip.ExtractFile(entry, extractFolder+ "\\" + name + ".cmx");
                            }
                            if (extension.ToLower() == ".pmx")
                            {
                                zip.ExtractFile(entry, extractFolder + "\\" + name + ".pmx");
                            }
                            if (extension.ToLower() == ".etx")
                            {
                                zip.ExtractFile(entry, extractFolder + "\\" + name + ".etx");
                            }
                            if (extension.ToLower() == ".ebx")
                            {
                                zip.ExtractFile(entry, extractFolder + "\\" + name + ".ebx");
                            }
                            if (extension.ToLower() == ".pdf")
                            {
                                // The prototype PDF goes to a ZalvoVel folder under the user's
                                // documents, and any earlier file with that name is replaced. Its
                                // path becomes the imported layout's prototype.
                                pdfPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).Trim('\\') + "\\" + "ZalvoVel";
                                Directory.CreateDirectory(pdfPath);
                                pdfPath = pdfPath + "\\" + name + ".pdf";
                                try
                                {
                                    File.Delete(pdfPath);
                                }
                                catch { }
                                zip.ExtractFile(entry, pdfPath);
                            }
                        }
                    }
                    // Clear also empties the name, so the name is set again right after. It does
                    // not reset stationeryPages, perc, stopOnError, keepInfo, keepDate or the
                    // multi-stationery settings; those keep their values unless the package sets
                    // them.
                    Clear(false);
                    Name = name;

                    XmlDocument xd = new XmlDocument();
                    // The .pmx and .cmx files are required: if either is missing, Load throws and
                    // Import returns that message. The .etx and .ebx files are optional.
                    xd.Load(extractFolder + "\\" + name + ".pmx");
                    MdxCat cat = new MdxCat();
                    XmlDocument xd1 = new XmlDocument();
                    xd1.Load(extractFolder + "\\" + name + ".cmx");
                    cat.FromXml(xd1.DocumentElement);
                    // Template XML, category settings and the extracted PDF path are merged into
                    // this object. pdfPath stays empty when the package held no PDF.
                    SetXml(xd.DocumentElement, cat, pdfPath);
                    if (File.Exists(extractFolder + "\\" + name + ".etx"))
                    {
                        XmlDocument xde = new XmlDocument();
                        xde.Load(extractFolder + "\\" + name + ".etx");
                        // The e-mail file is used only when its root element is "email-template";
                        // otherwise it is silently skipped.
                        if (xde.DocumentElement.Name == "email-template")
                        {
                            EmailSettings.LoadXml(xde.DocumentElement);
                        }
                    }
                    if (File.Exists(extractFolder + "\\" + name + ".ebx"))
                    {
                        // Read after the .etx settings, so this HTML body replaces any body those
                        // settings set.
                        EmailSettings.HtmlBody = File.ReadAllText(extractFolder + "\\" + name + ".ebx");
                    }
                    // Writes the converted template to GetFolder() under the import name. Its
                    // message becomes the result.
                    error = Save();
                }
                // Runs for every extension, so a file that is neither .pmdx nor .zip only sets the
                // name and returns an empty string.
                this.name = name;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return error;
        }
        /// <summary>
        /// Converts an older template root named "ZalvoVel-template"; any other root is ignored and
        /// nothing changes. It adds one layout called "Imported", copies split, position,
        /// condition, stationery, signing and metadata settings, and takes output settings from the
        /// category. It then builds one field per category area whose name matches a template area.
        /// Geometry is divided by 25.4, the millimetres in an inch.
        /// </summary>
        void SetXml(XmlElement el, MdxCat category, string pdf)
        {
            if (el.Name == "ZalvoVel-template")
            {
                Anchorage anch = new Anchorage();
                List<Area> areas = new List<Area>();
                MdxLayout layout = new MdxLayout("Imported");
                // The layout is added before any field is created, so AddField gives this layout
                // an area for every imported field.
                Layouts.Add(layout);
                if (el["anchorage"] != null)
                {
                    anch.Load(el["anchorage"]);
                }

                XmlElement xSplit = el["split"];
                if (xSplit != null)
                {
                    XmlAttribute s1 = xSplit.Attributes["split-document"];
                    // These older split attributes count only the exact text "true". Any other
                    // value leaves the flag as Clear set it, which is false.
                    if (s1 != null && s1.Value == "true")
                    {
                        SplitDocument = true;
                    }
                    XmlAttribute s2 = xSplit.Attributes["remove-blank"];
                    if (s2 != null && s2.Value == "true")
                    {
                        RemoveBlank = true;
                    }
                    XmlAttribute s3 = xSplit.Attributes["remove-pages"];
                    if (s3 != null && s3.Value == "true")
                    {
                        RemovePages = true;
                    }
                    XmlAttribute s4 = xSplit.Attributes["pages"];
                    if (s4 != null)
                    {
                        // int.Parse throws on a non-numeric value, and Import returns that
                        // message.
                        Pages =int.Parse(s4.Value);
                    }
                    XmlAttribute s5 = xSplit.Attributes["split-pages"];
                    if (s5 != null && s5.Value == "true")
                    {
                        SplitPages = true;
                    }
                    XmlAttribute s6 = xSplit.Attributes["split-on-change"];
                    if (s6 != null && s6.Value == "true")
                    {
                        SplitOnChange = true;
                    }
                    XmlAttribute s7 = xSplit.Attributes["split-on-condition"];
                    if (s7 != null && s7.Value == "true")
                    {
                        SplitOnCondition = true;
                    }
                    XmlAttribute s8 = xSplit.Attributes["split-area"];
                    if (s8 != null)
                    {
                        SplitArea = s8.Value;
                    }
                    XmlAttribute s9 = xSplit.Attributes["split-page-count"];
                    if (s9 != null)
                    {
                        SplitCount = int.Parse(s9.Value);
                    }
                }

                XmlElement xp = el["properties"];
                if (xp != null)
                {
                    XmlAttribute p7 = xp.Attributes["horz-position"];
                    if (p7 != null)
                    {
                        string str = p7.Value;
                        // Example: "Right" becomes 2, "CENTER" becomes 1. A missing attribute also
                        // gives 1.
                        if (str.ToLower() == "left") { HorzPosition = 0; }
                        else if (str.ToLower() == "right") { HorzPosition = 2; }
                        else { HorzPosition = 1; }
                    }
                    else { HorzPosition = 1; }
                    XmlAttribute p8 = xp.Attributes["vert-position"];
                    if (p8 != null)
                    {
                        string str = p8.Value;
                        if (str.ToLower() == "top") { VertPosition = 0; }
                        else if (str.ToLower() == "bottom") { VertPosition = 2; }
                        else { VertPosition = 1; }
                    }
                    else { VertPosition = 1; }
                    XmlAttribute p9 = xp.Attributes["tolerance"];
                    // The invariant culture makes "0.5" read the same on a German system. A
                    // missing attribute gives 1.
                    if (p9 != null) { Tolerance = Single.Parse(p9.Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat); }
                    else { Tolerance = 1F; }
                    XmlAttribute p10 = xp.Attributes["min-height"];
                    if (p10 != null) { MinHeight = Single.Parse(p10.Value, System.Globalization.CultureInfo.InvariantCulture.NumberFormat); }
                    else { MinHeight = 0F; }
                }

                // An "OR" condition is made the single child of the cleared root. Both the
                // ordinary and the split condition blocks load into it.
                MdxCondition root = new MdxCondition("", "OR", "", "", "", false, "", false, 2);
                Condition.Clear();
                Condition.AddCondition(root);
                XmlElement xc = el["conditions"];
                if (xc != null)
                {
                    // Tags each condition with a type letter before loading: "D" for this block,
                    // "S" for split conditions and "G" for sliding ones.
                    SetConditionType(xc, "D");
                    MdxCondition.LoadConditions(xc, root);
                }
                if (el["split-conditions"] != null)
                {
                    SetConditionType(el["split-conditions"], "S");
                    MdxCondition.LoadConditions(el["split-conditions"], root);
                }
                // Condition is emptied again when the two blocks above gave the OR condition no
                // children.
                if (root.Conditions.Length == 0) { Condition.Clear(); }
                if (el["sliding-conditions"] != null)
                {
                    SetConditionType(el["sliding-conditions"], "G");
                    MdxCondition.LoadConditions(el["sliding-conditions"], root);
                }

                // Takes the path of the PDF extracted under the user's documents, or an empty
                // string when the package held no PDF.
                layout.Prototype = pdf;

                XmlElement xa = el["areas"];
                if (xa != null)
                {
                    foreach (XmlElement xe in xa.ChildNodes)
                    {
                        // Only "area" elements that carry a name attribute become Area objects.
                        // They are matched to category areas by name further down.
                        if (xe.Name == "area" && xe.Attributes["name"] != null)
                        {
                            Area area = new Area(xe);
                            areas.Add(area);
                        }
                    }
                }

                XmlAttribute x2 = el.Attributes["e-mail"];
                // Root attributes of the older format use "yes", unlike the "true" used inside the
                // split element.
                if (x2 != null) { this.EmailSettings.EnableEmail = (x2.Value == "yes"); }
                XmlAttribute x9 = el.Attributes["use-underlay"];
                if (x9 != null) { UseUnderlay = (x9.Value == "yes"); }
                XmlAttribute x10 = el.Attributes["underlay-path"];
                if (x10 != null) { UnderlayPath = x10.Value; }
                XmlAttribute x11 = el.Attributes["use-overlay"];
                if (x11 != null) { UseOverlay = (x11.Value == "yes"); }
                XmlAttribute x12 = el.Attributes["overlay-path"];
                if (x12 != null) { OverlayPath = x12.Value; }
                XmlAttribute x13 = el.Attributes["stationery-method"];
                // TryParse leaves 0 when the text is not a number, so an unreadable value sets 0.
                if (x13 != null) { int c = 0; Int32.TryParse(x13.Value, out c); StationeryMethod = c; }
                XmlAttribute x14 = el.Attributes["stationery-pages"];
                if (x14 != null) { int c = 0; Int32.TryParse(x14.Value, out c); StationeryPages = c; }
                XmlAttribute x15 = el.Attributes["sign-document"];
                if (x15 != null) { SignDocument = (x15.Value == "yes"); }
                XmlAttribute x16 = el.Attributes["pdfa"];
                if (x16 != null) { Pdfa = int.Parse(x16.Value); }
                XmlAttribute x17 = el.Attributes["certificate"];
                if (x17 != null) { Certificate = x17.Value; }
                XmlAttribute x20 = el.Attributes["contact-info"];
                if (x20 != null) { CertContactInfo = x20.Value; }
                XmlAttribute x18 = el.Attributes["certificate-location"];
                // Assigns the field directly, which has the same effect as the CertLocation
                // setter.
                if (x18 != null) { certLocation = x18.Value; }
                XmlAttribute x19 = el.Attributes["certificate-reason"];
                if (x19 != null) { CertReasson = x19.Value; }
                XmlAttribute x21 = el.Attributes["certificate-image"];
                if (x21 != null) { CertImage = x21.Value; }
                XmlAttribute x22 = el.Attributes["certificate-x"];
                XmlAttribute x23 = el.Attributes["certificate-y"];
                // The position is set only when both coordinates are present; each unreadable one
                // becomes 0.
                if (x22 != null && x23 != null)
                {
                    int n11 = 0;
                    int n12 = 0;
                    Int32.TryParse(x22.Value, out n11);
                    Int32.TryParse(x23.Value, out n12);
                    CertPosition = new Point(n11, n12);
                }
                XmlAttribute x25 = el.Attributes["certificate-alignement"];
                if (x25 != null) { int n = 0; Int32.TryParse(x25.Value, out n); CertAlignement = n; }
                XmlAttribute x26 = el.Attributes["certificate-w"];
                XmlAttribute x27 = el.Attributes["certificate-h"];
                // The size needs both attributes; for example "120" and "40" give Size(120, 40).
                if (x26 != null && x27 != null)
                {
                    int n1 = 0;
                    int n2 = 0;
                    Int32.TryParse(x26.Value, out n1);
                    Int32.TryParse(x27.Value, out n2);
                    CertSize = new Size(n1, n2);
                }
                XmlAttribute x28 = el.Attributes["certificate-mode"];
                if (x28 != null) { int n = 0; Int32.TryParse(x28.Value, out n); CertMode = n; }
                XmlAttribute x29 = el.Attributes["certificate-percent"];
                if (x29 != null) { int n = 0; Int32.TryParse(x29.Value, out n); CertPerc = n; }
                XmlAttribute x30 = el.Attributes["certificate-visible"];
                if (x30 != null) { certVisible = (x30.Value == "yes"); }
                XmlAttribute x31 = el.Attributes["certificate-page"];
                // TryParse overwrites n with 0 when parsing fails, so an unreadable page becomes 0
                // rather than the initial 1.
                if (x31 != null) { int n = 1; Int32.TryParse(x31.Value, out n); CertPage = n; }

                XmlAttribute x32 = el.Attributes["meta-author"];
                if (x32 != null) { MetaAuthor = x32.Value; }
                XmlAttribute x33 = el.Attributes["meta-subject"];
                if (x33 != null) { MetaSubject = x33.Value; }
                XmlAttribute x34 = el.Attributes["meta-keywords"];
                if (x34 != null) { MetaKeywords = x34.Value; }
                XmlAttribute x35 = el.Attributes["meta-creator"];
                if (x35 != null) { MetaCreator = x35.Value; }
                XmlAttribute x36 = el.Attributes["meta-title"];
                if (x36 != null) { MetaTitle = x36.Value; }

                XmlAttribute x37 = el.Attributes["group-top"];
                if (x37 != null) 
                {
                    // TryParse replaces the starting value with the parsed one, or with 0 when
                    // parsing fails. Example: "254" gives a SlidingTop of 10.
                    int n = (int)layout.SlidingTop;
                    Int32.TryParse(x37.Value, out n);
                    layout.SlidingTop = n / 25.4F;
                }
                XmlAttribute x38 = el.Attributes["group-bottom"];
                if (x38 != null) 
                {
                    int n = (int)layout.SlidingBottom;
                    Int32.TryParse(x38.Value, out n);
                    // SlidingBottom is taken from the PageSize.Width of the first collected area,
                    // or 293 when no areas were read, then divided by 25.4. Example: 293 gives
                    // about 11.54.
                    float height = 293F;
                    if (areas.Count > 0)
                    {
                        height = areas[0].PageSize.Width;
                    }
                    layout.SlidingBottom = height / 25.4F; 
                }
                XmlAttribute x39 = el.Attributes["skip-group"];
                if (x39 != null) { SkipGroup = (x39.Value == "yes"); }

                // "group-rect" holds four invariant-culture numbers separated by ';'. Example:
                // "10;20;100;50" gives a rectangle at (10,20) of size 100x50. Any other count of
                // parts, or any part that fails to parse, leaves the rectangle empty, and an empty
                // rectangle contains no area rectangle.
                RectangleF slidingGroup = RectangleF.Empty;
                XmlAttribute x90 = el.Attributes["group-rect"];
                if (x90 != null)
                {
                    string[] vals = x90.Value.Split(';');
                    if (vals.Length == 4)
                    {
                        float sx, sy, sw, sh;
                        if (float.TryParse(vals[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out sx) &&
                            float.TryParse(vals[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out sy) &&
                            float.TryParse(vals[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out sw) &&
                            float.TryParse(vals[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out sh))
                        {
                            slidingGroup = new RectangleF(sx, sy, sw, sh);
                        }
                    }
                }

                // Output, index and OCR settings come from the category file, not from the
                // template XML.
                OutputFolder = category.OutputFolder;
                DataFolder = category.DataFolder;
                OutputLink = category.OutputLink;
                OutputXml = category.OutputXml;
                IdxSyntax = category.IdxSyntax;
                IdxExt = category.IdxExt;
                IdxSep = category.IdxSep;
                IdxDelim = category.IdxDelim;
                IdxHeader = category.IdxHeader;
                CsvName = category.CsvName;
                SingleCsv = category.SingleCsv;
                FileName = category.FileName;
                // Separator text becomes the same codes DefaultSeparators uses. Decimal "," gives
                // 1 and anything else 0. Thousands "," gives 2, "." gives 1, and anything else 0.
                DecimalSeparator = (category.DecimalSeparator == ",")?1:0;
                ThousandsSeparator = (category.ThousandsSeparator == ",") ? 2 : (category.ThousandsSeparator == ".") ? 1 : 0;
                OcrResolution = category.OcrResolution;
                OcrLanguage = category.OcrLanguage;

                // Every category area is compared with every template area by exact,
                // case-sensitive name. Only matching pairs produce a field, so an area present in
                // one file only is dropped. Two template areas with the same name produce two
                // fields.
                foreach (MdxCatArea area in category.GetAreas())
                {
                    foreach (Area oldArea in areas)
                    {
                        if (oldArea.Name == area.Name)
                        {
                            MdxField field = new MdxField(oldArea.Name);

                            field.Additional = area.Additional;
                            field.BlockEnd = area.BlockEnd;
                            field.BlockStart = area.BlockStart;
                            field.DateIn = area.DateIn;
                            field.DateOut = area.DateOut;
                            // The default value comes from the template area; every other text
                            // rule comes from the category area.
                            field.DefValue = oldArea.DefaultText;
                            field.IgnoreCase = area.IgnoreCase;
                            field.Regex = area.Regex;
                            field.RemoveSpaces = area.RemoveSpaces;
                            field.RemoveZero = area.RemoveZero;
                            foreach (string k in area.Replace.Keys)
                            {
                                field.Replace.Add(k, area.Replace[k]);
                            }
                            // An area counts as sliding when the group rectangle wholly contains
                            // its rectangle. Both use the same units from the older file.
                            field.Sliding = slidingGroup.Contains(oldArea.Rect);
                            field.Substring = area.Substring;
                            field.SubstringFrom = area.SubstringFrom;
                            field.SubstringTo = area.SubstringTo;
                            field.TrimEnd = area.TrimEnd;
                            field.TrimStart = area.TrimStart;
                            field.Type = area.Type;

                            // Adding the field also creates its area in the "Imported" layout and
                            // in the default layout, which is why GetArea below can find it.
                            AddField(field);

                            MdxFieldLayout layoutArea = layout.GetArea(field.Name);

                            // An anchor whose own area is this field marks the field as a search
                            // anchor. If the field also appears in some anchor's Anchored list,
                            // that anchor's settings are copied and SearchAnchor is cleared. The
                            // break ends only the inner list, so a later anchor can still change
                            // these values.
                            foreach (Anchor a in anch.SearchAnchors)
                            {
                                if (a.Area == field.Name)
                                {
                                    layoutArea.SearchAnchor = true;
                                }
                                foreach (string anchored in a.Anchored)
                                {
                                    if (anchored == field.Name)
                                    {
                                        layoutArea.Anchor = a.Area;
                                        layoutArea.AnchorText = a.Text;
                                        layoutArea.AnchorWild = a.AnchorWild;
                                        layoutArea.AnchorZoom = a.AnchorZoom;
                                        layoutArea.AnchorToler = a.AnchorToler;
                                        layoutArea.AnchorDistance = a.Distance;
                                        layoutArea.AnchorPerc = a.AnchorPerc;
                                        layoutArea.AnchorInst = a.AnchorInst;
                                        layoutArea.AnchorInst = a.AnchorInst;
                                        layoutArea.Pages = a.Pages;
                                        layoutArea.SearchAnchor = false;
                                        break;
                                    }
                                }
                            }


                            layoutArea.Name = oldArea.Name;
                            // Position, page and size are copied only for areas with a positive
                            // width and height. Other areas keep whatever the layout gave them and
                            // can later be filled by UseDefault.
                            if (oldArea.Rect.Width > 0 && oldArea.Rect.Height > 0)
                            {
                                // The stored page is one higher than the page number in the
                                // imported area.
                                layoutArea.Page = oldArea.Page + 1;
                                // The area named as the page area becomes the page anchor, and its
                                // anchor text is replaced by the page text.
                                layoutArea.PageAnchor = layoutArea.Name == anch.PageArea;
                                if (layoutArea.PageAnchor)
                                {
                                    layoutArea.AnchorText = anch.PageText;
                                }

                                layoutArea.PageSize = new SizeF(oldArea.PageSize.Width, oldArea.PageSize.Height);
                                // Millimetres to inches on each edge: an X of 50.8 becomes 2.
                                layoutArea.Rect = new RectangleF(oldArea.Rect.X / 25.4F,
                                    oldArea.Rect.Y / 25.4F, oldArea.Rect.Width / 25.4F, oldArea.Rect.Height / 25.4F);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Walks the element tree and adds a "type" attribute with the given letter to each element
        /// named "Condition". Other elements are searched recursively; a "Condition" element's own
        /// children are not visited.
        /// </summary>
        void SetConditionType(XmlElement el, string type)
        {
            foreach (XmlNode nd in el.ChildNodes)
            {
                XmlElement cel = nd as XmlElement;
                if (cel.Name == "Condition")
                {
                    XmlAttribute a = el.OwnerDocument.CreateAttribute("type");
                    a.Value = type;
                    cel.Attributes.Append(a);
                }
                else
                {
                    SetConditionType(cel, type);
                }
            }
        }

        /// <summary>
        /// Copies the last saved file, overwriting the target, so unsaved in-memory changes are not
        /// part of the export. A missing saved file returns the copy's error message.
        /// </summary>
        public string Export(string filePath)
        {
            string path = GetFolder() + name + ".pmdx";
            try
            {
                File.Copy(path, filePath, true);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return "";
        }
        /// <summary>
        /// Serializes every setting as an attribute of the given root, with booleans as "yes"/"no"
        /// and floats in the invariant culture. Nested settings go into child elements: barcodes,
        /// e-mail, merge settings, multistationaries, one mdx-field per field, conditions, the
        /// default layout and the layouts. LoadXml reads the same attribute names, so a rename must
        /// be made in both methods. The older names read by SetXml are separate from these.
        /// </summary>
        void SaveXml(XmlElement xe)
        {
            XmlElement el;
            // Each attribute follows the same pattern: create and append it, then set its value by
            // name.
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("output"));
            xe.Attributes["output"].Value = outputFolder;
            el = xe.OwnerDocument.CreateElement("barcodes");
            barcodeData.SaveXml(el);
            xe.AppendChild(el);

            el = xe.OwnerDocument.CreateElement("e-mail");
            emailSettings.SaveXml(el);
            xe.AppendChild(el);

            el = xe.OwnerDocument.CreateElement("merge-settings");
            xe.AppendChild(el);
            // The element is appended before MergeSettings writes into it.
            mergeResult.ToXml(el);

            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("date-format"));
            xe.Attributes["date-format"].Value = dateFormat;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("time-format"));
            xe.Attributes["time-format"].Value = timeFormat;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("data"));
            xe.Attributes["data"].Value = dataFolder;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("output-link"));
            xe.Attributes["output-link"].Value = outputLink;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("output-xml"));
            xe.Attributes["output-xml"].Value = (outputXml) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("remove-white"));
            xe.Attributes["remove-white"].Value = (white) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("perc-white"));
            // Written in the invariant culture so LoadXml's invariant parse reads it back the same
            // on any locale; 5.5 is stored as "5.5".
            xe.Attributes["perc-white"].Value = perc.ToString(System.Globalization.CultureInfo.InvariantCulture);
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("idx-syntax"));
            xe.Attributes["idx-syntax"].Value = idxSyntax;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("ocr-settings"));
            xe.Attributes["ocr-settings"].Value = ocrSettings.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("idx-extension"));
            xe.Attributes["idx-extension"].Value = idxExt;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("idx-separator"));
            xe.Attributes["idx-separator"].Value = idxSep;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("idx-delimiter"));
            xe.Attributes["idx-delimiter"].Value = idxDelim;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("idx-header"));
            xe.Attributes["idx-header"].Value = (idxHeader) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("single-csv"));
            xe.Attributes["single-csv"].Value = (singleCsv) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("csv-name"));
            xe.Attributes["csv-name"].Value = csvName;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("file"));
            xe.Attributes["file"].Value = fileName;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("decimal-separator"));
            // The separators are stored as integer codes, not as characters.
            xe.Attributes["decimal-separator"].Value = decimalSeparator.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("thousands-separator"));
            xe.Attributes["thousands-separator"].Value = thousandsSeparator.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("ocr-resolution"));
            xe.Attributes["ocr-resolution"].Value = ocrResolution.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("ocr-language"));
            // Stored as the enum member's name; LoadXml parses it back ignoring case.
            xe.Attributes["ocr-language"].Value = ocrLanguage.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("stop-on-error"));
            xe.Attributes["stop-on-error"].Value = (stopOnError) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("tolerance"));
            xe.Attributes["tolerance"].Value = tolerance.ToString(System.Globalization.CultureInfo.InvariantCulture);
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("check-text"));
            xe.Attributes["check-text"].Value = checkText ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("min-height"));
            xe.Attributes["min-height"].Value = minHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("template-horz-position"));
            xe.Attributes["template-horz-position"].Value = horzPosition.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("template-vert-position"));
            xe.Attributes["template-vert-position"].Value = vertPosition.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("skip-group"));
            xe.Attributes["skip-group"].Value = (skipGroup) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("keep-info"));
            xe.Attributes["keep-info"].Value = (keepInfo) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("keep-date"));
            xe.Attributes["keep-date"].Value = (keepDate) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("use-underlay"));
            xe.Attributes["use-underlay"].Value = (useUnderlay) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("use-overlay"));
            xe.Attributes["use-overlay"].Value = (useOverlay) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("sign-document"));
            xe.Attributes["sign-document"].Value = (signDocument) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("pdfa"));
            xe.Attributes["pdfa"].Value = pdfa.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-visible"));
            xe.Attributes["certificate-visible"].Value = (certVisible) ? "yes" : "no";
            
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("multi-stationery"));
            xe.Attributes["multi-stationery"].Value = (multiStationery) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("multi-error"));
            xe.Attributes["multi-error"].Value = multiError;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("multi-ignore"));
            xe.Attributes["multi-ignore"].Value = (multiIgnore) ? "yes" : "no";
            
            // One "multistationery" child per list entry, in list order. LoadXml rebuilds the list
            // from these children.
            XmlElement mse = xe.OwnerDocument.CreateElement("multistationaries");
            xe.AppendChild(mse);
            foreach (MultiStationery ms in multiStationaries)
            {
                XmlElement mset = xe.OwnerDocument.CreateElement("multistationery");
                ms.ToXml(mset);
                mse.AppendChild(mset);
            }


            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("underlay-path"));
            xe.Attributes["underlay-path"].Value = underlayPath;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("overlay-path"));
            xe.Attributes["overlay-path"].Value = overlayPath;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate"));
            xe.Attributes["certificate"].Value = certificate;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-info"));
            xe.Attributes["certificate-info"].Value = certContactInfo;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-location"));
            xe.Attributes["certificate-location"].Value = certLocation;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-reason"));
            xe.Attributes["certificate-reason"].Value = certReasson;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-image"));
            xe.Attributes["certificate-image"].Value = certImage;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("metadata-title"));
            xe.Attributes["metadata-title"].Value = metaTitle;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("metadata-author"));
            xe.Attributes["metadata-author"].Value = metaAuthor;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("metadata-subject"));
            xe.Attributes["metadata-subject"].Value = metaSubject;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("metadata-keywords"));
            xe.Attributes["metadata-keywords"].Value = metaKeywords;
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("metadata-creator"));
            xe.Attributes["metadata-creator"].Value = metaCreator;

            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("stationery-method"));
            xe.Attributes["stationery-method"].Value = stationeryMethod.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("stationery-pages"));
            xe.Attributes["stationery-pages"].Value = stationeryPages.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-align"));
            xe.Attributes["certificate-align"].Value = certAlignement.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-page"));
            xe.Attributes["certificate-page"].Value = certPage.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-fit"));
            xe.Attributes["certificate-fit"].Value = certFitMode.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-zoom"));
            xe.Attributes["certificate-zoom"].Value = certZoomPerc.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-position-x"));
            xe.Attributes["certificate-position-x"].Value = certPosition.X.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-position-y"));
            xe.Attributes["certificate-position-y"].Value = certPosition.Y.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-size-w"));
            xe.Attributes["certificate-size-w"].Value = certSize.Width.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("certificate-size-h"));
            xe.Attributes["certificate-size-h"].Value = certSize.Height.ToString();

            // One "mdx-field" element per field in list order. LoadXml keeps that order and drops
            // later duplicates.
            foreach (MdxField field in fieldList)
            {
                XmlElement fel = xe.OwnerDocument.CreateElement("mdx-field");
                field.SaveXml(fel);
                xe.AppendChild(fel);
            }
            // An existing "conditions" element is emptied before writing, so calling this on a
            // reused element does not duplicate conditions. Save always passes a new root, so
            // there it is always created.
            el = xe["conditions"];
            if (el == null)
            {
                el = xe.OwnerDocument.CreateElement("conditions");
                xe.AppendChild(el);
            }
            else { el.RemoveAll(); }
            MdxCondition.SaveConditions(el, condition);
            el = xe["default-layout"];
            if (el == null)
            {
                el = xe.OwnerDocument.CreateElement("default-layout");
                xe.AppendChild(el);
            }
            // The layouts receive the current field array, so their XML is written against this
            // template's fields.
            defaultLayout.ToXml(el, fieldList.ToArray());
            el = xe["layouts"];
            if (el == null)
            {
                el = xe.OwnerDocument.CreateElement("layouts");
                xe.AppendChild(el);
            }
            else { el.RemoveAll(); }
            foreach (MdxLayout layout in layouts)
            {
                XmlElement lel = xe.OwnerDocument.CreateElement("layout");
                layout.ToXml(lel, fieldList.ToArray());
                el.AppendChild(lel);
            }

            // Split settings are written last, under names that differ from the older import
            // format; for example splitOnChange is stored as "split-changes".
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("split"));
            xe.Attributes["split"].Value = (splitDocument) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("remove-blank"));
            xe.Attributes["remove-blank"].Value = (removeBlank) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("remove-pages"));
            xe.Attributes["remove-pages"].Value = (removePages) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("pages"));
            xe.Attributes["pages"].Value = pages.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("split-pages"));
            xe.Attributes["split-pages"].Value = (splitPages) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("split-changes"));
            xe.Attributes["split-changes"].Value = (splitOnChange) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("split-condition"));
            xe.Attributes["split-condition"].Value = (splitOnCondition) ? "yes" : "no";
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("split-count"));
            xe.Attributes["split-count"].Value = splitCount.ToString();
            xe.Attributes.Append(xe.OwnerDocument.CreateAttribute("split-area"));
            xe.Attributes["split-area"].Value = splitArea;
        }

        /// <summary>
        /// Reads the attributes and children that SaveXml writes. Most attributes are assigned only
        /// when present, so absent ones keep this object's earlier values. The multi-stationery
        /// settings, fields, conditions and layouts are reset and rebuilt, and the merge settings
        /// are cleared when their element is missing. int.Parse and float.Parse throw on malformed
        /// numbers, which stops loading partway through; Load returns that message.
        /// </summary>
        void LoadXml(XmlElement xe, Dictionary<string, byte[]> layoutsData)
        {
            XmlElement el = xe["barcodes"];
            if (el != null) { barcodeData.LoadXml(el); }
            
            XmlElement el2 = xe["e-mail"];
            if (el2 != null)
            {
                emailSettings.LoadXml(el2);
            }
            if (xe.HasAttribute("output"))
            {
                outputFolder = xe.Attributes["output"].Value;
            }
            XmlElement el3 = xe["merge-settings"];
            if (el3 != null)
            {
                mergeResult.FromXml(el3);
            }
            else
            {
                // With no merge element the merge settings are cleared with true, the same
                // argument Clear receives for a new template.
                mergeResult.Clear(true);
            }
           
            if (xe.HasAttribute("date-format")) { dateFormat = xe.Attributes["date-format"].Value; }
            if (xe.HasAttribute("time-format")) { timeFormat = xe.Attributes["time-format"].Value; }
            if (xe.HasAttribute("data")) { dataFolder = xe.Attributes["data"].Value; }
            if (xe.HasAttribute("output-link"))
            {
                outputLink = xe.Attributes["output-link"].Value.ToString();
                // Any output link other than the listed ones becomes "NONE".
                if (outputLink != "XLS" && outputLink != "IDX" && outputLink != "CSV" && outputLink != "XLS")
                {
                    outputLink = "NONE";
                }
            }
            if (xe.HasAttribute("output-xml")) { outputXml = (xe.Attributes["output-xml"].Value == "yes"); }
            if (xe.HasAttribute("remove-white")) { white = (xe.Attributes["remove-white"].Value == "yes"); }
            // Only a decimal point is allowed: "5.5" parses, while a leading sign or an exponent
            // throws.
            if (xe.HasAttribute("perc-white")) { perc = float.Parse(xe.Attributes["perc-white"].Value, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture); }
            if (xe.HasAttribute("idx-syntax")) { idxSyntax = xe.Attributes["idx-syntax"].Value; }

            if (xe.HasAttribute("ocr-settings")) { ocrSettings = int.Parse(xe.Attributes["ocr-settings"].Value); }
            if (xe.HasAttribute("idx-extension")) { idxExt = xe.Attributes["idx-extension"].Value; }
            if (xe.HasAttribute("idx-separator")) { idxSep = xe.Attributes["idx-separator"].Value; }
            if (xe.HasAttribute("idx-delimiter")) { idxDelim = xe.Attributes["idx-delimiter"].Value; }
            if (xe.HasAttribute("idx-header")) { idxHeader = (xe.Attributes["idx-header"].Value == "yes"); }
            if (xe.HasAttribute("single-csv")) { singleCsv = (xe.Attributes["single-csv"].Value == "yes"); }
            if (xe.HasAttribute("csv-name")) { csvName = xe.Attributes["csv-name"].Value; }
            if (xe.HasAttribute("file")) { fileName = xe.Attributes["file"].Value; }
            if (xe.HasAttribute("decimal-separator")) { decimalSeparator = int.Parse(xe.Attributes["decimal-separator"].Value); }
            if (xe.HasAttribute("thousands-separator")) { thousandsSeparator = int.Parse(xe.Attributes["thousands-separator"].Value); }
            if (xe.HasAttribute("ocr-resolution")) { ocrResolution = int.Parse(xe.Attributes["ocr-resolution"].Value); }
            if (xe.HasAttribute("ocr-language")) 
            {
                ocrLanguage = OcrLanguage.English;
                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", StringComparison.Ordinal))
                {
                    ocrLanguage = OcrLanguage.German;
                }
                // The stored name is matched ignoring case, so "german" and "German" both read as
                // the German member.
                Enum.TryParse<OcrLanguage>(xe.Attributes["ocr-language"].Value, true, out ocrLanguage);
            }
            if (xe.HasAttribute("stop-on-error")) { stopOnError = (xe.Attributes["stop-on-error"].Value == "yes"); }
            if (xe.HasAttribute("check-text")) { checkText = xe.Attributes["check-text"].Value == "yes"; }
            if (xe.HasAttribute("tolerance")) { tolerance = float.Parse(xe.Attributes["tolerance"].Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture); }
            if (xe.HasAttribute("min-height")) { minHeight = float.Parse(xe.Attributes["min-height"].Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture); }
            if (xe.HasAttribute("template-horz-position")) { horzPosition = int.Parse(xe.Attributes["template-horz-position"].Value); }
            if (xe.HasAttribute("template-vert-position")) { vertPosition = int.Parse(xe.Attributes["template-vert-position"].Value); }
            if (xe.HasAttribute("skip-group")) { skipGroup = (xe.Attributes["skip-group"].Value == "yes"); }
            if (xe.HasAttribute("keep-info")) { keepInfo = (xe.Attributes["keep-info"].Value == "yes"); }
            if (xe.HasAttribute("keep-date")) { keepDate = (xe.Attributes["keep-date"].Value == "yes"); }

            // These multi-stationery values fall back to false, empty and false when absent,
            // rather than keeping earlier values.
            if (xe.HasAttribute("multi-stationery")) { multiStationery = (xe.Attributes["multi-stationery"].Value == "yes"); } else { multiStationery = false; }
            
            if (xe.HasAttribute("multi-error")) 
            { 
                multiError = xe.Attributes["multi-error"].Value; 
            }
            else 
            {
                multiError = "";
            }
            if (xe.HasAttribute("multi-ignore"))
            {
                multiIgnore = xe.Attributes["multi-ignore"].Value == "yes";
            }
            else 
            {
                multiIgnore=false;
            }
            // Cleared even when the element is missing, so a template without it ends up with no
            // entries.
            multiStationaries.Clear();
            XmlElement mse = xe["multistationaries"];
            if (mse != null)
            {
                foreach(XmlElement msxe in mse.ChildNodes)
                {
                    MultiStationery ms = new MultiStationery();
                    ms.FromXml(msxe);
                    multiStationaries.Add(ms);
                }
            }


            if (xe.HasAttribute("use-underlay")) { useUnderlay = (xe.Attributes["use-underlay"].Value == "yes"); }
            if (xe.HasAttribute("use-overlay")) { useOverlay = (xe.Attributes["use-overlay"].Value == "yes"); }
            if (xe.HasAttribute("sign-document")) { signDocument = (xe.Attributes["sign-document"].Value == "yes"); }
            if (xe.HasAttribute("pdfa")) { pdfa = int.Parse(xe.Attributes["pdfa"].Value); }
            if (xe.HasAttribute("certificate-visible")) { certVisible = xe.Attributes["certificate-visible"].Value == "yes"; }
            if (xe.HasAttribute("underlay-path")) { underlayPath = xe.Attributes["underlay-path"].Value; }
            if (xe.HasAttribute("overlay-path")) { overlayPath = xe.Attributes["overlay-path"].Value; }
            if (xe.HasAttribute("certificate")) { certificate = xe.Attributes["certificate"].Value; }
            if (xe.HasAttribute("certificate-info")) { certContactInfo = xe.Attributes["certificate-info"].Value; }
            if (xe.HasAttribute("certificate-location")) { certLocation = xe.Attributes["certificate-location"].Value; }
            if (xe.HasAttribute("certificate-reason")) { certReasson = xe.Attributes["certificate-reason"].Value; }
            if (xe.HasAttribute("certificate-image")) { certImage = xe.Attributes["certificate-image"].Value; }
            if (xe.HasAttribute("metadata-title")) { metaTitle = xe.Attributes["metadata-title"].Value; }
            if (xe.HasAttribute("metadata-author")) { metaAuthor = xe.Attributes["metadata-author"].Value; }
            if (xe.HasAttribute("metadata-subject")) { metaSubject = xe.Attributes["metadata-subject"].Value; }
            if (xe.HasAttribute("metadata-keywords")) { metaKeywords = xe.Attributes["metadata-keywords"].Value; }
            if (xe.HasAttribute("metadata-creator")) { metaCreator = xe.Attributes["metadata-creator"].Value; }
            if (xe.HasAttribute("stationery-method")) { stationeryMethod = int.Parse(xe.Attributes["stationery-method"].Value); }
            if (xe.HasAttribute("stationery-pages")) { stationeryPages = int.Parse(xe.Attributes["stationery-pages"].Value); }
            if (xe.HasAttribute("certificate-align")) { certAlignement = int.Parse(xe.Attributes["certificate-align"].Value); }
            if (xe.HasAttribute("certificate-page")) { certPage = int.Parse(xe.Attributes["certificate-page"].Value); }
            if (xe.HasAttribute("certificate-fit")) { certFitMode = int.Parse(xe.Attributes["certificate-fit"].Value); }
            if (xe.HasAttribute("certificate-zoom")) { certZoomPerc = int.Parse(xe.Attributes["certificate-zoom"].Value); }
            // The position and size are set only when both attributes of a pair exist; each value
            // goes through int.Parse.
            if (xe.HasAttribute("certificate-position-x") && xe.HasAttribute("certificate-position-y"))
            {
                certPosition = new Point(int.Parse(xe.Attributes["certificate-position-x"].Value), int.Parse(xe.Attributes["certificate-position-y"].Value));
            }
            if (xe.HasAttribute("certificate-size-w") && xe.HasAttribute("certificate-size-h"))
            {
                certSize = new Size(int.Parse(xe.Attributes["certificate-size-w"].Value), int.Parse(xe.Attributes["certificate-size-h"].Value));
            }

            // Fields are added straight to fieldList, not through AddField, so layout areas come
            // only from the layout XML below. Names are compared trimmed and lower-cased and the
            // first one wins: " Total" and "total" keep only the first field.
            fieldList.Clear();
            foreach (XmlNode node in xe.ChildNodes)
            {
                if (node.Name == "mdx-field")
                {
                    MdxField field = MdxField.FromXml((XmlElement)node);
                    bool exists = false;
                    foreach (MdxField f in fieldList)
                    {
                        if (f.Name.ToLower().Trim() == field.Name.ToLower().Trim())
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                    {
                        fieldList.Add(field);
                    }
                }
            }

            // The root condition object is kept and refilled, so references to Condition stay
            // valid.
            condition.Clear();
            XmlElement xec = xe["conditions"];
            if (xec != null)
            {
                MdxCondition.LoadConditions(xec, condition);
            }
            XmlElement xde = xe["default-layout"];
            if (xde != null)
            {
                // The default layout is refilled in place and is not cleared first; what happens
                // to areas absent from the XML is up to MdxLayout.FromXml.
                defaultLayout.FromXml(xde, layoutsData);
            }
            layouts.Clear();
            XmlElement xe2 = xe["layouts"];
            if (xe2 != null)
            {
                foreach (XmlElement le in xe2.ChildNodes)
                {
                    if (le.Name == "layout")
                    {
                        // Every "layout" child needs a name attribute; without one the access
                        // throws and Load returns the message.
                        MdxLayout layout = new MdxLayout(le.Attributes["name"].Value);
                        // A true result from FromXml marks the template dirty, so the caller can
                        // see that the loaded file needs saving again.
                        if (layout.FromXml(le, layoutsData))
                        {
                            dirty = true;
                        }
                        layouts.Add(layout);
                    }
                }
            }
            if (xe.HasAttribute("split")) { splitDocument = (xe.Attributes["split"].Value=="yes"); }
            if (xe.HasAttribute("remove-blank")) { removeBlank = (xe.Attributes["remove-blank"].Value == "yes"); }
            if (xe.HasAttribute("remove-pages")) { removePages = (xe.Attributes["remove-pages"].Value == "yes"); }
            if (xe.HasAttribute("pages")) { pages = int.Parse(xe.Attributes["pages"].Value); }
            if (xe.HasAttribute("split-pages")) { splitPages = (xe.Attributes["split-pages"].Value == "yes"); }
            if (xe.HasAttribute("split-changes")) { splitOnChange = (xe.Attributes["split-changes"].Value == "yes"); }
            if (xe.HasAttribute("split-condition")) { splitOnCondition = (xe.Attributes["split-condition"].Value == "yes"); }
            if (xe.HasAttribute("split-count")) { splitCount = int.Parse(xe.Attributes["split-count"].Value); }
            if (xe.HasAttribute("split-area")) { splitArea = xe.Attributes["split-area"].Value; }
        }

        /// <summary>
        /// Restores most settings to their defaults and empties fields, layouts, conditions,
        /// barcodes, e-mail and name. outputXml becomes false here, although the field starts true.
        /// perc, stopOnError, keepInfo, keepDate, stationeryPages, the multi-stationery settings,
        /// the date and time formats and the default layout are not touched. addedNew is passed on
        /// to the merge settings.
        /// </summary>
        public void Clear(bool addedNew)
        {
            barcodeData.Barcodes.Clear();
            name = "";
            skipGroup = false;
            ocrSettings = 0;
            tolerance = 1000F;
            minHeight = 0F;
            horzPosition = 0;
            vertPosition = 0;
            fieldList.Clear();
            dirty = false;
            outputFolder = "";
            dataFolder = "";
            outputLink = "XLS";
            outputXml = false;
            white = false;
            idxSyntax = "";
            idxExt = "csv";
            idxSep = ";";
            idxDelim = "\"";
            idxHeader = true;
            csvName = "";
            singleCsv =  true;
            fileName = "%FILENAME%";
            ocrResolution = 300;
            // The OCR language follows the UI culture here, while DefaultSeparators follows the
            // formatting culture. Example: UI culture "de-CH" selects German.
            ocrLanguage = System.Threading.Thread.CurrentThread.CurrentUICulture.ToString().StartsWith("de") ? OcrLanguage.German:OcrLanguage.English;
            ClearFields();
            DefaultSeparators();
            layouts.Clear();
            condition.Clear();

            pdfa = 0;
            useUnderlay = false;
            underlayPath = "";
            useOverlay = false;
            overlayPath = "";
            stationeryMethod = 0;
            signDocument = false;
            certificate = "";
            certContactInfo = "";
            certLocation = "";
            certReasson = "";
            certImage = "";
            certPosition = Point.Empty;
            certAlignement = 0;
            certSize = Size.Empty;
            certVisible = false;
            certPage = 1;
            certFitMode = 0;
            certZoomPerc = 100;
            metaTitle = "";
            metaAuthor = "";
            metaSubject = "";
            metaKeywords = "";
            metaCreator = "ZalvoVel";

            emailSettings.Clear();
            splitDocument = false;
            removeBlank = false;
            removePages = false;
            pages = 1;
            splitPages = false;
            splitOnChange = false;
            splitOnCondition = false;
            splitCount = 1;
            splitArea = "";
            mergeResult.Clear(addedNew);
            checkText = false;
        }
        /// <summary>
        /// Sets both separator codes to 0 and sets the decimal code to 1 when the current culture
        /// name starts with "de". Example: "de-AT" gives 1 and 0, "en-US" gives 0 and 0.
        /// </summary>
        void DefaultSeparators()
        {
            decimalSeparator = 0;
            thousandsSeparator = 0;
            if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", StringComparison.Ordinal))
            {
                decimalSeparator = 1;
            }
        }
        /// <summary>
        /// Ends with a backslash so callers can append name+".pmdx" directly. The folder is not
        /// created here; GetTemplates creates it.
        /// </summary>
        public static string GetFolder()
        {
            return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\" + "ZalvoVel" + "\\";
        }
        /// <summary>
        /// Returns the full paths of the .pmdx files in the template folder. The folder is created
        /// first if missing, so the first call on a new machine returns an empty array.
        /// </summary>
        public static string[] GetTemplates()
        {
            string folder = GetFolder();
            if(!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return Directory.GetFiles(folder,"*.pmdx");
        }


        
        /// <summary>
        /// Output, index and OCR settings share these defaults with Clear, apart from outputXml,
        /// which Clear sets to false. SetXml copies them from an imported category.
        /// </summary>
        string outputFolder = "";
        MergeSettings mergeResult = new MergeSettings();
        string dataFolder = "";
        string outputLink = "XLS";
        bool outputXml = true;
        bool white = false;
        float perc = 5F;
        string idxSyntax = "";
        string idxExt = "csv";
        string idxSep = ";";
        string idxDelim = "\"";
        bool idxHeader = true;
        string csvName = "";
        bool singleCsv = true;
        string fileName = "%FILENAME%";
        int decimalSeparator = 0;
        int thousandsSeparator = 0;
        int ocrResolution = 300;
        OcrLanguage ocrLanguage = OcrLanguage.English;
        bool stopOnError = false;
        /// <summary>
        /// Ordered list of fields; SaveXml writes it in this order and passes it to every layout.
        /// Change it through AddField, DeleteField and RenameField so layout areas follow.
        /// </summary>
        List<MdxField> fieldList = new List<MdxField>();

        public string OutputFolder { get { return outputFolder; } set { outputFolder = value; } }
        public MergeSettings MergeResult { get { return mergeResult; } set { mergeResult = value; } }
        public string DataFolder { get { return dataFolder; } set { dataFolder = value; } }
        public string OutputLink { get { return outputLink; } set { outputLink = value; } }
        public bool OutputXml { get { return outputXml; } set { outputXml = value; } }
        public bool White { get { return white; } set { white = value; } }
        public float Perc { get { return perc; } set { perc = value; } }
        public string IdxSyntax { get { return idxSyntax; } set { idxSyntax = value; } }
        public string IdxExt { get { return idxExt; } set { idxExt = value; } }
        public string IdxSep { get { return idxSep; } set { idxSep = value; } }
        public string IdxDelim { get { return idxDelim; } set { idxDelim = value; } }
        public bool IdxHeader { get { return idxHeader; } set { idxHeader = value; } }
        public string CsvName { get { return csvName; } set { csvName = value; } }
        public bool SingleCsv { get { return singleCsv; } set { singleCsv = value; } }
        public string FileName { get { return fileName; } set { fileName = value; } }
        public int DecimalSeparator { get { return decimalSeparator; } set { decimalSeparator = value; } }
        public int ThousandsSeparator { get { return thousandsSeparator; } set { thousandsSeparator = value; } }
        public int OcrResolution { get { return ocrResolution; } set { ocrResolution = value; } }
        public OcrLanguage OcrLanguage { get { return ocrLanguage; } set { ocrLanguage = value; } }

      
        /// <summary>
        /// Returns a new field with the trimmed name but does not add it; AddField must be called
        /// to register it and create its layout areas.
        /// </summary>
        public MdxField CreateField(string name)
        {
            return new MdxField(name.Trim());
        }
        public void ClearFields()
        {
            fieldList.Clear();
        }
        /// <summary>
        /// Appends the field without looking for an existing field of that name. Each layout, then
        /// the default layout, gets an area under the field's name.
        /// </summary>
        public void AddField(MdxField field)
        {
            fieldList.Add(field);
            foreach (MdxLayout layout in layouts)
            {
                layout.AddArea(field.Name);
            }
            defaultLayout.AddArea(field.Name);
        }
        /// <summary>
        /// Finds the first field with exactly this name, case-sensitive, removes it, and deletes
        /// its area from every layout and from the default layout. An unknown name changes nothing.
        /// </summary>
        public void DeleteField(string name)
        {
            MdxField del = null;
            foreach (MdxField field in fieldList)
            {
                if (field.Name == name)
                {
                    del = field;
                    break;
                }
            }
            if (del != null)
            {
                fieldList.Remove(del);
                foreach (MdxLayout layout in layouts)
                {
                    layout.DeleteArea(del.Name);
                }
                defaultLayout.DeleteArea(del.Name);
            }
        }
        /// <summary>
        /// Fills gaps in each layout from the default layout. An empty prototype takes the
        /// default's prototype, and each area with an empty rectangle takes the page and rectangle
        /// of the default area with the same name. Example: a layout area "Total" with no rectangle
        /// gets the default "Total" page and rectangle, and areas with no default match stay empty.
        /// </summary>
        public void UseDefault()
        {
            foreach (MdxLayout layout in layouts)
            {
                if (layout.Prototype.Length == 0)
                {
                    layout.Prototype = defaultLayout.Prototype;
                }
                foreach (MdxFieldLayout area in layout.Areas)
                {
                    if (area.Rect.IsEmpty)
                    {
                        foreach (MdxFieldLayout deflayout in defaultLayout.Areas)
                        {
                            if (area.Name == deflayout.Name)
                            {
                                area.Page = deflayout.Page;
                                area.Rect = deflayout.Rect;
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Renames only the first field whose name matches exactly, then renames the matching area
        /// in every layout and in the default layout. If no field matches, nothing changes, layouts
        /// included.
        /// </summary>
        public void RenameField(string oldName, string newName)
        {
            foreach (MdxField field in fieldList)
            {
                if (field.Name == oldName)
                {
                    field.Name = newName;
                    foreach (MdxLayout layout in layouts)
                    {
                        layout.RenameArea(oldName, newName);
                    }
                    defaultLayout.RenameArea(oldName, newName);
                    return;
                }
            }
        }

        /// <summary>
        /// Filters fields by StampType: regular selects non-stamp fields, stamp selects stamp
        /// fields. Both true returns all fields in list order, and both false returns an empty
        /// array.
        /// </summary>
        public MdxField[] GetFields(bool regular, bool stamp)
        {
            List<MdxField> list = new List<MdxField>();
            foreach (MdxField f in fieldList)
            {
                if ((f.StampType && stamp) || (f.StampType == false && regular))
                {
                    list.Add(f);
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Saved as "stop-on-error"; Clear leaves this value unchanged.
        /// </summary>
        public bool StopOnError { get { return stopOnError; } set { stopOnError = value; } }
    }
}
