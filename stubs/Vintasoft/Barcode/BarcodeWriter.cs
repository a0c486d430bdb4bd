// Stand-in for the barcode SDK's writer (the SDK can't be had). ZXing.Net encodes the value; the
// dark modules become rectangles of a path, one unit per module, without quiet zone, with y
// growing upward (the first row on top) as on a PDF page.
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using ZXing;
using ZXing.Common;

namespace Vintasoft.Barcode
{
    public class WriterSettings
    {
        public BarcodeType Barcode { get; set; }
        public string Value { get; set; }
    }

    public class BarcodeWriter
    {
        public WriterSettings Settings { get; } = new WriterSettings();

        public GraphicsPath GetBarcodeAsGraphicsPath()
        {
            BarcodeFormat format;
            if (!BarcodeReader.Formats.TryGetValue(Settings.Barcode, out format) || format == BarcodeFormat.MAXICODE ||
                format == BarcodeFormat.RSS_14 || format == BarcodeFormat.RSS_EXPANDED)
            {
                throw new NotSupportedException("Writing " + Settings.Barcode + " barcodes is not supported.");
            }
            Dictionary<EncodeHintType, object> hints = new Dictionary<EncodeHintType, object> { { EncodeHintType.MARGIN, 0 } };
            BitMatrix m = new MultiFormatWriter().encode(Settings.Value ?? "", format, 0, 0, hints);
            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            for (int y = 0; y < m.Height; y++)
            {
                int x = 0;
                while (x < m.Width)
                {
                    if (!m[x, y])
                    {
                        x++;
                        continue;
                    }
                    int start = x;
                    while (x < m.Width && m[x, y])
                    {
                        x++;
                    }
                    path.AddRectangle(new System.Drawing.RectangleF(start, m.Height - 1 - y, x - start, 1));
                }
            }
            return path;
        }
    }
}
