using System;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for WaitingWindow.xaml
    /// </summary>
    public partial class WaitingWindow : Window
    {
        public WaitingWindow()
        {
            InitializeComponent();
            // Size scales with the main window: 300 x 160 per 1024 x 832. The cast requires the
            // main window to be a MainWindow.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 300.0 / 1024.0;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 160.0 / 832.0;
        }

        // Drag the window by dragging the top banner.
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch (Exception) { }
        }
        // The Cancel button was pushed, so close the window.  Although the window is closed when a socket
        // has been connected, this is to cancel the user input waiting for the message.
        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // The button is hidden before closing so it cannot be clicked a second time while the
            // close is being handled.
            this.button_Cancel.Visibility = System.Windows.Visibility.Collapsed;
            Close();
        }
    }
}
