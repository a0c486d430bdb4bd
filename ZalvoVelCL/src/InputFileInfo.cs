/*
 * Describes one queued PDF: its path, a GUID issued whenever the path is set, whether and from
 * which archive it came, the operation to run, the output folder and the job results collected for
 * it. SetOutputFolder maps the file's directory, or its archive's directory, from the configured
 * input root onto the output root.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using NETCommon.Shell;
using System.IO;

namespace ZalvoVel_CL
{
    public class InputFileInfo
    {
        private string fileNamePath = "";
        public string FileNamePath
        {
            get
            {
                return fileNamePath;
            }
            set
            {
                // A new GUID is issued on every assignment. InputFileInfoList keys its dictionary
                // by GUID, so the path is set before the object is added.
                fileNamePath = value;
                SetGUID();
            }
        }
        internal string GUID = "";
        internal bool fromZip = false;
        internal string zipPath = "";
        internal string outputFolder = "";
        internal void SetOutputFolder()
        {
            // With no archive, C:\in\a\x.pdf gives C:\out\a for input root C:\in and output root
            // C:\out. Otherwise the archive's directory is mapped the same way. Replace is
            // case-sensitive and swaps every occurrence.
            if (zipPath.Trim().Length == 0)
            {
                string d = Path.GetDirectoryName(fileNamePath);
                outputFolder = d.Replace(Program.Config.InputFolder, Program.Config.OutputFolder);
            }
            else
            {
                string d = Path.GetDirectoryName(zipPath);
                outputFolder = d.Replace(Program.Config.InputFolder, Program.Config.OutputFolder);
            }
        }
        private void SetGUID()
        {
            GUID = System.Guid.NewGuid().ToString();
        }

        private FileOperations operation = FileOperations.all;
        public FileOperations Operation { get { return operation; }
            set
            {
                operation = value;
            } }

        private List<ResultInfo> results = new List<ResultInfo>();
        public List<ResultInfo> Results { get { return results; } }
        public void AddResult(ZalvoVel_CL.ServiceReference1.JobResult result)
        {
            results.Add(new ResultInfo(result));
        }
    }
}
