/*
 * Tests the day schedule import against a file laid out as the export writes it, a DayScheduleList
 * property around a serialized ObservableCollection. Reflection points the private static path
 * field of Helper_ApplicationPathHandler at a temporary file for each test and puts it back in
 * Dispose. One schedule with a skipped date and an alternate appointment on week 2 Tuesday must
 * read back as saved; no file must give an empty list.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using RallaRex.Helpers;
using RallaRex.Repository;
using RallaRex.Scheduler;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The day schedule list the scheduler keeps between sessions: written as its export writes it
    /// and read back by its import. The file path is pointed at a temporary file.
    /// </summary>
    public class SchedulerFilesTests : IDisposable
    {
        /// <summary>
        /// The Guid keeps each test's file apart; nothing creates it until a test writes it, which
        /// the missing-file test relies on.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "rallarex-dayschedule-" + Guid.NewGuid().ToString("N") + ".json");
        private readonly FieldInfo pathField = typeof(Helper_ApplicationPathHandler).GetField("Path_AppRoamingSchedulerDayScheduleListFileName", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object previousPath;

        public SchedulerFilesTests()
        {
            // The field is process-wide, so its earlier value is kept for Dispose.
            previousPath = pathField.GetValue(null);
            pathField.SetValue(null, file);
        }

        public void Dispose()
        {
            pathField.SetValue(null, previousPath);
            // File.Delete does nothing for a missing file, so cleanup also works after the no-file
            // test.
            File.Delete(file);
        }

        [Fact]
        public void DayScheduleWithAnAlternateDayIsReadBackAsSaved()
        {
            RepoConfig.SchedulerRepo_DaySchedule schedule = new RepoConfig.SchedulerRepo_DaySchedule { DaySchedule_Id = 1695100000123, DaySchedule_Name = "Term 1" };
            // Only week 2 is filled, so the week-1 assert checks that the import keeps the weeks
            // apart.
            schedule.DaySchedule_Week2.Tuesday.DayGroupName = "Normal Day";
            schedule.DaySchedule_Week2.Tuesday.SkippedRecurrences.Add(new DateTime(2024, 2, 13));
            schedule.DaySchedule_Week2.Tuesday.AlternateAppointments.Add(new RepoConfig.SchedulerRepo_AlternateAppointment
            {
                AlbeNoType = "Day Schedule",
                AlbeNoDayName = "Sports Day",
                Subject = "Sports Day",
                StartTime = new DateTime(2024, 2, 13, 8, 0, 0),
            });
            // As Export_SchedulerDayScheduleListToJSONFile writes the list.
            File.WriteAllText(file, "{\"DayScheduleList\":" + JsonConvert.SerializeObject(new ObservableCollection<RepoConfig.SchedulerRepo_DaySchedule> { schedule }) + "}");

            RepoConfig.SchedulerRepo_DaySchedule read = Assert.Single(SchedulerHelper.Import_SchedulerDayScheduleListFromJSONFile());

            Assert.Equal("Term 1", read.DaySchedule_Name);
            // Exact DateTime equality shows the skipped date survives the JSON round trip
            // unchanged.
            Assert.Equal(new DateTime(2024, 2, 13), Assert.Single(read.DaySchedule_Week2.Tuesday.SkippedRecurrences));
            RepoConfig.SchedulerRepo_AlternateAppointment alternate = Assert.Single(read.DaySchedule_Week2.Tuesday.AlternateAppointments);
            Assert.Equal(new[] { "Day Schedule", "Sports Day", "Sports Day" }, new[] { alternate.AlbeNoType, alternate.AlbeNoDayName, alternate.Subject });
            Assert.Equal(new DateTime(2024, 2, 13, 8, 0, 0), alternate.StartTime);
            Assert.Empty(read.DaySchedule_Week1.Tuesday.AlternateAppointments);
        }

        [Fact]
        public void NoSavedFileGivesAnEmptyList()
        {
            Assert.Empty(SchedulerHelper.Import_SchedulerDayScheduleListFromJSONFile());
        }
    }
}
