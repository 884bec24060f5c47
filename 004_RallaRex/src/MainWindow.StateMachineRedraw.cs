/*
 * Keeps the main window and its open child dialogs in step with the device's active configuration
 * held in the repository. UpdateMainWindow_WithStateMachine is a periodic refresh. When connected,
 * each call fetches and redraws one section (inputs, mixers or outputs), then refreshes every
 * loaded per-channel dialog and reports an error once three failures have been counted.
 * MainWindowRedraw rebuilds the whole layout, including status labels, grid rows and mono or
 * stereo panels chosen by the zone mix model, and then repopulates every section. Both methods
 * change controls only between MainWindowRemoveEventHandlers and MainWindowAddEventHandlers, so
 * programmatic value changes do not reach those handlers. The state field, the failure counter and
 * the offline and developer-print flags are shared across calls.
 */
using System;

using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static RallaRex.Repository.RepoConfig;
using System.Net.Http;
using RallaRex.Repository;
using System.Windows.Media.Effects;
using System.Text.Json;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Management;
using System.Diagnostics.Eventing;
using static System.Net.WebRequestMethods;
using System.Net;
using System.Drawing.Printing;
using SearchOption = System.IO.SearchOption;
using File = System.IO.File;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using DevComponents.WpfEditors;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ExplorerBar;
using DevComponents.WpfSchedule;
using System.Numerics;
using static System.Windows.Forms.LinkLabel;
using System.Windows.Threading;

namespace RallaRex
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Called repeatedly to refresh the window. It keeps its position in
        /// updateMainWindow_stateMachine and its error tally in mainWindowUpdateFailureCounter
        /// between calls, so each call does only a small slice of the device reads.
        /// </summary>
        public void UpdateMainWindow_WithStateMachine()
        {

            // In offline mode nothing is read from the device. All four sections are redrawn from
            // the local repository, and the method returns before the state machine, the dialog
            // loops or the failure counter are touched.
            if (OfflineModeFlag == true)
            {
                MainWindowRemoveEventHandlers();
                UpdateDevice();
                UpdateInputs();
                UpdateMixers();
                UpdateOutputs();
                MainWindowAddEventHandlers();
                return;
            }

            // Developer-window printing is switched off for the repository traffic below and
            // switched back on after the dialog loops, before the failure check.
            PrintToDeveloperWindowEnabledFlag = false;

            // The active repository mapper is refreshed before any GetActiveRepo_* call, so the
            // section reads below use the current mapping.
            RepoManagement.UpdateActiveRepositoryMapper();

            // Only one case runs per call. After three successful calls the state has gone INPUTS
            // → MIXERS → OUTPUTS → INPUTS. A failed read leaves the state unchanged, so the same
            // section is retried on the next call rather than skipped.
            switch (updateMainWindow_stateMachine)
            {
                case UpdateMainWindow_StateMachineEnum.STATE_UPDATE_INPUTS:
                    try
                    {
                        // The input controls are redrawn only when the repository read reports
                        // success. Otherwise they keep their previous values.
                        if(RepoManagement.GetActiveRepo_Inputs() == true){
                            MainWindowRemoveEventHandlers();
                            UpdateInputs();
                            MainWindowAddEventHandlers();

                            // A successful section read clears the counter, so the threshold below
                            // counts failures since the last section success, not failures
                            // overall.
                            mainWindowUpdateFailureCounter = 0;
                            updateMainWindow_stateMachine = UpdateMainWindow_StateMachineEnum.STATE_UPDATE_MIXERS;
                        }
                        else
                        {
                            // A false return is counted as a failure. An exception thrown by the
                            // read goes to the catch below instead, which only logs and neither
                            // counts the failure nor advances the state.
                            mainWindowUpdateFailureCounter++;
                        }
                    }
                    catch
                    {
                        // Writes to the console only. The state stays put, so this section is
                        // attempted again on the next call.
                        System.Console.WriteLine("Failed in GetActiveRepo_MainWindow()");
                    }
                              
                    break;

                case UpdateMainWindow_StateMachineEnum.STATE_UPDATE_MIXERS:
                    try
                    {                      
                        // Mixers follow the same pattern as inputs: redraw with handlers detached,
                        // clear the counter and advance only when the read returns true.
                        if(RepoManagement.GetActiveRepo_Mixers() == true)
                        {
                            MainWindowRemoveEventHandlers();
                            UpdateMixers();
                            MainWindowAddEventHandlers();

                            mainWindowUpdateFailureCounter = 0;
                            updateMainWindow_stateMachine = UpdateMainWindow_StateMachineEnum.STATE_UPDATE_OUTPUTS;
                        }
                        else
                        {
                            mainWindowUpdateFailureCounter++;
                        }
                    }
                    catch
                    {
                        System.Console.WriteLine("Failed in GetActiveRepo_MainWindow()");
                    }

                    break;

                case UpdateMainWindow_StateMachineEnum.STATE_UPDATE_OUTPUTS:
                    try
                    {
                        // The outputs read includes the enables. Success moves the state back to
                        // INPUTS and closes the cycle.
                        if(RepoManagement.GetActiveRepo_Outputs_WithEnables() == true)
                        {
                            MainWindowRemoveEventHandlers();
                            UpdateOutputs();
                            MainWindowAddEventHandlers();

                            mainWindowUpdateFailureCounter = 0;
                            updateMainWindow_stateMachine = UpdateMainWindow_StateMachineEnum.STATE_UPDATE_INPUTS;
                        }
                        else
                        {
                            mainWindowUpdateFailureCounter++;
                        }
                    }
                    catch
                    {
                        System.Console.WriteLine("Failed in GetActiveRepo_MainWindow()");
                    }

                    break;
            }

            int i;
            // Runs on every call, whatever the state. Each input filter dialog that exists and is
            // loaded gets its own repository read before its form is refreshed. The loop bound
            // comes from ActiveRepo.device_config.numinput.
            for (i = 0; i < ActiveRepo.device_config.numinput; i++)
            {
                // INPUTS
                InputFilterWindow inputFilterWindow = this.GetInputFilterWindow(i);
                // Dialogs that are null or not loaded are skipped, so only dialogs currently open
                // on screen cost a device read.
                if (inputFilterWindow != null && inputFilterWindow.IsLoaded is true)
                {
                    if (RepoManagement.GetActiveInXFilterRepo(i) == true)
                    {
                        inputFilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        // Dialog read failures add to the same counter as section failures but
                        // never reset it. For example, if the section read fails and one open
                        // filter dialog also fails, one call adds 2, and a single further failure
                        // reaches the threshold.
                        mainWindowUpdateFailureCounter++;
                    }
                }
            }

            // Each output index may have up to five open dialogs: filter, tone control, crossover,
            // delay and compressor. Each is checked and read independently, so one failing read
            // does not stop the others from refreshing.
            for (i = 0; i < ActiveRepo.device_config.numoutput; i++)
            {                                
                // OUTPUTS
                OutputFilterWindow outputFilterWindow = this.GetOutputFilterWindow(i);
                if (outputFilterWindow != null && outputFilterWindow.IsLoaded is true)
                {
                    if (RepoManagement.GetActiveOutXFilterRepo(i) == true)
                    {
                        outputFilterWindow.UpdateFormValues();
                    }
                    else
                    {
                        mainWindowUpdateFailureCounter++;
                    }
                }

                OutputToneControlWindow outputToneControlWindow = this.GetOutputToneControlWindow(i);
                if (outputToneControlWindow != null && outputToneControlWindow.IsLoaded is true)
                {
                    if (RepoManagement.GetActiveOutXToneControlRepo(i) == true)
                    {
                        outputToneControlWindow.UpdateFormValues();
                    }
                    else
                    {
                        mainWindowUpdateFailureCounter++;
                    }
                }

                OutputCrossoverWindow outputCrossoverWindow = this.GetOutputCrossoverWindow(i);
                if (outputCrossoverWindow != null && outputCrossoverWindow.IsLoaded is true)
                {
                    if (RepoManagement.GetActiveOutXCrossoverRepo(i) == true)
                    {
                        outputCrossoverWindow.UpdateFormValues();
                    }
                    else
                    {
                        mainWindowUpdateFailureCounter++;
                    }
                }

                OutputDelayWindow outputDelayWindow = this.GetOutputDelayWindow(i);
                if (outputDelayWindow != null && outputDelayWindow.IsLoaded is true)
                {
                    if (RepoManagement.GetActiveOutXDelayRepo(i) == true)
                    {
                        outputDelayWindow.UpdateFormValues();
                    }
                    else
                    {
                        mainWindowUpdateFailureCounter++;
                    }
                }

                OutputCompressorWindow outputCompressorWindow = this.GetOutputCompressorWindow(i);
                if (outputCompressorWindow != null && outputCompressorWindow.IsLoaded is true)
                {
                    if (RepoManagement.GetActiveOutXCompressorRepo(i) == true)
                    {
                        outputCompressorWindow.UpdateFormValues();
                    }
                    else
                    {
                        mainWindowUpdateFailureCounter++;
                    }
                }
            }

            // Printing is turned back on before any failure handler runs.
            PrintToDeveloperWindowEnabledFlag = true;

            // 15 Jan 2025 - Warn user on main device if there was a general failure updating the form, and not an authentication error
            if(mainWindowUpdateFailureCounter >= 3)
            {
                mainWindowUpdateFailureCounter = 0;

                // The last operation error text decides the message. An "error:Operation_Denied"
                // response is reported as an access problem, and anything else as a general read
                // failure.
                if(LastOperationError.Contains("error:Operation_Denied"))
                {
                    this.MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                }
                else
                {
                    this.MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading active config data from device");
                }
            }          
        }

        /// <summary>
        /// Rebuilds the entire main window from the current mode and repository contents. Handlers
        /// are detached at the start and reattached only after every control has been set.
        /// </summary>
        public void MainWindowRedraw()
        {
            this.MainWindowRemoveEventHandlers();
            // Offline view: the device name box is hidden, the connect button offers "Connect",
            // the firmware button is hidden and the status levels are refreshed.
            if (OfflineModeFlag == true)
            {
                rectangle_DeviceName.Visibility = System.Windows.Visibility.Hidden;
                textBox_DeviceName.Visibility = System.Windows.Visibility.Hidden;
                this.button_connect.Visibility = System.Windows.Visibility.Visible;
                this.button_connect.Content = "Connect";
                this.label_comport_status.Text = "Status: Offline";
                this.button_Developer.Visibility = System.Windows.Visibility.Visible;
                this.button_UpdateFirmware.Visibility = System.Windows.Visibility.Hidden;


                this.UpdateStatusLevels();                
            }
            else
            {
                // Connected view: the device name is shown and the button offers "Disconnect". The
                // status text depends on COMMSMODE, where SERIAL means USB and any other value
                // means network.
                rectangle_DeviceName.Visibility = System.Windows.Visibility.Visible;
                textBox_DeviceName.Visibility = System.Windows.Visibility.Visible;
                this.button_connect.Content = "Disconnect";

                if (OfflineModeFlag == true)
                {
                    label_comport_status.Text = "Status: Offline";
                }
                else if(COMMSMODE == CommsModeEnum.SERIAL)
                {
                    label_comport_status.Text = "Status: Connected via USB";
                }
                else
                {
                    label_comport_status.Text = "Status: Connected via Network";
                }

                this.button_Developer.Visibility = System.Windows.Visibility.Visible;
            }
            
            // The six main rows are recreated on every redraw. Their heights are set in the model
            // branch below, and they are added only after that branch, so the grid never holds
            // half-configured rows.
            MainGrid.RowDefinitions.Clear();
            RowDefinition row1 = new RowDefinition();
            RowDefinition row2 = new RowDefinition();
            RowDefinition row3 = new RowDefinition();
            RowDefinition row4 = new RowDefinition();
            RowDefinition row5 = new RowDefinition();
            RowDefinition row6 = new RowDefinition();

            // ZoneSelectGrid gets rowA now and rowB after the branch, so rowB is always the second
            // row. Both start at one star each.
            ZoneSelectGrid.RowDefinitions.Clear();
            RowDefinition rowA = new RowDefinition();
            rowA.Height = new GridLength(1, GridUnitType.Star);            
            RowDefinition rowB = new RowDefinition();
            rowB.Height = new GridLength(1, GridUnitType.Star);

            ZoneSelectGrid.RowDefinitions.Add(rowA);            
          
            // Hide All
            grid_input3_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_input4_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_input5_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_input6_mono.Visibility = System.Windows.Visibility.Hidden;

            grid_input3_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_input4_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_input5_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_input6_stereo.Visibility = System.Windows.Visibility.Hidden;

            grid_Output1_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output2_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output3_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output4_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output5_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output6_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output7_in_mono.Visibility = System.Windows.Visibility.Hidden;
            grid_Output8_in_mono.Visibility = System.Windows.Visibility.Hidden;

            grid_Output1_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output2_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output3_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output4_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output5_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output6_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output7_in_stereo.Visibility = System.Windows.Visibility.Hidden;
            grid_Output8_in_stereo.Visibility = System.Windows.Visibility.Hidden;

            // ZONEMIX4 gives a stereo layout: a 75 px third row, stereo panels for inputs 3–6 and
            // outputs 1–4, and the stereolink and output-mode grids shown. The fixed rows total
            // 52+5+75+190+52 = 374 px, and the star row takes the rest of the height.
            if (ZONEMIXMODEL == ZoneMixModelEnum.ZONEMIX4)
            {
                // build device mainwindows grid -> ROW2
                row1.Height = new GridLength(52, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW3
                row2.Height = new GridLength(5, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW4
                row3.Height = new GridLength(75, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW5
                row4.Height = new GridLength(1, GridUnitType.Star);

                // build device mainwindows grid -> ROW6
                row5.Height = new GridLength(190, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW7
                row6.Height = new GridLength(52, GridUnitType.Pixel);

                // build device mainwindows grid -> ZONESELECTGRID
                rowB.Height = new GridLength(0, GridUnitType.Pixel);

                // build device mainwindows grid -> SHOW ADVANCED MODE 
                grid_outputX_mode.Visibility = System.Windows.Visibility.Visible;

                // enable stereolink grid
                grid_inputStereolink.Visibility = System.Windows.Visibility.Visible;

                // make inputs 3 to 6 visible
                grid_input3_stereo.Visibility = System.Windows.Visibility.Visible;
                grid_input4_stereo.Visibility = System.Windows.Visibility.Visible;
                grid_input5_stereo.Visibility = System.Windows.Visibility.Visible;
                grid_input6_stereo.Visibility = System.Windows.Visibility.Visible;

                // make output grids 1 to 4 visible
                grid_Output1_in_stereo.Visibility = System.Windows.Visibility.Visible;
                grid_Output2_in_stereo.Visibility = System.Windows.Visibility.Visible;
                grid_Output3_in_stereo.Visibility = System.Windows.Visibility.Visible;
                grid_Output4_in_stereo.Visibility = System.Windows.Visibility.Visible;

            }
            else
            {
                // build device mainwindows grid -> ROW2
                row1.Height = new GridLength(52, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW3
                row2.Height = new GridLength(5, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW4
                row3.Height = new GridLength(100, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW5
                row4.Height = new GridLength(1, GridUnitType.Star);

                // build device mainwindows grid -> ROW6
                row5.Height = new GridLength(190, GridUnitType.Pixel);

                // build device mainwindows grid -> ROW7
                row6.Height = new GridLength(52, GridUnitType.Pixel);

                // build device mainwindows grid -> ZONESELECTGRID
                rowB.Height = new GridLength(1, GridUnitType.Star);

                // build device mainwindows grid -> HIDE ADVANCED MODE 
                grid_outputX_mode.Visibility = System.Windows.Visibility.Hidden;

                // hide stereolink grid
                grid_inputStereolink.Visibility = System.Windows.Visibility.Hidden;
                // default to stereo link false
                button_stereolink.IsChecked = false;

                // make inputs 3 to 6 visible but in mono mode
                grid_input3_mono.Visibility = System.Windows.Visibility.Visible;
                grid_input4_mono.Visibility = System.Windows.Visibility.Visible;
                grid_input5_mono.Visibility = System.Windows.Visibility.Visible;
                grid_input6_mono.Visibility = System.Windows.Visibility.Visible;

                // make output grids 1 to 8 visible in mono mode
                grid_Output1_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output2_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output3_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output4_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output5_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output6_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output7_in_mono.Visibility = System.Windows.Visibility.Visible;
                grid_Output8_in_mono.Visibility = System.Windows.Visibility.Visible;
            }

            MainGrid.RowDefinitions.Add(row1);
            MainGrid.RowDefinitions.Add(row2);
            MainGrid.RowDefinitions.Add(row3);
            MainGrid.RowDefinitions.Add(row4);
            MainGrid.RowDefinitions.Add(row5);
            MainGrid.RowDefinitions.Add(row6);

            ZoneSelectGrid.RowDefinitions.Add(rowB);

            // The device name comes from the repository config. RedrawTextBox_device_name is then
            // run on the new text.
            textBox_DeviceName.Text = RepoHandler_Get.RepoGet_device_config_name();            
            RedrawTextBox_device_name();

            // Every section is repopulated while the handlers are still detached.
            this.UpdateDevice();
            this.UpdateInputs();
            this.UpdateMixers();
            this.UpdateOutputs();

            // setup admin button
            this.button_Admin.IsEnabled = true;

            // ZoneInput column width setup
            this.grid_Input_in2_width.Width = grid_Input_in1_width.Width;
            this.grid_Input_in3_width.Width = grid_Input_in1_width.Width;
            this.grid_Input_in4_width.Width = grid_Input_in1_width.Width;
            this.grid_Input_in5_width.Width = grid_Input_in1_width.Width;
            this.grid_Input_in6_width.Width = grid_Input_in1_width.Width;
            
            MainWindowAddEventHandlers();

             // A progress window, if one exists, is brought back to the foreground after the
             // rebuild.
             if(this.ProgressBarWindow != null)
            {
                this.ProgressBarWindow.Activate();
            }
        }

        /// <summary>
        /// Returns the input and output panels to the basic view. It unchecks the advanced-mode
        /// toggle and hides the advanced-mode grid of every input, paging, tone, message and output
        /// 1–4 panel. It does not detach handlers itself.
        /// </summary>
        private void MainWindowBasicView()
        {
            this.toggle_advancedMode.IsChecked = false;
            grid_Input1_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input2_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input1_2_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input3_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input4_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input5_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input6_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input11_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input12_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input13_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input14_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input15_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input16_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input17_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Input18_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_InputPaging_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_InputTone_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_InputMessage_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Output1_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Output2_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Output3_advanceMode.Visibility = System.Windows.Visibility.Hidden;
            grid_Output4_advanceMode.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Refreshes the global preset combo box. Each list index is mapped to a preset number, and
        /// items for presets 1–10 take their name from ActiveRepo.device_preset and are marked
        /// selectable. PresetActionDataList_Global must hold at least as many entries as the combo
        /// has items, because both are indexed by the same i.
        /// </summary>
        public void UpdatePresetAction()
        {
            int i, PresetNumber, PresetArrayIndex;
            bool localFlag = true;
                       
            for (i = 0; i < this.comboBox_preset_action_global.Items.Count; i++)
            {
                //get preset number
                PresetNumber = comboBox_preset_action_global_GetPresetNumFromListIndex(i);

                // Preset numbers start at 1 and the name array at 0. For example, a list item that
                // maps to preset 3 reads name[2].
                PresetArrayIndex = PresetNumber - 1;

                // List items whose preset number is 0, negative or above 10 are left exactly as
                // they were.
                if (PresetNumber > 0 &&
                    PresetNumber <= 10)
                {
                    if (localFlag == true)
                    {
                        PresetActionDataList_Global[i].Name = ActiveRepo.device_preset.name[PresetArrayIndex].ToString();
                        PresetActionDataList_Global[i].IsSelectable = true;
                    }
                    else
                    {
                        if (i >= 30)
                        {
                            this.PresetActionDataList_Global[i].IsSelectable = false;     
                        }
                    }
                }
            }
          
            // The data objects were changed in place, so the combo's items are refreshed to show
            // the new names. Selection then goes back to the first item.
            this.comboBox_preset_action_global.Items.Refresh();
            this.comboBox_preset_action_global.SelectedIndex = 0;           
        }


        public void UpdateZonePresetAction(int outputIndex)
        {            
        }
        
        /// <summary>
        /// Device-level refresh currently consists only of redrawing the scheduler button.
        /// </summary>
        public void UpdateDevice()
        {
            UpdateSchedulerButton();
        }        

        /// <summary>
        /// Copies names, pad, stereolink, mode, phantom and noise generator settings from the
        /// active repository into the input controls. Input names use zero-based indexes 0–5 and
        /// 10–17. The linked 1+2 box shows input 0's name.
        /// </summary>
        public void UpdateInputs()
        {
            textbox_in1.Text = RepoHandler_Get.RepoGet_active_inX_name(0);
            textbox_in2.Text = RepoHandler_Get.RepoGet_active_inX_name(1);
            textbox_in1_2.Text = RepoHandler_Get.RepoGet_active_inX_name(0);
            textbox_in3.Text = RepoHandler_Get.RepoGet_active_inX_name(2);
            textbox_in4.Text = RepoHandler_Get.RepoGet_active_inX_name(3);
            textbox_in5.Text = RepoHandler_Get.RepoGet_active_inX_name(4);
            textbox_in6.Text = RepoHandler_Get.RepoGet_active_inX_name(5);
            textbox_in11.Text = RepoHandler_Get.RepoGet_active_inX_name(10);
            textbox_in12.Text = RepoHandler_Get.RepoGet_active_inX_name(11);
            textbox_in13.Text = RepoHandler_Get.RepoGet_active_inX_name(12);
            textbox_in14.Text = RepoHandler_Get.RepoGet_active_inX_name(13);
            textbox_in15.Text = RepoHandler_Get.RepoGet_active_inX_name(14);
            textbox_in16.Text = RepoHandler_Get.RepoGet_active_inX_name(15);
            textbox_in17.Text = RepoHandler_Get.RepoGet_active_inX_name(16);
            textbox_in18.Text = RepoHandler_Get.RepoGet_active_inX_name(17);

            // The name buttons are redrawn after all the text boxes have been filled.
            RedrawButton_in1_name();
            RedrawButton_in2_name();
            RedrawButton_in1_2_name();
            RedrawButton_in3_name();
            RedrawButton_in4_name();
            RedrawButton_in5_name();
            RedrawButton_in6_name();
            RedrawButton_in11_name();
            RedrawButton_in12_name();
            RedrawButton_in13_name();
            RedrawButton_in14_name();
            RedrawButton_in15_name();
            RedrawButton_in16_name();
            RedrawButton_in17_name();
            RedrawButton_in18_name();


            // Only inputs 3–6 have pad buttons. An enabled pad selects ButtonToggleInactiveStyle
            // and a "-14dB" label. A disabled pad selects ButtonToggleActiveStyle and "0dB".
            this.button_pad_in3.Style = RepoHandler_Get.RepoGet_active_inX_pad_enable(2) ? (Style)this.Resources["ButtonToggleInactiveStyle"] : (Style)this.Resources["ButtonToggleActiveStyle"];
            this.button_pad_in4.Style = RepoHandler_Get.RepoGet_active_inX_pad_enable(3) ? (Style)this.Resources["ButtonToggleInactiveStyle"] : (Style)this.Resources["ButtonToggleActiveStyle"];
            this.button_pad_in5.Style = RepoHandler_Get.RepoGet_active_inX_pad_enable(4) ? (Style)this.Resources["ButtonToggleInactiveStyle"] : (Style)this.Resources["ButtonToggleActiveStyle"];
            this.button_pad_in6.Style = RepoHandler_Get.RepoGet_active_inX_pad_enable(5) ? (Style)this.Resources["ButtonToggleInactiveStyle"] : (Style)this.Resources["ButtonToggleActiveStyle"];

            this.button_pad_in3.Content = RepoHandler_Get.RepoGet_active_inX_pad_enable(2) ? "In3 -14dB" : "In3 0dB";
            this.button_pad_in4.Content = RepoHandler_Get.RepoGet_active_inX_pad_enable(3) ? "In4 -14dB" : "In4 0dB";
            this.button_pad_in5.Content = RepoHandler_Get.RepoGet_active_inX_pad_enable(4) ? "In5 -14dB" : "In5 0dB";
            this.button_pad_in6.Content = RepoHandler_Get.RepoGet_active_inX_pad_enable(5) ? "In6 -14dB" : "In6 0dB";

            // stereo mode is on both
            if(RepoHandler_Get.RepoGet_active_inX_stereolink(0) == true)
            {
                button_stereolink.IsChecked = true;
                grid_Input1_2.Visibility = System.Windows.Visibility.Visible;
                grid_Input1.Visibility = System.Windows.Visibility.Hidden;
                grid_Input2.Visibility = System.Windows.Visibility.Hidden;
                this.button_filter_in2.IsEnabled = false;
                this.toggle_in2_mode.IsEnabled = false;
                this.toggle_in2_phantom.IsEnabled = false;
            }
            else
            {
                grid_Input1_2.Visibility = System.Windows.Visibility.Hidden;
                button_stereolink.IsChecked = false;
                grid_Input1.Visibility = System.Windows.Visibility.Visible;
                grid_Input2.Visibility = System.Windows.Visibility.Visible;
                this.button_filter_in2.IsEnabled = true;
                this.toggle_in2_mode.IsEnabled = true;
                this.toggle_in2_phantom.IsEnabled = true;
            }

            // A mode of "m" checks the mode toggle. Any other value, including null, leaves it
            // unchecked.
            this.toggle_in1_mode.IsChecked = RepoHandler_Get.RepoGet_active_inX_mode(0) == "m" ? true : false;
            this.toggle_in2_mode.IsChecked = RepoHandler_Get.RepoGet_active_inX_mode(1) == "m" ? true : false;
            
            this.toggle_in1_phantom.IsChecked = RepoHandler_Get.RepoGet_active_inX_phantom(0);
            this.toggle_in2_phantom.IsChecked = RepoHandler_Get.RepoGet_active_inX_phantom(1);

            // The phantom label appears if either input is in "m" mode, and each phantom toggle is
            // shown only for its own input. For example, in1 "m" and in2 not "m" shows the label
            // and in1's toggle but hides in2's.
            if (this.toggle_in1_mode.IsChecked == true || this.toggle_in2_mode.IsChecked == true)
            {
                this.textBlock_phantom.Visibility = System.Windows.Visibility.Visible;
                this.toggle_in1_phantom.Visibility = (this.toggle_in1_mode.IsChecked == true) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                this.toggle_in2_phantom.Visibility = (this.toggle_in2_mode.IsChecked == true) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else 
            {
                this.textBlock_phantom.Visibility = System.Windows.Visibility.Hidden;
                this.toggle_in1_phantom.Visibility = System.Windows.Visibility.Hidden;
                this.toggle_in2_phantom.Visibility = System.Windows.Visibility.Hidden;
            }

            // The input filter buttons are refreshed after the stereolink state has enabled or
            // disabled input 2's filter button.
            this.UpdateInputFiltersButton();

            // Input index 9 in mode "t" selects a noise generator entry by frequency. 500 gives 1,
            // 5000 gives 3, 10000 gives 4, and any other frequency, such as 1000, gives 2. Any
            // mode other than "t" selects entry 0.
            if (RepoHandler_Get.RepoGet_active_inX_mode(9) == "t")
            {
                int freq = RepoHandler_Get.RepoGet_active_inX_freq(9);
                if (freq == 500)
                {
                    this.comboBox_inNoiseGen_selection.SelectedIndex = 1;
                }
                else if (freq == 5000)
                {
                    this.comboBox_inNoiseGen_selection.SelectedIndex = 3;

                }
                else if (freq == 10000)
                {
                    this.comboBox_inNoiseGen_selection.SelectedIndex = 4;
                }
                else
                {
                    this.comboBox_inNoiseGen_selection.SelectedIndex = 2;
                }
            }
            else
            {
                this.comboBox_inNoiseGen_selection.SelectedIndex = 0;
            }


        }
    }
}
