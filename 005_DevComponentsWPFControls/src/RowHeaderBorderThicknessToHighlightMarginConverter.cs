/*
 * Turns a row header border thickness into negated margins for a highlight. Right and Bottom are
 * negated, Top becomes minus Top and Bottom combined, and Left passes through unchanged.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    internal class RowHeaderBorderThicknessToHighlightMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var val = (Thickness)value;

            // For example, Thickness(1,2,3,4) becomes (1,-6,-3,-4).
            val.Top = -val.Top - val.Bottom;
            val.Bottom = -val.Bottom;
            val.Right = -val.Right;
            return val;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion works one way only.
            throw new NotImplementedException();
        }
    }
}
