using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Extension methods for dependency objects and the visual tree.
    /// </summary>
    public static class VisualExtensions
    {
        /// <summary>
        /// Binds the target property to a dependency property of the source. The path is the
        /// property's name, so the property must be one the source owns, not an attached one.
        /// </summary>
        public static void Bind(this DependencyObject target, DependencyProperty targetProperty, object source, DependencyProperty sourceProperty, BindingMode mode = BindingMode.OneWay, IValueConverter converter = null)
        {
            target.Bind(targetProperty, source, sourceProperty.Name, mode, converter);
        }

        /// <summary>
        /// Returns the first descendant of type T in the visual tree, searched depth first, or
        /// null if there is none.
        /// </summary>
        public static T GetFirstDescendent<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                var result = child as T ?? child.GetFirstDescendent<T>();
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Returns the transform of type T in the element's layout (or render) transform, also
        /// inside a TransformGroup. With create true a missing one is added, next to any transform
        /// already set.
        /// </summary>
        public static T GetTransform<T>(this FrameworkElement element, bool create, bool layoutTransform) where T : Transform, new()
        {
            var transform = layoutTransform ? element.LayoutTransform : element.RenderTransform;
            var group = transform as TransformGroup;
            var result = transform as T ?? group?.Children.OfType<T>().FirstOrDefault();
            if (result != null || !create)
                return result;

            result = new T();
            if (group != null && !group.IsFrozen)
                group.Children.Add(result);
            else
            {
                var newTransform = transform == null || transform.Value.IsIdentity ? (Transform)result : new TransformGroup { Children = { transform, result } };
                if (layoutTransform)
                    element.LayoutTransform = newTransform;
                else
                    element.RenderTransform = newTransform;
            }

            return result;
        }
    }
}
