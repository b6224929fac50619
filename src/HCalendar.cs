/*
 * Draws a month as a six-by-seven grid of day labels under a row of weekday names, and tracks one
 * selected day. InitializeDays finds the first of the month holding DateTime, and
 * DisplayCurrentMonth rebuilds all 42 labels: grey ones from the previous month, then the month
 * itself, then grey ones from the next month. Each label goes both into CalendarPanel and into
 * m_LabelDays at its row and column, and the arrow keys move through that matrix. Selection by
 * click, key or the DateTime setter goes through SelectedLabel, which paints the label and raises
 * OnDateTimeChanged and OnSelectedLabelChanged. NextMonth and PreviousMonth page the grid without
 * changing DateTime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TalvaDor {
    public class HCalendar : UserControl {
        /// <summary>
        /// InitializeComponent must run first, because the setters below read CalendarPanel and
        /// DaysOfWeekPanel. Setting FirstDayOfWeek already builds the header and grid once, and the
        /// explicit calls build them again. The last line also detaches the month-paging handler.
        /// </summary>
        public HCalendar() {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            DoubleBuffered = true;
            InitializeComponent();
            DateTime = DateTime.Today;
            FirstDayOfWeek = DayOfWeek.Sunday;
            IsMonthForSelectedDateTimeDisplayed = false;
            KeyDown += CalendarKeyDown;
            InitializeHeaderDays();
            InitializeDays();
            IsMonthChangedIfCurrentLabelIsInOtherMonth = false;
        }

        /// <summary>
        /// Signature of the click callback; sender is the clicked day label.
        /// </summary>
        public delegate void OnMouseClick(object sender);

        public delegate void OnMouseDoubleClick(object sender);

        private const int NumberOfCalendarRows = 6;
        private const int NumberOfDaysInWeek = 7;
        /// <summary>
        /// Row-major index of the grid, filled by AddLabeInMatrix; the arrow-key methods look up
        /// neighbours here rather than in CalendarPanel.
        /// </summary>
        private readonly HLabelWithPosition[,] m_LabelDays = new HLabelWithPosition[NumberOfCalendarRows, NumberOfDaysInWeek];
        private DateTime m_DateTime;
        /// <summary>
        /// First day of the month on display; after NextMonth or PreviousMonth it can differ from
        /// the month of m_DateTime.
        /// </summary>
        private DateTime m_FirstDayInShownMonth;
        private DayOfWeek m_FirstDayOfWeek;
        public OnMouseDoubleClick OnMouseDoubleClickOnLabels;
        public OnMouseClick OnMouseClickOnLabel;
        private bool m_IsMonthChangedIfCurrentLabelIsInOtherMonth;
        private HLabelWithPosition m_SelectedLabel;

        public bool IsMonthChangedIfCurrentLabelIsInOtherMonth {
            get {
                return m_IsMonthChangedIfCurrentLabelIsInOtherMonth;
            }
            // The handler is removed before it is added, so setting true twice leaves one
            // subscription and setting false leaves none.
            set {
                m_IsMonthChangedIfCurrentLabelIsInOtherMonth = value;
                OnSelectedLabelChanged -= OnOnSelectedLabelChangedChangeMonth;
                if (m_IsMonthChangedIfCurrentLabelIsInOtherMonth) {
                    OnSelectedLabelChanged += OnOnSelectedLabelChangedChangeMonth;
                }
            }
        }

        public DateTime DateTime {
            get {
                return m_DateTime;
            }
            // The time of day is dropped, so values compare equal to the labels' dates and to
            // DateTime.Today. With IsMonthForSelectedDateTimeDisplayed set, a new month or year
            // rebuilds the grid and returns without raising OnDateTimeChanged here; the rebuild
            // raises it only if IsDateTimeSet lets AddDaysInCurrentMonth select the day.
            set {
                DateTime oldDateTime = m_DateTime;
                m_DateTime = new DateTime(value.Year, value.Month, value.Day);
                // The old highlight is cleared only when it marks a different date than the new
                // value.
                if (SelectedLabel != null && SelectedLabel.DateTime != DateTime) {
                    RemoveSelectedLabelColor();
                }
                if (IsMonthForSelectedDateTimeDisplayed) {
                    if (oldDateTime.Month != m_DateTime.Month || oldDateTime.Year != m_DateTime.Year) {
                        InitializeDays();
                        return;
                    }
                }
                // Only labels already in the grid can be selected; a date outside the shown 42
                // days leaves no label selected, and the change is reported all the same.
                IEnumerable<HLabelWithPosition> labels = CalendarPanel.Controls.Cast<HLabelWithPosition>().Where(candidate => candidate.DateTime == m_DateTime);
                foreach (HLabelWithPosition label in labels) {
                    // Going through the SelectedLabel setter raises both change events; the grid
                    // holds at most one label per date, so the loop ends on the first match.
                    SelectedLabel = label;
                    return;
                }
                m_SelectedLabel = null;
                if (OnDateTimeChanged != null) {
                    OnDateTimeChanged(m_DateTime);
                }
            }
        }

        public bool IsMonthForSelectedDateTimeDisplayed { get; set; }

        public DayOfWeek FirstDayOfWeek {
            get {
                return m_FirstDayOfWeek;
            }
            set {
                m_FirstDayOfWeek = value;
                InitializeHeaderDays();
                InitializeDays();
            }
        }

        public HLabelWithPosition SelectedLabel {
            get {
                return m_SelectedLabel;
            }
            // The old label loses its colour before the field is replaced. Focus moves to the
            // control so that later arrow keys reach CalendarKeyDown. OnSelectedLabelChanged is
            // raised last, and its month-paging handler may replace the grid and m_SelectedLabel.
            set {
                RemoveSelectedLabelColor();
                m_SelectedLabel = value;
                Focus();
                SelectedLabel.BackColor = HCalendarUtils.SelectedLabelColor;
                m_DateTime = m_SelectedLabel.DateTime;
                if (OnDateTimeChanged != null) {
                    OnDateTimeChanged(m_DateTime);
                }
                if (OnSelectedLabelChanged != null) {
                    OnSelectedLabelChanged(m_SelectedLabel);
                }
            }
        }

        public DateTime FirstDayInShownMonth {
            get {
                return m_FirstDayInShownMonth;
            }
            // The event is raised on every assignment; NextMonth and PreviousMonth assign twice,
            // so subscribers first see a mid-month value and then the first of the month.
            set {
                m_FirstDayInShownMonth = value;
                if (OnFirstDayInShownMonthChanged != null) {
                    OnFirstDayInShownMonthChanged(value);
                }
            }
        }

        /// <summary>
        /// When true, a rebuild of the grid selects the label whose date equals DateTime.
        /// </summary>
        public bool IsDateTimeSet { get; set; }

        /// <summary>
        /// Returning false without calling the base keeps the arrow keys from moving focus to
        /// another control, so they reach CalendarKeyDown.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            return false;
        }

        public event OnChangeHandler OnFirstDayInShownMonthChanged;
        public event OnChangeHandler OnSelectedLabelChanged;
        /// <summary>
        /// Raised with the new date as sender.
        /// </summary>
        public event OnChangeHandler OnDateTimeChanged;

        /// <summary>
        /// Selecting a grey day from a neighbouring month pages the calendar to that month when
        /// enabled, and the same day is selected in the new grid.
        /// </summary>
        private void OnOnSelectedLabelChangedChangeMonth(object sender) {
            // For a grey day, PreviousMonth or NextMonth disposes this label and builds the
            // neighbouring month, where the same date appears as a normal day; for a day of the
            // shown month nothing is paged and the same label is found again.
            HLabelWithPosition label = sender as HLabelWithPosition;
            if (label != null) {
                switch (label.TypeOfMonth) {
                    case TypeOfMonth.Previous:
                        PreviousMonth();
                        break;
                    case TypeOfMonth.Next:
                        NextMonth();
                        break;
                }
                // The field is written directly, so the date already reported is not reported again.
                m_SelectedLabel = CalendarPanel.Controls.Cast<HLabelWithPosition>().First(candidate => candidate.DateTime == label.DateTime);
                m_SelectedLabel.BackColor = HCalendarUtils.SelectedLabelColor;
            }
        }

        private void RemoveSelectedLabelColor() {
            if (SelectedLabel != null) {
                SelectedLabel.BackColor = Color.White;
            }
        }

        public void InitializeHeaderDays() {
            DaysOfWeekPanel.Controls.Clear();
            // AbbreviatedDayNames is indexed Sunday first, matching the DayOfWeek values, so the
            // loop starts at FirstDayOfWeek and wraps after Saturday; with Monday first the header
            // runs Monday to Sunday.
            String[] abbreviatedDayNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            DayOfWeek dayOfWeek = FirstDayOfWeek;
            for (int i = 0; i < NumberOfDaysInWeek; i++) {
                var label = new Label {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    TextAlign = ContentAlignment.TopRight,
                    Text = abbreviatedDayNames[(int)dayOfWeek],
                    Margin = Padding.Empty,
                };
                DaysOfWeekPanel.Controls.Add(label);
                dayOfWeek += 1;
                if (dayOfWeek > DayOfWeek.Saturday) {
                    dayOfWeek = DayOfWeek.Sunday;
                }
            }
        }

        /// <summary>
        /// Grey text marks days of the previous or next month; otherwise these labels match
        /// GetLabelCurrentMonth.
        /// </summary>
        private HLabelWithPosition GetLabelNotCurrentMonth(DateTime dateTime) {

            var label = new HLabelWithPosition {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                TextAlign = ContentAlignment.MiddleRight,
                Text = dateTime.Day.ToString(),
                Margin = Padding.Empty,
                ForeColor = Color.Gray,
                BackColor = Color.White,
            };
            AddStyleIfItsToday(label, dateTime);
            SetLabelEvents(label);

            return label;
        }

        /// <summary>
        /// A single border marks today; the comparison works because label dates carry no time of
        /// day.
        /// </summary>
        private void AddStyleIfItsToday(HLabelWithPosition label, DateTime dateTime) {
            if (dateTime == DateTime.Today) {
                label.BorderStyle = BorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// The callback is raised before the label is selected, so it still sees the previous
        /// SelectedLabel.
        /// </summary>
        private void LabelOnMouseClick(object sender, EventArgs eventArgs) {
            if (OnMouseClickOnLabel != null) {
                OnMouseClickOnLabel(sender);
            }

            SelectedLabel = sender as HLabelWithPosition;
        }

        /// <summary>
        /// The selected label is skipped, so hovering never hides its selection colour.
        /// </summary>
        public void LabelMouseEnter(object sender, EventArgs e) {
            HLabelWithPosition label = sender as HLabelWithPosition;
            if (label != SelectedLabel) {
                label.BackColor = HCalendarUtils.MouseHoverLabelColor;
            }
        }

        /// <summary>
        /// Leaving restores white except on the selected label.
        /// </summary>
        public void LabelMouseLeave(object sender, EventArgs e) {
            HLabelWithPosition label = sender as HLabelWithPosition;
            if (label != SelectedLabel) {
                label.BackColor = Color.White;
            }
        }

        private HLabelWithPosition GetLabelCurrentMonth(DateTime dateTime) {
            var label = new HLabelWithPosition {
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                TextAlign = ContentAlignment.MiddleRight,
                Text = dateTime.Day.ToString(),
                Margin = Padding.Empty,
                BackColor = Color.White,
            };
            AddStyleIfItsToday(label, dateTime);
            SetLabelEvents(label);

            return label;
        }

        /// <summary>
        /// Every day label gets the same four handlers; they are dropped along with the labels when
        /// DisplayCurrentMonth disposes them.
        /// </summary>
        private void SetLabelEvents(HLabelWithPosition label) {
            label.MouseEnter += LabelMouseEnter;
            label.MouseLeave += LabelMouseLeave;
            label.MouseClick += LabelOnMouseClick;
            label.DoubleClick += LabelOnDoubleClick;
        }

        private void LabelOnDoubleClick(object sender, EventArgs eventArgs) {
            if (OnMouseDoubleClickOnLabels != null) {
                OnMouseDoubleClickOnLabels(sender);
            }
        }

        private void CalendarKeyDown(object sender, KeyEventArgs keyEventArgs) {
            // Arrow keys move from the selected day, so they do nothing until a day is selected.
            if (SelectedLabel == null) {
                return;
            }
            switch (keyEventArgs.KeyCode) {
                case Keys.Down:
                    DownArrowKeyDown();
                    break;
                case Keys.Up:
                    UpArrowKeyDown();
                    break;
                case Keys.Left:
                    LeftArrowKeyDown();
                    break;
                case Keys.Right:
                    RightArrowKeyDown();
                    break;
            }
        }

        private void DownArrowKeyDown() {
            // Row 5 is the last of the six rows; moving below it does nothing.
            if (SelectedLabel.RowIndex < 5) {
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex + 1, SelectedLabel.ColumnIndex];
            }
        }

        private void UpArrowKeyDown() {
            // Row 0 is the top row; moving above it does nothing.
            if (SelectedLabel.RowIndex > 0) {
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex - 1, SelectedLabel.ColumnIndex];
            }
        }

        /// <summary>
        /// At the first column the selection wraps to the last column of the row above; at the
        /// top-left cell nothing happens.
        /// </summary>
        private void LeftArrowKeyDown() {
            if (SelectedLabel.ColumnIndex > 0) {
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex, SelectedLabel.ColumnIndex - 1];
                return;
            }
            if (SelectedLabel.RowIndex > 0) {
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex - 1, 6];
            }
        }

        private void RightArrowKeyDown() {
            // At the last column the selection wraps to the first column of the next row; at the
            // bottom-right cell nothing happens.
            if (SelectedLabel.ColumnIndex <6) {
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex, SelectedLabel.ColumnIndex + 1];
                return;
            }
            if (SelectedLabel.RowIndex < 5) {
                SelectedLabel = m_LabelDays[SelectedLabel.RowIndex + 1, 0];
            }
        }

        /// <summary>
        /// AddDays(1 - Day) goes back to the 1st: day 15 adds -14.
        /// </summary>
        public void InitializeDays() {
            FirstDayInShownMonth = DateTime.AddDays(1 - DateTime.Day);
            DisplayCurrentMonth();
        }

        public void DisplayCurrentMonth() {
            // The labels are copied to an array before Clear so each removed label can be disposed
            // afterwards.
            Control[] oldLabels = CalendarPanel.Controls.Cast<Control>().ToArray();
            CalendarPanel.Controls.Clear();
            foreach (Control label in oldLabels) {
                label.Dispose();
            }
            // The selected label was one of the labels just removed.
            m_SelectedLabel = null;
            int columnIndex = 0;
            int rowIndex = 0;
            int daysIntroducted = 0;
            DateTime day = FirstDayInShownMonth;
            // Number of grey leading days, between 0 and 6. A month starting on Tuesday with
            // Monday first gives 2 - 1 = 1; one starting on Sunday with Monday first gives 0 - 1 =
            // -1, corrected to 6.
            int differenceDays = (int)day.DayOfWeek - (int)FirstDayOfWeek;
            if (differenceDays < 0) {
                differenceDays += NumberOfDaysInWeek;
            }
            daysIntroducted += differenceDays;
            AddDaysInPreviousMonth(day, differenceDays, ref columnIndex, ref rowIndex);

            // Passing day by reference leaves it on the 1st of the next month, where
            // AddDaysInNextMonth starts, and the column and row continue from the leading days.
            AddDaysInCurrentMonth(ref day, ref columnIndex, ref rowIndex, ref daysIntroducted);

            // The trailing days fill the grid to 42: at most 6 leading days plus 31 days make 37,
            // leaving 5.
            if (daysIntroducted != NumberOfDaysInWeek * NumberOfCalendarRows) {
                AddDaysInNextMonth(daysIntroducted, day, columnIndex, rowIndex);
            }
        }

        /// <summary>
        /// Each trailing label is tagged Next, which lets the paging handler move forward when it
        /// is selected.
        /// </summary>
        private void AddDaysInNextMonth(int daysIntroducted, DateTime day, int columnIndex, int rowIndex) {
            for (int count = daysIntroducted; count < NumberOfDaysInWeek * NumberOfCalendarRows; count++) {
                HLabelWithPosition labelNotCurrentMonth = GetLabelNotCurrentMonth(day);
                CalendarPanel.Controls.Add(labelNotCurrentMonth);
                AddLabeInMatrix(ref columnIndex, ref rowIndex, labelNotCurrentMonth);
                labelNotCurrentMonth.DateTime = day;
                labelNotCurrentMonth.TypeOfMonth = TypeOfMonth.Next;
                day = day.AddDays(1);
            }
        }

        /// <summary>
        /// The wrap happens before placing, so columnIndex may end a call at 7 and the next label
        /// starts the next row. CalendarPanel receives the labels in this same order.
        /// </summary>
        private void AddLabeInMatrix(ref int columnIndex, ref int rowIndex, HLabelWithPosition label) {
            if (columnIndex >= NumberOfDaysInWeek) {
                rowIndex++;
                columnIndex = 0;
            }
            m_LabelDays[rowIndex, columnIndex] = label;
            label.RowIndex = rowIndex;
            label.ColumnIndex = columnIndex;
            columnIndex++;
        }

        private void AddDaysInCurrentMonth(ref DateTime day,
                                           ref int columnIndex,
                                           ref int rowIndex,
                                           ref int daysIntroducted) {
            int currentMonth = day.Month;
            // The loop stops at the first date whose month differs, so 28 to 31 labels are added
            // without a day count.
            while (day.Month == currentMonth) {
                HLabelWithPosition labelCurrentMonth = GetLabelCurrentMonth(day);
                CalendarPanel.Controls.Add(labelCurrentMonth);
                AddLabeInMatrix(ref columnIndex, ref rowIndex, labelCurrentMonth);
                labelCurrentMonth.DateTime = day;
                labelCurrentMonth.TypeOfMonth = TypeOfMonth.Current;
                if (IsDateTimeSet && DateTime == day) {
                    // This goes through the SelectedLabel setter, so focus moves and both change
                    // events are raised during the rebuild.
                    SelectedLabel = labelCurrentMonth;
                }
                day = day.AddDays(1);
                daysIntroducted++;
            }
        }

        private void AddDaysInPreviousMonth(DateTime firstDayOfMonth, int differenceDays, ref int columnIndex, ref int rowIndex) {
            // Starts differenceDays before the 1st, so the last leading label is the day before
            // the 1st.
            DateTime dateTime = firstDayOfMonth.AddDays(-differenceDays);
            for (int i = 0; i < differenceDays; i++) {
                HLabelWithPosition labelNotCurrentMonth = GetLabelNotCurrentMonth(dateTime);
                CalendarPanel.Controls.Add(labelNotCurrentMonth);

                AddLabeInMatrix(ref columnIndex, ref rowIndex, labelNotCurrentMonth);
                labelNotCurrentMonth.DateTime = dateTime;
                labelNotCurrentMonth.TypeOfMonth = TypeOfMonth.Previous;
                dateTime = dateTime.AddDays(1);
            }
        }

        /// <summary>
        /// Adding 40 days to the 1st always lands inside the next month, on day 10 to 13 since
        /// months have 28 to 31 days, and the second step snaps back to its 1st. The panel is
        /// hidden while its labels are rebuilt and shown again afterwards.
        /// </summary>
        public void NextMonth() {
            CalendarPanel.Visible = false;
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(40);
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(1 - FirstDayInShownMonth.Day);
            DisplayCurrentMonth();
            CalendarPanel.Visible = true;
        }

        public void PreviousMonth() {
            CalendarPanel.Visible = false;
            // Ten days before the 1st is always inside the previous month, on day 18 to 21, and
            // the next line snaps to its 1st.
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(-10);
            FirstDayInShownMonth = FirstDayInShownMonth.AddDays(1 - FirstDayInShownMonth.Day);
            DisplayCurrentMonth();
            CalendarPanel.Visible = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        private IContainer components;
        private TableLayoutPanel CalendarPanel;
        private TableLayoutPanel DaysOfWeekPanel;
        private Panel DelimiterPanel;

        /// <summary>
        /// The day grid has 7 columns and 6 rows, matching NumberOfDaysInWeek and
        /// NumberOfCalendarRows; the header has 7 columns for the weekday labels.
        /// </summary>
        private void InitializeComponent() {
            CalendarPanel = new TableLayoutPanel();
            DaysOfWeekPanel = new TableLayoutPanel();
            DelimiterPanel = new Panel();
            SuspendLayout();
            // 
            // CalendarPanel
            // 
            CalendarPanel.BackColor = Color.White;
            CalendarPanel.ColumnCount = 7;
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            CalendarPanel.Location = new Point(3, 20);
            CalendarPanel.Name = "CalendarPanel";
            CalendarPanel.RowCount = 6;
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 22F));
            CalendarPanel.Size = new Size(224, 130);
            CalendarPanel.TabIndex = 0;
            // 
            // DaysOfWeekPanel
            // 
            DaysOfWeekPanel.BackColor = Color.White;
            DaysOfWeekPanel.ColumnCount = 7;
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            DaysOfWeekPanel.Location = new Point(3, 2);
            DaysOfWeekPanel.Name = "DaysOfWeekPanel";
            DaysOfWeekPanel.RowCount = 1;
            DaysOfWeekPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            DaysOfWeekPanel.Size = new Size(224, 15);
            DaysOfWeekPanel.TabIndex = 1;
            // 
            // DelimiterPanel
            // 
            DelimiterPanel.BackColor = SystemColors.Highlight;
            DelimiterPanel.Location = new Point(3, 18);
            DelimiterPanel.Name = "DelimiterPanel";
            DelimiterPanel.Size = new Size(224, 1);
            DelimiterPanel.TabIndex = 2;
            // 
            // Calendar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            AutoSize = true;
            BackColor = Color.White;
            Controls.Add(DelimiterPanel);
            Controls.Add(DaysOfWeekPanel);
            Controls.Add(CalendarPanel);
            Name = "Calendar";
            Size = new Size(230, 153);
            ResumeLayout(false);
        }
        #endregion
    }
}
