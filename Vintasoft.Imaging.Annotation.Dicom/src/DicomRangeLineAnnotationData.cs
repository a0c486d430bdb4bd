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
    /// Represents a range-line, that consists of two points, where the range between these 
    /// points must be calculated.
    /// </summary>
    [Serializable]
    public class DicomRangeLineAnnotationData : DicomCompoundAnnotationDataBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets graphic data.
        /// </summary>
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
                if (value == null)
                    throw new ArgumentNullException();

                // Fewer than two points is an error. More than two points are reduced to the
                // top-left and bottom-right corners of their bounding box.
                if (value.Length < 2)
                    throw new ArgumentOutOfRangeException(DicomAnnotationMessages.GRAPHIC_DATA_PROPERTY_CAN_HAVE_ONLY_2_POINTS);

                if (value.Length > 2)
                {
                    RectangleF rect = MathConstants.GetBoundingBox(value);
                    PointF[] fixedValue = new PointF[2];
                    // For example, (3,8), (1,2) and (5,4) become (1,2) and (5,8).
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
                // A range line has no text, fill or closed area, so these overrides return null or
                // false and ignore assignments. Shared base code must therefore handle a null
                // TextStyle.
                return null;
            }
            set
            {
                
            }
        }


        /// <summary>
        /// Gets or sets the fill style.
        /// </summary>
        [Description("Fill style.")]
        [Category("Dicom")]
        [Browsable(false)]
        public override FillStyle FillStyle
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        /// <summary>
        /// Gets or sets value indicating whether a closed polygon should be filled.
        /// </summary>
        [Description("Graphic is filled.")]
        [Category("Dicom")]
        [Browsable(false)]
        public override bool GraphicFilled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomRangeLineAnnotationData"/> class.
        /// </summary>
        public DicomRangeLineAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomRangeLineAnnotationData"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public DicomRangeLineAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomRangeLineAnnotationData"/> class.
        /// </summary>
        /// <param name="referencedImage">Referenced image.</param>
        /// <param name="graphicLayer">The graphic layer.</param>
        internal DicomRangeLineAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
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
            // The parameterless overload is routed through the rotated-box logic below instead of
            // the base implementation, which works from the line points.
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
            // The box is built unrotated first; for a nonzero angle its corners are then rotated
            // about location and re-bounded, so the result can be larger than the rotated line.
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
            // The concrete type is created here so CopyTo copies into a
            // DicomRangeLineAnnotationData rather than a base type.
            DicomRangeLineAnnotationData result = new DicomRangeLineAnnotationData();
            CopyTo(result);
            return result;
        }

        #endregion
    }
}
