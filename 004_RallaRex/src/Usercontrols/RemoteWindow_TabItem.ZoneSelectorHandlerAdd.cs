/*
 * Wires every zone-selector button on the remote tab to one shared click handler,
 * ZoneSelector_Clicked. The buttons come in seven groups: one 4ButtonsWithVol layout, one
 * 10Buttons layout, and five more sets with the suffixes WP4R_EU, WP4S, WP4S_EU, WP4M and WP4M_EU.
 * In every group each remote button is paired with eight enable selectors, named buttonK_enableJ
 * where J runs from 1 to 8. The handler receives the clicked button as its sender, which is the
 * only way it can tell the 272 buttons apart. This file does not remove any subscription, so
 * Helper_AddCallbackHandlerZoneSelectors must run exactly once per control instance, after the
 * named buttons exist.
 */
using System.Windows;
using System.Windows.Controls;

using System.Net.Http;
using RallaRex;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        #region Helper functions

        #region Callback handlers

        /// <summary>
        /// Subscribes 272 Click events to the same handler, one statement per button, and returns
        /// nothing. The count is seven groups of eight selectors per remote button: 4, 10, 4, 4, 4,
        /// 4 and 4 remote buttons, so 32 + 80 + 5 × 32 = 272. Because C# `+=` appends to each
        /// button's invocation list, a second call would make ZoneSelector_Clicked fire twice per
        /// click on every button, and a third call three times. Each field must be non-null when
        /// this runs; a NullReferenceException part way through leaves the later buttons silently
        /// unwired while the earlier ones already respond. The compiler checks every field name, so
        /// renaming a control in the XAML without changing it here causes a build error, not a lost
        /// handler.
        /// </summary>
        private void Helper_AddCallbackHandlerZoneSelectors()
        {
            // First group, the 4ButtonsWithVol layout without a suffix: remote buttons 1 to 4,
            // each with selectors enable1 through enable8, gives 4 × 8 = 32 subscriptions. Each
            // button has its own invocation list, so the order of these statements does not affect
            // how clicks are dispatched.
            button_remote_4ButtonsWithVol_button1_enable1.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable2.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable3.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable4.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable5.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable6.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable7.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable8.Click += ZoneSelector_Clicked;
            // Remote button 2 of the 4ButtonsWithVol layout takes the next eight selectors,
            // enable1 to enable8, reaching 16 subscriptions so far. The handler cannot tell
            // button2_enable3 from button1_enable3 by the event alone; it has to inspect the
            // sender to find out which remote button and which selector was clicked.
            button_remote_4ButtonsWithVol_button2_enable1.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable2.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable3.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable4.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable5.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable6.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable7.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable8.Click += ZoneSelector_Clicked;
            // Remote button 3 of the 4ButtonsWithVol layout raises the running total to 24.
            // Deleting any one of these lines leaves that single selector visible but
            // unresponsive, because nothing else in this method subscribes it.
            button_remote_4ButtonsWithVol_button3_enable1.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable2.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable3.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable4.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable5.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable6.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable7.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable8.Click += ZoneSelector_Clicked;
            // Remote button 4 completes the first group at 32 subscriptions. The next group reuses
            // the same numbering scheme on separate fields, so indices like button4_enable8 appear
            // again below but refer to different controls.
            button_remote_4ButtonsWithVol_button4_enable1.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable2.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable3.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable4.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable5.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable6.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable7.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable8.Click += ZoneSelector_Clicked;

            // Second group, the 10Buttons layout: remote buttons 1 to 10 with eight selectors
            // each, 10 × 8 = 80 subscriptions, taking the running total from 32 to 112. Only the
            // number of remote buttons differs from the other groups; eight selectors per remote
            // button holds in all seven groups.
            button_remote_10Buttons_button1_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button1_enable8.Click += ZoneSelector_Clicked;
            // Remote button 2 of the 10Buttons layout brings this group to 16 and the overall
            // total to 48.
            button_remote_10Buttons_button2_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button2_enable8.Click += ZoneSelector_Clicked;
            // Remote button 3 of the 10Buttons layout brings this group to 24 and the overall
            // total to 56.
            button_remote_10Buttons_button3_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button3_enable8.Click += ZoneSelector_Clicked;
            // Remote button 4 of the 10Buttons layout brings this group to 32 and the overall
            // total to 64. Remote buttons 5 to 10, which the four-button groups lack, start after
            // these eight lines.
            button_remote_10Buttons_button4_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button4_enable8.Click += ZoneSelector_Clicked;
            // Remote button 5 of the 10Buttons layout is the first index that appears in no other
            // group, so this group and remote buttons 5 to 10 account for 48 of the 272
            // subscriptions.
            button_remote_10Buttons_button5_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button5_enable8.Click += ZoneSelector_Clicked;
            // Remote button 6 of the 10Buttons layout brings this group to 48 and the overall
            // total to 80.
            button_remote_10Buttons_button6_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button6_enable8.Click += ZoneSelector_Clicked;
            // Remote button 7 of the 10Buttons layout brings this group to 56 and the overall
            // total to 88.
            button_remote_10Buttons_button7_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button7_enable8.Click += ZoneSelector_Clicked;
            // Remote button 8 of the 10Buttons layout brings this group to 64 and the overall
            // total to 96.
            button_remote_10Buttons_button8_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button8_enable8.Click += ZoneSelector_Clicked;
            // Remote button 9 of the 10Buttons layout brings this group to 72 and the overall
            // total to 104.
            button_remote_10Buttons_button9_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button9_enable8.Click += ZoneSelector_Clicked;
            // Remote button 10 of the 10Buttons layout completes the group at 80, so the overall
            // total reaches 112. The field name uses the two-digit index button10, so any code
            // that reads the index back out of a control name has to handle a number wider than
            // one character.
            button_remote_10Buttons_button10_enable1.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable2.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable3.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable4.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable5.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable6.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable7.Click += ZoneSelector_Clicked;
            button_remote_10Buttons_button10_enable8.Click += ZoneSelector_Clicked;

            // Third group: the 4ButtonsWithVol prefix again, but with the suffix _WP4R_EU. These
            // are separate fields from the first group, not the same controls. Four remote buttons
            // times eight selectors gives 32 more subscriptions, taking the total from 112 to 144.
            button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU.Click += ZoneSelector_Clicked;
            // Remote button 2 of the _WP4R_EU set brings this group to 16 and the overall total to
            // 128.
            button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU.Click += ZoneSelector_Clicked;
            // Remote button 3 of the _WP4R_EU set brings this group to 24 and the overall total to
            // 136.
            button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU.Click += ZoneSelector_Clicked;
            // Remote button 4 of the _WP4R_EU set completes the group at 32, so the overall total
            // reaches 144.
            button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU.Click += ZoneSelector_Clicked;
            button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU.Click += ZoneSelector_Clicked;

            // Fourth group: the 4Buttons prefix without "WithVol", with the suffix _WP4S. It has
            // the same 4 × 8 shape as the groups before it, adding 32 and taking the total from
            // 144 to 176.
            button_remote_4Buttons_button1_enable1_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4S.Click += ZoneSelector_Clicked;
            // Remote button 2 of the _WP4S set brings this group to 16 and the overall total to
            // 160.
            button_remote_4Buttons_button2_enable1_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4S.Click += ZoneSelector_Clicked;
            // Remote button 3 of the _WP4S set brings this group to 24 and the overall total to
            // 168.
            button_remote_4Buttons_button3_enable1_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4S.Click += ZoneSelector_Clicked;
            // Remote button 4 of the _WP4S set completes the group at 32, so the overall total
            // reaches 176.
            button_remote_4Buttons_button4_enable1_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4S.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable8_WP4S.Click += ZoneSelector_Clicked;

            // Fifth group: the 4Buttons prefix with the suffix _WP4S_EU. Its names differ from the
            // previous group only by the trailing _EU, so copying a line between the two blocks
            // without changing the suffix would subscribe the same button twice and leave another
            // unwired. It adds 32, taking the total from 176 to 208.
            button_remote_4Buttons_button1_enable1_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4S_EU.Click += ZoneSelector_Clicked;
            // Remote button 2 of the _WP4S_EU set brings this group to 16 and the overall total to
            // 192.
            button_remote_4Buttons_button2_enable1_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4S_EU.Click += ZoneSelector_Clicked;
            // Remote button 3 of the _WP4S_EU set brings this group to 24 and the overall total to
            // 200.
            button_remote_4Buttons_button3_enable1_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4S_EU.Click += ZoneSelector_Clicked;
            // Remote button 4 of the _WP4S_EU set completes the group at 32, so the overall total
            // reaches 208.
            button_remote_4Buttons_button4_enable1_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4S_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable8_WP4S_EU.Click += ZoneSelector_Clicked;

            // Sixth group: the 4Buttons prefix with the suffix _WP4M, again four remote buttons
            // times eight selectors. It adds 32, taking the total from 208 to 240.
            button_remote_4Buttons_button1_enable1_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4M.Click += ZoneSelector_Clicked;
            // Remote button 2 of the _WP4M set brings this group to 16 and the overall total to
            // 224.
            button_remote_4Buttons_button2_enable1_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4M.Click += ZoneSelector_Clicked;
            // Remote button 3 of the _WP4M set brings this group to 24 and the overall total to
            // 232.
            button_remote_4Buttons_button3_enable1_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4M.Click += ZoneSelector_Clicked;
            // Remote button 4 of the _WP4M set completes the group at 32, so the overall total
            // reaches 240.
            button_remote_4Buttons_button4_enable1_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4M.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable8_WP4M.Click += ZoneSelector_Clicked;

            // Seventh and last group: the 4Buttons prefix with the suffix _WP4M_EU. The same
            // trailing _EU hazard as the _WP4S pair applies here. It adds the final 32, taking the
            // total from 240 to 272.
            button_remote_4Buttons_button1_enable1_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable2_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable3_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable4_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable5_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable6_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable7_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button1_enable8_WP4M_EU.Click += ZoneSelector_Clicked;
            // Remote button 2 of the _WP4M_EU set brings this group to 16 and the overall total to
            // 256.
            button_remote_4Buttons_button2_enable1_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable2_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable3_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable4_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable5_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable6_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable7_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button2_enable8_WP4M_EU.Click += ZoneSelector_Clicked;
            // Remote button 3 of the _WP4M_EU set brings this group to 24 and the overall total to
            // 264.
            button_remote_4Buttons_button3_enable1_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable2_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable3_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable4_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable5_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable6_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable7_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button3_enable8_WP4M_EU.Click += ZoneSelector_Clicked;
            // Remote button 4 of the _WP4M_EU set begins the last eight subscriptions, which run
            // through enable8.
            button_remote_4Buttons_button4_enable1_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable2_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable3_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable4_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable5_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable6_WP4M_EU.Click += ZoneSelector_Clicked;
            button_remote_4Buttons_button4_enable7_WP4M_EU.Click += ZoneSelector_Clicked;
            // The final statement makes the count 272, one handler per selector. A new layout or a
            // new selector has to be added here as well, or its button will not react to clicks.
            button_remote_4Buttons_button4_enable8_WP4M_EU.Click += ZoneSelector_Clicked;
        }

        #endregion

        #endregion
    }
}
