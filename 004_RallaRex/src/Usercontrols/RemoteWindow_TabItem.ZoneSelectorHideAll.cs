/*
 * Puts the remote tab into a blank state by setting Visibility.Hidden on every grid and button of
 * seven parallel layout sets held by this partial UserControl: one 4ButtonsWithVol set, one
 * 10Buttons set, four 4Buttons sets with the suffixes _WP4S, _WP4S_EU, _WP4M and _WP4M_EU, and one
 * 4ButtonsWithVol set with the suffix _WP4R_EU. Each set has one grid per numbered button and
 * eight enable buttons under each number, so the method touches 34 grids and 272 buttons, 306
 * assignments in all. Nothing is shown again here, so code that wants one set visible must set its
 * chosen elements to Visible after this call. The method takes no input, reads no state and
 * returns nothing, so calling it twice gives the same result as calling it once.
 */
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;


namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Sets a fixed list of named elements to Hidden, one plain assignment per element, with no
        /// loop, lookup or condition, so this list is the whole contract: an element added to one
        /// of the sets but not written here keeps whatever Visibility it had. Hidden, unlike
        /// Collapsed, keeps the space an element takes in layout, so hiding all of them does not
        /// shift or resize the surrounding panels, while a hidden element is not drawn, not
        /// hit-tested and cannot take keyboard focus. Setting a dependency property checks the
        /// calling thread, so this must run on the thread that owns the control, or WPF throws
        /// InvalidOperationException.
        /// </summary>
        void Helper_HideAllZoneSelector()
        {
            // The four grids of the 4ButtonsWithVol set, numbered button1 to button4, come first.
            // Their place in the order does not matter: no assignment reads a value that another
            // one writes, so the final state is the same whatever order the lines run in, provided
            // all of them run.
            grid_remote_4ButtonsWithVol_button1.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button2.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button3.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button4.Visibility = Visibility.Hidden;

            // Each numbered button owns eight enable buttons, named button{n}_enable{k} with k
            // from 1 to 8; here n is 1. They are hidden one by one and not only through a grid,
            // because an element whose own Visibility is Hidden stays hidden even if an element
            // containing it is later made Visible, so a later step that shows a grid must also
            // show each enable button it wants.
            button_remote_4ButtonsWithVol_button1_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable4.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable5.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable6.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable7.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable8.Visibility = Visibility.Hidden;

            // The same eight-line pattern for button2. The enable numbers restart at 1 under every
            // numbered button, so button2_enable1 and button1_enable1 are separate elements and
            // each needs its own line.
            button_remote_4ButtonsWithVol_button2_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable4.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable5.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable6.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable7.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable8.Visibility = Visibility.Hidden;

            // Eight lines for button3 of the 4ButtonsWithVol set. The method has no try block, so
            // if any assignment threw, for example on a null element, everything above that point
            // would already be hidden and everything after it would keep its old Visibility.
            button_remote_4ButtonsWithVol_button3_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable4.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable5.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable6.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable7.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable8.Visibility = Visibility.Hidden;

            // Last numbered button of the first set; after these eight lines the 4ButtonsWithVol
            // set has had 4 grids and 4 × 8 = 32 buttons hidden, 36 assignments in total.
            button_remote_4ButtonsWithVol_button4_enable1.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable2.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable3.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable4.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable5.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable6.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable7.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable8.Visibility = Visibility.Hidden;


            // The 10Buttons set has the same shape but ten numbered grids, button1 to button10,
            // instead of four. Like the first set its names carry no suffix, so the two are told
            // apart only by the 4ButtonsWithVol and 10Buttons parts of each name.
            grid_remote_10Buttons_button1.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button2.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button3.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button4.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button5.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button6.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button7.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button8.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button9.Visibility = Visibility.Hidden;
            grid_remote_10Buttons_button10.Visibility = Visibility.Hidden;

            // Enable buttons for 10Buttons button1. With eight per number this set holds 10 × 8 =
            // 80 buttons, more than twice the 32 of a four-button set.
            button_remote_10Buttons_button1_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button1_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button2_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button2_enable8.Visibility = Visibility.Hidden;

            // Writing Hidden to an element that is already Hidden leaves it Hidden, so an
            // accidentally repeated line in these long runs changes nothing; a line that is
            // dropped, by contrast, leaves that element visible if it was visible before.
            button_remote_10Buttons_button3_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button3_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button4_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button4_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button5_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button5_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button6_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button6_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button7_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button7_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button8_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button8_enable8.Visibility = Visibility.Hidden;

            button_remote_10Buttons_button9_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button9_enable8.Visibility = Visibility.Hidden;

            // Last block of the 10Buttons set; with the ten grids above this makes 10 + 80 = 90
            // assignments for the set and 36 + 90 = 126 so far in the method.
            button_remote_10Buttons_button10_enable1.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable2.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable3.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable4.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable5.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable6.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable7.Visibility = Visibility.Hidden;
            button_remote_10Buttons_button10_enable8.Visibility = Visibility.Hidden;

            // Four sets of plain 4Buttons layout follow, each marked by a suffix at the end of
            // every name: _WP4S here, then _WP4S_EU, _WP4M and _WP4M_EU. For buttons the suffix
            // comes after the enable part, as in button1_enable1_WP4S, so the same button and
            // enable numbers repeat across the four sets and only the suffix keeps them apart.
            grid_remote_4Buttons_button1_WP4S.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4S.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4S.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4S.Visibility = Visibility.Hidden;

            // Enable buttons of the _WP4S set, eight under each of its four numbered buttons, 32
            // in all, following the same naming pattern as the first set with the suffix added.
            button_remote_4Buttons_button1_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable5_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable6_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable7_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable8_WP4S.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button2_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable5_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable6_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable7_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable8_WP4S.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button3_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable5_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable6_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable7_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable8_WP4S.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button4_enable1_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable5_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable6_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable7_WP4S.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable8_WP4S.Visibility = Visibility.Hidden;

            // The _WP4S_EU set repeats the _WP4S names with _EU appended. Both sets are hidden
            // here regardless of which one is in use, so this method never needs to know which of
            // them, if any, is currently shown.
            grid_remote_4Buttons_button1_WP4S_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4S_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4S_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4S_EU.Visibility = Visibility.Hidden;

            // Its 32 enable buttons; once they are done, 126 + 36 + 36 = 198 assignments have run.
            button_remote_4Buttons_button1_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable5_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable6_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable7_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable8_WP4S_EU.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button2_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable5_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable6_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable7_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable8_WP4S_EU.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button3_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable5_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable6_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable7_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable8_WP4S_EU.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button4_enable1_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable5_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable6_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable7_WP4S_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable8_WP4S_EU.Visibility = Visibility.Hidden;

            // The _WP4M set has the same four-grid, 32-button shape as _WP4S; only the suffix
            // differs.
            grid_remote_4Buttons_button1_WP4M.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4M.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4M.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4M.Visibility = Visibility.Hidden;

            // Eight enable buttons for each of the four numbered _WP4M buttons, numbered enable1
            // to enable8 as in every other set.
            button_remote_4Buttons_button1_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable5_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable6_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable7_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable8_WP4M.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button2_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable5_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable6_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable7_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable8_WP4M.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button3_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable5_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable6_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable7_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable8_WP4M.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button4_enable1_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable5_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable6_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable7_WP4M.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable8_WP4M.Visibility = Visibility.Hidden;

            // The _WP4M_EU set, last of the four plain 4Buttons sets; after it, 198 + 36 + 36 =
            // 270 assignments have run.
            grid_remote_4Buttons_button1_WP4M_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button2_WP4M_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button3_WP4M_EU.Visibility = Visibility.Hidden;
            grid_remote_4Buttons_button4_WP4M_EU.Visibility = Visibility.Hidden;

            // Enable buttons of _WP4M_EU, with the same button and enable numbering as the other
            // sets.
            button_remote_4Buttons_button1_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable5_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable6_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable7_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button1_enable8_WP4M_EU.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button2_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable5_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable6_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable7_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button2_enable8_WP4M_EU.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button3_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable5_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable6_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable7_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button3_enable8_WP4M_EU.Visibility = Visibility.Hidden;

            button_remote_4Buttons_button4_enable1_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable2_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable3_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable4_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable5_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable6_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable7_WP4M_EU.Visibility = Visibility.Hidden;
            button_remote_4Buttons_button4_enable8_WP4M_EU.Visibility = Visibility.Hidden;

            // The final set goes back to the 4ButtonsWithVol layout of the first set but carries
            // the _WP4R_EU suffix, so its names differ from the first set's only by that suffix,
            // which is placed after the enable part for buttons.
            grid_remote_4ButtonsWithVol_button1_WP4R_EU.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button2_WP4R_EU.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button3_WP4R_EU.Visibility = Visibility.Hidden;
            grid_remote_4ButtonsWithVol_button4_WP4R_EU.Visibility = Visibility.Hidden;

            // The 32 enable buttons under the four _WP4R_EU numbers; together with the last block
            // below they bring the total to 270 + 36 = 306 assignments, 34 grids and 272 buttons.
            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Visibility = Visibility.Hidden;

            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Visibility = Visibility.Hidden;

            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Visibility = Visibility.Hidden;

            // Last block. Anything that should be hidden together with these sets must be added as
            // its own line here, since the method does not walk the visual tree or any collection
            // of controls.
            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Visibility = Visibility.Hidden;
            button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Visibility = Visibility.Hidden;
        }
    }
}
