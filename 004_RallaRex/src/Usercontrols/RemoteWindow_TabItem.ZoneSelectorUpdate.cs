/*
 * Marks zone-enable buttons on a remote control layout from a list of zone numbers, for one button
 * of one remote mode. The single method walks the list once. For each entry it picks a mode
 * branch, then a button row by buttonIndex, then the control whose suffix is the zone number plus
 * one, and hands that control to Helper_SetZoneEnableButtonActiveInactive with true. Zones 0 to 3
 * are always applied, while zones 4 to 7 are applied only when the main window's ZONEMIXMODEL is
 * ZONEMIX8. Controls not named by the list are never passed to the helper here, so they keep their
 * current state. The method reads Application.Current.MainWindow and WPF controls, so it has to
 * run on the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using RallaRex.Repository;
using System.Diagnostics;
using System.Timers;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using System.Security.Policy;
using System.Windows.Media.TextFormatting;
using OxyPlot.Legends;
using System.ComponentModel.Design;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {

        /// <summary>
        /// Takes the remote mode, a zero-based button index and a list of zone numbers. The mode
        /// picks the control set: WP4R, WP10, WP4S, WP4S_EU, WP4M, WP4M_EU or WP4R_EU. Any other
        /// mode matches no branch, so the call changes nothing and prints nothing. buttonIndex b
        /// selects the controls named button(b+1), and zone value v selects enable(v+1). Example:
        /// mode WP4S, buttonIndex 1 and valueArray [2] reach
        /// button_remote_4Buttons_button2_enable3_WP4S.
        /// </summary>
        private void Helper_UpdateZoneSelector(RemoteControlEnumType mode, int buttonIndex, List<int> valueArray)
        {

            // Each list entry is handled on its own, in order. A null valueArray throws at the
            // Count read. An empty list runs no iteration, so even an unknown buttonIndex prints
            // no console message. A duplicate entry passes the same control with true again. Every
            // continue below, including those written inside a switch, applies to this loop and
            // moves on to the next entry.
            for (int i = 0; i < valueArray.Count; i++)
            {

                // WP4R uses the 4ButtonsWithVol controls with no suffix; WP4R_EU, tested last,
                // uses the same names with a _WP4R_EU suffix. The mode tests run one after
                // another, and a matching branch always finishes the entry, so at most one branch
                // runs per value.
                if (mode == RemoteControlEnumType.WP4R)
                {

                    // Valid indexes for this layout are 0 to 3, mapping 0 to button1 and 3 to
                    // button4; any other index goes to default.
                    switch (buttonIndex)
                    {
                        // First button. Values 0 to 3 map to enable1 to enable4. The tests are
                        // separate ifs, but a value can equal only one constant, so at most one
                        // control is passed per entry.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable4, true); }

                            // The zone-mix model is read from the main window for every entry that
                            // gets this far. The cast throws InvalidCastException if the main
                            // window is not a MainWindow. A null main window passes the cast but
                            // throws on the property read. Unless the model is ZONEMIX8, the entry
                            // ends here.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                // Leaves the switch and ends this entry, so the checks for values
                                // 4 to 7 are skipped. Example: valueArray [1, 6] with a model
                                // other than ZONEMIX8 marks only enable2, because 6 is dropped
                                // here.
                                continue;
                            }

                            // Upper zones, reached only with ZONEMIX8: value 4 maps to enable5 and
                            // value 7 to enable8. A value above 7 or below 0 matches neither group
                            // and touches no control.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable8, true); }

                            // Reached only under ZONEMIX8. Leaving the switch here lands on the
                            // continue after it, so both routes end the entry the same way.
                            break;

                        // Second button, using the button2 controls; for example, value 3 reaches
                        // button_remote_4ButtonsWithVol_button2_enable4.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable4, true); }

                            // Same ZONEMIX8 check as for the first button; otherwise values 4 to 7
                            // for button2 are dropped.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }

                            // With ZONEMIX8, value 5 here reaches button2_enable6.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable8, true); }

                            break;

                        // Third button, button3 controls; value 0 reaches button3_enable1.
                        case 2:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable4, true); }

                            // The model is checked again here rather than once before the loop, so
                            // each entry uses the value current at that moment.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }

                            // Upper four zones of button3, values 4 to 7 to enable5 to enable8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable8, true); }

                            break;
                        // Fourth and last valid button for this layout; an index of 4 or more goes
                        // to default.
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable4, true); }

                            // Values 4 to 7 for button4 pass this check only under ZONEMIX8.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }

                            // With ZONEMIX8, value 7 reaches button4_enable8, the highest zone
                            // control in this set.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable8, true); }

                            // Ends the last valid case; control moves to the continue after the
                            // switch.
                            break;

                        // An index outside 0 to 3 writes a console line naming this layout and the
                        // index. It is printed once per list entry, so three values give three
                        // identical lines, and no control changes.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector 4Buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;

                    }

                    // Ends the entry here so the later mode tests are not evaluated for it; the
                    // modes are exclusive, so this only saves work.
                    continue;

                }




                // WP10 uses the 10Buttons control set, which has ten buttons instead of four, so
                // buttonIndex ranges from 0 to 9.
                if (mode == RemoteControlEnumType.WP10)
                {


                    // buttonIndex b maps to button(b+1), so 9 reaches button10. Only an index
                    // outside 0 to 9 goes to default.
                    switch (buttonIndex)
                    {
                        // First of ten buttons. Example: valueArray [0, 5, 9] without ZONEMIX8
                        // marks button1_enable1 only. The 5 ends at the model check, and the 9
                        // matches no test in either group.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable4, true); }

                            // The same gate applies to every WP10 button, so a four-zone model
                            // never gets past enable4 on any of the ten rows.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // With ZONEMIX8, the example list [0, 5, 9] also marks
                            // button1_enable6, while 9 still matches nothing.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button1_enable8, true); }



                            break;

                        // Second button of the ten-button layout, button2 controls; value 2
                        // reaches button2_enable3.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable4, true); }

                            // ZONEMIX8 check for button2; any other model ends the entry before
                            // the upper group.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Values 4 to 7 reach button2_enable5 to button2_enable8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button2_enable8, true); }


                            break;


                        // Third button; value 1 reaches button3_enable2.
                        case 2:

                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable4, true); }

                            // Values below 4 have already been handled by this point, so this
                            // check only decides whether 4 to 7 are looked at.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // With ZONEMIX8, value 6 reaches button3_enable7.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button3_enable8, true); }

                            break;
                        // Fourth button of ten, button4 controls, same zone mapping of v to
                        // enable(v+1).
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable4, true); }

                            // ZONEMIX8 check for button4.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button4; value 4 reaches button4_enable5.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button4_enable8, true); }

                            break;
                        // Fifth button (index 4). In this mode, index 4 is valid, whereas the
                        // four-button modes send it to default.
                        case 4:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable4, true); }

                            // ZONEMIX8 check for button5; any other model drops values 4 to 7.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 7 reaches button5_enable8 under ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button5_enable8, true); }

                            break;
                        // Sixth button, index 5 to button6; value 3 reaches button6_enable4.
                        case 5:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable4, true); }

                            // Same per-entry model check for button6.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper four zones of button6.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button6_enable8, true); }

                            break;
                        // Seventh button, index 6 to button7.
                        case 6:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable4, true); }

                            // ZONEMIX8 check for button7.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // With ZONEMIX8, value 5 reaches button7_enable6.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button7_enable8, true); }

                            break;
                        // Eighth button, index 7 to button8; value 0 reaches button8_enable1.
                        case 7:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable4, true); }

                            // ZONEMIX8 check for button8.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button8, enable5 to enable8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button8_enable8, true); }

                            break;
                        // Ninth button, index 8 to button9.
                        case 8:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable4, true); }

                            // ZONEMIX8 check for button9.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 6 reaches button9_enable7 under ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button9_enable8, true); }

                            break;
                        // Tenth and last button, index 9 to button10, the highest index this mode
                        // accepts.
                        case 9:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable1, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable2, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable3, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable4, true); }

                            // ZONEMIX8 check for button10.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 7 reaches button10_enable8, the last control of the ten-button
                            // set.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable5, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable6, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable7, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_10Buttons_button10_enable8, true); }

                            // Ends the last valid WP10 case.
                            break;

                        // An index outside 0 to 9 prints a message tagged with this layout, once
                        // per list entry, and changes nothing.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;


                    }





                    // Finishes the entry for WP10 so the remaining mode tests are skipped.
                    continue;

                }




                // WP4S uses the 4Buttons controls with a _WP4S suffix, four buttons with eight
                // zone controls each.
                if (mode == RemoteControlEnumType.WP4S)
                {


                    // Valid indexes are 0 to 3; 4 and above go to default, even though WP10
                    // accepts them.
                    switch (buttonIndex)
                    {
                        // First button; value 2 reaches
                        // button_remote_4Buttons_button1_enable3_WP4S.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable1_WP4S, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable2_WP4S, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable3_WP4S, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable4_WP4S, true); }

                            // Same ZONEMIX8 check as in the other modes. Without ZONEMIX8, a value
                            // of 4 to 7 ends the entry with no change.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones: value 4 reaches button1_enable5_WP4S.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable5_WP4S, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable6_WP4S, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable7_WP4S, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable8_WP4S, true); }

                            break;

                        // Second button, button2 controls with the _WP4S suffix.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable1_WP4S, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable2_WP4S, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable3_WP4S, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable4_WP4S, true); }

                            // ZONEMIX8 check for button2.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 7 reaches button2_enable8_WP4S under ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable5_WP4S, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable6_WP4S, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable7_WP4S, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable8_WP4S, true); }

                            break;


                        // Third button; value 0 reaches button3_enable1_WP4S.
                        case 2:

                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable1_WP4S, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable2_WP4S, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable3_WP4S, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable4_WP4S, true); }

                            // ZONEMIX8 check for button3.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper four zones of button3.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable5_WP4S, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable6_WP4S, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable7_WP4S, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable8_WP4S, true); }

                            break;
                        // Fourth button, the last valid one in this mode.
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable1_WP4S, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable2_WP4S, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable3_WP4S, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable4_WP4S, true); }

                            // ZONEMIX8 check for button4.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 5 reaches button4_enable6_WP4S with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable5_WP4S, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable6_WP4S, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable7_WP4S, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable8_WP4S, true); }

                            break;

                        // An index outside 0 to 3 prints a message tagged WP4S for each list entry
                        // and touches no control.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;

                    }

                    // Ends the entry after the WP4S branch.
                    continue;
                }




                // WP4S_EU has its own control set with the _WP4S_EU suffix, so marking zones here
                // does not affect the WP4S controls.
                if (mode == RemoteControlEnumType.WP4S_EU)
                {


                    // Valid indexes are 0 to 3, as in WP4S.
                    switch (buttonIndex)
                    {
                        // First button; value 1 reaches button1_enable2_WP4S_EU.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable1_WP4S_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable2_WP4S_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable3_WP4S_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable4_WP4S_EU, true); }

                            // ZONEMIX8 check; any other model ends the entry before the upper
                            // zones.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button1, values 4 to 7.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable5_WP4S_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable6_WP4S_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable7_WP4S_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable8_WP4S_EU, true); }

                            break;

                        // Second button, button2 controls with the _WP4S_EU suffix.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable1_WP4S_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable2_WP4S_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable3_WP4S_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable4_WP4S_EU, true); }

                            // ZONEMIX8 check for button2.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 6 reaches button2_enable7_WP4S_EU under ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable5_WP4S_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable6_WP4S_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable7_WP4S_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable8_WP4S_EU, true); }

                            break;


                        // Third button; value 3 reaches button3_enable4_WP4S_EU.
                        case 2:

                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable1_WP4S_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable2_WP4S_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable3_WP4S_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable4_WP4S_EU, true); }

                            // ZONEMIX8 check for button3.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button3.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable5_WP4S_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable6_WP4S_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable7_WP4S_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable8_WP4S_EU, true); }

                            break;
                        // Fourth button, the last valid index here.
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable1_WP4S_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable2_WP4S_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable3_WP4S_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable4_WP4S_EU, true); }

                            // ZONEMIX8 check for button4.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 4 reaches button4_enable5_WP4S_EU with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable5_WP4S_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable6_WP4S_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable7_WP4S_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable8_WP4S_EU, true); }

                            break;

                        // Prints an unknown-index message tagged WP4S_EU once per entry.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;

                    }

                    // Ends the entry after the WP4S_EU branch.
                    continue;


                }



                // WP4M uses the 4Buttons controls with the _WP4M suffix and the same mapping of
                // zone v to enable(v+1).
                if (mode == RemoteControlEnumType.WP4M)
                {


                    // Valid indexes are 0 to 3.
                    switch (buttonIndex)
                    {
                        // First button; value 0 reaches button1_enable1_WP4M.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable1_WP4M, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable2_WP4M, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable3_WP4M, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable4_WP4M, true); }

                            // ZONEMIX8 check; values 4 to 7 need ZONEMIX8.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button1.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable5_WP4M, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable6_WP4M, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable7_WP4M, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable8_WP4M, true); }

                            break;

                        // Second button, button2 controls with the _WP4M suffix.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable1_WP4M, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable2_WP4M, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable3_WP4M, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable4_WP4M, true); }

                            // ZONEMIX8 check for button2.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 5 reaches button2_enable6_WP4M with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable5_WP4M, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable6_WP4M, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable7_WP4M, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable8_WP4M, true); }

                            break;


                        // Third button; value 2 reaches button3_enable3_WP4M.
                        case 2:

                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable1_WP4M, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable2_WP4M, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable3_WP4M, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable4_WP4M, true); }

                            // ZONEMIX8 check for button3.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button3.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable5_WP4M, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable6_WP4M, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable7_WP4M, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable8_WP4M, true); }

                            break;
                        // Fourth and last valid button of WP4M.
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable1_WP4M, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable2_WP4M, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable3_WP4M, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable4_WP4M, true); }

                            // ZONEMIX8 check for button4.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 7 reaches button4_enable8_WP4M with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable5_WP4M, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable6_WP4M, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable7_WP4M, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable8_WP4M, true); }

                            break;

                        // Prints an unknown-index message tagged WP4M once per entry.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;

                    }

                    // Ends the entry after the WP4M branch.
                    continue;

                }


                // WP4M_EU has a separate control set with the _WP4M_EU suffix.
                if (mode == RemoteControlEnumType.WP4M_EU)
                {


                    // Valid indexes are 0 to 3.
                    switch (buttonIndex)
                    {
                        // First button; value 3 reaches button1_enable4_WP4M_EU.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable1_WP4M_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable2_WP4M_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable3_WP4M_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable4_WP4M_EU, true); }

                            // ZONEMIX8 check for button1.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button1.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable5_WP4M_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable6_WP4M_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable7_WP4M_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button1_enable8_WP4M_EU, true); }

                            break;

                        // Second button, button2 controls with the _WP4M_EU suffix.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable1_WP4M_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable2_WP4M_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable3_WP4M_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable4_WP4M_EU, true); }

                            // ZONEMIX8 check for button2.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 4 reaches button2_enable5_WP4M_EU with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable5_WP4M_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable6_WP4M_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable7_WP4M_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button2_enable8_WP4M_EU, true); }

                            break;


                        // Third button; value 1 reaches button3_enable2_WP4M_EU.
                        case 2:

                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable1_WP4M_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable2_WP4M_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable3_WP4M_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable4_WP4M_EU, true); }

                            // ZONEMIX8 check for button3.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button3.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable5_WP4M_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable6_WP4M_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable7_WP4M_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button3_enable8_WP4M_EU, true); }

                            break;
                        // Fourth and last valid button of WP4M_EU.
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable1_WP4M_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable2_WP4M_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable3_WP4M_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable4_WP4M_EU, true); }

                            // ZONEMIX8 check for button4.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 6 reaches button4_enable7_WP4M_EU with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable5_WP4M_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable6_WP4M_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable7_WP4M_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4Buttons_button4_enable8_WP4M_EU, true); }

                            break;

                        // Prints an unknown-index message tagged WP4M_EU once per entry.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;

                    }

                    // Ends the entry after the WP4M_EU branch.
                    continue;
                }


                // Last mode tested. It uses the 4ButtonsWithVol names like WP4R, with the _WP4R_EU
                // suffix. Because nothing follows it inside the loop, the branch needs no closing
                // continue.
                if (mode == RemoteControlEnumType.WP4R_EU)
                {

                    // Valid indexes are 0 to 3.
                    switch (buttonIndex)
                    {

                        // First button; value 2 reaches
                        // button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.
                        case 0:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU, true); }

                            // ZONEMIX8 check. The continue here still skips the rest of the entry,
                            // which for this last branch means only the upper zone tests.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button1 under ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU, true); }

                            break;

                        // Second button, button2 controls with the _WP4R_EU suffix.
                        case 1:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU, true); }

                            // ZONEMIX8 check for button2.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 7 reaches button2_enable8_WP4R_EU with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU, true); }

                            break;


                        // Third button; value 0 reaches button3_enable1_WP4R_EU.
                        case 2:

                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU, true); }

                            // ZONEMIX8 check for button3.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Upper zones of button3.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU, true); }

                            break;
                        // Fourth and last valid button of WP4R_EU.
                        case 3:
                            if (valueArray[i] == 0) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU, true); }
                            if (valueArray[i] == 1) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU, true); }
                            if (valueArray[i] == 2) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU, true); }
                            if (valueArray[i] == 3) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU, true); }

                            // ZONEMIX8 check for button4.
                            if ((((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL != RepoConfig.ZoneMixModelEnum.ZONEMIX8))
                            {
                                continue;
                            }


                            // Value 5 reaches button4_enable6_WP4R_EU with ZONEMIX8.
                            if (valueArray[i] == 4) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU, true); }
                            if (valueArray[i] == 5) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU, true); }
                            if (valueArray[i] == 6) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU, true); }
                            if (valueArray[i] == 7) { Helper_SetZoneEnableButtonActiveInactive(ref button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU, true); }

                            // After this, control falls to the end of the loop body, which has the
                            // same effect as continue.
                            break;

                        // Prints an unknown-index message tagged WP4R_EU once per entry; the loop
                        // then goes on to the next value.
                        default:
                            Console.WriteLine("Helper_UpdateZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                            break;
                    }


                }


            }




        }



    }
}
