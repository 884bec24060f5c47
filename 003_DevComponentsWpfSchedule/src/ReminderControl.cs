using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevComponents.WpfSchedule.Model;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Lists the reminders that have fired, with commands to open, dismiss or snooze them. The
    /// commands are handled by the CommandBindings of the window that hosts the control.
    /// </summary>
    [DesignTimeVisible(false)]
    public class ReminderControl : Control
    {
        /// <summary>Dismisses all reminders.</summary>
        public static readonly RoutedCommand DismissAllCommand = new RoutedCommand("DismissAll", typeof(ReminderControl));
        /// <summary>Dismisses the selected reminder.</summary>
        public static readonly RoutedCommand DismissCommand = new RoutedCommand("Dismiss", typeof(ReminderControl));
        /// <summary>Snoozes the selected reminder; the parameter is a SnoozeInterval.</summary>
        public static readonly RoutedCommand SnoozeCommand = new RoutedCommand("Snooze", typeof(ReminderControl));
        /// <summary>Opens the appointment of the selected reminder.</summary>
        public static readonly RoutedCommand OpenItemCommand = new RoutedCommand("OpenItem", typeof(ReminderControl));

        static ReminderControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ReminderControl), new FrameworkPropertyMetadata(typeof(ReminderControl)));
        }

        public ReminderControl()
        {
            _Reminders.CollectionChanged += RemindersCollectionChanged;
        }

        private readonly ObservableCollection<Reminder> _Reminders = new ObservableCollection<Reminder>();
        /// <summary>Gets the reminders shown by the control.</summary>
        public ObservableCollection<Reminder> Reminders
        {
            get { return _Reminders; }
        }

        private readonly ObservableCollection<ReminderView> _ReminderViews = new ObservableCollection<ReminderView>();
        /// <summary>Gets the list items, one ReminderView for each reminder, in the same order.</summary>
        public ObservableCollection<ReminderView> ReminderViews
        {
            get { return _ReminderViews; }
        }

        private void RemindersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _ReminderViews.Clear();
            foreach (Reminder r in _Reminders)
                _ReminderViews.Add(new ReminderView(r));
            if (_RemindersListView != null && _RemindersListView.SelectedItem == null && _ReminderViews.Count > 0)
                _RemindersListView.SelectedIndex = 0;
        }

        private readonly SnoozeInterval[] _SnoozeIntervals = new SnoozeInterval[] {
            new SnoozeInterval(TimeSpan.FromMinutes(5)), new SnoozeInterval(TimeSpan.FromMinutes(10)),
            new SnoozeInterval(TimeSpan.FromMinutes(15)), new SnoozeInterval(TimeSpan.FromMinutes(30)),
            new SnoozeInterval(TimeSpan.FromHours(1)), new SnoozeInterval(TimeSpan.FromHours(4)),
            new SnoozeInterval(TimeSpan.FromDays(1)) };
        /// <summary>Gets the snooze intervals offered.</summary>
        public SnoozeInterval[] SnoozeIntervals
        {
            get { return _SnoozeIntervals; }
        }

        private ListView _RemindersListView;
        /// <summary>Gets the list of reminders of the template (PART_RemindersListView).</summary>
        public ListView RemindersListView
        {
            get { return _RemindersListView; }
        }

        public override void OnApplyTemplate()
        {
            _RemindersListView = GetTemplateChild("PART_RemindersListView") as ListView;
            if (_RemindersListView != null && _ReminderViews.Count > 0)
                _RemindersListView.SelectedIndex = 0;
            base.OnApplyTemplate();
        }
    }

    /// <summary>
    /// Represents one reminder in the list of the ReminderControl.
    /// </summary>
    public class ReminderView
    {
        public ReminderView(Reminder reminder)
        {
            Reminder = reminder;
        }

        /// <summary>Gets the reminder.</summary>
        public Reminder Reminder { get; private set; }

        /// <summary>Gets the subject of the reminder's appointment.</summary>
        public string Subject
        {
            get { return Reminder.Appointment == null ? "" : Reminder.Appointment.Subject; }
        }

        /// <summary>Gets the start time of the reminder's appointment.</summary>
        public DateTime? StartTime
        {
            get { return Reminder.Appointment == null ? (DateTime?)null : Reminder.Appointment.StartTime; }
        }
    }

    /// <summary>
    /// Represents a snooze interval offered for a reminder.
    /// </summary>
    public class SnoozeInterval
    {
        public SnoozeInterval(TimeSpan interval)
        {
            Interval = interval;
        }

        /// <summary>Gets the time the reminder is put off by.</summary>
        public TimeSpan Interval { get; private set; }

        public override string ToString()
        {
            if (Interval.TotalDays >= 1)
                return Interval.TotalDays + (Interval.TotalDays == 1 ? " day" : " days");
            if (Interval.TotalHours >= 1)
                return Interval.TotalHours + (Interval.TotalHours == 1 ? " hour" : " hours");
            return Interval.TotalMinutes + " minutes";
        }
    }

    /// <summary>
    /// The window CalendarView opens to show the reminders that have fired.
    /// </summary>
    [DesignTimeVisible(false)]
    public class ReminderWindow : Window
    {
        public ReminderWindow()
        {
            Title = "Reminders";
            Width = 400;
            Height = 300;
            ShowInTaskbar = true;
            Topmost = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _ReminderControl = new ReminderControl();
            Content = _ReminderControl;
        }

        private readonly ReminderControl _ReminderControl;
        /// <summary>Gets the control that lists the reminders.</summary>
        public ReminderControl ReminderControl
        {
            get { return _ReminderControl; }
        }
    }
}
