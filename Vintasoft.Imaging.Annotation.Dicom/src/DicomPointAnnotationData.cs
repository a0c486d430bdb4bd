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
    /// Class that implements point tag of DICOM annotation.
    /// </summary>
    [Serializable]
    public class DicomPointAnnotationData : DicomSimpleAnnotationDataBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomPointAnnotationData"/> class.
        /// </summary>
        public DicomPointAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomPointAnnotationData"/> class using serialized data.
        /// </summary>
        /// <param name="info">The information about serialized data.</param>
        /// <param name="context">The context.</param>
        public DicomPointAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomPointAnnotationData"/> class
        /// using <see cref="DicomReferencedImage"/> and <see cref="DicomGraphicLayer"/>.
        /// </summary>
        /// <param name="referencedImage">Referenced image of DICOM annotation.</param>
        /// <param name="graphicLayer">Graphic layer of DICOM annotation.</param>
        internal DicomPointAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
            : base(referencedImage, graphicLayer)
        {
        }

        #endregion



        #region Properties

        /// <summary>
        /// Gets or sets graphic data.
        /// </summary>
        /// <value>
        /// Control points, which defines graphic data of DICOM annotation object.
        /// This array must always contain exactly 1 point.
        /// </value>
        [Description("Graphic data.")]
        [Category("Dicom")]
        public override PointF[] GraphicData
        {
            get
            {
                return base.GraphicData;
            }
            set
            {
                // A null array is rejected before the length check, so it raises
                // ArgumentNullException rather than ArgumentOutOfRangeException.
                if (value == null)
                    throw new ArgumentNullException();
                // A point mark holds exactly one point; an empty or multi-point array throws, and
                // only a valid array reaches the base setter.
                if (value.Length != 1)
                    throw new ArgumentOutOfRangeException();

                base.GraphicData = value;
            }
        }

        /// <summary>
        /// Gets or sets size of annotation data.
        /// </summary>
        /// <value>Size of annotation data.</value>
        /// <remarks>
        /// If <see cref="AnnotationData.Resizeable"/>
        /// property is <b>true</b>, annotation data can be resized.
        /// </remarks>
        [Browsable(false)]
        public override SizeF Size
        {
            // A point has no extent, so Size always reads as empty.
            get
            {
                return SizeF.Empty;
            }
            // Assigned sizes are discarded, so nothing can give the point an extent through Size.
            set
            {
            }
        }

        /// <summary>
        /// Gets whether an annotation data can be resized.
        /// </summary>
        /// <value>
        /// True if annotation data can be resized. Otherwise, false.
        /// </value>
        [Browsable(false)]
        public override bool Resizeable
        {
            get
            {
                // Always false; this matches the ignored Size setter and the fixed CanResize.
                return false;
            }
        }

        /// <summary>
        /// Gets or sets that this annotation can be resized by user.
        /// </summary>
        /// <value>
        /// True if user can resize annotation. Otherwise, false.
        /// </value>
        [Browsable(false)]
        public override bool CanResize
        {
            get
            {
                // Always false; assignments are ignored.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether annotation data is mirrored horizontally.
        /// </summary>
        /// <value>
        /// True if mirrored horizontally. Otherwise, false.
        /// </value>
        [Browsable(false)]
        public override bool HorizontalMirrored
        {
            get
            {
                // Mirroring has no meaning for a single point, so it always reads false and
                // assignments are ignored.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether annotation data is mirrored vertically.
        /// </summary>
        /// <value>
        /// True if mirrored vertically. Otherwise, false.
        /// </value>
        [Browsable(false)]
        public override bool VerticalMirrored
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets whether interior of closed graphics should be filled by <see cref="AnnotationData.FillStyle" />.
        /// </summary>
        [Browsable(false)]
        public override bool GraphicFilled
        {
            get
            {
                // A point has no interior, so filling is always off.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets style of the line, which is used for drawing of annotation data.
        /// </summary>
        /// <value>
        /// Line style of the annotation data.
        /// </value>
        [Browsable(false)]
        public override LineStyle LineStyle
        {
            get
            {
                // Always null and assignments are ignored, so callers drawing this mark must
                // handle a null line style.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets style of fill, which is used for drawing of annotation data (interior of closed graphics is filled).
        /// </summary>
        /// <value>
        /// Fill style of the annotation data (interior of closed graphics is filled).
        /// </value>
        [Browsable(false)]
        public override FillStyle FillStyle
        {
            get
            {
                // Always null; callers must handle a null fill style.
                return null;
            }
            set
            {
            }
        }

        #endregion



        #region Methods

        #region PUBLIC

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // The clone starts from the parameterless constructor, so it only has what CopyTo
            // copies; the referenced image and graphic layer are not passed in here.
            DicomPointAnnotationData imageTag = new DicomPointAnnotationData();
            this.CopyTo(imageTag);
            return imageTag;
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
            // The points are copied to an array first, so the offsetting below never moves the
            // stored points.
            PointF[] points = Points.ToArray();

            // With no stored point, the empty array goes straight to GetBoundingBox.
            if (points.Length > 0)
            {
                PointF pPoint = points[0];
                // The box is centred on the point. For example, point (10,20) with size 4x6 gives
                // corners (8,17) and (12,23).
                float halfOfSizeWidth = size.Width / 2;
                float halfOfSizeHeight = size.Height / 2;
                points = new PointF[] {
                   new PointF(pPoint.X - halfOfSizeWidth, pPoint.Y - halfOfSizeHeight),
                   new PointF(pPoint.X + halfOfSizeWidth, pPoint.Y + halfOfSizeHeight) };

                // Stored points are relative to location, so they are shifted to absolute
                // coordinates here. Rotation is not applied.
                MathConstants.OffsetPoints(points, location);
            }
            return MathConstants.GetBoundingBox(points);
        }

        #endregion

        #endregion
    }
}
