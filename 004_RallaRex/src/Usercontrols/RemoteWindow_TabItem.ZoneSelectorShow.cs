/*
 * Reveals the zone selector for one button of the remote layout chosen by mode, by setting named
 * WPF elements of this user control to Visibility.Visible. An outer switch picks one of seven
 * remote types and with it a family of elements. An inner switch maps the zero-based buttonIndex
 * onto the controls whose names carry buttonIndex + 1. Every matched case reveals one grid and
 * enable buttons 1 to 4, plus enable buttons 5 to 8 when the main window's ZONEMIXMODEL equals
 * ZONEMIX8. No branch hides anything: a bad index goes to Helper_HideAllZoneSelector and a console
 * line, and an unlisted mode changes nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaktionslogik für RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Turns on one grid and four or eight enable buttons for the given mode and zero-based
        /// buttonIndex. It returns nothing; its only effect is on the Visibility property of
        /// elements declared in the XAML half of this partial class. Accepted indexes are 0 to 3
        /// for the six four-button types and 0 to 9 for WP10. No branch collapses an element, so
        /// moving the selector from one button to another leaves the earlier one shown unless the
        /// caller clears it first. It touches WPF elements and Application.Current.MainWindow, so
        /// it has to run on the UI thread that owns them.
        /// </summary>
        private void Helper_ShowZoneSelector(RemoteControlEnumType mode, int buttonIndex)
        {
            // The outer switch has no default section. A mode value outside the seven listed cases
            // (WP4R, WP10, WP4S, WP4S_EU, WP4M, WP4M_EU, WP4R_EU) falls straight out of the
            // method: no element becomes visible, Helper_HideAllZoneSelector is not called and
            // nothing is written to the console. A new remote type therefore needs its own case
            // here, or its selector never appears and there is no trace of why.
            switch (mode)
            {
                // WP4R drives the 4ButtonsWithVol element family, with no suffix on the names.
                // WP4R_EU further down uses the same family name with a _WP4R_EU suffix, so the
                // two are separate sets of controls and revealing one leaves the other untouched.
                // Four button positions exist here, reached by indexes 0 to 3.
                case RemoteControlEnumType.WP4R:
                    // buttonIndex is zero-based while the control names count from 1, so the
                    // element set touched is always button(buttonIndex + 1). A caller passing a
                    // one-based number would reveal the selector of the next button, and passing 4
                    // would end in the default branch.
                    switch (buttonIndex)
                    {

                        // Index 0 maps to button1. Traced with ZONEMIX8 active,
                        // grid_remote_4ButtonsWithVol_button1 and its enable1 to enable8 become
                        // visible, nine elements in all. With any other zone-mix model only the
                        // grid and enable1 to enable4 change, five elements.
                        case 0:
                            // The grid is set before its buttons, and these five assignments all
                            // run before the main window is inspected below. They therefore take
                            // effect even when that inspection throws, leaving the first four
                            // enable buttons shown either way.
                            grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable1.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable2.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable3.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable4.Visibility = Visibility.Visible;
                            // The zone-mix model is read from the application's main window on
                            // every call rather than cached, so a change to ZONEMIXMODEL counts
                            // the next time a selector is revealed. The explicit cast throws
                            // InvalidCastException if the main window is some other Window type.
                            // If MainWindow is null, the cast yields null and reading ZONEMIXMODEL
                            // throws NullReferenceException. Only the exact value ZONEMIX8 unlocks
                            // the extra buttons; every other enum value keeps the selector at
                            // four.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                // Enable buttons 5 to 8 are only ever made visible here, never
                                // hidden. If they were shown under ZONEMIX8 and the model later
                                // changes, this method by itself does not take them away again.
                                button_remote_4ButtonsWithVol_button1_enable5.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable6.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable7.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable8.Visibility = Visibility.Visible;
                            }
                            // Leaving the inner switch here also skips the default branch, so a
                            // valid index never calls Helper_HideAllZoneSelector. Whatever another
                            // button's selector showed before stays as it was, as far as this
                            // method is concerned.
                            break;
                        // Index 1 maps to button2. It follows the same five-or-nine element
                        // pattern as index 0, with the button number in every name raised by one.
                        case 1:
                            grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable1.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable2.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable3.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable4.Visibility = Visibility.Visible;
                            // Each case repeats its own main-window lookup, so the choice between
                            // four and eight enable buttons is made separately per case. Editing
                            // the condition in one case leaves every other case on the old rule.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button2_enable5.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable6.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable7.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 2 reveals the button3 grid and its enable buttons. With ZONEMIX8
                        // that is nine elements: the grid plus enable1 to enable8.
                        case 2:
                            grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable1.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable2.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable3.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button3_enable5.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable6.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable7.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 is the last valid position of this four-button layout and
                        // reveals button4. Any higher value, and any negative one, drops to the
                        // default section below.
                        case 3:
                            grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable1.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable2.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable3.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button4_enable5.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable6.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable7.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Reached for any index outside 0 to 3, negative values included. With
                        // buttonIndex 4 or -1, nothing of button1 to button4 is revealed.
                        // Helper_HideAllZoneSelector is called instead, and the console line below
                        // records the rejected value.
                        default:
                            Helper_HideAllZoneSelector();
                            // The message goes to standard output and is built by string
                            // concatenation, so buttonIndex 7 ends the text with "Param was 7". In
                            // a WPF process without an attached console, this output is not seen
                            // on screen.
                            Console.WriteLine("Helper_ShowZoneSelector_ZM8 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    // This break ends the WP4R section of the outer switch. C# forbids implicit
                    // fall-through between non-empty switch sections, so every section here must
                    // end in break.
                    break;


                // WP10 uses the 10Buttons element family and accepts indexes 0 to 9, ten positions
                // instead of four. It is the only branch in which the values 4 to 9 reveal
                // anything.
                case RemoteControlEnumType.WP10:
                    switch (buttonIndex)
                    {

                        // Index 0 reveals grid_remote_10Buttons_button1 and its enable buttons.
                        // The ten cases of this branch differ only in the number inside the
                        // element names.
                        case 0:
                            grid_remote_10Buttons_button1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button1_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button1_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button1_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button1_enable4.Visibility = Visibility.Visible;
                            // Same ZONEMIX8 test as in every other branch. Under ZONEMIX8, each
                            // WP10 position shows eight enable buttons; under any other model, it
                            // shows four.
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button1_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button1_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button1_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button1_enable8.Visibility = Visibility.Visible;
                            }
                            break;
                        // Index 1 maps to button2 of the ten-button layout. The grid and enable1
                        // to enable4 are set first and the zone-mix check follows, as in every
                        // case.
                        case 1:
                            grid_remote_10Buttons_button2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button2_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button2_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button2_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button2_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button2_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button2_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button2_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button2_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 2 maps to button3; under ZONEMIX8, enable5 to enable8 of button3
                        // join the four base buttons.
                        case 2:
                            grid_remote_10Buttons_button3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button3_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button3_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button3_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button3_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button3_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button3_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button3_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button3_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 maps to button4. In the four-button branches this is the highest
                        // value accepted, but here six more positions follow.
                        case 3:
                            grid_remote_10Buttons_button4.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button4_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button4_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button4_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button4_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button4_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button4_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button4_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button4_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 4 maps to button5, the first position that exists only on the WP10
                        // layout. In the other six branches the same index goes to their default
                        // sections instead.
                        case 4:
                            grid_remote_10Buttons_button5.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button5_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button5_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button5_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button5_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button5_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button5_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button5_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button5_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 5 reveals the button6 grid and its enable buttons, five elements
                        // without ZONEMIX8 and nine with it.
                        case 5:
                            grid_remote_10Buttons_button6.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button6_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button6_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button6_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button6_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button6_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button6_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button6_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button6_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 6 maps to button7, again following the rule that the element
                        // number is the index plus one.
                        case 6:
                            grid_remote_10Buttons_button7.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button7_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button7_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button7_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button7_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button7_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button7_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button7_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button7_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 7 maps to button8; its extra enable buttons 5 to 8 appear only
                        // when the main window reports ZONEMIX8.
                        case 7:
                            grid_remote_10Buttons_button8.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button8_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button8_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button8_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button8_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button8_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button8_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button8_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button8_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 8 maps to button9, the second to last position of the ten-button
                        // layout.
                        case 8:
                            grid_remote_10Buttons_button9.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button9_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button9_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button9_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button9_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button9_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button9_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button9_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button9_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 9 is the highest accepted value and maps to button10. Traced with
                        // ZONEMIX8, grid_remote_10Buttons_button10 and button10_enable1 to enable8
                        // are revealed, nine elements. Without ZONEMIX8, five are revealed.
                        case 9:
                            grid_remote_10Buttons_button10.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button10_enable1.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button10_enable2.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button10_enable3.Visibility = Visibility.Visible;
                            button_remote_10Buttons_button10_enable4.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_10Buttons_button10_enable5.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button10_enable6.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button10_enable7.Visibility = Visibility.Visible;
                                button_remote_10Buttons_button10_enable8.Visibility = Visibility.Visible;
                            }
                            break;

                        // Any index of 10 or more, or below 0, lands here. For example,
                        // buttonIndex 10 reveals nothing, hands over to
                        // Helper_HideAllZoneSelector, and then logs the value.
                        default:
                            Helper_HideAllZoneSelector();
                            // The text names the ten-button layout and appends the rejected index,
                            // so a log reading "Param was 10" points at this branch.
                            Console.WriteLine("Helper_ShowZoneSelector_ZM8 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    break;

                // WP4S switches to the 4Buttons family, whose element names end in _WP4S. Indexes
                // 0 to 3 map to button1 to button4 exactly as in the WP4R branch.
                case RemoteControlEnumType.WP4S:
                    switch (buttonIndex)
                    {

                        case 0:
                            // Index 0 reveals grid_remote_4Buttons_button1_WP4S with enable1_WP4S
                            // to enable4_WP4S, and also enable5_WP4S to enable8_WP4S when ZONEMIX8
                            // is active.
                            grid_remote_4Buttons_button1_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable1_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable2_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable3_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable4_WP4S.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button1_enable5_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable6_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable7_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable8_WP4S.Visibility = Visibility.Visible;
                            }

                            // As in the other cases, leaving here means a valid index never
                            // reaches the hide call in the default section.
                            break;
                        // Index 1 maps to the button2 controls with the _WP4S suffix.
                        case 1:
                            grid_remote_4Buttons_button2_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable1_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable2_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable3_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable4_WP4S.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button2_enable5_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable6_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable7_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable8_WP4S.Visibility = Visibility.Visible;
                            }
                            break;

                        case 2:
                            grid_remote_4Buttons_button3_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable1_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable2_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable3_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable4_WP4S.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button3_enable5_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable6_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable7_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable8_WP4S.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 maps to button4_WP4S, the last valid position for this type.
                        case 3:
                            grid_remote_4Buttons_button4_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable1_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable2_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable3_WP4S.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable4_WP4S.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button4_enable5_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable6_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable7_WP4S.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable8_WP4S.Visibility = Visibility.Visible;
                            }
                            break;
                        // Indexes other than 0 to 3 end here for WP4S. This section calls
                        // Helper_HideAllZoneSelector and writes the rejected value, exactly as the
                        // WP4R and WP10 defaults do.
                        default:
                            Helper_HideAllZoneSelector();
                            // Only the label inside the text differs between branches. The label
                            // and the appended index are what tell one branch's log line from
                            // another's.
                            Console.WriteLine("Helper_HideZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    break;
                // WP4S_EU has its own elements with a _WP4S_EU suffix, apart from the WP4S
                // controls, while using the same zero-based index mapping.
                case RemoteControlEnumType.WP4S_EU:
                    switch (buttonIndex)
                    {

                        case 0:
                            // Index 0 reveals grid_remote_4Buttons_button1_WP4S_EU and its enable
                            // buttons: four of them, or eight under ZONEMIX8.
                            grid_remote_4Buttons_button1_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button1_enable5_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable6_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable7_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable8_WP4S_EU.Visibility = Visibility.Visible;
                            }
                            break;
                        case 1:
                            grid_remote_4Buttons_button2_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button2_enable5_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable6_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable7_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable8_WP4S_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        case 2:
                            grid_remote_4Buttons_button3_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button3_enable5_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable6_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable7_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable8_WP4S_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 maps to button4_WP4S_EU; values above 3 reach the default
                        // section below.
                        case 3:
                            grid_remote_4Buttons_button4_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable1_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable2_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable3_WP4S_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable4_WP4S_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button4_enable5_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable6_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable7_WP4S_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable8_WP4S_EU.Visibility = Visibility.Visible;
                            }
                            break;
                        // For WP4S_EU any index outside 0 to 3, such as 4 or -1, calls
                        // Helper_HideAllZoneSelector and logs instead of revealing anything.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    break;
                // WP4M uses the 4Buttons family with a _WP4M suffix. It has four positions and the
                // same five-or-nine element rule per position.
                case RemoteControlEnumType.WP4M:
                    switch (buttonIndex)
                    {

                        case 0:
                            // Index 0 reveals grid_remote_4Buttons_button1_WP4M. Enable buttons 1
                            // to 4 follow unconditionally, and 5 to 8 follow under ZONEMIX8.
                            grid_remote_4Buttons_button1_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable1_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable2_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable3_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable4_WP4M.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button1_enable5_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable6_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable7_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable8_WP4M.Visibility = Visibility.Visible;
                            }
                            break;
                        case 1:
                            grid_remote_4Buttons_button2_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable1_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable2_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable3_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable4_WP4M.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button2_enable5_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable6_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable7_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable8_WP4M.Visibility = Visibility.Visible;
                            }
                            break;

                        case 2:
                            grid_remote_4Buttons_button3_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable1_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable2_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable3_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable4_WP4M.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button3_enable5_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable6_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable7_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable8_WP4M.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 maps to button4_WP4M, the highest position of this type.
                        case 3:
                            grid_remote_4Buttons_button4_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable1_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable2_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable3_WP4M.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable4_WP4M.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button4_enable5_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable6_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable7_WP4M.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable8_WP4M.Visibility = Visibility.Visible;
                            }
                            break;
                        // Out-of-range indexes for WP4M are handled as in every branch:
                        // Helper_HideAllZoneSelector is called, then the value is logged.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    break;
                // WP4M_EU has its own _WP4M_EU element set and accepts indexes 0 to 3.
                case RemoteControlEnumType.WP4M_EU:
                    switch (buttonIndex)
                    {

                        case 0:
                            // Index 0 reveals grid_remote_4Buttons_button1_WP4M_EU and its enable
                            // buttons. For example, under ZONEMIX8 that is enable1_WP4M_EU to
                            // enable8_WP4M_EU plus the grid, nine elements.
                            grid_remote_4Buttons_button1_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button1_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button1_enable5_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable6_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable7_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button1_enable8_WP4M_EU.Visibility = Visibility.Visible;
                            }
                            break;
                        case 1:
                            grid_remote_4Buttons_button2_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button2_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button2_enable5_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable6_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable7_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button2_enable8_WP4M_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        case 2:
                            grid_remote_4Buttons_button3_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button3_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button3_enable5_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable6_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable7_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button3_enable8_WP4M_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 maps to button4_WP4M_EU; anything higher goes to default.
                        case 3:
                            grid_remote_4Buttons_button4_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable1_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable2_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable3_WP4M_EU.Visibility = Visibility.Visible;
                            button_remote_4Buttons_button4_enable4_WP4M_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4Buttons_button4_enable5_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable6_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable7_WP4M_EU.Visibility = Visibility.Visible;
                                button_remote_4Buttons_button4_enable8_WP4M_EU.Visibility = Visibility.Visible;
                            }
                            break;
                        // Any index outside 0 to 3 for WP4M_EU reveals nothing here and calls
                        // Helper_HideAllZoneSelector before logging.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    break;
                
                // WP4R_EU reuses the 4ButtonsWithVol family of WP4R but with a _WP4R_EU suffix, so
                // it works on a separate set of grids and buttons. Indexes 0 to 3 are accepted.
                case RemoteControlEnumType.WP4R_EU:
                    switch (buttonIndex)
                    {

                        case 0:
                            // Index 0 reveals grid_remote_4ButtonsWithVol_button1_WP4R_EU and
                            // enable1 to enable4 of it, plus enable5 to enable8 under ZONEMIX8.
                            grid_remote_4ButtonsWithVol_button1_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Visibility = Visibility.Visible;
                            }
                            break;
                        case 1:
                            grid_remote_4ButtonsWithVol_button2_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        case 2:
                            grid_remote_4ButtonsWithVol_button3_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        // Index 3 maps to button4_WP4R_EU, the last valid position of this branch.
                        case 3:
                            grid_remote_4ButtonsWithVol_button4_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Visibility = Visibility.Visible;
                            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Visibility = Visibility.Visible;
                            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                            {
                                button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Visibility = Visibility.Visible;
                                button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Visibility = Visibility.Visible;
                            }
                            break;

                        // For WP4R_EU, indexes outside 0 to 3 call Helper_HideAllZoneSelector and
                        // log the value, matching every other default section in this method.
                        default:
                            Helper_HideAllZoneSelector();
                            Console.WriteLine("Helper_HideZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex);
                            break;
                    }
                    // This last break closes the WP4R_EU section. After it the outer switch ends,
                    // and the method returns with no further work whatever branch ran.
                    break;
            }
        }
    }
}
