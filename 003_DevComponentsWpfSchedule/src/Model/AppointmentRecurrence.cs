using System;
using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// How a root appointment repeats: the pattern (RecurrenceType with its Daily, Weekly, Monthly or
    /// Yearly settings), where the series ends (RangeLimitType), and the dates it skips.
    /// </summary>
    public class AppointmentRecurrence
    {
        private eRecurrencePatternType _RecurrenceType = eRecurrencePatternType.Daily;
        private eRecurrenceRangeLimitType _RangeLimitType = eRecurrenceRangeLimitType.NoEndDate;
        private DateTime _RangeEndDate = DateTime.MaxValue;
        private int _RangeNumberOfOccurrences;
        private bool _IndependentVisibility;
        private readonly ObservableCollection<DateTime> _SkippedRecurrences = new ObservableCollection<DateTime>();

        /// <summary>
        /// Creates a daily recurrence without an end.
        /// </summary>
        public AppointmentRecurrence()
        {
            Daily = new DailyRecurrenceSettings(this);
            Weekly = new WeeklyRecurrenceSettings(this);
            Monthly = new MonthlyRecurrenceSettings(this);
            Yearly = new YearlyRecurrenceSettings(this);
            _SkippedRecurrences.CollectionChanged += (s, e) => OnChanged();
        }

        /// <summary>Gets the root appointment this recurrence belongs to.</summary>
        public Appointment Appointment { get; internal set; }

        /// <summary>Gets or sets the pattern type, which picks the settings that apply.</summary>
        public eRecurrencePatternType RecurrenceType
        {
            get { return _RecurrenceType; }
            set { if (_RecurrenceType != value) { _RecurrenceType = value; OnChanged(); } }
        }

        /// <summary>Gets the settings used when RecurrenceType is Daily.</summary>
        public DailyRecurrenceSettings Daily { get; private set; }
        /// <summary>Gets the settings used when RecurrenceType is Weekly.</summary>
        public WeeklyRecurrenceSettings Weekly { get; private set; }
        /// <summary>Gets the settings used when RecurrenceType is Monthly.</summary>
        public MonthlyRecurrenceSettings Monthly { get; private set; }
        /// <summary>Gets the settings used when RecurrenceType is Yearly.</summary>
        public YearlyRecurrenceSettings Yearly { get; private set; }

        /// <summary>Gets or sets how the series ends.</summary>
        public eRecurrenceRangeLimitType RangeLimitType
        {
            get { return _RangeLimitType; }
            set { if (_RangeLimitType != value) { _RangeLimitType = value; OnChanged(); } }
        }

        /// <summary>
        /// Gets or sets the last time an occurrence may start when RangeLimitType is RangeEndDate.
        /// </summary>
        public DateTime RangeEndDate
        {
            get { return _RangeEndDate; }
            set { if (_RangeEndDate != value) { _RangeEndDate = value; OnChanged(); } }
        }

        /// <summary>
        /// Gets or sets, when RangeLimitType is RangeNumberOfOccurrences, how many occurrences follow
        /// the root appointment's own; the series has this number plus one occurrences.
        /// </summary>
        public int RangeNumberOfOccurrences
        {
            get { return _RangeNumberOfOccurrences; }
            set { if (_RangeNumberOfOccurrences != value) { _RangeNumberOfOccurrences = value; OnChanged(); } }
        }

        /// <summary>
        /// Gets the dates on which no occurrence is generated; only the date part counts.
        /// </summary>
        public ObservableCollection<DateTime> SkippedRecurrences
        {
            get { return _SkippedRecurrences; }
        }

        /// <summary>
        /// Gets or sets whether hiding the root appointment hides only its own occurrence. When false,
        /// a hidden root hides the whole series.
        /// </summary>
        public bool IndependentVisibility
        {
            get { return _IndependentVisibility; }
            set { if (_IndependentVisibility != value) { _IndependentVisibility = value; OnChanged(); } }
        }

        /// <summary>
        /// Tells the root appointment, and through it the calendar, that the series has changed.
        /// </summary>
        internal void OnChanged()
        {
            if (Appointment != null)
                Appointment.OnPropertyChanged("Recurrence");
        }
    }
}
