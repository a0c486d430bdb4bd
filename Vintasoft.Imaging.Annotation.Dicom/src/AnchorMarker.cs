using System;
using System.Drawing;

using Vintasoft.Imaging.Codecs.ImageFiles.Dicom;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Decodes the objects of a graphic annotation item: text objects (0070,0008), graphic objects
    /// (0070,0009) and compound graphics (0070,0209). Each decoder reads back what
    /// DicomAnnotationCodec.SerializeObject writes; elements that are absent keep the annotation's
    /// defaults, and a graphic type that has no annotation class gives null.
    /// </summary>
    internal static class AnchorMarker
    {
        private const ushort Group = 0x0070;

        internal static DicomAnnotationData DecodeDicomTextAnnotationData(DicomDataSet dataSet, DicomGraphicLayer graphicLayer, DicomReferencedImage referencedImage)
        {
            DicomDataElementCollection elements = dataSet.DataElements;
            DicomTextAnnotationData annotation = new DicomTextAnnotationData(referencedImage, graphicLayer);
            annotation.BeginInit();
            try
            {
                DicomDataElement element = elements.Find(Group, 0x0003);
                if (element != null)
                    annotation.UnitsOfMeasure = DicomAnnotationTools.GetAnnoUnits(element);
                element = elements.Find(Group, 0x0006);
                if (element != null && element.Data != null)
                    annotation.UnformattedTextValue = (string)element.Data;
                // Top-left before bottom-right, as in the serialisation constructor.
                element = elements.Find(Group, 0x0010);
                if (element != null)
                    annotation.BoundingBoxTopLeftHandCorner = DicomAnnotationTools.GetPoint(element);
                element = elements.Find(Group, 0x0011);
                if (element != null)
                    annotation.BoundingBoxBottomRightHandCorner = DicomAnnotationTools.GetPoint(element);
                element = elements.Find(Group, 0x0012);
                if (element != null)
                    annotation.BoundingBoxTextHorizontalJustification = DicomAnnotationTools.GetHorizontalAlignment(element);
                element = elements.Find(Group, 0x0004);
                if (element != null)
                    annotation.AnchorPointUnitOfMeasure = DicomAnnotationTools.GetAnnoUnits(element);
                element = elements.Find(Group, 0x0014);
                if (element != null)
                    annotation.AnchorPoint = DicomAnnotationTools.GetPoint(element);
                element = elements.Find(Group, 0x0015);
                if (element != null)
                    annotation.AnchorPointVisibility = DicomAnnotationTools.GetBool(element);
                DicomDataElementCollection styleElements = GetSequenceItem(elements, 0x0231);
                if (styleElements != null)
                    annotation.TextStyle = DecodeTextStyle(styleElements);
            }
            finally
            {
                annotation.EndInit();
            }
            return annotation;
        }

        internal static DicomAnnotationData DecodeDicomSimpleAnnotationData(DicomDataSet dataSet, DicomGraphicLayer graphicLayer, DicomReferencedImage referencedImage)
        {
            DicomDataElementCollection elements = dataSet.DataElements;
            DicomSimpleAnnotationDataBase annotation;
            switch (GetCodeString(elements.Find(Group, 0x0023)))
            {
                case DicomObserver.PointRoiValueString:
                    annotation = new DicomPointAnnotationData(referencedImage, graphicLayer);
                    break;
                case DicomObserver.PolylineRoiValueString:
                    annotation = new DicomPolylineAnnotationData(referencedImage, graphicLayer);
                    break;
                case DicomObserver.InterpolatedROIValueString:
                    DicomPolylineAnnotationData interpolated = new DicomPolylineAnnotationData(referencedImage, graphicLayer);
                    interpolated.UseInterpolation = true;
                    annotation = interpolated;
                    break;
                default:
                    return null;
            }
            annotation.BeginInit();
            try
            {
                DecodeGraphic(annotation, elements, 0x0005);
            }
            finally
            {
                annotation.EndInit();
            }
            return annotation;
        }

        internal static DicomAnnotationData DecodeDicomCompoundAnnotationData(DicomDataSet dataSet, DicomGraphicLayer graphicLayer, DicomReferencedImage referencedImage)
        {
            DicomDataElementCollection elements = dataSet.DataElements;
            DicomCompoundAnnotationDataBase annotation;
            switch (GetCodeString(elements.Find(Group, 0x0294)))
            {
                case DicomObserver.EllipseRoiValueString:
                    annotation = new DicomEllipseAnnotationData(referencedImage, graphicLayer);
                    break;
                case DicomObserver.RectangleRoiValueString:
                    annotation = new DicomRectangleAnnotationData(referencedImage, graphicLayer);
                    break;
                case DicomObserver.ArrowRoiValueString:
                    annotation = new DicomArrowAnnotationData(referencedImage, graphicLayer);
                    break;
                case DicomObserver.MultilineRoiValueString:
                    annotation = new DicomMultilineAnnotationData(referencedImage, graphicLayer);
                    break;
                case DicomObserver.RangeLineRoiValueString:
                    annotation = new DicomRangeLineAnnotationData(referencedImage, graphicLayer);
                    break;
                default:
                    return null;
            }
            annotation.BeginInit();
            try
            {
                // The angle is set while the annotation has no points yet, so turning it does not
                // move the location that the graphic data sets next.
                DicomDataElement element = elements.Find(Group, 0x0230);
                if (element != null && element.Data != null)
                    annotation.Rotation = Convert.ToSingle(element.Data);
                DecodeGraphic(annotation, elements, 0x0282);
                element = elements.Find(Group, 0x0273);
                if (element != null)
                    annotation.RotationPoint = DicomAnnotationTools.GetPoint(element);
                DicomDataElementCollection styleElements = GetSequenceItem(elements, 0x0231);
                if (styleElements != null)
                    annotation.TextStyle = DecodeTextStyle(styleElements);
            }
            finally
            {
                annotation.EndInit();
            }
            return annotation;
        }

        /// <summary>Reads units, graphic data, the filled flag and the line and fill styles.</summary>
        private static void DecodeGraphic(DicomSimpleAnnotationDataBase annotation, DicomDataElementCollection elements, ushort unitsElement)
        {
            DicomDataElement element = elements.Find(Group, unitsElement);
            if (element != null)
                annotation.UnitsOfMeasure = DicomAnnotationTools.GetAnnoUnits(element);
            element = elements.Find(Group, 0x0022);
            if (element != null && element.Data != null)
                annotation.GraphicData = DicomAnnotationTools.GetPoints(element);
            element = elements.Find(Group, 0x0024);
            if (element != null)
                annotation.GraphicFilled = DicomAnnotationTools.GetBool(element);
            DicomDataElementCollection styleElements = GetSequenceItem(elements, 0x0232);
            if (styleElements != null)
                annotation.LineStyle = DecodeLineStyle(styleElements);
            styleElements = GetSequenceItem(elements, 0x0233);
            if (styleElements != null)
                annotation.FillStyle = DecodeFillStyle(styleElements);
        }

        private static LineStyle DecodeLineStyle(DicomDataElementCollection elements)
        {
            LineStyle style = new LineStyle();
            DicomDataElement element = elements.Find(Group, 0x0251);
            if (element != null)
                style.PatternOnColor = DicomAnnotationTools.CreateLab(element);
            element = elements.Find(Group, 0x0284);
            if (element != null && element.Data != null)
                style.PatternOnOpacity = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0252);
            if (element != null)
                style.PatternOffColor = DicomAnnotationTools.CreateLab(element);
            element = elements.Find(Group, 0x0285);
            if (element != null && element.Data != null)
                style.PatternOffOpacity = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0253);
            if (element != null && element.Data != null)
                style.LineThickness = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0254);
            if (element != null)
                style.LineDashingStyle = DicomAnnotationTools.GetLineDashingStyle(element);
            element = elements.Find(Group, 0x0255);
            if (element != null && element.Data != null)
                style.LinePattern = Convert.ToUInt32(element.Data);
            DecodeShadow(style, elements);
            return style;
        }

        private static FillStyle DecodeFillStyle(DicomDataElementCollection elements)
        {
            FillStyle style = new FillStyle();
            DicomDataElement element = elements.Find(Group, 0x0251);
            if (element != null)
                style.PatternOnColor = DicomAnnotationTools.CreateLab(element);
            element = elements.Find(Group, 0x0284);
            if (element != null && element.Data != null)
                style.PatternOnOpacity = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0257);
            if (element != null)
                style.FillMode = DicomAnnotationTools.GetFillMode(element);
            element = elements.Find(Group, 0x0252);
            if (element != null)
                style.PatternOffColor = DicomAnnotationTools.CreateLab(element);
            element = elements.Find(Group, 0x0285);
            if (element != null && element.Data != null)
                style.PatternOffOpacity = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0256);
            if (element != null && element.Data != null)
                style.FillPattern = (byte[])element.Data;
            return style;
        }

        private static TextStyle DecodeTextStyle(DicomDataElementCollection elements)
        {
            TextStyle style = new TextStyle();
            DicomDataElement element = elements.Find(Group, 0x0227);
            if (element != null && element.Data != null)
                style.FontName = (string)element.Data;
            element = elements.Find(Group, 0x0241);
            if (element != null)
                style.TextColor = DicomAnnotationTools.CreateLab(element);
            element = elements.Find(Group, 0x0242);
            if (element != null)
                style.HorizontalAlignment = DicomAnnotationTools.GetHorizontalAlignment(element);
            element = elements.Find(Group, 0x0243);
            if (element != null)
                style.VerticalAlignment = DicomAnnotationTools.GetVerticalAlignment(element);
            DecodeShadow(style, elements);
            element = elements.Find(Group, 0x0248);
            if (element != null)
                style.Underlined = DicomAnnotationTools.GetBool(element);
            element = elements.Find(Group, 0x0249);
            if (element != null)
                style.Bold = DicomAnnotationTools.GetBool(element);
            element = elements.Find(Group, 0x0250);
            if (element != null)
                style.Italic = DicomAnnotationTools.GetBool(element);
            return style;
        }

        private static void DecodeShadow(IShadowSupportedStyle style, DicomDataElementCollection elements)
        {
            DicomDataElement element = elements.Find(Group, 0x0244);
            if (element != null)
                style.ShadowStyle = DicomAnnotationTools.GetShadowStyle(element);
            element = elements.Find(Group, 0x0245);
            if (element != null && element.Data != null)
                style.ShadowOffsetX = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0246);
            if (element != null && element.Data != null)
                style.ShadowOffsetY = Convert.ToSingle(element.Data);
            element = elements.Find(Group, 0x0247);
            if (element != null)
                style.ShadowColor = DicomAnnotationTools.CreateLab(element);
            element = elements.Find(Group, 0x0258);
            if (element != null && element.Data != null)
                style.ShadowOpacity = Convert.ToSingle(element.Data);
        }

        /// <summary>The elements of the first item of a style sequence, or null.</summary>
        private static DicomDataElementCollection GetSequenceItem(DicomDataElementCollection elements, ushort elementNumber)
        {
            DicomDataElement element = elements.Find(Group, elementNumber);
            DicomDataSetCollection items = element == null ? null : element.Data as DicomDataSetCollection;
            if (items == null || items.Count == 0)
                return null;
            return items[0].DataElements;
        }

        /// <summary>A code string upper-cased and trimmed, or an empty string.</summary>
        private static string GetCodeString(DicomDataElement element)
        {
            if (element == null || element.Data == null)
                return string.Empty;
            return element.Data.ToString().ToUpperInvariant().Trim();
        }
    }
}
