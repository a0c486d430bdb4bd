namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents the horizontal alignment.
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// Horizontal text alignment is left.
        /// </summary>
        Left = 0,
        /// <summary>
        /// Horizontal text alignment is center.
        /// </summary>
        Center = 1,
        /// <summary>
        /// Horizontal text alignment is right.
        /// </summary>
        Right = 2
    }
}
