using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.ImageColors;
using Vintasoft.Imaging.TypeConverters;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents a dicom graphic layer.
    /// </summary>
    [TypeConverter(typeof(SimpleTypeConverter<DicomGraphicLayer>))]
    [Serializable]
    public class DicomGraphicLayer : ISerializable
    {
        #region Constants

        /// <summary>
        /// The group number of the graphic layer data elements.
        /// </summary>
        private const ushort GraphicLayerGroup = 0x0070;

        /// <summary>
        /// The element number of the graphic layer name.
        /// </summary>
        private const ushort GraphicLayerElement = 0x0002;

        /// <summary>
        /// The element number of the graphic layer order.
        /// </summary>
        private const ushort GraphicLayerOrderElement = 0x0062;

        /// <summary>
        /// The element number of the recommended display grayscale value.
        /// </summary>
        private const ushort GraphicLayerRecommendedDisplayGrayscaleValueElement = 0x0066;

        /// <summary>
        /// The element number of the recommended display RGB value.
        /// </summary>
        private const ushort GraphicLayerRecommendedDisplayRgbValueElement = 0x0067;

        /// <summary>
        /// The element number of the graphic layer description.
        /// </summary>
        private const ushort GraphicLayerDescriptionElement = 0x0068;

        #endregion



        #region Fields

        /// <summary>
        /// Indicates whether the RecommendedDisplayGrayscaleValue is set.
        /// </summary>
        private bool _hasGrayscaleValue = true;

        /// <summary>
        /// The string that your program could use to identify the layer.
        /// </summary>
        private string _name = string.Empty;

        /// <summary>
        /// An order in which it is recommended to render the layer.
        /// </summary>
        private ushort _order = 1;

        /// <summary>
        /// The value in which it is recommended to render the layer on a color display.
        /// </summary>
        private LabColor _recommendedDisplayCieLabValue;

        /// <summary>
        /// The value in which it is recommended to render the layer on a grayscale display.
        /// </summary>
        private ushort _recommendedDisplayGrayscaleValue;

        /// <summary>
        /// The description of the contents of the layer.
        /// </summary>
        private string _description = string.Empty;

        /// <summary>
        /// The index of the layer.
        /// </summary>
        private int _layerIndex;
        #endregion



        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        internal DicomGraphicLayer()
            : this(Guid.NewGuid().ToString(), 1, new Rgb24Color(Color.Lime), string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        /// <param name="name">The string that identifies the layer.</param>
        /// <param name="order">The order in which it is recommended to render the layer.</param>
        /// <param name="gray">The value in which it is recommended to render the layer on a grayscale display.</param>
        /// <param name="description">The description of contents of the layer.</param>
        internal DicomGraphicLayer(string name, ushort order, ushort gray, string description)
            : this(name, order, ConvertGrayToLabColor(gray), gray, description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        /// <param name="name">The string that identifies the layer.</param>
        /// <param name="order">The order in which it is recommended to render the layer.</param>
        /// <param name="color">The value in which it is recommended to render the layer on a color display.</param>
        /// <param name="description">The description of contents of the layer.</param>
        internal DicomGraphicLayer(string name, ushort order, Rgb24Color color, string description)
            : this(name, order, ColorConverter.ConvertRgbToLab(color), description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        /// <param name="name">The string that identifies the layer.</param>
        /// <param name="order">The order in which it is recommended to render the layer.</param>
        /// <param name="color">The value in which it is recommended to render the layer on a color display.</param>
        /// <param name="description">The description of contents of the layer.</param>
        internal DicomGraphicLayer(string name, ushort order, LabColor color, string description)
            : this(name, order, color, ConvertLabToGrayColor(color), description)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        /// <param name="name">The string that identifies the layer.</param>
        /// <param name="order">The order in which it is recommended to render the layer.</param>
        /// <param name="color">The value in which it is recommended to render the layer on a color display.</param>
        /// <param name="gray">The value in which it is recommended to render the layer on a grayscale display.</param>
        /// <param name="description">The description of contents of the layer.</param>
        internal DicomGraphicLayer(string name, ushort order, LabColor color, ushort gray, string description)
            : this((DicomDataElementCollection)null)
        {
            // The designated constructor chains to the data-set constructor with null, so Init
            // returns at once and every field keeps its declared default until the assignments
            // below run.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            _name = name;
            // An order of 0 is raised to 1, so Order is never 0 for a layer built here. A layer
            // read from a data set or deserialized keeps whatever value it carries, 0 included.
            _order = (ushort)Math.Max((ushort)1, order);
            // The name is validated and assigned before this check, but a null colour still aborts
            // construction, so no partly built layer escapes.
            if (color == null)
                throw new ArgumentNullException("color");
            _recommendedDisplayCieLabValue = color;
            _recommendedDisplayGrayscaleValue = gray;
            // The description is stored as given and may be null. SaveToDataElements skips null
            // and empty descriptions alike.
            _description = description;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public DicomGraphicLayer(SerializationInfo info, StreamingContext context)
        {
            // Deserialization restores only these five values. _hasGrayscaleValue keeps its
            // default of true and the layer index keeps 0, so a deserialized layer always writes a
            // grayscale element on save.
            if (info == null)
                throw new ArgumentNullException("info");

            _name = info.GetString("Name");
            _order = info.GetUInt16("Order");
            // The colour is read back as stored and may be null. The properties and ToString that
            // read it handle null.
            _recommendedDisplayCieLabValue = (LabColor)info.GetValue("RecommendedDisplayCieLabValue", typeof(LabColor));
            _recommendedDisplayGrayscaleValue = info.GetUInt16("RecommendedDisplayGrayscaleValue");
            _description = info.GetString("Description");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DicomGraphicLayer"/> class.
        /// </summary>
        /// <param name="dataSet">Collection of data elements ("data set") of DICOM file.</param>
        internal DicomGraphicLayer(DicomDataElementCollection dataSet)
        {
            Init(dataSet);
        }
        #endregion



        #region Properties

        /// <summary>
        /// Gets the string that identifies the layer.
        /// </summary>
        [Description("The string that identifies the layer")]
        [Category("Dicom")]
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the order in which it is recommended to render the layer.
        /// </summary>
        [Category("Dicom")]
        [Description("The order in which it is recommended to render the layer.")]
        public ushort Order
        {
            get { return _order; }
        }

        /// <summary>
        /// Gets the value in which it is recommended to render the layer on a color display.
        /// </summary>
        [Category("Dicom")]
        [Description("The value in which it is recommended to render the layer on a color display.")]
        public LabColor RecommendedDisplayCieLabValue
        {
            get { return _recommendedDisplayCieLabValue;  }
        }

        /// <summary>
        /// Gets the value in which it is recommended to render the layer on a grayscale display.
        /// </summary>
        [Category("Dicom")]
        [Description("The value in which it is recommended to render the layer on a grayscale display.")]
        public ushort RecommendedDisplayGrayscaleValue
        {
            get { return _recommendedDisplayGrayscaleValue; }
        }

        /// <summary>
        /// Gets the recommended (if set) display CIE Lab value as RGB value.
        /// </summary>
        [Category("Dicom")]
        [Description("The recommended display CIE Lab value as RGB.")]
        public Rgb24Color RecommendedDisplayCieLabValueAsRgb
        {
            get
            {
                // When no colour is set, this returns the RGB form of Color.Empty instead of
                // converting, so callers never get a null here.
                if (RecommendedDisplayCieLabValue == null)
                    return new Rgb24Color(Color.Empty);
                else
                    return ColorConverter.ConvertLabToRgb(RecommendedDisplayCieLabValue);
            }
        }

        /// <summary>
        /// Gets the description of the contents of the layer.
        /// </summary>
        [Category("Dicom")]
        [Description("The description of the contents of the layer.")]
        public string Description
        {
            get { return _description; }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Returns the index of the layer.
        /// </summary>
        /// <returns>The index of the layer.</returns>
        internal int GetLayerIndex()
        {
            return _layerIndex;
        }

        /// <summary>
        /// Sets the index of the layer.
        /// </summary>
        /// <param name="index">The index of the layer.</param>
        internal void SetLayerIndex(int index)
        {
            _layerIndex = index;
        }

        #region Conversion

        /// <summary>
        /// Returns grayscale color, converted to Lab color.
        /// </summary>
        /// <param name="luminance">Luminance value.</param>
        /// <returns>Grayscale color, converted to Lab color.</returns>
        private static LabColor ConvertGrayToLabColor(ushort luminance)
        {
            // A 16-bit luminance goes through a system colour and then 24-bit RGB before Lab, so
            // the recovered colour carries only 8 bits of precision per channel.
            Gray16Color color = new Gray16Color(luminance);
            Rgb24Color rgb = new Rgb24Color(color.ToColor());
            return ColorConverter.ConvertRgbToLab(rgb);
        }

        /// <summary>
        /// Returns Lab color, converted to grayscale color.
        /// </summary>
        /// <param name="color">Color in Lab color space.</param>
        /// <returns>Lab color, converted to grayscale color.</returns>
        private static ushort ConvertLabToGrayColor(LabColor color)
        {
            // This is the reverse path, Lab to RGB to 16-bit gray, and it is lossy as well. A gray
            // value converted to Lab and back need not return the starting number.
            Rgb24Color rgb = ColorConverter.ConvertLabToRgb(color);
            Gray16Color gray16 = new Gray16Color(rgb);
            // The luminance is clamped to 0..65535 before the cast, so an out-of-range result
            // saturates instead of wrapping. For example, 70000 becomes 65535 and -5 becomes 0.
            return (ushort)Math.Min(Math.Max(0, gray16.Luminance), ushort.MaxValue);
        }

        #endregion

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // ToString shows the RGB form only when a colour exists. Otherwise it prints the name,
            // order and gray value alone.
            if (RecommendedDisplayCieLabValue == null)
            {
                return string.Format("[Name {0}, Order {1}, Gray {2}]",
                    Name,
                    Order,
                    RecommendedDisplayGrayscaleValue);
            }
            else
            {
                Rgb24Color rgb = RecommendedDisplayCieLabValueAsRgb;
                return string.Format("[Name {0}, Order {1}, RGB ({2}, {3}, {4}),  Gray {5}]",
                    Name,
                    Order,
                    rgb.Red, rgb.Green, rgb.Blue,
                    RecommendedDisplayGrayscaleValue);
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
        /// </summary>
        /// <param name="obj">Object that should be compared.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="Object"/> is equal
        /// to the current <see cref="Object"/>; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Two layers are equal when their names match. Order, colours and description are
            // ignored.
            if (obj is DicomGraphicLayer)
            {
                DicomGraphicLayer layer = (DicomGraphicLayer)obj;
                return layer.Name == Name;
            }

            return false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is taken from the name, so two layers that are equal by name hash alike.
            return Name == null ? 0 : Name.GetHashCode();
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data 
        /// needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/>
        /// to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("Name", Name);
            info.AddValue("Order", Order);
            info.AddValue("RecommendedDisplayCieLabValue", RecommendedDisplayCieLabValue);
            info.AddValue("RecommendedDisplayGrayscaleValue", RecommendedDisplayGrayscaleValue);
            // The RGB value is written in addition to the Lab value, but the deserializing
            // constructor never reads it back.
            info.AddValue("RecommendedDisplayCieLabValueAsRgb", RecommendedDisplayCieLabValueAsRgb);
            info.AddValue("Description", Description);
        }

        /// <summary>
        /// Writes dicom tags to specified dataset.
        /// </summary>
        /// <param name="dataSet">A dataset where writes tags.</param>
        internal void SaveToDataElements(DicomDataElementCollection dataSet)
        {
            // The order is written as int, widened from the ushort property.
            DicomAnnotationTools.AddOrSetDataElement(dataSet, GraphicLayerGroup, GraphicLayerElement, Name);
            DicomAnnotationTools.AddOrSetDataElement(dataSet, GraphicLayerGroup, GraphicLayerOrderElement, (int)Order);

            // The description element is written only when the description is non-empty, so a
            // layer with an empty description adds no description tag.
            if (!string.IsNullOrEmpty(Description))
                DicomAnnotationTools.AddOrSetDataElement(dataSet, GraphicLayerGroup, GraphicLayerDescriptionElement, Description);

            // The grayscale element is written only when one was read from the data set, or when
            // the layer was not built from a data set, since those layers keep the default of
            // true.
            if (_hasGrayscaleValue)
                DicomAnnotationTools.AddOrSetDataElement(dataSet, GraphicLayerGroup, GraphicLayerRecommendedDisplayGrayscaleValueElement, RecommendedDisplayGrayscaleValue);

            // The colour is written to the RGB element after conversion from Lab. The Lab element
            // that Init reads first is never written here.
            if (RecommendedDisplayCieLabValue != null)
                DicomAnnotationTools.AddOrSetDataElement(dataSet, GraphicLayerGroup, GraphicLayerRecommendedDisplayRgbValueElement, RecommendedDisplayCieLabValueAsRgb);
        }

        /// <summary>
        /// Initializes this object by specified dataset.
        /// </summary>
        /// <param name="dataSet">Collection of data elements ("data set") of DICOM file.</param>
        private void Init(DicomDataElementCollection dataSet)
        {
            // A null data set leaves the field defaults in place. The designated constructor
            // relies on this to start from an empty state.
            if (dataSet == null)
                return;
                
            // Each element is applied only if it is present and has data. A missing or empty
            // element keeps the current field value.
            if (dataSet.Contains(DicomDataElementId.GraphicLayer))
            {
                DicomDataElement element = dataSet.Find(DicomDataElementId.GraphicLayer);
                if (element.Data != null)
                    _name = (string)element.Data;
            }
            
            if (dataSet.Contains(DicomDataElementId.GraphicLayerOrder))
            {
                DicomDataElement element = dataSet.Find(DicomDataElementId.GraphicLayerOrder);
                if (element.Data != null)
                    _order = Convert.ToUInt16(element.Data);
            }

            if (dataSet.Contains(DicomDataElementId.GraphicLayerDescription))
            {
                DicomDataElement element = dataSet.Find(DicomDataElementId.GraphicLayerDescription);
                if (element.Data != null)
                    _description = (string)element.Data;
            }

            // If both colour elements are present, the Lab element wins and the RGB element is
            // ignored.
            if (dataSet.Contains(DicomDataElementId.GraphicLayerRecommendedDisplayCieLabValue))
            {
                DicomDataElement element = dataSet.Find(DicomDataElementId.GraphicLayerRecommendedDisplayCieLabValue);
                if (element.Data != null)
                    _recommendedDisplayCieLabValue = DicomAnnotationTools.CreateLab(element);
            }
            else if (dataSet.Contains(DicomDataElementId.GraphicLayerRecommendedDisplayRgbValue))
            {
                DicomDataElement element = dataSet.Find(DicomDataElementId.GraphicLayerRecommendedDisplayRgbValue);
                if (element.Data != null)
                {
                    Rgb24Color rgbColor = DicomAnnotationTools.CreateRgb(element);
                    _recommendedDisplayCieLabValue = ColorConverter.ConvertRgbToLab(rgbColor);
                }
            }
            // The flag is cleared first so that it ends up true only when the data set holds a
            // grayscale value with data. A layer without one will omit the grayscale tag on save.
            _hasGrayscaleValue = false;
            if (dataSet.Contains(DicomDataElementId.GraphicLayerRecommendedDisplayGrayscaleValue))
            {
                DicomDataElement element = dataSet.Find(DicomDataElementId.GraphicLayerRecommendedDisplayGrayscaleValue);
                if (element.Data != null)
                {
                    _recommendedDisplayGrayscaleValue = Convert.ToUInt16(element.Data);
                    _hasGrayscaleValue = true;
                }
            }
        }
        #endregion
    }
}
