/*
 * Footer strip holding flat Today and Time HButtons styled with shared HUtils colours; SetButtons
 * hides the Time button when it isn't wanted and recentres Today.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalvaDor
{
    public class HDatePickerFooter : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        public HButton buttonTime;
        public HButton buttonToday;

        public HDatePickerFooter()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonTime = new HButton();
            this.buttonToday = new HButton();
            this.SuspendLayout();
            // 
            // buttonTime
            // 
            this.buttonTime.Location = new Point(140, 3);
            this.buttonTime.Name = "buttonTime";
            this.buttonTime.Size = new Size(75, 23);
            this.buttonTime.TabIndex = 1;
            this.buttonTime.Text = "Time";
            this.buttonTime.UseVisualStyleBackColor = true;
            this.buttonTime.BackColor = HUtils.BackGround;
            this.buttonTime.ForeColor = Color.Black;
            this.buttonTime.FlatStyle = FlatStyle.Flat;
            this.buttonTime.FlatAppearance.MouseOverBackColor = HUtils.MouseOverCalendarFooterButton;
            this.buttonTime.FlatAppearance.MouseDownBackColor = HUtils.MouseDownCalendarFooterButton;
            this.buttonTime.FlatAppearance.BorderSize = 1;
            this.buttonTime.FlatAppearance.BorderColor = HUtils.BorderColor;
            // 
            // buttonToday
            // 
            this.buttonToday.Location = new Point(30, 3);
            this.buttonToday.Name = "buttonToday";
            this.buttonToday.Size = new Size(75, 23);
            this.buttonToday.TabIndex = 2;
            this.buttonToday.Text = "Today";
            this.buttonToday.UseVisualStyleBackColor = true;
            this.buttonToday.BackColor = HUtils.BackGround;
            this.buttonToday.ForeColor = Color.Black;
            this.buttonToday.FlatStyle = FlatStyle.Flat;
            this.buttonToday.FlatAppearance.MouseOverBackColor = HUtils.MouseOverCalendarFooterButton;
            this.buttonToday.FlatAppearance.MouseDownBackColor = HUtils.MouseDownCalendarFooterButton;
            this.buttonToday.FlatAppearance.BorderSize = 1;
            this.buttonToday.FlatAppearance.BorderColor = HUtils.BorderColor;
            // 
            // DatePickerFooter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.buttonTime);
            this.Controls.Add(this.buttonToday);
            this.Name = "DatePickerFooter";
            this.Size = new Size(410, 30);
            this.ResumeLayout(false);
        }

        internal void SetButtons(bool showTimeButton)
        {
            this.buttonTime.Visible = showTimeButton;
            // With Time hidden, Today moves to x 83, so its 75-wide face centres near 120, the
            // middle of the 238-wide footer that the popup sizes it to.
            this.buttonToday.Location = showTimeButton ? new Point(30, 3) : new Point(83, 3);
        }
    }
}
