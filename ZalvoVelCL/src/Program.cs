/*
 * Runs a command-line client for a job web service. Depending on slash options, it opens a
 * configuration window, opens the log file, or sends a set of input files to a new or existing
 * job. Main reads the UI language from the registry, loads XML settings through XmlAppConfig and
 * checks that exactly one command was given. It then tests the service connection, resolves or
 * creates the job through JobsManager, prepares the output and error folders, and gathers files
 * into the shared fileList before handing them to the manager. Each validation failure in Main
 * logs a localized message, writes it with FlushLog and returns its own negative exit code. Config
 * must be loaded before any flush, because the log path comes from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel;
using ZalvoVel_CL.ServiceReference1;
using ZalvoVel_CL.Properties;
using System.Net;
using NETCommon.IPC;
using System.Globalization;
using NETCommon.App;

using System.Xml;
using AppConfig;
using Microsoft.Win32;
using System.Threading;

namespace ZalvoVel_CL
{
    /// <summary>
    /// Holds the process-wide state as static fields that Main fills in before JobsManager runs,
    /// together with the logging helpers and the command-line helpers.
    /// </summary>
    class Program : NETApplication
    {
        public static List<ProcessInfo> processInfos = new List<ProcessInfo>();
        /// <summary>
        /// Buffer of timestamped entries waiting to be appended to the log file; AddLogLine and
        /// FlushLog touch it only under a lock on the list itself.
        /// </summary>
        public static List<string> logLines = new List<string>();
        /// <summary>
        /// The configuration window created for /config; it stays null on every other command.
        /// </summary>
        public static ConfigForm mainZone = null;
        /// <summary>
        /// Set from /job_name, then replaced by the created job's name when /process=newjob builds
        /// a job.
        /// </summary>
        public static string jobName = "";
        /// <summary>
        /// Stays 0 until a job is created or looked up by name; existingjob treats 0 as "no job
        /// found".
        /// </summary>
        public static int jobID = 0;

        public static int numAllFiles = 0; //silent
        public static int numUploadFiles = 0; //stats
        public static int numErrorUploadFiles = 0; //stats
        public static int numDownloadFiles = 0; //stats
        public static int numErrorDownloadFiles = 0; //stats
        public static int numErrorResultFiles = 0; //stats

        public static bool deleteInputFiles = false;
        /// <summary>
        /// Maximum recursion depth for folder scans; Main overwrites it, turning a configured 0
        /// into 100 and keeping -1, which AddFilesFromFolder treats as unlimited.
        /// </summary>
        public static int subFoldersLevel = 100;
        public static bool bDownloadMode = false;
        /// <summary>
        /// 0, 1 or 2 for content, metadata or all, mapped from /download_mode in Main; it falls
        /// back to the configured DownloadMode.
        /// </summary>
        public static int download_mode = 0;

        /// <summary>
        /// Filled by GetOperationsOrder from the raw arguments; IsOperation only checks membership,
        /// so order and duplicates do not affect the upload/download choice.
        /// </summary>
        public static List<FileOperations> operationOrder = new List<FileOperations>();
        public static List<ErrorInfo> errors = new List<ErrorInfo>();
        /// <summary>
        /// Collects the files to send; Main fills it from /infile or from a folder scan and passes
        /// it to manager.AddFiles.
        /// </summary>
        public static InputFileInfoList fileList = new InputFileInfoList();
        /// <summary>
        /// Cleared only on the /config path, before the window is shown.
        /// </summary>
        public static bool fromCommandLine = true;

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool AllocConsole();

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeConsole();

        [DllImport("kernel32", SetLastError = true)]
        static extern bool AttachConsole(int dwProcessId);

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// Set once in Main before any log flush; FlushLog, ShowLog and WriteLogCollectedFiles read
        /// it and would fail if called earlier.
        /// </summary>
        public static XmlAppConfig Config { get; private set; }

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono's WCF client deadlocks now and then when called on a thread with the WinForms
            // synchronization context, as the /config window calls it; nothing here needs that context.
            WindowsFormsSynchronizationContext.AutoInstall = false;

            string language="";

            #region language loading
            // CreateSubKey opens the key and creates it if it is absent, so the read below never
            // sees a null key; the value defaults to "default".
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\GalviVel\ZalvoVel\ZalvoVel-CL"))
            {
                language = key.GetValue("language", "default").ToString();
            }

            // Only "english" and "german" change the culture of the thread; any other value keeps
            // the system culture for both formatting and resource lookup.
            if(language== "english")
            {
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }

            if (language == "german")
            {
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
            }
            #endregion language loading

            // Installed process-wide before the instance check and before any service call, so it
            // applies to every HTTPS connection made through ServicePointManager in this process.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(RemoteCertValidation);

            // When this returns true, the process exits with 0 without parsing any options.
            if (ActivateAnotherInstance("ZalvoVel-CL"))
                return 0;
            // A false result ends the process with 0 and no log entry; CommandLine is queried only
            // after this call.
            if (!Init(args, "ZalvoVel-CL", "ZalvoVel-CL"))
                return 0;

            Config = new XmlAppConfig();
            Config.Load(Config.GetAppSettingsFilePath());

            // Parses the new-job options from args before the empty-args check, so it also runs
            // when no arguments are given.
            NewJobInfo newJobInfo = new NewJobInfo();
            newJobInfo.GetNewJobInfo(args);

            if (args.Length == 0)
            {
                ShowUsage();
                return 0;
            }

            // Must run before the file gathering below, which picks upload or download through
            // IsOperation.
            GetOperationsOrder(args); //order of operations that may be: upload & / or download & / or processing

            string logPath = Config.GetLOGFilePath();

            bool bConfig = CommandLine.IsOptionExists("config");
            bool bShowLog = CommandLine.IsOptionExists("showLog");
            bool bProcess = CommandLine.IsOptionExists("process");
            // Lowercased so that, for example, /process=NewJob still matches "newjob".
            string process = CommandLine.GetOption("process","").ToString().ToLower();



            // Returns before any connection test, so the log can be opened even when the service
            // is unreachable.
            if (bShowLog)
            {
                FlushLog();
                ShowLog();
                return 0;
            }

            JobsManager manager = new JobsManager();
            manager.URL = Config.Url;
            manager.UserName = Config.UserName;
            manager.Password = Config.Password;
            // Fixed at 5 here and not read from the configuration.
            manager.NumThreads = 5;

            // Echoes the arguments one per tab-indented line; they are written through the
            // manager's log only when WriteLogErrorLevel is 2.
            String sline = "";
            foreach (String line in args)
            {
                sline += "\r\n\t" + line;
            }
            sline += "\r\n";

            if (Config.WriteLogErrorLevel == 2)
            {
                manager.AddLogLine(sline);
                manager.FlushLog();
            }

            // /showLog has already returned above, so in practice c counts /config and /process;
            // for example, /config together with /process=newjob gives c = 2 and exit code -11.
            int c = 0;

            if (bConfig)
                c++;

            if (bShowLog)
                c++;

            if (bProcess)
            {
                c++;
                if (process != "newjob" && process != "existingjob")
                {
                    AddLogLine(Resources.ERR_INVALID_CMD);
                    FlushLog();
                    return -11;
                }
            }

            if (c != 1)
            {
                AddLogLine(Resources.ERR_INVALID_CMD);
                FlushLog();
                return -11;
            }

            // The window edits Config, and the settings are saved only when the form closes with
            // DialogResult.OK; every other close discards the edits.
            if (bConfig)
            {
                fromCommandLine = false;
                mainZone = new ConfigForm(manager, language);
                Application.Run(mainZone);
                if (mainZone.DialogResult == DialogResult.OK)
                {
                    Config.Save(Config.GetAppSettingsFilePath());
                }
                return 0;
            }

            // Missing options come back as the "" default, so the later Trim calls on infile do
            // not see null here.
            string infile = CommandLine.GetOption("infile", "") as string;
            string dirIn = CommandLine.GetOption("infolder", "") as string;
            if (string.IsNullOrEmpty(dirIn))
                dirIn = Config.InputFolder;
            string dirOut = CommandLine.GetOption("outfolder", "") as string;
            if (string.IsNullOrEmpty(dirOut))
                dirOut = Config.OutputFolder;
            string dirErr = CommandLine.GetOption("errfolder", "") as string;
            if (string.IsNullOrEmpty(dirErr))
                dirErr = Config.ErrorsFolder;
            // The /subfolders switch can only turn recursion on; without it the configured
            // ProcessSubfolders decides.
            bool processSubfolder = CommandLine.IsOptionExists("subfolders");
            string subFolderslevel = "-1";

            if (!processSubfolder)
            {
                processSubfolder = Config.ProcessSubfolders;
            }

            // For example, /subfolderslevel=2 gives 2, /subfolderslevel=abc fails to parse and
            // falls back to the configured value, and a resulting 0 becomes 100 below.
            if (CommandLine.IsOptionExists("subfolderslevel"))
            {
                subFolderslevel = CommandLine.GetOption("subfolderslevel", "-1") as string;
                try
                {
                    subFoldersLevel = int.Parse(subFolderslevel);
                }
                catch
                {
                    subFoldersLevel = Config.SubfoldersLevel;
                }
            }
            else
            {
                subFoldersLevel = Config.SubfoldersLevel;
            }

            if (subFoldersLevel == 0)
                subFoldersLevel = 100;

            deleteInputFiles = CommandLine.IsOptionExists("delete");

            string job_description = CommandLine.GetOption("job_description", "") as string;
            jobName = CommandLine.GetOption("job_name", "") as string;
            bDownloadMode = CommandLine.IsOptionExists("download_mode");
            download_mode = Config.DownloadMode;

            // An unrecognized value such as /download_mode=xml is logged and execution continues
            // with the configured download_mode.
            if (bDownloadMode)
            {
                string sMod = CommandLine.GetOption("download_mode", "") as string;
                if (sMod.ToLower() == "content")
                {
                    download_mode = 0;
                }
                else if (sMod.ToLower() == "metadata")
                {
                    download_mode = 1;
                }
                else if (sMod.ToLower() == "all")
                {
                    download_mode = 2;
                }
                else
                {
                    AddLogLine(Resources.INVALID_VALUE + " /download_mode=" + sMod);
                    FlushLog();
                }
            }
            // The first connection check happens before any job lookup; a failure ends with -7.
            bool bConnection = TestConnection(Config.Url, Config.UserName, Config.Password);
            FlushLog();


            if (!bConnection)
            {
                AddLogLine(Resources.ERR_CONNECTION);
                FlushLog();
                if (bConfig == false) //There is No configuration.
                {
                    if (bShowLog)
                    {
                        ShowLog();
                    }

                    return -7;
                }
            }




            // Loads the user's jobs so that the template and job lookups below can run.
            manager.GetJobsInfoByUserName(Config.UserName);

            


            int id = 0;
            string templ = "";

            // A template ID greater than 0 takes precedence over a template name; if neither is
            // given, Main returns -11.
            if (newJobInfo.IsNewJob())
            {
                JobInfo ji = null;
                if (newJobInfo.templateID > 0)
                {
                    ji = manager.GetJobInfo(newJobInfo.templateID);
                    if (ji.ID > 0)
                    {
                        id = newJobInfo.templateID;
                        templ = newJobInfo.templateName;
                    }
                }
                else if (newJobInfo.templateName.Trim().Length > 0)
                {
                    // For a name, id is taken from the lookup even when the following GetJobInfo
                    // reports ID 0, so only id decides whether a job is created.
                    id = manager.GetTemplateIDFromName(newJobInfo.templateName);
                    if (id > 0)
                    {
                        ji = manager.GetJobInfo(id);
                        if (ji.ID > 0)
                        {
                            templ = newJobInfo.templateName;
                        }
                    }
                }
                else
                {
                    AddLogLine(Resources.ERR_INVALID_CMD + " : " + Resources.ERR_MISSING_TEMPLATE_ID_NAME);
                    FlushLog();
                    return -11;
                }

                if (id > 0)
                {
                    // If /job_name is blank, the template name is used, passed through
                    // GetUniqueJobName and then given to CreateJob; jobName then comes from the
                    // created job's JobName.
                    string newJobName = newJobInfo.jobName.Trim().Length > 0 ? newJobInfo.jobName : templ;
                    newJobName = manager.GetUniqueJobName(newJobName);
                    jobID = manager.CreateJob(newJobName, newJobInfo.jobDescr, id, false);
                    JobInfo j = manager.GetJobInfo(jobID);
                    jobName = j.JobName;
                }
                else
                {
                    AddLogLine(Resources.ERR_INVALID_CMD + " : " + Resources.INVALID_TEMPLATE_ID + " / " + Resources.INVALID_TEMPLATE);
                    FlushLog();
                    return -11;
                }
            }

            // Repeats the query after any new job has been created.
            manager.GetJobsInfoByUserName(Config.UserName);


            if (jobName.Trim().Length == 0)
            {
                AddLogLine(Resources.ERR_MISSING_JOBNAME);
                FlushLog();
                return -10;
            }


            // jobID is still 0 here unless a job was just created, so the name is resolved through
            // GetJobId; a missing job or one whose info reports ID 0 ends with -11.
            if (process == "existingjob")
            {
                if (jobID == 0 && jobName.Length > 0)
                {
                    jobID = manager.GetJobId(jobName);
                }
                if (jobID == 0)
                {
                    AddLogLine(Resources.ERR_INVALID_CMD + " - " + Resources.ERR_JOBID + " / " + Resources.ERR_JOBNAME);
                    FlushLog();
                    return -11;
                }

                if (jobID > 0)
                {
                    JobInfo ji = manager.GetJobInfo(jobID);
                    if (ji.ID == 0)
                    {
                        AddLogLine(Resources.ERR_INVALID_CMD + " - " + Resources.ERR_JOBID + " / " + Resources.ERR_JOBNAME);
                        FlushLog();
                        return -11;
                    }
                }
            }


            // A given /infile must exist; the folder options are then ignored, as shown at the
            // file-gathering step below.
            if (infile.Trim().Length > 0)
            {
                if (!File.Exists(infile))
                {
                    AddLogLine(Resources.ERR_MISSING_FILE + ": " + infile);
                    FlushLog();
                    return -1;
                }
            }


            if (Config.Url.Trim().Length == 0)
            {
                AddLogLine(Resources.INVALID_URL);
                FlushLog();
                return -4;
            }

            if (Config.UserName.Trim().Length == 0)
            {
                AddLogLine(Resources.INVALID_USER);
                FlushLog();
                return -5;
            }

            // A second connection test runs after the job and argument checks; a failure again
            // ends with -7.
            bConnection = TestConnection(Config.Url, Config.UserName, Config.Password);
            FlushLog();
            if (!bConnection)
            {
                AddLogLine(Resources.ERR_CONNECTION);
                FlushLog();
                if (bConfig == false) //There is No configuration.
                {
                    if (bShowLog)
                    {
                        ShowLog();
                    }

                    return -7;
                }
            }

            FlushLog();


            if (dirOut.Trim().Length == 0)
            {
                dirOut = Config.OutputFolder;
            }
            // CreateDirectory succeeds when the folder already exists, so only invalid or
            // inaccessible paths reach the catch and return -8.
            if (dirOut.Trim().Length > 0)
            {
                try
                {
                    Directory.CreateDirectory(dirOut);
                }
                catch (Exception)
                {
                    AddLogLine(Resources.ERR_FOLDER_PATH + " <<out>>: " + dirOut);
                    FlushLog();
                    return -8;
                }
            }

            if (dirErr.Trim().Length == 0)
            {
                dirErr = Config.ErrorsFolder;
            }
            if (dirErr.Trim().Length > 0)
            {
                try
                {
                    Directory.CreateDirectory(dirErr.Trim());
                }
                catch (Exception)
                {
                    AddLogLine(Resources.ERR_FOLDER_PATH + " <<err>>: " + dirErr);
                    FlushLog();
                    return -9;
                }
            }
            // Set after the error folder exists, so the manager receives a path that has been
            // created.
            manager.ErrorFolder = dirErr.Trim();


            // Each collected file is tagged upload if any argument matched "upload"; otherwise it
            // is tagged download, including when no operation matched at all.
            if (infile.Trim().Length > 0)
            {
                if (File.Exists(infile))
                    fileList.AddFile(infile, IsOperation(FileOperations.upload) ? FileOperations.upload : FileOperations.download, dirOut);
            }
            else
            {
                // Starts the scan at depth 0; the recursion limit is subFoldersLevel as normalized
                // above.
                AddFilesFromFolder(dirIn, processSubfolder, subFoldersLevel, IsOperation(FileOperations.upload) ? FileOperations.upload : FileOperations.download, 0, dirOut);
            }

            if (fileList.Files.Count == 0)
            {
                AddLogLine(Resources.ERR_FILES);
                FlushLog();
                return -1;
            }


            // Runs before AddFiles, so the logged list is exactly what the manager receives.
            WriteLogCollectedFiles();

            manager.AddFiles(fileList);
            // Main returns 0 after Work finishes; per-file outcomes are not turned into the exit
            // code here.
            manager.Work();

            FlushLog();

            return 0;
        }

        /// <summary>
        /// Linear search over operationOrder; an empty list makes every query false.
        /// </summary>
        private static bool IsOperation(FileOperations oper)
        {
            foreach (FileOperations action in operationOrder)
            {
                if (action == oper)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A keyword counts only when it appears after the first character, so "/upload" matches at
        /// index 1 while a bare "upload" at index 0 does not. "/download_mode=all" adds download.
        /// Each argument adds at most one entry, tested in the order upload, download, procesing.
        /// </summary>
        private static void GetOperationsOrder(string[] args)
        {
            foreach (string arg in args)
            {
                int idx = arg.ToLower().IndexOf("upload");
                if (idx > 0)
                {
                    operationOrder.Add(FileOperations.upload);
                    continue;
                }

                idx = arg.ToLower().IndexOf("download");
                if (idx > 0)
                {
                    operationOrder.Add(FileOperations.download);
                    continue;
                }

                idx = arg.ToLower().IndexOf("processing");
                if (idx > 0)
                {
                    operationOrder.Add(FileOperations.procesing);
                    continue;
                }

            }
        }

        /// <summary>
        /// Only at WriteLogErrorLevel 2 does this write one log entry headed "Input files", with
        /// one path per line taken from fileList.
        /// </summary>
        private static void WriteLogCollectedFiles()
        {
            if (Config.WriteLogErrorLevel == 2)
            {
                string sLine = "Input files";
                foreach (KeyValuePair<string, InputFileInfo> pair in fileList.Files)
                {
                    sLine += "\r\n" + pair.Value.FileNamePath;
                }

                AddLogLine(sLine);
                FlushLog();
            }
        }

        /// <summary>
        /// Adds the files of sFolder, then recurses while crtLevel is below level, or without limit
        /// when level is -1. With level 2, the root (0) and its children (1) recurse, but
        /// grandchildren (2) add their files and stop.
        /// </summary>
        private static void AddFilesFromFolder(
            string sFolder,
            bool processSubfolder,
            int level,
            FileOperations operation,
            int crtLevel,
            string outputFolder
            )
        {
            fileList.AddFilesFromFolder(sFolder, operation, outputFolder);

            if (processSubfolder && (crtLevel < level || level == -1))
            {
                string[] folders = new string[0];
                try
                {
                    // If a folder cannot be listed, folders stays empty, so that branch is skipped
                    // silently while its own files are still added.
                    folders = Directory.GetDirectories(sFolder);
                }
                catch
                {
                }
                foreach (string folder in folders)
                {
                    AddFilesFromFolder(
                        folder,
                        processSubfolder,
                        level,
                        operation,
                        crtLevel + 1,
                        outputFolder
                        );
                }
            }
        }

        private static void ProcessInputFiles(
            JobsManager manager,
            List<string> files,
            string dirOut,
            bool toDelete,
            int jobID,
            bool bStartJob
            )
        {
        }

        /// <summary>
        /// Process.Start hands the log path to the shell, which opens it with the program
        /// associated with its extension; any failure is shown in a message box.
        /// </summary>
        public static void ShowLog()
        {
            string sPath = Config.GetLOGFilePath();
            try
            {
                Process.Start(sPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns true when subFoldersLevel is 0. Otherwise a level above subFoldersLevel + 1 is
        /// refused; for example, with subFoldersLevel 2, level 3 passes and level 4 does not.
        /// </summary>
        private static bool GetProcessDir(int level)
        {
            if (subFoldersLevel == 0)
                return true;

            if (level > subFoldersLevel + 1)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the number of PDF files found in sFolder and every visited subfolder, and
        /// mirrors each subfolder name under outPath as it descends.
        /// </summary>
        private static int ProcessInputDir(
            JobsManager manager,
            string sFolder,
            string outPath,
            bool processSubfolder,
            bool toDelete,
            int level,
            int jobID
            )
        {
            List<string> files = new List<string>();
            int c = 0;

            files.AddRange(GetFilesFromDirectory(sFolder));

            ProcessInputFiles(
                    manager,
                    files,
                    outPath,
                    toDelete,
                    jobID,
                    false
                    );

            c += files.Count;

            string[] subfolders = null;
            if (processSubfolder && GetProcessDir(level + 1))
            {

                try
                {
                    subfolders = Directory.GetDirectories(sFolder);
                }
                catch
                {
                }

                if (subfolders != null)
                    foreach (string subfolder in subfolders)
                    {
                        string sub = "";
                        // The folder's own name is the text after its last backslash; for example,
                        // "C:\in\a" gives "a" and an output path of outPath + "\a".
                        int idx = subfolder.LastIndexOf('\\');
                        if (idx > 0)
                        {
                            sub = subfolder.Substring(idx + 1);
                        }

                        string outP = outPath + "\\" + sub;
                        try
                        {
                            // A failure to create the mirrored output folder is ignored and the
                            // recursion continues.
                            Directory.CreateDirectory(outP);
                        }
                        catch { }

                        if (subFoldersLevel == 0)
                            processSubfolder = true;
                        else
                        {
                            // Once the next level would exceed subFoldersLevel, processSubfolder
                            // is cleared for the deeper call so that it stops descending.
                            if (level + 1 > subFoldersLevel)
                                processSubfolder = false;
                        }

                        c += ProcessInputDir(manager, subfolder, outP, processSubfolder, toDelete, level + 1, jobID);
                    }
            }

            return c;
        }

        /// <summary>
        /// Keeps only files whose extension, without its dot and lowercased, is "pdf", so "a.PDF"
        /// is included and "a.pdfx" is not; an unreadable directory yields an empty list.
        /// </summary>
        private static List<string> GetFilesFromDirectory(string sDir)
        {
            List<string> ret = new List<string>();

            string[] files = null;
            try
            {
                files = Directory.GetFiles(sDir);
            }
            catch
            { }

            if (files == null)
                return new List<string>();

            foreach (string f in files)
            {
                if (Path.GetExtension(f).TrimStart(new Char[] { '.' }).ToLower() == "pdf")
                {
                    ret.Add(f);
                }
            }
            return ret;
        }

        /// <summary>
        /// True as soon as Connect returns without throwing; an exception from Disconnect
        /// afterwards is swallowed and the result stays true.
        /// </summary>
        private static bool TestConnection(string url, string userName, string password)
        {
            ZalvoVelWebServiceClient client = new ZalvoVelWebServiceClient();
            bool bConnection = false;
            try
            {
                client.Connect(false, url, userName, password);
                bConnection = true;
                client.Disconnect();
            }
            catch
            {
            }
            return bConnection;
        }

        /// <summary>
        /// The timestamp uses the invariant culture, so it keeps the format yyyy/MM/dd HH:mm:ss
        /// whichever language was chosen; each entry ends with a blank line.
        /// </summary>
        public static void AddLogLine(string line)
        {
            string sTs = "";

            sTs = "[" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "]\r\n";

            lock (logLines)
            {
                logLines.Add(sTs + line + "\r\n\r\n");
            }
        }

        /// <summary>
        /// The unlocked Count check only avoids taking the lock when the buffer is empty. The
        /// nested lock on the same list re-enters the monitor already held, since C# locks are
        /// reentrant.
        /// </summary>
        public static void FlushLog()
        {
            if (logLines.Count == 0)
                return;

            lock (logLines)
            {

                string sLines = "";

                lock (logLines)
                {
                    foreach (string line in logLines)
                    {
                        sLines += line;
                    }

                    // The buffer is cleared before the file write, so entries are joined once and
                    // held only in sLines while the write is retried.
                    logLines.Clear();
                }

                // Retries every 500 ms until the append succeeds, holding the lock throughout, so
                // AddLogLine callers on other threads wait for it.
                while (true)
                {
                    try
                    {
                        string sPath = Config.GetLOGFilePath();
                        File.AppendAllText(sPath, sLines);
                        break;
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
        }

        private static bool RemoteCertValidation(
            object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return true; // Allow untrusted certificates.
        }

        /// <summary>
        /// Pairs the literal option syntax with localized descriptions from Resources; ShowUsage
        /// joins these lines into one message box.
        /// </summary>
        internal static string[] GetUsage()
        {
            List<string> us = new List<string>();

            us.Add(Resources.USAGE_1);
            us.Add("");
            us.Add("/config (" + Resources.USAGE_CONFIG + ")");
            us.Add("/showLog (" + Resources.USAGE_LOG + ")");
            us.Add("/process=newjob (" + Resources.USAGE_PROCESS_NEW + ")");
            us.Add("OR");
            us.Add("/process=existingjob (" + Resources.USAGE_PROCESS_EXISTING + ")");
            us.Add("/job_name=\"job_name\" (" + Resources.USAGE_JOBNAME + ")");
            us.Add("/infile=\"filename_path\" (" + Resources.USAGE_SRC + ")");
            us.Add("/infolder=\"input_folder_path\" (" + Resources.USAGE_IN + ")");
            us.Add("/outfolder=\"output_folder_path\" (" + Resources.USAGE_OUT + ")");
            us.Add("/errfolder=\"error_folder_path\" (" + Resources.USAGE_ERR + ")");
            us.Add("/subfolders (" + Resources.USAGE_SUBFOLDER + ")");
            us.Add("/subfolderslevel=level (" + Resources.USAGE_SUBFOLDER_LEVEL + ")");

            us.Add("/job_name=\"the_newjob_name\" (" + Resources.USAGE_NEW_JOB_NAME + ")");
            us.Add("/job_description=\"the_newjob_description\" (" + Resources.USAGE_NEW_JOB_DESCRIPTION + ")");
            us.Add("/template_id=template_id (" + Resources.USAGE_NEW_JOB_TEMPLATE_ID + ")");
            us.Add("OR");
            us.Add("/template_name=\"newjob_template_name\" (" + Resources.USAGE_NEW_JOB_TEMPLATE_NAME + ")");
            us.Add("/delete (" + Resources.USAGE_DELETE + ")");
            us.Add("/download_mode=\"content\" (" + Resources.USAGE_DOWNLOAD_CONTENT + ")");
            us.Add("OR");
            us.Add("/download_mode=\"metadata\" (" + Resources.USAGE_DOWNLOAD_METADATA + ")");
            us.Add("OR");
            us.Add("/download_mode=\"all\" (" + Resources.USAGE_DOWNLOAD_ALL + ")");

            return us.ToArray();
        }

        /// <summary>
        /// Example command lines with localized explanations, each ending in CRLF.
        /// </summary>
        internal static string[] GetSamples()
        {
            List<string> us = new List<string>();

            us.Add(Resources.SAMPLES_01 + "\r\n");
            us.Add("ZalvoVel-CL.exe /showLog - " + Resources.SAMPLES_02 + "\r\n");
            us.Add("ZalvoVel-CL.exe /config - " + Resources.SAMPLES_03 + "\r\n");

            us.Add("ZalvoVel-CL.exe /process=newjob /job_name=Test /job_description=\"Test job\" /template_name=\"Test template\" – " + Resources.SAMPLES_04 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=newjob /job_name=Test /job_description=\"Test job\" /template_id=1 – " + Resources.SAMPLES_05 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=newjob /job_name=Test /job_description=\"Test job\" /template_id=1 /delete – " + Resources.SAMPLES_06 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=newjob /job_name=Test /job_description=\"Test job\" /template_id=1 /subfolders – " + Resources.SAMPLES_07 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=newjob /job_name=Test /job_description=\"Test job\" /template_id=1 /subfolders /subfolderslevel=2 – " + Resources.SAMPLES_08 + "\r\n");

            us.Add("ZalvoVel-CL.exe /process=existingjob /job_name=Test – " + Resources.SAMPLES_09 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=existingjob /job_name=Test /infolder=\"C:\\ProgramData\\ZalvoVel-CL\\in1\\ /outfolder=\"C:\\ProgramData\\ZalvoVel-CL\\out1\" – " + Resources.SAMPLES_10 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=existingjob /job_name=Test /infile=\"C:\\ProgramData\\ZalvoVel-CL\\test.zip\" – " + Resources.SAMPLES_11 + "\r\n");
            us.Add("ZalvoVel-CL.exe /process=existingjob /job_name=Test /download_mode=content – " + Resources.SAMPLES_12 + "\r\n");

            return us.ToArray();
        }

        private static void ShowUsage()
        {
            string sUsg = "";
            foreach (string us in GetUsage())
            {
                sUsg += us + "\r\n";
            }

            MessageBox.Show(sUsg);
        }

        /// <summary>
        /// Builds an ErrorInfo from the given type and message parts and appends it to the shared
        /// errors list.
        /// </summary>
        public static void AddErrorInfo(ErrorType type, params string[] list)
        {
            ErrorInfo info = new ErrorInfo();
            info.type = type;
            info.SetMessage(list);
            errors.Add(info);
        }
    }

    /// <summary>
    /// Declares the settings schema with its defaults, and exposes each setting as a property that
    /// reads and writes its section entry.
    /// </summary>
    internal class XmlAppConfig : ConfigFile
    {
        public ConfigSection ConnectSection { get; private set; }
        public ConfigSection JobsSection { get; private set; }
        public ConfigSection GeneralSection { get; private set; }

        /// <summary>
        /// Calls the base first and then adds the three sections; each property below indexes a
        /// section by the key registered here.
        /// </summary>
        protected override void InitConfig()
        {
            base.InitConfig();

            ConnectSection = AddSection("Connect", false, "Connect settings");

            JobsSection = AddSection("Jobs", false, "Jobs settings");

            GeneralSection = AddSection("General", false, "Input & output settings");

            ConnectSection.AddProperty("Url", typeof(string), "https://localhost:9001/ZalvoVelWebServiceSOAP");
            ConnectSection.AddProperty("UserName", typeof(string), "admin");
            ConnectSection.AddProperty("Password", typeof(string), crypt.Crypt(""));

            GeneralSection.AddProperty("InputFolder", typeof(string), "");
            GeneralSection.AddProperty("OutputFolder", typeof(string), "");
            GeneralSection.AddProperty("ErrorsFolder", typeof(string), "");
            GeneralSection.AddProperty("ProcessSubfolders", typeof(bool), false);
            // 0 here means unlimited in practice, because Main turns a 0 level into 100.
            GeneralSection.AddProperty("SubfoldersLevel", typeof(int), 0);
            GeneralSection.AddProperty("LOGpath", typeof(string), "");
            GeneralSection.AddProperty("LOGname", typeof(string), "");
            // Extra logging of the arguments and the collected files happens only at level 2.
            GeneralSection.AddProperty("WriteLogErrorLevel", typeof(int), 0);
            // 2 matches "all" in Main's download_mode mapping.
            GeneralSection.AddProperty("DownloadMode", typeof(int), 2);
        }

        protected override string ApplicationName
        {
            get
            {
                return "ZalvoVel-CL";
            }
        }

        public string Url
        {
            get { return ConnectSection["Url"].StringValue; }
            set { ConnectSection["Url"].StringValue = value; }
        }

        public string UserName
        {
            get { return ConnectSection["UserName"].StringValue; }
            set { ConnectSection["UserName"].StringValue = value; }
        }

        /// <summary>
        /// Stored through crypt.Crypt and returned through crypt.Decrypt, so callers always see the
        /// value as it was set.
        /// </summary>
        public string Password
        {
            get
            {
                string sPwd = ConnectSection["Password"].StringValue;
                return crypt.Decrypt(sPwd);
            }
            set
            {
                ConnectSection["Password"].StringValue = crypt.Crypt(value);
            }
        }

        /// <summary>
        /// An empty setting falls back to an "in" folder under the common application data folder;
        /// OutputFolder and ErrorsFolder use "out" and "err" in the same way.
        /// </summary>
        public string InputFolder
        {
            get
            {
                string ret = GeneralSection["InputFolder"].StringValue;
                if (string.IsNullOrEmpty(ret))
                {
                    ret = Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData)
                    + "\\ZalvoVel-CL" + @"\in";
                }
                return ret;
            }
            set
            {
                GeneralSection["InputFolder"].StringValue = value;
            }
        }

        public string OutputFolder
        {
            get
            {
                string ret = GeneralSection["OutputFolder"].StringValue;
                if (string.IsNullOrEmpty(ret))
                {
                    ret = Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData)
                    + "\\ZalvoVel-CL" + @"\out";
                }
                return ret;
            }
            set { GeneralSection["OutputFolder"].StringValue = value; }
        }

        public string ErrorsFolder
        {
            get
            {
                string ret = GeneralSection["ErrorsFolder"].StringValue;
                if (string.IsNullOrEmpty(ret))
                {
                    ret = Environment.GetFolderPath(
                        Environment.SpecialFolder.CommonApplicationData)
                        + "\\ZalvoVel-CL" + @"\err";
                }
                return ret;
            }
            set { GeneralSection["ErrorsFolder"].StringValue = value; }
        }

        public bool ProcessSubfolders
        {
            get { return GeneralSection["ProcessSubfolders"].BoolValue; }
            set { GeneralSection["ProcessSubfolders"].BoolValue = value; }
        }

        public int SubfoldersLevel
        {
            get { return GeneralSection["SubfoldersLevel"].IntValue; }
            set { GeneralSection["SubfoldersLevel"].IntValue = value; }
        }

        public string LOGpath
        {
            get { return GeneralSection["LOGpath"].StringValue; }
            set { GeneralSection["LOGpath"].StringValue = value; }
        }

        public string LOGname
        {
            get { return GeneralSection["LOGname"].StringValue; }
            set { GeneralSection["LOGname"].StringValue = value; }
        }

        public int WriteLogErrorLevel
        {
            get { return GeneralSection["WriteLogErrorLevel"].IntValue; }
            set { GeneralSection["WriteLogErrorLevel"].IntValue = value; }
        }
        public int DownloadMode
        {
            get { return GeneralSection["DownloadMode"].IntValue; }
            set { GeneralSection["DownloadMode"].IntValue = value; }
        }

        /// <summary>
        /// Used by both the Password property and the default built in InitConfig.
        /// </summary>
        private Crypting crypt = new Crypting();

        /// <summary>
        /// Creates the folder on every call; CreateDirectory does nothing if it already exists.
        /// </summary>
        public string GetAppSettingsPath()
        {
            string sFolder = Environment.GetFolderPath(
                Environment.SpecialFolder.CommonApplicationData) +
                "\\" + ApplicationName;
            Directory.CreateDirectory(sFolder);
            return sFolder;
        }

        /// <summary>
        /// Fills an empty LOGpath or LOGname by writing the properties, so the defaults become part
        /// of the loaded settings. With both empty, the result is the application folder plus
        /// "\LOGZalvoVel-CL.txt".
        /// </summary>
        public string GetLOGFilePath()
        {
            if (LOGpath == null)
                LOGpath = "";
            if (LOGpath.Trim().Length == 0)
            {
                string sFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                + "\\" + ApplicationName;
                Directory.CreateDirectory(sFolder);
                LOGpath = sFolder;
            }

            if (LOGname == null)
                LOGname = "";
            if (LOGname.Trim().Length == 0)
            {
                LOGname = "LOG" + ApplicationName;
            }

            return LOGpath + "\\" + LOGname + ".txt";
        }

        /// <summary>
        /// The settings file sits in the folder from GetAppSettingsPath, which is created if
        /// missing.
        /// </summary>
        public string GetAppSettingsFilePath()
        {
            return GetAppSettingsPath() + "\\ZalvoVel-CLSettings.xml";
        }

        /// <summary>
        /// Does nothing when the document or element is null, and swallows any exception raised
        /// while creating or appending the attribute.
        /// </summary>
        private void AppendAttribute(XmlDocument xmlDoc, XmlNode elem, string name, string value)
        {
            if (xmlDoc == null)
                return;
            if (elem == null)
                return;
            try
            {
                XmlAttribute attr = xmlDoc.CreateAttribute(name);
                attr.Value = value;
                elem.Attributes.Append(attr);
            }
            catch
            {
            }
        }
        public override void Load(string file)
        {
            base.Load(file);
        }
    };
}
