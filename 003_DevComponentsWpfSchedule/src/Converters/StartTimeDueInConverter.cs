/*
 * Turns an appointment start time into a relative phrase such as "5 minutes", "3 hours" or "2
 * days", adding " overdue" once that time has passed. The gap to the model's current time picks
 * the unit: under 60 minutes, then under 24 hours, else days.
 */
using DevComponents.WpfSchedule.Model;
using System;
using System.Windows.Data;

namespace DevComponents.WpfSchedule.Converters
{
    /// <summary>
    /// Defines data value converter used by the <see cref="Model.Appointment.StartTimeDueIn">StartTimeDueIn</see> property to produce value
    /// suitable for display.
    /// </summary>
    [ValueConversion(typeof (DateTime), typeof (string))]
    public class StartTimeDueInConverter : IValueConverter
    {
        /// <summary>
        /// Implements IValueConverter Convert method.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws if the bound value is not a DateTime.
            DateTime dateTime = (DateTime) value;
            string result = "";
            if (targetType == typeof (string))
            {
                DateTime current = CalendarModel.CurrentDateTime;
                TimeSpan ts = dateTime.Subtract(current);
                // Absolute values let past and future times share one unit choice, and the sign
                // only decides the overdue suffix.
                if (Math.Abs(ts.TotalMinutes) < 60)
                {
                    // F0 rounds the number, but the plural test uses the unrounded value: 40
                    // seconds ahead gives 0.67, shown as "1 minute".
                    result = Math.Abs(ts.TotalMinutes).ToString("F0") + (Math.Abs(ts.TotalMinutes) > 1 ? " minutes" : " minute");
                }
                else if (Math.Abs(ts.TotalHours) < 24)
                {
                    // Worked example: 90 minutes ahead is 1.5 hours, which prints as "2 hours".
                    result = Math.Abs(ts.TotalHours).ToString("F0") + (Math.Abs(ts.TotalHours) > 1 ? " hours" : " hour");
                }
                else
                {
                    result = Math.Abs(ts.TotalDays).ToString("F0") + (Math.Abs(ts.TotalDays) > 1 ? " days" : " day");
                }

                if (ts.TotalMinutes < 0)
                    result += " overdue";
            }
            else
            {
                throw new ArgumentException("Unsupported target type. Supported type is string.");
            }
            return result;
        }

        /// <summary>
        /// Implements IValueConverter ConvertBack method.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
