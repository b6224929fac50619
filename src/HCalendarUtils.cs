using System.Drawing;

namespace TalvaDor
{
    /// <summary>
    /// Shared Simple Calendar Control Helpers
    /// </summary>
    public class HCalendarUtils
    {
        /// <summary>
        /// Hover tint is lighter than the selected tint on the next line.
        /// </summary>
        public static readonly Color MouseHoverLabelColor = Color.FromArgb(153, 211, 255);
        public static readonly Color SelectedLabelColor = Color.FromArgb(117, 196, 255);
    }
}
