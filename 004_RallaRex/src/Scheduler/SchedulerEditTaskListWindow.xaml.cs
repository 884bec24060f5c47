/*
 * Shows the scheduler's task list, which is kept in the main window's SchedulerRepo.Task
 * collection, and lets the user open add or edit sub-windows or remove one or all tasks. The
 * constructor starts a two-second DispatcherTimer that enables or disables the edit and remove
 * buttons depending on whether the collection is empty. WindowClosingCallback stops that timer.
 * UpdateFormValues binds the list view to the collection, and UpdateTaskList refreshes it and
 * renumbers each task's No. IndexConverter turns a ListViewItem into its 1-based row number as a
 * string.
 */
using System;
using System.Numerics;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;

namespace RallaRex.Scheduler
{
    /// <summary>
    /// Interaction logic for SchedulerEditTaskList.xaml
    /// </summary>
    public partial class SchedulerEditTaskListWindow : Window
    {
        /// <summary>
        /// Polls the task count rather than reacting to changes, so button states can lag an add or
        /// remove by up to two seconds.
        /// </summary>
        private DispatcherTimer updateStatusTimer;
        /// <summary>
        /// This field and the next keep each sub-window so that a second click brings back the open
        /// one instead of opening a duplicate.
        /// </summary>
        public SchedulerManageTasksWindow SchedulerAddNewTaskSubWindow;
        public SchedulerManageTasksWindow SchedulerEditTaskSubWindow;

        public SchedulerEditTaskListWindow()
        {
            InitializeComponent();

            updateStatusTimer = new DispatcherTimer();
            updateStatusTimer.Interval = TimeSpan.FromSeconds(2);
            updateStatusTimer.Tick += UpdateUIControls;
            updateStatusTimer.Start();

            // Resize window according to current screen size
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 700.0 / 1024.0;
            // Scales from the main window rather than the screen, so a 1024x832 main window gives
            // 700x620 and a 2048x1664 one gives 1400x1240.
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 620.0 / 832.0;
        }

        /// <summary>
        /// Stops the polling timer so it no longer touches this window's buttons, then returns
        /// focus to the main window.
        /// </summary>
        public void WindowClosingCallback(object sender, EventArgs e)
        {
            // Stop the timer on closed
            updateStatusTimer.Stop();
            ((MainWindow)Application.Current.MainWindow).Activate();
        }

        #region Events

        /// <summary>
        /// DragMove throws unless the primary mouse button is down, and the empty catch swallows
        /// that case.
        /// </summary>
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
            this.Close();
        }
        #endregion

        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Queued at Background priority so it runs after the spin's own input handling has
            // finished, and then it moves keyboard focus back onto the spinner.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }

        public void UpdateFormValues()
        {
            // Renumbering happens before the binding, so the rows show current No values the first
            // time they appear.
            UpdateTaskList();
            listView_TaskList.ItemsSource = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task;
        }

        public void UpdateTaskList()
        {
            // Refresh re-reads the bound collection. The loop then sets No to each task's 1-based
            // position, so after the second of three tasks is removed, the remaining two become 1
            // and 2.
            listView_TaskList.Items.Refresh();

            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count; i++)
            {
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].No = i + 1;
            }
        }

        public void UpdateUIControls(object sender, EventArgs e)
        {
            // The Add button is never touched here, so it stays usable even when the list is
            // empty.
            if (((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count == 0)
            {
                button_EditSelectedTask.IsEnabled = false;
                button_RemoveSelectedTask.IsEnabled = false;
                button_RemoveAllTask.IsEnabled = false;
            }
            else
            {
                button_EditSelectedTask.IsEnabled = true;
                button_RemoveSelectedTask.IsEnabled = true;
                button_RemoveAllTask.IsEnabled = true;
            }
        }

        public void Button_AddNewTask_Click(object sender, System.EventArgs e)
        {
            // Open add task window
            if (SchedulerAddNewTaskSubWindow == null || !SchedulerAddNewTaskSubWindow.IsLoaded)
            {
                // The owner is the main window, not this list window, so the sub-window is tied to
                // the main window.
                SchedulerAddNewTaskSubWindow = new SchedulerManageTasksWindow();
                SchedulerAddNewTaskSubWindow.ShowInTaskbar = true;
                SchedulerAddNewTaskSubWindow.Owner = Application.Current.MainWindow;

                SchedulerAddNewTaskSubWindow.UpdateFormValues();
                SchedulerAddNewTaskSubWindow.Show();
            }
            else
            {
                // Past window is still running, request it to activate itself.
                SchedulerAddNewTaskSubWindow.Activate();
            }
        }

        public void Button_EditTask_Click(object sender, System.EventArgs e)
        {
            // Check if user has selected something
            if (listView_TaskList.SelectedIndex < 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a task to be edited.", "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Open edit task window
            if (SchedulerEditTaskSubWindow == null || !SchedulerEditTaskSubWindow.IsLoaded)
            {
                // Set up the same way as the add window but held in its own field, so an add
                // window and an edit window can be open at the same time.
                SchedulerEditTaskSubWindow = new SchedulerManageTasksWindow();
                SchedulerEditTaskSubWindow.ShowInTaskbar = true;
                SchedulerEditTaskSubWindow.Owner = Application.Current.MainWindow;

                SchedulerEditTaskSubWindow.UpdateFormValues();
                SchedulerEditTaskSubWindow.Show();
            }
            else
            {
                // Past window is still running, request it to activate itself.
                SchedulerEditTaskSubWindow.Activate();
            }
        }

        public void Button_RemoveSelectedTask_Click(object sender, System.EventArgs e)
        {
            // Check if user has selected something
            if (listView_TaskList.SelectedIndex < 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Please select a task to be removed.", "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Check if user really want to remove this task
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure to remove this task?", "Attention", PromptPopupWindowButtonEnum.YesNo))
            {
                // Remove the selected row
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.RemoveAt(listView_TaskList.SelectedIndex);
                UpdateTaskList();
            }
        }

        public void Button_DeleteAllTasks_Click(object sender, System.EventArgs e)
        {
            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure to remove everything?", "Attention", PromptPopupWindowButtonEnum.YesNo))
            {
                ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Clear();
                // After Clear the renumbering loop does nothing, and the buttons turn off at the
                // next timer tick.
                UpdateTaskList();
            }
        }
    }

    public class IndexConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type TargetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ListViewItem item = (ListViewItem)value;
            ListView listView = ItemsControl.ItemsControlFromItemContainer(item) as ListView;
            // IndexFromContainer is 0-based, so the first row shows "1". It returns -1 for an
            // unknown container, which would show "0".
            int index = listView.ItemContainerGenerator.IndexFromContainer(item) + 1;
            return index.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way display is supported.
            throw new NotSupportedException();
        }
    }
}
