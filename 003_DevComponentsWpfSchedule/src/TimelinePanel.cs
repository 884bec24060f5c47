using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevComponents.WpfSchedule.Model;
using System.ComponentModel;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Specialized panel that represents a timeline.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TimelinePanel : Panel
    {
        #region Internal Properties

        /// <summary>
        /// This is the fallback layout width used when measure gets no usable width.
        /// </summary>
        internal static int DefaultTimelinePanelWidth = 800;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies <see cref="SelectionBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectionBackgroundProperty =
            DependencyProperty.Register("SelectionBackground", typeof(Brush), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the background of the selected time range.
        /// </summary>
        public Brush SelectionBackground
        {
            get { return (Brush)GetValue(SelectionBackgroundProperty); }
            set { SetValue(SelectionBackgroundProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="DateSelectionStart"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof(DateTime?), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the date selection start and is used only when <see cref="SelectionBackground"/> is not null.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            get { return (DateTime?)GetValue(DateSelectionStartProperty); }
            set { SetValue(DateSelectionStartProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="DateSelectionEnd"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof(DateTime?), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the date selection end and is used only when <see cref="SelectionBackground"/> is not null.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            get { return (DateTime?)GetValue(DateSelectionEndProperty); }
            set { SetValue(DateSelectionEndProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="DisplaySelection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplaySelectionProperty =
            DependencyProperty.Register("DisplaySelection", typeof(bool), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets whether the selection specified by DateSelectionStart and DateSelectionEnd properties is rendered.
        /// </summary>
        public bool DisplaySelection
        {
            get { return (bool)GetValue(DisplaySelectionProperty); }
            set { SetValue(DisplaySelectionProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="WorkHoursBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WorkHoursBackgroundProperty =
            DependencyProperty.Register("WorkHoursBackground", typeof(Brush), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the background brush used for work hours.
        /// </summary>
        public Brush WorkHoursBackground
        {
            get { return (Brush)GetValue(WorkHoursBackgroundProperty); }
            set { SetValue(WorkHoursBackgroundProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="RulerBrushProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RulerBrushProperty =
            DependencyProperty.Register("RulerBrush", typeof(Brush), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the ruler brush used when rendering column lines.
        /// </summary>
        public Brush RulerBrush
        {
            get { return (Brush)GetValue(RulerBrushProperty); }
            set { SetValue(RulerBrushProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="RenderGridProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RenderGridProperty =
            DependencyProperty.Register("RenderGrid", typeof(bool), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets value indicating whether the columns are rendered or not.
        /// </summary>
        public bool RenderGrid
        {
            get { return (bool)GetValue(RenderGridProperty); }
            set { SetValue(RenderGridProperty, value); }
        }


        private static readonly DependencyPropertyKey ActualViewEndDatePropertyKey =
            DependencyProperty.RegisterReadOnly("ActualViewEndDate", typeof(DateTime), typeof(TimelinePanel),
                                                new UIPropertyMetadata(DateTime.MinValue, null, OnCoerceActualViewEndDate));
        /// <summary>
        /// Identifies <see cref="ActualViewEndDate"/> dependency property key.
        /// </summary>
        public static readonly DependencyProperty ActualViewEndDateProperty = ActualViewEndDatePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets actual value of the view end date.
        /// </summary>
        public DateTime ActualViewEndDate
        {
            get { return (DateTime)GetValue(ActualViewEndDateProperty); }
            internal set { SetValue(ActualViewEndDatePropertyKey, value); }
        }

        private static object OnCoerceActualViewEndDate(DependencyObject o, object value)
        {
            TimelinePanel panel = o as TimelinePanel;
            if (panel != null)
                return panel.OnCoerceActualViewEndDate((DateTime)value);

            return value;
        }

        /// <summary>
        /// Called when ActualViewEndDate property needs to be coerced.
        /// </summary>
        /// <param name="value">Value to coerce.</param>
        /// <returns>Coerced value.</returns>
        protected virtual DateTime OnCoerceActualViewEndDate(DateTime value)
        {
            var view = this.ViewStartDate;
            // The end is the start plus the panel's rendered width in minutes, counting partial
            // periods. For example, 800 px wide with 48 px periods of 30 minutes gives 800 / 48 *
            // 30 = 500 minutes after ViewStartDate.
            return view.AddMinutes(this.RenderSize.Width / PeriodWidth * PeriodDurationMinutes);
        }

        /// <summary>
        /// Identifies <see cref="ViewStartDate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ViewStartDateProperty =
            DependencyProperty.Register("ViewStartDate", typeof(DateTime), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(DateTime.MinValue,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender, OnViewStartDateChanged));


        private static void OnViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelinePanel panel = o as TimelinePanel;
            if (panel != null)
                panel.OnViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="ViewStartDate"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // ActualViewEndDate is derived from ViewStartDate, so it is re-coerced when the start
            // moves.
            this.CoerceValue(ActualViewEndDateProperty);
        }

        /// <summary>
        /// Gets or sets value indicating the start of the view.
        /// </summary>
        public DateTime ViewStartDate
        {
            get { return (DateTime)GetValue(ViewStartDateProperty); }
            set { SetValue(ViewStartDateProperty, value); }
        }



        private static object OnCoercePeriodDurationMinutes(DependencyObject o, object value)
        {
            TimelinePanel panel = o as TimelinePanel;
            if (panel != null)
                return panel.OnCoercePeriodDurationMinutes((int)value);

            return value;
        }

        /// <summary>
        /// Identifies <see cref="PeriodDurationMinutes"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PeriodDurationMinutesProperty =
            DependencyProperty.Register("PeriodDurationMinutes", typeof(int), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(30,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsRender, OnPeriodDurationMinutesChanged, OnCoercePeriodDurationMinutes));


        private static void OnPeriodDurationMinutesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelinePanel panel = o as TimelinePanel;
            if (panel != null)
                panel.OnPeriodDurationMinutesChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Called to coerce the value of the period duration minutes property.
        /// </summary>
        protected virtual int OnCoercePeriodDurationMinutes(int value)
        {
            // Zero or negative durations fall back to 30 minutes. This keeps the divisions by
            // duration in layout away from zero.
            if (value <= 0)
                value = 30;

            return value;
        }

        /// <summary>
        /// Called when <see cref="PeriodDurationMinutes"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnPeriodDurationMinutesChanged(int oldValue, int newValue)
        {
            this.CoerceValue(ActualViewEndDateProperty);
        }

        /// <summary>
        /// Gets or sets value indicating the duration of each period in the timeline.
        /// </summary>
        public int PeriodDurationMinutes
        {
            get { return (int)GetValue(PeriodDurationMinutesProperty); }
            set { SetValue(PeriodDurationMinutesProperty, value); }
        }




        private static object OnCoercePeriodWidth(DependencyObject o, object value)
        {
            TimelinePanel panel = o as TimelinePanel;
            if (panel != null)
                return panel.OnCoercePeriodWidth((double)value);

            return value;
        }

        /// <summary>
        /// Identifies <see cref="PeriodWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PeriodWidthProperty =
            DependencyProperty.Register("PeriodWidth", typeof(double), typeof(TimelinePanel),
                                        new FrameworkPropertyMetadata(48.0,
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange |
                                                                      FrameworkPropertyMetadataOptions.AffectsRender, OnPeriodWidthChanged, OnCoercePeriodWidth));


        private static void OnPeriodWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelinePanel panel = o as TimelinePanel;
            if (panel != null)
                panel.OnPeriodWidthChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Called to coerce the value of the period width property.
        /// </summary>
        protected virtual double OnCoercePeriodWidth(double value)
        {
            // Zero or negative widths fall back to 36. This keeps the divisions by period width in
            // layout and rendering away from zero.
            if (value <= 0)
                value = 36;

            return value;
        }

        /// <summary>
        /// Called when <see cref="PeriodWidth"/> property is changed.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnPeriodWidthChanged(double oldValue, double newValue)
        {
            this.CoerceValue(ActualViewEndDateProperty);
        }

        /// <summary>
        /// Gets or sets value indicating the width of each period in the timeline.
        /// </summary>
        public double PeriodWidth
        {
            get { return (double)GetValue(PeriodWidthProperty); }
            set { SetValue(PeriodWidthProperty, value); }
        }

        static TimelinePanel()
        {
            // Snapping to device pixels keeps appointment edges and grid lines sharp.
            SnapsToDevicePixelsProperty.OverrideMetadata(typeof(TimelinePanel), new FrameworkPropertyMetadata(true));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimelinePanel), new FrameworkPropertyMetadata(typeof(TimelinePanel)));
        }

        #endregion

        private List<UIElement> _OutOfView = new List<UIElement>();
        private List<Rect> _SlotRectangles = new List<Rect>();

        protected override UIElementCollection CreateUIElementCollection(FrameworkElement logicalParent)
        {
            // The custom collection makes this panel the logical parent of AppointmentView
            // children as they are added.
            return new TimelinePanelUIElementCollection(this, logicalParent);
        }

        #region Measure/Arrange overrides

        /// <summary>
        /// Called to measure size required by the panel.
        /// </summary>
        /// <param name="availableSize">Available size.</param>
        /// <returns>Size required by the panel.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            int duration = this.PeriodDurationMinutes;
            double periodWidth = PeriodWidth;

            // When the width is unbounded, NaN or zero, layout falls back to
            // DefaultTimelinePanelWidth. Otherwise the width is rounded to whole pixels so the
            // period count stays stable.
            Size size = new Size(Math.Max(0,(double.IsInfinity(availableSize.Width) || double.IsNaN(availableSize.Width) || availableSize.Width==0)?
                DefaultTimelinePanelWidth : Math.Round(availableSize.Width)), availableSize.Height);

            // This rounds up so a partly visible last period still counts. With 800 px and 48 px
            // periods that is 17 periods, so the view end used for layout is 17 * 30 = 510 minutes
            // on. That can be later than ActualViewEndDate.
            int periodCount = (int)Math.Ceiling(size.Width / periodWidth);

            _OutOfView.Clear();

            var viewStartDate = this.ViewStartDate;
            var viewEndDate = viewStartDate.AddMinutes(periodCount * duration);

            List<UIElement> appointmentsToMeasure = new List<UIElement>(this.InternalChildren.Count);

            foreach (UIElement child in InternalChildren)
            {
                AppointmentTime time = new AppointmentTime(child);
                AppointmentView av = child as AppointmentView;

                // Check if out of view
                if (time.EndTime < viewStartDate || time.StartTime > viewEndDate)
                {
                    // Out-of-view children are not measured. ArrangeOverride still arranges them
                    // off-screen.
                    _OutOfView.Add(child);
                    continue;
                }

                // Determine if appointment is cut-off
                if (av != null)
                {
                    // These flags record whether the appointment's start and end fall inside the
                    // view, so a cut-off appointment can show that it continues.
                    av.StartTimeInView = time.StartTime >= viewStartDate;
                    av.EndTimeInView = time.EndTime <= viewEndDate;
                }

                appointmentsToMeasure.Add(child);
            }

            // Sort appointments to measure
            appointmentsToMeasure.Sort(this.GetStartTimeComparer());

            List<AppointmentSlot> arrangeAppointments = new List<AppointmentSlot>(appointmentsToMeasure.Count);
            List<AppointmentSlot> conflictingAppointments = new List<AppointmentSlot>(appointmentsToMeasure.Count);

            // Slot appointments
            foreach (UIElement child in appointmentsToMeasure)
            {
                AppointmentTime time = new AppointmentTime(child);
                AppointmentSlot slot = new AppointmentSlot(child);

                // Appointments that overlap one already accepted are set aside. They are slotted
                // after every non-overlapping appointment is known.
                if (TimelineHelpers.TimeOveralaps(arrangeAppointments, time))
                {
                    conflictingAppointments.Add(slot);
                }
                else
                {
                    arrangeAppointments.Add(slot);
                }
            }

            // Conflicting appointments are slotted from the last to the first.
            for (int i = conflictingAppointments.Count - 1; i >= 0; i--)
            {
                TimelineHelpers.SlotAppointmentIn(arrangeAppointments, conflictingAppointments[i]);
            }

            double height = 0;

            // Measure appointments with adjusted sizes
            foreach (AppointmentSlot appointmentSlot in arrangeAppointments)
            {
                DateTime start = appointmentSlot.Time.StartTime;
                DateTime end = appointmentSlot.Time.EndTime;

                // Adjust times so that we do not get accross the boundries of the view.
                if (start < viewStartDate)
                    start = viewStartDate;
                if (end > viewEndDate)
                    end = viewEndDate;

                double timeSpan = end.Subtract(start).TotalMinutes;

                // The width is minutes converted to periods, then to pixels. A 60-minute
                // appointment with 30-minute periods of 48 px gets 60 / 30 * 48 = 96 px.
                double width = Math.Max(0,(timeSpan / duration * periodWidth));

                UIElement child = appointmentSlot.Appointment;
                child.Measure(new Size(width, size.Height));
                // A slot sharing its time with others needs its own height times the number of
                // columns stacked in it. The panel takes the largest such total.
                if (child.DesiredSize.Height * appointmentSlot.ColumnCount > height)
                    height = child.DesiredSize.Height * appointmentSlot.ColumnCount;
            }

            // The content height is used only when the height is unconstrained or zero. A given
            // height is kept as it is.
            if (double.IsInfinity(size.Height) || double.IsNaN(size.Height) || size.Height == 0)
                size.Height = height;

            // ArrangeOverride reads these slots, so it depends on MeasureOverride having run
            // first.
            _Slots = arrangeAppointments;

            return size;
        }

        private List<AppointmentSlot> _Slots;
        private StartTimeComparer _StartTimeComparer;

        /// <summary>
        /// Called during panel arrangement.
        /// </summary>
        /// <param name="finalSize">Provided final size.</param>
        /// <returns>Actual arranged size.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double height = Math.Max(0, finalSize.Height);
            double top = 0.0;

            int duration = this.PeriodDurationMinutes;
            double periodWidth = PeriodWidth;

            var viewStartDate = ViewStartDate;
            // The period count is recomputed from the final size, which may differ from the
            // measured size, so the clipping here uses the arranged width.
            int periodCount = (int)Math.Ceiling(finalSize.Width / periodWidth);
            var viewEndDate = viewStartDate.AddMinutes(periodCount * duration);

            for (int i = 0; i < _Slots.Count; i++)
            {
                AppointmentSlot slot = _Slots[i];

                DateTime start = slot.Time.StartTime;
                DateTime end = slot.Time.EndTime;

                // Adjust times so that we do not get accross the boundries of the view.
                if (start < viewStartDate)
                    start = viewStartDate;
                if (end > viewEndDate)
                    end = viewEndDate;

                double timeSpan = end.Subtract(start).TotalMinutes;

                Rect arrangeRect = new Rect(slot.Appointment.DesiredSize);
                // X is rounded to whole pixels. The width is kept at 1 px or more so a zero-length
                // or clipped appointment stays arrangeable.
                arrangeRect.X = Math.Round(start.Subtract(viewStartDate).TotalMinutes / duration * periodWidth);
                arrangeRect.Width = Math.Max(1, timeSpan/duration*periodWidth);


                // Determine the top, this becomes complicated for overlapping appointments
                if (i > 0 && slot.Column > 1 && slot.ColumnCount > 1)
                {
                    for (int prev = i - 1; prev >= 0; prev--)
                    {
                        AppointmentSlot prevSlot = _Slots[prev];

                        if (prevSlot.Time.Overlaps(slot.Time) || (prevSlot.SharedTimes.Count > 0 && slot.Time.Overlaps(prevSlot.SharedTimes)))
                            arrangeRect.Y += prevSlot.Appointment.RenderSize.Height;
                    }
                }
                else
                {
                    // top stays 0, so a slot is placed by column index alone. Column 1 goes at 0,
                    // and column 2 goes one rounded-up desired height below.
                    arrangeRect.Y = top + (slot.Column - 1) * Math.Ceiling(arrangeRect.Height);
                }

                // Do not go across the boundry of the panel.
                if (arrangeRect.Right > finalSize.Width)
                    arrangeRect.Width = Math.Max(4, arrangeRect.Width - (arrangeRect.Right - finalSize.Width));

                slot.Appointment.Arrange(arrangeRect);
            }

            // Move appointments that are out of view far away.
            Rect outOfViewRect = new Rect(-1000, -1000, 24, 12);
            foreach (UIElement child in _OutOfView)
            {
                child.Arrange(outOfViewRect);
            }

            return base.ArrangeOverride(finalSize);
        }

        #endregion

        #region Slot Rectangles & Render

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            // The rectangles are rebuilt on every render and are what GetTimeAt hit-tests against.
            // When the grid is not rendered or RulerBrush is null, the list stays empty and
            // GetTimeAt returns null.
            _SlotRectangles.Clear();
            
            if (!this.RenderGrid || this.RulerBrush == null)
                return;

            Size size = this.RenderSize;

            Brush rulerBrush = this.RulerBrush;

            int duration = this.PeriodDurationMinutes;
            double periodWidth = PeriodWidth;

            int periodCount = (int)Math.Ceiling(size.Width / periodWidth);

            Pen rulerPen = new Pen(rulerBrush, 1);
            double left = 0, top = 0;
            double bottom = size.Height;
            // Create lines on pixel boundaries so that 1px lines stay crisp
            GuidelineSet gs = new GuidelineSet();
            for (int i = 0; i < periodCount; i++)
            {
                // The half-pixel offset puts each 1 px period line on a device pixel.
                gs.GuidelinesX.Add(i * periodWidth + 0.5);
            }
            dc.PushGuidelineSet(gs);

            var currentDate = this.ViewStartDate;

            for (int i = 0; i < periodCount; i++)
            {
                // Each period is shaded by the selection, by work hours, or not at all. The
                // rectangle is recorded even when no brush applies.
                var slotColor = GetSlotBrush(currentDate);

                var rectSlot = new Rect(left, top, periodWidth, bottom);
                this._SlotRectangles.Add(rectSlot);
                if (slotColor != null)
                    dc.DrawRectangle(slotColor, null, rectSlot);

                // The first period gets no line at its left edge, which is the panel's own edge.
                if (i > 0)
                    dc.DrawLine(rulerPen, new Point(left, top), new Point(left, bottom));

                left += periodWidth;
                currentDate = currentDate.AddMinutes(duration);
            }

            dc.Pop();
        }

        private Brush GetSlotBrush(DateTime currentDate)
        {
            var duration = PeriodDurationMinutes;
            DateTime nextPeriod = currentDate.AddMinutes(duration);

            // Selection color takes precedence
            if (DisplaySelection && DateSelectionStart.HasValue)
            {
                if (DateSelectionStart.HasValue)
                {
                    if (currentDate >= DateSelectionStart.Value)
                    {
                        if (nextPeriod <= DateSelectionEnd)
                        {
                            return this.SelectionBackground;
                        }
                    }
                }
            }

            // Work hours are shaded only for periods shorter than a day (1440 minutes). Day-long
            // or longer periods never get the work-hours brush.
            if (duration < 1440)
            {
                // Next - weekends or work hours
                WorkDay day = null;

                // Days with no entry in WorkDays get no work-hours shading.
                if (_WorkDays.TryGetValue(currentDate.DayOfWeek, out day))
                {
                    // We must do this since we are not using Days directly, but we are translating them to days.
                    DateTime workStart = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, day.WorkStartTime.Hour, day.WorkStartTime.Minute, 0);
                    DateTime workEnd = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, day.WorkEndTime.Hour, day.WorkEndTime.Minute, 0);

                    // A period gets the work-hours brush only if it lies entirely within the work
                    // hours. A period straddling the work start or end is left unshaded.
                    if (currentDate >= workStart && nextPeriod <= workEnd)
                    {
                        return this.WorkHoursBackground;
                    }
                  }
             }
            return null;
        }

        #endregion

        #region GetTimeAt

        /// <summary>
        /// Returns time of the first column occurences at system X,Y coordinate.
        /// </summary>
        /// <param name="p">Point for which time it to be retrived.</param>
        /// <returns>DateTime of the point or null if not found.</returns>
        public DateTime? GetTimeAt(Point p)
        {
            return this.GetTimeAt(p.X, p.Y);
        }

        /// <summary>
        /// Returns time of the first column occurences at system X,Y coordinate.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <returns>DateTime of the point or null if not found.</returns>
        public DateTime? GetTimeAt(double x, double y)
        {
            var start = this.ViewStartDate;
            int duration = this.PeriodDurationMinutes;
            for (int i = 0; i < _SlotRectangles.Count; i++)
            {
                Rect rect = _SlotRectangles[i];
                if (rect.Contains(x, y))
                {
                    // The result is the start of the hit period, whatever the position inside it.
                    // With 30-minute periods, the fourth rectangle (index 3) returns ViewStartDate
                    // plus 90 minutes.
                    return start.AddMinutes(i * duration);
                }
            }

            return null;
        }

        #endregion

        #region Cleanup

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // ActualViewEndDate depends on RenderSize.Width, so it is re-coerced whenever the size
            // changes.
            this.CoerceValue(ActualViewEndDateProperty);
            base.OnRenderSizeChanged(sizeInfo);
        }

        #endregion

        #region Helpers

        private IComparer<UIElement> GetStartTimeComparer()
        {
            // One comparer is created lazily and reused for every measure pass.
            if (_StartTimeComparer == null)
                _StartTimeComparer = new StartTimeComparer();

            return _StartTimeComparer;
        }

        #endregion

        #region Work Days

        /// <summary>
        /// Gets access to work days configuration.
        /// </summary>
        public Dictionary<DayOfWeek, WorkDay> WorkDays
        {
            get { return _WorkDays; }
        }

        private Dictionary<DayOfWeek, WorkDay> _WorkDays = new Dictionary<DayOfWeek, WorkDay>(7);

        #endregion

        #region Logical parent overrides

        internal void SetLogicalParent(UIElement element)
        {
            AddLogicalChild(element);
        }

        internal void ClearLogicalParent(UIElement element)
        {
            RemoveLogicalChild(element);
        }

        protected override System.Collections.IEnumerator LogicalChildren
        {
            get
            {
                System.Collections.ArrayList children = new System.Collections.ArrayList();

                System.Collections.IEnumerator en = base.LogicalChildren;

                en.Reset();
                while (en.MoveNext())
                {
                    // Only AppointmentView children are reported as logical children. Other
                    // children are left out.
                    if (en.Current is AppointmentView)
                        children.Add(en.Current);
                }

                return children.GetEnumerator();
            }
        }

        #endregion
    }


    /// <summary>
    /// Implements a specialized UIElementCollection that sets the logical ownership parent at the container.
    /// </summary>
    public class TimelinePanelUIElementCollection : UIElementCollection
    {
        private TimelinePanel _LogicalParent;

        public TimelinePanelUIElementCollection(UIElement visualParent, FrameworkElement logicalParent)
            : base(visualParent, null)
        {
            // When the logical parent is not a TimelinePanel this stays null, and no logical
            // parenting is done.
            _LogicalParent = logicalParent as TimelinePanel;
        }

        public override int Add(UIElement element)
        {
            if (_LogicalParent != null && element is AppointmentView)
            {
                // The logical parent is set before the element is added to the visual collection.
                _LogicalParent.SetLogicalParent(element);
            }

            return base.Add(element);
        }

        public override void Remove(UIElement element)
        {
            base.Remove(element);

            if (_LogicalParent != null && element is AppointmentView)
            {
                // The logical link is removed only after the element has left the collection.
                _LogicalParent.ClearLogicalParent(element);
            }
        }
    }
}
