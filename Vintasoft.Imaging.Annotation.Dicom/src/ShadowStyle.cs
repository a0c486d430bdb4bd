namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// Represents the shadow's style.
    /// </summary>
    public enum ShadowStyle
    {
        /// <summary>
        /// Shadow is displayed normally.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Shadow is displayed outlined.
        /// </summary>
        Outlined = 1,

        /// <summary>
        /// Shadow is turned off.
        /// </summary>
        Off = 2
    }
}
