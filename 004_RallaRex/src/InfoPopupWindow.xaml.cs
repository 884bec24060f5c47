/*
 * Shows a movable log window, owned by the main window and sized from it, that appends colored
 * messages to a rich text box. Printing a message disables all windows through MainWindow's
 * helper. Both the Exit button and the Closing event re-enable them, so the main window must be a
 * MainWindow while this window is in use.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for InfoPopupWindow.xaml
    /// </summary>
    public partial class InfoPopupWindow : Window
    {
        public string TitleText = "";

        
        public InfoPopupWindow()
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            this.Owner = Application.Current.MainWindow;
            // Scales against a 1024 by 832 reference: a 1024 by 832 main window gives 500 by 450,
            // and a 2048 by 1664 one gives 1000 by 900.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 500 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 450 / 832;
            this.button_closeWindow.Visibility = Visibility.Visible;
            this.button_Exit.Visibility = Visibility.Visible;
        }

        public void UpdateFormValues()
        {
            label_Title.Content = TitleText;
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
            ((MainWindow)Application.Current.MainWindow).Helper_SetAllWindowsToEnabled();
            Close();
        }


        public void InfoWindow_PrintMessage(string message)
        {
            ((MainWindow)Application.Current.MainWindow).Helper_SetAllWindowsToDisabled();
            // An empty message still disables the windows above but appends nothing.
            if (message.Length > 0)
            {
                // The range is empty and sits at the document end, so setting Text inserts there
                // and the color applies only to the new text.
                var guide = new TextRange(textbox_info.Document.ContentEnd, textbox_info.Document.ContentEnd);
                // The match is case-insensitive, so "Error" or "ERROR" also turns the line red.
                if (message.ToLower().Contains("error"))
                {
                    guide.Text = message + "\n";
                    guide.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);

                }    
                else
                {
                    guide.Text = message + "\r";
                    guide.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Black);
                }
                // AUTO SCROLL
                textbox_info.ScrollToEnd();
            }
        }

        /// <summary>
        /// Collapsed removes the buttons from layout, unlike the disable methods below, which keep
        /// them visible.
        /// </summary>
        public void InfoWindow_HideButtons()
        {
            this.button_closeWindow.Visibility = Visibility.Collapsed;
            this.button_Exit.Visibility = Visibility.Collapsed;
        }

        public void InfoWindow_DisableCloseButton()
        {
            this.button_closeWindow.IsEnabled = false;
            this.button_Exit.IsEnabled = false;
        }

        public void InfoWindow_EnableCloseButton()
        {
            this.button_closeWindow.IsEnabled = true;
            this.button_Exit.IsEnabled = true;
        }

        /// <summary>
        /// Runs on every close, including the Close from Button_Exit, so the windows are re-enabled
        /// however this window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).Helper_SetAllWindowsToEnabled();
        }
    }
}
