/*
 * Keeps per-folder enabled flags and a thread count, stored as XML in Settings.xml under the
 * common application data folder. Load merges the file into the in-memory dictionary and then
 * drops any folder the file does not list, using each Folder's Updated flag as the mark. Save
 * rewrites the folders element from the dictionary and sets the threads attribute on the root
 * element. Both retry file access up to 20 times with 200 ms pauses, so a briefly locked file is
 * waited out for about four seconds before the method gives up without reporting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Threading;

namespace ZalvoVel
{
    public class MdxSettings
    {
        /// <summary>
        /// Keyed by the folder name at the time it was added; renaming a stored Folder through its
        /// Name setter does not re-key it, so lookups still go by the old name.
        /// </summary>
        private Dictionary<string, Folder> folders = new Dictionary<string, Folder>();

        /// <summary>
        /// Used when Settings.xml has no threads attribute; Load overwrites it from the file and
        /// Save writes it back.
        /// </summary>
        private int threads = 5;
        public int Threads
        {
            get { return threads; }
            set { threads = value; }
        }

        public void ClearFolders()
        {
            folders.Clear();
        }

        public class Folder
        {
            /// <summary>
            /// Set by Load on each folder read from the file; folders still false after a load are
            /// removed from the dictionary.
            /// </summary>
            private bool updated = false;
            private string name = "";
            private bool enabled = false;

            public Folder(string name, bool enabled)
            {
                this.name = name;
                this.enabled = enabled;
            }

            public bool Updated
            {
                get { return updated; }
                set { updated = value; }
            }
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public bool Enabled
            {
                get { return enabled; }
                set { enabled = value; }
            }

            /// <summary>
            /// Returns null unless the element is named "folder" and has both name and enabled
            /// attributes. Enabled is true only for the exact text "yes", so "Yes" or "true" read
            /// as disabled.
            /// </summary>
            public static Folder FromXml(XmlElement e)
            {
                Folder folder = null;
                if (e != null && e.Name == "folder" && e.HasAttribute("name") && e.HasAttribute("enabled"))
                {
                    folder = new Folder(e.Attributes["name"].Value, e.Attributes["enabled"].Value == "yes");
                }
                return folder;
            }

            /// <summary>
            /// Appends a folder child with name and enabled="yes" or "no" to r, the same form
            /// FromXml reads back.
            /// </summary>
            public void ToXmlRoot(XmlElement r)
            {
                XmlElement e = r.OwnerDocument.CreateElement("folder");
                r.AppendChild(e);
                XmlAttribute a = r.OwnerDocument.CreateAttribute("name");
                a.Value = name;
                e.Attributes.Append(a);
                a = r.OwnerDocument.CreateAttribute("enabled");
                a.Value = (enabled) ? "yes" : "no";
                e.Attributes.Append(a);
            }
        }

        public static string GetMdxPath()
        {
            // Save expects this folder to exist already; nothing in this class creates it.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel";
        }

        /// <summary>
        /// An existing entry gets its enabled flag changed in place rather than being replaced, so
        /// its Updated mark is kept.
        /// </summary>
        public void AddFolder(string name, bool enabled)
        {
            if (folders.ContainsKey(name))
            {
                folders[name].Enabled = enabled;
            }
            else
            {
                folders.Add(name, new Folder(name, enabled));
            }
        }

        public int FolderCount
        {
            get { return folders.Count; }
        }

        /// <summary>
        /// For a known name, copies Enabled and Updated onto the stored instance and leaves f
        /// itself unstored; an unknown f is stored by reference. Null is ignored.
        /// </summary>
        public void AddFolder(Folder f)
        {
            if (f != null)
            {
                if (folders.ContainsKey(f.Name))
                {
                    folders[f.Name].Enabled = f.Enabled;
                    folders[f.Name].Updated = f.Updated;
                }
                else
                {
                    folders.Add(f.Name, f);
                }
            }
        }
        /// <summary>
        /// Unknown names count as disabled.
        /// </summary>
        public bool IsFolderEnabled(string name)
        {
            if (folders.ContainsKey(name))
            {
                return folders[name].Enabled;
            }
            return false;
        }

        /// <summary>
        /// Returns the stored instance, so changes to it change the settings directly; unknown
        /// names give null.
        /// </summary>
        public Folder GetFolder(string name)
        {
            if (folders.ContainsKey(name))
            {
                return folders[name];
            }
            return null;
        }
        /// <summary>
        /// Order follows dictionary enumeration, not the file order or any sort.
        /// </summary>
        public string[] GetFolderNames()
        {
            List<string> l = new List<string>();
            foreach (Folder f in this.folders.Values)
            {
                l.Add(f.Name);
            }
            return l.ToArray();
        }

        internal static void Log(string s)
        {
            System.IO.File.AppendAllText(@"C:\ProgramData\ZalvoVel\log.txt", DateTime.Now.ToString() + " " + s + "___________\r\n");
        }

        public void Load()
        {
            // With no file, the in-memory folders and thread count are left as they are.
            string filename = GetMdxPath() + "\\Settings.xml";
            if (File.Exists(filename))
            {
                int n = 0;
                while (n < 20)
                {
                    // Any exception in this body, including a failed parse of the threads value,
                    // lands in the catch and triggers another attempt after 200 ms.
                    try
                    {
                        foreach (Folder f in this.folders.Values)
                            f.Updated = false;
                        XmlDocument doc = new XmlDocument();
                        // Disables resolving of external resources such as DTDs while the file is
                        // parsed.
                        doc.XmlResolver = null;
                        doc.Load(filename);
                        if (doc.DocumentElement.HasAttribute("threads"))
                        {
                            this.threads = Int32.Parse(doc.DocumentElement.Attributes["threads"].Value);
                        }
                        XmlElement r = doc.DocumentElement["folders"];
                        foreach (Folder f in this.folders.Values)
                            f.Updated = false;
                        if (r != null)
                        {
                            // Each listed folder is marked Updated before merging, so AddFolder
                            // copies the mark onto an existing entry of the same name.
                            foreach (XmlElement e in r.ChildNodes)
                            {
                                Folder f = Folder.FromXml(e);
                                f.Updated = true;
                                this.AddFolder(f);
                            }
                        }
                        // Unmarked folders are collected first and removed afterwards, since
                        // removing from a Dictionary while enumerating its Values throws. Example:
                        // memory holds A and B, the file lists B and C; afterwards memory holds B
                        // and C.
                        List<Folder> l = new List<Folder>();
                        foreach (Folder f in this.folders.Values)
                        {
                            if (!f.Updated)
                            {
                                l.Add(f);
                            }
                        }
                        foreach (Folder f in l)
                        {
                            this.folders.Remove(f.Name);
                        }
                        // Leaves the retry loop after the first complete pass.
                        break;
                    }
                    catch
                    {
                    }
                    Thread.Sleep(200);
                    n++;
                }
            }
        }

        public void Save()
        {
            string filename = GetMdxPath() + "\\Settings.xml";
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // An existing document is loaded first so that elements and attributes other than
            // folders survive the rewrite.
            if (File.Exists(filename))
            {
                // if file exists, open file and update existing data
                int n = 0;
                // Same 20-try, 200 ms retry as Load. If every attempt fails, a new root element is
                // created below.
                while (n < 20)
                {
                    try
                    {
                        doc.Load(filename);
                        break;
                    }
                    catch
                    {
                    }
                    Thread.Sleep(200);
                    n++;
                }
                if (doc.DocumentElement == null)
                {
                    doc.AppendChild(doc.CreateElement("zalvovel"));
                }
                XmlElement r = doc.DocumentElement["folders"];
                if (r != null)
                {
                    // RemoveAll clears both the child elements and any attributes of the folders
                    // element before the current set is written.
                    r.RemoveAll();
                }
                else
                {
                    r = doc.CreateElement("folders");
                    doc.DocumentElement.AppendChild(r);
                }
                foreach (Folder f in this.folders.Values)
                {
                    f.ToXmlRoot(r);
                }
            }
            else
            {
                // if file does not exist, create new file and write data to it
                XmlElement e = doc.CreateElement("zalvovel");
                doc.AppendChild(e);
                XmlElement r = doc.CreateElement("folders");
                e.AppendChild(r);
                foreach (Folder f in this.folders.Values)
                {
                    f.ToXmlRoot(r);
                }
            }
            // The threads attribute is reused if present and added otherwise, whichever branch
            // built the document.
            XmlAttribute a = doc.DocumentElement.Attributes["threads"];
            if (a == null)
            {
                a = doc.CreateAttribute("threads");
                doc.DocumentElement.Attributes.Append(a);
            }
            a.Value = threads.ToString();

            // After 20 failed writes the method returns without signalling the failure.
            int m = 0;
            while (m < 20)
            {
                try
                {
                    doc.Save(filename);
                    return;
                }
                catch
                {
                }
                Thread.Sleep(200);
                m++;
            }
        }
    }
}
