/*
 * Provides a command console that sends typed text through the main window to the MCU and logs
 * each command and its reply in a rich text box. Both the Send button and the Return key go
 * through SendMessage. In offline mode SendMessage only echoes the command, and in either mode it
 * then refreshes all open windows. The window opens at a size proportional to the main window and
 * keeps a 500:768 aspect ratio when resized.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;


namespace RallaRex
{
    /// <summary>
    /// Developer window
    /// </summary>
    public partial class DeveloperWindow : Window
    {
        public DeveloperWindow()
        {
            InitializeComponent();

            // A 1024x832 main window gives a 500x768 developer window, which matches the aspect
            // ratio the resize handler enforces.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 500 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 768 / 832;

            this.SizeChanged += DeveloperWindow_Resize;
        }


        // reply_print for the Protocol Window
        public void DeveloperWindow_PrintMessage(string message)
        {
            // Empty messages, such as an empty reply, add nothing to the log.
            if (message.Length > 0)
            {
                // An empty range at ContentEnd inserts the new text after all existing log
                // content, so only the new text is coloured.
                TextRange TR = new TextRange(textbox_log.Document.ContentEnd, textbox_log.Document.ContentEnd);

                // Lines starting with "reply" are red and end in "\n". All other lines are blue
                // and end in "\r".
                if (message.StartsWith("reply"))
                {
                    TR.Text = message + "\n";

                    // Invert Red/Blue for replies up in ZONEMIX 4
                    TR.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Red);
                }
                else
                {
                    TR.Text = message + "\r";
                    TR.ApplyPropertyValue(TextElement.ForegroundProperty, Brushes.Blue);
                }

                textbox_log.ScrollToEnd();
            }
        }

        private void DeveloperWindow_Resize(object sender, SizeChangedEventArgs e)
        {
            // Constrain aspect ratio
            if (e.NewSize.Height < e.NewSize.Width)
            {
                // When height is below width, width follows height: at 700x600 the width becomes
                // 600*500/768 = 390.6. That change raises SizeChanged again, and the else branch
                // recomputes height = 390.6*768/500 = 600, so nothing changes further.
                this.Width = (e.NewSize.Height * 500 / 768);
            }
            else
            {
                // Otherwise height follows width, so a width of 400 gives a height of 614.4.
                this.Height = (e.NewSize.Width * 768 / 500);
            }
        }


        // Window Functions ---------------------------------------
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Drag the window by clicking on the top banner
            try
            {
                this.DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        // Send Button Click
        private void Button_send_Click(object sender, RoutedEventArgs e)
        {
            // The Send button skips an empty command, but the Return key path sends it anyway.
            if (textbox_command.Text.Length > 0)
                SendMessage(textbox_command.Text);
        }

        // Clear Button Click
        private void Button_clear_Click(object sender, RoutedEventArgs e)
        {
            textbox_log.Document.Blocks.Clear();
        }

        // Simple First Focus Test//
        public void First_Focus_Event(object sender, RoutedEventArgs e)
        {
            // Runs only on the first focus because the handler unsubscribes itself, so text typed
            // later is not cleared on refocus.
            textbox_command.Text = "";
            textbox_command.Foreground = new SolidColorBrush(Colors.Black);
            textbox_command.GotFocus -= First_Focus_Event;
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SendMessage(textbox_command.Text);
                // The Return key is marked handled so the text box does not process it further.
                // The command text stays in the box after sending.
                e.Handled = true;
            }
        }

        private void SendMessage(string message)
        {
            string reply;

            // In offline mode nothing reaches the MCU, and the command is only echoed to the log.
            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag == false)
            {
                // Send the string to the MCU
                reply = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ReturnSingleLineReply(message);

                // Both lines are logged after the call returns. The reply is shown in red only if
                // it begins with "reply".
                DeveloperWindow_PrintMessage(message);
                DeveloperWindow_PrintMessage(reply);
            }
            else
            {
                DeveloperWindow_PrintMessage(message);
            }

            ((MainWindow)Application.Current.MainWindow).UpdateAllOpenWindows();
        }
    }
}
