namespace Vintasoft.Imaging.Annotation.Dicom
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.Serialization;
    using System.ComponentModel;

    using Vintasoft.Imaging;
    using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

    /// <summary>
    /// Represents a base class for the DICOM annotation data.
    /// </summary>
    public abstract class DicomAnnotationData : AnnotationData
    {

        #region Fields

        /// <summary>
        /// Units of measure.
        /// </summary>
        DicomUnitsOfMeasure _units;

        /// <summary>
        /// Reference image.
        /// </summary>
        DicomReferencedImage _referenceImage = new DicomReferencedImage(null, null, 1, new DicomDisplayedArea(RectangleF.Empty));

        /// <summary>
        /// Graphic layer.
        /// </summary>
        DicomGraphicLayer _graphicLayer = new DicomGraphicLayer();

        /// <summary>
        /// The flags.
        /// </summary>
        int _flags;
        #endregion



        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomAnnotationData"/> class.
        /// </summary>
        public DicomAnnotationData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomAnnotationData"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> with information of serialization.</param>
        /// <param name="context">The <see cref="StreamingContext"/> with serialization context.</param>
        public DicomAnnotationData(SerializationInfo info, StreamingContext context)
            : this()
        {
            if (info == null)
                throw new ArgumentNullException("info");

            UnitsOfMeasure = (DicomUnitsOfMeasure)info.GetValue("UnitsOfMeasure", typeof(DicomUnitsOfMeasure));
            
            DicomReferencedImage referencedImage = (DicomReferencedImage)info.GetValue("ReferencedImage", typeof(DicomReferencedImage));
            // A null stored value leaves the default reference image from the field initializer in
            // place, so ReferencedImage is never null after deserialization.
            if (referencedImage != null)
                _referenceImage = referencedImage;

            DicomGraphicLayer graphicLayer = (DicomGraphicLayer)info.GetValue("GraphicLayer", typeof(DicomGraphicLayer));
            // Same rule as for the reference image: a null stored layer keeps the default empty
            // DicomGraphicLayer.
            if (graphicLayer != null)
                _graphicLayer = graphicLayer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomAnnotationData"/> class.
        /// </summary>
        /// <param name="referenceImage">A reference image.</param>
        /// <param name="graphicLayer">A graphic layer.</param>
        internal DicomAnnotationData(DicomReferencedImage referenceImage, DicomGraphicLayer graphicLayer)
        {
            // Only the graphic layer is checked; referenceImage is stored as given, so this
            // constructor can leave ReferencedImage null, unlike the other two.
            if (graphicLayer == null)
                throw new ArgumentNullException("graphicLayer");

            _referenceImage = referenceImage;
            _graphicLayer = graphicLayer;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets units of measure.
        /// </summary>
        [Category("Dicom")]
        [Description("Units of measure of annotation.")]
        public virtual DicomUnitsOfMeasure UnitsOfMeasure
        {
            get { return _units; }
            set
            {
                // Setting the current value again raises no changing or changed notice.
                if (UnitsOfMeasure != value)
                {
                    ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs("UnitsOfMeasure", UnitsOfMeasure, value);
                    // A handler of the changing notice can cancel the change; when
                    // OnPropertyChanging returns false the units stay as they were and no changed
                    // notice follows.
                    if (OnPropertyChanging(e))
                    {
                        // apply properties
                        _units = value;

                        // The changed notice is built from the same arguments as the changing
                        // notice, so both carry the same old and new values.
                        OnPropertyChanged(e.ToChangedEventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Gets a Reference image of annotation.
        /// </summary>
        [Category("Dicom")]
        [Description("The Referenced Image of annotation.")]
        public DicomReferencedImage ReferencedImage
        {
            get { return _referenceImage; }
        }

        /// <summary>
        /// Gets a Graphic Layer of annotation.
        /// </summary>
        [Category("Dicom")]
        [Description("Graphic Layer of annotation.")]
        public DicomGraphicLayer GraphicLayer
        {
            get { return _graphicLayer; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this annotation can be mirrored.
        /// </summary>
        [Browsable(false)]
        public override bool CanMirror
        {
            get
            {
                // The permission and metadata properties below are fixed for all DICOM
                // annotations: getters return constants and setters ignore the value, so a caller
                // cannot change them through these properties. Rotation is the only edit reported
                // as not allowed.
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this annotation can be moved.
        /// </summary>
        [Browsable(false)]
        public override bool CanMove
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this annotation can be resized.
        /// </summary>
        [Browsable(false)]
        public override bool CanResize
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether this annotation can be rotated.
        /// </summary>
        [Browsable(false)]
        public override bool CanRotate
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets an author of the annotation.
        /// </summary>
        [Browsable(false)]
        public override string CreatedBy
        {
            get
            {
                // Author, times, name and tool tip always read as empty or DateTime.MinValue, so
                // values set on this type are not kept.
                return String.Empty;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets date/time, when annotation was created.
        /// </summary>
        [Browsable(false)]
        public override DateTime CreationTime
        {
            get
            {
                return DateTime.MinValue;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a brush, which is used to fill this annotation.
        /// </summary>
        [Browsable(false)]
        public override AnnotationBrushBase FillBrush
        {
            get
            {
                // Fill brush and outline always read as null; drawing code that reads them must
                // handle null.
                return null;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets an author, which have modified this annotation last.
        /// </summary>
        [Browsable(false)]
        public override string ModifiedBy
        {
            get
            {
                return string.Empty;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets date/time, when this annotation was modified last.
        /// </summary>
        [Browsable(false)]
        public override DateTime ModifiedTime
        {
            get
            {
                return DateTime.MinValue;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a pen, which is used to draw a outline of the annotation.
        /// </summary>
        [Browsable(false)]
        public override AnnotationPen Outline
        {
            get
            {
                return null;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a tool-tip text for the annotation.
        /// </summary>
        [Browsable(false)]
        public override string ToolTip
        {
            get
            {
                return string.Empty;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a value, which indicates whether this annotation has a border.
        /// </summary>
        [Browsable(false)]
        public override bool Border
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a value, which indicates whether this annotation is visible.
        /// </summary>
        [Browsable(false)]
        public bool IsVisible
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a name of the annotation.
        /// </summary>
        [Browsable(false)]
        public override string Name
        {
            get
            {
                return string.Empty;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Gets or sets a value, which indicates whether this annotation is mirrored horizontally.
        /// </summary>
        [Browsable(false)]
        public override bool HorizontalMirrored
        {
            get
            {
                // Mirroring keeps the base behaviour and is only hidden from the property browser,
                // unlike the other fixed properties.
                return base.HorizontalMirrored;
            }
            set
            {
                base.HorizontalMirrored = value;
            }
        }

        /// <summary>
        /// Gets or sets a value, which indicates whether this annotation is mirrored vertically.
        /// </summary>
        [Browsable(false)]
        public override bool VerticalMirrored
        {
            get
            {
                return base.VerticalMirrored;
            }
            set
            {
                base.VerticalMirrored = value;
            }
        }

        #endregion



        #region Methods

        #region PUBLIC

        /// <summary>
        /// Copy a properties of the current <see cref="DicomAnnotationData"/> object to another <see cref="DicomAnnotationData"/> object.
        /// </summary>
        /// <param name="obj">Annotation data, to which the properties must be copied.</param>
        public override void CopyTo(AnnotationData obj)
        {
            // The base copy runs first, then the DICOM settings are applied inside BeginInit and
            // EndInit on the target.
            base.CopyTo(obj);
            DicomAnnotationData dobj = obj as DicomAnnotationData;
            if (dobj != null)
            {
                dobj.BeginInit();

                // Units go through the target's setter, so the target's change handlers see this
                // assignment and can veto it.
                dobj.UnitsOfMeasure = UnitsOfMeasure;
                // The graphic layer and reference image are assigned by reference, not cloned, so
                // source and target share the same objects afterwards.
                dobj.SetGraphicLayer(GraphicLayer);
                dobj.SetReferencedImage(ReferencedImage);

                dobj.EndInit();
            }
        }

        /// <summary>
        /// Adds in the <see cref="SerializationInfo"/> information about the serialized object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the current object.</param>
        /// <param name="context">The <see cref="StreamingContext"/> object.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base GetObjectData is not called here, so only these three values are written.
            if (info == null)
                throw new ArgumentNullException("info");

            // The key names must match those read in the serialization constructor; renaming one
            // breaks restoring stored data.
            info.AddValue("UnitsOfMeasure", UnitsOfMeasure);
            info.AddValue("GraphicLayer", GraphicLayer);
            info.AddValue("ReferencedImage", ReferencedImage);
        }

        /// <summary>
        /// Modifies an units of the measure for annotation and his child annotations.
        /// </summary>
        /// <param name="newValue">New units of the measure.</param>
        /// <param name="image">Image.</param>
        public abstract void ChangeUnitsOfMeasure(DicomUnitsOfMeasure newValue, VintasoftImage image);

        #endregion

        #region INTERNAL

        /// <summary>
        /// Sets a Reference image of graphic image description.
        /// </summary>
        /// <param name="value">The new Reference image.</param>
        internal void SetReferencedImage(DicomReferencedImage value)
        {
            // Assigns directly with no null check and no change notice, unlike UnitsOfMeasure.
            _referenceImage = value;
        }

        /// <summary>
        /// Sets a Graphic Layer of graphic image description.
        /// </summary>
        /// <param name="value">The new Graphic Layer.</param>
        internal void SetGraphicLayer(DicomGraphicLayer value)
        {
            // Assigns directly with no null check and no change notice.
            _graphicLayer = value;
        }

        /// <summary>
        /// Registers child style object.
        /// </summary>
        /// <param name="style">The style.</param>
        internal void AttachStyle(StyleBase style)
        {
            // A null style is ignored, so callers may pass a style that is not set.
            if (style == null)
                return;

            // Each call adds another pair of handlers; attaching the same style twice makes its
            // notices forwarded twice, so each attach should be matched by one detach.
            style.PropertyChanged += new EventHandler<ObjectPropertyChangedEventArgs>(ChildStyle_PropertyChanged);
            style.PropertyChanging += new EventHandler<ObjectPropertyChangingEventArgs>(ChildStyle_PropertyChanging);
        }

        /// <summary>
        /// Unregisters child style object.
        /// </summary>
        /// <param name="style">The style.</param>
        internal void DetachStyle(StyleBase style)
        {
            if (style == null)
                return;

            // Removing a new delegate instance works because delegates for the same method and
            // target compare equal; a detach without a prior attach has no effect.
            style.PropertyChanged -= new EventHandler<ObjectPropertyChangedEventArgs>(ChildStyle_PropertyChanged);
            style.PropertyChanging -= new EventHandler<ObjectPropertyChangingEventArgs>(ChildStyle_PropertyChanging);
        }

        #region Flags

        /// <summary>
        /// Gets the flags.
        /// </summary>
        internal int GetFlags()
        {
            // The flags are only stored and returned here; they are not serialized, and CopyTo
            // does not copy them.
            return _flags;
        }

        /// <summary>
        /// Sets the flags.
        /// </summary>
        /// <param name="value">The flags.</param>
        internal void SetFlags(int value)
        {
            _flags = value;
        }

        #endregion

        #endregion

        #region PRIVATE

        /// <summary>
        /// The property of the child style is changed.
        /// </summary>
        private void ChildStyle_PropertyChanged(object sender, ObjectPropertyChangedEventArgs e)
        {
            // Style change notices are raised as if this annotation changed, so listeners on the
            // annotation also see edits to attached styles.
            this.OnPropertyChanged(e);
        }

        /// <summary>
        /// The property of the child style is changing.
        /// </summary>
        private void ChildStyle_PropertyChanging(object sender, ObjectPropertyChangingEventArgs e)
        {
            // The result of OnPropertyChanging is discarded, so a veto raised at the annotation
            // level does not stop the style's change.
            this.OnPropertyChanging(e);
        }

        #endregion

        #endregion

    }
}
