/*
 * Tab control that draws itself with user painting and double buffering. It clears the surface,
 * frames the selected page's area, then paints every tab header in a colour chosen by selection,
 * hover and enabled state. Each caption is rotated for side tabs and greyed for disabled pages.
 * Mouse movement stores the header under the pointer in _hoveredTab and repaints; leaving the
 * control clears it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    /// <summary>
    /// Normally TabControl have borders after selected tab, that looks bad to us and not matching to design of application
    /// We draw our own border, with some few posible don't matching things, like transparent pages, but that is extremly rare
    /// situation, we don't new about page wich use it.
    /// We added support for enabled/disabled pages, not a multiline shrinc like as TLControls tabcontrol
    /// Also added mouse hover color changing, but it is third effect, and performance manually from mouse move event, and dont use
    /// MouseEnter/MouseOut events
    /// </summary>
    public class HTabControl : TabControl
    {
        /// <summary>
        /// -1 means no tab is hovered; any other value is an index into TabPages.
        /// </summary>
        private int _hoveredTab = -1;

        public HTabControl()
        {
            Font = HUtils.HControlsFont;

            // User painting routes all drawing to OnPaint, and ResizeRedraw repaints the whole
            // control on every size change.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Owner draw of our tabcontrol
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.Clear(BackColor);
            Rectangle r = ClientRectangle;

            if (TabCount == 0)
            {
                return;
            }

            r = SelectedTab.Bounds;

            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // Grows the page bounds by 3 pixels on each side, so (4,22,192,74) becomes
            // (1,19,198,80), and the border frames the page instead of lying under it.
            r.Inflate(3, 3);

            TabPage tp = TabPages[SelectedIndex];
            // One brush serves every fill. Its colour changes per tab, and it is disposed once all
            // headers are drawn.
            var br = new SolidBrush(tp.BackColor);
            e.Graphics.FillRectangle(br, r);
            ControlPaint.DrawBorder(e.Graphics, r, HUtils.ButtonEnabledBorderColor, ButtonBorderStyle.Solid);

            for (int i = 0; i <= TabCount - 1; i++)
            {
                tp = TabPages[i];
                r = GetTabRect(i);

                //*************
                //background:
                ButtonBorderStyle st = ButtonBorderStyle.Solid;

                if (i == SelectedIndex)
                {
                    br.Color = Color.White;

                    ControlPaint.DrawBorder(e.Graphics, r, HUtils.ButtonEnabledBorderColor, st);

                    // Insets by one pixel on the left, top and right but not at the bottom, so
                    // (2,2,60,20) becomes (3,3,58,19). The white fill covers the border's bottom
                    // line, and the selected header opens into the page frame.
                    r = new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, r.Height - 1);
                    e.Graphics.FillRectangle(br, r);
                }
                else if (i == _hoveredTab)
                {
                    br.Color = HUtils.ButtonHoverBackroundColor;
                    e.Graphics.FillRectangle(br, r);

                    // Here the fill comes before the border, so the hovered header keeps its full
                    // frame.
                    ControlPaint.DrawBorder(e.Graphics, r, HUtils.ButtonEnabledBorderColor, st);
                }
                else
                {
                    // Headers that are neither selected nor hovered follow the control's Enabled
                    // state; the page's own Enabled affects only the caption.
                    if (Enabled)
                    {
                        br.Color = HUtils.TabControlEnabledBackgroundColor;
                    }
                    else
                    {
                        br.Color = HUtils.ButtonDisabledBackgroundColor;
                    }
                    e.Graphics.FillRectangle(br, r);

                    ControlPaint.DrawBorder(e.Graphics, r, HUtils.ButtonEnabledBorderColor, st);
                }

                // The same brush now carries the page's ForeColor for the caption.
                br.Color = tp.ForeColor;


                //***********
                //caption:

                // if multiline shrink, this need be rotated!:
                if (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right)
                {
                    // Right-side tabs read top to bottom at 90°, and left-side tabs read bottom to
                    // top at 270°.
                    float angle = 90;

                    if (Alignment == TabAlignment.Left)
                    {
                        angle = 270;
                    }

                    PointF pt = new PointF(r.Left + (r.Width >> 1), r.Top + (r.Height >> 1)); // center of rect
                    e.Graphics.TranslateTransform(pt.X, pt.Y);
                    e.Graphics.RotateTransform(angle);
                    // With the origin moved to the header centre, the rectangle is rebuilt around
                    // it with width and height swapped. A 20x80 header becomes (-40,-10,80,20), so
                    // the centred text runs along the long side.
                    r = new Rectangle(-(r.Height >> 1), -(r.Width >> 1), r.Height, r.Width); // using height and width
                }

                if (tp.Enabled)
                {
                    e.Graphics.DrawString(tp.Text, this.Font, br, r, sf);
                }
                else
                {
                    ControlPaint.DrawStringDisabled(e.Graphics, tp.Text, this.Font, tp.BackColor, r, sf);
                }

                // Drops the rotation so the next header is drawn in plain control coordinates.
                e.Graphics.ResetTransform();
            }

            br.Dispose();
            sf.Dispose();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // A 1x1 rectangle at the pointer is tested against each header's rectangle.
            Rectangle hoverPoint = new Rectangle(e.X, e.Y, 1, 1);

            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).IntersectsWith(hoverPoint))
                {
                    // Repaints on every move over a header, even when the index is unchanged. Over
                    // no header, the last index is kept until the pointer leaves the control.
                    this._hoveredTab = i;
                    Invalidate();
                    return;
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this._hoveredTab = -1;
            Invalidate();
        }
    }
}
