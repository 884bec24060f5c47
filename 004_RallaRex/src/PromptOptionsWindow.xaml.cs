using System;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    public partial class PromptOptionsWindow : Window
    {
        // Delegate declarations.  These are overwritten by the object instantiating this class
        public Action performLeftAction { get; internal set; }
        public Action performRightAction { get; internal set; }
        public PromptOptionsWindowButtonResultEnum PromptResult { get; private set; }

        // User Configurable values
        public String TitleText = "";
        public String PromptText = "";
        public String AdditionalInformation = "";
        public Boolean Flag_ShowAdditionalInformation;
        public PromptOptionsWindowButtonEnum PromptOptionsWindowButtonEnum;

        public PromptOptionsWindow()
        {
            InitializeComponent();
        }

        // Populate text fields on the window
        public void UpdateFormValues()
        {
            label_Title.Content = TitleText;
            textBlock_Prompt.Text = PromptText;

            // Set the Left and Right button captions according to the enumeration passed in
            if (PromptOptionsWindowButtonEnum == PromptOptionsWindowButtonEnum.RetrieveRemove)
            {
                this.button_Left.Content = "Attempt Retrieve and Recover";
                this.button_Right.Content = "Remove All and Recover";
            }
            else if (PromptOptionsWindowButtonEnum == PromptOptionsWindowButtonEnum.NetworkUSB)
            {
                this.button_Left.Content = "Via Network";
                this.button_Right.Content = "Via USB";
            }
            else
            {
                this.button_Left.Content = "Yes";
                this.button_Right.Content = "No";
            }
        }

        //  <Top banner>
        // Drag the window by dragging the top banner.
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch (Exception) { }
        }

        // Close button clicked
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // The window is closed without setting DialogResult. A modal caller can tell this
            // apart from the two buttons through PromptResult being CANCEL.
            PromptResult = PromptOptionsWindowButtonResultEnum.CANCEL;
            Close();
        }

        // </Top banner> & <Content>


        // "Left" Button clicked
        private void Button_Left_Click(object sender, RoutedEventArgs e)
        {
            // Call the appliction-supplied 'left' action (if there was one)
            if (performLeftAction != null)
            {
                // The action runs before the result is recorded. If it throws, PromptResult and
                // DialogResult stay unset.
                performLeftAction.Invoke();
            }
            PromptResult = PromptOptionsWindowButtonResultEnum.LEFT;
            // Setting DialogResult closes the window, but only when it was opened with ShowDialog.
            // Otherwise it throws.
            this.DialogResult = true;
        }
        // "Right" Button clicked
        private void Button_Right_Click(object sender, RoutedEventArgs e)
        {
            // Call the appliction-supplied 'right' action (if there was one)
            if (performRightAction != null)
            {
                performRightAction.Invoke();
            }
            PromptResult = PromptOptionsWindowButtonResultEnum.RIGHT;
            // False here means the right button was chosen, not a cancel. Callers needing to tell
            // Right apart from Exit must read PromptResult.
            this.DialogResult = false;
        }

        // Toggle showing the additional information below the prompt text.
        private void DeveloperMode_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the symbol image toggles the extra detail. The prompt text is rebuilt from
            // PromptText each time, so repeated toggles never stack the detail.
            this.Flag_ShowAdditionalInformation = !(this.Flag_ShowAdditionalInformation);

            if (this.Flag_ShowAdditionalInformation == true)
            {
                this.textBlock_Prompt.Text = PromptText + "\n\n" + AdditionalInformation;
            }
            else
            {
                this.textBlock_Prompt.Text = PromptText;
            }
        }
    }
}
