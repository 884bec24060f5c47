/*
 * Static helpers for the main window: they build combo box entries from input names in the
 * repository, copy directory trees, show modal alert, prompt and option dialogs, swap list items,
 * run an accessory firmware update, wait while keeping the UI responsive, and write to the serial
 * log window. The firmware update drives the main window's progress bar while it reads comms
 * lines, then sends a reboot command and polls online status, using the millisecond wait between
 * tries. All the wait helpers keep the UI responsive by calling Helper_UI_AllowUIToUpdate, which
 * runs a nested dispatcher frame on the calling thread. Many methods cast
 * Application.Current.MainWindow to MainWindow, so that window must be the application's main
 * window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using RallaRex.Repository;
using static RallaRex.MainWindow;

namespace RallaRex
{
    /// <summary>
    /// Holds no state; every member is static and works on the repository, the file system or the
    /// current main window.
    /// </summary>
    class MainWindowHelper
    {
        /// <summary>
        /// Get a subset of zonemix input names. 
        /// GOTCHA The subset is grabbed from the zonemix controller repo
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static Combobox_data[] RepoGet_inputNames_fromRange(int startIndex,int endIndex)
        {
            // The range is half-open, [startIndex, endIndex). For example, start 2 and end 5 give
            // three entries, for inputs 2, 3 and 4. An equal or reversed pair returns null, so
            // callers must check for null.
            if (endIndex > startIndex)
            {
                Combobox_data[] names = new Combobox_data[endIndex - startIndex];

                // i fills the output array from zero, while j walks the repository indexes from
                // startIndex.
                int i = 0;
                for (int j = startIndex; j < endIndex; j++)
                {
                    Combobox_data cb_data = new Combobox_data();
                    // Each name is read from the active repository entry at index j, and every
                    // entry gets the same fixed selectable state, height and weight.
                    cb_data.Name = RepoHandler_Get.RepoGet_active_inX_name(j);
                    cb_data.IsSelectable = true;
                    cb_data.Height = "22";
                    cb_data.FontWeight = "Normal";
                    names[i] = cb_data;
                    i++;
                }

                return names;
            }
            else
            {
                //Invalid range
                return null;
            }

          
        }

        /// <summary>
        /// Copy whole of directory
        /// </summary>
        /// <param name="sourceDirectory"></param>
        /// <param name="targetDirectory"></param>
        /// <returns></returns>
        public static bool Helper_CopyDirectory(string sourceDirectory, string targetDirectory)
        {
            // Building a DirectoryInfo does not touch the disk, so a bad path only fails inside
            // the copy, which reports it with an alert.
            DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

            // The result is true only if the top-level call gets through every file and
            // subdirectory without an exception reaching its catch.
            return Helper_PerformCopyAll(diSource, diTarget);

            
        }

        /// <summary>
        /// Copy partial section of directory
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public static bool Helper_PerformCopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // An exception at this level shows a modal alert and returns false. Files copied
            // before the failure stay in the target.
            try
            {
                // CreateDirectory does nothing if the target already exists, so copying into an
                // existing folder merges the contents.
                Directory.CreateDirectory(target.FullName);

                // Copy each file into the new directory.
                foreach (FileInfo fi in source.GetFiles())
                {
                    // Overwrite is true, so a file with the same name in the target is replaced.
                    fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
                }

                // Copy each subdirectory using recursion.
                foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
                {
                    // CreateSubdirectory returns the existing folder if it is already there, and
                    // the recursion then copies that subtree into it.
                    DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                    Helper_PerformCopyAll(diSourceSubDir, nextTargetSubDir);
                }

                return true;
            }
            catch (Exception ex)
            {
                Helper_Popup_ShowAlertMessage("Failed in PerformCopyAll. Error is:" + ex.Message.ToString() + ".\n\nSource directory is:" + source.FullName + "\nTarget directory is:" + target.FullName, "Failed to copy files", PromptAlertWindowButtonEnum.Continue);
            }

            return false;
        }

        #region Pop Up Helper Functions


        /// <summary>
        /// Dispatcher.Invoke runs the dialog synchronously on the UI thread, so a background thread
        /// can call this and blocks until the user closes the alert.
        /// </summary>
        public static void Helper_Popup_ShowAlertMessage(string message, string title, PromptAlertWindowButtonEnum promptAlertWindowButton)
        {
            Application.Current.Dispatcher.Invoke(() => {
                var alertPopupWindow =
                       new AlertPopupWindow
                       {
                           ShowInTaskbar = true,
                           Owner = Application.Current.MainWindow,
                           TitleText = title,
                           PromptText = message,
                           PromptAlertWindowButton = promptAlertWindowButton,
                           Topmost = true
                       };
                // Runs after the initializer, so every property is already set before the form is
                // updated and shown.
                alertPopupWindow.UpdateFormValues();
                alertPopupWindow.ShowDialog();


            });
            

        }
        
        /// <summary>
        /// Same as the overload above, plus an extra text passed to the window as
        /// AdditionalInformation.
        /// </summary>
        public static void Helper_Popup_ShowAlertMessage(string message, string title, PromptAlertWindowButtonEnum promptAlertWindowButton, string additionalInformation)
        {
            Application.Current.Dispatcher.Invoke(() => {

                var alertPopupWindow =
                       new AlertPopupWindow
                       {
                           ShowInTaskbar = true,
                           Owner = Application.Current.MainWindow,
                           TitleText = title,
                           PromptText = message,
                           AdditionalInformation = additionalInformation,
                           PromptAlertWindowButton = promptAlertWindowButton,
                           Topmost = true
                       };
                alertPopupWindow.UpdateFormValues();
                alertPopupWindow.ShowDialog();

            });

        }

        /// <summary>
        /// Unlike the alert helpers, this is not marshalled through the dispatcher; it reads
        /// Application.Current.MainWindow and creates a window directly, so it must be called on
        /// the UI thread.
        /// </summary>
        public static bool Helper_Popup_ShowPromptMessage(string message, string title, PromptPopupWindowButtonEnum promptPopupWindowButton)
        {
            
            var promptPopupWindow =
                   new PromptPopupWindow
                   {
                       ShowInTaskbar = true,
                       Owner = Application.Current.MainWindow,
                       TitleText = title,
                       PromptText = message,
                       PromptPopupWindowButtonType = promptPopupWindowButton,
                       Topmost = true
                   };
            promptPopupWindow.UpdateFormValues();
            promptPopupWindow.Activate();
           
            // ShowDialog returns a nullable bool, so a result of false or null (the window closed
            // without a result) both give false.
            return promptPopupWindow.ShowDialog() == true;
        }
        public static bool Helper_Popup_ShowPromptMessage(string message, string title, PromptPopupWindowButtonEnum promptPopupWindowButton, string additionalInformation)
        {

            var promptPopupWindow =
                   new PromptPopupWindow
                   {
                       ShowInTaskbar = true,
                       Owner = Application.Current.MainWindow,
                       TitleText = title,
                       PromptText = message,
                       AdditionalInformation = additionalInformation,
                       PromptPopupWindowButtonType = promptPopupWindowButton,
                       Topmost = true
                   };
            promptPopupWindow.UpdateFormValues();
            promptPopupWindow.Activate();

            return promptPopupWindow.ShowDialog() == true;
        }

        /// <summary>
        /// The choice is read from PromptResult after the dialog closes; the ShowDialog return
        /// value is ignored.
        /// </summary>
        public static PromptOptionsWindowButtonResultEnum Helper_Popup_ShowOptionsMessage(string message, string title, PromptOptionsWindowButtonEnum promptOptionsWindowButton)
        {

            var promptOptionsWindow =
                   new PromptOptionsWindow
                   {
                       ShowInTaskbar = true,
                       Owner = Application.Current.MainWindow,
                       TitleText = title,
                       PromptText = message,
                       PromptOptionsWindowButtonEnum = promptOptionsWindowButton,
                       Topmost = true
                   };
            promptOptionsWindow.UpdateFormValues();
            promptOptionsWindow.Activate();
            
            promptOptionsWindow.ShowDialog();

            return promptOptionsWindow.PromptResult;
        }

        #endregion

        #region Util Functions

        /// <summary>
        /// Comboxbox list item swapper
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="indexA"></param>
        /// <param name="indexB"></param>
        /// <returns></returns>
        public static IList<T> Helper_Util_ListSwap<T>(IList<T> list, int indexA, int indexB)
        {
            // Swaps in place and returns the same list, so a call can be chained. Equal indexes
            // leave the list unchanged, and an index out of range throws from the list's indexer.
            T tmp = list[indexA];
            list[indexA] = list[indexB];
            list[indexB] = tmp;
            return list;
        }

        #endregion


        #region "Other"

        /// <summary>
        /// Looks for firmware update
        /// </summary>
        /// <param name="serialNumberShort"></param>
        /// <returns></returns>
        public static bool Helper_Remotes_UpdateFirmware(string serialNumberShort)
        {
            // line is shared by all three phases: the read loop, the reboot loop and the online
            // poll.
            string line = "";
            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_NoReadReply("sendfw " + serialNumberShort + "");

            // The order of the checks matters. A line that contains both a percent sign and
            // SUCCESS is treated as progress, and a line with none of the expected words aborts
            // the update.
            while (true)
            {
                try
                {
                    line = ((MainWindow)Application.Current.MainWindow).MainWindow_ReadComms_ReadLine();
                    Console.WriteLine("Firmware Update Echo: " + line);

                    if (line.Contains("No later version of firmware found"))
                    {
                        // When there is no newer firmware, the loop ends and the reboot and online
                        // steps below still run.
                        break;
                    }
                    else if (line.Contains("starting"))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStart("Updating Accessory Firmware");
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(0);
                    }
                    else if (line.Contains("%"))
                    {
                        // The text before the first percent sign becomes the progress value. For
                        // example, "45% complete" gives "45", which becomes 45. A non-numeric
                        // prefix makes Convert throw, and the catch below reports a comms failure.
                        string[] str1 = System.Text.RegularExpressions.Regex.Split(line, "%");
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(Convert.ToInt32(str1[0]));
                    }
                    else if (line.Contains("finished") || line == "")
                    {

                    }
                    else if (line.Contains("SUCCESS"))
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressUpdate(100);
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        break;

                    }
                    else //GOTCHA assume any unexpected text to mean a failure.
                    {
                        ((MainWindow)Application.Current.MainWindow).ProgressStop();
                        Helper_Popup_ShowAlertMessage("Error. Unexpected communication during firmware update process", "Attention", PromptAlertWindowButtonEnum.OK);
                        return false; //GOTCHA
                    }
                }
                catch
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressStop();
                    // Also reached by parse errors from the progress branch, not only by read
                    // failures.
                    Helper_Popup_ShowAlertMessage("Unexpected comms failure during accessory firmware update", "Attention", PromptAlertWindowButtonEnum.OK);
                    return false; //GOTCHA
                }
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();

            //GOTCHA now reboot the wall panel. try 100 times and 100 milliseconds per try
            int maxTries = 0;
            // Left false unless a reboot reply arrives. It is only checked when the reboot branch
            // runs.
            bool successFlag = false;

            //GOTCHA dont try and reboot hub. takes to long to come online. Assume its taking care off itself?
            if (serialNumberShort != "EWA00001")
            {
                // Up to 100 attempts with a 100 ms wait between them, about ten seconds plus
                // command time. Any non-empty reply counts as success, and its content is not
                // inspected.
                while (maxTries < 100)
                {
                    // The reply is assigned to line inside the condition, so a successful reply
                    // replaces the last firmware echo.
                    if ((line = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave reboot " + serialNumberShort + "")) == string.Empty)
                    {
                        successFlag = false;
                    }
                    else
                    {
                        successFlag = true;
                        break;
                    } 

                    maxTries++;
                    // Waits under 1500 ms show no progress dialog, so the retries run without a
                    // popup.
                    Helper_WaitForXMilliSeconds(100); 
                }

                if (!successFlag)
                {
                    Helper_Popup_ShowAlertMessage("Failed to reboot acessory after firmware update", "Attention", PromptAlertWindowButtonEnum.OK);
                    return false;
                }
            }
                
            

            //GOTCHA now wait for wall panel to come online. try 100 times and 100 milliseconds per try
            bool successFlag1 = false;
            // Resets the shared counter so the online poll gets its own 100 attempts.
            maxTries = 0;
            
            while (maxTries < 100)
            {
                string result;
                if ((result = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console("slave isonline " + serialNumberShort + "")) == string.Empty)
                {
                    successFlag1 = false;
                }
                else
                {
                    // line is only replaced by a non-empty reply, so it can hold an older value
                    // between polls.
                    line = result;
                }
                // The check on result keeps a stale line from earlier phases from counting as
                // online. The match is a case-sensitive substring test.
                if (result != string.Empty && line.Contains("ONLINE"))
                {
                    successFlag1 = true;
                    break;
                }
                
                maxTries++;
                Helper_WaitForXMilliSeconds(100);
            }
            if (!successFlag1)
            {
                Helper_Popup_ShowAlertMessage("Wall panel did not come online after firmware update", "Attention", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forces dispatcher to allow UI to update in syncronous processes
        /// </summary>
        public static void Helper_UI_AllowUIToUpdate()
        {
            // Pushes a nested dispatcher frame and queues a callback at Input priority that ends
            // it. PushFrame therefore returns only after the dispatcher has processed the pending
            // work queued ahead of that callback, such as rendering and layout.
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input,
                new Action(delegate () { frame.Continue = false; }));
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Wait for x number of seconds and show wait message progress bar. (MUST RUN SYNCRONOUSLY)
        /// GOTCHA !!! THIS FUNCTION DOESNT CHECK FOR IDLE TO SERIAL PORT, SO WILL ONLY WORK FOR NON SERIAL REQUESTS
        /// GOTCHA !!! tHIS EATS IN TO UI THREAD RESOURCES!!! USE WITH CARE!
        /// </summary>
        /// <param name="seconds"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static bool Helper_WaitForXSeconds(int seconds, string caption)
        {
            bool oneSecondElapsed = false;
            DateTime dtStartTime = DateTime.Now;
            DateTime dtEndTime = DateTime.Now;

            ((MainWindow)Application.Current.MainWindow).ProgressStart(caption);
            for (double i = 0; i < seconds; i++)
            {
                // i is a double so the division is not integer division. With seconds = 4, the bar
                // shows 25, 50, 75 and 100 at the start of each second. With zero or negative
                // seconds the loop never runs, but the bar is still started and stopped.
                int percent = (int)(((i + 1) / seconds) * 100f);
                ((MainWindow)Application.Current.MainWindow).ProgressUpdate(percent);

                dtStartTime = DateTime.Now;
                oneSecondElapsed = false;
                while(!oneSecondElapsed)
                {
                    // TimeSpan.Seconds is only the seconds part of the span, not the total. The
                    // span is checked about every 100 ms, so it reaches 1 long before it could
                    // wrap.
                    if (((TimeSpan)(DateTime.Now - dtStartTime)).Seconds >= 1)
                    {
                        dtStartTime = DateTime.Now;
                        oneSecondElapsed = true;
                        
                        Console.WriteLine("Wait one second elapsed..");
                    }

                    Helper_UI_AllowUIToUpdate();
                    
                    // Each simulated second ends at the first check after one second has passed,
                    // so the total wait runs slightly longer than requested.
                    System.Threading.Thread.Sleep(100);
                }
                
            }
            ((MainWindow)Application.Current.MainWindow).ProgressStop();
            return true;
        }

        /// <summary>
        /// Wait for x number of seconds without a progress bar. (MUST RUN SYNCRONOUSLY)
        /// GOTCHA !!! THIS FUNCTION DOESNT CHECK FOR IDLE TO SERIAL PORT, SO WILL ONLY WORK FOR NON SERIAL REQUESTS
        /// GOTCHA !!! tHIS EATS IN TO UI THREAD RESOURCES!!! USE WITH CARE!
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public static bool Helper_WaitForXSeconds_NoPopup(int seconds)
        {
            bool oneSecondElapsed = false;
            DateTime dtStartTime = DateTime.Now;
            DateTime dtEndTime = DateTime.Now;

            // Same timing as the method above, but with 10 ms sleeps and no progress bar.
            for (double i = 0; i < seconds; i++)
            {
                int percent = (int)(((i + 1) / seconds)*100f);
                
                dtStartTime = DateTime.Now;
                oneSecondElapsed = false;
                while (!oneSecondElapsed)
                {
                    if (((TimeSpan)(DateTime.Now - dtStartTime)).Seconds >= 1)
                    {
                        dtStartTime = DateTime.Now;
                        oneSecondElapsed = true;
                        Console.WriteLine("Wait one second elapsed..");
                    }
                    Helper_UI_AllowUIToUpdate();
                    System.Threading.Thread.Sleep(10);      
                }
            }
            return true;
        }

        
        public static bool Helper_WaitForXMilliSeconds(int milliseconds, bool showWaitDialogBoxFlag = true, string title = "Processing...")
        {
            // A Stopwatch is used here, so the wait does not depend on changes to the wall clock,
            // unlike the DateTime-based waits.
            var sw = System.Diagnostics.Stopwatch.StartNew();

            // The indefinite progress dialog starts only for waits of at least 1500 ms with the
            // flag set, and the stop below uses the same condition so the start and stop stay
            // paired.
            if(milliseconds>=1500 && showWaitDialogBoxFlag)
            {
                ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStart(title);
            }

            // There is no sleep, so the thread keeps pumping the dispatcher for the whole wait.
            // With <=, the wait lasts at least the requested time, and even 0 ms pumps once.
            while (sw.ElapsedMilliseconds <= milliseconds)
            {
                Helper_UI_AllowUIToUpdate();
            }

            if (milliseconds >= 1500)
            {
                if (showWaitDialogBoxFlag)
                {
                    ((MainWindow)Application.Current.MainWindow).ProgressIndefiniteStop();
                }
            }

            return true;
        }

        public static void Helper_LogText(string message)
        {
            // When the serial log window is not open, the message is dropped without any error.
            if (((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow != null)
            {
                try
                {
                    // Adds a 12-hour timestamp with milliseconds and AM/PM, for example
                    // "03:07:09.250 PM reply".
                    message = DateTimeOffset.Now.ToString("hh:mm:ss.fff tt") + " " + message;
                    ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.SerialLog_PrintMessage(message);
                }
                catch (Exception ex)
                {
                    ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.SerialLog_PrintMessage("Failed to print message. Error is: " + ex.Message.ToString() + "\r\n");
                }
            }
        }

        /// <summary>
        /// Enabled or diables the serial log filter
        /// </summary>
        /// <param name="val"></param>
        public static void Helper_LogText_EnableFilter1(bool val)
        {
            // Does nothing unless the serial log window is open, so a filter setting made before
            // the window opens is not applied.
            if (((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow != null)
            {
                ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.SerialLog_SetFilter1Enable(val);
                
            }
        }

        #endregion

    }
}
