// Stand-in for NETCommon.Shell (the maker's common library, which can't be had): folder and file-name helpers.
using System;
using System.IO;
using System.Reflection;

namespace NETCommon.Shell
{
    public static class Folders
    {
        public static string GetCurrentProcessFolder()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            return entry != null ? Path.GetDirectoryName(entry.Location) : AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    public static class FileName
    {
        /// <summary>The path itself when nothing stands there, else "name (n).ext" with the first free n.</summary>
        public static string GetUniquePath(string path)
        {
            if (!File.Exists(path) && !Directory.Exists(path))
                return path;
            string folder = Path.GetDirectoryName(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            for (int n = 1; ; n++)
            {
                string candidate = Path.Combine(folder, name + " (" + n + ")" + ext);
                if (!File.Exists(candidate) && !Directory.Exists(candidate))
                    return candidate;
            }
        }
    }
}
