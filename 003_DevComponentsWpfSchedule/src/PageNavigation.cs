using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevComponents.WpfSchedule
{
    /// <summary>
    /// Provides page naviagtion
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class PageNavigation : Control
    {
        /// <summary>
        /// Occurs when NavigateToday Event is raised.
        /// </summary>
        public static readonly RoutedEvent NavigateTodayEvent;
        /// <summary>
        /// Occurs when NavigatePreviousPage Event is raised.
        /// </summary>
        public static readonly RoutedEvent NavigatePreviousPageEvent;
        /// <summary>
        /// Occurs when NavigateNextPage Event is raised.
        /// </summary>
        public static readonly RoutedEvent NavigateNextPageEvent;
        /// <summary>
        /// All three events bubble, so any ancestor such as the hosting schedule view can handle
        /// them without a reference to this control.
        /// </summary>
        static PageNavigation()
        {
            NavigateTodayEvent = EventManager.RegisterRoutedEvent("NavigateToday", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PageNavigation));
            NavigatePreviousPageEvent = EventManager.RegisterRoutedEvent("NavigatePreviousPage", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PageNavigation));
            NavigateNextPageEvent = EventManager.RegisterRoutedEvent("NavigateNextPage", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PageNavigation));

            // Points the default style key at this type so the theme style, which must supply the
            // PART_ buttons, is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PageNavigation), new FrameworkPropertyMetadata(typeof(PageNavigation)));
        }

        /// <summary>
        /// Occurs when NavigateToday is called
        /// </summary>
        public event RoutedEventHandler NavigateToday
        {
            add { AddHandler(NavigateTodayEvent, value); }
            remove { RemoveHandler(NavigateTodayEvent, value); }
        }
        /// <summary>
        /// Raises the NavigateToday event.
        /// </summary>
        protected virtual void OnNavigateToday()
        {
            RoutedEventArgs args = new RoutedEventArgs(NavigateTodayEvent);
            RaiseEvent(args);
        }
        /// <summary>
        /// Occurs when NavigatePreviousPage is called
        /// </summary>
        public event RoutedEventHandler NavigatePreviousPage
        {
            add { AddHandler(NavigatePreviousPageEvent, value); }
            remove { RemoveHandler(NavigatePreviousPageEvent, value); }
        }
        /// <summary>
        /// Raises the NavigatePreviousPage event.
        /// </summary>
        protected virtual void OnNavigatePreviousPage()
        {
            RoutedEventArgs args = new RoutedEventArgs(NavigatePreviousPageEvent);
            RaiseEvent(args);
        }
        /// <summary>
        /// Occurs when NavigateNextPage is called
        /// </summary>
        public event RoutedEventHandler NavigateNextPage
        {
            add { AddHandler(NavigateNextPageEvent, value); }
            remove { RemoveHandler(NavigateNextPageEvent, value); }
        }
        /// <summary>
        /// Raises the NavigateNextPage event.
        /// </summary>
        protected virtual void OnNavigateNextPage()
        {
            RoutedEventArgs args = new RoutedEventArgs(NavigateNextPageEvent);
            RaiseEvent(args);
        }

        private RepeatButton _PreviousPage, _NextPage;
        private Button _TodayPage;
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Template can be applied more than once; handlers on the previous buttons are removed
            // first so an old template's buttons stop raising events and a reused button is not
            // wired twice.
            if (_PreviousPage != null)
                _PreviousPage.Click -= new RoutedEventHandler(PreviousPageClick);
            if (_NextPage != null)
                _NextPage.Click -= new RoutedEventHandler(NextPageClick);
            if (_TodayPage != null)
                _TodayPage.Click -= new RoutedEventHandler(TodayPageClick);

            // Each part is optional; a template lacking a named button, or using another button
            // type for it, just leaves that navigation unavailable.
            _PreviousPage = GetTemplateChild("PART_PreviousPage") as RepeatButton;
            if (_PreviousPage != null)
                _PreviousPage.Click += new RoutedEventHandler(PreviousPageClick);

            // Previous and next are RepeatButtons, so holding one raises its event repeatedly, one
            // event per Click.
            _NextPage = GetTemplateChild("PART_NextPage") as RepeatButton;
            if (_NextPage != null)
                _NextPage.Click += new RoutedEventHandler(NextPageClick);

            // Today is a plain Button and fires once per click.
            _TodayPage = GetTemplateChild("PART_TodayPage") as Button;
            if (_TodayPage != null)
                _TodayPage.Click += new RoutedEventHandler(TodayPageClick);

            base.OnApplyTemplate();
        }

        private void TodayPageClick(object sender, RoutedEventArgs e)
        {
            OnNavigateToday();
        }

        private void NextPageClick(object sender, RoutedEventArgs e)
        {
            OnNavigateNextPage();
        }

        private void PreviousPageClick(object sender, RoutedEventArgs e)
        {
            OnNavigatePreviousPage();
        }
    }


}
