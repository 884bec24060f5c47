/*
 * Rebuilds the closing task and scheduler entries of each button menu on a remote tab, and handles
 * the tab's clicks for opening a button's dropdown, renaming the device and switching identify
 * mode. A click on a button text box reloads the saved scheduler configurations, replaces the last
 * two items of each menu for the active remote type, and then opens or closes the ComboBox that
 * sits first in that text box's Grid. Renaming goes through one NameChangeWindow at a time, whose
 * callback saves the name to the repository before the name text box is updated and resized. The
 * identify toggle waits briefly for the main window's execute flag, sends an on or off console
 * command, and puts itself back without re-entering its own handler if the command returns an
 * empty string.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RallaRex.Repository;
using RallaRex.Scheduler;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Reloads schedulerRepository, then, for the active remote type only, drops the last two
        /// items of each button menu and appends a freshly built task item and scheduler item, so
        /// every refresh leaves the same item count. If ActiveRemoteControlType matches none of the
        /// six branches, only the reload happens and no menu is touched.
        /// </summary>
        private void Helper_Refresh_ComboBox_Menu_Item()
        {
            // The reload runs before any branch starts, so it has finished before the first new
            // menu item is built.
            schedulerRepository = SchedulerHelper.Helper_RetrieveAndReturnSavedSchedulerConfigurations();
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // Each menu is trimmed twice from the end, and Count - 1 is re-read on every call.
                // Two passes strip the pair appended by the previous refresh. A menu that held
                // fewer than two items would pass a negative index to RemoveAt, so each menu must
                // hold that pair before the first refresh.
                menu_remote_4ButtonsWithVol_button1.Items.RemoveAt(menu_remote_4ButtonsWithVol_button1.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button2.Items.RemoveAt(menu_remote_4ButtonsWithVol_button2.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button3.Items.RemoveAt(menu_remote_4ButtonsWithVol_button3.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button4.Items.RemoveAt(menu_remote_4ButtonsWithVol_button4.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button1.Items.RemoveAt(menu_remote_4ButtonsWithVol_button1.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button2.Items.RemoveAt(menu_remote_4ButtonsWithVol_button2.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button3.Items.RemoveAt(menu_remote_4ButtonsWithVol_button3.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button4.Items.RemoveAt(menu_remote_4ButtonsWithVol_button4.Items.Count - 1);

                // A separate MenuItem is created for each button, because one WPF element can
                // belong to only one parent menu.
                menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_TaskFunction());

                // Scheduler items are added after all task items, so in every menu the task entry
                // ends up second to last and the scheduler entry last, which is the pair the two
                // RemoveAt passes take off next time.
                menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_SchedulerFunction()); //Add to the end of the menu.
                menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_SchedulerFunction());
                // Returning here keeps later branches from being checked once a type has been
                // handled, though the types are distinct enum values anyway.
                return;
            }
            if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                // In this branch six menus, button1 through button6, are trimmed and rebuilt. Each
                // is trimmed twice, in the same way as the other remote types.
                menu_remote_10Buttons_button1.Items.RemoveAt(menu_remote_10Buttons_button1.Items.Count - 1);
                menu_remote_10Buttons_button2.Items.RemoveAt(menu_remote_10Buttons_button2.Items.Count - 1);
                menu_remote_10Buttons_button3.Items.RemoveAt(menu_remote_10Buttons_button3.Items.Count - 1);
                menu_remote_10Buttons_button4.Items.RemoveAt(menu_remote_10Buttons_button4.Items.Count - 1);
                menu_remote_10Buttons_button5.Items.RemoveAt(menu_remote_10Buttons_button5.Items.Count - 1);
                menu_remote_10Buttons_button6.Items.RemoveAt(menu_remote_10Buttons_button6.Items.Count - 1);
                menu_remote_10Buttons_button1.Items.RemoveAt(menu_remote_10Buttons_button1.Items.Count - 1);
                menu_remote_10Buttons_button2.Items.RemoveAt(menu_remote_10Buttons_button2.Items.Count - 1);
                menu_remote_10Buttons_button3.Items.RemoveAt(menu_remote_10Buttons_button3.Items.Count - 1);
                menu_remote_10Buttons_button4.Items.RemoveAt(menu_remote_10Buttons_button4.Items.Count - 1);
                menu_remote_10Buttons_button5.Items.RemoveAt(menu_remote_10Buttons_button5.Items.Count - 1);
                menu_remote_10Buttons_button6.Items.RemoveAt(menu_remote_10Buttons_button6.Items.Count - 1);

                // Same order as above: the task items go on first so that the scheduler items end
                // up last.
                menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_TaskFunction());

                menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_SchedulerFunction());   //Add to the end of the menu.
                menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_SchedulerFunction());
                return;
            }
            // The WP4S branch works on its own set of four menus, kept apart from the WP4R menus
            // with volume.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                menu_remote_4Buttons_button1_WP4S.Items.RemoveAt(menu_remote_4Buttons_button1_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4S.Items.RemoveAt(menu_remote_4Buttons_button2_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4S.Items.RemoveAt(menu_remote_4Buttons_button3_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4S.Items.RemoveAt(menu_remote_4Buttons_button4_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button1_WP4S.Items.RemoveAt(menu_remote_4Buttons_button1_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4S.Items.RemoveAt(menu_remote_4Buttons_button2_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4S.Items.RemoveAt(menu_remote_4Buttons_button3_WP4S.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4S.Items.RemoveAt(menu_remote_4Buttons_button4_WP4S.Items.Count - 1);

                menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());

                menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                return;
            }
            // The WP4M branch follows the same remove-two, add-two pattern on its own four menus.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                menu_remote_4Buttons_button1_WP4M.Items.RemoveAt(menu_remote_4Buttons_button1_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4M.Items.RemoveAt(menu_remote_4Buttons_button2_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4M.Items.RemoveAt(menu_remote_4Buttons_button3_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4M.Items.RemoveAt(menu_remote_4Buttons_button4_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button1_WP4M.Items.RemoveAt(menu_remote_4Buttons_button1_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4M.Items.RemoveAt(menu_remote_4Buttons_button2_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4M.Items.RemoveAt(menu_remote_4Buttons_button3_WP4M.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4M.Items.RemoveAt(menu_remote_4Buttons_button4_WP4M.Items.Count - 1);

                menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());

                menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());
                return;
            }
            // The EU variants each have separate menu controls, so each one needs its own branch
            // rather than sharing the non-EU menus.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Count - 1);
                menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.RemoveAt(menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Count - 1);

                menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());

                menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction()); //Add to the end of the menu.
                menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                return;
            }
            // Four WP4S_EU menus, trimmed and rebuilt in the same order.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                menu_remote_4Buttons_button1_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button1_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button2_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button3_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button4_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button1_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button1_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button2_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button3_WP4S_EU.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4S_EU.Items.RemoveAt(menu_remote_4Buttons_button4_WP4S_EU.Items.Count - 1);

                menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());

                menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                return;
            }
            // The last branch handles WP4M_EU. Any other value falls through to the method's end
            // with the menus left unchanged.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                menu_remote_4Buttons_button1_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button1_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button2_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button3_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button4_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button1_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button1_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button2_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button2_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button3_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button3_WP4M_EU.Items.Count - 1);
                menu_remote_4Buttons_button4_WP4M_EU.Items.RemoveAt(menu_remote_4Buttons_button4_WP4M_EU.Items.Count - 1);

                menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());

                menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction()); //Add to the end of the menu.
                menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                return;
            }
        }

        /// <summary>
        /// Mouse handler shared by the button text boxes. It marks the tab as having unsaved
        /// changes, rebuilds the menus, and toggles the dropdown of the ComboBox next to the
        /// clicked text box.
        /// </summary>
        private void textBox_remote_10Buttons_buttonX_Clicked(object sender, MouseEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;
            // The refresh runs before the dropdown is toggled, so an opened list already holds the
            // newly built task and scheduler items.
            Helper_Refresh_ComboBox_Menu_Item();
            // Marking the event handled stops this mouse event from routing on to parent elements.
            e.Handled = true;
            // The ComboBox must be child 0 of the text box's nearest Grid ancestor. Any other
            // layout makes the cast give null, and the next line then fails.
            ComboBox comboBox = FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox;
            // Flipping IsDropDownOpen lets the same click open a closed list or close an open one.
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// Opens the rename dialog for this tab's device, keeping at most one such window. The save
        /// warning is shown as soon as the button is pressed, even if the name is never changed.
        /// </summary>
        private void Button_controlX_device_name_Clicked(object sender, RoutedEventArgs e)
        {
            save_warning.Visibility = Visibility.Visible;

            // A new window is built only when there is none yet or the stored one is not loaded.
            // Otherwise the existing window is brought forward.
            if (DeviceNameChangeWindow == null || !DeviceNameChangeWindow.IsLoaded)
            {
                // The window is seeded with the name currently stored for tabItem_index and given
                // Handle_UpdateDeviceNameButton as the callback that saves a new name.
                DeviceNameChangeWindow = new NameChangeWindow
                {
                    ShowInTaskbar = true,
                    Owner = Application.Current.MainWindow,
                    TitleText = "Device name change",
                    NameText = RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index),
                    performNameUpdate = Handle_UpdateDeviceNameButton,
                };

                // Form values are filled in for this tab before ShowDialog, because ShowDialog
                // blocks until the window closes.
                DeviceNameChangeWindow.UpdateFormValues(tabItem_index);
                DeviceNameChangeWindow.ShowDialog();
            }
            else
            {
                // Activate only brings the existing window to the front; it keeps its current
                // contents.
                DeviceNameChangeWindow.Activate();
            }
        }

        /// <summary>
        /// Callback from the rename window. The name is saved under this tab's tabItem_index, and
        /// the index argument is not read. The text box changes only after the save reports
        /// success.
        /// </summary>
        private void Handle_UpdateDeviceNameButton(int index, string name)
        {
            if (RepoHandler_Save.RepoSave_external_remoteX_name(tabItem_index, name))
            {
                textbox_controlX_device_name.Text = name;
                // The redraw follows the text update because the font size depends on the new text
                // length.
                RedrawButton_device_name();
                // The parent form is told about the new name only on success. On failure the text
                // box keeps the old name and an error dialog is shown.
                Handle_update_parentform();
                return;
            }
            Helper_Popup_ShowErrorDialog("Failed to update name.");
        }

        /// <summary>
        /// Sizes the device name text by its length: names of up to 22 characters use 12-point text
        /// with no padding, and longer names use 10-point text.
        /// </summary>
        private void RedrawButton_device_name()
        {
            // The defaults are set first, so shortening a name after a long one returns it to full
            // size instead of keeping the small font.
            textbox_controlX_device_name.FontSize = 12;
            textbox_controlX_device_name.Padding = new System.Windows.Thickness(0, 0, 0, 0);

            // For example, a 23-character name shrinks to font size 10, while a 22-character name
            // stays at 12.
            if (textbox_controlX_device_name.Text.Length > 22)
            {
                textbox_controlX_device_name.FontSize = 10;
                // The negative top and bottom padding of -3 pulls the smaller text into less
                // vertical space.
                textbox_controlX_device_name.Padding = new System.Windows.Thickness(0, -3, 0, -3);
            }
        }

        /// <summary>
        /// Handles both Checked and Unchecked of the identify toggle. It only acts when
        /// online_status reads exactly "ONLINE"; otherwise the toggle keeps its new state and no
        /// command is sent.
        /// </summary>
        private void Toggle_identify_Clicked(object sender, RoutedEventArgs e)
        {
            if (online_status.Text == "ONLINE")
            {
                // The stopwatch limits how long the handler waits for the main window's execute
                // flag.
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();

                // The UI thread is kept responsive while polling, by letting pending UI updates
                // run on each pass until the flag turns true.
                while (!((MainWindow)Application.Current.MainWindow).Updater_GetAllowExecuteFlag())
                {
                    MainWindowHelper.Helper_UI_AllowUIToUpdate();

                    // After more than 1000 ms without the flag, the handler gives up silently. No
                    // command is sent and the toggle stays in its new state.
                    if (stopWatch.ElapsedMilliseconds > 1000)
                        return;
                }

                // IsChecked is a nullable bool, so comparing it with true sends any other state
                // down the "off" path.
                if (toggle_identify.IsChecked == true)
                {
                    // The flag is checked again just before sending. If it has turned false by
                    // then, the && skips the command and no error is shown. An empty console reply
                    // counts as failure.
                    if (((MainWindow)Application.Current.MainWindow).Updater_GetAllowExecuteFlag() &&
                        ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console(
                            "identify " + tabItem_serialNumberShort + " on") ==
                        string.Empty)
                    {
                        Helper_Popup_ShowErrorDialog("Failed to turn on identify mode");

                        // Both handlers are detached before the toggle is reset, so setting
                        // IsChecked back to false does not call this method again and send the
                        // opposite command. They are attached again right after.
                        toggle_identify.Checked -= Toggle_identify_Clicked;
                        toggle_identify.Unchecked -= Toggle_identify_Clicked;
                        toggle_identify.IsChecked = false;
                        toggle_identify.Checked += Toggle_identify_Clicked;
                        toggle_identify.Unchecked += Toggle_identify_Clicked;
                        return;
                    }
                    return;
                }

                // Reaching here means the toggle was unchecked, so the off command is sent for the
                // same short serial number, under the same flag condition and the same empty-reply
                // test.
                if (((MainWindow)Application.Current.MainWindow).Updater_GetAllowExecuteFlag() &&
                    ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_Console(
                        "identify " + tabItem_serialNumberShort + " off") ==
                    string.Empty)
                {
                    Helper_Popup_ShowErrorDialog("Failed to turn off identify mode");

                    // On failure the toggle is put back to checked with its handlers detached, the
                    // same way as the on path, so the displayed state still shows identify mode as
                    // on.
                    toggle_identify.Checked -= Toggle_identify_Clicked;
                    toggle_identify.Unchecked -= Toggle_identify_Clicked;
                    toggle_identify.IsChecked = true;
                    toggle_identify.Checked += Toggle_identify_Clicked;
                    toggle_identify.Unchecked += Toggle_identify_Clicked;
                }
            }
        }

    }
}
