/*
 * Keeps the general-purpose input and output channel rows of this window in step with their
 * settings and with the device. Helper_ShowInactiveState takes a direction ("i" or "o"), a
 * zero-based channel index 0–7 and a function code, and shows, hides or collapses that one
 * channel's option controls. Helper_StartLocalStatusTimer creates or reuses the timeticker field
 * and hooks Helper_WindowTimerTasks to it. Every second that handler calls Helper_UpdateStatus,
 * which reads all sixteen channel states from RepoHandler_Get and paints each indicator green "On"
 * or gray "Off". Button_GPIOHelp_Clicked opens the help popup as a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Automation.Provider;
using System.Runtime.CompilerServices;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for LogicInputsOutputsWindow8.xaml
    /// </summary>
    public partial class LogicInputsOutputsWindow8 : Window
    {
        #region Private Support Methods

        /// <summary>
        /// Changes the visibility of one channel row and nothing else. The controls are fields
        /// named with one-based numbers, so index 0 drives gpi1 or gpo1 and index 7 drives gpi8 or
        /// gpo8. Codes are compared with ordinal, case-sensitive string equality. A null
        /// functionCode matches no code and takes the collapse branch. An inputOutput other than
        /// "i" or "o", null included, matches neither branch, so the method returns without
        /// touching any control.
        /// </summary>
        private void Helper_ShowInactiveState(string inputOutput, int index, string functionCode)
        {
            // If the function is input, show some stuff
            if (inputOutput == "i")
            {
                // Each case repeats the same steps for one input channel. Only the control names
                // differ, so a change to the rule has to be made in all eight cases to keep the
                // rows consistent.
                switch (index)
                {
                    // Traced with index 0, "so" and a checked box: the latched checkbox and label
                    // become visible, then the inactive combo grid and its label become visible
                    // too.
                    case 0:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            // The latched checkbox and its label appear for any of the four codes,
                            // whether or not the box is already checked. The user therefore always
                            // has the box available to switch latching on.
                            checkbox_gpi1.Visibility = Visibility.Visible;
                            label_gpi1_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi1.IsChecked as bool?).GetValueOrDefault())
                            {
                                // IsChecked is a nullable bool. GetValueOrDefault turns the
                                // indeterminate null state into false, so only an explicit true
                                // shows the combo. If the code qualifies but the box is unchecked,
                                // these two controls are not assigned and keep whatever visibility
                                // they already had.
                                grid_comboBox_gpi1_inactive.Visibility = Visibility.Visible;
                                label_gpi1_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            // Any other code collapses all four controls, the inactive combo
                            // included, whatever the checkbox state. Collapsed elements take no
                            // layout space, so the row shrinks.
                            grid_comboBox_gpi1_inactive.Visibility = Visibility.Collapsed;
                            label_gpi1_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi1.Visibility = Visibility.Collapsed;
                            label_gpi1_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Traced with index 1, "mo" and an unchecked box: checkbox_gpi2 and
                    // label_gpi2_latched are made visible, and the gpi2 inactive combo and label
                    // stay as they were.
                    case 1:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi2.Visibility = Visibility.Visible;
                            label_gpi2_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi2.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi2_inactive.Visibility = Visibility.Visible;
                                label_gpi2_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi2_inactive.Visibility = Visibility.Collapsed;
                            label_gpi2_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi2.Visibility = Visibility.Collapsed;
                            label_gpi2_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Traced with index 2 and "MO": the comparison is case-sensitive, so the
                    // uppercase code goes to the else branch and all four gpi3 controls collapse.
                    case 2:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi3.Visibility = Visibility.Visible;
                            label_gpi3_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi3.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi3_inactive.Visibility = Visibility.Visible;
                                label_gpi3_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi3_inactive.Visibility = Visibility.Collapsed;
                            label_gpi3_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi3.Visibility = Visibility.Collapsed;
                            label_gpi3_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 3 maps to the gpi4 controls. Here and in the later cases, the checkbox
                    // state is read at the time of the call, so the combo only appears if this
                    // method runs again after the box changes.
                    case 3:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi4.Visibility = Visibility.Visible;
                            label_gpi4_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi4.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi4_inactive.Visibility = Visibility.Visible;
                                label_gpi4_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi4_inactive.Visibility = Visibility.Collapsed;
                            label_gpi4_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi4.Visibility = Visibility.Collapsed;
                            label_gpi4_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 4 drives the gpi5 controls, with the same four codes and the same
                    // checkbox test.
                    case 4:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi5.Visibility = Visibility.Visible;
                            label_gpi5_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi5.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi5_inactive.Visibility = Visibility.Visible;
                                label_gpi5_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi5_inactive.Visibility = Visibility.Collapsed;
                            label_gpi5_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi5.Visibility = Visibility.Collapsed;
                            label_gpi5_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 5 drives the gpi6 controls.
                    case 5:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi6.Visibility = Visibility.Visible;
                            label_gpi6_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi6.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi6_inactive.Visibility = Visibility.Visible;
                                label_gpi6_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi6_inactive.Visibility = Visibility.Collapsed;
                            label_gpi6_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi6.Visibility = Visibility.Collapsed;
                            label_gpi6_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 6 drives the gpi7 controls.
                    case 6:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi7.Visibility = Visibility.Visible;
                            label_gpi7_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi7.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi7_inactive.Visibility = Visibility.Visible;
                                label_gpi7_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi7_inactive.Visibility = Visibility.Collapsed;
                            label_gpi7_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi7.Visibility = Visibility.Collapsed;
                            label_gpi7_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 7 is the last input channel and maps to the gpi8 controls.
                    case 7:
                        // Only show the dropdown if the function is momentary or special
                        if (functionCode == "mo" || functionCode == "mf" || functionCode == "so" || functionCode == "sf")
                        {
                            checkbox_gpi8.Visibility = Visibility.Visible;
                            label_gpi8_latched.Visibility = Visibility.Visible;

                            // If the latched box is checked, show the combo box
                            if ((checkbox_gpi8.IsChecked as bool?).GetValueOrDefault())
                            {
                                grid_comboBox_gpi8_inactive.Visibility = Visibility.Visible;
                                label_gpi8_inactive.Visibility = Visibility.Visible;
                            }
                        }
                        // Else hide the combo box
                        else
                        {
                            grid_comboBox_gpi8_inactive.Visibility = Visibility.Collapsed;
                            label_gpi8_inactive.Visibility = Visibility.Collapsed;
                            checkbox_gpi8.Visibility = Visibility.Collapsed;
                            label_gpi8_latched.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // An index outside 0–7, negative values included, only logs. No control
                    // changes visibility.
                    default:
                        // Console.WriteLine writes to standard output only. The window itself
                        // shows nothing for a bad index.
                        Console.WriteLine("GPIO menu error. param was " + index);
                        break;
                }
            }
            else if (inputOutput == "o")
            {
                // The output switch uses the same 0–7 to gpo1–gpo8 mapping. Output rows have only
                // two controls: the state toggle and the pulse stepper.
                switch (index)
                {
                    // Traced with index 0 and "pl": the toggle and the stepper are both visible.
                    // With "ll", the toggle is visible and the stepper is hidden.
                    case 0:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo1_state.Visibility = Visibility.Visible;
                            // Hidden, unlike Collapsed, keeps the stepper's layout space. A
                            // latching row therefore stays as wide as a pulse row, and the toggle
                            // does not shift when the code switches between "ll" and "pl".
                            stepper_gpo1_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo1_state.Visibility = Visibility.Visible;
                            // Only the "pl" code shows the pulse stepper, because the stepper
                            // holds the pulse setting for that mode.
                            stepper_gpo1_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            // Every other code, null included, collapses both controls, so the row
                            // gives up their space entirely.
                            toggle_gpo1_state.Visibility = Visibility.Collapsed;
                            stepper_gpo1_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 1 drives the gpo2 toggle and stepper with the same three-way choice.
                    case 1:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo2_state.Visibility = Visibility.Visible;
                            stepper_gpo2_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo2_state.Visibility = Visibility.Visible;
                            stepper_gpo2_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo2_state.Visibility = Visibility.Collapsed;
                            stepper_gpo2_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 2 drives the gpo3 controls.
                    case 2:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo3_state.Visibility = Visibility.Visible;
                            stepper_gpo3_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo3_state.Visibility = Visibility.Visible;
                            stepper_gpo3_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo3_state.Visibility = Visibility.Collapsed;
                            stepper_gpo3_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 3 drives the gpo4 controls.
                    case 3:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo4_state.Visibility = Visibility.Visible;
                            stepper_gpo4_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo4_state.Visibility = Visibility.Visible;
                            stepper_gpo4_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo4_state.Visibility = Visibility.Collapsed;
                            stepper_gpo4_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 4 drives the gpo5 controls.
                    case 4:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo5_state.Visibility = Visibility.Visible;
                            stepper_gpo5_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo5_state.Visibility = Visibility.Visible;
                            stepper_gpo5_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo5_state.Visibility = Visibility.Collapsed;
                            stepper_gpo5_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 5 drives the gpo6 controls.
                    case 5:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo6_state.Visibility = Visibility.Visible;
                            stepper_gpo6_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo6_state.Visibility = Visibility.Visible;
                            stepper_gpo6_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo6_state.Visibility = Visibility.Collapsed;
                            stepper_gpo6_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 6 drives the gpo7 controls.
                    case 6:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo7_state.Visibility = Visibility.Visible;
                            stepper_gpo7_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo7_state.Visibility = Visibility.Visible;
                            stepper_gpo7_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo7_state.Visibility = Visibility.Collapsed;
                            stepper_gpo7_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // Index 7 is the last output channel and drives the gpo8 controls.
                    case 7:
                        // Only show the controls if the function is latching or pulse
                        if (functionCode == "ll")
                        {
                            toggle_gpo8_state.Visibility = Visibility.Visible;
                            stepper_gpo8_pulse.Visibility = Visibility.Hidden;
                        }
                        else if (functionCode == "pl")
                        {
                            toggle_gpo8_state.Visibility = Visibility.Visible;
                            stepper_gpo8_pulse.Visibility = Visibility.Visible;
                        }
                        // Else hide the controls
                        else
                        {
                            toggle_gpo8_state.Visibility = Visibility.Collapsed;
                            stepper_gpo8_pulse.Visibility = Visibility.Collapsed;
                        }

                        break;
                    // An out-of-range output index is handled the same way as an input one: it is
                    // logged and nothing changes.
                    default:
                        Console.WriteLine("GPIO menu error. param was " + index);
                        break;
                }
            }
        }

        /// <summary>
        /// Starts the once-per-second refresh of the status indicators. A DispatcherTimer raises
        /// Tick on the dispatcher thread it was created on, so Helper_UpdateStatus can set control
        /// properties directly, without marshalling.
        /// </summary>
        private void Helper_StartLocalStatusTimer()
        {
            // If the time ticker object has not yet been instantiated, set it up
            if (timeticker == null)
            {
                // The timer is created only once and reused on later calls, so the timeticker
                // field keeps a single timer per window.
                timeticker = new DispatcherTimer();
            }

            // Set up the time ticker's timing and start ticking
            timeticker.Interval = TimeSpan.FromSeconds(1);
            // The handler is added on every call, not only when the timer is created. A second
            // call would make each tick run Helper_UpdateStatus twice.
            timeticker.Tick += Helper_WindowTimerTasks;
            // A DispatcherTimer first ticks one full interval after Start. The indicators keep
            // their initial look for about a second unless Helper_UpdateStatus is called some
            // other way.
            timeticker.Start();
        }

        /// <summary>
        /// Matches the EventHandler signature so it can subscribe to Tick. Both arguments are
        /// ignored, and each tick performs a single full refresh.
        /// </summary>
        private void Helper_WindowTimerTasks(object sender, EventArgs e)
        {
            // Update the status indicators
            Helper_UpdateStatus();
        }

        /// <summary>
        /// Rebuilds all sixteen indicators from the repository on each call, eight inputs and then
        /// eight outputs. It queries with zero-based indices 0–7 and paints the one-based controls.
        /// Each channel is set on both branches, so one call fully reflects the current repository
        /// values, whatever the indicators showed before.
        /// </summary>
        private void Helper_UpdateStatus()
        {
            // GPIs first
            // GPI 1
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(0))
            {
                // Traced with input index 0 reported active: status_gpi1 turns green and its text
                // reads "On". Once the repository reports it inactive, the next tick turns it gray
                // with "Off".
                status_gpi1.Background = Brushes.Green;
                status_gpi1_text.Content = "On";
            }
            else
            {
                // Gray with "Off" is the inactive look, used for every channel the repository does
                // not report as active.
                status_gpi1.Background = Brushes.Gray;
                status_gpi1_text.Content = "Off";
            }
            // GPI 2
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(1))
            {
                status_gpi2.Background = Brushes.Green;
                status_gpi2_text.Content = "On";
            }
            else
            {
                status_gpi2.Background = Brushes.Gray;
                status_gpi2_text.Content = "Off";
            }
            // GPI 3
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(2))
            {
                status_gpi3.Background = Brushes.Green;
                status_gpi3_text.Content = "On";
            }
            else
            {
                status_gpi3.Background = Brushes.Gray;
                status_gpi3_text.Content = "Off";
            }
            // GPI 4
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(3))
            {
                status_gpi4.Background = Brushes.Green;
                status_gpi4_text.Content = "On";
            }
            else
            {
                status_gpi4.Background = Brushes.Gray;
                status_gpi4_text.Content = "Off";
            }
            // GPI 5
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(4))
            {
                status_gpi5.Background = Brushes.Green;
                status_gpi5_text.Content = "On";
            }
            else
            {
                status_gpi5.Background = Brushes.Gray;
                status_gpi5_text.Content = "Off";
            }
            // GPI 6
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(5))
            {
                status_gpi6.Background = Brushes.Green;
                status_gpi6_text.Content = "On";
            }
            else
            {
                status_gpi6.Background = Brushes.Gray;
                status_gpi6_text.Content = "Off";
            }
            // GPI 7
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(6))
            {
                status_gpi7.Background = Brushes.Green;
                status_gpi7_text.Content = "On";
            }
            else
            {
                status_gpi7.Background = Brushes.Gray;
                status_gpi7_text.Content = "Off";
            }
            // GPI 8
            if (RepoHandler_Get.RepoGet_device_gpi_stateX_active(7))
            {
                status_gpi8.Background = Brushes.Green;
                status_gpi8_text.Content = "On";
            }
            else
            {
                status_gpi8.Background = Brushes.Gray;
                status_gpi8_text.Content = "Off";
            }

            // GPOs second
            // GPO 1
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(0))
            {
                // Outputs use RepoGet_device_gpo_stateX_active with the same 0–7 indices and the
                // same colour and text scheme as the inputs.
                status_gpo1.Background = Brushes.Green;
                status_gpo1_text.Content = "On";
            }
            else
            {
                status_gpo1.Background = Brushes.Gray;
                status_gpo1_text.Content = "Off";
            }
            // GPO 2
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(1))
            {
                status_gpo2.Background = Brushes.Green;
                status_gpo2_text.Content = "On";
            }
            else
            {
                status_gpo2.Background = Brushes.Gray;
                status_gpo2_text.Content = "Off";
            }
            // GPO 3
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(2))
            {
                status_gpo3.Background = Brushes.Green;
                status_gpo3_text.Content = "On";
            }
            else
            {
                status_gpo3.Background = Brushes.Gray;
                status_gpo3_text.Content = "Off";
            }
            // GPO 4
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(3))
            {
                status_gpo4.Background = Brushes.Green;
                status_gpo4_text.Content = "On";
            }
            else
            {
                status_gpo4.Background = Brushes.Gray;
                status_gpo4_text.Content = "Off";
            }
            // GPO 5
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(4))
            {
                status_gpo5.Background = Brushes.Green;
                status_gpo5_text.Content = "On";
            }
            else
            {
                status_gpo5.Background = Brushes.Gray;
                status_gpo5_text.Content = "Off";
            }
            // GPO 6
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(5))
            {
                status_gpo6.Background = Brushes.Green;
                status_gpo6_text.Content = "On";
            }
            else
            {
                status_gpo6.Background = Brushes.Gray;
                status_gpo6_text.Content = "Off";
            }
            // GPO 7
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(6))
            {
                status_gpo7.Background = Brushes.Green;
                status_gpo7_text.Content = "On";
            }
            else
            {
                status_gpo7.Background = Brushes.Gray;
                status_gpo7_text.Content = "Off";
            }
            // GPO 8
            if (RepoHandler_Get.RepoGet_device_gpo_stateX_active(7))
            {
                status_gpo8.Background = Brushes.Green;
                status_gpo8_text.Content = "On";
            }
            else
            {
                status_gpo8.Background = Brushes.Gray;
                status_gpo8_text.Content = "Off";
            }
        }

        #endregion
        #region Private Event Methods

        /// <summary>
        /// Opens the GPIO help window on demand. Its checkbox shows the current prompt setting.
        /// </summary>
        private void Button_GPIOHelp_Clicked(object sender, RoutedEventArgs e)
        {
            // A new popup instance is built on every click, so no state carries over from a
            // previously closed dialog.
            LogicInputsOutputsHelpPopupWindow helpPopup = new LogicInputsOutputsHelpPopupWindow();

            // HideCheckBox is called before the dialog is shown. On this manual path it runs
            // regardless of the flag.
            helpPopup.HideCheckBox();

            // The checkbox is the inverse of the stored flag. For example,
            // Get_FlagPromptGPIOInfoWindow returning false sets IsChecked to true, and returning
            // true sets it to false.
            if (Helper_LocalConfigurationHandler.Get_FlagPromptGPIOInfoWindow() == false)
            {
                helpPopup.CheckBox_ShowInfoPrompt.IsChecked = true;
            }
            else
            {
                helpPopup.CheckBox_ShowInfoPrompt.IsChecked = false;
            }

            // ShowDialog is modal: it blocks this handler until the popup closes. The handler
            // reads nothing back from the popup afterwards.
            helpPopup.ShowDialog();
        }

        #endregion
    }
}
