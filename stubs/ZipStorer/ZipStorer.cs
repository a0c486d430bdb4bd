// Stand-in for ZipStorer (a small zip reader/writer that 002, 003 and 004 call), with only the called
// members, handing the work to System.IO.Compression.ZipArchive.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression : ushort
        {
            Store = 0,
            Deflate = 8
        }

        public class ZipFileEntry
        {
            public Compression Method;
            public string FilenameInZip;
            public long FileSize;
            public long CompressedSize;
            public DateTime ModifyTime;
            public string Comment;
            internal ZipArchiveEntry Entry;

            public override string ToString()
            {
                return FilenameInZip;
            }
        }

        private readonly ZipArchive archive;
        private readonly Stream stream;
        private readonly bool ownsStream;
        private string comment;

        private ZipStorer(Stream stream, ZipArchiveMode mode, bool ownsStream)
        {
            this.stream = stream;
            this.ownsStream = ownsStream;
            archive = new ZipArchive(stream, mode, true);
        }

        public static ZipStorer Create(string filename, string comment)
        {
            ZipStorer zip = new ZipStorer(new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), ZipArchiveMode.Create, true);
            zip.comment = comment;
            return zip;
        }

        public static ZipStorer Open(string filename, FileAccess access)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, access == FileAccess.Read ? FileAccess.Read : FileAccess.ReadWrite);
            return new ZipStorer(fs, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update, true);
        }

        public static ZipStorer Open(Stream stream, FileAccess access)
        {
            return new ZipStorer(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update, false);
        }

        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            using (FileStream fs = new FileStream(pathname, FileMode.Open, FileAccess.Read))
                AddStream(method, filenameInZip, fs, File.GetLastWriteTime(pathname), comment);
        }

        /// <summary>Adds the source stream from its current position to its end.</summary>
        public void AddStream(Compression method, string filenameInZip, Stream source, DateTime modTime, string comment)
        {
            ZipArchiveEntry entry = archive.CreateEntry(NormalizedFilename(filenameInZip),
                method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
            entry.LastWriteTime = modTime;
            using (Stream target = entry.Open())
                source.CopyTo(target);
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> result = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                result.Add(new ZipFileEntry
                {
                    Method = entry.Length == entry.CompressedLength ? Compression.Store : Compression.Deflate,
                    FilenameInZip = entry.FullName,
                    FileSize = entry.Length,
                    CompressedSize = entry.CompressedLength,
                    ModifyTime = entry.LastWriteTime.DateTime,
                    Comment = "",
                    Entry = entry
                });
            }
            return result;
        }

        public bool ExtractFile(ZipFileEntry zfe, string filename)
        {
            string folder = Path.GetDirectoryName(filename);
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            if (Directory.Exists(filename))
                return true;
            using (FileStream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
                ExtractFile(zfe, output);
            File.SetLastWriteTime(filename, zfe.ModifyTime);
            return true;
        }

        public bool ExtractFile(ZipFileEntry zfe, Stream stream)
        {
            using (Stream input = zfe.Entry.Open())
                input.CopyTo(stream);
            return true;
        }

        public void Close()
        {
            archive.Dispose();
            if (!string.IsNullOrEmpty(comment))
            {
                // The archive comment ends the file: its length is the last field of the end record.
                byte[] text = Text.Encoding.ASCII.GetBytes(comment);
                stream.Position = stream.Length - 2;
                stream.Write(BitConverter.GetBytes((ushort)text.Length), 0, 2);
                stream.Write(text, 0, text.Length);
            }
            if (ownsStream)
                stream.Dispose();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Entry names use '/' and carry no drive or leading separator.</summary>
        private static string NormalizedFilename(string filename)
        {
            string name = filename.Replace('\\', '/');
            int colon = name.IndexOf(':');
            if (colon >= 0)
                name = name.Substring(colon + 1);
            return name.Trim('/');
        }
    }
}
