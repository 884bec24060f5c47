using System;
using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents routed event arguments for event when appointment change is about to occur.
    /// </summary>
    public class AppointmentChangingRoutedEventArgs : CancelableRoutedEventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AppointmentChangingRoutedEventArgs class
        /// </summary>
        public AppointmentChangingRoutedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AppointmentChangingRoutedEventArgs class
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class </param>
        public AppointmentChangingRoutedEventArgs(RoutedEvent e) : base(e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AppointmentChangingRoutedEventArgs class
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="changeType">Change type causing event being raised</param>
        public AppointmentChangingRoutedEventArgs(RoutedEvent e, eAppointmentChangeType changeType) : base(e)
        {
            ChangeType = changeType;
        }

        /// <summary>
        /// Initializes a new instance of the AppointmentChangingRoutedEventArgs class
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="changeType">Change type causing event being raised</param>
        public AppointmentChangingRoutedEventArgs(RoutedEvent e, eAppointmentChangeType changeType, DateTime startTime, DateTime endTime) : base(e)
        {
            // ChangeType is readonly, so the raiser fixes it here once. Handlers can read which
            // change is coming but cannot retarget it to a different kind of change.
            ChangeType = changeType;
            // NewStartTime and NewEndTime have internal setters, so handlers outside this assembly
            // can read the proposed times but not alter them. To veto a change, a handler sets
            // StopAction or the Cancel flag inherited from the base class instead.
            this.NewStartTime = startTime;
            // Only this constructor fills in the proposed times. Every other overload leaves both
            // at default(DateTime), which is midnight, January 1 of year 1. A handler should treat
            // that value as "no time given", not as a real target time.
            this.NewEndTime = endTime;
        }

        /// <summary>
        /// Initializes a new instance of the RoutedEventArgs class, using the supplied routed event identifier and source.
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="source">An alternate source that will be reported when the event is handled</param>
        public AppointmentChangingRoutedEventArgs(RoutedEvent e, object source) : base(e, source)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RoutedEventArgs class, using the supplied routed event identifier and source.
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="source">An alternate source that will be reported when the event is handled</param>
        /// <param name="changeType">Change type causing event being raised</param>
        public AppointmentChangingRoutedEventArgs(RoutedEvent e, object source, eAppointmentChangeType changeType) : base(e, source)
        {
            // Like the other overloads without times, this one leaves NewStartTime and NewEndTime
            // at default(DateTime). Any code that raises the event through it and still wants
            // handlers to see the times must set them through the internal setters.
            this.ChangeType = changeType;
        }
        #endregion

        /// <summary>
        /// Gets or sets whether the upcoming change action should be stopped.
        /// </summary>
        public bool StopAction { get; set; }

        /// <summary>
        /// Gets the new start time for the appointment after change has occurred.
        /// </summary>
        public DateTime NewStartTime { get; internal set; }

        /// <summary>
        /// Gets the new end time for the appointment after change has occurred.
        /// </summary>
        public DateTime NewEndTime { get; internal set; }

        /// <summary>
        /// Gets change type that is about to occur.
        /// </summary>
        public readonly eAppointmentChangeType ChangeType;
    }
}
