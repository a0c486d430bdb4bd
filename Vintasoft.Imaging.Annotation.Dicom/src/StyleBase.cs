using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Vintasoft.Imaging.ImageColors;
using Vintasoft.Imaging.TypeConverters;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Base class for styles.
    /// </summary>
    [TypeConverter(typeof(SimpleTypeConverter<TextStyle>))]
    [Serializable]
    public abstract class StyleBase : ICloneable, ISerializable
    {
        #region Events

        /// <summary>
        /// Occurs when property value is changing.
        /// </summary>
        public event EventHandler<ObjectPropertyChangingEventArgs> PropertyChanging;

        /// <summary>
        /// Occurs when property value is changed.
        /// </summary>
        public event EventHandler<ObjectPropertyChangedEventArgs> PropertyChanged;
        #endregion



        #region Methods

        #region PUBLIC

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public abstract object Clone();

        #endregion

        #region PROTECTED

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleBase"/> class.
        /// </summary>
        public StyleBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleBase"/> class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public StyleBase(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Shadow settings are read only for styles that implement IShadowSupportedStyle, and
            // only under the same keys that GetObjectData writes, so the two methods must stay in
            // step.
            if (this is IShadowSupportedStyle)
            {
                IShadowSupportedStyle style = (IShadowSupportedStyle)this;
                style.ShadowColor = (LabColor)info.GetValue("ShadowColor", typeof(LabColor));
                style.ShadowOffsetX = info.GetSingle("ShadowOffsetX");
                style.ShadowOffsetY = info.GetSingle("ShadowOffsetY");
                style.ShadowOpacity = info.GetSingle("ShadowOpacity");
                style.ShadowStyle = (ShadowStyle)info.GetValue("ShadowStyle", typeof(ShadowStyle));
            }
        }

        /// <summary>
        /// Copies properties of current object to specified object.
        /// </summary>
        /// <param name="obj">Destination object.</param>
        public virtual void CopyTo(object obj)
        {
            // The shadow properties are copied only when both objects support shadows. In every
            // other case this copy does nothing.
            if (obj is IShadowSupportedStyle && this is IShadowSupportedStyle)
            {
                IShadowSupportedStyle objStyle = (IShadowSupportedStyle)obj;
                IShadowSupportedStyle thisStyle = (IShadowSupportedStyle)this;
                if (thisStyle.ShadowColor == null)
                {
                    objStyle.ShadowColor = null;
                }
                else
                {
                    // A new LabColor is built from the source components so that the destination
                    // does not share the source's colour instance.
                    objStyle.ShadowColor = new LabColor(thisStyle.ShadowColor.L, thisStyle.ShadowColor.A, thisStyle.ShadowColor.B);
                }
                objStyle.ShadowOffsetX = thisStyle.ShadowOffsetX;
                objStyle.ShadowOffsetY = thisStyle.ShadowOffsetY;
                objStyle.ShadowOpacity = thisStyle.ShadowOpacity;
                objStyle.ShadowStyle = thisStyle.ShadowStyle;
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
        /// </summary>
        /// <param name="obj">Object that should be compared.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="Object"/> is equal
        /// to the current <see cref="Object"/>; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // When either side lacks shadow support, nothing is compared and the result is true,
            // for any object including null. Subclasses must add their own checks.
            if (obj is IShadowSupportedStyle && this is IShadowSupportedStyle)
            {
                IShadowSupportedStyle objStyle = (IShadowSupportedStyle)obj;
                IShadowSupportedStyle thisStyle = (IShadowSupportedStyle)this;

                if (objStyle.ShadowOffsetX != thisStyle.ShadowOffsetX)
                    return false;

                if (objStyle.ShadowOffsetY != thisStyle.ShadowOffsetY)
                    return false;

                if (objStyle.ShadowOpacity != thisStyle.ShadowOpacity)
                    return false;

                if (objStyle.ShadowStyle != thisStyle.ShadowStyle)
                    return false;

                // The colour is compared last through CompareLabColors, which receives both
                // colours and may be passed null.
                if (!DicomAnnotationTools.CompareLabColors(objStyle.ShadowColor, thisStyle.ShadowColor))
                    return false;
            }
            return true;

        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data 
        /// needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/>
        /// to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The keys written here must match the ones the serialization constructor reads.
            if (this is IShadowSupportedStyle)
            {
                IShadowSupportedStyle style = (IShadowSupportedStyle)this;
                info.AddValue("ShadowColor", style.ShadowColor);
                info.AddValue("ShadowOffsetX", style.ShadowOffsetX);
                info.AddValue("ShadowOffsetY", style.ShadowOffsetY);
                info.AddValue("ShadowOpacity", style.ShadowOpacity);
                info.AddValue("ShadowStyle", style.ShadowStyle);
            }
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanging"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        /// <returns>
        /// <b>True</b> - property can be changed;
        /// <b>False</b> - property cannot be changed.
        /// </returns>
        protected virtual bool OnPropertyChanging(ObjectPropertyChangingEventArgs e)
        {
            // With no subscribers, every change is allowed, even one where the old and new values
            // are equal.
            if (PropertyChanging != null)
            {
                PropertyChanging(this, e);

                // With subscribers, the change is refused if a handler cancels it or if the old
                // and new values are the same reference, or the same boxed value compared by
                // reference.
                return !e.Cancel && e.OldValue != e.NewValue;
            }
            return true;
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnPropertyChanged(ObjectPropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }
        #endregion

        #endregion
    }
}
