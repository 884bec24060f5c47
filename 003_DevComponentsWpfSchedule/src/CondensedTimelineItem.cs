using System;
using System.Windows;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents a CondensedTimeline item.
    /// </summary>
    public class CondensedTimelineItem
    {
        #region Constructor
        /// <summary>
        /// Creates a new instance of the CondensedTimelineItem class.
        /// </summary>
        /// <param name="startTime">Item start time.</param>
        /// <param name="endTime">Item end time.</param>
        public CondensedTimelineItem(DateTime startTime, DateTime endTime)
        {
            // Id 0 and an empty color key mark items not tied to an appointment; an empty key
            // makes the timeline use the default line brush.
            StartTime = startTime;
            EndTime = endTime;

            AutoId = 0;
            ColorKey = "";
            Bounds = new Rect();
        }

        /// <summary>
        /// Creates a new instance of the CondensedTimelineItem class.
        /// </summary>
        /// <param name="startTime">Item start time.</param>
        /// <param name="endTime">Item end time.</param>
        /// <param name="autoId">Item id.</param>
        /// <param name="colorKey">Timeline color key.</param>
        public CondensedTimelineItem(DateTime startTime, DateTime endTime, long autoId, string colorKey)
        {
            StartTime = startTime;
            EndTime = endTime;
            AutoId = autoId;

            // Null keys are normalized to empty so lookups by ColorKey never see null.
            if (colorKey == null)
                colorKey = "";

            ColorKey = colorKey;
            Bounds = new Rect();
        }
        #endregion
        
        #region Public

        #region Overlaps

        /// <summary>
        /// Checks for overlap with other CondensedTimelineItem
        /// </summary>
        /// <param name="item">Timeline item to check for overlap.</param>
        /// <returns>True if the time periods overlap.</returns>
        public bool Overlaps(CondensedTimelineItem item)
        {
            // Overlap is decided by DateHelper.TimePeriodsOverlap.
            return DateHelper.TimePeriodsOverlap(StartTime, EndTime, item.StartTime, item.EndTime);
        }
        #endregion

        #endregion

        #region Fields
        /// <summary>
        /// Represents item start time.
        /// </summary>
        public DateTime StartTime;
        /// <summary>
        /// Represents item end time.
        /// </summary>
        public DateTime EndTime;
        
        /// <summary>
        /// Represents item id.
        /// </summary>
        public long AutoId;
        /// <summary>
        /// Represents item bounds.
        /// </summary>
        public Rect Bounds;
        /// <summary>
        /// Represents timeline color key.
        /// </summary>
        public string ColorKey = "";
        #endregion
    }
}
