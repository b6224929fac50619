/*
 * Drop-down button that fills its client area white and then calls HUtils.PaintDropDownButton with
 * an arrow pen and fill brush chosen by state: hovered, enabled or disabled. It keeps its own
 * hover flag, set by its mouse overrides after the base HButton's handlers run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    /// <summary>
    /// Represents Custom Drop Down Button
    /// </summary>
    public class HDropDownButton : HButton
    {
        private bool _isHovered = false;

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.FillRectangle(HUtils.WhitheBrush, this.ClientRectangle);

            if (this.Enabled)
            {
                if (_isHovered)
                {
                    HUtils.PaintDropDownButton(this.ClientRectangle, e.Graphics, HUtils.ArrowHoverPen, HUtils.ButtonHoverBackroundBrush);
                    // Only the hovered state adds a border line down the left edge, from the top
                    // to the bottom of the client area.
                    e.Graphics.DrawLine(HUtils.ButtonHoverBorderPen, new Point(0, 0), new Point(0, this.ClientRectangle.Height));
                }
                else
                {
                    HUtils.PaintDropDownButton(this.ClientRectangle, e.Graphics, HUtils.ArrowEnabledPen, HUtils.WhitheBrush);
                }
            }
            else
            {
                HUtils.PaintDropDownButton(this.ClientRectangle, e.Graphics, HUtils.ArrowDisabledPen, HUtils.WhitheBrush);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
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
