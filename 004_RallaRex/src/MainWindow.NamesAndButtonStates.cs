/*
 * Keeps the main window's zone-output selection, name labels and feature-button indicators in step
 * with values read from and saved to the repository handlers. Selecting an output first resets all
 * eight zone buttons and textboxes to inactive styles and hides the eight input grids, then
 * activates the pair and grid for the chosen index and calls MainWindowRedraw. Name edits go
 * through RepoHandler_Save first and change the on-screen textboxes only when the save reports
 * success; otherwise an alert pops up. After a textbox gets new text, its matching Redraw method
 * shrinks the font and padding when the text wraps. The output Update...Button methods read flags
 * or gains for MainWindow_activeOutput, so they reflect whichever output UpdateActiveOutput last
 * stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.IO.Ports;
using DevComponents.WpfSchedule;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using RallaRex;
using System.Security;
using System.Net.NetworkInformation;
using OxyPlot;
using OxyPlot.Series;
using RallaRex.Repository;
using NLog;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        //Current page settings
        public int MainWindow_activeOutput = 0;


        /// <summary>
        /// Model selector. Only ZONEMIX4 shows the delay controls in UpdateActiveOutput.
        /// </summary>
        public Repository.RepoConfig.ZoneMixModelEnum ZONEMIXMODEL = Repository.RepoConfig.ZoneMixModelEnum.ZONEMIX4;

        //Update Output UI 1-8 buttons and active data for selected module on screen
        private void UpdateActiveOutput(int outputIndex)
        {
            // The index is stored before any restyling. The branches below match only 0 to 7,
            // which map to button_zone_out1 through button_zone_out8. Any other value leaves every
            // zone button inactive and every input grid hidden, but the field still keeps that
            // value, and the output Update...Button methods pass it to the repository as it is.
            MainWindow_activeOutput = outputIndex;       

            // Every zone button is reset to the inactive style first, so that only the one chosen
            // below ends up active. Without this reset, the previously selected button would keep
            // its active style next to the new one.
            button_zone_out1.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out2.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out3.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out4.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out5.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out6.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out7.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];
            button_zone_out8.Style = (Style)this.Resources["ButtonZoneInactiveStyle"];

            // The zone textboxes get the same reset as the buttons, so a button and its label
            // always change style together.
            textbox_zone_out1.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out2.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out3.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out4.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out5.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out6.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out7.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];
            textbox_zone_out8.Style = (Style)this.Resources["TextboxZoneInactiveStyle"];

            

            // The delay controls appear only on the ZONEMIX4 model. The branch for output 0
            // below may hide them again, so this check must run first.
            if (ZONEMIXMODEL == Repository.RepoConfig.ZoneMixModelEnum.ZONEMIX4)
            {
                button_delay.Visibility = Visibility.Visible;
                textBlock_delay.Visibility = Visibility.Visible;
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the controls' layout space, so the surrounding
                // layout does not shift between models.
                button_delay.Visibility = Visibility.Hidden;
                textBlock_delay.Visibility = Visibility.Hidden;
            }
            
            // All eight input grids are hidden here, and the matching branch shows exactly one of
            // them. For example, outputIndex 2 shows grid_Input13.
            grid_Input11.Visibility = Visibility.Hidden;
            grid_Input12.Visibility = Visibility.Hidden;
            grid_Input13.Visibility = Visibility.Hidden;
            grid_Input14.Visibility = Visibility.Hidden;
            grid_Input15.Visibility = Visibility.Hidden;
            grid_Input16.Visibility = Visibility.Hidden;
            grid_Input17.Visibility = Visibility.Hidden;
            grid_Input18.Visibility = Visibility.Hidden;

            // Each branch pairs output index n with the controls numbered n+1. For example, index
            // 3 activates button_zone_out4 and textbox_zone_out4 and shows grid_Input14, and on a
            // ZONEMIX4 the delay controls stay visible as set above.
            if (MainWindow_activeOutput == 0)
            {
                button_zone_out1.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out1.Style = (Style)this.Resources["TextboxZoneActiveStyle"]; 
                // For output 0 the delay controls are hidden even on the ZONEMIX4. This
                // overrides the model check above, so that check must stay before this branch.
                button_delay.Visibility = Visibility.Hidden;
                textBlock_delay.Visibility = Visibility.Hidden;
                // Output 0 is the only case where the delay controls are hidden whatever the
                // model, and it shows grid_Input11.
                grid_Input11.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 1)
            {
                // Index 1 activates the second button and textbox and shows grid_Input12. The
                // remaining branches follow the same n to n+1 pattern.
                button_zone_out2.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out2.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input12.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 2)
            {
                button_zone_out3.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out3.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input13.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 3)
            {
                button_zone_out4.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out4.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input14.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 4)
            {
                button_zone_out5.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out5.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input15.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 5)
            {
                button_zone_out6.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out6.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input16.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 6)
            {
                button_zone_out7.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out7.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input17.Visibility = Visibility.Visible;
            }
            else if (MainWindow_activeOutput == 7)
            {
                button_zone_out8.Style = (Style)this.Resources["ButtonZoneActiveStyle"];
                textbox_zone_out8.Style = (Style)this.Resources["TextboxZoneActiveStyle"];
                grid_Input18.Visibility = Visibility.Visible;
            }
                        
            // This runs only after the field, the styles and the visibilities are all set, so
            // anything it reads sees the new selection in full.
            MainWindowRedraw();
        }

        //User name change
        private void UpdateTextBox_device_name(int nameIndex, string name)
        {
            // The save comes first. If it fails, textBox_DeviceName keeps its old text, so the
            // screen never shows a name the repository rejected.
            if (RepoHandler_Save.RepoSave_device_config_name(name))
            {         
                textBox_DeviceName.Text = name;
                // This must come after the Text assignment, because the redraw sizes the font by
                // the line count of the text now in the box.
                RedrawTextBox_device_name();
            }
            else
            {
                // On failure the alert offers only an OK button, and nothing on screen changes.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update name.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        //User preset name change
        private void Update_device_preset_nameX(int nameIndex, string name)
        {
            // The preset name exists only in the repository here. The save result only decides
            // whether the failure alert is shown.
            if (RepoHandler_Save.RepoSave_device_preset_nameX(nameIndex, name))
            {
                
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update name.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        //User in X name change
        private void UpdateButton_inX_name(int nameIndex, string name)
        {
            // Same save-then-display order as the device name: the textbox and its redraw are
            // touched only after a successful save.
            if (RepoHandler_Save.RepoSave_active_inX_name(nameIndex, name))
            {
                // Indices 0 to 5 map to textbox_in1 through textbox_in6, and 10 to 17 map to
                // textbox_in11 through textbox_in18 (index plus one). For example, nameIndex 12
                // updates textbox_in13. Indices 6 to 9 and any other value fall to default: the
                // name is saved, but no textbox changes.
                switch (nameIndex)
                {
                    case 0:
                        textbox_in1.Text = name;
                        RedrawButton_in1_name();
                        break;
                    case 1:
                        textbox_in2.Text = name;
                        RedrawButton_in2_name();
                        break;
                    case 2:
                        textbox_in3.Text = name;
                        RedrawButton_in3_name();
                        break;
                    case 3:
                        textbox_in4.Text = name;
                        RedrawButton_in4_name();
                        break;
                    case 4:
                        textbox_in5.Text = name;
                        RedrawButton_in5_name();
                        break;
                    case 5:
                        textbox_in6.Text = name;
                        RedrawButton_in6_name();
                        break;                   
                    case 10:
                        textbox_in11.Text = name;
                        RedrawButton_in11_name();
                        break;
                    case 11:
                        textbox_in12.Text = name;
                        RedrawButton_in12_name();
                        break;
                    case 12:
                        textbox_in13.Text = name;
                        RedrawButton_in13_name();
                        break;
                    case 13:
                        textbox_in14.Text = name;
                        RedrawButton_in14_name();
                        break;
                    case 14:
                        textbox_in15.Text = name;
                        RedrawButton_in15_name();
                        break;
                    case 15:
                        textbox_in16.Text = name;
                        RedrawButton_in16_name();
                        break;
                    case 16:
                        textbox_in17.Text = name;
                        RedrawButton_in17_name();
                        break;
                    case 17:
                        textbox_in18.Text = name;
                        RedrawButton_in18_name();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update name.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        //User out Y name change
        private void UpdateButton_outX_name(int nameIndex, string name)
        {
            // Same save-then-display order as the input names. A failed save leaves both output
            // textboxes untouched.
            if (RepoHandler_Save.RepoSave_active_outX_name(nameIndex, name))
            {
                // Each output name is shown in two places: the output list (textbox_outN) and the
                // zone button label (textbox_zone_outN). Both are set and both are redrawn,
                // because the two kinds use different font steps (12/8 against 18/14/10). For
                // example, nameIndex 4 updates textbox_out5 and textbox_zone_out5. Indices outside
                // 0 to 7 are saved with no on-screen change.
                switch (nameIndex)
                {
                    case 0:
                        textbox_out1.Text = name;
                        textbox_zone_out1.Text = name;
                        RedrawButton_out1_name();
                        RedrawButton_zone_out1_name();
                        break;
                    case 1:
                        textbox_out2.Text = name;
                        textbox_zone_out2.Text = name;
                        RedrawButton_out2_name();
                        RedrawButton_zone_out2_name();
                        break;
                    case 2:
                        textbox_out3.Text = name;
                        textbox_zone_out3.Text = name;
                        RedrawButton_out3_name();
                        RedrawButton_zone_out3_name();
                        break;
                    case 3:
                        textbox_out4.Text = name;
                        textbox_zone_out4.Text = name;
                        RedrawButton_out4_name();
                        RedrawButton_zone_out4_name();
                        break;
                    case 4:
                        textbox_out5.Text = name;
                        textbox_zone_out5.Text = name;
                        RedrawButton_out5_name();
                        RedrawButton_zone_out5_name();
                        break;
                    case 5:
                        textbox_out6.Text = name;
                        textbox_zone_out6.Text = name;
                        RedrawButton_out6_name();
                        RedrawButton_zone_out6_name();
                        break;
                    case 6:
                        textbox_out7.Text = name;
                        textbox_zone_out7.Text = name;
                        RedrawButton_out7_name();
                        RedrawButton_zone_out7_name();
                        break;
                    case 7:
                        textbox_out8.Text = name;
                        textbox_zone_out8.Text = name;
                        RedrawButton_out8_name();
                        RedrawButton_zone_out8_name();
                        break;                 
                    default:
                        break;
                }
            }
            else
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update name.", "Error", PromptAlertWindowButtonEnum.OK);
            }
        }

        private int Get_outX_mode_index(int outputIndex)
        {
            // Starts at 0, so any unrecognised mode string also yields 0, the same as "m".
            int outXMode = 0;

            // Maps the stored mode string to a small index: "m" gives 0, and "s" gives 1 or 2
            // depending on the enable flag of filter slot 4 for that output.
            switch (RepoHandler_Get.RepoGet_active_outX_mode(outputIndex))
            {
                case "m":
                    outXMode = 0;
                    break;
                case "s":
                    // For "s" mode, filter slot 4 decides the result: enabled gives 1 and disabled
                    // gives 2.
                    if(RepoHandler_Get.RepoGet_active_outX_filterX_enable(outputIndex, 4))
                    {
                        outXMode = 1;

                    }
                    else
                    {
                        outXMode = 2;
                    }
                    break;
                default:
                    // The mode is fetched a second time only to put the unexpected value in the
                    // console message. The method still returns 0.
                    Console.WriteLine("Get_outX_mode_index switch param not found. Param was " + RepoHandler_Get.RepoGet_active_outX_mode(outputIndex));
                    break;
            }

            return outXMode;
        }

        private void RedrawTextBox_device_name()
        {
            // The font is reset to 16 on every call, so a name that got shorter returns to full
            // size. Only if the text wraps to more than one line does it drop to 12.
            textBox_DeviceName.FontSize = 16;

            if (textBox_DeviceName.LineCount > 1)
            {
                textBox_DeviceName.FontSize = 12;
            }
        }

        private void RedrawButton_in1_name()
        {
            // Every call starts from size 12 with no padding. A wrapped name drops to 8 with a
            // padding of -3 at top and bottom, which pulls the text toward the box edges to give
            // the extra lines room.
            textbox_in1.FontSize = 12;
            textbox_in1.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in1.LineCount > 1)
            {
                textbox_in1.FontSize = 8;
                textbox_in1.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in1_2_name()
        {
            // Same 12/8 rule with -3 vertical padding, applied to textbox_in1_2.
            textbox_in1_2.FontSize = 12;
            textbox_in1_2.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in1_2.LineCount > 1)
            {
                textbox_in1_2.FontSize = 8;
                textbox_in1_2.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in2_name()
        {
            // Same one-line/wrapped rule as textbox_in1, for the second input name.
            textbox_in2.FontSize = 12;
            textbox_in2.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in2.LineCount > 1)
            {
                textbox_in2.FontSize = 8;
                textbox_in2.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in3_name()
        {
            // Same rule for textbox_in3: 12 on one line, 8 with -3 vertical padding when wrapped.
            textbox_in3.FontSize = 12;
            textbox_in3.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in3.LineCount > 1)
            {
                textbox_in3.FontSize = 8;
                textbox_in3.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in4_name()
        {
            // Same rule for textbox_in4.
            textbox_in4.FontSize = 12;
            textbox_in4.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in4.LineCount > 1)
            {
                textbox_in4.FontSize = 8;
                textbox_in4.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in5_name()
        {
            // Same rule for textbox_in5.
            textbox_in5.FontSize = 12;
            textbox_in5.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in5.LineCount > 1)
            {
                textbox_in5.FontSize = 8;
                textbox_in5.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in6_name()
        {
            // Same rule for textbox_in6, the last of the 0 to 5 indices in UpdateButton_inX_name.
            textbox_in6.FontSize = 12;
            textbox_in6.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in6.LineCount > 1)
            {
                textbox_in6.FontSize = 8;
                textbox_in6.Padding = new Thickness(0, -3, 0, -3);
            }
        }


        private void RedrawButton_in11_name()
        {
            // The 11 to 18 textboxes use the same 12/8 rule. UpdateButton_inX_name reaches this
            // one with nameIndex 10.
            textbox_in11.FontSize = 12;
            textbox_in11.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in11.LineCount > 1)
            {
                textbox_in11.FontSize = 8;
                textbox_in11.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in12_name()
        {
            // Same rule for textbox_in12 (nameIndex 11).
            textbox_in12.FontSize = 12;
            textbox_in12.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in12.LineCount > 1)
            {
                textbox_in12.FontSize = 8;
                textbox_in12.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in13_name()
        {
            // Same rule for textbox_in13 (nameIndex 12).
            textbox_in13.FontSize = 12;
            textbox_in13.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in13.LineCount > 1)
            {
                textbox_in13.FontSize = 8;
                textbox_in13.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in14_name()
        {
            // Same rule for textbox_in14 (nameIndex 13).
            textbox_in14.FontSize = 12;
            textbox_in14.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in14.LineCount > 1)
            {
                textbox_in14.FontSize = 8;
                textbox_in14.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in15_name()
        {
            // Same rule for textbox_in15 (nameIndex 14).
            textbox_in15.FontSize = 12;
            textbox_in15.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in15.LineCount > 1)
            {
                textbox_in15.FontSize = 8;
                textbox_in15.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in16_name()
        {
            // Same rule for textbox_in16 (nameIndex 15).
            textbox_in16.FontSize = 12;
            textbox_in16.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in16.LineCount > 1)
            {
                textbox_in16.FontSize = 8;
                textbox_in16.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in17_name()
        {
            // Same rule for textbox_in17 (nameIndex 16).
            textbox_in17.FontSize = 12;
            textbox_in17.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in17.LineCount > 1)
            {
                textbox_in17.FontSize = 8;
                textbox_in17.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_in18_name()
        {
            // Same rule for textbox_in18 (nameIndex 17).
            textbox_in18.FontSize = 12;
            textbox_in18.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_in18.LineCount > 1)
            {
                textbox_in18.FontSize = 8;
                textbox_in18.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out1_name()
        {
            // Output list labels use the same two sizes as the inputs: 12 for one line, 8 with -3
            // vertical padding once wrapped. UpdateButton_outX_name calls this with nameIndex 0.
            textbox_out1.FontSize = 12;
            textbox_out1.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out1.LineCount > 1)
            {
                textbox_out1.FontSize = 8;
                textbox_out1.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out2_name()
        {
            // Same rule for textbox_out2 (nameIndex 1).
            textbox_out2.FontSize = 12;
            textbox_out2.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out2.LineCount > 1)
            {
                textbox_out2.FontSize = 8;
                textbox_out2.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out3_name()
        {
            // Same rule for textbox_out3 (nameIndex 2).
            textbox_out3.FontSize = 12;
            textbox_out3.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out3.LineCount > 1)
            {
                textbox_out3.FontSize = 8;
                textbox_out3.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out4_name()
        {
            // Same rule for textbox_out4 (nameIndex 3).
            textbox_out4.FontSize = 12;
            textbox_out4.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out4.LineCount > 1)
            {
                textbox_out4.FontSize = 8;
                textbox_out4.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out5_name()
        {
            // Same rule for textbox_out5 (nameIndex 4).
            textbox_out5.FontSize = 12;
            textbox_out5.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out5.LineCount > 1)
            {
                textbox_out5.FontSize = 8;
                textbox_out5.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out6_name()
        {
            // Same rule for textbox_out6 (nameIndex 5).
            textbox_out6.FontSize = 12;
            textbox_out6.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out6.LineCount > 1)
            {
                textbox_out6.FontSize = 8;
                textbox_out6.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out7_name()
        {
            // Same rule for textbox_out7 (nameIndex 6).
            textbox_out7.FontSize = 12;
            textbox_out7.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out7.LineCount > 1)
            {
                textbox_out7.FontSize = 8;
                textbox_out7.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_out8_name()
        {
            // Same rule for textbox_out8 (nameIndex 7).
            textbox_out8.FontSize = 12;
            textbox_out8.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_out8.LineCount > 1)
            {
                textbox_out8.FontSize = 8;
                textbox_out8.Padding = new Thickness(0, -3, 0, -3);
            }
        }


        private void RedrawButton_zone_out1_name()
        {
            // Zone labels have three steps instead of two. One line stays at 18 with no padding,
            // exactly two lines get 14, and three or more get 10, both with -3 vertical padding.
            // For example, a name wrapping to 3 lines skips 14 and goes straight to 10.
            textbox_zone_out1.FontSize = 18;
            textbox_zone_out1.Padding = new Thickness(0, 0, 0, 0);

            // The == 2 test must come before > 2. Swapping them to a plain > 1 check would make
            // three-line names use 14 instead of 10.
            if (textbox_zone_out1.LineCount == 2)
            {
                textbox_zone_out1.FontSize = 14;
                textbox_zone_out1.Padding = new Thickness(0, -3, 0, -3);
            }
            else if(textbox_zone_out1.LineCount > 2)
            {
                textbox_zone_out1.FontSize = 10;
                textbox_zone_out1.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out2_name()
        {
            // Same 18/14/10 rule for the second zone label.
            textbox_zone_out2.FontSize = 18;
            textbox_zone_out2.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out2.LineCount == 2)
            {
                textbox_zone_out2.FontSize = 14;
                textbox_zone_out2.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out2.LineCount > 2)
            {
                textbox_zone_out2.FontSize = 10;
                textbox_zone_out2.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out3_name()
        {
            // Same 18/14/10 rule for textbox_zone_out3.
            textbox_zone_out3.FontSize = 18;
            textbox_zone_out3.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out3.LineCount == 2)
            {
                textbox_zone_out3.FontSize = 14;
                textbox_zone_out3.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out3.LineCount > 2)
            {
                textbox_zone_out3.FontSize = 10;
                textbox_zone_out3.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out4_name()
        {
            // Same 18/14/10 rule for textbox_zone_out4.
            textbox_zone_out4.FontSize = 18;
            textbox_zone_out4.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out4.LineCount == 2)
            {
                textbox_zone_out4.FontSize = 14;
                textbox_zone_out4.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out4.LineCount > 2)
            {
                textbox_zone_out4.FontSize = 10;
                textbox_zone_out4.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out5_name()
        {
            // Same 18/14/10 rule for textbox_zone_out5.
            textbox_zone_out5.FontSize = 18;
            textbox_zone_out5.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out5.LineCount == 2)
            {
                textbox_zone_out5.FontSize = 14;
                textbox_zone_out5.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out5.LineCount > 2)
            {
                textbox_zone_out5.FontSize = 10;
                textbox_zone_out5.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out6_name()
        {
            // Same 18/14/10 rule for textbox_zone_out6.
            textbox_zone_out6.FontSize = 18;
            textbox_zone_out6.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out6.LineCount == 2)
            {
                textbox_zone_out6.FontSize = 14;
                textbox_zone_out6.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out6.LineCount > 2)
            {
                textbox_zone_out6.FontSize = 10;
                textbox_zone_out6.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out7_name()
        {
            // Same 18/14/10 rule for textbox_zone_out7.
            textbox_zone_out7.FontSize = 18;
            textbox_zone_out7.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out7.LineCount == 2)
            {
                textbox_zone_out7.FontSize = 14;
                textbox_zone_out7.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out7.LineCount > 2)
            {
                textbox_zone_out7.FontSize = 10;
                textbox_zone_out7.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        private void RedrawButton_zone_out8_name()
        {
            // Same 18/14/10 rule for textbox_zone_out8.
            textbox_zone_out8.FontSize = 18;
            textbox_zone_out8.Padding = new Thickness(0, 0, 0, 0);

            if (textbox_zone_out8.LineCount == 2)
            {
                textbox_zone_out8.FontSize = 14;
                textbox_zone_out8.Padding = new Thickness(0, -3, 0, -3);
            }
            else if (textbox_zone_out8.LineCount > 2)
            {
                textbox_zone_out8.FontSize = 10;
                textbox_zone_out8.Padding = new Thickness(0, -3, 0, -3);
            }
        }

        //Update the scheduler button to match schedule enabled or disabled
        public void UpdateSchedulerButton()
        {
            // BrushConverter turns a hex colour string into a Brush. The cast is needed because
            // ConvertFromString returns object.
            var bc = new BrushConverter();

            // The state shape's Fill follows the scheduler enable flag: the brush named
            // greenColour when enabled, redColour when disabled. The indicator changes only when
            // this method is called.
            if (RepoHandler_Get.RepoGet_device_scheduler_enable())
            {
                var greenColour = (Brush)bc.ConvertFromString("#FF539809");
                button_scheduler_state.Fill = greenColour;
            }
            else
            {
                var redColour = (Brush)bc.ConvertFromString("#FF0000");
                button_scheduler_state.Fill = redColour;
            }

        }

        //Update the input filter buttons to match enabled or disabled
        public void UpdateInputFiltersButton()
        {
            // Only the first two inputs (indices 0 and 1) are checked, each by its filter slot 0.
            // The state is carried in Tag as the string "Green" or "Transparent".
            if (RepoHandler_Get.RepoGet_active_inX_filterX_enable(0, 0)) { button_filter_in1.Tag = "Green"; } else { button_filter_in1.Tag = "Transparent"; }
            if (RepoHandler_Get.RepoGet_active_inX_filterX_enable(1, 0)) { button_filter_in2.Tag = "Green"; } else { button_filter_in2.Tag = "Transparent"; }
        }

        //Update the output filter button to match enabled or disabled
        public void UpdateOutputFilterButton()
        {
            // The filter button is lit when either filter slot 0 or slot 1 of the active output is
            // enabled. For example, slot 0 off and slot 1 on gives "Green".
            if (RepoHandler_Get.RepoGet_active_outX_filterX_enable(MainWindow_activeOutput, 0) || RepoHandler_Get.RepoGet_active_outX_filterX_enable(MainWindow_activeOutput, 1))
            {
                button_filter.Tag = "Green";
            }
            else
            {
                button_filter.Tag = "Transparent";
            }
        }

        //Update the output compressor button to match enabled or disabled
        public void UpdateOutputCompressorButton()
        {
            if (RepoHandler_Get.RepoGet_active_outX_compressor_enable(MainWindow_activeOutput)) { button_compressor.Tag = "Green"; } else { button_compressor.Tag = "Transparent"; }
        }

        //Update the output tonecontrol button to match enabled or disabled
        public void UpdateOutputToneControlButton()
        {
            // Tone control has no enable flag here. It counts as on when the gain of filter slot 2
            // or slot 3 is nonzero, in either direction. For example, gains 0 and -3 give "Green",
            // and both at 0 give "Transparent".
            if (RepoHandler_Get.RepoGet_active_outX_filterX_gain(MainWindow_activeOutput, 2) != 0 || RepoHandler_Get.RepoGet_active_outX_filterX_gain(MainWindow_activeOutput, 3) != 0) {
                button_tonecontrol.Tag = "Green";
            }
            else
            {
                button_tonecontrol.Tag = "Transparent";
            }
        }

        //Update the output delay button to match enabled or disabled
        public void UpdateOutputDelayButton()
        {
            // The Tag is set even when UpdateActiveOutput has hidden button_delay, so the button
            // shows the right state as soon as it becomes visible again.
            if (RepoHandler_Get.RepoGet_active_outX_delay_enable(MainWindow_activeOutput)) { button_delay.Tag = "Green"; } else { button_delay.Tag = "Transparent"; }
        }

        //Update the output crossover button
        public void UpdateOutputCrossoverButton()
        {
            // The crossover button is set to "Green" without reading the repository, so it shows
            // the same state for every output.
            button_crossover.Tag = "Green";
        }

        private void UpdateOutputStatus()
        {
            // The status box always receives the fixed text "OK". Nothing from the repository or
            // the device is read here.
            var state = "OK";

            textBox_status_outX.Text = state;
        }
    }
}
