using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for ZoneMixModelSelectorWindow.xaml
    /// </summary>
    public partial class ZoneMixModelSelectorWindow : Window
    {
        public Action performRightAction { get; internal set; }
        public Action performLeftAction { get; internal set; }
        public string TitleText = "";
        public string PromptText = "";
        public string LeftText = "";
        public string RightText = "";
        private ConnectionWindow ConnectionSubWindow;


        public ZoneMixModelSelectorWindow()
        {
            InitializeComponent();
            // Keeps the selector above the main window and other windows.
            this.Topmost = true;
        }

        public void UpdateFormValues()
        {

        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch { }
        }
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Close does not end this handler, so the lines below still run. Dismissing with X
            // shows again the main window's own ConnectionWindow, which hid itself on opening
            // this selector.
            Close();
            this.ConnectionSubWindow = ((MainWindow)Application.Current.MainWindow).GetConnectionWindow();

            // attatch sub window to the same parents as the message box window
            this.ConnectionSubWindow.Owner = Application.Current.MainWindow;
            this.ConnectionSubWindow.ShowInTaskbar = true;
            this.ConnectionSubWindow.Show();
            this.ConnectionSubWindow.Activate();
        }

        private void Button_Right_Click(object sender, RoutedEventArgs e)
        {
            // performRightAction is required and throws if unset. The left action is optional.
            performRightAction();
            Close();
        }

        private void Button_Left_Click(object sender, RoutedEventArgs e)
        {
            // A null left action just closes the dialog.
            if (performLeftAction != null)
                performLeftAction();

            Close();
        }
    }
}
