// Stand-in for the PDF SDK's PDF/A converters (the SDK can't be had). PDFsharp rewrites the file
// with its PDF/A settings (metadata and output intent) and compressed content streams.
using PdfSharp.Pdf.IO;

namespace Vintasoft.Imaging.Pdf.Processing.PdfA
{
    public abstract class PdfAConverterBase
    {
        /// <summary>The compression that replaces LZW streams.</summary>
        public PdfCompression LzwFixupCompression { get; set; }

        /// <summary>Converts the PDF file at path in place.</summary>
        public void Convert(string path)
        {
            byte[] data = System.IO.File.ReadAllBytes(path);
            using (PdfSharp.Pdf.PdfDocument doc = PdfReader.Open(new System.IO.MemoryStream(data), PdfDocumentOpenMode.Modify))
            {
                doc.SetPdfA();
                doc.Options.CompressContentStreams = (LzwFixupCompression & PdfCompression.Zip) != 0;
                doc.Save(path);
            }
        }
    }

    public class PdfA1bConverter : PdfAConverterBase { }

    public class PdfA2bConverter : PdfAConverterBase { }

    public class PdfA3bConverter : PdfAConverterBase { }
}
