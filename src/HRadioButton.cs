/*
 * Radio button that paints itself completely. With button appearance and an image, it draws a flat
 * tile: background, centred image and border. The tile uses the hover look both while hovered and
 * while checked, and a second brush is laid over the image when disabled. Otherwise it draws a
 * 12-pixel ring, with a dot when checked and the text to its right. Mouse enter and leave toggle
 * the hover flag and repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    public class HRadioButton : RadioButton
    {
        private bool _isHovered;

        private int _circleDiameter = 12;

        public HRadioButton()
        {
            Font = HUtils.HControlsFont;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            if (this.Appearance == Appearance.Button && Image != null)
            {
                if (this.Enabled)
                {
                    // Checked shares the hover look, so a checked tile stays highlighted after the
                    // pointer leaves.
                    if (_isHovered || this.Checked)
                    {
                        g.FillRectangle(HUtils.ButtonHoverBackroundBrush, ClientRectangle);
                        g.DrawImage(this.Image, HUtils.GetImagePositionForButton(this.ClientRectangle, this.Image.Size));
                        // Width and height shrink by HUtils.BorderWidth so the right and bottom
                        // edges are drawn inside the control.
                        g.DrawRectangle(HUtils.ButtonHoverBorderPen, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - HUtils.BorderWidth, ClientRectangle.Height - HUtils.BorderWidth);
                        return;
                    }
                    else
                    {
                        g.FillRectangle(HUtils.ButtonEnabledBackgroundBrush, 0, 0, this.Width, this.Height);
                        g.DrawImage(this.Image, HUtils.GetImagePositionForButton(this.ClientRectangle, this.Image.Size));
                        g.DrawRectangle(HUtils.ButtonEnabledBorderPen, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - HUtils.BorderWidth, ClientRectangle.Height - HUtils.BorderWidth);
                        return;
                    }
                }
                else
                {
                    g.FillRectangle(HUtils.ButtonDisabledBackgroundBrush, 0, 0, this.Width, this.Height);
                    g.DrawImage(this.Image, HUtils.GetImagePositionForButton(this.ClientRectangle, this.Image.Size));
                    // A second fill over the image, which is already drawn, gives disabled tiles
                    // their look.
                    g.FillRectangle(HUtils.ButtonDisabledBackgroundBrushForImage, 0, 0, this.Width, this.Height);
                    g.DrawRectangle(HUtils.ButtonDisabledBorderPen, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - HUtils.BorderWidth, ClientRectangle.Height - HUtils.BorderWidth);
                }
            }
            else
            {
                // Button appearance without an image also ends up here and is drawn as a circle.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Clears the whole surface so no earlier ring, dot or text pixels remain.
                g.Clear(BackColor);

                // The dot is inset 3 pixels on each side of the 12-pixel ring: a 6x6 square at
                // (3,3), centred in the ring.
                Rectangle rectCircle = new Rectangle(3, 3, _circleDiameter - 6, _circleDiameter - 6);
                Rectangle rectOuterCircle = new Rectangle(0, 0, _circleDiameter, _circleDiameter);

                // Text starts 3 pixels right of the ring, at x = 15, aligned to the top.
                Point pointText = new Point(rectOuterCircle.Right + 3, 0);

                if (this.Enabled)
                {
                    if (_isHovered)
                    {
                        g.DrawEllipse(HUtils.RadioButtonHoverPen, rectOuterCircle);

                        if (Checked)
                        {
                            g.FillEllipse(HUtils.RadioButtonHoverBrush, rectCircle);
                        }
                    }
                    else
                    {
                        g.DrawEllipse(HUtils.RadioButtonEnabledPen, rectOuterCircle);

                        if (Checked)
                        {
                            g.FillEllipse(HUtils.RadioButtonEnabledBrush, rectCircle);
                        }
                    }

                    // Hover changes only the ring and dot colours; enabled text always uses the
                    // same colour.
                    TextRenderer.DrawText(g, Text, this.Font, pointText, HUtils.RadioButtonEnabledColor);
                }
                else
                {
                    g.DrawEllipse(HUtils.RadioButtonDisabledPen, rectOuterCircle);
                    TextRenderer.DrawText(g, Text, this.Font, pointText, HUtils.RadioButtonDisabledTextColor);

                    if (Checked)
                    {
                        g.FillEllipse(HUtils.RadioButtonDisabledBrush, rectCircle);
                    }
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {                                
            base.OnMouseLeave(e);
            _isHovered = false;
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _isHovered = true;
            Invalidate();
        }
    }
}
