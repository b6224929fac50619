namespace TalvaDor
{
    #region DatePicker delegate

    /// <summary>
    /// Specifying DatePicker's display type
    /// </summary>
    public enum TypeOfMonth // Этот тип для выбора даты либо сначала в предидущем месяце
    {
        #region public enumerations

        /// <summary>
        /// Selected month in picker's window is previous 
        /// </summary>
        Previous,

        /// <summary>
        /// Selected month in picker's window is current
        /// </summary>
        Current,

        /// <summary>
        /// Selected month in picker's window is next 
        /// </summary>
        Next

        #endregion
    }

    /// <summary>
    /// Describing the changed event of DatePickerControl
    /// </summary>
    public delegate void ChangedEventHandler(object sender);

    /// <summary>
    /// Describing the updating DayCount in month if needed event of DatePickerControl
    /// </summary>
    public delegate void OnChangeHandler(object sender);

    /// <summary>
    /// Describing the value changed event of DatePickerControl
    /// </summary>
    public delegate void ChangeEventHandler(object sender);

    /// <summary>
    /// Describing the KeyDown event of NumericDownControl
    /// </summary>
    public delegate void KeyDownHandler();

    #endregion
}
