/*
 * A TextBox that uses the shared font, adds Ctrl+A select-all, and redraws its one-pixel border
 * itself after each paint message. WndProc lets the native control paint first, then draws the
 * border in one of three pens: disabled or read-only, hovered, or normal. Mouse enter and leave
 * set the hover flag and invalidate, so the next WM_PAINT picks the matching pen.
 */
namespace TalvaDor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class HTextBox : TextBox
    {
        public const Int32 WM_PAINT = 0x000F;
        private bool _isHovered = false;

        public HTextBox()
        {
            Font = HUtils.HControlsFont;
            BorderStyle = BorderStyle.FixedSingle;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Control)
            {
                SelectAll();
                // Marked handled so the key is not processed further once the text is selected.
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The base runs first so that the border drawn below lands on top of what the native
            // control painted.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                using (Graphics g = Graphics.FromHwnd(Handle))
                {
                    if (BorderStyle != BorderStyle.None)
                    {
                        // Forced to FixedSingle whenever any border is set, so a Fixed3D setting
                        // is replaced on the next paint.
                        BorderStyle = BorderStyle.FixedSingle;

                        if (Enabled && !ReadOnly)
                        {
                            if (_isHovered)
                            {
                                // Width and height are reduced by BorderWidth so the right and
                                // bottom lines fall inside the client area: a 100x20 box is
                                // outlined from (0,0) to (99,19).
                                g.DrawRectangle(HUtils.ButtonHoverBorderPen, ClientRectangle.X, ClientRectangle.Y,
                                    ClientRectangle.Width - HUtils.BorderWidth, ClientRectangle.Height - HUtils.BorderWidth);
                            }
                            else
                            {
                                g.DrawRectangle(HUtils.TextBoxBorderPen, ClientRectangle.X, ClientRectangle.Y,
                                    ClientRectangle.Width - HUtils.BorderWidth, ClientRectangle.Height - HUtils.BorderWidth);
                            }
                        }
                        else
                        {
                            g.DrawRectangle(HUtils.ButtonDisabledBorderPen, ClientRectangle.X, ClientRectangle.Y,
                                ClientRectangle.Width - HUtils.BorderWidth, ClientRectangle.Height - HUtils.BorderWidth);
                        }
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
