/*
 * Shared look for the custom controls: one font, a palette of colours, and pens and brushes built
 * once from them in static fields. The file also holds painting helpers for a flat drop-down
 * control. PaintFlatControl fills the drop-down button and draws the outer border in enabled or
 * disabled colours; when hovered, it paints the button, a separator and the border again in hover
 * colours. PaintDropDownButton fills a rectangle and calls PaintDownArrow, which draws a two-line
 * chevron centred in it. GetImagePositionForButton centres an image within a button's size.
 */
namespace TalvaDor
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public static class HUtils
    {
        /// <summary>
        /// Subtracted from width and height when outlining a control, so the right and bottom lines
        /// stay inside the client rectangle.
        /// </summary>
        public static int BorderWidth = 1;

        public static Font HControlsFont =
            new Font(familyName: "Microsoft Sans Serif", emSize: 8.25f, style: FontStyle.Regular, unit: GraphicsUnit.Point);

        #region colors

        /// <summary>
        /// Three-argument colours are opaque; the four-argument ones take alpha first, so
        /// ButtonDisabledBackgroundColorForImage has alpha 130 of 255.
        /// </summary>
        public static Color
            ButtonEnabledBorderColor = Color.FromArgb(173, 173, 173),
            ButtonDisabledBorderColor = Color.FromArgb(191, 191, 191),

            ButtonEnabledBackgroundColor = Color.FromArgb(225, 225, 225),
            ButtonDisabledBackgroundColor = Color.FromArgb(204, 204, 204),
            ButtonDisabledBackgroundColorForImage = Color.FromArgb(130, 204, 204, 204),
            
            ButtonEnabledTextColor = Color.FromArgb(0, 0, 0),
            ButtonDisabledTextColor = Color.FromArgb(255, 131, 131, 131),

            ButtonHoverBorderColor = Color.FromArgb(0, 120, 215),
            ButtonHoverBackroundColor = Color.FromArgb(229, 241, 251),

            TextBoxBorderColor = Color.FromArgb(171, 173, 179),
            
            RadioButtonEnabledColor = Color.FromArgb(0, 0, 0),
            RadioButtonDisabledCircleColor = Color.FromArgb(197, 197, 197),
            RadioButtonDisabledTextColor = Color.FromArgb(109, 109, 109),
            RadioButtonHoverCircleColor = Color.FromArgb(24, 132, 217),
            
            ArrowEnabledColor = Color.FromArgb(92, 92, 92),
            ArrowDisabledColor = Color.FromArgb(181, 181, 181),
            ArrowHoveredColor = Color.FromArgb(46, 48, 40),

            ComboBoxEnabledBorderColor = Color.FromArgb(122, 122, 122),

            TabControlEnabledBackgroundColor = Color.FromArgb(240, 240, 240),

            DatePickerDisabledBackgroundColor = Color.FromArgb(240, 240, 240),
            BackGround = Color.FromArgb(225, 225, 225),
            BorderColor = Color.FromArgb(173, 173, 173),
            ForeColorHeaderButton = Color.FromArgb(74, 125, 177),
            DatePickerHeader = Color.FromArgb(232, 233, 242),
            MouseOverCalendarFooterButton = Color.FromArgb(229, 241, 251),
            MouseDownCalendarFooterButton = Color.FromArgb(204, 228, 247);

        #endregion

        #region pens

        /// <summary>
        /// Static fields initialize in textual order, so these must stay below the colour fields
        /// they read; placed above them, they would be built from empty colours. Each pen is one
        /// shared instance, so a caller that disposes one breaks every later draw with it.
        /// </summary>
        public static Pen
            ButtonEnabledBorderPen = new Pen(ButtonEnabledBorderColor),
            ComboBoxEnabledBorderPen = new Pen(ComboBoxEnabledBorderColor),
            ButtonDisabledBorderPen = new Pen(ButtonDisabledBorderColor),
            ButtonHoverBorderPen = new Pen(ButtonHoverBorderColor),
            TextBoxBorderPen = new Pen(TextBoxBorderColor),

            RadioButtonEnabledPen = new Pen(RadioButtonEnabledColor),
            RadioButtonDisabledPen = new Pen(RadioButtonDisabledCircleColor),
            RadioButtonHoverPen = new Pen(RadioButtonHoverCircleColor),
            ArrowEnabledPen = new Pen(color: ArrowEnabledColor),
            ArrowDisabledPen = new Pen(ArrowDisabledColor),
            ArrowHoverPen = new Pen(ArrowHoveredColor);

        #endregion
        #region brushes

        /// <summary>
        /// Shared like the pens and built from the colours above, so the same ordering rule
        /// applies.
        /// </summary>
        public static SolidBrush
            WhitheBrush = new SolidBrush(Color.White),
            ButtonEnabledBackgroundBrush = new SolidBrush(ButtonEnabledBackgroundColor),
            ButtonDisabledBackgroundBrush = new SolidBrush(ButtonDisabledBackgroundColor),
            ButtonDisabledBackgroundBrushForImage = new SolidBrush(ButtonDisabledBackgroundColorForImage),
            ButtonHoverBackroundBrush = new SolidBrush(ButtonHoverBackroundColor),

            RadioButtonEnabledBrush = new SolidBrush(RadioButtonEnabledColor),
            RadioButtonDisabledBrush = new SolidBrush(RadioButtonDisabledCircleColor),
            RadioButtonHoverBrush = new SolidBrush(RadioButtonHoverCircleColor),

            DatePickerDisabledBrush = new SolidBrush(color: DatePickerDisabledBackgroundColor);

        #endregion

        /// <summary>
        /// Halves the free space on each axis: a 24x24 button and a 16x16 image give (4,4). The
        /// result is relative to the button, and an image larger than the button gives negative
        /// offsets.
        /// </summary>
        public static Point GetImagePositionForButton(Rectangle buttonRectangle, Size imageSize)
        {
            return new Point
            {
                X = (buttonRectangle.Width - imageSize.Width) / 2,
                Y = (buttonRectangle.Height - imageSize.Height) / 2
            };
        }

        /// <summary>
        /// Paints in layers over what is already in g. With Width 120, Height 21 and buttonWidth
        /// 17, the button rectangle is x=102, y=1, 16 wide and 19 high, which leaves the outer
        /// one-pixel border uncovered.
        /// </summary>
        public static void PaintFlatControl(Graphics g, int buttonWidth, int Width, int Height, bool enabled, bool isHovered, System.Drawing.Color backgroundColor)
        {
            //DrawDropDownButton
            Rectangle rectDropDown = new Rectangle(Width - buttonWidth - 1, 1, buttonWidth - 1, Height - 2);

            if (enabled)
            {
                // The brush made here from the caller's colour is disposed after use; the shared
                // pens are not.
                using (Brush brush = new SolidBrush(backgroundColor))
                {
                    PaintDropDownButton(rectDropDown, g, ArrowEnabledPen, brush);
                }
                g.DrawRectangle(ComboBoxEnabledBorderPen, 0, 0, Width - 1, Height - 1);

            }
            else
            {
                using (Brush brush = new SolidBrush(backgroundColor))
                {
                    PaintDropDownButton(rectDropDown, g, ArrowDisabledPen, brush);
                }

                g.DrawRectangle(ButtonDisabledBorderPen, 0, 0, Width - 1, Height - 1);
            }

            // The hover paint goes over the enabled or disabled paint already drawn, so a hovered
            // control shows hover colours even when disabled.
            if (isHovered)
            {
                PaintDropDownButton(rectDropDown, g, ArrowHoverPen, ButtonHoverBackroundBrush);
                // Separator at the left edge of the button, from y = 1 down to Height - 2, drawn
                // after the fill so that it shows.
                g.DrawLine(HUtils.ButtonHoverBorderPen, new Point(rectDropDown.X, 1),
                    new Point(rectDropDown.X, rectDropDown.Height));

                g.DrawRectangle(ButtonHoverBorderPen, 0, 0, Width - 1, Height - 1);

            }
        }

        public static void PaintDropDownButton(
            Rectangle rectDropDown,
            Graphics g,
            Pen pen,
            Brush brush)
        {
            // Antialiasing is set on the caller's Graphics and left on, so later drawing with g is
            // smoothed too.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(brush, rectDropDown);
            PaintDownArrow(rectDropDown, g, pen);
        }

        public static void PaintDownArrow(Rectangle rectDropDown, Graphics g, Pen pen)
        {
            // The arrow is a V. Each line runs from a point 5 px left or right of centre and 2 px
            // above it (5 / 2 in integer math) to the point 2 px below centre. In a 16x19
            // rectangle at (102,1) the centre is (110,10), so the lines are (115,8)-(110,12) and
            // (110,12)-(105,8).
            int lineWidth = 5;
            int lineHeigth = lineWidth / 2;

            g.DrawLine(pen, rectDropDown.X + rectDropDown.Width / 2 + lineWidth, rectDropDown.Y + rectDropDown.Height / 2 - lineHeigth, rectDropDown.X + rectDropDown.Width / 2, rectDropDown.Y + rectDropDown.Height / 2 + lineHeigth);
            g.DrawLine(pen, rectDropDown.X + rectDropDown.Width / 2, rectDropDown.Y + rectDropDown.Height / 2 + lineHeigth, rectDropDown.X + rectDropDown.Width / 2 - lineWidth, rectDropDown.Y + rectDropDown.Height / 2 - lineHeigth);
        }
    }
}
