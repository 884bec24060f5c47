using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2007 blue colour scheme of the edit controls.
    /// </summary>
    public class Office2007BlueSkin : EditorsSkin
    {
        public Office2007BlueSkin()
        {
            SetColors(Color.FromRgb(0x99, 0xC6, 0xF8), Color.FromRgb(0x15, 0x42, 0x8B));
        }
    }
}
