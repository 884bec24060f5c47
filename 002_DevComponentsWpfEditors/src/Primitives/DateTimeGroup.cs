/*
 * Combines child inputs that each hold one date/time part into a single nullable DateTime Value,
 * and pushes Value back out to them. Each part child is registered by its Part when it enters the
 * visual tree, and its field is cleared when it leaves. User edits arrive through
 * OnChildInputChanged, which fills empty parts with defaults, adjusts day limits, copies values to
 * duplicate parts and then composes a new Value with UpdateValue and GetCurrentInputValue. A new
 * Value is coerced (sub-seconds dropped, clamped to MinDate/MaxDate) and then UpdateInputItems
 * writes it back to the parts. The _InternalUpdate, _ProcessingInputChanged, _ResettingDateValue
 * and _Validating flags stop these paths from re-entering one another, because setting a part's
 * Value raises input changes again.
 */
namespace DevComponents.WpfEditors.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// Groups together items that make up a date and time control.
    /// </summary>
    [DesignTimeVisible(false)]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This is a big class.")]
    public class DateTimeGroup : EditorInputGroup
    {
        /// <summary>
        /// Identifies the DefaultInputValues dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultInputValuesProperty = DependencyProperty.Register("DefaultInputValues", typeof(bool), typeof(DateTimeGroup), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Identifies the ValueChanged routed event.
        /// </summary>
        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DateTimeGroup));

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(DateTimeGroup), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault | FrameworkPropertyMetadataOptions.Journal, OnValueChanged, OnCoerceValue, true, UpdateSourceTrigger.LostFocus));

        /// <summary>
        /// Identifies the MinDate dependency property.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty = DependencyProperty.Register("MinDate", typeof(DateTime), typeof(DateTimeGroup), new UIPropertyMetadata(DateTime.MinValue, OnMinDateChanged));

        /// <summary>
        /// Identifies the MaxDate dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxDateProperty = DependencyProperty.Register("MaxDate", typeof(DateTime), typeof(DateTimeGroup), new UIPropertyMetadata(DateTime.MaxValue, OnMaxDateChanged));

        /// <summary>
        /// Part inputs found by their Part in ChildrenChanged; each stays null until a matching
        /// child is added and returns to null when that exact child is removed. When several
        /// children share a Part, the last one added is held here and SyncValues copies its value
        /// to the others.
        /// </summary>
        private IDateTimePartInput _DayInput;
        /// <summary>
        /// Part input whose Part is DayName; it is never edited into the date and only shows the
        /// day of week derived from the other parts or from Value.
        /// </summary>
        private IDateTimePartInput _DayLabelInput;
        private IDateTimePartInput _MonthInput;
        private IDateTimePartInput _YearInput;
        private IDateTimePartInput _HourInput;
        private IDateTimePartInput _MinuteInput;
        private IDateTimePartInput _SecondInput;
        private IDateTimePartInput _DayOfYearInput;
        /// <summary>
        /// True while OnChildInputChanged runs, so part changes it makes itself are not processed
        /// again; UpdateInputItems also reads it to leave alone a numeric day the user is typing.
        /// </summary>
        private bool _ProcessingInputChanged;
        /// <summary>
        /// True while ValidateInput undoes a part's input, so the undo does not start another
        /// validation of the same part.
        /// </summary>
        private bool _Validating;
        /// <summary>
        /// True during UpdateValue and UpdateInputItems. While set, OnChildInputChanged ignores
        /// part changes, UpdateInputItems will not start nested, and OnCoerceValue skips its
        /// MinDate/MaxDate clamping.
        /// </summary>
        private bool _InternalUpdate;
        /// <summary>
        /// True during ResetValue, so clearing each part does not run OnChildInputChanged, which
        /// would otherwise refill the cleared parts with defaults.
        /// </summary>
        private bool _ResettingDateValue;
        /// <summary>
        /// Lower bound used by SetNonEmptyValue: only a MinDate later than this is used as the
        /// fallback value; otherwise the current time is used.
        /// </summary>
        public static readonly DateTime MinDateTime = new DateTime(1753, 1, 1);
        public static readonly DateTime MaxDateTime = new DateTime(9998, 12, 31);

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating if default input values are applied for required input items.
        /// </summary>
        public bool DefaultInputValues
        {
            get
            {
                return (bool)GetValue(DefaultInputValuesProperty);
            }
            set
            {
                SetValue(DefaultInputValuesProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Occurs when the value is changed.
        /// </summary>
        public event RoutedEventHandler ValueChanged
        {
            add
            {
                AddHandler(ValueChangedEvent, value);
            }
            remove
            {
                RemoveHandler(ValueChangedEvent, value);
            }
        }

        /// <summary>
        /// Raises the ValueChanged routed event.
        /// </summary>
        /// <param name="eventArgs">Additional information about the event.</param>
        protected virtual void OnValueChanged(RoutedEventArgs eventArgs)
        {
            // Bubbles ValueChanged from this group. It is called only at the end of
            // OnValueChanged(old, new), after the parts have been refreshed, so handlers see parts
            // that already match Value.
            RaiseEvent(eventArgs);
        }

        /// <summary>
        /// Static coercion callback registered on ValueProperty. It hands the value to the instance
        /// method, or returns the value unchanged when the object is not a DateTimeGroup.
        /// </summary>
        private static object OnCoerceValue(DependencyObject o, object value)
        {
            var group = o as DateTimeGroup;
            if (group != null)
            {
                return group.OnCoerceValue((DateTime?)value);
            }

            return value;
        }

        /// <summary>
        /// Static change callback registered on ValueProperty; it unboxes both values as nullable
        /// and passes them to the instance overload.
        /// </summary>
        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var control = o as DateTimeGroup;
            if (control != null)
            {
                control.OnValueChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
            }
        }

        /// <summary>
        /// Called when the Value/ValueObject property value is being coerced.
        /// </summary>
        protected virtual DateTime? OnCoerceValue(DateTime? value)
        {
            // The value can be off by a few millisecond if databinding to a database,
            // so we'll round it off to the appropriate value so it won't look strange.
            if (value.HasValue)
            {
                // Rebuilding from the six fields drops every tick below one second and leaves Kind
                // unspecified, so 10:15:30.250 becomes 10:15:30.000. A value whose Millisecond is
                // already zero passes through unchanged.
                if (value.Value.Millisecond != 0)
                {
                    value = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day, value.Value.Hour, value.Value.Minute, value.Value.Second);
                }
            }

            // Null is kept only when AllowEmptyState is true; otherwise it becomes today at
            // midnight. That replacement is not range-checked in this step.
            if (!value.HasValue && !AllowEmptyState)
            {
                value = DateTime.Today;
            }
            else if (value.HasValue && !_InternalUpdate)
            {
                // Clamping applies only to values set from outside. While UpdateValue is writing
                // Value (_InternalUpdate set), the value is taken as given, because UpdateValue
                // clamps on its own when asked to. For example, an outside value earlier than
                // MinDate is replaced by MinDate.
                if (value < MinDate)
                {
                    value = MinDate;
                }

                if (value > MaxDate)
                {
                    value = MaxDate;
                }
            }

            return value;
        }

        /// <summary>
        /// Called when the Value/ValueObject property value has changed.
        /// </summary>
        protected virtual void OnValueChanged(DateTime? oldValue, DateTime? newValue)
        {
            // IsEmpty follows the null state of the coerced value.
            if (!newValue.HasValue)
            {
                IsEmpty = true;
            }
            else
            {
                IsEmpty = false;
            }

            // Writes the new value into every part. If the change came from UpdateValue,
            // UpdateInputItems returns at once because _InternalUpdate is set, so the parts keep
            // exactly what the user entered.
            UpdateInputItems();
            InvalidateMeasure();

            // Fixes problem with binding where the sub-items will not update
            InvalidateVisual();

            // Raised last, after parts and layout have been refreshed.
            OnValueChanged(new RoutedEventArgs(ValueChangedEvent));
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the value associated with the control.
        /// </summary>
        public DateTime? Value
        {
            get
            {
                return (DateTime?)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Static change callback for MinDateProperty; it forwards both values to the instance
        /// overload.
        /// </summary>
        private static void OnMinDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var control = o as DateTimeGroup;
            if (control != null)
            {
                control.OnMinDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
            }
        }

        /// <summary>
        /// Called when the MinDate dependency property value changes.
        /// </summary>
        protected virtual void OnMinDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Re-runs coercion so a current Value earlier than the new MinDate moves up to it. It
            // then copies the range to nested groups, whose own callbacks re-coerce their values
            // in turn.
            CoerceValue(ValueProperty);
            UpdateInnerDateTimeGroupMinMax();
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the minimum date that can be entered.
        /// </summary>
        /// <remarks>
        /// <para>Defaults to DateTime.MinValue.</para>
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "This matches the executable value of the same name.")]
        public DateTime MinDate
        {
            get
            {
                return (DateTime)GetValue(MinDateProperty);
            }
            set
            {
                SetValue(MinDateProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Static change callback for MaxDateProperty; it mirrors OnMinDateChanged.
        /// </summary>
        private static void OnMaxDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var control = o as DateTimeGroup;
            if (control != null)
            {
                control.OnMaxDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
            }
        }

        /// <summary>
        /// Called when the MaxDate dependency property value changes.
        /// </summary>
        protected virtual void OnMaxDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Re-coerces Value so a value later than the new MaxDate is pulled down to it, then
            // passes the range on to nested groups.
            CoerceValue(ValueProperty);
            UpdateInnerDateTimeGroupMinMax();
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the maximum date that can be entered.
        /// </summary>
        /// <remarks>
        /// <para>Defaults to DateTime.MaxValue.</para>
        /// </remarks>
        public DateTime MaxDate
        {
            get
            {
                return (DateTime)GetValue(MaxDateProperty);
            }
            set
            {
                SetValue(MaxDateProperty, value);
            }
        }
        #endregion

        /// <summary>
        /// Called when VisualChildrenCount property changes.
        /// </summary>
        /// <param name="visualAdded">Added element.</param>
        /// <param name="visualRemoved">Removed element.</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            // WPF calls this once for each visual child added or removed, with the other argument
            // null. Each single element is wrapped in an array, or passed as null, so
            // ChildrenChanged can take sets of items.
            ChildrenChanged(visualAdded == null ? null : new[] { visualAdded }, visualRemoved == null ? null : new[] { visualRemoved });
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
        }

        /// <summary>
        /// Drops the references to removed parts first, then registers the added parts by Part. It
        /// then refreshes nested group ranges, writes the current Value into the parts and
        /// reapplies the watermark, so a newly added part shows the current value at once.
        /// </summary>
        private void ChildrenChanged(IEnumerable<DependencyObject> itemsAdded, IEnumerable<DependencyObject> itemsRemoved)
        {
            if (itemsRemoved != null)
            {
                foreach (var item in itemsRemoved)
                {
                    // The comparison is by reference, so only the field holding this exact child
                    // is cleared; another child with the same Part stays unregistered until it is
                    // added again.
                    if (item == _DayInput)
                    {
                        _DayInput = null;
                    }
                    else if (item == _MonthInput)
                    {
                        _MonthInput = null;
                    }
                    else if (item == _YearInput)
                    {
                        _YearInput = null;
                    }
                    else if (item == _HourInput)
                    {
                        _HourInput = null;
                    }
                    else if (item == _MinuteInput)
                    {
                        _MinuteInput = null;
                    }
                    else if (item == _SecondInput)
                    {
                        _SecondInput = null;
                    }
                    else if (item == _DayOfYearInput)
                    {
                        _DayOfYearInput = null;
                    }
                    else if (item == _DayLabelInput)
                    {
                        _DayLabelInput = null;
                    }
                }
            }

            if (itemsAdded != null)
            {
                foreach (var item in itemsAdded)
                {
                    // An hour-period input is linked to the hour input only if the hour input
                    // registered so far is numeric. If the hour input arrives later, the loop
                    // further down links it instead, so the order of adding does not matter.
                    if (item is HourPeriodInput)
                    {
                        if (_HourInput != null && _HourInput is NumericHourInput)
                        {
                            ((HourPeriodInput)item).HourInput = (NumericHourInput)_HourInput;
                        }
                    }

                    // Children that do not implement IDateTimePartInput, such as labels or
                    // buttons, take no part in the tracking that follows.
                    var part = item as IDateTimePartInput;
                    if (part != null)
                    {
                        if (part.Part == eDateTimePart.Day)
                        {
                            _DayInput = part;
                        }
                        else if (part.Part == eDateTimePart.DayName)
                        {
                            _DayLabelInput = part;
                        }
                        else if (part.Part == eDateTimePart.Hour)
                        {
                            _HourInput = part;

                            // When a numeric hour input arrives, every hour-period input already
                            // in Items is pointed at it.
                            if (_HourInput is NumericHourInput)
                            {
                                foreach (UIElement element in Items)
                                {
                                    if (element is HourPeriodInput)
                                    {
                                        ((HourPeriodInput)element).HourInput = (NumericHourInput)_HourInput;
                                    }
                                }
                            }
                        }
                        else if (part.Part == eDateTimePart.Minute)
                        {
                            _MinuteInput = part;
                        }
                        else if (part.Part == eDateTimePart.Month)
                        {
                            _MonthInput = part;
                        }
                        else if (part.Part == eDateTimePart.Second)
                        {
                            _SecondInput = part;
                        }
                        else if (part.Part == eDateTimePart.Year)
                        {
                            _YearInput = part;
                        }
                        else if (part.Part == eDateTimePart.DayOfYear)
                        {
                            _DayOfYearInput = part;
                        }
                    }
                }
            }

            // Nested groups receive the range before UpdateInputItems fills the parts from Value.
            UpdateInnerDateTimeGroupMinMax();
            UpdateInputItems();
            UpdateWatermarkedAppearance();
        }

        /// <summary>
        /// Called when input has been changed by a part of the date/time group.
        /// </summary>
        protected override void OnChildInputChanged(RoutedEventArgs eventArgs)
        {
            // The part that raised the change. When the source is not an EditorInputBase this is
            // null, so every "not the source" test below is true and all empty parts may receive
            // defaults.
            var sourceInput = eventArgs.OriginalSource as EditorInputBase;
            // Changes caused by this method, by ResetValue or by UpdateInputItems/UpdateValue are
            // not processed. The base call below still runs, so the routed event keeps bubbling.
            if (!_ProcessingInputChanged && !_ResettingDateValue && !_InternalUpdate)
            {
                try
                {
                    // Set before any part is touched, because the default values written below
                    // raise this method again; the flag turns those nested calls into
                    // pass-throughs.
                    _ProcessingInputChanged = true;

                    // Change day maximums
                    if (sourceInput == _MonthInput || sourceInput == _YearInput)
                    {
                        // A new month or year changes the month's length. For example, choosing
                        // month 2 in a 365-day year makes UpdateDayMaxValue work with 28 days.
                        if (_DayInput != null)
                        {
                            UpdateDayMaxValue(eDateValueChangeType.ChildInputChange);
                        }
                    }

                    // Set day of year max value
                    if (sourceInput == _YearInput && _DayOfYearInput != null)
                    {
                        // Only the year decides whether the day-of-year limit is 365 or 366 in the
                        // calendar used.
                        UpdateDayOfYearMaxValue();
                    }

                    // Each part other than the source that is still empty receives a default, but
                    // only when DefaultInputValues is true. The year defaults to the current year,
                    // capped at MaxDate.Year so the default never lies past the range.
                    if (sourceInput != _YearInput && _YearInput != null)
                    {
                        if (!_YearInput.Value.HasValue && DefaultInputValues)
                        {
                            _YearInput.Value = Math.Min(DateTime.Now.Year, MaxDate.Year);
                        }
                    }

                    if (sourceInput != _MonthInput && _MonthInput != null)
                    {
                        if (!_MonthInput.Value.HasValue)
                        {
                            if (DefaultInputValues)
                            {
                                // When the year equals MaxDate's year, the month defaults to
                                // MaxDate.Month and not to the current month, so the default does
                                // not go past MaxDate.
                                if (_YearInput != null && _YearInput.Value == MaxDate.Year)
                                {
                                    _MonthInput.Value = MaxDate.Month;
                                }
                                else
                                {
                                    _MonthInput.Value = DateTime.Now.Month;
                                }
                            }

                            // This runs even when DefaultInputValues is false. In that case the
                            // month is still empty, so UpdateDayMaxValue changes nothing unless a
                            // numeric day input has focus.
                            UpdateDayMaxValue(eDateValueChangeType.ChildInputChange);
                        }
                    }

                    if (sourceInput != _DayInput && _DayInput != null)
                    {
                        if (!_DayInput.Value.HasValue && DefaultInputValues)
                        {
                            // The day defaults to MaxDate.Day only when both year and month match
                            // MaxDate; otherwise today's day number is used, and
                            // GetCurrentInputValue later caps it to the month's length.
                            if (_YearInput != null && _YearInput.Value == MaxDate.Year && _MonthInput != null && _MonthInput.Value == MaxDate.Month)
                            {
                                _DayInput.Value = MaxDate.Day;
                            }
                            else
                            {
                                _DayInput.Value = DateTime.Now.Day;
                            }
                        }
                    }

                    if (sourceInput != _HourInput && _HourInput != null)
                    {
                        if (!_HourInput.Value.HasValue && DefaultInputValues)
                        {
                            // Time parts default to zero, so entering only a date yields midnight.
                            _HourInput.Value = 0;
                        }
                    }

                    if (sourceInput != _MinuteInput && _MinuteInput != null)
                    {
                        if (!_MinuteInput.Value.HasValue && DefaultInputValues)
                        {
                            _MinuteInput.Value = 0;
                        }
                    }

                    if (sourceInput != _SecondInput && _SecondInput != null)
                    {
                        if (!_SecondInput.Value.HasValue && DefaultInputValues)
                        {
                            _SecondInput.Value = 0;
                        }
                    }

                    // Check for empty state...

                    if (_YearInput != null && _YearInput.Value != null)
                    {
                        // Any part holding a value clears IsEmpty. This chain never sets IsEmpty
                        // to true; that happens through ResetValue or UpdateIsEmpty in
                        // UpdateValue.
                        IsEmpty = false;
                    }
                    else if (_MonthInput != null && _MonthInput.Value != null)
                    {
                        IsEmpty = false;
                    }
                    else if (_DayInput != null && _DayInput.Value != null)
                    {
                        IsEmpty = false;
                    }
                    else if (_HourInput != null && _HourInput.Value != null)
                    {
                        IsEmpty = false;
                    }
                    else if (_MinuteInput != null && _MinuteInput.Value != null)
                    {
                        IsEmpty = false;
                    }
                    else if (_SecondInput != null && _SecondInput.Value != null)
                    {
                        IsEmpty = false;
                    }

                    // Copies the edited part into duplicate parts and refreshes the derived parts
                    // (day name, and day/month from day of year) before the value is composed.
                    SyncValues(sourceInput);

                    // Update day value
                    UpdateValue(false, false);
                }
                finally
                {
                    // Cleared in finally so an exception in a part setter does not leave the group
                    // ignoring all later input.
                    _ProcessingInputChanged = false;
                }
            }

            // Always called, whether or not the change was processed above.
            base.OnChildInputChanged(eventArgs);
        }

        /// <summary>
        /// Sets the day-of-year limit from the calendar of the culture returned by
        /// EditorsSettings.GetActiveCulture. It does nothing unless both the year and the
        /// day-of-year inputs exist and the year has a value.
        /// </summary>
        private void UpdateDayOfYearMaxValue()
        {
            if (_YearInput != null)
            {
                if (_YearInput.Value.HasValue && _DayOfYearInput != null)
                {
                    _DayOfYearInput.MaxValue = EditorsSettings.GetActiveCulture().Calendar.GetDaysInYear(_YearInput.Value.Value);
                }
            }
        }

        /// <summary>
        /// Called when FocusedItem property changes.
        /// </summary>
        /// <param name="previousFocus">Previously focused item.</param>
        protected override void OnFocusedItemChanged(EditorElement previousFocus)
        {
            // Entering a numeric day input lifts its limit to 31, so any day can be typed before
            // it is checked against the month. Leaving the year or the day rechecks the day
            // against the month. Any other focus change only copies the part that lost focus into
            // its duplicates.
            if (FocusedItem == _DayInput && _DayInput is NumericDayInput)
            {
                UpdateDayMaxValue(eDateValueChangeType.FocusedItemChange);
            }
            else if (previousFocus == _YearInput || previousFocus == _DayInput)
            {
                UpdateDayMaxValue(eDateValueChangeType.FocusedItemChange);
            }
            else
            {
                SyncValues(previousFocus);
            }

            base.OnFocusedItemChanged(previousFocus);
        }

        /// <summary>
        /// Updates date based on the selected month and day.
        /// </summary>
        private void UpdateDayMaxValue(eDateValueChangeType changeType)
        {
            // While a numeric day input has focus its limit is always 31, whatever the change
            // type, and the day value is left as it is.
            if (_DayInput != null && FocusedItem == _DayInput && _DayInput is NumericDayInput)
            {
                _DayInput.MaxValue = 31;
                return;
            }

            // The year input must exist but may be empty, in which case the current year is used.
            // The month must have a value, so nothing happens while the month is blank.
            if (_YearInput != null && _MonthInput != null && _MonthInput.Value.HasValue && _DayInput != null)
            {
                // For example, year 2023 and month 2 give 28, and month 4 gives 30.
                var daysInMonth = DateTime.DaysInMonth(_YearInput.Value.HasValue ? _YearInput.Value.Value : DateTime.Now.Year, _MonthInput.Value.Value);
                // Only a day that is too large for the month but still a possible day (29 to 31)
                // is handled here. For InternalUpdate this branch never runs, so internal
                // refreshes only lower MaxValue and never change values.
                if (_DayInput.Value > daysInMonth && _DayInput.Value <= 31 && changeType != eDateValueChangeType.InternalUpdate)
                {
                    if (changeType == eDateValueChangeType.FocusedItemChange)
                    {
                        // After a focus change, when the day no longer fits the month and focus
                        // sits on the month or on a non-numeric day input, the day and year are
                        // cleared for re-entry. Otherwise only the day's limit is lowered.
                        if (FocusedItem == _MonthInput)
                        {
                            _DayInput.Value = null;
                            _YearInput.Value = null;
                        }
                        else if (FocusedItem == _DayInput)
                        {
                            _DayInput.Value = null;
                            _YearInput.Value = null;
                        }
                        else
                        {
                            _DayInput.MaxValue = daysInMonth;
                        }
                    }
                    else if (changeType == eDateValueChangeType.ChildInputChange)
                    {
                        // During typing in the month, an overlong day is pulled back to the last
                        // day. For example, day 31 with month changed to 4 becomes day 30. During
                        // typing in the day, month and year are cleared instead. Otherwise only
                        // the limit is lowered.
                        if (FocusedItem == _MonthInput)
                        {
                            _DayInput.Value = daysInMonth;
                        }
                        else if (FocusedItem == _DayInput)
                        {
                            _MonthInput.Value = null;
                            _YearInput.Value = null;
                        }
                        else
                        {
                            _DayInput.MaxValue = daysInMonth;
                        }
                    }

                    // Parts may have just been cleared, so the empty state is recomputed before
                    // returning. MaxValue is left untouched in this branch.
                    UpdateIsEmpty();
                    return;
                }

                // The day fits the month, so only the limit is updated. A later day above this
                // limit is handled by the part's own MaxValue rules.
                _DayInput.MaxValue = daysInMonth;
                return;
            }
        }

        /// <summary>
        /// Copies the finished part into its duplicates. The focused item is used, and the event
        /// source only when nothing has focus.
        /// </summary>
        protected override void HandleInputComplete(RoutedEventArgs e)
        {
            SyncValues(FocusedItem ?? e.OriginalSource as EditorElement);
            base.HandleInputComplete(e);
        }

        /// <summary>
        /// Checks a part's input against the range by composing the full date from all parts. It is
        /// skipped while an undo is already running, for inputs that are not date/time parts, and
        /// while the group is empty.
        /// </summary>
        protected override bool ValidateInput(EditorElement inputItem)
        {
            if (!_Validating && inputItem is IDateTimePartInput && !IsEmpty)
            {
                var part = (IDateTimePartInput)inputItem;

                // For example, with MaxDate in year 2030, typing year 2031 composes a date past
                // MaxDate, so that part's last input is undone and validation fails.
                var value = GetCurrentInputValue();
                if (value < MinDate || value > MaxDate)
                {
                    try
                    {
                        // The undo changes the part again, which can come back here; the flag
                        // makes that nested call fall through to the base check.
                        _Validating = true;
                        part.UndoInput();
                    }
                    finally
                    {
                        _Validating = false;
                    }

                    return false;
                }
            }

            return base.ValidateInput(inputItem);
        }

        /// <summary>
        /// Makes the parts agree with the part that was just edited. Every other part with the same
        /// Part gets its value. When the edited part is day of year, the Day and Month parts are
        /// recomputed from it, and every DayName part is recomputed from the finished date. A
        /// visual item that is not a date/time part is ignored.
        /// </summary>
        private void SyncValues(EditorElement visualItem)
        {
            var inputParameterPart = visualItem as IDateTimePartInput;
            if (inputParameterPart == null)
            {
                return;
            }

            for (int i = 0; i < Items.Count; i++)
            {
                var element = Items[i] as IDateTimePartInput;
                if (element != null)
                {
                    // Duplicates of the edited part take its value directly; the edited part
                    // itself is never written back.
                    if (element.Part == inputParameterPart.Part && element != inputParameterPart)
                    {
                        element.Value = inputParameterPart.Value;
                    }
                    else
                    {
                        // Recalculating day and month from a day of year needs a year with a
                        // value; without one those parts are skipped.
                        if (element != inputParameterPart && inputParameterPart.Part == eDateTimePart.DayOfYear)
                        {
                            if (element.Part == eDateTimePart.Day || element.Part == eDateTimePart.Month)
                            {
                                if (_YearInput == null)
                                {
                                    continue;
                                }

                                if (_YearInput.Value == null)
                                {
                                    continue;
                                }

                                // For example, day of year 32 gives month 2 and day 1 in any year.
                                var date = CreateDateTime(_YearInput.Value.Value, inputParameterPart.Value.Value);
                                if (element.Part == eDateTimePart.Day)
                                {
                                    element.Value = date.Day;
                                    continue;
                                }
                                else if (element.Part == eDateTimePart.Month)
                                {
                                    element.Value = date.Month;
                                    continue;
                                }
                            }
                        }

                        // DayName parts are derived and never copied; they are recomputed on every
                        // sync, whatever part was edited.
                        if (element.Part == eDateTimePart.DayName)
                        {
                            // A weekday can be computed only from a year plus either both month
                            // and day, or a day of year; otherwise the DayName part is cleared.
                            if (_YearInput != null && _YearInput.Value != null && ((_MonthInput != null && _MonthInput.Value != null && _DayInput != null && _DayInput.Value != null) || (_DayOfYearInput != null && _DayOfYearInput.Value != null)))
                            {
                                try
                                {
                                    DateTime dateValue;
                                    // A registered day-of-year input is used in preference to the
                                    // month and day inputs.
                                    if (_DayOfYearInput != null)
                                    {
                                        dateValue = CreateDateTime(_YearInput.Value.Value, _DayOfYearInput.Value.Value);
                                    }
                                    else
                                    {
                                        dateValue = new DateTime(_YearInput.Value.Value, _MonthInput.Value.Value, _DayInput.Value.Value);
                                    }

                                    // DayOfWeek numbers Sunday as 0 through Saturday as 6, and
                                    // this is the value stored in the DayName part.
                                    element.Value = (int)dateValue.DayOfWeek;
                                }
                                catch
                                {
                                    // An impossible combination, such as day 31 with month 4,
                                    // makes the DateTime constructor throw, and the weekday is
                                    // then cleared.
                                    element.Value = null;
                                }
                            }
                            else
                            {
                                element.Value = null;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a 1-based day of year into a date in that year. Day 1 gives the first day of the
        /// year; day 32 adds 31 days and gives month 2, day 1. Zero or negative values leave the
        /// first day. A value past the year's length rolls into the next year through AddDays.
        /// </summary>
        internal static DateTime CreateDateTime(int year, int dayOfYear)
        {
            var date = new DateTime(year, 1, 1);
            if (dayOfYear > 0)
            {
                date = date.AddDays(dayOfYear - 1);
            }

            return date;
        }

        /// <summary>
        /// Called when LostFocus is invoked because the control has lost keyboard focus.
        /// </summary>
        /// <param name="e">Event information.</param>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Losing focus commits the parts into Value and clamps it to MinDate/MaxDate.
            UpdateValue(false, true);
            base.OnLostFocus(e);
        }

        protected override void OnGroupInputComplete()
        {
            // Finishing input for the whole group also commits with clamping.
            UpdateValue(false, true);
            base.OnGroupInputComplete();
        }

        /// <summary>
        /// Composes Value from the parts. Value is set only when at least one part holds a value
        /// and either defaults are on, focus is still inside, or every registered part is filled.
        /// Otherwise the group is reset, or with nested groups only its empty state is recomputed.
        /// _InternalUpdate is held for the whole call.
        /// </summary>
        protected internal void UpdateValue(bool updateDirect, bool enforceMinMax)
        {
            var newValue = DateTime.Now;

            // With this set, setting Value below is not clamped by OnCoerceValue and does not
            // rewrite the parts through UpdateInputItems.
            _InternalUpdate = true;
            try
            {
                // At least one registered part holds a value; otherwise the group counts as blank
                // and goes to the reset branch.
                if ((_YearInput != null && _YearInput.Value != null) || (_MonthInput != null && _MonthInput.Value != null) || (_DayInput != null && _DayInput.Value != null) || (_HourInput != null && _HourInput.Value != null) || (_MinuteInput != null && _MinuteInput.Value != null) || (_SecondInput != null && _SecondInput.Value != null))
                {
                    // && binds tighter than ||, so the third condition is the whole chain of
                    // "every registered part is filled". Missing parts count as filled. With
                    // defaults off and focus gone, a partly filled group is reset.
                    if (DefaultInputValues || IsKeyboardFocusWithin ||
                        (_YearInput == null || _YearInput.Value != null) &&
                        (_MonthInput == null || _MonthInput.Value != null) &&
                        (_DayInput == null || _DayInput.Value != null) &&
                        (_HourInput == null || _HourInput.Value != null) &&
                        (_MinuteInput == null || _MinuteInput.Value != null) &&
                        (_SecondInput == null || _SecondInput.Value != null))
                    {
                        newValue = GetCurrentInputValue();

                        // OnChildInputChanged passes false here, so while typing, Value may
                        // briefly lie outside the range. Lost focus and completed input pass true
                        // and pull it back to the nearest bound.
                        if (enforceMinMax)
                        {
                            if (newValue > MaxDate)
                            {
                                newValue = MaxDate;
                            }
                            else if (newValue < MinDate)
                            {
                                newValue = MinDate;
                            }
                        }

                        var update = true;

                        if (Value.HasValue)
                        {
                            // A change of under one second is not written, for example a composed
                            // value 0.4 seconds from the current one. This avoids a needless
                            // ValueChanged, since the parts carry no sub-second detail.
                            if (Math.Abs(Value.Value.Subtract(newValue).TotalSeconds) < 1)
                            {
                                update = false;
                            }
                        }

                        if (update)
                        {
                            Value = newValue;
                        }
                    }
                    else
                    {
                        // Nested groups keep their own values, so only IsEmpty is recomputed here.
                        // A plain group is reset, which clears it when empty is allowed or sets a
                        // fallback value when it is not.
                        if (HasNestedGroups)
                        {
                            UpdateIsEmpty();
                        }
                        else
                        {
                            ResetValue();
                        }
                    }
                }
                else
                {
                    if (HasNestedGroups)
                    {
                        UpdateIsEmpty();
                    }
                    else
                    {
                        ResetValue();
                    }
                }
            }
            finally
            {
                _InternalUpdate = false;
            }
        }

        /// <summary>
        /// Composes the current parts and reports whether the result lies inside MinDate to
        /// MaxDate, with both bounds counting as inside.
        /// </summary>
        private bool IsCurrentInputValid()
        {
            var value = GetCurrentInputValue();
            if (value < MinDate || value > MaxDate)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when any item is an EditorGroup of any kind, not only a DateTimeGroup; this makes
        /// UpdateValue recompute IsEmpty instead of resetting.
        /// </summary>
        private bool HasNestedGroups
        {
            get
            {
                foreach (UIElement item in Items)
                {
                    if (item is EditorGroup)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Expands short years: 0 to 39 become 2000 to 2039, 40 to 99 become 1940 to 1999, and 100
        /// or more stay as typed. For example, 25 gives 2025 and 75 gives 1975.
        /// </summary>
        internal static int GetNormalizedYear(int year)
        {
            if (year < 40)
            {
                year += 2000;
            }
            else if (year < 100)
            {
                year += 1900;
            }

            return year;
        }

        /// <summary>
        /// Builds a date from the parts. It starts from Value, or today when Value is null, clamped
        /// into the range. Each registered part with a value then replaces its field, and a
        /// positive day of year replaces both month and day. An impossible combination falls back
        /// to the unclamped Value or today.
        /// </summary>
        private DateTime GetCurrentInputValue()
        {
            var newValue = !Value.HasValue ? DateTime.Today : Value.Value;
            if (newValue < MinDate)
            {
                newValue = MinDate;
            }
            else if (newValue > MaxDate)
            {
                newValue = MaxDate;
            }

            var year = newValue.Year;
            var month = newValue.Month;
            var day = newValue.Day;
            var hour = newValue.Hour;
            var minute = newValue.Minute;
            var second = newValue.Second;
            var dayOfYear = newValue.DayOfYear;

            if (_YearInput != null)
            {
                if (_YearInput.Value.HasValue)
                {
                    // The year part may hold a two-digit entry, so it is expanded before use.
                    year = GetNormalizedYear(_YearInput.Value.Value);
                }
            }

            if (_MonthInput != null)
            {
                if (_MonthInput.Value.HasValue)
                {
                    month = _MonthInput.Value.Value;
                }
            }

            if (_DayInput != null)
            {
                if (_DayInput.Value.HasValue)
                {
                    day = _DayInput.Value.Value;
                    // The day is capped to the month's length. For example, day 31 with month 2 in
                    // 2024 gives 29. When year or month parts are missing or empty, the current
                    // year or month is used for this cap.
                    day = Math.Min(day, DateTime.DaysInMonth((_YearInput != null && _YearInput.Value.HasValue) ? _YearInput.Value.Value : DateTime.Now.Year, (_MonthInput == null || !_MonthInput.Value.HasValue) ? DateTime.Now.Month : _MonthInput.Value.Value));
                }
            }

            if (_HourInput != null)
            {
                if (_HourInput.Value.HasValue)
                {
                    hour = _HourInput.Value.Value;
                }
            }

            if (_MinuteInput != null)
            {
                if (_MinuteInput.Value.HasValue)
                {
                    minute = _MinuteInput.Value.Value;
                }
            }

            if (_SecondInput != null)
            {
                if (_SecondInput.Value.HasValue)
                {
                    second = _SecondInput.Value.Value;
                }
            }

            if (_DayOfYearInput != null)
            {
                if (_DayOfYearInput.Value.HasValue)
                {
                    dayOfYear = _DayOfYearInput.Value.Value;
                    // Zero leaves the month and day from the earlier steps; a positive value
                    // overrides them, computed in the year chosen above.
                    if (dayOfYear > 0)
                    {
                        var date = CreateDateTime(year, dayOfYear);

                        month = date.Month;
                        day = date.Day;
                    }
                }
            }

            try
            {
                // The base value's millisecond is carried over; after coercion it is normally
                // zero.
                newValue = new DateTime(year, month, day, hour, minute, second, newValue.Millisecond);
            }
            catch (ArgumentOutOfRangeException)
            {
                // For example, an hour of 25 or a month of 13 makes the constructor throw, and the
                // composed value then falls back to Value or today, without the range clamping
                // applied at the start.
                newValue = !Value.HasValue ? DateTime.Today : Value.Value;
            }

            return newValue;
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the values of the nested date/time groups, or the group's own value when it has none. An empty group reads as DateTime.MinValue.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DateTime[] Values
        {
            // With nested groups, returns one entry per direct child DateTimeGroup, in Items
            // order; other items are skipped.
            get
            {
                if (HasNestedGroups)
                {
                    var list = new List<DateTime>();
                    foreach (UIElement item in Items)
                    {
                        var group = item as DateTimeGroup;
                        if (group != null)
                        {
                            // A null nested value becomes default(DateTime), that is
                            // DateTime.MinValue.
                            list.Add(group.Value.GetValueOrDefault());
                        }
                    }

                    return list.ToArray();
                }

                // Without nested groups the array always has exactly one element.
                return new DateTime[] { Value.GetValueOrDefault() };
            }
            // Null or empty arrays are ignored. Entries go by position to the direct child
            // DateTimeGroups; surplus entries are ignored, and groups beyond the array's length
            // keep their values.
            set
            {
                if (value == null || value.Length == 0)
                {
                    return;
                }

                if (HasNestedGroups)
                {
                    var index = 0;
                    foreach (UIElement item in Items)
                    {
                        var group = item as DateTimeGroup;
                        if (group != null)
                        {
                            group.Value = value[index];
                            index++;
                            if (index >= value.Length)
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Only the first entry is used when there are no nested groups.
                    Value = value[0];
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes Value into every part, clearing all of them when Value is null. _InternalUpdate
        /// is set so these writes are not treated as user input by OnChildInputChanged, and a call
        /// made while UpdateValue is running returns at once so the user's entries are not
        /// overwritten.
        /// </summary>
        private void UpdateInputItems()
        {
            if (_InternalUpdate)
            {
                return;
            }

            _InternalUpdate = true;

            var newValue = Value;
            if (_YearInput != null)
            {
                if (!newValue.HasValue)
                {
                    _YearInput.Value = null;
                }
                else
                {
                    _YearInput.Value = newValue.Value.Year;
                }
            }

            if (_MonthInput != null)
            {
                if (!newValue.HasValue)
                {
                    _MonthInput.Value = null;
                }
                else
                {
                    _MonthInput.Value = newValue.Value.Month;
                }
            }

            if (_DayInput != null)
            {
                // Called with InternalUpdate, which only sets the day's MaxValue and never changes
                // part values, so the limit matches the new month before the day is written.
                UpdateDayMaxValue(eDateValueChangeType.InternalUpdate);

                if (!newValue.HasValue)
                {
                    _DayInput.Value = null;
                }
                else if (!(FocusedItem == _DayInput && _DayInput is NumericDayInput && _ProcessingInputChanged))
                {
                    _DayInput.Value = newValue.Value.Day;
                }
            }

            if (_DayLabelInput != null)
            {
                if (!newValue.HasValue)
                {
                    _DayLabelInput.Value = null;
                }
                else
                {
                    _DayLabelInput.Value = (int)newValue.Value.DayOfWeek;
                }
            }

            if (_HourInput != null)
            {
                if (!newValue.HasValue)
                {
                    _HourInput.Value = null;
                }
                else
                {
                    _HourInput.Value = newValue.Value.Hour;
                }
            }

            if (_MinuteInput != null)
            {
                if (!newValue.HasValue)
                {
                    _MinuteInput.Value = null;
                }
                else
                {
                    _MinuteInput.Value = newValue.Value.Minute;
                }
            }

            if (_SecondInput != null)
            {
                if (!newValue.HasValue)
                {
                    _SecondInput.Value = null;
                }
                else
                {
                    _SecondInput.Value = newValue.Value.Second;
                }
            }

            // This pass reaches every DayName and DayOfYear part, duplicates included, since only
            // one of each is held in a field. The day-of-year fields have no dedicated block
            // above.
            for (int i = 0; i < Items.Count; i++)
            {
                var element = Items[i] as IDateTimePartInput;
                if (element != null)
                {
                    if (element.Part == eDateTimePart.DayName)
                    {
                        element.Value = newValue == null ? (int?)null : (int)newValue.Value.DayOfWeek;
                    }
                    else if (element.Part == eDateTimePart.DayOfYear)
                    {
                        if (!newValue.HasValue)
                        {
                            element.Value = null;
                        }
                        else
                        {
                            element.Value = newValue.Value.DayOfYear;
                        }
                    }
                }
            }

            // Fixes problem with binding where the sub-items will not update
            InvalidateMeasure();
            InvalidateVisual();

            // Cleared only at the end, after every part write has raised its change.
            _InternalUpdate = false;
        }

        /// <summary>
        /// Resets value so that it becomes empty, if AllowEmptyState is true.
        /// </summary>
        protected override void ResetValue()
        {
            // Clearing the parts raises input changes; this flag makes OnChildInputChanged skip
            // them so defaults are not written back in.
            _ResettingDateValue = true;
            try
            {
                if (AllowEmptyState)
                {
                    if (_DayInput != null)
                    {
                        _DayInput.Value = null;
                    }

                    if (_MonthInput != null)
                    {
                        _MonthInput.Value = null;
                    }

                    if (_YearInput != null)
                    {
                        _YearInput.Value = null;
                    }

                    if (_HourInput != null)
                    {
                        _HourInput.Value = null;
                    }

                    if (_MinuteInput != null)
                    {
                        _MinuteInput.Value = null;
                    }

                    if (_SecondInput != null)
                    {
                        _SecondInput.Value = null;
                    }

                    // Also clears duplicate parts that no field holds, and marks nested
                    // DateTimeGroups empty without changing their Value.
                    foreach (UIElement element in Items)
                    {
                        if (element is DateTimeGroup)
                        {
                            ((DateTimeGroup)element).IsEmpty = true;
                        }
                        else if (element is IDateTimePartInput)
                        {
                            if (((IDateTimePartInput)element).Value.HasValue)
                            {
                                ((IDateTimePartInput)element).Value = null;
                            }
                        }
                    }

                    // With AllowEmptyState true, coercion keeps null, and OnValueChanged sets
                    // IsEmpty and clears the parts again.
                    Value = null;
                }
                else
                {
                    // An empty state is not allowed, so a fallback value is set instead of
                    // clearing.
                    SetNonEmptyValue();
                }
            }
            finally
            {
                _ResettingDateValue = false;
            }
        }

        /// <summary>
        /// Copies this group's range to each direct child DateTimeGroup. Their change callbacks
        /// re-coerce their values and pass the range on to deeper levels.
        /// </summary>
        private void UpdateInnerDateTimeGroupMinMax()
        {
            foreach (UIElement item in Items)
            {
                var group = item as DateTimeGroup;
                if (group != null)
                {
                    group.MinDate = MinDate;
                    group.MaxDate = MaxDate;
                }
            }
        }

        /// <summary>
        /// Switching AllowEmptyState off while the group is empty assigns a value at once, before
        /// the base handler runs.
        /// </summary>
        protected override void OnAllowEmptyStateChanged(bool oldValue, bool newValue)
        {
            if (!newValue)
            {
                if (IsEmpty)
                {
                    SetNonEmptyValue();
                }
            }

            base.OnAllowEmptyStateChanged(oldValue, newValue);
        }

        /// <summary>
        /// With a MinDate later than MinDateTime, the value becomes MinDate; with the default
        /// MinDate it becomes the current time. Coercion then drops the sub-seconds and clamps the
        /// value to MaxDate.
        /// </summary>
        private void SetNonEmptyValue()
        {
            if (MinDate > MinDateTime)
            {
                Value = MinDate;
            }
            else
            {
                Value = DateTime.Now;
            }
        }

        /// <summary>
        /// The watermark depends on IsEmpty, so the child foregrounds are reapplied on every change
        /// of IsEmpty.
        /// </summary>
        protected override void OnIsEmptyChanged()
        {
            UpdateWatermarkedAppearance();
            base.OnIsEmptyChanged();
        }

        /// <summary>
        /// Focus entering or leaving commits the parts with range clamping, then reapplies the
        /// watermark.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            UpdateValue(false, true);
            UpdateWatermarkedAppearance();
            base.OnIsKeyboardFocusWithinChanged(e);
        }

        /// <summary>
        /// Original foregrounds of children hidden for the watermark; every entry is restored
        /// before the list is cleared and rebuilt.
        /// </summary>
        private List<ControlForegroundBag> _ControlForegroundList = new List<ControlForegroundBag>();

        /// <summary>
        /// Restores every hidden child first, so repeated calls never record a transparent brush as
        /// an original. Then, while RenderWatermark is true, each EditorElement and Label item gets
        /// a transparent foreground, and its previous brush is kept for the next restore.
        /// </summary>
        private void UpdateWatermarkedAppearance()
        {
            foreach (ControlForegroundBag foreground in _ControlForegroundList)
            {
                foreground.RestoreForeground();
            }

            _ControlForegroundList.Clear();

            if (RenderWatermark)
            {
                foreach (UIElement item in Items)
                {
                    if (item is EditorElement)
                    {
                        var element = (EditorElement)item;
                        var bag = new ControlForegroundBag(element);
                        element.Foreground = Brushes.Transparent;
                        _ControlForegroundList.Add(bag);
                    }
                    else if (item is Label)
                    {
                        var element = (Label)item;
                        var bag = new ControlForegroundBag(element);
                        element.Foreground = Brushes.Transparent;
                        _ControlForegroundList.Add(bag);
                    }
                }
            }
        }

        /// <summary>
        /// Starts from the base bounds, moves the left edge past each check box plus a 3-pixel gap,
        /// and stops at the first EditorButton's layout slot. For example, bounds at X 0 with width
        /// 200 and a 16-wide check box give X 19 and width 181; a button slot at X 150 then gives
        /// width 131, never less than 0.
        /// </summary>
        protected override Rect GetWatermarkBounds()
        {
            var result = base.GetWatermarkBounds();

            foreach (UIElement item in Items)
            {
                if (item is CheckBox)
                 {
                    result.X = result.X + item.RenderSize.Width + 3;
                    result.Width = result.Width - (item.RenderSize.Width + 3);
                }
                else if (item is EditorButton)
                {
                    var slot = LayoutInformation.GetLayoutSlot((FrameworkElement)item);
                    result.Width = Math.Max(0, slot.X - result.X);
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects how UpdateDayMaxValue treats a day too large for its month: FocusedItemChange
        /// and ChildInputChange may change part values, while InternalUpdate only sets the limit.
        /// </summary>
        private enum eDateValueChangeType
        {
            FocusedItemChange = 0,
            ChildInputChange = 1,
            InternalUpdate = 2,
        }

        /// <summary>
        /// Records one child's foreground brush so UpdateWatermarkedAppearance can bring it back
        /// after hiding the child.
        /// </summary>
        private struct ControlForegroundBag
        {
            public FrameworkElement Control;
            public Brush Foreground;
            public ControlForegroundBag(FrameworkElement control)
            {
                this.Control = control;

                // EditorElement is checked before Control; any other element type records null.
                if (control is EditorElement)
                {
                    this.Foreground = ((EditorElement)control).Foreground;
                }
                else if (control is System.Windows.Controls.Control)
                {
                    this.Foreground = ((System.Windows.Controls.Control)control).Foreground;
                }
                else
                {
                    this.Foreground = null;
                }
            }

            /// <summary>
            /// Writes the recorded brush back using the same type checks as the constructor; other
            /// element types are left unchanged.
            /// </summary>
            public void RestoreForeground()
            {
                if (Control is EditorElement)
                {
                    ((EditorElement)Control).Foreground = this.Foreground;
                }
                else if (Control is System.Windows.Controls.Control)
                {
                    ((System.Windows.Controls.Control)Control).Foreground = this.Foreground;
                }
            }
        }
    }
}
