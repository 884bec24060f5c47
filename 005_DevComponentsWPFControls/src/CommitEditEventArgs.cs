using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class CommitEditEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The source is passed to RoutedEventArgs as the event source.
        /// </summary>
        public CommitEditEventArgs(RoutedEvent routedEvent, object oldValue, object newValue, object source)
            : base(routedEvent, source)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// Gets the old value of the cell as it was before it was edited.
        /// </summary>
        public object OldValue { get; private set; }
        /// <summary>
        /// Gets the new value user entered into the cell.
        /// </summary>
        public object NewValue { get; private set; }
    }
}
