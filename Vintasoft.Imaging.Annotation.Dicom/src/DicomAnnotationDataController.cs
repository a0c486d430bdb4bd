using System;
using System.Collections.Generic;
using System.Linq;

using Vintasoft.Imaging;
using Vintasoft.Imaging.Annotation;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom 
{
	/// <summary>
	/// Returns information about the annotation on DICOM image.
	/// </summary>
	public sealed class DicomAnnotationDataController : AnnotationDataControllerBase
	{
		#region Fields

		/// <summary>
		/// Each annotation data set node maps to the collections decoded from it. Collections are
		/// replaced in these lists when a loaded image's collection absorbs decoded annotations, so
		/// the list entries and the keys of dataCollectionToDataSetNodeTable must be kept in step.
		/// </summary>
		private Dictionary<DicomAnnotationTreeNode, List<DicomAnnotationDataCollection>> dataSetNodeToDataCollectionsTable =
			new Dictionary<DicomAnnotationTreeNode, List<DicomAnnotationDataCollection>>();

		/// <summary>
		/// Reverse map from collection to its data set node. A null value marks a collection
		/// created for an image that no data set node owns yet; UpdateAnnotationDataSets tries to
		/// attach such collections before encoding.
		/// </summary>
		private Dictionary<DicomAnnotationDataCollection, DicomAnnotationTreeNode> dataCollectionToDataSetNodeTable =
			new Dictionary<DicomAnnotationDataCollection, DicomAnnotationTreeNode>();

		/// <summary>
		/// One referenced SOP may be named by several data set nodes. The lists hold nodes in the
		/// order they were added, and UpdateAnnotationDataSets attaches orphan collections to the
		/// first one.
		/// </summary>
		private Dictionary<DicomReference, List<DicomAnnotationTreeNode>> referenceToDataSetNodeTable =
			new Dictionary<DicomReference, List<DicomAnnotationTreeNode>>();

		private bool isDisposed = false;

		/// <summary>
		/// True while AddAnnotationDataSet runs, so that LoadAnnotations does not also merge
		/// collections that are being added at the same time.
		/// </summary>
		private bool isProcessing = false;
		private int revision = 0;

		/// <summary>
		/// Only images for which a referenced image can be created are entered. The two tables are
		/// kept as mirror images of each other.
		/// </summary>
		private Dictionary<VintasoftImage, DicomReferencedImage> imageToReferencedImageTable =
				new Dictionary<VintasoftImage, DicomReferencedImage>();

		private Dictionary<DicomReferencedImage, VintasoftImage> referencedImageToImageTable =
				new Dictionary<DicomReferencedImage, VintasoftImage>();


		/// <summary>
		/// Nothing in this class reads or writes this list.
		/// </summary>
		private List<DicomAnnotationDataCollection> incorrectLocatedDataCollections = new List<DicomAnnotationDataCollection>();
		#endregion

		
		#region Properties

		internal int Revision
		{
			get
			{
				return revision;
			}
			set
			{
				revision = value;
			}
		}
		#endregion



		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DicomAnnotationDataController"/> class.
		/// </summary>
		/// <param name="images">The images.</param>
		public DicomAnnotationDataController(ImageCollection images)
			: base(images)
		{
			images.ImageCollectionChanged += new EventHandler<ImageCollectionChangeEventArgs>(images_ImageCollectionChanged);
			// Images already in the collection when the controller is built get no Add event, so
			// they are mapped here.
			UpdateReferencedImageCollections(images.ToArray());
			
		}
		#endregion



		#region Methods


		/// <summary>
		/// Adds the annotation data set.
		/// </summary>
		/// <param name="dicomAnnotationTreeNode">The tree node of DICOM annotation data set.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <b>dicomAnnotationTreeNode</b> is a null reference.
		/// </exception>
		/// <exception cref="System.InvalidOperationException">
		/// Another annotation data set is referenced to the same image.
		/// </exception>
		public void AddAnnotationDataSet(DicomAnnotationTreeNode dicomAnnotationTreeNode)
		{
			if (dicomAnnotationTreeNode == null)
				throw new ArgumentNullException();

			// Adding the same node twice does nothing.
			if (dataSetNodeToDataCollectionsTable.ContainsKey(dicomAnnotationTreeNode))
				return;

			DicomAnnotationCodec codec = new DicomAnnotationCodec();
			DicomAnnotationDataCollection[] dataSets = codec.Decode(dicomAnnotationTreeNode);

			// if DICOM data set does not contains annotations
			if (dataSets.Length == 0)
				return;

			// Checks every decoded collection against every stored one before any state changes,
			// so a conflict leaves all tables untouched. This is a reference comparison on
			// ReferencedImage.
			foreach (DicomAnnotationTreeNode node in dataSetNodeToDataCollectionsTable.Keys)
			{
				List<DicomAnnotationDataCollection> incomingCollections = dataSetNodeToDataCollectionsTable[node];
				foreach (DicomAnnotationDataCollection dataCollection in incomingCollections)
				{
					foreach (DicomAnnotationDataCollection dataSet in dataSets)
					{
						if (dataSet.ReferencedImage == dataCollection.ReferencedImage)
							throw new InvalidOperationException("Another annotation data set is referenced to the same image.");
					}
				}
			}

			// Must be set before GetAnnotations, which can cause LoadAnnotations to run; the flag
			// keeps that call from merging this node's collections a second time.
			isProcessing = true;

			// set image to annotations
			for (int i = 0; i < dataSets.Length; i++)
			{
				DicomAnnotationDataCollection annotations = dataSets[i];

				
				VintasoftImage image = null;
				// if loaded image exists
				if (referencedImageToImageTable.TryGetValue(annotations.ReferencedImage, out image))
				{
					// The image is loaded, so its existing collection takes the decoded
					// annotations and replaces the decoded one in dataSets. One collection per
					// image stays displayed.
					DicomAnnotationDataCollection loadedAnnotations = (DicomAnnotationDataCollection)GetAnnotations(image);

					// update displayed area of loaded annotations
					DicomDisplayedArea displayedArea = annotations.ReferencedImage.DisplayedArea;
					DicomDisplayedArea loadedDisplayedArea = loadedAnnotations.ReferencedImage.DisplayedArea;
					if (displayedArea != loadedDisplayedArea)
						loadedAnnotations.SetReferencedImage(annotations.ReferencedImage);

					loadedAnnotations.AddRange(annotations.ToArray());
					dataSets[i] = loadedAnnotations;
					// Overwrites a null owner left by CreateDataCollection. Decoded collections
					// that have no loaded image are not put into this table.
					dataCollectionToDataSetNodeTable[loadedAnnotations] = dicomAnnotationTreeNode;

					
				}

			}

			// associate annotation information with annotations node
			dataSetNodeToDataCollectionsTable.Add(dicomAnnotationTreeNode, new List<DicomAnnotationDataCollection>(dataSets));

			// associate referenced DICOM SOPs with annotations node
			DicomReference[] referencedSops =
				GetDicomSopsToWhichReferencesAnnotationDataSet(dicomAnnotationTreeNode);

			foreach (DicomReference reference in referencedSops)
			{
				if (!referenceToDataSetNodeTable.ContainsKey(reference))
					referenceToDataSetNodeTable.Add(reference, new List<DicomAnnotationTreeNode>());

				referenceToDataSetNodeTable[reference].Add(dicomAnnotationTreeNode);
			}

			// If Decode or GetAnnotations throws, this flag stays true.
			isProcessing = false;
		}

		/// <summary>
		/// Updates the annotation data sets.
		/// </summary>
		public void UpdateAnnotationDataSets()
		{
			// Keys are copied first because the loop assigns values in the dictionary while it
			// enumerates.
			DicomAnnotationDataCollection[] arrayOfDataCollections = new DicomAnnotationDataCollection[dataCollectionToDataSetNodeTable.Count];
			dataCollectionToDataSetNodeTable.Keys.CopyTo(arrayOfDataCollections, 0);

			foreach (DicomAnnotationDataCollection dataCollection in arrayOfDataCollections)
			{
				DicomAnnotationTreeNode node = dataCollectionToDataSetNodeTable[dataCollection];

				// A null node is a collection for an image with no owning data set node. It is
				// attached to the first node that references the same SOP class and instance. If
				// no node matches, it stays orphaned and is not encoded.
				if (node == null)
				{
					// get tag referenced DICOM data set
					DicomReference reference = new DicomReference(dataCollection.ReferencedImage.SopClass, dataCollection.ReferencedImage.SopInstance);

					List<DicomAnnotationTreeNode> list = null;
					if (referenceToDataSetNodeTable.TryGetValue(reference, out list))
					{
						node = list[0];

						// associate annotation information with annotations node
						List<DicomAnnotationDataCollection> referencedCollections = dataSetNodeToDataCollectionsTable[node];
						referencedCollections.Add(dataCollection);

						dataCollectionToDataSetNodeTable[dataCollection] = node;
					}
				}
			}

			// save modified annotation collections
			DicomAnnotationCodec codec = new DicomAnnotationCodec();
			// Every node is encoded again, changed or not, with all of its collections.
			foreach (DicomAnnotationTreeNode dataSetNode in dataSetNodeToDataCollectionsTable.Keys)
			{
				List<DicomAnnotationDataCollection> savingDataCollections = dataSetNodeToDataCollectionsTable[dataSetNode];
				codec.Encode(dataSetNode, savingDataCollections.ToArray());
			}
		}

		/// <summary>
		/// Removes annotation data set.
		/// </summary>
		/// <param name="dicomAnnotationTreeNode">The tree node of DICOM annotation data set.</param>
		public void RemoveAnnotationDataSet(DicomAnnotationTreeNode dicomAnnotationTreeNode)
		{
			List<DicomAnnotationDataCollection> referencedDataCollections = null;
			// Nodes that are unknown or null-free but not registered are ignored.
			if (dataSetNodeToDataCollectionsTable.TryGetValue(dicomAnnotationTreeNode, out referencedDataCollections))
			{
				// associate annotation collection with null-reference of tag
				foreach (DicomAnnotationDataCollection dataCollection in referencedDataCollections)
				{
					// Collections are kept in the reverse map with a null owner, so a later
					// UpdateAnnotationDataSets can move them to another node that references the
					// same SOP.
					if (dataCollectionToDataSetNodeTable.ContainsKey(dataCollection))
						dataCollectionToDataSetNodeTable[dataCollection] = null;
				}

				// get tag referenced DICOM data set
				DicomReference[] referencedSops =
				GetDicomSopsToWhichReferencesAnnotationDataSet(dicomAnnotationTreeNode);

				foreach (DicomReference reference in referencedSops)
				{
					List<DicomAnnotationTreeNode> dataSets = null;
					if (referenceToDataSetNodeTable.TryGetValue(reference, out dataSets))
					{
						// The reference entry is dropped once no node names it, so TryGetValue
						// never returns an empty list and list[0] stays valid.
						dataSets.Remove(dicomAnnotationTreeNode);
						if (dataSets.Count == 0)
							referenceToDataSetNodeTable.Remove(reference);
					}
				}

				foreach (DicomAnnotationDataCollection dataCollection in referencedDataCollections)
				{
					// The annotations are disposed even though the collections stay in the reverse
					// map and may still be displayed.
					dataCollection.ClearAndDisposeItems();
				}
				dataSetNodeToDataCollectionsTable.Remove(dicomAnnotationTreeNode);
				
			}
		}


		/// <summary>
		/// Releases all resources used by this <see cref="DicomAnnotationDataController"/>.
		/// </summary>
		public override void Dispose()
		{
			// Unsubscribes before base disposal, since Images may no longer be usable after it.
			if (Images != null)
				Images.ImageCollectionChanged -= new EventHandler<ImageCollectionChangeEventArgs>(images_ImageCollectionChanged);



			base.Dispose();

			if (isDisposed)
				return;

			isDisposed = true;
		}

		/// <summary>
		/// When image is loaded, load the annotations of this image.
		/// </summary>
		/// <param name="image">An image.</param>
		/// <param name="annotations">The annotations.</param>
		protected override void LoadAnnotations(VintasoftImage image, AnnotationDataCollection annotations)
		{
			// The cast fails unless the base class got its collections from CreateDataCollection.
			DicomAnnotationDataCollection dicomDataSet = (DicomAnnotationDataCollection)annotations;

			if (dicomDataSet.ReferencedImage == null)
			{
				DicomReferencedImage referencedImage = DicomAnnotationTools.CreateDicomReferencedImage(image);
				// if referenced image cannot be created from image
				if (referencedImage == null)
				{
					// Fallback for images that cannot supply a DICOM reference: the displayed area
					// covers the whole image starting at 1,1, and the reference has no SOP class
					// or instance.
					DicomDisplayedArea displayedArea = new DicomDisplayedArea(
						new System.Drawing.RectangleF(1, 1, image.Width, image.Height));
					referencedImage = new DicomReferencedImage(null, null, 1, displayedArea);
				}
				dicomDataSet.SetReferencedImage(referencedImage);
			}

			
			// if annotation data set is not being added
			if (!isProcessing)
			{
				// Looks for a collection decoded earlier for the same referenced image. The first
				// match is merged into the new collection, which then takes its place in the
				// node's list.
				bool isFound = false;
							
				// find the loaded DICOM collection data with the same Tag image as the loaded annotation

				foreach (DicomAnnotationTreeNode node in dataSetNodeToDataCollectionsTable.Keys)
				{
					List<DicomAnnotationDataCollection> annotationCollections = dataSetNodeToDataCollectionsTable[node];
					for (int i = 0; i < annotationCollections.Count; i++)
					{
						DicomAnnotationDataCollection loadedDataCollection = annotationCollections[i];
						// if annotations is associated with specified image
						if (dicomDataSet.ReferencedImage == loadedDataCollection.ReferencedImage)
						{
							// update displayed area of loaded annotations
							DicomDisplayedArea displayedArea = loadedDataCollection.ReferencedImage.DisplayedArea;
							DicomDisplayedArea loadedDisplayedArea = dicomDataSet.ReferencedImage.DisplayedArea;
							// Only the corners are compared. On a mismatch the new collection
							// takes the decoded reference, so that the annotations keep their
							// stored geometry.
							if (displayedArea.DisplayedAreaTopLeftCorner != loadedDisplayedArea.DisplayedAreaTopLeftCorner ||
								displayedArea.DisplayedAreaBottomRightCorner != loadedDisplayedArea.DisplayedAreaBottomRightCorner)
								dicomDataSet.SetReferencedImage(loadedDataCollection.ReferencedImage);

							// copy loading annotations info to DICOM annotation collection that contains loaded Tag image
							foreach (DicomAnnotationData annotationInfo in loadedDataCollection)
							{
								dicomDataSet.Add(annotationInfo);
							}

							annotationCollections[i] = dicomDataSet;

							// associate annotation information with annotations node
							dataCollectionToDataSetNodeTable[dicomDataSet] = node;

							isFound = true;

							break;
						}
					}
					if (isFound)
						break;
				}
			}
		}
	
		/// <summary>
		/// Creates new collection that contains annotations for image.
		/// </summary>
		/// <returns>New collection that contains annotations for image.</returns>
		protected override AnnotationDataCollection CreateDataCollection()
		{
			DicomAnnotationDataCollection dicomDataSet = new DicomAnnotationDataCollection();
			dataCollectionToDataSetNodeTable[dicomDataSet] = null;
			return dicomDataSet;
		}

		/// <summary>
		/// Handles the ImageCollectionChanged event of the Images collection.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Vintasoft.Imaging.ImageCollectionChangeEventArgs"/> instance containing the event data.</param>
		void images_ImageCollectionChanged(object sender, ImageCollectionChangeEventArgs e)
		{
			DicomReferencedImage referencedImage;

			switch (e.Action)
			{
				case ImageCollectionChangeAction.Add:
					UpdateReferencedImageCollections(e.Images);
					break;
				case ImageCollectionChangeAction.Clear:
					imageToReferencedImageTable.Clear();
					referencedImageToImageTable.Clear();
					break;
				case ImageCollectionChangeAction.Remove:
					foreach (VintasoftImage removingImage in e.Images)
					{
						if (imageToReferencedImageTable.TryGetValue(removingImage, out referencedImage))
							referencedImageToImageTable.Remove(referencedImage);
						imageToReferencedImageTable.Remove(removingImage);
					}
					break;
			}
		}

		private void UpdateReferencedImageCollections(ICollection<VintasoftImage> images)
		{
			DicomReferencedImage referencedImage;

			foreach (VintasoftImage image in images)
			{
				referencedImage = DicomAnnotationTools.CreateDicomReferencedImage(image);
				if (referencedImage != null)
				{
					// Add throws on a duplicate image or referenced image, so an image added twice
					// without being removed first raises an exception.
					imageToReferencedImageTable.Add(image, referencedImage);
					referencedImageToImageTable.Add(referencedImage, image);
				}
			}
		}

		/// <summary>
		/// Gets the array that contains the information about references to DICOM SOPs 
		/// to which references to DICOM annotation collection.
		/// </summary>
		/// <param name="dicomNode">An annotation tree node that provides information about DICOM SOPs.</param>
		/// <returns>
		/// Array that contains the information about references to DICOM SOPs
		/// to which references to DICOM annotation collection.
		/// </returns>
		private DicomReference[] GetDicomSopsToWhichReferencesAnnotationDataSet(DicomAnnotationTreeNode dicomNode)
		{
			List<DicomReference> references = new List<DicomReference>();

			// With no identifying data set or no referenced sequences, an empty array is returned.
			DicomGroupedDataSet dataSet = dicomNode.Identifying;
			if (dataSet != null)
			{
				// get sequence that contains indentifying information
				DicomDataElement referencedSequence = dataSet.DataElements.Find(DicomDataElementId.ReferencedSequence);
				

				if (referencedSequence != null)
				{
					// enumerate data sets in referenced sequence
					DicomDataSetCollection referencedSOPs = (DicomDataSetCollection)referencedSequence.Data;

					foreach (DicomDataSet referencedSOP in referencedSOPs)
					{
						DicomDataElement referencedInstancesSequence =
							referencedSOP.DataElements.Find((DicomDataElementId.ReferencedInstanceSequence));
						if (referencedInstancesSequence != null)
						{
							// enumerate data sets in referenced instances sequence
							DicomDataSetCollection sops = (DicomDataSetCollection)referencedInstancesSequence.Data;
							foreach (DicomDataSet sop in sops)
							{
								DicomUid referencedSopClass = null;
								DicomDataElement referencedSopClassUidElement = sop.DataElements.Find(DicomDataElementId.ReferencedSOPClassUID);

								if (referencedSopClassUidElement != null && referencedSopClassUidElement.Data != null)
								{
									referencedSopClass = (DicomUid)referencedSopClassUidElement.Data; 
								}

								DicomUid referencedSopInstance = null;
								DicomDataElement referencedSopInstanceUidElement = sop.DataElements.Find(DicomDataElementId.ReferencedSOPInstanceUID);
								if (referencedSopInstanceUidElement != null && referencedSopInstanceUidElement.Data != null)
								{
									referencedSopInstance = (DicomUid)referencedSopInstanceUidElement.Data; 
								}
								
								// Items that lack either UID, or whose UID element has no data,
								// are skipped.
								if (referencedSopClass != null && referencedSopInstance != null)
								{
									DicomReference reference = new DicomReference(referencedSopClass, referencedSopInstance);
									references.Add(reference);
								}

							}
						}
					}
				}
			}
			return references.ToArray();
		}

		#endregion

	}
}
