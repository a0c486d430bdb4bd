// Stand-in for the DICOM codec's data types that the DICOM annotation library (009) reads and writes:
// data elements (tag, value representation, value) and their collections, sequences of data sets, group
// data sets, UIDs, referenced images, displayed areas and the annotation tree node of a presentation state.
// Plain data holders that keep what is put in them; a new element takes its value representation from a
// small dictionary of the tags 009 writes, and a new sequence element starts with an empty item list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Vintasoft.Imaging.Codecs.ImageFiles.Dicom
{
    /// <summary>DICOM value representations.</summary>
    public enum DicomValueRepresentation
    {
        Unknown,
        CS, DA, FD, FL, IS, LO, OB, PN, SL, SQ, ST, TM, UI, UL, US
    }

    /// <summary>DICOM data element tags, as (group &lt;&lt; 16) | element.</summary>
    public enum DicomDataElementId : uint
    {
        ReferencedSeriesSequence = 0x00081115,
        ReferencedSequence = 0x00081115,
        ReferencedImageSequence = 0x00081140,
        ReferencedInstanceSequence = 0x0008114A,
        ReferencedSOPClassUID = 0x00081150,
        ReferencedSOPInstanceUID = 0x00081155,
        ReferencedFrameNumber = 0x00081160,

        GraphicAnnotationSequence = 0x00700001,
        GraphicLayer = 0x00700002,
        TextObjectSequence = 0x00700008,
        GraphicObjectSequence = 0x00700009,
        DisplayedAreaTopLeftCornerOfTrimAffectedArea = 0x00700052,
        DisplayedAreaBottomRightCornerOfTrimAffectedArea = 0x00700053,
        DisplayedAreaSelectionSequence = 0x0070005A,
        GraphicLayerSequence = 0x00700060,
        GraphicLayerOrder = 0x00700062,
        GraphicLayerRecommendedDisplayGrayscaleValue = 0x00700066,
        GraphicLayerRecommendedDisplayRgbValue = 0x00700067,
        GraphicLayerDescription = 0x00700068,
        PresentationSizeMode = 0x00700100,
        PresentationPixelAspectRatio = 0x00700102,
        CompoundGraphicSequence = 0x00700209,
        GraphicLayerRecommendedDisplayCieLabValue = 0x00700401
    }

    /// <summary>Tags of elements in a frame's metadata, as (group &lt;&lt; 16) | element.</summary>
    public enum DicomElementId : uint
    {
        ReferencedSOPClassUID = 0x00081150,
        ReferencedSOPInstanceUID = 0x00081155
    }

    /// <summary>DICOM group numbers.</summary>
    public enum DicomGroup : ushort
    {
        ReferencedImage = 0x0008
    }

    /// <summary>One data element: its tag, value representation and value (an item list for a sequence).</summary>
    public class DicomDataElement
    {
        public DicomDataElement(ushort groupNumber, ushort elementNumber, DicomValueRepresentation valueRepresentation)
        {
            GroupNumber = groupNumber;
            ElementNumber = elementNumber;
            ValueRepresentation = valueRepresentation;
            if (valueRepresentation == DicomValueRepresentation.SQ)
                Data = new DicomDataSetCollection();
        }

        public ushort GroupNumber { get; private set; }
        public ushort ElementNumber { get; private set; }
        public DicomValueRepresentation ValueRepresentation { get; private set; }
        public object Data { get; set; }

        public DicomDataElementId DataElementId
        {
            get { return (DicomDataElementId)(((uint)GroupNumber << 16) | ElementNumber); }
        }

        /// <summary>The number of values: the length of an array value, 0 without a value, else 1.</summary>
        public int Count
        {
            get
            {
                if (Data == null)
                    return 0;
                Array array = Data as Array;
                return array != null ? array.Length : 1;
            }
        }

        public override string ToString()
        {
            return string.Format("({0:X4},{1:X4}) {2}", GroupNumber, ElementNumber, ValueRepresentation);
        }
    }

    /// <summary>The data elements of a data set, in the order they were added.</summary>
    public class DicomDataElementCollection : IEnumerable<DicomDataElement>
    {
        // Value representations of the tags the annotation codec writes (DICOM PS3.6).
        private static readonly Dictionary<uint, DicomValueRepresentation> Dictionary = CreateDictionary();

        private readonly List<DicomDataElement> _elements = new List<DicomDataElement>();

        public bool Contains(DicomDataElementId id)
        {
            return Find(id) != null;
        }

        public bool Contains(ushort groupNumber, ushort elementNumber)
        {
            return Find(groupNumber, elementNumber) != null;
        }

        public DicomDataElement Find(DicomDataElementId id)
        {
            return Find((ushort)((uint)id >> 16), (ushort)((uint)id & 0xFFFF));
        }

        /// <summary>The first element with the tag, or null.</summary>
        public DicomDataElement Find(ushort groupNumber, ushort elementNumber)
        {
            foreach (DicomDataElement element in _elements)
            {
                if (element.GroupNumber == groupNumber && element.ElementNumber == elementNumber)
                    return element;
            }
            return null;
        }

        /// <summary>Appends a new element with the tag's value representation.</summary>
        public DicomDataElement Add(ushort groupNumber, ushort elementNumber)
        {
            DicomValueRepresentation vr;
            if (!Dictionary.TryGetValue(((uint)groupNumber << 16) | elementNumber, out vr))
                vr = DicomValueRepresentation.Unknown;
            DicomDataElement element = new DicomDataElement(groupNumber, elementNumber, vr);
            _elements.Add(element);
            return element;
        }

        public DicomDataElement Add(ushort groupNumber, ushort elementNumber, object value)
        {
            DicomDataElement element = Add(groupNumber, elementNumber);
            element.Data = value;
            return element;
        }

        public IEnumerator<DicomDataElement> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static Dictionary<uint, DicomValueRepresentation> CreateDictionary()
        {
            Dictionary<uint, DicomValueRepresentation> d = new Dictionary<uint, DicomValueRepresentation>();
            foreach (uint tag in new uint[] { 0x00081115, 0x00081140, 0x0008114A, 0x00700001, 0x00700008, 0x00700009,
                0x0070005A, 0x00700060, 0x00700209, 0x00700231, 0x00700232, 0x00700233 })
                d[tag] = DicomValueRepresentation.SQ;
            foreach (uint tag in new uint[] { 0x00700002, 0x00700003, 0x00700004, 0x00700005, 0x00700012, 0x00700015,
                0x00700023, 0x00700024, 0x00700080, 0x00700100, 0x00700242, 0x00700243, 0x00700244, 0x00700248,
                0x00700249, 0x00700250, 0x00700254, 0x00700257, 0x00700282, 0x00700294 })
                d[tag] = DicomValueRepresentation.CS;
            foreach (uint tag in new uint[] { 0x00700010, 0x00700011, 0x00700014, 0x00700022, 0x00700245, 0x00700246,
                0x00700253, 0x00700258, 0x00700273, 0x00700284, 0x00700285 })
                d[tag] = DicomValueRepresentation.FL;
            foreach (uint tag in new uint[] { 0x00700020, 0x00700021, 0x00700066, 0x00700067, 0x00700241, 0x00700247,
                0x00700251, 0x00700252, 0x00700401 })
                d[tag] = DicomValueRepresentation.US;
            foreach (uint tag in new uint[] { 0x00081160, 0x00700062, 0x00700102 })
                d[tag] = DicomValueRepresentation.IS;
            d[0x00081150] = DicomValueRepresentation.UI;
            d[0x00081155] = DicomValueRepresentation.UI;
            d[0x00700006] = DicomValueRepresentation.ST;
            d[0x00700052] = DicomValueRepresentation.SL;
            d[0x00700053] = DicomValueRepresentation.SL;
            d[0x00700068] = DicomValueRepresentation.LO;
            d[0x00700081] = DicomValueRepresentation.LO;
            d[0x00700227] = DicomValueRepresentation.LO;
            d[0x00700082] = DicomValueRepresentation.DA;
            d[0x00700083] = DicomValueRepresentation.TM;
            d[0x00700084] = DicomValueRepresentation.PN;
            d[0x00700226] = DicomValueRepresentation.UL;
            d[0x00700255] = DicomValueRepresentation.UL;
            d[0x00700230] = DicomValueRepresentation.FD;
            d[0x00700256] = DicomValueRepresentation.OB;
            return d;
        }
    }

    /// <summary>One item of a sequence: a set of data elements.</summary>
    public class DicomDataSet
    {
        private readonly DicomDataElementCollection _dataElements = new DicomDataElementCollection();

        public DicomDataElementCollection DataElements
        {
            get { return _dataElements; }
        }
    }

    /// <summary>The items of a sequence element.</summary>
    public class DicomDataSetCollection : IEnumerable<DicomDataSet>
    {
        private readonly List<DicomDataSet> _dataSets = new List<DicomDataSet>();

        public int Count
        {
            get { return _dataSets.Count; }
        }

        public DicomDataSet this[int index]
        {
            get { return _dataSets[index]; }
        }

        /// <summary>Appends a new empty item.</summary>
        public DicomDataSet Add()
        {
            DicomDataSet dataSet = new DicomDataSet();
            _dataSets.Add(dataSet);
            return dataSet;
        }

        public void Clear()
        {
            _dataSets.Clear();
        }

        public IEnumerator<DicomDataSet> GetEnumerator()
        {
            return _dataSets.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The data elements of one group of a DICOM file.</summary>
    public class DicomGroupedDataSet
    {
        private readonly DicomDataElementCollection _dataElements = new DicomDataElementCollection();

        public DicomGroupedDataSet(ushort groupNumber)
        {
            GroupNumber = groupNumber;
        }

        public ushort GroupNumber { get; private set; }

        public DicomDataElementCollection DataElements
        {
            get { return _dataElements; }
        }
    }

    /// <summary>The groups of a DICOM file.</summary>
    public class DicomGroupedDataSetCollection
    {
        private readonly List<DicomGroupedDataSet> _groups = new List<DicomGroupedDataSet>();

        public DicomGroupedDataSet Find(ushort groupNumber)
        {
            return _groups.Find(g => g.GroupNumber == groupNumber);
        }

        public DicomGroupedDataSet Add(ushort groupNumber)
        {
            DicomGroupedDataSet group = new DicomGroupedDataSet(groupNumber);
            _groups.Add(group);
            return group;
        }
    }

    /// <summary>A DICOM UID; equal when the values are equal.</summary>
    [Serializable]
    public class DicomUid
    {
        public DicomUid(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        public override bool Equals(object obj)
        {
            DicomUid uid = obj as DicomUid;
            return uid != null && uid.Value == Value;
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>How a displayed area is fitted to the display.</summary>
    public enum DicomSizeMode
    {
        Normal,
        Full,
        Truncated
    }

    /// <summary>The displayed area of an image: its corners (pixels, 1-based), size mode and pixel aspect ratio.</summary>
    [Serializable]
    public class DicomDisplayedArea
    {
        public DicomDisplayedArea(RectangleF rect)
            : this(rect.Location, new PointF(rect.Right, rect.Bottom), DicomSizeMode.Normal, new PointF(1, 1))
        {
        }

        public DicomDisplayedArea(PointF topLeft, PointF bottomRight, DicomSizeMode sizeMode, PointF pixelAspectRatio)
        {
            DisplayedAreaTopLeftCorner = topLeft;
            DisplayedAreaBottomRightCorner = bottomRight;
            PresentationSizeMode = sizeMode;
            PresentationPixelAspectRatio = pixelAspectRatio;
        }

        public PointF DisplayedAreaTopLeftCorner { get; private set; }
        public PointF DisplayedAreaBottomRightCorner { get; private set; }
        public DicomSizeMode PresentationSizeMode { get; private set; }
        public PointF PresentationPixelAspectRatio { get; private set; }

        /// <summary>True when the area has no width or no height.</summary>
        public bool IsEmpty
        {
            get { return GetBoundingBox().IsEmpty; }
        }

        public RectangleF GetBoundingBox()
        {
            return RectangleF.FromLTRB(DisplayedAreaTopLeftCorner.X, DisplayedAreaTopLeftCorner.Y,
                DisplayedAreaBottomRightCorner.X, DisplayedAreaBottomRightCorner.Y);
        }

        public override string ToString()
        {
            return string.Format("{0}-{1} {2}", DisplayedAreaTopLeftCorner, DisplayedAreaBottomRightCorner, PresentationSizeMode);
        }
    }

    /// <summary>
    /// A reference to one frame of an image (SOP class, SOP instance, 1-based frame number) with its
    /// displayed area. Two references to the same frame are equal whatever their displayed areas.
    /// </summary>
    [Serializable]
    public class DicomReferencedImage
    {
        public DicomReferencedImage(DicomUid sopClass, DicomUid sopInstance, int frameNumber, DicomDisplayedArea displayedArea)
        {
            SopClass = sopClass;
            SopInstance = sopInstance;
            FrameNumber = frameNumber;
            DisplayedArea = displayedArea;
        }

        public DicomUid SopClass { get; private set; }
        public DicomUid SopInstance { get; private set; }
        public int FrameNumber { get; private set; }
        public DicomDisplayedArea DisplayedArea { get; set; }

        public override bool Equals(object obj)
        {
            DicomReferencedImage image = obj as DicomReferencedImage;
            return image != null && Equals(image.SopClass, SopClass) && Equals(image.SopInstance, SopInstance)
                && image.FrameNumber == FrameNumber;
        }

        public override int GetHashCode()
        {
            return (SopInstance == null ? 0 : SopInstance.GetHashCode()) ^ FrameNumber;
        }

        public override string ToString()
        {
            return string.Format("{0} frame {1}", SopInstance, FrameNumber);
        }
    }

    /// <summary>A reference to a SOP instance; equal when class and instance are equal.</summary>
    public class DicomReference
    {
        public DicomReference(DicomUid sopClass, DicomUid sopInstance)
        {
            SopClass = sopClass;
            SopInstance = sopInstance;
        }

        public DicomUid SopClass { get; private set; }
        public DicomUid SopInstance { get; private set; }

        public override bool Equals(object obj)
        {
            DicomReference reference = obj as DicomReference;
            return reference != null && Equals(reference.SopClass, SopClass) && Equals(reference.SopInstance, SopInstance);
        }

        public override int GetHashCode()
        {
            return SopInstance == null ? 0 : SopInstance.GetHashCode();
        }
    }

    /// <summary>
    /// The annotation part of a presentation state: its annotation group (0070) and, if present, the
    /// identifying group (0008) that names the referenced series and images.
    /// </summary>
    public class DicomAnnotationTreeNode
    {
        public DicomAnnotationTreeNode(DicomGroupedDataSet annotations, DicomGroupedDataSet identifying)
        {
            if (annotations == null)
                throw new ArgumentNullException("annotations");
            Annotations = annotations;
            Identifying = identifying;
        }

        public DicomGroupedDataSet Annotations { get; private set; }
        public DicomGroupedDataSet Identifying { get; private set; }
    }
}
