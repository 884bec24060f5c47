namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Predefined calendar color tables.
    /// </summary>
    public enum eCalendarColor
    {
        /// <summary>
        /// Automatic table based on office style is used.
        /// </summary>
        Automatic,
        /// <summary>
        /// Blue calendar color table is used.
        /// </summary>
        Blue,
        /// <summary>
        /// Green calendar color table is used.
        /// </summary>
        Green,
        /// <summary>
        /// Maroon calendar color table is used.
        /// </summary>
        Maroon,
        /// <summary>
        /// Steel calendar color table is used.
        /// </summary>
        Steel,
        /// <summary>
        /// Teal calendar color table is used.
        /// </summary>
        Teal,
        /// <summary>
        /// Purple calendar color table is used.
        /// </summary>
        Purple,
        /// <summary>
        /// Olive calendar color table is used.
        /// </summary>
        Olive,
        /// <summary>
        /// Red calendar color table is used.
        /// </summary>
        Red,
        /// <summary>
        /// Dark Peach calendar color table is used.
        /// </summary>
        DarkPeach,
        /// <summary>
        /// Dark Steel calendar color table is used.
        /// </summary>
        DarkSteel,
        /// <summary>
        /// Dark Green calendar color table is used.
        /// </summary>
        DarkGreen,
        /// <summary>
        /// Yellow calendar color table is used.
        /// </summary>
        Yellow
    }
}
