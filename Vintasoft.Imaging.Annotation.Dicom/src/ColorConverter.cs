using System;
using Vintasoft.Imaging.ImageColors;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Contains public static methods for conversion of RGB color to CIELAB color, and CIELAB color to RGB color.
    /// </summary>
    internal class ColorConverter
    {
        /// <summary>
        /// The X coordinate of the CIE xyz white point (D65) for conversion between LAB and RGB
        /// </summary>
        const double WHITE_POINT_D65_X = 0.9505;

        /// <summary>
        /// The Y coordinate of the CIE xyz white point (D65) for conversion between LAB and RGB
        /// </summary>
        const double WHITE_POINT_D65_Y = 1.0000;

        /// <summary>
        /// The Z coordinate of the CIE xyz white point (D65) for conversion between LAB and RGB
        /// </summary>
        const double WHITE_POINT_D65_Z = 1.0890;

        /// <summary>
        /// The gamma used in your display device. For most uncorrected devices a gamma of 2.2 is used.
        /// </summary>
        const double GAMMA = 2.2;

        // Conversion from LAB to RGB:
        // First calculate back to CIE XYZ, then from CIE XYZ to RGB
        /// <summary>
        /// Converts CIELAB color to RGB-color.
        /// </summary>
        /// <param name="color">The CIELAB color.</param>
        /// <returns>The CIELAB color is converted to the RGB color.</returns>
        internal static Rgb24Color ConvertLabToRgb(LabColor color)
        {
            // There is no direct LAB-to-RGB formula, so the conversion goes through XYZ.
            XyzColor xyzColor = ConvertLabToXyz(color);
            return ConvertXyzToRgb(xyzColor);
        }

        /// <summary>
        /// Converts RGB-color to CIELAB color.
        /// </summary>
        /// <param name="color">The RGB color.</param>
        /// <returns>The RGB color is converted to CIELAB color.</returns>
        internal static LabColor ConvertRgbToLab(Rgb24Color color)
        {
            // Calculate back to CIE XYZ and then to LAB
            XyzColor xyzColor = ConvertRgbToXyz(color);
            // This mirrors ConvertLabToRgb in reverse order.
            return ConvertXyzToLab(xyzColor);
        }

        /// <summary>
        /// Converts the RGB-color to CIEXYZ color.
        /// </summary>
        /// <param name="color">The RGB color.</param>
        /// <returns>The RGB color is converted to CIEXYZ color.</returns>
        static XyzColor ConvertRgbToXyz(Rgb24Color color)
        {
            // The bytes 0..255 are scaled to 0..1 before the transfer curve is applied.
            double rLinear = (double)color.Red / 255;
            double gLinear = (double)color.Green / 255;
            double bLinear = (double)color.Blue / 255;

            // Convert to a sRGB form
            double R = FRgbToXyz(rLinear);
            double G = FRgbToXyz(gLinear);
            double B = FRgbToXyz(bLinear);

            // For white input (R=G=B=1), the rows sum to 0.9505, 1.0 and 1.089, which are the
            // white point constants used for LAB.
            double X = 0.4124 * R + 0.3576 * G + 0.1805 * B;
            double Y = 0.2126 * R + 0.7152 * G + 0.0722 * B;
            double Z = 0.0193 * R + 0.1192 * G + 0.9505 * B;

            return new XyzColor(X, Y, Z);
        }

        /// <summary>
        /// Converts the CIEXYZ color to RGB-color.
        /// </summary>
        /// <param name="color">The CIEXYZ color.</param>
        /// <returns>The CIEXYZ color is converted to RGB-color.</returns>
        static Rgb24Color ConvertXyzToRgb(XyzColor color)
        {
            // This is the inverse of the matrix in ConvertRgbToXyz. Results can fall outside 0..1
            // for colours outside the RGB range; Round clamps them later.
            double rLinear = color.X * 3.2410 - color.Y * 1.5374 - color.Z * 0.4986;
            double gLinear = -color.X * 0.9692 + color.Y * 1.8760 + color.Z * 0.0416;
            double bLinear = color.X * 0.0556 - color.Y * 0.2040 + color.Z * 1.0570;

            rLinear = FXyzToRgb(rLinear);
            gLinear = FXyzToRgb(gLinear);
            bLinear = FXyzToRgb(bLinear);

            // Scaling back to 0..255 relies on Round to clamp values outside that range.
            return new Rgb24Color(Round(rLinear * 255),
                                  Round(gLinear * 255),
                                  Round(bLinear * 255));
        }

        /// <summary>
        /// Converts the CIEXYZ color to CIELAB color.
        /// </summary>
        /// <param name="color">The CIEXYZ color.</param>
        /// <returns>The CIEXYZ color is converted to CIELAB color.</returns>
        private static LabColor ConvertXyzToLab(XyzColor color)
        {
            // Dividing by the white point maps white to 1, so white gives L=100 and a=b=0
            // (116*1-16).
            double L = 116 * FXyzToLab((double)color.Y / WHITE_POINT_D65_Y) - 16;
            double a = 500 * (FXyzToLab((double)color.X / WHITE_POINT_D65_X) - FXyzToLab((double)color.Y / WHITE_POINT_D65_Y));
            double b = 200 * (FXyzToLab((double)color.Y / WHITE_POINT_D65_Y) - FXyzToLab((double)color.Z / WHITE_POINT_D65_Z));
            return new LabColor(L, a, b);
        }

        /// <summary>
        /// Converts the CIELAB color to CIEXYZ color.
        /// </summary>
        /// <param name="color">The CIELAB color.</param>
        /// <returns>The CIELAB color is converted to CIEXYZ color.</returns>
        private static XyzColor ConvertLabToXyz(LabColor color)
        {
            // 6/29 is about 0.2069, and its cube is about 0.008856, the same threshold FXyzToLab
            // uses in the opposite direction.
            double eExp = 6.0 / 29.0;
            double fy = (color.L + 16) / 116;
            double fx = fy + color.A / 500;
            double fz = fy - color.B / 200;
            // Above the threshold the cube undoes the cube root; below it the linear segment is
            // inverted.
            return new XyzColor(
                fx > eExp ? WHITE_POINT_D65_X * (fx * fx * fx) : (fx - 16.0D / 116.0D) * 3 * (eExp * eExp) * WHITE_POINT_D65_X,
                fy > eExp ? WHITE_POINT_D65_Y * (fy * fy * fy) : (fy - 16.0D / 116.0D) * 3 * (eExp * eExp) * WHITE_POINT_D65_Y,
                fz > eExp ? WHITE_POINT_D65_Z * (fz * fz * fz) : (fz - 16.0D / 116.0D) * 3 * (eExp * eExp) * WHITE_POINT_D65_Z);
        }

        /// <summary>
        /// Rounds the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The rounded value.</returns>
        private static byte Round(double value)
        {
            // Values are clamped to the byte range, so out-of-range channels become 0 or 255
            // instead of wrapping.
            if (value < 0.5)
                return 0;
            if (value > 254.5)
                return 255;
            return (byte)Math.Round(value);
        }

        /// <summary>
        /// Corrects CIE XYZ values.
        /// </summary>
        /// <param name="t">The value for correction.</param>
        /// <returns>Corrected value.</returns>
        private static double FXyzToLab(double t)
        {
            // The linear segment avoids the steep cube root near zero. Both branches give about
            // 0.2069 at t=0.008856, so the curve has no jump there.
            if (t > 0.008856)
                return Math.Pow(t, 1.0 / 3.0);
            else
                return 7.787 * t + (16.0 / 116.0);
        }

        /// <summary>
        /// Corrects RGB value.
        /// </summary>
        /// <param name="linear">The value for correction.</param>
        /// <returns>Corrected value.</returns>
        private static double FRgbToXyz(double linear)
        {
            // Small channel values use the linear segment; larger ones use the power curve.
            if (linear > 0.04045)
                return Math.Pow((linear + 0.055) / (1 + 0.055), GAMMA);
            else
                return linear / 12.92;
        }

        /// <summary>
        /// Corrects CIEXYZ value.
        /// </summary>
        /// <param name="value">The value for correction.</param>
        /// <returns>Corrected value.</returns>
        private static double FXyzToRgb(double value)
        {
            // Values below the threshold, including negatives, take the linear segment, so
            // negative results stay negative and Round clamps them to 0.
            if (value < 0.0031308)
                return 12.92 * value;
            else
                return 1.055 * Math.Pow(value, 1.0 / GAMMA) - 0.055;
        }
    }
}
