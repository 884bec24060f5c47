using System;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Collections.Generic;
using FontAwesome.WPF;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Collections.ObjectModel;
using System.Management;

using static RallaRex.Repository.RepoConfig;
using static RallaRex.RepoUtility.RepositoryInterface;
using static RallaRex.Repository.RepoPath;
using static RallaRex.Helper.Miscellaneous;
using Xceed.Wpf.Toolkit;
using System.Windows.Controls.Primitives;
using RallaRex.Helper;
using RallaRex.Repository;
using System.Windows.Documents;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Output indexes 0 to 7 select one of the eight zones declared below, so code that indexes
        /// per-output arrays or controls must check for 8 first.
        /// </summary>
        public int MainWindow_activeOutput = 8; // Range is 0-8, with 8  = meaning none selected
        public bool tag = false;

        /// <summary>
        /// There is one global preset action list plus one list per zone. The zone lists are
        /// numbered 1 to 8, while MainWindow_activeOutput counts from 0.
        /// </summary>
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Global = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone1 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone2 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone3 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone4 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone5 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone6 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone7 = new ObservableCollection<PresetActionDataClass>();
        public ObservableCollection<PresetActionDataClass> PresetActionDataList_Zone8 = new ObservableCollection<PresetActionDataClass>();

        public ObservableCollection<DropdownActionDataClass> OutputX_ModeList = new ObservableCollection<DropdownActionDataClass>();

        public string LastOperationError = "";

        public bool OfflineModeFlag = false;

        public bool DeveloperMode = false;

        /// <summary>
        /// DispatcherTimer raises Tick on the dispatcher thread, so its handler can touch the
        /// controls below without marshalling.
        /// </summary>
        public DispatcherTimer Timeticker = new DispatcherTimer();


        private bool PrintToDeveloperWindowEnabledFlag = false;

        /// <summary>
        /// This flag is static, so every MainWindow instance shares it.
        /// </summary>
        public static bool SerialMutexIsTaken = false;

        /// <summary>
        /// This lock object is meant to guard the in-flight flag and pending save below, so read
        /// and write those two only while holding it.
        /// </summary>
        private readonly object Helper_VolumeSaveSynchroniser_Gate = new object();
        private bool Helper_VolumeSaveSynchroniser_InFlight = false;
        /// <summary>
        /// Only one pending save fits here, so assigning a new one drops any earlier save that has
        /// not started.
        /// </summary>
        private Action Helper_VolumeSaveSynchroniser_PendingSave;

        /////////////////////////////////////////////////////////////////////////////////////
        ///////////////////// comports
        public PelneRelModelEnum PELNERELMODEL = PelneRelModelEnum.reservedFlag1;
        public CommsModeEnum COMMSMODE = CommsModeEnum.Serial;
        /// <summary>
        /// The port is null until one is opened. Check it before use in serial mode.
        /// </summary>
        private SerialPort CMD_ComPort;
        public string CMD_ComPortName = null;


        /////////////////////////////////////////////////////////////////////////////////////
        //////////////////// status updater
        private static Updater statusUpdater = null;
        /// <summary>
        /// Both updaters are static, so they outlive and are shared by any MainWindow instance.
        /// </summary>
        private static Updater localStatusUpdater = null;
        public static bool statusUpdaterSavedState = false;




        // Repositories
        public ActiveRepository ActiveRepo = null;
        public ActiveRepository TempSavedPriorityRepo = null;  // used for restoring after priority mode
        /// <summary>
        /// Each PresetRepository is kept in one array slot. The array is null until it is built, so
        /// guard any indexing before load.
        /// </summary>
        public PresetRepository[] PresetRepo = null;
        public StatusRepository StatusRepo = null;
        public SchedulerRepository SchedulerRepo = null;

        public MetadataRepository WallpanelsMetadataRepo = null;
        public MetadataRepository PagersMetadataRepo = null;


        // Sub Windows
        public DeveloperWindow DeveloperSubWindow = null;
        public SerialLogPopupWindow SerialLogPopupSubWindow = null;
        public AlertPopupWindow dialog_alertpopupbox = null;
        public InfoPopupWindow InfoPopupSubWindow = null;
        private AboutWindow AboutSubWindow = null;
        public RestoreDefaultsConfirmationWindow RestoreDefaultsConfirmationWindow = null;
        public ConnectionWindow ConnectionSubWindow = null;
        public LoginWindow LoginSubWindow = null;
        private AdminWindow AdminSubWindow = null;
        private FrontPanelWindow FrontPanelSubWindow = null;
        public PriorityWindow PrioritySubWindow = null;
        public LoadConfigurationWindow LoadConfigurationSubWindow = null;
        public SchedulerWindow SchedulerSubWindow = null;
        public LogicInputsOutputsWindow8 LogicInputsOutputsSubWindow8 = null;
        public MasterOverrideWindow MasterOverrideSubWindow = null;
        public DateTimeWindow DateTimeSubWindow = null;
        private NetworkConnectionWindow NetworkConnectionSubWindow = null;
        public PagersWindow pagersSubWindow = null;
        public RemotesWindow remotesSubWindow = null;




        /// <summary>
        /// Each name, filter, tone, delay, crossover and compressor window field holds at most one
        /// open window for its channel. Reuse the field rather than opening a second window.
        /// </summary>
        private NameChangeWindow DeviceNameChangeWindow = null;
        private NameChangeWindow PresetNameChangeWindow = null;

        private NameChangeWindow In1NameChangeWindow = null;
        private NameChangeWindow In2NameChangeWindow = null;
        private NameChangeWindow In3NameChangeWindow = null;
        private NameChangeWindow In4NameChangeWindow = null;
        private NameChangeWindow In5NameChangeWindow = null;
        private NameChangeWindow In6NameChangeWindow = null;
        private NameChangeWindow in11NameChangeWindow = null;
        private NameChangeWindow in12NameChangeWindow = null;
        private NameChangeWindow in13NameChangeWindow = null;
        private NameChangeWindow in14NameChangeWindow = null;
        private NameChangeWindow in15NameChangeWindow = null;
        private NameChangeWindow in16NameChangeWindow = null;
        private NameChangeWindow in17NameChangeWindow = null;
        private NameChangeWindow in18NameChangeWindow = null;

        private NameChangeWindow Out1NameChangeWindow = null;
        private NameChangeWindow Out2NameChangeWindow = null;
        private NameChangeWindow Out3NameChangeWindow = null;
        private NameChangeWindow Out4NameChangeWindow = null;
        private NameChangeWindow Out5NameChangeWindow = null;
        private NameChangeWindow Out6NameChangeWindow = null;
        private NameChangeWindow Out7NameChangeWindow = null;
        private NameChangeWindow Out8NameChangeWindow = null;

        /// <summary>
        /// Filter windows exist only for inputs 1, 2 and 7. The other inputs have no field here.
        /// </summary>
        private InputFilterWindow Input1FilterWindow = null;
        private InputFilterWindow Input2FilterWindow = null;
        private InputFilterWindow Input7FilterWindow = null;

        private OutputFilterWindow Output1FilterWindow = null;
        private OutputFilterWindow Output2FilterWindow = null;
        private OutputFilterWindow Output3FilterWindow = null;
        private OutputFilterWindow Output4FilterWindow = null;
        private OutputFilterWindow Output5FilterWindow = null;
        private OutputFilterWindow Output6FilterWindow = null;
        private OutputFilterWindow Output7FilterWindow = null;
        private OutputFilterWindow Output8FilterWindow = null;

        private OutputToneControlWindow Output1ToneControlWindow = null;
        private OutputToneControlWindow Output2ToneControlWindow = null;
        private OutputToneControlWindow Output3ToneControlWindow = null;
        private OutputToneControlWindow Output4ToneControlWindow = null;
        private OutputToneControlWindow Output5ToneControlWindow = null;
        private OutputToneControlWindow Output6ToneControlWindow = null;
        private OutputToneControlWindow Output7ToneControlWindow = null;
        private OutputToneControlWindow Output8ToneControlWindow = null;

        private OutputDelayWindow Output1DelayWindow = null;
        private OutputDelayWindow Output2DelayWindow = null;
        private OutputDelayWindow Output3DelayWindow = null;
        private OutputDelayWindow Output4DelayWindow = null;
        private OutputDelayWindow Output5DelayWindow = null;
        private OutputDelayWindow Output6DelayWindow = null;
        private OutputDelayWindow Output7DelayWindow = null;
        private OutputDelayWindow Output8DelayWindow = null;

        private OutputCrossoverWindow Output1CrossoverWindow = null;
        private OutputCrossoverWindow Output2CrossoverWindow = null;
        private OutputCrossoverWindow Output3CrossoverWindow = null;
        private OutputCrossoverWindow Output4CrossoverWindow = null;
        private OutputCrossoverWindow Output5CrossoverWindow = null;
        private OutputCrossoverWindow Output6CrossoverWindow = null;
        private OutputCrossoverWindow Output7CrossoverWindow = null;
        private OutputCrossoverWindow Output8CrossoverWindow = null;

        public OutputCompressorWindow Output1CompressorWindow = null;
        public OutputCompressorWindow Output2CompressorWindow = null;
        public OutputCompressorWindow Output3CompressorWindow = null;
        public OutputCompressorWindow Output4CompressorWindow = null;
        public OutputCompressorWindow Output5CompressorWindow = null;
        public OutputCompressorWindow Output6CompressorWindow = null;
        public OutputCompressorWindow Output7CompressorWindow = null;
        public OutputCompressorWindow Output8CompressorWindow = null;








        /// <summary>
        /// A WPF window belongs to the thread that created it. The splash screen must be reached
        /// through its own thread's dispatcher, not from this window's thread.
        /// </summary>
        private Thread SplashScreenThread = null;
        private SplashScreen Splash = null;


        public ProgressWindow ProgressBarWindow = null;
        public ProgressIndefiniteWindow ProgressIndefiniteBarWindow = null;


        private Repository.Helper_NetworkHandler helper_NetworkHandler = null;

        /// <summary>
        /// This flag is static and set to true at start, so the updater runs until something clears
        /// it.
        /// </summary>
        public static bool Updater_ExecuteFlag = true;

        /// <summary>
        /// The failure counters start at zero and are per instance, unlike the static updaters.
        /// </summary>
        private int mainWindowUpdateFailureCounter = 0;
        public UpdateMainWindow_StateMachineEnum updateMainWindow_stateMachine = UpdateMainWindow_StateMachineEnum.Idle;
        private int statusUpdateFailureCounter = 0;

        public bool Flag_EnableScheduler = false;

        // Comboboxes
        private bool comboBox_Preset_handleFlag = false;


        // File system XMODEM transfer
        List<FileSystem_XMODEMTransferProperties_Struct> fileSystem_XMODEMTransferQueue = new List<FileSystem_XMODEMTransferProperties_Struct>();

        // Custom ReadLine Buffer for Serial
        string ComPort_CustomReadLine_SerialBuffer = "";



        /////////////////////////////////////////////////////////////////////////////////////
        //////////////////// layout elements

        // Top banner
        internal System.Windows.Controls.Grid MainGrid;
        internal System.Windows.Controls.Grid grid_TopBanner;
        internal System.Windows.Shapes.Rectangle rectangle_DeviceName;
        internal System.Windows.Controls.Label label_ControlAppVersion;
        internal System.Windows.Controls.TextBox textBox_DeviceName;
        internal System.Windows.Controls.TextBlock label_comport_status;
        internal System.Windows.Controls.Button button_connect;
        internal System.Windows.Controls.Button button_Minimize;
        internal System.Windows.Controls.Button button_Restore;
        internal System.Windows.Controls.Button button_Exit;
        internal System.Windows.Controls.Image swish_png;

        // Presets and zone selection
        internal System.Windows.Controls.Button button_global_preset;
        internal System.Windows.Controls.TextBox textbox_global_preset;
        internal System.Windows.Controls.ComboBox comboBox_preset_action_global;
        internal System.Windows.Controls.Grid ZoneSelectGrid;
        internal System.Windows.Controls.Button button_zone_out1;
        internal System.Windows.Controls.TextBox textbox_zone_out1;
        internal System.Windows.Controls.Button button_zone_out2;
        internal System.Windows.Controls.TextBox textbox_zone_out2;
        internal System.Windows.Controls.Button button_zone_out3;
        internal System.Windows.Controls.TextBox textbox_zone_out3;
        internal System.Windows.Controls.Button button_zone_out4;
        internal System.Windows.Controls.TextBox textbox_zone_out4;
        internal System.Windows.Controls.Button button_zone_out5;
        internal System.Windows.Controls.TextBox textbox_zone_out5;
        internal System.Windows.Controls.Button button_zone_out6;
        internal System.Windows.Controls.TextBox textbox_zone_out6;
        internal System.Windows.Controls.Button button_zone_out7;
        internal System.Windows.Controls.TextBox textbox_zone_out7;
        internal System.Windows.Controls.Button button_zone_out8;
        internal System.Windows.Controls.TextBox textbox_zone_out8;

        // Row 2
        internal System.Windows.Controls.RowDefinition grid_row_2_row1_width;
        internal System.Windows.Controls.RowDefinition grid_row_2_row2_width;
        internal System.Windows.Controls.GroupBox groupBox_Row_2;
        internal System.Windows.Controls.ColumnDefinition grid_row_2_col_2_width;
        internal System.Windows.Controls.ColumnDefinition grid_row_2_col_3_width;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_advancedMode;

        // Inputs
        internal System.Windows.Controls.Grid grid_MainInputs;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in1_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in2_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in3_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in4_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in5_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in6_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_in7_width;

        internal System.Windows.Controls.Grid grid_Input1;
        internal System.Windows.Controls.Button button_in1;
        internal System.Windows.Controls.TextBox textbox_in1;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in1;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin1;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin1;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin1;
        internal System.Windows.Controls.Grid grid_Input1_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin1;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin1;

        internal System.Windows.Controls.Grid grid_Input2;
        internal System.Windows.Controls.Button button_in2;
        internal System.Windows.Controls.TextBox textbox_in2;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in2;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin2;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin2;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin2;
        internal System.Windows.Controls.Grid grid_Input2_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin2;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin2;

        /// <summary>
        /// The linked input pair has separate left and right meters but a single slider, mute and
        /// min/max set.
        /// </summary>
        internal System.Windows.Controls.Grid grid_Input1_2;
        internal System.Windows.Controls.Button button_in1_2;
        internal System.Windows.Controls.TextBox textbox_in1_2;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in1_2_left;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in1_2_right;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin1_2;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin1_2;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin1_2;
        internal System.Windows.Controls.Grid grid_Input1_2_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin1_2;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin1_2;

        internal System.Windows.Controls.Grid grid_Input3;
        internal System.Windows.Controls.Button button_in3;
        internal System.Windows.Controls.TextBox textbox_in3;
        /// <summary>
        /// Inputs 3 to 6 each carry both a stereo meter grid and a mono meter grid for the same
        /// channel.
        /// </summary>
        internal System.Windows.Controls.Grid grid_input3_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in3_left;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in3_right;
        internal System.Windows.Controls.Grid grid_input3_mono;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in3;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin3;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin3;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin3;
        internal System.Windows.Controls.Grid grid_Input3_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin3;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin3;

        internal System.Windows.Controls.Grid grid_Input4;
        internal System.Windows.Controls.Button button_in4;
        internal System.Windows.Controls.TextBox textbox_in4;
        internal System.Windows.Controls.Grid grid_input4_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in4_left;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in4_right;
        internal System.Windows.Controls.Grid grid_input4_mono;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in4;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin4;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin4;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin4;
        internal System.Windows.Controls.Grid grid_Input4_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin4;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin4;

        internal System.Windows.Controls.Grid grid_Input5;
        internal System.Windows.Controls.Button button_in5;
        internal System.Windows.Controls.TextBox textbox_in5;
        internal System.Windows.Controls.Grid grid_input5_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in5_left;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in5_right;
        internal System.Windows.Controls.Grid grid_input5_mono;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in5;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin5;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin5;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin5;
        internal System.Windows.Controls.Grid grid_Input5_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin5;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin5;

        internal System.Windows.Controls.Grid grid_Input6;
        internal System.Windows.Controls.Button button_in6;
        internal System.Windows.Controls.TextBox textbox_in6;
        internal System.Windows.Controls.Grid grid_input6_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in6_left;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in6_right;
        internal System.Windows.Controls.Grid grid_input6_mono;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in6;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin6;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin6;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin6;
        internal System.Windows.Controls.Grid grid_Input6_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin6;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin6;

        internal System.Windows.Controls.Grid grid_Input11;
        internal System.Windows.Controls.Button button_in11;
        internal System.Windows.Controls.TextBox textbox_in11;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in11;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin11;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin11;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin11;
        internal System.Windows.Controls.Grid grid_Input11_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin11;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin11;

        internal System.Windows.Controls.Grid grid_Input12;
        internal System.Windows.Controls.Button button_in12;
        internal System.Windows.Controls.TextBox textbox_in12;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in12;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin12;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin12;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin12;
        internal System.Windows.Controls.Grid grid_Input12_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin12;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin12;

        internal System.Windows.Controls.Grid grid_Input13;
        internal System.Windows.Controls.Button button_in13;
        internal System.Windows.Controls.TextBox textbox_in13;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in13;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin13;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin13;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin13;
        internal System.Windows.Controls.Grid grid_Input13_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin13;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin13;

        internal System.Windows.Controls.Grid grid_Input14;
        internal System.Windows.Controls.Button button_in14;
        internal System.Windows.Controls.TextBox textbox_in14;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in14;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin14;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin14;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin14;
        internal System.Windows.Controls.Grid grid_Input14_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin14;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin14;

        internal System.Windows.Controls.Grid grid_Input15;
        internal System.Windows.Controls.Button button_in15;
        internal System.Windows.Controls.TextBox textbox_in15;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in15;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin15;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin15;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin15;
        internal System.Windows.Controls.Grid grid_Input15_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin15;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin15;

        internal System.Windows.Controls.Grid grid_Input16;
        internal System.Windows.Controls.Button button_in16;
        internal System.Windows.Controls.TextBox textbox_in16;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in16;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin16;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin16;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin16;
        internal System.Windows.Controls.Grid grid_Input16_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin16;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin16;

        internal System.Windows.Controls.Grid grid_Input17;
        internal System.Windows.Controls.Button button_in17;
        internal System.Windows.Controls.TextBox textbox_in17;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in17;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin17;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin17;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin17;
        internal System.Windows.Controls.Grid grid_Input17_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin17;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin17;

        internal System.Windows.Controls.Grid grid_Input18;
        internal System.Windows.Controls.Button button_in18;
        internal System.Windows.Controls.TextBox textbox_in18;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_in18;
        internal System.Windows.Controls.Slider slider_vol_mixoutXin18;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXin18;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXin18;
        internal System.Windows.Controls.Grid grid_Input18_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXin18;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXin18;

        // Paging, tone, message and noise generator inputs
        internal System.Windows.Controls.Grid grid_Outputs;
        internal System.Windows.Controls.ColumnDefinition grid_Input_inPaging_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_inTone_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_inMessage_width;
        internal System.Windows.Controls.ColumnDefinition grid_Input_inNoiseGen_width;

        internal System.Windows.Controls.Grid grid_InputPaging;
        internal System.Windows.Controls.Button button_inPaging;
        internal System.Windows.Controls.TextBox textbox_inPaging;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_inPaging;
        internal System.Windows.Controls.Slider slider_vol_mixoutXinPaging;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXinPaging;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXinPaging;
        internal System.Windows.Controls.Grid grid_InputPaging_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXinPaging;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXinPaging;

        internal System.Windows.Controls.Grid grid_InputTone;
        internal System.Windows.Controls.Button button_inTone;
        internal System.Windows.Controls.TextBox textbox_inTone;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_inTone;
        internal System.Windows.Controls.Slider slider_vol_mixoutXinTone;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXinTone;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXinTone;
        internal System.Windows.Controls.Grid grid_InputTone_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXinTone;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXinTone;

        internal System.Windows.Controls.Grid grid_InputMessage;
        internal System.Windows.Controls.Button button_inMessage;
        internal System.Windows.Controls.TextBox textbox_inMessage;
        internal System.Windows.Controls.ProgressBar progressBar_leveli_inMessage;
        internal System.Windows.Controls.Slider slider_vol_mixoutXinMessage;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXinMessage;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXinMessage;
        internal System.Windows.Controls.Grid grid_InputMessage_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_mixoutXinMessage;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_mixoutXinMessage;

        /// <summary>
        /// The noise generator has a source selection combobox instead of a name button and
        /// textbox. It also has no level meter and no advanced min/max grid.
        /// </summary>
        internal System.Windows.Controls.Grid grid_InputNoiseGen;
        internal System.Windows.Controls.ComboBox comboBox_inNoiseGen_selection;
        internal System.Windows.Controls.Slider slider_vol_mixoutXinNoiseGen;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_mixoutXinNoiseGen;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_mixoutXinNoiseGen;

        // Outputs
        internal System.Windows.Controls.GroupBox groupBox_Output;
        internal System.Windows.Controls.Grid grid_Output;

        /// <summary>
        /// Each output carries two meter sets, one for the mix and one for the output. Each set has
        /// a stereo and a mono layout.
        /// </summary>
        internal System.Windows.Controls.Grid grid_Output1;
        internal System.Windows.Controls.Button button_out1;
        internal System.Windows.Controls.TextBox textbox_out1;
        internal System.Windows.Controls.Grid grid_Output1_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix1_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix1_right;
        internal System.Windows.Controls.Grid grid_Output1_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix1;
        internal System.Windows.Controls.Grid grid_Output1_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out1_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out1_right;
        internal System.Windows.Controls.Grid grid_Output1_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out1;
        internal System.Windows.Controls.Slider slider_vol_out1;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out1;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out1;
        /// <summary>
        /// An invert toggle exists on outputs only. No input declares one.
        /// </summary>
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out1;
        internal System.Windows.Controls.Grid grid_Output1_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out1;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out1;

        internal System.Windows.Controls.Grid grid_Output2;
        internal System.Windows.Controls.Button button_out2;
        internal System.Windows.Controls.TextBox textbox_out2;
        internal System.Windows.Controls.Grid grid_Output2_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix2_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix2_right;
        internal System.Windows.Controls.Grid grid_Output2_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix2;
        internal System.Windows.Controls.Grid grid_Output2_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out2_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out2_right;
        internal System.Windows.Controls.Grid grid_Output2_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out2;
        internal System.Windows.Controls.Slider slider_vol_out2;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out2;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out2;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out2;
        internal System.Windows.Controls.Grid grid_Output2_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out2;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out2;

        internal System.Windows.Controls.Grid grid_Output3;
        internal System.Windows.Controls.Button button_out3;
        internal System.Windows.Controls.TextBox textbox_out3;
        internal System.Windows.Controls.Grid grid_Output3_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix3_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix3_right;
        internal System.Windows.Controls.Grid grid_Output3_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix3;
        internal System.Windows.Controls.Grid grid_Output3_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out3_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out3_right;
        internal System.Windows.Controls.Grid grid_Output3_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out3;
        internal System.Windows.Controls.Slider slider_vol_out3;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out3;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out3;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out3;
        internal System.Windows.Controls.Grid grid_Output3_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out3;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out3;

        internal System.Windows.Controls.Grid grid_Output4;
        internal System.Windows.Controls.Button button_out4;
        internal System.Windows.Controls.TextBox textbox_out4;
        internal System.Windows.Controls.Grid grid_Output4_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix4_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix4_right;
        internal System.Windows.Controls.Grid grid_Output4_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix4;
        internal System.Windows.Controls.Grid grid_Output4_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out4_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out4_right;
        internal System.Windows.Controls.Grid grid_Output4_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out4;
        internal System.Windows.Controls.Slider slider_vol_out4;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out4;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out4;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out4;
        internal System.Windows.Controls.Grid grid_Output4_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out4;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out4;

        internal System.Windows.Controls.Grid grid_Output5;
        internal System.Windows.Controls.Button button_out5;
        internal System.Windows.Controls.TextBox textbox_out5;
        internal System.Windows.Controls.Grid grid_Output5_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix5_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix5_right;
        internal System.Windows.Controls.Grid grid_Output5_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix5;
        internal System.Windows.Controls.Grid grid_Output5_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out5_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out5_right;
        internal System.Windows.Controls.Grid grid_Output5_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out5;
        internal System.Windows.Controls.Slider slider_vol_out5;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out5;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out5;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out5;
        internal System.Windows.Controls.Grid grid_Output5_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out5;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out5;

        internal System.Windows.Controls.Grid grid_Output6;
        internal System.Windows.Controls.Button button_out6;
        internal System.Windows.Controls.TextBox textbox_out6;
        internal System.Windows.Controls.Grid grid_Output6_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix6_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix6_right;
        internal System.Windows.Controls.Grid grid_Output6_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix6;
        internal System.Windows.Controls.Grid grid_Output6_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out6_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out6_right;
        internal System.Windows.Controls.Grid grid_Output6_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out6;
        internal System.Windows.Controls.Slider slider_vol_out6;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out6;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out6;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out6;
        internal System.Windows.Controls.Grid grid_Output6_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out6;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out6;

        internal System.Windows.Controls.Grid grid_Output7;
        internal System.Windows.Controls.Button button_out7;
        internal System.Windows.Controls.TextBox textbox_out7;
        internal System.Windows.Controls.Grid grid_Output7_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix7_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix7_right;
        internal System.Windows.Controls.Grid grid_Output7_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix7;
        internal System.Windows.Controls.Grid grid_Output7_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out7_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out7_right;
        internal System.Windows.Controls.Grid grid_Output7_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out7;
        internal System.Windows.Controls.Slider slider_vol_out7;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out7;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out7;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out7;
        internal System.Windows.Controls.Grid grid_Output7_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out7;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out7;

        internal System.Windows.Controls.Grid grid_Output8;
        internal System.Windows.Controls.Button button_out8;
        internal System.Windows.Controls.TextBox textbox_out8;
        internal System.Windows.Controls.Grid grid_Output8_in_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix8_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix8_right;
        internal System.Windows.Controls.Grid grid_Output8_in_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_mix8;
        internal System.Windows.Controls.Grid grid_Output8_stereo;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out8_left;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out8_right;
        internal System.Windows.Controls.Grid grid_Output8_mono;
        internal System.Windows.Controls.ProgressBar progressBar_levelo_out8;
        internal System.Windows.Controls.Slider slider_vol_out8;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_vol_out8;
        internal System.Windows.Controls.Primitives.ToggleButton button_mute_out8;
        internal System.Windows.Controls.Primitives.ToggleButton button_invert_out8;
        internal System.Windows.Controls.Grid grid_Output8_advanceMode;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmax_out8;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_volmin_out8;

        // Row 3 - control columns
        internal System.Windows.Controls.Grid grid_Row_3;
        internal System.Windows.Controls.GroupBox groupBox_Control_col_1;
        /// <summary>
        /// Filter toggles, mode switches and phantom switches exist for inputs 1 and 2 only. Pad
        /// buttons cover inputs 3 to 6.
        /// </summary>
        internal System.Windows.Controls.Primitives.ToggleButton button_filter_in1;
        internal System.Windows.Controls.Primitives.ToggleButton button_filter_in2;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_in1_mode;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_in2_mode;
        internal System.Windows.Controls.TextBlock textBlock_phantom;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_in2_phantom;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_in1_phantom;
        internal System.Windows.Controls.TextBlock textBlock_pad;
        internal System.Windows.Controls.Button button_pad_in3;
        internal System.Windows.Controls.Button button_pad_in4;
        internal System.Windows.Controls.Button button_pad_in5;
        internal System.Windows.Controls.Button button_pad_in6;
        internal System.Windows.Controls.Grid grid_inputStereolink;
        internal System.Windows.Controls.Primitives.ToggleButton button_stereolink;

        internal System.Windows.Controls.GroupBox groupBox_Control_col_2;
        internal System.Windows.Controls.Button button_priorityMode;
        internal System.Windows.Controls.Button button_scheduler;
        internal System.Windows.Shapes.Path button_scheduler_state;
        internal System.Windows.Controls.Button button_masterOverride;
        internal System.Windows.Controls.Button button_network;
        internal System.Windows.Controls.Button button_dateTime;
        internal System.Windows.Controls.Button button_logicInputs;
        internal System.Windows.Controls.Button button_pagers;
        internal System.Windows.Controls.Button button_remotes;
        internal System.Windows.Controls.Button button_frontPanel;

        internal System.Windows.Controls.Grid groupBox_Control_col_3;
        /// <summary>
        /// The crossover, filter, tone, delay, mode and compressor controls in this column are
        /// single controls, not one per output. They act on whichever output
        /// MainWindow_activeOutput selects.
        /// </summary>
        internal System.Windows.Controls.Grid grid_OutputX_config_crossover;
        internal System.Windows.Controls.Primitives.ToggleButton button_crossover;
        internal System.Windows.Controls.Primitives.ToggleButton button_filter;
        internal System.Windows.Controls.Primitives.ToggleButton button_tonecontrol;
        internal System.Windows.Controls.Primitives.ToggleButton button_delay;
        internal System.Windows.Controls.TextBlock textBlock_delay;
        internal System.Windows.Controls.Grid grid_outputX_mode;
        internal System.Windows.Controls.ComboBox comboBox_outputX_mode;
        internal System.Windows.Controls.Primitives.ToggleButton button_compressor;
        internal System.Windows.Controls.TextBox textBox_status_outX;

        // Bottom banner
        internal System.Windows.Controls.Grid grid_BottomBanner;
        internal System.Windows.Controls.Button button_Manual;
        internal System.Windows.Controls.Button button_Website;
        internal System.Windows.Controls.Button button_About;
        internal System.Windows.Controls.Button button_Developer;
        internal System.Windows.Controls.Button button_UpdateFirmware;
        internal System.Windows.Controls.Button button_SaveConfig;
        internal System.Windows.Controls.Button button_LoadConfig;
        internal System.Windows.Controls.Button button_Admin;
        internal System.Windows.Controls.Button button_RestoreDefaults;
    }
}
