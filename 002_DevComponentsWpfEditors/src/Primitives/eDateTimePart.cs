namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Specifies the part of a date and time that an input edits.
    /// </summary>
    public enum eDateTimePart
    {
        Year,
        Month,
        Day,
        DayName,
        DayOfYear,
        Hour,
        Minute,
        Second
    }
}
