using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2010 blue colour scheme of the edit controls.
    /// </summary>
    public class Office2010BlueSkin : EditorsSkin
    {
        public Office2010BlueSkin()
        {
            SetColors(Color.FromRgb(0xB3, 0xCB, 0xE8), Color.FromRgb(0x1E, 0x39, 0x5B));
        }
    }
}
