// Stand-in for the imaging SDK's blank-image check (the SDK can't be had). The noise level is
// measured on the image: the share of pixels that stand out from a white background.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Vintasoft.Imaging.ImageProcessing.Info
{
    public class IsImageBlankCommand
    {
        /// <summary>Largest noise level (0..1) at which the image still counts as blank.</summary>
        public float MaxNoiseLevel { get; set; }

        /// <summary>Share (0..1) of the pixels darker than 80% white, from the last run.</summary>
        public float NoiseLevel { get; private set; }

        /// <summary>True if the last image run was blank.</summary>
        public bool Result { get; private set; }

        public void ExecuteInPlace(VintasoftImage image)
        {
            Bitmap bmp = image.Bitmap;
            Rectangle all = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData data = bmp.LockBits(all, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            long dark = 0;
            try
            {
                byte[] row = new byte[data.Width * 4];
                for (int y = 0; y < data.Height; y++)
                {
                    Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), row, 0, row.Length);
                    for (int x = 0; x < row.Length; x += 4)
                    {
                        // BGRA; luminance by the usual weights
                        int lum = (row[x] * 114 + row[x + 1] * 587 + row[x + 2] * 299) / 1000;
                        if (lum < 204)
                        {
                            dark++;
                        }
                    }
                }
            }
            finally
            {
                bmp.UnlockBits(data);
            }
            long count = (long)data.Width * data.Height;
            NoiseLevel = count == 0 ? 0 : (float)dark / count;
            Result = NoiseLevel <= MaxNoiseLevel;
        }
    }
}
