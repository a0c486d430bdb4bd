/*
 * An owner-drawn drop-down list shows the public static Color properties found by reflection,
 * leaving out Transparent. It paints each entry in its own color, with its name in black or white
 * for contrast. InitColors must be called to fill the list, because the constructor only sets the
 * style and draw mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace MdxComponents
{
    /// <summary>
    /// combo box displaying all named colors
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        public ColorComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public void InitColors()
        {
            PropertyInfo[] propInfo = typeof(Color).GetProperties(BindingFlags.Static
                                                                           | BindingFlags.Public);

            foreach (PropertyInfo info in propInfo)
            {
                // If a property's value cannot be read or cast to Color, the empty catch skips it
                // silently.
                try
                {
                    Color c = (Color)typeof(Color).InvokeMember(info.Name,
                                BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty,
                                null, null, null);

                    if (c != Color.Transparent)
                        Items.Add(c);
                }
                catch
                {
                }
            }

            SelectedItem = Color.Black;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Index -1 has no item to cast, so the default drawing is used instead.
            if (e.Index < 0)
            {
                base.OnDrawItem(e);
                return;
            }

            Color cl = (Color)this.Items[e.Index];
            using (SolidBrush sb = new SolidBrush(cl))
            {
                e.Graphics.FillRectangle(sb, e.Bounds);

                Brush brush = Brushes.Black;
                // A channel sum below 384 counts as dark and gets white text. For example, Navy
                // (0,0,128) sums to 128, so its name is drawn in white.
                if (cl.R + cl.B + cl.G < 128 * 3)
                    brush = Brushes.White;

                e.Graphics.DrawString(cl.Name, this.Font, brush, e.Bounds);
            }
        }
    }
}
