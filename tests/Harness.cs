using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalvaDor.Tests
{
    /// <summary>
    /// Shows controls on a real form under Xvfb and drives them as the mouse and keyboard would.
    /// </summary>
    internal static class Harness
    {
        public static Form Show(params Control[] controls)
        {
            var form = new Form { Size = new Size(800, 600), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
            form.Controls.AddRange(controls);
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Calls a control's protected On... method, which raises its event as Windows Forms does
        /// when the mouse or keyboard acts on it.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
            Pump();
        }

        public static MouseEventArgs Mouse(MouseButtons button = MouseButtons.Left)
        {
            return new MouseEventArgs(button, 1, 1, 1, 0);
        }

        /// <summary>
        /// Presses and releases one arrow ("buttonUp" or "buttonDown") of a spin box.
        /// </summary>
        public static void Arrow(Control upAndDown, string name)
        {
            Raise(upAndDown.Controls[name], "OnMouseDown", Mouse());
            Raise(upAndDown.Controls[name], "OnMouseUp", Mouse());
        }

        /// <summary>
        /// Types text into a spin box's text box and leaves it.
        /// </summary>
        public static void Type(Control upAndDown, string text)
        {
            upAndDown.Controls["textBox"].Text = text;
            Raise(upAndDown.Controls["textBox"], "OnLeave", EventArgs.Empty);
        }

        /// <summary>
        /// A key press as the form hands it to the focused control before the control sees it.
        /// </summary>
        public static void Key(Control control, Keys key)
        {
            var message = Message.Create(control.Handle, 0x0100, (IntPtr)key, IntPtr.Zero);
            control.PreProcessMessage(ref message);
            Pump();
        }

        public static T Child<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls[name];
        }

        public static Bitmap Draw(Control control)
        {
            var bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        /// <summary>
        /// What the screen shows of the control, native frames included.
        /// </summary>
        public static Bitmap Capture(Control control)
        {
            Pump();
            var bitmap = new Bitmap(control.Width, control.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(control.Parent.PointToScreen(control.Location), Point.Empty, control.Size);
            }
            return bitmap;
        }

        public static int Rgb(Bitmap bitmap, int x, int y)
        {
            return bitmap.GetPixel(x, y).ToArgb();
        }

        /// <summary>
        /// The bounds of the dark (text or line) pixels inside an area; empty when there are none.
        /// </summary>
        public static Rectangle Ink(Bitmap bitmap, Rectangle area, float darkerThan = 0.3f)
        {
            var points = (from x in Enumerable.Range(area.Left, area.Width)
                          from y in Enumerable.Range(area.Top, area.Height)
                          where bitmap.GetPixel(x, y).GetBrightness() < darkerThan
                          select new Point(x, y)).ToList();
            if (points.Count == 0)
            {
                return Rectangle.Empty;
            }
            return Rectangle.FromLTRB(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X) + 1, points.Max(p => p.Y) + 1);
        }
    }
}
