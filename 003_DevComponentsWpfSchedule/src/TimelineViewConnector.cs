/*
 * Keeps a TimelineCalendarView's TimelinePanel in step with a CalendarModel. Connect subscribes to
 * the model's PropertyChanged and SubPropertyChanged events, then loads data. Loading copies
 * work-day hours into the panel, collects one model Day per date in view and places an appointment
 * view for each visible appointment. Last, it moves custom items from the items control into the
 * panel. Model events later trigger a full refresh, a work-day rebuild, an owner-name update or a
 * change to one appointment's view. During a refresh, views removed as outdated are offered for
 * reuse by matching appointment, and those left unmatched have their bindings cleared. Disconnect
 * removes appointment views and custom items, empties the day list and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    internal class TimelineViewConnector : ModelViewConnector
    {
        #region Private fields

        private CalendarModel _Model;
        private TimelineCalendarView _TimelineView;
        private bool _IsConnected = false;
        /// <summary>
        /// Days collected by LoadData and iterated by RefreshData. LoadData only appends, and
        /// Disconnect empties the list, so a reconnect starts from an empty list.
        /// </summary>
        private List<Day> _Days = new List<Day>();

        #endregion

        #region Constructor

        public TimelineViewConnector(CalendarModel model, TimelineCalendarView timelineView)
        {
            _Model = model;
            _TimelineView = timelineView;
        }

        #endregion

        #region Connection related implementation

        public override void Connect()
        {
            // Throws NullReferenceException when the model or the view is missing, before any
            // state changes.
            VerifyModel();


            if (_IsConnected)
            {
                // Reconnecting first disconnects, which unsubscribes the handlers and clears the
                // panel and day list. Without this, handlers would be attached twice and days
                // appended again.
                Disconnect();
            }

            _Model.PropertyChanged += ModelPropertyChanged;
            _Model.SubPropertyChanged += ModelSubPropertyChanged;
            // Data is loaded before _IsConnected is set, so OnDisplayOwnerChanged does not refresh
            // during the initial load.
            LoadData();
            _IsConnected = true;
        }

        public override bool IsConnected
        {
            get
            {
                return _IsConnected;
            }
        }

        private void LoadData()
        {
            var timelinePanel = _TimelineView.TimelinePanel as TimelinePanel;
            UpdateWorkDayDetails(timelinePanel);
            DateTime startTime = _TimelineView.ViewStartDate;
            DateTime endTime = _TimelineView.ViewEndDate;

            // Iterates from midnight of the start date while dates are before endTime. For
            // example, a view from day D at 10:00 to D+2 at 00:00 loads days D and D+1; the end is
            // exclusive.
            DateTime dt = startTime.Date;
            // Views outside the new range are pulled off the panel first and passed down as a
            // cache, so appointments still in view can reuse them.
            var outdatedViews = RemoveOutdatedViews(timelinePanel, startTime, endTime);
            for (; dt < endTime; dt = dt.AddDays(1))
            {
                var day = _Model.GetDay(dt);
                _Days.Add(day);
                UpdateTimeline(day, timelinePanel, outdatedViews);
            }

            // Custom items are placed after the appointment views have been loaded.
            UpdateCustomItems();
        }

        /// <summary>
        /// Removes all custom items from the view. This usually gets called when 
        /// UpdateCustomItems will not be called.
        /// </summary>
        public override void RemoveCustomItemsFromView()
        {
            RemoveCustomItemsFromPanel(_TimelineView.TimelinePanel);
        }

        /// <summary>
        /// Every panel child that is not an AppointmentView counts as a custom item. Removal
        /// happens in a second pass because Children cannot change while being enumerated, and each
        /// removed element's parent view is reset to None.
        /// </summary>
        private void RemoveCustomItemsFromPanel(Panel panel)
        {
            List<UIElement> removeElements = new List<UIElement>();
            foreach (UIElement item in panel.Children)
            {
                if (!(item is AppointmentView))
                    removeElements.Add(item);
            }
            foreach (UIElement item in removeElements)
            {
                panel.Children.Remove(item);
                CalendarView.SetParentView(item, eCalendarView.None);
            }
        }

        /// <summary>
        /// Updates the custom items and adds elements to the Timeline view.
        /// </summary>
        public override void UpdateCustomItems()
        {
            UpdateCustomItems(GetCustomItemsControl(), _TimelineView.TimelinePanel);
        }
        /// <summary>
        /// Updates the custom items and adds elements to the Timeline view.
        /// </summary>
        private void UpdateCustomItems(ItemsControl itemsControl, Panel viewPanel)
        {
            // Clearing first ensures that only items inside the current date range end up in the
            // panel and none is added twice.
            RemoveCustomItemsFromPanel(viewPanel);

            var parentView = GetView();
            DateTime viewStartDate = _TimelineView.ViewStartDate, viewEndDate = _TimelineView.ViewEndDate;

            // Three cases: containers already generated are moved, containers for ItemsSource or
            // ItemTemplate not yet generated are forced into existence, and plain items that are
            // themselves UIElements are used directly. Non-UIElement plain items are skipped.
            if (itemsControl.ItemsSource != null || itemsControl.ItemTemplate != null)
            {
                if (itemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    // Items has been already generated just move them.
                    for (int index = 0; index < itemsControl.Items.Count; index++)
                    {
                        UIElement child = itemsControl.ItemContainerGenerator.ContainerFromIndex(index) as UIElement;

                        if (child != null)
                        {
                            // A generated container may still sit in an HourViewPanel from another
                            // view. It is taken out of that panel before it can be added here.
                            var parent = VisualTreeHelper.GetParent(child);
                            if (parent != null && parent is HourViewPanel)
                                (parent as HourViewPanel).Children.Remove(child);

                            if (IsElementInView(child, viewStartDate, viewEndDate))
                            {
                                viewPanel.Children.Add(child);
                                CalendarView.SetParentView(child, parentView);
                            }
                        }
                    }
                }
                else//The items have not been generated yet, force generation according to MSDN to make sure they exist.
                {
                    IItemContainerGenerator generator = itemsControl.ItemContainerGenerator;
                    if (generator != null)
                    {
                        // Generation restarts from before the first item. Each container is prepared
                        // before the range test, which reads the times it gets there; only containers
                        // in range are added, and the rest are discarded.
                        generator.RemoveAll();
                        using (generator.StartAt(new GeneratorPosition(-1, 0), GeneratorDirection.Forward))
                        {
                            UIElement cc;
                            while ((cc = generator.GenerateNext() as UIElement) != null)
                            {
                                generator.PrepareItemContainer(cc);
                                if (IsElementInView(cc, viewStartDate, viewEndDate))
                                {
                                    viewPanel.Children.Add(cc);
                                    CalendarView.SetParentView(cc, parentView);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without ItemsSource or ItemTemplate, each item is placed only if it is itself a
                // UIElement and falls in the view's date range.
                foreach (object item in itemsControl.Items)
                {
                    UIElement child = item as UIElement;
                    if (child == null) continue;
                    if (IsElementInView(child, viewStartDate, viewEndDate))
                    {
                        viewPanel.Children.Add(child);
                        CalendarView.SetParentView(child, parentView);
                    }
                }
            }
        }

        /// <summary>
        /// Custom items come from the parent view when there is one, otherwise from the timeline
        /// view itself.
        /// </summary>
        protected override ItemsControl GetCustomItemsControl()
        {
            if (_TimelineView.ParentView != null)
                return _TimelineView.ParentView;
            return _TimelineView;
        }

        /// <summary>
        /// Updates given custom item element for the view.
        /// </summary>
        public override void UpdateCustomItem(UIElement element)
        {
            // An element outside the view range is removed from any Panel parent and marked with
            // parent view None. An element in range is moved from a Panel parent into the
            // TimelinePanel. If its parent is not a Panel, the method leaves it untouched. If it
            // has no parent, it is simply added.
            DateTime viewStartDate = _TimelineView.ViewStartDate, viewEndDate = _TimelineView.ViewEndDate;
            DependencyObject parentPanel = VisualTreeHelper.GetParent(element);
            var parentView = GetView();
            if (!IsElementInView(element, viewStartDate, viewEndDate))
            {
                Panel panel = parentPanel as Panel;
                if (panel != null)
                    panel.Children.Remove(element);

                CalendarView.SetParentView(element, eCalendarView.None);
                return;
            }

            Panel p = parentPanel as Panel;

            if (p != null)
                p.Children.Remove(element);
            else if (parentPanel != null)
                return;
            _TimelineView.TimelinePanel.Children.Add(element);
            CalendarView.SetParentView(element, parentView);
        }

        public override eCalendarView GetView()
        {
            return eCalendarView.Timeline;
        }

        #endregion

        #region Calendar Model events handling

        private void ModelSubPropertyChanged(object sender, SubPropertyChangedEventArgs e)
        {
            // A change to any WorkDay rebuilds the panel's work-day table from scratch.
            if (e.Source is WorkDay)
            {
                UpdateWorkDayDetails(_TimelineView.TimelinePanel);
            }
            else if (e.Source is Owner && e.PropertyChangedArgs.PropertyName == Owner.DisplayNamePropertyName)
            {
                // Only the displayed owner's rename matters. An empty DisplayName falls back to
                // the owner key.
                var owner = (Owner)e.Source;
                if (owner.Key != _TimelineView.DisplayedOwnerKey) return;
                _TimelineView.OwnerName = string.IsNullOrEmpty(owner.DisplayName) ? owner.Key : owner.DisplayName;
            }
            // Only the visible View (Owner) should react to these events
            else if (e.PropertyChangedArgs.PropertyName == Appointment.OwnerKeyPropertyName)
            {
                // On an owner-key change, the appointment's view is found only through ParentView.
                // It is deselected and removed from its panel. It is put back into the
                // TimelinePanel only if the appointment is visible and overlaps the view range.
                if (!_TimelineView.IsViewSelected) return;
                var appointment = e.Source as Appointment;
                if (appointment.OwnerKey == _TimelineView.DisplayedOwnerKey)
                {
                    var view = _TimelineView.ParentView != null ? _TimelineView.ParentView.GetAppointmentView(appointment) : null;
                    if (view != null && view.Parent is Panel)
                    {
                        if (view.IsSelected) view.IsSelected = false;
                        ((Panel)view.Parent).Children.Remove(view);
                        DateTime startTime = _TimelineView.ViewStartDate, endTime = _TimelineView.ViewEndDate;
                        if (IsAppointmentVisible(appointment) && DateHelper.TimePeriodsOverlap(startTime, endTime, appointment.LocalStartTime, appointment.LocalEndTime))
                        {
                            _TimelineView.TimelinePanel.Children.Add(view);
                        }
                    }
                }
            }
            else if (e.PropertyChangedArgs.PropertyName == Appointment.VisiblePropertyName)
            {
                if (!_TimelineView.IsViewSelected) return;
                var appointment = e.Source as Appointment;
                if (appointment.OwnerKey == _TimelineView.DisplayedOwnerKey)
                {
                    // Becoming visible creates a fresh view when the appointment overlaps the
                    // range. Becoming hidden removes the existing view and clears its bindings.
                    if (appointment.Visible)
                    {
                        DateTime startTime = _TimelineView.ViewStartDate, endTime = _TimelineView.ViewEndDate;
                        if (IsAppointmentVisible(appointment) && DateHelper.TimePeriodsOverlap(startTime, endTime, appointment.LocalStartTime, appointment.LocalEndTime))
                        {
                            var view = CreateAppointmentView(appointment);
                            _TimelineView.TimelinePanel.Children.Add(view);
                        }
                    }
                    else
                    {
                        var view = _TimelineView.ParentView != null ? _TimelineView.ParentView.GetAppointmentView(appointment) : null;
                        if (view != null && view.Parent is Panel)
                        {
                            ((Panel)view.Parent).Children.Remove(view);
                            ClearViewBindings(view);
                        }
                    }
                }
            }
        }

        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to the appointment set triggers a full refresh. A work-day change only
            // rebuilds the work-day table.
            if (e.PropertyName == CalendarModel.AppointmentsPropertyName)
            {
                RefreshData();
            }
            else if (e.PropertyName == CalendarModel.WorkDaysPropertyName)
            {
                UpdateWorkDayDetails(_TimelineView.TimelinePanel);
            }
        }

        #endregion

        #region Data loading

        private void RefreshData()
        {
            // Does nothing while the timeline view is not selected.
            if (!_TimelineView.IsViewSelected) return;

            UpdateWorkDayDetails(_TimelineView.TimelinePanel);

            // Order matters: outdated views are taken off first, each loaded day then places its
            // appointments (reusing matching cached views), and whatever is left in the cache is
            // released.
            List<AppointmentView> outdatedViews = RemoveOutdatedViews(_TimelineView.TimelinePanel, _TimelineView.ViewStartDate, _TimelineView.ViewEndDate);
            foreach (DevComponents.WpfSchedule.Model.Day day in _Days)
            {
                UpdateDayView(day, outdatedViews);
            }

            ClearViews(outdatedViews);
        }

        private void UpdateDayView(DevComponents.WpfSchedule.Model.Day day, List<AppointmentView> cachedViews)
        {
            TimelinePanel timelinePanel = _TimelineView.TimelinePanel as TimelinePanel;
            // A panel that is not a TimelinePanel throws here instead of failing later.
            if (timelinePanel == null)
                throw new NullReferenceException("TimelineCalendarView.TimelinePanel returns null for date that should be valid.");

            UpdateTimeline(day, timelinePanel, cachedViews);
        }

        private void UpdateTimeline(DevComponents.WpfSchedule.Model.Day day, TimelinePanel timelinePanel, List<AppointmentView> cachedViews)
        {
            // The skip keeps a multi-day appointment from being handled again on later days in
            // view. For example, one running from D 22:00 to D+1 02:00 in a view starting on D is
            // skipped on D+1. An appointment that starts before viewStart is not skipped.
            DateTime viewStart = _TimelineView.ViewStartDate;
            // Add appointments
            foreach (var app in day.Appointments)
            {
                // Skip appointments starting on a previous day in view, they are added with that day
                if (app.StartTime < day.DayDate && viewStart <= app.StartTime)
                    continue;

                if (IsAppointmentVisible(app))
                {
                    var view = GetAppointmentView(app, timelinePanel, cachedViews);
                    // Only views without a parent are added, so a view already in the panel is not
                    // inserted twice.
                    if (view.Parent == null)
                        timelinePanel.Children.Add(view);
                }
            }
        }

        /// <summary>
        /// A linear search of the cache. A matched view is removed from the list, so it cannot be
        /// handed out twice or be released by ClearViews. Otherwise, the base implementation
        /// supplies the view.
        /// </summary>
        protected virtual AppointmentView GetAppointmentView(Appointment appointment, Panel parentPanel, List<AppointmentView> cachedViews)
        {
            foreach (var v in cachedViews)
            {
                if (v.Appointment == appointment)
                {
                    cachedViews.Remove(v);
                    return v;
                }
            }

            return base.GetAppointmentView(appointment, parentPanel);
        }

        private void UpdateWorkDayDetails(TimelinePanel timelinePanel)
        {
            // The table is cleared and refilled, keyed by DayOfWeek, with copies of the model's
            // WorkDay objects.
            timelinePanel.WorkDays.Clear();

            WorkDayCollection workDays = _Model.WorkDays;
            // The displayed owner's work days replace the model-wide ones only when that owner
            // exists and defines at least one.
            if (!string.IsNullOrEmpty(this.DisplayOwnerKey) && _Model.Owners[DisplayOwnerKey] != null)
            {
                Owner owner = _Model.Owners[DisplayOwnerKey];
                if (owner.WorkDays.Count > 0) workDays = owner.WorkDays;
            }
            foreach (WorkDay day in workDays)
            {
                timelinePanel.WorkDays.Add(day.DayOfWeek, new WorkDay(day.DayOfWeek, day.WorkStartTime, day.WorkEndTime));
            }
        }

        /// <summary>
        /// A view is dropped when both its start and end fall before viewStart, when it starts
        /// after viewEnd, or when its appointment is hidden or has no Calendar. A null StartTime
        /// counts as in range. Dropped views are removed from the panel and returned as the reuse
        /// cache.
        /// </summary>
        private List<AppointmentView> RemoveOutdatedViews(Panel viewPanel, DateTime viewStart, DateTime viewEnd)
        {
            var children = new List<AppointmentView>(viewPanel.Children.Count);
            foreach (UIElement item in viewPanel.Children)
            {
                AppointmentView view = item as AppointmentView;
                if (view == null) continue;

                if ((view.StartTime != null && view.StartTime < viewStart) && (view.EndTime != null && view.EndTime < viewStart)) // Both are before the view
                { }
                else if ((view.StartTime == null || view.StartTime <= viewEnd) && IsAppointmentVisible(view.Appointment) && view.Appointment.Calendar != null)
                    continue;
                children.Add(view);
            }

            foreach (var child in children)
            {
                viewPanel.Children.Remove(child);
            }

            return children;
        }

        /// <summary>
        /// Each left-over view loses its bindings and its appointment. A selected view is
        /// deselected through the timeline view. A null list is ignored.
        /// </summary>
        private void ClearViews(IList<AppointmentView> views)
        {
            if (views == null)
                return;

            foreach (AppointmentView view in views)
            {
                BindingOperations.ClearAllBindings(view);
                view.Appointment = null;
                if (view.IsSelected)
                    _TimelineView.Deselect(view);
            }
        }

        /// <summary>
        /// Removes only AppointmentViews, releasing their bindings and appointments first. Custom
        /// items stay and are removed separately by RemoveCustomItemsFromView.
        /// </summary>
        private static void ClearTimelinePanel(TimelinePanel timelinePanel)
        {
            if (timelinePanel.Children.Count == 0) return;

            var viewsList = new List<AppointmentView>(timelinePanel.Children.Count);
            foreach (UIElement child in timelinePanel.Children)
            {
                AppointmentView appointmentView = child as AppointmentView;
                if (appointmentView != null)
                {
                    BindingOperations.ClearAllBindings(appointmentView);
                    appointmentView.Appointment = null;
                    viewsList.Add(appointmentView);
                }
            }

            foreach (AppointmentView appointmentView in viewsList)
            {
                timelinePanel.Children.Remove(appointmentView);
            }
        }

        private void VerifyModel()
        {
            if (_Model == null)
            {
                throw new NullReferenceException("CalendarModel must be set on connector.");
            }
            if (_TimelineView == null)
            {
                throw new NullReferenceException("TimelineCalendarView must be set on connector.");
            }
        }

        #endregion

        #region Disconnect

        /// <summary>
        /// VerifyModel runs even when the connector is not connected. A disconnected instance then
        /// returns without changing anything.
        /// </summary>
        public override void Disconnect()
        {
            VerifyModel();

            if (!_IsConnected)
            {
                return;
            }

            ClearTimelinePanel(_TimelineView.TimelinePanel);
            _Days.Clear();


            // Custom items are removed before the model events are unsubscribed, and _IsConnected
            // is cleared last.
            RemoveCustomItemsFromView();
            _Model.PropertyChanged -= ModelPropertyChanged;
            _Model.SubPropertyChanged -= ModelSubPropertyChanged;
            _IsConnected = false;
        }

        #endregion

        /// <summary>
        /// An owner change refreshes only while connected. RefreshData also rebuilds work days, so
        /// the new owner's work hours take effect, but it still returns early when the view is not
        /// selected.
        /// </summary>
        protected override void OnDisplayOwnerChanged(string oldOwner, string newOwner)
        {
            if(_IsConnected)
                RefreshData();
        }
    }
}
