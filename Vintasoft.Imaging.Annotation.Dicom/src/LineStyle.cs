using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;

using Core;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Annotation.Dicom;
using Vintasoft.Imaging.ImageColors;
using Vintasoft.Imaging.TypeConverters;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Line style for DICOM annotations.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(SimpleTypeConverter<LineStyle>))]
    public sealed class LineStyle : StyleBase, IShadowSupportedStyle, ISerializable
    {
        #region Fields

        LabColor patternOnColor;
        LabColor patternOffColor;

        float patternOnOpacity = 1;
        float patternOffOpacity = 1;

        float lineThickness = 1;

        LineDashingStyle lineDashingStyle;

        uint linePattern = 0xFFFF;

        ShadowStyle shadowStyle = ShadowStyle.Off;

        float shadowOffsetX;
        float shadowOffsetY;

        LabColor shadowColor;

        float shadowOpacity = 1;

        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LineStyle"/> class.
        /// </summary>
        public LineStyle()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineStyle"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public LineStyle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // info is read from before any key lookup, so a null argument fails here with a named
            // exception instead of inside GetValue.
            if (info == null)
                throw new ArgumentNullException(StringDecryptor.TextAt1150Len8());

            // Keys must match those written by GetObjectData exactly; the shadow properties are
            // not read here, so a deserialized style always has the field defaults for shadow
            // style, offsets, colour and opacity.
            this.PatternOnColor = (LabColor)info.GetValue(StringDecryptor.TextAt310Len28(), typeof(LabColor));
            // Assigning through the properties rather than the fields clamps the opacities to 0..1
            // and raises change events during deserialization.
            this.PatternOnOpacity = info.GetSingle(StringDecryptor.TextAt2722Len32());
            this.PatternOffColor = (LabColor)info.GetValue(StringDecryptor.TextAt2242Len30(), typeof(LabColor));
            this.PatternOffOpacity = info.GetSingle(StringDecryptor.TextAt684Len34());

            // LineThickness is not range-checked, so zero or negative values from the stream are
            // kept as they are.
            this.LineThickness = info.GetSingle(StringDecryptor.TextAt748Len26());
            this.LineDashingStyle = (LineDashingStyle)info.GetValue(StringDecryptor.TextAt168Len32(), typeof(LineDashingStyle));
            // The pattern keeps all 32 bits as read; the field default 0xFFFF sets only the low 16
            // bits.
            this.LinePattern = info.GetUInt32(StringDecryptor.TextAt2474Len22());
        }

        #endregion



        #region Public properties

        /// <summary>
        /// Gets or sets the color of the line color.
        /// </summary>
        /// <value>The color of the line color.</value>
        [Description("The color of the line color.")]
        [Category("Dicom")]
        public LabColor PatternOnColor
        {
            get
            {
                return patternOnColor;
            }
            set
            {
                // Reference or operator comparison of LabColor; a distinct but equal instance
                // still raises the changing and changed events.
                if (patternOnColor != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt310Len28(), PatternOnColor, value);

                    // A handler can veto the change; the field then keeps its old value and no
                    // changed event is raised.
                    if (OnPropertyChanging(eventArgs))
                    {
                        patternOnColor = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the pattern on as RGB.
        /// </summary>
        /// <value>A <see cref="Color"/> instance which represents the color of the pattern on as RGB.</value>
        [Description("The color of the pattern on as RGB.")]
        [Category("Dicom")]
        public Color PatternOnRgbColor
        {
            get
            {
                // A null Lab colour maps to Color.Empty so property editors can show an unset
                // colour.
                if (PatternOnColor == null)
                    return Color.Empty;

                return ColorConverter.ConvertLabToRgb(PatternOnColor).ToColor();
            }
            set
            {
                // Rgb24Color carries only red, green and blue, so any alpha in the assigned Color
                // is not kept in the Lab value.
                PatternOnColor = ColorConverter.ConvertRgbToLab(new Rgb24Color(value));
            }
        }

        /// <summary>
        /// Gets or sets the color of the pattern off.
        /// </summary>
        /// <value>The color of the pattern off.</value>
        [Description("The color of the pattern off.")]
        [Category("Dicom")]
        public LabColor PatternOffColor
        {
            get
            {
                return patternOffColor;
            }
            set
            {
                if (patternOffColor != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt2242Len30(), PatternOffColor, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        patternOffColor = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the pattern off as RGB.
        /// </summary>
        /// <value>A <see cref="Color"/> instance which represents the color of the pattern off as RGB.</value>
        [Description("The color of the pattern off as RGB.")]
        [Category("Dicom")]
        public Color PatternOffRgbColor
        {
            get
            {
                if (PatternOffColor == null)
                    return Color.Empty;

                return ColorConverter.ConvertLabToRgb(PatternOffColor).ToColor();
            }
            set
            {
                PatternOffColor = ColorConverter.ConvertRgbToLab(new Rgb24Color(value));
            }
        }

        /// <summary>
        /// Gets or sets the pattern on opacity.
        /// </summary>
        /// <value>The pattern on opacity.</value>
        [Description("The pattern on opacity.")]
        [Category("Dicom")]
        public float PatternOnOpacity
        {
            get
            {
                return patternOnOpacity;
            }
            set
            {
                if (patternOnOpacity != value)
                {
                    // The equality test runs before clamping, so with the field at 1, assigning 5
                    // clamps to 1 and still raises events with equal old and new values.
                    value = Math.Max(0, Math.Min(1, value));

                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt2722Len32(), PatternOnOpacity, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        patternOnOpacity = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pattern off opacity.
        /// </summary>
        /// <value>The pattern off opacity.</value>
        [Description("The pattern off opacity.")]
        [Category("Dicom")]
        public float PatternOffOpacity
        {
            get
            {
                return patternOffOpacity;
            }
            set
            {
                if (patternOffOpacity != value)
                {
                    // Range 0..1; for example -0.2 is stored as 0 and 1.7 as 1.
                    value = Math.Max(0, Math.Min(1, value));

                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt684Len34(), PatternOffOpacity, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        patternOffOpacity = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        /// <value>The line thickness.</value>
        [Description("The line thickness.")]
        [Category("Dicom")]
        public float LineThickness
        {
            get
            {
                return lineThickness;
            }
            set
            {
                // Exact float comparison; only a bit-different value counts as a change.
                if (lineThickness != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt748Len26(), LineThickness, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        lineThickness = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the line dashing style.
        /// </summary>
        /// <value>The line dashing style.</value>
        [Description("The line dashing style.")]
        [Category("Dicom")]
        public LineDashingStyle LineDashingStyle
        {
            get
            {
                return lineDashingStyle;
            }
            set
            {
                if (lineDashingStyle != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt168Len32(), LineDashingStyle, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        lineDashingStyle = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the line pattern.
        /// </summary>
        /// <value>The line pattern.</value>
        [Description("The line pattern.")]
        [Category("Dicom")]
        public uint LinePattern
        {
            get
            {
                return linePattern;
            }
            set
            {
                // Every bit of the 32-bit value is compared and stored, including bits above the
                // low 16 used by the default.
                if (linePattern != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt2474Len22(), LinePattern, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        linePattern = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the style of the shadow.
        /// </summary>
        /// <value>The style of the shadow.</value>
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
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt774Len22(), ShadowStyle, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowStyle = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the shadow offset x.
        /// </summary>
        /// <value>The shadow offset x.</value>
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
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt1926Len26(), ShadowOffsetX, value);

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
        /// <value>The shadow offset y.</value>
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
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt1396Len26(), ShadowOffsetY, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowOffsetY = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the shadow.
        /// </summary>
        /// <value>The color of the shadow.</value>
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
                if (shadowColor != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt2220Len22(), ShadowColor, value);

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
        /// <value>A <see cref="Color"/> instance which represents the color of the shadow as RGB..</value>
        [Description("The color of the shadow as RGB.")]
        [Category("Dicom")]
        public Color ShadowRgbColor
        {
            get
            {
                if (ShadowColor == null)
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
        /// <value>The shadow opacity.</value>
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
                    // Same clamp as the pattern opacities, so shadow opacity always stays within
                    // 0..1.
                    value = Math.Max(0, Math.Min(1, value));

                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt1170Len26(), ShadowOpacity, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        shadowOpacity = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        #endregion



        #region Methods

        #region PUBLIC

        /// <summary>
        /// Copies members of this style to the specified object.
        /// </summary>
        /// <param name="obj">An object that supports the <see cref="ICloneable"/> interface.</param>
        public override void CopyTo(object obj)
        {
            // Base members are copied first; the rest is applied only when the target is a
            // LineStyle, so other targets receive just the base state.
            base.CopyTo(obj);

            LineStyle lineStyle = obj as LineStyle;
            if (lineStyle != null)
            {
                // A new LabColor is made so the copy does not share a colour instance with this
                // style; null stays null.
                if (this.PatternOnColor == null)
                    lineStyle.PatternOnColor = null;
                else
                    lineStyle.PatternOnColor = new LabColor(this.PatternOnColor.L, this.PatternOnColor.A, this.PatternOnColor.B);
                // Assigning through the setters lets handlers on the target veto individual values
                // and raises a changed event per value that differs.
                lineStyle.PatternOnOpacity = this.PatternOnOpacity;
                if (this.PatternOffColor == null)
                    lineStyle.PatternOffColor = null;
                else
                    lineStyle.PatternOffColor = new LabColor(this.PatternOffColor.L, this.PatternOffColor.A, this.PatternOffColor.B);
                lineStyle.PatternOffOpacity = this.PatternOffOpacity;

                lineStyle.LineThickness = this.LineThickness;
                lineStyle.LineDashingStyle = this.LineDashingStyle;
                lineStyle.LinePattern = this.LinePattern;

                // Only ShadowStyle is copied; the target keeps its own shadow offsets, colour and
                // opacity.
                lineStyle.ShadowStyle = this.ShadowStyle;
            }
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>
        /// A copy of this object.
        /// </returns>
        public override object Clone()
        {
            // Clone starts from a default instance, so shadow values not copied by CopyTo come
            // back at their defaults.
            LineStyle clone = new LineStyle();

            CopyTo(clone);

            return clone;
        }

        /// <summary>
        /// Implements the <see cref="ISerializable"/> interface and returns the data needed to serialize the style.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Fails before the base class writes anything, so a null info never leaves partial
            // data.
            if (info == null)
                throw new ArgumentNullException(StringDecryptor.TextAt1150Len8());

            // Base data is added first; the constructor also reads base data first via the base
            // constructor, and the keys here must not clash with the base keys.
            base.GetObjectData(info, context);

            // The key set must stay in step with the deserialization constructor; a key written
            // here but not read is lost, and one read but not written throws on load.
            info.AddValue(StringDecryptor.TextAt310Len28(), this.PatternOnColor);
            info.AddValue(StringDecryptor.TextAt2722Len32(), this.PatternOnOpacity);
            info.AddValue(StringDecryptor.TextAt2242Len30(), this.PatternOffColor);
            info.AddValue(StringDecryptor.TextAt684Len34(), this.PatternOffOpacity);

            info.AddValue(StringDecryptor.TextAt748Len26(), this.LineThickness);
            info.AddValue(StringDecryptor.TextAt168Len32(), this.LineDashingStyle);
            info.AddValue(StringDecryptor.TextAt2474Len22(), this.LinePattern);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A type check comes before base.Equals, so non-LineStyle objects are rejected without
            // consulting the base.
            LineStyle lineStyle = obj as LineStyle;
            if (lineStyle == null)
                return false;

            if (!base.Equals(obj))
                return false;

            // Colours are compared through CompareLabColors rather than by reference, unlike the
            // property setters.
            if (!DicomAnnotationTools.CompareLabColors(lineStyle.PatternOnColor, this.PatternOnColor))
                return false;

            if (lineStyle.PatternOnOpacity != this.PatternOnOpacity)
                return false;

            if (!DicomAnnotationTools.CompareLabColors(lineStyle.PatternOffColor, this.PatternOffColor))
                return false;

            if (lineStyle.PatternOffOpacity != this.PatternOffOpacity)
                return false;

            if (lineStyle.LineThickness != this.LineThickness)
                return false;

            if (lineStyle.LineDashingStyle != this.LineDashingStyle)
                return false;

            if (lineStyle.LinePattern != this.LinePattern)
                return false;

            // Shadow offsets, colour and opacity do not affect equality, so two styles differing
            // only there are equal.
            if (lineStyle.ShadowStyle != this.ShadowStyle)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Only base state feeds the hash, which keeps equal styles hashing equally because
            // Equals also requires base equality.
            return base.GetHashCode();
        }
        #endregion

        #region INTERNAL

        /// <summary>
        /// Determines that this instance is default line style.
        /// </summary>
        /// <returns>
        /// true if this instance is default line style; otherwise, false.
        /// </returns>
        internal bool IsDefaultStyle()
        {
            // Compared against a freshly built instance, so changing any field initializer changes
            // which styles count as default.
            return Equals(new LineStyle());
        }
        #endregion

        #endregion
    }
}
