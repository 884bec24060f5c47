/*
 * Shows a movable confirmation popup. Callers set the title, prompt, extra text, button kind and
 * optional action, then call UpdateFormValues to copy them onto the controls. Confirm runs the
 * action and then closes; Exit only closes.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for AlertPopupWindow.xaml
    /// </summary>
    public partial class AlertPopupWindow : Window
    {
        /// <summary>
        /// Settable only inside this assembly. It may stay null, in which case Confirm only closes
        /// the window.
        /// </summary>
        public Action performAction { get; internal set; }
        public string TitleText = "";
        public string PromptText = "";
        public string AdditionalInformation = "";

        public AlertPopupWindow()
        {
            InitializeComponent();
        }

        public void UpdateFormValues()
        {
            label_Title.Content = TitleText;
            textBlock_Prompt.Text = PromptText;
            // The button caption is the enum member's name, for example OK.
            button_Confirm.Content = PromptAlertWindowButton.ToString();
        }



        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the primary mouse button is down, so the empty catch
                // ignores such clicks.
                DragMove();
            }
            catch { }
        }
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Confirm_Click(object sender, RoutedEventArgs e)
        {
            performAction?.Invoke();
            Close();
        }

        public bool Flag_ShowAdditionalInformation = false;
        public PromptAlertWindowButtonEnum PromptAlertWindowButton = PromptAlertWindowButtonEnum.OK;
        private void DeveloperMode_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Each click flips between the plain prompt and the prompt followed by a blank line
            // and AdditionalInformation.
            Flag_ShowAdditionalInformation = !Flag_ShowAdditionalInformation;
            if (Flag_ShowAdditionalInformation)
                textBlock_Prompt.Text = PromptText + "\n\n" + AdditionalInformation;
            else
                textBlock_Prompt.Text = PromptText;
        }
    }
}
