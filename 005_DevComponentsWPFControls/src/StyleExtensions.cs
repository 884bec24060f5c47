using System.Linq;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Helpers that change a Style's setters and triggers in place. Only plain Setter entries are
    /// matched; other setter kinds are ignored.
    /// </summary>
    public static class StyleExtensions
    {
        /// <summary>
        /// Adds the new Setter to the Style. If it already exists
        /// it will try to simply update the value of the setter to the
        /// new value. If that setter cannot have its value updated (for example
        /// if is already sealed) then the original setter is removed from the style
        /// and a new setter is added.
        /// </summary>
        public static void AddOrUpdateSetter(this Style style, DependencyProperty property, object value, bool keepExistingValue = false)
        {
            if (style == null || property == null) return;
            // Matching is by dependency property only, so at most the first setter for a property
            // is updated.
            var setter = style.Setters.OfType<Setter>().FirstOrDefault(s => s.Property == property);
            if (setter == null)
            {
                style.Setters.Add(new Setter(property, value));
            }
            else
            {
                // With keepExistingValue set, an existing setter always wins and only a missing
                // setter is added.
                if (!keepExistingValue && !object.Equals(setter.Value, value))
                {
                    if (!setter.IsSealed)
                        setter.Value = value;
                    else
                    {
                        // Since the setter is sealed we cannot update the original setter.
                        style.Setters.Remove(setter);
                        // Replacing the setter moves it to the end of the collection.
                        style.Setters.Add(new Setter(property, value));
                    }
                }
            }
        }

        /// <summary>
        /// Merges the setters for the specified style into this style.
        /// Setters are merged according to DependencyProperty. The
        ///  style triggers are added to this style triggers as well.
        /// </summary>
        public static void Merge(this Style style, Style styleToMerge)
        {
            if (style == null || styleToMerge == null) return;

            // A setter from the merged style replaces any setter for the same property, so the
            // merged style wins on conflicts. Triggers are appended without any duplicate check.
            foreach (var setter in styleToMerge.Setters.OfType<Setter>())
            {
                var existing = style.Setters.OfType<Setter>().FirstOrDefault(s => s.Property == setter.Property);
                if (existing != null)
                    style.Setters.Remove(existing);
                // The setter instance itself is shared, not copied, between both styles.
                style.Setters.Add(setter);
            }
            foreach (var trigger in styleToMerge.Triggers)
                style.Triggers.Add(trigger);
        }
    }
}
