using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Derives the colours of a tinted colour scheme from the colours of its base scheme.
    /// </summary>
    public abstract class ColorFactory
    {
        /// <summary>
        /// Returns the colour that replaces the given colour of the base scheme.
        /// </summary>
        public abstract Color GetColor(Color color);
    }
}
