/*
 * A WPF control draws a 24-row hour ruler for the timeline view. The constructor builds one
 * TimeRulerHour per hour, binds each row's Height to HourHeight and registers the rows as logical
 * children. HourHeight is recomputed whenever TimeSlotDuration changes. Once the template is
 * applied, the PART_CurrentTime element is placed inside the row for the current hour. It is
 * placed again when the control's size changes or the marker becomes visible. In 12-hour mode,
 * setting VerticalScrollOffset moves the AM/PM designator flag from the row at the old offset to
 * the row at the new one, and GetTimeAt maps a point to the whole hour of the row under it.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{

    /// <summary>
    /// Represents the hour ruler that is used in Timeline view.
    /// </summary>
    [DesignTimeVisible(false)]
    public class TimeRuler : Control
    {
        /// <summary>
        /// Defaults to Collapsed. Only a change to Visible triggers a marker reposition; hiding
        /// leaves the marker's margin as it was.
        /// </summary>
        public static readonly DependencyProperty CurrentTimeMarkerVisibilityProperty = DependencyProperty.Register("CurrentTimeMarkerVisibility", typeof(Visibility), typeof(TimeRuler),
            new FrameworkPropertyMetadata(Visibility.Collapsed, OnCurrentTimeMarkerVisibilityChanged));
        /// <summary>
        /// Shared with CalendarView and inherited down the element tree, so a ruler inside a
        /// CalendarView picks up the view's value. Incoming values are coerced by
        /// OnCoerceTimeSlotDuration before the change callback recomputes HourHeight.
        /// </summary>
        public static readonly DependencyProperty TimeSlotDurationProperty = CalendarView.TimeSlotDurationProperty.AddOwner(typeof(TimeRuler),
            new FrameworkPropertyMetadata(30, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits, OnTimeSlotDurationChanged, OnCoerceTimeSlotDuration));
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(TimeRuler),
            new FrameworkPropertyMetadata(new CornerRadius()));
        /// <summary>
        /// The metadata default of 46 is replaced in the constructor by UpdateHourHeight, so the
        /// effective value depends on TimeSlotDuration and the slice height.
        /// </summary>
        public static readonly DependencyProperty HourHeightProperty = DependencyProperty.Register("HourHeight", typeof(double), typeof(TimeRuler),
            new FrameworkPropertyMetadata(46.0));

        /// <summary>
        /// The metadata default is a single collection object for every instance. The constructor
        /// replaces it with a new collection per ruler, so each ruler holds its own 24 rows.
        /// </summary>
        private static readonly DependencyPropertyKey RulerItemsPropertyKey = DependencyProperty.RegisterReadOnly("RulerItems",
            typeof(ObservableCollection<TimeRulerHour>), typeof(TimeRuler), new FrameworkPropertyMetadata(new ObservableCollection<TimeRulerHour>()));
        public static readonly DependencyProperty RulerItemsProperty = RulerItemsPropertyKey.DependencyProperty;
        /// <summary>
        /// Shared with CalendarView and inherited. Its default of true means
        /// OnVerticalScrollOffsetChanged does nothing unless 12-hour mode is set.
        /// </summary>
        public static readonly DependencyProperty Is24HourFormatProperty = CalendarView.Is24HourFormatProperty.AddOwner(typeof(TimeRuler),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits, OnIs24HourFormatChanged));

        static TimeRuler()
        {
            // Makes the control look up a theme style keyed by the TimeRuler type instead of the
            // Control default.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeRuler), new FrameworkPropertyMetadata(typeof(TimeRuler)));
        }

        public TimeRuler()
        {
            // Sets HourHeight from the current (default or inherited) TimeSlotDuration before any
            // row binds to it.
            this.UpdateHourHeight();

            ObservableCollection<TimeRulerHour> rulerItems = new ObservableCollection<TimeRulerHour>();
            // Exactly 24 rows with AbsoluteHour 0 through 23. Only hour 0 is flagged as the first
            // hour.
            for (int nHour = 0; nHour < 24; nHour++)
            {
                TimeRulerHour rulerItem = new TimeRulerHour();
                rulerItem.AbsoluteHour = nHour;
                rulerItem.IsFirstHour = (nHour == 0);

                // A OneWay binding with the ruler itself as source, so every row's Height follows
                // HourHeight without rows being touched again.
                Binding binding = new Binding("HourHeight");
                binding.Source = this;
                binding.Mode = BindingMode.OneWay;
                rulerItem.SetBinding(FrameworkElement.HeightProperty, binding);
                rulerItems.Add(rulerItem);
                // Registering the rows as logical children lets them take part in logical-tree
                // lookups such as inherited properties and resources. The LogicalChildren override
                // below must enumerate the same set.
                this.AddLogicalChild(rulerItem);
            }

            this.RulerItems = rulerItems;
        }

        /// <summary>
        /// Reports the ruler rows as the logical children, matching the AddLogicalChild calls in
        /// the constructor.
        /// </summary>
        protected override IEnumerator LogicalChildren
        {
            get
            {
                return this.RulerItems.GetEnumerator();
            }
        }

        #region CurrentTimeMarkerVisibility Property

        private static void OnCurrentTimeMarkerVisibilityChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimeRuler ruler = o as TimeRuler;
            if (ruler != null)
                ruler.OnCurrentTimeMarkerVisibilityChanged((Visibility)e.OldValue, (Visibility)e.NewValue);
        }

        protected virtual void OnCurrentTimeMarkerVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            if (newValue == Visibility.Visible)
                this.UpdateCurrentTimeMarker();
        }

        public Visibility CurrentTimeMarkerVisibility
        {
            get { return (Visibility)GetValue(CurrentTimeMarkerVisibilityProperty); }
            set { SetValue(CurrentTimeMarkerVisibilityProperty, value); }
        }

        #endregion

        #region TimeSlotDuration Property

        public int TimeSlotDuration
        {
            get { return (int)GetValue(TimeSlotDurationProperty); }
            set { SetValue(TimeSlotDurationProperty, value); }
        }
        private static void OnTimeSlotDurationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((TimeRuler)o).OnTimeSlotDurationChanged((int)e.OldValue, (int)e.NewValue);
        }
        /// <summary>
        /// Called when TimeSlotDuration is changed.
        /// </summary>
        /// <param name="oldValue">Old value</param>
        /// <param name="newValue">New value</param>
        private void OnTimeSlotDurationChanged(int oldValue, int newValue)
        {
            this.UpdateHourHeight();
        }
        /// <summary>
        /// Integer division of 60 minutes by the slot length gives slots per hour. For example, 15
        /// gives 4 slots and HourHeight = 4 × ScheduleSettings.TimeSlotSliceHeight. 45 truncates to
        /// 1 slot.
        /// </summary>
        public void UpdateHourHeight()
        {
            int slotsInHour = 60 / this.TimeSlotDuration;
            this.HourHeight = slotsInHour * ScheduleSettings.TimeSlotSliceHeight;
        }

        /// <summary>
        /// Delegates to the virtual overload so a subclass can change the rule. An object that is
        /// not a TimeRuler gets the value back unchanged.
        /// </summary>
        private static object OnCoerceTimeSlotDuration(DependencyObject o, object value)
        {
            TimeRuler timeRuler = o as TimeRuler;
            if (timeRuler != null)
                return timeRuler.OnCoerceTimeSlotDuration((int)value);
            else
                return value;
        }
        /// <summary>
        /// Coerces the TimeSlotDuration value.
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        /// <returns>Coerced property value</returns>
        protected virtual int OnCoerceTimeSlotDuration(int value)
        {
            // The permitted durations are decided by CalendarView.VerifyTimeSlotDuration, so ruler
            // and view apply the same rule.
            return CalendarView.VerifyTimeSlotDuration(value);
        }

        #endregion

        #region CornerRadius Property

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        #endregion

        #region HourHeight Property

        public double HourHeight
        {
            get { return (double)GetValue(HourHeightProperty); }
            set { SetValue(HourHeightProperty, value); }
        }

        #endregion

        #region RulerItems Property

        /// <summary>
        /// Returns a collection of ruler items.
        /// </summary>
        public ObservableCollection<TimeRulerHour> RulerItems
        {
            get { return (ObservableCollection<TimeRulerHour>)GetValue(RulerItemsProperty); }
            // The property is read-only, so setting goes through the private key. Outside this
            // assembly, callers can only read it.
            internal set { SetValue(RulerItemsPropertyKey, value); }
        }

        #endregion

        #region Is24HourFormat

        private static void OnIs24HourFormatChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimeRuler ruler = o as TimeRuler;
            if (ruler != null)
                ruler.OnIs24HourFormatChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when Is24HourFormat property value changes.
        /// </summary>
        /// <param name="oldValue">Old value</param>
        /// <param name="newValue">New value</param>
        protected virtual void OnIs24HourFormatChanged(bool oldValue, bool newValue)
        {

        }
        /// <summary>
        /// Gets or sets whether 24-Hour format should be used to display time in the ruler.
        /// </summary>
        public bool Is24HourFormat
        {
            get { return (bool)GetValue(Is24HourFormatProperty); }
            set { SetValue(Is24HourFormatProperty, value); }
        }

        #endregion

        /// <summary>
        /// PART_CurrentTime is optional. If the template lacks it, the field stays null and every
        /// marker update returns early.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _CurrentTimeMarker = base.GetTemplateChild("PART_CurrentTime") as FrameworkElement;
            this.UpdateCurrentTimeMarker();

            base.OnApplyTemplate();
        }

        /// <summary>
        /// The marker's top margin is the row's layout Y plus the elapsed fraction of the hour
        /// times the row height. For example, 14:30 with the 14:00 row at Y=644 and height 46 gives
        /// 644 + 0.5 × 46 = 667. The −4 side margins extend the marker 4 units past each edge.
        /// </summary>
        internal void UpdateCurrentTimeMarker()
        {
            FrameworkElement currentTimeMarker = _CurrentTimeMarker;
            if (currentTimeMarker == null)
                return;

            // Time comes from the nearest CalendarView ancestor when one exists, so the marker
            // follows that view's clock; otherwise it comes from the local system clock.
            DateTime time = this.GetCurrentTime();

            foreach (TimeRulerHour hourLabel in this.RulerItems)
            {
                if (hourLabel.AbsoluteHour == time.Hour)
                {
                    // Uses the row's arranged slot within its parent, so the position reflects the
                    // last layout pass.
                    Rect hourLabelRect = LayoutInformation.GetLayoutSlot(hourLabel);
                    currentTimeMarker.Margin = new Thickness(-4, (hourLabelRect.Y + (time.Minute / 60.0 * hourLabelRect.Height)), -4, 0);
                    break;
                }
            }
        }

        /// <summary>
        /// Row slots move when the ruler is resized, so the marker is placed again on every render
        /// size change.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            this.UpdateCurrentTimeMarker();
            base.OnRenderSizeChanged(sizeInfo);
        }

        private DateTime GetCurrentTime()
        {
            var calendarView = GetCalendarView();
            if (calendarView == null) return DateTime.Now;
            return calendarView.GetCurrentTime();
        }

        /// <summary>
        /// Walks visual parents upward and returns the first CalendarView. The walk stops with null
        /// at the root or at any parent that is not a FrameworkElement.
        /// </summary>
        private CalendarView GetCalendarView()
        {
            FrameworkElement element = VisualTreeHelper.GetParent(this) as FrameworkElement;
            while (element != null)
            {
                if (element is CalendarView)
                    return (CalendarView)element;

                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
            }

            return null;
        }

        #region VerticalScrollOffset
        /// <summary>
        /// A plain CLR property, not a dependency property, so it cannot be bound or styled. The
        /// change handler runs only when the value actually differs.
        /// </summary>
        public double VerticalScrollOffset
        {
            get { return _VerticalScrollOffset; }
            set
            {
                if (value != _VerticalScrollOffset)
                {
                    double oldValue = _VerticalScrollOffset;
                    _VerticalScrollOffset = value;
                    OnVerticalScrollOffsetChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// In 24-hour mode no designator flags are touched at all. Otherwise, the row at the old
        /// offset loses the flag before the row at the new offset gains it.
        /// </summary>
        private void OnVerticalScrollOffsetChanged(double oldValue, double newValue)
        {
            if (this.Is24HourFormat)
                return;

            TimeRulerHour hr = this.GetTimeRulerHourFromOffset(oldValue);
            if (hr != null)
                hr.DisplayDesignator = false;

            hr = this.GetTimeRulerHourFromOffset(newValue);
            if (hr != null)
                hr.DisplayDesignator = true;
        }

        /// <summary>
        /// Subtracts 12, clamps at 0, then takes the ceiling of offset / HourHeight. With
        /// HourHeight 46, offsets 0–12 give row 0, 58 gives row 1, and 100 gives ceiling(88 / 46) =
        /// 2. An index of 24 or more returns null.
        /// </summary>
        private TimeRulerHour GetTimeRulerHourFromOffset(double offset)
        {
            offset = Math.Max(0, offset - 12);
            int i = (int)Math.Ceiling(offset / this.HourHeight);
            if (i < this.RulerItems.Count)
                return this.RulerItems[i];

            return null;
        }

        /// <summary>
        /// Lower-cased PM designator of the culture returned by ScheduleSettings.GetActiveCulture.
        /// </summary>
        private string GetPMText()
        {
            return ScheduleSettings.GetActiveCulture().DateTimeFormat.PMDesignator.ToLower();
        }

        private string GetAMText()
        {
            return ScheduleSettings.GetActiveCulture().DateTimeFormat.AMDesignator.ToLower();
        }
        #endregion

        /// <summary>
        /// clientPoint is in ruler coordinates. A point outside the ruler's render size returns
        /// DateTime.MinValue. Otherwise, the point goes through screen coordinates into each row's
        /// space, and the first row containing it yields datePart's date at that whole hour with
        /// minutes dropped.
        /// </summary>
        public DateTime GetTimeAt(Point clientPoint, DateTime datePart)
        {
            Point screenPoint = this.PointToScreen(clientPoint);
            Rect bounds = new Rect(this.RenderSize);
            if (!bounds.Contains(clientPoint))
                return DateTime.MinValue;

            // A point inside the ruler but in no row, for example in padding, also falls through
            // to DateTime.MinValue.
            foreach (TimeRulerHour current in this.RulerItems)
            {
                Point point = current.PointFromScreen(screenPoint);
                Rect hourRect = new Rect(current.RenderSize);
                if (hourRect.Contains(point))
                {
                    return new DateTime(datePart.Year, datePart.Month, datePart.Day, current.AbsoluteHour, 0, 0);
                }
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// Backing store for VerticalScrollOffset; starts at 0.
        /// </summary>
        private double _VerticalScrollOffset;
        private FrameworkElement _CurrentTimeMarker;
    }
}
