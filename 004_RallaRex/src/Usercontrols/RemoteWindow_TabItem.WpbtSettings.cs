/*
 * Loads, checks and edits the Bluetooth settings of two control sets on this tab: the plain WPBT
 * controls and the ones suffixed WPBT_EU. A device config made of newline-separated KEY=VALUE
 * lines is parsed straight into the WPBT_EU controls. Before the settings are used, each set's
 * validation method checks the name, PIN length and timeout range in that order. Last, it calls a
 * name check that keeps opening a rename dialog while the name starts with "WPBT-". That dialog
 * writes its result back through a ChangeName callback. The event handlers clean up typed text,
 * enable or disable the controls that depend on toggles, and show save_warning after any edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OxyPlot;
using System.Text.Json;
using System.Security.Claims;
using System.Text.Json.Nodes;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Copies each recognised value from the config into the WPBT_EU controls and returns true
        /// once every line has been handled. Lines are trimmed first, so "\r\n" line endings also
        /// work. Any exception shows an alert and returns false, and controls already set by
        /// earlier lines keep their new values.
        /// </summary>
        public Boolean Helper_Remote_ReadBackWPBT_EU_ConfigAndPopulateUI(String configString)
        {
            Boolean success = false;
            String tempString = "";

            String[] configList = configString.Split('\n');

            if (configList == null) { return false; }
            
            try
            {	
                for (int i = 0; i < configList.Length; i++)
                {
                    configList[i] = configList[i].Trim();
                    // A line containing '#' anywhere is skipped whole, not just from the '#'
                    // onward. Keys are matched with Contains in the order below and the first
                    // match wins, so a BT_NAME line is handled as a name even if its quoted text
                    // holds something like "PIN=".
                    if (!configList[i].Contains("#"))
                    {
                        if (configList[i].Contains("CONFIG_VERSION="))
                        {
                            // Values are everything after the first '='. For example, in
                            // "CONFIG_VERSION=3" the '=' is at index 14, so Substring(15, 16 - 15)
                            // gives "3".
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));
                        }
                        else if (configList[i].Contains("BT_NAME="))
                        {
                            // The name runs from just after the first double quote up to, but not
                            // including, the last character, which is taken to be the closing
                            // quote. For BT_NAME="Car" the quote is at index 8, so Substring(9, 13
                            // - 10) gives "Car".
                            tempString = configList[i].Substring(configList[i].IndexOf("\"") + 1, configList[i].Length - (configList[i].IndexOf("\"") + 2));
                            textbox_bluetoothName_WPBT_EU.Text = tempString; 
                        }
                        else if (configList[i].Contains("PIN_ENABLED="))
                        {
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));
                            // The value is upper-cased before comparing, so "true" and "True" both
                            // check the toggle. Any other text, including an empty value, unchecks
                            // it. PHONE_ENABLED and PAIRING_TIMEOUT_ENABLED below follow the same
                            // rule.
                            if (tempString.ToUpper() == "TRUE")
                            {
                                toggle_requirePIN_WPBT_EU.IsChecked = true;
                            }
                            else
                            {
                                toggle_requirePIN_WPBT_EU.IsChecked = false;
                            }
                        }
                        else if (configList[i].Contains("PHONE_ENABLED="))
                        {
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));
                            if (tempString.ToUpper() == "TRUE")
                            {
                                toggle_supportPhoneCalling_WPBT_EU.IsChecked = true;
                            }
                            else
                            {
                                toggle_supportPhoneCalling_WPBT_EU.IsChecked = false;
                            }
                        }
                        else if (configList[i].Contains("PIN="))
                        {
                            // The PIN is shown as the device's text, so "0123" keeps its leading
                            // zero. Anything that does not parse as a number shows "0".
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));
                            double tempIntegerValue = 0;

                            // Decimal text such as "12.5" also parses and is shown unchanged.
                            if (double.TryParse(tempString, out tempIntegerValue) == false)
                            {
                                tempString = "0";
                            }
                            textbox_bluetoothPIN_WPBT_EU.Text = tempString;
                        }
                        else if (configList[i].Contains("PAIRING_TIMEOUT_ENABLED="))
                        {
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));
                            if (tempString.ToUpper() == "TRUE")
                            {
                                toggle_pairingMode_WPBT_EU.IsChecked = true;
                            }
                            else
                            {
                                toggle_pairingMode_WPBT_EU.IsChecked = false;
                            }
                        }
                        else if (configList[i].Contains("TIMEOUT_PERIOD="))
                        {
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));
                            int tempInteger = 0;
                            // Only a whole number updates the control. "30.5" or an empty value
                            // leaves the previous timeout in place.
                            if(Int32.TryParse(tempString, out tempInteger))
                            {
                                UpDown_TimeoutPeriod_WPBT_EU.Value = tempInteger;
                            }
                        }
                        else if (configList[i].Contains("PAIRING_MODE="))
                        {
                            tempString = configList[i].Substring(configList[i].IndexOf("=") + 1, configList[i].Length - (configList[i].IndexOf("=") + 1));

                            // The match is exact and case-sensitive. Only "f" selects
                            // always-forget, while "F", "r" or an empty value select
                            // remember-devices.
                            if (tempString == "f")
                            {
                                radioButton_mode_alwaysforget_WPBT_EU.IsChecked = true;
                            }
                            else
                            {
                                radioButton_mode_rememberdevices_WPBT_EU.IsChecked = true;
                            }
                        }
                        else
                        {
                            // Empty lines, such as the one after a trailing '\n', contain no '#'
                            // and match no key, so they also end up here and are logged.
                            Console.WriteLine("Unknown command, command is: " + configList[i]);
                        }
                    }
                }

                // This is reached only after every line is handled, so any exception leaves
                // success false.
                success = true;
            } catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed writing WPBT_EU configuration, error is:" + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
            }
            return success;
        }

        //----------------------------------------------------------
        // Helper function
        //----------------------------------------------------------
        public Boolean Helper_WPBT_VerifyAndValidateInputFields(Boolean bypassCheck)
        {

            // A true bypassCheck skips every check below, including the rename prompt. Otherwise
            // the checks run in order, and the first failure shows one error dialog and returns
            // false.
            if (bypassCheck == true)
            {
                return true;
            }

            //---------------------
            // If nothing provided in bluetooth name text box
            // We can't continue
            //---------------------
            if (textbox_bluetoothName.Text == "")
            {
                Helper_Popup_ShowErrorDialog("Bluetooth name cannot be empty");
                return false;
            }

            //---------------------
            // If not enough digit in PIN
            // We can't continue
            //---------------------
            if (textbox_bluetoothPIN.Text.Length < 4)
            {
                // Length counts characters. It is checked whether or not the PIN toggle is on.
                Helper_Popup_ShowErrorDialog("Bluetooth PIN cannot be less than 4 digits");
                return false;
            }

            //---------------------
            // If timeout value too small or too large
            //---------------------
            if(this.UpDown_TimeoutPeriod.Value < 0 || this.UpDown_TimeoutPeriod.Value > 9999)
            {
                // Both bounds are inclusive: 0 and 9999 pass, while -1 and 10000 fail.
                Helper_Popup_ShowErrorDialog("Timeout period must be within 0 to 9999 seconds");
                return false;
            }



            //---------------------
            // If bluetooth name have invalid characters
            //---------------------
            if(Helper_WPBT_CheckAndPromptChangesIfNameContainsInvalidCharacters().Contains("ERROR") == true)
            {
                // This name check runs last, so its rename dialog can open only when the name, PIN
                // and timeout checks have already passed.
                Helper_Popup_ShowErrorDialog("WPBT name must not contain \"WPBT-\"");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Runs the same checks, in the same order, as Helper_WPBT_VerifyAndValidateInputFields,
        /// but on the WPBT_EU controls and through the WPBT_EU name prompt.
        /// </summary>
        public Boolean Helper_WPBT_EU_VerifyAndValidateInputFields(Boolean bypassCheck)
        {

            if (bypassCheck == true)
            {
                return true;
            }

            //---------------------
            // If nothing provided in bluetooth name text box
            // We can't continue
            //---------------------
            if (textbox_bluetoothName_WPBT_EU.Text == "")
            {
                Helper_Popup_ShowErrorDialog("Bluetooth name cannot be empty");
                return false;
            }

            //---------------------
            // If not enough digit in PIN
            // We can't continue
            //---------------------
            if (textbox_bluetoothPIN_WPBT_EU.Text.Length < 4)
            {
                Helper_Popup_ShowErrorDialog("Bluetooth PIN cannot be less than 4 digits");
                return false;
            }

            //---------------------
            // If timeout value too small or too large
            //---------------------
            if (this.UpDown_TimeoutPeriod_WPBT_EU.Value < 0 || this.UpDown_TimeoutPeriod_WPBT_EU.Value > 9999)
            {
                Helper_Popup_ShowErrorDialog("Timeout period must be within 0 to 9999 seconds");
                return false;
            }



            //---------------------
            // If bluetooth name have invalid characters
            //---------------------
            if (Helper_WPBT_EU_CheckAndPromptChangesIfNameContainsInvalidCharacters().Contains("ERROR") == true)
            {
                Helper_Popup_ShowErrorDialog("WPBT_EU name must not contain \"WPBT-\"");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Accepts the exact name "WPBT-" plus tabItem_serialNumberShort as it is. Any other name
        /// that starts with "WPBT-" is sent round the prompt loop below. StartsWith is
        /// case-sensitive, so "wpbt-car" is not prompted.
        /// </summary>
        public String Helper_WPBT_CheckAndPromptChangesIfNameContainsInvalidCharacters()
        {
            //--------------------
            // The bluetooth name is exactly the same as "WPBT-<serialnumber>"
            //--------------------
            if (textbox_bluetoothName.Text == ("WPBT-" + tabItem_serialNumberShort))
            {
                return String.Empty;
            }

            //--------------------
            // While the bluetooth name starts with "WPBT-", ask for another name
            //--------------------
            while (textbox_bluetoothName.Text.StartsWith("WPBT-"))
            {
                // Each pass opens a modal dialog. Its performAction is Helper_WPBT_ChangeName,
                // which writes its argument into textbox_bluetoothName. After ShowDialog returns,
                // the while condition reads that box again, so the loop ends only once the text no
                // longer starts with "WPBT-".
                TextInputWindow textInputWindow = new TextInputWindow
                {
                    TitleText = "Change Accessory Name",
                    CaptionText = "WPBT name cannot starts with \"WPBT-\".\n   Please change to something else.",
                    textInputValidatorEnum = TextInputValidatorEnum.AlphaNumeric,
                    Length = 25
                };
                textInputWindow.UpdateFormValues();
                textInputWindow.performAction = Helper_WPBT_ChangeName;
                textInputWindow.ShowDialog();
            }

            //--------------------
            // Else, just end the function and return nothing
            //--------------------
            return String.Empty;
        }

        /// <summary>
        /// Works like Helper_WPBT_CheckAndPromptChangesIfNameContainsInvalidCharacters, but on
        /// textbox_bluetoothName_WPBT_EU, with the same exception for "WPBT-" plus
        /// tabItem_serialNumberShort.
        /// </summary>
        public String Helper_WPBT_EU_CheckAndPromptChangesIfNameContainsInvalidCharacters()
        {
            //--------------------
            // The bluetooth name is exactly the same as "WPBT-<serialnumber>"
            //--------------------
            if (textbox_bluetoothName_WPBT_EU.Text == ("WPBT-" + tabItem_serialNumberShort))
            {
                return String.Empty;
            }

            //--------------------
            // While the bluetooth name starts with "WPBT-", ask for another name
            //--------------------
            while (textbox_bluetoothName_WPBT_EU.Text.StartsWith("WPBT-"))
            {
                TextInputWindow textInputWindow = new TextInputWindow
                {
                    TitleText = "Change Accessory Name",
                    CaptionText = "WPBT name cannot starts with \"WPBT-\".\n   Please change to something else.",
                    textInputValidatorEnum = TextInputValidatorEnum.AlphaNumeric,
                    Length = 25
                };
                textInputWindow.UpdateFormValues();
                // Passing the WPBT_EU setter here makes the dialog's result land in the box that
                // this loop's condition checks.
                textInputWindow.performAction = Helper_WPBT_EU_ChangeName;
                textInputWindow.ShowDialog();
            }

            //--------------------
            // Else, just end the function and return nothing
            //--------------------
            return String.Empty;
        }
        /// <summary>
        /// Serves as the rename dialog's performAction. The prompt loop reads the text set here
        /// again to decide whether to ask once more.
        /// </summary>
        public void Helper_WPBT_ChangeName(String name)
        {
            textbox_bluetoothName.Text = name;
        }
        public void Helper_WPBT_EU_ChangeName(String name)
        {
            textbox_bluetoothName_WPBT_EU.Text = name;
        }

        //----------------------------------------------------------
        // Button Clicked Event
        //----------------------------------------------------------
        private void TextBox_bluetoothName_TextChanged(object sender, RoutedEventArgs e)
        {
            // Any edit shows save_warning, and none of the handlers here hide it again.
            save_warning.Visibility = Visibility.Visible;

            // The handler works on whichever TextBox raised it. The caret position is saved before
            // Text is rewritten and put back afterwards. \p{C} covers control, format,
            // private-use, unassigned and surrogate code units, so pasted tabs and line breaks are
            // dropped. Because .NET matches UTF-16 units, characters stored as surrogate pairs,
            // such as emoji, are dropped as well.
            TextBox textBox = sender as TextBox;

            //--------------------
            // Get current caret(input cursor) position
            //--------------------
            int pos = textBox.SelectionStart;

            //--------------------
            // Remove Invisible Characters
            //--------------------
            textBox.Text = System.Text.RegularExpressions.Regex.Replace(textBox.Text, @"\p{C}+", "");

            //--------------------
            // Remove commas, and double quotes
            //--------------------
            textBox.Text = textBox.Text.Replace(",", String.Empty);
            textBox.Text = textBox.Text.Replace("\"", String.Empty);

            //--------------------
            // Reset caret(input cursor) position back to what it was
            //--------------------
            textBox.SelectionStart = pos;
        }

        /// <summary>
        /// The PIN and pairing toggles both re-run Helper_WPBT_UpdateUIElement, so the PIN box and
        /// the timeout control follow the new toggle states.
        /// </summary>
        private void HorizontalToggleSwitch_requirePIN_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            Helper_WPBT_UpdateUIElement();
        }
        private void HorizontalToggleSwitch_pairingMode_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            Helper_WPBT_UpdateUIElement();
        }
        /// <summary>
        /// Phone calling has no dependent control, so only the save warning is shown.
        /// </summary>
        private void HorizontalToggleSwitch_phoneCalling_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Recomputes both enabled states from the toggles each time it runs. Only an IsChecked of
        /// true enables the control, and any other value disables it.
        /// </summary>
        private void Helper_WPBT_UpdateUIElement()
        {
            //--------------------
            // If turned on, enable the text box
            //--------------------
            if (toggle_requirePIN.IsChecked == true)
            {
                this.textbox_bluetoothPIN.IsEnabled = true;
            }
            //--------------------
            // If turned off, disable the text box
            //--------------------
            else
            {
                this.textbox_bluetoothPIN.IsEnabled = false;
            }

            //--------------------
            // If turned on, enable the text box
            //--------------------
            if (toggle_pairingMode.IsChecked == true)
            {
                this.UpDown_TimeoutPeriod.IsEnabled = true;
            }
            //--------------------
            // If turned off, disable the text box
            //--------------------
            else
            {
                this.UpDown_TimeoutPeriod.IsEnabled = false;
            }
        }
        // Only allow number to be entered
        private void TextBox_bluetoothPIN_ValueChanged(object sender, RoutedEventArgs e)
        {
            // Keeps only the characters that Int32.TryParse accepts on their own, which are the
            // ASCII digits 0 to 9. Signs, spaces and letters are removed.
            save_warning.Visibility = Visibility.Visible;

            TextBox textBox = sender as TextBox;
            String input = textBox.Text.ToString();
            int i;
            int tempOutput = 0;

            for (i = 0; i < input.Length; i++)
            {
                //--------------------
                // Convert the char, to int and set tempInput to it
                //--------------------
                if (Int32.TryParse(input[i].ToString(), out tempOutput) == false)
                {
                    // After a removal, i is decremented so the loop's i++ checks the same index
                    // again, which now holds the next character. For example, "1a2b" loses 'a' at
                    // index 1, checks '2' at index 1, then loses 'b' at index 2, leaving "12".
                    input = input.Remove(i--, 1);
                }
            }
            // Unlike the name handler, this one does not save and restore the caret position.
            textBox.Text = input.ToString();
        }
        // This function fixes the issue of constant increment of timeout values
        private void UpDown_timeoutPeriod_ValueChanged(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;

            // The cast to int? truncates toward zero, so 12.7 becomes 12 and a null value stays
            // null. The result always goes into UpDown_TimeoutPeriod, whichever DoubleUpDown
            // raised the event. A sender that is not a DoubleUpDown throws NullReferenceException.
            Xceed.Wpf.Toolkit.DoubleUpDown DoubleUpDown = sender as Xceed.Wpf.Toolkit.DoubleUpDown;
            this.UpDown_TimeoutPeriod.Value = (int?)DoubleUpDown.Value;
        }

        /// <summary>
        /// Setting e.Handled to true blocks the typed text. Which rule applies depends on how many
        /// characters are already in serial_textbox, not on where the caret is. For example, with
        /// "AB" in the box a typed "7" is blocked, and with "ABC" a typed "D" is blocked.
        /// </summary>
        private void Serial_textbox_validation(object sender, TextCompositionEventArgs e)
        {
            // Reference: https://stackoverflow.com/questions/3779179/wpf-allowing-only-numeric-checkbox-input-validation

            //--------------------
            // First 3 characters have to be alphabetic
            //--------------------
            System.Text.RegularExpressions.Regex regexNumeric = new System.Text.RegularExpressions.Regex("[^a-zA-Z]");

            //--------------------
            // Remaining characters have to be numeric
            //--------------------
            System.Text.RegularExpressions.Regex regexAlphabetic = new System.Text.RegularExpressions.Regex("[^0-9]+");

            // If e.Text holds several characters, it is blocked when any one of them breaks the
            // rule. An empty e.Text is let through.
            if (serial_textbox.Text.Length < 3)
            {
                e.Handled = regexNumeric.IsMatch(e.Text);
            }
            else
            {
                e.Handled = regexAlphabetic.IsMatch(e.Text);
            }
        }

        private void RadioButton_connectionMode_Checked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            // Every button other than the sender is cleared first, and then only the one whose Tag
            // matches is set. A Tag other than "AlwaysForget" or "RememberDevices" sets neither button.
            if (sender != radioButton_mode_alwaysforget) radioButton_mode_alwaysforget.IsChecked = false;
            if (sender != radioButton_mode_rememberdevices) radioButton_mode_rememberdevices.IsChecked = false;

            // Tag.ToString() throws NullReferenceException when the sender has no Tag or is not a
            // RadioButton.
            String senderTag = (sender as RadioButton).Tag.ToString();
            switch (senderTag)
            {
                case "AlwaysForget":
                    radioButton_mode_alwaysforget.IsChecked = true;
                    break;
                case "RememberDevices":
                    radioButton_mode_rememberdevices.IsChecked = true;
                    break;
            }
        }

        /// <summary>
        /// Uses the same clear-then-set logic as RadioButton_connectionMode_Checked, on the WPBT_EU
        /// pair, matched against the same two Tag strings.
        /// </summary>
        private void RadioButton_connectionMode_WPBT_EU_Checked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            if (sender != radioButton_mode_alwaysforget_WPBT_EU) radioButton_mode_alwaysforget_WPBT_EU.IsChecked = false;
            if (sender != radioButton_mode_rememberdevices_WPBT_EU) radioButton_mode_rememberdevices_WPBT_EU.IsChecked = false;

            String senderTag = (sender as RadioButton).Tag.ToString();
            switch (senderTag)
            {
                case "AlwaysForget":
                    radioButton_mode_alwaysforget_WPBT_EU.IsChecked = true;
                    break;
                case "RememberDevices":
                    radioButton_mode_rememberdevices_WPBT_EU.IsChecked = true;
                    break;
            }
        }
        /// <summary>
        /// Applies the same cleanup and caret handling as TextBox_bluetoothName_TextChanged to the
        /// sending TextBox.
        /// </summary>
        private void TextBox_bluetoothName_WPBT_EU_TextChanged(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;

            TextBox textBox = sender as TextBox;

            //--------------------
            // Get current caret(input cursor) position
            //--------------------
            int pos = textBox.SelectionStart;

            //--------------------
            // Remove Invisible Characters
            //--------------------
            textBox.Text = System.Text.RegularExpressions.Regex.Replace(textBox.Text, @"\p{C}+", "");

            //--------------------
            // Remove commas, and double quotes
            //--------------------
            textBox.Text = textBox.Text.Replace(",", String.Empty);
            textBox.Text = textBox.Text.Replace("\"", String.Empty);

            //--------------------
            // Reset caret(input cursor) position back to what it was
            //--------------------
            textBox.SelectionStart = pos;
        }
        /// <summary>
        /// Uses the same digit-only filter as TextBox_bluetoothPIN_ValueChanged, including the i--
        /// step after each removal.
        /// </summary>
        private void TextBox_bluetoothPIN_WPBT_EU_ValueChanged(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;

            TextBox textBox = sender as TextBox;
            String input = textBox.Text.ToString();
            int i;
            int tempOutput = 0;

            for (i = 0; i < input.Length; i++)
            {
                //--------------------
                // Convert the char, to int and set tempInput to it
                //--------------------
                if (Int32.TryParse(input[i].ToString(), out tempOutput) == false)
                {
                    input = input.Remove(i--, 1);
                }
            }
            textBox.Text = input.ToString();
        }
        /// <summary>
        /// Re-runs Helper_WPBT_EU_UpdateUIElement so the WPBT_EU PIN box and timeout control follow
        /// the toggles.
        /// </summary>
        private void HorizontalToggleSwitch_requirePIN_WPBT_EU_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            Helper_WPBT_EU_UpdateUIElement();
        }
        private void HorizontalToggleSwitch_pairingMode_WPBT_EU_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            Helper_WPBT_EU_UpdateUIElement();
        }
        private void HorizontalToggleSwitch_phoneCalling_WPBT_EU_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Enables the WPBT_EU PIN box and timeout control only when their toggles' IsChecked is
        /// true.
        /// </summary>
        private void Helper_WPBT_EU_UpdateUIElement()
        {
            //--------------------
            // If turned on, enable the text box
            //--------------------
            if (toggle_requirePIN_WPBT_EU.IsChecked == true)
            {
                this.textbox_bluetoothPIN_WPBT_EU.IsEnabled = true;
            }
            //--------------------
            // If turned off, disable the text box
            //--------------------
            else
            {
                this.textbox_bluetoothPIN_WPBT_EU.IsEnabled = false;
            }

            //--------------------
            // If turned on, enable the text box
            //--------------------
            if (toggle_pairingMode_WPBT_EU.IsChecked == true)
            {
                this.UpDown_TimeoutPeriod_WPBT_EU.IsEnabled = true;
            }
            //--------------------
            // If turned off, disable the text box
            //--------------------
            else
            {
                this.UpDown_TimeoutPeriod_WPBT_EU.IsEnabled = false;
            }
        }
        private void UpDown_timeoutPeriod_WPBT_EU_ValueChanged(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;

            Xceed.Wpf.Toolkit.DoubleUpDown DoubleUpDown = sender as Xceed.Wpf.Toolkit.DoubleUpDown;
            // Truncates toward zero as in UpDown_timeoutPeriod_ValueChanged, but always writes
            // into UpDown_TimeoutPeriod_WPBT_EU.
            this.UpDown_TimeoutPeriod_WPBT_EU.Value = (int?)DoubleUpDown.Value;
        }

    }
}
