using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for WPBTSerialNumberWindow.xaml
    /// </summary>
    public partial class WPBTSerialNumberWindow : Window
    {
        public Action<String> performPositiveAction { get; internal set; }
        public string TitleText = "";
        public string PromptText = "";
        public string NegativeText = "";
        public string PositiveText = "";


        public WPBTSerialNumberWindow()
        {
            InitializeComponent();
            this.button_Positive.IsEnabled = false;
        }

        public void UpdateFormValues()
        {
            
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch { }
        }
        
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            serial_textbox.Text = "";
            this.DialogResult = false;
            Close();
        }

        private void Button_Positive_Click(object sender, RoutedEventArgs e)
        {
            // performPositiveAction must be assigned before the button can be clicked, or this
            // call throws. DialogResult is not set on this path.
            performPositiveAction(serial_textbox.Text);
            Close();
        }


        // ensures that the user inputs the serial number correctly
        private void serial_textbox_validation(object sender, TextCompositionEventArgs e)
        {
            // regex matches any non-digit and regex2 any non-letter. Both test e.Text, not the
            // lowercased copy.
            Regex regex = new Regex("[^0-9]+");
            Regex regex2 = new Regex("[^a-zA-Z]");

            string input = e.Text.ToLower();

            // The textbox does not yet include this keystroke, so every length check below sees
            // the text as it was before the keystroke.
            if (serial_textbox.Text.Length < 7)
                this.button_Positive.IsEnabled = false;

            // makes sure serial number start with E or F
            if (serial_textbox.Text.Length == 0)
            {
                // The first character must be e or f, in either case.
                if (!(input.Contains("e") | input.Contains("f")))
                {
                    e.Handled = true;
                    return;
                }
            }
            // makes sure the following letters match the intended device
            else if(serial_textbox.Text.Length == 1)
            {
                // "EWI5010"
                if (serial_textbox.Text.ToLower() == "e" && !input.Contains("w"))
                    e.Handled = true;
                // "FRI5010"
                if (serial_textbox.Text.ToLower() == "f" && !input.Contains("r"))
                {
                    e.Handled = true;
                    return;
                }
            }
            // makes sure the following character is a letter
            else if(serial_textbox.Text.Length == 2)
            {
                // The third character must be a letter.
                e.Handled = regex2.IsMatch(e.Text);
                return;
            }
            // any input after is strictly numerical 
            else
            {
                // From the fourth character on, only digits are accepted. The button lights up
                // when a key arrives while the text already holds 7 characters.
                e.Handled = regex.IsMatch(e.Text);
                if(serial_textbox.Text.Length == 7)
                    this.button_Positive.IsEnabled = true;
            }
        }

        private void serial_textbox_check(object sender, KeyEventArgs e)
        {
            // Runs after each key release. With fewer than 7 characters the button is disabled;
            // from 7 on it is enabled.
            this.button_Positive.IsEnabled = serial_textbox.Text.Length >= 7;
        }
    }
}
