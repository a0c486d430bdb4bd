/*
 * Drives a batch of local files through a remote WCF processing job and keeps a timestamped log of
 * what happened. Work opens a service client and starts upload threads that pull queued FileJob
 * entries from the shared jobs dictionary. It polls the server until every upload has settled,
 * starts the job and waits for it to finish, then attaches results, runs the download loop and
 * logs the job's processing errors. Most other public methods open a client with the stored URL
 * and credentials, make one call and close it, logging and returning a fallback on connection
 * failure. Log lines are buffered in memory by AddLogLine and reach disk only through FlushLog,
 * and both shared collections are guarded by locking on the collections themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using ZalvoVel_CL.ServiceReference1;
using System.Windows.Forms;
using NETCommon.Shell;
using System.Globalization;

namespace ZalvoVel_CL
{
    /// <summary>
    /// Holds the server settings, the per-file jobs of one run and the log buffer; every FileJob
    /// created here receives this instance in its constructor.
    /// </summary>
    public class JobsManager
    {
        /// <summary>
        /// Endpoint and credentials used by the wrapper methods through GetService; TestConnection
        /// is the one method that connects with its own arguments instead.
        /// </summary>
        private string url = "";
        private string userName = "";
        private string password = "";
        private int maxPages = 100;
        /// <summary>
        /// Thread count read by StartUpload; a change takes effect on the next StartUpload call,
        /// which rebuilds the thread array with this size.
        /// </summary>
        private int numThreads = 5;
        /// <summary>
        /// Explicit log path; when empty, GetLogFilePath falls back to the configured folder and
        /// name.
        /// </summary>
        internal string logFilepath = "";
        private string errorFolder = "";

        /// <summary>
        /// Jobs keyed by the input file's GUID. Code that enumerates or changes it locks on the
        /// dictionary itself, and AddFiles skips a GUID already present, so each file is queued
        /// once.
        /// </summary>
        private Dictionary<string, FileJob> jobs = new Dictionary<string, FileJob>();
        /// <summary>
        /// Pending log text, appended by AddLogLine from any thread and emptied by FlushLog.
        /// </summary>
        private List<string> logLines = new List<string>();
        /// <summary>
        /// Last value computed by GetErrorCount; ClearErrors resets it to zero.
        /// </summary>
        private int errorCount = 0;
        /// <summary>
        /// Upload threads, indexed as ForceAbort expects; the constructor only allocates the slots
        /// and StartUpload fills them.
        /// </summary>
        private Thread[] threads = null;
        /// <summary>
        /// Flags used by Stop: stopping is raised when a stop begins, and Stop returns once stopped
        /// is true.
        /// </summary>
        private bool stopping = false;
        private bool stopped = false;

        /// <summary>
        /// The array is sized by the default thread count and holds nulls until StartUpload
        /// replaces it.
        /// </summary>
        public JobsManager()
        {
            threads = new Thread[numThreads];
        }

        public string URL
        {
            get { return url; }
            set { url = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public int MaxPages
        {
            get { return maxPages; }
            set { maxPages = value; }
        }

        public int NumThreads
        {
            get { return numThreads; }
            set { numThreads = value; }
        }

        /// <summary>
        /// Reading returns the effective path, so an empty setting reads back as the configured
        /// default rather than as an empty string.
        /// </summary>
        public string LOGFilepath
        {
            get
            {
                return GetLogFilePath();
            }
            set
            {
                logFilepath = value;
            }
        }

        public string ErrorFolder
        {
            get { return errorFolder; }
            set { errorFolder = value; }
        }

        /// <summary>
        /// Maps a job result code to its resource text. The upload, download and general timeout
        /// codes share one message, and a code not listed yields the enum name of ERR_UNKNOWN
        /// instead of a localized text.
        /// </summary>
        public string JobErrorMessage(JobError jobErrorID)
        {
            if (jobErrorID == JobError.ERR_SUCCESSFULLY) return ZalvoVel_CL.Properties.Resources.SUCCESS_FILE;
            else
                if (jobErrorID == JobError.ERR_CONNECT) return ZalvoVel_CL.Properties.Resources.ERR_CONNECTION;
                else if (jobErrorID == JobError.ERR_UPLOAD) return ZalvoVel_CL.Properties.Resources.ERR_UPLOAD;
                else if (jobErrorID == JobError.ERR_DOWNLOAD) return ZalvoVel_CL.Properties.Resources.ERR_DOWNLOAD;
                else if (jobErrorID == JobError.ERR_TIMEOUT_UPLOAD) return ZalvoVel_CL.Properties.Resources.ERR_TIMEOUT;
                else if (jobErrorID == JobError.ERR_TIMEOUT_DOWNLOAD) return ZalvoVel_CL.Properties.Resources.ERR_TIMEOUT;
                else if (jobErrorID == JobError.ERR_TIMEOUT) return ZalvoVel_CL.Properties.Resources.ERR_TIMEOUT;
                else if (jobErrorID == JobError.ERR_SERVER_ERROR) return ZalvoVel_CL.Properties.Resources.ERR_SERVER_ERROR;
                else if (jobErrorID == JobError.ERR_SERVER_EXPIRED) return ZalvoVel_CL.Properties.Resources.ERR_SERVER_EXPIRED;
                else if (jobErrorID == JobError.ERR_SERVER_CANCELED) return ZalvoVel_CL.Properties.Resources.ERR_SERVER_CANCELED;
                else return JobError.ERR_UNKNOWN.ToString();
        }

        /// <summary>
        /// Does nothing when logging is off (WriteLogErrorLevel 0) or the job info cannot be
        /// fetched. Otherwise it queues one multi-line entry with the job's ID, description, and
        /// creation, start and processed dates. GetJobInfo opens its own client, so this costs one
        /// server round trip.
        /// </summary>
        public void AddLogJobInfo()
        {
            if (Program.Config.WriteLogErrorLevel == 0) return;

            JobInfo jinfo = GetJobInfo(Program.jobID);
            if (jinfo == null) return;

            string jobInfo = "JOB >> ID: " + jinfo.ID.ToString() + "; " + jinfo.Description;
            jobInfo += "\r\n\tCreationDate:" + jinfo.CreationDate.ToString();
            jobInfo += "\r\n\tStartedDate:" + jinfo.StartedDate.ToString();
            jobInfo += "\r\n\tProcessedDate:" + jinfo.ProcessedDate.ToString();
            AddLogLine(jobInfo);
        }

        /// <summary>
        /// Uses the same gating as AddLogJobInfo. The errors of Program.jobID are fetched and
        /// logged as one entry, with one tab-indented line per error. A null reply, including a
        /// failed connection, writes nothing; an empty array still writes the ERRORS: header.
        /// </summary>
        public void AddLogJobErrors()
        {
            if (Program.Config.WriteLogErrorLevel == 0) return;

            JobProcessingError[] jerrors = GetJobErrors(Program.jobID);
            if (jerrors == null) return;
            string ll = "ERRORS:";
            foreach (JobProcessingError err in jerrors)
            {
                ll += "\r\n\t" + err.FileName + "." + err.ExtensionData + " >> " + err.ErrorDescription;
            }
            AddLogLine(ll);
        }

        /// <summary>
        /// The count is taken under the jobs lock; GetJobsCount does the same.
        /// </summary>
        public int JobsCount()
        {
            int count = 0;
            lock (jobs)
            {
                count = jobs.Count;
            }
            return count;
        }

        /// <summary>
        /// Each entry is prefixed with the local time as [yyyy/MM/dd HH:mm:ss] in invariant
        /// culture, and is followed by two CR LF pairs so entries are separated by a blank line.
        /// Nothing reaches disk until FlushLog.
        /// </summary>
        public void AddLogLine(string line)
        {
            string s = "";
            s = "[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "] ";
            lock (logLines)
            {
                logLines.Add(s + line + "\r\n\r\n");
            }
        }

        /// <summary>
        /// Disposes of a file that failed processing. With no error folder the file is deleted; a
        /// failed delete is ignored, but the deletion is still logged. With a folder, the folder is
        /// created if needed and the file is moved there under its own name, passed through
        /// GetUniquePath. The log records either the target path or the exception message.
        /// </summary>
        public void MoveErrorFile(string filePath, string errorFolder)
        {
            if (string.IsNullOrEmpty(errorFolder))
            {
                //Delete
                try
                {
                    // The File.Exists check keeps an already missing file from throwing; other
                    // failures fall to the empty catch.
                    if (System.IO.File.Exists(filePath)) System.IO.File.Delete(filePath);
                }
                catch
                { }
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_PRC_FILE + ": " + filePath+" (" +ZalvoVel_CL.Properties.Resources.ERR_DELETED+")");
            }
            else
            {   //Move

                // create the folder
                try { System.IO.Directory.CreateDirectory(errorFolder); }
                catch { }

                // CreateDirectory does nothing when the folder already exists. A failure there is
                // ignored and shows up instead as the move exception logged below.
                string errorPath = Path.Combine(errorFolder, Path.GetFileName(filePath));
                string errorUniquePath = NETCommon.Shell.FileName.GetUniquePath(errorPath);

                try
                {
                    File.Move(filePath, errorUniquePath);
                    AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_MOVED + ": " + filePath + " --> " + errorUniquePath);
                }
                catch (Exception ex)
                {
                    AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_MOVED + ": " + filePath + " --> " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Writes every buffered line to the log file in one append. It returns early when the
        /// buffer is empty or logging is disabled; in the disabled case the buffer is kept, not
        /// cleared.
        /// </summary>
        public void FlushLog()
        {
            if (logLines.Count == 0) return;
            if (Program.Config.WriteLogErrorLevel == 0) return;

            lock (logLines)
            {
                string allLines = "";
                // This second lock on the same object is re-entrant for the thread that already
                // holds it, so it does not block.
                lock (logLines)
                {
                    foreach (string ll in logLines)
                    {
                        allLines += ll;
                    }
                    logLines.Clear();
                }

                // Retries the append every 500 ms with no limit until it succeeds, for example
                // while another process holds the file open. The outer lock stays held during the
                // retries, so AddLogLine calls on other threads wait for the write. The text
                // already taken from the buffer is kept across attempts.
                while (true)
                {
                    try
                    {
                        // The path is re-read on each attempt, so a change of logFilepath applies
                        // to the next retry.
                        string fpath = GetLogFilePath();

                        File.AppendAllText(fpath, allLines);
                        break;
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
        }

        /// <summary>
        /// Queues one FileJob per input file under its GUID. A GUID already present is skipped, so
        /// adding the same list twice creates no duplicates.
        /// </summary>
        public void AddFiles(InputFileInfoList files)
        {
            lock (jobs)
            {
                foreach (InputFileInfo inpFile in files.Files.Values)
                {
                    if (!jobs.ContainsKey(inpFile.GUID))
                    {
                        jobs.Add(inpFile.GUID, new FileJob(inpFile, this));
                    }
                }
            }
        }

        /// <summary>
        /// Sets stopping, then looks at a snapshot of the jobs. With no jobs the stop completes at
        /// once, leaving stopped true and stopping false. Otherwise the caller polls every 100 ms
        /// until something sets stopped to true; there is no timeout.
        /// </summary>
        public void Stop()
        {
            stopping = true;
            List<FileJob> filejobs = new List<FileJob>();
            lock (jobs)
            {
                foreach (FileJob fjb in jobs.Values)
                {
                    filejobs.Add(fjb);
                }
            }

            if (filejobs.Count == 0)
            {
                stopped = true;
                stopping = false;
            }
            else
            {
                try
                {
                    //wait fore thread to finish
                    while (true)
                    {
                        if (stopped) break;
                        Thread.Sleep(100);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Hands out the first job that is not busy, not uploading and not failed, in dictionary
        /// order. It marks the job busy inside the lock, so two upload threads never receive the
        /// same job, and returns null when nothing qualifies.
        /// </summary>
        private FileJob NextJobUpload()
        {
            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob job = jobs[key];
                    if (job.IsBusy || job.Status == FileJob.fileJobStatus.uploading || job.Status == FileJob.fileJobStatus.error) continue;

                    job.IsBusy = true;
                    return job;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first job in uploaded state and marks it busy; unlike NextJobUpload it does
        /// not look at IsBusy. The count check before the lock only skips locking an empty
        /// dictionary.
        /// </summary>
        private FileJob NextUploadedJob()
        {
            if (jobs.Count == 0) return null;

            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob and = jobs[key];
                    if (and.Status == FileJob.fileJobStatus.uploaded)
                    {
                        and.IsBusy = true;
                        return and;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Aborts the upload thread at the given index and then waits one second; indexes outside
        /// the array are ignored. If Abort throws, the catch calls Start on that same thread
        /// object.
        /// </summary>
        internal void ForceAbort(int threadIndex)
        {
            if (threadIndex < 0) return;
            if (threadIndex >= threads.Length) return;

            try
            {
                threads[threadIndex].Abort();
                System.Threading.Thread.Sleep(1000);
            }
            catch
            {
                threads[threadIndex].Start();
            }
        }

        /// <summary>
        /// True when every job is downloaded or failed; an empty dictionary also gives true.
        /// </summary>
        private bool AllDownloaded()
        {
            lock (jobs)
            {
                foreach (String key in jobs.Keys)
                {
                    FileJob and = jobs[key];
                    if (and.Status != FileJob.fileJobStatus.downloaded && and.Status != FileJob.fileJobStatus.error)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Opens a client, fetches the errors of Program.jobID and closes the client. A connection
        /// failure is logged with the stored user name and URL, flushed at once, and gives null.
        /// Exceptions from the server call itself are not caught here, and most wrappers below
        /// follow this same pattern.
        /// </summary>
        public JobProcessingError[] GetJobErrors()
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            JobProcessingError[] errs = client.GetJobErrors(Program.jobID);
            client.Close();
            return errs;
        }

        /// <summary>
        /// Returns the server's list of jobs, or null when no client can be made.
        /// </summary>
        public JobInfo[] GetJobsInfos()
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            JobInfo[] jobInfos = client.GetJobsInfo();
            client.Close();
            return jobInfos;
        }

        /// <summary>
        /// Filters by the name passed in while authenticating with the stored user name.
        /// </summary>
        public JobInfo[] GetJobsInfoByUserName(string name)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            JobInfo[] jobInfos = client.GetJobsInfoByUserName(name);
            client.Close();
            return jobInfos;
        }

        /// <summary>
        /// Null on connection failure, which AddLogJobInfo treats as nothing to log.
        /// </summary>
        public JobInfo GetJobInfo(int jobID)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            JobInfo jinfo = client.GetJobInfo(jobID);
            client.Close();
            return jinfo;
        }

        /// <summary>
        /// Any exception from the download is swallowed, so null means either no connection or a
        /// failed call. The client is closed after both a success and a failure.
        /// </summary>
        public byte[] DownloadInputFile(int ID, string fileName)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            byte[] data = null;
            try
            {
                data = client.DownloadInputFile(ID, fileName); ;
            }
            catch { }
            client.Close();
            return data;
        }

        /// <summary>
        /// Works like DownloadInputFile, but for result files.
        /// </summary>
        public byte[] DownloadResultFile(int ID, string fileName)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            byte[] data = null;
            try
            {
                data = client.DownloadResultFile(ID, fileName);
            }
            catch { }
            client.Close();
            return data;
        }

        public string[] GetTemplateLayouts(string template)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }
            string[] layouts = client.GetTemplateLayouts(template);
            client.Close();
            return layouts;
        }

        /// <summary>
        /// Creates a job from fromJobTemplateID and returns its ID, or -1 on connection or server
        /// failure. With asTemplate the new job is flagged as a template. Otherwise the source
        /// job's template-layout pairs are read and added to the new job one at a time. A failure
        /// on one of those pairs still returns -1, and the job made by the first call is not
        /// removed here.
        /// </summary>
        public int CreateJob(string name, string description, int fromJobTemplateID, bool asTemplate)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return -1;
            }

            int jobID = 0;
            try
            {
                jobID = client.CreateJob(name, description, fromJobTemplateID);

                if (asTemplate)
                    client.SetJobIsTemplate(jobID, asTemplate);
                else
                {
                    JobInfo tinfo = client.GetJobInfo(fromJobTemplateID);
                    foreach (TemplateLayoutPair tpair in tinfo.TemplateLayoutPairs)
                    {
                        client.AddJobTemplateLayoutPair(jobID, tpair.TemplateName, tpair.LayoutName);
                    }
                }
            }
            catch (Exception ex)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_SERVER_ERROR + ": " + ex.Message);
                FlushLog();
                return -1;
            }

            client.Close();
            return jobID;
        }

        /// <summary>
        /// Returns an empty string when no client can be made.
        /// </summary>
        public string GetUniqueJobName(string name)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return "";
            }

            string retName = client.GetUniqueJobName(name);
            client.Close();
            return retName;
        }

        /// <summary>
        /// Returns nothing, so a caller cannot tell a connection failure from success except
        /// through the log.
        /// </summary>
        public void AddJobTemplateLayoutPair(int jobID, string templateName, string layoutName)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return;
            }

            client.AddJobTemplateLayoutPair(jobID, templateName, layoutName);
            client.Close();
        }

        /// <summary>
        /// Resolves a name to the first matching job ID. A blank or whitespace name returns 0
        /// without contacting the server, and 0 also means no match or no connection.
        /// </summary>
        public int GetTemplateIDFromName(string templateName)
        {
            if (templateName.Trim().Length == 0) return 0;
            string error = "";
            int jobID = 0;
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return jobID;
            }

            int[] jobIDs = client.GetJobIDsFromName(templateName);
            if (jobIDs.Length > 0) jobID = jobIDs[0];

            client.Close();
            return jobID;
        }

        /// <summary>
        /// Makes the same server call as GetUniqueJobName, but a blank name returns an empty string
        /// without connecting.
        /// </summary>
        public string GetUniqueName(string name)
        {
            if (name.Trim().Length == 0) return "";

            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return "";
            }

            string retName = client.GetUniqueJobName(name);

            client.Close();
            return retName;
        }

        /// <summary>
        /// Passes the presplit settings unchanged to the server for the given job.
        /// </summary>
        public void SetJobPresplitOption(int jobID,
            ServiceReference1.splitMode splitMode,
            string templateName,
            string layoutName,
            ServiceReference1.activeSplitMode activeMode,
            string area,
            int pages,
            bool skipConditions
            )
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return;
            }

            client.SetJobPresplitOption(jobID, splitMode, templateName, layoutName, activeMode, area, pages, skipConditions);
            client.Close();
        }

        public TemplateField[] GetTemplateFields(string templateName)
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }

            TemplateField[] layouts = client.GetTemplateFields(templateName);
            client.Close();
            return layouts;
        }

        /// <summary>
        /// The ID arrives as text and is parsed here. A non-numeric ID and a server exception are
        /// both swallowed and give false, the same result as a refusal.
        /// </summary>
        public bool RemoveClientJob(string jobID)
        {
            string error = "";
            bool retVal = false;
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return false;
            }

            try
            {
                retVal = client.RemoveJob(int.Parse(jobID));
            }
            catch
            {
            }
            client.Close();

            return retVal;
        }

        public string[] GetActiveUsers()
        {
            string error = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return null;
            }

            string[] users = client.GetActiveUsers();

            client.Close();

            return users;
        }

        /// <summary>
        /// serverVersion is set to an empty string first, so callers get an empty string when the
        /// connection fails.
        /// </summary>
        public void GetServerVersion(out string serverVersion)
        {
            string error = "";
            serverVersion = "";
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " ; " + UserName + ";" + URL);
                FlushLog();
                return;
            }

            serverVersion = client.GetServerVersion();

            client.Close();
        }

        /// <summary>
        /// True only when every job is uploaded or failed. The empty statement after the if leaves
        /// matching jobs without effect, and any other status forces false. An empty dictionary
        /// gives true. Upload threads use this as their exit test, and WaitForFinished uses it as
        /// the gate before starting the job.
        /// </summary>
        bool CanStartJob()
        {
            bool retVal = true;
            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob value = jobs[key];
                    if (value.Status == FileJob.fileJobStatus.uploaded ||
                        value.Status == FileJob.fileJobStatus.error) ;
                    else
                        retVal = false && retVal;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Loop run by each upload thread. It takes the next free job, uploads it if it is still
        /// queued, and waits on its status. An exception or error status is logged, the job is
        /// marked failed and its working thread aborted. The log is flushed after each job taken.
        /// The thread leaves only when CanStartJob reports every job uploaded or failed, and it
        /// sleeps 200 ms between rounds.
        /// </summary>
        public void Work_Upload()
        {
            while (true)
            {
                try
                {
                    FileJob fileJob = NextJobUpload();
                    if (fileJob != null)
                    {
                        if (fileJob.Status == FileJob.fileJobStatus.queued)
                        {
                            fileJob.Status = FileJob.fileJobStatus.uploading;
                            try
                            {
                                fileJob.Upload();
                                // Checks the status without sleeping, so this thread stays busy
                                // until the job moves from uploading to uploaded or error.
                                while (true)
                                {
                                    if (fileJob.Status == FileJob.fileJobStatus.uploaded) break;
                                    else
                                        if (fileJob.Status == FileJob.fileJobStatus.error) throw new Exception(ZalvoVel_CL.Properties.Resources.ERR_UPLOAD + " :" + fileJob.FileInfo.FileNamePath);
                                }
                            }
                            catch (Exception x)
                            {
                                //error
                                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_PRC_FILE + ": " + fileJob.FileInfo.FileNamePath + " >> " + x.Message);
                                fileJob.Status = FileJob.fileJobStatus.error;
                                fileJob.ForceAbortWorkingThread();
                            }
                        }

                        // A job handed out in a state other than queued skips the upload block and
                        // reaches only this check.
                        if (fileJob.Status == FileJob.fileJobStatus.error)
                        {
                            AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_SERVER_ERROR + ": " + fileJob.FileInfo.FileNamePath);
                        }

                        //save log if necessary
                        FlushLog();
                    }
                }
                catch (Exception a)
                {
                    // The outer catch keeps the thread looping after an unexpected exception, and
                    // the entry includes the -300 code.
                    AddLogLine(ZalvoVel_CL.Properties.Resources.PRC_ERRS + ": " + JobError.ERR_UNKNOWN.ToString() + " >> " + (-300).ToString() + " >> " + a.Message);
                    FlushLog();
                }

                if (CanStartJob()) break;
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Appends the result's input path, output path and layout name to the prefix, each on a
        /// tab-indented line, and queues them as one entry.
        /// </summary>
        public void AddDownloadedDetailedLogLine(string prefix, JobResult jobResult)
        {
            string line = prefix;
            line += "\r\n\tResult-InputPath:" + jobResult.InputPath;
            line += "\r\n\tResult-OutputPath:" + jobResult.OutputPath;
            line += "\r\n\tResult-LayoutName:" + jobResult.LayoutName;

            AddLogLine(line);
        }

        /// <summary>
        /// Exits when nothing is queued or every job is downloaded or failed.
        /// </summary>
        void Work_Download(WCFServiceClient client)
        {
            while (true)
            {
                // Both exit checks run every round before a job is picked; Count is read without
                // the lock.
                if (jobs.Count == 0) return;
                if (AllDownloaded()) return;

                // When no uploaded job is available, the loop goes straight around again without
                // sleeping.
                FileJob fileJob = NextUploadedJob();
                if (fileJob != null)
                {
                    JobInfo jinf = GetJobInfo(Program.jobID);
                    fileJob.Status = FileJob.fileJobStatus.downloading;
                    try
                    {
                        fileJob.Download();
                        // Polls every 100 ms until the download ends in downloaded or error; there
                        // is no timeout.
                        while (true)
                        {
                            Thread.Sleep(100);
                            if (fileJob.Status == FileJob.fileJobStatus.downloaded) break;
                            if (fileJob.Status == FileJob.fileJobStatus.error) break;
                        }
                    }
                    catch (Exception x)
                    {
                        AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_DOWNLOAD + ": " + fileJob.FileInfo.FileNamePath + " >> " + x.Message);
                        fileJob.Status = FileJob.fileJobStatus.error;
                        fileJob.ForceAbortWorkingThread();
                    }

                    if (fileJob.Status == FileJob.fileJobStatus.downloaded)
                    {
                        // Successful downloads are logged only at the most detailed level, 2;
                        // failures are logged at any level.
                        if (Program.Config.WriteLogErrorLevel == 2)
                        {
                            AddLogLine(ZalvoVel_CL.Properties.Resources.SUCCESS_DOWNLOAD + ": " + fileJob.FileInfo.FileNamePath);
                        }
                    }

                    if (fileJob.Status == FileJob.fileJobStatus.error)
                    {
                        AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_SERVER_ERROR + ": " + fileJob.FileInfo.FileNamePath);
                    }

                }
            }
        }

        /// <summary>
        /// Aborts each job's working thread, repeating until the thread is no longer alive, and
        /// then empties the dictionary. The jobs are copied out first so the lock is not held while
        /// waiting on threads. An exception for one job is logged and the loop moves on to the
        /// next.
        /// </summary>
        void CleanJobs(WCFServiceClient client)
        {
            List<FileJob> filejobs = new List<FileJob>();
            lock (jobs)
            {
                foreach (FileJob fjb in jobs.Values)
                {
                    filejobs.Add(fjb);
                }
            }

            foreach (FileJob filejob in filejobs)
            {
                try
                {
                    if (filejob != null)
                    {
                        while (filejob.WorkingThread.IsAlive)
                        {
                            filejob.WorkingThread.Abort();
                            System.Threading.Thread.Sleep(100);
                        }
                        FlushLog();
                    }
                }
                catch (Exception xe)
                {
                    AddLogLine(ZalvoVel_CL.Properties.Resources.PRC_ERRS + ": " + JobError.ERR_UNKNOWN.ToString() + " >> " + (-300).ToString() + " >> " + xe.Message);
                    FlushLog();
                }
                System.Threading.Thread.Sleep(100);
            }

            lock (jobs)
            {
                jobs.Clear();
            }

            JobInfo jinf = client.GetJobInfo(Program.jobID);
        }

        /// <summary>
        /// Attaches a server result to the job whose GUID starts the result's input file name
        /// without extension. For example, an input path ending in G_2.pdf gives G_2, which matches
        /// a job with GUID G. Only the first match in dictionary order receives the result; the
        /// method returns false when none match.
        /// </summary>
        bool AddResult(JobResult r)
        {
            bool retVal = false;

            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob value = jobs[key];

                    if (Path.GetFileNameWithoutExtension(r.InputPath).StartsWith(value.FileInfo.GUID))
                    {
                        value.FileInfo.AddResult(r);
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Applies the same prefix rule to the error's FileName as given, extension included. Null
        /// means no job matched, and the caller then logs the bare description.
        /// </summary>
        InputFileInfo GetForError(JobProcessingError err)
        {
            InputFileInfo retVal = null;

            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob value = jobs[key];

                    if (err.FileName.StartsWith(value.FileInfo.GUID))
                    {
                        retVal = value.FileInfo;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// One full run against Program.jobID; a connection failure ends it after logging. Uploads
        /// start on background threads while WaitForFinished polls the server. The results are then
        /// matched to jobs and downloads run on this thread. Finally the job's processing errors
        /// are counted into Program.numErrorResultFiles and logged. Failures of the result or error
        /// queries are logged, and the run continues.
        /// </summary>
        public void Work()
        {
            string lastError = "";

            string error;
            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + ";" + UserName + ";" + URL);
                FlushLog();
                return;
            }

            // StartUpload returns at once, and the upload threads run alongside the polling below.
            StartUpload();

            // Returns false when the server no longer knows the job or refuses to start it; the run
            // then ends, as there are no results to wait for.
            if (!WaitForFinished(client))
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_JOBID);
                lastError = ZalvoVel_CL.Properties.Resources.ERR_JOBID;
                FlushLog();
                return;
            }

            JobResult[] jres = null;

            try
            {
                // The second argument is true when Program.download_mode is 0; it is passed as
                // GetJobResults' skipMetadata.
                jres = client.GetJobResults(Program.jobID, Program.download_mode == 0);

                if (jres != null)
                {
                    // AddResult takes the same lock again, which the owning thread is allowed to
                    // do.
                    lock (jobs)
                    {
                        foreach (JobResult r in jres)
                        {
                            AddResult(r);
                        }
                    }
                }
            }
            catch (Exception sxe)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.LOG_ERRORS_RESULT + sxe.Message);
                lastError = sxe.Message;
            }

            // Downloads run on this thread, after results have been attached above.
            Work_Download(client);

            // Its return value is ignored. It blocks until the server reports downloaded or
            // finished, or returns early on notFound.
            WaitForDownloaded(client);

            JobProcessingError[] jerrs = null;
            try
            {
                jerrs = client.GetJobErrors(Program.jobID);
                string allErrors = "";
                if (jerrs != null)
                {
                    // The count includes errors that cannot be matched to a local file.
                    Program.numErrorResultFiles += jerrs.Count();
                    if (jerrs.Count() > 0)
                    {
                        allErrors += ZalvoVel_CL.Properties.Resources.LOG_PROCESSING_ERRORRS;
                        foreach (JobProcessingError err in jerrs)
                        {
                            // Matched errors are prefixed with the local file path; unmatched ones
                            // are logged with the description alone.
                            InputFileInfo ifi = GetForError(err);
                            if (ifi != null)
                            {
                                allErrors += "\r\n" + ifi.FileNamePath + " >> " + err.ErrorDescription;
                            }
                            else
                            {
                                allErrors += "\r\n" + err.ErrorDescription;
                            }
                        }

                        AddLogLine(allErrors);
                    }
                }
            }
            catch (Exception sxe)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.LOG_ERRORS_RESULT + sxe.Message);
                lastError = sxe.Message;
            }

            // The final flush also runs after a failed result or error query.
            FlushLog();
        }

        /// <summary>
        /// Polls every 200 ms until the job is uploaded and all local uploads have settled, starts
        /// it, then polls until finished. There is no timeout; a job that never reaches uploaded or
        /// finished blocks forever. A false from StartJob gives false.
        /// </summary>
        public bool WaitForFinished(WCFServiceClient client)
        {
            JobInfo jinfo;

            for (; ; )
            {
                jinfo = client.GetJobInfo(Program.jobID);
                if (jinfo.JobStatus == Status.notFound) return false;
                if (jinfo.JobStatus == Status.uploaded)
                {
                    // The server may report uploaded while local threads are still working, so the
                    // job is started only once CanStartJob agrees.
                    if (CanStartJob())
                    {
                        if (!client.StartJob(Program.jobID)) return false;

                        // This inner loop does not check notFound, so only finished ends it.
                        for (; ; )
                        {
                            jinfo = client.GetJobInfo(Program.jobID);
                            if (jinfo.JobStatus == Status.finished)
                            {
                                return true;
                            }

                            System.Threading.Thread.Sleep(200);
                        }
                    }
                }
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Polls every 200 ms until the server reports downloaded or finished, then returns true;
        /// notFound in the outer loop gives false. Once the outer check passes, the inner loop
        /// re-reads the status and returns on the first read that is still downloaded or finished,
        /// without checking notFound.
        /// </summary>
        public bool WaitForDownloaded(WCFServiceClient client)
        {
            JobInfo jinfo;

            for (; ; )
            {
                jinfo = client.GetJobInfo(Program.jobID);
                if (jinfo.JobStatus == Status.notFound) return false;
                if (jinfo.JobStatus == Status.downloaded || jinfo.JobStatus == Status.finished)
                {
                    for (; ; )
                    {
                        jinfo = client.GetJobInfo(Program.jobID);
                        if (jinfo.JobStatus == Status.finished || jinfo.JobStatus == Status.downloaded)
                        {
                            return true;
                        }

                        System.Threading.Thread.Sleep(200);
                    }
                }
                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Threads are recreated on every call with the current numThreads, in an array of that
        /// size. Background threads do not keep the process alive.
        /// </summary>
        public void StartUpload()
        {
            threads = new Thread[numThreads];
            for (int i = 0; i < numThreads; i++)
            {
                threads[i] = new Thread(new ThreadStart(Work_Upload));
                threads[i].IsBackground = true;
                threads[i].Name = "main " + i.ToString();
            }
            // Threads start only after all are created, so the array is complete before any of
            // them runs.
            foreach (Thread thread in threads)
            {
                thread.Start();
            }
        }

        /// <summary>
        /// Compares full paths case-insensitively through ToLower, so C:\A.PDF and c:\a.pdf count
        /// as the same file.
        /// </summary>
        public bool CheckFileExists(string filePath)
        {
            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob and = jobs[key];

                    if (and.FileInfo.FileNamePath.ToLower() == filePath.ToLower())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Uses a folder named after the entry assembly under the common application data folder,
        /// creating it if needed. Creation errors are ignored; if the folder still does not exist,
        /// the user's Personal documents folder is returned instead.
        /// </summary>
        public string GetDefaultSettingsFolderPath()
        {
            string entryAssemblyName = GetEntryAssemblyName();

            // Init app data directory
            string configDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + entryAssemblyName;
            try { Directory.CreateDirectory(configDir); }
            catch { }
            if (Directory.Exists(configDir)) return configDir;
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// The jobs file and the cancel file share that folder; their paths are only built here.
        /// </summary>
        public string GetJobsFilePath()
        {
            return GetDefaultSettingsFolderPath() + "\\~jobs.txt";
        }

        public string GetJobsCancelFilePath()
        {
            return GetDefaultSettingsFolderPath() + "\\~jobsCancel.txt";
        }

        /// <summary>
        /// AssemblyName.ToString yields the name followed by ", Version=" and further fields, so
        /// the text is cut at the first comma. If "service" then occurs in any casing after
        /// position 0, every "Service" and "service" is removed, so ToolService becomes Tool. A
        /// name starting with "service" is left as it is, and other casings such as SERVICE are
        /// detected but not removed.
        /// </summary>
        internal string GetEntryAssemblyName()
        { 
            // Get assembly info
            string entryAssemblyName = System.Reflection.Assembly.GetEntryAssembly().GetName().ToString();
            int pos = entryAssemblyName.IndexOf(',');
            if (pos > 0)
            {
                entryAssemblyName = entryAssemblyName.Substring(0, pos);
            }
            if (entryAssemblyName.ToLower().IndexOf("service") > 0)
            {
                entryAssemblyName = entryAssemblyName.Replace("Service", "");
                entryAssemblyName = entryAssemblyName.Replace("service", "");
            }

            return entryAssemblyName;
        }

        /// <summary>
        /// With no explicit path set, the log goes to LOGpath\LOGname.txt from the program
        /// configuration.
        /// </summary>
        string GetLogFilePath()
        {
            if (string.IsNullOrEmpty(logFilepath))
            {
                return Program.Config.LOGpath + "\\" + Program.Config.LOGname + ".txt";
            }
            else
                return logFilepath;
        }

        /// <summary>
        /// Truncates the log file to empty. Any failure, such as a missing folder, is ignored, and
        /// buffered lines are left in place.
        /// </summary>
        public void ClearLog()
        {
            try
            {
                File.WriteAllText(GetLogFilePath(), "");
            }
            catch
            {
            }
        }

        public void ClearErrors()
        {
            errorCount = 0;
        }

        public int GetJobsCount()
        {
            int count = 0;
            lock (jobs)
            {
                count = jobs.Count;
            }
            return count;
        }

        /// <summary>
        /// Counts jobs that are uploaded or downloading.
        /// </summary>
        public int GetUploadCount()
        {
            int count = 0;
            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob value = jobs[key];

                    if (value.Status == FileJob.fileJobStatus.uploaded || value.Status == FileJob.fileJobStatus.downloading)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Recounts failed jobs under the lock and stores the count in errorCount before returning
        /// it.
        /// </summary>
        public int GetErrorCount()
        {
            int count = 0;
            lock (jobs)
            {
                foreach (string key in jobs.Keys)
                {
                    FileJob value = jobs[key];

                    if (value.Status == FileJob.fileJobStatus.error)
                    {
                        count++;
                    }
                }
            }

            errorCount = count;

            return errorCount;
        }

        /// <summary>
        /// Tries to create a client with the stored settings. It logs code -100 marked NULL when no
        /// client is returned, or marked EXCEPTION when creation throws, and returns the profiles
        /// list.
        /// </summary>
        public List<EngineSetts> GetProfiles()
        {
            List<EngineSetts> profiles = new List<EngineSetts>();

            string error = null;

            try
            {
                WCFServiceClient client = GetService(URL, UserName, Password, out error);
                if (client == null)
                {
                    AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error + " >> " + (-100).ToString() + " >> NULL (" + UserName + ", " + URL + ")");
                    return profiles;
                }
            }
            catch (Exception eo)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + eo.Message + " >> " + (-100).ToString() + " >> EXCEPTION (" + UserName + ", " + URL + ")");
            }

            return profiles;
        }

        /// <summary>
        /// Matches the profile name case-insensitively against each entry's ToString and returns
        /// that entry's extensions; no match gives an empty array.
        /// </summary>
        public string[] GetExtensions(string profile)
        {
            List<EngineSetts> profiles = GetProfiles();

            foreach (EngineSetts es in profiles)
            {
                if (profile.ToLower() == es.ToString().ToLower())
                {
                    return es.GetExtensions();
                }
            }

            return new List<string>().ToArray();
        }

        /// <summary>
        /// An empty URL or user name is logged and gives false before any connection attempt; an
        /// empty password is accepted. Success only means GetService returned a client, which is
        /// then closed. For https URLs that includes a real server call, while for other URLs the
        /// client is only built.
        /// </summary>
        public bool TestConnection(string test_url, string test_userName, string test_password)
        {
            if (string.IsNullOrEmpty(test_url))
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.INVALID_URL);
                return false;
            }

            if (string.IsNullOrEmpty(test_userName))
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.INVALID_USER);
                return false;
            }

            WCFServiceClient wcfClient = null;

            try
            {
                string error = "";

                wcfClient = GetService(test_url, test_userName, test_password, out error);
                if (wcfClient == null)
                {
                    AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION);
                    return false; ;
                }

                wcfClient.Close();
            }
            catch
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a client for the given endpoint. For https URLs it uses the SSL binding from
        /// configuration, sets the credentials and requires an answer to GetServerVersion, so an
        /// unreachable or rejecting server gives null here. Any other URL goes to InitClient with
        /// trimmed credentials, and no call is made. Whenever the result is null, outError ends as
        /// the plain connection message, replacing the detailed one set in the catch.
        /// </summary>
        internal WCFServiceClient GetService(string url, string userName, string password, out string outError)
        {
            outError = "";
            WCFServiceClient wcfClient = null;
            try
            {
                bool https = false;

                if (url.ToLower().StartsWith("https://"))
                {
                    https = true;

                    {
                        if (wcfClient == null)
                        {
                            string bindName = "basicHttpBindingSSL_IWCFService";
                            if (url.ToLower().IndexOf("https://") < 0)
                            {
                                bindName = "basicHttpBindingSSL_IWCFService";
                            }

                            wcfClient = new WCFServiceClient(bindName);
                            wcfClient.Endpoint.Address = new EndpointAddress(url);

                            wcfClient.ClientCredentials.UserName.UserName = userName;
                            wcfClient.ClientCredentials.UserName.Password = password;

                            // This round trip makes connection and authentication failures surface
                            // here rather than at the caller's first call.
                            wcfClient.GetServerVersion();
                            return wcfClient;
                        }
                    }
                }
                else
                {
                    wcfClient = InitClient(url, userName.Trim(), password.Trim(), https);
                }
            }
            catch (Exception d)
            {
                wcfClient = null;
                outError = ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + d.Message;
            }

            if (wcfClient == null)
            {
                outError = ZalvoVel_CL.Properties.Resources.ERR_CONNECTION;
            }
            return wcfClient;
        }

        /// <summary>
        /// The binding name is the same in both branches, and the credentials are attached for http
        /// too (the service checks them on both). Errors are logged with the stack trace and give a null client.
        /// </summary>
        private WCFServiceClient InitClient(string url, string userName, string password, bool https)
        {
            WCFServiceClient wcfClient = null;
            try
            {
                string binding = "basicHttpBindingSSL_IWCFService";
                bool useAuthentication = true;

                if (!https)
                {
                    binding = "basicHttpBindingSSL_IWCFService";
                }

                wcfClient = new WCFServiceClient(binding);
                wcfClient.Endpoint.Address = new EndpointAddress(url);

                if (useAuthentication)
                {
                    wcfClient.ClientCredentials.UserName.UserName = userName;
                    wcfClient.ClientCredentials.UserName.Password = password;
                }

            }
            catch (Exception ex)
            {
                wcfClient = null;
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + ex.Message + " >> " + ex.StackTrace);
            }

            return wcfClient;
        }

        /// <summary>
        /// Unlike the wrappers above, it logs only the error text, without the user name and URL.
        /// </summary>
        public string[] GetTemplates()
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return null;
            }

            string[] templates = client.GetTemplates();
            client.Close();

            return templates;
        }

        public string[] GetJobInputFiles(int jobID)
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return null;
            }

            string[] inpFiles = client.GetJobInputFiles(jobID);
            client.Close();

            return inpFiles;
        }

        /// <summary>
        /// Overload taking an explicit job ID; the parameterless GetJobErrors uses Program.jobID.
        /// </summary>
        public JobProcessingError[] GetJobErrors(int jobID)
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return null;
            }

            JobProcessingError[] jerrs = client.GetJobErrors(jobID);
            client.Close();
            return jerrs;
        }

        public JobResult[] GetJobResults(int jobID, bool skipMetadata)
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return null;
            }


            JobResult[] jres = client.GetJobResults(jobID, skipMetadata);
            client.Close();
            return jres;
        }

        /// <summary>
        /// The server's boolean reply is discarded, whereas WaitForFinished stops on false.
        /// </summary>
        public void StartJob(int jobID)
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return;
            }

            client.StartJob(jobID);
            client.Close();
        }

        public void RestartJob(int jobID)
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return;
            }

            client.RestartJob(jobID);
            client.Close();
        }

        /// <summary>
        /// Same lookup as GetTemplateIDFromName but without the blank-name shortcut; 0 means no
        /// match or no connection.
        /// </summary>
        public int GetJobId(string jobName)
        {
            string error = "";

            WCFServiceClient client = GetService(url, userName, password, out error);
            if (client == null)
            {
                AddLogLine(ZalvoVel_CL.Properties.Resources.ERR_CONNECTION + ": " + error);
                FlushLog();
                return 0;
            }

            int[] result = client.GetJobIDsFromName(jobName);
            client.Close();
            if (result.Length > 0)
            {
                return result[0];
            }
            else
                return 0;
        }

    }
}
