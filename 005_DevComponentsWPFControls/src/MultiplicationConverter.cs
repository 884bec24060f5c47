using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Multiplication used by <see cref="MultiMultiplicationConverter"/>.
    /// </summary>
    public static class MultiplicationConverter
    {
        /// <summary>
        /// Multiplies a Thickness side by side; any other value is taken as a number and the
        /// product is a double, so a chain of products keeps multiplying. The kind of result
        /// follows the value itself; valueType, the type of the bound value, does not change it.
        /// </summary>
        public static object PerformMultiplication(object value, Type valueType, double factor)
        {
            if (value is Thickness)
            {
                var t = (Thickness)value;
                return new Thickness(t.Left * factor, t.Top * factor, t.Right * factor, t.Bottom * factor);
            }

            return value.ToDouble() * factor;
        }
    }
}
