/*
 * Draws and lays out a single day's time column for a week-style calendar view. OnRender paints 24
 * hours of time slices, choosing each slice's fill and line from the selection, custom day-slot
 * appearances, busy time and work hours. While painting, it records each slice's rectangle so
 * GetTimeAt can map a point back to a time. MeasureOverride sorts the child appointments by start
 * time and packs them into side-by-side columns, then stores the columns for ArrangeOverride.
 * ArrangeOverride positions each child vertically by its start time and horizontally by its
 * column. A custom UIElementCollection makes only AppointmentView children logical children of the
 * panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    [DesignTimeVisible(false)]
    public class HourViewPanel : Panel
    {
        #region Internal Implementation
        /// <summary>
        /// Horizontal gap in pixels between adjacent appointment columns. It is used in both
        /// measure and arrange when dividing the width and widening slots that span free columns.
        /// </summary>
        private const double InterAppointmentSpacing = 2d;
        private const int MinAppointmentWidth = 6;

        /// <summary>
        /// Makes theme styles keyed by this type apply to the panel and turns on
        /// SnapsToDevicePixels by default, so the 1-pixel slice lines drawn at half-pixel offsets
        /// stay sharp.
        /// </summary>
        static HourViewPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (HourViewPanel),
                                                     new FrameworkPropertyMetadata(typeof (HourViewPanel)));
            SnapsToDevicePixelsProperty.OverrideMetadata(typeof (HourViewPanel),
                                                         new FrameworkPropertyMetadata(true));
        }

		/// <summary>
		/// Fill brush and optional line pen chosen for one time slice by GetSliceAppearance. The
		/// Empty value, with both members null, means no special appearance, so OnRender falls back
		/// to the panel's hour and half-hour pens.
		/// </summary>
		private struct SliceDrawing
		{
            public static readonly SliceDrawing Empty = new SliceDrawing(null, null);

	        public SliceDrawing(Brush brush, Pen pen)
	        {
	            Brush = brush;
	            Pen = pen;
	        }

            public Brush Brush;
            public Pen Pen;

	        public bool IsEmpty
	        {
	            // Default struct equality compares the fields, so this is true only when both
	            // Brush and Pen are null.
	            get { return Equals(Empty); }
	        }
		}
        /// <summary>
        /// One rectangle per time slice for the whole day, in time order, rebuilt on every
        /// OnRender. GetTimeAt relies on the list index matching the slice number. The initial
        /// capacity of 48 fits 30-minute slots, which give 2 × 24 slices.
        /// </summary>
        private List<Rect> _HalfHourRectangles = new List<Rect>(48);
        /// <summary>
        /// Columns built by the last MeasureOverride. ArrangeOverride reads them, so arrange
        /// positions children according to the most recent measure pass.
        /// </summary>
        private List<List<AppointmentSlot>> _Columns = new List<List<AppointmentSlot>>();

        /// <summary>
        /// DisplaySelection Dependency Property
        /// </summary>
        public static readonly DependencyProperty DisplaySelectionProperty =
            DependencyProperty.Register("DisplaySelection", typeof (bool), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the DisplaySelection property.
        /// </summary>
        public bool DisplaySelection
        {
            get {return (bool) GetValue(DisplaySelectionProperty);}
            set { SetValue(DisplaySelectionProperty, value); }
        }

        /// <summary>
        /// HourBorderBrush Dependency Property
        /// </summary>
        public static readonly DependencyProperty HourBorderBrushProperty =
            DependencyProperty.Register("HourBorderBrush", typeof (Brush), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the HourBorderBrush property.
        /// </summary>
        public Brush HourBorderBrush
        {
            get {return (Brush) GetValue(HourBorderBrushProperty);}
            set { SetValue(HourBorderBrushProperty, value); }
        }

        /// <summary>
        /// HalfHourBorderBrush Dependency Property
        /// </summary>
        public static readonly DependencyProperty HalfHourBorderBrushProperty =
            DependencyProperty.Register("HalfHourBorderBrush", typeof (Brush), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the HalfHourBorderBrush property.
        /// </summary>
        public Brush HalfHourBorderBrush
        {
            get {return (Brush) GetValue(HalfHourBorderBrushProperty);}
            set { SetValue(HalfHourBorderBrushProperty, value); }
        }

        /// <summary>
        /// SelectionBackground Dependency Property
        /// </summary>
        public static readonly DependencyProperty SelectionBackgroundProperty =
            DependencyProperty.Register("SelectionBackground", typeof (Brush), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the SelectionBackground property.
        /// </summary>
        public Brush SelectionBackground
        {
            get {return (Brush) GetValue(SelectionBackgroundProperty);}
            set { SetValue(SelectionBackgroundProperty, value); }
        }

        /// <summary>
        /// WorkHoursBackground Dependency Property
        /// </summary>
        public static readonly DependencyProperty WorkHoursBackgroundProperty =
            DependencyProperty.Register("WorkHoursBackground", typeof (Brush), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the WorkHoursBackground property.
        /// </summary>
        public Brush WorkHoursBackground
        {
            get {return (Brush) GetValue(WorkHoursBackgroundProperty);}
            set { SetValue(WorkHoursBackgroundProperty, value); }
        }

        /// <summary>
        /// BusyTimeBackground Dependency Property
        /// </summary>
        public static readonly DependencyProperty BusyTimeBackgroundProperty =
            DependencyProperty.Register("BusyTimeBackground", typeof (Brush), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the BusyTimeBackground property.
        /// </summary>
        public Brush BusyTimeBackground
        {
            get {return (Brush) GetValue(BusyTimeBackgroundProperty);}
            set { SetValue(BusyTimeBackgroundProperty, value); }
        }

        /// <summary>
        /// HalfHourSliceHeight Dependency Property
        /// </summary>
        public static readonly DependencyProperty HalfHourSliceHeightProperty =
            DependencyProperty.Register("HalfHourSliceHeight", typeof (double), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(23d,
                                                                      OnHalfHourSliceHeightChanged,
                                                                      OnCoerceHalfHourSliceHeight));

        /// <summary>
        /// Forwards coercion to the instance method so derived panels can override it. Objects of
        /// other types keep the value unchanged.
        /// </summary>
        private static object OnCoerceHalfHourSliceHeight(DependencyObject o, object value)
        {
            var panel = o as HourViewPanel;
            if (panel != null)
                return panel.OnCoerceHalfHourSliceHeight((double) value);
            return value;
        }

        private static void OnHalfHourSliceHeightChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var panel = o as HourViewPanel;
            if (panel != null)
                panel.OnHalfHourSliceHeightChanged((double) e.OldValue, (double) e.NewValue);
        }

        /// <summary>
        /// Called when the HalfHourSliceHeight property value needs to be coerced
        /// </summary>
        protected virtual double OnCoerceHalfHourSliceHeight(double value)
        {
            // Pins the slice height to ScheduleSettings.TimeSlotSliceHeight whatever value is set,
            // so the 23 registered as the default is replaced as soon as coercion runs.
            if (value != ScheduleSettings.TimeSlotSliceHeight)
                value = ScheduleSettings.TimeSlotSliceHeight;
            return value;
        }

        /// <summary>
        /// Called when the HalfHourSliceHeight property value changes
        /// </summary>
        protected virtual void OnHalfHourSliceHeightChanged(double oldValue, double newValue)
        {
        }

        /// <summary>
        /// Gets or sets the HalfHourSliceHeight property.
        /// </summary>
        [Browsable(false)]
        public double HalfHourSliceHeight
        {
            get { return (double) GetValue(HalfHourSliceHeightProperty); }
            set { SetValue(HalfHourSliceHeightProperty, value); }
        }

        /// <summary>
        /// BorderBrush Dependency Property
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof (Brush), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the BorderBrush property.
        /// </summary>
        public Brush BorderBrush
        {
            get {return (Brush) GetValue(BorderBrushProperty);}
            set { SetValue(BorderBrushProperty, value); }
        }

        /// <summary>
        /// Padding Dependency Property
        /// </summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof (Thickness), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(new Thickness(),
                                                                      FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                      FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gets or sets the Padding property.
        /// </summary>
        public Thickness Padding
        {
            get {return (Thickness) GetValue(PaddingProperty);}
            set { SetValue(PaddingProperty, value); }
        }

        /// <summary>
        /// WorkTimeStart Dependency Property
        /// </summary>
        public static readonly DependencyProperty WorkTimeStartProperty =
            DependencyProperty.Register("WorkTimeStart", typeof (WorkHour), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(new WorkHour(8, 0),
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the WorkTimeStart property.
        /// </summary>
        public WorkHour WorkTimeStart
        {
            get {return (WorkHour) GetValue(WorkTimeStartProperty);}
            set { SetValue(WorkTimeStartProperty, value); }
        }

        /// <summary>
        /// WorkTimeEnd Dependency Property
        /// </summary>
        public static readonly DependencyProperty WorkTimeEndProperty =
            DependencyProperty.Register("WorkTimeEnd", typeof (WorkHour), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(new WorkHour(17, 0),
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the WorkTimeEnd property.
        /// </summary>
        public WorkHour WorkTimeEnd
        {
            get {return (WorkHour) GetValue(WorkTimeEndProperty);}
            set { SetValue(WorkTimeEndProperty, value); }
        }

        /// <summary>
        /// BusyTimeStart Dependency Property
        /// </summary>
        public static readonly DependencyProperty BusyTimeStartProperty =
            DependencyProperty.Register("BusyTimeStart", typeof (WorkHour), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(new WorkHour(0, 0),
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the BusyTimeStart property.
        /// </summary>
        public WorkHour BusyTimeStart
        {
            get {return (WorkHour) GetValue(BusyTimeStartProperty);}
            set { SetValue(BusyTimeStartProperty, value); }
        }

        /// <summary>
        /// BusyTimeEnd Dependency Property
        /// </summary>
        public static readonly DependencyProperty BusyTimeEndProperty =
            DependencyProperty.Register("BusyTimeEnd", typeof (WorkHour), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(new WorkHour(0, 0),
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the BusyTimeEnd property.
        /// </summary>
        public WorkHour BusyTimeEnd
        {
            get {return (WorkHour) GetValue(BusyTimeEndProperty);}
            set { SetValue(BusyTimeEndProperty, value); }
        }

        /// <summary>
        /// DisplayedDate Dependency Property
        /// </summary>
        private static readonly DependencyPropertyKey DisplayedDatePropertyKey
            = DependencyProperty.RegisterReadOnly("DisplayedDate", typeof (DateTime), typeof (HourViewPanel),
                                                  new FrameworkPropertyMetadata(DateTime.MinValue));

        /// <summary>
        /// Public read-only identifier. Only code holding DisplayedDatePropertyKey, reached through
        /// the internal setter, can change the value.
        /// </summary>
        public static readonly DependencyProperty DisplayedDateProperty
            = DisplayedDatePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets a value indicating the date being displayed by the panel. This is a dependency property.
        /// </summary>
        public DateTime DisplayedDate
        {
            get { return (DateTime) GetValue(DisplayedDateProperty); }
            internal set { SetValue(DisplayedDatePropertyKey, value); }
        }

        /// <summary>
        /// DateSelectionStart Dependency Property
        /// </summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof (DateTime?), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the DateSelectionStart property.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            get {return (DateTime?) GetValue(DateSelectionStartProperty);}
            set { SetValue(DateSelectionStartProperty, value); }
        }

        /// <summary>
        /// DateSelectionEnd Dependency Property
        /// </summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof (DateTime?), typeof (HourViewPanel),
                                        new FrameworkPropertyMetadata(null,
                                                                      FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the DateSelectionEnd property.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            get {return (DateTime?) GetValue(DateSelectionEndProperty);}
            set { SetValue(DateSelectionEndProperty, value); }
        }

        /// <summary>
        /// Created lazily by GetStartTimeComparer and reused for every measure pass.
        /// </summary>
        private StartTimeComparer _StartTimeComparer;

        /// <summary>
        /// TimeSlotDuration Attached Dependency Property
        /// </summary>
        public static readonly DependencyProperty TimeSlotDurationProperty =
            CalendarView.TimeSlotDurationProperty.AddOwner(
                typeof (HourViewPanel),
                new FrameworkPropertyMetadata(30, FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                  FrameworkPropertyMetadataOptions.AffectsArrange |
                                                  FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                                                  FrameworkPropertyMetadataOptions.AffectsParentArrange |
                                                  FrameworkPropertyMetadataOptions.AffectsRender |
                                                  FrameworkPropertyMetadataOptions.Inherits,
                                              OnTimeSlotDurationChanged, OnCoerceTimeSlotDuration));

        /// <summary>
        /// Gets or sets the TimeSlotDuration property. This dependency property 
        /// indicates the base unit of time that the calendar uses when it calculates
        /// user interface sizes.
        /// </summary>
        public int TimeSlotDuration
        {
            get {return (int) GetValue(TimeSlotDurationProperty);}
            set { SetValue(TimeSlotDurationProperty, value); }
        }

        private static void OnTimeSlotDurationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((HourViewPanel) o).OnTimeSlotDurationChanged((int) e.OldValue, (int) e.NewValue);
        }

        /// <summary>
        /// Reallocates the slice rectangle list with capacity for the new slice count. For
        /// 15-minute slots that is 60/15 = 4 per hour, so 96 rectangles. OnRender refills the list.
        /// </summary>
        private void OnTimeSlotDurationChanged(int oldValue, int newValue)
        {
            int slots = 60/newValue;
            _HalfHourRectangles = new List<Rect>(slots*24);
        }

        /// <summary>
        /// Dash pattern of 1 unit on, 3 units off, measured in pen thicknesses. With the 1-pixel
        /// half-hour pen this gives a dotted line.
        /// </summary>
        private static DashStyle DotDotDashStyle = new DashStyle(new double[] {1, 3}, 0);

        private static object OnCoerceTimeSlotDuration(DependencyObject o, object value)
        {
            var panel = o as HourViewPanel;
            if (panel != null)
                return panel.OnCoerceTimeSlotDuration((int) value);
            return value;
        }

        /// <summary>
        /// Called when the TimeSlotDuration property value needs to be set.
        /// This method lets classes derived from CalendarView alter the TimeSlotDuration
        /// value whenever the client attempts to set the value.
        /// </summary>
        protected virtual int OnCoerceTimeSlotDuration(int value)
        {
            // CalendarView.VerifyTimeSlotDuration decides which durations are accepted. The panel
            // divides 60 by the result in render, measure and the change handler.
            return CalendarView.VerifyTimeSlotDuration(value);
        }

        protected override UIElementCollection CreateUIElementCollection(FrameworkElement logicalParent)
        {
            // Replaces the default child collection so that adding or removing an AppointmentView
            // also updates this panel's logical children.
            return new HourViewPanelUIElementCollection(this, logicalParent);
        }

        /// <summary>
        /// Renders the border and the time slices of the panel.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // Clears the previous slice rectangles before this pass re-adds one per slice, so
            // GetTimeAt reflects the current layout.
            _HalfHourRectangles.Clear();

            // Draws the border at half-pixel horizontal offset on a copy of the bounds. Then it
            // shrinks the painting area by 1 pixel on each side, so the slices sit inside the
            // border.
            Rect renderingRect = new Rect(RenderSize);
            if (BorderBrush != null)
            {
                var borderPen = new Pen(BorderBrush, 1);
                Rect rect = renderingRect;
                rect.Offset(0.5, 0);
                dc.DrawRectangle(null, borderPen, rect);
                renderingRect.Inflate(-1, -1);
            }

            // If the border leaves no room, there are no slices to draw and the rectangle list
            // stays empty.
            if (renderingRect.IsEmpty)
                return;

            // Starts half a pixel down so the 1-pixel horizontal lines fall on whole device
            // pixels.
            double top = renderingRect.Y + 0.5;
            double left = renderingRect.X;
            double halfHourSliceHeight = HalfHourSliceHeight;
            Pen hourPen = null;
            if (HourBorderBrush != null)
            {
                // Frozen pens can no longer change, so WPF does not need to track them for changes
                // while they are reused for every line.
                hourPen = new Pen(HourBorderBrush, 1);
                if (hourPen.CanFreeze)
                    hourPen.Freeze();
            }
            Pen halfHourPen = null;
            if (HalfHourBorderBrush != null)
            {
                halfHourPen = new Pen(HalfHourBorderBrush, 1);
                // Under one particular effective schedule style, the half-hour lines are dotted
                // instead of solid.
                if (ScheduleColors.EffectiveStyle == eEffectiveScheduleStyle.Office2013)
                    halfHourPen.DashStyle = DotDotDashStyle;
                if (halfHourPen.CanFreeze)
                    halfHourPen.Freeze();
            }
            int timeSlotDuration = TimeSlotDuration;
            // Counts the extra slices after the first one in each hour. For 30-minute slots it is
            // 60/30 − 1 = 1, so each hour has one hour slice plus one inner slice. For 15-minute
            // slots it is 3.
            int loopLimit = 60/timeSlotDuration - 1;
            // Fetched once per render and passed to every GetSliceAppearance call. It is null when
            // the panel has no ParentView.
            DaySlotAppearances viewCustomizations = GetViewDaySlotAppearances();

            // Each hour draws its first slice with the hour line, then loopLimit more slices with
            // the half-hour line. top advances by one slice height after each slice.
            for (int hour = 0; hour < 24; hour++)
            {
                Rect hourRect = new Rect(left, top, renderingRect.Width, halfHourSliceHeight);
                SliceDrawing sliceAppearance = GetSliceAppearance(hour, 0, viewCustomizations);
                if (!sliceAppearance.IsEmpty && sliceAppearance.Brush != null)
                    dc.DrawRectangle(sliceAppearance.Brush, null, hourRect);
                // Hour 0 gets no top line because its top edge meets the border. For later hours,
                // a pen from the slice appearance takes precedence over the hour pen.
                if (hour > 0)
                {
                    if (hourPen != null || !sliceAppearance.IsEmpty && sliceAppearance.Pen != null)
                        dc.DrawLine(sliceAppearance.Pen ?? hourPen, hourRect.TopLeft, hourRect.TopRight);
                }
                // Rect is a value type, so the list stores a copy. Moving hourRect.Y for the next
                // slice does not change rectangles already added.
                _HalfHourRectangles.Add(hourRect);
                for (int minute = 0; minute < loopLimit; minute++)
                {
                    top += halfHourSliceHeight;
                    hourRect.Y = top;
                    // The slice at inner index minute starts (minute + 1) × duration minutes into
                    // the hour. With 30-minute slots the single inner slice starts at :30.
                    sliceAppearance = GetSliceAppearance(hour, (minute + 1)*timeSlotDuration,
                                                         viewCustomizations);
                    if (!sliceAppearance.IsEmpty && sliceAppearance.Brush != null)
                        dc.DrawRectangle(sliceAppearance.Brush, null, hourRect);
                    if (halfHourPen != null || !sliceAppearance.IsEmpty && sliceAppearance.Pen != null)
                        dc.DrawLine(sliceAppearance.Pen ?? halfHourPen, hourRect.TopLeft, hourRect.TopRight);
                    _HalfHourRectangles.Add(hourRect);
                }
                top += halfHourSliceHeight;
            }

            if (!DateHelper.KeyValidated)
            {
                // Draws a fixed message centered in the panel when DateHelper.KeyValidated is
                // false.
                var ft = new FormattedText("License not found. See Customer Only web site for activation details.",
                                           CultureInfo.CurrentCulture,
                                           FlowDirection.LeftToRight, new Typeface("Arial"), 9, Brushes.Maroon);
                dc.DrawText(ft, new Point((RenderSize.Width - ft.Width)/2, (RenderSize.Height - ft.Height)/2));
            }
        }

        /// <summary>
        /// Gets the time that is associated with the specified point in client coordinates.
        /// </summary>
        /// <param name="p">Point in client coordinates</param>
        /// <returns>Time object that represents time associated with client point</returns>
        public DateTime? GetTimeAt(Point p)
        {
            return GetTimeAt(p.X, p.Y);
        }

        /// <summary>
        /// Gets the time that is associated with the specified point in client coordinates.
        /// </summary>
        /// <param name="x">Horizontal location of point to return time for.</param>
        /// <param name="y">Vertical location of point to return time for.</param>
        /// <returns>Time object that represents time associated with client point</returns>
        public DateTime? GetTimeAt(double x, double y)
        {
            // Walks the slice rectangles in order, adding one slot duration per step from midnight
            // of DisplayedDate. With 30-minute slots, a hit on the 20th rectangle (index 19)
            // returns 09:30. It returns null if no rectangle contains the point, including before
            // the first render.
            DateTime time = DateTimeHelper.BeginningOfDay(DisplayedDate);
            int duration = TimeSlotDuration;
            foreach (Rect halfHourRect in _HalfHourRectangles)
            {
                if (halfHourRect.Contains(x, y))
                    return time;
                time = time.AddMinutes(duration);
            }
            return null;
        }

        /// <summary>
        /// Gets AppointmentView that is located at the given client point.
        /// </summary>
        /// <param name="clientPoint">Client coordinates of point to get AppointmentView for.</param>
        /// <returns>
        /// AppointmentView reference if view exists at the specified point or null.
        /// </returns>
        public AppointmentView GetAppointmentViewAt(Point clientPoint)
        {
            // Hit testing is delegated to PanelHelpers.
            return PanelHelpers.GetAppointmentViewAt(this, clientPoint);
        }

        /// <summary>
        /// Gets the UI element positioned in left. This method is meant to be used for cases
        /// when multiple appointment views occupy the same time space.
        /// </summary>
        /// <param name="clientPoint">Client coordinates</param>
        /// <returns></returns>
        public UIElement GetElementAt(Point clientPoint)
        {
            // Delegated to PanelHelpers. The result can be any child element, not only an
            // AppointmentView.
            return PanelHelpers.GetElementAt(this, clientPoint);
        }

        /// <summary>
        /// Chooses a slice's look by priority: selection first, then custom appearances for the
        /// exact date, then for the day of week, then busy time, then work hours. If none match, it
        /// returns Empty. The first match wins, so, for example, a selected slice inside work hours
        /// shows SelectionBackground.
        /// </summary>
        private SliceDrawing GetSliceAppearance(int hour, int minute, DaySlotAppearances viewCustomizations)
        {
            if (DisplaySelection &&
                DateSelectionStart != null && DateSelectionEnd != null)
            {
                // Builds the slice start on DisplayedDate and tests it against the half-open range
                // [DateSelectionStart, DateSelectionEnd). A selection from 10:00 to 11:00
                // therefore covers the 10:00 and 10:30 slices but not the 11:00 slice.
                DateTime timeCell = new DateTime(DisplayedDate.Year, DisplayedDate.Month,
                                                 DisplayedDate.Day, hour, minute, 0);
                if (timeCell >= DateSelectionStart.GetValueOrDefault() &&
                    timeCell < DateSelectionEnd.GetValueOrDefault())
                {
                    return new SliceDrawing(SelectionBackground, null);
                }
            }

            if (viewCustomizations != null)
            {
                ReadOnlyCollection<DaySlotAppearance> appearances = viewCustomizations[DisplayedDate.Date];
                // Runs two passes: the first uses appearances registered for DisplayedDate's date,
                // and the second uses those for its day of week. A date-specific appearance
                // therefore wins over a weekday one for the same time.
                for (int i = 0; i < 2; i++)
                {
                    if (appearances != null)
                    {
                        // Puts the slice time and each appearance's start and end on the same
                        // fixed date, so only the time of day takes part in the comparison. The
                        // range is half-open: start is included, end is not.
                        var time = new DateTime(2010, 1, 1, hour, minute, 0);
                        foreach (DaySlotAppearance appearance in appearances)
                        {
                            var start = new DateTime(2010, 1, 1, appearance.StartTime.Hour,
                                                     appearance.StartTime.Minute, 0);
                            var end = new DateTime(2010, 1, 1, appearance.EndTime.Hour,
                                                   appearance.EndTime.Minute, 0);
                            if (time >= start && time < end)
                                return new SliceDrawing(appearance.Background, appearance.Pen);
                        }
                    }
                    appearances = viewCustomizations[DisplayedDate.DayOfWeek];
                }
            }

            // Busy shading applies only when at least one bound is not 00:00, because WorkHour
            // treats 00:00 as empty. With the default 00:00 to 00:00, this step is skipped.
            if (!BusyTimeStart.IsEmpty || !BusyTimeEnd.IsEmpty)
            {
                // Busy shading needs the slice start, in minutes since midnight, to lie in
                // [BusyTimeStart, BusyTimeEnd). For example, with busy time 09:30 to 11:00, the
                // 09:30, 10:00 and 10:30 slices are shaded, while 09:00 and 11:00 are not.
                if (hour*60 + minute >= BusyTimeStart.Hour*60 + BusyTimeStart.Minute &&
                    hour*60 + minute < BusyTimeEnd.Hour*60 + BusyTimeEnd.Minute)
                {
                    return new SliceDrawing(BusyTimeBackground, null);
                }
            }

            // Compares times as fractional hours. With the default 08:00 to 17:00, the 08:30 slice
            // gives 8.5, which is in [8, 17) and gets WorkHoursBackground. The 17:00 slice gives
            // 17 and is excluded.
            double time1 = hour + minute/60.0;
            double start1 = WorkTimeStart.Hour + WorkTimeStart.Minute/60.0;
            double end1 = WorkTimeEnd.Hour + WorkTimeEnd.Minute/60.0;
            if (time1 >= start1 && time1 < end1)
                return new SliceDrawing(WorkHoursBackground, null);
            return SliceDrawing.Empty;
        }

        /// <summary>
        /// Returns the parent view's day-slot appearances, or null when there is no parent view.
        /// GetSliceAppearance skips custom appearances on null.
        /// </summary>
        private DaySlotAppearances GetViewDaySlotAppearances()
        {
            DaySlotAppearances viewCustomizations = new DaySlotAppearances();
            if (_ParentView != null)
            {
                return _ParentView.GetViewDaySlotAppearances();
            }
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a
        /// size for the <see cref="T:System.Windows.FrameworkElement"/>-derived class.
        /// </summary>
        /// <returns>
        /// The size that this <see cref="T:System.Windows.FrameworkElement"/> determines it needs during layout, based on its calculations of child object allocated sizes.
        /// </returns>
        /// <param name="availableSize">The available size that parent elements can give to child elements.</param>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Re-applies the slice-height coercion on each measure, so the height follows
            // ScheduleSettings.TimeSlotSliceHeight even if that setting changed after the property
            // was last set.
            CoerceValue(HalfHourSliceHeightProperty);

            int timeSlotDuration = TimeSlotDuration;
            // Total slice count for the day. For 30-minute slots it is 24 × 2 = 48, so with a
            // 23-pixel slice the panel asks for a height of 1104.
            int hourDivided = 24*(60/timeSlotDuration);

            // Width falls back to 200 when the available width is infinite, NaN or 0. Otherwise it
            // subtracts 8 plus the horizontal padding and rounds. For example, 300 with no padding
            // gives 292. The result is clamped at 0.
            Size size = new Size(
                Math.Max(0,
                         double.IsInfinity(availableSize.Width) || double.IsNaN(availableSize.Width) ||
                         availableSize.Width == 0
                             ? 200
                             : Math.Round(availableSize.Width - (8 + Padding.Left + Padding.Right))),
                HalfHourSliceHeight*hourDivided);

            // Copies the children into a list sorted by start time, so the column packing sees
            // appointments in time order.
            List<UIElement> sortedViews = new List<UIElement>(InternalChildren.Count);
            foreach (UIElement appointmentView in InternalChildren)
            {
                sortedViews.Add(appointmentView);
            }
            sortedViews.Sort(GetStartTimeComparer());
            List<List<AppointmentSlot>> columns = new List<List<AppointmentSlot>>();
            // Packs appointments into columns first-fit: each slot joins the first column for
            // which TimelineHelpers.TimeOveralaps reports no overlap, or else starts a new column.
            // The column count is the number of side-by-side lanes needed.
            for (int i = 0; i < sortedViews.Count; i++)
            {
                AppointmentSlot slot = new AppointmentSlot(sortedViews[i]);
                AppointmentTime slotTime = slot.Time;
                bool isNew = true;
                foreach (List<AppointmentSlot> column in columns)
                {
                    if (!TimelineHelpers.TimeOveralaps(column, slotTime))
                    {
                        column.Add(slot);
                        isNew = false;
                        break;
                    }
                }
                if (isNew)
                {
                    List<AppointmentSlot> newColumn = new List<AppointmentSlot>();
                    newColumn.Add(slot);
                    columns.Add(newColumn);
                }
            }
            int columnsCount = columns.Count;
            for (int i = 0; i < columnsCount; i++)
            {
                foreach (AppointmentSlot slot in columns[i])
                {
                    // Counts the columns to the right that this slot could spread into. Each child
                    // is measured with the full panel height and a width that includes those
                    // columns.
                    slot.FreeColumnsCountAfter = FreeColumnsAfter(columns, slot, i + 1);
                    // Splits the width evenly after the gaps, with a floor of 6. For 292 pixels
                    // and 3 columns: (292 − 2 × 2) / 3 = 96. A slot with one free column after it
                    // is measured at 96 + 96 + 2 = 194.
                    Size columnSize = new Size(Math.Max(6, (size.Width - (columnsCount - 1)*InterAppointmentSpacing)/columnsCount),
                        size.Height);
                    if (slot.FreeColumnsCountAfter > 0)
                    {
                        columnSize.Width += (columnSize.Width*slot.FreeColumnsCountAfter +
                                             InterAppointmentSpacing*slot.FreeColumnsCountAfter);
                    }
                    slot.Appointment.Measure(columnSize);
                }
            }
            _Columns = columns;

            return size;
        }

        /// <summary>
        /// Counts consecutive columns after columnIndex that have no time overlap with the slot,
        /// stopping at the first overlapping one. The result is capped at one less than the number
        /// of columns, and it is 0 when the slot is already in the last column.
        /// </summary>
        private int FreeColumnsAfter(List<List<AppointmentSlot>> columns, AppointmentSlot slot, int columnIndex)
        {
            if (columnIndex >= columns.Count)
                return 0;

            int freeColumns = 0;
            for (int i = columnIndex; i < columns.Count; i++)
            {
                if (TimelineHelpers.TimeOveralaps(columns[i], slot.Time))
                    break;
                freeColumns++;
            }
            return Math.Min(freeColumns, columns.Count - 1);
        }

        private IComparer<UIElement> GetStartTimeComparer()
        {
            if (_StartTimeComparer == null)
            {
                _StartTimeComparer = new StartTimeComparer();
            }
            return _StartTimeComparer;
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class. 
        /// </summary>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Uses the same column layout as measure, but this time with the final width minus
            // padding. The left edge starts 1 pixel past the left padding to clear the border.
            double width = Math.Max(0,
                                    finalSize.Width - (Padding.Left + Padding.Right));
            double left = Padding.Left + 1;

            int timeSlotDuration = TimeSlotDuration;
            int columnsCount = _Columns.Count;
            for (int iColumn = 0; iColumn < columnsCount; iColumn++)
            {
                List<AppointmentSlot> column = _Columns[iColumn];
                for (int i = 0; i < column.Count; i++)
                {
                    AppointmentSlot kvp = column[i];
                    AppointmentTime time = kvp.Time;
                    Rect rect = new Rect();
                    // Places the top at the start's minutes since midnight divided by the slot
                    // duration, times the slice height. For 09:30 with 30-minute slots and
                    // 23-pixel slices: 570 / 30 = 19, and 19 × 23 = 437.
                    rect.Y = Math.Round(
                        (time.StartTime.Subtract(time.StartTime.Date).TotalMinutes/
                         timeSlotDuration)*HalfHourSliceHeight);
                    // Elements that are not AppointmentView get a height from their duration, but
                    // never less than one slice. With 30-minute slots and 23-pixel slices, a
                    // 15-minute item rounds to 12 and is raised to 23. An AppointmentView keeps
                    // the height it asked for in measure.
                    if (!(kvp.Appointment is AppointmentView))
                    {
                        double height = ScheduleSettings.TimeSlotSliceHeight;
                        double sliceHeight =
                            Math.Max(height,
                                     Math.Round(time.EndTime.Subtract(time.StartTime).TotalMinutes/timeSlotDuration*height));
                        rect.Height = sliceHeight;
                    }
                    else
                    {
                        rect.Height = kvp.Appointment.DesiredSize.Height;
                    }
                    // Column width is floored to whole pixels with a minimum of 6. A slot with
                    // free columns after it widens by those columns and their gaps, as in measure.
                    rect.Width = Math.Max(6, Math.Floor((width - (columnsCount - 1)*InterAppointmentSpacing)/columnsCount));
                    if (kvp.FreeColumnsCountAfter > 0)
                    {
                        rect.Width += (kvp.FreeColumnsCountAfter*rect.Width +
                                       kvp.FreeColumnsCountAfter*InterAppointmentSpacing);
                    }
                    // The X position steps one column width plus one gap per column index from the
                    // left edge.
                    rect.X = left + iColumn*(Math.Floor(width - (columnsCount - 1)*InterAppointmentSpacing)/columnsCount) +
                             Math.Max(0, iColumn)*InterAppointmentSpacing;
                    kvp.Appointment.Arrange(rect);
                }
            }

            // Children are already arranged above. The base call only supplies the returned size.
            return base.ArrangeOverride(finalSize);
        }

        /// <summary>
        /// Gets or sets the WeekCalendarView that is a parent of Panel.
        /// </summary>
        [Browsable(false)]
        public WeekCalendarView ParentView
        {
            // Source of the custom day-slot appearances used when painting slices. It can be set
            // only from within the assembly.
            get { return _ParentView; }
            internal set { _ParentView = value; }
        }

        private WeekCalendarView _ParentView;

        /// <summary>
        /// Called by the child collection when an AppointmentView is added, so that view joins the
        /// panel's logical tree.
        /// </summary>
        internal void SetLogicalParent(UIElement element)
        {
            AddLogicalChild(element);
        }

        /// <summary>
        /// Counterpart of SetLogicalParent, called after an AppointmentView has been removed from
        /// the children.
        /// </summary>
        internal void ClearLogicalParent(UIElement element)
        {
            RemoveLogicalChild(element);
        }

        /// <summary>
        /// Exposes only the AppointmentView entries among the base logical children. It copies them
        /// into a new list on every call.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                ArrayList list = new ArrayList();
                IEnumerator baseEnumerator = base.LogicalChildren;
                baseEnumerator.Reset();
                while (baseEnumerator.MoveNext())
                {
                    if (baseEnumerator.Current is AppointmentView)
                        list.Add(baseEnumerator.Current);
                }
                return list.GetEnumerator();
            }
        }
        #endregion
    }

    /// <summary>
    /// Time of day as an hour and a minute. It is used for work hours, busy time and their
    /// defaults. 00:00 counts as empty, so midnight cannot be told apart from "not set".
    /// </summary>
    public struct WorkHour
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkHour"/> structure.
        /// </summary>
        public WorkHour(int hour, int minute)
        {
            Hour = hour;
            Minute = minute;
        }

        public int Hour;
        public int Minute;

        /// <summary>
        /// Gets whether the WorkHour instance is empty.
        /// </summary>
        public bool IsEmpty
        {
            // Busy-time shading in HourViewPanel is turned off when both bounds report empty.
            get { return Hour == 0 && Minute == 0; }
        }


        /// <summary>
        /// Two values are equal when both Hour and Minute match. This operator is the exact
        /// negation of ==.
        /// </summary>
        public static bool operator !=(WorkHour workHour1, WorkHour workHour2)
        {
            return (workHour1.Hour != workHour2.Hour ||
                    workHour1.Minute != workHour2.Minute);
        }

        public static bool operator ==(WorkHour workHour1, WorkHour workHour2)
        {
            return (workHour1.Hour == workHour2.Hour &&
                    workHour1.Minute == workHour2.Minute);
        }

        /// <summary>
        /// Returns whether or not an instance of the WorkHour structure is equal
        /// to this one.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Matches by Hour and Minute. If they differ, it falls back to the base value-type
            // comparison.
            if (((WorkHour) obj).Hour == Hour &&
                ((WorkHour) obj).Minute == Minute)
            {
                return true;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns a hashcode for an instance of the WorkHour structure.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal values always hash equal. Different times can also share a hash: 08:00 and
            // 00:08 both give 8.
            return Hour ^ Minute;
        }
    }

    /// <summary>
    /// Child collection for HourViewPanel. It passes no logical parent to the base, so the base
    /// does not manage logical children itself. Instead, only AppointmentView elements are
    /// registered with the panel as logical children.
    /// </summary>
    public class HourViewPanelUIElementCollection : UIElementCollection
    {
        private HourViewPanel _LogicalParent;

        public HourViewPanelUIElementCollection(UIElement visualParent, FrameworkElement logicalParent)
            : base(visualParent, null)
        {
            // Null when the logical parent is not an HourViewPanel. In that case Add and Remove
            // only change the visual children.
            _LogicalParent = (logicalParent as HourViewPanel);
        }

        /// <summary>
        /// Registers the element as a logical child before adding it as a visual child.
        /// </summary>
        public override int Add(UIElement element)
        {
            if (_LogicalParent != null)
            {
                if (element is AppointmentView)
                    _LogicalParent.SetLogicalParent(element);
            }
            return base.Add(element);
        }

        /// <summary>
        /// Removes the visual child first, then drops the logical link for an AppointmentView.
        /// </summary>
        public override void Remove(UIElement element)
        {
            base.Remove(element);
            if (_LogicalParent != null)
            {
                if (element is AppointmentView)
                    _LogicalParent.ClearLogicalParent(element);
            }
        }
    }
}
