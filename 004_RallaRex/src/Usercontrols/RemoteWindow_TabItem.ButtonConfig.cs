/*
 * Builds the configuration record for one key of a wallpanel remote from the controls on this tab.
 * The caller passes a zero-based key index and a panel model; the method creates a fresh
 * Config_Button with a new Config_ButtonX inside it and stores the one-based key number. It then
 * picks the text box and combo box that belong to that model and key. If the text box reads as
 * disabled or null, the record goes back with no further fields written here. Otherwise the
 * settings held in the combo box's Tag are copied field by field into the record. Nothing is kept
 * between calls, so keys can be generated one at a time in any order, and each call returns a new
 * object.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Media;

using RallaRex.Repository;
using Newtonsoft.Json;
using System.Net.Http;
using Config_Button = RallaRex.Repository.RepoConfig.Config_Button;
using Config_ButtonX = RallaRex.Repository.RepoConfig.Config_ButtonX;

#endregion
namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for RemoteWindow_TabItem.xaml
    /// </summary>
    public partial class RemoteWindow_TabItem : UserControl
    {
        // This function fills a Config_Button entry for the given buttonID.
        // param 'buttonIndex': index of the button to be generated starting from 0
        // param 'wallpanelType': type of the remote control
        public Config_Button Helper_GenerateButtonXConfig(int buttonIndex, RemoteControlEnumType wallpanelType)
        {
            // setup global button
            Config_Button newButton = new Config_Button();

            // new button in memory
            newButton.Btn = new Config_ButtonX();

            // save button number
            newButton.Btn.BtnNum = buttonIndex + 1;

            // decide type of wallpanel
            switch (wallpanelType)
            {
                // The WP10 model is the only one with ten keys, so its inner switch covers indices
                // 0 to 9. Any other index reaches the inner default, and the returned record then
                // has only BtnNum assigned by this method; for example, index 10 gives BtnNum 11
                // and nothing else.
                case RemoteControlEnumType.WP10: // WP10 Wallpanel
                    // This inner switch chooses the control pair for one key. A break inside one
                    // of its cases, including the early break after the disabled test, leaves only
                    // this inner switch. Control then reaches the outer break below and the method
                    // returns whatever has been filled in so far.
                    switch (buttonIndex)
                    {
                        // Index 0 is the first key. BtnNum was already set above to 0 + 1 = 1, and
                        // the controls read here carry the button1 suffix, so the number in the
                        // record matches the control suffix. The same offset of one holds for
                        // every case in this method.
                        case 0:                                                      // Button 1                            
                            // The text is lowered before the test because string.Contains compares
                            // case-sensitively; "Disabled", "DISABLED" and "disabled" therefore
                            // all match. The test is a substring search, so any text that contains
                            // either word, such as "null command", also skips the key. On a match,
                            // the break leaves the inner switch before any cast of the combo box
                            // Tag, so a skipped key never needs a valid Tag.
                            if (textBox_remote_10Buttons_button1.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button1.Text.ToLower().Contains("null")) { break; }

                            // Used is written as true only on this path. A skipped key never has
                            // Used assigned by this method, so for a disabled key a caller sees
                            // whatever value a newly constructed Config_ButtonX holds.
                            newButton.Btn.Used = true;
                            // Repeat and RepeatDelay are fixed here instead of being read from the
                            // selected command. Every key copied from a combo box therefore ends
                            // up with auto-repeat off, whatever entry was chosen.
                            newButton.Btn.Repeat = false;
                            // A delay of 0 goes with Repeat being false. Any new repeat option
                            // would have to set both values together, in this case and in each
                            // sibling case that copies from a combo box.
                            newButton.Btn.RepeatDelay = 0;
                            // The combo box Tag must hold a MenuItemData, and its Command carries
                            // the settings of the chosen entry. The explicit cast throws
                            // InvalidCastException if Tag holds some other type. Reading Command
                            // throws NullReferenceException if Tag is null. Every enabled key
                            // therefore needs its combo box Tag filled before this method runs.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_obeyMasterOverride;
                            // Cmd is copied straight from btn_command_cmd. It is a separate field
                            // from the Command collection filled two lines below, and each of the
                            // two has its own source in the command data.
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_cmd;
                            // For keys 1 to 6 of this model, StatusUsed follows the selected
                            // command's btn_command_statusUsed. Keys 7 to 10 below set it to false
                            // instead.
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_statusUsed;
                            // Add appends the selected execute string to the Command collection;
                            // it does not replace it. The collection belongs to the Config_ButtonX
                            // created at the top of this call, so this line adds exactly one entry
                            // per call. Running this case twice on the same record would leave two
                            // entries.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_command_execute);                            
                            // Each local output is copied as a triple: a state value into GpoN, an
                            // active value into GpoNActive and a pulse value into GpoNPulse. They
                            // come from localgpoN_state, localgpoN_active and localgpoN_pulse with
                            // the same N. This first triple uses N = 1.
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo1_pulse;
                            // The second triple follows the same pattern with N = 2. Its three
                            // fields must come from the same command so that state, active and
                            // pulse stay consistent with each other.
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo2_pulse;
                            // The third and last triple uses N = 3. No model in this method writes
                            // more than three outputs, so a fourth output would need new lines in
                            // every copying case.
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.localgpo3_pulse;
                            // Zones takes btn_activateOutputs and Chime takes btn_activateChimes.
                            // The field names on the two sides differ, so searching the command
                            // data for Zones or Chime will not find where these values come from.
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_activateOutputs;
                            // Chime is copied as it stands, with no range check. Whatever value
                            // the selected command carries ends up in the record.
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_activateChimes;
                            // Priority is passed through unchanged from btn_priority. This method
                            // does not compare priorities between keys or between panel models.
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_priority;
                            // Filename is the last value read from the Tag. Every field the
                            // enabled path writes has now been set, and the break hands the
                            // finished record back to the caller.
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button1.Tag).Command.btn_filename;                            

                            // This break ends the key 1 case. Only the fields written above differ
                            // from a newly constructed Config_ButtonX.
                            break;
                        // Index 1 becomes BtnNum 2. This case reads the button2 text box and combo
                        // box and copies the same fields in the same order as the first key.
                        case 1:                                                     // Button 2
                            // This is the same disabled or null gate as for the first key, applied
                            // to the button2 text box. A key that is skipped here does not stop
                            // the caller from generating the other keys, because each call is
                            // independent.
                            if (textBox_remote_10Buttons_button2.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button2.Text.ToLower().Contains("null")) { break; }

                            // Used, Repeat and RepeatDelay take the same fixed values as on every
                            // enabled key that is copied from a combo box.
                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // Each line re-casts comboBox_remote_10Buttons_button2.Tag. The cast
                            // returns the same object every time, so all fields of this key come
                            // from one command entry.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the key 2 selection. Because a
                            // fresh record is built on every call, entries never carry over from
                            // an earlier key.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.localgpo3_pulse;
                            // The output and chime values for key 2 are read from that key's own
                            // combo box, so different keys on the same panel can target different
                            // zones and chimes.
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button2.Tag).Command.btn_filename;

                            // Key 2 is finished; the record now carries BtnNum 2 and the key 2
                            // selection.
                            break;
                        // Index 2 becomes BtnNum 3 and uses the button3 controls. The copy is the
                        // same as for keys 1 and 2, including StatusUsed taken from the command.
                        case 2:                                                     // Button 3
                            // The gate is lowered and searched on the button3 text box. An empty
                            // text box contains neither word, so it passes the gate and the copy
                            // goes ahead.
                            if (textBox_remote_10Buttons_button3.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button3.Text.ToLower().Contains("null")) { break; }

                            // From here on, the enabled path for key 3 writes every field listed
                            // below, starting with the fixed repeat settings.
                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_statusUsed;
                            // Key 3 appends its own execute string. The collection holds one entry
                            // once this case has run.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_priority;
                            // Filename is the last value copied for key 3, taken from the button3
                            // combo box.
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button3.Tag).Command.btn_filename;

                            break;
                        // Index 3 becomes BtnNum 4 and reads the button4 controls. Only the
                        // control suffix differs from the cases above.
                        case 3:                                                     // Button 4
                            // Text containing "null" counts as not in use, in the same way as
                            // "disabled", so either word in the button4 text box skips the whole
                            // copy.
                            if (textBox_remote_10Buttons_button4.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button4.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_statusUsed;
                            // Key 4's execute string is appended. If the combo box Tag had not
                            // been set, the cast on the first read above would already have thrown
                            // before this line.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_priority;
                            // Key 4 ends with Filename, just as keys 1 to 3 do.
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button4.Tag).Command.btn_filename;

                            break;
                        // Index 4 becomes BtnNum 5 with the button5 controls. On this model index
                        // 4 is an ordinary key; on the WP4R family the same index selects the
                        // rotary.
                        case 4:                                                     // Button 5
                            // The gate reads the button5 text box. A match returns the record with
                            // BtnNum 5 and nothing else written by this method.
                            if (textBox_remote_10Buttons_button5.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button5.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_statusUsed;
                            // Key 5 adds one execute string taken from its combo box Tag.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button5.Tag).Command.btn_filename;
                         
                            // Key 5 is complete, with StatusUsed still taken from the command.
                            break;
                        // Index 5 becomes BtnNum 6. This is the last WP10 key whose StatusUsed
                        // comes from the selected command.
                        case 5:                                                     // Button 6
                            // The gate reads the button6 text box, in the same way as for the keys
                            // before it.
                            if (textBox_remote_10Buttons_button6.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button6.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_cmd;
                            // Key 6 appends its execute string taken from the button6 combo box.
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button6.Tag).Command.btn_filename;

                            break;
                        // Index 6 becomes BtnNum 7. From this key to key 10, StatusUsed is set to
                        // false instead of being copied, so btn_command_statusUsed is not read for
                        // these four keys.
                        case 6:                                                     // Button 7
                            // The gate reads the button7 text box before the fixed StatusUsed
                            // assignment, so a skipped key 7 never has StatusUsed written here.
                            if (textBox_remote_10Buttons_button7.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button7.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // StatusUsed is forced to false for key 7 whatever the command holds.
                            // Changing this to a copy would make keys 7 to 10 behave like keys 1
                            // to 6.
                            newButton.Btn.StatusUsed = false;
                            // Here StatusUsed is written before ObeyMasterOverride, while the
                            // earlier keys write it afterwards. Each assignment touches a
                            // different field, so this order has no effect on the result.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_command_cmd;
                            // Key 7 still appends its execute string from the button7 combo box
                            // Tag.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button7.Tag).Command.btn_filename;

                            break;
                        // Index 7 becomes BtnNum 8, with the same copy as key 7 and StatusUsed
                        // fixed to false.
                        case 7:                                                     // Button 8
                            // The gate reads the button8 text box.
                            if (textBox_remote_10Buttons_button8.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button8.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // Key 8 gets the same fixed StatusUsed of false as keys 7, 9 and 10.
                            newButton.Btn.StatusUsed = false;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_command_cmd;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button8.Tag).Command.btn_filename;
                        
                            break;
                        // Index 8 becomes BtnNum 9 and uses the button9 controls.
                        case 8:                                                     // Button 9
                            // The gate reads the button9 text box; a match leaves the key 9 record
                            // with BtnNum 9 only.
                            if (textBox_remote_10Buttons_button9.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button9.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // StatusUsed is fixed to false for key 9.
                            newButton.Btn.StatusUsed = false;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_command_cmd;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button9.Tag).Command.btn_filename;

                            break;
                        // Index 9 is the highest WP10 index and becomes BtnNum 10. It reads the
                        // button10 controls.
                        case 9:                                                     // Button 10
                            // The gate reads the button10 text box; the word test matches anywhere
                            // in the text, not only the whole text.
                            if (textBox_remote_10Buttons_button10.Text.ToLower().Contains("disabled") || textBox_remote_10Buttons_button10.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // StatusUsed is fixed to false for key 10, the last of the four keys
                            // treated this way.
                            newButton.Btn.StatusUsed = false;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_command_cmd;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_priority;
                            // This is the last field copied on the WP10 model.
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_10Buttons_button10.Tag).Command.btn_filename;

                            break;
                        // Indices outside 0 to 9 land here. A negative index such as -1 gives
                        // BtnNum 0, and no other field is written.
                        default:
                            break;
                    }
                    // This outer break is reached after every inner case of the WP10 model,
                    // whether that case filled the record, skipped it or found no matching index.
                    break;

                // The WP4R model has four push keys at indices 0 to 3 and a rotary control at
                // index 4. All five use controls whose names start with remote_4ButtonsWithVol.
                case RemoteControlEnumType.WP4R:  // WP4R Wallpanel (with volume)
                    switch (buttonIndex)
                    {
                        // Index 0 becomes BtnNum 1 on WP4R and reads the 4ButtonsWithVol_button1
                        // controls.
                        case 0:                                                     // Button 1
                            // The same gate as on WP10 is applied, here to the WP4R button1 text
                            // box.
                            if (textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button1.Text.ToLower().Contains("null")) { break; }

                            // Every enabled WP4R key gets Used true, auto-repeat off and a zero
                            // delay.
                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_cmd;
                            // On WP4R, StatusUsed is copied from the command for all five inputs,
                            // including the rotary.
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the button1 combo box Tag.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1.Tag).Command.btn_filename;

                            // WP4R key 1 is done.
                            break;
                        // Index 1 becomes BtnNum 2 and uses the WP4R button2 controls.
                        case 1:                                                     // Button 2
                            // The gate reads the WP4R button2 text box.
                            if (textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button2.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2.Tag).Command.btn_filename;

                            break;
                        // Index 2 becomes BtnNum 3 and uses the WP4R button3 controls.
                        case 2:                                                     // Button 3
                            // The gate reads the WP4R button3 text box.
                            if (textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button3.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3.Tag).Command.btn_filename;

                            break;
                        // Index 3 becomes BtnNum 4. It is the last push key of WP4R.
                        case 3:                                                     // Button 4
                            // The gate reads the WP4R button4 text box.
                            if (textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button4.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4.Tag).Command.btn_filename;

                            break;
                        // Index 4 becomes BtnNum 5 and reads the rotary controls instead of a
                        // fifth button pair.
                        case 4:                                                     // Button 5 - Rotary
                            // The gate reads textBox_remote_4ButtonsWithVol_rotary. "Disabled" or
                            // "null" there leaves the rotary record with only BtnNum 5 assigned.
                            if (textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary.Text.ToLower().Contains("null")) { break; }

                            // note: at the moment this is still a standard button
                            newButton.Btn.Used = true;
                            // The rotary gets the same fixed repeat settings as the push keys, so
                            // the record gives no sign of being a rotary apart from BtnNum 5.
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // All rotary values come from
                            // comboBox_remote_4ButtonsWithVol_rotary.Tag, which must hold a
                            // MenuItemData in the same way as the push key combo boxes.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_statusUsed;
                            // The rotary adds one execute string, just like a push key.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary.Tag).Command.btn_filename;

                            // The WP4R rotary case ends here.
                            break;
                        // An index of 5 or more on WP4R lands here and returns only the key
                        // number.
                        default:
                            break;
                    }
                    // Control leaves the WP4R branch and returns the record.
                    break;

                // The WPVOL model has no configurable push keys. Indices 0 to 3 are filled with
                // fixed blank values, and only index 4, the rotary, is read from the controls.
                case RemoteControlEnumType.WPVOL:  // WPVOL Wallpanel (only with volume)
                    // setup all 4 buttons with the same command, only the click response button with volume functions
                    switch (buttonIndex)
                    {
                        // The four stacked labels share one body, so indices 0, 1, 2 and 3 produce
                        // identical records apart from BtnNum 1 to 4.
                        case 0:                                                     // Button 1
                        case 1:                                                     // Button 2
                        case 2:                                                     // Button 3
                        case 3:                                                     // Button 4
                            // These keys are marked Used false and no text box or combo box is
                            // read. They therefore never throw on a missing Tag and never depend
                            // on the user's input.
                            newButton.Btn.Used = false;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // ObeyMasterOverride is fixed to true for the blank keys, unlike the
                            // enabled keys, which copy it from the command.
                            newButton.Btn.ObeyMasterOverride = true;
                            // Cmd is set to an empty string rather than left as constructed.
                            newButton.Btn.Cmd = "";
                            // One empty string is appended to the Command collection. A blank key
                            // therefore ends with one entry, just as an enabled key does, while a
                            // skipped key ends with none.
                            newButton.Btn.Command.Add("");
                            // All three output state fields are set to empty strings, and their
                            // active and pulse values are set to 0.
                            newButton.Btn.Gpo1 = "";
                            newButton.Btn.Gpo1Active = 0;
                            newButton.Btn.Gpo1Pulse = 0;
                            newButton.Btn.Gpo2 = "";
                            newButton.Btn.Gpo2Active = 0;
                            newButton.Btn.Gpo2Pulse = 0;
                            newButton.Btn.Gpo3 = "";
                            newButton.Btn.Gpo3Active = 0;
                            newButton.Btn.Gpo3Pulse = 0;
                            // Zones, Chime and Priority are all 0, so the blank keys name no
                            // outputs and no chimes.
                            newButton.Btn.Zones = 0;
                            newButton.Btn.Chime = 0;
                            newButton.Btn.Priority = 0;
                            // StatusUsed is not written for these keys and keeps whatever value a
                            // new Config_ButtonX holds.
                            newButton.Btn.Filename = "";

                            // The shared break ends all four blank key cases at once.
                            break;
                        // Index 4 becomes BtnNum 5 and is the only WPVOL input taken from the
                        // screen.
                        case 4:                                                     // Button 5 - Rotary
                            // The gate reads textBox_remote_VolRotary_rotary. Only on this index
                            // can WPVOL produce a record with Used set to true.
                            if (textBox_remote_VolRotary_rotary.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary.Text.ToLower().Contains("null")) { break; }

                            // note: at the moment this is still a standard button
                            newButton.Btn.Used = true;
                            // The rotary copy follows the same field order as a push key on the
                            // other models.
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // Values come from comboBox_remote_VolRotary_rotary.Tag, which is also
                            // the only combo box this model reads.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_statusUsed;
                            // The WPVOL rotary's execute string is appended to its Command
                            // collection.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_VolRotary_rotary.Tag).Command.btn_filename;

                            break;
                        // An index of 5 or more on WPVOL returns just the key number.
                        default:
                            break;
                    }

                    // This break ends the WPVOL branch.
                    break;

                // The WP4S model has four keys at indices 0 to 3 and no rotary, so index 4 falls
                // to the inner default. Its controls end in _WP4S.
                case RemoteControlEnumType.WP4S:  // WP4S Wallpanel (without volume)
                    switch (buttonIndex)
                    {
                        // Index 0 becomes BtnNum 1 and reads the WP4S button1 controls.
                        case 0:                                                     // Button 1
                            // The gate reads textBox_remote_4Buttons_button1_WP4S.
                            if (textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4S.Text.ToLower().Contains("null")) { break; }

                            // Enabled WP4S keys get the same fixed repeat settings as the other
                            // models.
                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the WP4S button1 combo box.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S.Tag).Command.btn_filename;

                            break;
                        // Index 1 becomes BtnNum 2 and reads the WP4S button2 controls.
                        case 1:                                                     // Button 2
                            if (textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4S.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S.Tag).Command.btn_filename;

                            break;
                        // Index 2 becomes BtnNum 3 and reads the WP4S button3 controls.
                        case 2:                                                     // Button 3
                            if (textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4S.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S.Tag).Command.btn_filename;

                            break;
                        // Index 3 becomes BtnNum 4, the last key of WP4S.
                        case 3:                                                     // Button 4
                            if (textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4S.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S.Tag).Command.btn_filename;

                            break;
                        // Any other index on WP4S, including 4, returns only BtnNum.
                        default:
                            break;
                    }
                    // This break ends the WP4S branch.
                    break;

                // WP4S_EU mirrors WP4S key for key but reads its own controls, which end in
                // _WP4S_EU. The two models never share input.
                case RemoteControlEnumType.WP4S_EU:  // WP4S EU Wallpanel (without volume)
                    switch (buttonIndex)
                    {
                        // Index 0 becomes BtnNum 1 and reads the WP4S_EU button1 controls.
                        case 0:                                                     // Button 1
                            // The gate reads textBox_remote_4Buttons_button1_WP4S_EU.
                            if (textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4S_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the WP4S_EU button1 combo box.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4S_EU.Tag).Command.btn_filename;

                            break;
                        // Index 1 becomes BtnNum 2 and reads the WP4S_EU button2 controls.
                        case 1:                                                     // Button 2
                            if (textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4S_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4S_EU.Tag).Command.btn_filename;

                            break;
                        // Index 2 becomes BtnNum 3 and reads the WP4S_EU button3 controls.
                        case 2:                                                     // Button 3
                            if (textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4S_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4S_EU.Tag).Command.btn_filename;

                            break;
                        // Index 3 becomes BtnNum 4, the last WP4S_EU key.
                        case 3:                                                     // Button 4
                            if (textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4S_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4S_EU.Tag).Command.btn_filename;

                            break;
                        // WP4S_EU has no index 4, so indices 4 and above return the key number
                        // only.
                        default:
                            break;
                    }
                    break;

                // WP4M has four keys, like WP4S, and reads controls ending in _WP4M.
                case RemoteControlEnumType.WP4M:  // WP4M Wallpanel (without volume)
                    switch (buttonIndex)
                    {
                        // Index 0 becomes BtnNum 1 and reads the WP4M button1 controls.
                        case 0:                                                     // Button 1
                            // The gate reads textBox_remote_4Buttons_button1_WP4M.
                            if (textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4M.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the WP4M button1 combo box.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M.Tag).Command.btn_filename;
                            break;
                        // Index 1 becomes BtnNum 2 and reads the WP4M button2 controls.
                        case 1:                                                     // Button 2
                            if (textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4M.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M.Tag).Command.btn_filename;
                            break;
                        // Index 2 becomes BtnNum 3 and reads the WP4M button3 controls.
                        case 2:                                                     // Button 3
                            if (textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4M.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M.Tag).Command.btn_filename;
                            break;
                        // Index 3 becomes BtnNum 4, the last WP4M key.
                        case 3:                                                     // Button 4
                            if (textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4M.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M.Tag).Command.btn_filename;
                            break;
                        // Indices outside 0 to 3 on WP4M return only BtnNum.
                        default:
                            break;
                    }
                    break;

                // WP4M_EU repeats the WP4M layout with controls ending in _WP4M_EU.
                case RemoteControlEnumType.WP4M_EU:  // WP4M EU Wallpanel (without volume)
                    switch (buttonIndex)
                    {
                        // Index 0 becomes BtnNum 1 and reads the WP4M_EU button1 controls.
                        case 0:                                                     // Button 1
                            // The gate reads textBox_remote_4Buttons_button1_WP4M_EU.
                            if (textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button1_WP4M_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the WP4M_EU button1 combo box.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button1_WP4M_EU.Tag).Command.btn_filename;
                            break;
                        // Index 1 becomes BtnNum 2 and reads the WP4M_EU button2 controls.
                        case 1:                                                     // Button 2
                            if (textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button2_WP4M_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button2_WP4M_EU.Tag).Command.btn_filename;
                            break;
                        // Index 2 becomes BtnNum 3 and reads the WP4M_EU button3 controls.
                        case 2:                                                     // Button 3
                            if (textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button3_WP4M_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button3_WP4M_EU.Tag).Command.btn_filename;
                            break;
                        // Index 3 becomes BtnNum 4, the last WP4M_EU key.
                        case 3:                                                     // Button 4
                            if (textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("disabled") || textBox_remote_4Buttons_button4_WP4M_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4Buttons_button4_WP4M_EU.Tag).Command.btn_filename;
                            break;
                        // WP4M_EU has no index 4, so indices 4 and above return only BtnNum.
                        default:
                            break;
                    }
                    break;

                // WP4R_EU matches WP4R: four push keys plus a rotary at index 4. Its controls end
                // in _WP4R_EU.
                case RemoteControlEnumType.WP4R_EU:  // WP4R EU Wallpanel (with volume)
                    switch (buttonIndex)
                    {
                        // Index 0 becomes BtnNum 1 and reads the WP4R_EU button1 controls.
                        case 0:                                                     // Button 1
                            // The gate reads textBox_remote_4ButtonsWithVol_button1_WP4R_EU.
                            if (textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button1_WP4R_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended from the WP4R_EU button1 combo box.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button1_WP4R_EU.Tag).Command.btn_filename;

                            break;
                        // Index 1 becomes BtnNum 2 and reads the WP4R_EU button2 controls.
                        case 1:                                                     // Button 2
                            if (textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button2_WP4R_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button2_WP4R_EU.Tag).Command.btn_filename;

                            break;
                        // Index 2 becomes BtnNum 3 and reads the WP4R_EU button3 controls.
                        case 2:                                                     // Button 3
                            if (textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button3_WP4R_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button3_WP4R_EU.Tag).Command.btn_filename;

                            break;
                        // Index 3 becomes BtnNum 4, the last WP4R_EU push key.
                        case 3:                                                     // Button 4
                            if (textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_button4_WP4R_EU.Text.ToLower().Contains("null")) { break; }

                            newButton.Btn.Used = true;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_statusUsed;
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_button4_WP4R_EU.Tag).Command.btn_filename;

                            break;
                        // Index 4 becomes BtnNum 5 and reads the WP4R_EU rotary controls.
                        case 4:                                                     // Button 5 - Rotary
                            // The gate reads textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.
                            if (textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("disabled") || textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Text.ToLower().Contains("null")) { break; }

                            // note: at the moment this is still a standard button
                            newButton.Btn.Used = true;
                            // The WP4R_EU rotary gets the same fixed repeat settings as a push
                            // key.
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // Values come from the WP4R_EU rotary combo box Tag.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_statusUsed;
                            // The rotary appends one execute string.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU.Tag).Command.btn_filename;

                            break;
                        // An index of 5 or more on WP4R_EU returns just BtnNum.
                        default:
                            break;
                    }
                    // This break ends the WP4R_EU branch.
                    break;

                // WPVOL_EU follows WPVOL: blank fixed records for indices 0 to 3 and a rotary
                // copied from its controls at index 4.
                case RemoteControlEnumType.WPVOL_EU:  // WPVOL EU Wallpanel (only with volume)
                    // setup all 4 buttons with the same command, only the click response button with volume functions
                    switch (buttonIndex)
                    {
                        // The four stacked labels share the blank body, so BtnNum 1 to 4 are the
                        // only difference between these records.
                        case 0:                                                     // Button 1
                        case 1:                                                     // Button 2
                        case 2:                                                     // Button 3
                        case 3:                                                     // Button 4
                            // The blank keys are Used false, and no WPVOL_EU control is read for
                            // them.
                            newButton.Btn.Used = false;
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // ObeyMasterOverride is fixed to true here too, matching the WPVOL
                            // blank keys.
                            newButton.Btn.ObeyMasterOverride = true;
                            newButton.Btn.Cmd = "";
                            // An empty string becomes the single Command entry of each blank
                            // WPVOL_EU key.
                            newButton.Btn.Command.Add("");
                            newButton.Btn.Gpo1 = "";
                            newButton.Btn.Gpo1Active = 0;
                            newButton.Btn.Gpo1Pulse = 0;
                            newButton.Btn.Gpo2 = "";
                            newButton.Btn.Gpo2Active = 0;
                            newButton.Btn.Gpo2Pulse = 0;
                            newButton.Btn.Gpo3 = "";
                            newButton.Btn.Gpo3Active = 0;
                            newButton.Btn.Gpo3Pulse = 0;
                            newButton.Btn.Zones = 0;
                            newButton.Btn.Chime = 0;
                            newButton.Btn.Priority = 0;
                            // Filename is left empty, the last of the blank values; StatusUsed is
                            // again not written.
                            newButton.Btn.Filename = "";

                            break;
                        // Index 4 becomes BtnNum 5, the only WPVOL_EU input taken from the screen.
                        case 4:                                                     // Button 5 - Rotary
                            // The gate reads textBox_remote_VolRotary_rotary_WPVOL_EU.
                            if (textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("disabled") || textBox_remote_VolRotary_rotary_WPVOL_EU.Text.ToLower().Contains("null")) { break; }

                            // note: at the moment this is still a standard button
                            newButton.Btn.Used = true;
                            // Auto-repeat is off for the WPVOL_EU rotary, just as for every copied
                            // input.
                            newButton.Btn.Repeat = false;
                            newButton.Btn.RepeatDelay = 0;
                            // Values come from comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag.
                            newButton.Btn.ObeyMasterOverride = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_obeyMasterOverride;
                            newButton.Btn.Cmd = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_cmd;
                            newButton.Btn.StatusUsed = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_statusUsed;
                            // One execute string is appended for the WPVOL_EU rotary.
                            newButton.Btn.Command.Add(((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_command_execute);
                            newButton.Btn.Gpo1 = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo1_state;
                            newButton.Btn.Gpo1Active = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo1_active;
                            newButton.Btn.Gpo1Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo1_pulse;
                            newButton.Btn.Gpo2 = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo2_state;
                            newButton.Btn.Gpo2Active = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo2_active;
                            newButton.Btn.Gpo2Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo2_pulse;
                            newButton.Btn.Gpo3 = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo3_state;
                            newButton.Btn.Gpo3Active = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo3_active;
                            newButton.Btn.Gpo3Pulse = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.localgpo3_pulse;
                            newButton.Btn.Zones = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_activateOutputs;
                            newButton.Btn.Chime = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_activateChimes;
                            newButton.Btn.Priority = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_priority;
                            newButton.Btn.Filename = ((MenuItemData)comboBox_remote_VolRotary_rotary_WPVOL_EU.Tag).Command.btn_filename;

                            break;
                        // An index of 5 or more on WPVOL_EU returns only BtnNum.
                        default:
                            break;
                    }

                    // This break ends the WPVOL_EU branch.
                    break;
                // For WPBT no field is written besides BtnNum, whatever the index, so the caller
                // gets a numbered record with its constructed defaults.
                case RemoteControlEnumType.WPBT:  // WPBT Wallpanel (standalone bluetooth only)
                    // Leaving at once means no control is read and no Tag is cast for this model.
                    break;
                // WPBT_EU is handled exactly like WPBT: only BtnNum is set.
                case RemoteControlEnumType.WPBT_EU:  // WPBT EU Wallpanel (standalone bluetooth only)
                    break;
                // Any model value without its own case ends up here.
                default:
                    // A message goes to the console, and the record is still returned with BtnNum
                    // set, so the caller gets an object back rather than an exception.
                    Console.WriteLine("Unknown remote control type. Please try again.");
                    // After this break the method returns the record holding only the key number.
                    break;
            }

            // return generated button
            return newButton;
        }

    }
}
