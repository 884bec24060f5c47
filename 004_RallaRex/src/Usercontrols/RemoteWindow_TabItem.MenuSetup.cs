/*
 * Fills the item lists of the remote-control configuration menus once, choosing which set of menus
 * to fill from ActiveRemoteControlType. InitializeMenuItem branches on that type and checks
 * whether the first menu of the chosen group already has items. If it does not, it adds the
 * results of the MenuItem_Create_ helpers to every button and rotary menu of that group in a fixed
 * order. The four-button layouts give every push-button menu the same twelve-entry list and every
 * rotary menu a three-entry list, while the WP10 layout mixes full and shortened lists per button.
 * Menus of groups other than the active one are left untouched, so the type has to be set before
 * the call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.Json;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaktionslogik für RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Runs through a chain of type checks, and at most one branch does any work per call. A
        /// second call with the same type adds nothing because each branch has an emptiness guard,
        /// so repeated calls are cheap. A call made after the type has changed fills the newly
        /// selected group, and items already added to another group's menus stay where they are.
        /// Within a branch, the order of the Add calls decides each entry's position in its menu,
        /// and that order is the same on every pass.
        /// </summary>
        public void InitializeMenuItem()
        {
            // Writes only a fixed marker to the console. Neither the active type nor the branch
            // taken is logged, so the output shows that the method ran and nothing more.
            Console.WriteLine($"InitializeMenuItem");
            // While ActiveRemoteControlType still holds the enum's default value, no layout has
            // been chosen, so the method stops before touching any menu. This check comes before
            // all member tests. If one of the members tested below equals the default value, this
            // method never reaches that member's branch.
            if (ActiveRemoteControlType == default(RemoteControlEnumType))
            {
                // Nothing has been added at this point, so a later call made after the type is set
                // can still pass the emptiness guard of its group and fill it.
                return;
            }
            // Each else-if tests one RemoteControlEnumType member. A value that matches none of
            // them falls through the whole chain, and the method ends without changes, as in the
            // default case above.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // The emptiness of button1's menu stands for the whole WP4R group. All five menus
                // are filled together inside this block, so once button1 has items the block is
                // skipped for every menu, the rotary included. For example, a first call adds 12
                // items to each of the four button menus and 3 to the rotary, 51 in all. A second
                // call sees 12 items on button1 and adds none.
                if (menu_remote_4ButtonsWithVol_button1.Items.IsEmpty == true)
                {
                    // Every list in this method begins with the item from
                    // MenuItem_Create_Disabled, so that entry sits at index 0 of each button and
                    // rotary menu, whatever the layout.
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_Disabled());
                    // EnableDisableZoneInput takes index 1 on the full lists. It appears on every
                    // push-button menu except WP10 buttons 7 to 10.
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    // The volume entries come in master/inputs pairs: up and down for the master
                    // at indices 2 and 3, then up and down for the inputs at 4 and 5.
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    // From here the positions continue as MuteFunction 6, RecallGlobalPreset 7,
                    // TriggerPriorityTone 8, CancelRunningTask 9, TaskFunction 10 and
                    // SchedulerFunction 11, all fixed purely by the order of these calls.
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_TaskFunction());
                    // SchedulerFunction ends the list and brings Items.Count to 12 for this menu.
                    // Inserting or moving a call above it shifts the index of every entry that
                    // follows.
                    menu_remote_4ButtonsWithVol_button1.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    // Button2 receives the same twelve calls in the same order as button1, so a
                    // given index means the same entry on either button. Each menu gets the result
                    // of its own helper call, and no value returned for one menu is added to
                    // another.
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button2.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    // Button3 repeats the twelve-entry sequence. Because the four button lists are
                    // identical, an index reads the same way on every button of this layout.
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button3.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    // Button4 is the last push-button menu of WP4R and gets the same twelve
                    // entries. After it, the four buttons hold 48 items between them.
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button4.Items.Add(MenuItem_Create_All_SchedulerFunction());

                    // The rotary menu gets a shorter and different list: the Disabled entry plus
                    // the two VolumeandMute entries, with none of the push-button functions. Its
                    // indices run from 0 to 2 and do not line up with the button lists. Index 1
                    // here is VolumeandMuteZoneMaster, while index 1 on a button menu is
                    // EnableDisableZoneInput.
                    menu_remote_4ButtonsWithVol_rotary.Items.Add(MenuItem_Create_Disabled());
                    // The two volume-and-mute entries follow with master before inputs, the same
                    // master-then-inputs order the button lists use for their volume pairs.
                    menu_remote_4ButtonsWithVol_rotary.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    // This is the last Add of the WP4R block. The rotary has no emptiness check of
                    // its own and depends on button1's check to avoid being filled twice.
                    menu_remote_4ButtonsWithVol_rotary.Items.Add(MenuItem_Create_All_VolumeandMuteZoneInputs());

                    
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                // WPVOL has a single rotary menu, so that menu's own emptiness is the guard, and
                // there is no group to keep in step.
                if (menu_remote_VolRotary_rotary.Items.IsEmpty == true)
                {
                    // The order matches the WP4R rotary: Disabled at 0, VolumeandMuteZoneMaster at
                    // 1 and VolumeandMuteZoneInputs at 2.
                    menu_remote_VolRotary_rotary.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_VolRotary_rotary.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    menu_remote_VolRotary_rotary.Items.Add(MenuItem_Create_All_VolumeandMuteZoneInputs());
                }
            }
            else if(ActiveRemoteControlType== RemoteControlEnumType.WP10)
            {
                // The WP10 group is gated on button1, although the filling below starts with
                // button7. What keeps the guard valid is that all ten menus are filled inside the
                // same block. One pass leaves 92 items in total: six full lists of 12, two lists
                // of 7 for buttons 7 and 8, and three entries each on buttons 9 and 10.
                if (menu_remote_10Buttons_button1.Items.IsEmpty == true)
                {
                    // Button7 gets a seven-entry list limited to the volume steps,
                    // RecallGlobalPreset and CancelRunningTask. EnableDisableZoneInput,
                    // MuteFunction, TriggerPriorityTone, TaskFunction and SchedulerFunction are
                    // not offered on this button.
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    // The volume entries keep their full-list order, up then down for the master
                    // and then for the inputs. They start at index 1 instead of 2 because
                    // EnableDisableZoneInput is left out.
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    // With five entries of the full list absent, positions shift on this menu:
                    // RecallGlobalPreset is at index 5 instead of 7, and CancelRunningTask at 6
                    // instead of 9. An index read from this menu therefore does not name the same
                    // entry as that index on button1.
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button7.Items.Add(MenuItem_Create_CancelRunningTask());
                    
                    // Button1 gets the complete twelve-entry list in the same order as on the
                    // four-button layouts, so its indices 0 to 11 match those menus.
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_10Buttons_button1.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    
                    // Buttons 1 to 6 of WP10 all use the full list. The order in which the buttons
                    // are filled does not affect the result, because each menu has its own item
                    // collection.
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_10Buttons_button3.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    
                    // Button5 repeats the full sequence, so three of the six full-list buttons are
                    // done at this point.
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_10Buttons_button5.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    
                    // Button9 offers only the two volume-down entries after Disabled, for an
                    // Items.Count of 3.
                    menu_remote_10Buttons_button9.Items.Add(MenuItem_Create_Disabled());
                    // VolumeDownZoneMaster lands at index 1 and VolumeDownZoneInputs at index 2.
                    // No up entry is added, which is what separates this menu from button10
                    // further below.
                    menu_remote_10Buttons_button9.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button9.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());

                    
                    // Button8 gets exactly the same seven calls in the same order as button7, so
                    // the two menus share one index layout, with RecallGlobalPreset at 5 and
                    // CancelRunningTask at 6 on both.
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button8.Items.Add(MenuItem_Create_CancelRunningTask());
                    

                    
                    // Button2 uses the full twelve-entry list, as do buttons 4 and 6 that follow.
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_10Buttons_button2.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    
                    // Button4 also gets the full list, so each of its indices matches the same
                    // index on buttons 1, 2, 3 and 5.
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_10Buttons_button4.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    

                    // Button6 is the last full-list button of WP10. After it, the six full lists
                    // have contributed 72 of the group's 92 items.
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_10Buttons_button6.Items.Add(MenuItem_Create_All_SchedulerFunction());

                    // Button10 mirrors button9 but with the volume-up entries: VolumeUpZoneMaster
                    // at index 1 and VolumeUpZoneInputs at index 2. It is the last menu filled for
                    // WP10 and brings the group to 92 items.
                    menu_remote_10Buttons_button10.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_10Buttons_button10.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_10Buttons_button10.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                // WP4S has four push-button menus and no rotary. Button1's emptiness gates all
                // four, and one pass adds 4 × 12 = 48 items.
                if (menu_remote_4Buttons_button1_WP4S.Items.IsEmpty == true)
                {
                    // The WP4S lists use the same twelve calls in the same order as the WP4R
                    // buttons, so an index picked on a WP4S button names the same entry as on
                    // WP4R.
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button1_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    
                     // Button2 of WP4S repeats button1's calls, so the two menus stay identical
                     // index for index.
                     menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button2_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    
                      // Button3 follows the same sequence, and after it 36 of the 48 WP4S items
                      // are in place.
                      menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button3_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                    
                    // Button4 completes the WP4S group. This branch fills no other menu, so a WP4S
                    // call leaves every WP4R, WP10 and EU menu as it was.
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button4_WP4S.Items.Add(MenuItem_Create_All_SchedulerFunction());
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                // WP4S_EU has its own four menus, separate from the WP4S ones, with its own guard
                // on its button1. Filling one of these groups never makes the other group's guard
                // see items, so each type is filled the first time this method runs with it
                // active.
                if (menu_remote_4Buttons_button1_WP4S_EU.Items.IsEmpty == true)
                {
                    // The EU group starts with the same Disabled entry at index 0 and then the
                    // same sequence as WP4S.
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button1_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button2 of the EU group gets the full sequence, identical to its WP4S
                    // counterpart.
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button2_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button3 likewise ends at index 11 with SchedulerFunction, as every full list
                    // in this method does.
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button3_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());



                    // Button4 closes the WP4S_EU group at 48 items, and the WP4S menus are not
                    // touched by this branch.
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button4_WP4S_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                // WP4M follows the WP4S pattern with its own four menus and its own guard on
                // button1, and reaches 48 items after one pass.
                if (menu_remote_4Buttons_button1_WP4M.Items.IsEmpty == true)

                {
                    // The order is the same twelve entries as on every other four-button layout,
                    // so index 0 is the Disabled entry and index 11 is SchedulerFunction here as
                    // well.
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button1_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button2 of WP4M gets the identical sequence, which keeps its indices aligned
                    // with button1.
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button2_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button3 follows the same order, leaving 36 items in the WP4M menus at this
                    // point.
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button3_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button4 completes WP4M. Like WP4S, this layout has no rotary menu to fill.
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button4_WP4M.Items.Add(MenuItem_Create_All_SchedulerFunction());
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                // WP4M_EU has a separate set of four menus and a guard on its own button1,
                // independent of the WP4M menus.
                if (menu_remote_4Buttons_button1_WP4M_EU.Items.IsEmpty == true)
                {
                    // The full twelve-entry sequence is used here unchanged, so these menus index
                    // the same way as those of WP4M.
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button1_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button2 repeats button1's list for the EU group.
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button2_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button3 repeats it again, and its SchedulerFunction entry is at index 11.
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button3_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button4 brings the WP4M_EU group to 48 items, and the branch ends here.
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4Buttons_button4_WP4M_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                // WP4R_EU mirrors WP4R with its own menus: four twelve-entry buttons plus a
                // three-entry rotary, 51 items in all, every one of them gated on button1 of this
                // group.
                if (menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.IsEmpty == true)
                {
                    // The button lists match the WP4R ones call for call, so an index means the
                    // same entry on both layouts.
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button1_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button2 of WP4R_EU gets the identical twelve entries.
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button2_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button3 gets them as well, which puts 36 button items in place.
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button3_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());


                    // Button4 finishes the 48 button items before the rotary is filled.
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_EnableDisableZoneInput());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneMaster());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneMaster());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeUpZoneInputs());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeDownZoneInputs());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_MuteFunction());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_RecallGlobalPreset());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_TriggerPriorityTone());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_CancelRunningTask());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_TaskFunction());
                    menu_remote_4ButtonsWithVol_button4_WP4R_EU.Items.Add(MenuItem_Create_All_SchedulerFunction());




                    // The EU rotary gets the same three entries as the WP4R rotary, so index 1
                    // selects VolumeandMuteZoneMaster on both. It has no guard of its own and
                    // depends on the button1 check above.
                    menu_remote_4ButtonsWithVol_rotary_WP4R_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_4ButtonsWithVol_rotary_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    menu_remote_4ButtonsWithVol_rotary_WP4R_EU.Items.Add(MenuItem_Create_All_VolumeandMuteZoneInputs());
                }
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                // WPVOL_EU, like WPVOL, has a single rotary menu that serves as its own guard.
                if (menu_remote_VolRotary_rotary_WPVOL_EU.Items.IsEmpty == true)

                {
                    // This is the last branch of the chain. It adds three entries in the same
                    // order as every other rotary list in this method, for an Items.Count of 3.
                    menu_remote_VolRotary_rotary_WPVOL_EU.Items.Add(MenuItem_Create_Disabled());
                    menu_remote_VolRotary_rotary_WPVOL_EU.Items.Add(MenuItem_Create_All_VolumeandMuteZoneMaster());
                    menu_remote_VolRotary_rotary_WPVOL_EU.Items.Add(MenuItem_Create_All_VolumeandMuteZoneInputs());
                }
            }
        }

          
    }
}
