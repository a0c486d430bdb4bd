// Stand-in for the annotation SDK's base types that the DICOM annotation library (009) derives from or
// calls: the annotation data base (location, size, rotation, mirroring, change events, serialisation),
// its collection, the data controller base that keeps one collection per image, and the point collection.
// Members are only those 009 overrides or calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Runtime.Serialization;

namespace Vintasoft.Imaging.Annotation
{
    /// <summary>A brush of an annotation (only named as a property type).</summary>
    public abstract class AnnotationBrushBase
    {
    }

    /// <summary>A pen of an annotation (only named as a property type).</summary>
    public class AnnotationPen
    {
    }

    /// <summary>
    /// The data of one annotation: its location, size, rotation (degrees) and mirroring, raising
    /// PropertyChanging (which handlers may cancel) and PropertyChanged around each change.
    /// </summary>
    [Serializable]
    public abstract class AnnotationData : ISerializable, ICloneable, IDisposable
    {
        private PointF _location;
        private SizeF _size;
        private float _rotation;
        private bool _horizontalMirrored;
        private bool _verticalMirrored;
        private bool _canMirror = true, _canMove = true, _canResize = true, _canRotate = true, _border = true;
        private string _createdBy = string.Empty, _modifiedBy = string.Empty, _toolTip = string.Empty, _name = string.Empty;
        private DateTime _creationTime, _modifiedTime;
        private AnnotationBrushBase _fillBrush;
        private AnnotationPen _outline;
        private int _initCount;
        private bool _isDisposed;

        protected AnnotationData()
        {
        }

        public event EventHandler<ObjectPropertyChangingEventArgs> PropertyChanging;

        public event EventHandler<ObjectPropertyChangedEventArgs> PropertyChanged;

        public virtual bool CanMirror { get { return _canMirror; } set { _canMirror = value; } }
        public virtual bool CanMove { get { return _canMove; } set { _canMove = value; } }
        public virtual bool CanResize { get { return _canResize; } set { _canResize = value; } }
        public virtual bool CanRotate { get { return _canRotate; } set { _canRotate = value; } }
        public virtual bool Border { get { return _border; } set { _border = value; } }
        public virtual string CreatedBy { get { return _createdBy; } set { _createdBy = value; } }
        public virtual DateTime CreationTime { get { return _creationTime; } set { _creationTime = value; } }
        public virtual string ModifiedBy { get { return _modifiedBy; } set { _modifiedBy = value; } }
        public virtual DateTime ModifiedTime { get { return _modifiedTime; } set { _modifiedTime = value; } }
        public virtual string ToolTip { get { return _toolTip; } set { _toolTip = value; } }
        public virtual string Name { get { return _name; } set { _name = value; } }
        public virtual AnnotationBrushBase FillBrush { get { return _fillBrush; } set { _fillBrush = value; } }
        public virtual AnnotationPen Outline { get { return _outline; } set { _outline = value; } }

        /// <summary>The location of the annotation in image space.</summary>
        public virtual PointF Location
        {
            get { return _location; }
            set { SetValue("Location", ref _location, value); }
        }

        public virtual SizeF Size
        {
            get { return _size; }
            set { SetValue("Size", ref _size, value); }
        }

        /// <summary>The rotation angle in degrees.</summary>
        public virtual float Rotation
        {
            get { return _rotation; }
            set { SetValue("Rotation", ref _rotation, value); }
        }

        public virtual bool HorizontalMirrored
        {
            get { return _horizontalMirrored; }
            set { SetValue("HorizontalMirrored", ref _horizontalMirrored, value); }
        }

        public virtual bool VerticalMirrored
        {
            get { return _verticalMirrored; }
            set { SetValue("VerticalMirrored", ref _verticalMirrored, value); }
        }

        public virtual bool Rotatable
        {
            get { return true; }
        }

        public virtual bool Resizeable
        {
            get { return true; }
        }

        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0)
                _initCount--;
        }

        public virtual RectangleF GetBoundingBox()
        {
            return GetBoundingBox(Location, Size, Rotation);
        }

        /// <summary>The box of the given size centred on the given location (rotation is not applied here).</summary>
        public virtual RectangleF GetBoundingBox(PointF location, SizeF size, float rotation)
        {
            return new RectangleF(location.X - size.Width / 2, location.Y - size.Height / 2, size.Width, size.Height);
        }

        /// <summary>The rotation centre relative to the unrotated location.</summary>
        public virtual PointF GetCenterRelativeToLocation()
        {
            return PointF.Empty;
        }

        /// <summary>
        /// The location the annotation would have without its rotation: Location is the unrotated location
        /// turned by Rotation about the centre, so the centre and the angle are taken back out.
        /// </summary>
        public PointF GetLocationWithoutRotation()
        {
            PointF location = Location;
            if (Rotation == 0)
                return location;
            PointF center = GetCenterRelativeToLocation();
            double angle = Rotation * Math.PI / 180.0;
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            float rx = (float)(center.X * cos - center.Y * sin);
            float ry = (float)(center.X * sin + center.Y * cos);
            return new PointF(location.X - center.X + rx, location.Y - center.Y + ry);
        }

        public virtual void CopyTo(AnnotationData obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.Size = Size;
            obj.Location = Location;
            obj.HorizontalMirrored = HorizontalMirrored;
            obj.VerticalMirrored = VerticalMirrored;
        }

        public abstract object Clone();

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            info.AddValue("Location", Location);
            info.AddValue("Size", Size);
            info.AddValue("Rotation", Rotation);
            info.AddValue("HorizontalMirrored", HorizontalMirrored);
            info.AddValue("VerticalMirrored", VerticalMirrored);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _isDisposed = true;
        }

        /// <summary>Raises PropertyChanging; returns false when a handler cancelled the change.</summary>
        protected virtual bool OnPropertyChanging(ObjectPropertyChangingEventArgs e)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, e);
            return !e.Cancel;
        }

        protected virtual void OnPropertyChanged(ObjectPropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        private void SetValue<T>(string propertyName, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            ObjectPropertyChangingEventArgs e = new ObjectPropertyChangingEventArgs(propertyName, field, value);
            if (OnPropertyChanging(e))
            {
                field = (T)e.NewValue;
                OnPropertyChanged(e.ToChangedEventArgs());
            }
        }
    }

    /// <summary>A list of annotation data.</summary>
    [Serializable]
    public class AnnotationDataCollection : Collection<AnnotationData>
    {
        public void AddRange(AnnotationData[] items)
        {
            foreach (AnnotationData item in items)
                Add(item);
        }

        public AnnotationData[] ToArray()
        {
            return new List<AnnotationData>(this).ToArray();
        }

        /// <summary>Removes every item and disposes it.</summary>
        public void ClearAndDisposeItems()
        {
            AnnotationData[] items = ToArray();
            Clear();
            foreach (AnnotationData item in items)
                item.Dispose();
        }
    }

    /// <summary>
    /// Keeps one annotation collection per image of an image collection: the first request for an
    /// image's annotations creates its collection and has it loaded.
    /// </summary>
    public abstract class AnnotationDataControllerBase : IDisposable
    {
        private readonly Dictionary<VintasoftImage, AnnotationDataCollection> _annotations =
            new Dictionary<VintasoftImage, AnnotationDataCollection>();

        protected AnnotationDataControllerBase(ImageCollection images)
        {
            if (images == null)
                throw new ArgumentNullException("images");
            Images = images;
            Images.ImageCollectionChanged += Images_ImageCollectionChanged;
        }

        public ImageCollection Images { get; private set; }

        public AnnotationDataCollection GetAnnotations(VintasoftImage image)
        {
            if (image == null)
                throw new ArgumentNullException("image");
            AnnotationDataCollection annotations;
            if (!_annotations.TryGetValue(image, out annotations))
            {
                annotations = CreateDataCollection();
                _annotations.Add(image, annotations);
                LoadAnnotations(image, annotations);
            }
            return annotations;
        }

        public virtual void Dispose()
        {
            if (Images != null)
            {
                Images.ImageCollectionChanged -= Images_ImageCollectionChanged;
                Images = null;
            }
            _annotations.Clear();
        }

        protected abstract void LoadAnnotations(VintasoftImage image, AnnotationDataCollection annotations);

        protected abstract AnnotationDataCollection CreateDataCollection();

        private void Images_ImageCollectionChanged(object sender, ImageCollectionChangeEventArgs e)
        {
            if (e.Action == ImageCollectionChangeAction.Clear)
                _annotations.Clear();
            else if (e.Action == ImageCollectionChangeAction.Remove)
                foreach (VintasoftImage image in e.Images)
                    _annotations.Remove(image);
        }
    }

    /// <summary>The points of an annotation; Changed is raised after every change.</summary>
    public class AnnotationPointCollection
    {
        private readonly List<PointF> _points = new List<PointF>();

        public event EventHandler<CollectionChangeEventArgs<PointF>> Changed;

        public PointF[] ToArray()
        {
            return _points.ToArray();
        }

        public void ClearAndAddRange(PointF[] points)
        {
            _points.Clear();
            _points.AddRange(points);
            if (Changed != null)
                Changed(this, new CollectionChangeEventArgs<PointF>(_points.ToArray()));
        }
    }
}
