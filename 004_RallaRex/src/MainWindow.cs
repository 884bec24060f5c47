/*
 * Maps zero-based channel indexes to per-channel sub-windows, runs two Updater instances whose
 * status and config events are replayed on the UI dispatcher, and shows a splash screen and
 * progress windows. Each Start method creates an Updater only when its field is null, attaches the
 * handlers and starts it; each Stop method stops it and clears the field. The handlers check that
 * field, and for the remote updater also Updater_ExecuteFlag, so events that arrive after a stop
 * do nothing. Progress windows disable every other window while shown and re-enable them on stop
 * or on error.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using RallaRex.Repository;


namespace RallaRex
{    
    public partial class MainWindow : Window
    {

        public void PresetZoneRepository_Action_Create()
        {
        }

        /// <summary>
        /// Only indexes 0, 1 and 6 map to a window; any other index, such as 2, returns null, so
        /// callers must handle a null result.
        /// </summary>
        private InputFilterWindow GetInputFilterWindow(int inputIndex)
        {
            if (inputIndex == 0)
                return Input1FilterWindow;
            if (inputIndex == 1)
                return Input2FilterWindow;
            if (inputIndex == 6)
                return Input7FilterWindow;
            return null;
        }

        /// <summary>
        /// Index 0 gives Output1 through index 7 giving Output8; anything outside 0–7, including
        /// negatives, returns null.
        /// </summary>
        private OutputFilterWindow GetOutputFilterWindow(int outputIndex)
        {
            if (outputIndex == 0)
                return Output1FilterWindow;
            if (outputIndex == 1)
                return Output2FilterWindow;
            if (outputIndex == 2)
                return Output3FilterWindow;
            if (outputIndex == 3)
                return Output4FilterWindow;
            if (outputIndex == 4)
                return Output5FilterWindow;
            if (outputIndex == 5)
                return Output6FilterWindow;
            if (outputIndex == 6)
                return Output7FilterWindow;
            if (outputIndex == 7)
                return Output8FilterWindow;
            return null;
        }

        /// <summary>
        /// Same zero-based 0–7 mapping as the filter lookup; out-of-range indexes return null.
        /// </summary>
        private OutputToneControlWindow GetOutputToneControlWindow(int outputIndex)
        {
            if (outputIndex == 0)
                return Output1ToneControlWindow;
            if (outputIndex == 1)
                return Output2ToneControlWindow;
            if (outputIndex == 2)
                return Output3ToneControlWindow;
            if (outputIndex == 3)
                return Output4ToneControlWindow;
            if (outputIndex == 4)
                return Output5ToneControlWindow;
            if (outputIndex == 5)
                return Output6ToneControlWindow;
            if (outputIndex == 6)
                return Output7ToneControlWindow;
            if (outputIndex == 7)
                return Output8ToneControlWindow;
            return null;
        }

        /// <summary>
        /// Same zero-based 0–7 mapping; out-of-range indexes return null.
        /// </summary>
        private OutputDelayWindow GetOutputDelayWindow(int outputIndex)
        {
            if (outputIndex == 0)
                return Output1DelayWindow;
            if (outputIndex == 1)
                return Output2DelayWindow;
            if (outputIndex == 2)
                return Output3DelayWindow;
            if (outputIndex == 3)
                return Output4DelayWindow;
            if (outputIndex == 4)
                return Output5DelayWindow;
            if (outputIndex == 5)
                return Output6DelayWindow;
            if (outputIndex == 6)
                return Output7DelayWindow;
            if (outputIndex == 7)
                return Output8DelayWindow;
            return null;
        }

        /// <summary>
        /// Same zero-based 0–7 mapping; out-of-range indexes return null.
        /// </summary>
        private OutputCrossoverWindow GetOutputCrossoverWindow(int outputIndex)
        {
            if (outputIndex == 0)
                return Output1CrossoverWindow;
            if (outputIndex == 1)
                return Output2CrossoverWindow;
            if (outputIndex == 2)
                return Output3CrossoverWindow;
            if (outputIndex == 3)
                return Output4CrossoverWindow;
            if (outputIndex == 4)
                return Output5CrossoverWindow;
            if (outputIndex == 5)
                return Output6CrossoverWindow;
            if (outputIndex == 6)
                return Output7CrossoverWindow;
            if (outputIndex == 7)
                return Output8CrossoverWindow;
            return null;
        }

        /// <summary>
        /// Public counterpart of the other lookups, with the same 0–7 mapping and a null result for
        /// any other index.
        /// </summary>
        public OutputCompressorWindow GetOutputCompressorWindow(int outputIndex)
        {
            if (outputIndex == 0)
                return Output1CompressorWindow;
            if (outputIndex == 1)
                return Output2CompressorWindow;
            if (outputIndex == 2)
                return Output3CompressorWindow;
            if (outputIndex == 3)
                return Output4CompressorWindow;
            if (outputIndex == 4)
                return Output5CompressorWindow;
            if (outputIndex == 5)
                return Output6CompressorWindow;
            if (outputIndex == 6)
                return Output7CompressorWindow;
            if (outputIndex == 7)
                return Output8CompressorWindow;
            return null;
        }

        public ConnectionWindow GetConnectionWindow()
        {
            return ConnectionSubWindow;
        }

        public void StartLocalUpdater()
        {
            // The null guard makes repeated calls harmless: a second call neither creates another
            // Updater nor attaches the handlers twice.
            if (localStatusUpdater == null)
            {
                localStatusUpdater = new Updater();
                if (localStatusUpdater != null)
                {
                    // Handlers are attached before Start so events raised as soon as the updater
                    // runs reach them.
                    localStatusUpdater.performStatusUpdate += PerformLocalStatusUpdate;
                    localStatusUpdater.performConfigUpdate += PerformLocalConfigUpdate;
                    localStatusUpdater.Start();
                    Console.WriteLine("localStatusUpdater has been initiated");
                }
            }
        }

        public void StopLocalUpdater()
        {
            // Clearing the field after Stop lets StartLocalUpdater build a fresh instance and
            // makes the local handlers ignore any late event from the stopped one.
            if (localStatusUpdater != null)
            {
                localStatusUpdater.Stop();
                localStatusUpdater = null;
            }
        }

        public void StartUpdater()
        {
            if (statusUpdater == null)
            {
                statusUpdater = new Updater();
                if (statusUpdater != null)
                {
                    // The flag is raised before Start so the first events are not dropped by the
                    // flag checks in the handlers.
                    Updater_ExecuteFlag = true;
                    statusUpdater.performStatusUpdate += PerformStatusUpdate;
                    statusUpdater.performConfigUpdate += PerformConfigUpdate;
                    statusUpdater.Start();
                }
            }
        }

        public void StopUpdater()
        {
            if (statusUpdater != null)
            {
                // The flag is lowered before Stop so events already in flight return early instead
                // of touching the UI.
                Updater_ExecuteFlag = false;
                statusUpdater.Stop();
                statusUpdater = null;
            }
        }

        public void PerformLocalStatusUpdate(object s, DataEventArgs e)
        {
            if (localStatusUpdater != null)
            {
                // Invoke is synchronous, so the updater's thread waits until both UI updates have
                // finished on the window's thread.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    UpdateOutputStatus();
                    UpdateUICustomHandler();
                }));
            }
        }

        public void PerformLocalConfigUpdate(object s, DataEventArgs e)
        {
            if (localStatusUpdater != null)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    UpdateSchedulerButton();
                }));
            }
        }

        public void UpdateUICustomHandler()
        {
            // Runs on every local status tick, so the main window is set back to not-topmost each
            // time.
            Topmost = false;
        }

        public void PerformStatusUpdate(object s, DataEventArgs e)
        {
            // Checked on the updater thread to skip dispatching at all, and checked again inside
            // the lambda because StopUpdater can run on the UI thread while this call waits to be
            // dispatched.
            if (!Updater_ExecuteFlag)
                return;

            bool updateRepo = false;
            if (statusUpdater != null)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (!Updater_ExecuteFlag)
                        return;

                    UpdateStatusLevels();
                    UpdateRTCStatus();

                    // The priority window takes precedence: when it exists, only its IsLoaded
                    // state decides, and the override window is checked only when
                    // PrioritySubWindow is null. For example, an existing but unloaded priority
                    // window with a loaded override window gives no repository refresh.
                    if (PrioritySubWindow != null)
                    {
                        if (PrioritySubWindow.IsLoaded)
                            updateRepo = true;
                    }
                    else if (MasterOverrideSubWindow != null && MasterOverrideSubWindow.IsLoaded)
                    {
                        updateRepo = true;
                    }

                    // updateRepo is captured by the lambda, and the refresh runs on the UI thread
                    // within the same dispatched call as the level and clock updates.
                    if (updateRepo)
                        RepoManagement.GetPriorityRepo();
                }));
            }
        }

        public void PerformConfigUpdate(object s, DataEventArgs e)
        {
            if (!Updater_ExecuteFlag)
                return;

            if (statusUpdater != null)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (!Updater_ExecuteFlag)
                        return;

                    // Both branches run the same four updates in the same order, so every config
                    // tick refreshes the main window, remotes, GPIO and scheduler regardless of
                    // COMMSMODE.
                    if (COMMSMODE == default(RepoConfig.CommsModeEnum))
                    {
                        UpdateMainWindow();
                        UpdateRemotesStatus();
                        UpdateGPIOStatus();
                        UpdateSchedulerStatus();
                        return;
                    }

                    UpdateMainWindow();
                    UpdateRemotesStatus();
                    UpdateGPIOStatus();
                    UpdateSchedulerStatus();
                }));
            }
        }

        /// <summary>
        /// Lets other code test whether the remote updater is currently allowed to act on its
        /// events.
        /// </summary>
        public bool Updater_GetAllowExecuteFlag()
        {
            return Updater_ExecuteFlag;
        }

        public void SplashStart()
        {
            // The splash gets its own thread so it can keep painting while the main thread is
            // busy; WPF windows need an STA thread.
            SplashScreenThread = new Thread(new ThreadStart(SplashOpen));
            SplashScreenThread.SetApartmentState(ApartmentState.STA);
            // As a foreground thread it keeps the process alive until its dispatcher loop ends,
            // which happens once the splash is closed.
            SplashScreenThread.IsBackground = false;
            SplashScreenThread.Start();
        }

        public void SplashOpen()
        {
            // Runs on the splash thread, so Splash and its Dispatcher belong to that thread.
            Splash = new SplashScreen();
            Splash.ShowInTaskbar = true;
            Splash.Show();
            Splash.Closed += (sender2, e2) =>
            {
                // Shutting down the splash thread's dispatcher ends the Dispatcher.Run loop below,
                // which lets the thread finish.
                Splash.Dispatcher.InvokeShutdown();
            };
            // Pumps messages for the splash window on this thread until the Closed handler shuts
            // the dispatcher down.
            Dispatcher.Run();
        }

        public void SplashStop()
        {
            // Any exception, such as when the splash thread has not yet assigned Splash or it has
            // already closed, is ignored.
            try
            {
                // The window must be closed on its own thread: close directly when already there,
                // otherwise marshal Close to the splash dispatcher and wait.
                if (Splash.Dispatcher.CheckAccess())
                    Splash.Close();
                else
                    Splash.Dispatcher.Invoke(DispatcherPriority.Normal, new ThreadStart(Splash.Close));
            }
            catch
            {
            }
        }

        public void ProgressStart(string title)
        {
            // The whole sequence runs on the application dispatcher, so callers on any thread can
            // start a progress window.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Closing any existing progress window first keeps at most one open and
                    // re-enables windows before they are disabled again.
                    ProgressStop();
                    Helper_SetAllWindowsToDisabled();
                    ProgressBarWindow = new ProgressWindow();
                    ProgressBarWindow.ProgressWindow_SetTitle(title);
                    ProgressBarWindow.ShowInTaskbar = true;
                    ProgressBarWindow.Topmost = true;
                    // The progress window itself is disabled so it only displays progress and
                    // takes no input.
                    ProgressBarWindow.IsEnabled = false;
                    ProgressBarWindow.Show();
                }
                catch
                {
                    // On failure the user is alerted and the other windows are re-enabled so the
                    // UI is not left locked.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in starting progress windows.", "Error", PromptAlertWindowButtonEnum.OK);
                    Helper_SetAllWindowsToEnabled();
                }
            }));
        }

        public void ProgressUpdate(int progress)
        {
            // Unlike start and stop, this runs on the caller's thread without dispatching, and
            // does nothing but yield the UI when no progress window exists.
            try
            {
                if (ProgressBarWindow != null)
                {
                    // Blocks the calling thread for about 5 ms on an event that is never
                    // signalled.
                    new ManualResetEvent(false).WaitOne(5);
                    ProgressBarWindow.ProgressWindow_UpdateProgress(progress);
                    // Windows are disabled again and the progress window reasserted as topmost on
                    // every update.
                    Helper_SetAllWindowsToDisabled();
                    ProgressBarWindow.Topmost = true;
                }
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in updating progress windows.", "Error", PromptAlertWindowButtonEnum.OK);
                Helper_SetAllWindowsToEnabled();
            }
            // Runs even when there is no progress window or an error occurred, so the UI gets a
            // chance to refresh after every call.
            MainWindowHelper.Helper_UI_AllowUIToUpdate();
        }

        public void ProgressStop()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    if (ProgressBarWindow != null)
                    {
                        // Windows are re-enabled before the progress window closes; clearing the
                        // field makes a second stop a no-op and lets ProgressStart create a new
                        // window.
                        Helper_SetAllWindowsToEnabled();
                        ProgressBarWindow.Close();
                        ProgressBarWindow = null;
                    }
                }
                catch
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in stopping progress windows.", "Error", PromptAlertWindowButtonEnum.OK);
                    Helper_SetAllWindowsToEnabled();
                }
            }));
        }

        public void ProgressIndefiniteStart(string title)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Closing any existing indefinite window first keeps at most one open at a
                    // time.
                    ProgressIndefiniteStop();
                    Helper_SetAllWindowsToDisabled();
                    ProgressIndefiniteBarWindow = new ProgressIndefiniteWindow();
                    ProgressIndefiniteBarWindow.ProgressIndefiniteWindow_SetTitle(title);
                    ProgressIndefiniteBarWindow.ShowInTaskbar = true;
                    ProgressIndefiniteBarWindow.Topmost = true;
                    ProgressIndefiniteBarWindow.IsEnabled = false;
                    ProgressIndefiniteBarWindow.Show();
                    // Activate brings the new window to the foreground as well as keeping it
                    // topmost.
                    ProgressIndefiniteBarWindow.Activate();
                }
                catch
                {
                    // On failure the user is alerted and the other windows are re-enabled.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in starting progress indefinite windows.", "Error", PromptAlertWindowButtonEnum.OK);
                    Helper_SetAllWindowsToEnabled();
                }
            }));
        }

        public void ProgressIndefiniteStop()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // When no indefinite window is open, stopping changes nothing; otherwise
                    // windows are re-enabled, the window is closed and the field cleared.
                    if (ProgressIndefiniteBarWindow != null)
                    {
                        Helper_SetAllWindowsToEnabled();
                        ProgressIndefiniteBarWindow.Close();
                        ProgressIndefiniteBarWindow = null;
                    }
                }
                catch
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in stopping progress indefinite windows.", "Error", PromptAlertWindowButtonEnum.OK);
                    Helper_SetAllWindowsToEnabled();
                }
            }));
        }
    }
}
