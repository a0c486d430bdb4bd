// Stand-in for the PDF SDK's fonts (the SDK can't be had): a font made from a TrueType file,
// which PDFsharp embeds through a font resolver serving that file.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace Vintasoft.Imaging.Pdf.Tree.Fonts
{
    public class PdfFont
    {
        internal readonly string FamilyName;

        internal PdfFont(string familyName) { FamilyName = familyName; }

        internal XFont GetXFont(float size)
        {
            return new XFont(FamilyName, size, XFontStyleEx.Regular, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.WinAnsi));
        }
    }

    public class FontManager
    {
        /// <summary>A simple (single-byte) font from the TrueType file at path.</summary>
        public PdfFont CreateSimpleFontFromTrueTypeFont(string path)
        {
            return new PdfFont(TtfResolver.Register(path));
        }
    }

    /// <summary>Serves TrueType files to PDFsharp under a family name made from their path.</summary>
    class TtfResolver : IFontResolver
    {
        static readonly object sync = new object();
        static readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        static bool installed;

        internal static string Register(string path)
        {
            string full = Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
            string name = "ttf:" + full;
            lock (sync)
            {
                if (!files.ContainsKey(name))
                {
                    files[name] = File.ReadAllBytes(full);
                }
                if (!installed)
                {
                    GlobalFontSettings.FontResolver = new TtfResolver();
                    installed = true;
                }
            }
            return name;
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            lock (sync)
            {
                return files.ContainsKey(familyName) ? new FontResolverInfo(familyName) : null;
            }
        }

        public byte[] GetFont(string faceName)
        {
            lock (sync)
            {
                byte[] data;
                return files.TryGetValue(faceName, out data) ? data : null;
            }
        }
    }
}
