/*
 * CheckedListBox with the shared HUtils font and a single-line border.
 */
using System.Windows.Forms;

namespace TalvaDor {
    public class HCheckedListBox : CheckedListBox {
        public HCheckedListBox() {
            Font = HUtils.HControlsFont;
            BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
