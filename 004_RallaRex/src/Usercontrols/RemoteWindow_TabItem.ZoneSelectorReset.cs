/*
 * Puts the zone-enable buttons of one remote button back into their inactive look by assigning the
 * "ButtonZoneEnableInactiveStyle" resource to each of them. The remote type picks a set of named
 * controls, and the zero-based button index picks one row within that set. Enable buttons 1 to 4
 * of that row are always reset, and 5 to 8 are added only when the application's main window
 * reports ZONEMIX8. Only the Style property of the chosen controls changes, so repeating a call
 * gives the same result and other rows keep their styles.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Diagnostics;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        

        #region Remote Button Zone Selector Helpers

        /// <summary>
        /// Takes a remote type and a zero-based button index, and restyles that button's
        /// zone-enable controls as inactive; it returns nothing. WP10 accepts indices 0 to 9, and
        /// each of the other six handled types accepts 0 to 3. For example, (WP10, 4) touches the
        /// button5 row of the 10Buttons set. That is four assignments, or eight when the main
        /// window reports ZONEMIX8. A type matching none of the seven branches skips them all, with
        /// no change and no log line.
        /// </summary>
        private void Helper_ResetZoneSelector(RemoteControlEnumType mode, int buttonIndex)
        {
            // The types are tested one after another with equality, and only the first match runs.
            // WP4R is served by the 4ButtonsWithVol controls that carry no suffix. The WP4R_EU
            // branch further down uses controls with the same prefix but ending in _WP4R_EU, so
            // resetting one type never alters the other's rows.
            if (mode == RemoteControlEnumType.WP4R)
            {
                // Only 0 to 3 have cases here. Any index of 4 or more, and any negative index,
                // reaches the default case, which changes no control.
                switch (buttonIndex)
                {
                    // Index 0 addresses the button1 row, so the control number in a name is always
                    // the index plus one. This offset holds in every case of every branch below.
                    case 0:
                        // The style is read by key from this control's own Resources dictionary on
                        // each assignment and cast to Style. The explicit cast throws if the entry
                        // under that key holds another type. Every reset control ends up sharing
                        // the same Style object, which WPF permits because a style is sealed once
                        // it is in use.
                        button_remote_4ButtonsWithVol_button1_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Enable buttons 1 to 4 are reset whatever zone model is configured. Every
                        // row of every set must therefore provide controls numbered 1 to 4.
                        button_remote_4ButtonsWithVol_button1_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The zone model is read from Application.Current.MainWindow cast to
                        // MainWindow, freshly on each call. A change to ZONEMIXMODEL therefore
                        // affects the very next reset without any refresh here. The cast throws if
                        // the main window is a different Window type.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            // Under ZONEMIX8 the row has four more enable buttons, 5 to 8, reset
                            // the same way. Under any other model these four are skipped and keep
                            // whatever style they had before this call.
                            button_remote_4ButtonsWithVol_button1_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button1_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button1_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button1_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // C# does not allow one case to run on into the next, so each case ends
                        // here. Exactly one row is reset per call.
                        break;
                    // Index 1 maps to the button2 row. The rows for indices 0, 2 and 3 are not
                    // touched by this call.
                    case 1:
                        // These are the same four unconditional assignments as for index 0, with
                        // button2 in every control name.
                        button_remote_4ButtonsWithVol_button2_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Each case carries its own copy of the zone-model test instead of sharing
                        // one at the top of the method. Editing one case therefore never changes
                        // how another case behaves.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {

                            // Worked count for (WP4R, 1) under ZONEMIX8: enable1 to enable4 above
                            // plus these four, eight Style assignments in all.
                            button_remote_4ButtonsWithVol_button2_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button2_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button2_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button2_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // Leaving here skips the remaining cases, so the button3 and button4 rows
                        // keep their current styles.
                        break;
                    // Index 2 maps to the button3 row of the unsuffixed 4ButtonsWithVol set.
                    case 2:
                        // No assignment here depends on another. Each one only replaces the Style
                        // of a single control, so their order does not affect the final look.
                        button_remote_4ButtonsWithVol_button3_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The upper four are reset only when the model equals ZONEMIX8 exactly.
                        // Every other value of the enum is treated as the four-zone case.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            // These four control names must exist as fields of this class.
                            // Removing one from the layout would stop this file from compiling
                            // rather than fail at run time.
                            button_remote_4ButtonsWithVol_button3_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button3_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button3_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button3_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // The index 2 row is done, and control returns to the caller with no
                        // further work.
                        break;
                    // Index 3 maps to button4, the last row this branch knows.
                    case 3:
                        // For (WP4R, 3) under a model other than ZONEMIX8, these four lines are
                        // the whole effect of the call.
                        button_remote_4ButtonsWithVol_button4_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The test reads the main window again, the same lookup the other cases
                        // make, so its outcome depends on the model at the moment of this call.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            // Controls 5 to 8 of the button4 row are set only on this path.
                            // Otherwise they keep their earlier appearance, whatever it was.
                            button_remote_4ButtonsWithVol_button4_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button4_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button4_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button4_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Reached by indices outside 0 to 3, such as (WP4R, 4) or (WP4R, -1). No
                    // control changes and nothing is thrown, so the caller gets no signal beyond
                    // the text written below.
                    default:
                        // The message joins a fixed label naming the 4buttonswithvol set with the
                        // rejected index turned into text. Console.WriteLine writes to standard
                        // output, which a windowed application may have nowhere to show.
                        Console.WriteLine("Helper_HideZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            else if (mode == RemoteControlEnumType.WP10)
            {
                // WP10 is the only type here with ten rows, so only its switch accepts 4 to 9. All
                // ten rows use the 10Buttons controls, which carry no suffix.
                switch (buttonIndex)
                {
                    // Index 0 maps to the button1 row of the 10Buttons set, with the same offset
                    // by one as in the four-button branches.
                    case 0:
                        // This is the same inactive style key used by the four-button remotes.
                        // Every branch in this method assigns this one key and no other.
                        button_remote_10Buttons_button1_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button1_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button1_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button1_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Ten-button rows follow the same zone rule as four-button rows: four
                        // enable controls always, and four more only for ZONEMIX8.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            // Reached only under ZONEMIX8. Example: (WP10, 0) then makes eight
                            // assignments, enable1 to enable8 of button1.
                            button_remote_10Buttons_button1_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button1_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button1_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button1_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // Only the button1 row of this set has changed; buttons 2 to 10 are left
                        // as they were.
                        break;
                    // Index 1 maps to the button2 row of the 10Buttons set.
                    case 1:
                        button_remote_10Buttons_button2_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button2_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button2_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button2_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // As in the WP4R branch, the main window is read again here rather than
                        // once per method.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button2_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button2_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button2_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button2_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // Ends the index 1 case; no other row of the ten is visited.
                        break;
                    // Index 2 maps to the button3 row.
                    case 2:
                        button_remote_10Buttons_button3_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button3_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button3_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button3_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // A model other than ZONEMIX8 skips the next four lines, so (WP10, 2) then
                        // makes exactly four assignments.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button3_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button3_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button3_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button3_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 3 maps to the button4 row, the last index that every handled type
                    // accepts.
                    case 3:
                        button_remote_10Buttons_button4_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button4_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button4_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button4_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Here too the upper four controls are tied to the ZONEMIX8 value alone,
                        // independent of which row is being reset.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button4_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button4_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button4_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button4_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 4 is the first index that only WP10 accepts. Passed with any other
                    // handled type, 4 lands in that type's default case and is only logged.
                    case 4:
                        // This is the button5 row, the row used in the (WP10, 4) example at the
                        // top of the method.
                        button_remote_10Buttons_button5_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button5_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button5_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button5_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // With ZONEMIX8 the (WP10, 4) call continues into the block below, for
                        // eight assignments in total.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button5_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button5_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button5_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button5_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 5 maps to the button6 row.
                    case 5:
                        button_remote_10Buttons_button6_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button6_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button6_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button6_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The same zone-model test is repeated for this row, so ZONEMIX8 again
                        // decides whether controls 5 to 8 of button6 change.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button6_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button6_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button6_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button6_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 6 maps to the button7 row.
                    case 6:
                        button_remote_10Buttons_button7_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button7_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button7_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button7_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Rows 7 to 10 exist only in this ten-button set, and each of them still
                        // carries both the lower and the upper group of enable controls.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button7_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button7_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button7_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button7_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 7 maps to the button8 row.
                    case 7:
                        button_remote_10Buttons_button8_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button8_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button8_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button8_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Under any model other than ZONEMIX8, this case stops after the four
                        // lines above it.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button8_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button8_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button8_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button8_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 8 maps to the button9 row.
                    case 8:
                        button_remote_10Buttons_button9_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button9_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button9_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button9_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Button9 follows the same rule as every other row: its upper four
                        // controls are reset only under ZONEMIX8.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button9_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button9_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button9_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button9_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 9 maps to button10, the highest row of the set. Index 10 is already
                    // out of range and reaches the default case.
                    case 9:
                        // Example: (WP10, 9) under a model other than ZONEMIX8 runs only these
                        // four assignments and the break.
                        button_remote_10Buttons_button10_enable1.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button10_enable2.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button10_enable3.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_10Buttons_button10_enable4.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // This is the last zone-model test in the WP10 branch.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_10Buttons_button10_enable5.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button10_enable6.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button10_enable7.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_10Buttons_button10_enable8.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Reached by 10 or more, or by any negative index, for the ten-button type. As
                    // in the other branches, nothing is reset and no exception is raised.
                    default:
                        // The label in this message names the 10buttons set, so the output shows
                        // which branch rejected the index.
                        Console.WriteLine("Helper_HideZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }


            //WP4R_EU
            else if (mode == RemoteControlEnumType.WP4R_EU)
            {
                // WP4R_EU accepts 0 to 3 like WP4R, but every name it touches ends in _WP4R_EU, so
                // it acts on its own copy of the rows.
                switch (buttonIndex)
                {
                    // Index 0 maps to button1 of the _WP4R_EU controls.
                    case 0:
                        // This row shares the 4ButtonsWithVol prefix with WP4R, but these are
                        // separate controls because of the suffix.
                        button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The zone-model rule for this type is the same as for WP4R.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // Only the WP4R_EU button1 row has changed; the unsuffixed WP4R button1
                        // row keeps its look.
                        break;
                    // Index 1 maps to the button2 row with the _WP4R_EU suffix.
                    case 1:
                        button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Example: (WP4R_EU, 1) under ZONEMIX8 makes eight assignments, four above
                        // and four below.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 2 maps to the button3 row.
                    case 2:
                        button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Any model other than ZONEMIX8 leaves enable5 to enable8 of this row as
                        // they were.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 3 maps to the button4 row, the last this type accepts.
                    case 3:
                        button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The upper group of this row changes only when the main window reports
                        // ZONEMIX8.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Reached by indices outside 0 to 3 for WP4R_EU, for example 4; no control is
                    // changed.
                    default:
                        // The label WP4R_EU in the text separates this miss from the same index
                        // rejected by the unsuffixed WP4R branch.
                        Console.WriteLine("Helper_HideZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            //WP4S
            else if (mode == RemoteControlEnumType.WP4S)
            {
                // WP4S uses the 4Buttons controls, without the WithVol part, each ending in _WP4S.
                // It accepts indices 0 to 3.
                switch (buttonIndex)
                {
                    // Index 0 maps to the button1 row of the _WP4S controls.
                    case 0:
                        // This row has a different prefix from the WP4R rows, so none of the
                        // earlier branches can affect it.
                        button_remote_4Buttons_button1_enable1_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The zone model applies to this layout exactly as it does to the
                        // 4ButtonsWithVol layouts.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button1_enable5_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable6_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable7_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable8_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        // One row reset; the other three WP4S rows are untouched.
                        break;
                    // Index 1 maps to the button2 row.
                    case 1:
                        button_remote_4Buttons_button2_enable1_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Under ZONEMIX8 this case makes eight assignments; otherwise it makes
                        // four.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button2_enable5_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable6_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable7_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable8_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 2 maps to the button3 row.
                    case 2:
                        button_remote_4Buttons_button3_enable1_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The test reads the main window at this moment, as in every other case.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button3_enable5_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable6_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable7_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable8_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 3 maps to the button4 row.
                    case 3:
                        button_remote_4Buttons_button4_enable1_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Enable controls 5 to 8 of this last row are reset only under ZONEMIX8.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button4_enable5_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable6_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable7_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable8_WP4S.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;

                    // Indices outside 0 to 3 for WP4S end here, with no style change.
                    default:
                        // The message carries the WP4S label and the rejected index.
                        Console.WriteLine("Helper_HideZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            //WP4S_EU
            else if (mode == RemoteControlEnumType.WP4S_EU)
            {
                // WP4S_EU mirrors WP4S on controls ending in _WP4S_EU, with the same index range
                // of 0 to 3 and the same ZONEMIX8 rule.
                switch (buttonIndex)
                {
                    // Index 0 maps to the button1 row of the _WP4S_EU controls.
                    case 0:
                        button_remote_4Buttons_button1_enable1_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Resetting this row leaves the matching _WP4S row as it was.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button1_enable5_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable6_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable7_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable8_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 1 maps to the button2 row.
                    case 1:
                        button_remote_4Buttons_button2_enable1_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Example: (WP4S_EU, 1) with any model other than ZONEMIX8 makes four
                        // assignments.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button2_enable5_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable6_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable7_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable8_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 2 maps to the button3 row.
                    case 2:
                        button_remote_4Buttons_button3_enable1_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The upper four controls of this row are reached only under ZONEMIX8.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button3_enable5_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable6_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable7_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable8_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 3 maps to the button4 row, the highest this type accepts.
                    case 3:
                        button_remote_4Buttons_button4_enable1_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The zone-model test is repeated one last time for this type.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button4_enable5_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable6_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable7_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable8_WP4S_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;

                    // Indices outside 0 to 3 for WP4S_EU are only reported, never clamped or
                    // redirected to another row.
                    default:
                        // The WP4S_EU label tells this message apart from the WP4S one for the
                        // same index.
                        Console.WriteLine("Helper_HideZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            //WP4M
            else if (mode == RemoteControlEnumType.WP4M)
            {
                // WP4M uses the 4Buttons layout with controls ending in _WP4M, indices 0 to 3.
                switch (buttonIndex)
                {
                    // Index 0 maps to the button1 row of the _WP4M controls.
                    case 0:
                        button_remote_4Buttons_button1_enable1_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The ZONEMIX8 rule here matches every other type in the method.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button1_enable5_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable6_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable7_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable8_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 1 maps to the button2 row.
                    case 1:
                        button_remote_4Buttons_button2_enable1_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Under ZONEMIX8 this row also has enable5 to enable8 reset.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button2_enable5_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable6_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable7_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable8_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 2 maps to the button3 row.
                    case 2:
                        button_remote_4Buttons_button3_enable1_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // A model other than ZONEMIX8 ends this case after the lower four
                        // controls.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button3_enable5_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable6_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable7_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable8_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 3 maps to the button4 row.
                    case 3:
                        button_remote_4Buttons_button4_enable1_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // This is the last zone-model test in the WP4M branch.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button4_enable5_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable6_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable7_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable8_WP4M.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;

                    // Indices outside 0 to 3 for WP4M only produce the line below.
                    default:
                        // The message text carries the WP4M label and the index.
                        Console.WriteLine("Helper_HideZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            //WP4M_EU
            else if (mode == RemoteControlEnumType.WP4M_EU)
            {
                // WP4M_EU is the last type handled here. It mirrors WP4M on controls ending in
                // _WP4M_EU, with indices 0 to 3.
                switch (buttonIndex)
                {
                    // Index 0 maps to the button1 row of the _WP4M_EU controls.
                    case 0:
                        button_remote_4Buttons_button1_enable1_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable2_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable3_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button1_enable4_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Resetting this row leaves the matching _WP4M row as it was.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button1_enable5_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable6_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable7_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button1_enable8_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 1 maps to the button2 row.
                    case 1:
                        button_remote_4Buttons_button2_enable1_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable2_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable3_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button2_enable4_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // Example: (WP4M_EU, 1) under ZONEMIX8 makes eight assignments.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button2_enable5_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable6_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable7_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button2_enable8_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 2 maps to the button3 row.
                    case 2:
                        button_remote_4Buttons_button3_enable1_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable2_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable3_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button3_enable4_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // The upper four controls of this row follow the same ZONEMIX8 rule as all
                        // the others.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button3_enable5_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable6_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable7_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button3_enable8_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;
                    // Index 3 maps to the button4 row.
                    case 3:
                        button_remote_4Buttons_button4_enable1_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable2_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable3_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        button_remote_4Buttons_button4_enable4_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        // This is the final zone-model test in the method.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            button_remote_4Buttons_button4_enable5_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable6_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable7_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                            button_remote_4Buttons_button4_enable8_WP4M_EU.Style = (Style)this.Resources["ButtonZoneEnableInactiveStyle"];
                        }
                        break;

                    // Indices outside 0 to 3 for WP4M_EU end here. After this branch, any other
                    // type value leaves the method without a message.
                    default:
                        // The WP4M_EU label and the rejected index are written to standard output,
                        // and the call then returns normally.
                        Console.WriteLine("Helper_HideZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

        }

        #endregion
    }
}
