/*
 * Paints a one-line label with a rectangle border, text cut with an ellipsis, and an optional
 * 16-pixel image at the right. Setting Selected repaints at once, while Text and Image only store
 * their values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoVel
{
	public class MdxLabel : System.Windows.Forms.UserControl
	{
		public MdxLabel()
		{
			// Layout depends on Width and Height, so every resize repaints.
			this.ResizeRedraw = true;
			BorderStyle = BorderStyle.None;
		}

		string text = "";
		public string Text 
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		Image image = null;
		public Image Image 
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		bool selected = false;
		public bool Selected 
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
				Refresh();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// Nothing is drawn without a parent, because the text font comes from Parent.Font.
			if (Parent != null)
			{
                Rectangle border = ClientRectangle;
                // Shrinking by one pixel keeps the right and bottom border edges visible.
                border.Width--;
                border.Height--;
                Pen borderPen = Pens.Black;

                if (selected)
                {
                    // A selected border is red only when Tag's string is "1", and blue otherwise.
                    if (Tag == null || Tag.ToString() != "1")
                    {
                        borderPen = Pens.Blue;
                    }
                    else
                    {
                        borderPen = Pens.Red;
                    }
                }

                e.Graphics.DrawRectangle(borderPen, border);
				
				// Draw the text and the image

				Int32 padding = (Height - 16) / 2;

				Rectangle textRectangle = new Rectangle(0, 0, Width, Height);
				// Padding centers a 16-pixel band vertically. For example, Height 24 gives padding
				// 4.
				textRectangle.Inflate(-padding, -padding);
				
				Rectangle imageRectangle = textRectangle;
				// The image slot plus one padding gap come off the text width.
				textRectangle.Width -= padding + (image == null ? 0 : 16);
				imageRectangle.X = textRectangle.Right + padding;
				imageRectangle.Width = 16;

				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags = StringFormatFlags.NoWrap;

				e.Graphics.DrawString(text, Parent.Font, SystemBrushes.WindowText, textRectangle, format);
				if (image != null) 
				{
					e.Graphics.DrawImage(image, imageRectangle);
				}
			}
		}
    }
}
