using System.Windows.Forms;

namespace ZalvoVel
{
    /// <summary>
    /// The layout editor's toolbar.
    /// </summary>
    public class MyToolStrip : ToolStrip
    {
        protected override void OnLayout(LayoutEventArgs e)
        {
            // Mono sizes a ToolStripTextBox by its text; keep the designed width.
            foreach (ToolStripItem item in Items)
            {
                ToolStripTextBox box = item as ToolStripTextBox;
                if (box != null && box.TextBox.MinimumSize.Width == 0)
                    box.TextBox.MinimumSize = new System.Drawing.Size(box.Width, 0);
            }
            base.OnLayout(e);
        }
    }
}
