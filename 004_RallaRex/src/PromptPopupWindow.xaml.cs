/*
 * A reusable modal choice dialog. The caller sets TitleText, PromptText, the button type and
 * optional callbacks, then calls UpdateFormValues to copy them into the controls. The positive and
 * negative buttons run their callback, if any, while the window is still open, then set
 * DialogResult and close. The exit button closes with a false result without running either
 * callback. Clicking the developer-mode element toggles extra text under the prompt.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    public partial class PromptPopupWindow : Window
    {
        /// <summary>
        /// Internal setters mean only code in this assembly can assign the callbacks. When a
        /// callback is null, its button just sets the result and closes.
        /// </summary>
        public Action performPositiveAction { get; internal set; }
        public Action performNegativeAction { get; internal set; }
        public bool Flag_ShowAdditionalInformation;
        public PromptPopupWindowButtonEnum PromptPopupWindowButtonType;

        /// <summary>
        /// These strings reach the controls only through UpdateFormValues, so later changes appear
        /// only after calling it again.
        /// </summary>
        public string TitleText = "";
        public string PromptText = "";
        public string AdditionalInformation = "";

        public PromptPopupWindow()
        {
            InitializeComponent();
        }

        public void UpdateFormValues()
        {
            label_Title.Content = TitleText;
            textBlock_Prompt.Text = PromptText;

            // Any enum value without its own case falls to the default Yes/No labels.
            switch (PromptPopupWindowButtonType)
            {
                case PromptPopupWindowButtonEnum.YesNo:
                    button_Positive.Content = "Yes";
                    button_Negative.Content = "No";
                    break;
                case PromptPopupWindowButtonEnum.OKCancel:
                    button_Positive.Content = "OK";
                    button_Negative.Content = "Cancel";
                    break;
                case PromptPopupWindowButtonEnum.SaveCurrentSaveAll:
                    button_Positive.Content = "Save Current";
                    button_Negative.Content = "Save All";
                    break;
                case PromptPopupWindowButtonEnum.ContinueCancel:
                    button_Positive.Content = "Continue";
                    button_Negative.Content = "Cancel";
                    break;
                case PromptPopupWindowButtonEnum.UpdateCancel:
                    button_Positive.Content = "Update";
                    button_Negative.Content = "Cancel";
                    break;
                case PromptPopupWindowButtonEnum.ContinueSettings:
                    button_Positive.Content = "Continue";
                    button_Negative.Content = "Settings";
                    break;
                case PromptPopupWindowButtonEnum.NetworkUSB:
                    button_Positive.Content = "Via Network";
                    button_Negative.Content = "Via USB";
                    break;
                default:
                    button_Positive.Content = "Yes";
                    button_Negative.Content = "No";
                    break;

            }
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try { this.DragMove(); }
            catch { }
        }

        /// <summary>
        /// Gives a negative result like the negative button, but without running
        /// performNegativeAction.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        /// <summary>
        /// WPF allows setting DialogResult only on a window opened with ShowDialog and throws
        /// otherwise.
        /// </summary>
        private void Button_Positive_Click(object sender, RoutedEventArgs e)
        {
            if (performPositiveAction != null) { performPositiveAction(); }
            this.DialogResult = true;
            this.Close();
        }

        private void Button_Negative_Click(object sender, RoutedEventArgs e)
        {
            if (performNegativeAction != null) { performNegativeAction(); }
            this.DialogResult = false;
            this.Close();
        }

        private void DeveloperMode_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The flag starts false, so the first click shows AdditionalInformation after a blank
            // line, and the next click restores the plain prompt.
            Flag_ShowAdditionalInformation = !Flag_ShowAdditionalInformation;
            if (Flag_ShowAdditionalInformation)
            {
                textBlock_Prompt.Text = PromptText + "\n\n" + AdditionalInformation;
            }
            else
            {
                textBlock_Prompt.Text = PromptText;
            }
        }
    }
}
