/*
 * Defines plain data types for scheduling. SchedulerEvent bundles a start time with three names.
 * AlmaTask, LineEntry and DayEntry implement IComparable so that sorting puts them in time order:
 * AlmaTask by time of day, LineEntry by StartTime, and DayEntry by StartDate. A DayEntry holds its
 * own list of LineEntry items.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.CodeDom;
using System.Windows.Threading;
using Microsoft.Win32;

namespace RallaRex
{
    public class SchedulerEvent
    {
        // Must have a time, task name, task group name and day group name
        public DateTime StartTime;
        public string Task_Name;
        public string TaskGroup_Name;
        public string DayGroupName;

        public SchedulerEvent(DateTime dt, string taskname, string taskgroupname, string daygroupname)
        {
            StartTime = dt;
            DayGroupName = daygroupname;
            TaskGroup_Name = taskgroupname;
            Task_Name = taskname;
        }

    }

    public class AlmaTask : IComparable<AlmaTask>
    {
        public DateTime time;
        /// <summary>
        /// Compares only hour, minute and second, so the date and any fraction of a second are
        /// ignored. For example, 23:00 on one day sorts after 01:00 on the next day, and 10:00:00.9
        /// equals 10:00:00.1. A null task sorts before every instance.
        /// </summary>
        public int CompareTo(AlmaTask task)
        {
            if (task == null)
                return 1;

            int t1Hours = this.time.Hour;
            int t1Minutes = this.time.Minute;
            int t1Seconds = this.time.Second;

            int t2Hours = task.time.Hour;
            int t2Minutes = task.time.Minute;
            int t2Seconds = task.time.Second;

            if (t1Hours > t2Hours)
                return 1;
            if (t1Hours < t2Hours)
                return -1;

            if (t1Minutes > t2Minutes)
                return 1;
            if (t1Minutes < t2Minutes)
                return -1;

            if (t1Seconds > t2Seconds)
                return 1;
            if (t1Seconds < t2Seconds)
                return -1;

            return 0;
        }
        public string almaComand = "";
        public string taskType = "";
    }

    public class LineEntry : IComparable<LineEntry>
    {
        public string FileName;
        public TaskType Type;

        public DateTime StartDate;
        public DateTime StartTime;

        /// <summary>
        /// Uses the full StartTime, date included. StartDate plays no part in the ordering.
        /// </summary>
        public int Compare(LineEntry x, LineEntry y)
        {
            return DateTime.Compare(x.StartTime, y.StartTime);
        }
        public int CompareTo(LineEntry line)
        {
            if (line == null)
                return 1;

            return DateTime.Compare(this.StartTime, line.StartTime);
        }
    }
    public class DayEntry : IComparable<DayEntry>
    {
        public int DayNumber;

        public DateTime StartDate;

        public List<LineEntry> LineEntries;
        public DayEntry()
        {
            // Starting with an empty list means callers can add entries at once without a null
            // check.
            LineEntries = new List<LineEntry>();
        }
        public int Compare(DayEntry x, DayEntry y)
        {
            return DateTime.Compare(x.StartDate, y.StartDate);
        }
        /// <summary>
        /// Orders days by StartDate alone. DayNumber and the contained entries do not affect the
        /// result.
        /// </summary>
        public int CompareTo(DayEntry day)
        {
            if (day == null)
                return 1;

            return DateTime.Compare(this.StartDate, day.StartDate);
        }
    }
}
