// Stand-in for the PDF SDK's PDF/A converters (the SDK can't be had). PDFsharp rewrites the file
// with its PDF/A settings (metadata and output intent) and compressed content streams; the XMP
// identification then names the part (1, 2 or 3) and conformance B of the converter used.
using System;
using System.IO;
using System.Text;
using PdfSharp.Pdf.IO;

namespace Vintasoft.Imaging.Pdf.Processing.PdfA
{
    public abstract class PdfAConverterBase
    {
        /// <summary>The compression that replaces LZW streams.</summary>
        public PdfCompression LzwFixupCompression { get; set; }

        /// <summary>The PDF/A part the converter writes.</summary>
        protected abstract int Part { get; }

        /// <summary>Converts the PDF file at path in place.</summary>
        public void Convert(string path)
        {
            byte[] data = File.ReadAllBytes(path);
            MemoryStream ms = new MemoryStream();
            using (PdfSharp.Pdf.PdfDocument doc = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify))
            {
                doc.SetPdfA();
                doc.Version = Part == 1 ? 14 : 17;
                doc.Options.CompressContentStreams = (LzwFixupCompression & PdfCompression.Zip) != 0;
                doc.Save(ms, false);
            }
            data = ms.ToArray();
            Identify(data);
            File.WriteAllBytes(path, data);
        }

        // PDFsharp writes the XMP packet uncompressed, identified as PDF/A-1a. The part and the
        // conformance are set to the converter's in place (one character each), so no offset moves.
        void Identify(byte[] data)
        {
            Encoding raw = Encoding.GetEncoding(28591);
            string text = raw.GetString(data);
            const string part = "<pdfaid:part>";
            const string conformance = "<pdfaid:conformance>";
            int found = 0;
            for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal))
            {
                int c = text.IndexOf(conformance, i, StringComparison.Ordinal);
                if (text[i + part.Length + 1] != '<' || c < 0 || text[c + conformance.Length + 1] != '<')
                {
                    continue;
                }
                data[i + part.Length] = (byte)('0' + Part);
                data[c + conformance.Length] = (byte)'B';
                found++;
            }
            if (found == 0)
            {
                throw new InvalidOperationException("PDF/A: the file has no PDF/A identification to set");
            }
        }
    }

    public class PdfA1bConverter : PdfAConverterBase
    {
        protected override int Part { get { return 1; } }
    }

    public class PdfA2bConverter : PdfAConverterBase
    {
        protected override int Part { get { return 2; } }
    }

    public class PdfA3bConverter : PdfAConverterBase
    {
        protected override int Part { get { return 3; } }
    }
}
