/*
 * A dialog for adding or editing a scheduled task appointment, opened over the application's main
 * window. The constructor binds the dropdowns. UpdateFormValues then fills the form with defaults
 * for a new schedule, or from the appointment under edit. Click handlers keep the shared fields in
 * step: day_enable_array, gSelectedTaskAction and the colour strings. On save,
 * Helper_CreateTaskSchedule builds a fresh Appointment from the controls, including its
 * recurrence, start-date adjustments and task binding in Tag. In edit mode it deletes the selected
 * series and adds the new appointment to the scheduler window's calendar model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevComponents.WpfSchedule.Model;
using ToggleSwitch;
using Xceed.Wpf.Toolkit;
using System.Windows.Controls;
using System.Windows.Input;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;
using System.Collections.ObjectModel;
using DayOfWeek = System.DayOfWeek;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerAddEditTaskSchedule.xaml
    /// </summary>
    public partial class SchedulerAddEditTaskScheduleWindow : Window
    {
        /// <summary>
        /// Result of Helper_GetSelectedTaskActionProperties. At most one of the two flags is set,
        /// and the matching index is filled in; the other index keeps -1, meaning not chosen.
        /// </summary>
        public class TaskAction_Properties
        {
            public bool IsTaskSelected { get; set; } = false;
            public bool IsTaskGroupSelected { get; set; } = false;
            /// <summary>
            /// -1 means no task or task group index was worked out.
            /// </summary>
            public int TaskIndex { get; set; } = -1;
            public int TaskGroupIndex { get; set; } = -1;
        }

        /// <summary>
        /// Chooses the branch in UpdateFormValues (defaults versus loading gAppointment). It also
        /// decides whether Helper_CreateTaskSchedule deletes the selected series before adding the
        /// new appointment.
        /// </summary>
        public Scheduler_TaskOperationEnum schedule_operationMode;
        /// <summary>
        /// Filled only by the colour picker callback. Helper_CreateTaskSchedule reads
        /// combobox_ColourPicker.SelectedColor directly instead of these two strings.
        /// </summary>
        public string      selectedColorHex    = String.Empty;
        public string      selectedColorString = String.Empty;
        /// <summary>
        /// Replaced on every task dropdown selection change with the result of
        /// Helper_GetSelectedTaskActionProperties.
        /// </summary>
        public SchedulerAddEditTaskScheduleWindow.TaskAction_Properties gSelectedTaskAction = new SchedulerAddEditTaskScheduleWindow.TaskAction_Properties();
        /* Create Layout Design Arrays */
        public string[] scheduler_repeatMode = new string[]
        {
            "Weekly",
            "Monthly",
        };

        /// <summary>
        /// Items for the specific-days coverage list. Helper_SetupEditMode selects these by exact
        /// text when loading a daily recurrence, so the strings must not change.
        /// </summary>
        public string[] scheduler_repeatDailyMode = new string[]
        {
            "Everyday",
            "Weekdays only",
            "Weekend only"
        };
        /// <summary>
        /// Order matches the relative-week choices. Helper_SetupEditMode selects these by text, and
        /// Helper_CreateTaskSchedule maps each text back to an eRelativeDayInMonth value, so
        /// renaming an entry breaks both directions.
        /// </summary>
        public string[] scheduler_monthlyPeriodMode = new string[]
        {
            "First",
            "Second",
            "Third",
            "Fourth",
            "Last"
        };
        /// <summary>
        /// Abbreviations matched as text in both the edit-mode loader and the save path, where each
        /// maps to a System.DayOfWeek value. Index 0 is Sunday, the same order as day_enable_array.
        /// </summary>
        public string[] scheduler_monthlyDayMode = new string[]
        {
            "Sun",
            "Mon",
            "Tue",
            "Wed",
            "Thu",
            "Fri",
            "Sat"
        };
        /*********************/
        /* Declare Variables */
        /*********************/
        public bool[] day_enable_array = new bool[7];
        /*****************/
        /* Dropdown List */
        /*****************/
        public ObservableCollection<DropdownActionDataClass> TaskActionList = new ObservableCollection<DropdownActionDataClass>();
        /* Schedule Declaration */
        Appointment gAppointment = new Appointment();

        /// <summary>
        /// Only binds the dropdowns and sets their first items here. Form contents are filled by
        /// UpdateFormValues, which reads gAppointment and schedule_operationMode, so both must be
        /// set before that call. The appointment is passed by ref, but only its reference is kept
        /// in gAppointment.
        /// </summary>
        public SchedulerAddEditTaskScheduleWindow(ref Appointment appointment, Scheduler_TaskOperationEnum scheduler_TaskOperation)
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            // Owned by the main window, so the dialog stays above it. The later casts of
            // Application.Current.MainWindow to MainWindow assume that same window.
            this.Owner = Application.Current.MainWindow;
            schedule_operationMode = scheduler_TaskOperation;

            /*****************************************/
            /* Apply default values to visible items */
            /*****************************************/
            Helper_RegenerateTaskActionList();
            // With SelectedValuePath set to Name, SelectedValue is the item's Name string.
            // Button_CreateSchedule compares that string with the placeholder text to detect that
            // no task was chosen.
            comboBox_TaskAction.ItemsSource = TaskActionList;
            comboBox_TaskAction.SelectedValuePath = "Name";
            comboBox_TaskAction.SelectedIndex = 0;
            comboBox_TaskAction.IsSynchronizedWithCurrentItem = true;
            comboBox_TaskAction.Items.Refresh();

            // SelectedIndex 0 shows the Weekly panel. Helper_UpdateRecurringPropertiesView picks a
            // panel by this combo's index, not its text.
            comboBox_SchedulerRepeatMode.ItemsSource = scheduler_repeatMode;
            comboBox_SchedulerRepeatMode.SelectedIndex = 0;

            comboBox_schedulerRepeat_Monthly_ByX_Period.ItemsSource = scheduler_monthlyPeriodMode;
            comboBox_schedulerRepeat_Monthly_ByX_Period.SelectedIndex = 0;

            comboBox_schedulerRepeat_Monthly_ByX_Day.ItemsSource = scheduler_monthlyDayMode;
            comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedIndex = 0;

            comboBox_SchedulerRepeat_SpecificDays_list.ItemsSource = scheduler_repeatDailyMode;
            comboBox_SchedulerRepeat_SpecificDays_list.SelectedIndex = 0;

            // Kept for Helper_SetupEditMode, which reads the subject, description, colour, start
            // time, Tag and recurrence from this appointment.
            gAppointment = appointment;

            // The repeat settings start disabled. Only the recurring toggle handler or
            // Helper_SetupEditMode turns them on.
            groupBox_ScheduleRepeat.IsEnabled = false;
            
            // The picker reports the new colour as a string, which is stored both as given and as
            // a colour name converted by Helper_Utils.
            combobox_ColourPicker.SelectedColorChangedCallback = ComboBox_ColourPicker_SelectionChanged;
        }

        public void ComboBox_ColourPicker_SelectionChanged(string color)
        {
            Console.WriteLine("color " + color);

            // Example: a picker value of "#FF0000FF" is stored here unchanged, and the next line
            // asks Helper_Utils for its colour name.
            selectedColorHex = color.ToString();
            selectedColorString = Helper_Utils.Color_GetColorStringFromHexColor(color);
        }

        public void WindowClosingCallback(object sender, EventArgs e)
        {

        }
        /*****************************/
        /* Enables the window to act */
        /* as a draggable object     */
        /*****************************/
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException when the left mouse button is not down at
            // the time of the call. The empty catch swallows that and any other exception so the
            // window stays open.
            try { DragMove(); } catch { } // Handle dropable surface crash on non-debug mode.
        }
        /*******************/
        /* EVENT SECTION   */
        /*******************/
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        // https://stackoverflow.com/questions/42559291/how-to-keep-focus-on-textbox-while-using-mouse-button-spinners-wpf-toolkit-i
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Runs at Background priority, after the spinner's own input handling has finished.
            // Focus is cleared and then given back to the DoubleUpDown that raised the event, so
            // typing can continue in its text box after a spin.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }

        /******************/
        /* BUTTON SECTION */ 
        /******************/
        public void UpdateFormValues()
        {
            // Remove listeners
            radioButton_CommonRecurrence_endAtDate.PreviewMouseDown -= RadioButton_EndSchedule_Clicked;
            // Handlers are detached first so the programmatic changes below cannot fire them while
            // the form is being filled. The matching += further down then attaches each one
            // exactly once, even when this method runs more than once on the same window.
            radioButton_CommonRecurrence_endAfterXOcurrence.PreviewMouseDown -= RadioButton_EndSchedule_Clicked;
            radioButton_CommonRecurrence_noEndDate.PreviewMouseDown -= RadioButton_EndSchedule_Clicked;

            toggle_EnableDisableRecurring.Checked -= CheckBox_Schedule_EnableDisableRecurring_Checked;
            toggle_EnableDisableRecurring.Unchecked -= CheckBox_Schedule_EnableDisableRecurring_Checked;

            comboBox_SchedulerRepeatMode.SelectionChanged -= ComboBox_schedulerRepeatMode_SelectionChanged;
            button_schedulerRepeat_Weekly_DayMonday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayTuesday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayWednesday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayThursday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayFriday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DaySaturday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DaySunday.PreviewMouseDown -= Button_SchedulerRepeat_Weekly_DayX_Clicked;

            // The task dropdown list is rebuilt from the main window's repository on each call, so
            // tasks or groups added since the constructor are counted.
            Helper_RegenerateTaskActionList();

            // Add mode fills defaults; edit mode loads the existing appointment. Any other
            // operation value skips both and only refreshes the panels and day buttons.
            if (schedule_operationMode == Scheduler_TaskOperationEnum.AddANewTaskSchedule)
            {
                var parent = (MainWindow)Application.Current.MainWindow;
                // A null DateSelectionStart means nothing is selected in the calendar, so the
                // start defaults to the current moment.
                if (parent.SchedulerSubWindow.calendarView.DateSelectionStart == null)
                {
                    dateTimeInput_StartDate.Value = DateTime.Now;
                }
                else
                {
                    DateTime SelectionTime = (DateTime)parent.SchedulerSubWindow.calendarView.DateSelectionStart;
                    // A selection exactly at midnight is treated as a whole-day pick, and the
                    // current time of day is added to it. Example: a selection of 5 Jun 00:00:00
                    // at 14:20:11 gives a start of 5 Jun 14:20:11. A selection with any other time
                    // is used as it is.
                    if (SelectionTime.ToString("hh:mm:ss tt") == "12:00:00 AM")
                    {
                        var result = DateTime.Now.TimeOfDay;
                        SelectionTime = SelectionTime.Add(result);
                        dateTimeInput_StartDate.Value = SelectionTime;
                    }
                    else
                    {
                        dateTimeInput_StartDate.Value = SelectionTime;
                    }
                }
                // The default end date is three months from now, whatever start date was chosen
                // above.
                dateTimeInput_EndAtDate.Value = (DateTime.Now.AddMonths(3)); //So the weekday counter doesn't go nuts. This will limit it to 3 months.

                // Index 0 is still selected here, so the name starts as the placeholder text "
                // Select Task / Group Action ". ComboBox_TaskAction_SelectionChanged looks for
                // that exact text to overwrite it with the chosen task's name.
                textbox_ScheduleName.Text = ((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Name.ToString();

                textbox_ScheduleDescription.Text = String.Empty;

                radioButton_CommonRecurrence_endAtDate.IsChecked = true;
                // Sunday is switched on, so a new weekly schedule starts with at least one day.
                // Helper_CreateTaskSchedule and the day button handler both depend on there being
                // one.
                this.day_enable_array[0] = true;
            }
            else if (schedule_operationMode == Scheduler_TaskOperationEnum.EditExistingTaskSchedule)
            {
                // If no day is enabled, Sunday is enabled so at least one day is set. A weekly
                // recurrence loaded by Helper_SetupEditMode then overwrites the whole array with
                // the stored days.
                var check_day = false;
                foreach (var arrayitem in this.day_enable_array)
                {
                    if (arrayitem == true) { check_day = true; }
                }
                if (check_day == false) { this.day_enable_array[0] = true; }
                
                Helper_SetupEditMode();
            }

            // Runs after the mode-specific setup so the visible panel matches the repeat mode that
            // setup selected.
            Helper_UpdateRecurringPropertiesView();


            // Reattached only after all values are in place, so loading a recurring appointment
            // does not call these handlers.
            toggle_EnableDisableRecurring.Checked += CheckBox_Schedule_EnableDisableRecurring_Checked;
            toggle_EnableDisableRecurring.Unchecked += CheckBox_Schedule_EnableDisableRecurring_Checked;

            comboBox_SchedulerRepeatMode.SelectionChanged += ComboBox_schedulerRepeatMode_SelectionChanged;


            // Each weekday button is drawn from its slot in day_enable_array, index 0 Sunday
            // through 6 Saturday, using the active or inactive style from the window resources.
            button_schedulerRepeat_Weekly_DaySunday.Style    = (day_enable_array[0] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            button_schedulerRepeat_Weekly_DayMonday.Style    = (day_enable_array[1] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            button_schedulerRepeat_Weekly_DayTuesday.Style   = (day_enable_array[2] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            button_schedulerRepeat_Weekly_DayWednesday.Style = (day_enable_array[3] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            button_schedulerRepeat_Weekly_DayThursday.Style  = (day_enable_array[4] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            button_schedulerRepeat_Weekly_DayFriday.Style    = (day_enable_array[5] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
            button_schedulerRepeat_Weekly_DaySaturday.Style  = (day_enable_array[6] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];

            // Attached after the styles are set. Each button's Tag, "0" to "6", gives the
            // day_enable_array slot that Button_SchedulerRepeat_Weekly_DayX_Clicked toggles.
            button_schedulerRepeat_Weekly_DayMonday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayTuesday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayWednesday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayThursday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DayFriday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DaySaturday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
            button_schedulerRepeat_Weekly_DaySunday.PreviewMouseDown += Button_SchedulerRepeat_Weekly_DayX_Clicked;
        }

        public void RadioButton_EndSchedule_Clicked(object sender, EventArgs e)
        {
            if (radioButton_CommonRecurrence_endAtDate.IsChecked == true)
            {
                radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = false;
                radioButton_CommonRecurrence_noEndDate.IsChecked = false;
            }
            if (radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked == true)
            {
                radioButton_CommonRecurrence_endAtDate.IsChecked = false;
                radioButton_CommonRecurrence_noEndDate.IsChecked = false;
                return;
            }

            radioButton_CommonRecurrence_endAtDate.IsChecked = false;
            radioButton_CommonRecurrence_endAtDate.IsChecked = false;
        }

        /// <summary>
        /// Toggles one weekday and restyles its button. It then checks that at least one day
        /// remains on, because the weekly save path needs an enabled day.
        /// </summary>
        public void Button_SchedulerRepeat_Weekly_DayX_Clicked(object sender, EventArgs e)
        {
            // The Tag string chooses the slot ("0" Sunday to "6" Saturday). A Tag outside that set
            // changes nothing but still goes through the count check below.
            switch ((sender as Button).Tag.ToString())
            {
                default:
                    break;
                case "0":
                    this.day_enable_array[0] = !this.day_enable_array[0];
                    button_schedulerRepeat_Weekly_DaySunday.Style = (this.day_enable_array[0] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
                case "1":
                    this.day_enable_array[1] = !this.day_enable_array[1];
                    button_schedulerRepeat_Weekly_DayMonday.Style = (this.day_enable_array[1] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
                case "2":
                    this.day_enable_array[2] = !this.day_enable_array[2];
                    button_schedulerRepeat_Weekly_DayTuesday.Style = (this.day_enable_array[2] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
                case "3":
                    this.day_enable_array[3] = !this.day_enable_array[3];
                    button_schedulerRepeat_Weekly_DayWednesday.Style = (this.day_enable_array[3] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
                case "4":
                    this.day_enable_array[4] = !this.day_enable_array[4];
                    button_schedulerRepeat_Weekly_DayThursday.Style = (this.day_enable_array[4] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
                case "5":
                    this.day_enable_array[5] = !this.day_enable_array[5];
                    button_schedulerRepeat_Weekly_DayFriday.Style = (this.day_enable_array[5] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
                case "6":
                    this.day_enable_array[6] = !this.day_enable_array[6];
                    button_schedulerRepeat_Weekly_DaySaturday.Style = (this.day_enable_array[6] == false) ? (Style)this.Resources["ButtonZoneEnableInactiveStyle"] : (Style)this.Resources["ButtonZoneEnableActiveStyle"];
                    break;
            }

            // Counts the enabled days after the toggle. Example: switching off the only enabled
            // day, Monday, leaves a count of 0.
            int totalEnabled = 0;
            foreach (var item in this.day_enable_array)
            {
                if (item == true) { totalEnabled++; }
            }
            // When the last day is switched off, a popup is shown and Sunday is switched on again.
            // UpdateFormValues then redraws every button; in add mode it also resets the start
            // date, end date, name, description and end-type choice to their defaults.
            if (totalEnabled == 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("At least one day must be selected to proceed.", "Attention", PromptAlertWindowButtonEnum.Continue);
                this.day_enable_array[0] = true;
                this.UpdateFormValues();
                return;
            }
        }

        private void ComboBox_TaskAction_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The index-based selection flags are recalculated on every change. Saving does not
            // use them; it reads the selected item's Tag.
            gSelectedTaskAction = Helper_GetSelectedTaskActionProperties();
            // The name is replaced only while it still holds the placeholder text, and the
            // description only while it is empty, so text the user typed is kept.
            if (textbox_ScheduleName.Text == " Select Task / Group Action ")
            {
                textbox_ScheduleName.Text = ((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Name.ToString();
            }
            if (textbox_ScheduleDescription.Text == "")
            {
                textbox_ScheduleDescription.Text = ((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Name.ToString();
            }
        }

        /// <summary>
        /// Switches the visible repeat panel whenever the repeat mode changes.
        /// </summary>
        public void ComboBox_schedulerRepeatMode_SelectionChanged(object sender, EventArgs e)
        {
            this.Helper_UpdateRecurringPropertiesView();
        }

        public void CheckBox_Schedule_EnableDisableRecurring_Checked(object sender, EventArgs e)
        {
            // The repeat settings group box follows the toggle: enabled when checked, disabled
            // when unchecked or indeterminate.
            if ((sender as HorizontalToggleSwitch).IsChecked == true)
            {
                groupBox_ScheduleRepeat.IsEnabled = true;
                return;
            }
            groupBox_ScheduleRepeat.IsEnabled = false;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            switch ((sender as RadioButton).Tag.ToString())
            {
                case "Add":
                    break;
                case "Replace":
                    break;
            }
        }

        private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
        {
            switch ((sender as RadioButton).Tag.ToString())
            {
                case "Add":
                    break;
                case "Replace":
                    break;
            }
        }

        public void Button_ManageExclusions_Click(object sender, EventArgs e)
        {
            MainWindowHelper.Helper_Popup_ShowAlertMessage("Manage Exclusions", "Success", PromptAlertWindowButtonEnum.OK);
        }

        public void Button_CreateSchedule_Click(object sender, EventArgs e)
        {
            // SelectedValue is the item's Name (see SelectedValuePath), so the placeholder row at
            // index 0 is rejected before anything is built.
            if (comboBox_TaskAction.SelectedValue.ToString() == " Select Task / Group Action ")
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("A Task Action has not been selected.\nPlease select a Task Action and try again.","Error", PromptAlertWindowButtonEnum.Continue);
                return;
            }
            else
            {
                // Add versus edit is decided here by the title text, which only
                // Helper_SetupEditMode sets to "Edit schedule". Helper_CreateTaskSchedule itself
                // checks schedule_operationMode to decide whether to delete the old series.
                if (label_Title.Content.ToString() != "Edit schedule") //New Schedule
                {
                    if (this.Helper_CreateTaskSchedule() == true)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Schedule has been created successfully!", "Success", PromptAlertWindowButtonEnum.Continue);
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when trying to create the schedule.\nPlease try again.", "Failed to create schedule", PromptAlertWindowButtonEnum.Continue);
                    }
                }
                else //Edit schedule
                {
                    // After a successful edit the window closes. A successful add leaves it open,
                    // so another schedule can be created from the same form.
                    if (this.Helper_CreateTaskSchedule() == true)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Schedule has been modified successfully!", "Success", PromptAlertWindowButtonEnum.Continue);
                        Close();
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue when trying to modify the schedule.\nPlease try again.", "Failed to modify schedule", PromptAlertWindowButtonEnum.Continue);
                    }
                }
            }
        }

        /*******************/
        /* HELPER SECTION  */
        /*******************/
        private SchedulerRepo_Schedule Helper_Create_DefaultSchedulerRepoObject()
        {
            // Builds a weekly schedule object with placeholder values: a five-minute duration
            // starting now, an end one week later, all weekday flags false, and "Everyday"
            // coverage for the daily and specific-days settings.
            var defaultObj = new SchedulerRepo_Schedule()
            {
                Subject = "Default",
                Description = "Default",
                Task_Id = 0,
                Start_DateTime = (DateTime.Now),
                Duration_Hours = 0,
                Duration_Minutes = 5,
                ScheduleOverride = false,
                RepeatEnabled = true,

                Repeat_Properties = new SchedulerRepo_Schedule_Repeat_Properties
                {
                    Repeat_Mode = "Weekly",
                    End_DateTime = (DateTime.Now.AddDays(7)),

                    Repeat_SpecificDays = new SchedulerRepo_Schedule_Repeat_SpecificDays
                    {
                        Day_Coverage = "Everyday",
                        Repeat_Interval = 1,
                    },
                    Repeat_Daily = new SchedulerRepo_Schedule_Repeat_Daily
                    {
                        Day_Coverage = "Everyday",
                    },
                    Repeat_Weekly = new SchedulerRepo_Schedule_Repeat_Weekly
                    {
                        RepeatOnMonday = false,
                        RepeatOnTuesday = false,
                        RepeatOnWednesday = false,
                        RepeatOnThursday = false,
                        RepeatOnFriday = false,
                        RepeatOnSaturday = false,
                        RepeatOnSunday = false
                    }
                },
            };
            return defaultObj;
        }

        /// <summary>
        /// Loads gAppointment into the controls. The recurrence is read from its root appointment,
        /// so editing one occurrence shows the whole series' pattern. Each stored end type and
        /// count is mapped back to the same controls and the inverse formulas that
        /// Helper_CreateTaskSchedule uses to save them.
        /// </summary>
        private void Helper_SetupEditMode()
        {
            //Text Labels
            label_Title.Content =                                    ("Edit schedule");
            // The title text set just above is what Button_CreateSchedule_Click checks to choose
            // the edit messages and close-on-success behaviour.
            groupBox_CreateNewSchedule.Header =                      ("Edit schedule");
            button_CreateSchedule.Content =                          ("Save");

            //Default values
            textbox_ScheduleName.Text =                              (gAppointment.Subject);
            textbox_ScheduleDescription.Text =                       (gAppointment.Description);
            
            //Colour
            SchedulerRepo_Schedule_TagData tagData =                 gAppointment.Tag as SchedulerRepo_Schedule_TagData;
            // The picker is set from the appointment's CategoryColor string, which
            // Helper_CreateTaskSchedule wrote from the chosen brush.
            combobox_ColourPicker.UpdateComboBoxColorSelection(gAppointment.CategoryColor);

            dateTimeInput_StartDate.Value =                          (gAppointment.StartTime);
            // Finds the dropdown row whose Tag matches both the id and the type stored in the
            // appointment's tag data. Rows with a null Tag (the placeholder, separators and
            // headers) are skipped, and only the first match is selected.
            for (int i = 0; i < TaskActionList.Count; i++)
            {
                if (
                    (TaskActionList[i].Tag != null)
                    && (TaskActionList[i].Tag.TaskAction_Id == tagData.TaskAction_Id)
                    && (TaskActionList[i].Tag.TaskActionType == tagData.TaskActionType)
                    )
                {
                    comboBox_TaskAction.SelectedIndex = i;
                    break;
                }
            }

            // An occurrence of a series has a RootAppointment, and the recurrence belongs to that
            // root. A standalone appointment is its own root.
            Appointment RootAppointmentObject;
            ////Checkboxes
            if (gAppointment.RootAppointment == null) { RootAppointmentObject = gAppointment; }
            else { RootAppointmentObject = gAppointment.RootAppointment; }
            // No recurrence: the toggle is off and the repeat group stays disabled. Otherwise the
            // toggle is turned on before the type-specific fields are filled.
            if (RootAppointmentObject.Recurrence == null) // No repeat options available
            {
                toggle_EnableDisableRecurring.IsChecked = false;
                groupBox_ScheduleRepeat.IsEnabled = false;
            }
            else if (RootAppointmentObject.Recurrence != null) // Repeat options available
            {
                toggle_EnableDisableRecurring.IsChecked = true;
                groupBox_ScheduleRepeat.IsEnabled = true;

                switch (RootAppointmentObject.Recurrence.RecurrenceType)
                {
                    // Any pattern type other than Weekly, Monthly or Daily only reports an error
                    // popup and leaves the repeat controls at their current values.
                    default:
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Helper_SetupEditMode switch param error. Param was: " + gAppointment.Recurrence.RecurrenceType.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        break;
                    case eRecurrencePatternType.Weekly:
                        comboBox_SchedulerRepeatMode.SelectedValue = "Weekly";

                        // Toggle Days
#pragma warning disable CS0675 // Stop irrelevent warning messages
                        day_enable_array[0] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Sunday) ? true : false;
                        // Each weekday flag becomes one day_enable_array slot, index 0 Sunday to 6
                        // Saturday, the order that the day buttons and the save path use.
                        day_enable_array[1] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Monday) ? true : false;
                        day_enable_array[2] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Tuesday) ? true : false;
                        day_enable_array[3] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Wednesday) ? true : false;
                        day_enable_array[4] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Thursday) ? true : false;
                        day_enable_array[5] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Friday) ? true : false;
                        day_enable_array[6] = RootAppointmentObject.Recurrence.Weekly.RepeatOnDaysOfWeek.Helper_EnumIsSet(eDayOfWeekRecurrence.Saturday) ? true : false;
#pragma warning restore CS0675 // Resume generating warning messages

                        upDown_SchedulerRepeat_WeeklyInterval.Value = RootAppointmentObject.Recurrence.Weekly.RepeatInterval;

                        // All three end-type radio buttons are cleared before the stored range
                        // type checks exactly one of them.
                        radioButton_CommonRecurrence_endAtDate.IsChecked = false;
                        radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = false;
                        radioButton_CommonRecurrence_noEndDate.IsChecked = false;
                        switch (RootAppointmentObject.Recurrence.RangeLimitType)
                        {
                            case eRecurrenceRangeLimitType.NoEndDate:
                                radioButton_CommonRecurrence_noEndDate.IsChecked = true;
                                // With no end date, the end picker is still given a value, 60 days
                                // after the appointment's start.
                                dateTimeInput_EndAtDate.Value = gAppointment.StartTime.AddDays(60);
                                break;
                            case eRecurrenceRangeLimitType.RangeEndDate:
                                radioButton_CommonRecurrence_endAtDate.IsChecked = true;
                                dateTimeInput_EndAtDate.Value = RootAppointmentObject.Recurrence.RangeEndDate;
                                break;
                            case eRecurrenceRangeLimitType.RangeNumberOfOccurrences:
                                radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = true;
                                dateTimeInput_EndAtDate.Value = gAppointment.StartTime.AddDays(60);

                                int totalActive = 0;
                                foreach (var item in day_enable_array) { totalActive = (item == true) ? totalActive + 1 : totalActive; }

                                // Reverses the weekly save formula, where the stored count is
                                // weeks × enabled days − 1. Example: 3 weeks on 2 days was saved
                                // as 5, and (5 + 1) / 2 gives 3 back. The division is integer
                                // division.
                                upDown_OccurenceRepeat.Value = ((RootAppointmentObject.Recurrence.RangeNumberOfOccurrences + 1) / totalActive);
                                break;
                        }
                        break;

                    case eRecurrencePatternType.Monthly:
                        comboBox_SchedulerRepeatMode.SelectedValue = "Monthly";

                        // eRelativeDayInMonth.None marks the by-day-number form, such as the 15th
                        // every 2 months. Any other value is the relative form, such as the second
                        // Tuesday.
                        if (RootAppointmentObject.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.None)
                        {
                            radioButton_dateTimeInput_Day.IsChecked = true;
                            upDown_schedulerRepeat_Monthly_ByDay_Day.Value = RootAppointmentObject.Recurrence.Monthly.RepeatOnDayOfMonth;
                            upDown_schedulerRepeat_Monthly_ByDay_Month.Value = RootAppointmentObject.Recurrence.Monthly.RepeatInterval;
                        }
                        else
                        {
                            radioButton_dateTimeInput_Month.IsChecked = true;

                            // Each relative position and weekday is selected by its text in the
                            // period and day arrays, so those strings must match the entries
                            // exactly.
                            if (RootAppointmentObject.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.First)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Period.SelectedValue = "First";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Second)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Period.SelectedValue = "Second";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Third)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Period.SelectedValue = "Third";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Fourth)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Period.SelectedValue = "Fourth";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Last)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Period.SelectedValue = "Last";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Sunday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Sun";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Monday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Mon";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Tuesday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Tue";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Wednesday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Wed";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Thursday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Thu";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Friday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Fri";
                            }
                            if (RootAppointmentObject.Recurrence.Monthly.RelativeDayOfWeek == DayOfWeek.Saturday)
                            {
                                comboBox_schedulerRepeat_Monthly_ByX_Day.SelectedValue = "Sat";
                            }
                        }

                        // The relative-form interval control is filled whichever form is used. On
                        // save, the by-day form takes its interval from the by-day month control
                        // instead.
                        upDown_SchedulerRepeat_MonthlyInterval.Value = RootAppointmentObject.Recurrence.Monthly.RepeatInterval;

                        radioButton_CommonRecurrence_endAtDate.IsChecked = false;
                        radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = false;
                        radioButton_CommonRecurrence_noEndDate.IsChecked = false;
                        switch (RootAppointmentObject.Recurrence.RangeLimitType)
                        {
                            case eRecurrenceRangeLimitType.NoEndDate:
                                radioButton_CommonRecurrence_noEndDate.IsChecked = true;
                                break;
                            case eRecurrenceRangeLimitType.RangeEndDate:
                                radioButton_CommonRecurrence_endAtDate.IsChecked = true;
                                dateTimeInput_EndAtDate.Value = RootAppointmentObject.Recurrence.RangeEndDate;
                                break;
                            case eRecurrenceRangeLimitType.RangeNumberOfOccurrences:
                                radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = true;
                                // Adds back the 1 that the save path subtracts from the entered
                                // occurrence count.
                                upDown_OccurenceRepeat.Value = (RootAppointmentObject.Recurrence.RangeNumberOfOccurrences + 1); //How many times the weekly event repeats

                                break;
                        }
                        break;

                    case eRecurrencePatternType.Daily:
                        comboBox_SchedulerRepeatMode.SelectedValue = "Every X days";

                        // Maps the stored daily coverage to the same strings as
                        // scheduler_repeatDailyMode. Any other coverage value leaves the list's
                        // selection as it was.
                        if (RootAppointmentObject.Recurrence.Daily.RepeatOnDaysOfWeek == eDailyRecurrenceRepeat.All)
                        {
                            comboBox_SchedulerRepeat_SpecificDays_list.SelectedValue = "Everyday";
                        }
                        else if (RootAppointmentObject.Recurrence.Daily.RepeatOnDaysOfWeek == eDailyRecurrenceRepeat.WeekDays)
                        {
                            comboBox_SchedulerRepeat_SpecificDays_list.SelectedValue = "Weekdays only";
                        }
                        else if (RootAppointmentObject.Recurrence.Daily.RepeatOnDaysOfWeek == eDailyRecurrenceRepeat.WeekendDays)
                        {
                            comboBox_SchedulerRepeat_SpecificDays_list.SelectedValue = "Weekend only";
                        }

                        upDown_schedulerRepeat_SpecificDays_Interval.Value = RootAppointmentObject.Recurrence.Daily.RepeatInterval;

                        // Daily patterns always copy RangeEndDate into the end picker, whatever
                        // range type is used.
                        dateTimeInput_EndAtDate.Value = (RootAppointmentObject.Recurrence.RangeEndDate);

                        radioButton_CommonRecurrence_endAtDate.IsChecked = false;
                        radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = false;
                        radioButton_CommonRecurrence_noEndDate.IsChecked = false;
                        switch (RootAppointmentObject.Recurrence.RangeLimitType)
                        {
                            case eRecurrenceRangeLimitType.NoEndDate:
                                radioButton_CommonRecurrence_noEndDate.IsChecked = true;
                                break;
                            case eRecurrenceRangeLimitType.RangeEndDate:
                                radioButton_CommonRecurrence_endAtDate.IsChecked = true;
                                break;
                            case eRecurrenceRangeLimitType.RangeNumberOfOccurrences:
                                radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked = true;
                                upDown_OccurenceRepeat.Value = (RootAppointmentObject.Recurrence.RangeNumberOfOccurrences + 1); //How many times the weekly event repeats
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Hides all three repeat panels and shows the one for the selected index: 0 weekly, 1
        /// monthly, 2 specific days. Any other index, including -1 when nothing is selected, leaves
        /// all three hidden. The end-date panel is always visible.
        /// </summary>
        private void Helper_UpdateRecurringPropertiesView()
        {
            grid_schedulerRepeat_Weekly.Visibility = Visibility.Hidden;
            grid_schedulerRepeat_SpecificDays.Visibility = Visibility.Hidden;
            grid_schedulerRepeat_Monthly.Visibility = Visibility.Hidden;

            grid_schedulerRepeat_CommonEndDateSelection.Visibility = Visibility.Visible;

            switch (comboBox_SchedulerRepeatMode.SelectedIndex)
            {
                default:
                    break;
                case 0: //Weekly
                    grid_schedulerRepeat_Weekly.Visibility = Visibility.Visible;
                    break;
                case 1: //Monthly
                    grid_schedulerRepeat_Monthly.Visibility = Visibility.Visible;
                    break;
                case 2: //Every X days
                    grid_schedulerRepeat_SpecificDays.Visibility = Visibility.Visible;
                    break;
            }
        }

        public void Helper_RegenerateTaskActionList()
        {
            // Builds a new collection rather than clearing the old one. Row layout: the
            // placeholder at index 0; then, if tasks exist, a spacer, a header, a spacer and one
            // row per task; then the same three rows and one row per task group. Example: 2 tasks
            // and 1 group give 10 rows, with tasks at 4–5 and the group at 9.
            TaskActionList = new ObservableCollection<DropdownActionDataClass>();
            TaskActionList.Add(new DropdownActionDataClass
            {
                Name = " Select Task / Group Action ",
                Height = "22",
                FontWeight = "Normal",
                IsSelectable = false,
                Tag = null,
            });

            // Counts are read once, and the loops below index the repository lists by position up
            // to these counts.
            int SchedulerRepo_TaskCount = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count;
            int SchedulerRepo_TaskGroupCount = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count;

            // The spacer and header rows have Tag null and IsSelectable false. Saving and
            // edit-mode matching tell real rows apart only by a non-null Tag.
            if (SchedulerRepo_TaskCount > 0)
            {
                TaskActionList.Add(new DropdownActionDataClass
                {
                    Name = "                    ",
                    Height = "6",
                    FontWeight = "Normal",
                    IsSelectable = false,
                    Tag = null,
                });

                TaskActionList.Add(new DropdownActionDataClass
                {
                    Name = "---  TASK ITEM   ---",
                    Height = "22",
                    FontWeight = "Bold",
                    IsSelectable = false,
                    Tag = null,
                });

                TaskActionList.Add(new DropdownActionDataClass
                {
                    Name = "                    ",
                    Height = "6",
                    FontWeight = "Normal",
                    IsSelectable = false,
                    Tag = null,
                });

                // Each task row carries the task id and a Task type in its Tag.
                // Helper_CreateTaskSchedule copies both into the appointment's tag data, and
                // Helper_SetupEditMode matches on both.
                for (int i = 0; i < SchedulerRepo_TaskCount; i++)
                {
                    TaskActionList.Add(new DropdownActionDataClass
                    {
                        Name = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].Task_Name,
                        Height = "Auto",
                        FontWeight = "Normal",
                        IsSelectable = true,
                        Tag = new DropdownActionDataClass_Tag
                        {
                            TaskAction_Id = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].Task_Id,
                            TaskActionType = SchedulerRepo_TaskTypes.Task
                        }
                    });
                }
            }

            // Group rows are built the same way, carrying the group id and a TaskGroup type, so a
            // task and a group with equal ids remain distinct.
            if (SchedulerRepo_TaskGroupCount > 0)
            {
                TaskActionList.Add(new DropdownActionDataClass
                {
                    Name = "                    ",
                    Height = "6",
                    FontWeight = "Normal",
                    IsSelectable = false,
                    Tag = null,
                });

                TaskActionList.Add(new DropdownActionDataClass
                {
                    Name = "---  TASK GROUP  ---",
                    Height = "22",
                    FontWeight = "Bold",
                    IsSelectable = false,
                    Tag = null,
                });

                TaskActionList.Add(new DropdownActionDataClass
                {
                    Name = "                    ",
                    Height = "6",
                    FontWeight = "Normal",
                    IsSelectable = false,
                    Tag = null,
                });

                for (int i = 0; i < SchedulerRepo_TaskGroupCount; i++)
                {
                    TaskActionList.Add(new DropdownActionDataClass
                    {
                        Name = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].TaskGroup_Name,
                        Height = "Auto",
                        FontWeight = "Normal",
                        IsSelectable = true,
                        Tag = new DropdownActionDataClass_Tag
                        {
                            TaskAction_Id = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].TaskGroup_Id,
                            TaskActionType = SchedulerRepo_TaskTypes.TaskGroup
                        }
                    });
                }
            }
        }

        public TaskAction_Properties Helper_GetSelectedTaskActionProperties()
        {
            // The offsets count non-data rows: one for the placeholder, three for
            // spacer–header–spacer blocks. The selected index is compared against these offsets
            // plus the group count to choose a task or group and subtract down to an index in that
            // list.
            int offset_unselect = 1; //Separator, do not remove
            int offset_task = 3; //Separator + Header + Separator, do not remove
            int offset_separator = 3; //Separator + Separator + Separator, do not remove
            int SchedulerRepo_TaskGroupCount = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count;
            int SchedulerRepo_TaskCount = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count;

            TaskAction_Properties returner = new TaskAction_Properties();

            // When groups exist, an index above 1 + 3 + group count is treated as a task, and the
            // index has the placeholder, both three-row blocks and the group count subtracted. Any
            // lower index, including 0, is treated as a task group.
            if (SchedulerRepo_TaskGroupCount > 0)
            {
                if (comboBox_TaskAction.SelectedIndex > offset_unselect + offset_task + SchedulerRepo_TaskGroupCount)//You've selected a task (%)
                {
                    returner.IsTaskSelected = true;
                    returner.TaskIndex = (comboBox_TaskAction.SelectedIndex - (offset_unselect + offset_task + SchedulerRepo_TaskGroupCount + offset_separator));
                    System.Console.WriteLine("Selected Task Index:" + returner.TaskIndex);
                }
                else//You've selected a task group (%)
                {
                    returner.IsTaskGroupSelected = true;
                    returner.TaskGroupIndex = (comboBox_TaskAction.SelectedIndex - (offset_unselect + offset_task));
                    System.Console.WriteLine("Selected Task Group Index:" + returner.TaskGroupIndex);
                }
            }
            else
            {
                // Without groups, an index above 4 becomes a task index by subtracting 4. Anything
                // else leaves both flags false and both indices at -1.
                if (comboBox_TaskAction.SelectedIndex > offset_unselect + offset_separator)//You've selected a task (%)
                {
                    returner.IsTaskSelected = true;
                    returner.TaskIndex = (comboBox_TaskAction.SelectedIndex - (offset_unselect + offset_separator));
                    System.Console.WriteLine("Selected Task Index:" + returner.TaskIndex);
                }
                else
                {
                    System.Console.WriteLine("No task / task group");
                }
            }
            return returner;
        }


        /* This will create a new appointment */
        public bool Helper_CreateTaskSchedule()
        {
            // Builds a completely new appointment from the controls and returns false on any
            // validation stop. It deletes the old series (edit mode only) and adds the new one
            // only after every check has passed, so a failed check leaves the calendar unchanged.
            int SchedulerRepo_ScheduleCount = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Schedule.Count;

            Appointment newAppointment = new Appointment();
            newAppointment.ImageSource = "images/Task.png";
            newAppointment.Subject = textbox_ScheduleName.Text;
            newAppointment.Description = textbox_ScheduleDescription.Text;
            // The brush's string form is stored as the category colour, and the same string later
            // goes into the tag data as ColorHex.
            System.Windows.Media.Brush ColourBrushObject = combobox_ColourPicker.SelectedColor;
            newAppointment.CategoryColor = ColourBrushObject.ToString();

            DateTime inputStartTime = dateTimeInput_StartDate.Value.Value;
            // Seconds and smaller parts are dropped, and the DateTimeKind is kept. Example:
            // 09:30:45.5 becomes 09:30:00.
            var startTimeWithSoonestDate = new DateTime(inputStartTime.Year, inputStartTime.Month, inputStartTime.Day, inputStartTime.Hour, inputStartTime.Minute, 0, inputStartTime.Kind);
            newAppointment.StartTime = startTimeWithSoonestDate;

            TimeSpan myTimeOfDay = newAppointment.StartTime.TimeOfDay;
            // The end is the end picker's date combined with the start's time of day, plus one
            // second. Example: a start of 10 Mar 09:30 and an end date of 10 Mar give 10 Mar
            // 09:30:01. That is not earlier than the start, so an end on the start day is
            // accepted.
            DateTime myEndAtDate = dateTimeInput_EndAtDate.Value.Value.Date + myTimeOfDay;
            DateTime myEndAtDatePlus1Second = myEndAtDate.AddSeconds(1);

            if (toggle_EnableDisableRecurring.IsChecked == true)
            {
                // This end-before-start check applies only when the recurring toggle is on and
                // end-at-date is chosen.
                if ((radioButton_CommonRecurrence_endAtDate.IsChecked == true) && (myEndAtDatePlus1Second < newAppointment.StartTime)) //Overlap logic
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Schedule end date cannot be earlier than the start date.", "Error", PromptAlertWindowButtonEnum.Cancel);
                    return false;
                }
            }

            // Every appointment created here is locked.
            newAppointment.Locked = true;

            if (toggle_EnableDisableRecurring.IsChecked == true) //This will add a repeater to the appointment
            {
                // The appointment was just created, so this branch creates its
                // AppointmentRecurrence before the pattern is filled in.
                if (newAppointment.Recurrence == null)
                {
                    newAppointment.Recurrence = new AppointmentRecurrence();
                }

                // The mode is chosen by the combo's displayed text. Any mode other than "Weekly"
                // and "Monthly" leaves the recurrence with only the object created above.
                if (comboBox_SchedulerRepeatMode.Text == "Weekly")
                {
                    newAppointment.Recurrence.RecurrenceType = eRecurrencePatternType.Weekly;
                    // Starts from All and subtracts the bit of each disabled day: Sunday 64,
                    // Monday 1, Tuesday 2, Wednesday 4, Thursday 8, Friday 16, Saturday 32. What
                    // remains holds only the enabled days' bits.
                    newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek = eDayOfWeekRecurrence.All; //Default value for Weekly until the other checkboxes are ran through and stripped

                    if (this.day_enable_array[0] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 64;
                    if (this.day_enable_array[1] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 1;
                    if (this.day_enable_array[2] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 2;
                    if (this.day_enable_array[3] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 4;
                    if (this.day_enable_array[4] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 8;
                    if (this.day_enable_array[5] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 16;
                    if (this.day_enable_array[6] == false) newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek -= 32;

                    int selectedDaysInt = (int)newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek;
                    // Moves the start forward one day at a time until its weekday's bit is in the
                    // selected set. Example: a Friday start with only Monday enabled moves three
                    // days to the next Monday. With at least one day enabled, this takes at most
                    // six steps.
                    while ((selectedDaysInt & (int)(SchedulerHelper.Helper_ConvertDayOfWeekToeDayOfWeekRecurrence(newAppointment.StartTime.DayOfWeek))) <= 0) // Bitwise process to handle correct start time
                    {
                        // When every day is enabled the start day always matches, so the loop is
                        // left at once.
                        if ((int)newAppointment.Recurrence.Weekly.RepeatOnDaysOfWeek == (int)eDayOfWeekRecurrence.All) break;
                            newAppointment.StartTime = newAppointment.StartTime.AddDays(1);
                    }

                    // An empty interval box makes the save fail, and the caller shows its generic
                    // failure message.
                    if (!upDown_SchedulerRepeat_WeeklyInterval.Value.HasValue) return false;
                    newAppointment.Recurrence.Weekly.RepeatInterval = (int)upDown_SchedulerRepeat_WeeklyInterval.Value;

                    if (radioButton_CommonRecurrence_endAtDate.IsChecked == true)
                    {
                        newAppointment.Recurrence.RangeEndDate = myEndAtDatePlus1Second;
                        // The start may have moved forward to the first enabled weekday, so the
                        // end date is checked again against the adjusted start.
                        newAppointment.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeEndDate;

                        // Make sure the schedule is valid.
                        if(newAppointment.Recurrence.RangeEndDate < newAppointment.StartTime)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Schedule end date occurs before any recurrence days.\n Please increase the End Date","Error", PromptAlertWindowButtonEnum.Cancel);
                            return false;
                        }
                    }
                    else if (radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked == true)
                    {
                        newAppointment.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeNumberOfOccurrences;
                        int totalActive = 0;
                        foreach (var item in this.day_enable_array) { totalActive = (item == true) ? totalActive + 1 : totalActive; }
                        if (!upDown_OccurenceRepeat.Value.HasValue) return false;
                        // The count entered is in weeks, and it is stored as weeks × enabled days
                        // − 1. Example: 3 weeks on Monday and Wednesday stores 5.
                        // Helper_SetupEditMode reverses this.
                        newAppointment.Recurrence.RangeNumberOfOccurrences = ((int)upDown_OccurenceRepeat.Value * totalActive)-1;
                    }
                    else if (radioButton_CommonRecurrence_noEndDate.IsChecked == true)
                    {
                        newAppointment.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.NoEndDate;
                    }
                }
                else if (comboBox_SchedulerRepeatMode.Text == "Monthly")
                {
                    newAppointment.Recurrence.RecurrenceType = eRecurrencePatternType.Monthly;

                    // By-day-number mode fails the save if either the day or the month-interval
                    // box is empty.
                    if (radioButton_dateTimeInput_Day.IsChecked == true) // By day number (default)
                    {
                        if (!upDown_schedulerRepeat_Monthly_ByDay_Day.Value.HasValue || !upDown_schedulerRepeat_Monthly_ByDay_Month.Value.HasValue) return false;
                        // The chosen day is kept in the start's month only if it is on or after
                        // the start's day and exists in that month. Example: day 20 with a start
                        // on 15 Apr gives 20 Apr; day 10 with the same start moves to May.
                        int totalCount = DateTime.DaysInMonth(newAppointment.StartTime.Year, newAppointment.StartTime.Month);

                        //Check if the starting day is still allowed to run (e.g., 10th of the month, but event starts on 15th. Next scheduled date is 10th of the following month
                        if (((int)upDown_schedulerRepeat_Monthly_ByDay_Day.Value >= newAppointment.StartTime.Day) && ((int)upDown_schedulerRepeat_Monthly_ByDay_Day.Value <= totalCount))
                        {
                            newAppointment.StartTime = new DateTime(newAppointment.StartTime.Year, newAppointment.StartTime.Month, (int)upDown_schedulerRepeat_Monthly_ByDay_Day.Value) + newAppointment.StartTime.TimeOfDay;
                        }
                        else
                        {
                            DateTime nextMonth = newAppointment.StartTime.AddMonths(1);
                            // If the chosen day does not exist in the next month, the start moves on
                            // to the first later month that has it. For example, day 31 from a
                            // January start skips February and lands in March.
                            while (DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month) < (int)upDown_schedulerRepeat_Monthly_ByDay_Day.Value) nextMonth = nextMonth.AddMonths(1);
                            newAppointment.StartTime = new DateTime(nextMonth.Year, nextMonth.Month, (int)upDown_schedulerRepeat_Monthly_ByDay_Day.Value) + newAppointment.StartTime.TimeOfDay;
                        }

                        //Setup repeat settings
                        newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.None; //Defaults to None (calendar day)
                        newAppointment.Recurrence.Monthly.RepeatOnDayOfMonth = ((int)upDown_schedulerRepeat_Monthly_ByDay_Day.Value);
                        newAppointment.Recurrence.Monthly.RepeatInterval = ((int)upDown_schedulerRepeat_Monthly_ByDay_Month.Value);
                    }
                    else if (radioButton_dateTimeInput_Month.IsChecked == true) // By X week of Y month
                    {
                        // Relative mode fails the save if the interval box is empty, even though
                        // that value is applied only near the end of this branch.
                        if (!upDown_SchedulerRepeat_MonthlyInterval.Value.HasValue) return false;
                        // Each period text sets the relative position. A text that matches none of
                        // the entries leaves the recurrence's default value in place.
                        if (comboBox_schedulerRepeat_Monthly_ByX_Period.Text == "First") { newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.First; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Period.Text == "Second") { newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Second; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Period.Text == "Third") { newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Third; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Period.Text == "Fourth") { newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Fourth; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Period.Text == "Last") { newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth = eRelativeDayInMonth.Last; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Sun") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Sunday; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Mon") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Monday; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Tue") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Tuesday; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Wed") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Wednesday; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Thu") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Thursday; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Fri") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Friday; }
                        if (comboBox_schedulerRepeat_Monthly_ByX_Day.Text == "Sat") { newAppointment.Recurrence.Monthly.RelativeDayOfWeek = DayOfWeek.Saturday; }

                        //Check if the starting day is still allowed to run (e.g., 3rd Monday, but event starts on the 3rd Tuesday. Next scheduled date is 3rd Monday of the following month
                        if ((int)newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth >= (int)eRelativeDayInMonth.First && (int)newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth <= (int)eRelativeDayInMonth.Fourth)
                        {
                            // For the first to fourth positions, NthOf gives the matching date in
                            // the start's month. If that date differs from the start, the start
                            // either moves forward within the month to it or moves to the matching
                            // date in the following month.
                            DateTime selectedDateTime = SchedulerHelper.NthOf(newAppointment.StartTime, (int)newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth , newAppointment.Recurrence.Monthly.RelativeDayOfWeek);
                            if (selectedDateTime.Date != newAppointment.StartTime.Date) //Day doesn't match
                            {
                                // If the target day is later in the same month, the start moves
                                // forward one day at a time until its day number matches, so its
                                // time of day is kept. Otherwise the next month's match is found
                                // and the original time of day is added to it.
                                if (selectedDateTime.Day > newAppointment.StartTime.Day)
                                {
                                    //On the same month as expected, increase by 1 day until valid relativeDayOfWeek match.
                                    while (selectedDateTime.Day != newAppointment.StartTime.Day) newAppointment.StartTime = newAppointment.StartTime.AddDays(1);
                                }
                                else
                                {
                                    //Add 1 month, then find relativDayOfWeek match.
                                    selectedDateTime = selectedDateTime.AddMonths(1);
                                    selectedDateTime = SchedulerHelper.NthOf(selectedDateTime, (int)newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth, newAppointment.Recurrence.Monthly.RelativeDayOfWeek);
                                    newAppointment.StartTime = selectedDateTime + newAppointment.StartTime.TimeOfDay;
                                }
                            }
                        }
                        else if (newAppointment.Recurrence.Monthly.RepeatOnRelativeDayInMonth == eRelativeDayInMonth.Last)
                        {
                            // The "Last" position goes through GetLastMondayInMonth with the
                            // chosen weekday, and then uses the same forward-in-month or
                            // next-month adjustment as the positions above.
                            DateTime selectedDateTime = SchedulerHelper.GetLastMondayInMonth(newAppointment.StartTime, newAppointment.Recurrence.Monthly.RelativeDayOfWeek);
                            if (selectedDateTime.Date != newAppointment.StartTime.Date) //Day doesn't match
                            {
                                if (selectedDateTime.Day > newAppointment.StartTime.Day)
                                {
                                    //On the same month as expected, increase by 1 day until valid relativeDayOfWeek match.
                                    while (selectedDateTime.Day != newAppointment.StartTime.Day) newAppointment.StartTime = newAppointment.StartTime.AddDays(1);
                                }
                                else
                                {
                                    //Add 1 month, then find relativDayOfWeek match.
                                    selectedDateTime = selectedDateTime.AddMonths(1);
                                    selectedDateTime = SchedulerHelper.GetLastMondayInMonth(selectedDateTime, newAppointment.Recurrence.Monthly.RelativeDayOfWeek);
                                    newAppointment.StartTime = selectedDateTime + newAppointment.StartTime.TimeOfDay;
                                }
                            }

                        }
                    }

                    // In monthly mode the end date is checked against the start after it has moved
                    // to the first matching day, so an end that falls between the entered and
                    // adjusted starts is rejected.
                    if (radioButton_CommonRecurrence_endAtDate.IsChecked == true)
                    {
                        newAppointment.Recurrence.RangeEndDate = myEndAtDatePlus1Second;

                        // Catch the recurrence 
                        // if working with the same month but end before the start day
                        if (newAppointment.Recurrence.RangeEndDate < newAppointment.StartTime)
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Schedule end date cannot be earlier than the start date.", "Error", PromptAlertWindowButtonEnum.Cancel);
                            return false;
                        }
                        newAppointment.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeEndDate;
                    }
                    // The occurrence count is stored minus one. Helper_SetupEditMode adds the one
                    // back when loading.
                    if (radioButton_CommonRecurrence_endAfterXOcurrence.IsChecked == true)
                    {
                        newAppointment.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.RangeNumberOfOccurrences;
                        if (!upDown_OccurenceRepeat.Value.HasValue) return false;
                        newAppointment.Recurrence.RangeNumberOfOccurrences = (int)upDown_OccurenceRepeat.Value-1;
                    }
                    // These checks are independent ifs, but only one end-type radio button is
                    // expected to be checked, so only one range type is applied.
                    if (radioButton_CommonRecurrence_noEndDate.IsChecked == true)
                    {
                        newAppointment.Recurrence.RangeLimitType = eRecurrenceRangeLimitType.NoEndDate;
                    }

                    // For by-day-number mode the interval set above from the by-day row is kept.
                    // Otherwise the value saved is the one from upDown_SchedulerRepeat_MonthlyInterval.
                    if (radioButton_dateTimeInput_Day.IsChecked != true)
                        newAppointment.Recurrence.Monthly.RepeatInterval = (int)upDown_SchedulerRepeat_MonthlyInterval.Value;
                }
            }
            else // No recurrence
            {
                // With the toggle off, the appointment is saved without any recurrence.
                newAppointment.Recurrence = null;
            }

            // Every appointment lasts one second from its adjusted start.
            newAppointment.EndTime = newAppointment.StartTime.AddSeconds(1);

            /* ADD BINDING INFO TO NEWAPPOINTMENT.TAG HERE */

            //Granulate down colour to a saveable format
            SchedulerRepo_Schedule_TagData tagData = new SchedulerRepo_Schedule_TagData();
            // The colour is stored both as the brush string and as the name Helper_Utils derives
            // from it.
            tagData.ColorHex = ColourBrushObject.ToString();
            tagData.ColorString = Helper_Utils.Color_GetColorStringFromHexColor(tagData.ColorHex);
            // Only real task or group rows have a Tag. For those, the type, the display name and
            // the id/type pair go onto the appointment and its tag data. Helper_SetupEditMode
            // later uses that pair to reselect the dropdown row.
            if (((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Tag != null)
            {
                switch (((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Tag.TaskActionType)
                {
                    case SchedulerRepo_TaskTypes.Task:
                        newAppointment.AlbeNoType = "Task";
                        newAppointment.AlbeNoTaskName = comboBox_TaskAction.SelectedValue.ToString();
                        tagData.TaskAction_Id = ((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Tag.TaskAction_Id; //We need to bind the appointment to a task
                        tagData.TaskActionType = SchedulerRepo_TaskTypes.Task; //We need to bind the appointment to a task
                        break;
                    case SchedulerRepo_TaskTypes.TaskGroup:
                        newAppointment.AlbeNoType = "TaskGroup";
                        newAppointment.AlbeNoTaskGroupName = comboBox_TaskAction.SelectedValue.ToString();
                        tagData.TaskAction_Id = ((DropdownActionDataClass)comboBox_TaskAction.SelectedItem).Tag.TaskAction_Id; //We need to bind the appointment to a task
                        tagData.TaskActionType = SchedulerRepo_TaskTypes.TaskGroup; //We need to bind the appointment to a task
                        break;
                    default:
                        break;
                }
            }
            else { newAppointment.AlbeNoType = ""; }
            // The tag data is attached before the old series is removed. In edit mode the
            // currently selected series is deleted, then the new appointment is added to the
            // calendar model. The model is reassigned to the calendar view and the repository is
            // flagged as changed.
            newAppointment.Tag = tagData;

            //Delete the old appointment if we're actually editting an appointment
            if (schedule_operationMode == Scheduler_TaskOperationEnum.EditExistingTaskSchedule)//This is edit mode
            {
                ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.Helper_DeleteCurrentlySelectedAppointment(SchedulerWindow.AppointmentRemoveType.Series);
            }

            //Add the new appointment
            ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding.Appointments.Add(newAppointment);
            ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarView.CalendarModel = ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.calendarModelBinding;
            ((MainWindow)Application.Current.MainWindow).SchedulerSubWindow.Helper_ShowSaveWarningThatRepositoryHasChanged(true);
            // True is reached only after the appointment has been added, and
            // Button_CreateSchedule_Click treats it as success.
            return true;
        }
    }
}
