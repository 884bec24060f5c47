namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Yearly pattern: the root appointment's month and day, every RepeatInterval years. A 29 February
    /// root repeats in leap years only.
    /// </summary>
    public class YearlyRecurrenceSettings : RecurrenceSettings
    {
        internal YearlyRecurrenceSettings(AppointmentRecurrence recurrence)
            : base(recurrence)
        {
        }
    }
}
