namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// The DICOM graphic type (0070,0023) and compound graphic type (0070,0294) of each annotation kind.
    /// </summary>
    internal static class DicomObserver
    {
        internal const string PointRoiValueString = "POINT";

        internal const string PolylineRoiValueString = "POLYLINE";

        internal const string InterpolatedROIValueString = "INTERPOLATED";

        internal const string EllipseRoiValueString = "ELLIPSE";

        internal const string RectangleRoiValueString = "RECTANGLE";

        internal const string ArrowRoiValueString = "ARROW";

        internal const string MultilineRoiValueString = "MULTILINE";

        internal const string RangeLineRoiValueString = "RANGELINE";
    }
}
