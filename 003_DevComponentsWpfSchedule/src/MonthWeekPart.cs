/*
 * Lays out and paints one seven-day row of the month view. The row has a day header strip across
 * the top, a side bar on the left showing the week's date range, seven day columns, appointment
 * and dated child elements stacked in lines inside those columns, and one "more" button per
 * column. Setting FirstDayOfWeek drives the content: it refreshes the header captions and per-day
 * appearances, rewrites the side bar text and raises MonthWeekContentQuery. MeasureOverride counts
 * how many items fall in each column and stores the largest count in _MaxLayoutLines, which
 * ArrangeOverride uses to size its per-column line arrays, so measure must run before arrange.
 * ArrangeOverride places sorted items first-fit into those lines, then OnRender draws day
 * backgrounds and separators and records the day bounds that GetDateAt hit-tests.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using DevComponents.WpfSchedule.Model;
using DevComponents.WpfSchedule.Extensions;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents a single week within the Month view.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class MonthWeekPart : Panel
    {
        #region Events

        /// <summary>
        /// Routed event will be raised to control header day controls content when month is changed.
        /// Event is directed to the owner MonthWeekPart that passes day header control as a source.
        /// </summary>
        public static readonly RoutedEvent MonthWeekContentQueryEvent = EventManager.RegisterRoutedEvent("MonthWeekContentQuery", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MonthWeekPart));

        /// <summary>
        /// Occurs when month week needs content for its day header controls.
        /// </summary>
        public event RoutedEventHandler MonthWeekContentQuery
        {
            // Handlers are kept in the element's routed-event handler store, so a delegate added
            // here is removed by passing the same delegate to remove.
            add
            {
                this.AddHandler(MonthWeekContentQueryEvent, value);
            }
            remove
            {
                this.RemoveHandler(MonthWeekContentQueryEvent, value);
            }
        }

        /// <summary>
        /// Raises MonthWeekContentQuery event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnMonthWeekContentQuery(RoutedEventArgs e)
        {
            // The event bubbles up from this part. OnFirstDayOfWeekChanged raises it with the side
            // bar as source, so an ancestor handler can set the side bar's content.
            this.RaiseEvent(e);
        }
        #endregion

        #region EffectiveStyle Property

        /// <summary>
        /// Identifies the MonthWeekPart.EffectiveStyle dependency property.
        /// </summary>
        private static readonly DependencyPropertyKey EffectiveStylePropertyKey = DependencyProperty.RegisterReadOnly("EffectiveStyle", typeof(eEffectiveScheduleStyle), typeof(MonthWeekPart), new UIPropertyMetadata(eEffectiveScheduleStyle.Office2007, OnEffectiveStyleChanged));
        /// <summary>
        /// Public read-only identifier. Only code holding the private key can change the value, and
        /// here that is the internal EffectiveStyle setter.
        /// </summary>
        public static readonly DependencyProperty EffectiveStyleProperty = EffectiveStylePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets effective schedule display style based on which style is active and style specified by
        /// ScheduleStyle property.
        /// </summary>
        public eEffectiveScheduleStyle EffectiveStyle
        {
            get { return (eEffectiveScheduleStyle)GetValue(EffectiveStyleProperty); }
            // The constructor and HandleVisualStyleChanged copy ScheduleColors.EffectiveStyle in
            // here, which fires OnEffectiveStyleChanged whenever the value differs.
            internal set { this.SetValue(EffectiveStylePropertyKey, value); }
        }

        /// <summary>
        /// Static metadata callback that forwards old and new values to the overridable instance
        /// method.
        /// </summary>
        private static void OnEffectiveStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthWeekPart monthWeekPart = o as MonthWeekPart;
            if (monthWeekPart != null)
                monthWeekPart.OnEffectiveStyleChanged((eEffectiveScheduleStyle)e.OldValue, (eEffectiveScheduleStyle)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the EffectiveStyle property changes.
        /// </summary>
        /// <param name="oldValue">Old value of EffectiveStyle property.</param>
        /// <param name="newValue">New value of EffectiveStyle property.</param>
        protected virtual void OnEffectiveStyleChanged(eEffectiveScheduleStyle oldValue, eEffectiveScheduleStyle newValue)
        {
            // Office2013 collapses the side bar, so measure and arrange give its width to the
            // day grid.
            if (newValue == eEffectiveScheduleStyle.Office2013)
            {
                _SideBar.Visibility = Visibility.Collapsed;
                // All three passes are invalidated because the side bar width feeds
                // MeasureOverride's content size, ArrangeOverride's content rectangle, and
                // OnRender's clip and column positions.
                this.InvalidateMeasure();
                this.InvalidateArrange();
                this.InvalidateVisual();
            }
            else if (_SideBar.Visibility != Visibility.Visible)
            {
                // Any style other than Office2013 restores the side bar, but only when it is not
                // already visible, so switching between two such styles causes no relayout.
                _SideBar.Visibility = Visibility.Visible;
                this.InvalidateMeasure();
                this.InvalidateArrange();
                this.InvalidateVisual();
            }
        }

        #endregion

        #region DisplaySelection

        /// <summary>
        /// Identifies the DisplaySelection dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplaySelectionProperty =
            DependencyProperty.Register("DisplaySelection", typeof(bool), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(true,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the flag indicating whether to display selection.
        /// </summary>
        public bool DisplaySelection
        {
            // OnRender reads this flag. When it is false, DateSelectionStart..DateSelectionEnd is
            // never painted with SelectionBackground, even if both are set.
            get { return (bool)GetValue(DisplaySelectionProperty); }
            set { SetValue(DisplaySelectionProperty, value); }
        }

        #endregion

        #region BorderBrush Property

        /// <summary>
        /// Identifies the BorderBrush dependency property.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Brush that draws the content border.
        /// </summary>
        public Brush BorderBrush
        {
            // OnRender draws the day backgrounds, column separators and the bottom and right lines
            // only when this brush is non-null. The constructor points it at a theme resource.
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }
        #endregion

        #region FirstDayOfWeek Property

        /// <summary>
        /// Identifies the FirstDayOfWeek dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstDayOfWeekProperty =
            DependencyProperty.Register("FirstDayOfWeek", typeof(DateTime), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(DateTime.MinValue,
                FrameworkPropertyMetadataOptions.AffectsRender, OnFirstDayOfWeekChanged, OnCoerceFirstDayOfWeek));

        /// <summary>
        /// Static coercion callback that forwards to the overridable instance method. Objects of
        /// any other type get their value back unchanged.
        /// </summary>
        private static object OnCoerceFirstDayOfWeek(DependencyObject o, object value)
        {
            MonthWeekPart monthWeekPart = o as MonthWeekPart;
            if (monthWeekPart != null)
                return monthWeekPart.OnCoerceFirstDayOfWeek((DateTime)value);

            return value;
        }

        private static void OnFirstDayOfWeekChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthWeekPart monthWeekPart = o as MonthWeekPart;
            if (monthWeekPart != null)
                monthWeekPart.OnFirstDayOfWeekChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when the value of the FirstDayOfWeek property is being coerced.
        /// </summary>
        /// <param name="value">Input value.</param>
        /// <returns>Coerced value.</returns>
        protected virtual DateTime OnCoerceFirstDayOfWeek(DateTime value)
        {
            // Drops the time of day, so a value of 14:30 on some date coerces to midnight of that
            // date. The header, side bar and hit-testing then step from midnight in whole days.
            value = value.Date;
            return value;
        }

        /// <summary>
        /// Re-applies the header captions and per-day appearances for the current FirstDayOfWeek.
        /// It does not touch the side bar text or raise MonthWeekContentQuery.
        /// </summary>
        internal void UpdateDayHeader()
        {
            UpdateDayHeader(FirstDayOfWeek);
        }
        /// <summary>
        /// Starts one day before newValue because each SetHeaderDayContent call advances d before
        /// using it. After seven calls d is the seventh displayed day, for example newValue Mar 29
        /// gives d = Apr 4. The owner key of the enclosing month view, if any, selects
        /// owner-specific day appearances.
        /// </summary>
        private DateTime UpdateDayHeader(DateTime newValue)
        {
            CalendarView view = GetCalendarView();
            MonthCalendarView monthView = GetMonthView();
            string ownerKey = null;
            if (monthView != null)
                ownerKey = monthView.DisplayedOwnerKey;
            DateTime d = newValue.AddDays(-1);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day1ContentProperty, ownerKey, 0);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day2ContentProperty, ownerKey, 1);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day3ContentProperty, ownerKey, 2);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day4ContentProperty, ownerKey, 3);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day5ContentProperty, ownerKey, 4);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day6ContentProperty, ownerKey, 5);
            SetHeaderDayContent(ref d, view, _Header, MonthWeekPartHeader.Day7ContentProperty, ownerKey, 6);
            return d;
        }

        /// <summary>
        /// One appearance holder per column, with index 0..6 matching header slots Day1..Day7.
        /// SetHeaderDayContent binds or clears their Background, BorderBrush and BorderThickness,
        /// and OnRender paints each column from them.
        /// </summary>
        private SingleDayAppearance[] _SingleDayAppearance = new SingleDayAppearance[] { new SingleDayAppearance(), new SingleDayAppearance(), new SingleDayAppearance(), new SingleDayAppearance(), new SingleDayAppearance(), new SingleDayAppearance(), new SingleDayAppearance() };
        /// <summary>
        /// Advances date by exactly one day and fills one header slot. It binds a HeaderTemplate
        /// from the matching MonthDayAppearance when one exists, otherwise it sets a text caption.
        /// The caller's seven-call sequence relies on every call moving date forward by one day.
        /// </summary>
        private void SetHeaderDayContent(ref DateTime date, CalendarView view, MonthWeekPartHeader header, DependencyProperty property, string ownerKey, int dayIndex)
        {
            DateTime newDate = date.AddDays(1);
            MonthDayAppearance dayAppearance = null;
            // Without an enclosing CalendarView no appearance is looked up, so every slot gets a
            // text caption and its appearance values are cleared.
            if (view != null)
                dayAppearance = view.ViewDisplayCustomizations.MonthDayAppearances.GetAppearanceFor(newDate, ownerKey);
            if (dayAppearance != null && dayAppearance.HeaderTemplate != null)
            {
                if (DependencyExtensions.IsUnsetValue(property, header, true))
                    header.ClearValue(property);
                header.Bind(property, dayAppearance, "HeaderTemplate", BindingMode.OneWay);
                // The template branch advances date itself because GetHeaderDayContent, which
                // would otherwise do it, is not called here.
                date = newDate;
            }
            else
            {
                if (DependencyExtensions.IsUnsetValue(property, header, true))
                    header.ClearValue(property);
                // GetHeaderDayContent both builds the caption and advances date through the ref
                // parameter.
                header.SetValue(property, GetHeaderDayContent(ref date));
            }

            SingleDayAppearance a = _SingleDayAppearance[dayIndex];
            // With an appearance, its brushes and thickness are bound one way, so later edits to
            // that MonthDayAppearance reach OnRender. Without one, any value still present is
            // cleared, so a column does not keep colors from an earlier FirstDayOfWeek.
            if (dayAppearance != null)
            {
                a.Bind(SingleDayAppearance.BackgroundProperty, dayAppearance, "Background", BindingMode.OneWay);
                a.Bind(SingleDayAppearance.BorderBrushProperty, dayAppearance, "BorderBrush", BindingMode.OneWay);
                a.Bind(SingleDayAppearance.BorderThicknessProperty, dayAppearance, "BorderThickness", BindingMode.OneWay);
            }
            else
            {
                if (!DependencyExtensions.IsUnsetValue(SingleDayAppearance.BackgroundProperty, a, true))
                    a.ClearValue(SingleDayAppearance.BackgroundProperty);
                if (!DependencyExtensions.IsUnsetValue(SingleDayAppearance.BorderBrushProperty, a, true))
                    a.ClearValue(SingleDayAppearance.BorderBrushProperty);
                if (!DependencyExtensions.IsUnsetValue(SingleDayAppearance.BorderThicknessProperty, a, true))
                    a.ClearValue(SingleDayAppearance.BorderThicknessProperty);
            }
        }

        /// <summary>
        /// Called when the value of the FirstDayOfWeek property changes.
        /// </summary>
        /// <param name="oldValue">Old value of FirstDayOfWeek property.</param>
        /// <param name="newValue">New value of FirstDayOfWeek property.</param>
        protected virtual void OnFirstDayOfWeekChanged(DateTime oldValue, DateTime newValue)
        {
            // The returned date is the last day shown in the header and supplies the end of the
            // side bar range.
            DateTime d = UpdateDayHeader(newValue);

            // With an English culture, a week within one month reads "Mar 3 - 9". A week crossing
            // months names both months, as in "Mar 29 - Apr 4".
            if (d.Month == newValue.Month)
                _SideBar.Content = GetThreeLetterMonth(newValue) + " " + newValue.Day + " - " + d.Day;
            else
                _SideBar.Content = GetThreeLetterMonth(newValue) + " " + newValue.Day + " - " + GetThreeLetterMonth(d) + " " + d.Day;

            // The event is raised after the default caption is set, so a handler that replaces the
            // side bar content overrides that text.
            RoutedEventArgs e = new RoutedEventArgs(MonthWeekContentQueryEvent, _SideBar);
            OnMonthWeekContentQuery(e);

            // Makes the next ArrangeOverride call UpdateCurrentTimeMarker once, after the new week
            // has been laid out.
            _IsFirst = true;
        }

        /// <summary>
        /// Steps date forward one day and returns its caption. The caption is only the day number,
        /// unless the step crossed into a new month, in which case the abbreviated month is
        /// prepended. For example, Jan 31 steps to Feb 1 and gives "Feb 1", while Feb 1 steps to
        /// Feb 2 and gives "2". The first slot therefore shows a month name only when
        /// FirstDayOfWeek is the first of a month.
        /// </summary>
        private string GetHeaderDayContent(ref DateTime date)
        {
            string content = "";
            DateTime result = date.AddDays(1);
            if (result.Month != date.Month)
                content = GetThreeLetterMonth(result) + " " + result.Day;
            else
                content = result.Day.ToString();

            date = result;
            return content;
        }

        /// <summary>
        /// Month names come from ScheduleSettings' active culture, not from the thread culture.
        /// </summary>
        private string GetThreeLetterMonth(DateTime date)
        {
            return ScheduleSettings.GetActiveCulture().DateTimeFormat.GetAbbreviatedMonthName(date.Month);
        }
        /// <summary>
        /// Gets or sets the date value that indicates first day of week to display.
        /// </summary>
        public DateTime FirstDayOfWeek
        {
            // With the shown coercion the stored value has no time part. It stays
            // DateTime.MinValue until it is set.
            get { return (DateTime)GetValue(FirstDayOfWeekProperty); }
            set { SetValue(FirstDayOfWeekProperty, value); }
        }
        #endregion

        #region DateSelectionStart Property

        /// <summary>
        /// Identifies the DateSelectionStart dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof(DateTime?), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the starting date for selection.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            // OnRender highlights a day when its midnight lies between start and end inclusive,
            // and only when both are set. For example, a start of Mar 3 10:00 does not highlight
            // Mar 3, because Mar 3 00:00 is earlier.
            get { return (DateTime?)GetValue(DateSelectionStartProperty); }
            set { SetValue(DateSelectionStartProperty, value); }
        }

        #endregion

        #region DateSelectionEnd Property

        /// <summary>
        /// Identifies the DateSelectionEnd dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof(DateTime?), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the ending date for selection.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            // The upper bound is inclusive and is compared against each day's midnight, so an end
            // of Mar 5 00:00 still highlights Mar 5.
            get { return (DateTime?)GetValue(DateSelectionEndProperty); }
            set { SetValue(DateSelectionEndProperty, value); }
        }

        #endregion

        #region SelectionBackground Property

        /// <summary>
        /// Identifies the SelectionBackground dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionBackgroundProperty =
            DependencyProperty.Register("SelectionBackground", typeof(Brush), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the background color used to highlight date selection. Selection is only highlighted if current
        /// Date Selection start/end is in the range of the displayed month week.
        /// </summary>
        public Brush SelectionBackground
        {
            // When this is null no selection is painted, and days fall through to the inactive or
            // appearance backgrounds.
            get { return (Brush)GetValue(SelectionBackgroundProperty); }
            set { SetValue(SelectionBackgroundProperty, value); }
        }

        #endregion

        #region InactiveDayBackground Property

        /// <summary>
        /// Identifies the InactiveDayBackground dependency property.
        /// </summary>
        public static readonly DependencyProperty InactiveDayBackgroundProperty =
            DependencyProperty.Register("InactiveDayBackground", typeof(Brush), typeof(MonthWeekPart),
                new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the Brush used to set background of the days in the week that do not fall within the current month.
        /// </summary>
        public Brush InactiveDayBackground
        {
            // Applied to days that IsDateInactive reports. A per-day appearance Background takes
            // precedence over this brush on those days.
            get { return (Brush)GetValue(InactiveDayBackgroundProperty); }
            set { SetValue(InactiveDayBackgroundProperty, value); }
        }
        #endregion

        /// <summary>
        /// Header strip owned directly by this part. It is not in InternalChildren, so
        /// VisualChildrenCount, GetVisualChild and LogicalChildren add it by hand.
        /// </summary>
        private MonthWeekPartHeader _Header;
        /// <summary>
        /// Left side bar, owned the same way as the header. OnFirstDayOfWeekChanged sets its
        /// caption, and its Visibility decides whether layout reserves its width.
        /// </summary>
        private MonthWeekPartSideBar _SideBar;
        /// <summary>
        /// Assigned through the internal MonthCalendarView property. IsDateInactive compares days
        /// against its StartDate, which is separate from the visual-tree lookup in GetMonthView.
        /// </summary>
        private MonthCalendarView _MonthCalendarView;
        /// <summary>
        /// One button per day column. A button's index is its column, which ArrangeOverride uses to
        /// position it and the click handler uses to pick a date.
        /// </summary>
        private List<Button> _MoreAppointmentsButton = new List<Button>();
        /// <summary>
        /// Set again on each FirstDayOfWeek change and cleared by the next ArrangeOverride, which
        /// then refreshes the today marker.
        /// </summary>
        private bool _IsFirst = true;

        public MonthWeekPart()
        {
            // A resource reference rather than a fixed brush, so the border color follows changes
            // to the ScheduleColors resource.
            this.SetResourceReference(MonthWeekPart.BorderBrushProperty, new ComponentResourceKey(typeof(ScheduleColors), ScheduleColors.MonthWeekDayBorder));

            _Header = new MonthWeekPartHeader();
            _Header.IsWeekHeader = true;
            // Registered as both a visual and a logical child outside InternalChildren. Its visual
            // index is placed right after the panel's own children.
            this.AddVisualChild(_Header);
            this.AddLogicalChild(_Header);

            _SideBar = new MonthWeekPartSideBar();
            this.AddVisualChild(_SideBar);
            this.AddLogicalChild(_SideBar);

            // Seven buttons, one per column. They start Hidden rather than Collapsed, so they are
            // still measured and arranged and only their visibility changes.
            for (int i = 0; i < 7; i++)
            {
                Button moreButton = new Button();
                moreButton.SetResourceReference(Button.StyleProperty, new ComponentResourceKey(typeof(CalendarView), "MonthDayMoreAppointmentsButton"));
                moreButton.Visibility = Visibility.Hidden;
                _MoreAppointmentsButton.Add(moreButton);
                moreButton.Click += new RoutedEventHandler(MoreAppointmentsButtonClick);
                this.AddVisualChild(moreButton);
                this.AddLogicalChild(moreButton);
            }

            // ClipToBounds cuts off items stacked below the bottom of the row, and the more
            // buttons signal that overflow instead.
            this.SnapsToDevicePixels = true;
            this.ClipToBounds = true;

            // Subscribes to global visual style changes and then copies the current style, so a
            // part created after a change starts with the right style.
            ScheduleColors.VisualStyleChanged.AddHandler(new WeakEventHandler<EventArgs>(HandleVisualStyleChanged));
            EffectiveStyle = ScheduleColors.EffectiveStyle;
        }

        /// <summary>
        /// Pushes the new global style through the EffectiveStyle setter, which in turn adjusts the
        /// side bar in OnEffectiveStyleChanged.
        /// </summary>
        private void HandleVisualStyleChanged(object sender, EventArgs e)
        {
            this.EffectiveStyle = ScheduleColors.EffectiveStyle;
        }
        #region Rendering

        #region Measure

        /// <summary>
        /// Children added through the panel go into a MonthWeekPartUIElementCollection created with
        /// this part as its owner.
        /// </summary>
        protected override UIElementCollection CreateUIElementCollection(FrameworkElement logicalParent)
        {
            return new MonthWeekPartUIElementCollection(this, logicalParent);
        }

        /// <summary>
        /// Subtracted from item widths in measure and arrange. While it is 0, an item's width
        /// equals its full column span, so day colors reach the right edge of the day box.
        /// </summary>
        private int ContentPadding
        {
            // No padding when showing different colors so that color extends to the right edge of day box
            get { return 0; }
        }

        /// <summary>
        /// The side bar is measured first because its desired width is taken off the width given to
        /// the header and to the day grid.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (_SideBar.Visibility != Visibility.Collapsed)
                _SideBar.Measure(availableSize);

            // The order of items does not affect measuring. The sorted list is reused here so that
            // both passes see the same sequence.
            List<UIElement> items = this.GetSortedChildrenList();

            Size contentSize;

            // With unbounded width the header is measured against infinity, since subtracting the
            // side bar would still leave infinity.
            if (!double.IsPositiveInfinity(availableSize.Width))
            {
                Size sizeToMeasure = availableSize;
                if (_SideBar.Visibility != Visibility.Collapsed)
                    sizeToMeasure.Width -= _SideBar.DesiredSize.Width;
                _Header.Measure(sizeToMeasure);
            }
            else
                _Header.Measure(availableSize);

            // The day grid size is the available size minus the side bar width (rounded up) and
            // minus the header height (rounded up), each floored at zero. For example, 707 wide
            // with a 20.3 px side bar gives 707 − 21 = 686, so each day is 98 px.
            contentSize = new Size(
                Math.Max(0, availableSize.Width - Math.Ceiling((_SideBar.Visibility == Visibility.Collapsed ? 0 : _SideBar.DesiredSize.Width))),
                Math.Max(0, availableSize.Height - Math.Ceiling(_Header.DesiredSize.Height)));

            // If the grid is under 7 px in either direction, items are not measured and the base
            // panel measure is returned. In that case _MaxLayoutLines keeps its previous value.
            if (contentSize.Width < 7 || contentSize.Height < 7)
                return base.MeasureOverride(availableSize);

            // Fractional column width. Item widths are whole multiples of it, for example a 3-day
            // span at 98 px gives 294.
            double dayWidth = contentSize.Width / 7.0;
            DateTime startDay = this.FirstDayOfWeek;
            // Let's be really safe here, sometimes 23:59.999 overflows to the next day no matter what..
            DateTime endDay = startDay.Date.AddDays(6.5).EndOfDay();

            // In order to efficiently layout items on the grid we will maintain track of the number of fully lay out items in each column
            // of the day layout grid. This will help us to figure out how to lay out day that span multiple days quickly.
            int[] layoutLines = new int[7];

            foreach (UIElement elem in items)
            {
                // Special case for appointment with regular template since it has a different way of showing the "is in view bits".
                if (elem is AppointmentView)
                {
                    AppointmentView view = elem as AppointmentView;

                    // StartTimeInView is true when the appointment starts on or after
                    // FirstDayOfWeek. EndTimeInView is true when it ends by endDay, meaning it
                    // does not continue into the next week.
                    if (view.StartTime != null)
                        view.StartTimeInView = view.StartTime >= FirstDayOfWeek;
                    if (view.EndTime != null)
                        view.EndTimeInView = view.EndTime <= endDay;

                    // A span of 0, such as an appointment missing a start or end time, leaves the
                    // view unmeasured and uncounted.
                    int dayspan = GetDaySpan(view);
                    if (dayspan > 0)
                    {
                        // The width equals the span's column width. ContentPadding is subtracted
                        // for each edge that begins or ends inside this week.
                        Size measureSize = new Size(dayspan * dayWidth, contentSize.Height);
                        if (view.StartTime >= startDay)
                            measureSize.Width = Math.Max(1, measureSize.Width - this.ContentPadding);
                        if (view.EndTime <= endDay)
                            measureSize.Width = Math.Max(1, measureSize.Width - this.ContentPadding);
                        view.Measure(measureSize);

                        // An appointment that started in an earlier week begins counting from the
                        // week's first column.
                        DateTime startMeasureTime = view.StartTime.Value;
                        if (startMeasureTime < this.FirstDayOfWeek)
                            startMeasureTime = startDay;

                        // Column index of the first visible day. Every covered column's counter is
                        // incremented, so layoutLines[k] ends up as the number of items covering
                        // column k.
                        int i = (int)startMeasureTime.Date.Subtract(this.FirstDayOfWeek.Date).TotalDays;
                        for (int j = 0; j < dayspan; j++)
                            layoutLines[j + i]++;
                    }
                }
                // To handle additional items that are rendered below the regular appointments
                else if (HasDateAssigned(elem))
                {
                    // Elements with attached CalendarView start and end times follow the same span
                    // rules as appointments. A zero span is measured against the whole grid and is
                    // not counted.
                    int dayspan = GetDaySpan(elem);
                    if (dayspan == 0)
                    {
                        elem.Measure(contentSize);
                        continue;
                    }
                    Size measureSize = new Size(dayspan * dayWidth, contentSize.Height);
                    if (CalendarView.GetStartTime(elem) >= startDay)
                        measureSize.Width = Math.Max(1, measureSize.Width - this.ContentPadding);
                    if (CalendarView.GetEndTime(elem) <= endDay)
                        measureSize.Width = Math.Max(1, measureSize.Width - this.ContentPadding);
                    elem.Measure(measureSize);

                    DateTime startMeasureTime = CalendarView.GetStartTime(elem).Value;
                    if (startMeasureTime < this.FirstDayOfWeek)
                        startMeasureTime = startDay;

                    int i = (int)startMeasureTime.Date.Subtract(this.FirstDayOfWeek.Date).TotalDays;
                    for (int j = 0; j < dayspan; j++)
                        layoutLines[j + i]++;
                }
                // This element does not follow the same rules or appointment view such as span multiple days or adding additional "more" button
                // so we handle it as generic element
                else
                    elem.Measure(contentSize);
            }


            // The busiest column sets the line count. For example, counts {2,3,1,0,0,0,0} give 3
            // lines for every column.
            int maxLayoutLines = 0;
            for (int i = 0; i < layoutLines.Length; i++)
                maxLayoutLines = Math.Max(maxLayoutLines, layoutLines[i]);
            // ArrangeOverride sizes each column's line array with this value, so it must be
            // produced by a measure before the next arrange.
            _MaxLayoutLines = maxLayoutLines;

            // Buttons are measured against the whole grid. ArrangeOverride uses only their desired
            // size to place them at each column's bottom-right corner.
            foreach (Button more in _MoreAppointmentsButton)
                more.Measure(contentSize);

            Size desiredSize = availableSize;
            // An unbounded dimension falls back to side bar plus header. The height uses 16 in
            // place of the side bar height when the side bar is collapsed.
            if (double.IsPositiveInfinity(desiredSize.Width))
                desiredSize.Width = Math.Ceiling(((_SideBar.Visibility == Visibility.Collapsed ? 0 : _SideBar.DesiredSize.Width) + _Header.DesiredSize.Width));
            if (double.IsPositiveInfinity(desiredSize.Height))
                desiredSize.Height = Math.Ceiling(((_SideBar.Visibility == Visibility.Collapsed ? 16 : _SideBar.DesiredSize.Height) + _Header.DesiredSize.Height));

            return desiredSize;
        }

        /// <summary>
        /// True only when both attached times are set. Such elements go through span-based
        /// measuring and line placement, while all others get the whole grid.
        /// </summary>
        private bool HasDateAssigned(UIElement item)
        {
            return (CalendarView.GetStartTime(item) != null && CalendarView.GetEndTime(item) != null);
        }

        /// <summary>
        /// Counts the columns an item covers in this week. The start date is clipped to
        /// FirstDayOfWeek and the end to the week's last second. An end with any hour, minute or
        /// second is extended to EndOfDay, and the day difference is then rounded up. For example,
        /// in a week starting Mar 3, Mar 4 09:00 to Mar 6 00:00 gives Mar 4 to Mar 6, which is 2
        /// columns.
        /// </summary>
        private int GetDaySpan(UIElement elem)
        {
            DateTime startDate;
            DateTime endDate;
            if (elem is AppointmentView)
            {
                if (((AppointmentView)elem).StartTime != null && ((AppointmentView)elem).EndTime != null)
                {
                    startDate = ((AppointmentView)elem).StartTime.Value;
                    endDate = ((AppointmentView)elem).EndTime.Value;
                }
                else
                    return 0;
            }
            else
            {
                DateTime? start = CalendarView.GetStartTime(elem);
                if (start != null)
                    startDate = start.Value;
                else
                    return 0;

                DateTime? end = CalendarView.GetEndTime(elem);
                if (end != null)
                    endDate = end.Value;
                else
                    return 0;
            }

            // Holds the last second of the displayed week: FirstDayOfWeek's date plus seven days,
            // minus one second.
            DateTime weekStartDate = this.FirstDayOfWeek.Date.AddDays(7);
            weekStartDate = weekStartDate.AddSeconds(-1);

            // Only the date of the start is kept, so an item starting at 09:00 occupies its whole
            // first column.
            DateTime viewStartDate = startDate.Date < this.FirstDayOfWeek.Date ? this.FirstDayOfWeek.Date : startDate.Date;
            DateTime viewEndDate = endDate > weekStartDate ? weekStartDate : endDate;
            if (viewEndDate.Hour > 0 || viewEndDate.Minute > 0 || viewEndDate.Second > 0)
                viewEndDate = viewEndDate.EndOfDay();

            return (int)Math.Ceiling(viewEndDate.Subtract(viewStartDate).TotalDays);
        }

        #endregion

        #region Arrange
        /// <summary>
        /// Largest per-column item count from the last full measure. It sets the number of lines
        /// each column gets in arrange.
        /// </summary>
        private int _MaxLayoutLines;
        /// <summary>
        /// A [column][line] grid rebuilt on every arrange. Y is a line's top offset within the day
        /// grid, Occupied marks a taken slot, and Bottom records where the item on the last line
        /// ends.
        /// </summary>
        private List<DayLayoutLine[]> _LayoutLines;
        /// <summary>
        /// Set by GetViewRectangle when a line's top moves after that line was already in use,
        /// which triggers a second placement pass.
        /// </summary>
        private bool _NeedsSecondArrangePass;
        /// <summary>
        /// Arranges the header and side bar with a one-pixel overlap so their borders line up with
        /// the grid, then places items first-fit into lines, column by column.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Build Layout lines
            _LayoutLines = new List<DayLayoutLine[]>(
            new DayLayoutLine[][] {
                new DayLayoutLine[_MaxLayoutLines], new DayLayoutLine[_MaxLayoutLines],
                new DayLayoutLine[_MaxLayoutLines], new DayLayoutLine[_MaxLayoutLines],
                new DayLayoutLine[_MaxLayoutLines], new DayLayoutLine[_MaxLayoutLines],
                new DayLayoutLine[_MaxLayoutLines] });

            // We need to round the actual arrange values to whole numbers, otherwise it causes renderings artifacts
            Size headerSize = new Size(Math.Round(_Header.DesiredSize.Width), Math.Round(_Header.DesiredSize.Height));
            // Rounded like the header size, so the header, side bar and grid meet on whole pixels.
            Size sideBarSize = new Size(Math.Round(_SideBar.DesiredSize.Width), Math.Round(_SideBar.DesiredSize.Height));
            if (_SideBar.Visibility != Visibility.Collapsed)
            {
                // The header starts one pixel left of the side bar's right edge and the side bar
                // one pixel above the header's bottom, so each shares its border line with its
                // neighbor.
                _Header.Arrange(new Rect(sideBarSize.Width - 1, 0, finalSize.Width - sideBarSize.Width + 1, headerSize.Height));
                _SideBar.Arrange(new Rect(0, headerSize.Height - 1, sideBarSize.Width, finalSize.Height - headerSize.Height + 1));
            }
            else
            {
                // A collapsed side bar contributes no width: the header and the grid start at x 0.
                sideBarSize = new Size();
                _Header.Arrange(new Rect(0, 0, finalSize.Width, headerSize.Height));
            }

            // The grid is one pixel narrower than the remaining width, which leaves the last pixel
            // column for the right line drawn in OnRender.
            Rect contentRect = new Rect(sideBarSize.Width, headerSize.Height, Math.Max(0, finalSize.Width - sideBarSize.Width - 1), Math.Max(0, finalSize.Height - headerSize.Height));

            // Get children items in the view and arrange it..
            List<UIElement> items = this.GetSortedChildrenList();
            // Limits the loop to two passes even if the second pass moves lines again.
            int layoutLoops = 0;
            _NeedsSecondArrangePass = false;
            // The first pass can push a line's Y down after an item already sat at the old Y. The
            // second pass resets occupancy but keeps those Y offsets, then re-places every item.
            do
            {
                if (_NeedsSecondArrangePass)
                {
                    // Nothing occupied on second pass
                    for (int i = 0; i < _LayoutLines.Count; i++)
                    {
                        for (int j = 0; j < _LayoutLines[i].Length; j++)
                            _LayoutLines[i][j].Occupied = false;
                    }
                }
                // Items come sorted by start date and then by longer duration first, so multi-day
                // items claim upper lines before single-day ones.
                foreach (UIElement elem in items)
                {
                    if (elem is AppointmentView)
                    {
                        AppointmentView view = elem as AppointmentView;
                        // An empty rectangle means no line was free across the item's whole span,
                        // so the item is skipped without an Arrange call.
                        Rect viewRect = GetViewRectangle(view, contentRect);
                        if (viewRect.IsEmpty)
                            continue;

                        view.Arrange(viewRect);
                    }
                    else if (HasDateAssigned(elem))
                    {
                        Rect viewRect = GetViewRectangle(elem, contentRect);
                        if (viewRect.IsEmpty)
                            continue;

                        elem.Arrange(viewRect);
                    }
                    else
                        elem.Arrange(contentRect);

                    // With no grid height left, the remaining items of this pass are not arranged.
                    if (contentRect.Height <= 0)
                        break;
                }
                // Counts passes for the two-pass limit in the loop condition.
                layoutLoops++;
            }
            while (_NeedsSecondArrangePass && layoutLoops < 2);

            // Render More Appointment buttons
            for (int i = 0; i < _MoreAppointmentsButton.Count; i++)
            {
                Button button = _MoreAppointmentsButton[i];
                Size moreSize = button.DesiredSize;
                // Places the button at column i's bottom-right corner, one pixel left of the next
                // column: x = grid left + width/7·(i+1) − button width − 1. For example, with the
                // grid at 21, 686 wide, i = 0 and a 12 px button, x = 21 + 98 − 12 − 1 = 106.
                Rect rcView = new Rect((contentRect.X + (contentRect.Width / 7) * (i + 1)) - moreSize.Width - 1, contentRect.Bottom - moreSize.Height, moreSize.Width, moreSize.Height);
                button.Arrange(rcView);
                // A new black brush is assigned on every arrange, replacing any foreground the
                // button style sets.
                button.Foreground = new SolidColorBrush(Colors.Black);
                // The button shows when the last line of the column starts or ends below the
                // content height.
                if (_LayoutLines[i].Length > 0 && Math.Max(_LayoutLines[i][_LayoutLines[i].Length - 1].Y, _LayoutLines[i][_LayoutLines[i].Length - 1].Bottom) > contentRect.Height)
                    button.Visibility = Visibility.Visible;
                else
                    button.Visibility = Visibility.Hidden;
            }

            // Runs once after each FirstDayOfWeek change, when the header has been arranged for
            // the new week.
            if (_IsFirst)
            {
                _IsFirst = false;
                this.UpdateCurrentTimeMarker();
            }

            // The base implementation returns finalSize, so the part takes all the space it was
            // given.
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Appointments missing either time get an empty rectangle. A start before the week is
        /// moved to the week's first date.
        /// </summary>
        private Rect GetViewRectangle(AppointmentView view, Rect contentRect)
        {
            if (view.StartTime == null || view.EndTime == null)
                return Rect.Empty;

            DateTime start = view.StartTime.Value < this.FirstDayOfWeek ? this.FirstDayOfWeek.Date : view.StartTime.Value.Date;
            int totalDays = GetDaySpan(view);

            return GetViewRectangle(view, contentRect, start, totalDays);
        }

        /// <summary>
        /// Elements missing either attached time get the whole grid. A start before the week is
        /// moved to the week's first date.
        /// </summary>
        private Rect GetViewRectangle(UIElement elem, Rect contentRect)
        {
            DateTime startDate;
            DateTime endDate;
            DateTime? start = CalendarView.GetStartTime(elem);
            if (start != null)
                startDate = start.Value;
            else
                return contentRect;

            DateTime? end = CalendarView.GetEndTime(elem);
            if (end != null)
                endDate = end.Value;
            else
                return contentRect;

            if (startDate < this.FirstDayOfWeek)
                startDate = this.FirstDayOfWeek.Date;

            int totalDays = GetDaySpan(elem);

            return GetViewRectangle(elem, contentRect, startDate, totalDays);
        }
        /// <summary>
        /// First fit: scans lines from the top of the starting column and takes the first line
        /// index that is free in every covered column. The rectangle's x is floor(posX·dayWidth),
        /// its width is floor(dayWidth·span), and its height is the item's desired height. For
        /// example, with dayWidth 98, posX 2 and span 3, x is 196 and width is 294.
        /// </summary>
        private Rect GetViewRectangle(UIElement view, Rect contentRect, DateTime start, int totalDays)
        {
            double dayWidth = contentRect.Width / 7.0;

            // Column offset from FirstDayOfWeek. start is already clipped to the week, so for an
            // item starting before the week this is 0.
            int posX = (int)start.Date.Subtract(this.FirstDayOfWeek.Date).TotalDays;
            for (int i = 0; i < _LayoutLines[posX].Length; i++)
            {
                bool full = true;
                for (int j = posX; j < posX + totalDays; j++)
                {
                    if (_LayoutLines[j][i].Occupied)
                    {
                        full = false;
                        break;
                    }
                }

                if (full)
                {
                    Rect rcView = new Rect(
                        contentRect.X + (Math.Floor(posX * dayWidth)),
                        contentRect.Y + _LayoutLines[posX][i].Y,
                        Math.Max(0, (Math.Floor(dayWidth * totalDays))),
                        Math.Max(0, view.DesiredSize.Height));
                    rcView.Width = Math.Max(0, rcView.Width - this.ContentPadding);

                    // Marks the slot taken in each covered column and pushes the next line's top
                    // to at least this line's top plus the item height, rounded up. As a result,
                    // each column's next line begins below the tallest item on the line above.
                    for (int j = posX; j < posX + totalDays; j++)
                    {
                        _LayoutLines[j][i].Occupied = true;
                        // The last line has no successor, so its Bottom records where the item
                        // ends. The more-button check compares that value against the grid height.
                        if (i + 1 < _LayoutLines[posX].Length)
                        {
                            // See if someone else trimmed this line back, if not, do so now!
                            double originalY = _LayoutLines[j][i + 1].Y;
                            _LayoutLines[j][i + 1].Y = Math.Ceiling(Math.Max(_LayoutLines[j][i + 1].Y, _LayoutLines[j][i].Y + rcView.Height));
                            // If the next line already had a positive Y and it moved, items placed
                            // earlier on that line now overlap, so a second pass is requested.
                            if (originalY > 0 && originalY != _LayoutLines[j][i + 1].Y)
                                _NeedsSecondArrangePass = true;
                        }
                        else
                            _LayoutLines[j][i].Bottom = _LayoutLines[j][i].Y + rcView.Height;
                    }

                    return rcView;
                }
            }

            // Returned when no line has room across the whole span. The caller then skips
            // arranging the item.
            return Rect.Empty;
        }

        /// <summary>
        /// Copies InternalChildren only, so the header, side bar and buttons are never sorted or
        /// placed here, then sorts the copy for measure and arrange.
        /// </summary>
        private List<UIElement> GetSortedChildrenList()
        {
            // First collect items in list...
            List<UIElement> items = new List<UIElement>(this.InternalChildren.Count);
            foreach (UIElement view in this.InternalChildren)
                items.Add(view);

            // Sort items based on the span...
            items.Sort(GetMultiDaySorter());
            return items;
        }
        private IComparer<UIElement> GetMultiDaySorter()
        {
            return new MultiDaySorter();
        }
        /// <summary>
        /// Array slots start zeroed: free, with Y 0 and Bottom 0. The first line of each column
        /// therefore sits at the grid top.
        /// </summary>
        private struct DayLayoutLine
        {
            public bool Occupied;
            public double Y;
            public double Bottom;

            public DayLayoutLine(bool occupied, double y)
            {
                Occupied = occupied;
                Y = y;
                Bottom = y;
            }
        }

        /// <summary>
        /// Orders items by start date, then by longer duration first, then by earlier exact start
        /// time, then by appointment AutoId.
        /// </summary>
        private class MultiDaySorter : IComparer<UIElement>
        {
            #region IComparer<UIElement> Members

            public int Compare(UIElement x, UIElement y)
            {
                // The same instance compares equal, so Sort can compare an element with itself.
                if (x == y)
                    return 0;

                DateTime startXDate;
                DateTime endXDate;
                // Ids stay 0 for elements that are not appointments, so those tie at the final
                // step.
                long idX = 0;
                long idY = 0;
                if (x is AppointmentView)
                {
                    // An appointment missing either time compares equal to any other item.
                    if (((AppointmentView)x).StartTime != null)
                        startXDate = ((AppointmentView)x).StartTime.Value;
                    else
                        return 0;

                    if (((AppointmentView)x).EndTime != null)
                        endXDate = ((AppointmentView)x).EndTime.Value;
                    else
                        return 0;
                    idX = ((AppointmentView)x).Appointment.AutoId;
                }
                else
                {
                    DateTime? start = CalendarView.GetStartTime(x);
                    if (start != null)
                        startXDate = start.Value;
                    else
                        return 0;

                    DateTime? end = CalendarView.GetEndTime(x);
                    if (end != null)
                        endXDate = end.Value;
                    else
                        return 0;
                }

                DateTime startYDate;
                DateTime endYDate;
                if (y is AppointmentView)
                {
                    if (((AppointmentView)y).StartTime != null)
                        startYDate = ((AppointmentView)y).StartTime.Value;
                    else
                        return 0;

                    if (((AppointmentView)y).EndTime != null)
                        endYDate = ((AppointmentView)y).EndTime.Value;
                    else
                        return 0;
                    idY = ((AppointmentView)y).Appointment.AutoId;
                }
                else
                {
                    DateTime? start = CalendarView.GetStartTime(y);
                    if (start != null)
                        startYDate = start.Value;
                    else
                        return 0;

                    DateTime? end = CalendarView.GetEndTime(y);
                    if (end != null)
                        endYDate = end.Value;
                    else
                        return 0;
                }

                // Only the calendar date counts at this step, so items starting on the same day at
                // different hours move on to the duration check.
                if (startXDate.Date < startYDate.Date)
                    return -1;
                else if (startXDate.Date > startYDate.Date)
                    return 1;

                // Longer items sort first. For example, a 3-day item precedes a 1-day item
                // starting the same day, which keeps wide items on the upper lines.
                if (endXDate.Subtract(startXDate).TotalDays > endYDate.Subtract(startYDate).TotalDays)
                    return -1;
                else if (endXDate.Subtract(startXDate).TotalDays < endYDate.Subtract(startYDate).TotalDays)
                    return 1;

                // Among equal durations on the same day, the earlier clock time comes first.
                if (startXDate < startYDate)
                    return -1;
                else if (startXDate > startYDate)
                    return 1;

                // The final tie-break keeps equal items in a fixed order across measure and
                // arrange.
                if (idX < idY)
                    return -1;
                else if (idX > idY)
                    return 1;

                return 0;
            }

            #endregion
        }
        #endregion

        #region Visual Children

        /// <summary>
        /// Counts the panel children first, then the header and side bar, then the seven buttons.
        /// For example, 5 children give 5 + 2 + 7 = 14.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return base.VisualChildrenCount + 2 + _MoreAppointmentsButton.Count; }
        }

        /// <summary>
        /// With 5 panel children, index 5 is the header, index 6 is the side bar, and indexes 7 to
        /// 13 are buttons 0 to 6. Lower indexes go to the base panel.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            int visualChildrenCount = base.VisualChildrenCount;
            if (index == visualChildrenCount)
                return _Header;
            else if (index == visualChildrenCount + 1)
                return _SideBar;
            else if (index > visualChildrenCount + 1)
                return _MoreAppointmentsButton[index - (visualChildrenCount + 2)];
            else
                return base.GetVisualChild(index);
        }
        #endregion

        #region Paint

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            // The clip starts at the grid's top-left corner, so the fills below never paint under
            // the header or the side bar.
            dc.PushClip(new RectangleGeometry(new Rect(_SideBar.Visibility != Visibility.Collapsed ? _SideBar.RenderSize.Width : 0, _Header.RenderSize.Height, this.RenderSize.Width, this.RenderSize.Height)));

            // Without a Background the grid is filled white. With one, the base panel render has
            // already painted it.
            if (this.Background == null)
                dc.DrawRectangle(Brushes.White, null, new Rect(this.RenderSize));

            if (this.BorderBrush != null)
            {
                Pen borderPen = new Pen(BorderBrush, 1);
                // The grid used for painting starts one pixel above the header's bottom and uses
                // the header's rendered width. Styles other than Office2013 take 2 px off that
                // width.
                Rect contentRect = new Rect(_SideBar.Visibility != Visibility.Collapsed ? _SideBar.RenderSize.Width : 0, _Header.RenderSize.Height - 1, _Header.RenderSize.Width, this.RenderSize.Height - _Header.RenderSize.Height + 1);
                if (this.EffectiveStyle != eEffectiveScheduleStyle.Office2013)
                    contentRect.Width -= 2;
                double dayWidth = contentRect.Width / 7.0;

                Point ptStart = new Point(contentRect.X, contentRect.Y);
                Point ptEnd = new Point(contentRect.X, contentRect.Bottom);

                double x = contentRect.X;
                // The first day's hit-test bounds start at the grid's left edge. The other six are
                // recorded by the separator loop below.
                _DayBounds[0] = new Rect(ptStart.X, ptStart.Y, dayWidth, contentRect.Height);
                DateTime dat = this.FirstDayOfWeek;
                DateTime? selectStart = this.DateSelectionStart;
                DateTime? selectEnd = this.DateSelectionEnd;
                bool showSelection = this.DisplaySelection;
                Brush selectionBackground = this.SelectionBackground;
                Brush inactiveBackground = this.InactiveDayBackground;
                // Per-day fill priority is selection first, then inactive days (where an
                // appearance Background overrides InactiveDayBackground), then appearance fill or
                // border alone.
                for (int i = 1; i <= 7; i++)
                {
                    SingleDayAppearance appearance = _SingleDayAppearance[i - 1];
                    Pen appearancePen = null;
                    if (appearance.BorderBrush != null && appearance.BorderThickness > 0)
                        appearancePen = new Pen(appearance.BorderBrush, appearance.BorderThickness);

                    // x is rounded up and shifted 1.5 px left, and the width is rounded up plus
                    // 0.5, so neighboring fills overlap the separator lines. For example, x 119.5
                    // and dayWidth 98 give left 118.5 and width 98.5.
                    Rect rectDay = new Rect(Math.Ceiling(x) - 1.5, contentRect.Y, Math.Ceiling(dayWidth) + 0.5, contentRect.Height - .5);
                    if (showSelection && selectionBackground != null && selectStart.HasValue && selectEnd.HasValue &&
                        dat >= selectStart.Value && dat <= selectEnd.Value)
                        dc.DrawRectangle(selectionBackground, null, rectDay);
                    else if (inactiveBackground != null && this.IsDateInactive(dat))
                        dc.DrawRectangle(appearance.Background ?? inactiveBackground, appearancePen, rectDay);
                    else if (appearance.Background != null || appearancePen != null)
                        dc.DrawRectangle(appearance.Background, appearancePen, rectDay);

                    // x and dat step together, so fill i uses day i of the week.
                    x += dayWidth;
                    dat = dat.AddDays(1);
                }

                x = contentRect.X;
                // Office2013 has no side bar border to share, so it draws its own left edge half a
                // pixel in.
                if(this.EffectiveStyle == eEffectiveScheduleStyle.Office2013)
                {
                    ptStart.X = x + 0.5;
                    ptEnd.X = ptStart.X;
                    dc.DrawLine(borderPen, ptStart, ptEnd);
                }

                // Six interior separators are drawn at round(x) − 0.5 so a 1 px pen covers one
                // pixel column. For example, x 119 gives 118.5. Each separator's x also starts the
                // matching day's hit-test bounds.
                for (int i = 1; i < 7; i++)
                {
                    x += dayWidth;

                    ptStart.X = Math.Round(x) - 0.5;
                    ptEnd.X = ptStart.X;
                    dc.DrawLine(borderPen, ptStart, ptEnd);
                    _DayBounds[i] = new Rect(ptStart.X, ptStart.Y, dayWidth, contentRect.Height);
                }

                // Bottom
                dc.DrawLine(borderPen,new Point(_SideBar.Visibility != Visibility.Collapsed ? _SideBar.RenderSize.Width - .5 : 0, this.RenderSize.Height - .4),
                    new Point(this.RenderSize.Width, this.RenderSize.Height - .5));

                // Right
                dc.DrawLine(
                    borderPen,
                    new Point(this.RenderSize.Width - .5, _Header.RenderSize.Height - .5),
                    new Point(this.RenderSize.Width - .5, this.RenderSize.Height - .5));
            }

            // When DateHelper.KeyValidated is false, a small maroon text is drawn centered over
            // the part, inside the same clip.
            if (!DevComponents.WpfSchedule.Model.DateHelper.KeyValidated)
            {
                FormattedText text = new FormattedText("License not found. See Customer Only web site for activation details.", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Arial"), 9, Brushes.Maroon);
                dc.DrawText(text, new Point((RenderSize.Width - text.Width) / 2, (RenderSize.Height - text.Height) / 2));
            }
            // Matches the PushClip at the start. Every path through this method reaches it.
            dc.Pop();
        }

        /// <summary>
        /// A day is inactive unless it has the same month and year as _MonthCalendarView.StartDate.
        /// Without a month view every day counts as inactive, so InactiveDayBackground then covers
        /// the whole week.
        /// </summary>
        private bool IsDateInactive(DateTime date)
        {
            if (_MonthCalendarView != null)
            {
                if (_MonthCalendarView.StartDate.Month == date.Month)
                    return _MonthCalendarView.StartDate.Year != date.Year;
            }
            return true;
        }
        /// <summary>
        /// Filled only in OnRender, and only when BorderBrush is non-null. Until then all entries
        /// are zero-size rectangles at the origin.
        /// </summary>
        private Rect[] _DayBounds = new Rect[7];
        /// <summary>
        /// Gets the date that corresponds to x-y coordinates provided.
        /// </summary>
        /// <param name="p">Coordinates relative to this item.</param>
        /// <returns>Date or null if coordinates don't point to any of the days in the part.</returns>
        public DateTime? GetDateAt(Point p)
        {
            // Bounds are tested in column order, so a point on an edge shared by two day bounds
            // gives the earlier day.
            for (int i = 0; i < _DayBounds.Length; i++)
            {
                if (_DayBounds[i].Contains(p))
                {
                    // Because FirstDayOfWeek is coerced to midnight, the returned date is at
                    // midnight too.
                    return this.FirstDayOfWeek.AddDays(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Set by code elsewhere in the assembly. It only affects which days IsDateInactive
        /// reports.
        /// </summary>
        internal MonthCalendarView MonthCalendarView
        {
            get { return _MonthCalendarView; }
            set { _MonthCalendarView = value; }
        }

        /// <summary>
        /// Exposes the side bar so code elsewhere in the assembly can read or fill it, for example
        /// from a MonthWeekContentQuery handler.
        /// </summary>
        internal MonthWeekPartSideBar SideBar
        {
            get { return _SideBar; }
        }

        /// <summary>
        /// Exposes the header strip whose Day1..Day7 slots and TodayDay this part sets.
        /// </summary>
        internal MonthWeekPartHeader Header
        {
            get { return _Header; }
        }
        #endregion
        #region Logical Children
        /// <summary>
        /// Exposes AddLogicalChild to the rest of the assembly.
        /// </summary>
        internal void SetLogicalParent(UIElement element)
        {
            AddLogicalChild(element);
        }

        /// <summary>
        /// Counterpart of SetLogicalParent that detaches an element from this part's logical
        /// children.
        /// </summary>
        internal void ClearLogicalParent(UIElement element)
        {
            this.RemoveLogicalChild(element);
        }

        /// <summary>
        /// Reports the header, then the side bar, then only those base logical children that are
        /// AppointmentView, then the buttons. Other dated elements in InternalChildren are not
        /// listed here.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                ArrayList al = new ArrayList();
                al.Add(_Header);
                al.Add(_SideBar);
                IEnumerator baseEnumerator = base.LogicalChildren;
                // Resets the enumerator before walking it, so iteration starts from the first
                // child.
                baseEnumerator.Reset();
                while (baseEnumerator.MoveNext())
                {
                    if (baseEnumerator.Current is AppointmentView)
                        al.Add(baseEnumerator.Current);
                }

                al.AddRange(_MoreAppointmentsButton);
                return al.GetEnumerator();
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Header.TodayDay is the 1-based column of today, and 0 means no column is marked. For
        /// example, with FirstDayOfWeek Mar 3 and today Mar 5, the offset is 2, so TodayDay is 3.
        /// </summary>
        internal void UpdateCurrentTimeMarker()
        {
            if (_Header == null)
                return;

            CalendarView view = GetCalendarView();
            // If there is no CalendarView, or its current time marker is not visible, the marker
            // is hidden.
            if (view == null || view.CurrentTimeMarkerVisibility != System.Windows.Visibility.Visible)
            {
                _Header.TodayDay = 0;
                return;
            }

            DateTime currentTime = view.GetCurrentTime();
            int currentTimeDay = (int)currentTime.Date.Subtract(this.FirstDayOfWeek.Date).TotalDays;
            // An offset above 7 becomes −1, which gives TodayDay 0.
            if (currentTimeDay > 7)
                currentTimeDay = -1;
            _Header.TodayDay = currentTimeDay + 1;
        }

        /// <summary>
        /// Walks up the visual tree to the nearest CalendarView ancestor. The walk stops with null
        /// at the first parent that is not a FrameworkElement.
        /// </summary>
        private CalendarView GetCalendarView()
        {
            FrameworkElement parent = VisualTreeHelper.GetParent(this) as FrameworkElement;
            while (parent != null)
            {
                if (parent is CalendarView)
                    return (CalendarView)parent;
                parent = VisualTreeHelper.GetParent(parent) as FrameworkElement;
            }
            return null;
        }
        /// <summary>
        /// Same walk as GetCalendarView, but for the nearest MonthCalendarView. It is used only to
        /// read DisplayedOwnerKey for header appearances.
        /// </summary>
        private MonthCalendarView GetMonthView()
        {
            FrameworkElement parent = VisualTreeHelper.GetParent(this) as FrameworkElement;
            while (parent != null)
            {
                if (parent is MonthCalendarView)
                    return (MonthCalendarView)parent;
                parent = VisualTreeHelper.GetParent(parent) as FrameworkElement;
            }
            return null;
        }
        /// <summary>
        /// Switches the enclosing CalendarView to the day view on the clicked column's date. The
        /// button's index in _MoreAppointmentsButton is the day offset from FirstDayOfWeek.
        /// </summary>
        private void MoreAppointmentsButtonClick(object sender, RoutedEventArgs e)
        {
            CalendarView view = GetCalendarView();
            // A part outside any CalendarView ignores the click.
            if (view == null)
                return;

            Button button = (Button)sender;
            DateTime day = this.FirstDayOfWeek;
            day = day.AddDays(_MoreAppointmentsButton.IndexOf(button));
            view.DayViewDate = day;
            view.SelectedView = eCalendarView.Day;
        }
    }
}
