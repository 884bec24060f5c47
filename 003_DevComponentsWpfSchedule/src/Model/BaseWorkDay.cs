using System.ComponentModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// Working hours of a day. A change is relayed by the calendar as a SubPropertyChanged.
    /// </summary>
    public abstract class BaseWorkDay : INotifyPropertyChanged
    {
        private WorkTime _WorkStartTime;
        private WorkTime _WorkEndTime;

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Creates a work day with the given hours.</summary>
        protected BaseWorkDay(WorkTime workStartTime, WorkTime workEndTime)
        {
            _WorkStartTime = workStartTime;
            _WorkEndTime = workEndTime;
        }

        /// <summary>Gets or sets when work starts.</summary>
        public WorkTime WorkStartTime
        {
            get { return _WorkStartTime; }
            set { _WorkStartTime = value; OnPropertyChanged("WorkStartTime"); }
        }

        /// <summary>Gets or sets when work ends.</summary>
        public WorkTime WorkEndTime
        {
            get { return _WorkEndTime; }
            set { _WorkEndTime = value; OnPropertyChanged("WorkEndTime"); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
