/*
 * Tests SchedulerHelper's date rules, the joining of firmware commands, the shifting and parsing
 * of ICS date-time strings, and reading an appointment tag back from JSON.
 */
using System;
using System.Collections.Generic;
using RallaRex.Repository;
using RallaRex.Scheduler;
using Xunit;

namespace Tests.RallaRex
{
    /// <summary>
    /// The scheduler's monthly date rules, the ICS time shift and the task commands it hands the firmware.
    /// </summary>
    public class SchedulerHelperTests
    {
        [Fact]
        public void NthWeekdayOfTheMonthCountsFromTheFirstOfTheMonth()
        {
            // 1 September 2023 is a Friday.
            Assert.Equal(new DateTime(2023, 9, 4), SchedulerHelper.NthOf(new DateTime(2023, 9, 20), 1, DayOfWeek.Monday));
            // Any date in the month serves; with 1 September a Friday, the first Monday is the 4th
            // and the second Friday the 8th.
            Assert.Equal(new DateTime(2023, 9, 8), SchedulerHelper.NthOf(new DateTime(2023, 9, 20), 2, DayOfWeek.Friday));
            // The time of day is dropped: 14:30 on 2 September gives midnight on 25 September, the
            // last Monday.
            Assert.Equal(new DateTime(2023, 9, 25), SchedulerHelper.GetLastMondayInMonth(new DateTime(2023, 9, 2, 14, 30, 0), DayOfWeek.Monday));
        }

        [Fact]
        public void TaskCommandsAreJoinedBySemicolonsForTheFirmware()
        {
            Assert.Equal("set active out1 vol -20;set active out1 mute false",
                SchedulerHelper.Helper_FormatCommandsForFirmware(new List<string> { "set active out1 vol -20", "set active out1 mute false" }));
            // An empty list gives an empty string.
            Assert.Equal("", SchedulerHelper.Helper_FormatCommandsForFirmware(new List<string>()));
        }

        [Fact]
        public void IcsTimeIsShiftedAcrossMidnightAndReadBack()
        {
            // The "DTSTART:" prefix is dropped; 23:30 on 30 September plus 2 hours becomes 01:30
            // on 1 October, in the same lowercase form.
            Assert.Equal("20231001t013000z", SchedulerHelper.Helper_AddHoursToTheICSDateTime("DTSTART:20230930t233000z", 2));
            Assert.Equal(new DateTime(2023, 9, 30, 23, 30, 0), SchedulerHelper.Helper_GetDateTimeFormatFromICSDateTimeString("DTSTAMP:20230930t233000z"));
            // A date not in the compact form gives DateTime.MinValue instead of throwing.
            Assert.Equal(DateTime.MinValue, SchedulerHelper.Helper_GetDateTimeFormatFromICSDateTimeString("DTSTAMP:2023-09-30"));
        }

        [Fact]
        public void EveryDateOfAnExdateListIsShifted()
        {
            // Each comma-separated date gets the two hours.
            Assert.Equal("20231001t120000z,20231008t120000z", SchedulerHelper.Helper_AddHoursToTheICSDateTime("20231001t100000z,20231008t100000z", 2));
        }

        [Fact]
        public void AppointmentTagIsReadBackAndAMalformedTagKeepsTheDefaults()
        {
            RepoConfig.SchedulerRepo_Schedule_TagData tag = SchedulerHelper.Helper_ConvertScheduleTagDataStringToObject(
                "{\"ColorHex\":\"#FF00FF00\",\"TaskAction_Id\":1695100000123,\"DaySchedule_WeekNumber\":3,\"TaskActionType\":1}");
            // Cut off after a property name, this still yields an object with defaults: id 0 and
            // an empty ColorHex.
            RepoConfig.SchedulerRepo_Schedule_TagData broken = SchedulerHelper.Helper_ConvertScheduleTagDataStringToObject("{\"TaskAction_Id\":");

            Assert.Equal("#FF00FF00", tag.ColorHex);
            Assert.Equal(1695100000123, tag.TaskAction_Id);
            Assert.Equal(3, tag.DaySchedule_WeekNumber);
            Assert.Equal(RepoConfig.SchedulerRepo_TaskTypes.TaskGroup, tag.TaskActionType);
            Assert.Equal(0, broken.TaskAction_Id);
            Assert.Equal("", broken.ColorHex);
        }
    }
}
