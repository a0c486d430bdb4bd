using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;

using Core;
using Vintasoft.Imaging.Annotation.Utils;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents a rectangle that consists of two points, that represent opposite corners of rectangle.
    /// </summary>
    [Serializable]
    public class DicomRectangleAnnotationData : DicomCompoundAnnotationDataBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets graphic data.
        /// </summary>
        [Category("Dicom")]
        [Description("Graphic data.")]
        public override PointF[] GraphicData
        {
            get
            {
                return base.GraphicData;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // A rectangle is stored as two opposite corners. Extra points are reduced to the
                // bounding box corners, and fewer than two throws.
                if (value.Length < 2)
                    throw new ArgumentOutOfRangeException(DicomAnnotationMessages.GRAPHIC_DATA_PROPERTY_CAN_HAVE_ONLY_2_POINTS);

                if (value.Length > 2)
                {
                    RectangleF rect = MathConstants.GetBoundingBox(value);
                    PointF[] fixedValue = new PointF[2];
                    fixedValue[0] = rect.Location;
                    fixedValue[1] = new PointF(rect.Right, rect.Bottom);
                    base.GraphicData = fixedValue;
                    return;
                }

                base.GraphicData = value;
            }
        }

        /// <summary>
        /// Gets or sets the text style.
        /// </summary>
        [Description("Text style.")]
        [Category("Dicom")]
        [Browsable(false)]
        public override TextStyle TextStyle
        {
            get
            {
                // A rectangle carries no text, so TextStyle returns null and ignores assignments,
                // while fill settings stay available.
                return null;
            }
            set
            {

            }
        } 
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomRectangleAnnotationData"/> class.
        /// </summary>
        public DicomRectangleAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomRectangleAnnotationData"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public DicomRectangleAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomRectangleAnnotationData"/> class.
        /// </summary>
        internal DicomRectangleAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
            : base(referencedImage, graphicLayer)
        {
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
            return GetBoundingBox(Location, Size, Rotation);
        }

        /// <summary>
        /// Returns a bounding box.
        /// </summary>
        /// <param name="location">An annotation location relative to the top-left corner of image.</param>
        /// <param name="size">The size.</param>
        /// <param name="rotation">The rotation.</param>
        /// <returns>
        /// A <see cref="RectangleF"/> that represents a bounding box for specified size and rotation.
        /// </returns>
        public override RectangleF GetBoundingBox(PointF location, SizeF size, float rotation)
        {
            // For a nonzero angle, the rectangle's corners are rotated about location and a new
            // bounding box is taken around them.
            RectangleF bb = base.GetBoundingBox(location, size, 0);
            if (rotation == 0)
                return bb;

            PointF[] transformCoords = MathConstants.GetTransformedPoints(bb, rotation, location);
            return MathConstants.GetBoundingBox(transformCoords);
        }
        /// <summary>
        /// Creates a shallow copy of the current <b>Object</b>.
        /// </summary>
        /// <returns>
        /// A shallow copy of the current <b>Object</b>.
        /// </returns>
        public override object Clone()
        {
            DicomRectangleAnnotationData result = new DicomRectangleAnnotationData();
            CopyTo(result);
            return result;
        }

        #endregion
    }
}
