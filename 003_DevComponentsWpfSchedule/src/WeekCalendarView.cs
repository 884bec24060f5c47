using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents week view calendar that is used by CalendarView component.
    /// </summary>
    public class WeekCalendarView : CalendarViewSelection
    {
        #region Constructor
        /// <summary>
        /// Creates new instance of WeekCalendarView.
        /// </summary>
        static WeekCalendarView()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WeekCalendarView),
                new FrameworkPropertyMetadata(typeof(WeekCalendarView)));
        }

        /// <summary>
        /// Force Static constructor for WeekCalendarView control to be called.
        /// </summary>
        public static void StaticInit()
        {
            // Reading a static field of this type is enough to make the runtime run the static
            // constructor, so the default style key is registered before any instance is created.
            // The hash code itself is discarded.
            WeekCalendarView.AllDayScrollChangedEvent.GetHashCode();
        }
        private List<HourViewPanel> _HourViewPanels = new List<HourViewPanel>();
        /// <summary>
        /// Until StartDate and EndDate are set, the view shows seven consecutive days starting
        /// today. Both dates default to DateTime.MinValue, which UpdateDisplayedDates treats as
        /// unset.
        /// </summary>
        public WeekCalendarView()
        {
            ObservableCollection<DateTime> dates = new ObservableCollection<DateTime>();
            DateTime date = DateTime.Today;
            for (int i = 0; i < 7; i++)
            {
                dates.Add(date);
                date = date.AddDays(1);
            }
            this.DisplayedDates = dates;
        }
        #endregion
        #region Dependency Properties

        #region IsDayView
        /// <summary>
        /// Identifies the day view mode. When true DayView mode is enabled.
        /// </summary>
        public static readonly DependencyProperty IsDayViewProperty =
            DependencyProperty.Register("IsDayView", typeof(bool), typeof(WeekCalendarView),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets whether the DayView mode is enabled.
        /// </summary>
        public bool IsDayView
        {
            get { return (bool)GetValue(IsDayViewProperty); }
            set { SetValue(IsDayViewProperty, value); }
        }
        #endregion

        #region AllDayPanelVisibility
        /// <summary>
        /// Identifies the AllDayPanelVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty AllDayPanelVisibilityProperty =
            DependencyProperty.Register("AllDayPanelVisibility", typeof(Visibility), typeof(WeekCalendarView),
            new UIPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets or sets whether the AllDay appointments panel is visible.
        /// </summary>
        public Visibility AllDayPanelVisibility
        {
            get { return (Visibility)GetValue(AllDayPanelVisibilityProperty); }
            set { SetValue(AllDayPanelVisibilityProperty, value); }
        }
        #endregion

        #region CurrentTimeMarkerVisibility
        /// <summary>
        /// Identifies the CurrentTimeMarkerVisibility dependency property.
        /// </summary>
        public static readonly DependencyProperty CurrentTimeMarkerVisibilityProperty =
            DependencyProperty.Register("CurrentTimeMarkerVisibility", typeof(Visibility), typeof(WeekCalendarView),
            new UIPropertyMetadata(Visibility.Collapsed, new PropertyChangedCallback(OnCurrentTimeMarkerVisibilityChanged)));
        private static void OnCurrentTimeMarkerVisibilityChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnCurrentTimeMarkerVisibilityChanged((Visibility)e.OldValue, (Visibility)e.NewValue);
        }
        /// <summary>
        /// Called when CurrentTimeMarkerVisibility dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnCurrentTimeMarkerVisibilityChanged(Visibility oldValue, Visibility newValue)
        {

        }

        /// <summary>
        /// Gets or sets whether the current time marker is visible in the AllDay time ruler.
        /// </summary>
        public Visibility CurrentTimeMarkerVisibility
        {
            get { return (Visibility)GetValue(CurrentTimeMarkerVisibilityProperty); }
            set { SetValue(CurrentTimeMarkerVisibilityProperty, value); }
        }
        #endregion

        #region DisplaySelection
        private static readonly DependencyPropertyKey DisplaySelectionPropertyKey =
            DependencyProperty.RegisterReadOnly("DisplaySelection", typeof(bool), typeof(WeekCalendarView),
            new UIPropertyMetadata(true, null, new CoerceValueCallback(OnCoerceDisplaySelection)));
        /// <summary>
        /// Identifies the DisplaySelection dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplaySelectionProperty = DisplaySelectionPropertyKey.DependencyProperty;

        private static object OnCoerceDisplaySelection(DependencyObject o, object value)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                return view.OnCoerceDisplaySelection((bool)value);
            return value;
        }
        /// <summary>
        /// Coerces DisplaySelection value.
        /// </summary>
        /// <param name="value">New value.</param>
        /// <returns>Coerced value.</returns>
        protected virtual bool OnCoerceDisplaySelection(bool value)
        {
            // The incoming value is ignored. Selection shows when there is no owner filter, or
            // when this owner is the selected one. Anything that changes those inputs must call
            // CoerceValue again.
            return string.IsNullOrEmpty(this.DisplayedOwnerKey) || this.IsOwnerSelected;
        }

        /// <summary>
        /// Called when IsOwnerSelected property has changed.
        /// </summary>
        protected override void OnIsOwnerSelectedChanged()
        {
            base.OnIsOwnerSelectedChanged();
            CoerceValue(DisplaySelectionProperty);
        }


        /// <summary>
        /// Gets whether the selection should be displayed in the calendar.
        /// If DisplayedOwnerKey property is non empty calendar will hide selection
        /// if current owner is different.
        /// </summary>
        public bool DisplaySelection
        {
            get { return (bool)GetValue(DisplaySelectionProperty); }
            internal set { SetValue(DisplaySelectionPropertyKey, value); }
        }
        #endregion

        #region MaximumAllDayPanelHeight
        /// <summary>
        /// Identifies the MaximumAllDayPanelHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximumAllDayPanelHeightProperty =
            DependencyProperty.Register("MaximumAllDayPanelHeight", typeof(double), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(120d));

        /// <summary>
        /// Gets or sets the maximum size of the AllDay panel.
        /// </summary>
        public double MaximumAllDayPanelHeight
        {
            get { return (double)GetValue(MaximumAllDayPanelHeightProperty); }
            set { SetValue(MaximumAllDayPanelHeightProperty, value); }
        }
        #endregion

        #region CalendarColor
        private static void OnCalendarColorChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnCalendarColorChanged((eCalendarColor)e.OldValue, (eCalendarColor)e.NewValue);
        }
        /// <summary>
        /// Called when CalendarColor dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnCalendarColorChanged(eCalendarColor oldValue, eCalendarColor newValue)
        {
            // Automatic and Blue add no dictionary of their own. Any other previous color is
            // removed by clearing every merged dictionary in Resources, not only the color one.
            if(oldValue != eCalendarColor.Automatic && oldValue != eCalendarColor.Blue)
                Resources.MergedDictionaries.Clear();
            if(newValue != eCalendarColor.Automatic && newValue != eCalendarColor.Blue)
                Resources.MergedDictionaries.Add(CalendarView.GetCalendarColorResource(newValue));
        }

        /// <summary>
        /// Gets or sets the styled color of the calendar. Calendar color is supported only on Office2007, Blend, and VisualStudio theme and by building WPF Sample Suite
        /// sample framework from source code. If you do not build sample framework from source by default the ColorScheme has not effect on the calendar.
        /// </summary>
        public eCalendarColor CalendarColor
        {
            get { return (eCalendarColor)GetValue(CalendarColorProperty); }
            set { SetValue(CalendarColorProperty, value); }
        }

        /// <summary>
        /// Identifies the CalendarColor dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarColorProperty =
            DependencyProperty.Register("CalendarColor", typeof(eCalendarColor), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(eCalendarColor.Automatic, OnCalendarColorChanged));
        #endregion

        #region OwnerName
        /// <summary>
        /// Identifies the OwnerName dependency property.
        /// </summary>
        public static readonly DependencyProperty OwnerNameProperty =
            DependencyProperty.Register("OwnerName", typeof(object), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the name for calendar and does calendar filtering by owner (CalendarResource) name.
        /// </summary>
        public object OwnerName
        {
            get { return GetValue(OwnerNameProperty); }
            set { SetValue(OwnerNameProperty, value); }
        }
        #endregion

        #region DisplayedOwnerKey
        private static void OnDisplayedOwnerKeyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnDisplayedOwnerKeyChanged((string)e.OldValue, (string)e.NewValue);
        }
        /// <summary>
        /// Called when DisplayedOwnerKey dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDisplayedOwnerKeyChanged(string oldValue, string newValue)
        {
            // The live connector gets the new owner key directly. If none is connected,
            // UpdateDayView passes the key when it connects.
            if (_Connector != null)
                _Connector.DisplayOwnerKey = newValue;
            CoerceValue(DisplaySelectionProperty);
        }

        /// <summary>
        /// Identifies the DisplayedOwnerKey dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayedOwnerKeyProperty =
            DependencyProperty.Register("DisplayedOwnerKey", typeof(string), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDisplayedOwnerKeyChanged)));

        /// <summary>
        /// Gets or sets the key of the owner (CalendarResource) for which sub-calendar is displayed.
        /// </summary>
        public string DisplayedOwnerKey
        {
            get { return (string)GetValue(DisplayedOwnerKeyProperty); }
            set { SetValue(DisplayedOwnerKeyProperty, value); }
        }
        #endregion

        #region VerticalScrollBarVisibility
        /// <summary>
        /// Identifies the VerticalScrollBarVisibility dependency property
        /// </summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            DependencyProperty.Register("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(WeekCalendarView),
                new FrameworkPropertyMetadata(ScrollBarVisibility.Visible));

        /// <summary>
        /// Gets or sets the Vertical scrollbar visibility. Default value is ScrollBarVisibility.Visible.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }
        #endregion

        #region OwnerHeaderVisibility
        /// <summary>
        /// Identifies the OwnerHeaderVisibility dependency property
        /// </summary>
        public static readonly DependencyProperty OwnerHeaderVisibilityProperty =
            DependencyProperty.Register("OwnerHeaderVisibility", typeof(Visibility), typeof(WeekCalendarView),
                new FrameworkPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Gets or sets owner header visibiltiy.
        /// </summary>
        public Visibility OwnerHeaderVisibility
        {
            get { return (Visibility)GetValue(OwnerHeaderVisibilityProperty); }
            set { SetValue(OwnerHeaderVisibilityProperty, value); }
        }
        #endregion

        #region TimeRulerVisibility
        /// <summary>
        /// Identifies the TimeRulerVisibility dependency property
        /// </summary>
        public static readonly DependencyProperty TimeRulerVisibilityProperty =
            DependencyProperty.Register("TimeRulerVisibility", typeof(Visibility), typeof(WeekCalendarView),
                new UIPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets or sets the visibility of time ruler.
        /// </summary>
        public Visibility TimeRulerVisibility
        {
            get { return (Visibility)GetValue(TimeRulerVisibilityProperty); }
            set { SetValue(TimeRulerVisibilityProperty, value); }
        }
        #endregion

        #region IsViewSelected
        private static readonly DependencyPropertyKey IsViewSelectedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsViewSelected", typeof(bool), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsViewSelectedChanged)));
        /// <summary>
        /// Identifies the IsViewSelected dependency property
        /// </summary>
        public static readonly DependencyProperty IsViewSelectedProperty = IsViewSelectedPropertyKey.DependencyProperty;

        private static void OnIsViewSelectedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView obj = o as WeekCalendarView;
            if (obj != null)
                obj.OnIsViewSelectedChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when IsViewSelected property has changed.
        /// </summary>
        /// <param name="oldValue">Old property value.</param>
        /// <param name="newValue">New property value.</param>
        protected virtual void OnIsViewSelectedChanged(bool oldValue, bool newValue)
        {
            this.UpdateDayView();
        }

        /// <summary>
        /// Gets whether this view is selected one.
        /// </summary>
        public bool IsViewSelected
        {
            get { return (bool)GetValue(IsViewSelectedProperty); }
            internal set { SetValue(IsViewSelectedPropertyKey, value); }
        }
        #endregion

        #region ParentView
        private static readonly DependencyPropertyKey ParentViewPropertyKey =
            DependencyProperty.RegisterReadOnly("ParentView", typeof(CalendarView), typeof(WeekCalendarView),
                new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Identifies the ParentView dependency property
        /// </summary>
        public static readonly DependencyProperty ParentViewProperty = ParentViewPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets view to which this week view belongs to.
        /// </summary>
        public CalendarView ParentView
        {
            get { return (CalendarView)GetValue(ParentViewProperty); }
            internal set { SetValue(ParentViewPropertyKey, value); }
        }
        #endregion

        #region AutoScrollWorkHoursIntoView
        /// <summary>
        /// Identifies the AutoScrollWorkHoursIntoView dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoScrollWorkHoursIntoViewProperty =
            DependencyProperty.Register("AutoScrollWorkHoursIntoView", typeof(bool), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Gets or sets whether calendar should automatically scroll view on start 
        /// to show work hours if not visible. If the calendar work hours are visible
        /// this property has no effect.
        /// </summary>
        public bool AutoScrollWorkHoursIntoView
        {
            get { return (bool)GetValue(AutoScrollWorkHoursIntoViewProperty); }
            set { SetValue(AutoScrollWorkHoursIntoViewProperty, value); }
        }
        #endregion

        #region CalendarContextMenu
        /// <summary>
        /// Identifies the CalendarContextMenu dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarContextMenuProperty =
            DependencyProperty.Register("CalendarContextMenu", typeof(ContextMenu), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the calendar context menu. This context menu is shared by all panels
        /// on which context menu can be displayed.
        /// </summary>
        public ContextMenu CalendarContextMenu
        {
            get { return (ContextMenu)GetValue(CalendarContextMenuProperty); }
            set { SetValue(CalendarContextMenuProperty, value); }
        }
        #endregion

        #region CalendarModel
        private static void OnCalendarModelChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnCalendarModelChanged((CalendarModel)e.OldValue, (CalendarModel)e.NewValue);
        }
        /// <summary>
        /// Called when CalendarModel dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnCalendarModelChanged(CalendarModel oldValue, CalendarModel newValue)
        {
            this.UpdateDayView();
        }

        /// <summary>
        /// Identifies the CalendarModel dependency property.
        /// </summary>
        public static readonly DependencyProperty CalendarModelProperty =
            DependencyProperty.Register("CalendarModel", typeof(CalendarModel), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCalendarModelChanged)));

        /// <summary>
        /// Gets or sets the calendar model to which view is bound to.
        /// </summary>
        public CalendarModel CalendarModel
        {
            get { return (CalendarModel)GetValue(CalendarModelProperty); }
            set { SetValue(CalendarModelProperty, value); }
        }
        #endregion

        #region DateSelectionStart
        private static void OnDateSelectionStartChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnDateSelectionStartChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when DateSelectionStart dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDateSelectionStartChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }

        /// <summary>
        /// Identifies the DateSelectionStart dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof(DateTime?), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDateSelectionStartChanged)));

        /// <summary>
        /// Gets or sets the start of the date time selection in the view.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            get { return (DateTime?)GetValue(DateSelectionStartProperty); }
            set { SetValue(DateSelectionStartProperty, value); }
        }
        #endregion

        #region DateSelectionEnd
        private static void OnDateSelectionEndChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnDateSelectionEndChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when DateSelectionEnd dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDateSelectionEndChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }

        /// <summary>
        /// Identifies the SelectionEnd dependency property.
        /// </summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof(DateTime?), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDateSelectionEndChanged)));

        /// <summary>
        /// Gets or sets the end date time of the selection in the view.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            get { return (DateTime?)GetValue(DateSelectionEndProperty); }
            set { SetValue(DateSelectionEndProperty, value); }
        }
        #endregion

        #region CornerRadius
        /// <summary>
        /// Identifies the CornerRadius dependency property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(new CornerRadius()));

        /// <summary>
        /// Gets or sets the radius of the corners of the calendar displayed.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        #endregion

        #region DisplayedDates
        private static object OnCoerceDisplayedDates(DependencyObject o, object value)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                return view.OnCoerceDisplayedDates((ObservableCollection<DateTime>)value);
            return value;
        }
        private static void OnDisplayedDatesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnDisplayedDatesChanged((ObservableCollection<DateTime>)e.OldValue, (ObservableCollection<DateTime>)e.NewValue);
        }

        /// <summary>
        /// Coerces DisplayedDates property.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <returns>Coerced value.</returns>
        protected virtual ObservableCollection<DateTime> OnCoerceDisplayedDates(ObservableCollection<DateTime> value)
        {
            return value;
        }
        /// <summary>
        /// Called when DisplayedDates dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnDisplayedDatesChanged(ObservableCollection<DateTime> oldValue, ObservableCollection<DateTime> newValue)
        {
            if (oldValue != null)
                oldValue.CollectionChanged -= DisplayedDatesCollectionChanged;
            if (newValue != null)
                newValue.CollectionChanged += DisplayedDatesCollectionChanged;
            UpdateDayView();
        }

        private void DisplayedDatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateDayView();
        }

        /// <summary>
        /// Identifies the DisplayedDates dependency property
        /// </summary>
        internal static readonly DependencyProperty DisplayedDatesProperty =
            DependencyProperty.Register("DisplayedDates", typeof(ObservableCollection<DateTime>), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDisplayedDatesChanged), new CoerceValueCallback(OnCoerceDisplayedDates)));

        /// <summary>
        /// Internal. Gets or sets displayed days.
        /// </summary>
        internal ObservableCollection<DateTime> DisplayedDates
        {
            get { return (ObservableCollection<DateTime>)GetValue(DisplayedDatesProperty); }
            set { SetValue(DisplayedDatesProperty, value); }
        }
        #endregion

        #region StartDate
        private static object OnCoerceStartDate(DependencyObject o, object value)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                return view.OnCoerceStartDate((DateTime)value);
            return value;
        }
        private static void OnStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when StartDate dependency property is coerced.
        /// </summary>
        /// <param name="value">Value to coerce.</param>
        /// <returns>Coerced value.</returns>
        protected virtual DateTime OnCoerceStartDate(DateTime value)
        {
            // DateTime.MinValue is kept as is because it marks an unset date. Any other value
            // loses its time of day, so comparisons between StartDate and EndDate are whole-day
            // comparisons.
            if (value != DateTime.MinValue)
                value = value.Date;
            return value;
        }

        /// <summary>
        /// Called when StartDate dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            bool update = true;
            if (this.IsDayView)
            {
                DateTime dt = this.EndDate;
                // In day view, EndDate is re-coerced to equal StartDate. If that changes EndDate,
                // OnEndDateChanged already rebuilds the displayed dates, so building them here as
                // well would repeat the work.
                this.CoerceValue(EndDateProperty);
                // Do not update displayed days if coerce has changed EndDate since we will get redundant
                // day updating since EndDateChanged will call update itself.
                if (this.EndDate != dt)
                    update = false;
            }
            else
            {
                // In week mode, StartDate and EndDate are set one after the other. When the new
                // start lies more than 7 days from the current end, rebuilding now would briefly
                // build a long range of days. The rebuild is left to the EndDate change that is
                // expected to follow. For example, moving from 1–7 Jan to 1–7 Mar skips the
                // rebuild here and rebuilds when EndDate becomes 7 Mar.
                if (Math.Abs(newValue.Subtract(this.EndDate).TotalDays) > 7)
                    update = false;
            }
            if (update)
                this.UpdateDisplayedDates();
        }

        /// <summary>
        /// Identifies the StartDate dependency property.
        /// </summary>
        public static readonly DependencyProperty StartDateProperty =
            DependencyProperty.Register("StartDate", typeof(DateTime), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(DateTime.MinValue, new PropertyChangedCallback(OnStartDateChanged), new CoerceValueCallback(OnCoerceStartDate)));

        /// <summary>
        /// Gets or sets the start date of the week view calendar.
        /// </summary>
        public DateTime StartDate
        {
            get { return (DateTime)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }
        #endregion

        #region EndDate
        private static object OnCoerceEndDate(DependencyObject o, object value)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                return view.OnCoerceEndDate((DateTime)value);
            return value;
        }
        private static void OnEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                view.OnEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when EndDate dependency property is coerced.
        /// </summary>
        /// <param name="value">Value to coerce.</param>
        /// <returns>Coerced value.</returns>
        protected virtual DateTime OnCoerceEndDate(DateTime value)
        {
            // DateTime.MinValue is kept as the unset marker. Every other value is truncated to
            // midnight.
            if (value != DateTime.MinValue)
                value = value.Date;
            // In day view, EndDate is always forced to StartDate's date, whatever value was
            // assigned, so exactly one day is displayed.
            if (this.IsDayView && value != this.StartDate)
                value = this.StartDate.Date;
            return value;
        }

        /// <summary>
        /// Called when EndDate dependency property changes.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        protected virtual void OnEndDateChanged(DateTime oldValue, DateTime newValue)
        {
            UpdateDisplayedDates();
        }

        /// <summary>
        /// Identifies the EndDate dependency property.
        /// </summary>
        public static readonly DependencyProperty EndDateProperty =
            DependencyProperty.Register("EndDate", typeof(DateTime), typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(DateTime.MinValue, new PropertyChangedCallback(OnEndDateChanged), new CoerceValueCallback(OnCoerceEndDate)));

        /// <summary>
        /// Gets or sets the end date of the week view calendar.
        /// </summary>
        public DateTime EndDate
        {
            get { return (DateTime)GetValue(EndDateProperty); }
            set { SetValue(EndDateProperty, value); }
        }
        #endregion
        #endregion

        #region UpdateDisplayedDates
        private void UpdateDisplayedDates()
        {
            // If either date is unset, or the range runs backwards, no dates are displayed.
            // Setting DisplayedDates to null makes UpdateDayView empty the panels.
            if (this.StartDate == DateTime.MinValue || this.EndDate == DateTime.MinValue
                || this.StartDate > this.EndDate)
            {
                this.DisplayedDates = null;
                return;
            }
            DateTime start = this.StartDate.Date;
            DateTime end = this.EndDate.Date;
            ObservableCollection<DateTime> days = new ObservableCollection<DateTime>();
            // Both ends of the range are included. For example, Monday through Sunday produces 7
            // entries, and StartDate equal to EndDate produces 1.
            while (start <= this.EndDate.Date)
            {
                days.Add(start);
                start = start.AddDays(1);
            }
            this.DisplayedDates = days;
        }
        #endregion

        #region Events
        /// <summary>
        /// Identifies the AllDayScrollChanged event.
        /// </summary>
        public static readonly RoutedEvent AllDayScrollChangedEvent = EventManager.RegisterRoutedEvent("AllDayScrollChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(WeekCalendarView));

        /// <summary>
        /// Occurs when the all day scrollbar position changes.
        /// </summary>
        public event RoutedEventHandler AllDayScrollChanged
        {
            add { AddHandler(AllDayScrollChangedEvent, value); }
            remove { RemoveHandler(AllDayScrollChangedEvent, value); }
        }
        
        /// <summary>
        /// Raises the AllDayScrollChanged event.
        /// </summary>
        /// <param name="e">RouteEventArgs that contains the event data.</param>
        protected virtual void OnAllDayScrollChanged(RoutedEventArgs e)
        {
            this.RaiseEvent(e);
        }

        /// <summary>
        /// Identifies the AppointmentScrollChanged event.
        /// </summary>
        public static readonly RoutedEvent AppointmentScrollChangedEvent = EventManager.RegisterRoutedEvent("AppointmentScrollChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(WeekCalendarView));

        /// <summary>
        /// Occurs when the appointment panel's scrollbar position changes.
        /// </summary>
        public event RoutedEventHandler AppointmentScrollChanged
        {
            add { AddHandler(AppointmentScrollChangedEvent, value); }
            remove { RemoveHandler(AppointmentScrollChangedEvent, value); }
        }

        /// <summary>
        /// Raises the AppointmentScrollChanged event.
        /// </summary>
        /// <param name="e">RouteEventArgs that contains the event data.</param>
        protected virtual void OnAppointmentScrollChanged(RoutedEventArgs e)
        {
            this.RaiseEvent(e);
        }
        #endregion

        #region TimeSlotDuration
        private static void OnTimeSlotDurationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((WeekCalendarView)o).OnTimeSlotDurationChanged((int)e.OldValue, (int)e.NewValue);
        }/// <summary>
        /// Identifies the TimeSlotDuration dependency property.
        /// </summary>
        public static readonly DependencyProperty TimeSlotDurationProperty =
            CalendarView.TimeSlotDurationProperty.AddOwner(typeof(WeekCalendarView),
            new FrameworkPropertyMetadata(30,
                 FrameworkPropertyMetadataOptions.Inherits, OnTimeSlotDurationChanged, OnCoerceTimeSlotDuration));

        /// <summary>
        /// Gets or sets the duration of the time slots in the hour panel.
        /// </summary>
        public int TimeSlotDuration
        {
            get { return (int)GetValue(TimeSlotDurationProperty); }
            set { SetValue(TimeSlotDurationProperty, value); }
        }

        private void OnTimeSlotDurationChanged(int oldValue, int newValue)
        {

        }
        private static object OnCoerceTimeSlotDuration(DependencyObject o, object value)
        {
            WeekCalendarView view = o as WeekCalendarView;
            if (view != null)
                return view.OnCoerceTimeSlotDuration((int)value);
            return value;
        }
        /// <summary>
        /// Coerces value for TimeSlotDuration property.
        /// </summary>
        /// <param name="value">Value to coerce.</param>
        /// <returns>Coerced value.</returns>
        protected virtual int OnCoerceTimeSlotDuration(int value)
        {
            return CalendarView.VerifyTimeSlotDuration(value);
        }
        #endregion

        #region Template Methods
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The old panel is emptied and the old template parts are unsubscribed before the new
            // parts are looked up. Otherwise, handlers would stay attached to elements from a
            // previous template.
            if (_DayViewPanel != null)
                _DayViewPanel.Children.Clear();
            if (_AppointmentScrollViewer != null)
                _AppointmentScrollViewer.ScrollChanged -= AppointmentScrollViewerScrollChanged;
            if (_AllDayScrollViewer != null)
                _AllDayScrollViewer.ScrollChanged -= AllDayScrollViewerScrollChanged;
            if (_HeaderDaysItemsControl != null)
                _HeaderDaysItemsControl.ItemContainerGenerator.StatusChanged -= this.DayLabelsGeneratorStatusChanged;

            _HeaderDaysItemsControl = GetTemplateChild("DaysLabel") as ItemsControl;
            _DayViewPanel = GetTemplateChild("PART_DaysViewPanel") as Panel;
            _MultiDayViewPanel = GetTemplateChild("PART_MultiDayViewPanel") as MultiDayAppointmentViewPanel;
            _AllDayScrollViewer = GetTemplateChild("PART_AllDayScrollViewer") as ScrollViewer;
            _AppointmentScrollViewer = GetTemplateChild("PART_HourScrollViewer") as ScrollViewer;
            _OwnerTab = GetTemplateChild("OwnerTab") as CalendarOwnerTabItem;
            _TimeRuler = GetTemplateChild("PART_TimeRuler") as TimeRuler;

            if (_AppointmentScrollViewer != null)
                _AppointmentScrollViewer.ScrollChanged += AppointmentScrollViewerScrollChanged;
            if (_AllDayScrollViewer != null)
                _AllDayScrollViewer.ScrollChanged += AllDayScrollViewerScrollChanged;
            if (_HeaderDaysItemsControl != null)
                _HeaderDaysItemsControl.ItemContainerGenerator.StatusChanged += this.DayLabelsGeneratorStatusChanged;

            // The view is rebuilt against the newly found parts. Until this point, _DayViewPanel
            // is null and UpdateDayView returns without doing anything.
            UpdateDayView();
            base.OnApplyTemplate();
        }

        /// <summary>
        /// IsToday is set on the day label buttons only once their containers exist. The update is
        /// queued at Render priority instead of running inside the generator's status callback,
        /// which is in the middle of a layout change.
        /// </summary>
        private void DayLabelsGeneratorStatusChanged(object sender, EventArgs e)
        {
            if (_HeaderDaysItemsControl != null && _HeaderDaysItemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                // Prevent layout crash.
                Dispatcher.BeginInvoke((Action)delegate()
                {
                    UpdateCurrentTimeMarker();
                }, DispatcherPriority.Render);
            }
        }
        private void AllDayScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The event is raised only when the all-day scroll bar visibility is exactly Visible.
            // Under Auto, Hidden or Disabled, scrolling raises nothing.
            if (_AllDayScrollViewer.VerticalScrollBarVisibility == ScrollBarVisibility.Visible)
                this.OnAllDayScrollChanged(new ScrollWrapperEventArgs(AllDayScrollChangedEvent, this, e));
        }
        private void AppointmentScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.OnAppointmentScrollChanged(new ScrollWrapperEventArgs(AppointmentScrollChangedEvent, this, e));
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Refreshes view data.
        /// </summary>
        public void RefreshViewData()
        {
            this.UpdateDayView();
        }
        #endregion

        #region UpdateDayView
        /// <summary>
        /// Any existing model connection is dropped first. Every early return below then leaves the
        /// view disconnected rather than still tied to an old model or an old set of dates.
        /// </summary>
        private void UpdateDayView()
        {
            if (_Connector != null)
            {
                _Connector.Disconnect();
                _Connector = null;
            }
            // Nothing is built before the template is applied or while the view is not the
            // selected one. Both OnApplyTemplate and OnIsViewSelectedChanged call back in here
            // when that changes.
            if (this._DayViewPanel == null || !this.IsViewSelected)
                return;
            if (this.CalendarModel == null)
            {
                _DayViewPanel.Children.Clear();
                _MultiDayViewPanel.Children.Clear();
                return;
            }
            if (DisplayedDates == null || DisplayedDates.Count == 0)
            {
                if (_DayViewPanel != null)
                    _DayViewPanel.Children.Clear();
                if (_MultiDayViewPanel != null)
                    _MultiDayViewPanel.Children.Clear();
                return;
            }
            _DayViewPanel.Children.Clear();
            _MultiDayViewPanel.Children.Clear();
            // Initialize views
            if (DisplayedDates.Count != _HourViewPanels.Count)
            {
                if (DisplayedDates.Count > _HourViewPanels.Count)
                {
                    while (DisplayedDates.Count > _HourViewPanels.Count)
                        _HourViewPanels.Add(CreateHourViewPanel());
                }
                else
                {
                    while (_HourViewPanels.Count > DisplayedDates.Count)
                    {
                        HourViewPanel view = _HourViewPanels[_HourViewPanels.Count - 1];
                        // A panel leaving the pool is detached from this view, and its context
                        // menu binding is cleared so it no longer tracks CalendarContextMenu.
                        view.ParentView = null;
                        BindingOperations.ClearBinding(view, HourViewPanel.ContextMenuProperty);
                        _HourViewPanels.RemoveAt(_HourViewPanels.Count - 1);
                    }
                }
            }
            // The earliest and latest dates are taken by scanning all entries, so the all-day
            // panel spans the full range even when DisplayedDates is not in order.
            DateTime minDate = DateTime.MaxValue, maxDate = DateTime.MinValue;
            for (int i = 0; i < this.DisplayedDates.Count; i++)
            {
                DateTime dt = DisplayedDates[i];
                HourViewPanel view = _HourViewPanels[i];
                view.DisplayedDate = dt;
                _DayViewPanel.Children.Add(view);
                if (DisplayedDates[i] < minDate)
                    minDate = dt;
                if (DisplayedDates[i] > maxDate)
                    maxDate = dt;
            }
            if (_MultiDayViewPanel != null)
            {
                _MultiDayViewPanel.DisplayFromDate = minDate;
                // The day count includes both ends. For example, min Monday and max Sunday is 6
                // days apart, so 7 days are shown. Ceiling rounds a fractional span up to a whole
                // day.
                _MultiDayViewPanel.DisplayNumberOfDays = (int)Math.Ceiling(maxDate.Subtract(minDate).TotalDays) + 1;
            }
            // Connect to model
            _Connector = new ModelWeekViewConnector(this.CalendarModel, this);
            _Connector.DisplayOwnerKey = this.DisplayedOwnerKey;
            _Connector.Connect();
            // This tells the next OnRenderSizeChanged to try the one-time scroll to work hours.
            _JustInitialized = true;
            UpdateCurrentTimeMarker();
        }

        internal void InvalidateVisualHourViewPanels()
        {
            foreach (HourViewPanel panel in _HourViewPanels)
            {
                panel.InvalidateVisual();
            }
        }
        internal DaySlotAppearances GetViewDaySlotAppearances()
        {
            CalendarView view = this.ParentView;
            if (view == null)
                return null;
            DaySlotAppearances daySlotAppearances = null;
            if (!string.IsNullOrEmpty(this.DisplayedOwnerKey))
            {
                // A customization set for the displayed owner takes priority. When there is none,
                // the shared day slot backgrounds are used.
                daySlotAppearances = view.ViewDisplayCustomizations.OwnerDaySlotBackgrounds[this.DisplayedOwnerKey];
                if (daySlotAppearances != null)
                    return daySlotAppearances;
            }
            return view.ViewDisplayCustomizations.DaySlotBackgrounds;
        }
        #endregion

        #region Current Time Marker
        /// <summary>
        /// The time ruler marker is always refreshed. The today highlight on day headers is
        /// refreshed only when CurrentTimeMarkerVisibility is Visible and the header containers
        /// have been generated.
        /// </summary>
        internal void UpdateCurrentTimeMarker()
        {
            DateTime currentTime = GetCurrentTime();
            if (_TimeRuler != null)
                _TimeRuler.UpdateCurrentTimeMarker();
            if (this.CurrentTimeMarkerVisibility == Visibility.Visible && _HeaderDaysItemsControl != null
                && _HeaderDaysItemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                for (int i = 0; i < _HeaderDaysItemsControl.Items.Count; i++)
                {
                    UIElement element = _HeaderDaysItemsControl.ItemContainerGenerator.ContainerFromIndex(i) as UIElement;
                    // Each header container is expected to have a DayLabelButton as its first
                    // visual child. Containers without children, or with another child type, are
                    // skipped.
                    DayLabelButton dayButton = VisualTreeHelper.GetChildrenCount(element) > 0 ? VisualTreeHelper.GetChild(element, 0) as DayLabelButton : null;
                    if (dayButton != null)
                        dayButton.IsToday = dayButton.DisplayDate.Date == currentTime.Date;
                }
            }
        }

        /// <summary>
        /// The current time comes from the enclosing CalendarView's CurrentTime when it has a
        /// value, so a host can pin "today". Otherwise the system clock is used.
        /// </summary>
        private DateTime GetCurrentTime()
        {
            CalendarView view = this.GetCalendarView();
            if (view == null)
                return DateTime.Now;
            if (!view.CurrentTime.HasValue)
                return DateTime.Now;
            return view.CurrentTime.Value;
        }

        /// <summary>
        /// The search walks up the visual tree. It stops at the first parent that is not a
        /// FrameworkElement, and in that case returns null.
        /// </summary>
        private CalendarView GetCalendarView()
        {
            FrameworkElement element = VisualTreeHelper.GetParent(this) as FrameworkElement;
            while (element != null)
            {
                if (element is CalendarView)
                    return element as CalendarView;
                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
            }
            return null;
        }
        #endregion

        #region Connector Events
        internal void OnCustomItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_Connector != null && _Connector.IsConnected)
                _Connector.OnCustomItemsChanged(e);
        }

        /// <summary>
        /// Attempts to update the element's position in the calendar to match it's date, when it's CalendarItemStart or
        /// CaledarItemEnd dependency property values change.
        /// </summary>
        /// <remarks>
        /// If you override this method you will probably need to call into the base method as well to let the
        /// calendar handle the element and set e.Handled to true to make sure that calendar does not
        /// update the element's state if it was already updated.
        /// </remarks>
        /// <param name="e">Event arguments.</param>
        protected override void OnHandleItemTimeChanged(RoutedEventArgs e)
        {
            // Only an event not yet handled by a derived class is processed. Marking it handled
            // stops the base class from repositioning the item a second time.
            if (!e.Handled && this.HasItems)
            {
                UIElement item = e.Source as UIElement;
                if (item != null && _Connector != null && _Connector.IsConnected)
                {
                    _Connector.UpdateCustomItem(item);
                    e.Handled = true;
                }
            }
            base.OnHandleItemTimeChanged(e);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            OnCustomItemsChanged(e);
            base.OnItemsChanged(e);
        }

        internal void OnViewDeselected()
        {
            this.IsViewSelected = false;
        }

        internal void OnViewSelected()
        {
            this.IsViewSelected = true;
        }

        internal void UpdateCustomItem(UIElement element)
        {
            if (_Connector != null && _Connector.IsConnected)
                _Connector.UpdateCustomItem(element);
        }
        #endregion
        /// <summary>
        /// Gets the appointment view the belongs to Appointment object.
        /// </summary>
        /// <param name="appointment">Appointment to find.</param>
        /// <returns>AppointmentView that contains Appointment or null if not found.</returns>
        public AppointmentView GetAppointmentView(Appointment appointment)
        {
            // All-day appointments are searched before hourly ones. The first view that refers to
            // the same Appointment instance is returned.
            if (_MultiDayViewPanel != null)
            {
                foreach (UIElement child in _MultiDayViewPanel.Children)
                {
                    AppointmentView av = child as AppointmentView;
                    if (av != null && av.Appointment == appointment)
                        return av;
                }
            }
            if (_DayViewPanel != null)
            {
                foreach (object day in _DayViewPanel.Children)
                {
                    HourViewPanel dayPanel = day as HourViewPanel;
                    if (dayPanel != null)
                    {
                        foreach (UIElement child in dayPanel.Children)
                        {
                            AppointmentView av = child as AppointmentView;
                            if (av != null && av.Appointment == appointment)
                                return av;
                        }
                    }
                }
            }
            return null;
        }
        
        #region Private Fields
        private Panel _DayViewPanel;
        private MultiDayAppointmentViewPanel _MultiDayViewPanel;
        private ScrollViewer _AllDayScrollViewer;
        private ScrollViewer _AppointmentScrollViewer;
        private ItemsControl _HeaderDaysItemsControl;
        private CalendarOwnerTabItem _OwnerTab;
        private TimeRuler _TimeRuler;

        private ModelWeekViewConnector _Connector;
        private bool _JustInitialized;
        private DateTime? _PivotDateSelection;
        #endregion

        #region RenderSizeChanged
        /// <summary>
        /// Called when size of the view is changed to scroll view in case when work hours
        /// are not visible.
        /// </summary>
        /// <param name="sizeInfo">New size information.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The flag is cleared before anything else, so the automatic scroll happens at most
            // once per UpdateDayView. Later resizes keep the position the user scrolled to.
            if (_JustInitialized)
            {
                _JustInitialized = false;
                // This runs only on the first size change after UpdateDayView reconnects. It runs
                // only when the hour panel is taller than its viewport, because otherwise every
                // hour is already visible. The first panel stands for all of them.
                if (this.AutoScrollWorkHoursIntoView && _AppointmentScrollViewer != null
                    && _HourViewPanels.Count > 0
                    && _HourViewPanels[0].ActualHeight > _AppointmentScrollViewer.ActualHeight)
                {
                    HourViewPanel p = _HourViewPanels[0];
                    // The scroll lands one half-hour slice above the start of work time, so the
                    // first work hour is not flush with the top edge. For example, with
                    // WorkTimeStart at 08:00 and HalfHourSliceHeight of 20, the offset is (8 * 2 -
                    // 1) * 20 = 300. Only the hour of WorkTimeStart is used, so 08:45 scrolls the
                    // same as 08:00.
                    _AppointmentScrollViewer.ScrollToVerticalOffset((p.WorkTimeStart.Hour * 2 - 1) * p.HalfHourSliceHeight);
                }
            }
            UpdateCurrentTimeMarker();
            base.OnRenderSizeChanged(sizeInfo);
        }
        #endregion

        #region Hour views
        private HourViewPanel CreateHourViewPanel()
        {
            HourViewPanel dayHourView = new HourViewPanel();
            // The style is a resource reference, so a theme change after creation restyles panels
            // that already exist.
            dayHourView.SetResourceReference(FrameworkElement.StyleProperty, new ComponentResourceKey(typeof(HourViewPanel), "WorkDayWeekHourViewStyle"));

            // The selection bindings are one-way from this view to each panel. The panels display
            // the selection, and only this view changes it.
            Binding binding = new Binding("DateSelectionStart");
            binding.Source = this;
            binding.Mode = BindingMode.OneWay;
            dayHourView.SetBinding(HourViewPanel.DateSelectionStartProperty, binding);
            binding = new Binding("DateSelectionEnd");
            binding.Source = this;
            binding.Mode = BindingMode.OneWay;
            dayHourView.SetBinding(HourViewPanel.DateSelectionEndProperty, binding);
            binding = new Binding("CalendarContextMenu");
            binding.Source = this;
            binding.Mode = BindingMode.OneWay;
            dayHourView.SetBinding(HourViewPanel.ContextMenuProperty, binding);
            binding = new Binding("DisplaySelection");
            binding.Source = this;
            binding.Mode = BindingMode.OneWay;
            dayHourView.SetBinding(HourViewPanel.DisplaySelectionProperty, binding);

            dayHourView.ParentView = this;

            return dayHourView;
        }

        /// <summary>
        /// Returns HourViewPanel for specified date.
        /// </summary>
        /// <param name="date">Displayed date to find view for.</param>
        /// <returns>HourViewPanel that displays specified date.</returns>
        public HourViewPanel GetHourViewPanelForDate(DateTime date)
        {
            foreach (HourViewPanel view in _HourViewPanels)
            {
                // The match requires the same DateTime value exactly, including time of day.
                // Displayed dates are always midnight values, so a date with a time part finds
                // nothing.
                if (view.DisplayedDate == date)
                    return view;
            }
            return null;
        }
        #endregion

        #region MultiDayViewPanel
        /// <summary>
        /// Gets the panel that displays AllDay appointments.
        /// </summary>
        [Browsable(false)]
        public Panel MultiDayViewPanel
        {
            get { return _MultiDayViewPanel; }
        }
        #endregion

        #region Mouse/Keyboard Handling
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseSelection(e);
            base.OnMouseRightButtonDown(e);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            HandleMouseSelection(e);
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// A press outside any time slot clears both the selection and the drag pivot.
        /// </summary>
        private void HandleMouseSelection(MouseButtonEventArgs e)
        {
            if (e.OriginalSource is HourViewPanel)
            {
                HourViewPanel view = e.OriginalSource as HourViewPanel;
                DateTime? start = view.GetTimeAt(e.GetPosition(view));
                if (start == null)
                {
                    SetDateSelection(null, null);
                    _PivotDateSelection = null;
                    return;
                }
                if (e.RightButton == MouseButtonState.Pressed)
                {
                    // A right press inside the current time selection keeps it, so a context menu
                    // opens for the whole range instead of resetting it to one slot.
                    if (this.DateSelectionStart != null && this.DateSelectionEnd != null
                        && start >= this.DateSelectionStart && start <= this.DateSelectionEnd)
                        return;
                }
                // A press selects one slot of TimeSlotDuration minutes and records it as the pivot
                // for dragging. The panel captures the mouse so moves outside it still reach
                // OnMouseMove.
                SetDateSelection(start.Value, start.Value.AddMinutes(this.TimeSlotDuration));
                _PivotDateSelection = start;
                view.CaptureMouse();
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && e.OriginalSource is HourViewPanel
                && this.DateSelectionStart != null)
            {
                HourViewPanel view = e.OriginalSource as HourViewPanel;
                DateTime? start = view.GetTimeAt(e.GetPosition(view));
                if (start != null)
                {
                    DateTime? end = start;
                    // The selection always contains the pivot slot and the slot under the pointer.
                    // For example, with 30-minute slots and the pivot at 10:00, moving to 11:00
                    // gives 10:00–11:30, and moving to 09:00 gives 09:00–10:30.
                    if (start < _PivotDateSelection)
                    {
                        end = _PivotDateSelection.Value.AddMinutes(this.TimeSlotDuration);
                    }
                    else
                    {
                        start = _PivotDateSelection;
                        end = end.Value.AddMinutes(this.TimeSlotDuration);
                    }
                    SetDateSelection(start, end);
                }
            }
            base.OnMouseMove(e);
        }
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (e.OriginalSource is HourViewPanel)
            {
                HourViewPanel view = e.OriginalSource as HourViewPanel;
                // Ending the drag clears the pivot and releases the capture taken in
                // HandleMouseSelection. The selected range stays in place.
                if (_PivotDateSelection != null)
                {
                    _PivotDateSelection = null;
                    if (view.IsMouseCaptured)
                        view.ReleaseMouseCapture();
                }
            }
            base.OnMouseUp(e);
        }

        private void SetDateSelection(DateTime? start, DateTime? end)
        {
            this.DateSelectionStart = start;
            this.DateSelectionEnd = end;
        }

        protected override void OnSelectionChanged(FrameworkElement selectedElement, bool isSelected)
        {
            // Selecting an item clears the time range selection, so the two kinds of selection are
            // never shown together.
            if (isSelected)
                SetDateSelection(null, null);
            base.OnSelectionChanged(selectedElement, isSelected);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the scroll viewer that hosts AllDay section.
        /// </summary>
        [Browsable(false)]
        public ScrollViewer AllDayScrollViewer
        {
            get { return _AllDayScrollViewer; }
        }

        /// <summary>
        /// Gets the sceoll viewer that hosts 24 hour panel.
        /// </summary>
        [Browsable(false)]
        public ScrollViewer AppointmentScrollViewer
        {
            get { return _AppointmentScrollViewer; }
        }
        #endregion

        #region HitTest
        /// <summary>
        /// Returns the information about calendar element at specified clien location.
        /// </summary>
        /// <param name="clientPoint">Client point to perform hit test at.</param>
        /// <returns>Calendar part at specified client location or CalendarHitTestResult.None if point was outside control.</returns>
        public CalendarHitTestResult HitTest(Point clientPoint)
        {
            // The point is converted to screen coordinates once, so each part can map it back into
            // its own coordinate space.
            Point pts = this.PointToScreen(clientPoint);
            Rect rect = new Rect(this.RenderSize);
            if (!rect.Contains(clientPoint))
                return CalendarHitTestResult.None;

            // The result reports Day when StartDate equals EndDate and Week otherwise, independent
            // of IsDayView.
            eCalendarView viewType = this.StartDate.Equals(this.EndDate) ? eCalendarView.Day : eCalendarView.Week;
            // Hit test sub-controls
            // OwnerTab
            if (this.OwnerHeaderVisibility == Visibility.Visible && _OwnerTab != null)
            {
                Point ownerPt = _OwnerTab.PointFromScreen(pts);
                Rect ownerRect = new Rect(_OwnerTab.RenderSize);
                if (ownerRect.Contains(ownerPt))
                    return new CalendarHitTestResult(viewType, this.DisplayedOwnerKey, eCalendarPart.OwnerTab, StartDate, null);
            }
            // Header
            if (_HeaderDaysItemsControl != null)
            {
                Point headerPt = _HeaderDaysItemsControl.PointFromScreen(pts);
                Rect headerRect = new Rect(_HeaderDaysItemsControl.RenderSize);
                if (headerRect.Contains(headerPt))
                {
                    for (int i = 0; i < this.DisplayedDates.Count; i++)
                    {
                        FrameworkElement element = _HeaderDaysItemsControl.ItemContainerGenerator.ContainerFromIndex(i) as FrameworkElement;
                        if (element != null)
                        {
                            Point pt = element.PointFromScreen(pts);
                            Rect r = new Rect(element.RenderSize);
                            if (r.Contains(pt))
                                return new CalendarHitTestResult(viewType, this.DisplayedOwnerKey, eCalendarPart.DayViewHeader, this.DisplayedDates[i], null);
                        }
                    }
                }
            }
            // Time Ruler
            TimeRuler ruler = this.GetTemplateChild("PART_TimeRuler") as TimeRuler;
            if (ruler != null)
            {
                Point rulerPt = ruler.PointFromScreen(pts);
                Rect rulerRect = new Rect(ruler.RenderSize);
                if (_AppointmentScrollViewer != null)
                    rulerRect.Offset(0, -_AppointmentScrollViewer.VerticalOffset);
                if (rulerRect.Contains(rulerPt))
                    return new CalendarHitTestResult(viewType, this.DisplayedOwnerKey, eCalendarPart.DayViewTimeRuler, ruler.GetTimeAt(rulerPt, this.StartDate), null);
            }
            // AllDay appointments
            if (_MultiDayViewPanel != null && this.AllDayPanelVisibility == Visibility.Visible)
            {
                Point allDayPt = _MultiDayViewPanel.PointFromScreen(pts);
                Rect allDayRect = new Rect(_MultiDayViewPanel.RenderSize);
                // When the all-day panel is hosted in a ScrollViewer, the test uses the viewer's
                // size. Points in the viewer's visible area but outside the panel's own rendered
                // size then still count as the all-day panel.
                if (_MultiDayViewPanel.Parent is ScrollViewer)
                    allDayRect.Size = ((ScrollViewer)_MultiDayViewPanel.Parent).RenderSize;
                if (allDayRect.Contains(allDayPt))
                    return new CalendarHitTestResult(viewType, this.DisplayedOwnerKey, eCalendarPart.DayViewAllDayAppointmentsPanel, this.StartDate, _MultiDayViewPanel.GetElementAt(allDayPt));
            }
            // HourView elements
            if (_HourViewPanels != null)
            {
                foreach (HourViewPanel dayView in _HourViewPanels)
                {
                    Point dayViewPt = dayView.PointFromScreen(pts);
                    Rect dayViewRect = new Rect(dayView.RenderSize);
                    if (dayViewRect.Contains(dayViewPt))
                    {
                        // A point inside an hour panel that maps to no time reports
                        // DateTime.MinValue as the start time.
                        DateTime startTime = DateTime.MinValue;
                        DateTime? time = dayView.GetTimeAt(dayViewPt);
                        if (time.HasValue)
                            startTime = time.Value;
                        return new CalendarHitTestResult(viewType, this.DisplayedOwnerKey, eCalendarPart.AppointmentsPanel, startTime, dayView.GetElementAt(dayViewPt));
                    }
                }
            }
            return CalendarHitTestResult.None;
        }
        #endregion

    }
}
