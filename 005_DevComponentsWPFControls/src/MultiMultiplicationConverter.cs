/*
 * Multiplies all bound values in order. It starts from the converter parameter as a factor (1 when
 * absent) and feeds each product into the next step through
 * MultiplicationConverter.PerformMultiplication.
 */
using System;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Multiplies 2 binded elements.
    /// </summary>
    public class MultiMultiplicationConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object result = null;
            double multiplyBy = parameter == null ? 1 : parameter.ToDouble();
            foreach (var value in values)
            {
                var valueToUse = value;
                // After the first value, a double running result becomes the factor. Otherwise a
                // double current value becomes the factor and the running result is what gets
                // multiplied, though the type passed on is still the current value's type.
                if (result != null)
                {
                    if (result is double)
                        multiplyBy = (double)result;
                    else if (value is double)
                    {
                        multiplyBy = (double)value;
                        valueToUse = result;
                    }
                }

                result = MultiplicationConverter.PerformMultiplication(valueToUse, value.GetType(), multiplyBy);
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
