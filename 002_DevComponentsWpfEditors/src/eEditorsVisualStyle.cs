namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Specifies the visual style of the edit controls.
    /// </summary>
    public enum eEditorsVisualStyle
    {
        Office2007Blue,
        Office2007Black,
        Office2007Silver,
        Office2010Blue,
        Office2010Black,
        Office2010Silver,
        Office2013,
        Office2013LightGray,
        Office2013DarkGray,
        Office2016
    }
}
