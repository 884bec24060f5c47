using System.Windows;

namespace RallaRex
{
    /// <summary>
    /// Shows the command traffic MainWindowHelper.Helper_LogText hands over: "[T..]" lines are
    /// sent, "[R..]" lines received.
    /// </summary>
    public partial class SerialLogPopupWindow : Window
    {
        public SerialLogPopupWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends one message. While filter 1 is on (set during bulk configuration loads), the
        /// received lines are left out so only the sent commands are listed.
        /// </summary>
        public void SerialLog_PrintMessage(string message)
        {
            if (checkBox_Filter1.IsChecked == true && message.Contains("[R"))
                return;
            textBox_SerialLog.AppendText(message);
            textBox_SerialLog.ScrollToEnd();
        }

        public void SerialLog_SetFilter1Enable(bool enable)
        {
            checkBox_Filter1.IsChecked = enable;
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
