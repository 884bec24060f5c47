using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    #region EventArgs classes
    /// <summary>
    /// An event arguments class that is used as the base argument class for most of the Wizard events.
    /// </summary>
    public class WizardEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Creates new instance of WizardEventArgs
        /// </summary>
        /// <param name="routedEvent">The routed event the arguments belong to.</param>
        /// <param name="source">The source of the event.</param>
        /// <param name="currentPage">Reference to the current wizard page.</param>
        public WizardEventArgs(RoutedEvent routedEvent, object source, object currentPage)
            : base(routedEvent, source)
        {
            this.CurrentPage = currentPage;
        }

        /// <summary>
        /// Gets reference to the currently displayed wizard page
        /// </summary>
        public object CurrentPage { get; private set; }
    }

    /// <summary>
    /// A event arguments class used for the WizardNavigationRequest event.
    /// </summary>
    public class WizardNavigationRequestEventArgs : WizardEventArgs
    {
        /// <summary>
        /// Creates new instance of WizardNavigationRequestEventArgs
        /// </summary>
        /// <param name="routedEvent">The routed event the arguments belong to.</param>
        /// <param name="source">The source of the event.</param>
        /// <param name="currentPage">Reference to the current wizard page.</param>
        /// <param name="destination">Destination WizardPage for the navigation request</param>
        public WizardNavigationRequestEventArgs(RoutedEvent routedEvent, object source, object currentPage, object destination)
            : base(routedEvent, source, currentPage)
        {
            this.Destination = destination;
        }

        /// <summary>
        /// Gets or sets the destination for the Wizard navigation request.
        /// </summary>
        public object Destination { get; set; }
    }
    #endregion
}
