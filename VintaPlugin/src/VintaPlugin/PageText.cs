/*
 * Holds one piece of page text: its bounding rectangle, the text itself, and a boolean flag. All
 * three are set once by the constructor.
 */
using System.Linq.Expressions;
using System.Drawing;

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

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace VintaPlugin
{
    internal class PageText
    {
        /// <summary>
        /// Starts as an empty rectangle, which is implicitly converted from Rectangle to
        /// RectangleF. The constructor replaces this value every time.
        /// </summary>
        internal RectangleF rect = Rectangle.Empty;
        internal string text = "";
        internal bool space;

        internal PageText(RectangleF rect, string text, bool space)
        {
            this.rect = rect;
            this.text = text;
            this.space = space;
        }
    }
}
