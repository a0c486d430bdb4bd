namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents the vertical alignment.
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// Vertical text alignment is top.
        /// </summary>
        Top = 0,
        /// <summary>
        /// Vertical text alignment is center.
        /// </summary>
        Center = 1,
        /// <summary>
        /// Vertical text alignment is bottom.
        /// </summary>
        Bottom = 2
    }
}
