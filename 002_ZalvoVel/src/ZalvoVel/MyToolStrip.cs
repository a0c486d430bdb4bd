using System.Windows.Forms;

namespace ZalvoVel
{
    /// <summary>
    /// The layout editor's toolbar.
    /// </summary>
    public class MyToolStrip : ToolStrip
    {
    }
}
