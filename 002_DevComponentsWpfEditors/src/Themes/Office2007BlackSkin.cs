using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2007 black colour scheme of the edit controls.
    /// </summary>
    public class Office2007BlackSkin : EditorsSkin
    {
        public Office2007BlackSkin()
        {
            SetColors(Color.FromRgb(0xA8, 0xB2, 0xBE), Color.FromRgb(0x00, 0x00, 0x00));
        }
    }
}
