namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Specifies the colours that an Office 2016 theme is generated from.
    /// </summary>
    public enum Office2016DockThemeSeed
    {
        Default
    }
}
