using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Input;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// DateNavigator control is used to provide user with convenient way to change dates.
    /// </summary>
    public class DateNavigator : ContentControl
    {
        #region DayDateFormat Property

        /// <summary>
        /// Identifies the DayDateFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty DayDateFormatProperty = DependencyProperty.Register("DayDateFormat", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM dd, yyyy"));
        /// <summary>
        /// Gets or sets the DayDateFormat. Value specifies the format of the date displayed when NavigationType is set to Day.
        /// </summary>
        public string DayDateFormat
        {
            get { return (string)GetValue(DayDateFormatProperty); }
            set { SetValue(DayDateFormatProperty, value); }
        }

        #endregion

        #region MonthFromDateFormat Property

        /// <summary>
        /// Identifies the MonthFromDateFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty MonthFromDateFormatProperty = DependencyProperty.Register("MonthFromDateFormat", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM yyyy"));
        /// <summary>
        /// Gets or sets the MonthFromDateFormat. 
        /// </summary>
        public string MonthFromDateFormat
        {
            get { return (string)GetValue(MonthFromDateFormatProperty); }
            set { SetValue(MonthFromDateFormatProperty, value); }
        }

        #endregion

        #region MonthToDateFormat Property

        /// <summary>
        /// Identifies the MonthToDateFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty MonthToDateFormatProperty = DependencyProperty.Register("MonthToDateFormat", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM yyyy"));
        /// <summary>
        /// Gets or sets the MonthToDateFormat. Value specifies the format of the date displayed when NavigationType is set to Month.
        /// </summary>
        public string MonthToDateFormat
        {
            get { return (string)GetValue(MonthToDateFormatProperty); }
            set { SetValue(MonthToDateFormatProperty, value); }
        }

        #endregion

        #region WeekFromDateFormat1 Property

        /// <summary>
        /// Identifies the WeekFromDateFormat1 dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekFromDateFormat1Property = DependencyProperty.Register("WeekFromDateFormat1", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM dd"));
        /// <summary>
        /// Gets or sets the WeekFromDateFormat1. 
        /// </summary>
        public string WeekFromDateFormat1
        {
            get { return (string)GetValue(WeekFromDateFormat1Property); }
            set { SetValue(WeekFromDateFormat1Property, value); }
        }

        #endregion

        #region WeekToDateFormat1 Property

        /// <summary>
        /// Identifies the WeekToDateFormat1 dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekToDateFormat1Property = DependencyProperty.Register("WeekToDateFormat1", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("dd, yyyy"));
        /// <summary>
        /// Gets or sets the WeekToDateFormat1. Value specifies the format of the date displayed when NavigationType is set to Week. WeekToDateFormat1 is used when Week is within a single month.
        /// </summary>
        public string WeekToDateFormat1
        {
            get { return (string)GetValue(WeekToDateFormat1Property); }
            set { SetValue(WeekToDateFormat1Property, value); }
        }

        #endregion

        #region WeekFromDateFormat2 Property

        /// <summary>
        /// Identifies the WeekFromDateFormat2 dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekFromDateFormat2Property = DependencyProperty.Register("WeekFromDateFormat2", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM dd"));
        /// <summary>
        /// Gets or sets the WeekFromDateFormat2. 
        /// </summary>
        public string WeekFromDateFormat2
        {
            get { return (string)GetValue(WeekFromDateFormat2Property); }
            set { SetValue(WeekFromDateFormat2Property, value); }
        }

        #endregion

        #region WeekToDateFormat2 Property

        /// <summary>
        /// Identifies the WeekToDateFormat2 dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekToDateFormat2Property = DependencyProperty.Register("WeekToDateFormat2", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM dd, yyyy"));
        /// <summary>
        /// Gets or sets the WeekToDateFormat2. Value specifies the format of the date displayed when NavigationType is set to Week. WeekToDateFormat2 is used when Week spans across two different months. For example "December 28 - January 1".
        /// </summary> 
        public string WeekToDateFormat2
        {
            get { return (string)GetValue(WeekToDateFormat2Property); }
            set { SetValue(WeekToDateFormat2Property, value); }
        }

        #endregion

        #region WeekFromDateFormat3 Property

        /// <summary>
        /// Identifies the WeekFromDateFormat3 dependency property.
        /// </summary> 
        public static readonly DependencyProperty WeekFromDateFormat3Property = DependencyProperty.Register("WeekFromDateFormat3", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM dd, yyyy"));
        /// <summary>
        /// Gets or sets the WeekFromDateFormat3. 
        /// </summary>
        public string WeekFromDateFormat3
        {
            get { return (string)GetValue(WeekFromDateFormat3Property); }
            set { SetValue(WeekFromDateFormat3Property, value); }
        }

        #endregion

        #region WeekToDateFormat3 Property

        /// <summary>
        /// Identifies the WeekToDateFormat3 dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekToDateFormat3Property = DependencyProperty.Register("WeekToDateFormat3", typeof(string), typeof(DateNavigator), new UIPropertyMetadata("MMMM dd, yyyy"));
        /// <summary>
        /// Gets or sets the WeekToDateFormat3. Value specifies the format of the date displayed when NavigationType is set to Week. WeekToDateFormat3 is used when Week spans across two different years. For example "December 28, 2008 - January 1, 2009".
        /// </summary>
        public string WeekToDateFormat3
        {
            get { return (string)GetValue(WeekToDateFormat3Property); }
            set { SetValue(WeekToDateFormat3Property, value); }
        }

        #endregion

        #region WeekDaysNavigationEnabled Property

        /// <summary>
        /// Identifies the WeekDaysNavigationEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty WeekDaysNavigationEnabledProperty = DependencyProperty.Register("WeekDaysNavigationEnabled", typeof(bool), typeof(DateNavigator), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets the WeekDaysNavigationEnabled. Value indicates whether navigation by week is done by week-day calendar boundaries when current date range is same as week-day calendar. For example if current StartDate and EndDate are "09/15/2008" and "09/19/2008" respectively choosing Next will advance them to "09/22/2008" - "09/26/2008".
        /// </summary> 
        public bool WeekDaysNavigationEnabled
        {
            get { return (bool)GetValue(WeekDaysNavigationEnabledProperty); }
            set { SetValue(WeekDaysNavigationEnabledProperty, value); }
        }

        #endregion

        /// <summary>
        /// Gets the command bound to the Next Date navigation button.
        /// </summary>
        public static RoutedCommand NextDateCommand = new RoutedCommand("NextDate", typeof(DateNavigator));
        /// <summary>
        /// Gets the command bound to the Previous Date navigation button.
        /// </summary>
        public static RoutedCommand PreviousDateCommand = new RoutedCommand("PreviousDate", typeof(DateNavigator));


        #region NavigationType Property

        /// <summary>
        /// Identifies the NavigationType dependency property.
        /// </summary>
        public static readonly DependencyProperty NavigationTypeProperty = DependencyProperty.Register("NavigationType", typeof(eDateNavigationType), typeof(DateNavigator), new FrameworkPropertyMetadata(eDateNavigationType.Day, new PropertyChangedCallback(OnNavigationTypeChanged)));
        private static void OnNavigationTypeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DateNavigator dateNavigator = o as DateNavigator;
            if (dateNavigator != null)
                dateNavigator.OnNavigationTypeChanged((eDateNavigationType)e.OldValue, (eDateNavigationType)e.NewValue);
        }
        /// <summary>
        /// Called when NavigationType has changed and new value is validated. Default implementation updates the displayed text.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        private void OnNavigationTypeChanged(eDateNavigationType oldValue, eDateNavigationType newValue)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Gets or sets the NavigationType. Value indicates the type of the calendar navigation that user is currently performing.
        /// </summary>
        public eDateNavigationType NavigationType
        {
            get { return (eDateNavigationType)GetValue(NavigationTypeProperty); }
            set { SetValue(NavigationTypeProperty, value); }
        }
        #endregion
        #region StartDate Property

        /// <summary>
        /// Identifies the StartDate dependency property.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate", typeof(DateTime), typeof(DateNavigator),
            new FrameworkPropertyMetadata(DateTime.MinValue, new PropertyChangedCallback(OnStartDateChanged), new CoerceValueCallback(OnCoerceStartDate)));
        private static object OnCoerceStartDate(DependencyObject o, object value)
        {
            DateNavigator dateNavigator = o as DateNavigator;
            if (dateNavigator != null)
                return dateNavigator.OnCoerceStartDate((DateTime)(value));
            return value;
        }
        private static void OnStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DateNavigator dateNavigator = o as DateNavigator;
            if (dateNavigator != null)
                dateNavigator.OnStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when value of the StartDate property needs coercion.
        /// </summary>
        /// <param name="value">The value that is to be assigned to the property.</param>
        /// <returns>Coerced value.</returns>
        protected virtual DateTime OnCoerceStartDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when value of the StartDate property has changed. Base implementation updates the displayed text.
        /// </summary>
        /// <param name="oldValue">The old property value.</param>
        /// <param name="newValue">The new property value.</param>
        protected virtual void OnStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            UpdateDisplay();
        }
        /// <summary>
        /// Gets or sets the StartDate. Value indicates starting date for the range of displayed dates. Date navigator uses this value to read StartDate that is should or expect to display and sets it if user changes the value with controls it provides.
        /// </summary>
        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }
        #endregion
        #region EndDate Property

        /// <summary>
        /// Identifies the EndDate dependency property.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty = DependencyProperty.Register("EndDate", typeof(DateTime), typeof(DateNavigator),
            new FrameworkPropertyMetadata(DateTime.MinValue, new PropertyChangedCallback(OnEndDateChanged), new CoerceValueCallback(OnCoerceEndDate)));
        private static object OnCoerceEndDate(DependencyObject o, object value)
        {
            DateNavigator dateNavigator = o as DateNavigator;
            if (dateNavigator != null)
                return dateNavigator.OnCoerceEndDate((DateTime)(value));
            return value;
        }
        private static void OnEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            DateNavigator dateNavigator = o as DateNavigator;
            if (dateNavigator != null)
                dateNavigator.OnEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when value of the EndDate property needs coercion.
        /// </summary>
        /// <param name="value">The value that is to be assigned to the property.</param>
        /// <returns>Coerced value.</returns>
        protected virtual DateTime OnCoerceEndDate(DateTime value)
        {
            // DateTime.MinValue means "not set", so no clamping happens until a start exists. The
            // clamp applies only when EndDate is assigned. A later StartDate change does not
            // re-coerce EndDate, so EndDate can briefly be earlier than StartDate.
            if (StartDate != DateTime.MinValue && value < StartDate)
                value = StartDate;
            return value;
        }
        /// <summary>
        /// Called when value of the EndDate property has changed. Base implementation updates the displayed text.
        /// </summary>
        /// <param name="oldValue">The old property value.</param>
        /// <param name="newValue">The new property value.</param>
        protected virtual void OnEndDateChanged(DateTime oldValue, DateTime newValue)
        {
            UpdateDisplay();
        }
        /// <summary>
        /// Gets or sets the EndDate. Value indicates ending date for the range of displayed dates. Date navigator uses this value to read EndDate that is should or expect to display and sets it if user changes the value with controls it provides.
        /// </summary>
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }
        #endregion

        #region UserDateChanged routed event

        /// <summary>
        /// Identifies the UserDateChanged Routed event.
        /// </summary>
        public static readonly RoutedEvent UserDateChangedEvent =
            EventManager.RegisterRoutedEvent("UserDateChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DateNavigator));
            /// <summary>
            /// Occurs when the date in date range navigator was changed by the user.
            /// </summary>
        public event RoutedEventHandler UserDateChanged
        {
            add { AddHandler(UserDateChangedEvent, value); }
            remove { RemoveHandler(UserDateChangedEvent, value); }
        }
        /// <summary>
        /// Raises the UserDateChanged event.
        /// </summary>
        /// <param name="eventArgs">Event arguments.</param>
        protected virtual void OnUserDateChanged(RoutedEventArgs eventArgs)
        {
            RaiseEvent(eventArgs);
        }
        private void OnUserDateChanged()
        {
            OnUserDateChanged(new RoutedEventArgs(DateNavigator.UserDateChangedEvent));
        }
        #endregion

        #region AutoDateNavigation Property

        /// <summary>
        /// Identifies the AutoDateNavigation dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoDateNavigationProperty = DependencyProperty.Register("AutoDateNavigation", typeof(bool), typeof(DateNavigator), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnAutoDateNavigationChanged)));
        private static void OnAutoDateNavigationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var dateNavigator = o as DateNavigator;
            if (dateNavigator != null)
                dateNavigator.OnAutoDateNavigationChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when value of the AutoDateNavigation property has changed. Base implementation adds or removes the navigation command bindings.
        /// </summary>
        /// <param name="oldValue">The old property value.</param>
        /// <param name="newValue">The new property value.</param>
        protected virtual void OnAutoDateNavigationChanged(bool oldValue, bool newValue)
        {
            // Before initialization, OnInitialized adds the bindings when the property is true.
            // Adding them here as well would register each binding twice.
            if (IsInitialized)
            {
                if (newValue)
                    AddNavigationCommandBindings();
                else
                    RemoveNavigationCommandBindings();
            }
        }
        /// <summary>
        /// Gets or sets the AutoDateNavigation. Value indicates whether control contains navigation buttons that user can use to navigate forward and backward through calendar dates. This enables out of the box navigation right inside the DateNavigator when used outside of ScheduleView control.
        /// </summary>
        public bool AutoDateNavigation
        {
            get { return (bool)GetValue(AutoDateNavigationProperty); }
            set { SetValue(AutoDateNavigationProperty, value); }
        }
        #endregion

        static DateNavigator()
        {
            // The default style key makes the control pick up the theme style keyed to
            // DateNavigator instead of the ContentControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateNavigator), new FrameworkPropertyMetadata(typeof(DateNavigator)));
        }
        /// <summary>
        /// Used to statically initialize property and performis other custom initialization.
        /// </summary>
        public static void StaticInit()
        {
            // Reading the static field forces this type's static initializers to run, which
            // registers the routed event and the dependency properties.
            var objTest = UserDateChangedEvent;
            objTest.Equals(null);
        }

        #region Private variables
        private CommandBinding _NextDateCommandBinding;
        private CommandBinding _PreviousDateCommandBinding;
        #endregion

        #region Navigation logic
        /// <summary>
        /// Adds navigation command bindings.
        /// </summary>
        private void AddNavigationCommandBindings()
        {
            // Each binding is created once and reused, so RemoveNavigationCommandBindings removes
            // the same instances that were added. Turning the property back on adds them again.
            if (_NextDateCommandBinding == null)
                _NextDateCommandBinding = new CommandBinding(NextDateCommand, ExecuteNextDate, CanExecuteNextDate);
            if (_PreviousDateCommandBinding == null)
                _PreviousDateCommandBinding = new CommandBinding(PreviousDateCommand, ExecutePreviousDate, CanExecutePreviousDate);
            CommandBindings.Add(_NextDateCommandBinding);
            CommandBindings.Add(_PreviousDateCommandBinding);
        }
        /// <summary>
        /// Removes navigation command bindings.
        /// </summary>
        private void RemoveNavigationCommandBindings()
        {
            // Remove is called only from the property callback, which runs only when the value
            // actually changes from true to false, after the bindings were added.
            CommandBindings.Remove(_NextDateCommandBinding);
            CommandBindings.Remove(_PreviousDateCommandBinding);
        }

        protected override void OnInitialized(EventArgs e)
        {
            // The bindings are added before base.OnInitialized, which raises the Initialized
            // event, so its handlers already see them.
            if (AutoDateNavigation)
                AddNavigationCommandBindings();
            base.OnInitialized(e);
        }

        /// <summary>
        /// Moves to next date/month/week based on the current NavigationType and raises UserDateChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteNextDate(object sender, ExecutedRoutedEventArgs e)
        {
            DateTime nextStart, nextEnd;
            if (NavigationType == eDateNavigationType.Day)
            {
                // Day navigation collapses the range to a single day. Any different EndDate,
                // including its time of day, is replaced by the new StartDate.
                nextStart = StartDate;
                StartDate = nextStart.AddDays(1);
                EndDate = StartDate;
            }
            else if (NavigationType == eDateNavigationType.Month)
            {
                nextEnd = EndDate;
                TimeSpan span = nextEnd.Subtract(StartDate);
                nextStart = StartDate;
                // AddMonths keeps the day where it can and clamps it to the target month's last
                // day, so January 31 moves to February 28 or 29. Partial ranges keep their exact
                // span from that new start.
                nextStart = nextStart.AddMonths(1);
                nextEnd = nextStart.Add(span);
                // Rounding is needed because a full-month range usually ends one minute before
                // midnight, so TotalDays is fractional and would never equal a whole day count.
                double days = Math.Round(span.TotalDays);
                System.Globalization.Calendar c = ScheduleSettings.GetActiveCulture().Calendar;
                // A range is treated as a whole month when its length, rounded to whole days,
                // equals the number of days in the start's month. Then the new end is one minute
                // before the first day of the month after the new start. Example: January 1 00:00
                // to January 31 23:59 is about 30.999 days, which rounds to 31. The next range
                // becomes February 1 00:00 to February 28 23:59 (29 in a leap year), not February
                // 1 plus 31 days.
                if (days == c.GetDaysInMonth(StartDate.Year, StartDate.Month))
                {
                    nextEnd = nextStart.AddMonths(1);
                    nextEnd = nextEnd.AddMinutes(-1);
                }
                // StartDate is still the old value in the full-month test above, so this
                // assignment must come after it. StartDate is set before EndDate so the EndDate
                // coercion compares against the new start.
                StartDate = nextStart;
                EndDate = nextEnd;
            }
            else if (NavigationType == eDateNavigationType.Week)
            {
                nextEnd = EndDate;
                TimeSpan span = nextEnd.Subtract(StartDate);
                nextStart = StartDate;
                // A general range moves by its own length plus one day, so the new range starts
                // the day after the old end. Example: Sunday Sep 14 to Saturday Sep 20 has a span
                // of 6 days and becomes Sep 21 to Sep 27.
                nextStart = nextStart.AddDays(1);
                nextStart = nextStart.Add(span);
                nextEnd = EndDate;
                nextEnd = nextEnd.AddDays(1);
                nextEnd = nextEnd.Add(span);
                // A Monday-to-Friday range with WeekDaysNavigationEnabled moves by a whole
                // calendar week to the next Monday–Friday. Without this it would move by span + 1
                // = 5 days, giving Saturday to Wednesday. The new end takes its time of day from
                // StartDate, not from the old EndDate.
                if (StartDate.DayOfWeek == DayOfWeek.Monday && EndDate.DayOfWeek == DayOfWeek.Friday && WeekDaysNavigationEnabled)
                {
                    nextStart = StartDate;
                    nextStart = nextStart.AddDays(7);
                    nextEnd = nextStart.AddDays(4);
                }
                StartDate = nextStart;
                EndDate = nextEnd;
            }

            // The event is raised after both dates are assigned, so handlers read the complete new
            // range.
            OnUserDateChanged();
            e.Handled = true;
        }

        private void CanExecuteNextDate(object sender, CanExecuteRoutedEventArgs e)
        {
            // Navigation stays disabled until StartDate is set. This also keeps AddDays(-1) and
            // AddMonths(-1) from being called on DateTime.MinValue, which would throw
            // ArgumentOutOfRangeException.
            e.CanExecute = StartDate != DateTime.MinValue;
        }

        /// <summary>
        /// Moves to previous date/month/week based on the current NavigationType and raises UserDateChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecutePreviousDate(object sender, ExecutedRoutedEventArgs e)
        {
            DateTime nextStart, nextEnd;
            if(NavigationType==eDateNavigationType.Day)
            {
                nextStart = StartDate;
                StartDate = nextStart.AddDays(-1);
                EndDate = StartDate;
            }
            else if(NavigationType==eDateNavigationType.Month)
            {
                nextEnd = EndDate;
                TimeSpan span = nextEnd.Subtract(StartDate);
                nextStart = StartDate;
                nextStart = nextStart.AddMonths(-1);
                nextEnd = nextStart.Add(span);
                // A range steps back as a whole month only when it starts on day 1 and ends either
                // on its month's last day or on day 1 of the next month. Example: March 1 to March
                // 31 23:59 becomes February 1 to February 28 23:59. Without this, it would become
                // February 1 plus 30.999 days, landing on March 3.
                if (StartDate.Day == 1)
                {
                    if (EndDate.Day == ScheduleSettings.GetActiveCulture().Calendar.GetDaysInMonth(EndDate.Year, EndDate.Month) ||
                        (EndDate.Day == 1 && EndDate.AddDays(-1).Month == StartDate.Month))
                    {
                        nextEnd = nextStart.AddMonths(1);
                        nextEnd = nextEnd.AddMinutes(-1);
                    }
                }
                // Going back, the new end can fall before the old start. EndDate's coercion
                // compares against the current StartDate, so setting EndDate first would clamp it
                // up to the old start.
                StartDate = nextStart;
                EndDate = nextEnd;
            }
            else if (NavigationType == eDateNavigationType.Week)
            {
                nextEnd = EndDate;
                // The span is negated so the range moves back by its own length plus one day.
                // Example: Sep 21 to Sep 27 becomes Sep 14 to Sep 20.
                TimeSpan span = nextEnd.Subtract(StartDate).Negate();
                nextStart = StartDate;
                nextStart = nextStart.AddDays(-1);
                nextStart = nextStart.Add(span);
                nextEnd = EndDate;
                nextEnd = nextEnd.AddDays(-1);
                nextEnd = nextEnd.Add(span);
                // This mirrors the forward rule: a Monday–Friday range moves back exactly 7 days
                // instead of by span + 1 = 5 days.
                if (StartDate.DayOfWeek == DayOfWeek.Monday && EndDate.DayOfWeek == DayOfWeek.Friday && WeekDaysNavigationEnabled)
                {
                    nextStart = StartDate;
                    nextStart = nextStart.AddDays(-7);
                    nextEnd = nextStart.AddDays(4);
                }
                StartDate = nextStart;
                EndDate = nextEnd;
            }
            OnUserDateChanged();
            e.Handled = true;
        }
        private void CanExecutePreviousDate(object sender, CanExecuteRoutedEventArgs e)
        {
            // The same rule as for Next applies: no stepping from an unset start.
            e.CanExecute = StartDate != DateTime.MinValue;
        }

        #endregion

        /// <summary>
        /// Updates the display.
        /// </summary>
        private void UpdateDisplay()
        {
            // Nothing is shown until StartDate is set. Day mode shows only the start, so it does
            // not need EndDate; the other modes do.
            if (StartDate == DateTime.MinValue || (EndDate == DateTime.MinValue && NavigationType != eDateNavigationType.Day))
            {
                Content = null;
                return;
            }

            DateTime rangeStart = StartDate;
            DateTime rangeEnd = EndDate;
            // Setting StartDate redraws while EndDate still holds the old value, which can be
            // earlier. Clamping here keeps that intermediate text a valid range instead of a
            // reversed one.
            if (rangeEnd < rangeStart)
                rangeEnd = rangeStart;
            // GetFormat can return null. Every ToString below falls back to the culture itself in
            // that case.
            IFormatProvider format = ScheduleSettings.GetActiveCulture().GetFormat(typeof(DateTime)) as IFormatProvider;
            eDateNavigationType type = this.NavigationType;
            CultureInfo currentCulture = ScheduleSettings.GetActiveCulture();
            if (type == eDateNavigationType.Day)
            {
                // Only the start date is formatted in Day mode. EndDate plays no part in the text.
                this.Content = rangeStart.ToString(DayDateFormat, format ?? currentCulture);
            }
            else if (type == eDateNavigationType.Month)
            {
                string fromFormat = MonthFromDateFormat;
                string toFormat = "";
                // The end month is shown only when the years differ or the months are more than
                // one apart. Example: January 1 to February 1 (months one apart) shows only
                // "January yyyy", while January to March shows "January yyyy - March yyyy".
                // December to January of the next year is caught by the year test.
                if (rangeEnd.Year != rangeStart.Year || Math.Abs(rangeEnd.Month - rangeStart.Month) > 1)
                    toFormat = MonthToDateFormat;

                string s = rangeStart.ToString(fromFormat, format ?? currentCulture);
                // An empty toFormat means the range fits one displayed month, so no separator or
                // second date is added.
                if (!string.IsNullOrEmpty(toFormat))
                {
                    s += " - " + rangeEnd.ToString(toFormat, format ?? currentCulture);
                }
                this.Content = s;
            }
            else if (type == eDateNavigationType.Week)
            {
                // The format pair is chosen by how far the range spreads. Pair 1 is for the same
                // month, pair 2 for the same year but different months, and pair 3 for different
                // years.
                if(rangeStart.Year==rangeEnd.Year && rangeStart.Month==rangeEnd.Month)
                    this.Content = rangeStart.ToString(WeekFromDateFormat1, format ?? currentCulture) + " - " + rangeEnd.ToString(WeekToDateFormat1, format ?? currentCulture);
                else if (rangeStart.Year == rangeEnd.Year)
                    this.Content = rangeStart.ToString(WeekFromDateFormat2, format ?? currentCulture) + " - " + rangeEnd.ToString(WeekToDateFormat2, format ?? currentCulture);
                else
                    this.Content = rangeStart.ToString(WeekFromDateFormat3, format ?? currentCulture) + " - " + rangeEnd.ToString(WeekToDateFormat3, format ?? currentCulture);
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Changing any format redraws the text immediately. StartDate and EndDate redraw
            // through their own change callbacks, so they are not listed here.
            if (e.Property == DateNavigator.DayDateFormatProperty ||
                e.Property == DateNavigator.MonthFromDateFormatProperty ||
                e.Property == DateNavigator.MonthToDateFormatProperty ||
                e.Property == DateNavigator.WeekFromDateFormat1Property ||
                e.Property == DateNavigator.WeekFromDateFormat2Property ||
                e.Property == DateNavigator.WeekFromDateFormat3Property ||
                e.Property == DateNavigator.WeekToDateFormat1Property ||
                e.Property == DateNavigator.WeekToDateFormat2Property ||
                e.Property == DateNavigator.WeekToDateFormat3Property)
            {
                this.UpdateDisplay();
            }
            base.OnPropertyChanged(e);
        }
        #region Resources
        ///<summary>Resource string constant.</summary>
        public static string DayDateFormatKey = "DayDateFormat";
        /// <summary>Resource string constant.</summary> 
        public static string MonthFromDateFormatKey = "MonthFromDateFormat";
        ///<summary>Resource string constant.</summary>
        public static string MonthToDateFormatKey = "MonthToDateFormat";
        ///<summary>Resource string constant.</summary>
        public static string WeekFromDateFormat1Key = "WeekFromDateFormat1";
        ///<summary>Resource string constant.</summary>
        public static string WeekToDateFormat1Key = "WeekToDateFormat1";
        ///<summary>Resource string constant.</summary>
        public static string WeekFromDateFormat2Key = "WeekFromDateFormat2";
        ///<summary>Resource string constant.</summary>
        public static string WeekToDateFormat2Key = "WeekToDateFormat2";
        ///<summary>Resource string constant.</summary>
        public static string WeekFromDateFormat3Key = "WeekFromDateFormat3";
        ///<summary>Resource string constant.</summary>
        public static string WeekToDateFormat3Key = "WeekToDateFormat3";
        #endregion
    }

    [System.ComponentModel.DesignTimeVisible(false)]
    public class DayLabelButton : System.Windows.Controls.Label 
    {
        #region EffectiveStyle Property

        /// <summary>
        /// The key is private, so EffectiveStyle can be set only from within this assembly; outside
        /// code sees it read-only.
        /// </summary>
        private static readonly DependencyPropertyKey EffectiveStylePropertyKey =
            DependencyProperty.RegisterReadOnly("EffectiveStyle", typeof(eEffectiveScheduleStyle), typeof(DayLabelButton), new UIPropertyMetadata(eEffectiveScheduleStyle.Office2007, new PropertyChangedCallback(OnEffectiveStyleChanged)));

        /// <summary>
        /// Identifies the EffectiveStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty EffectiveStyleProperty = EffectiveStylePropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the effective style indicates the current Schedule visual style.
        /// </summary>
        public eEffectiveScheduleStyle EffectiveStyle
        {
            get { return (eEffectiveScheduleStyle)GetValue(EffectiveStyleProperty); }
            internal set { SetValue(EffectiveStylePropertyKey, value); }
        }

        private static void OnEffectiveStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // The instance method is called only when the sender is a DayLabelButton.
            DayLabelButton DayLabelButton = o as DevComponents.WpfSchedule.DayLabelButton;
            if (DayLabelButton != null)
                DayLabelButton.OnEffectiveStyleChanged((eEffectiveScheduleStyle)e.OldValue, (eEffectiveScheduleStyle)e.NewValue);
        }
        /// <summary>
        /// Called when value of the EffectiveStyle property has changed. Base implementation does nothing.
        /// </summary>
        /// <param name="oldValue">The old property value.</param>
        /// <param name="newValue">The new property value.</param>
        protected virtual void OnEffectiveStyleChanged(eEffectiveScheduleStyle oldValue, eEffectiveScheduleStyle newValue)
        {
        }

        #endregion

        #region IsToday Property

        /// <summary>
        /// IsToday is read-only outside this assembly and is false unless set internally.
        /// </summary>
        private static readonly DependencyPropertyKey IsTodayPropertyKey =
            DependencyProperty.RegisterReadOnly("IsToday", typeof(bool), typeof(DayLabelButton), new UIPropertyMetadata(false));
        /// <summary>
        /// Identifies the IsToday dependency property.
        /// </summary>
        public static readonly DependencyProperty IsTodayProperty = IsTodayPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets whether button represents current date.
        /// </summary>
        public bool IsToday
        {
            get { return (bool)GetValue(IsTodayProperty); }
            internal set { SetValue(IsTodayPropertyKey, value); }
        }

        #endregion

        #region DisplayDate Property

        /// <summary>
        /// Identifies the DisplayDate dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayDateProperty =
            DependencyProperty.Register("DisplayDate", typeof(DateTime), typeof(DayLabelButton),
            new FrameworkPropertyMetadata(DateTime.MinValue));

        /// <summary>
        /// Gets or sets the DisplayDate associated with the button.
        /// </summary>
        public DateTime DisplayDate
        {
            get { return (DateTime)GetValue(DisplayDateProperty); }
            set { SetValue(DisplayDateProperty, value); }
        }


        #endregion

        static DayLabelButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DayLabelButton), new FrameworkPropertyMetadata(typeof(DayLabelButton)));
        }

        public DayLabelButton()
        {
            // The handler keeps EffectiveStyle in step with later visual style changes.
            ScheduleColors.VisualStyleChanged.AddHandler(new WeakEventHandler<EventArgs>(HandleVisualStyleChanged));
            // The current style is copied at construction so the label starts out matching the
            // schedule's style.
            this.EffectiveStyle = ScheduleColors.EffectiveStyle;
        }
        private void HandleVisualStyleChanged(object sender, EventArgs e)
        {
            this.EffectiveStyle = ScheduleColors.EffectiveStyle;

        }
    }

}
