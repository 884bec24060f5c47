using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RallaRex.Helpers;
using RallaRex.Repository;
using static OxyPlot.Axes.LinearColorAxis;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for LogicInputsOutputsWindow8.xaml
    /// </summary>
    public partial class LogicInputsOutputsWindow8 : Window
    {
        /// <summary>
        /// Handles a function picked from an input or output menu. The parent combobox Tag encodes
        /// the target: first letter "i" or "o", second letter "a" (active) or "n" (inactive), and
        /// the rest is the index from 0 to 7. For example, "ia3" is the active state of the fourth
        /// input. The menu item Tag carries the two-letter function code, and its Header carries
        /// the text shown to the user.
        /// </summary>
        private void MenuItemClicked(object sender, RoutedEventArgs e)
        {
            int rasposition = -1; // MISS = -1, not a valid parameter
            String inputOrOuput = ""; // input or output flag
            String activeOrInactive = ""; // active or inactive flag

            // The menu item Tag must be set, or ToString throws before anything is shown or saved.
            string functionIndex = (sender as MenuItem).Tag.ToString();

            // The comboBox is found by walking up the logical tree from the menu item, so the item
            // must sit inside the combobox that carries the encoded Tag.
            ComboBox comboBox = Helper_ViewController.FindLogicalParent<ComboBox>((DependencyObject)sender); // get pointer to parent combobox
            MenuItem menuItem = (System.Windows.Controls.MenuItem)sender;

            // convert combobox tag number to integer position
            int.TryParse(comboBox.Tag.ToString(), out rasposition);

            // input output letter is the first letter
            inputOrOuput = comboBox.Tag.ToString().Substring(0, 1);

            // active or inactive letter is the second letter
            activeOrInactive = comboBox.Tag.ToString().Substring(1, 1);

            // get remaining character of tag, should be index of gpi
            // this index will be used to determine the control window
            if (!int.TryParse(comboBox.Tag.ToString().Substring(2), out rasposition)) rasposition = -1;

            // These console lines only trace the decoded values and have no effect on what is
            // saved.
            System.Console.WriteLine("FunctionIndex: " + functionIndex);
            System.Console.WriteLine("Input or Output: " + inputOrOuput);
            System.Console.WriteLine("ZoneIndex: " + rasposition.ToString());

            // gpi popup
            // perform update of gpioX textbox value to indicate which gpi was selected
            // set inactive combobox to be from our selection
            // set inactive iteration checkboxX to unchecked
            // perform Helper_ShowInactiveState(inputOrOuput, rasposition, functionIndex)
            // inputOrOuput is "i" for input and "o" for output
            // rasposition is either 0,1,2,3,4,5,6 or 7
            // FunctionIndex is the 2 character code, such as "rt", "rg", "rp", "sa", "mo", "mf" or "zz"
            // zz would mean turn off the input
            Helper_ShowInactiveState(inputOrOuput, rasposition, functionIndex);


            // function index is us to show the combobox index
            // rasposition is used to reference the control window
            if (inputOrOuput == "i")
            {
                // Picking a new function for an input resets the stored inactive function to "zz".
                // The master override codes "mo"/"mf" and the start/stop codes "so"/"sf" keep the
                // inactive setting already stored, because they pair with it. This runs before the
                // active or inactive branch below. When the inactive menu itself is used, that
                // branch then overwrites the "zz" with the chosen code.
                if (functionIndex != "mo" &&
                    functionIndex != "mf" && 
                    functionIndex != "so" &&
                    functionIndex != "sf")
                {
                    // reset the inactive function to the default
                    // exception is with the override and start/stop functions
                    RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(rasposition, "zz");
                }

                // This only updates the display. The index selects which of the eight input rows
                // gets the menu text, and the saving happens further down.
                switch (rasposition)
                {
                    // The pattern for each row is the same: show the header, prefix "Override: "
                    // for "sa", and clear that row's iteration checkbox.
                    case 0:

                        // stres in memory
                        textBox_gpi1_active.Text = (sender as MenuItem).Header.ToString();

                        // if we are dealing with an override, we need ot pre-pend override to the text
                        if (functionIndex == "sa")
                            textBox_gpi1_active.Text = "Override: " + textBox_gpi1_active.Text;

                        // reset iteration checkbox
                        checkbox_gpi1.IsChecked = false;

                        // Each case only changes its own row. Indexes 0 to 7 map to the controls
                        // numbered 1 to 8.
                        break;

                    case 1:

                        // store in memory
                        textBox_gpi2_active.Text = (sender as MenuItem).Header.ToString();

                        // "sa" is the only code whose display text gets the "Override: " prefix.
                        // The value saved below uses the bare header plus ".day".
                        if (functionIndex == "sa")
                            textBox_gpi2_active.Text = "Override: " + textBox_gpi2_active.Text;

                        checkbox_gpi2.IsChecked = false;

                        break;

                    case 2:

                        // store in memory
                        textBox_gpi3_active.Text = (sender as MenuItem).Header.ToString();

                        if (functionIndex == "sa")
                            textBox_gpi3_active.Text = "Override: " + textBox_gpi3_active.Text;

                        checkbox_gpi3.IsChecked = false;

                        break;

                    case 3:

                        // store in memory
                        textBox_gpi4_active.Text = (sender as MenuItem).Header.ToString();

                        if (functionIndex == "sa")
                            textBox_gpi4_active.Text = "Override: " + textBox_gpi4_active.Text;

                        checkbox_gpi4.IsChecked = false;

                        break;

                    case 4:

                        // store in memory
                        textBox_gpi5_active.Text = (sender as MenuItem).Header.ToString();

                        if (functionIndex == "sa")
                            textBox_gpi5_active.Text = "Override: " + textBox_gpi5_active.Text;

                        checkbox_gpi5.IsChecked = false;

                        break;

                    case 5:

                        // store in memory
                        textBox_gpi6_active.Text = (sender as MenuItem).Header.ToString();

                        if (functionIndex == "sa")
                            textBox_gpi6_active.Text = "Override: " + textBox_gpi6_active.Text;

                        checkbox_gpi6.IsChecked = false;

                        break;

                    case 6:

                        // store in memory
                        textBox_gpi7_active.Text = (sender as MenuItem).Header.ToString();

                        if (functionIndex == "sa")
                            textBox_gpi7_active.Text = "Override: " + textBox_gpi7_active.Text;

                        checkbox_gpi7.IsChecked = false;

                        break;

                    case 7:

                        // store in memory
                        textBox_gpi8_active.Text = (sender as MenuItem).Header.ToString();

                        // if we are dealing with an override, we need ot pre-pend override to the text
                        if (functionIndex == "sa")
                            textBox_gpi8_active.Text = "Override: " + textBox_gpi8_active.Text;

                        checkbox_gpi8.IsChecked = false;

                        break;

                    // An index that failed to parse is -1 and lands here. Nothing is shown, but
                    // the save code below still runs with that index.
                    default:
                        Console.WriteLine("GPI Switch param value not found, param was {0}", rasposition);
                        break;
                }
            }


            else if (inputOrOuput == "o")
            {
                // gpo popup
                // perform update of gpioX textbox value to indicate which gpo was selected
                // functions reference stays the same
                switch (rasposition)
                {
                    // Output rows only show the chosen header. The active level and pulse length
                    // for the output are saved further down from the row's own toggle and stepper.
                    case 0:
                        textBox_gpo1.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 1:
                        textBox_gpo2.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 2:
                        textBox_gpo3.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 3:
                        textBox_gpo4.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 4:
                        textBox_gpo5.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 5:
                        textBox_gpo6.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 6:
                        textBox_gpo7.Text = (sender as MenuItem).Header.ToString();
                        break;

                    case 7:
                        textBox_gpo8.Text = (sender as MenuItem).Header.ToString();
                        break;

                    default:
                        Console.WriteLine("gpo Switch param value not found, param was {0}", rasposition);
                        break;
                }
            }
            else
            {
                // A Tag whose first letter is neither "i" nor "o" only logs here. Both save
                // branches below are skipped for the same reason.
                Console.WriteLine("Failed to get input or output flag from tag {0}", inputOrOuput);
            }


            // store changes to memory
            // get the header of the clicked object (user value changed) and store it in memory
            // get the tag index of the clicked object (user value changed)

            // at this point, we're showing the active state to the user
            // now save any new inactive state to the repository
            MenuItem item = sender as MenuItem;
            // This value stays empty except for "rp", where it holds the user-defined part of the
            // header.
            string gpiGPOValue = "";

            // rp option where theres a user define value to include
            if (functionIndex == "rp")
                gpiGPOValue = item.Header.ToString().Substring(21);                 

            // gpi options
            if (inputOrOuput == "i")
            {
                // "a" saves into the active profile and "n" into the inactive profile. Any other
                // second letter only logs.
                if (activeOrInactive == "a") // only need to store off active settings
                {
                    // store the match function into active profile

                    RepoHandler_Save.RepoSave_device_gpi_activeconfigX(rasposition, functionIndex);

                    // The saved action is the header plus a type suffix, ".tsk" for a task, ".grp"
                    // for a group or ".day" for a daypart. For example, header "Lobby" with "rg"
                    // is saved as "Lobby.grp". Codes without a suffix rule save only the function
                    // code.
                    if (functionIndex == "rt") RepoHandler_Save.RepoSave_device_gpi_activeactionX(rasposition, menuItem.Header.ToString() + ".tsk"); // playing a task, save off the item handle so we can find it
                    if (functionIndex == "rg") RepoHandler_Save.RepoSave_device_gpi_activeactionX(rasposition, menuItem.Header.ToString() + ".grp"); // playing a group, save off the item handle so we can find it
                    if (functionIndex == "rp") RepoHandler_Save.RepoSave_device_gpi_activeactionX(rasposition, gpiGPOValue); // playing random, just save off the user defined value to play
                    if (functionIndex == "sa") RepoHandler_Save.RepoSave_device_gpi_activeactionX(rasposition, menuItem.Header.ToString() + ".day"); // playing the daypart, save off the item handle so we can find it

                    // Assign responsibility to the Master Override
                    if (functionIndex == "mo" ||
                        functionIndex == "mf")
                    {
                        // Show popup to configure the master override.
                        string detailedMessage = "Ensure that the Master Override configuration is setup.\n It should be Enabled and set to \"GPI input trigger\" mode.\n\n" +
                                            "Select the \"Settings\" button below to configure the Master Override or \"Continue\" if it is already set.";

                        // Only one prompt is kept. A prompt that is still loaded is brought
                        // forward instead of being built again.
                        if (dialog_PromptPopupWindow == null || !dialog_PromptPopupWindow.IsLoaded)
                        {
                            dialog_PromptPopupWindow = new PromptPopupWindow();
                            dialog_PromptPopupWindow.ShowInTaskbar = true;
                            // Owning the prompt by the main window keeps it above the main window
                            // rather than above this settings window.
                            dialog_PromptPopupWindow.Owner = Application.Current.MainWindow;
                            dialog_PromptPopupWindow.TitleText = "Attention";
                            dialog_PromptPopupWindow.PromptText = detailedMessage;
                            dialog_PromptPopupWindow.PromptPopupWindowButtonType = PromptPopupWindowButtonEnum.ContinueSettings;
                            dialog_PromptPopupWindow.performPositiveAction = null;
                            // The negative button ("Settings") opens the Master Override window.
                            // The positive button ("Continue") has no action and just closes the
                            // prompt.
                            dialog_PromptPopupWindow.performNegativeAction = openMasterOverrideWindow;
                            dialog_PromptPopupWindow.UpdateFormValues();
                            // ShowDialog blocks here until the prompt closes, so the rest of the
                            // handler waits for the user's answer.
                            dialog_PromptPopupWindow.ShowDialog(); // modal, so only one popup can show on the screen
                        }
                        else
                        {
                            dialog_PromptPopupWindow.Activate();
                        }
                       
                    }
                }
                else if (activeOrInactive == "n")
                {
                    // In the inactive branch the function code goes to the inactive config. The
                    // suffix rules for the action match those of the active branch.
                    RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(rasposition, functionIndex);

                    if (functionIndex == "rt") RepoHandler_Save.RepoSave_device_gpi_inactiveactionX(rasposition, menuItem.Header.ToString() + ".tsk"); // playing a task, save off the item handle so we can find it
                    if (functionIndex == "rg") RepoHandler_Save.RepoSave_device_gpi_inactiveactionX(rasposition, menuItem.Header.ToString() + ".grp"); // playing a group, save off the item handle so we can find it
                    if (functionIndex == "rp") RepoHandler_Save.RepoSave_device_gpi_inactiveactionX(rasposition, gpiGPOValue); // playing random, just save off the user defined value to play
                    if (functionIndex == "sa") RepoHandler_Save.RepoSave_device_gpi_inactiveactionX(rasposition, menuItem.Header.ToString() + ".day"); // playing the daypart, save off the item handle so we can find it

                } else
                {
                    // This is reached when the second Tag letter is neither "a" nor "n", so
                    // nothing for the input is saved.
                    Console.WriteLine("Error: GPIO function write repositroy failed: {0}", functionIndex);
                }
            }


            // gpo options
            else if (inputOrOuput == "o")
            {
                // store the match function into active profile

                 
                RepoHandler_Save.RepoSave_device_gpo_configX(rasposition, functionIndex);

                // only continue with the below options if we're not turning off the gpo
                // i.e., if there is a function and we're not turning it off
                if (functionIndex != "zz")
                {
                    // also need to update the value of toggle behavior
                    if (rasposition == 0)
                    {
                        // A checked toggle stores "high" as the active level and an unchecked
                        // toggle stores "low".
                        if (toggle_gpo1_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                // On a failed save the handler returns at once, so the pulse
                                // length for this output is not written.
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        // A cleared stepper holds no value, so no duration is saved for it. The
                        // cast to int truncates, so 2.7 is stored as 2.
                        if (stepper_gpo1_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo1_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    // These blocks are independent ifs on the same index, and at most one matches.
                    // An index outside 0 to 7 saves no level or duration.
                    if (rasposition == 1)
                    {
                        if (toggle_gpo2_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo2_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo2_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    if (rasposition == 2)
                    {
                        if (toggle_gpo3_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo3_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo3_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    if (rasposition == 3)
                    {
                        if (toggle_gpo4_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo4_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo4_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    if (rasposition == 4)
                    {
                        if (toggle_gpo5_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo5_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo5_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    if (rasposition == 5)
                    {
                        if (toggle_gpo6_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo6_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo6_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    if (rasposition == 6)
                    {
                        if (toggle_gpo7_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo7_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo7_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    if (rasposition == 7)
                    {
                        if (toggle_gpo8_state.IsChecked)
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }
                        else
                        {
                            if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to active mode.", "Error", PromptAlertWindowButtonEnum.OK);
                                return;
                            }
                        }

                        if (stepper_gpo8_pulse.Value.HasValue && !RepoHandler_Save.RepoSave_device_gpo_durationX(rasposition, (int)(stepper_gpo8_pulse.Value.Value)))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to duration.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }


                }
            }
            else
            {
                Console.WriteLine("Error: GPIO function write repositroy failed: {0}", functionIndex);
            }
        }
        /// <summary>
        /// The main window's handler is called directly with null sender and args, so that handler
        /// must not read them.
        /// </summary>
        private void openMasterOverrideWindow()
        {
            ((MainWindow)Application.Current.MainWindow).Button_MasterOverride_Clicked(null, null);
        }
        /// <summary>
        /// A click on a row's text box opens or closes the combobox in the same grid.
        /// </summary>
        private void TextBox_gpioX_Clicked(object sender, MouseEventArgs e)
        {
            // force UI update to make sure inactive menu items are current with respect to active one to prevent a
            // one button lag...
            UpdateFormValues();

            // dirty trick: I found when a masked textbox is touched, any textbox
            // stopped by whislt a combobox is shown needs to be dismissed - this
            // does that and also continues to toggle
            e.Handled = true;

            // this expands a combobox
            ComboBox comboBox = (Helper_ViewController.FindVisualParent<Grid>(sender as TextBox).Children[0] as ComboBox);
            // The combobox must be the first child of the text box's parent Grid. A second click
            // closes the dropdown again.
            comboBox.IsDropDownOpen = !comboBox.IsDropDownOpen;
        }

        /// <summary>
        /// The toggle Tag is "i" or "o" followed by the index. For example, "o5" stores the active
        /// level for the sixth output.
        /// </summary>
        private void Toggle_gpioX_state_Click(object sender, RoutedEventArgs e)
        {
            // find parent grid so we can access the toggle button to get its pin number
            ToggleSwitch.HorizontalToggleSwitch rb = (sender as ToggleSwitch.HorizontalToggleSwitch);

            string rbInputOrOutput = (rb).Tag.ToString().Substring(0, 1); // i or o
            // Int32.Parse throws if the text after the first letter is not a number.
            int rasposition = Int32.Parse((rb).Tag.ToString().Substring(1)); // 0 up to 7 pin of raspberry

            if (rbInputOrOutput.StartsWith("i"))
            {
                // The 0 to 7 range is checked only for inputs here. Output indexes go straight to
                // the save call.
                if (rasposition >= 0 && rasposition <= 7)
                {
                    if ((sender as ToggleSwitch.HorizontalToggleSwitch).IsChecked)
                    {
                        // A checked toggle means the input is active when high, and an unchecked
                        // toggle means active when low.
                        if (!RepoHandler_Save.RepoSave_device_gpi_activelogicX(rasposition,
                                                                          "high"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                    else
                    {
                        if (!RepoHandler_Save.RepoSave_device_gpi_activelogicX(rasposition,
                                                                          "low"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK);
                            return;
                        }
                    }
                }

            }
            else if (rbInputOrOutput.StartsWith("o"))
            {
                if ((sender as ToggleSwitch.HorizontalToggleSwitch).IsChecked)
                {
                    if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "high"))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK);
                        return;
                    }
                }
                else
                {
                    if (!RepoHandler_Save.RepoSave_device_gpo_activelogicX(rasposition, "low"))
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK);
                        return;
                    }
                }
            }
            else
            {
                // The alert covers a Tag whose first letter is neither "i" nor "o".
                MainWindowHelper.Helper_Popup_ShowAlertMessage("GPIO toggle index failed.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Input name buttons carry the plain input index 0 to 7 as their Tag. A Tag that does not
        /// parse opens nothing.
        /// </summary>
        private void Button_gpiX_name_Clicked(object sender, RoutedEventArgs e)
        {
            string buttonTag = (sender as Button).Tag.ToString();

            int position = -1;
            if (Int32.TryParse(buttonTag, out position))
            {
                // Input and output renames share one name window, so only one rename can be open
                // at a time. An open one is brought forward.
                if (controlNameChangeWindow == null || !controlNameChangeWindow.IsLoaded)
                {
                    controlNameChangeWindow = new NameChangeWindow();
                    controlNameChangeWindow.ShowInTaskbar = true;
                    controlNameChangeWindow.Owner = Application.Current.MainWindow;
                    // The title uses a 1-based number, so index 0 is shown as "GPI 1".
                    controlNameChangeWindow.TitleText = "GPI " + (position + 1).ToString() + " function name change";
                    controlNameChangeWindow.NameText = RepoHandler_Get.RepoGet_device_gpi_friendlynameX(position);
                    // The name window reports the new name back through this callback.
                    controlNameChangeWindow.performNameUpdate = Helper_UpdateControlX_ControlName;
                    // The raw Tag position is passed on. Inputs use 0 to 7 and outputs use 8 to
                    // 15, so the one callback can tell them apart.
                    controlNameChangeWindow.UpdateFormValues(position);
                    // Show is modeless, so this window stays usable while the name is edited.
                    controlNameChangeWindow.Show();
                }
                else
                {
                    controlNameChangeWindow.Activate();
                }
            }

        }

        /// <summary>
        /// Output name buttons carry 8 to 15 as their Tag, continuing after the inputs.
        /// </summary>
        private void Button_gpoX_name_Clicked(object sender, RoutedEventArgs e)
        {
            string buttonTag = (sender as Button).Tag.ToString();

            int position = -1;
            if (Int32.TryParse(buttonTag, out position))
            {
                if (controlNameChangeWindow == null || !controlNameChangeWindow.IsLoaded)
                {
                    controlNameChangeWindow = new NameChangeWindow();
                    controlNameChangeWindow.ShowInTaskbar = true;
                    controlNameChangeWindow.Owner = Application.Current.MainWindow;
                    // Position 8 is shown as "GPO 1" and read from output index 0. The offset is 7
                    // for the 1-based title and 8 for the 0-based repository index.
                    controlNameChangeWindow.TitleText = "GPO " + (position - 7).ToString() + " function name change";
                    controlNameChangeWindow.NameText = RepoHandler_Get.RepoGet_device_gpo_friendlynameX(position - 8);
                    controlNameChangeWindow.performNameUpdate = Helper_UpdateControlX_ControlName;
                    controlNameChangeWindow.UpdateFormValues(position);
                    controlNameChangeWindow.Show();
                }
                else
                {
                    controlNameChangeWindow.Activate();
                }
            }
        }

        /// <summary>
        /// Saves a pulse length as soon as a stepper changes, independent of the menu handler. The
        /// stepper Tag is a letter followed by the index, so "o3" gives 3.
        /// </summary>
        private void Stepper_gpoX_Changed(object sender, RoutedEventArgs e)
        {
            Xceed.Wpf.Toolkit.DoubleUpDown ud = (sender as Xceed.Wpf.Toolkit.DoubleUpDown);

            // The first character of the Tag is skipped without being checked. A non-numeric
            // remainder makes Parse throw.
            int position = Int32.Parse(ud.Tag.ToString().Substring(1));

            if (position >= 0 && position <= 7)
            {
                // A cleared stepper holds no value, so nothing is saved for it.
                // The cast truncates the fraction.
                if (ud.Value.HasValue)
                    RepoHandler_Save.RepoSave_device_gpo_durationX(position, (int)ud.Value.Value);
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
    }
}
