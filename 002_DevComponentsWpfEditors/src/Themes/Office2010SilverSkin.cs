using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2010 silver colour scheme of the edit controls.
    /// </summary>
    public class Office2010SilverSkin : EditorsSkin
    {
        public Office2010SilverSkin()
        {
            SetColors(Color.FromRgb(0xC5, 0xCC, 0xD6), Color.FromRgb(0x3B, 0x3B, 0x3B));
        }
    }
}
