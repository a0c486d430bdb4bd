using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.Serialization;

using Vintasoft.Imaging;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Class that implements text annotation of DICOM annotation.
    /// </summary>
    [Serializable]
    public class DicomTextAnnotationData : DicomAnnotationData
    {
        #region Fields

        /// <summary>
        /// Text style is used during drawing of annotation.
        /// </summary>
        TextStyle _textStyle = null;

        /// <summary>
        /// Text of DICOM annotation.
        /// </summary>
        string _textValue = string.Empty;

        /// <summary>
        /// The text bounding box top-left hand corner point,
        /// specified in <see cref="AnnotationData.UnitsOfMeasure"/> coordinate system.
        /// </summary>
        PointF _boundingBoxTextTopLeft = Point.Empty;

        /// <summary>
        /// The text bounding box bottom-right hand corner point,
        /// specified in <see cref="AnnotationData.UnitsOfMeasure"/> coordinate system.
        /// </summary>
        PointF _boundingBoxTextBottomRight = Point.Empty;

        /// <summary>
        /// Horizontal justification of the text that is rendered within the bounding box.
        /// </summary>
        HorizontalAlignment _boundingBoxTextHorizontalJustification;

        /// <summary>
        /// Units of measure of text anchor point.
        /// </summary>
        DicomUnitsOfMeasure _anchorPointUnitOfMeasure;

        /// <summary>
        /// Text anchor point, relative to the referenced SOP instance.
        /// </summary>
        PointF _anchorPoint = Point.Empty;

        /// <summary>
        /// Indicates whether text anchor point is visible.
        /// Text anchor point is specific to text annotation.
        /// </summary>
        bool _anchorPointVisible = false;

        #endregion



        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomTextAnnotationData"/> class.
        /// </summary>
        public DicomTextAnnotationData()
            : base()
        {
            // Every instance starts with a style; deserialization and CopyTo may replace it
            // afterwards.
            TextStyle = new TextStyle();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomTextAnnotationData"/> class using serialized data.
        /// </summary>
        /// <param name="info">The information about serialized data.</param>
        /// <param name="context">The context.</param>
        public DicomTextAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These keys must match the ones written in GetObjectData.
            UnformattedTextValue = info.GetString("textValue");
            this.TextStyle = (TextStyle)info.GetValue("textStyle", typeof(TextStyle));
            // Each corner setter recomputes Location and Size from both corners. Top-left is
            // applied against the bottom-right derived from the current Location and Size, and the
            // second call then completes the box.
            BoundingBoxTopLeftHandCorner = (PointF)info.GetValue("boundingBoxTextTopLeft", typeof(PointF));
            BoundingBoxBottomRightHandCorner = (PointF)info.GetValue("boundingBoxTextBottomRight", typeof(PointF));            
            BoundingBoxTextHorizontalJustification =
                (HorizontalAlignment)info.GetValue("boundingBoxTextHorizontalJustification", typeof(HorizontalAlignment));
            AnchorPointUnitOfMeasure = (DicomUnitsOfMeasure)info.GetValue("anchorPointUnitOfMeasure", typeof(DicomUnitsOfMeasure));
            AnchorPoint = (PointF)info.GetValue("anchorPoint", typeof(PointF));
            AnchorPointVisibility = info.GetBoolean("anchorPointVisible");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomTextAnnotationData"/> class
        /// using <see cref="DicomReferencedImage"/> and <see cref="DicomGraphicLayer"/>.
        /// </summary>
        /// <param name="referencedImage">Referenced image of DICOM annotation.</param>
        /// <param name="graphicLayer">Graphic layer of DICOM annotation.</param>
        internal DicomTextAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
            : base(referencedImage, graphicLayer)
        {
            // This gives the same default style as the public constructor.
            this.TextStyle = new TextStyle();
        }

        #endregion



        #region Properties
        #region PUBLIC

        /// <summary>
        /// Gets or sets units of measure of annotation.
        /// </summary>
        /// <value>
        /// Units of measure of annotation.
        /// </value>
        [Description("Units of measure of annotation.")]
        [Category("Dicom")]
        public override DicomUnitsOfMeasure UnitsOfMeasure
        {
            get
            {
                return base.UnitsOfMeasure;
            }
            set
            {
                base.UnitsOfMeasure = value;
                // The cached corners are refreshed after the unit change, so they reflect the
                // current Location and Size.
                CalculateLocation(out _boundingBoxTextTopLeft, out _boundingBoxTextBottomRight);

            }
        }

        /// <summary>
        /// Gets or sets text of annotation.
        /// </summary>
        /// <value>
        /// Text of annotation.
        /// </value>
        [Category("Dicom")]
        [Description("Text of annotation.")]
        public string UnformattedTextValue
        {
            get
            {
                return _textValue;
            }
            set
            {
                // The check guards the field, not the incoming value, so a null value can still be
                // stored.
                if (_textValue == null)
                    _textValue = string.Empty;
                if (_textValue != value)
                {
                    // The event is raised with the name "TextValue", not the property name;
                    // handlers must match that string.
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("TextValue", UnformattedTextValue, value);
                    if (OnPropertyChanging(e))
                    {
                        _textValue = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets style of text.
        /// </summary>
        /// <value>
        /// Style of text.
        /// </value>
        [Description("Style of text.")]
        [Category("Dicom")]
        public TextStyle TextStyle
        {
            get
            {
                return _textStyle;
            }
            set
            {
                // The cast to object forces a reference comparison, so a distinct but equal style
                // object still replaces the current one.
                if ((object)_textStyle != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("TextStyle", this.TextStyle, value);
                    if (OnPropertyChanging(e))
                    {
                        // The old style is detached before the new one is attached, so events from
                        // the replaced style stop reaching this object.
                        DetachStyle(_textStyle);
                        _textStyle = value;
                        AttachStyle(_textStyle);
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets top-left point of annotation.
        /// </summary>
        /// <value>
        /// Top-left point of annotation.
        /// </value>
        /// <remarks>
        /// This property changes <see cref="AnnotationData.Location"/>, <see cref="AnnotationData.Size"/>
        /// and mirroring of annotation.
        /// </remarks>
        [Description("Top-left point of annotation.")]
        [Category("Dicom")]
        [TypeConverter(typeof(Vintasoft.Imaging.TypeConverters.PointFConverter))]
        public PointF BoundingBoxTopLeftHandCorner
        {
            get
            {
                // The corners are always recomputed from Location, Size and mirroring, and both
                // cached fields are overwritten on each read.
                CalculateLocation(out _boundingBoxTextTopLeft, out _boundingBoxTextBottomRight);
                return _boundingBoxTextTopLeft;
            }
            set
            {
                // This reading also refreshes _boundingBoxTextBottomRight, which the recalculation
                // below uses as the opposite corner.
                if (BoundingBoxTopLeftHandCorner != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("BoundingBoxTextTopLeft", BoundingBoxTopLeftHandCorner, value);
                    if (OnPropertyChanging(e))
                    {
                        _boundingBoxTextTopLeft = value;
                        CalculateLocation(_boundingBoxTextTopLeft, _boundingBoxTextBottomRight);
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets bottom-right point of annotation.
        /// </summary>
        /// <value>
        /// Bottom-right point of annotation.
        /// </value>
        /// <remarks>
        /// This property changes <see cref="AnnotationData.Location"/>, <see cref="AnnotationData.Size"/>
        /// and mirroring of annotation.
        /// </remarks>
        [Category("Dicom")]
        [TypeConverter(typeof(Vintasoft.Imaging.TypeConverters.PointFConverter))]
        [Description("Bottom-right point of annotation.")]
        public PointF BoundingBoxBottomRightHandCorner
        {
            get
            {
                CalculateLocation(out _boundingBoxTextTopLeft, out _boundingBoxTextBottomRight);
                return _boundingBoxTextBottomRight;
            }
            set
            {
                if (BoundingBoxBottomRightHandCorner != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("BoundingBoxTextBottomRight", BoundingBoxBottomRightHandCorner, value);
                    if (OnPropertyChanging(e))
                    {
                        _boundingBoxTextBottomRight = value;
                        // _boundingBoxTextTopLeft was refreshed by the getter call in the
                        // comparison above.
                        CalculateLocation(_boundingBoxTextTopLeft, _boundingBoxTextBottomRight);
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets horizontal justification of text.
        /// </summary>
        /// <value>
        /// Horizontal justification of text.
        /// </value>
        [Description("Horizontal justification of text.")]
        [Category("Dicom")]
        public HorizontalAlignment BoundingBoxTextHorizontalJustification
        {
            get
            {
                return _boundingBoxTextHorizontalJustification;
            }
            set
            {
                if (_boundingBoxTextHorizontalJustification != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("BoundingBoxTextHorizontalJustification", BoundingBoxTextHorizontalJustification, value);
                    if (OnPropertyChanging(e))
                    {
                        _boundingBoxTextHorizontalJustification = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets anchor point unit of measure.
        /// </summary>
        /// <value>
        /// Anchor point unit of measure.
        /// </value>
        [Category("Dicom")]
        [Description("Anchor point unit of measure.")]
        [ReadOnly(true)]
        public DicomUnitsOfMeasure AnchorPointUnitOfMeasure
        {
            get
            {
                return _anchorPointUnitOfMeasure;
            }
            set
            {
                if (_anchorPointUnitOfMeasure != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("AnchorPointUnitOfMeasure", AnchorPointUnitOfMeasure, value);
                    if (OnPropertyChanging(e))
                    {
                        _anchorPointUnitOfMeasure = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets anchor point.
        /// </summary>
        /// <value>
        /// Anchor point.
        /// </value>
        [Description("Anchor point.")]
        [TypeConverter(typeof(Vintasoft.Imaging.TypeConverters.PointFConverter))]
        [Category("Dicom")]
        public PointF AnchorPoint
        {
            get
            {
                return _anchorPoint;
            }
            set
            {
                if (_anchorPoint != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("AnchorPoint", AnchorPoint, value);
                    if (OnPropertyChanging(e))
                    {
                        _anchorPoint = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets visibility of anchor point.
        /// </summary>
        /// <value>
        /// True if anchor point is visible; otherwise, false.
        /// </value>
        [Category("Dicom")]
        [Description("Visibility of anchor point.")]
        public bool AnchorPointVisibility
        {
            get
            {
                return _anchorPointVisible;
            }
            set
            {
                if (_anchorPointVisible != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("AnchorPointVisibility", AnchorPointVisibility, value);
                    if (OnPropertyChanging(e))
                    {
                        _anchorPointVisible = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets rotation of annotation.
        /// </summary>
        /// <value>
        /// Rotation of annotation data in degrees.
        /// </value>
        [Browsable(false)]
        public override float Rotation
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets that this annotation can be rotated by user.
        /// </summary>
        /// <value>
        /// True if user can rotate annotation. Otherwise, false.
        /// </value>
        [Browsable(false)]
        public override bool Rotatable
        {
            get
            {
                return false;
            }
        }

        #endregion
        #endregion



        #region Methods
        #region PUBLIC

        /// <summary>
        /// Changes the units of measure of DICOM annotation and coordinates of all points of DICOM annotation.
        /// </summary>
        /// <param name="newUnitOfMeasure">New unit of measure of DICOM annotation.</param>
        /// <param name="image">An image associated with this annotation.</param>
        /// <exception cref="ArgumentNullException">Parameter <b>image</b> is null.</exception>
        public override void ChangeUnitsOfMeasure(DicomUnitsOfMeasure newUnitOfMeasure, VintasoftImage image)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            if (newUnitOfMeasure != UnitsOfMeasure)
            {
                // Changes are batched between BeginInit and EndInit; EndInit runs in finally, so
                // an exception does not leave the batch open.
                BeginInit();
                try
                {
                    float newDisplayAreaWidth = image.Width;
                    float newDisplayAreaHeight = image.Height;
                    // A non-empty displayed area takes the place of the image size as the scale
                    // basis.
                    if (ReferencedImage != null && ReferencedImage.DisplayedArea != null && !ReferencedImage.DisplayedArea.IsEmpty)
                    {
                        RectangleF rect = ReferencedImage.DisplayedArea.GetBoundingBox();
                        newDisplayAreaWidth = rect.Width;
                        newDisplayAreaHeight = rect.Height;
                    }

                    float 
                        // changing of X coordinate
                        xCoefficient = 1.0f,
                        // changing of Y coordinate
                        yCoefficient = 1.0f;
                    // Pixel multiplies by the area size and Display divides by it. For example,
                    // with a width of 512, a Display X of 0.25 becomes Pixel X 128, and back
                    // again.
                    switch (newUnitOfMeasure)
                    {
                        case DicomUnitsOfMeasure.Pixel:
                            xCoefficient = newDisplayAreaWidth;
                            yCoefficient = newDisplayAreaHeight;
                            break;
                        case DicomUnitsOfMeasure.Display:
                            xCoefficient = 1.0f / newDisplayAreaWidth;
                            yCoefficient = 1.0f / newDisplayAreaHeight;
                            break;
                            // in Matrix mode image width and height do not change
                        case DicomUnitsOfMeasure.Matrix:
                        // Matrix and any other unit keep both coefficients at 1, so no coordinates
                        // are rescaled.
                        default:
                            break;
                    }
                    // The units are switched before rescaling; the UnitsOfMeasure setter refreshes
                    // the cached corners.
                    UnitsOfMeasure = newUnitOfMeasure;
                    if (xCoefficient != 1.0f || yCoefficient != 1.0f)
                    {
                        // Top-left is set first, against the old bottom-right. Setting
                        // bottom-right afterwards completes the scaled box.
                        PointF point = BoundingBoxTopLeftHandCorner;
                        point.X *= xCoefficient;
                        point.Y *= yCoefficient;
                        BoundingBoxTopLeftHandCorner = point;

                        point = BoundingBoxBottomRightHandCorner;
                        point.X *= xCoefficient;
                        point.Y *= yCoefficient;
                        BoundingBoxBottomRightHandCorner = point;

                        TextStyle titleStyle = TextStyle;
                        if (titleStyle != null)
                        {
                            // Shadow offsets are in the same units, so they are scaled with the
                            // corners; zero offsets are left untouched.
                            if (titleStyle.ShadowOffsetX != 0.0f)
                                titleStyle.ShadowOffsetX *= xCoefficient;
                            if (titleStyle.ShadowOffsetY != 0.0f)
                                titleStyle.ShadowOffsetY *= yCoefficient;
                        }
                    }
                }
                finally
                {
                    EndInit();
                }
            }
        }

        /// <summary>
        /// Copies data into the specified data object.
        /// </summary>
        /// <param name="obj"> A data object into which this data object is copied.</param>
        /// <exception cref="ArgumentNullException">Parameter <b>destinationObject</b> is null.</exception>
        /// <exception cref="ArgumentException">Parameter <b>destinationObject</b> is not an annotation tag.</exception>
        /// <remarks>
        /// This method is used in derived classes for copying own fields.
        /// </remarks>
        public override void CopyTo(AnnotationData obj)
        {
            base.CopyTo(obj);
            DicomTextAnnotationData destination = obj as DicomTextAnnotationData;
            if (destination != null)
            {
                destination.UnformattedTextValue = this.UnformattedTextValue;
                // The style is cloned so that the copies do not share one style object. With a
                // null source style, the destination keeps its own style.
                if (this.TextStyle != null)
                    destination.TextStyle = (TextStyle)this.TextStyle.Clone();
                // Top-left is copied before bottom-right, for the same ordering reason as in the
                // serialization constructor.
                destination.BoundingBoxTopLeftHandCorner = new PointF(BoundingBoxTopLeftHandCorner.X, BoundingBoxTopLeftHandCorner.Y);
                destination.BoundingBoxBottomRightHandCorner = new PointF(BoundingBoxBottomRightHandCorner.X, BoundingBoxBottomRightHandCorner.Y);
                destination.BoundingBoxTextHorizontalJustification = this.BoundingBoxTextHorizontalJustification;
                destination.AnchorPointUnitOfMeasure = this.AnchorPointUnitOfMeasure;
                destination.AnchorPoint = new PointF(this.AnchorPoint.X, this.AnchorPoint.Y);
                destination.AnchorPointVisibility = this.AnchorPointVisibility;
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            DicomTextAnnotationData imageTag = new DicomTextAnnotationData();
            this.CopyTo(imageTag);
            return imageTag;
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The style is detached only on the first dispose, and only when managed resources are
            // released.
            if (!base.IsDisposed)
            {
                if (disposing)
                {
                    DetachStyle(_textStyle);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the bounding rectangle of the annotation data.
        /// </summary>
        /// <param name="location">Location of annotation data.</param>
        /// <param name="size">Size of annotation data.</param>
        /// <param name="rotation">Rotation of annotation data.</param>
        /// <returns>
        /// Bounding rectangle of the annotation data.
        /// </returns>
        public override RectangleF GetBoundingBox(PointF location, SizeF size, float rotation)
        {
            // The box is centred on location. Rotation is ignored because Rotation is always 0.
            return new RectangleF(location.X - size.Width / 2, location.Y - size.Height / 2,
                size.Width, size.Height);
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object. 
        /// </summary>
        /// <param name="info">The the information about serialized data.</param>
        /// <param name="context">The context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
            info.AddValue("textValue", this.UnformattedTextValue);
            info.AddValue("textStyle", this.TextStyle);
            info.AddValue("boundingBoxTextTopLeft", this.BoundingBoxTopLeftHandCorner);
            info.AddValue("boundingBoxTextBottomRight", this.BoundingBoxBottomRightHandCorner);
            info.AddValue("boundingBoxTextHorizontalJustification", this.BoundingBoxTextHorizontalJustification);
            info.AddValue("anchorPointVisible", this.AnchorPointVisibility);
            info.AddValue("anchorPointUnitOfMeasure", this.AnchorPointUnitOfMeasure);
            info.AddValue("anchorPoint", this.AnchorPoint);
        }

        #endregion


        #region PRIVATE

        /// <summary>
        /// Calculates text bounding box top-left and bottom-right hand corner points
        /// using <see cref="AnnotationData.Location"/>, <see cref="AnnotationData.Size"/>,
        /// <see cref="AnnotationData.HorizontalMirrored"/> and
        /// <see cref="AnnotationData.VerticalMirrored"/> properties.
        /// </summary>
        /// <param name="topLeft">Top-left hand corner point.</param>
        /// <param name="bottomRight">Bottom-right hand corner point.</param>
        private void CalculateLocation(out PointF topLeft, out PointF bottomRight)
        {
            PointF location = this.Location;
            SizeF size = this.Size;
            // For example, Location (50,40) with Size 20x10 gives top-left (40,35) and
            // bottom-right (60,45).
            float 
                xTopLeft = location.X - size.Width / 2,
                yTopLeft = location.Y - size.Height / 2,
                xBottomRight = location.X + size.Width / 2,
                yBottomRight = location.Y + size.Height / 2;
            // When mirrored, the X values are swapped, so the top-left X lies to the right of the
            // bottom-right X.
            if (HorizontalMirrored)
            {
                float temp = xTopLeft;
                xTopLeft = xBottomRight;
                xBottomRight = temp;
            }
            if (VerticalMirrored)
            {
                float temp = yTopLeft;
                yTopLeft = yBottomRight;
                yBottomRight = temp;
            }
            topLeft = new PointF(xTopLeft, yTopLeft);
            bottomRight = new PointF(xBottomRight, yBottomRight);
        }

        /// <summary>
        /// Calculates <see cref="AnnotationData.Location"/> and <see cref="AnnotationData.Size"/> properties
        /// using specified <b>topLeft</b> and <b>bottomRight</b> points.
        /// </summary>
        /// <param name="topLeft">Top-left hand corner point.</param>
        /// <param name="bottomRight">Bottom-right hand corner point.</param>
        private void CalculateLocation(PointF topLeft, PointF bottomRight)
        {
            float
                xTopLeft = topLeft.X,
                yTopLeft = topLeft.Y,
                xBottomRight = bottomRight.X,
                yBottomRight = bottomRight.Y;

            // calculation of text annotation location
            PointF newLocation = new PointF((xTopLeft + xBottomRight) / 2, (yTopLeft + yBottomRight) / 2);
            // calculation of text width and height
            SizeF newSize = new SizeF(Math.Abs(xTopLeft - xBottomRight), Math.Abs(yTopLeft - yBottomRight));

            PointF oldLocation = Location;
            SizeF oldSize = Size;
            
            // When both Location and Size change, both are set, and each is set again if setting
            // the other altered it.
            if (oldLocation != newLocation && oldSize != newSize)
            {
                Size = newSize;
                Location = newLocation;
                if (Size != newSize)
                    Size = newSize;
                if (Location != newLocation)
                    Location = newLocation;
            }
            else
            {
                // At most one value differs here, so only that one is assigned.
                if (oldLocation != newLocation)
                    Location = newLocation;
                else if (oldSize != newSize)
                    Size = newSize;
            }

            // Mirroring comes from the corner order. For example, top-left X 60 and bottom-right X
            // 40 give HorizontalMirrored true with width 20.
            HorizontalMirrored = xTopLeft > xBottomRight;
            VerticalMirrored = yTopLeft > yBottomRight;
        }

        #endregion

        #endregion
    }
}
