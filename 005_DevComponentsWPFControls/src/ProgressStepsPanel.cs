using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Lays steps side by side; when they do not fit, wide steps are narrowed so the row shares the
    /// available width.
    /// </summary>
    public class ProgressStepsPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            Size infinity = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
            Double desiredWidth = 0;
            Double desiredHeight = 0;
            FrameworkElement[] children = Children.OfType<FrameworkElement>().ToArray();

            // Measure children to determine desired sizes
            foreach (FrameworkElement element in children)
            {
                // Unconstrained measure gives each step its natural width.
                element.Measure(infinity);
                desiredWidth += element.DesiredSize.Width;
                desiredHeight = Math.Max(desiredHeight, element.DesiredSize.Height);
            }

            // If we don't exceed available width, return desired size as is
            if (desiredWidth <= availableSize.Width)
                return new Size(desiredWidth, desiredHeight);

            // Otherwise measure everything that exceeds evenly divided available width 
            //   to this width and then measure the remaining items at the max height while
            //   taking into account the total width remaining from measuring all elements
            Double maxWidth = availableSize.Width / children.Length;
            // Steps already narrower than an equal share keep their width; the room they leave
            // goes to the wider ones.
            FrameworkElement[] maxWidthItems = children.Where(s => s.DesiredSize.Width <= maxWidth).ToArray();
            Double extraWidth = maxWidthItems.Sum(s => maxWidth - s.DesiredSize.Width);
            // E.g. 300 wide, 3 steps of 50, 150, 200: share 100, spare 50, so the two wide steps
            // get 125 each.
            maxWidth += extraWidth / (children.Length - maxWidthItems.Length);

            // Remesure elements by using new max width where exceeded
            infinity.Width = maxWidth;
            desiredWidth = 0; desiredHeight = 0;
            foreach (FrameworkElement element in children)
            {
                
                // Only steps wider than the adjusted share are measured again under the narrower
                // limit.
                if (element.DesiredSize.Width > maxWidth)
                    element.Measure(infinity);
                
                desiredWidth += element.DesiredSize.Width;
                desiredHeight = Math.Max(desiredHeight, element.DesiredSize.Height);
            }

            return new Size(desiredWidth, desiredHeight);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Steps are placed left to right at their desired widths and all stretched to the full
            // height.
            Rect pos = new Rect(0, 0, 0, finalSize.Height);

            foreach (FrameworkElement child in Children)
            {
                pos.Width = child.DesiredSize.Width;
                child.Arrange(pos);
                pos.X += pos.Width;
            }

            return finalSize;
        }
    }
}
