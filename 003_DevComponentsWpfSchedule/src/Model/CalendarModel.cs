using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// The data behind a CalendarView: appointments, owners and work days. A change to the set of
    /// appointments, or to a series, is announced as PropertyChanged(AppointmentsPropertyName); a
    /// change inside an appointment, owner or work day is relayed as SubPropertyChanged. Between
    /// BeginUpdate and EndUpdate the announcement of the appointments is held back and made once.
    /// </summary>
    public class CalendarModel : INotifyPropertyChanged, INotifySubPropertyChanged
    {
        /// <summary>Name of the Appointments property, used in change notifications.</summary>
        public const string AppointmentsPropertyName = "Appointments";
        /// <summary>Name of the WorkDays property, used in change notifications.</summary>
        public const string WorkDaysPropertyName = "WorkDays";
        /// <summary>Name of the CalendarWorkDays property, used in change notifications.</summary>
        public const string CalendarWorkDaysPropertyName = "CalendarWorkDays";
        /// <summary>Name the week view watches for a display time zone change; this model shows times as stored.</summary>
        public const string DisplayTimeZonePropertyName = "DisplayTimeZone";

        private readonly AppointmentCollection _Appointments;
        private readonly OwnerCollection _Owners;
        private readonly WorkDayCollection _WorkDays = new WorkDayCollection();
        private readonly CalendarWorkDayCollection _CalendarWorkDays = new CalendarWorkDayCollection();
        private readonly Dictionary<Appointment, Dictionary<DateTime, Appointment>> _Instances = new Dictionary<Appointment, Dictionary<DateTime, Appointment>>();
        private long _NextAutoId;
        private int _UpdateCount;
        private bool _AppointmentsChangedPending;
        private AppointmentEventHandler _AppointmentStartTimeReached;
        private NotificationRequest _StartTimeRequest;
        private DateTime _LastStartTimeCheck;

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>Occurs when a property of an appointment, owner or work day changes.</summary>
        public event SubPropertyChangedEventHandler SubPropertyChanged;
        /// <summary>Occurs, on a timer thread, when a reminder of an appointment comes due.</summary>
        public event ReminderEventHandler ReminderNotification;

        /// <summary>
        /// Occurs, on a timer thread, when the start time of an appointment is reached.
        /// </summary>
        public event AppointmentEventHandler AppointmentStartTimeReached
        {
            add
            {
                _AppointmentStartTimeReached += value;
                if (_StartTimeRequest == null)
                {
                    _LastStartTimeCheck = CurrentDateTime;
                    ScheduleStartTimeCheck();
                }
            }
            remove
            {
                _AppointmentStartTimeReached -= value;
                if (_AppointmentStartTimeReached == null && _StartTimeRequest != null)
                {
                    NotificationServer.Unregister(_StartTimeRequest);
                    _StartTimeRequest = null;
                }
            }
        }

        /// <summary>
        /// Creates an empty calendar whose work days are Monday to Friday, 8:00 to 17:00.
        /// </summary>
        public CalendarModel()
        {
            _Appointments = new AppointmentCollection(this);
            _Owners = new OwnerCollection(this);
            for (DayOfWeek day = DayOfWeek.Monday; day <= DayOfWeek.Friday; day++)
            {
                WorkDay workDay = new WorkDay(day, new WorkTime(8, 0), new WorkTime(17, 0));
                workDay.PropertyChanged += OnSubPropertyChanged;
                _WorkDays.Add(workDay);
            }
        }

        /// <summary>Gets the current time the calendar works with.</summary>
        public static DateTime CurrentDateTime
        {
            get { return DateTime.Now; }
        }

        /// <summary>Gets the appointments; recurring instances are not in it.</summary>
        public AppointmentCollection Appointments
        {
            get { return _Appointments; }
        }

        /// <summary>Gets the owners.</summary>
        public OwnerCollection Owners
        {
            get { return _Owners; }
        }

        /// <summary>Gets the work days by day of the week.</summary>
        public WorkDayCollection WorkDays
        {
            get { return _WorkDays; }
        }

        /// <summary>Gets the work days of single dates.</summary>
        public CalendarWorkDayCollection CalendarWorkDays
        {
            get { return _CalendarWorkDays; }
        }

        /// <summary>
        /// Holds back the announcement of appointment changes until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        /// <summary>
        /// Ends an update; the last one announces the appointments once if they changed meanwhile.
        /// </summary>
        public void EndUpdate()
        {
            if (_UpdateCount == 0)
                throw new InvalidOperationException("EndUpdate called without BeginUpdate.");
            if (--_UpdateCount == 0 && _AppointmentsChangedPending)
            {
                _AppointmentsChangedPending = false;
                OnAppointmentsChanged();
            }
        }

        /// <summary>
        /// Gets the day and the appointments, recurring instances included, that overlap it.
        /// </summary>
        public Day GetDay(DateTime date)
        {
            DateTime day = date.Date;
            return new Day(day, new AppointmentSubsetCollection(this, day, day.AddDays(1)));
        }

        /// <summary>
        /// Returns the instance of a root that starts at startTime; the same object on every call
        /// until the series changes, so views keep their instance views.
        /// </summary>
        internal Appointment GetRecurringInstance(Appointment root, DateTime startTime)
        {
            lock (_Instances)
            {
                Dictionary<DateTime, Appointment> instances;
                if (!_Instances.TryGetValue(root, out instances))
                {
                    instances = new Dictionary<DateTime, Appointment>();
                    _Instances.Add(root, instances);
                }
                Appointment instance;
                if (!instances.TryGetValue(startTime, out instance))
                {
                    instance = root.CreateRecurringInstance(startTime);
                    instances.Add(startTime, instance);
                }
                return instance;
            }
        }

        internal void OnAppointmentAdded(Appointment appointment)
        {
            appointment.Calendar = this;
            appointment.AutoId = ++_NextAutoId;
            if (string.IsNullOrEmpty(appointment.Id))
                appointment.Id = Guid.NewGuid().ToString();
            appointment.PropertyChanged += AppointmentPropertyChanged;
            OnAppointmentsChanged();
        }

        internal void OnAppointmentRemoved(Appointment appointment)
        {
            appointment.PropertyChanged -= AppointmentPropertyChanged;
            appointment.Calendar = null;
            lock (_Instances)
                _Instances.Remove(appointment);
            OnAppointmentsChanged();
        }

        private void AppointmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Appointment appointment = (Appointment)sender;
            if (appointment.Recurrence != null || e.PropertyName == "Recurrence")
            {
                // The instances copy the root, so any change to a root renews its series.
                lock (_Instances)
                    _Instances.Remove(appointment);
                OnAppointmentsChanged();
            }
            OnSubPropertyChanged(sender, e);
        }

        internal void OnSubPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SubPropertyChangedEventHandler h = SubPropertyChanged;
            if (h != null)
                h(this, new SubPropertyChangedEventArgs(sender, e));
        }

        private void OnAppointmentsChanged()
        {
            if (_UpdateCount > 0)
            {
                _AppointmentsChangedPending = true;
                return;
            }
            OnPropertyChanged(AppointmentsPropertyName);
            if (_StartTimeRequest != null)
                ScheduleStartTimeCheck();
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, new PropertyChangedEventArgs(propertyName));
        }

        internal void OnReminderNotification(Reminder reminder)
        {
            ReminderEventHandler h = ReminderNotification;
            if (h != null)
                h(this, new ReminderEventArgs(reminder));
        }

        /// <summary>
        /// Waits for the next appointment start within a day, or looks again after a day.
        /// </summary>
        private void ScheduleStartTimeCheck()
        {
            if (_StartTimeRequest != null)
                NotificationServer.Unregister(_StartTimeRequest);
            DateTime now = CurrentDateTime;
            DateTime next = now.AddDays(1);
            try
            {
                foreach (Appointment app in new AppointmentSubsetCollection(this, now, next))
                {
                    if (app.StartTime > now && app.StartTime < next)
                        next = app.StartTime;
                }
            }
            catch (Exception)
            {
                // The appointments changed on the UI thread while the timer thread read them: look
                // again soon.
                next = now.AddSeconds(1);
            }
            _StartTimeRequest = new NotificationRequest(next, OnStartTimeCheck);
            NotificationServer.Register(_StartTimeRequest);
        }

        private void OnStartTimeCheck(NotificationRequest sender, NotificationServerEventArgs e)
        {
            if (sender != _StartTimeRequest)
                return;
            DateTime last = _LastStartTimeCheck;
            _LastStartTimeCheck = e.NotificationTime;
            AppointmentEventHandler h = _AppointmentStartTimeReached;
            try
            {
                if (h != null)
                {
                    foreach (Appointment app in new AppointmentSubsetCollection(this, last, e.NotificationTime.AddTicks(1)))
                    {
                        if (app.StartTime > last && app.StartTime <= e.NotificationTime)
                            h(this, new AppointmentEventArgs(app));
                    }
                }
            }
            catch (Exception)
            {
                // The appointments were changed on the UI thread while this timer thread read
                // them; an exception here would end the process, so the next check goes on.
            }
            if (_AppointmentStartTimeReached != null)
                ScheduleStartTimeCheck();
        }
    }
}
