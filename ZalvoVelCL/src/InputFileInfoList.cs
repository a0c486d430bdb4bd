/*
 * Collects PDFs to process into a dictionary keyed by each entry's GUID, and rejects any path
 * already present regardless of case. Plain PDFs are added directly. Each ZIP archive is copied to
 * a common application data folder, its entries are extracted flat into a per-archive folder, and
 * every extracted file is fed back through AddFileFromZip, which recurses into nested archives.
 * Folder scanning looks only at the top level and hands each PDF or ZIP to AddFile. The outermost
 * archive path is held in shared state between AddFile and the extraction calls.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using NETCommon.Shell;
using System.IO;

namespace ZalvoVel_CL
{
    public class InputFileInfoList
    {
        private Dictionary<string, InputFileInfo> files = new Dictionary<string, InputFileInfo>();
        public Dictionary<string, InputFileInfo> Files { get { return files; } }

        /// <summary>
        /// Compares case-insensitively against every stored path in turn and returns the first
        /// match, or null.
        /// </summary>
        public InputFileInfo FilesContainsPath(string filePath)
        {
            foreach (KeyValuePair<string, InputFileInfo> kvp in files)
            {
                string f = kvp.Value.FileNamePath.ToLower();
                if (filePath.ToLower() == f)
                {
                    return kvp.Value;
                }
            }
            return null;
        }


        /// <summary>
        /// Set by AddFile to the top-level archive and read by AddFileFromZip, so PDFs from nested
        /// archives still record the outermost ZIP as their zipPath.
        /// </summary>
        internal string origZipPath = "";
        private List<string> AddZipFile(string zipPath, FileOperations operation, string outputFolder)
        {
            List<string> foundFiles = new List<string>();
            string justZipName = Path.GetFileNameWithoutExtension(zipPath);


            // Archive copies live under the common application data folder. Extraction later reads
            // from the original zipPath, not from this copy, and a failed copy or folder creation
            // is ignored.
            string zipPathRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\ZalvoVel-CL\\ZIPs\\";
            string zipCopyFolderPath = zipPathRoot + Path.GetFileName(zipPath);
            string uniquePath = FileName.GetUniquePath(zipCopyFolderPath);
            // The extraction folder takes its name from the path GetUniquePath returned rather
            // than from the original archive name.
            justZipName = Path.GetFileNameWithoutExtension(uniquePath);
            try
            {
                File.Copy(zipPath, uniquePath);
            }
            catch
            {
            }
            string zipFileDir = zipPathRoot + justZipName;
            try
            {
                Directory.CreateDirectory(zipFileDir);
            }
            catch
            {
            }
            using (ZipStorer zip = ZipStorer.Open(zipPath, FileAccess.Read))
            {
                List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();

                foreach (ZipStorer.ZipFileEntry entry in dir)
                {
                    // Folder structure inside the archive is flattened; two entries with the same
                    // file name in different folders extract to distinct unique paths.
                    string pureFileName = Path.GetFileName(entry.FilenameInZip);
                    string outputFileName = FileName.GetUniquePath(zipFileDir + "\\" + pureFileName);
                    zip.ExtractFile(entry, outputFileName);
                    foundFiles.Add(outputFileName);
                }
            }
            // Extraction finishes before any entry is registered. Entries that are neither PDF nor
            // ZIP stay on disk but are rejected by AddFileFromZip. Both callers ignore the
            // returned list.
            foreach (string file in foundFiles)
            {
                AddFileFromZip(file, operation, outputFolder);
            }
            return foundFiles;
        }

        public bool AddFileFromZip(string filePath, FileOperations operation, string outputFolder)
        {
            // Extensions are compared case-insensitively after the dot is stripped. A file with no
            // extension gives an empty string and is rejected.
            string ext = Path.GetExtension(filePath).Trim(new char[] { '.' }).ToLower();

            if (ext != "pdf")
            {
                if (ext != "zip")
                {
                    return false;
                }
            }
            if (ext == "pdf")
            {
                if (this.FilesContainsPath(filePath) != null) return false;
                InputFileInfo info = new InputFileInfo();
                info.FileNamePath = filePath;
                // Unlike AddFile, the entry is flagged as coming from an archive and is linked to
                // origZipPath instead of to its own extracted location.
                info.fromZip = true;
                info.zipPath = origZipPath;
                info.Operation = operation;
                info.outputFolder = outputFolder;
                files.Add(info.GUID, info);
                return true;
            }
            else if (ext == "zip")
            {

                // A nested archive recurses through AddZipFile and leaves origZipPath unchanged.
                AddZipFile(filePath, operation, outputFolder);
                return true;
            }
            return false;
        }

        public bool AddFile(string filePath, FileOperations operation, string outputFolder)
        {
            string ext = Path.GetExtension(filePath).Trim(new char[] { '.' }).ToLower();
            if (ext != "pdf")
            {
                if (ext != "zip")
                {
                    return false;
                }
            }
            if (ext == "pdf")
            {
                if (this.FilesContainsPath(filePath) != null) return false;
                InputFileInfo info = new InputFileInfo();
                info.FileNamePath = filePath;
                info.Operation = operation;
                info.outputFolder = outputFolder;
                files.Add(info.GUID, info);
                return true;
            }
            else if (ext == "zip")
            {
                // Recorded before extraction so that every PDF found inside, at any nesting depth,
                // refers back to this archive.
                origZipPath = filePath;
                AddZipFile(filePath, operation, outputFolder);
                return true;
            }
            return false;
        }

        private List<string> GetFilesFromDirectory(string sFolder)
        {
            List<string> sAr = new List<string>();
            string[] sFiles = null;
            try
            {
                // Directory.GetFiles without a search option lists only the top level. Any
                // failure, such as a missing folder, yields an empty list.
                sFiles = Directory.GetFiles(sFolder);

            }
            catch
            { }
            if (sFiles == null) return new List<string>();
            foreach (string sFile in sFiles)
            {
                if (Path.GetExtension(sFile).TrimStart(new char[] { '.' }).ToLower() == "pdf")
                {
                    sAr.Add(sFile);
                }
                if (Path.GetExtension(sFile).TrimStart(new char[] { '.' }).ToLower() == "zip")
                {
                    sAr.Add(sFile);
                }
            }
            return sAr;
        }

        public void AddFilesFromFolder(string folderPath, FileOperations operation, string outputFolder)
        {
            List<string> foundFiles = GetFilesFromDirectory(folderPath);
            if (foundFiles.Count == 0) return;

            foreach (string path in foundFiles)
            {
                // Each call's result is discarded, so duplicates and rejected files are skipped
                // silently.
                AddFile(path, operation, outputFolder);
            }
        }
    }
}
