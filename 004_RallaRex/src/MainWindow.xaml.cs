/*
 * Holds the state of the main window's partial class: mode flags, a dispatcher timer, serial and
 * status-updater flags, references to sub-windows and per-channel editor windows, splash and
 * progress window handles, and the counters and state value of the main window's update cycle.
 * Several flags and both updaters are static, so every MainWindow instance shares them. Most
 * fields start as null, false or zero. The exceptions are the timer, which is constructed here,
 * COMMSMODE, which starts at SERIAL, Updater_ExecuteFlag, which starts true, and the update state,
 * which starts at STATE_UPDATE_INPUTS.
 */
using System;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Collections.ObjectModel;
using System.Management;

using static RallaRex.Repository.RepoConfig;
using System.Windows.Controls.Primitives;
using RallaRex.Repository;
using System.Windows.Documents;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public bool tag = false;





        public bool DeveloperMode = false;

        /// <summary>
        /// Constructed with the window, but neither started nor given an interval here. A
        /// DispatcherTimer raises Tick on the dispatcher of the thread that created it, so its
        /// handlers can touch UI elements directly.
        /// </summary>
        public DispatcherTimer Timeticker = new DispatcherTimer();



        /// <summary>
        /// Static, so one value is shared by every MainWindow instance and is reachable as
        /// MainWindow.SerialMutexIsTaken without an instance. It starts false.
        /// </summary>
        public static bool SerialMutexIsTaken = false;

        /// <summary>
        /// Paired with the Action below. The flag is a single bool and the slot holds one delegate,
        /// so assigning a new Action replaces whatever was stored before.
        /// </summary>
        private bool Helper_VolumeSaveSynchroniser_InFlight = false;
        private Action Helper_VolumeSaveSynchroniser_PendingSave;

        /////////////////////////////////////////////////////////////////////////////////////
        ///////////////////// comports
        public CommsModeEnum COMMSMODE = CommsModeEnum.SERIAL;


        /////////////////////////////////////////////////////////////////////////////////////
        //////////////////// status updater
        private static Updater statusUpdater = null;
        /// <summary>
        /// Static like statusUpdater, so both updater references are shared across instances and
        /// stay null until assigned elsewhere.
        /// </summary>
        private static Updater localStatusUpdater = null;
        /// <summary>
        /// Static and public, so any class can read or set it. It starts false.
        /// </summary>
        public static bool statusUpdaterSavedState = false;




        // Repositories



        // Sub Windows
        public DeveloperWindow DeveloperSubWindow = null;
        /// <summary>
        /// Each sub-window reference is null until that window is created. The public ones can be
        /// read or replaced from other classes, while AboutSubWindow, AdminSubWindow,
        /// FrontPanelSubWindow and NetworkConnectionSubWindow are private to this class.
        /// </summary>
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
        /// There is one NameChangeWindow field per editable name: the device, the preset, inputs
        /// In1–In6 and in11–in18, and outputs Out1–Out8. Each is null until its editor is opened.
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
        /// Filter window fields exist only for inputs 1, 2 and 7. By contrast, each output stage
        /// below has a field for all eight outputs.
        /// </summary>
        private InputFilterWindow Input1FilterWindow = null;
        private InputFilterWindow Input2FilterWindow = null;
        private InputFilterWindow Input7FilterWindow = null;

        /// <summary>
        /// There are eight fields for each output processing stage (filter, tone control, delay,
        /// crossover, compressor), numbered to match outputs 1–8.
        /// </summary>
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

        /// <summary>
        /// Unlike the other per-output stage windows, which are private, the compressor windows are
        /// public and can be accessed from outside this class.
        /// </summary>
        public OutputCompressorWindow Output1CompressorWindow = null;
        public OutputCompressorWindow Output2CompressorWindow = null;
        public OutputCompressorWindow Output3CompressorWindow = null;
        public OutputCompressorWindow Output4CompressorWindow = null;
        public OutputCompressorWindow Output5CompressorWindow = null;
        public OutputCompressorWindow Output6CompressorWindow = null;
        public OutputCompressorWindow Output7CompressorWindow = null;
        public OutputCompressorWindow Output8CompressorWindow = null;








        /// <summary>
        /// The splash screen gets its own Thread reference alongside the SplashScreen instance.
        /// Both are null until created.
        /// </summary>
        private Thread SplashScreenThread = null;
        private SplashScreen Splash = null;


        /// <summary>
        /// There are two progress windows, a determinate one and an indefinite one, held
        /// separately. Each is null until shown.
        /// </summary>
        public ProgressWindow ProgressBarWindow = null;
        public ProgressIndefiniteWindow ProgressIndefiniteBarWindow = null;



        /// <summary>
        /// Static and starts true, so the flag is shared by all instances and is set before any
        /// window is constructed.
        /// </summary>
        public static bool Updater_ExecuteFlag = true;

        /// <summary>
        /// Starts at zero. Its counterpart, statusUpdateFailureCounter, is kept separately, so
        /// main-window update failures and status-update failures are counted independently.
        /// </summary>
        private int mainWindowUpdateFailureCounter = 0;
        /// <summary>
        /// The update cycle's state starts at STATE_UPDATE_INPUTS. It is public, so other classes
        /// can read or reset it.
        /// </summary>
        public UpdateMainWindow_StateMachineEnum updateMainWindow_stateMachine = UpdateMainWindow_StateMachineEnum.STATE_UPDATE_INPUTS;
        private int statusUpdateFailureCounter = 0;

        /// <summary>
        /// The scheduler flag starts false, so the scheduler is off until something sets this.
        /// </summary>
        public bool Flag_EnableScheduler = false;

        // Comboboxes


        // File system XMODEM transfer

        // Custom ReadLine Buffer for Serial



        /////////////////////////////////////////////////////////////////////////////////////
        //////////////////// layout elements

        // Top banner

        // Presets and zone selection

        // Row 2

        // Inputs
















        // Paging, tone, message and noise generator inputs





        // Outputs









        // Row 3 - control columns



        // Bottom banner
    }
}
