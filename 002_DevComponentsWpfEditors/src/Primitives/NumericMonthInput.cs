namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Edits the month, 1 to 12, as a number.
    /// </summary>
    public class NumericMonthInput : NumericPartInput
    {
        public NumericMonthInput()
        {
            Part = eDateTimePart.Month;
        }
    }
}
