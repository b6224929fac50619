using System.Windows.Forms;

namespace TalvaDor
{
    /// <summary>
    /// The family's message box.
    /// </summary>
    public static class HMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
