using System;

namespace SSL
{
    public class Configuration
    {
        public string CommonName { get; set; }
        public string Organization { get; set; }
        public string Location { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string StoreName { get; set; }
        public string StoreLocation { get; set; }
        public int SSLPort { get; set; }

        public Guid AppID { get; set; }

        public string MakeCertPath { get; set; }

        public Configuration()
        {
            // With every name field empty, MakeSubject yields just "CN=". StoreName and
            // StoreLocation must be X509 enum names, or FindCert returns null.
            Organization = Location = State = Country = CommonName = "";
            MakeCertPath = "makecert.exe";
            StoreName = "Root";
            StoreLocation = "LocalMachine";
            AppID = Guid.Empty;
        }
        /// <summary>
        /// Empty parts are skipped, and the order is fixed as CN, O, L, S, C. For example,
        /// CommonName "host" with Country "US" gives "CN=host, C=US". FindCert and makecert both
        /// use this string, so a certificate is found again only under this exact subject.
        /// </summary>
        string MakeSubject()
        {
            string result = "CN=" + CommonName;
            if (!string.IsNullOrEmpty(Organization))
                result += ", O=" + Organization;
            if (!string.IsNullOrEmpty(Location))
                result += ", L=" + Location;
            if (!string.IsNullOrEmpty(State))
                result += ", S=" + State;
            if (!string.IsNullOrEmpty(Country))
                result += ", C=" + Country;

            return result;
        }

        /// <summary>
        /// The store and location names are parsed case-insensitively. OpenExistingOnly makes a
        /// missing store throw, and any exception yields null. Because validOnly is true, only
        /// certificates that pass validation match, and the first match is returned.
        /// </summary>
        System.Security.Cryptography.X509Certificates.X509Certificate2 FindCert()
        {
            try
            {
                System.Security.Cryptography.X509Certificates.StoreName sname = (System.Security.Cryptography.X509Certificates.StoreName)Enum.Parse(typeof(System.Security.Cryptography.X509Certificates.StoreName), StoreName, true);
                System.Security.Cryptography.X509Certificates.StoreLocation sloc = (System.Security.Cryptography.X509Certificates.StoreLocation)Enum.Parse(typeof(System.Security.Cryptography.X509Certificates.StoreLocation), StoreLocation, true);
                System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(sname, sloc);
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
                try
                {
                    System.Security.Cryptography.X509Certificates.X509Certificate2Collection certs = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectDistinguishedName, MakeSubject(), true);
                    if (certs.Count > 0)
                        return certs[0];
                    else
                        return null;
                }
                finally
                {
                    store.Close();
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A major version above 5 selects netsh; lower versions use httpcfg.
        /// </summary>
        bool IsNetsh()
        {
            return Environment.OSVersion.Version.Major > 5;
        }
        /// <summary>
        /// Runs MakeCertPath and collects its output as CRLF-joined lines. It returns true only
        /// when the process starts and exits with code 0. On an exception, result stays empty and
        /// false is returned.
        /// </summary>
        bool WrapMakecert(string commandLine, out string result)
        {
            result = "";
            try
            {
                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    p.StartInfo = new System.Diagnostics.ProcessStartInfo(MakeCertPath, commandLine);
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.CreateNoWindow = true;
                    if (!p.Start())
                        return false;

                    try
                    {
                        // Exceptions from this wait are ignored, so a process without a message
                        // loop still proceeds.
                        p.WaitForInputIdle(1000);
                    }
                    catch
                    {
                    }

                    string sr;
                    string r = "";

                    // Stdout is drained before WaitForExit, so the child cannot block on a full
                    // output pipe.
                    while ((sr = p.StandardOutput.ReadLine()) != null)
                    {
                        r += sr + "\r\n";
                    }

                    if (!p.HasExited)
                        p.WaitForExit();

                    result = r;

                    return p.ExitCode == 0;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Works the same way as WrapMakecert but runs the given program and has no input-idle
        /// wait.
        /// </summary>
        bool WrapNetsh(string program, string commandLine, out string result)
        {
            result = "";
            try
            {
                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    p.StartInfo = new System.Diagnostics.ProcessStartInfo(program, commandLine);
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.CreateNoWindow = true;
                    if (!p.Start())
                        return false;

                    string sr;
                    string r = "";

                    while ((sr = p.StandardOutput.ReadLine()) != null)
                    {
                        r += sr + "\r\n";
                    }

                    if (!p.HasExited)
                        p.WaitForExit();

                    result = r;

                    return p.ExitCode == 0;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// First it queries the current binding on the port. If the lowercased output contains the
        /// thumbprint, the binding is left as it is and true is returned. Otherwise it adds a
        /// binding that ties the thumbprint, AppID and StoreName to the port.
        /// </summary>
        public bool SetupSSL(System.Security.Cryptography.X509Certificates.X509Certificate2 existing)
        {

            string output = "";

            if (IsNetsh())
                WrapNetsh("netsh.exe", "http show sslcert ipport=0.0.0.0:" + SSLPort.ToString(), out output);
            else
                WrapNetsh("httpcfg.exe", "query ssl -i 0.0.0.0:" + SSLPort.ToString(), out output);

            output = output.ToLower();

            if (output.IndexOf(existing.Thumbprint.ToLower()) >= 0)
                return true;


            output = "";

            // On the netsh path, a failed add returns false. On the httpcfg path, the set result
            // is not checked and the method returns true.
            if (IsNetsh())
            {
                // AppID is written in braces; with the default Guid.Empty this becomes
                // {00000000-0000-0000-0000-000000000000}.
                if (!WrapNetsh("netsh.exe", "http add sslcert ipport=0.0.0.0:" + SSLPort.ToString() + " certhash=" + existing.Thumbprint + " appid={" + AppID.ToString() + "} certstorename=" + StoreName, out output))
                    return false;
            }
            else
                WrapNetsh("httpcfg.exe", "set ssl -i 0.0.0.0:" + SSLPort.ToString() + " -h " + existing.Thumbprint + " -g {" + AppID.ToString() + "} -c " + StoreName, out output);



            return true;
        }

        /// <summary>
        /// Returns whether the delete command exited with code 0.
        /// </summary>
        public bool ClearSSL()
        {
            string output = "";

            if (IsNetsh())
                return WrapNetsh("netsh.exe", "http delete sslcert ipport=0.0.0.0:" + SSLPort.ToString(), out output);
            else
                return WrapNetsh("httpcfg.exe", "delete ssl -i 0.0.0.0:" + SSLPort.ToString(), out output);
        }

        /// <summary>
        /// When no certificate is found, makecert creates a self-signed (-r) certificate with an
        /// exportable key (-pe) in the configured store and location. Makecert's own result is
        /// ignored, and a second lookup decides the return value, so null means no matching valid
        /// certificate exists afterwards.
        /// </summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 InstallCert()
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 c = FindCert();

            if (c == null)
            {
                string output = "";
                WrapMakecert(String.Format("-n \"{0}\" -pe -ss {1} -sr {2} -sky exchange -a sha1 -r", MakeSubject(), StoreName, StoreLocation), out output);
                c = FindCert();
            }

            return c;
        }

        /// <summary>
        /// The certificate must exist before binding, so a null from InstallCert stops here with
        /// false.
        /// </summary>
        public bool ConfigureSSL()
        {
            System.Security.Cryptography.X509Certificates.X509Certificate2 existing = InstallCert();

            if (existing == null)
                return false;

            return SetupSSL(existing);
        }
    }
}
