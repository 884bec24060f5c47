/*
 * Builds the settings record for one of thirteen pager buttons from a numbered text box and combo
 * box pair on this tab. The caller passes a zero-based index and a pager type. Only the ZMPS type
 * is filled in, and the index picks which pair of controls is read. The text box acts as an on/off
 * switch: text containing "disabled" or "null" leaves the button's fields unassigned. Otherwise
 * the command, three GPO settings, priority and filename are copied from the MenuItemData in the
 * combo box Tag, and zones and chime come from two helpers given that combo box. Every path
 * returns the new object with BtnNum set, even when the index or type is not handled.
 */
using System;
using System.Windows.Controls;
using OxyPlot;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Usercontrols
{
    public partial class PagerWindow_TabItem : UserControl
    {
        #region Buttons
        /// <summary>
        /// Takes a zero-based buttonIndex and a pager type, and returns a newly built
        /// Config_Button. Handled indexes run from 0 to 12, one for each numbered text box and
        /// combo box pair. The method reads the controls' state at the moment it is called, so the
        /// user's selections must already be in place. It only reads those controls and never
        /// changes them.
        /// </summary>
        private Config_Button Helper_GenerateButtonXConfig(int buttonIndex, PagerWindow_TabItem.PagerControlEnumType pagerType)
        {
            // A new wrapper is created on every call, so each caller owns its result and one
            // button's settings cannot carry over into another's.
            Config_Button myButtonClass = new Config_Button();
            // The inner button object is also created fresh on each call, and every property
            // assignment below writes into this instance.
            myButtonClass.Btn = new Config_ButtonX();
            // BtnNum is one-based and is set before any check. Index 0 gives 1 and index 12 gives
            // 13. An index outside the range, such as 13, still gives 14, so even the error and
            // unknown-type paths return a numbered button.
            myButtonClass.Btn.BtnNum = buttonIndex + 1;

            // Only the ZMPS pager type fills in button settings; any other value skips the whole
            // switch and goes to the else branch.
            if (pagerType == PagerControlEnumType.ZMPS)
            {
                // Each case reads its own hard-wired pair of controls, so the index is the only
                // link between the result and a particular text box and combo box.
                switch (buttonIndex)
                {
                    // Index 0 maps to textBox_pager_button1 and comboBox_pager_button1, and each
                    // later case moves both control numbers up by one.
                    case 0: // Button '1'
                        // The text is lowercased and searched for the substrings "disabled" or
                        // "null". So "Disabled", "NULL" or any longer text containing either word
                        // turns the button off. An empty text box contains neither word and counts
                        // as in use. ToLower follows the current culture.
                        if (!(textBox_pager_button1.Text.ToLower().Contains("disabled") || textBox_pager_button1.Text.ToLower().Contains("null")))
                        {
                            // Only this block assigns Used. When the check above fails, Used is
                            // never set by this method and keeps whatever value Config_ButtonX
                            // starts with.
                            myButtonClass.Btn.Used = true;
                            // Repeat and its delay are fixed constants, not taken from the combo
                            // box selection. Every enabled button is therefore built as
                            // non-repeating with a zero delay.
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // The combo box Tag is cast to MenuItemData again for each property. A
                            // Tag of another type throws InvalidCastException, and a null Tag
                            // throws NullReferenceException. So each enabled button needs a
                            // MenuItemData in its combo box Tag before this runs.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button1.Tag).Command.btn_command_statusUsed;
                            // Add appends the single execute command from the selected item to the
                            // button's Command collection rather than replacing the collection.
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button1.Tag).Command.btn_command_execute);
                            // The GPO outputs are copied as triples of state, active and pulse.
                            // The same order is used for outputs 1, 2 and 3.
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button1.Tag).Command.localgpo3_pulse;
                            // Zones and chime are not read from the Tag. The combo box control
                            // itself is passed to the two helpers, which derive these values from
                            // it.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button1);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button1);
                            // Priority and filename finish the copy; both are taken unchanged from
                            // the selected item's Command.
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button1.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button1.Tag).Command.btn_filename;
                        }
                        // For a disabled button, this break leaves the switch with BtnNum as the
                        // only field this method assigned.
                        break;
                    // Index 1 is button 2, with BtnNum 2. Its body repeats case 0 line for line,
                    // so a field added to one case needs the same line in all thirteen.
                    case 1: // Button '2'
                        // The enable check reads textBox_pager_button2, while the values below
                        // read comboBox_pager_button2. The two controls must stay paired by their
                        // shared number.
                        if (!(textBox_pager_button2.Text.ToLower().Contains("disabled") || textBox_pager_button2.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // StatusUsed is copied as is from the chosen item's Command, with no
                            // check of its own. This is the same in every case.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button2.Tag).Command.btn_command_statusUsed;
                            // Button 2 also receives exactly one command through Add, taken from
                            // the second combo box's selection.
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button2.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button2.Tag).Command.localgpo3_pulse;
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button2);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button2);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button2.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button2.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 2 becomes BtnNum 3 and is read from the third text box and combo box
                    // pair.
                    case 2: // Button '3'
                        if (!(textBox_pager_button3.Text.ToLower().Contains("disabled") || textBox_pager_button3.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // If the third combo box holds no MenuItemData in its Tag, this first
                            // cast is where building button 3 stops with an exception.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button3.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button3.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button3.Tag).Command.localgpo3_pulse;
                            // The helpers receive comboBox_pager_button3. So zones and chime for
                            // button 3 come from that control, not from the Tag values copied
                            // above.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button3);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button3);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button3.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button3.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 3 maps to button 4 and BtnNum 4.
                    case 3: // Button '4'
                        // Text such as "Button Disabled" in the fourth text box lowercases to
                        // contain "disabled". Button 4 then comes back with only BtnNum 4 set
                        // here.
                        if (!(textBox_pager_button4.Text.ToLower().Contains("disabled") || textBox_pager_button4.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // As in every case, StatusUsed for button 4 is read only after the
                            // text check passes, so a disabled button never touches its combo box
                            // Tag.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button4.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button4.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button4.Tag).Command.localgpo3_pulse;
                            // The fourth combo box is passed to both helpers in the same order as
                            // the other cases: zones first, chime second.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button4);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button4);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button4.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button4.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 4 maps to button 5, the fifth text box and combo box pair, giving
                    // BtnNum 5.
                    case 4: // Button '5'
                        // Text like "nullable" in the fifth text box contains the substring
                        // "null", so the match is by substring and not by whole word.
                        if (!(textBox_pager_button5.Text.ToLower().Contains("disabled") || textBox_pager_button5.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // Button 5's status flag comes from the fifth combo box Tag. It is the
                            // first of several casts of the same Tag in this block.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button5.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button5.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button5.Tag).Command.localgpo3_pulse;
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button5);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button5);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button5.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button5.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 5 maps to button 6, with BtnNum 6.
                    case 5: // Button '6'
                        // The sixth text box's text is lowercased only for the comparison; the
                        // control itself keeps its original casing.
                        if (!(textBox_pager_button6.Text.ToLower().Contains("disabled") || textBox_pager_button6.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // For button 6, the status, command, GPO, priority and filename values
                            // all come from one MenuItemData in comboBox_pager_button6.Tag.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button6.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button6.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button6.Tag).Command.localgpo3_pulse;
                            // Zones for button 6 come from the helper applied to
                            // comboBox_pager_button6.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button6);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button6);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button6.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button6.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 6 maps to button 7, with BtnNum 7.
                    case 6: // Button '7'
                        // The seventh text box decides whether the assignments below run at all
                        // for button 7.
                        if (!(textBox_pager_button7.Text.ToLower().Contains("disabled") || textBox_pager_button7.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button7.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button7.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button7.Tag).Command.localgpo3_pulse;
                            // Button 7's zones and chime are taken from the seventh combo box
                            // through the two helpers.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button7);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button7);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button7.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button7.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 7 maps to button 8, with BtnNum 8.
                    case 7: // Button '8'
                        // A blank eighth text box passes this check, so button 8 is built as used.
                        // Its combo box Tag must then hold a MenuItemData.
                        if (!(textBox_pager_button8.Text.ToLower().Contains("disabled") || textBox_pager_button8.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // Status for button 8 is read from the eighth combo box's Tag through
                            // the same cast used on every following line.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button8.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button8.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button8.Tag).Command.localgpo3_pulse;
                            // The eighth combo box feeds the zone and chime helpers for button 8.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button8);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button8);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button8.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button8.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 8 maps to button 9, with BtnNum 9.
                    case 8: // Button '9'
                        // The ninth text box is the on/off switch for button 9 and follows the
                        // same two-substring rule.
                        if (!(textBox_pager_button9.Text.ToLower().Contains("disabled") || textBox_pager_button9.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button9.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button9.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button9.Tag).Command.localgpo3_pulse;
                            // Zones and chime for button 9 are derived from comboBox_pager_button9
                            // by the helpers.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button9);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button9);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button9.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button9.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 9 is the first two-digit button: it maps to button 10 and BtnNum 10.
                    case 9: // Button '10'
                        // The check reads textBox_pager_button10, so the control number is always
                        // the index plus one.
                        if (!(textBox_pager_button10.Text.ToLower().Contains("disabled") || textBox_pager_button10.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // Button 10's status flag comes from the tenth combo box Tag.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button10.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button10.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button10.Tag).Command.localgpo3_pulse;
                            // The tenth combo box is handed to the zone and chime helpers for
                            // button 10.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button10);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button10);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button10.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button10.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 10 maps to button 11, with BtnNum 11.
                    case 10: // Button '11'
                        // The eleventh text box gates the rest of button 11's settings.
                        if (!(textBox_pager_button11.Text.ToLower().Contains("disabled") || textBox_pager_button11.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // For button 11, every copied field traces back to the MenuItemData in
                            // comboBox_pager_button11.Tag.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button11.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button11.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button11.Tag).Command.localgpo3_pulse;
                            // Zones and chime for button 11 come from comboBox_pager_button11
                            // through the helpers.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button11);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button11);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button11.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button11.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 11 maps to button 12, with BtnNum 12.
                    case 11: // Button '12'
                        // The twelfth text box is checked for "disabled" or "null" before button
                        // 12 is filled in.
                        if (!(textBox_pager_button12.Text.ToLower().Contains("disabled") || textBox_pager_button12.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // Button 12's status flag is read from the twelfth combo box Tag.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button12.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button12.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button12.Tag).Command.localgpo3_pulse;
                            // The twelfth combo box supplies zones and chime for button 12.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button12);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button12);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button12.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button12.Tag).Command.btn_filename;
                        }
                        break;
                    // Index 12 is the highest handled index. It maps to button 13 and BtnNum 13,
                    // and anything above it falls to default.
                    case 12: // Button '13'
                        // The thirteenth text box is the last on/off switch in the switch
                        // statement.
                        if (!(textBox_pager_button13.Text.ToLower().Contains("disabled") || textBox_pager_button13.Text.ToLower().Contains("null")))
                        {
                            myButtonClass.Btn.Used = true;
                            myButtonClass.Btn.Repeat = false;
                            myButtonClass.Btn.RepeatDelay = 0;
                            // Button 13 takes its status flag from comboBox_pager_button13.Tag,
                            // the last pair handled.
                            myButtonClass.Btn.StatusUsed = ((MenuItemData)comboBox_pager_button13.Tag).Command.btn_command_statusUsed;
                            myButtonClass.Btn.Command.Add(((MenuItemData)comboBox_pager_button13.Tag).Command.btn_command_execute);
                            myButtonClass.Btn.Gpo1 = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo1_state;
                            myButtonClass.Btn.Gpo1Active = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo1_active;
                            myButtonClass.Btn.Gpo1Pulse = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo1_pulse;
                            myButtonClass.Btn.Gpo2 = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo2_state;
                            myButtonClass.Btn.Gpo2Active = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo2_active;
                            myButtonClass.Btn.Gpo2Pulse = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo2_pulse;
                            myButtonClass.Btn.Gpo3 = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo3_state;
                            myButtonClass.Btn.Gpo3Active = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo3_active;
                            myButtonClass.Btn.Gpo3Pulse = ((MenuItemData)comboBox_pager_button13.Tag).Command.localgpo3_pulse;
                            // The helpers receive comboBox_pager_button13 for button 13's zones
                            // and chime.
                            myButtonClass.Btn.Zones = Helper_GetOutputSelectorValueFromSiblingControl(comboBox_pager_button13);
                            myButtonClass.Btn.Chime = Helper_GetOutputChimeSelectorValueFromSiblingControl(comboBox_pager_button13);
                            myButtonClass.Btn.Priority = ((MenuItemData)comboBox_pager_button13.Tag).Command.btn_priority;
                            myButtonClass.Btn.Filename = ((MenuItemData)comboBox_pager_button13.Tag).Command.btn_filename;
                        }
                        // After the last handled case, the method continues to the shared return
                        // below.
                        break;
                    // Any index outside 0 to 12 lands here, for example -1 or 13. The user sees an
                    // alert, but no exception is thrown and the method carries on.
                    default:
                        // The message includes the rejected index, for example "Param was 13". The
                        // alert offers the Continue button option.
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Helper_GenerateButtonXConfig switch param not found. Param was " + buttonIndex.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                        // After the alert, the method still returns the object. A caller gets
                        // BtnNum 14 for index 13, or 0 for index -1, with nothing else assigned
                        // here.
                        break;
                }
            }
            else
            {
                // A type other than ZMPS only writes to the console and shows no alert. The
                // returned button carries just BtnNum, the same as a disabled button's result.
                Console.WriteLine("Unknown pager control type. Please try again.");
            }
            // This single return serves every path: a filled-in record for an enabled ZMPS button,
            // and a numbered-only record otherwise.
            return myButtonClass;
        }
        #endregion
    }
}
