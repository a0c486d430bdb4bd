using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

using Vintasoft.Imaging.ImageColors;
using Vintasoft.Imaging.Utils;
using System;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents a style of a text.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Imaging.TypeConverters.SimpleTypeConverter<TextStyle>))]
    public sealed class TextStyle : StyleBase, IShadowSupportedStyle, ISerializable
    {

        #region Fields

        /// <summary>
        /// Name of text font.
        /// </summary>
        private string fontName = FontFamily.GenericSansSerif.Name;

        /// <summary>
        /// Color of text.
        /// </summary>
        private LabColor textColor;

        /// <summary>
        /// Horizontal alignment of a text.
        /// </summary>
        private HorizontalAlignment textHorizontalAlignment = HorizontalAlignment.Left;

        /// <summary>
        /// Vertical alignment of a text.
        /// </summary>
        private VerticalAlignment textVerticalAlignment = VerticalAlignment.Top;

        /// <summary>
        /// Style of the shadow.
        /// </summary>
        private ShadowStyle shadowStyle = ShadowStyle.Off;

        /// <summary>
        /// Shadow offset X.
        /// </summary>
        private float shadowOffsetX = 0;

        /// <summary>
        /// Shadow offset Y.
        /// </summary>
        private float shadowOffsetY = 0;

        /// <summary>
        /// Color of the shadow.
        /// </summary>
        private LabColor shadowColor;

        /// <summary>
        /// Opacity of the shadow.
        /// </summary>
        private float shadowOpacity = 1.0f;

        /// <summary>
        /// Value indicating whether text is underlined.
        /// </summary>
        private bool underlined = false;

        /// <summary>
        /// Value indicating whether text is bold.
        /// </summary>
        private bool bold = false;

        /// <summary>
        /// Value indicating whether text is italic.
        /// </summary>
        private bool italic = false;

        #endregion



        #region Properties

        /// <summary>
        /// Gets or sets the font.
        /// </summary>
        [Description("The font.")]
        [Category("Dicom")]
        public Font Font
        {
            // A new Font is returned on every read, and the caller owns and must dispose it.
            get
            {
                FontStyle fontStyle = FontStyle.Regular;

                if (Bold)
                    fontStyle |= FontStyle.Bold;

                if (Underlined)
                    fontStyle |= FontStyle.Underline;

                if (Italic)
                    fontStyle |= FontStyle.Italic;

                // The size is always 12; only the family name and the bold, italic and underline
                // flags are kept as state.
                return new Font(FontName, 12, fontStyle);
            }
            set
            {
                // Each flag is set through its own setter, so assigning a Font can raise up to
                // four separate change notifications. Strikeout and size are dropped.
                FontName = value.FontFamily.Name;
                FontStyle fontStyle = value.Style;
                Bold = ((fontStyle & FontStyle.Bold) != default(FontStyle));
                Underlined = ((fontStyle & FontStyle.Underline) != default(FontStyle));
                Italic = ((fontStyle & FontStyle.Italic) != default(FontStyle));
            }
        }

        /// <summary>
        /// Gets or sets the name of the font.
        /// </summary>
        [Description("The name of the font.")]
        [Category("Dicom")]
        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                // A null name is rejected; an empty string is accepted.
                if (value == null)
                    throw new ArgumentNullException();

                if (fontName != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.FONT_NAME_PROPERTY_NAME, FontName, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        fontName = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        [Description("The color of the text.")]
        [Category("Dicom")]
        public LabColor TextColor
        {
            get
            {
                return textColor;
            }
            set
            {
                // This comparison is by reference, so assigning an equal but different LabColor
                // instance still raises the change events.
                if (!ReferenceEquals(textColor, value))
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.TEXT_COLOR_PROPERTY_NAME, TextColor, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        textColor = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the text as RGB.
        /// </summary>
        [Description("The color of the text as RGB.")]
        [Category("Dicom")]
        public Color TextRgbColor
        {
            get
            {
                // if color is not defined
                if (TextColor == null)
                    return Color.Empty;

                // return color converted to RGB
                return ColorConverter.ConvertLabToRgb(TextColor).ToColor();
            }
            set
            {
                // set color
                TextColor = ColorConverter.ConvertRgbToLab(new Rgb24Color(value));
            }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the text.
        /// </summary>
        [Description("The horizontal alignment of the text.")]
        [Category("Dicom")]
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return textHorizontalAlignment;
            }
            set
            {
                if (textHorizontalAlignment != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.TEXT_HORIZONTAL_ALIGNMENT_PROPERTY_NAME, HorizontalAlignment, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        textHorizontalAlignment = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the vertical aligment of the text.
        /// </summary>
        [Description("The vertical alignment of the text.")]
        [Category("Dicom")]
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return textVerticalAlignment;
            }
            set
            {
                if (textVerticalAlignment != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.TEXT_VERTICAL_ALIGNMENT_PROPERTY_NAME, VerticalAlignment, value);

                    // if changing of this object is enabled
                    if (OnPropertyChanging(eventArgs))
                    {

                        textVerticalAlignment = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the style of the shadow.
        /// </summary>
        [Description("The style of the shadow.")]
        [Category("Dicom")]
        public ShadowStyle ShadowStyle
        {
            get
            {
                return shadowStyle;
            }
            set
            {
                if (shadowStyle != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.SHADOW_STYLE_PROPERTY_NAME, ShadowStyle, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowStyle = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the shadow offset X.
        /// </summary>
        [Description("The shadow offset x.")]
        [Category("Dicom")]
        public float ShadowOffsetX
        {
            get
            {
                return shadowOffsetX;
            }
            set
            {
                if (shadowOffsetX != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.SHADOW_OFFSET_X_PROPERTY_NAME, ShadowOffsetX, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowOffsetX = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the shadow offset y.
        /// </summary>
        [Description("The shadow offset y.")]
        [Category("Dicom")]
        public float ShadowOffsetY
        {
            get
            {
                return shadowOffsetY;
            }
            set
            {
                if (shadowOffsetY != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.SHADOW_OFFSET_Y_PROPERTY_NAME, ShadowOffsetY, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowOffsetY = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the shadow color.
        /// </summary>
        [Description("The color of the shadow.")]
        [Category("Dicom")]
        public LabColor ShadowColor
        {
            get
            {
                return shadowColor;
            }
            set
            {
                if (!System.Object.ReferenceEquals(shadowColor, value))
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.SHADOW_COLOR_PROPERTY_NAME, ShadowColor, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowColor = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the shadow as RGB.
        /// </summary>
        [Description("The color of the shadow as RGB.")]
        [Category("Dicom")]
        public Color ShadowRgbColor
        {
            get
            {
                // if color is not defined
                if (ReferenceEquals(ShadowColor, null))
                    return Color.Empty;

                return ColorConverter.ConvertLabToRgb(ShadowColor).ToColor();
            }
            set
            {
                ShadowColor = ColorConverter.ConvertRgbToLab(new Rgb24Color(value));
            }
        }

        /// <summary>
        /// Gets or sets the shadow opacity.
        /// </summary>
        [Description("The shadow opacity.")]
        [Category("Dicom")]
        public float ShadowOpacity
        {
            get
            {
                return shadowOpacity;
            }
            set
            {
                if (shadowOpacity != value)
                {
                    // normalize value
                    value = Math.Max(0.0f, Math.Min(1.0f, value));

                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.SHADOW_OPACITY_PROPERTY_NAME, ShadowOpacity, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowOpacity = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether text is underlined.
        /// </summary>
        [Description("The value indicating whether text is underlined.")]
        [Category("Dicom")]
        public bool Underlined
        {
            get
            {
                return underlined;
            }
            set
            {
                if (underlined != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.FONT_UNDERLINED_PROPERTY_NAME, Underlined, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        underlined = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether text is bold.
        /// </summary>
        [Description("The value indicating whether text is bold.")]
        [Category("Dicom")]
        public bool Bold
        {
            get
            {
                return bold;
            }
            set
            {
                if (bold != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.FONT_BOLD_PROPERTY_NAME, Bold, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        bold = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether text is italic.
        /// </summary>
        [Description("The value indicating whether text is italic.")]
        [Category("Dicom")]
        public bool Italic
        {
            get
            {
                return italic;
            }
            set
            {
                if (italic != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(DescriptionCategories.FONT_ITALIC_PROPERTY_NAME, Italic, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        italic = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TextStyle"/> class.
        /// </summary>
        public TextStyle()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextStyle"/> class.
        /// </summary>
        /// <param name="info">
        /// The object that holds the serialized data.
        /// </param>
        /// <param name="context">
        /// The contextual information about the source or destination.
        /// </param>
        public TextStyle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Each value is restored through its public setter, so change events fire during
            // deserialization. The shadow settings are not restored here.
            FontName = info.GetString(DescriptionCategories.FONT_NAME_PROPERTY_NAME);
            TextColor = (LabColor)info.GetValue(DescriptionCategories.TEXT_COLOR_PROPERTY_NAME, typeof(LabColor));
            HorizontalAlignment = (HorizontalAlignment)info.GetValue(DescriptionCategories.TEXT_HORIZONTAL_ALIGNMENT_PROPERTY_NAME, typeof(HorizontalAlignment));
            VerticalAlignment = (VerticalAlignment)info.GetValue(DescriptionCategories.TEXT_VERTICAL_ALIGNMENT_PROPERTY_NAME, typeof(VerticalAlignment));
            Underlined = info.GetBoolean(DescriptionCategories.FONT_UNDERLINED_PROPERTY_NAME);
            Bold = info.GetBoolean(DescriptionCategories.FONT_BOLD_PROPERTY_NAME);
            Italic = info.GetBoolean(DescriptionCategories.FONT_ITALIC_PROPERTY_NAME);
        }

        #endregion



        #region Methods

        /// <summary>
        /// Returns a value indicating whether this instance default values.
        /// </summary>
        /// <returns>
        /// <b>True</b> if this instance has default values; <b>false</b> otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Performance", "CA1808")]
        [SuppressMessage("Microsoft.Security", "CA2104")]
        internal bool IsDefault()
        {
            // Two styles count as equal by the same fields that Equals compares, so the shadow
            // settings do not affect this result.
            return Equals(new TextStyle());
        }

        /// <summary>
        /// Copies a style to specified object.
        /// </summary>
        /// <param name="obj">The object to which need copy a style.</param>
        public override void CopyTo(object obj)
        {
            base.CopyTo(obj);

            TextStyle textStyle = obj as TextStyle;
            if (textStyle != null)
            {
                // The text color is deep-copied so the two styles never share a LabColor. The
                // shadow settings are not copied.
                textStyle.FontName = FontName;
                if (TextColor == null)
                    textStyle.TextColor = null;
                else
                    textStyle.TextColor = new LabColor(this.TextColor.L, this.TextColor.A, this.TextColor.B);

                textStyle.HorizontalAlignment = HorizontalAlignment;
                textStyle.VerticalAlignment = VerticalAlignment;
                textStyle.Underlined = Underlined;
                textStyle.Bold = Bold;
                textStyle.Italic = Italic;
            }
        }

        /// <summary>
        /// Clone object.
        /// </summary>
        public override object Clone()
        {
            // Clone copies only the fields handled by CopyTo, so any shadow settings fall back to
            // their defaults in the clone.
            TextStyle result = new TextStyle();
            CopyTo(result);
            return result;
        }

        /// <summary>
        /// Returns the string that represents current object.
        /// </summary>
        /// <returns>
        /// The string that represents current object.
        /// </returns>
        public override string ToString()
        {
            return string.Format(DicomAnnotationMessages.TEXT_STYLE, FontName);
        }

        /// <summary>
        /// Populates specified <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
            info.AddValue(DescriptionCategories.FONT_NAME_PROPERTY_NAME, FontName);
            // TextColor may be null, and the matching constructor reads it back through the
            // setter.
            info.AddValue(DescriptionCategories.TEXT_COLOR_PROPERTY_NAME, TextColor);
            info.AddValue(DescriptionCategories.TEXT_HORIZONTAL_ALIGNMENT_PROPERTY_NAME, HorizontalAlignment);
            info.AddValue(DescriptionCategories.TEXT_VERTICAL_ALIGNMENT_PROPERTY_NAME, VerticalAlignment);
            info.AddValue(DescriptionCategories.FONT_UNDERLINED_PROPERTY_NAME, Underlined);
            info.AddValue(DescriptionCategories.FONT_BOLD_PROPERTY_NAME, Bold);
            info.AddValue(DescriptionCategories.FONT_ITALIC_PROPERTY_NAME, Italic);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current object.</param>
        /// <returns>
        /// <b>True</b> if the specified Object is equal to the current object; otherwise, <b>false</b>.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2231", MessageId = "System.Drawing.Color.#op_Inequality(System.Drawing.Color,System.Drawing.Color)")]
        public override bool Equals(object obj)
        {
            TextStyle textStyle = obj as TextStyle;

            if (textStyle == null)
                return false;

            // Equality also depends on the base style's comparison, which is checked after the
            // type test.
            if (!base.Equals(obj))
                return false;

            if (textStyle.FontName != FontName)
                return false;

            // Colors are compared by value through the helper, not by reference as the TextColor
            // setter does.
            if (!DicomAnnotationTools.CompareLabColors(textStyle.TextColor, TextColor))
                return false;

            if (textStyle.HorizontalAlignment != HorizontalAlignment)
                return false;

            if (textStyle.VerticalAlignment != VerticalAlignment)
                return false;

            if (textStyle.Underlined != Underlined)
                return false;

            if (textStyle.Bold != Bold)
                return false;

            if (textStyle.Italic != Italic)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the hash code for this settings instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals")]
        public override int GetHashCode()
        {
            // Only the base hash is used, so styles that differ only in text fields share a hash
            // code; this is consistent with Equals but can produce collisions.
            return base.GetHashCode();
        }
        #endregion
    }
}
