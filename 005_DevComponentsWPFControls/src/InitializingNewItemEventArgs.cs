using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides data for the InitializingNewItem event.
    /// </summary>
    public class InitializingNewItemEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The source is passed to RoutedEventArgs as the event source.
        /// </summary>
        public InitializingNewItemEventArgs(RoutedEvent routedEvent, object newItem, object source)
            : base(routedEvent, source)
        {
            this.NewItem = newItem;
        }

        /// <summary>
        /// Gets a reference to the uninitialized object that will be added to the collection.
        /// </summary>
        public object NewItem { get; set; }
    }
}
