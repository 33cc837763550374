/*
 * Checks the owner-drawn menus TopMenu and SubMenu: which items Init marks as owner-drawn, how
 * tall and wide items measure and what their drawing puts on screen. Item raises the protected
 * OnMeasureItem and OnDrawItem itself, so the handlers Init attached run without a window, drawing
 * into a 200 by 30 bitmap. The tests then compare single pixels, the darkest text pixel or whole
 * bitmaps with expected colours.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace MyMenu.Tests
{
    public class OwnerDrawnMenuTests
    {
        /// <summary>A MenuItem whose own measure and draw events a test can raise.</summary>
        class Item : MenuItem
        {
            /// <summary>
            /// The shortcut check draws its expected text with this same font, so it holds only if
            /// the menu draws shortcuts with the font of the event.
            /// </summary>
            public static readonly Font DrawFont = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold);

            public Item(string text) : base(text)
            {
            }

            public Bitmap Draw(DrawItemState state)
            {
                Bitmap bitmap = new Bitmap(200, 30);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Index 0 and the bitmap's full rectangle are passed, so drawn coordinates are
                    // bitmap coordinates.
                    OnDrawItem(new DrawItemEventArgs(g, DrawFont, new Rectangle(0, 0, 200, 30), 0, state));
                }
                return bitmap;
            }

            public MeasureItemEventArgs Measure()
            {
                // A 1 by 1 bitmap gives the handler a Graphics to measure text with; the results
                // are read back from ItemWidth and ItemHeight.
                MeasureItemEventArgs e = new MeasureItemEventArgs(Graphics.FromImage(new Bitmap(1, 1)), 0);
                OnMeasureItem(e);
                return e;
            }
        }

        /// <summary>
        /// Only x 32 to 99, right of the icon strip, is scanned, and pixels are compared by red
        /// channel alone. Black text gives Black, grey text gives Gray, and an area with nothing
        /// darker than white gives White.
        /// </summary>
        static Color Darkest(Bitmap bitmap)
        {
            Color darkest = Color.White;
            for (int x = 32; x < 100; x++)
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    if (bitmap.GetPixel(x, y).R < darkest.R)
                    {
                        darkest = bitmap.GetPixel(x, y);
                    }
                }
            }
            return darkest;
        }

        [Fact]
        public void InitHooksTopItemsForTopMenuAndNestedOrContextItemsForSubMenu()
        {
            // TopMenu marks only the top-level File item and leaves its nested item alone.
            MenuItem nested = new MenuItem("Nested");
            MenuItem file = new MenuItem("File", new[] { nested });
            new TopMenu().Init(new MainMenu(new[] { file }));
            Assert.True(file.OwnerDraw);
            Assert.False(nested.OwnerDraw);

            // SubMenu does the reverse: File stays unmarked while items one and two levels down
            // are owner-drawn.
            MenuItem deep = new MenuItem("Deep");
            nested = new MenuItem("Nested", new[] { deep });
            file = new MenuItem("File", new[] { nested });
            new SubMenu().Init(new MainMenu(new[] { file }));
            Assert.False(file.OwnerDraw);
            Assert.True(nested.OwnerDraw);
            Assert.True(deep.OwnerDraw);

            // In a ContextMenu even the top-level items are drawn by SubMenu.
            MenuItem context = new MenuItem("Context");
            new SubMenu().Init(new ContextMenu(new[] { context }));
            Assert.True(context.OwnerDraw);
        }

        [Fact]
        public void SubMenuMeasuresShortcutTextAndSeparators()
        {
            Item plain = new Item("Save");
            Item shortcut = new Item("Save") { Shortcut = Shortcut.CtrlShiftS };
            Item separator = new Item("-");
            new SubMenu().Init(new ContextMenu(new MenuItem[] { plain, shortcut, separator }));

            MeasureItemEventArgs e = plain.Measure();
            StringFormat format = new StringFormat { HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show };
            // The expected extra width is " Ctrl+Shift+S", with its leading space, measured in
            // Tahoma 8 with hotkey prefixes shown, rounded, plus 10. The shortcut item must be
            // exactly that much wider than the same label without one.
            int shortcutWidth = (int)System.Math.Round(e.Graphics.MeasureString(" Ctrl+Shift+S", new Font("tahoma", 8f), 10000, format).Width) + 10;
            Assert.Equal(e.ItemWidth + shortcutWidth, shortcut.Measure().ItemWidth);
            // A "-" label is a separator and measures 8 pixels high.
            Assert.Equal(8, separator.Measure().ItemHeight);
        }

        [Fact]
        public void SubMenuDrawsStripIconGradientSeparatorAndDisabledText()
        {
            Item open = new Item("Open");
            Item save = new Item("Save");
            Item disabled = new Item("W") { Enabled = false };
            Item separator = new Item("-");
            SubMenu menu = new SubMenu { imgList = new ImageList(), toolBar1 = new ToolBar() };
            Bitmap red = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(red))
            {
                g.Clear(Color.Red);
            }
            menu.imgList.Images.Add(red);
            menu.toolBar1.Buttons.Add(new ToolBarButton("Open") { ImageIndex = 0 });
            menu.Init(new ContextMenu(new MenuItem[] { open, save, disabled, separator }));

            // The Open item matches the toolbar button "Open" with ImageIndex 0, so the red image
            // appears at (10, 15) in the icon strip.
            Assert.Equal(Color.Red.ToArgb(), open.Draw(DrawItemState.None).GetPixel(10, 15).ToArgb());

            // Save has no button, so its strip is plain (207, 207, 160), and just right of the
            // strip the unselected background is nearly white.
            Bitmap unselected = save.Draw(DrawItemState.None);
            Assert.Equal(Color.FromArgb(207, 207, 160).ToArgb(), unselected.GetPixel(10, 15).ToArgb());
            Assert.True(unselected.GetPixel(23, 1).R > 240);

            // When selected, nothing is drawn at (10, 15), which keeps the new bitmap's
            // transparent zero alpha. The highlight is bluish at x 23 and fades to nearly white at
            // x 199.
            Bitmap selected = save.Draw(DrawItemState.Selected);
            Assert.Equal(0, selected.GetPixel(10, 15).A);
            Assert.True(selected.GetPixel(23, 1).R < 120 && selected.GetPixel(23, 1).B > 200);
            Assert.True(selected.GetPixel(199, 1).R > 230);

            Assert.Equal(Color.Black.ToArgb(), Darkest(unselected).ToArgb());
            Assert.Equal(Color.Gray.ToArgb(), Darkest(disabled.Draw(DrawItemState.None)).ToArgb());

            // The separator's line is dark grey across the middle row.
            Assert.Equal(Color.DarkGray.ToArgb(), separator.Draw(DrawItemState.None).GetPixel(100, 15).ToArgb());

            // The shortcut is drawn right-aligned as Ctrl+Shift+S, 20 pixels short of the edge.
            Item shortcut = new Item("Save") { Shortcut = Shortcut.CtrlShiftS };
            new SubMenu().Init(new ContextMenu(new MenuItem[] { shortcut }));
            // The expected image is the unselected Save bitmap with "Ctrl+Shift+S" drawn
            // right-aligned and centred in the text area starting at x 32. Every pixel of the
            // shortcut item must then match it.
            using (Graphics g = Graphics.FromImage(unselected))
            {
                StringFormat format = new StringFormat { HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show, LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };
                g.DrawString("Ctrl+Shift+S", Item.DrawFont, Brushes.Black, new RectangleF(32, 0, 158, 30), format);
            }
            Bitmap drawn = shortcut.Draw(DrawItemState.None);
            for (int x = 0; x < 200; x++)
            {
                for (int y = 0; y < 30; y++)
                {
                    Assert.Equal(unselected.GetPixel(x, y), drawn.GetPixel(x, y));
                }
            }
        }

        [Fact]
        public void TopMenuHighlightsASelectedItemWithATriangularGradient()
        {
            Item file = new Item("File");
            new TopMenu().Init(new MainMenu(new MenuItem[] { file }));

            // Unselected top items keep the default control background.
            Assert.Equal(Control.DefaultBackColor.ToArgb(), file.Draw(DrawItemState.None).GetPixel(100, 1).ToArgb());

            Bitmap selected = file.Draw(DrawItemState.Selected);
            // Selected, the middle is blue while both ends stay nearly white, so the gradient
            // peaks in the centre.
            Assert.True(selected.GetPixel(100, 1).R < 90 && selected.GetPixel(100, 1).B > 220);
            Assert.True(selected.GetPixel(0, 1).R > 230 && selected.GetPixel(199, 1).R > 230);
        }
    }
}
