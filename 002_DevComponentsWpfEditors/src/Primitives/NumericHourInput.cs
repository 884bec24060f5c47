namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Edits the hour, 0 to 23, as a number.
    /// </summary>
    public class NumericHourInput : NumericPartInput
    {
        public NumericHourInput()
        {
            Part = eDateTimePart.Hour;
        }
    }
}
