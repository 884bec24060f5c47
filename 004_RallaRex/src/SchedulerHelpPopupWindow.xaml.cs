/*
 * Displays a movable scheduler help popup titled from TitleText once the caller has run
 * UpdateFormValues. Both of its buttons simply close it. Its checkbox saves the scheduler info
 * prompt flag to local configuration as the opposite of the box's state.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using DevComponents.WpfEditors;
using System.Windows.Markup.Localizer;
using RallaRex.Helpers;

namespace RallaRex
{
    public partial class SchedulerHelpPopupWindow : Window
    {
        //=========================================================================
        // Internal attributes
        //=========================================================================
        public Action performAction { get; internal set; } = null;
        public PromptAlertWindowButtonEnum PromptAlertWindowButton;
        public string TitleText = "";
        public string PromptText = "";
        public string AdditionalInformation = "";
        public bool Flag_ShowAdditionalInformation = false;

        //=========================================================================
        // Class constructor
        //=========================================================================
        public SchedulerHelpPopupWindow()
        {
            // Creates the XAML-defined controls; label_Title and CheckBox_ShowInfoPrompt exist
            // only after this call.
            InitializeComponent();
        }

        //=========================================================================
        // Copy command pointers values to form's command pointers
        //=========================================================================
        public void UpdateFormValues()
        {
            // Update the values of compenents
            label_Title.Content = TitleText;
        }

        //=========================================================================
        // Control Button Events
        //=========================================================================
        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Dragging from the banner moves the window. The exception DragMove raises when the
            // left button is not held is caught and ignored, so other clicks are harmless.
            try { this.DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Confirm and Exit both end the same way, by closing the window with no further action.
        /// </summary>
        private void Button_Confirm_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void ShowCheckBox()
        {
            CheckBox_ShowInfoPrompt.Visibility = Visibility.Visible;
        }

        public void HideCheckBox()
        {
            // Hidden, unlike Collapsed, leaves the checkbox's space reserved in the layout.
            CheckBox_ShowInfoPrompt.Visibility = Visibility.Hidden;
        }

        private void CheckBox_ShowInfoPrompt_Checked( object sender, RoutedEventArgs e )
        {
            if ((bool)(sender as System.Windows.Controls.CheckBox).IsChecked)
            {
                // Ticking the box saves false and clearing it saves true, so the saved flag is
                // always the opposite of IsChecked.
                Helper_LocalConfigurationHandler.Set_FlagPromptSchedulerInfoWindow(false);
            }
            else
            {
                Helper_LocalConfigurationHandler.Set_FlagPromptSchedulerInfoWindow(true);
            }
            
            
        }
    }
}
