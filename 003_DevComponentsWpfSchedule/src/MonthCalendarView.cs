using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Month calendar view.
    /// </summary>
    public class MonthCalendarView : CalendarViewSelection
    {
        #region Static Constructor
        static MonthCalendarView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MonthCalendarView), new FrameworkPropertyMetadata(typeof(MonthCalendarView)));
        }
        #endregion

        #region EffectiveStyle

        private static readonly DependencyPropertyKey EffectiveStylePropertyKey =
            DependencyProperty.RegisterReadOnly("EffectiveStyle", typeof(eEffectiveScheduleStyle), typeof(MonthCalendarView),
            new UIPropertyMetadata(eEffectiveScheduleStyle.Office2007, OnEffectiveStyleChanged));

        /// <summary>
        /// Identifies the <see cref="EffectiveStyle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EffectiveStyleProperty = EffectiveStylePropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the effective visual style of the schedule.
        /// </summary>
        /// <remarks>
        /// <para>
        /// <b>Supported-By-DataBinding:</b> Yes.
        /// </para>
        /// </remarks>
        public eEffectiveScheduleStyle EffectiveStyle
        {
            get { return (eEffectiveScheduleStyle)GetValue(EffectiveStyleProperty); }
            internal set { SetValue(EffectiveStylePropertyKey, value); }
        }

        private static void OnEffectiveStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnEffectiveStyleChanged((eEffectiveScheduleStyle)e.OldValue, (eEffectiveScheduleStyle)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="EffectiveStyle"/> property value has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnEffectiveStyleChanged(eEffectiveScheduleStyle oldValue, eEffectiveScheduleStyle newValue)
        { 
        }
        #endregion

        #region DisplaySelection

        private static readonly DependencyPropertyKey DisplaySelectionPropertyKey =
            DependencyProperty.RegisterReadOnly("DisplaySelection", typeof(bool), typeof(MonthCalendarView),
            new UIPropertyMetadata(true, null, OnCoerceDisplaySelection));
        /// <summary>
        /// Identifies <see cref="DisplaySelection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplaySelectionProperty = DisplaySelectionPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets whether selection should be displayed in the view.
        /// </summary>
        /// <remarks>
        /// <para>
        /// <b>Supported-By-DataBinding:</b> Yes.
        /// </para>
        /// </remarks>
        public bool DisplaySelection
        {
            get { return (bool)GetValue(DisplaySelectionProperty); }
            internal set { SetValue(DisplaySelectionPropertyKey, value); }
        }

        private static object OnCoerceDisplaySelection(DependencyObject o, object value)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                return calendarView.OnCoerceDisplaySelection((bool)value);

            return value;
        }

        /// <summary>
        /// Coerces the value of the property before changing.
        /// </summary>
        /// <param name="value">Data to coerce.</param>
        /// <returns>Value of the property it returns if the action is valid.</returns>
        protected virtual bool OnCoerceDisplaySelection(bool value)
        {
            // Selection is shown when no owner key is set; otherwise only while this owner is
            // selected. The incoming value is ignored.
            return string.IsNullOrEmpty(DisplayedOwnerKey) || IsOwnerSelected;
        }

        /// <summary>
        /// Called when IsOwnerSelected property is changed.
        /// </summary>
        protected override void OnIsOwnerSelectedChanged()
        {
            base.OnIsOwnerSelectedChanged();
            // The displayed value depends on IsOwnerSelected, so it has to be coerced again
            // whenever that changes.
            CoerceValue(DisplaySelectionProperty);
        }
        #endregion

        #region CalendarColor

        /// <summary>
        /// Identifies the <see cref="CalendarColor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarColorProperty =
            DependencyProperty.Register("CalendarColor", typeof(eCalendarColor), typeof(MonthCalendarView),
            new FrameworkPropertyMetadata(eCalendarColor.Automatic, OnCalendarColorChanged));

        private static void OnCalendarColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnCalendarColorChanged((eCalendarColor)e.OldValue, (eCalendarColor)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="CalendarColor"/> property has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnCalendarColorChanged(eCalendarColor oldValue, eCalendarColor newValue)
        {
            // Automatic and Blue add no dictionary, so there is nothing to remove for them. For
            // any other color, every merged dictionary is cleared, not only the color one.
            if (oldValue != eCalendarColor.Automatic && oldValue != eCalendarColor.Blue)
            {
                // Remove current color resources
                Resources.MergedDictionaries.Clear();
            }
            if (newValue != eCalendarColor.Automatic && newValue != eCalendarColor.Blue)
            {
                Resources.MergedDictionaries.Add(CalendarView.GetCalendarColorResource(newValue));
            }
        }

        /// <summary>
        /// Gets or sets the calendar color.
        /// </summary>
        /// <remarks>
        /// <para style="color: #FFD85656;"> IMPORTANT NOTE: This property should not be changed directly as it may lead to undesired behavior. Instead, use <see cref="ScheduleColors.ScheduleColorProperty"/> property to
        /// control the color of the calendar display.</para>
        /// </remarks>
        public eCalendarColor CalendarColor
        {
            get { return (eCalendarColor)GetValue(CalendarColorProperty); }
            set { SetValue(CalendarColorProperty, value); }
        }
        #endregion

        #region OwnerName

        /// <summary>
        /// Identifies <see cref="OwnerName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OwnerNameProperty =
            DependencyProperty.Register("OwnerName", typeof(object), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets name associated with the view. It is used with <see cref="OwnerHeaderVisibility"/> property that controls visibility of the name.
        /// </summary>
        public object OwnerName
        {
            get { return GetValue(OwnerNameProperty); }
            set { SetValue(OwnerNameProperty, value); }
        }
        #endregion

        #region OwnerHeaderVisibility

        /// <summary>
        /// Identifies <see cref="OwnerHeaderVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OwnerHeaderVisibilityProperty =
            DependencyProperty.Register("OwnerHeaderVisibility", typeof(Visibility), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Gets or sets the visibility of Owner Header that can be used to display the Owner name when more than one owner is displayed in the view.
        /// </summary>
        public Visibility OwnerHeaderVisibility
        {
            get { return (Visibility)GetValue(OwnerHeaderVisibilityProperty); }
            set { SetValue(OwnerHeaderVisibilityProperty, value); }
        }
        #endregion

        #region DisplayedOwnerKey

        /// <summary>
        /// Identifies <see cref="DisplayedOwnerKey"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayedOwnerKeyProperty =
            DependencyProperty.Register("DisplayedOwnerKey", typeof(string), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(null, OnDisplayedOwnerKeyChanged));

        private static void OnDisplayedOwnerKeyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnDisplayedOwnerKeyChanged((string)e.OldValue, (string)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="DisplayedOwnerKey"/> property changes.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnDisplayedOwnerKeyChanged(string oldValue, string newValue)
        {
            if (_Connector != null)
                _Connector.DisplayOwnerKey = newValue;
            // Update display selection
            CoerceValue(DisplaySelectionProperty);
        }

        /// <summary>
        /// Gets or sets the calendar Owner that this view will display data for. Calendar appointments and other items can be
        /// assigned to a calendar Owner and then views can be filtered to display only items assigned to specific Owners.
        /// </summary>
        public string DisplayedOwnerKey
        {
            get { return (string)GetValue(DisplayedOwnerKeyProperty); }
            set { SetValue(DisplayedOwnerKeyProperty, value); }
        }
        #endregion

        #region IsViewSelected

        private static readonly DependencyPropertyKey IsViewSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsViewSelected", typeof(bool), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(true, OnIsViewSelectedChanged));

        /// <summary>
        /// Identifies <see cref="IsViewSelected"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsViewSelectedProperty = IsViewSelectedPropertyKey.DependencyProperty;

        private static void OnIsViewSelectedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnIsViewSelectedChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="IsViewSelected"/> property changes.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnIsViewSelectedChanged(bool oldValue, bool newValue)
        {
            UpdateView();
        }

        /// <summary>
        /// Gets whether current view is selected one.
        /// </summary>
        public bool IsViewSelected
        {
            get { return (bool)GetValue(IsViewSelectedProperty); }
            internal set { SetValue(IsViewSelectedPropertyKey, value); }
        }

        #endregion

        #region ParentView

        private static readonly DependencyPropertyKey ParentViewPropertyKey =
            DependencyProperty.RegisterReadOnly("ParentView", typeof(CalendarView), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies <see cref="ParentView"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ParentViewProperty = ParentViewPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets the parent CalendarView.
        /// </summary>
        public CalendarView ParentView
        {
            get { return (CalendarView)GetValue(ParentViewProperty); }
            internal set { SetValue(ParentViewPropertyKey, value); }
        }
        #endregion

        #region CalendarContextMenu

        /// <summary>
        /// Identifies <see cref="CalendarContextMenu"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarContextMenuProperty =
            DependencyProperty.Register("CalendarContextMenu", typeof(ContextMenu), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets context menu that is displayed when day in the calendar is right-clicked.
        /// </summary>
        /// <remarks>
        /// <para>
        /// <b>Supported-By-DataBinding:</b> Yes.
        /// </para>
        /// </remarks>
        public ContextMenu CalendarContextMenu
        {
            get { return (ContextMenu)GetValue(CalendarContextMenuProperty); }
            set { SetValue(CalendarContextMenuProperty, value); }
        }
        #endregion

        #region CalendarModel

        /// <summary>
        /// Identifies <see cref="CalendarModel"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarModelProperty =
            DependencyProperty.Register("CalendarModel", typeof(CalendarModel), typeof(MonthCalendarView),
            new FrameworkPropertyMetadata(null, OnCalendarModelChanged));

        private static void OnCalendarModelChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnCalendarModelChanged((CalendarModel)e.OldValue, (CalendarModel)e.NewValue);
        }

        /// <summary>
        /// Called when <see name="CalendarModel"/> property has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnCalendarModelChanged(CalendarModel oldValue, CalendarModel newValue)
        {
            UpdateView();
        }

        /// <summary>
        /// Gets or sets the CalendarModel instance that holds all the data for the calendar. CalendarModel object should exist
        /// once in the lifespan of your application and all calendar views should share the same instance of the model.
        /// </summary>
        public CalendarModel CalendarModel
        {
            get { return (CalendarModel)GetValue(CalendarModelProperty); }
            set { SetValue(CalendarModelProperty, value); }
        }
        #endregion

        #region DateSelectionStart

        /// <summary>
        /// Identifies <see cref="DateSelectionStart"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof(DateTime?), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(null, OnDateSelectionStartChanged));

        private static void OnDateSelectionStartChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnDateSelectionStartChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="DateSelectionStart"/> property value changes.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnDateSelectionStartChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }

        /// <summary>
        /// Gets or sets the start date of the selection.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            get { return (DateTime?)GetValue(DateSelectionStartProperty); }
            set { SetValue(DateSelectionStartProperty, value); }
        }
        #endregion

        #region DateSelectionEnd

        /// <summary>
        /// Identifies <see cref="DateSelectionEnd"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof(DateTime?), typeof(MonthCalendarView),
                new FrameworkPropertyMetadata(null, OnDateSelectionEndChanged));

        private static void OnDateSelectionEndChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnDateSelectionEndChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="DateSelectionEndProperty"/> property has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnDateSelectionEndChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }

        /// <summary>
        /// Gets or sets the end date of the selection.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            get { return (DateTime?)GetValue(DateSelectionEndProperty); }
            set { SetValue(DateSelectionEndProperty, value); }
        }
        #endregion

        #region CornerRadius

        /// <summary>
        /// Identifies <see cref="CornerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(MonthCalendarView),
            new FrameworkPropertyMetadata(new CornerRadius()));

        /// <summary>
        /// Gets or sets the corner radius of the month calendar view.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        #endregion

        #region StartDate

        /// <summary>
        /// Identifies the <see cref="StartDate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime), typeof(MonthCalendarView),
            new FrameworkPropertyMetadata(DateTime.MinValue, OnStartDateChanged, OnCoerceStartDate));

        private static object OnCoerceStartDate(DependencyObject o, object value)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                return calendarView.OnCoerceStartDate((DateTime)value);
            return value;
        }

        private static void OnStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="StartDate"/> property value needs coercion.
        /// </summary>
        /// <param name="value">Data to coerce.</param>
        /// <returns>Coerced data value.</returns>
        protected virtual DateTime OnCoerceStartDate(DateTime value)
        {
            // DateTime.MinValue is the "not set" marker and passes through unchanged. Any other
            // value loses its time of day.
            if (value != DateTime.MinValue)
            {
                value = value.Date;
            }
            return value;
        }

        /// <summary>
        /// Called when StartDate property value has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // We don't want the control to check dates if the one was
            // modified along with EndDate and the diference is too big.
            // If both dates will be valid then we will handle change in OnEndDateChanged
            if (Math.Abs(newValue.Subtract(EndDate).TotalDays) > 31)
                return;
            UpdateView();
        }

        /// <summary>
        /// Gets or sets the time schedule start date.
        /// </summary>
        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }
        #endregion

        #region EndDate

        /// <summary>
        /// Identifies the <see cref="EndDate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(MonthCalendarView),
            new FrameworkPropertyMetadata(DateTime.MinValue, OnEndDateChanged, OnCoerceEndDate));

        private static object OnCoerceEndDate(DependencyObject o, object value)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                return calendarView.OnCoerceEndDate((DateTime)value);
            return value;
        }

        private static void OnEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            MonthCalendarView calendarView = o as MonthCalendarView;
            if (calendarView != null)
                calendarView.OnEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }

        /// <summary>
        /// Called when <see cref="EndDate"/> property value needs to be coerced.
        /// </summary>
        /// <param name="value">Data to coerce.</param>
        /// <returns>Coerced data.</returns>
        protected virtual DateTime OnCoerceEndDate(DateTime value)
        {
            // Same rule as StartDate: MinValue means unset, and other values are cut to the date.
            if (value != DateTime.MinValue)
            {
                value = value.Date;
            }
            return value;
        }

        /// <summary>
        /// Called when EndDate property value has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnEndDateChanged(DateTime oldValue, DateTime newValue)
        {
            UpdateView();
        }

        /// <summary>
        /// Gets or sets the time schedule end date.
        /// </summary>
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }

        #endregion

        private Grid _WeekGrid;
        private MonthWeekPartHeader _DaysHeader;
        private ModelMonthViewConnector _Connector;
        private List<MonthWeekPart> _WeekParts = new List<MonthWeekPart>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthCalendarView"/> class.
        /// </summary>
        public MonthCalendarView()
        {
            // A weak handler, so the static visual style event does not keep this view alive.
            ScheduleColors.VisualStyleChanged.AddHandler(new WeakEventHandler<EventArgs>(HandleVisualStyleChanged));
            EffectiveStyle = ScheduleColors.EffectiveStyle;
        }

        private void HandleVisualStyleChanged(object sender, EventArgs e)
        {
            EffectiveStyle = ScheduleColors.EffectiveStyle;
        }
        /// <summary>
        /// Involked when ApplyTemplate is called.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Parts from the old template grid are removed before the new grid is taken.
            // The list is emptied too, so UpdateView builds rows and parts in the new grid. The
            // connector is disconnected first, while it can still clear the old parts.
            if (_WeekGrid != null && _WeekParts.Count > 0)
            {
                if (_Connector != null)
                {
                    _Connector.Disconnect();
                    _Connector = null;
                }
                foreach (MonthWeekPart part in _WeekParts)
                {
                    _WeekGrid.Children.Remove(part);
                    part.MonthCalendarView = null;
                }
                _WeekParts.Clear();
            }
            _WeekGrid = GetTemplateChild("PART_WeekViewGrid") as Grid;
            _DaysHeader = GetTemplateChild("PART_Days") as MonthWeekPartHeader;
            UpdateView();
            base.OnApplyTemplate();
        }

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
        /// </summary>
        /// <param name="arrangeBounds">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>
        /// The actual size that is used after the element is arranged in layout.
        /// </returns>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size finalSize = base.ArrangeOverride(arrangeBounds);
            // The days header is shifted by the width of the first week's side bar, so the day
            // names line up over the day columns. The 1 pixel is taken off so the borders overlap.
            if (_DaysHeader != null && _WeekParts.Count > 0 && _WeekParts[0].SideBar != null)
            {
                if (_WeekParts[0].SideBar.Visibility != Visibility.Collapsed)
                    _DaysHeader.Margin = new Thickness(_WeekParts[0].SideBar.RenderSize.Width - 1, 0, 0, 0);
                else _DaysHeader.Margin = new Thickness();
            }

            return finalSize;
        }

        /// <summary>
        /// Refreshes the view data.
        /// </summary>
        /// <remarks>
        /// Normally view detects any change in the appointment model and automatically refreshes layout, however in some
        /// scenarios your code may need to explicitly refresh the view and do all the recalculations for the layout.
        /// </remarks>
        public void RefreshViewData()
        {
            UpdateView();
        }

        private void UpdateView()
        {
            DateTime startDate = this.StartDate;
            DateTime endDate = this.EndDate;

            if (_Connector != null)
            {
                _Connector.Disconnect();
                _Connector = null;
            }

            // The connector is always dropped first, so a deselected view or a reversed range is
            // left with no connector and shows no model data until the next rebuild.
            if (IsViewSelected == false || startDate > endDate)
                return;

            UpdateDaysHeader();

            // Check if no date range has been defined
            if (startDate == DateTime.MinValue && endDate == DateTime.MinValue)
            {
                startDate = System.DateTime.Today.Date;
                endDate = startDate.AddMonths(1);
            }

            // This runs after the days header is refreshed, so the header still shows day names
            // when the grid, the model or a date is missing.
            if (_WeekGrid == null || startDate == DateTime.MinValue || endDate == DateTime.MinValue || CalendarModel == null || endDate < startDate)
                return;

            // Extends the view up to the full weeks
            endDate = DateHelper.GetEndOfWeek(endDate, DateHelper.GetLastDayOfWeek());
            startDate = DateHelper.GetDateForDayOfWeek(startDate, DateHelper.GetFirstDayOfWeek());

            // Weeks spanned by the widened range, at least 1. Example: a range widened to run from
            // a Sunday to the Saturday 34 days later gives 34 / 7 = 4.86, rounded up to 5 rows.
            int weeksToDisplay = (int)Math.Max(Math.Ceiling(endDate.Subtract(startDate).TotalDays / 7), (double)1);

            // Setup the view
            if (_WeekParts.Count != weeksToDisplay)
            {
                _WeekGrid.RowDefinitions.Clear();
                // One row more than there are weeks, because row 0 is kept for the days header and
                // week parts start at row 1.
                for (int i = 0; i <= weeksToDisplay; i++)
                {
                    RowDefinition definition = new RowDefinition();
                    _WeekGrid.RowDefinitions.Add(definition);
                }
                _WeekGrid.RowDefinitions[0].Height = GridLength.Auto;

                // Adjust number of parts
                if (_WeekParts.Count > weeksToDisplay)
                {
                    // Surplus parts are removed from the end. Each is detached from this view, and
                    // its ContextMenu binding is cleared before it leaves the grid.
                    while (_WeekParts.Count > weeksToDisplay)
                    {
                        MonthWeekPart part = _WeekParts[_WeekParts.Count - 1];
                        _WeekParts.Remove(part);
                        part.MonthCalendarView = null;
                        BindingOperations.ClearBinding(part, ContextMenuProperty);
                        if (_WeekGrid.Children.Contains(part)) _WeekGrid.Children.Remove(part);
                    }
                }
                else
                {
                    while (weeksToDisplay > _WeekParts.Count)
                    {
                        MonthWeekPart part = CreateMonthWeekPart();
                        _WeekParts.Add(part);
                        _WeekGrid.Children.Add(part);
                        part.MonthCalendarView = this;
                        // Count is read after the Add, so the first part lands in row 1 and row 0
                        // stays free for the header.
                        Grid.SetRow(part, _WeekParts.Count);
                        Grid.SetColumn(part, 0);
                    }
                }
            }

            // Assign weeks start dats
            DateTime weekDate = startDate;
            foreach (MonthWeekPart part in _WeekParts)
            {
                part.FirstDayOfWeek = weekDate;
                weekDate = weekDate.AddDays(7);
            }

            // A new connector is made on every rebuild that gets this far, using the current model
            // and owner key. The old one was disconnected above.
            _Connector = new ModelMonthViewConnector(this.CalendarModel, this);
            _Connector.DisplayOwnerKey = DisplayedOwnerKey;
            _Connector.Connect();
        }

        internal void OnCustomItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_Connector != null && _Connector.IsConnected)
                _Connector.OnCustomItemsChanged(e);
        }

        /// <summary>
        /// Called when Items property has changed or Items collection has been modified.
        /// </summary>
        /// <param name="e">The NotifyCollectionChangedEventArgs instance containing the event data.</param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            OnCustomItemsChanged(e);
            base.OnItemsChanged(e);
        }

        internal void OnViewDeselected()
        {
            IsViewSelected = false;
        }

        internal void OnViewSelected()
        {
            IsViewSelected = true;
        }

        internal void UpdateCustomItem(UIElement element)
        {
            if (_Connector != null && _Connector.IsConnected)
                _Connector.UpdateCustomItem(element);
        }


        /// <summary>
        /// Called when the Appointment has changed its properties that indicate change of the appointment time.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleItemTimeChanged(RoutedEventArgs e)
        {
            // When the item is already handled or the view has no items, it passes straight to the
            // base handler.
            if (!e.Handled && HasItems)
            {
                UIElement element = e.Source as UIElement;
                if (element != null && _Connector != null && _Connector.IsConnected)
                {
                    _Connector.UpdateCustomItem(element);
                    e.Handled = true;
                }
            }
            base.OnHandleItemTimeChanged(e);
        }

        private void UpdateDaysHeader()
        {
            if (_DaysHeader == null) return;
            DayOfWeek day = DateHelper.GetFirstDayOfWeek();
            // Day names come from the active culture, starting at the configured first day of week
            // and stepping one day at a time for seven cells.
            _DaysHeader.Day1Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
            day = DateHelper.GetNextDay(day);
            _DaysHeader.Day2Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
            day = DateHelper.GetNextDay(day);
            _DaysHeader.Day3Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
            day = DateHelper.GetNextDay(day);
            _DaysHeader.Day4Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
            day = DateHelper.GetNextDay(day);
            _DaysHeader.Day5Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
            day = DateHelper.GetNextDay(day);
            _DaysHeader.Day6Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
            day = DateHelper.GetNextDay(day);
            _DaysHeader.Day7Content = ScheduleSettings.GetActiveCulture().DateTimeFormat.GetDayName(day);
        }

        /// <summary>
        /// Each part binds one way to this view's selection, context menu and display flag, so
        /// parts follow the view and never write back to it.
        /// </summary>
        private MonthWeekPart CreateMonthWeekPart()
        {
            MonthWeekPart part = new MonthWeekPart();
            part.SetResourceReference(FrameworkElement.StyleProperty, new ComponentResourceKey(typeof(MonthWeekPart), "MonthWeekPartStyle"));
            Binding b = new Binding("DateSelectionStart");
            b.Source = this;
            b.Mode = BindingMode.OneWay;
            part.SetBinding(MonthWeekPart.DateSelectionStartProperty, b);

            b = new Binding("DateSelectionEnd");
            b.Source = this;
            b.Mode = BindingMode.OneWay;
            part.SetBinding(MonthWeekPart.DateSelectionEndProperty, b);

            b = new Binding("CalendarContextMenu");
            b.Source = this;
            b.Mode = BindingMode.OneWay;
            part.SetBinding(FrameworkElement.ContextMenuProperty, b);

            b = new Binding("DisplaySelection");
            b.Source = this;
            b.Mode = BindingMode.OneWay;
            part.SetBinding(MonthWeekPart.DisplaySelectionProperty, b);

            return part;
        }

        internal List<MonthWeekPart> WeekParts
        {
            get { return _WeekParts; }
        }

        private bool _UpdatingSelection = false;
        private DateTime? _DragAnchor;
        /// <summary>
        /// Called when selection has changed.
        /// </summary>
        /// <param name="selectedElement">Element that as selected/unselected.</param>
        /// <param name="isSelected"></param>
        protected override void OnSelectionChanged(FrameworkElement selectedElement, bool isSelected)
        {
            #region Selection of multi-slot appointments
            // We onto select all appointment and daya slots that make up for that appointment if appointment is multi-slot one being selected
            if (!_UpdatingSelection)
            {
                _UpdatingSelection = true;
                try
                {
                    // Selecting any element clears the date selection, so days and appointments
                    // are never selected at the same time.
                    if (isSelected)
                        SetDateSelection(null, null);

                    if (selectedElement is AppointmentView)
                    {
                        AppointmentView av = selectedElement as AppointmentView;
                        // An appointment that starts or ends outside this part is drawn in other
                        // week parts too. Those pieces get the same selection state, with
                        // multi-selection enabled just for this loop.
                        if (av.StartTimeInView == false || av.EndTimeInView == false)
                        {
                            MultiSelectionEnabled = true;

                            // Loop through other panels
                            foreach (MonthWeekPart part in _WeekParts)
                            {
                                foreach (object o in part.Children)
                                {
                                    AppointmentView appView = o as AppointmentView;
                                    if (appView == null || appView == av) continue;
                                    if (appView.Appointment == av.Appointment)
                                    {
                                        // Select
                                        appView.IsSelected = isSelected;
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Multi-selection is switched off again even if selecting a sibling throws.
                    MultiSelectionEnabled = false;
                    _UpdatingSelection = false;
                }
            }
            #endregion

            base.OnSelectionChanged(selectedElement, isSelected);
        }

        private void SetDateSelection(DateTime? start, DateTime? end)
        {
            DateSelectionStart = start;
            DateSelectionEnd = end;
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseSelection(e);
            base.OnMouseRightButtonDown(e);
        }

        /// <summary>
        /// Called when left mouse button is pressed.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseSelection(e);
            base.OnMouseLeftButtonDown(e);
        }

        private void HandleMouseSelection(MouseButtonEventArgs e)
        {
            // Handle single day selection
            if (e.OriginalSource is MonthWeekPart)
            {
                MonthWeekPart part = e.OriginalSource as MonthWeekPart;
                DateTime? date = part.GetDateAt(e.GetPosition(part));
                // A click inside a week part that hits no day clears the date selection.
                if (!date.HasValue)
                {
                    SetDateSelection(null, null);
                    return;
                }

                if (e.RightButton == MouseButtonState.Pressed)
                {
                    // Lets see if we are right clicking on the existing date selection
                    // and not changing it.
                    if (DateSelectionStart != null && DateSelectionEnd != null &&
                        !(date.Value < DateSelectionStart.Value) && !(date.Value > DateSelectionEnd.Value))
                        return;
                }
                _DragAnchor = date.Value;
                SetDateSelection(date.Value, date.Value);
                return;
            }
            // Only the Office2013 style lets a left click on a day header select that day.
            if (EffectiveStyle == eEffectiveScheduleStyle.Office2013 && e.LeftButton == MouseButtonState.Pressed)
            {
                CalendarHitTestResult result = HitTest(e.GetPosition(this));
                if (result.Part == eCalendarPart.MonthViewDayHeader)
                {
                    // To support day selection when clicked on the header we will select the day
                    DateTime day = result.DateTime;
                    SetDateSelection(day, day);
                }
            }
        }

        /// <summary>
        /// Provides handling for the MouseMove event. 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && e.OriginalSource is MonthWeekPart)
            {
                DateTime? start = DateSelectionStart;
                if (start != null)
                {
                    if (_DragAnchor.HasValue && _DragAnchor == DateSelectionEnd) start = _DragAnchor;
                    // Handle drag selection
                    MonthWeekPart part = e.OriginalSource as MonthWeekPart;
                    DateTime? date = part.GetDateAt(e.GetPosition(part));
                    if (date != null)
                    {
                        // Dragging before the anchor puts the anchor at the end. The anchor is
                        // the day where the drag began, kept across backward drags.
                        if (date.Value < start.Value)
                            SetDateSelection(date, start);
                        else
                            SetDateSelection(start, date);
                    }
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Gets the view that represents provided appointment.
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns></returns>
        public AppointmentView GetAppointmentView(Appointment appointment)
        {
            foreach (MonthWeekPart part in _WeekParts)
            {
                foreach (object o in part.Children)
                {
                    AppointmentView av = o as AppointmentView;
                    if (av == null) continue;
                    if (av.Appointment == appointment) return av;
                }
            }

            return null;
        }

        internal void UpdateCurrentTimeMarker()
        {
            if (_WeekGrid != null && _WeekParts.Count > 0)
            {
                foreach (MonthWeekPart part in _WeekParts)
                {
                    part.UpdateCurrentTimeMarker();
                }
            }
        }

        internal void InvalidateMonthDaysVisual()
        {
            foreach (MonthWeekPart part in _WeekParts)
            {
                part.UpdateDayHeader();
                part.InvalidateVisual();
            }
        }

        /// <summary>
        /// Gets the information regarding the element at specified coordinates.
        /// </summary>
        /// <param name="clientPoint">Point relative to control's client coordinates.</param>
        /// <returns>An instance if <see cref="CalendarHitTestResult"/> that decribes the element.</returns>
        public CalendarHitTestResult HitTest(Point clientPoint)
        {
            // Points are compared in screen coordinates, so each child can map the point into its
            // own space.
            Point screen = PointToScreen(clientPoint);
            // The week start is worked out again from StartDate so the result lines up with the
            // rows built in UpdateView.
            DateTime weekStart = DateHelper.GetDateForDayOfWeek(this.StartDate, DateHelper.GetFirstDayOfWeek());
            if (_DaysHeader != null)
            {
                // Check days header
                Point p = _DaysHeader.PointFromScreen(screen);
                Rect pb = new Rect(_DaysHeader.RenderSize);
                if (pb.Contains(p))
                {
                    if (_DaysHeader.DaysPanel != null)
                    {
                        UIElement element = PanelHelpers.GetElementAt(_DaysHeader.DaysPanel, p);
                        if (element != null)
                            return new CalendarHitTestResult(eCalendarView.Month, DisplayedOwnerKey,
                                                                eCalendarPart.MonthViewHeader,
                                                                weekStart.Date.AddDays(_DaysHeader.DaysPanel.Children.IndexOf(element)),
                                                                null);
                    }
                    // A point on the header that misses every day cell reports the header with
                    // StartDate.
                    return new CalendarHitTestResult(eCalendarView.Month, DisplayedOwnerKey,
                                                                 eCalendarPart.MonthViewHeader,
                                                                 StartDate, null);
                }
            }

            foreach (MonthWeekPart part in _WeekParts)
            {
                Point p = part.PointFromScreen(screen);
                Rect pb = new Rect(part.RenderSize);
                if (pb.Contains(p))
                {
                    if (part.SideBar != null && part.SideBar.Visibility != Visibility.Collapsed)
                    {
                        Point sidebar = part.SideBar.PointFromScreen(screen);
                        Rect sidebarBounds = new Rect(part.SideBar.RenderSize);
                        if (sidebarBounds.Contains(sidebar))
                        {
                            return new CalendarHitTestResult(eCalendarView.Month, DisplayedOwnerKey,
                                                             eCalendarPart.MonthViewWeekRuler,
                                                             weekStart.AddDays(7 * _WeekParts.IndexOf(part)), null);
                        }
                    }

                    if (part.Header != null)
                    {
                        Point header = part.Header.PointFromScreen(screen);
                        Rect daysBounds = new Rect(part.Header.RenderSize);
                        if (daysBounds.Contains(header))
                        {
                            DateTime day = this.StartDate;
                            if (part.Header.DaysPanel != null)
                            {
                                UIElement element = PanelHelpers.GetElementAt(part.Header.DaysPanel, header);
                                if (element != null)
                                    day = weekStart.AddDays(7 * _WeekParts.IndexOf(part)).AddDays(part.Header.DaysPanel.Children.IndexOf(element));
                            }
                            return new CalendarHitTestResult(eCalendarView.Month, DisplayedOwnerKey,
                                                             eCalendarPart.MonthViewDayHeader,
                                                             day, null);
                        }
                    }

                    DateTime? date = part.GetDateAt(p);
                    // StartDate is used when the point misses every day cell in the part.
                    DateTime time = this.StartDate;
                    if (date.HasValue) time = date.Value;
                    UIElement element2 = PanelHelpers.GetElementAt(part, p);
                    return new CalendarHitTestResult(eCalendarView.Month, DisplayedOwnerKey,
                                                     eCalendarPart.AppointmentsPanel,
                                                     time, element2);
                }
            }

            // A point outside the header and every week part hits nothing.
            return CalendarHitTestResult.None;
        }
    }
}
