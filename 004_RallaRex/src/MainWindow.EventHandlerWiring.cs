/*
 * Polls device state for the main window and subscribes the main window's controls to their
 * handlers. The four Update...Status methods share gates: Updater_ExecuteFlag stops all of them,
 * while OfflineModeFlag stops only the remote, pager and GPIO queries. Within those methods, most
 * RepoManagement queries run only while the subwindow field tied to them is non-null. The
 * exceptions are the scheduler repo query and the RTC query, which run whenever the master flag
 * allows. MainWindowAddEventHandlers uses +=, so it has to run exactly once, after the named
 * controls exist: a second call makes every event run its handler twice, and a null control
 * throws. Many controls of one kind share one handler, which then has to tell them apart by the
 * sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RallaRex.Repository;

namespace RallaRex
{
    public partial class MainWindow
    {
        // Checking remotes online/offline state
        private void UpdateRemotesStatus()
        {

            // Updater_ExecuteFlag is the master switch read first by all four Update...Status
            // methods. While it is false, none of them makes any RepoManagement call, so clearing
            // this one flag pauses every poll here.
            if (!Updater_ExecuteFlag) { return; }

            // When OfflineModeFlag is set, the RS485, remote and pager queries are all skipped.
            // UpdateGPIOStatus has the same check, but UpdateSchedulerStatus and UpdateRTCStatus
            // do not test this flag and keep issuing their queries in offline mode.
            if (OfflineModeFlag) { return; }

            // GetRS485Status serves both subwindows, so it is called once when either is open
            // rather than once per window, and before the per-window queries. Example: both
            // windows open gives three calls in the order RS485, remotes, pagers; only the pager
            // window open gives RS485 then pagers; neither open gives no call at all.
            if (remotesSubWindow != null || pagersSubWindow != null)
                RepoManagement.GetRS485Status();

            // A null remotesSubWindow is read as the window being closed, so the remote query only
            // runs while the field holds a window. If the field were left non-null after that
            // window closes, this query would keep running.
            if (remotesSubWindow != null)
                RepoManagement.GetRemotesStatus();
            // This is independent of the remote check above, so with both windows open both
            // queries run in the same call, remotes first.
            if (pagersSubWindow != null)
                RepoManagement.GetPagersStatus();


        }

        // Checking Signal matrix Status
        private void UpdateGPIOStatus()
        {

            // Gated like UpdateRemotesStatus, with the master flag first and then offline mode,
            // before the subwindow check is reached.
            if (!Updater_ExecuteFlag) { return; }

            if (OfflineModeFlag) { return; }


            // The GPIO query depends on LogicInputsOutputsSubWindow8 alone. With that field null,
            // this method does nothing even when both flags allow polling.
            if (LogicInputsOutputsSubWindow8 != null)
                RepoManagement.GetGPIOStatus();
        }


        // Checking Scheduler Status
        private void UpdateSchedulerStatus()
        {

            // Unlike the remote and GPIO polls there is no OfflineModeFlag test here, so only
            // Updater_ExecuteFlag can stop the scheduler queries.
            if (!Updater_ExecuteFlag) { return; }
     
            // This runs on every call that passes the flag, whether the scheduler window is open
            // or not, and always before the task query below. Any result it returns is discarded.
            RepoManagement.GetDeviceSchedulerRepo();
     
            // Task status is only requested while SchedulerSubWindow is non-null. With it null,
            // the call above is the only query made.
            if (SchedulerSubWindow != null)
                RepoManagement.GetDeviceTaskStatus();
        }


        // Checking Real Time Clock
        private void UpdateRTCStatus()
        {
            // There is no OfflineModeFlag test here either, so the master flag is the only gate
            // before the support check.
            if (!Updater_ExecuteFlag) { return; }
     
            // IsRTCSupported decides whether any clock query is made. When it returns false the
            // method ends without logging anything.
            if (RepoManagement.IsRTCSupported())
            {
                // A false result from GetDeviceRtcRepo is only written to the console. No retry,
                // exception or UI change follows, so the next call of UpdateRTCStatus is the only
                // further attempt.
                if (RepoManagement.GetDeviceRtcRepo() == false)
                    Console.WriteLine("Failed in GetDeviceRtcRepo()");
            }
        }


        // Event handler
        private void MainWindowAddEventHandlers()
        {
            /* PRESET PANEL */
            #region SHOW HIDE

                // Preset - comboBox
                comboBox_preset_action_global.SelectionChanged += new SelectionChangedEventHandler(comboBox_preset_action_global_SelectionChanged);
                // Opening and closing the preset list raise their own events, apart from
                // SelectionChanged. These two handlers therefore run even when the list closes
                // without a new selection. SelectionChanged also fires when the selection is
                // changed from code without the list ever opening.
                comboBox_preset_action_global.DropDownClosed += new EventHandler(comboBox_preset_action_global_DropDownClosed);
                comboBox_preset_action_global.DropDownOpened += new EventHandler(comboBox_preset_action_global_DropDownOpened);

                // Preset button
                button_global_preset.PreviewMouseDown += new MouseButtonEventHandler(button_global_preset_Clicked);

                // Device Name
                textBox_DeviceName.PreviewMouseDown += new MouseButtonEventHandler(Button_device_name_changed);

                // INPUTS
                button_in1.PreviewMouseDown += new MouseButtonEventHandler(Button_in1_name_Clicked);
                // Input name buttons use PreviewMouseDown, not Click. This tunnelling event is
                // raised before the button processes the press, and for any mouse button. If a
                // handler marks it Handled, the button's own Click no longer happens.
                button_in2.PreviewMouseDown += new MouseButtonEventHandler(Button_in2_name_Clicked);
                button_in3.PreviewMouseDown += new MouseButtonEventHandler(Button_in3_name_Clicked);
                button_in4.PreviewMouseDown += new MouseButtonEventHandler(Button_in4_name_Clicked);
                button_in5.PreviewMouseDown += new MouseButtonEventHandler(Button_in5_name_Clicked);
                button_in6.PreviewMouseDown += new MouseButtonEventHandler(Button_in6_name_Clicked);
                // Input numbering jumps from 6 to 11: the wired inputs are 1 to 6 and 11 to 18,
                // fourteen name buttons in all. The mix mute, slider and up-down lists below use
                // the same numbering plus their extra sources.
                button_in11.PreviewMouseDown += new MouseButtonEventHandler(Button_in11_name_Clicked);
                button_in12.PreviewMouseDown += new MouseButtonEventHandler(Button_in12_name_Clicked);
                button_in13.PreviewMouseDown += new MouseButtonEventHandler(Button_in13_name_Clicked);
                button_in14.PreviewMouseDown += new MouseButtonEventHandler(Button_in14_name_Clicked);
                button_in15.PreviewMouseDown += new MouseButtonEventHandler(Button_in15_name_Clicked);
                button_in16.PreviewMouseDown += new MouseButtonEventHandler(Button_in16_name_Clicked);
                button_in17.PreviewMouseDown += new MouseButtonEventHandler(Button_in17_name_Clicked);
                button_in18.PreviewMouseDown += new MouseButtonEventHandler(Button_in18_name_Clicked);

                // Only inputs 3 to 6 have a pad button, and all four share Button_pad_inX_Clicked.
                // That handler can only tell them apart through the sender or the event source.
                // Adding a pad button means adding a line here and handling the new sender there.
                button_pad_in3.Click += new RoutedEventHandler(Button_pad_inX_Clicked);
                button_pad_in4.Click += new RoutedEventHandler(Button_pad_inX_Clicked);
                button_pad_in5.Click += new RoutedEventHandler(Button_pad_inX_Clicked);
                button_pad_in6.Click += new RoutedEventHandler(Button_pad_inX_Clicked);

                // MIX/OUT
                button_mute_mixoutXin1.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin1_Click);
                // Mix mute buttons use Click, which is raised by a user click but not when
                // IsChecked is set from code. Setting these buttons' state programmatically
                // therefore does not call these handlers. The Checked/Unchecked pairs further down
                // behave the opposite way.
                button_mute_mixoutXin2.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin2_Click);
                button_mute_mixoutXin3.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin3_Click);
                button_mute_mixoutXin4.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin4_Click);
                button_mute_mixoutXin5.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin5_Click);
                button_mute_mixoutXin6.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin6_Click);
                button_mute_mixoutXin11.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin11_Click);
                button_mute_mixoutXin12.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin12_Click);
                button_mute_mixoutXin13.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin13_Click);
                button_mute_mixoutXin14.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin14_Click);
                button_mute_mixoutXin15.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin15_Click);
                button_mute_mixoutXin16.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin16_Click);
                button_mute_mixoutXin17.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin17_Click);
                button_mute_mixoutXin18.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin18_Click);
                // Besides the numbered inputs, the mix mute list has five more sources: 1_2,
                // Paging, Tone, Message and NoiseGen. That makes nineteen mute buttons, each with
                // its own handler.
                button_mute_mixoutXin1_2.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXin1_2_Click);
                button_mute_mixoutXinPaging.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXinPaging_Click);
                button_mute_mixoutXinTone.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXinTone_Click);
                button_mute_mixoutXinMessage.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXinMessage_Click);
                button_mute_mixoutXinNoiseGen.Click += new RoutedEventHandler(ToggleButton_mute_mixoutXinNoiseGen_Click);

                // Slider ValueChanged is raised for every change of Value. That includes each step
                // of a drag and any value set from code, so these handlers can run many times per
                // gesture. They also run when other code moves the slider.
                slider_vol_mixoutXin1.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin1_ValueChanged);
                slider_vol_mixoutXin2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin2_ValueChanged);
                slider_vol_mixoutXin3.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin3_ValueChanged);
                slider_vol_mixoutXin4.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin4_ValueChanged);
                slider_vol_mixoutXin5.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin5_ValueChanged);
                slider_vol_mixoutXin6.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin6_ValueChanged);
                slider_vol_mixoutXin11.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin11_ValueChanged);
                slider_vol_mixoutXin12.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin12_ValueChanged);
                slider_vol_mixoutXin13.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin13_ValueChanged);
                slider_vol_mixoutXin14.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin14_ValueChanged);
                slider_vol_mixoutXin15.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin15_ValueChanged);
                slider_vol_mixoutXin16.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin16_ValueChanged);
                slider_vol_mixoutXin17.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin17_ValueChanged);
                slider_vol_mixoutXin18.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin18_ValueChanged);
                slider_vol_mixoutXinPaging.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXinPaging_ValueChanged);
                slider_vol_mixoutXinMessage.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXinMessage_ValueChanged);
                slider_vol_mixoutXinTone.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXinTone_ValueChanged);
                slider_vol_mixoutXinNoiseGen.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXinNoiseGen_ValueChanged);
                slider_vol_mixoutXin1_2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_mixoutXin1_2_ValueChanged);

                // Each mix slider has an up-down counterpart with its own handler. Here
                // ValueChanged is typed on object rather than double, so the handler gets OldValue
                // and NewValue as object and must convert them before doing arithmetic.
                UpDown_vol_mixoutXin1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin1_ValueChanged);
                UpDown_vol_mixoutXin2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin2_ValueChanged);
                UpDown_vol_mixoutXin3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin3_ValueChanged);
                UpDown_vol_mixoutXin4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin4_ValueChanged);
                UpDown_vol_mixoutXin5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin5_ValueChanged);
                UpDown_vol_mixoutXin6.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin6_ValueChanged);
                UpDown_vol_mixoutXin11.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin11_ValueChanged);
                UpDown_vol_mixoutXin12.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin12_ValueChanged);
                UpDown_vol_mixoutXin13.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin13_ValueChanged);
                UpDown_vol_mixoutXin14.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin14_ValueChanged);
                UpDown_vol_mixoutXin15.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin15_ValueChanged);
                UpDown_vol_mixoutXin16.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin16_ValueChanged);
                UpDown_vol_mixoutXin17.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin17_ValueChanged);
                UpDown_vol_mixoutXin18.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin18_ValueChanged);
                // The Paging, Message and Tone up-downs point to handlers spelled with a lowercase
                // upDown_ prefix. The wiring compiles only while these lines match that exact
                // spelling.
                UpDown_vol_mixoutXinPaging.ValueChanged += new RoutedPropertyChangedEventHandler<object>(upDown_vol_mixoutXinPaging_ValueChanged);
                UpDown_vol_mixoutXinMessage.ValueChanged += new RoutedPropertyChangedEventHandler<object>(upDown_vol_mixoutXinMessage_ValueChanged);
                UpDown_vol_mixoutXinTone.ValueChanged += new RoutedPropertyChangedEventHandler<object>(upDown_vol_mixoutXinTone_ValueChanged);
                UpDown_vol_mixoutXinNoiseGen.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXinNoiseGen_ValueChanged);
                UpDown_vol_mixoutXin1_2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_mixoutXin1_2_ValueChanged);

                // One handler takes all eighteen mix minimum controls, so
                // UpDown_volmin_mixoutXinY_ValueChanged has to identify the channel from the
                // sender. NoiseGen has a slider and a volume up-down above but no entry in this
                // list.
                UpDown_volmin_mixoutXin1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin1_2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin6.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin11.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin12.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin13.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin14.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin15.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin16.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin17.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXin18.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXinPaging.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXinMessage.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);
                UpDown_volmin_mixoutXinTone.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_mixoutXinY_ValueChanged);

                // The maximum list mirrors the minimum list one for one: the same eighteen sources
                // in the same order, again with one shared handler, and again without NoiseGen.
                UpDown_volmax_mixoutXin1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin1_2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin6.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin11.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin12.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin13.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin14.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin15.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin16.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin17.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXin18.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXinPaging.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXinMessage.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);
                UpDown_volmax_mixoutXinTone.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_mixoutXinY_ValueChanged);


                // OUTPUTS
                button_zone_out1.Click += new RoutedEventHandler(Button_zone_out1_Clicked);
                // The eight output zone buttons each have their own Click handler. Outputs are
                // numbered 1 to 8 without the gap the inputs have.
                button_zone_out2.Click += new RoutedEventHandler(Button_zone_out2_Clicked);
                button_zone_out3.Click += new RoutedEventHandler(Button_zone_out3_Clicked);
                button_zone_out4.Click += new RoutedEventHandler(Button_zone_out4_Clicked);
                button_zone_out5.Click += new RoutedEventHandler(Button_zone_out5_Clicked);
                button_zone_out6.Click += new RoutedEventHandler(Button_zone_out6_Clicked);
                button_zone_out7.Click += new RoutedEventHandler(Button_zone_out7_Clicked);
                button_zone_out8.Click += new RoutedEventHandler(Button_zone_out8_Clicked);

                // Output name buttons react on PreviewMouseDown, like the input ones. Their
                // handlers therefore run before any Click of the same control, and for any mouse
                // button.
                button_out1.PreviewMouseDown += new MouseButtonEventHandler(Button_out1_name_Clicked);
                button_out2.PreviewMouseDown += new MouseButtonEventHandler(Button_out2_name_Clicked);
                button_out3.PreviewMouseDown += new MouseButtonEventHandler(Button_out3_name_Clicked);
                button_out4.PreviewMouseDown += new MouseButtonEventHandler(Button_out4_name_Clicked);
                button_out5.PreviewMouseDown += new MouseButtonEventHandler(Button_out5_name_Clicked);
                button_out6.PreviewMouseDown += new MouseButtonEventHandler(Button_out6_name_Clicked);
                button_out7.PreviewMouseDown += new MouseButtonEventHandler(Button_out7_name_Clicked);
                button_out8.PreviewMouseDown += new MouseButtonEventHandler(Button_out8_name_Clicked);

                // Output mute buttons use Click with one handler per output, eight in all. As with
                // the mix mutes, IsChecked changes made in code do not reach them.
                button_mute_out1.Click += new RoutedEventHandler(ToggleButton_mute_out1_Click);
                button_mute_out2.Click += new RoutedEventHandler(ToggleButton_mute_out2_Click);
                button_mute_out3.Click += new RoutedEventHandler(ToggleButton_mute_out3_Click);
                button_mute_out4.Click += new RoutedEventHandler(ToggleButton_mute_out4_Click);
                button_mute_out5.Click += new RoutedEventHandler(ToggleButton_mute_out5_Click);
                button_mute_out6.Click += new RoutedEventHandler(ToggleButton_mute_out6_Click);
                button_mute_out7.Click += new RoutedEventHandler(ToggleButton_mute_out7_Click);
                button_mute_out8.Click += new RoutedEventHandler(ToggleButton_mute_out8_Click);

                // Invert follows the same per-output pattern. A new output needs a line in each
                // list here: zone, name, mute, invert, slider, up-down, minimum and maximum.
                button_invert_out1.Click += new RoutedEventHandler(ToggleButton_invert_out1_Click);
                button_invert_out2.Click += new RoutedEventHandler(ToggleButton_invert_out2_Click);
                button_invert_out3.Click += new RoutedEventHandler(ToggleButton_invert_out3_Click);
                button_invert_out4.Click += new RoutedEventHandler(ToggleButton_invert_out4_Click);
                button_invert_out5.Click += new RoutedEventHandler(ToggleButton_invert_out5_Click);
                button_invert_out6.Click += new RoutedEventHandler(ToggleButton_invert_out6_Click);
                button_invert_out7.Click += new RoutedEventHandler(ToggleButton_invert_out7_Click);
                button_invert_out8.Click += new RoutedEventHandler(ToggleButton_invert_out8_Click);

                // Output sliders and their up-downs get one handler per output. The minimum and
                // maximum up-downs below share one handler each across all eight outputs.
                slider_vol_out1.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out1_ValueChanged);
                slider_vol_out2.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out2_ValueChanged);
                slider_vol_out3.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out3_ValueChanged);
                slider_vol_out4.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out4_ValueChanged);
                slider_vol_out5.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out5_ValueChanged);
                slider_vol_out6.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out6_ValueChanged);
                slider_vol_out7.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out7_ValueChanged);
                slider_vol_out8.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Slider_vol_out8_ValueChanged);

                // These object-typed up-down events pair with the double-typed sliders above, one
                // per output, so each output volume has two controls raising separate events.
                UpDown_vol_out1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out1_ValueChanged);
                UpDown_vol_out2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out2_ValueChanged);
                UpDown_vol_out3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out3_ValueChanged);
                UpDown_vol_out4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out4_ValueChanged);
                UpDown_vol_out5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out5_ValueChanged);
                UpDown_vol_out6.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out6_ValueChanged);
                UpDown_vol_out7.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out7_ValueChanged);
                UpDown_vol_out8.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_vol_out8_ValueChanged);

                // UpDown_volmin_outX_ValueChanged serves all eight outputs, so the only way it can
                // know which output changed is through the sender.
                UpDown_volmin_out1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out6.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out7.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);
                UpDown_volmin_out8.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmin_outX_ValueChanged);

                // The maximum uses the same shared pattern, with UpDown_volmax_outX_ValueChanged
                // taking all eight outputs.
                UpDown_volmax_out1.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out2.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out3.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out4.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out5.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out6.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out7.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);
                UpDown_volmax_out8.ValueChanged += new RoutedPropertyChangedEventHandler<object>(UpDown_volmax_outX_ValueChanged);


                // Stereolink Button
                button_stereolink.Click += new RoutedEventHandler(Button_stereolink_Clicked);


                // Noise generator INPUTS selection
                comboBox_inNoiseGen_selection.SelectionChanged += new SelectionChangedEventHandler(comboBox_input_INDEX_NOISEGEN_selection_SelectionChanged);


                // Outputs' modes selections
                comboBox_outputX_mode.SelectionChanged += new SelectionChangedEventHandler(comboBox_outputX_mode_SelectionChanged);


                // Radio buttons INPUTS 1-2
                toggle_in1_mode.Checked += new RoutedEventHandler(ToggleButton_mode_in1_Click);
                // Each input-mode toggle sends both Checked and Unchecked to one handler. It
                // therefore runs on every state change, including IsChecked set from code, and has
                // to read IsChecked to learn the new state.
                toggle_in1_mode.Unchecked += new RoutedEventHandler(ToggleButton_mode_in1_Click);
                toggle_in2_mode.Checked += new RoutedEventHandler(ToggleButton_mode_in2_Click);
                toggle_in2_mode.Unchecked += new RoutedEventHandler(ToggleButton_mode_in2_Click);

                // Phantom toggles use the same Checked-plus-Unchecked pairing. Only inputs 1 and 2
                // have mode and phantom toggles in this wiring.
                toggle_in1_phantom.Checked += new RoutedEventHandler(ToggleButton_phantom_in1_Click);
                toggle_in1_phantom.Unchecked += new RoutedEventHandler(ToggleButton_phantom_in1_Click);
                toggle_in2_phantom.Checked += new RoutedEventHandler(ToggleButton_phantom_in2_Click);
                toggle_in2_phantom.Unchecked += new RoutedEventHandler(ToggleButton_phantom_in2_Click);

                // Visibility
                toggle_advancedMode.Checked += new RoutedEventHandler(ToggleButton_advancedMode_Click);
                // Advanced mode uses the same paired subscription, so one handler sees the mode
                // being switched both on and off, whether by the user or from code.
                toggle_advancedMode.Unchecked += new RoutedEventHandler(ToggleButton_advancedMode_Click);
            #endregion
            #region SUBWINDOW
                // Filter subwindow
                button_filter_in1.Click += new RoutedEventHandler(Button_filter_in1_Click);
                // Inputs 1 and 2 each have their own filter button and handler. The output-side
                // filter, delay, compressor, crossover and tone control are single buttons whose
                // handlers are not tied to a numbered output in this wiring.
                button_filter_in2.Click += new RoutedEventHandler(Button_filter_in2_Click);
                // The output filter is one control for all outputs, like comboBox_outputX_mode
                // above. The Closing subscription after these goes to MainWindow_Closing through a
                // CancelEventHandler, so that handler can set Cancel to keep the window open.
                button_filter.Click += new RoutedEventHandler(Button_filter_outX_Click);

                // Delay subwindow
                button_delay.Click += new RoutedEventHandler(Button_delay_outX_Click);

                // Compressor subwindow
                button_compressor.Click += new RoutedEventHandler(Button_compressor_outX_Click);

                // Crossover subwindow
                button_crossover.Click += new RoutedEventHandler(Button_crossover_outX_Click);

                // Tone control subwindow
                button_tonecontrol.Click += new RoutedEventHandler(Button_toneControl_outX_Click);
            #endregion
            #region CLOSING
                // Closing
                Closing += new System.ComponentModel.CancelEventHandler(MainWindow_Closing);
            #endregion
        }
    }
}
