using System.Collections.ObjectModel;

namespace DevComponents.WpfSchedule.Model
{
    /// <summary>
    /// This shares its name with DevComponents.WpfSchedule.AppointmentEventHandler, so the
    /// namespace decides which one is meant.
    /// </summary>
    public delegate void AppointmentEventHandler(object sender, AppointmentEventArgs e);

    /// <summary>
    /// The appointments of a CalendarModel. Adding an appointment joins it to the calendar (Calendar,
    /// AutoId and, when empty, Id are set and its changes are watched); removing it undoes that. Each
    /// change is announced as the calendar's Appointments property changing.
    /// </summary>
    public class AppointmentCollection : Collection<Appointment>
    {
        private readonly CalendarModel _Calendar;

        internal AppointmentCollection(CalendarModel calendar)
        {
            _Calendar = calendar;
        }

        protected override void InsertItem(int index, Appointment item)
        {
            base.InsertItem(index, item);
            _Calendar.OnAppointmentAdded(item);
        }

        protected override void SetItem(int index, Appointment item)
        {
            Appointment old = this[index];
            base.SetItem(index, item);
            _Calendar.OnAppointmentRemoved(old);
            _Calendar.OnAppointmentAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            Appointment old = this[index];
            base.RemoveItem(index);
            _Calendar.OnAppointmentRemoved(old);
        }

        protected override void ClearItems()
        {
            Appointment[] old = new Appointment[Count];
            CopyTo(old, 0);
            base.ClearItems();
            foreach (Appointment app in old)
                _Calendar.OnAppointmentRemoved(app);
        }
    }
}
