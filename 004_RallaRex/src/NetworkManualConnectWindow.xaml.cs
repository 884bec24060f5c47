/*
 * Lets the user enter a device IP address in four spinner fields and saves it to the repository.
 * It then sends two HTTP JSON GET requests: one to check that the device's TCP server is enabled,
 * one to read its port. UpdateFormValues fills the fields from the stored address, and the connect
 * handler reads them back. On success the window hides and passes the address and port to the main
 * window's ConnectionWindow. Each failure path shows an alert and leaves this window open.
 */
using Xceed.Wpf.Toolkit;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace RallaRex
{
    public partial class NetworkManualConnectWindow : Window
    {
        public PromptPopupWindow dialog_changeToDHCP;
        public NetworkManualConnectWindow()
        {
            InitializeComponent();
            // The size is a fixed fraction of the main window, e.g. a 1024×832 main window gives
            // 350×250. Multiplying before dividing keeps the arithmetic in double; 350 / 1024 on
            // its own would be integer division and give 0.
            this.Width = ((MainWindow)Application.Current.MainWindow).Width * 350 / 1024;
            this.Height = ((MainWindow)Application.Current.MainWindow).Height * 250 / 832;
        }

        public void UpdateFormValues()
        {
            // The stored address is read once per field and must have at least four elements; each
            // element becomes one octet spinner's value.
            upDown_ipaddr_1.Value = RallaRex.Repository.RepoHandler_Get.RepoGet_device_network_ipaddr()[0];
            upDown_ipaddr_2.Value = RallaRex.Repository.RepoHandler_Get.RepoGet_device_network_ipaddr()[1];
            upDown_ipaddr_3.Value = RallaRex.Repository.RepoHandler_Get.RepoGet_device_network_ipaddr()[2];
            upDown_ipaddr_4.Value = RallaRex.Repository.RepoHandler_Get.RepoGet_device_network_ipaddr()[3];
        }

        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // WPF's DragMove throws when the left mouse button is not down, such as on a
            // right-click on the banner; the empty catch ignores that case.
            try { this.DragMove(); }
            catch { }
        }

        #region Button Functions
        private void Button_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void DecimalUpDown_Spinned(object sender, SpinEventArgs e)
        {
            // Queued at Background priority, so it runs after the dispatcher finishes
            // higher-priority work from the spin. Focus is cleared, then given back to the spinner
            // that raised the event.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                Keyboard.ClearFocus();
                (sender as DecimalUpDown).Focus();
            }));
        }


        /// <summary>
        /// The comms mode is switched to ETHERNET before any validation, so it stays ETHERNET even
        /// when this handler shows an error and returns.
        /// </summary>
        private void Button_connect_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).COMMSMODE = RallaRex.Repository.RepoConfig.CommsModeEnum.ETHERNET;

            // The casts need every field to have a value; an empty DecimalUpDown is null, so that
            // case is reported and handled before the casts.
            if (upDown_ipaddr_1.Value == null || upDown_ipaddr_2.Value == null || upDown_ipaddr_3.Value == null || upDown_ipaddr_4.Value == null)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Please fill in every field of the IP address.", "Invalid IP address", PromptAlertWindowButtonEnum.Continue);
                return;
            }
            // Casting each decimal Value to int drops any fraction. The address is saved before
            // the device is contacted, so it is kept even when the connection fails.
            RallaRex.Repository.RepoHandler_Save.RepoSave_device_network_ipaddr(new int[] { (int)upDown_ipaddr_1.Value, (int)upDown_ipaddr_2.Value, (int)upDown_ipaddr_3.Value, (int)upDown_ipaddr_4.Value });
            // Each octet Value is formatted into dotted form and used as-is in the request URL.
            string ip_addr = string.Format("{0}.{1}.{2}.{3}", upDown_ipaddr_1.Value, upDown_ipaddr_2.Value, upDown_ipaddr_3.Value, upDown_ipaddr_4.Value);

            RallaRex.Repository.Helper_NetworkHandler helper_NetworkHandler = new RallaRex.Repository.Helper_NetworkHandler();
            try
            {
                //check if the TCP server is enabled
                helper_NetworkHandler.URL_JSON = "http://" + ip_addr + "/json.cgi";
                // The request is described by these five fields and serialised to JSON. The same
                // object is reused for the port request with only sub changed.
                RallaRex.Repository.RepoConfig.CommandHandler command_toSend = new RallaRex.Repository.RepoConfig.CommandHandler();
                command_toSend.operation = "get";
                command_toSend.section = "device";
                command_toSend.group = "network";
                command_toSend.param = "tcpserver";
                command_toSend.sub = "enable";
                string commandJSON = helper_NetworkHandler.JSON_convertCommandGETHandlerToJSONString(command_toSend);

                string data = helper_NetworkHandler.HttpSend_SendCommand(commandJSON);

                // An empty reply is treated as no connection; a non-empty reply is parsed to plain
                // text before the check.
                if (data == "")
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot connect to device.\n\nPlease make sure the network configuration for the ZONEMIX and PC are configured correctly.", "Failed to connect", PromptAlertWindowButtonEnum.Continue);
                }
                else
                {
                    data = helper_NetworkHandler.JSON_parseToPlainText_GETCommand(data);
                    // Any parsed text that contains "true" counts as enabled.
                    if (data.Contains("true"))
                    {
                        //get TCP port
                        command_toSend.sub = "port";
                        commandJSON = helper_NetworkHandler.JSON_convertCommandGETHandlerToJSONString(command_toSend);
                        data = helper_NetworkHandler.HttpSend_SendCommand(commandJSON);

                        // Strips the fixed reply prefix, surrounding spaces and quotes to leave
                        // the port number, e.g. the text reply device network tcpserver port
                        // "5000" becomes 5000. Any other leftover text fails TryParse below.
                        string TCP_Port = helper_NetworkHandler.JSON_parseToPlainText_GETCommand(data).Replace("reply device network tcpserver port ", "").Trim().Replace("\"", "");
                        int TCP_Port_int = 0;
                        // Fetched before the parse check because both branches use it: success to
                        // connect, failure to clear its manual-Ethernet flag.
                        ConnectionWindow cw = ((MainWindow)App.Current.MainWindow).GetConnectionWindow();
                        if (int.TryParse(TCP_Port, out TCP_Port_int))
                        {
                            // Hide rather than Close keeps this window instance alive while the
                            // connection runs.
                            this.Hide();    //let the "connecting..." window be visible
                            cw.connectionModeEthernetManual_Flag = true;
                            // The port is the parsed int turned back into text, so a reply such as
                            // "05000" is passed as "5000".
                            cw.Helper_Connect_Via_Network(true, ip_addr, TCP_Port_int.ToString());


                            cw.ConnectionWindow_TryOpenMainWindow(true);
                        }
                        else
                        {
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Cannot retrieve TCP Port automatically. Please retry.", "Failed to retrieve TCP Port", PromptAlertWindowButtonEnum.Continue);
                            cw.connectionModeEthernetManual_Flag = false;
                        }
                    }
                    else
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("The ZONEMIX's TCP server is disabled.\nTo proceed, the 3rd party TCP server must be enabled.\n\nPlease enable the 3rd Party TCP server via USB.", "TCP server is disabled", PromptAlertWindowButtonEnum.Continue);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from building, sending or parsing either request and shows
                // the exception message in the alert.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Connection issue persists. Issue is: " + ex.Message.ToString(), "Failed to enable TCP Server", PromptAlertWindowButtonEnum.Continue);
            }

        }
        #endregion


    }
}
