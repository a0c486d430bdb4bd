// Stand-in for the imaging SDK's colour types that the DICOM annotation library (009) uses: CIE Lab and
// XYZ colours (plain value holders; 009 converts between them itself), 24-bit RGB and 16-bit gray colours.
using System;
using System.Drawing;

namespace Vintasoft.Imaging.ImageColors
{
    /// <summary>Base of the colour types, with the 16-to-8-bit channel conversion.</summary>
    [Serializable]
    public abstract class ColorBase
    {
        /// <summary>Maps 0..65535 linearly onto 0..255 (the inverse of multiplying by 257).</summary>
        public static byte LinearConvert16BitTo8Bit(ushort value)
        {
            return (byte)Math.Round(value / 257.0);
        }
    }

    /// <summary>A CIE Lab colour.</summary>
    [Serializable]
    public class LabColor
    {
        public LabColor(double l, double a, double b)
        {
            L = l;
            A = a;
            B = b;
        }

        public double L { get; private set; }
        public double A { get; private set; }
        public double B { get; private set; }
    }

    /// <summary>A CIE XYZ colour.</summary>
    [Serializable]
    public class XyzColor
    {
        public XyzColor(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
    }

    /// <summary>A colour with 8-bit red, green and blue channels.</summary>
    [Serializable]
    public class Rgb24Color : ColorBase
    {
        public Rgb24Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public Rgb24Color(Color color)
            : this(color.R, color.G, color.B)
        {
        }

        public byte Red { get; private set; }
        public byte Green { get; private set; }
        public byte Blue { get; private set; }

        public Color ToColor()
        {
            return Color.FromArgb(Red, Green, Blue);
        }
    }

    /// <summary>A 16-bit gray colour.</summary>
    [Serializable]
    public class Gray16Color : ColorBase
    {
        public Gray16Color(ushort luminance)
        {
            Luminance = luminance;
        }

        /// <summary>The gray of an RGB colour (ITU-R BT.601 weights), on the 16-bit scale.</summary>
        public Gray16Color(Rgb24Color color)
        {
            Luminance = (int)Math.Round((0.299 * color.Red + 0.587 * color.Green + 0.114 * color.Blue) * 257);
        }

        public int Luminance { get; private set; }

        public Color ToColor()
        {
            byte gray = LinearConvert16BitTo8Bit((ushort)Math.Min(Math.Max(0, Luminance), ushort.MaxValue));
            return Color.FromArgb(gray, gray, gray);
        }
    }
}
