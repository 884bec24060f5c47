/*
 * Renders one hour of a schedule time ruler as a WPF control. Whenever the template is applied or
 * AbsoluteHour, TimeSlotDuration, Is24HourFormat or DisplayDesignator changes, UpdateTimeSlotGrid
 * recomputes the read-only Hour and Minute strings. It then rebuilds the "TimeSlotGrid" template
 * part: one row per time slot, the "HeaderText" panel in the first row and a styled Label in each
 * later row. Text comes from ScheduleSettings format strings and the active culture's time
 * separator and lower-cased AM/PM designators. TimeSlotDuration, LabelTimeSlots and Is24HourFormat
 * are added-owner copies of CalendarView properties marked Inherits, so an ancestor can set them
 * for every ruler hour beneath it.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents a Time Ruler Hour element within the schedule system
    /// </summary>
    [DesignTimeVisible(false)]
    public class TimeRulerHour : Control
    {
        #region Static

        static TimeRulerHour()
        {
            // Makes the control look up the theme style keyed by its own type rather than the base
            // Control style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeRulerHour), new FrameworkPropertyMetadata(typeof(TimeRulerHour)));
        }

        #endregion

        #region Grid

        /// <summary>
        /// Both template parts are located in OnApplyTemplate and stay null until then, or if the
        /// template does not supply them.
        /// </summary>
        Grid _TimeSlotGrid;
        Panel _HeaderText;

        /// <summary>
        /// OnApplyTemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The `as` casts give null when a part is missing or has another type; the code below
            // checks for null rather than failing.
            _TimeSlotGrid = GetTemplateChild("TimeSlotGrid") as Grid;
            _HeaderText = GetTemplateChild("HeaderText") as Panel;

            // Property callbacks can call UpdateTimeSlotGrid before the template exists; those
            // calls only refresh Hour and Minute, and this call builds the grid once the parts are
            // known.
            if (_TimeSlotGrid != null)
                UpdateTimeSlotGrid();

            base.OnApplyTemplate();
        }

        #endregion

        #region Update Grid

        void UpdateTimeSlotGrid()
        {
            // Hour and Minute are set before the grid check so the header text stays current even
            // without a grid. At hours 12 and 0, or when DisplayDesignator is true, the designator
            // is requested. For example, AbsoluteHour 12 in 12-hour mode makes Minute the
            // lower-cased PM designator alone. AbsoluteHour 14 with DisplayDesignator false gives
            // "2" plus the formatted minute 0, with no separator.
            this.Hour = GetRulerHour(this.AbsoluteHour);
            this.Minute = GetRulerMinute(this.AbsoluteHour, 0, this.AbsoluteHour == 12 || this.AbsoluteHour == 0 || this.DisplayDesignator, false);


            if (_TimeSlotGrid == null)
                return;

            Grid grid = _TimeSlotGrid;

            int timeSlotDuration = this.TimeSlotDuration;

            // Integer division: a duration of 30 gives 2 slots and 15 gives 4. The duration has
            // already passed through OnCoerceTimeSlotDuration.
            int timeSlotCount = 60 / timeSlotDuration;

            // Height is truncated to int before dividing, so any remainder is dropped: Height 45
            // with 2 slots gives rows of 22, which is 44 in total.
            int rowHeight = (int)this.Height / timeSlotCount;

            // hour stays fixed at AbsoluteHour; only minute advances as the rows are built.
            int hour = this.AbsoluteHour, minute = 0;


            // Rebuilding from scratch on every call also detaches the header panel that an earlier
            // pass added, so it can be added again below.
            grid.RowDefinitions.Clear();
            grid.Children.Clear();

            for (int i = 0; i < timeSlotCount; i++)
            {
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(rowHeight) });

                // Row 0 holds the header panel, which shows the hour itself; the remaining rows
                // get a Label carrying the slot's time.
                if (i == 0)
                {
                    if (_HeaderText != null)
                    {
                        Grid.SetRow(_HeaderText, 0);
                        grid.Children.Add(_HeaderText);
                    }
                }
                else
                {
                    // The slot label never carries a designator. With AbsoluteHour 9 and a
                    // duration of 15, rows 1 to 3 read 9 joined by the time separator to minutes
                    // 15, 30 and 45, each part formatted by the ScheduleSettings format strings.
                    Label label = new Label()
                    {
                        VerticalAlignment = VerticalAlignment.Top,
                        HorizontalAlignment = HorizontalAlignment.Right,
                        Content = GetRulerTime(hour, minute),
                        Margin = new Thickness(),
                        Padding = new Thickness(),
                    };

                    Grid.SetRow(label, i);
                    grid.Children.Add(label);

                    // A resource reference, rather than a fixed style, lets a theme restyle slot
                    // labels and follows later resource changes.
                    label.SetResourceReference(Label.StyleProperty, new ComponentResourceKey(typeof(TimeRulerHour), "TimeSlotLabel"));
                }

                // minute advances on every pass, including row 0, so row i is labelled i times the
                // slot duration.
                minute += timeSlotDuration;
            }
        }

        /// <summary>
        /// The hour text plus the separator and minute; this path never adds a designator.
        /// </summary>
        string GetRulerTime(int hour, int minute)
        {
            return GetRulerHour(hour) + GetRulerMinute(hour, minute, false, true);
        }

        string AMDesignator
        {
            get
            {
                // Each access re-reads the active culture, so a culture change is picked up on the
                // next rebuild.
                return ScheduleSettings.GetActiveCulture().DateTimeFormat.AMDesignator.ToLower();
            }
        }

        string PMDesignator
        {
            get
            {
                return ScheduleSettings.GetActiveCulture().DateTimeFormat.PMDesignator.ToLower();
            }
        }

        string GetRulerMinute(int hour, int minute, bool addDesignator, bool addSeparator)
        {
            // In 12-hour mode, exact noon and midnight with a designator requested return only the
            // designator, with no minute digits. AbsoluteHour 0 therefore shows "12" plus the
            // lower-cased AM designator.
            if (hour == 12 && minute == 0 && !this.Is24HourFormat && addDesignator)
                return this.PMDesignator;
            if (hour == 0 && minute == 0 && !this.Is24HourFormat && addDesignator)
                return this.AMDesignator;

            var content = "";
            var separator = "";

            // Only slot labels ask for the separator; the header Minute text is placed next to
            // Hour without one.
            if (addSeparator)
                separator = ScheduleSettings.GetActiveCulture().DateTimeFormat.TimeSeparator;

            // In 24-hour mode only the minute is returned, and addDesignator is ignored.
            if (this.Is24HourFormat)
                content = separator + minute.ToString(ScheduleSettings.TimeRulerMinuteFormatString);
            else
            {
                var am = this.AMDesignator;
                var pm = this.PMDesignator;
                var designator = am;

                // hour is normalised only to choose the designator: 0 to 11 pick AM and 12 to 23
                // pick PM. The adjusted hour itself is not used in the output.
                if (hour == 0) hour = 12;
                else if (hour > 12)
                {
                    hour -= 12;
                    designator = pm;
                }
                else if (hour == 12)
                    designator = pm;

                content = separator + minute.ToString(ScheduleSettings.TimeRulerMinuteFormatString);
                if (addDesignator) content += designator;
            }

            return content;
        }

        /// <summary>
        /// In 12-hour mode 0 maps to 12 and 13 to 23 map to 1 to 11, so 15 is formatted as 3; in
        /// 24-hour mode the hour is formatted unchanged.
        /// </summary>
        string GetRulerHour(int hour)
        {
            if (!this.Is24HourFormat)
            {
                if (hour == 0) hour = 12;
                else if (hour > 12) hour -= 12;
            }

            return hour.ToString(ScheduleSettings.TimeRulerHourFormatString);
        }

        #endregion

        #region AbsoluteHour

        /// <summary>
        /// AbsoluteHourProperty
        /// </summary>
        public static readonly DependencyProperty AbsoluteHourProperty
            = DependencyProperty.Register("AbsoluteHour", typeof(int), typeof(TimeRulerHour),
                                          new UIPropertyMetadata(-1, OnAbsoluteHourChanged, OnCoerceAbsoluteHour));

        /// <summary>
        /// The static callbacks forward to virtual instance methods so derived classes can change
        /// the rules.
        /// </summary>
        static object OnCoerceAbsoluteHour(DependencyObject o, object value)
        {
            var timeRuler = o as TimeRulerHour;
            if (timeRuler != null)
                return timeRuler.OnCoerceAbsoluteHour((int)value);

            return value;
        }

        static void OnAbsoluteHourChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var timeRuler = o as TimeRulerHour;
            if (timeRuler != null)
                timeRuler.OnAbsoluteHourChanged((int)e.OldValue, (int)e.NewValue);
        }

        /// <summary>
        /// Called to coerce the absolute hour value into the range 0 to 23.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual int OnCoerceAbsoluteHour(int value)
        {
            // Clamps to one day's hours: -5 becomes 0 and 30 becomes 23. The grid and the text
            // methods assume this 0 to 23 range.
            if (value < 0)
                value = 0;
            else if (value > 23)
                value = 23;

            return value;
        }

        /// <summary>
        /// Called immediatetly after the absolute hour value has changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnAbsoluteHourChanged(int oldValue, int newValue)
        {
            // A new hour changes both the header text and every slot label, so the whole grid is
            // rebuilt.
            this.UpdateTimeSlotGrid();
        }

        /// <summary>
        /// Gets or sets the absolute hour being displayed.
        /// </summary>
        public int AbsoluteHour
        {
            get { return (int)GetValue(AbsoluteHourProperty); }
            set { SetValue(AbsoluteHourProperty, value); }
        }
        #endregion

        #region TimeSlotDuration

        /// <summary>
        /// TimeSlotDurationProperty
        /// </summary>
        public static readonly DependencyProperty TimeSlotDurationProperty
            = CalendarView.TimeSlotDurationProperty.AddOwner(typeof(TimeRulerHour), 
            new FrameworkPropertyMetadata(30, 
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits, 
                OnTimeSlotDurationChanged, OnCoerceTimeSlotDuration));

        /// <summary>
        /// Gets or sets the duration of a time slot in minutes.
        /// </summary>
        public int TimeSlotDuration
        {
            get { return (int)GetValue(TimeSlotDurationProperty); }
            set { SetValue(TimeSlotDurationProperty, value); }
        }

        static void OnTimeSlotDurationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((TimeRulerHour)o).OnTimeSlotDurationChanged((int)e.OldValue, (int)e.NewValue);
        }

        private void OnTimeSlotDurationChanged(int oldValue, int newValue)
        {
            int timeSlotsPerHour = 60 / newValue;

            // A new duration changes the row count and height, so the grid is rebuilt.
            this.UpdateTimeSlotGrid();
        }

        static object OnCoerceTimeSlotDuration(DependencyObject o, object value)
        {
            var td = o as TimeRulerHour;
            if (td != null)
                return td.OnCoerceTimeSlotDuration((int)value);

            return value;
        }

        /// <summary>
        /// Called at the beginning of the change notification for the time slot duration to verify and 
        /// revert the value if it cannot be applied.
        /// </summary>
        /// <param name="value">The time slot duration.</param>
        /// <returns></returns>
        protected virtual int OnCoerceTimeSlotDuration(int value)
        {
            // Uses the same check as CalendarView, so the ruler and the calendar agree on slot
            // length. UpdateTimeSlotGrid divides 60 by the result and then divides the height by
            // the slot count, so both steps rely on it being at least 1 and no more than 60.
            return CalendarView.VerifyTimeSlotDuration(value);
        }

        #endregion

        #region LabelTimeSlots

        /// <summary>
        /// LabelTimeSlotsProperty
        /// </summary>
        public static readonly DependencyProperty LabelTimeSlotsProperty
            = CalendarView.LabelTimeSlotsProperty.AddOwner(typeof(TimeRulerHour), 
            new FrameworkPropertyMetadata(false, 
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                OnLabelTimeSlotsChanged));

        static void OnLabelTimeSlotsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimeRulerHour ruler = o as TimeRulerHour;
            if (ruler != null)
                ruler.OnLabelTimeSlotsChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called immediately after the LabelTimeSlots property value changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnLabelTimeSlotsChanged(bool oldValue, bool newValue)
        {
        }

        /// <summary>
        /// Gets or sets whether each time slot should be labeled with its time value.
        /// </summary>
        public bool LabelTimeSlots
        {
            get { return (bool)GetValue(LabelTimeSlotsProperty); }
            set { SetValue(LabelTimeSlotsProperty, value); }
        }

        #endregion
        #region Is24HourFormat

        /// <summary>
        /// Is24HourFormatProperty
        /// </summary>
        public static readonly DependencyProperty Is24HourFormatProperty
            = CalendarView.Is24HourFormatProperty.AddOwner(typeof(TimeRulerHour),
            new FrameworkPropertyMetadata(true,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                OnIs24HourFormatChanged));

        static void OnIs24HourFormatChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimeRulerHour ruler = o as TimeRulerHour;
            if (ruler != null)
                ruler.OnIs24HourFormatChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called immediately after the Is24HourFormat property value changed.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnIs24HourFormatChanged(bool oldValue, bool newValue)
        {
            // Both the hour digits and the designator depend on this flag, so every label is
            // regenerated.
            this.UpdateTimeSlotGrid();
        }

        /// <summary>
        /// Gets or sets whether the ruler will use 24-hour time format.
        /// </summary>
        public bool Is24HourFormat
        {
            get { return (bool)GetValue(Is24HourFormatProperty); }
            set { SetValue(Is24HourFormatProperty, value); }
        }
        #endregion

        #region IsFirstHour

        /// <summary>
        /// IsFirstHourProperty
        /// </summary>
        public static readonly DependencyProperty IsFirstHourProperty
            = DependencyProperty.Register("IsFirstHour", typeof(bool), typeof(TimeRulerHour), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether this is the first hour slot.
        /// </summary>
        public bool IsFirstHour
        {
            get { return (bool)GetValue(IsFirstHourProperty); }
            set { SetValue(IsFirstHourProperty, value); }
        }
        #endregion

        #region CornerRadius

        /// <summary>
        /// CornerRadiusProperty
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty
            = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(TimeRulerHour), new FrameworkPropertyMetadata(new CornerRadius()));

        /// <summary>
        /// Gets or sets the corners on this control.
        /// </summary>
        /// <remarks>Use this to specify the corners of the control as you would with a Border element.</remarks>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        #endregion

        #region Hour

        /// <summary>
        /// HourPropertyKey
        /// </summary>
        private static readonly DependencyPropertyKey HourPropertyKey =
            DependencyProperty.RegisterReadOnly("Hour", typeof(string), typeof(TimeRulerHour), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the hour element.
        /// </summary>
        public static readonly DependencyProperty HourProperty = HourPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets the hour element.
        /// </summary>
        public string Hour
        {
            get { return (string)GetValue(HourProperty); }
            // The setter goes through the private key, so only code inside this assembly (here
            // UpdateTimeSlotGrid) can change the value; templates can still bind to it.
            internal set { SetValue(HourPropertyKey, value); }
        }
        #endregion

        #region Minute

        /// <summary>
        /// MinutePropertyKey
        /// </summary>
        private static readonly DependencyPropertyKey MinutePropertyKey =
            DependencyProperty.RegisterReadOnly("Minute", typeof(string), typeof(TimeRulerHour), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the minute element.
        /// </summary>
        public static readonly DependencyProperty MinuteProperty = MinutePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets the minute element.
        /// </summary>
        public string Minute
        {
            get { return (string)GetValue(MinuteProperty); }
            // Written only by UpdateTimeSlotGrid. Depending on format and designator settings, it
            // holds a formatted minute, a minute with a designator, or a designator alone.
            internal set { SetValue(MinutePropertyKey, value); }
        }
        #endregion

        #region DisplayDesignator

        /// <summary>
        /// DisplayDesignatorProperty
        /// </summary>
        public static readonly DependencyProperty DisplayDesignatorProperty =
            DependencyProperty.Register("DisplayDesignator", typeof(bool), typeof(TimeRulerHour), 
            new UIPropertyMetadata(false, OnDisplayDesignatorChanged));

        static void OnDisplayDesignatorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimeRulerHour trh = o as TimeRulerHour;
            if (trh != null)
                trh.OnDisplayDesignatorChanged((bool)(e.OldValue), (bool)(e.NewValue));
        }

        protected virtual void OnDisplayDesignatorChanged(bool oldValue, bool newValue)
        {
            // The flag only affects the header Minute text for hours other than 0 and 12, but the
            // full rebuild recomputes it together with the grid.
            this.UpdateTimeSlotGrid();
        }

        /// <summary>
        /// Gets or sets whether the AM/PM designator is shown next to the hour.
        /// </summary>
        public bool DisplayDesignator
        {
            get { return (bool)this.GetValue(DisplayDesignatorProperty); }
            set { this.SetValue(DisplayDesignatorProperty, value); }
        }
        #endregion
    }
}
