using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2007 silver colour scheme of the edit controls.
    /// </summary>
    public class Office2007SilverSkin : EditorsSkin
    {
        public Office2007SilverSkin()
        {
            SetColors(Color.FromRgb(0xB9, 0xC3, 0xCF), Color.FromRgb(0x3B, 0x3B, 0x3B));
        }
    }
}
