namespace ZalvoVel
{
    /// <summary>
    /// Reads and stores the settings in an XML file.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Gets a value from settings.
        /// </summary>
        /// <param name="key">The key of the setting.</param>
        /// <param name="def">The default value to be used if the key is not found.</param>
        /// <returns>The value of the setting or the default value.</returns>
        public static int GetValue(string key, int def)
        {
            int res = def;
            // Falls back to def when the stored text is not an integer, as well as when the key is
            // missing.
            if (!int.TryParse(GetValue(key, def.ToString()), out res))
            {
                res = def;
            }
            return res;
        }

        /// <summary>
        /// Gets a value from settings.
        /// </summary>
        /// <param name="key">The key of the setting.</param>
        /// <param name="def">The default value to be used if the key is not found.</param>
        /// <returns>The value of the setting or the default value.</returns>
        public static string GetValue(string key, string def)
        {
            string result = def;
            string path = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel\\Settings.xml";
            if (System.IO.File.Exists(path))
            {
                System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                // Retries up to 10 times at one-second intervals, so a persistently unreadable
                // file can block the caller for about ten seconds and then return def.
                for (int attempt = 0; attempt < 10; attempt++) // 10 attempts
                {
                    try
                    {
                        xd.Load(path);
                        // Keys are attribute names on the root element, so a key must be a valid
                        // XML name or the lookup fails.
                        if (xd.DocumentElement.HasAttribute(key))
                        {
                            result = xd.DocumentElement.Attributes[key].Value;
                        }
                    }
                    catch
                    {
                        // needs a delay from file references and locks (in multi threaded usage)
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Stores a value to settings.
        /// </summary>
        /// <param name="key">The key of the setting.</param>
        /// <param name="val">The value of the setting.</param>
        public static void SetValue(string key, int val)
        {
            SetValue(key, val.ToString());
        }

        /// <summary>
        /// Stores a value to settings.
        /// </summary>
        /// <param name="key">The key of the setting.</param>
        /// <param name="val">The value of the setting.</param>
        public static void SetValue(string key, string val)
        {
            string path = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel\\Settings.xml";
            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            if (System.IO.File.Exists(path))
            {
                for (int attempt = 0; attempt < 10; attempt++) // 10 attempts
                {
                    try
                    {
                        // If every load attempt fails, xd stays empty and DocumentElement is null.
                        // The write below then throws into its catch, and the value is lost
                        // silently.
                        xd.Load(path);
                    }
                    catch
                    {
                        // needs a delay from file references and locks (in multi threaded usage)
                        System.Threading.Thread.Sleep(1000);
                        continue;
                    }
                    break;
                }
            }
            else
            {
                // A new settings file is created only under an existing ZalvoVel folder. Otherwise
                // Save fails and the error is swallowed.
                System.Xml.XmlElement xl = xd.CreateElement("ZalvoVel");
                xd.AppendChild(xl);
            }
            try
            {
                // Writes replace any existing value for the key, and all other settings in the
                // file are kept.
                System.Xml.XmlAttribute xa = xd.DocumentElement.Attributes[key];
                if (xa == null)
                {
                    xa = xd.CreateAttribute(key);
                    xd.DocumentElement.Attributes.Append(xa);
                }
                xa.Value = val;
                xd.Save(path);
            }
            catch
            {
            }
        }
    }
}
