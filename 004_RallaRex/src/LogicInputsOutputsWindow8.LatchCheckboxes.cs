/*
 * Handles the latch checkboxes of eight input pins, keeping each pin's active and inactive config
 * codes in the repository in step with the window's controls. Checking a box reads the pin's
 * active code; if another pin shares its group ("mo"/"mf" or "so"/"sf"), a modal yes/no prompt
 * asks before those pins are cleared, and otherwise the latch is applied at once. The field
 * checkBox_Header carries the checked box from the handler to setComboboxesFromCheckbox, which
 * runs either directly or as the prompt's positive action. That method saves the paired inactive
 * code and shows the pin's inactive-state controls, while unchecking resets the inactive code to
 * "zz" and hides them. A public helper saves a friendly name for one of sixteen controls and
 * updates its text block.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


using RallaRex.Repository;


namespace RallaRex {
    public partial class LogicInputsOutputsWindow8 {

        /// <summary>
        /// Applies a latch for the pin whose checkbox is stored in checkBox_Header, so that field
        /// must be set before the call. It clears other pins in the same group, saves the paired
        /// inactive code for this pin, shows that pin's inactive-state controls and then calls
        /// GPI_InitializeMenuItem.
        /// </summary>
        private void setComboboxesFromCheckbox() {

            // The pin index comes from the control name: the text from character 12 on is parsed
            // and made zero-based. For example, a name whose text from position 12 is "3" gives
            // index 2. A name of 12 characters or fewer, or with non-numeric text there, makes
            // Substring or Parse throw.
            int selectedIndex = Int16.Parse(checkBox_Header.Name.ToString().Substring(12)) - 1;
            // The active code read here decides which group, if any, is cleared below and which
            // inactive code is saved.
            string activeConfigX = RepoHandler_Get.RepoGet_device_gpi_activeconfigX(selectedIndex);

            // "mo" and "mf" form one group and "so" and "sf" another. Only pins sharing the
            // selected pin's group are reset, and for any other code neither loop runs.
            if (activeConfigX == "mo" || activeConfigX == "mf")
            {
                // Walks all eight pins, skipping the selected one so its own config is left
                // intact.
                for(int i = 0; i < 8; i++) {
                    if(i != selectedIndex) {
                        if(RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "mo" || RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "mf") {
                            // Clearing another pin writes "zz" to its active config. The matching
                            // block below then shows "None" and hides that pin's latch checkbox
                            // and latched label, so only the selected pin can stay latched within
                            // this group.
                            RepoHandler_Save.RepoSave_device_gpi_activeconfigX(i, "zz");

                            // Index 0 to 7 maps to the controls numbered 1 to 8, and each block
                            // repeats the same three updates for one pin.
                            if (i == 0) {
                                textBox_gpi1_active.Text = "None";
                                checkbox_gpi1.Visibility = Visibility.Hidden;

                                label_gpi1_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 1) {
                                textBox_gpi2_active.Text = "None";
                                checkbox_gpi2.Visibility = Visibility.Hidden;

                                label_gpi2_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 2) {
                                textBox_gpi3_active.Text = "None";
                                checkbox_gpi3.Visibility = Visibility.Hidden;

                                label_gpi3_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 3) {
                                textBox_gpi4_active.Text = "None";
                                checkbox_gpi4.Visibility = Visibility.Hidden;

                                label_gpi4_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 4) {
                                textBox_gpi5_active.Text = "None";
                                checkbox_gpi5.Visibility = Visibility.Hidden;

                                label_gpi5_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 5) {
                                textBox_gpi6_active.Text = "None";
                                checkbox_gpi6.Visibility = Visibility.Hidden;

                                label_gpi6_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 6) {
                                textBox_gpi7_active.Text = "None";
                                checkbox_gpi7.Visibility = Visibility.Hidden;

                                label_gpi7_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 7) {
                                textBox_gpi8_active.Text = "None";
                                checkbox_gpi8.Visibility = Visibility.Hidden;

                                label_gpi8_latched.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                }
            } else if (activeConfigX == "so" || activeConfigX == "sf") {
                // Same clearing as above, applied to the "so"/"sf" group, with other pins' codes
                // compared against that pair only.
                for (int i = 0; i < 8; i++) {
                    if (i != selectedIndex) {
                        if (RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "so" || RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "sf") {
                            RepoHandler_Save.RepoSave_device_gpi_activeconfigX(i, "zz");

                            if (i == 0) {
                                textBox_gpi1_active.Text = "None";

                                checkbox_gpi1.Visibility = Visibility.Hidden;
                                label_gpi1_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 1) {
                                textBox_gpi2_active.Text = "None";

                                checkbox_gpi2.Visibility = Visibility.Hidden;
                                label_gpi2_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 2) {
                                textBox_gpi3_active.Text = "None";

                                checkbox_gpi3.Visibility = Visibility.Hidden;
                                label_gpi3_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 3) {
                                textBox_gpi4_active.Text = "None";

                                checkbox_gpi4.Visibility = Visibility.Hidden;
                                label_gpi4_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 4) {
                                textBox_gpi5_active.Text = "None";

                                checkbox_gpi5.Visibility = Visibility.Hidden;
                                label_gpi5_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 5) {
                                textBox_gpi6_active.Text = "None";

                                checkbox_gpi6.Visibility = Visibility.Hidden;
                                label_gpi6_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 6) {
                                textBox_gpi7_active.Text = "None";

                                checkbox_gpi7.Visibility = Visibility.Hidden;
                                label_gpi7_latched.Visibility = Visibility.Hidden;
                            }
                            if (i == 7) {
                                textBox_gpi8_active.Text = "None";

                                checkbox_gpi8.Visibility = Visibility.Hidden;
                                label_gpi8_latched.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                }
            }

            //Update inactive config X from current active GPI pin
            if (activeConfigX == "mo") {
                // The inactive config becomes the other member of the active code's pair: "mo"
                // gives "mf", "mf" gives "mo", "so" gives "sf", and "sf" gives "so".
                RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(selectedIndex, "mf");
            } else if (activeConfigX == "mf") {
                RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(selectedIndex, "mo");
            } else if (activeConfigX == "so") {
                RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(selectedIndex, "sf");
            } else if (activeConfigX == "sf") {
                RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(selectedIndex, "so");
            } else {
                // Any active code outside both pairs stores "zz" as the inactive config.
                RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(selectedIndex, "zz");
            }

            // Only the selected pin's inactive text box, its active and inactive labels and its
            // inactive combobox grid are made visible. The text is rebuilt by
            // ComboBox_RegenerateName from the inactive config saved just above, so that save must
            // come first. An index outside 0 to 7 matches no branch and leaves the UI unchanged.
            if (selectedIndex == 0) {
                textBox_gpi1_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi1_inactive.Visibility = Visibility.Visible;
                label_gpi1_active.Visibility = Visibility.Visible;
                label_gpi1_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi1_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 1) {
                textBox_gpi2_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi2_inactive.Visibility = Visibility.Visible;
                label_gpi2_active.Visibility = Visibility.Visible;
                label_gpi2_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi2_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 2) {
                textBox_gpi3_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi3_inactive.Visibility = Visibility.Visible;
                label_gpi3_active.Visibility = Visibility.Visible;
                label_gpi3_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi3_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 3) {
                textBox_gpi4_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi4_inactive.Visibility = Visibility.Visible;
                label_gpi4_active.Visibility = Visibility.Visible;
                label_gpi4_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi4_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 4) {
                textBox_gpi5_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi5_inactive.Visibility = Visibility.Visible;
                label_gpi5_active.Visibility = Visibility.Visible;
                label_gpi5_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi5_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 5) {
                textBox_gpi6_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi6_inactive.Visibility = Visibility.Visible;
                label_gpi6_active.Visibility = Visibility.Visible;
                label_gpi6_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi6_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 6) {
                textBox_gpi7_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi7_inactive.Visibility = Visibility.Visible;
                label_gpi7_active.Visibility = Visibility.Visible;
                label_gpi7_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi7_inactive.Visibility = Visibility.Visible;
            } else if (selectedIndex == 7) {
                textBox_gpi8_inactive.Text = ComboBox_RegenerateName("inactive", selectedIndex);
                textBox_gpi8_inactive.Visibility = Visibility.Visible;
                label_gpi8_active.Visibility = Visibility.Visible;
                label_gpi8_inactive.Visibility = Visibility.Visible;
                grid_comboBox_gpi8_inactive.Visibility = Visibility.Visible;
            }

            // Runs last, after every repository write in this method has been made.
            GPI_InitializeMenuItem();
        }

        /// <summary>
        /// Handler for checking a pin's latch checkbox. It scans the other seven pins for one whose
        /// active code is in the same group as this pin's. With no overlap the latch is applied at
        /// once, and with an overlap the user is asked first.
        /// </summary>
        private void Checkbox_gpiX_Checked(object sender, RoutedEventArgs e) {


            // checkBox_Header is shared with setComboboxesFromCheckbox, which may run later from
            // the prompt, so it must hold this sender before either path runs.
            checkBox_Header = (sender as CheckBox);
            // Uses the same name-to-index rule as setComboboxesFromCheckbox, so a trailing "5"
            // gives index 4.
            int index = Int16.Parse(checkBox_Header.Name.ToString().Substring(12)) - 1;
            string activeConfigX = RepoHandler_Get.RepoGet_device_gpi_activeconfigX(index);
            string goGetOtherActiveConfigX;

            // Stays false when the active code is outside both groups, so such a pin is latched
            // without a prompt.
            bool hasLatchConflict = false;

            if (activeConfigX == "mo" || activeConfigX == "mf") {
                for (int i = 0; i < 8; i++) {
                    if (i != index) {
                        goGetOtherActiveConfigX = RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i);
                        // One matching pin is enough. The loop keeps running, but the flag only
                        // ever turns true.
                        if (goGetOtherActiveConfigX == "mo" || goGetOtherActiveConfigX == "mf") {
                            hasLatchConflict = true;
                        }
                    }
                }
            } else if (activeConfigX == "so" || activeConfigX == "sf") {
                for (int i = 0; i < 8; i++) {
                    if (i != index) {
                        goGetOtherActiveConfigX = RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i);
                        if (goGetOtherActiveConfigX == "so" || goGetOtherActiveConfigX == "sf") {
                            hasLatchConflict = true;
                        }
                    }
                }
            } else {
                hasLatchConflict = false;
            }

            if (hasLatchConflict) {
                checkBox_Header = (sender as CheckBox);
                string dialogMessage = "Latched mode does not support other input pins set to the same function." +
                                        "\n" +
                                        "\n" +"Do you wish to remove other pins with this function and proceed with latching this input pin?";

                // A new prompt is built only when none exists or the previous one is no longer
                // loaded. Otherwise the open prompt is brought to the front and no new action is
                // attached.
                if (dialog_PromptPopupWindow == null || dialog_PromptPopupWindow.IsLoaded == false) {
                    dialog_PromptPopupWindow = new PromptPopupWindow();
                    dialog_PromptPopupWindow.ShowInTaskbar = true;
                    dialog_PromptPopupWindow.Owner = Application.Current.MainWindow;
                    dialog_PromptPopupWindow.TitleText = "Warning";
                    dialog_PromptPopupWindow.PromptText = dialogMessage;
                    dialog_PromptPopupWindow.PromptPopupWindowButtonType = PromptPopupWindowButtonEnum.YesNo;

                    // Choosing the positive button runs setComboboxesFromCheckbox, which reads the
                    // checkBox_Header value set above.
                    dialog_PromptPopupWindow.performPositiveAction = new Action(setComboboxesFromCheckbox);
                    // With no negative action, declining writes nothing to the repository and
                    // clears no other pin.
                    dialog_PromptPopupWindow.performNegativeAction = null;
                    dialog_PromptPopupWindow.UpdateFormValues();
                    // ShowDialog blocks this handler until the prompt closes, so the positive
                    // action has run or been skipped by the time the handler returns.
                    dialog_PromptPopupWindow.ShowDialog();
                } else {
                    dialog_PromptPopupWindow.Activate();
                }
            } else {
                setComboboxesFromCheckbox();
            }
        }

        /// <summary>
        /// Handler for unchecking a latch checkbox. Unlike the checked handler, the pin index comes
        /// from the checkbox Tag and is used as-is as a zero-based index. A null Tag throws at
        /// ToString, and a Tag that is not an integer leaves everything unchanged. An integer
        /// outside 0 to 7 is still passed to the save call but matches no UI branch.
        /// </summary>
        private void Checkbox_gpiX_Unchecked(object sender, RoutedEventArgs e) {
            string tagValue = (sender as CheckBox).Tag.ToString();
            int i = -1;
            if(Int32.TryParse(tagValue, out i)) {
                // Resets the inactive config to "zz" before ComboBox_RegenerateName reads it to
                // rebuild the text box text.
                RepoHandler_Save.RepoSave_device_gpi_inactiveconfigX(i, "zz");
                // Hides the same four controls that setComboboxesFromCheckbox shows for this pin.
                if (i == 0) {
                    textBox_gpi1_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi1_inactive.Visibility = Visibility.Hidden;
                    label_gpi1_active.Visibility = Visibility.Hidden;
                    label_gpi1_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi1_inactive.Visibility = Visibility.Hidden;
                } else if (i == 1) {
                    textBox_gpi2_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi2_inactive.Visibility = Visibility.Hidden;
                    label_gpi2_active.Visibility = Visibility.Hidden;
                    label_gpi2_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi2_inactive.Visibility = Visibility.Hidden;
                } else if (i == 2) {
                    textBox_gpi3_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi3_inactive.Visibility = Visibility.Hidden;
                    label_gpi3_active.Visibility = Visibility.Hidden;
                    label_gpi3_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi3_inactive.Visibility = Visibility.Hidden;
                } else if (i == 3) {
                    textBox_gpi4_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi4_inactive.Visibility = Visibility.Hidden;
                    label_gpi4_active.Visibility = Visibility.Hidden;
                    label_gpi4_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi4_inactive.Visibility = Visibility.Hidden;
                } else if (i == 4) {
                    textBox_gpi5_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi5_inactive.Visibility = Visibility.Hidden;
                    label_gpi5_active.Visibility = Visibility.Hidden;
                    label_gpi5_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi5_inactive.Visibility = Visibility.Hidden;
                } else if (i == 5) {
                    textBox_gpi6_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi6_inactive.Visibility = Visibility.Hidden;
                    label_gpi6_active.Visibility = Visibility.Hidden;
                    label_gpi6_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi6_inactive.Visibility = Visibility.Hidden;
                } else if (i == 6) {
                    textBox_gpi7_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi7_inactive.Visibility = Visibility.Hidden;
                    label_gpi7_active.Visibility = Visibility.Hidden;
                    label_gpi7_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi7_inactive.Visibility = Visibility.Hidden;
                } else if (i == 7) {
                    textBox_gpi8_inactive.Text = ComboBox_RegenerateName("inactive", i);
                    textBox_gpi8_inactive.Visibility = Visibility.Hidden;
                    label_gpi8_active.Visibility = Visibility.Hidden;
                    label_gpi8_inactive.Visibility = Visibility.Hidden;
                    grid_comboBox_gpi8_inactive.Visibility = Visibility.Hidden;
                }
            }
        }

        //***Functions that run outside of this class***

        public void Helper_UpdateControlX_ControlName(int nameIndex, string name) {
            // Index 0 to 7 addresses input friendly names and 8 to 15 output friendly names, with
            // outputs shifted down by 8. For example, index 10 saves output name 2 and updates
            // textBlock_gpo3. Any other index logs a message and returns before the switch, so the
            // UI is not touched.
            if (nameIndex > -1 && nameIndex < 8) {
                RepoHandler_Save.RepoSave_device_gpi_friendlynameX(nameIndex, name);
            } else if (nameIndex > 7 && nameIndex < 16) {
                RepoHandler_Save.RepoSave_device_gpo_friendlynameX(nameIndex - 8, name);
            }
            else {
                System.Console.WriteLine("Failed to write friendlyname");
                return;
            }

            // The text block is updated only after the index has passed the range check and the
            // name has been saved. Each case maps the 0 to 15 index to its numbered input or
            // output text block.
            switch (nameIndex) {
                case 0:
                    textBlock_gpi1.Text = name;
                    break;

                case 1:
                    textBlock_gpi2.Text = name;
                    break;

                case 2:
                    textBlock_gpi3.Text = name;
                    break;

                case 3:
                    textBlock_gpi4.Text = name;
                    break;

                case 4:
                    textBlock_gpi5.Text = name;
                    break;

                case 5:
                    textBlock_gpi6.Text = name;
                    break;

                case 6:
                    textBlock_gpi7.Text = name;
                    break;

                case 7:
                    textBlock_gpi8.Text = name;
                    break;

                case 8:
                    textBlock_gpo1.Text = name;
                    break;

                case 9:
                    textBlock_gpo2.Text = name;
                    break;

                case 10:
                    textBlock_gpo3.Text = name;
                    break;

                case 11:
                    textBlock_gpo4.Text = name;
                    break;

                case 12:
                    textBlock_gpo5.Text = name;
                    break;

                case 13:
                    textBlock_gpo6.Text = name;
                    break;

                case 14:
                    textBlock_gpo7.Text = name;
                    break;

                case 15:
                    textBlock_gpo8.Text = name;
                    break;

                default:
                    System.Console.WriteLine("Helper_UpdateControlX_ControlName switch param not found. Param was: " + nameIndex.ToString());
                    break;

            }
        }
    }

}
