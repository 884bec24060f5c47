/*
 * Handles the main window's preset actions, output mode and noise-generator choices, plus helpers
 * that enable, disable or close open windows. A global preset choice becomes a preset number 1 to
 * 10 and, by its list position, a recall, a save or a name change. When OfflineModeFlag is false,
 * recall and save go through RepoHandler_Save; in offline mode the same settings are copied field
 * by field between ActiveRepo and the chosen PresetRepo entry. Zone preset boxes share
 * comboBox_Preset_handleFlag so SelectionChanged and DropDownClosed do not both pass on a pick
 * made in the open list.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex
{
    /// <summary>
    /// Main window class file
    /// </summary>
    public partial class MainWindow
    {
        #region Helpers
        #region Preset Window
        /// <summary>
        /// Runs the action chosen in the global preset combo box. The list position picks the
        /// action: below 17 is recall, 17 to 29 is save, and 30 or above opens the name change
        /// window. comboBox_preset_action_global_GetPresetNumFromListIndex supplies the preset
        /// number. Recall and save only act after a Yes in their prompt. Reaching the end resets
        /// the selection to 0; the early returns leave the selection as it is.
        /// </summary>
        private void comboBox_preset_action_global_SelectionMade()
        {
            // With nothing selected (-1) or no value to put in the prompts, the handler ends
            // before any lookup, and the selection is not reset.
            if (comboBox_preset_action_global.SelectedIndex < 0 || comboBox_preset_action_global.SelectedValue == null) { return; }
            // presetActionInt is the 1-based preset number. presetIndex is its 0-based position in
            // PresetRepo and in the repository calls, so preset 3 gives presetIndex 2.
            int presetActionInt = comboBox_preset_action_global_GetPresetNumFromListIndex(comboBox_preset_action_global.SelectedIndex);
            //-1 because DSP library is 0 based
            int presetIndex = presetActionInt - 1;
            // Only presets 1 to 10 are acted on. Any other number returns here before any prompt,
            // so the name change branch also needs a valid preset number.
            if (presetActionInt < 1 || presetActionInt > 10) { return; }
            Console.WriteLine("comboBox_preset_action_global_SelectionMade -> Preset Index = " + presetIndex);

            //Index 0 - 16 are RECALL preset, 17-29 are SAVE TO preset), 30 is change name
            if (comboBox_preset_action_global.SelectedIndex < 17)
            {
                //Recall Action Selected
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will overwrite the currently active configuration with preset \"" + comboBox_preset_action_global.SelectedValue.ToString() + "\".\nThis action cannot be undone.\n\nYou are recommended to save the current configuration to a Preset before Recalling a preset.\nDo you want to continue recall this preset?", "Attention", PromptPopupWindowButtonEnum.YesNo))
                {
                    Helper_DisableWindowsAndShowSpinner(2);
                    // OfflineModeFlag chooses the path. When false, the recall goes to
                    // RepoHandler_Save.RepoSave_device_preset_recall. When true, settings are
                    // copied in memory from PresetRepo[presetIndex] into ActiveRepo.
                    if (!OfflineModeFlag)
                    {
                        // On success UpdateAllOpenWindows runs before the success alert, so the
                        // windows already hold the recalled values when the alert appears.
                        if (RepoHandler_Save.RepoSave_device_preset_recall(presetIndex))
                        {
                            UpdateAllOpenWindows();
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully recall preset.", "Completed", PromptAlertWindowButtonEnum.OK);
                        }
                        else
                        {
                            // On failure no window update is called, so the windows keep what they
                            // showed before the attempt.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to recall Preset.", "Error", PromptAlertWindowButtonEnum.OK);
                        }
                    }
                    else
                    {
                        //Input in[ 10 ] Nosegen frequency setting, update require separately, index is 9
                        for (int inputIndex = 0; inputIndex < ActiveRepo.device_config.numinput; inputIndex++)
                        {
                            //LOCAL COPY
                            ActiveRepo.input_in[inputIndex].name = PresetRepo[presetIndex].input_in[inputIndex].name;
                            // Each input copies name, mode, stereolink and phantom but not freq.
                            // freq is copied for input 9 alone after the loop, and that index is
                            // used whatever numinput is, so both repositories must hold at least
                            // ten inputs.
                            ActiveRepo.input_in[inputIndex].mode = PresetRepo[presetIndex].input_in[inputIndex].mode;
                            ActiveRepo.input_in[inputIndex].stereolink = PresetRepo[presetIndex].input_in[inputIndex].stereolink;
                            ActiveRepo.input_in[inputIndex].phantom = PresetRepo[presetIndex].input_in[inputIndex].phantom;
                            // Only the first numfilterin filters of each input are copied. Each
                            // input filter field is a single value, unlike the two-element output
                            // fields below.
                            for (int filterIndex = 0; filterIndex < ActiveRepo.device_config.numfilterin; filterIndex++)
                            {
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].enable = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].enable;
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].type = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].type;
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].freq = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].freq;
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].gain = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].gain;
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].q = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].q;
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].family = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].family;
                                ActiveRepo.input_in[inputIndex].filter[filterIndex].slope = PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].slope;
                            }
                        }
                        //Input 10 (index 9) noisegen freq setting
                        ActiveRepo.input_in[9].freq = PresetRepo[presetIndex].input_in[9].freq;

                        //----------------------------------------MIXTABLE-----------------------------------
                        for (int outputIndex = 0; outputIndex < ActiveRepo.device_config.numoutput; outputIndex++)
                        {
                            // Mixer entries are indexed [output, input] and every numoutput ×
                            // numinput pair is copied. With, say, 4 outputs and 10 inputs, that is
                            // 40 entries, each with its mute, vol, volmin and volmax pairs.
                            for (int inputIndex = 0; inputIndex < ActiveRepo.device_config.numinput; inputIndex++)
                            {
                                // Both slots, [0] and [1], of each field are copied. The two slots
                                // are always handled together in this method.
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[0] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].mute[0];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[1] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].mute[1];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].vol[0];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[1] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].vol[1];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmin[0];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[1] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmin[1];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmax[0];
                                ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[1] = PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmax[1];
                            }
                        }
                        //----------------------------------------OUTPUT CONFIG AND FILTER through to DELAY------------------------------------
                        for (int outputIndex = 0; outputIndex < ActiveRepo.device_config.numoutput; outputIndex++)
                        {
                            // Output settings are copied per output: first name and mode, then the
                            // two-element mute, invert, vol, volmin and volmax pairs.
                            ActiveRepo.output_out[outputIndex].name = PresetRepo[presetIndex].output_out[outputIndex].name;
                            ActiveRepo.output_out[outputIndex].mode = PresetRepo[presetIndex].output_out[outputIndex].mode;
                            ActiveRepo.output_out[outputIndex].mute[0] = PresetRepo[presetIndex].output_out[outputIndex].mute[0];
                            ActiveRepo.output_out[outputIndex].mute[1] = PresetRepo[presetIndex].output_out[outputIndex].mute[1];
                            ActiveRepo.output_out[outputIndex].invert[0] = PresetRepo[presetIndex].output_out[outputIndex].invert[0];
                            ActiveRepo.output_out[outputIndex].invert[1] = PresetRepo[presetIndex].output_out[outputIndex].invert[1];
                            ActiveRepo.output_out[outputIndex].vol[0] = PresetRepo[presetIndex].output_out[outputIndex].vol[0];
                            ActiveRepo.output_out[outputIndex].vol[1] = PresetRepo[presetIndex].output_out[outputIndex].vol[1];
                            ActiveRepo.output_out[outputIndex].volmin[0] = PresetRepo[presetIndex].output_out[outputIndex].volmin[0];
                            ActiveRepo.output_out[outputIndex].volmin[1] = PresetRepo[presetIndex].output_out[outputIndex].volmin[1];
                            ActiveRepo.output_out[outputIndex].volmax[0] = PresetRepo[presetIndex].output_out[outputIndex].volmax[0];
                            ActiveRepo.output_out[outputIndex].volmax[1] = PresetRepo[presetIndex].output_out[outputIndex].volmax[1];

                            //7 filters in out
                            for (int filterIndex = 0; filterIndex < ActiveRepo.device_config.numfilterout; filterIndex++)
                            {
                                // The filter loop bound is numfilterout from device_config rather
                                // than a fixed count. Each output filter field has [0] and [1]
                                // entries, both copied.
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].enable[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].enable[1];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].type[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].type[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].type[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].type[1];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].freq[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].freq[1];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].gain[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].gain[1];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].q[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].q[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].q[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].q[1];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].family[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].family[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].family[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].family[1];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[0] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].slope[0];
                                ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[1] = PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].slope[1];
                            }
                            // Compressor and delay are one object per output, and their
                            // two-element fields are copied slot by slot like the filters.
                            ActiveRepo.output_out[outputIndex].compressor.enable[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.enable[0];
                            ActiveRepo.output_out[outputIndex].compressor.enable[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.enable[1];
                            ActiveRepo.output_out[outputIndex].compressor.threshold[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.threshold[0];
                            ActiveRepo.output_out[outputIndex].compressor.threshold[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.threshold[1];
                            ActiveRepo.output_out[outputIndex].compressor.makeup[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.makeup[0];
                            ActiveRepo.output_out[outputIndex].compressor.makeup[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.makeup[1];
                            ActiveRepo.output_out[outputIndex].compressor.ratio[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.ratio[0];
                            ActiveRepo.output_out[outputIndex].compressor.ratio[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.ratio[1];
                            ActiveRepo.output_out[outputIndex].compressor.knee[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.knee[0];
                            ActiveRepo.output_out[outputIndex].compressor.knee[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.knee[1];
                            ActiveRepo.output_out[outputIndex].compressor.attack[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.attack[0];
                            ActiveRepo.output_out[outputIndex].compressor.attack[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.attack[1];
                            ActiveRepo.output_out[outputIndex].compressor.hold[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.hold[0];
                            ActiveRepo.output_out[outputIndex].compressor.hold[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.hold[1];
                            ActiveRepo.output_out[outputIndex].compressor.release[0] = PresetRepo[presetIndex].output_out[outputIndex].compressor.release[0];
                            ActiveRepo.output_out[outputIndex].compressor.release[1] = PresetRepo[presetIndex].output_out[outputIndex].compressor.release[1];
                            ActiveRepo.output_out[outputIndex].delay.enable[0] = PresetRepo[presetIndex].output_out[outputIndex].delay.enable[0];
                            ActiveRepo.output_out[outputIndex].delay.enable[1] = PresetRepo[presetIndex].output_out[outputIndex].delay.enable[1];
                            ActiveRepo.output_out[outputIndex].delay.time[0] = PresetRepo[presetIndex].output_out[outputIndex].delay.time[0];
                            ActiveRepo.output_out[outputIndex].delay.time[1] = PresetRepo[presetIndex].output_out[outputIndex].delay.time[1];

                        }
                        // Offline recall changes only local data, so the main window is redrawn
                        // from it here by the offline path, with no success prompt.
                        UpdateMainWindow();
                    }
                }
            }
            else if (comboBox_preset_action_global.SelectedIndex < 30)
            {
                //Save Action Selected
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will save the currently active configuration to preset \"" + comboBox_preset_action_global.SelectedValue.ToString() + "\"\nDo you want to continue saving to this preset?", "Attention", PromptPopupWindowButtonEnum.YesNo))
                {
                    Helper_DisableWindowsAndShowSpinner(2);
                    // When online, the save goes to RepoHandler_Save.RepoSave_device_preset_save.
                    // When offline, the active settings are copied into PresetRepo[presetIndex],
                    // the reverse of the offline recall.
                    if (!OfflineModeFlag)
                    {
                        // Unlike recall, a successful save calls no window update before its
                        // alert.
                        if (RepoHandler_Save.RepoSave_device_preset_save(presetIndex))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Successfully save preset.", "Completed", PromptAlertWindowButtonEnum.OK);
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to save to Preset", "Error", PromptAlertWindowButtonEnum.OK);
                        }
                    }
                    else
                    {
                        //Input in[ 10 ] Nosegen frequency setting, update require separately, index is 9
                        for (int inputIndex = 0; inputIndex < ActiveRepo.device_config.numinput; inputIndex++)
                        {
                            //LOCAL COPY
                            PresetRepo[presetIndex].input_in[inputIndex].name = ActiveRepo.input_in[inputIndex].name;
                            // The offline save mirrors the offline recall field for field, with
                            // source and target swapped. A field added to one copy needs the same
                            // line in the other, or a saved preset will not come back the same on
                            // recall.
                            PresetRepo[presetIndex].input_in[inputIndex].mode = ActiveRepo.input_in[inputIndex].mode;
                            PresetRepo[presetIndex].input_in[inputIndex].stereolink = ActiveRepo.input_in[inputIndex].stereolink;
                            PresetRepo[presetIndex].input_in[inputIndex].phantom = ActiveRepo.input_in[inputIndex].phantom;
                            for (int filterIndex = 0; filterIndex < ActiveRepo.device_config.numfilterin; filterIndex++)
                            {
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].enable = ActiveRepo.input_in[inputIndex].filter[filterIndex].enable;
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].type = ActiveRepo.input_in[inputIndex].filter[filterIndex].type;
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].freq = ActiveRepo.input_in[inputIndex].filter[filterIndex].freq;
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].gain = ActiveRepo.input_in[inputIndex].filter[filterIndex].gain;
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].q = ActiveRepo.input_in[inputIndex].filter[filterIndex].q;
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].family = ActiveRepo.input_in[inputIndex].filter[filterIndex].family;
                                PresetRepo[presetIndex].input_in[inputIndex].filter[filterIndex].slope = ActiveRepo.input_in[inputIndex].filter[filterIndex].slope;
                            }
                        }
                        //Input 10 (index 9) noisegen freq setting
                        PresetRepo[presetIndex].input_in[9].freq = ActiveRepo.input_in[9].freq;

                        //----------------------------------------MIXTABLE-----------------------------------
                        for (int outputIndex = 0; outputIndex < ActiveRepo.device_config.numoutput; outputIndex++)
                        {
                            // The mixer copy overwrites every [output, input] entry of the chosen
                            // preset within the device_config bounds.
                            for (int inputIndex = 0; inputIndex < ActiveRepo.device_config.numinput; inputIndex++)
                            {
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].mute[0] = ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[0];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].mute[1] = ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[1];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].vol[0] = ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].vol[1] = ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[1];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmin[0] = ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmin[1] = ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[1];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmax[0] = ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0];
                                PresetRepo[presetIndex].mixer_mix[outputIndex, inputIndex].volmax[1] = ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[1];
                            }
                        }

                        //----------------------------------------OUTPUT CONFIG AND FILTER through to DELAY------------------------------------
                        for (int outputIndex = 0; outputIndex < ActiveRepo.device_config.numoutput; outputIndex++)
                        {
                            PresetRepo[presetIndex].output_out[outputIndex].name = ActiveRepo.output_out[outputIndex].name;
                            PresetRepo[presetIndex].output_out[outputIndex].mode = ActiveRepo.output_out[outputIndex].mode;
                            PresetRepo[presetIndex].output_out[outputIndex].mute[0] = ActiveRepo.output_out[outputIndex].mute[0];
                            PresetRepo[presetIndex].output_out[outputIndex].mute[1] = ActiveRepo.output_out[outputIndex].mute[1];
                            PresetRepo[presetIndex].output_out[outputIndex].invert[0] = ActiveRepo.output_out[outputIndex].invert[0];
                            PresetRepo[presetIndex].output_out[outputIndex].invert[1] = ActiveRepo.output_out[outputIndex].invert[1];
                            PresetRepo[presetIndex].output_out[outputIndex].vol[0] = ActiveRepo.output_out[outputIndex].vol[0];
                            PresetRepo[presetIndex].output_out[outputIndex].vol[1] = ActiveRepo.output_out[outputIndex].vol[1];
                            PresetRepo[presetIndex].output_out[outputIndex].volmin[0] = ActiveRepo.output_out[outputIndex].volmin[0];
                            PresetRepo[presetIndex].output_out[outputIndex].volmin[1] = ActiveRepo.output_out[outputIndex].volmin[1];
                            PresetRepo[presetIndex].output_out[outputIndex].volmax[0] = ActiveRepo.output_out[outputIndex].volmax[0];
                            PresetRepo[presetIndex].output_out[outputIndex].volmax[1] = ActiveRepo.output_out[outputIndex].volmax[1];

                            //7 Filters in out
                            for (int filterIndex = 0; filterIndex < ActiveRepo.device_config.numfilterout; filterIndex++)
                            {
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].enable[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].enable[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[1];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].type[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].type[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].type[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].type[1];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].freq[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].freq[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[1];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].gain[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].gain[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[1];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].q[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].q[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].q[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].q[1];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].family[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].family[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].family[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].family[1];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].slope[0] = ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[0];
                                PresetRepo[presetIndex].output_out[outputIndex].filter[filterIndex].slope[1] = ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[1];
                            }
                            // After the compressor and delay copy, the offline save ends with no
                            // window update and no alert. Only PresetRepo changes, while the
                            // offline recall ends by calling UpdateMainWindow.
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.enable[0] = ActiveRepo.output_out[outputIndex].compressor.enable[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.enable[1] = ActiveRepo.output_out[outputIndex].compressor.enable[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.threshold[0] = ActiveRepo.output_out[outputIndex].compressor.threshold[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.threshold[1] = ActiveRepo.output_out[outputIndex].compressor.threshold[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.makeup[0] = ActiveRepo.output_out[outputIndex].compressor.makeup[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.makeup[1] = ActiveRepo.output_out[outputIndex].compressor.makeup[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.ratio[0] = ActiveRepo.output_out[outputIndex].compressor.ratio[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.ratio[1] = ActiveRepo.output_out[outputIndex].compressor.ratio[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.knee[0] = ActiveRepo.output_out[outputIndex].compressor.knee[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.knee[1] = ActiveRepo.output_out[outputIndex].compressor.knee[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.attack[0] = ActiveRepo.output_out[outputIndex].compressor.attack[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.attack[1] = ActiveRepo.output_out[outputIndex].compressor.attack[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.hold[0] = ActiveRepo.output_out[outputIndex].compressor.hold[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.hold[1] = ActiveRepo.output_out[outputIndex].compressor.hold[1];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.release[0] = ActiveRepo.output_out[outputIndex].compressor.release[0];
                            PresetRepo[presetIndex].output_out[outputIndex].compressor.release[1] = ActiveRepo.output_out[outputIndex].compressor.release[1];
                            PresetRepo[presetIndex].output_out[outputIndex].delay.enable[0] = ActiveRepo.output_out[outputIndex].delay.enable[0];
                            PresetRepo[presetIndex].output_out[outputIndex].delay.enable[1] = ActiveRepo.output_out[outputIndex].delay.enable[1];
                            PresetRepo[presetIndex].output_out[outputIndex].delay.time[0] = ActiveRepo.output_out[outputIndex].delay.time[0];
                            PresetRepo[presetIndex].output_out[outputIndex].delay.time[1] = ActiveRepo.output_out[outputIndex].delay.time[1];

                        }
                    }
                }
            }
            else
            {
                // A closed WPF window cannot be shown again, so a new NameChangeWindow is built
                // when none exists or the old one is no longer loaded. A window that is still
                // loaded is reused.
                if (PresetNameChangeWindow == null || !PresetNameChangeWindow.IsLoaded)
                {
                    PresetNameChangeWindow = new NameChangeWindow();
                }
                else
                {
                    // The open window is hidden first so it can be refilled for the newly chosen
                    // preset, then shown and activated again below.
                    PresetNameChangeWindow.Hide();
                }

                PresetNameChangeWindow.ShowInTaskbar = true;
                // Owning the window ties it to the application's main window, so it stays in front
                // of that window.
                PresetNameChangeWindow.Owner = Application.Current.MainWindow;
                // The title uses the 1-based number again: presetIndex 2 gives "Preset3 name
                // change".
                PresetNameChangeWindow.TitleText = "Preset" + (presetIndex + 1) + " name change";
                // The starting name comes from RepoHandler_Get.RepoGet_device_preset_nameX for
                // presetIndex, not from PresetRepo directly.
                PresetNameChangeWindow.NameText = RepoHandler_Get.RepoGet_device_preset_nameX(presetIndex);
                // Update_device_preset_nameX is handed to the window as performNameUpdate. It is
                // reassigned on every open, so a reused window gets it too.
                PresetNameChangeWindow.performNameUpdate = Update_device_preset_nameX;
                // UpdateFormValues receives presetIndex only after the title, name and delegate
                // are set.
                PresetNameChangeWindow.UpdateFormValues(presetIndex);
                PresetNameChangeWindow.Show();
                // Activate brings the window to the front even when it was already open behind
                // other windows.
                PresetNameChangeWindow.Activate();
            }
            //Reset selection after action is completed
            comboBox_preset_action_global.SelectedIndex = 0;
        }
        /// <summary>
        /// Maps a zone preset list position to a preset number from 1 to 4. Presets sit in three
        /// runs of four, at positions 4–7, 11–14 and 18–21, and each run gives 1 to 4 in order.
        /// Every other position gives 0, which a caller can read as "not a preset". For example,
        /// listIndex 13 is the third entry of the second run and gives 3.
        /// </summary>
        private int comboBox_preset_action_zoneX_GetPresetNumFromListIndex(int listIndex)
        {
            int presetActionInt = 0;

            switch (listIndex)
            {
                case 4:
                case 11:
                case 18:
                    {
                        //Preset 1
                        presetActionInt = 1;
                        break;
                    }
                case 5:
                case 12:
                case 19:
                    {
                        //Preset 2
                        presetActionInt = 2;
                        break;
                    }
                case 6:
                case 13:
                case 20:
                    {
                        //Preset 3
                        presetActionInt = 3;
                        break;
                    }
                case 7:
                case 14:
                case 21:
                    {
                        //Preset 4
                        presetActionInt = 4;
                        break;
                    }
                // Any position outside the three runs, including -1 for no selection, returns 0.
                default:
                    {
                        presetActionInt = 0;
                        break;
                    }
            }

            return presetActionInt;
        }

        /// <summary>
        /// Returns which of the three runs a zone list position falls in: 0 for 4–7, 1 for 11–14, 2
        /// for 18–21. The default also returns 0, so here a position outside the runs looks like
        /// the first run. Only the preset number lookup, which gives 0 for such positions, tells
        /// them apart. For example, listIndex 13 gives 1 here and preset 3 there.
        /// </summary>
        private int comboBox_preset_action_zoneX_GetPresetActionFromListIndex(int listIndex)
        {
            int presetActionInt = 0;

            switch (listIndex)
            {
                case 4:
                case 5:
                case 6:
                case 7:
                    {
                        presetActionInt = 0;
                        break;
                    }
                case 11:
                case 12:
                case 13:
                case 14:
                    {
                        presetActionInt = 1;
                        break;
                    }
                case 18:
                case 19:
                case 20:
                case 21:
                    {
                        presetActionInt = 2;
                        break;
                    }
                default:
                    {
                        presetActionInt = 0;
                        break;
                    }
            }

            return presetActionInt;
        }
        /// <summary>
        /// Each zone combo box carries its zone number in Tag. Opening the list parses it and calls
        /// UpdateZonePresetAction for that zone, and a Tag that is not an integer skips the update.
        /// </summary>
        private void comboBox_preset_action_zoneX_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox s = sender as ComboBox;
            int zoneIndex;

            if (int.TryParse(s.Tag.ToString(), out zoneIndex))
            {
                Console.WriteLine("comboBox_preset_action_zoneX_DropDownOpened");

                UpdateZonePresetAction(zoneIndex);
            }
        }
        /// <summary>
        /// Closing a zone list passes the current selection on only when comboBox_Preset_handleFlag
        /// is set. A change made while the list was open was already passed on by SelectionChanged,
        /// which cleared the flag, so this close skips it. Closing with no change, when the flag is
        /// still set from an earlier close, passes the selection on here.
        /// </summary>
        private void comboBox_preset_action_zoneX_DropDownClosed(object sender, EventArgs e)
        {
            Console.WriteLine("comboBox_preset_action_zoneX_DropDownClosed");
            ComboBox s = sender as ComboBox;
            int zoneIndex;

            if (int.TryParse(s.Tag.ToString(), out zoneIndex))
            {
                //Check against rapid re-selection
                if (comboBox_Preset_handleFlag)
                {
                    comboBox_preset_action_zoneX_SelectionMade(zoneIndex);
                }
                // The flag is reset after every close with a parsed Tag, whether or not the
                // selection was passed on, so a skip lasts for one close only.
                comboBox_Preset_handleFlag = true;
            }
        }
        /// <summary>
        /// Passes every change on at once and records in comboBox_Preset_handleFlag whether the
        /// list was open at the time. A change made with the list closed leaves the flag set, so a
        /// later close passes that selection on again.
        /// </summary>
        private void comboBox_preset_action_zoneX_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Console.WriteLine("comboBox_preset_action_zoneX_SelectionChanged");
            ComboBox s = sender as ComboBox;
            int zoneIndex;

            if (int.TryParse(s.Tag.ToString(), out zoneIndex))
            {
                // An open list gives false, which makes the next close skip. A closed list gives
                // true.
                comboBox_Preset_handleFlag = !s.IsDropDownOpen;
                comboBox_preset_action_zoneX_SelectionMade(zoneIndex);
            }
        }
        private void comboBox_preset_action_zoneX_SelectionMade(int zoneIndex)
        {
        }
        #endregion

        #region Output Panning
        /// <summary>
        /// Opening and closing the output mode list only write a console trace; the mode is applied
        /// from SelectionChanged.
        /// </summary>
        private void comboBox_outputX_mode_DropDownOpened(object sender, EventArgs e)
        {
            Console.WriteLine("comboBox_outputX_mode_DropDownOpened");
        }

        private void comboBox_outputX_mode_DropDownClosed(object sender, EventArgs e)
        {
            Console.WriteLine("comboBox_outputX_mode_DropDownClosed");
        }

        /// <summary>
        /// The mode box carries no zone or output Tag. It always acts on the output held in
        /// MainWindow_activeOutput at the moment of the change.
        /// </summary>
        private void comboBox_outputX_mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Console.WriteLine("comboBox_outputX_mode_SelectionChanged");

            //Assume that it's main active output, no other window to control output mode
            comboBox_outputX_mode_SelectionMade(MainWindow_activeOutput);
        }
        /// <summary>
        /// Turns the mode list position into a mode string and an on or off state for filter 4,
        /// which the error text calls the crossover filter, then calls UpdateOutputs. Position 0
        /// gives "m" with filter 4 off; 1 gives "s" with it on and shows the crossover grid; 2
        /// gives "s" with it off. Positions 0 and 2 also hide the grid and close every
        /// OutputCrossoverWindow.
        /// </summary>
        private void comboBox_outputX_mode_SelectionMade(int outputIndex)
        {
            Console.WriteLine("comboBox_outputX_mode_SelectionMade");
            //Convert output configuration back to string
            string outputMode = "s";

            // SelectedIndex -1 or any position above 2 falls to the default. That case writes
            // nothing to the repository but still reaches UpdateOutputs.
            switch (comboBox_outputX_mode.SelectedIndex)
            {
                case 0: //Mono
                    {
                        outputMode = "m";

                        //hide output crossover section and close any opened windows
                        grid_OutputX_config_crossover.Visibility = System.Windows.Visibility.Hidden;
                        //close any active Output Cross window
                        foreach (OutputCrossoverWindow w in Application.Current.Windows.OfType<OutputCrossoverWindow>())
                        {
                            // Windows are closed by type, so every open OutputCrossoverWindow
                            // closes, not only one tied to this output.
                            w.Close();
                        }

                        //Update active repository
                        if (!RepoHandler_Save.RepoSave_active_outX_mode(outputIndex, outputMode))
                        { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); }
                        // The mode and filter writes are independent. A failed mode write still
                        // attempts the filter write, and each failure shows its own alert, so one
                        // choice can raise two alerts.
                        if (!RepoHandler_Save.RepoSave_active_outX_filterX_enable(outputIndex, 4, false))
                        { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update crossover filter.", "Error", PromptAlertWindowButtonEnum.OK); }
                        break;
                    }
                case 1: //Stereo with crossover
                    {
                        outputMode = "s";

                        //Show output crossover section
                        grid_OutputX_config_crossover.Visibility = System.Windows.Visibility.Visible;

                        //Update active repository
                        if (!RepoHandler_Save.RepoSave_active_outX_mode(outputIndex, outputMode))
                        { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); }
                        // Only this position turns filter 4 on, matching the crossover grid it
                        // makes visible.
                        if (!RepoHandler_Save.RepoSave_active_outX_filterX_enable(outputIndex, 4, true))
                        { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update crossover filter.", "Error", PromptAlertWindowButtonEnum.OK); }
                        break;
                    }
                case 2: //Stereo without crossover
                    {
                        outputMode = "s";

                        //hide output crossover section and close any opened windows
                        grid_OutputX_config_crossover.Visibility = System.Windows.Visibility.Hidden;
                        //close any active Output Cross window
                        foreach (OutputCrossoverWindow w in Application.Current.Windows.OfType<OutputCrossoverWindow>())
                        {
                            w.Close();
                        }

                        //Update active repository
                        if (!RepoHandler_Save.RepoSave_active_outX_mode(outputIndex, outputMode))
                        { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update mode.", "Error", PromptAlertWindowButtonEnum.OK); }
                        //Disable it if we started somewhere with crossover on
                        if (!RepoHandler_Save.RepoSave_active_outX_filterX_enable(outputIndex, 4, false))
                        { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update crossover filter.", "Error", PromptAlertWindowButtonEnum.OK); }
                        break;
                    }
                default:
                    {
                        Console.WriteLine("comboBox_outputX_mode_SelectionMade selectedIndex switch param not found, Param was {0}", comboBox_outputX_mode.SelectedIndex);
                        break;
                    }
            }

            // Runs after every case, including the default, so it is called even when a write
            // failed or no case matched.
            UpdateOutputs();
        }
        #endregion

        #region Input Panning
        /// <summary>
        /// Writes the noise generator choice to input 9. Position 0 sets mode "n" and no frequency;
        /// positions 1 to 4 set mode "t" and a frequency of 500, 1000, 5000 or 10000. For example,
        /// position 3 writes "t" and 5000. The handler reads comboBox_inNoiseGen_selection directly
        /// rather than the sender.
        /// </summary>
        private void comboBox_input_INDEX_NOISEGEN_selection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Noise generator is input index 9
            var selection = comboBox_inNoiseGen_selection.SelectedIndex;
            // Starts false, so a position outside 0 to 4, such as -1 when nothing is selected,
            // writes nothing and still shows the failure alert.
            var updateStatus = false;
            if (selection == 0)
            {
                //Update active repository
                updateStatus = RepoHandler_Save.RepoSave_active_inX_mode(9, "n");
            }
            else if (selection == 1)
            {
                updateStatus = RepoHandler_Save.RepoSave_active_inX_mode(9, "t");
                // &= on bool evaluates both sides, so the frequency write runs even if the mode
                // write failed. updateStatus stays true only when both writes succeed.
                updateStatus &= RepoHandler_Save.RepoSave_active_inX_freq(9, 500);
            }
            else if (selection == 2)
            {
                updateStatus = RepoHandler_Save.RepoSave_active_inX_mode(9, "t");
                updateStatus &= RepoHandler_Save.RepoSave_active_inX_freq(9, 1000);
            }
            else if (selection == 3)
            {
                updateStatus = RepoHandler_Save.RepoSave_active_inX_mode(9, "t");
                updateStatus &= RepoHandler_Save.RepoSave_active_inX_freq(9, 5000);
            }
            else if (selection == 4)
            {
                updateStatus = RepoHandler_Save.RepoSave_active_inX_mode(9, "t");
                updateStatus &= RepoHandler_Save.RepoSave_active_inX_freq(9, 10000);
            }
            
            // One alert covers both writes and does not say which of them failed.
            if (!updateStatus)
            { MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update Input selection.", "Error", PromptAlertWindowButtonEnum.OK); }
        }
        #endregion

        #region Common Helper Functions
        /// <summary>
        /// Disable all reference to parent Main Window control windows
        /// </summary>
        public void Helper_SetAllWindowsToDisabled()
        {
            // Sets IsEnabled to false on every open window except ProgressWindow,
            // ProgressIndefiniteWindow and InfoPopupWindow, so progress and info pop-ups stay
            // usable while the rest are locked. The test compares exact types with
            // GetType().Equals, so a subclass of a kept type is still disabled.
            foreach (Window w in Application.Current.Windows)
            {
                //Disable All except ProgressWindow and Pop-ups
                if (!(w.GetType().Equals(typeof(ProgressWindow))
                    || w.GetType().Equals(typeof(ProgressIndefiniteWindow))
                    || w.GetType().Equals(typeof(InfoPopupWindow))))
                {
                    w.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Enable all reference to parent Main Window Control Window
        /// </summary>
        public void Helper_SetAllWindowsToEnabled()
        {
            // Enables every open window with no exceptions. This undoes
            // Helper_SetAllWindowsToDisabled and also re-enables any window disabled by other
            // means.
            foreach (Window w in Application.Current.Windows)
            {
                w.IsEnabled = true;
            }
        }

        /// <summary>
        /// Helper for Main Window control Only - Closes all window except Main, SerialLogPopup, Connection and Developer windows
        /// </summary>
        public void Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow()
        {
            // Closes every window whose exact type is not MainWindow, SerialLogPopupWindow,
            // ConnectionWindow or DeveloperWindow. Windows of the kept types stay open and
            // unchanged.
            foreach (Window w in Application.Current.Windows)
            {
                //Close All except MainWindow, SerialLogPopupWindow, ConnectionWindow and DeveloperWindow
                if (!(w.GetType().Equals(typeof(MainWindow))
                    || w.GetType().Equals(typeof(SerialLogPopupWindow))
                    || w.GetType().Equals(typeof(ConnectionWindow))
                    || w.GetType().Equals(typeof(DeveloperWindow))))
                {
                    w.Close();
                }
            }
        }

        /// <summary>
        /// Closes all opened windows multi control windows and show connection window
        /// </summary>
        public void Helper_CloseAllWindowsAndShowConnectionWindow()
        {
            // Closes the same set of windows as the helper above. The main window is hidden rather
            // than closed, so it still exists and can be shown again later.
            foreach (Window w in Application.Current.Windows)
            {
                //Close all windows except Main, Debug and connection window which we'll handle seperately
                if (!(w.GetType().Equals(typeof(MainWindow))
                    || w.GetType().Equals(typeof(SerialLogPopupWindow))
                    || w.GetType().Equals(typeof(ConnectionWindow))
                    || w.GetType().Equals(typeof(DeveloperWindow))))
                {
                    w.Close();
                }

                //of all windows... only hide Main since it is the root of all... others pass through already closed
                if (w.GetType().Equals(typeof(MainWindow)))
                {
                    w.Hide();
                }
            }

            //Connection Window
            if (ConnectionSubWindow == null || !ConnectionSubWindow.IsLoaded)
            {
                // A ConnectionWindow is created only when none exists or the previous one is no
                // longer loaded. Owner and taskbar settings are applied only to a new window.
                ConnectionSubWindow = new ConnectionWindow();
                ConnectionSubWindow.Owner = Application.Current.MainWindow;
                ConnectionSubWindow.ShowInTaskbar = true;
            }

            // The COM port and network discovery lists are refilled on every call, for a new or
            // reused window, so they are current whenever the window reappears.
            ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
            ConnectionSubWindow.ConnectionWindow_Populate_comboBox_networkDiscovery();
            ConnectionSubWindow.Show();
            ConnectionSubWindow.Activate();
            // Ends by enabling all windows, so windows disabled earlier, for example by
            // Helper_SetAllWindowsToDisabled, are usable again. This includes the connection
            // window.
            Helper_SetAllWindowsToEnabled();
        }

        /// <summary>
        /// Helper Function to Close all windows except Info Windows
        /// </summary>
        private void Helper_CloseAllWindowsExceptInfoPopupWindow()
        {
            // Works like Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow but keeps
            // InfoPopupWindow in place of ConnectionWindow, so an open connection window is closed
            // here. Each closed window's type is written to the console first.
            foreach (Window w in Application.Current.Windows)
            {
                //Close All except MainWindow, SerialLogPopupWindow, InfoPopupWindow and DeveloperWindow
                if (!(w.GetType().Equals(typeof(MainWindow))
                    || w.GetType().Equals(typeof(SerialLogPopupWindow))
                    || w.GetType().Equals(typeof(InfoPopupWindow))
                    || w.GetType().Equals(typeof(DeveloperWindow))))
                {
                    Console.WriteLine("Closing " + w.GetType().ToString());
                    w.Close();
                }
            }
        }
        #endregion
        #endregion
    }

}
