// Stand-in for the imaging SDK's core types that the DICOM annotation library (009) uses: property change
// event arguments, collection change arguments, an image with its size, source page and metadata tree,
// and an image collection that reports its changes. Members are only those 009 calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Vintasoft.Imaging.Metadata;

namespace Vintasoft.Imaging
{
    /// <summary>Arguments of a property change that handlers may still cancel.</summary>
    public class ObjectPropertyChangingEventArgs : EventArgs
    {
        public ObjectPropertyChangingEventArgs(string propertyName, object oldValue, object newValue)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string PropertyName { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
        public bool Cancel { get; set; }

        public ObjectPropertyChangedEventArgs ToChangedEventArgs()
        {
            return new ObjectPropertyChangedEventArgs(PropertyName, OldValue, NewValue);
        }
    }

    /// <summary>Arguments of a property change that has happened.</summary>
    public class ObjectPropertyChangedEventArgs : EventArgs
    {
        public ObjectPropertyChangedEventArgs(string propertyName, object oldValue, object newValue)
        {
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public string PropertyName { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    /// <summary>Arguments of a change of a typed collection: the items it now holds.</summary>
    public class CollectionChangeEventArgs<T> : EventArgs
    {
        public CollectionChangeEventArgs(T[] items)
        {
            Items = items;
        }

        public T[] Items { get; private set; }
    }

    /// <summary>Image metadata: the root of the metadata tree.</summary>
    public class ImageMetadata
    {
        public ImageMetadata(MetadataNode metadataTree)
        {
            MetadataTree = metadataTree;
        }

        public MetadataNode MetadataTree { get; private set; }
    }

    /// <summary>Where an image came from: its page index in the source file.</summary>
    public class ImageSourceInfo
    {
        public ImageSourceInfo(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        public int PageIndex { get; private set; }
    }

    /// <summary>An image: its size, source page and metadata.</summary>
    public partial class VintasoftImage
    {
        public VintasoftImage(int width, int height, MetadataNode metadataTree, int pageIndex)
        {
            Width = width;
            Height = height;
            Metadata = new ImageMetadata(metadataTree);
            SourceInfo = new ImageSourceInfo(pageIndex);
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public ImageMetadata Metadata { get; private set; }
        public ImageSourceInfo SourceInfo { get; private set; }
    }

    public enum ImageCollectionChangeAction
    {
        Add,
        Remove,
        Clear
    }

    public class ImageCollectionChangeEventArgs : EventArgs
    {
        public ImageCollectionChangeEventArgs(ImageCollectionChangeAction action, VintasoftImage[] images)
        {
            Action = action;
            Images = images;
        }

        public ImageCollectionChangeAction Action { get; private set; }
        public VintasoftImage[] Images { get; private set; }
    }

    /// <summary>A list of images that raises ImageCollectionChanged when images are added, removed or cleared.</summary>
    public partial class ImageCollection : Collection<VintasoftImage>
    {
        public event EventHandler<ImageCollectionChangeEventArgs> ImageCollectionChanged;

        public VintasoftImage[] ToArray()
        {
            return new List<VintasoftImage>(this).ToArray();
        }

        protected override void InsertItem(int index, VintasoftImage item)
        {
            base.InsertItem(index, item);
            OnChanged(ImageCollectionChangeAction.Add, new VintasoftImage[] { item });
        }

        protected override void RemoveItem(int index)
        {
            VintasoftImage item = this[index];
            base.RemoveItem(index);
            OnChanged(ImageCollectionChangeAction.Remove, new VintasoftImage[] { item });
        }

        protected override void ClearItems()
        {
            VintasoftImage[] items = ToArray();
            base.ClearItems();
            OnChanged(ImageCollectionChangeAction.Clear, items);
        }

        private void OnChanged(ImageCollectionChangeAction action, VintasoftImage[] images)
        {
            if (ImageCollectionChanged != null)
                ImageCollectionChanged(this, new ImageCollectionChangeEventArgs(action, images));
        }
    }
}
