namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the style family that a visual style belongs to.
    /// </summary>
    public enum eEffectiveStyle
    {
        Office2007,
        Office2010,
        Office2013
    }
}
