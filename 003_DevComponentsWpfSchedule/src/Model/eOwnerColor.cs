namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Indicates the color of the owner's content.
    /// </summary>
    public enum eOwnerColor
    {
        /// <summary>
        /// Color will be set automatically
        /// </summary>
        Automatic,
        /// <summary>
        /// Represents blue color.
        /// </summary>
        Blue,
        /// <summary>
        /// Represents green color.
        /// </summary>
        Green,
        /// <summary>
        /// Represents maroon color.
        /// </summary>
        Maroon,
        /// <summary>
        /// Represents steel color.
        /// </summary>
        Steel,
        /// <summary>
        /// Represents teal color.
        /// </summary>
        Teal,
        /// <summary>
        /// Represents purple color.
        /// </summary>
        Purple,
        /// <summary>
        /// Represents olive color.
        /// </summary>
        Olive,
        /// <summary>
        /// Represents red color.
        /// </summary>
        Red,
        /// <summary>
        /// Represents darkpeacher color.
        /// </summary>
        DarkPeach,
        /// <summary>
        /// Represents darksteel color.
        /// </summary>
        DarkSteel,
        /// <summary>
        /// Represents darkgreen color.
        /// </summary>
        DarkGreen,
        /// <summary>
        /// Represents yellow color.
        /// </summary>
        Yellow
    }
}
