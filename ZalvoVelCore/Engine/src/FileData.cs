/*
 * Carries document metadata strings, a timestamp and a Loaded flag. The constructor starts every
 * string empty, the time at DateTime.MinValue and Loaded at false, so a fresh instance never
 * exposes null strings.
 */
using System;

namespace ZalvoVel
{
    public class FileData
    {
        public string Creator { get; set; }
        public string Author { get; set; }
        public string Keywords { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public DateTime Dt { get; set; }
        public bool Loaded { get; set; }

        public FileData()
        {
            Creator = "";
            Author = "";
            Keywords = "";
            Subject = "";
            Title = "";
            Dt = DateTime.MinValue;
            Loaded = false;
        }
    }
}
