namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Specify the alignment of the image on appointment.
    /// </summary>
    public enum ImageContentAlignment
    {
        /// <summary>
        /// Specifies that the image on appointment should be centered horizontallly at the bottom of content area.
        /// </summary>
        BottomCenter,
        /// <summary>
        /// Specifies that the image on appointment should be aligned towards the lower left corner of content area.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Specifies that the image on appointment should be aligned towards the lower right corner of content area.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Specifies that the image on appointment should be centered horizontallly at the top of content area.
        /// </summary>
        TopCenter,
        /// <summary>
        /// Specifies that the image on appointment should be aligned towards the upper left corner of content area.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Specifies that the image on appointment should be aligned towards the upper right corner of content area.
        /// </summary>
        TopRight,
        /// <summary>
        /// Specifies that the image on appointment should be aligned top, left of content area.
        /// </summary>
        LeftTop,
        /// <summary>
        /// Specifies that the image on appointment should be aligned middle, left of content area.
        /// </summary>
        LeftMiddle,
        /// <summary>
        /// Specifies that the image on appointment should be aligned bottom, left of content area.
        /// </summary>
        LeftBottom,
        /// <summary>
        /// Specifies that the image on appointment should be aligned top, right of content area.
        /// </summary>
        RightTop,
        /// <summary>
        /// Specifies that the image on appointment should be aligned middle, right of content area.
        /// </summary>
        RightMiddle,
        /// <summary>
        /// Specifies that the image on appointment should be aligned bottom, right of content area.
        /// </summary>
        RightBottom
    }
}
