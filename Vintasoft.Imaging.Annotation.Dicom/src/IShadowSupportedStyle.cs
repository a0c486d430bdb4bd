using System.Drawing;
using System.Security.Permissions;

using Vintasoft.Imaging.ImageColors;

namespace Vintasoft.Imaging.Annotation.Dicom
{
    /// <summary>
    /// An interface that represents the style that supports the shadows.
    /// </summary>
    public interface IShadowSupportedStyle
    {
        /// <summary>
        /// Gets or sets the shadow's style.
        /// </summary>
        /// <value>One of the <see cref="ShadowStyle"/> values.</value>
        ShadowStyle ShadowStyle { get; set; }

        /// <summary>
        /// Gets or sets the horizontal offset of the shadow.
        /// </summary>
        /// <value>Accepted values are 0-5.</value>
        float ShadowOffsetX { get; set; }

        /// <summary>
        /// Gets or sets the vertical offset of the shadow.
        /// </summary>
        /// <value>Accepted values are 0-5.</value>
        float ShadowOffsetY { get; set; }

        /// <summary>
        /// Gets or sets the shadow's color.
        /// </summary>
        LabColor ShadowColor { get; set; }

        /// <summary>
        /// Gets or sets the shadow's color.
        /// </summary>
        /// <value>Color of the shadow.</value>
        Color ShadowRgbColor { get; set; }

        /// <summary>
        /// Gets or sets the shadow's opacity.
        /// </summary>
        /// <value>Accepted values are 0-1.</value>
        float ShadowOpacity { get; set; }
    }
}
