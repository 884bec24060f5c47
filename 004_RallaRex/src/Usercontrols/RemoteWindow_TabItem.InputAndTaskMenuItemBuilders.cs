/*
 * Builds the WPF menu subtrees for the remote window tab. These are per-zone volume up, volume
 * down and volume-and-mute input items, a run-task menu listing scheduler tasks and task groups,
 * scheduler on/off and day-group override items, and a mute menu of per-zone submenus. Each
 * clickable leaf stores a MenuItemData in its Tag, pairing a short code string with a command from
 * helper_AccCmdBldr, and is wired to the shared MenuItemClicked handler. The "All" builders call
 * the "Sub" builders once per zone and add zones 5–8 only when the main window reports the
 * ZONEMIX8 model. Task and day-group menus are filled from the scheduler repository contents at
 * the moment of the call and show a red notice when SchedulerHelper change flags are set.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;
using RallaRex.Scheduler;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Helpers;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {

        #region Helper Functions

        /// <summary>
        /// Builds one submenu of seven items for a single zone: inputs 1–6 and a local input.
        /// zoneIndex is 0-based, but headers and tags show it as zoneIndex + 1, so zoneIndex 2
        /// produces "Volume and Mute Zone 3 Inputs". Each item's MenuItemData pairs a code string
        /// with the command that Helper_GetCommand_VolumeAndMuteZoneXInputY returns for the same
        /// zone and input.
        /// </summary>
        private MenuItem MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(int zoneIndex)
        {
            MenuItem subItem = new MenuItem();
            subItem.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Inputs";

            MenuItem mi1 = new MenuItem();
            MenuItem mi2 = new MenuItem();
            MenuItem mi3 = new MenuItem();
            MenuItem mi4 = new MenuItem();
            MenuItem mi5 = new MenuItem();
            MenuItem mi6 = new MenuItem();
            MenuItem mi7 = new MenuItem();

            mi1.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Input 1";
            MenuItemData miData1 = new MenuItemData();
            // The tag is "xm0", then the 1-based zone number, then a two-digit 1-based input
            // number, so zoneIndex 0 gives "xm0101". The command call below passes the 0-based
            // input index 0 for this same item, so tag and command number the inputs differently.
            miData1.Tag = "xm0" + (zoneIndex + 1) + "01";
            // Input indices 0 through 5 are passed for the items labelled Input 1 through Input 6.
            miData1.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, 0);
            mi1.Tag = miData1;

            mi2.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Input 2";
            MenuItemData miData2 = new MenuItemData();
            miData2.Tag = "xm0" + (zoneIndex + 1) + "02";
            miData2.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, 1);
            mi2.Tag = miData2;

            mi3.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Input 3";
            MenuItemData miData3 = new MenuItemData();
            miData3.Tag = "xm0" + (zoneIndex + 1) + "03";
            miData3.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, 2);
            mi3.Tag = miData3;

            mi4.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Input 4";
            MenuItemData miData4 = new MenuItemData();
            miData4.Tag = "xm0" + (zoneIndex + 1) + "04";
            miData4.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, 3);
            mi4.Tag = miData4;

            mi5.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Input 5";
            MenuItemData miData5 = new MenuItemData();
            miData5.Tag = "xm0" + (zoneIndex + 1) + "05";
            miData5.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, 4);
            mi5.Tag = miData5;

            mi6.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Input 6";
            MenuItemData miData6 = new MenuItemData();
            miData6.Tag = "xm0" + (zoneIndex + 1) + "06";
            miData6.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, 5);
            mi6.Tag = miData6;

            mi7.Header = "Volume and Mute Zone " + (zoneIndex + 1) + " Local Input";
            MenuItemData miData7 = new MenuItemData();
            // The local input uses zoneIndex + 10 as its input number, so it changes with the
            // zone: zoneIndex 0 gives tag "xm0110" and zoneIndex 3 gives "xm0413".
            miData7.Tag = "xm0" + (zoneIndex + 1) + "" + (zoneIndex + 10);
            // The command receives the same zoneIndex + 10 as its input index, e.g. 10 for zone 1
            // and 17 for zone 8, rather than a fixed 6 following the numbered inputs.
            miData7.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXInputY(zoneIndex, (zoneIndex + 10));
            mi7.Tag = miData7;

            // All seven leaves share MenuItemClicked. The handler is attached to each MenuItem, so
            // the sender it receives is that item, and its Tag holds the MenuItemData built above.
            mi1.Click += new RoutedEventHandler(MenuItemClicked);
            mi2.Click += new RoutedEventHandler(MenuItemClicked);
            mi3.Click += new RoutedEventHandler(MenuItemClicked);
            mi4.Click += new RoutedEventHandler(MenuItemClicked);
            mi5.Click += new RoutedEventHandler(MenuItemClicked);
            mi6.Click += new RoutedEventHandler(MenuItemClicked);
            mi7.Click += new RoutedEventHandler(MenuItemClicked);

            // Items are added in creation order, which fixes the menu order: inputs 1–6 first and
            // the local input last.
            subItem.Items.Add(mi1);
            subItem.Items.Add(mi2);
            subItem.Items.Add(mi3);
            subItem.Items.Add(mi4);
            subItem.Items.Add(mi5);
            subItem.Items.Add(mi6);
            subItem.Items.Add(mi7);

            return subItem;
        }

        #region Volume Control 

        /// <summary>
        /// Builds the top-level "Volume Up Zone Inputs" menu with one submenu per zone. Zone
        /// indices 0–3 are always present; indices 4–7 are appended only for the ZONEMIX8 model,
        /// giving either four or eight submenus.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeUpZoneInputs()
        {
            // Despite its name, zone0Item is the parent for every zone's submenu, not only zone 1.
            MenuItem zone0Item = new MenuItem() { Header = "Volume Up Zone Inputs" };

            MenuItem zone0Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(0);
            MenuItem zone1Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(1);
            MenuItem zone2Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(2);
            MenuItem zone3Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(3);

            zone0Item.Items.Add(zone0Inputs);
            zone0Item.Items.Add(zone1Inputs);
            zone0Item.Items.Add(zone2Inputs);
            zone0Item.Items.Add(zone3Inputs);

            // Application.Current.MainWindow is cast to MainWindow, so this builder needs the main
            // window to be set and of that type; any other window type makes the cast throw
            // InvalidCastException. Any ZONEMIXMODEL value other than ZONEMIX8 leaves the menu at
            // four zones.
            if (((MainWindow)(System.Windows.Application.Current.MainWindow)).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem zone4Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(4);
                MenuItem zone5Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(5);
                MenuItem zone6Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(6);
                MenuItem zone7Inputs = MenuItem_Create_Sub_VolumeUpZoneXInputs(7);

                // Appended after zones 1–4, so zones appear in ascending order.
                zone0Item.Items.Add(zone4Inputs);
                zone0Item.Items.Add(zone5Inputs);
                zone0Item.Items.Add(zone6Inputs);
                zone0Item.Items.Add(zone7Inputs);
            }

            return zone0Item;
        }

        /// <summary>
        /// Has the same structure as the volume up builder but calls
        /// MenuItem_Create_Sub_VolumeDownZoneXInputs. It produces four or eight "Volume Down Zone N
        /// Inputs" submenus depending on ZONEMIXMODEL.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeDownZoneInputs()
        {
            MenuItem zone0Item = new MenuItem() { Header = "Volume Down Zone Inputs" };

            MenuItem zone0Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(0);
            MenuItem zone1Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(1);
            MenuItem zone2Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(2);
            MenuItem zone3Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(3);

            zone0Item.Items.Add(zone0Inputs);
            zone0Item.Items.Add(zone1Inputs);
            zone0Item.Items.Add(zone2Inputs);
            zone0Item.Items.Add(zone3Inputs);

            // This is the same model check as the other all-zone builders. If the rule for the
            // zone count changes, each builder has its own copy, so the menus could otherwise
            // offer different numbers of zones.
            if (((MainWindow)(System.Windows.Application.Current.MainWindow)).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem zone4Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(4);
                MenuItem zone5Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(5);
                MenuItem zone6Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(6);
                MenuItem zone7Inputs = MenuItem_Create_Sub_VolumeDownZoneXInputs(7);

                zone0Item.Items.Add(zone4Inputs);
                zone0Item.Items.Add(zone5Inputs);
                zone0Item.Items.Add(zone6Inputs);
                zone0Item.Items.Add(zone7Inputs);
            }

            return zone0Item;
        }

        /// <summary>
        /// Builds a zone's volume up submenu with the same seven-item layout as the volume-and-mute
        /// builder. Only the "xu" prefix, the header text and the
        /// Helper_GetCommand_VolumeUpZoneXInputY call differ.
        /// </summary>
        private MenuItem MenuItem_Create_Sub_VolumeUpZoneXInputs(int zoneIndex)
        {
            MenuItem subItem = new MenuItem();
            subItem.Header = "Volume Up Zone " + (zoneIndex + 1) + " Inputs";

            MenuItem mi1 = new MenuItem();
            MenuItem mi2 = new MenuItem();
            MenuItem mi3 = new MenuItem();
            MenuItem mi4 = new MenuItem();
            MenuItem mi5 = new MenuItem();
            MenuItem mi6 = new MenuItem();
            MenuItem mi7 = new MenuItem();

            mi1.Header = "Volume Up Zone " + (zoneIndex + 1) + " Input 1";
            MenuItemData miData1 = new MenuItemData();
            // For zoneIndex 1 this yields "xu0201", while the command below receives zoneIndex 1
            // and input index 0.
            miData1.Tag = "xu0" + (zoneIndex + 1) + "01";
            miData1.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, 0);
            mi1.Tag = miData1;

            mi2.Header = "Volume Up Zone " + (zoneIndex + 1) + " Input 2";
            MenuItemData miData2 = new MenuItemData();
            miData2.Tag = "xu0" + (zoneIndex + 1) + "02";
            miData2.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, 1);
            mi2.Tag = miData2;

            mi3.Header = "Volume Up Zone " + (zoneIndex + 1) + " Input 3";
            MenuItemData miData3 = new MenuItemData();
            miData3.Tag = "xu0" + (zoneIndex + 1) + "03";
            miData3.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, 2);
            mi3.Tag = miData3;

            mi4.Header = "Volume Up Zone " + (zoneIndex + 1) + " Input 4";
            MenuItemData miData4 = new MenuItemData();
            miData4.Tag = "xu0" + (zoneIndex + 1) + "04";
            miData4.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, 3);
            mi4.Tag = miData4;

            mi5.Header = "Volume Up Zone " + (zoneIndex + 1) + " Input 5";
            MenuItemData miData5 = new MenuItemData();
            miData5.Tag = "xu0" + (zoneIndex + 1) + "05";
            miData5.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, 4);
            mi5.Tag = miData5;

            mi6.Header = "Volume Up Zone " + (zoneIndex + 1) + " Input 6";
            MenuItemData miData6 = new MenuItemData();
            miData6.Tag = "xu0" + (zoneIndex + 1) + "06";
            miData6.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, 5);
            mi6.Tag = miData6;

            mi7.Header = "Volume Up Zone " + (zoneIndex + 1) + " Local Input";
            MenuItemData miData7 = new MenuItemData();
            // For zoneIndex 1 the local input tag is "xu0211", and the command gets input index
            // 11.
            miData7.Tag = "xu0" + (zoneIndex + 1) + "" + (zoneIndex + 10);
            miData7.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeUpZoneXInputY(zoneIndex, (zoneIndex + 10));
            mi7.Tag = miData7;

            mi1.Click += new RoutedEventHandler(MenuItemClicked);
            mi2.Click += new RoutedEventHandler(MenuItemClicked);
            mi3.Click += new RoutedEventHandler(MenuItemClicked);
            mi4.Click += new RoutedEventHandler(MenuItemClicked);
            mi5.Click += new RoutedEventHandler(MenuItemClicked);
            mi6.Click += new RoutedEventHandler(MenuItemClicked);
            mi7.Click += new RoutedEventHandler(MenuItemClicked);

            subItem.Items.Add(mi1);
            subItem.Items.Add(mi2);
            subItem.Items.Add(mi3);
            subItem.Items.Add(mi4);
            subItem.Items.Add(mi5);
            subItem.Items.Add(mi6);
            subItem.Items.Add(mi7);

            return subItem;
        }

        /// <summary>
        /// Volume down counterpart of the volume up builder: it uses the "xd" prefix and
        /// Helper_GetCommand_VolumeDownZoneXInputY, with the same seven items in the same order.
        /// </summary>
        private MenuItem MenuItem_Create_Sub_VolumeDownZoneXInputs(int zoneIndex)
        {
            MenuItem subItem = new MenuItem();
            subItem.Header = "Volume Down Zone " + (zoneIndex + 1) + " Inputs";

            MenuItem mi1 = new MenuItem();
            MenuItem mi2 = new MenuItem();
            MenuItem mi3 = new MenuItem();
            MenuItem mi4 = new MenuItem();
            MenuItem mi5 = new MenuItem();
            MenuItem mi6 = new MenuItem();
            MenuItem mi7 = new MenuItem();

            mi1.Header = "Volume Down Zone " + (zoneIndex + 1) + " Input 1";
            MenuItemData miData1 = new MenuItemData();
            // For zoneIndex 7, which is zone 8 on ZONEMIX8 models, this yields "xd0801".
            miData1.Tag = "xd0" + (zoneIndex + 1) + "01";
            miData1.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, 0);
            mi1.Tag = miData1;

            mi2.Header = "Volume Down Zone " + (zoneIndex + 1) + " Input 2";
            MenuItemData miData2 = new MenuItemData();
            miData2.Tag = "xd0" + (zoneIndex + 1) + "02";
            miData2.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, 1);
            mi2.Tag = miData2;

            mi3.Header = "Volume Down Zone " + (zoneIndex + 1) + " Input 3";
            MenuItemData miData3 = new MenuItemData();
            miData3.Tag = "xd0" + (zoneIndex + 1) + "03";
            miData3.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, 2);
            mi3.Tag = miData3;

            mi4.Header = "Volume Down Zone " + (zoneIndex + 1) + " Input 4";
            MenuItemData miData4 = new MenuItemData();
            miData4.Tag = "xd0" + (zoneIndex + 1) + "04";
            miData4.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, 3);
            mi4.Tag = miData4;

            mi5.Header = "Volume Down Zone " + (zoneIndex + 1) + " Input 5";
            MenuItemData miData5 = new MenuItemData();
            miData5.Tag = "xd0" + (zoneIndex + 1) + "05";
            miData5.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, 4);
            mi5.Tag = miData5;

            mi6.Header = "Volume Down Zone " + (zoneIndex + 1) + " Input 6";
            MenuItemData miData6 = new MenuItemData();
            miData6.Tag = "xd0" + (zoneIndex + 1) + "06";
            miData6.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, 5);
            mi6.Tag = miData6;

            mi7.Header = "Volume Down Zone " + (zoneIndex + 1) + " Local Input";
            MenuItemData miData7 = new MenuItemData();
            // For zoneIndex 7 the local input gets tag "xd0817" and input index 17.
            miData7.Tag = "xd0" + (zoneIndex + 1) + "" + (zoneIndex + 10);
            miData7.Command = helper_AccCmdBldr.Helper_GetCommand_VolumeDownZoneXInputY(zoneIndex, (zoneIndex + 10));
            mi7.Tag = miData7;

            mi1.Click += new RoutedEventHandler(MenuItemClicked);
            mi2.Click += new RoutedEventHandler(MenuItemClicked);
            mi3.Click += new RoutedEventHandler(MenuItemClicked);
            mi4.Click += new RoutedEventHandler(MenuItemClicked);
            mi5.Click += new RoutedEventHandler(MenuItemClicked);
            mi6.Click += new RoutedEventHandler(MenuItemClicked);
            mi7.Click += new RoutedEventHandler(MenuItemClicked);

            subItem.Items.Add(mi1);
            subItem.Items.Add(mi2);
            subItem.Items.Add(mi3);
            subItem.Items.Add(mi4);
            subItem.Items.Add(mi5);
            subItem.Items.Add(mi6);
            subItem.Items.Add(mi7);

            return subItem;
        }

        #endregion

        #region Task

        /// <summary>
        /// Returns a single clickable leaf rather than a submenu, carrying the cancel command with
        /// the "st" code.
        /// </summary>
        private MenuItem MenuItem_Create_CancelRunningTask()
        {
            MenuItem mi1 = new MenuItem() { Header = "Cancel Running Task" };

            MenuItemData miData1 = new MenuItemData();
            miData1.Tag = "st";
            miData1.Command = helper_AccCmdBldr.Helper_GetCommand_CancelRunningTask();
            mi1.Tag = miData1;

            mi1.Click += new RoutedEventHandler(MenuItemClicked);

            return mi1;
        }

        /// <summary>
        /// Builds the "Run Task" menu from the main window's SchedulerRepo. It holds an optional
        /// red notice, a disabled "Task Items" heading, then one item per task or a disabled
        /// placeholder, then the same layout for task groups. The lists reflect the repository at
        /// call time, so tasks added later appear only when this menu is built again.
        /// </summary>
        private MenuItem MenuItem_Create_All_TaskFunction()
        {
            MenuItem allSubItem = new MenuItem() { Header = "Run Task" };
            MenuItem mi;
            // Either changed flag adds the notice. The notice is not disabled but has no Click
            // handler, so clicking it sends nothing through MenuItemClicked.
            if (SchedulerHelper.taskList_HasChangedFlag || SchedulerHelper.taskGroup_HasChangedFlag)
            {
                // Display changes
                mi = new MenuItem()
                {
                    Header = "--- Save scheduler to show latest Task/Task Groups ---",
                    FontWeight = FontWeights.DemiBold,
                    FontStyle = FontStyles.Italic,
                    Foreground = System.Windows.Media.Brushes.Red
                };
                allSubItem.Items.Add(mi);
            }

            // TASKS
            mi = new MenuItem() { Header = "---    Task Items    ---", FontWeight = FontWeights.DemiBold, IsEnabled = false };
            // Headings are disabled so they cannot be clicked, and they carry no MenuItemData.
            allSubItem.Items.Add(mi);
            // An empty task list gets a disabled placeholder instead of items, so the section
            // never appears blank under its heading.
            if (((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.Task.Count == 0)
            {
                mi = new MenuItem() { Header = "No Tasks Programmed. Add them in the scheduler.", FontWeight = FontWeights.Normal, IsEnabled = false };
                allSubItem.Items.Add(mi);
            }
            else
            {
                // Tasks appear in the order they hold in SchedulerRepo.Task; the loop bound is
                // read again from the main window on each pass.
                for (int j = 0; j < ((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.Task.Count; j++)
                {
                    // The header shows the bare task name, while the command below adds an
                    // extension.
                    MenuItem subItem = new MenuItem() { Header = ((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.Task[j].Task_Name };
                    MenuItemData miData1 = new MenuItemData();
                    miData1.Tag = "rt";
                    // The command argument is the task name plus ".tsk", so a task named "Morning"
                    // is sent as "Morning.tsk". Items use the code "rt".
                    miData1.Command = helper_AccCmdBldr.Helper_GetCommand_Task(((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.Task[j].Task_Name + ".tsk");
                    subItem.Tag = miData1;
                    subItem.Click += new RoutedEventHandler(MenuItemClicked);
                    allSubItem.Items.Add(subItem);
                }
            }

            // TASK GROUPS
            mi = new MenuItem() { Header = "--- Task Group Items ---", FontWeight = FontWeights.DemiBold, IsEnabled = false };
            allSubItem.Items.Add(mi);
            // Task groups follow the same pattern as tasks, with their own disabled placeholder
            // when the list is empty.
            if (((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.TaskGroup.Count == 0)
            {
                mi = new MenuItem() { Header = "No Task Groups Programmed. Add them in the scheduler.", FontWeight = FontWeights.Normal, IsEnabled = false };
                allSubItem.Items.Add(mi);
            }
            else
            {
                for (int j = 0; j < ((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.TaskGroup.Count; j++)
                {
                    MenuItem subItem = new MenuItem() { Header = ((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.TaskGroup[j].TaskGroup_Name };
                    MenuItemData miData1 = new MenuItemData();
                    miData1.Tag = "rg";
                    // Group commands append ".grp" to the group name, e.g. "Evening.grp", and use
                    // the code "rg".
                    miData1.Command = helper_AccCmdBldr.Helper_GetCommand_TaskGroup(((MainWindow)(System.Windows.Application.Current.MainWindow)).SchedulerRepo.TaskGroup[j].TaskGroup_Name + ".grp");
                    subItem.Tag = miData1;
                    subItem.Click += new RoutedEventHandler(MenuItemClicked);
                    allSubItem.Items.Add(subItem);
                }
            }
            

            // The optional notice comes first, then the tasks section, then the task groups
            // section.
            return allSubItem;
        }

        #endregion

        #region Scheduler

        /// <summary>
        /// Builds "Scheduler Functions" with two children in a fixed order: the on/off leaf, then
        /// the override submenu.
        /// </summary>
        private MenuItem MenuItem_Create_All_SchedulerFunction()
        {
            MenuItem allSubItem = new MenuItem();
            allSubItem.Header = "Scheduler Functions";

            MenuItem schedOnOff = new MenuItem() { Header = "Scheduler On/Off" };
            MenuItemData miData1 = new MenuItemData();
            // The on/off leaf uses code "so"; its command takes no arguments, so the same item
            // serves for both turning the scheduler on and turning it off.
            miData1.Tag = "so";
            miData1.Command = helper_AccCmdBldr.Helper_GetCommand_SchedulerOnOff();
            schedOnOff.Tag = miData1;
            schedOnOff.Click += new RoutedEventHandler(MenuItemClicked);

            // The override submenu is built fresh from the current day groups on each call.
            MenuItem schedOverride = MenuItem_Create_Sub_SchedulerFunction();

            allSubItem.Items.Add(schedOnOff);
            allSubItem.Items.Add(schedOverride);

            return allSubItem;
        }

        /// <summary>
        /// Builds "Scheduler Override Today" from schedulerRepository.DayGroup, a member of this
        /// class, rather than from the main window's SchedulerRepo that the task menu reads. A red
        /// notice comes first when SchedulerHelper.dayGroup_HasChangedFlag is set.
        /// </summary>
        private MenuItem MenuItem_Create_Sub_SchedulerFunction()
        {
            MenuItem subItem = new MenuItem() { Header = "Scheduler Override Today" };
            MenuItem mi;

            // Like the task menu's notice, this item has no Click handler and is not disabled.
            if (SchedulerHelper.dayGroup_HasChangedFlag)
            {
                // Display changes
                mi = new MenuItem()
                {
                    Header = "--- Save scheduler to show latest Day Groups ---",
                    FontWeight = FontWeights.DemiBold,
                    FontStyle = FontStyles.Italic,
                    Foreground = System.Windows.Media.Brushes.Red
                };
                subItem.Items.Add(mi);

            }

            mi = new MenuItem() { Header = "---    Day Group Items    ---", FontWeight = FontWeights.DemiBold, IsEnabled = false };
            subItem.Items.Add(mi);

            // With no day groups, a disabled placeholder is added and the method returns early,
            // skipping the loop.
            if (schedulerRepository.DayGroup.Count == 0)
            {
                mi = new MenuItem()
                {
                    Header = "No Day Schedules Exist. Add them in the scheduler",
                    FontWeight = FontWeights.DemiBold,
                    FontStyle = FontStyles.Italic,
                    IsEnabled = false,
                };
                subItem.Items.Add(mi);
                return subItem;
            }

            // Adds one clickable item per day group in list order.
            for (int i = 0; i < schedulerRepository.DayGroup.Count; i++)
            {
                string itemValue = schedulerRepository.DayGroup[i].DayGroup_Name;

                MenuItem subSubItem = new MenuItem() { Header = itemValue };
                MenuItemData miData1 = new MenuItemData();
                miData1.Tag = "sa";
                // Unlike task names, the day group name goes to
                // Helper_GetCommand_SchedulerOverrideAll unchanged, with no extension added, and
                // the item uses code "sa".
                miData1.Command = helper_AccCmdBldr.Helper_GetCommand_SchedulerOverrideAll(itemValue);
                subSubItem.Tag = miData1;
                subSubItem.Click += new RoutedEventHandler(MenuItemClicked);

                subItem.Items.Add(subSubItem);
            }
            return subItem;
        }

        #endregion

        #region Mute

        /// <summary>
        /// Builds "Mute Function" the same way as the volume menus. It calls
        /// MenuItem_Create_Sub_MuteFunctionZoneX for indices 0–3 and, on ZONEMIX8 models, also for
        /// 4–7, adding the submenus in ascending zone order.
        /// </summary>
        private MenuItem MenuItem_Create_All_MuteFunction()
        {
            MenuItem zone0Item = new MenuItem() { Header = "Mute Function" };

            MenuItem zone0Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(0);
            MenuItem zone1Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(1);
            MenuItem zone2Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(2);
            MenuItem zone3Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(3);

            zone0Item.Items.Add(zone0Inputs);
            zone0Item.Items.Add(zone1Inputs);
            zone0Item.Items.Add(zone2Inputs);
            zone0Item.Items.Add(zone3Inputs);

            // This builder has the same MainWindow cast requirement as the volume builders; any
            // non-ZONEMIX8 model keeps the mute menu at four zones.
            if (((MainWindow)(System.Windows.Application.Current.MainWindow)).ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem zone4Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(4);
                MenuItem zone5Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(5);
                MenuItem zone6Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(6);
                MenuItem zone7Inputs = MenuItem_Create_Sub_MuteFunctionZoneX(7);

                zone0Item.Items.Add(zone4Inputs);
                zone0Item.Items.Add(zone5Inputs);
                zone0Item.Items.Add(zone6Inputs);
                zone0Item.Items.Add(zone7Inputs);
            }

            // The returned menu has either four or eight zone submenus, matching the volume menus
            // built under the same model setting.
            return zone0Item;
        }
        #endregion Mute
        #endregion
    }
}
