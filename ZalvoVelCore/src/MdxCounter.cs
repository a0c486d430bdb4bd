namespace ZalvoVel
{
    /// <summary>
    /// Manages the auto incrementing counters of the templates.
    /// </summary>
    public static class MdxCounter
    {
        // this is the shared path of the file where the template counters are stored.
        private static string path =
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)
            + "\\ZalvoVel\\TemplateCounters.xml";
        
        /// <summary>
        /// Sets the template auto incrementing counter to the specified value.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="value">Value to be used as new counter value.</param>
        public static void SetCounter(string templateName, int value)
        {
            // Every failure is swallowed, including a missing folder, a corrupt file or a locked
            // file, so the counter may silently stay unchanged.
            try
            {
                if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    System.Xml.XmlDocument xd = new System.Xml.XmlDocument();

                    if (System.IO.File.Exists(path))
                    {
                        xd.Load(path);
                    }
                    else
                    {
                        System.Xml.XmlElement xm = xd.CreateElement("counters");
                        xd.AppendChild(xm);
                    }

                    System.Xml.XmlElement xe = xd.DocumentElement;
                    foreach (System.Xml.XmlElement xn in xe.ChildNodes)
                    {
                        // Template names match case-insensitively. Only the first matching counter
                        // is updated, and the file is saved at once.
                        if (xn.Attributes["template"].Value.ToLower() == templateName.ToLower())
                        {
                            xn.Attributes["value"].Value = value.ToString();
                            xd.Save(path);
                            return;
                        }
                    }

                    System.Xml.XmlElement xc = xd.CreateElement("counter");
                    System.Xml.XmlAttribute xtt = xd.CreateAttribute("template");
                    xtt.Value = templateName;
                    xc.Attributes.Append(xtt);
                    xtt = xd.CreateAttribute("value");
                    xtt.Value = value.ToString();
                    xc.Attributes.Append(xtt);
                    xe.AppendChild(xc);
                    xd.Save(path);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the template auto incrementing counter value.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>Value of the invoice capture template incrementing counter.</returns>
        public static int GetCounter(string templateName)
        {
            // The counter starts at 1 when the folder, file or entry is missing. A missing entry
            // is also written to the file with value 1, but only when the file already exists.
            int counter = 1;
            try
            {
                if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    System.Xml.XmlDocument xd = new System.Xml.XmlDocument();

                    if (System.IO.File.Exists(path))
                    {
                        xd.Load(path);

                        System.Xml.XmlElement xe = xd.DocumentElement;
                        bool found = false;
                        foreach (System.Xml.XmlElement xn in xe.ChildNodes)
                        {
                            if (xn.Attributes["template"].Value.ToLower() == templateName.ToLower())
                            {
                                // A non-numeric stored value throws. The catch then returns 1
                                // without rewriting the entry.
                                counter = int.Parse(xn.Attributes["value"].Value);
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            SetCounter(templateName, counter);
                        }
                    }
                }
            }
            catch
            {
            }
            return counter;
        }
    }
}
