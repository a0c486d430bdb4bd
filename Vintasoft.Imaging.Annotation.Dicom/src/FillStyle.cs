using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;

using Core;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Annotation.Dicom;
using Vintasoft.Imaging.ImageColors;
using Vintasoft.Imaging.TypeConverters;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Fill style for DICOM annotations.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(SimpleTypeConverter<FillStyle>))]
    public sealed class FillStyle : StyleBase, ISerializable
    {
        #region Fields

        LabColor patternOnColor;
        LabColor patternOffColor;

        float patternOnOpacity = 1;
        float patternOffOpacity = 1;

        FillMode fillMode;

        byte[] fillPattern;

        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FillStyle"/> class.
        /// </summary>
        public FillStyle()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FillStyle"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public FillStyle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Checked before reading so a null argument gives a named ArgumentNullException.
            if (info == null)
                throw new ArgumentNullException(StringDecryptor.TextAt1150Len8());

            // The colour and opacity keys are the same as LineStyle's, so both styles store these
            // four values under matching names.
            this.PatternOnColor = (LabColor)info.GetValue(StringDecryptor.TextAt310Len28(), typeof(LabColor));
            this.PatternOnOpacity = info.GetSingle(StringDecryptor.TextAt2722Len32());
            this.PatternOffColor = (LabColor)info.GetValue(StringDecryptor.TextAt2242Len30(), typeof(LabColor));
            this.PatternOffOpacity = info.GetSingle(StringDecryptor.TextAt684Len34());

            this.FillMode = (FillMode)info.GetValue(StringDecryptor.FillModeKey(), typeof(FillMode));
            // The stored array is taken as is; a null entry leaves FillPattern null.
            this.FillPattern = (byte[])info.GetValue(StringDecryptor.FillPatternKey(), typeof(byte[]));
        }

        #endregion



        #region Public properties

        /// <summary>
        /// Gets or sets the color of the pattern on.
        /// </summary>
        /// <value>The color of the pattern on.</value>
        [Description("The color of the pattern on.")]
        [Category("Dicom")]
        public LabColor PatternOnColor
        {
            get
            {
                return patternOnColor;
            }
            set
            {
                if (patternOnColor != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.TextAt310Len28(), PatternOnColor, value);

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
                if (PatternOnColor == null)
                    return Color.Empty;

                return ColorConverter.ConvertLabToRgb(PatternOnColor).ToColor();
            }
            set
            {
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
                    // Range 0..1; for example 1.5 is stored as 1 and -3 as 0.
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
        /// Gets or sets the fill mode.
        /// </summary>
        /// <value>The fill mode.</value>
        [Description("The fill mode.")]
        [Category("Dicom")]
        public FillMode FillMode
        {
            get
            {
                return fillMode;
            }
            set
            {
                if (fillMode != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.FillModeKey(), FillMode, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        fillMode = value;
                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the fill pattern.
        /// </summary>
        /// <value>The fill pattern.</value>
        [Description("The fill pattern.")]
        [Category("Dicom")]
        public byte[] FillPattern
        {
            get
            {
                return fillPattern;
            }
            set
            {
                // Reference comparison: assigning a different array with the same bytes still
                // counts as a change, and changing the current array's contents raises no event.
                if (fillPattern != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs =
                        new ObjectPropertyChangingEventArgs(StringDecryptor.FillPatternKey(), FillPattern, value);

                    if (OnPropertyChanging(eventArgs))
                    {
                        fillPattern = value;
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
            // Base members are always copied; fill members only when the target is a FillStyle.
            base.CopyTo(obj);

            FillStyle fillStyle = obj as FillStyle;
            if (fillStyle != null)
            {
                if (this.PatternOnColor == null)
                    fillStyle.PatternOnColor = null;
                else
                    fillStyle.PatternOnColor = new LabColor(this.PatternOnColor.L, this.PatternOnColor.A, this.PatternOnColor.B);
                fillStyle.PatternOnOpacity = this.PatternOnOpacity;
                if (this.PatternOffColor == null)
                    fillStyle.PatternOffColor = null;
                else
                    fillStyle.PatternOffColor = new LabColor(this.PatternOffColor.L, this.PatternOffColor.A, this.PatternOffColor.B);
                fillStyle.PatternOffOpacity = this.PatternOffOpacity;

                fillStyle.FillMode = this.FillMode;
                // The array reference is shared, not copied, so changing its bytes later affects
                // both styles.
                fillStyle.FillPattern = this.FillPattern;
            }
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public override object Clone()
        {
            // Starting from a default instance means the clone holds exactly what CopyTo sets.
            FillStyle clone = new FillStyle();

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
            if (info == null)
                throw new ArgumentNullException(StringDecryptor.TextAt1150Len8());

            base.GetObjectData(info, context);

            info.AddValue(StringDecryptor.TextAt310Len28(), this.PatternOnColor);
            info.AddValue(StringDecryptor.TextAt2722Len32(), this.PatternOnOpacity);
            info.AddValue(StringDecryptor.TextAt2242Len30(), this.PatternOffColor);
            info.AddValue(StringDecryptor.TextAt684Len34(), this.PatternOffOpacity);

            info.AddValue(StringDecryptor.FillModeKey(), this.FillMode);
            // The array is written as one value, null included, under a key the constructor reads
            // back.
            info.AddValue(StringDecryptor.FillPatternKey(), this.FillPattern);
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
            // if base not equals
            if (!base.Equals(obj))
                // objects not equals
                return false;

            // Unlike LineStyle, base.Equals runs before the type check, so the base decides first
            // for any object.
            FillStyle fillStyle = obj as FillStyle;
            if (fillStyle == null)
                return false;

            if (!DicomAnnotationTools.CompareLabColors(fillStyle.PatternOnColor, this.PatternOnColor))
                return false;

            if (fillStyle.PatternOnOpacity != this.PatternOnOpacity)
                return false;

            if (!DicomAnnotationTools.CompareLabColors(fillStyle.PatternOffColor, this.PatternOffColor))
                return false;

            if (fillStyle.PatternOffOpacity != this.PatternOffOpacity)
                return false;

            if (fillStyle.FillMode != this.FillMode)
                return false;

            // Patterns are compared by reference, so two equal byte arrays from separate instances
            // make the styles unequal; a default style has a null pattern.
            if (fillStyle.FillPattern != this.FillPattern)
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
            // Only base state is hashed; styles that are Equal always share base equality, so
            // their hashes match.
            return base.GetHashCode();
        }
        #endregion

        #region INTERNAL

        /// <summary>
        /// Determines that this instance is default fill style.
        /// </summary>
        /// <returns>
        /// true if this instance is default fill style; otherwise, false.
        /// </returns>
        internal bool IsDefaultStyle()
        {
            // A default FillStyle has null colours and pattern, so a style with a non-null pattern
            // is never default.
            return Equals(new FillStyle());
        }
        #endregion

        #endregion
    }
}
