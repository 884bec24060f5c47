/*
 * Builds the whole window content in code and stores each control in an internal field that the
 * rest of the class reads. InitializeComponent makes a six-row MainGrid and calls one Build method
 * for each filled row; each method creates WPF and toolkit controls and puts them into grid cells
 * through Place. Input and output channel strips come from BuildStrip, which hands its controls
 * back through out parameters so every strip fills its own set of fields, and tags its two limit
 * spinners with a channel index. Order matters: the style dictionary is merged before any combo
 * box looks up its item style, and a parent grid field must be assigned before a helper that reads
 * that field places children into it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using ToggleSwitch;
using Xceed.Wpf.Toolkit;

namespace RallaRex
{
    /// <summary>
    /// MainWindow is the root window of the ZONEMIX control program.
    /// It shows the device connection, zone selection, input and output strips, firmware update and save config.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Root content of the window: six equal star rows from NewGrid, one column. Each builder
        /// puts its section into one of these rows by index, and row 1 is left empty.
        /// </summary>
        internal Grid MainGrid;
        /// <summary>
        /// Eight equal columns laid over the banner background rectangle, both in MainGrid row 0.
        /// Each of the columns 0 to 7 holds one control.
        /// </summary>
        internal Grid grid_TopBanner;
        /// <summary>
        /// Shares cell 0,0 with textBox_DeviceName. The text box is added to Children later, so it
        /// is drawn above the rectangle.
        /// </summary>
        internal Rectangle rectangle_DeviceName;
        internal Label label_ControlAppVersion;
        internal TextBox textBox_DeviceName;
        /// <summary>
        /// Sits in banner column 2, between the version label and the connect button.
        /// </summary>
        internal TextBlock label_comport_status;
        /// <summary>
        /// The connect button gets no caption here. The other three get fixed captions when they
        /// are built.
        /// </summary>
        internal Button button_connect, button_Minimize, button_Restore, button_Exit;
        /// <summary>
        /// Placed in banner column 4, with no Source set when it is built.
        /// </summary>
        internal Image swish_png;

        /// <summary>
        /// The preset button has no click handler attached; NewButton only wires one when a handler
        /// is passed.
        /// </summary>
        internal Button button_global_preset;
        internal TextBox textbox_global_preset;
        /// <summary>
        /// Shows each item's Name property and uses the ComboBoxItemActionStyle resource for its
        /// items, like comboBox_outputX_mode.
        /// </summary>
        internal ComboBox comboBox_preset_action_global;

        /// <summary>
        /// Two rows by eight columns: zone buttons on top and their text boxes below. Column i
        /// holds zone i + 1.
        /// </summary>
        internal Grid ZoneSelectGrid;
        internal Button button_zone_out1, button_zone_out2, button_zone_out3, button_zone_out4,
            button_zone_out5, button_zone_out6, button_zone_out7, button_zone_out8;
        internal TextBox textbox_zone_out1, textbox_zone_out2, textbox_zone_out3, textbox_zone_out4,
            textbox_zone_out5, textbox_zone_out6, textbox_zone_out7, textbox_zone_out8;

        /// <summary>
        /// The two rows of the row-2 grid: the inputs group box above and the outputs group box
        /// below. These are kept as RowDefinition objects so their heights can be changed after
        /// building.
        /// </summary>
        internal RowDefinition grid_row_2_row1_width, grid_row_2_row2_width;
        internal GroupBox groupBox_Row_2;
        /// <summary>
        /// Columns 1 and 2 of the input group box's content, holding the main inputs and the source
        /// inputs. Column 0 is Auto-sized for the advanced-mode switch and is not kept.
        /// </summary>
        internal ColumnDefinition grid_row_2_col_2_width, grid_row_2_col_3_width;
        /// <summary>
        /// Placed in the Auto-sized first column, so that column takes the switch's own width.
        /// </summary>
        internal HorizontalToggleSwitch toggle_advancedMode;

        /// <summary>
        /// Fifteen columns, one per main input strip, in order In1, In2, In1_2, In3 to In6, then
        /// In11 to In18.
        /// </summary>
        internal Grid grid_MainInputs;
        /// <summary>
        /// These are columns 0 to 6 of grid_MainInputs. They hold the strips In1, In2, In1_2 and
        /// In3 to In6, in that order. The eight columns after them are not kept in fields.
        /// </summary>
        internal ColumnDefinition grid_Input_in1_width, grid_Input_in2_width, grid_Input_in3_width, grid_Input_in4_width,
            grid_Input_in5_width, grid_Input_in6_width, grid_Input_in7_width;

        /// <summary>
        /// Each strip grid is six rows by three columns, as BuildStrip makes it. The exception is
        /// grid_InputNoiseGen, a single column of four rows with no name button, label, meter or
        /// limits.
        /// </summary>
        internal Grid grid_Input1, grid_Input2, grid_Input1_2, grid_Input3, grid_Input4, grid_Input5, grid_Input6,
            grid_Input11, grid_Input12, grid_Input13, grid_Input14, grid_Input15, grid_Input16, grid_Input17, grid_Input18,
            grid_InputPaging, grid_InputTone, grid_InputMessage, grid_InputNoiseGen;
        /// <summary>
        /// Row 0 of each strip, spanning all three columns. No content or click handler is set on
        /// these buttons here.
        /// </summary>
        internal Button button_in1, button_in2, button_in1_2, button_in3, button_in4, button_in5, button_in6,
            button_in11, button_in12, button_in13, button_in14, button_in15, button_in16, button_in17, button_in18,
            button_inPaging, button_inTone, button_inMessage;
        /// <summary>
        /// Row 1 of each strip, spanning all three columns under the name button.
        /// </summary>
        internal TextBox textbox_in1, textbox_in2, textbox_in1_2, textbox_in3, textbox_in4, textbox_in5, textbox_in6,
            textbox_in11, textbox_in12, textbox_in13, textbox_in14, textbox_in15, textbox_in16, textbox_in17, textbox_in18,
            textbox_inPaging, textbox_inTone, textbox_inMessage;
        /// <summary>
        /// Each stereo/mono pair sits in the same cell, row 2 column 0 of its strip. As built both
        /// are visible, and the mono grid is drawn on top because it is added later.
        /// </summary>
        internal Grid grid_input3_stereo, grid_input3_mono, grid_input4_stereo, grid_input4_mono,
            grid_input5_stereo, grid_input5_mono, grid_input6_stereo, grid_input6_mono;
        /// <summary>
        /// Every bar comes from NewMeterBar, so each runs vertically over the same -70 to 12 range.
        /// </summary>
        internal ProgressBar progressBar_leveli_in1, progressBar_leveli_in2,
            progressBar_leveli_in1_2_left, progressBar_leveli_in1_2_right,
            progressBar_leveli_in3_left, progressBar_leveli_in3_right, progressBar_leveli_in3,
            progressBar_leveli_in4_left, progressBar_leveli_in4_right, progressBar_leveli_in4,
            progressBar_leveli_in5_left, progressBar_leveli_in5_right, progressBar_leveli_in5,
            progressBar_leveli_in6_left, progressBar_leveli_in6_right, progressBar_leveli_in6,
            progressBar_leveli_in11, progressBar_leveli_in12, progressBar_leveli_in13, progressBar_leveli_in14,
            progressBar_leveli_in15, progressBar_leveli_in16, progressBar_leveli_in17, progressBar_leveli_in18,
            progressBar_leveli_inPaging, progressBar_leveli_inTone, progressBar_leveli_inMessage;
        /// <summary>
        /// In each strip the slider sits in row 2, column 1, beside the meter column. The noise
        /// generator slider is in row 1 of its own grid.
        /// </summary>
        internal Slider slider_vol_mixoutXin1, slider_vol_mixoutXin2, slider_vol_mixoutXin1_2, slider_vol_mixoutXin3,
            slider_vol_mixoutXin4, slider_vol_mixoutXin5, slider_vol_mixoutXin6,
            slider_vol_mixoutXin11, slider_vol_mixoutXin12, slider_vol_mixoutXin13, slider_vol_mixoutXin14,
            slider_vol_mixoutXin15, slider_vol_mixoutXin16, slider_vol_mixoutXin17, slider_vol_mixoutXin18,
            slider_vol_mixoutXinPaging, slider_vol_mixoutXinTone, slider_vol_mixoutXinMessage, slider_vol_mixoutXinNoiseGen;
        /// <summary>
        /// Made through NewUpDown, so each spinner raises DoubleUpDown_Spinned when it is spun.
        /// </summary>
        internal DoubleUpDown UpDown_vol_mixoutXin1, UpDown_vol_mixoutXin2, UpDown_vol_mixoutXin1_2, UpDown_vol_mixoutXin3,
            UpDown_vol_mixoutXin4, UpDown_vol_mixoutXin5, UpDown_vol_mixoutXin6,
            UpDown_vol_mixoutXin11, UpDown_vol_mixoutXin12, UpDown_vol_mixoutXin13, UpDown_vol_mixoutXin14,
            UpDown_vol_mixoutXin15, UpDown_vol_mixoutXin16, UpDown_vol_mixoutXin17, UpDown_vol_mixoutXin18,
            UpDown_vol_mixoutXinPaging, UpDown_vol_mixoutXinTone, UpDown_vol_mixoutXinMessage, UpDown_vol_mixoutXinNoiseGen;
        /// <summary>
        /// Row 4, column 0 of each strip. For output strips the invert toggle sits in column 2 of
        /// the same row.
        /// </summary>
        internal ToggleButton button_mute_mixoutXin1, button_mute_mixoutXin2, button_mute_mixoutXin1_2, button_mute_mixoutXin3,
            button_mute_mixoutXin4, button_mute_mixoutXin5, button_mute_mixoutXin6,
            button_mute_mixoutXin11, button_mute_mixoutXin12, button_mute_mixoutXin13, button_mute_mixoutXin14,
            button_mute_mixoutXin15, button_mute_mixoutXin16, button_mute_mixoutXin17, button_mute_mixoutXin18,
            button_mute_mixoutXinPaging, button_mute_mixoutXinTone, button_mute_mixoutXinMessage, button_mute_mixoutXinNoiseGen;
        /// <summary>
        /// Row 5 of each strip, spanning all three columns. It holds the max spinner above the min
        /// spinner.
        /// </summary>
        internal Grid grid_Input1_advanceMode, grid_Input2_advanceMode, grid_Input1_2_advanceMode, grid_Input3_advanceMode,
            grid_Input4_advanceMode, grid_Input5_advanceMode, grid_Input6_advanceMode,
            grid_Input11_advanceMode, grid_Input12_advanceMode, grid_Input13_advanceMode, grid_Input14_advanceMode,
            grid_Input15_advanceMode, grid_Input16_advanceMode, grid_Input17_advanceMode, grid_Input18_advanceMode,
            grid_InputPaging_advanceMode, grid_InputTone_advanceMode, grid_InputMessage_advanceMode;
        /// <summary>
        /// The max spinner's Tag holds the strip's channel index. In1 and In1_2 both carry 0,
        /// Paging, Tone and Message carry 6 to 8, and In11 to In18 carry 10 to 17.
        /// </summary>
        internal DoubleUpDown UpDown_volmax_mixoutXin1, UpDown_volmax_mixoutXin2, UpDown_volmax_mixoutXin1_2, UpDown_volmax_mixoutXin3,
            UpDown_volmax_mixoutXin4, UpDown_volmax_mixoutXin5, UpDown_volmax_mixoutXin6,
            UpDown_volmax_mixoutXin11, UpDown_volmax_mixoutXin12, UpDown_volmax_mixoutXin13, UpDown_volmax_mixoutXin14,
            UpDown_volmax_mixoutXin15, UpDown_volmax_mixoutXin16, UpDown_volmax_mixoutXin17, UpDown_volmax_mixoutXin18,
            UpDown_volmax_mixoutXinPaging, UpDown_volmax_mixoutXinTone, UpDown_volmax_mixoutXinMessage;
        /// <summary>
        /// The min spinner carries the same Tag as its max spinner, so a Spinned handler can find
        /// the channel from either one.
        /// </summary>
        internal DoubleUpDown UpDown_volmin_mixoutXin1, UpDown_volmin_mixoutXin2, UpDown_volmin_mixoutXin1_2, UpDown_volmin_mixoutXin3,
            UpDown_volmin_mixoutXin4, UpDown_volmin_mixoutXin5, UpDown_volmin_mixoutXin6,
            UpDown_volmin_mixoutXin11, UpDown_volmin_mixoutXin12, UpDown_volmin_mixoutXin13, UpDown_volmin_mixoutXin14,
            UpDown_volmin_mixoutXin15, UpDown_volmin_mixoutXin16, UpDown_volmin_mixoutXin17, UpDown_volmin_mixoutXin18,
            UpDown_volmin_mixoutXinPaging, UpDown_volmin_mixoutXinTone, UpDown_volmin_mixoutXinMessage;
        /// <summary>
        /// Holds five fixed strings with none selected at first, because SelectedIndex is left at
        /// its default.
        /// </summary>
        internal ComboBox comboBox_inNoiseGen_selection;

        /// <summary>
        /// Despite its name, this grid holds the paging, tone, message and noise generator input
        /// strips. It sits in column 2 of the input group box's content.
        /// </summary>
        internal Grid grid_Outputs;
        /// <summary>
        /// Columns 0 to 3 of grid_Outputs, in the order paging, tone, message, noise generator.
        /// </summary>
        internal ColumnDefinition grid_Input_inPaging_width, grid_Input_inTone_width, grid_Input_inMessage_width, grid_Input_inNoiseGen_width;

        /// <summary>
        /// Row 1 of the row-2 grid, under the input group box.
        /// </summary>
        internal GroupBox groupBox_Output;
        /// <summary>
        /// One row with eight equal columns; output strip n sits in column n - 1 and has channel n
        /// - 1.
        /// </summary>
        internal Grid grid_Output;
        internal Grid grid_Output1, grid_Output2, grid_Output3, grid_Output4, grid_Output5, grid_Output6, grid_Output7, grid_Output8;
        internal Button button_out1, button_out2, button_out3, button_out4, button_out5, button_out6, button_out7, button_out8;
        internal TextBox textbox_out1, textbox_out2, textbox_out3, textbox_out4, textbox_out5, textbox_out6, textbox_out7, textbox_out8;
        /// <summary>
        /// Stereo mix meters in column 0 of each output strip. Each shares that cell with its
        /// grid_OutputN_in_mono counterpart.
        /// </summary>
        internal Grid grid_Output1_in_stereo, grid_Output2_in_stereo, grid_Output3_in_stereo, grid_Output4_in_stereo,
            grid_Output5_in_stereo, grid_Output6_in_stereo, grid_Output7_in_stereo, grid_Output8_in_stereo;
        internal Grid grid_Output1_in_mono, grid_Output2_in_mono, grid_Output3_in_mono, grid_Output4_in_mono,
            grid_Output5_in_mono, grid_Output6_in_mono, grid_Output7_in_mono, grid_Output8_in_mono;
        /// <summary>
        /// Stereo output meters in column 2 of each output strip, overlapping the matching
        /// grid_OutputN_mono.
        /// </summary>
        internal Grid grid_Output1_stereo, grid_Output2_stereo, grid_Output3_stereo, grid_Output4_stereo,
            grid_Output5_stereo, grid_Output6_stereo, grid_Output7_stereo, grid_Output8_stereo;
        internal Grid grid_Output1_mono, grid_Output2_mono, grid_Output3_mono, grid_Output4_mono,
            grid_Output5_mono, grid_Output6_mono, grid_Output7_mono, grid_Output8_mono;
        /// <summary>
        /// Mix meters sit to the left of the volume slider and output meters to its right. All of
        /// them use the -70 to 12 range.
        /// </summary>
        internal ProgressBar progressBar_levelo_mix1_left, progressBar_levelo_mix2_left, progressBar_levelo_mix3_left, progressBar_levelo_mix4_left,
            progressBar_levelo_mix5_left, progressBar_levelo_mix6_left, progressBar_levelo_mix7_left, progressBar_levelo_mix8_left;
        internal ProgressBar progressBar_levelo_mix1_right, progressBar_levelo_mix2_right, progressBar_levelo_mix3_right, progressBar_levelo_mix4_right,
            progressBar_levelo_mix5_right, progressBar_levelo_mix6_right, progressBar_levelo_mix7_right, progressBar_levelo_mix8_right;
        internal ProgressBar progressBar_levelo_mix1, progressBar_levelo_mix2, progressBar_levelo_mix3, progressBar_levelo_mix4,
            progressBar_levelo_mix5, progressBar_levelo_mix6, progressBar_levelo_mix7, progressBar_levelo_mix8;
        internal ProgressBar progressBar_levelo_out1_left, progressBar_levelo_out2_left, progressBar_levelo_out3_left, progressBar_levelo_out4_left,
            progressBar_levelo_out5_left, progressBar_levelo_out6_left, progressBar_levelo_out7_left, progressBar_levelo_out8_left;
        internal ProgressBar progressBar_levelo_out1_right, progressBar_levelo_out2_right, progressBar_levelo_out3_right, progressBar_levelo_out4_right,
            progressBar_levelo_out5_right, progressBar_levelo_out6_right, progressBar_levelo_out7_right, progressBar_levelo_out8_right;
        internal ProgressBar progressBar_levelo_out1, progressBar_levelo_out2, progressBar_levelo_out3, progressBar_levelo_out4,
            progressBar_levelo_out5, progressBar_levelo_out6, progressBar_levelo_out7, progressBar_levelo_out8;
        internal Slider slider_vol_out1, slider_vol_out2, slider_vol_out3, slider_vol_out4,
            slider_vol_out5, slider_vol_out6, slider_vol_out7, slider_vol_out8;
        internal DoubleUpDown UpDown_vol_out1, UpDown_vol_out2, UpDown_vol_out3, UpDown_vol_out4,
            UpDown_vol_out5, UpDown_vol_out6, UpDown_vol_out7, UpDown_vol_out8;
        internal ToggleButton button_mute_out1, button_mute_out2, button_mute_out3, button_mute_out4,
            button_mute_out5, button_mute_out6, button_mute_out7, button_mute_out8;
        /// <summary>
        /// Row 4, column 2 of each output strip, beside the mute toggle.
        /// </summary>
        internal ToggleButton button_invert_out1, button_invert_out2, button_invert_out3, button_invert_out4,
            button_invert_out5, button_invert_out6, button_invert_out7, button_invert_out8;
        internal Grid grid_Output1_advanceMode, grid_Output2_advanceMode, grid_Output3_advanceMode, grid_Output4_advanceMode,
            grid_Output5_advanceMode, grid_Output6_advanceMode, grid_Output7_advanceMode, grid_Output8_advanceMode;
        internal DoubleUpDown UpDown_volmax_out1, UpDown_volmax_out2, UpDown_volmax_out3, UpDown_volmax_out4,
            UpDown_volmax_out5, UpDown_volmax_out6, UpDown_volmax_out7, UpDown_volmax_out8;
        internal DoubleUpDown UpDown_volmin_out1, UpDown_volmin_out2, UpDown_volmin_out3, UpDown_volmin_out4,
            UpDown_volmin_out5, UpDown_volmin_out6, UpDown_volmin_out7, UpDown_volmin_out8;

        /// <summary>
        /// MainGrid row 4, with three equal columns: input settings, system, and the output
        /// configuration grid.
        /// </summary>
        internal Grid grid_Row_3;
        internal GroupBox groupBox_Control_col_1;
        internal ToggleButton button_filter_in1, button_filter_in2;
        internal HorizontalToggleSwitch toggle_in1_mode, toggle_in2_mode;
        internal TextBlock textBlock_phantom;
        internal HorizontalToggleSwitch toggle_in2_phantom, toggle_in1_phantom;
        internal TextBlock textBlock_pad;
        /// <summary>
        /// Tags 2 to 5 match the channel indexes given to the In3 to In6 strips. No content or
        /// click handler is set on these buttons here.
        /// </summary>
        internal Button button_pad_in3, button_pad_in4, button_pad_in5, button_pad_in6;
        /// <summary>
        /// A grid with no rows or columns, spanning the first two columns of the bottom row of the
        /// input settings.
        /// </summary>
        internal Grid grid_inputStereolink;
        internal ToggleButton button_stereolink;

        internal GroupBox groupBox_Control_col_2;
        internal Button button_priorityMode, button_scheduler;
        /// <summary>
        /// An empty Path used as the scheduler button's content. The button shows nothing until the
        /// Path gets Data.
        /// </summary>
        internal Path button_scheduler_state;
        internal Button button_masterOverride, button_network, button_dateTime, button_logicInputs,
            button_pagers, button_remotes, button_frontPanel;

        /// <summary>
        /// A plain four-row Grid, not a GroupBox, in column 2 of grid_Row_3.
        /// </summary>
        internal Grid groupBox_Control_col_3;
        /// <summary>
        /// Two rows by four columns: four toggles on top, with textBlock_delay under the delay
        /// toggle.
        /// </summary>
        internal Grid grid_OutputX_config_crossover;
        internal ToggleButton button_crossover, button_filter, button_tonecontrol, button_delay;
        internal TextBlock textBlock_delay;
        internal Grid grid_outputX_mode;
        internal ComboBox comboBox_outputX_mode;
        internal ToggleButton button_compressor;
        /// <summary>
        /// Row 3 of the output configuration grid, the last one.
        /// </summary>
        internal TextBox textBox_status_outX;

        internal Grid grid_BottomBanner;
        /// <summary>
        /// Nine buttons filling columns 0 to 8 of the bottom banner, each with a fixed caption and
        /// its own click handler.
        /// </summary>
        internal Button button_Manual, button_Website, button_About, button_Developer, button_UpdateFirmware,
            button_SaveConfig, button_LoadConfig, button_Admin, button_RestoreDefaults;

        /// <summary>
        /// Closing is hooked before any content is built. MainGrid has six rows, as
        /// MainWindowRedraw sizes them: top banner, an empty spacer, preset and zone selection,
        /// channel strips, control groups, and bottom banner. Each Build method fills one of them.
        /// </summary>
        private void InitializeComponent()
        {
            Closing += MainWindow_Closing;
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new System.Uri("/RallaRex;component/src/MainWindowStyles.xaml", System.UriKind.Relative) });

            MainGrid = NewGrid(6, 1);
            Content = MainGrid;

            BuildTopBanner();
            BuildZoneSelect();
            BuildRow2();
            BuildRow3();
            BuildBottomBanner();
        }

        /// <summary>
        /// Fills MainGrid row 0. A background rectangle and the eight-column banner grid share that
        /// cell, and both get TopBanner_MouseDown. In WPF a Grid with no background is hit-tested
        /// only where it has children, so a click on an empty banner area reaches the rectangle,
        /// and a click on a banner child bubbles up to grid_TopBanner.
        /// </summary>
        private void BuildTopBanner()
        {
            // Added before grid_TopBanner, so it is drawn underneath the banner grid.
            var bannerBackground = Place(MainGrid, new Rectangle(), 0, 0);
            bannerBackground.MouseLeftButtonDown += TopBanner_MouseDown;

            // Its eight default star columns split the banner width equally.
            grid_TopBanner = Place(MainGrid, NewGrid(1, 8), 0, 0);
            grid_TopBanner.MouseLeftButtonDown += TopBanner_MouseDown;

            // Added first so the device-name text box placed next into the same cell covers it.
            rectangle_DeviceName = Place(grid_TopBanner, new Rectangle(), 0, 0);
            label_ControlAppVersion = Place(grid_TopBanner, new Label(), 0, 1);
            textBox_DeviceName = Place(grid_TopBanner, new TextBox(), 0, 0);
            label_comport_status = Place(grid_TopBanner, new TextBlock(), 0, 2);
            // The connect button has a handler but no caption; its Content is left to other code.
            button_connect = NewButton(grid_TopBanner, 0, 3, Button_Connect_Click);
            (button_Minimize = NewButton(grid_TopBanner, 0, 5, Button_Minimize_Click)).Content = "Minimise";
            (button_Restore = NewButton(grid_TopBanner, 0, 6, Button_Restore_Click)).Content = "Restore";
            (button_Exit = NewButton(grid_TopBanner, 0, 7, Button_Exit_Click)).Content = "Exit";
            // The image goes into column 4, between the connect button and the window buttons.
            swish_png = Place(grid_TopBanner, new Image(), 0, 4);
        }

        /// <summary>
        /// Fills MainGrid row 2 with a four-column row: the preset button, preset text, action
        /// combo box and the zone grid.
        /// </summary>
        private void BuildZoneSelect()
        {
            var presetRow = Place(MainGrid, NewGrid(1, 4), 2, 0);
            (button_global_preset = NewButton(presetRow, 0, 0)).Content = "Global preset";
            textbox_global_preset = Place(presetRow, new TextBox(), 0, 1);
            // The Resources indexer also searches merged dictionaries, so this lookup depends on
            // the style dictionary that InitializeComponent merges before any builder runs. A
            // missing key would give a null Style rather than an exception.
            comboBox_preset_action_global = Place(presetRow, new ComboBox { DisplayMemberPath = "Name", ItemContainerStyle = (Style)Resources["ComboBoxItemActionStyle"] }, 0, 2);

            // Must be assigned before the BuildZoneButton calls, because BuildZoneButton reads
            // this field rather than taking the grid as a parameter.
            ZoneSelectGrid = Place(presetRow, NewGrid(2, 8), 0, 3);
            // Column indexes 0 to 7 become the captions "Zone 1" to "Zone 8".
            BuildZoneButton(0, out button_zone_out1, out textbox_zone_out1);
            BuildZoneButton(1, out button_zone_out2, out textbox_zone_out2);
            BuildZoneButton(2, out button_zone_out3, out textbox_zone_out3);
            BuildZoneButton(3, out button_zone_out4, out textbox_zone_out4);
            BuildZoneButton(4, out button_zone_out5, out textbox_zone_out5);
            BuildZoneButton(5, out button_zone_out6, out textbox_zone_out6);
            BuildZoneButton(6, out button_zone_out7, out textbox_zone_out7);
            BuildZoneButton(7, out button_zone_out8, out textbox_zone_out8);
        }

        /// <summary>
        /// Puts the button in row 0 and its text box in row 1 of the same column. The zone number
        /// is column + 1, so column 3 gets "Zone 4".
        /// </summary>
        private void BuildZoneButton(int column, out Button button, out TextBox label)
        {
            (button = NewButton(ZoneSelectGrid, 0, column)).Content = "Zone " + (column + 1);
            // Zone buttons get no click handler here, because NewButton is called without one.
            label = Place(ZoneSelectGrid, new TextBox(), 1, column);
        }

        /// <summary>
        /// Fills MainGrid row 3 with a two-row grid. The top row is a group box with three columns
        /// (an Auto-sized advanced switch, the main input strips, and the source input strips), and
        /// the bottom row holds the output strips.
        /// </summary>
        private void BuildRow2()
        {
            var row2 = new Grid();
            // Built with AddRow rather than NewGrid so that the two RowDefinition objects can be
            // kept in fields.
            grid_row_2_row1_width = AddRow(row2);
            grid_row_2_row2_width = AddRow(row2);
            Place(MainGrid, row2, 3, 0);

            groupBox_Row_2 = Place(row2, new GroupBox(), 0, 0);
            var row2Content = new Grid();
            // The first column is Auto-sized for the switch. The two star columns after it split
            // the remaining width equally by default.
            row2Content.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid_row_2_col_2_width = AddColumn(row2Content);
            grid_row_2_col_3_width = AddColumn(row2Content);
            groupBox_Row_2.Content = row2Content;

            toggle_advancedMode = Place(row2Content, new HorizontalToggleSwitch(), 0, 0);

            // Both input builders take the content grid as their parent and put their grids into
            // columns 1 and 2.
            BuildMainInputs(row2Content);
            BuildSourceInputs(row2Content);
            // Outputs go into the outer row-2 grid, not the group box content, so they land in row
            // 1, below the input group box.
            BuildOutputs(row2);
        }

        /// <summary>
        /// Makes a fifteen-column grid and places one strip per column. Column index and channel
        /// index differ after In1: In1_2 reuses channel 0, In3 to In6 use 2 to 5, and In11 to In18
        /// use 10 to 17. Each strip gets a single meter, a stereo pair, or both a stereo pair and a
        /// mono meter, depending on the input.
        /// </summary>
        private void BuildMainInputs(Grid parent)
        {
            grid_MainInputs = Place(parent, new Grid(), 0, 1);
            grid_Input_in1_width = AddColumn(grid_MainInputs);
            grid_Input_in2_width = AddColumn(grid_MainInputs);
            grid_Input_in3_width = AddColumn(grid_MainInputs);
            grid_Input_in4_width = AddColumn(grid_MainInputs);
            grid_Input_in5_width = AddColumn(grid_MainInputs);
            grid_Input_in6_width = AddColumn(grid_MainInputs);
            grid_Input_in7_width = AddColumn(grid_MainInputs);
            // Adds columns 7 to 14 for In11 to In18. These ColumnDefinitions are not stored.
            for (int i = 0; i < 8; i++)
            {
                AddColumn(grid_MainInputs);
            }

            BuildStrip(grid_MainInputs, 0, 0, out grid_Input1, out button_in1, out textbox_in1, out slider_vol_mixoutXin1,
                out UpDown_vol_mixoutXin1, out button_mute_mixoutXin1, out grid_Input1_advanceMode,
                out UpDown_volmax_mixoutXin1, out UpDown_volmin_mixoutXin1);
            // A mono strip puts its one bar straight into row 2, column 0 of the strip, with no
            // wrapper grid.
            progressBar_leveli_in1 = Place(grid_Input1, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 1, 1, out grid_Input2, out button_in2, out textbox_in2, out slider_vol_mixoutXin2,
                out UpDown_vol_mixoutXin2, out button_mute_mixoutXin2, out grid_Input2_advanceMode,
                out UpDown_volmax_mixoutXin2, out UpDown_volmin_mixoutXin2);
            progressBar_leveli_in2 = Place(grid_Input2, NewMeterBar(), 2, 0);

            // Column 2, but channel 0 like In1, so its limit spinners carry the same Tag as In1's.
            BuildStrip(grid_MainInputs, 2, 0, out grid_Input1_2, out button_in1_2, out textbox_in1_2, out slider_vol_mixoutXin1_2,
                out UpDown_vol_mixoutXin1_2, out button_mute_mixoutXin1_2, out grid_Input1_2_advanceMode,
                out UpDown_volmax_mixoutXin1_2, out UpDown_volmin_mixoutXin1_2);
            // Only a stereo pair for this strip; the returned wrapper grid is not kept.
            NewStereoMeters(grid_Input1_2, 0, out progressBar_leveli_in1_2_left, out progressBar_leveli_in1_2_right);

            BuildStrip(grid_MainInputs, 3, 2, out grid_Input3, out button_in3, out textbox_in3, out slider_vol_mixoutXin3,
                out UpDown_vol_mixoutXin3, out button_mute_mixoutXin3, out grid_Input3_advanceMode,
                out UpDown_volmax_mixoutXin3, out UpDown_volmin_mixoutXin3);
            // Both the stereo wrapper and the mono wrapper are kept for In3 to In6, and they sit
            // in the same cell.
            grid_input3_stereo = NewStereoMeters(grid_Input3, 0, out progressBar_leveli_in3_left, out progressBar_leveli_in3_right);
            grid_input3_mono = NewMonoMeter(grid_Input3, 0, out progressBar_leveli_in3);

            BuildStrip(grid_MainInputs, 4, 3, out grid_Input4, out button_in4, out textbox_in4, out slider_vol_mixoutXin4,
                out UpDown_vol_mixoutXin4, out button_mute_mixoutXin4, out grid_Input4_advanceMode,
                out UpDown_volmax_mixoutXin4, out UpDown_volmin_mixoutXin4);
            grid_input4_stereo = NewStereoMeters(grid_Input4, 0, out progressBar_leveli_in4_left, out progressBar_leveli_in4_right);
            grid_input4_mono = NewMonoMeter(grid_Input4, 0, out progressBar_leveli_in4);

            BuildStrip(grid_MainInputs, 5, 4, out grid_Input5, out button_in5, out textbox_in5, out slider_vol_mixoutXin5,
                out UpDown_vol_mixoutXin5, out button_mute_mixoutXin5, out grid_Input5_advanceMode,
                out UpDown_volmax_mixoutXin5, out UpDown_volmin_mixoutXin5);
            grid_input5_stereo = NewStereoMeters(grid_Input5, 0, out progressBar_leveli_in5_left, out progressBar_leveli_in5_right);
            grid_input5_mono = NewMonoMeter(grid_Input5, 0, out progressBar_leveli_in5);

            BuildStrip(grid_MainInputs, 6, 5, out grid_Input6, out button_in6, out textbox_in6, out slider_vol_mixoutXin6,
                out UpDown_vol_mixoutXin6, out button_mute_mixoutXin6, out grid_Input6_advanceMode,
                out UpDown_volmax_mixoutXin6, out UpDown_volmin_mixoutXin6);
            grid_input6_stereo = NewStereoMeters(grid_Input6, 0, out progressBar_leveli_in6_left, out progressBar_leveli_in6_right);
            grid_input6_mono = NewMonoMeter(grid_Input6, 0, out progressBar_leveli_in6);

            // Column 7 holds channel 10; from here each column c holds channel c + 3, up to column
            // 14 and channel 17.
            BuildStrip(grid_MainInputs, 7, 10, out grid_Input11, out button_in11, out textbox_in11, out slider_vol_mixoutXin11,
                out UpDown_vol_mixoutXin11, out button_mute_mixoutXin11, out grid_Input11_advanceMode,
                out UpDown_volmax_mixoutXin11, out UpDown_volmin_mixoutXin11);
            progressBar_leveli_in11 = Place(grid_Input11, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 8, 11, out grid_Input12, out button_in12, out textbox_in12, out slider_vol_mixoutXin12,
                out UpDown_vol_mixoutXin12, out button_mute_mixoutXin12, out grid_Input12_advanceMode,
                out UpDown_volmax_mixoutXin12, out UpDown_volmin_mixoutXin12);
            progressBar_leveli_in12 = Place(grid_Input12, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 9, 12, out grid_Input13, out button_in13, out textbox_in13, out slider_vol_mixoutXin13,
                out UpDown_vol_mixoutXin13, out button_mute_mixoutXin13, out grid_Input13_advanceMode,
                out UpDown_volmax_mixoutXin13, out UpDown_volmin_mixoutXin13);
            progressBar_leveli_in13 = Place(grid_Input13, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 10, 13, out grid_Input14, out button_in14, out textbox_in14, out slider_vol_mixoutXin14,
                out UpDown_vol_mixoutXin14, out button_mute_mixoutXin14, out grid_Input14_advanceMode,
                out UpDown_volmax_mixoutXin14, out UpDown_volmin_mixoutXin14);
            progressBar_leveli_in14 = Place(grid_Input14, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 11, 14, out grid_Input15, out button_in15, out textbox_in15, out slider_vol_mixoutXin15,
                out UpDown_vol_mixoutXin15, out button_mute_mixoutXin15, out grid_Input15_advanceMode,
                out UpDown_volmax_mixoutXin15, out UpDown_volmin_mixoutXin15);
            progressBar_leveli_in15 = Place(grid_Input15, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 12, 15, out grid_Input16, out button_in16, out textbox_in16, out slider_vol_mixoutXin16,
                out UpDown_vol_mixoutXin16, out button_mute_mixoutXin16, out grid_Input16_advanceMode,
                out UpDown_volmax_mixoutXin16, out UpDown_volmin_mixoutXin16);
            progressBar_leveli_in16 = Place(grid_Input16, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 13, 16, out grid_Input17, out button_in17, out textbox_in17, out slider_vol_mixoutXin17,
                out UpDown_vol_mixoutXin17, out button_mute_mixoutXin17, out grid_Input17_advanceMode,
                out UpDown_volmax_mixoutXin17, out UpDown_volmin_mixoutXin17);
            progressBar_leveli_in17 = Place(grid_Input17, NewMeterBar(), 2, 0);

            BuildStrip(grid_MainInputs, 14, 17, out grid_Input18, out button_in18, out textbox_in18, out slider_vol_mixoutXin18,
                out UpDown_vol_mixoutXin18, out button_mute_mixoutXin18, out grid_Input18_advanceMode,
                out UpDown_volmax_mixoutXin18, out UpDown_volmin_mixoutXin18);
            progressBar_leveli_in18 = Place(grid_Input18, NewMeterBar(), 2, 0);
        }

        /// <summary>
        /// Puts the paging, tone and message strips, with channels 6 to 8, into columns 0 to 2 of
        /// grid_Outputs. Column 3 gets a smaller noise generator grid that has no meter or limit
        /// spinners.
        /// </summary>
        private void BuildSourceInputs(Grid parent)
        {
            grid_Outputs = Place(parent, new Grid(), 0, 2);
            grid_Input_inPaging_width = AddColumn(grid_Outputs);
            grid_Input_inTone_width = AddColumn(grid_Outputs);
            grid_Input_inMessage_width = AddColumn(grid_Outputs);
            grid_Input_inNoiseGen_width = AddColumn(grid_Outputs);

            BuildStrip(grid_Outputs, 0, 6, out grid_InputPaging, out button_inPaging, out textbox_inPaging, out slider_vol_mixoutXinPaging,
                out UpDown_vol_mixoutXinPaging, out button_mute_mixoutXinPaging, out grid_InputPaging_advanceMode,
                out UpDown_volmax_mixoutXinPaging, out UpDown_volmin_mixoutXinPaging);
            progressBar_leveli_inPaging = Place(grid_InputPaging, NewMeterBar(), 2, 0);

            BuildStrip(grid_Outputs, 1, 7, out grid_InputTone, out button_inTone, out textbox_inTone, out slider_vol_mixoutXinTone,
                out UpDown_vol_mixoutXinTone, out button_mute_mixoutXinTone, out grid_InputTone_advanceMode,
                out UpDown_volmax_mixoutXinTone, out UpDown_volmin_mixoutXinTone);
            progressBar_leveli_inTone = Place(grid_InputTone, NewMeterBar(), 2, 0);

            BuildStrip(grid_Outputs, 2, 8, out grid_InputMessage, out button_inMessage, out textbox_inMessage, out slider_vol_mixoutXinMessage,
                out UpDown_vol_mixoutXinMessage, out button_mute_mixoutXinMessage, out grid_InputMessage_advanceMode,
                out UpDown_volmax_mixoutXinMessage, out UpDown_volmin_mixoutXinMessage);
            progressBar_leveli_inMessage = Place(grid_InputMessage, NewMeterBar(), 2, 0);

            // Four rows, one column: selection combo, slider, volume spinner and mute, one per
            // row.
            grid_InputNoiseGen = Place(grid_Outputs, NewGrid(4, 1), 0, 3);
            // Items are plain strings, so no DisplayMemberPath is needed, unlike the action combo
            // boxes.
            comboBox_inNoiseGen_selection = Place(grid_InputNoiseGen, new ComboBox { ItemsSource = new[] { "Noise", "Tone 500 Hz", "Tone 1000 Hz", "Tone 5000 Hz", "Tone 10000 Hz" } }, 0, 0);
            slider_vol_mixoutXinNoiseGen = Place(grid_InputNoiseGen, new Slider { Orientation = Orientation.Vertical }, 1, 0);
            // Made through NewUpDown, so it also raises DoubleUpDown_Spinned. It is the only
            // spinner here with no matching limit spinners.
            UpDown_vol_mixoutXinNoiseGen = NewUpDown(grid_InputNoiseGen, 2, 0);
            button_mute_mixoutXinNoiseGen = Place(grid_InputNoiseGen, new ToggleButton { Content = "Mute" }, 3, 0);
        }

        /// <summary>
        /// Puts eight output strips into a one-row, eight-column grid inside a group box in the
        /// second row of the row-2 grid. Column n - 1 holds output n with channel n - 1.
        /// BuildOutputMeters adds the meters and the invert toggle to each strip after BuildStrip
        /// has created it.
        /// </summary>
        private void BuildOutputs(Grid parent)
        {
            groupBox_Output = Place(parent, new GroupBox { Header = "Outputs" }, 1, 0);
            grid_Output = NewGrid(1, 8);
            groupBox_Output.Content = grid_Output;

            // The strip must exist before BuildOutputMeters runs, because the meters are placed
            // into the strip grid returned here.
            BuildStrip(grid_Output, 0, 0, out grid_Output1, out button_out1, out textbox_out1, out slider_vol_out1, out UpDown_vol_out1,
                out button_mute_out1, out grid_Output1_advanceMode, out UpDown_volmax_out1, out UpDown_volmin_out1);
            BuildOutputMeters(grid_Output1, out grid_Output1_in_stereo, out progressBar_levelo_mix1_left, out progressBar_levelo_mix1_right,
                out grid_Output1_in_mono, out progressBar_levelo_mix1, out grid_Output1_stereo, out progressBar_levelo_out1_left,
                out progressBar_levelo_out1_right, out grid_Output1_mono, out progressBar_levelo_out1, out button_invert_out1);

            BuildStrip(grid_Output, 1, 1, out grid_Output2, out button_out2, out textbox_out2, out slider_vol_out2, out UpDown_vol_out2,
                out button_mute_out2, out grid_Output2_advanceMode, out UpDown_volmax_out2, out UpDown_volmin_out2);
            BuildOutputMeters(grid_Output2, out grid_Output2_in_stereo, out progressBar_levelo_mix2_left, out progressBar_levelo_mix2_right,
                out grid_Output2_in_mono, out progressBar_levelo_mix2, out grid_Output2_stereo, out progressBar_levelo_out2_left,
                out progressBar_levelo_out2_right, out grid_Output2_mono, out progressBar_levelo_out2, out button_invert_out2);

            BuildStrip(grid_Output, 2, 2, out grid_Output3, out button_out3, out textbox_out3, out slider_vol_out3, out UpDown_vol_out3,
                out button_mute_out3, out grid_Output3_advanceMode, out UpDown_volmax_out3, out UpDown_volmin_out3);
            BuildOutputMeters(grid_Output3, out grid_Output3_in_stereo, out progressBar_levelo_mix3_left, out progressBar_levelo_mix3_right,
                out grid_Output3_in_mono, out progressBar_levelo_mix3, out grid_Output3_stereo, out progressBar_levelo_out3_left,
                out progressBar_levelo_out3_right, out grid_Output3_mono, out progressBar_levelo_out3, out button_invert_out3);

            BuildStrip(grid_Output, 3, 3, out grid_Output4, out button_out4, out textbox_out4, out slider_vol_out4, out UpDown_vol_out4,
                out button_mute_out4, out grid_Output4_advanceMode, out UpDown_volmax_out4, out UpDown_volmin_out4);
            BuildOutputMeters(grid_Output4, out grid_Output4_in_stereo, out progressBar_levelo_mix4_left, out progressBar_levelo_mix4_right,
                out grid_Output4_in_mono, out progressBar_levelo_mix4, out grid_Output4_stereo, out progressBar_levelo_out4_left,
                out progressBar_levelo_out4_right, out grid_Output4_mono, out progressBar_levelo_out4, out button_invert_out4);

            BuildStrip(grid_Output, 4, 4, out grid_Output5, out button_out5, out textbox_out5, out slider_vol_out5, out UpDown_vol_out5,
                out button_mute_out5, out grid_Output5_advanceMode, out UpDown_volmax_out5, out UpDown_volmin_out5);
            BuildOutputMeters(grid_Output5, out grid_Output5_in_stereo, out progressBar_levelo_mix5_left, out progressBar_levelo_mix5_right,
                out grid_Output5_in_mono, out progressBar_levelo_mix5, out grid_Output5_stereo, out progressBar_levelo_out5_left,
                out progressBar_levelo_out5_right, out grid_Output5_mono, out progressBar_levelo_out5, out button_invert_out5);

            BuildStrip(grid_Output, 5, 5, out grid_Output6, out button_out6, out textbox_out6, out slider_vol_out6, out UpDown_vol_out6,
                out button_mute_out6, out grid_Output6_advanceMode, out UpDown_volmax_out6, out UpDown_volmin_out6);
            BuildOutputMeters(grid_Output6, out grid_Output6_in_stereo, out progressBar_levelo_mix6_left, out progressBar_levelo_mix6_right,
                out grid_Output6_in_mono, out progressBar_levelo_mix6, out grid_Output6_stereo, out progressBar_levelo_out6_left,
                out progressBar_levelo_out6_right, out grid_Output6_mono, out progressBar_levelo_out6, out button_invert_out6);

            BuildStrip(grid_Output, 6, 6, out grid_Output7, out button_out7, out textbox_out7, out slider_vol_out7, out UpDown_vol_out7,
                out button_mute_out7, out grid_Output7_advanceMode, out UpDown_volmax_out7, out UpDown_volmin_out7);
            BuildOutputMeters(grid_Output7, out grid_Output7_in_stereo, out progressBar_levelo_mix7_left, out progressBar_levelo_mix7_right,
                out grid_Output7_in_mono, out progressBar_levelo_mix7, out grid_Output7_stereo, out progressBar_levelo_out7_left,
                out progressBar_levelo_out7_right, out grid_Output7_mono, out progressBar_levelo_out7, out button_invert_out7);

            BuildStrip(grid_Output, 7, 7, out grid_Output8, out button_out8, out textbox_out8, out slider_vol_out8, out UpDown_vol_out8,
                out button_mute_out8, out grid_Output8_advanceMode, out UpDown_volmax_out8, out UpDown_volmin_out8);
            BuildOutputMeters(grid_Output8, out grid_Output8_in_stereo, out progressBar_levelo_mix8_left, out progressBar_levelo_mix8_right,
                out grid_Output8_in_mono, out progressBar_levelo_mix8, out grid_Output8_stereo, out progressBar_levelo_out8_left,
                out progressBar_levelo_out8_right, out grid_Output8_mono, out progressBar_levelo_out8, out button_invert_out8);
        }

        /// <summary>
        /// Fills MainGrid row 4 with three columns. The first is a five-by-four input settings grid
        /// in a group box, the second a three-by-three grid of system buttons in a group box, and
        /// the third a four-row output configuration grid.
        /// </summary>
        private void BuildRow3()
        {
            grid_Row_3 = Place(MainGrid, NewGrid(1, 3), 4, 0);

            groupBox_Control_col_1 = Place(grid_Row_3, new GroupBox { Header = "Input settings" }, 0, 0);
            var inputControls = NewGrid(5, 4);
            groupBox_Control_col_1.Content = inputControls;
            // Rows 0 and 1 pair In1 in column 0 with In2 in column 1: filter toggles first, then
            // mic/line switches.
            button_filter_in1 = Place(inputControls, new ToggleButton { Content = "In1 Filter" }, 0, 0);
            button_filter_in2 = Place(inputControls, new ToggleButton { Content = "In2 Filter" }, 0, 1);
            toggle_in1_mode = Place(inputControls, new HorizontalToggleSwitch { CheckedContent = "In1 Mic", UncheckedContent = "In1 Line" }, 1, 0);
            toggle_in2_mode = Place(inputControls, new HorizontalToggleSwitch { CheckedContent = "In2 Mic", UncheckedContent = "In2 Line" }, 1, 1);
            // Spans columns 0 and 1 of row 2 as a heading over the phantom switches in row 3. The
            // pad heading spans columns 2 and 3.
            textBlock_phantom = Place(inputControls, new TextBlock { Text = "Phantom power" }, 2, 0, 2);
            // In2 is added before In1, but each sits in its own cell, so the order does not change
            // the layout.
            toggle_in2_phantom = Place(inputControls, new HorizontalToggleSwitch(), 3, 1);
            toggle_in1_phantom = Place(inputControls, new HorizontalToggleSwitch(), 3, 0);
            textBlock_pad = Place(inputControls, new TextBlock { Text = "Input pad" }, 2, 2, 2);
            (button_pad_in3 = NewButton(inputControls, 3, 2)).Tag = 2;
            (button_pad_in4 = NewButton(inputControls, 3, 3)).Tag = 3;
            (button_pad_in5 = NewButton(inputControls, 4, 2)).Tag = 4;
            (button_pad_in6 = NewButton(inputControls, 4, 3)).Tag = 5;
            // Row 4, spanning columns 0 and 1, beside the lower pair of pad buttons.
            grid_inputStereolink = Place(inputControls, new Grid(), 4, 0, 2);
            button_stereolink = Place(grid_inputStereolink, new ToggleButton { Content = "Stereo link" }, 0, 0);

            groupBox_Control_col_2 = Place(grid_Row_3, new GroupBox { Header = "System" }, 0, 1);
            // Hooked on the whole System group box rather than the scheduler button. Control
            // raises MouseDoubleClick on every control along the route, so double clicks inside
            // the box reach this handler.
            groupBox_Control_col_2.MouseDoubleClick += Button_Scheduler_DoubleClicked;
            var systemControls = NewGrid(3, 3);
            groupBox_Control_col_2.Content = systemControls;
            (button_priorityMode = NewButton(systemControls, 0, 0, button_Priority_Clicked)).Content = "Priority";
            // The caption is the Path set just below, not text.
            button_scheduler = NewButton(systemControls, 0, 1, Button_Scheduler_Clicked);
            button_scheduler_state = new Path();
            button_scheduler.Content = button_scheduler_state;
            (button_masterOverride = NewButton(systemControls, 0, 2, Button_MasterOverride_Clicked)).Content = "Master override";
            (button_network = NewButton(systemControls, 1, 0, Button_Network_Clicked)).Content = "Network";
            (button_dateTime = NewButton(systemControls, 1, 1, Button_DateTime_Clicked)).Content = "Date / time";
            (button_logicInputs = NewButton(systemControls, 1, 2, Button_LogicInputsOutputs_Clicked)).Content = "Logic I/O";
            (button_pagers = NewButton(systemControls, 2, 0, Button_Pagers_Clicked)).Content = "Pagers";
            (button_remotes = NewButton(systemControls, 2, 1, Button_Remotes_Clicked)).Content = "Wall panels";
            (button_frontPanel = NewButton(systemControls, 2, 2, Button_FrontPanel_Clicked)).Content = "Front panel";

            // Placed directly in grid_Row_3 column 2 with no group box header, unlike the other
            // two columns.
            groupBox_Control_col_3 = Place(grid_Row_3, NewGrid(4, 1), 0, 2);
            grid_OutputX_config_crossover = Place(groupBox_Control_col_3, NewGrid(2, 4), 0, 0);
            button_crossover = Place(grid_OutputX_config_crossover, new ToggleButton { Content = "Crossover" }, 0, 0);
            button_filter = Place(grid_OutputX_config_crossover, new ToggleButton { Content = "Filter" }, 0, 1);
            button_tonecontrol = Place(grid_OutputX_config_crossover, new ToggleButton { Content = "Tone" }, 0, 2);
            button_delay = Place(grid_OutputX_config_crossover, new ToggleButton { Content = "Delay" }, 0, 3);
            textBlock_delay = Place(grid_OutputX_config_crossover, new TextBlock(), 1, 3);
            // A grid with no definitions, so the combo box fills its single cell.
            grid_outputX_mode = Place(groupBox_Control_col_3, new Grid(), 1, 0);
            // Same display path and item style as the global preset action combo box, so its items
            // are expected to expose Name.
            comboBox_outputX_mode = Place(grid_outputX_mode, new ComboBox { DisplayMemberPath = "Name", ItemContainerStyle = (Style)Resources["ComboBoxItemActionStyle"] }, 0, 0);
            button_compressor = Place(groupBox_Control_col_3, new ToggleButton { Content = "Compressor" }, 2, 0);
            textBox_status_outX = Place(groupBox_Control_col_3, new TextBox(), 3, 0);
        }

        /// <summary>
        /// Fills MainGrid row 5 with nine equal columns, one button each, and every one has a click
        /// handler.
        /// </summary>
        private void BuildBottomBanner()
        {
            grid_BottomBanner = Place(MainGrid, NewGrid(1, 9), 5, 0);
            (button_Manual = NewButton(grid_BottomBanner, 0, 0, Button_Manual_Click)).Content = "Manual";
            (button_Website = NewButton(grid_BottomBanner, 0, 1, Button_Website_Click)).Content = "Website";
            (button_About = NewButton(grid_BottomBanner, 0, 2, Button_About_Click)).Content = "About";
            (button_Developer = NewButton(grid_BottomBanner, 0, 3, Button_Developer_Click)).Content = "Developer";
            (button_UpdateFirmware = NewButton(grid_BottomBanner, 0, 4, Button_FirmwareUpdate_Click)).Content = "Update firmware";
            (button_SaveConfig = NewButton(grid_BottomBanner, 0, 5, Button_SaveConfig_Click)).Content = "Save config";
            (button_LoadConfig = NewButton(grid_BottomBanner, 0, 6, Button_LoadConfig_Click)).Content = "Load config";
            (button_Admin = NewButton(grid_BottomBanner, 0, 7, Button_Admin_Click)).Content = "Admin";
            (button_RestoreDefaults = NewButton(grid_BottomBanner, 0, 8, Button_RestoreDefaults_Click)).Content = "Restore defaults";
        }

        /// <summary>
        /// Builds one channel strip: name button, label, meter area, volume slider and spinner, mute and the advanced limits.
        /// </summary>
        private void BuildStrip(Grid parent, int column, int channel, out Grid strip, out Button name, out TextBox label,
            out Slider slider, out DoubleUpDown volume, out ToggleButton mute,
            out Grid advanced, out DoubleUpDown volumeMax, out DoubleUpDown volumeMin)
        {
            // Six rows: name, label, meters and slider, volume spinner, mute, and advanced limits.
            // Of the three columns, the meters use 0 and 2 and the slider uses 1.
            strip = Place(parent, NewGrid(6, 3), 0, column);
            name = Place(strip, new Button(), 0, 0, 3);
            label = Place(strip, new TextBox(), 1, 0, 3);
            // Only the slider sits in column 1, so the meter grids placed later in columns 0 and 2
            // of row 2 flank it.
            slider = Place(strip, new Slider { Orientation = Orientation.Vertical }, 2, 1);
            volume = NewUpDown(strip, 3, 0, 3);
            mute = Place(strip, new ToggleButton { Content = "Mute" }, 4, 0);
            // Row 5, holding max above min in its two rows.
            advanced = Place(strip, NewGrid(2, 1), 5, 0, 3);
            volumeMax = NewUpDown(advanced, 0, 0);
            volumeMin = NewUpDown(advanced, 1, 0);
            // Both limit spinners share the channel index as a boxed int. A Spinned handler can
            // read it to tell which channel a spin belongs to, e.g. 17 for the In18 strip.
            volumeMax.Tag = volumeMin.Tag = channel;
        }

        /// <summary>
        /// Places a stereo pair and a mono meter for the mix level in column 0 of row 2, and
        /// another pair and mono meter for the output level in column 2. It puts the invert toggle
        /// at row 4, column 2. It is static because it only calls static helpers.
        /// </summary>
        private static void BuildOutputMeters(Grid strip,
            out Grid mixStereo, out ProgressBar mixLeft, out ProgressBar mixRight, out Grid mixMono, out ProgressBar mix,
            out Grid outStereo, out ProgressBar outLeft, out ProgressBar outRight, out Grid outMono, out ProgressBar output,
            out ToggleButton invert)
        {
            // The mix stereo and mix mono grids land in the same cell. So do the output stereo and
            // output mono grids in column 2.
            mixStereo = NewStereoMeters(strip, 0, out mixLeft, out mixRight);
            mixMono = NewMonoMeter(strip, 0, out mix);
            outStereo = NewStereoMeters(strip, 2, out outLeft, out outRight);
            outMono = NewMonoMeter(strip, 2, out output);
            invert = Place(strip, new ToggleButton { Content = "Invert" }, 4, 2);
        }

        /// <summary>
        /// Wraps two bars in a one-row, two-column grid at row 2 of the strip and returns the
        /// wrapper. The caller can keep the wrapper to switch the whole pair.
        /// </summary>
        private static Grid NewStereoMeters(Grid strip, int column, out ProgressBar left, out ProgressBar right)
        {
            var meters = Place(strip, NewGrid(1, 2), 2, column);
            left = Place(meters, NewMeterBar(), 0, 0);
            right = Place(meters, NewMeterBar(), 0, 1);
            return meters;
        }

        /// <summary>
        /// A definition-less grid holding one bar at row 2 of the strip, returned so the mono meter
        /// can be handled as a unit, like the stereo wrapper.
        /// </summary>
        private static Grid NewMonoMeter(Grid strip, int column, out ProgressBar meter)
        {
            var meterGrid = Place(strip, new Grid(), 2, column);
            meter = Place(meterGrid, NewMeterBar(), 0, 0);
            return meterGrid;
        }

        private static ProgressBar NewMeterBar()
        {
            // RangeBase coerces Value into Minimum..Maximum, so a reading of -90 shows an empty
            // bar and 20 shows a full one. The fill fraction is (v + 70) / 82; for example, -29
            // gives 41 / 82, a half-full bar.
            return new ProgressBar { Orientation = Orientation.Vertical, Minimum = -70, Maximum = 12 };
        }

        /// <summary>
        /// Instance rather than static because it attaches the instance handler
        /// DoubleUpDown_Spinned. This is also why BuildStrip cannot be static.
        /// </summary>
        private DoubleUpDown NewUpDown(Grid parent, int row, int column, int columnSpan = 1)
        {
            var upDown = Place(parent, new DoubleUpDown(), row, column, columnSpan);
            upDown.Spinned += DoubleUpDown_Spinned;
            return upDown;
        }

        /// <summary>
        /// A button with no handler is still placed and returned; the caller sets Content and Tag
        /// through the returned reference.
        /// </summary>
        private static Button NewButton(Grid parent, int row, int column, RoutedEventHandler click = null)
        {
            var button = Place(parent, new Button(), row, column);
            if (click != null)
            {
                button.Click += click;
            }
            return button;
        }

        /// <summary>
        /// Rows and columns keep their default star size of 1*, so a grid made here splits its
        /// space evenly. For example, NewGrid(1, 8) gives eight columns each one eighth wide.
        /// </summary>
        private static Grid NewGrid(int rows, int columns)
        {
            var grid = new Grid();
            for (int i = 0; i < rows; i++)
            {
                AddRow(grid);
            }
            for (int i = 0; i < columns; i++)
            {
                AddColumn(grid);
            }
            return grid;
        }

        /// <summary>
        /// Returns the definition so callers such as BuildRow2 can keep it and resize it later.
        /// </summary>
        private static RowDefinition AddRow(Grid grid)
        {
            var row = new RowDefinition();
            grid.RowDefinitions.Add(row);
            return row;
        }

        /// <summary>
        /// Returns the definition so callers can keep it in a width field and change it after
        /// building.
        /// </summary>
        private static ColumnDefinition AddColumn(Grid grid)
        {
            var column = new ColumnDefinition();
            grid.ColumnDefinitions.Add(column);
            return column;
        }

        /// <summary>
        /// Sets the row and column attached properties, then adds the element to the parent and
        /// returns it with its own type, so the result can be assigned to a typed field. Grid
        /// clamps an index beyond its definitions to the last row or column. A grid with no
        /// definitions treats everything as cell 0,0.
        /// </summary>
        private static T Place<T>(Grid parent, T element, int row, int column, int columnSpan = 1) where T : UIElement
        {
            Grid.SetRow(element, row);
            Grid.SetColumn(element, column);
            // A span of 1 is the Grid default, so the property is set only for wider spans.
            if (columnSpan > 1)
            {
                Grid.SetColumnSpan(element, columnSpan);
            }
            // Children are drawn in the order they are added. An element added later to the same
            // cell, such as a mono meter wrapper, is drawn above earlier ones.
            parent.Children.Add(element);
            return element;
        }
    }
}
