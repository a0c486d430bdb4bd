using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Vintasoft.Imaging;
using Vintasoft.Imaging.Annotation;
using Vintasoft.Imaging.Annotation.Dicom;
using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;
using Vintasoft.Imaging.ImageColors;
using Vintasoft.Imaging.Metadata;
using Xunit;
using DicomHorizontalAlignment = Vintasoft.Imaging.Annotation.Dicom.HorizontalAlignment;

namespace ZalvoVel.Tests
{
    public class DicomAnnotationTests
    {
        private static readonly DicomUid SopClass = new DicomUid("1.2.840.10008.5.1.4.1.1.7");
        private static readonly DicomUid SopInstance = new DicomUid("1.2.3.4.5");

        private static DicomReferencedImage NewReferencedImage()
        {
            return new DicomReferencedImage(SopClass, SopInstance, 1, new DicomDisplayedArea(new RectangleF(1, 1, 511, 511)));
        }

        private static void AssertLab(LabColor expected, LabColor actual)
        {
            Assert.NotNull(actual);
            Assert.Equal(expected.L, actual.L, 2);
            Assert.Equal(expected.A, actual.A, 2);
            Assert.Equal(expected.B, actual.B, 2);
        }

        [Fact]
        public void EncodeThenDecodeKeepsEachAnnotationKindWithPointsTextUnitsAndStyles()
        {
            DicomTextAnnotationData text = new DicomTextAnnotationData();
            text.UnitsOfMeasure = DicomUnitsOfMeasure.Display;
            text.UnformattedTextValue = "Lesion A";
            text.BoundingBoxTopLeftHandCorner = new PointF(0.125f, 0.25f);
            text.BoundingBoxBottomRightHandCorner = new PointF(0.5f, 0.375f);
            text.BoundingBoxTextHorizontalJustification = DicomHorizontalAlignment.Right;
            text.AnchorPointUnitOfMeasure = DicomUnitsOfMeasure.Display;
            text.AnchorPoint = new PointF(0.25f, 0.75f);
            text.AnchorPointVisibility = true;
            text.TextStyle.FontName = "DejaVu Sans";
            text.TextStyle.Bold = true;
            text.TextStyle.Underlined = true;
            text.TextStyle.TextColor = new LabColor(60, 10, -20);
            text.TextStyle.VerticalAlignment = VerticalAlignment.Bottom;
            text.TextStyle.ShadowStyle = ShadowStyle.Outlined;
            text.TextStyle.ShadowOffsetX = 2;

            DicomPointAnnotationData point = new DicomPointAnnotationData();
            point.GraphicData = new PointF[] { new PointF(7, 9) };

            DicomPolylineAnnotationData polyline = new DicomPolylineAnnotationData();
            polyline.UseInterpolation = true;
            PointF[] polylinePoints = { new PointF(100, 100), new PointF(150, 120), new PointF(180, 200) };
            polyline.GraphicData = polylinePoints;
            polyline.LineStyle.LineThickness = 2.5f;
            polyline.LineStyle.LineDashingStyle = LineDashingStyle.Dashed;
            polyline.LineStyle.PatternOnColor = new LabColor(50, 20, -30);

            DicomEllipseAnnotationData ellipse = new DicomEllipseAnnotationData();
            ellipse.GraphicData = new PointF[] { new PointF(220, 220), new PointF(320, 300) };
            ellipse.GraphicFilled = true;
            ellipse.FillStyle.FillMode = FillMode.Stippled;
            ellipse.FillStyle.PatternOnColor = new LabColor(80, -10, 5);
            ellipse.FillStyle.PatternOnOpacity = 0.5f;

            DicomRectangleAnnotationData rectangle = new DicomRectangleAnnotationData();
            rectangle.UnitsOfMeasure = DicomUnitsOfMeasure.Display;
            rectangle.GraphicData = new PointF[] { new PointF(0.25f, 0.5f), new PointF(0.75f, 0.875f) };

            DicomArrowAnnotationData arrow = new DicomArrowAnnotationData();
            arrow.GraphicData = new PointF[] { new PointF(10, 20), new PointF(60, 90) };

            DicomMultilineAnnotationData multiline = new DicomMultilineAnnotationData();
            multiline.GraphicData = new PointF[] { new PointF(5, 5), new PointF(25, 15), new PointF(45, 5) };

            DicomRangeLineAnnotationData rangeLine = new DicomRangeLineAnnotationData();
            rangeLine.GraphicData = new PointF[] { new PointF(50, 400), new PointF(300, 420) };
            rangeLine.LineStyle.LineThickness = 3;

            DicomAnnotationData[] written = { text, point, polyline, ellipse, rectangle, arrow, multiline, rangeLine };
            DicomAnnotationDataCollection collection = new DicomAnnotationDataCollection(NewReferencedImage());
            foreach (DicomAnnotationData annotation in written)
                collection.Add(annotation);

            DicomAnnotationTreeNode node = new DicomAnnotationTreeNode(new DicomGroupedDataSet(0x0070), null);
            DicomAnnotationCodec codec = new DicomAnnotationCodec();
            codec.Encode(node, collection);
            DicomAnnotationDataCollection[] decoded = codec.Decode(node);

            DicomAnnotationDataCollection single = Assert.Single(decoded);
            Assert.Equal(collection.ReferencedImage, single.ReferencedImage);
            DicomAnnotationData[] read = single.Cast<DicomAnnotationData>().ToArray();
            Assert.Equal(written.Select(a => a.GetType()), read.Select(a => a.GetType()));
            for (int i = 0; i < written.Length; i++)
            {
                Assert.Equal(written[i].UnitsOfMeasure, read[i].UnitsOfMeasure);
                Assert.Equal(written[i].GraphicLayer.Name, read[i].GraphicLayer.Name);
                DicomSimpleAnnotationDataBase simple = written[i] as DicomSimpleAnnotationDataBase;
                if (simple == null)
                    continue;
                DicomSimpleAnnotationDataBase simpleRead = (DicomSimpleAnnotationDataBase)read[i];
                Assert.Equal(simple.GraphicData, simpleRead.GraphicData);
                Assert.Equal(simple.GraphicFilled, simpleRead.GraphicFilled);
                if (simple.LineStyle != null)
                    Assert.Equal(simple.LineStyle.LineThickness, simpleRead.LineStyle.LineThickness);
            }

            DicomTextAnnotationData textRead = (DicomTextAnnotationData)read[0];
            Assert.Equal("Lesion A", textRead.UnformattedTextValue);
            Assert.Equal(text.BoundingBoxTopLeftHandCorner, textRead.BoundingBoxTopLeftHandCorner);
            Assert.Equal(text.BoundingBoxBottomRightHandCorner, textRead.BoundingBoxBottomRightHandCorner);
            Assert.Equal(DicomHorizontalAlignment.Right, textRead.BoundingBoxTextHorizontalJustification);
            Assert.Equal(DicomUnitsOfMeasure.Display, textRead.AnchorPointUnitOfMeasure);
            Assert.Equal(text.AnchorPoint, textRead.AnchorPoint);
            Assert.True(textRead.AnchorPointVisibility);
            Assert.Equal("DejaVu Sans", textRead.TextStyle.FontName);
            Assert.True(textRead.TextStyle.Bold);
            Assert.True(textRead.TextStyle.Underlined);
            Assert.False(textRead.TextStyle.Italic);
            Assert.Equal(VerticalAlignment.Bottom, textRead.TextStyle.VerticalAlignment);
            Assert.Equal(ShadowStyle.Outlined, textRead.TextStyle.ShadowStyle);
            Assert.Equal(2f, textRead.TextStyle.ShadowOffsetX);
            AssertLab(text.TextStyle.TextColor, textRead.TextStyle.TextColor);

            // The caller's array is left as given, and the decoded layer is the written one as a hash key too.
            Assert.Equal(new[] { new PointF(100, 100), new PointF(150, 120), new PointF(180, 200) }, polylinePoints);
            Assert.Single(new HashSet<DicomGraphicLayer> { written[2].GraphicLayer, read[2].GraphicLayer });

            Assert.True(((DicomPolylineAnnotationData)read[2]).UseInterpolation);
            LineStyle lineRead = ((DicomPolylineAnnotationData)read[2]).LineStyle;
            Assert.Equal(LineDashingStyle.Dashed, lineRead.LineDashingStyle);
            AssertLab(polyline.LineStyle.PatternOnColor, lineRead.PatternOnColor);

            FillStyle fillRead = ((DicomEllipseAnnotationData)read[3]).FillStyle;
            Assert.Equal(FillMode.Stippled, fillRead.FillMode);
            Assert.Equal(0.5f, fillRead.PatternOnOpacity);
            AssertLab(ellipse.FillStyle.PatternOnColor, fillRead.PatternOnColor);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DecodeKeepsAnAnnotationThatNamesNoImage(bool withIdentifyingGroup)
        {
            // A graphic annotation item without a Referenced Image Sequence applies to the images of the
            // presentation state; the displayed area item names the image.
            DicomGroupedDataSet identifying = null;
            if (withIdentifyingGroup)
            {
                identifying = new DicomGroupedDataSet(0x0008);
                DicomDataSet series = ((DicomDataSetCollection)identifying.DataElements.Add(0x0008, 0x1115).Data).Add();
                DicomDataSet image = ((DicomDataSetCollection)series.DataElements.Add(0x0008, 0x1140).Data).Add();
                image.DataElements.Add(0x0008, 0x1150, SopClass);
                image.DataElements.Add(0x0008, 0x1155, SopInstance);
            }
            DicomGroupedDataSet annotations = new DicomGroupedDataSet(0x0070);
            DicomDataSet area = ((DicomDataSetCollection)annotations.DataElements.Add(0x0070, 0x005A).Data).Add();
            DicomDataSet areaImage = ((DicomDataSetCollection)area.DataElements.Add(0x0008, 0x1140).Data).Add();
            areaImage.DataElements.Add(0x0008, 0x1150, SopClass);
            areaImage.DataElements.Add(0x0008, 0x1155, SopInstance);
            area.DataElements.Add(0x0070, 0x0052, new int[] { 1, 1 });
            area.DataElements.Add(0x0070, 0x0053, new int[] { 512, 512 });
            DicomDataSet layer = ((DicomDataSetCollection)annotations.DataElements.Add(0x0070, 0x0060).Data).Add();
            layer.DataElements.Add(0x0070, 0x0002, "MEASURE");
            layer.DataElements.Add(0x0070, 0x0062, 1);
            DicomDataSet group = ((DicomDataSetCollection)annotations.DataElements.Add(0x0070, 0x0001).Data).Add();
            group.DataElements.Add(0x0070, 0x0002, "MEASURE");
            DicomDataSet graphic = ((DicomDataSetCollection)group.DataElements.Add(0x0070, 0x0009).Data).Add();
            graphic.DataElements.Add(0x0070, 0x0005, "PIXEL");
            graphic.DataElements.Add(0x0070, 0x0023, "POLYLINE");
            graphic.DataElements.Add(0x0070, 0x0022, new float[] { 10, 20, 30, 40 });

            DicomAnnotationDataCollection[] decoded =
                new DicomAnnotationCodec().Decode(new DicomAnnotationTreeNode(annotations, identifying));

            DicomAnnotationData polyline = Assert.Single(decoded.SelectMany(c => c.Cast<DicomAnnotationData>()));
            Assert.Equal(new[] { new PointF(10, 20), new PointF(30, 40) }, ((DicomPolylineAnnotationData)polyline).GraphicData);
            Assert.Equal("MEASURE", polyline.GraphicLayer.Name);
            if (withIdentifyingGroup)
                Assert.Equal(new DicomReferencedImage(SopClass, SopInstance, 1, null), Assert.Single(decoded).ReferencedImage);
        }

        [Fact]
        public void ControllerLoadsTheAnnotationsOfAnImageAndSavesItsChangesBack()
        {
            DicomPolylineAnnotationData polyline = new DicomPolylineAnnotationData();
            polyline.GraphicData = new PointF[] { new PointF(1, 2), new PointF(3, 4) };
            DicomRangeLineAnnotationData rangeLine = new DicomRangeLineAnnotationData();
            rangeLine.GraphicData = new PointF[] { new PointF(10, 20), new PointF(30, 40) };
            DicomAnnotationDataCollection collection = new DicomAnnotationDataCollection(NewReferencedImage());
            collection.Add(polyline);
            collection.Add(rangeLine);
            DicomAnnotationTreeNode node = new DicomAnnotationTreeNode(new DicomGroupedDataSet(0x0070), null);
            new DicomAnnotationCodec().Encode(node, collection);

            ImageCollection images = new ImageCollection();
            images.Add(new VintasoftImage(512, 512, new DicomFrameMetadata(
                new DicomGroupDataSetMetadata(DicomGroup.ReferencedImage,
                    new DicomDataElementMetadata(DicomElementId.ReferencedSOPClassUID, SopClass),
                    new DicomDataElementMetadata(DicomElementId.ReferencedSOPInstanceUID, SopInstance))), 0));
            using (DicomAnnotationDataController controller = new DicomAnnotationDataController(images))
            {
                controller.AddAnnotationDataSet(node);
                AnnotationDataCollection loaded = controller.GetAnnotations(images[0]);
                Assert.Equal(new[] { typeof(DicomPolylineAnnotationData), typeof(DicomRangeLineAnnotationData) },
                    loaded.Select(a => a.GetType()));
                Assert.Equal(rangeLine.GraphicData, ((DicomRangeLineAnnotationData)loaded[1]).GraphicData);

                loaded.RemoveAt(0);
                controller.UpdateAnnotationDataSets();
            }

            DicomAnnotationData saved = Assert.Single(Assert.Single(new DicomAnnotationCodec().Decode(node)).Cast<DicomAnnotationData>());
            Assert.Equal(rangeLine.GraphicData, ((DicomRangeLineAnnotationData)saved).GraphicData);
        }

        private static T SerializeAndDeserialize<T>(T value)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void StylesClonedAndSerialisedComeBackEqual()
        {
            LineStyle line = new LineStyle();
            line.PatternOnColor = new LabColor(50, 20, -30);
            line.PatternOnOpacity = 0.75f;
            line.PatternOffColor = new LabColor(10, 0, 0);
            line.PatternOffOpacity = 0.25f;
            line.LineThickness = 2.5f;
            line.LineDashingStyle = LineDashingStyle.Dashed;
            line.LinePattern = 0xF0F0;
            line.ShadowStyle = ShadowStyle.Normal;
            line.ShadowOffsetX = 3;
            line.ShadowColor = new LabColor(20, 5, 5);

            LineStyle lineBack = SerializeAndDeserialize((LineStyle)line.Clone());
            Assert.Equal(line, lineBack);
            Assert.Equal(3f, lineBack.ShadowOffsetX);
            AssertLab(line.ShadowColor, lineBack.ShadowColor);

            FillStyle fill = new FillStyle();
            fill.PatternOnColor = new LabColor(80, -10, 5);
            fill.PatternOnOpacity = 0.5f;
            fill.FillMode = FillMode.Stippled;
            fill.FillPattern = new byte[] { 0xAA, 0x55 };

            FillStyle fillBack = SerializeAndDeserialize((FillStyle)fill.Clone());
            Assert.Equal(FillMode.Stippled, fillBack.FillMode);
            Assert.Equal(0.5f, fillBack.PatternOnOpacity);
            Assert.Equal(new byte[] { 0xAA, 0x55 }, fillBack.FillPattern);
            AssertLab(fill.PatternOnColor, fillBack.PatternOnColor);

            TextStyle textStyle = new TextStyle();
            textStyle.FontName = "DejaVu Serif";
            textStyle.Italic = true;
            textStyle.TextColor = new LabColor(70, -5, 40);
            textStyle.HorizontalAlignment = DicomHorizontalAlignment.Center;
            textStyle.ShadowStyle = ShadowStyle.Outlined;
            textStyle.ShadowOffsetY = 4;
            textStyle.ShadowRgbColor = Color.White;

            TextStyle textBack = SerializeAndDeserialize((TextStyle)textStyle.Clone());
            Assert.Equal(textStyle, textBack);
            Assert.Equal(4f, textBack.ShadowOffsetY);
            Assert.Equal(Color.White.ToArgb(), textBack.ShadowRgbColor.ToArgb());
        }

        [Fact]
        public void UnitsChangeFromPixelToDisplayAndBack()
        {
            // An annotation outside a collection has an empty displayed area, so the image size is the extent.
            VintasoftImage image = new VintasoftImage(512, 256, null, 0);

            DicomPolylineAnnotationData polyline = new DicomPolylineAnnotationData();
            polyline.GraphicData = new PointF[] { new PointF(128, 64), new PointF(256, 192) };
            polyline.LineStyle.LineThickness = 2;
            DicomTextAnnotationData text = new DicomTextAnnotationData();
            text.BoundingBoxTopLeftHandCorner = new PointF(64, 32);
            text.BoundingBoxBottomRightHandCorner = new PointF(192, 128);
            DicomRangeLineAnnotationData rangeLine = new DicomRangeLineAnnotationData();
            rangeLine.GraphicData = new PointF[] { new PointF(0, 0), new PointF(512, 128) };

            polyline.ChangeUnitsOfMeasure(DicomUnitsOfMeasure.Display, image);
            text.ChangeUnitsOfMeasure(DicomUnitsOfMeasure.Display, image);
            rangeLine.ChangeUnitsOfMeasure(DicomUnitsOfMeasure.Display, image);

            Assert.Equal(DicomUnitsOfMeasure.Display, polyline.UnitsOfMeasure);
            Assert.Equal(new[] { new PointF(0.25f, 0.25f), new PointF(0.5f, 0.75f) }, polyline.GraphicData);
            Assert.Equal(2f / 512, polyline.LineStyle.LineThickness);
            Assert.Equal(new PointF(0.125f, 0.125f), text.BoundingBoxTopLeftHandCorner);
            Assert.Equal(new PointF(0.375f, 0.5f), text.BoundingBoxBottomRightHandCorner);
            Assert.Equal(new[] { new PointF(0, 0), new PointF(1, 0.5f) }, rangeLine.GraphicData);

            polyline.ChangeUnitsOfMeasure(DicomUnitsOfMeasure.Pixel, image);
            text.ChangeUnitsOfMeasure(DicomUnitsOfMeasure.Pixel, image);
            rangeLine.ChangeUnitsOfMeasure(DicomUnitsOfMeasure.Pixel, image);

            Assert.Equal(DicomUnitsOfMeasure.Pixel, polyline.UnitsOfMeasure);
            Assert.Equal(new[] { new PointF(128, 64), new PointF(256, 192) }, polyline.GraphicData);
            Assert.Equal(2f, polyline.LineStyle.LineThickness);
            Assert.Equal(new PointF(64, 32), text.BoundingBoxTopLeftHandCorner);
            Assert.Equal(new PointF(192, 128), text.BoundingBoxBottomRightHandCorner);
            Assert.Equal(new[] { new PointF(0, 0), new PointF(512, 128) }, rangeLine.GraphicData);
        }
    }
}
