/*
 * Converts between the grouped data set of a DICOM annotation tree node and arrays of annotation
 * data collections, where each collection belongs to one referenced image. Decode finds a default
 * referenced image in the identifying section. It then builds collections from displayed-area
 * entries and graphic annotation entries, resolves each entry's graphic layer by name, and passes
 * each text, graphic or compound object to the AnchorMarker decoders. Encode goes the other way:
 * it stamps the creation date and time, groups non-empty input collections by referenced image,
 * and clears and rebuilds three sequences in group 0x0070. It writes one annotation item for each
 * image-and-layer pair and calls SerializeObject for each annotation. GetDicomReferencedImage is
 * shared by both passes of Decode and may append to that call's result list and change the default
 * image's displayed area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

using Core;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// For internal use only. Provides methods for convert DICOM compliant grayscale
    /// image annotation into imaging data and convert
    /// imaging data in DICOM compliant annotations.
    /// </summary>
	public class DicomAnnotationCodec
    {
        #region Fields

        /// <summary>
        /// Holds the value exposed by AntiReflector; it starts at 0 and is only read or written
        /// through that property.
        /// </summary>
        int _antiReflector;

        #endregion



        #region Constructor

        /// <summary>
        /// For internal use only. Initializes a new instance of the <see cref="DicomAnnotationCodec"/> class.
        /// </summary>
        public DicomAnnotationCodec()
        {
        }

        #endregion



        #region Properties

        internal int AntiReflector
        {
            get
            {
                return _antiReflector;
            }
            set
            {
                _antiReflector = value;
            }
        }

        #endregion



		#region Methods

		#region PUBLIC

        /// <summary>
        /// For internal use only. Converts an DICOM compliant grayscale image annotation into
        /// imaging data.
        /// </summary>
        /// <param name="sourceDicomAnnotationTreeNode">The
        /// <see cref="DicomAnnotationTreeNode"/>
        /// that represents an DICOM compliant grayscale image annotation.</param>
        /// <returns>An array of imaging <see cref="DicomAnnotationDataCollection"/>.</returns>
        /// <remarks>
        /// If <paramref name="sourceDicomAnnotationTreeNode"/> does not contain
        /// the graphic annotation sequence, then this method will return empty array of
        /// <see cref="DicomAnnotationDataCollection"/>.
        /// </remarks>
        public DicomAnnotationDataCollection[] Decode(DicomAnnotationTreeNode sourceDicomAnnotationTreeNode)
        {
            // The node is required; a null node fails at once instead of failing later when
            // Annotations is read.
            if (sourceDicomAnnotationTreeNode == null)
                throw new ArgumentNullException("sourceDicomAnnotationTreeNode");
            DicomGroupedDataSet annotations = sourceDicomAnnotationTreeNode.Annotations;
            // This check runs before anything else is parsed, so a node without graphic
            // annotations gives an empty array even when it has displayed-area or layer sequences.
            if (!annotations.DataElements.Contains(DicomDataElementId.GraphicAnnotationSequence))
                return new DicomAnnotationDataCollection[0];

            // The default image comes from the first referenced-image item, in series order and
            // then item order, that has both a SOP class UID and a SOP instance UID; items missing
            // either are skipped.
            DicomReferencedImage identifyingReferencedImage = null;

            if (sourceDicomAnnotationTreeNode.Identifying != null)
            {
                DicomDataElement referencedDataSetCollectionDataElement = sourceDicomAnnotationTreeNode.Identifying.DataElements.Find(DicomDataElementId.ReferencedSeriesSequence);
                if (referencedDataSetCollectionDataElement != null)
                {
                    // The cast assumes the element's data is a nested sequence; other data here
                    // ends Decode with an InvalidCastException.
                    DicomDataSetCollection referencedDataSetCollection = (DicomDataSetCollection)referencedDataSetCollectionDataElement.Data;
                    foreach (DicomDataSet referencedDataSetCollectionEntry in referencedDataSetCollection)
                    {
                        DicomDataElement referencedImagesCollectionDataElement = referencedDataSetCollectionEntry.DataElements.Find(DicomDataElementId.ReferencedImageSequence);
                        if (referencedImagesCollectionDataElement != null)
                        {
                            DicomDataSetCollection referencedImagesCollection = (DicomDataSetCollection)referencedImagesCollectionDataElement.Data;
                            foreach (DicomDataSet referencedImagesEntry in referencedImagesCollection)
                            {
                                if (referencedImagesEntry.DataElements.Contains(DicomDataElementId.ReferencedSOPClassUID) &&
                                    referencedImagesEntry.DataElements.Contains(DicomDataElementId.ReferencedSOPInstanceUID))
                                {
                                    identifyingReferencedImage = DicomAnnotationTools.CreateDicomReferencedImage(referencedImagesEntry.DataElements);
                                    // This break only leaves the inner loop; the check after that
                                    // loop stops the outer loop as well, so the first qualifying
                                    // item in document order wins.
                                    break;
                                }
                            }
                            if (identifyingReferencedImage != null)
                                break;
                        }
                    }
                }
            }

            // The fallback default has null UIDs, frame 1 and an empty displayed area. The empty
            // area lets GetDicomReferencedImage fill it from the first entry that falls back to
            // the default.
            if (identifyingReferencedImage == null)
                identifyingReferencedImage = new DicomReferencedImage(null, null, 1, new DicomDisplayedArea(System.Drawing.RectangleF.Empty));

            List<DicomAnnotationDataCollection> resultAnnotationDataCollections = new List<DicomAnnotationDataCollection>();
            // First pass: the return value is discarded on purpose. The call is made for its side
            // effects, which are adding collections for entries that name exactly one image and
            // filling the default image's empty displayed area.
            DicomDataElement referencedImagesSeqDataElement = annotations.DataElements.Find(DicomDataElementId.DisplayedAreaSelectionSequence);
            if (referencedImagesSeqDataElement != null)
            {
                DicomDataSetCollection referencedImagesSeqDataSetCollection = (DicomDataSetCollection)referencedImagesSeqDataElement.Data;
                for (int i = 0; i < referencedImagesSeqDataSetCollection.Count; i++)
                {
                    DicomDataElementCollection associatedSeqDataElements = referencedImagesSeqDataSetCollection[i].DataElements;
                    this.GetDicomReferencedImage(associatedSeqDataElements, identifyingReferencedImage, resultAnnotationDataCollections);
                }
            }

            // Guarantees at least one collection. For example, if every displayed-area entry lists
            // two referenced images, or there are none, only the default image's collection exists
            // after this step.
            if (resultAnnotationDataCollections.Count == 0)
                resultAnnotationDataCollections.Add(new DicomAnnotationDataCollection(identifyingReferencedImage));

            // Layers are kept in sequence order because the layer at index 0 is the fallback for
            // annotation entries whose layer name is missing or unmatched.
            List<DicomGraphicLayer> graphicLayers = new List<DicomGraphicLayer>();
            DicomDataElement layersCollectionDataElement = annotations.DataElements.Find(DicomDataElementId.GraphicLayerSequence);
            if (layersCollectionDataElement != null)
            {
                DicomDataSetCollection layersCollectionDataSetCollection = (DicomDataSetCollection)layersCollectionDataElement.Data;
                for (int i = 0; i < layersCollectionDataSetCollection.Count; i++)
                {
                    DicomGraphicLayer layer = new DicomGraphicLayer(layersCollectionDataSetCollection[i].DataElements);
                    graphicLayers.Add(layer);
                }
            }

            DicomDataElement annotationsCollectionDataElement = annotations.DataElements.Find(DicomDataElementId.GraphicAnnotationSequence);
            if (annotationsCollectionDataElement != null)
            {
                DicomDataSetCollection annotationDataSetCollection = (DicomDataSetCollection)annotationsCollectionDataElement.Data;
                for (int i = 0; i < annotationDataSetCollection.Count; i++)
                {
                    // The order of this array fixes the order of annotations in a collection: all
                    // text objects come first, then graphic objects, then compound objects,
                    // whatever their order in the data set.
                    DicomDataElementId[] annotationsCollectionDataElementIds = new DicomDataElementId[]
                    {
                        DicomDataElementId.TextObjectSequence,
                        DicomDataElementId.GraphicObjectSequence,
                        DicomDataElementId.CompoundGraphicSequence
                    };
                    // Second call for the same kind of lookup: an entry naming a single image not
                    // seen before appends a new collection here, and the search below then finds
                    // that collection.
                    DicomReferencedImage referencedImage = this.GetDicomReferencedImage(annotationDataSetCollection[i].DataElements, identifyingReferencedImage,
                        resultAnnotationDataCollections);
                    DicomAnnotationDataCollection annotationDataCollection = null;
                    foreach (DicomAnnotationDataCollection resultAnnotationDataCollection in resultAnnotationDataCollections)
                    {
                        // Matched by value: the default image may name the same image as a
                        // collection made from a displayed-area entry.
                        if (resultAnnotationDataCollection.ReferencedImage.Equals(referencedImage))
                        {
                            annotationDataCollection = resultAnnotationDataCollection;
                            break;
                        }
                    }
                    // An annotation for the default image gets that image's collection when no
                    // displayed-area entry made one.
                    if (annotationDataCollection == null)
                    {
                        annotationDataCollection = new DicomAnnotationDataCollection(referencedImage);
                        resultAnnotationDataCollections.Add(annotationDataCollection);
                    }

                    // The layer name is matched with string ==, which is ordinal and
                    // case-sensitive, and the first layer with an equal name wins when names
                    // repeat.
                    DicomDataElement annotationGroupLayerDataElement = annotationDataSetCollection[i].DataElements.Find(DicomDataElementId.GraphicLayer);
                    DicomGraphicLayer annotationGraphicLayer = null;
                    if (annotationGroupLayerDataElement != null && annotationGroupLayerDataElement.Data != null)
                    {
                        string annotationGraphicLayerName = (string)annotationGroupLayerDataElement.Data;
                        foreach (DicomGraphicLayer originalLayer in graphicLayers)
                        {
                            if (originalLayer.Name == annotationGraphicLayerName)
                            {
                                annotationGraphicLayer = originalLayer;
                                break;
                            }
                        }
                    }

                    // Without any layers, an annotation entry cannot be placed, and the
                    // NotSupportedException ends the whole Decode, discarding the collections
                    // built so far.
                    if (annotationGraphicLayer == null)
                    {
                        if (graphicLayers.Count > 0)
                            annotationGraphicLayer = graphicLayers[0];
                        else
                            throw new NotSupportedException();
                    }

                    // The element list is scanned once per id. If an id occurs more than once in
                    // an entry, every occurrence is decoded, in element order.
                    foreach (DicomDataElementId annotationsDataElementId in annotationsCollectionDataElementIds)
                    {
                        foreach (DicomDataElement annotationsDataElement in annotationDataSetCollection[i].DataElements)
                        {
                            if (annotationsDataElement.DataElementId == annotationsDataElementId)
                            {
                                // Each of the three ids is expected to hold a nested sequence; a
                                // non-sequence value fails this cast.
                                DicomDataSetCollection annotationsDataSetCollection =
                                    (DicomDataSetCollection)annotationsDataElement.Data;
                                foreach (DicomDataSet annotationsDataSet in
                                    annotationsDataSetCollection)
                                {
                                    DicomAnnotationData annotationData = null;

                                    // The default branch cannot be reached through this loop,
                                    // because the ids come only from the three-entry array above.
                                    switch (annotationsDataElementId)
                                    {
                                        case DicomDataElementId.TextObjectSequence:
                                            annotationData = AnchorMarker.DecodeDicomTextAnnotationData(
                                                annotationsDataSet, annotationGraphicLayer, referencedImage);
                                            break;

                                        case DicomDataElementId.GraphicObjectSequence:
                                            annotationData = AnchorMarker.DecodeDicomSimpleAnnotationData(
                                                annotationsDataSet, annotationGraphicLayer, referencedImage);
                                            break;

                                        case DicomDataElementId.CompoundGraphicSequence:
                                            annotationData = AnchorMarker.DecodeDicomCompoundAnnotationData(
                                                annotationsDataSet, annotationGraphicLayer, referencedImage);
                                            break;

                                        default:
                                            throw new NotSupportedException();
                                    }

                                    // A decoder may return null; that object is then left out
                                    // without any error, and the other objects in the entry are
                                    // still decoded.
                                    if (annotationData != null)
                                        annotationDataCollection.Add(annotationData);
                                }
                            }
                        }
                    }
                }
            }

            // The array can hold collections with no annotations, for example one built from a
            // displayed-area entry that no annotation entry refers to.
            return resultAnnotationDataCollections.ToArray();
        }

        /// <summary>
        /// For internal use only. Converts imaging data in DICOM compliant annotations
        /// and puts it in the specified tree node.
        /// </summary>
        /// <param name="destDicomAnnotationTreeNode">The destination tree node.</param>
        /// <param name="dicomAnnotationDataCollections">The source <see cref="DicomAnnotationDataCollection" />.</param>
        public void Encode(
            DicomAnnotationTreeNode destDicomAnnotationTreeNode,
            params DicomAnnotationDataCollection[] dicomAnnotationDataCollections)
        {
            // Both arguments are checked before the node is changed, so a null argument leaves the
            // node as it was.
            if (destDicomAnnotationTreeNode == null)
                throw new ArgumentNullException("destDicomAnnotationTreeNode");
            if (dicomAnnotationDataCollections == null)
                throw new ArgumentNullException("dicomAnnotationDataCollections");

            DicomDataElementCollection collection = destDicomAnnotationTreeNode.Annotations.DataElements;

            // The empty string is written only when the element is absent, so an existing value
            // survives re-encoding; the same holds for 0x0084 below.
            if (!collection.Contains(0x0070, 0x0080))
                collection.Add(0x0070, 0x0080, "");
            // DateTime.Now is read once so that the date and the time of day come from the same
            // instant. Two reads could straddle midnight and pair one day's date with the next
            // day's time.
            DateTime creationDateTime = DateTime.Now;
            // AddOrSetDataElement overwrites existing values, so the date and time are refreshed
            // on every Encode, unlike the two string elements.
            DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0082, creationDateTime.Date);
            DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0083, creationDateTime.TimeOfDay);
            if (!collection.Contains(0x0070, 0x0084))
                collection.Add(0x0070, 0x0084, "");



            // The sequence is fetched or created and then cleared, so each Encode rebuilds it from
            // the input alone and leaves no items from an earlier Encode.
            DicomDataElement sourceDataElement = DicomAnnotationTools.GetOrCreateDataElement(collection, 0x0070, 0x005A);
            DicomDataSetCollection sourceDataSetCollection = (DicomDataSetCollection)sourceDataElement.Data;
            sourceDataSetCollection.Clear();

          
            // filling the 8:4416 element
            Dictionary<DicomReferencedImage, List<DicomAnnotationDataCollection>> referencedImageCollections =
                new Dictionary<DicomReferencedImage, List<DicomAnnotationDataCollection>>();
            // Groups input collections by ReferencedImage as a dictionary key, and empty
            // collections are skipped. For example, A (image 1, two items), B (image 2, none) and
            // C (image 1, one item) give one key, image 1 mapped to [A, C]; image 2 gets no
            // output.
            for (int i = 0; i < dicomAnnotationDataCollections.Length; i++)
            {
                if (dicomAnnotationDataCollections[i].Count > 0)
                {
                    List<DicomAnnotationDataCollection> referencedCollection = null;
                    if (!referencedImageCollections.TryGetValue(dicomAnnotationDataCollections[i].ReferencedImage, out referencedCollection))
                    {
                        referencedCollection = new List<DicomAnnotationDataCollection>();
                        referencedImageCollections.Add(dicomAnnotationDataCollections[i].ReferencedImage, referencedCollection);
                    }
                    referencedCollection.Add(dicomAnnotationDataCollections[i]);
                }
            }

            // One item per distinct image, in Dictionary enumeration order. Each item gets a
            // nested 0x0008/0x1140 sequence holding one referenced-image item, and the displayed
            // area is written directly into the item.
            foreach (DicomReferencedImage referencedImage in referencedImageCollections.Keys)
            {
                DicomDataSet dataSet = sourceDataSetCollection.Add();

                DicomDataElement referencedCollectionImages = DicomAnnotationTools.GetOrCreateDataElement(dataSet.DataElements, 0x0008, 0x1140);
                DicomDataSetCollection referencedScollectionDataSeq = (DicomDataSetCollection)referencedCollectionImages.Data;
                DicomAnnotationTools.SaveDicomReferencedImage(referencedImage, referencedScollectionDataSeq.Add().DataElements);

                DicomAnnotationTools.SaveDisplayedArea(referencedImage.DisplayedArea, dataSet.DataElements);
            }


            // graphicLayers collects the distinct layers of all images in first-seen order. The
            // pair list holds each distinct image-and-layer pair once. Both rely on List.Contains,
            // which uses the layer's Equals.
            List<DicomGraphicLayer> graphicLayers = new List<DicomGraphicLayer>();
            List<KeyValuePair<DicomReferencedImage, DicomGraphicLayer>> graphicLayersByReferencedImages = new List<KeyValuePair<DicomReferencedImage, DicomGraphicLayer>>();
            foreach (DicomReferencedImage referencedImage in referencedImageCollections.Keys)
            {
                // the referenced graphic layers collection by referenced image
                List<DicomGraphicLayer> graphicLayersByReferencedImage = new List<DicomGraphicLayer>();

                // for each annotation data collection
                foreach (DicomAnnotationDataCollection annotationCollection in referencedImageCollections[referencedImage])
                {
                    // for each data collection
                    foreach (DicomAnnotationData annotationData in annotationCollection)
                    {
                        // An annotation with no layer adds neither a layer nor a pair. For
                        // example, image 1 on layers L1, L2, L1 and image 2 on L1 give layers [L1,
                        // L2] and pairs (1,L1), (1,L2), (2,L1).
                        DicomGraphicLayer graphicLayer = annotationData.GraphicLayer;
                        if (graphicLayer != null)
                        { 
                            // check that the referenced collection contains graphicLayer
                            if (!graphicLayers.Contains(graphicLayer))
                                graphicLayers.Add(graphicLayer);

                            // check that the graphics layers context contains graphicLayer
                            if (!graphicLayersByReferencedImage.Contains(graphicLayer))
                            {
                                graphicLayersByReferencedImage.Add(graphicLayer);
                                graphicLayersByReferencedImages.Add(
                                    new KeyValuePair<DicomReferencedImage, DicomGraphicLayer>(referencedImage, graphicLayer));
                            }
                        }
                    }
                }
            }

           

            // filling the 112:96 element
            DicomDataElement graphicLayerCollectionDataElement = DicomAnnotationTools.GetOrCreateDataElement(collection, 0x0070, 0x0060);
            // Cleared and refilled, so each distinct layer appears once, in the order it was first
            // seen across all images.
            DicomDataSetCollection graphicLayerDataSetCollection = (DicomDataSetCollection)graphicLayerCollectionDataElement.Data;
            graphicLayerDataSetCollection.Clear();
            foreach (DicomGraphicLayer graphicLayer in graphicLayers)
                graphicLayer.SaveToDataElements(graphicLayerDataSetCollection.Add().DataElements);


            // The annotation sequence is also cleared, so after Encode it holds exactly one item
            // per pair; the example above yields three items.
            DicomDataElement annotationsCollectionDataElement = DicomAnnotationTools.GetOrCreateDataElement(collection, 0x0070, 0x0001);
            DicomDataSetCollection annotationsDataSetCollection = (DicomDataSetCollection)annotationsCollectionDataElement.Data;
            annotationsDataSetCollection.Clear();
            // for each graphic layer
            foreach (KeyValuePair<DicomReferencedImage, DicomGraphicLayer> kvp in graphicLayersByReferencedImages)
            {
                // Each pair becomes one annotation item, whose nested elements are collected in
                // annSubElements.
                DicomReferencedImage referencedImage = kvp.Key;
                DicomGraphicLayer graphicLayer = kvp.Value;
                DicomDataSet annotationDataSet = annotationsDataSetCollection.Add();
                DicomDataElementCollection annSubElements = annotationDataSet.DataElements;


                // Fill the 8:4416 element.
                uint num = (uint)1;

                // for each annotation data collection
                foreach (DicomAnnotationDataCollection annotationCollection in referencedImageCollections[referencedImage])
                {
                    // This runs once per collection grouped under the image. For an image grouped
                    // from [A, C], the item receives two referenced-image entries and two
                    // 0x0070/0x0002 elements.
                    DicomDataElement referencedSeqDataElement = DicomAnnotationTools.GetOrCreateDataElement(annSubElements, 0x0008, 0x1140);
                    DicomDataSetCollection referencedImageCollction = (DicomDataSetCollection)referencedSeqDataElement.Data;
                    DicomAnnotationTools.SaveDicomReferencedImage(referencedImage, referencedImageCollction.Add().DataElements);

                    // Fill the 112:2 element with the graphicLayer name.
                    annSubElements.Add(0x0070, 0x0002).Data = graphicLayer.Name;

                    // for each data
                    foreach (AnnotationData annotationData in annotationCollection)
                    {
                        DicomGraphicLayer layer = null;
                        if (annotationData is DicomAnnotationData)
                            layer = ((DicomAnnotationData)annotationData).GraphicLayer;

                        // Only annotations whose layer name equals this pair's layer name go into
                        // this item. The match is by name, so different layer objects with the
                        // same name share the item.
                        if (graphicLayer.Name == layer.Name)
                        {
                            DicomDataSetCollection annotationsToCreate = null;
                            // The type tests run in this order, so an object that is both compound
                            // and simple goes to the 0x0209 sequence, not to 0x0009.
                            if (annotationData is DicomTextAnnotationData)
                                annotationsToCreate = (DicomDataSetCollection)DicomAnnotationTools.GetOrCreateDataElement(
                                    annSubElements, 0x0070, 0x0008).Data;
                            else if (annotationData is DicomCompoundAnnotationDataBase)
                                annotationsToCreate = (DicomDataSetCollection)DicomAnnotationTools.GetOrCreateDataElement(
                                    annSubElements, 0x0070, 0x0209).Data;
                            else if (annotationData is DicomSimpleAnnotationDataBase)
                                annotationsToCreate = (DicomDataSetCollection)DicomAnnotationTools.GetOrCreateDataElement(
                                    annSubElements, 0x0070, 0x0009).Data;

                            // Add the new data set into the collection.
                            DicomDataSet annotations = annotationsToCreate.Add();
                            // Each annotation gets its own new data set in the chosen sequence.
                            // The compound index is added to it before serialization, so it comes
                            // before the serialized elements.
                            DicomDataElementCollection annDataElements = annotations.DataElements;

                            // For complex annotations add an annotation index.
                            if (annotationData is DicomCompoundAnnotationDataBase)
                                annDataElements.Add(0x0070, 0x0226, num++);

                            // Serialize the annotation data into the new DataSet
                            this.SerializeObject(annotations.DataElements, annotationData);
                        }
                    }
                }
            }
        }

        #endregion



        #region PRIVATE

        /// <summary>
        /// Finds the referenced image for one entry, reading the displayed area from the same
        /// elements. If the entry lists exactly one image, it returns the existing collection's
        /// image when the SOP class, SOP instance and frame match; otherwise it appends a new
        /// collection. In every other case it returns the shared default image.
        /// </summary>
        private DicomReferencedImage GetDicomReferencedImage(DicomDataElementCollection collection, DicomReferencedImage defaultReferencedImage, List<DicomAnnotationDataCollection> resultAnnotationDataCollections)
        {
            DicomReferencedImage identifyingReferencedImage = null;
            // The displayed area is read before the branch because every path uses it, either on
            // the new image or to fill the default image's area.
            DicomDisplayedArea displayedArea = DicomAnnotationTools.CreateDisplayedArea(collection);

            if (collection.Contains(DicomDataElementId.ReferencedImageSequence))
            {
                DicomDataElement referencedDataSetCollectionDataElement = collection.Find(DicomDataElementId.ReferencedImageSequence);
                DicomDataSetCollection referencedDataSetCollection = referencedDataSetCollectionDataElement.Data as DicomDataSetCollection;

                // A count of 0 also takes the else branch, so an empty referenced-image sequence
                // behaves like several listed images.
                if (referencedDataSetCollection.Count == 1)
                {
                    identifyingReferencedImage = DicomAnnotationTools.CreateDicomReferencedImage(referencedDataSetCollection[0].DataElements);
                    identifyingReferencedImage.DisplayedArea = displayedArea;
                }
                else
                {
                    // Only the first entry to fall back fills the default image's area. For
                    // example, default empty, then area R1, then area R2: the default keeps R1.
                    // The default object is shared, so the change also shows in Decode.
                    if (defaultReferencedImage.DisplayedArea.IsEmpty)
                        defaultReferencedImage.DisplayedArea = displayedArea;
                    return defaultReferencedImage;
                }
            }
            else
            {
                if (defaultReferencedImage.DisplayedArea.IsEmpty)
                    defaultReferencedImage.DisplayedArea = displayedArea;

                return defaultReferencedImage;
            }

            // When an existing image matches, that image is returned and the displayed area just
            // read for this entry is discarded.
            foreach (DicomAnnotationDataCollection annotationCollection in resultAnnotationDataCollections)
            {
                DicomReferencedImage referencedImage = annotationCollection.ReferencedImage;

                // Matching is by value, not by reference, so two data sets naming the same image
                // and frame share one collection.
                if (referencedImage.SopClass.Value == identifyingReferencedImage.SopClass.Value &&
                    referencedImage.SopInstance.Value == identifyingReferencedImage.SopInstance.Value
                    && referencedImage.FrameNumber == identifyingReferencedImage.FrameNumber)
                {
                    return referencedImage;
                }
            }

            // A new collection is appended to the caller's list, so this call changes the list
            // that Decode is currently searching and returning.
            resultAnnotationDataCollections.Add(new DicomAnnotationDataCollection(identifyingReferencedImage));
            return identifyingReferencedImage;
        }

        /// <summary>
        /// Gets name and value entries through ISerializable.GetObjectData. It then writes a
        /// graphic type string for every object that is not text, and maps known entry names to
        /// group 0x0070 tags. Entries with unknown names or null values produce no element.
        /// </summary>
        private void SerializeObject(DicomDataElementCollection collection, ISerializable obj)
        {
            SerializationInfo info = new SerializationInfo(obj.GetType(), new FormatterConverter());

            obj.GetObjectData(info, new StreamingContext());

            //Set the group type value
            if (!(obj is DicomTextAnnotationData))
            {
                // Polyline is tested first, and its interpolation flag picks between two type
                // strings. A type not in this chain throws NotSupportedException before any
                // element for this object is written.
                string graphicGroupType = string.Empty;
                if (obj is DicomPolylineAnnotationData)
                {
                    if ((obj as DicomPolylineAnnotationData).UseInterpolation)
                        graphicGroupType = DicomObserver.InterpolatedROIValueString;
                    else
                        graphicGroupType = DicomObserver.PolylineRoiValueString;
                }
                else if (obj is DicomEllipseAnnotationData)
                    graphicGroupType = DicomObserver.EllipseRoiValueString;
                else if (obj is DicomPointAnnotationData)
                    graphicGroupType = DicomObserver.PointRoiValueString;
                else if (obj is DicomRectangleAnnotationData)
                    graphicGroupType = DicomObserver.RectangleRoiValueString;
                else if (obj is DicomArrowAnnotationData)
                    graphicGroupType = DicomObserver.ArrowRoiValueString;
                else if (obj is DicomMultilineAnnotationData)
                    graphicGroupType = DicomObserver.MultilineRoiValueString;
                else if (obj is DicomRangeLineAnnotationData)
                    graphicGroupType = DicomObserver.RangeLineRoiValueString;
                else
                    throw new NotSupportedException();

                // Compound objects store the type string under 0x0294, and all other non-text
                // objects store it under 0x0023.
                ushort graphicGroupTypeTag = 0;

                if (obj is DicomCompoundAnnotationDataBase)
                    graphicGroupTypeTag = 0x0294;
                else
                    graphicGroupTypeTag = 0x0023;

                collection.Add(0x0070, graphicGroupTypeTag, graphicGroupType);
            }

            // Entries are handled in the order GetObjectData added them, so the order of elements
            // in the output follows that order.
            foreach (SerializationEntry element in info)
            {
                // A null value leaves its tag absent. Absence is therefore how a missing style,
                // text or point reaches the output.
                if (element.Value == null)
                    continue;

                switch (element.Name)
                {
                    case "UnitsOfMeasure":
                        {
                            // Units go to one of three tags depending on whether the object is
                            // compound, text or simple.
                            ushort unitsTag;
                            // The tag is chosen by the object's kind: compound objects use 642,
                            // text objects use 3 and all other objects use 5, each in group
                            // 0x0070.
                            if (obj is DicomCompoundAnnotationDataBase)
                                unitsTag = 642;
                            else if (obj is DicomTextAnnotationData)
                                unitsTag = 3;
                            else
                                unitsTag = 5;
                            DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, unitsTag,
                                (DicomUnitsOfMeasure)element.Value);

                            break;
                        }
                    case "GraphicData":

                        // Writes the constant 2 to 0x0020 and the point count to 0x0021, then
                        // writes the points. A triangle of 3 points gives 3. The ushort cast wraps
                        // above 65535, so 65536 points would give 0.
                        PointF[] points = (PointF[])element.Value;

                        collection.Add(0x0070, 0x0020, (ushort)2);
                        collection.Add(0x0070, 0x0021, (ushort)points.Length);
                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0022, points);
                        break;

                    case "GraphicFilled":

                        // False is not written, so an absent 0x0024 element stands for an unfilled
                        // graphic and only true is stored.
                        if (!(bool)element.Value)
                            break;

                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0024, (bool)element.Value);
                        break;

                    case DescriptionCategories.ROTATION_PROPERTY_NAME:

                        collection.Add(0x0070, 0x0230, Convert.ToDouble(element.Value));
                        break;

                    case DescriptionCategories.ROTATION_POINT_PROPERTY_NAME:

                        // The single point is wrapped in a one-element array because the point
                        // overload of AddOrSetDataElement writes point arrays.
                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0273,
                            new PointF[] { (PointF)element.Value });
                        break;

                    case "textValue":

                        // Uses Add, not AddOrSetDataElement, so the text is appended to the
                        // collection without looking for an existing 0x0006 element.
                        collection.Add(0x0070, 0x0006, (string)element.Value);
                        break;

                    case "boundingBoxTextTopLeft":

                        // The two bounding-box corners are stored as separate one-point arrays
                        // under 0x0010 and 0x0011.
                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0010,
                            new PointF[] { (PointF)element.Value });
                        break;

                    case "boundingBoxTextBottomRight":

                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0011,
                            new PointF[] { (PointF)element.Value });
                        break;

                    case "boundingBoxTextHorizontalJustification":

                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0012,
                            (HorizontalAlignment)element.Value);
                        break;

                    case "anchorPoint":

                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0014,
                            new PointF[] { (PointF)element.Value });
                        break;

                    case "anchorPointVisible":

                        // Unlike GraphicFilled, a false anchor visibility is still written.
                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0015, (bool)element.Value);
                        break;

                    case "anchorPointUnitOfMeasure":

                        DicomAnnotationTools.AddOrSetDataElement(collection, 0x0070, 0x0004,
                            (DicomUnitsOfMeasure)element.Value);
                        break;

                    case "LineStyle":

                        LineStyle lineStyle = (LineStyle)element.Value;
                        // A default line style writes nothing. Any other style becomes a one-item
                        // 0x0232 sequence whose nested item holds the style fields.
                        if (lineStyle.IsDefaultStyle())
                            break;

                        DicomDataElement lineStyleDataElemnt = collection.Add(0x0070, 0x0232);
                        DicomDataSetCollection lineStyleDataSetCollection = (DicomDataSetCollection)lineStyleDataElemnt.Data;
                        DicomDataSet lineStyleDataSet = lineStyleDataSetCollection.Add();
                        DicomDataElementCollection lineStyleElementCollection = lineStyleDataSet.DataElements;

                        // Optional colors are written only when they are not null. The off opacity
                        // is written only together with the off color, while the on opacity is
                        // always written.
                        if (lineStyle.PatternOnColor != null)
                            DicomAnnotationTools.AddOrSetDataElement(
                                lineStyleElementCollection, 0x0070, 0x0251, lineStyle.PatternOnColor);

                        lineStyleElementCollection.Add(0x0070, 0x0284, lineStyle.PatternOnOpacity);

                        if (lineStyle.PatternOffColor != null)
                        {
                            DicomAnnotationTools.AddOrSetDataElement(
                                lineStyleElementCollection, 0x0070, 0x0252, lineStyle.PatternOffColor);

                            lineStyleElementCollection.Add(0x0070, 0x0285, lineStyle.PatternOffOpacity);
                        }

                        lineStyleElementCollection.Add(0x0070, 0x0253, lineStyle.LineThickness);

                        DicomAnnotationTools.AddOrSetDataElement(lineStyleElementCollection,
                            0x0070, 0x0254, lineStyle.LineDashingStyle);

                        lineStyleElementCollection.Add(0x0070, 0x0255, lineStyle.LinePattern);

                        DicomAnnotationTools.AddOrSetDataElement(lineStyleElementCollection,
                            0x0070, 0x0244, lineStyle.ShadowStyle);

                        lineStyleElementCollection.Add(0x0070, 0x0245, lineStyle.ShadowOffsetX);

                        lineStyleElementCollection.Add(0x0070, 0x0246, lineStyle.ShadowOffsetY);

                        if (lineStyle.ShadowColor != null)
                            DicomAnnotationTools.AddOrSetDataElement(
                                lineStyleElementCollection, 0x0070, 0x0247, lineStyle.ShadowColor);

                        lineStyleElementCollection.Add(0x0070, 0x0258, lineStyle.ShadowOpacity);

                        break;

                    case "FillStyle":

                        FillStyle fillStyle = (FillStyle)element.Value;
                        // Same pattern as the line style: a default fill style writes nothing, and
                        // any other style becomes a one-item 0x0233 sequence.
                        if (fillStyle.IsDefaultStyle())
                            break;

                        DicomDataElement fillStyleDataElemnt = collection.Add(0x0070, 0x0233);
                        DicomDataSetCollection fillStyleDataSetCollection = (DicomDataSetCollection)fillStyleDataElemnt.Data;
                        DicomDataSet fillStyleDataSet = fillStyleDataSetCollection.Add();
                        DicomDataElementCollection fillStyleElementCollection = fillStyleDataSet.DataElements;

                        if (fillStyle.PatternOnColor != null)
                            DicomAnnotationTools.AddOrSetDataElement(
                                fillStyleElementCollection, 0x0070, 0x0251, fillStyle.PatternOnColor);

                        fillStyleElementCollection.Add(0x0070, 0x0284, fillStyle.PatternOnOpacity);

                        DicomAnnotationTools.AddOrSetDataElement(fillStyleElementCollection,
                            0x0070, 0x0257, fillStyle.FillMode);

                        if (fillStyle.PatternOffColor != null)
                        {
                            DicomAnnotationTools.AddOrSetDataElement(
                                fillStyleElementCollection, 0x0070, 0x0252, fillStyle.PatternOffColor);

                            fillStyleElementCollection.Add(0x0070, 0x0285, fillStyle.PatternOffOpacity);
                        }

                        // The fill pattern is optional, so 0x0256 is left out when it is null.
                        if (fillStyle.FillPattern != null)
                            fillStyleElementCollection.Add(0x0070, 0x0256, fillStyle.FillPattern);
                        break;

                    case "textStyle":
                    // Both entry names map to the same text style writer, so either name gives a
                    // 0x0231 sequence.
                    case DescriptionCategories.TEXT_STYLE_PROPERTY_NAME:

                        TextStyle textStyle = (TextStyle)element.Value;
                        if (textStyle.IsDefault())
                            break;

                        // The shadow tags 0x0244 to 0x0247 and 0x0258 are also used in the line
                        // style, but each style writes them into its own nested item, so the
                        // values do not collide.
                        DicomDataElement textStyleDataElemnt = collection.Add(0x0070, 0x0231);
                        DicomDataSetCollection textStyleDataSetCollection = (DicomDataSetCollection)textStyleDataElemnt.Data;
                        DicomDataSet textStyleDataSet = textStyleDataSetCollection.Add();
                        DicomDataElementCollection textStyleElementCollection = textStyleDataSet.DataElements;

                        if (textStyle.FontName != null)
                            textStyleElementCollection.Add(0x0070, 0x0227, textStyle.FontName);

                        if (textStyle.TextColor != null)
                            DicomAnnotationTools.AddOrSetDataElement(
                                textStyleElementCollection, 0x0070, 0x0241, textStyle.TextColor);

                        DicomAnnotationTools.AddOrSetDataElement(textStyleElementCollection,
                            0x0070, 0x0242, textStyle.HorizontalAlignment);

                        DicomAnnotationTools.AddOrSetDataElement(textStyleElementCollection,
                            0x0070, 0x0243, textStyle.VerticalAlignment);

                        DicomAnnotationTools.AddOrSetDataElement(textStyleElementCollection,
                            0x0070, 0x0244, textStyle.ShadowStyle);

                        textStyleElementCollection.Add(0x0070, 0x0245, textStyle.ShadowOffsetX);

                        textStyleElementCollection.Add(0x0070, 0x0246, textStyle.ShadowOffsetY);

                        if (textStyle.ShadowColor != null)
                            DicomAnnotationTools.AddOrSetDataElement(
                                textStyleElementCollection, 0x0070, 0x0247, textStyle.ShadowColor);

                        textStyleElementCollection.Add(0x0070, 0x0258, textStyle.ShadowOpacity);

                        // Underline, bold and italic are written even when false, unlike
                        // GraphicFilled, so a non-default text style always carries all three
                        // flags.
                        DicomAnnotationTools.AddOrSetDataElement(textStyleElementCollection,
                            0x0070, 0x0248, textStyle.Underlined);

                        DicomAnnotationTools.AddOrSetDataElement(textStyleElementCollection,
                            0x0070, 0x0249, textStyle.Bold);

                        DicomAnnotationTools.AddOrSetDataElement(textStyleElementCollection,
                            0x0070, 0x0250, textStyle.Italic);
                        break;

                }

            }
        }

        #endregion

        #endregion
    }
}
