using System.Collections;
using System.Globalization;
using System.Linq;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Extension methods for plain objects and sequences.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Returns whether the sequence yields at least one item.
        /// </summary>
        public static bool HasItems(this IEnumerable items)
        {
            return items.Cast<object>().Any();
        }

        /// <summary>
        /// Reads the value at a dotted property path such as "Address.City"; a null on the way
        /// gives null.
        /// </summary>
        public static object GetPropertyValue(this object item, string path)
        {
            foreach (var name in path.Split('.'))
            {
                if (item == null)
                    return null;
                item = item.GetType().GetProperty(name).GetValue(item, null);
            }

            return item;
        }

        /// <summary>
        /// Converts a number, or a string written in the invariant culture as XAML parameters are,
        /// to double.
        /// </summary>
        public static double ToDouble(this object value)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
