namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// The hidden strings of the styles. None is decoded: each method returns its own name, a key that is
    /// the same wherever the method is called, so a value written under it is read back under it and
    /// change events carry a stable property name.
    /// </summary>
    internal static class StringDecryptor
    {
        internal static string TextAt1150Len8() { return nameof(TextAt1150Len8); }

        internal static string TextAt1170Len26() { return nameof(TextAt1170Len26); }

        internal static string TextAt1396Len26() { return nameof(TextAt1396Len26); }

        internal static string TextAt168Len32() { return nameof(TextAt168Len32); }

        internal static string TextAt1926Len26() { return nameof(TextAt1926Len26); }

        internal static string TextAt2220Len22() { return nameof(TextAt2220Len22); }

        internal static string TextAt2242Len30() { return nameof(TextAt2242Len30); }

        internal static string TextAt2474Len22() { return nameof(TextAt2474Len22); }

        internal static string TextAt2722Len32() { return nameof(TextAt2722Len32); }

        internal static string TextAt310Len28() { return nameof(TextAt310Len28); }

        internal static string TextAt684Len34() { return nameof(TextAt684Len34); }

        internal static string TextAt748Len26() { return nameof(TextAt748Len26); }

        internal static string TextAt774Len22() { return nameof(TextAt774Len22); }

        internal static string FillModeKey() { return nameof(FillModeKey); }

        internal static string FillPatternKey() { return nameof(FillPatternKey); }
    }
}
