/*
 * Lays appointment elements out as bars across a row of day columns, each bar on one line.
 * MeasureOverride sorts the children with StartTimeComparer, maps each to its clipped day columns
 * through GetDayColumns, and puts it on the lowest line that is free over all of those columns.
 * The lines are recorded in _Lines, and the tallest child sets the shared _LineHeight.
 * ArrangeOverride reads both, so it depends on a measure pass having run first. Changing
 * DisplayFromDate or DisplayNumberOfDays triggers a new measure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Lays out the all-day and multi-day appointments of the day and week views as bars over the
    /// day columns, stacking bars that share a day on separate lines.
    /// </summary>
    [DesignTimeVisible(false)]
    public class MultiDayAppointmentViewPanel : Panel
    {
        #region Properties
        public static readonly DependencyProperty DisplayFromDateProperty = DependencyProperty.Register("DisplayFromDate", typeof(DateTime),
            typeof(MultiDayAppointmentViewPanel), new FrameworkPropertyMetadata(DateTime.Today, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>Gets or sets the date of the first day column.</summary>
        public DateTime DisplayFromDate
        {
            get { return (DateTime)GetValue(DisplayFromDateProperty); }
            set { SetValue(DisplayFromDateProperty, value); }
        }

        public static readonly DependencyProperty DisplayNumberOfDaysProperty = DependencyProperty.Register("DisplayNumberOfDays", typeof(int),
            typeof(MultiDayAppointmentViewPanel), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.AffectsMeasure));
        /// <summary>Gets or sets the number of day columns.</summary>
        public int DisplayNumberOfDays
        {
            get { return (int)GetValue(DisplayNumberOfDaysProperty); }
            set { SetValue(DisplayNumberOfDaysProperty, value); }
        }
        #endregion

        #region Layout
        private readonly Dictionary<UIElement, int> _Lines = new Dictionary<UIElement, int>();

        /// <summary>
        /// Returns the first and last day column the element covers, clipped to the displayed
        /// days, or false when it covers none. An end exactly at midnight ends on the day before.
        /// </summary>
        private bool GetDayColumns(UIElement element, out int first, out int last)
        {
            AppointmentTime time = new AppointmentTime(element);
            DateTime from = DisplayFromDate.Date;
            // A DisplayNumberOfDays of zero or less counts as one column, so the range check and
            // later divisions never see zero days.
            int days = Math.Max(1, DisplayNumberOfDays);
            // Example: from 1 March, a start of 2 March 10:00 gives first 1, and an end of 4 March
            // 00:00 gives last 3. The midnight rule then drops last to 2, so the bar covers 2 and
            // 3 March.
            first = (int)Math.Floor(time.StartTime.Subtract(from).TotalDays);
            // An end before the start is treated as a zero-length span at the start.
            DateTime end = time.EndTime > time.StartTime ? time.EndTime : time.StartTime;
            last = (int)Math.Floor(end.Subtract(from).TotalDays);
            if (end > time.StartTime && end.TimeOfDay == TimeSpan.Zero)
                last--;
            if (last < first)
                last = first;
            // Elements wholly before or after the range report false. Others are clipped, e.g.
            // with 7 days a span of -2..9 becomes 0..6.
            if (last < 0 || first >= days)
                return false;
            first = Math.Max(0, first);
            last = Math.Min(days - 1, last);
            return true;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            int days = Math.Max(1, DisplayNumberOfDays);
            // Under unbounded width each column is infinitely wide, and the panel then reports a
            // width of 0.
            double dayWidth = double.IsPositiveInfinity(availableSize.Width) ? double.PositiveInfinity : availableSize.Width / days;
            List<UIElement> items = new List<UIElement>();
            foreach (UIElement element in InternalChildren)
                items.Add(element);
            items.Sort(new StartTimeComparer());

            // Each element takes the lowest line that is free over all of its days.
            _Lines.Clear();
            // occupied[line][d] marks day column d as taken on that line. A new line is added when
            // the search runs past the last one, so the search loop always ends.
            List<bool[]> occupied = new List<bool[]>();
            double lineHeight = 0;
            foreach (UIElement element in items)
            {
                int first, last;
                if (!GetDayColumns(element, out first, out last))
                {
                    // Out-of-range children are measured at zero size and get no entry in _Lines,
                    // so ArrangeOverride collapses them.
                    element.Measure(new Size());
                    continue;
                }
                AppointmentView view = element as AppointmentView;
                if (view != null)
                {
                    AppointmentTime time = new AppointmentTime(element);
                    // Tells the view whether its start lies at or after the first column and its
                    // end at or before the end of the last column.
                    view.StartTimeInView = time.StartTime >= DisplayFromDate.Date;
                    view.EndTimeInView = time.EndTime <= DisplayFromDate.Date.AddDays(days);
                }
                int line = 0;
                while (true)
                {
                    if (line == occupied.Count)
                        occupied.Add(new bool[days]);
                    bool free = true;
                    for (int d = first; d <= last && free; d++)
                        free = !occupied[line][d];
                    if (free)
                        break;
                    line++;
                }
                for (int d = first; d <= last; d++)
                    occupied[line][d] = true;
                _Lines[element] = line;

                // The width spans all covered columns, and the height is unbounded so the child's
                // desired height can feed the shared line height.
                element.Measure(new Size(dayWidth * (last - first + 1), double.PositiveInfinity));
                lineHeight = Math.Max(lineHeight, element.DesiredSize.Height);
            }
            _LineHeight = lineHeight;
            // Height is the line count times the tallest child, e.g. three lines of 20 give 60.
            return new Size(double.IsPositiveInfinity(availableSize.Width) ? 0 : availableSize.Width, occupied.Count * lineHeight);
        }
        private double _LineHeight;

        protected override Size ArrangeOverride(Size finalSize)
        {
            int days = Math.Max(1, DisplayNumberOfDays);
            double dayWidth = finalSize.Width / days;
            foreach (UIElement element in InternalChildren)
            {
                int first, last, line;
                // A child without a line from the last measure, or now outside the range, is
                // arranged to an empty rect.
                if (!_Lines.TryGetValue(element, out line) || !GetDayColumns(element, out first, out last))
                {
                    element.Arrange(new Rect());
                    continue;
                }
                // Column edges are rounded to whole pixels and inset by 1 on each side. E.g. width
                // 700 over 7 days: columns 1..2 give x 100 and right 300, arranged at 101 with
                // width 198.
                double x = Math.Round(first * dayWidth);
                double right = Math.Round((last + 1) * dayWidth);
                element.Arrange(new Rect(x + 1, line * _LineHeight, Math.Max(0, right - x - 2), _LineHeight));
            }
            return finalSize;
        }
        #endregion

        /// <summary>
        /// Returns the element at the point, relative to this panel, or null.
        /// </summary>
        public UIElement GetElementAt(Point p)
        {
            return PanelHelpers.GetElementAt(this, p);
        }
    }
}
