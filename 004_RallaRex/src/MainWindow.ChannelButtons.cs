/*
 * Handles clicks and toggles on the main window's input and zone controls, turning them into reads
 * and writes on the active repository through RepoHandler_Get and RepoHandler_Save. Name and
 * filter buttons each keep one secondary window per channel in a field. A click reuses that window
 * while it is still loaded; otherwise it builds a new one, fills it from the repository and shows
 * it without blocking. The input 1 mode and phantom toggles save first and return on a failed save
 * before touching the display. When inputs 1 and 2 are stereo linked, those handlers copy the
 * value to input 2 while the input 2 switch's handlers are detached. Channel numbers shown to the
 * user are one-based, while repository indexes are zero-based.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using Xceed.Wpf.Toolkit;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Click event handlers for main window
        #region In names
        /// <summary>
        /// Opens the name editor for input 5, at repository index 4. The window field doubles as
        /// the single-instance guard. A window that has been closed no longer reports IsLoaded, so
        /// the next click builds a fresh one instead of activating the old instance.
        /// </summary>
        private void Button_in5_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != In5NameChangeWindow) && (true == In5NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.In5NameChangeWindow.Activate();
                // Returning here keeps the open editor's unsaved text; nothing is re-read from the
                // repository while it stays loaded.
                return;
            }

            // ShowInTaskbar lets the editor be found again from the taskbar after it falls behind
            // other windows.
            this.In5NameChangeWindow = new NameChangeWindow();
            this.In5NameChangeWindow.ShowInTaskbar = true;
            // Setting the owner to the application's main window keeps the editor above that
            // window and lets it minimise and close along with it.
            In5NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            this.In5NameChangeWindow.TitleText = "Input 5 name change";
            // The current name is read with the zero-based index, so input 5 reads slot 4.
            this.In5NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(4);
            // performNameUpdate receives UpdateButton_inX_name, the one callback that every input
            // name editor in this file is given.
            this.In5NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            // UpdateFormValues gets the same index as the name read above, so both must change
            // together if the input-to-index mapping changes.
            this.In5NameChangeWindow.UpdateFormValues(4);

            // Show is modeless, so this handler returns at once and the main window stays usable
            // while the editor is open.
            this.In5NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Same flow as input 5, for input 6 at repository index 5; the title, name read and
        /// UpdateFormValues all use that index.
        /// </summary>
        private void Button_in6_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != In6NameChangeWindow) && (true == In6NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.In6NameChangeWindow.Activate();
                return;
            }

            this.In6NameChangeWindow = new NameChangeWindow();
            this.In6NameChangeWindow.ShowInTaskbar = true;
            In6NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            In6NameChangeWindow.TitleText = "Input 6 name change";
            In6NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(5);
            this.In6NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.In6NameChangeWindow.UpdateFormValues(5);

            In6NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 1 is the in11 button, so its repository index is 10. Local inputs 1 to 8 map
        /// to indexes 10 to 17, which is the in number minus one.
        /// </summary>
        private void Button_in11_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in11NameChangeWindow) && (true == in11NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in11NameChangeWindow.Activate();
                return;
            }

            this.in11NameChangeWindow = new NameChangeWindow();
            this.in11NameChangeWindow.ShowInTaskbar = true;
            in11NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in11NameChangeWindow.TitleText = "Local Input 1 name change";
            in11NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(10);
            this.in11NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in11NameChangeWindow.UpdateFormValues(10);

            in11NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 2 is the in12 button, at repository index 11.
        /// </summary>
        private void Button_in12_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in12NameChangeWindow) && (true == in12NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in12NameChangeWindow.Activate();
                return;
            }

            this.in12NameChangeWindow = new NameChangeWindow();
            this.in12NameChangeWindow.ShowInTaskbar = true;
            in12NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in12NameChangeWindow.TitleText = "Local Input 2 name change";
            in12NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(11);
            this.in12NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in12NameChangeWindow.UpdateFormValues(11);

            in12NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 3 is the in13 button, at repository index 12.
        /// </summary>
        private void Button_in13_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in13NameChangeWindow) && (true == in13NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in13NameChangeWindow.Activate();
                return;
            }

            this.in13NameChangeWindow = new NameChangeWindow();
            this.in13NameChangeWindow.ShowInTaskbar = true;
            in13NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in13NameChangeWindow.TitleText = "Local Input 3 name change";
            in13NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(12);
            this.in13NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in13NameChangeWindow.UpdateFormValues(12);

            in13NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 4 is the in14 button, at repository index 13.
        /// </summary>
        private void Button_in14_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in14NameChangeWindow) && (true == in14NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in14NameChangeWindow.Activate();
                return;
            }

            this.in14NameChangeWindow = new NameChangeWindow();
            this.in14NameChangeWindow.ShowInTaskbar = true;
            in14NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in14NameChangeWindow.TitleText = "Local Input 4 name change";
            in14NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(13);
            this.in14NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in14NameChangeWindow.UpdateFormValues(13);

            in14NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 5 is the in15 button, at repository index 14.
        /// </summary>
        private void Button_in15_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in15NameChangeWindow) && (true == in15NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in15NameChangeWindow.Activate();
                return;
            }

            this.in15NameChangeWindow = new NameChangeWindow();
            this.in15NameChangeWindow.ShowInTaskbar = true;
            in15NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in15NameChangeWindow.TitleText = "Local Input 5 name change";
            in15NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(14);
            this.in15NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in15NameChangeWindow.UpdateFormValues(14);

            in15NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 6 is the in16 button, at repository index 15.
        /// </summary>
        private void Button_in16_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in16NameChangeWindow) && (true == in16NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in16NameChangeWindow.Activate();
                return;
            }

            this.in16NameChangeWindow = new NameChangeWindow();
            this.in16NameChangeWindow.ShowInTaskbar = true;
            in16NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in16NameChangeWindow.TitleText = "Local Input 6 name change";
            in16NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(15);
            this.in16NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in16NameChangeWindow.UpdateFormValues(15);

            in16NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 7 is the in17 button, at repository index 16.
        /// </summary>
        private void Button_in17_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in17NameChangeWindow) && (true == in17NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in17NameChangeWindow.Activate();
                return;
            }

            this.in17NameChangeWindow = new NameChangeWindow();
            this.in17NameChangeWindow.ShowInTaskbar = true;
            in17NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in17NameChangeWindow.TitleText = "Local Input 7 name change";
            in17NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(16);
            this.in17NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in17NameChangeWindow.UpdateFormValues(16);

            in17NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Local input 8 is the in18 button, at repository index 17, the last local input editor in
        /// this file.
        /// </summary>
        private void Button_in18_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != in18NameChangeWindow) && (true == in18NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.in18NameChangeWindow.Activate();
                return;
            }

            this.in18NameChangeWindow = new NameChangeWindow();
            this.in18NameChangeWindow.ShowInTaskbar = true;
            in18NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            in18NameChangeWindow.TitleText = "Local Input 8 name change";
            in18NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(17);
            this.in18NameChangeWindow.performNameUpdate = this.UpdateButton_inX_name;

            this.in18NameChangeWindow.UpdateFormValues(17);

            in18NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Shared handler for the pad buttons: each button's Tag holds its zero-based input index,
        /// so one method serves them all. For example, Tag "2" gives index 2 and flips that input's
        /// pad flag. The button is then labelled "In3 -14dB" if the pad ends up enabled, or "In3
        /// 0dB" if it does not.
        /// </summary>
        private void Button_pad_inX_Clicked(object sender, RoutedEventArgs e)
        {
            Button sourceButton = sender as Button;
            // The button must have a Tag set, because ToString is called on it directly.
            string sourceButton_tag = sourceButton.Tag.ToString();

            int index = 0;

            // TryParse keeps a non-numeric Tag from throwing; in that case nothing is saved and
            // the button is left as it was.
            if (int.TryParse(sourceButton_tag, out index))
            {
                // The new value is the negation of the flag read straight from ActiveRepo, so the
                // repository, not the button, holds the toggle state. The style and label below
                // are read back from the repository after the save. An enabled pad gets
                // ButtonToggleInactiveStyle and a disabled pad gets ButtonToggleActiveStyle.
                RepoHandler_Save.RepoSave_active_inX_pad_enable(index, !ActiveRepo.input_in[index].pad.enable);

                // use style as colour to set active input pad state
                sourceButton.Style = RepoHandler_Get.RepoGet_active_inX_pad_enable(index) ? (Style)(this.Resources["ButtonToggleInactiveStyle"]) : (Style)(this.Resources["ButtonToggleActiveStyle"]);

                // change text of button to indicate state of toggle
                sourceButton.Content = RepoHandler_Get.RepoGet_active_inX_pad_enable(index) ? "In" + (index + 1).ToString() + " -14dB" : "In" + (index + 1).ToString() + " 0dB";
            }
        }
        #endregion In names

        #region Mode
        /// <summary>
        /// Saves input 1's mode: "m" when the switch is checked and "l" otherwise. Phantom
        /// visibility is then updated, and the mode is mirrored to input 2 when the two are stereo
        /// linked.
        /// </summary>
        private void ToggleButton_mode_in1_Click(object sender, RoutedEventArgs e)
        {
            string modeValue = "l";

            // The cast expects the sender to be a HorizontalToggleSwitch. IsChecked is nullable,
            // and comparing with true sends a null state to the "l" branch.
            if (((ToggleSwitch.HorizontalToggleSwitch)sender).IsChecked == true)
            {
                modeValue = "m";
            }
            else
            {
                modeValue = "l";
            }

            // update mode in to active repo
            if (false == RepoHandler_Save.RepoSave_active_inX_mode(0, modeValue))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.",
                    "Error", PromptAlertWindowButtonEnum.OK);
                // Returning here skips both the visibility update and the stereo-link copy, so
                // input 2 is untouched when input 1 fails to save.
                return;
            }

            // phantom power symbol is shown if either input have mike mode enabled
            if ((toggle_in1_mode.IsChecked == true) || (toggle_in2_mode.IsChecked == true))
            {
                // Visibility follows the switches' checked state, not the repository. For example,
                // in1 unchecked and in2 checked shows the phantom label but hides input 1's
                // phantom switch; both unchecked hides both.
                textBlock_phantom.Visibility = Visibility.Visible;
                toggle_in1_phantom.Visibility = toggle_in1_mode.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                textBlock_phantom.Visibility = Visibility.Hidden;
                // With neither input in mic mode, input 1's phantom switch is hidden, but its
                // stored phantom value is not changed here.
                toggle_in1_phantom.Visibility = Visibility.Hidden;
            }

            // if input is in stereo link mode, also set other input to same mode
            if (RepoHandler_Get.RepoGet_active_inX_stereolink(0) == true)
            {
                // if request fails to update mode in active repo
                if (false == RepoHandler_Save.RepoSave_active_inX_mode(1, modeValue))
                {
                    // Input 1 has already been saved at this point, so a failure here leaves the
                    // two inputs with different modes in the repository.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.",
                        "Error", PromptAlertWindowButtonEnum.OK);
                    return;
                }
                // The handlers are detached before IsChecked is set, so this programmatic change
                // does not run ToggleButton_mode_in2_Click, which would save input 2 again and
                // show its own alert on failure. They are reattached right after, so user clicks
                // on input 2 still reach it.
                this.toggle_in2_mode.Checked -= ToggleButton_mode_in2_Click;
                this.toggle_in2_mode.Unchecked -= ToggleButton_mode_in2_Click;
                // Input 2 takes input 1's mode; "m" maps to checked and "l" to unchecked.
                this.toggle_in2_mode.IsChecked = modeValue == "m" ? true : false;
                this.toggle_in2_mode.Checked += ToggleButton_mode_in2_Click;
                this.toggle_in2_mode.Unchecked += ToggleButton_mode_in2_Click;

                // phantom power symbol is shown if either input have mike mode enabled
                if ((toggle_in1_mode.IsChecked == true) || (toggle_in2_mode.IsChecked == true))
                {
                    // Visibility is recomputed now that toggle_in2_mode has moved. This pass
                    // drives input 2's phantom switch; the earlier pass drove input 1's.
                    textBlock_phantom.Visibility = Visibility.Visible;
                    toggle_in2_phantom.Visibility = toggle_in2_mode.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
                }
                else
                {
                    textBlock_phantom.Visibility = Visibility.Hidden;
                    // When both inputs are in line mode, input 2's phantom switch is hidden as
                    // well, leaving its stored phantom value as it is.
                    toggle_in2_phantom.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Saves input 2's mode in the same way as input 1, but writes only index 1 and does not
        /// consult the stereo link.
        /// </summary>
        private void ToggleButton_mode_in2_Click(object sender, RoutedEventArgs e)
        {
            string modeValue = "l";

            if (((ToggleSwitch.HorizontalToggleSwitch)sender).IsChecked == true)
            {
                modeValue = "m";
            }
            else
            {
                modeValue = "l";
            }

            // update mode of active repo to match input box
            if (false == RepoHandler_Save.RepoSave_active_inX_mode(1, modeValue))
            {
                // There is no return after this alert, so the phantom visibility below is still
                // updated from the switches even when the save failed.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.",
                    "Error", PromptAlertWindowButtonEnum.OK);
            }

            // phantom power symbol is shown if either input have mike mode enabled
            if ((toggle_in1_mode.IsChecked == true) || (toggle_in2_mode.IsChecked == true))
            {
                // Same visibility rule as for input 1, but here it drives input 2's phantom
                // switch; input 1's phantom switch keeps its current visibility.
                textBlock_phantom.Visibility = Visibility.Visible;
                toggle_in2_phantom.Visibility = toggle_in2_mode.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                textBlock_phantom.Visibility = Visibility.Hidden;
                toggle_in2_phantom.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Saves input 1's phantom power flag from the switch, with a null IsChecked treated as
        /// off. When the inputs are stereo linked, the same value is copied to input 2.
        /// </summary>
        private void ToggleButton_phantom_in1_Click(object sender, RoutedEventArgs e)
        {
            bool modeValue = false;

            if (((ToggleSwitch.HorizontalToggleSwitch)sender).IsChecked == true)
            {
                modeValue = true;
            }
            else
            {
                modeValue = false;
            }

            if (false == RepoHandler_Save.RepoSave_active_inX_phantom(0, modeValue))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.",
                    "Error", PromptAlertWindowButtonEnum.OK);
                // A failed save returns before the stereo link is checked, so input 2 is not
                // touched.
                return;
            }

            // Both repository writes complete before the input 2 switch is moved, so the switch
            // only changes once input 2 has saved successfully.
            if (RepoHandler_Get.RepoGet_active_inX_stereolink(0) == true)
            {
                // if request fails to update mode in active repo
                if (false == RepoHandler_Save.RepoSave_active_inX_phantom(1, modeValue))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.",
                        "Error", PromptAlertWindowButtonEnum.OK);
                    return;
                }
                // Detaching keeps ToggleButton_phantom_in2_Click from firing for this programmatic
                // change and writing input 2 a second time.
                this.toggle_in2_phantom.Checked -= ToggleButton_phantom_in2_Click;
                this.toggle_in2_phantom.Unchecked -= ToggleButton_phantom_in2_Click;
                // The phantom value is copied directly to input 2's switch, then the handlers are
                // restored so user clicks still save.
                this.toggle_in2_phantom.IsChecked = modeValue;
                this.toggle_in2_phantom.Checked += ToggleButton_phantom_in2_Click;
                this.toggle_in2_phantom.Unchecked += ToggleButton_phantom_in2_Click;

            }
        }

        /// <summary>
        /// Saves only input 2's phantom flag. On failure the alert is shown, and the switch keeps
        /// the position the user gave it.
        /// </summary>
        private void ToggleButton_phantom_in2_Click(object sender, RoutedEventArgs e)
        {
            bool modeValue = false;

            if (((ToggleSwitch.HorizontalToggleSwitch)sender).IsChecked == true)
            {
                modeValue = true;
            }
            else
            {
                modeValue = false;
            }

            if (false == RepoHandler_Save.RepoSave_active_inX_phantom(1, modeValue))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.",
                    "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        #endregion Mode

        #region Advanced Mode Toggle
        /// <summary>
        /// Shows or hides the same list of advanced-mode grids in both branches: inputs 1 to 6, the
        /// combined input 1/2 grid, inputs 11 to 18, paging, tone, message and outputs 1 to 8.
        /// Hidden rather than Collapsed keeps each grid's layout space, so surrounding controls do
        /// not shift when the mode changes.
        /// </summary>
        private void ToggleButton_advancedMode_Click(object sender, RoutedEventArgs e)
        {
            if (((ToggleSwitch.HorizontalToggleSwitch)sender).IsChecked == true)
            {
                // input 1 side
                this.grid_Input1_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input2_advanceMode.Visibility = Visibility.Visible;

                this.grid_Input1_2_advanceMode.Visibility = Visibility.Visible;

                this.grid_Input3_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input4_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input5_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input6_advanceMode.Visibility = Visibility.Visible;

                // input 11 side
                this.grid_Input11_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input12_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input13_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input14_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input15_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input16_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input17_advanceMode.Visibility = Visibility.Visible;
                this.grid_Input18_advanceMode.Visibility = Visibility.Visible;

                // input paging
                this.grid_InputPaging_advanceMode.Visibility = Visibility.Visible;

                // input tone
                this.grid_InputTone_advanceMode.Visibility = Visibility.Visible;

                // input message
                this.grid_InputMessage_advanceMode.Visibility = Visibility.Visible;

                // zone 1/2
                this.grid_Output1_advanceMode.Visibility = Visibility.Visible;
                // Each zone pair has two output grids switched together, for example outputs 1 and
                // 2 for zone 1/2.
                this.grid_Output2_advanceMode.Visibility = Visibility.Visible;

                // zone 3/4
                this.grid_Output3_advanceMode.Visibility = Visibility.Visible;
                this.grid_Output4_advanceMode.Visibility = Visibility.Visible;

                // zone 5/6
                this.grid_Output5_advanceMode.Visibility = Visibility.Visible;
                this.grid_Output6_advanceMode.Visibility = Visibility.Visible;

                // zone 7/8
                this.grid_Output7_advanceMode.Visibility = Visibility.Visible;
                this.grid_Output8_advanceMode.Visibility = Visibility.Visible;

                // MainWindowRedraw runs after every visibility change in this branch, so it sees
                // the final layout state.
                MainWindowRedraw();
            }
            else
            {
                // input 1 side
                this.grid_Input1_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input2_advanceMode.Visibility = Visibility.Hidden;

                this.grid_Input1_2_advanceMode.Visibility = Visibility.Hidden;

                this.grid_Input3_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input4_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input5_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input6_advanceMode.Visibility = Visibility.Hidden;

                // input 11 side
                this.grid_Input11_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input12_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input13_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input14_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input15_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input16_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input17_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Input18_advanceMode.Visibility = Visibility.Hidden;

                // input paging
                this.grid_InputPaging_advanceMode.Visibility = Visibility.Hidden;

                // input tone
                this.grid_InputTone_advanceMode.Visibility = Visibility.Hidden;

                // input message
                this.grid_InputMessage_advanceMode.Visibility = Visibility.Hidden;

                // zone 1/2
                this.grid_Output1_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Output2_advanceMode.Visibility = Visibility.Hidden;

                // zone 3/4
                this.grid_Output3_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Output4_advanceMode.Visibility = Visibility.Hidden;

                // zone 5/6
                this.grid_Output5_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Output6_advanceMode.Visibility = Visibility.Hidden;

                // zone 7/8
                this.grid_Output7_advanceMode.Visibility = Visibility.Hidden;
                this.grid_Output8_advanceMode.Visibility = Visibility.Hidden;

                // The hide branch calls the same redraw as the show branch once every grid is
                // hidden.
                MainWindowRedraw();
            }
        }
        #endregion Advanced Mode Toggle

        #region Filter
        /// <summary>
        /// Opens the filter editor for input 1, at index 0. When online, the input's filter data is
        /// first read into the active repository from the device. If that read fails, no window is
        /// opened and the failure handler reports either a security denial or a read error. When
        /// offline, the window is filled from whatever the repository already holds.
        /// </summary>
        private void Button_filter_in1_Click(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Input1FilterWindow) && (true == Input1FilterWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Input1FilterWindow.Activate();
                return;
            }

            // filter data is only read from the device when not operating in offline mode
            if ((false == OfflineModeFlag) &&
                (false == RepoManagement.GetActiveInXFilterRepo(0)))
            {
                // The last error text is searched for "error:Operation_Denied" to pick the
                // access-denied message; any other text gets the generic read-error message.
                if (LastOperationError.Contains("error:Operation_Denied"))
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                }

                return;
            }

            // The window is built only after the device read succeeds, so after a failed read the
            // field still refers to the earlier closed window, or is null.
            this.Input1FilterWindow = new InputFilterWindow();
            this.Input1FilterWindow.ShowInTaskbar = true;
            Input1FilterWindow.Owner = System.Windows.Application.Current.MainWindow;
            // inputIndex is assigned before UpdateFormValues, which takes no index argument here.
            this.Input1FilterWindow.inputIndex = 0;

            this.Input1FilterWindow.UpdateFormValues();

            // Show is modeless, like the name editors, so the main window stays usable while
            // filters are edited.
            this.Input1FilterWindow.Show();

            return;
        }

        /// <summary>
        /// Same flow as input 1, for input 2: the device read and the window's inputIndex both use
        /// index 1.
        /// </summary>
        private void Button_filter_in2_Click(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Input2FilterWindow) && (true == Input2FilterWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Input2FilterWindow.Activate();
                return;
            }

            // filter data is only read from the device when not operating in offline mode
            if ((false == OfflineModeFlag) &&
                (false == RepoManagement.GetActiveInXFilterRepo(1)))
            {
                // Same error text check as for input 1: a denial string gives the security
                // message, anything else the read-error message.
                if (LastOperationError.Contains("error:Operation_Denied"))
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading filter config data from device");
                }

                return;
            }

            this.Input2FilterWindow = new InputFilterWindow();
            this.Input2FilterWindow.ShowInTaskbar = true;
            Input2FilterWindow.Owner = System.Windows.Application.Current.MainWindow;
            this.Input2FilterWindow.inputIndex = 1;

            this.Input2FilterWindow.UpdateFormValues();

            this.Input2FilterWindow.Show();

            return;
        }
        #endregion Filter

        #region Out names
        /// <summary>
        /// Opens the name editor for zone 1, at output index 0. Output editors read names with
        /// RepoGet_active_outX_name and receive UpdateButton_outX_name rather than the input
        /// callback.
        /// </summary>
        private void Button_out1_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out1NameChangeWindow) && (true == Out1NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out1NameChangeWindow.Activate();
                return;
            }

            this.Out1NameChangeWindow = new NameChangeWindow();
            this.Out1NameChangeWindow.ShowInTaskbar = true;
            Out1NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;


            Out1NameChangeWindow.TitleText = "Zone 1 name change";
            Out1NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(0);
            // The output callback is shared by all eight zone editors, in the same way that the
            // input callback is shared.
            this.Out1NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out1NameChangeWindow.UpdateFormValues(0);

            Out1NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 2 uses output index 1 for the name read and UpdateFormValues.
        /// </summary>
        private void Button_out2_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out2NameChangeWindow) && (true == Out2NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out2NameChangeWindow.Activate();
                return;
            }

            this.Out2NameChangeWindow = new NameChangeWindow();
            this.Out2NameChangeWindow.ShowInTaskbar = true;
            Out2NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out2NameChangeWindow.TitleText = "Zone 2 name change";
            Out2NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(1);
            this.Out2NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out2NameChangeWindow.UpdateFormValues(1);

            Out2NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 3 uses output index 2.
        /// </summary>
        private void Button_out3_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out3NameChangeWindow) && (true == Out3NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out3NameChangeWindow.Activate();
                return;
            }

            this.Out3NameChangeWindow = new NameChangeWindow();
            this.Out3NameChangeWindow.ShowInTaskbar = true;
            Out3NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out3NameChangeWindow.TitleText = "Zone 3 name change";
            Out3NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(2);
            this.Out3NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out3NameChangeWindow.UpdateFormValues(2);

            Out3NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 4 uses output index 3.
        /// </summary>
        private void Button_out4_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out4NameChangeWindow) && (true == Out4NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out4NameChangeWindow.Activate();
                return;
            }

            this.Out4NameChangeWindow = new NameChangeWindow();
            this.Out4NameChangeWindow.ShowInTaskbar = true;
            Out4NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out4NameChangeWindow.TitleText = "Zone 4 name change";
            Out4NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(3);
            this.Out4NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out4NameChangeWindow.UpdateFormValues(3);

            Out4NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 5 uses output index 4.
        /// </summary>
        private void Button_out5_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out5NameChangeWindow) && (true == Out5NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out5NameChangeWindow.Activate();
                return;
            }

            this.Out5NameChangeWindow = new NameChangeWindow();
            this.Out5NameChangeWindow.ShowInTaskbar = true;
            Out5NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out5NameChangeWindow.TitleText = "Zone 5 name change";
            Out5NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(4);
            this.Out5NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out5NameChangeWindow.UpdateFormValues(4);

            Out5NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 6 uses output index 5.
        /// </summary>
        private void Button_out6_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out6NameChangeWindow) && (true == Out6NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out6NameChangeWindow.Activate();
                return;
            }

            this.Out6NameChangeWindow = new NameChangeWindow();
            this.Out6NameChangeWindow.ShowInTaskbar = true;
            Out6NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out6NameChangeWindow.TitleText = "Zone 6 name change";
            Out6NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(5);
            this.Out6NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out6NameChangeWindow.UpdateFormValues(5);

            Out6NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 7 uses output index 6.
        /// </summary>
        private void Button_out7_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out7NameChangeWindow) && (true == Out7NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out7NameChangeWindow.Activate();
                return;
            }

            this.Out7NameChangeWindow = new NameChangeWindow();
            this.Out7NameChangeWindow.ShowInTaskbar = true;
            Out7NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out7NameChangeWindow.TitleText = "Zone 7 name change";
            Out7NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(6);
            this.Out7NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out7NameChangeWindow.UpdateFormValues(6);

            Out7NameChangeWindow.Show();

            return;
        }

        /// <summary>
        /// Zone 8 uses output index 7, the last zone editor.
        /// </summary>
        private void Button_out8_name_Clicked(object sender, RoutedEventArgs e)
        {
            // don't open window if already open
            if ((null != Out8NameChangeWindow) && (true == Out8NameChangeWindow.IsLoaded))
            {
                // activate window, in window can be behind other windows if User clicks away
                this.Out8NameChangeWindow.Activate();
                return;
            }

            this.Out8NameChangeWindow = new NameChangeWindow();
            this.Out8NameChangeWindow.ShowInTaskbar = true;
            Out8NameChangeWindow.Owner = System.Windows.Application.Current.MainWindow;

            Out8NameChangeWindow.TitleText = "Zone 8 name change";
            Out8NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_outX_name(7);
            this.Out8NameChangeWindow.performNameUpdate = this.UpdateButton_outX_name;

            this.Out8NameChangeWindow.UpdateFormValues(7);

            Out8NameChangeWindow.Show();

            return;
        }
        #endregion Out names

        #region Main zone buttons
        /// <summary>
        /// Each zone button passes its zero-based output index to UpdateActiveOutput, from zone 1
        /// as 0 to zone 8 as 7. These handlers are public, while the other handlers in this file
        /// are private.
        /// </summary>
        public void Button_zone_out1_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(0);
        }

        public void Button_zone_out2_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(1);
        }

        public void Button_zone_out3_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(2);
        }

        public void Button_zone_out4_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(3);
        }

        public void Button_zone_out5_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(4);
        }

        public void Button_zone_out6_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(5);
        }

        public void Button_zone_out7_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(6);
        }

        public void Button_zone_out8_Clicked(object sender, RoutedEventArgs e)
        {
            UpdateActiveOutput(7);
        }
        #endregion Main zone buttons
        #endregion Click event handlers for main window

        // used to clear focus on numeric up/down box when spinned allows spin events to keep happening as control still shows focus
        private void DoubleUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // BeginInvoke at Background priority queues the focus change behind higher-priority
            // dispatcher work, including the spin's own input handling, so it runs after the spin
            // completes rather than inside it. Keyboard focus is then cleared and handed back to
            // the same DoubleUpDown, so that control ends up focused once the queued action runs.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
            new Action(() =>
            {
                // causes WPF to move focus to window rather then a control, causing keyboard edit
                System.Windows.Input.Keyboard.ClearFocus();
                (sender as DoubleUpDown).Focus();
            }));
        }
    }
}
