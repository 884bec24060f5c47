/*
 * Collects one line of text from the user and returns it through performAction. The caller sets
 * TitleText, CaptionText, Length and textInputValidatorEnum, optionally InputValidatorText and
 * IllegalCharactersStarts, then calls UpdateFormValues, which fills the labels, caps the text box
 * length and focuses it. OK, or Enter in the text box, first checks the banned prefix and then the
 * chosen validator. Only passing AsciiPrintable or AlphaNumeric input is handed to performAction
 * before the window closes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using RallaRex.Helpers;

namespace RallaRex
{
    public partial class TextInputWindow : Window
    {
        //=========================================================================
        // User customizable attributes
        //=========================================================================
        public Action<string> performAction { get; internal set; } = null;
        public string TitleText = "";
        public string CaptionText = "";
        public string InputValidatorText = "";

        public string Data = "";
        /// <summary>
        /// The maximum entry length, used both as the text box MaxLength and in the hint text.
        /// </summary>
        public int Length = 20;
        /// <summary>
        /// A prefix the entry may not start with; the empty default turns the check off.
        /// </summary>
        public string IllegalCharactersStarts = "";
        public TextInputValidatorEnum textInputValidatorEnum = TextInputValidatorEnum.AlphaNumeric;

        //=========================================================================
        // Class constructor
        //=========================================================================
        public TextInputWindow()
        {
            InitializeComponent();
        }

        //=========================================================================
        // Copy command pointers values to form's command pointers
        //=========================================================================
        public void UpdateFormValues()
        {
            // Update the values of compenents
            if (TitleText != "")
                label_Title.Content = TitleText;

            if (CaptionText != "")
                textBlock_Caption.Content = CaptionText;

            // MaxLength stops typing past Length characters, for example past 20 with the default.
            textbox_Value.MaxLength = Length;

            if (textbox_Value.Text.Length > Length)
                textbox_Value.Text.Substring(0, Length - 1);

            // The hint wording follows the validator kind: Length 20 with AlphaNumeric gives
            // "Maximum of 20 alphanumeric characters". Any kind other than the first three gets
            // the numbers-only wording.
            if (textInputValidatorEnum == TextInputValidatorEnum.AlphaNumeric)
                label_InputValidator.Content = string.Format("Maximum of {0} alphanumeric characters", Length);
            else if (textInputValidatorEnum == TextInputValidatorEnum.AsciiPrintable)
                label_InputValidator.Content = string.Format("Maximum of {0} characters", Length);
            else if (textInputValidatorEnum == TextInputValidatorEnum.Alphabets)
                label_InputValidator.Content = string.Format("Maximum of {0} alphabet characters only", Length);
            else
                label_InputValidator.Content = string.Format("Maximum of {0} numbers only", Length);

            // A non-empty InputValidatorText replaces the generated hint entirely.
            if (InputValidatorText != "")
                label_InputValidator.Content = InputValidatorText;

            // Focusing the box lets the user start typing at once.
            textbox_Value.Focus();
        }

        //=========================================================================
        // Control Button Events
        //=========================================================================
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try { this.DragMove(); }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Only the start of the text is tested: with "#" as the prefix, "#abc" is refused
            // while "a#bc" goes on to the validator.
            if (IllegalCharactersStarts != string.Empty && textbox_Value.Text.StartsWith(IllegalCharactersStarts))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Entry cannot contains " + IllegalCharactersStarts + ". \nPlease change the entry to something else.", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Default, Alphabets and Numbers end with a plain break, so for them OK neither calls
            // performAction nor closes the window.
            switch (textInputValidatorEnum)
            {
                default:
                    break;
                case TextInputValidatorEnum.AsciiPrintable:
                    // Commas are refused on top of the printable check, so "a,b" fails even though
                    // every character is printable.
                    if (!Helpers.Helper_InputValidators.ValidateString_IsAsciiPrintable(textbox_Value.Text) || textbox_Value.Text.Contains(','))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Entry must be alphanumeric and not contain commas", "Error", PromptAlertWindowButtonEnum.OK);
                        return;
                    }
                    else
                    {
                        // performAction must be set by the caller; it receives the text before the
                        // window closes.
                        performAction.Invoke(textbox_Value.Text);
                        this.Close();
                    }
                    break;
                case TextInputValidatorEnum.AlphaNumeric:
                    if (!Helpers.Helper_InputValidators.ValidateString_IsAlphanumericOnly(textbox_Value.Text) || textbox_Value.Text.Contains(','))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Entry must be alphanumeric and not contain commas", "Error", PromptAlertWindowButtonEnum.OK);
                        return;
                    }
                    else
                    {
                        performAction.Invoke(textbox_Value.Text);
                        this.Close();
                    }
                    break;
                case TextInputValidatorEnum.Alphabets:
                case TextInputValidatorEnum.Numbers:
                    break;
            }
        }

        private void Textbox_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter raises button_OK's Click event, so it runs exactly the same checks, and
                // marking it handled stops the key from being processed further.
                button_OK.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
                e.Handled = true;
            }
        }

        /// <summary>
        /// A null string fails. An empty string passes, since the loop then runs zero times.
        /// Otherwise every character must pass the char overload.
        /// </summary>
        private bool isAsciiPrintable(string str)
        {
            if (str == null)
                return false;

            int len = str.Length;

            for (int i = 0; i < len; i++)
            {
                if (!isAsciiPrintable(str[i]))
                    return false;
            }

            return true;
        }
        private bool isAsciiPrintable(char ch)
        {
            // Accepts codes 32 through 126, space to tilde; tab (9) and DEL (127) are rejected.
            return ch >= 32 && ch < 127;
        }


    }
}
