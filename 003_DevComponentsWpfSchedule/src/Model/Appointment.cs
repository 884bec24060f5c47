using System;
using System.ComponentModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// One calendar entry. A recurring entry carries a Recurrence and is the root of the instances
    /// the model generates from it; an instance has no Recurrence and points back to its root.
    /// LocalStartTime and LocalEndTime are StartTime and EndTime as the views show and edit them.
    /// </summary>
    public class Appointment : INotifyPropertyChanged
    {
        /// <summary>Name of the OwnerKey property, used in change notifications.</summary>
        public const string OwnerKeyPropertyName = "OwnerKey";
        /// <summary>Name of the Visible property, used in change notifications.</summary>
        public const string VisiblePropertyName = "Visible";

        private DateTime _StartTime = DateTime.Today;
        private DateTime _EndTime = DateTime.Today.AddHours(1);
        private string _Subject = "";
        private string _Description = "";
        private object _Tag;
        private string _CategoryColor = "";
        private string _TimeMarkedAs;
        private string _StyleResourceName;
        private string _ImageSource;
        private ImageContentAlignment _ImageAlignment = ImageContentAlignment.TopLeft;
        private bool _Locked;
        private bool _Visible = true;
        private string _OwnerKey = "";
        private string _AlbeNoType;
        private string _AlbeNoTaskName;
        private string _AlbeNoTaskGroupName;
        private string _AlbeNoDayName;
        private AppointmentRecurrence _Recurrence;
        private Appointment _RootAppointment;
        private string _Id;
        private long _AutoId;
        private CalendarModel _Calendar;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets or sets the start time.</summary>
        public DateTime StartTime
        {
            get { return _StartTime; }
            set
            {
                if (_StartTime == value) return;
                _StartTime = value;
                OnPropertyChanged("StartTime");
                OnPropertyChanged("LocalStartTime");
                OnPropertyChanged("IsMultiDayOrAllDayEvent");
            }
        }

        /// <summary>Gets or sets the end time.</summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                if (_EndTime == value) return;
                _EndTime = value;
                OnPropertyChanged("EndTime");
                OnPropertyChanged("LocalEndTime");
                OnPropertyChanged("IsMultiDayOrAllDayEvent");
            }
        }

        /// <summary>Gets or sets the start time as the views show it.</summary>
        public DateTime LocalStartTime
        {
            get { return StartTime; }
            set { StartTime = value; }
        }

        /// <summary>Gets or sets the end time as the views show it.</summary>
        public DateTime LocalEndTime
        {
            get { return EndTime; }
            set { EndTime = value; }
        }

        /// <summary>
        /// Moves the appointment to a new start time and keeps its duration.
        /// </summary>
        public void MoveTo(DateTime newStartTime)
        {
            TimeSpan duration = _EndTime - _StartTime;
            StartTime = newStartTime;
            EndTime = newStartTime + duration;
        }

        /// <summary>
        /// Gets whether the appointment lasts a day or more, or runs across midnight.
        /// </summary>
        public bool IsMultiDayOrAllDayEvent
        {
            get { return (_EndTime - _StartTime).TotalDays >= 1 || !DateTimeHelper.IsSameDay(_StartTime, _EndTime); }
        }

        /// <summary>Gets or sets the subject.</summary>
        public string Subject
        {
            get { return _Subject; }
            set { if (_Subject != value) { _Subject = value; OnPropertyChanged("Subject"); } }
        }

        /// <summary>Gets or sets the description.</summary>
        public string Description
        {
            get { return _Description; }
            set { if (_Description != value) { _Description = value; OnPropertyChanged("Description"); } }
        }

        /// <summary>Gets or sets any data the application keeps with the appointment.</summary>
        public object Tag
        {
            get { return _Tag; }
            set { if (_Tag != value) { _Tag = value; OnPropertyChanged("Tag"); } }
        }

        /// <summary>Gets or sets the category colour: a colour name such as "Green", or a hex ARGB value.</summary>
        public string CategoryColor
        {
            get { return _CategoryColor; }
            set { if (_CategoryColor != value) { _CategoryColor = value; OnPropertyChanged("CategoryColor"); } }
        }

        /// <summary>Gets or sets the colour of the time marker.</summary>
        public string TimeMarkedAs
        {
            get { return _TimeMarkedAs; }
            set { if (_TimeMarkedAs != value) { _TimeMarkedAs = value; OnPropertyChanged("TimeMarkedAs"); } }
        }

        /// <summary>Gets or sets the name of the resource that styles the appointment's view.</summary>
        public string StyleResourceName
        {
            get { return _StyleResourceName; }
            set { if (_StyleResourceName != value) { _StyleResourceName = value; OnPropertyChanged("StyleResourceName"); } }
        }

        /// <summary>Gets or sets the image shown on the appointment, as a resource key or path.</summary>
        public string ImageSource
        {
            get { return _ImageSource; }
            set { if (_ImageSource != value) { _ImageSource = value; OnPropertyChanged("ImageSource"); } }
        }

        /// <summary>Gets or sets where the image is placed on the appointment.</summary>
        public ImageContentAlignment ImageAlignment
        {
            get { return _ImageAlignment; }
            set { if (_ImageAlignment != value) { _ImageAlignment = value; OnPropertyChanged("ImageAlignment"); } }
        }

        /// <summary>Gets or sets whether the user may not move or resize the appointment.</summary>
        public bool Locked
        {
            get { return _Locked; }
            set { if (_Locked != value) { _Locked = value; OnPropertyChanged("Locked"); } }
        }

        /// <summary>
        /// Gets or sets whether the appointment is shown. Hiding a recurring root hides its whole
        /// series unless its recurrence has IndependentVisibility set.
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set { if (_Visible != value) { _Visible = value; OnPropertyChanged(VisiblePropertyName); } }
        }

        /// <summary>Gets or sets the key of the owner the appointment belongs to; "" for none.</summary>
        public string OwnerKey
        {
            get { return _OwnerKey; }
            set
            {
                if (value == null) value = "";
                if (_OwnerKey != value) { _OwnerKey = value; OnPropertyChanged(OwnerKeyPropertyName); }
            }
        }

        /// <summary>Gets or sets the schedule type: "Day Schedule", "Task" or "TaskGroup".</summary>
        public string AlbeNoType
        {
            get { return _AlbeNoType; }
            set { if (_AlbeNoType != value) { _AlbeNoType = value; OnPropertyChanged("AlbeNoType"); } }
        }

        /// <summary>Gets or sets the name of the task a "Task" appointment runs.</summary>
        public string AlbeNoTaskName
        {
            get { return _AlbeNoTaskName; }
            set { if (_AlbeNoTaskName != value) { _AlbeNoTaskName = value; OnPropertyChanged("AlbeNoTaskName"); } }
        }

        /// <summary>Gets or sets the name of the task group a "TaskGroup" appointment runs.</summary>
        public string AlbeNoTaskGroupName
        {
            get { return _AlbeNoTaskGroupName; }
            set { if (_AlbeNoTaskGroupName != value) { _AlbeNoTaskGroupName = value; OnPropertyChanged("AlbeNoTaskGroupName"); } }
        }

        /// <summary>Gets or sets the name of the day group a "Day Schedule" appointment runs.</summary>
        public string AlbeNoDayName
        {
            get { return _AlbeNoDayName; }
            set { if (_AlbeNoDayName != value) { _AlbeNoDayName = value; OnPropertyChanged("AlbeNoDayName"); } }
        }

        /// <summary>
        /// Gets or sets the recurrence that makes this appointment the root of a series; null when it
        /// does not repeat. Always null on a generated instance.
        /// </summary>
        public AppointmentRecurrence Recurrence
        {
            get { return _Recurrence; }
            set
            {
                if (_Recurrence == value) return;
                if (_Recurrence != null) _Recurrence.Appointment = null;
                _Recurrence = value;
                if (_Recurrence != null) _Recurrence.Appointment = this;
                OnPropertyChanged("Recurrence");
            }
        }

        /// <summary>Gets whether the appointment is an instance generated from a recurring root.</summary>
        public bool IsRecurringInstance
        {
            get { return _RootAppointment != null; }
        }

        /// <summary>Gets the root a generated instance comes from; null on any other appointment.</summary>
        public Appointment RootAppointment
        {
            get { return _RootAppointment; }
        }

        /// <summary>Gets or sets the unique id, kept as the UID in iCalendar files.</summary>
        public string Id
        {
            get { return _Id; }
            set { if (_Id != value) { _Id = value; OnPropertyChanged("Id"); } }
        }

        /// <summary>Gets the number the model gave the appointment when it was added, in adding order.</summary>
        public long AutoId
        {
            get { return _AutoId; }
            internal set { _AutoId = value; }
        }

        /// <summary>Gets the calendar the appointment belongs to.</summary>
        public CalendarModel Calendar
        {
            get { return _Calendar; }
            internal set { _Calendar = value; }
        }

        /// <summary>
        /// Creates an instance of the root starting at startTime, with the root's duration and
        /// properties.
        /// </summary>
        internal Appointment CreateRecurringInstance(DateTime startTime)
        {
            Appointment instance = new Appointment();
            instance._RootAppointment = this;
            instance._StartTime = startTime;
            instance._EndTime = startTime + (_EndTime - _StartTime);
            instance._Subject = _Subject;
            instance._Description = _Description;
            instance._Tag = _Tag;
            instance._CategoryColor = _CategoryColor;
            instance._TimeMarkedAs = _TimeMarkedAs;
            instance._StyleResourceName = _StyleResourceName;
            instance._ImageSource = _ImageSource;
            instance._ImageAlignment = _ImageAlignment;
            instance._Locked = _Locked;
            instance._OwnerKey = _OwnerKey;
            instance._AlbeNoType = _AlbeNoType;
            instance._AlbeNoTaskName = _AlbeNoTaskName;
            instance._AlbeNoTaskGroupName = _AlbeNoTaskGroupName;
            instance._AlbeNoDayName = _AlbeNoDayName;
            instance._Id = _Id;
            instance._AutoId = _AutoId;
            instance._Calendar = _Calendar;
            return instance;
        }

        internal void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
