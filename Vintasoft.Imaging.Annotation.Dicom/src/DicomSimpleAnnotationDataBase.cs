using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

using Core;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    #region Dicom Annotation Data

    #region DicomSimpleAnnotationDataBase

    /// <summary>
    /// Defines a base class for DICOM annotations, that contains
    /// one or more points.
    /// </summary>
    public abstract class DicomSimpleAnnotationDataBase : DicomAnnotationData
    {
        #region Fields

        LineStyle lineStyle;
        bool graphicFilled;
        FillStyle fillStyle;

        AnnotationPointCollection points = new AnnotationPointCollection();
        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomSimpleAnnotationDataBase"/> class.
        /// </summary>
        public DicomSimpleAnnotationDataBase()
        {
            LineStyle = new LineStyle();
            FillStyle = new FillStyle();
            // Any change to the point collection is reported as a change to the "View" property,
            // with no old or new values.
            points.Changed += delegate(object sender, CollectionChangeEventArgs<PointF> e)
            {
                OnPropertyChanged(new ObjectPropertyChangedEventArgs("View", null, null));
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomSimpleAnnotationDataBase"/> class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public DicomSimpleAnnotationDataBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Setting GraphicData also sets Size and Location from the bounding box of the
            // deserialized points. This step runs before the styles below are set.
            GraphicData = (PointF[])info.GetValue("GraphicData", typeof(PointF[]));
            GraphicFilled = info.GetBoolean("GraphicFilled");
            FillStyle = (FillStyle)info.GetValue("FillStyle", typeof(FillStyle));
            LineStyle = (LineStyle)info.GetValue("LineStyle", typeof(LineStyle));
            points.Changed += delegate(object sender, CollectionChangeEventArgs<PointF> e)
            {
                OnPropertyChanged(new ObjectPropertyChangedEventArgs("View", null, null));
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomSimpleAnnotationDataBase"/> class.
        /// </summary>
        /// <param name="referencedImage">A dicom referenced image object.</param>
        /// <param name="layer">Layer.</param>
        internal DicomSimpleAnnotationDataBase(Vintasoft.Imaging.Codecs.ImageFiles.Dicom.DicomReferencedImage referencedImage, DicomGraphicLayer layer)
            : base(referencedImage, layer)
        {
            LineStyle = new LineStyle();
            FillStyle = new FillStyle();
            // This constructor subscribes the same "View" notification as the parameterless one
            // and the serialization constructor.
            points.Changed += delegate(object sender, CollectionChangeEventArgs<PointF> e)
            {
                OnPropertyChanged(new ObjectPropertyChangedEventArgs("View", null, null));
            };
        }
        #endregion



        #region Properties

        /// <summary>
        /// Gets or sets graphic data.
        /// </summary>
        [Category("Dicom")]
        [Description("Graphic data.")]
        virtual public PointF[] GraphicData
        {
            get
            {
                if (points == null)
                    return new PointF[0];

                // Points are stored relative to Location. The getter returns a copy shifted back
                // to absolute coordinates, so changing the returned array does not affect the
                // annotation.
                PointF[] newPoints = points.ToArray();
                MathConstants.Offset(newPoints, Location.X, Location.Y);
                return newPoints;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("GraphicData", GraphicData, value);
                if (OnPropertyChanging(e))
                {
                    // This local hides the field, and the array passed in is offset in place, so
                    // the caller's array is modified.
                    PointF[] points = value;

                    RectangleF bounds = MathConstants.GetBoundingBox(points);

                    // Size is assigned before the points are replaced, so the Size setter rescales
                    // the old stored points. They are then cleared, because the new relative
                    // points replace them.
                    Size = bounds.Size;
                    Location = MathConstants.GetLocation(bounds);

                    // The points are shifted so that the bounding box's top-left becomes the
                    // origin. For example, (10,20) and (30,50) with Location (10,20) are stored as
                    // (0,0) and (20,30).
                    MathConstants.Offset(points, -Location.X, -Location.Y);
                    this.points.ClearAndAddRange(points);
                    OnPropertyChanged(e.ToChangedEventArgs());
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of annotation.
        /// </summary>
        public override SizeF Size
        {
            get
            {
                if (points == null)
                    return SizeF.Empty;
                else
                    // get size of points
                    return MathConstants.GetBoundingBox(points.ToArray()).Size;
            }
            set
            {
                if (!Resizeable)
                    return;

                // Negative dimensions are made positive, so a width of -40 is treated as 40.
                if (value.Width < 0)
                {
                    value.Width = -value.Width;
                }
                if (value.Height < 0)
                {
                    value.Height = -value.Height;
                }

                SizeF oldSize = Size;

                ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("Size", oldSize, value);
                if (OnPropertyChanging(e))
                {
                    // get new size
                    value = (SizeF)e.NewValue;
                    // A zero-sized side cannot be scaled, so its factor stays 1. A degenerate line
                    // therefore keeps width 0 whatever width is requested.
                    float zoomFactorWidth = oldSize.Width == 0 ? 1.0f : value.Width / oldSize.Width;
                    float zoomFactorHeight = oldSize.Height == 0 ? 1.0f : value.Height / oldSize.Height;
                    // The points are scaled about the origin of the stored coordinates, the
                    // top-left of the annotation. For example, a width change from 20 to 40 gives
                    // a factor of 2, so x=5 becomes 10.
                    if (zoomFactorWidth != 1 || zoomFactorHeight != 1)
                    {
                        PointF[] points = Points.ToArray();
                        // zoom points
                        MathConstants.Zoom(points, zoomFactorWidth, zoomFactorHeight);
                        Points.ClearAndAddRange(points);

                        OnPropertyChanged(new ObjectPropertyChangedEventArgs("Size", oldSize, Size));
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets line style.
        /// </summary>
        [Category("Dicom")]
        [Description("Line style.")]
        public virtual LineStyle LineStyle
        {
            get
            {
                return lineStyle;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // The comparison here is by reference, so assigning the same style instance again
                // does nothing and raises no events.
                if (lineStyle != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("LineStyle", LineStyle, value);
                    if (OnPropertyChanging(e))
                    {
                        // The old style is detached before the new one is attached, so that events
                        // from the replaced style no longer reach this annotation.
                        DetachStyle(lineStyle);
                        lineStyle = value;
                        AttachStyle(lineStyle);
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating that graphic is filled.
        /// </summary>
        [Category("Dicom")]
        [Description("Graphic is filled.")]
        public virtual bool GraphicFilled
        {
            get
            {
                return graphicFilled;
            }
            set
            {
                if (graphicFilled != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("GraphicFilled", GraphicFilled, value);
                    if (OnPropertyChanging(e))
                    {
                        graphicFilled = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets fill style.
        /// </summary>
        [Category("Dicom")]
        [Description("Fill style.")]
        public virtual FillStyle FillStyle
        {
            get
            {
                return fillStyle;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (fillStyle != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("FillStyle", FillStyle, value);
                    if (OnPropertyChanging(e))
                    {
                        DetachStyle(fillStyle);
                        fillStyle = value;
                        AttachStyle(fillStyle);
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether annotation is horizontally mirrored after rotation to a multiple of 90 degrees.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public override bool HorizontalMirrored
        {
            get
            {
                return base.HorizontalMirrored;
            }
            set
            {
                // The points are flipped about x=0, then flipped back when the flag does not
                // change. The points are negated only when the mirror state actually toggles.
                bool oldHorMirrored = base.HorizontalMirrored;
                PointF[] points = Points.ToArray();
                MathConstants.Zoom(points, -1f, 1f);
                Points.ClearAndAddRange(points);
                base.HorizontalMirrored = value;
                if (oldHorMirrored == value)
                {
                    points = Points.ToArray();
                    MathConstants.Zoom(points, -1f, 1f);
                    Points.ClearAndAddRange(points);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether annotation is vertically mirrored after rotation to a multiple of 90 degrees.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public override bool VerticalMirrored
        {
            get
            {
                return base.VerticalMirrored;
            }
            set
            {
                // This is the same double-flip pattern as the horizontal case, applied to y.
                bool oldVertMirrored = base.VerticalMirrored;
                PointF[] points = Points.ToArray();
                MathConstants.Zoom(points, 1f, -1f);
                Points.ClearAndAddRange(points);
                base.VerticalMirrored = value;
                if (oldVertMirrored == value)
                {
                    points = Points.ToArray();
                    MathConstants.Zoom(points, 1f, -1f);
                    Points.ClearAndAddRange(points);
                }
            }
        }


        /// <summary>
        /// Gets points of annotation in the DICOM matrix units.
        /// </summary>
        [Description("The points of annotation.")]
        [Browsable(false)]
        public AnnotationPointCollection Points
        {
            get
            {
                return points;
            }
        }

        /// <summary>
        /// Gets a rotation angle of the annotation in degrees.
        /// </summary>
        [Browsable(false)]
        public override float Rotation
        {
            get
            {
                // Rotation is always 0 and assignments are ignored, because these annotations do
                // not rotate.
                return 0.0f;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets a value indicating whether annotation supports rotation.
        /// </summary>
        [Browsable(false)]
        public override bool Rotatable
        {
            get
            {
                return false;
            }
        }
        #endregion



        #region Methods

        /// <summary>
        /// Returns a bounding box with specified size, rotation, and location.
        /// </summary>
        /// <param name="location">The location of the top-left corner of the bounding box.</param>
        /// <param name="size">The size of the bounding box.</param>
        /// <param name="rotation">The rotation (in degrees) of bounding box around the center point.</param>
        /// <returns>
        /// Bounding rectangle.
        /// </returns>
        /// <remarks>
        /// If width parameter of size is greater than 0, the bounding box will have the same direction
        /// as annotation, otherwise the bounding box will have opposite direction. The rotation value
        /// is not applied because the annotation does not support rotation.
        /// </remarks>
        public override RectangleF GetBoundingBox(PointF location, SizeF size, float rotation)
        {
            PointF[] points = Points.ToArray();
            SizeF imageSize = Size;
            // This uses the same zero-size rule as the Size setter, then offsets the points by
            // location and returns their bounds. The rotation argument is ignored.
            if (size != imageSize)
            {
                float zoomFactorWidth = imageSize.Width == 0 ? 1.0f : size.Width / imageSize.Width;
                float zoomFactorHeight = imageSize.Height == 0 ? 1.0f : size.Height / imageSize.Height;
                MathConstants.Zoom(points, zoomFactorWidth, zoomFactorHeight);
            }
            MathConstants.Offset(points, location);
            return MathConstants.GetBoundingBox(points);
        }

        /// <summary>
        /// Changes the units of measure of properties of this annotation.
        /// </summary>
        /// <param name="newValue">New units of measure.</param>
        /// <param name="image">The image.</param>
        /// <exception cref="ArgumentNullException"><paramref name="image"/> is null.</exception>
        public override void ChangeUnitsOfMeasure(DicomUnitsOfMeasure newValue, Vintasoft.Imaging.VintasoftImage image)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            if (newValue != UnitsOfMeasure)
            {
                BeginInit();
                try
                {
                    // get size of the image
                    float width = image.Width;
                    float height = image.Height;

                    // A non-empty displayed area replaces the image size as the reference extent
                    // for the conversion.
                    if (ReferencedImage != null &&
                        ReferencedImage.DisplayedArea != null &&
                        !ReferencedImage.DisplayedArea.IsEmpty)
                    {
                        RectangleF boundingBox = ReferencedImage.DisplayedArea.GetBoundingBox();
                        width = boundingBox.Width;
                        height = boundingBox.Height;
                    }

                    float zoomFactorWidth = 1.0f;
                    float zoomFactorHeight = 1.0f;

                    PointF[] points;
                    LineStyle ls;

                    switch (newValue)
                    {
                        case DicomUnitsOfMeasure.Pixel:

                            // Points are multiplied by the extent, so display units become pixels.
                            // For example, 0.5 with a width of 512 gives 256. Conversions are
                            // assumed to start from display units.
                            zoomFactorWidth = width;
                            zoomFactorHeight = height;

                            break;

                        case DicomUnitsOfMeasure.Display:

                            // Points are divided by the extent, taking pixels to display units.
                            // For example, 256 with a width of 512 gives 0.5.
                            zoomFactorWidth = (float)(1 / width);
                            zoomFactorHeight = (float)(1 / height);

                            break;

                        case DicomUnitsOfMeasure.Matrix:

                            break;
                    }

                    // Matrix leaves both factors at 1, so only the units flag changes.
                    UnitsOfMeasure = newValue;

                    if (zoomFactorWidth != 1.0f || zoomFactorHeight != 1.0f)
                    {
                        // change units of points
                        points = GraphicData;
                        MathConstants.Zoom(points, zoomFactorWidth, zoomFactorHeight);
                        GraphicData = points;

                        // change line style
                        ls = LineStyle;
                        if (ls != null)
                        {
                            // Line thickness scales with the horizontal factor only, while the
                            // shadow offsets scale per axis.
                            ls.LineThickness = ls.LineThickness * zoomFactorWidth;
                            if (ls.ShadowOffsetX != 0)
                            {
                                ls.ShadowOffsetX = ls.ShadowOffsetX * zoomFactorWidth;
                            }
                            if (ls.ShadowOffsetY != 0)
                            {
                                ls.ShadowOffsetY = ls.ShadowOffsetY * zoomFactorHeight;
                            }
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
        /// Copies the properties of this object to the specified object.
        /// </summary>
        /// <param name="obj">The object where properties should be copied.</param>
        public override void CopyTo(AnnotationData obj)
        {
            base.CopyTo(obj);

            // if specified object is DicomSimpleAnnotationDataBase data
            DicomSimpleAnnotationDataBase annotatonData = obj as DicomSimpleAnnotationDataBase;
            if (annotatonData != null)
            {
                // The copy runs between BeginInit and EndInit, and the styles are cloned, so the
                // target never shares style instances with the source.
                annotatonData.BeginInit();

                // copy style
                if (GraphicData != null)
                    annotatonData.GraphicData = (PointF[])GraphicData.Clone();
                if (LineStyle != null)
                    annotatonData.LineStyle = (LineStyle)LineStyle.Clone();
                if (FillStyle != null)
                    annotatonData.FillStyle = (FillStyle)FillStyle.Clone();
                annotatonData.GraphicFilled = GraphicFilled;

                annotatonData.EndInit();
            }
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data 
        /// needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/>
        /// to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
            info.AddValue("GraphicData", GraphicData);
            info.AddValue("GraphicFilled", GraphicFilled);
            info.AddValue("FillStyle", FillStyle);
            info.AddValue("LineStyle", LineStyle);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> to release both managed and unmanaged resources; 
        /// <b>false</b> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    DetachStyle(fillStyle);
                    DetachStyle(lineStyle);
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion

    #endregion
}
