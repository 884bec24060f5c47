using System.Windows;
using RallaRex.Helpers;

namespace RallaRex
{
    /// <summary>
    /// Help on the logic inputs and outputs, shown before the window opens while the GPIO prompt
    /// flag is set, and from the window's help button.
    /// </summary>
    public partial class LogicInputsOutputsHelpPopupWindow : Window
    {
        public LogicInputsOutputsHelpPopupWindow()
        {
            InitializeComponent();
        }

        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try { this.DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        public void HideCheckBox()
        {
            CheckBox_ShowInfoPrompt.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// A ticked box turns the GPIO help prompt off, an unticked one back on.
        /// </summary>
        private void CheckBox_ShowInfoPrompt_Checked(object sender, RoutedEventArgs e)
        {
            Helper_LocalConfigurationHandler.Set_FlagPromptGPIOInfoWindow(CheckBox_ShowInfoPrompt.IsChecked != true);
        }
    }
}
