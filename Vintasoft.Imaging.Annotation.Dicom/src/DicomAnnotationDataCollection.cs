using System;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Collection that contains information about annotation for DICOM image.
    /// </summary>
    [Serializable]
    public class DicomAnnotationDataCollection : AnnotationDataCollection
    {

        #region Fields
        
        /// <summary>
        /// Null only for collections built by the internal constructor, until a controller assigns
        /// the reference through SetReferencedImage.
        /// </summary>
        private DicomReferencedImage referencedImage;
        
        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomAnnotationDataCollection"/> class.
        /// </summary>
        /// <param name="referencedImage">Referenced DICOM image.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="referencedImage"/> is a null reference.
        /// </exception>
        public DicomAnnotationDataCollection(DicomReferencedImage referencedImage)
            : base()
        {
            if (referencedImage == null)
                throw new ArgumentNullException();

            this.referencedImage = referencedImage;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomAnnotationDataCollection"/> class.
        /// </summary>
        internal DicomAnnotationDataCollection() : base()
        {
            // Left null so LoadAnnotations can take the reference from the image when the
            // collection is first loaded.
            referencedImage = null;
        }
        #endregion



        #region Properties

        /// <summary>
        /// Gets a <see cref="DicomReferencedImage"/> that indicates the image 
        /// for which annotations is contained in this collection.
        /// </summary>
        public DicomReferencedImage ReferencedImage
        {
            get
            {
                return this.referencedImage;
            }
        }
        #endregion



        #region Methods

        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">Index for inserting the element.</param>
        /// <param name="item">Inserting element.</param>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="item"/> must be a DICOM annotation.
        /// </exception>
        protected override void InsertItem(int index, AnnotationData item)
        {
            // Only DICOM annotations are accepted. Each one is bound to this collection's
            // referenced image before it is stored, so its reference always matches its container.
            DicomAnnotationData dicomInfo = item as DicomAnnotationData;
            if (dicomInfo == null)
                throw new InvalidOperationException("Annotation data must be a DICOM annotation.");

            SetReferencedImageToAnnotationInfo(dicomInfo);
            base.InsertItem(index, dicomInfo);
        }

        /// <summary>
        /// Sets an element at the specified index.
        /// </summary>
        /// <param name="index">Index for setting the element.</param>
        /// <param name="item">Setting element.</param>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="item"/> must be a DICOM annotation.
        /// </exception>
        protected override void SetItem(int index, AnnotationData item)
        {
            DicomAnnotationData dicomInfo = item as DicomAnnotationData;
            if (dicomInfo == null)
                throw new InvalidOperationException("Annotation data must be a DICOM annotation.");

            SetReferencedImageToAnnotationInfo(dicomInfo);
            base.SetItem(index, dicomInfo);
        }

        /// <summary>
        /// Assigns the reference and binds it again to every contained annotation. Items are all
        /// DicomAnnotationData because InsertItem and SetItem accept no other type.
        /// </summary>
        internal void SetReferencedImage(DicomReferencedImage newReferencedImage)
        {
            this.referencedImage = newReferencedImage;

            foreach (AnnotationData annotationInfo in this)
            {
                DicomAnnotationData dicomAnnotationInfo = annotationInfo as DicomAnnotationData;
                SetReferencedImageToAnnotationInfo(dicomAnnotationInfo);
            }
        }

        private void SetReferencedImageToAnnotationInfo(DicomAnnotationData dicomInfo)
        {
            // Passes the current reference, which may be null, to the annotation.
            dicomInfo.SetReferencedImage(this.ReferencedImage);
        }
        #endregion
    }
}
