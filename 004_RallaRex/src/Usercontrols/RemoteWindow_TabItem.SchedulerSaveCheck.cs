/*
 * Decides whether saving a wallpanel remote's button configuration must be held back because of
 * scheduler assignments. The method reads the active remote type and looks at that remote's button
 * combo boxes. Each combo box carries a MenuItemData whose inner Tag marks what the button
 * triggers: "rt" leads to the task lookup and "rg" to the task group lookup. A first pass only
 * detects whether any button is bound to either. If one is, the method either asks the user to
 * save pending Scheduler window changes, or resolves every such assignment and lists the ones that
 * no longer resolve in an error popup. A true result always follows a popup call and means the
 * save is blocked; false means nothing was found to block it.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Newtonsoft.Json;
using OxyPlot;
using OxyPlot.Axes;
using RallaRex.Helpers;
using RallaRex.Repository;
using RallaRex.Scheduler;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        //--------------------------------------------------------------------------------------
        public bool Helper_DoesSchedulerBlocksSaveConfiguration()
        {
            // Never reassigned. Every true result below comes from an explicit return statement,
            // so reaching the end of the method always yields false.
            bool ret = false;
            // Set by the first pass when at least one button of the active remote is bound to a
            // task or task group. It gates all scheduler lookups and popups further down, so
            // remotes without such bindings never touch the scheduler.
            bool bReceivedMessageOK = false;
            // With no remote selected there are no button assignments to inspect, so the save is
            // not blocked.
            if (ActiveRemoteControlType == RemoteControlEnumType.None)
            {
                // Returns before any combo box is read, so no Tag cast can throw for this type.
                return ret;
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                // Precondition for every check in this method: each combo box Tag must hold a
                // MenuItemData whose own Tag is non-null. Otherwise the cast throws
                // InvalidCastException or ToString throws NullReferenceException. The else-if
                // chain stops at the first match. For example, if button 3 is "rg", buttons 4 to
                // 10 are not read here, because the flag needs only one hit and the second pass
                // reads every button anyway.
                if (((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Tag.ToString() == "rt" ||
                    ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Tag.ToString() == "rg")
                {
                    // One match is enough to raise the flag; the remaining buttons are not
                    // inspected in this pass.
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Tag.ToString() == "rg")
                {
                    // Buttons later in the chain are read only when every earlier button held
                    // something other than "rt" or "rg".
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Tag.ToString() == "rg")
                {
                    // Button 10 is the last candidate. If none of the ten matched, the flag stays
                    // false and the method ends with false without any popup.
                    bReceivedMessageOK = true;
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // The WP4R remote has four buttons with their own comboBox_remote_4ButtonsWithVol
                // controls. They get the same "rt"/"rg" test as the ten-button panel, again
                // stopping at the first match.
                if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Tag.ToString() == "rg")
                {
                    // If no WP4R button matched, nothing scheduler-related is assigned on this
                    // remote and the save is not blocked.
                    bReceivedMessageOK = true;
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                // The WP4R_EU variant has a separate set of controls carrying the _WP4R_EU suffix.
                // Its assignments are read from those controls and never from the WP4R ones, even
                // though the check is identical.
                if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Tag.ToString() == "rg")
                {
                    // Last WP4R_EU button. A match on any of the four leads to the same validation
                    // pass further down.
                    bReceivedMessageOK = true;
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                // WP4M reads the four comboBox_remote_4Buttons controls with the _WP4M suffix,
                // using the same first-match test.
                if (((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Tag.ToString() == "rg")
                {
                    // When none of the four WP4M buttons is bound to a task or group, the flag
                    // stays false.
                    bReceivedMessageOK = true;
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                // WP4M_EU has its own four controls with the _WP4M_EU suffix. The test is the same
                // as for WP4M, so a new EU variant would need its own branch both here and in the
                // second pass.
                if (((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL ||
                     ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU ||
                     ActiveRemoteControlType == RemoteControlEnumType.WPBT)
            {
                //nothing to do here
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                // WP4S follows the same four-button pattern with _WP4S controls. The WPVOL,
                // WPVOL_EU and WPBT branch just above never sets the flag, so those remotes are
                // never blocked by this method.
                if (((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Tag.ToString() == "rg")
                {
                    // Fourth and last WP4S button; any earlier match has already skipped this
                    // test.
                    bReceivedMessageOK = true;
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                // WP4S_EU uses its own _WP4S_EU controls. This is the last type in the first pass
                // that can raise the flag.
                if (((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
                else if (((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Tag.ToString() == "rt" ||
                         ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Tag.ToString() == "rg")
                {
                    bReceivedMessageOK = true;
                }
            }
            // Only reached with the flag set for WP10, WP4R, WP4R_EU, WP4M, WP4M_EU, WP4S or
            // WP4S_EU. WPVOL, WPVOL_EU, WPBT and any enum value not listed keep the flag false and
            // fall through to return false.
            if (bReceivedMessageOK)
            {
                // Validation runs only when there is no Scheduler sub-window, or when its
                // repository-changed warning is Hidden. A Visible warning, and also a Collapsed
                // one because only Hidden is compared, sends control to the else branch. That
                // branch blocks the save and asks for the scheduler changes to be saved first.
                if (MainWindowRef.SchedulerSubWindow == null || MainWindowRef.SchedulerSubWindow.textBox_RepositoryChangedWarning.Visibility == Visibility.Hidden)
                {
                    // Collects task assignments whose looked-up id fails the validity check.
                    // Created fresh on each call, so results never carry over from an earlier save
                    // attempt.
                    List<string> taskNamesList = new List<string>();
                    // Collects task group assignments the same way. Together with the task list,
                    // it decides which of the three message headers is used.
                    List<string> taskGroupNamesList = new List<string>();
                    // Filled only inside the branch that shows the error popup. That branch
                    // requires at least one list entry, so the popup never receives this initial
                    // empty value.
                    string messageText = string.Empty;
                    // The second pass repeats the remote-type dispatch because each type has its
                    // own controls. Only the branch for the type that raised the flag runs, since
                    // the active type matches one condition at most.
                    if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
                    {
                        // All ten WP10 combo boxes are gathered so every button is checked. This
                        // differs from the first pass, which stopped at the first match.
                        ComboBox[] cbArray = { comboBox_remote_10Buttons_button1, comboBox_remote_10Buttons_button2, comboBox_remote_10Buttons_button3, comboBox_remote_10Buttons_button4, comboBox_remote_10Buttons_button5,
                                               comboBox_remote_10Buttons_button6, comboBox_remote_10Buttons_button7, comboBox_remote_10Buttons_button8, comboBox_remote_10Buttons_button9, comboBox_remote_10Buttons_button10 };

                        // Each button is classified once: "rt" goes to the task check, "rg" to the
                        // task group check, and any other tag is ignored.
                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                // The task name is taken from the button's MenuItemData before any
                                // lookup, so the message later shows the name rather than an id.
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                // Validity is checked by id, not by name: the name is first turned
                                // into a task id, and only a failed id check records the name. For
                                // example, if buttons 1 and 5 are both bound to the same
                                // unresolvable task, that name is added twice and appears twice in
                                // the message.
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                // Task groups get the parallel treatment: name from MenuItemData,
                                // then a name-to-id lookup.
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                // Only a group whose resolved id fails the group validity check is
                                // reported; groups that still resolve are silently accepted.
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // Nothing is reported when every assigned task and group still resolves.
                        // Control then leaves the if chain and the method returns false.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            // Exactly one of the three header choices applies, because the
                            // enclosing test guarantees at least one non-empty list.
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                // The wallpanel name is read from the repository entry at
                                // tabItem_index. For example, with missing tasks "Lights" and
                                // "Blinds" and no groups, the text is this header followed by
                                // "Lights\n" and "Blinds\n".
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    // Each missing name goes on its own line, in the order the
                                    // buttons were scanned from button 1 upward.
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                // Header used when only task groups failed to resolve; the listed
                                // names are group names.
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                // Mixed case: tasks are listed first, then task groups, under one
                                // header. The lines themselves do not say which kind each name is.
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            // The popup call comes before the return, so every true result from
                            // this branch is accompanied by the list of assignments to change.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Blocks the save. With both lists empty this block is skipped and the
                            // method falls through to return false.
                            return true;
                        }
                    }
                    else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
                    {
                        // WP4R second pass over its four combo boxes. The result rules and message
                        // wording match the WP10 branch, only the control set differs.
                        ComboBox[] cbArray = { comboBox_remote_4ButtonsWithVol_button1, comboBox_remote_4ButtonsWithVol_button2, comboBox_remote_4ButtonsWithVol_button3, comboBox_remote_4ButtonsWithVol_button4 };

                        // All four buttons are checked, so every unresolvable WP4R assignment ends
                        // up in the lists, not just the first one.
                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                // The same name-to-id resolution as for WP10. An unresolvable task
                                // name is recorded once per button that uses it.
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // As for WP10, when there are no unresolvable entries there is no popup,
                        // and the flagged call still returns false.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                // Example: one missing task "Scene A" and one missing group
                                // "Evening" produce the mixed header, then "Scene A\n", then
                                // "Evening\n".
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // The WP4R save is blocked after the error popup.
                            return true;
                        }
                    }
                    else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
                    {
                        // WP4R_EU reads the same _WP4R_EU controls that its first-pass branch
                        // inspected, so the flag and the validation refer to the same buttons.
                        ComboBox[] cbArray = { comboBox_remote_4ButtonsWithVol_button1_WP4R_EU, comboBox_remote_4ButtonsWithVol_button2_WP4R_EU,
                            comboBox_remote_4ButtonsWithVol_button3_WP4R_EU, comboBox_remote_4ButtonsWithVol_button4_WP4R_EU };

                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                // Task validity is judged only through the id lookup; the
                                // displayed name is whatever the MenuItemData helper returned.
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // Both lists empty means every WP4R_EU assignment still resolves, so
                        // nothing is shown here.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Blocks the WP4R_EU save once the message listing the unresolvable
                            // names has been passed to the popup.
                            return true;
                        }
                    }
                    else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
                    {
                        // WP4S is handled here before WP4M, unlike the first pass. The order of
                        // these branches does not matter, because the active type matches only one
                        // of them.
                        ComboBox[] cbArray = { comboBox_remote_4Buttons_button1_WP4S, comboBox_remote_4Buttons_button2_WP4S, comboBox_remote_4Buttons_button3_WP4S, comboBox_remote_4Buttons_button4_WP4S};

                        // Four iterations, one per WP4S button, each classified independently of
                        // the others.
                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // An error is raised only when at least one WP4S assignment failed its id
                        // check.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Blocks the WP4S save after the popup.
                            return true;
                        }
                    }
                    else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
                    {
                        // WP4M second pass over the _WP4M controls, the same set its first-pass
                        // branch checked.
                        ComboBox[] cbArray = { comboBox_remote_4Buttons_button1_WP4M, comboBox_remote_4Buttons_button2_WP4M, comboBox_remote_4Buttons_button3_WP4M, comboBox_remote_4Buttons_button4_WP4M};

                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                // A task whose name no longer yields a valid id is listed, so the
                                // user can reassign that button.
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // With no unresolvable WP4M entries, no popup is shown and the method
                        // returns false.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Blocks the WP4M save after the popup.
                            return true;
                        }
                    }
                    else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
                    {
                        // WP4S_EU second pass over the _WP4S_EU controls.
                        ComboBox[] cbArray = { comboBox_remote_4Buttons_button1_WP4S_EU, comboBox_remote_4Buttons_button2_WP4S_EU,
                            comboBox_remote_4Buttons_button3_WP4S_EU, comboBox_remote_4Buttons_button4_WP4S_EU };

                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                // Group validity for WP4S_EU uses the same lookup pair as every
                                // other remote type.
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // An error is raised only if a WP4S_EU task or group failed to resolve.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Blocks the WP4S_EU save after the popup.
                            return true;
                        }
                    }
                    else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
                    {
                        // WP4M_EU is the last type that can raise the flag. With this branch,
                        // every flagged type has a validation branch, so no flagged call skips
                        // both the popup and the check.
                        ComboBox[] cbArray = { comboBox_remote_4Buttons_button1_WP4M_EU, comboBox_remote_4Buttons_button2_WP4M_EU,
                                comboBox_remote_4Buttons_button3_WP4M_EU, comboBox_remote_4Buttons_button4_WP4M_EU};

                        for (int i = 0; i < cbArray.Length; i++)
                        {
                            if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rt")
                            {
                                string taskName = Helper_RemotesConfigurationHandler.Helper_GetTaskNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskIdIsValid(SchedulerHelper.Helper_GetTaskIdFromTaskName(taskName)))
                                {
                                    taskNamesList.Add(taskName);
                                }
                            }
                            else if (((MenuItemData)cbArray[i].Tag).Tag.ToString() == "rg")
                            {
                                string taskGroupName = Helper_RemotesConfigurationHandler.Helper_GetTaskGroupNameFromMenuItemData((MenuItemData)cbArray[i].Tag);
                                if (!SchedulerHelper.Helper_CheckIfTaskGroupIdIsValid(SchedulerHelper.Helper_GetTaskGroupIdFromTaskGroupName(taskGroupName)))
                                {
                                    taskGroupNamesList.Add(taskGroupName);
                                }
                            }
                        }
                        // No unresolvable WP4M_EU entries means the flagged call still returns
                        // false.
                        if (taskNamesList.Count > 0 || taskGroupNamesList.Count > 0)
                        {
                            if (taskNamesList.Count > 0 && taskGroupNamesList.Count == 0)
                            {
                                messageText = "The following assigned task(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count == 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted!\nPlease assign another function: \n";
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            else if (taskNamesList.Count > 0 && taskGroupNamesList.Count > 0)
                            {
                                messageText = "The following assigned task(s) and task group(s) in wallpanel \"" + RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index) + "\" may have been deleted\nPlease assign another function: \n";
                                foreach (string item in taskNamesList)
                                {
                                    messageText += item + "\n";
                                }
                                foreach (string item in taskGroupNamesList)
                                {
                                    messageText += item + "\n";
                                }
                            }
                            MainWindowHelper.Helper_Popup_ShowAlertMessage(messageText, "Error", PromptAlertWindowButtonEnum.Continue);
                            // Blocks the WP4M_EU save after the popup.
                            return true;
                        }
                    }
                }
                else
                {
                    // Reached when the Scheduler sub-window exists and its warning is not Hidden.
                    // No assignment is validated in this case, even when some would fail. The user
                    // only gets a request to save the scheduler changes first.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please save all changes in the \"Scheduler\" window to proceed", "Save all changes", PromptAlertWindowButtonEnum.Continue);
                    // Returns true, the same result as a validation failure, so this case also
                    // blocks the save.
                    return true;
                }
            }
            // Always false here. This covers no remote, a remote type without task buttons, no
            // "rt" or "rg" assignment, or a validation pass in which every assignment still
            // resolved.
            return ret;
        }
    }
}
