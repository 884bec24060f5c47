/*
 * Keeps a month calendar's week rows in step with a calendar model. It builds appointment views
 * for each row, rebuilds them when the model's appointment collection or the displayed owner
 * changes, and reacts when a single appointment changes owner or visibility. Connect subscribes to
 * two model events and fills the rows. Disconnect unsubscribes and empties them, and Connect
 * disconnects first when it is already connected. Each row gets the appointments found in the
 * seven Day objects it covers. During a refresh, views removed from any row are pooled so that
 * another row can reuse them, and views that are not reused lose their bindings. Custom UI
 * elements from an items control are placed alongside the appointments, in the row that covers
 * their start date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.WpfSchedule.Model;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    internal class ModelMonthViewConnector:ModelViewConnector
    {
        /// <summary>
        /// Only stores the two references; nothing is loaded or subscribed until Connect.
        /// VerifyModel rejects a null model or view when Connect or Disconnect runs.
        /// </summary>
        public ModelMonthViewConnector(CalendarModel model, MonthCalendarView monthView)
        {
            _Model = model;
            _MonthView = monthView;
        }

        #region Internal variables
        private CalendarModel _Model = null;
        private MonthCalendarView _MonthView = null;
        /// <summary>
        /// Lets Disconnect remove the handlers only while they are attached, and lets
        /// OnDisplayOwnerChanged refresh only while connected.
        /// </summary>
        private bool _IsConnected = false;
        /// <summary>
        /// Filled by LoadData with one Day per shown date, in row order and seven per row, and
        /// cleared again by each LoadData and by Disconnect.
        /// </summary>
        private List<Day> _Days = new List<Day>();
        private List<HourViewPanel> _HourViewPanels = new List<HourViewPanel>();
        #endregion

        #region Public properties


        #endregion

        #region Internal implementation

        public override void Connect()
        {
            VerifyModel();

            // Disconnecting first keeps a second Connect from subscribing the handlers twice,
            // which would make every model event run its handler twice.
            if (_IsConnected)
                Disconnect();

            _Model.PropertyChanged += ModelPropertyChanged;
            _Model.SubPropertyChanged += ModelSubPropertyChanged;

            LoadData();

            _IsConnected = true;
        }
        private void LoadData()
        {
            _Days.Clear();
            // One pass per week row: gather the appointments that start in the row or carry into
            // its first day, hide skipped recurrence instances, then sync the row's views.
            foreach (MonthWeekPart part in _MonthView.WeekParts)
            {
                List<Appointment> weekAppointments = new List<Appointment>();
                DateTime date = part.FirstDayOfWeek;
                for (int i = 0; i < 7; i++)
                {
                    Day day = _Model.GetDay(date);
                    _Days.Add(day);
                    foreach (Appointment app in day.Appointments)
                    {
                        // From the second day on, only appointments that start on or after that
                        // day's date are taken, so an appointment listed under several days is
                        // collected once. Example: an appointment from the second day 10:00 to the
                        // fourth day passes on the second day but fails on the third and fourth,
                        // because its start is before their midnight. On the first day every
                        // listed appointment is taken, including those that began before the row.
                        if(i>0)
                        {
                            if (app.LocalStartTime >= date)
                                weekAppointments.Add(app);
                        }
                        else
                           weekAppointments.Add(app);
                    }
                    date = date.AddDays(1);
                }
                if(weekAppointments.Count>0)
                {
                    for (int i = 0; i < weekAppointments.Count; i++)
                    {
                        // A recurring appointment is hidden when one of its recurrence's skipped
                        // dates equals its StartTime date, and IndependentVisibility is set along
                        // with it. Only the date parts are compared, so the time of day plays no
                        // part.
                        if (weekAppointments[i].Recurrence != null && weekAppointments[i].Recurrence.SkippedRecurrences.Count > 0)
                        {
                            for (int j = 0; j < weekAppointments[i].Recurrence.SkippedRecurrences.Count; j++)
                            {
                                if (weekAppointments[i].Recurrence.SkippedRecurrences[j].Date == weekAppointments[i].StartTime.Date)
                                {
                                    weekAppointments[i].Visible = false;
                                    weekAppointments[i].Recurrence.IndependentVisibility = true;
                                }
                            }
                        }
                    }
                }
                // With removeOutdatedViews true, views of appointments no longer in the list are
                // removed and their bindings cleared. No cache is passed, so missing views are
                // taken from the row or created. The returned list of removed views is not used
                // here.
                UpdateWeekView(part, weekAppointments, true, null);
            }
            // Custom items are placed after all appointment rows are built.
            UpdateCustomItems();
        }

        public override void RemoveCustomItemsFromView()
        {
            foreach (MonthWeekPart part in _MonthView.WeekParts)
            {
                RemoveCustomItemsFromPanel(part);
            }
        }
        /// <summary>
        /// Appointment views are left in place; every other child counts as a custom item. The
        /// candidates are copied to a list first, so Children is not changed while it is being
        /// enumerated.
        /// </summary>
        private void RemoveCustomItemsFromPanel(Panel panel)
        {
            List<UIElement> items = new List<UIElement>();
            foreach (UIElement element in panel.Children)
            {
                if (!(element is AppointmentView))
                    items.Add(element);
            }
            foreach (UIElement element in items)
            {
                // The element is deselected before it is detached, and its ParentView is reset to
                // None so it no longer reports the month view as its owner.
                if (Selector.GetIsSelected(element) == true)
                    Selector.SetIsSelected(element, false);
                panel.Children.Remove(element);
                CalendarView.SetParentView(element, eCalendarView.None);
            }
        }

        /// <summary>
        /// Places the items of the custom items control into the week parts that cover their start dates.
        /// </summary>
        public override void UpdateCustomItems()
        {
            UpdateCustomItems(GetCustomItemsControl());
        }
        /// <summary>
        /// Every row is first stripped of its custom items, so each call rebuilds placement from
        /// scratch. Elements then come from one of three sources: containers already generated,
        /// containers generated anew, or the items themselves when neither ItemsSource nor
        /// ItemTemplate is set.
        /// </summary>
        private void UpdateCustomItems(ItemsControl itemsControl)
        {
            #region PanelList
            // Maps each shown date to its row, with seven entries per row. Dictionary.Add throws
            // ArgumentException if two rows cover the same date. An element whose start date is
            // not a key, such as one that starts before the first row but ends inside the view,
            // passes IsElementInView but is not placed.
            Dictionary<DateTime, MonthWeekPart> panelList = new Dictionary<DateTime, MonthWeekPart>(_MonthView.WeekParts.Count * 7);
            foreach (MonthWeekPart part in _MonthView.WeekParts)
            {
                RemoveCustomItemsFromPanel(part);
                DateTime dateTime = part.FirstDayOfWeek.Date;
                for (int i = 0; i < 7; i++)
                {
                    panelList.Add(dateTime, part);
                    dateTime = dateTime.AddDays(1);
                }
            }
            #endregion

            DateTime viewStart = _MonthView.StartDate;
            DateTime viewEnd = _MonthView.EndDate;

            if (itemsControl.ItemsSource != null || itemsControl.ItemTemplate != null)
            {
                // When containers already exist, one still hosted by an HourViewPanel is detached
                // first, because a UIElement can have only one visual parent.
                if (itemsControl.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                {
                    for (int i = 0; i < itemsControl.Items.Count; i++)
                    {
                        UIElement element = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as UIElement;
                        if (element != null && IsElementInView(element, viewStart, viewEnd))
                        {
                            DependencyObject parent = VisualTreeHelper.GetParent(element);
                            if (parent != null && parent is HourViewPanel)
                            {
                                (parent as HourViewPanel).Children.Remove(element);
                            }

                            MonthWeekPart part = null;
                            // Value cannot be null here, because IsElementInView returns true only
                            // when both the start time and the end time are set.
                            if (panelList.TryGetValue(CalendarView.GetStartTime(element).Value.Date, out part))
                            {
                                part.Children.Add(element);
                                CalendarView.SetParentView(element, eCalendarView.Month);
                            }
                        }
                    }
                }
                else
                {
                    IItemContainerGenerator containerGenerator = itemsControl.ItemContainerGenerator;
                    if (containerGenerator != null)
                    {
                        // Clears any containers made earlier, then generates every container again
                        // from the start. Each is prepared before the range test, which reads the
                        // times its style sets; only the ones inside the view are placed.
                        containerGenerator.RemoveAll();
                        using (containerGenerator.StartAt(new GeneratorPosition(-1, 0), GeneratorDirection.Forward))
                        {
                            UIElement element;
                            while ((element = (containerGenerator.GenerateNext() as UIElement)) != null)
                            {
                                containerGenerator.PrepareItemContainer(element);
                                if (IsElementInView(element, viewStart, viewEnd))
                                {
                                    MonthWeekPart part = null;
                                    if (panelList.TryGetValue(CalendarView.GetStartTime(element).Value.Date, out part))
                                    {
                                        part.Children.Add(element);
                                        CalendarView.SetParentView(element, eCalendarView.Month);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Items added directly as elements are used as they are; items that are not a
                // UIElement are ignored.
                foreach (Object obj in itemsControl.Items)
                {
                    UIElement element = obj as UIElement;
                    if (element != null && IsElementInView(element, viewStart, viewEnd))
                    {
                        MonthWeekPart part = null;
                        if (panelList.TryGetValue(CalendarView.GetStartTime(element).Value.Date, out part))
                        {
                            part.Children.Add(element);
                            CalendarView.SetParentView(element, eCalendarView.Month);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the element into the week part that covers its start date, or removes it when it is outside the view.
        /// </summary>
        /// <param name="element">Custom item to place.</param>
        public override void UpdateCustomItem(UIElement element)
        {
            // There are three outcomes. An element outside the view, or filtered out by owner, is
            // detached. One whose parent is not a Panel is left where it is. Otherwise it is moved
            // to the row that covers its start date.
            DateTime viewStart = _MonthView.StartDate;
            DateTime viewEnd = _MonthView.EndDate;
            DependencyObject dp = VisualTreeHelper.GetParent(element);
            if (IsElementInView(element, viewStart, viewEnd) == false)
            {
                Panel parentPanelToRemove = dp as Panel;
                if (parentPanelToRemove != null)
                {
                    if (Selector.GetIsSelected(element))
                        Selector.SetIsSelected(element, false);
                    parentPanelToRemove.Children.Remove(element);
                    CalendarView.SetParentView(element, eCalendarView.None);
                }
                return;
            }

            // The element is detached even when it will go back into the same row, so the
            // Children.Add below never receives an element that still has a parent.
            Panel parentPanel = dp as Panel;

            if (parentPanel != null)
            {
                parentPanel.Children.Remove(element);
                CalendarView.SetParentView(element, eCalendarView.None);
            }
            else if (dp != null)
                return; // We don't support items from other controls

            DateTime dateOfTheAppointment = CalendarView.GetStartTime(element).Value.Date;
            foreach (MonthWeekPart weekPart in _MonthView.WeekParts)
            {
                // The range is half-open: a row starting on day D takes the dates D through D+6,
                // and D+7 belongs to the next row. If no row matches, the element stays detached
                // with ParentView set to None.
                if (weekPart.FirstDayOfWeek.Date <= dateOfTheAppointment && dateOfTheAppointment < weekPart.FirstDayOfWeek.AddDays(7))
                {
                    weekPart.Children.Add(element);
                    CalendarView.SetParentView(element, eCalendarView.Month);
                    break;
                }
            }
        }
        /// <summary>
        /// Custom items come from the parent view when the month view is hosted in one, and from
        /// the month view itself otherwise.
        /// </summary>
        protected override ItemsControl GetCustomItemsControl()
        {
            if (_MonthView.ParentView != null)
                return _MonthView.ParentView;
            return _MonthView;
        }

        /// <summary>
        /// Returns null when removeOutdatedViews is false. For each visible appointment, the row's
        /// existing view is used first, then a cached view, then a new one. Only a view without a
        /// parent is added, so a view already in the row is not added twice.
        /// </summary>
        private List<AppointmentView> UpdateWeekView(MonthWeekPart part, List<Appointment> appointments, bool removeOutdatedViews, List<AppointmentView> cachedViews)
        {
            List<AppointmentView> removedViews = null;
            if (removeOutdatedViews)
                removedViews = RemoveOutdatedViews(part, appointments);
            foreach (Appointment app in appointments)
            {
                if (IsAppointmentVisible(app))
                {
                    AppointmentView elementView = GetViewFromPanel(app, part);
                    if (elementView == null)
                        elementView = GetAppointmentView(app, part, cachedViews);
                    if (elementView.Parent == null)
                        part.Children.Add(elementView);
                }
            }
            return removedViews;
        }

        /// <summary>
        /// Matches by Appointment reference. A matching view is taken out of the cache so that two
        /// rows cannot reuse it. Returning right after Remove stops the foreach before it goes on
        /// over the changed list.
        /// </summary>
        private AppointmentView GetAppointmentView(Appointment appointment, MonthWeekPart part, List<AppointmentView> cachedViews)
        {
            if (cachedViews != null && cachedViews.Count > 0)
            {
                foreach (var view in cachedViews)
                {
                    if (view.Appointment == appointment)
                    {
                        cachedViews.Remove(view);
                        return view;
                    }
                }
            }

            return GetAppointmentView(appointment, part);
        }

        /// <summary>
        /// Unlike a refresh, this removes every appointment view regardless of its date and clears
        /// its bindings, then strips the custom items as well.
        /// </summary>
        public override void Disconnect()
        {
            VerifyModel();

            if (!_IsConnected)
                return;

            _Model.PropertyChanged -= ModelPropertyChanged;
            _Model.SubPropertyChanged -= ModelSubPropertyChanged;

            foreach (MonthWeekPart weekPart in _MonthView.WeekParts)
                ClearWeekPart(weekPart);

            _Days.Clear();
            RemoveCustomItemsFromView();

            _IsConnected = false;
        }

        public override bool IsConnected
        {
            get
            {
                return _IsConnected;
            }
        }

        /// <summary>
        /// Any owner change, even to the same key, triggers a full refresh while connected.
        /// RefreshData does nothing unless the month view is selected.
        /// </summary>
        protected override void OnDisplayOwnerChanged(string oldOwner, string newOwner)
        {
            if(_IsConnected)
                RefreshData();
        }

        // Check to see if the model and view are set.
        private void VerifyModel()
        {
            // Connect and Disconnect both call this first. A missing reference is reported as a
            // NullReferenceException.
            if (_Model == null)
                throw new NullReferenceException("CalendarModel must be set on connector.");

            if (_MonthView == null)
                throw new NullReferenceException("MonthCalendarView must be set on connector.");
        }

        /// <summary>
        /// Only appointment views are removed; custom items are left for RemoveCustomItemsFromView.
        /// Bindings and the Appointment reference are cleared while the views are collected, and
        /// the removal runs in a second loop so Children is not changed during enumeration.
        /// </summary>
        private static void ClearWeekPart(MonthWeekPart part)
        {
            if (part.Children.Count == 0)
                return;

            // Clean up!
            List<AppointmentView> visualsToRemove = new List<AppointmentView>(part.Children.Count);
            foreach (UIElement view in part.Children)
            {
                AppointmentView element = view as AppointmentView;
                if (element != null)
                {
                    BindingOperations.ClearAllBindings(element);
                    element.Appointment = null; // clear the reference
                    visualsToRemove.Add(element);
                }
            }
            foreach (AppointmentView view in visualsToRemove)
            {
                if (view.IsSelected == true)
                    view.IsSelected = false;
                part.Children.Remove(view);
            }
        }

        /// <summary>
        /// This overload clears the bindings of every removed view, so those views are not fit for
        /// reuse.
        /// </summary>
        private List<AppointmentView> RemoveOutdatedViews(Panel viewPanel, IList<Appointment> appointments)
        {
            return RemoveOutdatedViews(viewPanel, appointments, true);
        }
        /// <summary>
        /// A view is kept only when its appointment is in the list and visible. When the panel is
        /// an HourViewPanel, its StartTime must also not be before the panel's DisplayedDate. With
        /// clearBindings false, removed views keep their bindings so RefreshData can reattach them
        /// in another row.
        /// </summary>
        private List<AppointmentView> RemoveOutdatedViews(Panel viewPanel, IList<Appointment> appointments, bool clearBindings)
        {
            List<AppointmentView> removedViews = new List<AppointmentView>(viewPanel.Children.Count);
            HourViewPanel hourSlotPanel = viewPanel as HourViewPanel;

            foreach (UIElement view in viewPanel.Children)
            {
                AppointmentView avView = view as AppointmentView;
                if (avView != null)
                {
                    if (appointments.Contains(avView.Appointment) && IsAppointmentVisible(avView.Appointment))
                    {
                        if (hourSlotPanel == null || !(avView.StartTime < hourSlotPanel.DisplayedDate))
                            continue;
                    }
                    if (clearBindings == true)
                        ClearViewBindings(avView); // Cleanup for GC
                    removedViews.Add(avView);
                }
            }
            foreach (AppointmentView view in removedViews)
            {
                if (view.IsSelected == true)
                    view.IsSelected = false;
                viewPanel.Children.Remove(view);
            }

            return removedViews;
        }
        /// <summary>
        /// Deselects through the month view first, while the view still holds its Appointment, and
        /// then clears the bindings.
        /// </summary>
        protected override void ClearViewBindings(AppointmentView view)
        {
            if (view.IsSelected == true)
                _MonthView.Deselect(view);
            base.ClearViewBindings(view);
        }

        #region Event Handlers

        /// <summary>
        /// Only a change to the appointments collection as a whole triggers a full refresh; all
        /// other model properties are ignored here.
        /// </summary>
        private void ModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == CalendarModel.AppointmentsPropertyName)
            {
                RefreshData();
            }
        }
        private void ModelSubPropertyChanged(object sender, SubPropertyChangedEventArgs e)
        {
            // Ignored while the month view is not selected.
            if (!_MonthView.IsViewSelected)
                return;
            // A change to an owner's display name updates the header only for the displayed owner,
            // falling back to the owner's key when the name is null or empty.
            if (e.Source is Owner && e.PropertyChangedArgs.PropertyName == Owner.DisplayNamePropertyName)
            {
                Owner owner = (Owner)e.Source;
                if (owner.Key == _MonthView.DisplayedOwnerKey)
                    _MonthView.OwnerName = String.IsNullOrEmpty(owner.DisplayName) ? owner.Key : owner.DisplayName;
            }
            else if (e.PropertyChangedArgs.PropertyName == Appointment.OwnerKeyPropertyName)
            {
                // An owner key change is handled only when the appointment now belongs to the
                // displayed owner, and only when a parent view can supply its view. That view is
                // then taken out of its row and placed again.
                Appointment app = e.Source as Appointment;
                if (app.OwnerKey != _MonthView.DisplayedOwnerKey)
                    return;
                AppointmentView view = _MonthView.ParentView != null ? _MonthView.ParentView.GetAppointmentView(app) : null;
                if (view == null)
                    return;

                if (view.Parent is Panel)
                {
                    if (view.IsSelected)
                        view.IsSelected = false;

                    MonthWeekPart weekPart = view.Parent as MonthWeekPart;

                    ((Panel)view.Parent).Children.Remove(view);

                    List<AppointmentView> views = new List<AppointmentView>();
                    views.Add(view);

                    if (weekPart != null)
                    {
                        // If the appointment ends after this row, GetAppointmentView is called
                        // repeatedly until it returns null. Each view it returns that sits in a
                        // panel is detached and added to views.
                        if (app.EndTime > weekPart.FirstDayOfWeek.AddDays(7))
                        {
                            AppointmentView remainingAppointment = null;
                            do
                            {
                                remainingAppointment = _MonthView.ParentView.GetAppointmentView(app);
                                if (remainingAppointment != null && remainingAppointment.Parent is Panel)
                                {
                                    ((Panel)remainingAppointment.Parent).Children.Remove(remainingAppointment);
                                    views.Add(remainingAppointment);
                                }
                            } while (remainingAppointment != null);
                        }
                    }

                    if (IsAppointmentVisible(app))
                    {
                        // Each row takes at most one view. The first view that fits is added and
                        // removed from views, and the inner loop is left at once, so the changed
                        // list is not enumerated further.
                        foreach (MonthWeekPart part in _MonthView.WeekParts)
                        {
                            foreach (AppointmentView vw in views)
                            {
                                // For a row starting after the appointment's start, a view is
                                // placed only when its StartTimeInView is false and the
                                // appointment spans the row's first day. Any other row takes a
                                // view only when the appointment starts before that row ends.
                                if (part.FirstDayOfWeek.Date > app.StartTime)
                                {
                                    if (vw.StartTimeInView == true || !(app.StartTime < part.FirstDayOfWeek.Date && app.EndTime > part.FirstDayOfWeek.Date))
                                        continue;
                                }
                                if (app.StartTime < part.FirstDayOfWeek.AddDays(7))
                                {
                                    // We can add it to this week
                                    part.Children.Add(vw);
                                    views.Remove(vw);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.PropertyChangedArgs.PropertyName == Appointment.VisiblePropertyName)
            {
                Appointment app = e.Source as Appointment;
                if (app.OwnerKey != _MonthView.DisplayedOwnerKey)
                    return;
                if (app.Visible)
                {
                    if (IsAppointmentVisible(app))
                    {
                        // A view that has just become visible is created and added to each
                        // week row that the appointment covers.
                        foreach (MonthWeekPart part in _MonthView.WeekParts)
                        {
                            // Example: an appointment from the fifth day of one row to the second
                            // day of the next passes for both rows. The first row passes because
                            // the appointment starts inside it; the second passes because the
                            // appointment ends after that row's first day and starts before its
                            // end. A later row fails both tests.
                            if (part.FirstDayOfWeek.Date <= app.StartTime || app.EndTime > part.FirstDayOfWeek.Date)
                            {
                                if (app.StartTime < part.FirstDayOfWeek.AddDays(7))
                                {
                                    AppointmentView element = CreateAppointmentView(app);
                                    part.Children.Add(element);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Hiding removes at most one view per row, the first one GetViewFromPanel
                    // finds.
                    foreach (MonthWeekPart part in _MonthView.WeekParts)
                    {
                        AppointmentView element = GetViewFromPanel(app, part);
                        if (element == null || !(element.Parent is Panel))
                            continue;
                        if (element.IsSelected)
                            element.IsSelected = false;
                        ((Panel)element.Parent).Children.Remove(element);
                        ClearViewBindings(element); // We need to remove bindings so application appointment list items are collected
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes. First, every row's outdated views are removed with their bindings
        /// kept and are pooled in removedViews. Only then is each row synced with that pool as its
        /// cache, so a view dropped by a later row can be reused by an earlier one when an
        /// appointment moves between weeks. Unlike LoadData, this does not hide skipped
        /// recurrences, fill _Days or place custom items.
        /// </summary>
        private void RefreshData()
        {
            if (!_MonthView.IsViewSelected)
                return;
            List<AppointmentView> removedViews = new List<AppointmentView>();
            // Kept in row order, so refreshAppointments[i] matches WeekParts[i] in the second
            // pass.
            List<List<Appointment>> refreshAppointments = new List<List<Appointment>>(_MonthView.WeekParts.Count);
            foreach (MonthWeekPart part in _MonthView.WeekParts)
            {
                List<Appointment> weekAppointments = new List<Appointment>();
                DateTime date = part.FirstDayOfWeek;
                for (int i = 0; i < 7; i++)
                {
                    Day day = _Model.GetDay(date);
                    foreach (Appointment app in day.Appointments)
                    {
                        if (i > 0)
                        {
                            if (app.LocalStartTime >= date)
                                weekAppointments.Add(app);
                        }
                        else
                            weekAppointments.Add(app);
                    }
                    date = date.AddDays(1);
                }
                refreshAppointments.Add(weekAppointments);
                List<AppointmentView> removed = RemoveOutdatedViews(part, weekAppointments, false);
                if (removed != null && removed.Count > 0)
                    removedViews.AddRange(removed);
            }
            for (int i = 0; i < _MonthView.WeekParts.Count; i++)
            {
                MonthWeekPart part = _MonthView.WeekParts[i];
                UpdateWeekView(part, refreshAppointments[i], true, removedViews);
            }
            // Clean up the removed views that were not reused
            foreach (AppointmentView view in removedViews)
                ClearViewBindings(view);
        }

        #endregion
        #region Helpers
        private MonthWeekPart GetWeekPartFromDate(DateTime date)
        {
            foreach (MonthWeekPart weekPart in _MonthView.WeekParts)
            {
                if (weekPart.FirstDayOfWeek >= date && date <= weekPart.FirstDayOfWeek.AddDays(7))
                    return weekPart;
            }
            return null;
        }
        #endregion


        #region Overrides

        /// <summary>
        /// CreateAppointmentView writes this value to the ParentView of each new view.
        /// </summary>
        public override eCalendarView GetView()
        {
            return eCalendarView.Month;
        }
        #endregion

        #endregion
    }
}
