using System.Windows;

namespace DevComponents.WpfSchedule.Extensions
{
    /// <summary>
    /// Defines extension methods for <see cref="DependencyProperty"/> class.
    /// </summary>
    public static class DependencyExtensions
    {
        /// <summary>
        /// Determines whether the value of the specified dependency property is the default value.
        /// </summary>
        /// <param name="dp">The dependency property.</param>
        /// <param name="targetObject">The target object.</param>
        public static bool IsDefaultValue(this DependencyProperty dp, DependencyObject targetObject)
        {
            // Default means no local value, style, template, inheritance or other source supplies
            // the base value, so the property metadata default is in effect.
            return DependencyPropertyHelper.GetValueSource(targetObject, dp).BaseValueSource == BaseValueSource.Default;
        }

        /// <summary>
        /// Determines whether the value of the specified dependency property is unset value.
        /// </summary>
        /// <param name="dp">The dependency property</param>
        /// <param name="target">The target object.</param>
        /// <param name="isUnsetOnlyIfIsDefault">Set if the method should return <c>true</c> only of the value is defaults value as well.</param>
        public static bool IsUnsetValue(this DependencyProperty dp, DependencyObject target, bool isUnsetOnlyIfIsDefault = true)
        {
            // Only the local slot is checked, so a value that comes from a style, template or
            // inheritance still counts as unset here.
            var result = target.ReadLocalValue(dp) == DependencyProperty.UnsetValue;
            // With the flag set, those non-local sources make the result false, and only the
            // metadata default counts as unset.
            if (result && isUnsetOnlyIfIsDefault)
                result = IsDefaultValue(dp, target);

            return result;
        }
    }
}
