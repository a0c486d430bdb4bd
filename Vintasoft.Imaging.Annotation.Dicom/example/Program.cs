using System;
using System.Drawing;
using System.Globalization;
using System.Linq;

using Vintasoft.Imaging;
using Vintasoft.Imaging.Annotation;
using Vintasoft.Imaging.Annotation.Dicom;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.Metadata;

namespace DicomAnnotationExample
{
    /// <summary>
    /// Builds a presentation state with a text, a polyline, an ellipse and a range line on one referenced
    /// image, encodes it, decodes it back and prints both, then lets the controller load the annotations
    /// of an image collection holding that image.
    /// </summary>
    internal static class Program
    {
        private static readonly DicomUid SopClass = new DicomUid("1.2.840.10008.5.1.4.1.1.7");
        private static readonly DicomUid SopInstance = new DicomUid("1.2.826.0.1.3680043.2.1125.1.1");

        private static int Main()
        {
            DicomAnnotationTreeNode node = CreatePresentationState();
            DicomReferencedImage referencedImage =
                new DicomReferencedImage(SopClass, SopInstance, 1, new DicomDisplayedArea(new RectangleF(1, 1, 511, 511)));

            DicomAnnotationDataCollection annotations = new DicomAnnotationDataCollection(referencedImage);
            annotations.Add(CreateText());
            annotations.Add(CreatePolyline());
            annotations.Add(CreateEllipse());
            annotations.Add(CreateRangeLine());

            Console.WriteLine("Encoded annotations:");
            foreach (DicomAnnotationData annotation in annotations)
                Console.WriteLine("  " + Describe(annotation));

            DicomAnnotationCodec codec = new DicomAnnotationCodec();
            codec.Encode(node, annotations);
            Console.WriteLine();
            Console.WriteLine("Presentation state (0070) elements written:");
            foreach (DicomDataElement element in node.Annotations.DataElements)
                Console.WriteLine("  " + element + ItemCount(element));

            DicomAnnotationDataCollection[] decoded = codec.Decode(node);
            Console.WriteLine();
            Console.WriteLine("Decoded: {0} collection(s)", decoded.Length);
            foreach (DicomAnnotationDataCollection collection in decoded)
            {
                Console.WriteLine("  referenced image {0}, displayed area {1}", collection.ReferencedImage, collection.ReferencedImage.DisplayedArea);
                foreach (DicomAnnotationData annotation in collection)
                    Console.WriteLine("  " + Describe(annotation));
            }

            // The controller maps the images of a collection to the referenced images of a presentation
            // state and loads the decoded annotations into each image's annotation collection.
            ImageCollection images = new ImageCollection();
            images.Add(new VintasoftImage(512, 512, new DicomFrameMetadata(
                new DicomGroupDataSetMetadata(DicomGroup.ReferencedImage,
                    new DicomDataElementMetadata(DicomElementId.ReferencedSOPClassUID, SopClass),
                    new DicomDataElementMetadata(DicomElementId.ReferencedSOPInstanceUID, SopInstance))), 0));
            using (DicomAnnotationDataController controller = new DicomAnnotationDataController(images))
            {
                controller.AddAnnotationDataSet(node);
                AnnotationDataCollection loaded = controller.GetAnnotations(images[0]);
                Console.WriteLine();
                Console.WriteLine("Controller: image 1 of {0} has {1} annotation(s)", images.Count, loaded.Count);
                foreach (DicomAnnotationData annotation in loaded)
                    Console.WriteLine("  " + Describe(annotation));
                controller.UpdateAnnotationDataSets();
            }
            return 0;
        }

        /// <summary>A presentation state whose identifying group names the referenced image.</summary>
        private static DicomAnnotationTreeNode CreatePresentationState()
        {
            DicomGroupedDataSet identifying = new DicomGroupedDataSet(0x0008);
            DicomDataSet series = ((DicomDataSetCollection)identifying.DataElements.Add(0x0008, 0x1115).Data).Add();
            DicomDataSet image = ((DicomDataSetCollection)series.DataElements.Add(0x0008, 0x1140).Data).Add();
            image.DataElements.Add(0x0008, 0x1150, SopClass);
            image.DataElements.Add(0x0008, 0x1155, SopInstance);
            return new DicomAnnotationTreeNode(new DicomGroupedDataSet(0x0070), identifying);
        }

        private static DicomTextAnnotationData CreateText()
        {
            DicomTextAnnotationData text = new DicomTextAnnotationData();
            text.UnformattedTextValue = "Lesion A";
            text.BoundingBoxTopLeftHandCorner = new PointF(40, 30);
            text.BoundingBoxBottomRightHandCorner = new PointF(200, 60);
            text.BoundingBoxTextHorizontalJustification = Vintasoft.Imaging.Annotation.Dicom.HorizontalAlignment.Center;
            text.AnchorPoint = new PointF(120, 150);
            text.AnchorPointVisibility = true;
            text.TextStyle.Bold = true;
            text.TextStyle.TextRgbColor = Color.Yellow;
            return text;
        }

        private static DicomPolylineAnnotationData CreatePolyline()
        {
            DicomPolylineAnnotationData polyline = new DicomPolylineAnnotationData();
            polyline.GraphicData = new PointF[] { new PointF(100, 100), new PointF(150, 120), new PointF(180, 200) };
            polyline.LineStyle.LineThickness = 2;
            polyline.LineStyle.PatternOnRgbColor = Color.Red;
            return polyline;
        }

        private static DicomEllipseAnnotationData CreateEllipse()
        {
            DicomEllipseAnnotationData ellipse = new DicomEllipseAnnotationData();
            ellipse.GraphicData = new PointF[] { new PointF(220, 220), new PointF(320, 300) };
            ellipse.GraphicFilled = true;
            ellipse.FillStyle.PatternOnRgbColor = Color.Green;
            ellipse.LineStyle.LineDashingStyle = LineDashingStyle.Dashed;
            return ellipse;
        }

        private static DicomRangeLineAnnotationData CreateRangeLine()
        {
            DicomRangeLineAnnotationData rangeLine = new DicomRangeLineAnnotationData();
            rangeLine.GraphicData = new PointF[] { new PointF(50, 400), new PointF(300, 420) };
            rangeLine.LineStyle.LineThickness = 3;
            return rangeLine;
        }

        private static string ItemCount(DicomDataElement element)
        {
            DicomDataSetCollection items = element.Data as DicomDataSetCollection;
            return items == null ? " = " + Format(element.Data) : string.Format(" ({0} item(s))", items.Count);
        }

        private static string Describe(DicomAnnotationData annotation)
        {
            string text = annotation.GetType().Name.Replace("Dicom", "").Replace("AnnotationData", "")
                + " [" + annotation.UnitsOfMeasure + "]";
            DicomTextAnnotationData textAnnotation = annotation as DicomTextAnnotationData;
            if (textAnnotation != null)
            {
                return text + string.Format(" \"{0}\" box {1}-{2} {3}, anchor {4} {5}, style: bold {6}, colour {7}",
                    textAnnotation.UnformattedTextValue, Format(textAnnotation.BoundingBoxTopLeftHandCorner),
                    Format(textAnnotation.BoundingBoxBottomRightHandCorner), textAnnotation.BoundingBoxTextHorizontalJustification,
                    Format(textAnnotation.AnchorPoint), textAnnotation.AnchorPointVisibility ? "shown" : "hidden",
                    textAnnotation.TextStyle.Bold, Format(textAnnotation.TextStyle.TextRgbColor));
            }
            DicomSimpleAnnotationDataBase simple = (DicomSimpleAnnotationDataBase)annotation;
            text += " points " + Format(simple.GraphicData) + ", filled " + simple.GraphicFilled;
            if (simple.LineStyle != null)
                text += string.Format(", line {0} {1} {2}", simple.LineStyle.LineThickness, simple.LineStyle.LineDashingStyle,
                    Format(simple.LineStyle.PatternOnRgbColor));
            if (simple.FillStyle != null && simple.FillStyle.PatternOnColor != null)
                text += ", fill " + Format(simple.FillStyle.PatternOnRgbColor);
            return text;
        }

        private static string Format(object value)
        {
            if (value is PointF)
            {
                PointF point = (PointF)value;
                return string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##})", point.X, point.Y);
            }
            if (value is PointF[])
                return string.Join(" ", ((PointF[])value).Select(p => Format(p)).ToArray());
            if (value is Color)
            {
                Color color = (Color)value;
                return color.IsEmpty ? "none" : string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
            }
            if (value is Array)
                return string.Join("\\", ((Array)value).Cast<object>().Select(v => Format(v)).ToArray());
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
