/*
 * Carries the rejected text with a routed event, so handlers can see what input was refused.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class InvalidInputEventArgs : RoutedEventArgs
    {
        public InvalidInputEventArgs(RoutedEvent routedEvent, string invalidText, object source)
            : base(routedEvent, source)
        {
            this.InvalidText = invalidText;
        }
        public string InvalidText { get; private set; }
    }
}
