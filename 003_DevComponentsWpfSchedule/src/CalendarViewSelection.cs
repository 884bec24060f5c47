using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Base class of the week, month and timeline views. It keeps the selection of the appointment
    /// views and custom items inside the view, and the owner selection of the view.
    /// </summary>
    public abstract class CalendarViewSelection : ItemsControl
    {
        #region IsOwnerSelected
        /// <summary>Identifies the IsOwnerSelectedChanged routed event.</summary>
        public static readonly RoutedEvent IsOwnerSelectedChangedEvent = EventManager.RegisterRoutedEvent("IsOwnerSelectedChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CalendarViewSelection));

        /// <summary>Identifies the IsOwnerSelected dependency property.</summary>
        public static readonly DependencyProperty IsOwnerSelectedProperty = DependencyProperty.Register("IsOwnerSelected", typeof(bool),
            typeof(CalendarViewSelection), new FrameworkPropertyMetadata(false, OnIsOwnerSelectedChanged));

        /// <summary>
        /// Gets or sets whether the owner shown by this view is the selected one. It only matters
        /// when several owners are shown side by side.
        /// </summary>
        public bool IsOwnerSelected
        {
            get { return (bool)GetValue(IsOwnerSelectedProperty); }
            set { SetValue(IsOwnerSelectedProperty, value); }
        }

        private static void OnIsOwnerSelectedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            CalendarViewSelection view = (CalendarViewSelection)o;
            view.OnIsOwnerSelectedChanged();
            view.RaiseEvent(new RoutedEventArgs(IsOwnerSelectedChangedEvent, view));
        }

        /// <summary>
        /// Called when IsOwnerSelected has changed, before IsOwnerSelectedChanged is raised.
        /// </summary>
        protected virtual void OnIsOwnerSelectedChanged()
        {
        }
        #endregion

        #region Static
        /// <summary>
        /// Forces the static constructor to run, so IsOwnerSelectedChangedEvent is registered
        /// before CalendarView registers its class handler for it.
        /// </summary>
        public static void StaticInit()
        {
            // Reading a static field runs the static constructor; the hash code is discarded.
            IsOwnerSelectedChangedEvent.GetHashCode();
        }

        static CalendarViewSelection()
        {
            EventManager.RegisterClassHandler(typeof(CalendarViewSelection), Selector.SelectedEvent, new RoutedEventHandler(OnSelected));
            EventManager.RegisterClassHandler(typeof(CalendarViewSelection), Selector.UnselectedEvent, new RoutedEventHandler(OnUnselected));
            EventManager.RegisterClassHandler(typeof(CalendarViewSelection), CalendarView.ItemTimeChangedEvent, new RoutedEventHandler(OnItemTimeChanged));
        }

        private static void OnSelected(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element != null && element != sender)
                ((CalendarViewSelection)sender).OnSelectionChanged(element, true);
        }
        private static void OnUnselected(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = e.OriginalSource as FrameworkElement;
            if (element != null && element != sender)
                ((CalendarViewSelection)sender).OnSelectionChanged(element, false);
        }
        private static void OnItemTimeChanged(object sender, RoutedEventArgs e)
        {
            ((CalendarViewSelection)sender).OnHandleItemTimeChanged(e);
        }
        #endregion

        #region Selection
        private readonly List<FrameworkElement> _Selection = new List<FrameworkElement>();
        private ReadOnlyCollection<AppointmentView> _SelectedAppointments = new ReadOnlyCollection<AppointmentView>(new AppointmentView[0]);

        /// <summary>
        /// Gets the selected appointment views. A new collection is made each time the selection
        /// changes, so an unchanged instance means an unchanged selection.
        /// </summary>
        public ReadOnlyCollection<AppointmentView> SelectedAppointments
        {
            get { return _SelectedAppointments; }
        }

        private bool _MultiSelectionEnabled;
        /// <summary>
        /// Gets or sets whether selecting an element keeps the other selected elements selected.
        /// </summary>
        public bool MultiSelectionEnabled
        {
            get { return _MultiSelectionEnabled; }
            set { _MultiSelectionEnabled = value; }
        }

        /// <summary>
        /// Called when an appointment view or custom item inside the view is selected or
        /// unselected. Without multi-selection, selecting an element unselects the others, except
        /// the other views of the same appointment (the pieces of a multi-day appointment).
        /// </summary>
        /// <param name="selectedElement">Element that was selected or unselected.</param>
        /// <param name="isSelected">Whether the element is now selected.</param>
        protected virtual void OnSelectionChanged(FrameworkElement selectedElement, bool isSelected)
        {
            if (isSelected)
            {
                if (_Selection.Contains(selectedElement))
                    return;
                if (!_MultiSelectionEnabled)
                {
                    FrameworkElement[] others = _Selection.ToArray();
                    AppointmentView selectedView = selectedElement as AppointmentView;
                    foreach (FrameworkElement element in others)
                    {
                        AppointmentView view = element as AppointmentView;
                        if (selectedView == null || view == null || view.Appointment == null || view.Appointment != selectedView.Appointment)
                            SetIsSelected(element, false);
                    }
                }
                _Selection.Add(selectedElement);
                if (!string.IsNullOrEmpty(GetDisplayedOwnerKey()))
                    IsOwnerSelected = true;
            }
            else if (!_Selection.Remove(selectedElement))
                return;
            UpdateSelectedAppointments();
        }

        /// <summary>
        /// Unselects an element and drops it from the selection, for example when its view is
        /// removed from the panel. A removed element's Unselected event can't reach CalendarView,
        /// so the view raises it for the element.
        /// </summary>
        public void Deselect(FrameworkElement element)
        {
            if (element == null)
                return;
            if (_Selection.Remove(element))
                UpdateSelectedAppointments();
            SetIsSelected(element, false);
            if (VisualTreeHelper.GetParent(element) == null)
                RaiseEvent(new RoutedEventArgs(Selector.UnselectedEvent, element));
        }

        private static void SetIsSelected(FrameworkElement element, bool value)
        {
            if (element is AppointmentView)
                ((AppointmentView)element).IsSelected = value;
            else if ((bool)element.GetValue(Selector.IsSelectedProperty) != value)
                element.SetValue(Selector.IsSelectedProperty, value);
        }

        private void UpdateSelectedAppointments()
        {
            List<AppointmentView> list = new List<AppointmentView>();
            foreach (FrameworkElement element in _Selection)
            {
                if (element is AppointmentView)
                    list.Add((AppointmentView)element);
            }
            _SelectedAppointments = new ReadOnlyCollection<AppointmentView>(list);
        }

        private string GetDisplayedOwnerKey()
        {
            if (this is WeekCalendarView)
                return ((WeekCalendarView)this).DisplayedOwnerKey;
            if (this is MonthCalendarView)
                return ((MonthCalendarView)this).DisplayedOwnerKey;
            if (this is TimelineCalendarView)
                return ((TimelineCalendarView)this).DisplayedOwnerKey;
            return null;
        }
        #endregion

        #region Overridables
        /// <summary>
        /// Called by the derived views when their DateSelectionStart or DateSelectionEnd has
        /// changed. The date selection itself is kept by the derived views.
        /// </summary>
        protected virtual void OnDateSelectionChanged()
        {
        }

        /// <summary>
        /// Called when the CalendarView.ItemTimeChanged event of a custom item in this view arrives.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnHandleItemTimeChanged(RoutedEventArgs e)
        {
        }
        #endregion

        #region Mouse
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            // A press inside a view that shows an owner makes that owner the selected one.
            if (!string.IsNullOrEmpty(GetDisplayedOwnerKey()))
                IsOwnerSelected = true;
            base.OnPreviewMouseDown(e);
        }
        #endregion
    }
}
