using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections.Generic;

using Core;
using Vintasoft.Imaging.Annotation.Utils;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.Utils;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents an abstract base class for compound DICOM annotation.
    /// </summary>
    public abstract class DicomCompoundAnnotationDataBase : DicomSimpleAnnotationDataBase
    {

        #region Fields

        /// <summary>
        /// Indicates whether a fixed rotation point is used.
        /// </summary>
        bool useFixedRotationPoint = false;

        /// <summary>
        /// Text style.
        /// </summary>
        TextStyle textStyle;

        /// <summary>
        /// Rotation, in degrees, of annotation.
        /// </summary>
        float rotation = 0;

        /// <summary>
        /// Fixed rotation point.
        /// </summary>
        PointF rotationPoint = PointF.Empty;

        #endregion



        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether the specified annotation can be rotated.
        /// </summary>
        public override bool CanRotate
        {
            get
            {
                // compound annotation is always can be rotated
                return true;
            }
            set
            {
                // compound annotation can be rotated in any case, and we cannot
                // change this behavior
            }
        }

        /// <summary>
        /// Gets or sets the rotation angle, in degrees, of this annotation.
        /// </summary>
        [Description("The rotation angle, in degrees, of this annotation.")]
        [Category("Dicom")]
        [Browsable(true)]
        public override float Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                // Checked before the angle is normalized or compared, so a non-rotatable
                // annotation ignores every assignment; in this class Rotatable always returns
                // true.
                if (!Rotatable)
                    return;

                // get center of rotation
                PointF center = GetCenterRelativeToLocation();
                // The center is taken relative to the content points and shifted by the unrotated
                // location, giving the pivot in image space before the new angle is applied.
                PointF location = GetLocationWithoutRotation();
                center.X += location.X;
                center.Y += location.Y;

                // BeginInit/EndInit bracket the rotation and location change so the two updates
                // are applied as one change.
                BeginInit();

                // normalize angle
                value = MathConstants.NormalizeAngle(value);

                // if the rotation was changed
                if (rotation != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(
                        DescriptionCategories.ROTATION_PROPERTY_NAME, rotation, value);

                    // if changing of this object is enabled
                    if (OnPropertyChanging(eventArgs))
                    {
                        // The value is read back from the event args, so a PropertyChanging
                        // handler can replace the requested angle before it is stored.
                        rotation = (float)eventArgs.NewValue;
                        // Location is recomputed from the unrotated location and the center
                        // captured before the change, so the shape turns around its own center
                        // instead of its top-left corner.
                        Location = MathConstants.GetRotatedLocation(location, center, Rotation);

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }

                EndInit();
            }
        }

        /// <summary>
        /// Gets or sets a rotation point.
        /// </summary>
        [Description("Rotation point.")]
        [Category("Dicom")]
        [TypeConverter(typeof(Imaging.TypeConverters.PointFConverter))]
        public PointF RotationPoint
        {
            get
            {
                // Once RotationPoint has been assigned, the stored point is returned; until then
                // the point is derived from the current points on every read.
                if (useFixedRotationPoint)
                    return rotationPoint;

                // For example, points (0,0) and (10,4) with Location (5,5) give a center of (5,2)
                // and a rotation point of (10,7).
                PointF result = MathConstants.GetCenter(MathConstants.GetBoundingBox(Points.ToArray()));
                result.X += Location.X;
                result.Y += Location.Y;
                return result;
            }
            set
            {
                if (rotationPoint != value)
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(
                        DescriptionCategories.ROTATION_POINT_PROPERTY_NAME, RotationPoint, value);

                    // if changing of this object is enabled
                    if (OnPropertyChanging(eventArgs))
                    {
                        rotationPoint = value;

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
                // Set even when the value is unchanged or the change is cancelled, so any
                // assignment pins the rotation point and stops it following the points.
                useFixedRotationPoint = true;
            }
        }

        /// <summary>
        /// Gets the value indicating whether annotation can be rotated.
        /// </summary>
        public override bool Rotatable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets or sets the text style.
        /// </summary>
        [Description("Text style.")]
        [Category("Dicom")]
        public virtual TextStyle TextStyle
        {
            get
            {
                return textStyle;
            }
            set
            {
                // A null text style is rejected here, but derived classes that override TextStyle
                // may return null, so callers of the property must still check it.
                if (value == null)
                    throw new ArgumentNullException();

                if (!ReferenceEquals(textStyle, value))
                {
                    ObjectPropertyChangingEventArgs eventArgs = new ObjectPropertyChangingEventArgs(
                        DescriptionCategories.TEXT_STYLE_PROPERTY_NAME, TextStyle, value);

                    // if changing of this object is enabled
                    if (OnPropertyChanging(eventArgs))
                    {
                        // The old style is detached before the new one is attached, so this
                        // annotation stays subscribed to only the style it currently holds.
                        DetachStyle(textStyle);
                        textStyle = value;
                        AttachStyle(textStyle);

                        OnPropertyChanged(eventArgs.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Units of measure of annotation.
        /// </summary>
        [Category("Dicom")]
        [Description("Units of measure of annotation.")]
        public override DicomUnitsOfMeasure UnitsOfMeasure
        {
            get
            {
                return base.UnitsOfMeasure;
            }
            set
            {
                // Compound annotations keep Pixel or Display units only; Matrix is rejected before
                // the base setter runs.
                if (value == DicomUnitsOfMeasure.Matrix)
                    throw new ArgumentException(DicomAnnotationMessages.COMPOUND_ANNOTATION_CAN_NOT_HAVE_MATRIX_AS_UNITS_OF_MEASURE);

                base.UnitsOfMeasure = value;
            }
        }

        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomCompoundAnnotationDataBase"/> class.
        /// </summary>
        public DicomCompoundAnnotationDataBase()
        {
            TextStyle = new TextStyle();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomCompoundAnnotationDataBase"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public DicomCompoundAnnotationDataBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // While Rotation is restored, this handler cancels its change, so the stored angle
            // does not move Location, which the base constructor has already restored.
            PropertyChanging += DicomGeometricPolygonAnnotationDataBase_PropertyChanging;
            Rotation = info.GetSingle(DescriptionCategories.ROTATION_PROPERTY_NAME);
            PropertyChanging -= DicomGeometricPolygonAnnotationDataBase_PropertyChanging;
            // Restoring the rotation point goes through the setter, which also marks the point as
            // fixed on every deserialized instance.
            RotationPoint = (PointF)info.GetValue(DescriptionCategories.ROTATION_POINT_PROPERTY_NAME, typeof(PointF));
            TextStyle = (TextStyle)info.GetValue(DescriptionCategories.TEXT_STYLE_PROPERTY_NAME, typeof(TextStyle));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomCompoundAnnotationDataBase"/> class.
        /// </summary>
        internal DicomCompoundAnnotationDataBase(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
            : base(referencedImage, graphicLayer)
        {
            TextStyle = new TextStyle();
        }

        #endregion



        #region Methods

        /// <summary>
        /// Gets a bounding box for this annotation.
        /// </summary>
        /// <returns>
        /// A <see cref="RectangleF"/> that represents a bounding box for this annotation.
        /// </returns>
        public override RectangleF GetBoundingBox()
        {
            PointF[] points = GetLinePointsInImageSpace();

            // With no points, an empty rectangle at Location is returned instead of a bounding box
            // of nothing.
            if (points.Length == 0)
                return new RectangleF(Location, SizeF.Empty);

            return MathConstants.GetBoundingBox(points);
        }

        /// <summary>
        /// Returns a bounding box for specified size and rotation.
        /// </summary>
        /// <param name="location">An annotation location relative to the top-left corner of image.</param>
        /// <param name="size">The annotation size.</param>
        /// <param name="rotation">The annotation rotation.</param>
        /// <returns>
        /// A <see cref="RectangleF"/> that represents a bounding box for specified size and rotation.
        /// </returns>
        public override RectangleF GetBoundingBox(PointF location, SizeF size, float rotation)
        {
            PointF[] points = GetLinePointsInContentSpace();
            SizeF originalSize = this.Size;

            // update the size of selection coordinates
            if (size != originalSize)
            {
                // A zero original width or height keeps that axis unscaled, which avoids dividing
                // by zero for degenerate shapes such as a horizontal line.
                float widthRatio = originalSize.Width == 0 ? 1.0F : size.Width / originalSize.Width;
                float heightRatio = originalSize.Height == 0 ? 1.0F : size.Height / originalSize.Height;
                MathConstants.ScalePoints(points, widthRatio, heightRatio);
            }

            // apply the transform to the bounding box of the points
            MathConstants.TransformPoints(points, GetCenterRelativeToLocation(), rotation);
            // The location is shifted by the rotated center before translation, so the result
            // lines up with the rotation applied about the center.
            MathConstants.TransformPoints(points, GetMinDifference(location, rotation));

            // get bounding box for the points
            return MathConstants.GetBoundingBox(points);
        }


        /// <summary>
        /// Converts graphic data to a points in image space.
        /// </summary>
        /// <returns>
        /// An array of <see cref="PointF"/> that represents a points in image space.
        /// </returns>
        public PointF[] GetLinePointsInImageSpace()
        {
            PointF[] res = GetLinePointsInContentSpace();

            // Rotation is applied about the content-space center before translating by the
            // unrotated location, so the order of these two transforms matters.
            MathConstants.TransformPoints(res, GetCenterRelativeToLocation(), Rotation);

            MathConstants.TransformPoints(res, GetLocationWithoutRotation());

            return res;
        }

        /// <summary>
        /// Converts graphic data to a points in content space.
        /// </summary>
        /// <returns>
        /// An array of <see cref="PointF"/> that represents a points in content space.
        /// </returns>
        public PointF[] GetLinePointsInContentSpace()
        {
            return Points.ToArray();
        }

        /// <summary>
        /// Gets the center point of this DICOM annotation relative to location.
        /// </summary>
        /// <returns>
        /// A <see cref="PointF"/> that represents the center of this DICOM annotation relative to location in image space.
        /// </returns>
        public override PointF GetCenterRelativeToLocation()
        {
            RectangleF bounds = MathConstants.GetBoundingBox(GetLinePointsInContentSpace());
            return new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        /// <summary>
        /// Changes the units of measure of DICOM annotation.
        /// </summary>
        /// <param name="newValue">New units of measure.</param>
        /// <param name="image">Raster image.</param>
        public override void ChangeUnitsOfMeasure(DicomUnitsOfMeasure newValue, VintasoftImage image)
        {
            // Returning early also keeps the base class from converting coordinates a second time
            // when the units are unchanged.
            if (newValue == UnitsOfMeasure)
                return;

            // The base call converts the geometry; this method then rescales only the extra values
            // the base does not know about.
            base.ChangeUnitsOfMeasure(newValue, image);

            BeginInit();

            try
            {
                float realImageWidth = (float)image.Width;
                float realImageHeight = (float)image.Height;
                // When the referenced image has a non-empty displayed area, its size is used as
                // the reference instead of the full image size.
                if (ReferencedImage != null &&
                    ReferencedImage.DisplayedArea != null &&
                    !ReferencedImage.DisplayedArea.IsEmpty)
                {
                    RectangleF boundingBox = ReferencedImage.DisplayedArea.GetBoundingBox();
                    realImageWidth = boundingBox.Width;
                    realImageHeight = boundingBox.Height;
                }


                float scaleX = 1.0F;
                float scaleY = 1.0F;


                // Converting to Pixel multiplies by the size and converting to Display divides by
                // it. For example, with a 512-wide area, 0.25 display units becomes 128 pixels.
                switch (newValue)
                {
                    case DicomUnitsOfMeasure.Pixel:
                        scaleX = realImageWidth;
                        scaleY = realImageHeight;

                        break;

                    case DicomUnitsOfMeasure.Display:
                        scaleX = 1.0F / realImageWidth;
                        scaleY = 1.0F / realImageHeight;
                        break;

                    case DicomUnitsOfMeasure.Matrix:
                        break;

                }

                // Nothing is rescaled when both factors are 1, which includes a Matrix target.
                if (scaleX != 1 || scaleY != 1)
                {
                    if (Rotatable)
                    {
                        // An empty rotation point is left as (0,0). Reading RotationPoint here and
                        // writing it back also pins it as fixed.
                        if (!RotationPoint.IsEmpty)
                        {
                            var point = RotationPoint;
                            point.X *= scaleX;
                            point.Y *= scaleY;
                            RotationPoint = point;
                        }
                    }
                    TextStyle textStyle = this.TextStyle;

                    // Derived types may return null for TextStyle, so this check is required.
                    if (textStyle != null)
                    {
                        // Zero offsets are skipped because scaling them would change nothing.
                        if (textStyle.ShadowOffsetX != 0)
                            textStyle.ShadowOffsetX *= scaleX;
                        if (textStyle.ShadowOffsetY != 0)
                            textStyle.ShadowOffsetY *= scaleY;
                    }
                }

            }
            finally
            {
                // EndInit runs even if the rescaling throws, so the init bracket is always closed.
                EndInit();
            }
        }

        /// <summary>
        /// Copies the annotation data to specified object.
        /// </summary>
        /// <param name="obj">An object to which need copy annotation.</param>
        public override void CopyTo(Imaging.Annotation.AnnotationData obj)
        {
            base.CopyTo(obj);

            DicomCompoundAnnotationDataBase annotation = obj as DicomCompoundAnnotationDataBase;
            if (annotation != null)
            {
                annotation.BeginInit();

                // The style is cloned so the two annotations never share a TextStyle instance.
                if (TextStyle != null)
                    annotation.TextStyle = (TextStyle)TextStyle.Clone();

                // Rotation is copied before the rotation point; a rotation point derived from the
                // points is not copied, so the target keeps deriving its own.
                annotation.Rotation = Rotation;
                if (useFixedRotationPoint)
                {
                    annotation.RotationPoint = new PointF(this.RotationPoint.X, this.RotationPoint.Y);
                }

                annotation.EndInit();
            }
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

            info.AddValue(DescriptionCategories.ROTATION_PROPERTY_NAME, Rotation);
            // The effective point is written even when it is only derived, so after a round trip
            // it comes back as a fixed point.
            info.AddValue(DescriptionCategories.ROTATION_POINT_PROPERTY_NAME, RotationPoint);
            info.AddValue(DescriptionCategories.TEXT_STYLE_PROPERTY_NAME, TextStyle);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="DicomCompoundAnnotationDataBase"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>True</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!base.IsDisposed)
            {
                if (disposing)
                {
                    // The style is detached only while the object is not yet disposed and only
                    // when called from Dispose, so this happens once.
                    DetachStyle(textStyle);
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Help methods

        /// <summary>
        /// Calculates the difference between the center and the specified location
        /// (relative to parent's rotation center).
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="rotation">The rotation.</param>
        /// <returns>The location shifted by the rotated center.</returns>
        private PointF GetMinDifference(PointF location, float rotation)
        {
            // At zero rotation the location is used unchanged.
            if (rotation == 0)
                return location;

            PointF center = MathConstants.GetRotatedPoint(PointF.Empty, GetCenterRelativeToLocation(), rotation);
            location.X -= center.X;
            location.Y -= center.Y;

            return location;
        }

        /// <summary>
        /// Validates DicomCompoundAnnotationDataBase. ROTATION_PROPERTY_NAME property can't be changed.
        /// </summary>
        void DicomGeometricPolygonAnnotationDataBase_PropertyChanging(object sender, ObjectPropertyChangingEventArgs e)
        {
            // Only rotation changes are cancelled; changes to any other property pass through.
            e.Cancel = e.PropertyName == DescriptionCategories.ROTATION_PROPERTY_NAME;
        }

        #endregion

    }
}
