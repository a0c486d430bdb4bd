namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents the line dashing style.
    /// </summary>
    public enum LineDashingStyle
    {
        /// <summary>
        /// Line is displayed normally.
        /// </summary>
        Solid = 0,

        /// <summary>
        /// Line is displayed dashed.
        /// </summary>
        Dashed = 1
    }
}
