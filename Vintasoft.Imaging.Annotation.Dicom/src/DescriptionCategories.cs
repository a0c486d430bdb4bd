namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// The property names that text styles and compound annotations raise in their change events and use
    /// as serialisation keys.
    /// </summary>
    internal static class DescriptionCategories
    {
        internal const string FONT_NAME_PROPERTY_NAME = "FontName";

        internal const string FONT_BOLD_PROPERTY_NAME = "Bold";

        internal const string FONT_ITALIC_PROPERTY_NAME = "Italic";

        internal const string FONT_UNDERLINED_PROPERTY_NAME = "Underlined";

        internal const string TEXT_COLOR_PROPERTY_NAME = "TextColor";

        internal const string TEXT_HORIZONTAL_ALIGNMENT_PROPERTY_NAME = "HorizontalAlignment";

        internal const string TEXT_VERTICAL_ALIGNMENT_PROPERTY_NAME = "VerticalAlignment";

        internal const string TEXT_STYLE_PROPERTY_NAME = "TextStyle";

        internal const string SHADOW_STYLE_PROPERTY_NAME = "ShadowStyle";

        internal const string SHADOW_OFFSET_X_PROPERTY_NAME = "ShadowOffsetX";

        internal const string SHADOW_OFFSET_Y_PROPERTY_NAME = "ShadowOffsetY";

        internal const string SHADOW_COLOR_PROPERTY_NAME = "ShadowColor";

        internal const string SHADOW_OPACITY_PROPERTY_NAME = "ShadowOpacity";

        internal const string ROTATION_PROPERTY_NAME = "Rotation";

        internal const string ROTATION_POINT_PROPERTY_NAME = "RotationPoint";
    }
}
