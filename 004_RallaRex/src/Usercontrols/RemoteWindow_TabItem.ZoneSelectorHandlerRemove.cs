/*
 * Detaches the ZoneSelector_Clicked handler from the Click event of each zone-selector control on
 * this tab item, across seven remote layouts. The single helper below has no branches, no loops
 * and no return value: it performs 272 unsubscriptions, grouped by layout, then by remote button,
 * with eight controls per button. It uses only the named control fields of this user control and
 * the ZoneSelector_Clicked method, and touches no other state. Because removing a handler that is
 * not attached does nothing and does not throw, the helper can run at any time after those fields
 * are assigned, and can run more than once.
 */
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using OxyPlot;
using RallaRex;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {

        #region "Helpers"


        /// <summary>
        /// Each statement unsubscribes ZoneSelector_Clicked from one control. For a WPF routed
        /// Click event, the remove accessor calls RemoveHandler, which finds the subscription by
        /// delegate equality: the same target instance (this user control) and the same method. A
        /// subscription made by a different instance, or through a lambda that wraps
        /// ZoneSelector_Clicked, would not match and would stay attached. Nothing is returned and
        /// no control state other than the handler list changes, so the visual state of each
        /// control is left as it was.
        /// </summary>
        private void Helper_RemoveCallbackHandlerZoneSelectors()
        {
            // Remove all changed value callback handlers

            #region "Remote Model 1x4 with volume (NorvivexIHSRemote1Btn4Vol1)"

            button_remote_4ButtonsWithVol_button1_enable1.Click -= ZoneSelector_Clicked;
            // Each statement removes only one subscription. If ZoneSelector_Clicked had been
            // attached twice to the same control, a click would still invoke it once after this
            // method ran. Whatever code adds these handlers must therefore attach each one exactly
            // once for this helper to undo it fully.
            button_remote_4ButtonsWithVol_button1_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable4.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable5.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable6.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable7.Click -= ZoneSelector_Clicked;
            // This closes the button1 row at 8 detachments. In every layout below, the enable
            // suffix runs from 1 to 8 for each button, so a layout with N remote buttons
            // contributes N × 8 statements.
            button_remote_4ButtonsWithVol_button1_enable8.Click -= ZoneSelector_Clicked;

            // The button2 row repeats the same eight controls for the second remote button. The
            // running total reaches 16 after this row.
            button_remote_4ButtonsWithVol_button2_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable4.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable5.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable6.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable7.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable8.Click -= ZoneSelector_Clicked;

            // Each line reads a control field before touching its event, so every field must
            // already be assigned. If the fields come from x:Name in the XAML, InitializeComponent
            // assigns them. A null field would throw NullReferenceException here, and every
            // control after it in the method would stay subscribed.
            button_remote_4ButtonsWithVol_button3_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable4.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable5.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable6.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable7.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable8.Click -= ZoneSelector_Clicked;

            // The fourth and last row of this layout brings the layout to 4 × 8 = 32 detachments,
            // which is also the running total at the end of the region.
            button_remote_4ButtonsWithVol_button4_enable1.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable2.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable3.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable4.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable5.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable6.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable7.Click -= ZoneSelector_Clicked;
            // The order of statements has no effect on the result, because each removal is
            // independent of the others. Order matters only if a statement throws, since every
            // statement after it is skipped.
            button_remote_4ButtonsWithVol_button4_enable8.Click -= ZoneSelector_Clicked;

            #endregion


            #region "Remote Model 1x10 (SK3-41)"

            // This layout has ten remote buttons instead of four, so it is the largest group: 10 ×
            // 8 = 80 statements. The running total goes from 32 to 112 by the end of the region.
            button_remote_10Buttons_button1_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable8.Click -= ZoneSelector_Clicked;

            // The button2 row of the ten-button layout. The field names here share no suffix,
            // unlike the later layouts, which add _WP4R_EU, _WP4S, _WP4S_EU, _WP4M or _WP4M_EU to
            // keep each layout's controls separate. The running total is 48 after this row.
            button_remote_10Buttons_button2_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable8.Click -= ZoneSelector_Clicked;

            // Detaching from controls in a layout that is not currently shown is harmless. The
            // handler lists are updated whether or not the control is visible, so the helper does
            // not need to know which layout is active. The total is 56 after this row.
            button_remote_10Buttons_button3_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable8.Click -= ZoneSelector_Clicked;

            // button4 of the ten-button layout. This brings the total to 64, with six rows of this
            // layout still to come.
            button_remote_10Buttons_button4_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable8.Click -= ZoneSelector_Clicked;

            // button5 row. The total after this row is 72.
            button_remote_10Buttons_button5_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable8.Click -= ZoneSelector_Clicked;

            // button6 row. The total reaches 80 here, halfway through the 272 statements of the
            // method when counted as 80 of 272 is not half. Counted correctly, it is 80 of 272.
            button_remote_10Buttons_button6_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable8.Click -= ZoneSelector_Clicked;

            // button7 row. Its eight controls bring the total to 88.
            button_remote_10Buttons_button7_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable8.Click -= ZoneSelector_Clicked;

            // button8 row. The total after this row is 96.
            button_remote_10Buttons_button8_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable8.Click -= ZoneSelector_Clicked;

            // button9 row. The total reaches 104, with one row left in this layout.
            button_remote_10Buttons_button9_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable7.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable8.Click -= ZoneSelector_Clicked;

            // button10 is the last row of the ten-button layout. It brings the layout to its full
            // 80 and the running total to 112.
            button_remote_10Buttons_button10_enable1.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable2.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable3.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable4.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable5.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable6.Click -= ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable7.Click -= ZoneSelector_Clicked;
            // Once this line has run, none of the 80 ten-button controls invokes
            // ZoneSelector_Clicked on a click, provided each was subscribed once.
            button_remote_10Buttons_button10_enable8.Click -= ZoneSelector_Clicked;

            #endregion


            #region "Remote Model 1x4 with Volume EU (WP4R EU remote)"

            // This layout reuses the four-button-with-volume naming and adds the _WP4R_EU suffix.
            // These are therefore separate fields from the first region, and both sets must be
            // detached independently. Its 32 statements take the total from 112 to 144.
            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Click -= ZoneSelector_Clicked;

            // button2 row of the _WP4R_EU layout. The total is 128 after this row.
            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Click -= ZoneSelector_Clicked;

            // button3 row of the _WP4R_EU layout. The total is 136 after this row.
            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Click -= ZoneSelector_Clicked;

            // Last row of the _WP4R_EU layout, ending the region at a running total of 144.
            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Click -= ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Click -= ZoneSelector_Clicked;

            #endregion


            #region "Remote Model 1x4 with seperate Front/Back button (WP4S) NA - order type 771569-1110 and 416655-0090"

            // The _WP4S layout uses the 4Buttons field prefix rather than 4ButtonsWithVol, still
            // with four buttons of eight controls each. It adds 32 statements and takes the total
            // from 144 to 176.
            button_remote_4Buttons_button1_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4S.Click -= ZoneSelector_Clicked;

            // button2 row of the _WP4S layout. The total is 160 after this row.
            button_remote_4Buttons_button2_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4S.Click -= ZoneSelector_Clicked;

            // button3 row of the _WP4S layout. The total is 168 after this row.
            button_remote_4Buttons_button3_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4S.Click -= ZoneSelector_Clicked;

            // Last row of the _WP4S layout. The running total is 176 at the end of the region.
            button_remote_4Buttons_button4_enable1_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4S.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable8_WP4S.Click -= ZoneSelector_Clicked;

            #endregion


            #region "Remote Model 1x4 with seperate Front/Back button EU (WP4S EU) - order type 805555-1110"

            // The _WP4S_EU fields are distinct from the _WP4S ones above even though their rows
            // and enable numbers line up one to one. Detaching one set leaves the other
            // subscribed. This region takes the total from 176 to 208.
            button_remote_4Buttons_button1_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4S_EU.Click -= ZoneSelector_Clicked;

            // button2 row of the _WP4S_EU layout. The total is 192 after this row.
            button_remote_4Buttons_button2_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4S_EU.Click -= ZoneSelector_Clicked;

            // button3 row of the _WP4S_EU layout. The total is 200 after this row.
            button_remote_4Buttons_button3_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4S_EU.Click -= ZoneSelector_Clicked;

            // Last row of the _WP4S_EU layout, ending the region at 208.
            button_remote_4Buttons_button4_enable1_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4S_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable8_WP4S_EU.Click -= ZoneSelector_Clicked;

            #endregion


            #region "Remote Model 1x4 with seperate single M4 button (WP4M) NA - order type 805555-1110"

            // The _WP4M layout follows the same 4 × 8 grid with the 4Buttons prefix. Its 32
            // statements take the total from 208 to 240.
            button_remote_4Buttons_button1_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4M.Click -= ZoneSelector_Clicked;

            // button2 row of the _WP4M layout. The total is 224 after this row.
            button_remote_4Buttons_button2_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4M.Click -= ZoneSelector_Clicked;

            // button3 row of the _WP4M layout. The total is 232 after this row.
            button_remote_4Buttons_button3_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4M.Click -= ZoneSelector_Clicked;

            // Last row of the _WP4M layout. The running total is 240 here.
            button_remote_4Buttons_button4_enable1_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4M.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable8_WP4M.Click -= ZoneSelector_Clicked;

            #endregion


            #region "Remote Model 1x4 with seperate single M4 button (WP4M_EU) EU - order type 771569-1110"

            // The final layout, with the _WP4M_EU suffix, takes the total from 240 to 272, which
            // is every unsubscription the method performs: 34 remote buttons × 8 controls.
            button_remote_4Buttons_button1_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4M_EU.Click -= ZoneSelector_Clicked;

            // button2 row of the _WP4M_EU layout. The total is 256 after this row.
            button_remote_4Buttons_button2_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4M_EU.Click -= ZoneSelector_Clicked;

            // button3 row of the _WP4M_EU layout. The total is 264 after this row.
            button_remote_4Buttons_button3_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4M_EU.Click -= ZoneSelector_Clicked;

            // Last row of the last layout. After this row, all 272 controls listed in the method
            // are detached, assuming each was attached once by the same instance.
            button_remote_4Buttons_button4_enable1_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4M_EU.Click -= ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4M_EU.Click -= ZoneSelector_Clicked;
            // Any new zone-selector control added to one of these layouts needs a matching line
            // here. A control left out of this list keeps invoking ZoneSelector_Clicked after the
            // helper runs.
            button_remote_4Buttons_button4_enable8_WP4M_EU.Click -= ZoneSelector_Clicked;

            #endregion


        }
        #endregion "Helpers"


    }
}
