/*
 * Lets the user edit the repository's day schedules, each a four-week grid of day-group choices,
 * and rebuilds the calendar's recurring day appointments from them. Selecting a list row loads
 * that schedule into 28 combo boxes that share gSchedulerRepo_DayGroups, and each choice the user
 * makes is written straight back to the repository. Saving checks every schedule, clears the
 * calendar's day schedules, then for each one selects its row, snapshots the combo names and calls
 * Helper_CreateDaySchedule. That method dates each assigned day and adds it through
 * AddDayAppointment. gPreventComboBoxCallback and gVirtualCodeBlocker keep programmatic selection
 * changes from writing back or refreshing twice.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;
using System.Windows.Threading;

using RallaRex.Helpers;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;
using DevComponents.WpfSchedule.Model;
using DevComponents.WpfEditors.Primitives;
using WinForms = System.Windows.Forms;
using Xceed.Wpf.Toolkit;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerAddDaySchedule.xaml
    /// </summary>
    public partial class SchedulerAddDayScheduleWindow : Window
    {
        /// <summary>
        /// Holds the index of the schedule most recently deleted. When the list has lost its
        /// selection, UpdateView_DaySchedule subtracts one from this value to choose a row. It
        /// first raises a 0 to 1, so the result is never below 0. Deleting row 3 later selects row
        /// 2, and deleting row 0 selects the new row 0.
        /// </summary>
        int gTaskGroup_DaySchedule_PreviousSelectedIndex = 0;
        /// <summary>
        /// Items for all 28 day combo boxes: a "Disabled" placeholder at index 0, then the
        /// repository's day groups in repository order, so combo index i holds repository
        /// DayGroup[i - 1]. It is a separate collection filled by copying references. It does not
        /// follow later changes to the repository's DayGroup list by itself.
        /// </summary>
        public ObservableCollection<SchedulerRepo_DayGroup> gSchedulerRepo_DayGroups = new ObservableCollection<SchedulerRepo_DayGroup>();
        /// <summary>
        /// Guard read by ComboBox_wkXYday_SelectionChanged: while it is true, combo selection
        /// changes are ignored instead of written to the repository. Helper_RemoveEventHandlers
        /// sets it and Helper_AddEventHandlers clears it. It starts true, so selections made while
        /// the window is still being built write nothing.
        /// </summary>
        private bool gPreventComboBoxCallback = true;
        /// <summary>
        /// Repository index of the day schedule whose weeks the combo boxes show; -1 means none.
        /// The read-back routine refreshes it from the list's SelectedIndex, and so does every
        /// combo change before it writes, so each write goes to the schedule selected at that
        /// moment.
        /// </summary>
        private int gSelectedDayScheduleIndex = -1;

        /// <summary>
        /// Snapshot of each combo box's selected day group name, filled by
        /// Helper_ReadbackComboBoxNames. The save check and Helper_CreateDaySchedule compare these
        /// strings with the literal "Disabled" instead of reading the controls. The snapshot must
        /// therefore be refreshed after the list selection changes and before they read it. At
        /// least one week 1 value must differ from "Disabled" or the schedule is rejected.
        /// </summary>
        private string comboBox_Wk1SundayText = string.Empty;
        private string comboBox_Wk1MondayText = string.Empty;
        private string comboBox_Wk1TuesdayText = string.Empty;
        private string comboBox_Wk1WednesdayText = string.Empty;
        private string comboBox_Wk1ThursdayText = string.Empty;
        private string comboBox_Wk1FridayText = string.Empty;
        private string comboBox_Wk1SaturdayText = string.Empty;

        /// <summary>
        /// Week 2 snapshot. Any value other than "Disabled" makes the schedule's cycle at least two
        /// weeks long. Each such day is dated in the week after the one that contains the start
        /// date.
        /// </summary>
        private string comboBox_Wk2SundayText = string.Empty;
        private string comboBox_Wk2MondayText = string.Empty;
        private string comboBox_Wk2TuesdayText = string.Empty;
        private string comboBox_Wk2WednesdayText = string.Empty;
        private string comboBox_Wk2ThursdayText = string.Empty;
        private string comboBox_Wk2FridayText = string.Empty;
        private string comboBox_Wk2SaturdayText = string.Empty;

        /// <summary>
        /// Week 3 snapshot. One assigned day here raises the repeat interval of every appointment
        /// in the schedule to at least three weeks, including the week 1 and week 2 appointments.
        /// </summary>
        private string comboBox_Wk3SundayText = string.Empty;
        private string comboBox_Wk3MondayText = string.Empty;
        private string comboBox_Wk3TuesdayText = string.Empty;
        private string comboBox_Wk3WednesdayText = string.Empty;
        private string comboBox_Wk3ThursdayText = string.Empty;
        private string comboBox_Wk3FridayText = string.Empty;
        private string comboBox_Wk3SaturdayText = string.Empty;

        /// <summary>
        /// Week 4 snapshot. One assigned day here makes every appointment of the schedule repeat
        /// every four weeks, the longest cycle the code handles.
        /// </summary>
        private string comboBox_Wk4SundayText = string.Empty;
        private string comboBox_Wk4MondayText = string.Empty;
        private string comboBox_Wk4TuesdayText = string.Empty;
        private string comboBox_Wk4WednesdayText = string.Empty;
        private string comboBox_Wk4ThursdayText = string.Empty;
        private string comboBox_Wk4FridayText = string.Empty;
        private string comboBox_Wk4SaturdayText = string.Empty;

        /// <summary>
        /// Resolved from Application.Current.MainWindow when the field initializer runs, which is
        /// before the constructor body. A main window of another type throws InvalidCastException
        /// here. The repository and calendar objects this window edits are reached through this
        /// reference.
        /// </summary>
        MainWindow MainWindowRef = (MainWindow)Application.Current.MainWindow;

        /// <summary>
        /// Drives UpdateWindow, whose only effect is to release gVirtualCodeBlocker at a fixed
        /// rate.
        /// </summary>
        DispatcherTimer gUpdateStatusTimer;

        /// <summary>
        /// Starts the release timer and binds the list directly to the repository's DaySchedule
        /// collection, so list rows and repository indexes coincide. It then builds the day group
        /// choices and shares them with every combo box. The list's SelectedIndex is used directly
        /// as a repository index throughout this class, which holds only while ItemsSource is that
        /// collection.
        /// </summary>
        public SchedulerAddDayScheduleWindow()
        {
            InitializeComponent();
            this.ShowInTaskbar = true;
            // Owned by the main window, so this window stays in front of it and is minimized
            // together with it.
            this.Owner = Application.Current.MainWindow;

            // ---- Update GUI events ----
            gUpdateStatusTimer = new DispatcherTimer();
            // 50 ms per tick. UpdateWindow acts only on every second tick, so the latch is
            // released about every 100 ms.
            gUpdateStatusTimer.Interval = TimeSpan.FromMilliseconds(50);
            gUpdateStatusTimer.Tick += new EventHandler(UpdateWindow);
            gUpdateStatusTimer.Start();

            // ---- Day schedule configurations ----
            listView_DayScheduleList.ItemsSource = MainWindowRef.SchedulerRepo.DaySchedule;
            // Selects the first schedule when any exist and leaves -1 otherwise. When
            // UpdateView_DaySchedule runs against an empty repository, it unbinds the list and
            // disables the editing grid.
            listView_DayScheduleList.SelectedIndex = listView_DayScheduleList.Items.Count > 0 ? 0 : -1;
            // Runs before the combo boxes are bound, so each box sees the placeholder and all day
            // groups from the start. The method only appends, so a second call would add a second
            // placeholder and second copies of every group.
            Helper_GenerateCustomDayGroupList();

            // Every combo box gets the same collection instance, so index i means the same day
            // group in all 28 of them. Helper_ReadbackDayScheduleRepositoryAndWriteToView relies
            // on that when it sets SelectedIndex = i on whichever boxes match.
            comboBox_wk1Sunday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk1Monday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk1Tuesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk1Wednesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk1Thursday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk1Friday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk1Saturday.ItemsSource = gSchedulerRepo_DayGroups;

            comboBox_wk2Sunday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk2Monday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk2Tuesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk2Wednesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk2Thursday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk2Friday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk2Saturday.ItemsSource = gSchedulerRepo_DayGroups;

            comboBox_wk3Sunday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk3Monday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk3Tuesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk3Wednesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk3Thursday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk3Friday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk3Saturday.ItemsSource = gSchedulerRepo_DayGroups;

            comboBox_wk4Sunday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk4Monday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk4Tuesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk4Wednesday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk4Thursday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk4Friday.ItemsSource = gSchedulerRepo_DayGroups;
            comboBox_wk4Saturday.ItemsSource = gSchedulerRepo_DayGroups;
        }

        // Task: Updates the window at a set rate
        private void UpdateWindow(object sender, EventArgs e)
        {
            // Two-phase debounce. A tick with the counter at 0 only raises it to 1 and leaves. The
            // next tick resets it to 0 and falls through. With the 50 ms interval, the latch is
            // released on ticks 2, 4, 6 and so on.
            if (gCounterDebouncer == 0)
            {
                gCounterDebouncer++;
                return;
            }
            else
            {
                gCounterDebouncer = 0;
            }

            // Once cleared, the next list selection change gets through UpdateView_DaySchedule
            // again. Between releases, any selection change after the first does not reload the
            // combo boxes. For that reason, code that selects several schedules in a row clears
            // this flag itself before each selection.
            gVirtualCodeBlocker = false; // Let it go down the sub-functions
        }

        /// <summary>
        /// Alternates between 0 and 1 on successive timer ticks; UpdateWindow is the only code that
        /// reads or writes it.
        /// </summary>
        private int gCounterDebouncer = 0;
        /// <summary>
        /// Re-entrancy latch for UpdateView_DaySchedule. It is set on entry there and left set on
        /// exit. UpdateWindow clears it, as do the save loop, the move buttons and
        /// Helper_SetSelectedDayScheduleBasedOnSelectedAppointmentTag. It stops a second refresh in
        /// quick succession, such as the explicit UpdateView_DaySchedule call after a SelectedIndex
        /// write that already triggered one through ListView_DaySchedule_SelectionChanged.
        /// </summary>
        private bool gVirtualCodeBlocker = false;

        /// <summary>
        /// Puts every combo box back on index 0, which is the Disabled placeholder because
        /// Helper_GenerateCustomDayGroupList adds it first. A following read-back then leaves any
        /// day whose stored name matches no choice showing Disabled.
        /// </summary>
        private void Helper_ResetAllComboBoxValues()
        {
            // This guard only matters before Helper_GenerateCustomDayGroupList has run, since that
            // method always adds the placeholder.
            if (gSchedulerRepo_DayGroups.Count > 0)
            {
                comboBox_wk1Sunday.SelectedIndex = 0;
                comboBox_wk1Monday.SelectedIndex = 0;
                comboBox_wk1Tuesday.SelectedIndex = 0;
                comboBox_wk1Wednesday.SelectedIndex = 0;
                comboBox_wk1Thursday.SelectedIndex = 0;
                comboBox_wk1Friday.SelectedIndex = 0;
                comboBox_wk1Saturday.SelectedIndex = 0;

                comboBox_wk2Sunday.SelectedIndex = 0;
                comboBox_wk2Monday.SelectedIndex = 0;
                comboBox_wk2Tuesday.SelectedIndex = 0;
                comboBox_wk2Wednesday.SelectedIndex = 0;
                comboBox_wk2Thursday.SelectedIndex = 0;
                comboBox_wk2Friday.SelectedIndex = 0;
                comboBox_wk2Saturday.SelectedIndex = 0;

                comboBox_wk3Sunday.SelectedIndex = 0;
                comboBox_wk3Monday.SelectedIndex = 0;
                comboBox_wk3Tuesday.SelectedIndex = 0;
                comboBox_wk3Wednesday.SelectedIndex = 0;
                comboBox_wk3Thursday.SelectedIndex = 0;
                comboBox_wk3Friday.SelectedIndex = 0;
                comboBox_wk3Saturday.SelectedIndex = 0;

                comboBox_wk4Sunday.SelectedIndex = 0;
                comboBox_wk4Monday.SelectedIndex = 0;
                comboBox_wk4Tuesday.SelectedIndex = 0;
                comboBox_wk4Wednesday.SelectedIndex = 0;
                comboBox_wk4Thursday.SelectedIndex = 0;
                comboBox_wk4Friday.SelectedIndex = 0;
                comboBox_wk4Saturday.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Builds the combo choices: one placeholder named "Disabled" with an empty task list, then
        /// each repository day group. Only DayGroup_Name and Tasks are set on the placeholder, so
        /// its Id, colour and other properties keep their defaults. Choosing the placeholder in a
        /// combo writes those default values into the repository's day record.
        /// </summary>
        public void Helper_GenerateCustomDayGroupList()
        {
            // Must come first. Index 0 is what Helper_ResetAllComboBoxValues treats as Disabled,
            // and the name "Disabled" is what the save and create checks test for.
            gSchedulerRepo_DayGroups.Add(new SchedulerRepo_DayGroup()
            {
                DayGroup_Name = "Disabled", 
                Tasks = new List<SchedulerRepo_DayGroup_TaskProperties>()
            });

            // SchedulerRepo_DayGroup is a reference type, as the as-casts elsewhere require. These
            // entries are therefore the repository objects themselves, and properties read from a
            // combo's SelectedItem are the repository's current values.
            foreach (SchedulerRepo_DayGroup dayGroup in MainWindowRef.SchedulerRepo.DayGroup)
            {
                gSchedulerRepo_DayGroups.Add(dayGroup);
            }
        }


        //Handler for when the window is trying to close (Userful for preventing window close)
        public void WindowClosingCallback(object sender, System.EventArgs e)
        {

        }

        // ------------------------------------------------ Title --------------------------------------------
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException when the left mouse button is not down,
            // for example when the banner is pressed with another button. The empty catch swallows
            // it, so such a press is simply ignored.
            try
            {
                DragMove(); // Re-allow window dragging
            }
            catch
            {
                // Leave the UI thread to do the Drag and Move function, it was still processing data at the background?
            }
        }

        //Handler, Send the MainWindow the exit signal
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Closing applies nothing by itself. Combo changes were already written to the
            // repository as they happened, but only Button_SaveSchedule_Click rebuilds the
            // calendar appointments.
            this.Close();
            return;
        }

        // Task: Prevents manual typing in the numeric box but allow mouse spins. However, this will remove mouse wheel scroll
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Queued at Background priority, so it runs after the spin has been processed.
            // Keyboard focus is cleared and the spinner refocused after the value change rather
            // than during it. The sender is expected to be a DoubleUpDown, because the as-cast
            // result is used directly.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => {
                Keyboard.ClearFocus(); // I dont know why, but it removes the double screen flutter
                (sender as DoubleUpDown).Focus();
            }));
        }

        /// <summary>
        /// Detaches the combo and list handlers and raises gPreventComboBoxCallback. Call it before
        /// any programmatic change to combo or list selection that must not be written back, and
        /// call Helper_AddEventHandlers afterwards. Removing a handler that is not attached does
        /// nothing, so calling this twice is harmless.
        /// </summary>
        private void Helper_RemoveEventHandlers()
        {
            // A freshly created delegate still removes the earlier subscription, because delegates
            // compare equal when they wrap the same method on the same instance.
            comboBox_wk1Sunday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk1Monday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk1Tuesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk1Wednesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk1Thursday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk1Friday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk1Saturday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);

            comboBox_wk2Sunday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk2Monday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk2Tuesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk2Wednesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk2Thursday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk2Friday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk2Saturday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);

            comboBox_wk3Sunday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk3Monday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk3Tuesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk3Wednesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk3Thursday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk3Friday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk3Saturday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);

            comboBox_wk4Sunday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk4Monday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk4Tuesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk4Wednesday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk4Thursday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk4Friday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);
            comboBox_wk4Saturday.SelectionChanged -= new SelectionChangedEventHandler(ComboBox_wkXYday_SelectionChanged);

            // The list handler is removed too, so a selection change made while handlers are off
            // does not start UpdateView_DaySchedule.
            listView_DayScheduleList.SelectionChanged -= new SelectionChangedEventHandler(ListView_DaySchedule_SelectionChanged);
            // Set in addition to removing the handlers, so ComboBox_wkXYday_SelectionChanged also
            // ignores changes that reach it through a subscription made elsewhere.
            gPreventComboBoxCallback = true;
        }

        /// <summary>
        /// Cleans the schedule name as it is typed. When a schedule is selected, it also replaces
        /// names that are empty, already used by another schedule, or start with a numeral, using
        /// SchedulerHelper.Helper_GenerateAvailableDayScheduleName. The duplicate check skips the
        /// selected index, so the edited text box is taken to belong to the selected schedule;
        /// TextBox_DayScheduleName_PreviewMouseDown makes that so when a name is clicked.
        /// </summary>
        private void TextBox_dayScheduleName_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            // Captured before Text is rewritten and restored afterwards, because assigning Text
            // replaces the whole content, including where the caret was.
            int caret = textBox.SelectionStart;
            // \p{C} matches every Unicode "Other" character: control, format, private-use,
            // surrogate and unassigned code points. Tabs, line breaks and invisible format
            // characters from pasted text are all removed in one pass.
            textBox.Text = Regex.Replace(textBox.Text, @"\p{C}+", string.Empty);
            // Commas and double quotes are dropped wherever they appear. For example, pasting A,
            // "B" leaves A B: the comma goes first, then both quotes.
            textBox.Text = textBox.Text.Replace(",", string.Empty);  // Remove comma symbols
            textBox.Text = textBox.Text.Replace("\"", string.Empty); // Remove quote symbols
            textBox.SelectionStart = caret;

            // The name rules apply only when a schedule exists and is selected, because the
            // duplicate check needs the selected index to exclude the schedule's own name.
            if (MainWindowRef.SchedulerRepo.DaySchedule.Count > 0 && listView_DayScheduleList.SelectedIndex > -1)
            {
                // Whitespace-only text counts as empty: "   " trims to "" and gets a generated
                // name.
                if (textBox.Text.Trim() == string.Empty)
                {
                    textBox.Text = SchedulerHelper.Helper_GenerateAvailableDayScheduleName();
                }

                // Linear scan over all schedules. The first clash at a different index replaces
                // the name and ends the loop, so this loop makes at most one replacement.
                for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
                {
                    // The comparison is exact and case-sensitive, so "Day A" and "day a" can
                    // coexist.
                    if (MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Name == textBox.Text && i != listView_DayScheduleList.SelectedIndex)
                    {
                        // Day schedule name already exists, generate an available one
                        textBox.Text = SchedulerHelper.Helper_GenerateAvailableDayScheduleName();
                        break;
                    }
                }

                // Make sure the first character is not a number
                if (textBox.Text.Length > 0)
                {
                    // Char.IsNumber covers more than 0-9. It also accepts other Unicode numerals
                    // such as superscript digits or fractions, so a name starting with "²" is
                    // replaced just like one starting with "2".
                    if (Char.IsNumber(textBox.Text[0]))
                    {
                        textBox.Text = SchedulerHelper.Helper_GenerateAvailableDayScheduleName();
                    }
                }
            }
        }

        /// <summary>
        /// Reattaches the 28 combo handlers and the list handler, then lowers
        /// gPreventComboBoxCallback. Each += adds one more subscription, so this must follow
        /// Helper_RemoveEventHandlers. Two calls in a row would make each event run its handler
        /// twice.
        /// </summary>
        private void Helper_AddEventHandlers()
        {
            comboBox_wk1Sunday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk1Monday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk1Tuesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk1Wednesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk1Thursday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk1Friday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk1Saturday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;

            comboBox_wk2Sunday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk2Monday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk2Tuesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk2Wednesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk2Thursday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk2Friday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk2Saturday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;

            comboBox_wk3Sunday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk3Monday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk3Tuesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk3Wednesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk3Thursday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk3Friday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk3Saturday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;

            comboBox_wk4Sunday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk4Monday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk4Tuesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk4Wednesday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk4Thursday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk4Friday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;
            comboBox_wk4Saturday.SelectionChanged += ComboBox_wkXYday_SelectionChanged;

            listView_DayScheduleList.SelectionChanged += new SelectionChangedEventHandler(ListView_DaySchedule_SelectionChanged);
            // Cleared last, after every subscription is back, so user selections from this point
            // are written to the repository.
            gPreventComboBoxCallback = false;
        }

        /// <summary>
        /// Public entry point for a full refresh. With handlers off, it warns when the repository
        /// has no day group; every combo then offers only Disabled, which the save rejects for week
        /// 1. It then reloads the list and combos and turns the handlers back on.
        /// </summary>
        public void UpdateFormValues()
        {
            Helper_RemoveEventHandlers();
            if (MainWindowRef.SchedulerRepo.DayGroup.Count == 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No day group exists!\nPlease create day group to be assigned to the day schedules", "Attention", PromptAlertWindowButtonEnum.OK);
            }

            // Returns early if gVirtualCodeBlocker is still set from a refresh less than about 100
            // ms ago, leaving the current combo contents.
            UpdateView_DaySchedule();
            Helper_AddEventHandlers();
        }


        private void DaySchedule_ItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the calendar from every day schedule in two passes. The first pass only
        /// validates. The second deletes the calendar's day schedule appointments and recreates
        /// them one schedule at a time, stopping at the first failure. Both passes select schedules
        /// through the list, so the combo boxes, and with them the name snapshot, describe the
        /// schedule being processed.
        /// </summary>
        public void Button_SaveSchedule_Click(object sender, EventArgs e)
        {
            // Validation pass: every schedule is checked before the calendar is touched. One
            // schedule with week 1 entirely Disabled aborts the save without removing anything.
            for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
            {
                // Cleared before each selection so the SelectionChanged raised by the next line is
                // not swallowed by the latch left from the previous iteration. Otherwise the
                // combos would still show the previous schedule.
                gVirtualCodeBlocker = false;
                // Setting SelectedIndex raises SelectionChanged synchronously. That reaches
                // UpdateView_DaySchedule, which reloads the combos from this schedule's stored day
                // groups. If i is already selected, no event fires, and the combos already show
                // it.
                listView_DayScheduleList.SelectedIndex = i;

                // Turns the freshly loaded combos into the text snapshot the check below reads. A
                // combo with no selected item makes this throw, and this handler has no catch.
                Helper_ReadbackComboBoxNames();
                if (comboBox_Wk1SundayText == "Disabled" && comboBox_Wk1MondayText == "Disabled" && comboBox_Wk1TuesdayText == "Disabled" && comboBox_Wk1WednesdayText == "Disabled" && comboBox_Wk1ThursdayText == "Disabled" && comboBox_Wk1FridayText == "Disabled" && comboBox_Wk1SaturdayText == "Disabled")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please make sure that at least one day in week 1 for day schedule: \n\"" + MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Name + "\"\nis assigned a day group.", "Error", PromptAlertWindowButtonEnum.OK);
                    // Returning here leaves the list on the failing schedule, so its week 1 is
                    // what the user sees next to the error.
                    return;
                }
            }

            // Reached only once every schedule has passed validation. From here the calendar has
            // no day schedule appointments until the loop below recreates them.
            MainWindowRef.SchedulerSubWindow.Helper_DeleteAllDaySchedulesFromTheCalendar();

            // Stays false when there are no schedules, because the loop never runs. In that case
            // the failure message below is shown and names schedule 1.
            bool full_success = false;
            int failed_dayScheduleIndex = 0;
            // Creation pass in list order. Each schedule's appointments are added to the shared
            // calendar model as soon as that schedule is processed.
            for (int j = 0; j < MainWindowRef.SchedulerRepo.DaySchedule.Count; j++)
            {
                gVirtualCodeBlocker = false;
                // Same reload as in the validation pass. Helper_CreateDaySchedule and
                // AddDayAppointment read the list's SelectedIndex and the combo contents rather
                // than taking parameters.
                listView_DayScheduleList.SelectedIndex = j;

                Helper_ReadbackComboBoxNames();
                if (Helper_CreateDaySchedule())
                {
                    full_success = true;
                }
                else
                {
                    // On failure, schedules before j keep the appointments already added, and
                    // schedules from j on get none, because the calendar was cleared first.
                    full_success = false;
                    failed_dayScheduleIndex = j;
                    break;
                }

                // Trace output only: prints the index and the week 2 Tuesday snapshot for each
                // schedule processed.
                Console.WriteLine("dayScheduleIndex: " + j.ToString() + " -> " + comboBox_Wk2TuesdayText);
            }

            if (full_success)
            {
                // Passes true to the scheduler sub-window's repository-changed warning. The
                // message below tells the user the changes still have to be saved.
                MainWindowRef.SchedulerSubWindow.Helper_ShowSaveWarningThatRepositoryHasChanged(true);
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Day schedules have been updated.\n\nPlease remember to SAVE the changes.", "Success", PromptAlertWindowButtonEnum.Continue);
                // Closes through the scheduler sub-window's SchedulerAddDayScheduleSubWindow
                // reference rather than through this, so it closes whatever window that field
                // holds.
                MainWindowRef.SchedulerSubWindow.SchedulerAddDayScheduleSubWindow.Close();
            }
            else
            {
                // failed_dayScheduleIndex is zero-based; adding one gives the position the user
                // sees, so a failure at j = 2 reports schedule 3.
                MainWindowHelper.Helper_Popup_ShowAlertMessage(string.Format("There is an issue when trying to create schedule {0}." +
                    "\nPlease try again.", failed_dayScheduleIndex + 1), "Failed to create schedule", PromptAlertWindowButtonEnum.Continue);
            }
        }

        /// <summary>
        /// Builds the tag stored on a day-group appointment. The selected combo's day group
        /// supplies the colours and the list selection supplies the schedule Id. The caller
        /// supplies the zero-based week (0 is week 1, 3 is week 4) and the day. AddDayAppointment
        /// later uses the week and day fields to find the matching skipped dates and alternate
        /// appointments.
        /// </summary>
        private SchedulerRepo_Schedule_TagData Helper_GenerateDayScheduleTagData(ComboBox comboBox, int weekNumber, DayEnum dayName)
        {
            // Fallback used when the selection is the Disabled placeholder or has a null name, so
            // the colour fields then come from a default day group.
            SchedulerRepo_DayGroup dayGroup_Temp = new SchedulerRepo_DayGroup();
            // SelectedItem is cast directly, so a combo with nothing selected throws
            // NullReferenceException here. Helper_CreateDaySchedule's catch reports that as a
            // failed schedule.
            if (((SchedulerRepo_DayGroup)comboBox.SelectedItem).DayGroup_Name != null)
            {
                if (((SchedulerRepo_DayGroup)comboBox.SelectedItem).DayGroup_Name != "Disabled")
                {
                    dayGroup_Temp = (SchedulerRepo_DayGroup)comboBox.SelectedItem;
                }
            }

            // TaskAction_Id is always 0 and the type always DayGroup. The schedule Id is taken
            // from the list's current row, so the list must be on the schedule being built.
            return new SchedulerRepo_Schedule_TagData()
            {
                TaskAction_Id = 0,
                TaskActionType = SchedulerRepo_TaskTypes.DayGroup,
                ColorHex = dayGroup_Temp.DayGroup_ColorHEX,
                ColorString = dayGroup_Temp.DayGroup_ColorString,
                DaySchedule_Id = MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Id,
                DaySchedule_WeekNumber = weekNumber,
                DaySchedule_Day = dayName,
            };
        }

        /// <summary>
        /// Turns the combo snapshot of the selected schedule into weekly recurring appointments on
        /// calendarModelBinding. It finds the cycle length, which is the highest week with an
        /// assigned day, and computes the first date of every assigned day. Each date goes to
        /// AddDayAppointment with the cycle as the repeat interval. It returns false after a popup
        /// when week 1 is all Disabled or anything inside the try throws; appointments added before
        /// an exception stay in the model.
        /// </summary>
        public bool Helper_CreateDaySchedule()
        {
            // Runs before the try, so an exception while reading the combos propagates to the
            // caller instead of becoming a false result.
            Helper_ReadbackComboBoxNames();
            try
            {
                // Throws ArgumentOutOfRangeException when no schedule is selected (index -1), and
                // the catch turns that into a failure popup.
                SchedulerRepo_DaySchedule selectedDaySchedule = MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex];

                // Same rule as the save-time check. It also covers calls to this public method
                // from outside the save loop.
                if (comboBox_Wk1SundayText == "Disabled" && comboBox_Wk1MondayText == "Disabled" && comboBox_Wk1TuesdayText == "Disabled" && comboBox_Wk1WednesdayText == "Disabled" && comboBox_Wk1ThursdayText == "Disabled" && comboBox_Wk1FridayText == "Disabled" && comboBox_Wk1SaturdayText == "Disabled")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("At least one day in week 1 must be assigned a day schedule.", "Error", PromptAlertWindowButtonEnum.OK);
                    // Warn that at least day schedule needs to run
                    return false;
                }
                // Cycle length in weeks, 1 to 4, which later becomes the RepeatInterval of every
                // appointment this schedule creates. The checks run in week order and each later
                // match overwrites the value, so the highest week with any assigned day wins.
                // Example: weeks 1 and 3 assigned, weeks 2 and 4 all Disabled, gives 3. Week 2
                // then creates nothing but still holds its place in the three-week cycle.
                int gCreateDaySchedule_mainWeek = 1;
                // Always true once the check above has passed, so the value stays 1 here.
                if (comboBox_Wk1SundayText != "Disabled" || comboBox_Wk1MondayText != "Disabled" || comboBox_Wk1TuesdayText != "Disabled" || comboBox_Wk1WednesdayText != "Disabled" || comboBox_Wk1ThursdayText != "Disabled" || comboBox_Wk1FridayText != "Disabled" || comboBox_Wk1SaturdayText != "Disabled")
                {
                    gCreateDaySchedule_mainWeek = 1;
                }
                if (comboBox_Wk2SundayText != "Disabled" || comboBox_Wk2MondayText != "Disabled" || comboBox_Wk2TuesdayText != "Disabled" || comboBox_Wk2WednesdayText != "Disabled" || comboBox_Wk2ThursdayText != "Disabled" || comboBox_Wk2FridayText != "Disabled" || comboBox_Wk2SaturdayText != "Disabled")
                {
                    gCreateDaySchedule_mainWeek = 2;
                }
                if (comboBox_Wk3SundayText != "Disabled" || comboBox_Wk3MondayText != "Disabled" || comboBox_Wk3TuesdayText != "Disabled" || comboBox_Wk3WednesdayText != "Disabled" || comboBox_Wk3ThursdayText != "Disabled" || comboBox_Wk3FridayText != "Disabled" || comboBox_Wk3SaturdayText != "Disabled")
                {
                    gCreateDaySchedule_mainWeek = 3;
                }
                if (comboBox_Wk4SundayText != "Disabled" || comboBox_Wk4MondayText != "Disabled" || comboBox_Wk4TuesdayText != "Disabled" || comboBox_Wk4WednesdayText != "Disabled" || comboBox_Wk4ThursdayText != "Disabled" || comboBox_Wk4FridayText != "Disabled" || comboBox_Wk4SaturdayText != "Disabled")
                {
                    gCreateDaySchedule_mainWeek = 4;
                }

                // startTime keeps the schedule's start. BaseTime is a working date that each day
                // block overwrites before use, so its value means nothing between blocks until the
                // week 2 section resets it.
                DateTime startTime = selectedDaySchedule.DaySchedule_StartDateTime;
                // DayOfWeek numbers Sunday 0 through Saturday 6. The comparisons below use this
                // number to tell whether a week 1 day falls before the start date within the
                // start's own Sunday-to-Saturday week.
                DayOfWeek datetime = startTime.DayOfWeek;
                DateTime BaseTime = selectedDaySchedule.DaySchedule_StartDateTime;

	            // Week 1 days: that weekday within the start's own week belongs to week 1 of the
	            // first cycle. If it lies before the start date, the first usable week 1
	            // occurrence is one whole cycle later. Otherwise it is that weekday on or after
	            // the start.
	            if (comboBox_Wk1SundayText != "Disabled")
	            {
		            // Any start other than Sunday means this week's Sunday has already passed.
		            if ((int)datetime > (int)DayOfWeek.Sunday)
		            {
			            if (gCreateDaySchedule_mainWeek == 1)
			            {
				            // startTime minus dow is the Sunday that opens the start's week.
				            // Adding 7 × cycle days moves to the same slot in the next cycle, so
				            // the offset is 7·k − dow. Start Wednesday (3), cycle 1: +4, the next
				            // Sunday; cycle 2: +11, the Sunday after that.
				            BaseTime = startTime.AddDays(7 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 2)
			            {
				            BaseTime = startTime.AddDays(14 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 3)
			            {
				            BaseTime = startTime.AddDays(21 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 4)
			            {
				            // Cycle 4 gives 28 − dow. A Saturday start (6) gives +22, the fourth
				            // Sunday after the start.
				            BaseTime = startTime.AddDays(28 - (int)datetime);
			            }

			            // Tag week index 0 marks week 1. AddDayAppointment maps it to
			            // DaySchedule_Week1 for skipped dates and alternates.
			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Sunday, gCreateDaySchedule_mainWeek, comboBox_wk1Sunday, Helper_GenerateDayScheduleTagData(comboBox_wk1Sunday, 0, DayEnum.Sunday));
		            }
		            else
		            {
                        // datetime is sunday
                        AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, startTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Sunday, gCreateDaySchedule_mainWeek, comboBox_wk1Sunday, Helper_GenerateDayScheduleTagData(comboBox_wk1Sunday, 0, DayEnum.Sunday));
                    }
	            }

	            // Monday follows the same pattern with one more day in the offset, 7·k + 1 − dow,
	            // because Monday is day 1.
	            if (comboBox_Wk1MondayText != "Disabled")
	            {
		            // Only Tuesday-to-Saturday starts put this week's Monday in the past. Sunday
		            // and Monday starts take the forward walk instead.
		            if ((int)datetime > (int)DayOfWeek.Monday)
		            {
			            if (gCreateDaySchedule_mainWeek == 1)
			            {
				            // Start Thursday (4), cycle 1: 8 − 4 = +4, the following Monday.
				            BaseTime = startTime.AddDays(8 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 2)
			            {
				            BaseTime = startTime.AddDays(15 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 3)
			            {
				            // Start Thursday (4), cycle 3: 22 − 4 = +18. That is this week's
				            // Monday (start − 3) plus three weeks, the Monday that opens the next
				            // cycle.
				            BaseTime = startTime.AddDays(22 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 4)
			            {
				            BaseTime = startTime.AddDays(29 - (int)datetime);
			            }

			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Monday, gCreateDaySchedule_mainWeek, comboBox_wk1Monday, Helper_GenerateDayScheduleTagData(comboBox_wk1Monday, 0, DayEnum.Monday));
		            }
		            else
		            {
			            // The start is Sunday or Monday, so Monday is on or after it: the walk
			            // moves 1 day from Sunday or 0 days from Monday.
			            BaseTime = startTime;
			            while (BaseTime.DayOfWeek != DayOfWeek.Monday)
			            {
				            BaseTime = BaseTime.AddDays(1);
			            }
			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Monday, gCreateDaySchedule_mainWeek, comboBox_wk1Monday, Helper_GenerateDayScheduleTagData(comboBox_wk1Monday, 0, DayEnum.Monday));
		            }
	            }

	            // Tuesday uses offsets 7·k + 2 − dow, for starts from Wednesday onward.
	            if (comboBox_Wk1TuesdayText != "Disabled")
	            {
		            if ((int)datetime > (int)DayOfWeek.Tuesday)
		            {
			            if (gCreateDaySchedule_mainWeek == 1)
			            {
				            BaseTime = startTime.AddDays(9 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 2)
			            {
				            // Start Saturday (6), cycle 2: 16 − 6 = +10, which is this week's
				            // Tuesday (start − 4) plus two weeks.
				            BaseTime = startTime.AddDays(16 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 3)
			            {
				            BaseTime = startTime.AddDays(23 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 4)
			            {
				            BaseTime = startTime.AddDays(30 - (int)datetime);
			            }

			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Tuesday, gCreateDaySchedule_mainWeek, comboBox_wk1Tuesday, Helper_GenerateDayScheduleTagData(comboBox_wk1Tuesday, 0, DayEnum.Tuesday));
		            }
		            else
		            {
			            // Starts from Sunday to Tuesday walk forward 0 to 2 days to reach Tuesday.
			            BaseTime = startTime;
			            while (BaseTime.DayOfWeek != DayOfWeek.Tuesday)
			            {
				            BaseTime = BaseTime.AddDays(1);
			            }
			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Tuesday, gCreateDaySchedule_mainWeek, comboBox_wk1Tuesday, Helper_GenerateDayScheduleTagData(comboBox_wk1Tuesday, 0, DayEnum.Tuesday));
		            }
	            }

	            // Wednesday uses offsets 7·k + 3 − dow, for Thursday to Saturday starts.
	            if (comboBox_Wk1WednesdayText != "Disabled")
	            {
		            if ((int)datetime > (int)DayOfWeek.Wednesday)
		            {
			            if (gCreateDaySchedule_mainWeek == 1)
			            {
				            BaseTime = startTime.AddDays(10 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 2)
			            {
				            BaseTime = startTime.AddDays(17 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 3)
			            {
				            BaseTime = startTime.AddDays(24 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 4)
			            {
				            // Start Friday (5), cycle 4: 31 − 5 = +26, which is this week's
				            // Wednesday (start − 2) plus four weeks.
				            BaseTime = startTime.AddDays(31 - (int)datetime);
			            }

			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Wednesday, gCreateDaySchedule_mainWeek, comboBox_wk1Wednesday, Helper_GenerateDayScheduleTagData(comboBox_wk1Wednesday, 0, DayEnum.Wednesday));
		            }
		            else
		            {
			            // Starts from Sunday to Wednesday walk forward 0 to 3 days.
			            BaseTime = startTime;
			            while (BaseTime.DayOfWeek != DayOfWeek.Wednesday)
			            {
				            BaseTime = BaseTime.AddDays(1);
			            }
			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Wednesday, gCreateDaySchedule_mainWeek, comboBox_wk1Wednesday, Helper_GenerateDayScheduleTagData(comboBox_wk1Wednesday, 0, DayEnum.Wednesday));
		            }
	            }

	            // Thursday uses offsets 7·k + 4 − dow, for Friday and Saturday starts only.
	            if (comboBox_Wk1ThursdayText != "Disabled")
	            {
		            if ((int)datetime > (int)DayOfWeek.Thursday)
		            {
			            if (gCreateDaySchedule_mainWeek == 1)
			            {
				            // Start Friday (5), cycle 1: 11 − 5 = +6, the next Thursday.
				            BaseTime = startTime.AddDays(11 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 2)
			            {
				            BaseTime = startTime.AddDays(18 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 3)
			            {
				            BaseTime = startTime.AddDays(25 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 4)
			            {
				            BaseTime = startTime.AddDays(32 - (int)datetime);
			            }

			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Thursday, gCreateDaySchedule_mainWeek, comboBox_wk1Thursday, Helper_GenerateDayScheduleTagData(comboBox_wk1Thursday, 0, DayEnum.Thursday));
		            }
		            else
		            {
			            BaseTime = startTime;
			            while (BaseTime.DayOfWeek != DayOfWeek.Thursday)
			            {
				            BaseTime = BaseTime.AddDays(1);
			            }
			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Thursday, gCreateDaySchedule_mainWeek, comboBox_wk1Thursday, Helper_GenerateDayScheduleTagData(comboBox_wk1Thursday, 0, DayEnum.Thursday));
		            }
	            }
	            // Friday uses offsets 7·k + 5 − dow, and only a Saturday start takes this branch.
	            if (comboBox_Wk1FridayText != "Disabled")
	            {
		            if ((int)datetime > (int)DayOfWeek.Friday)
		            {
			            if (gCreateDaySchedule_mainWeek == 1)
			            {
				            // Start Saturday (6), cycle 1: 12 − 6 = +6, the next Friday.
				            BaseTime = startTime.AddDays(12 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 2)
			            {
				            BaseTime = startTime.AddDays(19 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 3)
			            {
				            BaseTime = startTime.AddDays(26 - (int)datetime);
			            }
			            if (gCreateDaySchedule_mainWeek == 4)
			            {
				            BaseTime = startTime.AddDays(33 - (int)datetime);
			            }

			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Friday, gCreateDaySchedule_mainWeek, comboBox_wk1Friday, Helper_GenerateDayScheduleTagData(comboBox_wk1Friday, 0, DayEnum.Friday));
		            }
		            else
		            {
			            // Any start from Sunday to Friday reaches Friday by walking 0 to 5 days.
			            BaseTime = startTime;
			            while (BaseTime.DayOfWeek != DayOfWeek.Friday)
			            {
				            BaseTime = BaseTime.AddDays(1);
			            }
			            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Friday, gCreateDaySchedule_mainWeek, comboBox_wk1Friday, Helper_GenerateDayScheduleTagData(comboBox_wk1Friday, 0, DayEnum.Friday));
		            }
	            }

	            // Saturday is the last day of the start's week, so it is never before the start.
	            // Its date is always found by walking forward 0 to 6 days, with no cycle-offset
	            // branch.
	            if (comboBox_Wk1SaturdayText != "Disabled")
	            {
		            BaseTime = startTime;
		            while (BaseTime.DayOfWeek != DayOfWeek.Saturday)
		            {
			            BaseTime = BaseTime.AddDays(1);
		            }
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Saturday, gCreateDaySchedule_mainWeek, comboBox_wk1Saturday, Helper_GenerateDayScheduleTagData(comboBox_wk1Saturday, 0, DayEnum.Saturday));
	            }




	            // Weeks 2 to 4 are laid out as one continuous 21-day run. The run starts at the
	            // first Sunday after the start date, which opens week 2 of the first cycle.
	            BaseTime = startTime;
	            if (BaseTime.DayOfWeek == DayOfWeek.Sunday)
	            {
		            // A Sunday start is itself week 1's Sunday, so week 2 begins seven days later.
		            BaseTime = BaseTime.AddDays(7);
	            }
	            else
	            {
		            // Any other start walks forward 1 to 6 days; a Wednesday start reaches Sunday
		            // at +4.
		            while (BaseTime.DayOfWeek != DayOfWeek.Sunday)
		            {
			            BaseTime = BaseTime.AddDays(1);
		            }
	            }

	            // Week 2 dates need no cycle adjustment, because they lie after the start by
	            // construction and recur every cycle from there.
	            if (comboBox_Wk2SundayText != "Disabled")
	            {	
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Sunday, gCreateDaySchedule_mainWeek, comboBox_wk2Sunday, Helper_GenerateDayScheduleTagData(comboBox_wk2Sunday, 1, DayEnum.Sunday));
	            }

	            // The date moves forward one day before every check, whether or not the day is
	            // assigned, so Disabled days keep later days on their correct weekday. From a
	            // Wednesday start, week 2 Monday is +5 and week 2 Saturday is +10.
	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk2MondayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Monday, gCreateDaySchedule_mainWeek, comboBox_wk2Monday, Helper_GenerateDayScheduleTagData(comboBox_wk2Monday, 1, DayEnum.Monday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk2TuesdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Tuesday, gCreateDaySchedule_mainWeek, comboBox_wk2Tuesday, Helper_GenerateDayScheduleTagData(comboBox_wk2Tuesday, 1, DayEnum.Tuesday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk2WednesdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Wednesday, gCreateDaySchedule_mainWeek, comboBox_wk2Wednesday, Helper_GenerateDayScheduleTagData(comboBox_wk2Wednesday, 1, DayEnum.Wednesday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk2ThursdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Thursday, gCreateDaySchedule_mainWeek, comboBox_wk2Thursday, Helper_GenerateDayScheduleTagData(comboBox_wk2Thursday, 1, DayEnum.Thursday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk2FridayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Friday, gCreateDaySchedule_mainWeek, comboBox_wk2Friday, Helper_GenerateDayScheduleTagData(comboBox_wk2Friday, 1, DayEnum.Friday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk2SaturdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Saturday, gCreateDaySchedule_mainWeek, comboBox_wk2Saturday, Helper_GenerateDayScheduleTagData(comboBox_wk2Saturday, 1, DayEnum.Saturday));
	            }

	            // Continues straight on from week 2 Saturday, so week 3 Sunday is 7 days after
	            // week 2 Sunday; from a Wednesday start that is +11.
	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3SundayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Sunday, gCreateDaySchedule_mainWeek, comboBox_wk3Sunday, Helper_GenerateDayScheduleTagData(comboBox_wk3Sunday, 2, DayEnum.Sunday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3MondayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Monday, gCreateDaySchedule_mainWeek, comboBox_wk3Monday, Helper_GenerateDayScheduleTagData(comboBox_wk3Monday, 2, DayEnum.Monday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3TuesdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Tuesday, gCreateDaySchedule_mainWeek, comboBox_wk3Tuesday, Helper_GenerateDayScheduleTagData(comboBox_wk3Tuesday, 2, DayEnum.Tuesday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3WednesdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Wednesday, gCreateDaySchedule_mainWeek, comboBox_wk3Wednesday, Helper_GenerateDayScheduleTagData(comboBox_wk3Wednesday, 2, DayEnum.Wednesday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3ThursdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Thursday, gCreateDaySchedule_mainWeek, comboBox_wk3Thursday, Helper_GenerateDayScheduleTagData(comboBox_wk3Thursday, 2, DayEnum.Thursday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3FridayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Friday, gCreateDaySchedule_mainWeek, comboBox_wk3Friday, Helper_GenerateDayScheduleTagData(comboBox_wk3Friday, 2, DayEnum.Friday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk3SaturdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Saturday, gCreateDaySchedule_mainWeek, comboBox_wk3Saturday, Helper_GenerateDayScheduleTagData(comboBox_wk3Saturday, 2, DayEnum.Saturday));
	            }

	            // Week 4 Sunday is 14 days after week 2 Sunday. From a Wednesday start it is +18,
	            // and week 4 Saturday ends the run at +24.
	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4SundayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Sunday, gCreateDaySchedule_mainWeek, comboBox_wk4Sunday, Helper_GenerateDayScheduleTagData(comboBox_wk4Sunday, 3, DayEnum.Sunday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4MondayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Monday, gCreateDaySchedule_mainWeek, comboBox_wk4Monday, Helper_GenerateDayScheduleTagData(comboBox_wk4Monday, 3, DayEnum.Monday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4TuesdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Tuesday, gCreateDaySchedule_mainWeek, comboBox_wk4Tuesday, Helper_GenerateDayScheduleTagData(comboBox_wk4Tuesday, 3, DayEnum.Tuesday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4WednesdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Wednesday, gCreateDaySchedule_mainWeek, comboBox_wk4Wednesday, Helper_GenerateDayScheduleTagData(comboBox_wk4Wednesday, 3, DayEnum.Wednesday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4ThursdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Thursday, gCreateDaySchedule_mainWeek, comboBox_wk4Thursday, Helper_GenerateDayScheduleTagData(comboBox_wk4Thursday, 3, DayEnum.Thursday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4FridayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Friday, gCreateDaySchedule_mainWeek, comboBox_wk4Friday, Helper_GenerateDayScheduleTagData(comboBox_wk4Friday, 3, DayEnum.Friday));
	            }

	            BaseTime = BaseTime.AddDays(1);
	            if (comboBox_Wk4SaturdayText != "Disabled")
	            {
		            AddDayAppointment(MainWindowRef.SchedulerSubWindow.calendarModelBinding, BaseTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence.Saturday, gCreateDaySchedule_mainWeek, comboBox_wk4Saturday, Helper_GenerateDayScheduleTagData(comboBox_wk4Saturday, 3, DayEnum.Saturday));
	            }

	            // Assigns calendarModelBinding, the model every appointment above was added to, to
	            // the calendar view's CalendarModel.
	            MainWindowRef.SchedulerSubWindow.calendarView.CalendarModel = MainWindowRef.SchedulerSubWindow.calendarModelBinding;
            }
            catch (Exception ex)
            {
                // Only the exception's Message reaches the user; the exception object itself is
                // not kept.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in creating day schedule. \nError message is: " + ex.Message.ToString(), "Failed to create day schedule", PromptAlertWindowButtonEnum.Continue);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the earliest Common_StartTime among the group's tasks. An empty task list
        /// returns today at midnight. An exception, such as a null Tasks list, is logged and
        /// whatever was found so far is returned.
        /// </summary>
        private DateTime Helper_GetEarliestTaskStartTimeFromDayGroup(SchedulerRepo_DayGroup dayGroup)
        {
            // Just put 00 when an error occurs
            DateTime taskStartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            try
            {
                for (int i = 0; i < dayGroup.Tasks.Count; i++)
                {
                    // The first task seeds the minimum, so today's midnight is never compared with
                    // real task times once a task exists.
                    if (i == 0)
                    {
                        taskStartTime = dayGroup.Tasks[i].Common_StartTime;
                    }
                    else
                    {
                        if (dayGroup.Tasks[i].Common_StartTime < taskStartTime)
                        {
                            taskStartTime = dayGroup.Tasks[i].Common_StartTime;
                        }
                    }
                }
            }
            catch
            {
                Console.WriteLine("Helper_GetEarliestStartTimeFromDayGroup error" + taskStartTime.ToString());
            }
            Console.WriteLine("Helper_GetEarliestStartTimeFromDayGroup: StartTime: " + taskStartTime.ToString());
            return taskStartTime;
        }

        /// <summary>
        /// Compares Common_StartTime, so it returns the latest start time among the tasks. An empty
        /// list gives today at midnight, and an exception returns the value reached so far, as in
        /// the helper above.
        /// </summary>
        private DateTime Helper_GetLatestTaskEndTimeFromDayGroup(SchedulerRepo_DayGroup dayGroup)
        {
            // Just put 00 when an error occurs
            DateTime taskStartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            try
            {
                for (int i = 0; i < dayGroup.Tasks.Count; i++)
                {
                    if (i == 0)
                    {
                        taskStartTime = dayGroup.Tasks[i].Common_StartTime;
                    }
                    else
                    {
                        if (dayGroup.Tasks[i].Common_StartTime > taskStartTime)
                        {
                            taskStartTime = dayGroup.Tasks[i].Common_StartTime;
                        }
                    }
                }
            }
            catch
            {
                Console.WriteLine("Helper_GetLatestTaskEndTimeFromDayGroup error" + taskStartTime.ToString());
            }
            Console.WriteLine("Helper_GetLatestTaskEndTimeFromDayGroup: StartTime: " + taskStartTime.ToString());
            return taskStartTime;
        }

        /// <summary>
        /// Adds one weekly recurring, locked, one-day appointment for a single week and day slot of
        /// the selected schedule, plus that slot's alternate appointments, to model. Returns an
        /// error string without adding anything when the schedule has an end date and startTime
        /// lies after it; otherwise returns an empty string. Schedule data, skipped dates and
        /// alternates are all looked up through the list's SelectedIndex, so the list must be on
        /// the schedule the tag belongs to.
        /// </summary>
        private string AddDayAppointment(CalendarModel model, DateTime startTime, DevComponents.WpfSchedule.Model.eDayOfWeekRecurrence recurrence, int interval, ComboBox comboBox, SchedulerRepo_Schedule_TagData tag)
        {
            // The day group comes from the combo box itself. A null here, meaning no selection,
            // throws when its name is read below.
            SchedulerRepo_DayGroup dayGroup = comboBox.SelectedItem as SchedulerRepo_DayGroup;

            // Start building appointment - Base appointment
            DevComponents.WpfSchedule.Model.Appointment appointment = new DevComponents.WpfSchedule.Model.Appointment();

            // To make sure the newly created event is not ahead of the end date
            if (!MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_NoEndDateTime && startTime > MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_EndDateTime)
            {
                // Nothing is added and nothing is thrown. Helper_CreateDaySchedule does not read
                // this return value, so such a slot is simply absent. Example: an end date 10 days
                // after a Wednesday start with cycle 2 drops week 1 Sunday, which falls at +11.
                return "Error. Appointment is after the end date.";
            }

            // AlbeNoType and AlbeNoDayName are set as given.
            // Helper_CreateAlternateDayScheduleAppointment uses the same AlbeNoType string for
            // alternates.
            appointment.AlbeNoType = "Day Schedule";
            appointment.AlbeNoDayName = dayGroup.DayGroup_Name;
            // A new recurrence object is attached before any Recurrence property is set below.
            appointment.Recurrence = new AppointmentRecurrence();

            // Start building appointment - Recurrence mode
            appointment.ImageSource = "images/Day" + (listView_DayScheduleList.SelectedIndex + 1).ToString() + ".png";
            // The image path set just above uses the list position plus one, images/Day1.png for
            // the first row. Reordering schedules therefore changes which image a schedule's
            // appointments get at the next save.
            appointment.ImageAlignment = DevComponents.WpfSchedule.Model.ImageContentAlignment.LeftMiddle;
            // The range always ends at a date. Open-ended schedules still use RangeEndDate mode,
            // with RepoConfig.MAX_DATETIMESUPPORTED as the end.
            appointment.Recurrence.RangeLimitType = DevComponents.WpfSchedule.Model.eRecurrenceRangeLimitType.RangeEndDate;

            // Set to max DateTime if there is no end
            if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_NoEndDateTime)
            {
                appointment.Recurrence.RangeEndDate = RepoConfig.MAX_DATETIMESUPPORTED;
            }
            else
            {
                appointment.Recurrence.RangeEndDate = MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_EndDateTime;
            }
            
            appointment.Recurrence.RecurrenceType = DevComponents.WpfSchedule.Model.eRecurrencePatternType.Weekly;
            // The interval is the schedule's cycle length. With cycle 2, the week 1 and week 2
            // appointments each recur every 14 days and alternate with each other.
            appointment.Recurrence.Weekly.RepeatInterval = interval;

            // Apply base appointment to all recurrence
            appointment.Locked = true;
            appointment.StartTime = startTime;
            // Each occurrence spans exactly one day from its start time.
            appointment.EndTime = appointment.StartTime.AddDays(1);
            // Only the one weekday passed in. startTime is already on that weekday, so it is the
            // first occurrence.
            appointment.Recurrence.Weekly.RepeatOnDaysOfWeek = recurrence;
            appointment.Subject = dayGroup.DayGroup_Name;
            appointment.Description = MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Name + " - " + dayGroup.DayGroup_Name;
            appointment.CategoryColor = tag.ColorHex;
            // The tag carries the schedule Id, week index and day.
            // Helper_SetSelectedDayScheduleBasedOnSelectedAppointmentTag finds the schedule again
            // from its DaySchedule_Id.
            appointment.Tag = tag;

            // Copy the skipped recurrences of this day
            if (tag.DaySchedule_WeekNumber == 0)
            {
                // Week index 0 reads DaySchedule_Week1, and the following branches map 1, 2 and 3
                // to Week2, Week3 and Week4. Every skipped date stored for that day record is
                // copied into the recurrence's SkippedRecurrences.
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Sunday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Monday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Monday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Tuesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Tuesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Wednesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Wednesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Thursday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Thursday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Friday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Friday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Saturday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Saturday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    // A day value outside Sunday to Saturday copies nothing.
                    default:
                        break;
                }
            }
            else if (tag.DaySchedule_WeekNumber == 1)
            {
                // Week index 1 reads the skipped dates from DaySchedule_Week2.
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Sunday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Monday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Monday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Tuesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Tuesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Wednesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Wednesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Thursday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Thursday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Friday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Friday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Saturday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Saturday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (tag.DaySchedule_WeekNumber == 2)
            {
                // Week index 2 reads the skipped dates from DaySchedule_Week3.
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Sunday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Monday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Monday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Tuesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Tuesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Wednesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Wednesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Thursday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Thursday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Friday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Friday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Saturday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Saturday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (tag.DaySchedule_WeekNumber == 3)
            {
                // Week index 3 reads from DaySchedule_Week4; any week index outside 0 to 3 copies
                // no skipped dates.
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Sunday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Monday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Monday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Tuesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Tuesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Wednesday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Wednesday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Thursday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Thursday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Friday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Friday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    case DayEnum.Saturday:
                        foreach (var item in MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Saturday.SkippedRecurrences)
                        {
                            appointment.Recurrence.SkippedRecurrences.Add(item);
                        }
                        break;
                    default:
                        break;
                }
            }


            // Checks whether the first occurrence is itself a skipped date. The skipped date's
            // time part is dropped before comparing but StartTime's is not, so a match needs
            // StartTime at 00:00, which holds when the schedule starts at midnight.
            for (int i = 0; i < appointment.Recurrence.SkippedRecurrences.Count; i++)
            {
                if (appointment.Recurrence.SkippedRecurrences[i].Date == appointment.StartTime)
                {
                    // The base appointment is hidden when its own date is skipped.
                    // IndependentVisibility is set so the generated occurrences do not take their
                    // visibility from that hidden base.
                    appointment.Visible = false;
                    appointment.Recurrence.IndependentVisibility = true;
                }
            }

            // The base appointment is added before its alternates, and to the same model.
            model.Appointments.Add(appointment);


            // Add alternative Appointment
            ObservableCollection<DevComponents.WpfSchedule.Model.Appointment> alternativeAppointments = new ObservableCollection<Appointment>();
            // Alternate appointments for the same week and day record, using the same 0-to-3
            // mapping onto Week1 to Week4 as the skipped-date copy. When the record has none, the
            // collection stays empty and nothing is added.
            if (tag.DaySchedule_WeekNumber == 0)
            {
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Sunday.AlternateAppointments.Count > 0)
                        {
                            // Each stored alternate becomes its own one-off appointment;
                            // Helper_CreateAlternateDayScheduleAppointment does the conversion.
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Sunday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Monday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Monday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Monday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Tuesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Tuesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Tuesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Wednesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Wednesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Wednesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Thursday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Thursday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Thursday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Friday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Friday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Friday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Saturday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Saturday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week1.Saturday.AlternateAppointments);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (tag.DaySchedule_WeekNumber == 1)
            {
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Sunday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Sunday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Monday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Monday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Monday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Tuesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Tuesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Tuesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Wednesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Wednesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Wednesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Thursday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Thursday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Thursday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Friday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Friday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Friday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Saturday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Saturday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week2.Saturday.AlternateAppointments);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (tag.DaySchedule_WeekNumber == 2)
            {
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Sunday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Sunday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Monday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Monday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Monday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Tuesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Tuesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Tuesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Wednesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Wednesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Wednesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Thursday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Thursday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Thursday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Friday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Friday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Friday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Saturday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Saturday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week3.Saturday.AlternateAppointments);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (tag.DaySchedule_WeekNumber == 3)
            {
                switch (tag.DaySchedule_Day)
                {
                    case DayEnum.Sunday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Sunday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Sunday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Monday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Monday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Monday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Tuesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Tuesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Tuesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Wednesday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Wednesday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Wednesday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Thursday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Thursday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Thursday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Friday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Friday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Friday.AlternateAppointments);
                        }
                        break;
                    case DayEnum.Saturday:
                        if (MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Saturday.AlternateAppointments.Count > 0)
                        {
                            alternativeAppointments = Helper_CreateAlternateDayScheduleAppointment(MainWindowRef.SchedulerRepo.DaySchedule[listView_DayScheduleList.SelectedIndex].DaySchedule_Week4.Saturday.AlternateAppointments);
                        }
                        break;
                    default:
                        break;
                }
            }

            if (alternativeAppointments != null)
            {
                // Alternates go into model.Appointments as separate appointments, not as part of
                // the recurrence above.
                foreach (Appointment alterAppointment in alternativeAppointments)
                {
                    model.Appointments.Add(alterAppointment);
                }
            }

            // An empty string signals success.
            return string.Empty;
        }

        /// <summary>
        /// Converts stored alternate entries into locked one-day appointments. For each entry, the
        /// day group is found by Alternate_DayGroup_Id in the repository, and the image by the list
        /// position of the schedule whose Id matches the entry's tag. The collection returned is
        /// new on every call and is never null.
        /// </summary>
        public ObservableCollection<DevComponents.WpfSchedule.Model.Appointment> Helper_CreateAlternateDayScheduleAppointment(ObservableCollection<SchedulerRepo_AlternateAppointment> appointments)
        {
            ObservableCollection<DevComponents.WpfSchedule.Model.Appointment> alternativeAppointments = new ObservableCollection<DevComponents.WpfSchedule.Model.Appointment>();

            for (int i = 0; i < appointments.Count; i++)
            {
                SchedulerRepo_AlternateAppointment settings = appointments[i] as SchedulerRepo_AlternateAppointment;
                SchedulerRepo_Schedule_TagData tagData = settings.Tag;
                // Default used when no repository day group has the entry's Alternate_DayGroup_Id.
                SchedulerRepo_DayGroup dayGroup = new SchedulerRepo_DayGroup();

                DevComponents.WpfSchedule.Model.Appointment appointment = new DevComponents.WpfSchedule.Model.Appointment();

                // The loop has no break, so if several day groups share the Id, the last one wins.
                for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                {
                    if (tagData.Alternate_DayGroup_Id == MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id)
                    {
                        dayGroup = MainWindowRef.SchedulerRepo.DayGroup[j];
                    }
                }

                // The image number is the schedule's list position plus one, found by Id, and the
                // loop stops at the first match. If no schedule has that Id, ImageSource stays
                // unset.
                for (int daySchedule = 0; daySchedule < MainWindowRef.SchedulerRepo.DaySchedule.Count; daySchedule++)
                {
                    if(MainWindowRef.SchedulerRepo.DaySchedule[daySchedule].DaySchedule_Id == tagData.DaySchedule_Id)
                    {
                        appointment.ImageSource = "images/Day" + (daySchedule + 1).ToString() + ".png";
                        break;
                    }
                }

                appointment.AlbeNoType = "Day Schedule";

                appointment.AlbeNoTaskName = "Task";
                appointment.AlbeNoDayName = dayGroup.DayGroup_Name;

                appointment.Subject = dayGroup.DayGroup_Name;
                appointment.Description = "Switched Day Group - " + dayGroup.DayGroup_Name;
                // The colour comes from the matched day group, not from the stored tag.
                appointment.CategoryColor = dayGroup.DayGroup_ColorHEX.ToString();
                // The entry's own StartTime is used as it is. Unlike the base appointments, no
                // recurrence is attached, so each alternate appears once.
                appointment.StartTime = settings.StartTime;
                appointment.EndTime = appointment.StartTime.AddDays(1);
                appointment.Locked = true;

                appointment.Tag = tagData;

                alternativeAppointments.Add(appointment);
            }

            return alternativeAppointments;
        }

        /// <summary>
        /// Copies the selected schedule's stored day group names into the 28 combo boxes. Handlers
        /// stay off throughout, because each SelectedIndex write would otherwise reach
        /// ComboBox_wkXYday_SelectionChanged. That handler writes back into the repository and
        /// replaces the day's skipped dates and alternate appointments with empty collections.
        /// </summary>
        private void Helper_ReadbackDayScheduleRepositoryAndWriteToView()
        {
            Helper_RemoveEventHandlers();
            // Starts from Disabled everywhere, so days whose stored name matches no choice show
            // Disabled. This includes names of day groups that were since renamed.
            Helper_ResetAllComboBoxValues();

            // A value of -1 (no selection) skips the loop and leaves every combo on Disabled.
            gSelectedDayScheduleIndex = listView_DayScheduleList.SelectedIndex;

            // Let's write to the combobox based on the current dayschedule list selected.
            if (gSelectedDayScheduleIndex > -1)
            {
                // For each choice i, every slot whose stored DayGroupName equals choice i's name
                // is set to i. Matching is by name, not by DayGroupId. If two choices share a
                // name, the later index wins, because the loop keeps overwriting.
                for (int i = 0; i < gSchedulerRepo_DayGroups.Count; i++)
                {
                    // Week 1 Sunday. The same name test repeats below for all 28 slots against the
                    // same choice i.
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Sunday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Monday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Tuesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Wednesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Thursday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Friday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk1Saturday.SelectedIndex = i;
                    }

                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Sunday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Monday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Tuesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Wednesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Thursday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Friday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk2Saturday.SelectedIndex = i;
                    }

                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Sunday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Monday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Tuesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Wednesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Thursday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Friday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk3Saturday.SelectedIndex = i;
                    }

                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Sunday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Monday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Tuesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Wednesday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Thursday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Friday.SelectedIndex = i;
                    }
                    if (MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.DayGroupName == gSchedulerRepo_DayGroups[i].DayGroup_Name)
                    {
                        comboBox_wk4Saturday.SelectedIndex = i;
                    }
                }
            }

            // Handlers come back only after all 28 boxes are set, so none of these programmatic
            // changes reaches the repository.
            Helper_AddEventHandlers();
        }

        /// <summary>
        /// Writes one combo's choice into the matching day record of the selected schedule. The
        /// combo's Tag names the slot: its first character is the week (0 to 3), its second the day
        /// (0 is Sunday, 6 is Saturday), so Tag "25" addresses DaySchedule_Week3.Friday. It stores
        /// the group Id, group name, day name and zero-based week number. It also replaces
        /// SkippedRecurrences and AlternateAppointments with empty collections, so changing a day's
        /// group discards that day's exceptions.
        /// </summary>
        private void ComboBox_wkXYday_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returns at once while handlers are off, which keeps read-back and reset from
            // overwriting repository data.
            if (gPreventComboBoxCallback)
            {
                return;
            }

            try
            {
                // The sender is taken to be a ComboBox. Its Tag must have at least two characters,
                // or Substring throws and the catch shows an error popup.
                ComboBox test = sender as ComboBox;

                string weekX = test.Tag.ToString().Substring(0, 1);
                string comboBoxDayY = test.Tag.ToString().Substring(1, 1);

                // Read fresh for each change. With no selected schedule (-1), the indexer throws
                // and the catch reports it.
                gSelectedDayScheduleIndex = listView_DayScheduleList.SelectedIndex;

                switch (weekX)
                {
                    case "0":
                        // This is the week 1
                        switch (comboBoxDayY)
                        {
                            case "0":
                                // Sunday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.DayName = "Sunday";
                                // Week numbers stored here are zero-based, matching the tag week
                                // indexes used when appointments are built.
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.WeekNumber = 0;
                                // New empty collections replace the old ones, so the slot's
                                // skipped dates and alternates are gone from the repository at
                                // once, before any save.
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Sunday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "1":
                                // Monday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.DayName = "Monday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.WeekNumber = 0;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Monday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "2":
                                // Tuesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.DayName = "Tuesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.WeekNumber = 0;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Tuesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "3":
                                // Wednesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.DayName = "Wednesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.WeekNumber = 0;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Wednesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "4":
                                // Thursday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.DayName = "Thursday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.WeekNumber = 0;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Thursday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "5":
                                // Friday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.DayName = "Friday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.WeekNumber = 0;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Friday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "6":
                                // Saturday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.DayName = "Saturday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.WeekNumber = 0;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week1.Saturday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            // An unknown day digit is only logged, and nothing is written for it.
                            default:
                                Console.WriteLine("Error in ComboBox_wkXYday_SelectionChanged comboBoxDayY switch operation. Param was:" + comboBoxDayY.ToString());
                                break;
                        }
                        break;
                    // Week digit "1" writes DaySchedule_Week2 with WeekNumber 1, using the same
                    // day digits as week 1.
                    case "1":
                        // This is the week 2
                        switch (comboBoxDayY)
                        {
                            case "0":
                                // Sunday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.DayName = "Sunday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Sunday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "1":
                                // Monday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.DayName = "Monday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Monday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "2":
                                // Tuesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.DayName = "Tuesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Tuesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "3":
                                // Wednesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.DayName = "Wednesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Wednesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "4":
                                // Thursday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.DayName = "Thursday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Thursday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "5":
                                // Friday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.DayName = "Friday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Friday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "6":
                                // Saturday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.DayName = "Saturday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.WeekNumber = 1;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week2.Saturday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            default:
                                Console.WriteLine("Error in ComboBox_wkXYday_SelectionChanged comboBoxDayY switch operation. Param was:" + comboBoxDayY.ToString());
                                break;
                        }
                        break;
                    case "2":
                        // This is the week 3
                        switch (comboBoxDayY)
                        {
                            case "0":
                                // Sunday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.DayName = "Sunday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Sunday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "1":
                                // Monday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.DayName = "Monday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Monday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "2":
                                // Tuesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.DayName = "Tuesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Tuesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "3":
                                // Wednesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.DayName = "Wednesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Wednesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "4":
                                // Thursday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.DayName = "Thursday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Thursday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "5":
                                // Friday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.DayName = "Friday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Friday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "6":
                                // Saturday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.DayName = "Saturday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.WeekNumber = 2;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week3.Saturday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            default:
                                Console.WriteLine("Error in ComboBox_wkXYday_SelectionChanged comboBoxDayY switch operation. Param was:" + comboBoxDayY.ToString());
                                break;
                        }
                        break;
                    // Week digit "3" is the last valid one and targets DaySchedule_Week4.
                    case "3":
                        // This is the week 4
                        switch (comboBoxDayY)
                        {
                            case "0":
                                // Sunday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.DayName = "Sunday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Sunday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "1":
                                // Monday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.DayName = "Monday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Monday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "2":
                                // Tuesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.DayName = "Tuesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Tuesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "3":
                                // Wednesday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.DayName = "Wednesday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Wednesday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "4":
                                // Thursday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.DayName = "Thursday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Thursday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "5":
                                // Friday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.DayName = "Friday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Friday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            case "6":
                                // Saturday
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.DayGroupId = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Id;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.DayGroupName = ((SchedulerRepo_DayGroup)test.SelectedItem).DayGroup_Name;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.DayName = "Saturday";
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.WeekNumber = 3;
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.SkippedRecurrences = new ObservableCollection<DateTime>();
                                MainWindowRef.SchedulerRepo.DaySchedule[gSelectedDayScheduleIndex].DaySchedule_Week4.Saturday.AlternateAppointments = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
                                break;
                            default:
                                Console.WriteLine("Error in ComboBox_wkXYday_SelectionChanged comboBoxDayY switch operation. Param was:" + comboBoxDayY.ToString());
                                break;
                        }
                        break;
                    // An unknown week digit is only logged, and nothing is written.
                    default:
                        Console.WriteLine("Error in ComboBox_wkXYday_SelectionChanged comboBoxWeekX switch operation. Param was:" + weekX.ToString());
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown to the user. Assignments made before the failing
                // statement stay in the repository.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in executing ComboBox_wkXYday_SelectionChanged. Error is: " + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }
        
        /// <summary>
        /// Appends a new schedule with a generated Id and a default name, starting today at
        /// midnight and ending 30 days later, with four fresh week records. It then selects and
        /// shows the new schedule.
        /// </summary>
        private void Button_CreateDaySchedule_Click(object sender, RoutedEventArgs e)
        {
            SchedulerRepo_DaySchedule sceneDaySchedule = new SchedulerRepo_DaySchedule();
            sceneDaySchedule.DaySchedule_Id = Helpers.Helper_Utils.GenerateIdFromCurrentMilliSeconds();
            // The number is the current count plus one, so with two schedules present the new one
            // is "Day Schedule 3".
            sceneDaySchedule.DaySchedule_Name = "Day Schedule " + (MainWindowRef.SchedulerRepo.DaySchedule.Count + 1).ToString();
            // The start is today at 00:00, so every occurrence date Helper_CreateDaySchedule
            // derives from it also falls at midnight.
            sceneDaySchedule.DaySchedule_StartDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00);
            // The end is 30 days after that midnight. It applies only while
            // DaySchedule_NoEndDateTime is false.
            sceneDaySchedule.DaySchedule_EndDateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00).AddDays(30);
            sceneDaySchedule.DaySchedule_Week1 = new SchedulerRepo_DaySchedule_WeekX();
            sceneDaySchedule.DaySchedule_Week2 = new SchedulerRepo_DaySchedule_WeekX();
            sceneDaySchedule.DaySchedule_Week3 = new SchedulerRepo_DaySchedule_WeekX();
            sceneDaySchedule.DaySchedule_Week4 = new SchedulerRepo_DaySchedule_WeekX();

            // Added to the collection the list is bound to, so the new row appears as soon as the
            // list is bound to it.
            MainWindowRef.SchedulerRepo.DaySchedule.Add(sceneDaySchedule);

            // Selects the new last row. If the list had been emptied, ItemsSource is null here and
            // this cannot select anything. UpdateView_DaySchedule then rebinds the list and picks
            // a row from gTaskGroup_DaySchedule_PreviousSelectedIndex, which yields row 0.
            listView_DayScheduleList.SelectedIndex = MainWindowRef.SchedulerRepo.DaySchedule.Count - 1;

            // Does the refresh when the line above raised no SelectionChanged. When it did raise
            // one, the latch makes this call return at once.
            UpdateView_DaySchedule();
            // Runs after the refresh, so the rebound list already contains the new row.
            listView_DayScheduleList.ScrollIntoView(listView_DayScheduleList.SelectedItem);
        }

        /// <summary>
        /// After confirmation, removes the selected schedule's calendar appointments by schedule
        /// Id, removes the schedule from the repository and refreshes. The selection then moves to
        /// the row above, or to row 0 when the first row was deleted.
        /// </summary>
        private void Button_DeleteDaySchedule_Click(object sender, RoutedEventArgs e)
        {
            if (listView_DayScheduleList.SelectedIndex > -1)
            {
                bool userWantsToDelete = MainWindowHelper.Helper_Popup_ShowPromptMessage("This will remove the associated day schedule appointments\nfrom the calendar too.\n\nDo you wish to proceed?", "Confirmation", PromptPopupWindowButtonEnum.YesNo);
                if (userWantsToDelete)
                {
                    // Calendar appointments are removed first, using the selected item's Id, while
                    // the schedule is still in the repository.
                    SchedulerHelper.Helper_DeleteAllAppointmentsByDayScheduleId(((SchedulerRepo_DaySchedule)listView_DayScheduleList.SelectedItem).DaySchedule_Id);
                    // Recorded before RemoveAt, because removing the selected item can clear the
                    // list's selection, and UpdateView_DaySchedule derives the new selection from
                    // this value.
                    gTaskGroup_DaySchedule_PreviousSelectedIndex = listView_DayScheduleList.SelectedIndex;
                    MainWindowRef.SchedulerRepo.DaySchedule.RemoveAt(listView_DayScheduleList.SelectedIndex);
                    UpdateView_DaySchedule();
                }
            }
            else
            {
                // Only reached with no row selected; nothing is removed.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a day schedule from the list to be deleted.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Refreshes the list and the combo grid after any selection or collection change, and runs
        /// at most once until gVirtualCodeBlocker is cleared. With items but no selection, it
        /// rebinds the list if needed and selects the row above the last deleted one. With no
        /// items, it unbinds the list and disables the editing grid. It then reloads the combos for
        /// the selected row and updates the create and delete buttons.
        /// </summary>
        private void UpdateView_DaySchedule()
        {
            if (gVirtualCodeBlocker)
            {
                return;
            }
            Console.WriteLine("UpdateView_DaySchedule()");

            // Latched before any work. UpdateWindow, or a caller that needs another refresh,
            // clears it.
            gVirtualCodeBlocker = true;
            // Detached so the SelectedIndex writes below do not call back into this method; it is
            // reattached after the try.
            listView_DayScheduleList.SelectionChanged -= new SelectionChangedEventHandler(ListView_DaySchedule_SelectionChanged);
            try
            {

                // No selection while schedules exist happens after a deletion, or when a schedule
                // is created while the list is unbound.
                if (listView_DayScheduleList.SelectedIndex == -1 && MainWindowRef.SchedulerRepo.DaySchedule.Count != 0)
                {
                    // ItemsSource is null only after the repository became empty in an earlier
                    // pass. Rebinding also re-enables the grid that was disabled then.
                    if (listView_DayScheduleList.ItemsSource == null)
                    {
                        listView_DayScheduleList.ItemsSource = MainWindowRef.SchedulerRepo.DaySchedule;
                        grid_manageDaySchedule.IsEnabled = true;
                    }

                    // previous − 1 would be −1 when row 0 was deleted, so previous is raised to 1
                    // and row 0 is selected instead. Deleting row 3 selects row 2.
                    if (gTaskGroup_DaySchedule_PreviousSelectedIndex-1 == -1)
                    {
                        gTaskGroup_DaySchedule_PreviousSelectedIndex = 1;
                    }
                    listView_DayScheduleList.SelectedIndex = (gTaskGroup_DaySchedule_PreviousSelectedIndex-1);
                }
                else if (MainWindowRef.SchedulerRepo.DaySchedule.Count == 0)
                {
                    listView_DayScheduleList.SelectedIndex = -1;
                }

                // Remove the datasource and wait until user creates new day schedules
                if (MainWindowRef.SchedulerRepo.DaySchedule.Count == 0)
                {
                    // With no schedules, the list is unbound and grid_manageDaySchedule is
                    // disabled until a new schedule is created.
                    listView_DayScheduleList.ItemsSource = null;
                    grid_manageDaySchedule.IsEnabled = false;
                }

                // Rebuilds the list's view from its source, so changed item properties show even
                // without change notifications.
                listView_DayScheduleList.Items.Refresh();

                // Combos are reloaded for the row now selected; with -1, they all show Disabled.
                Helper_ReadbackDayScheduleRepositoryAndWriteToView();

                Helper_DayGroup_UpdateCreateDeleteControlButton();
            }
            catch
            {
                // On failure only the list is refreshed, so the combos may still show partly old
                // values.
                listView_DayScheduleList.Items.Refresh();
            }


            // Reattached on both paths, after the try/catch.
            listView_DayScheduleList.SelectionChanged += new SelectionChangedEventHandler(ListView_DaySchedule_SelectionChanged);
            // Called again outside the try, so the buttons are updated even when the try failed
            // before reaching its own call.
            Helper_DayGroup_UpdateCreateDeleteControlButton();
        }

        /// <summary>
        /// Every user or programmatic selection change goes through UpdateView_DaySchedule, subject
        /// to its latch.
        /// </summary>
        private void ListView_DaySchedule_SelectionChanged(object sender, RoutedEventArgs e)
        {
            UpdateView_DaySchedule();
        }

        /// <summary>
        /// Swaps the selected schedule with the next one in the repository, keeps it selected at
        /// its new index and forces a refresh. Image names use list positions, so both schedules'
        /// appointments get different images at the next save.
        /// </summary>
        private void Button_DayScheduleMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // Valid only when a row is selected and is not the last one: index + 1 must be below
            // the count.
            if (listView_DayScheduleList.SelectedIndex != -1 && listView_DayScheduleList.SelectedIndex + 1 < MainWindowRef.SchedulerRepo.DaySchedule.Count)
            {
                int selectedIndex = listView_DayScheduleList.SelectedIndex;
                MainWindowHelper.Helper_Util_ListSwap<SchedulerRepo_DaySchedule>(MainWindowRef.SchedulerRepo.DaySchedule, listView_DayScheduleList.SelectedIndex, listView_DayScheduleList.SelectedIndex + 1);
                // Moving the selection raises SelectionChanged, which may refresh and set the
                // latch. Clearing the latch next lets the explicit call below refresh again with
                // the final state.
                listView_DayScheduleList.SelectedIndex = selectedIndex + 1;
                gVirtualCodeBlocker = false; // Let it go down the sub-functions
                UpdateView_DaySchedule();
            }
        }

        /// <summary>
        /// Mirror of the move-down handler, swapping with the previous row. Row 0 cannot move up,
        /// because index − 1 must stay above -1.
        /// </summary>
        private void Button_DayScheduleMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (listView_DayScheduleList.SelectedIndex != -1 && listView_DayScheduleList.SelectedIndex - 1 > -1)
            {
                int selectedIndex = listView_DayScheduleList.SelectedIndex;
                MainWindowHelper.Helper_Util_ListSwap<SchedulerRepo_DaySchedule>(MainWindowRef.SchedulerRepo.DaySchedule, listView_DayScheduleList.SelectedIndex, listView_DayScheduleList.SelectedIndex - 1);
                listView_DayScheduleList.SelectedIndex = selectedIndex - 1;
                gVirtualCodeBlocker = false; // Let it go down the sub-functions
                UpdateView_DaySchedule();
            }
        }

        /// <summary>
        /// Selects the row whose schedule name equals the clicked text box's text. As a tunnelling
        /// Preview event, it runs before the text box handles the click, so the name rules in
        /// TextBox_dayScheduleName_TextChanged see the matching selected index. Matching is by name
        /// and stops at the first hit, which relies on names being unique.
        /// </summary>
        private void TextBox_DayScheduleName_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            ListViewItem listViewItem = Helpers.Helper_ViewController.FindVisualParent<ListViewItem>(textBox);
            for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
            {
                if (textBox.Text == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Name)
                {
                    // This is the index we want to select
                    listView_DayScheduleList.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// The create button is enabled only below 20 schedules: 19 allows one more and 20 blocks.
        /// The delete button is enabled only when at least one schedule exists.
        /// </summary>
        private void Helper_DayGroup_UpdateCreateDeleteControlButton()
        {
            if (MainWindowRef.SchedulerRepo.DaySchedule.Count >= 20)
            {
                button_createDaySchedule.IsEnabled = false;
            }
            else
            {
                button_createDaySchedule.IsEnabled = true;
            }

            if (MainWindowRef.SchedulerRepo.DaySchedule.Count <= 0)
            {
                button_deleteDaySchedule.IsEnabled = false;
            }
            else
            {
                button_deleteDaySchedule.IsEnabled = true;
            }
        }

        /// <summary>
        /// Public hook that selects the schedule whose Id matches an appointment tag's
        /// DaySchedule_Id. It clears the latch first so the selection change reloads the combos. If
        /// no schedule matches, the selection stays as it was.
        /// </summary>
        public void Helper_SetSelectedDayScheduleBasedOnSelectedAppointmentTag(SchedulerRepo_Schedule_TagData tag)
        {
            for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
            {
                if (MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id == tag.DaySchedule_Id)
                {
                    gVirtualCodeBlocker = false;
                    listView_DayScheduleList.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies each combo's selected day group name into the snapshot fields. Every box must
        /// have a selected item, because a null SelectedItem makes the name read throw
        /// NullReferenceException. The values describe whichever schedule the combos were last
        /// loaded for, so callers select the schedule first.
        /// </summary>
        public void Helper_ReadbackComboBoxNames()
        {
            comboBox_Wk1SundayText = ((SchedulerRepo_DayGroup)comboBox_wk1Sunday.SelectedItem).DayGroup_Name;
            comboBox_Wk1MondayText = ((SchedulerRepo_DayGroup)comboBox_wk1Monday.SelectedItem).DayGroup_Name;
            comboBox_Wk1TuesdayText = ((SchedulerRepo_DayGroup)comboBox_wk1Tuesday.SelectedItem).DayGroup_Name;
            comboBox_Wk1WednesdayText = ((SchedulerRepo_DayGroup)comboBox_wk1Wednesday.SelectedItem).DayGroup_Name;
            comboBox_Wk1ThursdayText = ((SchedulerRepo_DayGroup)comboBox_wk1Thursday.SelectedItem).DayGroup_Name;
            comboBox_Wk1FridayText = ((SchedulerRepo_DayGroup)comboBox_wk1Friday.SelectedItem).DayGroup_Name;
            comboBox_Wk1SaturdayText = ((SchedulerRepo_DayGroup)comboBox_wk1Saturday.SelectedItem).DayGroup_Name;

            comboBox_Wk2SundayText = ((SchedulerRepo_DayGroup)comboBox_wk2Sunday.SelectedItem).DayGroup_Name;
            comboBox_Wk2MondayText = ((SchedulerRepo_DayGroup)comboBox_wk2Monday.SelectedItem).DayGroup_Name;
            comboBox_Wk2TuesdayText = ((SchedulerRepo_DayGroup)comboBox_wk2Tuesday.SelectedItem).DayGroup_Name;
            comboBox_Wk2WednesdayText = ((SchedulerRepo_DayGroup)comboBox_wk2Wednesday.SelectedItem).DayGroup_Name;
            comboBox_Wk2ThursdayText = ((SchedulerRepo_DayGroup)comboBox_wk2Thursday.SelectedItem).DayGroup_Name;
            comboBox_Wk2FridayText = ((SchedulerRepo_DayGroup)comboBox_wk2Friday.SelectedItem).DayGroup_Name;
            comboBox_Wk2SaturdayText = ((SchedulerRepo_DayGroup)comboBox_wk2Saturday.SelectedItem).DayGroup_Name;

            comboBox_Wk3SundayText = ((SchedulerRepo_DayGroup)comboBox_wk3Sunday.SelectedItem).DayGroup_Name;
            comboBox_Wk3MondayText = ((SchedulerRepo_DayGroup)comboBox_wk3Monday.SelectedItem).DayGroup_Name;
            comboBox_Wk3TuesdayText = ((SchedulerRepo_DayGroup)comboBox_wk3Tuesday.SelectedItem).DayGroup_Name;
            comboBox_Wk3WednesdayText = ((SchedulerRepo_DayGroup)comboBox_wk3Wednesday.SelectedItem).DayGroup_Name;
            comboBox_Wk3ThursdayText = ((SchedulerRepo_DayGroup)comboBox_wk3Thursday.SelectedItem).DayGroup_Name;
            comboBox_Wk3FridayText = ((SchedulerRepo_DayGroup)comboBox_wk3Friday.SelectedItem).DayGroup_Name;
            comboBox_Wk3SaturdayText = ((SchedulerRepo_DayGroup)comboBox_wk3Saturday.SelectedItem).DayGroup_Name;

            comboBox_Wk4SundayText = ((SchedulerRepo_DayGroup)comboBox_wk4Sunday.SelectedItem).DayGroup_Name;
            comboBox_Wk4MondayText = ((SchedulerRepo_DayGroup)comboBox_wk4Monday.SelectedItem).DayGroup_Name;
            comboBox_Wk4TuesdayText = ((SchedulerRepo_DayGroup)comboBox_wk4Tuesday.SelectedItem).DayGroup_Name;
            comboBox_Wk4WednesdayText = ((SchedulerRepo_DayGroup)comboBox_wk4Wednesday.SelectedItem).DayGroup_Name;
            comboBox_Wk4ThursdayText = ((SchedulerRepo_DayGroup)comboBox_wk4Thursday.SelectedItem).DayGroup_Name;
            comboBox_Wk4FridayText = ((SchedulerRepo_DayGroup)comboBox_wk4Friday.SelectedItem).DayGroup_Name;
            comboBox_Wk4SaturdayText = ((SchedulerRepo_DayGroup)comboBox_wk4Saturday.SelectedItem).DayGroup_Name;
        }
    }
}
