/*
 * Extends ContentPresenter with a padding band and an orientation switch. Padding is added around
 * the measured content. The first visual child is placed offset by the left and top padding at its
 * desired size, and the layout clip is inset by the same padding when ClipToBounds is on.
 * ContentOrientation is applied to the first visual child both when the property changes and
 * whenever visual children change, so content created later still gets the rotation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace DevComponents.WPF.Controls
{
    public class ContentPresenterExt:ContentPresenter
    {
        #region Internal Implementation
        /// <summary>
        /// The change callback applies the new orientation at once. When no child exists yet it
        /// does nothing, and OnVisualChildrenChanged applies the value once a child arrives.
        /// </summary>
        public static readonly DependencyProperty ContentOrientationProperty =
             DependencyProperty.Register("ContentOrientation", typeof(Orientation), typeof(ContentPresenterExt),
             new PropertyMetadata(Orientation.Horizontal, (s, e) => ((ContentPresenterExt)s).EnsureContentOrientation((Orientation)e.NewValue)));

        /// <summary>
        /// Reuses Control.PaddingProperty as its identity. AffectsMeasure makes a padding change
        /// re-run MeasureOverride, which adds the padding to the size.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty =
         Control.PaddingProperty.AddOwner(typeof(ContentPresenterExt), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsMeasure));
        #endregion
        public Orientation ContentOrientation
        {
            get { return (Orientation)GetValue(ContentOrientationProperty); }
            set { SetValue(ContentOrientationProperty, value); }
        }
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            EnsureContentOrientation(ContentOrientation);
        }
        /// <summary>
        /// Only the first visual child is rotated, and only if it is a FrameworkElement. Horizontal
        /// calls GetTransform with false as its first argument and resets any returned
        /// RotateTransform to 0. Vertical passes true and sets -90, turning the content
        /// counter-clockwise.
        /// </summary>
        private void EnsureContentOrientation(Orientation orientation)
        {
            if (VisualChildrenCount == 0)
                return;
            FrameworkElement child = GetVisualChild(0) as FrameworkElement;
            if (child == null)
                return;
            if (orientation == Orientation.Horizontal)
            {
                RotateTransform t = child.GetTransform<RotateTransform>(false, true);
                if (t != null)
                {
                    t.Angle = 0;
                }
            }
            else
            {
                RotateTransform t = child.GetTransform<RotateTransform>(true, true);
                if (t != null)
                {
                    t.Angle = -90;
                }
            }
        }
        /// <summary>
        /// Insets the base clip by the padding, so content under the padding is clipped away.
        /// Example: base bounds of 100x40 at the origin with padding 5 on every side give a clip
        /// rect of 90x30 at (5,5). Width and height are floored at 0 when the padding exceeds the
        /// size.
        /// </summary>
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            Geometry g = base.GetLayoutClip(layoutSlotSize);
            if (g != null && this.ClipToBounds)
            {
                Thickness padding = Padding;
                Rect r = g.Bounds;
                
                r.Width = System.Math.Max(0,r.Width - padding.Left - padding.Right);
                r.Height = System.Math.Max(0, r.Height - padding.Top - padding.Bottom);
                r.X += padding.Left;
                r.Y += padding.Top;
                return new RectangleGeometry(r);
            }
            return g;
        }
        /// <summary>
        /// Padding is added on top of the base result rather than taken out of the constraint.
        /// Example: content of 80x20 with padding 5,2,5,2 measures 90x24.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Thickness padding = Padding;
            Size measure = base.MeasureOverride(constraint);
            measure.Width += padding.Left + padding.Right;
            measure.Height += padding.Top + padding.Bottom;
            return measure;
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            if (VisualChildrenCount == 0)
            {
                return base.MeasureOverride(arrangeSize);
            }
            UIElement child = (UIElement)GetVisualChild(0);
            if (child == null)
            {
                return base.ArrangeOverride(arrangeSize);
            }
            // The child is placed at its desired size at the padding's top-left corner rather than
            // stretched to arrangeSize, so right and bottom padding only matter through measure.
            Thickness padding = Padding;
            Rect rect = new Rect
            {
                X = padding.Left,
                Y = padding.Top,
                Width = child.DesiredSize.Width,
                Height = child.DesiredSize.Height
            };
            child.Arrange(rect);
            return arrangeSize;
        }
       
    }
}
