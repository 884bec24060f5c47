/*
 * Collects a username and password, checks their format locally, then passes them to the
 * caller-supplied performLogin delegate and records the outcome in Result before closing. The
 * caller sets performLogin, and optionally TitleText, then calls UpdateFormValues to show the
 * title and clear both fields. Result is read after the window closes. Pressing Enter in the
 * username box moves to the password box, and pressing Enter in the password box acts as OK.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for LoginWindow.xaml
    /// </summary>

    public partial class LoginWindow : Window
    {
        public enum LoginResult
        {
            LoginResult_Failed,
            LoginResult_OK,
            LoginResult_Cancel
        }

        /// <summary>
        /// Receives the username and password and returns whether login succeeded. It is invoked
        /// directly on OK, so it must be set before the window is shown.
        /// </summary>
        public Func<string, string, bool> performLogin { get; internal set; }

        /// <summary>
        /// Set only by the exit button and by OK. If the window is closed another way, Result keeps
        /// its earlier value, which is LoginResult_Failed (the enum's first member) on a new
        /// window.
        /// </summary>
        public LoginResult Result;
        public string TitleText = "Login";
        public string Username = "admin";

        #region --- xaml event handler functions ---
        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                       Constructor
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================
        public LoginWindow()
        {
            InitializeComponent();

            // Brings the window forward and keeps it above other windows while credentials are
            // entered.
            Activate();
            Topmost = true;
            
            // Example: a 1024×832 main window gives a 480×246 login window.
            this.Width = ((MainWindow)App.Current.MainWindow).Width * (480.0 / 1024.0);
            this.Height = ((MainWindow)App.Current.MainWindow).Height * (246.0 / 832.0);
        }


        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                       Helper Functions
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================
        public void UpdateFormValues()
        {
            // Both fields are cleared on each call, so a reused window never shows earlier input.
            label_Title.Content = TitleText;
            textbox_Username.Text = "";
            textbox_Password.Password = "";
        }


        #region EVENTHANDLER_XAML_TOPBANNER

        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                       Top banner
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.DragMove();
            }
            catch { }

        }
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Result = LoginResult.LoginResult_Cancel;
            Close();
        }

        #endregion

        #region EVENTHANDLER_XAML_CONTENT

        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                        Grid login
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            // Rejects empty values, spaces, commas and any character outside codes 32-126. A space
            // falls inside that range, so it needs its own check. Characters such as '!' or '_'
            // pass these checks. On rejection the window stays open and Result is unchanged.
            if ((textbox_Username.Text.Length == 0) ||
                textbox_Username.Text.Contains(' ') ||
                textbox_Username.Text.Contains(',') ||
                (textbox_Password.Password.Length == 0) ||
                textbox_Password.Password.Contains(' ') ||
                textbox_Password.Password.Contains(',') ||
                (!isAsciiPrintable(textbox_Username.Text)) ||
                (!isAsciiPrintable(textbox_Password.Password)))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Username and Password must be alphanumeric and not contain spaces, commas or be blank", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // The window closes whether the login succeeds or fails, so a retry needs the caller
            // to show it again.
            if (performLogin(textbox_Username.Text, textbox_Password.Password))
            {
                Result = LoginResult.LoginResult_OK;
            }
            else
            {
                Result = LoginResult.LoginResult_Failed;
            }

            Close();
        }
        private void Textbox_Username_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                textbox_Password.Focus();
        }
        private void Textbox_Password_OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Raising Click runs Button_OK_Click with the same validation. Marking the event
                // handled stops Enter from being processed further.
                this.button_OK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                e.Handled = true;
            }
        }
        #endregion

        #region EVENTHANDLER_FUNCTIONS

        // ==============================================================================================
        // ----------------------------------------------------------------------------------------------
        //                                        Login helpers
        // ----------------------------------------------------------------------------------------------
        // ==============================================================================================
        private bool isAsciiPrintable(string str)
        {
            // Returns false for null. An empty string returns true, but empty input is already
            // rejected by the length checks in Button_OK_Click.
            if (str == null)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (!isAsciiPrintable(str[i]))
                {
                    return false;
                }
            }
            return true;
        }
        private bool isAsciiPrintable(char ch)
        {
            // Accepts codes 32 (space) through 126 ('~'). Tab (9) and non-ASCII letters such as
            // 'é' (233) fail.
            return ch >= 32 && ch < 127;
        }

        #endregion

        #endregion --- xaml event handler functions ---
    }
}
