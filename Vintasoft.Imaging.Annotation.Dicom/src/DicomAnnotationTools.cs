/*
 * Converts annotation values between their in-memory forms (points, Lab and RGB colors, flags,
 * enumerations, referenced images and displayed areas) and the data elements of a DICOM data set.
 * Writers go through AddOrSetDataElement, which finds or adds the element by group and element
 * number and then replaces its Data. Most typed overloads first turn a value into a ushort triplet
 * or a fixed string and then hand it to the object overload. Readers take a DicomDataElement and
 * reverse each mapping; the string ones pass through GetStringData, which upper-cases and trims
 * the text before matching it against the same DicomAnnotationStrings constants the writers use.
 * Unknown enumeration values throw NotImplementedException when writing, and text the enumeration
 * readers cannot match throws NotSupportedException.
 */
using System;
using System.Drawing;

using Vintasoft.Imaging.Annotation;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.ImageColors;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Holds only static members and keeps no state, so calls can be made in any order without
    /// setup.
    /// </summary>
    internal class DicomAnnotationTools
    {
        #region Methods

        /// <summary>
        /// Casts the group enumeration to its ushort number and defers to the ushort overload, so
        /// both overloads share one find-or-add path.
        /// </summary>
        internal static DicomGroupedDataSet GetOrCreateDataSet(DicomGroupedDataSetCollection collection, DicomGroup group)
        {
            return GetOrCreateDataSet(collection, (ushort)group);
        }

        /// <summary>
        /// Returns the existing data set for the group or adds one when Find gives null, so
        /// repeated calls with the same group reuse that set instead of adding another.
        /// </summary>
        internal static DicomGroupedDataSet GetOrCreateDataSet(DicomGroupedDataSetCollection collection, ushort group)
        {
            DicomGroupedDataSet dataSet = collection.Find(group);
            if (dataSet == null)
            {
                dataSet = collection.Add(group);
            }
            return dataSet;
        }

        /// <summary>
        /// Same find-or-add pattern for a single element keyed by group and element number; an
        /// element that already exists is returned with its current Data untouched.
        /// </summary>
        internal static DicomDataElement GetOrCreateDataElement(DicomDataElementCollection collection, ushort group, ushort number)
        {
            DicomDataElement dataElement = collection.Find(group, number);
            if (dataElement == null)
                dataElement = collection.Add(group, number);
            return dataElement;
        }

        /// <summary>
        /// Base writer that every typed overload except the PointF array one ends in. It uses
        /// Contains to choose between Find and Add, then overwrites Data with the value exactly as
        /// given, so an existing element keeps its place and only its value changes.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, object value)
        {
            DicomDataElement element = null;
            if (collection.Contains(groupNumber, elementNumber))
                element = collection.Find(groupNumber, elementNumber);
            else
                element = collection.Add(groupNumber, elementNumber);

            element.Data = value;
        }

        /// <summary>
        /// Flattens the points into an X, Y, X, Y array whose element type follows the element's
        /// value representation, so the same points become floats, ints or ushorts depending on how
        /// the element is declared. Example: {(1.5, 2), (3, 4)} becomes float[] {1.5, 2, 3, 4} for
        /// FL. Any other representation throws NotImplementedException, and by then the element has
        /// already been added to the collection.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, params PointF[] value)
        {
            DicomDataElement element = null;
            if (collection.Contains(groupNumber, elementNumber))
                element = collection.Find(groupNumber, elementNumber);
            else
                element = collection.Add(groupNumber, elementNumber);

            object data = null;
            // The representation is read from the element as found or added, so for a newly added
            // element it is whatever Add assigned that decides the encoding.
            switch (element.ValueRepresentation)
            {
                case DicomValueRepresentation.FL:
                    float[] floats = new float[value.Length * 2];
                    // i moves through the output two slots at a time while j moves through the
                    // input points, so the output is twice as long as the point array and each
                    // point fills one X, Y pair.
                    for (int i = 0, j = 0; i < floats.Length; i += 2, j++)
                    {
                        floats[i] = value[j].X;
                        floats[i + 1] = value[j].Y;
                    }
                    data = floats;
                    break;

                // SL and IS share one int array. Convert.ToInt32 rounds to the nearest integer
                // with halves going to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4, and
                // values outside the int range throw OverflowException.
                case DicomValueRepresentation.SL:
                case DicomValueRepresentation.IS:
                    int[] ints = new int[value.Length * 2];
                    for (int i = 0, j = 0; i < ints.Length; i += 2, j++)
                    {
                        ints[i] = Convert.ToInt32(value[j].X);
                        ints[i + 1] = Convert.ToInt32(value[j].Y);
                    }
                    data = ints;
                    break;

                case DicomValueRepresentation.US:
                    ushort[] u_shorts = new ushort[value.Length * 2];
                    for (int i = 0, j = 0; i < u_shorts.Length; i += 2, j++)
                    {
                        // Each coordinate is clamped to 0..65535 before conversion so
                        // Convert.ToUInt16 stays in range; for example -3.2 becomes 0, 70000
                        // becomes 65535 and 12.6 rounds to 13.
                        u_shorts[i] = Convert.ToUInt16(Math.Min(Math.Max(value[j].X, 0), UInt16.MaxValue));
                        u_shorts[i + 1] = Convert.ToUInt16(Math.Min(Math.Max(value[j].Y, 0), UInt16.MaxValue));
                    }
                    data = u_shorts;
                    break;

                default:
                    throw new NotImplementedException();
            }

            element.Data = data;
        }

        /// <summary>
        /// Scales L from 0..100 onto 0..65535, caps it at 65535 and rounds. For example, L = 100
        /// gives 65535, and L = 50 gives 32767.5, which Math.Round takes to the even 32768. A and B
        /// go through ConvertLabChannelToUShort, and the three values are stored as an L, A, B
        /// ushort triplet that CreateLab reads back.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, LabColor value)
        {
            ushort l = (ushort)Math.Round(Math.Min((value.L / 100d) * UInt16.MaxValue, UInt16.MaxValue));
            ushort a = ConvertLabChannelToUShort(value.A);
            ushort b = ConvertLabChannelToUShort(value.B);

            AddOrSetDataElement(collection, groupNumber, elementNumber, new ushort[] { l, a, b });
        }

        /// <summary>
        /// Widens each 8-bit channel to 16 bits by multiplying by 257, which maps 0 to 0 and 255 to
        /// 65535 exactly (255 * 257 = 65535); 128 becomes 32896. The result is stored as an R, G, B
        /// ushort triplet, which is the form CreateRgb expects.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, Rgb24Color value)
        {
            ushort r = (ushort)(value.Red * 257);
            ushort g = (ushort)(value.Green * 257);
            ushort b = (ushort)(value.Blue * 257);

            AddOrSetDataElement(collection, groupNumber, elementNumber, new ushort[] { r, g, b });
        }

        /// <summary>
        /// Writes the flag as one of two fixed strings; GetBool reads it back by comparing only
        /// against the Yes string.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, bool value)
        {
            AddOrSetDataElement(collection, groupNumber, elementNumber, (value ? DicomAnnotationStrings.Yes : DicomAnnotationStrings.No));
        }

        /// <summary>
        /// Only Pixel and Display have a string here. Any other value throws
        /// NotImplementedException before the collection is touched, so unlike the point writer no
        /// element is added on failure.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, DicomUnitsOfMeasure value)
        {
            string data;
            switch (value)
            {
                case DicomUnitsOfMeasure.Pixel:
                    data = DicomAnnotationStrings.Pixels; break;
                case DicomUnitsOfMeasure.Display:
                    data = DicomAnnotationStrings.Display; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        /// <summary>
        /// Horizontal and vertical alignment share the ALIGN_CENTER string, so the stored text
        /// alone does not tell which axis it belongs to; the reader the caller picks decides that.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, HorizontalAlignment value)
        {
            string data;
            switch (value)
            {
                case HorizontalAlignment.Left:
                    data = DicomAnnotationStrings.ALIGN_LEFT; break;
                case HorizontalAlignment.Center:
                    data = DicomAnnotationStrings.ALIGN_CENTER; break;
                case HorizontalAlignment.Right:
                    data = DicomAnnotationStrings.ALIGN_RIGHT; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, VerticalAlignment value)
        {
            string data;
            switch (value)
            {
                case VerticalAlignment.Top:
                    data = DicomAnnotationStrings.ALIGN_TOP; break;
                case VerticalAlignment.Center:
                    data = DicomAnnotationStrings.ALIGN_CENTER; break;
                case VerticalAlignment.Bottom:
                    data = DicomAnnotationStrings.ALIGN_BOTTOM; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        /// <summary>
        /// Three shadow styles map to three strings that GetShadowStyle maps back one to one.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, ShadowStyle value)
        {
            string data;
            switch (value)
            {
                case ShadowStyle.Normal:
                    data = DicomAnnotationStrings.STYLE_NORMAL; break;
                case ShadowStyle.Outlined:
                    data = DicomAnnotationStrings.STYLE_OUTLINED; break;
                case ShadowStyle.Off:
                    data = DicomAnnotationStrings.STYLE_OFF; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        /// <summary>
        /// GetSizeMode, which CreateDisplayedArea calls for the presentation size mode, reverses
        /// this mapping.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, DicomSizeMode value)
        {
            string data;
            switch (value)
            {
                case DicomSizeMode.Normal:
                    data = DicomAnnotationStrings.SM_NORMAL; break;
                case DicomSizeMode.Full:
                    data = DicomAnnotationStrings.SM_FULL; break;
                case DicomSizeMode.Truncated:
                    data = DicomAnnotationStrings.SM_TRUNCATED; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        /// <summary>
        /// Only solid and dashed lines have a string; every other style throws
        /// NotImplementedException.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, LineDashingStyle value)
        {
            string data;
            switch (value)
            {
                case LineDashingStyle.Solid:
                    data = DicomAnnotationStrings.LS_SOLID; break;
                case LineDashingStyle.Dashed:
                    data = DicomAnnotationStrings.LS_DASHED; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        /// <summary>
        /// Solid fill reuses LS_SOLID, the same text as a solid line, and GetFillMode matches that
        /// same constant, so changing either mapping means changing both writer and reader.
        /// </summary>
        internal static void AddOrSetDataElement(DicomDataElementCollection collection, ushort groupNumber, ushort elementNumber, FillMode value)
        {
            string data;
            switch (value)
            {
                case FillMode.Solid:
                    data = DicomAnnotationStrings.LS_SOLID; break;
                case FillMode.Stippled:
                    data = DicomAnnotationStrings.FILL_STIPPLED; break;
                default:
                    throw new NotImplementedException();
            }
            AddOrSetDataElement(collection, groupNumber, elementNumber, data);
        }

        /// <summary>
        /// Reads the units back from the normalized text; text that matches neither constant throws
        /// NotSupportedException.
        /// </summary>
        internal static DicomUnitsOfMeasure GetAnnoUnits(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.Pixels:
                    return DicomUnitsOfMeasure.Pixel;
                case DicomAnnotationStrings.Display:
                    return DicomUnitsOfMeasure.Display;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The text is upper-cased and trimmed before the switch, so a constant can only match if
        /// it is already in that normalized form.
        /// </summary>
        internal static HorizontalAlignment GetHorizontalAlignment(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.ALIGN_LEFT:
                    return HorizontalAlignment.Left;
                case DicomAnnotationStrings.ALIGN_CENTER:
                    return HorizontalAlignment.Center;
                case DicomAnnotationStrings.ALIGN_RIGHT:
                    return HorizontalAlignment.Right;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Mirrors the vertical writer; ALIGN_CENTER maps to Center here just as it does in the
        /// horizontal reader.
        /// </summary>
        internal static VerticalAlignment GetVerticalAlignment(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.ALIGN_TOP:
                    return VerticalAlignment.Top;
                case DicomAnnotationStrings.ALIGN_CENTER:
                    return VerticalAlignment.Center;
                case DicomAnnotationStrings.ALIGN_BOTTOM:
                    return VerticalAlignment.Bottom;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of the shadow style writer; unknown text throws NotSupportedException.
        /// </summary>
        internal static ShadowStyle GetShadowStyle(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.STYLE_NORMAL:
                    return ShadowStyle.Normal;
                case DicomAnnotationStrings.STYLE_OUTLINED:
                    return ShadowStyle.Outlined;
                case DicomAnnotationStrings.STYLE_OFF:
                    return ShadowStyle.Off;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of the size mode writer, used by CreateDisplayedArea; unknown text throws
        /// NotSupportedException.
        /// </summary>
        internal static DicomSizeMode GetSizeMode(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.SM_NORMAL:
                    return DicomSizeMode.Normal;
                case DicomAnnotationStrings.SM_FULL:
                    return DicomSizeMode.Full;
                case DicomAnnotationStrings.SM_TRUNCATED:
                    return DicomSizeMode.Truncated;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of the line dashing writer; unknown text throws NotSupportedException.
        /// </summary>
        internal static LineDashingStyle GetLineDashingStyle(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.LS_SOLID:
                    return LineDashingStyle.Solid;
                case DicomAnnotationStrings.LS_DASHED:
                    return LineDashingStyle.Dashed;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of the fill mode writer, matching LS_SOLID for a solid fill.
        /// </summary>
        internal static FillMode GetFillMode(DicomDataElement dataElement)
        {
            string str = GetStringData(dataElement);

            switch (str)
            {
                case DicomAnnotationStrings.LS_SOLID:
                    return FillMode.Solid;
                case DicomAnnotationStrings.FILL_STIPPLED:
                    return FillMode.Stippled;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Requires exactly two values, else InvalidOperationException. Data is read as an Array
        /// and each value goes through Convert.ToSingle, so float, int or ushort arrays written by
        /// the point writer all come back as a PointF.
        /// </summary>
        internal static PointF GetPoint(DicomDataElement dataElement)
        {
            if (dataElement.Count != 2)
            {
                throw new InvalidOperationException();
            }

            Array data = (Array)dataElement.Data;

            PointF point = new PointF(
                Convert.ToSingle(data.GetValue(0)),
                Convert.ToSingle(data.GetValue(1)));

            return point;
        }

        /// <summary>
        /// Inverse of the point array writer that reads consecutive X, Y pairs; for example, the
        /// values {1, 2, 3, 4} give the points (1, 2) and (3, 4).
        /// </summary>
        internal static PointF[] GetPoints(DicomDataElement dataElement)
        {
            Array data = (Array)dataElement.Data;

            int pointCount = (int)Math.Ceiling(data.Length / 2.0);
            PointF[] points = new PointF[pointCount];

            for (int i = 0; i < pointCount; i++)
            {
                float x = Convert.ToSingle(data.GetValue(i * 2));
                float y = Convert.ToSingle(data.GetValue(i * 2 + 1));
                points[i] = new PointF(x, y);
            }


            return points;
        }

        /// <summary>
        /// Accepts only a US element with exactly three values, else InvalidOperationException. L
        /// is data[0] / 65535 * 100, so 65535 gives 100 and 32768 gives about 50.0008; A and B go
        /// through ConvertUShortToLabChannel.
        /// </summary>
        internal static LabColor CreateLab(DicomDataElement dataElement)
        {
            if (dataElement.ValueRepresentation != DicomValueRepresentation.US || dataElement.Count != 3)
            {
                throw new InvalidOperationException();
            }

            ushort[] data = (ushort[])dataElement.Data;

            double l = (data[0] / (double)UInt16.MaxValue) * 100;
            double a = ConvertUShortToLabChannel(data[1]);
            double b = ConvertUShortToLabChannel(data[2]);

            return new LabColor(l, a, b);
        }

        /// <summary>
        /// Null Data counts as false, and non-string Data throws InvalidOperationException. The
        /// text is normalized the same way GetStringData does it, and any text other than the Yes
        /// string gives false instead of an error, including the No string and unknown text.
        /// </summary>
        internal static bool GetBool(DicomDataElement dataElement)
        {
            if (dataElement.Data == null)
            {
                return false;
            }

            if (!(dataElement.Data is string))
            {
                throw new InvalidOperationException();
            }

            string str = dataElement.Data.ToString();
            str = str.ToUpperInvariant().Trim();

            return str == DicomAnnotationStrings.Yes;
        }

        /// <summary>
        /// Uses the same US, three-value check as CreateLab, then reduces each 16-bit channel to 8
        /// bits with ColorBase.LinearConvert16BitTo8Bit, the counterpart of the multiply-by-257 in
        /// the Rgb24Color writer.
        /// </summary>
        internal static Rgb24Color CreateRgb(DicomDataElement dataElement)
        {
            if (dataElement.ValueRepresentation != DicomValueRepresentation.US || dataElement.Count != 3)
            {
                throw new InvalidOperationException();
            }

            ushort[] data = (ushort[])dataElement.Data;

            byte r = ColorBase.LinearConvert16BitTo8Bit(data[0]);
            byte g = ColorBase.LinearConvert16BitTo8Bit(data[1]);
            byte b = ColorBase.LinearConvert16BitTo8Bit(data[2]);

            return new Rgb24Color(r, g, b);
        }

        /// <summary>
        /// Null-aware equality on the three channels: two nulls are equal and exactly one null is
        /// not. Otherwise L, A and B must match exactly as doubles, so a color that went through
        /// the ushort encoding, such as L = 50 coming back as about 50.0008, compares unequal to
        /// the original.
        /// </summary>
        internal static bool CompareLabColors(LabColor lab1, LabColor lab2)
        {
            if (lab1 == null && lab2 != null || lab1 != null && lab2 == null)
            {
                return false;
            }

            // lab1 is non-null here only when lab2 is too, because the mixed null cases have
            // already returned.
            if (lab1 != null)
            {
                if (lab1.L != lab2.L || lab1.A != lab2.A || lab1.B != lab2.B)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a referenced image from the optional SOP class UID, SOP instance UID and frame
        /// number elements. A missing element or null Data keeps its default (null UIDs, frame 1),
        /// and a null collection returns those same defaults. The displayed area is always empty
        /// here, and UID Data is cast to DicomUid, so Data of another type throws
        /// InvalidCastException.
        /// </summary>
        internal static DicomReferencedImage CreateDicomReferencedImage(DicomDataElementCollection collection)
        {
            if (collection == null)
            {
                return new DicomReferencedImage(null, null, 1, new DicomDisplayedArea(RectangleF.Empty));
            }

            DicomUid classUid = null;
            DicomUid instanceUid = null;
            int frameNumber = 1;

            if (collection.Contains(DicomDataElementId.ReferencedSOPClassUID))
            {
                DicomDataElement dataElement = collection.Find(DicomDataElementId.ReferencedSOPClassUID);
                if (dataElement.Data != null)
                {
                    classUid = (DicomUid)dataElement.Data;
                }
            }

            if (collection.Contains(DicomDataElementId.ReferencedSOPInstanceUID))
            {
                DicomDataElement dataElement = collection.Find(DicomDataElementId.ReferencedSOPInstanceUID);
                if (dataElement.Data != null)
                {
                    instanceUid = (DicomUid)dataElement.Data;
                }
            }

            if (collection.Contains(DicomDataElementId.ReferencedFrameNumber))
            {
                DicomDataElement dataElement = collection.Find(DicomDataElementId.ReferencedFrameNumber);
                if (dataElement.Data != null)
                {
                    // Convert.ToInt32 accepts a boxed number or a numeric string, and the frame
                    // stays one-based like the default of 1 and the PageIndex + 1 used when
                    // building from an image.
                    frameNumber = Convert.ToInt32(dataElement.Data);
                }
            }

            return new DicomReferencedImage(classUid, instanceUid, frameNumber, new DicomDisplayedArea(RectangleF.Empty));
        }

        /// <summary>
        /// Scans the image's DICOM frame metadata for a ReferencedImage group that holds both the
        /// SOP class and SOP instance UID, and builds the reference from the first such group. An
        /// image without DICOM frame metadata or without such a group gives null.
        /// </summary>
        internal static DicomReferencedImage CreateDicomReferencedImage(VintasoftImage image)
        {
            Vintasoft.Imaging.Metadata.DicomFrameMetadata dicomFrameMetadata = image.Metadata.MetadataTree as Vintasoft.Imaging.Metadata.DicomFrameMetadata;

            if (dicomFrameMetadata != null)
            {
                foreach (Vintasoft.Imaging.Metadata.DicomGroupDataSetMetadata dataSet in dicomFrameMetadata)
                {
                    if (dataSet.GroupNumber == DicomGroup.ReferencedImage)
                    {
                        Vintasoft.Imaging.Metadata.DicomDataElementMetadata classUidElement = dataSet.FindChildNode<Vintasoft.Imaging.Metadata.DicomDataElementMetadata>(DicomElementId.ReferencedSOPClassUID);
                        if (classUidElement != null)
                        {
                            Vintasoft.Imaging.Metadata.DicomDataElementMetadata instanceUidElement = dataSet.FindChildNode<Vintasoft.Imaging.Metadata.DicomDataElementMetadata>(DicomElementId.ReferencedSOPInstanceUID);
                            if (instanceUidElement != null)
                            {
                                // The area starts at (1, 1) and spans Width - 1 by Height - 1, so
                                // a 512 x 512 image gives RectangleF(1, 1, 511, 511) with its far
                                // corner at (512, 512); the frame number is the zero-based page
                                // index plus one.
                                DicomDisplayedArea displayedArea = new DicomDisplayedArea(new RectangleF(1, 1, image.Width - 1, image.Height - 1));
                                DicomReferencedImage refImage = new DicomReferencedImage(
                                    (DicomUid)classUidElement.Data,
                                    (DicomUid)instanceUidElement.Data,
                                    image.SourceInfo.PageIndex + 1,
                                    displayedArea);

                                return refImage;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Writes the reference by raw group and element numbers, adding or overwriting each
        /// element. The AddOrSetDataElement overload for each value is chosen by the compile-time
        /// type of the property.
        /// </summary>
        internal static void SaveDicomReferencedImage(DicomReferencedImage refImage, DicomDataElementCollection collection)
        {
            // save referenced SOP Class UID
            AddOrSetDataElement(collection, (ushort)0x0008, (ushort)0x1150, refImage.SopClass);

            // save referenced SOP Instance UID
            AddOrSetDataElement(collection, (ushort)0x0008, (ushort)0x1155, refImage.SopInstance);

            // save referenced frame number
            AddOrSetDataElement(collection, (ushort)0x0008, (ushort)0x1160, refImage.FrameNumber);
        }

        /// <summary>
        /// Reads each of the four displayed-area elements only if it is present; absent ones keep
        /// PointF.Empty or DicomSizeMode.Normal, and a null collection returns an area over
        /// RectangleF.Empty. The corner and ratio elements must hold exactly two values, or
        /// GetPoint throws InvalidOperationException.
        /// </summary>
        internal static DicomDisplayedArea CreateDisplayedArea(DicomDataElementCollection collection)
        {
            if (collection == null)
            {
                return new DicomDisplayedArea(RectangleF.Empty);
            }

            PointF topLeft = PointF.Empty;
            PointF bottomRight = PointF.Empty;
            DicomSizeMode mode = DicomSizeMode.Normal;
            PointF ratio = PointF.Empty;

            if (collection.Contains(DicomDataElementId.DisplayedAreaTopLeftCornerOfTrimAffectedArea))
            {
                topLeft = GetPoint(collection.Find(DicomDataElementId.DisplayedAreaTopLeftCornerOfTrimAffectedArea));
            }
            if (collection.Contains(DicomDataElementId.DisplayedAreaBottomRightCornerOfTrimAffectedArea))
            {
                bottomRight = GetPoint(collection.Find(DicomDataElementId.DisplayedAreaBottomRightCornerOfTrimAffectedArea));
            }
            if (collection.Contains(DicomDataElementId.PresentationSizeMode))
            {
                mode = GetSizeMode(collection.Find(DicomDataElementId.PresentationSizeMode));
            }
            if (collection.Contains(DicomDataElementId.PresentationPixelAspectRatio))
            {
                ratio = GetPoint(collection.Find(DicomDataElementId.PresentationPixelAspectRatio));
            }

            return new DicomDisplayedArea(topLeft, bottomRight, mode, ratio);
        }

        /// <summary>
        /// Writes the area's four properties by raw group and element numbers. The overload chosen
        /// for each property's compile-time type decides how the value is encoded, and elements
        /// that already exist are overwritten in place.
        /// </summary>
        internal static void SaveDisplayedArea(DicomDisplayedArea area, DicomDataElementCollection collection)
        {
            // save top-left corner of displayed area
            AddOrSetDataElement(collection, (ushort)0x0070, (ushort)0x0052, area.DisplayedAreaTopLeftCorner);

            // save bottom-right corner of displayed area
            AddOrSetDataElement(collection, (ushort)0x0070, (ushort)0x0053, area.DisplayedAreaBottomRightCorner);

            // save size mode of displayed area
            AddOrSetDataElement(collection, (ushort)0x0070, (ushort)0x0100, area.PresentationSizeMode);

            // save pixel aspect ratio of displayed area
            AddOrSetDataElement(collection, (ushort)0x0070, (ushort)0x0102, area.PresentationPixelAspectRatio);
        }

        /// <summary>
        /// Returns the string from data element.
        /// </summary>
        /// <param name="dataElement">The data element.</param>
        /// <returns>String from data element.</returns>
        private static string GetStringData(DicomDataElement dataElement)
        {
            // Null Data gives an empty string instead of an exception, leaving the caller to
            // decide whether that is valid; non-string Data is treated as a format error.
            if (dataElement.Data == null)
            {
                return String.Empty;
            }

            if (!(dataElement.Data is string))
            {
                throw new InvalidOperationException();
            }

            string str = dataElement.Data.ToString();
            // Upper-casing with the invariant culture and trimming makes the match ignore case and
            // padding, so " left " and "LEFT" give the same text.
            str = str.ToUpperInvariant().Trim();
            return str;
        }

        /// <summary>
        /// Converts the unsigned 16-bit integer into Lab channel value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Lab channel value.</returns>
        private static double ConvertUShortToLabChannel(ushort value)
        {
            // Piecewise-linear inverse of ConvertLabChannelToUShort around 32896: 0 maps to -128,
            // 32896 to 0 and 65535 to 127. For example, 16448 gives 16448 / 32896 * 128 - 128 =
            // -64.
            double result;
            if (value <= 32896)
            {
                result = value / 32896d * 128 - 128;
            }
            else
            {
                // The upper half spans 65535 - 32896 = 32639 steps for 127 units, so each step is
                // 1/257 of a unit, the same scale as the lower half, since 32896 = 128 * 257.
                int b = 32639;
                result = (value - 32896d) / b * 127;
            }
            return result;
        }

        /// <summary>
        /// Converts the Lab channel value to unsigned 16-bit integer.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>16-bit integer colors.</returns>
        private static ushort ConvertLabChannelToUShort(double value)
        {
            ushort result = 0;
            // Each channel unit is 257 steps either side of 32896, so -128 gives 0, 0 gives 32896
            // and 127 gives 65535. For example, 10.5 gives 10.5 * 257 + 32896 = 35594.5, which
            // Math.Round takes to the even 35594.
            if (value <= 0)
            {
                // value is zero or negative here, so 32896 - -value * 257 subtracts |value| * 257
                // from the midpoint; -64 gives 32896 - 16448 = 16448.
                result = (ushort)Math.Round(32896d - -value * 257);
            }
            else
            {
                result = (ushort)Math.Round(value * 257 + 32896d);
            }
            return result;
        }

        #endregion

    }
}
