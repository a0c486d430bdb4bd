// Stand-in for the OCR SDK's Tesseract engine (the SDK can't be had). Recognition runs Debian's
// tesseract command line on the image (or its recognition region) and reads its TSV output.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using Vintasoft.Imaging.Ocr.Results;

namespace Vintasoft.Imaging.Ocr.Tesseract
{
    public class TesseractOcr : IDisposable
    {
        // Tesseract's names of the trained data files.
        static readonly Dictionary<OcrLanguage, string> codes = new Dictionary<OcrLanguage, string>();

        static TesseractOcr()
        {
            string[] pairs = ("Afrikaans=afr Albanian=sqi Arabic=ara Azerbaijani=aze Basque=eus Belarusian=bel Bengali=ben " +
                "Bulgarian=bul Catalan=cat Cherokee=chr ChineseSimplified=chi_sim ChineseTraditional=chi_tra Croatian=hrv " +
                "Czech=ces Danish=dan Dutch=nld English=eng US_English=eng Estonian=est Finnish=fin Frankish=frk FrakturFont=frk " +
                "French=fra Galician=glg German=deu Greek=ell Hebrew=heb Hindi=hin Hungarian=hun Icelandic=isl Indonesian=ind " +
                "Italian=ita Japanese=jpn Korean=kor Latvian=lav Lithuanian=lit Macedonian=mkd Malay=msa Malayalam=mal " +
                "Maltese=mlt Norwegian=nor Polish=pol Portuguese=por Romanian=ron Russian=rus Serbian=srp SerbianCyrillic=srp " +
                "Slovak=slk Slovenian=slv Spanish=spa Swahili=swa Swedish=swe Tagalog=tgl Tamil=tam Telugu=tel Thai=tha " +
                "Turkish=tur Ukrainian=ukr Vietnamese=vie").Split(' ');
            foreach (string p in pairs)
            {
                string[] kv = p.Split('=');
                codes[(OcrLanguage)Enum.Parse(typeof(OcrLanguage), kv[0])] = kv[1];
            }
        }

        readonly string dataFolder;
        string language;

        /// <summary>dataFolder holds the tessdata folder with the trained data files.</summary>
        public TesseractOcr(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        /// <summary>The part of the image to recognise; null for all of it.</summary>
        public RegionOfInterest RecognitionRegion { get; set; }

        public void Init(OcrEngineSettings settings)
        {
            if (!codes.TryGetValue(settings.Language, out language))
            {
                throw new ArgumentException("No trained data for language " + settings.Language);
            }
        }

        public OcrDocument Recognize(VintasoftImage image)
        {
            if (language == null)
            {
                throw new InvalidOperationException("The OCR engine is not initialised.");
            }
            Rectangle roi = new Rectangle(0, 0, image.Width, image.Height);
            if (RecognitionRegion != null)
            {
                roi.Intersect(RecognitionRegion.Rectangle);
            }
            OcrDocument doc = new OcrDocument();
            if (roi.Width <= 0 || roi.Height <= 0)
            {
                return doc;
            }
            string png = Path.Combine(Path.GetTempPath(), "vsocr-" + Guid.NewGuid().ToString("N") + ".png");
            try
            {
                using (Bitmap part = image.Bitmap.Clone(roi, PixelFormat.Format24bppRgb))
                {
                    part.SetResolution(image.Resolution.Horizontal, image.Resolution.Vertical);
                    part.Save(png, ImageFormat.Png);
                }
                string tsv = Run(png, Math.Max(70, (int)image.Resolution.Horizontal));
                Parse(tsv, roi.Location, doc);
            }
            finally
            {
                File.Delete(png);
            }
            return doc;
        }

        string Run(string png, int dpi)
        {
            ProcessStartInfo psi = new ProcessStartInfo("tesseract",
                "\"" + png + "\" stdout --tessdata-dir \"" + Path.Combine(dataFolder, "tessdata") + "\" -l " + language +
                " --dpi " + dpi + " --psm 3 tsv");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                {
                    throw new InvalidOperationException("tesseract failed with exit code " + p.ExitCode);
                }
                return output;
            }
        }

        // TSV columns: level page block par line word left top width height conf text.
        // Level 5 rows are words; block, paragraph and line numbers group them.
        static void Parse(string tsv, Point offset, OcrDocument doc)
        {
            OcrTextRegion region = null;
            OcrParagraph paragraph = null;
            OcrTextLine line = null;
            string blockKey = null, parKey = null, lineKey = null;
            foreach (string row in tsv.Split('\n'))
            {
                string[] c = row.TrimEnd('\r').Split('\t');
                if (c.Length < 12 || c[0] != "5" || c[11].Trim().Length == 0)
                {
                    continue;
                }
                string b = c[2], pk = b + "/" + c[3], lk = pk + "/" + c[4];
                if (b != blockKey) { region = new OcrTextRegion(); doc.Regions.Add(region); blockKey = b; parKey = null; }
                if (pk != parKey) { paragraph = new OcrParagraph(); region.Paragraphs.Add(paragraph); parKey = pk; lineKey = null; }
                if (lk != lineKey) { line = new OcrTextLine(); paragraph.TextLines.Add(line); lineKey = lk; }
                Rectangle box = new Rectangle(int.Parse(c[6]) + offset.X, int.Parse(c[7]) + offset.Y, int.Parse(c[8]), int.Parse(c[9]));
                float conf = float.Parse(c[10], CultureInfo.InvariantCulture);
                line.Words.Add(new OcrWord(c[11], conf, box));
            }
        }

        public void Shutdown()
        {
            language = null;
        }

        public void Dispose()
        {
            Shutdown();
        }
    }
}
