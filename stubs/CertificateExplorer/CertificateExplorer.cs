// Stand-in for the CertificateExplorer library (it can't be had) that 002's TemplateControl calls to fill its
// certificate list: the subjects of the certificates with a private key in the CurrentUser and LocalMachine "My"
// stores, the stores and names by which the signing program (stubs/Asc) finds the certificate again.
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace CertificateExplorer
{
    public class CertificateExplorer
    {
        /// <summary>The subjects of the certificates that can sign, each once, CurrentUser's first.</summary>
        public static IEnumerable<string> GetCertificates()
        {
            List<string> subjects = new List<string>();
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                X509Store store = new X509Store(StoreName.My, location);
                store.Open(OpenFlags.ReadOnly);
                try
                {
                    foreach (X509Certificate2 c in store.Certificates)
                    {
                        if (c.HasPrivateKey && !subjects.Contains(c.Subject))
                        {
                            subjects.Add(c.Subject);
                        }
                    }
                }
                finally
                {
                    store.Close();
                }
            }
            return subjects;
        }
    }
}
