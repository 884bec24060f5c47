using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2010 black colour scheme of the edit controls.
    /// </summary>
    public class Office2010BlackSkin : EditorsSkin
    {
        public Office2010BlackSkin()
        {
            SetColors(Color.FromRgb(0xA9, 0xAE, 0xB4), Color.FromRgb(0x00, 0x00, 0x00));
        }
    }
}
