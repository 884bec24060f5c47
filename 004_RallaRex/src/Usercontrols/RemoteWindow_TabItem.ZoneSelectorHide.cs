/*
 * Hides the zone selector of one button on the remote tab. Helper_HideZoneSelector takes a remote
 * layout and a zero-based button index, then sets that button's grid and its row of enable buttons
 * to Visibility.Hidden. The layout chooses which named control set is touched, and the index
 * chooses the group inside it, so index 0 reaches the controls named button1. In every hiding case
 * the first four enable buttons of the group are hidden, and enable5 to enable8 are hidden as well
 * when the main window reports ZONEMIX8. An index with no case calls Helper_HideAllZoneSelector
 * and writes a console line instead.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {

        #region Usercontrol Helper Functions
        /// <summary>
        /// Takes the layout in mode and the zero-based buttonIndex, and returns nothing. Its whole
        /// result is the Visibility it leaves on XAML-named controls of this UserControl. It keeps
        /// no state between calls and never sets anything to Visible itself, so a later call for
        /// another index does not bring an earlier group back. It writes WPF dependency properties,
        /// so it has to run on the control's dispatcher thread; from another thread the setters
        /// throw InvalidOperationException. It also needs Application.Current.MainWindow to be a
        /// MainWindow, because the direct cast throws InvalidCastException for any other window
        /// type.
        /// </summary>
        private void Helper_HideZoneSelector(RemoteControlEnumType mode, int buttonIndex)
        {
            //Hide the button
            if (mode == RemoteControlEnumType.WP4R)
            {
                // For WP4R the four groups use indexes 0 to 3, each mapped one above itself in the
                // control names: buttonIndex 2 reaches grid_remote_4ButtonsWithVol_button3 and its
                // enable buttons. Index 4 has its own case that does nothing. Every other value,
                // negatives included, goes to default.
                switch (buttonIndex)
                {
                    // Index 0 is the first button of this layout. Within a group the grid is
                    // hidden first and the enable buttons after it. The order does not change the
                    // outcome, because each line is a plain property set that reads nothing the
                    // earlier lines wrote.
                    case 0:
                        // Hidden, unlike Collapsed, keeps the element's layout slot, so the other
                        // grids and buttons of the remote stay where they are instead of moving
                        // into the space this group leaves.
                        this.grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Hidden;
                        // Enable buttons 1 to 4 are hidden with no model check, so they go out of
                        // view under ZONEMIX8 and under every other zone mix model alike.
                        this.button_remote_4ButtonsWithVol_button1_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable4.Visibility = Visibility.Hidden;

                        // The zone mix model is read through Application.Current.MainWindow at the
                        // moment this group is hidden, not kept in a field, so a change of
                        // ZONEMIXMODEL takes effect on the next call. When it equals ZONEMIX8,
                        // enable buttons 5 to 8 are hidden too. For any other value they keep
                        // whatever Visibility they already had; if something had made them
                        // Visible, they stay Visible after this call.
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            // Under ZONEMIX8 a group spans eight enable buttons, enable1 through
                            // enable8, and this block brings the count of hidden enable buttons
                            // from four to eight.
                            this.button_remote_4ButtonsWithVol_button1_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button1_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button1_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button1_enable8.Visibility = Visibility.Hidden;
                        }



                        break;

                    // Index 1 maps to the second button's controls, named button2. It follows the
                    // same sequence as index 0: the grid, the four enable buttons, then the four
                    // that depend on ZONEMIX8.
                    case 1:
                        this.grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable4.Visibility = Visibility.Hidden;

                        // Each case reads the model itself instead of sharing one read across the
                        // switch. Since one case runs per call, the main window is still consulted
                        // at most once per call.
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button2_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button2_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button2_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button2_enable8.Visibility = Visibility.Hidden;
                        }


                        break;

                    // Index 2 maps to the button3 group of the WP4R layout. It is hidden exactly
                    // as indexes 0 and 1 are, with only the number in the control names changed.
                    case 2:
                        this.grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button3_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button3_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button3_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button3_enable8.Visibility = Visibility.Hidden;
                        }


                        break;
                    // Index 3 maps to button4, the last WP4R group with controls here. Index 3 is
                    // the highest value that hides anything in this layout.
                    case 3:
                        this.grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button4_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button4_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button4_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button4_enable8.Visibility = Visibility.Hidden;
                        }


                        break;
                    // Index 4 is matched explicitly and breaks at once, so no control changes,
                    // Helper_HideAllZoneSelector is not called and nothing is logged. Without this
                    // case, a call with 4 would fall into default and run the whole-set path
                    // instead.
                    case 4:
                        break;
                    // Any index without its own case lands here, for example -1 or 5. Instead of
                    // touching one group, this branch calls Helper_HideAllZoneSelector and then
                    // reports the index.
                    default:
                        Helper_HideAllZoneSelector();
                        // The line names this branch "4buttonswithvol" and appends the index, so a
                        // call with 7 prints text ending in "Param was 7". Each layout uses its
                        // own label, which tells WP4R apart from WP4R_EU in the output. The log is
                        // written after the Helper_HideAllZoneSelector call has returned.
                        Console.WriteLine("Helper_HideZoneSelector 4buttonswithvol -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }
            else if (mode == RemoteControlEnumType.WP10)
            {
                // The WP10 layout has ten groups, so the cases run from 0 to 9, each mapped to the
                // button numbered index plus one. For example, buttonIndex 6 reaches
                // grid_remote_10Buttons_button7. These names use 10Buttons and carry no layout
                // suffix. There is no do-nothing index here: 10 and above, and negatives, all go
                // to default.
                switch (buttonIndex)
                {

                    // The first WP10 group follows the same order as every other layout: grid,
                    // enable buttons 1 to 4 unconditionally, then 5 to 8 under ZONEMIX8.
                    case 0:
                        this.grid_remote_10Buttons_button1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button1_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button1_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button1_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button1_enable4.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button1_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button1_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button1_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button1_enable8.Visibility = Visibility.Hidden;
                        }

                        break;
                    // Index 1 maps to the button2 controls of the ten-button set. The enable
                    // buttons belong to that group only, so groups 1 and 3 onward keep their
                    // current Visibility.
                    case 1:
                        this.grid_remote_10Buttons_button2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button2_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button2_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button2_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button2_enable4.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button2_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button2_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button2_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button2_enable8.Visibility = Visibility.Hidden;
                        }

                        break;

                    // Index 2 maps to button3. Under ZONEMIX8 nine controls change here, the grid
                    // plus eight enable buttons; under any other model five controls change.
                    case 2:
                        this.grid_remote_10Buttons_button3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button3_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button3_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button3_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button3_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button3_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button3_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button3_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button3_enable8.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 3 maps to button4 of the ten-button set. It is the last index that
                    // WP10 shares with the four-group layouts.
                    case 3:
                        this.grid_remote_10Buttons_button4.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button4_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button4_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button4_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button4_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button4_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button4_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button4_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button4_enable8.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Unlike in WP4R, index 4 is a real group here and hides button5's grid and
                    // enable buttons. The effect of buttonIndex 4 therefore depends on mode: it
                    // hides a group for WP10, does nothing for WP4R and WP4R_EU, and goes to
                    // default for the other four-group layouts.
                    case 4:
                        this.grid_remote_10Buttons_button5.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button5_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button5_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button5_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button5_enable4.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button5_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button5_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button5_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button5_enable8.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Index 5 maps to button6. From this index upward, only the WP10 branch has
                    // matching cases; the same value in any four-group layout goes to default or,
                    // for 4, to a no-op.
                    case 5:
                        this.grid_remote_10Buttons_button6.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button6_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button6_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button6_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button6_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button6_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button6_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button6_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button6_enable8.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Index 6 maps to button7. This is the worked example above:
                    // grid_remote_10Buttons_button7 plus its enable buttons.
                    case 6:
                        this.grid_remote_10Buttons_button7.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button7_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button7_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button7_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button7_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button7_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button7_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button7_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button7_enable8.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Index 7 maps to button8 of the ten-button set and follows the same
                    // four-plus-four pattern.
                    case 7:
                        this.grid_remote_10Buttons_button8.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button8_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button8_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button8_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button8_enable4.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button8_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button8_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button8_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button8_enable8.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 8 maps to button9. The layout is unchanged from the other groups: grid
                    // first, four enable buttons, then the ZONEMIX8 block.
                    case 8:
                        this.grid_remote_10Buttons_button9.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button9_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button9_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button9_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button9_enable4.Visibility = Visibility.Hidden;


                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button9_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button9_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button9_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button9_enable8.Visibility = Visibility.Hidden;
                        }

                        break;
                    // Index 9 is the last WP10 case and reaches the button10 controls. A caller
                    // passing the one-based number 10 would not get this group; it goes to default
                    // instead.
                    case 9:
                        this.grid_remote_10Buttons_button10.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button10_enable1.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button10_enable2.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button10_enable3.Visibility = Visibility.Hidden;
                        this.button_remote_10Buttons_button10_enable4.Visibility = Visibility.Hidden;


                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_10Buttons_button10_enable5.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button10_enable6.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button10_enable7.Visibility = Visibility.Hidden;
                            this.button_remote_10Buttons_button10_enable8.Visibility = Visibility.Hidden;
                        }

                        break;
                    // Index 10, -1 or any other value outside 0 to 9 reaches this branch for WP10.
                    // It goes through the same Helper_HideAllZoneSelector call as the other
                    // layouts.
                    default:
                        Helper_HideAllZoneSelector();
                        // The text labels the branch "10buttons" and appends the index, so an
                        // out-of-range call in this layout can be told apart from the four-group
                        // ones.
                        Console.WriteLine("Helper_HideZoneSelector 10buttons -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }


            else if (mode == RemoteControlEnumType.WP4S)
            {
                // WP4S has four groups, indexes 0 to 3. Its control names use 4Buttons and end in
                // _WP4S. It has no case 4, so index 4 goes to default here, unlike in WP4R.
                switch (buttonIndex)
                {

                    // Index 0 maps to the button1 group of the WP4S set. The _WP4S suffix keeps
                    // these controls apart from the EU variant with the same button number.
                    case 0:
                        this.grid_remote_4Buttons_button1_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable1_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable2_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable3_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable4_WP4S.Visibility = Visibility.Hidden;
                        // The same ZONEMIX8 check as in the other layouts decides whether
                        // enable5_WP4S to enable8_WP4S are hidden along with the first four.
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button1_enable5_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable6_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable7_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable8_WP4S.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 1 maps to button2 of the WP4S set and follows the grid, four enable
                    // buttons, then ZONEMIX8 order.
                    case 1:
                        this.grid_remote_4Buttons_button2_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable1_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable2_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable3_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable4_WP4S.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button2_enable5_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable6_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable7_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable8_WP4S.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Index 2 maps to button3 of WP4S. Under ZONEMIX8 this is nine hidden
                    // controls; otherwise five.
                    case 2:
                        this.grid_remote_4Buttons_button3_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable1_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable2_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable3_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable4_WP4S.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button3_enable5_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable6_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable7_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable8_WP4S.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 3 maps to button4, the last WP4S group. Index 3 is the highest value
                    // that hides a single group in this layout.
                    case 3:
                        this.grid_remote_4Buttons_button4_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable1_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable2_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable3_WP4S.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable4_WP4S.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button4_enable5_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable6_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable7_WP4S.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable8_WP4S.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Values other than 0 to 3, including 4, reach this fallback for WP4S.
                    // Helper_HideAllZoneSelector runs before the log line.
                    default:
                        Helper_HideAllZoneSelector();
                        Console.WriteLine("Helper_HideZoneSelector WP4S -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            else if (mode == RemoteControlEnumType.WP4S_EU)
            {
                // WP4S_EU has its own control set ending in _WP4S_EU. Hiding a group here touches
                // none of the WP4S controls, even for the same index, because mode alone selects
                // the set. It has four cases, 0 to 3, with no case 4.
                switch (buttonIndex)
                {

                    // Index 0 maps to button1 of the WP4S_EU set. The steps match WP4S with only
                    // the suffix changed.
                    case 0:
                        this.grid_remote_4Buttons_button1_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable4_WP4S_EU.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button1_enable5_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable6_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable7_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable8_WP4S_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    case 1:
                        this.grid_remote_4Buttons_button2_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable4_WP4S_EU.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button2_enable5_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable6_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable7_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable8_WP4S_EU.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Index 2 maps to button3 of the WP4S_EU set. The ZONEMIX8 block below it
                    // works as in every other group.
                    case 2:
                        this.grid_remote_4Buttons_button3_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable4_WP4S_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button3_enable5_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable6_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable7_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable8_WP4S_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 3 maps to button4, the last group of WP4S_EU.
                    case 3:
                        this.grid_remote_4Buttons_button4_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable1_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable2_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable3_WP4S_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable4_WP4S_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button4_enable5_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable6_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable7_WP4S_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable8_WP4S_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Out-of-range indexes for WP4S_EU, 4 among them, end here. The console label
                    // "WP4S_EU" identifies the layout.
                    default:
                        Helper_HideAllZoneSelector();
                        Console.WriteLine("Helper_HideZoneSelector WP4S_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            else if (mode == RemoteControlEnumType.WP4M)
            {
                // WP4M has four groups, 0 to 3, using 4Buttons names with the _WP4M suffix. It has
                // no case 4, so 4 goes to default.
                switch (buttonIndex)
                {

                    // Index 0 maps to button1 of the WP4M set: grid, enable buttons 1 to 4, then 5
                    // to 8 when the model is ZONEMIX8.
                    case 0:
                        this.grid_remote_4Buttons_button1_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable1_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable2_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable3_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable4_WP4M.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button1_enable5_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable6_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable7_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable8_WP4M.Visibility = Visibility.Hidden;
                        }
                        break;
                    case 1:
                        this.grid_remote_4Buttons_button2_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable1_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable2_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable3_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable4_WP4M.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button2_enable5_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable6_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable7_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable8_WP4M.Visibility = Visibility.Hidden;
                        }
                        break;

                    // Index 2 maps to button3 of the WP4M set.
                    case 2:
                        this.grid_remote_4Buttons_button3_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable1_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable2_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable3_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable4_WP4M.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button3_enable5_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable6_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable7_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable8_WP4M.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 3 maps to button4, the last WP4M group.
                    case 3:
                        this.grid_remote_4Buttons_button4_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable1_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable2_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable3_WP4M.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable4_WP4M.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button4_enable5_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable6_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable7_WP4M.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable8_WP4M.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Any other index for WP4M, such as 4 or -1, reaches this fallback and is
                    // logged with the label "WP4M".
                    default:
                        Helper_HideAllZoneSelector();
                        Console.WriteLine("Helper_HideZoneSelector WP4M -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

            else if (mode == RemoteControlEnumType.WP4M_EU)
            {
                // WP4M_EU has its own four-group set with the _WP4M_EU suffix. It has the same
                // case layout as WP4M, so index 4 reaches default here as well.
                switch (buttonIndex)
                {

                    // Index 0 maps to button1 of the WP4M_EU set. The order and the ZONEMIX8 rule
                    // match the other layouts.
                    case 0:
                        this.grid_remote_4Buttons_button1_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button1_enable4_WP4M_EU.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button1_enable5_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable6_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable7_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button1_enable8_WP4M_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    case 1:
                        this.grid_remote_4Buttons_button2_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button2_enable4_WP4M_EU.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button2_enable5_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable6_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable7_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button2_enable8_WP4M_EU.Visibility = Visibility.Hidden;
                        }
                        break;

                    case 2:
                        this.grid_remote_4Buttons_button3_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button3_enable4_WP4M_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button3_enable5_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable6_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable7_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button3_enable8_WP4M_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Index 3 maps to button4, the last group of WP4M_EU.
                    case 3:
                        this.grid_remote_4Buttons_button4_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable1_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable2_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable3_WP4M_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4Buttons_button4_enable4_WP4M_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4Buttons_button4_enable5_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable6_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable7_WP4M_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4Buttons_button4_enable8_WP4M_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    // Indexes outside 0 to 3 for WP4M_EU end here and are logged with the label
                    // "WP4M_EU".
                    default:
                        Helper_HideAllZoneSelector();
                        Console.WriteLine("Helper_HideZoneSelector WP4M_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }


            else if (mode == RemoteControlEnumType.WP4R_EU)
            {
                // WP4R_EU is the last mode tested in the if/else chain. A mode value matching none
                // of the seven branches ends the method with nothing changed and nothing logged.
                // This branch uses the 4ButtonsWithVol names with the _WP4R_EU suffix and has the
                // same cases as WP4R, including the empty case 4.
                switch (buttonIndex)
                {
                    // Index 0 maps to button1 of the WP4R_EU set. These controls are separate from
                    // WP4R's, so hiding one set leaves the other as it was.
                    case 0:
                        this.grid_remote_4ButtonsWithVol_button1_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Visibility = Visibility.Hidden;
                        }



                        break;

                    // Index 1 maps to button2 of the WP4R_EU set: five controls hidden under most
                    // models, nine under ZONEMIX8.
                    case 1:
                        this.grid_remote_4ButtonsWithVol_button2_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Visibility = Visibility.Hidden;
                        }


                        break;

                    // Index 2 maps to button3 of the WP4R_EU set.
                    case 2:
                        this.grid_remote_4ButtonsWithVol_button3_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Visibility = Visibility.Hidden;
                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Visibility = Visibility.Hidden;
                        }


                        break;
                    // Index 3 maps to button4, the highest WP4R_EU index that hides a group.
                    case 3:
                        this.grid_remote_4ButtonsWithVol_button4_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Visibility = Visibility.Hidden;
                        this.button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Visibility = Visibility.Hidden;

                        if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
                        {
                            this.button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Visibility = Visibility.Hidden;
                            this.button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Visibility = Visibility.Hidden;
                        }
                        break;
                    // As in WP4R, index 4 is accepted and changes nothing. It does not reach
                    // default, so neither Helper_HideAllZoneSelector nor the log line runs for 4.
                    case 4:
                        break;

                    // Indexes below 0 or above 4 end here for WP4R_EU. They run the whole-set
                    // helper and then the console report.
                    default:
                        Helper_HideAllZoneSelector();
                        // The label "WP4R_EU" in this text separates these reports from the WP4R
                        // branch, which logs under "4buttonswithvol".
                        Console.WriteLine("Helper_HideZoneSelector WP4R_EU -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

        }
        #endregion
    }
}
