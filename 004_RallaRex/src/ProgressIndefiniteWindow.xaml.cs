using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for ProgressIndefiniteWindow.xaml
    /// </summary>
    public partial class ProgressIndefiniteWindow : Window
    {
        public ProgressIndefiniteWindow()
        {
            InitializeComponent();

            // Scales the 300x200 design size by the main window's size against a 1024x832
            // reference, so a 2048x1664 main window gives 600x400. The cast throws if the main
            // window is not a MainWindow.
            Width = ((MainWindow)Application.Current.MainWindow).Width * 300/1024f;
            Height = ((MainWindow)Application.Current.MainWindow).Height * 200/832f;
        }


        /// <summary>
        /// Moves window when mouse clicked down on top banner. Allows the user to move window anywhere on the screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
        public void ProgressIndefiniteWindow_SetTitle(string title)
        {
            label_Title.Content = title;
        }
    }
}
