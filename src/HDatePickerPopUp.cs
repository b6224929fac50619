/*
 * Assembles the date picker popup from a header, a calendar, an optional time editor and a footer,
 * and wires them together. Arrow clicks page the calendar, and calendar month changes rewrite the
 * header label. Today jumps to the current date and selects it. Time shows or hides the time
 * editor by resizing the popup and moving the footer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaDor
{
    public class HDatePickerPopUp : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        #region Properties
        public HCalendar calendar;
        public HTimeEditor timeEditor;
        public HDatePickerHeader datePickerHeader;
        public HDatePickerFooter datePickerFooter;
        #endregion

        public HDatePickerPopUp()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
            this.DoubleBuffered = true;
            InitializeComponent();

            this.datePickerHeader.buttonLeftArrow.Click += (sender, e) => this.calendar.PreviousMonth();
            this.datePickerHeader.buttonRightArrow.Click += (sender, e) => this.calendar.NextMonth();
            this.calendar.OnFirstDayInShownMonthChanged += ShowMonthAndYear;
            // Called once directly so the label shows the calendar's starting month instead of the
            // designer text before any month change event.
            ShowMonthAndYear(this.calendar.FirstDayInShownMonth);
            this.datePickerFooter.buttonToday.Click += (sender, e) => ShowToday();
            this.datePickerFooter.buttonTime.Click += (sender, e) => ToggleTimeEditor();
        }

        private void ShowMonthAndYear(object firstDayInShownMonth)
        {
            this.datePickerHeader.labelMonthAndYear.Text = ((DateTime)firstDayInShownMonth).ToString("MMMM yyyy");
        }

        /// <summary>
        /// Pages the calendar to today's month and selects today.
        /// </summary>
        private void ShowToday()
        {
            DateTime today = DateTime.Today;
            // AddDays(1 - Day) gives the first of the month; on the 17th it adds -16.
            this.calendar.FirstDayInShownMonth = today.AddDays(1 - today.Day);
            this.calendar.DisplayCurrentMonth();
            this.calendar.DateTime = today;
        }

        private bool IsTimeEditorShown()
        {
            return this.timeEditor.Visible;
        }

        public void ToggleTimeEditor()
        {
            // Hiding collapses the editor to 0x0, including MaximumSize since it auto-sizes, and
            // shrinks the popup back to 206 high; showing adds 65 pixels (206 to 271) and moves
            // the footer from 179 to 244 to make room for the 60-high editor placed at y 185.
            if (IsTimeEditorShown())
            {
                this.Size = new Size(242, 206);
                this.timeEditor.Size = new Size(0, 0);
                this.timeEditor.MaximumSize = new Size(0, 0);
                this.timeEditor.Visible = false;
                this.datePickerFooter.Location = new Point(-1, 179);
            }
            else
            {
                this.Size = new Size(242, 271);
                this.timeEditor.Size = new Size(170, 60);
                this.timeEditor.MaximumSize = new Size(170, 60);
                this.timeEditor.Visible = true;
                this.datePickerFooter.Location = new Point(-1, 179 + 65);
            }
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
            this.datePickerFooter = new HDatePickerFooter();
            this.datePickerHeader = new HDatePickerHeader();
            this.timeEditor = new HTimeEditor();
            this.calendar = new HCalendar();
            this.SuspendLayout();
            // datePickerFooter
            this.datePickerFooter.BackColor = Color.White;
            this.datePickerFooter.Location = new Point(-1, 179);
            this.datePickerFooter.Name = "datePickerFooter";
            this.datePickerFooter.Size = new Size(238, 27);
            this.datePickerFooter.TabIndex = 3;
            // datePickerHeader
            this.datePickerHeader.BackColor = HUtils.DatePickerHeader;
            this.datePickerHeader.Location = new Point(5, 0);
            this.datePickerHeader.Margin = new Padding(0);
            this.datePickerHeader.Name = "datePickerHeader";
            this.datePickerHeader.Size = new Size(232, 22);
            this.datePickerHeader.TabIndex = 2;
            // timeEditor
            this.timeEditor.AutoSize = true;
            this.timeEditor.BackColor = Color.White;
            this.timeEditor.BorderStyle = BorderStyle.None;
            this.timeEditor.Hours24 = 0;
            this.timeEditor.Location = new Point(36, 185);
            this.timeEditor.MaximumSize = new Size(0, 0);
            this.timeEditor.Minutes = 0;
            this.timeEditor.Name = "timeEditor";
            this.timeEditor.Size = new Size(0, 0);
            this.timeEditor.TabIndex = 1;
            this.timeEditor.Visible = false;
            // calendar
            this.calendar.AutoSize = true;
            this.calendar.BackColor = Color.White;
            this.calendar.Location = new Point(4, 29);
            this.calendar.Name = "calendar";
            this.calendar.Size = new Size(236, 153);
            this.calendar.TabIndex = 0;
            // DatePickerPopUp
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = false;
            this.BackColor = Color.White;
            this.Controls.Add(this.datePickerFooter);
            this.Controls.Add(this.datePickerHeader);
            this.Controls.Add(this.timeEditor);
            this.Controls.Add(this.calendar);
            this.Name = "DatePickerPopUp";
            this.Size = new Size(242, 206);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
