/*
 * Carries the pending action when an edit is ending, as a routed event raised from the given
 * source.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class EditEndingEventArgs : RoutedEventArgs
    {
        public EditEndingEventArgs(RoutedEvent routedEvent, EditEndingAction action, object source)
            : base(routedEvent, source)
        {
            this.PendingAction = action;
        }

        public EditEndingAction PendingAction { get; private set; }
    }
}
