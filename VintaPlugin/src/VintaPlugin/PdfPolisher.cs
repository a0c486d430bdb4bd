using Vintasoft.Imaging;
using Vintasoft.Imaging.Pdf;
using Vintasoft.Imaging.Pdf.Drawing.Fonts;
using Vintasoft.Imaging.Pdf.Tree;
using Vintasoft.Imaging.Pdf.Tree.Security;
using Vintasoft.Imaging.Pdf.Tree.FileFormat;
using Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures;
using Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures.Annotations;
using Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures.Annotations.Widget;
using Vintasoft.Imaging.Pdf.Tree.InteractiveFeatures.DigitalSignatures;
using System.Drawing;

namespace VintaPlugin
{
    /// <summary>
    /// degree of "used" for the page.
    /// </summary>
    public class PageCoverage
    {
        /// <summary>
        /// percentage of page text and images the scan covers.
        /// </summary>
        public float coverage;
        /// <summary>
        /// detection was successful.
        /// </summary>
        public bool detected = false;
        /// <summary>
        /// contains text at all.
        /// </summary>
        public bool hasText = false;
    }

    /// <summary>
    /// Holds the target size for placing images on a page and the text rotation. Size starts empty,
    /// so a consumer can tell an unset size from a measured one.
    /// </summary>
    public class PageSize
    {
        /// <summary>
        /// size of the page to be filled with the images.
        /// </summary>
        public SizeF Size = SizeF.Empty;
        /// <summary>
        /// rotation of text
        /// </summary>
        public int Rotation;
    }
}
