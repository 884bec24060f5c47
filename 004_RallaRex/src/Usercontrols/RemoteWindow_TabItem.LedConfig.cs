/*
 * Turns what is currently entered in this control's per-panel text boxes and combo boxes into one
 * LED entry of a repository configuration. Helper_GenerateLedXConfig is given a zero-based LED
 * index and a panel type. It picks the text box and combo box that feed that LED and copies two
 * status strings from the command held in the combo box's Tag. A text box whose text contains
 * "disabled" or "null" leaves the LED unused. Nothing is stored on the control, and each call
 * builds and returns a fresh object, so calls for different LEDs can come in any order.
 */
using System;
using System.Windows.Controls;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Builds the LED entry for one zero-based ledIndex on a panel of type wallpanelType. The
        /// result always carries LedNum. StatusUsed, StatusProcess and StatusRequest are written
        /// only when the panel type and index reach a branch that sets them; otherwise they stay as
        /// a new Config_LedX leaves them. The method reads WPF controls, so it has to run on the
        /// thread that owns them, or WPF throws InvalidOperationException.
        /// </summary>
        public RepoConfig.Config_Led Helper_GenerateLedXConfig(int ledIndex, RemoteControlEnumType wallpanelType)
        {
            // A new wrapper is made on every call, so a result handed out earlier is never changed
            // by a later call for another LED.
            RepoConfig.Config_Led result_LedXConfig = new RepoConfig.Config_Led();


            // Led has to exist before the switch, because every assignment below goes through
            // result_LedXConfig.Led. Without this line the first write would throw
            // NullReferenceException.
            result_LedXConfig.Led = new RepoConfig.Config_LedX();

            // LedNum is one-based while ledIndex is zero-based: index 0 gives LedNum 1 and index 5
            // gives LedNum 6. It is set before the switch, so an index or panel type that no
            // branch handles still returns a numbered LED.
            result_LedXConfig.Led.LedNum = ledIndex + 1;

            // Each panel type has its own inner switch on ledIndex, because each type reads its
            // own set of controls on this tab. A panel type with no handled index leaves the LED
            // with only its number.
            switch (wallpanelType)
            {
                // WP10 maps indexes 0 to 5 to the button1 to button6 text box and combo box pairs.
                // Every index here takes a button's btn_command status; no level_command fields
                // are read for this panel type.
                case RemoteControlEnumType.WP10:
                    switch (ledIndex)
                    {
                        case 0:
                            // The gate lowercases the text and does a substring test, so
                            // "Disabled", "NULL" or any longer text that holds either word counts
                            // as off. An off LED keeps its defaults: StatusUsed is not set to true
                            // and neither status string is written. The same test guards every
                            // text-box-driven LED below.
                            if (textBox_remote_10Buttons_button1.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button1.Text.ToLower().Contains("null"))
                            { } //ignore this led
                            else
                            {
                                // StatusUsed is raised only in an enabled branch. Apart from the
                                // fixed-off volume indexes, no branch in this method writes false
                                // to it.
                                result_LedXConfig.Led.StatusUsed = true;

                                // Whenever the text box is not off, the combo box's Tag must hold
                                // a MenuItemData. Any other type makes the cast throw
                                // InvalidCastException, and a null Tag makes the .Command access
                                // throw NullReferenceException. Process and request are both read
                                // from the same Command, so the pair always comes from one
                                // selection.
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        // Indexes 1 to 5 repeat the index 0 pattern with the next button's
                        // controls. For example, index 1 reads button2 and index 5 reads button6,
                        // and the LEDs they produce carry LedNum 2 and 6.
                        case 1:
                            if (textBox_remote_10Buttons_button2.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button2.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_10Buttons_button3.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button3.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_statusRequest;
                            }

                            break;

                        case 3:
                            if (textBox_remote_10Buttons_button4.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button4.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 4:
                            if (textBox_remote_10Buttons_button5.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button5.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 5:
                            if (textBox_remote_10Buttons_button6.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button6.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        // On WP10, an index above 5 or below 0 matches no case and returns a
                        // numbered LED with no status written.
                        default:
                            break;
                    }
                    break;

                // WP4R has four buttons plus a rotary control. Indexes 0 to 3 follow the buttons.
                // Indexes 4 and 5 both read the rotary pair, and the single rotary text box turns
                // both of them on or off together.
                case RemoteControlEnumType.WP4R:
                    switch (ledIndex)
                    {
                        case 0:
                            if (textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 1:
                            if (textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_statusRequest;
                            }

                            break;

                        case 3:
                            if (textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        // Index 4 takes the rotary's btn_command status, the same fields the four
                        // buttons use.
                        case 4:
                            if (textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        // Index 5 reads the same rotary text box and combo box as index 4 but
                        // takes the level_command status, so one rotary selection fills two LEDs.
                        // For example, with the rotary enabled, LED 5 gets the selection's button
                        // status and LED 6 its level status.
                        case 5:
                            if (textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                               
                                // These two lines differ from index 4 only in using the
                                // level_command fields. Swapping the two cases would put the
                                // button and level statuses on the wrong LEDs.
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.level_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.level_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }

                    break;

                // WPVOL has only a rotary. Indexes 0 to 3 have no control to read on this panel
                // type and are switched off outright.
                case RemoteControlEnumType.WPVOL:
                    switch (ledIndex)
                    {
                        // The four case labels share one body, so these indexes always get the
                        // same fixed values whatever any text box holds.
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            // Other off LEDs keep whatever Config_LedX started with. These indexes
                            // are written explicitly instead: StatusUsed false and both status
                            // strings empty rather than null.
                            result_LedXConfig.Led.StatusUsed = false;

                            result_LedXConfig.Led.StatusProcess = "";
                            result_LedXConfig.Led.StatusRequest = "";

                            break;

                        // As on WP4R, one rotary text box gates both index 4 and index 5. Index 4
                        // takes the btn_command status of the rotary selection.
                        case 4:
                            if (textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        // Index 5 takes the level_command status of the same rotary selection.
                        // Disabling the rotary text box therefore turns off LEDs 5 and 6 together.
                        case 5:
                            if (textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.level_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.level_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }


                    break;

                // WP4S, WP4M, WP4S_EU and WP4M_EU have four buttons and no rotary, so only indexes
                // 0 to 3 are handled for them. Index 4 or 5 falls to default and comes back with
                // just its LedNum.
                case RemoteControlEnumType.WP4S:

                    switch (ledIndex)
                    {
                        case 0:
                            if (textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 1:
                            if (textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 3:
                            if (textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        // For WP4S, indexes 4 and 5 end here, so those LEDs are never marked used
                        // on this panel type.
                        default:
                            break;
                    }



                    break;

                // WP4M reads its own _WP4M controls. Its logic matches WP4S, but the branches
                // share no code, so a change to one does not reach the other.
                case RemoteControlEnumType.WP4M:

                    switch (ledIndex)
                    {
                        case 0:
                            if (textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 1:
                            if (textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 3:
                            if (textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }



                    break;

                // The WP4S_EU branch reads its own _WP4S_EU controls, not the WP4S ones. Its LEDs
                // can therefore differ from a WP4S result built from the same combo box choices on
                // the other controls.
                case RemoteControlEnumType.WP4S_EU:

                    switch (ledIndex)
                    {
                        case 0:
                            if (textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 1:
                            if (textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 3:
                            if (textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }



                    break;

                // WP4M_EU likewise reads only its _WP4M_EU controls for indexes 0 to 3, and it
                // leaves 4 and 5 to default.
                case RemoteControlEnumType.WP4M_EU:

                    switch (ledIndex)
                    {
                        case 0:
                            if (textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 1:
                            if (textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 3:
                            if (textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }



                    break;

                // WP4R_EU follows WP4R index for index but reads the _WP4R_EU controls. Its rotary
                // again feeds index 4 with btn_command status and index 5 with level_command
                // status.
                case RemoteControlEnumType.WP4R_EU:
                    switch (ledIndex)
                    {
                        case 0:
                            if (textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 1:
                            if (textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 2:
                            if (textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }

                            break;

                        case 3:
                            if (textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 4:
                            // One rotary text box gates both index 4 and index 5, so marking it
                            // disabled or null turns off two LEDs at once.
                            if (textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 5:
                            // Index 5 uses the level_command fields of the same combo box. For
                            // example, with the rotary enabled, LEDs 5 and 6 carry the button and
                            // level status of one selection.
                            if (textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.level_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.level_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }

                    break;

                // Only the _WPVOL_EU rotary controls are read here. Text entered in the WPVOL
                // rotary controls has no effect on this panel type.
                case RemoteControlEnumType.WPVOL_EU:

                    switch (ledIndex)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                            // Empty strings rather than null are written, so code that reads
                            // StatusProcess or StatusRequest for these LEDs gets a non-null value.
                            result_LedXConfig.Led.StatusUsed = false;

                            result_LedXConfig.Led.StatusProcess = "";
                            result_LedXConfig.Led.StatusRequest = "";

                            break;

                        case 4:
                            // On this panel, index 4 comes from the rotary knob and reports its
                            // btn_command status. Index 5 reports its level_command status. This
                            // panel has no per-button LEDs, so indexes 0 to 3 are kept off, as on
                            // the non-EU volume panel.
                            if (textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_statusRequest;
                            }
                            break;

                        case 5:
                            if (textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null")) { }
                            else
                            {
                                result_LedXConfig.Led.StatusUsed = true;

                                // The level status of the EU volume knob goes only on index 5.
                                // Index 4 carries the knob's button status.
                                result_LedXConfig.Led.StatusProcess = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.level_command_statusProcess;
                                result_LedXConfig.Led.StatusRequest = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.level_command_statusRequest;
                            }
                            break;

                        default:
                            break;
                    }

                    break;


                // WPBT and WPBT_EU handle no index at all. Every LED comes back with only its
                // LedNum, and no control on this tab is read.
                case RemoteControlEnumType.WPBT:
                case RemoteControlEnumType.WPBT_EU:
                    break;

                // An unrecognised panel type writes a message to the console and still returns the
                // numbered LED instead of throwing. From the return value alone, a caller cannot
                // tell this result apart from a WPBT one.
                default:
                    Console.WriteLine("Unknown remote control type. Please try again.");
                    break;
            }

            // The method keeps no reference to the returned object, so the caller owns it and can
            // change it freely.
            return result_LedXConfig;
        }
    }
}
