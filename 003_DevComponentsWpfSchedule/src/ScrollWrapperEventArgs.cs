using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Routed event arguments that pass on the ScrollChanged arguments of a scroll viewer inside a view.
    /// </summary>
    public class ScrollWrapperEventArgs : RoutedEventArgs
    {
        public ScrollWrapperEventArgs(RoutedEvent e, object source, ScrollChangedEventArgs scrollChanged) : base(e, source)
        {
            ScrollChanged = scrollChanged;
        }

        /// <summary>
        /// Gets the arguments of the scroll viewer's ScrollChanged event.
        /// </summary>
        public ScrollChangedEventArgs ScrollChanged { get; private set; }
    }
}
