using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents the multiline annotation.
    /// </summary>
    [Serializable]
    public class DicomMultilineAnnotationData : DicomCompoundAnnotationDataBase
    {
        #region Properties

        /// <summary>
        /// Text style.
        /// </summary>
        [Description("Text style.")]
        [Category("Dicom")]
        [Browsable(false)]
        public override TextStyle TextStyle
        {
            get
            {
                // A multiline has no text or fill, so these overrides return null or false and
                // ignore assignments. Unlike the line and rectangle types, it accepts any number
                // of points.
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
        /// Initializes a new instance of the <see cref="DicomMultilineAnnotationData"/> class.
        /// </summary>
        public DicomMultilineAnnotationData()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomMultilineAnnotationData"/> class.
        /// </summary>
        /// <param name="info">The object that holds the serialized data.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public DicomMultilineAnnotationData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomMultilineAnnotationData"/> class.
        /// </summary>
        internal DicomMultilineAnnotationData(DicomReferencedImage referencedImage, DicomGraphicLayer graphicLayer)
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
            // The concrete type is created so CopyTo fills a multiline and the clone keeps its
            // type.
            DicomMultilineAnnotationData result = new DicomMultilineAnnotationData();
            CopyTo(result);
            return result;
        }

        #endregion
    }
}
