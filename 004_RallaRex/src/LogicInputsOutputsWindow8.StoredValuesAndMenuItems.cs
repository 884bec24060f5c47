/*
 * Loads the stored settings for eight general-purpose inputs (GPI) and eight general-purpose
 * outputs (GPO) into this window's controls, and builds the context-menu items used to choose what
 * each input or output does. UpdateValuesFromRepository reads names, active-logic strings,
 * inactive configurations and pulse durations for indices 0 to 7 from Repository.RepoHandler_Get.
 * It writes each value into the matching control numbered 1 to 8, with ComboBox_RegenerateName
 * supplying the selection text of each row. Every menu factory returns a new MenuItem whose short
 * string Tag identifies the action, and attaches MenuItemClicked to every item that performs one.
 * The task and day-group submenus are rebuilt from schedulerRepository on each call, and show a
 * red notice when SchedulerHelper reports unsaved scheduler changes.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using RallaRex.Scheduler;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex
{
    public partial class LogicInputsOutputsWindow8 : Window
    {

        /// <summary>
        /// Refreshes the whole window from the repository in a fixed order: GPI names, GPI active
        /// logic, active and inactive selection text, inactive-config visibility, then GPO names,
        /// selection text, active logic and pulse durations. Repository index i always feeds the
        /// controls numbered i + 1. The method only sets controls to checked or visible and never
        /// hides or clears anything, so a row shown by an earlier call stays shown.
        /// </summary>
        void UpdateValuesFromRepository()
        {
            // The repository index is zero-based, so textBlock_gpi1 shows index 0 and
            // textBlock_gpi8 shows index 7.
            textBlock_gpi1.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(0);
            textBlock_gpi2.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(1);
            textBlock_gpi3.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(2);
            textBlock_gpi4.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(3);
            textBlock_gpi5.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(4);
            textBlock_gpi6.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(5);
            textBlock_gpi7.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(6);
            textBlock_gpi8.Text = Repository.RepoHandler_Get.RepoGet_device_gpi_friendlynameX(7);

            #region GPI Active, Inactive Values

            #region Active Logic
            // This is an exact, case-sensitive string comparison. Only "high" checks the toggle,
            // and any other value, such as "low", "High" or null, unchecks it. For example, "low"
            // at index 0 leaves toggle_gpi1_state unchecked.
            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(0) == "high")
            {
                toggle_gpi1_state.IsChecked = true;
            }
            else
            {
                toggle_gpi1_state.IsChecked = false;
            }

            // The same "high" test repeats for each GPI, so each toggle shows that input's stored
            // active level independently of the others.
            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(1) == "high")
            {
                toggle_gpi2_state.IsChecked = true;
            }
            else
            {
                toggle_gpi2_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(2) == "high")
            {
                toggle_gpi3_state.IsChecked = true;
            }
            else
            {
                toggle_gpi3_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(3) == "high")
            {
                toggle_gpi4_state.IsChecked = true;
            }
            else
            {
                toggle_gpi4_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(4) == "high")
            {
                toggle_gpi5_state.IsChecked = true;
            }
            else
            {
                toggle_gpi5_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(5) == "high")
            {
                toggle_gpi6_state.IsChecked = true;
            }
            else
            {
                toggle_gpi6_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(6) == "high")
            {
                toggle_gpi7_state.IsChecked = true;
            }
            else
            {
                toggle_gpi7_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpi_activelogicX(7) == "high")
            {
                toggle_gpi8_state.IsChecked = true;
            }
            else
            {
                toggle_gpi8_state.IsChecked = false;
            }
            #endregion

            // Show Active strings
            textBox_gpi1_active.Text = ComboBox_RegenerateName("active", 0);
            // Each active textbox is paired with the inactive textbox of the same index below, so
            // both fields of one row describe the same input.
            textBox_gpi2_active.Text = ComboBox_RegenerateName("active", 1);
            textBox_gpi3_active.Text = ComboBox_RegenerateName("active", 2);
            textBox_gpi4_active.Text = ComboBox_RegenerateName("active", 3);
            textBox_gpi5_active.Text = ComboBox_RegenerateName("active", 4);
            textBox_gpi6_active.Text = ComboBox_RegenerateName("active", 5);
            textBox_gpi7_active.Text = ComboBox_RegenerateName("active", 6);
            textBox_gpi8_active.Text = ComboBox_RegenerateName("active", 7);

            // Show Inactive strings
            textBox_gpi1_inactive.Text = ComboBox_RegenerateName("inactive", 0);
            // The "inactive" selector asks ComboBox_RegenerateName for the text of each input's
            // inactive-state action rather than its active one.
            textBox_gpi2_inactive.Text = ComboBox_RegenerateName("inactive", 1);
            textBox_gpi3_inactive.Text = ComboBox_RegenerateName("inactive", 2);
            textBox_gpi4_inactive.Text = ComboBox_RegenerateName("inactive", 3);
            textBox_gpi5_inactive.Text = ComboBox_RegenerateName("inactive", 4);
            textBox_gpi6_inactive.Text = ComboBox_RegenerateName("inactive", 5);
            textBox_gpi7_inactive.Text = ComboBox_RegenerateName("inactive", 6);
            textBox_gpi8_inactive.Text = ComboBox_RegenerateName("inactive", 7);

            // Show which items are checked for inactive config
            string[] gpi_config = new string[8];

            // Runs once per input. The array is local and exists only to hold each config string
            // for the test below.
            for (int i = 0; i < gpi_config.Length; i++)
            {
                // Reads the stored inactive-state action for input i before testing it.
                gpi_config[i] = Repository.RepoHandler_Get.RepoGet_device_gpi_inactiveconfigX(i);
                // Only these four codes reveal the row's inactive controls. They are the same Tags
                // that the Master Override Off/On and Scheduler Off/On menu items carry. Any other
                // code, such as "zz", "rt" or "sa", changes nothing in this pass. For example,
                // "so" at i = 2 shows gpi3's controls, while "rt" at i = 2 leaves them as they
                // were.
                if (gpi_config[i] == "mf" || gpi_config[i] == "mo" || gpi_config[i] == "sf" || gpi_config[i] == "so")
                {
                    // gpi1
                    if (i == 0)
                    {
                        // For a matching input, the method checks the box and makes visible the
                        // checkbox, the inactive combo grid and both row labels, so the second
                        // selector appears already enabled.
                        checkbox_gpi1.IsChecked = true;
                        checkbox_gpi1.Visibility = Visibility.Visible;
                        grid_comboBox_gpi1_inactive.Visibility = Visibility.Visible;
                        label_gpi1_active.Visibility = Visibility.Visible;
                        label_gpi1_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi2
                    if (i == 1)
                    {
                        // The index tests are mutually exclusive, so each iteration updates
                        // exactly one row's five controls.
                        checkbox_gpi2.IsChecked = true;
                        checkbox_gpi2.Visibility = Visibility.Visible;
                        grid_comboBox_gpi2_inactive.Visibility = Visibility.Visible;
                        label_gpi2_active.Visibility = Visibility.Visible;
                        label_gpi2_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi3
                    if (i == 2)
                    {
                        checkbox_gpi3.IsChecked = true;
                        checkbox_gpi3.Visibility = Visibility.Visible;
                        grid_comboBox_gpi3_inactive.Visibility = Visibility.Visible;
                        label_gpi3_active.Visibility = Visibility.Visible;
                        label_gpi3_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi4
                    if (i == 3)
                    {
                        checkbox_gpi4.IsChecked = true;
                        checkbox_gpi4.Visibility = Visibility.Visible;
                        grid_comboBox_gpi4_inactive.Visibility = Visibility.Visible;
                        label_gpi4_active.Visibility = Visibility.Visible;
                        label_gpi4_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi5
                    if (i == 4)
                    {
                        checkbox_gpi5.IsChecked = true;
                        checkbox_gpi5.Visibility = Visibility.Visible;
                        grid_comboBox_gpi5_inactive.Visibility = Visibility.Visible;
                        label_gpi5_active.Visibility = Visibility.Visible;
                        label_gpi5_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi6
                    if (i == 5)
                    {
                        checkbox_gpi6.IsChecked = true;
                        checkbox_gpi6.Visibility = Visibility.Visible;
                        grid_comboBox_gpi6_inactive.Visibility = Visibility.Visible;
                        label_gpi6_active.Visibility = Visibility.Visible;
                        label_gpi6_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi7
                    if (i == 6)
                    {
                        checkbox_gpi7.IsChecked = true;
                        checkbox_gpi7.Visibility = Visibility.Visible;
                        grid_comboBox_gpi7_inactive.Visibility = Visibility.Visible;
                        label_gpi7_active.Visibility = Visibility.Visible;
                        label_gpi7_inactive.Visibility = Visibility.Visible;
                    }

                    // gpi8
                    if (i == 7)
                    {
                        checkbox_gpi8.IsChecked = true;
                        checkbox_gpi8.Visibility = Visibility.Visible;
                        grid_comboBox_gpi8_inactive.Visibility = Visibility.Visible;
                        label_gpi8_active.Visibility = Visibility.Visible;
                        label_gpi8_inactive.Visibility = Visibility.Visible;
                    }
                }
            }
            #endregion

            #region GPO Values

            // Recover GPO names
            textBlock_gpo1.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(0);
            // GPO names use the same zero-based index as the GPI names, so output index 1 appears
            // in textBlock_gpo2.
            textBlock_gpo2.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(1);
            textBlock_gpo3.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(2);
            textBlock_gpo4.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(3);
            textBlock_gpo5.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(4);
            textBlock_gpo6.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(5);
            textBlock_gpo7.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(6);
            textBlock_gpo8.Text = Repository.RepoHandler_Get.RepoGet_device_gpo_friendlynameX(7);

            // The "output" selector returns the GPO row's selection text, produced the same way as
            // the GPI active and inactive text.
            textBox_gpo1.Text = ComboBox_RegenerateName("output", 0);
            textBox_gpo2.Text = ComboBox_RegenerateName("output", 1);
            textBox_gpo3.Text = ComboBox_RegenerateName("output", 2);
            textBox_gpo4.Text = ComboBox_RegenerateName("output", 3);
            textBox_gpo5.Text = ComboBox_RegenerateName("output", 4);
            textBox_gpo6.Text = ComboBox_RegenerateName("output", 5);
            textBox_gpo7.Text = ComboBox_RegenerateName("output", 6);
            textBox_gpo8.Text = ComboBox_RegenerateName("output", 7);

            // GPO toggles follow the same rule as the GPI ones: only the exact string "high"
            // checks the toggle, and any other value, including null, unchecks it.
            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(0) == "high")
            {
                toggle_gpo1_state.IsChecked = true;
            }
            else
            {
                toggle_gpo1_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(1) == "high")
            {
                toggle_gpo2_state.IsChecked = true;
            }
            else
            {
                toggle_gpo2_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(2) == "high")
            {
                toggle_gpo3_state.IsChecked = true;
            }
            else
            {
                toggle_gpo3_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(3) == "high")
            {
                toggle_gpo4_state.IsChecked = true;
            }
            else
            {
                toggle_gpo4_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(4) == "high")
            {
                toggle_gpo5_state.IsChecked = true;
            }
            else
            {
                toggle_gpo5_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(5) == "high")
            {
                toggle_gpo6_state.IsChecked = true;
            }
            else
            {
                toggle_gpo6_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(6) == "high")
            {
                toggle_gpo7_state.IsChecked = true;
            }
            else
            {
                toggle_gpo7_state.IsChecked = false;
            }

            if (Repository.RepoHandler_Get.RepoGet_device_gpo_activelogicX(7) == "high")
            {
                toggle_gpo8_state.IsChecked = true;
            }
            else
            {
                toggle_gpo8_state.IsChecked = false;
            }

            // The stored duration is converted to double because the stepper's Value is a double.
            // No scaling is applied, so a stored 250 becomes 250.0 unchanged.
            stepper_gpo1_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(0);
            stepper_gpo2_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(1);
            stepper_gpo3_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(2);
            stepper_gpo4_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(3);
            stepper_gpo5_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(4);
            stepper_gpo6_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(5);
            stepper_gpo7_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(6);
            stepper_gpo8_pulse.Value = (double)Repository.RepoHandler_Get.RepoGet_device_gpo_durationX(7);
            #endregion
        }

        #region GPI MenuItem Creation
        /// <summary>
        /// GPI_MenuItem_Create_None
        /// </summary>
        MenuItem GPI_MenuItem_Create_None()
        {
            // This entry is tagged "zz" and wired to MenuItemClicked like the other action
            // entries, so the handler can tell it apart by its Tag. "zz" is not one of the four
            // codes that reveal the inactive controls in UpdateValuesFromRepository.
            var menuItemNone = new MenuItem
            {
                Header = "None",
                Tag = "zz"
            };
            menuItemNone.Click += MenuItemClicked;
            return menuItemNone;
        }

        /// <summary>
        /// GPI_MenuItem_Create_Task
        /// </summary>
        MenuItem GPI_MenuItem_Create_Task()
        {
            // The "Run Task" parent has no Tag and no Click handler of its own. Only its task and
            // task-group children, which are rebuilt from schedulerRepository on every call, are
            // wired to MenuItemClicked.
            var menuItemTask = new MenuItem
            {
                Header = "Run Task"
            };

            // Are the task items changed? Save to see the latest ones.
            if (SchedulerHelper.taskList_HasChangedFlag || SchedulerHelper.taskGroup_HasChangedFlag)
            {
                // This notice is added when either the task or the task-group changed flag is set.
                // It has no Tag or Click handler, and unlike the section headers it is not
                // disabled.
                var menuItemTypeSave = new MenuItem
                {
                    Header = "--- Save scheduler to show latest Task/Task Group Items ---",
                    FontWeight = FontWeights.DemiBold,
                    FontStyle = FontStyles.Italic,
                    Foreground = Brushes.Red,
                };
                menuItemTask.Items.Add(menuItemTypeSave);
            }

            // This section header is disabled, so it shows as a label and cannot be picked.
            var menuItemTypeTask = new MenuItem
            {
                Header = "---    Task Items    ---",
                FontWeight = FontWeights.DemiBold,
                IsEnabled = false
            };
            menuItemTask.Items.Add(menuItemTypeTask);

            // Check if the task list is empty
            if (schedulerRepository.Task.Count == 0)
            {
                // This disabled placeholder stands in when there are no tasks, so the submenu
                // still has an entry under its header.
                var menuItemTask2 = new MenuItem
                {
                    Header = "No Tasks Programmed. Add them in the scheduler.",
                    FontWeight = FontWeights.Normal,
                    IsEnabled = false,
                };
                menuItemTask.Items.Add(menuItemTask2);
            }
            else // List non-empty, proceed to enumerate over tasks
            {
                // Tasks are added in list order. Every task item carries the same Tag, "rt", so
                // only the Header, which is the task name, tells one task from another. Two tasks
                // with the same name would produce items that look identical.
                for (int i = 0; i < schedulerRepository.Task.Count; i++)
                {
                    var menuItemTask2 = new MenuItem
                    {
                        Header = schedulerRepository.Task[i].Task_Name,
                        Tag = ("rt")
                    };
                    // Each task entry reports back through the shared handler, like every other
                    // action entry in this file.
                    menuItemTask2.Click += MenuItemClicked;

                    menuItemTask.Items.Add(menuItemTask2);
                }
            }

            // The task-group section header is disabled like the task header, and it separates the
            // two lists inside the same submenu.
            var menuItemTypeTaskGroup = new MenuItem
            {
                Header = "--- Task Group Items ---",
                FontWeight = FontWeights.DemiBold,
                IsEnabled = false
            };
            menuItemTask.Items.Add(menuItemTypeTaskGroup);

            // Check if the task group list is empty
            if (schedulerRepository.TaskGroup.Count == 0)
            {
                // This placeholder is shown when no task groups exist, mirroring the empty-task
                // placeholder above.
                var menuItemTaskGroup2 = new MenuItem
                {
                    Header = "No Task Groups Programmed. Add them in the scheduler.",
                    FontWeight = FontWeights.Normal,
                    IsEnabled = false
                };
                menuItemTask.Items.Add(menuItemTaskGroup2);
            }
            else // List non-empty, proceed to enumerate over task groups
            {
                // Task groups are added in list order, each tagged "rg" with its group name as the
                // Header. As with tasks, the name is the only thing that tells one group item from
                // another.
                for (int i = 0; i < schedulerRepository.TaskGroup.Count; i++)
                {
                    var menuItemTaskGroup2 = new MenuItem
                    {
                        Header = schedulerRepository.TaskGroup[i].TaskGroup_Name,
                        Tag = ("rg")
                    };
                    menuItemTaskGroup2.Click += MenuItemClicked;

                    menuItemTask.Items.Add(menuItemTaskGroup2);
                }
            }
            // The finished submenu always holds both section headers, and it may also hold the
            // unsaved-changes notice at the top.
            return menuItemTask;
        }

        /// <summary>
        /// GPI_MenuItem_Create_MasterOverride_On
        /// </summary>
        MenuItem GPI_MenuItem_Create_MasterOverride_On()
        {
            // "mo" is one of the four inactive-config codes that UpdateValuesFromRepository treats
            // as showing the inactive controls.
            var menuItemMOOn = new MenuItem
            {
                Header = "Master Override On",
                Tag = "mo"
            };
            menuItemMOOn.Click += MenuItemClicked;
            return menuItemMOOn;
        }

        /// <summary>
        /// GPI_MenuItem_Create_MasterOverride_Off
        /// </summary>
        MenuItem GPI_MenuItem_Create_MasterOverride_Off()
        {
            // "mf" is another of those four codes, paired with "mo" above.
            var menuItemMOOff = new MenuItem
            {
                Header = "Master Override Off",
                Tag = "mf"
            };
            menuItemMOOff.Click += MenuItemClicked;
            return menuItemMOOff;
        }

        /// <summary>
        /// GPI_MenuItem_Create_Scheduler_On
        /// </summary>
        MenuItem GPI_MenuItem_Create_Scheduler_On()
        {
            // "so" is one of the four codes that show a row's inactive controls when stored as its
            // inactive config.
            var menuItemScheduleOn = new MenuItem
            {
                Header = "Scheduler On",
                Tag = "so"
            };
            menuItemScheduleOn.Click += MenuItemClicked;
            return menuItemScheduleOn;
        }

        /// <summary>
        /// GPI_MenuItem_Create_Scheduler_Off
        /// </summary>
        MenuItem GPI_MenuItem_Create_Scheduler_Off()
        {
            // "sf" completes the four codes that UpdateValuesFromRepository checks.
            var menuItemScheduleOff = new MenuItem
            {
                Header = "Scheduler Off",
                Tag = "sf"
            };
            menuItemScheduleOff.Click += MenuItemClicked;
            return menuItemScheduleOff;
        }

        /// <summary>
        /// GPI_MenuItem_Create_Scheduler_OverrideDay
        /// </summary>
        MenuItem GPI_MenuItem_Create_Scheduler_OverrideDay()
        {
            // The parent carries Tag "sa" but gets no Click handler here. Only the day-group
            // children below are wired to MenuItemClicked, and they carry the same Tag.
            var menuItemScheduleDayOverride = new MenuItem
            {
                Header = "Scheduler Override Today",
                Tag = "sa"
            };

            // Are the Day Group items changed? Save to see the latest ones.
            if (SchedulerHelper.dayGroup_HasChangedFlag)
            {
                // This notice is added only when the day-group changed flag is set. It shows the
                // same kind of red prompt as the task menu.
                var menuItemTypeSave = new MenuItem
                {
                    Header = "--- Save scheduler to show latest Day Groups ---",
                    FontWeight = FontWeights.DemiBold,
                    FontStyle = FontStyles.Italic,
                    Foreground = Brushes.Red,
                };
                menuItemScheduleDayOverride.Items.Add(menuItemTypeSave);
            }


            // This disabled header labels the day-group list.
            var menuItemTypeDayGroup = new MenuItem
            {
                Header = "---    Day Group Items    ---",
                FontWeight = FontWeights.DemiBold,
                IsEnabled = false
            };
            menuItemScheduleDayOverride.Items.Add(menuItemTypeDayGroup);

            // Check if the day group list is empty
            if (schedulerRepository.DayGroup.Count == 0)
            {
                // This placeholder appears when there are no day groups. Unlike the task
                // placeholders it is italic and does not mention the scheduler.
                var menuItemDayGroup2 = new MenuItem
                {
                    Header = "No Day Groups Programmed",
                    FontWeight = FontWeights.Normal,
                    FontStyle = FontStyles.Italic,
                    IsEnabled = false,
                };
                menuItemScheduleDayOverride.Items.Add(menuItemDayGroup2);
            }
            else // List not empty, enumerate over the groups
            {
                // Day groups are added in list order with Tag "sa", so the Header, which is the
                // group name, is what distinguishes them.
                for (int i = 0; i < schedulerRepository.DayGroup.Count; i++)
                {
                    var menuItemDayGroup2 = new MenuItem
                    {
                        Header = schedulerRepository.DayGroup[i].DayGroup_Name,
                        Tag = ("sa"),
                    };
                    menuItemDayGroup2.Click += MenuItemClicked;

                    menuItemScheduleDayOverride.Items.Add(menuItemDayGroup2);
                }
            }
            return menuItemScheduleDayOverride;
        }

        /// <summary>
        /// GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay
        /// </summary>
        MenuItem GPI_MenuItem_Create_Scheduler_Cancel_OverrideDay()
        {
            // "sc" identifies cancelling the day override. It is a single action entry with no
            // submenu.
            var menuItemScheduleCancelDayOverride = new MenuItem
            {
                Header = "Scheduler Cancel Override Day Schedule ",
                Tag = "sc"
            };
            menuItemScheduleCancelDayOverride.Click += MenuItemClicked;
            return menuItemScheduleCancelDayOverride;
        }

        /// <summary>
        /// GPI_MenuItem_Create_CancelRunningTask
        /// </summary>
        MenuItem GPI_MenuItem_Create_CancelRunningTask()
        {
            // "cm" identifies the cancel-running-task action.
            var menuItemCancelRunningTask = new MenuItem
            {
                Header = "Cancel Running Task",
                Tag = "cm"
            };
            menuItemCancelRunningTask.Click += MenuItemClicked;
            return menuItemCancelRunningTask;
        }

        /// <summary>
        /// GPI_MenuItem_Create_All_RecallGlobalPreset
        /// </summary>
        MenuItem GPI_MenuItem_Create_All_RecallGlobalPreset()
        {
            // The parent has no Tag or handler. Its ten children all share Tag "rp" and differ
            // only in the preset number in their Header.
            var menuItemRecallGlobalPreset = new MenuItem
            {
                Header = "Recall Global Preset"
            };

            // Preset 1. Because every preset item shares the same Tag, the number appears only in
            // the Header text.
            var menuItemRGP1 = new MenuItem
            {
                Header = "Recall Global Preset 1",
                Tag = "rp"
            };
            var menuItemRGP2 = new MenuItem
            {
                Header = "Recall Global Preset 2",
                Tag = "rp"
            };
            var menuItemRGP3 = new MenuItem
            {
                Header = "Recall Global Preset 3",
                Tag = "rp"
            };
            var menuItemRGP4 = new MenuItem
            {
                Header = "Recall Global Preset 4",
                Tag = "rp"
            };
            var menuItemRGP5 = new MenuItem
            {
                Header = "Recall Global Preset 5",
                Tag = "rp"
            };
            var menuItemRGP6 = new MenuItem
            {
                Header = "Recall Global Preset 6",
                Tag = "rp"
            };
            var menuItemRGP7 = new MenuItem
            {
                Header = "Recall Global Preset 7",
                Tag = "rp"
            };
            var menuItemRGP8 = new MenuItem
            {
                Header = "Recall Global Preset 8",
                Tag = "rp"
            };
            var menuItemRGP9 = new MenuItem
            {
                Header = "Recall Global Preset 9",
                Tag = "rp"
            };
            var menuItemRGP10 = new MenuItem
            {
                Header = "Recall Global Preset 10",
                Tag = "rp"
            };


            // Each of the ten preset items is attached to the shared handler one by one, and the
            // parent is not.
            menuItemRGP1.Click += MenuItemClicked;
            menuItemRGP2.Click += MenuItemClicked;
            menuItemRGP3.Click += MenuItemClicked;
            menuItemRGP4.Click += MenuItemClicked;
            menuItemRGP5.Click += MenuItemClicked;
            menuItemRGP6.Click += MenuItemClicked;
            menuItemRGP7.Click += MenuItemClicked;
            menuItemRGP8.Click += MenuItemClicked;
            menuItemRGP9.Click += MenuItemClicked;
            menuItemRGP10.Click += MenuItemClicked;

            // Items are added in numeric order, so the submenu lists presets 1 through 10 from top
            // to bottom.
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP1);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP2);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP3);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP4);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP5);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP6);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP7);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP8);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP9);
            menuItemRecallGlobalPreset.Items.Add(menuItemRGP10);
            // The finished parent always contains exactly ten preset entries.
            return menuItemRecallGlobalPreset;
        }
        #endregion

        #region GPO MenuItem Creation
        /// <summary>
        /// GPO_MenuItem_Create_LogicLevel
        /// </summary>
        MenuItem GPO_MenuItem_Create_LogicLevel()
        {
            // "ll" tags the GPO logic-level mode, a single action entry with no submenu.
            var menuItemLevel = new MenuItem
            {
                Header = "Logic Level",
                Tag = "ll",
            };
            menuItemLevel.Click += MenuItemClicked;
            return menuItemLevel;
        }

        /// <summary>
        /// GPO_MenuItem_Create_Pulse
        /// </summary>
        MenuItem GPO_MenuItem_Create_Pulse()
        {
            // "pl" tags the GPO pulse mode. The pulse length shown for each output comes from the
            // stepper values loaded in UpdateValuesFromRepository.
            var menuItemPulse = new MenuItem
            {
                Header = "Pulse",
                Tag = "pl",
            };
            menuItemPulse.Click += MenuItemClicked;
            return menuItemPulse;
        }
        #endregion
    }
}
