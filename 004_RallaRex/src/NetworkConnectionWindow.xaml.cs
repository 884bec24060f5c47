/*
 * Shows and edits a device's RS232 and network settings in a window sized relative to the main
 * window. UpdateFormValues reads the stored settings from RepoHandler_Get into the controls while
 * their change handlers are detached. Each update button, and each DHCP/static radio choice, first
 * asks for a Yes/No confirmation. On Yes, and when the main window is not in offline mode, a
 * helper writes the form values through RepoHandler_Save. The IP-mode and third-party-control
 * paths then call Reset_Device to request a device restart. On No, UpdateFormValues reloads the
 * stored values and drops the user's edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using RallaRex.Repository;
using Console = System.Console;


namespace RallaRex {
    /// <summary>
    /// Interaction logic for NetworkConnectionWindow.xaml
    /// </summary>
    public partial class NetworkConnectionWindow : Window {
        /// <summary>
        /// Choices offered by the RS232 combo boxes. Because the boxes are bound to int arrays,
        /// SelectedValue is a boxed int, which Helper_UpdateRS232Config later casts back to int.
        /// </summary>
        int[] baudrate_array = new int[] { 9600, 19200, 38400, 57600, 115200 };
        int[] databits_array = new int[] { 8 };
        int[] stopbits_array = new int[] { 1 };
        string[] parity_array = new string[] { "None" };

        public NetworkConnectionWindow() {
            InitializeComponent();

            // Index 0 is only an initial selection, such as 9600 baud. UpdateFormValues replaces
            // it with the stored value.
            comboBox_rs232_baudrate.ItemsSource = baudrate_array;
            comboBox_rs232_baudrate.SelectedIndex = 0;

            comboBox_rs232_databits.ItemsSource = databits_array;
            comboBox_rs232_databits.SelectedIndex = 0;

            comboBox_rs232_stopbits.ItemsSource = stopbits_array;
            comboBox_rs232_stopbits.SelectedIndex = 0;

            comboBox_rs232_parity.ItemsSource = parity_array;
            comboBox_rs232_parity.SelectedIndex = 0;

            // Scales the window from the main window's current size against a 1024 x 832
            // reference. For example, a main window 1280 wide gives 1280 * 800 / 1024 = 1000, and
            // one 832 high gives exactly 480.
            Width = ((MainWindow)Application.Current.MainWindow).Width * 800f / 1024f;
            Height = ((MainWindow)Application.Current.MainWindow).Height * 480f / 832f;
        }

        public PromptPopupWindow dialog_promptPopup = null;
        public AlertPopupWindow dialog_alertpopupbox = null;

        /// <summary>
        /// Reloads every control from the stored settings. It is called after the window is set up,
        /// after each save that changes the IP mode, and whenever a prompt is answered No.
        /// </summary>
        public void UpdateFormValues() {
            // Handlers are detached first because the assignments below raise the same events as
            // user input. Setting a radio's IsChecked to true would otherwise run
            // RadioButton_ipv4settings_Checked and show another prompt. If that prompt were
            // answered No, it would call back into this method.
            comboBox_rs232_baudrate.SelectionChanged -= ComboBox_rs232_baudrate_SelectionChanged;
            comboBox_rs232_databits.SelectionChanged -= ComboBox_rs232_databits_SelectionChanged;
            comboBox_rs232_stopbits.SelectionChanged -= ComboBox_rs232_stopbits_SelectionChanged;
            comboBox_rs232_parity.SelectionChanged -= ComboBox_rs232_parity_SelectionChanged;
            radioButton_ipv4settings_dhcp.Checked -= RadioButton_ipv4settings_Checked;
            radioButton_ipv4settings_static.Checked -= RadioButton_ipv4settings_Checked;
            textbox_hostName.TextChanged -= TextBox_hostName_TextChanged;

            // The stored int is matched against the bound array, so only values present in that
            // array can be shown as selected.
            comboBox_rs232_baudrate.SelectedValue = RepoHandler_Get.RepoGet_device_connection_rs232_baudrate();
            comboBox_rs232_databits.SelectedValue = RepoHandler_Get.RepoGet_device_connection_rs232_databits();
            comboBox_rs232_stopbits.SelectedValue = RepoHandler_Get.RepoGet_device_connection_rs232_stopbits();

            // The stored parity code and the combo index are not the same number: 255 maps to
            // index 0, 0 to index 1 and 1 to index 2. Helper_UpdateRS232Config applies the reverse
            // mapping. Any other stored code is only logged, and the current selection is left
            // unchanged.
            switch (RepoHandler_Get.RepoGet_device_connection_rs232_parity()) {
                case 0:
                    comboBox_rs232_parity.SelectedIndex = 1;
                    break;
                case 1:
                    comboBox_rs232_parity.SelectedIndex = 2;
                    break;
                case 255:
                    comboBox_rs232_parity.SelectedIndex = 0;
                    break;
                default:
                    Console.WriteLine("UpdateFormValues switch 1 param not found. Param was: " + RepoHandler_Get.RepoGet_device_connection_rs232_parity().ToString());
                    break;
            }

            // The repository returns the MAC address as six separate strings, shown in six text
            // blocks.
            textBlock_macaddr_1.Text = RepoHandler_Get.RepoGet_device_network_mac()[0];
            textBlock_macaddr_2.Text = RepoHandler_Get.RepoGet_device_network_mac()[1];
            textBlock_macaddr_3.Text = RepoHandler_Get.RepoGet_device_network_mac()[2];
            textBlock_macaddr_4.Text = RepoHandler_Get.RepoGet_device_network_mac()[3];
            textBlock_macaddr_5.Text = RepoHandler_Get.RepoGet_device_network_mac()[4];
            textBlock_macaddr_6.Text = RepoHandler_Get.RepoGet_device_network_mac()[5];

            textbox_hostName.Text = RepoHandler_Get.RepoGet_device_network_name();
            // The address, subnet and gateway each come back as four ints, indexed 0 to 3, one per
            // up-down.
            upDown_ipaddr_1.Value = RepoHandler_Get.RepoGet_device_network_ipaddr()[0];
            upDown_ipaddr_2.Value = RepoHandler_Get.RepoGet_device_network_ipaddr()[1];
            upDown_ipaddr_3.Value = RepoHandler_Get.RepoGet_device_network_ipaddr()[2];
            upDown_ipaddr_4.Value = RepoHandler_Get.RepoGet_device_network_ipaddr()[3];
            upDown_subnet_1.Value = RepoHandler_Get.RepoGet_device_network_subnet()[0];
            upDown_subnet_2.Value = RepoHandler_Get.RepoGet_device_network_subnet()[1];
            upDown_subnet_3.Value = RepoHandler_Get.RepoGet_device_network_subnet()[2];
            upDown_subnet_4.Value = RepoHandler_Get.RepoGet_device_network_subnet()[3];
            upDown_gateway_1.Value = RepoHandler_Get.RepoGet_device_network_gateway()[0];
            upDown_gateway_2.Value = RepoHandler_Get.RepoGet_device_network_gateway()[1];
            upDown_gateway_3.Value = RepoHandler_Get.RepoGet_device_network_gateway()[2];
            upDown_gateway_4.Value = RepoHandler_Get.RepoGet_device_network_gateway()[3];

            // The toggles take the stored enable flags, and the up-downs take the stored port
            // numbers.
            toggle_enableTCP.IsChecked = RepoHandler_Get.RepoGet_device_network_tcpserver_enable();
            toggle_enableUDP.IsChecked = RepoHandler_Get.RepoGet_device_network_udpserver_enable();
            upDown_tcpPortNumber.Value = RepoHandler_Get.RepoGet_device_network_tcpserver_port();
            upDown_udpPortNumber.Value = RepoHandler_Get.RepoGet_device_network_udpserver_port();

            // The radios are set explicitly in both branches. The static-address group box is
            // editable only in static mode, so in DHCP mode the user cannot edit the address
            // fields.
            if (RepoHandler_Get.RepoGet_device_network_dhcp()) {
                radioButton_ipv4settings_dhcp.IsChecked = true;
                radioButton_ipv4settings_static.IsChecked = false;
                groupBox_ipv4_static.IsEnabled = false;
            } else {
                radioButton_ipv4settings_dhcp.IsChecked = false;
                radioButton_ipv4settings_static.IsChecked = true;
                groupBox_ipv4_static.IsEnabled = true;
            }

            textBlock_3rdPartyControl_IPAddress.Text = String.Format("{0}.{1}.{2}.{3}", RepoHandler_Get.RepoGet_device_network_ipaddr()[0], RepoHandler_Get.RepoGet_device_network_ipaddr()[1], RepoHandler_Get.RepoGet_device_network_ipaddr()[2], RepoHandler_Get.RepoGet_device_network_ipaddr()[3]);
            tcpPortNumber.Text = "TCP: " + Convert.ToString(RepoHandler_Get.RepoGet_device_network_tcpserver_port());
            udpPortNumber.Text = "UDP: " + Convert.ToString(RepoHandler_Get.RepoGet_device_network_udpserver_port());

            // Handlers are reattached only after every control holds its stored value, so from
            // here on only user changes reach them.
            comboBox_rs232_baudrate.SelectionChanged += ComboBox_rs232_baudrate_SelectionChanged;
            comboBox_rs232_databits.SelectionChanged += ComboBox_rs232_databits_SelectionChanged;
            comboBox_rs232_stopbits.SelectionChanged += ComboBox_rs232_stopbits_SelectionChanged;
            comboBox_rs232_parity.SelectionChanged += ComboBox_rs232_parity_SelectionChanged;
            radioButton_ipv4settings_dhcp.Checked += RadioButton_ipv4settings_Checked;
            radioButton_ipv4settings_static.Checked += RadioButton_ipv4settings_Checked;
            textbox_hostName.TextChanged += TextBox_hostName_TextChanged;
        }

        /// <summary>
        /// DragMove throws when no left mouse button is held down, for example on a right click.
        /// That exception is swallowed so a click on the banner does nothing instead of failing.
        /// </summary>
        private void TopBanner_MouseDown(object sender, MouseButtonEventArgs e) {
            try {
                DragMove();
            } catch {

            }
        }

        private void Button_Exit_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        /// <summary>
        /// The work is queued at Background priority so it runs after the spin's own input handling
        /// has finished. Keyboard focus is then cleared and given back to the same up-down that
        /// raised the spin.
        /// </summary>
        private void DecimalUpDown_Spinned(object sender, Xceed.Wpf.Toolkit.SpinEventArgs e) {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => {
                Keyboard.ClearFocus();
                (sender as Xceed.Wpf.Toolkit.DecimalUpDown).Focus();
            }));
        }


        //3rd Party Control

        private void Button_update3rdPartyControl_Click(object sender, RoutedEventArgs e) {
            // Unlike the other update buttons, this one checks offline mode before prompting. In
            // offline mode no prompt is shown and nothing changes.
            Console.WriteLine("Button_update3rdPartyControl_Click");

            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                return;
            }

            // ask popup
            // prompt yes / no with warning
            bool prompt = MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will update" +
                                                                          " the 3rd Party Control and" +
                                                                          " WILL RESTART THE DEVICE. " +
                                                                          "\nDo you wish to proceed?",
                                                                          "Attention",
                                                                          PromptPopupWindowButtonEnum.YesNo);
            // Yes saves the TCP/UDP toggles and ports, then restarts the device. No reloads all
            // stored settings into the form.
            if (prompt) {
                Helper_Update3rdPartyControlSetting();
            } else {
                // revert settings
                UpdateFormValues();
            }
        }


        /// <summary>
        /// Offline mode is checked again here, so this helper saves nothing in offline mode even if
        /// another caller reaches it.
        /// </summary>
        private void Helper_Update3rdPartyControlSetting() {

            if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                return;
            }

            if (!upDown_tcpPortNumber.Value.HasValue || !upDown_udpPortNumber.Value.HasValue) {
                return;
            }

            // IsChecked is a nullable bool and is passed through as-is.
            RepoHandler_Save.RepoSave_device_network_tcpserver_enable(toggle_enableTCP.IsChecked);
            RepoHandler_Save.RepoSave_device_network_udpserver_enable(toggle_enableUDP.IsChecked);
            // Nothing is saved unless both port up-downs hold a value.
            // The decimal is truncated to int, so 8080.7 becomes 8080.
            RepoHandler_Save.RepoSave_device_network_tcpserver_port((int)upDown_tcpPortNumber.Value.Value);
            RepoHandler_Save.RepoSave_device_network_udpserver_port((int)upDown_udpPortNumber.Value.Value);

            // The restart is requested only after all four values have been saved.
            Reset_Device();
        }

        /// <summary>
        /// Strips every character except ASCII letters, digits and spaces on each edit. For
        /// example, "dev-01_A" becomes "dev01A". The caret index is captured before the Text
        /// assignment and restored after it, so the caret stays at the same index.
        /// </summary>
        private void TextBox_hostName_TextChanged(object sender, RoutedEventArgs e) {
            var textBox = sender as TextBox;
            int cursorIndex = textBox.SelectionStart;
            textBox.Text = System.Text.RegularExpressions.Regex.Replace(textBox.Text, @"[^0-9a-zA-Z ]", "");
            textBox.SelectionStart = cursorIndex;
        }

        /// <summary>
        /// Both radios share this handler. Checked fires only on the radio that became checked, so
        /// the DHCP radio's state tells which mode was picked.
        /// </summary>
        private void RadioButton_ipv4settings_Checked(object sender, RoutedEventArgs e) {
            Console.WriteLine("RadioButton_ipv4settings_Checked");

            // The DHCP prompt warns of a restart. No reloads the stored mode, checking the
            // previous radio again with handlers detached.
            if (radioButton_ipv4settings_dhcp.IsChecked.Value) {
                bool prompt = MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will" +
                                                                              " change your IP" +
                                                                              " configuration mode" +
                                                                              " to DHCP Mode and" +
                                                                              " WILL RESTART THE" +
                                                                              " DEVICE.\nAre you sure?",
                                                                              "Attention",
                                                                              PromptPopupWindowButtonEnum.YesNo);
                // In offline mode a Yes returns without saving or reverting, so the radio stays as
                // the user set it.
                if (prompt) {
                    if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                        return;
                    }
                    Helper_ChangeNetworkModeToDHCP();
                } else {
                    //revert settings
                    UpdateFormValues();
                }
            } else {
                // The static prompt does not mention a restart, yet on Yes
                // Helper_ChangeNetworkModeToStatic still calls Reset_Device, as the DHCP path
                // does.
                bool prompt = MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will" +
                                                                              " change your IP" +
                                                                              " configuration mode" +
                                                                              " to Static mode.\n" +
                                                                              "Are you sure?",
                                                                              "Attention",
                                                                              PromptPopupWindowButtonEnum.YesNo);
                if (prompt) {
                    if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                        return;
                    }
                    Helper_ChangeNetworkModeToStatic();
                } else {
                    //revert settings
                    UpdateFormValues();
                }
            }
        }

        /// <summary>
        /// Only the DHCP flag is saved; the static address values are left as stored. The form is
        /// then refreshed, which disables the static group box, before the restart is requested.
        /// </summary>
        private void Helper_ChangeNetworkModeToDHCP() {

            RepoHandler_Save.RepoSave_device_network_dhcp(true);

            UpdateFormValues();

            Reset_Device();
        }

        /// <summary>
        /// Clamps each of the twelve octet up-downs into 0..255 and writes the clamped value back
        /// into the control. For example, 300 becomes 255 and -5 becomes 0, so the form shows what
        /// will be saved. An empty up-down compares false against both bounds and stays empty.
        /// </summary>
        private void Helper_ChangeNetworkModeToStatic() {
            int fix_decimalvalue = 255;

            if (upDown_ipaddr_1.Value > fix_decimalvalue) {
                upDown_ipaddr_1.Value = fix_decimalvalue;
            }
            if (upDown_ipaddr_2.Value > fix_decimalvalue) {
                upDown_ipaddr_2.Value = fix_decimalvalue;
            }
            if (upDown_ipaddr_3.Value > fix_decimalvalue) {
                upDown_ipaddr_3.Value = fix_decimalvalue;
            }
            if (upDown_ipaddr_4.Value > fix_decimalvalue) {
                upDown_ipaddr_4.Value = fix_decimalvalue;
            }

            // Lower bound for the address octets.
            if (upDown_ipaddr_1.Value < 0) {
                upDown_ipaddr_1.Value = 0;
            }
            if (upDown_ipaddr_2.Value < 0) {
                upDown_ipaddr_2.Value = 0;
            }
            if (upDown_ipaddr_3.Value < 0) {
                upDown_ipaddr_3.Value = 0;
            }
            if (upDown_ipaddr_4.Value < 0) {
                upDown_ipaddr_4.Value = 0;
            }

            // The subnet octets get the same 0..255 clamp.
            if (upDown_subnet_1.Value > fix_decimalvalue) {
                upDown_subnet_1.Value = fix_decimalvalue;
            }
            if (upDown_subnet_2.Value > fix_decimalvalue) {
                upDown_subnet_2.Value = fix_decimalvalue;
            }
            if (upDown_subnet_3.Value > fix_decimalvalue) {
                upDown_subnet_3.Value = fix_decimalvalue;
            }
            if (upDown_subnet_4.Value > fix_decimalvalue) {
                upDown_subnet_4.Value = fix_decimalvalue;
            }

            if (upDown_subnet_1.Value < 0) {
                upDown_subnet_1.Value = 0;
            }
            if (upDown_subnet_2.Value < 0) {
                upDown_subnet_2.Value = 0;
            }
            if (upDown_subnet_3.Value < 0) {
                upDown_subnet_3.Value = 0;
            }
            if (upDown_subnet_4.Value < 0) {
                upDown_subnet_4.Value = 0;
            }

            // The gateway octets get the same 0..255 clamp.
            if (upDown_gateway_1.Value > fix_decimalvalue) {
                upDown_gateway_1.Value = fix_decimalvalue;
            }
            if (upDown_gateway_2.Value > fix_decimalvalue) {
                upDown_gateway_2.Value = fix_decimalvalue;
            }
            if (upDown_gateway_3.Value > fix_decimalvalue) {
                upDown_gateway_3.Value = fix_decimalvalue;
            }
            if (upDown_gateway_4.Value > fix_decimalvalue) {
                upDown_gateway_4.Value = fix_decimalvalue;
            }

            if (upDown_gateway_1.Value < 0) {
                upDown_gateway_1.Value = 0;
            }
            if (upDown_gateway_2.Value < 0) {
                upDown_gateway_2.Value = 0;
            }
            if (upDown_gateway_3.Value < 0) {
                upDown_gateway_3.Value = 0;
            }
            if (upDown_gateway_4.Value < 0) {
                upDown_gateway_4.Value = 0;
            }

            // Nothing is saved unless every octet up-down holds a value.
            if (!upDown_ipaddr_1.Value.HasValue || !upDown_ipaddr_2.Value.HasValue || !upDown_ipaddr_3.Value.HasValue || !upDown_ipaddr_4.Value.HasValue ||
                !upDown_subnet_1.Value.HasValue || !upDown_subnet_2.Value.HasValue || !upDown_subnet_3.Value.HasValue || !upDown_subnet_4.Value.HasValue ||
                !upDown_gateway_1.Value.HasValue || !upDown_gateway_2.Value.HasValue || !upDown_gateway_3.Value.HasValue || !upDown_gateway_4.Value.HasValue) {
                // Returning here leaves the clamped values in the controls but saves nothing. The
                // DHCP flag is unchanged and no restart is requested.
                return;
            }

            // The DHCP flag is cleared before the three address arrays are written, so every
            // static save also switches the device to static mode.
            RepoHandler_Save.RepoSave_device_network_dhcp(false);

            // Each decimal octet is truncated to int, so 192.9 is saved as 192.
            RepoHandler_Save.RepoSave_device_network_ipaddr(new int[] {
                (int)upDown_ipaddr_1.Value,
                (int)upDown_ipaddr_2.Value,
                (int)upDown_ipaddr_3.Value,
                (int)upDown_ipaddr_4.Value });

            RepoHandler_Save.RepoSave_device_network_subnet(new int[] {
                (int)upDown_subnet_1.Value,
                (int)upDown_subnet_2.Value,
                (int)upDown_subnet_3.Value,
                (int)upDown_subnet_4.Value });

            RepoHandler_Save.RepoSave_device_network_gateway(new int[] {
                (int)upDown_gateway_1.Value,
                (int)upDown_gateway_2.Value,
                (int)upDown_gateway_3.Value,
                (int)upDown_gateway_4.Value});

            // Logs the saved values to the console, comma-separated.
            Console.WriteLine("IP Address :" + ((int)upDown_ipaddr_1.Value).ToString() + "," + ((int)upDown_ipaddr_2.Value).ToString() + "," + ((int)upDown_ipaddr_3.Value).ToString() + "," + ((int)upDown_ipaddr_4.Value).ToString());
            Console.WriteLine("Subnet Mask :" + ((int)upDown_subnet_1.Value).ToString() + "," + ((int)upDown_subnet_2.Value).ToString() + "," + ((int)upDown_subnet_3.Value).ToString() + "," + ((int)upDown_subnet_4.Value).ToString());
            Console.WriteLine("Gateway :" + ((int)upDown_gateway_1.Value).ToString() + "," + ((int)upDown_gateway_2.Value).ToString() + "," + ((int)upDown_gateway_3.Value).ToString() + "," + ((int)upDown_gateway_4.Value).ToString());

            // Reloads the form from the repository, so it shows the values as stored and the
            // static group box is enabled, before the restart.
            UpdateFormValues();

            Reset_Device();
        }

        /// <summary>
        /// Goes through the same static path as choosing the static radio. It saves the address,
        /// subnet and gateway, clears the DHCP flag and restarts the device.
        /// </summary>
        private void Button_updateNetworkConfig_Click(object sender, RoutedEventArgs e) {
            bool prompt = MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will" +
                                                                          " update your IP" +
                                                                          " configuration" +
                                                                          " mode and WILL" +
                                                                          " RESTART THE DEVICE." +
                                                                          "\nAre you sure?",
                                                                          "Attention",
                                                                          PromptPopupWindowButtonEnum.YesNo);
            if (prompt) {
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                    return;
                }
                Helper_ChangeNetworkModeToStatic();
            } else {
                //revert settings
                UpdateFormValues();
            }
        }

        /// <summary>
        /// The reset request is first saved to the repository. The main window's progress-window
        /// reset then runs after that.
        /// </summary>
        private void Reset_Device() {
            RepoHandler_Save.RepoSave_device_mode_reset();
            ((MainWindow)Application.Current.MainWindow).Helper_ResetDeviceWithProgressWindow();
        }

        /// <summary>
        /// Unlike the IP and third-party-control paths, saving the RS232 settings does not call
        /// Reset_Device.
        /// </summary>
        private void Button_updateRS232Config_Click(object sender, RoutedEventArgs e) {
            bool prompt = MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will " +
                                                                          "update your RS232 " +
                                                                          "configuration setting." +
                                                                          " \nAre you sure?",
                                                                          "Attention",
                                                                          PromptPopupWindowButtonEnum.YesNo);
            if (prompt) {
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                    return;
                }
                Helper_UpdateRS232Config();
            } else {
                //revert settings
                UpdateFormValues();
            }
        }

        /// <summary>
        /// Saving the host name does not restart the device either.
        /// </summary>
        private void Button_updateHostName_Click(object sender, RoutedEventArgs e) {
            bool prompt = MainWindowHelper.Helper_Popup_ShowPromptMessage("This action will " +
                                                                          "update your device " +
                                                                          "network host name. " +
                                                                          "\nDo you wish to proceed?",
                                                                          "Attention",
                                                                          PromptPopupWindowButtonEnum.YesNo);
            if (prompt) {
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag) {
                    return;
                }
                Helper_UpdateHostName();
            } else {
                //revert settings
                UpdateFormValues();
            }
        }

        /// <summary>
        /// The saved text has already been filtered by TextBox_hostName_TextChanged, and it may be
        /// empty.
        /// </summary>
        private void Helper_UpdateHostName() {
            RepoHandler_Save.RepoSave_device_network_name(textbox_hostName.Text);
        }

        private void Helper_UpdateRS232Config() {
            // The combo boxes are bound to int arrays, so SelectedValue unboxes to int. A null
            // selection cannot be cast, so that setting is not saved.
            if (comboBox_rs232_baudrate.SelectedValue != null) {
                RepoHandler_Save.RepoSave_device_connection_rs232_baudrate((int)comboBox_rs232_baudrate.SelectedValue);
            }
            if (comboBox_rs232_databits.SelectedValue != null) {
                RepoHandler_Save.RepoSave_device_connection_rs232_databits((int)comboBox_rs232_databits.SelectedValue);
            }
            if (comboBox_rs232_stopbits.SelectedValue != null) {
                RepoHandler_Save.RepoSave_device_connection_rs232_stopbits((int)comboBox_rs232_stopbits.SelectedValue);
            }

            // Reverse of the mapping in UpdateFormValues: index 0 saves 255, index 1 saves 0 and
            // index 2 saves 1. With no selection the index is -1, so the parity is only logged and
            // not saved.
            switch (comboBox_rs232_parity.SelectedIndex) {
                case 0:
                    RepoHandler_Save.RepoSave_device_connection_rs232_parity(255);
                    break;
                case 1:
                    RepoHandler_Save.RepoSave_device_connection_rs232_parity(0);
                    break;
                case 2:
                    RepoHandler_Save.RepoSave_device_connection_rs232_parity(1);
                    break;
                default:
                    Console.WriteLine("ComboBox_rs232_parity_SelectionChanged switch param not found. Param was :" + comboBox_rs232_parity.SelectedIndex.ToString());
                    break;
            }
        }

        private void ComboBox_rs232_baudrate_SelectionChanged(object sender, RoutedEventArgs e) {
        }

        private void ComboBox_rs232_databits_SelectionChanged(object sender, RoutedEventArgs e) {
        }

        private void ComboBox_rs232_stopbits_SelectionChanged(object sender, RoutedEventArgs e) {
        }

        private void ComboBox_rs232_parity_SelectionChanged(object sender, RoutedEventArgs e) {
        }
    }
}
