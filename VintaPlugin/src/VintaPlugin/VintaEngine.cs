using System;
using System.Collections.Generic;
using System.Drawing;
using Vintasoft.Imaging.Ocr;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Ocr.Tesseract;
using Vintasoft.Barcode;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using Vintasoft.Imaging;
using System.Drawing.Imaging;
using Microsoft.Win32;
using Vintasoft.Imaging.ImageProcessing.Info;
using Vintasoft.Imaging.Pdf.Drawing;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Fonts;
using System.Drawing.Drawing2D;
using Vintasoft.Imaging.Pdf.Content;
using Vintasoft.Imaging.Pdf.Content.TextExtraction;
using Vintasoft.Imaging.Ocr.Results;
using Vintasoft.Imaging.Utils;
using Vintasoft.Imaging.ImageSaveSettings;

namespace VintaPlugin
{
    public class VintaEngine
    {
        #region Fields

        // PDF document.
        string documentPath = "";  //backfill of open PDF

        PdfDocument pdf = null;

        //OCR language - tesseract file name dictionary
        private Dictionary<OcrLanguage, string> tesseractFiles = new Dictionary<OcrLanguage, string>();

        //OCR text storage
        private Dictionary<int, List<PageText>> pageTexts = new Dictionary<int, List<PageText>>();

        //last barcode
        private BarcodeType lastBarcode = BarcodeType.None;

        //include-hidden and minimal-height values the cached page words were made with
        private bool cachedHidden;
        private float cachedMinHeight;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public VintaEngine()
        {
            Test();   // license activation

            //language dictionary
            tesseractFiles.Add(OcrLanguage.Afrikaans, "afr");
            tesseractFiles.Add(OcrLanguage.Albanian, "sqi");
            tesseractFiles.Add(OcrLanguage.Arabic, "ara");
            tesseractFiles.Add(OcrLanguage.Azerbaijani, "aze");
            tesseractFiles.Add(OcrLanguage.Basque, "eus");
            tesseractFiles.Add(OcrLanguage.Belarusian, "bel");
            tesseractFiles.Add(OcrLanguage.Bengali, "ben");
            tesseractFiles.Add(OcrLanguage.Bulgarian, "bul");
            tesseractFiles.Add(OcrLanguage.Catalan, "cat");
            tesseractFiles.Add(OcrLanguage.Cherokee, "chr");
            tesseractFiles.Add(OcrLanguage.ChineseSimplified, "chi_sim");
            tesseractFiles.Add(OcrLanguage.ChineseTraditional, "chi_tra");
            tesseractFiles.Add(OcrLanguage.Croatian, "hrv");
            tesseractFiles.Add(OcrLanguage.Czech, "ces");
            tesseractFiles.Add(OcrLanguage.Danish, "dan");
            tesseractFiles.Add(OcrLanguage.Dutch, "nld");
            tesseractFiles.Add(OcrLanguage.English, "eng");
            tesseractFiles.Add(OcrLanguage.Estonian, "est");
            tesseractFiles.Add(OcrLanguage.Finnish, "fin");
            tesseractFiles.Add(OcrLanguage.Frankish, "frk");
            tesseractFiles.Add(OcrLanguage.French, "fra");
            tesseractFiles.Add(OcrLanguage.Galician, "glg");
            tesseractFiles.Add(OcrLanguage.German, "deu");
            tesseractFiles.Add(OcrLanguage.Greek, "ell");
            tesseractFiles.Add(OcrLanguage.Hebrew, "heb");
            tesseractFiles.Add(OcrLanguage.Hindi, "hin");
            tesseractFiles.Add(OcrLanguage.Hungarian, "hun");            
            tesseractFiles.Add(OcrLanguage.Icelandic, "isl");
            tesseractFiles.Add(OcrLanguage.Indonesian, "ind");
            tesseractFiles.Add(OcrLanguage.Italian, "ita");
            tesseractFiles.Add(OcrLanguage.Japanese, "jpn");
            tesseractFiles.Add(OcrLanguage.Korean, "kor");
            tesseractFiles.Add(OcrLanguage.Latvian, "lav");
            tesseractFiles.Add(OcrLanguage.Lithuanian, "lit");
            tesseractFiles.Add(OcrLanguage.Macedonian, "mkd");
            tesseractFiles.Add(OcrLanguage.Malay, "msa");
            tesseractFiles.Add(OcrLanguage.Malayalam, "mal");
            tesseractFiles.Add(OcrLanguage.Maltese, "mlt");
            tesseractFiles.Add(OcrLanguage.Norwegian, "nor");            
            tesseractFiles.Add(OcrLanguage.Polish, "pol");
            tesseractFiles.Add(OcrLanguage.Portuguese, "por");
            tesseractFiles.Add(OcrLanguage.Romanian, "ron");
            tesseractFiles.Add(OcrLanguage.Russian, "rus");
            tesseractFiles.Add(OcrLanguage.Serbian, "srp");
            tesseractFiles.Add(OcrLanguage.Slovak, "slk");
            tesseractFiles.Add(OcrLanguage.Slovenian, "slv");
            tesseractFiles.Add(OcrLanguage.Spanish, "spa");
            tesseractFiles.Add(OcrLanguage.Swahili, "swa");
            tesseractFiles.Add(OcrLanguage.Swedish, "swe");
            tesseractFiles.Add(OcrLanguage.Tagalog, "tgl");            
            tesseractFiles.Add(OcrLanguage.Tamil, "tam");
            tesseractFiles.Add(OcrLanguage.Telugu, "tel");
            tesseractFiles.Add(OcrLanguage.Thai, "tha");
            tesseractFiles.Add(OcrLanguage.Turkish, "tur");
            tesseractFiles.Add(OcrLanguage.Ukrainian, "ukr");           
            tesseractFiles.Add(OcrLanguage.Vietnamese, "vie");
        }

        /// <summary>
        /// Return CommonFiles x86 folder path
        /// </summary>
        /// <returns></returns>
        public static string GetOCRDataFolder()
        {
            return Path.Combine(GetGalviVelFolderX86(), "VsOCR");
        }

        /// <summary>
        /// Return path of Common Files 
        /// </summary>
        /// <returns></returns>
        static string CommonFilesx86Folder()
        {
            // Common Files (x86) exists only on 64-bit Windows. PROCESSOR_ARCHITEW6432 is set only
            // for 32-bit processes on a 64-bit OS.
            if (IntPtr.Size == 8   // This is a 64-bit process
              || !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))) // 32-bit process on a 64-bit OS
                return Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");
            else
                return Environment.GetEnvironmentVariable("CommonProgramFiles");
            
        }

        /// <summary>
        /// Return local file folder of control
        /// </summary>
        /// <returns></returns>
        public static string GetGalviVelFolderX86()
        {
            return Path.Combine(CommonFilesx86Folder(), "GalviVel");
        }

        /// <summary>
        /// The PDF document
        /// </summary>
        public PdfDocument Document
        {
            get
            {
                return pdf;
            }
        }       

        /// <summary>
        /// Return the last found barcode
        /// </summary>
        public BarcodeType LastBarcode
        {
            get
            {
                return lastBarcode;
            }
        }

        #region License

        /// <summary>
        /// OS Type
        /// </summary>
        /// <returns></returns>
        public static bool IsServer()
        {
            return FileConverter.Core.VintaLicense.IsServerOS();
        }

        /// <summary>
        /// Initialize the license
        /// </summary>
        public static void Test()
        {
            FileConverter.Core.VintaLicense.Init();
        }

        #endregion


        /// <summary>
        /// Number of document pages
        /// </summary>
        public int PageCount
        {
            get
            {
                if (pdf == null)
                {
                    return 0;
                }
                return pdf.Pages.Count;
            }
        }

        /// <summary>
        /// Remove a page from the PDF document (does not save PDF automatically)
        /// </summary>
        /// <param name="index">Page index of the PDF document. The numbering starts with 0.</param>
        public void RemovePage(int index)
        {
            // Only if a document is open and the index is valid
            if ((index >= 0) & (pdf != null) && (pdf.Pages.Count > index))
            {
                pdf.Pages.RemoveAt(index);
            }
        }

        /// <summary>
        /// Close open PDF document
        /// </summary>
        public void Close()
        {
            if (pdf != null)
            {
                pdf.Dispose();
                pdf = null;
            }

            // Remove the pages (support sequence find)
            pageTexts.Clear();
 
            // Backfill for document path
            documentPath = "";
        }


        /// <summary>
        /// Open PDF document (Close automatically previous one i.e. error opening not effecting on previous)
        /// </summary>
        /// <param name="pdfPath">Path to PDF document</param>
        /// <returns></returns>
        public PdfDocument Open(string pdfPath)
        {
            // The previous document is closed before the new one is opened. If opening fails, no
            // document is left open.
            Close();
            pdf = new PdfDocument(pdfPath);
            documentPath = pdfPath;
            return pdf;
        }


        /// <summary>
        /// Saves PDF document again to this path (if the same path as opened, then using SaveChanges method)
        /// </summary>
        /// <param name="filePath">Path to PDF file to save</param>
        /// <returns></returns>
        public bool Save(string filePath)
        {
            if (pdf.Pages.Count > 0)
            {
                // Saving to the opened path writes changes back into the same file. Any other path
                // writes a full copy. Nothing is saved if the document has no pages, and false is
                // returned.
                if (filePath.ToLower() == documentPath.ToLower())
                {
                    pdf.SaveChanges();
                }
                else
                {
                    pdf.Save(filePath);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save PDF document to stream
        /// </summary>
        /// <param name="pdfContent">Stream</param>
        public void Save(Stream pdfContent)
        {
            pdf.Save(pdfContent);
        }

        /// <summary>
        /// Get the installed OCR languages based on having tesseract file in the tessdata folder
        /// </summary>
        /// <returns></returns>
        public OcrLanguage[] GetAvailableLanguages()
        {
            List<OcrLanguage> l = new List<OcrLanguage>();
            foreach (OcrLanguage ol in tesseractFiles.Keys)
            {                              
                if (File.Exists(GetOCRDataFolder() + @"\tessdata\" + tesseractFiles[ol] + ".traineddata"))
                {
                    l.Add(ol);
                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// Identify it OCR language file is exist
        /// </summary>
        /// <param name="ol">OCR language</param>
        /// <returns></returns>
        public bool IsLanguageAvailable(OcrLanguage ol)
        {
            // Unknown has no entry in the table and is answered early. Any other language not in
            // the table throws on lookup.
            if (ol == OcrLanguage.Unknown)
            {
                return false;
            }
            return (File.Exists(GetOCRDataFolder() + @"\tessdata\" + tesseractFiles[ol] + ".traineddata"));
        }


        /// <summary>
        /// Open PDF document from stream
        /// </summary>
        /// <param name="pdfContent">Stream of PDF document</param>
        /// <returns></returns>
        public PdfDocument Open(Stream pdfContent)
        {
            Close();
            pdf = new PdfDocument(pdfContent);
            documentPath = "";
            return pdf;
        }


        /// <summary>
        /// Return a barcode searched in a rectangle identified by page
        /// </summary>
        /// <param name="page">Page index (starting from 0)</param>
        /// <param name="rect">Rectangle to search barcode in (in mm)</param>
        /// <param name="barcodes">Kind of barcodes to search for</param>
        /// <param name="resolution">Resolution of rendered image to OCR process</param>
        /// <returns></returns>
        public string GetBarcodeText(int page, RectangleF rect, BarcodeType[] barcodes, int resolution)
        {
            string s = "";
            lastBarcode = BarcodeType.None;
            SizeF pagesize = pdf.Pages[page].Size;
            // The page is rendered at the requested dpi, and the barcode window is cut out of that
            // image.
            int swidth = (int)(pagesize.Width / 72.0F * resolution);
            int sheight = (int)(pagesize.Height / 72.0F * resolution);
            using (VintasoftImage image = pdf.Pages[page].Render(swidth, sheight))
            {
                using (BarcodeReader br = new BarcodeReader())
                {
                    // Reading starts from no types, so only the types passed in are scanned.
                    br.Settings.ScanBarcodeTypes = 0;
                    foreach (BarcodeType bt in barcodes)
                    {
                        br.Settings.ScanBarcodeTypes |= bt;
                    }
                    pagesize.Width /= 72.0F;
                    pagesize.Height /= 72.0F;
                    // After the two divisions, pagesize is in inches, so these ratios are pixels
                    // per inch. That lets mm go straight to pixels as mm / 25.4 × ratio.
                    float wratio = image.Width / pagesize.Width;
                    float hratio = image.Height / pagesize.Height;
                    using (Image snip = new Bitmap((int)(rect.Width / 25.4F * wratio), (int)(rect.Height / 25.4F * hratio), PixelFormat.Format24bppRgb))
                    {
                        using (Graphics g = Graphics.FromImage(snip))
                        {
                            image.Draw(g,
                                        new Rectangle(0, 0, snip.Width, snip.Height),
                                        new Rectangle((int)(rect.X / 25.4F * wratio), (int)(rect.Y / 25.4F * hratio), snip.Width, snip.Height)
                            );
                        }

                        // Barcode searching
                        IBarcodeInfo[] barcode = br.ReadBarcodes(snip);

                        // Find largest barcode
                        int size = 0;
                        // The barcode covering the largest area wins. lastBarcode stays None
                        // when no barcode is found.
                        foreach (IBarcodeInfo b in barcode)
                        {
                            int ss = b.Region.Rectangle.Width * b.Region.Rectangle.Height;
                            if (size < ss)
                            {
                                s = b.Value;
                                lastBarcode = b.BarcodeType;
                                size = ss;
                            }
                        }

                        // Try again on an upscaled image
                        if (s.Length == 0)
                        {
                            br.Settings.AutomaticRecognition = false;
                            br.Settings.ScanInterval = 5;
                            br.Settings.ThresholdMode = ThresholdMode.MinMax;
                            br.Settings.ThresholdMin = 50;
                            br.Settings.ThresholdMax = 300;
                            br.Settings.ThresholdIterations = 10;
                            using (Bitmap small = Resize(snip, 2.0F, true))
                            {
                                barcode = br.ReadBarcodes(small);

                                // Find largest barcode
                                size = 0;
                                foreach (IBarcodeInfo b in barcode)
                                {
                                    int ss = b.Region.Rectangle.Width * b.Region.Rectangle.Height;
                                    if (size < ss)
                                    {
                                        s = b.Value;
                                        lastBarcode = b.BarcodeType;
                                        size = ss;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Return the image resized by the given factor
        /// </summary>
        /// <param name="image">Source image</param>
        /// <param name="factor">Resizing factor</param>
        /// <param name="hiQuality">Allow setting high image quality</param>
        /// <returns></returns>
        private static Bitmap Resize(Image image, float factor, bool hiQuality)
        {
            // The new size is rounded to the nearest pixel. For example, 101 × 1.5 gives 152.
            Bitmap b = new Bitmap((int)Math.Round(image.Width * factor), (int)Math.Round(image.Height * factor));
            using (Graphics g = Graphics.FromImage(b))
            {

                g.InterpolationMode = hiQuality ? System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic : System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                g.DrawImage(image, new Rectangle(0, 0, b.Width, b.Height));
            }
            return b;
        }

        /// <summary>
        /// Extract page(s) to new PDF document
        /// </summary>
        /// <param name="pageFrom">Page index (starting from 0) of the first page (inclusive)</param>
        /// <param name="pageTo">Page index of the last page (inclusive)</param>
        /// <param name="path">Path of PDF document to save to</param>
        public void ExtractPages(int pageFrom, int pageTo, string path)
        {
            PdfDocument pdfnew = new PdfDocument();
            // An invalid range or no open document still writes a PDF with no pages.
            if ((pdf != null) && (pageFrom >= 0) && (pageTo < pdf.Pages.Count) && (pageFrom <= pageTo))
            {
                for (int i = pageFrom; i <= pageTo; i++)
                {
                    pdfnew.Pages.Add(pdf.Pages[i].Clone(pdfnew));
                }
            }
            pdfnew.Save(path);
            pdfnew.Dispose();
        }

        /// <summary>
        /// Get the text from a page of the document either native text (OCR=0), with OCR only (OCR=1) or native text if exists and the OCR only if not (OCR=2).
        /// </summary>
        /// <param name="page">Page index (starting from 0)</param>
        /// <param name="rect">Rectangle to find text in (in mm)</param>
        /// <param name="includeHidden">If hidden (white) text is included</param>
        /// <param name="minHeight">Minimum identified heigth of the text to be included</param>
        /// <param name="language">OCR language</param>
        /// <param name="ocr">OCR index (see above)</param>
        /// <param name="confidence">Minimal OCR quality 0 - 100 (100 all text)</param>
        /// <param name="resolution">Minimal page rendering resolution for OCR processing</param>
        /// <param name="barcodes">Barcodes to extract data from</param>
        /// <returns></returns>
        public string GetText(int page, RectangleF rect,
            bool includeHidden, float minHeight, OcrLanguage language, int ocr, int confidence, int resolution, BarcodeType[] barcodes)
        {
            string s = "";

            // Copy original rectangle
            RectangleF origr = rect;

            // Include word break chars around rectangle (if possible)
            if (pdf != null && page >= 0 && page < pdf.Pages.Count)
            {
                SizeF pagesize = pdf.Pages[page].Size;
                float boost = rect.Height / 3;
                // Extend the search region at the page edges
                if (rect.Left < 1) { rect.X -= boost; rect.Width += boost; }
                if (rect.Top < 1) { rect.Y -= boost; rect.Height += boost; }
                if (rect.Right > (pagesize.Width - 1)) { rect.Width += boost; }
                if (rect.Bottom > (pagesize.Height - 1)) { rect.Height += boost; }

                // If Barcode used
                if ((barcodes != null) && (barcodes.Length > 0))
                {
                    s = GetBarcodeText(page, rect, barcodes, resolution);
                }
                else
                {

                    //Direct native text extraction
                    if ((ocr == 0) || (ocr == 2))
                    {
                        // Cache content text regions
                        if ((cachedHidden != includeHidden) || (cachedMinHeight != minHeight))
                        {
                            pageTexts.Clear();
                            cachedHidden = includeHidden;
                            cachedMinHeight = minHeight;
                        }
                        if (!pageTexts.ContainsKey(page))
                        {
                            List<PageText> pagetexts = new List<PageText>();
                            TextRegion[] stringCollection = pdf.Pages[page].TextRegion.GetWords(IsWordCharacter, IsWordDelimiter, IsWhiteSpaceCharacter);
                            string tcontent = pdf.Pages[page].TextRegion.TextContent.Trim();

                            // Loop through all text regions which are words
                            foreach (TextRegion str in stringCollection)
                            {
                                // The whole word is taken off the content, also when it is left
                                // out, so that the words after it are still found.
                                bool fits = tcontent.StartsWith(str.TextContent);
                                bool space = false;
                                if (fits)
                                {
                                    tcontent = tcontent.Substring(str.TextContent.Length);
                                    space = tcontent.StartsWith(" ") || tcontent.StartsWith("\n") || tcontent.StartsWith("\r");
                                    tcontent = tcontent.Trim();
                                }
                                // minHeight is compared with the word height as the PDF text layer
                                // reports it.
                                if (str.Rectangle.Height >= minHeight)
                                {
                                    // Check also inner text inclusion
                                    RectangleF r = RectangleF.Empty;
                                    string w = "";
                                    bool ok = false;
                                    foreach (TextRegionSymbol sym in str.Symbols)
                                    {
                                        // Symbols drawn in pure white count as hidden and are
                                        // dropped unless includeHidden is set.
                                        if (includeHidden || (sym.Color != Color.White))
                                        {
                                            w += sym.TextSymbol.Symbol.ToString();
                                            if (r.IsEmpty)
                                            {
                                                r = sym.Region.Bounds;
                                            }
                                            else
                                            {
                                                r = RectangleF.Union(r, sym.Region.Bounds);
                                            }
                                            ok = true;
                                        }
                                    }
                                    if (ok)
                                    {
                                        // Remove from full content for further command buffering
                                        if (fits)
                                        {
                                            pagetexts.Add(new PageText(r, w, space));
                                        }
                                    }
                                }
                            }
                            pageTexts[page] = pagetexts;
                        }

                        // Convert rect to PDF user units
                        RectangleF roi = new RectangleF(
                               rect.X * 72 / 25.4F,
                               pdf.Pages[page].Size.Height - (rect.Y * 72 / 25.4F) - (rect.Height * 72 / 25.4F),
                               rect.Width * 72 / 25.4F,
                               rect.Height * 72 / 25.4F
                               );

                        // Find words in region
                        foreach (PageText text in pageTexts[page])
                        {
                            // Only words lying wholly inside the region are used. Words that are
                            // clipped by the border are left out.
                            if (roi.Contains(text.rect))
                            {
                                s += text.text;
                                if (text.space)
                                {
                                    s += " ";
                                }
                            }
                        }
                        s = s.Trim();
                    }

                    // OCR only
                    if ((ocr == 1) || ((ocr == 2) && (s.Length == 0)))
                    {
                        s = GetOcrText(page, origr, language, minHeight, confidence, resolution);
                    }

                }
            }

            // Replacing other than space whitespace characters
            s = s.Replace('\n', ' ');
            s = s.Replace('\r', ' ');
            s = s.Replace('\t', ' ');

            // Removing double spaces

            while (s.IndexOf("  ",0,s.Length,StringComparison.Ordinal) >= 0)
            {
                s = s.Replace("  ", " ");
            }
            return s.Trim();
        }

        /// <summary>
        /// Defines white space characters
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        bool IsWhiteSpaceCharacter(char c)
        {
            return char.IsWhiteSpace(c);
        }

        /// <summary>
        /// Defines word delimiters
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        bool IsWordDelimiter(char c)
        {
            return char.IsPunctuation(c);
        }

        /// <summary>
        /// Defines word characters
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        bool IsWordCharacter(char c)
        {
            return !char.IsWhiteSpace(c) && !char.IsPunctuation(c);
        }

        /// <summary>
        /// Get the text from a part of a page of the document either native text (OCR=0), with OCR only (OCR=1) or native text if exists and the OCR only if not (OCR=2).
        /// </summary>
        /// <param name="page">Page number</param>
        /// <param name="rect">Rectangle to find text in (in mm)</param>
        /// <param name="includeHidden">If hidden (white) text is included</param>
        /// <param name="minHeight">Minimum identified heigth of the text to be included</param>
        /// <param name="language">OCR language</param>
        /// <param name="ocr">OCR index (see above)</param>
        /// <param name="confidence">Minimal OCR quality 0 - 100 (100 all text)</param>
        /// <param name="resolution">Minimal page rendering resolution for OCR processing</param>
        /// <param name="exclusions">List of rectangles to exclude from the search(in mm)</param>
        /// <returns></returns>
        public string GetTextEx(int page, RectangleF rect,
            bool includeHidden, float minHeight, OcrLanguage language, int ocr, int confidence, int resolution, RectangleF[] exclusions)
        {
            string s = "";

            //Direct native text extraction
            if ((ocr == 0) || (ocr == 2))
            {
                // This method takes a 1-based page, unlike GetText.
                TextRegion[] wordCollection = pdf.Pages[page - 1].TextRegion.GetWords();
                // rect and exclusions are in mm from the top; words are in PDF points from the bottom
                float ph = pdf.Pages[page - 1].Size.Height;
                Converter<RectangleF, RectangleF> toPoints = m => new RectangleF(m.X * 72 / 25.4F, ph - (m.Y + m.Height) * 72 / 25.4F, m.Width * 72 / 25.4F, m.Height * 72 / 25.4F);
                RectangleF roi = toPoints(rect);
                RectangleF[] exclusionsPt = Array.ConvertAll(exclusions, toPoints);
                foreach (TextRegion t in wordCollection)
                {
                    TextRegion[] stringCollection = t.GetWords(IsWordCharacter, IsWordDelimiter, IsWhiteSpaceCharacter);                    
                    foreach (TextRegion str in stringCollection)
                    {
                        if (str.Rectangle.Height >= minHeight && roi.Contains(str.Rectangle))
                        {
                            //include hidden text
                            if (includeHidden)
                            {
                                bool excluded = false;
                                foreach (RectangleF rx in exclusionsPt)
                                {
                                    // rx is the foreach copy.
                                    rx.Inflate(1.0f / 12.7f, 1.0f / 12.7f); // small tolerance
                                    if (rx.Contains(str.Rectangle))
                                    {
                                        excluded = true;
                                        break;
                                    }
                                }
                                if (!excluded)
                                {
                                    // With includeHidden, whole words are tested against the
                                    // exclusions. Otherwise each symbol is tested on its own, so
                                    // only part of a word can be dropped.
                                    s += str.TextContent;
                                }
                            }

                            //ignore hidden text
                            else
                            {
                                foreach (TextRegionSymbol sym in str.Symbols)
                                {
                                    if (sym.Color != Color.White)
                                    {
                                        bool excluded = false;
                                        RectangleF rs = sym.Region.Bounds;
                                        foreach (RectangleF rx in exclusionsPt)
                                        {
                                            rx.Inflate(1.0f / 12.7f, 1.0f / 12.7f); // small tolerance
                                            if (rx.Contains(rs))
                                            {
                                                excluded = true;
                                                break;
                                            }
                                        }
                                        if (!excluded)
                                        {
                                            s += sym.TextSymbol.Symbol.ToString();
                                        }
                                    }
                                }
                            }
                            // A space follows every word that passes the height check, even when
                            // all of its symbols were dropped. The Trim below removes only the
                            // spaces at the ends.
                            s += " ";
                        }
                    }
                }
            }
            s = s.Trim();

            // OCR only
            if ((ocr == 1) || ((ocr == 2) && (s.Length == 0)))
            {
                s = GetOcrTextEx(page, rect, language, minHeight, confidence, resolution, exclusions);
            }
            
            return s.Trim();
        }

        /// <summary>
        /// GetOcrText returns the OCR text string from image rendering in the rect region of the page.
        /// </summary>
        /// <param name="page">Page index value (starting from 0)</param>
        /// <param name="rect">Rectangle to search for text in (in mm)</param>
        /// <param name="language">OCR language</param>
        /// <param name="minHeight">Minimal height of the text to be included</param>
        /// <param name="confidence">Minimal OCR quality 0 - 100 (100 all text)</param>
        /// <param name="resolution">Minimal page rendering resolution for OCR processing</param>
        /// <returns></returns>
        public string GetOcrText(int page, RectangleF rect, OcrLanguage language, float minHeight, int confidence, int resolution)
        {
            string s = "";
            // language to generic tesseract OCR language
            if (!IsLanguageAvailable(language))
            {
                if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", StringComparison.Ordinal))
                {
                    language = OcrLanguage.German;
                }
                else
                {
                    language = OcrLanguage.English;
                }
            }
            
            // page size in pixels
            SizeF pagesize = pdf.Pages[page].Size;
            // The render size follows the requested dpi. For example, an A4 page of 595 × 842 pt
            // at 300 dpi gives 2479 × 3508 pixels.
            int swidth = (int)(pagesize.Width / 72.0F * resolution);
            int sheight = (int)(pagesize.Height / 72.0F * resolution);

            using (VintasoftImage image = pdf.Pages[page].Render(swidth, sheight))
            {
                using (TesseractOcr ocrEngine = new TesseractOcr(GetOCRDataFolder()))
                {
                    OcrEngineSettings ec = new OcrEngineSettings
                    {
                        Language = language
                    };
                    ocrEngine.Init(ec);
                    // These ratios are pixels per PDF point. The ROI therefore goes from mm to
                    // points (× 72 / 25.4) and then to pixels.
                    float wratio = image.Width / pagesize.Width;
                    float hratio = image.Height / pagesize.Height;

                    Rectangle roi = new Rectangle(
                            (int)(rect.X / 25.4 * 72.0 * wratio),
                            (int)(rect.Y / 25.4 * 72.0 * hratio),
                            (int)(rect.Width / 25.4 * 72.0 * wratio),
                            (int)(rect.Height / 25.4 * 72.0 * hratio)
                    );
                    ocrEngine.RecognitionRegion = new RegionOfInterest(roi);
                    OcrDocument od = ocrEngine.Recognize(image);
                    foreach (Vintasoft.Imaging.Ocr.Results.OcrRegion r in od.Regions)
                    {
                        if (r.Type == Vintasoft.Imaging.Ocr.Results.OcrRegionType.Text)
                        {
                            foreach (Vintasoft.Imaging.Ocr.Results.OcrParagraph pr in (r as Vintasoft.Imaging.Ocr.Results.OcrTextRegion).Paragraphs)
                            {
                                foreach (Vintasoft.Imaging.Ocr.Results.OcrTextLine tl in pr.TextLines)
                                {
                                    foreach (Vintasoft.Imaging.Ocr.Results.OcrWord w in tl.Words)
                                    {
                                        // A word must pass both the confidence threshold and the
                                        // height threshold. Its height is in image pixels, so
                                        // minHeight means something different here than on the
                                        // native path.
                                        if (w.Confidence >= confidence)
                                        {
                                            if (w.GetBoundingBox().Height >= minHeight)
                                            {
                                                s += w.Text.Trim() + " ";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The engine is created, initialised and shut down on every call. No OCR state
                    // outlives the call.
                    ocrEngine.Shutdown();
                }
            }
            return s.Trim();
        }

        /// <summary>
        /// GetOcrTextEx returns the OCR text string from image rendering in the rect region of the page and excludes a list of rectangular areas.
        /// </summary>
        /// <param name="page">Page index value (starting from 1)</param>
        /// <param name="rect">Rectangle to search for text in (in mm)</param>
        /// <param name="language">OCR language</param>
        /// <param name="minHeight">Minimal height of the text to be included</param>
        /// <param name="confidence">Minimal OCR quality 0 - 100 (100 all text)</param>
        /// <param name="resolution">Minimal page rendering resolution for OCR processing</param>
        /// <param name="exclusions">List of rectangles to exclude from the search(in mm)</param>
        /// <returns></returns>
        public string GetOcrTextEx(int page, RectangleF rect, OcrLanguage language, float minHeight, int confidence, int resolution, RectangleF[] exclusions)
        {
            string s = "";
            // language to generic tesseract OCR language
            if (!IsLanguageAvailable(language))
            {
                if (Thread.CurrentThread.CurrentCulture.Name.StartsWith("de", StringComparison.Ordinal))
                {
                    language = OcrLanguage.German;
                }
                else
                {
                    language = OcrLanguage.English;
                }
            }

            // page size in pixels
            SizeF pagesize = pdf.Pages[page - 1].Size;
            int swidth = (int)(pagesize.Width / 72.0F * resolution);
            int sheight = (int)(pagesize.Height / 72.0F * resolution);
            using (VintasoftImage image = pdf.Pages[page - 1].Render(swidth, sheight))
            {
                using (TesseractOcr ocrEngine = new TesseractOcr(GetOCRDataFolder()))
                {
                    OcrEngineSettings ec = new OcrEngineSettings
                    {
                        Language = language
                    };
                    ocrEngine.Init(ec);
                    float wratio = image.Width / pagesize.Width;
                    float hratio = image.Height / pagesize.Height;
                    // For the ROI, the mm values go to points (/ 25.4 * 72) and then to pixels
                    // by the pixel-per-point ratio.
                    Rectangle roi = new Rectangle(
                            (int)(rect.X / 25.4 * 72.0 * wratio),
                            (int)(rect.Y / 25.4 * 72.0 * hratio),
                            (int)(rect.Width / 25.4 * 72.0 * wratio),
                            (int)(rect.Height / 25.4 * 72.0 * hratio)
                    );
                    // The exclusions (mm) are compared with the words' pixel boxes.
                    RectangleF[] exclusionsPx = Array.ConvertAll(exclusions, m => new RectangleF(m.X / 25.4F * 72 * wratio, m.Y / 25.4F * 72 * hratio, m.Width / 25.4F * 72 * wratio, m.Height / 25.4F * 72 * hratio));
                    ocrEngine.RecognitionRegion = new RegionOfInterest(roi);
                    OcrDocument od = ocrEngine.Recognize(image);
                    foreach (Vintasoft.Imaging.Ocr.Results.OcrRegion r in od.Regions)
                    {
                        if (r.Type == Vintasoft.Imaging.Ocr.Results.OcrRegionType.Text)
                        {
                            foreach (Vintasoft.Imaging.Ocr.Results.OcrParagraph pr in (r as Vintasoft.Imaging.Ocr.Results.OcrTextRegion).Paragraphs)
                            {
                                foreach (Vintasoft.Imaging.Ocr.Results.OcrTextLine tl in pr.TextLines)
                                {
                                    foreach (Vintasoft.Imaging.Ocr.Results.OcrWord w in tl.Words)
                                    {
                                        if (w.Confidence >= confidence)
                                        {
                                            RectangleF r1 = w.GetBoundingBox();
                                            if (r1.Height >= minHeight)
                                            {
                                                bool excluded = false;
                                                foreach (RectangleF rx in exclusionsPx)
                                                {
                                                    rx.Inflate(1.0f / 12.7f, 1.0f / 12.7f); // small tolerance
                                                    if (rx.Contains(r1))
                                                    {
                                                        excluded = true;
                                                        break;
                                                    }
                                                }
                                                if (!excluded)
                                                {
                                                    s += w.Text.Trim() + " ";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    ocrEngine.Shutdown();
                }
            }

            return s.Trim();
        }


        /// <summary>
        /// DrawBarcode draws a barcode to a page of the PDF document in a position defined in inches using a string for the barcode's content
        /// </summary>
        /// <param name="page">Page index value (starting from 1)</param>
        /// <param name="type">Barcode type</param>
        /// <param name="text">content</param>
        /// <param name="rect">Place rectangle (in inches)</param>
        /// <param name="rotation">Rotation in degrees</param>
        /// <param name="color">drawing color</param>
        public void DrawBarcode(int page, BarcodeType type, string text, RectangleF rect, float rotation, Color color)
        {
            // page is 1-based. rect is in inches, with a top-left origin and Y at the top edge.
            if ((pdf == null) || (page < 1) || (page > pdf.Pages.Count))
            {
                return;
            }
            BarcodeWriter bw = new BarcodeWriter();
            bw.Settings.Barcode = type;
            bw.Settings.Value = text;
            using (GraphicsPath path = bw.GetBarcodeAsGraphicsPath())
            {
                float height = pdf.Pages[page - 1].Size.Height;
                RectangleF bound = path.GetBounds();

                // The corners are rotated around the rect origin. The offset of their bounding
                // box's centre from the rect centre is measured, so that the rotated barcode keeps
                // its place.
                PointF center = new PointF(rect.X, rect.Y);
                float x = rect.X;
                float y = rect.Y;
                float width = rect.Width;
                float heigth = rect.Height;
                PointF p1 = Rotate(new PointF(x, y), center, rotation);
                PointF p2 = Rotate(new PointF(x + width, y), center, rotation);
                PointF p3 = Rotate(new PointF(x + width, y - heigth), center, rotation);
                PointF p4 = Rotate(new PointF(x, y - heigth), center, rotation);
                float minx = Math.Min(p1.X, p2.X);
                float maxx = Math.Max(p1.X, p2.X);
                float miny = Math.Min(p1.Y, p2.Y);
                float maxy = Math.Max(p1.Y, p2.Y);
                minx = Math.Min(minx, p3.X);
                maxx = Math.Max(maxx, p3.X);
                miny = Math.Min(miny, p3.Y);
                float maxy1 = Math.Max(maxy, p3.Y);
                minx = Math.Min(minx, p4.X);
                maxx = Math.Max(maxx, p4.X);
                miny = Math.Min(miny, p4.Y);
                float maxy2 = Math.Max(maxy1, p4.Y);
                float dx = (maxx + minx) / 2 - (rect.Left + rect.Right) / 2;
                float dy = (maxy2 + miny) / 2 - (rect.Top + rect.Bottom) / 2;
                using (Matrix mc = new Matrix())
                {
                    // The path is moved to points with a bottom-left origin, rotated clockwise on
                    // the page, and scaled from its own bounds to the rect size in points. Matrix
                    // prepends each step, so scaling is applied to the path first.
                    mc.Translate(
                        (rect.X - dx) * 72,
                        height - (rect.Y - dy) * 72
                    );
                    mc.Rotate(-rotation);
                    mc.Scale(
                        rect.Width * 72 / bound.Width,
                        rect.Height * 72 / bound.Height
                    );
                    path.Transform(mc);
                    using (PdfGraphics graphics = pdf.Pages[page - 1].GetGraphics())
                    {
                        graphics.FillPath(new PdfBrush(color), path);
                    }
                }
            }
        }

        /// <summary>
        /// GetRectangle finds a string in a page of the PDF document returning its rectangle on the page if found in mm.
        /// </summary>
        /// <param name="text">Text to find</param>
        /// <param name="page">Index of page (starting at index value 0)</param>
        /// <param name="pageSize">Page size in mm</param>
        /// <param name="proxy">Proximate rectangle the text is searched for close (in mm), or Empty if text can be anywhere on the page</param>
        /// <param name="minHeight">Minimal height in mm of the text identified to accept it</param>
        /// <param name="language">OCR language</param>
        /// <param name="ocr">OCR index (see above)</param>
        /// <param name="confidence">Minimal OCR quality 0 - 100 (100 all text)</param>
        /// <param name="resolution">Minimal page rendering resolution for OCR processing</param>
        /// <param name="wild">If true then * and ? notation used to look for text wildcard, else simple text search</param>
        /// <param name="toler">If fuzzy logic is used for the search</param>
        /// <param name="distance">Fuzzy logic character distance</param>
        /// <param name="inst">If 0 then whole page, else instance of text on the page looked for</param>
        /// <returns></returns>
        public RectangleF GetRectangle(string text, int page, SizeF pageSize, RectangleF proxy, float minHeight,
                                        OcrLanguage language, int ocr, int confidence, int resolution, bool wild, bool toler = false, int distance = 2, int inst = 0)
        {
            // Replace multiple spaces with one character
            while (text.Contains("  "))
            {
                text = text.Replace("  ", " ");
            }

            text = text.ToLower();

            // Return if text is just empty
            if (text.Trim().Length == 0)
            {
                return proxy;
            }

            RectangleF r = RectangleF.Empty;

            // The page as a whole
            string wholepage = GetText(page,
                new RectangleF(0, 0, pageSize.Width, pageSize.Height),
                true, minHeight, language, ocr, confidence, resolution, null).ToLower();

            bool foundatpage = false;
            int found = MatchText(wholepage, text, wild, toler, distance);
            // With inst 0, any match is enough. Otherwise the page must hold at least inst
            // matches.
            if (((inst == 0) && (found > 0)) || ((inst > 0) && (found >= inst)))
            {
                foundatpage = true;
            }

            // Check if text on the page - if so, find it
            if (foundatpage)
            {
                r = new RectangleF(0, 0, pageSize.Width, pageSize.Height); // full page initially
                if (inst == 0)
                {
                    r = GetRectangle(text, page,
                    r,
                    proxy,
                    minHeight, language, ocr,
                    confidence, resolution, wild, 1.0F, toler, distance);
                }
                else // just for instance value = looking for instance
                {
                    // The band starts at the page top with proxy's height and grows downward in 2
                    // mm steps until it holds inst matches.
                    r = new RectangleF(0, 0, pageSize.Width, proxy.Height); // full width, proxy height
                    // Find nth instance on the page
                    while (r.Height < pageSize.Height)
                    {
                        found = MatchText(GetText(page, r, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance);
                        if (found >= inst)
                        {
                            break;
                        }
                        r.Height += 2;
                    }
                    // Descend the top edge to the last instance
                    int cnt;
                    // The top edge then moves down in 2 mm steps until no match is left. The last
                    // step is then undone, so the band starts just above the final instance it
                    // holds.
                    while (true)
                    {
                        r.Y += 2;
                        r.Height -= 2;
                        cnt = MatchText(GetText(page, r, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance);
                        if (cnt == 0)
                        {
                            break;
                        }
                    }
                    r.Y -= 2;
                    r.Height += 2;
                    // Adjust width getting narrower (instance should be on the left)
                    int all = MatchText(GetText(page, r, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance);
                    if (all > 1)
                    {
                        while (true)
                        {
                            r.Width -= 2;
                            cnt = MatchText(GetText(page, r, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance);
                            // The right edge is pulled in until the count matches the value
                            // expected when the target instance is the leftmost one left in the
                            // band.
                            if (cnt == (all - found + inst))
                            {
                                break;
                            }
                        }
                        if (cnt > 1)
                        {
                            while (true)
                            {
                                // If more than one match is still inside, the left edge moves
                                // right until at most one is left.
                                r.X += 2;
                                r.Width -= 2;
                                cnt = MatchText(GetText(page, r, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance);
                                if (cnt < 2)
                                {
                                    break;
                                }
                            }
                        }
                    }

                }

                // Min error extension adjust
                if (!r.IsEmpty)
                {
                    // Any non-empty box from the earlier steps gets the fine 0.2 mm tightening
                    // pass, which skips the growing stage.
                    r = GetRectangle(text, page,
                            r,
                            proxy,
                            minHeight, language, ocr,
                            confidence, resolution, wild, 0.2F, toler, distance);
                }

            }

            return r;
        }


        /// <summary>
        /// This overload matches whole words from the native text layer against the space-separated
        /// words of text. Words are compared exactly, case-sensitively and in order. Among all
        /// matches, it keeps the one whose centre is nearest the centre of proxy. page is 1-based.
        /// An empty or all-space text leaves ss empty, so ss[0] throws.
        /// </summary>
        public RectangleF GetRectangle(string text, int page, RectangleF proxy)
        {
            RectangleF r = RectangleF.Empty;

            PointF center = new PointF(proxy.Left + proxy.Width / 2, proxy.Top + proxy.Height / 2);
            string[] ss = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            TextRegion[] stringCollection = pdf.Pages[page - 1].TextRegion.GetWords();
            for (int i = 0; i < stringCollection.Length; i++)
            {
                if (stringCollection[i].TextContent.Trim() == ss[0])
                {
                    bool ok = true;
                    RectangleF last = stringCollection[i].Rectangle;
                    if (ss.Length > 1)
                    {
                        for (int j = 1; j < ss.Length; j++)
                        {
                            if (i + j >= stringCollection.Length)
                            {
                                ok = false;
                                break;
                            }
                            if (ss[j] != stringCollection[i + j].TextContent.Trim())
                            {
                                ok = false;
                                break;
                            }
                            RectangleF rs = RectangleF.Union(last, stringCollection[i + j].Rectangle);
                            // A following word whose union with the run so far is more than twice
                            // as tall is treated as being on another line, and the candidate is
                            // rejected.
                            if (rs.Height > 2 * last.Height)
                            {
                                ok = false;
                                break;
                            }
                            last = RectangleF.Union(last, rs);
                        }
                    }
                    if (ok)
                    {
                        if (r.IsEmpty)
                        {
                            r = last;
                        }
                        else
                        {
                            // Check nearer the current rectangle
                            PointF c1 = new PointF(r.Left + r.Width / 2, r.Top + r.Height / 2);
                            PointF c2 = new PointF(last.Left + last.Width / 2, last.Top + last.Height / 2);
                            double d1 = Math.Sqrt((c1.X - center.X) * (c1.X - center.X) + (c1.Y - center.Y) * (c1.Y - center.Y));
                            double d2 = Math.Sqrt((c2.X - center.X) * (c2.X - center.X) + (c2.Y - center.Y) * (c2.Y - center.Y));
                            // The comparison is strict, so on equal distance the earlier match on
                            // the page is kept.
                            if (d2 < d1)
                            {
                                r = last;
                            }
                        }
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// This overload narrows rect to the tightest box that still matches text. delta 1.0 also
        /// first grows a search box out from proxy (clipped to rect) until text is found, and
        /// returns Empty if rect is reached without a match. Each side is then pulled in by delta
        /// until the match is lost, and the last step is undone.
        /// </summary>
        public RectangleF GetRectangle(string text, int page, RectangleF rect, RectangleF proxy, float minHeight,
                                        OcrLanguage language, int ocr, int confidence, int resolution, bool wild, float delta, bool toler = false, int distance = 2)
        {
            text = text.ToLower();
            // Inflate by small delta until found if not found
            if (delta == 1.0F)
            {
                RectangleF test = proxy;
                // If proxy does not overlap rect, the intersection is empty and inflation starts
                // from an empty box.
                test.Intersect(rect);
                while (true)
                {
                    if (MatchText(GetText(page, test, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance) > 0)
                    {
                        break;
                    }
                    test.Inflate(delta, delta);
                    test.Intersect(rect);
                    // Once the grown box covers all of rect, a further miss means the text is not
                    // there, so the loop ends.
                    if (rect == test)
                    {
                        return RectangleF.Empty;
                    }
                }
                rect = test;
            }

            // Contract down inside
            while (true)
            {
                // Each test reads text through GetText, which widens boxes near the page edges and
                // works in mm. delta therefore is in mm.
                if (MatchText(GetText(page, rect, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance) == 0)
                {
                    rect.Height += delta;
                    break;
                }
                rect.Height -= delta;
            }
            // Contract sides inside
            while (true)
            {
                // The left edge is moved first, then the right edge through Width, then the top
                // edge. The bottom edge was handled above. Each side stops at the first loss of
                // the match.
                if (MatchText(GetText(page, rect, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance) == 0)
                {
                    rect.X -= delta; rect.Width += delta;
                    break;
                }
                rect.X += delta; rect.Width -= delta;
            }
            while (true)
            {
                if (MatchText(GetText(page, rect, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance) == 0)
                {
                    rect.Width += delta;
                    break;
                }
                rect.Width -= delta;
            }
            // Contract up inside
            while (true)
            {
                if (MatchText(GetText(page, rect, true, minHeight, language, ocr, confidence, resolution, null).ToLower(), text, wild, toler, distance) == 0)
                {
                    rect.Y -= delta; rect.Height += delta;
                    break;
                }
                rect.Y += delta; rect.Height -= delta;
            }

            return rect;
        }

        /// <summary>
        /// Matches keywords with page text content
        /// </summary>
        /// <param name="text">Page text content</param>
        /// <param name="key">Keyword(s) string to match</param>
        /// <param name="wild">Wildcard or character match</param>
        /// <returns></returns>
        public static int MatchText(string text, string key, bool wild, bool toler = false, int distance = 2)
        {
            if (key.Length == 0)
            {
                return 0;
            }

            if (wild)
            {
                // The wildcard path ignores toler and distance.
                return MatchWild(key, text);
            }
            else
            {
                int cnt = 0;
                while (true)
                {
                    int i = -1;
                    if (toler)
                    {
                        // Fuzzy logic here
                        i = IndexOf(text, key, distance);
                    }
                    else
                    {
                        i = text.IndexOf(key);
                    }
                    if (i < 0)
                    {
                        break;
                    }
                    cnt++;
                    // This stops on a whole-text match so the loop does not go on with an empty
                    // remainder.
                    if ((i == 0) && (text.Length == key.Length))
                    {
                        break;
                    }
                    // Everything up to and including the match is removed, so matches never
                    // overlap. For example, "aaaa" with key "aa" counts 2, not 3.
                    text = text.Remove(0, i + key.Length);
                }
                return cnt;
            }
        }

        /// <summary>
        /// Matching instances with wild characters * and ?
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static int MatchWild(string key, string text)
        {
            // Expand [x,y] values
            string k = ProcessRepeaters(key);

            // The order of these replacements matters. "++" becomes "*" before "*" becomes ".*",
            // and "?" becomes "." after literal dots are escaped, so the "." produced from "?"
            // stays a wildcard. "+" is escaped only after "++" has been consumed.
            k = k.Replace(".", "\\.").Replace("++", "*").Replace("?", ".").Replace("*", ".*").Replace("^", "\\^");
            k = k.Replace("$", "\\$").Replace("[", "\\[").Replace("]", "\\]").Replace("(", "\\(").Replace(")", "\\)").Replace("+", "\\+");
            k = k.Replace("|", "\\|").Replace("<", "\\<").Replace(">", "\\>").Replace("&", "\\&").Replace("-", "\\-");
            // "#" stands for one digit. It is handled last so that its brackets are not escaped by
            // the earlier replacements.
            k = k.Replace("#", "[0-9]");

            // The pattern is anchored at both ends, so the whole text must match it. The count is
            // therefore 0 or 1, never a count of instances.
            Regex v = new Regex("^" + k + "$");

            return v.Matches(text).Count;
        }

        /// <summary>
        /// Process x,y values into repeaters
        /// </summary>
        /// <param name="keys"></param>
        /// <returns></returns>
        static string ProcessRepeaters(string keys)
        {
            // PDF file might contain {} constructions so must change and backchange them to escape
            keys = keys.Replace("{", "\\{");
            keys = keys.Replace("}", "\\}");

            int index = 0;
            int startIdx = 0;
            int endIdx = 0;
            while (index < keys.Length)
            {
                // Brackets are rewritten here, before MatchWild escapes the remaining "[" and "]".
                // Any bracket left unrewritten is matched literally.
                startIdx = keys.IndexOf('[', index);
                if (startIdx < 0)
                {
                    break;
                }
                endIdx = keys.IndexOf(']', startIdx + 1);
                if (endIdx <= startIdx)
                {
                    break;
                }
                string expr = keys.Substring(startIdx + 1, endIdx - startIdx - 1);
                string[] vals = expr.Split(new char[] { ',' });
                // Two forms are accepted: "[c,n]", meaning exactly n repeats of c, and
                // "[c,from,to]", meaning from..to repeats. The first malformed bracket ends
                // processing, and it and all later brackets stay literal.
                if ((vals.Length != 2) && (vals.Length != 3))
                {
                    break;
                }
                // Only a single character can be repeated.
                if (vals[0].Length != 1)
                {
                    break;
                }
                int from = 1;
                int to = 999;
                if (vals.Length == 2)
                {
                    if (vals[1].Length <= 0)
                    {
                        break;
                    }
                    if (!int.TryParse(vals[1], out to))
                    {
                        break;
                    }
                    // The exact count must be between 1 and 998.
                    if ((to <= 0) || (to >= 999))
                    {
                        break;
                    }
                    // For example, "a[x,3]b" becomes "ax{3}b".
                    keys = keys.Substring(0, startIdx) + vals[0] + "{" + vals[1] + "}" + keys.Substring(endIdx + 1);
                    // The scan resumes after the inserted text. Its length is 1 character, plus 2
                    // braces, plus the digits.
                    index = startIdx + 3 + vals[1].Length;
                }
                else
                {
                    if ((vals[1].Length <= 0) && (vals[2].Length <= 0))
                    {
                        break;
                    }
                    // An empty bound defaults to 1 for from, or 999 for to. For example, "[x,,5]"
                    // becomes "x{1,5}".
                    if (vals[1].Length == 0)
                    {
                        vals[1] = "1";
                    }
                    if (vals[2].Length == 0)
                    {
                        vals[2] = "999";
                    }
                    if (!int.TryParse(vals[1], out from))
                    {
                        break;
                    }
                    if (!int.TryParse(vals[2], out to))
                    {
                        break;
                    }
                    // from must be at least 1 and strictly below to, and to must be below 1000.
                    if ((from <= 0) || (to >= 1000) || (from >= to))
                    {
                        break;
                    }
                    keys = keys.Substring(0, startIdx) + vals[0] + "{" + vals[1] + "," + vals[2] + "}" + keys.Substring(endIdx + 1);
                    // The scan resumes past c, the braces and the comma, plus the digits of both
                    // bounds.
                    index = startIdx + 4 + vals[1].Length + vals[2].Length;
                }
            }

            return keys;
        }

        /// <summary>
        /// An index of the closest substring within the given distance. Fuzzy logic simple method.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="key"></param>
        /// <param name="distance"></param>
        /// <returns></returns>
        public static int IndexOf(string text, string key, int distance)
        {
            int where = -1;
            int min = 1000000;
            // Every window has exactly key.Length characters, so only substitutions count toward
            // the distance. If the key is longer than the text, the loop never runs and -1 is
            // returned.
            for (int i = 0; i <= (text.Length - key.Length); i++)
            {
                int lev = Levenshtein(text.Substring(i, key.Length), key);
                // The comparison is strict, so when two windows tie, the leftmost one wins.
                if (lev < min)
                {
                    min = lev;
                    where = i;
                }
            }
            // A best window that is still further away than distance counts as no match. For
            // example, with distance 2, "invoise" matches "invoice" (distance 1).
            if (min > distance)
            {
                where = -1;
            }
            return where;
        }

        // Compute Levenshtein distance
        private static int Levenshtein(string s, string t)
        {
            // degenerate cases
            if (s == t)
            {
                return 0;
            }

            if (s.Length == 0)
            {
                return t.Length;
            }

            if (t.Length == 0)
            {
                return s.Length;
            }

            // create two work vectors of integer distances
            int m = t.Length;
            int n = m + 1;
            int[] v0 = new int[n];
            int[] v1 = new int[n];

            // initialize v0 (the previous row of distances)
            // this row is A[0][i]: edit distance for an empty s
            // the distance is just the number of characters to delete from t
            for (int i = 0; i < n; i++)
            {
                v0[i] = i;
            }

            for (int i = 0; i < s.Length; i++)
            {
                // calculate v1 (current row distances) from the previous row v0

                // first element of v1 is A[i+1][0]
                //   edit distance is delete (i+1) chars from s to match empty t
                v1[0] = i + 1;
                // use formula to fill in the rest of the row
                for (int j = 0; j < m; j++)
                {
                    int cost = (s[i] == t[j]) ? 0 : 1;
                    v1[j + 1] = Math.Min(Math.Min(v1[j] + 1, v0[j + 1] + 1), v0[j] + cost);
                    v0[j] = v1[j];
                }
                // copy v1 (current row) to v0 (previous row) for next iteration
                v0[m] = v1[m];
            }

            // If s is non-empty, the outer loop runs at least once, so v1[m] always holds the
            // final distance here. For example, "kitten" against "sitting" gives 3.
            return v1[m];
        }

        /// <summary>
        /// Deletes one page of the document (start with 1)
        /// </summary>
        /// <param name="page"></param>
        public void DeletePage(int page)
        {
            if ((pdf == null) || (page < 1) || (page > pdf.Pages.Count))
            {
                return;
            }
            pdf.Pages.RemoveAt(page - 1);
        }

        /// <summary>
        /// Returns true if page is detected to be white (or if it does not have a text object in PDF (if checkText is true)) (page starts with 1)
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public bool IsWhitePage(int page, float perc, bool checkText)
        {
            if ((pdf == null) || (page < 1) || (page > pdf.Pages.Count))
            {
                return false;
            }
            PdfPage pg = pdf.Pages[page - 1];
            // With checkText, any native text makes the page non-blank without rendering it.
            if (checkText && (pg.TextRegion != null) && (pg.TextRegion.TextContent.Length > 0))
            {
                return false;
            }
            // The page is rendered at a small fixed scale to keep blank detection cheap. perc is a
            // percentage, and it is turned into a 0–1 noise limit.
            using (VintasoftImage vi = pg.Render(1.1f))
            {
                IsImageBlankCommand blankDetector = new IsImageBlankCommand();
                blankDetector.MaxNoiseLevel = perc / 100;
                blankDetector.ExecuteInPlace(vi);
                return blankDetector.Result;

            }
        }

        /// <summary>
        /// Returns page coverage in percents
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public PageCoverage GetCoverage(int page, float perc)
        {
            PageCoverage pc = new PageCoverage();
            if ((pdf == null) || (page < 1) || (page > pdf.Pages.Count))
            {
                return pc;
            }
            PdfPage pg = pdf.Pages[page - 1];

            if ((pg.TextRegion != null) && (pg.TextRegion.TextContent.Length > 0))
            {
                pc.hasText = true;
            }

            using (VintasoftImage vi = pg.Render(1.1f))
            {
                IsImageBlankCommand blankDetector = new IsImageBlankCommand();
                blankDetector.MaxNoiseLevel = perc / 100;
                blankDetector.ExecuteInPlace(vi);
                // NoiseLevel is a fraction, and it is reported as a percentage.
                pc.coverage = blankDetector.NoiseLevel * 100;
                pc.detected = blankDetector.Result;
            }
            return pc;
        }

        /// <summary>
        /// Sizes of all pages in a document (in mm)
        /// </summary>
        /// <returns></returns>
        public PageSize[] GetPageSizes()
        {
            List<PageSize> l = new List<PageSize>();
            foreach (PdfPage p in pdf.Pages)
            {
                PageSize ps = new PageSize();
                ps.Size = p.Size;
                // This converts points to mm. For example, 595 pt is about 209.9 mm.
                ps.Size.Width *= (float)(25.4 / 72);
                ps.Size.Height *= (float)(25.4 / 72);
                ps.Rotation = p.Rotate;
                l.Add(ps);
            }
            return l.ToArray();
        }

        #region Stamping

        /// <summary>
        /// Return font path of the named font
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="bold"></param>
        /// <param name="italic"></param>
        /// <returns></returns>
        string GetFontFile(string familyName, bool bold, bool italic)
        {

            // Font in registry from control panel
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts"))
            {
                string fontname = familyName;
                if (bold)
                {
                    fontname += " Bold";
                }
                if (italic)
                {
                    fontname += " Italic";
                }
                fontname += " (TrueType)";

                // Registry font names are "Family Bold Italic (TrueType)". When the styled entry
                // is missing, the plain family entry is used, and style is then lost.
                string fileName = rk.GetValue(fontname, "").ToString();
                if (fileName.Length == 0)
                {
                    fileName = rk.GetValue(familyName + " (TrueType)", "").ToString();
                }

                // Buildup full path
                if (fileName.Length > 0)
                {
                    fileName = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + @"\" + fileName;
                }
                return fileName;
            }
        }

        private RectangleF TransformRect(float pageHeight, RectangleF rect, bool inch)
        {
            // With inch set, inches become points. Otherwise the values are used as they are.
            // pageHeight must be in the same unit as rect.
            float uc = inch ? 72 : 1;
            return new RectangleF(rect.X * uc, (pageHeight - rect.Y - rect.Height) * uc, rect.Width * uc, rect.Height * uc);
        }

        private PointF TransformPoint(float pageHeight, PointF point, bool inch)
        {
            float uc = inch ? 72 : 1;
            return new PointF(point.X * uc, (pageHeight - point.Y) * uc);
        }

        private PointF TransformPoint(float pageHeight, float x, float y, bool inch)
        {
            float uc = inch ? 72 : 1;
            return new PointF(x * uc, (pageHeight - y) * uc);
        }

        /// <summary>
        /// Rotate point around centre.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="center"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        private static PointF Rotate(PointF point, PointF center, float angle)
        {
            // To rads
            angle = (float)(angle * Math.PI / 180.0);
            float s = (float)Math.Sin(angle);
            float c = (float)Math.Cos(angle);
            float dx = point.X - center.X;
            float dy = point.Y - center.Y;
            // This is a standard rotation by angle degrees. In Y-down coordinates it turns
            // clockwise.
            return new PointF(c * dx - s * dy + center.X, s * dx + c * dy + center.Y);
        }

        /// <summary>
        /// Identify if barcode is 2D
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static bool Is2DBarcode(BarcodeType type)
        {
            return
                (type == BarcodeType.TwoDimensional) ||
                (type == BarcodeType.AztecCode) ||
                (type == BarcodeType.QR) ||
                (type == BarcodeType.DataMatrix) ||
                (type == BarcodeType.MaxiCode) ||
                (type == BarcodeType.PDF417) ||
                (type == BarcodeType.Code49) ||
                (type == BarcodeType.HanXin) ||
                (type == BarcodeType.Code16K) ||
                (type == BarcodeType.MicroPDF417);
        }


        /// <summary>
        /// Return barcode values
        /// </summary>
        /// <param name="oneD"></param>
        /// <param name="twoD"></param>
        /// <returns></returns>
        public static BarcodeType[] GetBarcodes(bool oneD, bool twoD)
        {
            List<BarcodeType> bt = new List<BarcodeType>();
            foreach (BarcodeType b in Enum.GetValues(typeof(BarcodeType)))
            {
                bool b2 = Is2DBarcode(b);
                if ((b2 && twoD) || (!b2 && oneD))
                {
                    bt.Add(b);
                }
            }
            // Sort it by name
            bt.Sort(BcComp);
            return bt.ToArray();
        }


        /// <summary>
        /// Barcode type comparer and sort
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private static int BcComp(BarcodeType x, BarcodeType y)
        {
            return x.ToString().ToLower().CompareTo(y.ToString().ToLower());
        }

        /// <summary>
        /// Stamp text on a page
        /// </summary>
        /// <param name="page">Page index of the page of the stamp (1..)</param>
        /// <param name="text">Text to stamp</param>
        /// <param name="fontName">Name of the font</param>
        /// <param name="fontSize">Text font size in points</param>
        /// <param name="rect">Place rectangle to stamp to</param>
        /// <param name="horzAlignment">Horizontal alignment (0 - left, 1 - center, 2 - right)</param>
        /// <param name="vertAlignment">Vertical alignment (0 - top, 1 - center, 2 - bottom)</param>
        /// <param name="rotation">Rotation in degrees</param>
        /// <param name="foreColor">Text color</param>
        /// <param name="outline">If true then text is outlined in the forecolor stroking, else it is filled</param>
        /// <param name="bold">Font bold</param>
        /// <param name="italic">Font italic</param>
        /// <param name="underline">Text underline</param>
        /// <param name="strikeout">Text strikeout</param>
        public void Stamp(int page, string text, string fontName, float fontSize, RectangleF rect,
            int horzAlignment, int vertAlignment, float rotation, Color foreColor, bool outline,
            bool bold, bool italic, bool underline, bool strikeout, string barcode)
        {

            if ((pdf == null) || (page < 1) || (page > pdf.Pages.Count))
            {
                return;
            }

            // Convert mm to inch
            rect.X /= 25.4F;
            rect.Y /= 25.4F;
            rect.Width /= 25.4F;
            rect.Height /= 25.4F;

            // Barcode writing
            if (barcode.Length > 0)
            {
                // 0 means that no type name matched. In that case nothing is drawn, and no text is
                // stamped either.
                BarcodeType bt = 0;
                foreach (BarcodeType b in Enum.GetValues(typeof(BarcodeType)))
                {
                    if (b.ToString().ToLower() == barcode.ToLower())
                    {
                        bt = b;
                        break;
                    }
                }
                if (bt != 0)
                {
                    DrawBarcode(page, bt, text, rect, rotation, foreColor);
                }
                return;
            }

            // Text writing
            PdfFont font = null;
            string ttf = GetFontFile(fontName, bold, italic);
            // If the font is not found, Arial in the same style is tried. If neither is found, the
            // method returns without stamping.
            if (ttf.Length == 0)
            {
                ttf = GetFontFile("Arial", bold, italic);
            }
            if (ttf.Length == 0)
            {
                return;
            }

            font = pdf.FontManager.CreateSimpleFontFromTrueTypeFont(ttf);

            using (PdfGraphics graphics = pdf.Pages[page - 1].GetGraphics())
            {
                // Measure span of text to print
                float wt = 0;
                float ht = 0;
                graphics.MeasureString(text, font, fontSize, out wt, out ht);
                wt /= 72.0F; // To inches
                ht /= 72.0F;

                // Page height in inch
                float height = pdf.Pages[page - 1].Size.Height / 72.0F;

                // Starting x, y of the text string
                float x = rect.X;
                // y is the text baseline, in inches from the top, so a top-aligned line starts one
                // text height below rect.Y.
                float y = rect.Y + ht;
                if (horzAlignment == 1) // center
                {
                    x = rect.X + rect.Width / 2 - wt / 2;
                }
                if (horzAlignment == 2) // right
                {
                    x = rect.Right - wt;
                }

                if (vertAlignment == 1) // center
                {
                    y = rect.Y + rect.Height / 2 + ht / 2;
                }
                if (vertAlignment == 2) // bottom
                {
                    y = rect.Bottom;
                }

                // The corners are rotated around the page's bottom-left corner. Only the size of
                // the rotated box matters, and half of its extra width and height keeps rotated
                // text inside the aligned edge.
                PointF center = new PointF(0, height);

                // Rotated rectangle delta for proper top-left justification (starting point)
                PointF p1 = Rotate(new PointF(x, y), center, -rotation);
                PointF p2 = Rotate(new PointF(x + wt, y), center, -rotation);
                PointF p3 = Rotate(new PointF(x + wt, y - ht), center, -rotation);
                PointF p4 = Rotate(new PointF(x, y - ht), center, -rotation);
                float minx = Math.Min(p1.X, p2.X);
                float maxx = Math.Max(p1.X, p2.X);
                float miny = Math.Min(p1.Y, p2.Y);
                float maxy = Math.Max(p1.Y, p2.Y);
                minx = Math.Min(minx, p3.X);
                maxx = Math.Max(maxx, p3.X);
                miny = Math.Min(miny, p3.Y);
                float maxy1 = Math.Max(maxy, p3.Y);
                minx = Math.Min(minx, p4.X);
                maxx = Math.Max(maxx, p4.X);
                miny = Math.Min(miny, p4.Y);
                float maxy2 = Math.Max(maxy1, p4.Y);
                float dx = (maxx - minx - wt) / 2;
                float dy = (maxy2 - miny - ht) / 2;
                if (horzAlignment == 0) // left
                    x += dx; // delta increase for x-sizing
                if (horzAlignment == 2) // right
                    x -= dx;
                if (vertAlignment == 0) // top
                    y += dy; // delta increase for y-sizing
                if (vertAlignment == 2) // bottom
                    y -= dy;

                AffineMatrix m = new AffineMatrix();
                // The rotation is around the text centre, in points with a bottom-left origin. It
                // is applied to the whole graphics state before drawing.
                m.RotateAtPrepend(rotation, (x + wt / 2) * 72, (height - y + ht / 2) * 72);

                graphics.MultiplyTransform(m);
                if (outline)
                {
                    using (PdfPen pen = new PdfPen(foreColor))
                    {
                        graphics.SetTextRenderingMode(Vintasoft.Imaging.Pdf.Content.TextRenderingMode.Stroke);
                        graphics.SetPen(new PdfPen(foreColor));
                        graphics.DrawString(
                                            text, font, fontSize, null,
                                            new PointF(x * 72, (height - y) * 72)
                        );
                    }
                }
                else
                {
                    graphics.DrawString(
                        text, font, fontSize, new PdfBrush(foreColor),
                        new PointF(x * 72, (height - y) * 72)
                    );
                }
                // Decorations are drawn under the same rotation. The underline sits ht/8 below the
                // baseline, the strikeout 2/5 of ht above it, and both are inset by fontSize/12 at
                // each end.
                if (underline | strikeout)
                {
                    if (outline)
                    {
                        // Stroke rectangles
                        using (PdfPen pen = new PdfPen(foreColor))
                        {
                            if (underline)
                            {
                                graphics.DrawRectangle(pen,
                                    new RectangleF(
                                        x * 72 + fontSize / 12,
                                        (height - y - ht / 8) * 72,
                                        wt * 72 - fontSize / 6,
                                        fontSize / 24
                                    )
                                );
                            }
                            if (strikeout)
                            {
                                graphics.DrawRectangle(pen,
                                    new RectangleF(
                                        x * 72 + fontSize / 12,
                                        (height - y + ht * 2 / 5) * 72,
                                        wt * 72 - fontSize / 6,
                                        fontSize / 24
                                    )
                                );
                            }
                        }
                    }
                    else
                    {
                        // Fill underlining and strikeout with lines
                        using (PdfPen pen = new PdfPen(foreColor, fontSize / 24))
                        {
                            if (underline)
                            {
                                graphics.DrawLine(pen,
                                    new PointF(
                                        x * 72 + fontSize / 12,
                                        (height - y - ht / 8) * 72
                                    ),
                                    new PointF(
                                        (x + wt) * 72 - fontSize / 12,
                                        (height - y - ht / 8) * 72
                                    )
                                );
                            }
                            if (strikeout)
                            {
                                graphics.DrawLine(pen,
                                    new PointF(
                                        x * 72 + fontSize / 12,
                                        (height - y + ht * 2 / 5) * 72
                                    ),
                                    new PointF(
                                        (x + wt) * 72 - fontSize / 12,
                                        (height - y + ht * 2 / 5) * 72
                                    )
                                );
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
