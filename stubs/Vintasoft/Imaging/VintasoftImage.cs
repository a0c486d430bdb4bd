// Stand-in for the imaging SDK's image types (the SDK can't be had): VintasoftImage holds a
// System.Drawing bitmap (a rendered PDF page); Resolution, RegionOfInterest and AffineMatrix are plain values.
using System;
using System.Drawing;

namespace Vintasoft.Imaging
{
    /// <summary>An image held as a bitmap, with the resolution it was rendered at.</summary>
    public partial class VintasoftImage : IDisposable
    {
        internal Bitmap Bitmap;

        internal VintasoftImage(Bitmap bitmap, float resolution)
        {
            Bitmap = bitmap;
            Resolution = new Resolution(resolution, resolution);
            Width = bitmap.Width;
            Height = bitmap.Height;
        }

        /// <summary>The resolution in dots per inch.</summary>
        public Resolution Resolution { get; private set; }

        /// <summary>Draws the src part of the image into dest on g.</summary>
        public void Draw(Graphics g, Rectangle dest, Rectangle src)
        {
            g.DrawImage(Bitmap, dest, src, GraphicsUnit.Pixel);
        }

        public void Dispose()
        {
            if (Bitmap != null)
            {
                Bitmap.Dispose();
                Bitmap = null;
            }
        }
    }

    /// <summary>A resolution in dots per inch, across and down.</summary>
    public struct Resolution
    {
        public Resolution(float horizontal, float vertical)
        {
            Horizontal = horizontal;
            Vertical = vertical;
        }

        public float Horizontal { get; private set; }
        public float Vertical { get; private set; }
    }

    /// <summary>A rectangular region of an image, in pixels.</summary>
    public class RegionOfInterest
    {
        public RegionOfInterest(Rectangle rect) { Rectangle = rect; }

        public Rectangle Rectangle { get; private set; }
    }

    /// <summary>A 2D affine matrix (row vectors: x' = x*M11 + y*M21 + OffsetX).</summary>
    public class AffineMatrix
    {
        public double M11 = 1, M12, M21, M22 = 1, OffsetX, OffsetY;

        /// <summary>Prepends a rotation by angle degrees (counter-clockwise with y up) around (cx, cy).</summary>
        public void RotateAtPrepend(double angle, double cx, double cy)
        {
            double a = angle * Math.PI / 180.0, c = Math.Cos(a), s = Math.Sin(a);
            // R = T(-c) * Rot * T(c), applied before this matrix.
            double r11 = c, r12 = s, r21 = -s, r22 = c;
            double rdx = cx - cx * c + cy * s, rdy = cy - cx * s - cy * c;
            double n11 = r11 * M11 + r12 * M21, n12 = r11 * M12 + r12 * M22;
            double n21 = r21 * M11 + r22 * M21, n22 = r21 * M12 + r22 * M22;
            double ndx = rdx * M11 + rdy * M21 + OffsetX, ndy = rdx * M12 + rdy * M22 + OffsetY;
            M11 = n11; M12 = n12; M21 = n21; M22 = n22; OffsetX = ndx; OffsetY = ndy;
        }
    }
}
