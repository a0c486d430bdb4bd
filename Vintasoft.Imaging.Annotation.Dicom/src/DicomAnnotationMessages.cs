namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>The texts of exceptions and of the text style's description.</summary>
    internal static class DicomAnnotationMessages
    {
        internal const string TEXT_STYLE = "Text style ({0})";

        internal const string COMPOUND_ANNOTATION_CAN_NOT_HAVE_MATRIX_AS_UNITS_OF_MEASURE =
            "A compound annotation can not have Matrix as units of measure.";

        internal const string GRAPHIC_DATA_PROPERTY_CAN_HAVE_ONLY_2_POINTS =
            "The GraphicData property can have only 2 points.";
    }
}
