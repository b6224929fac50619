using System.Windows.Forms;

namespace TalvaDor
{
    /// <summary>
    /// Label in the shared control font.
    /// </summary>
    public class HLabel : Label
    {
        public HLabel()
        {
            Font = HUtils.HControlsFont;
        }
    }
}
