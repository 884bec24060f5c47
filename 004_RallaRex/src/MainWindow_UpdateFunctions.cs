/*
 * Copies the stored settings of eight outputs from the repository getters into the main window's
 * controls, then shows the control panels of the one output chosen by MainWindow_activeOutput.
 * UpdateOutputs writes names, volume values and ranges, mute and invert states for every output,
 * whether or not it is muted. It then hides every per-output grid and makes visible only those of
 * the active output, picking the mono or stereo grid from the stored mode. It ends by calling the
 * five button-update methods. UpdateDeviceModel reads a two-character model code from the device
 * serial, sets ZONEMIXMODEL and the configured name, or goes back to the connection window in
 * offline mode when the code is not recognised, and in every case finishes by calling
 * UpdateActiveRepositoryMapper.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        /* This is a function that is called to update the output name.*/
        public void UpdateOutputs()
        {
            /*Update all text data in output names regardless if muted or not*/
            textbox_out1.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(0);
            // Each control numbered N reads repository index N-1, so textbox_out2 gets index 1 and
            // textbox_out8 gets index 7; nothing here checks the index range, so any change to the
            // number of outputs must keep this mapping.
            textbox_out2.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(1);
            textbox_out3.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(2);
            textbox_out4.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(3);
            textbox_out5.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(4);
            textbox_out6.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(5);
            textbox_out7.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(6);
            textbox_out8.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(7);

            // The eight redraw calls run only after all eight names have been written, so whatever
            // these methods draw comes after the new name text is already in place.
            RedrawButton_out1_name();
            RedrawButton_out2_name();
            RedrawButton_out3_name();
            RedrawButton_out4_name();
            RedrawButton_out5_name();
            RedrawButton_out6_name();
            RedrawButton_out7_name();
            RedrawButton_out8_name();

            /*Update all text data in output channel name regardless if muted or not*/
            textbox_zone_out1.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(0);
            textbox_zone_out2.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(1);
            textbox_zone_out3.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(2);
            textbox_zone_out4.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(3);
            textbox_zone_out5.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(4);
            textbox_zone_out6.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(5);
            textbox_zone_out7.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(6);
            textbox_zone_out8.Text = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_name(7);

            // As with the output buttons, the zone redraws run after all eight zone names are set.
            RedrawButton_zone_out1_name();
            RedrawButton_zone_out2_name();
            RedrawButton_zone_out3_name();
            RedrawButton_zone_out4_name();
            RedrawButton_zone_out5_name();
            RedrawButton_zone_out6_name();
            RedrawButton_zone_out7_name();
            RedrawButton_zone_out8_name();

            /*Volume Sliders*/
            /*Update Values*/
            slider_vol_out1.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(0);
            slider_vol_out2.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(1);
            slider_vol_out3.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(2);
            slider_vol_out4.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(3);
            slider_vol_out5.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(4);
            slider_vol_out6.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(5);
            slider_vol_out7.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(6);
            slider_vol_out8.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(7);

            /*Update Min Values*/
            slider_vol_out1.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(0);
            slider_vol_out2.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(1);
            slider_vol_out3.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(2);
            slider_vol_out4.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(3);
            slider_vol_out5.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(4);
            slider_vol_out6.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(5);
            slider_vol_out7.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(6);
            slider_vol_out8.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(7);

            /*Update Max Values*/
            slider_vol_out1.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(0);
            slider_vol_out2.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(1);
            slider_vol_out3.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(2);
            slider_vol_out4.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(3);
            slider_vol_out5.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(4);
            slider_vol_out6.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(5);
            slider_vol_out7.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(6);
            slider_vol_out8.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(7);

            /* Vol Control - Main Volume */
            UpDown_vol_out1.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(0);
            UpDown_vol_out2.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(1);
            UpDown_vol_out3.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(2);
            UpDown_vol_out4.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(3);
            UpDown_vol_out5.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(4);
            UpDown_vol_out6.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(5);
            UpDown_vol_out7.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(6);
            UpDown_vol_out8.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_vol(7);

            /*Volume Min For UpDown*/
            UpDown_vol_out1.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(0);
            UpDown_vol_out2.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(1);
            UpDown_vol_out3.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(2);
            UpDown_vol_out4.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(3);
            UpDown_vol_out5.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(4);
            UpDown_vol_out6.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(5);
            UpDown_vol_out7.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(6);
            UpDown_vol_out8.Minimum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(7);

            /*Volume Max For UpDown*/
            UpDown_vol_out1.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(0);
            UpDown_vol_out2.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(1);
            UpDown_vol_out3.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(2);
            UpDown_vol_out4.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(3);
            UpDown_vol_out5.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(4);
            UpDown_vol_out6.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(5);
            UpDown_vol_out7.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(6);
            UpDown_vol_out8.Maximum = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(7);

            /* Vol Control - Min Volume */
            UpDown_volmin_out1.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(0);
            UpDown_volmin_out2.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(1);
            UpDown_volmin_out3.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(2);
            UpDown_volmin_out4.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(3);
            UpDown_volmin_out5.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(4);
            UpDown_volmin_out6.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(5);
            UpDown_volmin_out7.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(6);
            UpDown_volmin_out8.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmin(7);

            /* Vol Control - Max Volume */
            UpDown_volmax_out1.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(0);
            UpDown_volmax_out2.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(1);
            UpDown_volmax_out3.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(2);
            UpDown_volmax_out4.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(3);
            UpDown_volmax_out5.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(4);
            UpDown_volmax_out6.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(5);
            UpDown_volmax_out7.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(6);
            UpDown_volmax_out8.Value = (double)RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_volmax(7);

            /* Button - Mute Updates */
            button_mute_out1.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(0);
            button_mute_out2.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(1);
            button_mute_out3.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(2);
            button_mute_out4.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(3);
            button_mute_out5.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(4);
            button_mute_out6.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(5);
            button_mute_out7.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(6);
            button_mute_out8.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_mute(7);

            /* Button - Invert Updates */
            button_invert_out1.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(0);
            button_invert_out2.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(1);
            button_invert_out3.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(2);
            button_invert_out4.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(3);
            button_invert_out5.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(4);
            button_invert_out6.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(5);
            button_invert_out7.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(6);
            button_invert_out8.IsChecked = RallaRex.Repository.RepoHandler_Get.RepoGet_active_outX_invert(7);

            /*UI Fix - Disable All Output Enable Grids To Hide Active Control Menus*/
            grid_Output1.Visibility = Visibility.Hidden;
            grid_Output2.Visibility = Visibility.Hidden;
            grid_Output3.Visibility = Visibility.Hidden;
            grid_Output4.Visibility = Visibility.Hidden;
            grid_Output5.Visibility = Visibility.Hidden;
            grid_Output6.Visibility = Visibility.Hidden;
            grid_Output7.Visibility = Visibility.Hidden;
            grid_Output8.Visibility = Visibility.Hidden;

            // The mono and stereo sub-grids of every output are hidden too, because the switch
            // makes only one of the pair visible, and only for the active output.
            grid_Output1_mono.Visibility = Visibility.Hidden;
            grid_Output1_stereo.Visibility = Visibility.Hidden;

            grid_Output2_mono.Visibility = Visibility.Hidden;
            grid_Output2_stereo.Visibility = Visibility.Hidden;

            grid_Output3_mono.Visibility = Visibility.Hidden;
            grid_Output3_stereo.Visibility = Visibility.Hidden;

            grid_Output4_mono.Visibility = Visibility.Hidden;
            grid_Output4_stereo.Visibility = Visibility.Hidden;

            grid_Output5_mono.Visibility = Visibility.Hidden;
            grid_Output5_stereo.Visibility = Visibility.Hidden;

            grid_Output6_mono.Visibility = Visibility.Hidden;
            grid_Output6_stereo.Visibility = Visibility.Hidden;

            grid_Output7_mono.Visibility = Visibility.Hidden;
            grid_Output7_stereo.Visibility = Visibility.Hidden;

            grid_Output8_mono.Visibility = Visibility.Hidden;
            grid_Output8_stereo.Visibility = Visibility.Hidden;

            /*Switch Through MainWindow_activeOutput case to determine which output is selected.*/
            switch (MainWindow_activeOutput)
            {
                // MainWindow_activeOutput counts from zero, so case 0 is the first output and its
                // header reads ZONE 1.
                case 0:
                    /*GroupBox_Row_2 Header*/
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 1";
                    /*Enable Grid for Output1.*/
                    grid_Output1.Visibility = Visibility.Visible;
                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(0);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // Only the exact string "m" counts as mono; any other value the getter
                    // returns, including an empty string, falls to the stereo branch.
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(0) == "m")
                    {
                        grid_Output1_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output1_stereo.Visibility = Visibility.Visible;

                        // The crossover grid was hidden just above and becomes visible only when
                        // the output is not mono and filter slot 4 is enabled; in mono mode it
                        // stays hidden whatever that filter state is.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(0, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }
                    // Each case sets the header, the output grid, the mode combo box and the mono
                    // or stereo grid for one index only, so the cases must be changed together.
                    break;

                // Case 1 repeats case 0 with index 1 everywhere: ZONE 2 in the header,
                // grid_Output2 and its sub-grids.
                case 1:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 2";

                    /*Enable Grid for Output2.*/
                    grid_Output2.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(1);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // Index 1 with mode "m" shows the mono grid; any other mode shows the stereo
                    // grid.
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(1) == "m")
                    {
                        grid_Output2_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output2_stereo.Visibility = Visibility.Visible;

                        // Filter slot 4 of index 1 decides whether the shared crossover grid is
                        // shown, and only in the stereo branch.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(1, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }

                    break;

                // Case 2 uses index 2 and shows ZONE 3.
                case 2:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 3";

                    /*Enable Grid for Output3.*/
                    grid_Output3.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(2);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // For index 2, any mode other than "m" goes to the stereo grid below.
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(2) == "m")
                    {
                        grid_Output3_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output3_stereo.Visibility = Visibility.Visible;

                        // The shared crossover grid is shown for index 2 only in stereo mode with
                        // filter slot 4 enabled.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(2, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }
                    break;

                // Case 3 uses index 3 and shows ZONE 4.
                case 3:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 4";

                    /*Enable Grid for Output4.*/
                    grid_Output4.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(3);

                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // For index 3, the mono grid is shown only on the exact mode "m".
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(3) == "m")
                    {
                        grid_Output4_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output4_stereo.Visibility = Visibility.Visible;

                        // The crossover check for index 3 uses the same filter slot 4 as the other
                        // cases.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(3, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }
                    break;

                // Case 4 uses index 4 and shows ZONE 5.
                case 4:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 5";

                    /*Enable Grid for Output5.*/
                    grid_Output5.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(4);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // For index 4, "m" selects mono and anything else selects stereo.
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(4) == "m")
                    {
                        grid_Output5_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output5_stereo.Visibility = Visibility.Visible;
                        // Both arguments are 4 here: the first is the output index and the second
                        // is the filter slot checked in every case.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(4, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }

                    break;

                // Case 5 uses index 5 and shows ZONE 6.
                case 5:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 6";

                    /*Enable Grid for Output6.*/
                    grid_Output6.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(5);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // For index 5, the mode string again decides between the mono and stereo grid.
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(5) == "m")
                    {
                        grid_Output6_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output6_stereo.Visibility = Visibility.Visible;
                        // Crossover visibility for index 5 follows filter slot 4, and only in
                        // stereo mode.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(5, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }

                    break;

                // Case 6 uses index 6 and shows ZONE 7.
                case 6:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 7";

                    /*Enable Grid for Output7.*/
                    grid_Output7.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(6);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // For index 6, the mono grid appears only on mode "m".
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(6) == "m")
                    {
                        grid_Output7_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output7_stereo.Visibility = Visibility.Visible;
                        // The shared crossover grid for index 6 follows the same rule as the other
                        // cases.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(6, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }
                    break;

                // Case 7 is the last output, index 7, shown as ZONE 8.
                case 7:
                    /*GroupBox_Row_2 Header */
                    this.groupBox_Row_2.Header = "Active Zone: ZONE 8";

                    /*Enable Grid for Output8.*/
                    grid_Output8.Visibility = Visibility.Visible;

                    /* Update Outputs - Output Configuration */
                    this.comboBox_outputX_mode.SelectedIndex = Get_outX_mode_index(7);
                    /* UI Fix - Hide crossover grid, later visible as needed */
                    this.grid_OutputX_config_crossover.Visibility = Visibility.Hidden;

                    // For index 7, any mode other than "m" shows the stereo grid.
                    if (Repository.RepoHandler_Get.RepoGet_active_outX_mode(7) == "m")
                    {
                        grid_Output8_mono.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grid_Output8_stereo.Visibility = Visibility.Visible;
                        // Filter slot 4 of index 7 controls the crossover grid in stereo mode.
                        if (Repository.RepoHandler_Get.RepoGet_active_outX_filterX_enable(7, 4) == true)
                        {
                            grid_OutputX_config_crossover.Visibility = Visibility.Visible;
                        }
                    }
                    break;

                // A value outside 0 to 7 leaves every output grid hidden and leaves the header,
                // the mode combo box and the crossover grid as they were; it is only reported on
                // the console.
                default:
                    System.Console.WriteLine("UpdateOutputs switch param not found. Param is = " + MainWindow_activeOutput.ToString());
                    break;
            }

            // These five updates run after the switch on every path, including the default case,
            // so the buttons are refreshed even when no output grid is shown.
            UpdateOutputFilterButton();
            UpdateOutputCompressorButton();
            UpdateOutputDelayButton();
            UpdateOutputCrossoverButton();
            UpdateOutputToneControlButton();
        }

        /* This is a function that is called to update the device model. */
        public void UpdateDeviceModel()
        {
            // Takes the two characters at positions 8 and 9 of the serial; a serial shorter than
            // ten characters makes Substring throw ArgumentOutOfRangeException, and a null serial
            // throws before any model is set. For example, a serial whose ninth and tenth
            // characters are EF gives "EF".
            string model = ActiveRepo.device_version.serial.Substring(8, 2);

            // The comparison is exact and case-sensitive, so "ef" or any other code falls through
            // to the unknown-model branch.
            if (model == "EF")
            {
                // The EF code selects the four-output model value and sets the stored device name
                // to match.
                ZONEMIXMODEL = Repository.RepoConfig.ZoneMixModelEnum.ZONEMIX4;
                // The name is written into the active repository's device configuration, not only
                // into the window, so later readers of that configuration see it.
                ActiveRepo.device_config.name = "Zonemix4";
            }
            else if (model == "EQ")
            {
                // The EQ code selects the eight-output model value.
                ZONEMIXMODEL = Repository.RepoConfig.ZoneMixModelEnum.ZONEMIX8;
                // As in the EF branch, the model value and the stored name are set together so the
                // two agree.
                ActiveRepo.device_config.name = "Zonemix8";
            }
            else
            {
                // For an unknown code, ZONEMIXMODEL and the device name are left as they were,
                // offline mode is set and the sub-functions are closed before the user is told
                // about the error.
                OfflineModeFlag = true;
                MainWindow_CloseSubFunctions();
                // The alert is raised before the main window is hidden, so the message appears
                // while the main window is still showing.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Device Model.", "Error", PromptAlertWindowButtonEnum.OK);
                // The main window is only hidden, not closed, so it can be shown again after a
                // later connection attempt.
                System.Windows.Application.Current.MainWindow.Hide();
                // The port list is filled again before the connection window is shown, so it lists
                // the ports as they are now.
                ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
                // The connection window is shown and then activated so that it takes the focus
                // from the hidden main window; after this branch the method still goes on to
                // update the repository mapper.
                ConnectionSubWindow.Show();
                ConnectionSubWindow.Activate();
            }
            /*Update Class Objects*/
            Repository.RepoManagement.UpdateActiveRepositoryMapper();
        }
    }
}
