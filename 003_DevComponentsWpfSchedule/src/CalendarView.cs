/*
 * Hosts the Day, Week, Month and Timeline calendar views behind a tab strip and keeps them in
 * step. Dependency properties hold the shared dates, selection, styling and owner list, and their
 * change callbacks push each change to the views and to one another. The template supplies one
 * view of each kind by part name. When DisplayedOwners has entries, one view of each kind is
 * created per owner, bound back to these properties and placed in the multi panels, and most
 * routing methods then loop over those lists instead. Selection, hit testing, scrolling and custom
 * item updates go only to the views of the SelectedView kind, and model reminders and the marker
 * timer are marshalled onto the dispatcher thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using DevComponents.WpfSchedule.Extensions;
using DevComponents.WpfSchedule.Model;
using DevComponents.WpfSchedule.Themes;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents a Calendar visual WPF control.
    /// </summary>
    public class CalendarView : ItemsControl
    {
        #region Internal Implementation

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the CalendarView class.
        /// </summary>
        public CalendarView()
        {
            // The current-time marker timer is stopped on Unloaded and restarted on Loaded. A
            // control taken out of the visual tree therefore does not keep a thread-pool timer
            // posting work to its dispatcher.
            this.Unloaded += CalendarViewUnloaded;
            this.Loaded += CalendarViewLoaded;
            // The customizations object is created once and owned by this control for its whole
            // lifetime. Its change event re-renders the views of the selected kind through
            // ViewDisplayCustomizationsChanged.
            this._ViewDisplayCustomizations = new ViewDisplayCustomizations();
            this._ViewDisplayCustomizations.CustomizationsChanged += ViewDisplayCustomizationsChanged;
            // No template is applied yet, so every view reference is still null.
            // SelectedAppointments therefore starts as an empty collection rather than keeping the
            // shared default instance.
            UpdateSelectedAppointments();
        }
        #endregion

        #region Private Variables

        /// <summary>
        /// Backing store for the ViewDisplayCustomizations property. It is assigned in the
        /// constructor and never replaced, so the subscription made there stays valid.
        /// </summary>
        private ViewDisplayCustomizations _ViewDisplayCustomizations;

        /// <summary>
        /// Template parts looked up by name in OnApplyTemplate. Each may be null when the template
        /// omits it, so every use is guarded by a null check.
        /// </summary>
        private TabHeaderControl _TabControl;
        private DateNavigator _DateNavigator;

        /// <summary>
        /// Host panels for the per-owner views. They are fetched only when IsMultiCalendar is true
        /// at template time, and they are reset to null at the start of each OnApplyTemplate.
        /// </summary>
        private Panel _MultiDayViewPanel;
        private Panel _MultiWeekViewPanel;
        private Panel _MultiMonthViewPanel;
        private Panel _MultiTimelineViewPanel;

        /// <summary>
        /// Timeline scroll bar whose Value is measured in hours from CondensedViewStartDate;
        /// UpdateTimelineScrollBar sets its range and TimelineScrollbarScroll reads it back.
        /// </summary>
        private ScrollBar _TimelineScrollbar;
        private PageNavigation _PageNavigation;
        private TimelineRuler _TimelineRuler;

        /// <summary>
        /// Set at the very end of OnApplyTemplate. Until then UpdateCultureText does nothing, and
        /// OnDisplayedOwnersChanged does not rebuild the per-owner views.
        /// </summary>
        private bool _TemplateApplied;

        /// <summary>
        /// Created by the first reminder that needs a popup and set back to null whenever it is
        /// closed, so a later reminder builds a fresh window with fresh command bindings.
        /// </summary>
        private ReminderWindow _ReminderWindow;

        /// <summary>
        /// Delegates Condensed View handling to ConsedViewConnector
        /// </summary>
        private CondensedViewConnector _CondensedViewConnector;

        /// <summary>
        /// Re-entry guard for HandleWeekViewAppointmentScrollChanged. It is true only while offsets
        /// are being pushed to sibling views.
        /// </summary>
        private bool _IsScrolling = false;

        #region Multi-Calendar

        // List of day views that wait for template to be applied to pass the view parent to each instance.
        private List<WeekCalendarView> _DayViews = new List<WeekCalendarView>();
        // List of week views that wait for template to be applied to pass the view parent to each instance.
        private List<WeekCalendarView> _WeekViews = new List<WeekCalendarView>();
        // List of month views that wait for template to be applied to pass the view parent to each instance.
        private List<MonthCalendarView> _MonthViews = new List<MonthCalendarView>();
        // List of timeline views that wait for template to be applied to pass the view parent to each instance.
        private List<TimelineCalendarView> _TimelineViews = new List<TimelineCalendarView>();
        /// <summary>
        /// Read-only wrappers over the lists above, created once on first access by the
        /// MultiCalendar*Views properties. Because a ReadOnlyCollection wraps its list instead of
        /// copying it, later additions and removals show through the same wrapper instance.
        /// </summary>
        private ReadOnlyCollection<WeekCalendarView> _MultiCalendarDayViews = null;
        private ReadOnlyCollection<WeekCalendarView> _MultiCalendarWeekViews = null;
        private ReadOnlyCollection<MonthCalendarView> _MultiCalendarMonthViews = null;
        private ReadOnlyCollection<TimelineCalendarView> _MultiCalendarTimelineViews = null;
        #endregion
        #endregion

        #region SelectedAppointments
        private static readonly DependencyPropertyKey SelectedAppointmentsPropertyKey =
            DependencyProperty.RegisterReadOnly("SelectedAppointments", typeof(ReadOnlyCollection<AppointmentView>),
                typeof(CalendarView), new UIPropertyMetadata(new ReadOnlyCollection<AppointmentView>(new AppointmentView[0]), OnSelectedAppointmentsChanged));
        /// <summary>Identifies the <see cref="SelectedAppointments"/> dependency property.</summary>
        public static readonly DependencyProperty SelectedAppointmentsProperty = SelectedAppointmentsPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets collection of currently selected appointments.
        /// </summary>
        public ReadOnlyCollection<AppointmentView> SelectedAppointments
        {
            // Read-only to callers. Only this class writes it, through UpdateSelectedAppointments.
            // The registered default is one empty collection shared by every instance.
            get { return ((ReadOnlyCollection<AppointmentView>)GetValue(SelectedAppointmentsProperty)); }
            internal set { SetValue(SelectedAppointmentsPropertyKey, value); }
        }

        /// <summary>
        /// Static property callback that forwards old and new values to the overridable instance
        /// method. A non-CalendarView owner is ignored.
        /// </summary>
        private static void OnSelectedAppointmentsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var d = o as CalendarView;
            if (d != null)
                d.OnSelectedAppointmentsChanged((ReadOnlyCollection<AppointmentView>)e.OldValue, (ReadOnlyCollection<AppointmentView>)e.NewValue);
        }

        /// <summary>
        /// Called when SelectedAppointments property has changed, overrides the property changed behavior.
        /// </summary>
        protected virtual void OnSelectedAppointmentsChanged(ReadOnlyCollection<AppointmentView> oldValue, ReadOnlyCollection<AppointmentView> newValue)
        {
        }
        #endregion

        #region AllDayPanelVisiblity
        /// <summary>Identifies the <see cref="AllDayPanelVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty AllDayPanelVisibilityProperty =
            DependencyProperty.Register("AllDayPanelVisibility", typeof(Visibility),
                typeof(CalendarView), new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets visibility of the All Day Panel. Default value is Visible.
        /// </summary>
        public Visibility AllDayPanelVisibility
        {
            // Bound one-way into every per-owner day and week view, so a change here reaches all
            // of them at once.
            get { return (Visibility)GetValue(AllDayPanelVisibilityProperty); }
            set { SetValue(AllDayPanelVisibilityProperty, value); }
        }
        #endregion

        #region CurrentTime
        /// <summary>Identifies the <see cref="CurrentTime"/> dependency property.</summary>
        public static readonly DependencyProperty CurrentTimeProperty =
            DependencyProperty.Register("CurrentTime", typeof(DateTime?),
                typeof(CalendarView), new UIPropertyMetadata(null, OnCurrentTimeChanged));
        /// <summary>
        /// Gets or sets the Current Time indicator. Please see remarks on more information on how this property works.
        /// </summary>
        /// <remarks>
        /// Current Time is usually represented by vertical line shown in hours area when using WeekCalendarView or TimelineCalendarView controls.
        /// The actual date/time of current time in the CalendarView is displayed by the CalendarDaysView control instance and all instances inside
        /// the CalendarDaysView. This property can be set to "null" in which case the current time shown by CaledarView will be the local date time, 
        /// however if set to non-null value the value can be customized to indicate different time zone within the CalendarView. Please note that default
        /// value "null" and automatic current time indicator should be using for any regular application that needs local time indication, you should change
        /// the Current Time property only if you are creating applications that operate in different time zone and where the local time of where calendar is seen
        /// is different from date time of the application.
        /// </remarks>
        public DateTime? CurrentTime
        {
            // Bound indirectly. The views read it through GetCurrentTime when
            // UpdateCurrentTimeMarker asks them to redraw.
            get { return (DateTime?)GetValue(CurrentTimeProperty); }
            set { SetValue(CurrentTimeProperty, value); }
        }
        private static void OnCurrentTimeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnCurrentTimeChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when CurrentTime property has changed, overrides the property changed behavior.
        /// </summary>
        protected virtual void OnCurrentTimeChanged(DateTime? oldValue, DateTime? newValue)
        {
            // A null CurrentTime means the local clock, so the periodic timer is started, but only
            // when the marker is visible. A fixed time needs no periodic refresh, so the timer is
            // stopped and the views are updated once with that value.
            if (!newValue.HasValue)
            {
                if (CurrentTimeMarkerVisibility == Visibility.Visible)
                    StartCurrentTimeMarkerAutoUpdate();
            }
            else
            {
                StopCurrentTimeMarkerAutoUpdate();
                UpdateCurrentTimeMarker();
            }
        }
        /// <summary>
        /// Asks the views to redraw their current-time marker. In multi-calendar mode all four
        /// per-owner lists are visited, not only the selected kind. The shared timeline ruler part
        /// also receives the time from GetCurrentTime. In single mode each template view that
        /// exists is updated.
        /// </summary>
        private void UpdateCurrentTimeMarker()
        {
            if (this.IsMultiCalendar)
            {
                foreach (WeekCalendarView v in this.MultiCalendarDayViews)
                    v.UpdateCurrentTimeMarker();
                foreach (WeekCalendarView v in this.MultiCalendarWeekViews)
                    v.UpdateCurrentTimeMarker();
                foreach (MonthCalendarView v in this.MultiCalendarMonthViews)
                    v.UpdateCurrentTimeMarker();
                foreach (TimelineCalendarView v in this.MultiCalendarTimelineViews)
                    v.UpdateCurrentTimeMarker();
                // The ruler is a separate template part that only exists for the multi-calendar
                // layout, so it gets the time directly instead of through a view.
                if (_TimelineRuler != null)
                    _TimelineRuler.CurrentTime = GetCurrentTime();
            }
            else
            {
                if (this.DayView != null)
                    this.DayView.UpdateCurrentTimeMarker();
                if (this.WeekView != null)
                    this.WeekView.UpdateCurrentTimeMarker();
                if (this.MonthView != null)
                    this.MonthView.UpdateCurrentTimeMarker();
                if (this.TimelineView != null)
                    this.TimelineView.UpdateCurrentTimeMarker();
            }
        }
        /// <summary>
        /// Returns the current time shown by the calendar, which is <see cref="CurrentTime"/> when set or the local time otherwise.
        /// </summary>
        internal DateTime GetCurrentTime()
        {
            // Null means follow the local clock, which is read fresh on each call. Every marker
            // redraw therefore reflects the moment of the redraw.
            DateTime? time = CurrentTime;
            if (!time.HasValue)
                return DateTime.Now;
            return time.Value;
        }
        #endregion

        #region CurrentTimeMarkerVisibility
        /// <summary>Identifies the <see cref="CurrentTimeMarkerVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty CurrentTimeMarkerVisibilityProperty =
            DependencyProperty.Register("CurrentTimeMarkerVisibility", typeof(Visibility),
                typeof(CalendarView), new UIPropertyMetadata(Visibility.Collapsed, OnCurrentTimeMarkerVisibilityChanged));
        /// <summary>
        /// Gets or sets the visibility of the CurrentTime marker. This marker is displayed on time axis as small marker when time is during display hours.
        /// When set to visible and <see cref="CurrentTime"/> property is not set the current time will be automatically updated every second.
        /// </summary>
        public Visibility CurrentTimeMarkerVisibility
        {
            // Bound one-way into the per-owner day and week views. The callback below also starts
            // or stops the auto-update timer.
            get { return (Visibility)GetValue(CurrentTimeMarkerVisibilityProperty); }
            set { SetValue(CurrentTimeMarkerVisibilityProperty, value); }
        }
        private static void OnCurrentTimeMarkerVisibilityChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnCurrentTimeMarkerVisibilityChanged((Visibility)e.OldValue, (Visibility)e.NewValue);
        }
        /// <summary>
        /// Called when CurrentTimeMarkerVisibility property has changed, overrides the property changed behavior.
        /// </summary>
        protected virtual void OnCurrentTimeMarkerVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
            // The timer runs only while the marker is visible and no fixed CurrentTime is set. Any
            // other combination stops it, including hiding the marker while a local-time timer is
            // active.
            if (newValue == Visibility.Visible && !CurrentTime.HasValue)
                StartCurrentTimeMarkerAutoUpdate();
            else
                StopCurrentTimeMarkerAutoUpdate();
        }

        /// <summary>
        /// Thread-pool timer. Its callback never touches the views itself; it only posts work to
        /// the control's dispatcher.
        /// </summary>
        private System.Threading.Timer _CurrentTimeMarkerAutoUpdateTimer;
        private void StartCurrentTimeMarkerAutoUpdate()
        {
            // A timer already exists, so the call returns at once. Repeated starts, for example
            // from Loaded and from the visibility callback, create only one timer.
            if (_CurrentTimeMarkerAutoUpdateTimer != null)
                return;
            // A due time of 0 fires the first update immediately. After that the callback runs
            // every 6000 milliseconds.
            _CurrentTimeMarkerAutoUpdateTimer = new System.Threading.Timer(AutoUpdateCurrentTimerMarkerCallback, null, 0, 6000);
        }
        private void StopCurrentTimeMarkerAutoUpdate()
        {
            // The field is cleared before Dispose, so a following Start creates a new timer.
            // Calling Stop when no timer exists does nothing.
            System.Threading.Timer t = _CurrentTimeMarkerAutoUpdateTimer;
            _CurrentTimeMarkerAutoUpdateTimer = null;
            if (t != null)
                t.Dispose();
        }
        private void AutoUpdateCurrentTimerMarkerCallback(object state)
        {
            // Runs on a thread-pool thread, so the redraw is posted to the control's dispatcher at
            // Normal priority. The timer callback returns without waiting for it.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new DispatcherOperationCallback(UpdateCurrentTimeMarker), null);
        }
        /// <summary>
        /// Adapter that gives UpdateCurrentTimeMarker the DispatcherOperationCallback shape; the
        /// argument is ignored and null is returned.
        /// </summary>
        private object UpdateCurrentTimeMarker(object arg)
        {
            UpdateCurrentTimeMarker();
            return null;
        }
        #endregion

        #region TabStripVisibility
        /// <summary>Identifies the <see cref="TabStripVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty TabStripVisibilityProperty =
            DependencyProperty.Register("TabStripVisibility", typeof(Visibility),
                typeof(CalendarView), new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets the visibility of the tab strip in the calendar view.
        /// </summary>
        public Visibility TabStripVisibility
        {
            get { return (Visibility)GetValue(TabStripVisibilityProperty); }
            set { SetValue(TabStripVisibilityProperty, value); }
        }
        #endregion

        #region VisualStyle
        /// <summary>Identifies the <see cref="VisualStyle"/> attached property.</summary>
        public static readonly DependencyProperty VisualStyleProperty =
            DependencyProperty.RegisterAttached("VisualStyle", typeof(eScheduleVisualStyle),
                typeof(CalendarView), new FrameworkPropertyMetadata(eScheduleVisualStyle.Office2007Blue, 
                FrameworkPropertyMetadataOptions.Inherits, OnVisualStyleChanged));

        /// <summary>Returns the value of <see cref="VisualStyleProperty"/> attached property.</summary>
        public static eScheduleVisualStyle GetVisualStyle(DependencyObject target)
        {
            // Reads the inherited value, so an element without a local setting gets the style of
            // its nearest CalendarView ancestor.
            return (eScheduleVisualStyle)target.GetValue(VisualStyleProperty);
        }

        /// <summary>Sets the value of <see cref="VisualStyleProperty"/> attached property.</summary>
        public static void SetVisualStyle(DependencyObject target, eScheduleVisualStyle value)
        {
            target.SetValue(VisualStyleProperty, value);
        }

        private static void OnVisualStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnVisualStyleChanged(o, (eScheduleVisualStyle)e.OldValue, (eScheduleVisualStyle)e.NewValue);
        }

        private static void OnVisualStyleChanged(DependencyObject o, eScheduleVisualStyle oldValue, eScheduleVisualStyle newValue)
        {
            // The property is attached and inherits, so this callback also fires on descendant
            // elements that pick up a new value. Only a CalendarView acts on it.
            if (!(o is CalendarView))
                return;

            var control = (CalendarView)o;
            // In a visual designer neither the color scheme nor EffectiveStyle is changed.
            // EffectiveStyle then keeps whatever value it had before.
            if (!control.IsDesignMode)
            {
                // The color scheme switches before EffectiveStyle is set, so code reacting to an
                // EffectiveStyle change already sees the new colors.
                ScheduleColors.ChangeColorScheme(newValue);
                control.EffectiveStyle = GetEffectiveStyle(newValue);
            }
        }

        /// <summary>
        /// Collapses the visual styles into three rendering families. Office2013 and Office2016 map
        /// to Office2013, and the three Office2010 variants map to Office2010. Every other value,
        /// including the default Office2007Blue, maps to Office2007.
        /// </summary>
        internal static eEffectiveScheduleStyle GetEffectiveStyle(eScheduleVisualStyle style)
        {
            if (style == eScheduleVisualStyle.Office2013
                || style == eScheduleVisualStyle.Office2016)
                return eEffectiveScheduleStyle.Office2013;
            else if (style == eScheduleVisualStyle.Office2010Silver
                        || style == eScheduleVisualStyle.Office2010Blue
                        || style == eScheduleVisualStyle.Office2010Black)
                return eEffectiveScheduleStyle.Office2010;
            else
                return eEffectiveScheduleStyle.Office2007;
        }

        /// <summary>
        /// Gets or sets the visual style for the CalendarView instance.
        /// </summary>
        public eScheduleVisualStyle VisualStyle
        {
            // Setting it on the control sets the inherited attached value, so descendant views
            // that read the attached property follow this control's style.
            get { return GetVisualStyle(this); }
            set { SetVisualStyle(this, value); }
        }
        #endregion

        #region EffectiveStyle
        /// <summary>
        /// The default family, Office2007, matches the default VisualStyle. This matters because
        /// the VisualStyle callback runs only on an actual change, so an untouched control never
        /// computes it.
        /// </summary>
        private static readonly DependencyPropertyKey EffectiveStylePropertyKey =
            DependencyProperty.RegisterReadOnly("EffectiveStyle", typeof(eEffectiveScheduleStyle),
                typeof(CalendarView), new UIPropertyMetadata(eEffectiveScheduleStyle.Office2007, OnEffectiveStyleChanged));
        /// <summary>Identifies the <see cref="EffectiveStyle"/> dependency property.</summary>
        public static readonly DependencyProperty EffectiveStyleProperty = EffectiveStylePropertyKey.DependencyProperty;
        /// <summary>
        /// Gets or sets the CalendarView effective style. Effective style is automatically calculated based on current
        /// selected <see cref="VisualStyle"/>.
        /// </summary>
        public eEffectiveScheduleStyle EffectiveStyle
        {
            // Written only from OnVisualStyleChanged through GetEffectiveStyle; the setter is
            // internal.
            get { return (eEffectiveScheduleStyle)GetValue(EffectiveStyleProperty); }
            internal set { SetValue(EffectiveStylePropertyKey, value); }
        }

        private static void OnEffectiveStyleChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnEffectiveStyleChanged((eEffectiveScheduleStyle)e.OldValue, (eEffectiveScheduleStyle)e.NewValue);
        }
        /// <summary>
        /// Called when EffectiveStyle property changes. Overrides the default behavior.
        /// </summary>
        protected virtual void OnEffectiveStyleChanged(eEffectiveScheduleStyle oldValue, eEffectiveScheduleStyle newValue)
        {
        }
        #endregion

        #region MonthViewToolTipEnabled
        /// <summary>Identifies the <see cref="MonthViewToolTipEnabled"/> dependency property.</summary>
        public static readonly DependencyProperty MonthViewToolTipEnabledProperty =
            DependencyProperty.Register("MonthViewToolTipEnabled", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether tooltips are shown in Month View when mouse is above the appointment.
        /// </summary>
        public bool MonthViewToolTipEnabled
        {
            get { return (bool)GetValue(MonthViewToolTipEnabledProperty); }
            set { SetValue(MonthViewToolTipEnabledProperty, value); }
        }
        #endregion

        #region DayViewToolTipEnabled
        /// <summary>Identifies the <see cref="DayViewToolTipEnabled"/> dependency property.</summary>
        public static readonly DependencyProperty DayViewToolTipEnabledProperty =
            DependencyProperty.Register("DayViewToolTipEnabled", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether tooltips are shown in Day View when mouse is above the appointment.
        /// </summary>
        public bool DayViewToolTipEnabled
        {
            get { return (bool)GetValue(DayViewToolTipEnabledProperty); }
            set { SetValue(DayViewToolTipEnabledProperty, value); }
        }
        #endregion

        #region WeekViewToolTipEnabled
        /// <summary>Identifies the <see cref="WeekViewToolTipEnabled"/> dependency property.</summary>
        public static readonly DependencyProperty WeekViewToolTipEnabledProperty =
            DependencyProperty.Register("WeekViewToolTipEnabled", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether tooltips are shown in Week View when mouse is above the appointment.
        /// </summary>
        public bool WeekViewToolTipEnabled
        {
            get { return (bool)GetValue(WeekViewToolTipEnabledProperty); }
            set { SetValue(WeekViewToolTipEnabledProperty, value); }
        }
        #endregion

        #region TimelineViewToolTipEnabled
        /// <summary>Identifies the <see cref="TimelineViewToolTipEnabled"/> dependency property.</summary>
        public static readonly DependencyProperty TimelineViewToolTipEnabledProperty =
            DependencyProperty.Register("TimelineViewToolTipEnabled", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether tooltips are shown in Timeline View when mouse is above the appointment.
        /// </summary>
        public bool TimelineViewToolTipEnabled
        {
            get { return (bool)GetValue(TimelineViewToolTipEnabledProperty); }
            set { SetValue(TimelineViewToolTipEnabledProperty, value); }
        }
        #endregion

        #region EnableMultiUserDragDrop
        /// <summary>Identifies the <see cref="EnableMultiUserDragDrop"/> dependency property.</summary>
        public static readonly DependencyProperty EnableMultiUserDragDropProperty =
            DependencyProperty.Register("EnableMultiUserDragDrop", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether drag & drop between users/resources is enabled.
        /// </summary>
        [Description("Indicates whether drag & drop between users/resources is enabled. Default value is true which allows end-user to drag appointment to another resource.")]
        public bool EnableMultiUserDragDrop
        {
            get { return (bool)GetValue(EnableMultiUserDragDropProperty); }
            set { SetValue(EnableMultiUserDragDropProperty, value); }
        }
        #endregion

        #region CondensedTimelineHeight
        /// <summary>Identifies the <see cref="CondensedTimelineHeight"/> dependency property.</summary>
        public static readonly DependencyProperty CondensedTimelineHeightProperty =
            DependencyProperty.Register("CondensedTimelineHeight", typeof(double),
                typeof(CalendarView), new UIPropertyMetadata(double.NaN));
        /// <summary>
        /// Gets or sets fixed height for the CondensedTimeline. If set to double.NaN (default), height will be calculated from number of 
        /// <see cref="CondensedViewStartDate"/> and <see cref="CondensedViewEndDate"/>.
        /// </summary>
        public double CondensedTimelineHeight
        {
            // Bound one-way into every per-owner timeline view. NaN is the default and, by the
            // property's own description, asks for an automatic height.
            get { return (double)GetValue(CondensedTimelineHeightProperty); }
            set { SetValue(CondensedTimelineHeightProperty, value); }
        }
        #endregion

        #region CondensedViewStartDate
        /// <summary>Identifies the <see cref="CondensedViewStartDate"/> dependency property.</summary>
        public static readonly DependencyProperty CondensedViewStartDateProperty =
            DependencyProperty.Register("CondensedViewStartDate", typeof(DateTime),
                typeof(CalendarView), new UIPropertyMetadata(DateTime.Today.AddDays(-15), OnCondensedViewStartDateChanged));
        /// <summary>
        /// Gets or sets start date of the Condensed Timeline.
        /// </summary>
        public DateTime CondensedViewStartDate
        {
            // The default, 15 days before today, is computed once when the type is initialized. A
            // long-running process therefore keeps the date of that moment as its default.
            get { return (DateTime)GetValue(CondensedViewStartDateProperty); }
            set { SetValue(CondensedViewStartDateProperty, value); }
        }
        private static void OnCondensedViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnCondensedViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when CondensedViewStartDate property has changed, overrides the property changed behavior.
        /// </summary>
        protected virtual void OnCondensedViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Both ends of the condensed range feed the connector and the timeline scroll bar,
            // whose Maximum and Value are measured in hours from the start.
            UpdateCondensedConnector();
            UpdateTimelineScrollBar();
        }
        #endregion

        #region CondensedViewEndDate
        /// <summary>Identifies the <see cref="CondensedViewEndDate"/> dependency property.</summary>
        public static readonly DependencyProperty CondensedViewEndDateProperty =
            DependencyProperty.Register("CondensedViewEndDate", typeof(DateTime),
                typeof(CalendarView), new UIPropertyMetadata(DateTime.Today.AddDays(15),
                    OnCondensedViewEndDateChanged, OnCoerceCondensedViewEndDate));
        /// <summary>
        /// Gets or sets the End date of the Condensed Timeline.
        /// </summary>
        public DateTime CondensedViewEndDate
        {
            // The default, 15 days after today, is also fixed at type initialization, giving a
            // 30-day default condensed range.
            get { return (DateTime)GetValue(CondensedViewEndDateProperty); }
            set { SetValue(CondensedViewEndDateProperty, value); }
        }
        /// <summary>
        /// Static coercion hook that routes to the overridable instance method; a non-CalendarView
        /// owner keeps the requested value.
        /// </summary>
        private static object OnCoerceCondensedViewEndDate(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            if (v != null)
                return v.OnCoerceCondensedViewEndDate((DateTime)value);
            return value;
        }
        private static void OnCondensedViewEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnCondensedViewEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called to coerce requested CondensedViewEndDate property value.
        /// </summary>
        protected virtual DateTime OnCoerceCondensedViewEndDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when CondensedViewEndDate property has changed, overrides the property changed behavior.
        /// </summary>
        protected virtual void OnCondensedViewEndDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Same two updates as a start change. The connector receives the range only once the
            // end is after the start (see UpdateCondensedConnector).
            UpdateCondensedConnector();
            UpdateTimelineScrollBar();
        }
        #endregion

        #region DateNavigationVisibility
        /// <summary>Identifies the <see cref="DateNavigationVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty DateNavigationVisibilityProperty =
            DependencyProperty.Register("DateNavigationVisibility", typeof(Visibility),
                typeof(CalendarView), new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets the visibility of the date navigation control displayed at top-left of the control.
        /// </summary>
        public Visibility DateNavigationVisibility
        {
            get { return (Visibility)GetValue(DateNavigationVisibilityProperty); }
            set { SetValue(DateNavigationVisibilityProperty, value); }
        }
        #endregion

        #region LabelTimeSlot
        /// <summary>Identifies the <see cref="LabelTimeSlots"/> attached property.</summary>
        public static readonly DependencyProperty LabelTimeSlotsProperty =
            DependencyProperty.RegisterAttached("LabelTimeSlots", typeof(bool),
                typeof(CalendarView), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                OnLabelTimeSlotsChanged, OnCoerceLabelTimeSlots));
        /// <summary>
        /// Gets or sets whether time slots next to hour groups that end with hour are labeled.
        /// </summary>
        public bool LabelTimeSlots
        {
            // Inherited attached property, so descendants pick up the value set on the control
            // unless they set their own. AffectsRender invalidates rendering wherever it changes.
            get { return GetLabelTimeSlots(this); }
            set { SetLabelTimeSlots(this, value); }
        }
        private static object OnCoerceLabelTimeSlots(DependencyObject o, object value)
        {
            CalendarView c = o as CalendarView;
            // Coercion delegates to an overridable method, which by default keeps the requested
            // value.
            return c == null ? value : c.OnCoerceLabelTimeSlots((bool)value);
        }
        /// <summary>
        /// Called to coerce requested LabelTimeSlots value.
        /// </summary>
        protected virtual bool OnCoerceLabelTimeSlots(bool value)
        {
            return value;
        }
        /// <summary>Returns the value of <see cref="LabelTimeSlots"/> attached property.</summary>
        public static bool GetLabelTimeSlots(DependencyObject target)
        {
            return (bool)target.GetValue(LabelTimeSlotsProperty);
        }
        /// <summary>Sets the value of <see cref="LabelTimeSlots"/> attached property.</summary>
        public static void SetLabelTimeSlots(DependencyObject target, bool value)
        {
            target.SetValue(LabelTimeSlotsProperty, value);
        }
        private static void OnLabelTimeSlotsChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnLabelTimeSlotsChanged(o, (bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// No extra work is needed here. The AffectsRender option in the metadata already
        /// invalidates rendering on the element whose value changed.
        /// </summary>
        private static void OnLabelTimeSlotsChanged(DependencyObject o, bool oldValue, bool newValue)
        {
        }
        #endregion

        #region Is24HourFormat
        /// <summary>Identifies the <see cref="Is24HourFormat"/> attached property.</summary>
        public static readonly DependencyProperty Is24HourFormatProperty =
            DependencyProperty.RegisterAttached("Is24HourFormat", typeof(bool),
                typeof(CalendarView), new FrameworkPropertyMetadata(true, 
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                    OnIs24HourFormatChanged, OnCoerceIs24HourFormat));
        /// <summary>
        /// Gets or sets whether times are displayed in 24 hour format. Default value is true.
        /// </summary>
        public bool Is24HourFormat
        {
            // Inherited attached property like LabelTimeSlots. The default true comes from the
            // metadata, and descendants follow the control's setting.
            get { return GetIs24HourFormat(this); }
            set { SetIs24HourFormat(this, value); }
        }
        private static object OnCoerceIs24HourFormat(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceIs24HourFormat((bool)value);
        }
        /// <summary>
        /// Called to coerce requested Is24HourFormat property value.
        /// </summary>
        protected virtual bool OnCoerceIs24HourFormat(bool value)
        {
            return value;
        }
        /// <summary>Returns the value of <see cref="Is24HourFormat"/> attached property.</summary>
        public static bool GetIs24HourFormat(DependencyObject target)
        {
            return (bool)target.GetValue(Is24HourFormatProperty);
        }
        /// <summary>Sets the value of <see cref="Is24HourFormat"/> attached property.</summary>
        public static void SetIs24HourFormat(DependencyObject target, bool value)
        {
            target.SetValue(Is24HourFormatProperty, value);
        }
        private static void OnIs24HourFormatChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnIs24HourFormatChanged(o, (bool)e.OldValue, (bool)e.NewValue);
        }
        private static void OnIs24HourFormatChanged(DependencyObject o, bool oldValue, bool newValue)
        {
        }
        #endregion

        #region TimeSlotDuration
        /// <summary>Identifies the <see cref="TimeSlotDuration"/> attached property.</summary>
        public static readonly DependencyProperty TimeSlotDurationProperty =
            DependencyProperty.RegisterAttached("TimeSlotDuration", typeof(int),
                typeof(CalendarView), new FrameworkPropertyMetadata(30, 
                FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits,
                OnTimeSlotDurationChanged, OnCoerceTimeSlotDuration));
        /// <summary>
        /// Gets or sets the duration of time slot in minutes. Min value is 2 and max value is 60. 
        /// Default value is 30. Value must be divider of 60 otherwise property will be set to default value (30).
        /// </summary>
        public int TimeSlotDuration
        {
            // Inherited attached property, so descendant views read the same slot length. This
            // class also uses it to turn times into scroll offsets in ScrollToTimeInternal and
            // EnsureVisible.
            get { return GetTimeSlotDuration(this); }
            set { SetTimeSlotDuration(this, value); }
        }
        private static object OnCoerceTimeSlotDuration(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceTimeSlotDuration((int)value);
        }
        /// <summary>
        /// Called to coerce requested TimeSlotDuration property value.
        /// </summary>
        protected virtual int OnCoerceTimeSlotDuration(int value)
        {
            // Every requested value, including one set on a descendant element of a CalendarView
            // derived type, passes through VerifyTimeSlotDuration.
            return VerifyTimeSlotDuration(value);
        }
        /// <summary>
        /// Forces the slot length to a divisor of 60 within 2 to 60. The remainder check runs first
        /// and the clamp second.
        /// </summary>
        internal static int VerifyTimeSlotDuration(int value)
        {
            // Values that do not divide 60 fall back to 30. For example 45 leaves a remainder of
            // 15 and becomes 30, while 15 and 20 stay. A value above 60 also leaves a remainder,
            // since 60 % 120 is 60, so it becomes 30 here rather than reaching the cap below.
            if ((60 % value) != 0)
                value = 30;
            // The clamp to 2 through 60 catches 1, which divides 60 and so passes the check above;
            // 1 is raised to 2.
            if (value > 60)
                value = 60;
            else if (value < 2)
                value = 2;
            return value;
        }
        /// <summary>Returns the value of <see cref="TimeSlotDuration"/> attached property.</summary>
        public static int GetTimeSlotDuration(DependencyObject target)
        {
            return (int)target.GetValue(TimeSlotDurationProperty);
        }
        /// <summary>Sets the value of <see cref="TimeSlotDuration"/> attached property.</summary>
        public static void SetTimeSlotDuration(DependencyObject target, int value)
        {
            target.SetValue(TimeSlotDurationProperty, value);
        }
        private static void OnTimeSlotDurationChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnTimeSlotDurationChanged(o, (int)e.OldValue, (int)e.NewValue);
        }
        /// <summary>
        /// No extra work is needed; the AffectsRender and Inherits options handle propagation and
        /// redraw.
        /// </summary>
        private static void OnTimeSlotDurationChanged(DependencyObject o, int oldValue, int newValue)
        {
        }
        #endregion

        #region IsMultiCalendar
        /// <summary>
        /// Set from DisplayedOwners.Count &gt; 0 in OnDisplayedOwnersChanged and
        /// DisplayedOwnersCollectionChanged. Nearly every routing method branches on it to pick the
        /// template views or the per-owner lists.
        /// </summary>
        private static readonly DependencyPropertyKey IsMultiCalendarPropertyKey =
            DependencyProperty.RegisterReadOnly("IsMultiCalendar", typeof(bool),
                typeof(CalendarView), new FrameworkPropertyMetadata(false));
        /// <summary>Identifies the <see cref="IsMultiCalendar"/> dependency property.</summary>
        public static readonly DependencyProperty IsMultiCalendarProperty = IsMultiCalendarPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets whether CalendarView displays multiple calendar views per single time range.
        /// </summary>
        public bool IsMultiCalendar
        {
            get { return (bool)GetValue(IsMultiCalendarProperty); }
            internal set { SetValue(IsMultiCalendarPropertyKey, value); }
        }
        /// <summary>
        /// True whenever ViewSize is a number. It decides which per-owner view shows a vertical
        /// scroll bar: while it is false only the last view's bar is visible.
        /// </summary>
        private static readonly DependencyPropertyKey IsMultiScrollableCalendarPropertyKey =
            DependencyProperty.RegisterReadOnly("IsMultiScrollableCalendar", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(false));
        /// <summary>Identifies the <see cref="IsMultiScrollableCalendar"/> dependency property.</summary>
        public static readonly DependencyProperty IsMultiScrollableCalendarProperty = IsMultiScrollableCalendarPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets whether multiple calendar views are scrollable.
        /// </summary>
        public bool IsMultiScrollableCalendar
        {
            get { return (bool)GetValue(IsMultiScrollableCalendarProperty); }
            internal set { SetValue(IsMultiScrollableCalendarPropertyKey, value); }
        }
        #endregion

        #region ViewSize
        /// <summary>Identifies the <see cref="ViewSize"/> dependency property.</summary>
        public static readonly DependencyProperty ViewSizeProperty =
            DependencyProperty.Register("ViewSize", typeof(double),
                typeof(CalendarView), new UIPropertyMetadata(double.NaN,
                    OnViewSizeChanged, OnCoerceViewSize));
        /// <summary>
        /// Gets or sets the size of the views. Size is measured in pixels. This is used when calendar is
        /// used to display resource calendars or user calendars in multi-calendar view. Setting this property
        /// sets width for the DayView and WeekView and height for TimelineView.
        /// </summary>
        public double ViewSize
        {
            // NaN, the default, means automatic sizing. A number gives each per-owner view a fixed
            // width, or a height for timeline views, and switches to scrollable multi-calendar
            // mode.
            get { return (double)GetValue(ViewSizeProperty); }
            set { SetValue(ViewSizeProperty, value); }
        }
        /// <summary>
        /// Static coercion hook routing to OnCoerceViewSize; a non-CalendarView owner keeps the
        /// requested value.
        /// </summary>
        private static object OnCoerceViewSize(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceViewSize((double)value);
        }
        private static void OnViewSizeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnViewSizeChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// Called when ViewSize property value needs to be coerced.
        /// </summary>
        protected virtual double OnCoerceViewSize(double value)
        {
            // Infinite sizes become NaN, which means automatic sizing. Finite values under 1,
            // including 0 and negatives, become 1, and NaN passes through unchanged. For example
            // 0.5 and -5 both become 1.
            if (double.IsInfinity(value) || double.IsPositiveInfinity(value) || double.IsNegativeInfinity(value))
                value = double.NaN;
            else if (!double.IsNaN(value) && value < 1) value = 1;
            return value;
        }
        /// <summary>
        /// Called when Size has been changed.
        /// </summary>
        protected virtual void OnViewSizeChanged(double oldValue, double newValue)
        {
            // NaN switches off scrollable mode. Any number switches it on, and that changes which
            // view shows a scroll bar the next time the views are configured.
            if (double.IsNaN(newValue))
                this.IsMultiScrollableCalendar = false;
            else
                this.IsMultiScrollableCalendar = true;

            // Sizes are reapplied here only when moving between two numeric values. A move to or
            // from NaN is picked up the next time UpdateMultiCalendarControls runs, which handles
            // NaN as well.
            if (!double.IsNaN(oldValue) && !double.IsNaN(newValue))
                UpdateViewSize();
        }

        /// <summary>
        /// Applies ViewSize to the per-owner views: the width of day, week and month views, or the
        /// height of timeline views. With NaN the local value is cleared so the template sizing
        /// applies again. The loop indexes each list by owner position, so it expects every list to
        /// hold at least DisplayedOwners.Count views, which SyncViewsCount arranges.
        /// </summary>
        private void UpdateViewSize()
        {
            int last = this.DisplayedOwners.Count - 1;
            double width = this.ViewSize;
            for (int i = 0; i <= last; i++)
            {
                if (_DayViews != null)
                {
                    var v = _DayViews[i];
                    // Only the last day view shows its scroll bar, and only in non-scrollable
                    // mode. The other views keep theirs hidden and follow it through
                    // HandleWeekViewAppointmentScrollChanged.
                    v.VerticalScrollBarVisibility = (i == last && !this.IsMultiScrollableCalendar ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden);
                    if (double.IsNaN(width))
                        v.ClearValue(WeekCalendarView.WidthProperty);
                    else
                        v.Width = width;
                }
                if (_WeekViews != null)
                {
                    var v = _WeekViews[i];
                    v.VerticalScrollBarVisibility = (i == last && !this.IsMultiScrollableCalendar ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden);
                    if (double.IsNaN(width))
                        v.ClearValue(WeekCalendarView.WidthProperty);
                    else
                        v.Width = width;
                }
                // Month views have no scroll bar setting here; only their width follows ViewSize.
                if (_MonthViews != null)
                {
                    if (double.IsNaN(width))
                        _MonthViews[i].ClearValue(MonthCalendarView.WidthProperty);
                    else
                        _MonthViews[i].Width = width;
                }
                // Timeline views stack vertically, so ViewSize controls their height instead of
                // their width.
                if (_TimelineViews != null)
                {
                    if (double.IsNaN(width))
                        _TimelineViews[i].ClearValue(TimelineCalendarView.HeightProperty);
                    else
                        _TimelineViews[i].Height = width;
                }
            }
        }
        #endregion

        #region DisplayedOwners
        /// <summary>Identifies the <see cref="DisplayedOwners"/> dependency property.</summary>
        public static readonly DependencyProperty DisplayedOwnersProperty =
            DependencyProperty.Register("DisplayedOwners", typeof(ObservableCollection<string>),
                typeof(CalendarView), new FrameworkPropertyMetadata(null, OnDisplayedOwnersChanged));
        /// <summary>
        /// Gets or sets the collection of displayed owner keys that will identify owners whose calendars
        /// will be displayed in the multi-calendar CalendarView. Changing this property instructs CalendarView
        /// to show multiple calendar views for each particular owner. This property is used mostly to display
        /// user or resource calendars. Default value is an empty collection which indicates to CalendarView
        /// to show single calendar for all appointments.
        /// </summary>
        public ObservableCollection<string> DisplayedOwners
        {
            get
            {
                // The registered default is null. On the first read of an unset value a new empty
                // collection is stored, which runs OnDisplayedOwnersChanged and subscribes to its
                // CollectionChanged. A plain read can therefore set the property and fire its
                // callback.
                var w = (ObservableCollection<string>)GetValue(DisplayedOwnersProperty);
                if (w == null && DependencyExtensions.IsUnsetValue(DisplayedOwnersProperty, this, true))
                {
                    w = new ObservableCollection<string>();
                    SetValue(DisplayedOwnersProperty, w);
                }
                return w;
            }
            set { SetValue(DisplayedOwnersProperty, value); }
        }
        private static void OnDisplayedOwnersChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnDisplayedOwnersChanged((ObservableCollection<string>)e.OldValue, (ObservableCollection<string>)e.NewValue);
        }
        /// <summary>
        /// Called when DisplayedOwners property on the instance changed.
        /// </summary>
        protected virtual void OnDisplayedOwnersChanged(ObservableCollection<string> oldValue, ObservableCollection<string> newValue)
        {
            // Unsubscribing the old collection keeps edits to a discarded list from rebuilding
            // this control's views.
            if (oldValue != null)
                oldValue.CollectionChanged -= DisplayedOwnersCollectionChanged;
            if (newValue != null)
            {
                newValue.CollectionChanged += DisplayedOwnersCollectionChanged;
                // Any non-empty collection switches to multi-calendar mode; a null or empty one
                // switches back to the single template views.
                IsMultiCalendar = newValue.Count > 0;
            }
            else
                IsMultiCalendar = false;

            // Before the template is applied there are no panels to fill. OnApplyTemplate calls
            // UpdateMultiCalendarControls itself once the panels are known.
            if (_TemplateApplied)
                this.UpdateMultiCalendarControls();
        }

        /// <summary>
        /// Any add, remove, move or reset re-evaluates IsMultiCalendar and rebuilds the per-owner
        /// views. Unlike the property callback this also runs before the template is applied;
        /// UpdateMultiCalendarControls then empties the lists or returns early because no panel
        /// exists.
        /// </summary>
        private void DisplayedOwnersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (DisplayedOwners != null && DisplayedOwners.Count > 0)
                IsMultiCalendar = true;
            else
                IsMultiCalendar = false;
            UpdateMultiCalendarControls();
        }
        #endregion

        #region StartTime
        /// <summary>Identifies the <see cref="StartTime"/> attached property.</summary>
        public static readonly DependencyProperty StartTimeProperty =
            DependencyProperty.RegisterAttached("StartTime", typeof(DateTime?),
                typeof(CalendarView), new UIPropertyMetadata(null, OnStartTimeChanged));

        /// <summary>Returns the value of <see cref="StartTime"/> attached property.</summary>
        public static DateTime? GetStartTime(UIElement target)
        {
            // Attached to custom items placed in the control. The views use the start and end
            // times to position them.
            return (DateTime?)target.GetValue(StartTimeProperty);
        }

        /// <summary>Sets the value of <see cref="StartTime"/> attached property.</summary>
        public static void SetStartTime(UIElement target, DateTime? value)
        {
            target.SetValue(StartTimeProperty, value);
        }

        private static void OnStartTimeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnStartTimeChanged((UIElement)o, (DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }

        private static void OnStartTimeChanged(UIElement o, DateTime? oldValue, DateTime? newValue)
        {
            // A change to either attached time recomputes IsAllDayEvent from the pair. It then
            // raises ItemTimeChanged from the item itself, so the event bubbles to the hosting
            // CalendarView, whose class handler places the item again in the selected view.
            UpdateIsAllDayEvent(o, newValue, GetEndTime(o));
            o.RaiseEvent(new RoutedEventArgs(ItemTimeChangedEvent));
        }
        #endregion

        #region EndTime
        /// <summary>Identifies the <see cref="EndTime"/> attached property.</summary>
        public static readonly DependencyProperty EndTimeProperty =
            DependencyProperty.RegisterAttached("EndTime", typeof(DateTime?),
                typeof(CalendarView), new UIPropertyMetadata(null, OnEndTimeChanged));

        /// <summary>Returns the value of <see cref="EndTime"/> attached property.</summary>
        public static DateTime? GetEndTime(UIElement target)
        {
            return (DateTime?)target.GetValue(EndTimeProperty);
        }

        /// <summary>Sets the value of <see cref="EndTime"/> attached property.</summary>
        public static void SetEndTime(UIElement target, DateTime? value)
        {
            target.SetValue(EndTimeProperty, value);
        }

        private static void OnEndTimeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnEndTimeChanged((UIElement)o, (DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }

        private static void OnEndTimeChanged(UIElement o, DateTime? oldValue, DateTime? newValue)
        {
            // Mirror of the start-time handler: the pair is re-evaluated with the stored start
            // time and the same bubbling event is raised.
            UpdateIsAllDayEvent(o, GetStartTime(o), newValue);
            o.RaiseEvent(new RoutedEventArgs(ItemTimeChangedEvent));
        }

        /// <summary>
        /// The flag is true when start precedes end and the span is at least one day or crosses a
        /// date boundary. So 23:00 to 01:00 the next day is all-day, while 09:00 to 17:00 on one
        /// day is not. If either time is missing the flag is cleared. If both exist but start is
        /// not before end, the flag is left as it was.
        /// </summary>
        private static void UpdateIsAllDayEvent(DependencyObject o, DateTime? start, DateTime? end)
        {
            if (start.HasValue && end.HasValue)
            {
                if (start.Value < end.Value)
                {
                    if (end.Value.Subtract(start.Value).TotalDays >= 1 ||
                        !DateTimeHelper.IsSameDay(start.Value, end.Value))
                    {
                        SetIsAllDayEvent(o, true);
                        return;
                    }
                    else
                    {
                        SetIsAllDayEvent(o, false);
                        return;
                    }
                }
            }
            else
                SetIsAllDayEvent(o, false);
        }
        #endregion

        #region OwnerKey
        /// <summary>Identifies the <see cref="OwnerKey"/> attached property.</summary>
        public static readonly DependencyProperty OwnerKeyProperty =
            DependencyProperty.RegisterAttached("OwnerKey", typeof(string),
                typeof(CalendarView), new UIPropertyMetadata(null, OnOwnerKeyChanged));

        /// <summary>Returns the value of <see cref="OwnerKey"/> attached property.</summary>
        public static string GetOwnerKey(DependencyObject target)
        {
            // Attached key of the owner a custom item belongs to. A change bubbles
            // ItemOwnerChanged so the item is placed again.
            return (string)target.GetValue(OwnerKeyProperty);
        }

        /// <summary>Sets the value of <see cref="OwnerKey"/> attached property.</summary>
        public static void SetOwnerKey(DependencyObject target, string value)
        {
            target.SetValue(OwnerKeyProperty, value);
        }

        private static void OnOwnerKeyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            OnOwnerKeyChanged(o, (string)e.OldValue, (string)e.NewValue);
        }

        private static void OnOwnerKeyChanged(DependencyObject o, string oldValue, string newValue)
        {
            // Only UIElements can raise routed events. Other dependency objects store the key but
            // send no notification.
            UIElement element = o as UIElement;
            if (element != null)
                element.RaiseEvent(new RoutedEventArgs(ItemOwnerChangedEvent));
        }
        #endregion

        #region IsAllDayEvent
        /// <summary>
        /// The key is internal, so only code in this assembly, such as UpdateIsAllDayEvent, can
        /// write the flag; others can only read it.
        /// </summary>
        internal static readonly DependencyPropertyKey IsAllDayEventPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("IsAllDayEvent", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(false));
        /// <summary>Identifies the <see cref="IsAllDayEvent"/> dependency property.</summary>
        public static readonly DependencyProperty IsAllDayEventProperty = IsAllDayEventPropertyKey.DependencyProperty;

        /// <summary>Returns the value of <see cref="IsAllDayEvent"/> attached property.</summary>
        public static bool GetIsAllDayEvent(DependencyObject target)
        {
            // Computed from StartTime and EndTime whenever either changes; it is never set
            // directly by item authors.
            return (bool)target.GetValue(IsAllDayEventProperty);
        }

        internal static void SetIsAllDayEvent(DependencyObject target, bool value)
        {
            target.SetValue(IsAllDayEventPropertyKey, value);
        }
        #endregion

        #region ItemTimeChanged event

        /// <summary>Identifies the ItemTimeChanged routed event.</summary>
        public static readonly RoutedEvent ItemTimeChangedEvent = EventManager.RegisterRoutedEvent("ItemTimeChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>
        /// Defines an event that occurs when StartTime or EndTime attached property on the custom item changed.
        /// </summary>
        public event RoutedEventHandler ItemTimeChanged
        {
            // Bubbling event. The class handler registered in the static constructor sees it
            // before instance handlers on the control do.
            add { AddHandler(ItemTimeChangedEvent, value); }
            remove { RemoveHandler(ItemTimeChangedEvent, value); }
        }

        /// <summary>
        /// Called when ItemTimeChanged event occurs.
        /// </summary>
        protected virtual void OnItemTimeChanged()
        {
            // Raised from this control itself, so the class handler receives it with this control
            // as the Source.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ItemTimeChangedEvent);
            RaiseEvent(newEventArgs);
        }

        #endregion

        #region ItemOwnerChanged event
        /// <summary>Identifies the ItemOwnerChanged routed event.</summary>
        public static readonly RoutedEvent ItemOwnerChangedEvent = EventManager.RegisterRoutedEvent("ItemOwnerChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>
        /// Defines an event that occurs when OwnerKey attached property on the custom item changed.
        /// </summary>
        public event RoutedEventHandler ItemOwnerChanged
        {
            add { AddHandler(ItemOwnerChangedEvent, value); }
            remove { RemoveHandler(ItemOwnerChangedEvent, value); }
        }
        /// <summary>
        /// Called when ItemOwnerChanged event occurs.
        /// </summary>
        protected virtual void OnItemOwnerChanged()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ItemOwnerChangedEvent);
            RaiseEvent(newEventArgs);
        }
        #endregion

        #region ParentView
        /// <summary>
        /// Records which calendar view kind an element belongs to. NotifyIsSelectedChanged compares
        /// it to decide which other AppointmentViews stay selected.
        /// </summary>
        internal static readonly DependencyPropertyKey ParentViewPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("ParentView", typeof(eCalendarView),
                typeof(CalendarView), new UIPropertyMetadata(eCalendarView.None));
        /// <summary>Identifies the <see cref="ParentView"/> attached property.</summary>
        public static readonly DependencyProperty ParentViewProperty = ParentViewPropertyKey.DependencyProperty;
        /// <summary>Returns the value of <see cref="ParentViewProperty"/> attached property.</summary>
        public static eCalendarView GetParentView(DependencyObject target)
        {
            // Elements that were never marked return None, the registered default.
            return (eCalendarView)target.GetValue(ParentViewProperty);
        }
        internal static void SetParentView(DependencyObject target, eCalendarView value)
        {
            target.SetValue(ParentViewPropertyKey, value);
        }
        #endregion

        #region DayTabHeader
        /// <summary>Identifies the <see cref="DayTabHeader"/> dependency property.</summary>
        public static readonly DependencyProperty DayTabHeaderProperty =
            DependencyProperty.Register("DayTabHeader", typeof(string),
                typeof(CalendarView), new UIPropertyMetadata("Day"));
        /// <summary>
        /// Gets or sets the Day view tab header text. Default value is "Day".
        /// </summary>
        [Localizability(LocalizationCategory.Text)]
        public string DayTabHeader
        {
            // Marked localizable so a localization tool can translate the default header text.
            get { return (string)GetValue(DayTabHeaderProperty); }
            set { SetValue(DayTabHeaderProperty, value); }
        }
        #endregion

        #region WeekTabHeader
        /// <summary>Identifies the <see cref="WeekTabHeader"/> dependency property.</summary>
        public static readonly DependencyProperty WeekTabHeaderProperty =
            DependencyProperty.Register("WeekTabHeader", typeof(string),
                typeof(CalendarView), new UIPropertyMetadata("Week"));
        /// <summary>
        /// Gets or sets the Week view tab header text. Default value is "Week".
        /// </summary>
        [Localizability(LocalizationCategory.Text)]
        public string WeekTabHeader
        {
            get { return (string)GetValue(WeekTabHeaderProperty); }
            set { SetValue(WeekTabHeaderProperty, value); }
        }
        #endregion

        #region MonthTabHeader
        /// <summary>Identifies the <see cref="MonthTabHeader"/> dependency property.</summary>
        public static readonly DependencyProperty MonthTabHeaderProperty =
            DependencyProperty.Register("MonthTabHeader", typeof(string),
                typeof(CalendarView), new UIPropertyMetadata("Month"));
        /// <summary>
        /// Gets or sets the Month view tab header text. Default value is "Month".
        /// </summary>
        [Localizability(LocalizationCategory.Text)]
        public string MonthTabHeader
        {
            get { return (string)GetValue(MonthTabHeaderProperty); }
            set { SetValue(MonthTabHeaderProperty, value); }
        }
        #endregion

        #region TimelineTabHeader
        /// <summary>Identifies the <see cref="TimelineTabHeader"/> dependency property.</summary>
        public static readonly DependencyProperty TimelineTabHeaderProperty =
            DependencyProperty.Register("TimelineTabHeader", typeof(string),
                typeof(CalendarView), new UIPropertyMetadata("Timeline"));
        /// <summary>
        /// Gets or sets the Timeline view tab header text. Default value is "Timeline".
        /// </summary>
        [Localizability(LocalizationCategory.Text)]
        public string TimelineTabHeader
        {
            get { return (string)GetValue(TimelineTabHeaderProperty); }
            set { SetValue(TimelineTabHeaderProperty, value); }
        }
        #endregion

        #region AutoPopupReminderDialog
        /// <summary>Identifies the <see cref="AutoPopupReminderDialog"/> dependency property.</summary>
        public static readonly DependencyProperty AutoPopupReminderDialogProperty =
            DependencyProperty.Register("AutoPopupReminderDialog", typeof(bool),
                typeof(CalendarView), new FrameworkPropertyMetadata(true, OnAutoPopupReminderDialogChanged));

        /// <summary>
        /// Gets or sets whether Reminder window is shown when reminder is fired.
        /// </summary>
        public bool AutoPopupReminderDialog
        {
            // A change to false closes any open reminder window right away (see
            // OnAutoPopupReminderDialogChanged).
            get { return (bool)GetValue(AutoPopupReminderDialogProperty); }
            set { SetValue(AutoPopupReminderDialogProperty, value); }
        }
        private static void OnAutoPopupReminderDialogChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnAutoPopupReminderDialogChanged((bool)e.OldValue, (bool)e.NewValue);
        }
        /// <summary>
        /// Called when AutoPopupReminderDialog property has changed, overrides the property changed behavior.
        /// </summary>
        protected virtual void OnAutoPopupReminderDialogChanged(bool oldValue, bool newValue)
        {
            // Turning the popup off closes any open reminder window. Turning it back on opens
            // nothing until the next reminder fires.
            if (!newValue)
                CloseReminderWindow();
        }
        #endregion

        #region DayView
        private static readonly DependencyPropertyKey DayViewPropertyKey =
            DependencyProperty.RegisterReadOnly("DayView", typeof(WeekCalendarView),
                typeof(CalendarView), new FrameworkPropertyMetadata(null));
        /// <summary>Identifies the <see cref="DayView"/> dependency property.</summary>
        public static readonly DependencyProperty DayViewProperty = DayViewPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the Day view instance that is used to display the day.
        /// </summary>
        public WeekCalendarView DayView
        {
            // Set from the template part named dayView in OnApplyTemplate. It is null before that
            // or when the template lacks the part.
            get { return (WeekCalendarView)GetValue(DayViewProperty); }
            internal set { SetValue(DayViewPropertyKey, value); }
        }
        #endregion

        #region WeekView
        private static readonly DependencyPropertyKey WeekViewPropertyKey =
            DependencyProperty.RegisterReadOnly("WeekView", typeof(WeekCalendarView),
                typeof(CalendarView), new FrameworkPropertyMetadata(null));
        /// <summary>Identifies the <see cref="WeekView"/> dependency property.</summary>
        public static readonly DependencyProperty WeekViewProperty = WeekViewPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the Week view instance that is used to display the default week.
        /// </summary>
        public WeekCalendarView WeekView
        {
            get { return (WeekCalendarView)GetValue(WeekViewProperty); }
            internal set { SetValue(WeekViewPropertyKey, value); }
        }
        #endregion

        #region MonthView
        private static readonly DependencyPropertyKey MonthViewPropertyKey =
            DependencyProperty.RegisterReadOnly("MonthView", typeof(MonthCalendarView),
                typeof(CalendarView), new FrameworkPropertyMetadata(null));
        /// <summary>Identifies the <see cref="MonthView"/> dependency property.</summary>
        public static readonly DependencyProperty MonthViewProperty = MonthViewPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the Month view instance that is used to display the month
        /// </summary>
        public MonthCalendarView MonthView
        {
            get { return (MonthCalendarView)GetValue(MonthViewProperty); }
            internal set { SetValue(MonthViewPropertyKey, value); }
        }
        #endregion

        #region TimelineView
        private static readonly DependencyPropertyKey TimelineViewPropertyKey =
            DependencyProperty.RegisterReadOnly("TimelineView", typeof(TimelineCalendarView),
                typeof(CalendarView), new UIPropertyMetadata(null));
        /// <summary>Identifies the <see cref="TimelineView"/> dependency property.</summary>
        public static readonly DependencyProperty TimelineViewProperty = TimelineViewPropertyKey.DependencyProperty;
        /// <summary>
        /// Gets the Timeline view instance that is used to display the timeline.
        /// </summary>
        public TimelineCalendarView TimelineView
        {
            // Template part timelineView. Sync code reads its ViewEndDate to decide whether a date
            // is already visible.
            get { return (TimelineCalendarView)GetValue(TimelineViewProperty); }
            internal set { SetValue(TimelineViewPropertyKey, value); }
        }
        #endregion

        #region TabInfo
        /// <summary>Identifies the <see cref="TabInfo"/> dependency property.</summary>
        public static readonly DependencyProperty TabInfoProperty =
            DependencyProperty.Register("TabInfo", typeof(object),
                typeof(CalendarView), new UIPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the TabInfo data for Calendar. The property is used to store the data for any 
        /// external tab item that might be used with the calendar view.
        /// </summary>
        public object TabInfo
        {
            // Not read anywhere in this class; it only stores data for callers.
            get { return GetValue(TabInfoProperty); }
            set { SetValue(TabInfoProperty, value); }
        }
        #endregion

        #region TabHeader
        /// <summary>Identifies the <see cref="TabHeader"/> dependency property.</summary>
        public static readonly DependencyProperty TabHeaderProperty =
            DependencyProperty.Register("TabHeader", typeof(object),
                typeof(CalendarView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the tab item header displayed above Calendar control. 
        /// </summary>
        public object TabHeader
        {
            get { return GetValue(TabHeaderProperty); }
            set { SetValue(TabHeaderProperty, value); }
        }
        #endregion

        #region TabFooter
        /// <summary>Identifies the <see cref="TabFooter"/> dependency property.</summary>
        public static readonly DependencyProperty TabFooterProperty =
            DependencyProperty.Register("TabFooter", typeof(object),
                typeof(CalendarView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the footer displayed below the Calendar.
        /// </summary>
        public object TabFooter
        {
            get { return GetValue(TabFooterProperty); }
            set { SetValue(TabFooterProperty, value); }
        }
        #endregion

        #region DayViewVisibility
        /// <summary>Identifies the <see cref="DayViewVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty DayViewVisibilityProperty =
            DependencyProperty.Register("DayViewVisibility", typeof(Visibility),
                typeof(CalendarView), new FrameworkPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets whether Day view tab item is visible. Calendar view supports four different
        /// views for the calendar: Day, Week, Month and Timeline. Using different view properties you can
        /// control whether and how each view is displayed.
        /// </summary>
        public Visibility DayViewVisibility
        {
            // OnApplyTemplate moves SelectedView away from a view whose visibility is not Visible,
            // in the order described there.
            get { return (Visibility)GetValue(DayViewVisibilityProperty); }
            set { SetValue(DayViewVisibilityProperty, value); }
        }
        #endregion

        #region WeekViewVisibility
        /// <summary>Identifies the <see cref="WeekViewVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty WeekViewVisibilityProperty =
            DependencyProperty.Register("WeekViewVisibility", typeof(Visibility),
                typeof(CalendarView), new FrameworkPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets whether Week view tab item is visible. Calendar view supports four different
        /// views for the calendar: Day, Week, Month and Timeline. Using different view properties you can
        /// control whether and how each view is displayed.
        /// </summary>
        public Visibility WeekViewVisibility
        {
            get { return (Visibility)GetValue(WeekViewVisibilityProperty); }
            set { SetValue(WeekViewVisibilityProperty, value); }
        }
        #endregion

        #region MonthViewVisibility
        /// <summary>Identifies the <see cref="MonthViewVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty MonthViewVisibilityProperty =
            DependencyProperty.Register("MonthViewVisibility", typeof(Visibility),
                typeof(CalendarView), new FrameworkPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets whether Month view tab item is visible. Calendar view supports four different
        /// views for the calendar: Day, Week, Month and Timeline. Using different view properties you can
        /// control whether and how each view is displayed.
        /// </summary>
        public Visibility MonthViewVisibility
        {
            get { return (Visibility)GetValue(MonthViewVisibilityProperty); }
            set { SetValue(MonthViewVisibilityProperty, value); }
        }
        #endregion

        #region TimelineViewVisibility
        /// <summary>Identifies the <see cref="TimelineViewVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty TimelineViewVisibilityProperty =
            DependencyProperty.Register("TimelineViewVisibility", typeof(Visibility),
                typeof(CalendarView), new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Gets or sets whether Timeline view tab item is visible. Calendar view supports four different
        /// views for the calendar: Day, Week, Month and Timeline. Using different view properties you can
        /// control whether and how each view is displayed.
        /// </summary>
        public Visibility TimelineViewVisibility
        {
            get { return (Visibility)GetValue(TimelineViewVisibilityProperty); }
            set { SetValue(TimelineViewVisibilityProperty, value); }
        }
        #endregion

        #region CalendarContextMenu
        /// <summary>Identifies the <see cref="CalendarContextMenu"/> dependency property.</summary>
        public static readonly DependencyProperty CalendarContextMenuProperty =
            DependencyProperty.Register("CalendarContextMenu", typeof(ContextMenu),
                typeof(CalendarView), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Gets or sets the value of the context menu that is displayed when new appointment is created or when
        /// mouse right-click occurred on the existing appointment.
        /// </summary>
        public ContextMenu CalendarContextMenu
        {
            // Bound one-way into every per-owner view of all four kinds.
            get { return (ContextMenu)GetValue(CalendarContextMenuProperty); }
            set { SetValue(CalendarContextMenuProperty, value); }
        }
        #endregion

        #region DateSelectionStart
        /// <summary>Identifies the <see cref="DateSelectionStart"/> dependency property.</summary>
        public static readonly DependencyProperty DateSelectionStartProperty =
            DependencyProperty.Register("DateSelectionStart", typeof(DateTime?),
                typeof(CalendarView), new FrameworkPropertyMetadata(null, OnDateSelectionStartChanged));
        /// <summary>
        /// Gets or sets the start time of the selection in Day view. Setting this property does
        /// not change the view. There are other overload methods on the CalendarView to automatically
        /// change the view to specific date and time. The selection range is used by <see cref="UserDateChanged"/> event
        /// to raise new event when user changes date/time range.
        /// </summary>
        public DateTime? DateSelectionStart
        {
            // Bound two-way into every per-owner view, so a selection made in any of them is
            // written back here and shared by all.
            get { return (DateTime?)GetValue(DateSelectionStartProperty); }
            set { SetValue(DateSelectionStartProperty, value); }
        }
        private static void OnDateSelectionStartChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnDateSelectionStartChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when DateSelectionStart property changes.
        /// </summary>
        protected virtual void OnDateSelectionStartChanged(DateTime? oldValue, DateTime? newValue)
        {
            // Both ends go through the same check, so one handler covers a change of either end.
            OnDateSelectionChanged();
        }

        #endregion

        #region DateSelectionEnd
        /// <summary>Identifies the <see cref="DateSelectionEnd"/> dependency property.</summary>
        public static readonly DependencyProperty DateSelectionEndProperty =
            DependencyProperty.Register("DateSelectionEnd", typeof(DateTime?),
                typeof(CalendarView), new FrameworkPropertyMetadata(null, OnDateSelectionEndChanged));
        /// <summary>
        /// Gets or sets the end time of the selection in the Day view. Setting this property does
        /// not change the view. There are other overload methods on the CalendarView to automatically
        /// change the view to specific date and time. The selection range is used by <see cref="UserDateChanged"/> event
        /// to raise new event when user changes date/time range.
        /// </summary>
        public DateTime? DateSelectionEnd
        {
            get { return (DateTime?)GetValue(DateSelectionEndProperty); }
            set { SetValue(DateSelectionEndProperty, value); }
        }
        private static void OnDateSelectionEndChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnDateSelectionEndChanged((DateTime?)e.OldValue, (DateTime?)e.NewValue);
        }
        /// <summary>
        /// Called when DateSelectionEnd property changes.
        /// </summary>
        protected virtual void OnDateSelectionEndChanged(DateTime? oldValue, DateTime? newValue)
        {
            OnDateSelectionChanged();
        }
        #endregion

        #region DateSelectionChanged event
        /// <summary>Identifies the DateSelectionChanged routed event.</summary>
        public static readonly RoutedEvent DateSelectionChangedEvent =
            EventManager.RegisterRoutedEvent("DateSelectionChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when DateSelectionStart or DateSelection has changed.
        /// </summary>
        public event RoutedEventHandler DateSelectionChanged
        {
            add { AddHandler(DateSelectionChangedEvent, value); }
            remove { RemoveHandler(DateSelectionChangedEvent, value); }
        }
        /// <summary>
        /// Called when DateSelectionChanged event occurs. Overrides the default behavior.
        /// </summary>
        protected virtual void OnDateSelectionChanged()
        {
            // The event is raised only for a consistent range: both ends set with the end not
            // before the start, or both cleared. When the two ends are set one after the other, a
            // reversed in-between pair is not reported.
            if ((DateSelectionStart.HasValue && DateSelectionEnd.HasValue && DateSelectionEnd.Value >= DateSelectionStart.Value) ||
                (!DateSelectionStart.HasValue && !DateSelectionEnd.HasValue))
            {
                RoutedEventArgs e = new RoutedEventArgs(DateSelectionChangedEvent);
                RaiseEvent(e);
            }

            // With a complete time range, any appointment selection is cleared, so a selected time
            // range and selected appointments do not coexist.
            if(this.DateSelectionStart.HasValue)
            {
                if(this.DateSelectionEnd.HasValue)
                {
                    UpdateSelectedAppointments();
                    ReadOnlyCollection<AppointmentView> selectedAppointments = SelectedAppointments;
                    if(selectedAppointments.Count>0)
                    {
                        AppointmentView[] appointmentSelection = new AppointmentView[selectedAppointments.Count];
                        // A copy is iterated because deselecting can change the selection while
                        // the loop runs.
                        selectedAppointments.CopyTo(appointmentSelection, 0);
                        foreach(AppointmentView av in appointmentSelection)
                        {
                            av.IsSelected = false;
                        }
                    }
                        
                }
            }
        }
        #endregion

        #region AutoSyncViewDates
        /// <summary>Identifies the <see cref="AutoSyncViewDates"/> dependency property.</summary>
        public static readonly DependencyProperty AutoSyncViewDatesProperty =
            DependencyProperty.Register("AutoSyncViewDates", typeof(bool),
                typeof(CalendarView), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether CalendarView automatically syncronizes dates between different views. Default value is true.
        /// </summary>
        public bool AutoSyncViewDates
        {
            // When false, the change handlers of DayViewDate, WeekViewStartDate,
            // MonthViewStartDate and TimelineViewStartDate skip moving the other views.
            get { return (bool)GetValue(AutoSyncViewDatesProperty); }
            set { SetValue(AutoSyncViewDatesProperty, value); }
        }
        #endregion

        #region CalendarModel
        /// <summary>Identifies the <see cref="CalendarModel"/> dependency property.</summary>
        public static readonly DependencyProperty CalendarModelProperty =
            DependencyProperty.Register("CalendarModel", typeof(Model.CalendarModel),
                typeof(CalendarView), new FrameworkPropertyMetadata(null, OnCalendarModelChanged));
        /// <summary>
        /// Gets or sets the calendar model that is used to store all data.
        /// </summary>
        public Model.CalendarModel CalendarModel
        {
            // Bound one-way into every per-owner view. The lazily created condensed connector also
            // captures it on first use.
            get { return (Model.CalendarModel)GetValue(CalendarModelProperty); }
            set { SetValue(CalendarModelProperty, value); }
        }
        private static void OnCalendarModelChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView d = o as CalendarView;
            if (d != null)
                d.OnCalendarModelChanged((Model.CalendarModel)e.OldValue, (Model.CalendarModel)e.NewValue);
        }
        /// <summary>
        /// Called when the CalendarModel property has changed. Overrides the default behavior.
        /// </summary>
        protected virtual void OnCalendarModelChanged(Model.CalendarModel oldValue, Model.CalendarModel newValue)
        {
            // The model's event handlers move from the old model to the new one, so only the
            // current model's reminders and start-time notifications reach this control.
            if (oldValue != null)
            {
                oldValue.AppointmentStartTimeReached -= ModelAppointmentStartTimeReached;
                oldValue.ReminderNotification -= ModelReminderNotification;
            }

            if (newValue != null)
            {
                newValue.AppointmentStartTimeReached += ModelAppointmentStartTimeReached;
                newValue.ReminderNotification += ModelReminderNotification;
            }
        }
        #endregion

        #region SelectedView
        /// <summary>Identifies the <see cref="SelectedView"/> dependency property.</summary>
        public static readonly DependencyProperty SelectedViewProperty =
            DependencyProperty.Register("SelectedView", typeof(eCalendarView),
                typeof(CalendarView), new FrameworkPropertyMetadata(eCalendarView.Day, OnSelectedViewChanged));
        /// <summary>
        /// Gets or sets currently displayed calendar view. Default value is <see cref="eCalendarView.Day"/>. Setting this does not
        /// change any date/time ranges but merely changes the view in which the dates are displayed.
        /// </summary>
        public eCalendarView SelectedView
        {
            // Changed by code or by the tab strip through TabControlSelectionChanged. The static
            // callback below saves and restores the date selections around the switch.
            get { return (eCalendarView)GetValue(SelectedViewProperty); }
            set { SetValue(SelectedViewProperty, value); }
        }
        private static void OnSelectedViewChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Saves each template view's date selection before the instance handler clears
            // DateSelectionStart and DateSelectionEnd, and restores them afterwards. It then
            // shows, in the newly selected view, the date of the day view's selection. The save
            // happens only when all three template views exist; otherwise nothing is restored or
            // shown.
            CalendarView c = o as CalendarView;
            DateTime? daySelectionStart = null, daySelectionEnd = null;
            DateTime? weekSelectionStart = null, weekSelectionEnd = null;
            DateTime? monthSelectionStart = null, monthSelectionEnd = null;
            if (c.DayView != null && c.WeekView != null && c.MonthView != null)
            {
                daySelectionStart = c.DayView.DateSelectionStart;
                daySelectionEnd = c.DayView.DateSelectionEnd;

                weekSelectionStart = c.WeekView.DateSelectionStart;
                weekSelectionEnd = c.WeekView.DateSelectionEnd;

                monthSelectionStart = c.MonthView.DateSelectionStart;
                monthSelectionEnd = c.MonthView.DateSelectionEnd;
            }

            if (c != null)
            {
                // The instance handler clears the shared selection, switches the active views and
                // raises the events. The selections saved above are written back after it returns.
                c.OnSelectedViewChanged((eCalendarView)e.OldValue, (eCalendarView)e.NewValue);

                // Restore the date selection when view changes.
                if (c.DayView != null && c.WeekView != null && c.MonthView != null)
                {
                    c.DayView.DateSelectionStart = daySelectionStart;
                    c.DayView.DateSelectionEnd = daySelectionEnd;

                    c.WeekView.DateSelectionStart = weekSelectionStart;
                    c.WeekView.DateSelectionEnd = weekSelectionEnd;

                    c.MonthView.DateSelectionStart = monthSelectionStart;
                    c.MonthView.DateSelectionEnd = monthSelectionEnd;


                    // No day selection: the new view is moved to today.
                    if (!daySelectionStart.HasValue)
                        c.ShowDate(DateTime.Today);
                    else
                    {
                        // An end at exactly midnight marks a whole-day range, which is turned into
                        // a timed slot: 8 hours are added to the start and 8 hours 30 minutes to
                        // the end. For example 00:00 on day D to 00:00 on day D+1 becomes 08:00 on
                        // D to 08:30 on D+1.
                        if (daySelectionEnd.Value.TimeOfDay.TotalMinutes == 0)
                        {
                            c.DayView.DateSelectionStart = c.DayView.DateSelectionStart.Value.AddHours(8);
                            c.DayView.DateSelectionEnd = c.DayView.DateSelectionEnd.Value.AddHours(8).AddMinutes(30);
                            c.ShowDate(c.DayView.DateSelectionStart.Value.Date);
                        }
                        else if ((eCalendarView)e.NewValue == eCalendarView.Month)
                        {
                            // When switching to Month, the month view's restored range is cut to
                            // whole dates before the day-view start date is shown.
                            c.MonthView.DateSelectionStart = c.MonthView.DateSelectionStart.Value.Date;
                            c.MonthView.DateSelectionEnd = c.MonthView.DateSelectionEnd.Value.Date;
                            c.ShowDate(c.DayView.DateSelectionStart.Value.Date);
                        }
                        else
                            c.ShowDate(c.DayView.DateSelectionStart.Value.Date);
                    }
                }
            }
        }
        /// <summary>
        /// Called when SelectedView property has changed.
        /// </summary>
        protected virtual void OnSelectedViewChanged(eCalendarView oldValue, eCalendarView newValue)
        {
            // Keeps the tab strip in step when SelectedView is set from code. When the change came
            // from the tab strip, the index already matches.
            if (this._TabControl != null)
                this._TabControl.SelectedIndex = this.SelectedViewIndex;

            // Reset the selection end/start
            DateSelectionStart = null;
            DateSelectionEnd = null;

            // The old kind is deselected and the new kind selected before any event is raised, so
            // handlers already see the new view active.
            NotifyViewsOnSelection();

            this.OnSelectedViewChanged();

            // The selection is now read from the newly active views, so SelectedAppointments
            // reflects only that kind.
            UpdateSelectedAppointments();
        }
        #endregion

        #region SelectedViewChanged events
        /// <summary>Identifies the SelectedViewChanged routed event.</summary>
        public static readonly RoutedEvent SelectedViewChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedViewChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>Identifies the PreviewSelectedViewChanged routed event.</summary>
        public static readonly RoutedEvent PreviewSelectedViewChangedEvent =
             EventManager.RegisterRoutedEvent("PreviewSelectedViewChanged", RoutingStrategy.Tunnel,
            typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when value of the SelectedView property has changed.
        /// </summary>
        public event RoutedEventHandler SelectedViewChanged
        {
            add { AddHandler(SelectedViewChangedEvent, value); }
            remove { RemoveHandler(SelectedViewChangedEvent, value); }
        }
        /// <summary>
        /// Occurs when value of the SelectedView property is about to change.
        /// </summary>
        public event RoutedEventHandler PreviewSelectedViewChanged
        {
            add { AddHandler(PreviewSelectedViewChangedEvent, value); }
            remove { RemoveHandler(PreviewSelectedViewChangedEvent, value); }
        }
        /// <summary>
        /// Called when SelectedViewChanged event occurs. Overrides the default behavior.
        /// </summary>
        protected virtual void OnSelectedViewChanged()
        {
            // The tunnelling preview event is raised after the view has already changed. Marking
            // it handled only stops the bubbling SelectedViewChanged event.
            RoutedEventArgs previewChange = new RoutedEventArgs(PreviewSelectedViewChangedEvent);
            this.RaiseEvent(previewChange);
            if (previewChange.Handled)
                return;

            RoutedEventArgs e = new RoutedEventArgs(SelectedViewChangedEvent);
            RaiseEvent(e);
        }
        #endregion

        #region DayViewDate
        /// <summary>Identifies the <see cref="DayViewDate"/> dependency property.</summary>
        public static readonly DependencyProperty DayViewDateProperty =
            DependencyProperty.Register("DayViewDate", typeof(DateTime),
                typeof(CalendarView), new FrameworkPropertyMetadata(DateTime.Today, OnDayViewDateChanged));
        /// <summary>
        /// Gets or sets the date for the Day view. This property can be used to set date of the Day view. In order to display current value
        /// you should also set the <see cref="SelectedView"/> property to <see cref="eCalendarView.Day"/> value or set the <see cref="DateSelectionStart"/> and
        /// <see cref="DateSelectionEnd"/> properties.
        /// </summary>
        public DateTime DayViewDate
        {
            // The default, today at midnight, is computed once when the type is initialized.
            get { return (DateTime)GetValue(DayViewDateProperty); }
            set { SetValue(DayViewDateProperty, value); }
        }
        private static void OnDayViewDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnDayViewDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called when DayViewDate property has changed.
        /// </summary>
        protected virtual void OnDayViewDateChanged(DateTime oldValue, DateTime newValue)
        {
            // With AutoSyncViewDates on and the day view selected, a date outside another view's
            // range moves that view. The week moves to the week containing the date, starting on
            // the weekday from DateHelper.GetFirstDayOfWeek. The month moves to the date's month,
            // and the timeline start to the date itself. MinValue is treated as no date and never
            // synced.
            if (AutoSyncViewDates && newValue != DateTime.MinValue && SelectedView == eCalendarView.Day)
            {
                if (newValue < WeekViewStartDate || newValue > WeekViewEndDate)
                {
                    WeekViewStartDate = DateHelper.GetDateForDayOfWeek(newValue, DateHelper.GetFirstDayOfWeek());
                    WeekViewEndDate = WeekViewStartDate.AddDays(6);
                }
                if (!DateHelper.IsSameMonth(newValue, MonthViewStartDate))
                {
                    // Subtracting Day - 1 days gives the first of the month; for a date on the
                    // 17th that is 16 days back. The end is the first of the next month minus one
                    // minute, which is 23:59 on the month's last day.
                    MonthViewStartDate = newValue.AddDays(-(newValue.Day - 1));
                    MonthViewEndDate = MonthViewStartDate.AddMonths(1).AddMinutes(-1);
                }
                // The timeline start moves only when the date falls before it or, when a template
                // timeline view exists, after that view's end. Otherwise the visible timeline
                // window stays as it is.
                if (newValue < TimelineViewStartDate || (this.TimelineView != null && newValue > this.TimelineView.ViewEndDate))
                    TimelineViewStartDate = newValue;
            }

            // The visible appointments may change with the date, so the selection is refreshed,
            // but only while the day view is the active one.
            if (SelectedView == eCalendarView.Day)
                UpdateSelectedAppointments();
        }
        #endregion

        #region WeekViewStartDate
        /// <summary>Identifies the <see cref="WeekViewStartDate"/> dependency property.</summary>
        public static readonly DependencyProperty WeekViewStartDateProperty =
            DependencyProperty.Register("WeekViewStartDate", typeof(DateTime),
                typeof(CalendarView), new FrameworkPropertyMetadata(DateHelper.GetDateForDayOfWeek(DateTime.Today, DateHelper.GetFirstDayOfWeek()),
                    OnWeekViewStartDateChanged, OnCoerceWeekViewStartDate));
        /// <summary>
        /// Gets or sets the date for the Week View.
        /// </summary>
        public DateTime WeekViewStartDate
        {
            // A MinValue start is repaired when it is read. The stored start becomes six days
            // after the first weekday of the current week, and WeekViewEndDate six days after
            // that. The read therefore writes both properties and fires their change callbacks.
            get
            {
                DateTime date = (DateTime)GetValue(WeekViewStartDateProperty);
                if (date == DateTime.MinValue)
                {
                    DateTime first = DateHelper.GetDateForDayOfWeek(
                        DateTime.Today, DateHelper.GetFirstDayOfWeek());
                    date = first.AddDays(6);
                    SetValue(WeekViewStartDateProperty, date);
                    DateTime last = date.AddDays(6);
                    WeekViewEndDate = last;
                }
                return date;
            }
            set { SetValue(WeekViewStartDateProperty, value); }
        }
        private static object OnCoerceWeekViewStartDate(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceWeekViewStartDate((DateTime)value);
        }
        private static void OnWeekViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnWeekViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called to coerce requested Start date.
        /// </summary>
        protected virtual DateTime OnCoerceWeekViewStartDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when WeekViewStartDate property has changed.
        /// </summary>
        protected virtual void OnWeekViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Week navigation moves the day view to the week's start date and syncs month and
            // timeline as OnDayViewDateChanged does. Setting DayViewDate here does not run the day
            // sync again, because that sync runs only while the day view is selected.
            if (AutoSyncViewDates && newValue != DateTime.MinValue && SelectedView == eCalendarView.Week)
            {
                this.DayViewDate = newValue;
                if (!DateHelper.IsSameMonth(newValue, MonthViewStartDate))
                {
                    MonthViewStartDate = newValue.AddDays(-(newValue.Day - 1));
                    MonthViewEndDate = MonthViewStartDate.AddMonths(1).AddMinutes(-1);
                }
                if (newValue < TimelineViewStartDate || (this.TimelineView != null && newValue > this.TimelineView.ViewEndDate))
                    TimelineViewStartDate = newValue;
            }

            // The selection is refreshed only while the week view is active, like the other date
            // handlers.
            if (SelectedView == eCalendarView.Week)
                UpdateSelectedAppointments();
        }
        #endregion

        #region WeekViewEndDate
        /// <summary>Identifies the <see cref="WeekViewEndDate"/> dependency property.</summary>
        public static readonly DependencyProperty WeekViewEndDateProperty =
            DependencyProperty.Register("WeekViewEndDate", typeof(DateTime),
                typeof(CalendarView), new FrameworkPropertyMetadata(DateHelper.GetDateForDayOfWeek(DateTime.Today, DateHelper.GetFirstDayOfWeek()).AddDays(6),
                    OnWeekViewEndDateChanged, OnCoerceWeekViewEndDate));
        /// <summary>
        /// Gets or sets the end date for the Week View.
        /// </summary>
        public DateTime WeekViewEndDate
        {
            // A MinValue end resets the week to the current one: the start goes to the first
            // weekday of today's week, the end to six days later, and the end is written back
            // before returning.
            get
            {
                DateTime date = (DateTime)GetValue(WeekViewEndDateProperty);
                if (date == DateTime.MinValue)
                {
                    WeekViewStartDate = DateHelper.GetDateForDayOfWeek(
                        System.DateTime.Today, DateHelper.GetFirstDayOfWeek());
                    date = WeekViewStartDate.AddDays(6);
                    SetValue(WeekViewEndDateProperty, date);
                }
                return date;
            }
            set { SetValue(WeekViewEndDateProperty, value); }
        }
        private static object OnCoerceWeekViewEndDate(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceWeekViewEndDate((DateTime)value);
        }
        private static void OnWeekViewEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnWeekViewEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called to coerce requested End date.
        /// </summary>
        protected virtual DateTime OnCoerceWeekViewEndDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when WeekViewEndDate property has changed.
        /// </summary>
        protected virtual void OnWeekViewEndDateChanged(DateTime oldValue, DateTime newValue)
        {

        }
        #endregion

        #region WeekDaysNavigationEnabled
        /// <summary>Identifies the <see cref="WeekDaysNavigationEnabled"/> dependency property.</summary>
        public static readonly DependencyProperty WeekDaysNavigationEnabledProperty =
            DependencyProperty.Register("WeekDaysNavigationEnabled", typeof(bool),
                typeof(CalendarView), new UIPropertyMetadata(true));
        /// <summary>
        /// Gets or sets whether week navigation shows days within the week. Set this property to false to move whole weeks instead of days.
        /// </summary>
        public bool WeekDaysNavigationEnabled
        {
            // Not read by this class's own code; it is exposed for the navigation controls.
            get { return (bool)GetValue(WeekDaysNavigationEnabledProperty); }
            set { SetValue(WeekDaysNavigationEnabledProperty, value); }
        }
        #endregion

        #region MonthViewStartDate
        /// <summary>Identifies the <see cref="MonthViewStartDate"/> dependency property.</summary>
        public static readonly DependencyProperty MonthViewStartDateProperty =
            DependencyProperty.Register("MonthViewStartDate", typeof(DateTime),
                typeof(CalendarView), new FrameworkPropertyMetadata(DateTime.Today.AddDays(-(DateTime.Today.Day - 1)),
                    OnMonthViewStartDateChanged, OnCoerceMonthViewStartDate));
        /// <summary>
        /// Gets or sets the date for the Month View.
        /// </summary>
        public DateTime MonthViewStartDate
        {
            // The default is the first of the current month, fixed at type initialization.
            get { return (DateTime)GetValue(MonthViewStartDateProperty); }
            set { SetValue(MonthViewStartDateProperty, value); }
        }
        private static object OnCoerceMonthViewStartDate(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceMonthViewStartDate((DateTime)value);
        }
        private static void OnMonthViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnMonthViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called to coerce requested MonthViewStartDate property value.
        /// </summary>
        protected virtual DateTime OnCoerceMonthViewStartDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when MonthViewStartDate property has changed.
        /// </summary>
        protected virtual void OnMonthViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Month navigation sets the day view to the month's start date and the week to the
            // week containing it, which may begin in the previous month.
            if (AutoSyncViewDates && newValue != DateTime.MinValue && SelectedView == eCalendarView.Month)
            {
                DayViewDate = newValue;
                WeekViewStartDate = DateHelper.GetDateForDayOfWeek(newValue, DateHelper.GetFirstDayOfWeek());
                WeekViewEndDate = WeekViewStartDate.AddDays(6);
            }

            if (SelectedView == eCalendarView.Month)
                UpdateSelectedAppointments();
        }
        #endregion

        #region MonthViewEndDate
        /// <summary>Identifies the <see cref="MonthViewEndDate"/> dependency property.</summary>
        public static readonly DependencyProperty MonthViewEndDateProperty =
            DependencyProperty.Register("MonthViewEndDate", typeof(DateTime),
                typeof(CalendarView), new FrameworkPropertyMetadata(DateTime.Today.AddDays(-(DateTime.Today.Day - 1)).AddMonths(1),
                    OnMonthViewEndDateChanged, OnCoerceMonthViewEndDate));
        /// <summary>
        /// Gets or sets the end date for the Month View.
        /// </summary>
        public DateTime MonthViewEndDate
        {
            // The default is the first of the next month, fixed at type initialization. The sync
            // paths in this class instead use one minute before the next month.
            get { return (DateTime)GetValue(MonthViewEndDateProperty); }
            set { SetValue(MonthViewEndDateProperty, value); }
        }
        private static object OnCoerceMonthViewEndDate(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceMonthViewEndDate((DateTime)value);
        }
        private static void OnMonthViewEndDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnMonthViewEndDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called to coerce requested MonthViewEndDate property value.
        /// </summary>
        protected virtual DateTime OnCoerceMonthViewEndDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when MonthViewEndDate property has changed.
        /// </summary>
        protected virtual void OnMonthViewEndDateChanged(DateTime oldValue, DateTime newValue)
        {

        }
        #endregion

        #region TimelineViewStartDate
        /// <summary>Identifies the <see cref="TimelineViewStartDate"/> dependency property.</summary>
        public static readonly DependencyProperty TimelineViewStartDateProperty =
            DependencyProperty.Register("TimelineViewStartDate", typeof(DateTime),
                typeof(CalendarView), new UIPropertyMetadata(DateTime.Today.AddHours(8),
                    OnTimelineViewStartDateChanged, OnCoerceTimelineViewStartDate));
        /// <summary>
        /// Gets or sets the start date of the Timeline View.
        /// </summary>
        public DateTime TimelineViewStartDate
        {
            // The default is 08:00 today, fixed at type initialization. It is bound two-way into
            // per-owner timeline views, so scrolling one of them writes back here.
            get { return (DateTime)GetValue(TimelineViewStartDateProperty); }
            set { SetValue(TimelineViewStartDateProperty, value); }
        }
        private static object OnCoerceTimelineViewStartDate(DependencyObject o, object value)
        {
            CalendarView v = o as CalendarView;
            return v == null ? value : v.OnCoerceTimelineViewStartDate((DateTime)value);
        }
        private static void OnTimelineViewStartDateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnTimelineViewStartDateChanged((DateTime)e.OldValue, (DateTime)e.NewValue);
        }
        /// <summary>
        /// Called to coerce requested TimelineViewStartDate property value.
        /// </summary>
        protected virtual DateTime OnCoerceTimelineViewStartDate(DateTime value)
        {
            return value;
        }
        /// <summary>
        /// Called when TimelineViewStartDate property has changed.
        /// </summary>
        protected virtual void OnTimelineViewStartDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Timeline navigation syncs the other views. Here the month end is set to the first of
            // the following month, and the month start is built from year and month, so any time
            // of day is dropped.
            if (AutoSyncViewDates && newValue != DateTime.MinValue && SelectedView == eCalendarView.Timeline)
            {
                DayViewDate = newValue;
                WeekViewStartDate = DateHelper.GetDateForDayOfWeek(newValue, DateHelper.GetFirstDayOfWeek());
                WeekViewEndDate = WeekViewStartDate.AddDays(6);
                MonthViewStartDate = new DateTime(newValue.Year, newValue.Month, 1);
                MonthViewEndDate = MonthViewStartDate.AddMonths(1);
            }

            // This runs whatever view is selected, but UpdateTimelineScrollBar returns early
            // unless the timeline is the selected view.
            UpdateTimelineScrollBar();
        }
        #endregion

        #region TimelinePeriodDurationMinutes
        /// <summary>Identifies the <see cref="TimelinePeriodDurationMinutes"/> dependency property.</summary>
        public static readonly DependencyProperty TimelinePeriodDurationMinutesProperty =
            DependencyProperty.Register("TimelinePeriodDurationMinutes", typeof(int),
                typeof(CalendarView), new UIPropertyMetadata(30));
        /// <summary>
        /// Gets or sets the duration of the timeline period in minutes. Value is 30 minutes by default and
        /// it should be divider of the 60 minutes. Any other value will be ignored and set to 30 by default.
        /// </summary>
        public int TimelinePeriodDurationMinutes
        {
            // Bound one-way into every per-owner timeline view. Here it sets the scroll step and,
            // at 1440 minutes or more, makes scroll positions snap to whole days.
            get { return (int)GetValue(TimelinePeriodDurationMinutesProperty); }
            set { SetValue(TimelinePeriodDurationMinutesProperty, value); }
        }
        #endregion

        #region TimelinePeriodWidth
        /// <summary>Identifies the <see cref="TimelinePeriodWidth"/> dependency property.</summary>
        public static readonly DependencyProperty TimelinePeriodWidthProperty =
            DependencyProperty.Register("TimelinePeriodWidth", typeof(double),
                typeof(CalendarView), new UIPropertyMetadata(48.0));
        /// <summary>
        /// Gets or sets the width of the timeline period in pixels. Default is 48 pixels
        /// which for default period duration of 30 minutes translates into double hour width.
        /// </summary>
        public double TimelinePeriodWidth
        {
            // Together with the period duration this sets how many hours fit into the visible
            // width: 48 pixels per 30-minute period is 96 pixels per hour.
            get { return (double)GetValue(TimelinePeriodWidthProperty); }
            set { SetValue(TimelinePeriodWidthProperty, value); }
        }
        #endregion

        #region UserDateChanged event

        /// <summary>Identifies the UserDateChanged routed event.</summary>
        public static readonly RoutedEvent UserDateChangedEvent =
            EventManager.RegisterRoutedEvent("UserDateChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when user changes the date interval using navigation, date range selector or scrolls the calendar.
        /// </summary>
        public event RoutedEventHandler UserDateChanged
        {
            add { AddHandler(UserDateChangedEvent, value); }
            remove { RemoveHandler(UserDateChangedEvent, value); }
        }
        /// <summary>
        /// Called when UserDateChanged event occurs.
        /// </summary>
        protected virtual void OnUserDateChanged()
        {
            // Raised from navigation handlers of this class and from class handlers for
            // DateNavigator and CondensedTimeline, so callers can listen in one place.
            RoutedEventArgs newEventArgs = new RoutedEventArgs(UserDateChangedEvent);
            RaiseEvent(newEventArgs);
        }
        #endregion

        #region AppointmentReminder event
        /// <summary>Identifies the AppointmentReminder routed event.</summary>
        public static readonly RoutedEvent AppointmentReminderEvent =
            EventManager.RegisterRoutedEvent("AppointmentReminder", RoutingStrategy.Bubble,
            typeof(AppointmentReminderEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when appointment reminder has fired.
        /// </summary>
        public event AppointmentReminderEventHandler AppointmentReminder
        {
            add { AddHandler(AppointmentReminderEvent, value); }
            remove { RemoveHandler(AppointmentReminderEvent, value); }
        }
        /// <summary>
        /// Called when AppointmentReminder event occurs.
        /// </summary>
        protected virtual void OnAppointmentReminder(Reminder reminder)
        {
            // The reminder is passed through unchanged; the event is raised before any popup
            // window is shown (see FireReminderNotifications).
            AppointmentReminderRoutedEventArgs args = new AppointmentReminderRoutedEventArgs(AppointmentReminderEvent, reminder);
            RaiseEvent(args);
        }
        #endregion

        #region AppointmentStartTimeReached event
        /// <summary>Identifies the AppointmentStartTimeReached routed event.</summary>
        public static readonly RoutedEvent AppointmentStartTimeReachedEvent =
            EventManager.RegisterRoutedEvent("AppointmentStartTimeReached", RoutingStrategy.Bubble,
            typeof(AppointmentEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when start time has been reached for this appointment. Occurrence of this event is based on
        /// Reminder timer that is setup for the appointment and is not an accurate timer, as such maximum error could be
        /// one second either way.
        /// </summary>
        public event AppointmentEventHandler AppointmentStartTimeReached
        {
            add { AddHandler(AppointmentStartTimeReachedEvent, value); }
            remove { RemoveHandler(AppointmentStartTimeReachedEvent, value); }
        }
        /// <summary>
        /// Called when AppointmentStartTimeReached event occurs.
        /// </summary>
        protected virtual void OnAppointmentStartTimeReached(Appointment appointment)
        {
            // Raised on the UI thread after FireAppointmentStartTimeReachedNotifications has been
            // posted there by the model handler.
            AppointmentRoutedEventArgs args = new AppointmentRoutedEventArgs(AppointmentStartTimeReachedEvent, appointment);
            RaiseEvent(args);
        }
        #endregion

        #region OpenAppointment event
        /// <summary>Identifies the OpenAppointment routed event.</summary>
        public static readonly RoutedEvent OpenAppointmentEvent =
            EventManager.RegisterRoutedEvent("OpenAppointment", RoutingStrategy.Bubble,
            typeof(AppointmentEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when user double-clicks the appointmnet or when user presses Enter on appointment.
        /// </summary>
        public event AppointmentEventHandler OpenAppointment
        {
            add { AddHandler(OpenAppointmentEvent, value); }
            remove { RemoveHandler(OpenAppointmentEvent, value); }
        }
        /// <summary>
        /// Called when OpenAppointment event occurs.
        /// </summary>
        protected virtual void OnOpenAppointment(Appointment appointment)
        {
            // Raised from the reminder window's Open Item command with the reminder's appointment.
            AppointmentRoutedEventArgs args = new AppointmentRoutedEventArgs(OpenAppointmentEvent, appointment);
            RaiseEvent(args);
        }
        #endregion

        #region SelectedOwnerKeyChanged event
        /// <summary>Identifies the SelectedOwnerKeyChanged routed event.</summary>
        public static readonly RoutedEvent SelectedOwnerKeyChangedEvent =
            EventManager.RegisterRoutedEvent("SelectedOwnerKeyChanged", RoutingStrategy.Bubble,
            typeof(RoutedEventHandler), typeof(CalendarView));

        /// <summary>
        /// Occurs when users select another owner calendar header.
        /// This event is only raised in multi-calendar scenario.
        /// </summary>
        public event RoutedEventHandler SelectedOwnerKeyChanged
        {
            add { AddHandler(SelectedOwnerKeyChangedEvent, value); }
            remove { RemoveHandler(SelectedOwnerKeyChangedEvent, value); }
        }
        /// <summary>
        /// Called when SelectedOwnerKeyChanged event occurs. Overrides the default behavior.
        /// </summary>
        protected virtual void OnSelectedOwnerKeyChanged()
        {
            // Raised after OnIsOwnerSelectedChanged has cleared owner selection on the other views
            // of the selected kind.
            RoutedEventArgs e = new RoutedEventArgs(SelectedOwnerKeyChangedEvent);
            RaiseEvent(e);
        }
        #endregion

        static CalendarView()
        {
            // Points the default style key at this type, so the theme's template for CalendarView
            // is used unless one is set explicitly.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CalendarView),
                new FrameworkPropertyMetadata(typeof(CalendarView)));

            // The helper controls' static setup runs first because the class handlers below refer
            // to routed events those types expose.
            DateNavigator.StaticInit();
            WeekCalendarView.StaticInit();
            CalendarViewSelection.StaticInit();
            CondensedTimeline.StaticInit();

            // Class handlers let events that bubble from child views reach every CalendarView
            // instance. If one registration throws, the exception is swallowed and the
            // registrations after it are skipped.
            try
            {
                EventManager.RegisterClassHandler(typeof(CalendarView), DateNavigator.UserDateChangedEvent, new RoutedEventHandler(OnNavigatorUserDateChanged));
                EventManager.RegisterClassHandler(typeof(CalendarView), CalendarView.ItemTimeChangedEvent, new RoutedEventHandler(OnHandleItemTimeChanged));
                EventManager.RegisterClassHandler(typeof(CalendarView), CalendarView.ItemOwnerChangedEvent, new RoutedEventHandler(OnHandleItemOwnerChanged));
                EventManager.RegisterClassHandler(typeof(CalendarView), WeekCalendarView.AllDayScrollChangedEvent, new RoutedEventHandler(OnHandleWeekViewAllDayScrollChanged));
                EventManager.RegisterClassHandler(typeof(CalendarView), WeekCalendarView.AppointmentScrollChangedEvent, new RoutedEventHandler(OnHandleWeekViewAppointmentScrollChanged));
                EventManager.RegisterClassHandler(typeof(CalendarView), Selector.SelectedEvent, new RoutedEventHandler(OnSelected));
                EventManager.RegisterClassHandler(typeof(CalendarView), Selector.UnselectedEvent, new RoutedEventHandler(OnUnselected));
                EventManager.RegisterClassHandler(typeof(CalendarView), CalendarViewSelection.IsOwnerSelectedChangedEvent, new RoutedEventHandler(OnIsOwnerSelectedChanged));
                EventManager.RegisterClassHandler(typeof(CalendarView), CondensedTimeline.UserDateChangedEvent, new RoutedEventHandler(CondensedTimelineUserDateChanged));
            }
            catch { }
        }
        #endregion

        #region EventHandlers

        private void CalendarViewUnloaded(object sender, RoutedEventArgs e)
        {
            // Stops the thread-pool timer while the control is off-screen; CalendarViewLoaded
            // starts it again under the same conditions.
            StopCurrentTimeMarkerAutoUpdate();
        }

        private void CalendarViewLoaded(object sender, RoutedEventArgs e)
        {
            // The timer is started again when the control is shown, under the same conditions as
            // when the marker visibility changes.
            if (CurrentTimeMarkerVisibility == Visibility.Visible && !CurrentTime.HasValue)
                StartCurrentTimeMarkerAutoUpdate();
        }

        #region DesignMode
        private bool IsDesignMode
        {
            get
            {
                // True inside a visual designer; OnVisualStyleChanged skips the color scheme
                // switch there.
                return DesignerProperties.GetIsInDesignMode(this);
            }
        }
        #endregion

        #region ViewDisplayCustomizationsChanged
        /// <summary>
        /// Gets the customizations for calendar views in CalendarView. This property allows
        /// you to control for example selection color displayed in unfocused view.
        /// </summary>
        public ViewDisplayCustomizations ViewDisplayCustomizations
        {
            // The same instance for the control's lifetime, so callers may keep a reference to it.
            get { return _ViewDisplayCustomizations; }
        }

        /// <summary>
        /// Re-renders only the views of the selected kind. The single template view takes priority,
        /// and the per-owner list is used only when it is null. The Timeline kind is not handled
        /// here.
        /// </summary>
        private void ViewDisplayCustomizationsChanged(object sender, System.EventArgs e)
        {
            if (SelectedView == eCalendarView.Day)
            {
                if (this.DayView != null)
                    DayView.InvalidateVisualHourViewPanels();
                else
                {
                    foreach (var v in this.MultiCalendarDayViews)
                        v.InvalidateVisualHourViewPanels();
                }
            }
            else if (SelectedView == eCalendarView.Week)
            {
                if (this.WeekView != null)
                    WeekView.InvalidateVisualHourViewPanels();
                else
                {
                    foreach (var v in this.MultiCalendarWeekViews)
                        v.InvalidateVisualHourViewPanels();
                }
            }
            else if (SelectedView == eCalendarView.Month)
            {
                if (this.MonthView != null)
                    MonthView.InvalidateMonthDaysVisual();
                else
                {
                    foreach (var v in this.MultiCalendarMonthViews)
                        v.InvalidateMonthDaysVisual();
                }
            }
        }
        #endregion

        /// <summary>
        /// Class handler for Selector.Selected bubbling from an appointment view; the element that
        /// raised it is taken from OriginalSource.
        /// </summary>
        private static void OnSelected(object sender, RoutedEventArgs e)
        {
            ((CalendarView)sender).NotifyIsSelectedChanged(e.OriginalSource as FrameworkElement, true, e);
        }
        private static void OnUnselected(object sender, RoutedEventArgs e)
        {
            ((CalendarView)sender).NotifyIsSelectedChanged(e.OriginalSource as FrameworkElement, false, e);
        }

        /// <summary>
        /// Keeps appointment selection consistent across the views. Selecting an AppointmentView
        /// deselects every other selected view, except views of the same appointment under the same
        /// ParentView, which stay selected together. In multi-calendar mode the appointment's owner
        /// becomes the selected owner. Both selection and deselection end by refreshing
        /// SelectedAppointments.
        /// </summary>
        private void NotifyIsSelectedChanged(FrameworkElement element, bool isSelected, RoutedEventArgs e)
        {
            if (isSelected)
            {
                AppointmentView av = element as AppointmentView;
                if (av == null)
                    return;

                // The selection is read directly from the views, not from the SelectedAppointments
                // property, which is refreshed only at the end of this method.
                ReadOnlyCollection<AppointmentView> selection = this.SelectedAppointmentsInternal;
                foreach (AppointmentView av1 in selection)
                    if (av != av1)
                    {
                        if(av.Appointment!=av1.Appointment || GetParentView(av)!=GetParentView(av1))
                            av1.IsSelected = false;
                    }

                if (this.IsMultiCalendar)
                {
                    // Setting the key marks the matching per-owner view of the selected kind as
                    // owner-selected.
                    if (av.Appointment.OwnerKey != this.SelectedOwnerKey)
                        SelectedOwnerKey = av.Appointment.OwnerKey;
                }
            }

            // Runs for deselection too, so SelectedAppointments drops views that were unselected
            // by any means.
            UpdateSelectedAppointments();
        }
        private static void OnNavigatorUserDateChanged(object sender, RoutedEventArgs e)
        {
            CalendarView c = sender as CalendarView;
            if (c != null)
                c.OnNavigatorUserDateChanged(e);
        }
        private void OnNavigatorUserDateChanged(RoutedEventArgs e)
        {
            // Navigator date changes are re-raised as this control's UserDateChanged, so callers
            // need only one subscription.
            OnUserDateChanged();
        }
        private static void OnHandleItemOwnerChanged(object sender, RoutedEventArgs e)
        {
            CalendarView c = sender as CalendarView;
            if (c != null)
                c.OnHandleItemOwnerChanged(e);
        }
        /// <summary>
        /// Handles a per-owner view gaining or losing owner selection. Losing it deselects that
        /// owner's appointments. Gaining it clears owner selection on every other view of the
        /// selected kind, leaving the source as the only selected owner there, and raises
        /// SelectedOwnerKeyChanged. Nothing happens outside multi-calendar mode or when the source
        /// is not a CalendarViewSelection.
        /// </summary>
        private void OnIsOwnerSelectedChanged(RoutedEventArgs e)
        {

            if (this.IsMultiCalendar == false)
                return;

            ReadOnlyCollection<AppointmentView> selection = this.SelectedAppointments;
            CalendarViewSelection source = e.OriginalSource as CalendarViewSelection;
            if (source == null) return;
            string ownerKey = null;
            // Only week and month views provide an owner key here; for any other source ownerKey
            // stays null.
            if (source is WeekCalendarView)
                ownerKey = ((WeekCalendarView)source).DisplayedOwnerKey;
            else if (source is MonthCalendarView)
                ownerKey = ((MonthCalendarView)source).DisplayedOwnerKey;

            if (source.IsOwnerSelected == false)
            {
                if (selection != null && selection.Count > 0)
                {
                    foreach (AppointmentView av in selection)
                    {
                        if (av.Appointment != null && av.Appointment.OwnerKey == ownerKey)
                        {
                            av.IsSelected = false;
                        }
                    }
                }
            }
            if (source.IsOwnerSelected == true)
            {
                var days = this.MultiCalendarDayViews;
                var weeks = this.MultiCalendarWeekViews;
                var months = this.MultiCalendarMonthViews;
                var times = this.MultiCalendarTimelineViews;
                if (this.SelectedView == eCalendarView.Day)
                {
                    if (days != null)
                    {
                        foreach (var v in days)
                        {
                            if (v != source)
                                v.IsOwnerSelected = false;
                        }
                    }
                }
                else if (this.SelectedView == eCalendarView.Week)
                {
                    if (weeks != null)
                    {
                        foreach (var v in weeks)
                        {
                            if (v != source)
                                v.IsOwnerSelected = false;
                        }
                    }
                }
                else if (this.SelectedView == eCalendarView.Month)
                {
                    if (months != null)
                    {
                        foreach (var v in months)
                        {
                            if (v != source)
                                v.IsOwnerSelected = false;
                        }
                    }
                }

                else if (this.SelectedView == eCalendarView.Timeline)
                {
                    if (times != null)
                    {
                        foreach (var v in times)
                        {
                            if (v != source)
                                v.IsOwnerSelected = false;
                        }
                    }
                }

                OnSelectedOwnerKeyChanged();
            }
        }
        private static void OnIsOwnerSelectedChanged(object sender, RoutedEventArgs e)
        {
            CalendarView c = sender as CalendarView;
            if (c != null)
                c.OnIsOwnerSelectedChanged(e);
        }

        /// <summary>
        /// Class handler for CondensedTimeline.UserDateChanged; the change is reported as this
        /// control's UserDateChanged.
        /// </summary>
        public static void CondensedTimelineUserDateChanged(object sender, RoutedEventArgs e)
        {
            CalendarView c = sender as CalendarView;
            if (c != null)
                c.OnCondensedTimelineUserDateChanged(e);
        }

        public void OnCondensedTimelineUserDateChanged(RoutedEventArgs e)
        {
            OnUserDateChanged();
        }
        /// <summary>
        /// Gets or sets the Selected Owner Key 
        /// </summary>
        public string SelectedOwnerKey
        {
            get
            {
                // Returns the DisplayedOwnerKey of the first view of the selected kind whose
                // IsOwnerSelected is true. It returns null outside multi-calendar mode, when the
                // needed list is missing, or when no view is owner-selected.
                if (!IsMultiCalendar)
                    return null;
                if (SelectedView == eCalendarView.Day && this.MultiCalendarDayViews != null)
                {
                    foreach (WeekCalendarView v in this.MultiCalendarDayViews)
                    {
                        if (v.IsOwnerSelected)
                            return v.DisplayedOwnerKey;
                    }
                }
                else if (SelectedView == eCalendarView.Week && this.MultiCalendarWeekViews != null)
                {
                    foreach (WeekCalendarView v in this.MultiCalendarWeekViews)
                    {
                        if (v.IsOwnerSelected)
                            return v.DisplayedOwnerKey;
                    }
                }
                else if (SelectedView == eCalendarView.Month && this.MultiCalendarMonthViews != null)
                {
                    foreach (MonthCalendarView v in this.MultiCalendarMonthViews)
                    {
                        if (v.IsOwnerSelected)
                            return v.DisplayedOwnerKey;
                    }
                }
                else if (SelectedView == eCalendarView.Timeline && this.MultiCalendarTimelineViews != null)
                {
                    foreach (TimelineCalendarView v in this.MultiCalendarTimelineViews)
                    {
                        if (v.IsOwnerSelected)
                            return v.DisplayedOwnerKey;
                    }
                }

                return null;
            }
            set
            {
                // Marks the first view of the selected kind whose key equals the value. The setter
                // itself clears no other view, and an unknown key or single-calendar mode changes
                // nothing.
                if (!IsMultiCalendar)
                    return;

                if (SelectedView == eCalendarView.Day && this.MultiCalendarDayViews != null)
                {
                    foreach (WeekCalendarView v in this.MultiCalendarDayViews)
                    {
                        if (v.DisplayedOwnerKey == value)
                        {
                            v.IsOwnerSelected = true;
                            break;
                        }
                    }
                }
                else if (SelectedView == eCalendarView.Week && this.MultiCalendarWeekViews != null)
                {
                    foreach (WeekCalendarView v in this.MultiCalendarWeekViews)
                    {
                        if (v.DisplayedOwnerKey == value)
                        {
                            v.IsOwnerSelected = true;
                            break;
                        }
                    }
                }
                else if (SelectedView == eCalendarView.Month && this.MultiCalendarMonthViews != null)
                {
                    foreach (MonthCalendarView v in this.MultiCalendarMonthViews)
                    {
                        if (v.DisplayedOwnerKey == value)
                        {
                            v.IsOwnerSelected = true;
                            break;
                        }
                    }
                }
                else if (SelectedView == eCalendarView.Timeline && this.MultiCalendarTimelineViews != null)
                {
                    foreach (TimelineCalendarView v in this.MultiCalendarTimelineViews)
                    {
                        if (v.DisplayedOwnerKey == value)
                        {
                            v.IsOwnerSelected = true;
                            break;
                        }
                    }
                }
            }
        }
        private void OnHandleItemOwnerChanged(RoutedEventArgs e)
        {
            // Events already handled are ignored. The element that raised the event, its Source,
            // is placed again in the selected view.
            if (!e.Handled)
            {
                UIElement uie = e.Source as UIElement;
                if (uie != null)
                    UpdateCustomItem(uie);
            }
        }
        private static void OnHandleItemTimeChanged(object sender, RoutedEventArgs e)
        {
            CalendarView c = sender as CalendarView;
            if (c != null)
                c.OnHandleItemTimeChanged(e);
        }
        private void OnHandleItemTimeChanged(RoutedEventArgs e)
        {
            if (!e.Handled)
            {
                UIElement uie = e.Source as UIElement;
                if (uie != null)
                    UpdateCustomItem(uie);
            }
        }
        /// <summary>
        /// Only the single template view of the selected kind is updated; the per-owner views are
        /// not visited here.
        /// </summary>
        private void UpdateCustomItem(UIElement item)
        {
            if (SelectedView == eCalendarView.Day && this.DayView != null)
                DayView.UpdateCustomItem(item);
            else if (SelectedView == eCalendarView.Week && this.WeekView != null)
                WeekView.UpdateCustomItem(item);
            else if (SelectedView == eCalendarView.Month && this.MonthView != null)
                MonthView.UpdateCustomItem(item);
            else if (SelectedView == eCalendarView.Timeline && this.TimelineView != null)
                TimelineView.UpdateCustomItem(item);
        }
        #endregion

        #region Base Overrides
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call ApplyTemplate. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Detaches from the parts of any previous template first, so applying the template
            // again leaves no handlers on controls that are being discarded.
            if (_TabControl != null)
                _TabControl.SelectionChanged -= TabControlSelectionChanged;
            if (_TimelineScrollbar != null)
                _TimelineScrollbar.Scroll -= TimelineScrollbarScroll;
            if (_PageNavigation != null)
            {
                _PageNavigation.NavigateNextPage -= TimelineNavigateNextPage;
                _PageNavigation.NavigatePreviousPage -= TimelineNavigatePreviousPage;
                _PageNavigation.NavigateToday -= TimelineNavigateToday;
            }
            // The old views lose their ParentView link before the new parts are looked up.
            if (this.DayView != null)
                this.DayView.ParentView = null;
            if (this.WeekView != null)
                this.WeekView.ParentView = null;
            if (this.MonthView != null)
                this.MonthView.ParentView = null;
            if (this.TimelineView != null)
                this.TimelineView.ParentView = null;

            #region Clear Multi-Calendar
            // Per-owner views are torn down from the end of each list. Their values are cleared,
            // their bindings removed, and they are detached from their panel before the panel
            // itself is emptied, so none stays bound to this control after the template changes.
            if (_MultiDayViewPanel != null)
            {
                if (_DayViews != null)
                {
                    while (_DayViews.Count > 0)
                    {
                        WeekCalendarView wv = _DayViews[_DayViews.Count - 1];
                        _DayViews.Remove(wv);
                        ClearWeekCalendarDayView(wv);
                        BindingOperations.ClearAllBindings(wv);
                        if (_MultiDayViewPanel != null && wv.Parent == _MultiDayViewPanel)
                            _MultiDayViewPanel.Children.Remove(wv);
                    }
                }
                _MultiDayViewPanel.Children.Clear();
            }
            if (_MultiWeekViewPanel != null)
            {
                if (_WeekViews != null)
                {
                    while (_WeekViews.Count > 0)
                    {
                        WeekCalendarView wv = _WeekViews[_WeekViews.Count - 1];
                        _WeekViews.Remove(wv);
                        ClearWeekCalendarWeekView(wv);
                        BindingOperations.ClearAllBindings(wv);
                        if (_MultiWeekViewPanel != null && wv.Parent == _MultiWeekViewPanel)
                            _MultiWeekViewPanel.Children.Remove(wv);
                    }
                }
                _MultiWeekViewPanel.Children.Clear();
            }
            if (_MultiMonthViewPanel != null)
            {
                if (_MonthViews != null)
                {
                    while (_MonthViews.Count > 0)
                    {
                        MonthCalendarView mv = _MonthViews[_MonthViews.Count - 1];
                        _MonthViews.Remove(mv);
                        ClearMonthCalendarView(mv);
                        BindingOperations.ClearAllBindings(mv);
                        if (_MultiMonthViewPanel != null && mv.Parent == _MultiMonthViewPanel)
                            _MultiMonthViewPanel.Children.Remove(mv);
                    }
                }
                _MultiMonthViewPanel.Children.Clear();
            }
            if (_MultiTimelineViewPanel != null)
            {
                if (_TimelineViews != null)
                {
                    while (_TimelineViews.Count > 0)
                    {
                        TimelineCalendarView tv = _TimelineViews[_TimelineViews.Count - 1];
                        _TimelineViews.Remove(tv);
                        ClearTimelineCalendarView(tv);
                        BindingOperations.ClearAllBindings(tv);
                        if (_MultiTimelineViewPanel != null && tv.Parent == _MultiTimelineViewPanel)
                            _MultiTimelineViewPanel.Children.Remove(tv);
                    }
                }
                _MultiTimelineViewPanel.Children.Clear();
            }
            // The panel fields are cleared so that, outside multi-calendar mode,
            // UpdateMultiCalendarControls below finds no panel and creates no views.
            _MultiDayViewPanel = null;
            _MultiMonthViewPanel = null;
            _MultiWeekViewPanel = null;
            _MultiTimelineViewPanel = null;
            #endregion

            this._TabControl = this.GetTemplateChild("PART_CalendarTab") as TabHeaderControl;
            this._DateNavigator = this.GetTemplateChild("PART_DateNavigator") as DateNavigator;
            this._PageNavigation = this.GetTemplateChild("PART_PageNavigation") as PageNavigation;
            this._TimelineRuler = this.GetTemplateChild("PART_TimelineRuler") as TimelineRuler;
            // Page navigation drives the timeline's condensed range: next page, previous page and
            // today each move it and report UserDateChanged.
            if (this._PageNavigation != null)
            {
                this._PageNavigation.NavigateNextPage += TimelineNavigateNextPage;
                this._PageNavigation.NavigatePreviousPage += TimelineNavigatePreviousPage;
                this._PageNavigation.NavigateToday += TimelineNavigateToday;
            }

            #region Multi-Calendar
            // Panels are looked up only in multi-calendar mode. The emptied lists are then
            // refilled by UpdateMultiCalendarControls through SyncViewsCount.
            if (IsMultiCalendar)
            {
                _MultiDayViewPanel = this.GetTemplateChild("DayMultiPanel") as Panel;
                _MultiWeekViewPanel = this.GetTemplateChild("WeekMultiPanel") as Panel;
                _MultiMonthViewPanel = this.GetTemplateChild("MonthMultiPanel") as Panel;
                _MultiTimelineViewPanel = this.GetTemplateChild("TimelineMultiPanel") as Panel;
            }
            UpdateMultiCalendarControls();
            #endregion            

            // Template views are fetched after the multi-calendar rebuild. Each view found gets
            // this control as its ParentView.
            this.DayView = this.GetTemplateChild("dayView") as WeekCalendarView;
            this.WeekView = this.GetTemplateChild("weekView") as WeekCalendarView;
            this.MonthView = this.GetTemplateChild("monthView") as MonthCalendarView;
            this.TimelineView = this.GetTemplateChild("timelineView") as TimelineCalendarView;
            this._TimelineScrollbar = this.GetTemplateChild("PART_TimelineScrollBar") as ScrollBar;
            if (this._TimelineScrollbar != null)
                this._TimelineScrollbar.Scroll += TimelineScrollbarScroll;
            if(this.DayView!=null)
                this.DayView.ParentView = this;
            if (this.WeekView != null)
                this.WeekView.ParentView = this;
            if (this.MonthView != null)
                this.MonthView.ParentView = this;
            if (this.TimelineView != null)
                this.TimelineView.ParentView = this;

            // The handler is attached before the index is synchronized. A differing index
            // therefore goes through TabControlSelectionChanged, which maps it back to the same
            // SelectedView and updates the date navigator's mode.
            if (_TabControl != null)
                _TabControl.SelectionChanged += TabControlSelectionChanged;

            if (this._TabControl != null && this._TabControl.SelectedIndex != this.SelectedViewIndex)
                this._TabControl.SelectedIndex = this.SelectedViewIndex;
            // When the selected view's tab is not Visible, the selection moves to another tab: Day
            // to Week, Week to Month, Month to Day and Timeline to Day. The checks run in this
            // order, so with Day hidden and Week visible the result is Week. With Day and Week
            // both hidden, it stays on Day.
            if (SelectedView == eCalendarView.Day && DayViewVisibility != Visibility.Visible && WeekViewVisibility == Visibility.Visible)
                SelectedView = eCalendarView.Week;
            if (SelectedView == eCalendarView.Week && WeekViewVisibility != Visibility.Visible && MonthViewVisibility == Visibility.Visible)
                SelectedView = eCalendarView.Month;
            if (SelectedView == eCalendarView.Month && MonthViewVisibility != Visibility.Visible && DayViewVisibility == Visibility.Visible)
                SelectedView = eCalendarView.Day;
            if (SelectedView == eCalendarView.Timeline && TimelineViewVisibility != Visibility.Visible && DayViewVisibility == Visibility.Visible)
                SelectedView = eCalendarView.Day;

            // The views are told about the selection and the marker is drawn last.
            // _TemplateApplied is set only after every part is wired.
            NotifyViewsOnSelection();
            UpdateCurrentTimeMarker();
            _TemplateApplied = true;
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Gets whether user is currently dragging the selected appointment.
        /// </summary>
        public bool IsPeformingAppointmentDrag
        {
            get
            {
                // Only the first selected appointment is checked; a drag is in progress when its
                // selection adorner reports one.
                if (this.SelectedAppointments == null || this.SelectedAppointments.Count == 0)
                    return false;
                AppointmentView av = this.SelectedAppointments[0];
                if (av.AppointmentSelectionAdorner != null && av.AppointmentSelectionAdorner.IsDragInProgress)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Ends the current active drag and drop operation if one is performed by user.
        /// </summary>
        public void EndAppointmentDrag(bool cancelChanges)
        {
            // Does nothing without a selection or without an active drag on the first selected
            // appointment. Cancelling stops the adorner's drag operation; otherwise the mouse
            // capture is released instead.
            if (this.SelectedAppointments.Count == 0) return;
            AppointmentView av = this.SelectedAppointments[0];
            if (av.AppointmentSelectionAdorner != null && av.AppointmentSelectionAdorner.IsDragInProgress)
            {
                if (cancelChanges)
                    av.AppointmentSelectionAdorner.StopDragDropOperation();
                else
                    av.ReleaseMouseCapture();
            }
        }
        /// <summary>
        /// Is called when UI culture has changed. Typically called from CalendarLocalizer when culture changed.
        /// </summary>
        public void UpdateCultureText()
        {
            // Makes the views render localized text again by moving the selected view's date one
            // day forward and back. Each set fires the change callbacks, so the sync and selection
            // refresh paths run twice. Nothing happens before the template is applied.
            if (!_TemplateApplied)
                return;
            // We need to update visuals to reflect new localized strings we need to rebind for the time being.
            if (SelectedView == eCalendarView.Day)
            {
                DateTime date = DayViewDate;
                DayViewDate = date.AddDays(1);
                DayViewDate = date;
            }
            else if (SelectedView == eCalendarView.Week)
            {
                DateTime date = WeekViewEndDate;
                WeekViewEndDate = date.AddDays(1);
                WeekViewEndDate = date;
            }
            else if (SelectedView == eCalendarView.Month)
            {
                DateTime date = MonthViewEndDate;
                MonthViewEndDate = date.AddDays(1);
                MonthViewEndDate = date;
            }
            else if (SelectedView == eCalendarView.Timeline)
            {
                DateTime date = TimelineViewStartDate;
                TimelineViewStartDate = date.AddDays(1);
                TimelineViewStartDate = date;
            }
        }

        #region Timeline Control
        private void TimelineNavigateToday(object sender, RoutedEventArgs e)
        {
            // Centres the condensed range on today, keeping its length, and starts the timeline at
            // 08:00 today. For a 30-day range of 720 hours, the new start is today minus 360
            // hours, which is 15 days.
            TimeSpan span = CondensedViewEndDate.Subtract(CondensedViewStartDate);
            DateTime begin = DateTime.Today.AddHours(-Math.Round(span.TotalHours / 2));
            // The connector is flagged suspended while the two ends move and released afterwards.
            // UpdateCondensedConnector also forwards a range only when the end is after the start.
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.UpdateSuspended = true;
            CondensedViewEndDate = begin.Add(span);
            CondensedViewStartDate = begin;
            TimelineViewStartDate = DateTime.Today.AddHours(8);
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.UpdateSuspended = false;
            // Navigation is a user action, so it is reported even though the properties were set
            // from code.
            OnUserDateChanged();
        }
        private void TimelineNavigatePreviousPage(object sender, RoutedEventArgs e)
        {
            // Moves the condensed range back by its own length and puts the timeline start in the
            // middle of the new range. Setting the end first makes it equal the old start, so the
            // connector skips that in-between range; the start assignment then makes the range
            // valid.
            TimeSpan span = CondensedViewEndDate.Subtract(CondensedViewStartDate);
            DateTime begin = this.CondensedViewStartDate.Subtract(span);
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.UpdateSuspended = true;
            CondensedViewEndDate = begin.Add(span);
            CondensedViewStartDate = begin;
            // The half length is rounded to whole hours: a 720-hour range puts the timeline start
            // 360 hours after the new condensed start.
            TimelineViewStartDate = begin.AddHours(Math.Round(span.TotalHours / 2));
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.UpdateSuspended = false;
            OnUserDateChanged();
        }
        private void TimelineNavigateNextPage(object sender, RoutedEventArgs e)
        {
            // Moves forward by one range length. Setting the end first keeps the end after the old
            // start throughout, so each step leaves a valid range.
            TimeSpan span = CondensedViewEndDate.Subtract(CondensedViewStartDate);
            DateTime begin = this.CondensedViewStartDate.Add(span);
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.UpdateSuspended = true;
            CondensedViewEndDate = begin.Add(span);
            CondensedViewStartDate = begin;
            TimelineViewStartDate = begin.AddHours(Math.Round(span.TotalHours / 2));
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.UpdateSuspended = false;
            OnUserDateChanged();
        }
        private void TimelineScrollbarScroll(object sender, ScrollEventArgs e)
        {
            // The scroll value is hours from CondensedViewStartDate, rounded to a whole hour. With
            // periods of a day or more (1440 minutes) the start snaps to midnight: after 12:00 it
            // moves to the next day, otherwise it stays on the same day. So 13:00 goes to the next
            // midnight, and 12:30 stays on its own date.
            DateTime date = this.CondensedViewStartDate.AddHours(Math.Round(this._TimelineScrollbar.Value));
            if (TimelinePeriodDurationMinutes >= 1440)
                date = (date.Hour > 12 ? date.Date.AddDays(1) : date.Date);
            TimelineViewStartDate = date;
            OnUserDateChanged();
        }
        /// <summary>
        /// Maps the condensed range onto the scroll bar in hours: Maximum is the rounded range
        /// length and Value the offset of TimelineViewStartDate. SmallChange is one period but at
        /// least one hour. LargeChange is the number of hours that fit in the current width; for
        /// example 960 pixels at 48 pixels per 30-minute period gives 20 periods, 10 hours. It
        /// returns early unless the timeline is selected.
        /// </summary>
        private void UpdateTimelineScrollBar()
        {
            ScrollBar scroll = this._TimelineScrollbar;
            if (scroll == null||this.SelectedView!=eCalendarView.Timeline)
                return;

            scroll.Minimum = 0;
            scroll.Maximum = Math.Round(CondensedViewEndDate.Subtract(CondensedViewStartDate).TotalHours);
            scroll.Value = TimelineViewStartDate.Subtract(CondensedViewStartDate).TotalHours;
            // With the default 30-minute period, 30 / 60 is 0.5, so the step is raised to one
            // hour.
            scroll.SmallChange = Math.Max(1, (double)TimelinePeriodDurationMinutes / 60);
            if (TimelinePeriodWidth > 0)
            {
                if (this.RenderSize.Width > 0)
                    scroll.LargeChange = Math.Round(RenderSize.Width / TimelinePeriodWidth * ((double)TimelinePeriodDurationMinutes / 60));
                else
                    scroll.LargeChange = 24;
            }
            else
                scroll.LargeChange = 24;
        }
        #endregion

        /// <summary>
        /// Deselects every view kind other than SelectedView, then selects the views of the
        /// selected kind. In multi-calendar mode the first view in a list stands for the whole list
        /// when deciding whether to deselect, while selection checks each view. The condensed
        /// connector is released only when the timeline is selected and suspended otherwise, and
        /// the timeline scroll bar is refreshed on selection.
        /// </summary>
        private void NotifyViewsOnSelection()
        {
            if (SelectedView != eCalendarView.Day)
            {
                if (!IsMultiCalendar)
                {
                    if (this.DayView != null && DayView.IsViewSelected)
                        DayView.OnViewDeselected();
                }
                else
                {
                    if (_DayViews.Count > 0 && _DayViews[0].IsViewSelected)
                    {
                        foreach (var v in _DayViews)
                            v.OnViewDeselected();
                    }
                }
            }
            if (SelectedView != eCalendarView.Week)
            {
                if (!IsMultiCalendar)
                {
                    if (this.WeekView != null && WeekView.IsViewSelected)
                        WeekView.OnViewDeselected();
                }
                else
                {
                    if (_WeekViews.Count > 0 && _WeekViews[0].IsViewSelected)
                    {
                        foreach (var v in _WeekViews)
                            v.OnViewDeselected();
                    }
                }
            }
            if (SelectedView != eCalendarView.Month)
            {
                if (!IsMultiCalendar)
                {
                    if (this.MonthView != null && MonthView.IsViewSelected)
                        MonthView.OnViewDeselected();
                }
                else
                {
                    if (_MonthViews.Count > 0 && _MonthViews[0].IsViewSelected)
                    {
                        foreach (var v in _MonthViews)
                            v.OnViewDeselected();
                    }
                }
            }
            if (SelectedView != eCalendarView.Timeline)
            {
                if (!IsMultiCalendar)
                {
                    if (this.TimelineView != null && TimelineView.IsViewSelected)
                        TimelineView.OnViewDeselected();
                }
                else
                {
                    if (_TimelineViews.Count > 0 && _TimelineViews[0].IsViewSelected)
                    {
                        foreach (var v in _TimelineViews)
                            v.OnViewDeselected();
                    }
                }
            }

            if (SelectedView == eCalendarView.Day)
            {
                if (IsMultiCalendar)
                {
                    foreach (var v in _DayViews)
                    {
                        if (!v.IsViewSelected)
                            v.OnViewSelected();
                    }
                }
                else if (this.DayView != null && !DayView.IsViewSelected)
                    DayView.OnViewSelected();
            }
            if (SelectedView == eCalendarView.Week)
            {
                if (IsMultiCalendar)
                {
                    foreach (var v in _WeekViews)
                    {
                        if (!v.IsViewSelected)
                            v.OnViewSelected();
                    }
                }
                else if (this.WeekView != null && !WeekView.IsViewSelected)
                    WeekView.OnViewSelected();
            }
            if (SelectedView == eCalendarView.Month)
            {
                if (IsMultiCalendar)
                {
                    foreach (var v in _MonthViews)
                    {
                        if (!v.IsViewSelected)
                            v.OnViewSelected();
                    }
                }
                else if (this.MonthView != null && !MonthView.IsViewSelected)
                    MonthView.OnViewSelected();
            }
            if (SelectedView == eCalendarView.Timeline)
            {
                if (_CondensedViewConnector != null)
                    _CondensedViewConnector.UpdateSuspended = false;
                if (IsMultiCalendar)
                {
                    foreach (var v in _TimelineViews)
                    {
                        if (!v.IsViewSelected)
                            v.OnViewSelected();
                    }
                }
                else if (this.TimelineView != null && !TimelineView.IsViewSelected)
                    TimelineView.OnViewSelected();
                UpdateTimelineScrollBar();
            }
            else
            {
                if (_CondensedViewConnector != null)
                    _CondensedViewConnector.UpdateSuspended = true;
            }
        }
        #endregion

        #region Implementation

        #region TabControl/TabsStrip
        #region TabControlSelectionChanged
        /// <summary>
        /// A tab click becomes a SelectedView change. The date navigator's step is switched for
        /// Day, Week and Month and left unchanged for Timeline.
        /// </summary>
        private void TabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectedView = this.GetSelectedViewFromIndex(_TabControl.SelectedIndex);
            if (this._DateNavigator != null)
            {
                if (SelectedView == eCalendarView.Day)
                    _DateNavigator.NavigationType = eDateNavigationType.Day;
                else if (SelectedView == eCalendarView.Month)
                    _DateNavigator.NavigationType = eDateNavigationType.Month;
                else if (SelectedView == eCalendarView.Week)
                    _DateNavigator.NavigationType = eDateNavigationType.Week;
            }
        }
        #endregion

        #region GetSelectedViewFromIndex
        /// <summary>
        /// Indexes 0, 1 and 2 map to Day, Week and Month. Any other index, including a negative
        /// one, maps to Timeline.
        /// </summary>
        private eCalendarView GetSelectedViewFromIndex(int i)
        {
            if (i == 0)
                return eCalendarView.Day;
            if (i == 1)
                return eCalendarView.Week;
            if (i == 2)
                return eCalendarView.Month;
            return eCalendarView.Timeline;
        }
        #endregion

        /// <summary>
        /// Inverse of GetSelectedViewFromIndex, following the tab order Day, Week, Month, Timeline.
        /// </summary>
        private int SelectedViewIndex
        {
            get
            {
                if (SelectedView == eCalendarView.Day)
                    return 0;
                if (SelectedView == eCalendarView.Week)
                    return 1;
                if (SelectedView == eCalendarView.Month)
                    return 2;
                return 3;
            }
        }
        #endregion

        /// <summary>
        /// Gets appointment view.
        /// </summary>
        /// <param name="appointment"></param>
        /// <returns>AppointmentView instance if appointment is within any of the visible time range; otherwise null.</returns>
        public AppointmentView GetAppointmentView(Appointment appointment)
        {
            // Searches only the views of the selected kind. In multi-calendar mode the first
            // per-owner view, in owner order, that returns a view wins. Null is returned when
            // nothing matches or when the needed view or list is missing.
            if (this.IsMultiCalendar)
            {
                if (SelectedView == eCalendarView.Day && this.MultiCalendarDayViews != null)
                {
                    foreach (WeekCalendarView v in this.MultiCalendarDayViews)
                    {
                        AppointmentView av = v.GetAppointmentView(appointment);
                        if (av != null) return av;
                    }
                    return null;
                }
                if (SelectedView == eCalendarView.Week && this.MultiCalendarWeekViews != null)
                {
                    foreach (WeekCalendarView v in this.MultiCalendarWeekViews)
                    {
                        AppointmentView av = v.GetAppointmentView(appointment);
                        if (av != null) return av;
                    }
                    return null;
                }
                if (SelectedView == eCalendarView.Month && this.MultiCalendarMonthViews != null)
                {
                    foreach (MonthCalendarView v in this.MultiCalendarMonthViews)
                    {
                        AppointmentView av = v.GetAppointmentView(appointment);
                        if (av != null) return av;
                    }
                    return null;
                }
                if (SelectedView == eCalendarView.Timeline && this.MultiCalendarTimelineViews != null)
                {
                    foreach (TimelineCalendarView v in this.MultiCalendarTimelineViews)
                    {
                        AppointmentView av = v.GetAppointmentView(appointment);
                        if (av != null) return av;
                    }
                    return null;
                }
            }
            else
            {
                if (SelectedView == eCalendarView.Day && this.DayView != null)
                {
                    return DayView.GetAppointmentView(appointment);
                }
                if (SelectedView == eCalendarView.Week && this.WeekView != null)
                {
                    return WeekView.GetAppointmentView(appointment);
                }
                if (SelectedView == eCalendarView.Month && this.MonthView != null)
                {
                    return MonthView.GetAppointmentView(appointment);
                }
                if (SelectedView == eCalendarView.Timeline && this.TimelineView != null)
                {
                    return TimelineView.GetAppointmentView(appointment);
                }
            }
            return null;
        }

        /// <summary>
        /// Updates collection of selected appointments. This is used by the CalendarView internally
        /// and you should not need to call it unless special circumstances occur.
        /// </summary>
        public void UpdateSelectedAppointments()
        {
            // Dependency property callbacks fire only when the new value differs. A
            // ReadOnlyCollection compares by reference, so getting back the same collection object
            // from a single view raises no change notification.
            this.SelectedAppointments = SelectedAppointmentsInternal;
        }

        /// <summary>
        /// In multi-calendar mode the selections of all per-owner views of the selected kind are
        /// copied into a new list on every read. In single mode the template view's own collection
        /// is returned as it is. An empty collection is returned when no view applies.
        /// </summary>
        private ReadOnlyCollection<AppointmentView> SelectedAppointmentsInternal
        {
            get
            {
                if (this.IsMultiCalendar)
                {
                    if (SelectedView == eCalendarView.Day && this.MultiCalendarDayViews != null)
                    {
                        List<AppointmentView> selection = new List<AppointmentView>();
                        foreach (var v in this.MultiCalendarDayViews)
                            selection.AddRange(v.SelectedAppointments);
                        return new ReadOnlyCollection<AppointmentView>(selection);
                    }
                    if (SelectedView == eCalendarView.Week && this.MultiCalendarWeekViews != null)
                    {
                        List<AppointmentView> selection = new List<AppointmentView>();
                        foreach (var v in this.MultiCalendarWeekViews)
                            selection.AddRange(v.SelectedAppointments);
                        return new ReadOnlyCollection<AppointmentView>(selection);
                    }
                    if (SelectedView == eCalendarView.Month && this.MultiCalendarMonthViews != null)
                    {
                        List<AppointmentView> selection = new List<AppointmentView>();
                        foreach (var v in this.MultiCalendarMonthViews)
                            selection.AddRange(v.SelectedAppointments);
                        return new ReadOnlyCollection<AppointmentView>(selection);
                    }
                    if (SelectedView == eCalendarView.Timeline && this.MultiCalendarTimelineViews != null)
                    {
                        List<AppointmentView> selection = new List<AppointmentView>();
                        foreach (var v in this.MultiCalendarTimelineViews)
                            selection.AddRange(v.SelectedAppointments);
                        return new ReadOnlyCollection<AppointmentView>(selection);
                    }
                }
                else
                {
                    if (SelectedView == eCalendarView.Day && this.DayView != null)
                    {
                        return DayView.SelectedAppointments;
                    }
                    if (SelectedView == eCalendarView.Week && this.WeekView != null)
                    {
                        return WeekView.SelectedAppointments;
                    }
                    if (SelectedView == eCalendarView.Month && this.MonthView != null)
                    {
                        return MonthView.SelectedAppointments;
                    }
                    if (SelectedView == eCalendarView.Timeline && this.TimelineView != null)
                    {
                        return TimelineView.SelectedAppointments;
                    }
                }
                return new ReadOnlyCollection<AppointmentView>(new List<AppointmentView>());
            }
        }

        /// <summary>
        /// Displays the specified date in the currently selected view.
        /// </summary>
        public void ShowDate(DateTime date)
        {
            // Brings a date into the selected view. Day always sets DayViewDate. The other kinds
            // change their range only when the date lies outside it: the week containing the date,
            // the month from its first day to one minute before the next, or the timeline starting
            // at the date.
            if (this.SelectedView == eCalendarView.Day)
            {
                this.DayViewDate = date;
            }
            else if (this.SelectedView == eCalendarView.Week)
            {
                if (date < WeekViewStartDate || date > WeekViewEndDate)
                {
                    WeekViewStartDate = DateHelper.GetDateForDayOfWeek(date, DateHelper.GetFirstDayOfWeek());
                    WeekViewEndDate = WeekViewStartDate.AddDays(6);
                }
            }
            else if (this.SelectedView == eCalendarView.Month)
            {
                if (date < MonthViewStartDate || date > MonthViewEndDate)
                {
                    MonthViewStartDate = date.AddDays(-(date.Day - 1));
                    MonthViewEndDate = MonthViewStartDate.AddMonths(1).AddMinutes(-1);
                }
            }
            else if (this.SelectedView == eCalendarView.Timeline)
            {
                // The timeline end is taken from the template view or, in multi-calendar mode,
                // from the first per-owner view; either one can make the date count as out of
                // range.
                if (date < TimelineViewStartDate || (this.TimelineView != null && date > this.TimelineView.ViewEndDate) || (this.IsMultiCalendar && MultiCalendarTimelineViews.Count > 0 && date > MultiCalendarTimelineViews[0].ViewEndDate))
                {
                    // Sync the condensed view range to the shown start date time.
                    if (CondensedViewStartDate > date || CondensedViewEndDate < date)
                    {
                        // A date outside the condensed range re-centres that range on it, keeping
                        // the length. half is the span minus its rounded half in hours, so a
                        // 720-hour span puts the date 360 hours from each end. Math.Round rounds
                        // 12.5 to 12, so with a 25-hour span the date lands 13 hours after the
                        // start.
                        TimeSpan condensedViewSpan = default(TimeSpan);
                        condensedViewSpan = CondensedViewEndDate.Subtract(CondensedViewStartDate);
                        TimeSpan half = condensedViewSpan.Subtract(new TimeSpan((int)Math.Round(condensedViewSpan.TotalHours / 2), 0, 0));
                        CondensedViewStartDate = date.Subtract(half);
                        CondensedViewEndDate = date.Subtract(half).Add(condensedViewSpan);
                    }
                    // Set after the condensed range, so the timeline start already lies inside the
                    // new range when its change handler updates the scroll bar.
                    TimelineViewStartDate = date;
                }
            }
        }
        private void ScrollToTimeInternal(int hour, int minute)
        {
            // Converts the time to a pixel offset in slots: each hour holds 60 / TimeSlotDuration
            // slots, and minutes add whole slots by integer division. With 30-minute slots, 8:45
            // gives 8 × 2 + 45 / 30 = 17 slots, because 45 / 30 truncates to 1. Only the Day and
            // Week views scroll; the other kinds are ignored.
            double offset = (hour * ScheduleSettings.TimeSlotSliceHeight) * (60 / this.TimeSlotDuration) + (ScheduleSettings.TimeSlotSliceHeight * (minute / this.TimeSlotDuration));
            if (this.SelectedView == eCalendarView.Day)
            {
                if (this.IsMultiCalendar)
                {
                    // With automatic sizing each per-owner day view scrolls by itself, and the
                    // last one carries the visible scroll bar. With a fixed ViewSize, the shared
                    // template scroll viewer PART_DayScrollViewer is scrolled instead.
                    if (double.IsNaN(this.ViewSize))
                    {
                        WeekCalendarView last = _DayViews[_DayViews.Count - 1];
                        if (last.AppointmentScrollViewer != null)
                            last.AppointmentScrollViewer.ScrollToVerticalOffset(offset);
                    }
                    else
                    {
                        ScrollViewer view = this.GetTemplateChild("PART_DayScrollViewer") as ScrollViewer;
                        if (view != null)
                            view.ScrollToVerticalOffset(offset);
                    }
                }
                else
                {
                    // Single mode needs the template; calling before it is applied throws
                    // InvalidOperationException.
                    if (this.DayView == null)
                        throw new System.InvalidOperationException("DayView is not available. This could be due to control template not being loaded yet. Call this method after template has been loaded.");
                    if (this.DayView.AppointmentScrollViewer != null)
                        DayView.AppointmentScrollViewer.ScrollToVerticalOffset(offset);
                }
            }
            else if (this.SelectedView == eCalendarView.Week)
            {
                if (this.IsMultiCalendar)
                {
                    if (double.IsNaN(this.ViewSize))
                    {
                        WeekCalendarView last = _WeekViews[_DayViews.Count - 1];
                        if (last.AppointmentScrollViewer != null)
                            last.AppointmentScrollViewer.ScrollToVerticalOffset(offset);
                    }
                    else
                    {
                        ScrollViewer view = this.GetTemplateChild("PART_WeekScrollViewer") as ScrollViewer;
                        if (view != null)
                            view.ScrollToVerticalOffset(offset);
                    }
                }
                else
                {
                    if (this.WeekView == null)
                        throw new System.InvalidOperationException("WeekView is not available. This could be due to control template not being loaded yet. Call this method after template has been loaded.");
                    if (this.WeekView.AppointmentScrollViewer != null)
                        this.WeekView.AppointmentScrollViewer.ScrollToVerticalOffset(offset);
                }
            }
        }
        /// <summary>
        /// Asynchronously scrolls all-day and time axis to currently set time for day view.
        /// </summary>
        public void ScrollToTime(int hour, int minute)
        {
            // Deferred at Background priority, which runs after pending layout and rendering, so
            // the scroll viewer has measured content when the offset is applied. Exceptions from
            // the internal method surface on the dispatcher, not to this caller.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Action(() => ScrollToTimeInternal(hour, minute)));
        }
        /// <summary>
        /// Ensures that specified appointment is visible within the calendar view.
        /// </summary>
        /// <param name="appointment">Appointment to display.</param>
        public void EnsureVisible(Appointment appointment)
        {
            // Makes an appointment's date visible in the selected view. For timed appointments in
            // Day and Week it also scrolls to the start hour; minutes are not part of that offset.
            // In multi-calendar Day mode nothing changes unless a day view shows the appointment's
            // owner.
            if (this.SelectedView == eCalendarView.Day)
            {
                if (this.IsMultiCalendar)
                {
                    foreach (WeekCalendarView v in _DayViews)
                    {
                        if (v.DisplayedOwnerKey == appointment.OwnerKey)
                        {
                            if (DayViewDate != appointment.StartTime)
                                DayViewDate = appointment.StartTime;
                            WeekCalendarView last = _DayViews[_DayViews.Count - 1];
                            if (appointment.IsMultiDayOrAllDayEvent == false && last.AppointmentScrollViewer != null)
                                last.AppointmentScrollViewer.ScrollToVerticalOffset(appointment.StartTime.Hour * ScheduleSettings.TimeSlotSliceHeight * (60 / this.TimeSlotDuration));
                            break;
                        }
                    }

                }
                else
                {                    
                    if (this.DayView == null)
                        throw new System.InvalidOperationException("DayView is not available. This could be due to control template not being loaded yet. Call this method after template has been loaded.");
                    if (DayViewDate != appointment.StartTime)
                        DayViewDate = appointment.StartTime;
                    if (appointment.IsMultiDayOrAllDayEvent == false && this.DayView.AppointmentScrollViewer != null)
                        this.DayView.AppointmentScrollViewer.ScrollToVerticalOffset(appointment.StartTime.Hour * ScheduleSettings.TimeSlotSliceHeight * (60 / this.TimeSlotDuration));
                }
            }
            else if (this.SelectedView == eCalendarView.Week)
            {
                // Out of range: the week start is aligned with DateHelper.GetDateForDayOfWeek for
                // the appointment's start. The end keeps the previous week length, which is six
                // days when either end is still MinValue.
                if (appointment.StartTime < WeekViewStartDate || appointment.StartTime > WeekViewEndDate)
                {
                    TimeSpan weekDuration = TimeSpan.FromDays(6);
                    if (WeekViewStartDate != DateTime.MinValue && WeekViewEndDate != DateTime.MinValue)//first time run
                        weekDuration = WeekViewEndDate.Subtract(WeekViewStartDate);
                    // Sync by the week start day
                    WeekViewStartDate = DateHelper.GetDateForDayOfWeek(appointment.StartTime, DateHelper.GetFirstDayOfWeek());
                    // End date is time span from previous week start/end to match the period
                    WeekViewEndDate = WeekViewStartDate.Add(weekDuration);
                }
                if (this.IsMultiCalendar)
                {
                    foreach (WeekCalendarView v in _WeekViews)
                    {
                        if (v.DisplayedOwnerKey == appointment.OwnerKey)
                        {
                            WeekCalendarView last = _WeekViews[_DayViews.Count - 1];
                            if (appointment.IsMultiDayOrAllDayEvent == false && last.AppointmentScrollViewer != null)
                                last.AppointmentScrollViewer.ScrollToVerticalOffset(appointment.StartTime.Hour * ScheduleSettings.TimeSlotSliceHeight * (60 / this.TimeSlotDuration));
                            break;
                        }
                    }
                }
                else
                {
                    if (this.WeekView == null)
                        throw new System.InvalidOperationException("WeekView is not available. This could be due to control template not being loaded yet. Call this method after template has been loaded.");
                    if (appointment.IsMultiDayOrAllDayEvent == false && this.WeekView.AppointmentScrollViewer != null)
                        this.WeekView.AppointmentScrollViewer.ScrollToVerticalOffset(appointment.StartTime.Hour * ScheduleSettings.TimeSlotSliceHeight * (60 / this.TimeSlotDuration));
                }
            }
            else if (this.SelectedView == eCalendarView.Month)
            {
                // In single mode the month view must exist; otherwise the range is adjusted even
                // when only per-owner views exist.
                if (this.IsMultiCalendar == false && this.MonthView == null)
                    throw new System.InvalidOperationException("MonthView is not available. This could be due to control template not being loaded yet. Call this method after template has been loaded.");
                if (appointment.StartTime < MonthViewStartDate || appointment.StartTime > MonthViewEndDate)
                {
                    MonthViewStartDate = appointment.StartTime.AddDays(-(appointment.StartTime.Day - 1));
                    MonthViewEndDate = MonthViewStartDate.AddMonths(1).AddMinutes(-1);
                }
            }
            else if (this.SelectedView == eCalendarView.Timeline)
            {
                if (this.IsMultiCalendar == false && this.TimelineView == null)
                    throw new System.InvalidOperationException("TimelineView is not available. This could be due to control template not being loaded yet. Call this method after template has been loaded.");
                if (appointment.StartTime < TimelineViewStartDate || (this.TimelineView != null && this.TimelineView.ViewEndDate < appointment.StartTime))
                {
                    // The timeline starts at midnight of the appointment's date, not at its start
                    // time.
                    TimelineViewStartDate = appointment.StartTime.Date;
                }
            }
        }
        #endregion

        #region Classes and Callbacks

        #region OnItemsChanged
        /// <summary>
        /// Called when the collections changes to notify CalendarView that new items (Custom Items) were added.
        /// It is the programmer's responbility to raise the ItemsCollection.CollectionChanged event to trigger cust event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // When ItemsSource signals a Reset, the item containers are regenerated here. All
            // existing ones are removed, and new ones are generated from the start (position -1,
            // offset 0, forward) and prepared one by one.
            if (e.Action == NotifyCollectionChangedAction.Reset && this.ItemsSource != null)
            {
                IItemContainerGenerator icg = this.ItemContainerGenerator;
                icg.RemoveAll();
                using (icg.StartAt(new GeneratorPosition(-1, 0), GeneratorDirection.Forward))
                {
                    UIElement item;
                    while ((item = icg.GenerateNext() as UIElement) != null)
                        icg.PrepareItemContainer(item);
                }
            }

            // The change is forwarded only to the views of the selected kind, then to the base
            // class.
            if (SelectedView == eCalendarView.Day)
            {
                if (IsMultiCalendar)
                {
                    foreach (var d in _DayViews)
                        d.OnCustomItemsChanged(e);
                }
                else if (this.DayView != null)
                    this.DayView.OnCustomItemsChanged(e);
            }
            if (SelectedView == eCalendarView.Week)
            {
                if (IsMultiCalendar)
                {
                    foreach (var d in _WeekViews)
                        d.OnCustomItemsChanged(e);
                }
                else if (this.WeekView != null)
                    this.WeekView.OnCustomItemsChanged(e);
            }
            if (SelectedView == eCalendarView.Month)
            {
                if (IsMultiCalendar)
                {
                    foreach (var d in _MonthViews)
                        d.OnCustomItemsChanged(e);
                }
                else if (this.MonthView != null)
                    this.MonthView.OnCustomItemsChanged(e);
            }
            if (SelectedView == eCalendarView.Timeline)
            {
                if (IsMultiCalendar)
                {
                    foreach (var d in _TimelineViews)
                        d.OnCustomItemsChanged(e);
                }
                else if (this.TimelineView != null)
                    this.TimelineView.OnCustomItemsChanged(e);
            }

            base.OnItemsChanged(e);
        }
        #endregion

        #region ModelReminderNotification
        // Called by the CalendarModel when reminder has fired asynchronously on Model thread, so we
        // need to marshal call to the UI thread.
        private void ModelReminderNotification(object sender, Model.ReminderEventArgs e)
        {
            // The event args are handed on to FireReminderNotifications. Posting is asynchronous,
            // so the model thread does not wait for the window to appear.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(FireReminderNotifications), e);
        }
        /// <summary>
        /// Raises AppointmentReminder first. Then, if automatic popup is on and the reminder
        /// belongs to an appointment, it adds the reminder to the one reminder window, creating it
        /// on first use, and shows that window.
        /// </summary>
        private object FireReminderNotifications(object arg)
        {
            Model.ReminderEventArgs e = (Model.ReminderEventArgs)arg;
            OnAppointmentReminder(e.Reminder);
            if (AutoPopupReminderDialog && e.Reminder.Appointment != null)
            {
                SetupReminderWindow();
                _ReminderWindow.ReminderControl.Reminders.Add(e.Reminder);
                _ReminderWindow.Show();
            }
            return null;
        }
        #endregion

        #region ModelAppointmentStartTimeReached
        // Called by the CalendarModel when appointment start time is reached asynchronously on Model thread, so we
        // need to marshal call to the UI thread.
        private void ModelAppointmentStartTimeReached(object sender, Model.AppointmentEventArgs e)
        {
            // The args are handed on unchanged; the routed event is raised later on the UI thread.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(FireAppointmentStartTimeReachedNotifications), e);
        }
        private object FireAppointmentStartTimeReachedNotifications(object arg)
        {
            Model.AppointmentEventArgs e = (Model.AppointmentEventArgs)arg;
            OnAppointmentStartTimeReached(e.Appointment);
            return null;
        }
        #endregion

        #region Reminder Window
        /// <summary>
        /// Closes reminder window if it is visible. You would typically not call this method
        /// as Calendar will automatically show and hide reminder window.
        /// </summary>
        public void CloseReminderWindow()
        {
            // The field is cleared before Close, so ReminderWindowClosed, which reads the field,
            // finds no window, and this method clears the command bindings itself. With no window
            // open the call does nothing.
            ReminderWindow wnd = _ReminderWindow;
            _ReminderWindow = null;
            if (wnd != null)
            {
                wnd.Close();
                wnd.CommandBindings.Clear();
                wnd = null;
            }
        }
        private void SetupReminderWindow()
        {
            // Creates the window only once; later reminders are added to the existing window.
            if (_ReminderWindow != null)
                return;
            _ReminderWindow = new ReminderWindow();
            // Binds the four reminder commands to handlers on this control. Snooze and Open Item
            // reuse the Dismiss can-execute check, which needs a ReminderView selected in the
            // list.
            _ReminderWindow.Closed += ReminderWindowClosed;
            // Setup bindings
            _ReminderWindow.CommandBindings.Add(new CommandBinding(ReminderControl.DismissAllCommand,
                new ExecutedRoutedEventHandler(ExecuteDismissAll), new CanExecuteRoutedEventHandler(CanExecuteDismissAll)));
            _ReminderWindow.CommandBindings.Add(new CommandBinding(ReminderControl.DismissCommand,
                new ExecutedRoutedEventHandler(ExecuteDismiss), new CanExecuteRoutedEventHandler(CanExecuteDismiss)));
            _ReminderWindow.CommandBindings.Add(new CommandBinding(ReminderControl.SnoozeCommand,
                new ExecutedRoutedEventHandler(ExecuteSnooze), new CanExecuteRoutedEventHandler(CanExecuteDismiss)));
            _ReminderWindow.CommandBindings.Add(new CommandBinding(ReminderControl.OpenItemCommand,
                new ExecutedRoutedEventHandler(ExecuteOpenItem), new CanExecuteRoutedEventHandler(CanExecuteDismiss)));
        }

        /// <summary>
        /// Runs when the window closes by other means, such as the user closing it. It drops the
        /// reference, unhooks itself and clears the command bindings, so the next reminder builds a
        /// new window.
        /// </summary>
        private void ReminderWindowClosed(object sender, EventArgs e)
        {
            Window window = _ReminderWindow;
            _ReminderWindow = null;
            if (window != null)
            {
                window.Closed -= ReminderWindowClosed;
                window.CommandBindings.Clear();
            }
        }

        private void ExecuteDismissAll(object sender, ExecutedRoutedEventArgs e)
        {
            // Every reminder in the window is deactivated, then the list is cleared and the window
            // closed. A copy is iterated so that deactivating cannot disturb the list being read.
            Reminder[] reminders = new Reminder[_ReminderWindow.ReminderControl.Reminders.Count];
            _ReminderWindow.ReminderControl.Reminders.CopyTo(reminders, 0);
            foreach (Reminder r in reminders)
                r.IsActive = false;
            _ReminderWindow.ReminderControl.Reminders.Clear();
            CloseReminderWindow();
        }
        private void CanExecuteDismissAll(object sender, CanExecuteRoutedEventArgs e)
        {
            if (_ReminderWindow != null && _ReminderWindow.ReminderControl != null && _ReminderWindow.ReminderControl.Reminders.Count > 0)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }

        private void ExecuteDismiss(object sender, ExecutedRoutedEventArgs e)
        {
            // Deactivates and removes the reminder of the selected row. The window closes once the
            // last reminder is gone.
            if (!(_ReminderWindow.ReminderControl.RemindersListView.SelectedItem is ReminderView))
                return;
            Reminder r = ((ReminderView)_ReminderWindow.ReminderControl.RemindersListView.SelectedItem).Reminder;
            r.IsActive = false;
            _ReminderWindow.ReminderControl.Reminders.Remove(r);
            if (_ReminderWindow.ReminderControl.Reminders.Count == 0)
                this.CloseReminderWindow();
        }
        private void CanExecuteDismiss(object sender, CanExecuteRoutedEventArgs e)
        {
            if (_ReminderWindow != null && _ReminderWindow.ReminderControl != null && _ReminderWindow.ReminderControl.Reminders.Count > 0 && _ReminderWindow.ReminderControl.RemindersListView != null
                && _ReminderWindow.ReminderControl.RemindersListView.SelectedItem is ReminderView)
                e.CanExecute = true;
            else
                e.CanExecute = false;
        }

        private void ExecuteSnooze(object sender, ExecutedRoutedEventArgs e)
        {
            // Needs a selected row and a SnoozeInterval command parameter. The reminder is snoozed
            // until now plus the interval and removed from the window, which closes when empty.
            // IsActive is not changed here.
            if (!(_ReminderWindow.ReminderControl.RemindersListView.SelectedItem is ReminderView) || !(e.Parameter is SnoozeInterval))
                return;
            Reminder r = ((ReminderView)_ReminderWindow.ReminderControl.RemindersListView.SelectedItem).Reminder;
            SnoozeInterval snooze = (SnoozeInterval)e.Parameter;
            r.Snooze(DateTime.Now.Add(snooze.Interval));
            _ReminderWindow.ReminderControl.Reminders.Remove(r);
            if (_ReminderWindow.ReminderControl.Reminders.Count == 0)
                this.CloseReminderWindow();
        }
        private void ExecuteOpenItem(object sender, ExecutedRoutedEventArgs e)
        {
            // Raises OpenAppointment for the selected reminder's appointment; the reminder stays
            // in the window.
            if (!(_ReminderWindow.ReminderControl.RemindersListView.SelectedItem is ReminderView))
                return;
            Reminder r = ((ReminderView)_ReminderWindow.ReminderControl.RemindersListView.SelectedItem).Reminder;
            OnOpenAppointment(r.Appointment);
        }
        #endregion

        #region CondensedViewConnector
        internal CondensedViewConnector CondensedViewConnector
        {
            get
            {
                // Created lazily on first read, once a CalendarModel exists, with the current
                // condensed range. Owner categorization is on when DisplayedOwners has entries.
                // Until it exists, the null checks on _CondensedViewConnector skip all connector
                // updates.
                if (_CondensedViewConnector == null && this.CalendarModel != null)
                    _CondensedViewConnector = new CondensedViewConnector(this.CalendarModel,
                        CondensedViewStartDate, CondensedViewEndDate, this,
                        this.DisplayedOwners != null && this.DisplayedOwners.Count > 0);
                return _CondensedViewConnector;
            }
        }
        private void UpdateCondensedConnector()
        {
            // The range is forwarded only when both ends are set and the end is after the start,
            // so in-between states while both ends move are skipped.
            if (_CondensedViewConnector != null && CondensedViewStartDate != DateTime.MinValue &&
                CondensedViewEndDate != DateTime.MinValue && CondensedViewEndDate > CondensedViewStartDate)
            {
                _CondensedViewConnector.SetViewRange(CondensedViewStartDate, CondensedViewEndDate);
            }
        }
        #endregion

        /// <summary>
        /// Overrides the default behavior.
        /// </summary>
        /// <param name="sizeInfo"></param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // The timeline page size depends on the control's width, so it is computed again on
            // each resize.
            UpdateTimelineScrollBar();
            base.OnRenderSizeChanged(sizeInfo);
        }

        #region Multi-Calendar

        // Invalidate visibility when number of calendars is reduced
        private void UpdateMultiCalendarControls()
        {
            // Brings the per-owner views in line with DisplayedOwners. With no owners, every
            // per-owner view is unbound and removed from its panel, and the lists are emptied.
            // Otherwise, once panels exist, SyncViewsCount sizes the lists and index i is set up
            // for owner i: key, display name, color, time ruler on the first view only, scroll bar
            // on the last in non-scrollable mode, and size from ViewSize.
            if (_CondensedViewConnector != null)
                _CondensedViewConnector.CategorizeByOwner = this.DisplayedOwners != null && this.DisplayedOwners.Count > 0;

            if (this.DisplayedOwners == null || this.DisplayedOwners.Count == 0)
            {
                foreach (WeekCalendarView v in _DayViews)
                {
                    BindingOperations.ClearAllBindings(v);
                    if (_MultiDayViewPanel != null)
                        _MultiDayViewPanel.Children.Remove(v);
                }
                foreach (WeekCalendarView v in _WeekViews)
                {
                    BindingOperations.ClearAllBindings(v);
                    if (_MultiWeekViewPanel != null)
                        _MultiWeekViewPanel.Children.Remove(v);
                }
                foreach (MonthCalendarView v in _MonthViews)
                {
                    BindingOperations.ClearAllBindings(v);
                    if (_MultiMonthViewPanel != null)
                        _MultiMonthViewPanel.Children.Remove(v);
                }
                foreach (TimelineCalendarView v in _TimelineViews)
                {
                    BindingOperations.ClearAllBindings(v);
                    if (_MultiTimelineViewPanel != null)
                        _MultiTimelineViewPanel.Children.Remove(v);
                }
                _DayViews.Clear();
                _WeekViews.Clear();
                _MonthViews.Clear();
                _TimelineViews.Clear();                
                return;
            }

            // With no panel the views would have nowhere to go. They are created on a later call,
            // after a template with panels has been applied.
            if (_MultiDayViewPanel == null && _MultiMonthViewPanel == null && _MultiWeekViewPanel == null && _MultiTimelineViewPanel == null)
                return;

            SyncViewsCount();

            int last = DisplayedOwners.Count - 1;

            DevComponents.WpfSchedule.Model.CalendarModel m = this.CalendarModel;
            // Owners with Automatic color get colors from the enum in turn. globalIndex starts at
            // 1 and moves before each use, so the first automatic owner gets the value at index 2,
            // then 3, and after the last index it wraps back to 1. Index 0 is never handed out
            // this way.
            int globalIndex = 1;
            var colors = (eCalendarColor[])Enum.GetValues(typeof(eCalendarColor));
            for (int i = 0; i <= last; i++)
            {
                string header = DisplayedOwners[i];

                #region Calendar Color Calculation
                eCalendarColor c = eCalendarColor.Automatic;
                if (m != null)
                {
                    // When the model returns an owner for the key, a non-Automatic color overrides
                    // the default and a non-empty display name replaces the key as header.
                    var owner = m.Owners[DisplayedOwners[i]];
                    if (owner != null)
                    {
                        if ((eCalendarColor)owner.ColorScheme != eCalendarColor.Automatic)
                            c = (eCalendarColor)owner.ColorScheme;
                        if (!string.IsNullOrEmpty(owner.DisplayName))
                            header = owner.DisplayName;
                    }
                }

                if (c == eCalendarColor.Automatic)
                {
                    if (globalIndex >= colors.Length - 1)
                        globalIndex = 1;
                    else
                        globalIndex++;

                    c = colors[globalIndex];//default color for new calendar

                }

                #endregion

                double width = this.ViewSize;

                var dayView = _DayViews[i];
                dayView.DisplayedOwnerKey = DisplayedOwners[i];
                dayView.OwnerName = header;
                // Only the first day view shows the time ruler, so the owners share one time axis
                // at the left.
                dayView.TimeRulerVisibility = (i == 0 ? Visibility.Visible : Visibility.Collapsed);
                dayView.VerticalScrollBarVisibility = (i == last && !this.IsMultiScrollableCalendar ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden);
                // Each per-owner view gets this control as ParentView, like the template views in
                // OnApplyTemplate.
                dayView.ParentView = this;
                dayView.CalendarColor = c;
                if (double.IsNaN(width))
                    dayView.ClearValue(WeekCalendarView.WidthProperty);
                else
                    dayView.Width = width;

                var weekView = _WeekViews[i];
                weekView.DisplayedOwnerKey = DisplayedOwners[i];
                weekView.OwnerName = header;
                weekView.TimeRulerVisibility = (i == 0 ? Visibility.Visible : Visibility.Collapsed);
                weekView.VerticalScrollBarVisibility = (i == last && !this.IsMultiScrollableCalendar ? ScrollBarVisibility.Visible : ScrollBarVisibility.Hidden);
                weekView.ParentView = this;
                weekView.CalendarColor = c;
                if (double.IsNaN(width))
                    weekView.ClearValue(WeekCalendarView.WidthProperty);
                else
                    weekView.Width = width;

                _MonthViews[i].DisplayedOwnerKey = DisplayedOwners[i];
                _MonthViews[i].OwnerName = header;
                _MonthViews[i].ParentView = this;
                _MonthViews[i].CalendarColor = c;
                if (double.IsNaN(width))
                    _MonthViews[i].ClearValue(WeekCalendarView.WidthProperty);
                else
                    _MonthViews[i].Width = width;

                var timeView = _TimelineViews[i];
                timeView.DisplayedOwnerKey = DisplayedOwners[i];
                timeView.OwnerName = header;
                timeView.ParentView = this;
                timeView.CalendarColor = c;
                // For timeline views ViewSize is applied as a minimum height; NaN clears that
                // value.
                if (double.IsNaN(width))
                    timeView.ClearValue(TimelineCalendarView.MinHeightProperty);
                else
                    timeView.MinHeight = width;
            }
        }

        /// <summary>
        /// Makes each of the four lists exactly DisplayedOwners.Count long. Surplus views are
        /// removed from the end, detached from their panel if they are parented there, and stripped
        /// of their bound values. Missing views are created with bindings to this control and added
        /// to the panel when it exists.
        /// </summary>
        private void SyncViewsCount()
        {
            if (this.DisplayedOwners.Count < _DayViews.Count)
            {
                while (this.DisplayedOwners.Count != _DayViews.Count)
                {
                    WeekCalendarView v = _DayViews[_DayViews.Count - 1];
                    _DayViews.Remove(v);
                    if (_MultiDayViewPanel != null && v.Parent == _MultiDayViewPanel)
                        _MultiDayViewPanel.Children.Remove(v);
                    ClearWeekCalendarDayView(v);
                }
            }
            else if (this.DisplayedOwners.Count > _DayViews.Count)
            {
                while (this.DisplayedOwners.Count != _DayViews.Count)
                {
                    WeekCalendarView v = CreateWeekCalendarDayView();
                    _DayViews.Add(v);
                    if (_MultiDayViewPanel != null)
                        _MultiDayViewPanel.Children.Add(v);
                }
            }

            if (this.DisplayedOwners.Count < _WeekViews.Count)
            {
                while (this.DisplayedOwners.Count != _WeekViews.Count)
                {
                    WeekCalendarView v = _WeekViews[_WeekViews.Count - 1];
                    _WeekViews.Remove(v);
                    if (_MultiWeekViewPanel != null && v.Parent == _MultiWeekViewPanel)
                        _MultiWeekViewPanel.Children.Remove(v);
                    ClearWeekCalendarWeekView(v);
                }
            }
            else if (this.DisplayedOwners.Count > _WeekViews.Count)
            {
                while (this.DisplayedOwners.Count != _WeekViews.Count)
                {
                    WeekCalendarView v = CreateWeekCalendarWeekView();
                    _WeekViews.Add(v);
                    if (_MultiWeekViewPanel != null)
                        _MultiWeekViewPanel.Children.Add(v);
                }
            }

            if (this.DisplayedOwners.Count < _MonthViews.Count)
            {
                while (this.DisplayedOwners.Count != _MonthViews.Count)
                {
                    MonthCalendarView v = _MonthViews[_MonthViews.Count - 1];
                    _MonthViews.Remove(v);
                    if (_MultiMonthViewPanel != null && v.Parent == _MultiMonthViewPanel)
                        _MultiMonthViewPanel.Children.Remove(v);
                    ClearMonthCalendarView(v);
                }
            }
            else if (this.DisplayedOwners.Count > _MonthViews.Count)
            {
                while (this.DisplayedOwners.Count != _MonthViews.Count)
                {
                    MonthCalendarView v = CreateMonthCalendarView();
                    _MonthViews.Add(v);
                    if (_MultiMonthViewPanel != null)
                        _MultiMonthViewPanel.Children.Add(v);
                }
            }

            if (this.DisplayedOwners.Count < _TimelineViews.Count)
            {
                while (this.DisplayedOwners.Count != _TimelineViews.Count)
                {
                    TimelineCalendarView v = _TimelineViews[_TimelineViews.Count - 1];
                    _TimelineViews.Remove(v);
                    if (_MultiTimelineViewPanel != null && v.Parent == _MultiTimelineViewPanel)
                        _MultiTimelineViewPanel.Children.Remove(v);
                    ClearTimelineCalendarView(v);
                }
            }
            else if (this.DisplayedOwners.Count > _TimelineViews.Count)
            {
                while (this.DisplayedOwners.Count != _TimelineViews.Count)
                {
                    TimelineCalendarView v = CreateTimelineCalendarView();
                    _TimelineViews.Add(v);
                    if (_MultiTimelineViewPanel != null)
                        _MultiTimelineViewPanel.Children.Add(v);
                }
            }
        }

        #region WeekCalendarView Day Header
        private void ClearWeekCalendarDayView(WeekCalendarView view)
        {
            // Undoes the bindings made by CreateWeekCalendarDayView; clearing a bound property
            // also removes its binding.
            view.ClearValue(WeekCalendarView.CalendarModelProperty);
            view.ClearValue(WeekCalendarView.StartDateProperty);
            view.ClearValue(WeekCalendarView.DateSelectionStartProperty);
            view.ClearValue(WeekCalendarView.DateSelectionEndProperty);
            view.ClearValue(WeekCalendarView.CalendarContextMenuProperty);
            view.ClearValue(WeekCalendarView.CurrentTimeMarkerVisibilityProperty);
            view.ClearValue(WeekCalendarView.AllDayPanelVisibilityProperty);
        }
        private WeekCalendarView CreateWeekCalendarDayView()
        {
            // A week view in day mode whose start date follows DayViewDate. The selection bounds
            // bind two-way, so a range picked in any per-owner view is written to
            // DateSelectionStart and DateSelectionEnd and shared by all. The other bindings are
            // one-way from this control.
            WeekCalendarView view = new WeekCalendarView() { OwnerHeaderVisibility = Visibility.Visible, IsDayView = true, };
            CreateBinding(view, WeekCalendarView.CalendarModelProperty, "CalendarModel", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.StartDateProperty, "DayViewDate", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.DateSelectionStartProperty, "DateSelectionStart", this, BindingMode.TwoWay);
            CreateBinding(view, WeekCalendarView.DateSelectionEndProperty, "DateSelectionEnd", this, BindingMode.TwoWay);
            CreateBinding(view, WeekCalendarView.CalendarContextMenuProperty, "CalendarContextMenu", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.CurrentTimeMarkerVisibilityProperty, "CurrentTimeMarkerVisibility", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.AllDayPanelVisibilityProperty, "AllDayPanelVisibility", this, BindingMode.OneWay);

            return view;
        }
        #endregion

        #region WeekCalendarView Week Header
        private void ClearWeekCalendarWeekView(WeekCalendarView view)
        {
            view.ClearValue(WeekCalendarView.CalendarModelProperty);
            view.ClearValue(WeekCalendarView.StartDateProperty);
            view.ClearValue(WeekCalendarView.EndDateProperty);
            view.ClearValue(WeekCalendarView.DateSelectionStartProperty);
            view.ClearValue(WeekCalendarView.DateSelectionEndProperty);
            view.ClearValue(WeekCalendarView.CalendarContextMenuProperty);
            view.ClearValue(WeekCalendarView.CurrentTimeMarkerVisibilityProperty);
            view.ClearValue(WeekCalendarView.AllDayPanelVisibilityProperty);
        }

        private WeekCalendarView CreateWeekCalendarWeekView()
        {
            // Same bindings as the day variant, but start and end follow WeekViewStartDate and
            // WeekViewEndDate, and the view is not put in day mode.
            WeekCalendarView view = new WeekCalendarView() { OwnerHeaderVisibility = Visibility.Visible };
            CreateBinding(view, WeekCalendarView.CalendarModelProperty, "CalendarModel", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.StartDateProperty, "WeekViewStartDate", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.EndDateProperty, "WeekViewEndDate", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.DateSelectionStartProperty, "DateSelectionStart", this, BindingMode.TwoWay);
            CreateBinding(view, WeekCalendarView.DateSelectionEndProperty, "DateSelectionEnd", this, BindingMode.TwoWay);
            CreateBinding(view, WeekCalendarView.CalendarContextMenuProperty, "CalendarContextMenu", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.CurrentTimeMarkerVisibilityProperty, "CurrentTimeMarkerVisibility", this, BindingMode.OneWay);
            CreateBinding(view, WeekCalendarView.AllDayPanelVisibilityProperty, "AllDayPanelVisibility", this, BindingMode.OneWay);

            return view;
        }
        #endregion

        #region MonthCalendarView
        private void ClearMonthCalendarView(MonthCalendarView view)
        {
            view.ClearValue(MonthCalendarView.CalendarModelProperty);
            view.ClearValue(MonthCalendarView.StartDateProperty);
            view.ClearValue(MonthCalendarView.EndDateProperty);
            view.ClearValue(MonthCalendarView.DateSelectionStartProperty);
            view.ClearValue(MonthCalendarView.DateSelectionEndProperty);
            view.ClearValue(MonthCalendarView.CalendarContextMenuProperty);

        }
        private MonthCalendarView CreateMonthCalendarView()
        {
            // Month views follow the month range. They have no current-time marker or all-day
            // panel bindings.
            MonthCalendarView view = new MonthCalendarView() { OwnerHeaderVisibility = Visibility.Visible };
            CreateBinding(view, MonthCalendarView.CalendarModelProperty, "CalendarModel", this, BindingMode.OneWay);
            CreateBinding(view, MonthCalendarView.StartDateProperty, "MonthViewStartDate", this, BindingMode.OneWay);
            CreateBinding(view, MonthCalendarView.EndDateProperty, "MonthViewEndDate", this, BindingMode.OneWay);
            CreateBinding(view, MonthCalendarView.DateSelectionStartProperty, "DateSelectionStart", this, BindingMode.TwoWay);
            CreateBinding(view, MonthCalendarView.DateSelectionEndProperty, "DateSelectionEnd", this, BindingMode.TwoWay);
            CreateBinding(view, MonthCalendarView.CalendarContextMenuProperty, "CalendarContextMenu", this, BindingMode.OneWay);

            return view;
        }
        #endregion

        #region TimelineCalendarView
        private void ClearTimelineCalendarView(TimelineCalendarView view)
        {
            view.ClearValue(TimelineCalendarView.PeriodDurationMinutesProperty);
            view.ClearValue(TimelineCalendarView.PeriodWidthProperty);
            view.ClearValue(TimelineCalendarView.ViewStartDateProperty);
            view.ClearValue(TimelineCalendarView.CondensedViewStartDateProperty);
            view.ClearValue(TimelineCalendarView.CondensedViewEndDateProperty);
            view.ClearValue(TimelineCalendarView.DateSelectionStartProperty);
            view.ClearValue(TimelineCalendarView.DateSelectionEndProperty);
            view.ClearValue(TimelineCalendarView.CalendarContextMenuProperty);
            view.ClearValue(TimelineCalendarView.CalendarModelProperty);
            view.ClearValue(TimelineCalendarView.CondensedTimelineHeightProperty);
        }
        private TimelineCalendarView CreateTimelineCalendarView()
        {
            // The view start binds two-way, so scrolling inside one per-owner timeline moves
            // TimelineViewStartDate and through it the other timelines. Each view's own ruler is
            // hidden; in multi-calendar mode the template's PART_TimelineRuler takes header hit
            // tests and the current time.
            TimelineCalendarView view = new TimelineCalendarView() { OwnerHeaderVisibility = Visibility.Visible, RulerVisibility = Visibility.Collapsed, BorderThickness = new Thickness(0, 0, 0, 1) };
            CreateBinding(view, TimelineCalendarView.PeriodDurationMinutesProperty, "TimelinePeriodDurationMinutes", this, BindingMode.OneWay);
            CreateBinding(view, TimelineCalendarView.PeriodWidthProperty, "TimelinePeriodWidth", this, BindingMode.OneWay);
            CreateBinding(view, TimelineCalendarView.ViewStartDateProperty, "TimelineViewStartDate", this, BindingMode.TwoWay);
            CreateBinding(view, TimelineCalendarView.CondensedViewStartDateProperty, "CondensedViewStartDate", this, BindingMode.OneWay);
            CreateBinding(view, TimelineCalendarView.CondensedViewEndDateProperty, "CondensedViewEndDate", this, BindingMode.OneWay);
            CreateBinding(view, TimelineCalendarView.DateSelectionStartProperty, "DateSelectionStart", this, BindingMode.TwoWay);
            CreateBinding(view, TimelineCalendarView.DateSelectionEndProperty, "DateSelectionEnd", this, BindingMode.TwoWay);
            CreateBinding(view, TimelineCalendarView.CalendarContextMenuProperty, "CalendarContextMenu", this, BindingMode.OneWay);
            CreateBinding(view, TimelineCalendarView.CalendarModelProperty, "CalendarModel", this, BindingMode.OneWay);
            CreateBinding(view, TimelineCalendarView.CondensedTimelineHeightProperty, "CondensedTimelineHeight", this, BindingMode.OneWay);

            return view;
        }
        #endregion

        #region CreateBinding
        private static void CreateBinding(DependencyObject target, DependencyProperty targetProperty, string sourcePropertyName,
            object sourceObject)
        {
            CreateBinding(target, targetProperty, sourcePropertyName, sourceObject, BindingMode.Default);
        }
        /// <summary>
        /// Binds targetProperty to the named property on a fixed source object, so it does not
        /// depend on the target's DataContext.
        /// </summary>
        private static void CreateBinding(DependencyObject target, DependencyProperty targetProperty, string sourcePropertyName,
            object sourceObject, BindingMode mode)
        {
            Binding b = new Binding(sourcePropertyName);
            b.Source = sourceObject;
            b.Mode = mode;
            BindingOperations.SetBinding(target, targetProperty, b);
        }
        #endregion

        #region WeekCalendarView Handlers
        private static void OnHandleWeekViewAllDayScrollChanged(object sender, RoutedEventArgs e)
        {
            CalendarView v = sender as CalendarView;
            if (v != null)
                v.HandleWeekViewAllDayScrollChanged(e);
        }
        /// <summary>
        /// Copies a vertical scroll of one all-day area to the others in the same list. Every view
        /// except the last receives the offset, since the loop stops before the last index. In
        /// multi-calendar mode the event is marked handled whether or not anything moved.
        /// </summary>
        private void HandleWeekViewAllDayScrollChanged(RoutedEventArgs e)
        {
            if (!this.IsMultiCalendar || e.Handled)
                return;
            // The cast expects these routed events to carry ScrollWrapperEventArgs.
            ScrollWrapperEventArgs args = (ScrollWrapperEventArgs)e;
            if (args.ScrollChanged.VerticalChange != 0)
            {
                WeekCalendarView source = (WeekCalendarView)e.OriginalSource;
                double offset = args.ScrollChanged.VerticalOffset;
                if (_DayViews.Contains(source))
                {
                    if (_DayViews.Count > 1)
                    {
                        for (int i = 0; i < _DayViews.Count - 1; i++)
                        {
                            _DayViews[i].AllDayScrollViewer.ScrollToVerticalOffset(offset);
                        }
                    }
                }
                else if (_WeekViews.Contains(source))
                {
                    if (_WeekViews.Count > 1)
                    {
                        for (int i = 0; i < _WeekViews.Count - 1; i++)
                        {
                            _WeekViews[i].AllDayScrollViewer.ScrollToVerticalOffset(offset);
                        }
                    }
                }
            }
            e.Handled = true;
        }
        private static void OnHandleWeekViewAppointmentScrollChanged(object sender, RoutedEventArgs e)
        {
            CalendarView v = sender as CalendarView;
            if (v != null)
                v.HandleWeekViewAppointmentScrollChanged(e);
        }
        /// <summary>
        /// Keeps the hour areas of all per-owner day or week views at the vertical offset of the
        /// one that was scrolled. _IsScrolling blocks re-entry while the other viewers are moved,
        /// and the finally block clears it even if a scroll throws.
        /// </summary>
        private void HandleWeekViewAppointmentScrollChanged(RoutedEventArgs e)
        {
            if (!this.IsMultiCalendar || e.Handled || this._IsScrolling)
                return;

            _IsScrolling = true;
            try
            {
                ScrollWrapperEventArgs args = (ScrollWrapperEventArgs)e;
                if (args.ScrollChanged.VerticalChange != 0)
                {
                    WeekCalendarView source = (WeekCalendarView)e.OriginalSource;
                    double offset = args.ScrollChanged.VerticalOffset;
                    if (_DayViews.Contains(source))
                    {
                        if (_DayViews.Count > 1)
                        {
                            for (int i = 0; i < _DayViews.Count; i++)
                            {
                                if (_DayViews[i] != source)
                                    _DayViews[i].AppointmentScrollViewer.ScrollToVerticalOffset(offset);
                            }
                        }
                    }
                    else if (_WeekViews.Contains(source))
                    {
                        if (_WeekViews.Count > 1)
                        {
                            for (int i = 0; i < _WeekViews.Count; i++)
                            {
                                if (_WeekViews[i] != source)
                                    _WeekViews[i].AppointmentScrollViewer.ScrollToVerticalOffset(offset);
                            }
                        }
                    }
                }
                // Marked handled only when the guard let the call through; events arriving during
                // re-entry are left unhandled.
                e.Handled = true;
            }
            finally
            {
                _IsScrolling = false;
            }
        }
        #endregion

        #region Read-Only Collections
        /// <summary>
        /// Gets collection of visible WeekCalendarView controls that represent Day View Style Calendars
        /// within the multi-calendar CalendarView.
        /// </summary>
        public ReadOnlyCollection<WeekCalendarView> MultiCalendarDayViews
        {
            get
            {
                // The wrapper is created once and reused; it reflects the current contents of
                // _DayViews.
                if (_MultiCalendarDayViews == null)
                    _MultiCalendarDayViews = new ReadOnlyCollection<WeekCalendarView>(_DayViews);
                return _MultiCalendarDayViews;
            }
        }
        /// <summary>
        /// Gets collection of visible WeekCalendarView controls that represent Week View Style Calendars
        /// within the multi-calendar CalendarView.
        /// </summary>
        public ReadOnlyCollection<WeekCalendarView> MultiCalendarWeekViews
        {
            get
            {
                if (_MultiCalendarWeekViews == null)
                    _MultiCalendarWeekViews = new ReadOnlyCollection<WeekCalendarView>(_WeekViews);
                return _MultiCalendarWeekViews;
            }
        }
        /// <summary>
        /// Gets collection of visible MonthCalendarView controls within the multi-calendar CalendarView.
        /// </summary>
        public ReadOnlyCollection<MonthCalendarView> MultiCalendarMonthViews
        {
            get
            {
                if (_MultiCalendarMonthViews == null)
                    _MultiCalendarMonthViews = new ReadOnlyCollection<MonthCalendarView>(_MonthViews);
                return _MultiCalendarMonthViews;
            }
        }
        /// <summary>
        /// Gets collection of visible TimelineCalendarView controls within the multi-calendar CalendarView.
        /// </summary>
        public ReadOnlyCollection<TimelineCalendarView> MultiCalendarTimelineViews
        {
            get
            {
                if (_MultiCalendarTimelineViews == null)
                    _MultiCalendarTimelineViews = new ReadOnlyCollection<TimelineCalendarView>(_TimelineViews);
                return _MultiCalendarTimelineViews;
            }
        }
        #endregion
        #endregion

        #region Calendar Color Resources
        /// <summary>
        /// Returns a new resource dictionary for a named calendar color on each call. Automatic and
        /// Blue have no dictionary and throw ArgumentOutOfRangeException, as does any value not
        /// listed.
        /// </summary>
        static internal ResourceDictionary GetCalendarColorResource(eCalendarColor newValue)
        {
            if (newValue == eCalendarColor.Automatic || newValue == eCalendarColor.Blue)
                throw new ArgumentOutOfRangeException("Automatic or Blue colors do not have assigned resource.");
            if (newValue == eCalendarColor.Green)
                return new GreenCalendar();
            if (newValue == eCalendarColor.Maroon)
                return new MaroonCalendar();
            if (newValue == eCalendarColor.Steel)
                return new SteelCalendar();
            if (newValue == eCalendarColor.Teal)
                return new TealCalendar();
            if (newValue == eCalendarColor.Purple)
                return new PurpleCalendar();
            if (newValue == eCalendarColor.Olive)
                return new OliveCalendar();
            if (newValue == eCalendarColor.Red)
                return new RedCalendar();
            if (newValue == eCalendarColor.DarkPeach)
                return new DarkPeachCalendar();
            if (newValue == eCalendarColor.DarkSteel)
                return new DarkSteelCalendar();
            if (newValue == eCalendarColor.DarkGreen)
                return new DarkGreenCalendar();
            if (newValue == eCalendarColor.Yellow)
                return new YellowCalendar();

            throw new ArgumentOutOfRangeException("Calendar Color not defined '" + newValue.ToString() + ";");
        }
        #endregion

        /// <summary>
        /// Performs hit-test on calendar at given point and returns hit-test result.
        /// </summary>
        /// <param name="clientPoint">Client coordinates point.</param>
        /// <returns></returns>
        public CalendarHitTestResult HitTest(System.Windows.Point clientPoint)
        {
            // The point is converted to screen coordinates once and then into each candidate
            // view's own coordinates, so views anywhere in the layout can be tested. In
            // multi-calendar mode the first view whose result is not None wins. None is returned
            // when nothing is hit or no view applies.
            Point p = this.PointToScreen(clientPoint);
            if (SelectedView == eCalendarView.Day)
            {
                if (this.IsMultiCalendar)
                {
                    foreach (WeekCalendarView v in _DayViews)
                    {
                        var clientPoint1 = v.PointFromScreen(p);
                        CalendarHitTestResult htr = v.HitTest(clientPoint1);
                        if (htr != CalendarHitTestResult.None)
                            return htr;
                    }
                }
                else if (this.DayView != null)
                {
                    System.Windows.Point clientPoint1 = DayView.PointFromScreen(p);
                    return DayView.HitTest(clientPoint1);
                }
            }
            else if (SelectedView == eCalendarView.Week)
            {
                if (this.IsMultiCalendar)
                {
                    foreach (WeekCalendarView v in _WeekViews)
                    {
                        var clientPoint1 = v.PointFromScreen(p);
                        CalendarHitTestResult htr = v.HitTest(clientPoint1);
                        if (htr != CalendarHitTestResult.None)
                            return htr;
                    }
                }
                else if (this.WeekView != null)
                {
                    System.Windows.Point clientPoint1 = WeekView.PointFromScreen(p);
                    return WeekView.HitTest(clientPoint1);
                }
            }
            else if (SelectedView == eCalendarView.Month)
            {
                if (this.IsMultiCalendar)
                {
                    foreach (MonthCalendarView v in _MonthViews)
                    {
                        var clientPoint1 = v.PointFromScreen(p);
                        CalendarHitTestResult htr = v.HitTest(clientPoint1);
                        if (htr != CalendarHitTestResult.None)
                            return htr;
                    }
                }
                else if (this.MonthView != null)
                {
                    System.Windows.Point clientPoint1 = MonthView.PointFromScreen(p);
                    return MonthView.HitTest(clientPoint1);
                }
            }
            else if (SelectedView == eCalendarView.Timeline)
            {
                if (this.IsMultiCalendar)
                {
                    // The shared timeline ruler is tested first. A point inside its rendered
                    // bounds gives a TimelineHeader hit carrying the ruler's date at that point.
                    if (this._TimelineRuler != null)
                    {
                        var screenPoint = _TimelineRuler.PointFromScreen(p);
                        Rect rulerRect = new Rect(_TimelineRuler.RenderSize);
                        if (rulerRect.Contains(screenPoint))
                        {
                            return new CalendarHitTestResult(eCalendarView.Timeline, "", eCalendarPart.TimelineHeader, _TimelineRuler.GetDateAt(screenPoint), null);
                        }
                    }
                    foreach (TimelineCalendarView v in _TimelineViews)
                    {
                        var screenPoint = v.PointFromScreen(p);
                        CalendarHitTestResult htr = v.HitTest(screenPoint);
                        if (htr != CalendarHitTestResult.None)
                            return htr;
                    }
                }
                else if (this.TimelineView != null)
                {
                    System.Windows.Point clientPoint1 = TimelineView.PointFromScreen(p);
                    return TimelineView.HitTest(clientPoint1);
                }
            }
            return CalendarHitTestResult.None;
        }

        #region LicenseKeyCompliance
        private static void OnLicenseKeyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarView c = o as CalendarView;
            if (c != null)
                c.OnLicenseKeyChanged((string)e.OldValue, (string)e.NewValue);
        }
        /// <summary>
        /// Called when the license key changes. Overrides the default behavior.
        /// </summary>
        protected virtual void OnLicenseKeyChanged(string oldValue, string newValue)
        {
            // Each change passes the current LicenseKey value to DateHelper.ValidateLicenseKey.
            DateHelper.ValidateLicenseKey(LicenseKey);
        }
        #region LicenseKey
        /// <summary>Identifies the <see cref="LicenseKey"/> dependency property.</summary>
        public static readonly DependencyProperty LicenseKeyProperty =
            DependencyProperty.Register("LicenseKey", typeof(string),
                typeof(CalendarView), new UIPropertyMetadata("", OnLicenseKeyChanged));
        /// <summary>
        /// Gets or sets the License Key.
        /// </summary>
        [Browsable(false), DefaultValue("")]
        public string LicenseKey
        {
            // The default is an empty string. The property is hidden from property browsers by the
            // Browsable attribute.
            get { return (string)GetValue(LicenseKeyProperty); }
            set { SetValue(LicenseKeyProperty, value); }
        }
        #endregion
        #endregion
        #endregion
    }
}
