namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Edits the year as a number.
    /// </summary>
    public class NumericYearInput : NumericPartInput
    {
        public NumericYearInput()
        {
            Part = eDateTimePart.Year;
        }
    }
}
