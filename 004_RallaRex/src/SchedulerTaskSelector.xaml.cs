using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex
{
    /*
    * Class used to Select a task to display for the scheduler page. This is used when selecting a task
    * to edit a schedule or delete a schedule plan. This is also used when adding a new schedule and selecting
    * a task to assign the schedule to
    */

    public class TaskSelector_ViewProperties
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Action { get; set; }
        public SchedulerRepo_TaskTypes Types { get; set; }
    }

    /// <summary>
    /// Interaction logic for SchedulerTaskSelector.xaml
    /// </summary>
    public partial class SchedulerTaskSelector :  Window
    {
        public ObservableCollection<TaskSelector_ViewProperties> taskSelector_ViewItems = new ObservableCollection<TaskSelector_ViewProperties>();
        public IList selectedTasks;
        public TaskSelector_TaskDisplayEnum gTaskDisplayType;

        public Action<IList> performSaveFileName { get; internal set; }

        /// <summary>
        /// Sizes the dialog to 700x450 at a 1024x832 main window and scales it in proportion from
        /// there.
        /// </summary>
        public SchedulerTaskSelector(TaskSelector_TaskDisplayEnum taskDisplayType)
        {
            InitializeComponent();

            gTaskDisplayType = taskDisplayType;

            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 700 / 1024f;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 450 / 832f;
        }

        /// <summary>
        /// Updates the form values. Fetches the tasks from the scheduler repo and puts them into the list
        /// </summary>
        public void UpdateFormValues()
        {
            // The handler is detached while the list is filled so that filling it raises no
            // selection events, then reattached.
            listView_TaskList.SelectionChanged -= ListView_TaskSelector_SelectionChanged;

            // Items are appended and never cleared here, so calling this more than once on the
            // same window lists every task again.
            Helper_RefreshFileList();

            listView_TaskList.SelectionChanged += ListView_TaskSelector_SelectionChanged;
        }

        /// <summary>
        /// Tasks always come first, in repository order; task groups follow only in
        /// TasksAndTaskGroups mode. Types records which repository list an Id came from, since a
        /// task and a group may share an Id.
        /// </summary>
        private void Helper_RefreshFileList()
        {
            for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task.Count; i++)
            {
                taskSelector_ViewItems.Add(new TaskSelector_ViewProperties
                {    
                    Id =  ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].Task_Id,
                    Name = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].Task_Name,
                    Action = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.Task[i].Task_Action,
                    Types = SchedulerRepo_TaskTypes.Task
                });
            }

            // Include task groups if we should
            if (gTaskDisplayType == TaskSelector_TaskDisplayEnum.TasksAndTaskGroups)
            {
                for (int i = 0; i < ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup.Count; i++)
                {
                    taskSelector_ViewItems.Add(new TaskSelector_ViewProperties
                    { 
                        Id = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].TaskGroup_Id,
                        Name = ((MainWindow)Application.Current.MainWindow).SchedulerRepo.TaskGroup[i].TaskGroup_Name,
                        Action = "Task Group",
                        Types = SchedulerRepo_TaskTypes.TaskGroup
                    });
                }
            }


            listView_TaskList.ItemsSource = taskSelector_ViewItems;
            // ItemsSource is already the observable collection, so Refresh only forces the view to
            // redraw.
            listView_TaskList.Items.Refresh();
        }


        /// <summary>
        /// Drag Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is pressed, so the exception is
            // swallowed.
            try
            {
                this.DragMove();
            }
            catch
            {
                // Do Nothing
            }
        }
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;

            this.Close();
        }

        private void Button_Continue_Click(object sender, RoutedEventArgs e)
        {
            // This is the ListView's live SelectedItems collection, not a copy; it holds
            // TaskSelector_ViewProperties items and can be empty if nothing was selected.
            selectedTasks = listView_TaskList.SelectedItems;

            // Setting DialogResult closes a window shown with ShowDialog; the explicit Close also
            // covers a window opened with Show.
            this.DialogResult = true;

            this.Close();
        }

        /// <summary>
        /// Writes the number of selected items to the console
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListView_TaskSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Console.WriteLine((sender as ListView).SelectedItems.Count);
        }
    }
}
