using System.ComponentModel;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Defines the appearance of a time range within a day.
    /// </summary>
    public class DaySlotAppearance : INotifyPropertyChanged
    {
        /// <summary>
        /// The constructors store values as given. Nothing here checks that the start precedes the
        /// end or that the brush is non-null.
        /// </summary>
        private WorkHour _StartTime;
        private WorkHour _EndTime;
        private Brush _Background;
        /// <summary>
        /// This stays null when a constructor without a pen is used.
        /// </summary>
        private Pen _Pen;

        /// <summary>
        /// Initializes a new instance of the DaySlotAppearance class.
        /// </summary>
        /// <param name="startTime">Start time of the slot.</param>
        /// <param name="endTime">End time of the slot.</param>
        /// <param name="background">Background brush of the slot.</param>
        public DaySlotAppearance(WorkHour startTime, WorkHour endTime, Brush background)
        {
            // Fields are assigned directly, so construction raises no PropertyChanged.
            _StartTime = startTime;
            _EndTime = endTime;
            _Background = background;
        }

        /// <summary>
        /// Initializes a new instance of the DaySlotAppearance class.
        /// </summary>
        /// <param name="startTime">Start time of the slot.</param>
        /// <param name="endTime">End time of the slot.</param>
        /// <param name="background">Background brush of the slot.</param>
        /// <param name="pen">Pen used to draw the slot outline.</param>
        public DaySlotAppearance(WorkHour startTime, WorkHour endTime, Brush background, Pen pen)
        {
            _StartTime = startTime;
            _EndTime = endTime;
            _Background = background;
            _Pen = pen;
        }

        /// <summary>
        /// Initializes a new instance of the DaySlotAppearance class.
        /// </summary>
        public DaySlotAppearance(int startHour, int startMinute, int endHour, int endMinute, Brush background)
            : this(new WorkHour(startHour, startMinute), new WorkHour(endHour, endMinute), background)
        {
        }

        /// <summary>
        /// Initializes a new instance of the DaySlotAppearance class.
        /// </summary>
        public DaySlotAppearance(int startHour, int startMinute, int endHour, int endMinute, Brush background, Pen pen)
            : this(new WorkHour(startHour, startMinute), new WorkHour(endHour, endMinute), background, pen)
        {
        }

        /// <summary>
        /// Gets or sets the start time of the slot.
        /// </summary>
        public WorkHour StartTime
        {
            get { return _StartTime; }
            set
            {
                // Assigning the current value again raises nothing. Equality is decided by
                // WorkHour's own != operator.
                if (value != _StartTime)
                {
                    WorkHour oldValue = _StartTime;
                    // The field is updated before notifying, so listeners that read StartTime see
                    // the new value.
                    _StartTime = value;
                    OnStartTimeChanged(oldValue, value);
                }
            }
        }

        private void OnStartTimeChanged(WorkHour oldValue, WorkHour newValue)
        {
            // The name must match the property name exactly, or listeners filtering by name miss
            // the change.
            OnPropertyChanged(new PropertyChangedEventArgs("StartTime"));
        }

        /// <summary>
        /// Gets or sets the end time of the slot.
        /// </summary>
        public WorkHour EndTime
        {
            get { return _EndTime; }
            set
            {
                if (value != _EndTime)
                {
                    WorkHour oldValue = _EndTime;
                    _EndTime = value;
                    OnEndTimeChanged(oldValue, value);
                }
            }
        }

        private void OnEndTimeChanged(WorkHour oldValue, WorkHour newValue)
        {
            OnPropertyChanged(new PropertyChangedEventArgs("EndTime"));
        }

        /// <summary>
        /// Gets or sets the background brush of the slot.
        /// </summary>
        public Brush Background
        {
            get { return _Background; }
            set
            {
                // The object casts force a reference comparison. A different Brush instance with
                // identical content still counts as a change and raises PropertyChanged.
                if ((object)value != (object)_Background)
                {
                    Brush oldValue = _Background;
                    _Background = value;
                    OnBackgroundChanged(oldValue, value);
                }
            }
        }

        private void OnBackgroundChanged(Brush oldValue, Brush newValue)
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Background"));
        }

        /// <summary>
        /// Gets or sets the pen used to draw the slot outline.
        /// </summary>
        public Pen Pen
        {
            get { return _Pen; }
            set
            {
                // This is a reference comparison, as for Background, so any new Pen instance
                // raises PropertyChanged.
                if ((object)value != (object)_Pen)
                {
                    Pen oldValue = _Pen;
                    _Pen = value;
                    OnPenChanged(oldValue, value);
                }
            }
        }

        private void OnPenChanged(Pen oldValue, Pen newValue)
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Pen"));
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The delegate is copied first so that an unsubscribe between the null check and the
            // call cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, e);
        }
    }
}
