using System;
using System.Windows.Forms;

namespace TalvaDor
{
    /// <summary>
    /// PictureBox that can let mouse events through to the control beneath it, by answering
    /// WM_NCHITTEST with HTTRANSPARENT.
    /// </summary>
    public class HPictureBox : PictureBox
    {
        private const int WM_NCHITTEST = 0x0084;
        private const int HTTRANSPARENT = -1;

        public bool LetMouseEventsPassThrough { get; set; }

        protected override void WndProc(ref Message m)
        {
            if (LetMouseEventsPassThrough && m.Msg == WM_NCHITTEST)
            {
                m.Result = (IntPtr)HTTRANSPARENT;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
