/*
 * Merges every PDF under a folder tree into one file with a bookmark tree. Files are gathered
 * depth-first, with a folder's subfolders before its own PDFs, each group sorted by the optional
 * Compare callback or, without one, by path string. The same ordered list feeds both the bookmark
 * builder and the merger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ZalvoVel
{
    public class PdfMergeFolder
    {
        private PdfNET.PdfMerge merge = null;

        /// <summary>
        /// Example: a root holding a.pdf and subfolder S with s.pdf yields [S\s.pdf, root\a.pdf];
        /// root's entries are sorted with level 0, S's with level 1.
        /// </summary>
        private void GetFilesFromFolder(string folder, List<string> files, int level, Dictionary<string, string> dictBookmarks)
        {
            List<string> folders = new List<string>();
            foreach (string f in Directory.GetDirectories(folder))
                folders.Add(f);
            folders.Sort(delegate(string f1, string f2)
            {
                if (Compare != null)
                    return Compare(f1, f2, level, Tag, true);
                return f1.CompareTo(f2);
            });
            foreach (string f in folders)
            {
                this.GetFilesFromFolder(f, files, level + 1, dictBookmarks);
            }
            List<string> fileList = new List<string>();
            foreach (string f in Directory.GetFiles(folder, "*.pdf"))
                fileList.Add(f);
            fileList.Sort(delegate(string f1, string f2)
            {
                // Files are compared by their dictBookmarks values rather than paths, so with
                // Compare set every PDF path found must be a key or the lookup throws
                // KeyNotFoundException.
                if (Compare != null)
                    return Compare(dictBookmarks[f1], dictBookmarks[f2], level, this.Tag, false);
                return f1.CompareTo(f2);
            });
            files.AddRange(fileList);
        }

        public void ProcessFolder(string rootFolder, string destPdf, Dictionary<string, string> dictBookmarks)
        {
            // A new merger is made on each call, so no files carry over from a previous run.
            merge = new PdfNET.PdfMerge();
            List<string> files = new List<string>();
            this.GetFilesFromFolder(rootFolder, files, 0, dictBookmarks);
            PdfNET.BookmarkTreeBuilder btb = new PdfNET.BookmarkTreeBuilder(files.ToArray(), rootFolder, dictBookmarks);
            foreach (string f in files)
            {
                merge.Add(new PdfNET.PdfMergeFile(f));
            }
            merge.Process(destPdf, btb);
        }
        public PdfMergeFolder()
        {
        }

        /// <summary>
        /// folder is true when f1 and f2 are directory paths, false when they are the bookmark
        /// strings of two files; the sign of the result is used as with CompareTo.
        /// </summary>
        public delegate int FileFolderCompareFunction(string f1, string f2, int level, object tag, bool folder);

        public FileFolderCompareFunction Compare = null;

        public object Tag = null;
    }
}
