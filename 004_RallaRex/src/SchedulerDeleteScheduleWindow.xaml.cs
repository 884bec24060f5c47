using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for SchedulerDeleteScheduleWindow.xaml
    /// </summary>
    public partial class SchedulerDeleteScheduleWindow : Window
    {

        public SchedulerDeleteScheduleWindow()
        {
            InitializeComponent();

            // Owner is set so that CenterOwner places the dialog over the main window.
            this.ShowInTaskbar = true;
            this.Owner = Application.Current.MainWindow;

            // Sizes the dialog to 300x246 at a 1024x832 main window and scales it in proportion
            // from there.
            Width = ((MainWindow)Application.Current.MainWindow).Width * 300 / 1024f;
            Height = ((MainWindow)Application.Current.MainWindow).Height * 246 / 832f;
        }


        /// <summary>
        /// Drag Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_ModifySchedule_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, and MouseDown also fires for other
            // buttons, so the exception is ignored.
            try
            {
                this.DragMove();
            }
            catch
            {
                // Do Nothing
            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Tag carries the result to the caller: null for the X button, "Cancel", "Occurrence"
            // or "Series". Callers compare these exact strings.
            Tag = null;
            this.Close();
        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Tag = "Cancel";
            this.Close();
        }

        /// <summary>
        /// Marks the choice to delete only the selected occurrence and closes the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Button_DeleteOccurrence_Click(object sender, RoutedEventArgs e)
        {
            Tag = "Occurrence";
            this.Close();
        }

        /// <summary>
        /// Marks the choice to delete the whole series and closes the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_DeleteSeries_Click(object sender, RoutedEventArgs e)
        {
            Tag = "Series";
            this.Close();
        }
    }
}
