/*
 * Declares a parameterless void delegate type nested inside the TemplateControl user control.
 */
using System.Windows.Forms;

namespace ZalvoVel
{
    public class TemplateControl : UserControl
    {
        public delegate void DirtyDelegate();
    }
}
