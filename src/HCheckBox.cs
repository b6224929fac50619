/*
 * Paints a check box by hand: a square of 13 pixels, or of the control height if smaller, with the
 * text to its right. Box, check mark and text colours come from shared HUtils pens and colours,
 * chosen by enabled and hover state. Mouse enter and leave toggle the hover flag and repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TalvaDor {
    public class HCheckBox : CheckBox {
        private int _checkBoxSize = 13;
        private bool _isHovered;

        public HCheckBox() {
            Font = HUtils.HControlsFont;
            BackColor = SystemColors.Control;
        }

        protected override void OnPaint(PaintEventArgs pEvent) {
            Graphics g = pEvent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            var rect = new Rectangle(0, 0, _checkBoxSize, _checkBoxSize);
            if (ClientRectangle.Height < _checkBoxSize) {
                rect = new Rectangle(0, 0, ClientRectangle.Height, ClientRectangle.Height);
            }


            // Measured with the client width, so wrapped text counts its full height; the text top
            // is set so its bottom meets the box bottom, e.g. box 13 and text 15 give y = -2.
            int textHeight = (int)g.MeasureString(Text, Font, ClientRectangle.Width).Height;
            var textLocation = new Point(rect.Right + 3, rect.Height - textHeight);

            if (Enabled) {
                if (_isHovered) {
                    g.DrawRectangle(HUtils.RadioButtonHoverPen, rect);
                    if (Checked) {
                        DrawCheck(rect, g, HUtils.RadioButtonHoverPen);
                    }
                } else {
                    g.DrawRectangle(HUtils.RadioButtonEnabledPen, rect);
                    if (Checked) {
                        // A plain black pen is made for each paint and disposed after the mark is
                        // drawn.
                        using (var pen = new Pen(Color.Black)) {
                            DrawCheck(rect, g, pen);
                        }
                    }
                }

                TextRenderer.DrawText(g, Text, Font, textLocation, HUtils.RadioButtonEnabledColor);
            } else {
                g.DrawRectangle(HUtils.RadioButtonDisabledPen, rect);
                TextRenderer.DrawText(g, Text, Font, textLocation, HUtils.RadioButtonDisabledTextColor);

                if (Checked) {
                    DrawCheck(rect, g, HUtils.RadioButtonDisabledPen);
                }
            }
        }

        /// <summary>
        /// Two strokes form the tick; for a 13-pixel box they run from (2,6) to (6,9) and from
        /// (6,9) to (11,4). The caller's pen, including the HUtils ones, is changed in place, so
        /// its width is set back to 1 afterwards.
        /// </summary>
        private void DrawCheck(Rectangle rect, Graphics g, Pen pen) {
            pen.Width = 1.6f;

            g.DrawLine(pen, 2, rect.Height / 2, rect.Width / 2, rect.Height - 4);
            g.DrawLine(pen, rect.Width / 2, rect.Height - 4, rect.Width - 2, 4);
            pen.Width = 1.0f;
        }

        protected override void OnMouseLeave(System.EventArgs e) {
            base.OnMouseLeave(e);
            _isHovered = false;
            Invalidate();
        }

        protected override void OnMouseEnter(System.EventArgs e) {
            base.OnMouseEnter(e);
            _isHovered = true;
            Invalidate();
        }
    }
}
