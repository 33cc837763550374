/*
 * Paints the top-level items of a menu as owner-drawn items with centered text and a gradient
 * highlight. Init attaches OnMeasureItem and OnDrawItem only to the menu's direct items, without
 * going into submenus. m_Font starts as a default and is replaced by the event's font on every
 * draw, and OnMeasureItem sizes items from whichever font it holds at that moment.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace MyMenu
{
	public class TopMenu
	{
        private Font m_Font;
        private Hashtable menuItemIconCollection;
        private Color m_Gradient_Color1;
        private Color m_Gradient_Color2;
        private Color m_leftColor;
        private Color m_BkColor;

        public TopMenu()
		{
			this.m_Gradient_Color1 = Color.FromArgb(72, 85, 235);
			this.m_Gradient_Color2 = Control.DefaultBackColor;
			this.m_leftColor = Color.FromArgb(207, 207, 160);
			this.m_BkColor = Color.FromArgb(230, 230, 246);
		}
		
		public void Init(Menu menu)
        {
            if (menu != null)
            {
                if (this.m_Font == null)
                {
                    this.m_Font = new Font("tahoma", 8f);
                }

                foreach (MenuItem menuItem in menu.MenuItems)
                {
                    this.MakeItemOwnerDraw(menuItem);
                }
            }
        }
		
		private void MakeItemOwnerDraw(MenuItem item1)
		{
			item1.DrawItem += new DrawItemEventHandler(this.OnDrawItem);
			item1.MeasureItem += new MeasureItemEventHandler(this.OnMeasureItem);
			item1.OwnerDraw = true;
		}
		
		protected void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            this.m_Font = e.Font;

            Brush backgroundBrush = null;
            Brush highlightBrush;
            var item = (MenuItem)sender;
            string text;
            Rectangle rectangle = e.Bounds;
            RectangleF rectangle2;
            StringFormat stringFormat;
            Brush textBrush;

            if (((e.State & DrawItemState.Selected) != 0 | (e.State & DrawItemState.HotLight) != 0) & item.Enabled)
			{
				
				// The field keeps WhiteSmoke, so the non-highlighted branch also sees it after the
				// first highlighted draw.
				this.m_Gradient_Color2 = Color.WhiteSmoke;
				var linearGradientBrush = new LinearGradientBrush(rectangle, this.m_Gradient_Color2, this.m_Gradient_Color1, LinearGradientMode.Horizontal);
				// The triangular blend puts m_Gradient_Color1 at the middle and fades to
				// WhiteSmoke at both edges.
				linearGradientBrush.SetBlendTriangularShape(0.5f, 1f);
				
				highlightBrush = linearGradientBrush;
				
				textBrush = new SolidBrush(Color.FromArgb(255, 255, 210));
				
				backgroundBrush = highlightBrush;
			}
			else
			{
				
				highlightBrush = new SolidBrush(this.m_Gradient_Color2);
				
				textBrush = new SolidBrush(Color.Black);
				
				backgroundBrush = new SolidBrush(Control.DefaultBackColor);
			}
			
			e.Graphics.FillRectangle(backgroundBrush, rectangle);
			
			stringFormat = new StringFormat();
			
			stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
			
			if (!item.Enabled)
			{
				textBrush.Dispose();
				textBrush = new SolidBrush(Color.Gray);
			}
			
			highlightBrush.Dispose();
			highlightBrush = new SolidBrush(e.ForeColor);
			
			text = item.Text;
			
			rectangle2 = new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
			
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			
			// The text is centered both ways in the full bounds; unlike submenu items, no strip,
			// icon or shortcut is drawn.
			e.Graphics.DrawString(text, this.m_Font, textBrush, rectangle2, stringFormat);
			highlightBrush.Dispose();
			backgroundBrush.Dispose();
			textBrush.Dispose();
			stringFormat.Dispose();
		}
		
		protected void OnMeasureItem(object sender, MeasureItemEventArgs e)
		{
			MenuItem item = (MenuItem)sender;
			
			StringFormat stringFormat = new StringFormat();
			
			stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
			
			// The height is the measured text height, and the width is the text width less 3, with
			// no padding; for example, a width of 40.6 rounds to 41 and becomes 38.
			e.ItemHeight = checked((int)Math.Round(e.Graphics.MeasureString(this.GetEffectiveText(item), this.m_Font, 10000, stringFormat).Height));
			e.ItemWidth = checked((int)Math.Round(e.Graphics.MeasureString(this.GetEffectiveText(item), this.m_Font, 10000, stringFormat).Width) - 3);
			stringFormat.Dispose();
		}
		
		private string GetEffectiveText(MenuItem item)
		{
			// Returns empty text when the item shows a shortcut other than None, so such items are
			// measured from an empty string. Drawing reads item.Text directly instead.
			if (! (item.ShowShortcut & !(item.Shortcut == Shortcut.None)))
			{
				
				return item.Text;
			}
			else
			{
				return "";
			}
		}
	}
}
