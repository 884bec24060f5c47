using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using RallaRex.Helpers;
using RallaRex.Repository;
using RallaRex.Properties;
using System.Management;
using System.Net.Sockets;
using System.Net;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for ConnectionWindow.xaml
    /// </summary>
    public partial class ConnectionWindow : Window
    {
        public NetworkManualConnectWindow networkManualConnectSubWindow;
        public ZoneMixModelSelectorWindow zoneMixModelSelectorSubWindow;
        public PromptPopupWindow dialog_PromptPopupWindow;

        public Helper_NetworkHandler networkHelper = new Helper_NetworkHandler();
        public ObservableCollection<RepoConfig.Repository_DiscoveredDevice> discoveredZoneMixList = new ObservableCollection<RepoConfig.Repository_DiscoveredDevice>();
        public string[] networkDeviceList = { };

        /// <summary>
        /// When set, the ethernet connect uses the stored IP and port below instead of the combo
        /// box selection.
        /// </summary>
        public bool connectionModeEthernetManual_Flag = false;
        public string connectionModeEthernetManual_IPAddress = string.Empty;
        public string connectionModeEthernetManual_TCPPort = string.Empty;
        public ConnectionWindow()
        {
            InitializeComponent();

            Loaded += ConnectionWindow_Loaded;
            spinner_Discover.Visibility = Visibility.Hidden;

            // Display the current version number. Trim the displayed version to only show major and minor version numbers
            string version_Entire = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            string version_TrunctatedRevision = version_Entire.Substring(0, version_Entire.LastIndexOf('.'));
            textBlock_PCApplicationRevision.Text = "Version " + version_TrunctatedRevision;

            // Set program name label for windows
            if (VersionControl.VersionControl_IsAppSchedulerMode() == true)
            {
                textBlock_PCApplicationName.Text = "ZONEMIX Scheduler Edition";
            }
            else
            {
                textBlock_PCApplicationName.Text = "ZONEMIX Control Software";
            }

            // Set Recovery ZONEMIX visibility
            if (VersionControl.VersionControl_IsAppSchedulerMode() == true)
            {
                button_EnterRecoveryOptions.Visibility = Visibility.Hidden;
            }
            else
            {
                button_EnterRecoveryOptions.Visibility = Visibility.Visible;
            }
        }

        private void Videoopening_MediaOpened(object sender, RoutedEventArgs e)
        {
            DispatcherTimer dtTimer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromSeconds(0.5)
            };

            dtTimer.Start();

            dtTimer.Tick += (s, args) =>
            {
            };
        }

        private void ConnectionWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The window is hidden while the port and device lists are built, then shown and
            // activated once they are filled.
            this.Hide();

            ConnectionWindow_Populate_comboBox_comport();
            ConnectionWindow_Populate_comboBox_networkDiscovery();

            this.Show();
            this.Activate();
            this.Topmost = false;

            // Runs a full serial and network scan as soon as the window has loaded.
            Button_discover_Click(null, null);
        }

        public bool ConnectionWindow_Populate_comboBox_comport()
        {
            // this section eats cpu constantly. It cannot be refreshed constantly, only on demand

            comboBox_comport.SelectedItem = -1;
            comboBox_comport.Items.Clear();

            bool zmComportFound = false;
            try
            {
                using (var searcher = new ManagementObjectSearcher
                ("root\\cimv2", "SELECT * FROM Win32_PnPEntity WHERE Caption like '%(COM%'"))
                {
                    foreach (var port in searcher.Get())
                    {
                        var name = port["Caption"].ToString();
                        var deviceID = port["DeviceID"].ToString();
                        if (name != null && deviceID != null)
                        {
                            comboBox_comport.Items.Add(name);

                            // VID_0483&PID_5740 is the USB device ID for the serial port on ZONEMIX
                            if (deviceID.IndexOf("VID_0483&PID_5740") > -1)
                            {
                                comboBox_comport.Text = name;
                                zmComportFound = true;
                            }

                        }
                    }

                    // If no port matched the ZONEMIX device ID, the first listed port is selected
                    // instead.
                    if (comboBox_comport.Text == "")
                    {
                        comboBox_comport.SelectedIndex = 0;
                    }
                }
            }
            catch
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Error encountered while searching for COM ports", "Error", PromptAlertWindowButtonEnum.OK);
            }

            // Re-enabled here because Button_discover_Click disables it before scanning, including
            // when the search fails.
            button_Connect_Serial.IsEnabled = true;

            return zmComportFound;
        }
        public bool ConnectionWindow_Populate_comboBox_networkDiscovery()
        {
            comboBox_network.Items.Clear();

            // Add discovered device to the combobox display
            foreach (RepoConfig.Repository_DiscoveredDevice discoveredDevice in discoveredZoneMixList)
            {
                comboBox_network.Items.Add(discoveredDevice.DeviceName + " [" + discoveredDevice.HostName + "]");
            }

            // Selecting the first entry gives the combo box non-empty Text. The connect paths
            // treat empty Text as "nothing selected".
            if (discoveredZoneMixList.Count > 0)
            {
                comboBox_network.SelectedIndex = 0;
            }

            comboBox_network.Items.Refresh();
            comboBox_network.IsEnabled = true;

            button_Discover.IsEnabled = true;
            button_Connect_network.IsEnabled = true;

            // Hiding the spinner here marks the end of a discovery pass started by
            // Button_discover_Click.
            spinner_Discover.Visibility = Visibility.Hidden;

            return true;
        }

        private bool ConnectionWindow_Connect_To_Device(int customRetryCount = 10)
        {
            Boolean returnResult = false;

            // Check the connection mode
            if (((MainWindow)Application.Current.MainWindow).COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
            {
                // Check to see if a COMS connection - determines COM port for communication
                if (String.IsNullOrEmpty(comboBox_comport.Text) == true)
                {
                    // No COM port was selected. Re-trigger scan for devices
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No device selected.\nRe-scanning devices..\n\n• Click the \"Scan for Devices\" button.\n• Select the COM Port or device hostname from the drop-down list", "Error", PromptAlertWindowButtonEnum.OK);

                    Button_discover_Click(null, null);
                    return false;
                }

                // Isolate the comPortName from the string
                int pos1 = comboBox_comport.Text.IndexOf("(COM");
                // The COM name is cut from the caption's "(COM" up to, but not including, the last
                // character. For example, "USB Serial Device (COM5)" is 24 characters long with
                // "(" at index 18, so the substring starts at 19 with length 24 - 18 - 2 = 4,
                // giving "COM5". This needs a caption that ends in ")" right after the port name.
                string sPort = comboBox_comport.Text.Substring(pos1 + 1, comboBox_comport.Text.Length - pos1 - 2);

                // Store the COM port to be used in the MainWindow variable
                ((MainWindow)Application.Current.MainWindow).CMD_ComPortName = sPort;

                string connectionResult = ((MainWindow)Application.Current.MainWindow).MainWindow_ConnectToDevice(customRetryCount);
                if (String.IsNullOrEmpty(connectionResult) == true)
                {
                    returnResult = true;
                }
                else
                {
                    // Connection to device failed
                    MainWindowHelper.Helper_Popup_ShowAlertMessage(connectionResult, "Error", PromptAlertWindowButtonEnum.OK);
                }
            }
            else // Its a ethernet connection
            {
                try
                {
                    string targetIP = string.Empty;
                    string targetPort = string.Empty;
                    // A manual endpoint takes priority over the discovered list, so an empty combo
                    // box is no obstacle in manual mode.
                    if (connectionModeEthernetManual_Flag == true)
                    {
                        targetIP = connectionModeEthernetManual_IPAddress;
                        targetPort = connectionModeEthernetManual_TCPPort;
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(comboBox_network.Text) == true)
                        {
                            // No network device was selected. Re-trigger scan for devices
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("No network device selected. \nRescanning devices.\n\n Please retry again when device is found.", "No device found", PromptAlertWindowButtonEnum.Close);
                            Button_discover_Click(null, null);
                            return false;
                        }
                        // The combo box items were added in the same order as
                        // discoveredZoneMixList, so SelectedIndex addresses the matching device.
                        // An index of -1 throws here and lands in the catch below.
                        targetIP = discoveredZoneMixList[comboBox_network.SelectedIndex].IPAddress;
                        targetPort = discoveredZoneMixList[comboBox_network.SelectedIndex].PortNumber;
                    }

                    var initResult = Helper_TCPHandler.TCP_Initialise(targetIP, targetPort);
                    if (initResult == false)
                    {
                        returnResult = false;
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with connecting to the device specified. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                    }
                    else
                    {
                        returnResult = true;
                    }

                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message.ToString());
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with connecting to the device specified. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                }
            }

            return returnResult;
        }

        public void ConnectionWindow_TryOpenMainWindow(bool requireLogin)
        {
            // Check the connection mode
            if (((MainWindow)Application.Current.MainWindow).COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
            {
                Console.WriteLine("[Connect] Serial: connect started (requireLogin=" + requireLogin + ")");
                // Connect the serial port for comms
                if (ConnectionWindow_Connect_To_Device(customRetryCount: 1) == true)
                {
                    // Determine if device is in APP or BOOT mode
                    Boolean deviceInApplicationModeFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();
                    if (deviceInApplicationModeFlag == true)
                    {
                        // Check to see if the 'D' key is held down during login (renders developer mode)
                        if (Keyboard.IsKeyDown(Key.D))
                        {
                            ((MainWindow)Application.Current.MainWindow).DeveloperMode = true;

                            Boolean serialObtainedFlag = RepoManagement.GetDeviceSerialNumber();
                            if (serialObtainedFlag == true)
                            {
                                // Connect the serial port for comms
                                if (ConnectionWindow_Connect_To_Device(customRetryCount: 3) == true)
                                {
                                    // If R is pressed down at this point, the device will recover to factory defaults
                                    if (Keyboard.IsKeyDown(Key.R))
                                    {
                                        ((MainWindow)Application.Current.MainWindow).FactoryDefaultSecurity();
                                    }

                                    // Before using the serial connection for device updating and retrieval of data, check security
                                    if (requireLogin)
                                    {
                                        // Establish a secure connection using the configured security information - retrieves the secure info from the device
                                        if (((MainWindow)Application.Current.MainWindow).LoginToDevice() == true)
                                        {
                                            // All good, login establish, open the main window
                                            MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                            this.Hide();
                                            ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                        }
                                        else
                                        {
                                            // Issue with connecting to the device. The device may not be in secure mode or correct password provided.
                                            Console.WriteLine("[Connect] LoginToDevice returned false, disconnecting");
                                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                        }
                                    }
                                    else
                                    {
                                        // All good, login establish, open the main window
                                        MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                        this.Hide();
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                    }
                                }
                            }
                            else
                            {
                                // Issue with connecting to the device. Could not obtain device serial.
                                Console.WriteLine("[Connect] Serial (D): GetDeviceSerialNumber failed");
                                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                            }
                        }
                        else
                        {
                            // Get serial number from currently connected device to ensure it is ZONEMIX
                            Boolean serialObtainedFlag = RepoManagement.GetDeviceSerialNumber();
                            if (!serialObtainedFlag)
                                Console.WriteLine("[Connect] Serial: GetDeviceSerialNumber failed");

                            Boolean versionCheckOK_Flag = false;
                            if (serialObtainedFlag)
                            {
                                // Holding U while connecting passes true to the version check.
                                versionCheckOK_Flag = Helper_VersionHandler.VersionController_PerformVersionCheckAndAction((Keyboard.IsKeyDown(Key.U) ? true : false));
                                if (!versionCheckOK_Flag)
                                    Console.WriteLine("[Connect] Serial: VersionController_PerformVersionCheckAndAction returned false");
                            }

                            if (versionCheckOK_Flag == true)
                            {

                                // All good, starting application as normal
                                // Connect the serial port for comms
                                if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                                {
                                    // If R is pressed down at this point, the device will recover to factory defaults
                                    if (Keyboard.IsKeyDown(Key.R))
                                    {
                                        ((MainWindow)Application.Current.MainWindow).FactoryDefaultSecurity();
                                    }

                                    if (requireLogin)
                                    {
                                        // Establish a secure connection using the configured security information - retrieves the secure info from the device
                                        if (((MainWindow)Application.Current.MainWindow).LoginToDevice() == true)
                                        {
                                            // All good, login establish, open the main window
                                            MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                            this.Hide();
                                            ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                        }
                                        else
                                        {
                                            // Issue with connecting to the device. The device may not be in secure mode or correct password provided.
                                            Console.WriteLine("[Connect] LoginToDevice returned false, disconnecting");
                                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                        }
                                    }
                                    else
                                    {
                                        // All good, login establish, open the main window
                                        MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                        this.Hide();
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                    }
                                }
                            }
                            else
                            {
                                // Error
                                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                            }

                        }
                    }
                    else
                    {
                        ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();

                        // Device is in BOOT MODE
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Device in Bootloader Mode.\nPlease update firmware.", "Error", PromptAlertWindowButtonEnum.OK);

                    }
                }
            }
            // Its a ethernet connection
            else
            {
                // check to see if the ZONEMIX has network connection - doing this to make sure the device http server is enabled
                bool httpCommsEnabledFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();

                // Determine if device is in APP or BOOT mode
                if (httpCommsEnabledFlag == true)
                {
                    // Continue connecting to device since its in application mode.
                    if (Keyboard.IsKeyDown(Key.D))
                    {
                        ((MainWindow)Application.Current.MainWindow).DeveloperMode = true;

                        Boolean serialObtainedFlag = RepoManagement.GetDeviceSerialNumber();
                        if (serialObtainedFlag == true)
                        {
                            // Connect to the device for comms
                            if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                            {
                                // If R is pressed down at this point, the device will recover to factory defaults
                                if (Keyboard.IsKeyDown(Key.R))
                                {
                                    Helper_NetworkCommsHandler.NetworkComms_FactoryDefaultSecurity();
                                }

                                // Before using the connection for device updating and retrieval of data, check security
                                if (requireLogin)
                                {
                                    // Establish a secure connection using the configured security information - retrieves the secure info from the device
                                    if (((MainWindow)Application.Current.MainWindow).LoginToDevice() == true)
                                    {
                                        // All good, login establish, open the main window
                                        MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                        this.Hide();
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                        // The success paths return here, so the window stays
                                        // hidden. Every other outcome falls through to the re-show
                                        // below.
                                        return;
                                    }
                                    else
                                    {
                                        // Issue with connecting to the device. The device may not be in secure mode or correct password provided.
                                        Console.WriteLine("[Connect] LoginToDevice returned false, disconnecting");
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                    }
                                }
                                else
                                {
                                    // All good, login establish, open the main window
                                    MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                    this.Hide();
                                    ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Check to see if firmware is supported
                        if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[0] < 6)
                        {
                            if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[0] == 5)
                            {
                                if (((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app[1] < 15)
                                {
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX firmware detected can only be updated over USB.\nPlease try again using the USB connection.", "Error", PromptAlertWindowButtonEnum.OK);
                                    ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                    return;
                                }
                            }
                            else
                            {
                                MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX firmware detected can only be updated over USB.\nPlease try again using the USB connection.", "Error", PromptAlertWindowButtonEnum.OK);
                                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                return;
                            }
                        }

                        // Get serial number from currently connected device to ensure it is ZONEMIX
                        Boolean serialObtainedFlag = RepoManagement.GetDeviceSerialNumber();
                        Boolean versionCheckOK_Flag = false;
                        if (serialObtainedFlag == true)
                        {
                            versionCheckOK_Flag = Helper_VersionHandler.VersionController_PerformVersionCheckAndAction((Keyboard.IsKeyDown(Key.U) ? true : false));
                        }

                        if (versionCheckOK_Flag == true)
                        {

                            // All good, starting application as normal
                            // Connect to the device for comms
                            if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                            {
                                // If R is pressed down at this point, the device will recover to factory defaults
                                if (Keyboard.IsKeyDown(Key.R))
                                {
                                    Helper_NetworkCommsHandler.NetworkComms_FactoryDefaultSecurity();
                                }

                                if (requireLogin)
                                {
                                    // Establish a secure connection using the configured security information - retrieves the secure info from the device
                                    if (((MainWindow)Application.Current.MainWindow).LoginToDevice() == true)
                                    {
                                        // All good, login establish, open the main window
                                        MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                        this.Hide();
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                        return;
                                    }
                                    else
                                    {
                                        // Issue with connecting to the device. The device may not be in secure mode or correct password provided.
                                        Console.WriteLine("[Connect] LoginToDevice returned false, disconnecting");
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                    }
                                }
                                else
                                {
                                    // All good, login establish, open the main window
                                    MainWindowHelper.Helper_WaitForXSeconds_NoPopup(1);
                                    this.Hide();
                                    ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(false);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // Issue with obtaining the device serial or with the version check
                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                        }
                    }
                }
                else
                {
                    // Device is not connectable
                    ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();

                    MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX's TCP server may be disabled.\nTo proceed, the 3rd party TCP server must be enabled.\n\nPlease enable the 3rd Party TCP server via USB.", "TCP server is disabled", PromptAlertWindowButtonEnum.Continue);
                }

                // Bring window to focus
                try
                {
                    // Only the ethernet branch brings the window back after a failed attempt. Show
                    // can throw while the window is closing, so errors are ignored.
                    this.Show();
                    this.Activate();
                }
                catch
                { }
            }
        }
        /// <summary>
        /// DragMove throws when the left button is no longer down, so that error is ignored.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Drag window functionality
            try
            {
                DragMove();
            }
            catch { }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            // Close the application
            System.Windows.Application.Current.Shutdown();
        }

        private void Button_discoverCOMS_Click(object sender, RoutedEventArgs e)
        {
            // Perform search for serial devices
            ConnectionWindow_Populate_comboBox_comport();

        }

        private async Task Button_discoverNetwork_Click(object sender, RoutedEventArgs e)
        {
            // Perform search for network devices
            Console.WriteLine("Button_discoverNetwork_Click");
            comboBox_network.IsEnabled = false;
            comboBox_network.Items.Clear();
            discoveredZoneMixList.Clear();

            // Non blocking, UI allows access while mDNS is working in background
            discoveredZoneMixList = await networkHelper.MDNS_Discovery_DiscoverZoneMixDevices();

            ConnectionWindow_Populate_comboBox_networkDiscovery();

        }

        private void button_Connect_COMS_Click(object sender, RoutedEventArgs e)
        {
            button_Connect_Serial.IsEnabled = false;
            MainWindowHelper.Helper_UI_AllowUIToUpdate();

            try
            {
                // Check to see if the N key is held down during connection - switches app out of scheduler mode
                if (Keyboard.IsKeyDown(Key.N))
                {
                    VersionControl.VersionControl_SetAppSchedulerMode(false);
                }

                // Check to see if the S key is held down during connection - switches app into scheduler mode
                if (Keyboard.IsKeyDown(Key.S))
                {
                    VersionControl.VersionControl_SetAppSchedulerMode(true);
                }
                // Check to see if the T key is held down during connection - switches app into test mode
                else if (Keyboard.IsKeyDown(Key.T))
                {
                    ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.SERIAL;
                    // Call test mode procedures
                    Helper_EnterTestMode();
                }

                ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.SERIAL;
                ConnectionWindow_TryOpenMainWindow(requireLogin: true);
            }
            finally { Mouse.Capture(null); button_Connect_Serial.IsEnabled = true; }
        }
        private void button_Connect_network_Click(object sender, RoutedEventArgs er)
        {
            connectionModeEthernetManual_Flag = false;

            // Check to see if the N key is held down during connection - switches app out of scheduler mode
            if (Keyboard.IsKeyDown(Key.N))
            {
                VersionControl.VersionControl_SetAppSchedulerMode(false);
            }

            // Check to see if the S key is held down during connection - switches app into scheduler mode
            if (Keyboard.IsKeyDown(Key.S))
            {
                VersionControl.VersionControl_SetAppSchedulerMode(true);
            }

            // Check to see if the T key is held down during connection - switches app into test mode
            if (Keyboard.IsKeyDown(Key.T))
            {
                ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.ETHERNET;

                // Call test mode procedures
                Helper_EnterTestMode();
            }
            else

                // Attempt to connect to the device
                if (comboBox_network.SelectedIndex != -1)
            {               
                // Lets see if this device is supported
                string supportedResult = Helper_NetworkCommsHandler.NetworkComms_CheckIfTCPIsSupported(discoveredZoneMixList[comboBox_network.SelectedIndex].IPAddress);
                supportedResult.Contains("ERROR");
            }
        }

        /// <summary>
        /// The stored manual IP and port are cleared first and set only after TCP_Initialise
        /// succeeds, so a failed attempt leaves them empty.
        /// </summary>
        public bool Helper_Connect_Via_Network(bool manualConnectFlag, string m_ipAddress, string m_tcpPortNumber)
        {
            // Connection is via ethernet
            ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.ETHERNET;

            connectionModeEthernetManual_IPAddress = string.Empty;
            connectionModeEthernetManual_TCPPort = string.Empty;

            try
            {
                // device target IP
                string targetIP = string.Empty;
                string targetPort = string.Empty;
                if (manualConnectFlag == false)
                {
                    targetIP = discoveredZoneMixList[comboBox_network.SelectedIndex].IPAddress;
                    targetPort = discoveredZoneMixList[comboBox_network.SelectedIndex].PortNumber;

                    // Check to see if its in HTTP mode
                    if (targetPort.Contains("http"))
                    {
                        return false;
                    }
                }
                else
                {
                    targetIP = m_ipAddress;
                    // Manual values are passed as given. Checking them is left to TCP_Initialise.
                    targetPort = m_tcpPortNumber;
                }

                var initResult = Helper_TCPHandler.TCP_Initialise(targetIP, targetPort);
                if (initResult == false) 
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with connecting to the device specified. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                    return false;
                }

                connectionModeEthernetManual_IPAddress = targetIP;
                connectionModeEthernetManual_TCPPort = targetPort;

                // Its definitely not offline mode
                ((MainWindow)Application.Current.MainWindow).OfflineModeFlag = false;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message.ToString());
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with connecting to the device specified. Please try again.", "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            return true;
        }


        private void Helper_MDNS_Discovery()
        {
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, System.Net.Sockets.ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Any, 8002));

            socket.Connect(new IPEndPoint(IPAddress.Broadcast, 8001));
            socket.Send(Encoding.ASCII.GetBytes("hello"));

            int recv = socket.Available;
            if (recv > 0)
            {
                byte[] buffer = new byte[recv];
                socket.Receive(buffer, 0, recv, SocketFlags.None);
            }

        }

        /// <summary>
        /// This window is hidden before the model selector opens. ShowDialog blocks until the
        /// selector closes.
        /// </summary>
        private void Button_offline_Click(object sender, RoutedEventArgs e)
        {
            Hide();

            // Open window
            if (zoneMixModelSelectorSubWindow == null || zoneMixModelSelectorSubWindow.IsLoaded == false)
            {
                // Open new window
                zoneMixModelSelectorSubWindow = new ZoneMixModelSelectorWindow();

                // Configure ownership of subwindow
                zoneMixModelSelectorSubWindow.ShowInTaskbar = true;
                zoneMixModelSelectorSubWindow.Owner = Application.Current.MainWindow;

                // The left choice configures ZONEMIX4 and the right choice configures ZONEMIX8.
                zoneMixModelSelectorSubWindow.performLeftAction = Button_offline_zm4_Click;
                zoneMixModelSelectorSubWindow.performRightAction = Button_offline_zm8_Click;
                zoneMixModelSelectorSubWindow.UpdateFormValues();
                // Set form contents
                zoneMixModelSelectorSubWindow.ShowDialog();
            }
            else
            {
                zoneMixModelSelectorSubWindow.Activate();
            }

        }

        /// <summary>
        /// Offline ZONEMIX4 is paired with serial comms mode.
        /// </summary>
        private void Button_offline_zm4_Click()
        {
            Hide();

            // Set the comm mode
            ((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL = RepoConfig.ZoneMixModelEnum.ZONEMIX4;
            ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.SERIAL;
            ((MainWindow)Application.Current.MainWindow).OfflineModeFlag = true;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.serial = "NSNU0000EFA00000";

            // Setup the configuration directories in the appdata roaming folder with the serial location
            Helper_ApplicationPathHandler.InitialiseDirectoryPath("NSNU0000EFA00000");

            // Setup the configuration file in the appdata roaming folder with the serial location
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EFA00000");

            // Update the device model
            ((MainWindow)Application.Current.MainWindow).UpdateDeviceModel();

            // Since we are in offline mode, lets load up some offline configuration 
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());

            // Lets go and open the main window in offline mode
            ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(true);
        }

        /// <summary>
        /// Offline ZONEMIX8 is paired with ethernet comms mode. The steps are otherwise in the same
        /// order as the ZONEMIX4 path.
        /// </summary>
        private void Button_offline_zm8_Click()
        {
            Hide();
            // Set the comm mode
            ((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL = RepoConfig.ZoneMixModelEnum.ZONEMIX8;
            ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.ETHERNET;
            ((MainWindow)Application.Current.MainWindow).OfflineModeFlag = true;
            ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.serial = "NSNU0000EQA00000";

            // Setup the configuration directories in the appdata roaming folder with the serial location
            Helper_ApplicationPathHandler.InitialiseDirectoryPath("NSNU0000EQA00000");

            // Setup the configuration file in the appdata roaming folder with the serial location
            Helper_LocalConfigurationHandler.InitialiseConfigurationFile("NSNU0000EQA00000");

            // Update the device model
            ((MainWindow)Application.Current.MainWindow).UpdateDeviceModel();

            // Since we are in offline mode, lets load up some offline configuration 
            ((MainWindow)Application.Current.MainWindow).Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());

            // Lets go and open the main window in offline mode
            ((MainWindow)Application.Current.MainWindow).MainWindow_Opening(true);
        }

        private void Button_manual_Click(object sender, RoutedEventArgs e)
        {
            Helper_show_manualconnection();
        }

        /// <summary>
        /// Reuses an already loaded manual-connection window instead of opening a second one.
        /// </summary>
        private void Helper_show_manualconnection()
        {
            // Open window
            if (networkManualConnectSubWindow == null || networkManualConnectSubWindow.IsLoaded == false)
            {
                // Open new window
                networkManualConnectSubWindow = new NetworkManualConnectWindow();

                // Configure ownership of subwindow
                networkManualConnectSubWindow.ShowInTaskbar = true;
                networkManualConnectSubWindow.Owner = Application.Current.MainWindow;
                networkManualConnectSubWindow.UpdateFormValues();
                // Set form contents
                networkManualConnectSubWindow.ShowDialog();
            }
            else
            {
                networkManualConnectSubWindow.Show();
                networkManualConnectSubWindow.Activate();
            }

        }

        /// <summary>
        /// The first prompt chooses whether to export, where LEFT means export before updating. The
        /// second prompt chooses the channel, where LEFT means network.
        /// </summary>
        private void Button_EnterRecoveryOptions_Click(object sender, RoutedEventArgs e)
        {
            // Prompt the user to confirm how the recovery should proceed
            var proceedBtn = MainWindowHelper.Helper_Popup_ShowOptionsMessage(
                "The application may attempt to retrieve the available configuration from the ZONEMIX\n" +
                "however some configuration may be lost and will need to be configured again.\n\n" +
                "You MUST re-import the exported configuration once the recovery has been completed.\n\n" +
                "How would you like to proceed?",
                "System Recovery", PromptOptionsWindowButtonEnum.RetrieveRemove);

            // Check the result of the question popup
            if (proceedBtn == PromptOptionsWindowButtonResultEnum.CANCEL)
            {
                return;
            }

            // Prompt the user to confirm update via USB or network
            var commchoiceBtn = MainWindowHelper.Helper_Popup_ShowOptionsMessage(
                    "Please select the communication channel to update the ZONEMIX.",
                    "Select communication", PromptOptionsWindowButtonEnum.NetworkUSB);

            if (commchoiceBtn == PromptOptionsWindowButtonResultEnum.CANCEL)
            {
                return;
            }

            // Starts true so that a device that does not answer in application mode, such as one
            // in bootloader mode, skips login and goes straight to the firmware update.
            Boolean appLoggedInSuccessfully = true;
            if (commchoiceBtn == PromptOptionsWindowButtonResultEnum.LEFT)
            {
                ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.ETHERNET;

                // Device connection method is network.
                // Check to see if a device is selected, CLOSE connection window if found.
                if (button_Connect_network.IsEnabled == false)
                {
                    // There are no devices connected, re-prompt for connections
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please wait until the network device is discovered and try again.", "Please try again", PromptAlertWindowButtonEnum.OK);

                    // Enable the firmware update button
                    button_Offline.IsEnabled = true;
                    button_EnterRecoveryOptions.IsEnabled = true;
                }
                else if (comboBox_network.Text == "")
                {
                    // A device was not selected at all, thus we cannot update
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No network device is selected.\nPlease click \"Discover\" and try again.", "Please try again", PromptAlertWindowButtonEnum.OK);

                    // Enable the firmware update button
                    button_Offline.IsEnabled = true;
                    button_EnterRecoveryOptions.IsEnabled = true;
                }
                else
                {
                    // Indicate a network device was selected - Disable the connect button to ensure double click doesn't take place
                    button_Connect_network.IsEnabled = false;

                    // Store the IP and port for the network device
                    string sIP = discoveredZoneMixList[comboBox_network.SelectedIndex].IPAddress;
                    string sPort = discoveredZoneMixList[comboBox_network.SelectedIndex].PortNumber;

                    try
                    {
                        // A port string containing "http" means the device advertised no TCP
                        // server, so the update cannot go over the network.
                        if(discoveredZoneMixList[comboBox_network.SelectedIndex].PortNumber.Contains("http"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX's TCP server is disabled.\nTo proceed, the 3rd party TCP server must be enabled.\n\nPlease enable the 3rd Party TCP server via USB.", "TCP server is disabled", PromptAlertWindowButtonEnum.Continue);
                            // Enable the firmware update button
                            button_Offline.IsEnabled = true;
                            button_EnterRecoveryOptions.IsEnabled = true;
                            return;
                        }
                    }
                    catch { }

                    if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                    {
                        // Determine if device is in APP or BOOT mode
                        Boolean deviceInApplicationModeFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();
                        if (deviceInApplicationModeFlag == true)
                        {
                            appLoggedInSuccessfully = ((MainWindow)Application.Current.MainWindow).LoginToDevice();
                        }

                        // Kick off update process
                        if (appLoggedInSuccessfully == true)
                        {
                            // Obtain the firmware URL, when auto OK.. ask user. on manual, neglect the auto question..
                            String FWPath = ((MainWindow)Application.Current.MainWindow).UpdateFirmware_GetFirmwareAutomatically(true);
                            // An empty path means no firmware was chosen or found, so nothing is
                            // exported or flashed.
                            if (FWPath != "")
                            {
                                // Check to see if export required
                                if (proceedBtn == PromptOptionsWindowButtonResultEnum.LEFT)
                                {
                                    // Export Current Config
                                    ((MainWindow)Application.Current.MainWindow).Helper_AttemptExportConfigForRecovery();
                                }

                                // Update the firmware - done on a separate thread
                                ((MainWindow)Application.Current.MainWindow).UpdateFirmware_ETHERNET_VIA_HTTP(FWPath, true, true);

                                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                            }
                        }
                    }

                }
            }
            else
            {
                // Device connection method is serial
                if (comboBox_comport.Text == "")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No serial device is selected.\nPlease click \"Discover\" and try again.", "Please try again", PromptAlertWindowButtonEnum.OK);

                    // Enable the firmware update button
                    button_Offline.IsEnabled = true;
                    button_EnterRecoveryOptions.IsEnabled = true;
                }
                else
                {
                    // Disable the connect button to ensure double click doesn't take place
                    button_Connect_network.IsEnabled = false;

                    ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.SERIAL;
                    if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                    {
                        // Determine if device is in APP or BOOT mode
                        Boolean deviceInApplicationModeFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();
                        if (deviceInApplicationModeFlag == true)
                        {
                            appLoggedInSuccessfully = ((MainWindow)Application.Current.MainWindow).LoginToDevice();
                        }

                        // Kick off update process
                        if (appLoggedInSuccessfully == true)
                        {
                            // Obtain the firmware URL, when auto OK.. ask user. on manual, neglect the auto question..
                            String FWPath = ((MainWindow)Application.Current.MainWindow).UpdateFirmware_GetFirmwareAutomatically(true);
                            if (FWPath != "")
                            {
                                // Check to see if export required
                                if (proceedBtn == PromptOptionsWindowButtonResultEnum.LEFT)
                                {
                                    // Export Current Config
                                    ((MainWindow)Application.Current.MainWindow).Helper_AttemptExportConfigForRecovery();
                                }

                                // Update the firmware - done on a boot thread
                                ((MainWindow)Application.Current.MainWindow).UpdateFirmware_SERIAL_VIA_XMODEM(FWPath, true);

                                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offline and recovery buttons are disabled for the whole update and re-enabled on every
        /// exit.
        /// </summary>
        private void Button_fw_update_Click(object sender, RoutedEventArgs e)
        {
            Boolean appLoggedInSuccessfully = true;

            // Disable the firmware update button
            this.button_Offline.IsEnabled = false;
            button_EnterRecoveryOptions.IsEnabled = false;

            // Prompt the user to select the communication channel
            Boolean usbUpdate = MainWindowHelper.Helper_Popup_ShowPromptMessage("Please select the communication channel to update the ZONEMIX.", "Select communication", PromptPopupWindowButtonEnum.NetworkUSB);

            // A true result selects the network path and false selects serial.
            if (usbUpdate == true)
            {
                ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.ETHERNET;

                // Device connection method is network.
                // Check to see if a device is selected, CLOSE connection window if found.
                if (button_Connect_network.IsEnabled == false)
                {
                    // There are no devices connected, re-prompt for connections
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please wait until the network device is discovered and try again.", "Please try again", PromptAlertWindowButtonEnum.OK);

                    // Enable the firmware update button
                    button_Offline.IsEnabled = true;
                    button_EnterRecoveryOptions.IsEnabled = true;
                    return;
                }
                else if (comboBox_network.Text == "")
                {
                    // A device was not selected at all, thus we cannot update
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No network device is selected.\nPlease click \"Discover\" and try again.", "Please try again", PromptAlertWindowButtonEnum.OK);

                    // Enable the firmware update button
                    button_Offline.IsEnabled = true;
                    button_EnterRecoveryOptions.IsEnabled = true;
                    return;
                }
                else
                {
                    // Indicate a network device was selected - Disable the connect button to ensure double click doesn't take place
                    button_Connect_network.IsEnabled = false;

                    // Store the IP and port for the network device
                    string sIP = discoveredZoneMixList[comboBox_network.SelectedIndex].IPAddress;
                    string sPort = discoveredZoneMixList[comboBox_network.SelectedIndex].PortNumber;

                    try
                    {
                        if (discoveredZoneMixList[comboBox_network.SelectedIndex].PortNumber.Contains("http"))
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX's TCP server is disabled.\nTo proceed, the 3rd party TCP server must be enabled.\n\nPlease enable the 3rd Party TCP server via USB.", "TCP server is disabled", PromptAlertWindowButtonEnum.Continue);
                            // Enable the firmware update button
                            button_Offline.IsEnabled = true;
                            button_EnterRecoveryOptions.IsEnabled = true;
                            return;
                        }
                    }
                    catch { }

                    if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                    {
                        // Determine if device is in APP or BOOT mode
                        Boolean deviceInApplicationModeFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();
                        if (deviceInApplicationModeFlag == true)
                        {
                            appLoggedInSuccessfully = ((MainWindow)Application.Current.MainWindow).LoginToDevice();
                        }

                        // Kick off update process
                        if (appLoggedInSuccessfully == true)
                        {
                            // USR settings will be reverted, Opportunity to save config?
                            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Updating firmware WILL default device configuration.\n\nIf you have not done so,\n please save the configuration before continuing.\n\n Do you wish to continue and update the firmware?", "Configuration Check", PromptPopupWindowButtonEnum.YesNo) == true)
                            {
                                // Obtain the firmware URL, when auto OK.. ask user. on manual, neglect the auto question..
                                String FWPath = ((MainWindow)Application.Current.MainWindow).UpdateFirmware_GetFirmwareAutomatically(true);
                                if (FWPath != "")
                                {
                                    // Update the firmware - done on a separate thread
                                    ((MainWindow)Application.Current.MainWindow).UpdateFirmware_ETHERNET_VIA_HTTP(FWPath, true, true);

                                    ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                // Device connection method is serial
                if (comboBox_comport.Text == "")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("No serial device is selected.\nPlease click \"Discover\" and try again.", "Please try again", PromptAlertWindowButtonEnum.OK);

                    // Enable the firmware update button
                    button_Offline.IsEnabled = true;
                    button_EnterRecoveryOptions.IsEnabled = true;
                    return;
                }
                else
                {
                    // Disable the connect button to ensure double click doesn't take place
                    button_Connect_network.IsEnabled = false;

                    ((MainWindow)Application.Current.MainWindow).COMMSMODE = RepoConfig.CommsModeEnum.SERIAL;
                    if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                    {
                        // Determine if device is in APP or BOOT mode
                        Boolean deviceInApplicationModeFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();
                        if (deviceInApplicationModeFlag == true)
                        {
                            appLoggedInSuccessfully = ((MainWindow)Application.Current.MainWindow).LoginToDevice();
                        }

                        // Kick off update process
                        if (appLoggedInSuccessfully == true)
                        {
                            // USR settings will be reverted, Opportunity to save config?
                            if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Updating firmware WILL default device configuration.\n\nIf you have not done so,\n please save the configuration before continuing.\n\n Do you wish to continue and update the firmware?", "Configuration Check", PromptPopupWindowButtonEnum.YesNo) == true)
                            {
                                // Obtain the firmware URL, when auto OK.. ask user. on manual, neglect the auto question..
                                String FWPath = ((MainWindow)Application.Current.MainWindow).UpdateFirmware_GetFirmwareAutomatically(true);
                                if (FWPath != "")
                                {
                                    // Update the firmware
                                    ((MainWindow)Application.Current.MainWindow).UpdateFirmware_SERIAL_VIA_XMODEM(FWPath, true);
                                    

                                    ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                }
                            }
                        }
                    }
                }
            }

            // Re-enable the connect button
            button_Connect_network.IsEnabled = true;

            // Hide the connection status indicator
            spinner_Discover.Visibility = Visibility.Hidden;

            // Enable the firmware update button
            button_Offline.IsEnabled = true;
            button_EnterRecoveryOptions.IsEnabled = true;

            // Update button_Discover and comboBox_network
            button_Discover.IsEnabled = true;
            comboBox_network.IsEnabled = true;
        }

        private void Button_connectionHelp_Click(object sender, RoutedEventArgs e)
        {
            // Open the connection help subwindow
            ConnectionHelpWindow connectionHelpSubWindow = new ConnectionHelpWindow();

            // Configure ownership of subwindow
            connectionHelpSubWindow.ShowInTaskbar = true;
            connectionHelpSubWindow.Owner = this;

            // Set form contents
            connectionHelpSubWindow.Show();
        }

        /// <summary>
        /// Disables all connect and discover buttons until the scans re-enable them. The spinner
        /// stays visible until network discovery completes.
        /// </summary>
        public void Button_discover_Click(object sender, RoutedEventArgs e)
        {
            // Disable all UI elements
            button_Discover.IsEnabled = false;
            button_Connect_network.IsEnabled = false;
            button_Connect_Serial.IsEnabled = false;

            // Show the spinner
            spinner_Discover.Visibility = Visibility.Visible;

            Button_discoverCOMS_Click(sender, e);
            // This is not awaited, so it runs until its first await and returns at once. The combo
            // box is filled and the spinner hidden later, when discovery completes back on the UI
            // thread.
            Button_discoverNetwork_Click(sender, e);
        }

        /// <summary>
        /// Each pass connects, runs the backup and firmware update, logs in, waits, then
        /// disconnects. The first failing step ends the loop.
        /// </summary>
        private void Helper_EnterTestMode()
        {
            int startCount = 0;
            while (true)
            {
                startCount++;
                Console.WriteLine("");
                Console.WriteLine("");
                Console.WriteLine("");
                Console.WriteLine("Iteration test: " + startCount);
                Console.WriteLine("");
                Console.WriteLine("");
                // Check the connection mode
                if (((MainWindow)Application.Current.MainWindow).COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
                {
                    // Connect the serial port for comms
                    if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                    {
                        // Determine if device is in APP or BOOT mode
                        Boolean deviceInApplicationModeFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();
                        if (deviceInApplicationModeFlag == true)
                        {
                            // Get serial number from currently connected device to ensure it is ZONEMIX
                            Boolean serialObtainedFlag = RepoManagement.GetDeviceSerialNumber();
                            Boolean versionCheckOK_Flag = false;
                            if (serialObtainedFlag == true)
                            {
                                // Update the firmware
                                versionCheckOK_Flag = Helper_VersionHandler.VersionController_PerformBackupAndFirmwareUpdate();
                            }

                            // Check connectivity
                            if (versionCheckOK_Flag == true)
                            {
                                // Connect the serial port for comms
                                if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                                {
                                    if (((MainWindow)Application.Current.MainWindow).LoginToDevice() == true)
                                    {
                                        // Wait for 2s to let device do repo save followup
                                        MainWindowHelper.Helper_WaitForXMilliSeconds(2000, title: "Processing...");

                                        // Re-boot the device to test the devices ability to reboot
                                        ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();

                                        MainWindowHelper.Helper_WaitForXMilliSeconds(3000, title: "Processing...");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // Error
                                ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                break;
                            }
                        }
                        else
                        {
                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();

                            // Device is in BOOT MODE
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Device in Bootloader Mode.\nPlease update firmware.", "Error", PromptAlertWindowButtonEnum.OK);
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    // The return value is ignored here. Connectivity is judged by the
                    // application-connection test that follows.
                    Helper_Connect_Via_Network(false, "", "");

                    // Check to see if we are able to connect to the device
                    bool httpCommsEnabledFlag = ((MainWindow)Application.Current.MainWindow).TestDeviceApplicationConnection();

                    // Determine if device is in APP or BOOT mode
                    if (httpCommsEnabledFlag == true)
                    {
                        // Get serial number from currently connected device to ensure it is ZONEMIX
                        Boolean serialObtainedFlag = RepoManagement.GetDeviceSerialNumber();
                        Boolean versionCheckOK_Flag = false;
                        if (serialObtainedFlag == true)
                        {
                            versionCheckOK_Flag = Helper_VersionHandler.VersionController_PerformBackupAndFirmwareUpdate();
                        }

                        if (versionCheckOK_Flag == true)
                        {
                            // Connect to the device for comms
                            if (ConnectionWindow_Connect_To_Device(customRetryCount: 10) == true)
                            {
                                if (((MainWindow)Application.Current.MainWindow).LoginToDevice() == true)
                                {
                                    // Wait for 2s to let device do repo save followup
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(2000, title: "Processing...");

                                    // Re-boot the device to test the devices ability to reboot
                                    ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                                    MainWindowHelper.Helper_WaitForXMilliSeconds(3000, title: "Processing...");
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Error
                            ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();
                            break;
                        }
                    }
                    else
                    {
                        ((MainWindow)Application.Current.MainWindow).MainWindow_DisconnectFromDevice();

                        // Device is in BOOT MODE
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Device in Bootloader Mode.\nPlease update firmware.", "Error", PromptAlertWindowButtonEnum.OK);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Any earlier serial log window is closed first, so only one is ever open from here.
        /// </summary>
        private void Label_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Close any open serial log subwindow
            if (((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow != null)
            {
                ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.Close();
            }

            ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow = new SerialLogPopupWindow();
            ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.ShowInTaskbar = true;
            ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.Owner = Application.Current.MainWindow;
            ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.Show();
            ((MainWindow)Application.Current.MainWindow).SerialLogPopupSubWindow.Activate();
        }
    }
}
