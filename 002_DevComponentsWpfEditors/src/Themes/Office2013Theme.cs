using System.Windows.Media;

namespace DevComponents.WpfEditors.Themes
{
    /// <summary>
    /// Office 2013 colour scheme of the edit controls, generated from a canvas and a base colour.
    /// </summary>
    public class Office2013Theme : EditorsSkin
    {
        /// <summary>
        /// Generates the colours of the given seed.
        /// </summary>
        public void GenerateColors(Office2013DockThemeSeed seed)
        {
            Color canvas = Colors.White;
            if (seed == Office2013DockThemeSeed.Office2013LightGray)
                canvas = Color.FromRgb(0xF3, 0xF3, 0xF3);
            else if (seed == Office2013DockThemeSeed.Office2013DarkGray)
                canvas = Color.FromRgb(0xDE, 0xDE, 0xDE);
            GenerateColors(canvas, Color.FromRgb(0x2A, 0x8D, 0xD4));
        }

        /// <summary>
        /// Generates the colours from the canvas and the base colour: a selection is drawn in the
        /// base colour with its text in the canvas colour.
        /// </summary>
        public void GenerateColors(Color canvas, Color baseColor)
        {
            SetColors(baseColor, canvas);
        }
    }
}
