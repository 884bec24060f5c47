using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Converts a DateTime to a string of some form
    /// </summary>
    public class DateTimePartConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Convert a DateTime value into some other type.  The ConverterParameter is used to indicate
        /// the type of conversion to perform.
        /// </summary>
        /// <param name="value">DateTime value to convert.</param>
        /// <param name="targetType">Requested target type.</param>
        /// <param name="parameter">Name of the date part to produce.</param>
        /// <param name="culture">Culture of the binding.</param>
        /// <returns>The converted value or null.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // null value results in null output
            if (value == null)
                return null;

            // cast the value
            DateTime val = (DateTime)value;

            // if the type requested is a string then we need to convert it to something
            // specific.  this is done by the ConverterParameter
            if (targetType == typeof(string))
            {
                // A non-string parameter throws InvalidCastException here.
                string convertTo = (string)parameter;
                
                // with no parameter this method is identical to val.ToString()
                if (String.IsNullOrEmpty(convertTo))
                    return val.ToString();

                // get the parameter and determine the type of conversion
                switch (convertTo.ToLower())
                {
                    case "day":
                        // Day, year and month are plain numbers without culture formatting.
                        return val.Day.ToString();

                    case "year":
                        return val.Year.ToString();
                        
                    case "month":
                        return val.Month.ToString();

                    case "dayofweek":
                        // Names and time patterns come from ScheduleSettings' active culture, not
                        // the culture argument passed by the binding.
                        return ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(val.DayOfWeek);
                    
                    case "shortestdayofweek":
                        return ScheduleSettings.GetActiveCulture().DateTimeFormat.GetShortestDayName(val.DayOfWeek);

                    case "shortdayofweek":
                        return ScheduleSettings.GetActiveCulture().DateTimeFormat.GetAbbreviatedDayName(val.DayOfWeek);

                    case "monthofyear":
                        return ScheduleSettings.GetActiveCulture().DateTimeFormat.GetMonthName(val.Month);

                    case "shortmonthofyear":
                        return ScheduleSettings.GetActiveCulture().DateTimeFormat.GetAbbreviatedMonthName(val.Month);

                    case "shorttime":
                        return val.ToString(ScheduleSettings.GetActiveCulture().DateTimeFormat.ShortTimePattern);

                    case "longtime":
                        return val.ToString(ScheduleSettings.GetActiveCulture().DateTimeFormat.LongTimePattern);
                }
            }

            // Any target type other than string also yields null.
            return null;
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">Value to convert back.</param>
        /// <param name="targetType">Requested target type.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture of the binding.</param>
        /// <returns>Never returns.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
