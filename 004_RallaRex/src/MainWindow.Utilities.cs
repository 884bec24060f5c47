using System;
using System.Linq;
using System.Windows;
using RallaRex.DialogBoxes;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex
{
    /// <summary>
    /// Represents the main ZONEMIX control window and orchestrates all core functionality.
    /// </summary>
    public partial class MainWindow : Window
    {
        // ============================================================================
        // HELPER FUNCTIONS - INDIVIDUAL
        // ============================================================================

        /// <summary>
        /// Resets the device and displays a progress window during the process.
        /// </summary>
        /// <remarks>
        /// Stops all updaters, closes non-essential windows, shows progress indicator,
        /// and returns to connection window after completion.
        /// </remarks>
        public void Helper_ResetDeviceWithProgressWindow()
        {
            // Both updaters are stopped first so no polling runs against the device while it
            // resets.
            this.StopUpdater();
            this.StopLocalUpdater();
            foreach (Window window in Application.Current.Windows)
            {
                // Windows other than the main, connection and prompt popup windows are closed; the
                // main and connection windows are only hidden so they can be shown again after the
                // reset.
                if (!window.GetType().Equals(typeof(MainWindow)) && !window.GetType().Equals(typeof(ConnectionWindow)) && !window.GetType().Equals(typeof(PromptPopupWindow)))
                {
                    window.Close();
                }
                else
                {
                    if (!window.GetType().Equals(typeof(PromptPopupWindow)))
                    { window.Hide(); }
                }
            }
            this.ProgressStart("Resetting Device");
            // The reset is given a fixed 7000 ms before the connection window is brought back.
            MainWindowHelper.Helper_WaitForXMilliSeconds(7000, true, "Processing...");
            this.ProgressStop();
            this.ConnectionSubWindow.Show();
            this.ConnectionSubWindow.Activate();            
        }

        
        /// <summary>
        /// Closes all child windows except the info and serial log popups, and hides the main window.
        /// </summary>
        public void Helper_CloseAllWindows()
        {
            foreach (Window window in Application.Current.Windows)
            {
                // Info and serial log popups are left untouched, and the main window is hidden
                // rather than closed so the application keeps running.
                if (!window.GetType().Equals(typeof(InfoPopupWindow)) && !window.GetType().Equals(typeof(SerialLogPopupWindow)))
                {
                    if (!window.GetType().Equals(typeof(MainWindow)))
                    {
                        window.Close();
                    }
                    else
                    {
                        window.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Splits an incoming device response string into tokenized components.
        /// </summary>
        /// <param name="reply">Raw response string from device.</param>
        /// <param name="op">Operation type (get, set, delta, factory, info).</param>
        /// <returns>String array containing command, object, value, and UI object components.</returns>
        public string[] Helper_SplitIncomingTextString(string reply, RepoConfig.CommsOperation op)
        {

            // The six-slot default, with "n" in slot 4, is only returned if neither branch below
            // replaces it; both branches overwrite it, so callers must not rely on its length or
            // contents.
            string[] inputArray = new string[6] { "", "", "", "", "n", "" };

            int openingBracket = reply.IndexOf("[");
            if (openingBracket == -1)
            {
                int quote = reply.IndexOf('\"');
                if (quote == -1)
                {
                    // With no bracket and no quote the reply is plain whitespace-separated tokens;
                    // the array length then equals the token count, e.g. "get vol 5\r\n" gives
                    // three entries.
                    inputArray = reply.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    return inputArray;
                }
                // Text before the first quote is tokenized, and everything from the quote onward
                // becomes one final element with quotes and carriage returns removed, so values
                // containing spaces stay intact.
                string[] firstPart = reply.Substring(0, quote).Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string lastPart = reply.Substring(quote, reply.Length - quote).Replace("\"", "").Replace("\r", "");
                inputArray = firstPart.Concat(new string[] { lastPart }).ToArray();
            }
            else
            {
                string[] firstPart = reply.Substring(0, openingBracket).Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string lastPart = reply.Substring(openingBracket, reply.Length - openingBracket).Replace("\"", "").Replace("\r", "");
                // Only GET replies have their outer brackets stripped, and only when the tail both
                // starts with '[' and ends with ']'; any trailing text after the closing bracket
                // leaves the brackets in place.
                if ((op == RepoConfig.CommsOperation.GET) && lastPart[0] == '[' && lastPart[lastPart.Length - 1] == ']')
                {
                    // Nested brackets are also removed, so "[[1,2],[3,4]]" flattens to "1,2,3,4".
                    lastPart = lastPart.Substring(1, lastPart.Length - 2).Replace("[", "").Replace("]", "");
                }
                inputArray = firstPart.Concat(new string[] { lastPart }).ToArray();
            }
            return inputArray;
        }

        /// <summary>
        /// Formats an output value according to the current output mapping configuration.
        /// </summary>
        /// <param name="outputIndex">Index of the output (0-7).</param>
        /// <param name="value">New value to format.</param>
        /// <returns>Formatted value string accounting for stereo/mono mapping.</returns>
        public string Helper_FormatOutgoingOutputValue(int outputIndex, string value)
        {
            string outputvalue = "";
            // An empty string is returned when no branch matches, such as a ZONEMIX8 output not in
            // mode "s" or a mode other than "s" or "m".
            if (ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                if (ActiveRepo.output_out[outputIndex].mode == "s")
                {
                    // A mapper value of 1 sends a single lowercase value; any other value
                    // duplicates it as a bracketed pair, e.g. "ON" becomes "[on,on]".
                    outputvalue = ActiveRepo.mapper.output_out[outputIndex] == 1 ? value.ToString().ToLower() : ("[" + value.ToString().ToLower() + "," + value.ToString().ToLower() + "]");
                }
                else if (ActiveRepo.output_out[outputIndex].mode == "m")
                {
                    outputvalue = ActiveRepo.mapper.output_out[outputIndex] == 1 ? value.ToString().ToLower() : ("[" + value.ToString().ToLower() + "," + value.ToString().ToLower() + "]");
                }
            }
            else if (ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX8 && ActiveRepo.output_out[outputIndex].mode == "s")
            {
                outputvalue = ActiveRepo.mapper.output_out[outputIndex] == 1 ? value.ToString().ToLower() : ("[" + value.ToString().ToLower() + "," + value.ToString().ToLower() + "]");
            }
            return outputvalue;
        }

        /// <summary>
        /// Preloads the remotes window in a hidden state to ensure smooth opening.
        /// </summary>
        private void Helper_PreloadRemoteWindows()
        {
            try
            {
                // The window is rebuilt only if it was never created or has not loaded, so
                // repeated calls reuse a loaded instance.
                if (remotesSubWindow == null || !remotesSubWindow.IsLoaded)
                {
                    remotesSubWindow = new RemotesWindow();
                    remotesSubWindow.ShowInTaskbar = true;
                    remotesSubWindow.Owner = Application.Current.MainWindow;
                    remotesSubWindow.Topmost = false;
                    remotesSubWindow.UpdateFormValues();
                    MainWindowHelper.Helper_WaitForXMilliSeconds(100, false, "Processing...");
                    // Showing and then hiding forces the window to load, so a later open does not
                    // pay the first-load cost; the short waits let each step take effect.
                    remotesSubWindow.Show();
                    MainWindowHelper.Helper_WaitForXMilliSeconds(100, false, "Processing...");
                    remotesSubWindow.Hide();
                }
                 

                Console.WriteLine("Preloaded Remotes Window");
            }
            catch { }

        }

        /// <summary>
        /// Disables all windows and shows a spinner for a specified duration.
        /// </summary>
        /// <param name="numberOfSeconds">Duration to wait in seconds.</param>
        public void Helper_DisableWindowsAndShowSpinner(int numberOfSeconds)
        {
            SpinnerWindow spinChild = new SpinnerWindow()
            {
                Owner = this,
                WindowStartupLocation = WindowStartupLocation.Manual
            };
            // Centers the spinner on this window using its current position and size.
            spinChild.Left = this.Left + (this.Width - spinChild.Width) / 2;
            spinChild.Top = this.Top + (this.Height - spinChild.Height) / 2;
            spinChild.Show();
            // Windows are disabled after the spinner is shown and re-enabled only after the wait,
            // so input stays blocked for the whole duration.
            this.Helper_SetAllWindowsToDisabled();
            MainWindowHelper.Helper_WaitForXSeconds_NoPopup(numberOfSeconds);
            spinChild.Close();
            this.Helper_SetAllWindowsToEnabled();
        }

        /// <summary>
        /// Attempts to export the device configuration to a file for recovery purposes.
        /// </summary>
        /// <remarks>
        /// Opens a save file dialog, allowing the user to save all system configurations
        /// to a file named with the current date.
        /// </remarks>
        public void Helper_AttemptExportConfigForRecovery()
        {
            Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow();

            // Slashes in the short date are replaced with underscores because '/' cannot appear in
            // a file name.
            var dialog = new Microsoft.Win32.SaveFileDialog() { Title = "Save configuration file", InitialDirectory = "", Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*", FilterIndex = 1, CheckFileExists = false, CheckPathExists = true, FileName = "ZONEMIX Configuration_" + DateTime.Now.Date.ToShortDateString().Replace("/", "_") };
            var result = dialog.ShowDialog();
            if (result == true)
            {                                       
                Helper_AttemptToSaveAllSystemConfigurations(dialog.FileName);
            }
        }
    }
}
