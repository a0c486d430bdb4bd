namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// The code strings of DICOM presentation-state attributes (upper case, as the readers compare them
    /// after upper-casing): flags, annotation units, text alignment, shadow style, size mode, line dashing
    /// and fill mode.
    /// </summary>
    internal static class DicomAnnotationStrings
    {
        internal const string Yes = "Y";

        internal const string No = "N";

        internal const string Pixels = "PIXEL";

        internal const string Display = "DISPLAY";

        internal const string ALIGN_LEFT = "LEFT";

        internal const string ALIGN_CENTER = "CENTER";

        internal const string ALIGN_RIGHT = "RIGHT";

        internal const string ALIGN_TOP = "TOP";

        internal const string ALIGN_BOTTOM = "BOTTOM";

        internal const string STYLE_NORMAL = "NORMAL";

        internal const string STYLE_OUTLINED = "OUTLINED";

        internal const string STYLE_OFF = "OFF";

        internal const string SM_NORMAL = "NORMAL";

        internal const string SM_FULL = "FULL";

        internal const string SM_TRUNCATED = "TRUNCATED";

        internal const string LS_SOLID = "SOLID";

        internal const string LS_DASHED = "DASHED";

        internal const string FILL_STIPPLED = "STIPPLED";
    }
}
