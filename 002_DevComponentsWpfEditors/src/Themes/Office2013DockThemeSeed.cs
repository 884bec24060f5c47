namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Specifies the canvas that an Office 2013 theme is generated on.
    /// </summary>
    public enum Office2013DockThemeSeed
    {
        Default,
        Office2013LightGray,
        Office2013DarkGray
    }
}
