using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using static RallaRex.MainWindow;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for AdminWindow.xaml
    /// </summary>
    public partial class AdminWindow : Window
    {
        // Delegate declarations.  These are overwritten by the object instantiating this class
        public Func<Boolean, String, String, Boolean> performUserUpdate { get; internal set; }
        public Func<String, String, Boolean> performLogin { get; internal set; }


        // User Configurable values
        public String TitleText = "Secure Access Admin";
        public String Username = "admin";
        public String Password = "admin";
        public Int32 Timeout_s = 300;
        public Boolean UserEnabledFlag;

        public AdminWindow()
        {
            InitializeComponent();
            Activate();
            Topmost = true;
            // The dialog size scales with the main window, taking 510 x 362 as the proportion of a
            // 1024 x 832 main window. A 2048-wide main window gives a 1020-wide dialog.
            // Application.Current.MainWindow must be a MainWindow or the cast throws.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 510.0 / 1024.0;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 362.0 / 832.0;
        }

        // Populate text fields on the window
        public void UpdateFormValues()
        {
            // TimeSpan splits the seconds into h/m/s, e.g. 300 gives 0:5:0. Days are dropped, so
            // values of 86400 or more lose whole days in the spinners.
            TimeSpan ts = TimeSpan.FromSeconds(Timeout_s);
            label_Title.Content = TitleText;

            textbox_Username.Text = Username;
            passwordbox_Password1.Password = Password;
            passwordbox_Password2.Password = Password;
            textbox_Password1.Text = Password;
            textbox_Password2.Text = Password;

            upDown_secs.Value = ts.Seconds;
            upDown_mins.Value = ts.Minutes;
            upDown_hours.Value = ts.Hours;
            button_enable.IsChecked = UserEnabledFlag;
        }



        /****************** TopBanner ******************/
        // Drag the window by dragging the top banner.
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is pressed. The exception is swallowed so
                // a stray click on the banner does nothing.
                this.DragMove();
            }
            catch (Exception) { }
        }

        // Exit Button clicked
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /****************** Delegate Implementations ******************/
        // Enable button pressed
        private void Button_Enable_Click(object sender, RoutedEventArgs e)
        {
            // IF the user has clicked off, blank the fields so that the user is more likely 
            // to re-enter a new password rather than backspacing the previous one
            if ((sender as ToggleButton).IsChecked == false)
            {
                // Only the username and the hidden-style password boxes are reset. The plain text
                // boxes keep their contents until Show Password is next toggled.
                this.textbox_Username.Text = "admin";
                this.passwordbox_Password1.Password = "admin";
                this.passwordbox_Password2.Password = "admin";
            }
        }

        // These three event handlers flip between showing the password in plain text or with a splodge.  Plaintext is easier to read when
        // establishing the password for the first time.
        private void showPassword_checkBox_Checked(object sender, RoutedEventArgs e)
        {
            // Copy the text across before swapping visibility, so the newly shown fields hold what
            // was typed in the hidden ones.
            this.textbox_Password1.Text = this.passwordbox_Password1.Password;
            this.textbox_Password2.Text = this.passwordbox_Password2.Password;
            this.passwordbox_Password1.Visibility = Visibility.Hidden;
            this.passwordbox_Password2.Visibility = Visibility.Hidden;
            this.textbox_Password1.Visibility = Visibility.Visible;
            this.textbox_Password2.Visibility = Visibility.Visible;
        }
        private void showPassword_checkBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // The reverse copy keeps both pairs in step, so whichever pair is visible at Save time
            // is current.
            this.passwordbox_Password1.Password = this.textbox_Password1.Text;
            this.passwordbox_Password2.Password = this.textbox_Password2.Text;
            this.textbox_Password1.Visibility = Visibility.Hidden;
            this.textbox_Password2.Visibility = Visibility.Hidden;
            this.passwordbox_Password1.Visibility = Visibility.Visible;
            this.passwordbox_Password2.Visibility = Visibility.Visible;
        }
        // Save & Exit Button clicked
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Timeout is rebuilt as seconds from the three spinners, e.g. 1 h, 2 min, 5 s gives
            // (1*60 + 2)*60 + 5 = 3725. Nothing is saved unless all three spinners hold a number.
            // timeout_cache is the 10-second floor written back when the total is too short.
            if (!upDown_hours.Value.HasValue || !upDown_mins.Value.HasValue || !upDown_secs.Value.HasValue)
            {
                return;
            }
            int timeout_cache = 10, timeout_s,
                hours = (int)upDown_hours.Value;
            hours *= 60;
            int mins = ((int)upDown_mins.Value + hours);
            mins *= 60;
            timeout_s = (int)upDown_secs.Value + mins;

            // Ensure user-name and passwords only contain alphanumeric characters and is not blank
            if (this.showPassword_checkBox.IsChecked == false)
            {
                // A value is rejected if it is empty, contains a space or comma, or has any
                // character outside printable ASCII 32 to 126. The same check covers the username
                // and both password entries.
                if (this.textbox_Username.Text.Length == 0 || this.textbox_Username.Text.Contains(' ') || this.textbox_Username.Text.Contains(',') ||
                    this.passwordbox_Password1.Password.Length == 0 || this.passwordbox_Password1.Password.Contains(' ') || this.passwordbox_Password1.Password.Contains(',') ||
                    this.passwordbox_Password2.Password.Length == 0 || this.passwordbox_Password2.Password.Contains(' ') || this.passwordbox_Password2.Password.Contains(',') ||
                    this.isAsciiPrintable(this.textbox_Username.Text) == false || this.isAsciiPrintable(this.passwordbox_Password1.Password) == false || this.isAsciiPrintable(this.passwordbox_Password2.Password) == false)
                {
                    // Show alert message to say no match.  No update made or stored
                    MainWindowHelper.Helper_Popup_ShowAlertMessage($"Username and Password must be alphanumeric and not contain spaces, commas or be blank", "Error", PromptAlertWindowButtonEnum.OK);
                    return;
                }
            }
            // Validation runs on whichever pair of fields is visible. Show Password swaps between
            // the password boxes and plain text boxes, and only the visible pair holds what the
            // user last typed.
            if (this.showPassword_checkBox.IsChecked == true)
            {
                if (this.textbox_Username.Text.Length == 0 || this.textbox_Username.Text.Contains(' ') || this.textbox_Username.Text.Contains(',') ||
                    this.textbox_Password1.Text.Length == 0 || this.textbox_Password1.Text.Contains(' ') || this.textbox_Password1.Text.Contains(',') ||
                    this.textbox_Password2.Text.Length == 0 || this.textbox_Password2.Text.Contains(' ') || this.textbox_Password2.Text.Contains(',') ||
                    this.isAsciiPrintable(this.textbox_Username.Text) == false || this.isAsciiPrintable(this.textbox_Password1.Text) == false || this.isAsciiPrintable(this.textbox_Password2.Text) == false)
                {
                    // Show alert message to say no match.  No update made or stored
                    MainWindowHelper.Helper_Popup_ShowAlertMessage($"Username and Password must be alphanumeric and not contain spaces, commas or be blank", "Error", PromptAlertWindowButtonEnum.OK);
                    return;
                }
            }

            // Ensure password fields match before attempting anything else
            if (this.showPassword_checkBox.IsChecked == false && this.passwordbox_Password1.Password != this.passwordbox_Password2.Password)
            {
                // Show alert message to say no match.  No update made or stored
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Passwords do not match.\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }
            if (this.showPassword_checkBox.IsChecked == true && this.textbox_Password1.Text != this.textbox_Password2.Text)
            {
                // Show alert message to say no match.  No update made or stored
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Passwords do not match.\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Ensure minimum timeout period is respected
            if (timeout_s < 10)
            {
                // Show alert message to say timeout must be at least 10 seconds, and reset the seconds field to the minimum
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Minimum timeout period is 10 seconds.\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
                // Only the seconds spinner is reset to 10. With hours and minutes at zero, this
                // makes the next Save meet the 10-second minimum.
                this.upDown_secs.Value = timeout_cache;
                return;
            }

            Timeout_s = timeout_s;

            // If the passwords match the out the proposed update....
            String passwordToUse;
            // The password is taken from the same visible pair that was validated and compared
            // above.
            if (this.showPassword_checkBox.IsChecked == false)
                passwordToUse = this.passwordbox_Password1.Password;
            else
                passwordToUse = this.textbox_Password1.Text;

            // Push update into current in-app settings.
            // Update to file only after the MCU configuration has been updated and / or login has passed
            if (performUserUpdate(
                    this.button_enable.IsChecked.Value,
                    this.textbox_Username.Text,
                    passwordToUse))
            {
                // If the user was trying to enable the user-mode, attempt logging in immeditaley
                if ((this.button_enable.IsChecked.Value == true) && (((MainWindow)Application.Current.MainWindow).OfflineModeFlag == false))
                {
                    // Return online mode if enable was selected and connection is up
                    if (performLogin(this.textbox_Username.Text, passwordToUse) == true)
                    {
                        // Success. Dismiss admin settings window as we are done
                        Close();
                    }
                    // Else not logged in
                    else
                        MainWindowHelper.Helper_Popup_ShowAlertMessage($"Login failed\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
                }
                else
                {
                    // Dismiss admin settings window as we are done
                    Close();
                }
            }
            // Else not logged in
            else
                MainWindowHelper.Helper_Popup_ShowAlertMessage($"Config update failed.\nPlease try again.", "Error", PromptAlertWindowButtonEnum.OK);
        }



        // Simplify entry of username and password by failing over on first <ENTER> - pulling focus to password
        private void Textbox_Username_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (this.showPassword_checkBox.IsChecked == true)
                    this.textbox_Password1.Focus();
                else
                    this.passwordbox_Password1.Focus();
            }
        }

        // Simplify entry of username and password by failing over on first <ENTER> - pulling focus to password
        private void Passwordbox_Password1_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (this.showPassword_checkBox.IsChecked == true)
                    this.textbox_Password2.Focus();
                else
                    this.passwordbox_Password2.Focus();
            }
        }
        // Simplify entry of username and password by failing over on <ENTER> - pulling focus to OK button and invoke 'save'
        private void Passwordbox_Password2_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter on the confirm field goes through the OK button's Click routing, so it
                // runs the same validation as a mouse click. Marking the event handled stops the
                // key from reaching the control as well.
                this.button_OK.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
                e.Handled = true;   // Swallow this event
            }
        }


        // Test method to determine if the supplied string contains ONLY printable ASCII characters (in range 32 to 126) - no <CR><LF>, no unicode!
        private Boolean isAsciiPrintable(String str)
        {
            // A null string counts as not printable, so it fails validation rather than passing.
            if (str == null) { return false; }
            for (int i = 0, length = str.Length; i < length; i++)
            {
                if (isAsciiPrintable(str[i]) == false)
                { return false; }
            }
            return true;
        }
        private Boolean isAsciiPrintable(char ch)
        {
            // Accepts 32 (space) to 126 inclusive. Spaces are rejected separately by the caller.
            return ch >= 32 && ch < 127;
        }
    }
}
