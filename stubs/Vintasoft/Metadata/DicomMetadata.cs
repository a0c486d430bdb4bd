// Stand-in for the imaging SDK's metadata tree as the DICOM annotation library (009) reads it: a DICOM frame's
// metadata holds group data sets, each holding data elements with their values. Plain data holders.
using System.Collections;
using System.Collections.Generic;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Metadata
{
    /// <summary>A node of a metadata tree.</summary>
    public abstract class MetadataNode
    {
    }

    /// <summary>The metadata of one DICOM frame: its group data sets.</summary>
    public class DicomFrameMetadata : MetadataNode, IEnumerable<DicomGroupDataSetMetadata>
    {
        private readonly List<DicomGroupDataSetMetadata> _groups = new List<DicomGroupDataSetMetadata>();

        public DicomFrameMetadata(params DicomGroupDataSetMetadata[] groups)
        {
            _groups.AddRange(groups);
        }

        public IEnumerator<DicomGroupDataSetMetadata> GetEnumerator()
        {
            return _groups.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One group of a DICOM frame's metadata, holding its data elements.</summary>
    public class DicomGroupDataSetMetadata : MetadataNode
    {
        private readonly List<DicomDataElementMetadata> _elements = new List<DicomDataElementMetadata>();

        public DicomGroupDataSetMetadata(DicomGroup groupNumber, params DicomDataElementMetadata[] elements)
        {
            GroupNumber = groupNumber;
            _elements.AddRange(elements);
        }

        public DicomGroup GroupNumber { get; private set; }

        /// <summary>Returns the first child of type T with the given element id, or null.</summary>
        public T FindChildNode<T>(DicomElementId elementId) where T : MetadataNode
        {
            foreach (DicomDataElementMetadata element in _elements)
            {
                if (element.ElementId == elementId && element is T)
                    return (T)(MetadataNode)element;
            }
            return null;
        }
    }

    /// <summary>One data element of a DICOM frame's metadata and its value.</summary>
    public class DicomDataElementMetadata : MetadataNode
    {
        public DicomDataElementMetadata(DicomElementId elementId, object data)
        {
            ElementId = elementId;
            Data = data;
        }

        public DicomElementId ElementId { get; private set; }
        public object Data { get; private set; }
    }
}
