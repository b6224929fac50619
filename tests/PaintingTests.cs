/*
 * Checks how the custom controls paint by rendering them through the harness and sampling pixels.
 * Rgb compares one pixel with an HUtils colour, and Ink is compared with Rectangle.Empty to tell
 * whether anything was drawn in a region. Each test sets a state (hover through OnMouseEnter or
 * OnMouseMove, checked, disabled or read-only) and renders again. The same coordinates are then
 * read before and after each change. Most controls are rendered with Draw, while the check list
 * box and the text box are read with Capture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static TalvaDor.Tests.Harness;

namespace TalvaDor.Tests
{
    public class PaintingTests
    {
        /// <summary>
        /// Returns an 8 by 8 image filled with red, so a pixel equal to Color.Red marks where the
        /// image landed.
        /// </summary>
        private static Bitmap RedSquare()
        {
            var image = new Bitmap(8, 8);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Red);
            }
            return image;
        }

        [Fact]
        public void ButtonPaintsTextOrCentredImageWithHoverAndDisabledLooks()
        {
            var button = new HButton { Text = "OK", Size = new Size(80, 24) };
            // Centred in the 80 by 24 button, the 8 by 8 image spans x 36 to 43 and y 8 to 15. So
            // (40, 12) lies on the image and (30, 12) on the plain background.
            var imageButton = new HButton { Image = RedSquare(), Size = new Size(80, 24), Location = new Point(0, 30) };
            using (Show(button, imageButton))
            {
                Bitmap normal = Draw(button);
                Assert.Equal(HUtils.ButtonEnabledBackgroundColor.ToArgb(), Rgb(normal, 3, 3));
                // The band from x 20 to 59 and y 4 to 19 covers the middle of the button, where
                // the caption is drawn.
                Assert.NotEqual(Rectangle.Empty, Ink(normal, new Rectangle(20, 4, 40, 16)));

                Raise(button, "OnMouseEnter", EventArgs.Empty);
                Bitmap hovered = Draw(button);
                Assert.Equal(HUtils.ButtonHoverBackroundColor.ToArgb(), Rgb(hovered, 3, 3));
                Assert.Equal(HUtils.ButtonHoverBorderColor.ToArgb(), Rgb(hovered, 0, 0));
                Raise(button, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(HUtils.ButtonEnabledBackgroundColor.ToArgb(), Rgb(Draw(button), 3, 3));

                // Once the button is disabled, a mouse enter no longer brings the hover colours,
                // and the disabled background is painted instead.
                button.Enabled = false;
                Raise(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(HUtils.ButtonDisabledBackgroundColor.ToArgb(), Rgb(Draw(button), 3, 3));

                Assert.Equal(Color.Red.ToArgb(), Rgb(Draw(imageButton), 40, 12));
                Assert.Equal(HUtils.ButtonEnabledBackgroundColor.ToArgb(), Rgb(Draw(imageButton), 30, 12));
                imageButton.Enabled = false;
                // A disabled button no longer paints its image in plain red.
                Assert.NotEqual(Color.Red.ToArgb(), Rgb(Draw(imageButton), 40, 12));
            }
        }

        [Fact]
        public void DropDownButtonPaintsArrowAndHoverLine()
        {
            var button = new HDropDownButton { Size = new Size(20, 24) };
            using (Show(button))
            {
                Bitmap normal = Draw(button);
                // The arrow is looked for in the middle of the 20 by 24 button. The left edge
                // pixel is white when idle and turns bluish on hover, which is a line down the
                // left side.
                Assert.NotEqual(Rectangle.Empty, Ink(normal, new Rectangle(4, 8, 12, 8), 0.6f));
                Assert.Equal(Color.White.ToArgb(), Rgb(normal, 0, 12));

                Raise(button, "OnMouseEnter", EventArgs.Empty);
                Bitmap hovered = Draw(button);
                Assert.Equal(HUtils.ButtonHoverBackroundColor.ToArgb(), Rgb(hovered, 10, 3));
                Color line = hovered.GetPixel(0, 12);
                Assert.True(line.R < 150 && line.B > 200, "hover line " + line);
            }
        }

        [Fact]
        public void CheckBoxTogglesOnClickAndDrawsTickAndGreyedLook()
        {
            var checkBox = new HCheckBox { Text = "Option", Size = new Size(100, 16) };
            using (Show(checkBox))
            {
                // The 9 by 9 box holds no ink until the control is checked, and the caption strip
                // from x 16 is inked only while the control is enabled.
                var box = new Rectangle(2, 2, 9, 9);
                Assert.Equal(Rectangle.Empty, Ink(Draw(checkBox), box));
                Assert.NotEqual(Rectangle.Empty, Ink(Draw(checkBox), new Rectangle(16, 0, 60, 16)));

                Raise(checkBox, "OnClick", EventArgs.Empty);
                Assert.True(checkBox.Checked);
                Assert.NotEqual(Rectangle.Empty, Ink(Draw(checkBox), box));
                // The left edge of the box is sampled while enabled, so the disabled drawing can
                // be shown to be lighter there.
                Color enabledEdge = Draw(checkBox).GetPixel(0, 6);

                checkBox.Enabled = false;
                Bitmap disabled = Draw(checkBox);
                Assert.True(disabled.GetPixel(0, 6).GetBrightness() > enabledEdge.GetBrightness());
                Assert.Equal(Rectangle.Empty, Ink(disabled, new Rectangle(16, 0, 60, 16)));
            }
        }

        [Fact]
        public void CheckedListBoxHasSharedFontAndSingleFlatBorder()
        {
            var list = new HCheckedListBox { Size = new Size(120, 60) };
            list.Items.Add("one", true);
            list.Items.Add("two");
            using (Show(list))
            {
                // Capture reads the control as shown, border included. At y 30 the outermost
                // column is dark and the next one is light, so the border is a single pixel wide.
                Bitmap screen = Capture(list);
                Assert.True(screen.GetPixel(0, 30).GetBrightness() < 0.3f);
                Assert.True(screen.GetPixel(1, 30).GetBrightness() > 0.5f);
                // The first item was added checked, so its check box in the top-left corner has
                // ink.
                Assert.NotEqual(Rectangle.Empty, Ink(screen, new Rectangle(2, 2, 12, 12)));
                Assert.Equal(HUtils.HControlsFont, list.Font);
            }
        }

        [Fact]
        public void RadioButtonDrawsDotWhenCheckedAndImageTileStaysHighlighted()
        {
            var radio = new HRadioButton { Text = "Choice", Size = new Size(100, 16) };
            var tile = new HRadioButton { Appearance = Appearance.Button, Image = RedSquare(), Size = new Size(24, 24), Location = new Point(0, 30) };
            using (Show(radio, tile))
            {
                // The 4 by 4 square at the centre of the circle stays empty until Checked is set.
                Assert.Equal(Rectangle.Empty, Ink(Draw(radio), new Rectangle(4, 4, 4, 4)));
                Assert.NotEqual(Rectangle.Empty, Ink(Draw(radio), new Rectangle(16, 0, 60, 16)));
                radio.Checked = true;
                Assert.NotEqual(Rectangle.Empty, Ink(Draw(radio), new Rectangle(4, 4, 4, 4)));

                // The 8 by 8 image centred in the 24 by 24 tile covers (12, 12). Once checked, the
                // tile keeps the hover background at (2, 2) with no mouse over it.
                Assert.Equal(HUtils.ButtonEnabledBackgroundColor.ToArgb(), Rgb(Draw(tile), 2, 2));
                Assert.Equal(Color.Red.ToArgb(), Rgb(Draw(tile), 12, 12));
                tile.Checked = true;
                Assert.Equal(HUtils.ButtonHoverBackroundColor.ToArgb(), Rgb(Draw(tile), 2, 2));
            }
        }

        [Fact]
        public void TextBoxBorderFollowsStateAndCtrlASelectsAll()
        {
            var textBox = new HTextBox { Text = "hello world", Size = new Size(100, 20) };
            using (Show(textBox))
            {
                Assert.Equal(HUtils.TextBoxBorderColor.ToArgb(), Rgb(Capture(textBox), 0, 10));
                Raise(textBox, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(HUtils.ButtonHoverBorderColor.ToArgb(), Rgb(Capture(textBox), 0, 10));
                // ReadOnly switches the border to the disabled colour, and Invalidate makes the
                // control repaint before the next capture.
                textBox.ReadOnly = true;
                textBox.Invalidate();
                Assert.Equal(HUtils.ButtonDisabledBorderColor.ToArgb(), Rgb(Capture(textBox), 0, 10));

                textBox.Select(0, 0);
                // Ctrl+A with an empty selection selects the whole text and marks the key as
                // handled.
                var ctrlA = new KeyEventArgs(Keys.Control | Keys.A);
                Raise(textBox, "OnKeyDown", ctrlA);
                Assert.Equal(textBox.Text.Length, textBox.SelectionLength);
                Assert.True(ctrlA.Handled);
            }
        }

        [Fact]
        public void TabControlDrawsHeadersByStateAndGreysDisabledCaption()
        {
            var tabs = new HTabControl { Size = new Size(300, 100) };
            tabs.TabPages.Add("First");
            tabs.TabPages.Add("Second");
            tabs.TabPages.Add("Third");
            tabs.TabPages[2].Enabled = false;
            using (Show(tabs))
            {
                Bitmap bitmap = Draw(tabs);
                // The three tabs cover the three header states: selected, normal and disabled. The
                // disabled caption leaves no ink.
                Rectangle selected = tabs.GetTabRect(0), normal = tabs.GetTabRect(1), disabled = tabs.GetTabRect(2);
                Assert.Equal(Color.White.ToArgb(), Rgb(bitmap, selected.X + 2, selected.Y + 2));
                Assert.Equal(HUtils.TabControlEnabledBackgroundColor.ToArgb(), Rgb(bitmap, normal.X + 2, normal.Y + 2));
                Assert.NotEqual(Rectangle.Empty, Ink(bitmap, Rectangle.Inflate(normal, -2, -2)));
                Assert.Equal(Rectangle.Empty, Ink(bitmap, Rectangle.Inflate(disabled, -2, -2)));

                // A mouse move over the second header gives it the hover background.
                Raise(tabs, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, normal.X + 5, normal.Y + 5, 0));
                Assert.Equal(HUtils.ButtonHoverBackroundColor.ToArgb(), Rgb(Draw(tabs), normal.X + 2, normal.Y + 2));

                // After the switch to left-hand tabs and a Pump, the caption ink in the second
                // header is taller than it is wide, so the text is drawn vertically.
                tabs.Alignment = TabAlignment.Left;
                Pump();
                Rectangle side = tabs.GetTabRect(1);
                Rectangle caption = Ink(Draw(tabs), Rectangle.Inflate(side, -2, -2));
                Assert.True(caption.Height > caption.Width, "caption " + caption + " in " + side);
            }
        }

        [Fact]
        public void FlatControlFramePaintsArrowByStateOnADoubleBufferedPanel()
        {
            var panel = new HPanelDoubleBuffer { BackColor = Color.White, Size = new Size(120, 21) };
            // The panel's Tag serves as the hover flag: a non-null Tag draws the hovered look.
            panel.Paint += (sender, e) => HUtils.PaintFlatControl(e.Graphics, 17, 120, 21, panel.Enabled, panel.Tag != null, Color.White);
            using (Show(panel))
            {
                // The arrow region lies at the right end of the 120 by 21 panel, (102, 10) lies
                // just left of it, and (50, 10) lies in the white area.
                var arrow = new Rectangle(104, 6, 14, 8);
                Bitmap enabled = Draw(panel);
                Assert.NotEqual(Rectangle.Empty, Ink(enabled, arrow, 0.6f));
                Assert.Equal(Color.White.ToArgb(), Rgb(enabled, 50, 10));

                panel.Tag = "hovered";
                Bitmap hovered = Draw(panel);
                Assert.Equal(HUtils.ButtonHoverBackroundColor.ToArgb(), Rgb(hovered, 110, 4));
                Assert.Equal(HUtils.ButtonHoverBorderColor.ToArgb(), Rgb(hovered, 102, 10));
                Assert.NotEqual(HUtils.ButtonHoverBorderColor.ToArgb(), Rgb(enabled, 102, 10));
                // On hover the top edge turns blue, with the blue channel more than 50 above red.
                Assert.True(hovered.GetPixel(50, 0).B > hovered.GetPixel(50, 0).R + 50);

                panel.Tag = null;
                panel.Enabled = false;
                Bitmap disabled = Draw(panel);
                Assert.Equal(Rectangle.Empty, Ink(disabled, arrow, 0.6f));
                Assert.NotEqual(HUtils.ButtonHoverBorderColor.ToArgb(), Rgb(disabled, 102, 10));
                // Disabled drawing drops the arrow and the hover border and paints a lighter top
                // edge than the enabled one.
                Assert.True(disabled.GetPixel(50, 0).GetBrightness() > enabled.GetPixel(50, 0).GetBrightness());
            }
        }
    }
}
