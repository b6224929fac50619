/*
 * Edits a time of day as a 12-hour hour, minutes and an AM/PM switch, and converts to and from a
 * 24-hour hour through Hours24. The two numeric controls push new values into m_Hours12 and
 * m_Minutes through their change events. Each such change, and each ValueChanged from the switch,
 * raises OnTimeChanged, and the numeric controls' OnEnterKeyPressed events are forwarded as this
 * control's own. The constructor replaces the designer's open ranges and null validators with 1 to
 * 12 for hours and 0 to 59 for minutes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaDor
{
    public class HTimeEditor : UserControl
    {
        #region Private Propertires/Fields
        /// <summary>
        /// Both maxima act as exclusive bounds in the validators: hours pass when 0 &lt; value &lt;
        /// 13, that is 1 to 12, and minutes when 0 &lt;= value &lt; 60.
        /// </summary>
        private const int MaximumNumberOfHours = 13;
        private const int MaximumNumberOfMinutes = 60;
        private const int MinimumNumberOfHours = 0;
        private const int MinimumNumberOfMinutes = 0;
        private const int MaximumHourInAmPmTime = 12;
        private const int MinimumHourInAmPmTime = 1;
        /// <summary>
        /// Hour as shown, 1 to 12 in normal use; the switch's Value, true meaning AM, decides the
        /// 24-hour hour.
        /// </summary>
        private int m_Hours12;
        private int m_Minutes;
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.SwitchButton switchButtonAm;
        private Label label;
        private HDatePickerNumericUpAndDown hoursNumericUpAndDown;
        private HDatePickerNumericUpAndDown minutesNumericUpAndDown;
        #endregion

        #region Public Events
        public event ChangeEventHandler OnTimeChanged;
        public event KeyDownHandler OnEnterKeyPressed;
        #endregion

        public HTimeEditor()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();

            this.hoursNumericUpAndDown.Validator = new HDatePickerNumericUpAndDown.IsValueValid((value) =>
            {
                return value > MinimumNumberOfHours && value < MaximumNumberOfHours;
            });

            this.m_Hours12 = MinimumHourInAmPmTime;
            this.hoursNumericUpAndDown.Value = MinimumHourInAmPmTime;

            this.minutesNumericUpAndDown.Validator = new HDatePickerNumericUpAndDown.IsValueValid((value) =>
            {
                return value >= MinimumNumberOfMinutes && value < MaximumNumberOfMinutes;
            });

            this.hoursNumericUpAndDown.MinValue = MinimumHourInAmPmTime;
            this.hoursNumericUpAndDown.MaxValue = MaximumHourInAmPmTime;
            this.minutesNumericUpAndDown.MinValue = MinimumNumberOfMinutes;
            this.minutesNumericUpAndDown.MaxValue = MaximumNumberOfMinutes - 1;
            this.minutesNumericUpAndDown.Value = MinimumNumberOfMinutes;

            // The click handler is subscribed before the general hours handler because it compares
            // the new hour with the old m_Hours12, which the second handler overwrites. Keyboard
            // entry has no such check, so only clicks flip AM/PM.
            this.hoursNumericUpAndDown.OnValueChangedByClick += new ChangeEventHandler(hoursNumericUpAndDown_OnValueChangedByClick);
            this.hoursNumericUpAndDown.OnValueChangedByClick += new ChangeEventHandler(hoursNumericUpAndDown_OnValueChanged);
            this.hoursNumericUpAndDown.OnValueChangedByKeyboardInput += new ChangeEventHandler(hoursNumericUpAndDown_OnValueChanged);
            this.minutesNumericUpAndDown.OnValueChangedByClick += new ChangeEventHandler(minutesNumericUpAndDown_OnValueChanged);
            this.minutesNumericUpAndDown.OnValueChangedByKeyboardInput += new ChangeEventHandler(minutesNumericUpAndDown_OnValueChanged);

            this.switchButtonAm.ValueChanged += new EventHandler(switchButtonAm_ValueChanged);

            this.hoursNumericUpAndDown.OnEnterKeyPressed += new KeyDownHandler(control_EnterKeyPressed);
            this.minutesNumericUpAndDown.OnEnterKeyPressed += new KeyDownHandler(control_EnterKeyPressed);
        }

        /// <summary>
        /// Internal child numeric value contorls propagate to "Save" button in DatePicker
        /// </summary>
        private void control_EnterKeyPressed()
        {
            if (this.OnEnterKeyPressed != null)
            {
                this.OnEnterKeyPressed();
            }
        }

        private void switchButtonAm_ValueChanged(object sender, EventArgs e)
        {
            if (this.OnTimeChanged != null)
            {
                // The argument here is 0 for AM and 1 for PM, while the numeric handlers pass
                // minutes or the 24-hour hour, so the value's meaning depends on which control
                // raised the event.
                this.OnTimeChanged(this.switchButtonAm.Value ? 0 : 1);
            }
        }

        public int Hours24
        {
            get
            {
                // 12 AM maps to 0, hours 1 to 11 with the switch on PM gain 12 (3 PM gives 15),
                // and 1 to 11 AM and 12 PM pass through unchanged.
                if (this.m_Hours12 == MaximumHourInAmPmTime && this.switchButtonAm.Value)
                    return this.m_Hours12 - MaximumHourInAmPmTime;

                if (this.m_Hours12 >= MinimumHourInAmPmTime && this.m_Hours12 < MaximumHourInAmPmTime && !this.switchButtonAm.Value)
                    return this.m_Hours12 + MaximumHourInAmPmTime;

                return this.m_Hours12;
            }

            set
            {
                // Maps 1 to 11 to AM, 12 to 12 PM, 0 to 12 AM and anything else to value minus 12
                // PM, so 15 gives 3 PM; each branch updates the field, the numeric control and the
                // switch together.
                if (value < MaximumHourInAmPmTime && value != 0)
                {
                    this.m_Hours12 = value;
                    this.hoursNumericUpAndDown.Value = value;
                    this.switchButtonAm.Value = true;
                    return;
                }
                if (value == MaximumHourInAmPmTime)
                {
                    this.m_Hours12 = value;
                    this.hoursNumericUpAndDown.Value = value;
                    this.switchButtonAm.Value = false;
                    return;
                }
                if (value == 0)
                {
                    this.m_Hours12 = MaximumHourInAmPmTime;
                    this.hoursNumericUpAndDown.Value = MaximumHourInAmPmTime;
                    this.switchButtonAm.Value = true;
                    return;
                }
                this.m_Hours12 = value - MaximumHourInAmPmTime;
                this.hoursNumericUpAndDown.Value = value - MaximumHourInAmPmTime;
                this.switchButtonAm.Value = false;

            }
        }

        public int Minutes
        {
            get { return this.m_Minutes; }
            set
            {
                // No range check: the value is stored and mirrored into the control as given.
                this.m_Minutes = value;
                this.minutesNumericUpAndDown.Value = value;
            }
        }

        #region Private Methods
        private void minutesNumericUpAndDown_OnValueChanged(object sender)
        {
            // The sender argument carries the control's new value as a boxed int, not the control.
            this.m_Minutes = (int)sender;
            if (this.OnTimeChanged != null)
            {
                this.OnTimeChanged(this.Minutes);
            }
        }

        private void hoursNumericUpAndDown_OnValueChanged(object sender)
        {
            this.m_Hours12 = (int)sender;
            if (this.OnTimeChanged != null)
            {
                this.OnTimeChanged(this.Hours24);
            }
        }

        private void hoursNumericUpAndDown_OnValueChangedByClick(object sender)
        {
            int hour = (int)sender;
            // Stepping between 11 and 12 by click crosses noon or midnight, so the switch flips:
            // 11 AM clicked up to 12 becomes 12 PM, and 12 PM clicked down to 11 becomes 11 AM.
            if ((hour == MaximumHourInAmPmTime && this.m_Hours12 == 11) || (hour == 11 && this.m_Hours12 == MaximumHourInAmPmTime))
            {
                this.switchButtonAm.Value = !this.switchButtonAm.Value;
            }
        }
        #endregion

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
            this.switchButtonAm = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.label = new HLabel();
            this.minutesNumericUpAndDown = new HDatePickerNumericUpAndDown();
            this.hoursNumericUpAndDown = new HDatePickerNumericUpAndDown();
            this.SuspendLayout();
            // 
            // switchButtonAm
            // 
            this.switchButtonAm.AnimationEnabled = false;
            this.switchButtonAm.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.switchButtonAm.Cursor = Cursors.Hand;
            this.switchButtonAm.Font = new Font("Arial", 8.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.switchButtonAm.Location = new Point(102, 18);
            this.switchButtonAm.Name = "switchButtonAm";
            this.switchButtonAm.OffBackColor = Color.FromArgb(0, 114, 198);
            this.switchButtonAm.OffText = "PM";
            this.switchButtonAm.OffTextColor = Color.White;
            this.switchButtonAm.OnBackColor = Color.WhiteSmoke;
            this.switchButtonAm.OnText = "AM";
            this.switchButtonAm.OnTextColor = Color.DarkSlateGray;
            this.switchButtonAm.Size = new Size(62, 22);
            this.switchButtonAm.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.switchButtonAm.SwitchBackColor = Color.FromArgb(117, 196, 255);
            this.switchButtonAm.TabIndex = 7;
            this.switchButtonAm.Text = "AM";
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label.Location = new Point(44, 17);
            this.label.MinimumSize = new Size(14, 31);
            this.label.Name = "label";
            this.label.Size = new Size(15, 31);
            this.label.TabIndex = 8;
            this.label.Text = ":";
            // 
            // minutesNumericUpAndDown
            // 
            this.minutesNumericUpAndDown.AutoSize = true;
            this.minutesNumericUpAndDown.Location = new Point(59, 0);
            this.minutesNumericUpAndDown.MaxValue = int.MaxValue;
            this.minutesNumericUpAndDown.MinValue = int.MinValue;
            this.minutesNumericUpAndDown.Name = "minutesNumericUpAndDown";
            this.minutesNumericUpAndDown.Size = new Size(35, 60);
            this.minutesNumericUpAndDown.TabIndex = 10;
            this.minutesNumericUpAndDown.Validator = null;
            // 
            // hoursNumericUpAndDown
            // 
            this.hoursNumericUpAndDown.AutoSize = true;
            this.hoursNumericUpAndDown.Location = new Point(7, 0);
            this.hoursNumericUpAndDown.MaxValue = int.MaxValue;
            this.hoursNumericUpAndDown.MinValue = int.MinValue;
            this.hoursNumericUpAndDown.Name = "hoursNumericUpAndDown";
            this.hoursNumericUpAndDown.Size = new Size(35, 60);
            this.hoursNumericUpAndDown.TabIndex = 9;
            this.hoursNumericUpAndDown.Validator = null;
            // 
            // TimeEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.minutesNumericUpAndDown);
            this.Controls.Add(this.hoursNumericUpAndDown);
            this.Controls.Add(this.switchButtonAm);
            this.Controls.Add(this.label);
            this.MaximumSize = new Size(170, 60);
            this.Name = "TimeEditor";
            this.Size = new Size(168, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
