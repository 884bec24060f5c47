using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Routed event arguments whose handlers can cancel the action the event announces.
    /// </summary>
    public class CancelableRoutedEventArgs : RoutedEventArgs
    {
        public CancelableRoutedEventArgs()
        {
        }

        public CancelableRoutedEventArgs(RoutedEvent e) : base(e)
        {
        }

        public CancelableRoutedEventArgs(RoutedEvent e, object source) : base(e, source)
        {
        }

        /// <summary>
        /// Gets or sets whether the action is cancelled.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
