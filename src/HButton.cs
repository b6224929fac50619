/*
 * Paints a flat button by hand in one of three states: disabled, enabled and hovered, or enabled
 * and idle. Each state takes its background brush, border pen and text colour from shared HUtils
 * values. Mouse enter and leave set or clear a hover flag and invalidate, so the next paint uses
 * the new state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    public class HButton : Button
    {
        /// <summary>
        /// Read only by OnPaint and set by the mouse enter and leave overrides below.
        /// </summary>
        private bool _isHovered = false;
        
        public HButton()
        {
            this.Font = HUtils.HControlsFont;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;

            // In every state a button with an Image shows only the image, and Text is drawn only
            // when Image is null.
            if (this.Enabled)
            {
                if (_isHovered)
                {
                    g.FillRectangle(HUtils.ButtonHoverBackroundBrush, this.ClientRectangle);

                    if (this.Image != null)
                    {
                        g.DrawImage(this.Image, HUtils.GetImagePositionForButton(this.ClientRectangle, this.Image.Size));
                    }
                    else
                    {
                        TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, HUtils.ButtonEnabledTextColor, flags);
                    }

                     // Width and height are reduced by BorderWidth so the pen's stroke, which
                     // reaches one pen width right and down from the rectangle, stays inside the
                     // client area; if BorderWidth is 1, a 75 by 23 button is outlined from (0,0)
                     // to (74,22).
                     g.DrawRectangle(HUtils.ButtonHoverBorderPen, this.ClientRectangle.X, this.ClientRectangle.Y
                            , this.ClientRectangle.Width - HUtils.BorderWidth, this.ClientRectangle.Height - HUtils.BorderWidth);
                }
                else
                {
                    g.FillRectangle(HUtils.ButtonEnabledBackgroundBrush, 0, 0, this.Width, this.Height);

                    if (this.Image != null)
                    {
                        g.DrawImage(this.Image, HUtils.GetImagePositionForButton(this.ClientRectangle, this.Image.Size));
                    }
                    else
                    {
                        TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, HUtils.ButtonEnabledTextColor, flags);
                    }
                    g.DrawRectangle(HUtils.ButtonEnabledBorderPen, this.ClientRectangle.X, this.ClientRectangle.Y
                        , this.ClientRectangle.Width - HUtils.BorderWidth, this.ClientRectangle.Height - HUtils.BorderWidth);
                }
            }
            else
            {
                g.FillRectangle(HUtils.ButtonDisabledBackgroundBrush, 0, 0, this.Width, this.Height);

                if (this.Image != null)
                {
                    g.DrawImage(this.Image, HUtils.GetImagePositionForButton(this.ClientRectangle, this.Image.Size));
                    // The image is drawn first and then covered by a fill with the disabled image
                    // brush, so the image shows through that fill rather than on top of it.
                    g.FillRectangle(HUtils.ButtonDisabledBackgroundBrushForImage, 0, 0, this.Width, this.Height);
                }
                else
                {
                    TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, HUtils.ButtonDisabledTextColor, flags);
                }

                g.DrawRectangle(HUtils.ButtonDisabledBorderPen, this.ClientRectangle.X, this.ClientRectangle.Y
                    , this.ClientRectangle.Width - HUtils.BorderWidth, this.ClientRectangle.Height - HUtils.BorderWidth);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Calls the base first so MouseLeave subscribers still run, then clears the flag and
            // requests a repaint.
            base.OnMouseLeave(e);
            this._isHovered = false;
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this._isHovered = true;
            this.Invalidate();
        }
    }
}
