/*
 * Round-trips a CalendarModel through IcsExporter and IcsImporter by way of a temporary .ics file.
 * The importer is also fed hand-written files: one with lower-case t and z times, one with an
 * alarm on an event, and one malformed. xUnit makes a new class instance for each test and
 * disposes it afterwards, so each test gets its own GUID-named path, which Dispose deletes. The
 * round trip covers the AlbeNo fields, Tag, recurrence rules, skipped dates and root visibility.
 */
using System;
using System.IO;
using System.Linq;
using DevComponents.WpfSchedule.Model;
using DevComponents.WpfSchedule.Model.Serialization;
using Xunit;

namespace Tests.Schedule
{
    /// <summary>
    /// Writing the calendar file and reading it back.
    /// </summary>
    public class IcsTests : IDisposable
    {
        private readonly string _Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ics");

        public void Dispose()
        {
            // File.Delete does nothing when the file does not exist, so a test that fails before
            // writing still disposes without error.
            File.Delete(_Path);
        }

        /// <summary>
        /// An arbitrary object stored in Tag. After the round trip, Tag comes back as its JSON
        /// text, not as TagData.
        /// </summary>
        private class TagData
        {
            public string ColorHex { get; set; }
            public long TaskAction_Id { get; set; }
        }

        [Fact]
        public void ExportThenImportGivesBackAppointmentsAndRecurrences()
        {
            CalendarModel model = new CalendarModel();
            Appointment day = new Appointment();
            day.Recurrence = new AppointmentRecurrence();
            day.Recurrence.RecurrenceType = eRecurrencePatternType.Weekly;
            day.Recurrence.Weekly.RepeatInterval = 2;
            day.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.Sunday;
            day.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeEndDate;
            day.Recurrence.RangeEndDate = new DateTime(2024, 12, 31);
            // 2024-01-07 is a Sunday, so the root itself is the first occurrence of the
            // every-two-weeks Sunday series.
            day.StartTime = new DateTime(2024, 1, 7);
            day.EndTime = day.StartTime.AddDays(1);
            // The first skipped date is the root's own start. The second, Feb 4, is four weeks on,
            // so it is an occurrence of the series.
            day.Recurrence.SkippedRecurrences.Add(new DateTime(2024, 1, 7));
            day.Recurrence.SkippedRecurrences.Add(new DateTime(2024, 2, 4));
            day.Subject = "Weekday plan";
            // Comma, semicolon and newline are characters ICS text escapes, so this checks they
            // come back unchanged.
            day.Description = "Plan, with; punctuation\nand lines";
            day.AlbeNoType = "Day Schedule";
            day.AlbeNoDayName = "Weekday plan";
            day.ImageSource = "images/Day1.png";
            day.ImageAlignment = ImageContentAlignment.LeftMiddle;
            day.CategoryColor = "#FF00FF00";
            day.Locked = true;
            day.Tag = new TagData { ColorHex = "#FF00FF00", TaskAction_Id = 7 };
            model.Appointments.Add(day);
            Appointment task = new Appointment();
            task.Recurrence = new AppointmentRecurrence();
            task.Recurrence.RecurrenceType = eRecurrencePatternType.Monthly;
            // 2024-01-26 is the last Friday of January, so the root is the first occurrence.
            task.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Last;
            task.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Friday;
            task.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeNumberOfOccurrences;
            task.Recurrence.RangeNumberOfOccurrences = 2;
            task.StartTime = new DateTime(2024, 1, 26, 18, 30, 0);
            task.EndTime = task.StartTime.AddSeconds(1);
            task.AlbeNoType = "TaskGroup";
            task.AlbeNoTaskGroupName = "Evening";
            model.Appointments.Add(task);
            model.Appointments.Add(new Appointment { StartTime = new DateTime(2024, 3, 1, 8, 0, 0), EndTime = new DateTime(2024, 3, 1, 9, 0, 0), AlbeNoType = "Task", AlbeNoTaskName = "Bell" });

            new IcsExporter(model).Export(_Path);
            CalendarModel read = new CalendarModel();
            new IcsImporter(read).Import(_Path);

            Assert.Equal(3, read.Appointments.Count);
            // Appointments come back in export order, so index 0 is the day plan.
            Appointment d = read.Appointments[0];
            Assert.Equal(new object[] { day.Id, day.StartTime, day.EndTime, day.Subject, day.Description, "Day Schedule", "Weekday plan", "images/Day1.png", ImageContentAlignment.LeftMiddle, "#FF00FF00", true },
                new object[] { d.Id, d.StartTime, d.EndTime, d.Subject, d.Description, d.AlbeNoType, d.AlbeNoDayName, d.ImageSource, d.ImageAlignment, d.CategoryColor, d.Locked });
            // The JSON lists the properties in their declaration order.
            Assert.Equal("{\"ColorHex\":\"#FF00FF00\",\"TaskAction_Id\":7}", d.Tag);
            Assert.Equal(new object[] { eRecurrencePatternType.Weekly, 2, eDayOfWeekRecurrence.Sunday, eRecurrenceRangeLimitType.RangeEndDate, new DateTime(2024, 12, 31) },
                new object[] { d.Recurrence.RecurrenceType, d.Recurrence.Weekly.RepeatInterval, d.Recurrence.Weekly.RepeatOnDaysOfWeek, d.Recurrence.RangeLimitType, d.Recurrence.RangeEndDate });
            Assert.Equal(new[] { new DateTime(2024, 1, 7), new DateTime(2024, 2, 4) }, d.Recurrence.SkippedRecurrences);
            // The skipped first occurrence hides the root alone.
            Assert.False(d.Visible);
            // Import sets IndependentVisibility so the hidden root does not hide the series' other
            // instances.
            Assert.True(d.Recurrence.IndependentVisibility);

            Appointment t = read.Appointments[1];
            Assert.Equal(new object[] { task.StartTime, "TaskGroup", "Evening", false, eRelativeDayInMonth.Last, DayOfWeek.Friday, eRecurrenceRangeLimitType.RangeNumberOfOccurrences, 2 },
                new object[] { t.StartTime, t.AlbeNoType, t.AlbeNoTaskGroupName, t.Locked, t.Recurrence.Monthly.RepeatOnRelativeDayInMonth, t.Recurrence.Monthly.RelativeDayOfWeek, t.Recurrence.RangeLimitType, t.Recurrence.RangeNumberOfOccurrences });
            // A count of 2 gives the root plus two more last Fridays, Feb 23 and Mar 29. The query
            // starts Feb 1, so the root on Jan 26 is outside it.
            Assert.Equal(new[] { 23, 29 }, new AppointmentSubsetCollection(read, new DateTime(2024, 2, 1), new DateTime(2025, 1, 1)).Where(a => a.RootAppointment == t).Select(a => a.StartTime.Day));
            Assert.Null(read.Appointments[2].Recurrence);
            Assert.Equal("Bell", read.Appointments[2].AlbeNoTaskName);
        }

        [Fact]
        public void ImportReadsTheApplicationsOwnTimesAsLocal()
        {
            // The times carry a lower-case t and z, and the importer reads them as local, so
            // 18:30z stays 18:30 instead of being converted from UTC. Daily until Feb 3 18:30 with
            // Feb 1 excluded leaves instances on Feb 2 and 3.
            File.WriteAllText(_Path, "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Old//iCal 1.2//EN\r\nBEGIN:VEVENT\r\nUID:1\r\nDTSTART:20240131t183000z\r\nDTEND:20240131t183001z\r\n"
                + "X-ALBENO-TYPE:Task\r\nRRULE:FREQ=DAILY;UNTIL=20240203t183000z\r\nEXDATE:20240201t183000z\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n");
            CalendarModel model = new CalendarModel();
            new IcsImporter(model).Import(_Path);

            Appointment app = Assert.Single(model.Appointments);
            Assert.Equal(new DateTime(2024, 1, 31, 18, 30, 0), app.StartTime);
            Assert.Equal(new DateTime(2024, 2, 3, 18, 30, 0), app.Recurrence.RangeEndDate);
            Assert.Equal(new[] { 2, 3 }, new AppointmentSubsetCollection(model, new DateTime(2024, 2, 1), new DateTime(2024, 3, 1)).Select(a => a.StartTime.Day));
        }

        [Fact]
        public void ImportedAlarmRemindsOfItsOwnEvent()
        {
            // The first event has no start and is passed over; the alarm belongs to the second.
            string due = DateTime.UtcNow.AddSeconds(3).ToString("yyyyMMdd'T'HHmmss'Z'");
            File.WriteAllText(_Path, "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\nBEGIN:VEVENT\r\nUID:1\r\nSUMMARY:No start\r\nEND:VEVENT\r\n"
                + "BEGIN:VEVENT\r\nUID:2\r\nDTSTART:20300101T080000\r\nSUMMARY:Bell\r\nBEGIN:VALARM\r\nACTION:DISPLAY\r\nTRIGGER;VALUE=DATE-TIME:" + due
                + "\r\nEND:VALARM\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n");
            CalendarModel model = new CalendarModel();
            System.Threading.Tasks.TaskCompletionSource<Reminder> fired = new System.Threading.Tasks.TaskCompletionSource<Reminder>();
            model.ReminderNotification += (s, e) => fired.TrySetResult(e.Reminder);
            // Alarm is named in IncludeComponent alongside Event so the VALARM is read with its
            // event.
            new IcsImporter(model) { IncludeComponent = IcsImporter.IcsComponent.Event | IcsImporter.IcsComponent.Alarm }.Import(_Path);

            // Waits up to 10 s for the reminder due about 3 s after import. TrySetResult ignores
            // any later notifications.
            Assert.True(fired.Task.Wait(TimeSpan.FromSeconds(10)));
            // The model holds only the second event, and the reminder points at that appointment.
            Assert.Same(Assert.Single(model.Appointments), fired.Task.Result.Appointment);
        }

        [Fact]
        public void MalformedFileThrowsAndAddsNothing()
        {
            // A line with no colon, in a file that ends without closing its VEVENT or VCALENDAR.
            File.WriteAllText(_Path, "BEGIN:VCALENDAR\r\nBEGIN:VEVENT\r\nthis is not a property line\r\n");
            CalendarModel model = new CalendarModel();
            Assert.Throws<InvalidDataException>(() => new IcsImporter(model).Import(_Path));
            // The exception leaves the model without any appointment from the file.
            Assert.Empty(model.Appointments);
        }
    }
}
