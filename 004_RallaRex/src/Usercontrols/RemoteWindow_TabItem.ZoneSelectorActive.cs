/*
 * Turns the zone selector toggles shown for one remote button into a list of zero-based zone
 * indexes. The caller passes a remote type and a zero-based button index; the method picks the
 * block of controls for that remote type, then the case for that button, and asks
 * Helper_IsEnableButtonActive about each of that button's enable controls in zone order. Only the
 * first four zones are checked unless the main window's ZONEMIXMODEL is ZONEMIX8, when zones five
 * to eight are checked too. Four-button types accept indexes 0 to 3 and WP10 accepts 0 to 9; any
 * other index logs to the console and yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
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
        /// Returns the zones switched on for one button of one remote type, as zero-based indexes
        /// in ascending order, where index n stands for the control whose name ends in enable(n+1).
        /// Example: mode WP10, buttonIndex 3, with button4_enable2 and button4_enable5 active and
        /// ZONEMIX8 selected gives [1, 4]; with any other zone mix model the same toggles give [1],
        /// because enable5 is never asked. The result is a new list on every call, so callers may
        /// change it without touching this control. Nothing here writes to any control or field.
        /// </summary>
        private List<int> Helper_GetActiveZoneSelector(RemoteControlEnumType mode, int buttonIndex)
        {
            // Starts empty and is only ever added to, so every path that finds nothing, whether an
            // unmatched remote type, an out-of-range button index or a button with no active
            // toggles, returns this empty list rather than null.
            List<int> activeZones = new List<int>();

            // The mode checks are separate if statements, not else-if, so each of the seven
            // comparisons runs on every call; since the enum members are compared by value, only a
            // block whose member has the same value as mode runs. A mode that matches none of the
            // seven blocks falls through to the return with an empty list and, unlike a bad button
            // index, writes no log line.
            if (mode == RemoteControlEnumType.WP4R)
            {
                // The button index is zero-based, so case 0 is the first physical button; the
                // trailing comment on each case counts from one. For this remote type only cases 0
                // to 3 exist, matching the four button rows of enable controls named button1 to
                // button4.
                switch (buttonIndex)
                {
                    // Each toggle check is independent of the others, so any combination of zones
                    // can come back, from none to all eight. The order of the checks fixes the
                    // order of the result: zones are appended from lowest to highest, and callers
                    // that index into the list get zone order, not the order the user clicked.
                    case 0: // Knob press 1
                        // Helper_IsEnableButtonActive receives the control field by reference, so
                        // it works on the field itself rather than a copied reference; its answer
                        // alone decides whether the zone index is added. Zone index 0 is tied to
                        // the enable1 control of this button row.
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable1))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable2))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable3))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable4))
                            activeZones.Add(3); // Zone 4
                        // The zone mix model is read from the application's main window each time
                        // a case runs, so a change to ZONEMIXMODEL takes effect on the next call
                        // with no reset needed here. The cast requires
                        // Application.Current.MainWindow to be a MainWindow; any other window type
                        // makes the cast throw InvalidCastException before any upper zone is
                        // checked.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            // These four checks only happen under ZONEMIX8; for any other model
                            // the enable5 to enable8 controls are ignored even if they are set, so
                            // a stale toggle on a hidden upper zone can never leak into the result
                            // when fewer zones are in use.
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable5))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable6))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable7))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable8))
                                activeZones.Add(7); // Zone 8
                        }
                        // The break ends this button's case; without it C# would reject the
                        // switch, since case sections may not fall through into the next button's
                        // checks.
                        break;

                    // Same layout as the first button, but reads the controls named button2, so
                    // the second physical button of this remote type has its own independent set
                    // of zone toggles. Setting a zone here has no effect on what any other button
                    // returns.
                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable4))
                            activeZones.Add(3);
                        // The upper-zone gate is repeated per case rather than read once at the
                        // top of the method, so the main window lookup only happens when a valid
                        // button index was given; an out-of-range index reaches the default branch
                        // without touching the main window.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    // Reached for any buttonIndex outside 0 to 3 for this remote type, including
                    // negative values and indexes that would be valid on WP10. Nothing is added,
                    // so the caller gets an empty list and must tell a bad index apart from a
                    // button with no active zones only by the console output.
                    default:
                        // The message includes the rejected index so the log shows which value
                        // came in; Console.WriteLine writes to standard output, which a windowed
                        // WPF process may not show unless a console or listener is attached.
                        Console.WriteLine("Helper_GetActiveZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // WP4R_EU has the same four-button structure as WP4R but reads a separate set of
            // controls ending in _WP4R_EU, so toggles on the two variants do not share state and
            // setting a zone on one does not affect the other.
            if (mode == RemoteControlEnumType.WP4R_EU)
            {
                // Valid indexes are again 0 to 3; anything else lands in the default branch below
                // and returns an empty list after logging.
                switch (buttonIndex)
                {
                    // Zone indexes 0 to 3 come from the enable1 to enable4 controls of the first
                    // button row for this variant, added in ascending order only when the helper
                    // reports them active.
                    case 0: // Knob press 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU))
                            activeZones.Add(3); // Zone 4
                        // As in the other blocks, the four upper zones for this variant are only
                        // considered when the main window reports ZONEMIX8, giving at most four
                        // entries otherwise and at most eight with it.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU))
                                activeZones.Add(7); // Zone 8
                        }
                        break;
                    // The second button of this variant reads the button2 controls with the
                    // _WP4R_EU suffix; the checks and the upper-zone gate follow the same order as
                    // for the first button, so the result is still sorted by zone.
                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU))
                                activeZones.Add(7);
                        }
                        break;
                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU))
                                activeZones.Add(7);
                        }
                        break;
                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU))
                                activeZones.Add(7);
                        }
                        break;
                    // Any index other than 0 to 3 for this variant adds nothing and logs the
                    // rejected value, leaving the list empty for the return below.
                    default:
                        Console.WriteLine("Helper_GetActiveZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // WP10 is the only remote type here with more than four buttons, and reads the
            // controls named with 10Buttons and no suffix. Its cases run from 0 to 9, one per
            // button row button1 to button10, each with the same eight enable controls and the
            // same ZONEMIX8 gate.
            if (mode == RemoteControlEnumType.WP10)
            {
                // Because this switch covers ten cases, an index of 4 to 9 is valid here but would
                // be rejected by every four-button block; callers must pass an index that fits the
                // remote type they name.
                switch (buttonIndex)
                {
                    // The first WP10 button checks enable1 to enable4 first and adds zone indexes
                    // 0 to 3 for those that are active; the upper four follow only under ZONEMIX8.
                    case 0: // Knob press 1
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable1))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable2))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable3))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable4))
                            activeZones.Add(3); // Zone 4
                        // Like every other case, the upper zones for this WP10 button depend on
                        // the current zone mix model, read fresh from the main window; with
                        // ZONEMIX8 the list can hold up to eight indexes, otherwise at most four.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable5))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable6))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable7))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button1_enable8))
                                activeZones.Add(7); // Zone 8
                        }
                        break;

                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button2_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button3_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button4_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    // Index 4 is the fifth button row and exists only for WP10; the same index
                    // passed with a four-button remote type hits that type's default branch
                    // instead of reading any button5 control.
                    case 4: // Knob press 5
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button5_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 5: // Knob press 6
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button6_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 6: // Knob press 7
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button7_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 7: // Knob press 8
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button8_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    case 8: // Knob press 9
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button9_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    // Index 9 is the last valid WP10 button and reads the button10 controls; an
                    // index of 10 or more falls through to the default branch below.
                    case 9: // Knob press 10
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable1))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable2))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable3))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable4))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable5))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable6))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable7))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_10Buttons_button10_enable8))
                                activeZones.Add(7);
                        }
                        break;

                    // Reached for any WP10 index outside 0 to 9, including negatives; it logs the
                    // value and adds nothing, so the caller receives an empty list.
                    default:
                        Console.WriteLine("Helper_GetActiveZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // WP4S uses the four-button controls ending in _WP4S, separate from the WP4R controls;
            // valid indexes are 0 to 3 and the zone checks follow the same order as the other
            // blocks.
            if (mode == RemoteControlEnumType.WP4S)
            {
                // The switch for this type has cases 0 to 3 only; other values go to the default
                // branch and leave the list empty.
                switch (buttonIndex)
                {
                    // For the first WP4S button, each of enable1 to enable4 adds zone indexes 0 to
                    // 3 when the helper reports it active; for example, only enable3 active gives
                    // [2].
                    case 0: // Knob press 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable1_WP4S))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable2_WP4S))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable3_WP4S))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable4_WP4S))
                            activeZones.Add(3); // Zone 4
                        // With ZONEMIX8 the same first button can also add indexes 4 to 7;
                        // continuing the example, enable3 and enable8 active give [2, 7], while
                        // under any other model they give just [2].
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable5_WP4S))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable6_WP4S))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable7_WP4S))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable8_WP4S))
                                activeZones.Add(7); // Zone 8
                        }
                        break;

                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable1_WP4S))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable2_WP4S))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable3_WP4S))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable4_WP4S))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable5_WP4S))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable6_WP4S))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable7_WP4S))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable8_WP4S))
                                activeZones.Add(7);
                        }
                        break;

                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable1_WP4S))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable2_WP4S))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable3_WP4S))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable4_WP4S))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable5_WP4S))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable6_WP4S))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable7_WP4S))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable8_WP4S))
                                activeZones.Add(7);
                        }
                        break;

                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable1_WP4S))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable2_WP4S))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable3_WP4S))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable4_WP4S))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable5_WP4S))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable6_WP4S))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable7_WP4S))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable8_WP4S))
                                activeZones.Add(7);
                        }
                        break;
                    // Any WP4S index outside 0 to 3 ends here; the log line reports the value
                    // passed in, nothing is added and the method returns an empty list.
                    default:
                        Console.WriteLine("Helper_GetActiveZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // WP4S_EU mirrors WP4S but reads its own controls ending in _WP4S_EU, so each of the
            // two variants keeps separate zone toggles for each of its four buttons.
            if (mode == RemoteControlEnumType.WP4S_EU)
            {
                // Valid indexes are 0 to 3 for this variant as well; other values are logged in
                // the default branch and return an empty list.
                switch (buttonIndex)
                {
                    // For the first WP4S_EU button, zone indexes 0 to 3 are added in order for
                    // each active enable1 to enable4 control.
                    case 0: // Knob press 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable1_WP4S_EU))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable2_WP4S_EU))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable3_WP4S_EU))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable4_WP4S_EU))
                            activeZones.Add(3); // Zone 4
                        // The upper zones for this button are only checked when ZONEMIX8 is set on
                        // the main window, so the same toggles can give a shorter list under
                        // another zone mix model.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable5_WP4S_EU))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable6_WP4S_EU))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable7_WP4S_EU))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable8_WP4S_EU))
                                activeZones.Add(7); // Zone 8
                        }
                        break;

                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable1_WP4S_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable2_WP4S_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable3_WP4S_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable4_WP4S_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable5_WP4S_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable6_WP4S_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable7_WP4S_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable8_WP4S_EU))
                                activeZones.Add(7);
                        }
                        break;

                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable1_WP4S_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable2_WP4S_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable3_WP4S_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable4_WP4S_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable5_WP4S_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable6_WP4S_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable7_WP4S_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable8_WP4S_EU))
                                activeZones.Add(7);
                        }
                        break;

                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable1_WP4S_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable2_WP4S_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable3_WP4S_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable4_WP4S_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable5_WP4S_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable6_WP4S_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable7_WP4S_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable8_WP4S_EU))
                                activeZones.Add(7);
                        }
                        break;
                    // An index outside 0 to 3 for WP4S_EU writes the rejected value to the console
                    // and contributes no zones.
                    default:
                        Console.WriteLine("Helper_GetActiveZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // WP4M reads its own four-button controls ending in _WP4M; its structure matches the
            // WP4S block, with four button cases and up to eight zone checks per case.
            if (mode == RemoteControlEnumType.WP4M)
            {
                // Cases 0 to 3 cover the four WP4M buttons; any other value goes to the default
                // branch and leaves the list empty.
                switch (buttonIndex)
                {
                    // The first WP4M button adds indexes 0 to 3 for its active enable1 to enable4
                    // controls; with none active and no upper zones, the result is an empty list,
                    // the same as for an invalid index but without any log line.
                    case 0: // Knob press 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable1_WP4M))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable2_WP4M))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable3_WP4M))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable4_WP4M))
                            activeZones.Add(3); // Zone 4
                        // ZONEMIX8 extends this button's check to enable5 to enable8, adding
                        // indexes 4 to 7 after the lower zones so the list stays sorted.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable5_WP4M))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable6_WP4M))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable7_WP4M))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable8_WP4M))
                                activeZones.Add(7); // Zone 8
                        }
                        break;

                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable1_WP4M))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable2_WP4M))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable3_WP4M))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable4_WP4M))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable5_WP4M))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable6_WP4M))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable7_WP4M))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable8_WP4M))
                                activeZones.Add(7);
                        }
                        break;

                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable1_WP4M))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable2_WP4M))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable3_WP4M))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable4_WP4M))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable5_WP4M))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable6_WP4M))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable7_WP4M))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable8_WP4M))
                                activeZones.Add(7);
                        }
                        break;

                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable1_WP4M))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable2_WP4M))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable3_WP4M))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable4_WP4M))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable5_WP4M))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable6_WP4M))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable7_WP4M))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable8_WP4M))
                                activeZones.Add(7);
                        }
                        break;
                    // Any WP4M index outside 0 to 3 ends here, logging the value and adding
                    // nothing.
                    default:
                        Console.WriteLine("Helper_GetActiveZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // WP4M_EU is the last remote type checked and reads controls ending in _WP4M_EU, kept
            // apart from the WP4M controls so the two variants hold separate zone settings.
            if (mode == RemoteControlEnumType.WP4M_EU)
            {
                // As with the other four-button types, only indexes 0 to 3 are handled; other
                // values go to the default branch.
                switch (buttonIndex)
                {
                    // The first WP4M_EU button adds zone indexes 0 to 3 for each active enable1 to
                    // enable4 control, in ascending order.
                    case 0: // Knob press 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable1_WP4M_EU))
                            activeZones.Add(0); // Zone 1
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable2_WP4M_EU))
                            activeZones.Add(1); // Zone 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable3_WP4M_EU))
                            activeZones.Add(2); // Zone 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable4_WP4M_EU))
                            activeZones.Add(3); // Zone 4
                        // Upper zones 4 to 7 for this button are only added under ZONEMIX8; under
                        // any other zone mix model the list for this button has at most four
                        // entries.
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable5_WP4M_EU))
                                activeZones.Add(4); // Zone 5
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable6_WP4M_EU))
                                activeZones.Add(5); // Zone 6
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable7_WP4M_EU))
                                activeZones.Add(6); // Zone 7
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button1_enable8_WP4M_EU))
                                activeZones.Add(7); // Zone 8
                        }
                        break;

                    case 1: // Knob press 2
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable1_WP4M_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable2_WP4M_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable3_WP4M_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable4_WP4M_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable5_WP4M_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable6_WP4M_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable7_WP4M_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button2_enable8_WP4M_EU))
                                activeZones.Add(7);
                        }
                        break;

                    case 2: // Knob press 3
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable1_WP4M_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable2_WP4M_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable3_WP4M_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable4_WP4M_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable5_WP4M_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable6_WP4M_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable7_WP4M_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button3_enable8_WP4M_EU))
                                activeZones.Add(7);
                        }
                        break;

                    case 3: // Knob press 4
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable1_WP4M_EU))
                            activeZones.Add(0);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable2_WP4M_EU))
                            activeZones.Add(1);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable3_WP4M_EU))
                            activeZones.Add(2);
                        if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable4_WP4M_EU))
                            activeZones.Add(3);
                        if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable5_WP4M_EU))
                                activeZones.Add(4);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable6_WP4M_EU))
                                activeZones.Add(5);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable7_WP4M_EU))
                                activeZones.Add(6);
                            if (Helper_IsEnableButtonActive(ref button_remote_4Buttons_button4_enable8_WP4M_EU))
                                activeZones.Add(7);
                        }
                        break;
                    // An index outside 0 to 3 for WP4M_EU logs the rejected value and adds nothing
                    // to the list.
                    default:
                        Console.WriteLine("Helper_GetActiveZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            // Returns whatever the single matching block collected, or an empty list when no block
            // matched or the button index was rejected; with distinct enum values each zone index
            // appears at most once and in ascending order.
            return activeZones;
        }
    }
}
