using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides data for the NewItemAdded event.
    /// </summary>
    public class NewItemAddedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The item is set at construction and is read-only afterwards.
        /// </summary>
        public NewItemAddedEventArgs(RoutedEvent routedEvent, object newItem, object source)
            : base(routedEvent, source)
        {
            this.NewItem = newItem;
        }

        /// <summary>
        /// Gets the object that was added to the collection. 
        /// </summary>
        public object NewItem { get; private set; }
    }
}
