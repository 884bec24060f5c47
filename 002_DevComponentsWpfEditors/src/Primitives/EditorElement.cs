using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace DevComponents.WpfEditors.Primitives
{
    /// <summary>
    /// Base of the elements that an editor group is made of.
    /// </summary>
    public class EditorElement : FrameworkElement
    {
        /// <summary>
        /// Identifies the Foreground dependency property.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = TextElement.ForegroundProperty.AddOwner(typeof(EditorElement),
            new FrameworkPropertyMetadata(SystemColors.ControlTextBrush, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the brush of the element's text.
        /// </summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        /// Lays out text in the font that the element inherits.
        /// </summary>
        internal static FormattedText CreateText(FrameworkElement element, string text, Brush foreground)
        {
            return new FormattedText(text, CultureInfo.CurrentCulture, element.FlowDirection,
                new Typeface(TextElement.GetFontFamily(element), TextElement.GetFontStyle(element), TextElement.GetFontWeight(element), TextElement.GetFontStretch(element)),
                TextElement.GetFontSize(element), foreground, VisualTreeHelper.GetDpi(element).PixelsPerDip);
        }
    }
}
