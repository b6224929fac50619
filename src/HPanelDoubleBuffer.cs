/*
 * A Panel that does all its own painting into an off-screen buffer during WM_PAINT, with no
 * separate background erase.
 */
namespace TalvaDor
{
    using System.Windows.Forms;

    public class HPanelDoubleBuffer : Panel
    {
        public HPanelDoubleBuffer()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            DoubleBuffered = true;
        }
    }
}
