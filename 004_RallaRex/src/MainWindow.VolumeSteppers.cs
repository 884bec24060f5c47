/*
 * Keeps each numeric volume box on the main window in step with its slider, and stores the entered
 * value in the active repository. The value goes either to a cell of the zone mix row chosen by
 * MainWindow_activeOutput or to one of eight outputs. Each fixed-channel handler ignores a cleared
 * box, moves the paired slider while the slider's handler is detached, then calls the matching
 * RepoSave function and shows an error popup when it returns false. The min and max handlers read
 * the channel from the sending control's Tag, clamp the value to -96..12, keep at least 5 between
 * min and max, and on the save path refresh through UpdateMixers or UpdateOutputs. A coalescing
 * helper keeps only the newest save action and schedules one background dispatcher pass while none
 * is in flight.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevComponents.WpfSchedule;
using Microsoft.Win32;
using Newtonsoft.Json;
using NLog;
using static RallaRex.Repository.RepoHandler_Save;
using static RallaRex.Repository.RepoHandler_Get;
using static RallaRex.MainWindowHelper;
using DoubleUpDown = Xceed.Wpf.Toolkit.DoubleUpDown;
using Orientation = System.Windows.Controls.Orientation;

namespace RallaRex {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        #region EventHandlers

        #region ZoneMix events

        #region Volume cmp modifiers

        #region mix outX inY

        /// <summary>
        /// Number box for input 1 in the active zone mix. It moves the slider and then saves the
        /// value as channel index 0. A cleared box changes nothing.
        /// </summary>
        private void UpDown_vol_mixoutXin1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin1.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin1.ValueChanged -= this.Slider_vol_mixoutXin1_ValueChanged;

            // WPF coerces a slider's Value into its own Minimum..Maximum range, so the slider can
            // show a bounded value; the save below still uses the box's value, not the slider's.
            slider_vol_mixoutXin1.Value = (double) this.UpDown_vol_mixoutXin1.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin1.ValueChanged += this.Slider_vol_mixoutXin1_ValueChanged;

            // The handler is attached again before this save, so the slider keeps its new position
            // and its handler whether or not the save succeeds; a false result only raises the
            // popup.
            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 0, (float)UpDown_vol_mixoutXin1.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Follows the input 1 path (empty check, detached slider move, save, popup on failure) but
        /// writes channel index 1 of the active mix row.
        /// </summary>
        private void UpDown_vol_mixoutXin2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin2.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin2.ValueChanged -= this.Slider_vol_mixoutXin2_ValueChanged;

            // Nullable double to double cast; it cannot throw here because HasValue was checked
            // above.
            slider_vol_mixoutXin2.Value = (double) this.UpDown_vol_mixoutXin2.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin2.ValueChanged += this.Slider_vol_mixoutXin2_ValueChanged;

            // The float cast narrows the double, so the stored value can differ slightly in its
            // last digits from what the box shows.
            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 1, (float)UpDown_vol_mixoutXin2.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 3 goes to index 2, one below the box number, as for inputs 1 to 6.
        /// </summary>
        private void UpDown_vol_mixoutXin3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin3.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin3.ValueChanged -= this.Slider_vol_mixoutXin3_ValueChanged;

            slider_vol_mixoutXin3.Value = (double) this.UpDown_vol_mixoutXin3.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin3.ValueChanged += this.Slider_vol_mixoutXin3_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 2, (float)UpDown_vol_mixoutXin3.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 4 of the active mix row, saved at index 3.
        /// </summary>
        private void UpDown_vol_mixoutXin4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin4.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin4.ValueChanged -= this.Slider_vol_mixoutXin4_ValueChanged;

            slider_vol_mixoutXin4.Value = (double) this.UpDown_vol_mixoutXin4.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin4.ValueChanged += this.Slider_vol_mixoutXin4_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 3, (float)UpDown_vol_mixoutXin4.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 5 of the active mix row, saved at index 4.
        /// </summary>
        private void UpDown_vol_mixoutXin5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin5.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin5.ValueChanged -= this.Slider_vol_mixoutXin5_ValueChanged;

            slider_vol_mixoutXin5.Value = (double) this.UpDown_vol_mixoutXin5.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin5.ValueChanged += this.Slider_vol_mixoutXin5_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 4, (float)UpDown_vol_mixoutXin5.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 6 is the last box stored at number minus one before the gap; its index is 5.
        /// </summary>
        private void UpDown_vol_mixoutXin6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin6.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin6.ValueChanged -= this.Slider_vol_mixoutXin6_ValueChanged;

            slider_vol_mixoutXin6.Value = (double) this.UpDown_vol_mixoutXin6.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin6.ValueChanged += this.Slider_vol_mixoutXin6_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 5, (float)UpDown_vol_mixoutXin6.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Box numbers from 11 up are stored at number minus one, so input 11 lands on index 10.
        /// Indices 6 to 9 in between belong to the Paging, Tone, Message and NoiseGen boxes.
        /// </summary>
        private void UpDown_vol_mixoutXin11_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin11.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin11.ValueChanged -= this.Slider_vol_mixoutXin11_ValueChanged;

            slider_vol_mixoutXin11.Value = (double) this.UpDown_vol_mixoutXin11.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin11.ValueChanged += this.Slider_vol_mixoutXin11_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 10, (float)UpDown_vol_mixoutXin11.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 12 of the active mix row, saved at index 11.
        /// </summary>
        private void UpDown_vol_mixoutXin12_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin12.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin12.ValueChanged -= this.Slider_vol_mixoutXin12_ValueChanged;

            slider_vol_mixoutXin12.Value = (double) this.UpDown_vol_mixoutXin12.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin12.ValueChanged += this.Slider_vol_mixoutXin12_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 11, (float)UpDown_vol_mixoutXin12.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 13 of the active mix row, saved at index 12.
        /// </summary>
        private void UpDown_vol_mixoutXin13_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin13.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin13.ValueChanged -= this.Slider_vol_mixoutXin13_ValueChanged;

            slider_vol_mixoutXin13.Value = (double) this.UpDown_vol_mixoutXin13.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin13.ValueChanged += this.Slider_vol_mixoutXin13_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 12, (float)UpDown_vol_mixoutXin13.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 14 of the active mix row, saved at index 13.
        /// </summary>
        private void UpDown_vol_mixoutXin14_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin14.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin14.ValueChanged -= this.Slider_vol_mixoutXin14_ValueChanged;

            slider_vol_mixoutXin14.Value = (double) this.UpDown_vol_mixoutXin14.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin14.ValueChanged += this.Slider_vol_mixoutXin14_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 13, (float)UpDown_vol_mixoutXin14.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 15 of the active mix row, saved at index 14.
        /// </summary>
        private void UpDown_vol_mixoutXin15_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin15.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin15.ValueChanged -= this.Slider_vol_mixoutXin15_ValueChanged;

            slider_vol_mixoutXin15.Value = (double) this.UpDown_vol_mixoutXin15.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin15.ValueChanged += this.Slider_vol_mixoutXin15_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 14, (float)UpDown_vol_mixoutXin15.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 16 of the active mix row, saved at index 15.
        /// </summary>
        private void UpDown_vol_mixoutXin16_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin16.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin16.ValueChanged -= this.Slider_vol_mixoutXin16_ValueChanged;

            slider_vol_mixoutXin16.Value = (double) this.UpDown_vol_mixoutXin16.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin16.ValueChanged += this.Slider_vol_mixoutXin16_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 15, (float)UpDown_vol_mixoutXin16.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 17 of the active mix row, saved at index 16.
        /// </summary>
        private void UpDown_vol_mixoutXin17_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin17.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin17.ValueChanged -= this.Slider_vol_mixoutXin17_ValueChanged;

            slider_vol_mixoutXin17.Value = (double) this.UpDown_vol_mixoutXin17.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin17.ValueChanged += this.Slider_vol_mixoutXin17_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 16, (float)UpDown_vol_mixoutXin17.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Input 18 is the highest numbered input box here and is saved at index 17.
        /// </summary>
        private void UpDown_vol_mixoutXin18_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin18.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin18.ValueChanged -= this.Slider_vol_mixoutXin18_ValueChanged;

            slider_vol_mixoutXin18.Value = (double) this.UpDown_vol_mixoutXin18.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin18.ValueChanged += this.Slider_vol_mixoutXin18_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 17, (float)UpDown_vol_mixoutXin18.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Stores at index 6 of the active mix row, the first slot after input 6 (index 5).
        /// </summary>
        private void upDown_vol_mixoutXinPaging_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXinPaging.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXinPaging.ValueChanged -= this.Slider_vol_mixoutXinPaging_ValueChanged;

            slider_vol_mixoutXinPaging.Value = (double) this.UpDown_vol_mixoutXinPaging.Value;

            // insert back the event handler
            this.slider_vol_mixoutXinPaging.ValueChanged += this.Slider_vol_mixoutXinPaging_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 6, (float)UpDown_vol_mixoutXinPaging.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Tone is saved at index 7, between Paging (6) and Message (8).
        /// </summary>
        private void upDown_vol_mixoutXinTone_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXinTone.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXinTone.ValueChanged -= this.Slider_vol_mixoutXinTone_ValueChanged;

            slider_vol_mixoutXinTone.Value = (double) this.UpDown_vol_mixoutXinTone.Value;

            // insert back the event handler
            this.slider_vol_mixoutXinTone.ValueChanged += this.Slider_vol_mixoutXinTone_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 7, (float)UpDown_vol_mixoutXinTone.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Message is saved at index 8 of the active mix row.
        /// </summary>
        private void upDown_vol_mixoutXinMessage_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXinMessage.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXinMessage.ValueChanged -= this.Slider_vol_mixoutXinMessage_ValueChanged;

            slider_vol_mixoutXinMessage.Value = (double) this.UpDown_vol_mixoutXinMessage.Value;

            // insert back the event handler
            this.slider_vol_mixoutXinMessage.ValueChanged += this.Slider_vol_mixoutXinMessage_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 8, (float)UpDown_vol_mixoutXinMessage.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// NoiseGen takes index 9, the last slot before input 11 at index 10.
        /// </summary>
        private void UpDown_vol_mixoutXinNoiseGen_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXinNoiseGen.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXinNoiseGen.ValueChanged -= this.Slider_vol_mixoutXinNoiseGen_ValueChanged;

            slider_vol_mixoutXinNoiseGen.Value = (double) this.UpDown_vol_mixoutXinNoiseGen.Value;

            // insert back the event handler
            this.slider_vol_mixoutXinNoiseGen.ValueChanged += this.Slider_vol_mixoutXinNoiseGen_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 9, (float)UpDown_vol_mixoutXinNoiseGen.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Writes index 0, the same slot as UpDown_vol_mixoutXin1, so a save from either box
        /// overwrites one stored volume for the active mix row.
        /// </summary>
        private void UpDown_vol_mixoutXin1_2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_mixoutXin1_2.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_mixoutXin1_2.ValueChanged -= this.Slider_vol_mixoutXin1_2_ValueChanged;

            slider_vol_mixoutXin1_2.Value = (double) this.UpDown_vol_mixoutXin1_2.Value;

            // insert back the event handler
            this.slider_vol_mixoutXin1_2.ValueChanged += this.Slider_vol_mixoutXin1_2_ValueChanged;

            if (!RepoSave_active_mixoutXinY_vol(this.MainWindow_activeOutput, 0, (float)UpDown_vol_mixoutXin1_2.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        #endregion

        #region mix output voltage min

        /// <summary>
        /// Shared min handler: the sender's Tag names the input column. The Tag must hold integer
        /// text, or int.Parse throws before the empty check below is reached.
        /// </summary>
        private void UpDown_volmin_mixoutXinY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            var voltageMin = (DoubleUpDown) sender;
            var channelNumber = int.Parse(voltageMin.Tag.ToString());
            if (!voltageMin.Value.HasValue) return;

            // Clamps to the -96..12 range first; for example -120 becomes -96, and the handler
            // continues with -96.
            if (voltageMin.Value < -96) {
                voltageMin.Value = -96;
            } else if (voltageMin.Value > 12) {
                voltageMin.Value = 12;
            }

            // Keeps min at least 5 below the stored volmax[0] of the same cell. With volmax[0] =
            // 0, entering -3 is above -5, so the box is set to -5, the mixers are refreshed and
            // nothing is saved in this call. Entering -10 passes and goes on to the save.
            if (voltageMin.Value > ActiveRepo.mixer_mix[MainWindow_activeOutput, channelNumber].volmax[0] - 5) {
                voltageMin.Value = ActiveRepo.mixer_mix[MainWindow_activeOutput, channelNumber].volmax[0] - 5;
                this.UpdateMixers();
                return;
            }

            // The value saved is the clamped one, not the one typed, so an out-of-range entry is
            // stored at the bound it was clamped to.
            if (!RepoSave_active_mixoutXinY_volmin(this.MainWindow_activeOutput, channelNumber, (float)voltageMin.Value)) {
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
            } else {
                // If stereo linked, update other channel linked
                if (channelNumber == 0 && RepoGet_active_inX_stereolink(0)) {
                    // When channel 0 is stereo linked, a successful save to channel 0 also writes
                    // the same min into both elements of channel 1's volmin array. This write goes
                    // directly into ActiveRepo rather than through a RepoSave call.
                    ActiveRepo.mixer_mix[MainWindow_activeOutput, 1].volmin[0] = (float)voltageMin.Value;
                    ActiveRepo.mixer_mix[MainWindow_activeOutput, 1].volmin[1] = (float)voltageMin.Value;
                }
            }

            // Runs after both success and failure, so the sliders are redrawn from whatever the
            // repository holds now.
            this.UpdateMixers();
        }

        #endregion

        #region mix output voltage max

        /// <summary>
        /// Mirror of the min handler for the upper bound: the channel comes from the sender's Tag,
        /// and the gap to min is enforced from the other side.
        /// </summary>
        private void UpDown_volmax_mixoutXinY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            var voltageMax = (DoubleUpDown) sender;
            var channelNumber = int.Parse(voltageMax.Tag.ToString());
            if (!voltageMax.Value.HasValue) return;

            // -96..12 clamp, identical to the min handler; for example 20 becomes 12.
            if (voltageMax.Value < -96) {
                voltageMax.Value = -96;
            } else if (voltageMax.Value > 12) {
                voltageMax.Value = 12;
            }

            // Keeps max at least 5 above the stored volmin[0]. With volmin[0] = -40, entering -38
            // is below -35, so the box becomes -35, the mixers are refreshed and the handler
            // returns without saving.
            if (voltageMax.Value < ActiveRepo.mixer_mix[MainWindow_activeOutput, channelNumber].volmin[0] + 5) {
                voltageMax.Value = ActiveRepo.mixer_mix[MainWindow_activeOutput, channelNumber].volmin[0]
                                   + 5;
                this.UpdateMixers();
                return;
            }

            // Saves to the cell at row MainWindow_activeOutput and column channelNumber; a false
            // result shows the same popup as the volume boxes.
            if (!RepoSave_active_mixoutXinY_volmax(this.MainWindow_activeOutput, channelNumber, (float)voltageMax.Value)) {
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
            } else {
                // If stereo linked, update other channel linked
                if (channelNumber == 0 && RepoGet_active_inX_stereolink(0)) {
                    // Same stereo link rule as for min: only channel 0 propagates, and both volmax
                    // elements of channel 1 receive the saved value.
                    ActiveRepo.mixer_mix[MainWindow_activeOutput, 1].volmax[0] = (float)voltageMax.Value;
                    ActiveRepo.mixer_mix[MainWindow_activeOutput, 1].volmax[1] = (float)voltageMax.Value;
                }
            }

            // Refresh the sliders with the new values
            this.UpdateMixers();
        }

        #endregion
        #region output voltage min

        /// <summary>
        /// Min for a whole output rather than a mix cell: the Tag indexes output_out, and there is
        /// no stereo link step.
        /// </summary>
        private void UpDown_volmin_outX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            var voltageMin = (DoubleUpDown) sender;
            var channelNumber = int.Parse(voltageMin.Tag.ToString());
            if (!voltageMin.Value.HasValue) return;

            // Same -96..12 clamp as the mix handlers, applied before the gap check.
            if (voltageMin.Value < -96) {
                voltageMin.Value = -96;
            } else if (voltageMin.Value > 12) {
                voltageMin.Value = 12;
            }

            // With output volmax[0] = 6, entering 3 is above 1, so the box becomes 1, the outputs
            // are refreshed and the handler returns before any save.
            if (voltageMin.Value > ActiveRepo.output_out[channelNumber].volmax[0] - 5) {
                voltageMin.Value = ActiveRepo.output_out[channelNumber].volmax[0] - 5;
                this.UpdateOutputs();
                return;
            }

            // Outputs need no mix row, so only the channel and the value go to the repository.
            if (!RepoSave_active_outX_volmin(channelNumber, (float)voltageMin.Value)) {
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
            }

            // Refresh the sliders with the new values
            this.UpdateOutputs();
        }

        #endregion

        #region output voltage max

        /// <summary>
        /// Max for a whole output; the Tag indexes output_out.
        /// </summary>
        private void UpDown_volmax_outX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            var voltageMax = (DoubleUpDown) sender;
            var channelNumber = int.Parse(voltageMax.Tag.ToString());
            if (!voltageMax.Value.HasValue) return;

            // -96..12 clamp; for example -100 becomes -96 before the gap check.
            if (voltageMax.Value < -96) {
                voltageMax.Value = -96;
            } else if (voltageMax.Value > 12) {
                voltageMax.Value = 12;
            }

            // With volmin[0] = -20, entering -18 is below -15, so the box is set to -15. This path
            // returns straight after setting the box, with no UpdateOutputs call and no save in
            // this call.
            if (voltageMax.Value < ActiveRepo.output_out[channelNumber].volmin[0] + 5) {
                voltageMax.Value = ActiveRepo.output_out[channelNumber].volmin[0]
                                   + 5;
                return;
            }

            // Stores the clamped max for this output; the refresh below runs whether or not the
            // save succeeds.
            if (!RepoSave_active_outX_volmax(channelNumber, (float)voltageMax.Value)) {
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
            }

            // Refresh the sliders with the new values
            this.UpdateOutputs();
        }

        #endregion

        #endregion

        #region outX volume
        /// <summary>
        /// Output boxes take no mix row: the first argument is the output index, running from out1
        /// at 0 through out8 at 7.
        /// </summary>
        private void UpDown_vol_out1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out1.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out1.ValueChanged -= this.Slider_vol_out1_ValueChanged;

            slider_vol_out1.Value = (double) this.UpDown_vol_out1.Value;

            // insert back the event handler
            this.slider_vol_out1.ValueChanged += this.Slider_vol_out1_ValueChanged;

            if (!RepoSave_active_outX_vol(0, (float)UpDown_vol_out1.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 2, saved at index 1, with the same detach, move and reattach sequence around the
        /// slider.
        /// </summary>
        private void UpDown_vol_out2_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out2.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out2.ValueChanged -= this.Slider_vol_out2_ValueChanged;

            slider_vol_out2.Value = (double) this.UpDown_vol_out2.Value;

            // insert back the event handler
            this.slider_vol_out2.ValueChanged += this.Slider_vol_out2_ValueChanged;

            if (!RepoSave_active_outX_vol(1, (float)UpDown_vol_out2.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 3, saved at index 2.
        /// </summary>
        private void UpDown_vol_out3_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out3.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out3.ValueChanged -= this.Slider_vol_out3_ValueChanged;

            slider_vol_out3.Value = (double) this.UpDown_vol_out3.Value;

            // insert back the event handler
            this.slider_vol_out3.ValueChanged += this.Slider_vol_out3_ValueChanged;

            if (!RepoSave_active_outX_vol(2, (float)UpDown_vol_out3.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 4, saved at index 3.
        /// </summary>
        private void UpDown_vol_out4_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out4.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out4.ValueChanged -= this.Slider_vol_out4_ValueChanged;

            slider_vol_out4.Value = (double) this.UpDown_vol_out4.Value;

            // insert back the event handler
            this.slider_vol_out4.ValueChanged += this.Slider_vol_out4_ValueChanged;

            if (!RepoSave_active_outX_vol(3, (float)UpDown_vol_out4.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 5, saved at index 4.
        /// </summary>
        private void UpDown_vol_out5_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out5.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out5.ValueChanged -= this.Slider_vol_out5_ValueChanged;

            slider_vol_out5.Value = (double) this.UpDown_vol_out5.Value;

            // insert back the event handler
            this.slider_vol_out5.ValueChanged += this.Slider_vol_out5_ValueChanged;

            if (!RepoSave_active_outX_vol(4, (float)UpDown_vol_out5.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 6, saved at index 5.
        /// </summary>
        private void UpDown_vol_out6_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out6.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out6.ValueChanged -= this.Slider_vol_out6_ValueChanged;

            slider_vol_out6.Value = (double) this.UpDown_vol_out6.Value;

            // insert back the event handler
            this.slider_vol_out6.ValueChanged += this.Slider_vol_out6_ValueChanged;

            if (!RepoSave_active_outX_vol(5, (float)UpDown_vol_out6.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 7, saved at index 6.
        /// </summary>
        private void UpDown_vol_out7_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out7.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out7.ValueChanged -= this.Slider_vol_out7_ValueChanged;

            slider_vol_out7.Value = (double) this.UpDown_vol_out7.Value;

            // insert back the event handler
            this.slider_vol_out7.ValueChanged += this.Slider_vol_out7_ValueChanged;

            if (!RepoSave_active_outX_vol(6, (float)UpDown_vol_out7.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        /// <summary>
        /// Output 8 is the highest output box here and is saved at index 7.
        /// </summary>
        private void UpDown_vol_out8_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            if (!this.UpDown_vol_out8.Value.HasValue) return;

            // Remove the event handler to prevent it responding to the source update
            this.slider_vol_out8.ValueChanged -= this.Slider_vol_out8_ValueChanged;

            slider_vol_out8.Value = (double) this.UpDown_vol_out8.Value;

            // insert back the event handler
            this.slider_vol_out8.ValueChanged += this.Slider_vol_out8_ValueChanged;

            if (!RepoSave_active_outX_vol(7, (float)UpDown_vol_out8.Value))
                Helper_Popup_ShowAlertMessage(
                    "Failed to update volume.", "Error",
                    PromptAlertWindowButtonEnum.OK);
        }

        #endregion

        #endregion

        #region Synchroniser Helper funcitons

        /// <summary>
        /// Coalesces volume saves. Under the gate lock the newest action replaces any pending one,
        /// so after three rapid requests only the third is left pending.
        /// </summary>
        private void Helper_VolumeSaveSynchroniser_Request(Action saveAction) {
            lock (Helper_VolumeSaveSynchroniser_Gate) {
                Helper_VolumeSaveSynchroniser_PendingSave = saveAction;

                // While a pass is in flight, a request only swaps the pending action and schedules
                // no further dispatch.
                if (Helper_VolumeSaveSynchroniser_InFlight) {
                    return;
                }

                // The flag is set inside the lock, so two callers racing through here cannot both
                // reach BeginInvoke.
                Helper_VolumeSaveSynchroniser_InFlight = true;
            }

            // BeginInvoke returns at once and is called outside the lock. ProcessPending runs
            // later on the dispatcher thread at Background priority, which is below input and
            // render work.
            Dispatcher.BeginInvoke(new Action(Helper_VolumeSaveSynchroniser_ProcessPending), System.Windows.Threading.DispatcherPriority.Background);
        }

        #endregion

        #endregion
    }
}
