/*
 * Builds a calendar model in code and gives it to the CalendarView named calendarView. The model
 * holds three appointments placed relative to today: a one-hour meeting from 10:00, a weekly
 * review on Mondays and Thursdays, and a two-day trip with its own category colour.
 */
using System;
using System.Windows;
using DevComponents.WpfSchedule.Model;

namespace WpfScheduleTest {
    /// <summary>
    /// Shows a CalendarView on a model with a one-off, a weekly recurring and an all-day appointment.
    /// </summary>
    public partial class Window2 : Window {
        public Window2() {
            InitializeComponent();

            CalendarModel model = new CalendarModel();
            DateTime today = DateTime.Today;

            Appointment meeting = new Appointment();
            meeting.StartTime = today.AddHours(10);
            meeting.EndTime = today.AddHours(11);
            meeting.Subject = "Meeting";
            model.Appointments.Add(meeting);

            Appointment weekly = new Appointment();
            weekly.Recurrence = new AppointmentRecurrence();
            weekly.Recurrence.RecurrenceType = eRecurrencePatternType.Weekly;
            weekly.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Monday | eDayOfWeekRecurrence.Thursday;
            // The series starts a week before today at 14:00. The end is taken from that start, so
            // each occurrence runs 90 minutes, from 14:00 to 15:30.
            weekly.StartTime = today.AddDays(-7).AddHours(14);
            weekly.EndTime = weekly.StartTime.AddMinutes(90);
            weekly.Subject = "Weekly review";
            weekly.CategoryColor = "Green";
            model.Appointments.Add(weekly);

            Appointment allDay = new Appointment();
            allDay.StartTime = today.AddDays(1);
            allDay.EndTime = today.AddDays(3);
            allDay.Subject = "Trip";
            // This category colour is an ARGB hex string, where the weekly item uses a colour
            // name.
            allDay.CategoryColor = "#FFE08A3C";
            model.Appointments.Add(allDay);

            calendarView.CalendarModel = model;
        }
    }
}
