using System;

namespace TalvaDor
{
    /// <summary>
    /// A day of HCalendar's grid: its date, the month it belongs to and its cell in the 6 x 7 grid.
    /// </summary>
    public class HLabelWithPosition : HLabel
    {
        public DateTime DateTime { get; set; }
        public TypeOfMonth TypeOfMonth { get; set; }
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }
}
