/*
 * Tests CalendarModel's queries and notifications. GetDay and AppointmentSubsetCollection expand a
 * recurring root into per-occurrence instances for a day or a date range. Edits to appointments
 * and recurrences surface on the model as PropertyChanged or SubPropertyChanged, and BeginUpdate
 * and EndUpdate batch those notifications. The last two tests cover DateHelper's licence check and
 * its date arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.WpfSchedule.Model;
using Xunit;

namespace Tests.Schedule
{
    /// <summary>
    /// Day and range queries of the calendar, and the notifications the views follow.
    /// </summary>
    public class CalendarModelTests
    {
        /// <summary>
        /// A root repeating weekly on Mondays from Monday 2024-01-01 at 07:30, lasting one second.
        /// Its Subject, AlbeNoType and Tag let the tests check what instances copy from it.
        /// </summary>
        private static Appointment AddWeeklyTask(CalendarModel model)
        {
            Appointment root = new Appointment();
            root.Recurrence = new AppointmentRecurrence();
            root.Recurrence.RecurrenceType = eRecurrencePatternType.Weekly;
            root.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Monday;
            root.StartTime = new DateTime(2024, 1, 1, 7, 30, 0);
            root.EndTime = root.StartTime.AddSeconds(1);
            root.Subject = "Open";
            root.AlbeNoType = "Task";
            root.Tag = "tag";
            model.Appointments.Add(root);
            return root;
        }

        [Fact]
        public void GetDayReturnsRootOrAnInstanceCarryingTheRootsData()
        {
            CalendarModel model = new CalendarModel();
            Appointment root = AddWeeklyTask(model);
            Appointment single = new Appointment { StartTime = new DateTime(2024, 1, 8, 12, 0, 0), EndTime = new DateTime(2024, 1, 8, 13, 0, 0) };
            model.Appointments.Add(single);

            // On the root's own date GetDay returns the root object itself, not an instance.
            Assert.Same(root, Assert.Single(model.GetDay(new DateTime(2024, 1, 1)).Appointments));
            // The time of day is ignored: a 15:00 query gives the day at midnight.
            Day day = model.GetDay(new DateTime(2024, 1, 8, 15, 0, 0));
            Assert.Equal(new DateTime(2024, 1, 8), day.DayDate);
            Assert.Equal(2, day.Appointments.Count);
            Appointment instance = day.Appointments[0];
            Assert.Same(single, day.Appointments[1]);
            Assert.True(instance.IsRecurringInstance);
            Assert.Same(root, instance.RootAppointment);
            // Instances carry no Recurrence of their own; the series rules stay on
            // RootAppointment.
            Assert.Null(instance.Recurrence);
            Assert.Equal(new DateTime(2024, 1, 8, 7, 30, 0), instance.StartTime);
            Assert.Equal(new object[] { "Open", "Task", "tag" }, new object[] { instance.Subject, instance.AlbeNoType, instance.Tag });
            // Tuesday falls outside the Monday pattern.
            Assert.Empty(model.GetDay(new DateTime(2024, 1, 9)).Appointments);
        }

        [Fact]
        public void RangeQueryKeepsInstancesUntilTheSeriesChanges()
        {
            CalendarModel model = new CalendarModel();
            Appointment root = AddWeeklyTask(model);
            List<string> changes = new List<string>();
            model.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            AppointmentSubsetCollection month = new AppointmentSubsetCollection(model, new DateTime(2024, 1, 1), new DateTime(2024, 2, 1));
            // The range holds the root on the 1st and the instances on the following four Mondays.
            Assert.Equal(new[] { 1, 8, 15, 22, 29 }, month.Select(a => a.StartTime.Day));
            // A narrower, later query returns the very same instance object, so generated
            // instances are reused between queries while the series is unchanged.
            Assert.Same(month[1], new AppointmentSubsetCollection(model, new DateTime(2024, 1, 8), new DateTime(2024, 1, 9))[0]);

            // Deleting one occurrence, as the scheduler does, skips its date on the root.
            root.Recurrence.SkippedRecurrences.Add(month[2].StartTime);
            // The skip raises exactly one PropertyChanged on the model, named
            // AppointmentsPropertyName.
            Assert.Equal(new[] { CalendarModel.AppointmentsPropertyName }, changes);
            // The 15th, the skipped date, is gone, and the other dates stay.
            Assert.Equal(new[] { 1, 8, 22, 29 }, new AppointmentSubsetCollection(model, new DateTime(2024, 1, 1), new DateTime(2024, 2, 1)).Select(a => a.StartTime.Day));

            model.Appointments.Remove(root);
            // Removing the root removes its instances from range queries too.
            Assert.Empty(new AppointmentSubsetCollection(model, new DateTime(2024, 1, 1), new DateTime(2024, 2, 1)));
        }

        [Fact]
        public void UpdateHoldsBackAppointmentChangesUntilItEnds()
        {
            CalendarModel model = new CalendarModel();
            int changes = 0;
            model.PropertyChanged += (s, e) => changes++;
            model.BeginUpdate();
            AddWeeklyTask(model);
            AddWeeklyTask(model);
            // The adds inside BeginUpdate raise nothing. EndUpdate raises one change for both, and
            // a second EndUpdate without a matching BeginUpdate throws.
            Assert.Equal(0, changes);
            model.EndUpdate();
            Assert.Equal(1, changes);
            Assert.Throws<InvalidOperationException>(() => model.EndUpdate());
        }

        [Fact]
        public void AppointmentChangesAreRelayedAsSubPropertyChanges()
        {
            CalendarModel model = new CalendarModel();
            Appointment app = new Appointment();
            model.Appointments.Add(app);
            SubPropertyChangedEventArgs args = null;
            model.SubPropertyChanged += (s, e) => args = e;

            app.Visible = false;
            // The event carries the appointment as Source and the appointment's own
            // PropertyChanged arguments.
            Assert.Same(app, args.Source);
            Assert.Equal(Appointment.VisiblePropertyName, args.PropertyChangedArgs.PropertyName);
        }

        [Fact]
        public void NoLicenceKeyIsAccepted()
        {
            Assert.False(DateHelper.ValidateLicenseKey("ANY-KEY-1234"));
            Assert.False(DateHelper.KeyValidated);
        }

        [Fact]
        public void SlotAndWeekArithmetic()
        {
            DateTime time = new DateTime(2024, 1, 3, 10, 10, 0); // a Wednesday
            // GetNextPeriod on 30-minute slots: going forward rounds 10:10 up to 10:30, and going
            // backward rounds it down to 10:00. Going backward from an exact boundary, 10:00,
            // moves a full slot to 09:30.
            Assert.Equal(new DateTime(2024, 1, 3, 10, 30, 0), DateHelper.GetNextPeriod(time, 30, true));
            Assert.Equal(new DateTime(2024, 1, 3, 10, 0, 0), DateHelper.GetNextPeriod(time, 30, false));
            Assert.Equal(new DateTime(2024, 1, 3, 9, 30, 0), DateHelper.GetNextPeriod(new DateTime(2024, 1, 3, 10, 0, 0), 30, false));
            // From Wednesday Jan 3 the week's Monday is Jan 1, and with Saturday as the end of
            // week the week ends Jan 6.
            Assert.Equal(new DateTime(2024, 1, 1), DateHelper.GetDateForDayOfWeek(time, DayOfWeek.Monday));
            Assert.Equal(new DateTime(2024, 1, 6), DateHelper.GetEndOfWeek(time, DayOfWeek.Saturday));
            Assert.True(DateTimeHelper.IsSameDay(time, new DateTime(2024, 1, 4)));
            Assert.False(DateTimeHelper.IsExactSameDay(time, new DateTime(2024, 1, 4)));
        }
    }
}
