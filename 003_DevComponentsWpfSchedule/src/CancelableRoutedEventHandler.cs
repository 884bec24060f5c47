using System.Windows;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Represents the method that will handle cancelable events.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data.</param>
    public delegate void CancelableRoutedEventHandler(object sender, CancelableRoutedEventArgs e);
}
