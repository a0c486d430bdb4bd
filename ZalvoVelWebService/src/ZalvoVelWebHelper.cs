using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using ZalvoVel;

namespace ZalvoVelWebService
{
    /// <summary>
    /// What the service operations do. Templates live in MdxTemplate's folder. Jobs live in a job store, a
    /// folder per job under JobsFolder: job.xml (its JobInfo), presplit.txt (its PresplitOption), and the
    /// folders input, result and error with the error log errors.log. LockObject guards the store. A started
    /// job runs on a worker thread that hands each input file to ZalvoVelHelper.ProcessFile, with the job's
    /// result folder as its web-service folder. Users are WCFUser's.
    /// </summary>
    internal class ZalvoVelWebHelper
    {
        /// <summary>The licence verdict handed to ProcessFile. The product's licence module is not among these
        /// files and nothing in the product sets it, so every file ends with the licence message; only a
        /// test's own call sets it.</summary>
        internal bool Licensed = false;

        internal string JobsFolder = MdxTemplate.GetFolder() + "Jobs";

        /// <summary>Jobs (not template jobs) created more than this many days ago are removed; 0 keeps them.</summary>
        public int RetentionDays { get; set; }

        /// <summary>Jobs being processed, with their action.</summary>
        private readonly List<Job> running = new List<Job>();

        internal static bool VerifyCredentials(string userName, string password)
        {
            WCFUser u = WCFUser.Auth(userName, password);
            return u != null && u.Enabled;
        }

        /// <summary>
        /// Mono's HTTP transport checks Basic credentials with the service's validator but gives the
        /// operation no security context: the caller is then the user of the request's Basic header,
        /// checked again here.
        /// </summary>
        internal static string GetTransportUser()
        {
            try
            {
                var http = (System.ServiceModel.Channels.HttpRequestMessageProperty)System.ServiceModel.OperationContext.Current
                    .IncomingMessageProperties[System.ServiceModel.Channels.HttpRequestMessageProperty.Name];
                string auth = http.Headers[System.Net.HttpRequestHeader.Authorization];
                if (auth == null || !auth.StartsWith("Basic "))
                    return "";
                string[] s = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2);
                return s.Length == 2 && VerifyCredentials(s[0], s[1]) ? s[0] : "";
            }
            catch
            {
                return "";
            }
        }

        // ---- templates ----

        private static string TemplatePath(string name)
        {
            return MdxTemplate.GetFolder() + Path.GetFileName(name) + ".pmdx";
        }

        private static MdxTemplate LoadTemplate(string name)
        {
            MdxTemplate t = new MdxTemplate();
            return t.Load(name, TemplatePath(name)).Length == 0 ? t : null;
        }

        public string[] GetTemplates()
        {
            return MdxTemplate.GetTemplates().Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray();
        }

        public string[] GetTemplateLayouts(string templateName)
        {
            MdxTemplate t = LoadTemplate(templateName);
            return t == null ? new string[0] : t.Layouts.Select(l => l.Name).ToArray();
        }

        public TemplateField[] GetTemplateFields(string templateName)
        {
            MdxTemplate t = LoadTemplate(templateName);
            return t == null ? new TemplateField[0] : t.GetFields(true, true).Select(f => new TemplateField(f)).ToArray();
        }

        public LayoutField[] GetLayoutFields(string templateName, string layoutName)
        {
            MdxTemplate t = LoadTemplate(templateName);
            MdxLayout l = t == null ? null : t.Layouts.FirstOrDefault(x => x.Name == layoutName);
            return l == null ? new LayoutField[0] : l.Areas.Select(a => new LayoutField(a)).ToArray();
        }

        public void UploadTemplate(string templateName, byte[] data)
        {
            Directory.CreateDirectory(MdxTemplate.GetFolder());
            File.WriteAllBytes(TemplatePath(templateName), data);
        }

        public void DeleteTemplate(string templateName)
        {
            File.Delete(TemplatePath(templateName));
        }

        public byte[] DownloadTemplate(string templateName)
        {
            string path = TemplatePath(templateName);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>The templates named (separated by ';'), or all of them when none is named, in one zip.</summary>
        public byte[] DownloadTemplates(string templateNames)
        {
            string[] names = (templateNames ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (names.Length == 0)
                names = GetTemplates();
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    foreach (string name in names.Where(n => File.Exists(TemplatePath(n))))
                    {
                        byte[] data = File.ReadAllBytes(TemplatePath(name));
                        using (Stream s = zip.CreateEntry(Path.GetFileName(name) + ".pmdx").Open())
                            s.Write(data, 0, data.Length);
                    }
                }
                return ms.ToArray();
            }
        }

        // ---- job store ----

        private string JobFolder(int jobID, string sub = "")
        {
            return Path.Combine(JobsFolder, jobID.ToString(), sub);
        }

        private static readonly XmlSerializer infoXml = new XmlSerializer(typeof(JobInfo));

        private JobInfo ReadJob(int jobID)
        {
            string path = JobFolder(jobID, "job.xml");
            if (jobID <= 0 || !File.Exists(path))
                return null;
            using (FileStream fs = File.OpenRead(path))
                return (JobInfo)infoXml.Deserialize(fs);
        }

        private void WriteJob(JobInfo info)
        {
            using (FileStream fs = File.Create(JobFolder(info.ID, "job.xml")))
                infoXml.Serialize(fs, info);
        }

        /// <summary>Changes a job under the store's lock; false when there is no such job.</summary>
        private bool Update(int jobID, Action<JobInfo> change)
        {
            lock (LockObject.lockObject)
            {
                JobInfo info = ReadJob(jobID);
                if (info == null)
                    return false;
                change(info);
                WriteJob(info);
                return true;
            }
        }

        private JobInfo[] Jobs()
        {
            lock (LockObject.lockObject)
            {
                if (!Directory.Exists(JobsFolder))
                    return new JobInfo[0];
                List<JobInfo> jobs = new List<JobInfo>();
                foreach (string d in Directory.GetDirectories(JobsFolder))
                {
                    int id;
                    JobInfo info = int.TryParse(Path.GetFileName(d), out id) ? ReadJob(id) : null;
                    if (info == null)
                        continue;
                    if (RetentionDays > 0 && !info.IsTemplate && info.CreationDate.AddDays(RetentionDays) < DateTime.Now && !IsRunning(id))
                        Directory.Delete(d, true);
                    else
                        jobs.Add(info);
                }
                return jobs.OrderBy(j => j.ID).ToArray();
            }
        }

        private bool IsRunning(int jobID)
        {
            lock (running)
                return running.Any(j => j.GetId() == jobID);
        }

        public int CreateJob(string user, string name, string description, int fromJobTemplateID)
        {
            lock (LockObject.lockObject)
            {
                JobInfo template = ReadJob(fromJobTemplateID);
                int id = Jobs().Select(j => j.ID).DefaultIfEmpty(0).Max() + 1;
                while (Directory.Exists(JobFolder(id)))
                    id++;
                foreach (string sub in new[] { "input", "result", "error" })
                    Directory.CreateDirectory(JobFolder(id, sub));
                JobInfo info = new JobInfo();
                info.ID = id;
                info.JobName = string.IsNullOrEmpty(name) ? id.ToString() : name;
                info.UserName = user;
                info.Description = description ?? "";
                info.JobStatus = Status.created;
                info.CreationDate = DateTime.Now;
                info.TemplateID = template == null ? -1 : template.ID;
                if (template != null)
                {
                    info.TemplateLayoutPairs = template.TemplateLayoutPairs;
                    File.WriteAllText(JobFolder(id, "presplit.txt"), GetJobPresplitOption(template.ID).ToString());
                }
                WriteJob(info);
                return id;
            }
        }

        public JobInfo GetJobInfo(int jobID)
        {
            lock (LockObject.lockObject)
                return ReadJob(jobID) ?? new JobInfo();
        }

        public JobInfo[] GetJobsInfo()
        {
            return Jobs();
        }

        public JobInfo[] GetJobsInfoByUserName(string userName)
        {
            return Jobs().Where(j => string.Equals(j.UserName, userName, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        public int[] GetJobIDsFromName(string jobName)
        {
            return Jobs().Where(j => j.JobName == jobName).Select(j => j.ID).ToArray();
        }

        public string GetUniqueJobName(string jobName)
        {
            JobInfo[] jobs = Jobs();
            string name = jobName;
            for (int i = 1; jobs.Any(j => j.JobName == name); i++)
                name = jobName + "_" + i;
            return name;
        }

        public void ChangeJobName(int jobID, string jobName)
        {
            Update(jobID, j => j.JobName = jobName);
        }

        public void ChangeJobDescription(int jobID, string description)
        {
            Update(jobID, j => j.Description = description);
        }

        public void SetJobIsTemplate(string user, int jobID, bool isTemplate)
        {
            Update(jobID, j => j.IsTemplate = isTemplate);
        }

        public void AddJobTemplateLayoutPair(string user, int jobID, string templateName, string layoutName)
        {
            Update(jobID, j =>
            {
                if (!j.TemplateLayoutPairs.Any(p => p.TemplateName == templateName && p.LayoutName == layoutName))
                    j.TemplateLayoutPairs = j.TemplateLayoutPairs.Concat(new[] { new TemplateLayoutPair(templateName, layoutName) }).ToArray();
            });
        }

        public void SetJobPresplitOption(string user, int jobID, splitMode splitMode, string templateName, string layoutName,
            activeSplitMode activeMode, string area, int pages, bool skipConditions)
        {
            PresplitOption o = new PresplitOption();
            o.SplitMode = splitMode;
            o.TemplateName = templateName ?? "";
            o.LayoutName = layoutName ?? "";
            o.ActiveMode = activeMode;
            o.Area = area ?? "";
            o.Pages = pages;
            o.SkipConditions = skipConditions;
            lock (LockObject.lockObject)
                if (ReadJob(jobID) != null)
                    File.WriteAllText(JobFolder(jobID, "presplit.txt"), o.ToString());
        }

        public PresplitOption GetJobPresplitOption(int jobID)
        {
            string path = JobFolder(jobID, "presplit.txt");
            return File.Exists(path) ? new PresplitOption(File.ReadAllText(path)) : new PresplitOption();
        }

        public bool RemoveJob(string user, int jobID)
        {
            lock (LockObject.lockObject)
            {
                if (ReadJob(jobID) == null || IsRunning(jobID))
                    return false;
                Directory.Delete(JobFolder(jobID), true);
                return true;
            }
        }

        // ---- files ----

        public bool UploadJobFile(string user, int jobID, string fileName, byte[] data)
        {
            return Update(jobID, j =>
            {
                File.WriteAllBytes(JobFolder(jobID, "input/" + Path.GetFileName(fileName)), data);
                j.JobStatus = Status.uploaded;
            });
        }

        private string[] Files(int jobID, string sub)
        {
            string d = JobFolder(jobID, sub);
            return Directory.Exists(d) ? Directory.GetFiles(d).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
        }

        /// <summary>A file of the job's folder by its name; paths that the engine writes with backslashes give their last part.</summary>
        private byte[] Download(int jobID, string sub, string fileName)
        {
            string path = JobFolder(jobID, sub + "/" + Path.GetFileName((fileName ?? "").Replace('\\', '/')));
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public string[] GetJobInputFiles(string user, int jobID)
        {
            return Files(jobID, "input");
        }

        public byte[] DownloadInputFile(string user, int jobID, string fileName)
        {
            return Download(jobID, "input", fileName);
        }

        public string[] GetJobErrorFiles(string user, int jobID)
        {
            return Files(jobID, "error");
        }

        public byte[] DownloadErrorFile(string user, int jobID, string fileName)
        {
            return Download(jobID, "error", fileName);
        }

        public byte[] DownloadResultFile(string user, int jobID, string fileName)
        {
            return Download(jobID, "result", fileName);
        }

        // ---- processing ----

        public bool StartJob(string user, int jobID)
        {
            JobInfo info = GetJobInfo(jobID);
            if (info.ID == 0 || info.IsTemplate || IsRunning(jobID))
                return false;
            lock (running)
                running.Add(new Job(jobID, Job.Action.processing));
            Update(jobID, j => { j.JobStatus = Status.started; j.StartedDate = DateTime.Now; j.ErrorDescription = ""; });
            Thread worker = new Thread(() => Process(jobID, info.StartedDate));
            worker.IsBackground = true;
            worker.Start();
            return true;
        }

        /// <summary>Empties the job's results and errors and processes all its input again.</summary>
        public void RestartJob(string user, int jobID)
        {
            if (IsRunning(jobID) || !Update(jobID, j => { j.JobStatus = Status.restarting; j.StartedDate = DateTime.MinValue; }))
                return;
            foreach (string sub in new[] { "result", "error" })
            {
                Directory.Delete(JobFolder(jobID, sub), true);
                Directory.CreateDirectory(JobFolder(jobID, sub));
            }
            File.Delete(JobFolder(jobID, "errors.log"));
            StartJob(user, jobID);
        }

        /// <summary>Processes the input files uploaded since the job's previous start.</summary>
        private void Process(int jobID, DateTime previousStart)
        {
            try
            {
                JobInfo info = GetJobInfo(jobID);
                PresplitOption split = GetJobPresplitOption(jobID);
                Update(jobID, j => j.JobStatus = Status.processing);
                var templates = info.TemplateLayoutPairs.Select(p => new KeyValuePair<string, string>(p.TemplateName, p.LayoutName)).ToArray();
                SplitOption opt = split.SplitMode == splitMode.pages ? SplitOption.pages
                    : split.ActiveMode == activeSplitMode.area ? SplitOption.text : SplitOption.condition;
                foreach (string file in Directory.GetFiles(JobFolder(jobID, "input")).Where(f => File.GetLastWriteTime(f) >= previousStart).OrderBy(f => f))
                {
                    bool stop = false;
                    ZalvoVelHelper.ProcessFile(new ZalvoVelRunner(), templates, new FileContent(file, null), JobFolder(jobID, "error"),
                        JobFolder(jobID, "errors.log"), true, JobFolder(jobID, "input"), split.SkipConditions, split.SplitMode != splitMode.none,
                        false, file, null, new List<string>(), "", split.TemplateName, split.LayoutName, opt, split.Pages,
                        split.ActiveMode == activeSplitMode.area, split.Area, null, false, false, "", false, Licensed, false, true, ref stop,
                        false, null, null, false, MdxTemplate.GetFolder().TrimEnd('\\'), new FileData(), true, JobFolder(jobID, "result"), true);
                }
                Update(jobID, j => { j.JobStatus = Status.finished; j.ProcessedDate = DateTime.Now; });
            }
            catch (Exception e)
            {
                Update(jobID, j => { j.JobStatus = Status.finished; j.ProcessedDate = DateTime.Now; j.ErrorDescription = e.Message; });
            }
            finally
            {
                lock (running)
                    running.RemoveAll(j => j.GetId() == jobID);
            }
        }

        /// <summary>One result a result XML of the job; the paths the engine wrote with backslashes get this system's separator.</summary>
        public JobResult[] GetJobResults(int jobID, bool skipMetadata)
        {
            string d = JobFolder(jobID, "result");
            if (!Directory.Exists(d))
                return new JobResult[0];
            return Directory.GetFiles(d, "*.xml").OrderBy(f => f).Select(x =>
            {
                JobResult r = new JobResult(Path.GetFileNameWithoutExtension(x), x, skipMetadata);
                r.OutputPath = r.OutputPath.Replace('\\', Path.DirectorySeparatorChar);
                r.InputPath = r.InputPath.Replace('\\', Path.DirectorySeparatorChar);
                return r;
            }).ToArray();
        }

        /// <summary>The error log's lines ("time;file;error").</summary>
        public JobProcessingError[] GetJobErrors(int jobID)
        {
            string log = JobFolder(jobID, "errors.log");
            if (!File.Exists(log))
                return new JobProcessingError[0];
            return File.ReadAllLines(log).Where(l => l.Length > 0).Select(l => new JobProcessingError(l)).ToArray();
        }

        // ---- users ----

        public string[] GetUsers()
        {
            return WCFUser.GetUsers().Select(u => u.UserName).ToArray();
        }

        /// <summary>The users whose jobs are being processed.</summary>
        public string[] GetActiveUsers()
        {
            int[] ids;
            lock (running)
                ids = running.Select(j => j.GetId()).ToArray();
            return ids.Select(GetJobInfo).Select(j => j.UserName).Distinct().ToArray();
        }

        /// <summary>A new user may connect and start and list their own jobs.</summary>
        public bool AddUser(string userName, string password)
        {
            if (string.IsNullOrEmpty(userName) || WCFUser.GetUserByName(userName) != null)
                return false;
            WCFUser u = new WCFUser();
            u.UserName = userName;
            u.Password = password ?? "";
            u.Rights = (int)(WCFUserRights.Connect | WCFUserRights.GetListOfOwnJobs | WCFUserRights.AllowStartStop);
            return u.Insert();
        }

        public bool RemoveUser(string userName)
        {
            WCFUser u = WCFUser.GetUserByName(userName);
            return u != null && u.UserName.ToLower() != "admin" && u.Delete();
        }

        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            WCFUser u = WCFUser.Auth(userName, oldPassword);
            if (u == null)
                return false;
            u.Password = newPassword;
            return u.Update();
        }

        /// <summary>Gives the user a new random password and returns it; "" for an unknown user.</summary>
        public string ResetPassword(string userName)
        {
            WCFUser u = WCFUser.GetUserByName(userName);
            if (u == null)
                return "";
            u.Password = Guid.NewGuid().ToString("N").Substring(0, 10);
            u.Update();
            return u.Password;
        }
    }
}
