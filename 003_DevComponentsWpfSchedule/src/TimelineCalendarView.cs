using DevComponents.WpfSchedule.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Collections.Specialized;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the Timeline view of the calendar.
    /// </summary>
    public class TimelineCalendarView : CalendarViewSelection
    {
        #region Static Constractor

        static TimelineCalendarView()
        {
            // Need to override metadata since style is defined in generic.xaml that is located in root assembly folder
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TimelineCalendarView), new FrameworkPropertyMetadata(typeof(TimelineCalendarView)));
        }

        #endregion

        #region CondensedTimelineHeight

        /// <summary>
        /// Gets or sets the height of the condensed timeline.
        /// </summary>
        public double CondensedTimelineHeight
        {
            get { return (double)GetValue(CondensedTimelineHeightProperty); }
            set { SetValue(CondensedTimelineHeightProperty, value); }
        }
        /// <summary>
        /// The CondensedTimelineHeight DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CondensedTimelineHeightProperty =
            DependencyProperty.Register("CondensedTimelineHeight", typeof(double), typeof(TimelineCalendarView), new UIPropertyMetadata(Double.NaN));

        #endregion

        #region CalendarContextMenu

        /// <summary>
        /// Gets or sets context menu displayed for the view.
        /// </summary>
        public System.Windows.Controls.ContextMenu CalendarContextMenu
        {
            get { return (System.Windows.Controls.ContextMenu)GetValue(CalendarContextMenuProperty); }
            set { SetValue(CalendarContextMenuProperty, value); }
        }
        /// <summary>
        /// The CalendarContextMenu DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CalendarContextMenuProperty =
            DependencyProperty.Register("CalendarContextMenu", typeof(System.Windows.Controls.ContextMenu), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(null));

        #endregion

        #region DateSelectionStart

        /// <summary>
        /// Gets or sets the selection start.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            get { return (DateTime?)GetValue(DateSelectionStartProperty); }
            set { SetValue(DateSelectionStartProperty, value); }
        }
        /// <summary>
        /// The DateSelectionStart DependencyProperty
        /// </summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof(DateTime?), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(null, OnDateSelectionStartChanged));

        private static void OnDateSelectionStartChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnDateSelectionStartChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when DateSelectionStart property has changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnDateSelectionStartChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }

        #endregion

        #region DateSelectionEnd

        /// <summary>
        /// Gets or sets the selection end.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            get { return (DateTime?)GetValue(DateSelectionEndProperty); }
            set { SetValue(DateSelectionEndProperty, value); }
        }
        /// <summary>
        /// The DateSelectionEnd DependencyProperty
        /// </summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof(DateTime?), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(null, OnDateSelectionEndChanged));

        private static void OnDateSelectionEndChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnDateSelectionEndChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when DateSelectionEnd property has changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnDateSelectionEndChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }

        #endregion

        #region OwnerHeaderVisibility

        /// <summary>
        /// Gets or sets the visibility of the header that displays the Owner Name.
        /// </summary>
        public Visibility OwnerHeaderVisibility
        {
            get { return (Visibility)GetValue(OwnerHeaderVisibilityProperty); }
            set { SetValue(OwnerHeaderVisibilityProperty, value); }
        }
        /// <summary>
        /// The OwnerHeaderVisibility DependencyProperty
        /// </summary>
        public static readonly DependencyProperty OwnerHeaderVisibilityProperty =
            DependencyProperty.Register("OwnerHeaderVisibility", typeof(Visibility), typeof(TimelineCalendarView),
            new UIPropertyMetadata(Visibility.Collapsed));

        #endregion

        #region CondensedViewStartDate

        /// <summary>
        /// Gets or sets the date when condensed view starts.
        /// </summary>
        public DateTime CondensedViewStartDate
        {
            get { return (DateTime)GetValue(CondensedViewStartDateProperty); }
            set { SetValue(CondensedViewStartDateProperty, value); }
        }
        /// <summary>
        /// The CondensedViewStartDate DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CondensedViewStartDateProperty =
            DependencyProperty.Register("CondensedViewStartDate", typeof(DateTime), typeof(TimelineCalendarView),
            new UIPropertyMetadata(DateTime.MinValue));

        #endregion

        #region CondensedViewEndDate

        /// <summary>
        /// Gets or sets the date when condensed view ends.
        /// </summary>
        public DateTime CondensedViewEndDate
        {
            get { return (DateTime)GetValue(CondensedViewEndDateProperty); }
            set { SetValue(CondensedViewEndDateProperty, value); }
        }
        /// <summary>
        /// The CondensedViewEndDate DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CondensedViewEndDateProperty =
            DependencyProperty.Register("CondensedViewEndDate", typeof(DateTime), typeof(TimelineCalendarView),
            new UIPropertyMetadata(DateTime.MinValue));

        #endregion

        #region CondensedTimelineViewVisibility

        /// <summary>
        /// Gets or sets the visibility of the condensed timeline view.
        /// </summary>
        public Visibility CondensedTimelineViewVisibility
        {
            get { return (Visibility)GetValue(CondensedTimelineViewVisibilityProperty); }
            set { SetValue(CondensedTimelineViewVisibilityProperty, value); }
        }
        /// <summary>
        /// The CondensedTimelineViewVisibility DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CondensedTimelineViewVisibilityProperty =
            DependencyProperty.Register("CondensedTimelineViewVisibility", typeof(Visibility), typeof(TimelineCalendarView),
            new UIPropertyMetadata(Visibility.Visible));

        #endregion

        #region CalendarModel

        private static void OnCalendarModelChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnCalendarModelChanged((CalendarModel)e.OldValue, (CalendarModel)e.NewValue);
        }
        /// <summary>
        /// Called when CalendarModel property has changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnCalendarModelChanged(CalendarModel oldValue, CalendarModel newValue)
        {
            UpdateView();
        }

        /// <summary>
        /// Gets or sets the Calendar Model relative to which everything is displayed.
        /// </summary>
        public CalendarModel CalendarModel
        {
            get { return (CalendarModel)GetValue(CalendarModelProperty); }
            set { SetValue(CalendarModelProperty, value); }
        }
        /// <summary>
        /// The CalendarModel DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CalendarModelProperty =
            DependencyProperty.Register("CalendarModel", typeof(CalendarModel), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(null, OnCalendarModelChanged));

        #endregion

        #region RulerVisibility

        /// <summary>
        /// Gets or sets the visibility of the ruler.
        /// </summary>
        public Visibility RulerVisibility
        {
            get { return (Visibility)GetValue(RulerVisibilityProperty); }
            set { SetValue(RulerVisibilityProperty, value); }
        }
        /// <summary>
        /// The RulerVisibility DependencyProperty
        /// </summary>
        public static readonly DependencyProperty RulerVisibilityProperty =
            DependencyProperty.Register("RulerVisibility", typeof(Visibility), typeof(TimelineCalendarView),
            new UIPropertyMetadata(Visibility.Visible));

        #endregion

        #region ViewStartDateChanged Event

        /// <summary>
        /// Occurs when ViewStartDate property changes.
        /// </summary>
        public event RoutedEventHandler ViewStartDateChanged
        {
            add { AddHandler(ViewStartDateChangedEvent, value); }
            remove { RemoveHandler(ViewStartDateChangedEvent, value); }
        }

        /// <summary>
        /// Raises events when View Start Date property changes.
        /// </summary>
        protected virtual void OnViewStartDateChanged()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ViewStartDateChangedEvent);
            RaiseEvent(newEventArgs);
        }
        /// <summary>
        /// Identifies the ViewStartDateChanged routed event.
        /// </summary>
        public static readonly RoutedEvent ViewStartDateChangedEvent =
            EventManager.RegisterRoutedEvent("ViewStartDateChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(TimelineCalendarView));

        #endregion

        #region ViewStartDate

        private static void OnViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when View Start Date has changed.
        /// </summary>
        /// <param name="oldValue"><see cref="DateTime"/> that contains old value.</param>
        /// <param name="newValue"><see cref="DateTime"/> that contains new value.</param>
        protected virtual void OnViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // The end date is derived from the start date, so it has to be coerced again before
            // listeners of the start date change are notified.
            CoerceValue(ViewEndDateProperty);

            OnViewStartDateChanged();
        }

        /// <summary>
        /// Gets or sets the start date displayed for the view.
        /// </summary>
        public DateTime ViewStartDate
        {
            get { return (DateTime)GetValue(ViewStartDateProperty); }
            set { SetValue(ViewStartDateProperty, value); }
        }
        /// <summary>
        /// The ViewStartDate DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ViewStartDateProperty =
            DependencyProperty.Register("ViewStartDate", typeof(DateTime), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(DateTime.MinValue, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
                OnViewStartDateChanged, null, false, System.Windows.Data.UpdateSourceTrigger.PropertyChanged));

        #endregion

        #region ViewEndDate

        static readonly DependencyPropertyKey ViewEndDatePropertyKey =
            DependencyProperty.RegisterReadOnly("ViewEndDate", typeof(DateTime), typeof(TimelineCalendarView),
            new UIPropertyMetadata(DateTime.MinValue, OnViewEndDateChanged, new CoerceValueCallback(OnCoerceViewEndDate)));
        /// <summary>
        /// The ViewEndDate DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ViewEndDateProperty = ViewEndDatePropertyKey.DependencyProperty;

        private static object OnCoerceViewEndDate(DependencyObject o, object value)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                return instance.OnCoerceViewEndDate((DateTime)value);
            return value;
        }
        private DateTime OnCoerceViewEndDate(DateTime value)
        {
            DateTime startDate = ViewStartDate;
            DateTime endDate;

            // Before the first measure there is no usable width, so 1800 pixels stands in. Once
            // measured, the width is rounded up to a multiple of 400. Example: 1013 becomes 1200.
            // Small resizes within the same 400 pixel step then leave the end date unchanged and
            // do not reload the view.
            double width = 1800;
            if (IsMeasureValid)
                width = Math.Ceiling(RenderSize.Width / 400) * 400;

            // The visible span is width ÷ PeriodWidth periods of PeriodDurationMinutes each, then
            // moved up to the next midnight so whole days are loaded. Example: with the default 48
            // pixel periods of 30 minutes, a 1800 pixel width gives 37.5 periods, which is 1125
            // minutes. Starting at midnight, that ends at 18:45, which is then pushed to midnight
            // of the next day.
            endDate = startDate.AddMinutes(Math.Ceiling((double)width / (double)PeriodWidth * (double)PeriodDurationMinutes));
            endDate = endDate.Date.AddDays(1);

            // The condensed range is seeded only while either condensed date is still MinValue.
            // Later changes to the end date never move a range that has already been set.
            if (endDate != ViewEndDate)
            {
                //This data will be valid only the first time when display bounds are initialized or on startup when IsMeasureValid = false
                if (CondensedViewStartDate == DateTime.MinValue || CondensedViewEndDate == DateTime.MinValue)
                {
                    // The window runs three months each side of the end date. The checks keep
                    // AddMonths from throwing near DateTime.MinValue and MaxValue; close to either
                    // limit the window collapses onto the end date on that side.
                    CondensedViewStartDate = endDate > DateTime.MinValue.AddMonths(3) ? endDate.AddMonths(-3) : endDate;
                    CondensedViewEndDate = endDate < DateTime.MaxValue.AddMonths(-3) ? endDate.AddMonths(3) : endDate;
                }
            }

            // ActualViewEndDate depends on the same start date, width and period settings, so it
            // is recomputed whenever this end date is coerced.
            CoerceValue(ActualViewEndDateProperty);

            return endDate;
        }

        /// <summary>
        /// Called when ViewEndDate has changed value.
        /// </summary>
        /// <param name="o">Reference to the instance of the class.</param>
        /// <param name="e">Value that contains old and new values for the property.</param>
        private static void OnViewEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnViewEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when ViewEndDate has changed value.
        /// </summary>
        /// <param name="oldValue">Old <see cref="DateTime"/> value.</param>
        /// <param name="newValue">New <see cref="DateTime"/> value.</param>
        protected virtual void OnViewEndDateChanged(DateTime oldValue, DateTime newValue)
        {
            UpdateView();
        }

        /// <summary>
        /// Gets or sets the date representing end of the view.
        /// </summary>
        public DateTime ViewEndDate
        {
            get { return (DateTime)GetValue(ViewEndDateProperty); }
            internal set { SetValue(ViewEndDatePropertyKey, value); }
        }

        #endregion

        #region ActualViewEndDate

        private static readonly DependencyPropertyKey ActualViewEndDatePropertyKey =
            DependencyProperty.RegisterReadOnly("ActualViewEndDate", typeof(DateTime), typeof(TimelineCalendarView),
            new UIPropertyMetadata(DateTime.MinValue, null, new CoerceValueCallback(OnCoerceActualViewEndDate)));
        /// <summary>
        /// Gets or sets the actual view end date. The value depends on the view width
        /// since we are not forcing whole days to be displayed in timeline, but actual
        /// amount of time that fits into current view.
        /// </summary>
        public static readonly DependencyProperty ActualViewEndDateProperty = ActualViewEndDatePropertyKey.DependencyProperty;
        /// <summary>
        /// Gets or sets the actual view end date. The value depends on the view width
        /// since we are not forcing whole days to be displayed in timeline, but actual
        /// amount of time that fits into current view.
        /// </summary>
        public DateTime ActualViewEndDate
        {
            get { return (DateTime)GetValue(ActualViewEndDateProperty); }
            internal set { SetValue(ActualViewEndDatePropertyKey, value); }
        }

        private static object OnCoerceActualViewEndDate(DependencyObject o, object value)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                return instance.OnCoerceActualViewEndDate((DateTime)value);
            return value;
        }
        private DateTime OnCoerceActualViewEndDate(DateTime value)
        {
            DateTime startDate = ViewStartDate;
            double width = RenderSize.Width;
            // A zero width happens before layout. The value is kept as is, so the result never
            // collapses onto the start date.
            if (width == 0)
                return value;
            // Unlike ViewEndDate, this uses the exact render width with no rounding and no
            // extension to the end of the day. Example: 1000 pixels at 48 pixels per 30 minutes is
            // 625 minutes after the start.
            return startDate.AddMinutes((double)width / (double)PeriodWidth * (double)PeriodDurationMinutes);
        }

        #endregion

        #region PeriodDurationMinutes

        /// <summary>
        /// Gets or sets period duration in minutes.
        /// </summary>
        public int PeriodDurationMinutes
        {
            get { return (int)GetValue(PeriodDurationMinutesProperty); }
            set { SetValue(PeriodDurationMinutesProperty, value); }
        }

        /// <summary>
        /// Period Duration Minutes property.
        /// </summary>
        public static readonly DependencyProperty PeriodDurationMinutesProperty =
            DependencyProperty.Register("PeriodDurationMinutes", typeof(int), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(30, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
            OnPeriodDurationMinutesChanged, OnCoercePeriodDurationMinutes));

        private static object OnCoercePeriodDurationMinutes(DependencyObject o, object value)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                return instance.OnCoercePeriodDurationMinutes((int)value);
            return value;
        }
        private static void OnPeriodDurationMinutesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnPeriodDurationMinutesChanged((int)e.OldValue, (int)e.NewValue);
        }
        /// <summary>
        /// Coerces period duration minutes value.
        /// </summary>
        /// <param name="value">Input</param>
        /// <returns>Coerced value</returns>
        protected virtual int OnCoercePeriodDurationMinutes(int value)
        {
            // Zero or negative values fall back to 30 minutes. This keeps the end date arithmetic
            // from collapsing to no time or running backwards.
            if (value <= 0)
                value = 30;

            return value;
        }
        /// <summary>
        /// Called when PeriodDurationMinutesProperty has changed value.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnPeriodDurationMinutesChanged(int oldValue, int newValue)
        {
            // The period length is part of the end date calculation, so the end date is coerced
            // again.
            CoerceValue(ViewEndDateProperty);
        }

        #endregion

        #region PeriodWidth

        /// <summary>
        /// Gets or sets period width.
        /// </summary>
        public double PeriodWidth
        {
            get { return (double)GetValue(PeriodWidthProperty); }
            set { SetValue(PeriodWidthProperty, value); }
        }

        /// <summary>
        /// Period Width property.
        /// </summary>
        public static readonly DependencyProperty PeriodWidthProperty =
            DependencyProperty.Register("PeriodWidth", typeof(double), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(48d, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
            OnPeriodWidthChanged, OnCoercePeriodWidth));

        private static object OnCoercePeriodWidth(DependencyObject o, object value)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                return instance.OnCoercePeriodWidth((double)value);
            return value;
        }
        private static void OnPeriodWidthChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnPeriodWidthChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// Coerces period width value.
        /// </summary>
        /// <param name="value">Input</param>
        /// <returns>Coerced value</returns>
        protected virtual double OnCoercePeriodWidth(double value)
        {
            // Zero or negative values fall back to 36. A zero width would divide by zero in the
            // end date calculation.
            if (value <= 0)
                value = 36;

            return value;
        }
        /// <summary>
        /// Called when PeriodWidthProperty has changed value.
        /// </summary>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        protected virtual void OnPeriodWidthChanged(double oldValue, double newValue)
        {
            // The period width is the divisor in the end date calculation, so the end date is
            // coerced again.
            CoerceValue(ViewEndDateProperty);
        }

        #endregion

        #region ParentView

        private static void OnParentViewChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnParentViewChanged((CalendarView)e.OldValue, (CalendarView)e.NewValue);
        }

        /// <summary>
        /// Called when ParentView property has changed value.
        /// </summary>
        /// <param name="oldValue">Old property value</param>
        /// <param name="newValue">New property value</param>
        protected virtual void OnParentViewChanged(CalendarView oldValue, CalendarView newValue)
        {
            // The field is cleared before the handler is detached, so GetCondensedViewConnector
            // subscribes to the new parent's connector on its next call instead of returning the
            // old one.
            CondensedViewConnector oldConnector = _ParentViewCondensedConnector;
            _ParentViewCondensedConnector = null;
            if (oldConnector != null)
                oldConnector.DataChanged -= CondensedConnectorDataChanged;
            UpdateCurrentTimeMarker();//This is due to the Info Tip binding fix and parent view change when clicking on direct cell elements that create new day view. This can be remove it the fix in CalendarControl is fixed.
        }

        /// <summary>
        /// Gets or sets the Parent View. The property is used when TimelineView is embedded into another view to provide
        /// concept of condensed view display.
        /// </summary>
        public CalendarView ParentView
        {
            get { return (CalendarView)GetValue(ParentViewProperty); }
            set { SetValue(ParentViewProperty, value); }
        }
        /// <summary>
        /// The ParentView DependencyProperty
        /// </summary>
        public static readonly DependencyProperty ParentViewProperty =
            DependencyProperty.Register("ParentView", typeof(CalendarView), typeof(TimelineCalendarView),
            new UIPropertyMetadata(null, OnParentViewChanged));

        #endregion

        #region IsViewSelected

        /// <summary>
        /// Represents the IsViewSelected dependency property key.
        /// </summary>
        private static readonly DependencyPropertyKey IsViewSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsViewSelected", typeof(bool), typeof(TimelineCalendarView), 
            new FrameworkPropertyMetadata(true, OnIsViewSelectedChanged));
        /// <summary>
        /// Gets or sets whether the Timeline is currently displaying its items in Calendar View.
        /// </summary>
        public static readonly DependencyProperty IsViewSelectedProperty = IsViewSelectedPropertyKey.DependencyProperty;

        private static void OnIsViewSelectedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnIsViewSelectedChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when IsViewSelect property has changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnIsViewSelectedChanged(bool oldValue, bool newValue)
        {
            UpdateView();
        }

        /// <summary>
        /// Gets or sets the whether the Timeline View is currently selected in the calendar.
        /// </summary>
        public bool IsViewSelected
        {
            get { return (bool)GetValue(IsViewSelectedProperty); }
            internal set { SetValue(IsViewSelectedPropertyKey, value); }
        }
        #endregion

        #region CalendarColor

        private static void OnCalendarColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnCalendarColorChanged((eCalendarColor)e.OldValue, (eCalendarColor)e.NewValue);
        }
        /// <summary>
        /// Called when CalendarColor property has changed value.
        /// </summary>
        /// <param name="oldValue">Old property value</param>
        /// <param name="newValue">New property value</param>
        protected virtual void OnCalendarColorChanged(eCalendarColor oldValue, eCalendarColor newValue)
        {
            // Automatic and Blue add no dictionary. Only the other schemes need the merged
            // dictionaries cleared, and this clears all of them, not just the color resource.
            if (oldValue != eCalendarColor.Automatic && oldValue != eCalendarColor.Blue)
                Resources.MergedDictionaries.Clear();

            if (newValue != eCalendarColor.Automatic && newValue != eCalendarColor.Blue)
            {
                Resources.MergedDictionaries.Add(CalendarView.GetCalendarColorResource(newValue));
            }
        }

        /// <summary>
        /// Gets or sets the color scheme used to display CalendarItems and Groups.
        /// </summary>
        public eCalendarColor CalendarColor
        {
            get { return (eCalendarColor)GetValue(CalendarColorProperty); }
            set { SetValue(CalendarColorProperty, value); }
        }
        /// <summary>
        /// CalendarColor Dependency Property
        /// </summary>
        public static readonly DependencyProperty CalendarColorProperty =
            DependencyProperty.Register("CalendarColor", typeof(eCalendarColor), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(eCalendarColor.Automatic, OnCalendarColorChanged));
        #endregion

        #region OwnerName

        /// <summary>
        /// Gets or sets the value that is responsible for name of the owner displayed on the view.
        /// </summary>
        public object OwnerName
        {
            get { return GetValue(OwnerNameProperty); }
            set { SetValue(OwnerNameProperty, value); }
        }
        /// <summary>
        /// Represents the OwnerName dependency property.
        /// </summary>
        public static readonly DependencyProperty OwnerNameProperty =
            DependencyProperty.Register("OwnerName", typeof(object), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(null));

        #endregion

        #region DisplayedOwnerKey

        private static void OnDisplayedOwnerKeyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                instance.OnDisplayedOwnerKeyChanged((string)e.OldValue, (string)e.NewValue);
        }
        /// <summary>
        /// Called when DisplayedOwnerKey property has changed value.
        /// </summary>
        /// <param name="oldValue">Old property value</param>
        /// <param name="newValue">New property value</param>
        protected virtual void OnDisplayedOwnerKeyChanged(string oldValue, string newValue)
        {
            // The live connector follows the new owner without being rebuilt.
            if (_Connector != null)
                _Connector.DisplayOwnerKey = newValue;

            // Update condensed timeline data
            UpdateCondensedView();
            CoerceValue(DisplaySelectionProperty);// Whether condensed view is displayed for owner we need to updated the selection display.
        }

        /// <summary>
        /// Gets or sets the owner key which Timeline is displaying.
        /// </summary>
        public string DisplayedOwnerKey
        {
            get { return (string)GetValue(DisplayedOwnerKeyProperty); }
            set { SetValue(DisplayedOwnerKeyProperty, value); }
        }
        /// <summary>
        /// Represents the DisplayedOwnerKey dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayedOwnerKeyProperty =
            DependencyProperty.Register("DisplayedOwnerKey", typeof(string), typeof(TimelineCalendarView),
            new FrameworkPropertyMetadata(null, OnDisplayedOwnerKeyChanged));
        #endregion

        #region DisplaySelection

        private static readonly DependencyPropertyKey DisplaySelectionPropertyKey =
            DependencyProperty.RegisterReadOnly("DisplaySelection", typeof(bool), typeof(TimelineCalendarView),
            new UIPropertyMetadata(true, null, OnCoerceDisplaySelection));
        /// <summary>
        /// Represents the DisplaySelection property.
        /// </summary>
        public static readonly DependencyProperty DisplaySelectionProperty = DisplaySelectionPropertyKey.DependencyProperty;

        private static object OnCoerceDisplaySelection(DependencyObject o, object value)
        {
            TimelineCalendarView instance = o as TimelineCalendarView;
            if (instance != null)
                return instance.OnCoerceDisplaySelection((bool)value);
            return value;
        }
        /// <summary>
        /// Called when DisplaySelection property's value needs to be coerced.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected virtual bool OnCoerceDisplaySelection(bool value)
        {
            // With no owner key the selection always shows. With an owner key it shows only while
            // that owner is selected.
            return string.IsNullOrEmpty(this.DisplayedOwnerKey) || this.IsOwnerSelected;
        }
        /// <summary>
        /// Gets whether the display should display the selection.
        /// </summary>
        public bool DisplaySelection
        {
            get { return (bool)GetValue(DisplaySelectionProperty); }
            internal set { SetValue(DisplaySelectionPropertyKey, value); }
        }
        #endregion

        #region Events

        /// <summary>
        /// Called when IsOwnerSelected has changed.
        /// </summary>
        protected override void OnIsOwnerSelectedChanged()
        {
            base.OnIsOwnerSelectedChanged();
            // We need to update selection after IsOwnerSelected change
            CoerceValue(DisplaySelectionProperty);
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Occurs when template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _TimelinePanel = GetTemplateChild("PART_TimelinePanel") as TimelinePanel;
            _CondensedTimeline = GetTemplateChild("PART_CondensedTimeline") as CondensedTimeline;
            if (_CondensedTimeline != null)
                _CondensedTimeline.ParentTimeline = this;
            _Ruler = GetTemplateChild("PART_TimelineRuler") as TimelineRuler;

            UpdateView();
            UpdateCurrentTimeMarker();

            base.OnApplyTemplate();
        }
        /// <summary>
        /// Gets the Timeline Panel used to render the Timeline Data.
        /// </summary>
        public TimelinePanel TimelinePanel
        {
            get { return _TimelinePanel; }
        }
        private TimelinePanel _TimelinePanel;
        private CondensedTimeline _CondensedTimeline;
        private TimelineRuler _Ruler;
        /// <summary>
        /// Refreshes the time marker.
        /// </summary>
        internal void UpdateCurrentTimeMarker()
        {
            if (_Ruler != null)
            {
                DateTime currentTime = GetCurrentTime();
                _Ruler.CurrentTime = currentTime;
            }
        }
        private DateTime GetCurrentTime()
        {
            CalendarView parentView = ParentView;
            // With no parent view, or a hidden marker, MinValue is returned as the time.
            if (parentView == null || parentView.CurrentTimeMarkerVisibility != Visibility.Visible)
                return DateTime.MinValue;
            return parentView.GetCurrentTime();
        }

        /// <summary>
        /// Measures the child elements of a CalendarTimelineView control in anticipation of arranging them
        /// during the ArrangeOverride pass.
        /// </summary>
        /// <param name="constraint">An upper limit .NET Framework viewer. </param>
        /// <returns>
        /// A .NET Framework object that represents the desired size of the CalendarTimelineView control.
        /// </returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // The flag is cleared before scheduling, so repeated measure passes queue only one
            // update. The update is posted so it runs after this measure pass rather than inside
            // it.
            if(_UpdateViewOnMeasure)
            {
                _UpdateViewOnMeasure = false;
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate (object param)
                    {
                        UpdateView();
                        return null;
                    }), null);
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// Gets or sets whether the control checks on view update whether
        /// control is already measure. This is extremally rare circumstace when for example
        /// the control is not in visual tree yet, but we need to setup the view and end date
        /// for the view. In this case the update is defered until the next Measurement pass.
        /// Set this to False only if you want to measure it yourself during initial display.
        /// </summary>
        [Browsable(false)]
        public bool CheckIsMeasureValidOnUpdateView
        {
            get { return _CheckIsMeasureValidOnUpdateView; }
            set { _CheckIsMeasureValidOnUpdateView = value; }
        }
        private bool _UpdateViewOnMeasure = false;
        private bool _CheckIsMeasureValidOnUpdateView = false;

        /// <summary>
        /// Refreshes view's data.
        /// </summary>
        public void RefreshViewData()
        {
            UpdateView();
        }

        private TimelineViewConnector _Connector = null;
        private CondensedViewConnector _CondensedConnector = null;
        private CondensedViewConnector _ParentViewCondensedConnector = null;
        private void UpdateView()
        {
            // Any existing connector is disconnected first, even if the method then returns early.
            // A deselected view or one without a template is therefore left with no live
            // connector.
            if (_Connector != null)
            {
                _Connector.Disconnect();
                _Connector = null;
            }

            if (_TimelinePanel == null || !IsViewSelected)
                return;

            // Check whether control is already measured, it is valid to measure and its measure is not valid
            // we need to wait till it is measured otherwise we will not know the end date for the view
            // and calendar model will not know which period of data to provide.
            if (_CheckIsMeasureValidOnUpdateView && !IsMeasureValid)
            {
                _UpdateViewOnMeasure = true;
                return;
            }

            if (CalendarModel == null)
            {
                _TimelinePanel.Children.Clear();
                return;
            }

            // The children are cleared before the new connector connects, so items from the
            // previous model or owner do not remain in the panel.
            _TimelinePanel.Children.Clear();
            _Connector = new TimelineViewConnector(CalendarModel, this);
            _Connector.DisplayOwnerKey = this.DisplayedOwnerKey;
            _Connector.Connect();
            UpdateCondensedView();
        }

        private void DisposeCondensedConnector()
        {
            if (_CondensedConnector != null)
                _CondensedConnector.Dispose();
            _CondensedConnector = null;
        }
        private CondensedViewConnector GetCondensedViewConnector()
        {
            // When embedded, the parent's connector is shared and only subscribed to, never
            // disposed here. The cached field keeps the handler from being attached twice.
            if (ParentView != null)
            {
                if (_ParentViewCondensedConnector != null)
                    return _ParentViewCondensedConnector;
                CondensedViewConnector connector = ParentView.CondensedViewConnector;
                if (connector != null)
                    connector.DataChanged += CondensedConnectorDataChanged;
                _ParentViewCondensedConnector = connector;
                return connector;
            }
            else if (_CondensedConnector == null &&
                CalendarModel != null && CondensedViewStartDate != DateTime.MinValue &&
                CondensedViewEndDate != DateTime.MinValue && CondensedViewStartDate < CondensedViewEndDate)
            {
                _CondensedConnector = new CondensedViewConnector(
                    CalendarModel, CondensedViewStartDate, CondensedViewEndDate,
                    this, !string.IsNullOrEmpty(DisplayedOwnerKey));

                _CondensedConnector.DataChanged += CondensedConnectorDataChanged;
            }

            return _CondensedConnector;
        }

        private void CondensedConnectorDataChanged(object sender, EventArgs e)
        {
            CondensedViewConnector connector = GetCondensedViewConnector();
            if (connector == null)
                return;
            UpdateCondensedTimelineData(connector);
        }
        private void UpdateCondensedTimelineData(CondensedViewConnector connector)
        {
            if (_CondensedTimeline != null)
            {
                List<CondensedTimelineItem> data = null;
                // A null owner key maps to the empty-string key. A key with no entry shows an
                // empty list rather than stale items.
                string key = string.IsNullOrEmpty(DisplayedOwnerKey) ? "" : DisplayedOwnerKey;
                if (!connector.Items.TryGetValue(key, out data))
                    data = new List<CondensedTimelineItem>();
                _CondensedTimeline.Items = data;
            }
        }

        private void UpdateCondensedView()
        {
            CondensedViewConnector connector = null;

            // When the strip is hidden or its range is invalid, the handler is detached and the
            // private connector is disposed. With a parent view, the shared connector itself is
            // never disposed.
            if (_CondensedTimeline == null || CondensedViewStartDate == DateTime.MinValue ||
                CondensedViewEndDate == DateTime.MinValue || CondensedViewEndDate < CondensedViewStartDate ||
                CondensedTimelineViewVisibility != System.Windows.Visibility.Visible)
            {
                connector = GetCondensedViewConnector();
                if (connector != null)
                    connector.DataChanged -= CondensedConnectorDataChanged;
                _ParentViewCondensedConnector = null;
                DisposeCondensedConnector();
                return;
            }

            connector = GetCondensedViewConnector();
            if (connector != null)
                UpdateCondensedTimelineData(connector);
        }

        /// <summary>
        /// Occurs when rendered size has changed for the view.
        /// </summary>
        /// <param name="sizeInfo"></param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (sizeInfo.WidthChanged)
            {
                // Recalculate end date for the view
                CoerceValue(ViewEndDateProperty);

                // A view skipped earlier, for example because the width was zero, is built on the
                // first width change.
                if (_Connector == null)// If there was no view initiallized due to 0 width before, initialize it now
                {
                    UpdateView();
                }
            }
            base.OnRenderSizeChanged(sizeInfo);
        }

        #region Mouse Handling

        /// <summary>
        /// Occurs when the mouse right button is pressed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseSelection(e);
            base.OnMouseRightButtonDown(e);
        }
        /// <summary>
        /// Occurs when mouse left button is pressed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseSelection(e);
            base.OnMouseLeftButtonDown(e);
        }

        private void HandleMouseSelection(MouseButtonEventArgs e)
        {
            if (e.OriginalSource is TimelinePanel)
            {
                TimelinePanel panel = e.OriginalSource as TimelinePanel;
                DateTime? position = panel.GetTimeAt(e.GetPosition(panel));

                // A click where the panel maps to no time clears both the selection and the drag
                // anchor.
                if (position == null)
                {
                    _MouseDownDateSelection = null;
                    SetDateSelection(null, null);
                    return;
                }
                else if (e.RightButton == MouseButtonState.Pressed && DateSelectionStart != null && DateSelectionEnd != null &&
                    position >= DateSelectionStart && position <= DateSelectionEnd)
                {
                    return;
                }
                // A click selects one period, starting at the clicked time.
                SetDateSelection(position.Value, position.Value.AddMinutes(PeriodDurationMinutes));
                _MouseDownDateSelection = position;
            }
           
        }
        private DateTime? _MouseDownDateSelection = null;

        /// <summary>
        /// Occurs when mouse button is moving.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && e.OriginalSource is TimelinePanel)
            {
                if (DateSelectionStart != null)
                {
                    TimelinePanel panel = e.OriginalSource as TimelinePanel;
                    DateTime? position = panel.GetTimeAt(e.GetPosition(panel));
                    if (position != null)
                    {
                        DateTime? newFirst, newSecond;
                        // The anchor period stays inside the range in both directions. Dragging
                        // back, the end is the anchor plus one period. Dragging forward, the end
                        // is the pointer plus one period.
                        if (position < _MouseDownDateSelection)
                        {
                            // Going backward
                            newFirst = position;
                            newSecond = _MouseDownDateSelection.Value.AddMinutes(PeriodDurationMinutes);
                        }
                        else
                        {
                            newFirst = _MouseDownDateSelection;
                            newSecond = position.Value.AddMinutes(PeriodDurationMinutes);
                        }
                        SetDateSelection(newFirst, newSecond);
                    }
                }
            }

            base.OnMouseMove(e);
        }

        private void SetDateSelection(DateTime? start, DateTime? end)
        {
            DateSelectionStart = start;
            DateSelectionEnd = end;
        }

        #endregion

        /// <summary>
        /// Occurs when the selection has changed for the owner represented by the calendar view.
        /// </summary>
        /// <param name="selectedElement">The FrameworkElement which represents the calendar view. Usually this would be itself.</param>
        /// <param name="isSelected">A value indicating whether CalendarView is selected or not.</param>
        protected override void OnSelectionChanged(FrameworkElement selectedElement, bool isSelected)
        {
            // Selecting this owner's view clears any date range left from earlier.
            if (isSelected)
                SetDateSelection(null, null);
            base.OnSelectionChanged(selectedElement, isSelected);
        }

        internal void OnViewDeselected()
        {
            IsViewSelected = false;
        }
        internal void OnViewSelected()
        {
            IsViewSelected = true;
        }

        #region Custom Items

        internal void OnCustomItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_Connector != null && _Connector.IsConnected)
                _Connector.OnCustomItemsChanged(e);
        }
        internal void UpdateCustomItem(UIElement element)
        {
            if (_Connector != null && _Connector.IsConnected)
                _Connector.UpdateCustomItem(element);
        }

        #endregion

        #region ItemContainerGenerator

        /// <summary>
        /// Called when Items property has changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            OnCustomItemsChanged(e);
            base.OnItemsChanged(e);
        }

        #endregion

        /// <summary>
        /// Gets the view that represents the Appointment or null.
        /// </summary>
        /// <param name="appointment">Appointment to retrieve view for.</param>
        /// <returns>Appointment view or null if not found.</returns>
        public AppointmentView GetAppointmentView(Appointment appointment)
        {
            // This throws if no template has been applied, because _TimelinePanel is then null.
            foreach (UIElement child in _TimelinePanel.Children)
            {
                AppointmentView appointmentView = child as AppointmentView;
                if (appointmentView != null && appointmentView.Appointment == appointment)
                    return appointmentView;
            }

            return null;
        }

        /// <summary>
        /// Tests client point for any content displayed on the view.
        /// </summary>
        /// <param name="clientPoint">Point client relative to this element to test</param>
        /// <returns><see cref="CalendarHitTestResult"/> that contains information about the visual element displayed at the location specified or <see cref="CalendarHitTestResult.None"/> otherwise if element is not found.</returns>
        public CalendarHitTestResult HitTest(Point clientPoint)
        {
            // Converting to screen coordinates and then into each part's space lets one point be
            // tested against parts that lie at different offsets.
            Point screenPoint = PointToScreen(clientPoint);

            eCalendarView calendarView = eCalendarView.Timeline;
            Rect bounds = new Rect(RenderSize);

            // The parts are tested in order: condensed strip, then ruler, then panel. The first
            // part containing the point wins.
            if (_CondensedTimeline != null)
            {
                Point p = _CondensedTimeline.PointFromScreen(screenPoint);
                Rect cBounds = new Rect(_CondensedTimeline.RenderSize);
                if (cBounds.Contains(p))
                    return new CalendarHitTestResult(calendarView, DisplayedOwnerKey, eCalendarPart.TimelineCondensedView, _CondensedTimeline.GetDateAt(p), null);
            }
            if (_Ruler != null)
            {
                Point p = _Ruler.PointFromScreen(screenPoint);
                Rect cBounds = new Rect(_Ruler.RenderSize);
                if (cBounds.Contains(p))
                    return new CalendarHitTestResult(calendarView, DisplayedOwnerKey, eCalendarPart.TimelineHeader, _Ruler.GetDateAt(p), null);
            }
            if (_TimelinePanel != null)
            {
                Point p = _TimelinePanel.PointFromScreen(screenPoint);
                Rect cBounds = new Rect(_TimelinePanel.RenderSize);
                if (cBounds.Contains(p))
                    return new CalendarHitTestResult(calendarView, DisplayedOwnerKey, eCalendarPart.Item, _TimelinePanel.GetTimeAt(p) ?? this.ViewStartDate, PanelHelpers.GetElementAt(_TimelinePanel, p));
            }

            return CalendarHitTestResult.None;
        }

        #endregion

    }
}
