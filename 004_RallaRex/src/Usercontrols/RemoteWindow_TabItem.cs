/*
 * WPF tab control that sets up its own binding context when built and fills its form once it first
 * loads. The constructor creates the data context with the connection mode preset to AlwaysForget
 * and assigns it to DataContext, then builds the context menu and subscribes to Loaded. The Loaded
 * handler reads the tab index from Tag, unsubscribes itself, and then refreshes the form values.
 */
using DevComponents.WpfSchedule;
using Newtonsoft.Json;
using NLog;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {
        #region public properties
        public int state
        {
            // The cast expects state_property to hold a boxed int; any other stored type throws on
            // read.
            get => (int) GetValue(state_property);
            set => SetValue(state_property, value);
        }

        #endregion

        #region private properties
        public Helper_AccessoryCommandBuilder helper_AccCmdBldr = new Helper_AccessoryCommandBuilder();
        private List<string> configurationFileList = new List<string>();

        private RepoConfig.SchedulerRepository schedulerRepository = new RepoConfig.SchedulerRepository();
        #endregion

        /// <summary>
        /// Set before the constructor body runs; the cast throws if the main window is of another
        /// type.
        /// </summary>
        public MainWindow MainWindowRef = (MainWindow)Application.Current.MainWindow;

        #region public controller properties
        public bool tabItem_bluetoothIsChecked = true;

        public string tabItem_serialNumberFull = "";
        public string tabItem_serialNumberShort = "";
        #endregion



        #region public model properties


        public string remote_modelNumber = "Not found";
        public string remote_serialNumber = "Not found";
        public string remote_firmwareVersion = "Not found";
        public string remote_bootloader = "Unused";
        #endregion

        #region private properties
        int AccJSONVersion = 1;
        int configVersionNumber = 1;
        private string WPBTSerialNumber = string.Empty;
        int pairTimeXSeconds = 5;
        #endregion

        public RemoteWindow_TabItem()
        {
            InitializeComponent();

            this.Loaded += TabItemControlLoaded;    // Event control

            // Define the userDataContext
            userDataContext = new UserDataContext_RemoteWindow();
            // The mode object must exist before its enum is set on the next line.
            userDataContext.connectionMode = new ConnectionMode();
            userDataContext.connectionMode.connectionModeEnum = ConnectionModeEnum.AlwaysForget;
            this.DataContext = userDataContext;

            //add context menu
            InitializeMenuItem();

        }      // RemoteWindow Constructer

        private void TabItemControlLoaded(object sender, RoutedEventArgs e)
        {
            // Tag must be set before loading; a non-numeric Tag leaves the index at 0.
            int.TryParse(this.Tag.ToString(), out tabItem_index);
            // WPF raises Loaded again whenever the control rejoins the visual tree, for example on
            // tab switches.
            this.Loaded -= TabItemControlLoaded;    // Disable control - Load only needed one time

            // Runs after the index is parsed, so the refresh sees this tab's index.
            UpdateFormValues();
        }
    }
}
