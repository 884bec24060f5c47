using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    internal static class TimelineHelpers
    {
        /// <summary>
        /// Slot appointment so it does not visually overlaps with another appointments and there is enough
        /// room for it on the UI
        /// </summary>
        /// <param name="layoutSlots">List of layout slots</param>
        /// <param name="item">Item to insert</param>
        public static void SlotAppointmentIn(List<AppointmentSlot> layoutSlots, AppointmentSlot item)
        {
            int lastOverlaping = -1;

            // Walks backwards from the latest slot; the list is kept in start order, so once a
            // slot neither overlaps nor starts at or after the item, no earlier slot can matter
            // and the loop stops.
            for (int i = (layoutSlots.Count - 1); i >= 0; i--)
            {
                AppointmentSlot slot = layoutSlots[i];
                if (slot.Time.Overlaps(item.Time))
                {
                    // A slot gains a column only when it had no sharers yet or the new item also
                    // overlaps one of its existing sharers; an item that fits beside earlier
                    // sharers reuses their column count.
                    if (slot.SharedTimes.Count == 0 || item.Time.Overlaps(slot.SharedTimes))
                    {
                        slot.ColumnCount++;
                    }

                    slot.SharedTimes.Add(item.Time);
                    // The item takes the widest column count and highest column index seen among
                    // the slots it overlaps, so a slot with ColumnCount 3 places the item in
                    // column 3 of 3.
                    item.ColumnCount = Math.Max(slot.ColumnCount, item.ColumnCount);
                    item.Column = Math.Max(slot.ColumnCount, item.Column);

                    // Records the highest overlapping index, since the loop runs backwards, so the
                    // item is inserted right after the last slot it overlaps.
                    if (lastOverlaping < 0)
                        lastOverlaping = i;

                    // keep sync that all overlaping appointments have the same column count
                    SyncSharedColumnCounts(layoutSlots, slot, item);
                }
                else if (slot.Time.StartTime < item.Time.StartTime)
                {
                    break;
                }
            }

            // An item that overlaps nothing is never added to the list here; the caller must add
            // it.
            if (lastOverlaping >= 0) layoutSlots.Insert(lastOverlaping + 1, item);
        }

        /// <summary>
        /// Syncs so appointments have same column count.
        /// Used by day view to keep all appointments in view when print.
        /// </summary>
        /// <param name="layoutSlots"></param>
        /// <param name="slot"></param>
        /// <param name="excludeSlot"></param>
        public static void SyncSharedColumnCounts(List<AppointmentSlot> layoutSlots, AppointmentSlot slot, AppointmentSlot excludeSlot)
        {
            foreach (AppointmentSlot compareSlot in layoutSlots)
            {
                // Skips the slot being widened and the new item, which has already taken its
                // count.
                if (slot == compareSlot || compareSlot == excludeSlot)
                    continue;

                // Slots that overlap the new item are left alone, because the main loop visits and
                // widens them itself.
                if (compareSlot.Time.Overlaps(excludeSlot.Time))
                    continue;

                // Only raises counts, never lowers them, so repeated syncing cannot shrink a group
                // already laid out wider.
                if (slot.Time.Overlaps(compareSlot.Time) || slot.Time.Overlaps(compareSlot.SharedTimes))
                {
                    if (slot.ColumnCount > compareSlot.ColumnCount)
                        compareSlot.ColumnCount = slot.ColumnCount;
                }
            }
        }

        /// <summary>
        /// Test if provided time overlaps with anyone of the layout slots
        /// </summary>
        /// <param name="layoutSlots">List of layout slots</param>
        /// <param name="time">Time to test</param>
        /// <returns>True when overlpas some of the slots</returns>
        public static bool TimeOveralaps(List<AppointmentSlot> layoutSlots, AppointmentTime time)
        {
            foreach (AppointmentSlot slot in layoutSlots)
            {
                if (slot.Time.Overlaps(time))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Slot timeline item so it does not visually overlaps with another items and there is enough
        /// room for it on the UI
        /// </summary>
        /// <param name="layoutSlots">List of layout slots</param>
        /// <param name="item">Item to insert</param>
        public static void SlotAppointmentIn(List<CondensedItemSlot> layoutSlots, CondensedItemSlot item)
        {
            int lastOverlaping = -1;

            // Same backward scan as the appointment overload, relying on start-ordered slots to
            // stop early.
            for (int i = (layoutSlots.Count - 1); i >= 0; i--)
            {
                CondensedItemSlot slot = layoutSlots[i];
                if (slot.Overlaps(item))
                {
                    if (slot.SharedTimes.Count == 0 || item.Overlaps(slot.SharedTimes))
                    {
                        slot.ColumnCount++;
                    }

                    // Stores the item itself as a sharer rather than a time range.
                    slot.SharedTimes.Add(item.Item);
                    item.ColumnCount = Math.Max(slot.ColumnCount, item.ColumnCount);
                    item.Column = Math.Max(slot.ColumnCount, item.Column);

                    if (lastOverlaping < 0)
                        lastOverlaping = i;

                    // keep sync that all overlaping appointments have the same column count
                    SyncSharedColumnCounts(layoutSlots, slot, item);
                }
                else if (slot.Item.StartTime < item.Item.StartTime)
                {
                    break;
                }
            }

            // As above, a non-overlapping item is not inserted and must be added by the caller.
            if (lastOverlaping >= 0) layoutSlots.Insert(lastOverlaping + 1, item);
        }

        /// <summary>
        /// Syncs so items have same column count.
        /// Used by day view to keep all item in view when print.
        /// </summary>
        /// <param name="layoutSlots"></param>
        /// <param name="slot"></param>
        /// <param name="excludeSlot"></param>
        public static void SyncSharedColumnCounts(List<CondensedItemSlot> layoutSlots, CondensedItemSlot slot, CondensedItemSlot excludeSlot)
        {
            foreach (CondensedItemSlot compareSlot in layoutSlots)
            {
                if (slot == compareSlot || compareSlot == excludeSlot)
                    continue;

                if (compareSlot.Overlaps(excludeSlot))
                    continue;

                // Unlike the appointment overload, sharers of compareSlot are not tested, only
                // direct overlap with slot.
                if (slot.Overlaps(compareSlot))
                {
                    if (slot.ColumnCount > compareSlot.ColumnCount)
                        compareSlot.ColumnCount = slot.ColumnCount;
                }
            }
        }

        /// <summary>
        /// Test if provided time overlaps with anyone of the layout slots
        /// </summary>
        /// <param name="layoutSlots">List of layout slots</param>
        /// <param name="item">Time to test</param>
        /// <returns>True when overlpas some of the slots</returns>
        public static bool TimeOveralaps(List<CondensedItemSlot> layoutSlots, CondensedTimelineItem item)
        {
            foreach (CondensedItemSlot slot in layoutSlots)
            {
                if (DateHelper.TimePeriodsOverlap(slot.Item.StartTime, slot.Item.EndTime, item.StartTime, item.EndTime))
                    return true;
            }

            return false;
        }

    }

    /// <summary>
    /// Orders by start time; on equal starts the longer item comes first, then the lower
    /// appointment id.
    /// </summary>
    internal class StartTimeComparer : System.Collections.Generic.IComparer<UIElement>
    {
        public int Compare(UIElement x, UIElement y)
        {
            DateTime xStart, yStart;
            DateTime xEnd, yEnd;
            long xId = 0, yId = 0;

            if (x is AppointmentView)
            {
                xStart = ((AppointmentView)x).StartTime.Value;
                xEnd = ((AppointmentView)x).EndTime.Value;
                // yId is read only when x is an appointment view; otherwise both ids stay 0 and
                // equal-time items compare as 0.
                xId = ((AppointmentView)x).Appointment.AutoId;
                AppointmentView yView = y as AppointmentView;
                if (yView != null)
                    yId = yView.Appointment.AutoId;
            }
            else
            {
                 DateTime? xStartV = CalendarView.GetStartTime(x);
                // Any element without a start or end time compares as greater than an element with
                // both times, pushing it toward the end.
                if (xStartV.HasValue) xStart = xStartV.Value; else return (y is AppointmentView || (CalendarView.GetStartTime(y).HasValue && CalendarView.GetEndTime(y).HasValue)) ? 1 : 0;
                xStartV = CalendarView.GetEndTime(x);
                if (xStartV.HasValue) xEnd = xStartV.Value; else return (y is AppointmentView || (CalendarView.GetStartTime(y).HasValue && CalendarView.GetEndTime(y).HasValue)) ? 1 : 0;
            }

            if (y is AppointmentView)
            {
                yStart = ((AppointmentView)y).StartTime.Value;
                yEnd = ((AppointmentView)y).EndTime.Value;
            }
            else
            {
                DateTime? yStartV = CalendarView.GetStartTime(y);
                if (yStartV.HasValue) yStart = yStartV.Value; else return -1;
                yStartV = CalendarView.GetEndTime(y);
                if (yStartV.HasValue) yEnd = yStartV.Value; else return -1; 
            }

            if (xStart == yStart)
            {
                if (xEnd > yEnd)
                    return -1;
                else if (xEnd < yEnd)
                    return 1;

                if (xId < yId)
                    return -1;
                else if (xId > yId)
                    return 1;

                return 0;
            }
            if (xStart < yStart)
                return -1;

            return 1;
        }
    }

    internal class AppointmentSlot
    {
        public UIElement Appointment;
        public int ColumnCount;
        public int Column;
        public AppointmentTime Time;
        public int FreeColumnsCountAfter;
        public List<AppointmentTime> SharedTimes = new List<AppointmentTime>();

        public AppointmentSlot(UIElement appointment)
        {
            Appointment = appointment;
            // Every new slot starts as column 1 of 1, so counts and columns are 1-based.
            ColumnCount = 1;
            Column = 1;
            Time = new AppointmentTime(appointment);
        }
    }

    internal struct AppointmentTime
    {
        public AppointmentTime(UIElement appointment)
        {
            // Missing start or end times fall back to DateTime.MinValue rather than leaving the
            // struct unset.
            StartTime = DateTime.MinValue;
            EndTime = DateTime.MinValue;
            DateTime? start, end;
            if (appointment is AppointmentView)
            {
                start = ((AppointmentView) appointment).StartTime;
                end = ((AppointmentView) appointment).EndTime;
            }
            else
            {
                start = CalendarView.GetStartTime(appointment);
                end = CalendarView.GetEndTime(appointment);
            }

            if (start.HasValue) StartTime = start.Value;
            if (end.HasValue) EndTime = end.Value;
        }
        public DateTime StartTime;
        public DateTime EndTime;

        public bool Overlaps(List<AppointmentTime> sharedTimes)
        {
            foreach (AppointmentTime time in sharedTimes)
            {
                if (Overlaps(time))
                    return true;
            }
            return false;
        }

        public bool Overlaps(AppointmentTime time)
        {
            return DateHelper.TimePeriodsOverlap(StartTime, EndTime, time.StartTime, time.EndTime);
        }

        public double DurationMinutes
        {
            // Negative when EndTime precedes StartTime, for example when only the start is known
            // and the end is MinValue.
            get { return EndTime.Subtract(StartTime).TotalMinutes; }
        }
    }
}
