/*
 * Thin wrapper around one generated WCF service proxy. Connect must run first: it points the proxy
 * at a given URL or keeps the configured endpoint, sets user name credentials, flags the wrapper
 * as connected and reads the server version. Some methods call the service only while that flag is
 * set and otherwise do nothing or return false, 0 or an empty string. The rest call the proxy
 * directly and let its exceptions reach the caller, except GetJobsInfo, which catches them.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.Windows.Forms;
using ZalvoVel_CL.ServiceReference1;

namespace ZalvoVel_CL
{
    public class ZalvoVelWebServiceClient
    {
        //Soap binding (SOAP - text/xml) or http binding
        ZalvoVel_CL.ServiceReference1.WCFServiceClient soapClient = new ZalvoVel_CL.ServiceReference1.WCFServiceClient();

        /// <summary>
        /// Set only by Connect and cleared by Disconnect. It records that Connect ran, not that the
        /// service is reachable, and Disconnect leaves the proxy itself untouched.
        /// </summary>
        private bool isConnected = false;

        public bool IsConnected
        {
            get { return isConnected; }
        }

        public string URL { get; set; }
        public string User { get; set; }
        public string Version { get; set; }

        public ZalvoVelWebServiceClient()
        {
            URL = "";
            User = "";
            Version = "";
        }

        /// <summary>
        /// An empty url keeps the configured endpoint and copies its address into URL, so URL shows
        /// where calls go. url must not be null, because its Length is read first.
        /// </summary>
        public void Connect(bool rest, string url, string user, string password)
        {
            if (url.Length > 0)
            {
                soapClient.Endpoint.Address = new EndpointAddress(url);
                URL = url;
            }
            else
            {
                URL = soapClient.Endpoint.Address.Uri.ToString();
            }
            soapClient.ClientCredentials.UserName.UserName = user;
            User = user;
            soapClient.ClientCredentials.UserName.Password = password;
            // The flag has to be set before GetVersion, which returns an empty string while
            // disconnected. GetVersion is also the first real service call, so errors from the new
            // address or credentials surface as an exception from Connect.
            isConnected = true;
            Version = GetVersion();
        }

        public void Disconnect()
        {
            isConnected = false;
        }

        private string GetVersion()
        {
            string res = "";
            if (isConnected)
                res = soapClient.GetServerVersion();

            return res;
        }

        public void SetRetentionDays(int retentionDays)
        {
            if (isConnected)
                soapClient.SetRetentionDays(retentionDays);
        }

        /// <summary>
        /// This and the other template queries run even before Connect. The empty array is replaced
        /// by the proxy's reply.
        /// </summary>
        public string[] GetTemplates()
        {
            string[] res = new string[] { };
            res = soapClient.GetTemplates();
            return res;
        }

        public string[] GetTemplateLayouts(string templateName)
        {
            string[] res = new string[] { };
            res = soapClient.GetTemplateLayouts(templateName);
            return res;
        }

        public TemplateField[] GetTemplateFields(string templateName)
        {
            TemplateField[] res = new TemplateField[] { };
            res = soapClient.GetTemplateFields(templateName);
            return res;
        }

        public LayoutField[] GetLayoutFields(string templateName, string layoutName)
        {
            LayoutField[] res = new LayoutField[] { };
            res = soapClient.GetLayoutFields(templateName, layoutName);
            return res;
        }

        public int CreateJob(string description)
        {
            int res = 0;
            if (isConnected)
            {
            }
            return res;
        }

        /// <summary>
        /// Sends only the file name, without folder or extension, plus the whole file read into
        /// memory; for example, scans\inv01.pdf is uploaded as inv01. It returns false without a
        /// call when not connected, and a missing file throws from ReadAllBytes.
        /// </summary>
        public bool UploadJobFile(int jobID, string filePath)
        {
            bool res = false;

            if (isConnected)
            {
                res = soapClient.UploadJobFile(jobID, System.IO.Path.GetFileNameWithoutExtension(filePath), System.IO.File.ReadAllBytes(filePath));
            }
            return res;
        }

        public void UploadTemplate(string templateName)
        {
            if (isConnected)
            {
                // Templates are read from ZalvoVel under the common application data folder as the
                // template name plus ".pmdx". For example, template "Invoice" is read from that
                // folder as Invoice.pmdx.
                string filePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\ZalvoVel\" + templateName + ".pmdx";
                // The whole template file goes as one byte array, and a missing .pmdx file throws
                // from ReadAllBytes.
                soapClient.UploadTemplate(templateName, System.IO.File.ReadAllBytes(filePath));
            }
        }

        public void DeleteTemplate(string templateName)
        {
            if (isConnected)
            {
                soapClient.DeleteTemplate(templateName);
            }
        }

        public void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName)
        {
            if (isConnected)
            {
                soapClient.AddJobTemplateLayoutPair(jobID, templateName, layoutName);
            }
        }

        public JobInfo GetJobInfo(int jobID)
        {
            JobInfo res = new JobInfo();
            res = soapClient.GetJobInfo(jobID);

            return res;
        }

        public JobInfo[] GetJobsInfoByUserName(string userName)
        {
            JobInfo[] res = new JobInfo[] { };

            res = soapClient.GetJobsInfoByUserName(userName);
            return res;
        }

        /// <summary>
        /// The only method that catches errors: any exception is shown in a message box and the
        /// empty array is returned, so a failure looks the same as having no jobs.
        /// </summary>
        public JobInfo[] GetJobsInfo()
        {
            JobInfo[] res = new JobInfo[] { };
            try
            {
                res = soapClient.GetJobsInfo();
            }
            catch (Exception wx)
            {
                MessageBox.Show(wx.Message);
            }
            return res;
        }

        public bool StartJob(int jobID)
        {
            bool res = false;

            res = soapClient.StartJob(jobID);
            return res;
        }

        public bool RemoveJob(int jobID)
        {
            bool res = false;

            res = soapClient.StartJob(jobID);
            return res;
        }

        public void RestartJob(int jobID)
        {
            soapClient.RestartJob(jobID);
        }

        /// <summary>
        /// Returns the raw file bytes, leaving it to the caller to write them anywhere.
        /// </summary>
        public byte[] DownloadResultFile(int jobID, string fileName)
        {
            return soapClient.DownloadResultFile(jobID, fileName);
        }

        public byte[] DownloadTemplate(string templateName)
        {
            return soapClient.DownloadTemplate(templateName);
        }

        public JobResult[] GetJobResults(int jobID, bool skipMetadata)
        {
            JobResult[] res = new JobResult[] { };
            res = soapClient.GetJobResults(jobID, skipMetadata);
            return res;
        }

        public string[] GetActiveUsers()
        {
            string[] res = new string[] { };
            res = soapClient.GetActiveUsers();
            return res;
        }

        public string[] GetJobInputFiles(int jobID)
        {
            string[] res = new string[] { };
            res = soapClient.GetJobInputFiles(jobID);
            return res;
        }

        public byte[] DownloadInputFile(int jobID, string fileName)
        {
            return soapClient.DownloadInputFile(jobID, fileName);
        }

        /// <summary>
        /// All presplit options are forwarded unchanged in one call, with no connection check.
        /// </summary>
        public void SetJobPresplitOption(int jobID, splitMode splitMode, string templateName, string layoutName, activeSplitMode activeMode, string area, int pages, bool skipConditions)
        {
            soapClient.SetJobPresplitOption(jobID, splitMode, templateName, layoutName, activeMode, area, pages, skipConditions);
        }

        /// <summary>
        /// Takes the template names as one string rather than an array, and returns a single byte
        /// array for all of them.
        /// </summary>
        public byte[] DownloadTemplates(string templateNames)
        {
            return soapClient.DownloadTemplates(templateNames);
        }
    }
}
