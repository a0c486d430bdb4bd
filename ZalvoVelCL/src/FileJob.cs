using System;
using System.IO;
using System.Threading;
using ZalvoVel_CL.ServiceReference1;

namespace ZalvoVel_CL
{
    /// <summary>
    /// One input file's way through the server job Program.jobID: Upload sends it on a working
    /// thread, Download fetches the results that JobsManager attached to its InputFileInfo. Each
    /// ends by setting Status to the finished state or to error; JobsManager polls Status.
    /// </summary>
    public class FileJob
    {
        public enum fileJobStatus
        {
            queued,
            uploading,
            uploaded,
            downloading,
            downloaded,
            error
        }

        private InputFileInfo fileInfo = null;
        private JobsManager manager = null;
        private volatile fileJobStatus status = fileJobStatus.queued;
        private volatile bool isBusy = false;
        private Thread workingThread = null;

        public FileJob(InputFileInfo fileInfo, JobsManager manager)
        {
            this.fileInfo = fileInfo;
            this.manager = manager;
        }

        public InputFileInfo FileInfo
        {
            get { return fileInfo; }
        }

        public fileJobStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }

        public Thread WorkingThread
        {
            get { return workingThread; }
        }

        /// <summary>
        /// Starts the upload on the working thread. The file goes up under its GUID and name
        /// (the service processes it under that name), so results and errors come back with the GUID prefix that
        /// JobsManager.AddResult and GetForError match.
        /// </summary>
        public void Upload()
        {
            StartWorkingThread(DoUpload);
        }

        /// <summary>
        /// Starts the download of the attached results on the working thread: download_mode 0
        /// writes the result files, 1 their fields as text (ConfigForm.WriteTextResult), 2 both.
        /// </summary>
        public void Download()
        {
            StartWorkingThread(DoDownload);
        }

        public void ForceAbortWorkingThread()
        {
            try
            {
                if (workingThread != null && workingThread.IsAlive)
                    workingThread.Abort();
            }
            catch
            {
            }
        }

        private void StartWorkingThread(ThreadStart work)
        {
            workingThread = new Thread(work);
            workingThread.IsBackground = true;
            workingThread.Name = Path.GetFileName(fileInfo.FileNamePath);
            workingThread.Start();
        }

        private void DoUpload()
        {
            try
            {
                string error;
                WCFServiceClient client = manager.GetService(manager.URL, manager.UserName, manager.Password, out error);
                if (client == null)
                    throw new Exception(error);

                string name = fileInfo.GUID + "_" + Path.GetFileName(fileInfo.FileNamePath);
                bool ok = client.UploadJobFile(Program.jobID, name, File.ReadAllBytes(fileInfo.FileNamePath));
                client.Close();
                if (!ok)
                    throw new Exception(Properties.Resources.ERR_UPLOAD);
                Status = fileJobStatus.uploaded;
            }
            catch (ThreadAbortException)
            {
                Status = fileJobStatus.error;
            }
            catch (Exception ex)
            {
                Failed(Properties.Resources.ERR_UPLOAD, ex);
            }
            IsBusy = false;
        }

        private void DoDownload()
        {
            try
            {
                Directory.CreateDirectory(fileInfo.outputFolder);
                int index = 0;
                foreach (ResultInfo result in fileInfo.Results)
                {
                    JobResult r = result.Result;
                    string resultName = string.IsNullOrEmpty(r.OutputPath) ? "" : Path.GetFileName(r.OutputPath);
                    string localName = resultName.StartsWith(fileInfo.GUID) ? resultName.Substring(fileInfo.GUID.Length).TrimStart('_') : resultName;
                    if (Program.download_mode != 1 && resultName.Length > 0)
                    {
                        byte[] data = manager.DownloadResultFile(Program.jobID, resultName);
                        if (data == null)
                            throw new Exception(Properties.Resources.ERR_DOWNLOAD + ": " + resultName);
                        File.WriteAllBytes(Path.Combine(fileInfo.outputFolder, localName), data);
                    }
                    if (Program.download_mode != 0)
                    {
                        string textName = localName.Length > 0 ? Path.GetFileNameWithoutExtension(localName)
                            : Path.GetFileNameWithoutExtension(fileInfo.FileNamePath) + (index > 0 ? "_" + index : "");
                        ConfigForm.WriteTextResult(r, Path.Combine(fileInfo.outputFolder, textName + ".txt"));
                    }
                    if (Program.Config.WriteLogErrorLevel == 2)
                        manager.AddDownloadedDetailedLogLine(Properties.Resources.SUCCESS_DOWNLOAD, r);
                    index++;
                }
                if (Program.deleteInputFiles && File.Exists(fileInfo.FileNamePath))
                    File.Delete(fileInfo.FileNamePath);
                Status = fileJobStatus.downloaded;
            }
            catch (ThreadAbortException)
            {
                Status = fileJobStatus.error;
            }
            catch (Exception ex)
            {
                Failed(Properties.Resources.ERR_DOWNLOAD, ex);
            }
            IsBusy = false;
        }

        private void Failed(string what, Exception ex)
        {
            manager.AddLogLine(what + ": " + fileInfo.FileNamePath + " >> " + ex.Message);
            manager.MoveErrorFile(fileInfo.FileNamePath, manager.ErrorFolder);
            Status = fileJobStatus.error;
        }
    }
}
