/*
 * Turns the items of a Windows Forms menu into owner-drawn items and paints them with a 22-pixel
 * left strip, a gradient highlight, an optional toolbar icon and right-aligned shortcut text. Init
 * walks the menu tree and attaches OnMeasureItem and OnDrawItem to each item it reaches, after
 * which the framework calls those handlers. Both handlers share the m_Font field: Init sets a
 * default, and each draw call replaces it with the event's font, so any measuring done before the
 * first draw uses the default. Icons are looked up by matching item text against toolBar1's
 * buttons and drawn from imgList, so both public fields must be set before drawing for icons to
 * appear.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace MyMenu
{
	public class SubMenu
	{
		/// <summary>
		/// Holds the icon images; it is only read when toolBar1 is set, at the image index of the
		/// matching button.
		/// </summary>
		public ImageList imgList;
		/// <summary>
		/// A button whose Text equals an item's text supplies that item's icon index; when this is
		/// null, no icons are drawn.
		/// </summary>
		public ToolBar toolBar1;
		
		private Font m_Font;
		private Color m_Gradient_Color1;
		/// <summary>
		/// Second gradient color; it starts as the default control back color, and the first
		/// highlighted draw changes it to WhiteSmoke for good.
		/// </summary>
		private Color m_Gradient_Color2;
		private Color m_leftColor;
		private Color m_BkColor;
		
		public SubMenu()
		{
			this.m_Gradient_Color1 = Color.FromArgb(72, 85, 235);
			this.m_Gradient_Color2 = Control.DefaultBackColor;
			this.m_leftColor = Color.FromArgb(207, 207, 160);
			this.m_BkColor = Color.FromArgb(230, 230, 246);
		}
		
		public void Init(Menu menu)
		{
			if (menu != null) {
                if (this.m_Font == null)
                {
                    this.m_Font = new Font("tahoma", 8f);
                }

                // A context menu's own items open as a popup, so all of them are made owner-draw.
                // For other menus, such as a menu bar, only the descendants of top-level items
                // that have children are, so the top-level items stay system-drawn.
                if (menu is ContextMenu)
                {
                    this.HandleChildMenuItems(menu);
                }
                else
                {
                    foreach (MenuItem menuItem in menu.MenuItems)
                    {
                        if (menuItem.MenuItems.Count > 0)
                        {
                            this.HandleChildMenuItems(menuItem);
                        }
                    }
                }
            }
		}
		
		private void MakeItemOwnerDraw(MenuItem item1)
		{
			item1.DrawItem += new DrawItemEventHandler(this.OnDrawItem);
			item1.MeasureItem += new MeasureItemEventHandler(this.OnMeasureItem);
			item1.OwnerDraw = true;
		}
		
		/// <summary>
		/// Recurses depth first so every descendant at any depth gets the handlers; calling it
		/// twice on the same menu attaches each handler twice.
		/// </summary>
		private void HandleChildMenuItems(Menu popupMenu)
		{
			foreach (MenuItem item in popupMenu.MenuItems)
			{
				this.MakeItemOwnerDraw(item);

                if (item.MenuItems.Count > 0)
				{
					this.HandleChildMenuItems(item);
				}
			}
		}
		
		protected void OnDrawItem(object sender, DrawItemEventArgs e)
		{
			this.m_Font = e.Font;

            Brush backgroundBrush = null;
            Brush highlightBrush;
            var item = (MenuItem)sender;
            Rectangle rectangle;
            string text;
            Rectangle rectangle2 = e.Bounds;
            StringFormat stringFormat;
            string text2;
            Brush textBrush;
			
			if (((e.State & DrawItemState.Selected) != 0 | (e.State & DrawItemState.HotLight) != 0) & item.Enabled)
			{
                var linearGradientBrush = new LinearGradientBrush(rectangle2, this.m_Gradient_Color2, this.m_Gradient_Color1, LinearGradientMode.Horizontal);
				// The field keeps this value, so this and every later highlighted draw end the
				// gradient at WhiteSmoke.
				this.m_Gradient_Color2 = Color.WhiteSmoke;
				linearGradientBrush.Dispose();
				linearGradientBrush = new LinearGradientBrush(rectangle2, this.m_Gradient_Color1, this.m_Gradient_Color2, LinearGradientMode.Horizontal);
				highlightBrush = linearGradientBrush;
				textBrush = new SolidBrush(Color.FromArgb(255, 255, 210));
				backgroundBrush = highlightBrush;
			}
			else
			{
				highlightBrush = new SolidBrush(this.m_Gradient_Color2);
				textBrush = new SolidBrush(Color.Black);
                backgroundBrush = new LinearGradientBrush(rectangle2, Color.White, this.m_BkColor, LinearGradientMode.Horizontal);
			}
			
			// Splits the bounds into a 22-pixel strip and the text area; for bounds X=0, Width=150
			// the strip covers 0 to 22 and the text area starts at X=22 with Width=128.
			rectangle = rectangle2;
			rectangle.Width = 22;
			rectangle2.X = checked(rectangle2.X + rectangle.Width);
			rectangle2.Width = checked(rectangle2.Width - rectangle.Width);
			
			e.Graphics.FillRectangle(backgroundBrush, rectangle2);
			
			// For a selected item, this method does not fill the strip at all.
			if ((e.State & DrawItemState.Selected) == 0)
			{
                var stripBrush = new SolidBrush(this.m_leftColor);
				e.Graphics.FillRectangle(stripBrush, rectangle);
				stripBrush.Dispose();
			}
			
			text = this.GetEffectiveText(item);
			
			RectangleF rectangle3;

            if (toolBar1 != null)
            {
                foreach (ToolBarButton toolBarButton in toolBar1.Buttons)
                {
                    // Uses a binary, case-sensitive comparison, and every matching button draws
                    // its image inset 2 pixels into the strip.
                    if (Operators.CompareString(toolBarButton.Text, text, TextCompare: false) == 0)
                    {
                        checked
                        {
                            imgList.Draw(e.Graphics, rectangle.Left + 2, rectangle.Top + 2, rectangle.Width - 2, rectangle.Height - 2, toolBarButton.ImageIndex);
                        }
                    }
                }
            }

            stringFormat = new StringFormat();
			
			stringFormat.HotkeyPrefix = HotkeyPrefix.Show;
			stringFormat.LineAlignment = StringAlignment.Center;
			
			if (! item.Enabled)
			{
				textBrush.Dispose();
				textBrush = new SolidBrush(Color.Gray);
			}
			
			highlightBrush.Dispose();
			highlightBrush = new SolidBrush(e.ForeColor);
			
			text2 = this.GetShortCutText(item);

            // A text of "-" marks a separator, which gets a horizontal line instead of text.
            if (Operators.CompareString(text, "-", TextCompare: false) != 0)
            {
                rectangle3 = new RectangleF(checked(rectangle2.X + 10), rectangle2.Y, rectangle2.Width, rectangle2.Height);
                e.Graphics.DrawString(text, this.m_Font, textBrush, rectangle3, stringFormat);
                if (item.Shortcut != Shortcut.None)
                {
                    // The shortcut is drawn in the same rectangle, right-aligned and pulled 20
                    // pixels in from the right edge, so it sits on the same line as the text.
                    rectangle3.Width = rectangle3.Width - 20f;
                    stringFormat.Alignment = StringAlignment.Far;
                    e.Graphics.DrawString(text2, this.m_Font, textBrush, rectangle3, stringFormat);
                }
            }
            else
            {
                checked
                {
                    // The line runs at the vertical middle, for example at Y+4 for an 8-pixel
                    // separator. It ends at rectangle2.Width plus the strip width, which equals
                    // the original right edge when the bounds start at X=0.
                    e.Graphics.DrawLine(Pens.DarkGray, rectangle2.X, rectangle2.Y + (int)Math.Round(rectangle2.Height / 2.0), rectangle2.Width + rectangle.Width, rectangle2.Y + (int)Math.Round(rectangle2.Height / 2.0));
                }
            }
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
			
			// Separators get a fixed height of 8; other items get the measured text height plus 5,
			// using m_Font.
			if (Operators.CompareString(item.Text, "-", TextCompare: false) == 0)
			{
				e.ItemHeight = 8;
			}
			else
			{
                e.ItemHeight = checked((int)Math.Round(e.Graphics.MeasureString(this.GetEffectiveText(item), this.m_Font, 10000, stringFormat).Height + 5f));
			}

            var num = 0;
            if (item.Shortcut != Shortcut.None)
            {
                // The shortcut part is the width of a space plus the shortcut text, plus 10; for
                // example, a measured 40 gives num 50.
                num = checked((int)Math.Round(e.Graphics.MeasureString(" " + this.GetShortCutText(item), this.m_Font, 10000, stringFormat).Width) + 10);
            }
            // The width is the text width plus 10 and 33 plus the shortcut part; text 60 with num
            // 50 gives 153.
            e.ItemWidth = checked((int)Math.Round(e.Graphics.MeasureString(this.GetEffectiveText(item), this.m_Font, 10000, stringFormat).Width) + 10 + 33 + num);
            stringFormat.Dispose();
        }
		
		/// <summary>
		/// Both handlers, and the toolbar icon match, get the item text through this method.
		/// </summary>
		private string GetEffectiveText(MenuItem item)
		{
			return item.Text;
		}
		
		// Retrieves the shortcut for the specified menu item.
		private string GetShortCutText(MenuItem item)
		{
			int index = 0;
			int num2 = 0;
			int inserted = 0;
			
			// Shortcut enum names are run together in capitalized words such as CtrlShiftF1, so a
			// "+" goes before each capital letter after the first character, while F1 stays
			// unchanged.
			var text = item.Shortcut.ToString();
			
			var text3 = text;
			
			num2 = checked(text.Length - 1);
			index = 0;
			while (index <= num2)
			{
				if (char.IsUpper(text[index]) && index > 0)
				{
					// Adding inserted makes up for the characters already added: CtrlShiftF1 gets
					// "+" at 4, then at 9+1, giving Ctrl+Shift+F1.
					text3 = text3.Insert(checked(index + inserted), "+");
					inserted = checked(inserted + 1);
				}
				index = checked(index + 1);
			}

            return text3;
        }
	}

}
