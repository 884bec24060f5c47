using System;
using System.Globalization;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Base of one-way value converters; <see cref="Default"/> is a shared instance of the
    /// converter T, so code can use it without creating one.
    /// </summary>
    public abstract class ValueConverterBase<T> : IValueConverter where T : ValueConverterBase<T>, new()
    {
        public static readonly T Default = new T();

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
