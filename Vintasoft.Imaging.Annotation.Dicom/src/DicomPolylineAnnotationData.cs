using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.Serialization;

using Vintasoft.Imaging;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.Dicom;

using Core;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Class that implements polyline tag of DICOM annotation.
    /// </summary>
    [Serializable]
    public class DicomPolylineAnnotationData : DicomSimpleAnnotationDataBase
    {
        #region Fields


        /// <summary>
        /// Indicates whether lines of annotation are drawn with interpolation.
        /// </summary>
        bool _useInterpolation = false;

        /// <summary>
        /// Indicates whether this instance is closed figure.
        /// </summary>
        bool _isClosedFigure = false;

        #endregion



        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomPolylineAnnotationData"/> class.
        /// </summary>
        public DicomPolylineAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomPolylineAnnotationData"/> class using serialized data.
        /// </summary>
        /// <param name="info">The information about serialized data.</param>
        /// <param name="context">The context.</param>
        public DicomPolylineAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only the interpolation flag is read here, and its key must match the one written in
            // GetObjectData.
            UseInterpolation = info.GetBoolean("useInterpolation");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomPolylineAnnotationData"/> class
        /// using <see cref="DicomReferencedImage"/> and <see cref="DicomGraphicLayer"/>.
        /// </summary>
        /// <param name="referencedImage">Referenced image of DICOM annotation.</param>
        /// <param name="graphicLayer">Graphic layer of DICOM annotation.</param>
        internal DicomPolylineAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
            : base(referencedImage, graphicLayer)
        {
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets or sets whether lines of annotation are drawn with interpolation.
        /// </summary>
        /// <value>
        ///   <b>true</b> if lines of annotation are drawn with interpolation; otherwise, <b>false</b>.
        /// </value>
        [DefaultValue(false)]
        [Description("Indicates whether lines of annotation are drawn with interpolation.")]
        [Category("Dicom")]
        public bool UseInterpolation
        {
            get
            {
                return _useInterpolation;
            }
            set
            {
                if (_useInterpolation != value)
                {
                    // The change is first offered to handlers, which may cancel it.
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("UseInterpolation", UseInterpolation, value);
                    if (OnPropertyChanging(e))
                    {
                        // The value is taken from e.NewValue, so a changing handler can substitute
                        // a different value.
                        _useInterpolation = ((bool)e.NewValue);
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether this instance is closed figure.
        /// </summary>
        [Description("Indicates whether this instance is closed figure.")]
        [Category("Dicom")]
        [DefaultValue(false)]
        public virtual bool IsClosedFigure
        {
            get
            {
                return _isClosedFigure;
            }
            set
            {
                if (_isClosedFigure != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("IsClosedFigure", IsClosedFigure, value);
                    if (OnPropertyChanging(e))
                    {
                        // This is applied only if no handler cancelled the change.
                        _isClosedFigure = value;
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets graphic data.
        /// </summary>
        /// <value>
        /// Control points, which defines graphic data of DICOM annotation object.
        /// </value>
        [Category("Dicom")]
        [Description("Graphic data.")]
        public override PointF[] GraphicData
        {
            get
            {
                // When there are no points, the result is an empty array, never null.
                if (Points == null)
                    return new PointF[0];

                // Stored points are relative to Location and are made absolute on a copy. For
                // example, Location (5,5) and stored point (0,0) give (5,5).
                PointF[] graphicData = Points.ToArray();

                // move graphic data relative to location
                MathConstants.OffsetPoints(graphicData, Location.X, Location.Y);

                if (IsClosedFigure)
                {
                    // A closed figure with a single point gets no closing point.
                    if (graphicData.Length > 1)
                    {
                        PointF[] newGraphicData = graphicData;
                        graphicData = new PointF[newGraphicData.Length + 1];
                        Array.Copy(newGraphicData, graphicData, newGraphicData.Length);
                        // The first point is repeated at the end, so a closed 3-vertex figure is
                        // returned as 4 points. The setter strips this point again, so a
                        // get-then-set round trip keeps the same vertices.
                        graphicData[graphicData.Length - 1] = new PointF(newGraphicData[0].X, newGraphicData[0].Y);
                    }
                }
                return graphicData;
            }
            set
            {
                // A null array throws; an empty or one-point array is accepted and is treated as
                // open.
                if (value == null)
                    throw new ArgumentNullException();

                PointF[] graphicData = (PointF[])value.Clone();

                // check whether polyline annotation is closed figure
                if (graphicData.Length > 1)
                {
                    // Closure is detected by exact float equality of the first and last points;
                    // endpoints that are nearly equal are treated as open.
                    PointF startPoint = graphicData[0];
                    PointF endPoint = graphicData[graphicData.Length - 1];
                    IsClosedFigure = startPoint.X == endPoint.X && startPoint.Y == endPoint.Y;
                    if (IsClosedFigure)
                    {
                        // The repeated closing point is dropped, so each vertex is stored only
                        // once; the getter adds it back.
                        PointF[] newGraphicData = graphicData;
                        graphicData = new PointF[newGraphicData.Length - 1];
                        Array.Copy(newGraphicData, graphicData, graphicData.Length);
                    }
                }
                else
                    IsClosedFigure = false;

                // IsClosedFigure has already been updated at this point, even if the change below
                // is cancelled.
                ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("GraphicData", GraphicData, value);
                if (OnPropertyChanging(e))
                {
                    // Location becomes the top-left of the points' bounding box, and the points
                    // are stored relative to it. For example, (10,10) and (20,30) give Location
                    // (10,10), Size 10x20 and stored points (0,0) and (10,20).
                    RectangleF rect = MathConstants.GetBoundingBox(graphicData);
                    Size = rect.Size;
                    Location = rect.Location;
                    MathConstants.OffsetPoints(graphicData, -Location.X, -Location.Y);
                    // The offset must use the Location just assigned; reordering these lines would
                    // store points against the previous Location.
                    Points.ClearAndAddRange(graphicData);
                    OnPropertyChanged(e.ToChangedEventArgs());
                }
            }
        }

        #endregion



        #region Methods

        #region PUBLIC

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
            // The base copies the shared state first; only the interpolation flag is added here.
            base.CopyTo(obj);
            DicomPolylineAnnotationData destination = obj as DicomPolylineAnnotationData;
            if (destination != null)
            {
                destination.UseInterpolation = this.UseInterpolation;
            }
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

            // The key must match the one read in the serialization constructor.
            info.AddValue("useInterpolation", this.UseInterpolation);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // Cloning relies entirely on CopyTo for state.
            DicomPolylineAnnotationData imageTag = new DicomPolylineAnnotationData();
            this.CopyTo(imageTag);
            return imageTag;
        }

        #endregion

        #endregion
    }
}
