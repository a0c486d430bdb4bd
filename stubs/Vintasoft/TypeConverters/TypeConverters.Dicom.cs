// Stand-in for the imaging SDK's type converters named in the DICOM annotation library's (009) attributes:
// an expandable converter for style/layer objects and a converter between PointF and "X; Y" text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace Vintasoft.Imaging.TypeConverters
{
    /// <summary>Shows an object of type T with its properties in a property grid.</summary>
    public class SimpleTypeConverter<T> : ExpandableObjectConverter
    {
    }

    /// <summary>Converts a PointF to and from the text "X; Y".</summary>
    public class PointFConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);
            string[] parts = text.Split(';');
            if (parts.Length != 2)
                throw new FormatException(text);
            culture = culture ?? CultureInfo.CurrentCulture;
            return new PointF(float.Parse(parts[0].Trim(), culture), float.Parse(parts[1].Trim(), culture));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is PointF)
            {
                PointF point = (PointF)value;
                culture = culture ?? CultureInfo.CurrentCulture;
                return point.X.ToString(culture) + "; " + point.Y.ToString(culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
