/*
 * Fills the thirteen pager-button drop-down menus with Disabled, Zone Select and Pre-recorded
 * Message choices, and handles what happens when a choice is picked. Picking a choice copies its
 * MenuItemData into the owning ComboBox's Tag. It also writes a label into the text box for the
 * row that the parent Grid's Tag names, and shows or hides that row's state buttons. The Browse
 * choice instead opens a modal FileStorageWindow, whose callback puts the chosen file path into
 * the command already held in the ComboBox Tag. Other helpers read and write the eight tristate
 * output and chime buttons that share a Grid, using the SelectedOutputs and SelectedOutputsChime
 * fields as flag sets.
 */
#region [ Using ]


using System;
using System.IO;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Newtonsoft.Json;
using RallaRex.Helpers;
using RallaRex.Repository;
#endregion

namespace RallaRex.Usercontrols
{
    /// <summary>
    /// Interaction logic for PagerWindow_TabItem.xaml
    /// </summary>
    public partial class PagerWindow_TabItem : UserControl
    {
        /// <summary>
        /// Switches between the no-device and device-attached panels; only 0 and 1 are handled, and
        /// any other index leaves both grids as they were.
        /// </summary>
        private void Handle_setupWizardSteps(int stepIndex)
        {
            switch (stepIndex)
            {
                // Hidden, unlike Collapsed, keeps the hidden grid's layout space, so the two grids
                // can sit in the same cell without the layout shifting.
                case 0: // no device
                    grid_pagerX_nodevice.Visibility = Visibility.Visible;
                    grid_pagerX_device.Visibility = Visibility.Hidden;
                    break;
                case 1: // device attached
                    grid_pagerX_nodevice.Visibility = Visibility.Hidden;
                    grid_pagerX_device.Visibility = Visibility.Visible;
                    break;
                // An unknown step index changes no visibility and is only written to the console.
                default:
                    Console.WriteLine("Handle_setupWizardSteps switch param not found. Param was " + stepIndex.ToString());
                    break;
            }

        }

        /// <summary>
        /// Gives each of the thirteen pager-button menus the same three top-level choices, in this
        /// order: Disabled, Zone Select, Pre-recorded Message.
        /// </summary>
        public void InitializeMenuItem()
        {
            Console.WriteLine("InitializeMenuItem");
            // Only the first menu is checked, so a repeat call adds nothing to any menu once
            // button 1 has been filled.
            if (menu_pager_button1.Items.IsEmpty)
            {
                // Each Add gets a fresh MenuItem from a factory call, because a WPF element can
                // belong to only one parent and cannot be shared between menus.
                menu_pager_button1.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button1.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button1.Items.Add(MenuItem_Create_All_CustomMessage());


                menu_pager_button2.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button2.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button2.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button3.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button3.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button3.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button4.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button4.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button4.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button5.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button5.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button5.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button6.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button6.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button6.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button7.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button7.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button7.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button8.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button8.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button8.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button9.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button9.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button9.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button10.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button10.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button10.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button11.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button11.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button11.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button12.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button12.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button12.Items.Add(MenuItem_Create_All_CustomMessage());

                menu_pager_button13.Items.Add(MenuItem_Create_Disabled());
                menu_pager_button13.Items.Add(MenuItem_Create_All_ZoneSelect());
                menu_pager_button13.Items.Add(MenuItem_Create_All_CustomMessage());

            }



        }

        /// <summary>
        /// Builds the "Disabled" choice; its MenuItemData carries the default accessory command,
        /// and selecting it makes MenuItemClicked hide that row's state buttons.
        /// </summary>
        private System.Windows.Controls.MenuItem MenuItem_Create_Disabled()
        {
            MenuItem menuItem = new MenuItem()
            {
                Header = "Disabled",
            };
            // The MenuItemData in Tag is what MenuItemClicked later copies onto the ComboBox, so
            // the command chosen here is the one the row ends up holding.
            menuItem.Tag = new MenuItemData() { Tag = "zz", Command = helper_AccCmdBldr.Helper_CreateDefaultAccessoryCommandProperties() };
            // Routes selection to MenuItemClicked, which updates the row's text box and stores
            // this Tag on the ComboBox.
            menuItem.Click += MenuItemClicked;
            return menuItem;
        }
        /// <summary>
        /// Builds the "Zone Select" choice with a zone-select command built from three zero
        /// arguments.
        /// </summary>
        private System.Windows.Controls.MenuItem MenuItem_Create_All_ZoneSelect()
        {
            MenuItem menuItem = new MenuItem()
            {
                Header = "Zone Select",
            };
            // Each factory call builds its own command object, so changing one row's command does
            // not touch the objects in other menus.
            menuItem.Tag = new MenuItemData() { Tag = "zszzzz", Command = helper_AccCmdBldr.Helper_GetCommand_SelectZones(0, 0, 0) };
            menuItem.Click += MenuItemClicked;
            return menuItem;
        }
        /// <summary>
        /// Builds a parent item with one child, "Browse..."; the parent gets no Click handler here,
        /// so only the child triggers any action.
        /// </summary>
        private System.Windows.Controls.MenuItem MenuItem_Create_All_CustomMessage()
        {
            MenuItem menuItem = new MenuItem()
            {
                Header = "Pre-recorded Message",
            };
            // The Browse child's MenuItemData holds a custom-message command with an empty file
            // name, which MenuItem_browseFile_CallbackHandler fills in after a file is chosen.
            MenuItem menuItem_Browse = new MenuItem()
            {
                Header = "Browse...",
                Tag = new MenuItemData() { Tag = "mgzzzz", Command = helper_AccCmdBldr.Helper_GetCommand_CustomMessage(0, 0, 0, "") }
            };
            // Browse goes to the file-dialog handler, not to MenuItemClicked, so it sets no header
            // text directly; the text box is updated only if a file is chosen.
            menuItem_Browse.Click += MenuItem_browseFile_Clicked;
            menuItem.Items.Add(menuItem_Browse);

            return menuItem;
        }
        /// <summary>
        /// This function is fired when the Browse (...) option is selected
        /// in the dropdown listboxes on the Pager menu. This function opens
        /// the File Dialog popup window and passes a callback function to handle what
        /// to do when that windows is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_browseFile_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Shows the unsaved-changes warning as soon as a choice is made, even if the dialog is
            // later closed without picking a file.
            save_warning.Visibility = Visibility.Visible;
            string buttonIndex = ((MenuItemData)(sender as MenuItem).Tag).Tag.ToString();
            // The ComboBox is found by walking up the logical tree from the clicked item, and the
            // row Grid by walking up the visual tree from that ComboBox; the Grid's Tag holds the
            // row index.
            ComboBox comboBox = Helper_ViewController.FindLogicalParent<ComboBox>(sender as DependencyObject);
            Grid myTempGrid = Helper_ViewController.FindVisualParent<Grid>(comboBox);
            // Stored before the dialog opens because the callback reads comboBox.Tag to write the
            // file path into this command.
            comboBox.Tag = ((MenuItemData)(sender as MenuItem).Tag);
            this.fsWindow = new FileStorageWindow();
            this.fsWindow.AssignedComboBox = comboBox;
            // The delegate runs when the file window closes; the window receives the ComboBox and
            // row index so the callback can find the right row.
            this.fsWindow.performSaveFileName = MenuItem_browseFile_CallbackHandler;  // callback function for when the FilerManager window closes
            // Data must be set before UpdateFormValues so the form is built with this row's index.
            this.fsWindow.Data = myTempGrid.Tag.ToString(); // comboBox contents need to go into the file name, so just use the Tag that has been set
            this.fsWindow.UpdateFormValues();
            // ShowDialog is modal, so this handler does not return until the file window closes.
            this.fsWindow.ShowDialog();

        }

        /// <summary>
        /// This callback function is used when the FileStorageManager
        /// File Dialog Popup closes. If a valid file is selected (as opposed
        /// to the User closing the window) it updates the MenuItemData for the
        /// selected DropDown menu with the accessory command. A new accessory command
        /// will need to be sent if this selection is altered.
        /// </summary>
        /// <param name="fileprop"></param>
        /// <param name="buttonIndex">handles the PagerX BUTTON selected</param>
        /// <param name="comboBox"></param>
        private void MenuItem_browseFile_CallbackHandler(RepoConfig.File_Properties fileprop, string buttonIndex, ComboBox comboBox)
        {
            // Logs the selection before the empty-name check, so a dialog closed without a choice
            // is logged too.
            Console.WriteLine("Selected file name is: " + fileprop.filename + " for Combobox :" + buttonIndex.ToString());
            // An empty file name means no file was chosen; nothing is updated, but the ComboBox
            // Tag still holds the Browse item's data set when Browse was clicked.
            if (fileprop.filename != string.Empty)
            {
                int bufInt = 0;
                // When buttonIndex is not a number, the text box and state buttons are left alone,
                // but the file path is still written into the command below.
                if (int.TryParse(buttonIndex, out bufInt))
                {
                    // Passing false shows that row's state buttons, the same as picking any choice
                    // other than Disabled in MenuItemClicked.
                    Helper_ButtonX_buttonStateY_hide(bufInt, false);

                    // For example, choosing "intro.wav" for buttonIndex "0" writes "Play:
                    // intro.wav" into textBox_pager_button1, because the text boxes are numbered
                    // from 1 and the indexes from 0.
                    string bufString = "Play: " + fileprop.filename;
                    switch (buttonIndex)
                    {
                        case "0": this.textBox_pager_button1.Text = bufString; break;
                        case "1": this.textBox_pager_button2.Text = bufString; break;
                        case "2": this.textBox_pager_button3.Text = bufString; break;
                        case "3": this.textBox_pager_button4.Text = bufString; break;
                        case "4": this.textBox_pager_button5.Text = bufString; break;
                        case "5": this.textBox_pager_button6.Text = bufString; break;
                        case "6": this.textBox_pager_button7.Text = bufString; break;
                        case "7": this.textBox_pager_button8.Text = bufString; break;
                        case "8": this.textBox_pager_button9.Text = bufString; break;
                        case "9": this.textBox_pager_button10.Text = bufString; break;
                        case "10": this.textBox_pager_button11.Text = bufString; break;
                        case "11": this.textBox_pager_button12.Text = bufString; break;
                        case "12": this.textBox_pager_button13.Text = bufString; break;
                        // Numeric indexes outside 0 to 12 update no text box and are only logged.
                        default: Console.WriteLine("MenuItem_browseFile_CallbackHandler Switch param value not found, param was {0}", buttonIndex); break;
                    }
                }
                // The path, not just the file name, is stored in the command's btn_filename, so
                // the later Apply step gets the full location.
                MenuItemData menuItemData = (MenuItemData)comboBox.Tag;
                menuItemData.Command.btn_filename = fileprop.filepath;
                comboBox.Tag = menuItemData;
            }
        }

        /// <summary>
        /// This function is fired upon MenuItem seleciton from the drop down buttons
        /// for the pager accessory Commands. It updates the Header (title) of the menu,
        /// and sets a special Tag property (string and Accessory Command). When the Apply
        /// Button is fired, this Tag is then used to set the Accessory Command and send it to
        /// the ZoneMixer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemClicked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Shows the unsaved-changes warning for every menu pick, including picking the choice
            // that is already shown.
            save_warning.Visibility = Visibility.Visible;
            string tagValue = ((MenuItemData)(sender as MenuItem).Tag).Tag.ToString();
            // The ComboBox is found through the logical tree and its row Grid through the visual
            // tree; the Grid's Tag gives the row index.
            ComboBox comboBox = Helper_ViewController.FindLogicalParent<ComboBox>(sender as DependencyObject);
            Grid myTempGrid = Helper_ViewController.FindVisualParent<Grid>(comboBox);

            int myVal = -1;
            // int.TryParse sets myVal to 0 when it fails, so a Grid Tag that is not a number sends
            // the header to textBox_pager_button1 and row 0.
            int.TryParse(myTempGrid.Tag.ToString(), out myVal);
            // Row index n writes into textBox_pager_button(n+1); for example, picking "Zone
            // Select" in the Grid tagged "4" sets textBox_pager_button5 to "Zone Select".
            switch (myVal)
            {
                case 0:
                    {
                        this.textBox_pager_button1.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 1:
                    {
                        this.textBox_pager_button2.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 2:
                    {
                        this.textBox_pager_button3.Text = (sender as MenuItem).Header.ToString();

                        break;
                    }
                case 3:
                    {
                        this.textBox_pager_button4.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 4:
                    {
                        this.textBox_pager_button5.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 5:
                    {
                        this.textBox_pager_button6.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 6:
                    {
                        this.textBox_pager_button7.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 7:
                    {
                        this.textBox_pager_button8.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 8:
                    {
                        this.textBox_pager_button9.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 9:
                    {
                        this.textBox_pager_button10.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 10:
                    {
                        this.textBox_pager_button11.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 11:
                    {
                        this.textBox_pager_button12.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                case 12:
                    {
                        this.textBox_pager_button13.Text = (sender as MenuItem).Header.ToString();
                        break;
                    }
                // An index outside 0 to 12 updates no text box, but the state-button call and the
                // Tag copy below still run with that index.
                default:
                    {
                        Console.WriteLine("Rewrite combobox value to textbox Switch param value not found, param was {0}", myVal);
                        break;
                    }
            }

            // The test is on the header text, so any item whose header contains "Disabled" hides
            // the row's state buttons and every other pick shows them.
            if ((sender as MenuItem).Header.ToString().Contains("Disabled"))
            {
                Helper_ButtonX_buttonStateY_hide(myVal, true);
            }
            else
            {
                Helper_ButtonX_buttonStateY_hide(myVal, false);
            }
            // This copy of the selected item's MenuItemData is what links the visible choice to
            // the command for the row.
            comboBox.Tag = (sender as MenuItem).Tag;
        }



        /// <summary>
        /// Builds the output flag set from the tristate buttons that share the given control's
        /// parent Grid; a button counts when its state is Green or Blue.
        /// </summary>
        private int Helper_GetOutputSelectorValueFromSiblingControl(DependencyObject siblingControlReference)
        {
            // Stays -1 when any exception is caught, for example when the parent is not a Grid and
            // the cast gives null, so callers can tell a failed read from an empty selection.
            int rtn = -1;
            try
            {
                // The selection is stored in the SelectedOutputs field and rebuilt from None on
                // each call, so the field always holds the last read result.
                Grid parentElementReference = VisualTreeHelper.GetParent(siblingControlReference) as Grid;
                // Preset, seed values
                SelectedOutputs = OutputSelectorEnumType.None;
                // iterate through child control collection
                foreach (object o in parentElementReference.Children)
                {
                    // The test is an exact type match, so subclasses of Button_Tristate and all
                    // other children of the Grid are skipped.
                    if (!o.GetType().Equals(typeof(Button_Tristate)))
                    {
                        continue;
                    }
                    else
                    {
                        Button_Tristate buf = o as Button_Tristate;
                        int bufInt = 0;
                        // Only the last character of the button's Tag is used as the output index;
                        // for example, a Tag ending in "3" maps to Output4.
                        if (int.TryParse(buf.Tag.ToString().Substring(buf.Tag.ToString().Length - 1, 1), out bufInt))
                        {
                            // Red or any other state adds no flag, so it counts as not selected.
                            if (buf.GetButtonState() == Button_TristateEnum.Green || buf.GetButtonState() == Button_TristateEnum.Blue)
                            {
                                switch (bufInt)
                                {
                                    // continue moves on to the next child from inside the switch;
                                    // each matching button ORs one flag into the set.
                                    case 0: this.SelectedOutputs |= OutputSelectorEnumType.Output1; continue;
                                    case 1: this.SelectedOutputs |= OutputSelectorEnumType.Output2; continue;
                                    case 2: this.SelectedOutputs |= OutputSelectorEnumType.Output3; continue;
                                    case 3: this.SelectedOutputs |= OutputSelectorEnumType.Output4; continue;
                                    case 4: this.SelectedOutputs |= OutputSelectorEnumType.Output5; continue;
                                    case 5: this.SelectedOutputs |= OutputSelectorEnumType.Output6; continue;
                                    case 6: this.SelectedOutputs |= OutputSelectorEnumType.Output7; continue;
                                    case 7: this.SelectedOutputs |= OutputSelectorEnumType.Output8; continue;
                                    // Trailing digits 8 and 9 have no output, so they are logged
                                    // and add nothing.
                                    default: Console.WriteLine("Switch param not found. Param was: " + bufInt.ToString()); break;
                                }
                            }
                        }
                    }
                }
                // For example, buttons ending in 0 (Green) and 2 (Blue), with all others not Green
                // or Blue, give Output1 | Output3 cast to int.
                rtn = (int)this.SelectedOutputs;
            }
            catch (Exception e)
            {
                // Errors are reported in a popup instead of being thrown, so the caller only sees
                // the -1 result.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetOutputSelectorValue, error is " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Cancel);
            }
            Console.WriteLine("Zones Bit Value: " + rtn.ToString());
            return rtn;
        }
        /// <summary>
        /// Works the same way as the output reader but fills SelectedOutputsChime, and a button
        /// counts only in the Green state.
        /// </summary>
        private int Helper_GetOutputChimeSelectorValueFromSiblingControl(DependencyObject siblingControlReference)
        {
            // Stays -1 when an exception is caught, as in the output reader.
            int rtn = -1;
            try
            {
                // SelectedOutputsChime is rebuilt from None on every call and keeps the last
                // result.
                Grid parentElementReference = VisualTreeHelper.GetParent(siblingControlReference) as Grid;
                // Preset, seed values
                SelectedOutputsChime = OutputSelectorEnumType.None;
                // iterate through child control collection
                foreach (object o in parentElementReference.Children)
                {
                    if (!o.GetType().Equals(typeof(Button_Tristate)))
                    {
                        continue;
                    }
                    else
                    {
                        Button_Tristate buf = o as Button_Tristate;
                        int bufInt = 0;
                        // The chime flag position comes from the last character of the button's
                        // Tag, the same as for outputs.
                        if (int.TryParse(buf.Tag.ToString().Substring(buf.Tag.ToString().Length - 1, 1), out bufInt))
                        {
                            // Blue counts as an output selection but not as a chime one, so a
                            // Green button adds to both sets and a Blue one only to the output
                            // set.
                            if (buf.GetButtonState() == Button_TristateEnum.Green)
                            {
                                switch (bufInt)
                                {
                                    case 0: this.SelectedOutputsChime |= OutputSelectorEnumType.Output1; continue;
                                    case 1: this.SelectedOutputsChime |= OutputSelectorEnumType.Output2; continue;
                                    case 2: this.SelectedOutputsChime |= OutputSelectorEnumType.Output3; continue;
                                    case 3: this.SelectedOutputsChime |= OutputSelectorEnumType.Output4; continue;
                                    case 4: this.SelectedOutputsChime |= OutputSelectorEnumType.Output5; continue;
                                    case 5: this.SelectedOutputsChime |= OutputSelectorEnumType.Output6; continue;
                                    case 6: this.SelectedOutputsChime |= OutputSelectorEnumType.Output7; continue;
                                    case 7: this.SelectedOutputsChime |= OutputSelectorEnumType.Output8; continue;
                                    default: Console.WriteLine("Switch param not found. Param was: " + bufInt.ToString()); break;
                                }
                            }
                        }
                    }
                }
                // The chime flags are returned as an int, using the same enum bit layout as the
                // outputs.
                rtn = (int)this.SelectedOutputsChime;
            }
            catch (Exception e)
            {
                // Errors show a popup and the method returns -1.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetOutputChimeSelectorValueFromSiblingControl, error is " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Cancel);
            }
            Console.WriteLine("Chime Bit Value: " + rtn.ToString());
            return rtn;
        }
        // Used to set the state of a Tristate the Output selector buttons (8 x multi-tristates) and the Chime selector buttons
        // used for Page X functions. This sets the tristate buttons based on two params, outputSelectorValue  and chimeSelectorValue.
        private void Helper_SetOutputSelectorValueFromSiblingControl(DependencyObject siblingControlReference, int outputSelectorValue, int chimeSelectorValue)
        {
            // These values are only logged; they stay -1 in the log when an exception stops the
            // method early.
            int rtnOutput = -1;
            int rtnChime = -1;

            // Any exception here, including a failed cast of the main window or a parent that is
            // not a Grid, ends in the popup below, and any remaining buttons keep their old state.
            try
            {
                // Both flag fields are overwritten with the given values before the buttons are
                // set, so the fields and the buttons agree afterwards.
                Grid parentElementReference = VisualTreeHelper.GetParent(siblingControlReference) as Grid;
                // Preset, seed values
                SelectedOutputs = (OutputSelectorEnumType)outputSelectorValue;
                SelectedOutputsChime = (OutputSelectorEnumType)chimeSelectorValue;

                // handle the control bits for the outputs and chime selectors when the main configuration is set for SL3 (Zone Mixer)
                if (((MainWindow)System.Windows.Application.Current.MainWindow).ZONEMIXMODEL == 0)
                {
                    // if the output outputSelectorValue is greater than value 16, the output selector bit orientation needs to be normalized to work with outputs 1-4 only
                    if (outputSelectorValue > 16)
                    {
                        // The (byte) cast keeps only the low eight bits before the bit range is
                        // taken; values of 16 or less pass through unchanged because the test is
                        // strictly greater than 16.
                        byte temp = Helper_EnumHelpers.Helper_GetBitRange((byte)outputSelectorValue, 0, 3);
                        this.SelectedOutputs = (OutputSelectorEnumType)temp;
                    }
                    // The chime value is adjusted on its own, so either value can be adjusted
                    // without the other.
                    if (chimeSelectorValue > 16)
                    {
                        byte temp = Helper_EnumHelpers.Helper_GetBitRange((byte)chimeSelectorValue, 0, 3);
                        this.SelectedOutputsChime = (OutputSelectorEnumType)temp;
                    }
                }
                
                // iterate through child control collection and set the state
                foreach (object o in parentElementReference.Children)
                {
                    // Only exact Button_Tristate instances are updated, as in the two reader
                    // methods.
                    if (!o.GetType().Equals(typeof(Button_Tristate)))
                    {
                        continue;  //  in case there are non-button controls in the grid
                    }
                    else
                    {
                        Button_Tristate buf = o as Button_Tristate;
                        int bufInt = 0;
                        // The trailing digit of the Tag picks the flag, so button n shows output
                        // n+1 and chime n+1.
                        if (int.TryParse(buf.Tag.ToString().Substring(buf.Tag.ToString().Length - 1, 1), out bufInt))
                        {
                            // Each button gets two booleans, whether its output flag is set and
                            // whether its chime flag is set, and SetButtonState turns that pair
                            // into the button's state.
                            switch (bufInt)
                            {   // sets the state based on the enum value's selection for each of the tristate buttons
                                case 0: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output1), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output1)); continue;
                                case 1: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output2), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output2)); continue;
                                case 2: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output3), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output3)); continue;
                                case 3: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output4), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output4)); continue;
                                case 4: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output5), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output5)); continue;
                                case 5: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output6), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output6)); continue;
                                case 6: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output7), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output7)); continue;
                                case 7: buf.SetButtonState(Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputs, OutputSelectorEnumType.Output8), Helper_EnumHelpers.Helper_EnumIsSet(SelectedOutputsChime, OutputSelectorEnumType.Output8)); continue;
                                // Buttons whose Tag ends in 8 or 9 are left unchanged and only
                                // logged.
                                default: Console.WriteLine("Switch param not found. Param was: " + bufInt.ToString()); break;
                            }
                        }
                    }
                }
                // Read back from the fields so the log shows the values after any adjustment, not
                // the raw arguments.
                rtnOutput = (int)SelectedOutputs;
                rtnChime = (int)SelectedOutputsChime;
            }
            catch (Exception e)
            {

                // A failure only shows a popup; the caller gets no result, and the logs below
                // still print -1.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error in Helper_GetOutputSelectorValue, error is " + e.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Cancel);
            }

            Console.WriteLine("Zones Bit Value: " + rtnOutput.ToString());
            Console.WriteLine("Chime Bit Value: " + rtnChime.ToString());
        }

    }
}
