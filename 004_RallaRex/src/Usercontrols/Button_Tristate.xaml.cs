/*
 * Shows a button in one of three colour styles (green, blue or grey), each taken from the
 * control's own resources by key. The stored state in gButton_state is read back from the applied
 * Style, both by GetButtonState and by the click handler. Each click cycles Grey to Green to Blue
 * and back to Grey.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex.Usercontrols
{
    public partial class Button_Tristate : UserControl
    {
        public string data = string.Empty;
        public Button_TristateEnum gButton_state;

        public Button_Tristate()
        {
            InitializeComponent();
            // With the control as its own DataContext, bindings in its XAML resolve against its
            // public members.
            this.DataContext = this;
        }

        /// <summary>
        /// Maps two flags to a state: true/true gives Green, true/false gives Blue, and state1
        /// false gives Grey whatever state2 is. The enum overload then applies the matching style.
        /// </summary>
        public void SetButtonState(bool state1, bool state2)
        {
            if(state1 == true && state2 == true)
            {
                this.gButton_state = Button_TristateEnum.Green;
            }
            if(state1 == true && state2 == false)
            {
                this.gButton_state = Button_TristateEnum.Blue;
            }
            if(state1 == false)
            {
                this.gButton_state = Button_TristateEnum.Grey;
            }
            SetButtonState(this.gButton_state);
        }

        /// <summary>
        /// Stores the state and swaps in the style looked up in this.Resources; any value other
        /// than Green or Blue gets the grey style.
        /// </summary>
        public void SetButtonState(Button_TristateEnum state)
        {
            this.gButton_state = state;
            switch(this.gButton_state)
            {
                case Button_TristateEnum.Green:
                    Button_TristateControl.Style = (Style)this.Resources["ButtonStateGreen"];
                    break;
                case Button_TristateEnum.Blue:
                    Button_TristateControl.Style = (Style)this.Resources["ButtonStateBlue"];
                    break;
                case Button_TristateEnum.Grey:
                default:
                    Button_TristateControl.Style = (Style)this.Resources["ButtonStateGrey"];
                    break;
            }
        }

        public void SetButtonText(String text)
        {
            Button_TristateControl.Content = text;
        }

        /// <summary>
        /// Compares the button's Style reference with the resource styles, so any style other than
        /// the green or blue one reports Grey.
        /// </summary>
        public Button_TristateEnum GetButtonState()
        {
            if(Button_TristateControl.Style == (Style)this.Resources["ButtonStateGreen"])
            {
                this.gButton_state = Button_TristateEnum.Green;
            }
            else if(Button_TristateControl.Style == (Style)this.Resources["ButtonStateBlue"])
            {
                this.gButton_state = Button_TristateEnum.Blue;
            }
            else
            {
                this.gButton_state = Button_TristateEnum.Grey;
            }
            return this.gButton_state;
        }

        private void Button_TristateControl_Click(object sender, RoutedEventArgs e)
        {
            // Unlike GetButtonState there is no final else, so a style matching none of the three
            // keeps the stored state as the start of the cycle.
            System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
            
            if (button.Style == (Style)this.Resources["ButtonStateGreen"])
            {
                this.gButton_state = Button_TristateEnum.Green;
            }
            else if (button.Style == (Style)this.Resources["ButtonStateBlue"])
            {
                this.gButton_state = Button_TristateEnum.Blue;
            }
            else if (button.Style == (Style)this.Resources["ButtonStateGrey"])
            {
                this.gButton_state = Button_TristateEnum.Grey;
            }

            // Advances one step of the cycle: Grey becomes Green, Green becomes Blue, and Blue
            // becomes Grey.
            switch (this.gButton_state)
            {
                case Button_TristateEnum.Grey:
                    this.gButton_state = Button_TristateEnum.Green;
                    break;
                case Button_TristateEnum.Blue:
                    this.gButton_state = Button_TristateEnum.Grey;
                    break;
                case Button_TristateEnum.Green:
                    this.gButton_state = Button_TristateEnum.Blue;
                    break;
                default:
                    this.gButton_state = Button_TristateEnum.Grey;
                    break;
            }
            
            SetButtonState(this.gButton_state);
        }
    }
}
