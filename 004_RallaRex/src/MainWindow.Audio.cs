/*
 * Handles the main window's audio controls: volume sliders for outputs 5 to 8, mute toggles for
 * each input of the active output's mix, and mute and invert toggles for each output. Each slider
 * handler snaps its value to a 0.5 step and copies it into the paired up-down control, with both
 * handlers detached so neither triggers the other. It then passes the zero-based output index and
 * the value to Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol. Each toggle handler
 * reads the button's checked state and passes it, with a fixed zero-based index, to
 * RepoHandler_Save. Mix mutes also pass MainWindow_activeOutput, so they act on whichever output
 * is currently selected, and a false return from the repository opens an error popup.
 */
using System;
using System.Numerics;
using System.Security.Permissions;
using System.Security.Policy;
using System.Windows;
using OxyPlot.Axes;
using OxyPlot;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using RallaRex.Repository;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        #region Audio_Control
        /// <summary>
        /// Snaps output 5's volume to the nearest 0.5, mirrors it into UpDown_vol_out5 and requests
        /// a save for zero-based output index 4.
        /// </summary>
        private void Slider_vol_out5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            /* update for better readout
             *
             */
            UpDown_vol_out5.ValueChanged -= UpDown_vol_out5_ValueChanged;
            // Both handlers are removed before any value is written back. Otherwise, setting
            // slider_vol_out5.Value would re-enter this method, and setting UpDown_vol_out5.Value
            // would run the up-down's handler, which could write back into the slider and loop.
            slider_vol_out5.ValueChanged -= Slider_vol_out5_ValueChanged;
            double val = 0;
            // Doubling, rounding to an integer and halving gives a 0.5 grid: 3.26 becomes 6.52,
            // then 7, then 3.5. With AwayFromZero, an exact midpoint like 3.25 (6.5) also goes to
            // 7, giving 3.5, and -3.25 goes to -3.5 rather than rounding to even.
            val = Math.Round(slider_vol_out5.Value * 2, MidpointRounding.AwayFromZero) / 2;
            // Assigning the snapped value to the slider itself keeps the thumb on the 0.5 grid;
            // WPF range controls also coerce it into their Minimum..Maximum range.
            slider_vol_out5.Value = val;
            UpDown_vol_out5.Value = val;

            // Reattaching in reverse order of removal restores both handlers, so later user
            // changes on either control are seen again; an exception above this point would leave
            // them detached.
            slider_vol_out5.ValueChanged += Slider_vol_out5_ValueChanged;
            UpDown_vol_out5.ValueChanged += UpDown_vol_out5_ValueChanged;

            // Reads back slider_vol_out5.Value rather than e.NewValue, so the saved number is the
            // snapped and coerced one, narrowed to float for the save helper.
            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(4, (float)slider_vol_out5.Value);

        }
        /// <summary>
        /// Same steps as the output 5 handler, for output 6, saved under zero-based index 5.
        /// </summary>
        private void Slider_vol_out6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            /* update for better readout
             *
             */
            UpDown_vol_out6.ValueChanged -= UpDown_vol_out6_ValueChanged;
            slider_vol_out6.ValueChanged -= Slider_vol_out6_ValueChanged;
            double val = 0;
            // For example, a drag ending at 1.74 becomes 3.48, rounds to 3 and halves to 1.5, so
            // the readout shows 1.5 rather than 1.74.
            val = Math.Round(slider_vol_out6.Value * 2, MidpointRounding.AwayFromZero) / 2;
            slider_vol_out6.Value = val;
            UpDown_vol_out6.Value = val;

            slider_vol_out6.ValueChanged += Slider_vol_out6_ValueChanged;
            UpDown_vol_out6.ValueChanged += UpDown_vol_out6_ValueChanged;
            // Zero-based index 5 is output 6; the value read here is already snapped because the
            // slider was assigned above.
            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(5, (float)slider_vol_out6.Value);

        }
        /// <summary>
        /// Same steps as the output 5 handler, for output 7, saved under zero-based index 6.
        /// </summary>
        private void Slider_vol_out7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            /* update for better readout
             *
             */
            UpDown_vol_out7.ValueChanged -= UpDown_vol_out7_ValueChanged;
            slider_vol_out7.ValueChanged -= Slider_vol_out7_ValueChanged;


            double val = 0;
            // A value already on the grid, such as 2.5, passes unchanged (5 rounds to 5), so
            // writing it back changes nothing visible.
            val = Math.Round(slider_vol_out7.Value * 2, MidpointRounding.AwayFromZero) / 2;
            slider_vol_out7.Value = val;
            UpDown_vol_out7.Value = val;
            slider_vol_out7.ValueChanged += Slider_vol_out7_ValueChanged;
            UpDown_vol_out7.ValueChanged += UpDown_vol_out7_ValueChanged;
            // Zero-based index 6 is output 7; the handlers are already reattached at this point,
            // so the save runs with normal event wiring.
            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(6, (float)slider_vol_out7.Value);
        }
        /// <summary>
        /// Same steps as the output 5 handler, for output 8, saved under zero-based index 7.
        /// </summary>
        private void Slider_vol_out8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            /* update for better readout
             *
             */
            UpDown_vol_out8.ValueChanged -= UpDown_vol_out8_ValueChanged;
            slider_vol_out8.ValueChanged -= Slider_vol_out8_ValueChanged;

            double val = 0;
            // Negative values keep their sign: -0.74 becomes -1.48, rounds to -1 and halves to
            // -0.5.
            val = Math.Round(slider_vol_out8.Value * 2, MidpointRounding.AwayFromZero) / 2;
            slider_vol_out8.Value = val;
            UpDown_vol_out8.Value = val;
            slider_vol_out8.ValueChanged += Slider_vol_out8_ValueChanged;
            UpDown_vol_out8.ValueChanged += UpDown_vol_out8_ValueChanged;

            // Zero-based index 7 is output 8, the last of the four sliders handled here.
            Helper_VolumeSaveSynchroniser_RequestSave_active_outX_vol(7, (float)slider_vol_out8.Value);
        }

        /// <summary>
        /// Sets mute for input index 0 in the mix of the currently active output; the output comes
        /// from MainWindow_activeOutput at click time, not from the button.
        /// </summary>
        private void ToggleButton_mute_mixoutXin1_Click(object sender, RoutedEventArgs e)
        {
            // The cast requires the event to come from a ToggleButton or a subclass, otherwise it
            // throws. An indeterminate (null) IsChecked counts as false, so it is saved as
            // unmuted.
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // RepoSave_active_mixoutXinY_mute returns false on failure; the arguments are output,
            // zero-based input index, then mute state.
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 0, _toggle))
            {
                // On failure only an alert is shown; the button's checked state stays as the click
                // left it.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }

        }
        /// <summary>
        /// A second button that writes the same input index 0 as
        /// ToggleButton_mute_mixoutXin1_Click, so both act on the same mix input of the active
        /// output.
        /// </summary>
        private void ToggleButton_mute_mixoutXin1_2_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // Index 0 here matches the in1 handler exactly, so either button's last click decides
            // the saved state.
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 0, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        /// <summary>
        /// Input 2 maps to zero-based index 1; inputs 3 to 6 follow the same pattern, with indices
        /// 2 to 5.
        /// </summary>
        private void ToggleButton_mute_mixoutXin2_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // Like the other mix mutes, this writes to whichever output MainWindow_activeOutput
            // names when clicked.
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 1, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        private void ToggleButton_mute_mixoutXin3_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 2, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        private void ToggleButton_mute_mixoutXin4_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 3, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        private void ToggleButton_mute_mixoutXin5_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 4, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }
        private void ToggleButton_mute_mixoutXin6_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 5, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Inputs 11 to 18 map to zero-based indices 10 to 17; the named sources Paging, Tone,
        /// Message and NoiseGen below occupy indices 6 to 9.
        /// </summary>
        private void ToggleButton_mute_mixoutXin11_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // Index 10 is input 11; each handler from here to in18 raises its index by one.
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 10, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin12_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 11, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin13_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 12, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin14_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 13, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin15_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 14, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin16_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 15, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin17_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 16, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_mixoutXin18_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 17, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Paging uses mix input index 6, directly after input 6 (index 5).
        /// </summary>
        private void ToggleButton_mute_mixoutXinPaging_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // The fixed index 6 is what ties this button to the paging input; changing it would
            // mute a different mix input.
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 6, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Tone uses mix input index 7.
        /// </summary>
        private void ToggleButton_mute_mixoutXinTone_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 7, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }


        /// <summary>
        /// Message uses mix input index 8.
        /// </summary>
        private void ToggleButton_mute_mixoutXinMessage_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 8, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// NoiseGen uses mix input index 9, the last before input 11 at index 10.
        /// </summary>
        private void ToggleButton_mute_mixoutXinNoiseGen_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_mixoutXinY_mute(MainWindow_activeOutput, 9, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Sets the master mute of output 1 (zero-based index 0). Unlike the mix mutes it takes no
        /// active-output argument, so it always targets the same output.
        /// </summary>
        private void ToggleButton_mute_out1_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // RepoSave_active_outX_mute takes the zero-based output index and mute state, and
            // returns false on failure.
            if (!RepoHandler_Save.RepoSave_active_outX_mute(0, _toggle))
            {
                // Failure only shows this alert; the method then returns with the toggle still in
                // its new state.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Output 2 maps to index 1; outputs 3 to 8 below use indices 2 to 7 in the same way.
        /// </summary>
        private void ToggleButton_mute_out2_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(1, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_out3_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(2, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_out4_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(3, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_out5_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(4, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_out6_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(5, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_out7_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(6, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_mute_out8_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_mute(7, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mute.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }


        /// <summary>
        /// Sets polarity inversion for output 1 (zero-based index 0); a null IsChecked is saved as
        /// not inverted.
        /// </summary>
        private void ToggleButton_invert_out1_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // RepoSave_active_outX_invert takes the zero-based output index and invert state, and
            // returns false on failure.
            if (!RepoHandler_Save.RepoSave_active_outX_invert(0, _toggle))
            {
                // The message names invert rather than mute, so the user can tell which setting
                // failed.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_invert_out2_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_invert(1, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_invert_out3_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_invert(2, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_invert_out4_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_invert(3, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_invert_out5_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_invert(4, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_invert_out6_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_invert(5, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private void ToggleButton_invert_out7_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            if (!RepoHandler_Save.RepoSave_active_outX_invert(6, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        /// <summary>
        /// Output 8 uses index 7, the highest output index handled in this file, matching the
        /// output 8 volume and mute handlers.
        /// </summary>
        private void ToggleButton_invert_out8_Click(object sender, RoutedEventArgs e)
        {
            bool _toggle = ((ToggleButton)sender).IsChecked ?? false;
            // The same index must be kept in step with the output 8 mute and volume handlers if
            // outputs are renumbered.
            if (!RepoHandler_Save.RepoSave_active_outX_invert(7, _toggle))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update invert.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        #endregion
    }
}
