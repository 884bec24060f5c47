namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Edits the minute, 0 to 59, as a number.
    /// </summary>
    public class NumericMinuteInput : NumericPartInput
    {
        public NumericMinuteInput()
        {
            Part = eDateTimePart.Minute;
        }
    }
}
