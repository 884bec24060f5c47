/*
 * Orders condensed timeline items and holds the per-item layout record used to stack overlapping
 * items into rows. The comparer sorts by start time ascending, then puts the longer of two items
 * with the same start first, then breaks remaining ties by ascending AutoId. The connector sorts
 * each item list with it before the timeline lays the items out.
 */
using System;
using System.Collections.Generic;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Wraps one item with the 1-based column it is drawn in and a column count; both start at 1.
    /// The timeline's measure pass sizes its height from the largest ColumnCount, and its arrange
    /// pass offsets each bar by (Column - 1) rows.
    /// </summary>
    internal class CondensedItemSlot
    {
        public CondensedTimelineItem Item;
        public int ColumnCount;
        public int Column;
        public List<CondensedTimelineItem> SharedTimes = new List<CondensedTimelineItem>();

        public CondensedItemSlot(CondensedTimelineItem item)
        {
            Item = item;
            ColumnCount = 1;
            Column = 1;
        }

        public bool Overlaps(CondensedItemSlot item)
        {
            return Item.Overlaps(item.Item);
        }
        /// <summary>
        /// Returns true as soon as any listed item's period overlaps this slot's item, and false
        /// for an empty list.
        /// </summary>
        public bool Overlaps(List<CondensedTimelineItem> items)
        {
            foreach (CondensedTimelineItem myItem in items)
            {
                if (Item.Overlaps(myItem))
                    return true;
            }

            return false;
        }
    }

    internal class CondensedTimelineItemComparer : IComparer<CondensedTimelineItem>
    {
        #region IComparer<CondensedTimelineItem> Members

        public int Compare(CondensedTimelineItem x, CondensedTimelineItem y)
        {
            // A null x sorts before y, a null y sorts after x, and the same instance compares
            // equal before any times are read.
            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            if (x == y)
            {
                return 0;
            }

            DateTime xStart = x.StartTime;
            DateTime xEnd = x.EndTime;
            DateTime yStart = y.StartTime;
            DateTime yEnd = y.EndTime;

            // start as first priority
            if (xStart < yStart)
            {
                return -1;
            }

            if (xStart > yStart)
            {
                return 1;
            }

            // With equal starts the longer duration sorts first, so 9:00-11:00 comes before
            // 9:00-10:00; equal spans fall back to ascending AutoId.
            if (xStart == yStart)
            {
                TimeSpan xSpan = xEnd.Subtract(xStart);
                TimeSpan ySpan = yEnd.Subtract(yStart);

                // longest time after that...
                if (xSpan < ySpan)
                {
                    return 1;
                }
                if (xSpan > ySpan)
                {
                    return -1;
                }

                var xId = x.AutoId;
                var yId = y.AutoId;

                if (xId < yId)
                {
                    return -1;
                }

                if (xId > yId)
                {
                    return 1;
                }

                return 0;
            }

            return 0;
        }

        #endregion
    }
}
