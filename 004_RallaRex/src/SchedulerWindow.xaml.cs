/*
 * Builds and runs the scheduler configuration window. The constructor loads any saved calendar
 * file into the calendar model, hands the appointments to the scheduler repository, and starts a
 * one-second timer. Each tick, UpdateWindow copies the device's scheduler state onto the form. The
 * remaining handlers open the task, day and schedule sub-windows, save the whole schedule to the
 * firmware, and close the window. Saving pauses the main window's updaters and this window's tick
 * work, then restarts them. The directory helpers clear local working folders and queue
 * daylight-saving files for upload, over either the serial transfer queue or the HTTP queue.
 */
using DevComponents.WpfSchedule.Model.Serialization;
using DevComponents.WpfSchedule.Model;
using DevComponents.WpfSchedule;
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using Xceed.Wpf.Toolkit;
using RallaRex.Scheduler;
using RallaRex.Repository;
using RallaRex.Helpers;
using RallaRex.Properties;

namespace RallaRex
{
    public partial class SchedulerWindow : Window
    {
        /// <summary>
        /// Field initialisers run before the constructor, so this cast happens when the window is
        /// created. It throws if the application's main window is not a MainWindow.
        /// </summary>
        MainWindow MainWindowRef = (MainWindow)Application.Current.MainWindow;

        #region Class Variables

        //Subwindows
        public RallaRex.Scheduler.SchedulerManageTasksWindow SchedulerManageTasksSubWindow;
        /// <summary>
        /// Sub-window references are kept so the handlers below can reuse an open window, and so
        /// exit can close whichever ones are still set.
        /// </summary>
        public RallaRex.Scheduler.SchedulerAddEditTaskScheduleWindow SchedulerAddEditTaskScheduleSubWindow;
        public RallaRex.Scheduler.SchedulerAddDayScheduleWindow SchedulerAddDayScheduleSubWindow;
        public RallaRex.Scheduler.SchedulerEditTaskListWindow SchedulerEditTaskListSubWindow;
        /// <summary>
        /// Exit closes this window if it is set, but no handler shown here ever creates it.
        /// </summary>
        SchedulerDeleteScheduleWindow SchedulerDeleteScheduleSubWindow;

        /// <summary>
        /// Initial range bounds, taken from the repository's supported minimum and maximum dates.
        /// </summary>
        public PromptPopupWindow dialog_PromptPopupWindow;
        DateTime startDate = RepoConfig.MIN_DATETIMESUPPORTED;
        DateTime endDate = RepoConfig.MAX_DATETIMESUPPORTED;


        //Updater
        public DispatcherTimer updateStatusTimer;
        /// <summary>
        /// Holds the calendar model bound to calendarView. The scheduler repository is given this
        /// model's appointment collection in the constructor.
        /// </summary>
        public DispatcherTimer timeticker;
        public CalendarModel calendarModelBinding;

        //Button handlers
        private bool blockHandlers = true;

        //DateTime
        private bool dateTimeInitialiseFlag = true;

        #endregion

        #region Class Constructor

        /// <summary>
        /// The order of steps matters. The model is attached to the view, the view is styled, and
        /// the status timer is started. Then the appointment collection is handed to the repository
        /// and any saved calendar file is imported. Last, the title and close button are set for
        /// the current application mode.
        /// </summary>
        public SchedulerWindow()
        {
            //Load the Xaml style UI file
            InitializeComponent();

            // The model is created before the view is configured and before import, because
            // IcsImporter reads calendarView.CalendarModel.
            calendarModelBinding = new CalendarModel();
            calendarView.CalendarModel = calendarModelBinding;

            calendarView.SelectedView = eCalendarView.Month;
            // Highlights today's day slot with a background brush and a one-pixel border pen.
            calendarView.ViewDisplayCustomizations.DaySlotBackgrounds.Add(DateTime.Today, new DaySlotAppearance(0, 0, 23, 59, System.Windows.Media.Brushes.PeachPuff, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Plum, 1)));
            calendarView.CurrentTimeMarkerVisibility = Visibility.Visible;
            // DateTime.Today is midnight, so the current-time marker is placed at the start of
            // today.
            calendarView.CurrentTime = DateTime.Today;

            //Size of window has been slightly tweaked to accomodate Win10 scaling factor
            this.Width = MainWindowRef.Width * 1000 / 1024;
            // For example, a 1024-wide main window gives this window a width of 1000. The height
            // ends up equal to the main window's height.
            this.Height = MainWindowRef.Height * 832 / 832;

            //Initialise the update status here so the controls are populated with data on loading
            updateStatusTimer = new DispatcherTimer();
            // A DispatcherTimer raises Tick on the UI thread. The first tick therefore runs only
            // after the constructor returns and the dispatcher is free.
            updateStatusTimer.Interval = TimeSpan.FromSeconds(1);
            //Define the task that the updateStatusTimer timer will hold
            updateStatusTimer.Tick += new EventHandler((o, f) =>
            {
                // The lambda forwards the timer and its arguments, so UpdateWindow receives the
                // timer as sender.
                UpdateWindow(o, f);
            });
            //Start the timer
            updateStatusTimer.Start();

            // The repository is given the appointment collection before the import below fills the
            // model.
            MainWindowRef.SchedulerRepo.AppointmentCollections = calendarModelBinding.Appointments;

            // The window starts with no unsaved-change warning. The override-day banner and its
            // button stay hidden until UpdateWindow finds an override day file.
            Helper_ShowSaveWarningThatRepositoryHasChanged(false);
            textBox_AlternateDayActive.Visibility = Visibility.Hidden;
            buttonAlternateDay.Visibility = Visibility.Hidden;
            RightClickHelp.Visibility = Visibility.Visible;

            //Update the scheduler window with the file content
            calendarModelBinding.BeginUpdate();
            // Import happens only when a saved calendar file exists, so a first run starts with an
            // empty calendar.
            if (File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics"))
            {
                // The file is processed by this helper in place before the importer reads it.
                Helper_FixBug_RRULEAndEXDATESetToLocalTime(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics");
                IcsImporter iImporter = new IcsImporter(calendarView.CalendarModel);
                iImporter.Import(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics");
                // Imported appointment tags can come back as strings. Each one not already a
                // TagData object is converted back into one.
                for (int i = 0; i < calendarModelBinding.Appointments.Count; i++)
                {
                    try
                    {
                        // Appointments already holding a TagData object are left as they are.
                        if (!(calendarModelBinding.Appointments[i].Tag is RepoConfig.SchedulerRepo_Schedule_TagData))
                        {
                            // If a tag is null, ToString throws. Any conversion failure is caught
                            // below, so that appointment keeps its original tag and the loop
                            // carries on.
                            calendarModelBinding.Appointments[i].Tag = SchedulerHelper.Helper_ConvertScheduleTagDataStringToObject(calendarModelBinding.Appointments[i].Tag.ToString());
                        }
                    }
                    catch { }
                }
            }
            // BeginUpdate and EndUpdate bracket the import and tag conversion, so the model's
            // changes are applied as one batch.
            calendarModelBinding.EndUpdate();

            //Check if this is a scheduler version of Zonemix, if yes, rename button and banner label
            if (VersionControl.VersionControl_IsAppSchedulerMode())
            {
                // In scheduler mode, the close button reads "Disconnect" and the about button is
                // shown. In the other mode, the close button reads "Close" and the about button is
                // hidden.
                this.button_close.Content = "Disconnect";
                this.label_Title.Content = "ZONEMIX Scheduler";
                this.button_aboutZonemix.Visibility = Visibility.Visible;
            }
            else
            {
                this.button_close.Content = "Close";
                this.label_Title.Content = "Scheduler Configuration";
                this.button_aboutZonemix.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Stops both timers so that no tick runs against a closed window. The local time timer is
        /// the one started in UpdateFormValues.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            updateStatusTimer.Stop();
            Helper_StopLocalTimeUpdateTimer();
        }
        #endregion

        #region Main WPF Window

        /// <summary>
        /// Runs every second from updateStatusTimer. It returns at once while runtimer is false,
        /// which Button_SaveSchedule_Clicked sets during a save.
        /// </summary>
        public void UpdateWindow(Object sender, EventArgs e)
        {
            //If run timer is disable, return
            if (!runtimer)
                return;

            //Make necessary changes to remote pressed and unpressed buttons
            toggle_scheduler_enable.Checked -= Toggle_Scheduler_ValueChanged;
            // The handlers are detached so that setting IsChecked from the device state does not
            // fire Toggle_Scheduler_ValueChanged and write the value back. Removing a handler that
            // is not attached does nothing. Because every tick detaches before it reattaches, the
            // handlers are never attached twice.
            toggle_scheduler_enable.Unchecked -= Toggle_Scheduler_ValueChanged;

            //Disable handlers for sync
            blockHandlers = true;

            // The toggle mirrors the device's scheduler enable flag.
            if (MainWindowRef.ActiveRepo.device_scheduler.enable)
                toggle_scheduler_enable.IsChecked = true;
            else
                toggle_scheduler_enable.IsChecked = false;

            // Any day file name containing "override" counts as an active override. The banner and
            // its button are shown, and the right-click help is hidden.
            if(MainWindowRef.ActiveRepo.device_scheduler.dayfile.Contains("override"))
            {
                // For example, "override_Holiday.day" has its prefix and extension removed and is
                // displayed as "Holiday".
                string dayFile = MainWindowRef.ActiveRepo.device_scheduler.dayfile;
                dayFile = dayFile.Replace("override_", "");
                dayFile = dayFile.Replace(".day", "");
                textBox_AlternateDayActive.Text = "Override Day Schedule Active:\"" + dayFile + "\"";
                textBox_AlternateDayActive.Visibility=Visibility.Visible;
                buttonAlternateDay.Visibility = Visibility.Visible;
                RightClickHelp.Visibility = Visibility.Hidden;
            }
            else
            {
                // With no override, the override banner and its button are hidden and the
                // right-click help is shown, as in the constructor.
                textBox_AlternateDayActive.Visibility = Visibility.Hidden;
                buttonAlternateDay.Visibility = Visibility.Hidden;
                RightClickHelp.Visibility = Visibility.Visible;
            }
            //Update firmware DateTime label
            this.label_System_date.Content = Helper_DateTimeHandler.dateTime_Firmware.ToString("dd MMM yyyy");
            // Uses a 12-hour format with spaced separators, such as "03 : 07 : 09 PM".
            this.label_System_time.Content = Helper_DateTimeHandler.dateTime_Firmware.ToString("hh : mm : ss tt");

            //Enable handlers back
            blockHandlers = false;
            // The handlers are reattached only after blockHandlers is cleared, so a user toggle is
            // handled again from this point on.
            toggle_scheduler_enable.Checked += Toggle_Scheduler_ValueChanged;
            toggle_scheduler_enable.Unchecked += Toggle_Scheduler_ValueChanged;
        }

        /// <summary>
        /// Sets the enable toggle. Unlike UpdateWindow, it does not detach the handlers first, so a
        /// change here can fire Toggle_Scheduler_ValueChanged.
        /// </summary>
        public void UpdateFormValues()
        {
            //Update Scheduler Button enable
            if (MainWindowRef.ActiveRepo.device_scheduler.enable)
                toggle_scheduler_enable.IsChecked = true;
            else
                toggle_scheduler_enable.IsChecked = false;

            //Update the firmware date and time label
            if (dateTimeInitialiseFlag)
            {
                // Runs only on the first call. dateTimeInitialiseFlag is then cleared, so later
                // calls refresh only the toggle.
                this.label_System_date.Content = Helper_DateTimeHandler.Helper_GetFirmwareDate();
                this.label_System_time.Content = Helper_DateTimeHandler.Helper_GetFirmwareTime("12");
                // The timer is stopped before it is started, so a timer that is already running is
                // not started twice.
                Helper_StopLocalTimeUpdateTimer();
                Helper_StartLocalTimeUpdateTimer();
                dateTimeInitialiseFlag = false;
            }
        }

        /// <summary>
        /// Handle the drag and move action of the form
        /// </summary>
        private void TopBanner_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is down. Any exception is ignored, so
            // other clicks on the banner do nothing.
            try { DragMove(); } catch { }
        }

        /// <summary>
        /// Button exit handler
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // A visible unsaved-changes warning takes priority. Yes saves with a confirmation
            // message, and No goes straight to closing, which discards the changes. When this
            // warning is shown, the disconnect confirmation below is skipped.
            if (textBox_RepositoryChangedWarning.Visibility == Visibility.Visible)
            {
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("There are unsaved changes.\nDo you wish to save them?\n\nNote that if you choose \"NO\", the changes will be discarded.", "Attention", PromptPopupWindowButtonEnum.YesNo))
                {
                    Button_SaveSchedule_Clicked(null, null, true);
                }
            }
            //Check if this is a scheduler version of Zonemix, if yes, ask for a double confirmation
            else if (VersionControl.VersionControl_IsAppSchedulerMode())
            {
                // In scheduler mode with nothing unsaved, answering No cancels the exit and leaves
                // everything open.
                if (!MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure to disconnect from the Zonemix?", "Attention", PromptPopupWindowButtonEnum.YesNo))
                {
                    return;
                }
            }


            // Each sub-window this window still references is closed before this window closes.
            if (SchedulerAddDayScheduleSubWindow != null)
                SchedulerAddDayScheduleSubWindow.Close();

            if (SchedulerAddEditTaskScheduleSubWindow != null)
                SchedulerAddEditTaskScheduleSubWindow.Close();

            if (SchedulerDeleteScheduleSubWindow != null)
                SchedulerDeleteScheduleSubWindow.Close();

            if (SchedulerManageTasksSubWindow != null)
            {
                // The bypass flag is set before Close, so the task window's own check on message
                // file selection does not run while it is being closed.
                SchedulerManageTasksSubWindow.bypassFlag_CheckOnMessageFileSelection = true;
                SchedulerManageTasksSubWindow.Close();
            }

            // Clearing the shared change flags drops any unsaved change state, including after the
            // user chose not to save.
            SchedulerHelper.taskList_HasChangedFlag = false;
            SchedulerHelper.taskGroup_HasChangedFlag = false;
            SchedulerHelper.dayGroup_HasChangedFlag = false;
            updateStatusTimer.Stop();
            // The timer is stopped before Close. Window_Closing stops it again and also stops the
            // local time timer.
            Close();

            // This runs after Close. In scheduler mode, it calls the main window's connect button
            // handler.
            if (VersionControl.VersionControl_IsAppSchedulerMode())
            {
                ((MainWindow)Application.Current.MainWindow).Button_Connect_Click(null, null);
            }
        }

        /// <summary>
        /// Force a focus change on drop down so that the value can be set
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Queued at Background priority, so it runs after the spin input has been processed.
            // Clearing keyboard focus and then refocusing the control moves focus off and back on,
            // so the spun value is set.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                System.Windows.Input.Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Same deferred focus change as DecimalUpDown_Spinned, for DoubleUpDown controls.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                System.Windows.Input.Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }
        #endregion

        #region Button Handlers
        /// <summary>
        /// Opens the date and time settings through the main window
        /// </summary>
        /// <param name="sender"></param>
        private void Button_DateTime_Clicked(object sender, RoutedEventArgs e)
        {
            // Delegates to the main window's handler with null arguments, so that handler must not
            // depend on sender or e.
            MainWindowRef.Button_DateTime_Clicked(null, null);
        }

        /// <summary>
        /// A closed window reports IsLoaded as false, so it is replaced with a new one. An open
        /// window is brought to the front instead of being created a second time.
        /// </summary>
        public void Button_TaskManager_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (SchedulerManageTasksSubWindow == null || !SchedulerManageTasksSubWindow.IsLoaded)
                {
                    this.SchedulerManageTasksSubWindow = new SchedulerManageTasksWindow();
                    SchedulerManageTasksSubWindow.UpdateFormValues();
                    SchedulerManageTasksSubWindow.Show();
                }
                else
                {
                    SchedulerManageTasksSubWindow.Activate();
                }
            }
            catch (Exception ex)
            {
                // Any exception while creating, filling or showing the window is reported to the
                // user and not rethrown.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There has been an error in opening the task management window.\nERROR is: " + ex.Message.ToString() + ".\n\nPlease setup the scheduler again.", "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// The task list editor opens modally, owned by the main window and shown in the taskbar.
        /// ShowDialog blocks this handler until the editor closes.
        /// </summary>
        public void Button_EditTaskList_Clicked(object sender, EventArgs e)
        {
            if (SchedulerEditTaskListSubWindow == null || !SchedulerEditTaskListSubWindow.IsLoaded)
            {
                this.SchedulerEditTaskListSubWindow = new SchedulerEditTaskListWindow();
                SchedulerEditTaskListSubWindow.ShowInTaskbar = true;
                SchedulerEditTaskListSubWindow.Owner = System.Windows.Application.Current.MainWindow;
                SchedulerEditTaskListSubWindow.UpdateFormValues();
                SchedulerEditTaskListSubWindow.ShowDialog();
            }
            else
            {
                // This branch activates the task management window, not the task list editor.
                SchedulerManageTasksSubWindow.Activate();
            }
        }



        /// <summary>
        /// The day schedule window is created, filled and opened modally. It is reused only if it
        /// is still loaded.
        /// </summary>
        public void Button_CreateDaySchedule_Clicked(object sender, RoutedEventArgs e)
        {
            if (SchedulerAddDayScheduleSubWindow == null || !SchedulerAddDayScheduleSubWindow.IsLoaded)
            {
                this.SchedulerAddDayScheduleSubWindow = new SchedulerAddDayScheduleWindow();
                SchedulerAddDayScheduleSubWindow.UpdateFormValues();
                SchedulerAddDayScheduleSubWindow.ShowDialog();
            }
            else
            {
                SchedulerAddDayScheduleSubWindow.Activate();
            }
        }

        public void Button_CreateTaskSchedule_Clicked(object sender, EventArgs e)
        {
            // A task schedule needs at least one task or task group to choose from. With both
            // lists empty, the user gets an error and no window opens.
            if (MainWindowRef.SchedulerRepo.Task.Count == 0 && MainWindowRef.SchedulerRepo.TaskGroup.Count == 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is no task item or task group created. Please create task or task group to proceed.", "Error", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // A new Appointment is passed by reference together with the add operation. Every
            // click makes a new non-modal window and replaces the stored reference.
            Appointment appointment = new Appointment();
            SchedulerAddEditTaskScheduleSubWindow = new SchedulerAddEditTaskScheduleWindow(ref appointment, Scheduler_TaskOperationEnum.AddANewTaskSchedule);

            SchedulerAddEditTaskScheduleSubWindow.UpdateFormValues();
            SchedulerAddEditTaskScheduleSubWindow.Show();
        }

        /// <summary>
        /// Called when the status window toggle switch is toggled
        /// </summary>
        private void Toggle_Scheduler_ValueChanged(object sender, RoutedEventArgs e)
        {
            // The standby status follows the switch: checked sets it to true and unchecked to
            // false. The switch state is then saved as the scheduler enable setting.
            ToggleSwitch.HorizontalToggleSwitch toggleSwitch = sender as ToggleSwitch.HorizontalToggleSwitch;
            if ((sender as ToggleSwitch.HorizontalToggleSwitch).IsChecked)
            {
                MainWindowRef.ActiveRepo.device_mode.status.standby = true;
            }
            else
            {
                MainWindowRef.ActiveRepo.device_mode.status.standby = false;
            }

            // UpdateWindow detaches this handler while it syncs the switch, so this save runs only
            // for user changes.
            RepoHandler_Save.RepoSave_device_scheduler_enable(toggleSwitch.IsChecked);
        }

        private void Button_ScheduleHelp_Clicked(object sender, RoutedEventArgs e)
        {
            // The help popup's checkbox shows the inverse of the stored prompt flag: a false flag
            // gives a checked box.
            SchedulerHelpPopupWindow schedulerHelpPopupWindow = new SchedulerHelpPopupWindow();
            schedulerHelpPopupWindow.HideCheckBox();
            if (!Helper_LocalConfigurationHandler.Get_FlagPromptSchedulerInfoWindow())
            {
                schedulerHelpPopupWindow.CheckBox_ShowInfoPrompt.IsChecked = true;
            }
            else
            {
                schedulerHelpPopupWindow.CheckBox_ShowInfoPrompt.IsChecked = false;
            }
            // Modal, so this handler returns only after the popup closes.
            schedulerHelpPopupWindow.ShowDialog();
        }
        #endregion

        #region Scheduler

        /// <summary>
        /// Marks the task list, task groups and day groups as changed before saving, so everything
        /// is treated as modified. Then it saves with a confirmation message.
        /// </summary>
        public void Helper_Access_SaveSchedule()
        {
            SchedulerHelper.taskList_HasChangedFlag = true;
            SchedulerHelper.taskGroup_HasChangedFlag = true;
            SchedulerHelper.dayGroup_HasChangedFlag = true;
            Button_SaveSchedule_Clicked(null, null, true);
        }

        /// <summary>
        /// The click handler always asks for the success confirmation.
        /// </summary>
        private void Button_SaveSchedule_Clicked(object sender, RoutedEventArgs e)
        {
            Button_SaveSchedule_Clicked(sender, e, true);
        }

        /// <summary>
        /// Pausing comes first. runtimer is cleared so UpdateWindow ticks skip their work, and the
        /// main window's local and remote updaters are stopped while the firmware is written. They
        /// are restarted at the end, in the reverse order, whether or not the save succeeded.
        /// </summary>
        public void Button_SaveSchedule_Clicked(object sender, RoutedEventArgs e, bool showConfirmation)
        {
            runtimer = false;
            MainWindowRef.StopLocalUpdater();
            MainWindowRef.StopUpdater();

            //Update repository version
            Helper_VersionHandler.VersionController_GetCurrentOperatingVersionNumbers(ref MainWindowRef.SchedulerRepo.Configuration.VersionNumbers);

            //Map the day groups to its ID
            SchedulerHelper.Helper_SyncGPI_GenerateDayGroupIDRecords();

            //Save
            string result = Helper_SaveScheduleToFirmware();
            // An empty result means success. Any other result is an error text, shown without its
            // "ERROR: " prefix.
            if (result == string.Empty)
            {
                // On success, the repository is read back to refresh the assigned override day
                // group name. Then the warning and all change flags are cleared.
                SchedulerHelper.Helper_SyncGPI_ReadbackRepositoryAndUpdateAssignedOverrideDayGroupName();
                if (showConfirmation)
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully saved the schedule", "Success", PromptAlertWindowButtonEnum.OK);
                }
                Helper_ShowSaveWarningThatRepositoryHasChanged(false);
                SchedulerHelper.taskList_HasChangedFlag = false;
                SchedulerHelper.taskGroup_HasChangedFlag = false;
                SchedulerHelper.dayGroup_HasChangedFlag = false;
                // The task management window keeps its own copies of the change flags, which are
                // cleared here through the main window's scheduler reference.
                if (MainWindowRef.SchedulerSubWindow.SchedulerManageTasksSubWindow != null)
                {
                    MainWindowRef.SchedulerSubWindow.SchedulerManageTasksSubWindow.taskList_HasChangedFlag = false;
                    MainWindowRef.SchedulerSubWindow.SchedulerManageTasksSubWindow.taskGroup_HasChangedFlag = false;
                    MainWindowRef.SchedulerSubWindow.SchedulerManageTasksSubWindow.dayGroup_HasChangedFlag = false;
                }
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Something went wrong when saving the scheduler configuration. \nError Message: " + result.Replace("ERROR: ", ""), "Error", PromptAlertWindowButtonEnum.OK);
            }
            runtimer = true;
            MainWindowRef.StartUpdater();
            MainWindowRef.StartLocalUpdater();
        }
        /// <summary>
        /// Deletes every file and then every subdirectory, recursively. The directory itself is
        /// kept.
        /// </summary>
        public void EmptyDirectory(DirectoryInfo directory)
        {
            foreach (FileInfo file in directory.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);
            }
        }
        /// <summary>
        /// Every subdirectory is deleted. A file survives only if its name contains one of the five
        /// daylight-saving patterns. The match is a case-sensitive substring test, so
        /// "backup.dls.old" is kept but "X.DLS" is deleted.
        /// </summary>
        public void EmptyDirectory_ExceptDaylightSavingsFiles(DirectoryInfo directory)
        {
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);//DELETE EVEN FOLDERS
            }

            foreach (FileInfo file in directory.GetFiles())
            {
                if (!file.Name.Contains(".dls") &&
                    !file.Name.Contains("Day light saving off.tsk") &&
                    !file.Name.Contains("Day light saving on.tsk") &&
                    !file.Name.Contains("daylightsavingFlatFile.txt") &&
                    !file.Name.Contains("dlsSchedule.txt"))
                {
                    file.Delete();
                }
            }
        }
        /// <summary>
        /// This also deletes every subdirectory of the given folder before queueing files.
        /// </summary>
        public void AddDaylightSavingsFilesToQueue(DirectoryInfo directory)
        {
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                subDirectory.Delete(true);//DELETE EVEN FOLDERS
            }

            foreach (FileInfo file in directory.GetFiles())
            {
                // Uses the same five name patterns as EmptyDirectory_ExceptDaylightSavingsFiles,
                // so exactly the files that method keeps are queued here.
                if (file.Name.Contains(".dls") ||
                    file.Name.Contains("Day light saving off.tsk") ||
                    file.Name.Contains("Day light saving on.tsk") ||
                    file.Name.Contains("daylightsavingFlatFile.txt") ||
                    file.Name.Contains("dlsSchedule.txt"))
                {
                    //Add to queue with destination to scheduler folder
                    if ((int)MainWindowRef.COMMSMODE == (int)RepoConfig.CommsModeEnum.SERIAL)
                    {
                        // The serial queue takes the local source first and the firmware
                        // destination second. The source path is built from the application's
                        // firmware configuration folder plus the file name, not from the directory
                        // argument.
                        MainWindowRef.Helper_FileSystem_XMODEM_AddFileIntoQueue(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + file.Name, Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + file.Name);
                    }
                    else
                    {
                        // The HTTP queue takes its arguments in the opposite order: the firmware
                        // destination first, then the local source.
                        Helper_NetworkCommsHandler.NetworkComms_HttpPOST_AddFileToQueue(Helper_FirmwarePathHandler.GET_Path_SchedulerFolderPath() + file.Name, Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerFirmwareConfigurationFolderPath() + file.Name);
                    }
                }
            }
        }
        #endregion
    }
}
