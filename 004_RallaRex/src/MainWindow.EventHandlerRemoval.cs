/*
 * Detaches the main window's UI event handlers from their controls in one batch, and handles the
 * top banner's drag, minimize and exit actions. MainWindowRemoveEventHandlers pairs every control
 * event with the method that handles it and unsubscribes it with -=, so after it runs, user input
 * or value changes made in code on those controls no longer reach those methods until they are
 * subscribed again. Many controls share one handler method, so each control's subscription is
 * removed on its own line. The banner handlers act directly on the window: DragMove for moving it,
 * WindowState for minimizing, and Close for exiting.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using LineSeries = OxyPlot.Series.LineSeries;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Threading;
using DevComponents.WpfSchedule;
using System.IO;
using System.Text.Json;
using System.Windows.Shapes;
using Control = System.Windows.Controls.Control;
using TextBox = System.Windows.Controls.TextBox;
using Color = System.Windows.Media.Color;
using Path = System.IO.Path;
using static System.Net.Mime.MediaTypeNames;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using DrawingImage = System.Windows.Controls.Image;
using NLog;
using NLog.Config;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Unsubscribes each listed control event from its handler; the removals are independent of
        /// each other, so their order does not matter. For ordinary delegate and routed events,
        /// removing a handler that is not attached does nothing, so calling this more than once
        /// does not throw. A single -= removes only one subscription, so a handler attached twice
        /// stays attached once. Any control or handler added later must be added here as well, or
        /// it keeps firing while the others are silent.
        /// </summary>
        private void MainWindowRemoveEventHandlers()
        {
            // The preset combo box has three events wired (selection, dropdown open and dropdown
            // close), and all three are detached so none of its handlers can run while the others
            // are off.
            comboBox_preset_action_global.SelectionChanged -= comboBox_preset_action_global_SelectionChanged;
            comboBox_preset_action_global.DropDownClosed -= comboBox_preset_action_global_DropDownClosed;
            comboBox_preset_action_global.DropDownOpened -= comboBox_preset_action_global_DropDownOpened;
            // PreviewMouseDown is a tunnelling event that fires before the control handles the
            // press itself, so removing it stops these handlers from seeing the press at all, not
            // just the click.
            button_global_preset.PreviewMouseDown -= button_global_preset_Clicked;

            // The device-name text box reacts to a mouse press rather than to text changes, so
            // only its PreviewMouseDown subscription is removed here.
            textBox_DeviceName.PreviewMouseDown -= Button_device_name_changed;

            // Input name buttons use one handler per input, and the numbering jumps from 6 to 11,
            // so inputs 7 to 10 have no button here; each of the fourteen controls is detached by
            // name.
            button_in1.PreviewMouseDown -= Button_in1_name_Clicked;
            button_in2.PreviewMouseDown -= Button_in2_name_Clicked;
            button_in3.PreviewMouseDown -= Button_in3_name_Clicked;
            button_in4.PreviewMouseDown -= Button_in4_name_Clicked;
            button_in5.PreviewMouseDown -= Button_in5_name_Clicked;
            button_in6.PreviewMouseDown -= Button_in6_name_Clicked;
            button_in11.PreviewMouseDown -= Button_in11_name_Clicked;
            button_in12.PreviewMouseDown -= Button_in12_name_Clicked;
            button_in13.PreviewMouseDown -= Button_in13_name_Clicked;
            button_in14.PreviewMouseDown -= Button_in14_name_Clicked;
            button_in15.PreviewMouseDown -= Button_in15_name_Clicked;
            button_in16.PreviewMouseDown -= Button_in16_name_Clicked;
            button_in17.PreviewMouseDown -= Button_in17_name_Clicked;
            button_in18.PreviewMouseDown -= Button_in18_name_Clicked;

            // All four pad buttons share one Click handler. That shared method is detached
            // separately from each button, because a subscription belongs to a single control.
            button_pad_in3.Click -= Button_pad_inX_Clicked;
            button_pad_in4.Click -= Button_pad_inX_Clicked;
            button_pad_in5.Click -= Button_pad_inX_Clicked;
            button_pad_in6.Click -= Button_pad_inX_Clicked;

            // Mute toggles on the mix-out-per-input grid, covering the numbered inputs plus the
            // combined 1_2 channel and the Paging, Tone, Message and NoiseGen sources. Each has
            // its own handler.
            button_mute_mixoutXin1.Click -= ToggleButton_mute_mixoutXin1_Click;
            button_mute_mixoutXin2.Click -= ToggleButton_mute_mixoutXin2_Click;
            button_mute_mixoutXin3.Click -= ToggleButton_mute_mixoutXin3_Click;
            button_mute_mixoutXin4.Click -= ToggleButton_mute_mixoutXin4_Click;
            button_mute_mixoutXin5.Click -= ToggleButton_mute_mixoutXin5_Click;
            button_mute_mixoutXin6.Click -= ToggleButton_mute_mixoutXin6_Click;
            button_mute_mixoutXin11.Click -= ToggleButton_mute_mixoutXin11_Click;
            button_mute_mixoutXin12.Click -= ToggleButton_mute_mixoutXin12_Click;
            button_mute_mixoutXin13.Click -= ToggleButton_mute_mixoutXin13_Click;
            button_mute_mixoutXin14.Click -= ToggleButton_mute_mixoutXin14_Click;
            button_mute_mixoutXin15.Click -= ToggleButton_mute_mixoutXin15_Click;
            button_mute_mixoutXin16.Click -= ToggleButton_mute_mixoutXin16_Click;
            button_mute_mixoutXin17.Click -= ToggleButton_mute_mixoutXin17_Click;
            button_mute_mixoutXin18.Click -= ToggleButton_mute_mixoutXin18_Click;
            button_mute_mixoutXin1_2.Click -= ToggleButton_mute_mixoutXin1_2_Click;
            button_mute_mixoutXinPaging.Click -= ToggleButton_mute_mixoutXinPaging_Click;
            button_mute_mixoutXinTone.Click -= ToggleButton_mute_mixoutXinTone_Click;
            button_mute_mixoutXinMessage.Click -= ToggleButton_mute_mixoutXinMessage_Click;
            button_mute_mixoutXinNoiseGen.Click -= ToggleButton_mute_mixoutXinNoiseGen_Click;

            // Volume sliders for the same set of mix sources. ValueChanged fires for value changes
            // made in code as well as by the user, so detaching it stops these handlers from
            // running when sliders are moved in code.
            slider_vol_mixoutXin1.ValueChanged -= Slider_vol_mixoutXin1_ValueChanged;
            slider_vol_mixoutXin2.ValueChanged -= Slider_vol_mixoutXin2_ValueChanged;
            slider_vol_mixoutXin3.ValueChanged -= Slider_vol_mixoutXin3_ValueChanged;
            slider_vol_mixoutXin4.ValueChanged -= Slider_vol_mixoutXin4_ValueChanged;
            slider_vol_mixoutXin5.ValueChanged -= Slider_vol_mixoutXin5_ValueChanged;
            slider_vol_mixoutXin6.ValueChanged -= Slider_vol_mixoutXin6_ValueChanged;
            slider_vol_mixoutXin11.ValueChanged -= Slider_vol_mixoutXin11_ValueChanged;
            slider_vol_mixoutXin12.ValueChanged -= Slider_vol_mixoutXin12_ValueChanged;
            slider_vol_mixoutXin13.ValueChanged -= Slider_vol_mixoutXin13_ValueChanged;
            slider_vol_mixoutXin14.ValueChanged -= Slider_vol_mixoutXin14_ValueChanged;
            slider_vol_mixoutXin15.ValueChanged -= Slider_vol_mixoutXin15_ValueChanged;
            slider_vol_mixoutXin16.ValueChanged -= Slider_vol_mixoutXin16_ValueChanged;
            slider_vol_mixoutXin17.ValueChanged -= Slider_vol_mixoutXin17_ValueChanged;
            slider_vol_mixoutXin18.ValueChanged -= Slider_vol_mixoutXin18_ValueChanged;
            slider_vol_mixoutXinPaging.ValueChanged -= Slider_vol_mixoutXinPaging_ValueChanged;
            slider_vol_mixoutXinMessage.ValueChanged -= Slider_vol_mixoutXinMessage_ValueChanged;
            slider_vol_mixoutXinTone.ValueChanged -= Slider_vol_mixoutXinTone_ValueChanged;
            slider_vol_mixoutXinNoiseGen.ValueChanged -= Slider_vol_mixoutXinNoiseGen_ValueChanged;
            slider_vol_mixoutXin1_2.ValueChanged -= Slider_vol_mixoutXin1_2_ValueChanged;

            // Numeric up-down volume fields matching the sliders above. The Paging, Message and
            // Tone handlers begin with a lowercase letter, and these exact names are what must
            // match the methods that were attached.
            UpDown_vol_mixoutXin1.ValueChanged -= UpDown_vol_mixoutXin1_ValueChanged;
            UpDown_vol_mixoutXin2.ValueChanged -= UpDown_vol_mixoutXin2_ValueChanged;
            UpDown_vol_mixoutXin3.ValueChanged -= UpDown_vol_mixoutXin3_ValueChanged;
            UpDown_vol_mixoutXin4.ValueChanged -= UpDown_vol_mixoutXin4_ValueChanged;
            UpDown_vol_mixoutXin5.ValueChanged -= UpDown_vol_mixoutXin5_ValueChanged;
            UpDown_vol_mixoutXin6.ValueChanged -= UpDown_vol_mixoutXin6_ValueChanged;
            UpDown_vol_mixoutXin11.ValueChanged -= UpDown_vol_mixoutXin11_ValueChanged;
            UpDown_vol_mixoutXin12.ValueChanged -= UpDown_vol_mixoutXin12_ValueChanged;
            UpDown_vol_mixoutXin13.ValueChanged -= UpDown_vol_mixoutXin13_ValueChanged;
            UpDown_vol_mixoutXin14.ValueChanged -= UpDown_vol_mixoutXin14_ValueChanged;
            UpDown_vol_mixoutXin15.ValueChanged -= UpDown_vol_mixoutXin15_ValueChanged;
            UpDown_vol_mixoutXin16.ValueChanged -= UpDown_vol_mixoutXin16_ValueChanged;
            UpDown_vol_mixoutXin17.ValueChanged -= UpDown_vol_mixoutXin17_ValueChanged;
            UpDown_vol_mixoutXin18.ValueChanged -= UpDown_vol_mixoutXin18_ValueChanged;
            UpDown_vol_mixoutXinPaging.ValueChanged -= upDown_vol_mixoutXinPaging_ValueChanged;
            UpDown_vol_mixoutXinMessage.ValueChanged -= upDown_vol_mixoutXinMessage_ValueChanged;
            UpDown_vol_mixoutXinTone.ValueChanged -= upDown_vol_mixoutXinTone_ValueChanged;
            UpDown_vol_mixoutXinNoiseGen.ValueChanged -= UpDown_vol_mixoutXinNoiseGen_ValueChanged;

            // The combined 1_2 channel's up-down field, detached apart from the numbered list
            // above.
            UpDown_vol_mixoutXin1_2.ValueChanged -= UpDown_vol_mixoutXin1_2_ValueChanged;

            // Every minimum-volume field for the mix sources shares the single
            // UpDown_volmin_mixoutXinY_ValueChanged handler. This list names eighteen controls and
            // has no NoiseGen entry, even though the volume slider and up-down lists above include
            // NoiseGen.
            UpDown_volmin_mixoutXin1.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin2.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin1_2.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin3.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin4.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin5.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin6.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin11.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin12.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin13.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin14.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin15.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin16.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin17.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXin18.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXinPaging.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXinMessage.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;
            UpDown_volmin_mixoutXinTone.ValueChanged -= UpDown_volmin_mixoutXinY_ValueChanged;

            // Maximum-volume fields follow the same pattern as the minimum fields, with eighteen
            // controls sharing one handler, and again no NoiseGen entry.
            UpDown_volmax_mixoutXin1.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin2.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin1_2.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin3.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin4.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin5.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin6.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin11.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin12.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin13.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin14.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin15.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin16.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin17.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXin18.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXinPaging.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXinMessage.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;
            UpDown_volmax_mixoutXinTone.ValueChanged -= UpDown_volmax_mixoutXinY_ValueChanged;

            // Zone buttons for outputs 1 to 8, each with its own Click handler.
            button_zone_out1.Click -= Button_zone_out1_Clicked;
            button_zone_out2.Click -= Button_zone_out2_Clicked;
            button_zone_out3.Click -= Button_zone_out3_Clicked;
            button_zone_out4.Click -= Button_zone_out4_Clicked;
            button_zone_out5.Click -= Button_zone_out5_Clicked;
            button_zone_out6.Click -= Button_zone_out6_Clicked;
            button_zone_out7.Click -= Button_zone_out7_Clicked;
            button_zone_out8.Click -= Button_zone_out8_Clicked;

            // Output name buttons for outputs 1 to 8, detached from PreviewMouseDown like the
            // input name buttons.
            button_out1.PreviewMouseDown -= Button_out1_name_Clicked;
            button_out2.PreviewMouseDown -= Button_out2_name_Clicked;
            button_out3.PreviewMouseDown -= Button_out3_name_Clicked;
            button_out4.PreviewMouseDown -= Button_out4_name_Clicked;
            button_out5.PreviewMouseDown -= Button_out5_name_Clicked;
            button_out6.PreviewMouseDown -= Button_out6_name_Clicked;
            button_out7.PreviewMouseDown -= Button_out7_name_Clicked;
            button_out8.PreviewMouseDown -= Button_out8_name_Clicked;

            // Mute toggles for outputs 1 to 8, detached from Click.
            button_mute_out1.Click -= ToggleButton_mute_out1_Click;
            button_mute_out2.Click -= ToggleButton_mute_out2_Click;
            button_mute_out3.Click -= ToggleButton_mute_out3_Click;
            button_mute_out4.Click -= ToggleButton_mute_out4_Click;
            button_mute_out5.Click -= ToggleButton_mute_out5_Click;
            button_mute_out6.Click -= ToggleButton_mute_out6_Click;
            button_mute_out7.Click -= ToggleButton_mute_out7_Click;
            button_mute_out8.Click -= ToggleButton_mute_out8_Click;

            // Invert toggles for outputs 1 to 8, each with a handler of its own.
            button_invert_out1.Click -= ToggleButton_invert_out1_Click;
            button_invert_out2.Click -= ToggleButton_invert_out2_Click;
            button_invert_out3.Click -= ToggleButton_invert_out3_Click;
            button_invert_out4.Click -= ToggleButton_invert_out4_Click;
            button_invert_out5.Click -= ToggleButton_invert_out5_Click;
            button_invert_out6.Click -= ToggleButton_invert_out6_Click;
            button_invert_out7.Click -= ToggleButton_invert_out7_Click;
            button_invert_out8.Click -= ToggleButton_invert_out8_Click;

            // Output volume sliders 1 to 8. As with the mix sliders, detaching ValueChanged also
            // silences changes made in code.
            slider_vol_out1.ValueChanged -= Slider_vol_out1_ValueChanged;
            slider_vol_out2.ValueChanged -= Slider_vol_out2_ValueChanged;
            slider_vol_out3.ValueChanged -= Slider_vol_out3_ValueChanged;
            slider_vol_out4.ValueChanged -= Slider_vol_out4_ValueChanged;
            slider_vol_out5.ValueChanged -= Slider_vol_out5_ValueChanged;
            slider_vol_out6.ValueChanged -= Slider_vol_out6_ValueChanged;
            slider_vol_out7.ValueChanged -= Slider_vol_out7_ValueChanged;
            slider_vol_out8.ValueChanged -= Slider_vol_out8_ValueChanged;

            // Output up-down volume fields 1 to 8, paired with the sliders above.
            UpDown_vol_out1.ValueChanged -= UpDown_vol_out1_ValueChanged;
            UpDown_vol_out2.ValueChanged -= UpDown_vol_out2_ValueChanged;
            UpDown_vol_out3.ValueChanged -= UpDown_vol_out3_ValueChanged;
            UpDown_vol_out4.ValueChanged -= UpDown_vol_out4_ValueChanged;
            UpDown_vol_out5.ValueChanged -= UpDown_vol_out5_ValueChanged;
            UpDown_vol_out6.ValueChanged -= UpDown_vol_out6_ValueChanged;
            UpDown_vol_out7.ValueChanged -= UpDown_vol_out7_ValueChanged;
            UpDown_vol_out8.ValueChanged -= UpDown_vol_out8_ValueChanged;

            // All eight output minimum-volume fields share UpDown_volmin_outX_ValueChanged.
            UpDown_volmin_out1.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out2.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out3.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out4.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out5.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out6.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out7.ValueChanged -= UpDown_volmin_outX_ValueChanged;
            UpDown_volmin_out8.ValueChanged -= UpDown_volmin_outX_ValueChanged;

            // All eight output maximum-volume fields share UpDown_volmax_outX_ValueChanged.
            UpDown_volmax_out1.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out2.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out3.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out4.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out5.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out6.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out7.ValueChanged -= UpDown_volmax_outX_ValueChanged;
            UpDown_volmax_out8.ValueChanged -= UpDown_volmax_outX_ValueChanged;

            // The stereo link button is a single control with a single Click handler.
            button_stereolink.Click -= Button_stereolink_Clicked;

            // The noise generator source combo box and the output mode combo box each have their
            // SelectionChanged subscription removed.
            comboBox_inNoiseGen_selection.SelectionChanged -= comboBox_input_INDEX_NOISEGEN_selection_SelectionChanged;
            comboBox_outputX_mode.SelectionChanged -= comboBox_outputX_mode_SelectionChanged;
            // These toggles route both Checked and Unchecked to one handler, so both events have
            // to be detached. Removing only one would leave the handler firing on half of the
            // state changes.
            toggle_in1_mode.Checked -= ToggleButton_mode_in1_Click;
            toggle_in1_mode.Unchecked -= ToggleButton_mode_in1_Click;
            toggle_in2_mode.Checked -= ToggleButton_mode_in2_Click;
            toggle_in2_mode.Unchecked -= ToggleButton_mode_in2_Click;
            toggle_in1_phantom.Checked -= ToggleButton_phantom_in1_Click;
            toggle_in1_phantom.Unchecked -= ToggleButton_phantom_in1_Click;
            toggle_in2_phantom.Checked -= ToggleButton_phantom_in2_Click;
            toggle_in2_phantom.Unchecked -= ToggleButton_phantom_in2_Click;
            // The advanced mode toggle follows the same Checked and Unchecked pairing as the input
            // toggles above.
            toggle_advancedMode.Checked -= ToggleButton_advancedMode_Click;
            toggle_advancedMode.Unchecked -= ToggleButton_advancedMode_Click;

            // Filter buttons for inputs 1 and 2 have separate handlers.
            button_filter_in1.Click -= Button_filter_in1_Click;
            button_filter_in2.Click -= Button_filter_in2_Click;
            // The output-side filter, delay, compressor, crossover and tone-control buttons are
            // single buttons, not one per output, each with an outX handler.
            button_filter.Click -= Button_filter_outX_Click;
            button_delay.Click -= Button_delay_outX_Click;
            button_compressor.Click -= Button_compressor_outX_Click;
            button_crossover.Click -= Button_crossover_outX_Click;
            button_tonecontrol.Click -= Button_toneControl_outX_Click;
        }

        /*
        * TOP BANNER BUTTON ACTIONS
        */
        #region TopBanner

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Window.DragMove throws InvalidOperationException when the left mouse button is not
            // down, and this handler runs for any mouse button. The empty catch turns a right or
            // middle press on the banner into a no-op instead of an unhandled exception.
            try
            {
                // Starts a drag of the whole window that follows the mouse until the button is
                // released.
                DragMove();
            }
            catch { }
        }

        #endregion
        #region MinimizeExit

        /// <summary>
        /// Exit button handler; it closes this window rather than calling an application shutdown
        /// method.
        /// </summary>
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closing first, so a Closing handler that sets Cancel can keep the
            // window open.
            Close();
        }

        /// <summary>
        /// Minimize button handler, which sets the window state directly.
        /// </summary>
        private void Button_Minimize_Click(object sender, RoutedEventArgs e)
        {
            // Only the window state changes; the window stays open with its controls and
            // subscriptions as they were.
            WindowState = WindowState.Minimized;
        }
        #endregion

    }
}
