/*
 * Shows a troubleshooting window sized in proportion to the main window and dragged by its top
 * banner. It can close itself or open the Windows Device Manager through the shell.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Connection troubleshooting window
    /// </summary>
    public partial class ConnectionHelpWindow : Window
    {
        public ConnectionHelpWindow()
        {
            InitializeComponent();

            // Scales from the main window's current size: a 1024x832 main window gives 550x480.
            // The cast throws if the application's main window is not a MainWindow.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 550 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 480 / 832;
        }


        // Window Functions ---------------------------------------
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Drag the window by clicking on the top banner
            try
            {
                // DragMove throws InvalidOperationException unless the left mouse button is down,
                // and the empty catch ignores that.
                this.DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// UseShellExecute must be true so the .msc file opens through its registered handler
        /// instead of being started as an executable.
        /// </summary>
        private void Button_DeviceManager_Click(object sender, RoutedEventArgs e)
        {
            // Open Device Manager in Windows
            Process.Start(new ProcessStartInfo("devmgmt.msc") { UseShellExecute = true });
        }
    }
}
