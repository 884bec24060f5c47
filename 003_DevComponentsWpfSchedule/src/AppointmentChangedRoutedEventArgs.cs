using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents routed event arguments for event after appointment change.
    /// </summary>
    public class AppointmentChangedRoutedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Gets change type that has occurred.
        /// </summary>
        public readonly eAppointmentChangeType ChangeType;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AppointmentChangedRoutedEventArgs class
        /// </summary>
        public AppointmentChangedRoutedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the AppointmentChangedRoutedEventArgs class
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class </param>
        public AppointmentChangedRoutedEventArgs(RoutedEvent e) : base(e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the AppointmentChangedRoutedEventArgs class
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="changeType">Change type causing event being raised</param>
        public AppointmentChangedRoutedEventArgs(RoutedEvent e, eAppointmentChangeType changeType) : base(e)
        {
            // ChangeType is readonly, so only a constructor can set it. The parameterless,
            // event-only and event-with-source constructors leave it at the enum's default value,
            // so handlers should only rely on it when the args were built with a change type.
            ChangeType = changeType;
        }

        /// <summary>
        /// Initializes a new instance of the RoutedEventArgs class, using the supplied routed event identifier and source.
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="source">An alternate source that will be reported when the event is handled</param>
        public AppointmentChangedRoutedEventArgs(RoutedEvent e, object source) : base(e, source)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RoutedEventArgs class, using the supplied routed event identifier and source.
        /// </summary>
        /// <param name="e">The routed event identifier for this instance of the RoutedEventArgs class</param>
        /// <param name="source">An alternate source that will be reported when the event is handled</param>
        /// <param name="changeType">Change type causing event being raised</param>
        public AppointmentChangedRoutedEventArgs(RoutedEvent e, object source, eAppointmentChangeType changeType) : base(e, source)
        {
            // Same rule as the overload without a source: this is the only point where ChangeType
            // is set for instances that report an alternate source. Cancel is never set by any
            // constructor and always starts false.
            this.ChangeType = changeType;
        }
        #endregion

        /// <summary>
        /// Gets or sets whether the action should be canceled.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
