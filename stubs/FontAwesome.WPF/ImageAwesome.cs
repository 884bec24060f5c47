// Small stand-in written for this project for the FontAwesome.WPF library: an icon image that can spin.
// Only the icon 004_RallaRex shows is drawn, as plain geometry.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]

namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        Spinner
    }

    public class ImageAwesome : Image
    {
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(FontAwesomeIcon), typeof(ImageAwesome),
            new PropertyMetadata(FontAwesomeIcon.Spinner));
        public static readonly DependencyProperty SpinProperty = DependencyProperty.Register("Spin", typeof(bool), typeof(ImageAwesome),
            new PropertyMetadata(false, (d, e) => ((ImageAwesome)d).SetSpin((bool)e.NewValue)));

        private readonly RotateTransform rotation = new RotateTransform();

        public ImageAwesome()
        {
            // The image is always the spinner: Icon is stored but never read, unlike
            // FontAwesome.WPF, where Icon chooses the glyph drawn.
            Source = DrawSpinner();
            RenderTransformOrigin = new Point(0.5, 0.5);
            RenderTransform = rotation;
        }

        public FontAwesomeIcon Icon { get { return (FontAwesomeIcon)GetValue(IconProperty); } set { SetValue(IconProperty, value); } }
        public bool Spin { get { return (bool)GetValue(SpinProperty); } set { SetValue(SpinProperty, value); } }

        private void SetSpin(bool spin)
        {
            DoubleAnimation turn = spin ? new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever } : null;
            rotation.BeginAnimation(RotateTransform.AngleProperty, turn);
        }

        /// <summary>Spinner: eight dots on a circle, growing fainter round it.</summary>
        private static ImageSource DrawSpinner()
        {
            DrawingGroup drawing = new DrawingGroup();
            for (int i = 0; i < 8; i++)
            {
                double angle = i * Math.PI / 4;
                Brush brush = new SolidColorBrush(Color.FromArgb((byte)(255 - i * 25), 0, 0, 0));
                drawing.Children.Add(new GeometryDrawing(brush, null, new EllipseGeometry(new Point(50 + 38 * Math.Sin(angle), 50 - 38 * Math.Cos(angle)), 11, 11)));
            }
            drawing.Freeze();
            return new DrawingImage(drawing);
        }
    }
}
