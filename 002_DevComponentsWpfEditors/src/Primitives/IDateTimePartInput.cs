namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// An input that edits one part of the date and time of a DateTimeGroup.
    /// </summary>
    public interface IDateTimePartInput
    {
        /// <summary>
        /// Gets the part that the input edits.
        /// </summary>
        eDateTimePart Part { get; }

        /// <summary>
        /// Gets or sets the value of the part, or null when the part is empty.
        /// </summary>
        int? Value { get; set; }

        /// <summary>
        /// Sets the largest value that can be typed into the input.
        /// </summary>
        int MaxValue { set; }

        /// <summary>
        /// Puts back the value that the input had before the user's last edit.
        /// </summary>
        void UndoInput();
    }
}
