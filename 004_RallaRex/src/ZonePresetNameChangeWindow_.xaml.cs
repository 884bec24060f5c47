/*
 * Lets the user rename a preset belonging to an output. A caller sets TitleText and NameText,
 * calls UpdateFormValues with the output and preset indices, and assigns performNameUpdate.
 * Pressing OK, or Return in the text box, checks the name and shows an alert if it contains a
 * comma or any character outside printable ASCII. A name that passes is handed to
 * performNameUpdate along with both indices, and the window closes. Exit closes the window without
 * calling performNameUpdate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for ZonePresetNameChangeWindow.xaml
    /// </summary>
    public partial class ZonePresetNameChangeWindow : Window
    {
        /// <summary>
        /// Stored by UpdateFormValues and passed back unchanged to performNameUpdate.
        /// </summary>
        public int outputIndex;
        public int presetIndex;


        /// <summary>
        /// Called as (outputIndex, presetIndex, newName) with no null check, so it must be assigned
        /// before OK is clicked.
        /// </summary>
        public Action<int, int, string> performNameUpdate { get; internal set; }

        public string TitleText = "";
        public string NameText = "";
        

        public ZonePresetNameChangeWindow()
        {
            InitializeComponent();
        }

        public void UpdateFormValues(int _outputIndex, int _presetIndex)
        {
            // TitleText and NameText must be set before this call, because changing them later
            // does not update the controls.
            label_Title.Content = TitleText;
            textbox_name.Text = NameText;

            // Update our global
            outputIndex = _outputIndex;
            presetIndex = _presetIndex;
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// Exits window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // For example, "Zone 1" passes, while "A,B" or "Café" fails. An empty name passes
            // because the character loop never runs.
            if (textbox_name.Text.Contains(',') || !this.isAsciiPrintable(textbox_name.Text))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Name must be alphanumeric and not contain commas", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }
            else
            {
                performNameUpdate(outputIndex, presetIndex, textbox_name.Text);
                Close();
            }
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Raising ClickEvent sends Return through the same check as clicking OK. Setting
                // Handled stops the key from being processed further.
                button_OK.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                e.Handled = true;
            }
        }

        private bool isAsciiPrintable(string str)
        {
            if (str == null)
            {
                return false;
            }

            int len = str.Length;
            for (int i = 0; i < len; ++i)
            {
                if (!isAsciiPrintable(str[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private bool isAsciiPrintable(char ch)
        {
            // Codes 32 to 126 cover space through tilde, so tabs, other control characters and all
            // non-ASCII characters are rejected.
            return ch >= 32 && ch < 127;
        }

    }
}
