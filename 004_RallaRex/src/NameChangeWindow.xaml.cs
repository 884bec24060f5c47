/*
 * Edits one name for a caller. The caller sets TitleText, NameText and performNameUpdate, then
 * calls UpdateFormValues with the index of the name. OK, by button or Return key, checks the text
 * and, if it passes, hands the index and text to performNameUpdate and closes the window. Exit
 * closes without calling it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;


namespace RallaRex
{
    /// <summary>
    /// Interaction logic for NameChangeWindow.xaml
    /// </summary>
    public partial class NameChangeWindow : Window
    {       
        public int NameIndex = 0;
        public string TitleText = "";
        public string NameText = "";
        
        /// <summary>
        /// Must be set before OK is accepted, because a null delegate throws NullReferenceException
        /// when invoked.
        /// </summary>
        public Action<int, string> performNameUpdate { get; internal set; }

        public NameChangeWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads TitleText and NameText at this point, so they must be set before the call.
        /// </summary>
        public void UpdateFormValues(int index)
        {
            label_Title.Content = TitleText;
            textbox_name.Text = NameText;
            NameIndex = index;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {

            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Validate name input
            if (textbox_name.Text.Contains(',') || !isAsciiPrintable(textbox_name.Text))
            {
                // Error
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Name must be alphanumeric and not contain commas", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // An empty name passes the checks and is sent as is.
            performNameUpdate(NameIndex, textbox_name.Text);
            Close();
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Routes Return through the OK button's click, so keyboard and mouse go through
                // the same checks.
                button_OK.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Null is rejected; an empty string has no characters to fail, so it returns true.
        /// </summary>
        bool isAsciiPrintable(string str)
        {
            if (str == null)
            {
                return false;
            }

            int len = str.Length;

            for (int index = 0; index < len; index++)
            {
                if (!isAsciiPrintable(str[index]))
                {
                    return false;
                }
            }

            return true;
        }

        bool isAsciiPrintable(char ch)
        {
            // Accepts 32 (space) up to 126 ('~'); tabs, newlines and all non-ASCII characters
            // fail.
            return ch >= 32 && ch < 127;
        }
    }
}
