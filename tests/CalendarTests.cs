using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static TalvaDor.Tests.Harness;

namespace TalvaDor.Tests
{
    public class CalendarTests
    {
        private static List<HLabelWithPosition> Days(HCalendar calendar)
        {
            return calendar.Controls["CalendarPanel"].Controls.Cast<HLabelWithPosition>().ToList();
        }

        [Fact]
        public void CalendarShowsGridSelectsByClickAndKeysAndPages()
        {
            var calendar = new HCalendar { FirstDayOfWeek = DayOfWeek.Monday };
            var changes = new List<DateTime>();
            calendar.OnDateTimeChanged += sender => changes.Add((DateTime)sender);
            using (Show(calendar))
            {
                List<HLabelWithPosition> days = Days(calendar);
                DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                Assert.Equal(42, days.Count);
                Assert.Equal(DayOfWeek.Monday, days[0].DateTime.DayOfWeek);
                Assert.Equal(Enumerable.Range(0, 42).Select(i => days[0].DateTime.AddDays(i)), days.Select(d => d.DateTime));
                Assert.All(days, d => Assert.Equal(d.DateTime.Month != first.Month ? Color.Gray : calendar.ForeColor, d.ForeColor));
                Assert.Equal(BorderStyle.FixedSingle, days.Single(d => d.DateTime == DateTime.Today).BorderStyle);
                Assert.Equal(BorderStyle.None, days.First(d => d.DateTime != DateTime.Today).BorderStyle);

                HLabelWithPosition tenth = days.Single(d => d.DateTime == first.AddDays(9));
                Raise(tenth, "OnMouseClick", Mouse());
                Assert.Same(tenth, calendar.SelectedLabel);
                Assert.Equal(HCalendarUtils.SelectedLabelColor, tenth.BackColor);
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Down));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Left));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Left));
                Assert.Equal(new[] { 10, 17, 18, 11, 10, 9 }.Select(d => first.AddDays(d - 1)), changes);
                Assert.Equal(Color.White, tenth.BackColor);

                calendar.NextMonth();
                Assert.Equal(first.AddMonths(1), calendar.FirstDayInShownMonth);
                Assert.Equal(first.AddMonths(1), Days(calendar).First(d => d.TypeOfMonth == TypeOfMonth.Current).DateTime);
                calendar.PreviousMonth();
                calendar.PreviousMonth();
                Assert.Equal(first.AddMonths(-1), calendar.FirstDayInShownMonth);

                calendar.IsMonthChangedIfCurrentLabelIsInOtherMonth = true;
                Raise(Days(calendar).Last(), "OnMouseClick", Mouse());
                Assert.Equal(first, calendar.FirstDayInShownMonth);
                HLabelWithPosition grey = Days(calendar).First(d => d.TypeOfMonth == TypeOfMonth.Previous);
                Raise(grey, "OnMouseClick", Mouse());
                Assert.Equal(first.AddMonths(-1), calendar.FirstDayInShownMonth);
                // The grey day clicked is selected again in its own month's grid, and the keys move from it.
                DateTime clicked = grey.DateTime;
                Assert.Contains(calendar.SelectedLabel, Days(calendar));
                Assert.Equal(clicked, calendar.SelectedLabel.DateTime);
                Assert.Equal(HCalendarUtils.SelectedLabelColor, calendar.SelectedLabel.BackColor);
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal(clicked.AddDays(-7), calendar.DateTime);

                // A date outside the shown grid leaves no day selected, and is reported.
                calendar.DateTime = first.AddYears(1);
                Assert.Null(calendar.SelectedLabel);
                Assert.Equal(first.AddYears(1), changes.Last());
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Equal(first.AddYears(1), calendar.DateTime);
            }
        }

        [Fact]
        public void CalendarArrowKeysWaitForASelectedDayAndStopAtTheGridEdges()
        {
            var calendar = new HCalendar();
            using (Show(calendar))
            {
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Down));
                Assert.Null(calendar.SelectedLabel);

                List<HLabelWithPosition> days = Days(calendar);
                Raise(days[41], "OnMouseClick", Mouse());
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Down));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Assert.Same(days[41], calendar.SelectedLabel);
                Raise(days[7], "OnMouseClick", Mouse());
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Left));
                Assert.Same(days[6], calendar.SelectedLabel);
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Right));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Raise(calendar, "OnKeyDown", new KeyEventArgs(Keys.Up));
                Assert.Same(days[0], calendar.SelectedLabel);
            }
        }

        [Fact]
        public void PopUpHeaderPagesTheCalendarAndFooterShowsTodayAndTime()
        {
            var popUp = new HDatePickerPopUp();
            using (Show(popUp))
            {
                DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                Label label = popUp.datePickerHeader.labelMonthAndYear;
                Assert.Equal(first.ToString("MMMM yyyy"), label.Text);

                popUp.datePickerHeader.buttonRightArrow.PerformClick();
                popUp.datePickerHeader.buttonRightArrow.PerformClick();
                Assert.Equal(first.AddMonths(2), popUp.calendar.FirstDayInShownMonth);
                Assert.Equal(first.AddMonths(2).ToString("MMMM yyyy"), label.Text);
                popUp.datePickerHeader.buttonLeftArrow.PerformClick();
                Assert.Equal(first.AddMonths(1).ToString("MMMM yyyy"), label.Text);

                popUp.datePickerFooter.buttonToday.PerformClick();
                Assert.Equal(first, popUp.calendar.FirstDayInShownMonth);
                Assert.Equal(first.ToString("MMMM yyyy"), label.Text);
                Assert.Equal(DateTime.Today, popUp.calendar.SelectedLabel.DateTime);
                Assert.Contains(popUp.calendar.SelectedLabel, Days(popUp.calendar));

                popUp.datePickerFooter.buttonTime.PerformClick();
                Assert.True(popUp.timeEditor.Visible);
                Assert.Equal(271, popUp.Height);
                popUp.datePickerFooter.buttonTime.PerformClick();
                Assert.False(popUp.timeEditor.Visible);
                Assert.Equal(206, popUp.Height);
            }
        }
    }
}
