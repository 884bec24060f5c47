using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Both values are set at construction and are read-only afterwards.
    /// </summary>
    public class ValueChangingEventArgs : RoutedEventArgs
    {
        public ValueChangingEventArgs(RoutedEvent routedEvent, object oldValue, object newValue, object source)
            : base(routedEvent, source)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// Gets the oldValue of the editor before it was edited
        /// </summary>
        public object OldValue { get; private set; }

        /// <summary>
        /// Gets a reference to the new value that the user edited
        /// </summary>
        public object NewValue { get; private set; }
    }
}
