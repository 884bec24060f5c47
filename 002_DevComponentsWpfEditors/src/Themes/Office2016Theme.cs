using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2016 colour scheme of the edit controls. It is an Office 2013 theme of its own base
    /// colour, so EditColors replaces it like one.
    /// </summary>
    public class Office2016Theme : Office2013Theme
    {
        /// <summary>
        /// Generates the colours of the given seed.
        /// </summary>
        public void GenerateColors(Office2016DockThemeSeed seed)
        {
            GenerateColors(Colors.White, Color.FromRgb(0x2B, 0x57, 0x9A));
        }
    }
}
