/*
 * Exposes job, template, file and user operations over WCF in two forms: RESTService, which moves
 * file contents as streams, and WCFService, which moves them as byte arrays. Both forward every
 * call to the one ZalvoVelWebHelper held by WebHelper, adding the caller's name where the helper
 * takes one. A handful of operations first check that this name is "admin". WCFHost builds the
 * endpoint URLs from its static settings, binds SSL for the HTTPS ports, and opens up to four
 * hosts; EndHost closes them and clears the shared service references. WCFUser keeps accounts with
 * bit-flag rights in a static in-memory list, and UNPValidator checks user name and password
 * credentials through the helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace ZalvoVelWebService
{
    /// <summary>
    /// Holds the helper instance that both service classes share, and resolves the name of the
    /// caller for the current request.
    /// </summary>
    internal static class WebHelper
    {
        /// <summary>
        /// Created once when the type initializes. The hosts use single-instance,
        /// multiple-concurrency services, so calls from parallel requests reach this same object at
        /// the same time.
        /// </summary>
        internal static ZalvoVelWebHelper zalvoVelWebHelper = new ZalvoVelWebHelper();

        /// <summary>
        /// Returns the authenticated identity name from the current operation's security context.
        /// It returns "" when there is no identity or the identity is not authenticated. If reading
        /// the context throws, it falls back to ZalvoVelWebHelper.GetTransportUser. The admin
        /// checks and the helper's per-user methods all depend on this value.
        /// </summary>
        public static string GetCurrentUser()
        {
            try
            {
                // OperationContext.Current is null outside a WCF operation, and
                // ServiceSecurityContext can also be null. Dereferencing either one throws, and
                // the catch below sends that case to the transport fallback.
                var ctx = System.ServiceModel.OperationContext.Current;
                if (ctx.ServiceSecurityContext.PrimaryIdentity == null)
                    return "";
                if (!ctx.ServiceSecurityContext.PrimaryIdentity.IsAuthenticated)
                    return "";
                return ctx.ServiceSecurityContext.PrimaryIdentity.Name;
            }
            catch
            {
                return ZalvoVelWebHelper.GetTransportUser();
            }
            return "";
        }
    }

    /// <summary>
    /// Carries start and stop request flags, a started flag and a result. The constructor sets all
    /// four to false, so a caller only sets the flags it needs.
    /// </summary>
    public class WCFServiceRequestEventArgs : EventArgs
    {
        public bool IsStarted
        {
            get;
            set;
        }

        public bool StartRequest
        {
            get;
            set;
        }

        public bool StopRequest
        {
            get;
            set;
        }

        public bool Result
        {
            get;
            set;
        }

        public WCFServiceRequestEventArgs()
        {
            IsStarted = false;
            StopRequest = false;
            StartRequest = false;
            Result = false;
        }
    }


    /// <summary>
    /// Pairs a user name with an integer of rights. The defaults are "" and 0.
    /// </summary>
    public class WebServiceUser
    {
        public string UserName{ get; set; }
        public int Rights { get; set; }
        public WebServiceUser()
        {
            UserName = "";
            Rights = 0;
        }
    }

    /// <summary>
    /// With InstanceContextMode.Single and ConcurrencyMode.Multiple, one instance answers every
    /// request and calls run in parallel. The class holds no fields, so any shared state lives in
    /// the helper. File bodies travel here as raw streams.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RESTService : IRESTService
    {
        public string GetServerVersion()
        {
            try
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Buffers the whole request body in memory before the helper sees it, because the helper
        /// takes a complete byte array. The loop reads in 32 KB chunks until Read returns 0 at end
        /// of stream. For example, a 70000-byte body is read as 32768, 32768 and 4464 bytes, and
        /// the fourth read returns 0.
        /// </summary>
        public bool UploadJobFile(int jobID, string fileName, System.IO.Stream stm)
        {
            byte[] buffer = new byte[32768];
            using (var ms = new System.IO.MemoryStream())
            {
                while (true)
                {
                    int bytesRead = stm.Read(buffer, 0, 32768);
                    if (bytesRead <= 0)
                        break;
                    ms.Write(buffer, 0, bytesRead);
                }
                // The caller's name goes with the data so the helper can attribute the upload or
                // check it.
                return WebHelper.zalvoVelWebHelper.UploadJobFile(WebHelper.GetCurrentUser(), jobID, fileName, ms.ToArray());
            }
        }

        /// <summary>
        /// Read-only queries such as this one, GetJobResults and GetJobErrors call the helper
        /// without a caller name, unlike the operations that change a job or return its files.
        /// </summary>
        public JobInfo GetJobInfo(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobInfo(jobID);
        }
        /// <summary>
        /// Wraps the helper's byte array in a MemoryStream, which WCF writes out as the response
        /// body. If the helper returns null, the MemoryStream constructor throws
        /// ArgumentNullException.
        /// </summary>
        public System.IO.Stream DownloadResultFile(int jobID, string fileName)
        {
            var data = WebHelper.zalvoVelWebHelper.DownloadResultFile(WebHelper.GetCurrentUser(), jobID, fileName);
            return new System.IO.MemoryStream(data);
        }
        public System.IO.Stream DownloadTemplate(string templateName)
        {
            var data = WebHelper.zalvoVelWebHelper.DownloadTemplate(templateName);
            return new System.IO.MemoryStream(data);
        }
        /// <summary>
        /// All requested names arrive as one string. How that string is split and how the result is
        /// packed are up to the helper.
        /// </summary>
        public System.IO.Stream DownloadTemplates(string templateNames)
        {
            var data = WebHelper.zalvoVelWebHelper.DownloadTemplates(templateNames);
            return new System.IO.MemoryStream(data);
        }

        public static bool GetHostName(string url, out string hostName, out int port)
        {
            hostName = "";
            port = 0;
            url = url.TrimEnd('/');
            int p = url.IndexOf("//");
            if (p < 0)
                return false;
            url = url.Substring(p + 2);
            p = url.IndexOf(':');
            if (p < 0)
                return false;
            hostName = url.Substring(0, p);
            url = url.Substring(p + 1);
            p = url.IndexOf('/');
            // The check is p > 0, so a '/' at index 0 ("srv:/x") leaves "/x" in place, and
            // TryParse below then fails.
            if (p > 0)
                url = url.Substring(0, p);
            if (!int.TryParse(url, out port))
            {
                // Clears the host name that was already set, so a false result never comes with a
                // partial host value.
                hostName = "";
                return false;
            }
            return true;
        }

        public int CreateJob(string name, string description, int fromJobTemplateID)
        {
            return WebHelper.zalvoVelWebHelper.CreateJob(WebHelper.GetCurrentUser(), name, description, fromJobTemplateID);
        }

        public string[] GetTemplates()
        {
            return WebHelper.zalvoVelWebHelper.GetTemplates();
        }

        public string[] GetTemplateLayouts(string templateName)
        {
            return WebHelper.zalvoVelWebHelper.GetTemplateLayouts(templateName);
        }

        public TemplateField[] GetTemplateFields(string templateName)
        {
            return WebHelper.zalvoVelWebHelper.GetTemplateFields(templateName);
        }

        public LayoutField[] GetLayoutFields(string templateName, string layoutName)
        {
            return WebHelper.zalvoVelWebHelper.GetLayoutFields(templateName, layoutName);
        }
        public JobInfo[] GetJobsInfo()
        {
            return WebHelper.zalvoVelWebHelper.GetJobsInfo();
        }
        public JobInfo[] GetJobsInfoByUserName(string userName)
        {
            return WebHelper.zalvoVelWebHelper.GetJobsInfoByUserName(userName);
        }
        public bool StartJob(int jobId)
        {
            return WebHelper.zalvoVelWebHelper.StartJob(WebHelper.GetCurrentUser(), jobId);
        }

        public JobResult[] GetJobResults(int jobID, bool skipMetadata)
        {
            return WebHelper.zalvoVelWebHelper.GetJobResults(jobID, skipMetadata);
        }
        public string[] GetActiveUsers()
        {
            return WebHelper.zalvoVelWebHelper.GetActiveUsers();
        }

        public void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName)
        {
            WebHelper.zalvoVelWebHelper.AddJobTemplateLayoutPair(WebHelper.GetCurrentUser(), jobID, templateName, layoutName);
        }

        public void RestartJob(int jobId)
        {
            WebHelper.zalvoVelWebHelper.RestartJob(WebHelper.GetCurrentUser(), jobId);
        }
        public bool RemoveJob(int jobId)
        {
            return WebHelper.zalvoVelWebHelper.RemoveJob(WebHelper.GetCurrentUser(), jobId);
        }

        /// <summary>
        /// Buffers the stream in the same way as UploadJobFile, but the template upload carries no
        /// caller name.
        /// </summary>
        public void UploadTemplate(string templateName, System.IO.Stream stm)
        {
            byte[] buffer = new byte[32768];
            using (var ms = new System.IO.MemoryStream())
            {
                while (true)
                {
                    int bytesRead = stm.Read(buffer, 0, 32768);
                    if (bytesRead <= 0)
                        break;
                    ms.Write(buffer, 0, bytesRead);
                }
                WebHelper.zalvoVelWebHelper.UploadTemplate(templateName, ms.ToArray());
            }
        }

        public void DeleteTemplate(string templateName)
        {
            WebHelper.zalvoVelWebHelper.DeleteTemplate(templateName);
        }

        public void SetJobPresplitOption(int jobID, splitMode splitMode, string templateName, string layoutName, activeSplitMode activeMode, string area, int pages, bool skipConditions)
        {
            WebHelper.zalvoVelWebHelper.SetJobPresplitOption(
                WebHelper.GetCurrentUser(), jobID, splitMode, templateName, layoutName, activeMode, area, pages, skipConditions);
        }

        public PresplitOption GetJobPresplitOption(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobPresplitOption(jobID);
        }

        /// <summary>
        /// Acts only when the caller's name, lower-cased, is "admin"; otherwise it returns without
        /// a signal to the client. The value is set on the shared helper, so it applies to every
        /// caller.
        /// </summary>
        public void SetRetentionDays(int retentionDays)
        {
            if (WebHelper.GetCurrentUser().ToLower() != "admin")
                return;
            WebHelper.zalvoVelWebHelper.RetentionDays = retentionDays;
        }

        public string[] GetJobInputFiles(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobInputFiles(WebHelper.GetCurrentUser(), jobID);
        }

        public System.IO.Stream DownloadInputFile(int jobID, string fileName)
        {
            var data = WebHelper.zalvoVelWebHelper.DownloadInputFile(WebHelper.GetCurrentUser(), jobID, fileName);
            return new System.IO.MemoryStream(data);
        }

        public JobProcessingError[] GetJobErrors(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobErrors(jobID);
        }

        public string[] GetJobErrorFiles(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobErrorFiles(WebHelper.GetCurrentUser(), jobID);
        }

        public System.IO.Stream DownloadErrorFile(int jobID, string fileName)
        {
            var data = WebHelper.zalvoVelWebHelper.DownloadErrorFile(WebHelper.GetCurrentUser(), jobID, fileName);
            return new System.IO.MemoryStream(data);
        }

        /// <summary>
        /// Requires the caller's name to be exactly "admin", with no lower-casing, and returns
        /// false otherwise.
        /// </summary>
        public bool AddUser(string userName, string password)
        {
            if (WebHelper.GetCurrentUser() != "admin")
                return false;
            return WebHelper.zalvoVelWebHelper.AddUser(userName, password);
        }
        public bool RemoveUser(string userName)
        {
            if (WebHelper.GetCurrentUser().ToLower() != "admin")
                return false;
            return WebHelper.zalvoVelWebHelper.RemoveUser(userName);
        }
        /// <summary>
        /// Calls the static helper method. It does not check the caller, so any client reaching the
        /// endpoint can test a name and password pair.
        /// </summary>
        public bool VerifyCredentials(string userName, string password)
        {
            return ZalvoVelWebHelper.VerifyCredentials(userName, password);
        }
        /// <summary>
        /// Acts on the named user, not on the caller. The old password is passed to the helper
        /// along with the new one.
        /// </summary>
        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            return WebHelper.zalvoVelWebHelper.ChangePassword(userName, oldPassword, newPassword);
        }
        public string[] GetUsers()
        {
            return WebHelper.zalvoVelWebHelper.GetUsers();
        }

        /// <summary>
        /// Returns "" to anyone but admin. For admin, it returns whatever string the helper's
        /// ResetPassword produces.
        /// </summary>
        public string ResetPassword(string userName)
        {
            if (WebHelper.GetCurrentUser().ToLower() != "admin")
                return "";
            return WebHelper.zalvoVelWebHelper.ResetPassword(userName);
        }
        public void SetJobIsTemplate(int jobID, bool isTemplate)
        {
            WebHelper.zalvoVelWebHelper.SetJobIsTemplate(WebHelper.GetCurrentUser(), jobID, isTemplate);
        }

        public int[] GetJobIDsFromName(string jobName)
        {
            return WebHelper.zalvoVelWebHelper.GetJobIDsFromName(jobName);
        }
        public void ChangeJobName(int jobID, string jobName)
        {
            WebHelper.zalvoVelWebHelper.ChangeJobName(jobID, jobName);
        }
        public void ChangeJobDescription(int jobID, string description)
        {
            WebHelper.zalvoVelWebHelper.ChangeJobDescription(jobID, description);
        }

        public string GetUniqueJobName(string jobName)
        {
            return WebHelper.zalvoVelWebHelper.GetUniqueJobName(jobName);
        }

    }
    /// <summary>
    /// A distinct type with the same operations, so the plain-HTTP REST endpoint is hosted by its
    /// own service instance next to the HTTPS one.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RESTServiceHttp : RESTService
    {
    }

    /// <summary>
    /// SOAP counterpart of RESTService. File contents arrive and leave as whole byte arrays inside
    /// the message, so no stream buffering is needed. Each operation otherwise forwards in the same
    /// way and with the same admin checks.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFService : IWCFService
    {

        /// <summary>
        /// Reads the version through WCFHost.CurrentService, which StartHost sets and EndHost
        /// clears to null. Before a start or after a stop, this call throws NullReferenceException.
        /// </summary>
        public string GetServerVersion()
        {
            return WCFHost.CurrentService.GetServerVersion();
        }

        /// <summary>
        /// The data is already a full array, so it goes straight to the helper together with the
        /// caller's name.
        /// </summary>
        public bool UploadJobFile(int jobID, string fileName, byte[] data)
        {
            return WebHelper.zalvoVelWebHelper.UploadJobFile(WebHelper.GetCurrentUser(), jobID, fileName, data);
        }

        public JobInfo GetJobInfo(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobInfo(jobID);
        }
        public byte[] DownloadResultFile(int jobID, string fileName)
        {
            return WebHelper.zalvoVelWebHelper.DownloadResultFile(WebHelper.GetCurrentUser(), jobID, fileName);
        }
        public byte[] DownloadTemplate(string templateName)
        {
            return WebHelper.zalvoVelWebHelper.DownloadTemplate(templateName);
        }
        public byte[] DownloadTemplates(string templateNames)
        {
            return WebHelper.zalvoVelWebHelper.DownloadTemplates(templateNames);
        }

        public int CreateJob(string name, string description, int fromJobTemplateID)
        {
            return WebHelper.zalvoVelWebHelper.CreateJob(WebHelper.GetCurrentUser(), name, description, fromJobTemplateID);
        }

        public string[] GetTemplates()
        {
            return WebHelper.zalvoVelWebHelper.GetTemplates();
        }

        public string[] GetTemplateLayouts(string templateName)
        {
            return WebHelper.zalvoVelWebHelper.GetTemplateLayouts(templateName);
        }

        public TemplateField[] GetTemplateFields(string templateName)
        {
            return WebHelper.zalvoVelWebHelper.GetTemplateFields(templateName);
        }

        public LayoutField[] GetLayoutFields(string templateName, string layoutName)
        {
            return WebHelper.zalvoVelWebHelper.GetLayoutFields(templateName, layoutName);
        }
        public JobInfo[] GetJobsInfo()
        {
            return WebHelper.zalvoVelWebHelper.GetJobsInfo();
        }
        public JobInfo[] GetJobsInfoByUserName(string userName)
        {
            return WebHelper.zalvoVelWebHelper.GetJobsInfoByUserName(userName);
        }
        public bool StartJob(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.StartJob(WebHelper.GetCurrentUser(), jobID);
        }

        public JobResult[] GetJobResults(int jobID, bool skipMetadata)
        {
            return WebHelper.zalvoVelWebHelper.GetJobResults(jobID, skipMetadata);
        }
        public string[] GetActiveUsers()
        {
            return WebHelper.zalvoVelWebHelper.GetActiveUsers();
        }

        public void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName)
        {
            WebHelper.zalvoVelWebHelper.AddJobTemplateLayoutPair(WebHelper.GetCurrentUser(), jobID, templateName, layoutName);
        }

        public void RestartJob(int jobId)
        {
            WebHelper.zalvoVelWebHelper.RestartJob(WebHelper.GetCurrentUser(), jobId);
        }
        public bool RemoveJob(int jobId)
        {
            return WebHelper.zalvoVelWebHelper.RemoveJob(WebHelper.GetCurrentUser(), jobId);
        }

        public void UploadTemplate(string templateName, byte[] data)
        {
            WebHelper.zalvoVelWebHelper.UploadTemplate(templateName, data);
        }

        public void DeleteTemplate(string templateName)
        {
            WebHelper.zalvoVelWebHelper.DeleteTemplate(templateName);
        }

        public void SetJobPresplitOption(int jobID, splitMode splitMode, string templateName, string layoutName, activeSplitMode activeMode, string area,int pages, bool skipConditions)
        {
            WebHelper.zalvoVelWebHelper.SetJobPresplitOption(
                WebHelper.GetCurrentUser(), jobID, splitMode, templateName, layoutName, activeMode, area, pages, skipConditions);
        }

        public PresplitOption GetJobPresplitOption(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobPresplitOption(jobID);
        }

        /// <summary>
        /// The same admin-only check as the REST version: a silent return for any other caller.
        /// </summary>
        public void SetRetentionDays(int retentionDays)
        {
            if (WebHelper.GetCurrentUser().ToLower() != "admin")
                return;
            WebHelper.zalvoVelWebHelper.RetentionDays = retentionDays;
        }

        public string[] GetJobInputFiles(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobInputFiles(WebHelper.GetCurrentUser(), jobID);
        }

        public byte[] DownloadInputFile(int jobID, string fileName)
        {
            return WebHelper.zalvoVelWebHelper.DownloadInputFile(WebHelper.GetCurrentUser(), jobID, fileName);
        }

        public string[] GetJobErrorFiles(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobErrorFiles(WebHelper.GetCurrentUser(), jobID);
        }

        public byte[] DownloadErrorFile(int jobID, string fileName)
        {
            return WebHelper.zalvoVelWebHelper.DownloadErrorFile(WebHelper.GetCurrentUser(), jobID, fileName);
        }

        public JobProcessingError[] GetJobErrors(int jobID)
        {
            return WebHelper.zalvoVelWebHelper.GetJobErrors(jobID);
        }

        /// <summary>
        /// As in the REST version, this compares with "admin" exactly, while RemoveUser and
        /// ResetPassword lower-case the name first.
        /// </summary>
        public bool AddUser(string userName, string password)
        {
            if (WebHelper.GetCurrentUser() != "admin")
                return false;
            return WebHelper.zalvoVelWebHelper.AddUser(userName, password);
        }
        public bool RemoveUser(string userName)
        {
            if (WebHelper.GetCurrentUser().ToLower() != "admin")
                return false;
            return WebHelper.zalvoVelWebHelper.RemoveUser(userName);
        }
        public bool VerifyCredentials(string userName, string password)
        {
            return ZalvoVelWebHelper.VerifyCredentials(userName, password);
        }
        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            return WebHelper.zalvoVelWebHelper.ChangePassword(userName, oldPassword, newPassword);
        }
        public string ResetPassword(string userName)
        {
            if (WebHelper.GetCurrentUser().ToLower() != "admin")
                return "";
            return WebHelper.zalvoVelWebHelper.ResetPassword(userName);
        }
        public string[] GetUsers()
        {
            return WebHelper.zalvoVelWebHelper.GetUsers();
        }
        public void SetJobIsTemplate(int jobID, bool isTemplate)
        {
            WebHelper.zalvoVelWebHelper.SetJobIsTemplate(WebHelper.GetCurrentUser(), jobID, isTemplate);
        }

        public int[] GetJobIDsFromName(string jobName)
        {
            return WebHelper.zalvoVelWebHelper.GetJobIDsFromName(jobName);
        }
        public void ChangeJobName(int jobID, string jobName)
        {
            WebHelper.zalvoVelWebHelper.ChangeJobName(jobID, jobName);
        }
        public void ChangeJobDescription(int jobID, string description)
        {
            WebHelper.zalvoVelWebHelper.ChangeJobDescription(jobID, description);
        }
        public string GetUniqueJobName(string jobName)
        {
            return WebHelper.zalvoVelWebHelper.GetUniqueJobName(jobName);
        }


    }
    /// <summary>
    /// Separate type, so the plain-HTTP SOAP host gets its own instance.
    /// </summary>
    [System.ServiceModel.ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WCFServiceHttp : WCFService
    {
    }

    /// <summary>
    /// Accounts are held only in the static list below, so they exist for the life of the process.
    /// GetUserByName returns the stored object itself, so changes to its properties are already
    /// visible in the list, and Update just returns true.
    /// </summary>
    public class WCFUser
    {
        private static List<WCFUser> users = new List<WCFUser>();

        public int UserID{ get; set; }
        public string UserName{ get; set; }
        public string Password { get; set; }
        public int Rights { get; set; }
        public WCFUser()
        {
            UserName = "";
            Password = "";
        }
        /// <summary>
        /// True only when the Connect bit is set in Rights.
        /// </summary>
        public bool Enabled { get { return HasRights(WCFUserRights.Connect); } }
        /// <summary>
        /// Does not check for an existing name. If a name is inserted twice, GetUserByName returns
        /// the entry added first.
        /// </summary>
        public bool Insert()
        {
            users.Add(this);
            return true;
        }
        /// <summary>
        /// WCFUser does not override Equals, so List.Remove matches by reference and returns false
        /// for a different object with the same name.
        /// </summary>
        public bool Delete()
        {
            return users.Remove(this);
        }

        public bool Update()
        {
            return true;
        }
        /// <summary>
        /// Every bit of r must be set. With Rights = 5, r = 4 gives 5 &amp; 4 = 4, which is true,
        /// and r = 6 gives 5 &amp; 6 = 4, which is not 6 and so false.
        /// </summary>
        public bool HasRights(WCFUserRights r)
        {
            return (Rights & (int)r) == (int)r;
        }
        public static WCFUser[] GetUsers()
        {
            return users.ToArray();
        }
        /// <summary>
        /// Matches names case-insensitively through ToLower, and returns the first match or null. A
        /// null userName throws NullReferenceException.
        /// </summary>
        public static WCFUser GetUserByName(string userName)
        {
            foreach (var u in users)
            {
                if (u.UserName.ToLower() == userName.ToLower())
                    return u;
            }
            return null;
        }
        /// <summary>
        /// Like WebHelper.GetCurrentUser, but it returns the account object. It returns null when
        /// there is no identity, the identity is not authenticated, no account has that name, or
        /// reading the context throws. Unlike WebHelper.GetCurrentUser, there is no transport
        /// fallback.
        /// </summary>
        public static WCFUser GetCurrentUser()
        {
            try
            {
                var ctx = System.ServiceModel.OperationContext.Current;
                if (ctx.ServiceSecurityContext.PrimaryIdentity == null)
                    return null;
                if (!ctx.ServiceSecurityContext.PrimaryIdentity.IsAuthenticated)
                    return null;
                var cUser = GetUserByName(ctx.ServiceSecurityContext.PrimaryIdentity.Name);
                if (cUser == null)
                    return null;
                return cUser;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the account only when the stored password equals the given one exactly;
        /// otherwise it returns null.
        /// </summary>
        public static WCFUser Auth(string userName, string password)
        {
            var u = GetUserByName(userName);
            if (u == null)
                return null;
            if (u.Password == password)
                return u;
            return null;
        }

        /// <summary>
        /// ORs together every value of WCFUserRights except None. For example, members of 1, 2 and
        /// 4 besides None give 7, so an account with this value passes HasRights for any single
        /// right or combination of them.
        /// </summary>
        public static int BuildAllRights()
        {
            var r = WCFUserRights.None;
            foreach (var r2 in System.Enum.GetValues(typeof(WCFUserRights)))
            {
                var r3 = (WCFUserRights)r2;
                if (r3 == WCFUserRights.None)
                    continue;
                r |= r3;
            }
            return (int)r;
        }

        /// <summary>The built-in admin's password, the service setting AdminPassword.</summary>
        public static string AdminPassword;

        /// <summary>
        /// Creates "admin" with AdminPassword and full rights if the account is missing. If it
        /// exists, only its rights are refreshed and its password is left as it is. AdminPassword
        /// has to be assigned before this runs for the new account to get it. Any exception is
        /// swallowed.
        /// </summary>
        public static void AddDefaultUser()
        {
            try
            {
                var r = BuildAllRights();
                var u = GetUserByName("admin");
                if (u == null)
                {
                    u = new WCFUser()
                    {
                        UserName = "admin",
                        Password = AdminPassword,
                        Rights = r
                    };
                    u.Insert();
                }
                else
                {
                    u.Rights = r;
                    u.Update();
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Static holder of the four service hosts, their service instances and the settings that form
    /// their URLs. StartHost and EndHost are the only methods that change the host fields.
    /// </summary>
    public class WCFHost
    {
        /// <summary>
        /// host serves REST over HTTPS, host2 serves SOAP over HTTPS, and hostHttp and host2Http
        /// serve the same two over plain HTTP. Each stays null if it failed to open or has not been
        /// started.
        /// </summary>
        private static System.ServiceModel.Web.WebServiceHost host = null;
        private static System.ServiceModel.ServiceHost host2 = null;
        private static System.ServiceModel.Web.WebServiceHost hostHttp = null;
        private static System.ServiceModel.ServiceHost host2Http = null;
        /// <summary>
        /// The four service instances are set by StartHost and cleared by EndHost.
        /// WCFService.GetServerVersion reads CurrentService.
        /// </summary>
        internal static RESTService CurrentService { get; set; }
        internal static WCFService CurrentService2 { get; set; }
        internal static RESTServiceHttp CurrentServiceHttp { get; set; }
        internal static WCFServiceHttp CurrentService2http { get; set; }
        public static bool IsAuthDisabled = false;

        public static string AppCommonName = "ZalvoVelWebService";
        /// <summary>
        /// Parsed with new Guid in ConfigureSSL, so it has to stay valid GUID text or that
        /// constructor throws.
        /// </summary>
        internal static string AppID = "{1CB12765-4A7B-4995-AC01-A696662D48B1}";
        public static string WCFHostName = "localhost";
        /// <summary>
        /// Used by GetUrl: WCFSSLPort for the https URLs and WCFPort for the http ones.
        /// </summary>
        public static int WCFSSLPort = 9001;
        public static int WCFPort = 9002;
        public static bool EnableHttpEndpoints = false;
        public static string WCFAppUrl = "ZalvoVelWebServiceSOAP";
        public static string RESTAppUrl = "ZalvoVelWebServiceREST";
        

        private static bool ConfigureSSL(string url)
        {
            int port = 80;
            int p = url.LastIndexOf(':');
            if (p > 0)
            {
                var port2 = url.Substring(p + 1);
                p = port2.IndexOfAny(new char[] { '/', '\\' });
                if (p > 0)
                    port2 = port2.Substring(0, p);
                if (!int.TryParse(port2, out port))
                    return false;
            }
            var sslCfg = new SSL.Configuration();
            sslCfg.SSLPort = port;
            sslCfg.CommonName = AppCommonName;
            sslCfg.AppID = new Guid(AppID);
            sslCfg.StoreLocation = "LocalMachine";
            sslCfg.StoreName = "Root";
            sslCfg.ClearSSL();
            return sslCfg.ConfigureSSL();
        }

        internal static string GetUrl(bool ssl, bool rest)
        {
            string p = "";
            if (ssl)
                p = "https://";
            else
                p = "http://";

            var hName = WCFHostName;
            if (String.IsNullOrEmpty(hName))
                hName = "localhost";
            p += hName;

            int port = 0;
            if (ssl)
                port = WCFSSLPort;
            else
                port = WCFPort;

            p += ":" + port;

            if (rest)
                p += "/" + RESTAppUrl;
            else
                p += "/" + WCFAppUrl;

            return p;
        }

        /// <summary>
        /// Creates the four service instances first, then opens each host in its own try block, so
        /// one failure leaves only that host null and the others still open. The two HTTPS hosts
        /// are attempted on every call, and the HTTP hosts only when EnableHttpEndpoints is set.
        /// Check IsWCFRunning afterwards to see whether anything opened.
        /// </summary>
        public static void StartHost()
        {
            CurrentService = new RESTService();
            CurrentService2 = new WCFService();
            CurrentServiceHttp = new RESTServiceHttp();
            CurrentService2http = new WCFServiceHttp();

            try
            {

                var url1 = GetUrl(true, true);
                var url2 = GetUrl(true, false);

                try
                {
                    // Turning an SSL failure into an exception skips the host creation and lands
                    // in the catch, which leaves host null.
                    if (!ConfigureSSL(url1))
                        throw new Exception("Failed to configure SSL");
                    // Built from the type rather than from CurrentService, so WCF creates its own
                    // RESTService instance for this endpoint.
                    host = new System.ServiceModel.Web.WebServiceHost(
                                            typeof(RESTService), new Uri(url1));
                    host.UnknownMessageReceived += new EventHandler<UnknownMessageReceivedEventArgs>(host_UnknownMessageReceived);
                    host.Open();
                }
                catch(Exception err)
                {
                    try
                    {
                        System.IO.File.AppendAllText(@"D:\Test\aaa.log", err.Message);
                    }
                    catch
                    {
                    }
                    host = null;
                }
                try
                {
                    if (!ConfigureSSL(url2))
                        throw new Exception("Failed to configure SSL");

                    // Hosting a ready-made instance through ServiceHost(object, ...) requires
                    // InstanceContextMode.Single, which the ServiceBehavior on WCFService
                    // provides.
                    host2 = new System.ServiceModel.ServiceHost(
                                            CurrentService2, new Uri(url2));
                    host2.Open();
                }
                catch
                {
                    host2 = null;
                }

                // The plain-HTTP hosts are opened without ConfigureSSL, since they bind no
                // certificate.
                if (EnableHttpEndpoints)
                {
                    var url3 = GetUrl(false, true);
                    var url4 = GetUrl(false, false);

                    try
                    {
                        hostHttp = new System.ServiceModel.Web.WebServiceHost(
                                                CurrentServiceHttp, new Uri(url3));
                        hostHttp.UnknownMessageReceived += new EventHandler<UnknownMessageReceivedEventArgs>(host_UnknownMessageReceived);
                        hostHttp.Open();
                    }
                    catch (Exception)
                    {
                        hostHttp = null;
                    }

                    try
                    {
                        host2Http = new System.ServiceModel.ServiceHost(
                                               CurrentService2http, new Uri(url4));
                        host2Http.Open();
                    }
                    catch (Exception)
                    {
                        host2Http = null;
                    }
                }

            }
            catch (Exception)
            {
                // Reached only by exceptions raised outside the per-host try blocks. EndHost then
                // closes whatever did open and clears all hosts and services.
                CurrentService2 = null;
                CurrentService = null;

                EndHost();
            }
        }
        /// <summary>
        /// Attached to both REST hosts. Messages that match no operation raise this event and are
        /// then left unhandled here.
        /// </summary>
        static void host_UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
        {
        }
        public static bool IsWCFRunning
        {
            // True if at least one of the four hosts opened, so a partial start counts as running.
            get { return host != null || host2 != null || hostHttp != null || host2Http != null; }
        }
        /// <summary>
        /// Closes each host in its own try block, so one failing Close does not stop the rest. The
        /// finally block clears all hosts and service instances in every case, so the next
        /// StartHost begins from empty state.
        /// </summary>
        public static void EndHost()
        {
            try
            {
                try
                {
                    if (host != null)
                        host.Close();
                }
                catch
                {
                }

                try
                {
                    if (host2 != null)
                        host2.Close();
                }
                catch
                {
                }

                try
                {
                    if (hostHttp != null)
                        hostHttp.Close();
                }
                catch
                {
                }
                
                try
                {
                    if (host2Http != null)
                        host2Http.Close();
                }
                catch
                {
                }
            }
            finally
            {
                host = null;
                host2 = null;
                hostHttp = null;
                host2Http = null;

                CurrentService = null;
                CurrentService2 = null;
                CurrentServiceHttp = null;
                CurrentService2http = null;
            }
        }
    }

    /// <summary>
    /// WCF calls Validate for user name and password credentials. Returning normally accepts them,
    /// and throwing SecurityTokenException rejects the request.
    /// </summary>
    public class UNPValidator : System.IdentityModel.Selectors.UserNamePasswordValidator
    {
        public override void Validate(string userName, string password)
        {
            //validate credentials here
            if (!ZalvoVelWebHelper.VerifyCredentials(userName, password))
                throw new System.IdentityModel.Tokens.SecurityTokenException("Invalid username or password");
        }
    }
    public class BasicAuthManager : System.ServiceModel.ServiceAuthorizationManager
    {
        public override bool CheckAccess(System.ServiceModel.OperationContext operationContext)
        {
            return true;
        }
    }
}
