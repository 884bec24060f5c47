/*
 * Base for connectors that link a calendar model to a single calendar view. Subclasses implement
 * connecting, disconnecting and the reaction to owner changes, and report which view they serve.
 * The base builds appointment views bound to their appointments, reuses views already in a panel,
 * and filters appointments and custom elements by the displayed owner key and a date range.
 * DisplayOwnerKey is the shared state: setting it notifies the subclass, and IsAppointmentVisible
 * and IsElementInView read it. The custom-item hooks do nothing until overridden.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using DevComponents.WpfSchedule.Model;
using System.Collections.Specialized;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows.Markup;
using System.ComponentModel;
namespace DevComponents.WpfSchedule
{
    internal abstract class ModelViewConnector
    {
        #region Public properties

        public abstract void Connect();
        public abstract void Disconnect();

        public abstract bool IsConnected { get; }

        /// <summary>
        /// Empty means no owner filter; the setter never stores null.
        /// </summary>
        private string _DisplayOwnerKey = "";
        protected abstract void OnDisplayOwnerChanged(String oldOwner, String newOwner);
        public abstract eCalendarView GetView();
        #endregion

        #region Internal implementation
        /// <summary>
        /// The time, subject, description, category and time-marker bindings are TwoWay, so edits
        /// made through the view are written back to the appointment; the others are OneWay.
        /// TimeMarkedAs feeds TimeMarkerColorProperty. ParentView is set from GetView before
        /// OnViewCreated lets a subclass adjust the view.
        /// </summary>
        protected virtual AppointmentView CreateAppointmentView(Appointment appointment)
        {
            AppointmentView view = new AppointmentView();
            view.Appointment = appointment;
            Binding binding = new Binding("LocalStartTime");
            binding.Source = appointment;
            binding.Mode = BindingMode.TwoWay;
            view.SetBinding(AppointmentView.StartTimeProperty, binding);

            binding = new Binding("LocalEndTime");
            binding.Source = appointment;
            binding.Mode = BindingMode.TwoWay;
            view.SetBinding(AppointmentView.EndTimeProperty, binding);

            binding = new Binding("Subject");
            binding.Source = appointment;
            binding.Mode = BindingMode.TwoWay;
            view.SetBinding(AppointmentView.SubjectProperty, binding);

            binding = new Binding("Description");
            binding.Source = appointment;
            binding.Mode = BindingMode.TwoWay;
            view.SetBinding(AppointmentView.DescriptionProperty, binding);

            binding = new Binding("CategoryColor");
            binding.Source = appointment;
            binding.Mode = BindingMode.TwoWay;
            view.SetBinding(AppointmentView.CategoryColorProperty, binding);

            binding = new Binding("TimeMarkedAs");
            binding.Source = appointment;
            binding.Mode = BindingMode.TwoWay;
            view.SetBinding(AppointmentView.TimeMarkerColorProperty, binding);

            binding = new Binding("IsMultiDayOrAllDayEvent");
            binding.Source = appointment;
            binding.Mode = BindingMode.OneWay;
            view.SetBinding(AppointmentView.IsAllDayEventProperty, binding);

            binding = new Binding("Locked");
            binding.Source = appointment;
            binding.Mode = BindingMode.OneWay;
            view.SetBinding(AppointmentView.LockedProperty, binding);

            binding = new Binding("IsRecurringInstance");
            binding.Source = appointment;
            binding.Mode = BindingMode.OneWay;
            view.SetBinding(AppointmentView.IsRecurringInstanceProperty, binding);

            binding = new Binding("StyleResourceName");
            binding.Source = appointment;
            binding.Mode = BindingMode.OneWay;
            view.SetBinding(AppointmentView.StyleResourceNameProperty, binding);

            binding = new Binding("ImageSource");
            binding.Source = appointment;
            binding.Mode = BindingMode.OneWay;
            view.SetBinding(AppointmentView.ImageSourceProperty, binding);

            binding = new Binding("ImageAlignment");
            binding.Source = appointment;
            binding.Mode = BindingMode.OneWay;
            view.SetBinding(AppointmentView.ImageAlignmentProperty, binding);

            CalendarView.SetParentView(view, GetView());
            OnViewCreated(view);
            return view;
        }
        protected virtual void OnViewCreated(AppointmentView view)
        {

        }
        /// <summary>
        /// With a non-empty owner key, a visible appointment must also belong to that owner. For
        /// example, the key "A" hides a visible appointment owned by "B". An appointment whose
        /// Visible is false stays hidden either way.
        /// </summary>
        protected virtual bool IsAppointmentVisible(Appointment app)
        {
            if (!string.IsNullOrEmpty(_DisplayOwnerKey) && app.Visible == true)
                return app.OwnerKey == _DisplayOwnerKey;
            return app.Visible;
        }
        public virtual string DisplayOwnerKey
        {
            set
            {
                // Null becomes empty, which both filters treat as no filter. OnDisplayOwnerChanged
                // runs on every set, even when the key is unchanged.
                if (value == null)
                    value = "";

                if (_DisplayOwnerKey != null)
                {
                    String oldOwner = _DisplayOwnerKey;
                    _DisplayOwnerKey = value;
                    OnDisplayOwnerChanged(oldOwner, value);
                }
            }
            get { return _DisplayOwnerKey; }
        }
        /// <summary>
        /// Prefers this appointment's view already in the panel; otherwise it creates a new bound
        /// view, which the caller must add itself.
        /// </summary>
        protected virtual AppointmentView GetAppointmentView(Appointment appointment,Panel parentPanel)
        {
            AppointmentView av = GetViewFromPanel(appointment, parentPanel);
            if (av != null)
                return av;
            return CreateAppointmentView(appointment);
        }

        /// <summary>
        /// Scans the panel's children in order, matching by reference, and returns the first match
        /// or null.
        /// </summary>
        protected virtual AppointmentView GetViewFromPanel(Appointment appointment, Panel parentPanel)
        {
            foreach (UIElement view in parentPanel.Children)
            {
                AppointmentView avView = view as AppointmentView;
                if (avView != null)
                {
                    if (avView.Appointment == appointment)
                        return avView;
                }
            }
            return null;
        }

        protected virtual ItemsControl GetCustomItemsControl()
        {
            return null;
        }

        public virtual void RemoveCustomItemsFromView()
        {
        }
        public virtual void UpdateCustomItems()
        {
        }
        /// <summary>
        /// Ignores the change details and rebuilds the placement of all custom items.
        /// </summary>
        public virtual void OnCustomItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            UpdateCustomItems();
        }

        /// <summary>
        /// Applies the owner filter first, then requires both attached times to be set with the
        /// start strictly before the end. The element is in view when its start lies in [viewStart,
        /// viewEnd], when its end lies in (viewStart, viewEnd], or when it starts before the view
        /// and ends after the view's start. An element spanning the whole view passes the third
        /// test; one whose start equals its end never passes.
        /// </summary>
        protected virtual bool IsElementInView(UIElement element, DateTime viewStartDate, DateTime viewEndDate)
        {
            DateTime? elementStartTime = CalendarView.GetStartTime(element);
            DateTime? elementEndTime = CalendarView.GetEndTime(element);
            if (!String.IsNullOrEmpty(_DisplayOwnerKey) && _DisplayOwnerKey != CalendarView.GetOwnerKey(element))
                return false;

            if (elementStartTime != null && elementEndTime != null
                && elementStartTime < elementEndTime)
            {
                if ((elementStartTime >= viewStartDate && elementStartTime <= viewEndDate)
                    || elementEndTime > viewStartDate && elementEndTime <= viewEndDate
                    || elementStartTime < viewStartDate && elementEndTime > viewStartDate)
                    return true;
            }

            return false;
        }

        public virtual void UpdateCustomItem(UIElement element)
        {
        }

        /// <summary>
        /// Clearing the bindings and the Appointment reference stops a removed view from holding on
        /// to its appointment; callers detach the view from its panel themselves.
        /// </summary>
        protected virtual void ClearViewBindings(AppointmentView view)
        {
            BindingOperations.ClearAllBindings(view);
            view.Appointment = null; // clear the reference
        }

        #endregion
    }
}
