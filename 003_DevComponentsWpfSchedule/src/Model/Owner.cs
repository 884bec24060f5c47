using System.ComponentModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// A person or resource whose appointments carry its Key as their OwnerKey. Its own work days,
    /// when it has any, replace the calendar's.
    /// </summary>
    public class Owner : INotifyPropertyChanged
    {
        /// <summary>Name of the DisplayName property, used in change notifications.</summary>
        public const string DisplayNamePropertyName = "DisplayName";

        private string _DisplayName;
        private eOwnerColor _ColorScheme = eOwnerColor.Automatic;
        private readonly WorkDayCollection _WorkDays = new WorkDayCollection();
        private readonly CalendarWorkDayCollection _CalendarWorkDays = new CalendarWorkDayCollection();

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Creates an owner with the given key.</summary>
        public Owner(string key)
        {
            Key = key;
        }

        /// <summary>Gets the key that appointments name in OwnerKey.</summary>
        public string Key { get; private set; }

        /// <summary>Gets or sets the name shown for the owner; the key is shown when it is empty.</summary>
        public string DisplayName
        {
            get { return _DisplayName; }
            set { if (_DisplayName != value) { _DisplayName = value; OnPropertyChanged(DisplayNamePropertyName); } }
        }

        /// <summary>Gets or sets the owner's colours; Automatic lets the view choose.</summary>
        public eOwnerColor ColorScheme
        {
            get { return _ColorScheme; }
            set { if (_ColorScheme != value) { _ColorScheme = value; OnPropertyChanged("ColorScheme"); } }
        }

        /// <summary>Gets the owner's work days by day of the week; when empty, the calendar's apply.</summary>
        public WorkDayCollection WorkDays
        {
            get { return _WorkDays; }
        }

        /// <summary>Gets the owner's work days for single dates.</summary>
        public CalendarWorkDayCollection CalendarWorkDays
        {
            get { return _CalendarWorkDays; }
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
