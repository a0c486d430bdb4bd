/*
 * Refers to a file either by in-memory bytes or by path. IsValid accepts it when a stream is
 * present, or, without one, when the name is non-empty and names an existing file.
 */
using System.IO;
using System.Windows.Forms;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Pdf;
using Aspose.Cells;

namespace ZalvoVel
{
    public class FileContent
    {
        public string fileName = "";
        public MemoryStream fileData = null;

        public FileContent(string fileName, MemoryStream fileData)
        {
            this.fileName = fileName;
            this.fileData = fileData;
        }

        public bool IsValid()
        {
            return this.fileData != null ||
                (this.fileName.Length > 0 && File.Exists(fileName));
        }
    }
}
