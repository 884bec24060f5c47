namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Edits the day of the month as a number.
    /// </summary>
    public class NumericDayInput : NumericPartInput
    {
        public NumericDayInput()
        {
            Part = eDateTimePart.Day;
        }
    }
}
