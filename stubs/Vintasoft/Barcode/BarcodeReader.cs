// Stand-in for the barcode SDK's reader (the SDK can't be had). ZXing.Net finds and decodes the
// barcodes of the chosen kinds in a bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;

namespace Vintasoft.Barcode
{
    public class ReaderSettings
    {
        public BarcodeType ScanBarcodeTypes { get; set; }
        public bool AutomaticRecognition { get; set; } = true;
        public int ScanInterval { get; set; } = 1;
        public ThresholdMode ThresholdMode { get; set; }
        public int ThresholdMin { get; set; }
        public int ThresholdMax { get; set; }
        public int ThresholdIterations { get; set; }
    }

    public class BarcodeRegion
    {
        internal BarcodeRegion(Rectangle rect) { Rectangle = rect; }

        /// <summary>The barcode's box in pixels of the image read.</summary>
        public Rectangle Rectangle { get; private set; }
    }

    public interface IBarcodeInfo
    {
        string Value { get; }
        BarcodeType BarcodeType { get; }
        BarcodeRegion Region { get; }
    }

    class BarcodeInfo : IBarcodeInfo
    {
        public string Value { get; set; }
        public BarcodeType BarcodeType { get; set; }
        public BarcodeRegion Region { get; set; }
    }

    public class BarcodeReader : IDisposable
    {
        // The suite's kinds and ZXing's formats that read them.
        internal static readonly Dictionary<BarcodeType, BarcodeFormat> Formats = new Dictionary<BarcodeType, BarcodeFormat>
        {
            { BarcodeType.Code39, BarcodeFormat.CODE_39 }, { BarcodeType.Code93, BarcodeFormat.CODE_93 },
            { BarcodeType.Code128, BarcodeFormat.CODE_128 }, { BarcodeType.Codabar, BarcodeFormat.CODABAR },
            { BarcodeType.EAN8, BarcodeFormat.EAN_8 }, { BarcodeType.EAN13, BarcodeFormat.EAN_13 },
            { BarcodeType.UPCA, BarcodeFormat.UPC_A }, { BarcodeType.UPCE, BarcodeFormat.UPC_E },
            { BarcodeType.Interleaved2of5, BarcodeFormat.ITF }, { BarcodeType.RSS14, BarcodeFormat.RSS_14 },
            { BarcodeType.RSSExpanded, BarcodeFormat.RSS_EXPANDED }, { BarcodeType.MSI, BarcodeFormat.MSI },
            { BarcodeType.QR, BarcodeFormat.QR_CODE }, { BarcodeType.DataMatrix, BarcodeFormat.DATA_MATRIX },
            { BarcodeType.PDF417, BarcodeFormat.PDF_417 }, { BarcodeType.AztecCode, BarcodeFormat.AZTEC },
            { BarcodeType.MaxiCode, BarcodeFormat.MAXICODE }
        };

        public ReaderSettings Settings { get; } = new ReaderSettings();

        /// <summary>The barcodes of the scanned kinds found in image.</summary>
        public IBarcodeInfo[] ReadBarcodes(Image image)
        {
            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            foreach (KeyValuePair<BarcodeType, BarcodeFormat> f in Formats)
            {
                if ((Settings.ScanBarcodeTypes & f.Key) != 0)
                {
                    formats.Add(f.Value);
                }
            }
            List<IBarcodeInfo> found = new List<IBarcodeInfo>();
            if (formats.Count == 0)
            {
                return found.ToArray();
            }
            ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
            reader.AutoRotate = true;
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = formats;
            using (Bitmap bmp = new Bitmap(image))
            {
                Result[] results = reader.DecodeMultiple(bmp);
                if (results == null)
                {
                    return found.ToArray();
                }
                foreach (Result r in results)
                {
                    found.Add(new BarcodeInfo
                    {
                        Value = r.Text,
                        BarcodeType = TypeOf(r.BarcodeFormat),
                        Region = new BarcodeRegion(Bounds(r.ResultPoints))
                    });
                }
            }
            return found.ToArray();
        }

        static BarcodeType TypeOf(BarcodeFormat format)
        {
            foreach (KeyValuePair<BarcodeType, BarcodeFormat> f in Formats)
            {
                if (f.Value == format)
                {
                    return f.Key;
                }
            }
            return BarcodeType.None;
        }

        // The box around the points ZXing found; a 1D barcode's points lie on one scan line,
        // so its box is at least one pixel high.
        static Rectangle Bounds(ResultPoint[] points)
        {
            if (points == null || points.Length == 0)
            {
                return Rectangle.Empty;
            }
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (ResultPoint p in points)
            {
                if (p == null) continue;
                minX = Math.Min(minX, p.X); maxX = Math.Max(maxX, p.X);
                minY = Math.Min(minY, p.Y); maxY = Math.Max(maxY, p.Y);
            }
            return new Rectangle((int)minX, (int)minY, Math.Max(1, (int)(maxX - minX)), Math.Max(1, (int)(maxY - minY)));
        }

        public void Dispose() { }
    }
}
