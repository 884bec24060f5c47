using System.Windows.Media;

namespace DevComponents.WpfEditors
{
    /// <summary>
    /// Tints colours with a base colour: each colour keeps its brightness and alpha and takes its
    /// hue from the base colour, so white becomes the base colour and black stays black.
    /// </summary>
    public class ColorBlendFactory : ColorFactory
    {
        private readonly Color _BaseColor;

        public ColorBlendFactory(Color baseColor)
        {
            _BaseColor = baseColor;
        }

        public override Color GetColor(Color color)
        {
            // Brightness by the usual luma weights, 0 to 1.
            double brightness = (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;
            return Color.FromArgb(color.A, (byte)(_BaseColor.R * brightness), (byte)(_BaseColor.G * brightness), (byte)(_BaseColor.B * brightness));
        }
    }
}
