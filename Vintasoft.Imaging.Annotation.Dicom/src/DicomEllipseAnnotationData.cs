using System;
using System.Runtime.Serialization;

using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents an ellipse annotation.
    /// </summary>
    [Serializable]
    public class DicomEllipseAnnotationData : DicomRectangleAnnotationData
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomEllipseAnnotationData"/> class.
        /// </summary>
        public DicomEllipseAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomEllipseAnnotationData"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public DicomEllipseAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomEllipseAnnotationData"/> class.
        /// </summary>
        internal DicomEllipseAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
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
            // The clone is created as an ellipse; otherwise the inherited Clone would return a
            // DicomRectangleAnnotationData.
            DicomEllipseAnnotationData result = new DicomEllipseAnnotationData();
            CopyTo(result);
            return result;
        }
        #endregion
    }
}
