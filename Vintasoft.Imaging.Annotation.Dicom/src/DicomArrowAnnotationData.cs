using System;
using System.Runtime.Serialization;

using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents a range-arrow. Range-arrow consists of two points and an arrow, 
    /// where the range between these points must be calculated.
    /// </summary>
    [Serializable]
    public class DicomArrowAnnotationData : DicomRangeLineAnnotationData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomArrowAnnotationData"/> class.
        /// </summary>
        public DicomArrowAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomArrowAnnotationData"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public DicomArrowAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomArrowAnnotationData"/> class.
        /// </summary>
        /// <param name="referencedImage">Referenced image.</param>
        /// <param name="graphicLayer">The graphic layer.</param>
        internal DicomArrowAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
            : base(referencedImage, graphicLayer)
        {
        }
        #endregion
        #region Methods

        /// <summary>
        /// Creates a shallow copy of the current <b>Object</b>.
        /// </summary>
        /// <returns>
        /// A shallow copy of the current <b>Object</b>.
        /// </returns>
        public override object Clone()
        {
            // This override is needed; otherwise the inherited Clone would create a
            // DicomRangeLineAnnotationData and the clone would lose its arrow type.
            DicomArrowAnnotationData result = new DicomArrowAnnotationData();
            CopyTo(result);
            return result;
        }

        #endregion
    }
}
