/*
 * Makes one button of a remote-control layout visible, choosing the layout by mode and the button
 * by a zero-based index. Two layouts are handled: WP4R maps indices 0 to 3 onto four buttons, and
 * WP10 maps 0 to 9 onto ten. The code only sets Visibility to Visible and never hides a button.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex.Usercontrols {
    public partial class RemoteWindow_TabItem : UserControl {

        /// <summary>
        /// Each call reveals at most one button, and calls add up: showing index 0 and then index 2
        /// in WP4R leaves both button1 and button3 visible.
        /// </summary>
        private void Helper_ShowGPOSettings(RemoteControlEnumType mode,int buttonIndex) {
            // A mode other than WP4R or WP10 matches neither branch, so the call returns without
            // any change or message.
            if (mode == RemoteControlEnumType.WP4R) {
                switch (buttonIndex) {
                    case 0:
                        // Indices are zero-based while the control names count from one, so index
                        // 0 reveals button1 and index 3 reveals button4.
                        grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Visible;
                        break;
                    case 1:
                        grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Visible;
                        break;
                    case 2:
                        grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Visible;
                        break;
                    case 3:
                        grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Visible;
                        break;
                    default:
                        // An unmatched index, such as 4 or -1 in WP4R, changes nothing and only
                        // writes this line to the console.
                        Console.WriteLine("Helper_ShowGPOSettings -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }else if(mode == RemoteControlEnumType.WP10) {
                switch (buttonIndex) {
                    case 0:
                        grid_remote_10Buttons_button1.Visibility = Visibility.Visible;
                        break;
                    case 1:
                        grid_remote_10Buttons_button2.Visibility = Visibility.Visible;
                        break;
                    case 2:
                        grid_remote_10Buttons_button3.Visibility = Visibility.Visible;
                        break;
                    case 3:
                        grid_remote_10Buttons_button4.Visibility = Visibility.Visible;
                        break;
                    case 4:
                        // In WP10, index 4 reveals button5, following the same index-plus-one
                        // naming.
                        grid_remote_10Buttons_button5.Visibility = Visibility.Visible;
                        break;
                    case 5:
                        grid_remote_10Buttons_button6.Visibility = Visibility.Visible;
                        break;
                    case 6:
                        grid_remote_10Buttons_button7.Visibility = Visibility.Visible;
                        break;
                    case 7:
                        grid_remote_10Buttons_button8.Visibility = Visibility.Visible;
                        break;
                    case 8:
                        grid_remote_10Buttons_button9.Visibility = Visibility.Visible;
                        break;
                    case 9:
                        grid_remote_10Buttons_button10.Visibility = Visibility.Visible;
                        break;
                    default:
                        // In WP10, indices outside 0 to 9, such as 10, reach this branch and
                        // change nothing.
                        Console.WriteLine("Helper_ShowGPOSettings -> buttonIndex Switch param not found. Param was " + buttonIndex.ToString());
                        break;
                }
            }

        }
    }
}
