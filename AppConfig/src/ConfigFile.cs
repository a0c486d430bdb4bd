/*
 * Keeps application settings as an XML document with a Config root element, where each section is
 * a child element and each property is a grandchild. ConfigSection and ConfigProperty objects are
 * bound to those elements. A subclass declares its sections in InitConfig, which the constructor
 * calls after creating the empty root, so defaults exist before any file is read. Load swaps in
 * the file's document and rebinds every declared section to it, and Save writes the current
 * document out. The AppData and app-directory helpers build a path, create the folder where
 * needed, and call Load or Save.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AppConfig
{
    public class ConfigFile : System.Collections.IEnumerable
    {
        public event EventHandler Saving;
        public event EventHandler Saved;
        public event EventHandler Loading;
        public event EventHandler Loaded;

        private XmlDocument _XmlDoc = new XmlDocument();
        /// <summary>
        /// _Sections keeps declaration order for the int indexer and enumeration, while _SectionMap
        /// serves name lookup; every add or remove must change both.
        /// </summary>
        private List<ConfigSection> _Sections = new List<ConfigSection>();
        // keeping the map makes the look up times faster
        private Dictionary<string, ConfigSection> _SectionMap = new Dictionary<string, ConfigSection>();

        /// <summary>
        /// Rebinds each declared section to its same-named child of e. Sections the file lacks are
        /// rebuilt under the current _XmlDoc root, carrying over each property's name, type and
        /// value. Elements in the file with no declared section stay in the XML, so Save writes
        /// them back, but they get no ConfigSection.
        /// </summary>
        private void ReadFromXml(XmlElement e)
        {
            // if we find sections defined in code that don't have entries in the bound Xml
            // then we need to create them now.
            // this is messy but it's because while the class is alive sections can be added or removed
            // from the code in the constructor and this allows for it without breaking it all
            List<ConfigSection> fix = new List<ConfigSection>();
            foreach (ConfigSection s in _Sections)
            {
                if (e[s.Name] != null)
                    s.ReadFromXml(e[s.Name]);
                else
                    fix.Add(s);
            }

            // A rebuilt section is removed and appended again, so it moves to the end of _Sections
            // and its int index can change after Load.
            while (fix.Count > 0)
            {
                ConfigSection oldSec = fix[0];
                // remove it from the lists
                _Sections.Remove(oldSec);
                _SectionMap.Remove(oldSec.Name);

                // This must come after the old name leaves _SectionMap, since Dictionary.Add
                // throws on a name still present.
                ConfigSection newSec = AddSection(oldSec.Name);
                foreach (ConfigProperty prop in oldSec)
                    newSec.AddProperty(prop.Name, prop.Type, prop.Value);

                fix.RemoveAt(0);
            }
        }

        protected virtual void InitConfig()
        {
            // by default, don't initialize the config. This method is provided only so
            // child classes can initialize their config at startup
        }

        /// <summary>
        /// An unregistered name is a no-op.
        /// </summary>
        protected void RemoveSection(string sectionName)
        {
            ConfigSection section;
            if (!_SectionMap.TryGetValue(sectionName, out section) || section == null)
                return;

            _XmlDoc.DocumentElement.RemoveChild(section.XmlElement);
            _Sections.Remove(section);
            _SectionMap.Remove(section.Name);
        }

        /// <summary>
        /// Appends a new empty element to the current root, so the section is both in memory and in
        /// what Save writes. A name already in _SectionMap makes Dictionary.Add throw
        /// ArgumentException, and CreateElement throws XmlException for a name that is not a valid
        /// XML name.
        /// </summary>
        protected ConfigSection AddSection(string sectionName, bool machineDependent, string description)
        {
            XmlElement secElem = _XmlDoc.CreateElement(sectionName);
            _XmlDoc.DocumentElement.AppendChild(secElem);

            ConfigSection section = new ConfigSection(secElem);
            _Sections.Add(section);
            _SectionMap.Add(sectionName, section);

            section.IsMachineDependent = machineDependent;
            section.Description = description;

            return section;
        }

        protected ConfigSection AddSection(string sectionName)
        {
            return AddSection(sectionName, false, "");
        }

        /// <summary>
        /// The root must exist before InitConfig runs, since AddSection appends to
        /// _XmlDoc.DocumentElement.
        /// </summary>
        public ConfigFile()
        {
            _XmlDoc.LoadXml("<Config />");
            InitConfig();
        }

        public int Count
        {
            get { return _Sections.Count; }
        }

        public ConfigSection this[string sectionName]
        {
            get { return _SectionMap[sectionName]; }
        }

        public ConfigSection this[int index]
        {
            get { return _Sections[index]; }
        }

        protected virtual string ApplicationName
        {
            get { return ""; }
        }

        /// <summary>
        /// Stored as an attribute on the root element, so it travels with the saved file.
        /// </summary>
        public string MachineName
        {
            get
            {
                if (_XmlDoc.DocumentElement.HasAttribute("MachineName"))
                    return _XmlDoc.DocumentElement.Attributes["MachineName"].Value;

                return "";
            }
            set
            {
                if (_XmlDoc.DocumentElement.HasAttribute("MachineName"))
                    _XmlDoc.DocumentElement.Attributes["MachineName"].Value = value;
                else
                {
                    XmlAttribute attr = _XmlDoc.CreateAttribute("MachineName");
                    attr.Value = value;
                    _XmlDoc.DocumentElement.Attributes.Append(attr);
                }
            }
        }

        public bool HasMachineDependentSections
        {
            get { return GetMachineDependentSections().Length > 0; }
        }

        /// <summary>
        /// Builds a new array on each call, in declaration order; HasMachineDependentSections calls
        /// it only to test the length.
        /// </summary>
        public ConfigSection[] GetMachineDependentSections()
        {
            List<ConfigSection> deps = new List<ConfigSection>();
            foreach (ConfigSection section in _Sections)
            {
                if (section.IsMachineDependent)
                    deps.Add(section);
            }

            return deps.ToArray();
        }

        /// <summary>
        /// Every exception is swallowed, including parse errors in property values. If ReadFromXml
        /// fails partway, the previous document is restored and read back into the sections.
        /// </summary>
        public virtual void Load(string filePath)
        {
            try
            {
                try
                {
                    if (Loading != null) { Loading(this, new EventArgs()); }
                }
                catch { }

                // load into temp xml first, so if there is an error we don't fail at merging it
                XmlDocument doc2 = new XmlDocument();

                // A missing file is not an error: the current document and its defaults stay, and
                // only the machine name stamp and Loaded follow.
                if (System.IO.File.Exists(filePath))
                {
                    // If the file is not well-formed XML, doc2.Load throws before the swap,
                    // leaving the current document untouched.
                    doc2.Load(filePath);
                    // _XmlDoc must point at doc2 before ReadFromXml, because sections the file
                    // lacks are rebuilt under _XmlDoc's root and would otherwise land in the old
                    // document.
                    XmlDocument oldDoc = _XmlDoc;
                    _XmlDoc = doc2;
                    try
                    {
                        ReadFromXml(doc2.DocumentElement);
                    }
                    catch
                    {
                        _XmlDoc = oldDoc;
                        ReadFromXml(oldDoc.DocumentElement);
                        throw;
                    }
                }

                // A file without a MachineName attribute takes this computer's name.
                if (this.MachineName == "")
                    this.MachineName = System.Environment.MachineName;

                try
                {
                    if (Loaded != null) { Loaded(this, new EventArgs()); }
                }
                catch { }
            }
            catch { }
        }

        /// <summary>
        /// Unlike Load, only exceptions from the event handlers are caught here; a failure in
        /// _XmlDoc.Save, such as a missing folder or denied access, reaches the caller and Saved is
        /// not raised.
        /// </summary>
        public virtual void Save(string filePath)
        {
            try
            {
                if (Saving != null)
                {
                    Saving(this, new EventArgs());
                }
            }
            catch { }
            
            if (this.MachineName == "")
                this.MachineName = System.Environment.MachineName;

            _XmlDoc.Save(filePath);

            try
            {
                if (Saved != null)
                {
                    Saved(this, new EventArgs());
                }
            }
            catch { }
        }

        public static string AppData
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData); }
        }

        public static string CommonAppData
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData); }
        }

        public void LoadFromAppData(bool commonAppData, string filename)
        {
            if (ApplicationName == "")
                throw new Exception("Please override the ApplicationName property");

            // Trailing backslashes are trimmed so the join has exactly one separator. For
            // ApplicationName "MyApp" and the default filename, the path is the AppData folder
            // followed by \MyApp\MyApp.exe.xml.
            string appDataFolder = commonAppData ? CommonAppData.TrimEnd("\\".ToCharArray()) : AppData.TrimEnd("\\".ToCharArray());

            appDataFolder += "\\" + ApplicationName;
            // The folder is created even for a load, so a first run finds no file and keeps the
            // defaults.
            if (!System.IO.Directory.Exists(appDataFolder))
                System.IO.Directory.CreateDirectory(appDataFolder);

            string filePath = appDataFolder + "\\" + filename;

            Load(filePath);
        }

        public void SaveToAppData(bool commonAppData, string filename)
        {
            if (ApplicationName == "")
                throw new Exception("Please override the ApplicationName property");

            string appDataFolder = commonAppData ? CommonAppData.TrimEnd("\\".ToCharArray()) : AppData.TrimEnd("\\".ToCharArray());

            appDataFolder += "\\" + ApplicationName;
            if (!System.IO.Directory.Exists(appDataFolder))
                System.IO.Directory.CreateDirectory(appDataFolder);

            string filePath = appDataFolder + "\\" + filename;

            Save(filePath);
        }

        public void LoadFromAppData()
        {
            LoadFromAppData(false, ApplicationName + ".exe.xml");
        }

        public void SaveToAppData()
        {
            SaveToAppData(false, ApplicationName + ".exe.xml");
        }

        public void LoadFromAppDirectory()
        {
            string appFolder = NETCommon.Shell.Folders.GetCurrentProcessFolder();
            string appFilePath = System.IO.Path.Combine(appFolder, ApplicationName + ".exe.xml");

            Load(appFilePath);
        }

        public void SaveToAppDirectory()
        {
            string appFolder = NETCommon.Shell.Folders.GetCurrentProcessFolder();
            string appFilePath = System.IO.Path.Combine(appFolder, ApplicationName + ".exe.xml");

            Save(appFilePath);
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Sections.GetEnumerator();
        }

        #endregion
    }
}
